/*
 * Wraps the native port's synchronous tag commands (inventory, read, multi-read, write, masked
 * write, block erase, lock, kill, block permalock and authenticate) and one GPIO command for
 * managed callers of CRRU4. Each command method checks m_pPort, copies any managed arrays or EPC
 * into buffers from Module1.malloc, calls the matching CPort method, hands those buffers to
 * Module1.free and maps the call's bool to a tReaderErrorCode. Each private ...Native method takes
 * a native result flag and stEPCListEntry list, turns the list into tEPCListEntry[] through
 * MakeManagedArrayOfList, and passes it to the delegate last stored by the matching
 * SetResultHandler method. Specific variants add the EPC of the single tag they address; Any
 * variants take no EPC.
 */
using System;
using System.Runtime.InteropServices;

namespace RRU4DotNet
{
	public partial class CRRU4 : IDisposable
	{
		/// <summary>
		/// Copies a native tag list, linked through pNext, into managed entries in list order.
		/// The native list stays owned by the driver. A null list gives an empty array.
		/// </summary>
		static unsafe tEPCListEntry[] MakeManagedArrayOfList(stEPCListEntry* pstEPCList)
		{
			// The first pass only counts nodes, so the managed array can be sized exactly. A null
			// head leaves nCount at 0 and yields an empty array. For example, three linked nodes
			// give nCount 3 and a three-entry array.
			int nCount = 0;
			for (stEPCListEntry* p = pstEPCList; p != null; p = p->pNext)
			{
				nCount++;
			}
			tEPCListEntry[] rgstEPCList = new tEPCListEntry[nCount];
			int i = 0;
			// The second pass walks the same list again and advances i together with p, so entry i
			// holds the i-th node and the managed order matches the native order.
			for (stEPCListEntry* p = pstEPCList; p != null; p = p->pNext, i++)
			{
				rgstEPCList[i].ubPort = p->ubPort;
				rgstEPCList[i].ubRSSI = p->ubRSSI;
				rgstEPCList[i].udwTimestamp = p->udwTimestamp;
				// PC and EPC words are each copied with their own word-length field. CopyWords
				// gives an empty array when the native pointer is null, whatever that length says.
				rgstEPCList[i].rguwPC = CopyWords(p->rguwPC, p->ubPCWordLength);
				// The EPC words are wrapped in a new CEPC, so every entry gets its own EPC object
				// even when two tags report the same EPC.
				rgstEPCList[i].pEPC = new CEPC(CopyWords(p->rguwEPC, p->ubEPCWordLength));
				rgstEPCList[i].enTagErrorCode = (tTagErrorCode)p->enTagErrorCode;
				rgstEPCList[i].uwReadCount = p->uwReadCount;
				rgstEPCList[i].ubCountWords = p->ubCountWords;
				rgstEPCList[i].ubMoreWords = p->ubMoreWords;
				// The data words use ubCountWords as their length. ubMoreWords is copied through
				// as a value and is not used as a length here.
				rgstEPCList[i].rguwData = CopyWords(p->puwData, p->ubCountWords);
				rgstEPCList[i].udwFrequency = p->udwFrequency;
				rgstEPCList[i].uwTagPhase = p->uwTagPhase;
				// udwMessageLength is taken from the native field even when pubGen2V2Message is
				// null, and in that case the byte array stays empty. So a null pointer with a
				// length of 5 gives udwMessageLength 5 and a zero-length rgubMessage.
				rgstEPCList[i].stGen2V2Message.udwMessageLength = p->udwGen2V2MessageLength;
				rgstEPCList[i].stGen2V2Message.rgubMessage = new byte[p->pubGen2V2Message != null ? p->udwGen2V2MessageLength : 0];
				// The copy runs only for a non-empty array, and that can happen only when the
				// native message pointer is non-null.
				if (rgstEPCList[i].stGen2V2Message.rgubMessage.Length != 0)
				{
					Marshal.Copy((IntPtr)p->pubGen2V2Message, rgstEPCList[i].stGen2V2Message.rgubMessage, 0, rgstEPCList[i].stGen2V2Message.rgubMessage.Length);
				}
				rgstEPCList[i].swRSSIdBmValue = p->swRSSIdBmValue;
				// SJ5511 data is built only when the native entry carries it. Otherwise the
				// managed field keeps its default.
				if (p->pstSJ5511Data != null)
				{
					tSJ5511Data pstSJ5511Data = new tSJ5511Data();
					// Both native fields become bools by testing for non-zero, so any value other
					// than 0 gives true.
					pstSJ5511Data.bExecutionStatus = p->pstSJ5511Data->bExecutionStatus != 0;
					pstSJ5511Data.bTransmissionCounter = p->pstSJ5511Data->bTransmissionCounter != 0;
					// The ciphertext array takes its size from ubCiphertextLength and is filled
					// byte by byte from the native fixed array.
					pstSJ5511Data.rgubCiphertext = new byte[p->pstSJ5511Data->ubCiphertextLength];
					for (int j = 0; j < pstSJ5511Data.rgubCiphertext.Length; j++)
					{
						pstSJ5511Data.rgubCiphertext[j] = p->pstSJ5511Data->rgubCiphertext[j];
					}
					rgstEPCList[i].pstSJ5511Data = pstSJ5511Data;
				}
				// The result count is used only when the native result pointer is set. A null
				// pointer gives an empty array even if ubMultiReadDataResultCount is non-zero.
				rgstEPCList[i].rgstMultiReadDataResult = new tMultiReadDataResult[p->pstMultiReadDataResult != null ? p->ubMultiReadDataResultCount : 0];
				for (int j = 0; j < rgstEPCList[i].rgstMultiReadDataResult.Length; j++)
				{
					rgstEPCList[i].rgstMultiReadDataResult[j].enTagErrorCode = (tTagErrorCode)p->pstMultiReadDataResult[j].enTagErrorCode;
					// Each multi-read result copies its data words using its own ubCountWords,
					// through the same null-safe CopyWords as the entry's data.
					rgstEPCList[i].rgstMultiReadDataResult[j].rguwData = CopyWords(p->pstMultiReadDataResult[j].puwData, p->pstMultiReadDataResult[j].ubCountWords);
				}
				rgstEPCList[i].ulwTimestampUTCMilliseconds = p->ulwTimestampUTCMilliseconds;
			}
			return rgstEPCList;
		}

		/// <summary>
		/// Copies nCount words from a native buffer into a new managed array. A null buffer gives
		/// an empty array whatever nCount is, so callers need not test the pointer first. For
		/// example, nCount 4 with a valid pointer copies words 0 to 3.
		/// </summary>
		static unsafe ushort[] CopyWords(ushort* puwWords, int nCount)
		{
			ushort[] rguwWords = new ushort[puwWords != null ? nCount : 0];
			for (int i = 0; i < rguwWords.Length; i++)
			{
				rguwWords[i] = puwWords[i];
			}
			return rguwWords;
		}

		/// <summary>
		/// Copies an array into native memory (null when the array is null or empty) for the caller
		/// to free, as the Any commands copy theirs: more than 255 items set REC_WrongParameters, a
		/// failed allocation REC_NoMemory; enRC is left as it is otherwise.
		/// </summary>
		static unsafe T* MakeNativeArray<T>(T[] rgItems, out int iCount, ref tReaderErrorCode enRC) where T : unmanaged
		{
			T* pItems = null;
			iCount = (null != rgItems) ? rgItems.Length : 0;
			// 255 is the largest count a byte can carry, and callers cast iCount to byte for the
			// port. With 256 items the cast would give 0, so this case returns a null pointer with
			// REC_WrongParameters. iCount still holds 256 on return.
			if (255 < iCount)
			{
				enRC = tReaderErrorCode.REC_WrongParameters;
			}
			else if (0 != iCount)
			{
				// The size is element size times count; for example, 3 ushort items ask for 6
				// bytes.
				pItems = (T*)Module1.malloc((uint)(sizeof(T) * iCount));
				if (null != pItems)
				{
					for (int i = 0; i < iCount; i++) { pItems[i] = rgItems[i]; }
				}
				else
				{
					// enRC is written only on failure, so several helper calls can share one enRC
					// and be tested once afterwards. A later failure overwrites an earlier one's
					// code.
					enRC = tReaderErrorCode.REC_NoMemory;
				}
			}
			return pItems;
		}

		/// <summary>
		/// Copies the EPC that chooses the tag of a Specific command into native memory; a null
		/// CEPC sets REC_WrongParameters.
		/// </summary>
		static unsafe ushort* MakeNativeEPC(CEPC pEPC, ref tReaderErrorCode enRC)
		{
			if (null == pEPC)
			{
				enRC = tReaderErrorCode.REC_WrongParameters;
				return null;
			}
			// The word count from MakeNativeArray is discarded because the Specific commands pass
			// pEPC.GetEPCWordLength() to the port instead. An EPC longer than 255 words still
			// fails inside MakeNativeArray.
			return MakeNativeArray(pEPC.GetEPC(), out _, ref enRC);
		}

