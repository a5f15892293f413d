// Stand-in for a Gen2 tag, continued: the state and operations the tag commands of the stand-in
// reader use besides plain reads and writes (variable and masked access, permalock, authenticate,
// untraceable, read buffer, SJ5511, NXP G2X). Not a real tag, and no real cryptography: a response
// is computed from the message and the tag's TID.
using System;
using System.Collections.Generic;

public sealed partial class StandInTag
{
    /// <summary>
    /// NXP G2X flags and SJ5511 secure mode, as the commands last set them.
    /// </summary>
    public bool bReadProtected;
    public bool bEAS;
    public bool bSJ5511SecureMode;

    /// <summary>
    /// What Untraceable hides outside the secured state: TID words shown, user memory hidden.
    /// </summary>
    public int nTIDWordsShown = int.MaxValue;
    public bool bUserHidden;

    /// <summary>
    /// The last Authenticate response, which ReadBuffer reads.
    /// </summary>
    public byte[] rgubResponseBuffer = new byte[0];

    /// <summary>
    /// Permalock mask words (16 blocks each), by bank and mask word index: bit 15 - n % 16 of
    /// word n / 16 permalocks block n. A block is one word here, the stand-in's own choice.
    /// </summary>
    readonly Dictionary<(tTagMemoryBank, uint), ushort> m_rguwPermalock = new Dictionary<(tTagMemoryBank, uint), ushort>();

    /// <summary>
    /// Whether a permalocked block lies among the nCount words from udwPointer on.
    /// </summary>
    bool Permalocked(tTagMemoryBank enTagMemoryBank, uint udwPointer, int nCount)
    {
        for (uint udwBlock = udwPointer; udwBlock < udwPointer + (uint)nCount; udwBlock++)
        {
            ushort uwMask;
            if (m_rguwPermalock.TryGetValue((enTagMemoryBank, udwBlock / 16), out uwMask) && (uwMask >> (15 - (int)(udwBlock % 16)) & 1) != 0)
            {
                return true;
            }
        }
        return false;
    }

    int WordsShown(tTagMemoryBank enTagMemoryBank, bool bSecured)
    {
        int nWords = rguwBanks[(int)enTagMemoryBank].Length;
        if (bSecured)
        {
            return nWords;
        }
        if (enTagMemoryBank == tTagMemoryBank.TMB_TID)
        {
            return Math.Min(nWords, nTIDWordsShown);
        }
        return enTagMemoryBank == tTagMemoryBank.TMB_User && bUserHidden ? 0 : nWords;
    }

    /// <summary>
    /// Read, where memory Untraceable hid is not there outside the secured state.
    /// </summary>
    public tTagErrorCode ReadShown(tTagMemoryBank enTagMemoryBank, uint udwPointer, int nCount, bool bSecured, out ushort[] rguwData)
    {
        rguwData = null;
        if (udwPointer + (ulong)nCount > (ulong)WordsShown(enTagMemoryBank, bSecured))
        {
            return tTagErrorCode.TEC_MemoryOverrun;
        }
        return Read(enTagMemoryBank, udwPointer, nCount, bSecured, out rguwData);
    }

    /// <summary>
    /// Reads up to nMax words (0: up to 255) from the pointer to the end of the bank; ubMoreWords
    /// tells how many more stand behind them. A pointer at or past the end is an overrun.
    /// </summary>
    public tTagErrorCode ReadVar(tTagMemoryBank enTagMemoryBank, uint udwPointer, int nMax, bool bSecured, out ushort[] rguwData, out byte ubMoreWords)
    {
        long nLeft = Math.Max(0, WordsShown(enTagMemoryBank, bSecured) - (long)udwPointer);
        int nCount = (int)Math.Min(nLeft, nMax != 0 ? nMax : 255);
        ubMoreWords = (byte)Math.Min(nLeft - nCount, 255);
        return ReadShown(enTagMemoryBank, udwPointer, nLeft != 0 ? nCount : 1, bSecured, out rguwData);
    }

