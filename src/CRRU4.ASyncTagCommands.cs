/*
 * Sends tag commands to a native reader port and passes the replies back to managed delegates.
 * Each command method checks that m_pPort exists and copies any managed array into a malloc'd
 * native buffer. It then calls the matching port method, turns that method's boolean result into a
 * tReaderErrorCode and frees the buffer. Each SetResultHandler method stores a sync and an async
 * delegate in fields. The private Native handlers read those fields when a reply arrives, convert
 * the native enums and the EPC list, and call the stored delegate. A reply that arrives while its
 * field is null is dropped.
 */
using System;
using System.Runtime.InteropServices;

namespace RRU4DotNet
{
	public partial class CRRU4 : IDisposable
	{

		/// <summary>
		/// Sends the raw EPC command and reports only whether it could be sent: REC_NotInitialized
		/// when there is no port, REC_CommunicationError when the port call returns true, and
		/// REC_NoError otherwise. The tag results arrive later through the two Native handlers
		/// below.
		/// </summary>
		public unsafe tReaderErrorCode ASyncGetRawEPCs()
		{
		  tReaderErrorCode enReaderErrorCode;
		  // m_pPort is a native pointer, so it is checked before it is dereferenced. When it is
		  // null, no port call is made and the only result is REC_NotInitialized.
		  if (m_pPort != null)
		  {
			// The port methods return true on failure, which is the reverse of a usual success
			// flag: true gives REC_CommunicationError and false gives REC_NoError.
			if (m_pPort->ASyncGetRawEPCs())
			{
			  enReaderErrorCode = tReaderErrorCode.REC_CommunicationError;
			}
			else
			{
			  enReaderErrorCode = tReaderErrorCode.REC_NoError;
			}
		  }
		  else
		  {
					enReaderErrorCode = tReaderErrorCode.REC_NotInitialized;
		  }
		  // GC.KeepAlive keeps this object reachable until the native call has returned, so the
		  // object cannot be collected while code is still running through m_pPort.
		  System.GC.KeepAlive(this);
		  return enReaderErrorCode;
		}

		//! Typedef to ASyncGetRawEPCs sync callback

		//! Typedef to ASyncGetRawEPCs async callback

		//!< Sets Result Handler for ASyncGetRawEPCs.
		public void SetResultHandlerASyncGetRawEPCs(tDelegateResultHandlerASyncGetRawEPCsSync pResultHandlerASyncGetRawEPCsSync, tDelegateResultHandlerASyncGetRawEPCsASync pResultHandlerASyncGetRawEPCsASync)
		{
		  // Both handler fields are replaced together. Passing null for either one makes the
		  // matching Native handler drop that kind of reply, because the fields are read only when
		  // a reply arrives, not when the command is sent.
		  m_pResultHandlerASyncGetRawEPCsSync = pResultHandlerASyncGetRawEPCsSync;
		  m_pResultHandlerASyncGetRawEPCsASync = pResultHandlerASyncGetRawEPCsASync;
		}

		//!< Rx handler for sync command ASyncGetRawEPCs
		private unsafe void ResultHandlerASyncGetRawEPCsSyncNative([In()]global::tResultFlag enResultFlag, [In()]global::tStartStopHeartbeatFlag enStartStopHeartbeatFlag, [In()]CPort* pPort, [In()]void* pTag)
		{
		  tDelegateResultHandlerASyncGetRawEPCsSync pResultHandlerASyncGetRawEPCsSync;
		  // The field is copied into a local before the null check. A concurrent SetResultHandler
		  // call that clears the field between the check and the call therefore cannot cause a
		  // call through null.
		  pResultHandlerASyncGetRawEPCsSync = m_pResultHandlerASyncGetRawEPCsSync;
		  if ((pResultHandlerASyncGetRawEPCsSync != null))
		  {
			// Call the user's handler
			pResultHandlerASyncGetRawEPCsSync(this, ((tResultFlag)(enResultFlag)), ((tStartStopHeartbeatFlag)(enStartStopHeartbeatFlag)));
		  }
		}

		//!< Rx handler for async command ASyncGetRawEPCs
		private unsafe void ResultHandlerASyncGetRawEPCsASyncNative([In()]byte ubExtendedResultFlag, [In()]stEPCListEntry* pstEPCList, [In()]CPort* pPort, [In()]void* pTag)
		{
		  tEPCListEntry[] EPCListEntryArray;
		  tDelegateResultHandlerASyncGetRawEPCsASync pResultHandlerASyncGetRawEPCsASync;
		  // The native EPC list is converted into a managed array before the handler is looked up,
		  // so the conversion also runs when no handler is set. pPort and pTag are not used.
		  EPCListEntryArray = MakeManagedArrayOfList(pstEPCList);
		  // Unlike the other async handlers here, this one receives no coming/going flag. Only the
		  // extended result byte, cast to tExtendedResultFlagMask, and the converted list are
		  // passed on.
		  pResultHandlerASyncGetRawEPCsASync = m_pResultHandlerASyncGetRawEPCsASync;
		  if ((pResultHandlerASyncGetRawEPCsASync != null))
		  {
			// Call the user's handler
			pResultHandlerASyncGetRawEPCsASync(this, ((tExtendedResultFlagMask)(ubExtendedResultFlag)), EPCListEntryArray);
		  }
		}

		/// <summary>
		/// Uses the same send-and-map steps as ASyncGetRawEPCs and takes no arguments. Its async
		/// replies also carry a coming/going flag, which is forwarded to the handler.
		/// </summary>
		public unsafe tReaderErrorCode ASyncGetEPCs()
		{
		  tReaderErrorCode enReaderErrorCode;
		  if (m_pPort != null)
		  {
			// A true return means the command could not be sent; no reply should then be expected
			// from this call.
			if (m_pPort->ASyncGetEPCs())
			{
			  enReaderErrorCode = tReaderErrorCode.REC_CommunicationError;
			}
			else
			{
			  enReaderErrorCode = tReaderErrorCode.REC_NoError;
			}
		  }
		  else
		  {
					enReaderErrorCode = tReaderErrorCode.REC_NotInitialized;
		  }
		  // Keeps this object alive across the native call, as in the other command methods.
		  System.GC.KeepAlive(this);
		  return enReaderErrorCode;
		}

		//! Typedef to ASyncGetEPCs sync callback

		//! Typedef to ASyncGetEPCs async callback

		//!< Sets Result Handler for ASyncGetEPCs.
		public void SetResultHandlerASyncGetEPCs(tDelegateResultHandlerASyncGetEPCsSync pResultHandlerASyncGetEPCsSync, tDelegateResultHandlerASyncGetEPCsASync pResultHandlerASyncGetEPCsASync)
		{
		  // Replaces both delegates. Null disables delivery of that kind of reply without touching
		  // the other.
		  m_pResultHandlerASyncGetEPCsSync = pResultHandlerASyncGetEPCsSync;
		  m_pResultHandlerASyncGetEPCsASync = pResultHandlerASyncGetEPCsASync;
		}

		//!< Rx handler for sync command ASyncGetEPCs
		private unsafe void ResultHandlerASyncGetEPCsSyncNative([In()]global::tResultFlag enResultFlag, [In()]global::tStartStopHeartbeatFlag enStartStopHeartbeatFlag, [In()]CPort* pPort, [In()]void* pTag)
		{
		  tDelegateResultHandlerASyncGetEPCsSync pResultHandlerASyncGetEPCsSync;
		  // The local copy keeps the null check and the call on the same delegate, even if the
		  // field changes in between.
		  pResultHandlerASyncGetEPCsSync = m_pResultHandlerASyncGetEPCsSync;
		  if ((pResultHandlerASyncGetEPCsSync != null))
		  {
			// Call the user's handler
			pResultHandlerASyncGetEPCsSync(this, ((tResultFlag)(enResultFlag)), ((tStartStopHeartbeatFlag)(enStartStopHeartbeatFlag)));
		  }
		}

