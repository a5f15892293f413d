/*
 * Wraps three native HSM commands (public certificate, wrapping key, AES key) and the shared
 * network search object used to find readers and send beep, blink and factory-default broadcasts.
 * Each HSM method copies its byte arrays into unmanaged buffers, calls the port object held in
 * m_pPort, turns its true-on-failure flag into a tReaderErrorCode and frees the buffers. The
 * search, stop and broadcast methods are static and share one search object in m_pSearchReaderIP,
 * guarded by m_csSearchReaderIP; each command except stop deletes the current object and builds a
 * new one before sending. Native callbacks arrive in the ...Native methods, which copy native data
 * into managed values and forward it to the handler stored by the matching SetResultHandler
 * method. The file ends with disposal and the managed/native delegate pairs for the asynchronous
 * reader commands.
 */
using System;
using System.Threading;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;

namespace RRU4DotNet
{
    public unsafe partial class CRRU4 : IDisposable
    {
        // Public methods for reader commands 


        public tReaderErrorCode HSMSetPublicCertificate(Byte[] rgubPublicCertificate)
        {
            tReaderErrorCode enResult;
            // Without a port nothing is allocated and REC_NotInitialized is returned; GC.KeepAlive
            // below still runs on that path.
            if (null != m_pPort)
            {
                enResult = tReaderErrorCode.REC_NoError;
                Int32 dwPublicCertificateLength;
                Byte* pubPublicCertificateTemp = null;
                // A null array and an empty array are handled alike: both give length 0.
                if (null != rgubPublicCertificate)
                {
                    dwPublicCertificateLength = rgubPublicCertificate.Length;
                }
                else
                {
                    dwPublicCertificateLength = 0;
                }
                // For length 0 no buffer is allocated, so the native call gets a null pointer with
                // length 0.
                if (0 != dwPublicCertificateLength)
                {
                    // The native call takes a raw Byte*, so the certificate is copied into an
                    // unmanaged block that cannot be moved by the garbage collector during the
                    // call.
                    pubPublicCertificateTemp = (Byte*)Module1.malloc((UInt32)dwPublicCertificateLength);
                    if (null != pubPublicCertificateTemp)
                    {
                        Marshal.Copy(rgubPublicCertificate, 0, (IntPtr)pubPublicCertificateTemp, dwPublicCertificateLength);

                    }
                    else
                    {
                        enResult = tReaderErrorCode.REC_NoMemory;
                    }
                }

                // The native command is sent only if the copy succeeded; after REC_NoMemory the
                // method skips straight to freeing.
                if (tReaderErrorCode.REC_NoError == enResult)
                {
                    // The port returns true on failure, so true maps to REC_CommunicationError and
                    // false to REC_NoError.
                    if (m_pPort->HSM_SetPublicCertificate(pubPublicCertificateTemp, (UInt32)dwPublicCertificateLength))
                    {
                        enResult = tReaderErrorCode.REC_CommunicationError;
                    }
                    else
                    {
                        enResult = tReaderErrorCode.REC_NoError;
                    }
                }
                // Frees the unmanaged copy after the native call, on both the success and the
                // failure path.
                Module1.free(pubPublicCertificateTemp);
            }
            else
            {
                enResult = tReaderErrorCode.REC_NotInitialized;
            }
            // Keeps this object reachable until the native call has returned, so the finalizer,
            // which releases native resources, cannot run while m_pPort is still in use.
            GC.KeepAlive(this);
            return enResult;
        }

        /// <summary>
        /// Stores the handler for this instance only, replacing any earlier one; it is read later
        /// by ResultHandlerHSMSetPublicCertificateNative when the native side reports the result.
        /// </summary>
        public void SetResultHandlerHSMSetPublicCertificate(tDelegateResultHandlerHSMSetPublicCertificate pResultHandlerHSMSetPublicCertificate)
        {
            m_pResultHandlerHSMSetPublicCertificate = pResultHandlerHSMSetPublicCertificate;
        }

        /// <summary>
        /// Native callback for the certificate command; pPort and pTag are not used, and the
        /// managed handler gets this instance and the native flag cast to the managed enum.
        /// </summary>
        private unsafe void ResultHandlerHSMSetPublicCertificateNative(global::tResultFlag enResultFlag, CPort* pPort, void* pTag)
        {
            // Reads the field once into a local, so a handler cleared by another thread between
            // the null check and Invoke cannot cause a call on null.
            tDelegateResultHandlerHSMSetPublicCertificate pResultHandlerHSMSetPublicCertificateTemp = m_pResultHandlerHSMSetPublicCertificate;
            if (null != pResultHandlerHSMSetPublicCertificateTemp)
            {
                pResultHandlerHSMSetPublicCertificateTemp.Invoke(this, (tResultFlag)enResultFlag);
            }
        }


