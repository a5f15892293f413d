/*
 * Drives EPC Gen2 air commands against tags placed on a StandInReader and checks the replies that
 * reach the registered handlers. These include Select, the Query round commands, ACK, ReqRN, Read,
 * Write, the access, write and kill sequences, Authenticate and custom commands. Handlers copy
 * each result into locals, and the asserts read them right after the call, since the handlers run
 * before the call returns. The RN16 that Query or QueryRep returns feeds ACK and ReqRN, and the
 * handle from ReqRN addresses every later command. Singulate wraps that chain. Tag objects
 * returned by PlaceTag let tests set locks and check banks or the killed state directly.
 */
using RRU4DotNet;
using Xunit;

namespace RRU4DotNet.Tests
{
    public class Gen2Tests
    {
        /// <summary>
        /// Both EPCs are two words long, so each tag's PC word carries an EPC length of 2.
        /// </summary>
        static readonly ushort[] s_rguwEPC1 = { 0x1111, 0x2222 };
        static readonly ushort[] s_rguwEPC2 = { 0x3333, 0x4444 };

        /// <summary>
        /// Query (Sel given, session 0, target A), ACK and ReqRN: the handle of the tag that
        /// answered first.
        /// </summary>
        static ushort Singulate(CRRU4 pRRU4, byte ubSel)
        {
            // Stays 0 if ReqRN's handler never fires.
            ushort uwRN = 0;
            ushort uwHandle = 0;
            // These handlers stay registered on the CRRU4 after Singulate returns, so a test that
            // needs other Query or ReqRN handlers must set them afterwards, as WrongHandleRefused
            // does.
            pRRU4.SetResultHandlerTxGen2CommandQuery((s, f, uw) => uwRN = uw);
            pRRU4.SetResultHandlerTxGen2CommandReqRN((s, f, uw) => uwHandle = uw);
            Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.TxGen2CommandQuery(0, 0, 0, ubSel, 0, 0, 0));
            // ACK must echo the RN16 from Query, and ReqRN with that same RN16 moves the tag on
            // and returns its handle.
            Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.TxGen2CommandACK(uwRN));
            Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.TxGen2CommandReqRN(uwRN));
            return uwHandle;
        }

        [Fact]
        public void SingulatesReadsAndWritesByHandle()
        {
            using (CRRU4 pRRU4 = StandIn.Connect(out StandInReader pReader))
            {
                pReader.PlaceTag(s_rguwEPC1);
                // The third PlaceTag argument becomes the user bank, here two zero words, and
                // pTag2 is kept to inspect that bank later.
                StandInTag pTag2 = pReader.PlaceTag(s_rguwEPC2, null, new ushort[2]);
                tResultFlag? enSelect = null;
                ushort uwRN = 0;
                ushort uwReqRN = 0;
                ushort[] rguwPC = null;
                CEPC pEPC = null;
                ushort[] rguwRead = null;
                tTagErrorCode? enWrite = null;
                pRRU4.SetResultHandlerTxGen2CommandSelect((s, f) => enSelect = f);
                pRRU4.SetResultHandlerTxGen2CommandQuery((s, f, uw) => uwRN = uw);
                pRRU4.SetResultHandlerTxGen2CommandACK((s, f, pc, epc) => { rguwPC = pc; pEPC = epc; });
                pRRU4.SetResultHandlerTxGen2CommandReqRN((s, f, uw) => uwReqRN = uw);
                pRRU4.SetResultHandlerTxGen2CommandRead((s, f, e, h, data) => rguwRead = data);
                pRRU4.SetResultHandlerTxGen2CommandWrite((s, f, e, h) => enWrite = e);

                // SL on the tag whose EPC starts with 0x3333 (EPC bank bit 0x20), off on the other.
                Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.TxGen2CommandSelect(4, 0, tTagMemoryBank.TMB_EPC, 0x20, 16, new byte[] { 0x33, 0x33 }));
                Assert.Equal(tResultFlag.RF_NoError, enSelect);
                // Sel 3 limits the Query to tags with SL asserted, so only the 0x3333 tag joins
                // the round and answers.
                Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.TxGen2CommandQuery(0, 0, 0, 3, 0, 0, 0));
                Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.TxGen2CommandACK(uwRN));
                // In the PC word the top five bits hold the EPC length in words: 2 << 11 = 0x1000.
                Assert.Equal(new ushort[] { 0x1000 }, rguwPC);
                Assert.Equal(s_rguwEPC2, pEPC.GetEPC());

                // ReqRN with the acknowledged tag's RN16 returns the handle used for every access
                // after it.
                Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.TxGen2CommandReqRN(uwRN));
                ushort uwHandle = uwReqRN;
                // Word pointer 2 skips the CRC and PC words of the EPC bank, and a count of 2
                // covers the whole EPC.
                Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.TxGen2CommandRead(uwHandle, tTagMemoryBank.TMB_EPC, 2, 2));
                Assert.Equal(s_rguwEPC2, rguwRead);

                // Write is cover-coded with a fresh RN16 from ReqRN.
                Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.TxGen2CommandReqRN(uwHandle));
                // The tag XORs the received word with the RN16 it just sent, so (0xBEEF ^ r) ^ r
                // stores 0xBEEF in user word 1.
                Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.TxGen2CommandWrite(uwHandle, tTagMemoryBank.TMB_User, 1, (ushort)(0xBEEF ^ uwReqRN)));
                Assert.Equal(tTagErrorCode.TEC_NoError, enWrite);
                // Word count 0 reads the whole user bank, both words, so word 0 is still 0 and
                // word 1 holds the written value.
                Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.TxGen2CommandRead(uwHandle, tTagMemoryBank.TMB_User, 0, 0));
                Assert.Equal(new ushort[] { 0, 0xBEEF }, rguwRead);
                // The tag object itself holds the word, not just the read reply.
                Assert.Equal(0xBEEF, pTag2.rguwBanks[(int)tTagMemoryBank.TMB_User][1]);
            }
        }

        [Fact]
        public void AccessKillAndWriteSequences()
        {
            using (CRRU4 pRRU4 = StandIn.Connect(out StandInReader pReader))
            {
                // The last two arguments are this tag's access password 0x12345678 and kill
                // password 0x0BADCAFE, as the calls below show, and its user bank is one word,
                // locked on the next line.
                StandInTag pTag = pReader.PlaceTag(s_rguwEPC1, null, new ushort[1], 0x12345678, 0x0BADCAFE);
                pTag.rgbLocked[(int)tTagMemoryBank.TMB_User] = true;
                pReader.PlaceTag(s_rguwEPC2);
                tResultFlag? enAccess = null;
                tTagErrorCode? enWrite = null;
                tResultFlag? enKill = null;
                tTagErrorCode? enKillTag = null;
                pRRU4.SetResultHandlerExecuteAccessSequence((s, f) => enAccess = f);
                pRRU4.SetResultHandlerExecuteWriteSequence((s, f, e) => enWrite = e);
                pRRU4.SetResultHandlerExecuteKillSequence((s, f, e) => { enKill = f; enKillTag = e; });
                // The write, access and kill below all land on pTag, so Singulate with Sel 0
                // reaches the first placed tag while the second tag is also in the field.
                ushort uwHandle = Singulate(pRRU4, 0);

                // The user bank is locked: open, the tag refuses the write; secured, it takes it.
                Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.ExecuteWriteSequence(uwHandle, tTagMemoryBank.TMB_User, 0, 0xAAAA));
                Assert.Equal(tTagErrorCode.TEC_MemoryLocked, enWrite);
                // The right access password secures the tag, after which the lock no longer blocks
                // writes to the user bank.
                Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.ExecuteAccessSequence(uwHandle, 0x12345678));
                Assert.Equal(tResultFlag.RF_NoError, enAccess);
                Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.ExecuteWriteSequence(uwHandle, tTagMemoryBank.TMB_User, 0, 0xAAAA));
                Assert.Equal(tTagErrorCode.TEC_NoError, enWrite);
                Assert.Equal(0xAAAA, pTag.rguwBanks[(int)tTagMemoryBank.TMB_User][0]);

                // Kill with the tag's kill password succeeds on the secured tag, reports no tag
                // error and sets bKilled on the tag object.
                Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.ExecuteKillSequence(uwHandle, 0x0BADCAFE, 0));
                Assert.Equal(tResultFlag.RF_NoError, enKill);
                Assert.Equal(tTagErrorCode.TEC_NoError, enKillTag);
                Assert.True(pTag.bKilled);
            }
        }

        [Fact]
        public void AuthenticateAndCustomCommandsReachTheirHandlers()
        {
            using (CRRU4 pRRU4 = StandIn.Connect(out StandInReader pReader))
            {
                // The default TID is E280 1100: the stand-in tag answers the message XOR its bytes.
                pReader.PlaceTag(s_rguwEPC1);
                pReader.PlaceTag(s_rguwEPC2);
                // Twelve bytes, 96 bits, sent with both SJ5511 calls below.
                byte[] rgubR96 = { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12 };
                ushort uwAuthenticateBits = 0;
                byte[] rgubAuthenticate = null;
                bool? bTC = null;
                byte[] rgubCiphertext = null;
                byte[] rgubCustom = null;
                tResultFlag? enOpen = null;
                tEPCListEntry[] rgstOpened = null;
                pRRU4.SetResultHandlerTxGen2CommandAuthenticate((s, f, e, uw, data) => { uwAuthenticateBits = uw; rgubAuthenticate = data; });
                pRRU4.SetResultHandlerTxSJ5511AuthenticateOBU((s, f, e, b, data) => { bTC = b; rgubCiphertext = data; });
                pRRU4.SetResultHandlerTxGen2CommandCustomCommand((s, f, data) => rgubCustom = data);
                pRRU4.SetResultHandlerOpenNoninventoriedTagAndSJ5511AuthenticateOBU((s, f, x, list) => { enOpen = f; rgstOpened = list; });
                ushort uwHandle = Singulate(pRRU4, 0);

                // The message length is given in bits, 24 for three bytes, and the reply reports
                // the same bit count.
                Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.TxGen2CommandAuthenticate(uwHandle, 0, 24, new byte[] { 1, 2, 3 }));
                Assert.Equal(24, uwAuthenticateBits);
                // Each byte is XORed with the TID byte at the same place: 1^0xE2 = 0xE3, 2^0x80 =
                // 0x82, 3^0x11 = 0x12.
                Assert.Equal(new byte[] { 1 ^ 0xE2, 2 ^ 0x80, 3 ^ 0x11 }, rgubAuthenticate);
                // The first tag is reached by handle with the transmission counter flag true, and
                // the reply carries that flag back.
                Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.TxSJ5511AuthenticateOBU(uwHandle, true, 0, rgubR96));
                Assert.True(bTC);
                Assert.Equal(32, rgubCiphertext.Length);
                // Only the first four of the 32 bytes are checked, and the fourth stays 4 because
                // the fourth TID byte is 0x00.
                Assert.Equal(new byte[] { 1 ^ 0xE2, 2 ^ 0x80, 3 ^ 0x11, 4 }, rgubCiphertext[0..4]);
                // 16 bits go out and 12 come back, so the reply keeps the first byte whole and
                // only the top four bits of the second: (0x5A ^ 0x80) & 0xF0 = 0xD0.
                Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.TxGen2CommandCustomCommand(16, new byte[] { 0xA5, 0x5A }, 12, 0));
                Assert.Equal(new byte[] { 0xA5 ^ 0xE2, (0x5A ^ 0x80) & 0xF0 }, rgubCustom);

                // Two tags answer an open at once; a Select leaves one.
                Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.OpenNoninventoriedTagAndSJ5511AuthenticateOBU(0, false, 0, rgubR96));
                Assert.Equal(tResultFlag.RF_MoreThanOneTagInField, enOpen);
                Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.TxGen2CommandSelect(4, 0, tTagMemoryBank.TMB_EPC, 0x20, 16, new byte[] { 0x33, 0x33 }));
                // The Select above left SL asserted only on the 0x3333 tag, so this open finds
                // that tag alone.
                Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.OpenNoninventoriedTagAndSJ5511AuthenticateOBU(0, false, 0, rgubR96));
                Assert.Equal(tResultFlag.RF_NoError, enOpen);
                // Assert.Single also fails unless exactly one entry came back.
                Assert.Equal(s_rguwEPC2, Assert.Single(rgstOpened).pEPC.GetEPC());
                // Both tags carry the default TID and get the same R96, so the opened second tag
                // yields the ciphertext the first one gave earlier, although the transmission
                // counter flag differs between the two calls.
                Assert.Equal(rgubCiphertext, rgstOpened[0].pstSJ5511Data.rgubCiphertext);
                // The flag follows the false passed to this call, not the true sent earlier.
                Assert.False(rgstOpened[0].pstSJ5511Data.bTransmissionCounter);
            }
        }

        [Fact]
        public void WrongHandleRefused()
        {
            using (CRRU4 pRRU4 = StandIn.Connect(out StandInReader pReader))
            {
                pReader.PlaceTag(s_rguwEPC1);
                pReader.PlaceTag(s_rguwEPC2);
                tResultFlag? enRead = null;
                tTagErrorCode? enReadTag = null;
                ushort[] rguwRead = null;
                tResultFlag? enReqRN = null;
                tResultFlag? enAccess = null;
                tResultFlag? enACK = null;
                pRRU4.SetResultHandlerTxGen2CommandRead((s, f, e, h, data) => { enRead = f; enReadTag = e; rguwRead = data; });
                pRRU4.SetResultHandlerExecuteAccessSequence((s, f) => enAccess = f);
                pRRU4.SetResultHandlerTxGen2CommandACK((s, f, pc, epc) => enACK = f);
                ushort uwHandle = Singulate(pRRU4, 0);
                // Registered after Singulate, so the ReqRN handler Singulate used to keep the
                // handle is replaced only for the calls below.
                pRRU4.SetResultHandlerTxGen2CommandReqRN((s, f, uw) => enReqRN = f);
                // Any value other than the real handle will do, and at 0xFFFF the ushort cast
                // wraps to 0, which still differs.
                ushort uwWrong = (ushort)(uwHandle + 1);

                // The call itself still returns REC_NoError, and the refusal comes only through
                // the handler as RF_NoTag with TEC_NoAnswer.
                Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.TxGen2CommandRead(uwWrong, tTagMemoryBank.TMB_EPC, 2, 2));
                Assert.Equal(tResultFlag.RF_NoTag, enRead);
                Assert.Equal(tTagErrorCode.TEC_NoAnswer, enReadTag);
                // An empty array, not null, for a read that got no answer.
                Assert.Empty(rguwRead);
                Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.TxGen2CommandReqRN(uwWrong));
                Assert.Equal(tResultFlag.RF_NoTag, enReqRN);
                Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.ExecuteAccessSequence(uwWrong, 0));
                Assert.Equal(tResultFlag.RF_NoTag, enAccess);
                // ACK with a value that is not the current RN16 also finds no tag.
                Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.TxGen2CommandACK(uwWrong));
                Assert.Equal(tResultFlag.RF_NoTag, enACK);

                // The tag still answers its own handle.
                Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.TxGen2CommandRead(uwHandle, tTagMemoryBank.TMB_EPC, 2, 2));
                Assert.Equal(tTagErrorCode.TEC_NoError, enReadTag);
                // None of the wrong-handle calls moved the tag off its state, so a read by its own
                // handle still returns EPC1.
                Assert.Equal(s_rguwEPC1, rguwRead);
            }
        }

        [Fact]
        public void RoundOrderInventoriedFlagsAndWrongPassword()
        {
            using (CRRU4 pRRU4 = StandIn.Connect(out StandInReader pReader))
            {
                // Only the first tag gets an access password, and its user bank is left as null.
                pReader.PlaceTag(s_rguwEPC1, null, null, 0x12345678);
                pReader.PlaceTag(s_rguwEPC2);
                CEPC pEPC = null;
                tResultFlag? enRep = null;
                ushort uwRN = 0;
                tResultFlag? enAccess = null;
                pRRU4.SetResultHandlerTxGen2CommandACK((s, f, pc, epc) => pEPC = epc);
                pRRU4.SetResultHandlerTxGen2CommandQueryRep((s, f, uw) => { enRep = f; uwRN = uw; });
                pRRU4.SetResultHandlerTxGen2CommandQueryAdjust((s, f, uw) => { enRep = f; uwRN = uw; });
                pRRU4.SetResultHandlerExecuteAccessSequence((s, f) => enAccess = f);

                // A wrong password is denied and sends the tag back to arbitrate: its handle is gone.
                ushort uwHandle = Singulate(pRRU4, 0);
                Assert.Equal(s_rguwEPC1, pEPC.GetEPC());
                // 0x12345679 differs from the tag's password in the last bit only.
                Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.ExecuteAccessSequence(uwHandle, 0x12345679));
                Assert.Equal(tResultFlag.RF_AccessDenied, enAccess);
                Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.ExecuteAccessSequence(uwHandle, 0x12345678));
                Assert.Equal(tResultFlag.RF_NoTag, enAccess);

                // The next slot goes to the second tag; once both were acknowledged the round of
                // target A is empty, the tags being inventoried (B) in session 0.
                Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.TxGen2CommandQueryRep(0));
                Assert.Equal(tResultFlag.RF_NoError, enRep);
                // uwRN now holds the RN16 from QueryRep, so this ACK reaches the second tag in its
                // slot.
                Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.TxGen2CommandACK(uwRN));
                Assert.Equal(s_rguwEPC2, pEPC.GetEPC());
                // QueryAdjust starts new slots, and the first tag answers again: the denial sent
                // it back to arbitrate before its session-0 flag turned to B.
                Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.TxGen2CommandQueryAdjust(0, 0));
                Assert.Equal(tResultFlag.RF_NoError, enRep);
                Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.TxGen2CommandACK(uwRN));
                Assert.Equal(s_rguwEPC1, pEPC.GetEPC());
                Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.TxGen2CommandQueryAdjust(0, 0));
                Assert.Equal(tResultFlag.RF_NoTag, enRep);
            }
        }
    }
}
