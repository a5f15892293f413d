/*
 * Exposes reader operations on a native port object as pairs of methods: a public request method
 * and a private ...Native method that receives the answer. Each request method checks m_pPort,
 * calls the matching CPort method, maps its bool result to a tReaderErrorCode and returns only
 * that status. Each ...Native method converts native enums, byte buffers, zero-terminated strings
 * or the module list into managed values. It then passes them to the delegate stored by the
 * matching SetResultHandler method. Shared state is m_pPort and the m_pResultHandler... fields,
 * and a handler is seen only if it is set by the time its answer arrives.
 */
using System;
using System.Runtime.InteropServices;

namespace RRU4DotNet
{
	public partial class CRRU4 : IDisposable
	{
		/// <summary>
		/// Stores the delegate that ResultHandlerSetExtendedResultFlagNative forwards to. A later
		/// call replaces the earlier delegate, and null makes answers of this kind be dropped
		/// without notice.
		/// </summary>
		public void SetResultHandlerSetExtendedResultFlag(CRRU4.tDelegateResultHandlerSetExtendedResultFlag pResultHandlerSetExtendedResultFlag)
		{
			m_pResultHandlerSetExtendedResultFlag = pResultHandlerSetExtendedResultFlag;
		}

		private unsafe void ResultHandlerSetExtendedResultFlagNative(global::tResultFlag enResultFlag, CPort* pPort, void* pTag)
		{
			// The field is read once into a local, so the null check and the call use the same
			// delegate even if another thread swaps or clears the handler between the two.
			CRRU4.tDelegateResultHandlerSetExtendedResultFlag pResultHandlerSetExtendedResultFlag = m_pResultHandlerSetExtendedResultFlag;
			if (pResultHandlerSetExtendedResultFlag != null)
			{
				// The native tResultFlag is cast to the managed tResultFlag by numeric value.
				// pPort and pTag are not passed on; the managed handler gets this instance
				// instead.
				pResultHandlerSetExtendedResultFlag(this, (tResultFlag)enResultFlag);
			}
		}

		public unsafe tReaderErrorCode GetErrorStatus()
		{
			tReaderErrorCode result;
			// A null m_pPort means there is nothing to talk to, so REC_NotInitialized is returned
			// and no call is made.
			if (m_pPort != null)
			{
				// The port reports failure as true: true becomes REC_CommunicationError and false
				// becomes REC_NoError. The reader's own error status is not part of this return
				// code; it reaches the caller only as udwErrorStatus through
				// ResultHandlerGetErrorStatusNative.
				result = m_pPort->GetErrorStatus() ? tReaderErrorCode.REC_CommunicationError : tReaderErrorCode.REC_NoError;
			}
			else
			{
				result = tReaderErrorCode.REC_NotInitialized;
			}
			// Keeps this instance reachable until the unmanaged call through m_pPort has returned,
			// so the object cannot be collected while its port pointer is still in use.
			GC.KeepAlive(this);
			return result;
		}

		public void SetResultHandlerGetErrorStatus(CRRU4.tDelegateResultHandlerGetErrorStatus pResultHandlerGetErrorStatus)
		{
			m_pResultHandlerGetErrorStatus = pResultHandlerGetErrorStatus;
		}

		/// <summary>
		/// udwErrorStatus is handed on as a raw uint, with no mapping to tReaderErrorCode or
		/// tResultFlag.
		/// </summary>
		private unsafe void ResultHandlerGetErrorStatusNative(uint udwErrorStatus, CPort* pPort, void* pTag)
		{
			CRRU4.tDelegateResultHandlerGetErrorStatus pResultHandlerGetErrorStatus = m_pResultHandlerGetErrorStatus;
			if (pResultHandlerGetErrorStatus != null)
			{
				pResultHandlerGetErrorStatus(this, udwErrorStatus);
			}
		}

		public unsafe tReaderErrorCode ClearErrorStatus()
		{
			tReaderErrorCode result;
			if (m_pPort != null)
			{
				// Uses the same bool-to-status mapping as the other requests. The outcome of the
				// clear itself comes separately as a tResultFlag through
				// ResultHandlerClearErrorStatusNative.
				result = m_pPort->ClearErrorStatus() ? tReaderErrorCode.REC_CommunicationError : tReaderErrorCode.REC_NoError;
			}
			else
			{
				result = tReaderErrorCode.REC_NotInitialized;
			}
			GC.KeepAlive(this);
			return result;
		}

		public void SetResultHandlerClearErrorStatus(CRRU4.tDelegateResultHandlerClearErrorStatus pResultHandlerClearErrorStatus)
		{
			m_pResultHandlerClearErrorStatus = pResultHandlerClearErrorStatus;
		}

		private unsafe void ResultHandlerClearErrorStatusNative(global::tResultFlag enResultFlag, CPort* pPort, void* pTag)
		{
			CRRU4.tDelegateResultHandlerClearErrorStatus pResultHandlerClearErrorStatus = m_pResultHandlerClearErrorStatus;
			if (pResultHandlerClearErrorStatus != null)
			{
				pResultHandlerClearErrorStatus(this, (tResultFlag)enResultFlag);
			}
		}

		public unsafe tReaderErrorCode GetDefaultParameterSet()
		{
			tReaderErrorCode result;
			if (m_pPort != null)
			{
				// The default set number is not returned here. It reaches the caller as
				// ubParameterSet in ResultHandlerGetDefaultParameterSetNative, so that handler
				// must be set by the time the answer arrives.
				result = m_pPort->GetDefaultParameterSet() ? tReaderErrorCode.REC_CommunicationError : tReaderErrorCode.REC_NoError;
			}
			else
			{
				result = tReaderErrorCode.REC_NotInitialized;
			}
			GC.KeepAlive(this);
			return result;
		}