		//!< Rx handler for async command ASyncGetEPCs
		private unsafe void ResultHandlerASyncGetEPCsASyncNative([In()]global::tComingGoingFlag enComingGoingFlag, [In()]byte ubExtendedResultFlag, [In()]stEPCListEntry* pstEPCList, [In()]CPort* pPort, [In()]void* pTag)
		{
		  tEPCListEntry[] EPCListEntryArray;
		  tDelegateResultHandlerASyncGetEPCsASync pResultHandlerASyncGetEPCsASync;
		  // The list is converted first and then handed to whatever delegate the field holds at
		  // that moment.
		  EPCListEntryArray = MakeManagedArrayOfList(pstEPCList);
		  pResultHandlerASyncGetEPCsASync = m_pResultHandlerASyncGetEPCsASync;
		  // The native enums are converted by plain value casts to the managed enums of the same
		  // name. C# enum casts do not validate, so a native value with no matching managed member
		  // is passed on unchanged as a number.
		  if ((pResultHandlerASyncGetEPCsASync != null))
		  {
			// Call the user's handler
			pResultHandlerASyncGetEPCsASync(this, ((tComingGoingFlag)(enComingGoingFlag)), ((tExtendedResultFlagMask)(ubExtendedResultFlag)), EPCListEntryArray);
		  }
		}

		/// <summary>
		/// Passes the password, memory bank, word pointer and word count to the port unchanged.
		/// ubCount is already a byte, so no range check or buffer is needed here. The bank enum is
		/// cast to the native type by value.
		/// </summary>
		public unsafe tReaderErrorCode ASyncReadDataAny(uint udwPassword, tTagMemoryBank enTagMemoryBank, uint udwWordPointer, byte ubCount)
		{
		  tReaderErrorCode enReaderErrorCode;
		  if (m_pPort != null)
		  {
			// true from the port maps to REC_CommunicationError, and false to REC_NoError.
			if (m_pPort->ASyncReadDataAny(udwPassword, ((global::tTagMemoryBank)(enTagMemoryBank)), udwWordPointer, ubCount))
			{
			  enReaderErrorCode = tReaderErrorCode.REC_CommunicationError;
			}
			else
			{
			  enReaderErrorCode = tReaderErrorCode.REC_NoError;
			}
		  }
		  else
		  {
					enReaderErrorCode = tReaderErrorCode.REC_NotInitialized;
		  }
		  // Keeps this object reachable until the port call is finished.
		  System.GC.KeepAlive(this);
		  return enReaderErrorCode;
		}

		//! Typedef to ASyncReadDataAny sync callback

		//! Typedef to ASyncReadDataAny async callback

		//!< Sets Result Handler for ASyncReadDataAny.
		public void SetResultHandlerASyncReadDataAny(tDelegateResultHandlerASyncReadDataAnySync pResultHandlerASyncReadDataAnySync, tDelegateResultHandlerASyncReadDataAnyASync pResultHandlerASyncReadDataAnyASync)
		{
		  // Stores the pair of delegates that the two ASyncReadDataAny Native handlers below look
		  // up.
		  m_pResultHandlerASyncReadDataAnySync = pResultHandlerASyncReadDataAnySync;
		  m_pResultHandlerASyncReadDataAnyASync = pResultHandlerASyncReadDataAnyASync;
		}

		//!< Rx handler for sync command ASyncReadDataAny
		private unsafe void ResultHandlerASyncReadDataAnySyncNative([In()]global::tResultFlag enResultFlag, [In()]global::tStartStopHeartbeatFlag enStartStopHeartbeatFlag, [In()]CPort* pPort, [In()]void* pTag)
		{
		  tDelegateResultHandlerASyncReadDataAnySync pResultHandlerASyncReadDataAnySync;
		  // Copies the delegate into a local so that one consistent value is checked and called.
		  pResultHandlerASyncReadDataAnySync = m_pResultHandlerASyncReadDataAnySync;
		  if ((pResultHandlerASyncReadDataAnySync != null))
		  {
			// Call the user's handler
			pResultHandlerASyncReadDataAnySync(this, ((tResultFlag)(enResultFlag)), ((tStartStopHeartbeatFlag)(enStartStopHeartbeatFlag)));
		  }
		}

		//!< Rx handler for async command ASyncReadDataAny
		private unsafe void ResultHandlerASyncReadDataAnyASyncNative([In()]global::tComingGoingFlag enComingGoingFlag, [In()]byte ubExtendedResultFlag, [In()]stEPCListEntry* pstEPCList, [In()]CPort* pPort, [In()]void* pTag)
		{
		  tEPCListEntry[] EPCListEntryArray;
		  tDelegateResultHandlerASyncReadDataAnyASync pResultHandlerASyncReadDataAnyASync;
		  // Besides the two flags, the converted list is the only data forwarded to the user for
		  // this command.
		  EPCListEntryArray = MakeManagedArrayOfList(pstEPCList);
		  pResultHandlerASyncReadDataAnyASync = m_pResultHandlerASyncReadDataAnyASync;
		  if ((pResultHandlerASyncReadDataAnyASync != null))
		  {
			// Call the user's handler
			pResultHandlerASyncReadDataAnyASync(this, ((tComingGoingFlag)(enComingGoingFlag)), ((tExtendedResultFlagMask)(ubExtendedResultFlag)), EPCListEntryArray);
		  }
		}

		/// <summary>
		/// Starts the reads given on every tag in the field; each read's result stands in the tag's
		/// multi-read results. Null counts as an empty array, and at most 255 reads are accepted.
		/// </summary>
		public unsafe tReaderErrorCode ASyncMultiReadDataAny(uint udwPassword, tMultiReadDataCall[] rgstMultiReadDataCall)
		{
		  int nCount;
		  stMultiReadDataCall* pstMultiReadDataCall;
		  tReaderErrorCode enReaderErrorCode;
		  if (m_pPort != null)
		  {
			enReaderErrorCode = tReaderErrorCode.REC_NoError;
			// MakeNativeMultiReadDataCalls builds the native call array, returns the element count
			// through nCount and may change enReaderErrorCode by reference. The code is set to
			// REC_NoError first so that any change made by the conversion can be detected on the
			// next line.
			pstMultiReadDataCall = MakeNativeMultiReadDataCalls(rgstMultiReadDataCall, out nCount, ref enReaderErrorCode);
			// The port is called only if the conversion left the code at REC_NoError; otherwise
			// the conversion's code is returned. nCount is narrowed to a byte for the call, so the
			// 255 limit keeps it from wrapping (256 would become 0).
			if (tReaderErrorCode.REC_NoError == enReaderErrorCode)
			{
			  // Call C++ wrapper
			  if (m_pPort->ASyncMultiReadDataAny(udwPassword, ((byte)(nCount)), pstMultiReadDataCall))
			  {
				enReaderErrorCode = tReaderErrorCode.REC_CommunicationError;
			  }
			  else
			  {
				enReaderErrorCode = tReaderErrorCode.REC_NoError;
			  }
			}
			// Free read buffer
			Module1.free(pstMultiReadDataCall);
		  }
		  else
		  {
					// Without a port, no conversion or allocation takes place.
					enReaderErrorCode = tReaderErrorCode.REC_NotInitialized;
		  }
		  // Keeps this object reachable until the native work above has ended.
		  System.GC.KeepAlive(this);
		  return enReaderErrorCode;
		}

