/*
 * Holds a table of named colour sets read from a byte buffer, each set carrying one RGB entry per
 * colour mode, and answers colour lookups for the current mode. LoadColorData replaces the table
 * and records the indices of four specially named sets; until it runs, lookups return zero, black
 * or default colours. TemplateMode stores the mode as an integer 0–4 that the lookups use as the
 * index into each set's colour array, and raises ColorModeChangedEvent only when that integer
 * changes.
 */
using System;
using System.Text;
using System.Security.Principal;
using System.Drawing;
using Collector;
namespace Library
{
	public class ColorTemplate
	{
		public delegate void ColorModeChanged(ColorMode mode);
		public event ColorModeChanged ColorModeChangedEvent;

		/// <summary>
		/// Index into each set's colorArray; it is 0 after construction, which TemplateMode reads
		/// as Day.
		/// </summary>
		private int m_nColorModelType;
		/// <summary>
		/// Index of the set named "3    ", written by LoadColorData; it stays 0 if no such set is
		/// loaded, so TextFrameColor then reads set 0.
		/// </summary>
		private int m_nSpecialColor;

		public ColorMode TemplateMode
		{
			get
			{
				switch (m_nColorModelType)
				{
					case 0:
					return ColorMode.Day;
					case 1:
					return ColorMode.Night;
					case 2:
					return ColorMode.NightAnchage;
					case 3:
					return ColorMode.Dusk;
					case 4:
					return ColorMode.DayBright;
				}

				// Any stored value outside 0–4 reads back as Day.
				return ColorMode.Day;
			}
			set
			{
				int nType;
				ColorMode mode = value;

				switch(mode)
				{
					case ColorMode.Day:
					nType = 0;
					break;

					case ColorMode.Night:
					nType = 1;
					break;

					case ColorMode.NightAnchage:
					nType = 2;
					break;

					case ColorMode.Dusk:
					nType = 3;
					break;

					case ColorMode.DayBright:
					nType = 4;
					break;

					// An unlisted ColorMode value leaves the mode untouched and raises no event.
					default:
					return;
				}

				// Assigning the current mode again does nothing, so handlers run only on a real
				// change.
				if (nType != m_nColorModelType)
				{
					m_nColorModelType = nType;
					if (ColorModeChangedEvent != null)
						ColorModeChangedEvent(mode);
				}
			}
		}
		
		public int TextFrameColor
		{
			get { return GetColor(m_nSpecialColor); }
		}

		//--------------7.1--------------

		public short MidShallowDepthColorIndex;
		public short VeryShallowDepthColorIndex;
		public short DeepDepthColorIndex;
		public short GreatDepthColorIndex;

		/// <summary>
		/// These depth colours return 0 while their index is still -1, because GetColor rejects
		/// out-of-range indices.
		/// </summary>
		public int MidShallowDepthColor
		{
			get { return GetColor(MidShallowDepthColorIndex); }
		}

		public int VeryShallowDepthColor
		{
			get { return GetColor(VeryShallowDepthColorIndex); }
		}

		public int DeepDepthColor
		{
			get { return GetColor(DeepDepthColorIndex); }
		}

		public int GreatDepthDepthColor
		{
			get { return GetColor(GreatDepthColorIndex); }
		}

		//--------------7.1--------------

