/*
 * Wraps a native port object's asynchronous tag commands for managed callers. Each command method
 * first checks m_pPort, copies any array argument into a malloc'd native buffer, calls the native
 * method of the same name and maps its boolean result to a tReaderErrorCode. Results come back
 * later through delegate fields: each SetResultHandler method stores the managed delegates, and
 * the private Native methods cast the native flags to the managed enums, convert the native EPC
 * list to a managed array and forward them with this instance as sender. A callback that fires
 * while its field is null is dropped, so handlers are normally set before their command is
 * started.
 */
using System;
using System.Runtime.InteropServices;

namespace RRU4DotNet {
  public partial class CRRU4 : IDisposable {
    #region ASyncUntraceableAny
    /// <summary>
    /// Starts the UntraceableAny command and returns without waiting for tag answers; those arrive
    /// through the handlers set by SetResultHandlerASyncUntraceableAny. The two bool flags are
    /// marshaled as one byte each (U1), and every argument is passed to the port unchanged, with no
    /// range check here.
    /// </summary>
    public unsafe tReaderErrorCode ASyncUntraceableAny(UInt32 udwPassword, [MarshalAs(UnmanagedType.U1)] bool bU, Byte ubEPC, Byte ubTID, [MarshalAs(UnmanagedType.U1)] bool bUser, Byte ubRange) {
      tReaderErrorCode enReaderErrorCode;

      unsafe {
        // A null m_pPort yields REC_NotInitialized without any native call; every command method
        // in this class repeats this check.
        if (null != m_pPort) {
          // The native method returns true on failure, so true maps to REC_CommunicationError and
          // false to REC_NoError. REC_NoError reflects only that return value; tag results are
          // delivered separately through the handlers.
          enReaderErrorCode = m_pPort->ASyncUntraceableAny(udwPassword, bU, ubEPC, ubTID, bUser, ubRange) ? tReaderErrorCode.REC_CommunicationError : tReaderErrorCode.REC_NoError;
        } else {
          enReaderErrorCode = tReaderErrorCode.REC_NotInitialized;
        }
      }
      // GC.KeepAlive keeps this instance reachable until after the native call, so the collector
      // cannot reclaim it while the m_pPort pointer read from it is still in use.
      GC.KeepAlive(this);
      return enReaderErrorCode;
    }

    /// <summary>
    /// Stores both delegates in the fields read by the two callbacks below; either may be null,
    /// which stops forwarding for that callback. A new handler takes effect from the next callback
    /// on.
    /// </summary>
    public void SetResultHandlerASyncUntraceableAny(tDelegateResultHandlerASyncUntraceableAnySync pResultHandlerASyncUntraceableAnySync, tDelegateResultHandlerASyncUntraceableAnyASync pResultHandlerASyncUntraceableAnyASync) {
      m_pResultHandlerASyncUntraceableAnySync = pResultHandlerASyncUntraceableAnySync;
      m_pResultHandlerASyncUntraceableAnyASync = pResultHandlerASyncUntraceableAnyASync;
    }

    /// <summary>
    /// Forwards the result flag and the start/stop/heartbeat flag, cast from the global native
    /// enums to the managed enums of the same names; pPort and pTag are not used.
    /// </summary>
    unsafe void ResultHandlerASyncUntraceableAnySyncNative(global::tResultFlag enResultFlag, global::tStartStopHeartbeatFlag enStartStopHeartbeatFlag, CPort* pPort, void* pTag) {
      // The field is read once into a local, so a concurrent SetResultHandler call that clears it
      // between the null check and the invocation cannot cause a NullReferenceException.
      tDelegateResultHandlerASyncUntraceableAnySync pResultHandlerASyncUntraceableAnySync = m_pResultHandlerASyncUntraceableAnySync;

      if (null != pResultHandlerASyncUntraceableAnySync) {
        pResultHandlerASyncUntraceableAnySync(this, (tResultFlag)enResultFlag, (tStartStopHeartbeatFlag)enStartStopHeartbeatFlag);
      }
    }

    /// <summary>
    /// Forwards the coming/going flag, the extended result byte reinterpreted as a
    /// tExtendedResultFlagMask, and the EPC list as a managed array.
    /// </summary>
    unsafe void ResultHandlerASyncUntraceableAnyASyncNative(global::tComingGoingFlag enComingGoingFlag, Byte ubExtendedResultFlag, stEPCListEntry* pstEPCList, CPort* pPort, void* pTag) {
      // The native list is converted before the handler is checked, so the conversion runs even
      // when no handler is set.
      tEPCListEntry[] rgstEPCList = MakeManagedArrayOfList(pstEPCList);

      tDelegateResultHandlerASyncUntraceableAnyASync pResultHandlerASyncUntraceableAnyASync = m_pResultHandlerASyncUntraceableAnyASync;

      if (null != pResultHandlerASyncUntraceableAnyASync) {
        pResultHandlerASyncUntraceableAnyASync(this, (tComingGoingFlag)enComingGoingFlag, (tExtendedResultFlagMask)ubExtendedResultFlag, rgstEPCList);
      }
    }
    #endregion

    #region ASyncReadBufferAny
    /// <summary>
    /// Passes the password, the word pointer and the bit count straight to the port; no range check
    /// is made on them here, and no buffer is allocated.
    /// </summary>
    public unsafe tReaderErrorCode ASyncReadBufferAny(UInt32 udwPassword, UInt16 uwWordPointer, UInt16 uwBitCount) {
      tReaderErrorCode enReaderErrorCode;

      unsafe {
        if (null != m_pPort) {
          enReaderErrorCode = m_pPort->ASyncReadBufferAny(udwPassword, uwWordPointer, uwBitCount) ? tReaderErrorCode.REC_CommunicationError : tReaderErrorCode.REC_NoError;
        } else {
          enReaderErrorCode = tReaderErrorCode.REC_NotInitialized;
        }
      }
      GC.KeepAlive(this);
      return enReaderErrorCode;
    }

