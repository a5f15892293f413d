// Stand-in for the native driver's port object (CPort), continued: the inventory and the tag
// commands on any tag in the field, Sync and ASync. Not the real driver; each acts on the
// stand-in reader's tags through StandInPort.AnswerTags and the tag operation it names.
using static StandInPort;

public unsafe partial struct CPort
{
    public bool ASyncUntraceableAny(uint udwPassword, bool bU, byte ubEPC, byte ubTID, bool bUser, byte ubRange)
    {
        return Port.AnswerTags("ASyncUntraceableAny", null, udwPassword, Untraceable(ubEPC, ubTID, bUser));
    }

    public bool ASyncReadBufferAny(uint udwPassword, ushort uwWordPointer, ushort uwBitCount)
    {
        return Port.AnswerTags("ASyncReadBufferAny", null, udwPassword, ReadBuffer(uwWordPointer, uwBitCount));
    }

    public bool ASyncReadAfterWriteAny(uint udwPassword, tTagMemoryBank enTagMemoryBank, uint udwWordPointer, byte ubCount, ushort* puwData)
    {
        return Port.AnswerTags("ASyncReadAfterWriteAny", null, udwPassword, ReadAfterWrite(enTagMemoryBank, udwWordPointer, Words(puwData, ubCount)));
    }

    public bool ASyncReadDataRaw(uint udwPassword, tTagMemoryBank enTagMemoryBank, uint udwWordPointer, byte ubCount)
    {
        return Port.AnswerTags("ASyncReadDataRaw", null, udwPassword, ReadData(enTagMemoryBank, udwWordPointer, ubCount));
    }

    public bool ASyncReadAndAuthenticateAny(uint udwPassword, tTagMemoryBank enTagMemoryBank, uint udwWordPointer, byte ubCount, byte ubCSI, ushort uwMessageBitLength, byte* pubMessage)
    {
        return Port.AnswerTags("ASyncReadAndAuthenticateAny", null, udwPassword, ReadAndAuthenticate(enTagMemoryBank, udwWordPointer, ubCount, pubMessage, uwMessageBitLength));
    }

    public bool ASyncSJ5511ActivateSecureModeAny(uint udwPassword, byte ubRFU)
    {
        return Port.AnswerTags("ASyncSJ5511ActivateSecureModeAny", null, udwPassword, SJ5511ActivateSecureMode());
    }

    public bool ASyncSJ5511AuthenticateOBUAny(uint udwPassword, bool bTC, byte ubRFU, byte* pubR96)
    {
        return Port.AnswerTags("ASyncSJ5511AuthenticateOBUAny", null, udwPassword, SJ5511AuthenticateOBU(bTC, pubR96));
    }

    public bool ASyncNXPG2XReadProtectAny(uint udwPassword)
    {
        return Port.AnswerTags("ASyncNXPG2XReadProtectAny", null, udwPassword, NXPG2XReadProtect(true));
    }

    public bool ASyncNXPG2XResetReadProtectAny(uint udwPassword)
    {
        return Port.AnswerTags("ASyncNXPG2XResetReadProtectAny", null, udwPassword, NXPG2XReadProtect(false));
    }

    public bool ASyncNXPG2XChangeEASAny(uint udwPassword, byte ubEASAlarmBit)
    {
        return Port.AnswerTags("ASyncNXPG2XChangeEASAny", null, udwPassword, NXPG2XChangeEAS(ubEASAlarmBit));
    }

    public bool ASyncNXPG2XEASAlarm()
    {
        return Port.AnswerTags("ASyncNXPG2XEASAlarm", null, 0, NXPG2XEASAlarm());
    }

