using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace RRU4DotNet {
	public partial class CRRU4 : IDisposable {
		#region Native delegates

		/// <summary>
		/// Result handler for asynchronous ReadBufferAnyAsync() function.
		/// </summary>
		/// <param name="pRRU4">
		/// The <see cref="CRRU4"/> instance, where the result was called from.
		/// </param>
		/// <param name="enComingGoingFlag">
		/// Flag (<see cref="tComingGoingFlag"/>) if this EPC is new or already known.<br />
		/// See description of <see cref="tComingGoingFlag"/>
		/// </param>
		/// <param name="enExtendedResultFlag">
		/// Flag (<see cref="tExtendedResultFlag"/>) if there are more EPCs pending in
		/// the reader. Check for bit <see cref="tExtendedResultFlagMask.EnRRU4ResultFlagMaskHasMoreTags"/>.<br />
		/// See description of <see cref="tExtendedResultFlag"/>
		/// </param>
		/// <param name="rgstEPCList">
		/// List of observed EPCs.
		/// </param>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private unsafe delegate void tDelegateResultHandlerASyncReadBufferAnyASyncNative(
			global::tComingGoingFlag enComingGoingFlag, byte ubExtendedResultFlag,
			stEPCListEntry* pstEPCList, CPort* pPort, void* pTag);

		/// <summary>
		/// Managed counterpart of the native handler declared just above. The native form ends in
		/// pPort and pTag; here a leading CRRU4 takes their place, so the handler learns which
		/// reader reported without touching native pointers. The byte extended-result flag arrives
		/// as tExtendedResultFlagMask, so callers test bits such as EnRRU4ResultFlagMaskHasMoreTags
		/// directly. The stEPCListEntry pointer is replaced by a tEPCListEntry array. When the
		/// native parameter list changes, this list must change with it in the same order, or the
		/// two forms no longer correspond.
		/// </summary>
		public delegate void tDelegateResultHandlerASyncReadBufferAnyASync(
			CRRU4 pRRU4, tComingGoingFlag enComingGoingFlag,
			tExtendedResultFlagMask enExtendedResultFlag, tEPCListEntry[] rgstEPCList);



		/// <summary>
		/// Result handler for asynchronous ReadBufferAnySync() function.
		/// </summary>
		/// <param name="pRRU4">
		/// The <see cref="CRRU4"/> instance, where the result was called from.
		/// </param>
		/// <param name="enResultFlag">
		/// Flag (<see cref="tResultFlag"/>) of the result.<br />
		/// See description of <see cref="tResultFlag"/>
		/// </param>
		/// <param name="enStartStopHeartbeatFlag">
		/// Flag (<see cref="tStartStopHeartbeatFlag"/>) if the reader is in continuous heartbeat mode after the call of
		/// ReceiveModuleResultHandler() or the reader is not in continuous heartbeat mode after the call.
		/// If it is in heartbeatmode (<see cref="tStartStopHeartbeatFlag.EnRRU4MStartContinuous"/>), the reader will not return
		/// any other responds for other inventory commands.<br />
		/// See description of <see cref="tStartStopHeartbeatFlag"/>
		/// </param>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private unsafe delegate void tDelegateResultHandlerASyncReadBufferAnySyncNative(
			global::tResultFlag enResultFlag, global::tStartStopHeartbeatFlag enStartStopHeartbeatFlag,
			CPort* pPort, void* pTag);

		/// <summary>
		/// Managed counterpart of the Sync native handler above. Only the result flag and the
		/// heartbeat flag are carried over; pPort and pTag become the leading CRRU4. No EPC list is
		/// passed in this form, so tags from the matching call reach the caller only through the
		/// ASync handler. While the heartbeat flag reports continuous mode, the reader does not
		/// answer other inventory commands, so a caller should not wait for their results.
		/// </summary>
		public delegate void tDelegateResultHandlerASyncReadBufferAnySync(
			CRRU4 pRRU4, tResultFlag enResultFlag, tStartStopHeartbeatFlag enStartStopHeartbeatFlag);



		/// <summary>
		/// Result handler for asynchronous ReadDataAnyAsync() function.
		/// </summary>
		/// <param name="pRRU4">
		/// The <see cref="CRRU4"/> instance, where the result was called from.
		/// </param>
		/// <param name="enComingGoingFlag">
		/// Flag (<see cref="tComingGoingFlag"/>) if this EPC is new or already known.<br />
		/// See description of <see cref="tComingGoingFlag"/>
		/// </param>
		/// <param name="enExtendedResultFlag">
		/// Flag (<see cref="tExtendedResultFlag"/>) if there are more EPCs pending in
		/// the reader. Check for bit <see cref="tExtendedResultFlagMask.EnRRU4ResultFlagMaskHasMoreTags"/>.<br />
		/// See description of <see cref="tExtendedResultFlag"/>
		/// </param>
		/// <param name="rgstEPCList">
		/// List of observed EPCs.
		/// </param>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private unsafe delegate void tDelegateResultHandlerASyncReadDataAnyASyncNative(
			global::tComingGoingFlag enComingGoingFlag, byte ubExtendedResultFlag,
			stEPCListEntry* pstEPCList, CPort* pPort, void* pTag);

		/// <summary>
		/// Same shape as the ReadBufferAny ASync handler: coming/going flag, extended flag as a bit
		/// mask, and an EPC array in place of the native pointer. Keep the parameter order aligned
		/// with the native delegate directly above.
		/// </summary>
		public delegate void tDelegateResultHandlerASyncReadDataAnyASync(
			CRRU4 pRRU4, tComingGoingFlag enComingGoingFlag,
			tExtendedResultFlagMask enExtendedResultFlag, tEPCListEntry[] rgstEPCList);



		/// <summary>
		/// Result handler for asynchronous ReadDataAnySync() function.
		/// </summary>
		/// <param name="pRRU4">
		/// The <see cref="CRRU4"/> instance, where the result was called from.
		/// </param>
		/// <param name="enResultFlag">
		/// Flag (<see cref="tResultFlag"/>) of the result.<br />
		/// See description of <see cref="tResultFlag"/>
		/// </param>
		/// <param name="enStartStopHeartbeatFlag">
		/// Flag (<see cref="tStartStopHeartbeatFlag"/>) if the reader is in continuous heartbeat mode after the call of
		/// ReceiveModuleResultHandler() or the reader is not in continuous heartbeat mode after the call.
		/// If it is in heartbeatmode (<see cref="tStartStopHeartbeatFlag.EnRRU4MStartContinuous"/>), the reader will not return
		/// any other responds for other inventory commands.<br />
		/// See description of <see cref="tStartStopHeartbeatFlag"/>
		/// </param>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private unsafe delegate void tDelegateResultHandlerASyncReadDataAnySyncNative(
			global::tResultFlag enResultFlag, global::tStartStopHeartbeatFlag enStartStopHeartbeatFlag,
			CPort* pPort, void* pTag);

		/// <summary>
		/// Sync variant for ReadDataAny. It reports only the result and heartbeat state, with no
		/// tag list. It mirrors the native delegate above, minus pPort and pTag.
		/// </summary>
		public delegate void tDelegateResultHandlerASyncReadDataAnySync(
			CRRU4 pRRU4, tResultFlag enResultFlag, tStartStopHeartbeatFlag enStartStopHeartbeatFlag);



		/// <summary>
		/// Result handler for asynchronous ReadDataRawAsync() function.
		/// </summary>
		/// <param name="pRRU4">
		/// The <see cref="CRRU4"/> instance, where the result was called from.
		/// </param>
		/// <param name="enExtendedResultFlag">
		/// Flag (<see cref="tExtendedResultFlag"/>) if there are more EPCs pending in
		/// the reader. Check for bit <see cref="tExtendedResultFlagMask.EnRRU4ResultFlagMaskHasMoreTags"/>.<br />
		/// See description of <see cref="tExtendedResultFlag"/>
		/// </param>
		/// <param name="rgstEPCList">
		/// List of observed EPCs.
		/// </param>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private unsafe delegate void tDelegateResultHandlerASyncReadDataRawASyncNative(
			byte ubExtendedResultFlag,
			stEPCListEntry* pstEPCList, CPort* pPort, void* pTag);

		/// <summary>
		/// Raw read has no coming/going flag, unlike the other ASync handlers. Its native form
		/// starts with the extended flag byte. A handler shared with the other ASync types cannot
		/// be reused here, because the parameter lists differ.
		/// </summary>
		public delegate void tDelegateResultHandlerASyncReadDataRawASync(
			CRRU4 pRRU4, tExtendedResultFlagMask enExtendedResultFlag, tEPCListEntry[] rgstEPCList);



		/// <summary>
		/// Result handler for asynchronous ReadDataRawSync() function.
		/// </summary>
		/// <param name="pRRU4">
		/// The <see cref="CRRU4"/> instance, where the result was called from.
		/// </param>
		/// <param name="enResultFlag">
		/// Flag (<see cref="tResultFlag"/>) of the result.<br />
		/// See description of <see cref="tResultFlag"/>
		/// </param>
		/// <param name="enStartStopHeartbeatFlag">
		/// Flag (<see cref="tStartStopHeartbeatFlag"/>) if the reader is in continuous heartbeat mode after the call of
		/// ReceiveModuleResultHandler() or the reader is not in continuous heartbeat mode after the call.
		/// If it is in heartbeatmode (<see cref="tStartStopHeartbeatFlag.EnRRU4MStartContinuous"/>), the reader will not return
		/// any other responds for other inventory commands.<br />
		/// See description of <see cref="tStartStopHeartbeatFlag"/>
		/// </param>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private unsafe delegate void tDelegateResultHandlerASyncReadDataRawSyncNative(
			global::tResultFlag enResultFlag, global::tStartStopHeartbeatFlag enStartStopHeartbeatFlag,
			CPort* pPort, void* pTag);

		/// <summary>
		/// Sync variant for ReadDataRaw. It has the same result and heartbeat pair as the other
		/// Sync handlers and carries no tag list.
		/// </summary>
		public delegate void tDelegateResultHandlerASyncReadDataRawSync(
			CRRU4 pRRU4, tResultFlag enResultFlag, tStartStopHeartbeatFlag enStartStopHeartbeatFlag);



		/// <summary>
		/// Result handler for asynchronous ReadDataUntilEndOfBankAnyAsync() function.
		/// </summary>
		/// <param name="pRRU4">
		/// The <see cref="CRRU4"/> instance, where the result was called from.
		/// </param>
		/// <param name="enComingGoingFlag">
		/// Flag (<see cref="tComingGoingFlag"/>) if this EPC is new or already known.<br />
		/// See description of <see cref="tComingGoingFlag"/>
		/// </param>
		/// <param name="enExtendedResultFlag">
		/// Flag (<see cref="tExtendedResultFlag"/>) if there are more EPCs pending in
		/// the reader. Check for bit <see cref="tExtendedResultFlagMask.EnRRU4ResultFlagMaskHasMoreTags"/>.<br />
		/// See description of <see cref="tExtendedResultFlag"/>
		/// </param>
		/// <param name="rgstEPCList">
		/// List of observed EPCs.
		/// </param>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private unsafe delegate void tDelegateResultHandlerASyncReadDataUntilEndOfBankAnyASyncNative(
			global::tComingGoingFlag enComingGoingFlag, byte ubExtendedResultFlag,
			stEPCListEntry* pstEPCList, CPort* pPort, void* pTag);

		/// <summary>
		/// ASync handler for reads up to the end of a memory bank. It has the same parameter set as
		/// the other "Any" ASync handlers: coming/going flag, extended flag as a mask, and an EPC
		/// array.
		/// </summary>
		public delegate void tDelegateResultHandlerASyncReadDataUntilEndOfBankAnyASync(
			CRRU4 pRRU4, tComingGoingFlag enComingGoingFlag,
			tExtendedResultFlagMask enExtendedResultFlag, tEPCListEntry[] rgstEPCList);



		/// <summary>
		/// Result handler for asynchronous ReadDataUntilEndOfBankAnySync() function.
		/// </summary>
		/// <param name="pRRU4">
		/// The <see cref="CRRU4"/> instance, where the result was called from.
		/// </param>
		/// <param name="enResultFlag">
		/// Flag (<see cref="tResultFlag"/>) of the result.<br />
		/// See description of <see cref="tResultFlag"/>
		/// </param>
		/// <param name="enStartStopHeartbeatFlag">
		/// Flag (<see cref="tStartStopHeartbeatFlag"/>) if the reader is in continuous heartbeat mode after the call of
		/// ReceiveModuleResultHandler() or the reader is not in continuous heartbeat mode after the call.
		/// If it is in heartbeatmode (<see cref="tStartStopHeartbeatFlag.EnRRU4MStartContinuous"/>), the reader will not return
		/// any other responds for other inventory commands.<br />
		/// See description of <see cref="tStartStopHeartbeatFlag"/>
		/// </param>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private unsafe delegate void tDelegateResultHandlerASyncReadDataUntilEndOfBankAnySyncNative(
			global::tResultFlag enResultFlag, global::tStartStopHeartbeatFlag enStartStopHeartbeatFlag,
			CPort* pPort, void* pTag);




		/// <summary>
		/// Result handler for asynchronous ReadVarAnyAsync() function.
		/// </summary>
		/// <param name="pRRU4">
		/// The <see cref="CRRU4"/> instance, where the result was called from.
		/// </param>
		/// <param name="enComingGoingFlag">
		/// Flag (<see cref="tComingGoingFlag"/>) if this EPC is new or already known.<br />
		/// See description of <see cref="tComingGoingFlag"/>
		/// </param>
		/// <param name="enExtendedResultFlag">
		/// Flag (<see cref="tExtendedResultFlag"/>) if there are more EPCs pending in
		/// the reader. Check for bit <see cref="tExtendedResultFlagMask.EnRRU4ResultFlagMaskHasMoreTags"/>.<br />
		/// See description of <see cref="tExtendedResultFlag"/>
		/// </param>
		/// <param name="rgstEPCList">
		/// List of observed EPCs.
		/// </param>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private unsafe delegate void tDelegateResultHandlerASyncReadVarAnyASyncNative(
			global::tComingGoingFlag enComingGoingFlag, byte ubExtendedResultFlag,
			stEPCListEntry* pstEPCList, CPort* pPort, void* pTag);

		/// <summary>
		/// ASync handler for ReadVarAny. The parameters match the other "Any" ASync handlers. The
		/// native form takes the extended flag as a raw byte, and this form takes it as
		/// tExtendedResultFlagMask.
		/// </summary>
		public delegate void tDelegateResultHandlerASyncReadVarAnyASync(
			CRRU4 pRRU4, tComingGoingFlag enComingGoingFlag,
			tExtendedResultFlagMask enExtendedResultFlag, tEPCListEntry[] rgstEPCList);



		/// <summary>
		/// Result handler for asynchronous ReadVarAnySync() function.
		/// </summary>
		/// <param name="pRRU4">
		/// The <see cref="CRRU4"/> instance, where the result was called from.
		/// </param>
		/// <param name="enResultFlag">
		/// Flag (<see cref="tResultFlag"/>) of the result.<br />
		/// See description of <see cref="tResultFlag"/>
		/// </param>
		/// <param name="enStartStopHeartbeatFlag">
		/// Flag (<see cref="tStartStopHeartbeatFlag"/>) if the reader is in continuous heartbeat mode after the call of
		/// ReceiveModuleResultHandler() or the reader is not in continuous heartbeat mode after the call.
		/// If it is in heartbeatmode (<see cref="tStartStopHeartbeatFlag.EnRRU4MStartContinuous"/>), the reader will not return
		/// any other responds for other inventory commands.<br />
		/// See description of <see cref="tStartStopHeartbeatFlag"/>
		/// </param>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private unsafe delegate void tDelegateResultHandlerASyncReadVarAnySyncNative(
			global::tResultFlag enResultFlag, global::tStartStopHeartbeatFlag enStartStopHeartbeatFlag,
			CPort* pPort, void* pTag);

		/// <summary>
		/// Sync variant for ReadVarAny, with the result and heartbeat flags only.
		/// </summary>
		public delegate void tDelegateResultHandlerASyncReadVarAnySync(
			CRRU4 pRRU4, tResultFlag enResultFlag, tStartStopHeartbeatFlag enStartStopHeartbeatFlag);



		/// <summary>
		/// Result handler for asynchronous SJ5511ActivateSecureModeAnyASync() function.
		/// </summary>
		/// <param name="pRRU4">
		/// The <see cref="CRRU4"/> instance, where the result was called from.
		/// </param>
		/// <param name="enComingGoingFlag">
		/// Flag (<see cref="tComingGoingFlag"/>) if this EPC is new or already known.<br />
		/// See description of <see cref="tComingGoingFlag"/>
		/// </param>
		/// <param name="enExtendedResultFlag">
		/// Flag (<see cref="tExtendedResultFlag"/>) if there are more EPCs pending in
		/// the reader. Check for bit <see cref="tExtendedResultFlagMask.EnRRU4ResultFlagMaskHasMoreTags"/>.<br />
		/// See description of <see cref="tExtendedResultFlag"/>
		/// </param>
		/// <param name="rgstEPCList">
		/// List of observed EPCs.
		/// </param>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private unsafe delegate void tDelegateResultHandlerASyncSJ5511ActivateSecureModeAnyASyncNative(
			global::tComingGoingFlag enComingGoingFlag, byte ubExtendedResultFlag,
			stEPCListEntry* pstEPCList, CPort* pPort, void* pTag);

		/// <summary>
		/// ASync handler for SJ5511ActivateSecureModeAny. It reports observed EPCs the same way as
		/// the read handlers: coming/going flag, extended flag as a mask, and an EPC array.
		/// </summary>
		public delegate void tDelegateResultHandlerASyncSJ5511ActivateSecureModeAnyASync(
			CRRU4 pRRU4, tComingGoingFlag enComingGoingFlag,
			tExtendedResultFlagMask enExtendedResultFlag, tEPCListEntry[] rgstEPCList);



		/// <summary>
		/// Result handler for asynchronous SJ5511ActivateSecureModeAnySync() function.
		/// </summary>
		/// <param name="pRRU4">
		/// The <see cref="CRRU4"/> instance, where the result was called from.
		/// </param>
		/// <param name="enResultFlag">
		/// Flag (<see cref="tResultFlag"/>) of the result.<br />
		/// See description of <see cref="tResultFlag"/>
		/// </param>
		/// <param name="enStartStopHeartbeatFlag">
		/// Flag (<see cref="tStartStopHeartbeatFlag"/>) if the reader is in continuous heartbeat mode after the call of
		/// ReceiveModuleResultHandler() or the reader is not in continuous heartbeat mode after the call.
		/// If it is in heartbeatmode (<see cref="tStartStopHeartbeatFlag.EnRRU4MStartContinuous"/>), the reader will not return
		/// any other responds for other inventory commands.<br />
		/// See description of <see cref="tStartStopHeartbeatFlag"/>
		/// </param>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private unsafe delegate void tDelegateResultHandlerASyncSJ5511ActivateSecureModeAnySyncNative(
			global::tResultFlag enResultFlag, global::tStartStopHeartbeatFlag enStartStopHeartbeatFlag,
			CPort* pPort, void* pTag);

		/// <summary>
		/// Sync variant for SJ5511ActivateSecureModeAny, with the result and heartbeat flags only.
		/// </summary>
		public delegate void tDelegateResultHandlerASyncSJ5511ActivateSecureModeAnySync(
			CRRU4 pRRU4, tResultFlag enResultFlag, tStartStopHeartbeatFlag enStartStopHeartbeatFlag);



		/// <summary>
		/// Result handler for asynchronous SJ5511AuthenticateOBUAnyASync() function.
		/// </summary>
		/// <param name="pRRU4">
		/// The <see cref="CRRU4"/> instance, where the result was called from.
		/// </param>
		/// <param name="enComingGoingFlag">
		/// Flag (<see cref="tComingGoingFlag"/>) if this EPC is new or already known.<br />
		/// See description of <see cref="tComingGoingFlag"/>
		/// </param>
		/// <param name="enExtendedResultFlag">
		/// Flag (<see cref="tExtendedResultFlag"/>) if there are more EPCs pending in
		/// the reader. Check for bit <see cref="tExtendedResultFlagMask.EnRRU4ResultFlagMaskHasMoreTags"/>.<br />
		/// See description of <see cref="tExtendedResultFlag"/>
		/// </param>
		/// <param name="rgstEPCList">
		/// List of observed EPCs.
		/// </param>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private unsafe delegate void tDelegateResultHandlerASyncSJ5511AuthenticateOBUAnyASyncNative(
			global::tComingGoingFlag enComingGoingFlag, byte ubExtendedResultFlag,
			stEPCListEntry* pstEPCList, CPort* pPort, void* pTag);

		/// <summary>
		/// ASync handler for SJ5511AuthenticateOBUAny. It has the same shape as the other "Any"
		/// ASync handlers and mirrors the native delegate above.
		/// </summary>
		public delegate void tDelegateResultHandlerASyncSJ5511AuthenticateOBUAnyASync(
			CRRU4 pRRU4, tComingGoingFlag enComingGoingFlag,
			tExtendedResultFlagMask enExtendedResultFlag, tEPCListEntry[] rgstEPCList);



		/// <summary>
		/// Result handler for asynchronous SJ5511AuthenticateOBUAnySync() function.
		/// </summary>
		/// <param name="pRRU4">
		/// The <see cref="CRRU4"/> instance, where the result was called from.
		/// </param>
		/// <param name="enResultFlag">
		/// Flag (<see cref="tResultFlag"/>) of the result.<br />
		/// See description of <see cref="tResultFlag"/>
		/// </param>
		/// <param name="enStartStopHeartbeatFlag">
		/// Flag (<see cref="tStartStopHeartbeatFlag"/>) if the reader is in continuous heartbeat mode after the call of
		/// ReceiveModuleResultHandler() or the reader is not in continuous heartbeat mode after the call.
		/// If it is in heartbeatmode (<see cref="tStartStopHeartbeatFlag.EnRRU4MStartContinuous"/>), the reader will not return
		/// any other responds for other inventory commands.<br />
		/// See description of <see cref="tStartStopHeartbeatFlag"/>
		/// </param>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private unsafe delegate void tDelegateResultHandlerASyncSJ5511AuthenticateOBUAnySyncNative(
			global::tResultFlag enResultFlag, global::tStartStopHeartbeatFlag enStartStopHeartbeatFlag,
			CPort* pPort, void* pTag);

		/// <summary>
		/// Sync variant for SJ5511AuthenticateOBUAny, with the result and heartbeat flags only.
		/// </summary>
		public delegate void tDelegateResultHandlerASyncSJ5511AuthenticateOBUAnySync(
			CRRU4 pRRU4, tResultFlag enResultFlag, tStartStopHeartbeatFlag enStartStopHeartbeatFlag);



		/// <summary>
		/// Result handler for asynchronous SchemeStopCommand() function.
		/// </summary>
		/// <param name="pRRU4">
		/// The <see cref="CRRU4"/> instance, where the result was called from.
		/// </param>
		/// <param name="enResultFlag">
		/// Flag (<see cref="tResultFlag"/>) of the result.<br />
		/// See description of <see cref="tResultFlag"/>
		/// </param>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private unsafe delegate void tDelegateResultHandlerASyncStopCommandNative(
			global::tResultFlag enResultFlag,
			CPort* pPort, void* pTag);

		/// <summary>
		/// Stop-command result. It carries only the result flag; there is no heartbeat flag and no
		/// tag list. The native form adds only pPort and pTag, which are replaced here by the
		/// CRRU4.
		/// </summary>
		public delegate void tDelegateResultHandlerASyncStopCommand(
			CRRU4 pRRU4, tResultFlag enResultFlag);



		/// <summary>
		/// Result handler for asynchronous SchemeUntraceableAnyASync() function.
		/// </summary>
		/// <param name="pRRU4">
		/// The <see cref="CRRU4"/> instance, where the result was called from.
		/// </param>
		/// <param name="enComingGoingFlag">
		/// Flag (<see cref="tComingGoingFlag"/>) if this EPC is new or already known.<br />
		/// See description of <see cref="tComingGoingFlag"/>
		/// </param>
		/// <param name="enExtendedResultFlag">
		/// Flag (<see cref="tExtendedResultFlag"/>) if there are more EPCs pending in
		/// the reader. Check for bit <see cref="tExtendedResultFlagMask.EnRRU4ResultFlagMaskHasMoreTags"/>.<br />
		/// See description of <see cref="tExtendedResultFlag"/>
		/// </param>
		/// <param name="rgstEPCList">
		/// List of observed EPCs.
		/// </param>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private unsafe delegate void tDelegateResultHandlerASyncUntraceableAnyASyncNative(
			global::tComingGoingFlag enComingGoingFlag, byte ubExtendedResultFlag,
			stEPCListEntry* pstEPCList, CPort* pPort, void* pTag);

		/// <summary>
		/// ASync handler for SchemeUntraceableAny. It has the same shape as the other "Any" ASync
		/// handlers.
		/// </summary>
		public delegate void tDelegateResultHandlerASyncUntraceableAnyASync(
			CRRU4 pRRU4, tComingGoingFlag enComingGoingFlag,
			tExtendedResultFlagMask enExtendedResultFlag, tEPCListEntry[] rgstEPCList);



		/// <summary>
		/// Result handler for asynchronous SchemeUntraceableAnySync() function.
		/// </summary>
		/// <param name="pRRU4">
		/// The <see cref="CRRU4"/> instance, where the result was called from.
		/// </param>
		/// <param name="enResultFlag">
		/// Flag (<see cref="tResultFlag"/>) of the result.<br />
		/// See description of <see cref="tResultFlag"/>
		/// </param>
		/// <param name="enStartStopHeartbeatFlag">
		/// Flag (<see cref="tStartStopHeartbeatFlag"/>) if the reader is in continuous heartbeat mode after the call of
		/// ReceiveModuleResultHandler() or the reader is not in continuous heartbeat mode after the call.
		/// If it is in heartbeatmode (<see cref="tStartStopHeartbeatFlag.EnRRU4MStartContinuous"/>), the reader will not return
		/// any other responds for other inventory commands.<br />
		/// See description of <see cref="tStartStopHeartbeatFlag"/>
		/// </param>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private unsafe delegate void tDelegateResultHandlerASyncUntraceableAnySyncNative(
			global::tResultFlag enResultFlag, global::tStartStopHeartbeatFlag enStartStopHeartbeatFlag,
			CPort* pPort, void* pTag);

		/// <summary>
		/// Sync variant for SchemeUntraceableAny, with the result and heartbeat flags only.
		/// </summary>
		public delegate void tDelegateResultHandlerASyncUntraceableAnySync(
			CRRU4 pRRU4, tResultFlag enResultFlag, tStartStopHeartbeatFlag enStartStopHeartbeatFlag);



		/// <summary>
		/// Result handler for asynchronous WriteDataAnyAsync() function.
		/// </summary>
		/// <param name="pRRU4">
		/// The <see cref="CRRU4"/> instance, where the result was called from.
		/// </param>
		/// <param name="enComingGoingFlag">
		/// Flag (<see cref="tComingGoingFlag"/>) if this EPC is new or already known.<br />
		/// See description of <see cref="tComingGoingFlag"/>
		/// </param>
		/// <param name="enExtendedResultFlag">
		/// Flag (<see cref="tExtendedResultFlag"/>) if there are more EPCs pending in
		/// the reader. Check for bit <see cref="tExtendedResultFlagMask.EnRRU4ResultFlagMaskHasMoreTags"/>.<br />
		/// See description of <see cref="tExtendedResultFlag"/>
		/// </param>
		/// <param name="rgstEPCList">
		/// List of observed EPCs.
		/// </param>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private unsafe delegate void tDelegateResultHandlerASyncWriteDataAnyASyncNative(
			global::tComingGoingFlag enComingGoingFlag, byte ubExtendedResultFlag,
			stEPCListEntry* pstEPCList, CPort* pPort, void* pTag);

		/// <summary>
		/// ASync handler for WriteDataAny. Like the read handlers, it reports each affected EPC
		/// with a coming/going flag and the extended flag as a mask.
		/// </summary>
		public delegate void tDelegateResultHandlerASyncWriteDataAnyASync(
			CRRU4 pRRU4, tComingGoingFlag enComingGoingFlag,
			tExtendedResultFlagMask enExtendedResultFlag, tEPCListEntry[] rgstEPCList);



		/// <summary>
		/// Result handler for asynchronous WriteDataAnySync() function.
		/// </summary>
		/// <param name="pRRU4">
		/// The <see cref="CRRU4"/> instance, where the result was called from.
		/// </param>
		/// <param name="enResultFlag">
		/// Flag (<see cref="tResultFlag"/>) of the result.<br />
		/// See description of <see cref="tResultFlag"/>
		/// </param>
		/// <param name="enStartStopHeartbeatFlag">
		/// Flag (<see cref="tStartStopHeartbeatFlag"/>) if the reader is in continuous heartbeat mode after the call of
		/// ReceiveModuleResultHandler() or the reader is not in continuous heartbeat mode after the call.
		/// If it is in heartbeatmode (<see cref="tStartStopHeartbeatFlag.EnRRU4MStartContinuous"/>), the reader will not return
		/// any other responds for other inventory commands.<br />
		/// See description of <see cref="tStartStopHeartbeatFlag"/>
		/// </param>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private unsafe delegate void tDelegateResultHandlerASyncWriteDataAnySyncNative(
			global::tResultFlag enResultFlag, global::tStartStopHeartbeatFlag enStartStopHeartbeatFlag,
			CPort* pPort, void* pTag);

		/// <summary>
		/// Sync variant for WriteDataAny, with the result and heartbeat flags only.
		/// </summary>
		public delegate void tDelegateResultHandlerASyncWriteDataAnySync(
			CRRU4 pRRU4, tResultFlag enResultFlag, tStartStopHeartbeatFlag enStartStopHeartbeatFlag);



		/// <summary>
		/// Result handler for asynchronous WriteMaskedDataAnyAsync() function.
		/// </summary>
		/// <param name="pRRU4">
		/// The <see cref="CRRU4"/> instance, where the result was called from.
		/// </param>
		/// <param name="enComingGoingFlag">
		/// Flag (<see cref="tComingGoingFlag"/>) if this EPC is new or already known.<br />
		/// See description of <see cref="tComingGoingFlag"/>
		/// </param>
		/// <param name="enExtendedResultFlag">
		/// Flag (<see cref="tExtendedResultFlag"/>) if there are more EPCs pending in
		/// the reader. Check for bit <see cref="tExtendedResultFlagMask.EnRRU4ResultFlagMaskHasMoreTags"/>.<br />
		/// See description of <see cref="tExtendedResultFlag"/>
		/// </param>
		/// <param name="rgstEPCList">
		/// List of observed EPCs.
		/// </param>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private unsafe delegate void tDelegateResultHandlerASyncWriteMaskedDataAnyASyncNative(
			global::tComingGoingFlag enComingGoingFlag, byte ubExtendedResultFlag,
			stEPCListEntry* pstEPCList, CPort* pPort, void* pTag);

		/// <summary>
		/// ASync handler for WriteMaskedDataAny. It has the same shape as WriteDataAny ASync.
		/// </summary>
		public delegate void tDelegateResultHandlerASyncWriteMaskedDataAnyASync(
			CRRU4 pRRU4, tComingGoingFlag enComingGoingFlag,
			tExtendedResultFlagMask enExtendedResultFlag, tEPCListEntry[] rgstEPCList);



		/// <summary>
		/// Result handler for asynchronous WriteMaskedDataAnySync() function.
		/// </summary>
		/// <param name="pRRU4">
		/// The <see cref="CRRU4"/> instance, where the result was called from.
		/// </param>
		/// <param name="enResultFlag">
		/// Flag (<see cref="tResultFlag"/>) of the result.<br />
		/// See description of <see cref="tResultFlag"/>
		/// </param>
		/// <param name="enStartStopHeartbeatFlag">
		/// Flag (<see cref="tStartStopHeartbeatFlag"/>) if the reader is in continuous heartbeat mode after the call of
		/// ReceiveModuleResultHandler() or the reader is not in continuous heartbeat mode after the call.
		/// If it is in heartbeatmode (<see cref="tStartStopHeartbeatFlag.EnRRU4MStartContinuous"/>), the reader will not return
		/// any other responds for other inventory commands.<br />
		/// See description of <see cref="tStartStopHeartbeatFlag"/>
		/// </param>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private unsafe delegate void tDelegateResultHandlerASyncWriteMaskedDataAnySyncNative(
			global::tResultFlag enResultFlag, global::tStartStopHeartbeatFlag enStartStopHeartbeatFlag,
			CPort* pPort, void* pTag);

		/// <summary>
		/// Sync variant for WriteMaskedDataAny, with the result and heartbeat flags only.
		/// </summary>
		public delegate void tDelegateResultHandlerASyncWriteMaskedDataAnySync(
			CRRU4 pRRU4, tResultFlag enResultFlag, tStartStopHeartbeatFlag enStartStopHeartbeatFlag);





		/// <summary>
		/// Result handler for ActivateBuzzer() function.
		/// </summary>
		/// <param name="pRRU4">
		/// The <see cref="CRRU4"/> instance, where the result was called from.
		/// </param>
		/// <param name="enResultFlag">
		/// Flag (<see cref="tResultFlag"/>) of the result.<br />
		/// See description of <see cref="tResultFlag"/>
		/// </param>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private unsafe delegate void tDelegateResultHandlerActivateBuzzerNative(
			global::tResultFlag enResultFlag,
			CPort* pPort, void* pTag);

		/// <summary>
		/// Buzzer result. The only payload is the result flag.
		/// </summary>
		public delegate void tDelegateResultHandlerActivateBuzzer(
			CRRU4 pRRU4, tResultFlag enResultFlag);



		/// <summary>
		/// Result handler for CarrierOnOff() function.
		/// </summary>
		/// <param name="pRRU4">
		/// The <see cref="CRRU4"/> instance, where the result was called from.
		/// </param>
		/// <param name="enResultFlag">
		/// Flag (<see cref="tResultFlag"/>) of the result.<br />
		/// See description of <see cref="tResultFlag"/>
		/// </param>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private unsafe delegate void tDelegateResultHandlerCarrierOnOffNative(
			global::tResultFlag enResultFlag,
			CPort* pPort, void* pTag);

		/// <summary>
		/// Carrier on/off result. The only payload is the result flag.
		/// </summary>
		public delegate void tDelegateResultHandlerCarrierOnOff(
			CRRU4 pRRU4, tResultFlag enResultFlag);



		/// <summary>
		/// Result handler for ClearErrorStatus() function.
		/// </summary>
		/// <param name="pRRU4">
		/// The <see cref="CRRU4"/> instance, where the result was called from.
		/// </param>
		/// <param name="enResultFlag">
		/// Flag (<see cref="tResultFlag"/>) of the result.<br />
		/// See description of <see cref="tResultFlag"/>
		/// </param>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private unsafe delegate void tDelegateResultHandlerClearErrorStatusNative(
			global::tResultFlag enResultFlag,
			CPort* pPort, void* pTag);

		/// <summary>
		/// Clear-error-status result. The only payload is the result flag. Use GetErrorStatus to
		/// read the status itself.
		/// </summary>
		public delegate void tDelegateResultHandlerClearErrorStatus(
			CRRU4 pRRU4, tResultFlag enResultFlag);



		/// <summary>
		/// Result handler for DirectBulkGetEPCs() function.
		/// </summary>
		/// <param name="pRRU4">
		/// The <see cref="CRRU4"/> instance, where the result was called from.
		/// </param>
		/// <param name="enResultFlag">
		/// Flag (<see cref="tResultFlag"/>) of the result.<br />
		/// See description of <see cref="tResultFlag"/>
		/// </param>
		/// <param name="enExtendedResultFlag">
		/// Flag (<see cref="tExtendedResultFlag"/>) if there are more EPCs pending in
		/// the reader. Check for bit <see cref="tExtendedResultFlagMask.EnRRU4ResultFlagMaskHasMoreTags"/>.<br />
		/// See description of <see cref="tExtendedResultFlag"/>
		/// </param>
		/// <param name="rgstEPCList">
		/// List of observed EPCs.
		/// </param>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private unsafe delegate void tDelegateResultHandlerDirectBulkGetEPCsNative(
			global::tResultFlag enResultFlag, byte ubExtendedResultFlag,
			stEPCListEntry* pstEPCList, CPort* pPort, void* pTag);

		/// <summary>
		/// Bulk EPC result. Unlike the ASync handlers, it starts with a tResultFlag instead of a
		/// coming/going flag. The extended flag is a mask here as well. When the HasMoreTags bit is
		/// set, more EPCs are pending in the reader beyond this array.
		/// </summary>
		public delegate void tDelegateResultHandlerDirectBulkGetEPCs(
			CRRU4 pRRU4, tResultFlag enResultFlag,
			tExtendedResultFlagMask enExtendedResultFlag, tEPCListEntry[] rgstEPCList);



		/// <summary>
		/// Result handler for EN302208TestmodulationOnOff() function.
		/// </summary>
		/// <param name="pRRU4">
		/// The <see cref="CRRU4"/> instance, where the result was called from.
		/// </param>
		/// <param name="enResultFlag">
		/// Flag (<see cref="tResultFlag"/>) of the result.<br />
		/// See description of <see cref="tResultFlag"/>
		/// </param>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private unsafe delegate void tDelegateResultHandlerEN302208TestmodulationOnOffNative(
			global::tResultFlag enResultFlag,
			CPort* pPort, void* pTag);

		/// <summary>
		/// Test-modulation on/off result. The only payload is the result flag.
		/// </summary>
		public delegate void tDelegateResultHandlerEN302208TestmodulationOnOff(
			CRRU4 pRRU4, tResultFlag enResultFlag);



		/// <summary>
		/// Result handler for EnterConfigPassword() function.
		/// </summary>
		/// <param name="pRRU4">
		/// The <see cref="CRRU4"/> instance, where the result was called from.
		/// </param>
		/// <param name="enResultFlag">
		/// Flag (<see cref="tResultFlag"/>) of the result.<br />
		/// See description of <see cref="tResultFlag"/>
		/// </param>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private unsafe delegate void tDelegateResultHandlerEnterConfigPasswordNative(
			global::tResultFlag enResultFlag,
			CPort* pPort, void* pTag);

		/// <summary>
		/// Config-password result. The only payload is the result flag.
		/// </summary>
		public delegate void tDelegateResultHandlerEnterConfigPassword(CRRU4 pRRU4, tResultFlag enResultFlag);



		/// <summary>
		/// Result handler for ExecuteAccessSequence() function.
		/// </summary>
		/// <param name="pRRU4">
		/// The <see cref="CRRU4"/> instance, where the result was called from.
		/// </param>
		/// <param name="enResultFlag">
		/// Flag (<see cref="tResultFlag"/>) of the result.<br />
		/// See description of <see cref="tResultFlag"/>
		/// </param>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private unsafe delegate void tDelegateResultHandlerExecuteAccessSequenceNative(
			global::tResultFlag enResultFlag,
			CPort* pPort, void* pTag);

		/// <summary>
		/// Access-sequence result. It reports only the result flag; no tag error code is passed,
		/// unlike the kill and write sequence handlers.
		/// </summary>
		public delegate void tDelegateResultHandlerExecuteAccessSequence(CRRU4 pRRU4, tResultFlag enResultFlag);



		/// <summary>
		/// Result handler for ExecuteKillSequence() function.
		/// </summary>
		/// <param name="pRRU4">
		/// The <see cref="CRRU4"/> instance, where the result was called from.
		/// </param>
		/// <param name="enResultFlag">
		/// Flag (<see cref="tResultFlag"/>) of the result.<br />
		/// See description of <see cref="tResultFlag"/>
		/// </param>
		/// <param name="enTagErrorCode">
		/// Flag (<see cref="tTagErrorCode"/>) of the last executed tag filter or access command.<br />
		/// See description of <see cref="tTagErrorCode"/>
		/// </param>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private unsafe delegate void tDelegateResultHandlerExecuteKillSequenceNative(
			global::tResultFlag enResultFlag, global::tTagErrorCode enTagErrorCode,
			CPort* pPort, void* pTag);

		/// <summary>
		/// Kill-sequence result. The tag error code refers to the last tag filter or access command
		/// executed, so it can describe a step before the kill itself.
		/// </summary>
		public delegate void tDelegateResultHandlerExecuteKillSequence(
			CRRU4 pRRU4, tResultFlag enResultFlag, tTagErrorCode enTagErrorCode);



		/// <summary>
		/// Result handler for ExecuteWriteSequence() function.
		/// </summary>
		/// <param name="pRRU4">
		/// The <see cref="CRRU4"/> instance, where the result was called from.
		/// </param>
		/// <param name="enResultFlag">
		/// Flag (<see cref="tResultFlag"/>) of the result.<br />
		/// See description of <see cref="tResultFlag"/>
		/// </param>
		/// <param name="enTagErrorCode">
		/// Flag (<see cref="tTagErrorCode"/>) of the result.<br />
		/// See description of <see cref="tTagErrorCode"/>
		/// </param>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private unsafe delegate void tDelegateResultHandlerExecuteWriteSequenceNative(
			global::tResultFlag enResultFlag, global::tTagErrorCode enTagErrorCode,
			CPort* pPort, void* pTag);

		/// <summary>
		/// Write-sequence result. It pairs the result flag with a tag error code, in the same order
		/// as the native delegate above.
		/// </summary>
		public delegate void tDelegateResultHandlerExecuteWriteSequence(
			CRRU4 pRRU4, tResultFlag enResultFlag, tTagErrorCode enTagErrorCode);



		/// <summary>
		/// Result handler for FirmwareUpdateFlash() function.
		/// </summary>
		/// <param name="pRRU4">
		/// The <see cref="CRRU4"/> instance, where the result was called from.
		/// </param>
		/// <param name="enResultFlag">
		/// Flag (<see cref="tResultFlag"/>) of the result.<br />
		/// See description of <see cref="tResultFlag"/>
		/// </param>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private unsafe delegate void tDelegateResultHandlerFirmwareUpdateFlashNative(
			global::tResultFlag enResultFlag,
			CPort* pPort, void* pTag);

		/// <summary>
		/// Firmware flash result. The only payload is the result flag.
		/// </summary>
		public delegate void tDelegateResultHandlerFirmwareUpdateFlash(CRRU4 pRRU4, tResultFlag enResultFlag);



		/// <summary>
		/// Result handler for FirmwareUpdatePrepare() function.
		/// </summary>
		/// <param name="pRRU4">
		/// The <see cref="CRRU4"/> instance, where the result was called from.
		/// </param>
		/// <param name="enResultFlag">
		/// Flag (<see cref="tResultFlag"/>) of the result.<br />
		/// See description of <see cref="tResultFlag"/>
		/// </param>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private unsafe delegate void tDelegateResultHandlerFirmwareUpdatePrepareNative(
			global::tResultFlag enResultFlag,
			CPort* pPort, void* pTag);

		/// <summary>
		/// Firmware update prepare result. The only payload is the result flag.
		/// </summary>
		public delegate void tDelegateResultHandlerFirmwareUpdatePrepare(CRRU4 pRRU4, tResultFlag enResultFlag);



		/// <summary>
		/// Result handler for FirmwareUpdateTransmitData() function.
		/// </summary>
		/// <param name="pRRU4">
		/// The <see cref="CRRU4"/> instance, where the result was called from.
		/// </param>
		/// <param name="enResultFlag">
		/// Flag (<see cref="tResultFlag"/>) of the result.<br />
		/// See description of <see cref="tResultFlag"/>
		/// </param>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private unsafe delegate void tDelegateResultHandlerFirmwareUpdateTransmitDataNative(
			global::tResultFlag enResultFlag,
			CPort* pPort, void* pTag);

		/// <summary>
		/// Firmware data transmission result. The only payload is the result flag.
		/// </summary>
		public delegate void tDelegateResultHandlerFirmwareUpdateTransmitData(CRRU4 pRRU4, tResultFlag enResultFlag);



		/// <summary>
		/// Result handler for FoundReaderIPResultHandler() function.
		/// </summary>
		/// <param name="pstFoundReaderIP">
		/// A <see cref="global::tFoundReaderIP"/> struct with information about the found reader.
		/// If no reader was found, and both strings are empty and the array
		/// is NULL (and dwByteStringArrayLength = 0).
		/// </param>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private unsafe delegate void tDelegateResultHandlerFoundReaderIPNative(
			global::tFoundReaderIP* pstFoundReaderIP);

		/// <summary>
		/// Reader discovery result. This is the only handler here without a CRRU4 parameter, and
		/// its native form has no pPort or pTag, so the result cannot be traced to a reader
		/// instance. The native form passes a pointer to tFoundReaderIP; this form takes the struct
		/// by value. When no reader is found, both strings are empty and the byte array is null
		/// with a length of 0, so a handler must check for that case before reading the array.
		/// </summary>
		public delegate void tDelegateResultHandlerFoundReaderIP(
			tFoundReaderIP pFoundReaderIP);



		/// <summary>
		/// Result handler for GPIOAddActionToActionlist() function.
		/// </summary>
		/// <param name="pRRU4">
		/// The <see cref="CRRU4"/> instance, where the result was called from.
		/// </param>
		/// <param name="enResultFlag">
		/// Flag (<see cref="tResultFlag"/>) of the result.<br />
		/// See description of <see cref="tResultFlag"/>
		/// </param>
		/// <param name="ubActionlist">
		/// Actionlist index that this action was added to.
		/// </param>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private unsafe delegate void tDelegateResultHandlerGPIOAddActionToActionlistNative(
			global::tResultFlag enResultFlag, byte ubActionlist,
			CPort* pPort, void* pTag);

		/// <summary>
		/// Add-action result. ubActionlist is the index of the action list the action was added to.
		/// </summary>
		public delegate void tDelegateResultHandlerGPIOAddActionToActionlist(
			CRRU4 pRRU4, tResultFlag enResultFlag, byte ubActionlist);



		/// <summary>
		/// Result handler for GPIOAssignInputToActionlist() function.
		/// </summary>
		/// <param name="pRRU4">
		/// The <see cref="CRRU4"/> instance, where the result was called from.
		/// </param>
		/// <param name="enResultFlag">
		/// Flag (<see cref="tResultFlag"/>) of the result.<br />
		/// See description of <see cref="tResultFlag"/>
		/// </param>
		/// <param name="ubIOCard">
		/// The IO slot, where this action was assigned to.
		/// </param>
		/// <param name="ubInput">
		/// The input line number, of the IO slot, where this action was assigned to.
		/// </param>
		/// <param name="ubEdge">
		/// The edge on the input line, of the IO slot, where this action was assigned to.
		/// </param>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private unsafe delegate void tDelegateResultHandlerGPIOAssignInputToActionlistNative(
			global::tResultFlag enResultFlag, byte ubIOCard, byte ubInput, byte ubEdge,
			CPort* pPort, void* pTag);

		/// <summary>
		/// Input-to-action-list assignment result. ubIOCard, ubInput and ubEdge identify the slot,
		/// the input line and the edge the assignment was made to. The three bytes appear in the
		/// same order as in the native delegate.
		/// </summary>
		public delegate void tDelegateResultHandlerGPIOAssignInputToActionlist(
			CRRU4 pRRU4, tResultFlag enResultFlag, byte ubIOCard, byte ubInput, byte ubEdge);



		/// <summary>
		/// Result handler for GPIOClearActionlist() function.
		/// </summary>
		/// <param name="pRRU4">
		/// The <see cref="CRRU4"/> instance, where the result was called from.
		/// </param>
		/// <param name="enResultFlag">
		/// Flag (<see cref="tResultFlag"/>) of the result.<br />
		/// See description of <see cref="tResultFlag"/>
		/// </param>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private unsafe delegate void tDelegateResultHandlerGPIOClearActionlistNative(
			global::tResultFlag enResultFlag, byte ubActionlist,
			CPort* pPort, void* pTag);

		/// <summary>
		/// Clear-action-list result. It also returns the action list index, in the same position as
		/// in the native form.
		/// </summary>
		public delegate void tDelegateResultHandlerGPIOClearActionlist(
			CRRU4 pRRU4, tResultFlag enResultFlag, byte ubActionlist);



		/// <summary>
		/// Result handler for GPIOGetActionlist() function.
		/// </summary>
		/// <param name="pRRU4">
		/// The <see cref="CRRU4"/> instance, where the result was called from.
		/// </param>
		/// <param name="enResultFlag">
		/// Flag (<see cref="tResultFlag"/>) of the result.<br />
		/// See description of <see cref="tResultFlag"/>
		/// </param>
		/// <param name="ubActionlist">
		/// The index of the actionlist (0-255).
		/// </param>
		/// <param name="rgrgubActions">
		/// An array of 255 actions. Each action is an array of (if used) 9 bytes.
		/// First byte contains the length of the action. All other bytes are either 0
		/// (if not used) or contain an action command.
		/// </param>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private unsafe delegate void tDelegateResultHandlerGPIOGetActionlistNative(
			global::tResultFlag enResultFlag, byte ubActionlist, uint udwActionsLength, byte* pubActions,
			CPort* pPort, void* pTag);

		/// <summary>
		/// Action list contents. The native form passes a flat byte pointer with a length. This
		/// form takes a jagged array instead, described as 255 actions of up to 9 bytes each. The
		/// first byte of each action holds its length, and unused bytes are 0, so a reader of the
		/// array should trust the length byte rather than the inner array size. The action list
		/// index ranges from 0 to 255.
		/// </summary>
		public delegate void tDelegateResultHandlerGPIOGetActionlist(
			CRRU4 pRRU4, tResultFlag enResultFlag, byte ubActionlist, byte[][] rgrgubActions);



		/// <summary>
		/// Result handler for GPIOGetIOData() function.
		/// </summary>
		/// <param name="pRRU4">
		/// The <see cref="CRRU4"/> instance, where the result was called from.
		/// </param>
		/// <param name="enResultFlag">
		/// Flag (<see cref="tResultFlag"/>) of the result.<br />
		/// See description of <see cref="tResultFlag"/>
		/// </param>
		/// <param name="ubIOCard">
		/// The IO slot number. 0=main board, 1=first exansion board, 255=request for main board count.
		/// </param>
		/// <param name="uwPhysicalInputs">
		/// The physical status of the inputs. This reflects signal changes almost directly, but can be prone to bounces.
		/// </param>
		/// <param name="uwLogicalInputs">
		/// The logical status of the inputs. Uses a filtering that debouces the signal.
		/// </param>
		/// <param name="uwLogicalOutputs">
		/// The logical status of the outputs. Uses a filtering that debouces the signal.
		/// </param>
		/// <param name="uwPhysicalOutputs">
		/// The physical status of the outputs. This reflects signal changes almost directly, but can be prone to bounces.
		/// </param>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private unsafe delegate void tDelegateResultHandlerGPIOGetIODataNative(
			global::tResultFlag enResultFlag, byte ubIOCard, ushort uwPhysicalInputs, ushort uwLogicalInputs,
			ushort uwDebouncedInputs, ushort uwLogicalOutputs, ushort uwPhysicalOutputs,
			CPort* pPort, void* pTag);

		/// <summary>
		/// I/O state of one card. ubIOCard is 0 for the main board and 1 for the first expansion
		/// board; 255 requests the main board count. Each ushort is a bit field of lines. The
		/// physical values follow the signal directly and can bounce; the logical and debounced
		/// values are filtered. The five ushorts keep the native order: physical in, logical in,
		/// debounced in, logical out, physical out. Swapping any two of them would silently mix up
		/// inputs and outputs.
		/// </summary>
		public delegate void tDelegateResultHandlerGPIOGetIOData(
			CRRU4 pRRU4, tResultFlag enResultFlag, byte ubIOCard,
			ushort uwPhysicalInputs, ushort uwLogicalInputs, ushort uwDebouncedInputs,
			ushort uwLogicalOutputs, ushort uwPhysicalOutputs);



		/// <summary>
		/// Result handler for GPIOSetActionlist() function
		/// </summary>
		/// <param name="pRRU4">
		/// The <see cref="CRRU4"/> instance, where the result was called from.
		/// </param>
		/// <param name="enResultFlag">
		/// Flag (<see cref="tResultFlag"/>) of the result.<br />
		/// See description of <see cref="tResultFlag"/>
		/// </param>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private unsafe delegate void tDelegateResultHandlerGPIOSetActionlistNative(
			global::tResultFlag enResultFlag, byte ubActionlist,
			CPort* pPort, void* pTag);

		/// <summary>
		/// Set-action-list result. It returns the index of the action list that was set.
		/// </summary>
		public delegate void tDelegateResultHandlerGPIOSetActionlist(
			CRRU4 pRRU4, tResultFlag enResultFlag, byte ubActionlist);



		/// <summary>
		/// Result handler for GPIOSetOutput() function.
		/// </summary>
		/// <param name="pRRU4">
		/// The <see cref="CRRU4"/> instance, where the result was called from.
		/// </param>
		/// <param name="enResultFlag">
		/// Flag (<see cref="tResultFlag"/>) of the result.<br />
		/// See description of <see cref="tResultFlag"/>
		/// </param>
		/// <param name="ubIOCard">
		/// The IO slot, where this action was assigned to.
		/// </param>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private unsafe delegate void tDelegateResultHandlerGPIOSetOutputNative(
			global::tResultFlag enResultFlag, byte ubIOCard, byte ubOutput,
			CPort* pPort, void* pTag);

		/// <summary>
		/// Set-output result. It returns the IO slot and the output line in the native order.
		/// </summary>
		public delegate void tDelegateResultHandlerGPIOSetOutput(
			CRRU4 pRRU4, tResultFlag enResultFlag, byte ubIOCard, byte ubOutput);



		/// <summary>
		/// Result handler for GetASyncObservedListParameters() function.
		/// </summary>
		/// <param name="pRRU4">
		/// The <see cref="CRRU4"/> instance, where the result was called from.
		/// </param>
		/// <param name="ubGlimpsedTimoutCount">
		/// The scancycles after a tag is moved to the observed list ("glimpsed"-timeout).
		/// </param>
		/// <param name="ubObservedThresholdCount">
		/// The number of scan cycles in which a tag must be discovered to be moved to the observed list.
		/// </param>
		/// <param name="ubObservedTimeoutCount">
		/// The scan cycles after a tag is removed from the observed list ("observed"-or
		/// "persistence"-timeout).
		/// </param>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private unsafe delegate void tDelegateResultHandlerGetASyncObservedListParametersNative(
			byte ubGlimpsedTimoutCount, byte ubObservedThresholdCount, byte ubObservedTimeoutCount,
			CPort* pPort, void* pTag);

		/// <summary>
		/// Observed-list parameters, all counted in scan cycles. The glimpsed timeout, the observed
		/// threshold and the observed (persistence) timeout are each a byte, so the range is 0 to
		/// 255 cycles. There is no result flag in this handler.
		/// </summary>
		public delegate void tDelegateResultHandlerGetASyncObservedListParameters(
			CRRU4 pRRU4, byte ubGlimpsedTimoutCount, byte ubObservedThresholdCount, byte ubObservedTimeoutCount);



		/// <summary>
		/// Result handler for GetActiveParameterSet() function.
		/// </summary>
		/// <param name="pRRU4">
		/// The <see cref="CRRU4"/> instance, where the result was called from.
		/// </param>
		/// <param name="ubParameterSet">
		/// The active parameter set.
		/// </param>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private unsafe delegate void tDelegateResultHandlerGetActiveParameterSetNative(
			byte ubParameterSet,
			CPort* pPort, void* pTag);

		/// <summary>
		/// Active parameter set number. There is no result flag in this handler.
		/// </summary>
		public delegate void tDelegateResultHandlerGetActiveParameterSet(
			CRRU4 pRRU4, byte ubParameterSet);



		/// <summary>
		/// Result handler for GetAntennaList() function.
		/// </summary>
		/// <param name="pRRU4">
		/// The <see cref="CRRU4"/> instance, where the result was called from.
		/// </param>
		/// <param name="ubPortMask">
		/// <see cref="tRRU4PortMask"/>
		/// </param>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private unsafe delegate void tDelegateResultHandlerGetAntennaListNative(
			byte ubPortMask,
			CPort* pPort, void* pTag);

		/// <summary>
		/// Antenna list as a port bit mask; see tRRU4PortMask for the bit meanings.
		/// </summary>
		public delegate void tDelegateResultHandlerGetAntennaList(
			CRRU4 pRRU4, byte ubPortMask);



		/// <summary>
		/// Result handler for GetAntennaMode() function.
		/// </summary>
		/// <param name="pRRU4">
		/// The <see cref="CRRU4"/> instance, where the result was called from.
		/// </param>
		/// <param name="enAntennaModeSync">
		/// The <see cref="tAntennaMode"/> for synchronous functions.
		/// </param>
		/// <param name="enAntennaModeAsync">
		/// The <see cref="tAntennaMode"/> for asynchronous functions.
		/// </param>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private unsafe delegate void tDelegateResultHandlerGetAntennaModeNative(
			global::tAntennaMode enAntennaModeSync, global::tAntennaMode enAntennaModeAsync,
			CPort* pPort, void* pTag);

		/// <summary>
		/// Antenna modes, reported separately for synchronous and asynchronous functions. The first
		/// parameter is the sync mode and the second is the async mode, matching the native order.
		/// </summary>
		public delegate void tDelegateResultHandlerGetAntennaMode(
			CRRU4 pRRU4, tAntennaMode enAntennaModeSync, tAntennaMode enAntennaModeAsync);



		/// <summary>
		/// Result handler for GetCableLossAndAntennaGain() function.
		/// </summary>
		/// <param name="pRRU4">
		/// The <see cref="CRRU4"/> instance, where the result was called from.
		/// </param>
		/// <param name="enResultFlag">
		/// Flag (<see cref="tResultFlag"/>) of the result.<br />
		/// See description of <see cref="tResultFlag"/>
		/// </param>
		/// <param name="ubPort">
		/// Port (<see cref="tRRU4PortAssignment"/>) to get cable loss and antenna gain.
		/// </param>
		/// <param name="ubCableLoss">
		/// Cable loss in dB.
		/// </param>
		/// <param name="sbAntennaGain">
		/// Antenna gain in dbi.
		/// </param>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private unsafe delegate void tDelegateResultHandlerGetCableLossAndAntennaGainNative(
			global::tResultFlag enResultFlag, byte ubPort, byte ubCableLoss, sbyte sbAntennaGain,
			CPort* pPort, void* pTag);

		/// <summary>
		/// Cable loss in dB is unsigned. Antenna gain in dBi is signed (sbyte), so negative gains
		/// are representable. ubPort uses tRRU4PortAssignment.
		/// </summary>
		public delegate void tDelegateResultHandlerGetCableLossAndAntennaGain(
			CRRU4 pRRU4, tResultFlag enResultFlag, byte ubPort, byte ubCableLoss, sbyte sbAntennaGain);



		/// <summary>
		/// Result handler for GetCarrierFollowUpTime() function.
		/// </summary>
		/// <param name="pRRU4">
		/// The <see cref="CRRU4"/> instance, where the result was called from.
		/// </param>
		/// <param name="uwCarrierFollowUpTime">
		/// The follow up time in milliseconds, the reader should keep power on.
		/// </param>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private unsafe delegate void tDelegateResultHandlerGetCarrierFollowUpTimeNative(
			ushort uwCarrierFollowUpTime,
			CPort* pPort, void* pTag);

		/// <summary>
		/// Carrier follow-up time in milliseconds, as a ushort, giving a range of 0 to 65535 ms.
		/// </summary>
		public delegate void tDelegateResultHandlerGetCarrierFollowUpTime(
			CRRU4 pRRU4, ushort uwCarrierFollowUpTime);



		/// <summary>
		/// Result handler for GetCommunicationStandard() function.
		/// </summary>
		/// <param name="pRRU4">
		/// The <see cref="CRRU4"/> instance, where the result was called from.
		/// </param>
		/// <param name="enCommunicationStandard">
		/// The <see cref="tCommunicationStandard"/>.
		/// </param>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private unsafe delegate void tDelegateResultHandlerGetCommunicationStandardNative(
			global::tCommunicationStandard enCommunicationStandard,
			CPort* pPort, void* pTag);

		/// <summary>
		/// Current communication standard. There is no result flag in this handler.
		/// </summary>
		public delegate void tDelegateResultHandlerGetCommunicationStandard(
			CRRU4 pRRU4, tCommunicationStandard enCommunicationStandard);



		/// <summary>
		/// Result handler for GetCommunicationStandardList() function.
		/// </summary>
		/// <param name="pRRU4">
		/// The <see cref="CRRU4"/> instance, where the result was called from.
		/// </param>
		/// <param name="enResultFlag">
		/// Flag (<see cref="tResultFlag"/>) of the result.<br />
		/// See description of <see cref="tResultFlag"/>
		/// </param>
		/// <param name="rgCommunicationStandardList">
		/// <see cref="tCommunicationStandard"/>
		/// </param>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private unsafe delegate void tDelegateResultHandlerGetCommunicationStandardListNative(
			global::tResultFlag enResultFlag, global::tCommunicationStandard* pCommunicationStandardList,
			byte ubCommunicationStandardListLength,
			CPort* pPort, void* pTag);

		/// <summary>
		/// Supported communication standards. The native form passes a pointer with a byte length,
		/// so the list holds at most 255 entries. This form takes an array instead.
		/// </summary>
		public delegate void tDelegateResultHandlerGetCommunicationStandardList(
			CRRU4 pRRU4, tResultFlag enResultFlag, tCommunicationStandard[] rgCommunicationStandardList);



		/// <summary>
		/// Result handler for GetDefaultParameterSet() function.
		/// </summary>
		/// <param name="pRRU4">
		/// The <see cref="CRRU4"/> instance, where the result was called from.
		/// </param>
		/// <param name="ubParameterSet">
		/// The default parameter set number.
		/// </param>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private unsafe delegate void tDelegateResultHandlerGetDefaultParameterSetNative(
			byte ubParameterSet,
			CPort* pPort, void* pTag);

		/// <summary>
		/// Default parameter set number. There is no result flag in this handler.
		/// </summary>
		public delegate void tDelegateResultHandlerGetDefaultParameterSet(CRRU4 pRRU4, byte ubParameterSet);



		/// <summary>
		/// Result handler for GetDeviceSerialNumber() function.
		/// </summary>
		/// <param name="pRRU4">
		/// The <see cref="CRRU4"/> instance, where the result was called from.
		/// </param>
		/// <param name="enResultFlag">
		/// Flag (<see cref="tResultFlag"/>) of the result.<br />
		/// See description of <see cref="tResultFlag"/>
		/// </param>
		/// <param name="sSerialNumber">
		/// The serial number asciiz string.<br />
		/// <small>NULL pointer when no (EnRRU4InvalidParameter) error occurred.</small>
		/// </param>
		/// <param name="sRevision">
		/// The revision asciiz string.
		/// <small>NULL pointer when no (EnRRU4InvalidParameter) error occurred.</small>
		/// </param>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private unsafe delegate void tDelegateResultHandlerGetDeviceSerialNumberNative(
			global::tResultFlag enResultFlag, sbyte* pcSerialNumber, sbyte* pcRevision,
			CPort* pPort, void* pTag);

		/// <summary>
		/// Serial number and revision. The native form passes sbyte pointers to zero-terminated
		/// strings; this form takes managed strings. On an EnRRU4InvalidParameter error, the native
		/// pointers are null, so check the result flag before using the strings.
		/// </summary>
		public delegate void tDelegateResultHandlerGetDeviceSerialNumber(
			CRRU4 pRRU4, tResultFlag enResultFlag, string sSerialNumber, string sRevision);



		/// <summary>
		/// Result handler for GetDeviceTypeNumber() function.
		/// </summary>
		/// <param name="pRRU4">
		/// The <see cref="CRRU4"/> instance, where the result was called from.
		/// </param>
		/// <param name="enResultFlag">
		/// Flag (<see cref="tResultFlag"/>) of the result.<br />
		/// See description of <see cref="tResultFlag"/>
		/// </param>
		/// <param name="sTypeNumber">
		/// The type number asciiz string.<br />
		/// <small>NULL pointer when no (EnRRU4InvalidParameter) error occurred.</small>
		/// </param>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private unsafe delegate void tDelegateResultHandlerGetDeviceTypeNumberNative(
			global::tResultFlag enResultFlag, sbyte* pcTypeNumber,
			CPort* pPort, void* pTag);

		/// <summary>
		/// Device type number. The native form passes a zero-terminated sbyte pointer, which is
		/// null on an EnRRU4InvalidParameter error. Check the result flag before using the string.
		/// </summary>
		public delegate void tDelegateResultHandlerGetDeviceTypeNumber(
			CRRU4 pRRU4, tResultFlag enResultFlag, string sTypeNumber);



		/// <summary>
		/// Result handler for GetERPPower() function.
		/// </summary>
		/// <param name="pRRU4">
		/// The <see cref="CRRU4"/> instance, where the result was called from.
		/// </param>
		/// <param name="enResultFlag">
		/// Flag (<see cref="tResultFlag"/>) of the result.<br />
		/// See description of <see cref="tResultFlag"/>
		/// </param>
		/// <param name="ubPort">
		/// Port (<see cref="tRRU4PortAssignment"/>) to set the power.
		/// </param>
		/// <param name="ubERPPower">
		/// The power in dbm.
		/// </param>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private unsafe delegate void tDelegateResultHandlerGetERPPowerNative(
			global::tResultFlag enResultFlag, byte ubPort, byte ubERPPower,
			CPort* pPort, void* pTag);

		/// <summary>
		/// ERP power in dBm for the given port, as an unsigned byte.
		/// </summary>
		public delegate void tDelegateResultHandlerGetERPPower(
			CRRU4 pRRU4, tResultFlag enResultFlag, byte ubPort, byte ubERPPower);



		/// <summary>
		/// Result handler for GetETSILBTReferenceNoiseValue() function.
		/// </summary>
		/// <param name="pRRU4">
		/// The <see cref="CRRU4"/> instance, where the result was called from.
		/// </param>
		/// <param name="ubETSILBTReferenceNoiseValue">
		/// The used reference noise value.
		/// Up to firmware version 1.01.00.xx 100 and since firmware version >= 2.01.00.xx
		/// several different values are possible.
		/// </param>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private unsafe delegate void tDelegateResultHandlerGetETSILBTReferenceNoiseValueNative(
			byte ubETSILBTReferenceNoiseValue,
			CPort* pPort, void* pTag);

		/// <summary>
		/// ETSI LBT reference noise value, as a byte. The set of possible values depends on the
		/// firmware version.
		/// </summary>
		public delegate void tDelegateResultHandlerGetETSILBTReferenceNoiseValue(
			CRRU4 pRRU4, byte ubETSILBTReferenceNoiseValue);



		/// <summary>
		/// Result handler for GetETSIPortChannelList() function.
		/// </summary>
		/// <param name="pRRU4">
		/// The <see cref="CRRU4"/> instance, where the result was called from.
		/// </param>
		/// <param name="enResultFlag">
		/// Flag (<see cref="tResultFlag"/>) of the result.<br />
		/// See description of <see cref="tResultFlag"/>
		/// </param>
		/// <param name="ubPort">
		/// Port (<see cref="tRRU4PortAssignment"/>) to get the channels from.
		/// </param>
		/// <param name="rgubChannelList">
		/// The assigned channels per port.<br />
		/// <small>NULL pointer when no (EnRRU4InvalidParameter) error occurred.</small>
		/// </param>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private unsafe delegate void tDelegateResultHandlerGetETSIPortChannelListNative(
			global::tResultFlag enResultFlag, byte ubPort,
			byte* pubChannelList, byte ubChannelListLength,
			CPort* pPort, void* pTag);

		/// <summary>
		/// Channels assigned to a port. The native form passes a pointer with a byte length; this
		/// form takes an array instead. The native pointer is null on an EnRRU4InvalidParameter
		/// error, so check the result flag before reading the array.
		/// </summary>
		public delegate void tDelegateResultHandlerGetETSIPortChannelList(
			CRRU4 pRRU4, tResultFlag enResultFlag, byte ubPort, byte[] rgubChannelList);



		/// <summary>
		/// Result handler for GetETSIPortChannelSwitchingMode() function.
		/// </summary>
		/// <param name="pRRU4">
		/// The <see cref="CRRU4"/> instance, where the result was called from.
		/// </param>
		/// <param name="enETSIPortChannelSwitchingMode">
		/// The switching mode used to switch between different channels.<br />
		/// See description of <see cref="tETSIPortChannelSwitchingMode"/>
		/// </param>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private unsafe delegate void tDelegateResultHandlerGetETSIPortChannelSwitchingModeNative(
			global::tETSIPortChannelSwitchingMode enETSIPortChannelSwitchingMode,
			CPort* pPort, void* pTag);

		/// <summary>
		/// ETSI channel switching mode; see tETSIPortChannelSwitchingMode. There is no result flag
		/// in this handler.
		/// </summary>
		public delegate void tDelegateResultHandlerGetETSIPortChannelSwitchingMode(
			CRRU4 pRRU4, tETSIPortChannelSwitchingMode enETSIPortChannelSwitchingMode);



		/// <summary>
		/// Result handler for GetErrorStatus() function.
		/// </summary>
		/// <param name="pRRU4">
		/// The <see cref="CRRU4"/> instance, where the result was called from.
		/// </param>
		/// <param name="udwErrorStatus">
		/// The error status dword, see description of <see cref="tRRU4ErrorStatus"/>.
		/// </param>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private unsafe delegate void tDelegateResultHandlerGetErrorStatusNative(
			uint udwErrorStatus,
			CPort* pPort, void* pTag);

		/// <summary>
		/// Error status as a raw uint. Decode the individual bits with tRRU4ErrorStatus; the value
		/// is not converted to that type here.
		/// </summary>
		public delegate void tDelegateResultHandlerGetErrorStatus(CRRU4 pRRU4, uint udwErrorStatus);



		/// <summary>
		/// Result handler for GetExtendedResultFlag() function.
		/// </summary>
		/// <param name="pRRU4">
		/// The <see cref="CRRU4"/> instance, where the result was called from.
		/// </param>
		/// <param name="enExtendedResultFlag">
		/// The <see cref="tExtendedResultFlag"/>, check for bit
		/// enExtendedResultFlagMask.enRRU4ResultFlagMaskHasMoreTags.
		/// </param>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private unsafe delegate void tDelegateResultHandlerGetExtendedResultFlagNative(
			byte ubExtendedResultFlag,
			CPort* pPort, void* pTag);

		/// <summary>
		/// Extended result flag. The native form passes a raw byte; this form takes
		/// tExtendedResultFlagMask so that bits such as HasMoreTags can be tested.
		/// </summary>
		public delegate void tDelegateResultHandlerGetExtendedResultFlag(
			CRRU4 pRRU4, tExtendedResultFlagMask enExtendedResultFlag);



		/// <summary>
		/// Result handler for GetHwVersion() function.
		/// </summary>
		/// <param name="pRRU4">
		/// The <see cref="CRRU4"/> instance, where the result was called from.
		/// </param>
		/// <param name="sCPUDescription">
		/// The asciiz string of the CPU description.
		/// </param>
		/// <param name="sPADescription">
		/// The asciiz string of the PA description.
		/// </param>
		/// <param name="rgsModulDesciptionList">
		/// An array of 8 asciiz strings of the installed modul description
		/// (empty string, if no modul is installed).
		/// </param>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private unsafe delegate void tDelegateResultHandlerGetHwVersionNative(
			sbyte* pcCPUDescription, sbyte* pcPADescription,
			stModuleDescriptionListEntry* pstModuleDescriptionList,
			CPort* pPort, void* pTag);

		/// <summary>
		/// Hardware descriptions. The CPU and PA descriptions are passed as zero-terminated
		/// strings. The module list is a native stEModuleDescriptionListEntry pointer, turned into
		/// a string array of 8 entries here. A slot with no module installed yields an empty string
		/// rather than a missing entry.
		/// </summary>
		public delegate void tDelegateResultHandlerGetHwVersion(
			CRRU4 pRRU4, string sCPUDescription, string sPADescription, string[] rgsModulDesciptionList);



		/// <summary>
		/// Result handler for GetIOCardExtendedInfo() function.
		/// </summary>
		/// <param name="pRRU4">
		/// The <see cref="CRRU4"/> instance, where the result was called from.
		/// </param>
		/// <param name="enResultFlag">
		/// Flag (<see cref="tResultFlag"/>) of the result.<br />
		/// See description of <see cref="tResultFlag"/>
		/// </param>
		/// <param name="ubIOCard">
		/// The IO slot number. 0=main board, 1=first exansion board.
		/// </param>
		/// <param name="rgubData">
		/// The 9 returned bytes.<br />
		/// <small>NULL pointer when no (EnRRU4InvalidParameter) error occurred.</small>
		/// </param>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private unsafe delegate void tDelegateResultHandlerGetIOCardExtendedInfoNative(
			global::tResultFlag enResultFlag, byte ubIOCard, byte* pubData, uint udwDataLength,
			CPort* pPort, void* pTag);

		/// <summary>
		/// Extended info for an IO card, where 0 is the main board and 1 is the first expansion
		/// board. The native form passes a byte pointer with a uint length; this form takes an
		/// array, described as 9 bytes. The native pointer is null on an EnRRU4InvalidParameter
		/// error.
		/// </summary>
		public delegate void tDelegateResultHandlerGetIOCardExtendedInfo(
			CRRU4 pRRU4, tResultFlag enResultFlag, byte ubIOCard, byte[] rgubData);




		/// <summary>
		/// Result handler for GetIOCardHwConfig() function.
		/// </summary>
		/// <param name="pRRU4">
		/// The <see cref="CRRU4"/> instance, where the result was called from.
		/// </param>
		/// <param name="enResultFlag">
		/// Flag (<see cref="tResultFlag"/>) of the result.<br />
		/// See description of <see cref="tResultFlag"/>
		/// </param>
		/// <param name="ubIOCard">
		/// The IO card identifier. 0=main board, 1=first exansion board.
		/// </param>
		/// <param name="pstIOCardConfigData">
		/// <see cref="tIOCardConfigData"/>
		/// <small>NULL pointer when no (EnRRU4InvalidParameter) error occurred.</small>
		/// </param>
		public delegate void tDelegateResultHandlerGetIOCardHwConfig(
			CRRU4 pRRU4, tResultFlag enResultFlag, byte ubIOCard, tIOCardConfigData pstIOCardConfigData);
		#endregion
	}
}
