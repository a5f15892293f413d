using System.Threading;
using RRU4DotNet;

namespace RRU4DotNet.Tests
{
    /// <summary>
    /// Gives each test a stand-in reader of its own, on an address no other test uses, and a
    /// CRRU4 connected to it.
    /// </summary>
    static class StandIn
    {
        static int s_nReaders;

        public static StandInReader NewReader()
        {
            int n = Interlocked.Increment(ref s_nReaders);
            return StandInReader.Add(string.Format("127.0.{0}.{1}", n / 200, n % 200 + 2), (byte)(n % 200 + 2));
        }

        public static tCommunicationConfigData Ethernet(StandInReader pReader, tCommunicationType enCommunicationType)
        {
            tCommunicationConfigData pstConfig = new tCommunicationConfigData();
            pstConfig.enCommunicationType = enCommunicationType;
            pstConfig.stEthernet.bIsIPAddress = true;
            pstConfig.stEthernet.enIPAddressType = tIPAddressType.IPAT_IPv4;
            pstConfig.stEthernet.rgubIPv4Address = System.Net.IPAddress.Parse(pReader.sIPv4Address).GetAddressBytes();
            return pstConfig;
        }

        /// <summary>
        /// A CRRU4 connected over Ethernet to a new stand-in reader.
        /// </summary>
        public static CRRU4 Connect(out StandInReader pReader)
        {
            pReader = NewReader();
            CRRU4 pRRU4 = new CRRU4();
            int nCommunicationType = 0;
            Xunit.Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.ConnectReaderEx(Ethernet(pReader, tCommunicationType.CT_EthernetGen3), ref nCommunicationType));
            return pRRU4;
        }
    }
}
