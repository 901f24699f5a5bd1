using System;
using System.IO;
using System.Reflection;
using System.Runtime.Loader;

namespace LorviNo.Tests
{
    /// <summary>
    /// The app started afresh on the launcher's host, as a new process of the phone would: the
    /// app's and the stand-ins' assemblies are loaded into a load context of their own, so no
    /// static state is shared with other tests. Its data folder is new and it talks to the
    /// back-end server the test started.
    /// </summary>
    internal sealed class AppProcess : AssemblyLoadContext
    {
        private static readonly System.Collections.Generic.List<AppProcess> Started = new System.Collections.Generic.List<AppProcess>();

        private AppProcess() : base("app", isCollectible: true)
        {
        }

        /// <summary>The launcher's host (LorviNo.Launcher.LauncherHost), started.</summary>
        public static dynamic Start(params string[] deniedPermissions)
        {
            var data = Path.Combine(Path.GetTempPath(), "lorvino-app-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(data);
            Environment.SetEnvironmentVariable("LORVINO_DATA_DIR", data);
            return StartIn(data, deniedPermissions);
        }

        /// <summary>The app started again in the data folder of the one started last, as a phone restarts it.</summary>
        public static dynamic Restart()
        {
            return StartIn(Environment.GetEnvironmentVariable("LORVINO_DATA_DIR"), new string[0]);
        }

        private static dynamic StartIn(string data, string[] deniedPermissions)
        {
            var process = new AppProcess();
            // A collectible context whose object is collected starts unloading, and the app's
            // later assembly loads would then fail: each started process is kept.
            lock (Started)
            {
                Started.Add(process);
            }
            var launcher = process.LoadFromAssemblyPath(Path.Combine(AppContext.BaseDirectory, "LorviNo.Launcher.dll"));
            var androidHost = process.LoadFromAssemblyName(new AssemblyName("Mono.Android")).GetType("Android.Runtime.AndroidHost");
            androidHost.GetProperty("DataDirectory").SetValue(null, Path.Combine(data, "android"));
            dynamic host = Activator.CreateInstance(launcher.GetType("LorviNo.Launcher.LauncherHost"), new object[] { deniedPermissions });
            host.Start();
            return host;
        }

        protected override Assembly Load(AssemblyName name)
        {
            var path = Path.Combine(AppContext.BaseDirectory, name.Name + ".dll");
            return File.Exists(path) && !name.Name.StartsWith("System.") && !name.Name.StartsWith("Microsoft.")
                ? LoadFromAssemblyPath(path)
                : null;
        }
    }
}
