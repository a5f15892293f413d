// Stand-in for the native driver's port object (CPort), continued. Not the real driver.
using System;
using System.Collections.Generic;

public unsafe partial struct CPort
{
    /// <summary>
    /// The result flag of a command a tag answers: no tag when none goes by the handle.
    /// </summary>
    static tResultFlag FlagOf(tTagErrorCode enTagErrorCode)
    {
        return enTagErrorCode == tTagErrorCode.TEC_NoAnswer ? tResultFlag.RF_NoTag : enTagErrorCode == tTagErrorCode.TEC_AccessDenied ? tResultFlag.RF_AccessDenied : tResultFlag.RF_NoError;
    }

    static bool AnswerFlag(StandInPort pPort, string sName, tResultFlag enResultFlag)
    {
        ((delegate* unmanaged[Cdecl]<tResultFlag, CPort*, void*, void>)pPort.Handler(sName))(enResultFlag, pPort.pSelf, null);
        return false;
    }

    static bool AnswerWord(StandInPort pPort, string sName, tResultFlag enResultFlag, ushort uwWord)
    {
        ((delegate* unmanaged[Cdecl]<tResultFlag, ushort, CPort*, void*, void>)pPort.Handler(sName))(enResultFlag, uwWord, pPort.pSelf, null);
        return false;
    }

    static bool AnswerTagErrorCode(StandInPort pPort, string sName, tTagErrorCode enTagErrorCode)
    {
        ((delegate* unmanaged[Cdecl]<tResultFlag, tTagErrorCode, CPort*, void*, void>)pPort.Handler(sName))(FlagOf(enTagErrorCode), enTagErrorCode, pPort.pSelf, null);
        return false;
    }

    static bool AnswerHandle(StandInPort pPort, string sName, ushort uwHandle, tTagErrorCode enTagErrorCode)
    {
        ((delegate* unmanaged[Cdecl]<tResultFlag, tTagErrorCode, ushort, CPort*, void*, void>)pPort.Handler(sName))(FlagOf(enTagErrorCode), enTagErrorCode, uwHandle, pPort.pSelf, null);
        return false;
    }

    /// <summary>
    /// The 32 ciphertext bytes the tag answers an OBU authentication with, computed from R96.
    /// </summary>
    static byte[] SJ5511Ciphertext(StandInPort pPort, ushort uwHandle, byte* pubR96, out tTagErrorCode enTagErrorCode)
    {
        byte[] rgubCiphertext;
        enTagErrorCode = pPort.TagAnswer(uwHandle, new ReadOnlySpan<byte>(pubR96, 12).ToArray(), 256, out rgubCiphertext);
        return rgubCiphertext;
    }

    /// <summary>
    /// Opens the one tag in the field (see StandInPort.OpenTag); its entry carries the handle.
    /// </summary>
    public bool OpenNoninventoriedTag(byte ubFlags)
    {
        return OpenTag("OpenNoninventoriedTag", null);
    }

    /// <summary>
    /// Opens the tag with that EPC, or the one tag in the field (null), and answers its entry
    /// through the handler of that name.
    /// </summary>
    bool OpenTag(string sName, ushort[] rguwEPC)
    {
        StandInPort pPort = Port;
        if (!pPort.Answers)
        {
            return true;
        }
        List<EPCListEntry> rgEntries = new List<EPCListEntry>();
        tResultFlag enResultFlag = pPort.OpenTag(rgEntries, rguwEPC);
        pPort.AnswerEPCList(sName, (byte)enResultFlag, rgEntries);
        return false;
    }

    public bool TxGen2CommandSelect(byte ubTarget, byte ubAction, tTagMemoryBank enTagMemoryBank, uint udwPointer, byte ubMaskBitLength, byte* pubMask)
    {
        StandInPort pPort = Port;
        if (!pPort.Answers)
        {
            return true;
        }
        return AnswerFlag(pPort, "TxGen2CommandSelect", pPort.Select(ubTarget, ubAction, enTagMemoryBank, udwPointer, ubMaskBitLength, pubMask));
    }

    /// <summary>
    /// The stub passes only Sel, Session and Target on and drops the divide ratio, Miller mode,
    /// TRext and initial Q. In Gen2 these set the tags' backscatter link frequency, encoding, pilot
    /// tone and first slot count, so here the answers do not change with them.
    /// </summary>
    public bool TxGen2CommandQuery(byte ubDivideRatio, byte ubMillerMode, byte ubTRext, byte ubSel, byte ubSession, byte ubTarget, byte ubInitialQ)
    {
        StandInPort pPort = Port;
        if (!pPort.Answers)
        {
            return true;
        }
        ushort uwRN;
        tResultFlag enResultFlag = pPort.Query(ubSel, ubSession, ubTarget, out uwRN);
        return AnswerWord(pPort, "TxGen2CommandQuery", enResultFlag, uwRN);
    }

