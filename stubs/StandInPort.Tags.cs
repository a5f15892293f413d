// Stand-in for the native driver's connection state, continued: how the tag commands act on the
// tags in the reader's field and answer. Not the real driver. One operation serves an Any
// command (every tag in the field), its Specific twin (the tag with the EPC given) and the Sync
// and ASync forms of both.
using System;
using System.Collections.Generic;

/// <summary>
/// What a tag command does to one tag, in the state the access password gave it (bSecured): it
/// fills the tag's entry and returns the tag's error code; TEC_NoAnswer leaves the tag out.
/// </summary>
public delegate tTagErrorCode TagOperation(StandInTag pTag, bool bSecured, EPCListEntry pEntry);

public sealed unsafe partial class StandInPort
{
    int m_nASyncTagCount;
    DateTime m_dtASyncStart;

    /// <summary>
    /// Runs the operation (none: an inventory) after an access with the password, on every tag in
    /// the field or, when rguwEPC is given, on the tag with that EPC alone, and answers: a command
    /// named ASync... starts (see StartASync), any other answers its list (RF_NoTag when no tag
    /// answered). Returns true when the port does not answer.
    /// </summary>
    internal bool AnswerTags(string sName, ushort[] rguwEPC, uint udwPassword, TagOperation fnOperation)
    {
        if (!Answers)
        {
            return true;
        }
        List<EPCListEntry> rgEntries = new List<EPCListEntry>();
        lock (Reader.csState)
        {
            foreach (StandInTag pTag in Reader.TagsInField())
            {
                if (rguwEPC != null && !pTag.rguwEPC.AsSpan().SequenceEqual(rguwEPC))
                {
                    continue;
                }
                bool bSecured;
                EPCListEntry pEntry = new EPCListEntry(pTag);
                pEntry.enTagErrorCode = pTag.Access(udwPassword, out bSecured);
                if (pEntry.enTagErrorCode == tTagErrorCode.TEC_NoError && fnOperation != null)
                {
                    pEntry.enTagErrorCode = fnOperation(pTag, bSecured, pEntry);
                }
                if (pEntry.enTagErrorCode != tTagErrorCode.TEC_NoAnswer)
                {
                    rgEntries.Add(pEntry);
                }
            }
        }
        if (!sName.StartsWith("ASync"))
        {
            AnswerEPCList(sName, (byte)(rgEntries.Count != 0 ? tResultFlag.RF_NoError : tResultFlag.RF_NoTag), rgEntries);
            return false;
        }
        m_nASyncTagCount = rgEntries.Count;
        m_dtASyncStart = DateTime.UtcNow;
        if (!sName.Contains("Raw"))
        {
            StartASync(sName, rgEntries);
            return false;
        }
        // The raw commands' ASync handler has no coming/going flag.
        sASyncCommand = sName;
        AnswerASyncSync(tResultFlag.RF_NoError, tStartStopHeartbeatFlag.SSHBF_Start);
        if (rgEntries.Count != 0)
        {
            stEPCListEntry* pstEPCList = EPCList.Build(rgEntries, Reader.ubAntenna, Reader.udwFrequency);
            try
            {
                ((delegate* unmanaged[Cdecl]<byte, stEPCListEntry*, CPort*, void*, void>)Handler(sName + "ASync"))(Reader.ubExtendedResultFlag, pstEPCList, pSelf, null);
            }
            finally
            {
                EPCList.Free(pstEPCList);
            }
        }
        return false;
    }

    /// <summary>
    /// The tags per second the running ASync command reported, over at least one second; 0 when
    /// none runs.
    /// </summary>
    internal ushort ASyncTagRate()
    {
        if (sASyncCommand == null)
        {
            return 0;
        }
        double dSeconds = Math.Max(1.0, (DateTime.UtcNow - m_dtASyncStart).TotalSeconds);
        return (ushort)Math.Min(ushort.MaxValue, m_nASyncTagCount / dSeconds);
    }