    /// <summary>
    /// Writes the data bits where the mask has a 1 and keeps the others.
    /// </summary>
    public tTagErrorCode WriteMasked(tTagMemoryBank enTagMemoryBank, uint udwPointer, ushort[] rguwData, ushort[] rguwMask, bool bSecured)
    {
        ushort[] rguwWords;
        tTagErrorCode enTagErrorCode = Read(enTagMemoryBank, udwPointer, rguwData.Length, bSecured, out rguwWords);
        if (enTagErrorCode != tTagErrorCode.TEC_NoError)
        {
            return enTagErrorCode;
        }
        for (int i = 0; i < rguwWords.Length; i++)
        {
            rguwWords[i] = (ushort)(rguwWords[i] & ~rguwMask[i] | rguwData[i] & rguwMask[i]);
        }
        return Write(enTagMemoryBank, udwPointer, rguwWords, bSecured);
    }

    /// <summary>
    /// Permalocks the blocks the mask words give (ubReadLock 1) and gives the permalock state of
    /// the mask words asked for; only in the secured state. A permalock cannot be undone.
    /// </summary>
    public tTagErrorCode BlockPermalock(byte ubReadLock, tTagMemoryBank enTagMemoryBank, uint udwBlockPointer, ushort[] rguwMask, bool bSecured, out ushort[] rguwState)
    {
        rguwState = null;
        if (!bSecured)
        {
            return tTagErrorCode.TEC_AccessDenied;
        }
        rguwState = new ushort[rguwMask.Length];
        for (int i = 0; i < rguwMask.Length; i++)
        {
            (tTagMemoryBank, uint) stKey = (enTagMemoryBank, udwBlockPointer + (uint)i);
            ushort uwState;
            m_rguwPermalock.TryGetValue(stKey, out uwState);
            if (ubReadLock != 0)
            {
                uwState |= rguwMask[i];
                m_rguwPermalock[stKey] = uwState;
            }
            rguwState[i] = uwState;
        }
        return tTagErrorCode.TEC_NoError;
    }

    /// <summary>
    /// The tag's response to a message: each byte of it XORed with the TID bytes in turn.
    /// </summary>
    public byte[] Respond(byte[] rgubMessage)
    {
        ushort[] rguwTID = rguwBanks[(int)tTagMemoryBank.TMB_TID];
        byte[] rgubResponse = new byte[rgubMessage.Length];
        for (int i = 0; i < rgubMessage.Length; i++)
        {
            int nTID = rguwTID.Length != 0 ? rguwTID[i / 2 % rguwTID.Length] >> (i % 2 == 0 ? 8 : 0) : 0;
            rgubResponse[i] = (byte)(rgubMessage[i] ^ nTID);
        }
        return rgubResponse;
    }

    /// <summary>
    /// Authenticate: the response, which the tag also keeps for ReadBuffer.
    /// </summary>
    public byte[] Authenticate(byte[] rgubMessage)
    {
        rgubResponseBuffer = Respond(rgubMessage);
        return rgubResponseBuffer;
    }

    /// <summary>
    /// Reads uwBitCount bits (whole bytes) of the response buffer from the word pointer on.
    /// </summary>
    public tTagErrorCode ReadBuffer(ushort uwWordPointer, ushort uwBitCount, out byte[] rgubData)
    {
        rgubData = null;
        int nStart = uwWordPointer * 2;
        int nCount = (uwBitCount + 7) / 8;
        if (nStart + nCount > rgubResponseBuffer.Length)
        {
            return tTagErrorCode.TEC_MemoryOverrun;
        }
        rgubData = new byte[nCount];
        Array.Copy(rgubResponseBuffer, nStart, rgubData, 0, nCount);
        return tTagErrorCode.TEC_NoError;
    }

    /// <summary>
    /// Untraceable: the EPC shown is cut to the length in the low 5 bits of ubEPC (the PC's length
    /// field); ubTID 0 shows the whole TID, 1 its first two words, 2 none; bUser hides user memory.
    /// </summary>
    public void Untraceable(byte ubEPC, byte ubTID, bool bUser)
    {
        ushort[] rguwEPCBank = rguwBanks[(int)tTagMemoryBank.TMB_EPC];
        rguwEPCBank[1] = (ushort)(rguwEPCBank[1] & 0x07FF | (ubEPC & 0x1F) << 11);
        nTIDWordsShown = ubTID == 0 ? int.MaxValue : ubTID == 1 ? 2 : 0;
        bUserHidden = bUser;
    }
}
