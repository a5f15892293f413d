/*
 * Checks the CRRU4 commands that address one tag by EPC, or a single tag in the field, against a
 * reader holding known tags. Each test connects a new CRRU4 to a reader of its own and places the
 * tags. It registers result handlers that copy the flag and the tag list into locals, calls the
 * command, then asserts on those locals. The handlers must have run before the call returns,
 * because the assertions come straight after it. The shared EPC objects are only read, so the
 * tests do not affect one another through them.
 */
using System.Linq;
using RRU4DotNet;
using Xunit;

namespace RRU4DotNet.Tests
{
    public class SpecificTests
    {
        /// <summary>
        /// CEPC prints its words last to first, so this EPC appears as "2222-1111" and the next one
        /// as "5555-4444-3333".
        /// </summary>
        static readonly CEPC s_pEPC1 = new CEPC(new ushort[] { 0x1111, 0x2222 });
        static readonly CEPC s_pEPC2 = new CEPC(new ushort[] { 0x3333, 0x4444, 0x5555 });

        /// <summary>
        /// A CRRU4 connected to a new reader with two tags, four words of user memory each.
        /// </summary>
        static CRRU4 ConnectWithTwoTags(out StandInReader pReader)
        {
            CRRU4 pRRU4 = StandIn.Connect(out pReader);
            // The TID is null and the user bank has four zero words, so the valid user word
            // pointers are 0 to 3.
            pReader.PlaceTag(s_pEPC1.GetEPC(), null, new ushort[4]);
            pReader.PlaceTag(s_pEPC2.GetEPC(), null, new ushort[4]);
            return pRRU4;
        }

        static string[] EPCs(tEPCListEntry[] rgstList)
        {
            // ToString("-") joins the words in reverse, so the expected strings in these tests are
            // the EPC arrays read backwards.
            return rgstList.Select(e => e.pEPC.ToString("-")).ToArray();
        }

        [Fact]
        public void SpecificReadAndWriteReachOnlyTheChosenTag()
        {
            StandInReader pReader;
            using (CRRU4 pRRU4 = ConnectWithTwoTags(out pReader))
            {
                tResultFlag? enResultFlag = null;
                tEPCListEntry[] rgstWritten = null, rgstRead = null;
                // All three handlers write the same locals: both read handlers fill rgstRead, so
                // each assertion sees only the result of the call just before it.
                pRRU4.SetResultHandlerSyncWriteDataSpecific((s, f, x, l) => rgstWritten = l);
                pRRU4.SetResultHandlerSyncReadDataSpecific((s, f, x, l) => { enResultFlag = f; rgstRead = l; });
                pRRU4.SetResultHandlerSyncReadDataAny((s, f, x, l) => rgstRead = l);

                // Writes 0xBEEF to user word 1 of the second tag alone, and only that tag is
                // reported in the write list.
                Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.SyncWriteDataSpecific(s_pEPC2, 0, tTagMemoryBank.TMB_User, 1, new ushort[] { 0xBEEF }));
                Assert.Equal(new[] { "5555-4444-3333" }, EPCs(rgstWritten));
                Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.SyncReadDataAny(0, tTagMemoryBank.TMB_User, 0, 2));
                // Words 0 and 1 of each tag, in the order the tags were placed: the first tag is
                // untouched at {0, 0}, the second shows {0, 0xBEEF}.
                Assert.Equal(new[] { new ushort[] { 0, 0 }, new ushort[] { 0, 0xBEEF } }, rgstRead.Select(e => e.rguwData));
                Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.SyncReadDataSpecific(s_pEPC2, 0, tTagMemoryBank.TMB_User, 1, 1));
                Assert.Equal(tResultFlag.RF_NoError, enResultFlag);
                Assert.Equal(new[] { "5555-4444-3333" }, EPCs(rgstRead));
                Assert.Equal(new ushort[] { 0xBEEF }, rgstRead[0].rguwData);

