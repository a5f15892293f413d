/*
 * Connects the managed reader wrapper to a native port object and forwards the reader's connection
 * and RF setting commands to it. ConnectReaderEx opens a port over serial, over Ethernet, or by
 * auto-discovery, which probes Gen2 and then Gen3 with a GetMode request. Every open registers the
 * managed result handlers with the port through reflection. Opening and closing are serialized
 * through m_semOpenAndClose, while each command method reads m_pPort once, returns
 * REC_NotInitialized when no port is open, and otherwise turns the native call's result into an
 * error code. Answers arrive later through the ...Native handlers, which convert native types and
 * pass them to the callbacks stored by the SetResultHandler... methods.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Threading;

namespace RRU4DotNet
{
    public partial class CRRU4 : IDisposable
    {
        /// <summary>
        /// Releases the native state of this instance by closing the reader, which disconnects the
        /// port and frees the search-reader object.
        /// </summary>
        private void ReleaseNativeResources()
        {
            this.CloseReader();
        }

        /// <summary>
        /// Tears down both native objects this instance holds. The port goes first, through
        /// DisconnectReader and its semaphore, and then the search-reader object under the monitor
        /// on m_csSearchReaderIP. A repeated call finds m_pSearchReaderIP null and skips the
        /// destroy and delete steps.
        /// </summary>
        private unsafe void CloseReader()
        {
            // The error code of DisconnectReader is ignored here; REC_NotInitialized only means
            // that no port was open.
            DisconnectReader();
            // Holding the monitor makes the read, destroy, delete and reset of m_pSearchReaderIP a
            // single step for any code that takes the same lock.
            System.Threading.Monitor.Enter(m_csSearchReaderIP);
            CSearchReaderIP* pSearchReaderIP = m_pSearchReaderIP;
            if (pSearchReaderIP != null)
            {
                // The object is first destroyed through Module1, and only then is its memory
                // released with the size given in the call.
                Module1.DestroySearchReaderIP(pSearchReaderIP);
                Module1.delete(pSearchReaderIP, 112ul);
            }
            // The reset happens on both paths, so the next caller sees null and does not destroy
            // the object a second time.
            m_pSearchReaderIP = null;
            System.Threading.Monitor.Exit(m_csSearchReaderIP);
            // Keeps this instance reachable until the native teardown above has finished.
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Connects without reporting which communication type was chosen, because the value
        /// ConnectReaderEx writes back lands in a local that is thrown away.
        /// </summary>
        public tReaderErrorCode ConnectReader(tCommunicationConfigData pstCommunicationConfigData)
        {
            int nUnused = 0;
            return this.ConnectReaderEx(pstCommunicationConfigData, ref nUnused);
        }

        /// <summary>
        /// How long the Ethernet auto-discovery waits for a generation to answer its GetMode probe.
        /// </summary>
        const int EthernetAutoDiscoverTimeoutMilliseconds = 2000;

        /// <summary>
        /// Opens the port the configuration names; a port opened before is closed first. For
        /// CT_EthernetAuto each Ethernet generation is probed with GetMode, Gen2 first, and the one
        /// that answers is kept. nCommunicationType gives back the communication type the port was
        /// opened with.
        /// </summary>
        public unsafe tReaderErrorCode ConnectReaderEx(tCommunicationConfigData pstCommunicationConfigData, ref int nCommunicationType)
        {
            tReaderErrorCode enReaderErrorCode;
            // Only one open or close runs at a time. The release in the finally block also covers
            // the early return for bad parameters.
            m_semOpenAndClose.WaitOne();
            try
            {
                // A null configuration or CT_None is refused before anything is closed, so a port
                // that is already open stays open in that case.
                if (pstCommunicationConfigData == null || pstCommunicationConfigData.enCommunicationType == tCommunicationType.CT_None)
                {
                    return tReaderErrorCode.REC_WrongParameters;
                }
                // From here on the old port is gone even if the new one fails to open. In that
                // case m_pPort stays null and later commands return REC_NotInitialized.
                ClosePort();
                tCommunicationType enCommunicationType = pstCommunicationConfigData.enCommunicationType;
                CPort* pPort;
                if (enCommunicationType == tCommunicationType.CT_EthernetAuto)
                {
                    // Both discovery events are reset before probing, so anything waiting on them
                    // blocks until the probes below have finished.
                    m_mreEthernetAutoDiscoverGen2Done.Reset();
                    m_mreEthernetAutoDiscoverDone.Reset();
                    // Gen2 is tried first. enCommunicationType follows the generation being
                    // probed, so the generation that answered is the one written back to the
                    // caller.
                    enCommunicationType = tCommunicationType.CT_EthernetGen2;
                    pPort = ProbeEthernetGeneration(pstCommunicationConfigData, enCommunicationType);
                    // m_bDeleteGen2 is true when Gen2 did not answer, and that value also decides
                    // whether Gen3 is probed next.
                    m_bDeleteGen2 = pPort == null;
                    // This event is signaled between the two probes, after the Gen2 outcome has
                    // been stored in m_bDeleteGen2.
                    m_mreEthernetAutoDiscoverGen2Done.Set();
                    if (m_bDeleteGen2)
                    {
                        enCommunicationType = tCommunicationType.CT_EthernetGen3;
                        // Example: Gen2 gives no GetMode answer within 2000 ms and Gen3 answers
                        // within the next 2000 ms, so the Gen3 port is kept and nCommunicationType
                        // becomes CT_EthernetGen3. In the worst case discovery waits about 4000 ms
                        // plus the time for both opens.
                        pPort = ProbeEthernetGeneration(pstCommunicationConfigData, enCommunicationType);
                        // This is set only when Gen3 was actually probed; after a Gen2 success it
                        // keeps whatever value it had before.
                        m_bDeleteGen3 = pPort == null;
                    }
                    // Signaled when discovery ends, whether or not a generation answered.
                    m_mreEthernetAutoDiscoverDone.Set();
                }
                else
                {
                    // Serial and fixed Ethernet types open the port directly, with no GetMode
                    // probe.
                    pPort = OpenPort(pstCommunicationConfigData, enCommunicationType);
                }
                if (pPort != null)
                {
                    // Only a port that opened, or answered during discovery, is stored, so m_pPort
                    // is either null or an open port.
                    m_pPort = pPort;
                    // nCommunicationType changes only on success; on failure the caller's value is
                    // left as it was.
                    nCommunicationType = (int)enCommunicationType;
                    enReaderErrorCode = tReaderErrorCode.REC_NoError;
                }
                else
                {
                    // This is reached when both probes fail or when a direct open fails. The
                    // previous port was already closed above.
                    enReaderErrorCode = tReaderErrorCode.REC_CommunicationError;
                }
            }
            finally
            {
                m_semOpenAndClose.Release();
                GC.KeepAlive(this);
            }
            return enReaderErrorCode;
        }

        /// <summary>
        /// Closes and frees the port. Without an open port it returns REC_NotInitialized.
        /// </summary>
        public unsafe tReaderErrorCode DisconnectReader()
        {
            m_semOpenAndClose.WaitOne();
            // The result is taken before closing: REC_NoError means a port was open and has now
            // been closed, and REC_NotInitialized means there was none. ClosePort runs in both
            // cases.
            tReaderErrorCode enReaderErrorCode = m_pPort != null ? tReaderErrorCode.REC_NoError : tReaderErrorCode.REC_NotInitialized;
            ClosePort();
            m_semOpenAndClose.Release();
            GC.KeepAlive(this);
            return enReaderErrorCode;
        }

        /// <summary>
        /// Callers hold m_semOpenAndClose.
        /// </summary>
        private unsafe void ClosePort()
        {
            // m_pPort is cleared before the native teardown, so a command method that reads the
            // field after this point sees null and returns REC_NotInitialized.
            CPort* pPort = m_pPort;
            m_pPort = null;
            DeletePort(pPort);
        }

        /// <summary>
        /// Shuts a port down in three steps: close the connection, let the port release its own
        /// resources, then free the memory block with the sizeof(CPort) size that OpenPort
        /// allocated. A null pointer is ignored, so callers can pass the result of a failed open or
        /// an empty m_pPort.
        /// </summary>
        private static unsafe void DeletePort(CPort* pPort)
        {
            if (pPort != null)
            {
                pPort->Close();
                pPort->DeleteMe();
                Module1.delete(pPort, (ulong)sizeof(CPort));
            }
        }

        /// <summary>
        /// Creates a port, registers every result handler with it and opens it as the
        /// communication type says: the serial port of stSerial, or the address and TCP port of
        /// stEthernet. Gives null when the port cannot be opened.
        /// </summary>
        private unsafe CPort* OpenPort(tCommunicationConfigData pstCommunicationConfigData, tCommunicationType enCommunicationType)
        {
            // Create is called on the raw block returned by Module1.@new. The pointer Create
            // returns is the port used from here on, and it is the one DeletePort later frees.
            CPort* pPort = ((CPort*)Module1.@new((ulong)sizeof(CPort)))->Create();
            // The handlers are registered before the open call, so they are already in place when
            // the port starts running.
            RegisterResultHandlers(pPort);
            bool bFailed;
            if (enCommunicationType == tCommunicationType.CT_Serial)
            {
                // Parity, stop bits and flow control are sent to the native call as their byte
                // values; the baud rate passes through unchanged.
                tSerial stSerial = pstCommunicationConfigData.stSerial;
                bFailed = pPort->OpenSerial(stSerial.ubPort, stSerial.udwBaudRate, (byte)stSerial.enUartParity, (byte)stSerial.enUartStopBits, (byte)stSerial.enUartFlowControl);
            }
            else
            {
                tEthernet stEthernet = pstCommunicationConfigData.stEthernet;
                // The network name is used as the address unless the configuration says it holds a
                // raw IP address.
                string sAddress = stEthernet.sNetworkName;
                if (stEthernet.bIsIPAddress)
                {
                    // IPAddress turns a 4-byte array into dotted IPv4 text and a 16-byte array
                    // into IPv6 text. An array of any other length makes the constructor throw
                    // ArgumentException. A null array leaves no address, which is then sent as an
                    // empty string.
                    byte[] rgubAddress = stEthernet.enIPAddressType == tIPAddressType.IPAT_IPv6 ? stEthernet.rgubIPv6Address : stEthernet.rgubIPv4Address;
                    sAddress = rgubAddress != null ? new System.Net.IPAddress(rgubAddress).ToString() : null;
                }
                // The native side takes an ANSI, zero-terminated string, so the address is copied
                // to unmanaged memory for the call and freed as soon as the call returns.
                IntPtr pAddress = Marshal.StringToHGlobalAnsi(sAddress ?? string.Empty);
                // The communication type is passed as a byte, and that byte selects the Ethernet
                // generation. The TCP port and the keep-alive time pass through unchanged.
                bFailed = pPort->OpenEthernet((sbyte*)pAddress.ToPointer(), stEthernet.uwPort, (byte)enCommunicationType, stEthernet.udwKeepAliveTime);
                Marshal.FreeHGlobal(pAddress);
            }
            // A failed open frees the half-built port at once, so the caller only ever receives an
            // open port or null.
            if (bFailed)
            {
                DeletePort(pPort);
                pPort = null;
            }
            return pPort;
        }

        /// <summary>
        /// Hands every m_pResultHandler...Native delegate to the port, under the name of its
        /// command or message. The fields keep the delegates alive as long as this instance.
        /// </summary>
        private unsafe void RegisterResultHandlers(CPort* pPort)
        {
            // Reflection walks every private instance field of CRRU4, including fields declared in
            // other parts of this partial class.
            foreach (System.Reflection.FieldInfo fieldInfo in typeof(CRRU4).GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic))
            {
                string sName = fieldInfo.Name;
                Delegate pResultHandlerNative = fieldInfo.GetValue(this) as Delegate;
                // A field is skipped unless its name starts with m_pResultHandler and ends with
                // Native and its value is a non-null delegate. This leaves out callback fields
                // such as m_pResultHandlerGetMode, and also
                // m_pResultHandlerGetModeNativeProtCheck, whose name ends with ProtCheck.
                if (sName.StartsWith("m_pResultHandler") && sName.EndsWith("Native") && pResultHandlerNative != null)
                {
                    // Substring(16, Length - 22) drops the 16-character prefix and the 6-character
                    // Native suffix. For example, m_pResultHandlerGetModeNative has 29 characters,
                    // 29 - 22 = 7, which gives GetMode. The function pointer stays valid only
                    // while the delegate stays alive.
                    pPort->SetResultHandler(sName.Substring(16, sName.Length - 22), Marshal.GetFunctionPointerForDelegate(pResultHandlerNative));
                }
            }
        }

        /// <summary>
        /// Opens a port with one Ethernet generation and asks it for its mode; the answer reaches
        /// ResultHandlerGetModeNativeProtCheck. Keeps the port only when it answered in time.
        /// </summary>
        private unsafe CPort* ProbeEthernetGeneration(tCommunicationConfigData pstCommunicationConfigData, tCommunicationType enCommunicationType)
        {
            // The event is reset before the port opens, so a signal left over from an earlier
            // probe cannot count as an answer to this one.
            m_rgmreEthernetAutoDiscover[0].Reset();
            CPort* pPort = OpenPort(pstCommunicationConfigData, enCommunicationType);
            if (pPort != null)
            {
                // During the probe only, GetMode answers go to
                // ResultHandlerGetModeNativeProtCheck, which signals the event instead of calling
                // the user callback.
                pPort->SetResultHandler("GetMode", Marshal.GetFunctionPointerForDelegate(m_pResultHandlerGetModeNativeProtCheck));
                // GetMode returns false when the request went out, and only then is there a wait
                // of up to EthernetAutoDiscoverTimeoutMilliseconds. A send failure skips the wait
                // through short-circuit evaluation and counts as no answer.
                bool bAnswered = !pPort->GetMode() && m_rgmreEthernetAutoDiscover[0].WaitOne(EthernetAutoDiscoverTimeoutMilliseconds);
                // The normal handler is put back whether or not an answer came, so a kept port
                // reports later GetMode answers to the user callback.
                pPort->SetResultHandler("GetMode", Marshal.GetFunctionPointerForDelegate(m_pResultHandlerGetModeNative));
                if (!bAnswered)
                {
                    // A port that failed to send or stayed silent is deleted here, so the caller
                    // gets either a port that answered or null.
                    DeletePort(pPort);
                    pPort = null;
                }
            }
            return pPort;
        }

        /// <summary>
        /// Sends a GetMode request. The mode itself arrives later through
        /// ResultHandlerGetModeNative, and the return value only says whether the request could be
        /// sent.
        /// </summary>
        public unsafe tReaderErrorCode GetMode()
        {
            // m_pPort is read once into a local, so the null check and the native call use the
            // same pointer value.
            CPort* pPort = m_pPort;
            tReaderErrorCode result;
            if (pPort != null)
            {
                tReaderErrorCode enReaderErrorCode;
                // Every native port command in this class returns true on failure. That is why
                // true maps to REC_CommunicationError and false to REC_NoError.
                if (pPort->GetMode())
                {
                    enReaderErrorCode = tReaderErrorCode.REC_CommunicationError;
                }
                else
                {
                    enReaderErrorCode = tReaderErrorCode.REC_NoError;
                }
                result = enReaderErrorCode;
            }
            else
            {
                result = tReaderErrorCode.REC_NotInitialized;
            }
            // GC.KeepAlive keeps this instance, and with it the delegate fields the port calls
            // back through, reachable until the native call has returned.
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Replaces any earlier callback. Passing null turns GetMode results off, because the
        /// native handler checks for null before calling.
        /// </summary>
        public void SetResultHandlerGetMode(tDelegateResultHandlerGetMode pResultHandlerGetMode)
        {
            this.m_pResultHandlerGetMode = pResultHandlerGetMode;
        }

        private unsafe void ResultHandlerGetModeNative(global::tCommandFunctionMode enCommandFunctionMode, CPort* pPort, void* pTag)
        {
            // The field is copied to a local once, so a null stored by another thread between the
            // check and the call cannot cause a call through null.
            tDelegateResultHandlerGetMode pResultHandlerGetMode = m_pResultHandlerGetMode;
            if (pResultHandlerGetMode != null)
            {
                // The native mode enum is cast to the managed tCommandFunctionMode by numeric
                // value.
                pResultHandlerGetMode(this, (tCommandFunctionMode)enCommandFunctionMode);
            }
        }

        /// <summary>
        /// Used only while ProbeEthernetGeneration waits. The mode value is ignored, because the
        /// fact that an answer arrived is all that counts.
        /// </summary>
        private unsafe void ResultHandlerGetModeNativeProtCheck(global::tCommandFunctionMode enCommandFunctionMode, CPort* pPort, void* pTag)
        {
            this.m_rgmreEthernetAutoDiscover[0].Set();
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Sends the new mode. Whether the reader accepted it arrives later as a tResultFlag
        /// through ResultHandlerSetModeNative.
        /// </summary>
        public unsafe tReaderErrorCode SetMode(tCommandFunctionMode enCommandFunctionMode)
        {
            CPort* pPort = m_pPort;
            tReaderErrorCode result;
            if (pPort != null)
            {
                tReaderErrorCode enReaderErrorCode;
                // The managed enum is cast to the native one by number, so the two enums must
                // share their values for the right mode to be sent.
                if (pPort->SetMode((global::tCommandFunctionMode)enCommandFunctionMode))
                {
                    enReaderErrorCode = tReaderErrorCode.REC_CommunicationError;
                }
                else
                {
                    enReaderErrorCode = tReaderErrorCode.REC_NoError;
                }
                result = enReaderErrorCode;
            }
            else
            {
                result = tReaderErrorCode.REC_NotInitialized;
            }
            GC.KeepAlive(this);
            return result;
        }

        public void SetResultHandlerSetMode(tDelegateResultHandlerSetMode pResultHandlerSetMode)
        {
            this.m_pResultHandlerSetMode = pResultHandlerSetMode;
        }

        /// <summary>
        /// Passes the reader's verdict on SetMode to the user callback as a managed tResultFlag.
        /// </summary>
        private unsafe void ResultHandlerSetModeNative(global::tResultFlag enResultFlag, CPort* pPort, void* pTag)
        {
            tDelegateResultHandlerSetMode pResultHandlerSetMode = m_pResultHandlerSetMode;
            if (pResultHandlerSetMode != null)
            {
                pResultHandlerSetMode(this, (tResultFlag)enResultFlag);
            }
        }

        /// <summary>
        /// Requests the communication standard; the answer comes back through
        /// ResultHandlerGetCommunicationStandardNative.
        /// </summary>
        public unsafe tReaderErrorCode GetCommunicationStandard()
        {
            CPort* pPort = m_pPort;
            tReaderErrorCode result;
            if (pPort != null)
            {
                tReaderErrorCode enReaderErrorCode;
                if (pPort->GetCommunicationStandard())
                {
                    enReaderErrorCode = tReaderErrorCode.REC_CommunicationError;
                }
                else
                {
                    enReaderErrorCode = tReaderErrorCode.REC_NoError;
                }
                result = enReaderErrorCode;
            }
            else
            {
                result = tReaderErrorCode.REC_NotInitialized;
            }
            GC.KeepAlive(this);
            return result;
        }

        public void SetResultHandlerGetCommunicationStandard(tDelegateResultHandlerGetCommunicationStandard pResultHandlerGetCommunicationStandard)
        {
            this.m_pResultHandlerGetCommunicationStandard = pResultHandlerGetCommunicationStandard;
        }

        /// <summary>
        /// The native answer carries only the standard, with no result flag, and it is cast to the
        /// managed enum by value.
        /// </summary>
        private unsafe void ResultHandlerGetCommunicationStandardNative(global::tCommunicationStandard enCommunicationStandard, CPort* pPort, void* pTag)
        {
            tDelegateResultHandlerGetCommunicationStandard pResultHandlerGetCommunicationStandard = m_pResultHandlerGetCommunicationStandard;
            if (pResultHandlerGetCommunicationStandard != null)
            {
                pResultHandlerGetCommunicationStandard(this, (tCommunicationStandard)enCommunicationStandard);
            }
        }

        /// <summary>
        /// Sets the standard. REC_NoError only means the native call reported no failure; the
        /// reader's verdict arrives through ResultHandlerSetCommunicationStandardNative.
        /// </summary>
        public unsafe tReaderErrorCode SetCommunicationStandard(tCommunicationStandard enCommunicationStandard)
        {
            CPort* pPort = m_pPort;
            tReaderErrorCode result;
            if (pPort != null)
            {
                tReaderErrorCode enReaderErrorCode;
                if (pPort->SetCommunicationStandard((global::tCommunicationStandard)enCommunicationStandard))
                {
                    enReaderErrorCode = tReaderErrorCode.REC_CommunicationError;
                }
                else
                {
                    enReaderErrorCode = tReaderErrorCode.REC_NoError;
                }
                result = enReaderErrorCode;
            }
            else
            {
                result = tReaderErrorCode.REC_NotInitialized;
            }
            GC.KeepAlive(this);
            return result;
        }

        public void SetResultHandlerSetCommunicationStandard(tDelegateResultHandlerSetCommunicationStandard pResultHandlerSetCommunicationStandard)
        {
            this.m_pResultHandlerSetCommunicationStandard = pResultHandlerSetCommunicationStandard;
        }

        /// <summary>
        /// Forwards the reader's answer to SetCommunicationStandard, using a local copy of the
        /// callback field.
        /// </summary>
        private unsafe void ResultHandlerSetCommunicationStandardNative(global::tResultFlag enResultFlag, CPort* pPort, void* pTag)
        {
            tDelegateResultHandlerSetCommunicationStandard pResultHandlerSetCommunicationStandard = m_pResultHandlerSetCommunicationStandard;
            if (pResultHandlerSetCommunicationStandard != null)
            {
                pResultHandlerSetCommunicationStandard(this, (tResultFlag)enResultFlag);
            }
        }

        /// <summary>
        /// A second name for GetERPPower that sends exactly the same request.
        /// </summary>
        public tReaderErrorCode GetPortPower(byte ubPort)
        {
            return this.GetERPPower(ubPort);
        }

        /// <summary>
        /// The port number selects which antenna port's power is read. The value arrives through
        /// ResultHandlerGetERPPowerNative, together with the port number it belongs to.
        /// </summary>
        public unsafe tReaderErrorCode GetERPPower(byte ubPort)
        {
            CPort* pPort = m_pPort;
            tReaderErrorCode result;
            if (pPort != null)
            {
                tReaderErrorCode enReaderErrorCode;
                if (pPort->GetERPPower(ubPort))
                {
                    enReaderErrorCode = tReaderErrorCode.REC_CommunicationError;
                }
                else
                {
                    enReaderErrorCode = tReaderErrorCode.REC_NoError;
                }
                result = enReaderErrorCode;
            }
            else
            {
                result = tReaderErrorCode.REC_NotInitialized;
            }
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Both the GetPortPower and the GetERPPower callbacks can be set at the same time, and
        /// every answer goes to both.
        /// </summary>
        public void SetResultHandlerGetPortPower(tDelegateResultHandlerGetPortPower pResultHandlerGetPortPower)
        {
            this.m_pResultHandlerGetPortPower = pResultHandlerGetPortPower;
        }

        public void SetResultHandlerGetERPPower(tDelegateResultHandlerGetERPPower pResultHandlerGetERPPower)
        {
            m_pResultHandlerGetERPPower = pResultHandlerGetERPPower;
        }

        /// <summary>
        /// One native answer feeds both callbacks, GetPortPower first and then GetERPPower, each
        /// with the same flag, port and power value.
        /// </summary>
        private unsafe void ResultHandlerGetERPPowerNative(global::tResultFlag enResultFlag, byte ubPort, byte ubERPPower, CPort* pPort, void* pTag)
        {
            tDelegateResultHandlerGetPortPower pResultHandlerGetPortPower = m_pResultHandlerGetPortPower;
            if (pResultHandlerGetPortPower != null)
            {
                pResultHandlerGetPortPower(this, (tResultFlag)enResultFlag, ubPort, ubERPPower);
            }
            tDelegateResultHandlerGetERPPower pResultHandlerGetERPPower = m_pResultHandlerGetERPPower;
            if (pResultHandlerGetERPPower != null)
            {
                pResultHandlerGetERPPower(this, (tResultFlag)enResultFlag, ubPort, ubERPPower);
            }
        }

        /// <summary>
        /// A second name for SetERPPower with the same arguments.
        /// </summary>
        public tReaderErrorCode SetPortPower(byte ubPort, byte ubERPPower)
        {
            return this.SetERPPower(ubPort, ubERPPower);
        }

        /// <summary>
        /// Both values are passed to the port unchanged; this method does no range check of its
        /// own.
        /// </summary>
        public unsafe tReaderErrorCode SetERPPower(byte ubPort, byte ubERPPower)
        {
            CPort* pPort = m_pPort;
            tReaderErrorCode result;
            if (pPort != null)
            {
                tReaderErrorCode enReaderErrorCode;
                if (pPort->SetERPPower(ubPort, ubERPPower))
                {
                    enReaderErrorCode = tReaderErrorCode.REC_CommunicationError;
                }
                else
                {
                    enReaderErrorCode = tReaderErrorCode.REC_NoError;
                }
                result = enReaderErrorCode;
            }
            else
            {
                result = tReaderErrorCode.REC_NotInitialized;
            }
            GC.KeepAlive(this);
            return result;
        }

        public void SetResultHandlerSetPortPower(tDelegateResultHandlerSetPortPower pResultHandlerSetPortPower)
        {
            m_pResultHandlerSetPortPower = pResultHandlerSetPortPower;
        }

        public void SetResultHandlerSetERPPower(tDelegateResultHandlerSetERPPower pResultHandlerSetERPPower)
        {
            this.m_pResultHandlerSetERPPower = pResultHandlerSetERPPower;
        }

        /// <summary>
        /// A SetERPPower answer goes to the SetPortPower callback first and then to the SetERPPower
        /// callback, each with the same flag and port.
        /// </summary>
        private unsafe void ResultHandlerSetERPPowerNative(global::tResultFlag enResultFlag, byte ubPort, CPort* pPort, void* pTag)
        {
            tDelegateResultHandlerSetPortPower pResultHandlerSetPortPower = m_pResultHandlerSetPortPower;
            if (pResultHandlerSetPortPower != null)
            {
                pResultHandlerSetPortPower(this, (tResultFlag)enResultFlag, ubPort);
            }
            tDelegateResultHandlerSetERPPower pResultHandlerSetERPPower = m_pResultHandlerSetERPPower;
            if (pResultHandlerSetERPPower != null)
            {
                pResultHandlerSetERPPower(this, (tResultFlag)enResultFlag, ubPort);
            }
        }

        /// <summary>
        /// Asks for the carrier follow-up time; the value comes back as a 16-bit number through
        /// ResultHandlerGetCarrierFollowUpTimeNative.
        /// </summary>
        public unsafe tReaderErrorCode GetCarrierFollowUpTime()
        {
            CPort* pPort = m_pPort;
            tReaderErrorCode result;
            if (pPort != null)
            {
                tReaderErrorCode enReaderErrorCode;
                if (pPort->GetCarrierFollowUpTime())
                {
                    enReaderErrorCode = tReaderErrorCode.REC_CommunicationError;
                }
                else
                {
                    enReaderErrorCode = tReaderErrorCode.REC_NoError;
                }
                result = enReaderErrorCode;
            }
            else
            {
                result = tReaderErrorCode.REC_NotInitialized;
            }
            GC.KeepAlive(this);
            return result;
        }

        public void SetResultHandlerGetCarrierFollowUpTime(tDelegateResultHandlerGetCarrierFollowUpTime pResultHandlerGetCarrierFollowUpTime)
        {
            this.m_pResultHandlerGetCarrierFollowUpTime = pResultHandlerGetCarrierFollowUpTime;
        }

        /// <summary>
        /// The native answer carries only the time, with no result flag, and it is passed on
        /// unchanged.
        /// </summary>
        private unsafe void ResultHandlerGetCarrierFollowUpTimeNative(ushort uwCarrierFollowUpTime, CPort* pPort, void* pTag)
        {
            tDelegateResultHandlerGetCarrierFollowUpTime pResultHandlerGetCarrierFollowUpTime = m_pResultHandlerGetCarrierFollowUpTime;
            if (pResultHandlerGetCarrierFollowUpTime != null)
            {
                pResultHandlerGetCarrierFollowUpTime(this, uwCarrierFollowUpTime);
            }
        }

        /// <summary>
        /// The time is sent as given, so any ushort from 0 to 65535 reaches the port without a
        /// check here.
        /// </summary>
        public unsafe tReaderErrorCode SetCarrierFollowUpTime(ushort uwCarrierFollowUpTime)
        {
            CPort* pPort = m_pPort;
            tReaderErrorCode result;
            if (pPort != null)
            {
                tReaderErrorCode enReaderErrorCode;
                if (pPort->SetCarrierFollowUpTime(uwCarrierFollowUpTime))
                {
                    enReaderErrorCode = tReaderErrorCode.REC_CommunicationError;
                }
                else
                {
                    enReaderErrorCode = tReaderErrorCode.REC_NoError;
                }
                result = enReaderErrorCode;
            }
            else
            {
                result = tReaderErrorCode.REC_NotInitialized;
            }
            GC.KeepAlive(this);
            return result;
        }

        public void SetResultHandlerSetCarrierFollowUpTime(tDelegateResultHandlerSetCarrierFollowUpTime pResultHandlerSetCarrierFollowUpTime)
        {
            this.m_pResultHandlerSetCarrierFollowUpTime = pResultHandlerSetCarrierFollowUpTime;
        }

        /// <summary>
        /// Forwards the reader's verdict on the new follow-up time.
        /// </summary>
        private unsafe void ResultHandlerSetCarrierFollowUpTimeNative(global::tResultFlag enResultFlag, CPort* pPort, void* pTag)
        {
            tDelegateResultHandlerSetCarrierFollowUpTime pResultHandlerSetCarrierFollowUpTime = m_pResultHandlerSetCarrierFollowUpTime;
            if (pResultHandlerSetCarrierFollowUpTime != null)
            {
                pResultHandlerSetCarrierFollowUpTime(this, (tResultFlag)enResultFlag);
            }
        }

        /// <summary>
        /// Asks for the antenna mode, which the reader reports as a pair, enAntennaModeSync and
        /// enAntennaModeAsync.
        /// </summary>
        public unsafe tReaderErrorCode GetAntennaMode()
        {
            CPort* pPort = m_pPort;
            tReaderErrorCode result;
            if (pPort != null)
            {
                tReaderErrorCode enReaderErrorCode;
                if (pPort->GetAntennaMode())
                {
                    enReaderErrorCode = tReaderErrorCode.REC_CommunicationError;
                }
                else
                {
                    enReaderErrorCode = tReaderErrorCode.REC_NoError;
                }
                result = enReaderErrorCode;
            }
            else
            {
                result = tReaderErrorCode.REC_NotInitialized;
            }
            GC.KeepAlive(this);
            return result;
        }

        public void SetResultHandlerGetAntennaMode(tDelegateResultHandlerGetAntennaMode pResultHandlerGetAntennaMode)
        {
            this.m_pResultHandlerGetAntennaMode = pResultHandlerGetAntennaMode;
        }

        /// <summary>
        /// The two native values are cast separately and handed to the callback in the same order
        /// in which they arrived.
        /// </summary>
        private unsafe void ResultHandlerGetAntennaModeNative(global::tAntennaMode enAntennaModeSync, global::tAntennaMode enAntennaModeAsync, CPort* pPort, void* pTag)
        {
            tDelegateResultHandlerGetAntennaMode pResultHandlerGetAntennaMode = m_pResultHandlerGetAntennaMode;
            if (pResultHandlerGetAntennaMode != null)
            {
                pResultHandlerGetAntennaMode(this, (tAntennaMode)enAntennaModeSync, (tAntennaMode)enAntennaModeAsync);
            }
        }

        /// <summary>
        /// Both modes go out in one request, in the same Sync-then-Async order that the answer
        /// handler uses.
        /// </summary>
        public unsafe tReaderErrorCode SetAntennaMode(tAntennaMode enAntennaModeSync, tAntennaMode enAntennaModeAsync)
        {
            CPort* pPort = m_pPort;
            tReaderErrorCode result;
            if (pPort != null)
            {
                tReaderErrorCode enReaderErrorCode;
                if (pPort->SetAntennaMode((global::tAntennaMode)enAntennaModeSync, (global::tAntennaMode)enAntennaModeAsync))
                {
                    enReaderErrorCode = tReaderErrorCode.REC_CommunicationError;
                }
                else
                {
                    enReaderErrorCode = tReaderErrorCode.REC_NoError;
                }
                result = enReaderErrorCode;
            }
            else
            {
                result = tReaderErrorCode.REC_NotInitialized;
            }
            GC.KeepAlive(this);
            return result;
        }

        public void SetResultHandlerSetAntennaMode(tDelegateResultHandlerSetAntennaMode pResultHandlerSetAntennaMode)
        {
            this.m_pResultHandlerSetAntennaMode = pResultHandlerSetAntennaMode;
        }

        /// <summary>
        /// Forwards the single result flag for the pair of antenna modes.
        /// </summary>
        private unsafe void ResultHandlerSetAntennaModeNative(global::tResultFlag enResultFlag, CPort* pPort, void* pTag)
        {
            tDelegateResultHandlerSetAntennaMode pResultHandlerSetAntennaMode = m_pResultHandlerSetAntennaMode;
            if (pResultHandlerSetAntennaMode != null)
            {
                pResultHandlerSetAntennaMode(this, (tResultFlag)enResultFlag);
            }
        }

        /// <summary>
        /// Asks for the port multiplex sequence; the list arrives through
        /// ResultHandlerGetPortMultiplexSequenceAndExposureTimeNative.
        /// </summary>
        public unsafe tReaderErrorCode GetPortMultiplexSequenceAndExposureTime()
        {
            CPort* pPort = m_pPort;
            tReaderErrorCode result;
            if (pPort != null)
            {
                tReaderErrorCode enReaderErrorCode;
                if (pPort->GetPortMultiplexSequenceAndExposureTime())
                {
                    enReaderErrorCode = tReaderErrorCode.REC_CommunicationError;
                }
                else
                {
                    enReaderErrorCode = tReaderErrorCode.REC_NoError;
                }
                result = enReaderErrorCode;
            }
            else
            {
                result = tReaderErrorCode.REC_NotInitialized;
            }
            GC.KeepAlive(this);
            return result;
        }

        public void SetResultHandlerGetPortMultiplexSequenceAndExposureTime(tDelegateResultHandlerGetPortMultiplexSequenceAndExposureTime pResultHandlerGetPortMultiplexSequenceAndExposureTime)
        {
            this.m_pResultHandlerGetPortMultiplexSequenceAndExposureTime = pResultHandlerGetPortMultiplexSequenceAndExposureTime;
        }

        /// <summary>
        /// The native list is linked through pNext and copied in list order, the sequence in which
        /// the ports are multiplexed.
        /// </summary>
        private unsafe void ResultHandlerGetPortMultiplexSequenceAndExposureTimeNative(stPortMultiplexAndExposureTimeListEntry* pstPortMultiplexAndExposureTimeList, CPort* pPort, void* pTag)
        {
            tDelegateResultHandlerGetPortMultiplexSequenceAndExposureTime pResultHandlerGetPortMultiplexSequenceAndExposureTime = m_pResultHandlerGetPortMultiplexSequenceAndExposureTime;
            if (pResultHandlerGetPortMultiplexSequenceAndExposureTime != null)
            {
                // The managed list is built only when a callback is set; without one, the native
                // list is not read at all.
                System.Collections.Generic.List<tPortMultiplexAndExposureTimeListEntry> rgstList = new System.Collections.Generic.List<tPortMultiplexAndExposureTimeListEntry>();
                // Example: a native list 1 -> 3 -> 2 gives an array with ports 1, 3 and 2 in that
                // order. A null head gives an empty array, not null.
                for (stPortMultiplexAndExposureTimeListEntry* p = pstPortMultiplexAndExposureTimeList; p != null; p = p->pNext)
                {
                    tPortMultiplexAndExposureTimeListEntry stEntry;
                    stEntry.ubPort = p->ubPort;
                    stEntry.uwExposureTime = p->uwExposureTime;
                    rgstList.Add(stEntry);
                }
                pResultHandlerGetPortMultiplexSequenceAndExposureTime(this, rgstList.ToArray());
            }
        }

        /// <summary>
        /// The entries go out in array order, the sequence in which the ports are multiplexed, as
        /// a native list linked through pNext that is freed right after the call. A null array is
        /// sent as an empty list.
        /// </summary>
        public unsafe tReaderErrorCode SetPortMultiplexSequenceAndExposureTime(tPortMultiplexAndExposureTimeListEntry[] rgstPortMultiplexAndExposureTimeList)
        {
            CPort* pPort = m_pPort;
            tReaderErrorCode result;
            if (pPort != null)
            {
                tReaderErrorCode enReaderErrorCode;
                // A null array counts as zero entries.
                int nCount = rgstPortMultiplexAndExposureTimeList != null ? rgstPortMultiplexAndExposureTimeList.Length : 0;
                stPortMultiplexAndExposureTimeListEntry* pstList = null;
                if (nCount != 0)
                {
                    // One block holds all the entries, so a single free releases the whole list.
                    // With zero entries nothing is allocated and pstList stays null.
                    pstList = (stPortMultiplexAndExposureTimeListEntry*)Module1.malloc(nCount * sizeof(stPortMultiplexAndExposureTimeListEntry));
                }
                // A failed allocation is reported as REC_NoMemory, and nothing is sent to the
                // port.
                if (nCount != 0 && pstList == null)
                {
                    enReaderErrorCode = tReaderErrorCode.REC_NoMemory;
                }
                else
                {
                    for (int i = 0; i < nCount; i++)
                    {
                        // Each entry points at the next one in the same block and the last one
                        // points at null, so three entries give [0] -> [1] -> [2] -> null.
                        pstList[i].pNext = i + 1 < nCount ? &pstList[i + 1] : null;
                        pstList[i].ubPort = rgstPortMultiplexAndExposureTimeList[i].ubPort;
                        pstList[i].uwExposureTime = rgstPortMultiplexAndExposureTimeList[i].uwExposureTime;
                    }
                    // With zero entries the port receives a null list.
                    if (pPort->SetPortMultiplexSequenceAndExposureTime(pstList))
                    {
                        enReaderErrorCode = tReaderErrorCode.REC_CommunicationError;
                    }
                    else
                    {
                        enReaderErrorCode = tReaderErrorCode.REC_NoError;
                    }
                }
                // This runs on both the REC_NoMemory path and the send path.
                Module1.free(pstList);
                result = enReaderErrorCode;
            }
            else
            {
                result = tReaderErrorCode.REC_NotInitialized;
            }
            GC.KeepAlive(this);
            return result;
        }

        public void SetResultHandlerSetPortMultiplexSequenceAndExposureTime(tDelegateResultHandlerSetPortMultiplexSequenceAndExposureTime pResultHandlerSetPortMultiplexSequenceAndExposureTime)
        {
            this.m_pResultHandlerSetPortMultiplexSequenceAndExposureTime = pResultHandlerSetPortMultiplexSequenceAndExposureTime;
        }

        private unsafe void ResultHandlerSetPortMultiplexSequenceAndExposureTimeNative(global::tResultFlag enResultFlag, CPort* pPort, void* pTag)
        {
            tDelegateResultHandlerSetPortMultiplexSequenceAndExposureTime pResultHandlerSetPortMultiplexSequenceAndExposureTime = m_pResultHandlerSetPortMultiplexSequenceAndExposureTime;
            if (pResultHandlerSetPortMultiplexSequenceAndExposureTime != null)
            {
                pResultHandlerSetPortMultiplexSequenceAndExposureTime(this, (tResultFlag)enResultFlag);
            }
        }

        /// <summary>
        /// Asks for the cable loss and antenna gain of one port; the answer names the port it
        /// belongs to.
        /// </summary>
        public unsafe tReaderErrorCode GetCableLossAndAntennaGain(byte ubPort)
        {
            CPort* pPort = m_pPort;
            tReaderErrorCode result;
            if (pPort != null)
            {
                tReaderErrorCode enReaderErrorCode;
                if (pPort->GetCableLossAndAntennaGain(ubPort))
                {
                    enReaderErrorCode = tReaderErrorCode.REC_CommunicationError;
                }
                else
                {
                    enReaderErrorCode = tReaderErrorCode.REC_NoError;
                }
                result = enReaderErrorCode;
            }
            else
            {
                result = tReaderErrorCode.REC_NotInitialized;
            }
            GC.KeepAlive(this);
            return result;
        }

        public void SetResultHandlerGetCableLossAndAntennaGain(tDelegateResultHandlerGetCableLossAndAntennaGain pResultHandlerGetCableLossAndAntennaGain)
        {
            m_pResultHandlerGetCableLossAndAntennaGain = pResultHandlerGetCableLossAndAntennaGain;
        }

        /// <summary>
        /// The gain is signed (sbyte, -128 to 127) and the cable loss is unsigned (byte, 0 to 255);
        /// both are passed on unchanged.
        /// </summary>
        private unsafe void ResultHandlerGetCableLossAndAntennaGainNative(global::tResultFlag enResultFlag, byte ubPort, byte ubCableLoss, sbyte sbAntennaGain, CPort* pPort, void* pTag)
        {
            tDelegateResultHandlerGetCableLossAndAntennaGain pResultHandlerGetCableLossAndAntennaGain = m_pResultHandlerGetCableLossAndAntennaGain;
            if (pResultHandlerGetCableLossAndAntennaGain != null)
            {
                pResultHandlerGetCableLossAndAntennaGain(this, (tResultFlag)enResultFlag, ubPort, ubCableLoss, sbAntennaGain);
            }
        }

        /// <summary>
        /// Sets both values for one port in a single request. The byte and sbyte parameters limit
        /// the range the caller can pass.
        /// </summary>
        public unsafe tReaderErrorCode SetCableLossAndAntennaGain(byte ubPort, byte ubCableLoss, sbyte sbAntennaGain)
        {
            CPort* pPort = m_pPort;
            tReaderErrorCode result;
            if (pPort != null)
            {
                tReaderErrorCode enReaderErrorCode;
                if (pPort->SetCableLossAndAntennaGain(ubPort, ubCableLoss, sbAntennaGain))
                {
                    enReaderErrorCode = tReaderErrorCode.REC_CommunicationError;
                }
                else
                {
                    enReaderErrorCode = tReaderErrorCode.REC_NoError;
                }
                result = enReaderErrorCode;
            }
            else
            {
                result = tReaderErrorCode.REC_NotInitialized;
            }
            GC.KeepAlive(this);
            return result;
        }

        public void SetResultHandlerSetCableLossAndAntennaGain(tDelegateResultHandlerSetCableLossAndAntennaGain pResultHandlerSetCableLossAndAntennaGain)
        {
            m_pResultHandlerSetCableLossAndAntennaGain = pResultHandlerSetCableLossAndAntennaGain;
        }

        /// <summary>
        /// The answer repeats the port number, so a callback can match it to the request it belongs
        /// to.
        /// </summary>
        private unsafe void ResultHandlerSetCableLossAndAntennaGainNative(global::tResultFlag enResultFlag, byte ubPort, CPort* pPort, void* pTag)
        {
            tDelegateResultHandlerSetCableLossAndAntennaGain pResultHandlerSetCableLossAndAntennaGain = m_pResultHandlerSetCableLossAndAntennaGain;
            if (pResultHandlerSetCableLossAndAntennaGain != null)
            {
                pResultHandlerSetCableLossAndAntennaGain(this, (tResultFlag)enResultFlag, ubPort);
            }
        }

        /// <summary>
        /// Asks for the channel list of one port; the answer arrives through
        /// ResultHandlerGetETSIPortChannelListNative.
        /// </summary>
        public unsafe tReaderErrorCode GetETSIPortChannelList(byte ubPort)
        {
            CPort* pPort = m_pPort;
            tReaderErrorCode result;
            if (pPort != null)
            {
                tReaderErrorCode enReaderErrorCode;
                if (pPort->GetETSIPortChannelList(ubPort))
                {
                    enReaderErrorCode = tReaderErrorCode.REC_CommunicationError;
                }
                else
                {
                    enReaderErrorCode = tReaderErrorCode.REC_NoError;
                }
                result = enReaderErrorCode;
            }
            else
            {
                result = tReaderErrorCode.REC_NotInitialized;
            }
            GC.KeepAlive(this);
            return result;
        }

        public void SetResultHandlerGetETSIPortChannelList(tDelegateResultHandlerGetETSIPortChannelList pResultHandlerGetETSIPortChannelList)
        {
            m_pResultHandlerGetETSIPortChannelList = pResultHandlerGetETSIPortChannelList;
        }

        private unsafe void ResultHandlerGetETSIPortChannelListNative(global::tResultFlag enResultFlag, byte ubPort, byte* pubChannelList, byte ubChannelListLength, CPort* pPort, void* pTag)
        {
            // The array always has ubChannelListLength elements. If the native pointer is null
            // they stay zero, so length 3 with a null pointer gives {0, 0, 0}.
            byte[] rgubChannelList = new byte[ubChannelListLength];
            if (pubChannelList != null && ubChannelListLength != 0)
            {
                // The bytes are copied before the callback runs, so the callback holds its own
                // copy, independent of the native buffer.
                Marshal.Copy((IntPtr)pubChannelList, rgubChannelList, 0, ubChannelListLength);
            }
            // The copy above is made even when no callback is set.
            tDelegateResultHandlerGetETSIPortChannelList pResultHandlerGetETSIPortChannelList = m_pResultHandlerGetETSIPortChannelList;
            if (pResultHandlerGetETSIPortChannelList != null)
            {
                pResultHandlerGetETSIPortChannelList(this, (tResultFlag)enResultFlag, ubPort, rgubChannelList);
            }
        }

        /// <summary>
        /// Checks the length, copies the list into unmanaged memory, sends it, and frees the copy
        /// on every path.
        /// </summary>
        public unsafe tReaderErrorCode SetETSIPortChannelList(byte ubPort, byte[] rgubChannelList)
        {
            int nChannelListLength;
            tReaderErrorCode enReaderErrorCode;
            tReaderErrorCode result;
            if (m_pPort == null)
            {
                result = tReaderErrorCode.REC_NotInitialized;
            }
            else
            {
                byte* pubChannelList = null;
                if (rgubChannelList == null)
                {
                    nChannelListLength = 0;
                }
                else
                {
                    nChannelListLength = rgubChannelList.Length;
                }
                // The length travels as a single byte, so a list of more than 255 channels is
                // refused with REC_WrongParameters. Without this check, 256 would wrap to 0.
                if (byte.MaxValue < nChannelListLength)
                {
                    enReaderErrorCode = tReaderErrorCode.REC_WrongParameters;
                }
                else
                {
                    if (nChannelListLength != 0)
                    {
                        // Copying happens only if the allocation worked; the check below turns a
                        // failed allocation into REC_NoMemory.
                        pubChannelList = (byte*)Module1.malloc((uint)nChannelListLength);
                        if (pubChannelList != null)
                        {
                            IntPtr destination = (IntPtr)pubChannelList;
                            Marshal.Copy(rgubChannelList, 0, destination, nChannelListLength);
                        }
                    }
                    // A non-empty list with no buffer means the allocation failed, and the port is
                    // not called.
                    if (nChannelListLength != 0 && pubChannelList == null)
                    {
                        enReaderErrorCode = tReaderErrorCode.REC_NoMemory;
                    }
                    else if (this.m_pPort->SetETSIPortChannelList(ubPort, pubChannelList, (byte)nChannelListLength))
                    {
                        enReaderErrorCode = tReaderErrorCode.REC_CommunicationError;
                    }
                    else
                    {
                        enReaderErrorCode = tReaderErrorCode.REC_NoError;
                    }
                }
                // This runs on every path after the port check, including the too-long path, where
                // pubChannelList is still null.
                Module1.free(pubChannelList);
                result = enReaderErrorCode;
            }
            GC.KeepAlive(this);
            return result;
        }

        public void SetResultHandlerSetETSIPortChannelList(tDelegateResultHandlerSetETSIPortChannelList pResultHandlerSetETSIPortChannelList)
        {
            m_pResultHandlerSetETSIPortChannelList = pResultHandlerSetETSIPortChannelList;
        }

        private unsafe void ResultHandlerSetETSIPortChannelListNative(global::tResultFlag enResultFlag, byte ubPort, CPort* pPort, void* pTag)
        {
            tDelegateResultHandlerSetETSIPortChannelList pResultHandlerSetETSIPortChannelList = m_pResultHandlerSetETSIPortChannelList;
            if (pResultHandlerSetETSIPortChannelList != null)
            {
                pResultHandlerSetETSIPortChannelList(this, (tResultFlag)enResultFlag, ubPort);
            }
        }

        /// <summary>
        /// Asks for the channel switching mode, which is answered through
        /// ResultHandlerGetETSIPortChannelSwitchingModeNative.
        /// </summary>
        public unsafe tReaderErrorCode GetETSIPortChannelSwitchingMode()
        {
            CPort* pPort = m_pPort;
            tReaderErrorCode result;
            if (pPort != null)
            {
                tReaderErrorCode enReaderErrorCode;
                if (pPort->GetETSIPortChannelSwitchingMode())
                {
                    enReaderErrorCode = tReaderErrorCode.REC_CommunicationError;
                }
                else
                {
                    enReaderErrorCode = tReaderErrorCode.REC_NoError;
                }
                result = enReaderErrorCode;
            }
            else
            {
                result = tReaderErrorCode.REC_NotInitialized;
            }
            GC.KeepAlive(this);
            return result;
        }

        public void SetResultHandlerGetETSIPortChannelSwitchingMode(tDelegateResultHandlerGetETSIPortChannelSwitchingMode pResultHandlerGetETSIPortChannelSwitchingMode)
        {
            m_pResultHandlerGetETSIPortChannelSwitchingMode = pResultHandlerGetETSIPortChannelSwitchingMode;
        }

        private unsafe void ResultHandlerGetETSIPortChannelSwitchingModeNative(global::tETSIPortChannelSwitchingMode enETSIPortChannelSwitchingMode, CPort* pPort, void* pTag)
        {
            tDelegateResultHandlerGetETSIPortChannelSwitchingMode pResultHandlerGetETSIPortChannelSwitchingMode = m_pResultHandlerGetETSIPortChannelSwitchingMode;
            if (pResultHandlerGetETSIPortChannelSwitchingMode != null)
            {
                pResultHandlerGetETSIPortChannelSwitchingMode(this, (tETSIPortChannelSwitchingMode)enETSIPortChannelSwitchingMode);
            }
        }

        /// <summary>
        /// Sends the mode as the matching native enum value, cast by number.
        /// </summary>
        public unsafe tReaderErrorCode SetETSIPortChannelSwitchingMode(tETSIPortChannelSwitchingMode enETSIPortChannelSwitchingMode)
        {
            CPort* pPort = m_pPort;
            tReaderErrorCode result;
            if (pPort != null)
            {
                tReaderErrorCode enReaderErrorCode;
                if (pPort->SetETSIPortChannelSwitchingMode((global::tETSIPortChannelSwitchingMode)enETSIPortChannelSwitchingMode))
                {
                    enReaderErrorCode = tReaderErrorCode.REC_CommunicationError;
                }
                else
                {
                    enReaderErrorCode = tReaderErrorCode.REC_NoError;
                }
                result = enReaderErrorCode;
            }
            else
            {
                result = tReaderErrorCode.REC_NotInitialized;
            }
            GC.KeepAlive(this);
            return result;
        }

        public void SetResultHandlerSetETSIPortChannelSwitchingMode(tDelegateResultHandlerSetETSIPortChannelSwitchingMode pResultHandlerSetETSIPortChannelSwitchingMode)
        {
            m_pResultHandlerSetETSIPortChannelSwitchingMode = pResultHandlerSetETSIPortChannelSwitchingMode;
        }

        /// <summary>
        /// Forwards the reader's verdict on the switching mode.
        /// </summary>
        private unsafe void ResultHandlerSetETSIPortChannelSwitchingModeNative(global::tResultFlag enResultFlag, CPort* pPort, void* pTag)
        {
            tDelegateResultHandlerSetETSIPortChannelSwitchingMode pResultHandlerSetETSIPortChannelSwitchingMode = m_pResultHandlerSetETSIPortChannelSwitchingMode;
            if (pResultHandlerSetETSIPortChannelSwitchingMode != null)
            {
                pResultHandlerSetETSIPortChannelSwitchingMode(this, (tResultFlag)enResultFlag);
            }
        }

        /// <summary>
        /// Asks for the list of profiles, which is answered through
        /// ResultHandlerGetProfileListNative.
        /// </summary>
        public unsafe tReaderErrorCode GetProfileList()
        {
            CPort* pPort = m_pPort;
            tReaderErrorCode result;
            if (pPort != null)
            {
                tReaderErrorCode enReaderErrorCode;
                if (pPort->GetProfileList())
                {
                    enReaderErrorCode = tReaderErrorCode.REC_CommunicationError;
                }
                else
                {
                    enReaderErrorCode = tReaderErrorCode.REC_NoError;
                }
                result = enReaderErrorCode;
            }
            else
            {
                result = tReaderErrorCode.REC_NotInitialized;
            }
            GC.KeepAlive(this);
            return result;
        }

        public void SetResultHandlerGetProfileList(tDelegateResultHandlerGetProfileList pResultHandlerGetProfileList)
        {
            m_pResultHandlerGetProfileList = pResultHandlerGetProfileList;
        }

        /// <summary>
        /// Each profile comes with its number and a zero-terminated description.
        /// </summary>
        private unsafe void ResultHandlerGetProfileListNative(stProfileListEntry* pstProfileList, CPort* pPort, void* pTag)
        {
            tDelegateResultHandlerGetProfileList pResultHandlerGetProfileList = m_pResultHandlerGetProfileList;
            if (pResultHandlerGetProfileList != null)
            {
                System.Collections.Generic.List<tProfileListEntry> rgstList = new System.Collections.Generic.List<tProfileListEntry>();
                // The list is walked through pNext in list order, and a null head gives an empty
                // array.
                for (stProfileListEntry* p = pstProfileList; p != null; p = p->pNext)
                {
                    tProfileListEntry stEntry;
                    stEntry.ubProfile = p->ubProfile;
                    // Each description is read up to its terminating zero into a new managed
                    // string, so the callback does not depend on the native entry.
                    stEntry.sDescription = new string(p->rgcDescription);
                    rgstList.Add(stEntry);
                }
                pResultHandlerGetProfileList(this, rgstList.ToArray());
            }
        }

        /// <summary>
        /// Requests the profile; its number arrives through ResultHandlerGetProfileNative.
        /// </summary>
        public unsafe tReaderErrorCode GetProfile()
        {
            CPort* pPort = m_pPort;
            tReaderErrorCode result;
            if (pPort != null)
            {
                tReaderErrorCode enReaderErrorCode;
                if (pPort->GetProfile())
                {
                    enReaderErrorCode = tReaderErrorCode.REC_CommunicationError;
                }
                else
                {
                    enReaderErrorCode = tReaderErrorCode.REC_NoError;
                }
                result = enReaderErrorCode;
            }
            else
            {
                result = tReaderErrorCode.REC_NotInitialized;
            }
            GC.KeepAlive(this);
            return result;
        }

        public void SetResultHandlerGetProfile(tDelegateResultHandlerGetProfile pResultHandlerGetProfile)
        {
            this.m_pResultHandlerGetProfile = pResultHandlerGetProfile;
        }

        private unsafe void ResultHandlerGetProfileNative(byte ubProfile, CPort* pPort, void* pTag)
        {
            tDelegateResultHandlerGetProfile pResultHandlerGetProfile = m_pResultHandlerGetProfile;
            if (pResultHandlerGetProfile != null)
            {
                pResultHandlerGetProfile(this, ubProfile);
            }
        }

        /// <summary>
        /// The profile is given by its number, the same byte type as ubProfile in the
        /// GetProfileList entries.
        /// </summary>
        public unsafe tReaderErrorCode SetProfile(byte ubProfile)
        {
            CPort* pPort = m_pPort;
            tReaderErrorCode result;
            if (pPort != null)
            {
                tReaderErrorCode enReaderErrorCode;
                if (pPort->SetProfile(ubProfile))
                {
                    enReaderErrorCode = tReaderErrorCode.REC_CommunicationError;
                }
                else
                {
                    enReaderErrorCode = tReaderErrorCode.REC_NoError;
                }
                result = enReaderErrorCode;
            }
            else
            {
                result = tReaderErrorCode.REC_NotInitialized;
            }
            GC.KeepAlive(this);
            return result;
        }

        public void SetResultHandlerSetProfile(tDelegateResultHandlerSetProfile pResultHandlerSetProfile)
        {
            this.m_pResultHandlerSetProfile = pResultHandlerSetProfile;
        }

        private unsafe void ResultHandlerSetProfileNative(global::tResultFlag enResultFlag, CPort* pPort, void* pTag)
        {
            tDelegateResultHandlerSetProfile pResultHandlerSetProfile = m_pResultHandlerSetProfile;
            if (pResultHandlerSetProfile != null)
            {
                pResultHandlerSetProfile(this, (tResultFlag)enResultFlag);
            }
        }

        /// <summary>
        /// Requests the modulation type; the value arrives through
        /// ResultHandlerGetModulationTypeNative.
        /// </summary>
        public unsafe tReaderErrorCode GetModulationType()
        {
            CPort* pPort = m_pPort;
            tReaderErrorCode result;
            if (pPort != null)
            {
                tReaderErrorCode enReaderErrorCode;
                if (pPort->GetModulationType())
                {
                    enReaderErrorCode = tReaderErrorCode.REC_CommunicationError;
                }
                else
                {
                    enReaderErrorCode = tReaderErrorCode.REC_NoError;
                }
                result = enReaderErrorCode;
            }
            else
            {
                result = tReaderErrorCode.REC_NotInitialized;
            }
            GC.KeepAlive(this);
            return result;
        }

        public void SetResultHandlerGetModulationType(tDelegateResultHandlerGetModulationType pResultHandlerGetModulationType)
        {
            this.m_pResultHandlerGetModulationType = pResultHandlerGetModulationType;
        }

        private unsafe void ResultHandlerGetModulationTypeNative(global::tModulationType enModulationType, CPort* pPort, void* pTag)
        {
            tDelegateResultHandlerGetModulationType pResultHandlerGetModulationType = m_pResultHandlerGetModulationType;
            if (pResultHandlerGetModulationType != null)
            {
                pResultHandlerGetModulationType(this, (tModulationType)enModulationType);
            }
        }

        /// <summary>
        /// Sends the modulation type as its native enum value; the reader's verdict follows through
        /// ResultHandlerSetModulationTypeNative.
        /// </summary>
        public unsafe tReaderErrorCode SetModulationType(tModulationType enModulationType)
        {
            CPort* pPort = m_pPort;
            tReaderErrorCode result;
            if (pPort != null)
            {
                tReaderErrorCode enReaderErrorCode;
                if (pPort->SetModulationType((global::tModulationType)enModulationType))
                {
                    enReaderErrorCode = tReaderErrorCode.REC_CommunicationError;
                }
                else
                {
                    enReaderErrorCode = tReaderErrorCode.REC_NoError;
                }
                result = enReaderErrorCode;
            }
            else
            {
                result = tReaderErrorCode.REC_NotInitialized;
            }
            GC.KeepAlive(this);
            return result;
        }

        public void SetResultHandlerSetModulationType(tDelegateResultHandlerSetModulationType pResultHandlerSetModulationType)
        {
            this.m_pResultHandlerSetModulationType = pResultHandlerSetModulationType;
        }

        private unsafe void ResultHandlerSetModulationTypeNative(global::tResultFlag enResultFlag, CPort* pPort, void* pTag)
        {
            tDelegateResultHandlerSetModulationType pResultHandlerSetModulationType = m_pResultHandlerSetModulationType;
            if (pResultHandlerSetModulationType != null)
            {
                pResultHandlerSetModulationType(this, (tResultFlag)enResultFlag);
            }
        }

        /// <summary>
        /// Requests the extended result flag; the byte arrives through
        /// ResultHandlerGetExtendedResultFlagNative.
        /// </summary>
        public unsafe tReaderErrorCode GetExtendedResultFlag()
        {
            CPort* pPort = m_pPort;
            tReaderErrorCode result;
            if (pPort != null)
            {
                tReaderErrorCode enReaderErrorCode;
                if (pPort->GetExtendedResultFlag())
                {
                    enReaderErrorCode = tReaderErrorCode.REC_CommunicationError;
                }
                else
                {
                    enReaderErrorCode = tReaderErrorCode.REC_NoError;
                }
                result = enReaderErrorCode;
            }
            else
            {
                result = tReaderErrorCode.REC_NotInitialized;
            }
            GC.KeepAlive(this);
            return result;
        }

        public void SetResultHandlerGetExtendedResultFlag(tDelegateResultHandlerGetExtendedResultFlag pResultHandlerGetExtendedResultFlag)
        {
            this.m_pResultHandlerGetExtendedResultFlag = pResultHandlerGetExtendedResultFlag;
        }

        private unsafe void ResultHandlerGetExtendedResultFlagNative(byte ubExtendedResultFlag, CPort* pPort, void* pTag)
        {
            tDelegateResultHandlerGetExtendedResultFlag pResultHandlerGetExtendedResultFlag = m_pResultHandlerGetExtendedResultFlag;
            if (pResultHandlerGetExtendedResultFlag != null)
            {
                // The byte is cast to tExtendedResultFlagMask, so several flag bits set together
                // stay combined in one mask value.
                pResultHandlerGetExtendedResultFlag(this, (tExtendedResultFlagMask)ubExtendedResultFlag);
            }
        }

        public unsafe tReaderErrorCode SetExtendedResultFlag(tExtendedResultFlagMask enExtendedResultFlag)
        {
            CPort* pPort = m_pPort;
            tReaderErrorCode result;
            if (pPort != null)
            {
                tReaderErrorCode enReaderErrorCode;
                // The mask travels as a single byte, so only its low 8 bits reach the port.
                if (pPort->SetExtendedResultFlag((byte)enExtendedResultFlag))
                {
                    enReaderErrorCode = tReaderErrorCode.REC_CommunicationError;
                }
                else
                {
                    enReaderErrorCode = tReaderErrorCode.REC_NoError;
                }
                result = enReaderErrorCode;
            }
            else
            {
                result = tReaderErrorCode.REC_NotInitialized;
            }
            GC.KeepAlive(this);
            return result;
        }
    }
}
