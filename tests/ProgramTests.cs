/*
 * Runs the built console program as a child process with a stub netsh first on PATH, hands it a
 * report through a temp file named in an environment variable, and compares its standard output
 * with the expected text. Every test goes through Run, which starts the process, reads its output,
 * waits for it to exit and then deletes the file.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace RSSIConsole.Tests
{
    public class ProgramTests
    {
        // Runs the built program with stubs/netsh first on PATH, reading the given report.
        static string Run(string report)
        {
            string dir = AppContext.BaseDirectory;
            ProcessStartInfo startInfo = new ProcessStartInfo("dotnet", Path.Combine(dir, "RSSIConsole.dll"))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            };
            // The stubs folder sits four levels above the output directory, and the ":" separator
            // fits a Unix-style PATH.
            startInfo.Environment["PATH"] = Path.GetFullPath(Path.Combine(dir, "../../../../stubs")) + ":" + startInfo.Environment["PATH"];
            // A null report sets the variable to an empty string instead of a file path.
            string file = "";
            if (report != null)
            {
                file = Path.GetTempFileName();
                File.WriteAllText(file, report);
            }
            startInfo.Environment["NETSH_WLAN_INTERFACES"] = file;
            using (Process process = Process.Start(startInfo))
            {
                // Output is read to the end before waiting, so a full pipe cannot block the child.
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                if (report != null) { File.Delete(file); }
                return output;
            }
        }

        [Fact]
        public void PrintsEachInterfaceWithItsDbm()
        {
            string report = "    Name : Wi-Fi\n    SSID : HomeNet\n    AP BSSID : 0a:1b:2c:3d:4e:5f\n    Signal : 75%\n\n"
                + "    Name : Wi-Fi 2\n    SSID : Lab\n    BSSID : 6a:7b:8c:9d:0e:1f\n    Signal : 100%\n";
            Assert.Equal("HomeNet: -63\u001FLab: -50" + Environment.NewLine, Run(report));
        }

        [Theory]
        [InlineData(null, "")]
        [InlineData("    SSID : A\n    State : associating\n    SSID : B\n    Signal : 50%\n", "B: -75")]
        [InlineData("    SSID : Lab:5G\n    Signal : n/a\n", "Lab:5G: -100")]
        public void FollowsTheReportRules(string report, string expected)
        {
            Assert.Equal(expected + Environment.NewLine, Run(report));
        }
    }
}
