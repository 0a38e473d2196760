/*
 * Starts the launcher as a separate process from a temporary folder holding only the launcher,
 * ComponentServices and a geoapp with an empty component list, and checks that its console output
 * reports the missing entry point service.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Syrevex.Tests
{
    public class ApplicationTests
    {
        // Runs the launcher from a folder of its own with no component listed; GEO_CONSOLE opens
        // its debug console, so what the error service reports comes out on stdout.
        [Fact]
        public void MissingEntryPointIsReportedOnTheConsole()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(dir);
            foreach (string file in new[] { "Syrevex.Shared.Core.Application.exe", "Syrevex.Shared.Core.ComponentServices.dll" })
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file), Path.Combine(dir, file));
            // With no components listed, nothing registers an entry point service.
            File.WriteAllText(Path.Combine(dir, "Syrevex.Shared.Core.ApplicationNet.geoapp"), "<application><components/></application>");

            string exe = Path.Combine(dir, "Syrevex.Shared.Core.Application.exe");
            // The Mono.Runtime type exists only under Mono, where the exe is run through the mono
            // command with its path quoted.
            bool mono = Type.GetType("Mono.Runtime") != null;
            ProcessStartInfo start = new ProcessStartInfo(mono ? "mono" : exe, mono ? "\"" + exe + "\"" : "");
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            start.EnvironmentVariables["GEO_CONSOLE"] = "";
            using (Process process = Process.Start(start))
            {
                // Reading stdout to the end before WaitForExit keeps the child from blocking on a
                // full output pipe.
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                // The folder is deleted before the assertion, so a failing check still removes it.
                Directory.Delete(dir, true);
                Assert.Contains("no entry point service was registered", output);
            }
        }
    }
}
