// Stand-in for the native driver's connection state, continued: the Gen2 conversation the
// low-level Gen2 commands hold with the tags of the stand-in reader (Select flags, the inventory
// round, the tag singulated and its handle). Not the real driver; slot counting is kept plain:
// the tags of a round answer in the order they stand in the field, one per slot.
using System;
using System.Collections.Generic;

public sealed unsafe partial class StandInPort
{
    enum tGen2State
    {
        GS_Arbitrate,
        GS_Reply,
        GS_Acknowledged,
        GS_Open
    }

    /// <summary>
    /// The tags whose flag is set: indexes 0-3 the sessions S0-S3 (inventoried flag B), index 4
    /// the SL flag (asserted).
    /// </summary>
    readonly HashSet<StandInTag>[] m_rgrgFlagged = { new HashSet<StandInTag>(), new HashSet<StandInTag>(), new HashSet<StandInTag>(), new HashSet<StandInTag>(), new HashSet<StandInTag>() };
    bool m_bSelectOnSL;
    byte m_ubSel;
    byte m_ubSession;
    byte m_ubTarget;
    List<StandInTag> m_rgRound = new List<StandInTag>();

    StandInTag m_pTag;
    tGen2State m_enState;
    /// <summary>
    /// The RN16 the tag replied with; in the open state its handle.
    /// </summary>
    ushort m_uwHandle;
    /// <summary>
    /// The last RN16 from ReqRN: what the tag takes the cover-coded halves and data with.
    /// </summary>
    ushort m_uwRN;
    bool m_bSecured;
    int m_nFirstHalf = -1;

    internal ushort uwHandle
    {
        get { return m_uwHandle; }
    }

    static ushort NewRN()
    {
        return (ushort)Random.Shared.Next(0x10000);
    }

    /// <summary>
    /// Whether the tag in the conversation, still in the field, has reached that state and goes
    /// by that handle (or RN16).
    /// </summary>
    bool Holds(ushort uwHandle, tGen2State enState)
    {
        return m_enState >= enState && uwHandle == m_uwHandle && Reader.TagsInField().Contains(m_pTag);
    }

    /// <summary>
    /// Select: sets the SL flag (target 4) or the inventoried flag of a session (0-3) of every
    /// tag, as the action gives for tags whose memory matches the mask and for the others.
    /// </summary>
    internal tResultFlag Select(byte ubTarget, byte ubAction, tTagMemoryBank enTagMemoryBank, uint udwPointer, byte ubMaskBitLength, byte* pubMask)
    {
        if (ubTarget > 4 || ubAction > 7)
        {
            return tResultFlag.RF_ParameterError;
        }
        HashSet<StandInTag> rgFlagged = m_rgrgFlagged[ubTarget];
        foreach (StandInTag pTag in Reader.TagsInField())
        {
            if (Selected(rgFlagged.Contains(pTag), ubTarget, ubAction, Matches(pTag, enTagMemoryBank, udwPointer, ubMaskBitLength, pubMask)))
            {
                rgFlagged.Add(pTag);
            }
            else
            {
                rgFlagged.Remove(pTag);
            }
        }
        m_bSelectOnSL |= ubTarget == 4;
        m_enState = tGen2State.GS_Arbitrate;
        m_rgRound.Clear();
        return tResultFlag.RF_NoError;
    }

    /// <summary>
    /// A tag's flag (SL asserted, or inventoried B) after a Select with that target and action,
    /// as its memory matches the mask or not.
    /// </summary>
    static bool Selected(bool bFlagged, byte ubTarget, byte ubAction, bool bMatches)
    {
        // A: assert (SL asserted, inventoried A), D: deassert, N: negate, .: nothing.
        char cAction = (bMatches ? "AA.NDD.." : "D.D.A.AN")[ubAction];
        if (cAction == 'N')
        {
            return !bFlagged;
        }
        return cAction == '.' ? bFlagged : (cAction == 'A') == (ubTarget == 4);
    }

