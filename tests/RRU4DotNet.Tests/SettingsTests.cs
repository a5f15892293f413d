/*
 * Connects to a reader for each test and checks that values given by Set commands come back
 * through Get commands, and that bad values are refused. Every command answers through a handler
 * registered beforehand, and the assertions right after each call show the handler is expected to
 * run before the call returns. Flag wraps a send, checks its local return code and hands back the
 * result flag the registered handler wrote into m_enResultFlag. Some tests also change the reader
 * object directly or place tags on it, then read the effect back through the connection or an
 * inventory.
 */
using System;
using System.Threading;
using RRU4DotNet;
using Xunit;

namespace RRU4DotNet.Tests
{
    /// <summary>
    /// The reader's settings and status: what a Set command gives the reader, a Get reads back.
    /// </summary>
    public class SettingsTests
    {
        /// <summary>
        /// Written by the result handlers the tests register; xunit builds a new SettingsTests for
        /// each test, so the value never carries over between tests.
        /// </summary>
        tResultFlag? m_enResultFlag;

        /// <summary>
        /// Sends a command whose handler records its result flag into m_enResultFlag, and gives
        /// that flag back.
        /// </summary>
        tResultFlag? Flag(Func<tReaderErrorCode> pfnSend)
        {
            // Cleared first, so a command whose handler never fires yields null instead of an
            // earlier command's flag; Flag(() => pRRU4.SetInitialQ(16)) gives RF_OutOfRange only
            // if that answer arrived during the send.
            m_enResultFlag = null;
            // A local refusal such as REC_WrongParameters fails here, so Flag is used only where
            // the command is expected to go out; locally refused calls are checked on their return
            // value instead.
            Assert.Equal(tReaderErrorCode.REC_NoError, pfnSend());
            return m_enResultFlag;
        }

