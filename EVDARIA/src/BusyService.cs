using System.Windows;
using System.Windows.Input;

namespace EVDARIA
{
	/// <summary>
	/// Push, pop, isbusy for anything that's potentially long-running
	/// and thus may need the UI in a waiting state.
	/// 
	/// The push program increments a counter and if the counter was
	/// zero it disables hit testing on the main window and shows the
	/// wait cursor.
	/// 
	/// The pop function decrements the counter and when 0 returns 
	/// the UI state to normal. If the push and pop are not in sync 
	/// then the UI will appear to be stuck in the wait state.  
	/// 
	/// </summary>
	class BusyService
	{
		/// <summary>
		/// Nesting depth of outstanding PushBusy calls; the wait state is shown exactly while this
		/// is above zero. Not synchronized, so calls are expected from the UI thread.
		/// </summary>
		static int busyCount_;

		public static void PushBusy()
		{
			//
			// Count it
			if (busyCount_ == 0)
			{
				/// Preparing to enter wait mode
				/// -----------------------------
				Application.Current.MainWindow.IsHitTestVisible = false;

				// Customize the cursor
				Mouse.OverrideCursor = Cursors.Wait;
			}
			busyCount_++;
		}

		public static void PopBusy()
		{
			//
			// Count it
			if (IsBusy())
			{
				// The IsBusy guard keeps an unmatched PopBusy from driving the count negative,
				// which would make the next PushBusy skip entering wait mode.
				busyCount_--;
				if (busyCount_ == 0)
				{
					/// Leaving wait mode
					/// -------------------
					Application.Current.MainWindow.IsHitTestVisible = true;

					// Revert to normal program cursor.
					Mouse.OverrideCursor = null;
				}
			}
		}

		public static bool IsBusy()
		{
			return (busyCount_ > 0);
		}
	}
}
