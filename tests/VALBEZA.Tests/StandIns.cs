/*
 * Runs a prebuilt helper server from the repository's stubs folder as a child dotnet process and
 * blocks until its TCP port accepts connections. Tests then reach it through Port or Url. The
 * repository root is found once, by walking up from the test binaries. Two static helpers change
 * the program's configuration in memory through reflection: one changes a value of the generated
 * Settings class, the other an app setting.
 */
using System;
using System.Collections.Specialized;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;

namespace VALBEZA.Tests
{
    /// <summary>
    /// Starts a stand-in of stubs/ on a free port of 127.0.0.1 and stops it when disposed.
    /// </summary>
    public class StandIn : IDisposable
    {
        /// <summary>
        /// Set once by the static initializer; fixtures build the paths of scripts and stub builds
        /// from it.
        /// </summary>
        public static readonly string Root = FindRoot();
        /// <summary>
        /// Chosen before the process starts, so that it can be passed on the command line.
        /// </summary>
        public readonly int Port = FreePort();
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "standin-" + Guid.NewGuid().ToString("N"));
        private readonly Process process;

        /// <summary>
        /// arguments receives this instance, so it can read Port and Folder, which the field
        /// initializers have already set.
        /// </summary>
        public StandIn(string project, Func<StandIn, string> arguments)
        {
            Directory.CreateDirectory(Folder);
            // Only a Debug net10.0 build of the stub is looked for; nothing here builds it.
            string dll = Path.Combine(Root, "stubs", project, "bin", "Debug", "net10.0", project + ".dll");
            process = Process.Start(new ProcessStartInfo("dotnet", "\"" + dll + "\" " + arguments(this))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            });
            // Standard output is read and discarded so that the child never blocks on a full pipe.
            // Standard error is echoed to help diagnose a failed start.
            process.OutputDataReceived += (s, e) => { };
            process.ErrorDataReceived += (s, e) => { if (e.Data != null) Console.Error.WriteLine(e.Data); };
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
            // Polls every 100 ms. A refused connect is retried while fewer than 300 tries were
            // made and the process is alive, about 30 seconds in all. After that, or once the
            // process exits, the SocketException leaves the constructor.
            for (int i = 0; ; i++)
            {
                try { using (new TcpClient("127.0.0.1", Port)) break; }
                catch (SocketException) when (i < 300 && !process.HasExited) { Thread.Sleep(100); }
            }
        }

        public string Url(string path) { return "http://127.0.0.1:" + Port + path; }

        public void Dispose()
        {
            // Kills the process only if it is still running, then waits, so it is gone before
            // Dispose returns.
            if (!process.HasExited) process.Kill();
            process.WaitForExit();
        }

        /// <summary>
        /// Binding to port 0 lets the OS choose a free port, which is read and then released for
        /// the child to use.
        /// </summary>
        static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        static string FindRoot()
        {
            // Climbs parent folders until one holds stubs. Above the drive root GetDirectoryName
            // returns null, and Path.Combine then throws.
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(dir, "stubs"))) dir = Path.GetDirectoryName(dir);
            return dir;
        }

        /// <summary>
        /// Points a web-service URL of 002's Properties.Settings, or an app setting, at this run, as
        /// the program's config does.
        /// </summary>
        public static void SetWebServiceUrl(string name, string url)
        {
            // The Settings type is found by name in the assembly that holds ServiceLocator, and
            // its Default instance is changed in place, so later reads in this process see the new
            // URL.
            var settings = (SettingsBase)typeof(ERP.SmsSender.ServiceLocator).Assembly
                .GetType("VALBEZA.ERP.SmsSender.Properties.Settings").GetProperty("Default").GetValue(null);
            // The indexer changes the value in memory only; nothing is saved.
            settings[name] = url;
        }

        public static void SetAppSetting(string key, string value)
        {
            // Mono keeps the loaded configuration in ConfigurationManager's config system; once
            // System.Web has replaced that system (HttpUtility does), AppSettings is one cached collection.
            object configSystem = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            // The Configuration property may not exist, hence the null-conditional; in that case
            // the fallback below runs.
            var config = (Configuration)configSystem.GetType().GetProperty("Configuration", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(configSystem);
            if (config != null)
            {
                // Removing first means the new value replaces any earlier one.
                config.AppSettings.Settings.Remove(key);
                config.AppSettings.Settings.Add(key, value);
                return;
            }
            NameValueCollection appSettings = ConfigurationManager.AppSettings;
            // The cached collection is read-only, so its internal IsReadOnly flag is cleared
            // before the write.
            typeof(NameObjectCollectionBase).GetProperty("IsReadOnly", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(appSettings, false);
            appSettings[key] = value;
        }
    }
}
