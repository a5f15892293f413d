/*
 * Public field bag for a reader's network setup: a DHCP flag, IP, mask, gateway and MAC byte
 * arrays, an interface, IPv6 data and a serial number.
 */
namespace RRU4DotNet
{
	public class tFoundReaderIP
	{
		public string sNetworkName;

		public bool bUseDHCP;

		public byte[] rgubIPAddress;

		public byte[] rgubSubnetMask;

		public byte[] rgubGateway;

		public byte[] rgubMACAddress;

		public string sInterface;

		public tConnectable enConnectable;

		public tFoundReaderIPv6 stIPv6;

		public string sSerialNumber;

		public tFoundReaderIP()
		{
		}
	}
}