        /// <summary>
        /// Same pattern as HSMSetPublicCertificate with two buffers: the key of any length and an
        /// IV of at most 255 bytes, plus the wrapping algorithm cast to the native enum.
        /// </summary>
        public tReaderErrorCode HSMSetWrappingKey(Byte[] rgubWrappingKey, Byte[] rgubIV, tHSMWrappingAlgorithm enHSMWrappingAlgorithm)
        {
            tReaderErrorCode enResult;
            if (null != m_pPort)
            {
                enResult = tReaderErrorCode.REC_NoError;
                Int32 dwWrappingKeyLength;
                Byte* pubWrappingKeyTemp = null;
                Int32 dwIVLength;
                Byte* pubIVTemp = null;
                if (null != rgubWrappingKey)
                {
                    dwWrappingKeyLength = rgubWrappingKey.Length;
                }
                else
                {
                    dwWrappingKeyLength = 0;
                }
                // Null and empty IVs both give length 0 and a null IV pointer.
                if (null != rgubIV)
                {
                    dwIVLength = rgubIV.Length;
                }
                else
                {
                    dwIVLength = 0;
                }
                // The key is copied first; if its allocation fails the IV step below is skipped.
                if (0 != dwWrappingKeyLength)
                {
                    pubWrappingKeyTemp = (Byte*)Module1.malloc((UInt32)dwWrappingKeyLength);
                    if (null != pubWrappingKeyTemp)
                    {
                        Marshal.Copy(rgubWrappingKey, 0, (IntPtr)pubWrappingKeyTemp, dwWrappingKeyLength);

                    }
                    else
                    {
                        enResult = tReaderErrorCode.REC_NoMemory;
                    }
                }
                // The IV is checked and copied only when the key step left REC_NoError.
                if (0 != dwIVLength)
                {
                    if (tReaderErrorCode.REC_NoError == enResult)
                    {
                        // The native call takes the IV length as a single byte, so lengths above
                        // 255 are rejected: a 16-byte IV passes, a 256-byte IV gives
                        // REC_WrongParameters and no IV buffer.
                        if (((UInt32)255) >= dwIVLength)
                        {
                            pubIVTemp = (Byte*)Module1.malloc((UInt32)dwIVLength);
                            if (null != pubIVTemp)
                            {
                                Marshal.Copy(rgubIV, 0, (IntPtr)pubIVTemp, dwIVLength);

                            }
                            else
                            {
                                enResult = tReaderErrorCode.REC_NoMemory;
                            }
                        }
                        else
                        {
                            enResult = tReaderErrorCode.REC_WrongParameters;
                        }
                    }
                }

                if (tReaderErrorCode.REC_NoError == enResult)
                {
                    // The cast to byte cannot lose data here, because the length was checked
                    // against 255 above; true from the port means failure.
                    if (m_pPort->HSM_SetWrappingKey(pubWrappingKeyTemp, (UInt32)dwWrappingKeyLength, pubIVTemp, (byte)dwIVLength, (global::tHSMWrappingAlgorithm)enHSMWrappingAlgorithm))
                    {
                        enResult = tReaderErrorCode.REC_CommunicationError;
                    }
                    else
                    {
                        enResult = tReaderErrorCode.REC_NoError;
                    }
                }
                // Both pointers are freed together; the key buffer is released even when the IV
                // step failed.
                Module1.free(pubWrappingKeyTemp);
                Module1.free(pubIVTemp);
            }
            else
            {
                enResult = tReaderErrorCode.REC_NotInitialized;
            }
            GC.KeepAlive(this);
            return enResult;
        }

        /// <summary>
        /// Per-instance handler for the wrapping-key command, overwritten by each call.
        /// </summary>
        public void SetResultHandlerHSMSetWrappingKey(tDelegateResultHandlerHSMSetWrappingKey pResultHandlerHSMSetWrappingKey)
        {
            m_pResultHandlerHSMSetWrappingKey = pResultHandlerHSMSetWrappingKey;
        }

        /// <summary>
        /// Forwards the native result flag for the wrapping-key command to the stored handler,
        /// ignoring pPort and pTag.
        /// </summary>
        private unsafe void ResultHandlerHSMSetWrappingKeyNative(global::tResultFlag enResultFlag, CPort* pPort, void* pTag)
        {
            tDelegateResultHandlerHSMSetWrappingKey pResultHandlerHSMSetWrappingKeyTemp = m_pResultHandlerHSMSetWrappingKey;
            if (null != pResultHandlerHSMSetWrappingKeyTemp)
            {
                pResultHandlerHSMSetWrappingKeyTemp.Invoke(this, (tResultFlag)enResultFlag);
            }
        }


        /// <summary>
        /// Like HSMSetWrappingKey but also passes ubKeyIndex unchanged, selecting the key slot; the
        /// same 255-byte IV limit applies.
        /// </summary>
        public tReaderErrorCode HSMSetAESKey(Byte ubKeyIndex, Byte[] rgubAESKey, Byte[] rgubIV, tHSMWrappingAlgorithm enHSMWrappingAlgorithm)
        {
            tReaderErrorCode enResult;
            if (null != m_pPort)
            {
                enResult = tReaderErrorCode.REC_NoError;
                Int32 dwAESKeyLength;
                Byte* pubAESKeyTemp = null;
                Int32 dwIVLength;
                Byte* pubIVTemp = null;
                if (null != rgubAESKey)
                {
                    dwAESKeyLength = rgubAESKey.Length;
                }
                else
                {
                    dwAESKeyLength = 0;
                }
                if (null != rgubIV)
                {
                    dwIVLength = rgubIV.Length;
                }
                else
                {
                    dwIVLength = 0;
                }
                // As with the wrapping key, a null or empty AES key is passed as a null pointer
                // with length 0.
                if (0 != dwAESKeyLength)
                {
                    pubAESKeyTemp = (Byte*)Module1.malloc((UInt32)dwAESKeyLength);
                    if (null != pubAESKeyTemp)
                    {
                        Marshal.Copy(rgubAESKey, 0, (IntPtr)pubAESKeyTemp, dwAESKeyLength);

                    }
                    else
                    {
                        enResult = tReaderErrorCode.REC_NoMemory;
                    }
                }
                if (0 != dwIVLength)
                {
                    if (tReaderErrorCode.REC_NoError == enResult)
                    {
                        if (((UInt32)255) >= dwIVLength)
                        {
                            pubIVTemp = (Byte*)Module1.malloc((UInt32)dwIVLength);
                            if (null != pubIVTemp)
                            {
                                Marshal.Copy(rgubIV, 0, (IntPtr)pubIVTemp, dwIVLength);

                            }
                            else
                            {
                                enResult = tReaderErrorCode.REC_NoMemory;
                            }
                        }
                        else
                        {
                            enResult = tReaderErrorCode.REC_WrongParameters;
                        }
                    }
                }

                if (tReaderErrorCode.REC_NoError == enResult)
                {
                    // The key index goes straight through; the IV length fits a byte after the
                    // check above.
                    if (m_pPort->HSM_SetAESKey(ubKeyIndex, pubAESKeyTemp, (UInt32)dwAESKeyLength, pubIVTemp, (byte)dwIVLength, (global::tHSMWrappingAlgorithm)enHSMWrappingAlgorithm))
                    {
                        enResult = tReaderErrorCode.REC_CommunicationError;
                    }
                    else
                    {
                        enResult = tReaderErrorCode.REC_NoError;
                    }
                }
                // Both unmanaged copies are released after the call, whatever the result.
                Module1.free(pubAESKeyTemp);
                Module1.free(pubIVTemp);
            }
            else
            {
                enResult = tReaderErrorCode.REC_NotInitialized;
            }
            GC.KeepAlive(this);
            return enResult;
        }

        /// <summary>
        /// Stores the AES-key result handler for this instance.
        /// </summary>
        public void SetResultHandlerHSMSetAESKey(tDelegateResultHandlerHSMSetAESKey pResultHandlerHSMSetAESKey)
        {
            m_pResultHandlerHSMSetAESKey = pResultHandlerHSMSetAESKey;
        }

