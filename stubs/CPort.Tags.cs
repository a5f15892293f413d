// Stand-in for the native driver's port object (CPort), continued. Not the real driver.
using System.Collections.Generic;

public unsafe partial struct CPort
{
    public bool ASyncUntraceableAny(uint udwPassword, bool bU, byte ubEPC, byte ubTID, bool bUser, byte ubRange)
    {
        return true;
    }

    public bool ASyncReadBufferAny(uint udwPassword, ushort uwWordPointer, ushort uwBitCount)
    {
        return true;
    }

    public bool ASyncReadAfterWriteAny(uint udwPassword, tTagMemoryBank enTagMemoryBank, uint udwWordPointer, byte ubCount, ushort* puwData)
    {
        return true;
    }

    public bool ASyncReadDataRaw(uint udwPassword, tTagMemoryBank enTagMemoryBank, uint udwWordPointer, byte ubCount)
    {
        return true;
    }

    public bool ASyncReadAndAuthenticateAny(uint udwPassword, tTagMemoryBank enTagMemoryBank, uint udwWordPointer, byte ubCount, byte ubCSI, ushort uwMessageBitLength, byte* pubMessage)
    {
        return true;
    }

    public bool ASyncSJ5511ActivateSecureModeAny(uint udwPassword, byte ubRFU)
    {
        return true;
    }

    public bool ASyncSJ5511AuthenticateOBUAny(uint udwPassword, bool bTC, byte ubRFU, byte* pubR96)
    {
        return true;
    }

    public bool ASyncNXPG2XReadProtectAny(uint udwPassword)
    {
        return true;
    }

    public bool ASyncNXPG2XResetReadProtectAny(uint udwPassword)
    {
        return true;
    }

    public bool ASyncNXPG2XChangeEASAny(uint udwPassword, byte ubEASAlarmBit)
    {
        return true;
    }

    public bool ASyncNXPG2XEASAlarm()
    {
        return true;
    }

    public bool ASyncStopCommand()
    {
        return true;
    }

    public bool ASyncGetTagRate()
    {
        return true;
    }

    public bool StartInventory()
    {
        return true;
    }

    public bool DirectBulkGetEPCs(ushort uwTimeToRead)
    {
        return true;
    }

    public bool SyncReadDataUntilEndOfBankAny(uint udwPassword, tTagMemoryBank enTagMemoryBank, uint udwWordPointer, byte ubCount)
    {
        return true;
    }

    public bool ASyncReadDataUntilEndOfBankAny(uint udwPassword, tTagMemoryBank enTagMemoryBank, uint udwWordPointer, byte ubCount)
    {
        return true;
    }

    public bool SyncGetEPCs()
    {
        StandInPort pPort = Port;
        if (!pPort.Answers)
        {
            return true;
        }
        List<EPCListEntry> rgEntries = pPort.Reader.TagsInField().ConvertAll(t => new EPCListEntry(t));
        pPort.AnswerEPCList("SyncGetEPCs", (byte)(rgEntries.Count != 0 ? tResultFlag.RF_NoError : tResultFlag.RF_NoTag), rgEntries);
        return false;
    }

    public bool SyncBulkGetEPCs(ushort uwTimeToRead)
    {
        return true;
    }

    public bool SyncReadDataAny(uint udwPassword, tTagMemoryBank enTagMemoryBank, uint udwWordPointer, byte ubCount)
    {
        return true;
    }

    public bool SyncReadVarAny(uint udwPassword, tTagMemoryBank enTagMemoryBank, uint udwWordPointer, byte ubCount)
    {
        return true;
    }

    public bool SyncWriteDataAny(uint udwPassword, tTagMemoryBank enTagMemoryBank, uint udwWordPointer, byte ubCount, ushort* puwData)
    {
        return true;
    }

    public bool SyncWriteMaskedDataAny(uint udwPassword, tTagMemoryBank enTagMemoryBank, uint udwWordPointer, byte ubCount, ushort* puwData, ushort* puwMask)
    {
        return true;
    }

