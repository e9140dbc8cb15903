using System;
using System.Diagnostics;
using System.Linq;
using System.Net.NetworkInformation;

namespace RSSIConsole
{
    class Program
    {
        static void Main(string[] args)
        {
            Console.WriteLine(GetWiFiInfo());
        }
        static string GetWiFiInfo()
        {
            ProcessStartInfo startInfo = new ProcessStartInfo
            {
                FileName = "netsh",
                Arguments = "wlan show interfaces",
                UseShellExecute = false,
                RedirectStandardOutput = true,
                CreateNoWindow = true
            };

            string output = "";
            using (Process process = Process.Start(startInfo))
            {
                output =  process.StandardOutput.ReadToEnd();
            }
            return ParseNetshOutput(output);
        }

        static string ParseNetshOutput(string output)
        {
            if (output.Length == 0) { return ""; }
            string entry = "";
            string[] lines = output.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
            string toReturn = "";
            char unitSep = '\u001F';
            for (int i = 0; i < lines.Length; i++)
            {
                if (lines[i].TrimStart().StartsWith("SSID"))
                {
                    // Takes the network's name from the SSID line (not BSSID), keeping everything
                    // after the first colon, so a name holding a colon stays whole. With no colon it
                    // throws.
                    string ssid = lines[i].Split(':', 2)[1].Trim();
                    entry = "";
                    entry += ssid;
                    entry += ": ";
                }
                else if (lines[i].Contains("Signal"))
                {
                    string signal = lines[i].Split(':')[1].Trim();
                    Int32.TryParse(signal.Trim('%'), out int signalStrength);
                    // Maps a 0..100 percentage onto -100..-50 dBm with integer division, e.g. 75%
                    // gives 37 - 100 = -63. A failed parse leaves 0, which gives -100.
                    signalStrength = (signalStrength / 2) - 100;
                    entry += signalStrength.ToString();
                    entry += unitSep.ToString();
                    // An entry is appended only when a Signal line follows an SSID line, so a
                    // network with no signal line yields nothing.
                    toReturn += entry;
                }
            }
            // Drops the separator after the last entry.
            toReturn = toReturn.TrimEnd(unitSep);
            return toReturn;
        }
    }
}