		public void SetResultHandlerGetDefaultParameterSet(CRRU4.tDelegateResultHandlerGetDefaultParameterSet pResultHandlerGetDefaultParameterSet)
		{
			m_pResultHandlerGetDefaultParameterSet = pResultHandlerGetDefaultParameterSet;
		}

		private unsafe void ResultHandlerGetDefaultParameterSetNative(byte ubParameterSet, CPort* pPort, void* pTag)
		{
			CRRU4.tDelegateResultHandlerGetDefaultParameterSet pResultHandlerGetDefaultParameterSet = m_pResultHandlerGetDefaultParameterSet;
			if (pResultHandlerGetDefaultParameterSet != null)
			{
				pResultHandlerGetDefaultParameterSet(this, ubParameterSet);
			}
		}

		/// <summary>
		/// ubParameterSet goes to the port as given; there is no range check here, so any byte from
		/// 0 to 255 is sent.
		/// </summary>
		public unsafe tReaderErrorCode SetDefaultParameterSet(byte ubParameterSet)
		{
			tReaderErrorCode result;
			if (m_pPort != null)
			{
				result = m_pPort->SetDefaultParameterSet(ubParameterSet) ? tReaderErrorCode.REC_CommunicationError : tReaderErrorCode.REC_NoError;
			}
			else
			{
				result = tReaderErrorCode.REC_NotInitialized;
			}
			GC.KeepAlive(this);
			return result;
		}

		public void SetResultHandlerSetDefaultParameterSet(CRRU4.tDelegateResultHandlerSetDefaultParameterSet pResultHandlerSetDefaultParameterSet)
		{
			m_pResultHandlerSetDefaultParameterSet = pResultHandlerSetDefaultParameterSet;
		}

		private unsafe void ResultHandlerSetDefaultParameterSetNative(global::tResultFlag enResultFlag, CPort* pPort, void* pTag)
		{
			CRRU4.tDelegateResultHandlerSetDefaultParameterSet pResultHandlerSetDefaultParameterSet = m_pResultHandlerSetDefaultParameterSet;
			if (pResultHandlerSetDefaultParameterSet != null)
			{
				pResultHandlerSetDefaultParameterSet(this, (tResultFlag)enResultFlag);
			}
		}

		public unsafe tReaderErrorCode GetActiveParameterSet()
		{
			tReaderErrorCode result;
			if (m_pPort != null)
			{
				// Only the request status is returned; the active set number arrives through
				// ResultHandlerGetActiveParameterSetNative.
				result = m_pPort->GetActiveParameterSet() ? tReaderErrorCode.REC_CommunicationError : tReaderErrorCode.REC_NoError;
			}
			else
			{
				result = tReaderErrorCode.REC_NotInitialized;
			}
			GC.KeepAlive(this);
			return result;
		}

		public void SetResultHandlerGetActiveParameterSet(CRRU4.tDelegateResultHandlerGetActiveParameterSet pResultHandlerGetActiveParameterSet)
		{
			m_pResultHandlerGetActiveParameterSet = pResultHandlerGetActiveParameterSet;
		}

		private unsafe void ResultHandlerGetActiveParameterSetNative(byte ubParameterSet, CPort* pPort, void* pTag)
		{
			CRRU4.tDelegateResultHandlerGetActiveParameterSet pResultHandlerGetActiveParameterSet = m_pResultHandlerGetActiveParameterSet;
			if (pResultHandlerGetActiveParameterSet != null)
			{
				// The set number is forwarded unchanged as a byte.
				pResultHandlerGetActiveParameterSet(this, ubParameterSet);
			}
		}

		public unsafe tReaderErrorCode SetActiveParameterSet(byte ubParameterSet)
		{
			tReaderErrorCode result;
			if (m_pPort != null)
			{
				// As with SetDefaultParameterSet, the byte is not checked here, and success of the
				// change itself is reported later as a tResultFlag.
				result = m_pPort->SetActiveParameterSet(ubParameterSet) ? tReaderErrorCode.REC_CommunicationError : tReaderErrorCode.REC_NoError;
			}
			else
			{
				result = tReaderErrorCode.REC_NotInitialized;
			}
			GC.KeepAlive(this);
			return result;
		}

		public void SetResultHandlerSetActiveParameterSet(CRRU4.tDelegateResultHandlerSetActiveParameterSet pResultHandlerSetActiveParameterSet)
		{
			m_pResultHandlerSetActiveParameterSet = pResultHandlerSetActiveParameterSet;
		}

		private unsafe void ResultHandlerSetActiveParameterSetNative(global::tResultFlag enResultFlag, CPort* pPort, void* pTag)
		{
			CRRU4.tDelegateResultHandlerSetActiveParameterSet pResultHandlerSetActiveParameterSet = m_pResultHandlerSetActiveParameterSet;
			if (pResultHandlerSetActiveParameterSet != null)
			{
				pResultHandlerSetActiveParameterSet(this, (tResultFlag)enResultFlag);
			}
		}

		public unsafe tReaderErrorCode SaveActiveParameterSet()
		{
			tReaderErrorCode result;
			if (m_pPort != null)
			{
				// Takes no set number; the request carries no argument from this wrapper.
				result = m_pPort->SaveActiveParameterSet() ? tReaderErrorCode.REC_CommunicationError : tReaderErrorCode.REC_NoError;
			}
			else
			{
				result = tReaderErrorCode.REC_NotInitialized;
			}
			GC.KeepAlive(this);
			return result;
		}