        /// <summary>
        /// Native callback for the AES-key command, forwarding the cast result flag with this
        /// instance as sender.
        /// </summary>
        private unsafe void ResultHandlerHSMSetAESKeyNative(global::tResultFlag enResultFlag, CPort* pPort, void* pTag)
        {
            tDelegateResultHandlerHSMSetAESKey pResultHandlerHSMSetAESKeyTemp = m_pResultHandlerHSMSetAESKey;
            if (null != pResultHandlerHSMSetAESKeyTemp)
            {
                pResultHandlerHSMSetAESKeyTemp.Invoke(this, (tResultFlag)enResultFlag);
            }
        }


        /// <summary>
        /// Hands the static result handlers to a newly created search object.
        /// </summary>
        static private unsafe void RegisterResultHandlers(CSearchReaderIP* pSearchReaderIP)
        {
            // The delegates come from static fields, which keep them reachable for as long as
            // native code may call through the pointers made here.
            pSearchReaderIP->SetResultHandler("FoundReaderIP", Marshal.GetFunctionPointerForDelegate(m_pResultHandlerFoundReaderIPNative));
            pSearchReaderIP->SetResultHandler("SendFactoryDefaultBroadcast", Marshal.GetFunctionPointerForDelegate(m_pResultHandlerSendFactoryDefaultBroadcastNative));
        }

        /// <summary>
        /// Command run on a freshly created search object; like the other native calls it returns
        /// true on failure.
        /// </summary>
        unsafe delegate bool tDelegateSearchReaderIPCommand(CSearchReaderIP* pSearchReaderIP);

        /// <summary>
        /// Sends a command of the search object with a new search object, which replaces any
        /// earlier one (and so ends a search that was running), as the broadcasts do.
        /// </summary>
        static private unsafe tReaderErrorCode SendSearchReaderIPCommand(tDelegateSearchReaderIPCommand pCommand)
        {
            tReaderErrorCode enResult;
            // All access to the shared search object runs under this lock, so start, stop and the
            // broadcasts never replace it at the same time.
            Monitor.Enter(m_csSearchReaderIP);
            CSearchReaderIP* pSearchReaderIPTemp = m_pSearchReaderIP;
            if (null != pSearchReaderIPTemp)
            {
                // The previous search object is shut down and its 112-byte block released before a
                // new one is made, which ends any search it was running.
                pSearchReaderIPTemp->DeleteMe();
                Module1.delete(pSearchReaderIPTemp, 112);
            }
            // Allocates raw storage of the same 112 bytes used for every delete of this object.
            m_pSearchReaderIP = (CSearchReaderIP*)Module1.@new(112);
            if (null == m_pSearchReaderIP)
            {
                enResult = tReaderErrorCode.REC_NoMemory;
            }
            else
            {
                // Create's return value is kept as the object pointer, and it is the one given
                // handlers and commands from here on.
                m_pSearchReaderIP = m_pSearchReaderIP->Create();
                RegisterResultHandlers(m_pSearchReaderIP);
                // Both native calls return true on failure.
                if (!m_pSearchReaderIP->Init() && !pCommand(m_pSearchReaderIP))
                {
                    enResult = tReaderErrorCode.REC_NoError;
                }
                else
                {
                    // On failure the new object stays stored in m_pSearchReaderIP and is deleted
                    // by the next command or by StopSearchReaderIP.
                    enResult = tReaderErrorCode.REC_CommunicationError;
                }
            }
            // The lock is held from deletion through Init and the command, so the command lambda
            // also runs under it.
            Monitor.Exit(m_csSearchReaderIP);
            return enResult;
        }

        /// <summary>
        /// Starts a search for readers on the network; each reader found is reported to the
        /// FoundReaderIP result handler until StopSearchReaderIP ends the search.
        /// </summary>
        static public unsafe tReaderErrorCode StartSearchReaderIP()
        {
            // The lambda runs inside SendSearchReaderIPCommand while the lock is held, so a
            // parallel Stop waits until the search has started.
            return SendSearchReaderIPCommand(pSearchReaderIP => pSearchReaderIP->StartSearchReaderIP());
        }

        /// <summary>
        /// Ends a running search by deleting the shared search object under the lock and clearing
        /// the field; it returns REC_NoError whether or not an object existed.
        /// </summary>
        static public unsafe tReaderErrorCode StopSearchReaderIP()
        {
            Monitor.Enter(m_csSearchReaderIP);
            if (null != m_pSearchReaderIP)
            {
                CSearchReaderIP* pSearchReaderIPTemp = m_pSearchReaderIP;
                if (null != pSearchReaderIPTemp)
                {
                    pSearchReaderIPTemp->DeleteMe();
                    Module1.delete(pSearchReaderIPTemp, 112);
                }
                // Clearing the field lets the next command see that no object remains, so the
                // deleted block is not deleted a second time.
                m_pSearchReaderIP = null;
            }
            Monitor.Exit(m_csSearchReaderIP);
            return tReaderErrorCode.REC_NoError;
        }

        /// <summary>
        /// Static, so one handler serves every instance; found readers are not tied to a CRRU4
        /// object.
        /// </summary>
        static public void SetResultHandlerFoundReaderIP(tDelegateResultHandlerFoundReaderIP pResultHandlerFoundReaderIP)
        {
            m_pResultHandlerFoundReaderIP = pResultHandlerFoundReaderIP;
        }