    /// <summary>
    /// Same pairing as the other setters: the Sync delegate gets the result and
    /// start/stop/heartbeat flags, and the ASync delegate gets the EPC list. Passing null for both
    /// stops all forwarding for this command.
    /// </summary>
    public void SetResultHandlerASyncReadBufferAny(tDelegateResultHandlerASyncReadBufferAnySync pResultHandlerASyncReadBufferAnySync, tDelegateResultHandlerASyncReadBufferAnyASync pResultHandlerASyncReadBufferAnyASync) {
      m_pResultHandlerASyncReadBufferAnySync = pResultHandlerASyncReadBufferAnySync;
      m_pResultHandlerASyncReadBufferAnyASync = pResultHandlerASyncReadBufferAnyASync;
    }

    /// <summary>
    /// Casts the native flags to the managed enums and hands them to the stored Sync delegate, if
    /// any.
    /// </summary>
    unsafe void ResultHandlerASyncReadBufferAnySyncNative(global::tResultFlag enResultFlag, global::tStartStopHeartbeatFlag enStartStopHeartbeatFlag, CPort* pPort, void* pTag) {
      tDelegateResultHandlerASyncReadBufferAnySync pResultHandlerASyncReadBufferAnySync = m_pResultHandlerASyncReadBufferAnySync;

      if (null != pResultHandlerASyncReadBufferAnySync) {
        pResultHandlerASyncReadBufferAnySync(this, (tResultFlag)enResultFlag, (tStartStopHeartbeatFlag)enStartStopHeartbeatFlag);
      }
    }

    unsafe void ResultHandlerASyncReadBufferAnyASyncNative(global::tComingGoingFlag enComingGoingFlag, Byte ubExtendedResultFlag, stEPCListEntry* pstEPCList, CPort* pPort, void* pTag) {
      // Built before the null check below, like every list-carrying callback in this class.
      tEPCListEntry[] rgstEPCList = MakeManagedArrayOfList(pstEPCList);

      tDelegateResultHandlerASyncReadBufferAnyASync pResultHandlerASyncReadBufferAnyASync = m_pResultHandlerASyncReadBufferAnyASync;

      if (null != pResultHandlerASyncReadBufferAnyASync) {
        pResultHandlerASyncReadBufferAnyASync(this, (tComingGoingFlag)enComingGoingFlag, (tExtendedResultFlagMask)ubExtendedResultFlag, rgstEPCList);
      }
    }
    #endregion

    #region ASyncReadAfterWriteAny
    /// <summary>
    /// Copies rguwData into a native buffer, passes its word count as a Byte and frees the buffer
    /// after the call. A null or empty array sends a count of 0 and a null data pointer. Example:
    /// three words give a 6-byte buffer and a count of 3.
    /// </summary>
    public unsafe tReaderErrorCode ASyncReadAfterWriteAny(UInt32 udwPassword, tTagMemoryBank enTagMemoryBank, UInt32 udwWordPointer, UInt16[] rguwData) {
      tReaderErrorCode enReaderErrorCode;

      unsafe {
        if (null != m_pPort) {
          UInt16* puwData = null;
          // A null array is treated exactly like an empty one.
          int iLength = (null != rguwData) ? rguwData.Length : 0;
          enReaderErrorCode = tReaderErrorCode.REC_NoError;
          if (0 != iLength) {
            // The count is narrowed to Byte below, so more than 0xFF (255) words is rejected with
            // REC_WrongParameters instead of being truncated; 256 words would otherwise become a
            // count of 0.
            if (0xFF >= (UInt32)iLength) {
              // iLength << 1 converts words to bytes, since each UInt16 takes two bytes: 255 words
              // need 510 bytes.
              puwData = (UInt16*)Module1.malloc((UInt32)(iLength << 1));
              if (null != puwData) {
                IntPtr ptrData = (IntPtr)puwData;
                // Marshal.Copy has no UInt16[] overload; casting through object lets the runtime
                // treat the UInt16[] as Int16[], which has the same element size, so the bits are
                // copied unchanged.
                Marshal.Copy((Int16[])(object)rguwData, 0, ptrData, iLength);
              } else {
                // On allocation failure the error code stays REC_NoMemory, and the check below
                // keeps the native command from being sent.
                enReaderErrorCode = tReaderErrorCode.REC_NoMemory;
              }
            } else {
              enReaderErrorCode = tReaderErrorCode.REC_WrongParameters;
            }
          }
          // The command is sent only if validation and allocation both succeeded; otherwise the
          // earlier error code is returned as it is.
          if (tReaderErrorCode.REC_NoError == enReaderErrorCode) {
            enReaderErrorCode = m_pPort->ASyncReadAfterWriteAny(udwPassword, (global::tTagMemoryBank)enTagMemoryBank, udwWordPointer, (Byte)iLength, puwData) ? tReaderErrorCode.REC_CommunicationError : tReaderErrorCode.REC_NoError;
          }
          // Runs on every initialized path, after the native call; puwData is still null here when
          // nothing was allocated.
          Module1.free(puwData);
        } else {
          enReaderErrorCode = tReaderErrorCode.REC_NotInitialized;
        }
      }
      GC.KeepAlive(this);
      return enReaderErrorCode;
    }

