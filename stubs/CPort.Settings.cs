// Stand-in for the native driver's port object (CPort), continued: the reader's settings and
// status commands, answered from the state the StandInReader holds. Not the real driver.
using System;
using System.Collections.Generic;
using System.Text;

public unsafe partial struct CPort
{
    public bool GetCommunicationStandard()
    {
        return AnswerGet("GetCommunicationStandard", r => (byte)r.enCommunicationStandard);
    }

    public bool SetCommunicationStandard(tCommunicationStandard enCommunicationStandard)
    {
        return AnswerSet("SetCommunicationStandard", r =>
        {
            if (Array.IndexOf(StandInReader.rgenCommunicationStandards, enCommunicationStandard) < 0)
            {
                return tResultFlag.RF_OutOfRange;
            }
            r.enCommunicationStandard = enCommunicationStandard;
            return tResultFlag.RF_NoError;
        });
    }

    /// <summary>
    /// One answer: the wrapper hands it to both its GetERPPower and GetPortPower handlers.
    /// </summary>
    public bool GetERPPower(byte ubPort)
    {
        tResultFlag enResultFlag = InRange(ubPort, StandInReader.PortCount);
        return Answer(r => enResultFlag == tResultFlag.RF_NoError ? r.rgubERPPower[ubPort] : (byte)0, (p, ubERPPower) =>
            ((delegate* unmanaged[Cdecl]<tResultFlag, byte, byte, CPort*, void*, void>)p.Handler("GetERPPower"))(enResultFlag, ubPort, ubERPPower, p.pSelf, null));
    }

    /// <summary>
    /// One answer: the wrapper hands it to both its SetERPPower and SetPortPower handlers.
    /// </summary>
    public bool SetERPPower(byte ubPort, byte ubERPPower)
    {
        return AnswerSet("SetERPPower", ubPort, r => SetIfInRange(ubPort, StandInReader.PortCount, () => r.rgubERPPower[ubPort] = ubERPPower));
    }

    public bool GetCarrierFollowUpTime()
    {
        return Answer(r => r.uwCarrierFollowUpTime, (p, uwCarrierFollowUpTime) =>
            ((delegate* unmanaged[Cdecl]<ushort, CPort*, void*, void>)p.Handler("GetCarrierFollowUpTime"))(uwCarrierFollowUpTime, p.pSelf, null));
    }

    public bool SetCarrierFollowUpTime(ushort uwCarrierFollowUpTime)
    {
        return AnswerSet("SetCarrierFollowUpTime", r =>
        {
            r.uwCarrierFollowUpTime = uwCarrierFollowUpTime;
            return tResultFlag.RF_NoError;
        });
    }

    public bool GetAntennaMode()
    {
        return Answer(r => (r.enAntennaModeSync, r.enAntennaModeAsync), (p, en) =>
            ((delegate* unmanaged[Cdecl]<tAntennaMode, tAntennaMode, CPort*, void*, void>)p.Handler("GetAntennaMode"))(en.Item1, en.Item2, p.pSelf, null));
    }

    public bool SetAntennaMode(tAntennaMode enAntennaModeSync, tAntennaMode enAntennaModeAsync)
    {
        return AnswerSet("SetAntennaMode", r =>
        {
            if (!Enum.IsDefined(enAntennaModeSync) || !Enum.IsDefined(enAntennaModeAsync))
            {
                return tResultFlag.RF_ParameterError;
            }
            r.enAntennaModeSync = enAntennaModeSync;
            r.enAntennaModeAsync = enAntennaModeAsync;
            return tResultFlag.RF_NoError;
        });
    }

    public bool GetPortMultiplexSequenceAndExposureTime()
    {
        return Answer(r => r.rgstPortMultiplex, (p, rgstList) =>
        {
            stPortMultiplexAndExposureTimeListEntry* pstList = BuildList(rgstList);
            ((delegate* unmanaged[Cdecl]<stPortMultiplexAndExposureTimeListEntry*, CPort*, void*, void>)p.Handler("GetPortMultiplexSequenceAndExposureTime"))(pstList, p.pSelf, null);
            Module1.free(pstList);
        });
    }

    /// <summary>
    /// The ports in the order they are to be multiplexed; an empty sequence or a port the reader
    /// does not have is refused.
    /// </summary>
    public bool SetPortMultiplexSequenceAndExposureTime(stPortMultiplexAndExposureTimeListEntry* pstPortMultiplexAndExposureTimeList)
    {
        stPortMultiplexAndExposureTimeListEntry[] rgstList = ReadList(pstPortMultiplexAndExposureTimeList);
        return AnswerSet("SetPortMultiplexSequenceAndExposureTime", r =>
        {
            if (rgstList.Length == 0)
            {
                return tResultFlag.RF_ParameterError;
            }
            if (Array.Exists(rgstList, st => st.ubPort >= StandInReader.PortCount))
            {
                return tResultFlag.RF_OutOfRange;
            }
            r.rgstPortMultiplex = rgstList;
            return tResultFlag.RF_NoError;
        });
    }

