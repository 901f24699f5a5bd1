using System;
using System.IO;
using System.Runtime.CompilerServices;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LorviNo.Tests
{
    /// <summary>
    /// Gives the test run its own app data folder, so saved settings start empty. The app keeps
    /// static state (its IoC provider, its settings), so the tests run one at a time.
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
