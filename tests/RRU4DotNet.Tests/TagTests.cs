/*
 * Drives the CRRU4 through inventory, memory writes, lock, kill and vendor security commands
 * against two tags with different passwords, TIDs and user banks. Each test connects a new CRRU4
 * to a reader of its own. It registers handlers that copy each result list into shared locals, and
 * it asserts per tag in the order the tags were placed. Most checks pass one tag's password, so
 * one tag succeeds and the other reports AccessDenied. Handlers run before each call returns. For
 * the ASync commands they also run when a tag is placed or removed during the command.
 */
using System.Collections.Generic;
using System.Linq;
using RRU4DotNet;
using Xunit;

namespace RRU4DotNet.Tests
{
    public class TagTests
    {
        /// <summary>
        /// The first access and kill pair belongs to the first tag and the second pair to the
        /// second tag, so passing one pair tells the two tags apart.
        /// </summary>
        const uint udwAccess1 = 0x11111111, udwKill1 = 0x22222222, udwAccess2 = 0x33333333, udwKill2 = 0x44444444;

        /// <summary>
        /// A CRRU4 connected to a new reader with two tags: EPC 1111 2222 and EPC 3333 4444 5555,
        /// eight words of user memory each, and passwords of their own.
        /// </summary>
        static CRRU4 ConnectWithTwoTags(out StandInReader pReader)
        {
            CRRU4 pRRU4 = StandIn.Connect(out pReader);
            // The first tag has no TID of its own and eight user words, so valid user word
            // pointers are 0 to 7.
            pReader.PlaceTag(new ushort[] { 0x1111, 0x2222 }, null, new ushort[8], udwAccess1, udwKill1);
            // The second tag's TID words return later as the SJ5511 ciphertext.
            pReader.PlaceTag(new ushort[] { 0x3333, 0x4444, 0x5555 }, new ushort[] { 0xE280, 0x1234, 0x5678 }, new ushort[8], udwAccess2, udwKill2);
            return pRRU4;
        }

        static string[] EPCs(tEPCListEntry[] rgstList)
        {
            return rgstList.Select(e => e.pEPC.ToString("-")).ToArray();
        }

        [Fact]
        public void InventorySyncAndASyncWithStop()
        {
            using (CRRU4 pRRU4 = ConnectWithTwoTags(out StandInReader pReader))
            {
                tResultFlag? enResultFlag = null;
                tEPCListEntry[] rgstList = null;
                pRRU4.SetResultHandlerSyncGetEPCs((s, f, x, l) => { enResultFlag = f; rgstList = l; });
                Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.SyncGetEPCs());
                Assert.Equal(tResultFlag.RF_NoError, enResultFlag);
                // EPC words are shown last to first: {0x1111, 0x2222} becomes "2222-1111".
                Assert.Equal(new[] { "2222-1111", "5555-4444-3333" }, EPCs(rgstList));
                // The PC word carries the EPC length in its top five bits: two words give 2 << 11,
                // which is 0x1000.
                Assert.Equal(new ushort[] { 2 << 11 }, rgstList[0].rguwPC);
                Assert.Equal(tTagErrorCode.TEC_NoError, rgstList[1].enTagErrorCode);

                List<tStartStopHeartbeatFlag> rgenFlags = new List<tStartStopHeartbeatFlag>();
                tComingGoingFlag? enComingGoing = null;
                tResultFlag? enStopFlag = null;
                ushort? uwTagRate = null;
                // The first handler collects the start and stop flags; the second gets each coming
                // or going tag with its list.
                pRRU4.SetResultHandlerASyncGetEPCs((s, f, h) => rgenFlags.Add(h), (s, c, x, l) => { enComingGoing = c; rgstList = l; });
                pRRU4.SetResultHandlerASyncStopCommand((s, f) => enStopFlag = f);
                pRRU4.SetResultHandlerASyncGetTagRate((s, f, r) => uwTagRate = r);
                Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.ASyncGetEPCs());
                // Both tags already in the field are reported as coming before ASyncGetEPCs
                // returns.
                Assert.Equal(tComingGoingFlag.CGF_Coming, enComingGoing);
                Assert.Equal(new[] { "2222-1111", "5555-4444-3333" }, EPCs(rgstList));

