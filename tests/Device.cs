using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;

namespace lorbevik.Tests
{
    /// <summary>
    /// Runs the app in the stand-in host (stubs/Host) as a separate process on a data folder, and acts as a user would:
    /// each action is a line on the host's standard input, answered on its standard output up to a "> ..." line.
    /// </summary>
    internal sealed class Device : IDisposable
    {
        #region Fields
        private readonly Process process;
        private readonly StringBuilder output = new StringBuilder();
        private readonly List<string> lines = new List<string>();
        private int read;
        #endregion

        #region Properties
        /// <summary>The data folder: the device's storage. A second device on it is the app's next launch.</summary>
        public string DataDir { get; }
        #endregion

        #region Constructors
        /// <summary>pLink: the app is started by opening that link (a cold start) instead of from the launcher.</summary>
        public Device(string pDataDir = null, string pServiceUrl = null, string pLink = null)
        {
            DataDir = pDataDir ?? Directory.CreateTempSubdirectory("lorbevik-device-").FullName;
            var lInfo = new ProcessStartInfo("dotnet", $"\"{Path.Combine(AppContext.BaseDirectory, "Host.dll")}\" \"{DataDir}\"" + (pLink == null ? "" : $" \"{pLink}\""))
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                UseShellExecute = false,
            };
            lInfo.Environment["LORBEVIK_SERVICE_URL"] = pServiceUrl ?? "http://127.0.0.1:9/";
            process = Process.Start(lInfo);
            process.OutputDataReceived += (s, e) => { if (e.Data != null) lock (lines) { lines.Add(e.Data); Monitor.PulseAll(lines); } };
            process.ErrorDataReceived += (s, e) => { if (e.Data != null) lock (lines) { lines.Add("stderr: " + e.Data); } };
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
            Do("wait 500");
        }
        #endregion

        #region Methods
        /// <summary>Sends one action and returns what the host answered to it.</summary>
        public string Do(string pAction, int pTimeoutMs = 60000)
        {
            process.StandardInput.WriteLine(pAction);
            process.StandardInput.Flush();
            var lAnswer = new StringBuilder();
            var lDeadline = DateTime.UtcNow.AddMilliseconds(pTimeoutMs);
            lock (lines)
            {
                while (true)
                {
                    while (read < lines.Count)
                    {
                        string lLine = lines[read++];
                        lAnswer.AppendLine(lLine);
                        if (lLine.StartsWith("> crash")) throw new Exception($"The app crashed on '{pAction}':\n{lAnswer}");
                        if (lLine.StartsWith("> ")) return lAnswer.ToString();
                    }
                    if (process.HasExited) throw new Exception($"The host exited on '{pAction}':\n{lAnswer}");
                    if (!Monitor.Wait(lines, Math.Max(1, (int)(lDeadline - DateTime.UtcNow).TotalMilliseconds)) && DateTime.UtcNow > lDeadline)
                        throw new TimeoutException($"No answer to '{pAction}':\n{lAnswer}");
                }
            }
        }

        /// <summary>A first launch that skips the walkthrough and takes the server's data update: Home lists the vehicles.</summary>
        public static Device OnHomeWithData(Server pServer)
        {
            var lDevice = new Device(null, pServer.Url);
            lDevice.Do("tap walkthrough_action_left_label");
            lDevice.WaitFor("\"UPDATE\"");
            lDevice.Do("tap \"UPDATE\"");
            lDevice.WaitFor("VehicleModelTextView");
            return lDevice;
        }

        /// <summary>What the device shows now.</summary>
        public string Screen() => Do("screen");

        /// <summary>Waits (letting timers and background work run) until the screen holds the text.</summary>
        public string WaitFor(string pText, int pTimeoutMs = 30000)
        {
            var lDeadline = DateTime.UtcNow.AddMilliseconds(pTimeoutMs);
            string lScreen = Screen();
            while (!lScreen.Contains(pText))
            {
                if (DateTime.UtcNow > lDeadline) throw new Exception($"'{pText}' never showed; the screen is:\n{lScreen}");
                Do("wait 250");
                lScreen = Screen();
            }
            return lScreen;
        }

        public void Dispose()
        {
            try
            {
                if (!process.HasExited)
                {
                    process.StandardInput.WriteLine("quit");
                    if (!process.WaitForExit(5000)) process.Kill(true);
                }
            }
            catch (Exception) { }
            process.Dispose();
        }
        #endregion
    }
}