    public bool GetCableLossAndAntennaGain(byte ubPort)
    {
        tResultFlag enResultFlag = InRange(ubPort, StandInReader.PortCount);
        return Answer(r => enResultFlag == tResultFlag.RF_NoError ? (r.rgubCableLoss[ubPort], r.rgsbAntennaGain[ubPort]) : ((byte)0, (sbyte)0), (p, st) =>
            ((delegate* unmanaged[Cdecl]<tResultFlag, byte, byte, sbyte, CPort*, void*, void>)p.Handler("GetCableLossAndAntennaGain"))(enResultFlag, ubPort, st.Item1, st.Item2, p.pSelf, null));
    }

    public bool SetCableLossAndAntennaGain(byte ubPort, byte ubCableLoss, sbyte sbAntennaGain)
    {
        return AnswerSet("SetCableLossAndAntennaGain", ubPort, r => SetIfInRange(ubPort, StandInReader.PortCount, () =>
        {
            r.rgubCableLoss[ubPort] = ubCableLoss;
            r.rgsbAntennaGain[ubPort] = sbAntennaGain;
        }));
    }

    public bool GetETSIPortChannelList(byte ubPort)
    {
        tResultFlag enResultFlag = InRange(ubPort, StandInReader.PortCount);
        return Answer(r => enResultFlag == tResultFlag.RF_NoError ? r.rgrgubETSIPortChannelList[ubPort] : new byte[0], (p, rgubChannelList) =>
        {
            fixed (byte* pubChannelList = rgubChannelList)
            {
                ((delegate* unmanaged[Cdecl]<tResultFlag, byte, byte*, byte, CPort*, void*, void>)p.Handler("GetETSIPortChannelList"))(enResultFlag, ubPort, pubChannelList, (byte)rgubChannelList.Length, p.pSelf, null);
            }
        });
    }

    public bool SetETSIPortChannelList(byte ubPort, byte* pubChannelList, byte ubChannelListLength)
    {
        byte[] rgubChannelList = Copy(pubChannelList, ubChannelListLength);
        return AnswerSet("SetETSIPortChannelList", ubPort, r => SetIfInRange(ubPort, StandInReader.PortCount, () => r.rgrgubETSIPortChannelList[ubPort] = rgubChannelList));
    }

    public bool GetETSIPortChannelSwitchingMode()
    {
        return AnswerGet("GetETSIPortChannelSwitchingMode", r => (byte)r.enETSIPortChannelSwitchingMode);
    }

    public bool SetETSIPortChannelSwitchingMode(tETSIPortChannelSwitchingMode enETSIPortChannelSwitchingMode)
    {
        return AnswerSet("SetETSIPortChannelSwitchingMode", r =>
        {
            if (!Enum.IsDefined(enETSIPortChannelSwitchingMode))
            {
                return tResultFlag.RF_ParameterError;
            }
            r.enETSIPortChannelSwitchingMode = enETSIPortChannelSwitchingMode;
            return tResultFlag.RF_NoError;
        });
    }

    public bool GetProfileList()
    {
        return Answer(r => StandInReader.rgsProfiles, (p, rgsProfiles) =>
        {
            stProfileListEntry[] rgstProfiles = new stProfileListEntry[rgsProfiles.Length];
            for (int i = 0; i < rgstProfiles.Length; i++)
            {
                stProfileListEntry stProfile = new stProfileListEntry();
                stProfile.ubProfile = (byte)i;
                CopyString(stProfile.rgcDescription, 64, rgsProfiles[i]);
                rgstProfiles[i] = stProfile;
            }
            stProfileListEntry* pstList = BuildList(rgstProfiles);
            ((delegate* unmanaged[Cdecl]<stProfileListEntry*, CPort*, void*, void>)p.Handler("GetProfileList"))(pstList, p.pSelf, null);
            Module1.free(pstList);
        });
    }

    public bool GetProfile()
    {
        return AnswerGet("GetProfile", r => r.ubProfile);
    }

    public bool SetProfile(byte ubProfile)
    {
        return AnswerSet("SetProfile", r =>
        {
            if (ubProfile >= StandInReader.rgsProfiles.Length)
            {
                return tResultFlag.RF_NoProfile;
            }
            r.ubProfile = ubProfile;
            return tResultFlag.RF_NoError;
        });
    }

    public bool GetModulationType()
    {
        return AnswerGet("GetModulationType", r => (byte)r.enModulationType);
    }

    public bool SetModulationType(tModulationType enModulationType)
    {
        return AnswerSet("SetModulationType", r =>
        {
            if (!Enum.IsDefined(enModulationType))
            {
                return tResultFlag.RF_ParameterError;
            }
            r.enModulationType = enModulationType;
            return tResultFlag.RF_NoError;
        });
    }

    public bool GetExtendedResultFlag()
    {
        return AnswerGet("GetExtendedResultFlag", r => r.ubExtendedResultFlag);
    }