		/// <summary>
		/// Converts each managed read call into the native struct field by field, casting the
		/// memory bank to the global enum by value. It then copies the result into native memory
		/// through MakeNativeArray, which sets iCount and applies the 255 limit and the NoMemory
		/// check. A null input stays null, giving iCount 0 and a null pointer without error.
		/// </summary>
		static unsafe stMultiReadDataCall* MakeNativeMultiReadDataCalls(tMultiReadDataCall[] rgstMultiReadDataCall, out int iCount, ref tReaderErrorCode enRC)
		{
			stMultiReadDataCall[] rgstCalls = null;

			if (null != rgstMultiReadDataCall)
			{
				rgstCalls = new stMultiReadDataCall[rgstMultiReadDataCall.Length];
				for (int i = 0; i < rgstCalls.Length; i++)
				{
					rgstCalls[i].enTagMemoryBank = (global::tTagMemoryBank)rgstMultiReadDataCall[i].enTagMemoryBank;
					rgstCalls[i].udwWordPointer = rgstMultiReadDataCall[i].udwWordPointer;
					rgstCalls[i].ubWordCount = rgstMultiReadDataCall[i].ubWordCount;
				}
			}
			return MakeNativeArray(rgstCalls, out iCount, ref enRC);
		}

		/// <summary>
		/// Copies the bytes a message of uwMessageBitLength bits takes into native memory (null when
		/// the message is null or empty), with the checks of SyncAuthenticateAny: an array shorter
		/// than the bits take, or bits without a message, set REC_WrongParameters.
		/// </summary>
		static unsafe byte* MakeNativeMessage(byte[] rgubMessage, ushort uwMessageBitLength, ref tReaderErrorCode enRC)
		{
			byte* pubMessage = null;
			// Bits are rounded up to whole bytes: 20 bits give (20 + 7) / 8 = 3 bytes, 16 bits
			// give 2, and 0 bits give 0.
			uint udwMessageByteLength = (uint)((uwMessageBitLength + 7) / 8);

			if ((null == rgubMessage) || (0 == rgubMessage.Length))
			{
				// A missing message with 0 bits is accepted and returns null. Bits without any
				// message bytes are rejected.
				if (0 != uwMessageBitLength)
				{
					enRC = tReaderErrorCode.REC_WrongParameters;
				}
			}
			else if ((uint)rgubMessage.Length < udwMessageByteLength)
			{
				// For example, 20 bits with a 2-byte array fail, since 2 < 3.
				enRC = tReaderErrorCode.REC_WrongParameters;
			}
			else
			{
				pubMessage = (byte*)Module1.malloc(udwMessageByteLength);
				if (null != pubMessage)
				{
					// Only the first udwMessageByteLength bytes are copied. A 5-byte array with 20
					// bits sends 3 bytes and ignores the rest.
					Marshal.Copy(rgubMessage, 0, (IntPtr)pubMessage, (int)udwMessageByteLength);
				}
				else
				{
					enRC = tReaderErrorCode.REC_NoMemory;
				}
			}
			return pubMessage;
		}


		/// <summary>
		/// Passes the four byte arguments straight to the port with no range checks of its own. A
		/// true return from CPort is mapped to REC_CommunicationError and false to REC_NoError, and
		/// a null m_pPort gives REC_NotInitialized without any call. Every command below follows
		/// this same mapping.
		/// </summary>
		public unsafe tReaderErrorCode GPIOAssignInputToActionlist(byte ubIOCard, byte ubInput, byte ubEdge, byte ubActionlist)
		{
			tReaderErrorCode enRC;

			if (null != this.m_pPort)
			{
				if (true == this.m_pPort->GPIOAssignInputToActionlist(ubIOCard, ubInput,
					ubEdge, ubActionlist))
				{
					enRC = tReaderErrorCode.REC_CommunicationError;
				}
				else
				{
					enRC = tReaderErrorCode.REC_NoError;
				}
			}
			else
			{
				enRC = tReaderErrorCode.REC_NotInitialized;
			}

			// Keeps this instance reachable up to this point, so the garbage collector cannot
			// reclaim it while the native call through m_pPort is still running. Each command
			// method ends the same way.
			GC.KeepAlive(this);

			return enRC;
		}


        /// <summary>
        /// Stores the delegate the matching native callback invokes. Only the latest delegate is
        /// kept, and passing null turns reporting off because the callback skips a null handler.
        /// </summary>
        public void SetResultHandlerGPIOAssignInputToActionlist(tDelegateResultHandlerGPIOAssignInputToActionlist pResultHandlerGPIOAssignInputToActionlist)
        {
			this.m_pResultHandlerGPIOAssignInputToActionlist = pResultHandlerGPIOAssignInputToActionlist;
        }

		/// <summary>
		/// Converts the native result flag to the managed enum by value and forwards the IO card,
		/// input and edge to the stored handler. The action list number is not part of this result.
		/// </summary>
		private unsafe void ResultHandlerGPIOAssignInputToActionlistNative(global::tResultFlag enResultFlag, byte ubIOCard, byte ubInput, byte ubEdge, CPort* pPort, void* pTag)
		{
			tDelegateResultHandlerGPIOAssignInputToActionlist ResultHandlerGPIOAssignInputToActionlist;

			// The field is read once into a local, so the null check and the call see the same
			// delegate even if a SetResultHandler call replaces it on another thread in between.
			ResultHandlerGPIOAssignInputToActionlist = this.m_pResultHandlerGPIOAssignInputToActionlist;
			if (null != ResultHandlerGPIOAssignInputToActionlist)
			{
				ResultHandlerGPIOAssignInputToActionlist(this, (tResultFlag)enResultFlag, ubIOCard, ubInput, ubEdge);
			}

			return;
		}

		/// <summary>
		/// Takes no arguments. The return code reports only the port call; the tag list is what
		/// ResultHandlerSyncGetEPCsNative passes to the handler.
		/// </summary>
		public unsafe tReaderErrorCode SyncGetEPCs()
		{
			tReaderErrorCode enRC;

			if (null != this.m_pPort)
			{
				if (true == this.m_pPort->SyncGetEPCs())
				{
					enRC = tReaderErrorCode.REC_CommunicationError;
				}
				else
				{
					enRC = tReaderErrorCode.REC_NoError;
				}
			}
			else
			{
				enRC = tReaderErrorCode.REC_NotInitialized;
			}

			GC.KeepAlive(this);

			return enRC;
		}


		/// <summary>
		/// Replaces the handler that receives SyncGetEPCs results.
		/// </summary>
		public void SetResultHandlerSyncGetEPCs(tDelegateResultHandlerSyncGetEPCs pResultHandlerSyncGetEPCs)
		{
			this.m_pResultHandlerSyncGetEPCs = pResultHandlerSyncGetEPCs;
		}

		/// <summary>
		/// The native list is fully copied before the handler is looked up, so the handler receives
		/// a managed array that is independent of the native list and can be kept after the
		/// callback returns.
		/// </summary>
		private unsafe void ResultHandlerSyncGetEPCsNative(global::tResultFlag enResultFlag, byte ubExtendedResultFlag, stEPCListEntry* pstEPCList, CPort* pPort, void* pTag)
		{
			tEPCListEntry[] rgstEPCList = MakeManagedArrayOfList(pstEPCList);
			tDelegateResultHandlerSyncGetEPCs ResultHandlerSyncGetEPCs;

			ResultHandlerSyncGetEPCs = this.m_pResultHandlerSyncGetEPCs;
			if (null != ResultHandlerSyncGetEPCs)
			{
				ResultHandlerSyncGetEPCs(this, (tResultFlag)enResultFlag, (tExtendedResultFlagMask)ubExtendedResultFlag, rgstEPCList);
			}

			return;
		}

		/// <summary>
		/// uwTimeToRead is passed through unchanged with no range check here. Otherwise this
		/// follows the same port check and result mapping as SyncGetEPCs.
		/// </summary>
		public unsafe tReaderErrorCode SyncBulkGetEPCs(ushort uwTimeToRead)
		{
			tReaderErrorCode enRC;

			if (null != this.m_pPort)
			{
				if (true == this.m_pPort->SyncBulkGetEPCs(uwTimeToRead))
				{
					enRC = tReaderErrorCode.REC_CommunicationError;
				}
				else
				{
					enRC = tReaderErrorCode.REC_NoError;
				}
			}
			else
			{
				enRC = tReaderErrorCode.REC_NotInitialized;
			}

			GC.KeepAlive(this);

			return enRC;
		}


		public void SetResultHandlerSyncBulkGetEPCs(tDelegateResultHandlerSyncBulkGetEPCs pResultHandlerSyncBulkGetEPCs)
		{
			this.m_pResultHandlerSyncBulkGetEPCs = pResultHandlerSyncBulkGetEPCs;
		}