		//! Typedef to ASyncMultiReadDataAny sync callback

		//! Typedef to ASyncMultiReadDataAny async callback

		//!< Sets Result Handler for ASyncMultiReadDataAny.
		public void SetResultHandlerASyncMultiReadDataAny(tDelegateResultHandlerASyncMultiReadDataAnySync pResultHandlerASyncMultiReadDataAnySync, tDelegateResultHandlerASyncMultiReadDataAnyASync pResultHandlerASyncMultiReadDataAnyASync)
		{
		  // Stores the sync and async delegates for the multi-read command.
		  m_pResultHandlerASyncMultiReadDataAnySync = pResultHandlerASyncMultiReadDataAnySync;
		  m_pResultHandlerASyncMultiReadDataAnyASync = pResultHandlerASyncMultiReadDataAnyASync;
		}

		//!< Rx handler for sync command ASyncMultiReadDataAny
		private unsafe void ResultHandlerASyncMultiReadDataAnySyncNative([In()]global::tResultFlag enResultFlag, [In()]global::tStartStopHeartbeatFlag enStartStopHeartbeatFlag, [In()]CPort* pPort, [In()]void* pTag)
		{
		  tDelegateResultHandlerASyncMultiReadDataAnySync pResultHandlerASyncMultiReadDataAnySync;
		  // Local copy of the sync delegate so that the check and the call use the same value.
		  pResultHandlerASyncMultiReadDataAnySync = m_pResultHandlerASyncMultiReadDataAnySync;
		  if ((pResultHandlerASyncMultiReadDataAnySync != null))
		  {
			// Call the user's handler
			pResultHandlerASyncMultiReadDataAnySync(this, ((tResultFlag)(enResultFlag)), ((tStartStopHeartbeatFlag)(enStartStopHeartbeatFlag)));
		  }
		}

		//!< Rx handler for async command ASyncMultiReadDataAny
		private unsafe void ResultHandlerASyncMultiReadDataAnyASyncNative([In()]global::tComingGoingFlag enComingGoingFlag, [In()]byte ubExtendedResultFlag, [In()]stEPCListEntry* pstEPCList, [In()]CPort* pPort, [In()]void* pTag)
		{
		  tEPCListEntry[] EPCListEntryArray;
		  tDelegateResultHandlerASyncMultiReadDataAnyASync pResultHandlerASyncMultiReadDataAnyASync;
		  // The returned EPC list is converted before the delegate is checked.
		  EPCListEntryArray = MakeManagedArrayOfList(pstEPCList);
		  pResultHandlerASyncMultiReadDataAnyASync = m_pResultHandlerASyncMultiReadDataAnyASync;
		  if ((pResultHandlerASyncMultiReadDataAnyASync != null))
		  {
			// Call the user's handler
			pResultHandlerASyncMultiReadDataAnyASync(this, ((tComingGoingFlag)(enComingGoingFlag)), ((tExtendedResultFlagMask)(ubExtendedResultFlag)), EPCListEntryArray);
		  }
		}

		/// <summary>
		/// Uses the same pass-through pattern as ASyncReadDataAny, with the same argument types. No
		/// buffer is allocated and no range check is done.
		/// </summary>
		public unsafe tReaderErrorCode ASyncReadVarAny(uint udwPassword, tTagMemoryBank enTagMemoryBank, uint udwWordPointer, byte ubCount)
		{
			tReaderErrorCode enReaderErrorCode;
			if(m_pPort != null)
			{
				// true from the port means the command could not be sent.
				if (m_pPort->ASyncReadVarAny(udwPassword, ((global::tTagMemoryBank)(enTagMemoryBank)), udwWordPointer, ubCount))
				{
					enReaderErrorCode = tReaderErrorCode.REC_CommunicationError;
				}
			  else
				{
					enReaderErrorCode = tReaderErrorCode.REC_NoError;
				}
			}
			else 
			{
				enReaderErrorCode = tReaderErrorCode.REC_NotInitialized;
			}
			// Keeps this object reachable until after the native call.
			System.GC.KeepAlive(this);
			return (enReaderErrorCode);
		}

		// Typedef to ASyncReadVarAny sync callback

		// Typedef to ASyncReadVarAny async callback

		// Sets Result Handler for ASyncReadVarAny.
		public void SetResultHandlerASyncReadVarAny(tDelegateResultHandlerASyncReadVarAnySync pResultHandlerASyncReadVarAnySync, tDelegateResultHandlerASyncReadVarAnyASync pResultHandlerASyncReadVarAnyASync)
		{
			// Overwrites both ASyncReadVarAny delegates; null disables the matching reply path.
			m_pResultHandlerASyncReadVarAnySync = pResultHandlerASyncReadVarAnySync;
			m_pResultHandlerASyncReadVarAnyASync = pResultHandlerASyncReadVarAnyASync;
		}

		// Rx handler for sync command ASyncReadVarAny
		private unsafe void ResultHandlerASyncReadVarAnySyncNative([In()]global::tResultFlag enResultFlag, [In()]global::tStartStopHeartbeatFlag enStartStopHeartbeatFlag, [In()]CPort* pPort, [In()]void* pTag)
		{
			tDelegateResultHandlerASyncReadVarAnySync pResultHandlerASyncReadVarAnySync;
			// Reads the field once into a local before the check and the call.
			pResultHandlerASyncReadVarAnySync = m_pResultHandlerASyncReadVarAnySync;
			if ((pResultHandlerASyncReadVarAnySync != null))
			{
				// Call the user's handler
				pResultHandlerASyncReadVarAnySync(this, ((tResultFlag)(enResultFlag)), ((tStartStopHeartbeatFlag)(enStartStopHeartbeatFlag)));
			}
		}

		// Rx handler for async command ASyncReadVarAny
		private unsafe void ResultHandlerASyncReadVarAnyASyncNative([In()]global::tComingGoingFlag enComingGoingFlag, [In()]byte ubExtendedResultFlag, [In()]stEPCListEntry* pstEPCList, [In()]CPort* pPort, [In()]void* pTag)
		{
			tEPCListEntry[] EPCListEntryArray;
			tDelegateResultHandlerASyncReadVarAnyASync pResultHandlerASyncReadVarAnyASync;
			// Converts the native list, then forwards it with the casted flags if a delegate is
			// set.
			EPCListEntryArray = MakeManagedArrayOfList( pstEPCList );
			pResultHandlerASyncReadVarAnyASync = m_pResultHandlerASyncReadVarAnyASync;
			if ((pResultHandlerASyncReadVarAnyASync != null))
			{
				// Call the user's handler
				pResultHandlerASyncReadVarAnyASync(this, ((tComingGoingFlag)(enComingGoingFlag)), ((tExtendedResultFlagMask)(ubExtendedResultFlag)), EPCListEntryArray );
			}
		}

