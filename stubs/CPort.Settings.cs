// Stand-in for the native driver's port object (CPort), continued. Not the real driver.

public unsafe partial struct CPort
{
    public bool GetCommunicationStandard()
    {
        return true;
    }

    public bool SetCommunicationStandard(tCommunicationStandard enCommunicationStandard)
    {
        return true;
    }

    public bool GetERPPower(byte ubPort)
    {
        return true;
    }

    public bool SetERPPower(byte ubPort, byte ubERPPower)
    {
        return true;
    }

    public bool GetCarrierFollowUpTime()
    {
        return true;
    }

    public bool SetCarrierFollowUpTime(ushort uwCarrierFollowUpTime)
    {
        return true;
    }

    public bool GetAntennaMode()
    {
        return true;
    }

    public bool SetAntennaMode(tAntennaMode enAntennaModeSync, tAntennaMode enAntennaModeAsync)
    {
        return true;
    }

    public bool GetPortMultiplexSequenceAndExposureTime()
    {
        return true;
    }

    public bool GetCableLossAndAntennaGain(byte ubPort)
    {
        return true;
    }

    public bool SetCableLossAndAntennaGain(byte ubPort, byte ubCableLoss, sbyte sbAntennaGain)
    {
        return true;
    }

    public bool GetETSIPortChannelList(byte ubPort)
    {
        return true;
    }

    public bool SetETSIPortChannelList(byte ubPort, byte* pubChannelList, byte ubChannelListLength)
    {
        return true;
    }

    public bool GetETSIPortChannelSwitchingMode()
    {
        return true;
    }

    public bool SetETSIPortChannelSwitchingMode(tETSIPortChannelSwitchingMode enETSIPortChannelSwitchingMode)
    {
        return true;
    }

    public bool GetProfileList()
    {
        return true;
    }

    public bool GetProfile()
    {
        return true;
    }

    public bool SetProfile(byte ubProfile)
    {
        return true;
    }

    public bool GetModulationType()
    {
        return true;
    }

    public bool SetModulationType(tModulationType enModulationType)
    {
        return true;
    }

    public bool GetExtendedResultFlag()
    {
        return true;
    }

    public bool SetExtendedResultFlag(byte ubExtendedResultFlag)
    {
        return true;
    }

    public bool GetErrorStatus()
    {
        return true;
    }

    public bool ClearErrorStatus()
    {
        return true;
    }

    public bool GetDefaultParameterSet()
    {
        return true;
    }

    public bool SetDefaultParameterSet(byte ubParameterSet)
    {
        return true;
    }

    public bool GetActiveParameterSet()
    {
        return true;
    }

    public bool SetActiveParameterSet(byte ubParameterSet)
    {
        return true;
    }

    public bool SaveActiveParameterSet()
    {
        return true;
    }

    public bool GetParameterByConfigId(uint udwConfigId)
    {
        return true;
    }

    public bool SetParameterByConfigId(uint udwConfigId, uint udwValue)
    {
        return true;
    }

    public bool GetIOCardHwConfig(byte ubIOCard)
    {
        return true;
    }

    public bool GetIOCardProtocolConfig(byte ubIOCard)
    {
        return true;
    }

    public bool SetIOCardProtocolConfig(byte ubIOCard, byte* pubData, uint udwDataLength)
    {
        return true;
    }

    public bool GetIOCardExtendedInfo(byte ubIOCard)
    {
        return true;
    }

    public bool GetTime()
    {
        return true;
    }

    public bool SetTime(uint udwSeconds)
    {
        return true;
    }

    public bool GetTemperature()
    {
        return true;
    }

    public bool GetSwVersion()
    {
        return true;
    }

    public bool GetHwVersion()
    {
        return true;
    }

    public bool GetDeviceSerialNumber()
    {
        return true;
    }

    public bool GetDeviceTypeNumber()
    {
        return true;
    }

    public bool GetUptimeInMilliseconds()
    {
        return true;
    }

    public bool GetUptimeInSeconds()
    {
        return true;
    }

    public bool GetLEDMode()
    {
        return true;
    }

    public bool SetLEDMode(tLEDMode enLEDMode)
    {
        return true;
    }

    public bool GetLicenseKey()
    {
        return true;
    }

    public bool SetLicenseKey(sbyte* pcLicenseKey)
    {
        return true;
    }

    public bool SetConfigPassword(sbyte* pcOldPassword, sbyte* pcNewPassword)
    {
        return true;
    }

    public bool EnterConfigPassword(sbyte* pcPassword)
    {
        return true;
    }

    public bool LoadFactoryDefaults(bool bLoadAllParameterSetsToFactoryDefault, byte ubParameterSet)
    {
        return true;
    }

    public bool FirmwareUpdatePrepare(uint udwLength, ushort uwCRC)
    {
        return true;
    }

    public bool FirmwareUpdateTransmitData(byte* pubData, uint udwDataLength)
    {
        return true;
    }

    public bool FirmwareUpdateFlash()
    {
        return true;
    }

    public bool RebootSystem(ushort uwData)
    {
        return true;
    }

    public bool ActivateBuzzer(ushort uwTime)
    {
        return true;
    }

    public bool GetSelSessionAndTarget()
    {
        return true;
    }

    public bool SetSelSessionAndTarget(byte ubSel, byte ubSession, byte ubTarget)
    {
        return true;
    }

    public bool GetInitialQ()
    {
        return true;
    }

    public bool SetInitialQ(byte ubInitialQ)
    {
        return true;
    }

    public bool GetMaxAirCommErrorCount()
    {
        return true;
    }

    public bool SetMaxAirCommErrorCount(byte ubMaxAirCommErrorCount)
    {
        return true;
    }

    public bool GetASyncObservedListParameters()
    {
        return true;
    }

    public bool SetASyncObservedListParameters(byte ubGlimpsedTimoutCount, byte ubObservedThresholdCount, byte ubObservedTimeoutCount)
    {
        return true;
    }

    public bool GetSelectFilterOnOff(byte ubFilter)
    {
        return true;
    }

    public bool SetSelectFilterOnOff(byte ubFilter, tOnOffFlag enOnOffFlag)
    {
        return true;
    }

    public bool GetSelectFilterData(byte ubFilter)
    {
        return true;
    }

    public bool SetSelectFilterData(byte ubFilter, tOnOffFlag enOnOffFlag, byte ubTarget, byte ubAction, byte ubTagMemoryBank, uint udwBitPointer, byte ubMaskBitLength, byte* pubMask)
    {
        return true;
    }

    public bool GetQueryXY()
    {
        return true;
    }

    public bool GetCommunicationStandardList()
    {
        return true;
    }
}