		public void SetResultHandlerSaveActiveParameterSet(CRRU4.tDelegateResultHandlerSaveActiveParameterSet pResultHandlerSaveActiveParameterSet)
		{
			m_pResultHandlerSaveActiveParameterSet = pResultHandlerSaveActiveParameterSet;
		}

		private unsafe void ResultHandlerSaveActiveParameterSetNative(global::tResultFlag enResultFlag, CPort* pPort, void* pTag)
		{
			CRRU4.tDelegateResultHandlerSaveActiveParameterSet pResultHandlerSaveActiveParameterSet = m_pResultHandlerSaveActiveParameterSet;
			if (pResultHandlerSaveActiveParameterSet != null)
			{
				// The result flag is the only information passed back for the save.
				pResultHandlerSaveActiveParameterSet(this, (tResultFlag)enResultFlag);
			}
		}

		public unsafe tReaderErrorCode GetParameterByConfigId(tConfigId enConfigId)
		{
			tReaderErrorCode result;
			if (m_pPort != null)
			{
				// The enum is sent as its uint value. The reply carries both the id and the value,
				// so a handler can match each answer to the id it asked for.
				result = m_pPort->GetParameterByConfigId((uint)enConfigId) ? tReaderErrorCode.REC_CommunicationError : tReaderErrorCode.REC_NoError;
			}
			else
			{
				result = tReaderErrorCode.REC_NotInitialized;
			}
			GC.KeepAlive(this);
			return result;
		}

		public void SetResultHandlerGetParameterByConfigId(CRRU4.tDelegateResultHandlerGetParameterByConfigId pResultHandlerGetParameterByConfigId)
		{
			m_pResultHandlerGetParameterByConfigId = pResultHandlerGetParameterByConfigId;
		}

		private unsafe void ResultHandlerGetParameterByConfigIdNative(global::tResultFlag enResultFlag, uint udwId, uint udwValue, CPort* pPort, void* pTag)
		{
			CRRU4.tDelegateResultHandlerGetParameterByConfigId pResultHandlerGetParameterByConfigId = m_pResultHandlerGetParameterByConfigId;
			if (pResultHandlerGetParameterByConfigId != null)
			{
				// udwId is cast back to tConfigId without checking it against the enum's members,
				// so an id with no named member still arrives as that number. udwValue stays a raw
				// uint whose meaning depends on the id.
				pResultHandlerGetParameterByConfigId(this, (tResultFlag)enResultFlag, (tConfigId)udwId, udwValue);
			}
		}

		public unsafe tReaderErrorCode SetParameterByConfigId(tConfigId enConfigId, uint udwValue)
		{
			tReaderErrorCode result;
			if (m_pPort != null)
			{
				// Id and value both go to the port as uint, and the value is not checked against
				// the id here.
				result = m_pPort->SetParameterByConfigId((uint)enConfigId, udwValue) ? tReaderErrorCode.REC_CommunicationError : tReaderErrorCode.REC_NoError;
			}
			else
			{
				result = tReaderErrorCode.REC_NotInitialized;
			}
			GC.KeepAlive(this);
			return result;
		}

		public void SetResultHandlerSetParameterByConfigId(CRRU4.tDelegateResultHandlerSetParameterByConfigId pResultHandlerSetParameterByConfigId)
		{
			m_pResultHandlerSetParameterByConfigId = pResultHandlerSetParameterByConfigId;
		}

		private unsafe void ResultHandlerSetParameterByConfigIdNative(global::tResultFlag enResultFlag, uint udwId, CPort* pPort, void* pTag)
		{
			CRRU4.tDelegateResultHandlerSetParameterByConfigId pResultHandlerSetParameterByConfigId = m_pResultHandlerSetParameterByConfigId;
			if (pResultHandlerSetParameterByConfigId != null)
			{
				// The reply carries the id but not the value that was written.
				pResultHandlerSetParameterByConfigId(this, (tResultFlag)enResultFlag, (tConfigId)udwId);
			}
		}

		public unsafe tReaderErrorCode GetIOCardHwConfig(byte ubIOCard)
		{
			tReaderErrorCode result;
			if (m_pPort != null)
			{
				// ubIOCard selects the card. The configuration comes back through
				// ResultHandlerGetIOCardHwConfigNative as a tIOCardConfigData.
				result = m_pPort->GetIOCardHwConfig(ubIOCard) ? tReaderErrorCode.REC_CommunicationError : tReaderErrorCode.REC_NoError;
			}
			else
			{
				result = tReaderErrorCode.REC_NotInitialized;
			}
			GC.KeepAlive(this);
			return result;
		}

		public void SetResultHandlerGetIOCardHwConfig(CRRU4.tDelegateResultHandlerGetIOCardHwConfig pResultHandlerGetIOCardHwConfig)
		{
			m_pResultHandlerGetIOCardHwConfig = pResultHandlerGetIOCardHwConfig;
		}

