using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using Syrevex.NativeHost;

namespace Syrevex.Shared.Interop.Services.Wpf
{
	/// <summary>
	/// Converts an image name of the native host's image store to the image; null when the store
	/// has no image of that name.
	/// </summary>
	public class ImageStoreConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			string path = value == null ? null : NativeImageStore.Find(value.ToString());
			return path == null ? null : new BitmapImage(new Uri(path));
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}
}
