/*
 * Checks connecting a CRRU4 over serial, Gen3 Ethernet and auto-probed Ethernet, then reading and
 * setting the mode, disconnecting, and the error codes returned when the configuration is wrong or
 * no reader answers. Reader replies come through handlers set with the SetResultHandler methods,
 * and these have run by the time the call returns. The tests rely on that when they assert on the
 * locals the handlers fill. The connection state shows in each call's return code, and calls made
 * without a live connection return REC_NotInitialized.
 */
using RRU4DotNet;
using Xunit;

namespace RRU4DotNet.Tests
{
    public class ConnectTests
    {
        [Fact]
        public void ConnectsOverSerialEthernetAndAuto()
        {
            // pReader supplies the serial port and Ethernet settings the connect calls use, and
            // its ubGeneration decides what an auto probe finds.
            StandInReader pReader = StandIn.NewReader();
            using (CRRU4 pRRU4 = new CRRU4())
            {
                int nCommunicationType = -1;
                tCommunicationConfigData pstSerial = new tCommunicationConfigData();
                pstSerial.enCommunicationType = tCommunicationType.CT_Serial;
                pstSerial.stSerial.ubPort = pReader.ubSerialPort;
                // ConnectReaderEx reports the kind of link it opened through the ref int, as the
                // integer value of tCommunicationType.
                Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.ConnectReaderEx(pstSerial, ref nCommunicationType));
                Assert.Equal((int)tCommunicationType.CT_Serial, nCommunicationType);
                Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.GetMode());

                // Connecting again without DisconnectReader in between is accepted and reports the
                // new link type.
                Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.ConnectReaderEx(StandIn.Ethernet(pReader, tCommunicationType.CT_EthernetGen3), ref nCommunicationType));
                Assert.Equal((int)tCommunicationType.CT_EthernetGen3, nCommunicationType);

                // Auto keeps the generation that answers the probe.
                Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.ConnectReaderEx(StandIn.Ethernet(pReader, tCommunicationType.CT_EthernetAuto), ref nCommunicationType));
                Assert.Equal((int)tCommunicationType.CT_EthernetGen3, nCommunicationType);
                // With ubGeneration set to 2, the auto probe settles on Gen2 instead of Gen3.
                pReader.ubGeneration = 2;
                Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.ConnectReaderEx(StandIn.Ethernet(pReader, tCommunicationType.CT_EthernetAuto), ref nCommunicationType));
                Assert.Equal((int)tCommunicationType.CT_EthernetGen2, nCommunicationType);
                // Nullable, so the assert fails if the GetMode handler never ran.
                tCommandFunctionMode? enMode = null;
                pRRU4.SetResultHandlerGetMode((s, e) => enMode = e);
                Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.GetMode());
                Assert.Equal(tCommandFunctionMode.CFM_Normal, enMode);

                Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.DisconnectReader());
                // After DisconnectReader every call shown returns REC_NotInitialized, including a
                // second disconnect.
                Assert.Equal(tReaderErrorCode.REC_NotInitialized, pRRU4.GetMode());
                Assert.Equal(tReaderErrorCode.REC_NotInitialized, pRRU4.DisconnectReader());
            }
        }

        [Fact]
        public void RefusesWrongConfigAndMissingReader()
        {
            using (CRRU4 pRRU4 = new CRRU4())
            {
                int nCommunicationType = -1;
                Assert.Equal(tReaderErrorCode.REC_NotInitialized, pRRU4.GetMode());
                // A null configuration, and below CT_None, are refused with REC_WrongParameters
                // before any link is tried.
                Assert.Equal(tReaderErrorCode.REC_WrongParameters, pRRU4.ConnectReaderEx(null, ref nCommunicationType));
                tCommunicationConfigData pstNone = new tCommunicationConfigData();
                pstNone.enCommunicationType = tCommunicationType.CT_None;
                Assert.Equal(tReaderErrorCode.REC_WrongParameters, pRRU4.ConnectReader(pstNone));

                StandInReader pReader = StandIn.NewReader();
                // After Remove, no connect attempt reaches the reader, whichever Ethernet type is
                // asked for.
                pReader.Remove();
                Assert.Equal(tReaderErrorCode.REC_CommunicationError, pRRU4.ConnectReaderEx(StandIn.Ethernet(pReader, tCommunicationType.CT_EthernetAuto), ref nCommunicationType));
                Assert.Equal(tReaderErrorCode.REC_CommunicationError, pRRU4.ConnectReader(StandIn.Ethernet(pReader, tCommunicationType.CT_EthernetGen3)));
                // A failed ConnectReaderEx leaves the ref value untouched at -1, and the object
                // stays unconnected.
                Assert.Equal(-1, nCommunicationType);
                Assert.Equal(tReaderErrorCode.REC_NotInitialized, pRRU4.GetMode());
            }
        }

        [Fact]
        public void SetModeIsReadBack()
        {
            StandInReader pReader;
            // StandIn.Connect returns an already connected CRRU4 and hands out the reader behind
            // it.
            using (CRRU4 pRRU4 = StandIn.Connect(out pReader))
            {
                tResultFlag? enResultFlag = null;
                tCommandFunctionMode? enMode = null;
                pRRU4.SetResultHandlerSetMode((s, e) => enResultFlag = e);
                pRRU4.SetResultHandlerGetMode((s, e) => enMode = e);
                // SetMode's flag arrives through its own handler, and GetMode then reads back the
                // mode that was set.
                Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.SetMode(tCommandFunctionMode.CFM_Direct));
                Assert.Equal(tResultFlag.RF_NoError, enResultFlag);
                Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.GetMode());
                Assert.Equal(tCommandFunctionMode.CFM_Direct, enMode);
            }
        }
    }
}
