// Stand-in for the native driver's reader search object (CSearchReaderIP), which finds readers
// on the network and sends broadcasts to them by MAC. Not the real driver: the "network" is the
// StandInReader list of this process. The wrapper allocates it (112 bytes) and constructs it in
// place with Create.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

public unsafe partial struct CSearchReaderIP
{
    IntPtr m_hResultHandlers;

    Dictionary<string, IntPtr> ResultHandlers
    {
        get { return (Dictionary<string, IntPtr>)GCHandle.FromIntPtr(m_hResultHandlers).Target; }
    }

    public CSearchReaderIP* Create()
    {
        m_hResultHandlers = GCHandle.ToIntPtr(GCHandle.Alloc(new Dictionary<string, IntPtr>()));
        return (CSearchReaderIP*)Unsafe.AsPointer(ref this);
    }

    /// <summary>
    /// The destructor, without freeing the memory.
    /// </summary>
    public void DeleteMe()
    {
        if (m_hResultHandlers != IntPtr.Zero)
        {
            GCHandle.FromIntPtr(m_hResultHandlers).Free();
            m_hResultHandlers = IntPtr.Zero;
        }
    }

    public void SetResultHandler(string sName, IntPtr pfnResultHandler)
    {
        ResultHandlers[sName] = pfnResultHandler;
    }

    public bool Init()
    {
        return false;
    }

    /// <summary>
    /// The registered result handler of that name, as a function pointer.
    /// </summary>
    void* Handler(string sName)
    {
        IntPtr pfn;
        if (!ResultHandlers.TryGetValue(sName, out pfn) || pfn == IntPtr.Zero)
        {
            throw new InvalidOperationException("No result handler registered: " + sName);
        }
        return (void*)pfn;
    }

    /// <summary>
    /// Reports every reader of this process to the FoundReaderIP result handler, at once.
    /// </summary>
    public bool StartSearchReaderIP()
    {
        void* pfnFoundReaderIP = Handler("FoundReaderIP");
        foreach (StandInReader pReader in StandInReader.All())
        {
            tFoundReaderIP stFoundReaderIP = default;
            pReader.DescribeFound(&stFoundReaderIP);
            ((delegate* unmanaged[Cdecl]<tFoundReaderIP*, void>)pfnFoundReaderIP)(&stFoundReaderIP);
        }
        return false;
    }

    // A broadcast to a MAC no reader has is sent all the same; no reader reacts or answers.

    public bool SendBeepBroadcast(byte* pubMAC, ushort uwBuzzerTime)
    {
        StandInReader pReader = StandInReader.FindByMAC(pubMAC);
        if (pReader != null)
        {
            lock (pReader.csState)
            {
                pReader.udwBuzzerTime += uwBuzzerTime;
            }
        }
        return false;
    }

    public bool SendBlinkBroadcast(byte* pubMAC, byte ubBlinkCount)
    {
        StandInReader pReader = StandInReader.FindByMAC(pubMAC);
        if (pReader != null)
        {
            lock (pReader.csState)
            {
                pReader.udwBlinks += ubBlinkCount;
            }
        }
        return false;
    }

    /// <summary>
    /// The reader with that MAC loads its factory defaults and answers with its MAC and an info
    /// text.
    /// </summary>
    public bool SendFactoryDefaultBroadcast(byte* pubMAC)
    {
        StandInReader pReader = StandInReader.FindByMAC(pubMAC);
        if (pReader != null)
        {
            pReader.LoadFactoryDefaults();
            IntPtr pcInfo = Marshal.StringToHGlobalAnsi(string.Format("{0} ({1}): factory defaults loaded", pReader.sNetworkName, pReader.sSerialNumber));
            try
            {
                fixed (byte* pubReaderMAC = pReader.rgubMACAddress)
                {
                    ((delegate* unmanaged[Cdecl]<byte, byte*, sbyte*, void>)Handler("SendFactoryDefaultBroadcast"))((byte)tResultFlag.RF_NoError, pubReaderMAC, (sbyte*)pcInfo);
                }
            }
            finally
            {
                Marshal.FreeHGlobal(pcInfo);
            }
        }
        return false;
    }
}
