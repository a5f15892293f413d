// Stand-in for the native driver's port object (CPort), continued. Not the real driver.

public unsafe partial struct CPort
{
    public bool GPIOGetIOData(byte ubIOCard)
    {
        return true;
    }

    public bool GPIOSetOutput(byte ubIOCard, byte ubOutput, ushort uwTime)
    {
        return true;
    }

    public bool GPIOAddActionToActionlist(byte ubActionList, byte* pubData, uint udwDataLength)
    {
        return true;
    }

    public bool GPIOClearActionlist(byte ubActionList)
    {
        return true;
    }

    public bool GPIOAssignInputToActionlist(byte ubIOCard, byte ubInput, byte ubEdge, byte ubActionlist)
    {
        return true;
    }

    public bool GPIOGetActionlist(byte ubActionList)
    {
        return true;
    }

    public bool SetLED(byte ubLEDNumber, ushort uwTime)
    {
        return true;
    }

    public bool KRAIInitializePort(byte ubPort)
    {
        return true;
    }

    public bool KRAIGetPortInfo(byte ubPort)
    {
        return true;
    }

    public bool KRAISetLED(byte ubPort, byte ubLEDNumber, ushort uwTime)
    {
        return true;
    }

    public bool KRAIGetSwVersion()
    {
        return true;
    }

    public bool GetAntennaList()
    {
        return true;
    }

    public bool SetAntenna(byte ubPort)
    {
        return true;
    }

    public bool SelectFrequencyAndSwitchCarrierOn()
    {
        return true;
    }

    public bool SetFrequency(uint udwFrequency)
    {
        return true;
    }

    public bool GetNoiseValue()
    {
        return true;
    }

    public bool GetETSILBTReferenceNoiseValue()
    {
        return true;
    }

    public bool CarrierOnOff(tOnOffFlag enOnOffFlag)
    {
        return true;
    }

    public bool RandomModulationOnOff(tOnOffFlag enOnOffFlag)
    {
        return true;
    }

    public bool EN302208TestmodulationOnOff(tOnOffFlag enOnOffFlag)
    {
        return true;
    }

    public bool MeasureTxPower()
    {
        return true;
    }

    public bool MeasureRxPower()
    {
        return true;
    }

    public bool MeasureVSWR()
    {
        return true;
    }

    public bool ReaderCustomCommand(ushort uwCommandId, byte* pubData, uint udwDataLength)
    {
        return true;
    }

    public bool KBRPTInterProcComm(ushort uwClientId, byte* pubData, uint udwDataLength)
    {
        return true;
    }
}
