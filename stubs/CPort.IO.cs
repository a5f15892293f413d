// Stand-in for the native driver's port object (CPort), continued. Not the real driver.
using System;

public unsafe partial struct CPort
{
    /// <summary>
    /// Answers a handler that takes a result flag and one byte (a card, list, LED or port number).
    /// </summary>
    static void AnswerIO(StandInPort pPort, string sName, tResultFlag enResultFlag, byte ubNumber)
    {
        ((delegate* unmanaged[Cdecl]<tResultFlag, byte, CPort*, void*, void>)pPort.Handler(sName))(enResultFlag, ubNumber, pPort.pSelf, null);
    }

    /// <summary>
    /// Answers a handler that takes a result flag only.
    /// </summary>
    static void AnswerIO(StandInPort pPort, string sName, tResultFlag enResultFlag)
    {
        ((delegate* unmanaged[Cdecl]<tResultFlag, CPort*, void*, void>)pPort.Handler(sName))(enResultFlag, pPort.pSelf, null);
    }

    /// <summary>
    /// Answers a measurement handler, which takes the value only.
    /// </summary>
    static void AnswerIO(StandInPort pPort, string sName, float fValue)
    {
        ((delegate* unmanaged[Cdecl]<float, CPort*, void*, void>)pPort.Handler(sName))(fValue, pPort.pSelf, null);
    }

    public bool GPIOGetIOData(byte ubIOCard)
    {
        StandInPort pPort = Port;
        if (!pPort.Answers)
        {
            return true;
        }
        DateTime[] rgdtOutputOff = pPort.Reader.Outputs(ubIOCard);
        tResultFlag enResultFlag = rgdtOutputOff != null ? tResultFlag.RF_NoError : tResultFlag.RF_OutOfRange;
        ushort uwInputs = rgdtOutputOff != null ? pPort.Reader.rguwInputs[ubIOCard] : (ushort)0;
        ushort uwOutputs = rgdtOutputOff != null ? pPort.Reader.SwitchedOn(rgdtOutputOff) : (ushort)0;
        ((delegate* unmanaged[Cdecl]<tResultFlag, byte, ushort, ushort, ushort, ushort, ushort, CPort*, void*, void>)pPort.Handler("GPIOGetIOData"))(enResultFlag, ubIOCard, uwInputs, uwInputs, uwInputs, uwOutputs, uwOutputs, pPort.pSelf, null);
        return false;
    }

    /// <summary>
    /// Switches output ubOutput of the card on for uwTime ms (0: off).
    /// </summary>
    public bool GPIOSetOutput(byte ubIOCard, byte ubOutput, ushort uwTime)
    {
        StandInPort pPort = Port;
        if (!pPort.Answers)
        {
            return true;
        }
        DateTime[] rgdtOutputOff = pPort.Reader.Outputs(ubIOCard);
        tResultFlag enResultFlag = rgdtOutputOff != null ? pPort.Reader.SwitchOn(rgdtOutputOff, ubOutput, uwTime) : tResultFlag.RF_OutOfRange;
        ((delegate* unmanaged[Cdecl]<tResultFlag, byte, byte, CPort*, void*, void>)pPort.Handler("GPIOSetOutput"))(enResultFlag, ubIOCard, ubOutput, pPort.pSelf, null);
        return false;
    }

    /// <summary>
    /// Appends the action command in pubData to the action list as one action.
    /// </summary>
    public bool GPIOAddActionToActionlist(byte ubActionList, byte* pubData, uint udwDataLength)
    {
        StandInPort pPort = Port;
        if (!pPort.Answers)
        {
            return true;
        }
        AnswerIO(pPort, "GPIOAddActionToActionlist", pPort.Reader.AddActionToActionlist(ubActionList, new ReadOnlySpan<byte>(pubData, (int)udwDataLength).ToArray()), ubActionList);
        return false;
    }

    /// <summary>
    /// Replaces the action list with the actions in pubActions, 9 bytes each, the first the
    /// action's length.
    /// </summary>
    public bool GPIOSetActionlist(byte ubActionList, byte* pubActions, uint udwActionsLength)
    {
        StandInPort pPort = Port;
        if (!pPort.Answers)
        {
            return true;
        }
        AnswerIO(pPort, "GPIOSetActionlist", pPort.Reader.SetActionlist(ubActionList, new ReadOnlySpan<byte>(pubActions, (int)udwActionsLength).ToArray()), ubActionList);
        return false;
    }

    public bool GPIOClearActionlist(byte ubActionList)
    {
        StandInPort pPort = Port;
        if (!pPort.Answers)
        {
            return true;
        }
        pPort.Reader.ClearActionlist(ubActionList);
        AnswerIO(pPort, "GPIOClearActionlist", tResultFlag.RF_NoError, ubActionList);
        return false;
    }

