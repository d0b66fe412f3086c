/*
 * Exposes the chart viewer's display settings and loads its packed symbol library. Most settings
 * forward to shared objects (lookup table, color template, label text, line-style library), and
 * most setters skip the write when the value is unchanged. The static constructor creates the
 * shared dictionary, lookup table and color template before any instance exists. CurrentMaps
 * rebuilds the ChartMaps list under ChartMapsLock, ordered by scale. LoadLibFile checks an 8-byte
 * header, walks a directory of 9-byte entries and hands each section to the matching shared
 * library.
 */
using System;
using System.Drawing;
using System.IO;
using WindowsAPI;
using Collector;

namespace EncViewer
{
    public partial class ChartViewer : ChartLayer
    {
        /// <summary>
        /// Current symbol style; its setter mirrors every change into
        /// complexLineStylesLib.ShowMode.
        /// </summary>
        private SymbolShowStyle symbolShowStyle;

        /// <summary>
        /// Only stored and returned here; its setter updates no other object.
        /// </summary>
        private ShowStandard chartShowStandard;

        /// <summary>
        /// Runs once, before the type is first used. The lookup table is created only if it is
        /// still null, so one that already exists is kept.
        /// </summary>
        static ChartViewer()
        {
           
            dataDictionary = new Library.DataDictionary();
            LoadDictionaryPath();
            
            if (lookupTable == null)
                lookupTable = new Library.LookupTable(null, CoordinateLayer.HmmOfPixel);
            colorTemplate = new Library.ColorTemplate();

            // The throwaway viewer has a zero handle and zero size and is not stored, so only its
            // constructor's side effects remain.
            CoordinateLayer coordinateLayer = new CoordinateLayer(IntPtr.Zero, new System.Drawing.Size(0, 0));
            ChartViewer cvTemp = new ChartViewer(IntPtr.Zero, coordinateLayer);
        }

        public event EventHandler ChartShown;

        /// <summary>
        /// Raised by the ColorDisplayMode setter, only when the mode really changes.
        /// </summary>
        public event EventHandler ColorModeChanged;

        /// <summary>
        /// The depth and shading setters compare first and write to the shared lookup table only
        /// when the value differs.
        /// </summary>
        public float Shallow_contour
        {
            set
            {
                if (value.Equals(lookupTable.Shallow_contour))
                    return;

                lookupTable.Shallow_contour = value;
            }
            get
            {
                return lookupTable.Shallow_contour;
            }
        }

        public float Deep_Contour
        {
            set
            {
                if (value.Equals(lookupTable.Deep_Contour))
                    return;

                lookupTable.Deep_Contour = value;
            }
            get
            {
                return lookupTable.Deep_Contour;
            }

        }

        public bool Two_shades
        {
            set
            {
				if (value.Equals(lookupTable.Two_shades))
                    return;

                lookupTable.Two_shades = value;
            }
            get
            {
                return lookupTable.Two_shades;
            }
        }

        public bool Shallow_pattern
        {
            set
            {
                if (value.Equals(lookupTable.Shallow_pattern))
                    return;

                lookupTable.Shallow_pattern = value;
            }
            get
            {
                return lookupTable.Shallow_pattern;
            }
        }

        public bool Lights_viewer
        {
            set
            {
                // Lights_viewer is backed by the lookup table's Light05_viewr flag.
                if (value.Equals(lookupTable.Light05_viewr))
                    return;

                lookupTable.Light05_viewr = value;
            }
            get
            {
                return lookupTable.Light05_viewr;
            }
        }

        /// Set safe Depth
        public double SafeDepth
        {
            set
            {
                if (value.Equals(lookupTable.SafetyDepth))
                    return;

                lookupTable.SafetyDepth = value;
            }
            get
            {
                return lookupTable.SafetyDepth;
            }
        }

        /// <summary>
        /// Chart Text Display Setting
        /// </summary>
        public TextDisplay TextDisplayParam
        {
            // Unlike the other setters, this one writes without comparing to the current value.
            set
            {
                labelText.Textdisplay = value;
            }
            get
            {
                return labelText.Textdisplay;
            }
        }

        public SymbolShowStyle ChartShowSyle
        {
            set
            {
                if (value.Equals(symbolShowStyle))
                    return;

                symbolShowStyle = value;

                complexLineStylesLib.ShowMode = value;
            }
            get
            {
                return this.symbolShowStyle;
            }
        }

        public ShowStandard ChartShowStandard
        {
            set
            {
                if (value.Equals(this.chartShowStandard))
                    return;

                this.chartShowStandard = value;
            }
            get
            {
                return chartShowStandard;
            }
        }

        public Language LanguageMode
        {
            get
            {
                return labelText.LanguageMode;
            }
            set
            {
                if (!value.Equals(labelText.LanguageMode))
                    labelText.LanguageMode = value;
            }
        }


        /// <summary>
        /// The template mode is set before the event fires, so handlers already read the new mode
        /// through this getter.
        /// </summary>
        public ColorMode ColorDisplayMode
        {
            set
            {
                if (!(value.Equals(ColorDisplayMode)))
                {
                    colorTemplate.TemplateMode = value;
                    if (this.ColorModeChanged != null)
                        ColorModeChanged(this, new EventArgs());
                }
            }
            get
            {
                return colorTemplate.TemplateMode;
            }
        }

