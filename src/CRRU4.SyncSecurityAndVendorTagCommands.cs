using System;
using System.Runtime.InteropServices;

#pragma warning disable 1591, 414

namespace RRU4DotNet
{
	public partial class CRRU4 : IDisposable
	{
		// ----- Delegate for Handling a Specific Response Packet --------------------------------------------------

		///<summary>
		///Sends SyncAuthenticateAny to the tag with the EPC given alone; a null EPC gives
		///REC_WrongParameters.
		///</summary>
		public unsafe tReaderErrorCode SyncAuthenticateSpecific(CEPC pEPC, uint udwPassword, byte ubCSI, ushort uwMessageBitLength, byte[] rgubMessage)
		{
			tReaderErrorCode enReturnValue = tReaderErrorCode.REC_NotInitialized;
			CPort* pPort = m_pPort;
			if (null != pPort)
			{
				enReturnValue = tReaderErrorCode.REC_NoError;
				ushort* puwEPC = MakeNativeEPC(pEPC, ref enReturnValue);
				byte* pubMessage = MakeNativeMessage(rgubMessage, uwMessageBitLength, ref enReturnValue);
				if (tReaderErrorCode.REC_NoError == enReturnValue)
				{
					enReturnValue = pPort->SyncAuthenticateSpecific(pEPC.GetEPCWordLength(), puwEPC, udwPassword, ubCSI, uwMessageBitLength, pubMessage) ? (tReaderErrorCode.REC_CommunicationError) : (tReaderErrorCode.REC_NoError);
				}
				Module1.free(puwEPC);
				Module1.free(pubMessage);
			}
			GC.KeepAlive(this);
			return enReturnValue;
		}

		// ----- Delegate for Handling a Specific Response Packet --------------------------------------------------

		///<summary>
		///Registers a delegate to handle the response with RRUPacketCommandID_EAUTHENTICATE_AUTHENTICATE_SPECIFIC.
		///</summary>
		public void SetResultHandlerSyncAuthenticateSpecific(tDelegateResultHandlerSyncAuthenticateSpecific pResultHandlerSyncAuthenticateSpecific)
		{
			m_pResultHandlerSyncAuthenticateSpecific = pResultHandlerSyncAuthenticateSpecific;
		}
		/// <summary>
		/// Called from native code with the outcome of an authenticate-specific command. The EPC
		/// list is turned into a managed array before the handler is looked up, so the conversion
		/// runs even when no handler is registered.
		/// </summary>
		private unsafe void ResultHandlerSyncAuthenticateSpecificNative(global::tResultFlag enResultFlag, byte ubExtendedResultFlag, stEPCListEntry* pstEPCList, CPort* pPort, void* pTag)
		{
			tEPCListEntry[] rgstEPCList = MakeManagedArrayOfList(pstEPCList);
			// The field is read once into a local. A concurrent Set call that clears it between
			// the null check and the call therefore cannot make the call go through null.
			var handler = m_pResultHandlerSyncAuthenticateSpecific;
			if (null != handler)
			{
				// The native result flag and the extended result byte are cast straight to the
				// managed enum types. This relies on the managed values matching the native ones
				// one for one.
				handler(this, (tResultFlag)enResultFlag, (tExtendedResultFlagMask)ubExtendedResultFlag, rgstEPCList);
			}
		}

		// ----- Delegate for Handling a Specific Response Packet --------------------------------------------------

		///<summary>
		///Sends the command RRUPacketCommandID_EAUTHENTICATE_UNTRACEABLE_ANY to the reader.
		///</summary>
		public unsafe tReaderErrorCode SyncUntraceableAny(uint udwPassword, bool bU, byte ubEPC, byte ubTID, bool bUser, byte ubRange)
		{
			// The result starts as NotInitialized, so a method called with no open port reports
			// that without reaching native code.
			tReaderErrorCode enReturnValue = tReaderErrorCode.REC_NotInitialized;
			// The port pointer is copied once, so the pointer that was checked for null is the
			// same one passed to the native call.
			CPort* pPort = m_pPort;
			if (null != pPort)
			{
				// The native call returns true on failure. True maps to CommunicationError and
				// false to NoError.
				enReturnValue = pPort->SyncUntraceableAny(udwPassword, bU, ubEPC, ubTID, bUser, ubRange) ? (tReaderErrorCode.REC_CommunicationError) : (tReaderErrorCode.REC_NoError);
			}
			// Keeps this object reachable until the native call has returned. Otherwise it could
			// be collected, and finalized, while native code still uses its port.
			GC.KeepAlive(this);
			return enReturnValue;
		}

		// ----- Delegate for Handling a Specific Response Packet --------------------------------------------------

		///<summary>
		///Registers a delegate to handle the response with RRUPacketCommandID_EAUTHENTICATE_UNTRACEABLE_ANY.
		///</summary>
		public void SetResultHandlerSyncUntraceableAny(tDelegateResultHandlerSyncUntraceableAny pResultHandlerSyncUntraceableAny)
		{
			m_pResultHandlerSyncUntraceableAny = pResultHandlerSyncUntraceableAny;
		}
		/// <summary>
		/// Receives the untraceable-any response. The handler is copied to a local before the null
		/// test for the same reason as the other handlers.
		/// </summary>
		private unsafe void ResultHandlerSyncUntraceableAnyNative(global::tResultFlag enResultFlag, byte ubExtendedResultFlag, stEPCListEntry* pstEPCList, CPort* pPort, void* pTag)
		{
			tEPCListEntry[] rgstEPCList = MakeManagedArrayOfList(pstEPCList);
			var handler = m_pResultHandlerSyncUntraceableAny;
			if (null != handler)
			{
				handler(this, (tResultFlag)enResultFlag, (tExtendedResultFlagMask)ubExtendedResultFlag, rgstEPCList);
			}
		}

		// ----- Delegate for Handling a Specific Response Packet --------------------------------------------------

		///<summary>
		///Sends the command RRUPacketCommandID_EREAD_AND_WRITE_READ_BUFFER_ANY to the reader.
		///</summary>
		public unsafe tReaderErrorCode SyncReadBufferAny(uint udwPassword, ushort uwWordPointer, ushort uwBitCount)
		{
			tReaderErrorCode enReturnValue = tReaderErrorCode.REC_NotInitialized;
			CPort* pPort = m_pPort;
			if (null != pPort)
			{
				enReturnValue = pPort->SyncReadBufferAny(udwPassword, uwWordPointer, uwBitCount) ? (tReaderErrorCode.REC_CommunicationError) : (tReaderErrorCode.REC_NoError);
			}
			GC.KeepAlive(this);
			return enReturnValue;
		}

		// ----- Delegate for Handling a Specific Response Packet --------------------------------------------------

		///<summary>
		///Registers a delegate to handle the response with RRUPacketCommandID_EREAD_AND_WRITE_READ_BUFFER_ANY.
		///</summary>
		public void SetResultHandlerSyncReadBufferAny(tDelegateResultHandlerSyncReadBufferAny pResultHandlerSyncReadBufferAny)
		{
			m_pResultHandlerSyncReadBufferAny = pResultHandlerSyncReadBufferAny;
		}
		private unsafe void ResultHandlerSyncReadBufferAnyNative(global::tResultFlag enResultFlag, byte ubExtendedResultFlag, stEPCListEntry* pstEPCList, CPort* pPort, void* pTag)
		{
			tEPCListEntry[] rgstEPCList = MakeManagedArrayOfList(pstEPCList);
			var handler = m_pResultHandlerSyncReadBufferAny;
			if (null != handler)
			{
				handler(this, (tResultFlag)enResultFlag, (tExtendedResultFlagMask)ubExtendedResultFlag, rgstEPCList);
			}
		}