    public bool GPIOAssignInputToActionlist(byte ubIOCard, byte ubInput, byte ubEdge, byte ubActionlist)
    {
        StandInPort pPort = Port;
        if (!pPort.Answers)
        {
            return true;
        }
        tResultFlag enResultFlag = pPort.Reader.AssignInputToActionlist(ubIOCard, ubInput, ubEdge, ubActionlist);
        ((delegate* unmanaged[Cdecl]<tResultFlag, byte, byte, byte, CPort*, void*, void>)pPort.Handler("GPIOAssignInputToActionlist"))(enResultFlag, ubIOCard, ubInput, ubEdge, pPort.pSelf, null);
        return false;
    }

    /// <summary>
    /// Answers the actions of the list as flat bytes, 9 per action.
    /// </summary>
    public bool GPIOGetActionlist(byte ubActionList)
    {
        StandInPort pPort = Port;
        if (!pPort.Answers)
        {
            return true;
        }
        byte[] rgubActions = pPort.Reader.Actionlist(ubActionList);
        fixed (byte* pubActions = rgubActions)
        {
            ((delegate* unmanaged[Cdecl]<tResultFlag, byte, uint, byte*, CPort*, void*, void>)pPort.Handler("GPIOGetActionlist"))(tResultFlag.RF_NoError, ubActionList, (uint)rgubActions.Length, pubActions, pPort.pSelf, null);
        }
        return false;
    }

    /// <summary>
    /// Lights LED ubLEDNumber of the reader for uwTime ms (0: off).
    /// </summary>
    public bool SetLED(byte ubLEDNumber, ushort uwTime)
    {
        StandInPort pPort = Port;
        if (!pPort.Answers)
        {
            return true;
        }
        AnswerIO(pPort, "SetLED", pPort.Reader.SwitchOn(pPort.Reader.rgdtLEDOff, ubLEDNumber, uwTime), ubLEDNumber);
        return false;
    }

    public bool KRAIInitializePort(byte ubPort)
    {
        StandInPort pPort = Port;
        if (!pPort.Answers)
        {
            return true;
        }
        StandInReader.AntennaModule pModule;
        AnswerIO(pPort, "KRAIInitializePort", pPort.Reader.FindAntennaModule(ubPort, true, out pModule), ubPort);
        return false;
    }

    public bool KRAIGetPortInfo(byte ubPort)
    {
        StandInPort pPort = Port;
        if (!pPort.Answers)
        {
            return true;
        }
        StandInReader.AntennaModule pModule;
        tResultFlag enResultFlag = pPort.Reader.FindAntennaModule(ubPort, false, out pModule);
        ((delegate* unmanaged[Cdecl]<tResultFlag, byte, ushort, byte, CPort*, void*, void>)pPort.Handler("KRAIGetPortInfo"))(enResultFlag, ubPort, pModule != null ? pModule.uwAntennaId : (ushort)0, pModule != null ? pModule.ubAntennaCount : (byte)0, pPort.pSelf, null);
        return false;
    }

    /// <summary>
    /// Lights LED ubLEDNumber of the antenna module at the port for uwTime ms (0: off).
    /// </summary>
    public bool KRAISetLED(byte ubPort, byte ubLEDNumber, ushort uwTime)
    {
        StandInPort pPort = Port;
        if (!pPort.Answers)
        {
            return true;
        }
        StandInReader.AntennaModule pModule;
        tResultFlag enResultFlag = pPort.Reader.FindAntennaModule(ubPort, false, out pModule);
        if (pModule != null)
        {
            enResultFlag = pPort.Reader.SwitchOn(pModule.rgdtLEDOff, ubLEDNumber, uwTime);
        }
        ((delegate* unmanaged[Cdecl]<tResultFlag, byte, byte, CPort*, void*, void>)pPort.Handler("KRAISetLED"))(enResultFlag, ubPort, ubLEDNumber, pPort.pSelf, null);
        return false;
    }

    public bool KRAIGetSwVersion()
    {
        StandInPort pPort = Port;
        if (!pPort.Answers)
        {
            return true;
        }
        Version pVersion = StandInReader.AntennaModuleSwVersion;
        ((delegate* unmanaged[Cdecl]<tResultFlag, ushort, ushort, ushort, uint, CPort*, void*, void>)pPort.Handler("KRAIGetSwVersion"))(tResultFlag.RF_NoError, (ushort)pVersion.Major, (ushort)pVersion.Minor, (ushort)pVersion.Build, (uint)pVersion.Revision, pPort.pSelf, null);
        return false;
    }

    /// <summary>
    /// Answers the ports the reader has, as a bit mask.
    /// </summary>
    public bool GetAntennaList()
    {
        StandInPort pPort = Port;
        if (!pPort.Answers)
        {
            return true;
        }
        ((delegate* unmanaged[Cdecl]<byte, CPort*, void*, void>)pPort.Handler("GetAntennaList"))((byte)((1 << StandInReader.PortCount) - 1), pPort.pSelf, null);
        return false;
    }

    public bool SetAntenna(byte ubPort)
    {
        StandInPort pPort = Port;
        if (!pPort.Answers)
        {
            return true;
        }
        AnswerIO(pPort, "SetAntenna", pPort.Reader.SetAntenna(ubPort));
        return false;
    }

