/*
 * Tests dataElement.is_valid with type codes and value strings, mostly in pairs where one value is
 * accepted and a slightly changed one is rejected.
 */
using MasterMapper;
using Xunit;

namespace MasterMapper.Tests
{
    /// <summary>The type rules of dataElement.is_valid that the inputs' values pass through.</summary>
    public class TypeRuleTests
    {
        /// <summary>
        /// Each row gives a type code, a value and the expected result; for example
        /// "8_bit_unsigned" passes while the same text with spaces fails, and the "B" value one
        /// underscore shorter fails.
        /// </summary>
        [Theory]
        [InlineData("T", "8_bit_unsigned", true)]
        [InlineData("T", "8 bit unsigned", false)]
        [InlineData("E", "Big_Endian", true)]
        [InlineData("E", "Big Endian", false)]
        [InlineData("f", "F-2O+0.5", true)]
        [InlineData("f", "F(none)O-3", true)]
        [InlineData("f", "F2+0.5", false)]
        [InlineData("G", "NUL", true)]
        [InlineData("G", "+12", true)]
        [InlineData("G", "1 2", false)]
        [InlineData("i", ".40001", true)]
        [InlineData("i", "40001", false)]
        [InlineData("B", "_00001_______________", true)]
        [InlineData("B", "_00001______________", false)]
        [InlineData("N", "_3:00001_______________", true)]
        [InlineData("N", "_x:00001_______________", false)]
        [InlineData("P", "abc", false)]
        [InlineData("N,dec_deg", "abc", false)]
        [InlineData("H", "(+1.2,: Hc=1, Dx=2, Fregxyz=3)", true)]
        public void RuleAcceptsWhatItsInputProduces(string type, string value, bool valid)
        {
            Assert.Equal(valid, dataElement.is_valid(type, value));
        }

        [Fact]
        public void AmAndLmCodesMustNameAListEntry()
        {
            // The package is selected first so that "A" and "L" values can be checked against its
            // AM and LM lists.
            TestPackage.Select();
            // 10001 appears in the CDATA of code 5004 on AM_list, and 20001 appears in the CDATA
            // of 6002 on LM_list.
            Assert.True(dataElement.is_valid("A", "0010001"));
            Assert.False(dataElement.is_valid("A", "0020001"));
            Assert.True(dataElement.is_valid("L", "0020001"));
            Assert.False(dataElement.is_valid("L", "002000"));
        }
    }
}
