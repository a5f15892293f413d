/*
 * Checks the reader's I/O and RF commands on a connected CRRU4. These cover GPIO outputs, inputs
 * and actionlists, LEDs, antenna modules on ports, antenna and frequency selection with the
 * carrier, power and VSWR measurements, custom commands, and unsolicited messages and a dropped
 * link. Each test registers handlers that copy results into locals and asserts on them right after
 * the call, since handlers run before the call returns. Limits such as IOLineCount, IOCardCount,
 * LEDCount and PortCount come from StandInReader constants. Tests set or read the reader's fields
 * directly to prepare inputs or to check state the replies do not carry. Refusals mostly come back
 * as a result flag while the call returns REC_NoError, and some malformed arguments make the call
 * itself return REC_WrongParameters.
 */
using System;
using RRU4DotNet;
using Xunit;

namespace RRU4DotNet.Tests
{
    public class IOTests
    {
        [Fact]
        public void GPIOOutputsAndActionlists()
        {
            StandInReader pReader;
            using (CRRU4 pRRU4 = StandIn.Connect(out pReader))
            {
                // Handlers join their flag and echoed values into one string, so a single assert
                // checks all of them.
                string sSetOutput = null;
                ushort uwInputs = 0, uwOutputs = 0;
                tResultFlag? enAddResultFlag = null, enSetResultFlag = null, enAssignResultFlag = null;
                byte[][] rgrgubActions = null;
                pRRU4.SetResultHandlerGPIOSetOutput((s, f, c, o) => sSetOutput = f + " " + c + " " + o);
                // Of the handler's values, li is kept as the card's inputs and po as its outputs.
                pRRU4.SetResultHandlerGPIOGetIOData((s, f, c, pi, li, di, lo, po) => { uwInputs = li; uwOutputs = po; });
                pRRU4.SetResultHandlerGPIOAddActionToActionlist((s, f, l) => enAddResultFlag = f);
                pRRU4.SetResultHandlerGPIOSetActionlist((s, f, l) => enSetResultFlag = f);
                pRRU4.SetResultHandlerGPIOAssignInputToActionlist((s, f, c, i, e) => enAssignResultFlag = f);
                pRRU4.SetResultHandlerGPIOGetActionlist((s, f, l, a) => rgrgubActions = a);

                // Inputs are set on the reader directly: 0x0005 is bits 0 and 2 of card 0.
                pReader.rguwInputs[0] = 0x0005;
                Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.GPIOSetOutput(0, 3, 60000));
                Assert.Equal("RF_NoError 0 3", sSetOutput);
                Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.GPIOGetIOData(0));
                Assert.Equal(0x0005, uwInputs);
                Assert.Equal(0x0008, uwOutputs);
                // A third argument of 0 switches the line off again, so the outputs read back as
                // 0.
                pRRU4.GPIOSetOutput(0, 3, 0);
                pRRU4.GPIOGetIOData(0);
                Assert.Equal(0, uwOutputs);
                Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.GPIOSetOutput(1, 4, 60000));
                pRRU4.GPIOGetIOData(1);
                Assert.Equal(0x0010, uwOutputs);

