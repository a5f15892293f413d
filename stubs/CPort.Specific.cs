// Stand-in for the native driver's port object (CPort), continued: the Specific tag commands
// (the tag chosen by its EPC), the multi-read, the EPC writes, the RSSI LED bar and
// OpenSpecificTag. Not the real driver; each Specific command runs the operation of its Any twin
// (stubs/StandInPort.Tags.cs) on the chosen tag alone, RF_NoTag when that tag is not in the field.
using System;
using System.Collections.Generic;
using static StandInPort;

/// <summary>
/// One read of a multi-read, as the wrapper hands it over.
/// </summary>
public struct stMultiReadDataCall
{
    public tTagMemoryBank enTagMemoryBank;
    public uint udwWordPointer;
    public byte ubWordCount;
}

public enum tRSSILedBarControlFlag : byte
{
    RLBCF_Start,
    RLBCF_Do,
    RLBCF_Stop
}

public sealed partial class StandInReader
{
    /// <summary>
    /// The RSSI the LED bar shows (0: off).
    /// </summary>
    public byte ubRSSILedBar;
}

public unsafe partial struct CPort
{
    public bool SyncReadDataSpecific(byte ubEPCWordLength, ushort* puwEPC, uint udwPassword, tTagMemoryBank enTagMemoryBank, uint udwWordPointer, byte ubCount)
    {
        return Port.AnswerTags("SyncReadDataSpecific", Words(puwEPC, ubEPCWordLength), udwPassword, ReadData(enTagMemoryBank, udwWordPointer, ubCount));
    }

    public bool SyncReadVarSpecific(byte ubEPCWordLength, ushort* puwEPC, uint udwPassword, tTagMemoryBank enTagMemoryBank, uint udwWordPointer, byte ubCount)
    {
        return Port.AnswerTags("SyncReadVarSpecific", Words(puwEPC, ubEPCWordLength), udwPassword, ReadVar(enTagMemoryBank, udwWordPointer, ubCount));
    }

    public bool SyncReadDataUntilEndOfBankSpecific(byte ubEPCWordLength, ushort* puwEPC, uint udwPassword, tTagMemoryBank enTagMemoryBank, uint udwWordPointer, byte ubCount)
    {
        return Port.AnswerTags("SyncReadDataUntilEndOfBankSpecific", Words(puwEPC, ubEPCWordLength), udwPassword, ReadVar(enTagMemoryBank, udwWordPointer, ubCount));
    }

    public bool SyncMultiReadDataSpecific(byte ubEPCWordLength, ushort* puwEPC, uint udwPassword, byte ubCount, stMultiReadDataCall* pstMultiReadDataCall)
    {
        return Port.AnswerTags("SyncMultiReadDataSpecific", Words(puwEPC, ubEPCWordLength), udwPassword, MultiReadData(ubCount, pstMultiReadDataCall));
    }

    public bool SyncWriteDataSpecific(byte ubEPCWordLength, ushort* puwEPC, uint udwPassword, tTagMemoryBank enTagMemoryBank, uint udwWordPointer, byte ubCount, ushort* puwData)
    {
        return Port.AnswerTags("SyncWriteDataSpecific", Words(puwEPC, ubEPCWordLength), udwPassword, WriteData(enTagMemoryBank, udwWordPointer, Words(puwData, ubCount)));
    }

    public bool SyncWriteMaskedDataSpecific(byte ubEPCWordLength, ushort* puwEPC, uint udwPassword, tTagMemoryBank enTagMemoryBank, uint udwWordPointer, byte ubCount, ushort* puwData, ushort* puwMask)
    {
        return Port.AnswerTags("SyncWriteMaskedDataSpecific", Words(puwEPC, ubEPCWordLength), udwPassword, WriteMaskedData(enTagMemoryBank, udwWordPointer, Words(puwData, ubCount), Words(puwMask, ubCount)));
    }

    public bool SyncBlockEraseSpecific(byte ubEPCWordLength, ushort* puwEPC, uint udwPassword, tTagMemoryBank enTagMemoryBank, uint udwWordPointer, byte ubCount)
    {
        return Port.AnswerTags("SyncBlockEraseSpecific", Words(puwEPC, ubEPCWordLength), udwPassword, WriteData(enTagMemoryBank, udwWordPointer, new ushort[ubCount]));
    }

    public bool SyncLockSpecific(byte ubEPCWordLength, ushort* puwEPC, uint udwPassword, uint udwPayload)
    {
        return Port.AnswerTags("SyncLockSpecific", Words(puwEPC, ubEPCWordLength), udwPassword, Lock(udwPayload));
    }

