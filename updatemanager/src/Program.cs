using System;
using System.Threading;
using System.Windows.Forms;

namespace updatemanager
{
	public static class Program
	{
		/// <summary>
		/// Start of updatemanager.exe: the arguments are those of UpdateManager.parseCommandline.
		/// With show-gui the update window opens, else the update is checked and downloaded silently.
		/// Exit code: 0 done, 1 bad command line, 2 update check or download failed.
		/// </summary>
		[STAThread]
		static int Main(string[] args)
		{
			UpdateManager updateManager = new UpdateManager();
			string errorMessage;
			if (!updateManager.parseCommandline(args, out errorMessage))
			{
				Console.Error.WriteLine("updatemanager: " + errorMessage);
				return 1;
			}

			int errorCode = 0;
			errorMessage = "";
			bool found = updateManager.checkForProductUpdate(ref errorCode, ref errorMessage);
			int index = found ? findPatch(updateManager) : -1;

			if (updateManager.showGUI)
			{
				Application.EnableVisualStyles();
				Application.Run(new UpdateForm(updateManager, index, errorCode, errorMessage));
				updateManager.shutdown();
				return 0;
			}
			return runSilent(updateManager, index, errorCode, errorMessage);
		}

		/// <summary>
		/// The patch offered for the platform of this product, or -1
		/// </summary>
		public static int findPatch(UpdateManager updateManager)
		{
			return updateManager.availablePatches.FindIndex(p =>
				String.Equals(p.Platform, updateManager.productInfo.Platform, StringComparison.OrdinalIgnoreCase));
		}

		/// <summary>
		/// Text telling the outcome of the update check
		/// </summary>
		public static string describeCheck(UpdateManager updateManager, int index, int errorCode, string errorMessage)
		{
			ProductInfo product = updateManager.productInfo;
			if (index >= 0)
			{
				ProductInfoPatch patch = updateManager.availablePatches[index];
				return String.Format("Update available: {0} {1}.{2}.{3} ({4})", patch.Name, patch.VersionMajor,
					patch.VersionMinor, patch.VersionSub, patch.Platform);
			}
			if (errorCode != 0)
			{
				return String.Format("Update check failed (error {0}) {1}", errorCode, errorMessage).Trim();
			}
			return String.Format("No update available for {0} {1}.{2}.{3} ({4})", product.Name, product.VersionMajor,
				product.VersionMinor, product.VersionSub, product.Platform);
		}

		static int runSilent(UpdateManager updateManager, int index, int errorCode, string errorMessage)
		{
			Console.WriteLine(describeCheck(updateManager, index, errorCode, errorMessage));
			if (index < 0)
			{
				return errorCode != 0 ? 2 : 0;
			}

			string failure = null;
			Thread download = updateManager.startDownloadUpdate(index,
				delegate(long bytesRead, long totalBytes) { updateManager.bytesDownloaded = bytesRead; updateManager.downloadFileSize = totalBytes; },
				delegate(string message) { failure = message; });
			download.Join();
			if (failure != null)
			{
				Console.WriteLine("Download failed: " + failure);
				return 2;
			}
			Console.WriteLine("Downloaded {0} bytes to {1}", updateManager.bytesDownloaded, updateManager.patchDestination);
			return 0;
		}
	}
}