    /// <summary>
    /// Stores the handlers for ReadAfterWriteAny results; the Sync one takes flags only, and the
    /// ASync one also takes the EPC list.
    /// </summary>
    public void SetResultHandlerASyncReadAfterWriteAny(tDelegateResultHandlerASyncReadAfterWriteAnySync pResultHandlerASyncReadAfterWriteAnySync, tDelegateResultHandlerASyncReadAfterWriteAnyASync pResultHandlerASyncReadAfterWriteAnyASync) {
      m_pResultHandlerASyncReadAfterWriteAnySync = pResultHandlerASyncReadAfterWriteAnySync;
      m_pResultHandlerASyncReadAfterWriteAnyASync = pResultHandlerASyncReadAfterWriteAnyASync;
    }

    /// <summary>
    /// Same flag forwarding as the other Sync callbacks, with this instance as sender.
    /// </summary>
    unsafe void ResultHandlerASyncReadAfterWriteAnySyncNative(global::tResultFlag enResultFlag, global::tStartStopHeartbeatFlag enStartStopHeartbeatFlag, CPort* pPort, void* pTag) {
      tDelegateResultHandlerASyncReadAfterWriteAnySync pResultHandlerASyncReadAfterWriteAnySync = m_pResultHandlerASyncReadAfterWriteAnySync;

      if (null != pResultHandlerASyncReadAfterWriteAnySync) {
        pResultHandlerASyncReadAfterWriteAnySync(this, (tResultFlag)enResultFlag, (tStartStopHeartbeatFlag)enStartStopHeartbeatFlag);
      }
    }

    unsafe void ResultHandlerASyncReadAfterWriteAnyASyncNative(global::tComingGoingFlag enComingGoingFlag, Byte ubExtendedResultFlag, stEPCListEntry* pstEPCList, CPort* pPort, void* pTag) {
      // Converts the native EPC list so the managed handler never sees the native pointer.
      tEPCListEntry[] rgstEPCList = MakeManagedArrayOfList(pstEPCList);

      tDelegateResultHandlerASyncReadAfterWriteAnyASync pResultHandlerASyncReadAfterWriteAnyASync = m_pResultHandlerASyncReadAfterWriteAnyASync;

      if (null != pResultHandlerASyncReadAfterWriteAnyASync) {
        pResultHandlerASyncReadAfterWriteAnyASync(this, (tComingGoingFlag)enComingGoingFlag, (tExtendedResultFlagMask)ubExtendedResultFlag, rgstEPCList);
      }
    }
    #endregion

    #region ASyncReadDataRaw
    /// <summary>
    /// Takes the word count as a Byte, so the 0–255 range is enforced by the type. No buffer is
    /// needed, and the memory bank is cast to the native enum of the same name.
    /// </summary>
    public unsafe tReaderErrorCode ASyncReadDataRaw(UInt32 udwPassword, tTagMemoryBank enTagMemoryBank, UInt32 udwWordPointer, Byte ubCount) {
      tReaderErrorCode enReaderErrorCode;

      unsafe {
        if (null != m_pPort) {
          enReaderErrorCode = m_pPort->ASyncReadDataRaw(udwPassword, (global::tTagMemoryBank)enTagMemoryBank, udwWordPointer, ubCount) ? tReaderErrorCode.REC_CommunicationError : tReaderErrorCode.REC_NoError;
        } else {
          enReaderErrorCode = tReaderErrorCode.REC_NotInitialized;
        }
      }
      GC.KeepAlive(this);
      return enReaderErrorCode;
    }

    /// <summary>
    /// Stores the two ReadDataRaw handlers; note that the ASync delegate type here has a shorter
    /// parameter list than the others.
    /// </summary>
    public void SetResultHandlerASyncReadDataRaw(tDelegateResultHandlerASyncReadDataRawSync pResultHandlerASyncReadDataRawSync, tDelegateResultHandlerASyncReadDataRawASync pResultHandlerASyncReadDataRawASync) {
      m_pResultHandlerASyncReadDataRawSync = pResultHandlerASyncReadDataRawSync;
      m_pResultHandlerASyncReadDataRawASync = pResultHandlerASyncReadDataRawASync;
    }

    /// <summary>
    /// Forwards the result and start/stop/heartbeat flags to the stored Sync delegate.
    /// </summary>
    unsafe void ResultHandlerASyncReadDataRawSyncNative(global::tResultFlag enResultFlag, global::tStartStopHeartbeatFlag enStartStopHeartbeatFlag, CPort* pPort, void* pTag) {
      tDelegateResultHandlerASyncReadDataRawSync pResultHandlerASyncReadDataRawSync = m_pResultHandlerASyncReadDataRawSync;

      if (null != pResultHandlerASyncReadDataRawSync) {
        pResultHandlerASyncReadDataRawSync(this, (tResultFlag)enResultFlag, (tStartStopHeartbeatFlag)enStartStopHeartbeatFlag);
      }
    }

    /// <summary>
    /// Unlike the other list-carrying callbacks, this one receives no coming/going flag, so the
    /// managed handler gets only the extended result mask and the EPC array.
    /// </summary>
    unsafe void ResultHandlerASyncReadDataRawASyncNative(Byte ubExtendedResultFlag, stEPCListEntry* pstEPCList, CPort* pPort, void* pTag) {
      tEPCListEntry[] rgstEPCList = MakeManagedArrayOfList(pstEPCList);

      tDelegateResultHandlerASyncReadDataRawASync pResultHandlerASyncReadDataRawASync = m_pResultHandlerASyncReadDataRawASync;

      if (null != pResultHandlerASyncReadDataRawASync) {
        pResultHandlerASyncReadDataRawASync(this, (tExtendedResultFlagMask)ubExtendedResultFlag, rgstEPCList);
      }
    }
    #endregion