		/// <summary>
		/// The card type and service come as values; the card's configuration data stays as the
		/// raw bytes the reader sent.
		/// </summary>
		private unsafe void ResultHandlerGetIOCardHwConfigNative(global::tResultFlag enResultFlag, byte ubIOCard, global::tIOCardType enIOCardType, global::tIOCardService enIOCardService, byte* pubData, uint udwDataLength, CPort* pPort, void* pTag)
		{
			CRRU4.tDelegateResultHandlerGetIOCardHwConfig pResultHandlerGetIOCardHwConfig = m_pResultHandlerGetIOCardHwConfig;
			if (pResultHandlerGetIOCardHwConfig != null)
			{
				// A new object is built for every answer, so a handler can keep it without a later
				// reply overwriting it.
				tIOCardConfigData pstIOCardConfigData = new tIOCardConfigData();
				pstIOCardConfigData.enIOCardType = (tIOCardType)enIOCardType;
				pstIOCardConfigData.enIOCardService = (tIOCardService)enIOCardService;
				// When pubData is null the array is empty whatever udwDataLength says. For
				// example, a null pointer with length 12 gives a zero-length array, while a valid
				// pointer with length 12 gives 12 bytes.
				pstIOCardConfigData.rgubData = new byte[pubData != null ? udwDataLength : 0];
				if (pstIOCardConfigData.rgubData.Length != 0)
				{
					// The handler only ever sees this managed copy, never the native buffer.
					Marshal.Copy((IntPtr)pubData, pstIOCardConfigData.rgubData, 0, pstIOCardConfigData.rgubData.Length);
				}
				// ubIOCard is passed back so the handler knows which card the configuration
				// belongs to.
				pResultHandlerGetIOCardHwConfig(this, (tResultFlag)enResultFlag, ubIOCard, pstIOCardConfigData);
			}
		}

		/// <summary>
		/// Sends the card type, the service and the card's configuration data as raw bytes, the
		/// form GetIOCardHwConfig gives back. A null configuration is rejected with
		/// REC_WrongParameters; null data is sent as a null pointer with length zero.
		/// </summary>
		public unsafe tReaderErrorCode SetIOCardHwConfig(byte ubIOCard, tIOCardConfigData pstIOCardConfigData)
		{
			tReaderErrorCode result;
			if (m_pPort != null)
			{
				if (pstIOCardConfigData != null)
				{
					byte[] rgubData = pstIOCardConfigData.rgubData;
					byte* pubData = null;
					// Null data and an empty array are treated alike: the length is 0, pubData
					// stays null and nothing is allocated.
					int dwDataLength = (rgubData != null) ? rgubData.Length : 0;
					if (dwDataLength != 0)
					{
						// The managed bytes are copied into an unmanaged buffer of exactly
						// dwDataLength bytes, because the port call takes a byte pointer.
						pubData = (byte*)Module1.malloc((uint)dwDataLength);
						if (pubData != null)
						{
							Marshal.Copy(rgubData, 0, (IntPtr)pubData, dwDataLength);
						}
					}
					// Only a failed allocation of a non-empty buffer gives REC_NoMemory, and then
					// the port is never called. With length 0, a null pubData is expected and
					// still goes on to the port.
					if (dwDataLength != 0 && pubData == null)
					{
						result = tReaderErrorCode.REC_NoMemory;
					}
					else
					{
						// The managed enums are cast to their native counterparts by numeric
						// value, the reverse of the casts in ResultHandlerGetIOCardHwConfigNative.
						result = m_pPort->SetIOCardHwConfig(ubIOCard, (global::tIOCardType)pstIOCardConfigData.enIOCardType, (global::tIOCardService)pstIOCardConfigData.enIOCardService, pubData, (uint)dwDataLength) ? tReaderErrorCode.REC_CommunicationError : tReaderErrorCode.REC_NoError;
					}
					// The buffer is released right after the port call on every path (success,
					// communication error or no memory), with pubData possibly null.
					Module1.free(pubData);
				}
				else
				{
					result = tReaderErrorCode.REC_WrongParameters;
				}
			}
			else
			{
				result = tReaderErrorCode.REC_NotInitialized;
			}
			GC.KeepAlive(this);
			return result;
		}

		public void SetResultHandlerSetIOCardHwConfig(CRRU4.tDelegateResultHandlerSetIOCardHwConfig pResultHandlerSetIOCardHwConfig)
		{
			m_pResultHandlerSetIOCardHwConfig = pResultHandlerSetIOCardHwConfig;
		}

		private unsafe void ResultHandlerSetIOCardHwConfigNative(global::tResultFlag enResultFlag, byte ubIOCard, CPort* pPort, void* pTag)
		{
			CRRU4.tDelegateResultHandlerSetIOCardHwConfig pResultHandlerSetIOCardHwConfig = m_pResultHandlerSetIOCardHwConfig;
			if (pResultHandlerSetIOCardHwConfig != null)
			{
				// Only the flag and the card number come back, not the configuration that was
				// written.
				pResultHandlerSetIOCardHwConfig(this, (tResultFlag)enResultFlag, ubIOCard);
			}
		}

		public unsafe tReaderErrorCode GetIOCardProtocolConfig(byte ubIOCard)
		{
			tReaderErrorCode result;
			if (m_pPort != null)
			{
				// The protocol configuration arrives as a plain byte array through
				// ResultHandlerGetIOCardProtocolConfigNative.
				result = m_pPort->GetIOCardProtocolConfig(ubIOCard) ? tReaderErrorCode.REC_CommunicationError : tReaderErrorCode.REC_NoError;
			}
			else
			{
				result = tReaderErrorCode.REC_NotInitialized;
			}
			GC.KeepAlive(this);
			return result;
		}

		public void SetResultHandlerGetIOCardProtocolConfig(CRRU4.tDelegateResultHandlerGetIOCardProtocolConfig pResultHandlerGetIOCardProtocolConfig)
		{
			m_pResultHandlerGetIOCardProtocolConfig = pResultHandlerGetIOCardProtocolConfig;
		}

