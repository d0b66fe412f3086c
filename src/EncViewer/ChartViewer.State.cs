using System;
using System.Collections.Generic;
using System.Threading;
using Collector;
using Library;

namespace EncViewer
{
    public partial class ChartViewer : ChartLayer
    {
        /// <summary>
        /// Display priorities of S-52: one sub-layer each
        /// </summary>
        private const int PriorityCount = 10;

        public static SymbolsLib symbolsLib;

        public static ColorTemplate colorTemplate;

        public static PatternsLib patternsLib;

        public static ComplexLineStylesLib complexLineStylesLib;

        public static DataDictionary dataDictionary;

        public static LookupTable lookupTable;

        protected CoordinateLayer coordinateLayer;

        protected internal LabelText labelText;

        /// <summary>
        /// Every chart the host loaded, largest show scale first
        /// </summary>
        protected List<ChartMap> ChartMaps = new List<ChartMap>();

        protected readonly object ChartMapsLock = new object();

        /// <summary>
        /// The charts of the current view, in drawing order
        /// </summary>
        protected List<ChartMap> showMap = new List<ChartMap>();

        protected readonly object showMapLock = new object();

        protected ChartLayer[] subChartLayers;

        protected ChartLayer merger;

        protected ChartMapLayer chartMapLayer;

        protected bool chartMapLayerFlag;

        protected ChartLayer worldMapLayer;

        protected ChartMap worldMapInfo = new ChartMap();

        protected ProcessStatus processStatus = ProcessStatus.Completed;

        protected Thread processThread;

        protected volatile bool RestartDrawMap;

        /// <summary>
        /// Raised when the drawing thread has drawn every chart of the view
        /// </summary>
        public event EventHandler DrawCompleted;

        public bool ShowWorldMap { get; set; }

        /// <summary>
        /// Direction of north on the screen in radians, added to the compass
        /// </summary>
        public double NorthOffset { get; set; }

        public DepthUnitType DepthUnit { get; set; }

        /// <summary>
        /// False hides lights, beacons and buoys
        /// </summary>
        public bool ShowLight { get; set; } = true;

        /// <summary>
        /// False hides deep water route centrelines and parts
        /// </summary>
        public bool showDeepWaterWay = true;

        /// <summary>
        /// True shows the data quality areas (M_QUAL)
        /// </summary>
        public bool ShownPrimitive { get; set; }

        /// <summary>
        /// Vertical datum of the view; charts on another datum draw their depths corrected
        /// </summary>
        public string CurrentVerticalDatum { get; set; }

        /// <summary>
        /// Display groups switched on and off
        /// </summary>
        public ChartGroup Chartgroup { get; set; } = new ChartGroup();

        public ChartViewer(IntPtr hwnd, CoordinateLayer layer)
            : base(hwnd, layer.Size)
        {
            coordinateLayer = layer;
            if (symbolsLib == null)
                symbolsLib = new SymbolsLib(colorTemplate, CoordinateLayer.HmmOfPixel);
            if (patternsLib == null)
                patternsLib = new PatternsLib(colorTemplate, CoordinateLayer.HmmOfPixel);
            if (complexLineStylesLib == null)
                complexLineStylesLib = new ComplexLineStylesLib(colorTemplate, CoordinateLayer.HmmOfPixel);
            lookupTable.ChartViewer = this;
            labelText = new LabelText();

            subChartLayers = new ChartLayer[PriorityCount];
            for (int i = 0; i < PriorityCount; i++)
                subChartLayers[i] = new ChartLayer(hwnd, Size);
            merger = new ChartLayer(hwnd, Size);
            chartMapLayer = new ChartMapLayer(hwnd, Size);
            worldMapLayer = new ChartLayer(hwnd, Size);
        }

        /// <summary>
        /// Sets the folder of the chart data files: the library's own folder
        /// </summary>
        private static void LoadDictionaryPath()
        {
            PublicFunc.DictionaryPath = AppDomain.CurrentDomain.BaseDirectory;
        }

        /// <summary>
        /// Draws one chart into the layers. The world map first opens the ENC-information file, which needs no permit,
        /// and its labels go onto its own layer with its areas
        /// </summary>
        protected void RefresherBitmap(ChartMap map)
        {
            if (!ReferenceEquals(map, worldMapInfo))
            {
                DrawMap(map);
                return;
            }

            if (!LoadENCInformation(map))
                return;
            DrawMap(map);
            labelText.Draw(worldMapLayer.LayerDC);
            labelText.Clear();
        }
    }
}