    #region ASyncReadAndAuthenticateAny
    /// <summary>
    /// The message length is given in bits. The byte array must hold at least the rounded-up byte
    /// count, and only that many bytes are copied into a native buffer that is freed after the
    /// call. A zero bit length with no array sends a null message pointer.
    /// </summary>
    public unsafe tReaderErrorCode ASyncReadAndAuthenticateAny(UInt32 udwPassword, tTagMemoryBank enTagMemoryBank, UInt32 udwWordPointer, Byte ubCount, Byte ubCSI, UInt16 uwMessageBitLength, Byte[] rgubMessage) {
      tReaderErrorCode enReaderErrorCode;

      if (null != m_pPort) {
        enReaderErrorCode = tReaderErrorCode.REC_NoError;
        Byte* pubMessage = null;
        UInt32 udwLength;
        // A null array counts as length 0, as in ReadAfterWriteAny.
        udwLength = (null != rgubMessage) ? ((UInt32)rgubMessage.Length) : 0;
        if (0 != udwLength) {
          // (bits + 7) >> 3 rounds up to whole bytes: 20 bits gives 27 >> 3 = 3 bytes, so a 2-byte
          // array is rejected with REC_WrongParameters.
          if (udwLength >= ((uwMessageBitLength + 7) >> 3)) {
            // udwLength is reduced to the needed byte count, so a 5-byte array with 20 bits copies
            // only its first 3 bytes.
            udwLength = ((UInt32)(uwMessageBitLength + 7)) / 8;
            pubMessage = (Byte*)Module1.malloc(udwLength);
            if (null != pubMessage) {
              IntPtr ptrMessage = (IntPtr)pubMessage;
              Marshal.Copy(rgubMessage, 0, ptrMessage, (int)udwLength);
            } else {
              enReaderErrorCode = tReaderErrorCode.REC_NoMemory;
            }
          } else {
            enReaderErrorCode = tReaderErrorCode.REC_WrongParameters;
          }
        }
        // A nonzero bit length with a null or empty array is rejected here even though the check
        // above was skipped; otherwise the command is sent only if nothing has failed yet.
        if ((0 != uwMessageBitLength) && (0 == udwLength)) {
          enReaderErrorCode = tReaderErrorCode.REC_WrongParameters;
        } else if (tReaderErrorCode.REC_NoError == enReaderErrorCode) {
          enReaderErrorCode = m_pPort->ASyncReadAndAuthenticateAny(udwPassword, (global::tTagMemoryBank)enTagMemoryBank, udwWordPointer, ubCount, ubCSI, uwMessageBitLength, pubMessage) ? tReaderErrorCode.REC_CommunicationError : tReaderErrorCode.REC_NoError;
        }
        // Called on every initialized path; pubMessage is null when no buffer was allocated.
        Module1.free(pubMessage);
      } else {
        enReaderErrorCode = tReaderErrorCode.REC_NotInitialized;
      }
      GC.KeepAlive(this);
      return enReaderErrorCode;
    }

    /// <summary>
    /// Stores the handlers for ReadAndAuthenticateAny; results, including the EPC list, come only
    /// through these delegates.
    /// </summary>
    public void SetResultHandlerASyncReadAndAuthenticateAny(tDelegateResultHandlerASyncReadAndAuthenticateAnySync pResultHandlerASyncReadAndAuthenticateAnySync, tDelegateResultHandlerASyncReadAndAuthenticateAnyASync pResultHandlerASyncReadAndAuthenticateAnyASync) {
      m_pResultHandlerASyncReadAndAuthenticateAnySync = pResultHandlerASyncReadAndAuthenticateAnySync;
      m_pResultHandlerASyncReadAndAuthenticateAnyASync = pResultHandlerASyncReadAndAuthenticateAnyASync;
    }

    /// <summary>
    /// Flag-only result callback; it forwards to the stored Sync delegate when one is set.
    /// </summary>
    unsafe void ResultHandlerASyncReadAndAuthenticateAnySyncNative(global::tResultFlag enResultFlag, global::tStartStopHeartbeatFlag enStartStopHeartbeatFlag, CPort* pPort, void* pTag) {
      tDelegateResultHandlerASyncReadAndAuthenticateAnySync pResultHandlerASyncReadAndAuthenticateAnySync = m_pResultHandlerASyncReadAndAuthenticateAnySync;

      if (null != pResultHandlerASyncReadAndAuthenticateAnySync) {
        pResultHandlerASyncReadAndAuthenticateAnySync(this, (tResultFlag)enResultFlag, (tStartStopHeartbeatFlag)enStartStopHeartbeatFlag);
      }
    }

    unsafe void ResultHandlerASyncReadAndAuthenticateAnyASyncNative(global::tComingGoingFlag enComingGoingFlag, Byte ubExtendedResultFlag, stEPCListEntry* pstEPCList, CPort* pPort, void* pTag) {
      // The EPC list is converted to managed form before the handler is looked up.
      tEPCListEntry[] rgstEPCList = MakeManagedArrayOfList(pstEPCList);

      tDelegateResultHandlerASyncReadAndAuthenticateAnyASync pResultHandlerASyncReadAndAuthenticateAnyASync = m_pResultHandlerASyncReadAndAuthenticateAnyASync;

      if (null != pResultHandlerASyncReadAndAuthenticateAnyASync) {
        pResultHandlerASyncReadAndAuthenticateAnyASync(this, (tComingGoingFlag)enComingGoingFlag, (tExtendedResultFlagMask)ubExtendedResultFlag, rgstEPCList);
      }
    }
    #endregion

    #region ASyncSJ5511ActivateSecureModeAny
    /// <summary>
    /// Sends the password and ubRFU to the port unchanged; neither is checked here.
    /// </summary>
    public unsafe tReaderErrorCode ASyncSJ5511ActivateSecureModeAny(UInt32 udwPassword, Byte ubRFU) {
      tReaderErrorCode enReaderErrorCode;

      unsafe {
        if (null != m_pPort) {
          enReaderErrorCode = m_pPort->ASyncSJ5511ActivateSecureModeAny(udwPassword, ubRFU) ? tReaderErrorCode.REC_CommunicationError : tReaderErrorCode.REC_NoError;
        } else {
          enReaderErrorCode = tReaderErrorCode.REC_NotInitialized;
        }
      }
      GC.KeepAlive(this);
      return enReaderErrorCode;
    }

