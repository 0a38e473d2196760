using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Media;

namespace Syrevex.Shared.Interop.Services.Wpf
{
	/// <summary>
	/// Converts the native GUI's font settings to WPF's.
	/// </summary>
	public static class ConvertMedia
	{
		public static unsafe FontFamily ToFontFamily(sbyte* family)
		{
			return new FontFamily(Marshal.PtrToStringAnsi(new System.IntPtr(family)));
		}

		/// <summary>
		/// Points to device-independent pixels (1/96 inch): 9 points give 12.
		/// </summary>
		public static double ToFontSize(int pointSize)
		{
			return pointSize * 96.0 / 72.0;
		}

		public static FontWeight ToFontWeight(GuiBaseEnum.FontWeight weight)
		{
			return FontWeight.FromOpenTypeWeight((int)weight);
		}

		public static FontStyle ToFontStyle(bool italic)
		{
			return italic ? FontStyles.Italic : FontStyles.Normal;
		}
	}
}
