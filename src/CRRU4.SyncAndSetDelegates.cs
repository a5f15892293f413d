/*
 * Declares the callback signatures through which CRRU4 reports reader results, in two layers.
 * Private delegates marked UnmanagedFunctionPointer with Cdecl match what native code calls. They
 * take a result flag, for tag operations a raw byte of extended flags and a stEPCListEntry
 * pointer, and always a CPort pointer and an untyped void* tag last. Public delegates are what
 * users of CRRU4 supply: they receive the reporting CRRU4 instance and managed types such as
 * tExtendedResultFlagMask and a tEPCListEntry array, and never a pointer. These declarations only
 * fix the shapes both sides must agree on. They hold no state and impose no call order.
 */
using System;
using System.Runtime.InteropServices;

namespace RRU4DotNet
{
	public partial class CRRU4 : IDisposable
	{
		#region Delegate definitions

		/// <summary>
		/// The reporting CRRU4 comes first, so one handler method can be attached to several
		/// readers and still tell which one answered. Public delegates are multicast: handlers
		/// combined with += are all invoked, in the order added, for a single result.
		/// </summary>
		public delegate void tDelegateResultHandlerSyncGetEPCs(
			CRRU4 pRRU4,
			tResultFlag enResultFlag,
			tExtendedResultFlagMask enExtendedResultFlag,
			tEPCListEntry[] rgstEPCList);


		/// <summary>
		/// Same parameter list as the get-EPCs handler, but a distinct type. C# does not convert
		/// between delegate types with identical signatures, so a method group fits either, but an
		/// instance of one cannot be stored where the other is expected.
		/// </summary>
		public delegate void tDelegateResultHandlerSyncWriteDataSpecific(
			CRRU4 pRRU4,
			tResultFlag enResultFlag,
			tExtendedResultFlagMask enExtendedResultFlag,
			tEPCListEntry[] rgstEPCList);

		/// <summary>
		/// The tag list reaches the handler as a managed array, so its Length is available
		/// directly. Nothing in this signature rules out a null array, so handlers should check for
		/// null as well as for an empty array.
		/// </summary>
		public delegate void tDelegateResultHandlerSyncWriteDataAny(
			CRRU4 pRRU4,
			tResultFlag enResultFlag,
			tExtendedResultFlagMask enExtendedResultFlag,
			tEPCListEntry[] rgstEPCList);

		/// <summary>
		/// Arrays are reference types. Reassigning rgstEPCList inside a handler affects only that
		/// handler, but changing its elements changes them for every other handler given the same
		/// array in a multicast invocation.
		/// </summary>
		public delegate void tDelegateResultHandlerSyncReadDataAny(
			CRRU4 pRRU4,
			tResultFlag enResultFlag,
			tExtendedResultFlagMask enExtendedResultFlag,
			tEPCListEntry[] rgstEPCList);

		/// <summary>
		/// This tResultFlag is resolved from inside namespace RRU4DotNet, while the native
		/// signatures spell global::tResultFlag. The two spellings can name different types, so a
		/// native flag must not be assumed to be usable where the public one is expected.
		/// </summary>
		public delegate void tDelegateResultHandlerSyncLockSpecific(
			CRRU4 pRRU4,
			tResultFlag enResultFlag,
			tExtendedResultFlagMask enExtendedResultFlag,
			tEPCListEntry[] rgstEPCList);

		public delegate void tDelegateResultHandlerSyncLockAny(
			CRRU4 pRRU4,
			tResultFlag enResultFlag,
			tExtendedResultFlagMask enExtendedResultFlag,
			tEPCListEntry[] rgstEPCList);

		public delegate void tDelegateResultHandlerSyncKillSpecific(
			CRRU4 pRRU4,
			tResultFlag enResultFlag,
			tExtendedResultFlagMask enExtendedResultFlag,
			tEPCListEntry[] rgstEPCList);

		public delegate void tDelegateResultHandlerSyncKillAny(
			CRRU4 pRRU4,
			tResultFlag enResultFlag,
			tExtendedResultFlagMask enExtendedResultFlag,
			tEPCListEntry[] rgstEPCList);

		/// <summary>
		/// No extended flags or tag list, only the port number. As a byte, ubPort can represent
		/// ports 0 through 255.
		/// </summary>
		public delegate void tDelegateResultHandlerSetPortPower(
			CRRU4 pRRU4,
			tResultFlag enResultFlag,
			byte ubPort);