    /// <summary>
    /// Answers its own handler, then ends the running ASync command: its Sync handler gets the
    /// stop flag.
    /// </summary>
    public bool ASyncStopCommand()
    {
        StandInPort pPort = Port;
        if (!pPort.Answers)
        {
            return true;
        }
        ((delegate* unmanaged[Cdecl]<tResultFlag, CPort*, void*, void>)pPort.Handler("ASyncStopCommand"))(tResultFlag.RF_NoError, pPort.pSelf, null);
        if (pPort.sASyncCommand != null)
        {
            pPort.AnswerASyncSync(tResultFlag.RF_NoError, tStartStopHeartbeatFlag.SSHBF_Stop);
            pPort.sASyncCommand = null;
        }
        return false;
    }

    public bool ASyncGetTagRate()
    {
        StandInPort pPort = Port;
        if (!pPort.Answers)
        {
            return true;
        }
        ((delegate* unmanaged[Cdecl]<tResultFlag, ushort, CPort*, void*, void>)pPort.Handler("ASyncGetTagRate"))(tResultFlag.RF_NoError, pPort.ASyncTagRate(), pPort.pSelf, null);
        return false;
    }

    /// <summary>
    /// Starts an inventory round: RF_NoTag when no tag is in the field.
    /// </summary>
    public bool StartInventory()
    {
        StandInPort pPort = Port;
        if (!pPort.Answers)
        {
            return true;
        }
        tResultFlag enResultFlag = pPort.Reader.TagsInField().Count != 0 ? tResultFlag.RF_NoError : tResultFlag.RF_NoTag;
        ((delegate* unmanaged[Cdecl]<tResultFlag, CPort*, void*, void>)pPort.Handler("StartInventory"))(enResultFlag, pPort.pSelf, null);
        return false;
    }

    public bool DirectBulkGetEPCs(ushort uwTimeToRead)
    {
        return Port.AnswerTags("DirectBulkGetEPCs", null, 0, null);
    }

    public bool SyncReadDataUntilEndOfBankAny(uint udwPassword, tTagMemoryBank enTagMemoryBank, uint udwWordPointer, byte ubCount)
    {
        return Port.AnswerTags("SyncReadDataUntilEndOfBankAny", null, udwPassword, ReadVar(enTagMemoryBank, udwWordPointer, ubCount));
    }

    public bool ASyncReadDataUntilEndOfBankAny(uint udwPassword, tTagMemoryBank enTagMemoryBank, uint udwWordPointer, byte ubCount)
    {
        return Port.AnswerTags("ASyncReadDataUntilEndOfBankAny", null, udwPassword, ReadVar(enTagMemoryBank, udwWordPointer, ubCount));
    }

    public bool SyncGetEPCs()
    {
        return Port.AnswerTags("SyncGetEPCs", null, 0, null);
    }

    public bool SyncBulkGetEPCs(ushort uwTimeToRead)
    {
        return Port.AnswerTags("SyncBulkGetEPCs", null, 0, null);
    }

    public bool SyncReadDataAny(uint udwPassword, tTagMemoryBank enTagMemoryBank, uint udwWordPointer, byte ubCount)
    {
        return Port.AnswerTags("SyncReadDataAny", null, udwPassword, ReadData(enTagMemoryBank, udwWordPointer, ubCount));
    }

    public bool SyncReadVarAny(uint udwPassword, tTagMemoryBank enTagMemoryBank, uint udwWordPointer, byte ubCount)
    {
        return Port.AnswerTags("SyncReadVarAny", null, udwPassword, ReadVar(enTagMemoryBank, udwWordPointer, ubCount));
    }

    public bool SyncWriteDataAny(uint udwPassword, tTagMemoryBank enTagMemoryBank, uint udwWordPointer, byte ubCount, ushort* puwData)
    {
        return Port.AnswerTags("SyncWriteDataAny", null, udwPassword, WriteData(enTagMemoryBank, udwWordPointer, Words(puwData, ubCount)));
    }

