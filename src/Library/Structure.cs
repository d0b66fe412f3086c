/*
 * Plain data holders with public fields and empty constructors, grouping colour and pen settings,
 * text settings, feature entries with their methods, paired double values for point arrays,
 * condition flags and coordinate wrappers. None of the classes validates or derives anything.
 * DEPAREs is the only one with a constructor that fills its fields; for the others, callers set
 * the fields directly after construction.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;

namespace Library
{


    /// <summary>
    /// SYStruct, APStruct and LCStruct each carry only an Int16 index, and SYStruct adds an
    /// AngleCode beside it.
    /// </summary>
    public class SYStruct
    {
        public Int16 nIndex;
        public Int16 AngleCode;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SYStruct()
        {
        }
    }


    public class APStruct
    {
        public Int16 nIndex;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public APStruct()
        {
        }
    }


    public class LCStruct
    {
        public Int16 nIndex;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public LCStruct()
        {
        }
    }


    public class LSStruct
    {

        public LineStyle Type;

        public Int16 LineWidth;
        public Int16 ColorIndex;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public LSStruct()
        {
        }
    }


    public class ACStruct
    {

        public Int16 ColorIndex;
        public Byte Transparent;
        public ACStyle Style;
        public Int16 PenWidth;
        public Byte BorderOut;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ACStruct()
        {
        }
    }


    public class CSStruct
    {

        public String Name;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CSStruct()
        {
        }
    }


    public class TXStruct
    {
        public String StaticText;

        public Int16 TextCode;

        public Int32 Align;

        public Byte Space;

        /// <summary>
        /// This is System.Drawing.Point, so the offset is held in whole integer units.
        /// </summary>
        public Point OffPoint;

        public Int16 ColorIndex;

        public Int32 DisplayGroup;

        public Byte Style;

        public Int16 Weight;

        public Byte Width;

        public Int16 BodySize;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TXStruct()
        {
        }
    }


    /// <summary>
    /// Has the same fields as TXStruct, except that the text is an array of strings in FormatText
    /// instead of one StaticText.
    /// </summary>
    public class TEStruct
    {
        public String[] FormatText;

        public Int16 TextCode;

        public Int32 Align;

        public Byte Space;

        public Point OffPoint;

        public Int16 ColorIndex;

        public Int32 DisplayGroup;

        public Byte Style;

        public Int16 Weight;

        public Byte Width;

        public Int16 BodySize;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TEStruct()
        {
        }
    }


    public class Method
    {

        public MethodType Type;

        /// <summary>
        /// Typed as Object, so users must cast it before use; Type is the tag stored beside it.
        /// </summary>
        public Object MethodObject;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Method()
        {
        }
    }


    public class FeatureItem
    {


        public String name;

        public ShowStyle showStyle;

        public Collector.DisplayMode displayMode;

        public Byte priority;

        public Int32 groupCode;

        public Byte Overradar;

        /// <summary>
        /// Both arrays stay null until assigned, because no constructor initialises them.
        /// </summary>
        public Collector.FeatureAttribute[] attributeArray;

        public Method[] methodArray;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public FeatureItem()
        {
        }
    }


    public class DEPAREs
    {
        public String Name;
        /// <summary>
        /// Jagged array in which each inner array is a separate sequence of integer points.
        /// </summary>
        public Point[][] areaLines;
        public double drval1;
        public double drval2;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DEPAREs()
        {
        }

        /// <summary>
        /// Stores the array by reference and the two drval values as given, without comparing
        /// drval1 to drval2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DEPAREs(String name, Point[][] arealines, double drval1_value, double drval2_value)
        {
            this.Name = name;
            this.areaLines = arealines;
            this.drval1 = drval1_value;
            this.drval2 = drval2_value;
        }
    }


    public class Lihgts05Coditions
    {

        public bool full_length;
        public bool selected_viewing;
        public Library.LightsObj lights_attri;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Lihgts05Coditions()
        {
        }
    }


    public class Resare02Coditions
    {

        public bool selected;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Resare02Coditions()
        {
        }
    }


    public class Coordinate_obj
    {
        public ObjType type;

        /// <summary>
        /// clipRect is a stored value only, and doclip is a separate flag kept beside it; nothing
        /// in this class ties the two together.
        /// </summary>
        public Rectangle clipRect;

        public bool doclip;

        public Point centerPoint;

        /// <summary>
        /// Held as Object, so users must check or cast its runtime type, with type as the tag
        /// stored beside it.
        /// </summary>
        public Object coordinate;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Coordinate_obj()
        {
        }
    }
}
