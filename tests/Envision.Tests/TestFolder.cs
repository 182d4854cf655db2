using System;
using System.IO;
using Xunit;

// The loggers are process-wide singletons, so the tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Envision.Tests
{
    /// <summary>
    /// A new empty folder under the temp folder for one test.
    /// </summary>
    internal static class TestFolder
    {
        internal static string Create()
        {
            string folder = Path.Combine(Path.GetTempPath(), "envision-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }
    }
}