		// ----- Delegate for Handling a Specific Response Packet --------------------------------------------------

		///<summary>
		///Sends SyncReadBufferAny to the tag with the EPC given alone; a null EPC gives
		///REC_WrongParameters.
		///</summary>
		public unsafe tReaderErrorCode SyncReadBufferSpecific(CEPC pEPC, uint udwPassword, ushort uwWordPointer, ushort uwBitCount)
		{
			tReaderErrorCode enReturnValue = tReaderErrorCode.REC_NotInitialized;
			CPort* pPort = m_pPort;
			if (null != pPort)
			{
				enReturnValue = tReaderErrorCode.REC_NoError;
				ushort* puwEPC = MakeNativeEPC(pEPC, ref enReturnValue);
				if (tReaderErrorCode.REC_NoError == enReturnValue)
				{
					enReturnValue = pPort->SyncReadBufferSpecific(pEPC.GetEPCWordLength(), puwEPC, udwPassword, uwWordPointer, uwBitCount) ? (tReaderErrorCode.REC_CommunicationError) : (tReaderErrorCode.REC_NoError);
				}
				Module1.free(puwEPC);
			}
			GC.KeepAlive(this);
			return enReturnValue;
		}

		// ----- Delegate for Handling a Specific Response Packet --------------------------------------------------

		///<summary>
		///Registers a delegate to handle the response with RRUPacketCommandID_EREAD_AND_WRITE_READ_BUFFER_SPECIFIC.
		///</summary>
		public void SetResultHandlerSyncReadBufferSpecific(tDelegateResultHandlerSyncReadBufferSpecific pResultHandlerSyncReadBufferSpecific)
		{
			m_pResultHandlerSyncReadBufferSpecific = pResultHandlerSyncReadBufferSpecific;
		}
		private unsafe void ResultHandlerSyncReadBufferSpecificNative(global::tResultFlag enResultFlag, byte ubExtendedResultFlag, stEPCListEntry* pstEPCList, CPort* pPort, void* pTag)
		{
			tEPCListEntry[] rgstEPCList = MakeManagedArrayOfList(pstEPCList);
			var handler = m_pResultHandlerSyncReadBufferSpecific;
			if (null != handler)
			{
				handler(this, (tResultFlag)enResultFlag, (tExtendedResultFlagMask)ubExtendedResultFlag, rgstEPCList);
			}
		}

		// ----- Delegate for Handling a Specific Response Packet --------------------------------------------------

		///<summary>
		///Sends the command RRUPacketCommandID_EREAD_AND_WRITE_READ_AFTER_WRITE_ANY to the reader.
		///</summary>
		public unsafe tReaderErrorCode SyncReadAfterWriteAny(uint udwPassword, tTagMemoryBank enTagMemoryBank, uint udwWordPointer, ushort[] rguwData)
		{
			// This method and the other buffer-building commands test the field m_pPort directly,
			// not a local copy.
			tReaderErrorCode enReturnValue;
			if (null != m_pPort)
			{
				enReturnValue = tReaderErrorCode.REC_NoError;
				ushort* pBuffer = null;
				int iWordCount;
				// A null array counts the same as an empty one. Either way zero words are sent and
				// the buffer pointer stays null.
				if (null == rguwData)
				{
					iWordCount = 0;
				}
				else
				{
					iWordCount = rguwData.Length;
				}
				if (0 != iWordCount)
				{
					// The count is later narrowed to a byte, so at most 255 words are allowed. For
					// example, 256 words give WrongParameters instead of wrapping to a count of 0.
					if (255 >= iWordCount)
					{
						// The size is given in bytes, two per word. For example, 4 words allocate
						// 8 bytes.
						pBuffer = (ushort*)Module1.malloc((uint)(iWordCount * sizeof(ushort)));
						if (null != pBuffer)
						{
							for (int i = 0; i < iWordCount; i++)
							{
								// Words are copied one at a time into unmanaged memory, so the
								// native call never sees the managed array.
								pBuffer[i] = rguwData[i];
							}
						}
						else
						{
							// A failed allocation is reported as NoMemory and the command is not
							// sent.
							enReturnValue = tReaderErrorCode.REC_NoMemory;
						}
					}
					else
					{
						enReturnValue = tReaderErrorCode.REC_WrongParameters;
					}
				}
				// The command goes out only if validation and allocation both succeeded. With zero
				// words it goes out with a count of 0 and a null buffer.
				if (tReaderErrorCode.REC_NoError == enReturnValue)
				{
					// The cast to byte is lossless here because the count was limited to 255
					// above.
					enReturnValue = m_pPort->SyncReadAfterWriteAny(udwPassword, (global::tTagMemoryBank)enTagMemoryBank, udwWordPointer, (byte)iWordCount, pBuffer) ? (tReaderErrorCode.REC_CommunicationError) : (tReaderErrorCode.REC_NoError);
				}
				// Runs on every path inside the port check: after a send, after a rejected count,
				// or after a failed allocation. When the pointer is still null, the standard C
				// free does nothing.
				Module1.free(pBuffer);
			}
			else
			{
				enReturnValue = tReaderErrorCode.REC_NotInitialized;
			}
			GC.KeepAlive(this);
			return enReturnValue;
		}

		// ----- Delegate for Handling a Specific Response Packet --------------------------------------------------

		///<summary>
		///Registers a delegate to handle the response with RRUPacketCommandID_EREAD_AND_WRITE_READ_AFTER_WRITE_ANY.
		///</summary>
		public void SetResultHandlerSyncReadAfterWriteAny(tDelegateResultHandlerSyncReadAfterWriteAny pResultHandlerSyncReadAfterWriteAny)
		{
			m_pResultHandlerSyncReadAfterWriteAny = pResultHandlerSyncReadAfterWriteAny;
		}
		/// <summary>
		/// Receives the read-after-write-any response.
		/// </summary>
		private unsafe void ResultHandlerSyncReadAfterWriteAnyNative(global::tResultFlag enResultFlag, byte ubExtendedResultFlag, stEPCListEntry* pstEPCList, CPort* pPort, void* pTag)
		{
			tEPCListEntry[] rgstEPCList = MakeManagedArrayOfList(pstEPCList);
			var handler = m_pResultHandlerSyncReadAfterWriteAny;
			if (null != handler)
			{
				handler(this, (tResultFlag)enResultFlag, (tExtendedResultFlagMask)ubExtendedResultFlag, rgstEPCList);
			}
		}

		// ----- Delegate for Handling a Specific Response Packet --------------------------------------------------

		///<summary>
		///Sends SyncReadAfterWriteAny to the tag with the EPC given alone; a null EPC gives
		///REC_WrongParameters.
		///</summary>
		public unsafe tReaderErrorCode SyncReadAfterWriteSpecific(CEPC pEPC, uint udwPassword, tTagMemoryBank enTagMemoryBank, uint udwWordPointer, ushort[] rguwData)
		{
			tReaderErrorCode enReturnValue = tReaderErrorCode.REC_NotInitialized;
			CPort* pPort = m_pPort;
			if (null != pPort)
			{
				enReturnValue = tReaderErrorCode.REC_NoError;
				ushort* puwEPC = MakeNativeEPC(pEPC, ref enReturnValue);
				int iWordCount;
				ushort* pBuffer = MakeNativeArray(rguwData, out iWordCount, ref enReturnValue);
				if (tReaderErrorCode.REC_NoError == enReturnValue)
				{
					enReturnValue = pPort->SyncReadAfterWriteSpecific(pEPC.GetEPCWordLength(), puwEPC, udwPassword, (global::tTagMemoryBank)enTagMemoryBank, udwWordPointer, (byte)iWordCount, pBuffer) ? (tReaderErrorCode.REC_CommunicationError) : (tReaderErrorCode.REC_NoError);
				}
				Module1.free(puwEPC);
				Module1.free(pBuffer);
			}
			GC.KeepAlive(this);
			return enReturnValue;
		}