        [Fact]
        public void CommunicationStandardIsSetAndListed()
        {
            StandInReader pReader;
            using (CRRU4 pRRU4 = StandIn.Connect(out pReader))
            {
                tCommunicationStandard[] rgenList = null;
                tCommunicationStandard? enStandard = null;
                // Only the list is kept; it must contain CS_FCC so that the Set below uses a
                // standard the reader offers.
                pRRU4.SetResultHandlerGetCommunicationStandardList((s, e, rg) => rgenList = rg);
                pRRU4.SetResultHandlerGetCommunicationStandard((s, en) => enStandard = en);
                pRRU4.SetResultHandlerSetCommunicationStandard((s, e) => m_enResultFlag = e);
                Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.GetCommunicationStandardList());
                Assert.Contains(tCommunicationStandard.CS_FCC, rgenList);
                Assert.Equal(tResultFlag.RF_NoError, Flag(() => pRRU4.SetCommunicationStandard(tCommunicationStandard.CS_FCC)));
                // CS_None is refused by the reader, not locally: the send still returns
                // REC_NoError inside Flag and only the answer carries RF_OutOfRange.
                Assert.Equal(tResultFlag.RF_OutOfRange, Flag(() => pRRU4.SetCommunicationStandard(tCommunicationStandard.CS_None)));
                Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.GetCommunicationStandard());
                // Reading back FCC after the refused CS_None shows that a rejected Set leaves the
                // earlier value in place.
                Assert.Equal(tCommunicationStandard.CS_FCC, enStandard);
            }
        }

        [Fact]
        public void RFInterfaceSettingsAreReadBack()
        {
            StandInReader pReader;
            using (CRRU4 pRRU4 = StandIn.Connect(out pReader))
            {
                // One answer reaches both names of the power commands.
                byte? ubSetPort = null, ubPortPower = null, ubERPPower = null;
                pRRU4.SetResultHandlerSetPortPower((s, e, ubPort) => m_enResultFlag = e);
                // Registered under the ERP name but fired by SetPortPower below, which is how the
                // shared answer is observed; it records port 2.
                pRRU4.SetResultHandlerSetERPPower((s, e, ubPort) => ubSetPort = ubPort);
                pRRU4.SetResultHandlerGetPortPower((s, e, ubPort, ub) => ubPortPower = ub);
                pRRU4.SetResultHandlerGetERPPower((s, e, ubPort, ub) => ubERPPower = ub);
                Assert.Equal(tResultFlag.RF_NoError, Flag(() => pRRU4.SetPortPower(2, 150)));
                Assert.Equal((byte?)2, ubSetPort);
                // Only GetERPPower is sent, yet the GetPortPower handler's value is checked as
                // well.
                pRRU4.GetERPPower(2);
                Assert.Equal((byte?)150, ubPortPower);
                Assert.Equal((byte?)150, ubERPPower);
                // PortCount is used as a port number past the reader's ports; it is answered
                // RF_OutOfRange, while port 2 above was taken.
                Assert.Equal(tResultFlag.RF_OutOfRange, Flag(() => pRRU4.SetERPPower(StandInReader.PortCount, 150)));

                ushort uwFollowUp = 0;
                tAntennaMode? enSync = null, enAsync = null;
                pRRU4.SetResultHandlerGetCarrierFollowUpTime((s, uw) => uwFollowUp = uw);
                pRRU4.SetResultHandlerGetAntennaMode((s, en1, en2) => { enSync = en1; enAsync = en2; });
                pRRU4.SetCarrierFollowUpTime(500);
                // The first mode must come back as the handler's first mode argument and the
                // second as its second, so swapped arguments fail the checks below.
                pRRU4.SetAntennaMode(tAntennaMode.AM_Multiplex, tAntennaMode.AM_SingleAntenna);
                pRRU4.GetCarrierFollowUpTime();
                pRRU4.GetAntennaMode();
                Assert.Equal(500, uwFollowUp);
                Assert.Equal(tAntennaMode.AM_Multiplex, enSync);
                Assert.Equal(tAntennaMode.AM_SingleAntenna, enAsync);

                tPortMultiplexAndExposureTimeListEntry[] rgstSequence = null;
                pRRU4.SetResultHandlerSetPortMultiplexSequenceAndExposureTime((s, e) => m_enResultFlag = e);
                pRRU4.SetResultHandlerGetPortMultiplexSequenceAndExposureTime((s, rg) => rgstSequence = rg);
                tPortMultiplexAndExposureTimeListEntry[] rgstSet = { new tPortMultiplexAndExposureTimeListEntry { ubPort = 3, uwExposureTime = 250 }, new tPortMultiplexAndExposureTimeListEntry { ubPort = 1, uwExposureTime = 40 } };
                Assert.Equal(tResultFlag.RF_NoError, Flag(() => pRRU4.SetPortMultiplexSequenceAndExposureTime(rgstSet)));
                // A null sequence is not refused locally: it is sent and the reader answers
                // RF_ParameterError, unlike the null IO card config further down, which returns
                // REC_WrongParameters at once.
                Assert.Equal(tResultFlag.RF_ParameterError, Flag(() => pRRU4.SetPortMultiplexSequenceAndExposureTime(null)));
                pRRU4.GetPortMultiplexSequenceAndExposureTime();
                // Port 3 before port 1 comes back in that order, so the reader keeps the given
                // order instead of sorting by port, and the refused null left this sequence in
                // place.
                Assert.Equal(rgstSet, rgstSequence);

                byte ubCableLoss = 0;
                sbyte sbGain = 0;
                byte[] rgubChannels = null;
                pRRU4.SetResultHandlerGetCableLossAndAntennaGain((s, e, ubPort, ubLoss, sb) => { ubCableLoss = ubLoss; sbGain = sb; });
                pRRU4.SetResultHandlerGetETSIPortChannelList((s, e, ubPort, rg) => rgubChannels = rg);
                // The gain travels as sbyte, so -2 must come back as -2 rather than as an unsigned
                // byte value.
                pRRU4.SetCableLossAndAntennaGain(1, 3, -2);
                pRRU4.SetETSIPortChannelList(1, new byte[] { 2, 5 });
                pRRU4.GetCableLossAndAntennaGain(1);
                pRRU4.GetETSIPortChannelList(1);
                Assert.Equal(3, ubCableLoss);
                Assert.Equal(-2, sbGain);
                Assert.Equal(new byte[] { 2, 5 }, rgubChannels);

                tETSIPortChannelSwitchingMode? enSwitching = null;
                tProfileListEntry[] rgstProfiles = null;
                byte ubProfile = 0;
                tModulationType? enModulation = null;
                tExtendedResultFlagMask? enExtended = null;
                pRRU4.SetResultHandlerGetETSIPortChannelSwitchingMode((s, en) => enSwitching = en);
                pRRU4.SetResultHandlerGetProfileList((s, rg) => rgstProfiles = rg);
                pRRU4.SetResultHandlerGetProfile((s, ub) => ubProfile = ub);
                pRRU4.SetResultHandlerSetProfile((s, e) => m_enResultFlag = e);
                pRRU4.SetResultHandlerGetModulationType((s, en) => enModulation = en);
                pRRU4.SetResultHandlerGetExtendedResultFlag((s, en) => enExtended = en);
                pRRU4.SetETSIPortChannelSwitchingMode(tETSIPortChannelSwitchingMode.EPCSW_Mode1);
                pRRU4.GetProfileList();
                // Profile numbers come from the reader's own list rather than being assumed; the
                // entry at index 1 is chosen.
                Assert.Equal(tResultFlag.RF_NoError, Flag(() => pRRU4.SetProfile(rgstProfiles[1].ubProfile)));
                // The list's length as a profile number is expected to match no entry: with three
                // profiles, SetProfile(3) answers RF_NoProfile.
                Assert.Equal(tResultFlag.RF_NoProfile, Flag(() => pRRU4.SetProfile((byte)rgstProfiles.Length)));
                pRRU4.SetModulationType(tModulationType.MT_DSB);
                // A mask of two flags is set and read back as the same combination; it also
                // decides which optional fields the inventory below carries.
                pRRU4.SetExtendedResultFlag(tExtendedResultFlagMask.ERFM_A | tExtendedResultFlagMask.ERFM_T);
                pRRU4.GetETSIPortChannelSwitchingMode();
                pRRU4.GetProfile();
                pRRU4.GetModulationType();
                pRRU4.GetExtendedResultFlag();
                Assert.Equal(tETSIPortChannelSwitchingMode.EPCSW_Mode1, enSwitching);
                Assert.Equal(rgstProfiles[1].ubProfile, ubProfile);
                Assert.Equal(tModulationType.MT_DSB, enModulation);
                Assert.Equal(tExtendedResultFlagMask.ERFM_A | tExtendedResultFlagMask.ERFM_T, enExtended);

                // Results carry only the optional fields the flag selects: no RSSI, PC, frequency or UTC time.
                tEPCListEntry[] rgstList = null;
                pRRU4.SetResultHandlerSyncGetEPCs((s, f, x, l) => rgstList = l);
                // PlaceTag gives the reader one tag whose EPC is the single word 0x1234, which
                // SyncGetEPCs then lists.
                pReader.PlaceTag(new ushort[] { 0x1234 });
                pRRU4.SyncGetEPCs();
                tEPCListEntry stEntry = Assert.Single(rgstList);
                Assert.Equal(new ushort[] { 0x1234 }, stEntry.pEPC.GetEPC());
                Assert.Empty(stEntry.rguwPC);
                // The literals are cast to byte, short, uint and ulong so both tuples have the
                // same element types, which Assert.Equal needs to compare all four fields in one
                // check.
                Assert.Equal(((byte)0, (short)0, 0u, 0ul), (stEntry.ubRSSI, stEntry.swRSSIdBmValue, stEntry.udwFrequency, stEntry.ulwTimestampUTCMilliseconds));
            }
        }

        [Fact]
        public void ErrorStatusIsReadAndCleared()
        {
            StandInReader pReader;
            using (CRRU4 pRRU4 = StandIn.Connect(out pReader))
            {
                uint? udwErrorStatus = null;
                pRRU4.SetResultHandlerGetErrorStatus((s, udw) => udwErrorStatus = udw);
                pRRU4.SetResultHandlerClearErrorStatus((s, e) => m_enResultFlag = e);
                // The status word is set on the reader directly, so GetErrorStatus must report
                // exactly 0x05, and after ClearErrorStatus it must report 0.
                pReader.udwErrorStatus = 0x05;
                Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.GetErrorStatus());
                Assert.Equal(0x05u, udwErrorStatus);
                Assert.Equal(tResultFlag.RF_NoError, Flag(() => pRRU4.ClearErrorStatus()));
                pRRU4.GetErrorStatus();
                Assert.Equal(0u, udwErrorStatus);
            }
        }

        [Fact]
        public void ParameterSetsKeepTheirValues()
        {
            StandInReader pReader;
            using (CRRU4 pRRU4 = StandIn.Connect(out pReader))
            {
                tConfigId? enId = null;
                uint udwValue = 0;
                byte ubDefault = 0, ubActive = 0;
                pRRU4.SetResultHandlerSetParameterByConfigId((s, e, en) => { m_enResultFlag = e; enId = en; });
                pRRU4.SetResultHandlerGetParameterByConfigId((s, e, en, udw) => udwValue = udw);
                pRRU4.SetResultHandlerSaveActiveParameterSet((s, e) => m_enResultFlag = e);
                pRRU4.SetResultHandlerSetActiveParameterSet((s, e) => m_enResultFlag = e);
                pRRU4.SetResultHandlerSetDefaultParameterSet((s, e) => m_enResultFlag = e);
                pRRU4.SetResultHandlerLoadFactoryDefaults((s, e) => m_enResultFlag = e);
                pRRU4.SetResultHandlerGetDefaultParameterSet((s, ub) => ubDefault = ub);
                pRRU4.SetResultHandlerGetActiveParameterSet((s, ub) => ubActive = ub);
                // The value goes into the set active at this point; switching to set 0 below
                // brings it back, so that set is 0.
                Assert.Equal(tResultFlag.RF_NoError, Flag(() => pRRU4.SetParameterByConfigId(tConfigId.CID_RFInterfaceERPPower2, 200)));
                Assert.Equal(tConfigId.CID_RFInterfaceERPPower2, enId);
                pRRU4.GetParameterByConfigId(tConfigId.CID_RFInterfaceERPPower2);
                Assert.Equal(200u, udwValue);
                Assert.Equal(tResultFlag.RF_NoError, Flag(() => pRRU4.SaveActiveParameterSet()));

                // Another set holds its own values; the saved one comes back when activated.
                Assert.Equal(tResultFlag.RF_NoError, Flag(() => pRRU4.SetActiveParameterSet(1)));
                pRRU4.GetActiveParameterSet();
                pRRU4.GetParameterByConfigId(tConfigId.CID_RFInterfaceERPPower2);
                Assert.Equal((byte)1, ubActive);
                // Set 1 reads 0 for the same id, so values belong to each set and are not carried
                // over when another set becomes active.
                Assert.Equal(0u, udwValue);
                pRRU4.SetActiveParameterSet(0);
                pRRU4.GetParameterByConfigId(tConfigId.CID_RFInterfaceERPPower2);
                Assert.Equal(200u, udwValue);
                // The set number ParameterSetCount is refused, while sets 0, 1 and 2 here and 3 in
                // the firmware test are taken.
                Assert.Equal(tResultFlag.RF_OutOfRange, Flag(() => pRRU4.SetActiveParameterSet(StandInReader.ParameterSetCount)));
                Assert.Equal(tResultFlag.RF_NoError, Flag(() => pRRU4.SetDefaultParameterSet(2)));
                pRRU4.GetDefaultParameterSet();
                Assert.Equal((byte)2, ubDefault);

                // Loading factory defaults with these arguments resets both the stored 200 and the
                // default set chosen above to 0.
                Assert.Equal(tResultFlag.RF_NoError, Flag(() => pRRU4.LoadFactoryDefaults(true, 0)));
                pRRU4.GetParameterByConfigId(tConfigId.CID_RFInterfaceERPPower2);
                pRRU4.GetDefaultParameterSet();
                Assert.Equal(0u, udwValue);
                Assert.Equal((byte)0, ubDefault);
            }
        }

        [Fact]
        public void IOCardConfigurationIsReadBack()
        {
            StandInReader pReader;
            using (CRRU4 pRRU4 = StandIn.Connect(out pReader))
            {
                tIOCardConfigData pstHwConfig = null;
                byte[] rgubProtocol = null, rgubInfo = null;
                pRRU4.SetResultHandlerSetIOCardHwConfig((s, e, ub) => m_enResultFlag = e);
                pRRU4.SetResultHandlerGetIOCardHwConfig((s, e, ub, pst) => pstHwConfig = pst);
                pRRU4.SetResultHandlerSetIOCardProtocolConfig((s, e, ub) => m_enResultFlag = e);
                pRRU4.SetResultHandlerGetIOCardProtocolConfig((s, e, ub, rg) => rgubProtocol = rg);
                pRRU4.SetResultHandlerGetIOCardExtendedInfo((s, e, ub, rg) => { m_enResultFlag = e; rgubInfo = rg; });
                tIOCardConfigData pstSet = new tIOCardConfigData { enIOCardType = tIOCardType.IOCT_RS485, enIOCardService = tIOCardService.IOCS_KBRP, rgubData = new byte[] { 1, 2, 3 } };
                Assert.Equal(tResultFlag.RF_NoError, Flag(() => pRRU4.SetIOCardHwConfig(1, pstSet)));
                // IOCardCount as a card number is answered RF_OutOfRange by the reader, while card
                // 1 is accepted.
                Assert.Equal(tResultFlag.RF_OutOfRange, Flag(() => pRRU4.SetIOCardHwConfig(StandInReader.IOCardCount, pstSet)));
                // A null config is refused before sending, so no answer arrives and Flag is not
                // used; the return code itself is REC_WrongParameters.
                Assert.Equal(tReaderErrorCode.REC_WrongParameters, pRRU4.SetIOCardHwConfig(1, null));
                Assert.Equal(tResultFlag.RF_NoError, Flag(() => pRRU4.SetIOCardProtocolConfig(1, new byte[] { 9, 8 })));
                pRRU4.GetIOCardHwConfig(1);
                pRRU4.GetIOCardProtocolConfig(1);
                Assert.Equal(tIOCardType.IOCT_RS485, pstHwConfig.enIOCardType);
                Assert.Equal(tIOCardService.IOCS_KBRP, pstHwConfig.enIOCardService);
                Assert.Equal(new byte[] { 1, 2, 3 }, pstHwConfig.rgubData);
                Assert.Equal(new byte[] { 9, 8 }, rgubProtocol);
                Assert.Equal(tResultFlag.RF_NoError, Flag(() => pRRU4.GetIOCardExtendedInfo(1)));
                // The extended info for card 1 is nine bytes, the first holding the card type set
                // in pstSet.
                Assert.Equal(9, rgubInfo.Length);
                Assert.Equal((byte)tIOCardType.IOCT_RS485, rgubInfo[0]);
            }
        }

        [Fact]
        public void IdentityAndClockAreAnswered()
        {
            StandInReader pReader;
            using (CRRU4 pRRU4 = StandIn.Connect(out pReader))
            {
                int sdwTime = 0;
                uint udwUptime = 0;
                short swTemperature = 0;
                string sSerialNumber = null, sHash = null, sCPU = null;
                string[] rgsModules = null;
                ushort uwMajor = 0, uwHigh = 0;
                tLEDMode? enLEDMode = null;
                pRRU4.SetResultHandlerSetTime((s, e) => m_enResultFlag = e);
                pRRU4.SetResultHandlerGetTime((s, sdw) => sdwTime = sdw);
                pRRU4.SetResultHandlerGetTemperature((s, sw) => swTemperature = sw);
                pRRU4.SetResultHandlerGetSwVersion((s, uw1, uw2, uw3, udw) => uwMajor = uw1);
                pRRU4.SetResultHandlerGetSwVersionEx((s, uw1, uw2, uw3, str) => { uwHigh = uw1; sHash = str; });
                pRRU4.SetResultHandlerGetHwVersion((s, str1, str2, rgs) => { sCPU = str1; rgsModules = rgs; });
                pRRU4.SetResultHandlerGetDeviceSerialNumber((s, e, str1, str2) => sSerialNumber = str1);
                pRRU4.SetResultHandlerGetUptimeInMilliseconds((s, udw) => udwUptime = udw);
                pRRU4.SetResultHandlerGetLEDMode((s, e, en) => enLEDMode = en);

                // The clock is set to 1000000 and left running through the 1100 ms sleep, so
                // GetTime should give at least 1000001; the upper bound of 1000030 leaves room for
                // a slow run.
                Assert.Equal(tResultFlag.RF_NoError, Flag(() => pRRU4.SetTime(1000000)));
                pRRU4.SetLEDMode(tLEDMode.LM_Red);
                Thread.Sleep(1100);
                pRRU4.GetTime();
                pRRU4.GetUptimeInMilliseconds();
                Assert.InRange(sdwTime, 1000001, 1000030);
                // The reader was up before the 1100 ms sleep, so its uptime in milliseconds is at
                // least 1000.
                Assert.True(udwUptime >= 1000);

                // One version request answers both version handlers.
                Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.GetSwVersionEx());
                Assert.Equal(pReader.uwSwMajor, uwMajor);
                // The major number reaches the first value of both the plain and the Ex handler
                // alike.
                Assert.Equal(pReader.uwSwMajor, uwHigh);
                Assert.Equal(pReader.sSwHash, sHash);
                pRRU4.GetTemperature();
                pRRU4.GetHwVersion();
                pRRU4.GetDeviceSerialNumber();
                pRRU4.GetLEDMode();
                Assert.Equal(pReader.swTemperature, swTemperature);
                Assert.Equal(pReader.sCPUDescription, sCPU);
                // The hardware answer lists eight module slots; slot 0 names IOCT_GPIO and slot 1
                // is the empty string rather than null.
                Assert.Equal(8, rgsModules.Length);
                Assert.Contains("IOCT_GPIO", rgsModules[0]);
                Assert.Equal(string.Empty, rgsModules[1]);
                Assert.Equal(pReader.sSerialNumber, sSerialNumber);
                Assert.Equal(tLEDMode.LM_Red, enLEDMode);
            }
        }

        [Fact]
        public void LicenceKeyIsRefusedAndConfigPasswordChecked()
        {
            StandInReader pReader;
            using (CRRU4 pRRU4 = StandIn.Connect(out pReader))
            {
                string sLicenseKey = null;
                pRRU4.SetResultHandlerGetLicenseKey((s, str) => sLicenseKey = str);
                pRRU4.SetResultHandlerSetLicenseKey((s, e) => m_enResultFlag = e);
                pRRU4.SetResultHandlerSetConfigPassword((s, e) => m_enResultFlag = e);
                pRRU4.SetResultHandlerEnterConfigPassword((s, e) => m_enResultFlag = e);
                Assert.Equal(tResultFlag.RF_WrongLicenseKey, Flag(() => pRRU4.SetLicenseKey("ABCD-1234")));
                pRRU4.GetLicenseKey();
                // The refused key is not stored, so the read-back is the empty string.
                Assert.Equal(string.Empty, sLicenseKey);

                // The old password given is the empty string, so the reader is expected to start
                // with no config password.
                Assert.Equal(tResultFlag.RF_NoError, Flag(() => pRRU4.SetConfigPassword(string.Empty, "secret")));
                Assert.Equal(tResultFlag.RF_AccessDenied, Flag(() => pRRU4.EnterConfigPassword("wrong")));
                // Changing the password with a wrong old one is denied and leaves "secret" in
                // place, as the next entry shows.
                Assert.Equal(tResultFlag.RF_AccessDenied, Flag(() => pRRU4.SetConfigPassword("wrong", "other")));
                Assert.Equal(tResultFlag.RF_NoError, Flag(() => pRRU4.EnterConfigPassword("secret")));
            }
        }

        [Fact]
        public void FirmwareUpdateKeepsItsOrderAndRebootLoadsTheDefaultSet()
        {
            StandInReader pReader;
            using (CRRU4 pRRU4 = StandIn.Connect(out pReader))
            {
                byte ubActive = 0;
                pRRU4.SetResultHandlerFirmwareUpdatePrepare((s, e) => m_enResultFlag = e);
                pRRU4.SetResultHandlerFirmwareUpdateTransmitData((s, e) => m_enResultFlag = e);
                pRRU4.SetResultHandlerFirmwareUpdateFlash((s, e) => m_enResultFlag = e);
                pRRU4.SetResultHandlerRebootSystem((s, e) => m_enResultFlag = e);
                pRRU4.SetResultHandlerActivateBuzzer((s, e) => m_enResultFlag = e);
                pRRU4.SetResultHandlerGetActiveParameterSet((s, ub) => ubActive = ub);
                // Data sent before FirmwareUpdatePrepare is out of order and rejected.
                Assert.Equal(tResultFlag.RF_FirmwareRejected, Flag(() => pRRU4.FirmwareUpdateTransmitData(new byte[] { 1, 2 })));
                Assert.Equal(tResultFlag.RF_NoError, Flag(() => pRRU4.FirmwareUpdatePrepare(4, 0x1234)));
                // Flash needs all the announced data: none has arrived here, and only two bytes by
                // the next Flash.
                Assert.Equal(tResultFlag.RF_FirmwareRejected, Flag(() => pRRU4.FirmwareUpdateFlash()));
                Assert.Equal(tResultFlag.RF_NoError, Flag(() => pRRU4.FirmwareUpdateTransmitData(new byte[] { 1, 2 })));
                Assert.Equal(tResultFlag.RF_FirmwareRejected, Flag(() => pRRU4.FirmwareUpdateFlash()));
                // The counts fit the 4 given to FirmwareUpdatePrepare: 2 + 3 = 5 bytes goes past
                // it and is refused, 2 + 2 = 4 reaches it, and only then does Flash pass.
                Assert.Equal(tResultFlag.RF_OutOfRange, Flag(() => pRRU4.FirmwareUpdateTransmitData(new byte[] { 3, 4, 5 })));
                Assert.Equal(tResultFlag.RF_NoError, Flag(() => pRRU4.FirmwareUpdateTransmitData(new byte[] { 3, 4 })));
                Assert.Equal(tResultFlag.RF_NoError, Flag(() => pRRU4.FirmwareUpdateFlash()));

                pRRU4.SetDefaultParameterSet(3);
                // After the reboot the active set is the default set 3 chosen just before, and the
                // same connection still answers the buzzer command.
                Assert.Equal(tResultFlag.RF_NoError, Flag(() => pRRU4.RebootSystem(0)));
                pRRU4.GetActiveParameterSet();
                Assert.Equal((byte)3, ubActive);
                Assert.Equal(tResultFlag.RF_NoError, Flag(() => pRRU4.ActivateBuzzer(100)));
            }
        }

        [Fact]
        public void Gen2InventoryParametersAreReadBack()
        {
            StandInReader pReader;
            using (CRRU4 pRRU4 = StandIn.Connect(out pReader))
            {
                byte[] rgubSelSessionTarget = null, rgubObserved = null, rgubMask = null;
                byte ubInitialQ = 0, ubMaxErrors = 0, ubPointer = 0;
                tOnOffFlag? enOnOff = null;
                tTagMemoryBank? enBank = null;
                tQueryXY[] rgstQueryXY = null;
                // The three bytes are gathered into one array so the round trip is checked with a
                // single Assert.Equal.
                pRRU4.SetResultHandlerGetSelSessionAndTarget((s, ub1, ub2, ub3) => rgubSelSessionTarget = new byte[] { ub1, ub2, ub3 });
                pRRU4.SetResultHandlerSetInitialQ((s, e) => m_enResultFlag = e);
                pRRU4.SetResultHandlerGetInitialQ((s, ub) => ubInitialQ = ub);
                pRRU4.SetResultHandlerGetMaxAirCommErrorCount((s, ub) => ubMaxErrors = ub);
                pRRU4.SetResultHandlerGetASyncObservedListParameters((s, ub1, ub2, ub3) => rgubObserved = new byte[] { ub1, ub2, ub3 });
                pRRU4.SetResultHandlerGetSelectFilterOnOff((s, e, ub, en) => enOnOff = en);
                pRRU4.SetResultHandlerSetSelectFilterData((s, e, ub) => m_enResultFlag = e);
                // Only bank, pointer and mask are kept; the pointer arrives as a wider value and
                // is cast to byte, which holds the 16 sent.
                pRRU4.SetResultHandlerGetSelectFilterData((s, e, ub, en, ubT, ubA, enB, udw, ubLen, rg) => { enBank = enB; ubPointer = (byte)udw; rgubMask = rg; });
                pRRU4.SetResultHandlerSetQueryXY((s, e) => m_enResultFlag = e);
                pRRU4.SetResultHandlerGetQueryXY((s, e, rg) => rgstQueryXY = rg);

                pRRU4.SetSelSessionAndTarget(1, 2, 1);
                Assert.Equal(tResultFlag.RF_NoError, Flag(() => pRRU4.SetInitialQ(7)));
                Assert.Equal(tResultFlag.RF_OutOfRange, Flag(() => pRRU4.SetInitialQ(16)));
                pRRU4.SetMaxAirCommErrorCount(9);
                pRRU4.SetASyncObservedListParameters(3, 4, 5);
                // Filter 2 is stored switched off and turned on by the next call, so
                // GetSelectFilterOnOff must report the later OOF_On.
                Assert.Equal(tResultFlag.RF_NoError, Flag(() => pRRU4.SetSelectFilterData(2, tOnOffFlag.OOF_Off, 4, 0, tTagMemoryBank.TMB_TID, 16, 12, new byte[] { 0xE2, 0x80 })));
                pRRU4.SetSelectFilterOnOff(2, tOnOffFlag.OOF_On);
                tQueryXY stQueryXY = new tQueryXY { ubAction = 1, ubSelType = 2, uwFastMask = 0x0F0F, bFlx = true, ubFlxMemBank = 1, udwFlxPointer = 32, ubFlxLength = 9, rgubFlxMask = new byte[] { 0xAB, 0x80 }, ubAckData = 3 };
                // The second entry is left at its defaults and must still be accepted; it comes
                // back with an empty mask rather than null.
                Assert.Equal(tResultFlag.RF_NoError, Flag(() => pRRU4.SetQueryXY(new tQueryXY[] { stQueryXY, new tQueryXY() })));
                // A length of 9 with a single mask byte is refused locally, while the first entry
                // above carried 9 with two bytes and was accepted.
                Assert.Equal(tReaderErrorCode.REC_WrongParameters, pRRU4.SetQueryXY(new tQueryXY[] { new tQueryXY { ubFlxLength = 9, rgubFlxMask = new byte[1] } }));

                pRRU4.GetSelSessionAndTarget();
                pRRU4.GetInitialQ();
                pRRU4.GetMaxAirCommErrorCount();
                pRRU4.GetASyncObservedListParameters();
                pRRU4.GetSelectFilterOnOff(2);
                pRRU4.GetSelectFilterData(2);
                pRRU4.GetQueryXY();
                Assert.Equal(new byte[] { 1, 2, 1 }, rgubSelSessionTarget);
                Assert.Equal(7, ubInitialQ);
                Assert.Equal(9, ubMaxErrors);
                Assert.Equal(new byte[] { 3, 4, 5 }, rgubObserved);
                Assert.Equal(tOnOffFlag.OOF_On, enOnOff);
                Assert.Equal(tTagMemoryBank.TMB_TID, enBank);
                Assert.Equal(16, ubPointer);
                Assert.Equal(new byte[] { 0xE2, 0x80 }, rgubMask);
                Assert.Equal(2, rgstQueryXY.Length);
                Assert.Equal(new byte[] { 0xAB, 0x80 }, rgstQueryXY[0].rgubFlxMask);
                Assert.Equal(0x0F0F, rgstQueryXY[0].uwFastMask);
                Assert.Empty(rgstQueryXY[1].rgubFlxMask);

                // Filter 0 asserts SL on EPC AAAA alone (filter 2 would deassert it again): with Sel
                // SL, inventories take that tag alone, and the next one agrees.
                tEPCListEntry[] rgstList = null;
                pRRU4.SetResultHandlerSyncGetEPCs((s, f, x, l) => rgstList = l);
                pReader.PlaceTag(new ushort[] { 0xAAAA });
                pReader.PlaceTag(new ushort[] { 0xBBBB });
                pRRU4.SetSelectFilterOnOff(2, tOnOffFlag.OOF_Off);
                pRRU4.SetSelSessionAndTarget(3, 2, 0);
                // In the Gen2 EPC bank the pointer 32 skips the CRC and PC words, so the 16 bits
                // from there are the first EPC word, which 0xAAAA matches and 0xBBBB does not.
                pRRU4.SetSelectFilterData(0, tOnOffFlag.OOF_On, 4, 0, tTagMemoryBank.TMB_EPC, 32, 16, new byte[] { 0xAA, 0xAA });
                pRRU4.SyncGetEPCs();
                // rgstList is replaced by each answer, so the check below reads the second
                // inventory.
                pRRU4.SyncGetEPCs();
                Assert.Equal(new ushort[] { 0xAAAA }, Assert.Single(rgstList).pEPC.GetEPC());
            }
        }
    }
}