    /// <summary>
    /// ubAdjustValue is dropped here, whereas in Gen2 it tells the tags to raise, lower or keep Q.
    /// </summary>
    public bool TxGen2CommandQueryAdjust(byte ubSession, byte ubAdjustValue)
    {
        return QueryRepOrAdjust("TxGen2CommandQueryAdjust", ubSession, true);
    }

    public bool TxGen2CommandQueryRep(byte ubSession)
    {
        return QueryRepOrAdjust("TxGen2CommandQueryRep", ubSession, false);
    }

    /// <summary>
    /// Q is not counted: the tags of a round answer in order, one per slot.
    /// </summary>
    bool QueryRepOrAdjust(string sName, byte ubSession, bool bNewRound)
    {
        StandInPort pPort = Port;
        if (!pPort.Answers)
        {
            return true;
        }
        ushort uwRN;
        tResultFlag enResultFlag = pPort.QueryRepOrAdjust(ubSession, bNewRound, out uwRN);
        return AnswerWord(pPort, sName, enResultFlag, uwRN);
    }

    public bool TxGen2CommandACK(ushort uwHandle)
    {
        StandInPort pPort = Port;
        if (!pPort.Answers)
        {
            return true;
        }
        StandInTag pTag = pPort.ACK(uwHandle);
        ushort uwPC = pTag != null ? pTag.uwPC : (ushort)0;
        ushort[] rguwEPC = pTag != null ? pTag.rguwEPC : new ushort[0];
        fixed (ushort* puwEPC = rguwEPC)
        {
            ((delegate* unmanaged[Cdecl]<tResultFlag, byte, ushort*, byte, ushort*, CPort*, void*, void>)pPort.Handler("TxGen2CommandACK"))(pTag != null ? tResultFlag.RF_NoError : tResultFlag.RF_NoTag, (byte)(pTag != null ? 1 : 0), &uwPC, (byte)rguwEPC.Length, puwEPC, pPort.pSelf, null);
        }
        return false;
    }

    public bool TxGen2CommandNAK()
    {
        StandInPort pPort = Port;
        if (!pPort.Answers)
        {
            return true;
        }
        pPort.NAK();
        return AnswerFlag(pPort, "TxGen2CommandNAK", tResultFlag.RF_NoError);
    }

    public bool TxGen2CommandReqRN(ushort uwHandle)
    {
        StandInPort pPort = Port;
        if (!pPort.Answers)
        {
            return true;
        }
        ushort uwRN;
        tResultFlag enResultFlag = pPort.ReqRN(uwHandle, out uwRN) ? tResultFlag.RF_NoError : tResultFlag.RF_NoTag;
        return AnswerWord(pPort, "TxGen2CommandReqRN", enResultFlag, uwRN);
    }

    public bool TxGen2CommandAccess(ushort uwHandle, ushort uwEncryptedPassword)
    {
        StandInPort pPort = Port;
        if (!pPort.Answers)
        {
            return true;
        }
        return AnswerWord(pPort, "TxGen2CommandAccess", FlagOf(pPort.Access(uwHandle, uwEncryptedPassword)), uwHandle);
    }

    /// <summary>
    /// A word count of 0 reads the bank from the pointer to its end, as Gen2 has it.
    /// </summary>
    public bool TxGen2CommandRead(ushort uwHandle, tTagMemoryBank enTagMemoryBank, uint udwPointer, byte ubWordCount)
    {
        StandInPort pPort = Port;
        if (!pPort.Answers)
        {
            return true;
        }
        ushort[] rguwData = null;
        tTagErrorCode enTagErrorCode = pPort.OnTag(uwHandle, (t, bSecured) => t.Read(enTagMemoryBank, udwPointer, ubWordCount != 0 ? ubWordCount : Math.Max(0, t.rguwBanks[(int)enTagMemoryBank].Length - (int)udwPointer), bSecured, out rguwData));
        fixed (ushort* puwData = rguwData)
        {
            ((delegate* unmanaged[Cdecl]<tResultFlag, tTagErrorCode, ushort, byte, ushort*, CPort*, void*, void>)pPort.Handler("TxGen2CommandRead"))(FlagOf(enTagErrorCode), enTagErrorCode, uwHandle, (byte)(rguwData != null ? rguwData.Length : 0), puwData, pPort.pSelf, null);
        }
        return false;
    }

