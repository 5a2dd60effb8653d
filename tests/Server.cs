/*
 * Starts a separate server process on loopback for one test. It runs on a temporary copy of the
 * data folder, so edits and scans.log belong to that test alone. The constructor blocks until the
 * process prints its first line, and Dispose kills the whole process tree.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace lorbevik.Tests
{
    /// <summary>Runs the server stand-in (stubs/Server) on 127.0.0.1 on a free port, on its own copy of the data files.</summary>
    internal sealed class Server : IDisposable
    {
        #region Fields
        private readonly Process process;
        #endregion

        #region Properties
        public string Url { get; }
        public string DataDir { get; }
        /// <summary>The scans the server received, one JSON line each.</summary>
        public string Scans => File.Exists(Path.Combine(DataDir, "scans.log")) ? File.ReadAllText(Path.Combine(DataDir, "scans.log")) : "";
        #endregion

        #region Constructors
        public Server()
        {
            DataDir = Directory.CreateTempSubdirectory("lorbevik-server-").FullName;
            CopyFolder(Path.Combine(AppContext.BaseDirectory, "data"), DataDir);
            // Port 0 lets the system pick a free port. The listener is stopped at once so the
            // server process can bind that port.
            var lListener = new TcpListener(IPAddress.Loopback, 0);
            lListener.Start();
            int lPort = ((IPEndPoint)lListener.LocalEndpoint).Port;
            lListener.Stop();
            Url = $"http://127.0.0.1:{lPort}/";
            process = Process.Start(new ProcessStartInfo("dotnet", $"\"{Path.Combine(AppContext.BaseDirectory, "Server.dll")}\" {lPort} \"{DataDir}\"")
            {
                RedirectStandardOutput = true,
                UseShellExecute = false,
            });
            // The server says where it listens once it is ready.
            string lLine = process.StandardOutput.ReadLine();
            // A null line means the process closed its output before printing anything.
            if (lLine == null || !lLine.StartsWith("Listening")) throw new Exception("The server stand-in did not start: " + lLine);
            // Drains the rest of standard output on a background thread, so a full pipe cannot
            // stall the server and the thread does not keep the test run alive.
            new Thread(() => process.StandardOutput.ReadToEnd()) { IsBackground = true }.Start();
        }
        #endregion

        #region Methods
        private static void CopyFolder(string pFrom, string pTo)
        {
            // Directories are created first, so every file's target folder exists. Replace maps
            // each source path onto the copy.
            foreach (string lDir in Directory.GetDirectories(pFrom, "*", SearchOption.AllDirectories))
                Directory.CreateDirectory(lDir.Replace(pFrom, pTo));
            foreach (string lFile in Directory.GetFiles(pFrom, "*", SearchOption.AllDirectories))
                File.Copy(lFile, lFile.Replace(pFrom, pTo), true);
        }

        public void Dispose()
        {
            // Kill throws if the process has already exited. That exception is swallowed so
            // Dispose still releases the handle.
            try { process.Kill(true); } catch (Exception) { }
            process.Dispose();
        }
        #endregion
    }
}
