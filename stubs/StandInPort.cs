// Stand-in for the native driver's connection state: what one open port holds (the reader it
// reached and the result handlers the wrapper registered). Not the real driver.
using System;
using System.Collections.Generic;

public sealed unsafe partial class StandInPort
{
    internal readonly CPort* pSelf;
    readonly Dictionary<string, IntPtr> m_rgpfnResultHandlers = new Dictionary<string, IntPtr>();

    internal StandInReader Reader;
    /// <summary>
    /// 0 for a serial port, else the Ethernet generation the port was opened with.
    /// </summary>
    internal byte ubGeneration;

    internal StandInPort(CPort* pSelf)
    {
        this.pSelf = pSelf;
    }

    internal void SetResultHandler(string sName, IntPtr pfnResultHandler)
    {
        lock (m_rgpfnResultHandlers)
        {
            m_rgpfnResultHandlers[sName] = pfnResultHandler;
        }
    }

    /// <summary>
    /// The registered result handler of that name, as a function pointer.
    /// </summary>
    internal void* Handler(string sName)
    {
        lock (m_rgpfnResultHandlers)
        {
            IntPtr pfn;
            if (!m_rgpfnResultHandlers.TryGetValue(sName, out pfn) || pfn == IntPtr.Zero)
            {
                throw new InvalidOperationException("No result handler registered: " + sName);
            }
            return (void*)pfn;
        }
    }

    /// <summary>
    /// A command gets through only on an open port that speaks the reader's protocol.
    /// </summary>
    internal bool Answers
    {
        get { return Reader != null && (ubGeneration == 0 || ubGeneration == Reader.ubGeneration); }
    }

    internal bool Open(StandInReader pReader, byte ubGeneration)
    {
        if (pReader == null)
        {
            return true;
        }
        Reader = pReader;
        this.ubGeneration = ubGeneration;
        lock (pReader.csState)
        {
            pReader.rgPorts.Add(this);
        }
        return false;
    }

    internal void Close()
    {
        StandInReader pReader = Reader;
        if (pReader != null)
        {
            lock (pReader.csState)
            {
                pReader.rgPorts.Remove(this);
            }
            Reader = null;
        }
    }

    /// <summary>
    /// Answers a tag result list through the handler of that name, whose first parameter is a
    /// result or coming/going flag (null: a raw commands' ASync handler, which has none), and
    /// frees the list once the handler has returned.
    /// </summary>
    internal void AnswerEPCList(string sName, byte? ubFlag, IList<EPCListEntry> rgEntries)
    {
        byte ubExtendedResultFlag = Reader.ubExtendedResultFlag;
        stEPCListEntry* pstEPCList = EPCList.Build(rgEntries, ubExtendedResultFlag, Reader.ubAntenna, Reader.udwFrequency);
        try
        {
            if (ubFlag.HasValue)
            {
                ((delegate* unmanaged[Cdecl]<byte, byte, stEPCListEntry*, CPort*, void*, void>)Handler(sName))(ubFlag.Value, ubExtendedResultFlag, pstEPCList, pSelf, null);
            }
            else
            {
                ((delegate* unmanaged[Cdecl]<byte, stEPCListEntry*, CPort*, void*, void>)Handler(sName))(ubExtendedResultFlag, pstEPCList, pSelf, null);
            }
        }
        finally
        {
            EPCList.Free(pstEPCList);
        }
    }

    /// <summary>
    /// The ASync command running on this port (the name its Sync and ASync handlers start
    /// with), or null.
    /// </summary>
    internal string sASyncCommand;

    /// <summary>
    /// Answers the Sync handler of the running ASync command.
    /// </summary>
    internal void AnswerASyncSync(tResultFlag enResultFlag, tStartStopHeartbeatFlag enStartStopHeartbeatFlag)
    {
        ((delegate* unmanaged[Cdecl]<tResultFlag, tStartStopHeartbeatFlag, CPort*, void*, void>)Handler(sASyncCommand + "Sync"))(enResultFlag, enStartStopHeartbeatFlag, pSelf, null);
    }
}