		/// <summary>
		/// A plain completion signature: enResultFlag alone says whether the request succeeded.
		/// </summary>
		public delegate void tDelegateResultHandlerSetQueryXY(
			CRRU4 pRRU4,
			tResultFlag enResultFlag);

		/// <summary>
		/// Cdecl means the caller removes the arguments after the call. If the native side declares
		/// its function pointer with another convention, every callback would unbalance the stack
		/// on x86, so this attribute must match the native declaration. The unsafe modifier is
		/// required because the parameters are raw pointers, so the project must allow unsafe code.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private unsafe delegate void tDelegateResultHandlerSetQueryXYNative(
			global::tResultFlag enResultFlag,
			CPort* pPort,
			void* pTag);

		/// <summary>
		/// pTag is an untyped pointer, and nothing here gives it a meaning, so code receiving it
		/// must know what it points to before dereferencing it. CPort* identifies the port by
		/// address, not by a managed reference.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private unsafe delegate void tDelegateResultHandlerSetModeNative(
			global::tResultFlag enResultFlag,
			CPort* pPort,
			void* pTag);

		/// <summary>
		/// Public twin of the native mode callback, with CRRU4 in place of the two pointers, so
		/// handlers never touch CPort* or pTag and need no unsafe context.
		/// </summary>
		public delegate void tDelegateResultHandlerSetMode(
			CRRU4 pRRU4,
			tResultFlag enResultFlag);

		/// <summary>
		/// ubFilter sits between the result flag and the pointers. Argument order is part of the
		/// native calling contract, so reordering these parameters would silently shift values into
		/// the wrong slots rather than fail to compile.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private unsafe delegate void tDelegateResultHandlerSetSelectFilterOnOffNative(
			global::tResultFlag enResultFlag,
			byte ubFilter,
			CPort* pPort,
			void* pTag);

		/// <summary>
		/// ubFilter is a byte on both the native and the public side, so the filter index keeps the
		/// same width end to end.
		/// </summary>
		public delegate void tDelegateResultHandlerSetSelectFilterOnOff(
			CRRU4 pRRU4,
			tResultFlag enResultFlag,
			byte ubFilter);

		/// <summary>
		/// Same native layout as the on/off filter callback, yet a separate type, so the two
		/// callbacks cannot be passed in each other's place.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private unsafe delegate void tDelegateResultHandlerSetSelectFilterDataNative(
			global::tResultFlag enResultFlag,
			byte ubFilter,
			CPort* pPort,
			void* pTag);

		public delegate void tDelegateResultHandlerSetSelectFilterData(
			CRRU4 pRRU4,
			tResultFlag enResultFlag,
			byte ubFilter);

		/// <summary>
		/// Profile result: flag plus the two context pointers, with no echo of which profile was
		/// set.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private unsafe delegate void tDelegateResultHandlerSetProfileNative(
			global::tResultFlag enResultFlag,
			CPort* pPort,
			void* pTag);

		public delegate void tDelegateResultHandlerSetProfile(
			CRRU4 pRRU4,
			tResultFlag enResultFlag);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private unsafe delegate void tDelegateResultHandlerSetLEDModeNative(
			global::tResultFlag enResultFlag,
			CPort* pPort,
			void* pTag);

		public delegate void tDelegateResultHandlerSetLEDMode(
			CRRU4 pRRU4,
			tResultFlag enResultFlag);

		/// <summary>
		/// ubLEDNumber precedes the pointers, just as ubFilter does in the filter callbacks, so the
		/// same ordering caution applies.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private unsafe delegate void tDelegateResultHandlerSetLEDNative(
			global::tResultFlag enResultFlag,
			byte ubLEDNumber,
			CPort* pPort,
			void* pTag);

		public delegate void tDelegateResultHandlerSetLED(
			CRRU4 pRRU4,
			tResultFlag enResultFlag,
			byte ubLEDNumber);

		/// <summary>
		/// The native side reports the configuration item as a UInt32 udwId. Its width must stay 32
		/// bits, since a mismatched width would misalign the CPort* and void* arguments that
		/// follow.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private unsafe delegate void tDelegateResultHandlerSetParameterByConfigIdNative(
			global::tResultFlag enResultFlag,
			UInt32 udwId,
			CPort* pPort,
			void* pTag);

		/// <summary>
		/// The public handler names the item by tConfigId rather than the raw UInt32, so the native
		/// number and the public value are not the same declared type.
		/// </summary>
		public delegate void tDelegateResultHandlerSetParameterByConfigId(
			CRRU4 pRRU4,
			tResultFlag enResultFlag,
			tConfigId enConfigId);

		/// <summary>
		/// The inventory-start callback has no list parameter, so no tags found by the inventory
		/// can be delivered through it. It reports only whether starting succeeded.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private unsafe delegate void tDelegateResultHandlerStartInventoryNative(
			global::tResultFlag enResultFlag,
			CPort* pPort,
			void* pTag);

		public delegate void tDelegateResultHandlerStartInventory(
			CRRU4 pRRU4,
			tResultFlag enResultFlag);

		/// <summary>
		/// From here through the modulation-type pair, the native setter callbacks share one
		/// layout: result flag, CPort* and void*. Each has a public twin taking only CRRU4 and
		/// tResultFlag.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private unsafe delegate void tDelegateResultHandlerSetMaxAirCommErrorCountNative(
			global::tResultFlag enResultFlag,
			CPort* pPort,
			void* pTag);

		public delegate void tDelegateResultHandlerSetMaxAirCommErrorCount(
			CRRU4 pRRU4,
			tResultFlag enResultFlag);

		/// <summary>
		/// Time-setting result: the handler learns success or failure, not the time the reader now
		/// holds.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private unsafe delegate void tDelegateResultHandlerSetTimeNative(
			global::tResultFlag enResultFlag,
			CPort* pPort,
			void* pTag);

		public delegate void tDelegateResultHandlerSetTime(
			CRRU4 pRRU4,
			tResultFlag enResultFlag);

		/// <summary>
		/// The license key is not passed back to the handler; only the outcome flag is.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private unsafe delegate void tDelegateResultHandlerSetLicenseKeyNative(
			global::tResultFlag enResultFlag,
			CPort* pPort,
			void* pTag);

		public delegate void tDelegateResultHandlerSetLicenseKey(
			CRRU4 pRRU4,
			tResultFlag enResultFlag);

		/// <summary>
		/// Session and target are set by one request, and one flag reports it.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private unsafe delegate void tDelegateResultHandlerSetSelSessionAndTargetNative(
			global::tResultFlag enResultFlag,
			CPort* pPort,
			void* pTag);

		public delegate void tDelegateResultHandlerSetSelSessionAndTarget(
			CRRU4 pRRU4,
			tResultFlag enResultFlag);

		/// <summary>
		/// Multiplex sequence and exposure time share one callback with one result flag, so a
		/// handler cannot tell from this signature which of the two settings was rejected.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private unsafe delegate void tDelegateResultHandlerSetPortMultiplexSequenceAndExposureTimeNative(
			global::tResultFlag enResultFlag,
			CPort* pPort,
			void* pTag);

		public delegate void tDelegateResultHandlerSetPortMultiplexSequenceAndExposureTime(
			CRRU4 pRRU4,
			tResultFlag enResultFlag);

		/// <summary>
		/// Modulation-type result: flag plus context pointers only.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private unsafe delegate void tDelegateResultHandlerSetModulationTypeNative(
			global::tResultFlag enResultFlag,
			CPort* pPort,
			void* pTag);

		public delegate void tDelegateResultHandlerSetModulationType(
			CRRU4 pRRU4,
			tResultFlag enResultFlag);

		/// <summary>
		/// Native tag-list callbacks add ubExtendedResultFlag as a single byte and pstEPCList as a
		/// pointer. The pointer carries no element count, so the list length is not known from the
		/// signature, whereas the public array carries its own Length.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private unsafe delegate void tDelegateResultHandlerSyncGetEPCsNative(
			global::tResultFlag enResultFlag,
			byte ubExtendedResultFlag,
			stEPCListEntry* pstEPCList,
			CPort* pPort,
			void* pTag);

		/// <summary>
		/// ReadDataSpecific native callback, with the same layout as every other tag-list native
		/// callback here.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private unsafe delegate void tDelegateResultHandlerSyncReadDataSpecificNative(
			global::tResultFlag enResultFlag,
			byte ubExtendedResultFlag,
			stEPCListEntry* pstEPCList,
			CPort* pPort,
			void* pTag);

		/// <summary>
		/// Write-any native callback. The extended flags arrive as a byte here but as
		/// tExtendedResultFlagMask in the public signatures, so the two are different parameter
		/// types.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private unsafe delegate void tDelegateResultHandlerSyncWriteDataAnyNative(
			global::tResultFlag enResultFlag,
			byte ubExtendedResultFlag,
			stEPCListEntry* pstEPCList,
			CPort* pPort,
			void* pTag);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private unsafe delegate void tDelegateResultHandlerSyncReadDataAnyNative(
			global::tResultFlag enResultFlag,
			byte ubExtendedResultFlag,
			stEPCListEntry* pstEPCList,
			CPort* pPort,
			void* pTag);

		/// <summary>
		/// Lock callbacks come in Specific and Any variants with identical native layouts; only the
		/// delegate type distinguishes them.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private unsafe delegate void tDelegateResultHandlerSyncLockSpecificNative(
			global::tResultFlag enResultFlag,
			byte ubExtendedResultFlag,
			stEPCListEntry* pstEPCList,
			CPort* pPort,
			void* pTag);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private unsafe delegate void tDelegateResultHandlerSyncLockAnyNative(
			global::tResultFlag enResultFlag,
			byte ubExtendedResultFlag,
			stEPCListEntry* pstEPCList,
			CPort* pPort,
			void* pTag);

		/// <summary>
		/// Kill-specific native callback, sharing the tag-list layout.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private unsafe delegate void tDelegateResultHandlerSyncKillSpecificNative(
			global::tResultFlag enResultFlag,
			byte ubExtendedResultFlag,
			stEPCListEntry* pstEPCList,
			CPort* pPort,
			void* pTag);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private unsafe delegate void tDelegateResultHandlerSyncKillAnyNative(
			global::tResultFlag enResultFlag,
			byte ubExtendedResultFlag,
			stEPCListEntry* pstEPCList,
			CPort* pPort,
			void* pTag);

		/// <summary>
		/// The RSSI LED-bar callback has no separate RSSI parameter. Whatever a handler learns
		/// arrives through enResultFlag, the extended flags and the list entries.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private unsafe delegate void tDelegateResultHandlerSyncRSSILedBarSpecificNative(
			global::tResultFlag enResultFlag,
			byte ubExtendedResultFlag,
			stEPCListEntry* pstEPCList,
			CPort* pPort,
			void* pTag);

		public delegate void tDelegateResultHandlerSyncRSSILedBarSpecific(
			CRRU4 pRRU4,
			tResultFlag enResultFlag,
			tExtendedResultFlagMask enExtendedResultFlag,
			tEPCListEntry[] rgstEPCList);

		/// <summary>
		/// The bulk get-EPCs callback uses exactly the single get-EPCs layout, so nothing but the
		/// delegate type marks a result as bulk.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private unsafe delegate void tDelegateResultHandlerSyncBulkGetEPCsNative(
			global::tResultFlag enResultFlag,
			byte ubExtendedResultFlag,
			stEPCListEntry* pstEPCList,
			CPort* pPort,
			void* pTag);

		public delegate void tDelegateResultHandlerSyncBulkGetEPCs(
			CRRU4 pRRU4,
			tResultFlag enResultFlag,
			tExtendedResultFlagMask enExtendedResultFlag,
			tEPCListEntry[] rgstEPCList);

		/// <summary>
		/// Multi-read pair: Specific here and Any below, both with the common tag-list shape.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private unsafe delegate void tDelegateResultHandlerSyncMultiReadDataSpecificNative(
			global::tResultFlag enResultFlag,
			byte ubExtendedResultFlag,
			stEPCListEntry* pstEPCList,
			CPort* pPort,
			void* pTag);

		public delegate void tDelegateResultHandlerSyncMultiReadDataSpecific(
			CRRU4 pRRU4,
			tResultFlag enResultFlag,
			tExtendedResultFlagMask enExtendedResultFlag,
			tEPCListEntry[] rgstEPCList);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private unsafe delegate void tDelegateResultHandlerSyncMultiReadDataAnyNative(
			global::tResultFlag enResultFlag,
			byte ubExtendedResultFlag,
			stEPCListEntry* pstEPCList,
			CPort* pPort,
			void* pTag);

		public delegate void tDelegateResultHandlerSyncMultiReadDataAny(
			CRRU4 pRRU4,
			tResultFlag enResultFlag,
			tExtendedResultFlagMask enExtendedResultFlag,
			tEPCListEntry[] rgstEPCList);

		/// <summary>
		/// Authenticate callbacks return results through the same list parameter, with no dedicated
		/// buffer argument for authentication data.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private unsafe delegate void tDelegateResultHandlerSyncAuthenticateSpecificNative(
			global::tResultFlag enResultFlag,
			byte ubExtendedResultFlag,
			stEPCListEntry* pstEPCList,
			CPort* pPort,
			void* pTag);

		public delegate void tDelegateResultHandlerSyncAuthenticateSpecific(
			CRRU4 pRRU4,
			tResultFlag enResultFlag,
			tExtendedResultFlagMask enExtendedResultFlag,
			tEPCListEntry[] rgstEPCList);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private unsafe delegate void tDelegateResultHandlerSyncAuthenticateAnyNative(
			global::tResultFlag enResultFlag,
			byte ubExtendedResultFlag,
			stEPCListEntry* pstEPCList,
			CPort* pPort,
			void* pTag);

		public delegate void tDelegateResultHandlerSyncAuthenticateAny(
			CRRU4 pRRU4,
			tResultFlag enResultFlag,
			tExtendedResultFlagMask enExtendedResultFlag,
			tEPCListEntry[] rgstEPCList);

		/// <summary>
		/// From here through the EAS alarm pair, the NXPG2X callbacks keep the common tag-list
		/// layout, split into Specific and Any variants except for the alarm.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private unsafe delegate void tDelegateResultHandlerSyncNXPG2XReadProtectSpecificNative(
			global::tResultFlag enResultFlag,
			byte ubExtendedResultFlag,
			stEPCListEntry* pstEPCList,
			CPort* pPort,
			void* pTag);

		public delegate void tDelegateResultHandlerSyncNXPG2XReadProtectSpecific(
			CRRU4 pRRU4,
			tResultFlag enResultFlag,
			tExtendedResultFlagMask enExtendedResultFlag,
			tEPCListEntry[] rgstEPCList);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private unsafe delegate void tDelegateResultHandlerSyncNXPG2XReadProtectAnyNative(
			global::tResultFlag enResultFlag,
			byte ubExtendedResultFlag,
			stEPCListEntry* pstEPCList,
			CPort* pPort,
			void* pTag);

		public delegate void tDelegateResultHandlerSyncNXPG2XReadProtectAny(
			CRRU4 pRRU4,
			tResultFlag enResultFlag,
			tExtendedResultFlagMask enExtendedResultFlag,
			tEPCListEntry[] rgstEPCList);

		/// <summary>
		/// Reset-read-protect is a separate type from read-protect, though the parameters are
		/// identical.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private unsafe delegate void tDelegateResultHandlerSyncNXPG2XResetReadProtectSpecificNative(
			global::tResultFlag enResultFlag,
			byte ubExtendedResultFlag,
			stEPCListEntry* pstEPCList,
			CPort* pPort,
			void* pTag);

		public delegate void tDelegateResultHandlerSyncNXPG2XResetReadProtectSpecific(
			CRRU4 pRRU4,
			tResultFlag enResultFlag,
			tExtendedResultFlagMask enExtendedResultFlag,
			tEPCListEntry[] rgstEPCList);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private unsafe delegate void tDelegateResultHandlerSyncNXPG2XResetReadProtectAnyNative(
			global::tResultFlag enResultFlag,
			byte ubExtendedResultFlag,
			stEPCListEntry* pstEPCList,
			CPort* pPort,
			void* pTag);

		public delegate void tDelegateResultHandlerSyncNXPG2XResetReadProtectAny(
			CRRU4 pRRU4,
			tResultFlag enResultFlag,
			tExtendedResultFlagMask enExtendedResultFlag,
			tEPCListEntry[] rgstEPCList);

		/// <summary>
		/// Change-EAS callbacks, Specific and Any, same native layout.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private unsafe delegate void tDelegateResultHandlerSyncNXPG2XChangeEASSpecificNative(
			global::tResultFlag enResultFlag,
			byte ubExtendedResultFlag,
			stEPCListEntry* pstEPCList,
			CPort* pPort,
			void* pTag);

		public delegate void tDelegateResultHandlerSyncNXPG2XChangeEASSpecific(
			CRRU4 pRRU4,
			tResultFlag enResultFlag,
			tExtendedResultFlagMask enExtendedResultFlag,
			tEPCListEntry[] rgstEPCList);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private unsafe delegate void tDelegateResultHandlerSyncNXPG2XChangeEASAnyNative(
			global::tResultFlag enResultFlag,
			byte ubExtendedResultFlag,
			stEPCListEntry* pstEPCList,
			CPort* pPort,
			void* pTag);

		public delegate void tDelegateResultHandlerSyncNXPG2XChangeEASAny(
			CRRU4 pRRU4,
			tResultFlag enResultFlag,
			tExtendedResultFlagMask enExtendedResultFlag,
			tEPCListEntry[] rgstEPCList);

		/// <summary>
		/// EASAlarm is a single native/public pair with no Specific or Any split, unlike its
		/// neighbours.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private unsafe delegate void tDelegateResultHandlerSyncNXPG2XEASAlarmNative(
			global::tResultFlag enResultFlag,
			byte ubExtendedResultFlag,
			stEPCListEntry* pstEPCList,
			CPort* pPort,
			void* pTag);

		public delegate void tDelegateResultHandlerSyncNXPG2XEASAlarm(
			CRRU4 pRRU4,
			tResultFlag enResultFlag,
			tExtendedResultFlagMask enExtendedResultFlag,
			tEPCListEntry[] rgstEPCList);

		/// <summary>
		/// Block-permalock pair: the list and extended flags are the only payload beyond the result
		/// flag.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private unsafe delegate void tDelegateResultHandlerSyncBlockPermalockSpecificNative(
			global::tResultFlag enResultFlag,
			byte ubExtendedResultFlag,
			stEPCListEntry* pstEPCList,
			CPort* pPort,
			void* pTag);

		public delegate void tDelegateResultHandlerSyncBlockPermalockSpecific(
			CRRU4 pRRU4,
			tResultFlag enResultFlag,
			tExtendedResultFlagMask enExtendedResultFlag,
			tEPCListEntry[] rgstEPCList);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private unsafe delegate void tDelegateResultHandlerSyncBlockPermalockAnyNative(
			global::tResultFlag enResultFlag,
			byte ubExtendedResultFlag,
			stEPCListEntry* pstEPCList,
			CPort* pPort,
			void* pTag);

		public delegate void tDelegateResultHandlerSyncBlockPermalockAny(
			CRRU4 pRRU4,
			tResultFlag enResultFlag,
			tExtendedResultFlagMask enExtendedResultFlag,
			tEPCListEntry[] rgstEPCList);

		/// <summary>
		/// Block-erase callbacks, same tag-list shape as the permalock ones above.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private unsafe delegate void tDelegateResultHandlerSyncBlockEraseSpecificNative(
			global::tResultFlag enResultFlag,
			byte ubExtendedResultFlag,
			stEPCListEntry* pstEPCList,
			CPort* pPort,
			void* pTag);

		public delegate void tDelegateResultHandlerSyncBlockEraseSpecific(
			CRRU4 pRRU4,
			tResultFlag enResultFlag,
			tExtendedResultFlagMask enExtendedResultFlag,
			tEPCListEntry[] rgstEPCList);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private unsafe delegate void tDelegateResultHandlerSyncBlockEraseAnyNative(
			global::tResultFlag enResultFlag,
			byte ubExtendedResultFlag,
			stEPCListEntry* pstEPCList,
			CPort* pPort,
			void* pTag);

		public delegate void tDelegateResultHandlerSyncBlockEraseAny(
			CRRU4 pRRU4,
			tResultFlag enResultFlag,
			tExtendedResultFlagMask enExtendedResultFlag,
			tEPCListEntry[] rgstEPCList);

		/// <summary>
		/// Read-after-write reports through one callback, so one result flag covers the combined
		/// operation.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private unsafe delegate void tDelegateResultHandlerSyncReadAfterWriteSpecificNative(
			global::tResultFlag enResultFlag,
			byte ubExtendedResultFlag,
			stEPCListEntry* pstEPCList,
			CPort* pPort,
			void* pTag);

		public delegate void tDelegateResultHandlerSyncReadAfterWriteSpecific(
			CRRU4 pRRU4,
			tResultFlag enResultFlag,
			tExtendedResultFlagMask enExtendedResultFlag,
			tEPCListEntry[] rgstEPCList);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private unsafe delegate void tDelegateResultHandlerSyncReadAfterWriteAnyNative(
			global::tResultFlag enResultFlag,
			byte ubExtendedResultFlag,
			stEPCListEntry* pstEPCList,
			CPort* pPort,
			void* pTag);

		public delegate void tDelegateResultHandlerSyncReadAfterWriteAny(
			CRRU4 pRRU4,
			tResultFlag enResultFlag,
			tExtendedResultFlagMask enExtendedResultFlag,
			tEPCListEntry[] rgstEPCList);

		/// <summary>
		/// Read-and-authenticate pair, again with a single flag for the combined step.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private unsafe delegate void tDelegateResultHandlerSyncReadAndAuthenticateSpecificNative(
			global::tResultFlag enResultFlag,
			byte ubExtendedResultFlag,
			stEPCListEntry* pstEPCList,
			CPort* pPort,
			void* pTag);

		public delegate void tDelegateResultHandlerSyncReadAndAuthenticateSpecific(
			CRRU4 pRRU4,
			tResultFlag enResultFlag,
			tExtendedResultFlagMask enExtendedResultFlag,
			tEPCListEntry[] rgstEPCList);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private unsafe delegate void tDelegateResultHandlerSyncReadAndAuthenticateAnyNative(
			global::tResultFlag enResultFlag,
			byte ubExtendedResultFlag,
			stEPCListEntry* pstEPCList,
			CPort* pPort,
			void* pTag);

		public delegate void tDelegateResultHandlerSyncReadAndAuthenticateAny(
			CRRU4 pRRU4,
			tResultFlag enResultFlag,
			tExtendedResultFlagMask enExtendedResultFlag,
			tEPCListEntry[] rgstEPCList);

		/// <summary>
		/// ReadVar callbacks; the signature does not say how much data each entry holds.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private unsafe delegate void tDelegateResultHandlerSyncReadVarSpecificNative(
			global::tResultFlag enResultFlag,
			byte ubExtendedResultFlag,
			stEPCListEntry* pstEPCList,
			CPort* pPort,
			void* pTag);

		public delegate void tDelegateResultHandlerSyncReadVarSpecific(
			CRRU4 pRRU4,
			tResultFlag enResultFlag,
			tExtendedResultFlagMask enExtendedResultFlag,
			tEPCListEntry[] rgstEPCList);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private unsafe delegate void tDelegateResultHandlerSyncReadVarAnyNative(
			global::tResultFlag enResultFlag,
			byte ubExtendedResultFlag,
			stEPCListEntry* pstEPCList,
			CPort* pPort,
			void* pTag);

		public delegate void tDelegateResultHandlerSyncReadVarAny(
			CRRU4 pRRU4,
			tResultFlag enResultFlag,
			tExtendedResultFlagMask enExtendedResultFlag,
			tEPCListEntry[] rgstEPCList);

		/// <summary>
		/// ReadBuffer pair, same native layout.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private unsafe delegate void tDelegateResultHandlerSyncReadBufferSpecificNative(
			global::tResultFlag enResultFlag,
			byte ubExtendedResultFlag,
			stEPCListEntry* pstEPCList,
			CPort* pPort,
			void* pTag);

		public delegate void tDelegateResultHandlerSyncReadBufferSpecific(
			CRRU4 pRRU4,
			tResultFlag enResultFlag,
			tExtendedResultFlagMask enExtendedResultFlag,
			tEPCListEntry[] rgstEPCList);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private unsafe delegate void tDelegateResultHandlerSyncReadBufferAnyNative(
			global::tResultFlag enResultFlag,
			byte ubExtendedResultFlag,
			stEPCListEntry* pstEPCList,
			CPort* pPort,
			void* pTag);

		public delegate void tDelegateResultHandlerSyncReadBufferAny(
			CRRU4 pRRU4,
			tResultFlag enResultFlag,
			tExtendedResultFlagMask enExtendedResultFlag,
			tEPCListEntry[] rgstEPCList);

		/// <summary>
		/// Read-until-end-of-bank pair: the amount read is not a parameter, so any length
		/// information must come from the entries.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private unsafe delegate void tDelegateResultHandlerSyncReadDataUntilEndOfBankSpecificNative(
			global::tResultFlag enResultFlag,
			byte ubExtendedResultFlag,
			stEPCListEntry* pstEPCList,
			CPort* pPort,
			void* pTag);

		public delegate void tDelegateResultHandlerSyncReadDataUntilEndOfBankSpecific(
			CRRU4 pRRU4,
			tResultFlag enResultFlag,
			tExtendedResultFlagMask enExtendedResultFlag,
			tEPCListEntry[] rgstEPCList);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private unsafe delegate void tDelegateResultHandlerSyncReadDataUntilEndOfBankAnyNative(
			global::tResultFlag enResultFlag,
			byte ubExtendedResultFlag,
			stEPCListEntry* pstEPCList,
			CPort* pPort,
			void* pTag);

		public delegate void tDelegateResultHandlerSyncReadDataUntilEndOfBankAny(
			CRRU4 pRRU4,
			tResultFlag enResultFlag,
			tExtendedResultFlagMask enExtendedResultFlag,
			tEPCListEntry[] rgstEPCList);

		/// <summary>
		/// From here on, the Any variant is declared before Specific. Declaration order has no
		/// effect in C#; it matters only when searching by position.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private unsafe delegate void tDelegateResultHandlerSyncSJ5511ActivateSecureModeAnyNative(
			global::tResultFlag enResultFlag,
			byte ubExtendedResultFlag,
			stEPCListEntry* pstEPCList,
			CPort* pPort,
			void* pTag);

		public delegate void tDelegateResultHandlerSyncSJ5511ActivateSecureModeAny(
			CRRU4 pRRU4,
			tResultFlag enResultFlag,
			tExtendedResultFlagMask enExtendedResultFlag,
			tEPCListEntry[] rgstEPCList);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private unsafe delegate void tDelegateResultHandlerSyncSJ5511ActivateSecureModeSpecificNative(
			global::tResultFlag enResultFlag,
			byte ubExtendedResultFlag,
			stEPCListEntry* pstEPCList,
			CPort* pPort,
			void* pTag);

		public delegate void tDelegateResultHandlerSyncSJ5511ActivateSecureModeSpecific(
			CRRU4 pRRU4,
			tResultFlag enResultFlag,
			tExtendedResultFlagMask enExtendedResultFlag,
			tEPCListEntry[] rgstEPCList);

		/// <summary>
		/// Untraceable pair, Any then Specific, with the common tag-list shape.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private unsafe delegate void tDelegateResultHandlerSyncUntraceableAnyNative(
			global::tResultFlag enResultFlag,
			byte ubExtendedResultFlag,
			stEPCListEntry* pstEPCList,
			CPort* pPort,
			void* pTag);

		public delegate void tDelegateResultHandlerSyncUntraceableAny(
			CRRU4 pRRU4,
			tResultFlag enResultFlag,
			tExtendedResultFlagMask enExtendedResultFlag,
			tEPCListEntry[] rgstEPCList);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private unsafe delegate void tDelegateResultHandlerSyncUntraceableSpecificNative(
			global::tResultFlag enResultFlag,
			byte ubExtendedResultFlag,
			stEPCListEntry* pstEPCList,
			CPort* pPort,
			void* pTag);

		public delegate void tDelegateResultHandlerSyncUntraceableSpecific(
			CRRU4 pRRU4,
			tResultFlag enResultFlag,
			tExtendedResultFlagMask enExtendedResultFlag,
			tEPCListEntry[] rgstEPCList);

		/// <summary>
		/// SJ5511 OBU authentication pair, sharing the same native layout as the secure-mode pair
		/// above.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private unsafe delegate void tDelegateResultHandlerSyncSJ5511AuthenticateOBUAnyNative(
			global::tResultFlag enResultFlag,
			byte ubExtendedResultFlag,
			stEPCListEntry* pstEPCList,
			CPort* pPort,
			void* pTag);

		public delegate void tDelegateResultHandlerSyncSJ5511AuthenticateOBUAny(
			CRRU4 pRRU4,
			tResultFlag enResultFlag,
			tExtendedResultFlagMask enExtendedResultFlag,
			tEPCListEntry[] rgstEPCList);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private unsafe delegate void tDelegateResultHandlerSyncSJ5511AuthenticateOBUSpecificNative(
			global::tResultFlag enResultFlag,
			byte ubExtendedResultFlag,
			stEPCListEntry* pstEPCList,
			CPort* pPort,
			void* pTag);

		/// <summary>
		/// Like every public tag-list handler in this file, it takes no pointers, so
		/// implementations need no unsafe context.
		/// </summary>
		public delegate void tDelegateResultHandlerSyncSJ5511AuthenticateOBUSpecific(
			CRRU4 pRRU4,
			tResultFlag enResultFlag,
			tExtendedResultFlagMask enExtendedResultFlag,
			tEPCListEntry[] rgstEPCList);

		#endregion
	}
}