		/// <summary>
		/// Same conversion as the SyncGetEPCs callback: it casts the result flag and extended flag
		/// byte to their managed enums and copies the list before calling the stored handler.
		/// </summary>
		private unsafe void ResultHandlerSyncBulkGetEPCsNative(global::tResultFlag enResultFlag, byte ubExtendedResultFlag, stEPCListEntry* pstEPCList, CPort* pPort, void* pTag)
		{
			tEPCListEntry[] rgstEPCList = MakeManagedArrayOfList(pstEPCList);
			tDelegateResultHandlerSyncBulkGetEPCs ResultHandlerSyncBulkGetEPCs;

			ResultHandlerSyncBulkGetEPCs = this.m_pResultHandlerSyncBulkGetEPCs;
			if (null != ResultHandlerSyncBulkGetEPCs)
			{
				ResultHandlerSyncBulkGetEPCs(this, (tResultFlag)enResultFlag, (tExtendedResultFlagMask)ubExtendedResultFlag, rgstEPCList);
			}

			return;
		}

		/// <summary>
		/// The managed memory bank is cast to the global native enum by value, so the two enums
		/// must keep matching numeric values. Password, word pointer and count pass unchanged, and
		/// ubCount, being a byte, is at most 255.
		/// </summary>
		public unsafe tReaderErrorCode SyncReadDataAny(uint udwPassword,
			tTagMemoryBank enTagMemoryBank, uint udwWordPointer, byte ubCount)
		{
			tReaderErrorCode enRC;

			if (null != this.m_pPort)
			{
				if (true == this.m_pPort->SyncReadDataAny(udwPassword, (global::tTagMemoryBank)enTagMemoryBank, udwWordPointer, ubCount))
				{
					enRC = tReaderErrorCode.REC_CommunicationError;
				}
				else
				{
					enRC = tReaderErrorCode.REC_NoError;
				}
			}
			else
			{
				enRC = tReaderErrorCode.REC_NotInitialized;
			}

			GC.KeepAlive(this);

			return enRC;
		}


		public void SetResultHandlerSyncReadDataAny(tDelegateResultHandlerSyncReadDataAny pResultHandlerSyncReadDataAny)
		{
			this.m_pResultHandlerSyncReadDataAny = pResultHandlerSyncReadDataAny;
		}

		/// <summary>
		/// Hands the read results, with each tag's data words in rguwData, to the handler set
		/// through SetResultHandlerSyncReadDataAny.
		/// </summary>
		private unsafe void ResultHandlerSyncReadDataAnyNative(global::tResultFlag enResultFlag, byte ubExtendedResultFlag, stEPCListEntry* pstEPCList, CPort* pPort, void* pTag)
		{
			tEPCListEntry[] rgstEPCList = MakeManagedArrayOfList(pstEPCList);
			tDelegateResultHandlerSyncReadDataAny ResultHandlerSyncReadDataAny;

			ResultHandlerSyncReadDataAny = this.m_pResultHandlerSyncReadDataAny;
			if (null != ResultHandlerSyncReadDataAny)
			{
				ResultHandlerSyncReadDataAny(this, (tResultFlag)enResultFlag, (tExtendedResultFlagMask)ubExtendedResultFlag, rgstEPCList);
			}

			return;
		}

		/// <summary>
		/// SyncReadDataAny on the tag with the EPC given alone; a null EPC gives
		/// REC_WrongParameters.
		/// </summary>
		public unsafe tReaderErrorCode SyncReadDataSpecific(CEPC pEPC, uint udwPassword,
			tTagMemoryBank enTagMemoryBank, uint udwWordPointer, byte ubCount)
		{
			ushort* puwEPC;
			tReaderErrorCode enRC;

			if (null != this.m_pPort)
			{
				// enRC starts as REC_NoError, so only a failure in MakeNativeEPC can change it
				// before the port call.
				enRC = tReaderErrorCode.REC_NoError;
				puwEPC = MakeNativeEPC(pEPC, ref enRC);
				if (tReaderErrorCode.REC_NoError == enRC)
				{
					// pEPC.GetEPCWordLength() is reached only while enRC is still REC_NoError, and
					// that rules out a null pEPC.
					if (true == this.m_pPort->SyncReadDataSpecific(pEPC.GetEPCWordLength(), puwEPC, udwPassword, (global::tTagMemoryBank)enTagMemoryBank, udwWordPointer, ubCount))
					{
						enRC = tReaderErrorCode.REC_CommunicationError;
					}
					else
					{
						enRC = tReaderErrorCode.REC_NoError;
					}
				}

				// free is called on this path whether the port call ran or MakeNativeEPC failed,
				// so the EPC buffer never outlives this method.
				Module1.free(puwEPC);
			}
			else
			{
				enRC = tReaderErrorCode.REC_NotInitialized;
			}

			GC.KeepAlive(this);

			return enRC;
		}

		/// <summary>
		/// Result of SyncReadDataSpecific, reported through the same native callback scheme as the
		/// Any command's.
		/// </summary>
		public delegate void tDelegateResultHandlerSyncReadDataSpecific(CRRU4 Sender, tResultFlag enResultFlag, tExtendedResultFlagMask enExtendedResultFlag, tEPCListEntry[] rgstEPCList);

		public void SetResultHandlerSyncReadDataSpecific(tDelegateResultHandlerSyncReadDataSpecific pResultHandlerSyncReadDataSpecific)
		{
			this.m_pResultHandlerSyncReadDataSpecific = pResultHandlerSyncReadDataSpecific;
		}

		/// <summary>
		/// Same list conversion as the Any callback; only the stored delegate differs.
		/// </summary>
		private unsafe void ResultHandlerSyncReadDataSpecificNative(global::tResultFlag enResultFlag, byte ubExtendedResultFlag, stEPCListEntry* pstEPCList, CPort* pPort, void* pTag)
		{
			tEPCListEntry[] rgstEPCList = MakeManagedArrayOfList(pstEPCList);
			tDelegateResultHandlerSyncReadDataSpecific ResultHandlerSyncReadDataSpecific;

			ResultHandlerSyncReadDataSpecific = this.m_pResultHandlerSyncReadDataSpecific;
			if (null != ResultHandlerSyncReadDataSpecific)
			{
				ResultHandlerSyncReadDataSpecific(this, (tResultFlag)enResultFlag, (tExtendedResultFlagMask)ubExtendedResultFlag, rgstEPCList);
			}

			return;
		}

		/// <summary>
		/// Makes each of the reads given on every tag in the field; each read's result stands in
		/// the tag's multi-read results. A null array is treated the same as an empty one; at most
		/// 255 reads are accepted.
		/// </summary>
		public unsafe tReaderErrorCode SyncMultiReadDataAny(uint udwPassword, tMultiReadDataCall[] rgstMultiReadDataCall)
		{
			int iCount;
			stMultiReadDataCall* pstMultiReadDataCall;
			tReaderErrorCode enRC;

			if (null != this.m_pPort)
			{
				enRC = tReaderErrorCode.REC_NoError;
				// iCount comes from the helper, so the (byte) cast below cannot truncate. More
				// than 255 calls already set REC_WrongParameters and skip the port.
				pstMultiReadDataCall = MakeNativeMultiReadDataCalls(rgstMultiReadDataCall, out iCount, ref enRC);

				if (tReaderErrorCode.REC_NoError == enRC)
				{
					// The password and the count of read calls go with the native array. A null or
					// empty rgstMultiReadDataCall sends a count of 0 and a null pointer.
					if (true == this.m_pPort->SyncMultiReadDataAny(udwPassword, (byte)iCount, pstMultiReadDataCall))
					{
						enRC = tReaderErrorCode.REC_CommunicationError;
					}
					else
					{
						enRC = tReaderErrorCode.REC_NoError;
					}
				}

				// The native call array is passed to free after the port call returns, on every
				// path where m_pPort is set.
				Module1.free(pstMultiReadDataCall);
			}
			else
			{
				enRC = tReaderErrorCode.REC_NotInitialized;
			}

			GC.KeepAlive(this);

			return enRC;
		}


		public void SetResultHandlerSyncMultiReadDataAny(tDelegateResultHandlerSyncMultiReadDataAny pResultHandlerSyncMultiReadDataAny)
		{
			this.m_pResultHandlerSyncMultiReadDataAny = pResultHandlerSyncMultiReadDataAny;
		}

		/// <summary>
		/// Each tag's per-call outcomes reach the handler in rgstMultiReadDataResult, built by
		/// MakeManagedArrayOfList.
		/// </summary>
		private unsafe void ResultHandlerSyncMultiReadDataAnyNative(global::tResultFlag enResultFlag, byte ubExtendedResultFlag, stEPCListEntry* pstEPCList, CPort* pPort, void* pTag)
		{
			tEPCListEntry[] rgstEPCList = MakeManagedArrayOfList(pstEPCList);
			tDelegateResultHandlerSyncMultiReadDataAny ResultHandlerSyncMultiReadDataAny;

			ResultHandlerSyncMultiReadDataAny = this.m_pResultHandlerSyncMultiReadDataAny;
			if (null != ResultHandlerSyncMultiReadDataAny)
			{
				ResultHandlerSyncMultiReadDataAny(this, (tResultFlag)enResultFlag, (tExtendedResultFlagMask)ubExtendedResultFlag, rgstEPCList);
			}

			return;
		}