		// ----- Delegate for Handling a Specific Response Packet --------------------------------------------------

		///<summary>
		///Registers a delegate to handle the response with RRUPacketCommandID_EREAD_AND_WRITE_READ_WITE_RESPONSE_SPECIFIC.
		///</summary>
		public void SetResultHandlerSyncReadAfterWriteSpecific(tDelegateResultHandlerSyncReadAfterWriteSpecific pResultHandlerSyncReadAfterWriteSpecific)
		{
			m_pResultHandlerSyncReadAfterWriteSpecific = pResultHandlerSyncReadAfterWriteSpecific;
		}
		private unsafe void ResultHandlerSyncReadAfterWriteSpecificNative(global::tResultFlag enResultFlag, byte ubExtendedResultFlag, stEPCListEntry* pstEPCList, CPort* pPort, void* pTag)
		{
			tEPCListEntry[] rgstEPCList = MakeManagedArrayOfList(pstEPCList);
			var handler = m_pResultHandlerSyncReadAfterWriteSpecific;
			if (null != handler)
			{
				handler(this, (tResultFlag)enResultFlag, (tExtendedResultFlagMask)ubExtendedResultFlag, rgstEPCList);
			}
		}

		// ----- Delegate for Handling a Specific Response Packet --------------------------------------------------

		///<summary>
		///Sends the command RRUPacketCommandID_EREAD_AND_WRITE_READ_AND_AUTHENTICATE_ANY to the reader.
		///</summary>
		public unsafe tReaderErrorCode SyncReadAndAuthenticateAny(uint udwPassword, tTagMemoryBank enTagMemoryBank, uint udwWordPointer, byte ubCount, byte ubCSI, ushort uwMessageBitLength, byte[] rgubMessage)
		{
			tReaderErrorCode enReturnValue;
			if (null != m_pPort)
			{
				enReturnValue = tReaderErrorCode.REC_NoError;
				// The message pointer stays null unless a non-empty array is supplied and the copy
				// succeeds.
				byte* pMessage = null;
				uint udwMessageMaxByteLength;
				int iMessageLength;
				// A null message array counts the same as an empty one.
				if (null == rgubMessage)
				{
					iMessageLength = 0;
				}
				else
				{
					iMessageLength = rgubMessage.Length;
				}
				// With an empty array this stays 0, which the bit-length check below depends on.
				udwMessageMaxByteLength = (uint)iMessageLength;
				if (0 != iMessageLength)
				{
					// The array must hold at least the bit length rounded up to whole bytes. For
					// example, 12 bits need (12 + 7) >> 3 = 2 bytes, and 16 bits need 2 bytes.
					if ((uint)iMessageLength >= (uwMessageBitLength + 7) >> 3)
					{
						// Only the rounded-up byte count is allocated and copied. For example, a
						// 10-byte array with a bit length of 20 copies just 3 bytes, and the extra
						// bytes are ignored.
						udwMessageMaxByteLength = ((uint)(uwMessageBitLength + 7)) / 8;
						pMessage = (byte*)Module1.malloc(udwMessageMaxByteLength);
						if (null != pMessage)
						{
							IntPtr pData = (IntPtr)pMessage;
							// Copies the leading bytes of the array into the unmanaged buffer that
							// is handed to native code.
							Marshal.Copy(rgubMessage, 0, pData, (int)udwMessageMaxByteLength);
						}
						else
						{
							enReturnValue = tReaderErrorCode.REC_NoMemory;
						}
					}
					else
					{
						// An array shorter than the bit length requires is rejected before any
						// allocation.
						enReturnValue = tReaderErrorCode.REC_WrongParameters;
					}
				}

				// A nonzero bit length with no message bytes is rejected even when the earlier
				// steps left NoError. For example, a bit length of 8 with a null array gives
				// WrongParameters.
				if (((0 != uwMessageBitLength) && (0 == udwMessageMaxByteLength)))
				{
					enReturnValue = tReaderErrorCode.REC_WrongParameters;
				}
				else
				{
					// Reached only when the bit length is consistent with the message. The command
					// is sent only if no earlier step set an error.
					if (tReaderErrorCode.REC_NoError == enReturnValue)
					{
						enReturnValue = m_pPort->SyncReadAndAuthenticateAny(udwPassword, (global::tTagMemoryBank)enTagMemoryBank, udwWordPointer, ubCount, ubCSI, uwMessageBitLength, pMessage) ? (tReaderErrorCode.REC_CommunicationError) : (tReaderErrorCode.REC_NoError);
					}
				}
				// Frees the message buffer on every path inside the port check, including when the
				// command was never sent.
				Module1.free(pMessage);
			}
			else
			{
				enReturnValue = tReaderErrorCode.REC_NotInitialized;
			}
			GC.KeepAlive(this);
			return enReturnValue;
		}

		// ----- Delegate for Handling a Specific Response Packet --------------------------------------------------

		///<summary>
		///Registers a delegate to handle the response with RRUPacketCommandID_EREAD_AND_WRITE_READ_AND_AUTHENTICATE_ANY.
		///</summary>
		public void SetResultHandlerSyncReadAndAuthenticateAny(tDelegateResultHandlerSyncReadAndAuthenticateAny pResultHandlerSyncReadAndAuthenticateAny)
		{
			m_pResultHandlerSyncReadAndAuthenticateAny = pResultHandlerSyncReadAndAuthenticateAny;
		}
		/// <summary>
		/// Receives the read-and-authenticate-any response.
		/// </summary>
		private unsafe void ResultHandlerSyncReadAndAuthenticateAnyNative(global::tResultFlag enResultFlag, byte ubExtendedResultFlag, stEPCListEntry* pstEPCList, CPort* pPort, void* pTag)
		{
			tEPCListEntry[] rgstEPCList = MakeManagedArrayOfList(pstEPCList);
			var handler = m_pResultHandlerSyncReadAndAuthenticateAny;
			if (null != handler)
			{
				handler(this, (tResultFlag)enResultFlag, (tExtendedResultFlagMask)ubExtendedResultFlag, rgstEPCList);
			}
		}

		// ----- Delegate for Handling a Specific Response Packet --------------------------------------------------

		///<summary>
		///Sends SyncReadAndAuthenticateAny to the tag with the EPC given alone; a null EPC gives
		///REC_WrongParameters.
		///</summary>
		public unsafe tReaderErrorCode SyncReadAndAuthenticateSpecific(CEPC pEPC, uint udwPassword, tTagMemoryBank enTagMemoryBank, uint udwWordPointer, byte ubCount, byte ubCSI, ushort uwMessageBitLength, byte[] rgubMessage)
		{
			tReaderErrorCode enReturnValue = tReaderErrorCode.REC_NotInitialized;
			CPort* pPort = m_pPort;
			if (null != pPort)
			{
				enReturnValue = tReaderErrorCode.REC_NoError;
				ushort* puwEPC = MakeNativeEPC(pEPC, ref enReturnValue);
				byte* pubMessage = MakeNativeMessage(rgubMessage, uwMessageBitLength, ref enReturnValue);
				if (tReaderErrorCode.REC_NoError == enReturnValue)
				{
					enReturnValue = pPort->SyncReadAndAuthenticateSpecific(pEPC.GetEPCWordLength(), puwEPC, udwPassword, (global::tTagMemoryBank)enTagMemoryBank, udwWordPointer, ubCount, ubCSI, uwMessageBitLength, pubMessage) ? (tReaderErrorCode.REC_CommunicationError) : (tReaderErrorCode.REC_NoError);
				}
				Module1.free(puwEPC);
				Module1.free(pubMessage);
			}
			GC.KeepAlive(this);
			return enReturnValue;
		}

