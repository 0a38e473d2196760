/*
 * Declares a callback type that takes no arguments and returns nothing.
 */
using System.Windows;
using System.Windows.Threading;

namespace Syrevex.Shared.Interop.Services.Wpf
{
	public delegate void IdleDelegate();
}
