using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Resources;

namespace MapLib.Properties
{
	[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
	[DebuggerNonUserCode]
	internal class Resources
	{
		private static object resourceMan;

		private static object resourceCulture;

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static ResourceManager ResourceManager
		{
			get
			{
				if (resourceMan == null)
				{
					object obj = resourceMan = new ResourceManager("MapLib.Properties.Resources", typeof(Resources).Assembly);
				}
				return (ResourceManager)resourceMan;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static CultureInfo Culture
		{
			get
			{
				return (CultureInfo)resourceCulture;
			}
			set
			{
				resourceCulture = value;
			}
		}

		internal static string TextResource => ResourceManager.GetString("TextResource", (CultureInfo)resourceCulture);

		internal static byte[] DataResource1 => (byte[])ResourceManager.GetObject("DataResource1", (CultureInfo)resourceCulture);

		internal static byte[] DataResource2 => (byte[])ResourceManager.GetObject("DataResource2", (CultureInfo)resourceCulture);

		internal static Bitmap Image1 => (Bitmap)ResourceManager.GetObject("Image1", (CultureInfo)resourceCulture);

		internal static Bitmap Image2 => (Bitmap)ResourceManager.GetObject("Image2", (CultureInfo)resourceCulture);

		internal static Bitmap Image3 => (Bitmap)ResourceManager.GetObject("Image3", (CultureInfo)resourceCulture);

		internal Resources()
		{
		}
	}
}