    public bool SetExtendedResultFlag(byte ubExtendedResultFlag)
    {
        return AnswerSet("SetExtendedResultFlag", r =>
        {
            r.ubExtendedResultFlag = ubExtendedResultFlag;
            return tResultFlag.RF_NoError;
        });
    }

    public bool GetErrorStatus()
    {
        return Answer(r => r.udwErrorStatus, (p, udwErrorStatus) =>
            ((delegate* unmanaged[Cdecl]<uint, CPort*, void*, void>)p.Handler("GetErrorStatus"))(udwErrorStatus, p.pSelf, null));
    }

    public bool ClearErrorStatus()
    {
        return AnswerSet("ClearErrorStatus", r =>
        {
            r.udwErrorStatus = 0;
            return tResultFlag.RF_NoError;
        });
    }

    public bool GetDefaultParameterSet()
    {
        return AnswerGet("GetDefaultParameterSet", r => r.ubDefaultParameterSet);
    }

    /// <summary>
    /// The set the reader makes active when it starts.
    /// </summary>
    public bool SetDefaultParameterSet(byte ubParameterSet)
    {
        return AnswerSet("SetDefaultParameterSet", r => SetIfInRange(ubParameterSet, StandInReader.ParameterSetCount, () => r.ubDefaultParameterSet = ubParameterSet));
    }

    public bool GetActiveParameterSet()
    {
        return AnswerGet("GetActiveParameterSet", r => r.ubActiveParameterSet);
    }

    /// <summary>
    /// The values saved in that set come into use; changes not saved are dropped.
    /// </summary>
    public bool SetActiveParameterSet(byte ubParameterSet)
    {
        return AnswerSet("SetActiveParameterSet", r => SetIfInRange(ubParameterSet, StandInReader.ParameterSetCount, () => r.ActivateParameterSet(ubParameterSet)));
    }

    public bool SaveActiveParameterSet()
    {
        return AnswerSet("SaveActiveParameterSet", r =>
        {
            r.rgrgudwParameterSets[r.ubActiveParameterSet] = new Dictionary<uint, uint>(r.rgudwConfigValues);
            return tResultFlag.RF_NoError;
        });
    }

    public bool GetParameterByConfigId(uint udwConfigId)
    {
        return Answer(r => r.rgudwConfigValues.GetValueOrDefault(udwConfigId), (p, udwValue) =>
            ((delegate* unmanaged[Cdecl]<tResultFlag, uint, uint, CPort*, void*, void>)p.Handler("GetParameterByConfigId"))(tResultFlag.RF_NoError, udwConfigId, udwValue, p.pSelf, null));
    }

    public bool SetParameterByConfigId(uint udwConfigId, uint udwValue)
    {
        return Answer(r => r.rgudwConfigValues[udwConfigId] = udwValue, (p, udw) =>
            ((delegate* unmanaged[Cdecl]<tResultFlag, uint, CPort*, void*, void>)p.Handler("SetParameterByConfigId"))(tResultFlag.RF_NoError, udwConfigId, p.pSelf, null));
    }

    public bool GetIOCardHwConfig(byte ubIOCard)
    {
        tResultFlag enResultFlag = InRange(ubIOCard, StandInReader.IOCardCount);
        return Answer(r => enResultFlag == tResultFlag.RF_NoError ? (r.rgenIOCardType[ubIOCard], r.rgenIOCardService[ubIOCard], r.rgrgubIOCardHwData[ubIOCard]) : (tIOCardType.IOCT_AutoDetect, tIOCardService.IOCS_NotSpecified, null), (p, st) =>
        {
            fixed (byte* pubData = st.Item3)
            {
                ((delegate* unmanaged[Cdecl]<tResultFlag, byte, tIOCardType, tIOCardService, byte*, uint, CPort*, void*, void>)p.Handler("GetIOCardHwConfig"))(enResultFlag, ubIOCard, st.Item1, st.Item2, pubData, st.Item3 != null ? (uint)st.Item3.Length : 0, p.pSelf, null);
            }
        });
    }

    /// <summary>
    /// The card's type and service, and its configuration data as raw bytes.
    /// </summary>
    public bool SetIOCardHwConfig(byte ubIOCard, tIOCardType enIOCardType, tIOCardService enIOCardService, byte* pubData, uint udwDataLength)
    {
        byte[] rgubData = Copy(pubData, udwDataLength);
        return AnswerSet("SetIOCardHwConfig", ubIOCard, r =>
        {
            if (!Enum.IsDefined(enIOCardType) || !Enum.IsDefined(enIOCardService))
            {
                return tResultFlag.RF_ParameterError;
            }
            return SetIfInRange(ubIOCard, StandInReader.IOCardCount, () =>
            {
                r.rgenIOCardType[ubIOCard] = enIOCardType;
                r.rgenIOCardService[ubIOCard] = enIOCardService;
                r.rgrgubIOCardHwData[ubIOCard] = rgubData;
            });
        });
    }

    public bool GetIOCardProtocolConfig(byte ubIOCard)
    {
        return AnswerIOCardData("GetIOCardProtocolConfig", ubIOCard, r => r.rgrgubIOCardProtocolConfig[ubIOCard]);
    }

