/*
 * Checks the static reader search and the broadcasts that pick one reader by its MAC.
 * StartSearchReaderIP hands each reader it finds to the handler set with
 * SetResultHandlerFoundReaderIP, and the list is checked right after the call returns, so the
 * reports are expected before it returns. Beep and blink change counters on the chosen reader
 * only. A factory-default broadcast answers through its own static handler, and its effect is read
 * back over an instance connection.
 */
using System.Collections.Generic;
using System.Net;
using RRU4DotNet;
using Xunit;

namespace RRU4DotNet.Tests
{
    /// <summary>
    /// The search object and its result handlers are static and shared, so every test of them
    /// is in this one class, whose tests xunit runs one after another.
    /// </summary>
    public class SearchTests
    {
        [Fact]
        public void SearchReportsTheReadersUntilStopped()
        {
            StandInReader pReader = StandIn.NewReader();
            StandInReader pDHCPReader = StandIn.NewReader();
            pDHCPReader.bUseDHCP = true;
            List<tFoundReaderIP> rgFound = new List<tFoundReaderIP>();
            // The handler is static, so this list stays registered after the test; readers made
            // elsewhere may be found too, which is why every check filters by serial number.
            CRRU4.SetResultHandlerFoundReaderIP(p => rgFound.Add(p));

            Assert.Equal(tReaderErrorCode.REC_NoError, CRRU4.StartSearchReaderIP());
            // Assert.Single with the predicate also fails if one reader is reported twice in the
            // same search.
            tFoundReaderIP pFound = Assert.Single(rgFound, p => p.sSerialNumber == pReader.sSerialNumber);
            Assert.Equal(pReader.sNetworkName, pFound.sNetworkName);
            Assert.Equal(IPAddress.Parse(pReader.sIPv4Address).GetAddressBytes(), pFound.rgubIPAddress);
            Assert.Equal(new byte[] { 255, 0, 0, 0 }, pFound.rgubSubnetMask);
            Assert.Equal(new byte[4], pFound.rgubGateway);
            Assert.Equal(pReader.rgubMACAddress, pFound.rgubMACAddress);
            Assert.False(pFound.bUseDHCP);
            Assert.NotEmpty(pFound.sInterface);
            Assert.Equal(tConnectable.C_Yes, pFound.enConnectable);
            Assert.Empty(pFound.stIPv6.rgstIPAddresses);
            Assert.True(Assert.Single(rgFound, p => p.sSerialNumber == pDHCPReader.sSerialNumber).bUseDHCP);

            // The count is taken before stopping so the reader created after the stop can be shown
            // to add no report.
            int nFound = rgFound.Count;
            Assert.Equal(tReaderErrorCode.REC_NoError, CRRU4.StopSearchReaderIP());
            StandIn.NewReader();
            Assert.Equal(nFound, rgFound.Count);
        }

        [Fact]
        public void BeepAndBlinkReachTheReaderWithThatMAC()
        {
            StandInReader pReader = StandIn.NewReader();
            StandInReader pOther = StandIn.NewReader();
            // A copy goes by ref, so nothing the call does to the array or the variable reaches
            // the reader's own MAC used in the later comparisons.
            byte[] rgubMAC = (byte[])pReader.rgubMACAddress.Clone();
            Assert.Equal(tReaderErrorCode.REC_NoError, CRRU4.SendBeepBroadcast(ref rgubMAC, 300));
            Assert.Equal(tReaderErrorCode.REC_NoError, CRRU4.SendBlinkBroadcast(ref rgubMAC, 5));
            Assert.Equal(300u, pReader.udwBuzzerTime);
            Assert.Equal(5u, pReader.udwBlinks);
            // Both counters are unsigned, so their sum is 0 only when neither the buzzer nor the
            // blink reached the other reader.
            Assert.Equal(0u, pOther.udwBuzzerTime + pOther.udwBlinks);

            // A MAC no reader has: sent, but no reader reacts.
            byte[] rgubNobody = new byte[6];
            Assert.Equal(tReaderErrorCode.REC_NoError, CRRU4.SendBeepBroadcast(ref rgubNobody, 300));
            Assert.Equal(300u, pReader.udwBuzzerTime);

            byte[] rgubShort = new byte[5];
            byte[] rgubNone = null;
            // Five bytes here, null below and seven in the factory-default test are all refused
            // with REC_WrongParameters, while six-byte MACs go out.
            Assert.Equal(tReaderErrorCode.REC_WrongParameters, CRRU4.SendBeepBroadcast(ref rgubShort, 300));
            Assert.Equal(tReaderErrorCode.REC_WrongParameters, CRRU4.SendBlinkBroadcast(ref rgubNone, 5));
        }

        [Fact]
        public void FactoryDefaultBroadcastResetsTheReaderAndAnswers()
        {
            using (CRRU4 pRRU4 = StandIn.Connect(out StandInReader pReader))
            {
                tCommandFunctionMode? enMode = null;
                pRRU4.SetResultHandlerGetMode((s, e) => enMode = e);
                // Direct mode is set first so the later read of CFM_Normal shows the
                // factory-default broadcast reset it.
                Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.SetMode(tCommandFunctionMode.CFM_Direct));
                Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.GetMode());
                Assert.Equal(tCommandFunctionMode.CFM_Direct, enMode);

                byte? ubResultFlag = null;
                byte[] rgubAnswerMAC = null;
                string sInfo = null;
                // Static like the search handler, and run before SendFactoryDefaultBroadcast
                // returns, since its three values are checked right after.
                CRRU4.SetResultHandlerSendFactoryDefaultBroadcast((f, m, i) => { ubResultFlag = f; rgubAnswerMAC = m; sInfo = i; });
                byte[] rgubMAC = (byte[])pReader.rgubMACAddress.Clone();
                Assert.Equal(tReaderErrorCode.REC_NoError, CRRU4.SendFactoryDefaultBroadcast(ref rgubMAC));
                Assert.Equal((byte)tResultFlag.RF_NoError, ubResultFlag);
                Assert.Equal(pReader.rgubMACAddress, rgubAnswerMAC);
                Assert.Contains(pReader.sSerialNumber, sInfo);
                Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.GetMode());
                Assert.Equal(tCommandFunctionMode.CFM_Normal, enMode);

                byte[] rgubLong = new byte[7];
                Assert.Equal(tReaderErrorCode.REC_WrongParameters, CRRU4.SendFactoryDefaultBroadcast(ref rgubLong));
            }
        }
    }
}
