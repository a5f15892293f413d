// Stand-in for the reader device, continued: its I/O cards (inputs, outputs, action lists), its
// LEDs, the antenna modules at its ports, its carrier and RF measurements, and the messages and
// dropped connections a test or the example makes it send. Not the real device.
using System;
using System.Collections.Generic;

public sealed partial class StandInReader
{
    /// <summary>
    /// The I/O cards the reader has (IOCardCount, 0: the main board) have IOLineCount inputs
    /// and outputs each; LEDCount LEDs on the reader and on each antenna module.
    /// </summary>
    public const byte IOLineCount = 16;
    public const byte LEDCount = 8;

    /// <summary>
    /// An action list holds up to ActionCount actions of ActionLength bytes each: the length of
    /// the action command (1 to ActionLength - 1), the command, zeros.
    /// </summary>
    const int ActionLength = 9;
    const int ActionCount = 255;

    /// <summary>
    /// The signals at the inputs of each I/O card (bit n: input n), as a test or the example
    /// sets them.
    /// </summary>
    public readonly ushort[] rguwInputs = new ushort[IOCardCount];

    /// <summary>
    /// When each output of each I/O card and each LED of the reader switches off again.
    /// </summary>
    readonly DateTime[][] rgrgdtOutputOff = Array.ConvertAll(new int[IOCardCount], n => new DateTime[IOLineCount]);
    public readonly DateTime[] rgdtLEDOff = new DateTime[LEDCount];

    /// <summary>
    /// The actions of each action list, one after another (null: none), and the action list
    /// each input edge (card, input, edge) is assigned to.
    /// </summary>
    readonly byte[][] rgrgubActionlists = new byte[256][];
    readonly Dictionary<int, byte> rgubInputActionlists = new Dictionary<int, byte>();

    /// <summary>
    /// An antenna module at a port: its antenna id and count, whether KRAIInitializePort has
    /// found it, and when each of its LEDs switches off again.
    /// </summary>
    public sealed class AntennaModule
    {
        public readonly ushort uwAntennaId;
        public readonly byte ubAntennaCount;
        public bool bInitialized;
        public readonly DateTime[] rgdtLEDOff = new DateTime[LEDCount];

        internal AntennaModule(ushort uwAntennaId, byte ubAntennaCount)
        {
            this.uwAntennaId = uwAntennaId;
            this.ubAntennaCount = ubAntennaCount;
        }
    }

    readonly AntennaModule[] rgAntennaModules = new AntennaModule[PortCount];

    /// <summary>
    /// The software version of the reader's antenna module interface.
    /// </summary>
    public static readonly Version AntennaModuleSwVersion = new Version(1, 0, 0, 1);

    /// <summary>
    /// Carrier and test modulations; the modulations need the carrier.
    /// </summary>
    public bool bCarrierOn;
    public bool bRandomModulation;
    public bool bTestModulation;

    /// <summary>
    /// What the reader measures: the noise at its antennas in dBm, its ETSI LBT reference noise
    /// value, and the VSWR of the antenna at each port.
    /// </summary>
    public short swNoiseLevel = -90;
    public byte ubETSILBTReferenceNoiseValue = 100;
    public readonly float[] rgfVSWR = { 1.2f, 1.2f, 1.2f, 1.2f };

    /// <summary>
    /// How long, in ms, the reader may keep the carrier on a channel it selected.
    /// </summary>
    public const ushort ChannelTime = 4000;

    /// <summary>
    /// Places an antenna module at the port given (replacing one there); KRAIInitializePort finds it.
    /// </summary>
    public AntennaModule PlaceAntennaModule(byte ubPort, ushort uwAntennaId, byte ubAntennaCount)
    {
        AntennaModule pModule = new AntennaModule(uwAntennaId, ubAntennaCount);
        lock (csState)
        {
            rgAntennaModules[ubPort] = pModule;
        }
        return pModule;
    }

    /// <summary>
    /// Switches output or LED number ubNumber on for uwTime ms (0: off).
    /// </summary>
    internal tResultFlag SwitchOn(DateTime[] rgdtOff, byte ubNumber, ushort uwTime)
    {
        if (ubNumber >= rgdtOff.Length)
        {
            return tResultFlag.RF_OutOfRange;
        }
        lock (csState)
        {
            rgdtOff[ubNumber] = DateTime.UtcNow.AddMilliseconds(uwTime);
        }
        return tResultFlag.RF_NoError;
    }

