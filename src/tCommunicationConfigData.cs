/*
 * Plain data holder pairing a tCommunicationType value with serial and Ethernet settings.
 */
namespace RRU4DotNet
{
	public class tCommunicationConfigData
	{
		public tCommunicationType enCommunicationType;

		public tSerial stSerial;

		public tEthernet stEthernet;

		public tCommunicationConfigData()
		{
		}
	}
}