		// ----- Delegate for Handling a Specific Response Packet --------------------------------------------------

		///<summary>
		///Registers a delegate to handle the response with RRUPacketCommandID_EREAD_AND_WRITE_READ_AND_AUTHENTICATE_SPECIFIC.
		///</summary>
		public void SetResultHandlerSyncReadAndAuthenticateSpecific(tDelegateResultHandlerSyncReadAndAuthenticateSpecific pResultHandlerSyncReadAndAuthenticateSpecific)
		{
			m_pResultHandlerSyncReadAndAuthenticateSpecific = pResultHandlerSyncReadAndAuthenticateSpecific;
		}
		private unsafe void ResultHandlerSyncReadAndAuthenticateSpecificNative(global::tResultFlag enResultFlag, byte ubExtendedResultFlag, stEPCListEntry* pstEPCList, CPort* pPort, void* pTag)
		{
			tEPCListEntry[] rgstEPCList = MakeManagedArrayOfList(pstEPCList);
			var handler = m_pResultHandlerSyncReadAndAuthenticateSpecific;
			if (null != handler)
			{
				handler(this, (tResultFlag)enResultFlag, (tExtendedResultFlagMask)ubExtendedResultFlag, rgstEPCList);
			}
		}

		// ----- Delegate for Handling a Specific Response Packet --------------------------------------------------

		///<summary>
		///Sends SyncUntraceableAny to the tag with the EPC given alone; a null EPC gives
		///REC_WrongParameters.
		///</summary>
		public unsafe tReaderErrorCode SyncUntraceableSpecific(CEPC pEPC, uint udwPassword, bool bU, byte ubEPC, byte ubTID, bool bUser, byte ubRange)
		{
			tReaderErrorCode enReturnValue = tReaderErrorCode.REC_NotInitialized;
			CPort* pPort = m_pPort;
			if (null != pPort)
			{
				enReturnValue = tReaderErrorCode.REC_NoError;
				ushort* puwEPC = MakeNativeEPC(pEPC, ref enReturnValue);
				if (tReaderErrorCode.REC_NoError == enReturnValue)
				{
					enReturnValue = pPort->SyncUntraceableSpecific(pEPC.GetEPCWordLength(), puwEPC, udwPassword, bU, ubEPC, ubTID, bUser, ubRange) ? (tReaderErrorCode.REC_CommunicationError) : (tReaderErrorCode.REC_NoError);
				}
				Module1.free(puwEPC);
			}
			GC.KeepAlive(this);
			return enReturnValue;
		}

		// ----- Delegate for Handling a Specific Response Packet --------------------------------------------------

		///<summary>
		///Registers a delegate to handle the response with RRUPacketCommandID_EAUTHENTICATE_UNTRACEABLE_SPECIFIC.
		///</summary>
		public void SetResultHandlerSyncUntraceableSpecific(tDelegateResultHandlerSyncUntraceableSpecific pResultHandlerSyncUntraceableSpecific)
		{
			m_pResultHandlerSyncUntraceableSpecific = pResultHandlerSyncUntraceableSpecific;
		}
		private unsafe void ResultHandlerSyncUntraceableSpecificNative(global::tResultFlag enResultFlag, byte ubExtendedResultFlag, stEPCListEntry* pstEPCList, CPort* pPort, void* pTag)
		{
			tEPCListEntry[] rgstEPCList = MakeManagedArrayOfList(pstEPCList);
			var handler = m_pResultHandlerSyncUntraceableSpecific;
			if (null != handler)
			{
				handler(this, (tResultFlag)enResultFlag, (tExtendedResultFlagMask)ubExtendedResultFlag, rgstEPCList);
			}
		}

		// ----- Delegate for Handling a Specific Response Packet --------------------------------------------------

		///<summary>
		///Sends the command RRUPacketCommandID_NXP_SJ5511_ACTIVATE_SECURE_MODE_ANY to the reader.
		///</summary>
		public unsafe tReaderErrorCode SyncSJ5511ActivateSecureModeAny(uint udwPassword, byte ubRFU)
		{
			// Same pattern as the other direct commands: NotInitialized without a port, otherwise
			// the native failure flag mapped to an error code.
			tReaderErrorCode enReturnValue = tReaderErrorCode.REC_NotInitialized;
			CPort* pPort = m_pPort;
			if (null != pPort)
			{
				enReturnValue = pPort->SyncSJ5511ActivateSecureModeAny(udwPassword, ubRFU) ? (tReaderErrorCode.REC_CommunicationError) : (tReaderErrorCode.REC_NoError);
			}
			GC.KeepAlive(this);
			return enReturnValue;
		}

		// ----- Delegate for Handling a Specific Response Packet --------------------------------------------------

		///<summary>
		///Registers a delegate to handle the response with RRUPacketCommandID_NXP_SJ5511_ACTIVATE_SECURE_MODE_ANY.
		///</summary>
		public void SetResultHandlerSyncSJ5511ActivateSecureModeAny(tDelegateResultHandlerSyncSJ5511ActivateSecureModeAny pResultHandlerSyncSJ5511ActivateSecureModeAny)
		{
			m_pResultHandlerSyncSJ5511ActivateSecureModeAny = pResultHandlerSyncSJ5511ActivateSecureModeAny;
		}
		private unsafe void ResultHandlerSyncSJ5511ActivateSecureModeAnyNative(global::tResultFlag enResultFlag, byte ubExtendedResultFlag, stEPCListEntry* pstEPCList, CPort* pPort, void* pTag)
		{
			tEPCListEntry[] rgstEPCList = MakeManagedArrayOfList(pstEPCList);
			var handler = m_pResultHandlerSyncSJ5511ActivateSecureModeAny;
			if (null != handler)
			{
				handler(this, (tResultFlag)enResultFlag, (tExtendedResultFlagMask)ubExtendedResultFlag, rgstEPCList);
			}
		}

		// ----- Delegate for Handling a Specific Response Packet --------------------------------------------------

		///<summary>
		///Sends SyncSJ5511ActivateSecureModeAny to the tag with the EPC given alone; a null EPC gives
		///REC_WrongParameters.
		///</summary>
		public unsafe tReaderErrorCode SyncSJ5511ActivateSecureModeSpecific(CEPC pEPC, uint udwPassword, byte ubRFU)
		{
			tReaderErrorCode enReturnValue = tReaderErrorCode.REC_NotInitialized;
			CPort* pPort = m_pPort;
			if (null != pPort)
			{
				enReturnValue = tReaderErrorCode.REC_NoError;
				ushort* puwEPC = MakeNativeEPC(pEPC, ref enReturnValue);
				if (tReaderErrorCode.REC_NoError == enReturnValue)
				{
					enReturnValue = pPort->SyncSJ5511ActivateSecureModeSpecific(pEPC.GetEPCWordLength(), puwEPC, udwPassword, ubRFU) ? (tReaderErrorCode.REC_CommunicationError) : (tReaderErrorCode.REC_NoError);
				}
				Module1.free(puwEPC);
			}
			GC.KeepAlive(this);
			return enReturnValue;
		}

		// ----- Delegate for Handling a Specific Response Packet --------------------------------------------------