    public bool SetIOCardProtocolConfig(byte ubIOCard, byte* pubData, uint udwDataLength)
    {
        byte[] rgubData = Copy(pubData, udwDataLength);
        return AnswerSet("SetIOCardProtocolConfig", ubIOCard, r => SetIfInRange(ubIOCard, StandInReader.IOCardCount, () => r.rgrgubIOCardProtocolConfig[ubIOCard] = rgubData));
    }

    /// <summary>
    /// The stand-in's 9 bytes of extended info: the card's type and service, then zeros.
    /// </summary>
    public bool GetIOCardExtendedInfo(byte ubIOCard)
    {
        return AnswerIOCardData("GetIOCardExtendedInfo", ubIOCard, r => new byte[] { (byte)r.rgenIOCardType[ubIOCard], (byte)r.rgenIOCardService[ubIOCard], 0, 0, 0, 0, 0, 0, 0 });
    }

    public bool GetTime()
    {
        return Answer(r => r.Time(), (p, udwSeconds) =>
            ((delegate* unmanaged[Cdecl]<int, CPort*, void*, void>)p.Handler("GetTime"))((int)udwSeconds, p.pSelf, null));
    }

    /// <summary>
    /// The clock runs on from the time set.
    /// </summary>
    public bool SetTime(uint udwSeconds)
    {
        return AnswerSet("SetTime", r =>
        {
            r.udwTimeSet = udwSeconds;
            r.dtTimeSet = DateTime.UtcNow;
            return tResultFlag.RF_NoError;
        });
    }

    public bool GetTemperature()
    {
        return Answer(r => r.swTemperature, (p, swTemperature) =>
            ((delegate* unmanaged[Cdecl]<short, CPort*, void*, void>)p.Handler("GetTemperature"))(swTemperature, p.pSelf, null));
    }

    /// <summary>
    /// One version request, answered through both the GetSwVersion and the GetSwVersionEx
    /// handler.
    /// </summary>
    public bool GetSwVersion()
    {
        return Answer(r => r, (p, r) =>
        {
            ((delegate* unmanaged[Cdecl]<ushort, ushort, ushort, uint, CPort*, void*, void>)p.Handler("GetSwVersion"))(r.uwSwMajor, r.uwSwMinor, r.uwSwPatch, r.udwSwBuild, p.pSelf, null);
            fixed (byte* pcHash = Ansi(r.sSwHash))
            {
                ((delegate* unmanaged[Cdecl]<ushort, ushort, ushort, sbyte*, CPort*, void*, void>)p.Handler("GetSwVersionEx"))(r.uwSwMajor, r.uwSwMinor, r.uwSwPatch, (sbyte*)pcHash, p.pSelf, null);
            }
        });
    }

    /// <summary>
    /// The module list names each I/O card in use, by slot.
    /// </summary>
    public bool GetHwVersion()
    {
        return Answer(r =>
        {
            List<stModuleDescriptionListEntry> rgstModules = new List<stModuleDescriptionListEntry>();
            for (int i = 0; i < StandInReader.IOCardCount; i++)
            {
                if (r.rgenIOCardType[i] != tIOCardType.IOCT_CardNotUsed)
                {
                    stModuleDescriptionListEntry stModule = new stModuleDescriptionListEntry();
                    CopyString(stModule.rgcDescription, 64, string.Format("I/O card {0}: {1}", i, r.rgenIOCardType[i]));
                    rgstModules.Add(stModule);
                }
            }
            return (r, rgstModules.ToArray());
        }, (p, st) =>
        {
            stModuleDescriptionListEntry* pstList = BuildList(st.Item2);
            fixed (byte* pcCPUDescription = Ansi(st.Item1.sCPUDescription), pcPADescription = Ansi(st.Item1.sPADescription))
            {
                ((delegate* unmanaged[Cdecl]<sbyte*, sbyte*, stModuleDescriptionListEntry*, CPort*, void*, void>)p.Handler("GetHwVersion"))((sbyte*)pcCPUDescription, (sbyte*)pcPADescription, pstList, p.pSelf, null);
            }
            Module1.free(pstList);
        });
    }

    public bool GetDeviceSerialNumber()
    {
        return Answer(r => r, (p, r) =>
        {
            fixed (byte* pcSerialNumber = Ansi(r.sSerialNumber), pcRevision = Ansi(r.sRevision))
            {
                ((delegate* unmanaged[Cdecl]<tResultFlag, sbyte*, sbyte*, CPort*, void*, void>)p.Handler("GetDeviceSerialNumber"))(tResultFlag.RF_NoError, (sbyte*)pcSerialNumber, (sbyte*)pcRevision, p.pSelf, null);
            }
        });
    }