    internal static ushort[] Words(ushort* puwWords, int nCount)
    {
        return puwWords != null ? new Span<ushort>(puwWords, nCount).ToArray() : new ushort[0];
    }

    internal static byte[] Bytes(byte* pubBytes, int nCount)
    {
        return pubBytes != null ? new Span<byte>(pubBytes, nCount).ToArray() : new byte[0];
    }

    // The tag operations, one for each command and its twins.

    internal static TagOperation ReadData(tTagMemoryBank enTagMemoryBank, uint udwWordPointer, byte ubCount)
    {
        return (pTag, bSecured, pEntry) => pTag.ReadShown(enTagMemoryBank, udwWordPointer, ubCount, bSecured, out pEntry.rguwData);
    }

    /// <summary>
    /// ReadVar and ReadDataUntilEndOfBank: up to ubCount words (0: to the end of the bank).
    /// </summary>
    internal static TagOperation ReadVar(tTagMemoryBank enTagMemoryBank, uint udwWordPointer, byte ubCount)
    {
        return (pTag, bSecured, pEntry) => pTag.ReadVar(enTagMemoryBank, udwWordPointer, ubCount, bSecured, out pEntry.rguwData, out pEntry.ubMoreWords);
    }

    internal static TagOperation WriteData(tTagMemoryBank enTagMemoryBank, uint udwWordPointer, ushort[] rguwData)
    {
        return (pTag, bSecured, pEntry) => pTag.Write(enTagMemoryBank, udwWordPointer, rguwData, bSecured);
    }

    internal static TagOperation WriteMaskedData(tTagMemoryBank enTagMemoryBank, uint udwWordPointer, ushort[] rguwData, ushort[] rguwMask)
    {
        return (pTag, bSecured, pEntry) => pTag.WriteMasked(enTagMemoryBank, udwWordPointer, rguwData, rguwMask, bSecured);
    }

    internal static TagOperation ReadAfterWrite(tTagMemoryBank enTagMemoryBank, uint udwWordPointer, ushort[] rguwData)
    {
        return Then(WriteData(enTagMemoryBank, udwWordPointer, rguwData), ReadData(enTagMemoryBank, udwWordPointer, (byte)rguwData.Length));
    }

    internal static TagOperation Lock(uint udwPayload)
    {
        return (pTag, bSecured, pEntry) => pTag.Lock(udwPayload, bSecured);
    }

    /// <summary>
    /// Kill takes the kill password (the access before it is made with none).
    /// </summary>
    internal static TagOperation Kill(uint udwKillPassword)
    {
        return (pTag, bSecured, pEntry) => pTag.Kill(udwKillPassword);
    }

    internal static TagOperation BlockPermalock(byte ubReadLock, tTagMemoryBank enTagMemoryBank, uint udwBlockPointer, ushort[] rguwMask)
    {
        return (pTag, bSecured, pEntry) => pTag.BlockPermalock(ubReadLock, enTagMemoryBank, udwBlockPointer, rguwMask, bSecured, out pEntry.rguwData);
    }

    /// <summary>
    /// The message is the bytes its bit length takes.
    /// </summary>
    internal static TagOperation Authenticate(byte* pubMessage, ushort uwMessageBitLength)
    {
        byte[] rgubMessage = Bytes(pubMessage, (uwMessageBitLength + 7) / 8);
        return (pTag, bSecured, pEntry) =>
        {
            pEntry.rgubGen2V2Message = pTag.Authenticate(rgubMessage);
            return tTagErrorCode.TEC_NoError;
        };
    }

    internal static TagOperation ReadAndAuthenticate(tTagMemoryBank enTagMemoryBank, uint udwWordPointer, byte ubCount, byte* pubMessage, ushort uwMessageBitLength)
    {
        return Then(ReadData(enTagMemoryBank, udwWordPointer, ubCount), Authenticate(pubMessage, uwMessageBitLength));
    }

