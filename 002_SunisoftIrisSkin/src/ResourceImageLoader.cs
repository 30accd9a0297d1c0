using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Sunisoft.IrisSkin
{
	/// <summary>
	/// Loads image lists from the bitmaps embedded in the library.
	/// </summary>
	internal class ResourceImageLoader
	{
		/// <summary>
		/// Cuts the embedded bitmap named resourceName, in the assembly of type, into an image list
		/// of images of imageSize side by side. The pixel at transparentPixel names the colour that
		/// is drawn transparent.
		/// </summary>
		public static ImageList LoadImageList(Type type, string resourceName, Size imageSize, Point transparentPixel)
		{
			ImageList imageList = new ImageList();
			imageList.ColorDepth = ColorDepth.Depth32Bit;
			imageList.ImageSize = imageSize;
			// The strip is copied off the stream and kept, since the list may cut it only when its
			// handle is made.
			Bitmap strip;
			using (Stream stream = type.Assembly.GetManifestResourceStream(resourceName))
			{
				using (Bitmap loaded = new Bitmap(stream))
				{
					strip = new Bitmap(loaded);
				}
			}
			strip.MakeTransparent(strip.GetPixel(transparentPixel.X, transparentPixel.Y));
			imageList.Images.AddStrip(strip);
			return imageList;
		}
	}
}