    public bool GetDeviceTypeNumber()
    {
        return Answer(r => r.sTypeNumber, (p, sTypeNumber) =>
        {
            fixed (byte* pcTypeNumber = Ansi(sTypeNumber))
            {
                ((delegate* unmanaged[Cdecl]<tResultFlag, sbyte*, CPort*, void*, void>)p.Handler("GetDeviceTypeNumber"))(tResultFlag.RF_NoError, (sbyte*)pcTypeNumber, p.pSelf, null);
            }
        });
    }

    /// <summary>
    /// The uptime is the time since the reader was placed or last rebooted.
    /// </summary>
    public bool GetUptimeInMilliseconds()
    {
        return Answer(r => DateTime.UtcNow - r.dtStarted, (p, tsUptime) =>
            ((delegate* unmanaged[Cdecl]<uint, CPort*, void*, void>)p.Handler("GetUptimeInMilliseconds"))((uint)tsUptime.TotalMilliseconds, p.pSelf, null));
    }

    public bool GetUptimeInSeconds()
    {
        return Answer(r => DateTime.UtcNow - r.dtStarted, (p, tsUptime) =>
            ((delegate* unmanaged[Cdecl]<tResultFlag, uint, CPort*, void*, void>)p.Handler("GetUptimeInSeconds"))(tResultFlag.RF_NoError, (uint)tsUptime.TotalSeconds, p.pSelf, null));
    }

    public bool GetLEDMode()
    {
        return Answer(r => r.enLEDMode, (p, enLEDMode) =>
            ((delegate* unmanaged[Cdecl]<tResultFlag, tLEDMode, CPort*, void*, void>)p.Handler("GetLEDMode"))(tResultFlag.RF_NoError, enLEDMode, p.pSelf, null));
    }

    public bool SetLEDMode(tLEDMode enLEDMode)
    {
        return AnswerSet("SetLEDMode", r =>
        {
            if (!Enum.IsDefined(enLEDMode))
            {
                return tResultFlag.RF_ParameterError;
            }
            r.enLEDMode = enLEDMode;
            return tResultFlag.RF_NoError;
        });
    }

    public bool GetLicenseKey()
    {
        return Answer(r => r.sLicenseKey, (p, sLicenseKey) =>
        {
            fixed (byte* pcLicenseKey = Ansi(sLicenseKey))
            {
                ((delegate* unmanaged[Cdecl]<sbyte*, CPort*, void*, void>)p.Handler("GetLicenseKey"))((sbyte*)pcLicenseKey, p.pSelf, null);
            }
        });
    }

    /// <summary>
    /// The stand-in accepts no licence key: the key the reader holds stays as it is.
    /// </summary>
    public bool SetLicenseKey(sbyte* pcLicenseKey)
    {
        return AnswerSet("SetLicenseKey", r => tResultFlag.RF_WrongLicenseKey);
    }

    public bool SetConfigPassword(sbyte* pcOldPassword, sbyte* pcNewPassword)
    {
        string sOldPassword = new string(pcOldPassword);
        string sNewPassword = new string(pcNewPassword);
        return AnswerSet("SetConfigPassword", r =>
        {
            if (sOldPassword != r.sConfigPassword)
            {
                return tResultFlag.RF_AccessDenied;
            }
            r.sConfigPassword = sNewPassword;
            return tResultFlag.RF_NoError;
        });
    }

    public bool EnterConfigPassword(sbyte* pcPassword)
    {
        string sPassword = new string(pcPassword);
        return AnswerSet("EnterConfigPassword", r => sPassword == r.sConfigPassword ? tResultFlag.RF_NoError : tResultFlag.RF_AccessDenied);
    }

    /// <summary>
    /// All sets: the whole reader back to its factory defaults. One set: its saved config values
    /// are dropped, and those in use too when it is the active set.
    /// </summary>
    public bool LoadFactoryDefaults(bool bLoadAllParameterSetsToFactoryDefault, byte ubParameterSet)
    {
        return AnswerSet("LoadFactoryDefaults", r =>
        {
            if (bLoadAllParameterSetsToFactoryDefault)
            {
                r.LoadFactoryDefaults();
                return tResultFlag.RF_NoError;
            }
            return SetIfInRange(ubParameterSet, StandInReader.ParameterSetCount, () =>
            {
                r.rgrgudwParameterSets[ubParameterSet].Clear();
                if (r.ubActiveParameterSet == ubParameterSet)
                {
                    r.ActivateParameterSet(ubParameterSet);
                }
            });
        });
    }

    /// <summary>
    /// Starts an update of that many bytes; the stand-in does not check the CRC.
    /// </summary>
    public bool FirmwareUpdatePrepare(uint udwLength, ushort uwCRC)
    {
        return AnswerSet("FirmwareUpdatePrepare", r =>
        {
            r.sqwFirmwareLength = udwLength;
            r.sqwFirmwareReceived = 0;
            return tResultFlag.RF_NoError;
        });
    }