		///<summary>
		///Registers a delegate to handle the response with RRUPacketCommandID_NXP_SJ5511_ACTIVATE_SECURE_MODE_SPECIFIC.
		///</summary>
		public void SetResultHandlerSyncSJ5511ActivateSecureModeSpecific(tDelegateResultHandlerSyncSJ5511ActivateSecureModeSpecific pResultHandlerSyncSJ5511ActivateSecureModeSpecific)
		{
			m_pResultHandlerSyncSJ5511ActivateSecureModeSpecific = pResultHandlerSyncSJ5511ActivateSecureModeSpecific;
		}
		private unsafe void ResultHandlerSyncSJ5511ActivateSecureModeSpecificNative(global::tResultFlag enResultFlag, byte ubExtendedResultFlag, stEPCListEntry* pstEPCList, CPort* pPort, void* pTag)
		{
			tEPCListEntry[] rgstEPCList = MakeManagedArrayOfList(pstEPCList);
			var handler = m_pResultHandlerSyncSJ5511ActivateSecureModeSpecific;
			if (null != handler)
			{
				handler(this, (tResultFlag)enResultFlag, (tExtendedResultFlagMask)ubExtendedResultFlag, rgstEPCList);
			}
		}

		// ----- Delegate for Handling a Specific Response Packet --------------------------------------------------

		///<summary>
		///Sends the command RRUPacketCommandID_NXP_SJ5511_AUTHENTICATE_OBU_ANY to the reader.
		///</summary>
		public unsafe tReaderErrorCode SyncSJ5511AuthenticateOBUAny(uint udwPassword, bool bTC, byte ubRFU, byte[] rgubR96)
		{
			tReaderErrorCode enReturnValue;
			if (null != m_pPort)
			{
				// A null array is rejected outright. Unlike the message in
				// SyncReadAndAuthenticateAny, this command has no form without data.
				if (null != rgubR96)
				{
					byte* pubR96;
					int iR96Length = rgubR96.Length;
					// The array must be exactly 3 + 9 = 12 bytes. Both shorter and longer arrays
					// give WrongParameters.
					if ((3 + 9) == iR96Length)
					{
						// Exactly 12 bytes are allocated, matching the length check above.
						pubR96 = (byte*)Module1.malloc((3 + 9) * sizeof(byte));
						if (null != pubR96)
						{
							IntPtr pData = (IntPtr)pubR96;
							Marshal.Copy(rgubR96, 0, pData, (3 + 9));
							// The command is sent only after the bytes have been copied into
							// unmanaged memory.
							enReturnValue = m_pPort->SyncSJ5511AuthenticateOBUAny(udwPassword, bTC, ubRFU, pubR96) ? (tReaderErrorCode.REC_CommunicationError) : (tReaderErrorCode.REC_NoError);
							// Freed right after the call, inside the branch that allocated it, so
							// the buffer is freed exactly once.
							Module1.free(pubR96);
						}
						else
						{
							// A failed allocation means nothing is sent, and there is nothing to
							// free.
							enReturnValue = tReaderErrorCode.REC_NoMemory;
						}
					}
					else
					{
						enReturnValue = tReaderErrorCode.REC_WrongParameters;
					}
				}
				else
				{
					enReturnValue = tReaderErrorCode.REC_WrongParameters;
				}
			}
			else
			{
				enReturnValue = tReaderErrorCode.REC_NotInitialized;
			}
			// Runs on every path, including the early parameter errors.
			GC.KeepAlive(this);
			return enReturnValue;
		}

		// ----- Delegate for Handling a Specific Response Packet --------------------------------------------------

		///<summary>
		///Registers a delegate to handle the response with RRUPacketCommandID_NXP_SJ5511_AUTHENTICATE_OBU_ANY.
		///</summary>
		public void SetResultHandlerSyncSJ5511AuthenticateOBUAny(tDelegateResultHandlerSyncSJ5511AuthenticateOBUAny pResultHandlerSyncSJ5511AuthenticateOBUAny)
		{
			m_pResultHandlerSyncSJ5511AuthenticateOBUAny = pResultHandlerSyncSJ5511AuthenticateOBUAny;
		}
		private unsafe void ResultHandlerSyncSJ5511AuthenticateOBUAnyNative(global::tResultFlag enResultFlag, byte ubExtendedResultFlag, stEPCListEntry* pstEPCList, CPort* pPort, void* pTag)
		{
			tEPCListEntry[] rgstEPCList = MakeManagedArrayOfList(pstEPCList);
			var handler = m_pResultHandlerSyncSJ5511AuthenticateOBUAny;
			if (null != handler)
			{
				handler(this, (tResultFlag)enResultFlag, (tExtendedResultFlagMask)ubExtendedResultFlag, rgstEPCList);
			}
		}

		// ----- Delegate for Handling a Specific Response Packet --------------------------------------------------

		///<summary>
		///Sends SyncSJ5511AuthenticateOBUAny to the tag with the EPC given alone; a null EPC gives
		///REC_WrongParameters.
		///</summary>
		public unsafe tReaderErrorCode SyncSJ5511AuthenticateOBUSpecific(CEPC pEPC, uint udwPassword, bool bTC, byte ubRFU, byte[] rgubR96)
		{
			tReaderErrorCode enReturnValue = tReaderErrorCode.REC_NotInitialized;
			CPort* pPort = m_pPort;
			if (null != pPort)
			{
				enReturnValue = tReaderErrorCode.REC_NoError;
				ushort* puwEPC = MakeNativeEPC(pEPC, ref enReturnValue);
				// The array must be exactly 3 + 9 = 12 bytes, as for SyncSJ5511AuthenticateOBUAny.
				if ((null == rgubR96) || ((3 + 9) != rgubR96.Length))
				{
					enReturnValue = tReaderErrorCode.REC_WrongParameters;
				}
				int iR96Count;
				byte* pubR96 = MakeNativeArray(rgubR96, out iR96Count, ref enReturnValue);
				if (tReaderErrorCode.REC_NoError == enReturnValue)
				{
					enReturnValue = pPort->SyncSJ5511AuthenticateOBUSpecific(pEPC.GetEPCWordLength(), puwEPC, udwPassword, bTC, ubRFU, pubR96) ? (tReaderErrorCode.REC_CommunicationError) : (tReaderErrorCode.REC_NoError);
				}
				Module1.free(puwEPC);
				Module1.free(pubR96);
			}
			GC.KeepAlive(this);
			return enReturnValue;
		}

		// ----- Delegate for Handling a Specific Response Packet --------------------------------------------------

		///<summary>
		///Registers a delegate to handle the response with RRUPacketCommandID_NXP_SJ5511_AUTHENTICATE_OBU_SPECIFIC.
		///</summary>
		public void SetResultHandlerSyncSJ5511AuthenticateOBUSpecific(tDelegateResultHandlerSyncSJ5511AuthenticateOBUSpecific pResultHandlerSyncSJ5511AuthenticateOBUSpecific)
		{
			m_pResultHandlerSyncSJ5511AuthenticateOBUSpecific = pResultHandlerSyncSJ5511AuthenticateOBUSpecific;
		}
		private unsafe void ResultHandlerSyncSJ5511AuthenticateOBUSpecificNative(global::tResultFlag enResultFlag, byte ubExtendedResultFlag, stEPCListEntry* pstEPCList, CPort* pPort, void* pTag)
		{
			tEPCListEntry[] rgstEPCList = MakeManagedArrayOfList(pstEPCList);
			var handler = m_pResultHandlerSyncSJ5511AuthenticateOBUSpecific;
			if (null != handler)
			{
				handler(this, (tResultFlag)enResultFlag, (tExtendedResultFlagMask)ubExtendedResultFlag, rgstEPCList);
			}
		}

