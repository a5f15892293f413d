using System;
using System.Runtime.InteropServices;

namespace RRU4DotNet
{
	public partial class CRRU4 : IDisposable
	{

		public unsafe tReaderErrorCode GPIOAssignInputToActionlist(byte ubIOCard, byte ubInput, byte ubEdge, byte ubActionlist)
		{
			tReaderErrorCode enRC;

			// A null port means the reader was never opened or has already been released; the call
			// is refused without touching the device.
			if (null != this.m_pPort)
			{
				// The native call returns true on failure, so true maps to a communication error
				// and false to success. The same inverted convention applies to every native call
				// in this class.
				if (true == unsafe_SyncGPIOAssignInputToActionlist(this.m_pPort, ubIOCard, ubInput,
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

			// Keeps this object reachable until the native call has returned, so the finalizer
			// cannot release m_pPort while the call still uses it. Every command wrapper ends this
			// way.
			GC.KeepAlive(this);

			return enRC;
		}

		public delegate void tDelegateResultHandlerGPIOAssignInputToActionlist(CRRU4 Sender, tResultFlag enResultFlag, byte ubIOCard, byte ubInput, byte ubEdge);

        /// <summary>
        /// Replaces any earlier handler; passing null stops results for this command from reaching
        /// the caller.
        /// </summary>
        public void SetResultHandlerGPIOAssignInputToActionlist(tDelegateResultHandlerGPIOAssignInputToActionlist pResultHandlerGPIOAssignInputToActionlist)
        {
			this.m_pResultHandlerGPIOAssignInputToActionlist = pResultHandlerGPIOAssignInputToActionlist;
        }

		/// <summary>
		/// Called from the native side with this command's result. pPort and pTag are not forwarded
		/// to the managed handler.
		/// </summary>
		private unsafe void ResultHandlerGPIOAssignInputToActionlistNative(global::tResultFlag enResultFlag, byte ubIOCard, byte ubInput, byte ubEdge, CPort* pPort, void* pTag)
		{
			tDelegateResultHandlerGPIOAssignInputToActionlist ResultHandlerGPIOAssignInputToActionlist;

			// Reads the field once into a local so that a handler cleared or replaced on another
			// thread between the null check and the call cannot cause a null invocation.
			ResultHandlerGPIOAssignInputToActionlist = this.m_pResultHandlerGPIOAssignInputToActionlist;
			if (null != ResultHandlerGPIOAssignInputToActionlist)
			{
				ResultHandlerGPIOAssignInputToActionlist(this, (tResultFlag)enResultFlag, ubIOCard, ubInput, ubEdge);
			}

			return;
		}

		unsafe static extern bool unsafe_SyncGPIOAssignInputToActionlist(CPort* pPort, byte ubIOCard, byte ubInput, byte ubEdge, byte ubActionlist);

		public unsafe tReaderErrorCode SyncGetEPCs()
		{
			tReaderErrorCode enRC;

			if (null != this.m_pPort)
			{
				if (true == unsafe_SyncGetEPCs(this.m_pPort))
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

		public delegate void tDelegateResultHandlerSyncGetEPCs(CRRU4 Sender, tResultFlag enResultFlag, tExtendedResultFlagMask enuExtendedResultFlag, tEPCListEntry[] rgstEPCList);

		public void SetResultHandlerSyncGetEPCs(tDelegateResultHandlerSyncGetEPCs pResultHandlerSyncGetEPCs)
		{
			this.m_pResultHandlerSyncGetEPCs = pResultHandlerSyncGetEPCs;
		}

		private unsafe void ResultHandlerSyncGetEPCsNative(global::tResultFlag enResultFlag, byte ubExtendedResultFlag, stEPCListEntry* pstEPCList, CPort* pPort, void* pTag)
		{
			// The native list is turned into a managed array before the handler is checked, so the
			// conversion runs even when no handler is registered. The managed handler only ever
			// sees this copy, never the native list.
			tEPCListEntry[] rgstEPCList = MakeManagedArrayOfList(pstEPCList);
			tDelegateResultHandlerSyncGetEPCs ResultHandlerSyncGetEPCs;

			ResultHandlerSyncGetEPCs = this.m_pResultHandlerSyncGetEPCs;
			if (null != ResultHandlerSyncGetEPCs)
			{
				// The native flag byte is passed through as a mask value without range checking,
				// so bits outside the named values can reach the caller.
				ResultHandlerSyncGetEPCs(this, (tResultFlag)enResultFlag, (tExtendedResultFlagMask)ubExtendedResultFlag, rgstEPCList);
			}

			return;
		}

		unsafe static extern bool unsafe_SyncGetEPCs(CPort* pPort);

		/// <summary>
		/// The time to read is passed unchanged to the native bulk read; no range is enforced here.
		/// </summary>
		public unsafe tReaderErrorCode SyncBulkGetEPCs(ushort uwTimeToRead)
		{
			tReaderErrorCode enRC;

			if (null != this.m_pPort)
			{
				// The wrapper is named SyncBulkGetEPCs but calls the native entry point
				// unsafe_BulkGetEPCs.
				if (true == unsafe_BulkGetEPCs(this.m_pPort, uwTimeToRead))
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

		public delegate void tDelegateResultHandlerSyncBulkGetEPCs(CRRU4 Sender, tResultFlag enResultFlag, tExtendedResultFlagMask enuExtendedResultFlag, tEPCListEntry[] rgstEPCList);

		public void SetResultHandlerSyncBulkGetEPCs(tDelegateResultHandlerSyncBulkGetEPCs pResultHandlerSyncBulkGetEPCs)
		{
			this.m_pResultHandlerSyncBulkGetEPCs = pResultHandlerSyncBulkGetEPCs;
		}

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

		unsafe static extern bool unsafe_BulkGetEPCs(CPort* pPort, ushort uwTimeToRead);

		/// <summary>
		/// The word pointer and count go to the native side unchanged; ubCount as a byte caps a
		/// read at 255 words.
		/// </summary>
		public unsafe tReaderErrorCode SyncReadDataAny(uint udwPassword,
			tTagMemoryBank enTagMemoryBank, uint udwWordPointer, byte ubCount)
		{
			tReaderErrorCode enRC;

			if (null != this.m_pPort)
			{
				if (true == unsafe_SyncReadDataAny(this.m_pPort,
					udwPassword, (global::tTagMemoryBank)enTagMemoryBank, udwWordPointer, ubCount))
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

		public delegate void tDelegateResultHandlerSyncReadDataAny(CRRU4 Sender, tResultFlag enResultFlag, tExtendedResultFlagMask enuExtendedResultFlag, tEPCListEntry[] rgstEPCList);

		public void SetResultHandlerSyncReadDataAny(tDelegateResultHandlerSyncReadDataAny pResultHandlerSyncReadDataAny)
		{
			this.m_pResultHandlerSyncReadDataAny = pResultHandlerSyncReadDataAny;
		}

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
		/// Only the Any variant of this command is started in this file; these Specific handlers
		/// just forward results reported through the same native callback scheme.
		/// </summary>
		public delegate void tDelegateResultHandlerSyncReadDataSpecific(CRRU4 Sender, tResultFlag enResultFlag, tExtendedResultFlagMask enuExtendedResultFlag, tEPCListEntry[] rgstEPCList);

		public void SetResultHandlerSyncReadDataSpecific(tDelegateResultHandlerSyncReadDataSpecific pResultHandlerSyncReadDataSpecific)
		{
			this.m_pResultHandlerSyncReadDataSpecific = pResultHandlerSyncReadDataSpecific;
		}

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

		public delegate void tDelegateResultHandlerSyncMultiReadDataAny(CRRU4 Sender, tResultFlag enResultFlag, tExtendedResultFlagMask enuExtendedResultFlag, tEPCListEntry[] rgstEPCList);

		public void SetResultHandlerSyncMultiReadDataAny(tDelegateResultHandlerSyncMultiReadDataAny pResultHandlerSyncMultiReadDataAny)
		{
			this.m_pResultHandlerSyncMultiReadDataAny = pResultHandlerSyncMultiReadDataAny;
		}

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

		public delegate void tDelegateResultHandlerSyncMultiReadDataSpecific(CRRU4 Sender, tResultFlag enResultFlag, tExtendedResultFlagMask enuExtendedResultFlag, tEPCListEntry[] rgstEPCList);

		public void SetResultHandlerSyncMultiReadDataSpecific(tDelegateResultHandlerSyncMultiReadDataSpecific pResultHandlerSyncMultiReadDataSpecific)
		{
			this.m_pResultHandlerSyncMultiReadDataSpecific = pResultHandlerSyncMultiReadDataSpecific;
		}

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

		unsafe static extern bool unsafe_SyncReadDataAny(CPort* pPort,
			uint udwPassword, global::tTagMemoryBank enTagMemoryBank, uint udwWordPointer, byte ubCount);

		/// <summary>
		/// Takes the same parameters as SyncReadDataAny but goes to a separate native entry point.
		/// </summary>
		public unsafe tReaderErrorCode SyncReadVarAny(uint udwPassword, tTagMemoryBank enTagMemoryBank, uint udwWordPointer, byte ubCount)
		{
			tReaderErrorCode enRC;

			if (null != this.m_pPort)
			{
				if (true == unsafe_SyncReadVarAny(this.m_pPort, udwPassword, (global::tTagMemoryBank)enTagMemoryBank, udwWordPointer, ubCount))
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

		public delegate void tDelegateResultHandlerSyncReadVarAny(CRRU4 Sender, tResultFlag enResultFlag, tExtendedResultFlagMask enuExtendedResultFlag, tEPCListEntry[] rgstEPCList);

		public void SetResultHandlerSyncReadVarAny(tDelegateResultHandlerSyncReadVarAny pResultHandlerSyncReadVarAny)
		{
			this.m_pResultHandlerSyncReadVarAny = pResultHandlerSyncReadVarAny;
		}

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

		public delegate void tDelegateResultHandlerSyncReadVarSpecific(CRRU4 Sender, tResultFlag enResultFlag, tExtendedResultFlagMask enuExtendedResultFlag, tEPCListEntry[] rgstEPCList);

		public void SetResultHandlerSyncReadVarSpecific(tDelegateResultHandlerSyncReadVarSpecific pResultHandlerSyncReadVarSpecific)
		{
			this.m_pResultHandlerSyncReadVarSpecific = pResultHandlerSyncReadVarSpecific;
		}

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

		unsafe static extern bool unsafe_SyncReadVarAny(CPort* pPort,
			uint udwPassword, global::tTagMemoryBank enTagMemoryBank, uint udwWordPointer, byte ubCount);

		/// <summary>
		/// Writes rguwData word by word starting at udwWordPointer. A null array is treated the
		/// same as an empty one.
		/// </summary>
		public unsafe tReaderErrorCode SyncWriteDataAny(uint udwPassword,
			tTagMemoryBank enTagMemoryBank, uint udwWordPointer, ushort[] rguwData)
		{
			int iCount;
			ushort* pwData;
			tReaderErrorCode enRC;

			if (null != this.m_pPort)
			{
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

				if (0 != iCount)
				{
					// The native count is a byte, so more than 255 words cannot be expressed; 256
					// words would wrap to 0 in the cast below. The lower bound cannot fail here
					// because 0 was excluded above and a length is never negative.
					if ((0 < iCount) && (255 >= iCount))
					{
						// The managed array is copied into native memory so the native side gets a
						// stable pointer that the garbage collector will not move.
						pwData = (ushort*)malloc((uint)(sizeof(ushort) * iCount));
						if (pwData != null)
						{
							IntPtr pTMP;

							pTMP = (IntPtr)(void*)pwData;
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
					if (true == unsafe_SyncWriteDataAny(this.m_pPort,
						udwPassword, (global::tTagMemoryBank)enTagMemoryBank, udwWordPointer, (byte)iCount, pwData))
					{
						enRC = tReaderErrorCode.REC_CommunicationError;
					}
					else
					{
						enRC = tReaderErrorCode.REC_NoError;
					}
				}

				// Freed after the native call returns, so the native side must not keep the
				// pointer past the call. pwData is still null on the empty, rejected and
				// out-of-memory paths.
				free(pwData);
			}
			else
			{
				enRC = tReaderErrorCode.REC_NotInitialized;
			}

			GC.KeepAlive(this);

			return enRC;
		}

		public delegate void tDelegateResultHandlerSyncWriteDataAny(CRRU4 Sender, tResultFlag enResultFlag, tExtendedResultFlagMask enuExtendedResultFlag, tEPCListEntry[] rgstEPCList);

		public void SetResultHandlerSyncWriteDataAny(tDelegateResultHandlerSyncWriteDataAny pResultHandlerSyncWriteDataAny)
		{
			this.m_pResultHandlerSyncWriteDataAny = pResultHandlerSyncWriteDataAny;
		}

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

		public delegate void tDelegateResultHandlerSyncWriteDataSpecific(CRRU4 Sender, tResultFlag enResultFlag, tExtendedResultFlagMask enuExtendedResultFlag, tEPCListEntry[] rgstEPCList);

		public void SetResultHandlerSyncWriteDataSpecific(tDelegateResultHandlerSyncWriteDataSpecific pResultHandlerSyncWriteDataSpecific)
		{
			this.m_pResultHandlerSyncWriteDataSpecific = pResultHandlerSyncWriteDataSpecific;
		}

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

		unsafe static extern bool unsafe_SyncWriteDataAny(CPort* pPort,
			uint udwPassword, global::tTagMemoryBank enTagMemoryBank, uint udwWordPointer, byte ubCount, ushort* pwData);

		/// <summary>
		/// Writes data under a mask of the same word count. Each array may hold at most 255 words.
		/// </summary>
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
						pwData = (ushort*)malloc((uint)(sizeof(ushort) * iDataCount));
						if (pwData != null)
						{
							IntPtr pTMP;

							pTMP = (IntPtr)(void*)pwData;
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

				// The mask is checked and copied even when the data step already failed, so a
				// later error code here can overwrite REC_NoMemory with REC_WrongParameters or the
				// reverse; either way the call is skipped.
				if (0 != iMaskCount)
				{
					if ((0 < iMaskCount) && (255 >= iMaskCount))
					{
						pwMask = (ushort*)malloc((uint)(sizeof(ushort) * iMaskCount));
						if (pwMask != null)
						{
							IntPtr pTMP;

							pTMP = (IntPtr)(void*)pwMask;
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

				// Data and mask must be the same length, word for word. Two null arrays give 0 and
				// 0 and pass, reaching the native call with a zero count and null pointers.
				if (iDataCount != iMaskCount)
				{
					// This check runs after both buffers are built, so a length mismatch still
					// allocates and copies both arrays first; they are released by the frees
					// below.
					enRC = tReaderErrorCode.REC_WrongParameters;
				}
				else if (tReaderErrorCode.REC_NoError == enRC)
				{
					if (true == unsafe_SyncWriteMaskedDataAny(
						this.m_pPort,
						udwPassword, (global::tTagMemoryBank)enTagMemoryBank, udwWordPointer, (byte)iDataCount, pwData, pwMask))
					{
						enRC = tReaderErrorCode.REC_CommunicationError;
					}
					else
					{
						enRC = tReaderErrorCode.REC_NoError;
					}
				}

				// Both buffers are freed on every path in the initialized branch; each is null
				// when not allocated.
				free(pwData);
				free(pwMask);
			}
			else
			{
				enRC = tReaderErrorCode.REC_NotInitialized;
			}

			GC.KeepAlive(this);

			return enRC;
		}

		public delegate void tDelegateResultHandlerSyncWriteMaskedDataAny(CRRU4 Sender, tResultFlag enResultFlag, tExtendedResultFlagMask enuExtendedResultFlag, tEPCListEntry[] rgstEPCList);

		public void SetResultHandlerSyncWriteMaskedDataAny(tDelegateResultHandlerSyncWriteMaskedDataAny pResultHandlerSyncWriteMaskedDataAny)
		{
			this.m_pResultHandlerSyncWriteMaskedDataAny = pResultHandlerSyncWriteMaskedDataAny;
		}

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

		public delegate void tDelegateResultHandlerSyncWriteMaskedDataSpecific(CRRU4 Sender, tResultFlag enResultFlag, tExtendedResultFlagMask enuExtendedResultFlag, tEPCListEntry[] rgstEPCList);

		public void SetResultHandlerSyncWriteMaskedDataSpecific(tDelegateResultHandlerSyncWriteMaskedDataSpecific pResultHandlerSyncWriteMaskedDataSpecific)
		{
			this.m_pResultHandlerSyncWriteMaskedDataSpecific = pResultHandlerSyncWriteMaskedDataSpecific;
		}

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

		unsafe static extern bool unsafe_SyncWriteMaskedDataAny(CPort* pPort,
			uint udwPassword, global::tTagMemoryBank enTagMemoryBank, uint udwWordPointer, byte ubCount, ushort* pwData, ushort* pwMask);

		/// <summary>
		/// Erases ubCount words from the word pointer onward; ubCount is a byte, so the limit is
		/// 255.
		/// </summary>
		public unsafe tReaderErrorCode SyncBlockEraseAny(uint udwPassword,
			tTagMemoryBank enTagMemoryBank, uint udwWordPointer, byte ubCount)
		{
			tReaderErrorCode enRC;

			if (null != this.m_pPort)
			{
				if (true == unsafe_SyncBlockEraseAny(this.m_pPort, udwPassword, (global::tTagMemoryBank)enTagMemoryBank, udwWordPointer, ubCount))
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

		public delegate void tDelegateResultHandlerSyncBlockEraseAny(CRRU4 Sender, tResultFlag enResultFlag, tExtendedResultFlagMask enuExtendedResultFlag, tEPCListEntry[] rgstEPCList);

		public void SetResultHandlerSyncBlockEraseAny(tDelegateResultHandlerSyncBlockEraseAny pResultHandlerSyncBlockEraseAny)
		{
			this.m_pResultHandlerSyncBlockEraseAny = pResultHandlerSyncBlockEraseAny;
		}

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

		public delegate void tDelegateResultHandlerSyncBlockEraseSpecific(CRRU4 Sender, tResultFlag enResultFlag, tExtendedResultFlagMask enuExtendedResultFlag, tEPCListEntry[] rgstEPCList);

		public void SetResultHandlerSyncBlockEraseSpecific(tDelegateResultHandlerSyncBlockEraseSpecific pResultHandlerSyncBlockEraseSpecific)
		{
			this.m_pResultHandlerSyncBlockEraseSpecific = pResultHandlerSyncBlockEraseSpecific;
		}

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

		unsafe static extern bool unsafe_SyncBlockEraseAny(CPort* pPort,
			uint udwPassword, global::tTagMemoryBank enTagMemoryBank, uint udwWordPointer, byte ubCount);

		/// <summary>
		/// The password and lock payload go to the native side as they are; the payload is not
		/// checked here.
		/// </summary>
		public unsafe tReaderErrorCode SyncLockAny(uint udwPassword, uint udwPayload)
		{
			tReaderErrorCode enRC;

			if (null != this.m_pPort)
			{
				if (true == unsafe_SyncLockAny(this.m_pPort, udwPassword, udwPayload))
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

		public delegate void tDelegateResultHandlerSyncLockAny(CRRU4 Sender, tResultFlag enResultFlag, tExtendedResultFlagMask enuExtendedResultFlag, tEPCListEntry[] rgstEPCList);

		public void SetResultHandlerSyncLockAny(tDelegateResultHandlerSyncLockAny pResultHandlerSyncLockAny)
		{
			this.m_pResultHandlerSyncLockAny = pResultHandlerSyncLockAny;
		}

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

		public delegate void tDelegateResultHandlerSyncLockSpecific(CRRU4 Sender, tResultFlag enResultFlag, tExtendedResultFlagMask enuExtendedResultFlag, tEPCListEntry[] rgstEPCList);

		public void SetResultHandlerSyncLockSpecific(tDelegateResultHandlerSyncLockSpecific pResultHandlerSyncLockSpecific)
		{
			this.m_pResultHandlerSyncLockSpecific = pResultHandlerSyncLockSpecific;
		}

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

		unsafe static extern bool unsafe_SyncLockAny(CPort* pPort,
			uint udwPassword, uint udwPayload);

		/// <summary>
		/// The recommissioning bits are forwarded as given, next to the kill password.
		/// </summary>
		public unsafe tReaderErrorCode SyncKillAny(uint udwPassword, byte ubRecommissioningBits)
		{
			tReaderErrorCode enRC;

			if (null != this.m_pPort)
			{
				if (true == unsafe_SyncKillAny(this.m_pPort, udwPassword, ubRecommissioningBits))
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

		public delegate void tDelegateResultHandlerSyncKillAny(CRRU4 Sender, tResultFlag enResultFlag, tExtendedResultFlagMask enuExtendedResultFlag, tEPCListEntry[] rgstEPCList);

		public void SetResultHandlerSyncKillAny(tDelegateResultHandlerSyncKillAny pResultHandlerSyncKillAny)
		{
			this.m_pResultHandlerSyncKillAny = pResultHandlerSyncKillAny;
		}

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

		public delegate void tDelegateResultHandlerSyncKillSpecific(CRRU4 Sender, tResultFlag enResultFlag, tExtendedResultFlagMask enuExtendedResultFlag, tEPCListEntry[] rgstEPCList);

		public void SetResultHandlerSyncKillSpecific(tDelegateResultHandlerSyncKillSpecific pResultHandlerSyncKillSpecific)
		{
			this.m_pResultHandlerSyncKillSpecific = pResultHandlerSyncKillSpecific;
		}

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

		unsafe static extern bool unsafe_SyncKillAny(CPort* pPort,
			uint udwPassword, byte ubRecommissioningBits);

		/// <summary>
		/// Sets the block permalock starting at the block pointer; each mask word covers one step
		/// of the range, and the range count is the mask length.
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
					// The range count goes to the native side as a byte, so a mask is limited to
					// 255 words, just as for writes.
					if ((0 < iCount) && (255 >= iCount))
					{
						pwMask = (ushort*)malloc((uint)(sizeof(ushort) * iCount));
						if (pwMask != null)
						{
							IntPtr pTMP;

							pTMP = (IntPtr)(void*)pwMask;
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
					if (true == unsafe_SyncBlockPermalockAny(this.m_pPort,
						udwPassword, ubReadLock, (global::tTagMemoryBank)enTagMemoryBank, udwBlockPointer, (byte)iCount, pwMask))
					{
						enRC = tReaderErrorCode.REC_CommunicationError;
					}
					else
					{
						enRC = tReaderErrorCode.REC_NoError;
					}
				}

				// Released on every initialized path, after the native call; pwMask is null when
				// nothing was allocated.
				free(pwMask);
			}
			else
			{
				enRC = tReaderErrorCode.REC_NotInitialized;
			}

			GC.KeepAlive(this);

			return enRC;
		}

		public delegate void tDelegateResultHandlerSyncBlockPermalockAny(CRRU4 Sender, tResultFlag enResultFlag, tExtendedResultFlagMask enuExtendedResultFlag, tEPCListEntry[] rgstEPCList);

		public void SetResultHandlerSyncBlockPermalockAny(tDelegateResultHandlerSyncBlockPermalockAny pResultHandlerSyncBlockPermalockAny)
		{
			this.m_pResultHandlerSyncBlockPermalockAny = pResultHandlerSyncBlockPermalockAny;
		}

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

		public delegate void tDelegateResultHandlerSyncBlockPermalockSpecific(CRRU4 Sender, tResultFlag enResultFlag, tExtendedResultFlagMask enuExtendedResultFlag, tEPCListEntry[] rgstEPCList);

		public void SetResultHandlerSyncBlockPermalockSpecific(tDelegateResultHandlerSyncBlockPermalockSpecific pResultHandlerSyncBlockPermalockSpecific)
		{
			this.m_pResultHandlerSyncBlockPermalockSpecific = pResultHandlerSyncBlockPermalockSpecific;
		}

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

		unsafe static extern bool unsafe_SyncBlockPermalockAny(CPort* pPort,
			uint udwPassword, byte ubReadLock, global::tTagMemoryBank enTagMemoryBank, uint udwBlockPointer, byte ubRange, ushort* puwMask);

		/// <summary>
		/// The message is given as a bit length plus a byte array; only the bytes the bit length
		/// needs are sent.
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
					// Starts as the array length, so when no message is given it stays 0 and a
					// nonzero bit length is rejected below; when a message is given it is replaced
					// by the byte count derived from the bit length.
					udwMessageByteLength = (uint)iCount;

					if (0 != iCount)
					{
						// The array must hold at least as many bytes as the bit length needs,
						// rounded up. For 20 bits, (20 + 7) / 8 = 3, so a message of 3 or more
						// bytes passes and only the first 3 are copied; extra bytes are ignored.
						if ((uint)iCount >= ((uwMessageBitLength + 7) / 8))
						{
							udwMessageByteLength = (uint)((uwMessageBitLength + 7) / 8);
							pubMessage = (byte*)malloc(udwMessageByteLength);
							if (pubMessage != null)
							{
								IntPtr pTMP;

								pTMP = (IntPtr)(void*)pubMessage;
								// Copies only the rounded-up byte count, never the whole array, so
								// the native buffer is exactly as large as the bit length
								// requires.
								Marshal.Copy(rgubMessage, 0, pTMP, (int)udwMessageByteLength);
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

					// A nonzero bit length with no message bytes is rejected. A zero bit length
					// with no message is let through and passes a null message pointer to the
					// native call.
					if ((0 != uwMessageBitLength) && (0 == udwMessageByteLength))
					{
						enRC = tReaderErrorCode.REC_WrongParameters;
					}
					else if (tReaderErrorCode.REC_NoError == enRC)
					{
						if (true == unsafe_SyncAuthenticateAny(
							this.m_pPort, udwPassword, ubCSI, uwMessageBitLength, pubMessage))
						{
							enRC = tReaderErrorCode.REC_CommunicationError;
						}
						else
						{
							enRC = tReaderErrorCode.REC_NoError;
						}
					}

					// Runs on every path inside the initialized branch, including the rejected and
					// out-of-memory ones; pubMessage is still null there when nothing was
					// allocated.
					free(pubMessage);
				}
			}
			else
			{
				enRC = tReaderErrorCode.REC_NotInitialized;
			}

			GC.KeepAlive(this);

			return enRC;
		}

		public delegate void tDelegateResultHandlerSyncAuthenticateAny(CRRU4 Sender, tResultFlag enResultFlag, tExtendedResultFlagMask enuExtendedResultFlag, tEPCListEntry[] rgstEPCList);

		public void SetResultHandlerSyncAuthenticateAny(tDelegateResultHandlerSyncAuthenticateAny pResultHandlerSyncAuthenticateAny)
		{
			this.m_pResultHandlerSyncAuthenticateAny = pResultHandlerSyncAuthenticateAny;
		}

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

		unsafe static extern bool unsafe_SyncAuthenticateAny(CPort* pPort,
			uint udwPassword, byte ubCSI, ushort uwMessageBitLength, byte* pubMessage);

	}
}