    internal static TagOperation ReadBuffer(ushort uwWordPointer, ushort uwBitCount)
    {
        return (pTag, bSecured, pEntry) => pTag.ReadBuffer(uwWordPointer, uwBitCount, out pEntry.rgubGen2V2Message);
    }

    /// <summary>
    /// The first operation, then the second when the first went well.
    /// </summary>
    internal static TagOperation Then(TagOperation fnFirst, TagOperation fnSecond)
    {
        return (pTag, bSecured, pEntry) =>
        {
            tTagErrorCode enTagErrorCode = fnFirst(pTag, bSecured, pEntry);
            return enTagErrorCode != tTagErrorCode.TEC_NoError ? enTagErrorCode : fnSecond(pTag, bSecured, pEntry);
        };
    }

    /// <summary>
    /// A change of the tag's state that only the secured state may make.
    /// </summary>
    internal static TagOperation Secured(Action<StandInTag> fnChange)
    {
        return (pTag, bSecured, pEntry) =>
        {
            if (!bSecured)
            {
                return tTagErrorCode.TEC_AccessDenied;
            }
            fnChange(pTag);
            return tTagErrorCode.TEC_NoError;
        };
    }

    internal static TagOperation Untraceable(byte ubEPC, byte ubTID, bool bUser)
    {
        return Secured(pTag => pTag.Untraceable(ubEPC, ubTID, bUser));
    }

    internal static TagOperation SJ5511ActivateSecureMode()
    {
        return (pTag, bSecured, pEntry) =>
        {
            pTag.bSJ5511SecureMode = true;
            pEntry.stSJ5511Data = SJ5511Data(true, false, null);
            return tTagErrorCode.TEC_NoError;
        };
    }

    /// <summary>
    /// In secure mode the tag answers the 96 bits with its response to them; else it reports that
    /// it did not execute.
    /// </summary>
    internal static TagOperation SJ5511AuthenticateOBU(bool bTC, byte* pubR96)
    {
        byte[] rgubR96 = Bytes(pubR96, 12);
        return (pTag, bSecured, pEntry) =>
        {
            pEntry.stSJ5511Data = SJ5511Data(pTag.bSJ5511SecureMode, bTC, pTag.bSJ5511SecureMode ? pTag.Respond(rgubR96) : null);
            return tTagErrorCode.TEC_NoError;
        };
    }

    static stSJ5511Data SJ5511Data(bool bExecutionStatus, bool bTransmissionCounter, byte[] rgubCiphertext)
    {
        stSJ5511Data stData = new stSJ5511Data();
        stData.bExecutionStatus = (byte)(bExecutionStatus ? 1 : 0);
        stData.bTransmissionCounter = (byte)(bTransmissionCounter ? 1 : 0);
        stData.ubCiphertextLength = (byte)(rgubCiphertext != null ? Math.Min(rgubCiphertext.Length, 32) : 0);
        for (int i = 0; i < stData.ubCiphertextLength; i++)
        {
            stData.rgubCiphertext[i] = rgubCiphertext[i];
        }
        return stData;
    }

    internal static TagOperation NXPG2XReadProtect(bool bReadProtected)
    {
        return Secured(pTag => pTag.bReadProtected = bReadProtected);
    }

    internal static TagOperation NXPG2XChangeEAS(byte ubEASAlarmBit)
    {
        return Secured(pTag => pTag.bEAS = ubEASAlarmBit != 0);
    }

    /// <summary>
    /// The EAS alarm: only the tags whose EAS bit is set answer.
    /// </summary>
    internal static TagOperation NXPG2XEASAlarm()
    {
        return (pTag, bSecured, pEntry) => pTag.bEAS ? tTagErrorCode.TEC_NoError : tTagErrorCode.TEC_NoAnswer;
    }
}