    /// <summary>
    /// Stores the two handlers for SJ5511ActivateSecureModeAny results.
    /// </summary>
    public void SetResultHandlerASyncSJ5511ActivateSecureModeAny(tDelegateResultHandlerASyncSJ5511ActivateSecureModeAnySync pResultHandlerASyncSJ5511ActivateSecureModeAnySync, tDelegateResultHandlerASyncSJ5511ActivateSecureModeAnyASync pResultHandlerASyncSJ5511ActivateSecureModeAnyASync) {
      m_pResultHandlerASyncSJ5511ActivateSecureModeAnySync = pResultHandlerASyncSJ5511ActivateSecureModeAnySync;
      m_pResultHandlerASyncSJ5511ActivateSecureModeAnyASync = pResultHandlerASyncSJ5511ActivateSecureModeAnyASync;
    }

    /// <summary>
    /// Casts the native result and start/stop/heartbeat flags and forwards them with this instance
    /// as sender.
    /// </summary>
    unsafe void ResultHandlerASyncSJ5511ActivateSecureModeAnySyncNative(global::tResultFlag enResultFlag, global::tStartStopHeartbeatFlag enStartStopHeartbeatFlag, CPort* pPort, void* pTag) {
      tDelegateResultHandlerASyncSJ5511ActivateSecureModeAnySync pResultHandlerASyncSJ5511ActivateSecureModeAnySync = m_pResultHandlerASyncSJ5511ActivateSecureModeAnySync;

      if (null != pResultHandlerASyncSJ5511ActivateSecureModeAnySync) {
        pResultHandlerASyncSJ5511ActivateSecureModeAnySync(this, (tResultFlag)enResultFlag, (tStartStopHeartbeatFlag)enStartStopHeartbeatFlag);
      }
    }

    unsafe void ResultHandlerASyncSJ5511ActivateSecureModeAnyASyncNative(global::tComingGoingFlag enComingGoingFlag, Byte ubExtendedResultFlag, stEPCListEntry* pstEPCList, CPort* pPort, void* pTag) {
      // The conversion happens even if no ASync handler is stored.
      tEPCListEntry[] rgstEPCList = MakeManagedArrayOfList(pstEPCList);

      tDelegateResultHandlerASyncSJ5511ActivateSecureModeAnyASync pResultHandlerASyncSJ5511ActivateSecureModeAnyASync = m_pResultHandlerASyncSJ5511ActivateSecureModeAnyASync;

      if (null != pResultHandlerASyncSJ5511ActivateSecureModeAnyASync) {
        pResultHandlerASyncSJ5511ActivateSecureModeAnyASync(this, (tComingGoingFlag)enComingGoingFlag, (tExtendedResultFlagMask)ubExtendedResultFlag, rgstEPCList);
      }
    }
    #endregion

    #region ASyncSJ5511AuthenticateOBUAny
    /// <summary>
    /// rgubR96 must be exactly 12 bytes; a null array or any other length returns
    /// REC_WrongParameters before any allocation or native call.
    /// </summary>
    public unsafe tReaderErrorCode ASyncSJ5511AuthenticateOBUAny(UInt32 udwPassword, [MarshalAs(UnmanagedType.U1)] bool bTC, Byte ubRFU, Byte[] rgubR96) {
      tReaderErrorCode enReaderErrorCode;

      if (null != m_pPort) {
        if (null != rgubR96) {
          Byte* pubR96;
          int iLength = rgubR96.Length;
          if (12 == iLength) {
            // A fixed 12-byte buffer, matching the length check above.
            pubR96 = (Byte*)Module1.malloc(12);
            if (null != pubR96) {
              IntPtr ptrR96 = (IntPtr)pubR96;
              Marshal.Copy(rgubR96, 0, ptrR96, 12);
              // The native call happens only after a successful allocation and copy, and the
              // buffer is freed right after the call.
              enReaderErrorCode = m_pPort->ASyncSJ5511AuthenticateOBUAny(udwPassword, bTC, ubRFU, pubR96) ? tReaderErrorCode.REC_CommunicationError : tReaderErrorCode.REC_NoError;
              Module1.free(pubR96);
            } else {
              // Nothing was allocated on this path, so there is nothing to free.
              enReaderErrorCode = tReaderErrorCode.REC_NoMemory;
            }
          } else {
            enReaderErrorCode = tReaderErrorCode.REC_WrongParameters;
          }
        } else {
          enReaderErrorCode = tReaderErrorCode.REC_WrongParameters;
        }
      } else {
        enReaderErrorCode = tReaderErrorCode.REC_NotInitialized;
      }
      GC.KeepAlive(this);
      return enReaderErrorCode;
    }

    /// <summary>
    /// Stores the two handlers for SJ5511AuthenticateOBUAny results.
    /// </summary>
    public void SetResultHandlerASyncSJ5511AuthenticateOBUAny(tDelegateResultHandlerASyncSJ5511AuthenticateOBUAnySync pResultHandlerASyncSJ5511AuthenticateOBUAnySync, tDelegateResultHandlerASyncSJ5511AuthenticateOBUAnyASync pResultHandlerASyncSJ5511AuthenticateOBUAnyASync) {
      m_pResultHandlerASyncSJ5511AuthenticateOBUAnySync = pResultHandlerASyncSJ5511AuthenticateOBUAnySync;
      m_pResultHandlerASyncSJ5511AuthenticateOBUAnyASync = pResultHandlerASyncSJ5511AuthenticateOBUAnyASync;
    }