		// ----- Delegate for Handling a Specific Response Packet --------------------------------------------------

		///<summary>
		///Writes a new EPC (and its length) to the tag with the EPC given alone; a null EPC, old
		///or new, gives REC_WrongParameters.
		///</summary>
		public unsafe tReaderErrorCode SyncWriteEPCSpecific(CEPC pEPC, uint udwPassword, CEPC pNewEPC)
		{
			tReaderErrorCode enReturnValue = tReaderErrorCode.REC_NotInitialized;
			CPort* pPort = m_pPort;
			if (null != pPort)
			{
				enReturnValue = tReaderErrorCode.REC_NoError;
				ushort* puwEPC = MakeNativeEPC(pEPC, ref enReturnValue);
				ushort* puwNewEPC = MakeNativeEPC(pNewEPC, ref enReturnValue);
				if (tReaderErrorCode.REC_NoError == enReturnValue)
				{
					enReturnValue = pPort->SyncWriteEPCSpecific(pEPC.GetEPCWordLength(), puwEPC, udwPassword, pNewEPC.GetEPCWordLength(), puwNewEPC) ? (tReaderErrorCode.REC_CommunicationError) : (tReaderErrorCode.REC_NoError);
				}
				Module1.free(puwEPC);
				Module1.free(puwNewEPC);
			}
			GC.KeepAlive(this);
			return enReturnValue;
		}

		// ----- Delegate for Handling a Specific Response Packet --------------------------------------------------

		///<summary>
		///Registers a delegate to handle the response with RRUPacketCommandID_EWRITE_EPC_SPECIFIC.
		///</summary>
		public void SetResultHandlerSyncWriteEPCSpecific(tDelegateResultHandlerSyncWriteEPCSpecific pResultHandlerSyncWriteEPCSpecific)
		{
			m_pResultHandlerSyncWriteEPCSpecific = pResultHandlerSyncWriteEPCSpecific;
		}
		private unsafe void ResultHandlerSyncWriteEPCSpecificNative(global::tResultFlag enResultFlag, byte ubExtendedResultFlag, stEPCListEntry* pstEPCList, CPort* pPort, void* pTag)
		{
			tEPCListEntry[] rgstEPCList = MakeManagedArrayOfList(pstEPCList);
			var handler = m_pResultHandlerSyncWriteEPCSpecific;
			if (null != handler)
			{
				handler(this, (tResultFlag)enResultFlag, (tExtendedResultFlagMask)ubExtendedResultFlag, rgstEPCList);
			}
		}

		// ----- Delegate for Handling a Specific Response Packet --------------------------------------------------

		///<summary>
		///Writes a new EPC (and its length) to the only tag in the field; a null EPC gives
		///REC_WrongParameters.
		///</summary>
		public unsafe tReaderErrorCode SyncWriteEPCToSingleTag(uint udwPassword, CEPC pNewEPC)
		{
			tReaderErrorCode enReturnValue = tReaderErrorCode.REC_NotInitialized;
			CPort* pPort = m_pPort;
			if (null != pPort)
			{
				enReturnValue = tReaderErrorCode.REC_NoError;
				ushort* puwNewEPC = MakeNativeEPC(pNewEPC, ref enReturnValue);
				if (tReaderErrorCode.REC_NoError == enReturnValue)
				{
					enReturnValue = pPort->SyncWriteEPCToSingleTag(udwPassword, pNewEPC.GetEPCWordLength(), puwNewEPC) ? (tReaderErrorCode.REC_CommunicationError) : (tReaderErrorCode.REC_NoError);
				}
				Module1.free(puwNewEPC);
			}
			GC.KeepAlive(this);
			return enReturnValue;
		}

		// ----- Delegate for Handling a Specific Response Packet --------------------------------------------------

		///<summary>
		///Registers a delegate to handle the response with RRUPacketCommandID_EWRITE_EPC_TO_SINGLE_TAG.
		///</summary>
		public void SetResultHandlerSyncWriteEPCToSingleTag(tDelegateResultHandlerSyncWriteEPCToSingleTag pResultHandlerSyncWriteEPCToSingleTag)
		{
			m_pResultHandlerSyncWriteEPCToSingleTag = pResultHandlerSyncWriteEPCToSingleTag;
		}
		private unsafe void ResultHandlerSyncWriteEPCToSingleTagNative(global::tResultFlag enResultFlag, byte ubExtendedResultFlag, stEPCListEntry* pstEPCList, CPort* pPort, void* pTag)
		{
			tEPCListEntry[] rgstEPCList = MakeManagedArrayOfList(pstEPCList);
			var handler = m_pResultHandlerSyncWriteEPCToSingleTag;
			if (null != handler)
			{
				handler(this, (tResultFlag)enResultFlag, (tExtendedResultFlagMask)ubExtendedResultFlag, rgstEPCList);
			}
		}

		// ----- Delegate for Handling a Specific Response Packet --------------------------------------------------

		///<summary>
		///Sends the command RRUPacketCommandID_NXP_G2X_READ_PROTECT_ANY to the reader.
		///</summary>
		public unsafe tReaderErrorCode SyncNXPG2XReadProtectAny(uint udwPassword)
		{
			// Only the password is passed. A missing port gives NotInitialized without a native
			// call.
			tReaderErrorCode enReturnValue = tReaderErrorCode.REC_NotInitialized;
			CPort* pPort = m_pPort;
			if (null != pPort)
			{
				enReturnValue = pPort->SyncNXPG2XReadProtectAny(udwPassword) ? (tReaderErrorCode.REC_CommunicationError) : (tReaderErrorCode.REC_NoError);
			}
			GC.KeepAlive(this);
			return enReturnValue;
		}

		// ----- Delegate for Handling a Specific Response Packet --------------------------------------------------

		///<summary>
		///Registers a delegate to handle the response with RRUPacketCommandID_NXP_G2X_READ_PROTECT_ANY.
		///</summary>
		public void SetResultHandlerSyncNXPG2XReadProtectAny(tDelegateResultHandlerSyncNXPG2XReadProtectAny pResultHandlerSyncNXPG2XReadProtectAny)
		{
			m_pResultHandlerSyncNXPG2XReadProtectAny = pResultHandlerSyncNXPG2XReadProtectAny;
		}
		private unsafe void ResultHandlerSyncNXPG2XReadProtectAnyNative(global::tResultFlag enResultFlag, byte ubExtendedResultFlag, stEPCListEntry* pstEPCList, CPort* pPort, void* pTag)
		{
			tEPCListEntry[] rgstEPCList = MakeManagedArrayOfList(pstEPCList);
			var handler = m_pResultHandlerSyncNXPG2XReadProtectAny;
			if (null != handler)
			{
				handler(this, (tResultFlag)enResultFlag, (tExtendedResultFlagMask)ubExtendedResultFlag, rgstEPCList);
			}
		}

		// ----- Delegate for Handling a Specific Response Packet --------------------------------------------------

		///<summary>
		///Sends SyncNXPG2XReadProtectAny to the tag with the EPC given alone; a null EPC gives
		///REC_WrongParameters.
		///</summary>
		public unsafe tReaderErrorCode SyncNXPG2XReadProtectSpecific(CEPC pEPC, uint udwPassword)
		{
			tReaderErrorCode enReturnValue = tReaderErrorCode.REC_NotInitialized;
			CPort* pPort = m_pPort;
			if (null != pPort)
			{
				enReturnValue = tReaderErrorCode.REC_NoError;
				ushort* puwEPC = MakeNativeEPC(pEPC, ref enReturnValue);
				if (tReaderErrorCode.REC_NoError == enReturnValue)
				{
					enReturnValue = pPort->SyncNXPG2XReadProtectSpecific(pEPC.GetEPCWordLength(), puwEPC, udwPassword) ? (tReaderErrorCode.REC_CommunicationError) : (tReaderErrorCode.REC_NoError);
				}
				Module1.free(puwEPC);
			}
			GC.KeepAlive(this);
			return enReturnValue;
		}