		private unsafe void ResultHandlerGetIOCardProtocolConfigNative(global::tResultFlag enResultFlag, byte ubIOCard, byte* pubData, uint udwDataLength, CPort* pPort, void* pTag)
		{
			// Unlike ResultHandlerGetIOCardHwConfigNative, the array length comes from
			// udwDataLength alone. The copy is made before the handler is checked, so it happens
			// even when no handler is set.
			byte[] rgubData = new byte[udwDataLength];
			// Length 0 skips the copy, so an empty answer gives an empty array rather than null.
			if (udwDataLength != 0)
			{
				Marshal.Copy((IntPtr)pubData, rgubData, 0, (int)udwDataLength);
			}
			CRRU4.tDelegateResultHandlerGetIOCardProtocolConfig pResultHandlerGetIOCardProtocolConfig = m_pResultHandlerGetIOCardProtocolConfig;
			if (pResultHandlerGetIOCardProtocolConfig != null)
			{
				pResultHandlerGetIOCardProtocolConfig(this, (tResultFlag)enResultFlag, ubIOCard, rgubData);
			}
		}

		public unsafe tReaderErrorCode SetIOCardProtocolConfig(byte ubIOCard, byte[] rgubData)
		{
			tReaderErrorCode result;
			if (m_pPort != null)
			{
				byte* pubData = null;
				int dwDataLength = (rgubData != null) ? rgubData.Length : 0;
				// bAllocated starts true so that null or empty data counts as ready and is sent as
				// a null pointer with length 0. It turns false only when the allocation for a
				// non-empty buffer returns null.
				bool bAllocated = true;
				if (dwDataLength != 0)
				{
					pubData = (byte*)Module1.malloc((uint)dwDataLength);
					if (pubData != null)
					{
						Marshal.Copy(rgubData, 0, (IntPtr)pubData, dwDataLength);
					}
					else
					{
						bAllocated = false;
					}
				}
				if (bAllocated)
				{
					// For example, a 4-byte rgubData gives a 4-byte unmanaged copy and the call
					// (ubIOCard, pubData, 4), while a null rgubData gives (ubIOCard, null, 0).
					result = m_pPort->SetIOCardProtocolConfig(ubIOCard, pubData, (uint)dwDataLength) ? tReaderErrorCode.REC_CommunicationError : tReaderErrorCode.REC_NoError;
				}
				else
				{
					result = tReaderErrorCode.REC_NoMemory;
				}
				// The buffer is released on every path once the port call is done, including when
				// pubData is null.
				Module1.free(pubData);
			}
			else
			{
				result = tReaderErrorCode.REC_NotInitialized;
			}
			GC.KeepAlive(this);
			return result;
		}

		public void SetResultHandlerSetIOCardProtocolConfig(CRRU4.tDelegateResultHandlerSetIOCardProtocolConfig pResultHandlerSetIOCardProtocolConfig)
		{
			m_pResultHandlerSetIOCardProtocolConfig = pResultHandlerSetIOCardProtocolConfig;
		}

		private unsafe void ResultHandlerSetIOCardProtocolConfigNative(global::tResultFlag enResultFlag, byte ubIOCard, CPort* pPort, void* pTag)
		{
			CRRU4.tDelegateResultHandlerSetIOCardProtocolConfig pResultHandlerSetIOCardProtocolConfig = m_pResultHandlerSetIOCardProtocolConfig;
			if (pResultHandlerSetIOCardProtocolConfig != null)
			{
				pResultHandlerSetIOCardProtocolConfig(this, (tResultFlag)enResultFlag, ubIOCard);
			}
		}

		public unsafe tReaderErrorCode GetTime()
		{
			tReaderErrorCode result;
			if (m_pPort != null)
			{
				// The reader's time arrives later as a signed seconds count, sdwSeconds, in
				// ResultHandlerGetTimeNative; this method returns only the request status.
				result = m_pPort->GetTime() ? tReaderErrorCode.REC_CommunicationError : tReaderErrorCode.REC_NoError;
			}
			else
			{
				result = tReaderErrorCode.REC_NotInitialized;
			}
			GC.KeepAlive(this);
			return result;
		}

		public void SetResultHandlerGetTime(CRRU4.tDelegateResultHandlerGetTime pResultHandlerGetTime)
		{
			m_pResultHandlerGetTime = pResultHandlerGetTime;
		}

		private unsafe void ResultHandlerGetTimeNative(int sdwSeconds, CPort* pPort, void* pTag)
		{
			CRRU4.tDelegateResultHandlerGetTime pResultHandlerGetTime = m_pResultHandlerGetTime;
			if (pResultHandlerGetTime != null)
			{
				pResultHandlerGetTime(this, sdwSeconds);
			}
		}

		public unsafe tReaderErrorCode SetTime(int sdwSeconds)
		{
			tReaderErrorCode result;
			if (m_pPort != null)
			{
				// The signed seconds are reinterpreted as uint for the port: 0 stays 0, while -1
				// becomes 4294967295, the same 32-bit pattern.
				result = m_pPort->SetTime((uint)sdwSeconds) ? tReaderErrorCode.REC_CommunicationError : tReaderErrorCode.REC_NoError;
			}
			else
			{
				result = tReaderErrorCode.REC_NotInitialized;
			}
			GC.KeepAlive(this);
			return result;
		}

		public void SetResultHandlerSetTime(CRRU4.tDelegateResultHandlerSetTime pResultHandlerSetTime)
		{
			m_pResultHandlerSetTime = pResultHandlerSetTime;
		}