    /// <summary>
    /// Flag-only callback: the local copy of the field guards against the field being cleared
    /// concurrently.
    /// </summary>
    unsafe void ResultHandlerASyncSJ5511AuthenticateOBUAnySyncNative(global::tResultFlag enResultFlag, global::tStartStopHeartbeatFlag enStartStopHeartbeatFlag, CPort* pPort, void* pTag) {
      tDelegateResultHandlerASyncSJ5511AuthenticateOBUAnySync pResultHandlerASyncSJ5511AuthenticateOBUAnySync = m_pResultHandlerASyncSJ5511AuthenticateOBUAnySync;

      if (null != pResultHandlerASyncSJ5511AuthenticateOBUAnySync) {
        pResultHandlerASyncSJ5511AuthenticateOBUAnySync(this, (tResultFlag)enResultFlag, (tStartStopHeartbeatFlag)enStartStopHeartbeatFlag);
      }
    }

    unsafe void ResultHandlerASyncSJ5511AuthenticateOBUAnyASyncNative(global::tComingGoingFlag enComingGoingFlag, Byte ubExtendedResultFlag, stEPCListEntry* pstEPCList, CPort* pPort, void* pTag) {
      // Converts the native list before the handler is checked.
      tEPCListEntry[] rgstEPCList = MakeManagedArrayOfList(pstEPCList);

      tDelegateResultHandlerASyncSJ5511AuthenticateOBUAnyASync pResultHandlerASyncSJ5511AuthenticateOBUAnyASync = m_pResultHandlerASyncSJ5511AuthenticateOBUAnyASync;

      if (null != pResultHandlerASyncSJ5511AuthenticateOBUAnyASync) {
        pResultHandlerASyncSJ5511AuthenticateOBUAnyASync(this, (tComingGoingFlag)enComingGoingFlag, (tExtendedResultFlagMask)ubExtendedResultFlag, rgstEPCList);
      }
    }
    #endregion

    #region ASyncNXPG2XReadProtectAny
    /// <summary>
    /// Sends only the password; no buffer or validation is involved.
    /// </summary>
    public unsafe tReaderErrorCode ASyncNXPG2XReadProtectAny(UInt32 udwPassword) {
      tReaderErrorCode enReaderErrorCode;

      unsafe {
        if (null != m_pPort) {
          enReaderErrorCode = m_pPort->ASyncNXPG2XReadProtectAny(udwPassword) ? tReaderErrorCode.REC_CommunicationError : tReaderErrorCode.REC_NoError;
        } else {
          enReaderErrorCode = tReaderErrorCode.REC_NotInitialized;
        }
      }
      GC.KeepAlive(this);
      return enReaderErrorCode;
    }

    /// <summary>
    /// Stores the handlers for NXPG2XReadProtectAny; null disables forwarding for that callback.
    /// </summary>
    public void SetResultHandlerASyncNXPG2XReadProtectAny(tDelegateResultHandlerASyncNXPG2XReadProtectAnySync pResultHandlerASyncNXPG2XReadProtectAnySync, tDelegateResultHandlerASyncNXPG2XReadProtectAnyASync pResultHandlerASyncNXPG2XReadProtectAnyASync) {
      m_pResultHandlerASyncNXPG2XReadProtectAnySync = pResultHandlerASyncNXPG2XReadProtectAnySync;
      m_pResultHandlerASyncNXPG2XReadProtectAnyASync = pResultHandlerASyncNXPG2XReadProtectAnyASync;
    }

    /// <summary>
    /// Forwards the cast result and start/stop/heartbeat flags.
    /// </summary>
    unsafe void ResultHandlerASyncNXPG2XReadProtectAnySyncNative(global::tResultFlag enResultFlag, global::tStartStopHeartbeatFlag enStartStopHeartbeatFlag, CPort* pPort, void* pTag) {
      tDelegateResultHandlerASyncNXPG2XReadProtectAnySync pResultHandlerASyncNXPG2XReadProtectAnySync = m_pResultHandlerASyncNXPG2XReadProtectAnySync;

      if (null != pResultHandlerASyncNXPG2XReadProtectAnySync) {
        pResultHandlerASyncNXPG2XReadProtectAnySync(this, (tResultFlag)enResultFlag, (tStartStopHeartbeatFlag)enStartStopHeartbeatFlag);
      }
    }

    unsafe void ResultHandlerASyncNXPG2XReadProtectAnyASyncNative(global::tComingGoingFlag enComingGoingFlag, Byte ubExtendedResultFlag, stEPCListEntry* pstEPCList, CPort* pPort, void* pTag) {
      // Converts the native EPC list to a managed array before dispatch.
      tEPCListEntry[] rgstEPCList = MakeManagedArrayOfList(pstEPCList);

      tDelegateResultHandlerASyncNXPG2XReadProtectAnyASync pResultHandlerASyncNXPG2XReadProtectAnyASync = m_pResultHandlerASyncNXPG2XReadProtectAnyASync;

      if (null != pResultHandlerASyncNXPG2XReadProtectAnyASync) {
        pResultHandlerASyncNXPG2XReadProtectAnyASync(this, (tComingGoingFlag)enComingGoingFlag, (tExtendedResultFlagMask)ubExtendedResultFlag, rgstEPCList);
      }
    }
    #endregion