    /// <summary>
    /// Data without a prepare first, or more than was announced, is refused.
    /// </summary>
    public bool FirmwareUpdateTransmitData(byte* pubData, uint udwDataLength)
    {
        return AnswerSet("FirmwareUpdateTransmitData", r =>
        {
            if (r.sqwFirmwareLength < 0)
            {
                return tResultFlag.RF_FirmwareRejected;
            }
            if (r.sqwFirmwareReceived + udwDataLength > r.sqwFirmwareLength)
            {
                return tResultFlag.RF_OutOfRange;
            }
            r.sqwFirmwareReceived += udwDataLength;
            return tResultFlag.RF_NoError;
        });
    }

    /// <summary>
    /// Flashes once all the data announced has come; before that it is refused.
    /// </summary>
    public bool FirmwareUpdateFlash()
    {
        return AnswerSet("FirmwareUpdateFlash", r =>
        {
            if (r.sqwFirmwareReceived == 0 || r.sqwFirmwareReceived != r.sqwFirmwareLength)
            {
                return tResultFlag.RF_FirmwareRejected;
            }
            r.sqwFirmwareLength = -1;
            r.sqwFirmwareReceived = 0;
            return tResultFlag.RF_NoError;
        });
    }

    /// <summary>
    /// The reader starts again: an update under way is dropped, the default parameter set
    /// becomes the active one and the uptime counts from 0.
    /// </summary>
    public bool RebootSystem(ushort uwData)
    {
        return AnswerSet("RebootSystem", r =>
        {
            r.sqwFirmwareLength = -1;
            r.sqwFirmwareReceived = 0;
            r.ActivateParameterSet(r.ubDefaultParameterSet);
            r.dtStarted = DateTime.UtcNow;
            return tResultFlag.RF_NoError;
        });
    }

    public bool ActivateBuzzer(ushort uwTime)
    {
        return AnswerSet("ActivateBuzzer", r =>
        {
            r.udwBuzzerTime += uwTime;
            return tResultFlag.RF_NoError;
        });
    }

    public bool GetSelSessionAndTarget()
    {
        return AnswerGet3("GetSelSessionAndTarget", r => (r.ubSel, r.ubSession, r.ubTarget));
    }

    /// <summary>
    /// Gen2 ranges: Sel 0 to 3, session 0 to 3, target 0 (A) or 1 (B).
    /// </summary>
    public bool SetSelSessionAndTarget(byte ubSel, byte ubSession, byte ubTarget)
    {
        return AnswerSet("SetSelSessionAndTarget", r =>
        {
            if (ubSel > 3 || ubSession > 3 || ubTarget > 1)
            {
                return tResultFlag.RF_OutOfRange;
            }
            r.ubSel = ubSel;
            r.ubSession = ubSession;
            r.ubTarget = ubTarget;
            return tResultFlag.RF_NoError;
        });
    }

    public bool GetInitialQ()
    {
        return AnswerGet("GetInitialQ", r => r.ubInitialQ);
    }

    /// <summary>
    /// Gen2 Q: 0 to 15.
    /// </summary>
    public bool SetInitialQ(byte ubInitialQ)
    {
        return AnswerSet("SetInitialQ", r => SetIfInRange(ubInitialQ, 16, () => r.ubInitialQ = ubInitialQ));
    }

    public bool GetMaxAirCommErrorCount()
    {
        return AnswerGet("GetMaxAirCommErrorCount", r => r.ubMaxAirCommErrorCount);
    }

    public bool SetMaxAirCommErrorCount(byte ubMaxAirCommErrorCount)
    {
        return AnswerSet("SetMaxAirCommErrorCount", r =>
        {
            r.ubMaxAirCommErrorCount = ubMaxAirCommErrorCount;
            return tResultFlag.RF_NoError;
        });
    }

    public bool GetASyncObservedListParameters()
    {
        return AnswerGet3("GetASyncObservedListParameters", r => (r.ubGlimpsedTimeoutCount, r.ubObservedThresholdCount, r.ubObservedTimeoutCount));
    }

    public bool SetASyncObservedListParameters(byte ubGlimpsedTimoutCount, byte ubObservedThresholdCount, byte ubObservedTimeoutCount)
    {
        return AnswerSet("SetASyncObservedListParameters", r =>
        {
            r.ubGlimpsedTimeoutCount = ubGlimpsedTimoutCount;
            r.ubObservedThresholdCount = ubObservedThresholdCount;
            r.ubObservedTimeoutCount = ubObservedTimeoutCount;
            return tResultFlag.RF_NoError;
        });
    }

    public bool GetSelectFilterOnOff(byte ubFilter)
    {
        tResultFlag enResultFlag = InRange(ubFilter, StandInReader.SelectFilterCount);
        return Answer(r => enResultFlag == tResultFlag.RF_NoError ? r.rgSelectFilters[ubFilter].enOnOffFlag : tOnOffFlag.OOF_Off, (p, enOnOffFlag) =>
            ((delegate* unmanaged[Cdecl]<tResultFlag, byte, tOnOffFlag, CPort*, void*, void>)p.Handler("GetSelectFilterOnOff"))(enResultFlag, ubFilter, enOnOffFlag, p.pSelf, null));
    }

