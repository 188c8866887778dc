using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading;
using MasterMapper;
using Xunit;

namespace MasterMapper.Tests
{
    /// <summary>File › Export circular buffer package and File › Export message filter.</summary>
    public class ExportTests
    {
        const string MapFileName = "eMSRp1Sec2_02_00_RELEASE_0311_r2";

        /// <summary>
        /// xUnit builds a new instance for each test, so every test starts from a freshly extracted
        /// package.
        /// </summary>
        public ExportTests()
        {
            TestPackage.Select();
        }

        /// <summary>SCPmaker does not wait for the tool: waits for the package it writes.</summary>
        static string[] PackageEntries(string package)
        {
            // After 60 seconds OpenRead is tried anyway and throws if the package is still
            // missing, so a tool that never writes fails the test instead of hanging it.
            Stopwatch clock = Stopwatch.StartNew();
            while (!File.Exists(package) && clock.Elapsed < TimeSpan.FromSeconds(60))
                Thread.Sleep(100);
            using (ZipArchive zip = ZipFile.OpenRead(package))
                return zip.Entries.Select(entry => entry.Name).OrderBy(name => name).ToArray();
        }

        [Fact]
        public void CircularBufferPackageHoldsTheMapAndTheScript()
        {
            string package = Path.Combine(Path.GetTempPath(), "MasterMapperTestExport.zip");
            // Removed first so a package left by an earlier run cannot end the wait at once.
            File.Delete(package);
            // An empty map is written first so make has a map file to put in the package.
            Fileparser.write(Path.Combine(TestPackage.Work, MapFileName), new data_header(), new List<object>(), new List<object>(), new List<object>(), new List<object>());

            SCPmaker.make(MapFileName, "Pump", package, false, AppContext.BaseDirectory);

            Assert.Equal(new[] { MapFileName, Constants.Filename_DCP_SCRIPT }.OrderBy(name => name), PackageEntries(package));
            string[] script = File.ReadAllLines(Path.Combine(TestPackage.Work, Constants.Filename_DCP_SCRIPT));
            Assert.Contains(script, line => line.Contains("Pump"));
            Assert.Contains(script, line => line.Contains(MapFileName));
            Assert.True(File.Exists(Path.Combine(TestPackage.Work, Constants.Filename_DARCOApplication_DEFAULT)));
        }

        [Fact]
        public void MessageFilterEndsWithTheChecksumOfItsLine()
        {
            string package = Path.Combine(Path.GetTempPath(), "MasterMapperTestFilter.zip");
            File.Delete(package);
            string path = Path.Combine(TestPackage.Work, MapFileName);
            int checksum = 0;
            using (StreamWriter Stream = new StreamWriter(path))
            {
                // The line is counted into the checksum, while the CRC line below is written
                // plainly and is not.
                Fileparser.writeline_withChecksum(Stream, ref checksum, "SW_OPEN_IO_FILTER");
                Stream.WriteLine("CRC " + checksum.ToString());
            }
            SCPmaker.make(MapFileName, "Pump", package, false, AppContext.BaseDirectory);

            // 49403 is what writeline_withChecksum gives for this single line; make must leave
            // both lines of the map as they were written.
            Assert.Equal(new[] { "SW_OPEN_IO_FILTER", "CRC 49403" }, File.ReadAllLines(path));
            Assert.Contains(MapFileName, PackageEntries(package));
        }
    }
}
