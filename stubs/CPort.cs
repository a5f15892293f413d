// Stand-in for the native driver's port object (CPort): the wrapper creates it in memory of
// its own, registers its result handlers, opens it and sends commands through its members.
// Not the real driver: a port reaches a StandInReader of this process, and every command
// answers at once, on the calling thread, through the registered result handler. A member
// returns true when the command could not be sent, as the driver's do.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

public unsafe partial struct CPort
{
    IntPtr m_hPort;

    internal StandInPort Port
    {
        get { return (StandInPort)GCHandle.FromIntPtr(m_hPort).Target; }
    }

    /// <summary>
    /// Constructs the port in the memory it stands in and returns it.
    /// </summary>
    public CPort* Create()
    {
        CPort* pSelf = (CPort*)Unsafe.AsPointer(ref this);
        m_hPort = GCHandle.ToIntPtr(GCHandle.Alloc(new StandInPort(pSelf)));
        return pSelf;
    }

    /// <summary>
    /// The destructor: closes the port, without freeing its memory.
    /// </summary>
    public void DeleteMe()
    {
        if (m_hPort != IntPtr.Zero)
        {
            Port.Close();
            GCHandle.FromIntPtr(m_hPort).Free();
            m_hPort = IntPtr.Zero;
        }
    }

    /// <summary>
    /// Registers the result handler of the command or message of that name.
    /// </summary>
    public void SetResultHandler(string sName, IntPtr pfnResultHandler)
    {
        Port.SetResultHandler(sName, pfnResultHandler);
    }

    public bool OpenSerial(byte ubPort, uint udwBaudRate, byte ubUartParity, byte ubUartStopBits, byte ubUartFlowControl)
    {
        return Port.Open(StandInReader.FindBySerialPort(ubPort), 0);
    }

    /// <summary>
    /// Opens the port to the reader at that address (an IP address or a network name) with the
    /// Ethernet generation given (2 or 3).
    /// </summary>
    public bool OpenEthernet(sbyte* pcAddress, ushort uwPort, byte ubGeneration, uint udwKeepAliveTime)
    {
        return Port.Open(StandInReader.FindByAddress(new string(pcAddress)), ubGeneration);
    }

    public bool Close()
    {
        Port.Close();
        return false;
    }

    public bool GetMode()
    {
        StandInPort pPort = Port;
        if (!pPort.Answers)
        {
            return true;
        }
        ((delegate* unmanaged[Cdecl]<tCommandFunctionMode, CPort*, void*, void>)pPort.Handler("GetMode"))(pPort.Reader.enMode, pPort.pSelf, null);
        return false;
    }

    public bool SetMode(tCommandFunctionMode enCommandFunctionMode)
    {
        StandInPort pPort = Port;
        if (!pPort.Answers)
        {
            return true;
        }
        pPort.Reader.enMode = enCommandFunctionMode;
        ((delegate* unmanaged[Cdecl]<tResultFlag, CPort*, void*, void>)pPort.Handler("SetMode"))(tResultFlag.RF_NoError, pPort.pSelf, null);
        return false;
    }
}