    public bool SyncWriteMaskedDataAny(uint udwPassword, tTagMemoryBank enTagMemoryBank, uint udwWordPointer, byte ubCount, ushort* puwData, ushort* puwMask)
    {
        return Port.AnswerTags("SyncWriteMaskedDataAny", null, udwPassword, WriteMaskedData(enTagMemoryBank, udwWordPointer, Words(puwData, ubCount), Words(puwMask, ubCount)));
    }

    public bool SyncBlockEraseAny(uint udwPassword, tTagMemoryBank enTagMemoryBank, uint udwWordPointer, byte ubCount)
    {
        return Port.AnswerTags("SyncBlockEraseAny", null, udwPassword, WriteData(enTagMemoryBank, udwWordPointer, new ushort[ubCount]));
    }

    public bool SyncLockAny(uint udwPassword, uint udwPayload)
    {
        return Port.AnswerTags("SyncLockAny", null, udwPassword, Lock(udwPayload));
    }

    public bool SyncKillAny(uint udwPassword, byte ubRecommissioningBits)
    {
        return Port.AnswerTags("SyncKillAny", null, 0, Kill(udwPassword));
    }

    public bool SyncBlockPermalockAny(uint udwPassword, byte ubReadLock, tTagMemoryBank enTagMemoryBank, uint udwBlockPointer, byte ubCount, ushort* puwMask)
    {
        return Port.AnswerTags("SyncBlockPermalockAny", null, udwPassword, BlockPermalock(ubReadLock, enTagMemoryBank, udwBlockPointer, Words(puwMask, ubCount)));
    }

    public bool SyncAuthenticateAny(uint udwPassword, byte ubCSI, ushort uwMessageBitLength, byte* pubMessage)
    {
        return Port.AnswerTags("SyncAuthenticateAny", null, udwPassword, Authenticate(pubMessage, uwMessageBitLength));
    }

    public bool SyncUntraceableAny(uint udwPassword, bool bU, byte ubEPC, byte ubTID, bool bUser, byte ubRange)
    {
        return Port.AnswerTags("SyncUntraceableAny", null, udwPassword, Untraceable(ubEPC, ubTID, bUser));
    }

    public bool SyncReadBufferAny(uint udwPassword, ushort uwWordPointer, ushort uwBitCount)
    {
        return Port.AnswerTags("SyncReadBufferAny", null, udwPassword, ReadBuffer(uwWordPointer, uwBitCount));
    }

    public bool SyncReadAfterWriteAny(uint udwPassword, tTagMemoryBank enTagMemoryBank, uint udwWordPointer, byte ubCount, ushort* puwData)
    {
        return Port.AnswerTags("SyncReadAfterWriteAny", null, udwPassword, ReadAfterWrite(enTagMemoryBank, udwWordPointer, Words(puwData, ubCount)));
    }

    public bool SyncReadAndAuthenticateAny(uint udwPassword, tTagMemoryBank enTagMemoryBank, uint udwWordPointer, byte ubCount, byte ubCSI, ushort uwMessageBitLength, byte* pubMessage)
    {
        return Port.AnswerTags("SyncReadAndAuthenticateAny", null, udwPassword, ReadAndAuthenticate(enTagMemoryBank, udwWordPointer, ubCount, pubMessage, uwMessageBitLength));
    }

    public bool SyncSJ5511ActivateSecureModeAny(uint udwPassword, byte ubRFU)
    {
        return Port.AnswerTags("SyncSJ5511ActivateSecureModeAny", null, udwPassword, SJ5511ActivateSecureMode());
    }

    public bool SyncSJ5511AuthenticateOBUAny(uint udwPassword, bool bTC, byte ubRFU, byte* pubR96)
    {
        return Port.AnswerTags("SyncSJ5511AuthenticateOBUAny", null, udwPassword, SJ5511AuthenticateOBU(bTC, pubR96));
    }

    public bool SyncNXPG2XReadProtectAny(uint udwPassword)
    {
        return Port.AnswerTags("SyncNXPG2XReadProtectAny", null, udwPassword, NXPG2XReadProtect(true));
    }

