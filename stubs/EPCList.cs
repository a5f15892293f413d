// Stand-in for the native driver's tag result lists: builds the native stEPCListEntry list the
// result handlers receive, and frees it after they return. Not the real driver.
using System;
using System.Collections.Generic;

/// <summary>
/// What one tag of a result list carries besides what the tag itself gives (port, RSSI, PC, EPC).
/// </summary>
public sealed class EPCListEntry
{
    public StandInTag pTag;
    public tTagErrorCode enTagErrorCode;
    public ushort[] rguwData;
    public byte ubMoreWords;
    public byte[] rgubGen2V2Message;
    public stSJ5511Data? stSJ5511Data;
    public tTagErrorCode[] rgenMultiReadTagErrorCode;
    public ushort[][] rgrguwMultiReadData;

    public EPCListEntry(StandInTag pTag)
    {
        this.pTag = pTag;
    }
}

public static unsafe class EPCList
{
    static readonly DateTime s_dtStart = DateTime.UtcNow;

    /// <summary>
    /// The optional fields of a result, by the bits of the extended result flag that select them.
    /// </summary>
    const byte ERFM_A = 0x01, ERFM_R = 0x02, ERFM_T = 0x04, ERFM_PC = 0x08, ERFM_FRTP = 0x10, ERFM_RDBM = 0x20, ERFM_TMS = 0x40;

    /// <summary>
    /// The list of the entries, with the optional fields the extended result flag selects (the
    /// others stay 0, no PC words).
    /// </summary>
    public static stEPCListEntry* Build(IList<EPCListEntry> rgEntries, byte ubExtendedResultFlag, byte ubPort, uint udwFrequency)
    {
        stEPCListEntry* pstFirst = null;
        for (int i = rgEntries.Count - 1; i >= 0; i--)
        {
            EPCListEntry pEntry = rgEntries[i];
            // The entry starts all zero because this stub's @new zeroes what it allocates, unlike
            // C++ operator new, which leaves the memory uninitialized; fields Build never sets,
            // such as uwTagPhase and the PC words after the first, rely on that.
            stEPCListEntry* p = (stEPCListEntry*)Module1.@new((ulong)sizeof(stEPCListEntry));
            p->pNext = pstFirst;
            pstFirst = p;
            p->ubPort = Has(ubExtendedResultFlag, ERFM_A) ? ubPort : (byte)0;
            p->ubRSSI = Has(ubExtendedResultFlag, ERFM_R) ? pEntry.pTag.ubRSSI : (byte)0;
            p->swRSSIdBmValue = Has(ubExtendedResultFlag, ERFM_RDBM) ? (short)(pEntry.pTag.ubRSSI / 2 - 128) : (short)0;
            p->udwTimestamp = Has(ubExtendedResultFlag, ERFM_T) ? (uint)(DateTime.UtcNow - s_dtStart).TotalMilliseconds : 0;
            p->ulwTimestampUTCMilliseconds = Has(ubExtendedResultFlag, ERFM_TMS) ? (ulong)DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() : 0;
            if (Has(ubExtendedResultFlag, ERFM_PC))
            {
                p->ubPCWordLength = 1;
                p->rguwPC[0] = pEntry.pTag.uwPC;
            }
            ushort[] rguwEPC = pEntry.pTag.rguwEPC;
            p->ubEPCWordLength = (byte)Math.Min(rguwEPC.Length, 31);
            for (int j = 0; j < p->ubEPCWordLength; j++)
            {
                p->rguwEPC[j] = rguwEPC[j];
            }
            p->enTagErrorCode = pEntry.enTagErrorCode;
            p->uwReadCount = 1;
            p->udwFrequency = Has(ubExtendedResultFlag, ERFM_FRTP) ? udwFrequency : 0;
            p->puwData = CopyWords(pEntry.rguwData, out p->ubCountWords);
            p->ubMoreWords = pEntry.ubMoreWords;
            if (pEntry.rgubGen2V2Message != null)
            {
                p->udwGen2V2MessageLength = (uint)pEntry.rgubGen2V2Message.Length;
                p->pubGen2V2Message = (byte*)Module1.malloc(pEntry.rgubGen2V2Message.Length);
                for (int j = 0; j < pEntry.rgubGen2V2Message.Length; j++)
                {
                    p->pubGen2V2Message[j] = pEntry.rgubGen2V2Message[j];
                }
            }
            if (pEntry.stSJ5511Data.HasValue)
            {
                p->pstSJ5511Data = (stSJ5511Data*)Module1.malloc(sizeof(stSJ5511Data));
                *p->pstSJ5511Data = pEntry.stSJ5511Data.Value;
            }
            if (pEntry.rgenMultiReadTagErrorCode != null)
            {
                p->ubMultiReadDataResultCount = (byte)pEntry.rgenMultiReadTagErrorCode.Length;
                p->pstMultiReadDataResult = (stMultiReadDataResult*)Module1.@new((ulong)(sizeof(stMultiReadDataResult) * p->ubMultiReadDataResultCount));
                for (int j = 0; j < p->ubMultiReadDataResultCount; j++)
                {
                    p->pstMultiReadDataResult[j].enTagErrorCode = pEntry.rgenMultiReadTagErrorCode[j];
                    p->pstMultiReadDataResult[j].puwData = CopyWords(pEntry.rgrguwMultiReadData[j], out p->pstMultiReadDataResult[j].ubCountWords);
                }
            }
        }
        return pstFirst;
    }

    public static void Free(stEPCListEntry* pstList)
    {
        while (pstList != null)
        {
            stEPCListEntry* pNext = pstList->pNext;
            Module1.free(pstList->puwData);
            Module1.free(pstList->pubGen2V2Message);
            Module1.free(pstList->pstSJ5511Data);
            for (int j = 0; pstList->pstMultiReadDataResult != null && j < pstList->ubMultiReadDataResultCount; j++)
            {
                Module1.free(pstList->pstMultiReadDataResult[j].puwData);
            }
            Module1.delete(pstList->pstMultiReadDataResult, 0);
            Module1.delete(pstList, (ulong)sizeof(stEPCListEntry));
            pstList = pNext;
        }
    }

    static bool Has(byte ubExtendedResultFlag, byte ubField)
    {
        return (ubExtendedResultFlag & ubField) != 0;
    }

    static ushort* CopyWords(ushort[] rguwWords, out byte ubCount)
    {
        ubCount = 0;
        if (rguwWords == null)
        {
            return null;
        }
        ubCount = (byte)Math.Min(rguwWords.Length, 255);
        ushort* puwWords = (ushort*)Module1.malloc(Math.Max(1, ubCount * 2));
        for (int i = 0; i < ubCount; i++)
        {
            puwWords[i] = rguwWords[i];
        }
        return puwWords;
    }
}