    public bool TxGen2CommandWrite(ushort uwHandle, tTagMemoryBank enTagMemoryBank, uint udwPointer, ushort uwEncryptedData)
    {
        StandInPort pPort = Port;
        if (!pPort.Answers)
        {
            return true;
        }
        return AnswerHandle(pPort, "TxGen2CommandWrite", uwHandle, pPort.Write(uwHandle, enTagMemoryBank, udwPointer, uwEncryptedData));
    }

    /// <summary>
    /// The tag counts the two password halves itself; ubSecondKillFlag is not needed for that.
    /// </summary>
    public bool TxGen2CommandKill(ushort uwHandle, ushort uwEncryptedKillPassword, byte ubRecommissioningBits, byte ubSecondKillFlag)
    {
        StandInPort pPort = Port;
        if (!pPort.Answers)
        {
            return true;
        }
        return AnswerHandle(pPort, "TxGen2CommandKill", uwHandle, pPort.Kill(uwHandle, uwEncryptedKillPassword, ubRecommissioningBits));
    }

    public bool TxGen2CommandLock(ushort uwHandle, uint udwPayload)
    {
        StandInPort pPort = Port;
        if (!pPort.Answers)
        {
            return true;
        }
        return AnswerHandle(pPort, "TxGen2CommandLock", uwHandle, pPort.OnTag(uwHandle, (t, bSecured) => t.Lock(udwPayload, bSecured)));
    }

    public bool TxGen2CommandBlockWrite(ushort uwHandle, tTagMemoryBank enTagMemoryBank, uint udwPointer, byte ubWordCount, ushort* puwData)
    {
        StandInPort pPort = Port;
        if (!pPort.Answers)
        {
            return true;
        }
        ushort[] rguwData = new ReadOnlySpan<ushort>(puwData, ubWordCount).ToArray();
        return AnswerHandle(pPort, "TxGen2CommandBlockWrite", uwHandle, pPort.OnTag(uwHandle, (t, bSecured) => t.Write(enTagMemoryBank, udwPointer, rguwData, bSecured)));
    }

    public bool TxGen2CommandBlockErase(ushort uwHandle, tTagMemoryBank enTagMemoryBank, uint udwPointer, byte ubWordCount)
    {
        StandInPort pPort = Port;
        if (!pPort.Answers)
        {
            return true;
        }
        return AnswerHandle(pPort, "TxGen2CommandBlockErase", uwHandle, pPort.OnTag(uwHandle, (t, bSecured) => t.Write(enTagMemoryBank, udwPointer, new ushort[ubWordCount], bSecured)));
    }

    /// <summary>
    /// The tag answers as many bits as the message has (see StandInPort.TagAnswer).
    /// </summary>
    public bool TxGen2CommandAuthenticate(ushort uwHandle, byte ubCSI, ushort uwMessageLength, byte* pubMessage)
    {
        StandInPort pPort = Port;
        if (!pPort.Answers)
        {
            return true;
        }
        byte[] rgubAnswer;
        // ubCSI is not passed on, so every crypto suite gets the same answer, whereas in Gen2 CSI
        // selects which crypto suite the tag applies.
        tTagErrorCode enTagErrorCode = pPort.TagAnswer(uwHandle, new ReadOnlySpan<byte>(pubMessage, (uwMessageLength + 7) / 8).ToArray(), uwMessageLength, out rgubAnswer);
        fixed (byte* pubData = rgubAnswer)
        {
            ((delegate* unmanaged[Cdecl]<tResultFlag, tTagErrorCode, ushort, byte*, CPort*, void*, void>)pPort.Handler("TxGen2CommandAuthenticate"))(FlagOf(enTagErrorCode), enTagErrorCode, (ushort)(rgubAnswer != null ? uwMessageLength : 0), pubData, pPort.pSelf, null);
        }
        return false;
    }