		/// <summary>
		/// Copies the word array into a native buffer and starts the write with that buffer and its
		/// word count. A null or empty array gives a count of 0 and a null buffer, which are still
		/// sent to the port. 1 to 255 words are copied. More than 255 words returns
		/// REC_WrongParameters without calling the port.
		/// </summary>
		public unsafe tReaderErrorCode ASyncWriteDataAny(uint udwPassword, tTagMemoryBank enTagMemoryBank, uint udwWordPointer, UInt16[] rguwData)
		{
		  int nCount;
		  // Starts as null, so the port call and the final free receive null when no words were
		  // given.
		  UInt16* puwData = null;
		  tReaderErrorCode enReaderErrorCode;
		  if (m_pPort != null)
		  {
			// Errors from the range check and the allocation are collected in this code, which is
			// checked before the port call.
			enReaderErrorCode = tReaderErrorCode.REC_NoError;
			// Regard null as empty array

			if (rguwData != null)
			{
			  nCount = rguwData.Length;
			}
			else
			{
			  nCount = 0;
			}

			// Perform range check

			if (nCount != 0)
			{
			  // 255 is the largest count that survives the later cast to byte; 256 words would
			  // wrap to a count of 0.
			  if (255 >= nCount)
			  {
				// The size is the word count times Marshal.SizeOf(UInt16), which is 2. For
				// example, 3 words allocate 6 bytes.
				puwData = (UInt16*)Module1.malloc((UInt32)(nCount * System.Runtime.InteropServices.Marshal.SizeOf(typeof(UInt16))));
				if ((puwData != null))
				{
				  // Marshal.Copy has no ushort[] overload. Casting through object lets the runtime
				  // treat the UInt16 array as short[] of the same size, so the words are copied
				  // bit for bit; for example, 0xFFFF arrives unchanged.
				  IntPtr pData = (IntPtr)puwData;
				  // Copy words to data area
				  System.Runtime.InteropServices.Marshal.Copy((short[])(object)rguwData, 0, pData, nCount);
				}
				else
				{
				  // A failed allocation skips the port call; the buffer pointer stays null for the
				  // free below.
				  enReaderErrorCode = tReaderErrorCode.REC_NoMemory;
				}
			  }
			  else
			  {
				// Arrays longer than 255 words are rejected before any allocation.
				enReaderErrorCode = tReaderErrorCode.REC_WrongParameters;
			  }
			}

			// The port runs only if both the range check and the allocation succeeded.
			if (tReaderErrorCode.REC_NoError == enReaderErrorCode)
			{
			  // Call C++ wrapper
			  if (m_pPort->ASyncWriteDataAny(udwPassword, ((global::tTagMemoryBank)(enTagMemoryBank)), udwWordPointer, ((byte)(nCount)), puwData))
			  {
				// The port's true result means the write command could not be sent.
				enReaderErrorCode = tReaderErrorCode.REC_CommunicationError;
			  }
			  else
			  {
				enReaderErrorCode = tReaderErrorCode.REC_NoError;
			  }
			}

			// Free word buffer
			Module1.free(puwData);
		  }
		  else
		  {
					enReaderErrorCode = tReaderErrorCode.REC_NotInitialized;
		  }
		  // Keeps this object reachable until the native call is over.
		  System.GC.KeepAlive(this);
		  return enReaderErrorCode;
		}

		//! Typedef to ASyncWriteDataAny sync callback

		//! Typedef to ASyncWriteDataAny async callback

		//!< Sets Result Handler for ASyncWriteDataAny.
		public void SetResultHandlerASyncWriteDataAny(tDelegateResultHandlerASyncWriteDataAnySync pResultHandlerASyncWriteDataAnySync, tDelegateResultHandlerASyncWriteDataAnyASync pResultHandlerASyncWriteDataAnyASync)
		{
		  // Stores the delegates that receive the results of the write command.
		  m_pResultHandlerASyncWriteDataAnySync = pResultHandlerASyncWriteDataAnySync;
		  m_pResultHandlerASyncWriteDataAnyASync = pResultHandlerASyncWriteDataAnyASync;
		}

		//!< Rx handler for sync command ASyncWriteDataAny
		private unsafe void ResultHandlerASyncWriteDataAnySyncNative([In()]global::tResultFlag enResultFlag, [In()]global::tStartStopHeartbeatFlag enStartStopHeartbeatFlag, [In()]CPort* pPort, [In()]void* pTag)
		{
		  tDelegateResultHandlerASyncWriteDataAnySync pResultHandlerASyncWriteDataAnySync;
		  // The local copy avoids reading the field twice.
		  pResultHandlerASyncWriteDataAnySync = m_pResultHandlerASyncWriteDataAnySync;
		  if ((pResultHandlerASyncWriteDataAnySync != null))
		  {
			// Call the user's handler
			pResultHandlerASyncWriteDataAnySync(this, ((tResultFlag)(enResultFlag)), ((tStartStopHeartbeatFlag)(enStartStopHeartbeatFlag)));
		  }
		}

		//!< Rx handler for async command ASyncWriteDataAny
		private unsafe void ResultHandlerASyncWriteDataAnyASyncNative([In()]global::tComingGoingFlag enComingGoingFlag, [In()]byte ubExtendedResultFlag, [In()]stEPCListEntry* pstEPCList, [In()]CPort* pPort, [In()]void* pTag)
		{
		  tEPCListEntry[] EPCListEntryArray;
		  tDelegateResultHandlerASyncWriteDataAnyASync pResultHandlerASyncWriteDataAnyASync;
		  // Converts the native EPC list into managed entries for the user's delegate.
		  EPCListEntryArray = MakeManagedArrayOfList(pstEPCList);
		  pResultHandlerASyncWriteDataAnyASync = m_pResultHandlerASyncWriteDataAnyASync;
		  if ((pResultHandlerASyncWriteDataAnyASync != null))
		  {
			// Call the user's handler
			pResultHandlerASyncWriteDataAnyASync(this, ((tComingGoingFlag)(enComingGoingFlag)), ((tExtendedResultFlagMask)(ubExtendedResultFlag)), EPCListEntryArray);
		  }
		}