		/// <summary>
		/// SyncMultiReadDataAny on the tag with the EPC given alone; a null EPC gives
		/// REC_WrongParameters.
		/// </summary>
		public unsafe tReaderErrorCode SyncMultiReadDataSpecific(CEPC pEPC, uint udwPassword, tMultiReadDataCall[] rgstMultiReadDataCall)
		{
			ushort* puwEPC;
			int iCount;
			stMultiReadDataCall* pstMultiReadDataCall;
			tReaderErrorCode enRC;

			if (null != this.m_pPort)
			{
				// Both helpers run even if the first fails, and they write into the same enRC.
				// Because each writes only on failure, any failure skips the port call, and a
				// later failure's code replaces an earlier one's. For example, a null EPC together
				// with 300 calls reports REC_WrongParameters either way.
				enRC = tReaderErrorCode.REC_NoError;
				puwEPC = MakeNativeEPC(pEPC, ref enRC);
				pstMultiReadDataCall = MakeNativeMultiReadDataCalls(rgstMultiReadDataCall, out iCount, ref enRC);

				if (tReaderErrorCode.REC_NoError == enRC)
				{
					if (true == this.m_pPort->SyncMultiReadDataSpecific(pEPC.GetEPCWordLength(), puwEPC, udwPassword, (byte)iCount, pstMultiReadDataCall))
					{
						enRC = tReaderErrorCode.REC_CommunicationError;
					}
					else
					{
						enRC = tReaderErrorCode.REC_NoError;
					}
				}

				// Both buffers are passed to free on every path once m_pPort is set, including
				// when either helper failed.
				Module1.free(puwEPC);
				Module1.free(pstMultiReadDataCall);
			}
			else
			{
				enRC = tReaderErrorCode.REC_NotInitialized;
			}

			GC.KeepAlive(this);

			return enRC;
		}


		public void SetResultHandlerSyncMultiReadDataSpecific(tDelegateResultHandlerSyncMultiReadDataSpecific pResultHandlerSyncMultiReadDataSpecific)
		{
			this.m_pResultHandlerSyncMultiReadDataSpecific = pResultHandlerSyncMultiReadDataSpecific;
		}

		/// <summary>
		/// Forwards the managed list for the Specific multi-read to its own handler field,
		/// independent of the Any variant's.
		/// </summary>
		private unsafe void ResultHandlerSyncMultiReadDataSpecificNative(global::tResultFlag enResultFlag, byte ubExtendedResultFlag, stEPCListEntry* pstEPCList, CPort* pPort, void* pTag)
		{
			tEPCListEntry[] rgstEPCList = MakeManagedArrayOfList(pstEPCList);
			tDelegateResultHandlerSyncMultiReadDataSpecific ResultHandlerSyncMultiReadDataSpecific;

			ResultHandlerSyncMultiReadDataSpecific = this.m_pResultHandlerSyncMultiReadDataSpecific;
			if (null != ResultHandlerSyncMultiReadDataSpecific)
			{
				ResultHandlerSyncMultiReadDataSpecific(this, (tResultFlag)enResultFlag, (tExtendedResultFlagMask)ubExtendedResultFlag, rgstEPCList);
			}

			return;
		}

		/// <summary>
		/// Same argument checks and result mapping as SyncReadDataAny, forwarded to the port's
		/// ReadVar command.
		/// </summary>
		public unsafe tReaderErrorCode SyncReadVarAny(uint udwPassword, tTagMemoryBank enTagMemoryBank, uint udwWordPointer, byte ubCount)
		{
			tReaderErrorCode enRC;

			if (null != this.m_pPort)
			{
				if (true == this.m_pPort->SyncReadVarAny(udwPassword, (global::tTagMemoryBank)enTagMemoryBank, udwWordPointer, ubCount))
				{
					enRC = tReaderErrorCode.REC_CommunicationError;
				}
				else
				{
					enRC = tReaderErrorCode.REC_NoError;
				}
			}
			else
			{
				enRC = tReaderErrorCode.REC_NotInitialized;
			}

			GC.KeepAlive(this);

			return enRC;
		}


		public void SetResultHandlerSyncReadVarAny(tDelegateResultHandlerSyncReadVarAny pResultHandlerSyncReadVarAny)
		{
			this.m_pResultHandlerSyncReadVarAny = pResultHandlerSyncReadVarAny;
		}

		/// <summary>
		/// Passes the ReadVar results to the handler stored by SetResultHandlerSyncReadVarAny.
		/// </summary>
		private unsafe void ResultHandlerSyncReadVarAnyNative(global::tResultFlag enResultFlag, byte ubExtendedResultFlag, stEPCListEntry* pstEPCList, CPort* pPort, void* pTag)
		{
			tEPCListEntry[] rgstEPCList = MakeManagedArrayOfList(pstEPCList);
			tDelegateResultHandlerSyncReadVarAny ResultHandlerSyncReadVarAny;

			ResultHandlerSyncReadVarAny = this.m_pResultHandlerSyncReadVarAny;
			if (null != ResultHandlerSyncReadVarAny)
			{
				ResultHandlerSyncReadVarAny(this, (tResultFlag)enResultFlag, (tExtendedResultFlagMask)ubExtendedResultFlag, rgstEPCList);
			}

			return;
		}

		/// <summary>
		/// SyncReadVarAny on the tag with the EPC given alone; a null EPC gives
		/// REC_WrongParameters.
		/// </summary>
		public unsafe tReaderErrorCode SyncReadVarSpecific(CEPC pEPC, uint udwPassword, tTagMemoryBank enTagMemoryBank, uint udwWordPointer, byte ubCount)
		{
			ushort* puwEPC;
			tReaderErrorCode enRC;

			if (null != this.m_pPort)
			{
				enRC = tReaderErrorCode.REC_NoError;
				// As in SyncReadDataSpecific, only a null EPC or a failed allocation stops the
				// port call.
				puwEPC = MakeNativeEPC(pEPC, ref enRC);
				if (tReaderErrorCode.REC_NoError == enRC)
				{
					if (true == this.m_pPort->SyncReadVarSpecific(pEPC.GetEPCWordLength(), puwEPC, udwPassword, (global::tTagMemoryBank)enTagMemoryBank, udwWordPointer, ubCount))
					{
						enRC = tReaderErrorCode.REC_CommunicationError;
					}
					else
					{
						enRC = tReaderErrorCode.REC_NoError;
					}
				}

				Module1.free(puwEPC);
			}
			else
			{
				enRC = tReaderErrorCode.REC_NotInitialized;
			}

			GC.KeepAlive(this);

			return enRC;
		}


		public void SetResultHandlerSyncReadVarSpecific(tDelegateResultHandlerSyncReadVarSpecific pResultHandlerSyncReadVarSpecific)
		{
			this.m_pResultHandlerSyncReadVarSpecific = pResultHandlerSyncReadVarSpecific;
		}

		/// <summary>
		/// Same conversion for ReadVar on one addressed tag.
		/// </summary>
		private unsafe void ResultHandlerSyncReadVarSpecificNative(global::tResultFlag enResultFlag, byte ubExtendedResultFlag, stEPCListEntry* pstEPCList, CPort* pPort, void* pTag)
		{
			tEPCListEntry[] rgstEPCList = MakeManagedArrayOfList(pstEPCList);
			tDelegateResultHandlerSyncReadVarSpecific ResultHandlerSyncReadVarSpecific;

			ResultHandlerSyncReadVarSpecific = this.m_pResultHandlerSyncReadVarSpecific;
			if (null != ResultHandlerSyncReadVarSpecific)
			{
				ResultHandlerSyncReadVarSpecific(this, (tResultFlag)enResultFlag, (tExtendedResultFlagMask)ubExtendedResultFlag, rgstEPCList);
			}

			return;
		}

		public unsafe tReaderErrorCode SyncWriteDataAny(uint udwPassword,
			tTagMemoryBank enTagMemoryBank, uint udwWordPointer, ushort[] rguwData)
		{
			int iCount;
			ushort* pwData;
			tReaderErrorCode enRC;

			if (null != this.m_pPort)
			{
				// pwData stays null unless words are copied, so an empty write sends a null
				// pointer.
				pwData = null;
				if (null != rguwData)
				{
					iCount = rguwData.Length;
				}
				else
				{
					iCount = 0;
				}

				enRC = tReaderErrorCode.REC_NoError;

				// A null or empty rguwData skips allocation but still calls the port with a count
				// of 0. From 1 to 255 words are copied (for example, 4 words take 8 bytes), and
				// more give REC_WrongParameters.
				if (0 != iCount)
				{
					if ((0 < iCount) && (255 >= iCount))
					{
						pwData = (ushort*)Module1.malloc((uint)(sizeof(ushort) * iCount));
						if (pwData != null)
						{
							for (int i = 0; i < iCount; i++) { pwData[i] = rguwData[i]; }
						}
						else
						{
							enRC = tReaderErrorCode.REC_NoMemory;
						}
					}
					else
					{
						enRC = tReaderErrorCode.REC_WrongParameters;
					}
				}

				if (tReaderErrorCode.REC_NoError == enRC)
				{
					// The (byte) cast is safe because only counts from 0 to 255 leave enRC at
					// REC_NoError.
					if (true == this.m_pPort->SyncWriteDataAny(udwPassword, (global::tTagMemoryBank)enTagMemoryBank, udwWordPointer, (byte)iCount, pwData))
					{
						enRC = tReaderErrorCode.REC_CommunicationError;
					}
					else
					{
						enRC = tReaderErrorCode.REC_NoError;
					}
				}

				// The data buffer is passed to free after the port call, on every path where
				// m_pPort is set.
				Module1.free(pwData);
			}
			else
			{
				enRC = tReaderErrorCode.REC_NotInitialized;
			}

			GC.KeepAlive(this);

			return enRC;
		}