		// ----- Delegate for Handling a Specific Response Packet --------------------------------------------------

		///<summary>
		///Registers a delegate to handle the response with RRUPacketCommandID_NXP_G2X_READ_PROTECT_SPECIFIC.
		///</summary>
		public void SetResultHandlerSyncNXPG2XReadProtectSpecific(tDelegateResultHandlerSyncNXPG2XReadProtectSpecific pResultHandlerSyncNXPG2XReadProtectSpecific)
		{
			m_pResultHandlerSyncNXPG2XReadProtectSpecific = pResultHandlerSyncNXPG2XReadProtectSpecific;
		}
		private unsafe void ResultHandlerSyncNXPG2XReadProtectSpecificNative(global::tResultFlag enResultFlag, byte ubExtendedResultFlag, stEPCListEntry* pstEPCList, CPort* pPort, void* pTag)
		{
			tEPCListEntry[] rgstEPCList = MakeManagedArrayOfList(pstEPCList);
			var handler = m_pResultHandlerSyncNXPG2XReadProtectSpecific;
			if (null != handler)
			{
				handler(this, (tResultFlag)enResultFlag, (tExtendedResultFlagMask)ubExtendedResultFlag, rgstEPCList);
			}
		}

		// ----- Delegate for Handling a Specific Response Packet --------------------------------------------------

		///<summary>
		///Sends the command RRUPacketCommandID_NXP_G2X_RESET_READ_PROTECT_ANY to the reader.
		///</summary>
		public unsafe tReaderErrorCode SyncNXPG2XResetReadProtectAny(uint udwPassword)
		{
			tReaderErrorCode enReturnValue = tReaderErrorCode.REC_NotInitialized;
			CPort* pPort = m_pPort;
			if (null != pPort)
			{
				enReturnValue = pPort->SyncNXPG2XResetReadProtectAny(udwPassword) ? (tReaderErrorCode.REC_CommunicationError) : (tReaderErrorCode.REC_NoError);
			}
			GC.KeepAlive(this);
			return enReturnValue;
		}

		// ----- Delegate for Handling a Specific Response Packet --------------------------------------------------

		///<summary>
		///Registers a delegate to handle the response with RRUPacketCommandID_NXP_G2X_RESET_READ_PROTECT_ANY.
		///</summary>
		public void SetResultHandlerSyncNXPG2XResetReadProtectAny(tDelegateResultHandlerSyncNXPG2XResetReadProtectAny pResultHandlerSyncNXPG2XResetReadProtectAny)
		{
			m_pResultHandlerSyncNXPG2XResetReadProtectAny = pResultHandlerSyncNXPG2XResetReadProtectAny;
		}
		private unsafe void ResultHandlerSyncNXPG2XResetReadProtectAnyNative(global::tResultFlag enResultFlag, byte ubExtendedResultFlag, stEPCListEntry* pstEPCList, CPort* pPort, void* pTag)
		{
			tEPCListEntry[] rgstEPCList = MakeManagedArrayOfList(pstEPCList);
			var handler = m_pResultHandlerSyncNXPG2XResetReadProtectAny;
			if (null != handler)
			{
				handler(this, (tResultFlag)enResultFlag, (tExtendedResultFlagMask)ubExtendedResultFlag, rgstEPCList);
			}
		}

		// ----- Delegate for Handling a Specific Response Packet --------------------------------------------------

		///<summary>
		///Sends SyncNXPG2XResetReadProtectAny to the tag with the EPC given alone; a null EPC gives
		///REC_WrongParameters.
		///</summary>
		public unsafe tReaderErrorCode SyncNXPG2XResetReadProtectSpecific(CEPC pEPC, uint udwPassword)
		{
			tReaderErrorCode enReturnValue = tReaderErrorCode.REC_NotInitialized;
			CPort* pPort = m_pPort;
			if (null != pPort)
			{
				enReturnValue = tReaderErrorCode.REC_NoError;
				ushort* puwEPC = MakeNativeEPC(pEPC, ref enReturnValue);
				if (tReaderErrorCode.REC_NoError == enReturnValue)
				{
					enReturnValue = pPort->SyncNXPG2XResetReadProtectSpecific(pEPC.GetEPCWordLength(), puwEPC, udwPassword) ? (tReaderErrorCode.REC_CommunicationError) : (tReaderErrorCode.REC_NoError);
				}
				Module1.free(puwEPC);
			}
			GC.KeepAlive(this);
			return enReturnValue;
		}

		// ----- Delegate for Handling a Specific Response Packet --------------------------------------------------

		///<summary>
		///Registers a delegate to handle the response with RRUPacketCommandID_NXP_G2X_RESET_READ_PROTECT_SPECIFIC.
		///</summary>
		public void SetResultHandlerSyncNXPG2XResetReadProtectSpecific(tDelegateResultHandlerSyncNXPG2XResetReadProtectSpecific pResultHandlerSyncNXPG2XResetReadProtectSpecific)
		{
			m_pResultHandlerSyncNXPG2XResetReadProtectSpecific = pResultHandlerSyncNXPG2XResetReadProtectSpecific;
		}
		private unsafe void ResultHandlerSyncNXPG2XResetReadProtectSpecificNative(global::tResultFlag enResultFlag, byte ubExtendedResultFlag, stEPCListEntry* pstEPCList, CPort* pPort, void* pTag)
		{
			tEPCListEntry[] rgstEPCList = MakeManagedArrayOfList(pstEPCList);
			var handler = m_pResultHandlerSyncNXPG2XResetReadProtectSpecific;
			if (null != handler)
			{
				handler(this, (tResultFlag)enResultFlag, (tExtendedResultFlagMask)ubExtendedResultFlag, rgstEPCList);
			}
		}

		// ----- Delegate for Handling a Specific Response Packet --------------------------------------------------

		///<summary>
		///Sends the command RRUPacketCommandID_NXP_G2X_CHANGE_EAS_ANY to the reader.
		///</summary>
		public unsafe tReaderErrorCode SyncNXPG2XChangeEASAny(uint udwPassword, byte ubEASAlarmBit)
		{
			// The alarm-bit byte is passed through unchanged. Its allowed values are checked only
			// by the native side.
			tReaderErrorCode enReturnValue = tReaderErrorCode.REC_NotInitialized;
			CPort* pPort = m_pPort;
			if (null != pPort)
			{
				enReturnValue = pPort->SyncNXPG2XChangeEASAny(udwPassword, ubEASAlarmBit) ? (tReaderErrorCode.REC_CommunicationError) : (tReaderErrorCode.REC_NoError);
			}
			GC.KeepAlive(this);
			return enReturnValue;
		}

		// ----- Delegate for Handling a Specific Response Packet --------------------------------------------------

		///<summary>
		///Registers a delegate to handle the response with RRUPacketCommandID_NXP_G2X_CHANGE_EAS_ANY.
		///</summary>
		public void SetResultHandlerSyncNXPG2XChangeEASAny(tDelegateResultHandlerSyncNXPG2XChangeEASAny pResultHandlerSyncNXPG2XChangeEASAny)
		{
			m_pResultHandlerSyncNXPG2XChangeEASAny = pResultHandlerSyncNXPG2XChangeEASAny;
		}
		private unsafe void ResultHandlerSyncNXPG2XChangeEASAnyNative(global::tResultFlag enResultFlag, byte ubExtendedResultFlag, stEPCListEntry* pstEPCList, CPort* pPort, void* pTag)
		{
			tEPCListEntry[] rgstEPCList = MakeManagedArrayOfList(pstEPCList);
			var handler = m_pResultHandlerSyncNXPG2XChangeEASAny;
			if (null != handler)
			{
				handler(this, (tResultFlag)enResultFlag, (tExtendedResultFlagMask)ubExtendedResultFlag, rgstEPCList);
			}
		}

