using System;
using System.IO;
using System.Runtime.CompilerServices;

namespace LorviNo.Tests
{
    /// <summary>
    /// Gives the test run its own app data folder, so saved settings start empty.
    /// </summary>
    internal static class TestEnvironment
    {
        [ModuleInitializer]
        internal static void Initialize()
        {
            var directory = Path.Combine(Path.GetTempPath(), "lorvino-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(directory);
            Environment.SetEnvironmentVariable("LORVINO_DATA_DIR", directory);
        }
    }
}
