namespace Library
{
    /// <summary>
    /// Pre-collector lookup table, contains information about one or more symbols.
    /// Actually, this is the S52 standard lookup table.
    /// </summary>
    public partial class LookupTable
    {

        /// <summary>
        /// Lookup table.
        /// </summary>
        private FeatureItem[] lookupArray;

        /// <summary>
        /// The viewer the table draws for: its labels, angle, display style and standard
        /// </summary>
        public EncViewer.ChartViewer ChartViewer;

        /// <summary>
        /// Water depth calculation.
        /// </summary>
        public Collector.CalculationDepth calculation;

        /// <summary>
        /// DEPARE polygons.
        /// </summary>
        private System.Collections.Generic.List<DEPAREs> DepareList;
        /// <summary>
        /// Hmm of pixel.
        /// </summary>
        private int offset;
        /// <summary>
        /// Safety contour.
        /// </summary>
        public double SafetyDepth;
        /// <summary>
        /// Shallow contour.
        /// </summary>
        public float Shallow_contour;
        /// <summary>
        /// Deep contour.
        /// </summary>
        public float Deep_Contour;
        /// <summary>
        /// Two depth zones.
        /// </summary>
        public bool Two_shades;
        /// <summary>
        /// Shallow zone displayed by a dot pattern.
        /// </summary>
        public bool Shallow_pattern;
        /// <summary>
        /// Light flare on object.
        /// </summary>
        public bool Light05_viewr;
        /// <summary>
        /// New depth option.
        /// </summary>
        public bool NewDepth;

        /// <summary>
        /// Initializes a new instance of the <see cref="LookupTable"/> class.
        /// </summary>
        /// <param name="viewer">Chart viewer.</param>
        /// <param name="hmmOfPixel">Hmm Of Pixel.</param>
        public LookupTable(EncViewer.ChartViewer viewer, int hmmOfPixel)
        {
            ChartViewer = viewer;
            //Initialize water depth calculation
            calculation = new Collector.CalculationDepth();
            DepareList = new System.Collections.Generic.List<DEPAREs>();
            //Default settings
            Deep_Contour = 30;     //The default depth of deep contour is 30 meter
            Shallow_pattern = true;    //Shallow zone displayed by a dot pattern

            lookupArray = new FeatureItem[0];
            offset = hmmOfPixel;
            //Safety depth
            SafetyDepth = 5;
            Shallow_contour = 2;
        }