        /// <summary>
        /// Copies every field of the native description of a found reader into the managed class.
        /// </summary>
        static private unsafe void ResultHandlerFoundReaderIPNative(global::tFoundReaderIP* pstFoundReaderIP)
        {
            // The handler is read once into a local; no managed object is built when either the
            // handler or the native pointer is null.
            tDelegateResultHandlerFoundReaderIP pResultHandlerFoundReaderIPTemp = m_pResultHandlerFoundReaderIP;
            if (null != pResultHandlerFoundReaderIPTemp && null != pstFoundReaderIP)
            {
                // Every field is copied into managed strings and arrays, so the handler never
                // holds pointers into native memory that may be reused after the callback.
                tFoundReaderIP pFoundReaderIP = new tFoundReaderIP();
                // The network name, interface and serial number are read from fixed native buffers
                // up to their terminating zero.
                pFoundReaderIP.sNetworkName = new String(pstFoundReaderIP->rgcNetworkName);
                pFoundReaderIP.bUseDHCP = 0 != pstFoundReaderIP->bUseDHCP;
                // IPv4 address, mask and gateway are 4 bytes each and the MAC is 6; ToArray copies
                // them out of the native struct.
                pFoundReaderIP.rgubIPAddress = new Span<Byte>(pstFoundReaderIP->rgubIPAddress, 4).ToArray();
                pFoundReaderIP.rgubSubnetMask = new Span<Byte>(pstFoundReaderIP->rgubSubnetMask, 4).ToArray();
                pFoundReaderIP.rgubGateway = new Span<Byte>(pstFoundReaderIP->rgubGateway, 4).ToArray();
                pFoundReaderIP.rgubMACAddress = new Span<Byte>(pstFoundReaderIP->rgubMACAddress, 6).ToArray();
                pFoundReaderIP.sInterface = new String(pstFoundReaderIP->rgcInterface);
                pFoundReaderIP.enConnectable = (tConnectable)pstFoundReaderIP->ubConnectable;
                // The IPv6 count reported by the reader is capped at 4; a count of 7 gives 4
                // entries, a count of 2 gives 2.
                pFoundReaderIP.stIPv6.rgstIPAddresses = new tFoundReaderIPv6Address[Math.Min((int)pstFoundReaderIP->ubIPv6AddressCount, 4)];
                for (int i = 0; i < pFoundReaderIP.stIPv6.rgstIPAddresses.Length; i++)
                {
                    // Addresses lie back to back in one native buffer, 16 bytes each; entry 2
                    // reads bytes 32 to 47.
                    pFoundReaderIP.stIPv6.rgstIPAddresses[i].rgubIPAddress = new Span<Byte>(pstFoundReaderIP->rgubIPv6Address + 16 * i, 16).ToArray();
                    pFoundReaderIP.stIPv6.rgstIPAddresses[i].ubSubnetPrefixLength = pstFoundReaderIP->rgubIPv6SubnetPrefixLength[i];
                    pFoundReaderIP.stIPv6.rgstIPAddresses[i].enConnectable = (tConnectable)pstFoundReaderIP->rgubIPv6Connectable[i];
                }
                // The IPv6 gateway is copied in full regardless of the address count.
                pFoundReaderIP.stIPv6.rgubGateway = new Span<Byte>(pstFoundReaderIP->rgubIPv6Gateway, 16).ToArray();
                pFoundReaderIP.sSerialNumber = new String(pstFoundReaderIP->rgcSerialNumber);
                // Called on the thread that the native callback runs on.
                pResultHandlerFoundReaderIPTemp.Invoke(pFoundReaderIP);
            }
        }

        /// <summary>
        /// Static handler for replies to SendFactoryDefaultBroadcast, shared across instances.
        /// </summary>
        static public void SetResultHandlerSendFactoryDefaultBroadcast(tDelegateResultHandlerSendFactoryDefaultBroadcast pResultHandlerSendFactoryDefaultBroadcast)
        {
            m_pResultHandlerSendFactoryDefaultBroadcast = pResultHandlerSendFactoryDefaultBroadcast;
        }

        /// <summary>
        /// Native callback for factory-default replies: a result byte, a 6-byte MAC buffer and an
        /// info string.
        /// </summary>
        static private unsafe void ResultHandlerSendFactoryDefaultBroadcastNative(Byte ubResultFlag, Byte* pubScrambledMAC, SByte* pcInfo)
        {
            tDelegateResultHandlerSendFactoryDefaultBroadcast pResultHandlerSendFactoryDefaultBroadcastTemp = m_pResultHandlerSendFactoryDefaultBroadcast;
            // Nothing is forwarded when no handler is set or the MAC pointer is null.
            if (null != pResultHandlerSendFactoryDefaultBroadcastTemp && null != pubScrambledMAC)
            {
                // The 6 MAC bytes are copied into a new managed array so the handler owns its
                // data.
                Byte[] rgubMAC = new byte[6];
                Marshal.Copy((IntPtr)pubScrambledMAC, rgubMAC, 0, 6);
                // The info text is read up to its terminating zero.
                String strInfo = new String(pcInfo);
                // The result flag is passed through as the raw byte, not cast to an enum.
                pResultHandlerSendFactoryDefaultBroadcastTemp.Invoke(ubResultFlag, rgubMAC, strInfo);
            }
        }

        /// <summary>
        /// Beeps the reader with the given MAC for uwBuzzerTime; on success the 6 bytes in the
        /// native buffer are written back into the caller's array, which is why it is passed by
        /// ref.
        /// </summary>
        static public unsafe tReaderErrorCode SendBeepBroadcast(ref Byte[] rgubMAC, UInt16 uwBuzzerTime)
        {
            tReaderErrorCode enResult;
            // Only a non-null array of exactly 6 bytes is accepted; anything else returns
            // REC_WrongParameters before any allocation.
            if (null != rgubMAC && (6 == rgubMAC.Length))
            {
                // The MAC goes into a 6-byte unmanaged buffer that the native command reads and
                // that is later copied back.
                Byte* pubMACTemp = (Byte*)Module1.malloc(6);
                if (null != pubMACTemp)
                {
                    IntPtr pMAC = (IntPtr)pubMACTemp;
                    Marshal.Copy(rgubMAC, 0, pMAC, rgubMAC.Length);
                    // From here to Monitor.Exit the shared search object is replaced, the same
                    // sequence as in SendSearchReaderIPCommand.
                    Monitor.Enter(m_csSearchReaderIP);
                    CSearchReaderIP* pSearchReaderIPTemp = m_pSearchReaderIP;
                    if (null != pSearchReaderIPTemp)
                    {
                        // Deleting the old object stops any running search before the broadcast.
                        pSearchReaderIPTemp->DeleteMe();
                        Module1.delete(pSearchReaderIPTemp, 112);
                    }
                    // Raw 112-byte block, matching the size passed to every delete of this object.
                    CSearchReaderIP* pNewSearchReaderIP = (CSearchReaderIP*)Module1.@new(112);
                    Boolean bCreated = false;
                    // bCreated becomes true only after Create and RegisterResultHandlers return,
                    // so if either throws, the finally block deletes the fresh block instead of
                    // leaving it unowned.
                    try
                    {
                        if (null != pNewSearchReaderIP)
                        {
                            pNewSearchReaderIP = pNewSearchReaderIP->Create();
                            RegisterResultHandlers(pNewSearchReaderIP);
                        }
                        else
                        {
                            pNewSearchReaderIP = null;
                        }
                        bCreated = true;
                    }
                    finally
                    {
                        if (!bCreated)
                        {
                            Module1.delete(pNewSearchReaderIP, 112);
                        }
                    }
                    // The new object is stored even if the command below fails; the next command
                    // or Stop deletes it.
                    m_pSearchReaderIP = pNewSearchReaderIP;
                    // Init runs first and the broadcast is sent only if Init returned false; true
                    // from either means REC_CommunicationError.
                    if (!m_pSearchReaderIP->Init() && !m_pSearchReaderIP->SendBeepBroadcast(pubMACTemp, uwBuzzerTime))
                    {
                        enResult = tReaderErrorCode.REC_NoError;
                    }
                    else
                    {
                        enResult = tReaderErrorCode.REC_CommunicationError;
                    }
                    // The lock is released before the MAC copy-back, which only touches this
                    // method's own buffer and the caller's array.
                    Monitor.Exit(m_csSearchReaderIP);
                    if (tReaderErrorCode.REC_NoError == enResult)
                    {
                        // On success the possibly changed native bytes overwrite the caller's
                        // array; on failure the array is left as passed in.
                        Marshal.Copy(pMAC, rgubMAC, 0, 6);
                    }
                    // The MAC buffer is freed on both the success and the failure path.
                    Module1.free(pubMACTemp);
                }
                else
                {
                    enResult = tReaderErrorCode.REC_NoMemory;
                }
            }
            else
            {
                enResult = tReaderErrorCode.REC_WrongParameters;
            }
            return enResult;
        }

