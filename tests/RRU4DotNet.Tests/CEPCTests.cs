/*
 * Checks that CEPC keeps at most 31 EPC words, treats null as an empty EPC, and formats its words
 * as hex text.
 */
using RRU4DotNet;
using Xunit;

namespace RRU4DotNet.Tests
{
    public class CEPCTests
    {
        [Fact]
        public void HoldsAtMost31WordsAndPrintsLastWordFirst()
        {
            CEPC pEPC = new CEPC(new ushort[] { 0x1234, 0xABCD });
            // Words print from last to first, each as four uppercase hex digits: { 0x1234, 0xABCD
            // } gives ABCD then 1234.
            Assert.Equal("ABCD1234", pEPC.ToString());
            Assert.Equal("ABCD-1234", pEPC.ToString("-"));

            CEPC pLong = new CEPC(new ushort[40]);
            Assert.Equal(31, pLong.GetEPCWordLength());
            Assert.Equal(31, pLong.GetEPC().Length);

            CEPC pEmpty = new CEPC(null);
            Assert.Equal(0, pEmpty.GetEPCWordLength());
            Assert.Equal(string.Empty, pEmpty.ToString("-"));
        }
    }
}