		public void SetResultHandlerSyncWriteDataAny(tDelegateResultHandlerSyncWriteDataAny pResultHandlerSyncWriteDataAny)
		{
			this.m_pResultHandlerSyncWriteDataAny = pResultHandlerSyncWriteDataAny;
		}

		/// <summary>
		/// Write results come back as a tag list like the reads, and each entry's enTagErrorCode
		/// carries that tag's outcome.
		/// </summary>
		private unsafe void ResultHandlerSyncWriteDataAnyNative(global::tResultFlag enResultFlag, byte ubExtendedResultFlag, stEPCListEntry* pstEPCList, CPort* pPort, void* pTag)
		{
			tEPCListEntry[] rgstEPCList = MakeManagedArrayOfList(pstEPCList);
			tDelegateResultHandlerSyncWriteDataAny ResultHandlerSyncWriteDataAny;

			ResultHandlerSyncWriteDataAny = this.m_pResultHandlerSyncWriteDataAny;
			if (null != ResultHandlerSyncWriteDataAny)
			{
				ResultHandlerSyncWriteDataAny(this, (tResultFlag)enResultFlag, (tExtendedResultFlagMask)ubExtendedResultFlag, rgstEPCList);
			}

			return;
		}

		/// <summary>
		/// SyncWriteDataAny on the tag with the EPC given alone; a null EPC gives
		/// REC_WrongParameters.
		/// </summary>
		public unsafe tReaderErrorCode SyncWriteDataSpecific(CEPC pEPC, uint udwPassword,
			tTagMemoryBank enTagMemoryBank, uint udwWordPointer, ushort[] rguwData)
		{
			ushort* puwEPC;
			int iCount;
			ushort* pwData;
			tReaderErrorCode enRC;

			if (null != this.m_pPort)
			{
				// MakeNativeArray applies the same 255-word limit and NoMemory check as
				// SyncWriteDataAny's own code, and shares enRC with MakeNativeEPC.
				enRC = tReaderErrorCode.REC_NoError;
				puwEPC = MakeNativeEPC(pEPC, ref enRC);
				pwData = MakeNativeArray(rguwData, out iCount, ref enRC);

				if (tReaderErrorCode.REC_NoError == enRC)
				{
					// The port gets the EPC length from the CEPC, then the write parameters, the
					// word count and the data buffer.
					if (true == this.m_pPort->SyncWriteDataSpecific(pEPC.GetEPCWordLength(), puwEPC, udwPassword, (global::tTagMemoryBank)enTagMemoryBank, udwWordPointer, (byte)iCount, pwData))
					{
						enRC = tReaderErrorCode.REC_CommunicationError;
					}
					else
					{
						enRC = tReaderErrorCode.REC_NoError;
					}
				}

				Module1.free(puwEPC);
				Module1.free(pwData);
			}
			else
			{
				enRC = tReaderErrorCode.REC_NotInitialized;
			}

			GC.KeepAlive(this);

			return enRC;
		}


		public void SetResultHandlerSyncWriteDataSpecific(tDelegateResultHandlerSyncWriteDataSpecific pResultHandlerSyncWriteDataSpecific)
		{
			this.m_pResultHandlerSyncWriteDataSpecific = pResultHandlerSyncWriteDataSpecific;
		}

		/// <summary>
		/// Same conversion for a write to one addressed tag.
		/// </summary>
		private unsafe void ResultHandlerSyncWriteDataSpecificNative(global::tResultFlag enResultFlag, byte ubExtendedResultFlag, stEPCListEntry* pstEPCList, CPort* pPort, void* pTag)
		{
			tEPCListEntry[] rgstEPCList = MakeManagedArrayOfList(pstEPCList);
			tDelegateResultHandlerSyncWriteDataSpecific ResultHandlerSyncWriteDataSpecific;

			ResultHandlerSyncWriteDataSpecific = this.m_pResultHandlerSyncWriteDataSpecific;
			if (null != ResultHandlerSyncWriteDataSpecific)
			{
				ResultHandlerSyncWriteDataSpecific(this, (tResultFlag)enResultFlag, (tExtendedResultFlagMask)ubExtendedResultFlag, rgstEPCList);
			}

			return;
		}

		public unsafe tReaderErrorCode SyncWriteMaskedDataAny(uint udwPassword,
			tTagMemoryBank enTagMemoryBank, uint udwWordPointer, ushort[] rguwData, ushort[] rguwMask)
		{
			tReaderErrorCode enRC;

			if (null != this.m_pPort)
			{
				int iDataCount;
				int iMaskCount;
				ushort* pwData;
				ushort* pwMask;

				// Data and mask are counted separately, with null counting as 0, and each is
				// copied through the same 1 to 255 word rule as SyncWriteDataAny.
				pwData = null;
				if (null != rguwData)
				{
					iDataCount = rguwData.Length;
				}
				else
				{
					iDataCount = 0;
				}

				pwMask = null;
				if (null != rguwMask)
				{
					iMaskCount = rguwMask.Length;
				}
				else
				{
					iMaskCount = 0;
				}

				enRC = tReaderErrorCode.REC_NoError;

				if (0 != iDataCount)
				{
					if ((0 < iDataCount) && (255 >= iDataCount))
					{
						pwData = (ushort*)Module1.malloc((uint)(sizeof(ushort) * iDataCount));
						if (pwData != null)
						{
							for (int i = 0; i < iDataCount; i++) { pwData[i] = rguwData[i]; }
						}
						else
						{
							enRC = tReaderErrorCode.REC_NoMemory;
						}
					}
					else
					{
						enRC = tReaderErrorCode.REC_WrongParameters;
					}
				}

				// A NoMemory or WrongParameters from the mask can overwrite one already set by the
				// data step.
				if (0 != iMaskCount)
				{
					if ((0 < iMaskCount) && (255 >= iMaskCount))
					{
						pwMask = (ushort*)Module1.malloc((uint)(sizeof(ushort) * iMaskCount));
						if (pwMask != null)
						{
							for (int i = 0; i < iMaskCount; i++) { pwMask[i] = rguwMask[i]; }
						}
						else
						{
							enRC = tReaderErrorCode.REC_NoMemory;
						}
					}
					else
					{
						enRC = tReaderErrorCode.REC_WrongParameters;
					}
				}

				// Equal lengths are checked only after both buffers are set up, and a mismatch
				// takes precedence over any earlier error code. Data of 2 words with a mask of 3
				// gives REC_WrongParameters, skips the port, and both buffers still go to free
				// below. Two null arrays count as 0 and 0 and pass.
				if (iDataCount != iMaskCount)
				{
					enRC = tReaderErrorCode.REC_WrongParameters;
				}
				else if (tReaderErrorCode.REC_NoError == enRC)
				{
					// One count serves both arrays, since the check above made them equal.
					if (true == this.m_pPort->SyncWriteMaskedDataAny(udwPassword, (global::tTagMemoryBank)enTagMemoryBank, udwWordPointer, (byte)iDataCount, pwData, pwMask))
					{
						enRC = tReaderErrorCode.REC_CommunicationError;
					}
					else
					{
						enRC = tReaderErrorCode.REC_NoError;
					}
				}

				Module1.free(pwData);
				Module1.free(pwMask);
			}
			else
			{
				enRC = tReaderErrorCode.REC_NotInitialized;
			}

			GC.KeepAlive(this);

			return enRC;
		}

		/// <summary>
		/// Handler signature for the masked write result: the same flags and managed tag list as
		/// the other tag commands' handlers.
		/// </summary>
		public delegate void tDelegateResultHandlerSyncWriteMaskedDataAny(CRRU4 Sender, tResultFlag enResultFlag, tExtendedResultFlagMask enExtendedResultFlag, tEPCListEntry[] rgstEPCList);

		public void SetResultHandlerSyncWriteMaskedDataAny(tDelegateResultHandlerSyncWriteMaskedDataAny pResultHandlerSyncWriteMaskedDataAny)
		{
			this.m_pResultHandlerSyncWriteMaskedDataAny = pResultHandlerSyncWriteMaskedDataAny;
		}

		/// <summary>
		/// Masked write results are converted like every other tag command's before being passed to
		/// the stored delegate.
		/// </summary>
		private unsafe void ResultHandlerSyncWriteMaskedDataAnyNative(global::tResultFlag enResultFlag, byte ubExtendedResultFlag, stEPCListEntry* pstEPCList, CPort* pPort, void* pTag)
		{
			tEPCListEntry[] rgstEPCList = MakeManagedArrayOfList(pstEPCList);
			tDelegateResultHandlerSyncWriteMaskedDataAny ResultHandlerSyncWriteMaskedDataAny;

			ResultHandlerSyncWriteMaskedDataAny = this.m_pResultHandlerSyncWriteMaskedDataAny;
			if (null != ResultHandlerSyncWriteMaskedDataAny)
			{
				ResultHandlerSyncWriteMaskedDataAny(this, (tResultFlag)enResultFlag, (tExtendedResultFlagMask)ubExtendedResultFlag, rgstEPCList);
			}

			return;
		}