		/// <summary>
		/// Copies a data array and a mask array into separate native buffers and starts a masked
		/// write. Each array is checked on its own (null counts as empty, limit 255 words), and
		/// then the two counts must be equal. Only one count, nDataCount, is sent to the port, and
		/// it applies to both buffers.
		/// </summary>
		public unsafe tReaderErrorCode ASyncWriteMaskedDataAny(uint udwPassword, tTagMemoryBank enTagMemoryBank, uint udwWordPointer, UInt16[] rguwData, UInt16[] rguwMask)
		{
		  int nDataCount;
		  int nMaskCount;
		  UInt16* puwData = null;
		  // Both pointers start as null, so any buffer that was never allocated reaches the port
		  // call and the free below as null.
		  UInt16* puwMask = null;
		  tReaderErrorCode enReaderErrorCode;
		  if (m_pPort != null)
		  {
			enReaderErrorCode = tReaderErrorCode.REC_NoError;
			// Regard null as empty array

			if (rguwData != null)
			{
			  nDataCount = rguwData.Length;
			}
			else
			{
			  nDataCount = 0;
			}
			puwMask = null;
			if (rguwMask != null)
			{
			  nMaskCount = rguwMask.Length;
			}
			else
			{
			  nMaskCount = 0;
			}

			// Perform range check

			if (nDataCount != 0)
			{
			  // Gives the data array the same 1 to 255 word rule as ASyncWriteDataAny, because the
			  // count is later narrowed to a byte.
			  if (255 >= nDataCount)
			  {
				// The allocation is sized as 2 bytes per word; for example, 4 words take 8 bytes.
				puwData = (UInt16*)Module1.malloc((UInt32)(nDataCount * System.Runtime.InteropServices.Marshal.SizeOf(typeof(UInt16))));
				if ((puwData != null))
				{
				  // The words are copied bit for bit through the short[] view of the UInt16 array.
				  IntPtr pData = (IntPtr)puwData;
				  // Copy words to data area
				  System.Runtime.InteropServices.Marshal.Copy((short[])(object)rguwData, 0, pData, nDataCount);
				}
				else
				{
				  enReaderErrorCode = tReaderErrorCode.REC_NoMemory;
				}
			  }
			  else
			  {
				enReaderErrorCode = tReaderErrorCode.REC_WrongParameters;
			  }
			}
			// The mask block runs even if the data step failed, and its code can replace the
			// earlier one. For example, a failed data allocation (REC_NoMemory) followed by a
			// 300-word mask returns REC_WrongParameters.
			if (nMaskCount != 0)
			{
			  if (255 >= nMaskCount)
			  {
				// The mask buffer is sized like the data buffer: word count times 2 bytes.
				puwMask = (UInt16*)Module1.malloc((UInt32)(nMaskCount * System.Runtime.InteropServices.Marshal.SizeOf(typeof(UInt16))));
				if ((puwMask != null))
				{
				  IntPtr pMask = (IntPtr)puwMask;
				  // Copy words to data area
				  System.Runtime.InteropServices.Marshal.Copy((short[])(object)rguwMask, 0, pMask, nMaskCount);
				}
				else
				{
				  // An allocation failure for the mask blocks the port call through the code check
				  // below.
				  enReaderErrorCode = tReaderErrorCode.REC_NoMemory;
				}
			  }
			  else
			  {
				// A mask longer than 255 words is rejected without any allocation.
				enReaderErrorCode = tReaderErrorCode.REC_WrongParameters;
			  }
			}

			// Check if parameters match
			if (nDataCount != nMaskCount)
			{
			  // A count mismatch replaces any earlier code. For example, 4 data words and 3 mask
			  // words return REC_WrongParameters even if both buffers were allocated; both are
			  // still freed below.
			  enReaderErrorCode = tReaderErrorCode.REC_WrongParameters;
			}
			else
			{
			  // With equal counts, the port is called only if no earlier step failed. Two empty
			  // arrays send a count of 0 with two null buffers.
			  if (tReaderErrorCode.REC_NoError == enReaderErrorCode)
			  {
				// Call C++ wrapper
				if (m_pPort->ASyncWriteMaskedDataAny(udwPassword, ((global::tTagMemoryBank)(enTagMemoryBank)), udwWordPointer, ((byte)(nDataCount)), puwData, puwMask))
				{
				  // true from the port means the masked write could not be sent.
				  enReaderErrorCode = tReaderErrorCode.REC_CommunicationError;
				}
				else
				{
				  enReaderErrorCode = tReaderErrorCode.REC_NoError;
				}
			  }
			}

			// Free word buffer
			Module1.free(puwData);
			// The mask buffer is freed separately from the data buffer, because either one may
			// have been allocated while the other step failed.
			Module1.free(puwMask);
		  }
		  else
		  {
					enReaderErrorCode = tReaderErrorCode.REC_NotInitialized;
		  }
		  // Keeps this object reachable until the native calls have ended.
		  System.GC.KeepAlive(this);
		  return enReaderErrorCode;
		}

		//! Typedef to ASyncWriteMaskedDataAny sync callback

		//! Typedef to ASyncWriteMaskedDataAny async callback

		//!< Sets Result Handler for ASyncWriteMaskedDataAny.
		public void SetResultHandlerASyncWriteMaskedDataAny(tDelegateResultHandlerASyncWriteMaskedDataAnySync pResultHandlerASyncWriteMaskedDataAnySync, tDelegateResultHandlerASyncWriteMaskedDataAnyASync pResultHandlerASyncWriteMaskedDataAnyASync)
		{
		  // Stores the delegates for the masked write replies.
		  m_pResultHandlerASyncWriteMaskedDataAnySync = pResultHandlerASyncWriteMaskedDataAnySync;
		  m_pResultHandlerASyncWriteMaskedDataAnyASync = pResultHandlerASyncWriteMaskedDataAnyASync;
		}

		//!< Rx handler for sync command ASyncWriteMaskedDataAny
		private unsafe void ResultHandlerASyncWriteMaskedDataAnySyncNative([In()]global::tResultFlag enResultFlag, [In()]global::tStartStopHeartbeatFlag enStartStopHeartbeatFlag, [In()]CPort* pPort, [In()]void* pTag)
		{
		  tDelegateResultHandlerASyncWriteMaskedDataAnySync pResultHandlerASyncWriteMaskedDataAnySync;
		  // Copies the field into a local before the check and the call.
		  pResultHandlerASyncWriteMaskedDataAnySync = m_pResultHandlerASyncWriteMaskedDataAnySync;
		  if ((pResultHandlerASyncWriteMaskedDataAnySync != null))
		  {
			// Call the user's handler
			pResultHandlerASyncWriteMaskedDataAnySync(this, ((tResultFlag)(enResultFlag)), ((tStartStopHeartbeatFlag)(enStartStopHeartbeatFlag)));
		  }
		}

		//!< Rx handler for async command ASyncWriteMaskedDataAny
		private unsafe void ResultHandlerASyncWriteMaskedDataAnyASyncNative([In()]global::tComingGoingFlag enComingGoingFlag, [In()]byte ubExtendedResultFlag, [In()]stEPCListEntry* pstEPCList, [In()]CPort* pPort, [In()]void* pTag)
		{
		  tEPCListEntry[] EPCListEntryArray;
		  tDelegateResultHandlerASyncWriteMaskedDataAnyASync pResultHandlerASyncWriteMaskedDataAnyASync;
		  // Builds the managed EPC array from the native list before looking up the delegate.
		  EPCListEntryArray = MakeManagedArrayOfList(pstEPCList);
		  pResultHandlerASyncWriteMaskedDataAnyASync = m_pResultHandlerASyncWriteMaskedDataAnyASync;
		  if ((pResultHandlerASyncWriteMaskedDataAnyASync != null))
		  {
			// Call the user's handler
			pResultHandlerASyncWriteMaskedDataAnyASync(this, ((tComingGoingFlag)(enComingGoingFlag)), ((tExtendedResultFlagMask)(ubExtendedResultFlag)), EPCListEntryArray);
		  }
		}

		/// <summary>
		/// Passes the password, bank, word pointer and byte count straight to the port. No buffer
		/// is needed, and ubCount cannot exceed 255 because of its type.
		/// </summary>
		public unsafe tReaderErrorCode ASyncBlockEraseAny(uint udwPassword, tTagMemoryBank enTagMemoryBank, uint udwWordPointer, byte ubCount)
		{
			tReaderErrorCode enReaderErrorCode;
		  if (m_pPort != null)
		  {
			// true from the port maps to REC_CommunicationError.
			if (m_pPort->ASyncBlockEraseAny(udwPassword, ((global::tTagMemoryBank)(enTagMemoryBank)), udwWordPointer, ubCount))
			{
			  enReaderErrorCode = tReaderErrorCode.REC_CommunicationError;
			}
			else
			{
					enReaderErrorCode = tReaderErrorCode.REC_NoError;
			}
		  }
		  else
		  {
					enReaderErrorCode = tReaderErrorCode.REC_NotInitialized;
		  }
		  // Keeps this object reachable until after the port call.
		  System.GC.KeepAlive(this);
		  return enReaderErrorCode;
		}

		//! Typedef to ASyncBlockEraseAny sync callback