    /// <summary>
    /// Switches the carrier on at the frequency set and answers it with the channel time.
    /// </summary>
    public bool SelectFrequencyAndSwitchCarrierOn()
    {
        StandInPort pPort = Port;
        if (!pPort.Answers)
        {
            return true;
        }
        tResultFlag enResultFlag = pPort.Reader.SwitchCarrier(tOnOffFlag.OOF_On);
        ((delegate* unmanaged[Cdecl]<tResultFlag, uint, ushort, CPort*, void*, void>)pPort.Handler("SelectFrequencyAndSwitchCarrierOn"))(enResultFlag, pPort.Reader.udwFrequency, StandInReader.ChannelTime, pPort.pSelf, null);
        return false;
    }

    public bool SetFrequency(uint udwFrequency)
    {
        StandInPort pPort = Port;
        if (!pPort.Answers)
        {
            return true;
        }
        AnswerIO(pPort, "SetFrequency", pPort.Reader.SetFrequency(udwFrequency));
        return false;
    }

    /// <summary>
    /// Answers the noise at the antennas: its level in dBm and, as the noise value, that level's
    /// dB below 1 mW.
    /// </summary>
    public bool GetNoiseValue()
    {
        StandInPort pPort = Port;
        if (!pPort.Answers)
        {
            return true;
        }
        short swNoiseLevel = pPort.Reader.swNoiseLevel;
        ((delegate* unmanaged[Cdecl]<tResultFlag, byte, short, CPort*, void*, void>)pPort.Handler("GetNoiseValue"))(tResultFlag.RF_NoError, (byte)Math.Clamp(-swNoiseLevel, 0, 255), swNoiseLevel, pPort.pSelf, null);
        return false;
    }

    public bool GetETSILBTReferenceNoiseValue()
    {
        StandInPort pPort = Port;
        if (!pPort.Answers)
        {
            return true;
        }
        ((delegate* unmanaged[Cdecl]<byte, CPort*, void*, void>)pPort.Handler("GetETSILBTReferenceNoiseValue"))(pPort.Reader.ubETSILBTReferenceNoiseValue, pPort.pSelf, null);
        return false;
    }

    public bool CarrierOnOff(tOnOffFlag enOnOffFlag)
    {
        StandInPort pPort = Port;
        if (!pPort.Answers)
        {
            return true;
        }
        AnswerIO(pPort, "CarrierOnOff", pPort.Reader.SwitchCarrier(enOnOffFlag));
        return false;
    }

    public bool RandomModulationOnOff(tOnOffFlag enOnOffFlag)
    {
        StandInPort pPort = Port;
        if (!pPort.Answers)
        {
            return true;
        }
        AnswerIO(pPort, "RandomModulationOnOff", pPort.Reader.SwitchModulation(ref pPort.Reader.bRandomModulation, enOnOffFlag));
        return false;
    }

    public bool EN302208TestmodulationOnOff(tOnOffFlag enOnOffFlag)
    {
        StandInPort pPort = Port;
        if (!pPort.Answers)
        {
            return true;
        }
        AnswerIO(pPort, "EN302208TestmodulationOnOff", pPort.Reader.SwitchModulation(ref pPort.Reader.bTestModulation, enOnOffFlag));
        return false;
    }

    public bool MeasureTxPower()
    {
        StandInPort pPort = Port;
        if (!pPort.Answers)
        {
            return true;
        }
        AnswerIO(pPort, "MeasureTxPower", pPort.Reader.Measure()[0]);
        return false;
    }

    public bool MeasureRxPower()
    {
        StandInPort pPort = Port;
        if (!pPort.Answers)
        {
            return true;
        }
        AnswerIO(pPort, "MeasureRxPower", pPort.Reader.Measure()[2]);
        return false;
    }

    public bool MeasureVSWR()
    {
        StandInPort pPort = Port;
        if (!pPort.Answers)
        {
            return true;
        }
        AnswerIO(pPort, "MeasureVSWR", pPort.Reader.Measure()[1]);
        return false;
    }

    /// <summary>
    /// The stand-in reader knows no custom commands: it answers each with the request's id with
    /// the answer bit (0x8000) set and the data it was given.
    /// </summary>
    public bool ReaderCustomCommand(ushort uwCommandId, byte* pubData, uint udwDataLength)
    {
        StandInPort pPort = Port;
        if (!pPort.Answers)
        {
            return true;
        }
        ((delegate* unmanaged[Cdecl]<ushort, byte*, uint, CPort*, void*, void>)pPort.Handler("ReaderCustomCommand"))((ushort)(uwCommandId | 0x8000), pubData, udwDataLength, pPort.pSelf, null);
        return false;
    }

    /// <summary>
    /// The client process of the stand-in reader gives back the data it was sent.
    /// </summary>
    public bool KBRPTInterProcComm(ushort uwClientId, byte* pubData, uint udwDataLength)
    {
        StandInPort pPort = Port;
        if (!pPort.Answers)
        {
            return true;
        }
        ((delegate* unmanaged[Cdecl]<tResultFlag, ushort, byte*, uint, CPort*, void*, void>)pPort.Handler("KBRPTInterProcComm"))(tResultFlag.RF_NoError, uwClientId, pubData, udwDataLength, pPort.pSelf, null);
        return false;
    }
}