		/// <summary>
		/// SyncWriteMaskedDataAny on the tag with the EPC given alone; a null EPC gives
		/// REC_WrongParameters.
		/// </summary>
		public unsafe tReaderErrorCode SyncWriteMaskedDataSpecific(CEPC pEPC, uint udwPassword,
			tTagMemoryBank enTagMemoryBank, uint udwWordPointer, ushort[] rguwData, ushort[] rguwMask)
		{
			ushort* puwEPC;
			int iDataCount;
			int iMaskCount;
			ushort* pwData;
			ushort* pwMask;
			tReaderErrorCode enRC;

			if (null != this.m_pPort)
			{
				enRC = tReaderErrorCode.REC_NoError;
				// The three helpers share enRC, so a null EPC, an oversized array or a failed
				// allocation each prevents the port call. The length check below may still
				// overwrite that code.
				puwEPC = MakeNativeEPC(pEPC, ref enRC);
				pwData = MakeNativeArray(rguwData, out iDataCount, ref enRC);
				pwMask = MakeNativeArray(rguwMask, out iMaskCount, ref enRC);

				// Data and mask must be the same length, word for word.
				if (iDataCount != iMaskCount)
				{
					enRC = tReaderErrorCode.REC_WrongParameters;
				}

				if (tReaderErrorCode.REC_NoError == enRC)
				{
					// iDataCount is sent as the count for both data and mask.
					if (true == this.m_pPort->SyncWriteMaskedDataSpecific(pEPC.GetEPCWordLength(), puwEPC, udwPassword, (global::tTagMemoryBank)enTagMemoryBank, udwWordPointer, (byte)iDataCount, pwData, pwMask))
					{
						enRC = tReaderErrorCode.REC_CommunicationError;
					}
					else
					{
						enRC = tReaderErrorCode.REC_NoError;
					}
				}

				// All three buffers are passed to free after the call, whichever step failed.
				Module1.free(puwEPC);
				Module1.free(pwData);
				Module1.free(pwMask);
			}
			else
			{
				enRC = tReaderErrorCode.REC_NotInitialized;
			}

			GC.KeepAlive(this);

			return enRC;
		}

		/// <summary>
		/// Handler signature for the masked write on one addressed tag, matching the Any variant's.
		/// </summary>
		public delegate void tDelegateResultHandlerSyncWriteMaskedDataSpecific(CRRU4 Sender, tResultFlag enResultFlag, tExtendedResultFlagMask enExtendedResultFlag, tEPCListEntry[] rgstEPCList);

		public void SetResultHandlerSyncWriteMaskedDataSpecific(tDelegateResultHandlerSyncWriteMaskedDataSpecific pResultHandlerSyncWriteMaskedDataSpecific)
		{
			this.m_pResultHandlerSyncWriteMaskedDataSpecific = pResultHandlerSyncWriteMaskedDataSpecific;
		}

		/// <summary>
		/// Same conversion, routed to the Specific masked write handler.
		/// </summary>
		private unsafe void ResultHandlerSyncWriteMaskedDataSpecificNative(global::tResultFlag enResultFlag, byte ubExtendedResultFlag, stEPCListEntry* pstEPCList, CPort* pPort, void* pTag)
		{
			tEPCListEntry[] rgstEPCList = MakeManagedArrayOfList(pstEPCList);
			tDelegateResultHandlerSyncWriteMaskedDataSpecific ResultHandlerSyncWriteMaskedDataSpecific;

			ResultHandlerSyncWriteMaskedDataSpecific = this.m_pResultHandlerSyncWriteMaskedDataSpecific;
			if (null != ResultHandlerSyncWriteMaskedDataSpecific)
			{
				ResultHandlerSyncWriteMaskedDataSpecific(this, (tResultFlag)enResultFlag, (tExtendedResultFlagMask)ubExtendedResultFlag, rgstEPCList);
			}

			return;
		}

		/// <summary>
		/// Erase takes a byte count like the reads, so no array is copied; only m_pPort is checked.
		/// </summary>
		public unsafe tReaderErrorCode SyncBlockEraseAny(uint udwPassword,
			tTagMemoryBank enTagMemoryBank, uint udwWordPointer, byte ubCount)
		{
			tReaderErrorCode enRC;

			if (null != this.m_pPort)
			{
				if (true == this.m_pPort->SyncBlockEraseAny(udwPassword, (global::tTagMemoryBank)enTagMemoryBank, udwWordPointer, ubCount))
				{
					enRC = tReaderErrorCode.REC_CommunicationError;
				}
				else
				{
					enRC = tReaderErrorCode.REC_NoError;
				}
			}
			else
			{
				enRC = tReaderErrorCode.REC_NotInitialized;
			}

			GC.KeepAlive(this);

			return enRC;
		}


		public void SetResultHandlerSyncBlockEraseAny(tDelegateResultHandlerSyncBlockEraseAny pResultHandlerSyncBlockEraseAny)
		{
			this.m_pResultHandlerSyncBlockEraseAny = pResultHandlerSyncBlockEraseAny;
		}

		/// <summary>
		/// Passes erase results to the handler stored by SetResultHandlerSyncBlockEraseAny.
		/// </summary>
		private unsafe void ResultHandlerSyncBlockEraseAnyNative(global::tResultFlag enResultFlag, byte ubExtendedResultFlag, stEPCListEntry* pstEPCList, CPort* pPort, void* pTag)
		{
			tEPCListEntry[] rgstEPCList = MakeManagedArrayOfList(pstEPCList);
			tDelegateResultHandlerSyncBlockEraseAny ResultHandlerSyncBlockEraseAny;

			ResultHandlerSyncBlockEraseAny = this.m_pResultHandlerSyncBlockEraseAny;
			if (null != ResultHandlerSyncBlockEraseAny)
			{
				ResultHandlerSyncBlockEraseAny(this, (tResultFlag)enResultFlag, (tExtendedResultFlagMask)ubExtendedResultFlag, rgstEPCList);
			}

			return;
		}

		/// <summary>
		/// SyncBlockEraseAny on the tag with the EPC given alone; a null EPC gives
		/// REC_WrongParameters.
		/// </summary>
		public unsafe tReaderErrorCode SyncBlockEraseSpecific(CEPC pEPC, uint udwPassword,
			tTagMemoryBank enTagMemoryBank, uint udwWordPointer, byte ubCount)
		{
			ushort* puwEPC;
			tReaderErrorCode enRC;

			if (null != this.m_pPort)
			{
				enRC = tReaderErrorCode.REC_NoError;
				puwEPC = MakeNativeEPC(pEPC, ref enRC);
				if (tReaderErrorCode.REC_NoError == enRC)
				{
					// The EPC buffer goes with its word length ahead of the erase parameters.
					if (true == this.m_pPort->SyncBlockEraseSpecific(pEPC.GetEPCWordLength(), puwEPC, udwPassword, (global::tTagMemoryBank)enTagMemoryBank, udwWordPointer, ubCount))
					{
						enRC = tReaderErrorCode.REC_CommunicationError;
					}
					else
					{
						enRC = tReaderErrorCode.REC_NoError;
					}
				}

				Module1.free(puwEPC);
			}
			else
			{
				enRC = tReaderErrorCode.REC_NotInitialized;
			}

			GC.KeepAlive(this);

			return enRC;
		}


		public void SetResultHandlerSyncBlockEraseSpecific(tDelegateResultHandlerSyncBlockEraseSpecific pResultHandlerSyncBlockEraseSpecific)
		{
			this.m_pResultHandlerSyncBlockEraseSpecific = pResultHandlerSyncBlockEraseSpecific;
		}

		/// <summary>
		/// Same conversion for an erase on one addressed tag.
		/// </summary>
		private unsafe void ResultHandlerSyncBlockEraseSpecificNative(global::tResultFlag enResultFlag, byte ubExtendedResultFlag, stEPCListEntry* pstEPCList, CPort* pPort, void* pTag)
		{
			tEPCListEntry[] rgstEPCList = MakeManagedArrayOfList(pstEPCList);
			tDelegateResultHandlerSyncBlockEraseSpecific ResultHandlerSyncBlockEraseSpecific;

			ResultHandlerSyncBlockEraseSpecific = this.m_pResultHandlerSyncBlockEraseSpecific;
			if (null != ResultHandlerSyncBlockEraseSpecific)
			{
				ResultHandlerSyncBlockEraseSpecific(this, (tResultFlag)enResultFlag, (tExtendedResultFlagMask)ubExtendedResultFlag, rgstEPCList);
			}

			return;
		}