        /// <summary>
        /// Loads the lookup table data.
        /// </summary>
        /// <param name="stream">Stream.</param>
        /// <param name="startIndex">Start index.</param>
        public void LoadLookupTableData(byte[] stream, int startIndex)
        {
            //Temporary variable
            int nlen = offset;
            //Current position in the stream
            int nIndex = startIndex;
            //Count of attributes or methods
            int nLength;
            //Current lookup table index
            int nItem;
            //Current attribute index
            int nAttr;
            //Current method index
            int nMethod;
            //Method type code
            int nCode;
            //Total number of lookup table items
            int nStore;
            //low byte
            byte LowBit;
            //High byte
            byte HigBit;
            //Text length
            int nText;
            //Format text
            string formatText;

            SYStruct syStruct;
            APStruct apStruct;
            LCStruct lcStruct;
            LSStruct lsStruct;
            ACStruct acStruct;
            CSStruct csStruct;
            TXStruct txStruct;
            TEStruct teStruct;

            //Total number of lookup table
            nStore = ReadInt16(stream, nIndex);
            //Load Order lookup table in memory
            lookupArray = new FeatureItem[nStore];
            nIndex += 2;

            for (nItem = 0; nItem < lookupArray.Length; nItem++)
            {
                lookupArray[nItem] = new FeatureItem();
                //Attribute alias --Attribute identifier
                lookupArray[nItem].name = ((string)ReadString(stream, nIndex, 6));
                nIndex += 6;
                //Display category
                lookupArray[nItem].showStyle = ByteToShowStyle(stream[nIndex]);
                nIndex++;
                //Display type
                lookupArray[nItem].displayMode = ByteToDisplayMode(stream[nIndex]);
                nIndex++;
                //Display priority
                lookupArray[nItem].priority = stream[nIndex];
                nIndex++;
                //Over radar
                lookupArray[nItem].Overradar = stream[nIndex];
                nIndex++;
                //Flag order
                lookupArray[nItem].groupCode = ReadInt32(stream, nIndex);
                nIndex += 4;

                //Number of attributes
                nLength = stream[nIndex];
                lookupArray[nItem].attributeArray = new Collector.FeatureAttribute[nLength];
                nIndex++;

                for (nAttr = 0; nAttr < lookupArray[nItem].attributeArray.Length; nAttr++)
                {
                    //Describe features
                    lookupArray[nItem].attributeArray[nAttr] = new Collector.FeatureAttribute();
                    //Attribute code
                    lookupArray[nItem].attributeArray[nAttr].Code = ReadInt16(stream, nIndex);
                    nIndex += 2;
                    //Value length
                    nText = stream[nIndex];
                    nIndex++;
                    //Value
                    lookupArray[nItem].attributeArray[nAttr].Value = ((string)ReadString(stream, nIndex, nText));
                    nIndex += nText;
                }

                //Number of methods
                nLength = stream[nIndex];
                lookupArray[nItem].methodArray = new Method[nLength];
                nIndex++;

                for (nMethod = 0; nMethod < lookupArray[nItem].methodArray.Length; nMethod++)
                {
                    lookupArray[nItem].methodArray[nMethod] = new Method();
                    //Method type
                    nCode = stream[nIndex];
                    nIndex++;

                    switch (nCode)
                    {
                        case 0x00://symbol
                            lookupArray[nItem].methodArray[nMethod].Type = MethodType.SY;
                            syStruct = new SYStruct();
                            //Symbol index
                            syStruct.nIndex = ReadInt16(stream, nIndex);
                            nIndex += 2;
                            //Angle attribute code
                            syStruct.AngleCode = ReadInt16(stream, nIndex);
                            nIndex += 2;

                            lookupArray[nItem].methodArray[nMethod].MethodObject = syStruct;
                            break;

                        case 0x01://Area pattern fill
                            lookupArray[nItem].methodArray[nMethod].Type = MethodType.AP;
                            apStruct = new APStruct();
                            //Pattern index
                            apStruct.nIndex = ReadInt16(stream, nIndex);
                            nIndex += 2;

                            lookupArray[nItem].methodArray[nMethod].MethodObject = apStruct;
                            break;

                        case 0x02://Line character
                            lookupArray[nItem].methodArray[nMethod].Type = MethodType.LC;
                            lcStruct = new LCStruct();
                            //Line style index
                            lcStruct.nIndex = ReadInt16(stream, nIndex);
                            nIndex += 2;

                            lookupArray[nItem].methodArray[nMethod].MethodObject = lcStruct;
                            break;

                        case 0x03://Simple lines
                            lookupArray[nItem].methodArray[nMethod].Type = MethodType.LS;
                            lsStruct = new LSStruct();
                            //Line style
                            lsStruct.Type = ByteToLineStyle(stream[nIndex]);
                            nIndex++;
                            //Line width
                            lsStruct.LineWidth = (short)(ReadInt16(stream, nIndex) / nlen);
                            nIndex += 2;
                            //Color index
                            lsStruct.ColorIndex = ReadInt16(stream, nIndex);
                            nIndex += 2;

                            lookupArray[nItem].methodArray[nMethod].MethodObject = lsStruct;
                            break;

                        case 0x04://Compound area fill
                            lookupArray[nItem].methodArray[nMethod].Type = MethodType.AC;
                            acStruct = new ACStruct();
                            //Color index
                            acStruct.ColorIndex = ReadInt16(stream, nIndex);
                            nIndex += 2;
                            //Transparency
                            acStruct.Transparent = stream[nIndex];
                            nIndex++;

                            lookupArray[nItem].methodArray[nMethod].MethodObject = acStruct;
                            break;

                        case 0x05://Conditional symbology
                            lookupArray[nItem].methodArray[nMethod].Type = MethodType.CS;
                            csStruct = new CSStruct();
                            //Procedure name
                            csStruct.Name = ((string)ReadString(stream, nIndex, 8));
                            nIndex += 8;

                            lookupArray[nItem].methodArray[nMethod].MethodObject = csStruct;
                            break;

                        case 0x06://Character text
                            lookupArray[nItem].methodArray[nMethod].Type = MethodType.TX;
                            txStruct = new TXStruct();
                            //Static string length
                            nText = stream[nIndex];
                            nIndex++;
                            //Static string
                            txStruct.StaticText = ((string)ReadString(stream, nIndex, nText));
                            nIndex += nText;
                            //Characters
                            txStruct.TextCode = ReadInt16(stream, nIndex);
                            nIndex += 2;
                            LowBit = stream[nIndex];
                            HigBit = stream[nIndex + 1];
                            //Horizontal alignment mode
                            //Vertical alignment mode
                            txStruct.Align = ByteToAlign(LowBit, HigBit);
                            //Character spacing
                            txStruct.Space = stream[nIndex + 2];
                            nIndex += 3;
                            //Font type
                            txStruct.Style = stream[nIndex];
                            nIndex++;
                            //Font weight
                            txStruct.Weight = ByteToWeight(stream[nIndex]);
                            nIndex++;
                            //Font width
                            txStruct.Width = stream[nIndex];
                            nIndex++;
                            //Character body size
                            txStruct.BodySize = (short)(ReadInt16(stream, nIndex) / nlen + 6);
                            nIndex += 2;
                            //Drawing level
                            txStruct.DisplayGroup = ReadInt16(stream, nIndex);
                            nIndex += 2;
                            //col
                            txStruct.OffPoint.X = ReadInt16(stream, nIndex) * txStruct.BodySize;
                            nIndex += 2;
                            //line
                            txStruct.OffPoint.Y = ReadInt16(stream, nIndex) * txStruct.BodySize;
                            nIndex += 2;
                            //Color index
                            txStruct.ColorIndex = ReadInt16(stream, nIndex);
                            nIndex += 2;

                            lookupArray[nItem].methodArray[nMethod].MethodObject = txStruct;
                            break;

                        case 0x07://Relevant text
                            lookupArray[nItem].methodArray[nMethod].Type = MethodType.TE;
                            teStruct = new TEStruct();
                            //Format string length
                            nText = stream[nIndex];
                            nIndex++;
                            //Format string
                            formatText = ((string)ReadString(stream, nIndex, nText));
                            nIndex += nText;
                            teStruct.FormatText = ParseFormatText(formatText);
                            //Characters
                            teStruct.TextCode = ReadInt16(stream, nIndex);
                            nIndex += 2;
                            LowBit = stream[nIndex];
                            HigBit = stream[nIndex + 1];
                            //Horizontal alignment mode
                            //Vertical alignment mode
                            teStruct.Align = ByteToAlign(LowBit, HigBit);
                            //Character spacing
                            teStruct.Space = stream[nIndex + 2];
                            nIndex += 3;
                            //Font type
                            teStruct.Style = stream[nIndex];
                            nIndex++;
                            //Character weight
                            teStruct.Weight = ByteToWeight(stream[nIndex]);
                            nIndex++;
                            //Character width
                            teStruct.Width = stream[nIndex];
                            nIndex++;
                            //Character body size
                            teStruct.BodySize = (short)(ReadInt16(stream, nIndex) / nlen + 6);
                            nIndex += 2;
                            //Drawing level
                            teStruct.DisplayGroup = ReadInt16(stream, nIndex);
                            nIndex += 2;
                            //col
                            teStruct.OffPoint.X = ReadInt16(stream, nIndex) * teStruct.BodySize;
                            nIndex += 2;
                            //line
                            teStruct.OffPoint.Y = ReadInt16(stream, nIndex) * teStruct.BodySize;
                            nIndex += 2;
                            //Color index
                            teStruct.ColorIndex = ReadInt16(stream, nIndex);
                            nIndex += 2;

                            lookupArray[nItem].methodArray[nMethod].MethodObject = teStruct;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Splits an S-52 TE format string into its literal parts and its conversions ("%03.0lf deg" -> "%03.0lf", " deg")
        /// </summary>
        private static string[] ParseFormatText(string format)
        {
            System.Collections.Generic.List<string> parts = new System.Collections.Generic.List<string>();
            foreach (string part in System.Text.RegularExpressions.Regex.Split(format, @"(%[-+ 0#]*\d*(?:\.\d+)?l?[sdifc%])"))
            {
                if (part != "")
                    parts.Add(part);
            }
            return parts.ToArray();
        }

        /// <summary>
        /// Gets the look up table item.
        /// </summary>
        /// <param name="nIndex">Item index.</param>
        /// <returns>Feature Item Object.</returns>
        public FeatureItem GetLookupTableItem(int nIndex)
        {
            if (nIndex >= 0 && nIndex < lookupArray.Length)
            {
                return lookupArray[nIndex];
            }

            return null;
        }

        /// <summary>
        /// Gets the look up table item index.
        /// </summary>
        /// <param name="featureCode">Feature code.</param>
        /// <param name="featureAttributes">Feature attributes.</param>
        /// <param name="style">Style.</param>
        /// <returns>The Table Item Index.</returns>
        public int GetLookupTableItemIndex(int featureCode, Collector.FeatureAttribute[] featureAttributes, ShowStyle style)
        {
            int result = -1;
            string featureString = ((string)EncViewer.ChartViewer.dataDictionary.GetFeatureObjectAcronym(featureCode));
            int i;

            for (i = 0; i < lookupArray.Length; i++)
            {
                //Get FeatureItem Object
                FeatureItem item = lookupArray[i];
                if (item.showStyle != style)
                    continue;

                if (item.name == "")
                {
                    result = i;
                    continue;
                }

                if (featureString != item.name)
                    continue;

                if (item.attributeArray.Length == 0)
                {
                    result = i;
                    continue;
                }

                bool flag = true;
                int k;
                for (k = 0; k < item.attributeArray.Length; k++)
                {
                    Collector.FeatureAttribute attr = item.attributeArray[k];
                    bool has = false;
                    if (featureAttributes != null)
                    {
                        int l;
                        for (l = 0; l < featureAttributes.Length; l++)
                        {
                            Collector.FeatureAttribute featureAttr = featureAttributes[l];
                            if (attr.Code != featureAttr.Code)
                                continue;

                            if (attr.Value == string.Empty)
                            {
                                has = true;
                            }
                            else if (attr.Value == "-99"//not specified
                                )
                            {
                                if (featureAttr.Value == string.Empty)
                                    has = true;
                            }
                            else if (featureAttr.Value == attr.Value)
                            {
                                has = true;
                            }

                            break;
                        }
                    }

                    if (!has)
                    {
                        flag = false;
                        break;
                    }
                }

                if (!flag)
                    continue;

                //match ok
                result = i;
                if (item.methodArray.Length == 0)
                    result = -1;
                break;
            }

            return result;
        }
    }

}