                // A tag not in the field answers RF_NoTag; a null EPC is refused.
                Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.SyncReadDataSpecific(new CEPC(new ushort[] { 0x1111 }), 0, tTagMemoryBank.TMB_User, 0, 1));
                // {0x1111} is the leading word of the first tag's EPC, yet no tag matches, so a
                // prefix of an EPC does not select a tag.
                Assert.Equal(tResultFlag.RF_NoTag, enResultFlag);
                // The list for RF_NoTag is empty, not null.
                Assert.Empty(rgstRead);
                // A null EPC fails with a reader error code instead of a result flag.
                Assert.Equal(tReaderErrorCode.REC_WrongParameters, pRRU4.SyncReadDataSpecific(null, 0, tTagMemoryBank.TMB_User, 0, 1));
                Assert.Equal(tReaderErrorCode.REC_WrongParameters, pRRU4.SyncWriteDataSpecific(null, 0, tTagMemoryBank.TMB_User, 0, new ushort[] { 1 }));
            }
        }

        [Fact]
        public void MultiReadReturnsEachReadsResult()
        {
            StandInReader pReader;
            using (CRRU4 pRRU4 = ConnectWithTwoTags(out pReader))
            {
                tEPCListEntry[] rgstList = null;
                pRRU4.SetResultHandlerSyncMultiReadDataAny((s, f, x, l) => rgstList = l);
                // Every call runs on every tag, and the results keep the order of this array.
                tMultiReadDataCall[] rgstCalls =
                {
                    new tMultiReadDataCall { enTagMemoryBank = tTagMemoryBank.TMB_EPC, udwWordPointer = 2, ubWordCount = 2 },
                    new tMultiReadDataCall { enTagMemoryBank = tTagMemoryBank.TMB_TID, udwWordPointer = 0, ubWordCount = 1 },
                    new tMultiReadDataCall { enTagMemoryBank = tTagMemoryBank.TMB_User, udwWordPointer = 3, ubWordCount = 2 }
                };
                Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.SyncMultiReadDataAny(0, rgstCalls));
                Assert.Equal(2, rgstList.Length);
                foreach (tEPCListEntry stEntry in rgstList)
                {
                    // The third call reads user words 3 and 4 of a four-word bank, so it overruns
                    // while the first two calls succeed; each call carries its own error code.
                    Assert.Equal(new[] { tTagErrorCode.TEC_NoError, tTagErrorCode.TEC_NoError, tTagErrorCode.TEC_MemoryOverrun }, stEntry.rgstMultiReadDataResult.Select(r => r.enTagErrorCode));
                    // The EPC bank holds CRC and PC in words 0 and 1, so words 2 and 3 are the
                    // first two EPC words.
                    Assert.Equal(stEntry.pEPC.GetEPC().Take(2), stEntry.rgstMultiReadDataResult[0].rguwData);
                    // Both tags were placed with a null TID, yet each reads 0xE280 as its first
                    // TID word.
                    Assert.Equal(new ushort[] { 0xE280 }, stEntry.rgstMultiReadDataResult[1].rguwData);
                }
            }
        }

        [Fact]
        public void RewrittenEPCShowsInTheNextInventory()
        {
            StandInReader pReader;
            using (CRRU4 pRRU4 = ConnectWithTwoTags(out pReader))
            {
                tEPCListEntry[] rgstWritten = null, rgstList = null;
                pRRU4.SetResultHandlerSyncWriteEPCSpecific((s, f, x, l) => rgstWritten = l);
                pRRU4.SetResultHandlerSyncGetEPCs((s, f, x, l) => rgstList = l);
                // Gives the first tag a four-word EPC; only that tag is addressed.
                Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.SyncWriteEPCSpecific(s_pEPC1, 0, new CEPC(new ushort[] { 0xAAAA, 0xBBBB, 0xCCCC, 0xDDDD })));
                Assert.Equal(tTagErrorCode.TEC_NoError, rgstWritten.Single().enTagErrorCode);
                Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.SyncGetEPCs());
                // The rewritten tag keeps its place in the inventory, and its new EPC reads
                // backwards as DDDD-CCCC-BBBB-AAAA.
                Assert.Equal(new[] { "DDDD-CCCC-BBBB-AAAA", "5555-4444-3333" }, EPCs(rgstList));
                // The EPC length in words sits in the top five bits of the PC word: four words
                // give 4 << 11, which is 0x2000.
                Assert.Equal(new ushort[] { 4 << 11 }, rgstList[0].rguwPC);
            }
        }

        [Fact]
        public void EPCToSingleTagNeedsOneTagInTheField()
        {
            StandInReader pReader;
            using (CRRU4 pRRU4 = StandIn.Connect(out pReader))
            {
                pReader.PlaceTag(s_pEPC1.GetEPC());
                // The second tag is kept so it can be removed later.
                StandInTag pTag2 = pReader.PlaceTag(s_pEPC2.GetEPC());
                tResultFlag? enResultFlag = null;
                tEPCListEntry[] rgstList = null;
                pRRU4.SetResultHandlerSyncWriteEPCToSingleTag((s, f, x, l) => { enResultFlag = f; rgstList = l; });
                Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.SyncWriteEPCToSingleTag(0, new CEPC(new ushort[] { 0x7777 })));
                // With two tags in the field, the write is refused as a result flag, and no tag is
                // written (empty list).
                Assert.Equal(tResultFlag.RF_MoreThanOneTagInField, enResultFlag);
                Assert.Empty(rgstList);

                pReader.RemoveTag(pTag2);
                // After the removal one tag remains, so the same write succeeds and the tag
                // reports the one-word EPC 7777.
                Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.SyncWriteEPCToSingleTag(0, new CEPC(new ushort[] { 0x7777 })));
                Assert.Equal(tResultFlag.RF_NoError, enResultFlag);
                Assert.Equal(new[] { "7777" }, EPCs(rgstList));
                Assert.Equal(tReaderErrorCode.REC_WrongParameters, pRRU4.SyncWriteEPCToSingleTag(0, null));
            }
        }

        [Fact]
        public void OpenSpecificTagAndRSSILedBarReachTheirHandlers()
        {
            StandInReader pReader;
            using (CRRU4 pRRU4 = ConnectWithTwoTags(out pReader))
            {
                tResultFlag? enOpenFlag = null, enLedBarFlag = null;
                tEPCListEntry[] rgstOpened = null, rgstLedBar = null;
                pRRU4.SetResultHandlerOpenSpecificTag((s, f, x, l) => { enOpenFlag = f; rgstOpened = l; });
                pRRU4.SetResultHandlerSyncRSSILedBarSpecific((s, f, x, l) => { enLedBarFlag = f; rgstLedBar = l; });
                Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.OpenSpecificTag(s_pEPC2, 0));
                Assert.Equal(tResultFlag.RF_NoError, enOpenFlag);
                Assert.Equal(new[] { "5555-4444-3333" }, EPCs(rgstOpened));
                ushort[] rguwRead = null;
                pRRU4.SetResultHandlerTxGen2CommandRead((s, f, e, h, data) => rguwRead = data);
                // The first data word that the open returned is handed to TxGen2CommandRead; EPC
                // bank words 2 to 4 are exactly the three words of s_pEPC2.
                Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.TxGen2CommandRead(rgstOpened[0].rguwData[0], tTagMemoryBank.TMB_EPC, 2, 3));
                Assert.Equal(s_pEPC2.GetEPC(), rguwRead);
                // The return code is not checked here; only the flag for an absent EPC is.
                pRRU4.OpenSpecificTag(new CEPC(new ushort[] { 0x9999 }), 0);
                Assert.Equal(tResultFlag.RF_NoTag, enOpenFlag);
                Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.SyncRSSILedBarSpecific(s_pEPC1, tRSSILedBarControlFlag.RLBCF_Start));
                Assert.Equal(tResultFlag.RF_NoError, enLedBarFlag);
                // Only the addressed first tag is listed, shown backwards as 2222-1111.
                Assert.Equal(new[] { "2222-1111" }, EPCs(rgstLedBar));
                Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.SyncRSSILedBarSpecific(s_pEPC1, tRSSILedBarControlFlag.RLBCF_Stop));
                // A null EPC to OpenSpecificTag fails with WrongParameters, as it does for the
                // read and write commands.
                Assert.Equal(tReaderErrorCode.REC_WrongParameters, pRRU4.OpenSpecificTag(null, 0));
            }
        }
    }
}
