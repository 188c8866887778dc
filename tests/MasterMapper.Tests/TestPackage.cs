/*
 * Builds a small package zip in the temp folder from inline text, then extracts it into a fixed
 * work folder and initialises the parser and value list the way package selection does. Zip writes
 * the entries one at a time, and Select feeds its result to ManagerArchive.Extract, then calls
 * ParseManagers.Init and then ManagerValuesEnum.init, in that order. The zip paths and the work
 * folder are the same on every run, and the assembly attribute runs the tests one at a time.
 */
using System;
using System.IO;
using System.IO.Compression;
using MasterMapper;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MasterMapper.Tests
{
    /// <summary>
    /// A small package, made from text at run time, and the steps that MainWindow takes on
    /// File › Select package.
    /// </summary>
    static class TestPackage
    {
        /// <summary>
        /// Fixed extraction folder that every test uses and overwrites.
        /// </summary>
        public static readonly string Work = Path.Combine(Path.GetTempPath(), "MasterMapperTests");

        /// <summary>
        /// Builds one codetable entry of five elements, with "ch " and "uk " put before the Latin
        /// text in the two English descriptions; Record("5001", "00001", "Setpoint one") gives a
        /// CDATA element of 00001.
        /// </summary>
        static string Record(string code, string cdata, string latin) =>
            "<VALUE>" + code + "</VALUE>\n<VALUE_DESCR_EN-CH>ch " + latin + "</VALUE_DESCR_EN-CH>\n" +
            "<VALUE_DESCR_EN-UK>uk " + latin + "</VALUE_DESCR_EN-UK>\n<VALUE_DESCR_LATIN>" + latin + "</VALUE_DESCR_LATIN>\n" +
            "<VALUE_DESCR_EN-CH_CDATA>" + cdata + "</VALUE_DESCR_EN-CH_CDATA>\n";

        /// <summary>Writes the package's zip; without the info file when withInfo is false.</summary>
        public static string Zip(bool withInfo = true)
        {
            // bool turns into "True" or "False", so the two variants are written to different
            // files.
            string zip = Path.Combine(Path.GetTempPath(), "MasterMapperTestPackage" + withInfo + ".zip");
            // Create mode will not open a file that already exists, so the zip from the previous
            // run is removed first.
            File.Delete(zip);
            using (ZipArchive archive = ZipFile.Open(zip, ZipArchiveMode.Create))
            {
                void add(string name, string text)
                {
                    // The writer is closed before the next entry is made, because a zip in Create
                    // mode allows only one open entry.
                    using (StreamWriter w = new StreamWriter(archive.CreateEntry(name).Open())) { w.Write(text); }
                }
                if (withInfo)
                    add("managers_info.txt", "FIX_PIDID_nC 101\nFIX_PIDID_Z 102\nFIX_PVDID_nC 103\nAPPLICATION Pump\nHANDOFF 311\nRELEASE R2\nPACKAGE_VERSION 2.0\n");
                add("Universal/managers_info.txt",
                    "MANAGERS_INFO, NUMBER_PORTS 4, COMINST_LM 2, COMINST_LMW 1, COMINST_AM 2, COMINST_AMB 0, SUPPORTED_FC {3;4;16}, ERRORVALUE_SUPPORT {1}\n" +
                    "INDEX_M_REGISTER1V(1 TO WRITE_MANAGER:{PVD, PID}) = (40001\n");
                add("Universal/codetable.xml",
                    Record("5001", "00001", "Setpoint one") + Record("5002", "00002", "Setpoint two") +
                    Record("5003", "00003", "Setpoint three") + Record("5004", "10001 Oil temperature", "Oleum calidum") +
                    Record("6001", "00201 Pump on", "Pump on") + Record("6002", "20001 Pump running", "Pumpa currit") +
                    Record("40001", "Speed setpoint", "Velocitas"));
                add("Universal_Z/AM_list.txt", "5001\n5002\n5003\n5004\n");
                // The blank line between the two codes is kept in the list.
                add("Universal_Z/LM_list.txt", "6001\n\n6002\n");
            }
            return zip;
        }

        /// <summary>Selects the package as MainWindow.menuSelectPackage_Click does.</summary>
        public static void Select(bool reducePorts = false)
        {
            // An empty string back from Extract counts as success here.
            Assert.Equal("", ManagerArchive.Extract(Zip(), Work, true));
            Assert.True(ParseManagers.Init(reducePorts));
            ManagerValuesEnum.init();
        }
    }
}