		//! Typedef to ASyncBlockEraseAny async callback

		//!< Sets Result Handler for ASyncBlockEraseAny.
		public void SetResultHandlerASyncBlockEraseAny(tDelegateResultHandlerASyncBlockEraseAnySync pResultHandlerASyncBlockEraseAnySync, tDelegateResultHandlerASyncBlockEraseAnyASync pResultHandlerASyncBlockEraseAnyASync)
		{
		  // Replaces both ASyncBlockEraseAny delegates.
		  m_pResultHandlerASyncBlockEraseAnySync = pResultHandlerASyncBlockEraseAnySync;
		  m_pResultHandlerASyncBlockEraseAnyASync = pResultHandlerASyncBlockEraseAnyASync;
		}

		//!< Rx handler for sync command ASyncBlockEraseAny
		private unsafe void ResultHandlerASyncBlockEraseAnySyncNative([In()]global::tResultFlag enResultFlag, [In()]global::tStartStopHeartbeatFlag enStartStopHeartbeatFlag, [In()]CPort* pPort, [In()]void* pTag)
		{
		  tDelegateResultHandlerASyncBlockEraseAnySync pResultHandlerASyncBlockEraseAnySync;
		  // One read of the field into a local keeps the null check and the call consistent.
		  pResultHandlerASyncBlockEraseAnySync = m_pResultHandlerASyncBlockEraseAnySync;
		  if ((pResultHandlerASyncBlockEraseAnySync != null))
		  {
			// Call the user's handler
			pResultHandlerASyncBlockEraseAnySync(this, ((tResultFlag)(enResultFlag)), ((tStartStopHeartbeatFlag)(enStartStopHeartbeatFlag)));
		  }
		}

		//!< Rx handler for async command ASyncBlockEraseAny
		private unsafe void ResultHandlerASyncBlockEraseAnyASyncNative([In()]global::tComingGoingFlag enComingGoingFlag, [In()]byte ubExtendedResultFlag, [In()]stEPCListEntry* pstEPCList, [In()]CPort* pPort, [In()]void* pTag)
		{
		  tEPCListEntry[] EPCListEntryArray;
		  tDelegateResultHandlerASyncBlockEraseAnyASync pResultHandlerASyncBlockEraseAnyASync;
		  // Converts the reply list into managed entries before the delegate call.
		  EPCListEntryArray = MakeManagedArrayOfList(pstEPCList);
		  pResultHandlerASyncBlockEraseAnyASync = m_pResultHandlerASyncBlockEraseAnyASync;
		  if ((pResultHandlerASyncBlockEraseAnyASync != null))
		  {
			// Call the user's handler
			pResultHandlerASyncBlockEraseAnyASync(this, ((tComingGoingFlag)(enComingGoingFlag)), ((tExtendedResultFlagMask)(ubExtendedResultFlag)), EPCListEntryArray);
		  }
		}

		/// <summary>
		/// Sends the password and the 32-bit lock payload unchanged. No checks are made beyond the
		/// presence of a port.
		/// </summary>
		public unsafe tReaderErrorCode ASyncLockAny(uint udwPassword, uint udwPayload)
		{
			tReaderErrorCode enReaderErrorCode;
		  if (m_pPort != null)
		  {
			// A true return means the lock command could not be sent.
			if (m_pPort->ASyncLockAny(udwPassword, udwPayload))
			{
			  enReaderErrorCode = tReaderErrorCode.REC_CommunicationError;
			}
			else
			{
			  enReaderErrorCode = tReaderErrorCode.REC_NoError;
			}
		  }
		  else
		  {
					enReaderErrorCode = tReaderErrorCode.REC_NotInitialized;
		  }
		  // Keeps this object reachable until after the port call.
		  System.GC.KeepAlive(this);
		  return enReaderErrorCode;
		}

		//! Typedef to ASyncLockAny sync callback

		//! Typedef to ASyncLockAny async callback

		//!< Sets Result Handler for ASyncLockAny.
		public void SetResultHandlerASyncLockAny(tDelegateResultHandlerASyncLockAnySync pResultHandlerASyncLockAnySync, tDelegateResultHandlerASyncLockAnyASync pResultHandlerASyncLockAnyASync)
		{
		  // Stores the lock result delegates; null disables the matching reply path.
		  m_pResultHandlerASyncLockAnySync = pResultHandlerASyncLockAnySync;
		  m_pResultHandlerASyncLockAnyASync = pResultHandlerASyncLockAnyASync;
		}

		//!< Rx handler for sync command ASyncLockAny
		private unsafe void ResultHandlerASyncLockAnySyncNative([In()]global::tResultFlag enResultFlag, [In()]global::tStartStopHeartbeatFlag enStartStopHeartbeatFlag, [In()]CPort* pPort, [In()]void* pTag)
		{
		  tDelegateResultHandlerASyncLockAnySync pResultHandlerASyncLockAnySync;
		  // Reads the delegate once so that the check and the call use the same value.
		  pResultHandlerASyncLockAnySync = m_pResultHandlerASyncLockAnySync;
		  if ((pResultHandlerASyncLockAnySync != null))
		  {
			// Call the user's handler
			pResultHandlerASyncLockAnySync(this, ((tResultFlag)(enResultFlag)), ((tStartStopHeartbeatFlag)(enStartStopHeartbeatFlag)));
		  }
		}

		//!< Rx handler for async command ASyncLockAny
		private unsafe void ResultHandlerASyncLockAnyASyncNative([In()]global::tComingGoingFlag enComingGoingFlag, [In()]byte ubExtendedResultFlag, [In()]stEPCListEntry* pstEPCList, [In()]CPort* pPort, [In()]void* pTag)
		{
		  tEPCListEntry[] EPCListEntryArray;
		  tDelegateResultHandlerASyncLockAnyASync pResultHandlerASyncLockAnyASync;
		  // The list is converted even if no async delegate is set.
		  EPCListEntryArray = MakeManagedArrayOfList(pstEPCList);
		  pResultHandlerASyncLockAnyASync = m_pResultHandlerASyncLockAnyASync;
		  if ((pResultHandlerASyncLockAnyASync != null))
		  {
			// Call the user's handler
			pResultHandlerASyncLockAnyASync(this, ((tComingGoingFlag)(enComingGoingFlag)), ((tExtendedResultFlagMask)(ubExtendedResultFlag)), EPCListEntryArray);
		  }
		}

		/// <summary>
		/// Passes the password and ubRecommissioningBits to the port unchanged. The byte is not
		/// validated here.
		/// </summary>
		public unsafe tReaderErrorCode ASyncKillAny(uint udwPassword, byte ubRecommissioningBits)
		{
			tReaderErrorCode enReaderErrorCode;
		  if (m_pPort != null)
		  {
			// The port's true result maps to REC_CommunicationError.
			if (m_pPort->ASyncKillAny(udwPassword, ubRecommissioningBits))
			{
			  enReaderErrorCode = tReaderErrorCode.REC_CommunicationError;
			}
			else
			{
			  enReaderErrorCode = tReaderErrorCode.REC_NoError;
			}
		  }
		  else
		  {
					enReaderErrorCode = tReaderErrorCode.REC_NotInitialized;
		  }
		  // Keeps this object alive until the native call has returned.
		  System.GC.KeepAlive(this);
		  return enReaderErrorCode;
		}

		//! Typedef to ASyncKillAny sync callback

		//! Typedef to ASyncKillAny async callback

