/*
 * Keeps its own copy of at most 31 16-bit EPC words. ToString renders them as uppercase four-digit
 * hex, last word first, with an optional delimiter between words.
 */
using System;

namespace RRU4DotNet
{
	public class CEPC
	{
		private byte m_ubEPCWordLength;

		private ushort[] m_rguwEPC;

		public CEPC(ushort[] rguwEPC)
		{
			byte ubEPCWordLength;
			if (rguwEPC != null)
			{
				int length = rguwEPC.Length;
				// Input longer than 31 words is cut to its first 31 words. Null input gives an
				// empty array, so GetEPC never returns null.
				if (length > 31)
				{
					ubEPCWordLength = 31;
				}
				else
				{
					ubEPCWordLength = (byte)length;
				}
			}
			else
			{
				ubEPCWordLength = 0;
			}
			this.m_ubEPCWordLength = ubEPCWordLength;
			this.m_rguwEPC = new ushort[this.m_ubEPCWordLength];
			if (this.m_ubEPCWordLength != 0)
			{
				Array.Copy(rguwEPC, this.m_rguwEPC, this.m_ubEPCWordLength);
			}
		}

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
			string sEPC = string.Empty;
			byte ubWordIndex = 0;
			if (this.m_ubEPCWordLength > 0)
			{
				do
				{
					if (ubWordIndex != 0)
					{
						sEPC = string.Concat(sEPC, sDelimiter);
					}
					// Words are written from last to first. For {0x1234, 0xABCD} with delimiter
					// "-", the result is "ABCD-1234".
					sEPC = string.Concat(sEPC, string.Format("{0:X4}", this.m_rguwEPC[this.m_ubEPCWordLength - ubWordIndex - 1]));
					ubWordIndex = (byte)(ubWordIndex + 1);
				}
				while (this.m_ubEPCWordLength > ubWordIndex);
			}
			return sEPC;
		}

		public override string ToString()
		{
			return this.ToString(string.Empty);
		}
	}
}