    #region ASyncNXPG2XResetReadProtectAny
    /// <summary>
    /// Same shape as NXPG2XReadProtectAny: the password alone is passed to the port.
    /// </summary>
    public unsafe tReaderErrorCode ASyncNXPG2XResetReadProtectAny(UInt32 udwPassword) {
      tReaderErrorCode enReaderErrorCode;

      unsafe {
        if (null != m_pPort) {
          enReaderErrorCode = m_pPort->ASyncNXPG2XResetReadProtectAny(udwPassword) ? tReaderErrorCode.REC_CommunicationError : tReaderErrorCode.REC_NoError;
        } else {
          enReaderErrorCode = tReaderErrorCode.REC_NotInitialized;
        }
      }
      GC.KeepAlive(this);
      return enReaderErrorCode;
    }

    /// <summary>
    /// Stores the two handlers for NXPG2XResetReadProtectAny results.
    /// </summary>
    public void SetResultHandlerASyncNXPG2XResetReadProtectAny(tDelegateResultHandlerASyncNXPG2XResetReadProtectAnySync pResultHandlerASyncNXPG2XResetReadProtectAnySync, tDelegateResultHandlerASyncNXPG2XResetReadProtectAnyASync pResultHandlerASyncNXPG2XResetReadProtectAnyASync) {
      m_pResultHandlerASyncNXPG2XResetReadProtectAnySync = pResultHandlerASyncNXPG2XResetReadProtectAnySync;
      m_pResultHandlerASyncNXPG2XResetReadProtectAnyASync = pResultHandlerASyncNXPG2XResetReadProtectAnyASync;
    }

    /// <summary>
    /// Casts the native flags to the managed enums and calls the stored Sync delegate, if any.
    /// </summary>
    unsafe void ResultHandlerASyncNXPG2XResetReadProtectAnySyncNative(global::tResultFlag enResultFlag, global::tStartStopHeartbeatFlag enStartStopHeartbeatFlag, CPort* pPort, void* pTag) {
      tDelegateResultHandlerASyncNXPG2XResetReadProtectAnySync pResultHandlerASyncNXPG2XResetReadProtectAnySync = m_pResultHandlerASyncNXPG2XResetReadProtectAnySync;

      if (null != pResultHandlerASyncNXPG2XResetReadProtectAnySync) {
        pResultHandlerASyncNXPG2XResetReadProtectAnySync(this, (tResultFlag)enResultFlag, (tStartStopHeartbeatFlag)enStartStopHeartbeatFlag);
      }
    }

    unsafe void ResultHandlerASyncNXPG2XResetReadProtectAnyASyncNative(global::tComingGoingFlag enComingGoingFlag, Byte ubExtendedResultFlag, stEPCListEntry* pstEPCList, CPort* pPort, void* pTag) {
      // The array is built whether or not a handler is set.
      tEPCListEntry[] rgstEPCList = MakeManagedArrayOfList(pstEPCList);

      tDelegateResultHandlerASyncNXPG2XResetReadProtectAnyASync pResultHandlerASyncNXPG2XResetReadProtectAnyASync = m_pResultHandlerASyncNXPG2XResetReadProtectAnyASync;

      if (null != pResultHandlerASyncNXPG2XResetReadProtectAnyASync) {
        pResultHandlerASyncNXPG2XResetReadProtectAnyASync(this, (tComingGoingFlag)enComingGoingFlag, (tExtendedResultFlagMask)ubExtendedResultFlag, rgstEPCList);
      }
    }
    #endregion

    #region ASyncNXPG2XChangeEASAny
    /// <summary>
    /// ubEASAlarmBit is passed unchanged as a byte; nothing here restricts it to particular values.
    /// </summary>
    public unsafe tReaderErrorCode ASyncNXPG2XChangeEASAny(UInt32 udwPassword, Byte ubEASAlarmBit) {
      tReaderErrorCode enReaderErrorCode;

      unsafe {
        if (null != m_pPort) {
          enReaderErrorCode = m_pPort->ASyncNXPG2XChangeEASAny(udwPassword, ubEASAlarmBit) ? tReaderErrorCode.REC_CommunicationError : tReaderErrorCode.REC_NoError;
        } else {
          enReaderErrorCode = tReaderErrorCode.REC_NotInitialized;
        }
      }
      GC.KeepAlive(this);
      return enReaderErrorCode;
    }

    /// <summary>
    /// Stores the two handlers for NXPG2XChangeEASAny results.
    /// </summary>
    public void SetResultHandlerASyncNXPG2XChangeEASAny(tDelegateResultHandlerASyncNXPG2XChangeEASAnySync pResultHandlerASyncNXPG2XChangeEASAnySync, tDelegateResultHandlerASyncNXPG2XChangeEASAnyASync pResultHandlerASyncNXPG2XChangeEASAnyASync) {
      m_pResultHandlerASyncNXPG2XChangeEASAnySync = pResultHandlerASyncNXPG2XChangeEASAnySync;
      m_pResultHandlerASyncNXPG2XChangeEASAnyASync = pResultHandlerASyncNXPG2XChangeEASAnyASync;
    }

    /// <summary>
    /// Flag-only callback, forwarded with this instance as sender.
    /// </summary>
    unsafe void ResultHandlerASyncNXPG2XChangeEASAnySyncNative(global::tResultFlag enResultFlag, global::tStartStopHeartbeatFlag enStartStopHeartbeatFlag, CPort* pPort, void* pTag) {
      tDelegateResultHandlerASyncNXPG2XChangeEASAnySync pResultHandlerASyncNXPG2XChangeEASAnySync = m_pResultHandlerASyncNXPG2XChangeEASAnySync;

      if (null != pResultHandlerASyncNXPG2XChangeEASAnySync) {
        pResultHandlerASyncNXPG2XChangeEASAnySync(this, (tResultFlag)enResultFlag, (tStartStopHeartbeatFlag)enStartStopHeartbeatFlag);
      }
    }