		//!< Sets Result Handler for ASyncKillAny.
		public void SetResultHandlerASyncKillAny(tDelegateResultHandlerASyncKillAnySync pResultHandlerASyncKillAnySync, tDelegateResultHandlerASyncKillAnyASync pResultHandlerASyncKillAnyASync)
		{
		  // Stores the delegates for the kill replies.
		  m_pResultHandlerASyncKillAnySync = pResultHandlerASyncKillAnySync;
		  m_pResultHandlerASyncKillAnyASync = pResultHandlerASyncKillAnyASync;
		}

		//!< Rx handler for sync command ASyncKillAny
		private unsafe void ResultHandlerASyncKillAnySyncNative([In()]global::tResultFlag enResultFlag, [In()]global::tStartStopHeartbeatFlag enStartStopHeartbeatFlag, [In()]CPort* pPort, [In()]void* pTag)
		{
		  tDelegateResultHandlerASyncKillAnySync pResultHandlerASyncKillAnySync;
		  // Copies the field into a local first, as in the other sync handlers.
		  pResultHandlerASyncKillAnySync = m_pResultHandlerASyncKillAnySync;
		  if ((pResultHandlerASyncKillAnySync != null))
		  {
			// Call the user's handler
			pResultHandlerASyncKillAnySync(this, ((tResultFlag)(enResultFlag)), ((tStartStopHeartbeatFlag)(enStartStopHeartbeatFlag)));
		  }
		}

		//!< Rx handler for async command ASyncKillAny
		private unsafe void ResultHandlerASyncKillAnyASyncNative([In()]global::tComingGoingFlag enComingGoingFlag, [In()]byte ubExtendedResultFlag, [In()]stEPCListEntry* pstEPCList, [In()]CPort* pPort, [In()]void* pTag)
		{
		  tEPCListEntry[] EPCListEntryArray;
		  tDelegateResultHandlerASyncKillAnyASync pResultHandlerASyncKillAnyASync;
		  // Converts the native EPC list for the async delegate.
		  EPCListEntryArray = MakeManagedArrayOfList(pstEPCList);
		  pResultHandlerASyncKillAnyASync = m_pResultHandlerASyncKillAnyASync;
		  if ((pResultHandlerASyncKillAnyASync != null))
		  {
			// Call the user's handler
			pResultHandlerASyncKillAnyASync(this, ((tComingGoingFlag)(enComingGoingFlag)), ((tExtendedResultFlagMask)(ubExtendedResultFlag)), EPCListEntryArray);
		  }
		}

		/// <summary>
		/// Copies the mask words into a native buffer held in puwData and starts the permalock
		/// command with the mask word count. A null or empty mask sends a count of 0 and a null
		/// pointer. More than 255 words returns REC_WrongParameters.
		/// </summary>
		public unsafe tReaderErrorCode ASyncBlockPermalockAny(uint udwPassword, byte ubReadLock, tTagMemoryBank enTagMemoryBank, uint udwBlockPointer, UInt16[] rguwMask)
		{
		  int nMaskCount;
		  // Starts as null, so an empty mask reaches the port call and the free as a null pointer.
		  UInt16* puwData = null;
		  tReaderErrorCode enReaderErrorCode;
		  if (m_pPort != null)
		  {
			enReaderErrorCode = tReaderErrorCode.REC_NoError;
			// Regard null as empty array

			if (rguwMask != null)
			{
			  nMaskCount = rguwMask.Length;
			}
			else
			{
			  nMaskCount = 0;
			}

			// Perform range check
			if (nMaskCount != 0)
			{
			  // The limit is 255 because the mask count is narrowed to a byte in the port call.
			  if (255 >= nMaskCount)
			  {
				// The allocation is 2 bytes per mask word; for example, 2 words allocate 4 bytes.
				puwData = (UInt16*)Module1.malloc((UInt32)(nMaskCount * System.Runtime.InteropServices.Marshal.SizeOf(typeof(UInt16))));
				if ((puwData != null))
				{
				  // The mask words are copied bit for bit through a short[] view of the UInt16
				  // array.
				  IntPtr pData = (IntPtr)puwData;
				  // Copy words to data area
				  System.Runtime.InteropServices.Marshal.Copy((short[])(object)rguwMask, 0, pData, nMaskCount);
				}
				else
				{
				  enReaderErrorCode = tReaderErrorCode.REC_NoMemory;
				}
			  }
			  else
			  {
				enReaderErrorCode = tReaderErrorCode.REC_WrongParameters;
			  }
			}
			// The port is called only if no range or allocation error was recorded.
			if (tReaderErrorCode.REC_NoError == enReaderErrorCode)
			{
			  // Call C++ wrapper
			  if (m_pPort->ASyncBlockPermalockAny(udwPassword, ubReadLock, ((global::tTagMemoryBank)(enTagMemoryBank)), udwBlockPointer, ((byte)(nMaskCount)), puwData))
			  {
				// true from the port means the permalock command could not be sent.
				enReaderErrorCode = tReaderErrorCode.REC_CommunicationError;
			  }
			  else
			  {
				enReaderErrorCode = tReaderErrorCode.REC_NoError;
			  }
			}
			// Free word buffer
			Module1.free(puwData);
		  }
		  else
		  {
					// Without a port, nothing is allocated and REC_NotInitialized is returned.
					enReaderErrorCode = tReaderErrorCode.REC_NotInitialized;
		  }
		  System.GC.KeepAlive(this);
		  return enReaderErrorCode;
		}

		//! Typedef to ASyncBlockPermalockAny sync callback

		//! Typedef to ASyncBlockPermalockAny async callback

		//!< Sets Result Handler for ASyncBlockPermalockAny.
		public void SetResultHandlerASyncBlockPermalockAny(tDelegateResultHandlerASyncBlockPermalockAnySync pResultHandlerASyncBlockPermalockAnySync, tDelegateResultHandlerASyncBlockPermalockAnyASync pResultHandlerASyncBlockPermalockAnyASync)
		{
		  // Stores the delegates that receive the permalock replies.
		  m_pResultHandlerASyncBlockPermalockAnySync = pResultHandlerASyncBlockPermalockAnySync;
		  m_pResultHandlerASyncBlockPermalockAnyASync = pResultHandlerASyncBlockPermalockAnyASync;
		}

		//!< Rx handler for sync command ASyncBlockPermalockAny
		private unsafe void ResultHandlerASyncBlockPermalockAnySyncNative([In()]global::tResultFlag enResultFlag, [In()]global::tStartStopHeartbeatFlag enStartStopHeartbeatFlag, [In()]CPort* pPort, [In()]void* pTag)
		{
		  tDelegateResultHandlerASyncBlockPermalockAnySync pResultHandlerASyncBlockPermalockAnySync;
		  // Local copy of the sync delegate before the check and the call.
		  pResultHandlerASyncBlockPermalockAnySync = m_pResultHandlerASyncBlockPermalockAnySync;
		  if ((pResultHandlerASyncBlockPermalockAnySync != null))
		  {
			// Call the user's handler
			pResultHandlerASyncBlockPermalockAnySync(this, ((tResultFlag)(enResultFlag)), ((tStartStopHeartbeatFlag)(enStartStopHeartbeatFlag)));
		  }
		}

