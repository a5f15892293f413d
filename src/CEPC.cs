using System;

namespace RRU4DotNet
{
	/// <summary>
	/// Holds at most 31 EPC words. Null input gives an empty EPC.
	/// </summary>
	public class CEPC
	{
		private byte m_ubEPCWordLength;

		private ushort[] m_rguwEPC;

		public CEPC(ushort[] rguwEPC)
		{
			int num;
			if (rguwEPC != null)
			{
				int length = (int)rguwEPC.Length;
				// Longer input is cut to its first 31 words and the rest is dropped.
				if (length > 31)
				{
					num = 31;
				}
				else
				{
					num = (byte)length;
				}
			}
			else
			{
				num = (byte)0;
			}
			this.m_ubEPCWordLength = (byte)num;
			byte mUbEPCWordLength = this.m_ubEPCWordLength;
			this.m_rguwEPC = new ushort[mUbEPCWordLength];
			if (mUbEPCWordLength != 0)
			{
				Array.Copy(rguwEPC, this.m_rguwEPC, (int)mUbEPCWordLength);
			}
		}

		/// <summary>
		/// Returns the stored array itself, so changes by the caller alter this EPC.
		/// </summary>
		public ushort[] GetEPC()
		{
			return this.m_rguwEPC;
		}

		public byte GetEPCWordLength()
		{
			return this.m_ubEPCWordLength;
		}

		public string ToString(string sDelimiter)
		{
			string upper = string.Empty;
			byte num = 0;
			if (this.m_ubEPCWordLength > 0)
			{
				do
				{
					if (num != 0)
					{
						upper = string.Concat(upper, sDelimiter);
					}
					// Words print in reverse order, four hex digits each: {0x1234, 0xABCD} gives
					// "ABCD1234", or "ABCD-1234" with "-".
					upper = string.Concat(upper, string.Format("{0:X4}", this.m_rguwEPC[this.m_ubEPCWordLength - num - 1]));
					num = (byte)(num + 1);
				}
				while ((uint)this.m_ubEPCWordLength > (uint)num);
			}
			return upper;
		}

		public override string ToString()
		{
			return this.ToString(string.Empty);
		}
	}
}