    public bool SyncNXPG2XResetReadProtectAny(uint udwPassword)
    {
        return Port.AnswerTags("SyncNXPG2XResetReadProtectAny", null, udwPassword, NXPG2XReadProtect(false));
    }

    public bool SyncNXPG2XChangeEASAny(uint udwPassword, byte ubEASAlarmBit)
    {
        return Port.AnswerTags("SyncNXPG2XChangeEASAny", null, udwPassword, NXPG2XChangeEAS(ubEASAlarmBit));
    }

    public bool SyncNXPG2XEASAlarm()
    {
        return Port.AnswerTags("SyncNXPG2XEASAlarm", null, 0, NXPG2XEASAlarm());
    }

    public bool ASyncGetRawEPCs()
    {
        return Port.AnswerTags("ASyncGetRawEPCs", null, 0, null);
    }

    public bool ASyncGetEPCs()
    {
        return Port.AnswerTags("ASyncGetEPCs", null, 0, null);
    }

    public bool ASyncReadDataAny(uint udwPassword, tTagMemoryBank enTagMemoryBank, uint udwWordPointer, byte ubCount)
    {
        return Port.AnswerTags("ASyncReadDataAny", null, udwPassword, ReadData(enTagMemoryBank, udwWordPointer, ubCount));
    }

    public bool ASyncReadVarAny(uint udwPassword, tTagMemoryBank enTagMemoryBank, uint udwWordPointer, byte ubCount)
    {
        return Port.AnswerTags("ASyncReadVarAny", null, udwPassword, ReadVar(enTagMemoryBank, udwWordPointer, ubCount));
    }

    public bool ASyncWriteDataAny(uint udwPassword, tTagMemoryBank enTagMemoryBank, uint udwWordPointer, byte ubCount, ushort* puwData)
    {
        return Port.AnswerTags("ASyncWriteDataAny", null, udwPassword, WriteData(enTagMemoryBank, udwWordPointer, Words(puwData, ubCount)));
    }

    public bool ASyncWriteMaskedDataAny(uint udwPassword, tTagMemoryBank enTagMemoryBank, uint udwWordPointer, byte ubCount, ushort* puwData, ushort* puwMask)
    {
        return Port.AnswerTags("ASyncWriteMaskedDataAny", null, udwPassword, WriteMaskedData(enTagMemoryBank, udwWordPointer, Words(puwData, ubCount), Words(puwMask, ubCount)));
    }

    public bool ASyncBlockEraseAny(uint udwPassword, tTagMemoryBank enTagMemoryBank, uint udwWordPointer, byte ubCount)
    {
        return Port.AnswerTags("ASyncBlockEraseAny", null, udwPassword, WriteData(enTagMemoryBank, udwWordPointer, new ushort[ubCount]));
    }

    public bool ASyncLockAny(uint udwPassword, uint udwPayload)
    {
        return Port.AnswerTags("ASyncLockAny", null, udwPassword, Lock(udwPayload));
    }

    public bool ASyncKillAny(uint udwPassword, byte ubRecommissioningBits)
    {
        return Port.AnswerTags("ASyncKillAny", null, 0, Kill(udwPassword));
    }

    public bool ASyncBlockPermalockAny(uint udwPassword, byte ubReadLock, tTagMemoryBank enTagMemoryBank, uint udwBlockPointer, byte ubCount, ushort* puwMask)
    {
        return Port.AnswerTags("ASyncBlockPermalockAny", null, udwPassword, BlockPermalock(ubReadLock, enTagMemoryBank, udwBlockPointer, Words(puwMask, ubCount)));
    }

    public bool ASyncAuthenticateAny(uint udwPassword, byte ubCSI, ushort uwMessageBitLength, byte* pubMessage)
    {
        return Port.AnswerTags("ASyncAuthenticateAny", null, udwPassword, Authenticate(pubMessage, uwMessageBitLength));
    }
}