		// ----- Delegate for Handling a Specific Response Packet --------------------------------------------------

		///<summary>
		///Sends SyncNXPG2XChangeEASAny to the tag with the EPC given alone; a null EPC gives
		///REC_WrongParameters.
		///</summary>
		public unsafe tReaderErrorCode SyncNXPG2XChangeEASSpecific(CEPC pEPC, uint udwPassword, byte ubEASAlarmBit)
		{
			tReaderErrorCode enReturnValue = tReaderErrorCode.REC_NotInitialized;
			CPort* pPort = m_pPort;
			if (null != pPort)
			{
				enReturnValue = tReaderErrorCode.REC_NoError;
				ushort* puwEPC = MakeNativeEPC(pEPC, ref enReturnValue);
				if (tReaderErrorCode.REC_NoError == enReturnValue)
				{
					enReturnValue = pPort->SyncNXPG2XChangeEASSpecific(pEPC.GetEPCWordLength(), puwEPC, udwPassword, ubEASAlarmBit) ? (tReaderErrorCode.REC_CommunicationError) : (tReaderErrorCode.REC_NoError);
				}
				Module1.free(puwEPC);
			}
			GC.KeepAlive(this);
			return enReturnValue;
		}

		// ----- Delegate for Handling a Specific Response Packet --------------------------------------------------

		///<summary>
		///Registers a delegate to handle the response with RRUPacketCommandID_NXP_G2X_CHANGE_EAS_SPECIFIC.
		///</summary>
		public void SetResultHandlerSyncNXPG2XChangeEASSpecific(tDelegateResultHandlerSyncNXPG2XChangeEASSpecific pResultHandlerSyncNXPG2XChangeEASSpecific)
		{
			m_pResultHandlerSyncNXPG2XChangeEASSpecific = pResultHandlerSyncNXPG2XChangeEASSpecific;
		}
		private unsafe void ResultHandlerSyncNXPG2XChangeEASSpecificNative(global::tResultFlag enResultFlag, byte ubExtendedResultFlag, stEPCListEntry* pstEPCList, CPort* pPort, void* pTag)
		{
			tEPCListEntry[] rgstEPCList = MakeManagedArrayOfList(pstEPCList);
			var handler = m_pResultHandlerSyncNXPG2XChangeEASSpecific;
			if (null != handler)
			{
				handler(this, (tResultFlag)enResultFlag, (tExtendedResultFlagMask)ubExtendedResultFlag, rgstEPCList);
			}
		}

		// ----- Delegate for Handling a Specific Response Packet --------------------------------------------------

		///<summary>
		///Sends the EAS alarm command to the reader.
		///</summary>
		public unsafe tReaderErrorCode SyncNXPG2XEASAlarm()
		{
			// This command takes no parameters beyond the port.
			tReaderErrorCode enReturnValue = tReaderErrorCode.REC_NotInitialized;
			CPort* pPort = m_pPort;
			if (null != pPort)
			{
				// As with the other commands, a true return from native code is reported as
				// CommunicationError.
				enReturnValue = pPort->SyncNXPG2XEASAlarm() ? (tReaderErrorCode.REC_CommunicationError) : (tReaderErrorCode.REC_NoError);
			}
			GC.KeepAlive(this);
			return enReturnValue;
		}

		// ----- Delegate for Handling a Specific Response Packet --------------------------------------------------

		///<summary>
		///Registers a delegate to handle the response to the EAS alarm command.
		///</summary>
		public void SetResultHandlerSyncNXPG2XEASAlarm(tDelegateResultHandlerSyncNXPG2XEASAlarm pResultHandlerSyncNXPG2XEASAlarm)
		{
			m_pResultHandlerSyncNXPG2XEASAlarm = pResultHandlerSyncNXPG2XEASAlarm;
		}
		/// <summary>
		/// Receives the EAS alarm response. Only the result flags and the EPC list reach the
		/// managed handler.
		/// </summary>
		private unsafe void ResultHandlerSyncNXPG2XEASAlarmNative(global::tResultFlag enResultFlag, byte ubExtendedResultFlag, stEPCListEntry* pstEPCList, CPort* pPort, void* pTag)
		{
			tEPCListEntry[] rgstEPCList = MakeManagedArrayOfList(pstEPCList);
			var handler = m_pResultHandlerSyncNXPG2XEASAlarm;
			if (null != handler)
			{
				handler(this, (tResultFlag)enResultFlag, (tExtendedResultFlagMask)ubExtendedResultFlag, rgstEPCList);
			}
		}

		// ----- Delegate for Handling a Specific Response Packet --------------------------------------------------

		///<summary>
		///Starts, updates or stops the LED bar showing the RSSI of the tag with the EPC given; a
		///null EPC gives REC_WrongParameters.
		///</summary>
		public unsafe tReaderErrorCode SyncRSSILedBarSpecific(CEPC pEPC, tRSSILedBarControlFlag enRSSILedBarControlFlag)
		{
			tReaderErrorCode enReturnValue = tReaderErrorCode.REC_NotInitialized;
			CPort* pPort = m_pPort;
			if (null != pPort)
			{
				enReturnValue = tReaderErrorCode.REC_NoError;
				ushort* puwEPC = MakeNativeEPC(pEPC, ref enReturnValue);
				if (tReaderErrorCode.REC_NoError == enReturnValue)
				{
					enReturnValue = pPort->SyncRSSILedBarSpecific(pEPC.GetEPCWordLength(), puwEPC, (global::tRSSILedBarControlFlag)enRSSILedBarControlFlag) ? (tReaderErrorCode.REC_CommunicationError) : (tReaderErrorCode.REC_NoError);
				}
				Module1.free(puwEPC);
			}
			GC.KeepAlive(this);
			return enReturnValue;
		}

		// ----- Delegate for Handling a Specific Response Packet --------------------------------------------------

		///<summary>
		///Registers a delegate to handle the response with RRUPacketCommandID_ESETTING_3555_SINGLE_RSSI_IN_LED_BAR.
		///</summary>
		public void SetResultHandlerSyncRSSILedBarSpecific(tDelegateResultHandlerSyncRSSILedBarSpecific pResultHandlerSyncRSSILedBarSpecific)
		{
			m_pResultHandlerSyncRSSILedBarSpecific = pResultHandlerSyncRSSILedBarSpecific;
		}
		/// <summary>
		/// Receives the RSSI LED bar response. It converts the list and calls the handler in the
		/// same way as every other response handler.
		/// </summary>
		private unsafe void ResultHandlerSyncRSSILedBarSpecificNative(global::tResultFlag enResultFlag, byte ubExtendedResultFlag, stEPCListEntry* pstEPCList, CPort* pPort, void* pTag)
		{
			tEPCListEntry[] rgstEPCList = MakeManagedArrayOfList(pstEPCList);
			var handler = m_pResultHandlerSyncRSSILedBarSpecific;
			if (null != handler)
			{
				handler(this, (tResultFlag)enResultFlag, (tExtendedResultFlagMask)ubExtendedResultFlag, rgstEPCList);
			}
		}
	}
}

#pragma warning restore 1591, 414