        /// <summary>
        /// Blinks the reader with the given MAC ubBlinkCount times, with the same 6-byte check,
        /// object replacement and MAC copy-back as SendBeepBroadcast.
        /// </summary>
        static public unsafe tReaderErrorCode SendBlinkBroadcast(ref Byte[] rgubMAC, Byte ubBlinkCount)
        {
            tReaderErrorCode enResult;
            if (null != rgubMAC && (6 == rgubMAC.Length))
            {
                Byte* pubMACTemp = (Byte*)Module1.malloc(6);
                if (null != pubMACTemp)
                {
                    IntPtr pMAC = (IntPtr)pubMACTemp;
                    Marshal.Copy(rgubMAC, 0, pMAC, rgubMAC.Length);
                    Monitor.Enter(m_csSearchReaderIP);
                    CSearchReaderIP* pSearchReaderIPTemp = m_pSearchReaderIP;
                    if (null != pSearchReaderIPTemp)
                    {
                        pSearchReaderIPTemp->DeleteMe();
                        Module1.delete(pSearchReaderIPTemp, 112);
                    }
                    CSearchReaderIP* pNewSearchReaderIP = (CSearchReaderIP*)Module1.@new(112);
                    Boolean bCreated = false;
                    try
                    {
                        if (null != pNewSearchReaderIP)
                        {
                            pNewSearchReaderIP = pNewSearchReaderIP->Create();
                            RegisterResultHandlers(pNewSearchReaderIP);
                        }
                        else
                        {
                            pNewSearchReaderIP = null;
                        }
                        bCreated = true;
                    }
                    finally
                    {
                        if (!bCreated)
                        {
                            Module1.delete(pNewSearchReaderIP, 112);
                        }
                    }
                    m_pSearchReaderIP = pNewSearchReaderIP;
                    // Init comes first; the blink count is passed unchanged to the native
                    // broadcast.
                    if (!m_pSearchReaderIP->Init() && !m_pSearchReaderIP->SendBlinkBroadcast(pubMACTemp, ubBlinkCount))
                    {
                        enResult = tReaderErrorCode.REC_NoError;
                    }
                    else
                    {
                        enResult = tReaderErrorCode.REC_CommunicationError;
                    }
                    Monitor.Exit(m_csSearchReaderIP);
                    if (tReaderErrorCode.REC_NoError == enResult)
                    {
                        // The MAC is written back to the caller only after a successful Init and
                        // broadcast.
                        Marshal.Copy(pMAC, rgubMAC, 0, 6);
                    }
                    Module1.free(pubMACTemp);
                }
                else
                {
                    enResult = tReaderErrorCode.REC_NoMemory;
                }
            }
            else
            {
                enResult = tReaderErrorCode.REC_WrongParameters;
            }
            return enResult;
        }

        /// <summary>
        /// Makes the reader with that MAC load its factory defaults; it answers to the
        /// SendFactoryDefaultBroadcast result handler.
        /// </summary>
        static public unsafe tReaderErrorCode SendFactoryDefaultBroadcast(ref Byte[] rgubMAC)
        {
            tReaderErrorCode enResult;
            if (null != rgubMAC && (6 == rgubMAC.Length))
            {
                Byte* pubMACTemp = (Byte*)Module1.malloc(6);
                if (null != pubMACTemp)
                {
                    // The 6 bytes are copied into unmanaged memory because the native broadcast
                    // takes a raw pointer.
                    Marshal.Copy(rgubMAC, 0, (IntPtr)pubMACTemp, 6);
                    // The lambda runs under the search lock inside SendSearchReaderIPCommand,
                    // which replaces the search object and registers the reply handler before
                    // sending.
                    enResult = SendSearchReaderIPCommand(pSearchReaderIP => pSearchReaderIP->SendFactoryDefaultBroadcast(pubMACTemp));
                    // Copied back on success, as the other broadcasts do.
                    if (tReaderErrorCode.REC_NoError == enResult)
                    {
                        Marshal.Copy((IntPtr)pubMACTemp, rgubMAC, 0, 6);
                    }
                    // Freed only after SendSearchReaderIPCommand returns, so the buffer outlives
                    // the native call that reads it.
                    Module1.free(pubMACTemp);
                }
                else
                {
                    enResult = tReaderErrorCode.REC_NoMemory;
                }
            }
            else
            {
                enResult = tReaderErrorCode.REC_WrongParameters;
            }
            return enResult;
        }

        /// <summary>
        /// Both branches do the same thing: native resources are released whether the call comes
        /// from Dispose() or from the finalizer.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] Boolean bDisposing)
        {
            if (bDisposing)
            {
                this.ReleaseNativeResources();
                return;
            }
            this.ReleaseNativeResources();
        }

        /// <summary>
        /// Releases native resources at once and removes this object from finalization, so the
        /// finalizer does not release them a second time.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
            // Keeps this object reachable until the release and SuppressFinalize above have
            // finished.
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Runs only if Dispose() was not called, since Dispose() suppresses finalization.
        /// </summary>
        ~CRRU4()
        {
            Dispose(false);
        }

        // Delegates for reader commands

