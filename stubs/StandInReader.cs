// Stand-in for the reader device: a simulated reader that the stand-in driver (CPort) talks to
// in place of a real one. Not the real device and no wire protocol: it holds the reader's
// state, starting from factory defaults, and the ports open to it.
using System;
using System.Collections.Generic;
using System.Threading;

public sealed partial class StandInReader
{
    static readonly object s_csReaders = new object();
    static readonly List<StandInReader> s_rgReaders = new List<StandInReader>();
    static int s_nReaderCount;

    /// <summary>
    /// The reader that is there from the start: Ethernet on the loopback address, serial port 1.
    /// </summary>
    public static readonly StandInReader Default = Add("127.0.0.1", 1);

    public readonly string sIPv4Address;
    public readonly byte ubSerialPort;
    public readonly byte[] rgubMACAddress;
    public readonly string sSerialNumber;
    public readonly string sNetworkName;

    /// <summary>
    /// The Ethernet protocol generation the reader speaks (2 or 3). A port opened with the
    /// other generation reaches the reader but no command gets through.
    /// </summary>
    public byte ubGeneration = 3;

    public tCommandFunctionMode enMode;

    /// <summary>
    /// When the reader was placed or last rebooted: its uptime counts from then.
    /// </summary>
    public DateTime dtStarted = DateTime.UtcNow;

    /// <summary>
    /// What tag results report: the extended result flag (a tExtendedResultFlagMask), the
    /// antenna port in use and the carrier frequency in kHz.
    /// </summary>
    public byte ubExtendedResultFlag;
    public byte ubAntenna;
    public uint udwFrequency;

    /// <summary>
    /// The antenna ports the reader has, 0 to PortCount - 1, and the ERP power set for each
    /// (in the wrapper's units).
    /// </summary>
    public const byte PortCount = 4;
    public readonly byte[] rgubERPPower = new byte[PortCount];

    internal readonly object csState = new object();
    internal readonly List<StandInPort> rgPorts = new List<StandInPort>();

    StandInReader(string sIPv4Address, byte ubSerialPort, int nNumber)
    {
        this.sIPv4Address = sIPv4Address;
        this.ubSerialPort = ubSerialPort;
        rgubMACAddress = new byte[] { 0x02, 0x52, 0x52, 0x55, (byte)(nNumber >> 8), (byte)nNumber };
        sSerialNumber = string.Format("SIM{0:D5}", nNumber);
        sNetworkName = string.Format("standin-reader-{0}", nNumber);
        LoadFactoryDefaults();
    }

    /// <summary>
    /// Places a new reader, reachable at the IPv4 address given and at the serial port given
    /// (0: none).
    /// </summary>
    public static StandInReader Add(string sIPv4Address, byte ubSerialPort)
    {
        lock (s_csReaders)
        {
            StandInReader pReader = new StandInReader(sIPv4Address, ubSerialPort, ++s_nReaderCount);
            s_rgReaders.Add(pReader);
            return pReader;
        }
    }

    /// <summary>
    /// Takes the reader off its addresses; ports already open to it stay open.
    /// </summary>
    public void Remove()
    {
        lock (s_csReaders)
        {
            s_rgReaders.Remove(this);
        }
    }

    internal static StandInReader FindByAddress(string sAddress)
    {
        lock (s_csReaders)
        {
            return s_rgReaders.Find(r => r.sIPv4Address == sAddress || r.sNetworkName == sAddress);
        }
    }

    internal static StandInReader FindBySerialPort(byte ubSerialPort)
    {
        lock (s_csReaders)
        {
            return s_rgReaders.Find(r => r.ubSerialPort != 0 && r.ubSerialPort == ubSerialPort);
        }
    }

    internal static StandInReader[] All()
    {
        lock (s_csReaders)
        {
            return s_rgReaders.ToArray();
        }
    }

    /// <summary>
    /// Sets every setting back to its factory default.
    /// </summary>
    public void LoadFactoryDefaults()
    {
        lock (csState)
        {
            enMode = tCommandFunctionMode.CFM_Normal;
            ubExtendedResultFlag = 0x7F;
            ubAntenna = 0;
            udwFrequency = 865700;
            for (int i = 0; i < PortCount; i++)
            {
                rgubERPPower[i] = 30;
            }
            LoadSettingsDefaults();
        }
    }

    partial void LoadSettingsDefaults();
}