    unsafe void ResultHandlerASyncNXPG2XChangeEASAnyASyncNative(global::tComingGoingFlag enComingGoingFlag, Byte ubExtendedResultFlag, stEPCListEntry* pstEPCList, CPort* pPort, void* pTag) {
      // Converts the native list to a managed array for the ASync handler.
      tEPCListEntry[] rgstEPCList = MakeManagedArrayOfList(pstEPCList);

      tDelegateResultHandlerASyncNXPG2XChangeEASAnyASync pResultHandlerASyncNXPG2XChangeEASAnyASync = m_pResultHandlerASyncNXPG2XChangeEASAnyASync;

      if (null != pResultHandlerASyncNXPG2XChangeEASAnyASync) {
        pResultHandlerASyncNXPG2XChangeEASAnyASync(this, (tComingGoingFlag)enComingGoingFlag, (tExtendedResultFlagMask)ubExtendedResultFlag, rgstEPCList);
      }
    }
    #endregion

    #region ASyncNXPG2XEASAlarm
    /// <summary>
    /// Takes no arguments, so the only failure modes here are a null port and a true return from
    /// the native call.
    /// </summary>
    public unsafe tReaderErrorCode ASyncNXPG2XEASAlarm() {
      tReaderErrorCode enReaderErrorCode;

      unsafe {
        if (null != m_pPort) {
          enReaderErrorCode = m_pPort->ASyncNXPG2XEASAlarm() ? tReaderErrorCode.REC_CommunicationError : tReaderErrorCode.REC_NoError;
        } else {
          enReaderErrorCode = tReaderErrorCode.REC_NotInitialized;
        }
      }
      GC.KeepAlive(this);
      return enReaderErrorCode;
    }

    /// <summary>
    /// Stores the NXPG2XEASAlarm handlers; the ASync delegate has the same coming/going, mask and
    /// EPC parameters as most others.
    /// </summary>
    public void SetResultHandlerASyncNXPG2XEASAlarm(tDelegateResultHandlerASyncNXPG2XEASAlarmSync pResultHandlerASyncNXPG2XEASAlarmSync, tDelegateResultHandlerASyncNXPG2XEASAlarmASync pResultHandlerASyncNXPG2XEASAlarmASync) {
      m_pResultHandlerASyncNXPG2XEASAlarmSync = pResultHandlerASyncNXPG2XEASAlarmSync;
      m_pResultHandlerASyncNXPG2XEASAlarmASync = pResultHandlerASyncNXPG2XEASAlarmASync;
    }

    /// <summary>
    /// Forwards the result and start/stop/heartbeat flags.
    /// </summary>
    unsafe void ResultHandlerASyncNXPG2XEASAlarmSyncNative(global::tResultFlag enResultFlag, global::tStartStopHeartbeatFlag enStartStopHeartbeatFlag, CPort* pPort, void* pTag) {
      tDelegateResultHandlerASyncNXPG2XEASAlarmSync pResultHandlerASyncNXPG2XEASAlarmSync = m_pResultHandlerASyncNXPG2XEASAlarmSync;

      if (null != pResultHandlerASyncNXPG2XEASAlarmSync) {
        pResultHandlerASyncNXPG2XEASAlarmSync(this, (tResultFlag)enResultFlag, (tStartStopHeartbeatFlag)enStartStopHeartbeatFlag);
      }
    }

    unsafe void ResultHandlerASyncNXPG2XEASAlarmASyncNative(global::tComingGoingFlag enComingGoingFlag, Byte ubExtendedResultFlag, stEPCListEntry* pstEPCList, CPort* pPort, void* pTag) {
      // Converts the native EPC list before the handler check.
      tEPCListEntry[] rgstEPCList = MakeManagedArrayOfList(pstEPCList);

      tDelegateResultHandlerASyncNXPG2XEASAlarmASync pResultHandlerASyncNXPG2XEASAlarmASync = m_pResultHandlerASyncNXPG2XEASAlarmASync;

      if (null != pResultHandlerASyncNXPG2XEASAlarmASync) {
        pResultHandlerASyncNXPG2XEASAlarmASync(this, (tComingGoingFlag)enComingGoingFlag, (tExtendedResultFlagMask)ubExtendedResultFlag, rgstEPCList);
      }
    }
    #endregion

    #region ASyncStopCommand
    /// <summary>
    /// Takes no arguments and reports its completion through a single handler instead of a
    /// Sync/ASync pair.
    /// </summary>
    public unsafe tReaderErrorCode ASyncStopCommand() {
      tReaderErrorCode enReaderErrorCode;

      unsafe {
        if (null != m_pPort) {
          enReaderErrorCode = m_pPort->ASyncStopCommand() ? tReaderErrorCode.REC_CommunicationError : tReaderErrorCode.REC_NoError;
        } else {
          enReaderErrorCode = tReaderErrorCode.REC_NotInitialized;
        }
      }
      GC.KeepAlive(this);
      return enReaderErrorCode;
    }

    /// <summary>
    /// Only one delegate is stored, since this command has no list-carrying callback.
    /// </summary>
    public void SetResultHandlerASyncStopCommand(tDelegateResultHandlerASyncStopCommand pResultHandlerASyncStopCommand) {
      m_pResultHandlerASyncStopCommand = pResultHandlerASyncStopCommand;
    }

    /// <summary>
    /// Receives only a result flag, with no start/stop/heartbeat flag and no EPC list, and forwards
    /// it cast to the managed tResultFlag.
    /// </summary>
    unsafe void ResultHandlerASyncStopCommandNative(global::tResultFlag enResultFlag, CPort* pPort, void* pTag) {
      tDelegateResultHandlerASyncStopCommand pResultHandlerASyncStopCommand = m_pResultHandlerASyncStopCommand;

      if (null != pResultHandlerASyncStopCommand) {
        pResultHandlerASyncStopCommand(this, (tResultFlag)enResultFlag);
      }
    }
    #endregion
  }
}
