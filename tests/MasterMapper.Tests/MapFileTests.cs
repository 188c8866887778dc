using System.Collections.Generic;
using System.IO;
using System.Linq;
using MasterMapper;
using Xunit;

namespace MasterMapper.Tests
{
    /// <summary>File › Save mapper as and File › Load mapper, and the rules the lists rest on.</summary>
    public class MapFileTests
    {
        /// <summary>
        /// The entries run as device, rate group, three writes and one read, and Parsed slices them
        /// by those positions.
        /// </summary>
        static readonly string[] Entries =
        {
            "device 1 - 1 1 5 1 192 168 0 10 502",
            "rate_group 1 0.5",
            "write 1 1 1 100 16bit_unsigned Big_Endian 10 F2O+0 0000001",
            "write 2 1 1 101 16_bit_signed Little_Endian 10 F-0.5O-3 _00001_______________ //two registers",
            "write NUL 1 1 102 16_bit_signed Little_Endian 10 F-0.5O-3 _00001_______________",
            "read 1 1 1 200 BYTE Little_Endian 03 F(none)O+0 .40001[99] //speed",
        };

        static List<object> Parsed(int first, int count)
        {
            List<object> list = new List<object>();
            foreach (string line in Entries.Skip(first).Take(count))
            {
                bool valid;
                if (line.StartsWith("device")) { data_DEVICE.parse(line, out data_DEVICE d, out valid); list.Add(d); }
                else if (line.StartsWith("rate")) { data_RATEGROUP.parse(line, out data_RATEGROUP d, out valid); list.Add(d); }
                else if (line.StartsWith("write")) { data_WRITE.parse(line, out data_WRITE d, out valid, false); list.Add(d); }
                else { data_READ.parse(line, out data_READ d, out valid, false); list.Add(d); }
                // The line is the message, so a failure names the entry that was refused.
                Assert.True(valid, line);
            }
            return list;
        }

        public MapFileTests()
        {
            TestPackage.Select();
            // as the main window does: the highest device and rate numbers are the list lengths
            data_base.Callback_from_data_base = dummy => new int[] { 1, 1 };
        }

        [Fact]
        public void SavedMapLoadsBackWithTheSameLinesAndHeader()
        {
            string file = Path.Combine(TestPackage.Work, "map.eMSR");
            data_header header = new data_header { protocol = "SM", version = "1.7", application = "Pump", handoff = "311", release = "R2", comment = "test", size_DEVICE = 1, size_RATEGROUP = 1, size_WRITE = 2, size_READ = 1 };
            Fileparser.write(file, header, Parsed(0, 1), Parsed(1, 1), Parsed(2, 3), Parsed(5, 1));

            Fileparser.parse(file, false, out data_header read, out List<object> device, out List<object> rate, out List<object> write, out List<object> readList);

            // Each entry must write back exactly the line it came from, with the NUL field and the
            // trailing // comment kept.
            Assert.Equal(Entries, device.Concat(rate).Concat(write).Concat(readList).Select(e => ((data_base)e).Write()));
            Assert.Equal(new[] { "1.7", "Pump", "311", "R2", "test" }, new[] { read.version, read.application, read.handoff, read.release, read.comment });
            Assert.Equal(new[] { 1, 1, 2, 1 }, new[] { read.size_DEVICE, read.size_RATEGROUP, read.size_WRITE, read.size_READ });
            // Valid only because the callback set in the constructor defines device 1 and rate
            // group 1.
            Assert.All(device.Concat(rate).Concat(write).Concat(readList), e => Assert.Empty(((data_base)e).CheckValidity(out _)));
        }

        [Fact]
        public void RejectedLineIsLeftOutAndTheFileClosesWithItsChecksum()
        {
            string file = Path.Combine(TestPackage.Work, "bad.eMSR");
            // The second device has a letter in a number field, the write says "Big Endian" with a
            // space, which rule E refuses, and the rate group comes after the footer marker, so it
            // is never read.
            File.WriteAllLines(file, new[] { Entries[0], "device 2 - x 1 5 1 192 168 0 10 502", Entries[2].Replace("Big_Endian", "Big Endian"), Entries[5], "[***_GALBETIA_DOCUMENT_DATA_END_***]", Entries[1] });

            Fileparser.parse(file, false, out data_header header, out List<object> device, out List<object> rate, out List<object> write, out List<object> read);

            // The rejected device and write are dropped while the valid ones stay.
            Assert.Single(device);
            Assert.Empty(rate);    // after the footer
            Assert.Empty(write);
            Assert.Single(read);

            Fileparser.write(file, header, device, rate, write, read);
            string[] lines = File.ReadAllLines(file);
            // Stream.Null gives the checksum without keeping any text.
            using (StreamWriter nowhere = new StreamWriter(Stream.Null))
            {
                int check = 0;
                Fileparser.writeline_withChecksum(nowhere, ref check, "123456789");
                Assert.Equal(0xBB3D, check);    // the CRC-16/ARC check value
                // the CRC line carries the checksum of every line before it, in order
                int crc = 0;
                // The last line is the CRC line itself, so it is left out of the sum.
                foreach (string line in lines.Take(lines.Length - 1))
                    Fileparser.writeline_withChecksum(nowhere, ref crc, line);
                Assert.Equal("CRC " + crc, lines.Last());
            }
        }

        [Fact]
        public void DeviceFieldOutOfRangeIsReported()
        {
            // parse checks only the form of the line, so a Modbus ID of 300 and an address byte of
            // 256 still parse; the ranges are checked by CheckValidity.
            data_DEVICE.parse("device 1 - 1 1 5 300 192 168 0 256 502", out data_DEVICE device, out bool valid);
            Assert.True(valid);

            List<string> errors = device.CheckValidity(out Dictionary<string, bool> validity);

            Assert.Equal(2, errors.Count);
            Assert.False(validity["Device Modbus ID"]);
            Assert.False(validity["Device IP address"]);
            Assert.True(validity["Device Port"]);
        }

        [Fact]
        public void EntryNamingAnUndefinedDeviceOrRateIsReported()
        {
            data_READ read = (data_READ)Parsed(5, 1)[0];
            data_WRITE write = (data_WRITE)Parsed(2, 1)[0];
            // Callback_from_data_base is static; the constructor sets it again for every test, and
            // tests run one at a time.
            data_base.Callback_from_data_base = dummy => new int[] { 0, 1 };
            Assert.Single(read.CheckValidity(out _));
            Assert.Single(write.CheckValidity(out _));
            data_base.Callback_from_data_base = dummy => new int[] { 1, 0 };
            Assert.Contains("PARAM", Assert.Single(read.CheckValidity(out _)));
            Assert.Contains("rate group", Assert.Single(write.CheckValidity(out _)));
        }
    }
}