    /// <summary>
    /// The bits go to the open tag, which answers ubAnswerBitCount bits (see
    /// StandInPort.TagAnswer); the answer length is given in bytes.
    /// </summary>
    public bool TxGen2CommandCustomCommand(byte ubBitCount, byte* pubData, byte ubAnswerBitCount, byte ubFlagRegister)
    {
        StandInPort pPort = Port;
        if (!pPort.Answers)
        {
            return true;
        }
        byte[] rgubAnswer;
        tTagErrorCode enTagErrorCode = pPort.TagAnswer(pPort.uwHandle, new ReadOnlySpan<byte>(pubData, (ubBitCount + 7) / 8).ToArray(), ubAnswerBitCount, out rgubAnswer);
        fixed (byte* pubAnswer = rgubAnswer)
        {
            ((delegate* unmanaged[Cdecl]<tResultFlag, byte*, uint, CPort*, void*, void>)pPort.Handler("TxGen2CommandCustomCommand"))(FlagOf(enTagErrorCode), pubAnswer, (uint)(rgubAnswer != null ? rgubAnswer.Length : 0), pPort.pSelf, null);
        }
        return false;
    }

    public bool TxSJ5511AuthenticateOBU(ushort uwHandle, bool bTC, byte ubRFU, byte* pubR96)
    {
        StandInPort pPort = Port;
        if (!pPort.Answers)
        {
            return true;
        }
        tTagErrorCode enTagErrorCode;
        fixed (byte* pubCiphertext = SJ5511Ciphertext(pPort, uwHandle, pubR96, out enTagErrorCode))
        {
            ((delegate* unmanaged[Cdecl]<tResultFlag, tTagErrorCode, byte, byte*, CPort*, void*, void>)pPort.Handler("TxSJ5511AuthenticateOBU"))(FlagOf(enTagErrorCode), enTagErrorCode, (byte)(bTC ? 1 : 0), pubCiphertext, pPort.pSelf, null);
        }
        return false;
    }

    public bool OpenNoninventoriedTagAndSJ5511AuthenticateOBU(byte ubFlags, bool bTC, byte ubRFU, byte* pubR96)
    {
        StandInPort pPort = Port;
        if (!pPort.Answers)
        {
            return true;
        }
        List<EPCListEntry> rgEntries = new List<EPCListEntry>();
        tResultFlag enResultFlag = pPort.OpenTag(rgEntries, null);
        if (rgEntries.Count != 0)
        {
            tTagErrorCode enTagErrorCode;
            byte[] rgubCiphertext = SJ5511Ciphertext(pPort, pPort.uwHandle, pubR96, out enTagErrorCode);
            stSJ5511Data stData = new stSJ5511Data();
            stData.bExecutionStatus = 1;
            stData.bTransmissionCounter = (byte)(bTC ? 1 : 0);
            stData.ubCiphertextLength = (byte)rgubCiphertext.Length;
            for (int i = 0; i < rgubCiphertext.Length; i++)
            {
                stData.rgubCiphertext[i] = rgubCiphertext[i];
            }
            rgEntries[0].stSJ5511Data = stData;
        }
        pPort.AnswerEPCList("OpenNoninventoriedTagAndSJ5511AuthenticateOBU", (byte)enResultFlag, rgEntries);
        return false;
    }

    /// <summary>
    /// ReqRN and Access with each cover-coded half of the password, for the handle.
    /// </summary>
    public bool ExecuteAccessSequence(ushort uwHandle, uint udwPassword)
    {
        StandInPort pPort = Port;
        if (!pPort.Answers)
        {
            return true;
        }
        return AnswerFlag(pPort, "ExecuteAccessSequence", FlagOf(pPort.PasswordSequence(uwHandle, udwPassword, uwHalf => pPort.Access(uwHandle, uwHalf))));
    }

    /// <summary>
    /// ReqRN and Kill with each cover-coded half of the password, for the handle.
    /// </summary>
    public bool ExecuteKillSequence(ushort uwHandle, uint udwPassword, byte ubRecommissioningBits)
    {
        StandInPort pPort = Port;
        if (!pPort.Answers)
        {
            return true;
        }
        return AnswerTagErrorCode(pPort, "ExecuteKillSequence", pPort.PasswordSequence(uwHandle, udwPassword, uwHalf => pPort.Kill(uwHandle, uwHalf, ubRecommissioningBits)));
    }

    /// <summary>
    /// ReqRN and Write of the word cover-coded, for the handle.
    /// </summary>
    public bool ExecuteWriteSequence(ushort uwHandle, tTagMemoryBank enTagMemoryBank, uint udwPointer, ushort uwData)
    {
        StandInPort pPort = Port;
        if (!pPort.Answers)
        {
            return true;
        }
        return AnswerTagErrorCode(pPort, "ExecuteWriteSequence", pPort.WriteSequence(uwHandle, enTagMemoryBank, udwPointer, uwData));
    }
}