		private unsafe void ResultHandlerSetTimeNative(global::tResultFlag enResultFlag, CPort* pPort, void* pTag)
		{
			CRRU4.tDelegateResultHandlerSetTime pResultHandlerSetTime = m_pResultHandlerSetTime;
			if (pResultHandlerSetTime != null)
			{
				// Only the result flag comes back; the time that was set is not echoed.
				pResultHandlerSetTime(this, (tResultFlag)enResultFlag);
			}
		}

		public unsafe tReaderErrorCode GetTemperature()
		{
			tReaderErrorCode result;
			if (m_pPort != null)
			{
				result = m_pPort->GetTemperature() ? tReaderErrorCode.REC_CommunicationError : tReaderErrorCode.REC_NoError;
			}
			else
			{
				result = tReaderErrorCode.REC_NotInitialized;
			}
			GC.KeepAlive(this);
			return result;
		}

		public void SetResultHandlerGetTemperature(CRRU4.tDelegateResultHandlerGetTemperature pResultHandlerGetTemperature)
		{
			m_pResultHandlerGetTemperature = pResultHandlerGetTemperature;
		}

		private unsafe void ResultHandlerGetTemperatureNative(short swTemperature, CPort* pPort, void* pTag)
		{
			CRRU4.tDelegateResultHandlerGetTemperature pResultHandlerGetTemperature = m_pResultHandlerGetTemperature;
			if (pResultHandlerGetTemperature != null)
			{
				// swTemperature is passed on as a raw short, with no scaling or unit conversion in
				// this wrapper.
				pResultHandlerGetTemperature(this, swTemperature);
			}
		}

		public unsafe tReaderErrorCode GetSwVersion()
		{
			tReaderErrorCode result;
			if (m_pPort != null)
			{
				// GetSwVersionEx also goes through this method, so both send the same port
				// request.
				result = m_pPort->GetSwVersion() ? tReaderErrorCode.REC_CommunicationError : tReaderErrorCode.REC_NoError;
			}
			else
			{
				result = tReaderErrorCode.REC_NotInitialized;
			}
			GC.KeepAlive(this);
			return result;
		}

		public void SetResultHandlerGetSwVersion(CRRU4.tDelegateResultHandlerGetSwVersion pResultHandlerGetSwVersion)
		{
			m_pResultHandlerGetSwVersion = pResultHandlerGetSwVersion;
		}

		private unsafe void ResultHandlerGetSwVersionNative(ushort uwMajor, ushort uwMinor, ushort uwPatch, uint udwBuild, CPort* pPort, void* pTag)
		{
			CRRU4.tDelegateResultHandlerGetSwVersion pResultHandlerGetSwVersion = m_pResultHandlerGetSwVersion;
			if (pResultHandlerGetSwVersion != null)
			{
				// The four version parts are passed on unchanged.
				pResultHandlerGetSwVersion(this, uwMajor, uwMinor, uwPatch, udwBuild);
			}
		}

		public tReaderErrorCode GetSwVersionEx()
		{
			// Sends exactly the request GetSwVersion sends and returns its status; the wrapper has
			// no behavior of its own.
			return GetSwVersion();
		}

		public void SetResultHandlerGetSwVersionEx(CRRU4.tDelegateResultHandlerGetSwVersionEx pResultHandlerGetSwVersionEx)
		{
			m_pResultHandlerGetSwVersionEx = pResultHandlerGetSwVersionEx;
		}

		private unsafe void ResultHandlerGetSwVersionExNative(ushort uwHigh, ushort uwLow, ushort uwSub, sbyte* pcHash, CPort* pPort, void* pTag)
		{
			if (m_pResultHandlerGetSwVersionEx != null)
			{
				// pcHash is read as a zero-terminated byte string and turned into a managed string
				// only when a handler is set.
				string sHash = new string(pcHash);
				m_pResultHandlerGetSwVersionEx(this, uwHigh, uwLow, uwSub, sHash);
			}
		}

		public unsafe tReaderErrorCode GetHwVersion()
		{
			tReaderErrorCode result;
			if (m_pPort != null)
			{
				result = m_pPort->GetHwVersion() ? tReaderErrorCode.REC_CommunicationError : tReaderErrorCode.REC_NoError;
			}
			else
			{
				result = tReaderErrorCode.REC_NotInitialized;
			}
			GC.KeepAlive(this);
			return result;
		}

		public void SetResultHandlerGetHwVersion(CRRU4.tDelegateResultHandlerGetHwVersion pResultHandlerGetHwVersion)
		{
			m_pResultHandlerGetHwVersion = pResultHandlerGetHwVersion;
		}

		/// <summary>
		/// The module list is turned into 8 descriptions, one per slot; a slot with no module
		/// installed gives an empty string.
		/// </summary>
		private unsafe void ResultHandlerGetHwVersionNative(sbyte* pcCPUDescription, sbyte* pcPADescription, stModuleDescriptionListEntry* pstModuleDescriptionList, CPort* pPort, void* pTag)
		{
			CRRU4.tDelegateResultHandlerGetHwVersion pResultHandlerGetHwVersion = m_pResultHandlerGetHwVersion;
			if (pResultHandlerGetHwVersion != null)
			{
				// The array always has 8 entries, however long the native list is.
				string[] rgsModulDesciptionList = new string[8];
				stModuleDescriptionListEntry* p = pstModuleDescriptionList;
				for (int i = 0; i < rgsModulDesciptionList.Length; i++)
				{
					// Each slot takes the description of the current list entry. Once p is null,
					// every remaining slot gets string.Empty.
					rgsModulDesciptionList[i] = p != null ? new string(p->rgcDescription) : string.Empty;
					// The walk follows pNext from the list head, and a null link keeps p null. For
					// example, a list of 3 entries fills slots 0 to 2 and leaves 3 to 7 empty;
					// entries after the eighth are never read.
					p = p != null ? p->pNext : null;
				}
				// The CPU and PA descriptions are read as zero-terminated byte strings at the time
				// of the call.
				pResultHandlerGetHwVersion(this, new string(pcCPUDescription), new string(pcPADescription), rgsModulDesciptionList);
			}
		}