		/// <summary>
		/// udwPayload goes to the port exactly as given, with no check here.
		/// </summary>
		public unsafe tReaderErrorCode SyncLockAny(uint udwPassword, uint udwPayload)
		{
			tReaderErrorCode enRC;

			if (null != this.m_pPort)
			{
				if (true == this.m_pPort->SyncLockAny(udwPassword, udwPayload))
				{
					enRC = tReaderErrorCode.REC_CommunicationError;
				}
				else
				{
					enRC = tReaderErrorCode.REC_NoError;
				}
			}
			else
			{
				enRC = tReaderErrorCode.REC_NotInitialized;
			}

			GC.KeepAlive(this);

			return enRC;
		}


		public void SetResultHandlerSyncLockAny(tDelegateResultHandlerSyncLockAny pResultHandlerSyncLockAny)
		{
			this.m_pResultHandlerSyncLockAny = pResultHandlerSyncLockAny;
		}

		/// <summary>
		/// Lock results are converted the same way as the other tag commands'.
		/// </summary>
		private unsafe void ResultHandlerSyncLockAnyNative(global::tResultFlag enResultFlag, byte ubExtendedResultFlag, stEPCListEntry* pstEPCList, CPort* pPort, void* pTag)
		{
			tEPCListEntry[] rgstEPCList = MakeManagedArrayOfList(pstEPCList);
			tDelegateResultHandlerSyncLockAny ResultHandlerSyncLockAny;

			ResultHandlerSyncLockAny = this.m_pResultHandlerSyncLockAny;
			if (null != ResultHandlerSyncLockAny)
			{
				ResultHandlerSyncLockAny(this, (tResultFlag)enResultFlag, (tExtendedResultFlagMask)ubExtendedResultFlag, rgstEPCList);
			}

			return;
		}

		/// <summary>
		/// SyncLockAny on the tag with the EPC given alone; a null EPC gives
		/// REC_WrongParameters.
		/// </summary>
		public unsafe tReaderErrorCode SyncLockSpecific(CEPC pEPC, uint udwPassword, uint udwPayload)
		{
			ushort* puwEPC;
			tReaderErrorCode enRC;

			if (null != this.m_pPort)
			{
				enRC = tReaderErrorCode.REC_NoError;
				// A null EPC ends the command here with REC_WrongParameters before any port call.
				puwEPC = MakeNativeEPC(pEPC, ref enRC);
				if (tReaderErrorCode.REC_NoError == enRC)
				{
					// The lock uses the same password and payload as the Any form, narrowed to the
					// one EPC.
					if (true == this.m_pPort->SyncLockSpecific(pEPC.GetEPCWordLength(), puwEPC, udwPassword, udwPayload))
					{
						enRC = tReaderErrorCode.REC_CommunicationError;
					}
					else
					{
						enRC = tReaderErrorCode.REC_NoError;
					}
				}

				Module1.free(puwEPC);
			}
			else
			{
				enRC = tReaderErrorCode.REC_NotInitialized;
			}

			GC.KeepAlive(this);

			return enRC;
		}


		public void SetResultHandlerSyncLockSpecific(tDelegateResultHandlerSyncLockSpecific pResultHandlerSyncLockSpecific)
		{
			this.m_pResultHandlerSyncLockSpecific = pResultHandlerSyncLockSpecific;
		}

		/// <summary>
		/// Same conversion, routed to the Specific lock handler.
		/// </summary>
		private unsafe void ResultHandlerSyncLockSpecificNative(global::tResultFlag enResultFlag, byte ubExtendedResultFlag, stEPCListEntry* pstEPCList, CPort* pPort, void* pTag)
		{
			tEPCListEntry[] rgstEPCList = MakeManagedArrayOfList(pstEPCList);
			tDelegateResultHandlerSyncLockSpecific ResultHandlerSyncLockSpecific;

			ResultHandlerSyncLockSpecific = this.m_pResultHandlerSyncLockSpecific;
			if (null != ResultHandlerSyncLockSpecific)
			{
				ResultHandlerSyncLockSpecific(this, (tResultFlag)enResultFlag, (tExtendedResultFlagMask)ubExtendedResultFlag, rgstEPCList);
			}

			return;
		}

		/// <summary>
		/// ubRecommissioningBits passes to the port unchanged. The kill password is sent as
		/// udwPassword.
		/// </summary>
		public unsafe tReaderErrorCode SyncKillAny(uint udwPassword, byte ubRecommissioningBits)
		{
			tReaderErrorCode enRC;

			if (null != this.m_pPort)
			{
				if (true == this.m_pPort->SyncKillAny(udwPassword, ubRecommissioningBits))
				{
					enRC = tReaderErrorCode.REC_CommunicationError;
				}
				else
				{
					enRC = tReaderErrorCode.REC_NoError;
				}
			}
			else
			{
				enRC = tReaderErrorCode.REC_NotInitialized;
			}

			GC.KeepAlive(this);

			return enRC;
		}


		public void SetResultHandlerSyncKillAny(tDelegateResultHandlerSyncKillAny pResultHandlerSyncKillAny)
		{
			this.m_pResultHandlerSyncKillAny = pResultHandlerSyncKillAny;
		}

		/// <summary>
		/// Kill results are passed to the handler stored by SetResultHandlerSyncKillAny.
		/// </summary>
		private unsafe void ResultHandlerSyncKillAnyNative(global::tResultFlag enResultFlag, byte ubExtendedResultFlag, stEPCListEntry* pstEPCList, CPort* pPort, void* pTag)
		{
			tEPCListEntry[] rgstEPCList = MakeManagedArrayOfList(pstEPCList);
			tDelegateResultHandlerSyncKillAny ResultHandlerSyncKillAny;

			ResultHandlerSyncKillAny = this.m_pResultHandlerSyncKillAny;
			if (null != ResultHandlerSyncKillAny)
			{
				ResultHandlerSyncKillAny(this, (tResultFlag)enResultFlag, (tExtendedResultFlagMask)ubExtendedResultFlag, rgstEPCList);
			}

			return;
		}

		/// <summary>
		/// SyncKillAny on the tag with the EPC given alone; a null EPC gives
		/// REC_WrongParameters.
		/// </summary>
		public unsafe tReaderErrorCode SyncKillSpecific(CEPC pEPC, uint udwPassword, byte ubRecommissioningBits)
		{
			ushort* puwEPC;
			tReaderErrorCode enRC;

			if (null != this.m_pPort)
			{
				enRC = tReaderErrorCode.REC_NoError;
				puwEPC = MakeNativeEPC(pEPC, ref enRC);
				if (tReaderErrorCode.REC_NoError == enRC)
				{
					// The addressed tag's EPC and its word length go ahead of the kill password
					// and bits.
					if (true == this.m_pPort->SyncKillSpecific(pEPC.GetEPCWordLength(), puwEPC, udwPassword, ubRecommissioningBits))
					{
						enRC = tReaderErrorCode.REC_CommunicationError;
					}
					else
					{
						enRC = tReaderErrorCode.REC_NoError;
					}
				}

				Module1.free(puwEPC);
			}
			else
			{
				enRC = tReaderErrorCode.REC_NotInitialized;
			}

			GC.KeepAlive(this);

			return enRC;
		}


		public void SetResultHandlerSyncKillSpecific(tDelegateResultHandlerSyncKillSpecific pResultHandlerSyncKillSpecific)
		{
			this.m_pResultHandlerSyncKillSpecific = pResultHandlerSyncKillSpecific;
		}

		/// <summary>
		/// Same conversion for a kill on one addressed tag.
		/// </summary>
		private unsafe void ResultHandlerSyncKillSpecificNative(global::tResultFlag enResultFlag, byte ubExtendedResultFlag, stEPCListEntry* pstEPCList, CPort* pPort, void* pTag)
		{
			tEPCListEntry[] rgstEPCList = MakeManagedArrayOfList(pstEPCList);
			tDelegateResultHandlerSyncKillSpecific ResultHandlerSyncKillSpecific;

			ResultHandlerSyncKillSpecific = this.m_pResultHandlerSyncKillSpecific;
			if (null != ResultHandlerSyncKillSpecific)
			{
				ResultHandlerSyncKillSpecific(this, (tResultFlag)enResultFlag, (tExtendedResultFlagMask)ubExtendedResultFlag, rgstEPCList);
			}

			return;
		}

		/// <summary>
		/// rguwMask goes through the same 0 to 255 word copy as SyncWriteDataAny's data. ubReadLock
		/// and udwBlockPointer pass unchanged, and a null mask sends a count of 0 with a null
		/// pointer.
		/// </summary>
		public unsafe tReaderErrorCode SyncBlockPermalockAny(uint udwPassword, byte ubReadLock,
			tTagMemoryBank enTagMemoryBank, uint udwBlockPointer, ushort[] rguwMask)
		{
			int iCount;
			ushort* pwMask;
			tReaderErrorCode enRC;

			if (null != this.m_pPort)
			{
				pwMask = null;
				if (null != rguwMask)
				{
					iCount = rguwMask.Length;
				}
				else
				{
					iCount = 0;
				}

				enRC = tReaderErrorCode.REC_NoError;

				if (0 != iCount)
				{
					if ((0 < iCount) && (255 >= iCount))
					{
						pwMask = (ushort*)Module1.malloc((uint)(sizeof(ushort) * iCount));
						if (pwMask != null)
						{
							for (int i = 0; i < iCount; i++) { pwMask[i] = rguwMask[i]; }
						}
						else
						{
							enRC = tReaderErrorCode.REC_NoMemory;
						}
					}
					else
					{
						enRC = tReaderErrorCode.REC_WrongParameters;
					}
				}

				if (tReaderErrorCode.REC_NoError == enRC)
				{
					// The mask word count, range-checked above, is cast to byte for the port.
					if (true == this.m_pPort->SyncBlockPermalockAny(udwPassword, ubReadLock, (global::tTagMemoryBank)enTagMemoryBank, udwBlockPointer, (byte)iCount, pwMask))
					{
						enRC = tReaderErrorCode.REC_CommunicationError;
					}
					else
					{
						enRC = tReaderErrorCode.REC_NoError;
					}
				}

				Module1.free(pwMask);
			}
			else
			{
				enRC = tReaderErrorCode.REC_NotInitialized;
			}

			GC.KeepAlive(this);

			return enRC;
		}