    public bool SyncBlockEraseAny(uint udwPassword, tTagMemoryBank enTagMemoryBank, uint udwWordPointer, byte ubCount)
    {
        return true;
    }

    public bool SyncLockAny(uint udwPassword, uint udwPayload)
    {
        return true;
    }

    public bool SyncKillAny(uint udwPassword, byte ubRecommissioningBits)
    {
        return true;
    }

    public bool SyncBlockPermalockAny(uint udwPassword, byte ubReadLock, tTagMemoryBank enTagMemoryBank, uint udwBlockPointer, byte ubCount, ushort* puwMask)
    {
        return true;
    }

    public bool SyncAuthenticateAny(uint udwPassword, byte ubCSI, ushort uwMessageBitLength, byte* pubMessage)
    {
        return true;
    }

    public bool SyncUntraceableAny(uint udwPassword, bool bU, byte ubEPC, byte ubTID, bool bUser, byte ubRange)
    {
        return true;
    }

    public bool SyncReadBufferAny(uint udwPassword, ushort uwWordPointer, ushort uwBitCount)
    {
        return true;
    }

    public bool SyncReadAfterWriteAny(uint udwPassword, tTagMemoryBank enTagMemoryBank, uint udwWordPointer, byte ubCount, ushort* puwData)
    {
        return true;
    }

    public bool SyncReadAndAuthenticateAny(uint udwPassword, tTagMemoryBank enTagMemoryBank, uint udwWordPointer, byte ubCount, byte ubCSI, ushort uwMessageBitLength, byte* pubMessage)
    {
        return true;
    }

    public bool SyncSJ5511ActivateSecureModeAny(uint udwPassword, byte ubRFU)
    {
        return true;
    }

    public bool SyncSJ5511AuthenticateOBUAny(uint udwPassword, bool bTC, byte ubRFU, byte* pubR96)
    {
        return true;
    }

    public bool SyncNXPG2XReadProtectAny(uint udwPassword)
    {
        return true;
    }

    public bool SyncNXPG2XResetReadProtectAny(uint udwPassword)
    {
        return true;
    }

    public bool SyncNXPG2XChangeEASAny(uint udwPassword, byte ubEASAlarmBit)
    {
        return true;
    }

    public bool SyncNXPG2XEASAlarm()
    {
        return true;
    }

    public bool ASyncGetRawEPCs()
    {
        return true;
    }

    public bool ASyncGetEPCs()
    {
        return true;
    }

    public bool ASyncReadDataAny(uint udwPassword, tTagMemoryBank enTagMemoryBank, uint udwWordPointer, byte ubCount)
    {
        return true;
    }

    public bool ASyncReadVarAny(uint udwPassword, tTagMemoryBank enTagMemoryBank, uint udwWordPointer, byte ubCount)
    {
        return true;
    }

    public bool ASyncWriteDataAny(uint udwPassword, tTagMemoryBank enTagMemoryBank, uint udwWordPointer, byte ubCount, ushort* puwData)
    {
        return true;
    }

    public bool ASyncWriteMaskedDataAny(uint udwPassword, tTagMemoryBank enTagMemoryBank, uint udwWordPointer, byte ubCount, ushort* puwData, ushort* puwMask)
    {
        return true;
    }

    public bool ASyncBlockEraseAny(uint udwPassword, tTagMemoryBank enTagMemoryBank, uint udwWordPointer, byte ubCount)
    {
        return true;
    }

    public bool ASyncLockAny(uint udwPassword, uint udwPayload)
    {
        return true;
    }

    public bool ASyncKillAny(uint udwPassword, byte ubRecommissioningBits)
    {
        return true;
    }

    public bool ASyncBlockPermalockAny(uint udwPassword, byte ubReadLock, tTagMemoryBank enTagMemoryBank, uint udwBlockPointer, byte ubCount, ushort* puwMask)
    {
        return true;
    }

    public bool ASyncAuthenticateAny(uint udwPassword, byte ubCSI, ushort uwMessageBitLength, byte* pubMessage)
    {
        return true;
    }
}