        // Delegate for CRRU4::ResultHandlerASyncAuthenticateAnyASync (ASync_AuthenticateAnyASync)
        public delegate void tDelegateResultHandlerASyncAuthenticateAnyASync(CRRU4 pRRU4, tComingGoingFlag enComingGoingFlag, tExtendedResultFlagMask enExtendedResultFlag, tEPCListEntry[] rgstEPCList);

        /// <summary>
        /// The native form of each handler pair takes the extended result flag as a raw byte, the
        /// EPC list as a native pointer and ends with pPort and pTag; Cdecl makes the function
        /// pointer match a caller-cleans native callback.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        unsafe private delegate void tDelegateResultHandlerASyncAuthenticateAnyASyncNative(global::tComingGoingFlag enComingGoingFlag, Byte ubExtendedResultFlag, stEPCListEntry* pstEPCList, CPort* pPort, void* pTag);


        // Delegate for CRRU4::ResultHandlerASyncAuthenticateAnySync (ASync_AuthenticateAnySync)
        public delegate void tDelegateResultHandlerASyncAuthenticateAnySync(CRRU4 pRRU4, tResultFlag enResultFlag, tStartStopHeartbeatFlag enStartStopHeartbeatFlag);

        /// <summary>
        /// Synchronous-phase handlers carry a result flag and a start/stop/heartbeat flag instead
        /// of an EPC list.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        unsafe private delegate void tDelegateResultHandlerASyncAuthenticateAnySyncNative(global::tResultFlag enResultFlag, global::tStartStopHeartbeatFlag enStartStopHeartbeatFlag, CPort* pPort, void* pTag);


        // Delegate for CRRU4::ResultHandlerASyncBlockEraseAnyASync (ASync_BlockEraseAnyASync)
        public delegate void tDelegateResultHandlerASyncBlockEraseAnyASync(CRRU4 pRRU4, tComingGoingFlag enComingGoingFlag, tExtendedResultFlagMask enExtendedResultFlag, tEPCListEntry[] rgstEPCList);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        unsafe private delegate void tDelegateResultHandlerASyncBlockEraseAnyASyncNative(global::tComingGoingFlag enComingGoingFlag, Byte ubExtendedResultFlag, stEPCListEntry* pstEPCList, CPort* pPort, void* pTag);


        // Delegate for CRRU4::ResultHandlerASyncBlockEraseAnySync (ASync_BlockEraseAnySync)
        public delegate void tDelegateResultHandlerASyncBlockEraseAnySync(CRRU4 pRRU4, tResultFlag enResultFlag, tStartStopHeartbeatFlag enStartStopHeartbeatFlag);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        unsafe private delegate void tDelegateResultHandlerASyncBlockEraseAnySyncNative(global::tResultFlag enResultFlag, global::tStartStopHeartbeatFlag enStartStopHeartbeatFlag, CPort* pPort, void* pTag);


        // Delegate for CRRU4::ResultHandlerASyncBlockPermalockAnyASync (ASync_BlockPermalockAnyASync)
        public delegate void tDelegateResultHandlerASyncBlockPermalockAnyASync(CRRU4 pRRU4, tComingGoingFlag enComingGoingFlag, tExtendedResultFlagMask enExtendedResultFlag, tEPCListEntry[] rgstEPCList);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        unsafe private delegate void tDelegateResultHandlerASyncBlockPermalockAnyASyncNative(global::tComingGoingFlag enComingGoingFlag, Byte ubExtendedResultFlag, stEPCListEntry* pstEPCList, CPort* pPort, void* pTag);


        // Delegate for CRRU4::ResultHandlerASyncBlockPermalockAnySync (ASync_BlockPermalockAnySync)
        public delegate void tDelegateResultHandlerASyncBlockPermalockAnySync(CRRU4 pRRU4, tResultFlag enResultFlag, tStartStopHeartbeatFlag enStartStopHeartbeatFlag);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        unsafe private delegate void tDelegateResultHandlerASyncBlockPermalockAnySyncNative(global::tResultFlag enResultFlag, global::tStartStopHeartbeatFlag enStartStopHeartbeatFlag, CPort* pPort, void* pTag);


        // Delegate for CRRU4::ResultHandlerASyncGetEPCsASync (ASync_GetEPCsASync)
        public delegate void tDelegateResultHandlerASyncGetEPCsASync(CRRU4 pRRU4, tComingGoingFlag enComingGoingFlag, tExtendedResultFlagMask enExtendedResultFlag, tEPCListEntry[] rgstEPCList);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        unsafe private delegate void tDelegateResultHandlerASyncGetEPCsASyncNative(global::tComingGoingFlag enComingGoingFlag, Byte ubExtendedResultFlag, stEPCListEntry* pstEPCList, CPort* pPort, void* pTag);


        // Delegate for CRRU4::ResultHandlerASyncGetEPCsSync (ASync_GetEPCsSync)
        public delegate void tDelegateResultHandlerASyncGetEPCsSync(CRRU4 pRRU4, tResultFlag enResultFlag, tStartStopHeartbeatFlag enStartStopHeartbeatFlag);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        unsafe private delegate void tDelegateResultHandlerASyncGetEPCsSyncNative(global::tResultFlag enResultFlag, global::tStartStopHeartbeatFlag enStartStopHeartbeatFlag, CPort* pPort, void* pTag);


        // Delegate for CRRU4::ResultHandlerASyncGetRawEPCsASync (ASync_GetRawEPCsASync)
        public delegate void tDelegateResultHandlerASyncGetRawEPCsASync(CRRU4 pRRU4, tExtendedResultFlagMask enExtendedResultFlag, tEPCListEntry[] rgstEPCList);

        /// <summary>
        /// Unlike the other list handlers, the raw EPC handler pair has no coming/going flag, only
        /// the extended flag and the list.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        unsafe private delegate void tDelegateResultHandlerASyncGetRawEPCsASyncNative(Byte ubExtendedResultFlag, stEPCListEntry* pstEPCList, CPort* pPort, void* pTag);


        // Delegate for CRRU4::ResultHandlerASyncGetRawEPCsSync (ASync_GetRawEPCsSync)
        public delegate void tDelegateResultHandlerASyncGetRawEPCsSync(CRRU4 pRRU4, tResultFlag enResultFlag, tStartStopHeartbeatFlag enStartStopHeartbeatFlag);

        /// <summary>
        /// Same shape as the other Sync handlers: result flag and start/stop/heartbeat flag, then
        /// pPort and pTag on the native side.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        unsafe private delegate void tDelegateResultHandlerASyncGetRawEPCsSyncNative(global::tResultFlag enResultFlag, global::tStartStopHeartbeatFlag enStartStopHeartbeatFlag, CPort* pPort, void* pTag);


