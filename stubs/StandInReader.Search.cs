// Stand-in for the reader device, continued: how it shows on the network to a reader search
// (CSearchReaderIP) and what it received of beep and blink broadcasts. Not the real device.
using System;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text;

public sealed unsafe partial class StandInReader
{
    /// <summary>
    /// Whether the reader takes its address from DHCP; a new reader keeps the fixed address it
    /// was placed at.
    /// </summary>
    public bool bUseDHCP;

    /// <summary>
    /// The buzzer time of every beep broadcast the reader received, added up, and the blinks
    /// of every blink broadcast.
    /// </summary>
    public uint udwBuzzerTime;
    public uint udwBlinks;

    /// <summary>
    /// The reader with that MAC address (6 bytes), or null.
    /// </summary>
    internal static StandInReader FindByMAC(byte* pubMAC)
    {
        byte[] rgubMAC = new ReadOnlySpan<byte>(pubMAC, 6).ToArray();
        return Array.Find(All(), r => rgubMAC.AsSpan().SequenceEqual(r.rgubMACAddress));
    }

    /// <summary>
    /// Describes the reader as a search finds it: on the host interface whose IPv4 network holds
    /// its address (connectable), with that interface's mask and gateway; no IPv6 address.
    /// </summary>
    internal void DescribeFound(tFoundReaderIP* pstFoundReaderIP)
    {
        byte[] rgubIPAddress = IPAddress.Parse(sIPv4Address).GetAddressBytes();
        SetString(pstFoundReaderIP->rgcNetworkName, 64, sNetworkName);
        SetString(pstFoundReaderIP->rgcSerialNumber, 32, sSerialNumber);
        pstFoundReaderIP->bUseDHCP = (byte)(bUseDHCP ? 1 : 0);
        rgubIPAddress.CopyTo(new Span<byte>(pstFoundReaderIP->rgubIPAddress, 4));
        rgubMACAddress.CopyTo(new Span<byte>(pstFoundReaderIP->rgubMACAddress, 6));
        // tConnectable: 1 yes, 2 no (no host interface on its network).
        pstFoundReaderIP->ubConnectable = 2;
        foreach (NetworkInterface pInterface in NetworkInterface.GetAllNetworkInterfaces())
        {
            IPInterfaceProperties pProperties = pInterface.GetIPProperties();
            foreach (UnicastIPAddressInformation pUnicast in pProperties.UnicastAddresses)
            {
                if (pUnicast.Address.AddressFamily != AddressFamily.InterNetwork || !SameNetwork(pUnicast.Address.GetAddressBytes(), rgubIPAddress, pUnicast.IPv4Mask.GetAddressBytes()))
                {
                    continue;
                }
                SetString(pstFoundReaderIP->rgcInterface, 64, pInterface.Name);
                pUnicast.IPv4Mask.GetAddressBytes().CopyTo(new Span<byte>(pstFoundReaderIP->rgubSubnetMask, 4));
                foreach (GatewayIPAddressInformation pGateway in pProperties.GatewayAddresses)
                {
                    if (pGateway.Address.AddressFamily == AddressFamily.InterNetwork)
                    {
                        pGateway.Address.GetAddressBytes().CopyTo(new Span<byte>(pstFoundReaderIP->rgubGateway, 4));
                    }
                }
                pstFoundReaderIP->ubConnectable = 1;
                return;
            }
        }
    }

    static bool SameNetwork(byte[] rgubAddress1, byte[] rgubAddress2, byte[] rgubMask)
    {
        for (int i = 0; i < 4; i++)
        {
            if ((rgubAddress1[i] & rgubMask[i]) != (rgubAddress2[i] & rgubMask[i]))
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Writes the string zero-terminated into a native char field of that size, cut to fit.
    /// </summary>
    static void SetString(sbyte* pcField, int nSize, string s)
    {
        int nLength = Encoding.ASCII.GetBytes(s.AsSpan(0, Math.Min(s.Length, nSize - 1)), new Span<byte>(pcField, nSize));
        pcField[nLength] = 0;
    }
}
