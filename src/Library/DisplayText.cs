using System;
using System.Drawing;

namespace Library
{
    /// <summary>
    /// Mutable holder for one label's layout and style. Every field is public and no constructor or
    /// check ties ShowArea, ColorIndex or Space to the rules in the notes below.
    /// </summary>
    public class DisplayText
    {
        /// <summary>
        /// 在畫布上的實際繪圖點
        /// </summary>
        public Point AlignPoint;
        /// <summary>
        /// 文字內容
        /// </summary>
        public String Text;
        /// <summary>
        /// 顯示文字靠位
        /// </summary>
        public Int32 Align;
        /// <summary>
        /// 文字間距
        /// </summary>
        public Byte Space;
        /// <summary>
        /// 文字偏移
        /// </summary>
        public Point OffPoint;
        /// <summary>
        /// 號碼表上的顏色碼表(只能使用碼表上的5大主要色)
        /// </summary>
        public Int16 ColorIndex;
        /// <summary>
        /// 顯示群組
        /// </summary>
        public Int32 DisplayGroup;
        /// <summary>
        /// 文字粗細
        /// </summary>
        public Int32 FontWeight;
        /// <summary>
        /// 文字大小大小
        /// </summary>
        public Int32 FontSize;
        /// <summary>
        /// 顯示的範圍區域(這個範圍裡必須包含自己)
        /// </summary>
        public Rectangle ShowArea;
    }
}