        // Delegate for CRRU4::ResultHandlerASyncGetTagRate (ASync_GetTagRate)
        public delegate void tDelegateResultHandlerASyncGetTagRate(CRRU4 pRRU4, tResultFlag enResultFlag, UInt16 uwTagRate);

        /// <summary>
        /// The tag rate arrives as an unsigned 16-bit value together with the result flag; the
        /// managed form receives the same value unchanged.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        unsafe private delegate void tDelegateResultHandlerASyncGetTagRateNative(global::tResultFlag enResultFlag, UInt16 uwTagRate, CPort* pPort, void* pTag);


        // Delegate for CRRU4::ResultHandlerASyncKillAnyASync (ASync_KillAnyASync)
        public delegate void tDelegateResultHandlerASyncKillAnyASync(CRRU4 pRRU4, tComingGoingFlag enComingGoingFlag, tExtendedResultFlagMask enExtendedResultFlag, tEPCListEntry[] rgstEPCList);

        /// <summary>
        /// List handlers from here on follow the AuthenticateAnyASync shape: coming/going flag,
        /// extended flag byte and EPC list pointer.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        unsafe private delegate void tDelegateResultHandlerASyncKillAnyASyncNative(global::tComingGoingFlag enComingGoingFlag, Byte ubExtendedResultFlag, stEPCListEntry* pstEPCList, CPort* pPort, void* pTag);


        // Delegate for CRRU4::ResultHandlerASyncKillAnySync (ASync_KillAnySync)
        public delegate void tDelegateResultHandlerASyncKillAnySync(CRRU4 pRRU4, tResultFlag enResultFlag, tStartStopHeartbeatFlag enStartStopHeartbeatFlag);

        /// <summary>
        /// Each Sync pair has this managed/native shape; a change to the native callback signature
        /// must be mirrored in both delegates.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        unsafe private delegate void tDelegateResultHandlerASyncKillAnySyncNative(global::tResultFlag enResultFlag, global::tStartStopHeartbeatFlag enStartStopHeartbeatFlag, CPort* pPort, void* pTag);


        // Delegate for CRRU4::ResultHandlerASyncLockAnyASync (ASync_LockAnyASync)
        public delegate void tDelegateResultHandlerASyncLockAnyASync(CRRU4 pRRU4, tComingGoingFlag enComingGoingFlag, tExtendedResultFlagMask enExtendedResultFlag, tEPCListEntry[] rgstEPCList);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        unsafe private delegate void tDelegateResultHandlerASyncLockAnyASyncNative(global::tComingGoingFlag enComingGoingFlag, Byte ubExtendedResultFlag, stEPCListEntry* pstEPCList, CPort* pPort, void* pTag);


        // Delegate for CRRU4::ResultHandlerASyncLockAnySync (ASync_LockAnySync)
        public delegate void tDelegateResultHandlerASyncLockAnySync(CRRU4 pRRU4, tResultFlag enResultFlag, tStartStopHeartbeatFlag enStartStopHeartbeatFlag);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        unsafe private delegate void tDelegateResultHandlerASyncLockAnySyncNative(global::tResultFlag enResultFlag, global::tStartStopHeartbeatFlag enStartStopHeartbeatFlag, CPort* pPort, void* pTag);


        // Delegate for CRRU4::ResultHandlerASyncMultiReadDataAnyASync (ASync_MultiReadDataAnyASync)
        public delegate void tDelegateResultHandlerASyncMultiReadDataAnyASync(CRRU4 pRRU4, tComingGoingFlag enComingGoingFlag, tExtendedResultFlagMask enExtendedResultFlag, tEPCListEntry[] rgstEPCList);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        unsafe private delegate void tDelegateResultHandlerASyncMultiReadDataAnyASyncNative(global::tComingGoingFlag enComingGoingFlag, Byte ubExtendedResultFlag, stEPCListEntry* pstEPCList, CPort* pPort, void* pTag);


        // Delegate for CRRU4::ResultHandlerASyncMultiReadDataAnySync (ASync_MultiReadDataAnySync)
        public delegate void tDelegateResultHandlerASyncMultiReadDataAnySync(CRRU4 pRRU4, tResultFlag enResultFlag, tStartStopHeartbeatFlag enStartStopHeartbeatFlag);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        unsafe private delegate void tDelegateResultHandlerASyncMultiReadDataAnySyncNative(global::tResultFlag enResultFlag, global::tStartStopHeartbeatFlag enStartStopHeartbeatFlag, CPort* pPort, void* pTag);


        // Delegate for CRRU4::ResultHandlerASyncNXPG2XChangeEASAnyASync (ASync_NXPG2XChangeEASAnyASync)
        public delegate void tDelegateResultHandlerASyncNXPG2XChangeEASAnyASync(CRRU4 pRRU4, tComingGoingFlag enComingGoingFlag, tExtendedResultFlagMask enExtendedResultFlag, tEPCListEntry[] rgstEPCList);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        unsafe private delegate void tDelegateResultHandlerASyncNXPG2XChangeEASAnyASyncNative(global::tComingGoingFlag enComingGoingFlag, Byte ubExtendedResultFlag, stEPCListEntry* pstEPCList, CPort* pPort, void* pTag);


        // Delegate for CRRU4::ResultHandlerASyncNXPG2XChangeEASAnySync (ASync_NXPG2XChangeEASAnySync)
        public delegate void tDelegateResultHandlerASyncNXPG2XChangeEASAnySync(CRRU4 pRRU4, tResultFlag enResultFlag, tStartStopHeartbeatFlag enStartStopHeartbeatFlag);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        unsafe private delegate void tDelegateResultHandlerASyncNXPG2XChangeEASAnySyncNative(global::tResultFlag enResultFlag, global::tStartStopHeartbeatFlag enStartStopHeartbeatFlag, CPort* pPort, void* pTag);


        // Delegate for CRRU4::ResultHandlerASyncNXPG2XEASAlarmASync (ASync_NXPG2XEASAlarmASync)
        public delegate void tDelegateResultHandlerASyncNXPG2XEASAlarmASync(CRRU4 pRRU4, tComingGoingFlag enComingGoingFlag, tExtendedResultFlagMask enExtendedResultFlag, tEPCListEntry[] rgstEPCList);