		public void SetResultHandlerSyncBlockPermalockAny(tDelegateResultHandlerSyncBlockPermalockAny pResultHandlerSyncBlockPermalockAny)
		{
			this.m_pResultHandlerSyncBlockPermalockAny = pResultHandlerSyncBlockPermalockAny;
		}

		/// <summary>
		/// Permalock results are converted and forwarded like the other tag commands'.
		/// </summary>
		private unsafe void ResultHandlerSyncBlockPermalockAnyNative(global::tResultFlag enResultFlag, byte ubExtendedResultFlag, stEPCListEntry* pstEPCList, CPort* pPort, void* pTag)
		{
			tEPCListEntry[] rgstEPCList = MakeManagedArrayOfList(pstEPCList);
			tDelegateResultHandlerSyncBlockPermalockAny ResultHandlerSyncBlockPermalockAny;

			ResultHandlerSyncBlockPermalockAny = this.m_pResultHandlerSyncBlockPermalockAny;
			if (null != ResultHandlerSyncBlockPermalockAny)
			{
				ResultHandlerSyncBlockPermalockAny(this, (tResultFlag)enResultFlag, (tExtendedResultFlagMask)ubExtendedResultFlag, rgstEPCList);
			}

			return;
		}

		/// <summary>
		/// SyncBlockPermalockAny on the tag with the EPC given alone; a null EPC gives
		/// REC_WrongParameters.
		/// </summary>
		public unsafe tReaderErrorCode SyncBlockPermalockSpecific(CEPC pEPC, uint udwPassword, byte ubReadLock,
			tTagMemoryBank enTagMemoryBank, uint udwBlockPointer, ushort[] rguwMask)
		{
			ushort* puwEPC;
			int iCount;
			ushort* pwMask;
			tReaderErrorCode enRC;

			if (null != this.m_pPort)
			{
				enRC = tReaderErrorCode.REC_NoError;
				puwEPC = MakeNativeEPC(pEPC, ref enRC);
				// The mask uses MakeNativeArray's 255-word limit, and a failure there or in
				// MakeNativeEPC shares the one enRC.
				pwMask = MakeNativeArray(rguwMask, out iCount, ref enRC);

				if (tReaderErrorCode.REC_NoError == enRC)
				{
					if (true == this.m_pPort->SyncBlockPermalockSpecific(pEPC.GetEPCWordLength(), puwEPC, udwPassword, ubReadLock, (global::tTagMemoryBank)enTagMemoryBank, udwBlockPointer, (byte)iCount, pwMask))
					{
						enRC = tReaderErrorCode.REC_CommunicationError;
					}
					else
					{
						enRC = tReaderErrorCode.REC_NoError;
					}
				}

				Module1.free(puwEPC);
				Module1.free(pwMask);
			}
			else
			{
				enRC = tReaderErrorCode.REC_NotInitialized;
			}

			GC.KeepAlive(this);

			return enRC;
		}


		public void SetResultHandlerSyncBlockPermalockSpecific(tDelegateResultHandlerSyncBlockPermalockSpecific pResultHandlerSyncBlockPermalockSpecific)
		{
			this.m_pResultHandlerSyncBlockPermalockSpecific = pResultHandlerSyncBlockPermalockSpecific;
		}

		/// <summary>
		/// Same conversion, routed to the Specific permalock handler.
		/// </summary>
		private unsafe void ResultHandlerSyncBlockPermalockSpecificNative(global::tResultFlag enResultFlag, byte ubExtendedResultFlag, stEPCListEntry* pstEPCList, CPort* pPort, void* pTag)
		{
			tEPCListEntry[] rgstEPCList = MakeManagedArrayOfList(pstEPCList);
			tDelegateResultHandlerSyncBlockPermalockSpecific ResultHandlerSyncBlockPermalockSpecific;

			ResultHandlerSyncBlockPermalockSpecific = this.m_pResultHandlerSyncBlockPermalockSpecific;
			if (null != ResultHandlerSyncBlockPermalockSpecific)
			{
				ResultHandlerSyncBlockPermalockSpecific(this, (tResultFlag)enResultFlag, (tExtendedResultFlagMask)ubExtendedResultFlag, rgstEPCList);
			}

			return;
		}

		/// <summary>
		/// Validates the message against uwMessageBitLength, copies only the bytes those bits need
		/// into native memory, then sends password, ubCSI, the bit length and that buffer to the
		/// port. The bit length, not the byte count, is what the port receives.
		/// </summary>
		public unsafe tReaderErrorCode SyncAuthenticateAny(uint udwPassword, byte ubCSI, ushort uwMessageBitLength, byte[] rgubMessage)
		{
			int iCount;
			tReaderErrorCode enRC;

			if (null != this.m_pPort)
			{
				enRC = tReaderErrorCode.REC_NoError;

				unsafe
                {
					uint udwMessageByteLength;
					byte* pubMessage;

					pubMessage = null;
					if (null != rgubMessage)
					{
						iCount = rgubMessage.Length;
					}
					else
					{
						iCount = 0;
					}
					// udwMessageByteLength starts as the array length, so it stays 0 for a null or
					// empty array. The check further down relies on that.
					udwMessageByteLength = (uint)iCount;

					if (0 != iCount)
					{
						// For example, 12 bits need (12 + 7) / 8 = 2 bytes: a 2- or 3-byte array
						// passes and 2 bytes are copied, while a 1-byte array gives
						// REC_WrongParameters.
						if ((uint)iCount >= ((uwMessageBitLength + 7) / 8))
						{
							udwMessageByteLength = (uint)((uwMessageBitLength + 7) / 8);
							pubMessage = (byte*)Module1.malloc(udwMessageByteLength);
							if (pubMessage != null)
							{
								Marshal.Copy(rgubMessage, 0, (IntPtr)pubMessage, (int)udwMessageByteLength);
							}
							else
							{
								enRC = tReaderErrorCode.REC_NoMemory;
							}
						}
						else
						{
							enRC = tReaderErrorCode.REC_WrongParameters;
						}
					}

					// Non-zero bits with no message bytes, such as 12 bits and a null array, are
					// rejected here. A null array with 0 bits passes, and the port then gets a
					// null pointer.
					if ((0 != uwMessageBitLength) && (0 == udwMessageByteLength))
					{
						enRC = tReaderErrorCode.REC_WrongParameters;
					}
					else if (tReaderErrorCode.REC_NoError == enRC)
					{
						if (true == this.m_pPort->SyncAuthenticateAny(udwPassword, ubCSI, uwMessageBitLength, pubMessage))
						{
							enRC = tReaderErrorCode.REC_CommunicationError;
						}
						else
						{
							enRC = tReaderErrorCode.REC_NoError;
						}
					}

					// The message buffer is passed to free after the port call, on every path
					// where m_pPort is set.
					Module1.free(pubMessage);
				}
			}
			else
			{
				enRC = tReaderErrorCode.REC_NotInitialized;
			}

			GC.KeepAlive(this);

			return enRC;
		}


		public void SetResultHandlerSyncAuthenticateAny(tDelegateResultHandlerSyncAuthenticateAny pResultHandlerSyncAuthenticateAny)
		{
			this.m_pResultHandlerSyncAuthenticateAny = pResultHandlerSyncAuthenticateAny;
		}

		/// <summary>
		/// Authentication results are converted into the managed list and handed to the handler
		/// stored by SetResultHandlerSyncAuthenticateAny.
		/// </summary>
		private unsafe void ResultHandlerSyncAuthenticateAnyNative(global::tResultFlag enResultFlag, byte ubExtendedResultFlag, stEPCListEntry* pstEPCList, CPort* pPort, void* pTag)
		{
			tEPCListEntry[] rgstEPCList = MakeManagedArrayOfList(pstEPCList);
			tDelegateResultHandlerSyncAuthenticateAny ResultHandlerSyncAuthenticateAny;

			ResultHandlerSyncAuthenticateAny = this.m_pResultHandlerSyncAuthenticateAny;
			if (null != ResultHandlerSyncAuthenticateAny)
			{
				ResultHandlerSyncAuthenticateAny(this, (tResultFlag)enResultFlag, (tExtendedResultFlagMask)ubExtendedResultFlag, rgstEPCList);
			}

			return;
		}

	}
}
