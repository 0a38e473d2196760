/*
 * Exercises UpdateManager and its program against a local UpdateServer, which UpdateServerFixture
 * starts once for the test class on a free loopback port. Each test makes an application folder
 * whose override file points the manager at that server and parses a command line of the form a
 * host passes. It then checks for updates, downloads a patch with progress, waits for a process to
 * exit, or runs the updatemanager executable and reads its output. The parse test fixes the
 * meaning and validation of each positional argument.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using updatemanager;
using Xunit;

namespace Syrevex.Tests
{
    // The stand-in update server on a free loopback port, serving a catalogue of three patches.
    // Paths built with backslashes by UpdateManager need MONO_IOMAP=all under Mono (as .ci/run sets).
    public class UpdateServerFixture : IDisposable
    {
        /// <summary>
        /// Each fixture gets its own temporary root; Dispose deletes all of it, including the
        /// catalogue and every application folder.
        /// </summary>
        public readonly string Root = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        public readonly int Port = FreePort();
        public readonly byte[] Patch = new byte[300000];
        readonly UpdateServer.UpdateServer server;

        public UpdateServerFixture()
        {
            string catalogue = Path.Combine(Root, "catalogue");
            Directory.CreateDirectory(catalogue);
            // A fixed seed gives the patch the same bytes on every run.
            new Random(6).NextBytes(Patch);
            // Only the 2012.1.3 x64 patch has release notes. The 2012.1.2 patch is older and
            // 2012.2.0 is for x86, so for an x64 host on 2012.1.1 the check settles on 2012.1.3.
            File.WriteAllBytes(Path.Combine(catalogue, "Syrevex_2012.1.3_x64.exe"), Patch);
            File.WriteAllText(Path.Combine(catalogue, "Syrevex_2012.1.3_x64.html"), "<p>notes</p>");
            File.WriteAllBytes(Path.Combine(catalogue, "Syrevex_2012.1.2_x64.exe"), new byte[10]);
            File.WriteAllBytes(Path.Combine(catalogue, "Syrevex_2012.2.0_x86.exe"), new byte[10]);
            server = new UpdateServer.UpdateServer(catalogue, Port);
            server.Start();
        }

        public static int FreePort()
        {
            // Port 0 lets the operating system pick a free port. The listener is stopped so that
            // the port is free again, either for the server or, in one test, as a port nobody
            // answers on.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        // A folder holding the application exe and the override file pointing at the given port (ends in a newline, as editors leave it).
        public string AppFolder(int port)
        {
            string app = Path.Combine(Root, Guid.NewGuid().ToString());
            Directory.CreateDirectory(Path.Combine(app, "patches"));
            // The override holds only the server's base address; patch links are formed under its
            // /patches/ path.
            File.WriteAllText(Path.Combine(app, "updateManagerOverride.ini"), "http://127.0.0.1:" + port + "\n");
            return app;
        }

        public void Dispose()
        {
            // The server is stopped before its folder is deleted.
            server.Stop();
            Directory.Delete(Root, true);
        }
    }

    public class UpdateManagerTests : IClassFixture<UpdateServerFixture>
    {
        readonly UpdateServerFixture fixture;

        public UpdateManagerTests(UpdateServerFixture fixture)
        {
            this.fixture = fixture;
        }

        /// <summary>
        /// Splits a dotted version such as 2012.1.1 into major, minor and sub. It passes platform
        /// x64, show-gui 0, en-us and the folder's patches directory, and the assert message
        /// carries any parse error.
        /// </summary>
        UpdateManager Manager(string version, int port, out string app)
        {
            app = fixture.AppFolder(port);
            string[] v = version.Split('.');
            UpdateManager manager = new UpdateManager();
            string error;
            Assert.True(manager.parseCommandline(new[] { Path.Combine(app, "App.exe"), "App", "Syrevex", v[0], v[1], v[2], "x64", "0", "en-us", Path.Combine(app, "patches") }, out error), error);
            return manager;
        }

        [Fact]
        public void ParseCommandlineReadsShortAndLongFormsAndRejectsBadOnes()
        {
            UpdateManager manager = new UpdateManager();
            string error;
            // With only the first eight arguments, major 13 reads back as 2012, show-gui 1 becomes
            // true, the language falls back to en-us and the patch directory is empty.
            Assert.True(manager.parseCommandline(new[] { "/opt/app/App.exe", "App", "Syrevex", "13", "1", "2", "x64", "1" }, out error));
            Assert.Equal(new object[] { "/opt/app/App.exe", "App", "Syrevex", 2012, 1, 2, "x64", true, "en-us", "" },
                new object[] { manager.applicationExe, manager.applicationProcessName, manager.productInfo.Name, manager.productInfo.VersionMajor,
                    manager.productInfo.VersionMinor, manager.productInfo.VersionSub, manager.productInfo.Platform, manager.showGUI, manager.language, manager.patchDirectory });

            manager = new UpdateManager();
            // The long form is read by position after the patch folder: data store 0, check for
            // updates 1, seven days between checks, install button 0 and download button 1.
            Assert.True(manager.parseCommandline(new[] { "a.exe", "a", "P", "2014", "0", "0", "x86", "0", "de-de", "/p", "0", "1", "7", "0", "1" }, out error));
            Assert.Equal(new object[] { false, "de-de", "/p", false, true, 7, false, true },
                new object[] { manager.showGUI, manager.language, manager.patchDirectory, manager.hasDataStore, manager.checkForUpdates,
                    manager.daysBetweenChecks, manager.showInstallButton, manager.showDownloadButton });

            manager = new UpdateManager();
            // A file name in the data-store position sets hasDataStore, and with the last argument
            // left out the download button stays off.
            Assert.True(manager.parseCommandline(new[] { "a.exe", "a", "P", "2014", "0", "0", "x86", "0", "de-de", "/p", "data.iniml", "0", "3", "0" }, out error));
            Assert.True(manager.hasDataStore);
            Assert.False(manager.showDownloadButton);

            // Seven arguments are refused; at least eight are needed.
            Assert.False(new UpdateManager().parseCommandline(new[] { "a.exe", "a", "P", "2014", "0", "0", "x86" }, out error));
            Assert.Equal("Too few arguments", error);
            // Arguments are counted from zero at the exe, so the major version is argument 3.
            Assert.False(new UpdateManager().parseCommandline(new[] { "a.exe", "a", "P", "x", "0", "0", "x86", "0" }, out error));
            Assert.Equal("Argument 3 (Major Version) is not a valid integer", error);
            // The non-number "yes" in position 11 is reported by its position.
            Assert.False(new UpdateManager().parseCommandline(new[] { "a.exe", "a", "P", "1", "0", "0", "x86", "0", "en", "", "0", "yes", "3" }, out error));
            Assert.StartsWith("Argument 11", error);
        }

        // An old host passes no show-gui number: the manager never asks the server.
        [Fact]
        public void LegacyCommandlineNeverChecks()
        {
            UpdateManager manager = new UpdateManager();
            string error;
            Assert.True(manager.parseCommandline(new[] { "a.exe", "a", "P", "2014", "0", "0", "x86", "legacy" }, out error));
            Assert.True(manager.legacyApp);
            // The code starts at 5 to show that the check overwrites it with 0 even while
            // returning false.
            int code = 5;
            Assert.False(manager.checkForProductUpdate(ref code, ref error));
            Assert.Equal(0, code);
        }

        [Fact]
        public void UpdateCheckFindsNewestPatchOrReportsNoneErrorOrServerDown()
        {
            string app, message = "";
            // -5 is a start value that the check must overwrite.
            int code = -5;
            UpdateManager manager = Manager("2012.1.1", fixture.Port, out app);
            Assert.True(manager.checkForProductUpdate(ref code, ref message));
            Assert.Equal(0, code);
            // Program.findPatch gives the index of the chosen patch in availablePatches.
            ProductInfoPatch patch = manager.availablePatches[Program.findPatch(manager)];
            Assert.Equal(new object[] { "Syrevex", 2012, 1, 3, "x64" }, new object[] { patch.Name, patch.VersionMajor, patch.VersionMinor, patch.VersionSub, patch.Platform });
            // The patch link is the override address plus /patches/ and the catalogue file name;
            // the release notes use the matching .html file.
            Assert.Equal("http://127.0.0.1:" + fixture.Port + "/patches/Syrevex_2012.1.3_x64.exe", patch.patchLocation);
            Assert.EndsWith("/patches/Syrevex_2012.1.3_x64.html", patch.releaseNotesPath);

            // An x64 host already on 2012.2.0 finds no newer x64 patch, and code 0 with false
            // means no update.
            manager = Manager("2012.2.0", fixture.Port, out app);
            code = -5;
            Assert.False(manager.checkForProductUpdate(ref code, ref message));
            Assert.Equal(0, code);

            manager = Manager("2012.1.1", fixture.Port, out app);
            // A product the catalogue does not know ends in false with code 2.
            manager.productInfo.name = "Unknown";
            Assert.False(manager.checkForProductUpdate(ref code, ref message));
            Assert.Equal(2, code);

            // A port with no server ends in code -1 and a non-empty message.
            manager = Manager("2012.1.1", UpdateServerFixture.FreePort(), out app);
            Assert.False(manager.checkForProductUpdate(ref code, ref message));
            Assert.Equal(-1, code);
            Assert.NotEqual("", message);
        }

        // Downloads from the host that answered the check (its connections must be free again), into the patch folder.
        [Fact]
        public void DownloadWritesPatchFolderWithProgressAndReportsFailure()
        {
            string app, message = "", failure = null;
            int code = 0;
            long read = 0, total = 0;
            UpdateManager manager = Manager("2012.1.1", fixture.Port, out app);
            Assert.True(manager.checkForProductUpdate(ref code, ref message));
            int index = Program.findPatch(manager);
            // Downloading twice from the same manager checks that the second request to the same
            // host still succeeds.
            for (int i = 0; i < 2; i++)
            {
                // Each call returns a thread that is already started; the 30-second Join both
                // waits for it and fails the test if it hangs.
                Thread download = manager.startDownloadUpdate(index, (r, t) => { read = r; total = t; }, m => failure = m);
                Assert.True(download.Join(30000));
            }
            Assert.Null(failure);
            // The progress callback's last report has bytes read equal to the total, the full
            // patch length.
            Assert.Equal(new long[] { fixture.Patch.Length, fixture.Patch.Length }, new[] { read, total });
            // The first download is named after the product and the version digits without dots.
            Assert.Equal(fixture.Patch, File.ReadAllBytes(Path.Combine(app, "patches", "Syrevex201213.exe")));
            // The second download finds that name taken and adds "(1)". As the backslash shows,
            // the folder and file name are joined with one.
            Assert.Equal(Path.Combine(app, "patches") + @"\Syrevex201213(1).exe", manager.patchDestination);

            manager.patchDirectory = Path.Combine(app, "missing");
            // A missing patch folder is reported through the failure callback rather than thrown,
            // and the thread still ends.
            Assert.True(manager.startDownloadUpdate(index, (r, t) => { }, m => failure = m).Join(30000));
            Assert.NotNull(failure);
        }

        [Fact]
        public void ProcessExitWaitEndsWhenTheApplicationHasExited()
        {
            string name = "umwait" + new Random().Next(100000);
            string exe = Path.Combine(fixture.Root, name);
            // A copy of sleep under a random name makes the process name that the manager looks
            // for unique to this test.
            File.Copy("/bin/sleep", exe);
            using (Process process = Process.Start(exe, "2"))
            {
                UpdateManager manager = new UpdateManager();
                manager.applicationProcessName = name;
                bool stopped = false;
                Thread wait = manager.runCheckForProcessExit(() => stopped = process.HasExited);
                // The sleep lasts two seconds, so the wait is still running after one second and
                // must end within ten. The callback then sees the process has exited.
                Assert.False(wait.Join(1000));
                Assert.True(wait.Join(10000));
                Assert.True(stopped);
            }
        }

        // The program's start in silent mode: checks, downloads into the patch folder and reports; bad arguments give exit code 1.
        [Fact]
        public void SilentRunDownloadsPatchAndReports()
        {
            string app = fixture.AppFolder(fixture.Port);
            string patches = Path.Combine(app, "patches");
            string output;
            // With the full command line the run exits with 0, reports the found patch and leaves
            // its bytes in the patch folder.
            Assert.Equal(0, Run(new[] { Path.Combine(app, "App.exe"), "App", "Syrevex", "2012", "1", "2", "x64", "0", "en-us", patches }, out output));
            Assert.Contains("Update available: Syrevex 2012.1.3 (x64)", output);
            Assert.Equal(fixture.Patch, File.ReadAllBytes(Path.Combine(patches, "Syrevex201213.exe")));

            // A host already on the newest x64 version also exits with 0, printing that no update
            // is available.
            Assert.Equal(0, Run(new[] { Path.Combine(app, "App.exe"), "App", "Syrevex", "2012", "1", "3", "x64", "0" }, out output));
            Assert.Contains("No update available", output);
            // Three arguments give exit code 1 with the parse error in the output.
            Assert.Equal(1, Run(new[] { "App.exe", "App", "Syrevex" }, out output));
            Assert.Contains("Too few arguments", output);
        }

        static int Run(string[] args, out string output)
        {
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "updatemanager.exe");
            // Each argument is wrapped in quotes and joined by spaces into one command line.
            string line = "\"" + string.Join("\" \"", args) + "\"";
            bool mono = Type.GetType("Mono.Runtime") != null;
            // Under Mono the executable is started through the mono command; elsewhere it is
            // started directly.
            ProcessStartInfo start = new ProcessStartInfo(mono ? "mono" : exe, mono ? "\"" + exe + "\" " + line : line);
            start.UseShellExecute = false;
            start.RedirectStandardOutput = start.RedirectStandardError = true;
            // The child gets MONO_IOMAP as well, for the backslash paths it builds.
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (Process process = Process.Start(start))
            {
                // Standard error is read asynchronously while standard output is read to its end,
                // so neither pipe can fill and stall the child. The output is stdout followed by
                // stderr.
                var error = process.StandardError.ReadToEndAsync();
                output = process.StandardOutput.ReadToEnd() + error.Result;
                process.WaitForExit();
                return process.ExitCode;
            }
        }
    }
}
