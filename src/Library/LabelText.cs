using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Collector;
using WindowsAPI;

namespace Library
{
    /// <summary>
    /// Collects the TX/TE labels while the features are drawn and draws them on top afterwards
    /// </summary>
    public class LabelText
    {
        private readonly List<DisplayText> texts = new List<DisplayText>();

        /// <summary>
        /// Which text groups are drawn
        /// </summary>
        public TextDisplay Textdisplay = TextDisplay.All;

        /// <summary>
        /// Chinese labels take the national names (NOBJNM, NINFOM) where a feature has them
        /// </summary>
        public Language LanguageMode = Language.English;

        public void Clear()
        {
            lock (texts)
                texts.Clear();
        }

        /// <summary>
        /// A TX label: the value of the attribute TextCode names, or the static text
        /// </summary>
        public void AddDrawText(Point pt, TXStruct tx, FeatureAttribute[] attrs)
        {
            string text = tx.TextCode > 0 ? AttributeText(tx.TextCode, attrs) : tx.StaticText;
            Add(pt, text, tx.Align, tx.Space, tx.OffPoint, tx.ColorIndex, tx.DisplayGroup, tx.Weight, tx.BodySize);
        }

        /// <summary>
        /// A TE label: the attribute value TextCode names, written into the format parts
        /// </summary>
        public void AddDrawText(Point pt, TEStruct te, FeatureAttribute[] attrs)
        {
            string value = AttributeText(te.TextCode, attrs);
            if (value == "")
                return;

            StringBuilder text = new StringBuilder();
            foreach (string part in te.FormatText)
                text.Append(part.StartsWith("%") ? FormatValue(part, value) : part);
            Add(pt, text.ToString(), te.Align, te.Space, te.OffPoint, te.ColorIndex, te.DisplayGroup, te.Weight, te.BodySize);
        }

        /// <summary>
        /// Draws the labels of the shown text groups in their colour, size and alignment
        /// </summary>
        public void Draw(IntPtr hdc)
        {
            lock (texts)
            {
                foreach (DisplayText t in texts)
                {
                    TextDisplay group = t.DisplayGroup <= 10 ? TextDisplay.ImportantText : TextDisplay.OtherText;
                    if ((Textdisplay & group) == 0)
                        continue;

                    int font = GDI.CreateFont(t.FontSize, 0, 0, 0, t.FontWeight, 0, 0, 0, 0, 0, 0, 0, 32, "宋体");
                    int oldFont = GDI.SelectObject(hdc, font);
                    int oldColor = GDI.SetTextColor(hdc, EncViewer.ChartViewer.colorTemplate.GetColor(t.ColorIndex));
                    int oldMode = GDI.SetBkMode(hdc, 1);
                    RECT rect = new RECT();
                    rect.Left = rect.Right = t.AlignPoint.X;
                    rect.Top = rect.Bottom = t.AlignPoint.Y;
                    GDI.DrawText(hdc, t.Text, t.Text.Length, ref rect, t.Align | 256 | 32);
                    GDI.SetBkMode(hdc, oldMode);
                    GDI.SetTextColor(hdc, oldColor);
                    GDI.SelectObject(hdc, oldFont);
                    GDI.DeleteObject(font);
                }
            }
        }

        private void Add(Point pt, string text, int align, byte space, Point offset, short colorIndex, int group, short weight, short size)
        {
            if (string.IsNullOrEmpty(text))
                return;

            DisplayText t = new DisplayText();
            t.Text = text;
            t.Align = align;
            t.Space = space;
            t.OffPoint = offset;
            t.AlignPoint = new Point(pt.X + offset.X, pt.Y + offset.Y);
            t.ColorIndex = colorIndex;
            t.DisplayGroup = group;
            t.FontWeight = weight;
            t.FontSize = size;
            lock (texts)
                texts.Add(t);
        }

        private string AttributeText(short code, FeatureAttribute[] attrs)
        {
            short national = code == 116 ? (short)301 : code == 102 ? (short)300 : code;
            FeatureAttribute found = null;
            foreach (FeatureAttribute a in attrs)
            {
                if (a.Code == code && found == null)
                    found = a;
                if (LanguageMode == Language.Chinese && a.Code == national && a.Value != "")
                    return a.Value;
            }
            return found == null ? "" : found.Value;
        }

        // one C format conversion (%s, %d, %f with flags, width and precision) applied to the value
        private static string FormatValue(string spec, string value)
        {
            Match m = Regex.Match(spec, @"^%([-0]*)(\d*)(?:\.(\d+))?l?([sdifc])$");
            if (!m.Success)
                return spec == "%%" ? "%" : value;

            string text = value;
            char type = m.Groups[4].Value[0];
            double number;
            if (type != 's' && type != 'c' && double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
                text = type == 'f' ? number.ToString("F" + (m.Groups[3].Value == "" ? "6" : m.Groups[3].Value), CultureInfo.InvariantCulture)
                    : Math.Round(number).ToString(CultureInfo.InvariantCulture);

            int width = m.Groups[2].Value == "" ? 0 : int.Parse(m.Groups[2].Value);
            if (m.Groups[1].Value.Contains("-"))
                return text.PadRight(width);
            bool zeros = m.Groups[1].Value.Contains("0") && type != 's';
            if (zeros && text.StartsWith("-") && width > text.Length)
                return "-" + text.Substring(1).PadLeft(width - 1, '0');
            return text.PadLeft(width, zeros ? '0' : ' ');
        }
    }
}