    /// <summary>
    /// The outputs or LEDs that are on now, as a bit field.
    /// </summary>
    internal ushort SwitchedOn(DateTime[] rgdtOff)
    {
        DateTime dtNow = DateTime.UtcNow;
        ushort uwOn = 0;
        lock (csState)
        {
            for (int i = 0; i < rgdtOff.Length; i++)
            {
                if (rgdtOff[i] > dtNow)
                {
                    uwOn |= (ushort)(1 << i);
                }
            }
        }
        return uwOn;
    }

    /// <summary>
    /// The outputs of an I/O card, or null if the reader has no such card.
    /// </summary>
    internal DateTime[] Outputs(byte ubIOCard)
    {
        return ubIOCard < IOCardCount ? rgrgdtOutputOff[ubIOCard] : null;
    }

    internal tResultFlag AssignInputToActionlist(byte ubIOCard, byte ubInput, byte ubEdge, byte ubActionlist)
    {
        if (ubIOCard >= IOCardCount || ubInput >= IOLineCount)
        {
            return tResultFlag.RF_OutOfRange;
        }
        lock (csState)
        {
            rgubInputActionlists[ubIOCard << 16 | ubInput << 8 | ubEdge] = ubActionlist;
        }
        return tResultFlag.RF_NoError;
    }

    internal byte[] Actionlist(byte ubActionlist)
    {
        lock (csState)
        {
            return rgrgubActionlists[ubActionlist] ?? new byte[0];
        }
    }

    /// <summary>
    /// Replaces an action list with the actions given, if each is a valid action and they fit.
    /// </summary>
    internal tResultFlag SetActionlist(byte ubActionlist, byte[] rgubActions)
    {
        if (rgubActions.Length % ActionLength != 0 || rgubActions.Length > ActionCount * ActionLength)
        {
            return tResultFlag.RF_ParameterError;
        }
        for (int i = 0; i < rgubActions.Length; i += ActionLength)
        {
            if (rgubActions[i] == 0 || rgubActions[i] >= ActionLength)
            {
                return tResultFlag.RF_ParameterError;
            }
        }
        lock (csState)
        {
            rgrgubActionlists[ubActionlist] = rgubActions;
        }
        return tResultFlag.RF_NoError;
    }

    /// <summary>
    /// Appends the action command given to an action list as one action.
    /// </summary>
    internal tResultFlag AddActionToActionlist(byte ubActionlist, byte[] rgubCommand)
    {
        if (rgubCommand.Length >= ActionLength)
        {
            return tResultFlag.RF_ParameterError;
        }
        lock (csState)
        {
            byte[] rgubActions = Actionlist(ubActionlist);
            byte[] rgubNewActions = new byte[rgubActions.Length + ActionLength];
            rgubActions.CopyTo(rgubNewActions, 0);
            rgubNewActions[rgubActions.Length] = (byte)rgubCommand.Length;
            rgubCommand.CopyTo(rgubNewActions, rgubActions.Length + 1);
            return SetActionlist(ubActionlist, rgubNewActions);
        }
    }

    internal void ClearActionlist(byte ubActionlist)
    {
        lock (csState)
        {
            rgrgubActionlists[ubActionlist] = null;
        }
    }

    /// <summary>
    /// The antenna module at a port, once KRAIInitializePort has found it (and, with
    /// bInitialize, finding it): RF_OutOfRange for a port the reader lacks, RF_NoAntenna (and
    /// null) where none is found.
    /// </summary>
    internal tResultFlag FindAntennaModule(byte ubPort, bool bInitialize, out AntennaModule pModule)
    {
        pModule = null;
        if (ubPort >= PortCount)
        {
            return tResultFlag.RF_OutOfRange;
        }
        lock (csState)
        {
            if (rgAntennaModules[ubPort] != null && bInitialize)
            {
                rgAntennaModules[ubPort].bInitialized = true;
            }
            if (rgAntennaModules[ubPort] != null && rgAntennaModules[ubPort].bInitialized)
            {
                pModule = rgAntennaModules[ubPort];
            }
        }
        return pModule != null ? tResultFlag.RF_NoError : tResultFlag.RF_NoAntenna;
    }