		//!< Rx handler for async command ASyncBlockPermalockAny
		private unsafe void ResultHandlerASyncBlockPermalockAnyASyncNative([In()]global::tComingGoingFlag enComingGoingFlag, [In()]byte ubExtendedResultFlag, [In()]stEPCListEntry* pstEPCList, [In()]CPort* pPort, [In()]void* pTag)
		{
		  tEPCListEntry[] EPCListEntryArray;
		  tDelegateResultHandlerASyncBlockPermalockAnyASync pResultHandlerASyncBlockPermalockAnyASync;
		  // Converts the native reply list into managed entries.
		  EPCListEntryArray = MakeManagedArrayOfList(pstEPCList);
		  pResultHandlerASyncBlockPermalockAnyASync = m_pResultHandlerASyncBlockPermalockAnyASync;
		  if ((pResultHandlerASyncBlockPermalockAnyASync != null))
		  {
			// Call the user's handler
			pResultHandlerASyncBlockPermalockAnyASync(this, ((tComingGoingFlag)(enComingGoingFlag)), ((tExtendedResultFlagMask)(ubExtendedResultFlag)), EPCListEntryArray);
		  }
		}

		/// <summary>
		/// Copies only as many message bytes as uwMessageBitLength needs, rounded up to whole
		/// bytes, and passes the bit length itself to the port. A longer array is cut to that size,
		/// and a shorter one is rejected.
		/// </summary>
		public unsafe tReaderErrorCode ASyncAuthenticateAny(uint udwPassword, byte ubCSI, UInt16 uwMessageBitLength, byte[] rgubMessage)
		{
		  int nMessageLength;
		  uint udwMessageLength;
		  byte* pubMessage = null;
		  tReaderErrorCode enReaderErrorCode;
		  if (m_pPort != null)
		  {
			enReaderErrorCode = tReaderErrorCode.REC_NoError;
			// Regard null as empty array

			if (rgubMessage != null)
			{
			  // A null message is treated like an empty array.
			  nMessageLength = rgubMessage.Length;
			}
			else
			{
			  nMessageLength = 0;
			}
			// Holds the array length at first; it is replaced by the required byte count below
			// when the array is not empty.
			udwMessageLength = (uint)(nMessageLength);

			// Perform range check
			if (nMessageLength != 0)
			{
			  // (bits + 7) >> 3 rounds the bit length up to whole bytes. For example, 20 bits need
			  // 3 bytes, so a 2-byte array returns REC_WrongParameters. The sum is computed as
			  // int, so 65535 bits gives 8192 bytes without overflow.
			  if (((uint)nMessageLength) >= ((uint)(((uwMessageBitLength + 7) >> 3))))
			  {
				// Trims the copy length to the bytes the bit length needs. For example, 20 bits
				// with a 5-byte array allocate and copy only the first 3 bytes.
				udwMessageLength = (uint)((uwMessageBitLength + 7) / 8);
				pubMessage = (byte*)Module1.malloc(udwMessageLength);
				if ((pubMessage != null))
				{
				  // Copies the needed leading bytes of the array into the native buffer.
				  IntPtr pMessage = (IntPtr)pubMessage;
				  // Copy bytes to data area
				  System.Runtime.InteropServices.Marshal.Copy(rgubMessage, 0, pMessage, (int)udwMessageLength);
				}
				else
				{
				  enReaderErrorCode = tReaderErrorCode.REC_NoMemory;
				}
			  }
			  else
			  {
				// The array is shorter than the bit length requires, so nothing is allocated.
				enReaderErrorCode = tReaderErrorCode.REC_WrongParameters;
			  }
			}
			// Check if parameters match
			if ((uwMessageBitLength != 0) && (udwMessageLength == 0))
			{
			  // This condition is met only when the array was null or empty but bits were
			  // requested; for example, 8 bits with no array returns REC_WrongParameters. An empty
			  // array with 0 bits passes this check and sends a null pointer.
			  enReaderErrorCode = tReaderErrorCode.REC_WrongParameters;
			}
			else
			{
			  // The port is called only if neither the length check nor the allocation failed.
			  if (tReaderErrorCode.REC_NoError == enReaderErrorCode)
			  {
				// Call C++ wrapper
				if (m_pPort->ASyncAuthenticateAny(udwPassword, ubCSI, uwMessageBitLength, pubMessage))
				{
				  // A true return means the authenticate command could not be sent.
				  enReaderErrorCode = tReaderErrorCode.REC_CommunicationError;
				}
				else
				{
				  enReaderErrorCode = tReaderErrorCode.REC_NoError;
				}
			  }
			}
			// Free message buffer
			Module1.free(pubMessage);
		  }
		  else
		  {
					// Without a port, nothing is allocated and REC_NotInitialized is returned.
					enReaderErrorCode = tReaderErrorCode.REC_NotInitialized;
		  }
		  System.GC.KeepAlive(this);
		  // The result reflects only whether the command was sent; tag responses arrive through
		  // the handlers below.
		  return enReaderErrorCode;
		}

		//! Typedef to ASyncAuthenticateAny sync callback

		//! Typedef to ASyncAuthenticateAny async callback

		//!< Sets Result Handler for ASyncAuthenticateAny.
		public void SetResultHandlerASyncAuthenticateAny(tDelegateResultHandlerASyncAuthenticateAnySync pResultHandlerASyncAuthenticateAnySync, tDelegateResultHandlerASyncAuthenticateAnyASync pResultHandlerASyncAuthenticateAnyASync)
		{
		  // Stores the delegates for the authenticate replies.
		  m_pResultHandlerASyncAuthenticateAnySync = pResultHandlerASyncAuthenticateAnySync;
		  m_pResultHandlerASyncAuthenticateAnyASync = pResultHandlerASyncAuthenticateAnyASync;
		}

		//!< Rx handler for sync command ASyncAuthenticateAny
		private unsafe void ResultHandlerASyncAuthenticateAnySyncNative([In()]global::tResultFlag enResultFlag, [In()]global::tStartStopHeartbeatFlag enStartStopHeartbeatFlag, [In()]CPort* pPort, [In()]void* pTag)
		{
		  tDelegateResultHandlerASyncAuthenticateAnySync pResultHandlerASyncAuthenticateAnySync;
		  // The local copy makes the null check and the call use the same delegate.
		  pResultHandlerASyncAuthenticateAnySync = m_pResultHandlerASyncAuthenticateAnySync;
		  if ((pResultHandlerASyncAuthenticateAnySync != null))
		  {
			// Call the user's handler
			pResultHandlerASyncAuthenticateAnySync(this, ((tResultFlag)(enResultFlag)), ((tStartStopHeartbeatFlag)(enStartStopHeartbeatFlag)));
		  }
		}

		//!< Rx handler for async command ASyncAuthenticateAny
		private unsafe void ResultHandlerASyncAuthenticateAnyASyncNative([In()]global::tComingGoingFlag enComingGoingFlag, [In()]byte ubExtendedResultFlag, [In()]stEPCListEntry* pstEPCList, [In()]CPort* pPort, [In()]void* pTag)
		{
		  tEPCListEntry[] EPCListEntryArray;
		  tDelegateResultHandlerASyncAuthenticateAnyASync pResultHandlerASyncAuthenticateAnyASync;
		  // Converts the native reply list before forwarding it with the casted flags.
		  EPCListEntryArray = MakeManagedArrayOfList(pstEPCList);
		  pResultHandlerASyncAuthenticateAnyASync = m_pResultHandlerASyncAuthenticateAnyASync;
		  if ((pResultHandlerASyncAuthenticateAnyASync != null))
		  {
			// Call the user's handler
			pResultHandlerASyncAuthenticateAnyASync(this, ((tComingGoingFlag)(enComingGoingFlag)), ((tExtendedResultFlagMask)(ubExtendedResultFlag)), EPCListEntryArray);
		  }
		}

	}
}
