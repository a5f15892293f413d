// Stand-in for a Gen2 tag in the field of the stand-in reader: its four memory banks and its
// state. Not a real tag; a test or the example places it with StandInReader.PlaceTag.
using System;

public sealed partial class StandInTag
{
    /// <summary>
    /// The memory banks, indexed by tTagMemoryBank: reserved (kill password in words 0-1, access
    /// password in words 2-3), EPC (CRC, PC, then the EPC words), TID and user memory.
    /// </summary>
    public readonly ushort[][] rguwBanks = new ushort[4][];

    /// <summary>
    /// Per bank, indexed like rguwBanks: a locked bank takes writes only in the secured state
    /// (after the access password); a locked reserved bank keeps its passwords from being read
    /// or written without it.
    /// </summary>
    public readonly bool[] rgbLocked = new bool[4];

    public bool bKilled;

    public byte ubRSSI = 200;

    public StandInTag(ushort[] rguwEPC, ushort[] rguwTID, ushort[] rguwUser, uint udwAccessPassword, uint udwKillPassword)
    {
        rguwBanks[(int)tTagMemoryBank.TMB_RFU] = new ushort[] { (ushort)(udwKillPassword >> 16), (ushort)udwKillPassword, (ushort)(udwAccessPassword >> 16), (ushort)udwAccessPassword };
        rguwBanks[(int)tTagMemoryBank.TMB_TID] = (ushort[])(rguwTID ?? new ushort[] { 0xE280, 0x1100 }).Clone();
        rguwBanks[(int)tTagMemoryBank.TMB_User] = (ushort[])(rguwUser ?? new ushort[0]).Clone();
        SetEPC(rguwEPC);
    }

    public uint udwKillPassword
    {
        get { return (uint)(rguwBanks[0][0] << 16 | rguwBanks[0][1]); }
    }

    public uint udwAccessPassword
    {
        get { return (uint)(rguwBanks[0][2] << 16 | rguwBanks[0][3]); }
    }

    public ushort uwPC
    {
        get { return rguwBanks[(int)tTagMemoryBank.TMB_EPC][1]; }
    }

    /// <summary>
    /// The EPC words, as many as the length field of the PC (bits 15-11) gives.
    /// </summary>
    public ushort[] rguwEPC
    {
        get
        {
            ushort[] rguwEPCBank = rguwBanks[(int)tTagMemoryBank.TMB_EPC];
            int nWords = Math.Min(uwPC >> 11, rguwEPCBank.Length - 2);
            ushort[] rguwWords = new ushort[nWords];
            Array.Copy(rguwEPCBank, 2, rguwWords, 0, nWords);
            return rguwWords;
        }
    }

    /// <summary>
    /// Writes a new EPC into the EPC bank and its length into the PC.
    /// </summary>
    public void SetEPC(ushort[] rguwNewEPC)
    {
        rguwNewEPC = rguwNewEPC ?? new ushort[0];
        ushort[] rguwEPCBank = new ushort[2 + rguwNewEPC.Length];
        rguwEPCBank[1] = (ushort)(rguwNewEPC.Length << 11);
        Array.Copy(rguwNewEPC, 0, rguwEPCBank, 2, rguwNewEPC.Length);
        rguwBanks[(int)tTagMemoryBank.TMB_EPC] = rguwEPCBank;
    }

    /// <summary>
    /// The state an access with that password reaches. No password (0) leaves the tag open, or
    /// secured when its own access password is 0; the right one secures it; a wrong one is
    /// denied.
    /// </summary>
    public tTagErrorCode Access(uint udwPassword, out bool bSecured)
    {
        bSecured = udwPassword == udwAccessPassword;
        return udwPassword == 0 || bSecured ? tTagErrorCode.TEC_NoError : tTagErrorCode.TEC_AccessDenied;
    }

    /// <summary>
    /// Reads ubCount words from udwPointer on; past the end of the bank is a memory overrun, a
    /// locked reserved bank is read only in the secured state.
    /// </summary>
    public tTagErrorCode Read(tTagMemoryBank enTagMemoryBank, uint udwPointer, int nCount, bool bSecured, out ushort[] rguwData)
    {
        rguwData = null;
        ushort[] rguwBank = rguwBanks[(int)enTagMemoryBank];
        if (udwPointer + (ulong)nCount > (ulong)rguwBank.Length)
        {
            return tTagErrorCode.TEC_MemoryOverrun;
        }
        if (enTagMemoryBank == tTagMemoryBank.TMB_RFU && rgbLocked[0] && !bSecured)
        {
            return tTagErrorCode.TEC_MemoryLocked;
        }
        rguwData = new ushort[nCount];
        Array.Copy(rguwBank, udwPointer, rguwData, 0, nCount);
        return tTagErrorCode.TEC_NoError;
    }

    /// <summary>
    /// Writes the words from udwPointer on; a locked bank takes them only in the secured state,
    /// a permalocked block never.
    /// </summary>
    public tTagErrorCode Write(tTagMemoryBank enTagMemoryBank, uint udwPointer, ushort[] rguwData, bool bSecured)
    {
        ushort[] rguwBank = rguwBanks[(int)enTagMemoryBank];
        if (udwPointer + (ulong)rguwData.Length > (ulong)rguwBank.Length)
        {
            return tTagErrorCode.TEC_MemoryOverrun;
        }
        if (rgbLocked[(int)enTagMemoryBank] && !bSecured || Permalocked(enTagMemoryBank, udwPointer, rguwData.Length))
        {
            return tTagErrorCode.TEC_MemoryLocked;
        }
        Array.Copy(rguwData, 0, rguwBank, udwPointer, rguwData.Length);
        return tTagErrorCode.TEC_NoError;
    }

    /// <summary>
    /// Applies a Gen2 lock payload (mask in bits 19-10, action in bits 9-0; kill password,
    /// access password, EPC, TID, user, two bits each, the first the write lock). Only in the
    /// secured state.
    /// </summary>
    public tTagErrorCode Lock(uint udwPayload, bool bSecured)
    {
        if (!bSecured)
        {
            return tTagErrorCode.TEC_AccessDenied;
        }
        int[] rgnBankOfArea = { 0, 0, (int)tTagMemoryBank.TMB_EPC, (int)tTagMemoryBank.TMB_TID, (int)tTagMemoryBank.TMB_User };
        for (int nArea = 0; nArea < 5; nArea++)
        {
            int nShift = 8 - 2 * nArea;
            if ((udwPayload >> (10 + nShift + 1) & 1) != 0)
            {
                rgbLocked[rgnBankOfArea[nArea]] = (udwPayload >> (nShift + 1) & 1) != 0;
            }
        }
        return tTagErrorCode.TEC_NoError;
    }

    /// <summary>
    /// Kills the tag when the kill password is right; a tag whose kill password is 0 cannot be
    /// killed.
    /// </summary>
    public tTagErrorCode Kill(uint udwPassword)
    {
        if (udwKillPassword == 0 || udwPassword != udwKillPassword)
        {
            return tTagErrorCode.TEC_AccessDenied;
        }
        bKilled = true;
        return tTagErrorCode.TEC_NoError;
    }
}
