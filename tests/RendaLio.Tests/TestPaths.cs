using System;
using System.IO;
using Xunit;

// The programs keep their state in static classes, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RendaLio.Tests
{
    /// <summary>Folders for the tests' own files.</summary>
    public static class TestPaths
    {
        public static string NewFolder()
        {
            string path = Path.Combine(Path.GetTempPath(), "RendaLioTests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(path);
            return path;
        }

        /// <summary>The suite's output folder, where the programs and Data\Bin are.</summary>
        public static string OutputFolder
        {
            get { return AppDomain.CurrentDomain.BaseDirectory; }
        }
    }
}
