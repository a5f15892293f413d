/*
 * Data holder with two boolean flags and a ciphertext byte array.
 */
namespace RRU4DotNet
{
	public class tSJ5511Data
	{
		public bool bExecutionStatus;

		public bool bTransmissionCounter;

		public byte[] rgubCiphertext;

		public tSJ5511Data()
		{
		}
	}
}
