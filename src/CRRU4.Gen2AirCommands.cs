/*
 * Wraps a native reader port's Gen2 air commands and related read and test operations for managed
 * callers. Each command method checks that m_pPort is set, validates and copies any managed array
 * into a Module1.malloc buffer, calls the matching CPort method, and maps its bool result to a
 * tReaderErrorCode: true becomes REC_CommunicationError, false becomes REC_NoError, and a null
 * port gives REC_NotInitialized. Results come back through private ...Native methods, which copy
 * native buffers or EPC lists into managed arrays and cast native enums to the managed ones by
 * value. Each ...Native method then calls the delegate that the matching SetResultHandler...
 * method stored in a field. If no delegate is stored, the converted result is dropped.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.Versioning;

namespace RRU4DotNet
{
   public partial class CRRU4 : System.IDisposable
   {

      /// <summary>
      /// signature: CommandWrite
      /// </summary>
      public unsafe tReaderErrorCode TxGen2CommandWrite(System.UInt16 uwHandle, tTagMemoryBank enTagMemoryBank, 
          System.UInt32 udwPointer, System.UInt16 uwEncryptedData)
      {
               tReaderErrorCode rv ;

          // The port pointer is read into a local once, so the null check and the call use the
          // same pointer. If it is null, nothing is sent and REC_NotInitialized is returned.
          CPort *pPort = m_pPort;
          if (pPort != null)
          {
             // The native method signals failure by returning true, so true maps to
             // REC_CommunicationError. enTagMemoryBank is cast to the native enum by numeric
             // value, so the managed and native tTagMemoryBank members must keep the same values.
             if (pPort->TxGen2CommandWrite(uwHandle, (global::tTagMemoryBank)enTagMemoryBank, udwPointer, uwEncryptedData))
                rv = tReaderErrorCode.REC_CommunicationError;
             else
                rv = tReaderErrorCode.REC_NoError;
          }
          else
             rv = tReaderErrorCode.REC_NotInitialized;

          // Keeps this wrapper reachable until the native call has returned, so the garbage
          // collector cannot collect it while the call is still working through m_pPort.
          System.GC.KeepAlive(this);
          return rv;
      }

      #region ResultHandlerTxGen2CommandWrite delegate stuff
      /// <summary>
      /// Receives the write result. sender is always this instance; the other arguments are the
      /// result flag, the tag error code and the uwHandle carried in the reply.
      /// </summary>
      public delegate void tDelegateResultHandlerTxGen2CommandWrite(CRRU4 sender, tResultFlag enResultFlag, tTagErrorCode enTagErrorCode, System.UInt16 uwHandle);
      public void SetResultHandlerTxGen2CommandWrite(tDelegateResultHandlerTxGen2CommandWrite pResultHandlerTxGen2CommandWrite)
      {
         // Replaces any earlier handler. Passing null turns delivery off, and later write results
         // are then dropped in the native callback.
         m_pResultHandlerTxGen2CommandWrite = pResultHandlerTxGen2CommandWrite;
      }

      private unsafe void ResultHandlerTxGen2CommandWriteNative(global::tResultFlag enResultFlag, global::tTagErrorCode enTagErrorCode, 
         System.UInt16 uwHandle, CPort* pPort, void* pTag)
      {
          // The field is read once into a local. A handler cleared by another thread between the
          // null check and the call therefore cannot cause a NullReferenceException.
          tDelegateResultHandlerTxGen2CommandWrite handler = m_pResultHandlerTxGen2CommandWrite;
          if (handler != null)
          {
             // Both enums are cast by numeric value to their managed counterparts. pPort and pTag
             // are not passed on; the handler identifies the reader only through sender.
             handler(this, (tResultFlag)enResultFlag, (tTagErrorCode)enTagErrorCode, uwHandle);
          }
      }
      #endregion

      /// <summary>
      /// signature: CommandKill
      /// </summary>
      public unsafe tReaderErrorCode TxGen2CommandKill(System.UInt16 uwHandle, System.UInt16 uwEncryptedKillPassword, 
          System.Byte ubRecommissioningBits, System.Byte ubSecondKillFlag)
      {
               tReaderErrorCode rv ;

          CPort *pPort = m_pPort;
          if (pPort != null)
          {
             // The recommissioning bits and the second-kill flag go to the port unchanged as
             // bytes. No range check is made on them here.
             if (pPort->TxGen2CommandKill(uwHandle, uwEncryptedKillPassword, ubRecommissioningBits, ubSecondKillFlag))
                rv = tReaderErrorCode.REC_CommunicationError;
             else
                rv = tReaderErrorCode.REC_NoError;
          }
          else
             rv = tReaderErrorCode.REC_NotInitialized;

          // Same keep-alive as in the other commands: this must stay reachable until the native
          // call returns.
          System.GC.KeepAlive(this);
          return rv;
      }

      #region ResultHandlerTxGen2CommandKill delegate stuff
      /// <summary>
      /// The kill reply has the same shape as the write reply: result flag, tag error code and the
      /// handle from the reply.
      /// </summary>
      public delegate void tDelegateResultHandlerTxGen2CommandKill(CRRU4 sender, tResultFlag enResultFlag, tTagErrorCode enTagErrorCode, System.UInt16 uwHandle);
      public void SetResultHandlerTxGen2CommandKill(tDelegateResultHandlerTxGen2CommandKill pResultHandlerTxGen2CommandKill)
      {
         // Stores the kill handler. A null value turns off kill result delivery.
         m_pResultHandlerTxGen2CommandKill = pResultHandlerTxGen2CommandKill;
      }

      private unsafe void ResultHandlerTxGen2CommandKillNative(global::tResultFlag enResultFlag, global::tTagErrorCode enTagErrorCode, 
         System.UInt16 uwHandle, CPort* pPort, void* pTag)
      {
          // Captured into a local so that a handler cleared concurrently is not called after the
          // null check.
          tDelegateResultHandlerTxGen2CommandKill handler = m_pResultHandlerTxGen2CommandKill;
          if (handler != null)
          {
             handler(this, (tResultFlag)enResultFlag, (tTagErrorCode)enTagErrorCode, uwHandle);
          }
      }
      #endregion

      /// <summary>
      /// signature: CommandLock
      /// </summary>
      public unsafe tReaderErrorCode TxGen2CommandLock(System.UInt16 uwHandle, System.UInt32 udwPayload)
      {
               tReaderErrorCode rv ;

          CPort *pPort = m_pPort;
          if (pPort != null)
          {
             // udwPayload is passed as one 32-bit value. This wrapper neither splits it into
             // fields nor checks it.
             if (pPort->TxGen2CommandLock(uwHandle, udwPayload))
                rv = tReaderErrorCode.REC_CommunicationError;
             else
                rv = tReaderErrorCode.REC_NoError;
          }
          else
             rv = tReaderErrorCode.REC_NotInitialized;

          System.GC.KeepAlive(this);
          return rv;
      }

      #region ResultHandlerTxGen2CommandLock delegate stuff
      /// <summary>
      /// The lock reply reports the result flag, the tag error code and the handle.
      /// </summary>
      public delegate void tDelegateResultHandlerTxGen2CommandLock(CRRU4 sender, tResultFlag enResultFlag, tTagErrorCode enTagErrorCode, System.UInt16 uwHandle);
      public void SetResultHandlerTxGen2CommandLock(tDelegateResultHandlerTxGen2CommandLock pResultHandlerTxGen2CommandLock)
      {
         // Stores the lock handler. A null value drops later lock results.
         m_pResultHandlerTxGen2CommandLock = pResultHandlerTxGen2CommandLock;
      }

      private unsafe void ResultHandlerTxGen2CommandLockNative(global::tResultFlag enResultFlag, global::tTagErrorCode enTagErrorCode, 
         System.UInt16 uwHandle, CPort* pPort, void* pTag)
      {
          // Local copy of the handler, for the same reason as in the other callbacks.
          tDelegateResultHandlerTxGen2CommandLock handler = m_pResultHandlerTxGen2CommandLock;
          if (handler != null)
          {
             handler(this, (tResultFlag)enResultFlag, (tTagErrorCode)enTagErrorCode, uwHandle);
          }
      }
      #endregion

      /// <summary>
      /// signature: CommandBlockWrite
      /// </summary>
      public unsafe tReaderErrorCode TxGen2CommandBlockWrite(System.UInt16 uwHandle, tTagMemoryBank enTagMemoryBank, 
          System.UInt32 udwPointer, System.UInt16[] rguwData)
      {
               tReaderErrorCode rv ;

          // This method and the other array-taking commands read m_pPort directly rather than
          // through a local. The field is dereferenced again at the native call below.
          if (m_pPort != null)
          {
             // rv starts as success. The first validation or allocation failure overwrites it, and
             // the native call runs only if rv is still REC_NoError.
             rv = tReaderErrorCode.REC_NoError;
             System.UInt16* pguwData = null;
             // A null array is treated like an empty one: nothing is allocated, and a count of 0
             // with a null data pointer goes to the port.
             int lenArrayData = rguwData != null ? rguwData.Length : 0;
             if (lenArrayData != 0)
             {
                // The word count is passed to the port as a Byte, so at most 255 words are
                // accepted. For example, 256 words would wrap to a count of 0, so that length is
                // rejected with REC_WrongParameters.
                if (lenArrayData <= System.Byte.MaxValue)
                {
                   // The shift doubles the word count to get a byte count, two bytes per UInt16.
                   // For example, 3 words allocate 6 bytes and 255 words allocate 510 bytes.
                   pguwData = (System.UInt16 *)Module1.malloc((uint)(lenArrayData << 1));
                   if (pguwData != null)
                   {
                      System.IntPtr intPtrData = (System.IntPtr)(void *)pguwData;
                      // Marshal.Copy has no UInt16[] overload. Casting through object lets the
                      // runtime treat the array as Int16[], which is the same element size, so
                      // each word's bit pattern is copied unchanged.
                      Marshal.Copy((System.Int16[])(object)rguwData, 0, intPtrData, lenArrayData);
                   }
                   else
                      rv = tReaderErrorCode.REC_NoMemory;
                }
                else
                   rv = tReaderErrorCode.REC_WrongParameters;
             }

             if (tReaderErrorCode.REC_NoError == rv)
             {
                // After the 255 limit above, the Byte cast keeps the full count. For example, 4
                // words send a count of 4 with an 8-byte buffer, and an empty array sends 0 with
                // null.
                if (m_pPort->TxGen2CommandBlockWrite(uwHandle, (global::tTagMemoryBank)enTagMemoryBank, udwPointer, (System.Byte)lenArrayData, pguwData))
                   rv = tReaderErrorCode.REC_CommunicationError;
                else
                   rv = tReaderErrorCode.REC_NoError;
             }

             // Reached on every path inside the port branch, including when pguwData is still null
             // because the array was empty or a check failed.
             Module1.free(pguwData);
          }
          else
             rv = tReaderErrorCode.REC_NotInitialized;

          // Keeps the wrapper alive across the native call, which used m_pPort without a local
          // copy.
          System.GC.KeepAlive(this);
          return rv;
      }

      #region ResultHandlerTxGen2CommandBlockWrite delegate stuff
      /// <summary>
      /// The block-write reply has the same shape as the single-word write reply.
      /// </summary>
      public delegate void tDelegateResultHandlerTxGen2CommandBlockWrite(CRRU4 sender, tResultFlag enResultFlag, tTagErrorCode enTagErrorCode, System.UInt16 uwHandle);
      public void SetResultHandlerTxGen2CommandBlockWrite(tDelegateResultHandlerTxGen2CommandBlockWrite pResultHandlerTxGen2CommandBlockWrite)
      {
         // Stores the block-write handler. A null value turns delivery off.
         m_pResultHandlerTxGen2CommandBlockWrite = pResultHandlerTxGen2CommandBlockWrite;
      }

      private unsafe void ResultHandlerTxGen2CommandBlockWriteNative(global::tResultFlag enResultFlag, global::tTagErrorCode enTagErrorCode, 
         System.UInt16 uwHandle, CPort* pPort, void* pTag)
      {
          // Local copy of the handler to avoid a race between the null check and the call.
          tDelegateResultHandlerTxGen2CommandBlockWrite handler = m_pResultHandlerTxGen2CommandBlockWrite;
          if (handler != null)
          {
             handler(this, (tResultFlag)enResultFlag, (tTagErrorCode)enTagErrorCode, uwHandle);
          }
      }
      #endregion

      /// <summary>
      /// signature: CommandBlockErase
      /// </summary>
      public unsafe tReaderErrorCode TxGen2CommandBlockErase(System.UInt16 uwHandle, tTagMemoryBank enTagMemoryBank, 
          System.UInt32 udwPointer, System.Byte ubWordCount)
      {
               tReaderErrorCode rv ;

          CPort *pPort = m_pPort;
          if (pPort != null)
          {
             // The word count arrives as a Byte, so the parameter type alone limits it to 255.
             // There is no buffer to marshal for an erase.
             if (pPort->TxGen2CommandBlockErase(uwHandle, (global::tTagMemoryBank)enTagMemoryBank, udwPointer, ubWordCount))
                rv = tReaderErrorCode.REC_CommunicationError;
             else
                rv = tReaderErrorCode.REC_NoError;
          }
          else
             rv = tReaderErrorCode.REC_NotInitialized;

          System.GC.KeepAlive(this);
          return rv;
      }

      #region ResultHandlerTxGen2CommandBlockErase delegate stuff
      public delegate void tDelegateResultHandlerTxGen2CommandBlockErase(CRRU4 sender, tResultFlag enResultFlag, tTagErrorCode enTagErrorCode, System.UInt16 uwHandle);
      public void SetResultHandlerTxGen2CommandBlockErase(tDelegateResultHandlerTxGen2CommandBlockErase pResultHandlerTxGen2CommandBlockErase)
      {
         // Stores the block-erase handler. A null value drops later erase results.
         m_pResultHandlerTxGen2CommandBlockErase = pResultHandlerTxGen2CommandBlockErase;
      }

      private unsafe void ResultHandlerTxGen2CommandBlockEraseNative(global::tResultFlag enResultFlag, global::tTagErrorCode enTagErrorCode, 
         System.UInt16 uwHandle, CPort* pPort, void* pTag)
      {
          // Read once into a local before the null check and the call.
          tDelegateResultHandlerTxGen2CommandBlockErase handler = m_pResultHandlerTxGen2CommandBlockErase;
          if (handler != null)
          {
             handler(this, (tResultFlag)enResultFlag, (tTagErrorCode)enTagErrorCode, uwHandle);
          }
      }
      #endregion

      /// <summary>
      /// signature: CommandQuery
      /// </summary>
      public unsafe tReaderErrorCode TxGen2CommandQuery(System.Byte ubDivideRatio, System.Byte ubMillerMode, 
          System.Byte ubTRext, System.Byte ubSel, System.Byte ubSession, System.Byte ubTarget, System.Byte ubInitialQ)
      {
               tReaderErrorCode rv ;

          CPort *pPort = m_pPort;
          if (pPort != null)
          {
             // All seven query parameters are bytes passed straight to the port. None of them is
             // range-checked in this wrapper.
             if (pPort->TxGen2CommandQuery(ubDivideRatio, ubMillerMode, ubTRext, ubSel, ubSession, ubTarget, ubInitialQ))
                rv = tReaderErrorCode.REC_CommunicationError;
             else
                rv = tReaderErrorCode.REC_NoError;
          }
          else
             rv = tReaderErrorCode.REC_NotInitialized;

          System.GC.KeepAlive(this);
          return rv;
      }

      #region ResultHandlerTxGen2CommandQuery delegate stuff
      /// <summary>
      /// Query-family replies carry only the result flag and uwRN, with no tag error code and no
      /// handle.
      /// </summary>
      public delegate void tDelegateResultHandlerTxGen2CommandQuery(CRRU4 sender, tResultFlag enResultFlag, System.UInt16 uwRN);
      public void SetResultHandlerTxGen2CommandQuery(tDelegateResultHandlerTxGen2CommandQuery pResultHandlerTxGen2CommandQuery)
      {
         // Stores the query handler. A null value drops later query replies.
         m_pResultHandlerTxGen2CommandQuery = pResultHandlerTxGen2CommandQuery;
      }

      private unsafe void ResultHandlerTxGen2CommandQueryNative(global::tResultFlag enResultFlag, System.UInt16 uwRN, 
         CPort* pPort, void* pTag)
      {
          // Local copy of the handler to guard against it being cleared concurrently.
          tDelegateResultHandlerTxGen2CommandQuery handler = m_pResultHandlerTxGen2CommandQuery;
          if (handler != null)
          {
             handler(this, (tResultFlag)enResultFlag, uwRN);
          }
      }
      #endregion

      /// <summary>
      /// signature: CommandQueryAdjust
      /// </summary>
      public unsafe tReaderErrorCode TxGen2CommandQueryAdjust(System.Byte ubSession, System.Byte ubAdjustValue)
      {
               tReaderErrorCode rv ;

          CPort *pPort = m_pPort;
          if (pPort != null)
          {
             // The session and the adjust value go to the port unchanged as bytes.
             if (pPort->TxGen2CommandQueryAdjust(ubSession, ubAdjustValue))
                rv = tReaderErrorCode.REC_CommunicationError;
             else
                rv = tReaderErrorCode.REC_NoError;
          }
          else
             rv = tReaderErrorCode.REC_NotInitialized;

          System.GC.KeepAlive(this);
          return rv;
      }

      #region ResultHandlerTxGen2CommandQueryAdjust delegate stuff
      /// <summary>
      /// Same reply shape as Query: result flag and uwRN.
      /// </summary>
      public delegate void tDelegateResultHandlerTxGen2CommandQueryAdjust(CRRU4 sender, tResultFlag enResultFlag, System.UInt16 uwRN);
      public void SetResultHandlerTxGen2CommandQueryAdjust(tDelegateResultHandlerTxGen2CommandQueryAdjust pResultHandlerTxGen2CommandQueryAdjust)
      {
         m_pResultHandlerTxGen2CommandQueryAdjust = pResultHandlerTxGen2CommandQueryAdjust;
      }

      private unsafe void ResultHandlerTxGen2CommandQueryAdjustNative(global::tResultFlag enResultFlag, System.UInt16 uwRN, 
         CPort* pPort, void* pTag)
      {
          // Local copy of the handler before the null check and the call.
          tDelegateResultHandlerTxGen2CommandQueryAdjust handler = m_pResultHandlerTxGen2CommandQueryAdjust;
          if (handler != null)
          {
             handler(this, (tResultFlag)enResultFlag, uwRN);
          }
      }
      #endregion

      /// <summary>
      /// signature: CommandQueryRep
      /// </summary>
      public unsafe tReaderErrorCode TxGen2CommandQueryRep(System.Byte ubSession)
      {
               tReaderErrorCode rv ;

          CPort *pPort = m_pPort;
          if (pPort != null)
          {
             // Only the session byte is sent, and it is not checked here.
             if (pPort->TxGen2CommandQueryRep(ubSession))
                rv = tReaderErrorCode.REC_CommunicationError;
             else
                rv = tReaderErrorCode.REC_NoError;
          }
          else
             rv = tReaderErrorCode.REC_NotInitialized;

          System.GC.KeepAlive(this);
          return rv;
      }

      #region ResultHandlerTxGen2CommandQueryRep delegate stuff
      public delegate void tDelegateResultHandlerTxGen2CommandQueryRep(CRRU4 sender, tResultFlag enResultFlag, System.UInt16 uwRN);
      public void SetResultHandlerTxGen2CommandQueryRep(tDelegateResultHandlerTxGen2CommandQueryRep pResultHandlerTxGen2CommandQueryRep)
      {
         m_pResultHandlerTxGen2CommandQueryRep = pResultHandlerTxGen2CommandQueryRep;
      }

      private unsafe void ResultHandlerTxGen2CommandQueryRepNative(global::tResultFlag enResultFlag, System.UInt16 uwRN, 
         CPort* pPort, void* pTag)
      {
          // Read once into a local before invoking it.
          tDelegateResultHandlerTxGen2CommandQueryRep handler = m_pResultHandlerTxGen2CommandQueryRep;
          if (handler != null)
          {
             handler(this, (tResultFlag)enResultFlag, uwRN);
          }
      }
      #endregion

      /// <summary>
      /// signature: CommandAuthenticate
      /// </summary>
      public unsafe tReaderErrorCode TxGen2CommandAuthenticate(System.UInt16 uwHandle, System.Byte ubCSI, 
          System.UInt16 uwMessageLength, System.Byte[] rgubMessage)
      {
               tReaderErrorCode rv ;

          if (m_pPort != null)
          {
                  rv = tReaderErrorCode.REC_NoError;
                  System.Byte *pgubMessage = null;
                  // uwMessageLength counts bits, while lenArrayMessage starts as the array's byte
                  // length. A null array counts as 0 bytes.
                  System.UInt32 lenArrayMessage = rgubMessage != null ? (uint)rgubMessage.Length : 0;
                  if (lenArrayMessage != 0u)
                  {
                     // The array must hold at least ceil(bits / 8) bytes, and adding 7 before the
                     // shift rounds up. For example, 20 bits need 3 bytes and 16 bits need 2. A
                     // longer array is accepted.
                     if (lenArrayMessage >= ((uwMessageLength + 7u) >> 3))
                     {
                        // Trims the byte count to what the bit length needs, so extra array bytes
                        // are neither allocated nor copied. For example, a 10-byte array with 20
                        // bits copies only its first 3 bytes.
                        lenArrayMessage = (uint)((uwMessageLength + 7) / 8);
                        pgubMessage = (System.Byte *)Module1.malloc(lenArrayMessage);
                        if (pgubMessage != null)
                        {
                           System.IntPtr intPtrMessage = (System.IntPtr)(void *)pgubMessage;
                           Marshal.Copy(rgubMessage, 0, intPtrMessage, (int)lenArrayMessage);
                        }
                        else
                           rv = tReaderErrorCode.REC_NoMemory;
                     }
                     else
                        rv = tReaderErrorCode.REC_WrongParameters;
                  }

                  // Catches a non-zero bit length with a null or empty array, which skipped the
                  // block above and left lenArrayMessage at 0. An array that is too short already
                  // set REC_WrongParameters, and its length stays non-zero, so it falls into the
                  // else branch and is not sent.
                  if (uwMessageLength != 0 && lenArrayMessage == 0u)
                     rv = tReaderErrorCode.REC_WrongParameters;
                  else if (tReaderErrorCode.REC_NoError == rv)
                  {
                     // The length goes to the port in bits, exactly as given, while the buffer
                     // holds those bits rounded up to whole bytes.
                     if (m_pPort->TxGen2CommandAuthenticate(uwHandle, ubCSI, uwMessageLength, pgubMessage))
                        rv = tReaderErrorCode.REC_CommunicationError;
                     else
                        rv = tReaderErrorCode.REC_NoError;
                  }

                  // Reached whether or not the command was sent. pgubMessage is still null when no
                  // buffer was allocated.
                  Module1.free(pgubMessage);
          }
          else
             rv = tReaderErrorCode.REC_NotInitialized;

          System.GC.KeepAlive(this);
          return rv;
      }

      #region ResultHandlerTxGen2CommandAuthenticate delegate stuff
      /// <summary>
      /// uwDataLength is a bit count, and pubData holds that many bits rounded up to whole bytes.
      /// </summary>
      public delegate void tDelegateResultHandlerTxGen2CommandAuthenticate(CRRU4 sender, tResultFlag enResultFlag, tTagErrorCode enTagErrorCode, System.UInt16 uwDataLength, System.Byte[] pubData);
      public void SetResultHandlerTxGen2CommandAuthenticate(tDelegateResultHandlerTxGen2CommandAuthenticate pResultHandlerTxGen2CommandAuthenticate)
      {
         // Stores the authenticate handler. A null value drops later replies, although the native
         // callback still copies the data first.
         m_pResultHandlerTxGen2CommandAuthenticate = pResultHandlerTxGen2CommandAuthenticate;
      }

      private unsafe void ResultHandlerTxGen2CommandAuthenticateNative(global::tResultFlag enResultFlag, global::tTagErrorCode enTagErrorCode, 
         System.UInt16 uwDataLength, System.Byte * pubData, CPort* pPort, void* pTag)
      {
          System.Byte[] pubDataArray;

          // Copy for managed return.
          int lenArray = ((uwDataLength + 7) / 8);
          // The reply length is in bits, so the managed array gets (bits + 7) / 8 bytes. For
          // example, 12 bits give 2 bytes, 8 bits give 1 and 0 bits give an empty array.
          pubDataArray = new System.Byte[lenArray];
          // With a zero length, pubData is never read, and the handler receives an empty, non-null
          // array.
          if (uwDataLength > 0)
             Marshal.Copy((System.IntPtr)(void *)pubData, pubDataArray, 0, lenArray);

          // The copy above is made before this check, so it happens even when no handler is set.
          tDelegateResultHandlerTxGen2CommandAuthenticate handler = m_pResultHandlerTxGen2CommandAuthenticate;
          if (handler != null)
          {
             handler(this, (tResultFlag)enResultFlag, (tTagErrorCode)enTagErrorCode, uwDataLength, pubDataArray);
          }
      }
      #endregion

      /// <summary>
      /// signature: SJ5511AuthenticateOBU
      /// </summary>
      public unsafe tReaderErrorCode TxSJ5511AuthenticateOBU(System.UInt16 uwHandle, [MarshalAs(UnmanagedType.U1)] bool bTC, 
          System.Byte ubRFU, System.Byte[] rgubR96)
      {
               tReaderErrorCode rv ;

          if (m_pPort != null)
          {
             // A null array and an array of the wrong length both return REC_WrongParameters.
             // Nothing is allocated on either path.
             if (rgubR96 != null)
             {
                // Exactly 12 bytes are required, no more and no fewer.
                if (12 == rgubR96.Length)
                {
                   // The buffer size is fixed at 12 to match the length check.
                   System.Byte *pgubR96 = (System.Byte *)Module1.malloc(12);
                   if (pgubR96 != null)
                   {
                      System.IntPtr intPtrR96 = (System.IntPtr)(void *)pgubR96;
                      Marshal.Copy(rgubR96, 0, intPtrR96, 12);
                      // bTC is marshalled as a single byte because of the U1 attribute. ubRFU is
                      // passed through unchanged.
                      if (m_pPort->TxSJ5511AuthenticateOBU(uwHandle, bTC, ubRFU, pgubR96))
                         rv = tReaderErrorCode.REC_CommunicationError;
                      else
                         rv = tReaderErrorCode.REC_NoError;
                      // Freed inside this branch straight after the call, because the buffer
                      // exists only on this path.
                      Module1.free(pgubR96);
                   }
                   else
                      rv = tReaderErrorCode.REC_NoMemory;
                }
                else
                   rv = tReaderErrorCode.REC_WrongParameters;
             }
             else
                rv = tReaderErrorCode.REC_WrongParameters;
          }
          else
             rv = tReaderErrorCode.REC_NotInitialized;

          System.GC.KeepAlive(this);
          return rv;
      }

      #region ResultHandlerTxSJ5511AuthenticateOBU delegate stuff
      /// <summary>
      /// pubCiphertext is null whenever the tag reported an error, so handlers must check it before
      /// use.
      /// </summary>
      public delegate void tDelegateResultHandlerTxSJ5511AuthenticateOBU(CRRU4 sender, tResultFlag enResultFlag, tTagErrorCode enTagErrorCode, [MarshalAs(UnmanagedType.U1)] bool bTC, System.Byte[] pubCiphertext);
      public void SetResultHandlerTxSJ5511AuthenticateOBU(tDelegateResultHandlerTxSJ5511AuthenticateOBU pResultHandlerTxSJ5511AuthenticateOBU)
      {
         // Stores the handler. A null value drops later authenticate-OBU results.
         m_pResultHandlerTxSJ5511AuthenticateOBU = pResultHandlerTxSJ5511AuthenticateOBU;
      }

      private unsafe void ResultHandlerTxSJ5511AuthenticateOBUNative(global::tResultFlag enResultFlag, global::tTagErrorCode enTagErrorCode, 
         [MarshalAs(UnmanagedType.U1)] bool bTC, System.Byte * pubCiphertext, CPort* pPort, void* pTag)
      {
          System.Byte[] pubCiphertextArray;

          // Ciphertext.
          if (global::tTagErrorCode.TEC_NoError == enTagErrorCode)
          {
             // The ciphertext is copied only when the tag error code is TEC_NoError, and then
             // always as a fixed 32 bytes. The length is not taken from the reply.
             int lenArray = 32;
             pubCiphertextArray = new System.Byte[lenArray];
             Marshal.Copy((System.IntPtr)(void *)pubCiphertext, pubCiphertextArray, 0, lenArray);
          }
          else
             pubCiphertextArray = null;

          // On any other tag error code the handler receives null in place of the array. bTC is
          // passed back unchanged.
          tDelegateResultHandlerTxSJ5511AuthenticateOBU handler = m_pResultHandlerTxSJ5511AuthenticateOBU;
          if (handler != null)
          {
             handler(this, (tResultFlag)enResultFlag, (tTagErrorCode)enTagErrorCode, bTC, pubCiphertextArray);
          }
      }
      #endregion

      /// <summary>
      /// signature: OpenNoninventoriedTagAndSJ5511AuthenticateOBU
      /// </summary>
      public unsafe tReaderErrorCode OpenNoninventoriedTagAndSJ5511AuthenticateOBU(System.Byte ubFlags, 
          [MarshalAs(UnmanagedType.U1)] bool bTC, System.Byte ubRFU, System.Byte[] rgubR96)
      {
               tReaderErrorCode rv ;

          if (m_pPort != null)
          {
             // The same 12-byte rule as TxSJ5511AuthenticateOBU applies. This variant takes
             // ubFlags in place of a tag handle.
             if (rgubR96 != null)
             {
                if (12 == rgubR96.Length)
                {
                   System.Byte *pgubR96 = (System.Byte *)Module1.malloc(12);
                   if (pgubR96 != null)
                   {
                      System.IntPtr intPtrR96 = (System.IntPtr)(void *)pgubR96;
                      Marshal.Copy(rgubR96, 0, intPtrR96, 12);
                      // ubFlags, bTC and ubRFU go to the port unchanged, with the copied 12-byte
                      // buffer.
                      if (m_pPort->OpenNoninventoriedTagAndSJ5511AuthenticateOBU(ubFlags, bTC, ubRFU, pgubR96))
                         rv = tReaderErrorCode.REC_CommunicationError;
                      else
                         rv = tReaderErrorCode.REC_NoError;
                      // Freed right after the call. The rejection paths never allocate.
                      Module1.free(pgubR96);
                   }
                   else
                      rv = tReaderErrorCode.REC_NoMemory;
                }
                else
                   rv = tReaderErrorCode.REC_WrongParameters;
             }
             else
                rv = tReaderErrorCode.REC_WrongParameters;
          }
          else
             rv = tReaderErrorCode.REC_NotInitialized;

          System.GC.KeepAlive(this);
          return rv;
      }

      #region ResultHandlerOpenNoninventoriedTagAndSJ5511AuthenticateOBU delegate stuff
      public void SetResultHandlerOpenNoninventoriedTagAndSJ5511AuthenticateOBU(tDelegateResultHandlerOpenNoninventoriedTagAndSJ5511AuthenticateOBU pResultHandlerOpenNoninventoriedTagAndSJ5511AuthenticateOBU)
      {
         // Stores the handler. A null value drops later results.
         m_pResultHandlerOpenNoninventoriedTagAndSJ5511AuthenticateOBU = pResultHandlerOpenNoninventoriedTagAndSJ5511AuthenticateOBU;
      }

      private unsafe void ResultHandlerOpenNoninventoriedTagAndSJ5511AuthenticateOBUNative(global::tResultFlag enResultFlag, 
         System.Byte ubExtendedResultFlag, stEPCListEntry * pstEPCList, CPort* pPort, void* pTag)
      {
          tDelegateResultHandlerOpenNoninventoriedTagAndSJ5511AuthenticateOBU handler;

          // The native EPC list is converted to a managed array before the handler is checked, so
          // the conversion runs even when no handler is stored.
          tEPCListEntry[] managedList = MakeManagedArrayOfList(pstEPCList);

          handler = m_pResultHandlerOpenNoninventoriedTagAndSJ5511AuthenticateOBU;
          if (handler != null)
          {
             // ubExtendedResultFlag is cast by value to tExtendedResultFlagMask. The handler
             // receives the managed EPC array built above.
             handler(this, (tResultFlag)enResultFlag, (tExtendedResultFlagMask)ubExtendedResultFlag, managedList);
          }
      }
      #endregion

      /// <summary>
      /// signature: CommandCustomCommand
      /// </summary>
      public unsafe tReaderErrorCode TxGen2CommandCustomCommand(System.Byte ubBitCount, System.Byte[] rgubData, 
          System.Byte ubAnswerBitCount, System.Byte ubFlagRegister)
      {
               tReaderErrorCode rv ;

          if (m_pPort != null)
          {
                  rv = tReaderErrorCode.REC_NoError;
                  System.Byte *pgubData = null;
                  // ubBitCount counts bits, so at most 255 bits, which is 32 bytes after rounding
                  // up. A null array counts as 0 bytes.
                  System.UInt32 lenArrayData = rgubData != null ? (uint)rgubData.Length : 0;
                  if (lenArrayData != 0u)
                  {
                     // The array must hold at least ceil(ubBitCount / 8) bytes. A longer array is
                     // accepted and its extra bytes are ignored.
                     if (lenArrayData >= ((ubBitCount + 7u) >> 3))
                     {
                        // For example, 9 bits need 2 bytes, so from a 5-byte array only the first
                        // 2 bytes are allocated and copied.
                        lenArrayData = (uint)((ubBitCount + 7) / 8);
                        pgubData = (System.Byte *)Module1.malloc(lenArrayData);
                        if (pgubData != null)
                        {
                           System.IntPtr intPtrData = (System.IntPtr)(void *)pgubData;
                           Marshal.Copy(rgubData, 0, intPtrData, (int)lenArrayData);
                        }
                        else
                           rv = tReaderErrorCode.REC_NoMemory;
                     }
                     else
                        rv = tReaderErrorCode.REC_WrongParameters;
                  }

                  // A non-zero bit count with no data is rejected. A zero bit count with no data
                  // sends a null pointer to the port.
                  if (ubBitCount != 0 && lenArrayData == 0u)
                     rv = tReaderErrorCode.REC_WrongParameters;
                  else if (tReaderErrorCode.REC_NoError == rv)
                  {
                     // The request length goes out in bits. ubAnswerBitCount and ubFlagRegister go
                     // to the port unchecked.
                     if (m_pPort->TxGen2CommandCustomCommand(ubBitCount, pgubData, ubAnswerBitCount, ubFlagRegister))
                        rv = tReaderErrorCode.REC_CommunicationError;
                     else
                        rv = tReaderErrorCode.REC_NoError;
                  }

                  // Reached on every path inside the port branch. pgubData is still null when
                  // nothing was allocated.
                  Module1.free(pgubData);
          }
          else
             rv = tReaderErrorCode.REC_NotInitialized;

          System.GC.KeepAlive(this);
          return rv;
      }

      #region ResultHandlerTxGen2CommandCustomCommand delegate stuff
      /// <summary>
      /// pubData is never null, and it is empty when the reply carries no data.
      /// </summary>
      public delegate void tDelegateResultHandlerTxGen2CommandCustomCommand(CRRU4 sender, tResultFlag enResultFlag, System.Byte[] pubData);
      public void SetResultHandlerTxGen2CommandCustomCommand(tDelegateResultHandlerTxGen2CommandCustomCommand pResultHandlerTxGen2CommandCustomCommand)
      {
         // Stores the custom-command handler. A null value drops later replies.
         m_pResultHandlerTxGen2CommandCustomCommand = pResultHandlerTxGen2CommandCustomCommand;
      }

      private unsafe void ResultHandlerTxGen2CommandCustomCommandNative(global::tResultFlag enResultFlag, System.Byte * pubData, 
         System.UInt32 udwDataLength, CPort* pPort, void* pTag)
      {
          // Copy for managed return.
          int lenArray = (int)(udwDataLength);
          // Unlike the Authenticate reply, udwDataLength is used directly as a byte count with no
          // bit rounding. For example, a value of 5 gives a 5-byte array.
          System.Byte[] pubDataArray = new System.Byte[lenArray];
          // With a zero length, pubData is never read and the array stays empty.
          if (udwDataLength > 0)
             Marshal.Copy((System.IntPtr)(void *)pubData, pubDataArray, 0, lenArray);

          tDelegateResultHandlerTxGen2CommandCustomCommand handler = m_pResultHandlerTxGen2CommandCustomCommand;
          if (handler != null)
          {
             handler(this, (tResultFlag)enResultFlag, pubDataArray);
          }
      }
      #endregion

      /// <summary>
      /// signature: EN302208TestmodulationOnOff
      /// </summary>
      public unsafe tReaderErrorCode EN302208TestmodulationOnOff(tOnOffFlag enOnOffFlag)
      {
               tReaderErrorCode rv ;

          CPort *pPort = m_pPort;
          if (pPort != null)
          {
             // enOnOffFlag is cast by numeric value to the native tOnOffFlag, so the two enums
             // must keep the same member values.
             if (pPort->EN302208TestmodulationOnOff((global::tOnOffFlag)enOnOffFlag))
                rv = tReaderErrorCode.REC_CommunicationError;
             else
                rv = tReaderErrorCode.REC_NoError;
          }
          else
             rv = tReaderErrorCode.REC_NotInitialized;

          System.GC.KeepAlive(this);
          return rv;
      }

      #region ResultHandlerEN302208TestmodulationOnOff delegate stuff
      public void SetResultHandlerEN302208TestmodulationOnOff(tDelegateResultHandlerEN302208TestmodulationOnOff pResultHandlerEN302208TestmodulationOnOff)
      {
         // Stores the handler for the test-modulation reply, which carries only a result flag.
         m_pResultHandlerEN302208TestmodulationOnOff = pResultHandlerEN302208TestmodulationOnOff;
      }

      private unsafe void ResultHandlerEN302208TestmodulationOnOffNative(global::tResultFlag enResultFlag, 
         CPort* pPort, void* pTag)
      {
          // Local copy of the handler before the null check and the call.
          tDelegateResultHandlerEN302208TestmodulationOnOff handler = m_pResultHandlerEN302208TestmodulationOnOff;
          if (handler != null)
          {
             handler(this, (tResultFlag)enResultFlag);
          }
      }
      #endregion

      /// <summary>
      /// signature: SyncReadDataUntilEndOfBankAny
      /// </summary>
      public unsafe tReaderErrorCode SyncReadDataUntilEndOfBankAny(System.UInt32 udwPassword, tTagMemoryBank enTagMemoryBank, 
          System.UInt32 udwWordPointer, System.Byte ubCount)
      {
               tReaderErrorCode rv ;

          CPort *pPort = m_pPort;
          if (pPort != null)
          {
             // No EPC is given, unlike SyncReadDataUntilEndOfBankSpecific. The password, memory
             // bank, word pointer and count are passed through unchanged.
             if (pPort->SyncReadDataUntilEndOfBankAny(udwPassword, (global::tTagMemoryBank)enTagMemoryBank, udwWordPointer, ubCount))
                rv = tReaderErrorCode.REC_CommunicationError;
             else
                rv = tReaderErrorCode.REC_NoError;
          }
          else
             rv = tReaderErrorCode.REC_NotInitialized;

          System.GC.KeepAlive(this);
          return rv;
      }

      #region ResultHandlerSyncReadDataUntilEndOfBankAny delegate stuff
      public void SetResultHandlerSyncReadDataUntilEndOfBankAny(tDelegateResultHandlerSyncReadDataUntilEndOfBankAny pResultHandlerSyncReadDataUntilEndOfBankAny)
      {
         // Stores the handler. A null value drops later read results.
         m_pResultHandlerSyncReadDataUntilEndOfBankAny = pResultHandlerSyncReadDataUntilEndOfBankAny;
      }

      private unsafe void ResultHandlerSyncReadDataUntilEndOfBankAnyNative(global::tResultFlag enResultFlag, 
         System.Byte ubExtendedResultFlag, stEPCListEntry * pstEPCList, CPort* pPort, void* pTag)
      {
          tDelegateResultHandlerSyncReadDataUntilEndOfBankAny handler;

          // The EPC list is converted before the handler check, so it is built even when nothing
          // receives it.
          tEPCListEntry[] managedList = MakeManagedArrayOfList(pstEPCList);

          handler = m_pResultHandlerSyncReadDataUntilEndOfBankAny;
          if (handler != null)
          {
             handler(this, (tResultFlag)enResultFlag, (tExtendedResultFlagMask)ubExtendedResultFlag, managedList);
          }
      }
      #endregion

      /// <summary>
      /// signature: SyncReadDataUntilEndOfBankSpecific (the tag chosen by its EPC; a null EPC gives
      /// REC_WrongParameters)
      /// </summary>
      public unsafe tReaderErrorCode SyncReadDataUntilEndOfBankSpecific(CEPC pEPC, System.UInt32 udwPassword, tTagMemoryBank enTagMemoryBank, 
          System.UInt32 udwWordPointer, System.Byte ubCount)
      {
               tReaderErrorCode rv ;

          CPort *pPort = m_pPort;
          if (pPort != null)
          {
             // rv is preset to success and passed by ref, so MakeNativeEPC can replace it. The
             // command is sent only if rv is still REC_NoError afterwards.
             rv = tReaderErrorCode.REC_NoError;
             ushort* puwEPC = MakeNativeEPC(pEPC, ref rv);
             if (rv == tReaderErrorCode.REC_NoError)
             {
                // GetEPCWordLength is called only after MakeNativeEPC has left rv at success, so a
                // rejected EPC never reaches this call. The word length and the native EPC buffer
                // are passed together.
                if (pPort->SyncReadDataUntilEndOfBankSpecific(pEPC.GetEPCWordLength(), puwEPC, udwPassword, (global::tTagMemoryBank)enTagMemoryBank, udwWordPointer, ubCount))
                   rv = tReaderErrorCode.REC_CommunicationError;
                else
                   rv = tReaderErrorCode.REC_NoError;
             }
             // Reached whether or not the command was sent, so whatever MakeNativeEPC returned is
             // released on every path.
             Module1.free(puwEPC);
          }
          else
             rv = tReaderErrorCode.REC_NotInitialized;

          System.GC.KeepAlive(this);
          return rv;
      }

      #region ResultHandlerSyncReadDataUntilEndOfBankSpecific delegate stuff
      public void SetResultHandlerSyncReadDataUntilEndOfBankSpecific(tDelegateResultHandlerSyncReadDataUntilEndOfBankSpecific pResultHandlerSyncReadDataUntilEndOfBankSpecific)
      {
         // Stores the handler. A null value drops later results.
         m_pResultHandlerSyncReadDataUntilEndOfBankSpecific = pResultHandlerSyncReadDataUntilEndOfBankSpecific;
      }

      private unsafe void ResultHandlerSyncReadDataUntilEndOfBankSpecificNative(global::tResultFlag enResultFlag, 
         System.Byte ubExtendedResultFlag, stEPCListEntry * pstEPCList, CPort* pPort, void* pTag)
      {
          tDelegateResultHandlerSyncReadDataUntilEndOfBankSpecific handler;

          // The managed EPC array is built before the handler is looked up.
          tEPCListEntry[] managedList = MakeManagedArrayOfList(pstEPCList);

          handler = m_pResultHandlerSyncReadDataUntilEndOfBankSpecific;
          if (handler != null)
          {
             handler(this, (tResultFlag)enResultFlag, (tExtendedResultFlagMask)ubExtendedResultFlag, managedList);
          }
      }
      #endregion

      /// <summary>
      /// signature: ASyncReadDataUntilEndOfBankAny
      /// </summary>
      public unsafe tReaderErrorCode ASyncReadDataUntilEndOfBankAny(System.UInt32 udwPassword, 
          tTagMemoryBank enTagMemoryBank, System.UInt32 udwWordPointer, System.Byte ubCount)
      {
               tReaderErrorCode rv ;

          CPort *pPort = m_pPort;
          if (pPort != null)
          {
             // Same parameters as the synchronous Any variant. Only the native entry point
             // differs.
             if (pPort->ASyncReadDataUntilEndOfBankAny(udwPassword, (global::tTagMemoryBank)enTagMemoryBank, udwWordPointer, ubCount))
                rv = tReaderErrorCode.REC_CommunicationError;
             else
                rv = tReaderErrorCode.REC_NoError;
          }
          else
             rv = tReaderErrorCode.REC_NotInitialized;

          System.GC.KeepAlive(this);
          return rv;
      }

      #region ResultHandlerASyncReadDataUntilEndOfBankAny delegate stuff
      /// <summary>
      /// The synchronous-side handler receives the result flag with a start/stop/heartbeat flag and
      /// no tag data.
      /// </summary>
      public delegate void tDelegateResultHandlerASyncReadDataUntilEndOfBankAnySync(CRRU4 sender, tResultFlag enResultFlag, tStartStopHeartbeatFlag enStartStopHeartbeatFlag);


      /// <summary>
      /// Both handlers are set together, and this is the only setter for them. Passing null for one
      /// turns off only that delivery and still replaces the other handler.
      /// </summary>
      public void SetResultHandlerASyncReadDataUntilEndOfBankAny(tDelegateResultHandlerASyncReadDataUntilEndOfBankAnySync pResultHandlerASyncReadDataUntilEndOfBankAnySync, 
         tDelegateResultHandlerASyncReadDataUntilEndOfBankAnyASync pResultHandlerASyncReadDataUntilEndOfBankAnyASync)
      {
         m_pResultHandlerASyncReadDataUntilEndOfBankAnySync = pResultHandlerASyncReadDataUntilEndOfBankAnySync;
         m_pResultHandlerASyncReadDataUntilEndOfBankAnyASync = pResultHandlerASyncReadDataUntilEndOfBankAnyASync;
      }

      private unsafe void ResultHandlerASyncReadDataUntilEndOfBankAnySyncNative(global::tResultFlag enResultFlag, 
         global::tStartStopHeartbeatFlag enStartStopHeartbeatFlag, CPort* pPort, void* pTag)
      {
          // Read once into a local before the null check and the call.
          tDelegateResultHandlerASyncReadDataUntilEndOfBankAnySync handler = m_pResultHandlerASyncReadDataUntilEndOfBankAnySync;
          if (handler != null)
          {
             handler(this, (tResultFlag)enResultFlag, (tStartStopHeartbeatFlag)enStartStopHeartbeatFlag);
          }
      }

      /// <summary>
      /// Asynchronous reports carry a coming/going flag instead of a result flag, plus the extended
      /// flag and an EPC list.
      /// </summary>
      private unsafe void ResultHandlerASyncReadDataUntilEndOfBankAnyASyncNative(global::tComingGoingFlag enComingGoingFlag, 
         System.Byte ubExtendedResultFlag, stEPCListEntry * pstEPCList, CPort* pPort, void* pTag)
      {
          tDelegateResultHandlerASyncReadDataUntilEndOfBankAnyASync handler;

          // The list is converted before the handler check, as in the other EPC-list callbacks.
          tEPCListEntry[] managedList = MakeManagedArrayOfList(pstEPCList);

          handler = m_pResultHandlerASyncReadDataUntilEndOfBankAnyASync;
          if (handler != null)
          {
             // tComingGoingFlag and the extended flag are cast by value. The managed EPC array is
             // passed to the handler.
             handler(this, (tComingGoingFlag)enComingGoingFlag, (tExtendedResultFlagMask)ubExtendedResultFlag, managedList);
          }
      }
      #endregion

      #region ResultHandlerMessage delegate stuff
      public void SetResultHandlerMessage(tDelegateResultHandlerMessage pResultHandlerMessage)
      {
         // Stores the message handler. A null value drops later reader messages.
         m_pResultHandlerMessage = pResultHandlerMessage;
      }

      private unsafe void ResultHandlerMessageNative(System.UInt32 udwTimestamp, System.Byte ubMessageType, 
         global::tErrorMessageId enErrorMessageId, global::tComingGoingFlag enComingGoingFlag, CPort* pPort, void* pTag)
      {
          tDelegateResultHandlerMessage handler = m_pResultHandlerMessage;
          if (handler != null)
          {
             // udwTimestamp and ubMessageType are passed on unchanged; only the two enums are
             // cast.
             handler(this, udwTimestamp, ubMessageType, (tErrorMessageId)enErrorMessageId, (tComingGoingFlag)enComingGoingFlag);
          }
      }
      #endregion

      #region ResultHandlerInternalError delegate stuff
      public void SetResultHandlerInternalError(tDelegateResultHandlerInternalError pResultHandlerInternalError)
      {
         // This handler also receives port-closed notifications, as the callback below shows.
         m_pResultHandlerInternalError = pResultHandlerInternalError;
      }

      /// <summary>
      /// A port-closed notification is passed to the internal-error handler, and always as
      /// IE_CommunicationError, since the callback carries no error detail of its own.
      /// </summary>
      private unsafe void ResultHandlerPortClosedNative(CPort* pPort, void* pTag)
      {
          tDelegateResultHandlerInternalError handler = m_pResultHandlerInternalError;
          if (handler != null)
          {
             handler(this, tInternalError.IE_CommunicationError);
          }
      }
      #endregion
   }
}
