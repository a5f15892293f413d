// Stand-in for the native driver's port object (CPort), continued. Not the real driver.

public unsafe partial struct CPort
{
    public bool OpenNoninventoriedTag(byte ubFlags)
    {
        return true;
    }

    public bool TxGen2CommandSelect(byte ubTarget, byte ubAction, tTagMemoryBank enTagMemoryBank, uint udwPointer, byte ubMaskBitLength, byte* pubMask)
    {
        return true;
    }

    public bool TxGen2CommandQuery(byte ubDivideRatio, byte ubMillerMode, byte ubTRext, byte ubSel, byte ubSession, byte ubTarget, byte ubInitialQ)
    {
        return true;
    }

    public bool TxGen2CommandQueryAdjust(byte ubSession, byte ubAdjustValue)
    {
        return true;
    }

    public bool TxGen2CommandQueryRep(byte ubSession)
    {
        return true;
    }

    public bool TxGen2CommandACK(ushort uwHandle)
    {
        return true;
    }

    public bool TxGen2CommandNAK()
    {
        return true;
    }

    public bool TxGen2CommandReqRN(ushort uwHandle)
    {
        return true;
    }

    public bool TxGen2CommandAccess(ushort uwHandle, ushort uwEncryptedPassword)
    {
        return true;
    }

    public bool TxGen2CommandRead(ushort uwHandle, tTagMemoryBank enTagMemoryBank, uint udwPointer, byte ubWordCount)
    {
        return true;
    }

    public bool TxGen2CommandWrite(ushort uwHandle, tTagMemoryBank enTagMemoryBank, uint udwPointer, ushort uwEncryptedData)
    {
        return true;
    }

    public bool TxGen2CommandKill(ushort uwHandle, ushort uwEncryptedKillPassword, byte ubRecommissioningBits, byte ubSecondKillFlag)
    {
        return true;
    }

    public bool TxGen2CommandLock(ushort uwHandle, uint udwPayload)
    {
        return true;
    }

    public bool TxGen2CommandBlockWrite(ushort uwHandle, tTagMemoryBank enTagMemoryBank, uint udwPointer, byte ubWordCount, ushort* puwData)
    {
        return true;
    }

    public bool TxGen2CommandBlockErase(ushort uwHandle, tTagMemoryBank enTagMemoryBank, uint udwPointer, byte ubWordCount)
    {
        return true;
    }

    public bool TxGen2CommandAuthenticate(ushort uwHandle, byte ubCSI, ushort uwMessageLength, byte* pubMessage)
    {
        return true;
    }

    public bool TxGen2CommandCustomCommand(byte ubBitCount, byte* pubData, byte ubAnswerBitCount, byte ubFlagRegister)
    {
        return true;
    }

    public bool TxSJ5511AuthenticateOBU(ushort uwHandle, bool bTC, byte ubRFU, byte* pubR96)
    {
        return true;
    }

    public bool OpenNoninventoriedTagAndSJ5511AuthenticateOBU(byte ubFlags, bool bTC, byte ubRFU, byte* pubR96)
    {
        return true;
    }

    public bool ExecuteAccessSequence(ushort uwHandle, uint udwPassword)
    {
        return true;
    }

    public bool ExecuteKillSequence(ushort uwHandle, uint udwPassword, byte ubRecommissioningBits)
    {
        return true;
    }

    public bool ExecuteWriteSequence(ushort uwHandle, tTagMemoryBank enTagMemoryBank, uint udwPointer, ushort uwData)
    {
        return true;
    }
}