        /// <summary>
        /// The EAS alarm handler pair uses the same list shape as the command handlers, with a
        /// coming/going flag and an EPC list.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        unsafe private delegate void tDelegateResultHandlerASyncNXPG2XEASAlarmASyncNative(global::tComingGoingFlag enComingGoingFlag, Byte ubExtendedResultFlag, stEPCListEntry* pstEPCList, CPort* pPort, void* pTag);


        // Delegate for CRRU4::ResultHandlerASyncNXPG2XEASAlarmSync (ASync_NXPG2XEASAlarmSync)
        public delegate void tDelegateResultHandlerASyncNXPG2XEASAlarmSync(CRRU4 pRRU4, tResultFlag enResultFlag, tStartStopHeartbeatFlag enStartStopHeartbeatFlag);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        unsafe private delegate void tDelegateResultHandlerASyncNXPG2XEASAlarmSyncNative(global::tResultFlag enResultFlag, global::tStartStopHeartbeatFlag enStartStopHeartbeatFlag, CPort* pPort, void* pTag);


        // Delegate for CRRU4::ResultHandlerASyncNXPG2XReadProtectAnyASync (ASync_NXPG2XReadProtectAnyASync)
        public delegate void tDelegateResultHandlerASyncNXPG2XReadProtectAnyASync(CRRU4 pRRU4, tComingGoingFlag enComingGoingFlag, tExtendedResultFlagMask enExtendedResultFlag, tEPCListEntry[] rgstEPCList);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        unsafe private delegate void tDelegateResultHandlerASyncNXPG2XReadProtectAnyASyncNative(global::tComingGoingFlag enComingGoingFlag, Byte ubExtendedResultFlag, stEPCListEntry* pstEPCList, CPort* pPort, void* pTag);


        // Delegate for CRRU4::ResultHandlerASyncNXPG2XReadProtectAnySync (ASync_NXPG2XReadProtectAnySync)
        public delegate void tDelegateResultHandlerASyncNXPG2XReadProtectAnySync(CRRU4 pRRU4, tResultFlag enResultFlag, tStartStopHeartbeatFlag enStartStopHeartbeatFlag);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        unsafe private delegate void tDelegateResultHandlerASyncNXPG2XReadProtectAnySyncNative(global::tResultFlag enResultFlag, global::tStartStopHeartbeatFlag enStartStopHeartbeatFlag, CPort* pPort, void* pTag);


        // Delegate for CRRU4::ResultHandlerASyncNXPG2XResetReadProtectAnyASync (ASync_NXPG2XResetReadProtectAnyASync)
        public delegate void tDelegateResultHandlerASyncNXPG2XResetReadProtectAnyASync(CRRU4 pRRU4, tComingGoingFlag enComingGoingFlag, tExtendedResultFlagMask enExtendedResultFlag, tEPCListEntry[] rgstEPCList);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        unsafe private delegate void tDelegateResultHandlerASyncNXPG2XResetReadProtectAnyASyncNative(global::tComingGoingFlag enComingGoingFlag, Byte ubExtendedResultFlag, stEPCListEntry* pstEPCList, CPort* pPort, void* pTag);


        // Delegate for CRRU4::ResultHandlerASyncNXPG2XResetReadProtectAnySync (ASync_NXPG2XResetReadProtectAnySync)
        public delegate void tDelegateResultHandlerASyncNXPG2XResetReadProtectAnySync(CRRU4 pRRU4, tResultFlag enResultFlag, tStartStopHeartbeatFlag enStartStopHeartbeatFlag);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        unsafe private delegate void tDelegateResultHandlerASyncNXPG2XResetReadProtectAnySyncNative(global::tResultFlag enResultFlag, global::tStartStopHeartbeatFlag enStartStopHeartbeatFlag, CPort* pPort, void* pTag);


        // Delegate for CRRU4::ResultHandlerASyncReadAfterWriteAnyASync (ASync_ReadAfterWriteAnyASync)
        public delegate void tDelegateResultHandlerASyncReadAfterWriteAnyASync(CRRU4 pRRU4, tComingGoingFlag enComingGoingFlag, tExtendedResultFlagMask enExtendedResultFlag, tEPCListEntry[] rgstEPCList);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        unsafe private delegate void tDelegateResultHandlerASyncReadAfterWriteAnyASyncNative(global::tComingGoingFlag enComingGoingFlag, Byte ubExtendedResultFlag, stEPCListEntry* pstEPCList, CPort* pPort, void* pTag);


        // Delegate for CRRU4::ResultHandlerASyncReadAfterWriteAnySync (ASync_ReadAfterWriteAnySync)
        public delegate void tDelegateResultHandlerASyncReadAfterWriteAnySync(CRRU4 pRRU4, tResultFlag enResultFlag, tStartStopHeartbeatFlag enStartStopHeartbeatFlag);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        unsafe private delegate void tDelegateResultHandlerASyncReadAfterWriteAnySyncNative(global::tResultFlag enResultFlag, global::tStartStopHeartbeatFlag enStartStopHeartbeatFlag, CPort* pPort, void* pTag);


        // Delegate for CRRU4::ResultHandlerASyncReadAndAuthenticateAnyASync (ASync_ReadAndAuthenticateAnyASync)
        public delegate void tDelegateResultHandlerASyncReadAndAuthenticateAnyASync(CRRU4 pRRU4, tComingGoingFlag enComingGoingFlag, tExtendedResultFlagMask enExtendedResultFlag, tEPCListEntry[] rgstEPCList);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        unsafe private delegate void tDelegateResultHandlerASyncReadAndAuthenticateAnyASyncNative(global::tComingGoingFlag enComingGoingFlag, Byte ubExtendedResultFlag, stEPCListEntry* pstEPCList, CPort* pPort, void* pTag);


        // Delegate for CRRU4::ResultHandlerASyncReadAndAuthenticateAnySync (ASync_ReadAndAuthenticateAnySync)
        public delegate void tDelegateResultHandlerASyncReadAndAuthenticateAnySync(CRRU4 pRRU4, tResultFlag enResultFlag, tStartStopHeartbeatFlag enStartStopHeartbeatFlag);

        /// <summary>
        /// The last pair follows the same Sync shape: result flag, start/stop/heartbeat flag, then
        /// the port pointer and tag of the native side.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        unsafe private delegate void tDelegateResultHandlerASyncReadAndAuthenticateAnySyncNative(global::tResultFlag enResultFlag, global::tStartStopHeartbeatFlag enStartStopHeartbeatFlag, CPort* pPort, void* pTag);
    }
}
