using System.IO;
using System.Linq;
using MasterMapper;
using Xunit;

namespace MasterMapper.Tests
{
    /// <summary>File › Select package: the archive, the manager parsers and the code table.</summary>
    public class PackageTests
    {
        [Fact]
        public void SelectedPackageFillsTheManagerListsAndHeaderValues()
        {
            TestPackage.Select();

            Assert.Equal(new[] { "00001", "00002", "00003", "10001 Oil temperature" }, ManagerValuesEnum.AMenum());
            // The blank line in LM_list.txt adds no entry.
            Assert.Equal(new[] { "00201 Pump on", "20001 Pump running" }, ManagerValuesEnum.LMenum());
            Assert.Equal("10001", ManagerValuesEnum.AMInfoFromFILE("10001").nameForFILE);
            Assert.Equal("20001 Pump running", ManagerValuesEnum.LMInfoFromFILE("20001").nameForGUI);
            Assert.Equal(new[] { "00001", "00002" }, ManagerValuesEnum.AMenum_writeable());
            Assert.Equal(new[] { "00201 Pump on" }, ManagerValuesEnum.LMenum_writeable());
            Assert.Equal(4, ParseManagers.Action_GetNumberOfPorts(0));
            Assert.Equal(new[] { "40001 : Speed setpoint" }, ParseManagers.Indices_M_W_withText);
            // SUPPORTED_FC lists 3, 4 and 16, so 6 is not supported.
            Assert.True(ParseManagers.support_FC_16 && ParseManagers.support_FC_4 && !ParseManagers.support_FC_6);
            Assert.True(ParseManagers.support_Errorvalue);
            // These come from the top-level managers_info.txt, not the Universal one.
            Assert.Equal(new[] { "Pump", "311", "R2", "2.0" },
                new[] { ManagerArchive.GetApplication(), ManagerArchive.GetHandoff(), ManagerArchive.GetRelease(), ManagerArchive.GetPackageversion() });
        }

        [Fact]
        public void WithoutLicenceThePackageHasOnePort()
        {
            // reducePorts cuts the ports to one although the info file gives 4.
            TestPackage.Select(reducePorts: true);
            Assert.Equal(1, ParseManagers.Action_GetNumberOfPorts(0));
        }

        [Fact]
        public void ZipWithoutManagerInfoIsRefused()
        {
            // Only the top-level info file is missing; the copy under Universal does not count.
            Assert.StartsWith("No manager_Info file found", ManagerArchive.Extract(TestPackage.Zip(withInfo: false), TestPackage.Work, true));
        }

        [Fact]
        public void CodeTableAnswersByCodeAndByDescription()
        {
            TestPackage.Select();
            Database table = new Database(Path.Combine(ManagerArchive.GetUniversalFolder(), Constants.Filename_Database));

            // The order is CDATA text, Latin, then the uk and ch descriptions.
            Assert.Equal(new[] { "Speed setpoint", "Velocitas", "uk Velocitas", "ch Velocitas" }, table.findDescript("40001"));
            Assert.Equal("not available", table.findDescript("777")[0]);
            // The search ignores case: "oleum" finds the Latin description "Oleum calidum".
            Assert.Equal(new[] { "5004" }, table.find_per_Descript_00_start("oleum").Select(hit => hit.index));
            Assert.Equal(3, table.find_per_Descript_00_start("Setpoint").Count);
            // A one-letter search finds nothing, though several descriptions start with S.
            Assert.Empty(table.find_per_Descript_00_start("S"));
        }
    }
}