    internal tResultFlag SetAntenna(byte ubPort)
    {
        if (ubPort >= PortCount)
        {
            return tResultFlag.RF_OutOfRange;
        }
        lock (csState)
        {
            ubAntenna = ubPort;
        }
        return tResultFlag.RF_NoError;
    }

    /// <summary>
    /// Sets the carrier frequency in kHz, within the UHF RFID band (860 to 960 MHz).
    /// </summary>
    internal tResultFlag SetFrequency(uint udwNewFrequency)
    {
        if (udwNewFrequency < 860000 || udwNewFrequency > 960000)
        {
            return tResultFlag.RF_OutOfRange;
        }
        lock (csState)
        {
            udwFrequency = udwNewFrequency;
        }
        return tResultFlag.RF_NoError;
    }

    /// <summary>
    /// Switches the carrier on or off; off ends the modulations too.
    /// </summary>
    internal tResultFlag SwitchCarrier(tOnOffFlag enOnOffFlag)
    {
        if (enOnOffFlag != tOnOffFlag.OOF_On && enOnOffFlag != tOnOffFlag.OOF_Off)
        {
            return tResultFlag.RF_ParameterError;
        }
        lock (csState)
        {
            bCarrierOn = enOnOffFlag == tOnOffFlag.OOF_On;
            bRandomModulation &= bCarrierOn;
            bTestModulation &= bCarrierOn;
        }
        return tResultFlag.RF_NoError;
    }

    /// <summary>
    /// Switches a modulation (bRandomModulation or bTestModulation) on, which needs the carrier,
    /// or off.
    /// </summary>
    internal tResultFlag SwitchModulation(ref bool bModulation, tOnOffFlag enOnOffFlag)
    {
        if (enOnOffFlag != tOnOffFlag.OOF_On && enOnOffFlag != tOnOffFlag.OOF_Off)
        {
            return tResultFlag.RF_ParameterError;
        }
        lock (csState)
        {
            if (enOnOffFlag == tOnOffFlag.OOF_On && !bCarrierOn)
            {
                return tResultFlag.RF_NoCarrier;
            }
            bModulation = enOnOffFlag == tOnOffFlag.OOF_On;
        }
        return tResultFlag.RF_NoError;
    }

    /// <summary>
    /// What the reader measures at the antenna in use, carrier on: the power it sends (the ERP
    /// power set for that antenna), the VSWR of the antenna, and the power reflected back in
    /// dBm, in this order. With the carrier off there is nothing to measure (0).
    /// </summary>
    internal float[] Measure()
    {
        lock (csState)
        {
            if (!bCarrierOn)
            {
                return new float[3];
            }
            float fTxPower = rgubERPPower[ubAntenna];
            float fVSWR = rgfVSWR[ubAntenna];
            return new float[] { fTxPower, fVSWR, fTxPower + 20 * MathF.Log10((fVSWR - 1) / (fVSWR + 1)) };
        }
    }

    StandInPort[] OpenPorts()
    {
        lock (csState)
        {
            return rgPorts.ToArray();
        }
    }

    /// <summary>
    /// Makes the reader send a message (an error coming or going) to every port open to it,
    /// stamped with its millisecond clock.
    /// </summary>
    public unsafe void SendMessage(byte ubMessageType, tErrorMessageId enErrorMessageId, tComingGoingFlag enComingGoingFlag)
    {
        uint udwTimestamp = (uint)Environment.TickCount;
        foreach (StandInPort pPort in OpenPorts())
        {
            ((delegate* unmanaged[Cdecl]<uint, byte, tErrorMessageId, tComingGoingFlag, CPort*, void*, void>)pPort.Handler("Message"))(udwTimestamp, ubMessageType, enErrorMessageId, enComingGoingFlag, pPort.pSelf, null);
        }
    }

    /// <summary>
    /// Drops the connection: closes every port open to the reader on the reader's side, so no
    /// further command gets through, and tells each port that it was closed.
    /// </summary>
    public unsafe void DropConnection()
    {
        foreach (StandInPort pPort in OpenPorts())
        {
            pPort.Close();
            ((delegate* unmanaged[Cdecl]<CPort*, void*, void>)pPort.Handler("PortClosed"))(pPort.pSelf, null);
        }
    }
}