		public void LoadColorData(byte [] stream, int startIndex)
		{
			// Layout: a 16-bit set count, then for each set a 5-byte name, one count byte and
			// three bytes R, G, B per colour; for example, 2 sets of 3 colours take 2 + 2 × (5 + 1
			// + 9) = 32 bytes.
			int RGBOffset = startIndex;

			int colorCount = 0;
			int i = 0;

			short num = BitConverter.ToInt16(stream, RGBOffset);;

			// The special and depth indices keep their earlier values unless a matching name
			// appears in this buffer.
			m_colorSets = new ColorTemplateElement[num];

			RGBOffset += 2;

			for(i=0; i<=num-1; i++)
			{
				string name = StringStream.GetString(stream, RGBOffset, 5);

				RGBOffset += 5;

				// The count is a single byte, so a set holds at most 255 colours.
				colorCount = stream[RGBOffset];

				RGBOffset += 1;

				m_colorSets[i] = new ColorTemplateElement();

				m_colorSets[i].Name = name;

				m_colorSets[i].colorArray = new RGB [colorCount];

				for(int j = 0; j <=colorCount-1; j++)
				{				  
					m_colorSets[i].colorArray[j].R= stream[RGBOffset];

					m_colorSets[i].colorArray[j].G = stream[RGBOffset+1];

					m_colorSets[i].colorArray[j].B = stream[RGBOffset+2];

					// Color keeps the packed value for the int lookups, while R, G and B serve the
					// System.Drawing ones.
					m_colorSets[i].colorArray[j].Color = WindowsAPI.GDI.RGB( stream[RGBOffset],  stream[RGBOffset+1],  stream[RGBOffset+2]);

					RGBOffset += 3;
				}

				// Names are compared whole, so the trailing spaces must match exactly.
				if (m_colorSets[i].Name == "3    ")
				{
					m_nSpecialColor = (short)i;

					//--------------7.1--------------

					DeepDepthColorIndex = (short)i;

					//--------------7.1--------------
				}
				else if (m_colorSets[i].Name == "DAY_S")
				{
					//--------------7.1--------------

					MidShallowDepthColorIndex = (short)i;

					//--------------7.1--------------
				}
				else if (m_colorSets[i].Name == "13   ")
				{
					//--------------7.1--------------

					VeryShallowDepthColorIndex = (short)i;

					//--------------7.1--------------
				}
				else if(m_colorSets[i].Name == "17   ")
				{
					//--------------7.1--------------

					GreatDepthColorIndex = (short)i;
					
					//--------------7.1--------------
				}
			}
		}

		public int GetColor(int nIndex)
		{
			int nColor = 0;
			if ( nIndex >= 0 && nIndex < m_colorSets.Length)
				nColor = m_colorSets[nIndex].colorArray[m_nColorModelType].Color;

			return nColor;
		}

		/// <summary>
		/// Every set is scanned without stopping, so with duplicate names the last match wins; no
		/// match gives 0.
		/// </summary>
		public int GetColor(string ColorName)
		{
			int nColor = 0;
			for(int i = 0; i< m_colorSets.Length; i++)
			{
				if (m_colorSets[i].Name == ColorName)
				{
					nColor = m_colorSets[i].colorArray[m_nColorModelType].Color;
				}
			}

			return nColor;
		}

		/// <summary>
		/// If no set matches, the default Color value is returned.
		/// </summary>
		public System.Drawing.Color GetDrawColor(string ColorName)
		{
			System.Drawing.Color color = new System.Drawing.Color();
			for(int i = 0; i < m_colorSets.Length; i++)
			{
				if (m_colorSets[i].Name == ColorName)
				{
					color = Color.FromArgb(m_colorSets[i].colorArray[m_nColorModelType].R,//R
						m_colorSets[i].colorArray[m_nColorModelType].G,//G
						m_colorSets[i].colorArray[m_nColorModelType].B);//B
				}
			}
			return color;
		}


		/// <summary>
		/// The chart background in the current mode: the first colour of the table (S-52 NODTA)
		/// </summary>
		public System.Drawing.Color BackgroundColor
		{
			get
			{
				// An empty table, as after construction, gives black.
				if (m_colorSets.Length == 0)
					return Color.Black;

				RGB rgb = m_colorSets[0].colorArray[m_nColorModelType];
				return Color.FromArgb(rgb.R, rgb.G, rgb.B);
			}
		}

		ColorTemplateElement[] m_colorSets;

		public ColorTemplate()
		{
			// An empty array lets lookups made before LoadColorData return their defaults instead
			// of throwing.
			m_colorSets = new ColorTemplateElement [0];

			//--------------7.1--------------

			MidShallowDepthColorIndex = -1;
			VeryShallowDepthColorIndex = -1;
			DeepDepthColorIndex = -1;
			GreatDepthColorIndex = -1;

			//--------------7.1--------------
		}
	}
}