    public bool SetSelectFilterOnOff(byte ubFilter, tOnOffFlag enOnOffFlag)
    {
        return AnswerSet("SetSelectFilterOnOff", ubFilter, r => SetSelectFilter(ubFilter, enOnOffFlag, r, f => { }));
    }

    public bool GetSelectFilterData(byte ubFilter)
    {
        tResultFlag enResultFlag = InRange(ubFilter, StandInReader.SelectFilterCount);
        return Answer(r => enResultFlag == tResultFlag.RF_NoError ? r.rgSelectFilters[ubFilter].Clone() : new StandInReader.SelectFilter(), (p, f) =>
        {
            fixed (byte* pubMask = f.rgubMask)
            {
                ((delegate* unmanaged[Cdecl]<tResultFlag, byte, tOnOffFlag, byte, byte, tTagMemoryBank, uint, byte, byte*, CPort*, void*, void>)p.Handler("GetSelectFilterData"))(enResultFlag, ubFilter, f.enOnOffFlag, f.ubTarget, f.ubAction, (tTagMemoryBank)f.ubTagMemoryBank, f.udwBitPointer, f.ubMaskBitLength, pubMask, p.pSelf, null);
            }
        });
    }

    /// <summary>
    /// Gen2 Select: target 0 to 7, action 0 to 7, memory bank 0 to 3; the mask holds the bytes
    /// its bit length needs.
    /// </summary>
    public bool SetSelectFilterData(byte ubFilter, tOnOffFlag enOnOffFlag, byte ubTarget, byte ubAction, byte ubTagMemoryBank, uint udwBitPointer, byte ubMaskBitLength, byte* pubMask)
    {
        byte[] rgubMask = Copy(pubMask, (uint)(ubMaskBitLength + 7) / 8);
        return AnswerSet("SetSelectFilterData", ubFilter, r =>
        {
            if (ubTarget > 7 || ubAction > 7 || ubTagMemoryBank > 3)
            {
                return tResultFlag.RF_OutOfRange;
            }
            return SetSelectFilter(ubFilter, enOnOffFlag, r, f =>
            {
                f.ubTarget = ubTarget;
                f.ubAction = ubAction;
                f.ubTagMemoryBank = ubTagMemoryBank;
                f.udwBitPointer = udwBitPointer;
                f.ubMaskBitLength = ubMaskBitLength;
                f.rgubMask = rgubMask;
            });
        });
    }

    public bool GetQueryXY()
    {
        return Answer(r => r.rgstQueryXY, (p, rgstQueryXY) =>
        {
            stQueryXY* pstList = BuildList(rgstQueryXY);
            ((delegate* unmanaged[Cdecl]<tResultFlag, stQueryXY*, CPort*, void*, void>)p.Handler("GetQueryXY"))(tResultFlag.RF_NoError, pstList, p.pSelf, null);
            Module1.free(pstList);
        });
    }

    public bool SetQueryXY(stQueryXY* pstQueryXY)
    {
        stQueryXY[] rgstQueryXY = ReadList(pstQueryXY);
        return AnswerSet("SetQueryXY", r =>
        {
            r.rgstQueryXY = rgstQueryXY;
            return tResultFlag.RF_NoError;
        });
    }

    public bool GetCommunicationStandardList()
    {
        return Answer(r => StandInReader.rgenCommunicationStandards, (p, rgenList) =>
        {
            fixed (tCommunicationStandard* pCommunicationStandardList = rgenList)
            {
                ((delegate* unmanaged[Cdecl]<tResultFlag, tCommunicationStandard*, byte, CPort*, void*, void>)p.Handler("GetCommunicationStandardList"))(tResultFlag.RF_NoError, pCommunicationStandardList, (byte)rgenList.Length, p.pSelf, null);
            }
        });
    }

    /// <summary>
    /// Computes what to answer from the reader's state, under its lock, then answers it through
    /// pfnAnswer, outside the lock. True when the command could not be sent.
    /// </summary>
    bool Answer<T>(Func<StandInReader, T> pfnCompute, Action<StandInPort, T> pfnAnswer)
    {
        StandInPort pPort = Port;
        if (!pPort.Answers)
        {
            return true;
        }
        T value;
        lock (pPort.Reader.csState)
        {
            value = pfnCompute(pPort.Reader);
        }
        pfnAnswer(pPort, value);
        return false;
    }

    /// <summary>
    /// A Set command: pfnSet changes the reader's state and gives the result flag to answer.
    /// </summary>
    bool AnswerSet(string sName, Func<StandInReader, tResultFlag> pfnSet)
    {
        return Answer(pfnSet, (p, enResultFlag) => ((delegate* unmanaged[Cdecl]<tResultFlag, CPort*, void*, void>)p.Handler(sName))(enResultFlag, p.pSelf, null));
    }

    /// <summary>
    /// The same for a Set command whose answer gives back the port, card or filter it names.
    /// </summary>
    bool AnswerSet(string sName, byte ubNumber, Func<StandInReader, tResultFlag> pfnSet)
    {
        return Answer(pfnSet, (p, enResultFlag) => ((delegate* unmanaged[Cdecl]<tResultFlag, byte, CPort*, void*, void>)p.Handler(sName))(enResultFlag, ubNumber, p.pSelf, null));
    }