                // Two actions are appended to actionlist 7 in order, and the second call's flag is
                // the one asserted.
                Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.GPIOAddActionToActionlist(7, new byte[] { 0x10, 0x01 }));
                pRRU4.GPIOAddActionToActionlist(7, new byte[] { 0x20 });
                Assert.Equal(tResultFlag.RF_NoError, enAddResultFlag);
                Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.GPIOGetActionlist(7));
                // Each action reads back as 9 bytes, a length byte followed by the command
                // zero-padded to 8, so { 0x10, 0x01 } becomes { 2, 0x10, 0x01, 0, 0, 0, 0, 0, 0 }.
                Assert.Equal(new byte[][] { new byte[] { 2, 0x10, 0x01, 0, 0, 0, 0, 0, 0 }, new byte[] { 1, 0x20, 0, 0, 0, 0, 0, 0, 0 } }, rgrgubActions);

                // SetActionlist takes entries in that 9-byte form and replaces the whole list,
                // here with the two entries swapped.
                Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.GPIOSetActionlist(7, new byte[][] { rgrgubActions[1], rgrgubActions[0] }));
                Assert.Equal(tResultFlag.RF_NoError, enSetResultFlag);
                pRRU4.GPIOGetActionlist(7);
                // Byte 1 of each entry, the first command byte, shows the new order.
                Assert.Equal(new byte[] { 0x20, 0x10 }, new byte[] { rgrgubActions[0][1], rgrgubActions[1][1] });

                // Only the flag of the assignment is checked, and nothing here triggers the input.
                Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.GPIOAssignInputToActionlist(0, 2, 1, 7));
                Assert.Equal(tResultFlag.RF_NoError, enAssignResultFlag);
                // Clearing leaves list 7 empty, read back as an empty array.
                Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.GPIOClearActionlist(7));
                pRRU4.GPIOGetActionlist(7);
                Assert.Empty(rgrgubActions);
            }
        }

        [Fact]
        public void GPIORefusesWhatTheCardsAndListsCannotTake()
        {
            StandInReader pReader;
            using (CRRU4 pRRU4 = StandIn.Connect(out pReader))
            {
                tResultFlag? enSetOutputResultFlag = null, enGetIODataResultFlag = null, enAddResultFlag = null, enSetResultFlag = null;
                byte[][] rgrgubActions = null;
                pRRU4.SetResultHandlerGPIOSetOutput((s, f, c, o) => enSetOutputResultFlag = f);
                pRRU4.SetResultHandlerGPIOGetIOData((s, f, c, pi, li, di, lo, po) => enGetIODataResultFlag = f);
                pRRU4.SetResultHandlerGPIOAddActionToActionlist((s, f, l) => enAddResultFlag = f);
                pRRU4.SetResultHandlerGPIOSetActionlist((s, f, l) => enSetResultFlag = f);
                pRRU4.SetResultHandlerGPIOGetActionlist((s, f, l, a) => rgrgubActions = a);

                // Lines run from 0 to IOLineCount - 1, so IOLineCount is one past the end, and the
                // same holds for cards.
                pRRU4.GPIOSetOutput(0, StandInReader.IOLineCount, 100);
                Assert.Equal(tResultFlag.RF_OutOfRange, enSetOutputResultFlag);
                pRRU4.GPIOGetIOData(StandInReader.IOCardCount);
                Assert.Equal(tResultFlag.RF_OutOfRange, enGetIODataResultFlag);

                // An action command fills at most 8 bytes after its length byte; an action needs a length.
                pRRU4.GPIOAddActionToActionlist(1, new byte[9]);
                Assert.Equal(tResultFlag.RF_ParameterError, enAddResultFlag);
                // The second entry has length byte 0, so the whole list is refused, including its
                // valid first entry.
                pRRU4.GPIOSetActionlist(1, new byte[][] { new byte[] { 1, 0x20, 0, 0, 0, 0, 0, 0, 0 }, new byte[9] });
                Assert.Equal(tResultFlag.RF_ParameterError, enSetResultFlag);
                // Entries shorter than 9 bytes, and null entries, make the call itself return
                // REC_WrongParameters instead of giving a flag.
                Assert.Equal(tReaderErrorCode.REC_WrongParameters, pRRU4.GPIOSetActionlist(1, new byte[][] { new byte[] { 1, 0x20 } }));
                Assert.Equal(tReaderErrorCode.REC_WrongParameters, pRRU4.GPIOSetActionlist(1, new byte[][] { null }));
                // None of the refused calls wrote anything into list 1.
                pRRU4.GPIOGetActionlist(1);
                Assert.Empty(rgrgubActions);
            }
        }

        [Fact]
        public void LEDsAndAntennaModule()
        {
            StandInReader pReader;
            using (CRRU4 pRRU4 = StandIn.Connect(out pReader))
            {
                string sSetLED = null, sInitialize = null, sPortInfo = null, sModuleLED = null, sVersion = null;
                pRRU4.SetResultHandlerSetLED((s, f, l) => sSetLED = f + " " + l);
                pRRU4.SetResultHandlerKRAIInitializePort((s, f, p) => sInitialize = f + " " + p);
                pRRU4.SetResultHandlerKRAIGetPortInfo((s, f, p, i, c) => sPortInfo = f + " " + p + " " + i + " " + c);
                pRRU4.SetResultHandlerKRAISetLED((s, f, p, l) => sModuleLED = f + " " + p + " " + l);
                pRRU4.SetResultHandlerKRAIGetSwVersion((s, f, a, b, c, d) => sVersion = f + " " + a + "." + b + "." + c + "." + d);

                // LED 2 with 60000, and the reader records an off time later than now.
                Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.SetLED(2, 60000));
                Assert.Equal("RF_NoError 2", sSetLED);
                Assert.True(pReader.rgdtLEDOff[2] > DateTime.UtcNow);
                // LEDs run from 0 to LEDCount - 1, and the reply still echoes the refused number.
                pRRU4.SetLED(StandInReader.LEDCount, 100);
                Assert.Equal("RF_OutOfRange " + StandInReader.LEDCount, sSetLED);

                // A module is there to use only once KRAIInitializePort has found it.
                StandInReader.AntennaModule pModule = pReader.PlaceAntennaModule(1, 0x0203, 2);
                // Before initialization the port reports RF_NoAntenna with zeros, even though a
                // module is placed there.
                Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.KRAIGetPortInfo(1));
                Assert.Equal("RF_NoAntenna 1 0 0", sPortInfo);
                Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.KRAIInitializePort(1));
                Assert.Equal("RF_NoError 1", sInitialize);
                pRRU4.KRAIGetPortInfo(1);
                // 0x0203 prints as 515, and the last value given to PlaceAntennaModule, 2, comes
                // back as the third value.
                Assert.Equal("RF_NoError 1 515 2", sPortInfo);
                // Port 2 has no module, and PortCount is one past the last port.
                pRRU4.KRAIInitializePort(2);
                Assert.Equal("RF_NoAntenna 2", sInitialize);
                pRRU4.KRAIInitializePort(StandInReader.PortCount);
                Assert.Equal("RF_OutOfRange " + StandInReader.PortCount, sInitialize);

                // LED 4 of the module on port 1 gets its own off time on the module object.
                Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.KRAISetLED(1, 4, 60000));
                Assert.Equal("RF_NoError 1 4", sModuleLED);
                Assert.True(pModule.rgdtLEDOff[4] > DateTime.UtcNow);
                // No module is initialized on port 2, so its LED cannot be set.
                pRRU4.KRAISetLED(2, 4, 60000);
                Assert.Equal("RF_NoAntenna 2 4", sModuleLED);
                Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.KRAIGetSwVersion());
                // The four version parts joined by dots must match the string form of
                // AntennaModuleSwVersion.
                Assert.Equal("RF_NoError " + StandInReader.AntennaModuleSwVersion, sVersion);
            }
        }

        [Fact]
        public void CarrierFrequencyAndMeasurements()
        {
            StandInReader pReader;
            using (CRRU4 pRRU4 = StandIn.Connect(out pReader))
            {
                byte ubPortMask = 0, ubReferenceNoise = 0;
                string sSelect = null, sNoise = null;
                float fTxPower = -1, fRxPower = -1, fVSWR = -1;
                tResultFlag? enAntennaResultFlag = null, enFrequencyResultFlag = null, enCarrierResultFlag = null;
                pRRU4.SetResultHandlerGetAntennaList((s, m) => ubPortMask = m);
                pRRU4.SetResultHandlerSetAntenna((s, f) => enAntennaResultFlag = f);
                pRRU4.SetResultHandlerSetFrequency((s, f) => enFrequencyResultFlag = f);
                pRRU4.SetResultHandlerSelectFrequencyAndSwitchCarrierOn((s, f, q, t) => sSelect = f + " " + q + " " + t);
                pRRU4.SetResultHandlerCarrierOnOff((s, f) => enCarrierResultFlag = f);
                pRRU4.SetResultHandlerGetNoiseValue((s, f, v, l) => sNoise = f + " " + v + " " + l);
                pRRU4.SetResultHandlerGetETSILBTReferenceNoiseValue((s, v) => ubReferenceNoise = v);
                pRRU4.SetResultHandlerMeasureTxPower((s, p) => fTxPower = p);
                pRRU4.SetResultHandlerMeasureRxPower((s, p) => fRxPower = p);
                pRRU4.SetResultHandlerMeasureVSWR((s, v) => fVSWR = v);

                Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.GetAntennaList());
                // 0x0F means four ports, 0 to 3.
                Assert.Equal(0x0F, ubPortMask);
                // The ERP power set for port 2 is what Tx power measures once that port is chosen.
                pReader.rgubERPPower[2] = 27;
                Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.SetAntenna(2));
                Assert.Equal(tResultFlag.RF_NoError, enAntennaResultFlag);
                // SelectFrequencyAndSwitchCarrierOn below switches on this frequency and echoes it
                // with StandInReader.ChannelTime.
                Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.SetFrequency(866900));
                Assert.Equal(tResultFlag.RF_NoError, enFrequencyResultFlag);

                Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.SelectFrequencyAndSwitchCarrierOn());
                Assert.Equal("RF_NoError 866900 " + StandInReader.ChannelTime, sSelect);
                Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.MeasureTxPower());
                Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.MeasureVSWR());
                Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.MeasureRxPower());
                // Tx power equals the ERP set for port 2.
                Assert.Equal(27f, fTxPower);
                Assert.Equal(1.2f, fVSWR);
                // Reflected power follows from the VSWR: the reflection coefficient is (1.2 - 1) /
                // (1.2 + 1) = 0.0909, 20 log10 of that is -20.83 dB, and 27 - 20.83 = 6.17,
                // compared to 3 decimals.
                Assert.Equal(27 + 20 * Math.Log10(0.2 / 2.2), fRxPower, 3);
                Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.GetNoiseValue());
                Assert.Equal("RF_NoError 90 -90", sNoise);
                Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.GetETSILBTReferenceNoiseValue());
                Assert.Equal(100, ubReferenceNoise);

                Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.CarrierOnOff(tOnOffFlag.OOF_Off));
                Assert.Equal(tResultFlag.RF_NoError, enCarrierResultFlag);
                // With the carrier off, Tx power measures 0.
                pRRU4.MeasureTxPower();
                Assert.Equal(0, fTxPower);
            }
        }

        [Fact]
        public void RFRefusesOutOfRangeAndModulationWithoutCarrier()
        {
            StandInReader pReader;
            using (CRRU4 pRRU4 = StandIn.Connect(out pReader))
            {
                tResultFlag? enAntennaResultFlag = null, enFrequencyResultFlag = null, enCarrierResultFlag = null, enRandomResultFlag = null, enTestResultFlag = null;
                pRRU4.SetResultHandlerSetAntenna((s, f) => enAntennaResultFlag = f);
                pRRU4.SetResultHandlerSetFrequency((s, f) => enFrequencyResultFlag = f);
                pRRU4.SetResultHandlerCarrierOnOff((s, f) => enCarrierResultFlag = f);
                pRRU4.SetResultHandlerRandomModulationOnOff((s, f) => enRandomResultFlag = f);
                pRRU4.SetResultHandlerEN302208TestmodulationOnOff((s, f) => enTestResultFlag = f);

                // PortCount is one past the last port, and 1000 lies outside the accepted
                // frequencies.
                pRRU4.SetAntenna(StandInReader.PortCount);
                Assert.Equal(tResultFlag.RF_OutOfRange, enAntennaResultFlag);
                pRRU4.SetFrequency(1000);
                Assert.Equal(tResultFlag.RF_OutOfRange, enFrequencyResultFlag);
                // The raw flag value 1 is refused as a parameter error.
                pRRU4.CarrierOnOff((tOnOffFlag)1);
                Assert.Equal(tResultFlag.RF_ParameterError, enCarrierResultFlag);
                // None of the refused calls changed the reader, which still has its starting
                // antenna 0 and frequency 865700.
                Assert.Equal(0, pReader.ubAntenna);
                Assert.Equal(865700u, pReader.udwFrequency);

                // The call returns REC_NoError, and the refusal because the carrier is off comes
                // as RF_NoCarrier.
                Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.RandomModulationOnOff(tOnOffFlag.OOF_On));
                Assert.Equal(tResultFlag.RF_NoCarrier, enRandomResultFlag);
                pRRU4.CarrierOnOff(tOnOffFlag.OOF_On);
                // With the carrier on, test modulation is accepted and sets bTestModulation on the
                // reader.
                Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.EN302208TestmodulationOnOff(tOnOffFlag.OOF_On));
                Assert.Equal(tResultFlag.RF_NoError, enTestResultFlag);
                Assert.True(pReader.bTestModulation);
                // Switching the carrier off ends the modulation with it.
                pRRU4.CarrierOnOff(tOnOffFlag.OOF_Off);
                Assert.False(pReader.bTestModulation);
            }
        }

        [Fact]
        public void CustomCommand()
        {
            StandInReader pReader;
            using (CRRU4 pRRU4 = StandIn.Connect(out pReader))
            {
                ushort uwAnswerId = 0, uwClientId = 0;
                byte[] rgubAnswer = null, rgubClientAnswer = null;
                pRRU4.SetResultHandlerReaderCustomCommand((s, c, d) => { uwAnswerId = c; rgubAnswer = d; });
                pRRU4.SetResultHandlerKBRPTInterProcComm((s, f, c, d) => { uwClientId = c; rgubClientAnswer = d; });

                // The answer id is the command id with the top bit set, 0x0123 | 0x8000 = 0x8123,
                // and the payload is echoed back.
                Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.ReaderCustomCommand(0x0123, new byte[] { 1, 2, 3 }));
                Assert.Equal(0x8123, uwAnswerId);
                Assert.Equal(new byte[] { 1, 2, 3 }, rgubAnswer);
                // A null payload is accepted and answered with an empty array.
                pRRU4.ReaderCustomCommand(0x0042, null);
                Assert.Equal(0x8042, uwAnswerId);
                Assert.Empty(rgubAnswer);

                // Client 5's data is echoed back under the same client id.
                Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.KBRPTInterProcComm(5, new byte[] { 9 }));
                Assert.Equal(5, uwClientId);
                Assert.Equal(new byte[] { 9 }, rgubClientAnswer);
            }
        }

        [Fact]
        public void MessageAndDroppedConnectionReachTheirHandlers()
        {
            StandInReader pReader;
            using (CRRU4 pRRU4 = StandIn.Connect(out pReader))
            {
                string sMessage = null;
                tInternalError? enInternalError = null;
                pRRU4.SetResultHandlerMessage((s, t, m, e, c) => sMessage = m + " " + e + " " + c);
                pRRU4.SetResultHandlerInternalError((s, e) => enInternalError = e);

                // SendMessage pushes an unsolicited message, and the handler fires without any
                // call from the test.
                pReader.SendMessage(2, global::tErrorMessageId.EMID_Error_Antenna2, global::tComingGoingFlag.CGF_Coming);
                Assert.Equal("2 EMID_Error_Antenna2 CGF_Coming", sMessage);

                // Dropping the link reports IE_CommunicationError through the internal error
                // handler, and later calls return REC_CommunicationError rather than the
                // REC_NotInitialized seen after DisconnectReader.
                pReader.DropConnection();
                Assert.Equal(tInternalError.IE_CommunicationError, enInternalError);
                Assert.Equal(tReaderErrorCode.REC_CommunicationError, pRRU4.GetMode());
            }
        }
    }
}