        public CoordinateLayer CoordLayer
        {
            get
            {
                return coordinateLayer;
            }
        }

       /// <summary>
       /// Client coordinates: the origin is always (0, 0) and the extent is the viewer's Size.
       /// </summary>
       public Rectangle ClientRectangle
        {
            get
            {
                return new Rectangle(new System.Drawing.Point(0, 0), this.Size);
            }
        }

        /// <summary>
        /// Write-only. Replaces the whole map list under ChartMapsLock, dropping entries whose
        /// IsShow is false.
        /// </summary>
        public MapInfo[] CurrentMaps
        {
            set
            {
                lock (this.ChartMapsLock)
                {
                    this.ChartMaps.Clear();

                    for (int i = 0; i < value.Length; i++)
                    {
						if (!value[i].IsShow)
                            continue;

						bool inserted = false;
						ChartMap cm = new ChartMap();
						cm.filePath = value[i].DataFileName;
                        cm.EDTN = value[i].EditionNumber;
                        cm.UDTN = value[i].UpdateNumber;
                        cm.Rect = value[i].ShowRect;
                        cm.ShowScale = value[i].Scale;
                        cm.Agency = value[i].Agency;
						cm.VerticalDatum = value[i].VerticalDatum;
						cm.UserID = value[i].UserID;
                        // Inserts before the first entry with a smaller ShowScale, which keeps the
                        // list in descending scale with ties in arrival order. Example with scales
                        // 50000, 10000, 50000: [50000], then [50000, 10000], then the second 50000
                        // goes to index 1, giving [50000, 50000, 10000].
                        for (int j = 0; j < this.ChartMaps.Count; j++)
                        {
                            if (cm.ShowScale <= this.ChartMaps[j].ShowScale)
                                continue;

                           this.ChartMaps.Insert(j, cm);
						   inserted = true;
                            break;
                        }
						if(!inserted)
							this.ChartMaps.Add(cm);
                    }
                }
            }
        }

        /// <summary>
        /// Load the packed symbol library from memory
        /// </summary>
        public bool LoadLibFile(byte[] data)
        {
            // Any failed check closes the stream and returns false. Sections handed over before a
            // bad directory entry stay loaded.
            MemoryStream stream = new MemoryStream(data);

            byte[] header = new byte[8];
            if (stream.Read(header, 0, 8) < 8)
            {
                stream.Close();
                return false;
            }

            // Bytes 0, 1, 6 and 7 must match fixed marker values. Bytes 2–5 hold the payload
            // length.
            if (header[0] != 76 || header[1] != 7 || header[6] != 51 || header[7] != 1)
            {
                stream.Close();
                return false;
            }

            int length = BitConverter.ToInt32(header, 2);
            // The payload must hold at least the 2-byte entry count and must fit in the bytes
            // after the header.
            if (length < 2 || length > stream.Length - stream.Position)
            {
                stream.Close();
                return false;
            }

            byte[] buffer = new byte[length];
            if (stream.Read(buffer, 0, length) < length)
            {
                stream.Close();
                return false;
            }

            int position = 0;
            // The count is a signed 16-bit value, so a stored value with its high bit set comes
            // out negative and is rejected below.
            int count = BitConverter.ToInt16(buffer, position);
            // Each directory entry is 9 bytes: a type byte, an Int32 offset and a second Int32.
            // Example: count 3 gives headerSize 3 * 9 + 2 = 29.
            int headerSize = count * 9 + 2;
            if (count < 0 || headerSize > length)
            {
                stream.Close();
                return false;
            }
            position += 2;

            for (int index = 0; index < count; index++)
            {
                byte type = buffer[position];
                position++;

                int offset = BitConverter.ToInt32(buffer, position);
                position += 4;
                // The second Int32 is read but not used; the call only advances past it.
                BitConverter.ToInt32(buffer, position);
                position += 4;

                // Offsets are relative to the end of the directory, so offset 0 with headerSize 29
                // gives dataOffset 29. Offsets past the payload are rejected.
                if (offset < 0 || offset >= length - headerSize)
                {
                    stream.Close();
                    return false;
                }

                int dataOffset = offset + headerSize;

                switch (type)
                {
                    case 0:
                        colorTemplate.LoadColorData(buffer, dataOffset);
                        break;
                    // Type 1 and any unknown type are skipped without failing the load.
                    case 1:
                        break;
                    case 2:
                        lookupTable.LoadLookupTableData(buffer, dataOffset);
                        break;
                    case 3:
                        symbolsLib.LoadSymbolsData(buffer, dataOffset);
                        break;
                    case 4:
                        complexLineStylesLib.LoadLineStylesFile(buffer, dataOffset);
                        break;
                    case 5:
                        patternsLib.LoadPatternsData(buffer, dataOffset);
                        break;
                    case 6:
                        dataDictionary.LoadDataDictionaryData(buffer, dataOffset);
                        break;
                    default:
                        break;
                }
            }

            stream.Close();
            return true;
        }

        /// <summary>
        /// Load the packed symbol library from a file
        /// </summary>
        public bool LoadLibFile(string filepath)
        {
            // A missing file returns false. I/O errors from File.ReadAllBytes still propagate as
            // exceptions.
            if (!File.Exists(filepath))
                return false;

            return LoadLibFile(File.ReadAllBytes(filepath));
        }


    }
}
