// Stand-in for the reader device, continued: its settings and status (communication standard,
// RF interface, parameter sets, I/O cards, clock, identity, access, firmware update and Gen2
// inventory parameters), starting from factory defaults. Not the real device.
using System;
using System.Collections.Generic;
using System.Linq;

public sealed partial class StandInReader
{
    /// <summary>
    /// The parameter sets the reader keeps (0 to ParameterSetCount - 1), its I/O cards (0 the main
    /// board, 1 the first expansion board) and its select filters.
    /// </summary>
    public const byte ParameterSetCount = 4;
    public const byte IOCardCount = 2;
    public const byte SelectFilterCount = 4;

    /// <summary>
    /// The communication standards the reader knows: every one the driver names but CS_None.
    /// </summary>
    internal static readonly tCommunicationStandard[] rgenCommunicationStandards = Enum.GetValues<tCommunicationStandard>().Distinct().Where(en => en != tCommunicationStandard.CS_None).ToArray();

    /// <summary>
    /// The link profiles the reader has, by number.
    /// </summary>
    internal static readonly string[] rgsProfiles = { "Tari 25 us, Miller 4, BLF 256 kHz", "Tari 12.5 us, Miller 2, BLF 320 kHz", "Tari 6.25 us, FM0, BLF 640 kHz" };

    /// <summary>
    /// What identifies the reader: its firmware and hardware.
    /// </summary>
    public readonly ushort uwSwMajor = 4, uwSwMinor = 2, uwSwPatch = 0;
    public readonly uint udwSwBuild = 1;
    public readonly string sSwHash = "0000000standin";
    public readonly string sRevision = "A";
    public readonly string sTypeNumber = "STANDIN-UHF-4";
    public readonly string sCPUDescription = "Stand-in CPU";
    public readonly string sPADescription = "Stand-in PA, 4 ports";

    /// <summary>
    /// Status a test may set: the error status bits and the temperature in degrees Celsius.
    /// </summary>
    public uint udwErrorStatus;
    public short swTemperature = 35;

    /// <summary>
    /// The licence key the reader holds (it takes no other) and its config password.
    /// </summary>
    internal readonly string sLicenseKey = string.Empty;
    internal string sConfigPassword = string.Empty;

    /// <summary>
    /// The clock: the seconds it was set to and when.
    /// </summary>
    internal uint udwTimeSet = (uint)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
    internal DateTime dtTimeSet = DateTime.UtcNow;

    /// <summary>
    /// A firmware update: the length announced by prepare (-1: none under way) and the bytes
    /// received since.
    /// </summary>
    internal long sqwFirmwareLength = -1;
    internal long sqwFirmwareReceived;

    internal tCommunicationStandard enCommunicationStandard;
    internal ushort uwCarrierFollowUpTime;
    internal tAntennaMode enAntennaModeSync;
    internal tAntennaMode enAntennaModeAsync;
    internal stPortMultiplexAndExposureTimeListEntry[] rgstPortMultiplex;
    internal readonly byte[] rgubCableLoss = new byte[PortCount];
    internal readonly sbyte[] rgsbAntennaGain = new sbyte[PortCount];
    internal readonly byte[][] rgrgubETSIPortChannelList = new byte[PortCount][];
    internal tETSIPortChannelSwitchingMode enETSIPortChannelSwitchingMode;
    internal byte ubProfile;
    internal tModulationType enModulationType;
    internal tLEDMode enLEDMode;

    /// <summary>
    /// The values by config id: those of the active parameter set as changed since, and those
    /// saved in each set. An id never set holds 0.
    /// </summary>
    internal byte ubDefaultParameterSet;
    internal byte ubActiveParameterSet;
    internal Dictionary<uint, uint> rgudwConfigValues;
    internal readonly Dictionary<uint, uint>[] rgrgudwParameterSets = new Dictionary<uint, uint>[ParameterSetCount];

    internal readonly tIOCardType[] rgenIOCardType = new tIOCardType[IOCardCount];
    internal readonly tIOCardService[] rgenIOCardService = new tIOCardService[IOCardCount];
    internal readonly byte[][] rgrgubIOCardHwData = new byte[IOCardCount][];
    internal readonly byte[][] rgrgubIOCardProtocolConfig = new byte[IOCardCount][];