		public unsafe tReaderErrorCode GetLicenseKey()
		{
			tReaderErrorCode result;
			if (m_pPort != null)
			{
				result = m_pPort->GetLicenseKey() ? tReaderErrorCode.REC_CommunicationError : tReaderErrorCode.REC_NoError;
			}
			else
			{
				result = tReaderErrorCode.REC_NotInitialized;
			}
			GC.KeepAlive(this);
			return result;
		}

		public void SetResultHandlerGetLicenseKey(CRRU4.tDelegateResultHandlerGetLicenseKey pResultHandlerGetLicenseKey)
		{
			m_pResultHandlerGetLicenseKey = pResultHandlerGetLicenseKey;
		}

		private unsafe void ResultHandlerGetLicenseKeyNative(sbyte* pcLicenseKey, CPort* pPort, void* pTag)
		{
			// The key string is built before the handler check, so the conversion happens even
			// when no handler is set.
			string sLicenseKey = new string(pcLicenseKey);
			CRRU4.tDelegateResultHandlerGetLicenseKey result_handler_get_license_key = m_pResultHandlerGetLicenseKey;
			if (result_handler_get_license_key != null)
			{
				result_handler_get_license_key(this, sLicenseKey);
			}
		}

		public unsafe tReaderErrorCode SetLicenseKey(string sLicenseKey)
		{
			tReaderErrorCode result;
			if (m_pPort != null)
			{
				// The port check comes first, so with no port a null key gives REC_NotInitialized,
				// not REC_WrongParameters.
				if (sLicenseKey != null)
				{
					// Makes a zero-terminated ANSI copy of the key in unmanaged memory, because
					// the port takes an sbyte pointer. FreeHGlobal releases it once the call
					// returns.
					IntPtr intPtr = Marshal.StringToHGlobalAnsi(sLicenseKey);
					result = m_pPort->SetLicenseKey((sbyte*)intPtr.ToPointer()) ? tReaderErrorCode.REC_CommunicationError : tReaderErrorCode.REC_NoError;
					Marshal.FreeHGlobal(intPtr);
				}
				else
				{
					result = tReaderErrorCode.REC_WrongParameters;
				}
			}
			else
			{
				result = tReaderErrorCode.REC_NotInitialized;
			}
			GC.KeepAlive(this);
			return result;
		}

		public void SetResultHandlerSetLicenseKey(CRRU4.tDelegateResultHandlerSetLicenseKey pResultHandlerSetLicenseKey)
		{
			m_pResultHandlerSetLicenseKey = pResultHandlerSetLicenseKey;
		}

		private unsafe void ResultHandlerSetLicenseKeyNative(global::tResultFlag enResultFlag, CPort* pPort, void* pTag)
		{
			CRRU4.tDelegateResultHandlerSetLicenseKey result_handler_set_license_key = m_pResultHandlerSetLicenseKey;
			if (result_handler_set_license_key != null)
			{
				// Only the flag comes back; the key that was written is not echoed.
				result_handler_set_license_key(this, (tResultFlag)enResultFlag);
			}
		}

		public unsafe tReaderErrorCode GetIOCardExtendedInfo(byte ubIOCard)
		{
			tReaderErrorCode result;
			if (m_pPort != null)
			{
				// The extended info arrives as raw bytes together with the card number through
				// ResultHandlerGetIOCardExtendedInfoNative.
				result = m_pPort->GetIOCardExtendedInfo(ubIOCard) ? tReaderErrorCode.REC_CommunicationError : tReaderErrorCode.REC_NoError;
			}
			else
			{
				result = tReaderErrorCode.REC_NotInitialized;
			}
			GC.KeepAlive(this);
			return result;
		}

		public void SetResultHandlerGetIOCardExtendedInfo(CRRU4.tDelegateResultHandlerGetIOCardExtendedInfo pResultHandlerGetIOCardExtendedInfo)
		{
			m_pResultHandlerGetIOCardExtendedInfo = pResultHandlerGetIOCardExtendedInfo;
		}

		private unsafe void ResultHandlerGetIOCardExtendedInfoNative(global::tResultFlag enResultFlag, byte ubIOCard, byte* pubData, uint udwDataLength, CPort* pPort, void* pTag)
		{
			// Uses the same copy rule as ResultHandlerGetIOCardProtocolConfigNative: the length
			// decides the array size, and the copy happens before the handler check.
			byte[] rgubData = new byte[udwDataLength];
			if (udwDataLength != 0)
			{
				Marshal.Copy((IntPtr)pubData, rgubData, 0, (int)udwDataLength);
			}
			CRRU4.tDelegateResultHandlerGetIOCardExtendedInfo pResultHandlerGetIOCardExtendedInfo = m_pResultHandlerGetIOCardExtendedInfo;
			if (pResultHandlerGetIOCardExtendedInfo != null)
			{
				pResultHandlerGetIOCardExtendedInfo(this, (tResultFlag)enResultFlag, ubIOCard, rgubData);
			}
		}

