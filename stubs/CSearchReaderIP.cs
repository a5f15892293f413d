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

    public bool SendBeepBroadcast(byte* pubMAC, ushort uwBuzzerTime)
    {
        return true;
    }

    public bool SendBlinkBroadcast(byte* pubMAC, byte ubBlinkCount)
    {
        return true;
    }
}
