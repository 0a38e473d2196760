using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Media.Imaging;

namespace Syrevex.Shared.Interop.Services.Wpf
{
	/// <summary>
	/// Converts the native host's images to WPF bitmaps.
	/// </summary>
	internal static class ConvertImage
	{
		/// <summary>
		/// The native image as a bitmap (the native converter Module1.GeoImageToBitmap, as CopyImageToClipboard
		/// uses it), passed to WPF as PNG.
		/// </summary>
		internal static unsafe BitmapSource ToWpfBitMapImage(IGeoImage* image)
		{
			using (Bitmap bitmap = Module1.GeoImageToBitmap(image))
			using (MemoryStream stream = new MemoryStream())
			{
				bitmap.Save(stream, ImageFormat.Png);
				stream.Position = 0;
				BitmapImage result = new BitmapImage();
				result.BeginInit();
				result.CacheOption = BitmapCacheOption.OnLoad;
				result.StreamSource = stream;
				result.EndInit();
				result.Freeze();
				return result;
			}
		}
	}
}