    public bool SyncKillSpecific(byte ubEPCWordLength, ushort* puwEPC, uint udwPassword, byte ubRecommissioningBits)
    {
        return Port.AnswerTags("SyncKillSpecific", Words(puwEPC, ubEPCWordLength), 0, Kill(udwPassword));
    }

    public bool SyncBlockPermalockSpecific(byte ubEPCWordLength, ushort* puwEPC, uint udwPassword, byte ubReadLock, tTagMemoryBank enTagMemoryBank, uint udwBlockPointer, byte ubCount, ushort* puwMask)
    {
        return Port.AnswerTags("SyncBlockPermalockSpecific", Words(puwEPC, ubEPCWordLength), udwPassword, BlockPermalock(ubReadLock, enTagMemoryBank, udwBlockPointer, Words(puwMask, ubCount)));
    }

    public bool SyncAuthenticateSpecific(byte ubEPCWordLength, ushort* puwEPC, uint udwPassword, byte ubCSI, ushort uwMessageBitLength, byte* pubMessage)
    {
        return Port.AnswerTags("SyncAuthenticateSpecific", Words(puwEPC, ubEPCWordLength), udwPassword, Authenticate(pubMessage, uwMessageBitLength));
    }

    public bool SyncUntraceableSpecific(byte ubEPCWordLength, ushort* puwEPC, uint udwPassword, bool bU, byte ubEPC, byte ubTID, bool bUser, byte ubRange)
    {
        return Port.AnswerTags("SyncUntraceableSpecific", Words(puwEPC, ubEPCWordLength), udwPassword, Untraceable(ubEPC, ubTID, bUser));
    }

    public bool SyncReadBufferSpecific(byte ubEPCWordLength, ushort* puwEPC, uint udwPassword, ushort uwWordPointer, ushort uwBitCount)
    {
        return Port.AnswerTags("SyncReadBufferSpecific", Words(puwEPC, ubEPCWordLength), udwPassword, ReadBuffer(uwWordPointer, uwBitCount));
    }

    public bool SyncReadAfterWriteSpecific(byte ubEPCWordLength, ushort* puwEPC, uint udwPassword, tTagMemoryBank enTagMemoryBank, uint udwWordPointer, byte ubCount, ushort* puwData)
    {
        return Port.AnswerTags("SyncReadAfterWriteSpecific", Words(puwEPC, ubEPCWordLength), udwPassword, ReadAfterWrite(enTagMemoryBank, udwWordPointer, Words(puwData, ubCount)));
    }

    public bool SyncReadAndAuthenticateSpecific(byte ubEPCWordLength, ushort* puwEPC, uint udwPassword, tTagMemoryBank enTagMemoryBank, uint udwWordPointer, byte ubCount, byte ubCSI, ushort uwMessageBitLength, byte* pubMessage)
    {
        return Port.AnswerTags("SyncReadAndAuthenticateSpecific", Words(puwEPC, ubEPCWordLength), udwPassword, ReadAndAuthenticate(enTagMemoryBank, udwWordPointer, ubCount, pubMessage, uwMessageBitLength));
    }

    public bool SyncSJ5511ActivateSecureModeSpecific(byte ubEPCWordLength, ushort* puwEPC, uint udwPassword, byte ubRFU)
    {
        return Port.AnswerTags("SyncSJ5511ActivateSecureModeSpecific", Words(puwEPC, ubEPCWordLength), udwPassword, SJ5511ActivateSecureMode());
    }

    public bool SyncSJ5511AuthenticateOBUSpecific(byte ubEPCWordLength, ushort* puwEPC, uint udwPassword, bool bTC, byte ubRFU, byte* pubR96)
    {
        return Port.AnswerTags("SyncSJ5511AuthenticateOBUSpecific", Words(puwEPC, ubEPCWordLength), udwPassword, SJ5511AuthenticateOBU(bTC, pubR96));
    }

    public bool SyncNXPG2XReadProtectSpecific(byte ubEPCWordLength, ushort* puwEPC, uint udwPassword)
    {
        return Port.AnswerTags("SyncNXPG2XReadProtectSpecific", Words(puwEPC, ubEPCWordLength), udwPassword, NXPG2XReadProtect(true));
    }

    public bool SyncNXPG2XResetReadProtectSpecific(byte ubEPCWordLength, ushort* puwEPC, uint udwPassword)
    {
        return Port.AnswerTags("SyncNXPG2XResetReadProtectSpecific", Words(puwEPC, ubEPCWordLength), udwPassword, NXPG2XReadProtect(false));
    }

    public bool SyncNXPG2XChangeEASSpecific(byte ubEPCWordLength, ushort* puwEPC, uint udwPassword, byte ubEASAlarmBit)
    {
        return Port.AnswerTags("SyncNXPG2XChangeEASSpecific", Words(puwEPC, ubEPCWordLength), udwPassword, NXPG2XChangeEAS(ubEASAlarmBit));
    }