    internal byte ubSel;
    internal byte ubSession;
    internal byte ubTarget;
    internal byte ubInitialQ;
    internal byte ubMaxAirCommErrorCount;
    internal byte ubGlimpsedTimeoutCount;
    internal byte ubObservedThresholdCount;
    internal byte ubObservedTimeoutCount;
    internal readonly SelectFilter[] rgSelectFilters = new SelectFilter[SelectFilterCount];
    internal stQueryXY[] rgstQueryXY;

    internal sealed class SelectFilter
    {
        internal tOnOffFlag enOnOffFlag;
        internal byte ubTarget;
        internal byte ubAction;
        internal byte ubTagMemoryBank;
        internal uint udwBitPointer;
        internal byte ubMaskBitLength;
        internal byte[] rgubMask = new byte[0];

        internal SelectFilter Clone()
        {
            return (SelectFilter)MemberwiseClone();
        }
    }

    partial void LoadSettingsDefaults()
    {
        enCommunicationStandard = tCommunicationStandard.CS_ETSI_EN302208;
        uwCarrierFollowUpTime = 0;
        enAntennaModeSync = tAntennaMode.AM_SingleAntenna;
        enAntennaModeAsync = tAntennaMode.AM_SingleAntenna;
        rgstPortMultiplex = new stPortMultiplexAndExposureTimeListEntry[PortCount];
        for (byte i = 0; i < PortCount; i++)
        {
            rgstPortMultiplex[i].ubPort = i;
            rgstPortMultiplex[i].uwExposureTime = 100;
            rgubCableLoss[i] = 0;
            rgsbAntennaGain[i] = 0;
            rgrgubETSIPortChannelList[i] = new byte[] { 4, 7, 10, 13 };
        }
        enETSIPortChannelSwitchingMode = tETSIPortChannelSwitchingMode.EPCSW_Mode0;
        ubProfile = 0;
        enModulationType = tModulationType.MT_PRA;
        enLEDMode = tLEDMode.LM_Auto;
        for (int i = 0; i < ParameterSetCount; i++)
        {
            rgrgudwParameterSets[i] = new Dictionary<uint, uint>();
        }
        ubDefaultParameterSet = 0;
        ActivateParameterSet(0);
        for (int i = 0; i < IOCardCount; i++)
        {
            rgenIOCardType[i] = i == 0 ? tIOCardType.IOCT_GPIO : tIOCardType.IOCT_CardNotUsed;
            rgenIOCardService[i] = tIOCardService.IOCS_NotSpecified;
            rgrgubIOCardHwData[i] = new byte[0];
            rgrgubIOCardProtocolConfig[i] = new byte[0];
        }
        ubSel = 0;
        ubSession = 1;
        ubTarget = 0;
        ubInitialQ = 4;
        ubMaxAirCommErrorCount = 3;
        ubGlimpsedTimeoutCount = 2;
        ubObservedThresholdCount = 2;
        ubObservedTimeoutCount = 10;
        for (int i = 0; i < SelectFilterCount; i++)
        {
            rgSelectFilters[i] = new SelectFilter { enOnOffFlag = tOnOffFlag.OOF_Off, ubTagMemoryBank = (byte)tTagMemoryBank.TMB_EPC, udwBitPointer = 32 };
        }
        rgstQueryXY = new stQueryXY[0];
    }

    /// <summary>
    /// Makes a parameter set the active one: its saved values become the values in use.
    /// </summary>
    internal void ActivateParameterSet(byte ubParameterSet)
    {
        ubActiveParameterSet = ubParameterSet;
        rgudwConfigValues = new Dictionary<uint, uint>(rgrgudwParameterSets[ubParameterSet]);
    }

    /// <summary>
    /// The reader's clock: the seconds it was set to, run on since.
    /// </summary>
    internal uint Time()
    {
        return udwTimeSet + (uint)(DateTime.UtcNow - dtTimeSet).TotalSeconds;
    }
}
