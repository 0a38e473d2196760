/*
 * Shows the result of the update check and, when a patch was found, offers Install and Download
 * buttons that start a download thread through the UpdateManager. The worker thread only writes
 * the manager's byte counters and a failure message. A 250 ms UI timer polls those into the
 * progress bar and status line, and reacts once the thread has ended. For Install it then waits
 * for the application process to exit, runs the installer and relaunches the product, marshalling
 * each callback back to the UI thread with BeginInvoke.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace updatemanager
{
	/// <summary>
	/// The update window: shows the patch found, its release notes, and downloads it (Download) or
	/// downloads it, waits for the application to exit, runs the installer and relaunches the application (Install).
	/// </summary>
	public class UpdateForm : Form
	{
		UpdateManager updateManager;
		/// <summary>
		/// -1 when the check found no patch; it is used as an index only when the patch-specific
		/// controls can be visible.
		/// </summary>
		int patchIndex;
		Label messageLabel = new Label();
		LinkLabel releaseNotesLink = new LinkLabel();
		ProgressBar progressBar = new ProgressBar();
		Label statusLabel = new Label();
		Button installButton = new Button();
		Button downloadButton = new Button();
		Button closeButton = new Button();
		System.Windows.Forms.Timer downloadTimer = new System.Windows.Forms.Timer();
		/// <summary>
		/// Null until a download starts; the timer that reads it runs only after a thread was
		/// returned.
		/// </summary>
		Thread downloadThread;
		/// <summary>
		/// Written by the download thread and read by the timer only after that thread has ended.
		/// </summary>
		string downloadFailure;
		bool installAfterDownload;

		public UpdateForm(UpdateManager updateManager, int patchIndex, int errorCode, string errorMessage)
		{
			this.updateManager = updateManager;
			this.patchIndex = patchIndex;
			bool found = patchIndex >= 0;

			Text = updateManager.productInfo.Name + " Update";
			ClientSize = new Size(440, 170);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			StartPosition = FormStartPosition.CenterScreen;

			messageLabel.SetBounds(12, 12, 416, 36);
			messageLabel.Text = Program.describeCheck(updateManager, patchIndex, errorCode, errorMessage);
			releaseNotesLink.SetBounds(12, 50, 416, 20);
			releaseNotesLink.Text = "Release notes";
			// The found test comes first, so the && short-circuits before indexing
			// availablePatches with -1.
			releaseNotesLink.Visible = found && !String.IsNullOrEmpty(updateManager.availablePatches[patchIndex].releaseNotesPath);
			releaseNotesLink.LinkClicked += delegate { Process.Start(updateManager.availablePatches[patchIndex].releaseNotesPath); };
			progressBar.SetBounds(12, 76, 416, 20);
			progressBar.Visible = false;
			statusLabel.SetBounds(12, 100, 416, 20);

			installButton.SetBounds(172, 130, 80, 28);
			installButton.Text = "Install";
			installButton.Visible = found && updateManager.showInstallButton;
			installButton.Click += delegate { startDownload(true); };
			downloadButton.SetBounds(260, 130, 80, 28);
			downloadButton.Text = "Download...";
			downloadButton.Visible = found && updateManager.showDownloadButton;
			downloadButton.Click += delegate { startDownload(false); };
			closeButton.SetBounds(348, 130, 80, 28);
			closeButton.Text = "Close";
			closeButton.Click += delegate { Close(); };
			CancelButton = closeButton;

			Controls.AddRange(new Control[] { messageLabel, releaseNotesLink, progressBar, statusLabel, installButton, downloadButton, closeButton });
			downloadTimer.Interval = 250;
			downloadTimer.Tick += delegate { showDownload(); };
		}

		/// <summary>
		/// Install downloads to the patch folder (or a temporary file), Download asks where to save the patch
		/// </summary>
		void startDownload(bool install)
		{
			installAfterDownload = install;
			downloadFailure = null;
			// Resetting the counters lets a retry after a failure start at zero rather than at the
			// previous download's progress.
			updateManager.bytesDownloaded = updateManager.downloadFileSize = 0;
			UpdateManager.UpdateProgessCallback progress = delegate(long bytesRead, long totalBytes)
			{
				updateManager.downloadFileSize = totalBytes;
				updateManager.bytesDownloaded = bytesRead;
			};
			UpdateManager.HandleExceptionCallback failed = delegate(string message) { downloadFailure = message; };
			downloadThread = install ? updateManager.startDownloadUpdate(patchIndex, progress, failed)
				: updateManager.saveToFile(patchIndex, progress, failed);
			if (downloadThread == null)
			{
				return;                                                 //  Save dialog cancelled
			}
			// Both buttons stay disabled while a thread runs, so a second download cannot start;
			// showDownload enables them again only after a failure.
			installButton.Enabled = downloadButton.Enabled = false;
			progressBar.Visible = true;
			statusLabel.Text = "Downloading...";
			downloadTimer.Start();
		}

		void showDownload()
		{
			long total = updateManager.downloadFileSize;
			// Percent = bytes * 100 / total, clamped to total: 512 of 2048 gives 25. While the
			// size is still 0 the bar shows 0, which avoids dividing by zero.
			progressBar.Value = total > 0 ? (int)(Math.Min(updateManager.bytesDownloaded, total) * 100 / total) : 0;
			if (downloadThread.IsAlive)
			{
				// Integer division by 1024, so 1536 bytes shows as 1 KB.
				statusLabel.Text = String.Format("Downloading... {0:N0} of {1:N0} KB", updateManager.bytesDownloaded / 1024, total / 1024);
				return;
			}
			// Stopping the timer first makes the end-of-download branches below run once.
			downloadTimer.Stop();
			if (downloadFailure != null)
			{
				statusLabel.Text = "Download failed: " + downloadFailure;
				installButton.Enabled = downloadButton.Enabled = true;
				return;
			}
			if (!installAfterDownload)
			{
				statusLabel.Text = "Saved to " + updateManager.patchDestination;
				return;
			}
			statusLabel.Text = "Waiting for " + updateManager.applicationProcessName + " to exit...";
			// BeginInvoke runs install on the UI thread, which owns statusLabel.
			updateManager.runCheckForProcessExit(delegate { BeginInvoke(new MethodInvoker(install)); });
		}

		void install()
		{
			statusLabel.Text = "Installing...";
			updateManager.launchInstaller(delegate(int returnCode) { BeginInvoke(new MethodInvoker(delegate { installed(returnCode); })); });
		}

		void installed(int returnCode)
		{
			// The product is relaunched whatever the installer returned; only a zero return closes
			// the window, and any other code stays on screen.
			updateManager.launchProduct();
			if (returnCode == 0)
			{
				Close();
				return;
			}
			statusLabel.Text = "The installer failed (" + returnCode + ")";
		}
	}
}