    /// <summary>
    /// A Get command whose answer is one byte (or a byte-sized enum) without result flag.
    /// </summary>
    bool AnswerGet(string sName, Func<StandInReader, byte> pfnGet)
    {
        return Answer(pfnGet, (p, ubValue) => ((delegate* unmanaged[Cdecl]<byte, CPort*, void*, void>)p.Handler(sName))(ubValue, p.pSelf, null));
    }

    /// <summary>
    /// The same for an answer of three bytes.
    /// </summary>
    bool AnswerGet3(string sName, Func<StandInReader, (byte, byte, byte)> pfnGet)
    {
        return Answer(pfnGet, (p, ubValues) => ((delegate* unmanaged[Cdecl]<byte, byte, byte, CPort*, void*, void>)p.Handler(sName))(ubValues.Item1, ubValues.Item2, ubValues.Item3, p.pSelf, null));
    }

    /// <summary>
    /// Answers the data bytes of an I/O card; a card the reader does not have answers
    /// RF_OutOfRange and no data.
    /// </summary>
    bool AnswerIOCardData(string sName, byte ubIOCard, Func<StandInReader, byte[]> pfnGet)
    {
        tResultFlag enResultFlag = InRange(ubIOCard, StandInReader.IOCardCount);
        return Answer(r => enResultFlag == tResultFlag.RF_NoError ? pfnGet(r) : null, (p, rgubData) =>
        {
            fixed (byte* pubData = rgubData)
            {
                ((delegate* unmanaged[Cdecl]<tResultFlag, byte, byte*, uint, CPort*, void*, void>)p.Handler(sName))(enResultFlag, ubIOCard, pubData, rgubData != null ? (uint)rgubData.Length : 0, p.pSelf, null);
            }
        });
    }

    static tResultFlag InRange(byte ubNumber, int nCount)
    {
        return ubNumber < nCount ? tResultFlag.RF_NoError : tResultFlag.RF_OutOfRange;
    }

    /// <summary>
    /// Sets what pfnSet sets when the number is in range.
    /// </summary>
    static tResultFlag SetIfInRange(byte ubNumber, int nCount, Action pfnSet)
    {
        tResultFlag enResultFlag = InRange(ubNumber, nCount);
        if (enResultFlag == tResultFlag.RF_NoError)
        {
            pfnSet();
        }
        return enResultFlag;
    }

    static tResultFlag SetSelectFilter(byte ubFilter, tOnOffFlag enOnOffFlag, StandInReader pReader, Action<StandInReader.SelectFilter> pfnSet)
    {
        if (!Enum.IsDefined(enOnOffFlag))
        {
            return tResultFlag.RF_ParameterError;
        }
        return SetIfInRange(ubFilter, StandInReader.SelectFilterCount, () =>
        {
            StandInReader.SelectFilter pFilter = pReader.rgSelectFilters[ubFilter];
            pFilter.enOnOffFlag = enOnOffFlag;
            pfnSet(pFilter);
        });
    }

    static byte[] Copy(byte* pubData, uint udwDataLength)
    {
        return pubData != null ? new ReadOnlySpan<byte>(pubData, (int)udwDataLength).ToArray() : new byte[0];
    }

    /// <summary>
    /// A zero-terminated ANSI copy of the string.
    /// </summary>
    static byte[] Ansi(string s)
    {
        return Encoding.ASCII.GetBytes(s + "\0");
    }

    static void CopyString(sbyte* pcDestination, int nSize, string s)
    {
        byte[] rgub = Encoding.ASCII.GetBytes(s);
        int n = Math.Min(rgub.Length, nSize - 1);
        for (int i = 0; i < n; i++)
        {
            pcDestination[i] = (sbyte)rgub[i];
        }
        pcDestination[n] = 0;
    }

    /// <summary>
    /// Builds a native list of the entries in one malloc'd block (freed with Module1.free), each
    /// linked to the next through its first field, pNext. An empty list is null.
    /// </summary>
    static T* BuildList<T>(T[] rgst) where T : unmanaged
    {
        if (rgst.Length == 0)
        {
            return null;
        }
        T* pst = (T*)Module1.malloc(rgst.Length * sizeof(T));
        for (int i = 0; i < rgst.Length; i++)
        {
            pst[i] = rgst[i];
            *(T**)(pst + i) = i + 1 < rgst.Length ? pst + i + 1 : null;
        }
        return pst;
    }

    /// <summary>
    /// Copies a native list linked through its first field, pNext, into an array.
    /// </summary>
    static T[] ReadList<T>(T* pst) where T : unmanaged
    {
        List<T> rgst = new List<T>();
        for (T* p = pst; p != null; p = *(T**)p)
        {
            T st = *p;
            *(T**)&st = null;
            rgst.Add(st);
        }
        return rgst.ToArray();
    }
}
