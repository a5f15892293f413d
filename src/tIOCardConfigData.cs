/*
 * Public field bag that combines an IO-card service and type with RS485, Ethernet, GPIO, RS232 and
 * LED settings and a raw byte array.
 */
namespace RRU4DotNet
{
	public class tIOCardConfigData
	{
		public tIOCardService enIOCardService;

		public tIOCardType enIOCardType;

		public tRS485Config stRS485Config;

		public tEthernetConfig stEthernetConfig;

		public tGPIOConfig stGPIOConfig;

		public tRS232Config stRS232Config;

		public tLEDConfig stLEDConfig;

		public byte[] rgubData;

		public tIOCardConfigData()
		{
		}
	}
}