    /// <summary>
    /// Whether a tag takes part in an inventory or an Any command: whether a Query with the
    /// reader's Sel, session and target takes it once the select filters that are on have acted,
    /// in filter order, on fresh flags (SL deasserted, every session A).
    /// </summary>
    bool TakesPart(StandInTag pTag)
    {
        bool[] rgbFlags = new bool[5];
        foreach (StandInReader.SelectFilter pFilter in Reader.rgSelectFilters)
        {
            if (pFilter.enOnOffFlag == tOnOffFlag.OOF_On && pFilter.ubTarget <= 4)
            {
                fixed (byte* pubMask = pFilter.rgubMask)
                {
                    rgbFlags[pFilter.ubTarget] = Selected(rgbFlags[pFilter.ubTarget], pFilter.ubTarget, pFilter.ubAction, Matches(pTag, (tTagMemoryBank)pFilter.ubTagMemoryBank, pFilter.udwBitPointer, pFilter.ubMaskBitLength, pubMask));
                }
            }
        }
        return Takes(Reader.ubSel, Reader.ubTarget, rgbFlags[4], rgbFlags[Reader.ubSession]);
    }

    static bool Matches(StandInTag pTag, tTagMemoryBank enTagMemoryBank, uint udwPointer, int nBits, byte* pubMask)
    {
        ushort[] rguwBank = pTag.rguwBanks[(int)enTagMemoryBank];
        if (udwPointer + (ulong)nBits > (ulong)rguwBank.Length * 16)
        {
            return false;
        }
        for (int i = 0; i < nBits; i++)
        {
            long nBit = udwPointer + i;
            if ((rguwBank[nBit / 16] >> (15 - (int)(nBit % 16)) & 1) != (pubMask[i / 8] >> (7 - i % 8) & 1))
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Whether a Query with that Sel (0-1 all, 2 SL deasserted, 3 SL asserted) and target (0 A,
    /// 1 B) takes a tag with those flags (SL, and inventoried B in the Query's session).
    /// </summary>
    static bool Takes(byte ubSel, byte ubTarget, bool bSL, bool bInventoriedB)
    {
        return (ubSel < 2 || bSL == (ubSel == 3)) && bInventoriedB == (ubTarget == 1);
    }

    /// <summary>
    /// Query: starts a round with the tags the Sel, the session and the target choose (see
    /// Takes); the first of them replies with an RN16.
    /// </summary>
    internal tResultFlag Query(byte ubSel, byte ubSession, byte ubTarget, out ushort uwRN)
    {
        uwRN = 0;
        if (ubSel > 3 || ubSession > 3 || ubTarget > 1)
        {
            return tResultFlag.RF_ParameterError;
        }
        EndSlot();
        m_ubSel = ubSel;
        m_ubSession = ubSession;
        m_ubTarget = ubTarget;
        return StartRound(out uwRN);
    }

    /// <summary>
    /// QueryRep (bNewRound false) gives the next slot to the next tag of the round; QueryAdjust
    /// starts the round again with the tags not yet inventoried. Tags of another session do not
    /// hear them.
    /// </summary>
    internal tResultFlag QueryRepOrAdjust(byte ubSession, bool bNewRound, out ushort uwRN)
    {
        uwRN = 0;
        if (ubSession != m_ubSession)
        {
            return tResultFlag.RF_NoTag;
        }
        EndSlot();
        return bNewRound ? StartRound(out uwRN) : NextSlot(out uwRN);
    }

    tResultFlag StartRound(out ushort uwRN)
    {
        m_rgRound = Reader.TagsInField().FindAll(t => Takes(m_ubSel, m_ubTarget, m_rgrgFlagged[4].Contains(t), m_rgrgFlagged[m_ubSession].Contains(t)));
        return NextSlot(out uwRN);
    }

    tResultFlag NextSlot(out ushort uwRN)
    {
        uwRN = 0;
        if (m_rgRound.Count == 0)
        {
            return tResultFlag.RF_NoTag;
        }
        m_pTag = m_rgRound[0];
        m_rgRound.RemoveAt(0);
        m_enState = tGen2State.GS_Reply;
        uwRN = m_uwHandle = NewRN();
        return tResultFlag.RF_NoError;
    }

    /// <summary>
    /// Ends the slot: a tag acknowledged in it is inventoried, its flag in the session flips.
    /// </summary>
    void EndSlot()
    {
        if (m_enState >= tGen2State.GS_Acknowledged && !m_rgrgFlagged[m_ubSession].Remove(m_pTag))
        {
            m_rgrgFlagged[m_ubSession].Add(m_pTag);
        }
        m_enState = tGen2State.GS_Arbitrate;
    }

    /// <summary>
    /// ACK with the tag's RN16 (or handle): the tag, acknowledged, backscatters its PC and EPC.
    /// Null when no tag goes by that RN16.
    /// </summary>
    internal StandInTag ACK(ushort uwRN)
    {
        if (!Holds(uwRN, tGen2State.GS_Reply))
        {
            return null;
        }
        if (m_enState == tGen2State.GS_Reply)
        {
            m_enState = tGen2State.GS_Acknowledged;
        }
        return m_pTag;
    }

    /// <summary>
    /// NAK: the tag in the conversation goes back to arbitrate, not inventoried.
    /// </summary>
    internal void NAK()
    {
        m_enState = tGen2State.GS_Arbitrate;
    }

    /// <summary>
    /// ReqRN: an acknowledged tag answers its handle and is open (secured when its access
    /// password is 0); an open one answers a fresh RN16.
    /// </summary>
    internal bool ReqRN(ushort uwHandle, out ushort uwRN)
    {
        uwRN = 0;
        if (!Holds(uwHandle, tGen2State.GS_Acknowledged))
        {
            return false;
        }
        if (m_enState == tGen2State.GS_Acknowledged)
        {
            Open(m_pTag);
        }
        else
        {
            m_uwRN = NewRN();
        }
        uwRN = m_uwRN;
        return true;
    }

    void Open(StandInTag pTag)
    {
        m_pTag = pTag;
        m_enState = tGen2State.GS_Open;
        m_uwHandle = m_uwRN = NewRN();
        m_bSecured = pTag.udwAccessPassword == 0;
        m_nFirstHalf = -1;
    }

    /// <summary>
    /// Opens, without a round, the tag with the EPC given or, with none given, the one tag in the
    /// field (of those with SL asserted once a Select on SL was sent). The answer's entry carries
    /// the handle as its data word.
    /// </summary>
    internal tResultFlag OpenTag(List<EPCListEntry> rgEntries, ushort[] rguwEPC)
    {
        List<StandInTag> rgTags = Reader.TagsInField().FindAll(t => rguwEPC != null ? t.rguwEPC.AsSpan().SequenceEqual(rguwEPC) : !m_bSelectOnSL || m_rgrgFlagged[4].Contains(t));
        m_enState = tGen2State.GS_Arbitrate;
        if (rgTags.Count != 1)
        {
            return rgTags.Count == 0 ? tResultFlag.RF_NoTag : tResultFlag.RF_MoreThanOneTagInField;
        }
        Open(rgTags[0]);
        EPCListEntry pEntry = new EPCListEntry(m_pTag);
        pEntry.rguwData = new ushort[] { m_uwHandle };
        rgEntries.Add(pEntry);
        return tResultFlag.RF_NoError;
    }

    /// <summary>
    /// Runs a command on the open tag that goes by that handle, with whether it is secured;
    /// TEC_NoAnswer when there is none.
    /// </summary>
    internal tTagErrorCode OnTag(ushort uwHandle, Func<StandInTag, bool, tTagErrorCode> fnCommand)
    {
        if (!Holds(uwHandle, tGen2State.GS_Open))
        {
            return tTagErrorCode.TEC_NoAnswer;
        }
        lock (Reader.csState)
        {
            return fnCommand(m_pTag, m_bSecured);
        }
    }

    /// <summary>
    /// Takes one cover-coded password half: the first is kept, the second gives the password.
    /// </summary>
    bool TakeHalf(ushort uwCoveredHalf, out uint udwPassword)
    {
        ushort uwHalf = (ushort)(uwCoveredHalf ^ m_uwRN);
        udwPassword = (uint)(m_nFirstHalf << 16 | uwHalf);
        bool bSecond = m_nFirstHalf >= 0;
        m_nFirstHalf = bSecond ? -1 : uwHalf;
        return bSecond;
    }

    /// <summary>
    /// Access, one cover-coded half of the access password at a time. The right password secures
    /// the tag; a wrong one sends it back to arbitrate.
    /// </summary>
    internal tTagErrorCode Access(ushort uwHandle, ushort uwCoveredHalf)
    {
        return OnTag(uwHandle, (t, b) =>
        {
            uint udwPassword;
            if (!TakeHalf(uwCoveredHalf, out udwPassword))
            {
                return tTagErrorCode.TEC_NoError;
            }
            t.Access(udwPassword, out m_bSecured);
            if (!m_bSecured)
            {
                m_enState = tGen2State.GS_Arbitrate;
                return tTagErrorCode.TEC_AccessDenied;
            }
            return tTagErrorCode.TEC_NoError;
        });
    }

    /// <summary>
    /// Kill, one cover-coded half of the kill password at a time. After the second the tag is
    /// killed or, with a wrong password, back to arbitrate. Recommissioning is not modelled.
    /// </summary>
    internal tTagErrorCode Kill(ushort uwHandle, ushort uwCoveredHalf, byte ubRecommissioningBits)
    {
        return OnTag(uwHandle, (t, b) =>
        {
            uint udwPassword;
            if (!TakeHalf(uwCoveredHalf, out udwPassword))
            {
                return tTagErrorCode.TEC_NoError;
            }
            m_enState = tGen2State.GS_Arbitrate;
            return ubRecommissioningBits != 0 ? tTagErrorCode.TEC_NotSupported : t.Kill(udwPassword);
        });
    }

    /// <summary>
    /// Write of one word, cover-coded with the last RN16.
    /// </summary>
    internal tTagErrorCode Write(ushort uwHandle, tTagMemoryBank enTagMemoryBank, uint udwPointer, ushort uwCoveredData)
    {
        ushort[] rguwData = { (ushort)(uwCoveredData ^ m_uwRN) };
        return OnTag(uwHandle, (t, bSecured) => t.Write(enTagMemoryBank, udwPointer, rguwData, bSecured));
    }

    /// <summary>
    /// The sequence a reader sends for a password: per half ReqRN, then the half cover-coded
    /// with the RN16 it gave.
    /// </summary>
    internal tTagErrorCode PasswordSequence(ushort uwHandle, uint udwPassword, Func<ushort, tTagErrorCode> fnHalf)
    {
        tTagErrorCode enTagErrorCode = tTagErrorCode.TEC_NoAnswer;
        for (int nShift = 16; nShift >= 0; nShift -= 16)
        {
            ushort uwRN;
            if (!ReqRN(uwHandle, out uwRN))
            {
                return tTagErrorCode.TEC_NoAnswer;
            }
            enTagErrorCode = fnHalf((ushort)(udwPassword >> nShift ^ uwRN));
        }
        return enTagErrorCode;
    }

    internal tTagErrorCode WriteSequence(ushort uwHandle, tTagMemoryBank enTagMemoryBank, uint udwPointer, ushort uwData)
    {
        ushort uwRN;
        return ReqRN(uwHandle, out uwRN) ? Write(uwHandle, enTagMemoryBank, udwPointer, (ushort)(uwData ^ uwRN)) : tTagErrorCode.TEC_NoAnswer;
    }

    /// <summary>
    /// The open tag's answer to a message (authenticate, custom command): nAnswerBits of the
    /// message bytes in turn, each XOR the tag's TID bytes in turn. Plain, no cryptography.
    /// </summary>
    internal tTagErrorCode TagAnswer(ushort uwHandle, byte[] rgubMessage, int nAnswerBits, out byte[] rgubAnswer)
    {
        byte[] rgubAnswerOfTag = null;
        tTagErrorCode enTagErrorCode = OnTag(uwHandle, (t, b) =>
        {
            ushort[] rguwTID = t.rguwBanks[(int)tTagMemoryBank.TMB_TID];
            rgubAnswerOfTag = new byte[(nAnswerBits + 7) / 8];
            for (int i = 0; i < rgubAnswerOfTag.Length; i++)
            {
                ushort uwTID = rguwTID.Length != 0 ? rguwTID[i / 2 % rguwTID.Length] : (ushort)0;
                rgubAnswerOfTag[i] = (byte)((rgubMessage.Length != 0 ? rgubMessage[i % rgubMessage.Length] : 0) ^ (i % 2 == 0 ? uwTID >> 8 : uwTID));
            }
            if (nAnswerBits % 8 != 0)
            {
                rgubAnswerOfTag[rgubAnswerOfTag.Length - 1] &= (byte)(0xFF << (8 - nAnswerBits % 8));
            }
            return tTagErrorCode.TEC_NoError;
        });
        rgubAnswer = rgubAnswerOfTag;
        return enTagErrorCode;
    }
}