		public unsafe tReaderErrorCode SetConfigPassword(string sOldPassword, string sNewPassword)
		{
			tReaderErrorCode result;
			if (m_pPort != null)
			{
				// Both passwords must be non-null. Empty strings pass this check and are sent as
				// zero-terminated empty strings.
				if (sOldPassword != null && sNewPassword != null)
				{
					IntPtr ptrOldPassword = Marshal.StringToHGlobalAnsi(sOldPassword);
					IntPtr ptrNewPassword = Marshal.StringToHGlobalAnsi(sNewPassword);
					// Both passwords are converted to ANSI copies before the call and freed after
					// it, so neither copy outlives this method.
					result = m_pPort->SetConfigPassword((sbyte*)ptrOldPassword.ToPointer(), (sbyte*)ptrNewPassword.ToPointer()) ? tReaderErrorCode.REC_CommunicationError : tReaderErrorCode.REC_NoError;
					Marshal.FreeHGlobal(ptrOldPassword);
					Marshal.FreeHGlobal(ptrNewPassword);
				}
				else
				{
					result = tReaderErrorCode.REC_WrongParameters;
				}
			}
			else
			{
				result = tReaderErrorCode.REC_NotInitialized;
			}
			GC.KeepAlive(this);
			return result;
		}

		public void SetResultHandlerSetConfigPassword(CRRU4.tDelegateResultHandlerSetConfigPassword pResultHandlerSetConfigPassword)
		{
			m_pResultHandlerSetConfigPassword = pResultHandlerSetConfigPassword;
		}

		private unsafe void ResultHandlerSetConfigPasswordNative(global::tResultFlag enResultFlag, CPort* pPort, void* pTag)
		{
			CRRU4.tDelegateResultHandlerSetConfigPassword pResultHandlerSetConfigPassword = m_pResultHandlerSetConfigPassword;
			if (pResultHandlerSetConfigPassword != null)
			{
				pResultHandlerSetConfigPassword(this, (tResultFlag)enResultFlag);
			}
		}

		public unsafe tReaderErrorCode EnterConfigPassword(string sPassword)
		{
			tReaderErrorCode result;
			if (m_pPort != null)
			{
				if (sPassword != null)
				{
					// The password is copied to unmanaged ANSI memory only for the length of the
					// port call and freed right after.
					IntPtr ptrPassword = Marshal.StringToHGlobalAnsi(sPassword);
					result = m_pPort->EnterConfigPassword((sbyte*)ptrPassword.ToPointer()) ? tReaderErrorCode.REC_CommunicationError : tReaderErrorCode.REC_NoError;
					Marshal.FreeHGlobal(ptrPassword);
				}
				else
				{
					result = tReaderErrorCode.REC_WrongParameters;
				}
			}
			else
			{
				result = tReaderErrorCode.REC_NotInitialized;
			}
			GC.KeepAlive(this);
			return result;
		}

		public void SetResultHandlerEnterConfigPassword(CRRU4.tDelegateResultHandlerEnterConfigPassword pResultHandlerEnterConfigPassword)
		{
			m_pResultHandlerEnterConfigPassword = pResultHandlerEnterConfigPassword;
		}

		private unsafe void ResultHandlerEnterConfigPasswordNative(global::tResultFlag enResultFlag, CPort* pPort, void* pTag)
		{
			CRRU4.tDelegateResultHandlerEnterConfigPassword pResultHandlerEnterConfigPassword = m_pResultHandlerEnterConfigPassword;
			if (pResultHandlerEnterConfigPassword != null)
			{
				// The result flag is the only answer; the handler gets no other detail about the
				// password check.
				pResultHandlerEnterConfigPassword(this, (tResultFlag)enResultFlag);
			}
		}

		public unsafe tReaderErrorCode LoadFactoryDefaults([MarshalAs(UnmanagedType.U1)] bool bLoadAllParameterSetsToFactoryDefault, byte ubParameterSet)
		{
			tReaderErrorCode result;
			if (m_pPort != null)
			{
				// The flag and the set number both go to the port unchanged. This wrapper does not
				// decide which one governs when the flag is true.
				result = m_pPort->LoadFactoryDefaults(bLoadAllParameterSetsToFactoryDefault, ubParameterSet) ? tReaderErrorCode.REC_CommunicationError : tReaderErrorCode.REC_NoError;
			}
			else
			{
				result = tReaderErrorCode.REC_NotInitialized;
			}
			GC.KeepAlive(this);
			return result;
		}

		public void SetResultHandlerLoadFactoryDefaults(CRRU4.tDelegateResultHandlerLoadFactoryDefaults pResultHandlerLoadFactoryDefaults)
		{
			m_pResultHandlerLoadFactoryDefaults = pResultHandlerLoadFactoryDefaults;
		}

		private unsafe void ResultHandlerLoadFactoryDefaultsNative(global::tResultFlag enResultFlag, CPort* pPort, void* pTag)
		{
			CRRU4.tDelegateResultHandlerLoadFactoryDefaults pResultHandlerLoadFactoryDefaults = m_pResultHandlerLoadFactoryDefaults;
			if (pResultHandlerLoadFactoryDefaults != null)
			{
				pResultHandlerLoadFactoryDefaults(this, (tResultFlag)enResultFlag);
			}
		}

		public unsafe tReaderErrorCode FirmwareUpdatePrepare(uint udwLength, ushort uwCRC)
		{
			tReaderErrorCode result;
			if (m_pPort != null)
			{
				// The length and CRC are passed unchanged, and only the request status comes back
				// from this call.
				result = m_pPort->FirmwareUpdatePrepare(udwLength, uwCRC) ? tReaderErrorCode.REC_CommunicationError : tReaderErrorCode.REC_NoError;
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
