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
    /// What the running ASync command does to each tag (see AnswerTags), and the tags it
    /// reported coming that have not gone.
    /// </summary>
    ushort[] m_rguwASyncEPC;
    uint m_udwASyncPassword;
    TagOperation m_fnASyncOperation;
    readonly HashSet<StandInTag> m_rgASyncReported = new HashSet<StandInTag>();

    /// <summary>
    /// Runs the operation (none: an inventory) after an access with the password, on every tag in
    /// the field that takes part (see TakesPart) or, when rguwEPC is given, on the tag with that
    /// EPC alone, and answers: a command named ASync... starts and reports the tags as coming
    /// (see TagPlaced for the tags that come later), any other answers its list (RF_NoTag when
    /// no tag answered). Returns true when the port does not answer.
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
                EPCListEntry pEntry = Operate(pTag, rguwEPC, udwPassword, fnOperation);
                if (pEntry != null)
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
        m_rguwASyncEPC = rguwEPC;
        m_udwASyncPassword = udwPassword;
        m_fnASyncOperation = fnOperation;
        m_rgASyncReported.Clear();
        m_nASyncTagCount = 0;
        m_dtASyncStart = DateTime.UtcNow;
        sASyncCommand = sName;
        AnswerASyncSync(tResultFlag.RF_NoError, tStartStopHeartbeatFlag.SSHBF_Start);
        ReportASync(sName, tComingGoingFlag.CGF_Coming, rgEntries);
        return false;
    }

    /// <summary>
    /// The tag's entry after the access and the operation, or null when the tag does not take
    /// part or does not answer.
    /// </summary>
    EPCListEntry Operate(StandInTag pTag, ushort[] rguwEPC, uint udwPassword, TagOperation fnOperation)
    {
        if (rguwEPC != null ? !pTag.rguwEPC.AsSpan().SequenceEqual(rguwEPC) : !TakesPart(pTag))
        {
            return null;
        }
        bool bSecured;
        EPCListEntry pEntry = new EPCListEntry(pTag);
        pEntry.enTagErrorCode = pTag.Access(udwPassword, out bSecured);
        if (pEntry.enTagErrorCode == tTagErrorCode.TEC_NoError && fnOperation != null)
        {
            pEntry.enTagErrorCode = fnOperation(pTag, bSecured, pEntry);
        }
        return pEntry.enTagErrorCode != tTagErrorCode.TEC_NoAnswer ? pEntry : null;
    }

    /// <summary>
    /// Reports tags through the ASync handler of the command; the raw commands' handler has no
    /// coming/going flag and reports no going tag. The tags coming count for the tag rate.
    /// </summary>
    void ReportASync(string sCommand, tComingGoingFlag enComingGoingFlag, List<EPCListEntry> rgEntries)
    {
        bool bRaw = sCommand.Contains("Raw");
        if (rgEntries.Count == 0 || bRaw && enComingGoingFlag == tComingGoingFlag.CGF_Going)
        {
            return;
        }
        if (enComingGoingFlag == tComingGoingFlag.CGF_Coming)
        {
            rgEntries.ForEach(e => m_rgASyncReported.Add(e.pTag));
            m_nASyncTagCount += rgEntries.Count;
        }
        AnswerEPCList(sCommand + "ASync", bRaw ? null : (byte)enComingGoingFlag, rgEntries);
    }

    /// <summary>
    /// A tag placed in the field while an ASync command runs is handled as the tags at its start
    /// were, and reported coming.
    /// </summary>
    internal void TagPlaced(StandInTag pTag)
    {
        string sCommand = sASyncCommand;
        if (sCommand == null)
        {
            return;
        }
        EPCListEntry pEntry;
        lock (Reader.csState)
        {
            pEntry = Operate(pTag, m_rguwASyncEPC, m_udwASyncPassword, m_fnASyncOperation);
        }
        if (pEntry != null)
        {
            ReportASync(sCommand, tComingGoingFlag.CGF_Coming, new List<EPCListEntry> { pEntry });
        }
    }

    /// <summary>
    /// A tag the running ASync command reported, taken out of the field, is reported going.
    /// </summary>
    internal void TagRemoved(StandInTag pTag)
    {
        string sCommand = sASyncCommand;
        if (sCommand != null && m_rgASyncReported.Remove(pTag))
        {
            ReportASync(sCommand, tComingGoingFlag.CGF_Going, new List<EPCListEntry> { new EPCListEntry(pTag) });
        }
    }

    /// <summary>
    /// The tags per second the running ASync command reported coming, over at least one second; 0 when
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