    public bool SyncMultiReadDataAny(uint udwPassword, byte ubCount, stMultiReadDataCall* pstMultiReadDataCall)
    {
        return Port.AnswerTags("SyncMultiReadDataAny", null, udwPassword, MultiReadData(ubCount, pstMultiReadDataCall));
    }

    public bool ASyncMultiReadDataAny(uint udwPassword, byte ubCount, stMultiReadDataCall* pstMultiReadDataCall)
    {
        return Port.AnswerTags("ASyncMultiReadDataAny", null, udwPassword, MultiReadData(ubCount, pstMultiReadDataCall));
    }

    /// <summary>
    /// Each read's result stands in the tag's multi-read results, in the order given.
    /// </summary>
    static TagOperation MultiReadData(byte ubCount, stMultiReadDataCall* pstMultiReadDataCall)
    {
        stMultiReadDataCall[] rgstCalls = pstMultiReadDataCall != null ? new Span<stMultiReadDataCall>(pstMultiReadDataCall, ubCount).ToArray() : new stMultiReadDataCall[0];
        return (pTag, bSecured, pEntry) =>
        {
            pEntry.rgenMultiReadTagErrorCode = new tTagErrorCode[rgstCalls.Length];
            pEntry.rgrguwMultiReadData = new ushort[rgstCalls.Length][];
            for (int i = 0; i < rgstCalls.Length; i++)
            {
                pEntry.rgenMultiReadTagErrorCode[i] = pTag.ReadShown(rgstCalls[i].enTagMemoryBank, rgstCalls[i].udwWordPointer, rgstCalls[i].ubWordCount, bSecured, out pEntry.rgrguwMultiReadData[i]);
            }
            return tTagErrorCode.TEC_NoError;
        };
    }

    public bool SyncWriteEPCSpecific(byte ubEPCWordLength, ushort* puwEPC, uint udwPassword, byte ubNewEPCWordLength, ushort* puwNewEPC)
    {
        return Port.AnswerTags("SyncWriteEPCSpecific", Words(puwEPC, ubEPCWordLength), udwPassword, WriteEPC(Words(puwNewEPC, ubNewEPCWordLength)));
    }

    /// <summary>
    /// The only tag in the field gets the new EPC; with more than one, none does.
    /// </summary>
    public bool SyncWriteEPCToSingleTag(uint udwPassword, byte ubNewEPCWordLength, ushort* puwNewEPC)
    {
        StandInPort pPort = Port;
        if (pPort.Answers && pPort.Reader.TagsInField().Count > 1)
        {
            pPort.AnswerEPCList("SyncWriteEPCToSingleTag", (byte)tResultFlag.RF_MoreThanOneTagInField, new List<EPCListEntry>());
            return false;
        }
        return pPort.AnswerTags("SyncWriteEPCToSingleTag", null, udwPassword, WriteEPC(Words(puwNewEPC, ubNewEPCWordLength)));
    }

    /// <summary>
    /// Writes the EPC and its length (the PC); a locked EPC bank only in the secured state.
    /// </summary>
    static TagOperation WriteEPC(ushort[] rguwNewEPC)
    {
        return (pTag, bSecured, pEntry) =>
        {
            if (pTag.rgbLocked[(int)tTagMemoryBank.TMB_EPC] && !bSecured)
            {
                return tTagErrorCode.TEC_MemoryLocked;
            }
            pTag.SetEPC(rguwNewEPC);
            return tTagErrorCode.TEC_NoError;
        };
    }

    /// <summary>
    /// Start and Do show the chosen tag's RSSI on the reader's LED bar, Stop turns it off.
    /// </summary>
    public bool SyncRSSILedBarSpecific(byte ubEPCWordLength, ushort* puwEPC, tRSSILedBarControlFlag enRSSILedBarControlFlag)
    {
        StandInPort pPort = Port;
        StandInReader pReader = pPort.Reader;
        return pPort.AnswerTags("SyncRSSILedBarSpecific", Words(puwEPC, ubEPCWordLength), 0, (pTag, bSecured, pEntry) =>
        {
            pReader.ubRSSILedBar = enRSSILedBarControlFlag != tRSSILedBarControlFlag.RLBCF_Stop ? pTag.ubRSSI : (byte)0;
            return tTagErrorCode.TEC_NoError;
        });
    }

    /// <summary>
    /// Opens the chosen tag as OpenNoninventoriedTag opens the one tag; its entry carries the
    /// handle. The flags are taken as given.
    /// </summary>
    public bool OpenSpecificTag(byte ubEPCWordLength, ushort* puwEPC, byte ubFlags)
    {
        return OpenTag("OpenSpecificTag", Words(puwEPC, ubEPCWordLength));
    }
}
