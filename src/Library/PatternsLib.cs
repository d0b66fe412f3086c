/*
 * Reads a set of fill patterns from a binary buffer, scales their geometry from stored units to
 * pixels, and draws a chosen pattern into a device context with the shared color template. The
 * constructor subscribes to the template's color-mode change, and that event disposes every loaded
 * pattern. LoadPatternsData replaces the whole pattern array each time it runs. The two static
 * helpers map the one-byte pattern type to and from the enum.
 */
using System;
using System.Text;
using System.Drawing;
using Collector;
using MapLib;
using System.Runtime.CompilerServices;
using WindowsAPI;

namespace Library
{
    public class PatternsLib
    {
        Pattern[] patterns;
        ColorTemplate local_template;

        /// <summary>
        /// Divisor for every stored length, position and distance; color indexes and transparency
        /// are not scaled.
        /// </summary>
        int hmmOfPixel;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PatternsLib(ColorTemplate template, int hmmOfPixel)
        {
            this.hmmOfPixel = hmmOfPixel;
            // An empty array lets Dispose and DrawPattern run before any data is loaded.
            patterns = new Pattern[0];

            local_template = template;

            local_template.ColorModeChangedEvent += new ColorTemplate.ColorModeChanged(ColorModeChanged);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ColorModeChanged(Collector.ColorMode o)
        {
            Dispose();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            foreach (Pattern P in patterns)
                P.Dispose();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LoadPatternsData(byte[] stream, int startIndex)
        {
            // Held as a double so each division keeps its fraction before rounding. For example, a
            // stored 25 with a divisor of 10 gives 2.5, which Math.Round turns into 2 (to even)
            // and Math.Ceiling turns into 3.
            double bh = hmmOfPixel;
            int index = startIndex;

            int patternsCount = BitConverter.ToInt16(stream, index);

            patterns = new Pattern[patternsCount];

            index += 2;

            for (int i = 0; i < patternsCount; i++)
            {
                patterns[i] = new Pattern();

                // Each pattern record has a 21-byte header: an 8-byte name, then 16-bit pivot X,
                // pivot Y, width and height, one type byte, a 16-bit distance and a 16-bit element
                // count.
                patterns[i].Name = StringStream.GetString(stream, index, 8);
                index += 8;

                patterns[i].pivotPoint.X = (int)Math.Round(BitConverter.ToInt16(stream, index) / bh);
                index = index + 2;

                patterns[i].pivotPoint.Y = (int)Math.Round(BitConverter.ToInt16(stream, index) / bh);
                index = index + 2;

                // Width and height round up, so a partial pixel still counts, while the pivot and
                // distance round to the nearest value.
                patterns[i].Width = (short)Math.Ceiling(BitConverter.ToInt16(stream, index) / bh);
                index = index + 2;

                patterns[i].Height = (short)Math.Ceiling(BitConverter.ToInt16(stream, index) / bh);
                index = index + 2;

                patterns[i].Type = PatternsLib.ByteToPatternType(stream[index]);
                index++;

                patterns[i].Distance = (short)Math.Round(BitConverter.ToInt16(stream, index) / bh);

                index += 2;

                int elementCount = BitConverter.ToInt16(stream, index);
                patterns[i].SymbolElementArray = new SymbolElement[elementCount];
                index = index + 2;

                for (int j = 0; j < elementCount; j++)
                {
                    patterns[i].SymbolElementArray[j] = new SymbolElement();

                    // Each element has an 8-byte header: a type byte, a 16-bit line width, a
                    // 16-bit color index, a transparency byte and a 16-bit point count, then 8
                    // bytes per point.
                    patterns[i].SymbolElementArray[j].ElementType = SymbolsLib.ByteToSymbolElementType(stream[index]);
                    index++;

                    patterns[i].SymbolElementArray[j].LineWidth = (short)Math.Round(BitConverter.ToInt16(stream, index) / bh);
                    index = index + 2;

                    patterns[i].SymbolElementArray[j].ColorIndex = BitConverter.ToInt16(stream, index);
                    index += 2;

                    patterns[i].SymbolElementArray[j].Transparent = stream[index];
                    index++;

                    int pointCount = BitConverter.ToInt16(stream, index);
                    patterns[i].SymbolElementArray[j].PointArray = new Point[pointCount];
                    index = index + 2;

                    for (int k = 0; k < pointCount; k++)
                    {
                        // Point coordinates are 32-bit, unlike the 16-bit fields around them.
                        patterns[i].SymbolElementArray[j].PointArray[k].X = (int)Math.Round(BitConverter.ToInt32(stream, index) / bh);
                        index = index + 4;

                        patterns[i].SymbolElementArray[j].PointArray[k].Y = (int)Math.Round(BitConverter.ToInt32(stream, index) / bh);
                        index = index + 4;
                    }
                }
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PatternType ByteToPatternType(byte value)
        {
            // Any byte other than 0 or 1 is read as Staggered.
            switch (value)
            {
                case 0:
                    return PatternType.Linear;
                case 1:
                    return PatternType.Staggered;
            }
            return PatternType.Staggered;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte PatternTypeToByte(PatternType value)
        {
            // Values other than the two listed write 0, so only Linear and Staggered survive a
            // round trip unchanged.
            switch (value)
            {
                case PatternType.Linear:
                    return 0;
                case PatternType.Staggered:
                    return 1;
            }
            return 0;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DrawPattern(IntPtr hdc, int Index, Point[] area)
        {
            // An out-of-range index draws nothing and raises no error.
            if (Index >= 0 & Index < patterns.Length)
            {
                patterns[Index].Show(hdc, area, local_template);
            }
        }
    }
}