                // A tag placed while the command runs comes, one taken out goes; none after the stop.
                StandInTag pTag = pReader.PlaceTag(new ushort[] { 0x6666 });
                // Placing a tag during the command raises the coming handler at once with only the
                // new tag.
                Assert.Equal(new[] { "6666" }, EPCs(rgstList));
                Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.ASyncGetTagRate());
                // The test expects a rate of 3 while three tags are in the field.
                Assert.Equal((ushort)3, uwTagRate);
                pReader.RemoveTag(pTag);
                // Removing the tag raises the going handler while the command still runs.
                Assert.Equal(tComingGoingFlag.CGF_Going, enComingGoing);
                Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.ASyncStopCommand());
                Assert.Equal(tResultFlag.RF_NoError, enStopFlag);
                // The flags arrive in the order Start, then Stop, once the stop command completes.
                Assert.Equal(new[] { tStartStopHeartbeatFlag.SSHBF_Start, tStartStopHeartbeatFlag.SSHBF_Stop }, rgenFlags);
                // Cleared so that a callback after the stop would show as a non-null list.
                rgstList = null;
                pReader.PlaceTag(new ushort[] { 0x7777 });
                Assert.Null(rgstList);

                // The operation of an ASync Any command acts on a tag placed later too.
                pRRU4.SetResultHandlerASyncReadDataAny((s, f, h) => { }, (s, c, x, l) => rgstList = l);
                Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.ASyncReadDataAny(0, tTagMemoryBank.TMB_User, 0, 1));
                pReader.PlaceTag(new ushort[] { 0x8888 }, null, new ushort[] { 0xABCD });
                // A tag placed after ASyncReadDataAny started is still read: user word 0 of the
                // new tag is 0xABCD.
                Assert.Equal(new ushort[] { 0xABCD }, rgstList.Single().rguwData);
            }
        }

        [Fact]
        public void WrittenDataIsReadBackMaskedAndErased()
        {
            using (CRRU4 pRRU4 = ConnectWithTwoTags(out _))
            {
                tEPCListEntry[] rgstWritten = null, rgstRead = null;
                pRRU4.SetResultHandlerSyncWriteDataAny((s, f, x, l) => rgstWritten = l);
                pRRU4.SetResultHandlerSyncWriteMaskedDataAny((s, f, x, l) => rgstWritten = l);
                pRRU4.SetResultHandlerSyncBlockEraseAny((s, f, x, l) => rgstWritten = l);
                pRRU4.SetResultHandlerSyncReadDataAny((s, f, x, l) => rgstRead = l);

                // Fills user words 1 to 3 of both tags with AAAA, BBBB and CCCC.
                Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.SyncWriteDataAny(0, tTagMemoryBank.TMB_User, 1, new ushort[] { 0xAAAA, 0xBBBB, 0xCCCC }));
                Assert.All(rgstWritten, e => Assert.Equal(tTagErrorCode.TEC_NoError, e.enTagErrorCode));
                // Only the bits set in the mask are written: word 1 goes from 0xAAAA to (0xAAAA &
                // 0xFF00) | (0x1234 & 0x00FF), which is 0xAA34.
                Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.SyncWriteMaskedDataAny(0, tTagMemoryBank.TMB_User, 1, new ushort[] { 0x1234 }, new ushort[] { 0x00FF }));
                // Clears user word 2, the one holding 0xBBBB.
                Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.SyncBlockEraseAny(0, tTagMemoryBank.TMB_User, 2, 1));
                // rgstWritten now holds the erase result, with one entry for each tag.
                Assert.Equal(2, rgstWritten.Length);
                Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.SyncReadDataAny(0, tTagMemoryBank.TMB_User, 0, 5));
                Assert.Equal(2, rgstRead.Length);
                // Words 0 to 4 show the three steps: word 0 was never written, word 1 is masked,
                // word 2 is erased, word 3 keeps CCCC and word 4 was never written.
                Assert.All(rgstRead, e => Assert.Equal(new ushort[] { 0, 0xAA34, 0, 0xCCCC, 0 }, e.rguwData));

                // A read past the end of the bank is an overrun.
                Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.SyncReadDataAny(0, tTagMemoryBank.TMB_User, 6, 4));
                Assert.All(rgstRead, e => Assert.Equal(tTagErrorCode.TEC_MemoryOverrun, e.enTagErrorCode));
            }
        }

        [Fact]
        public void LockAndKillTakeTheRightPasswords()
        {
            using (CRRU4 pRRU4 = ConnectWithTwoTags(out _))
            {
                tEPCListEntry[] rgstList = null;
                // All four handlers write the same list, so each assertion sees only the call just
                // before it.
                pRRU4.SetResultHandlerSyncLockAny((s, f, x, l) => rgstList = l);
                pRRU4.SetResultHandlerSyncWriteDataAny((s, f, x, l) => rgstList = l);
                pRRU4.SetResultHandlerSyncKillAny((s, f, x, l) => rgstList = l);
                pRRU4.SetResultHandlerSyncGetEPCs((s, f, x, l) => rgstList = l);

                // Write-lock user memory: only the first tag takes its access password.
                Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.SyncLockAny(udwAccess1, (1 << 11) | (1 << 1)));
                Assert.Equal(new[] { tTagErrorCode.TEC_NoError, tTagErrorCode.TEC_AccessDenied }, rgstList.Select(e => e.enTagErrorCode));
                // With password 0 the locked first tag refuses the write, while the second tag,
                // still unlocked, writes.
                Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.SyncWriteDataAny(0, tTagMemoryBank.TMB_User, 0, new ushort[] { 1 }));
                Assert.Equal(new[] { tTagErrorCode.TEC_MemoryLocked, tTagErrorCode.TEC_NoError }, rgstList.Select(e => e.enTagErrorCode));
                // With udwAccess1 the first tag writes, and the second tag denies the wrong
                // password even though its memory is unlocked.
                Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.SyncWriteDataAny(udwAccess1, tTagMemoryBank.TMB_User, 0, new ushort[] { 1 }));
                Assert.Equal(new[] { tTagErrorCode.TEC_NoError, tTagErrorCode.TEC_AccessDenied }, rgstList.Select(e => e.enTagErrorCode));

                // Permalock user block 0 of the first tag: no write reaches it, secured or not.
                pRRU4.SetResultHandlerSyncBlockPermalockAny((s, f, x, l) => rgstList = l);
                // The mask 0x8000 selects block 0. The first tag reports that mask back in its
                // data.
                Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.SyncBlockPermalockAny(udwAccess1, 1, tTagMemoryBank.TMB_User, 0, new ushort[] { 0x8000 }));
                Assert.Equal(new ushort[] { 0x8000 }, rgstList[0].rguwData);
                Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.SyncWriteDataAny(udwAccess1, tTagMemoryBank.TMB_User, 0, new ushort[] { 2 }));
                // A permalocked block stays locked even with the right access password.
                Assert.Equal(tTagErrorCode.TEC_MemoryLocked, rgstList[0].enTagErrorCode);

                // Kill the second tag: it no longer answers.
                Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.SyncKillAny(udwKill2, 0));
                // Only the second tag accepts udwKill2; the first tag denies it and stays alive.
                Assert.Equal(new[] { tTagErrorCode.TEC_AccessDenied, tTagErrorCode.TEC_NoError }, rgstList.Select(e => e.enTagErrorCode));
                Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.SyncGetEPCs());
                // The killed tag is gone from the inventory.
                Assert.Equal(new[] { "2222-1111" }, EPCs(rgstList));
            }
        }

        [Fact]
        public void SecurityAndVendorOperationsReachTheirHandlers()
        {
            using (CRRU4 pRRU4 = ConnectWithTwoTags(out _))
            {
                tEPCListEntry[] rgstList = null, rgstBuffer = null;
                pRRU4.SetResultHandlerSyncAuthenticateAny((s, f, x, l) => rgstList = l);
                pRRU4.SetResultHandlerSyncReadBufferAny((s, f, x, l) => rgstBuffer = l);
                // A 24-bit message is three bytes, and each tag answers differently.
                Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.SyncAuthenticateAny(0, 0, 24, new byte[] { 1, 2, 3 }));
                Assert.Equal(3, rgstList[0].stGen2V2Message.rgubMessage.Length);
                Assert.NotEqual(rgstList[0].stGen2V2Message.rgubMessage, rgstList[1].stGen2V2Message.rgubMessage);
                Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.SyncReadBufferAny(0, 0, 24));
                // The buffer read returns, per tag, the same responses that the authenticate call
                // gave.
                Assert.Equal(rgstList.Select(e => e.stGen2V2Message.rgubMessage), rgstBuffer.Select(e => e.stGen2V2Message.rgubMessage));

                // Untraceable needs the access password; the EPC shown is cut to one word.
                pRRU4.SetResultHandlerSyncUntraceableAny((s, f, x, l) => rgstList = l);
                Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.SyncUntraceableAny(udwAccess1, false, 1, 0, false, 0));
                Assert.Equal(new[] { tTagErrorCode.TEC_NoError, tTagErrorCode.TEC_AccessDenied }, rgstList.Select(e => e.enTagErrorCode));
                // The first tag, which accepted udwAccess1, now shows only its first EPC word; the
                // denied second tag keeps its full EPC.
                Assert.Equal(new[] { "1111", "5555-4444-3333" }, EPCs(rgstList));

                // SJ5511 authenticates only in secure mode.
                pRRU4.SetResultHandlerSyncSJ5511ActivateSecureModeAny((s, f, x, l) => rgstList = l);
                pRRU4.SetResultHandlerSyncSJ5511AuthenticateOBUAny((s, f, x, l) => rgstBuffer = l);
                Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.SyncSJ5511AuthenticateOBUAny(0, true, 0, new byte[12]));
                // Before secure mode is activated, the authenticate reports a failed execution.
                Assert.False(rgstBuffer[0].pstSJ5511Data.bExecutionStatus);
                Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.SyncSJ5511ActivateSecureModeAny(0, 0));
                Assert.True(rgstList[0].pstSJ5511Data.bExecutionStatus);
                Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.SyncSJ5511AuthenticateOBUAny(0, true, 0, new byte[12]));
                Assert.True(rgstBuffer[1].pstSJ5511Data.bExecutionStatus && rgstBuffer[1].pstSJ5511Data.bTransmissionCounter);
                // The expected bytes are the second tag's TID words in big-endian order, repeated
                // to fill twelve bytes.
                Assert.Equal(new byte[] { 0xE2, 0x80, 0x12, 0x34, 0x56, 0x78, 0xE2, 0x80, 0x12, 0x34, 0x56, 0x78 }, rgstBuffer[1].pstSJ5511Data.rgubCiphertext);

                // NXP G2X: the EAS bit set on the second tag alone raises the alarm of that tag.
                tResultFlag? enResultFlag = null;
                pRRU4.SetResultHandlerSyncNXPG2XReadProtectAny((s, f, x, l) => rgstList = l);
                pRRU4.SetResultHandlerSyncNXPG2XChangeEASAny((s, f, x, l) => rgstList = l);
                pRRU4.SetResultHandlerSyncNXPG2XEASAlarm((s, f, x, l) => { enResultFlag = f; rgstBuffer = l; });
                Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.SyncNXPG2XReadProtectAny(udwAccess2));
                // Only the second tag accepts udwAccess2 for read protection.
                Assert.Equal(new[] { tTagErrorCode.TEC_AccessDenied, tTagErrorCode.TEC_NoError }, rgstList.Select(e => e.enTagErrorCode));
                Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.SyncNXPG2XEASAlarm());
                // No tag has its EAS bit set yet, so the alarm finds no tag.
                Assert.Equal(tResultFlag.RF_NoTag, enResultFlag);
                Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.SyncNXPG2XChangeEASAny(udwAccess2, 1));
                Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.SyncNXPG2XEASAlarm());
                // After the EAS bit is set on the second tag, only that tag raises the alarm.
                Assert.Equal(new[] { "5555-4444-3333" }, EPCs(rgstBuffer));
            }
        }
    }
}
