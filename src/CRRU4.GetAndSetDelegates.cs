/*
 * Declares the callback signatures that the CRRU4 reader class uses to report command results,
 * each in two shapes. Each private Native delegate is marked Cdecl and takes unmanaged values: raw
 * pointers, separate length counts, and enums named through global::. All but the factory-default
 * broadcast callback end with a CPort* and an untyped void* pTag. The public delegates take the
 * CRRU4 instance first (the broadcast one excepted) and use managed forms instead, such as byte[],
 * UInt16[], string, typed arrays and tExtendedResultFlagMask. Where both shapes of one result
 * exist, the public one keeps the value parameters in the same order but folds each pointer, and
 * its count if there is one, into a single managed value.
 */
using System;
using System.Runtime.InteropServices;

namespace RRU4DotNet
{
    public partial class CRRU4 : IDisposable
    {
        /// <summary>
        /// Cdecl tells the runtime that native code calls this delegate with the C convention,
        /// where the caller cleans the stack; a mismatch with the native caller corrupts the stack
        /// on 32-bit x86. Any instance handed to native code as a function pointer must stay
        /// referenced from managed code for as long as native code may call it. Otherwise the
        /// garbage collector can reclaim it and the call lands in freed memory. Here the card data
        /// arrives as byte* plus a UInt32 count, and only udwDataLength bytes from pubData belong
        /// to the result.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        unsafe private delegate void tDelegateResultHandlerGetIOCardHwConfigNative(global::tResultFlag enResultFlag, byte ubIOCard, global::tIOCardType enIOCardType, global::tIOCardService enIOCardService, byte* pubData, UInt32 udwDataLength, CPort* pPort, void* pTag);
        /// <summary>
        /// The native byte* and UInt32 length pair appears here as one byte[], so a handler reads
        /// the data length from rgubData.Length rather than from a separate argument.
        /// </summary>
        public delegate void tDelegateResultHandlerGetIOCardProtocolConfig(CRRU4 pRRU4, tResultFlag enResultFlag, byte ubIOCard, byte[] rgubData);
        /// <summary>
        /// The global:: prefix makes tResultFlag bind from the root namespace, so it cannot pick up
        /// a same-named type declared inside RRU4DotNet, which the unqualified public signatures
        /// would resolve to first.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        unsafe private delegate void tDelegateResultHandlerGetIOCardProtocolConfigNative(global::tResultFlag enResultFlag, byte ubIOCard, byte* pubData, UInt32 udwDataLength, CPort* pPort, void* pTag);
        /// <summary>
        /// Carries only the value and no tResultFlag, unlike the SetInitialQ handler, which reports
        /// only a flag. Q arrives as a byte, so 0 to 255 fit.
        /// </summary>
        public delegate void tDelegateResultHandlerGetInitialQ(CRRU4 pRRU4, byte ubInitialQ);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        unsafe private delegate void tDelegateResultHandlerGetInitialQNative(byte ubInitialQ, CPort* pPort, void* pTag);
        /// <summary>
        /// The public form names tLEDMode without global::, while the native form pins
        /// global::tLEDMode; both resolve by C# namespace lookup, innermost namespace first.
        /// </summary>
        public delegate void tDelegateResultHandlerGetLEDMode(CRRU4 pRRU4, tResultFlag enResultFlag, tLEDMode enLEDMode);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        unsafe private delegate void tDelegateResultHandlerGetLEDModeNative(global::tResultFlag enResultFlag, global::tLEDMode enLEDMode, CPort* pPort, void* pTag);
        /// <summary>
        /// The license key reaches native code as SByte*, the C# view of a C char pointer. The
        /// public form delivers it as a managed string instead.
        /// </summary>
        public delegate void tDelegateResultHandlerGetLicenseKey(CRRU4 pRRU4, string sLicenseKey);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        unsafe private delegate void tDelegateResultHandlerGetLicenseKeyNative(SByte* pcLicenseKey, CPort* pPort, void* pTag);
        /// <summary>
        /// The count arrives as a byte, so the reported maximum lies between 0 and 255, with no
        /// result flag beside it.
        /// </summary>
        public delegate void tDelegateResultHandlerGetMaxAirCommErrorCount(CRRU4 pRRU4, byte ubMaxAirCommErrorCount);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        unsafe private delegate void tDelegateResultHandlerGetMaxAirCommErrorCountNative(byte ubMaxAirCommErrorCount, CPort* pPort, void* pTag);
        /// <summary>
        /// Reports the enum value alone. A C# enum parameter can hold numbers that match no named
        /// member, so a handler switching on enCommandFunctionMode needs a default branch.
        /// </summary>
        public delegate void tDelegateResultHandlerGetMode(CRRU4 pRRU4, tCommandFunctionMode enCommandFunctionMode);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        unsafe private delegate void tDelegateResultHandlerGetModeNative(global::tCommandFunctionMode enCommandFunctionMode, CPort* pPort, void* pTag);
        /// <summary>
        /// Like the mode result, this carries only the enum and no result flag, in both shapes.
        /// </summary>
        public delegate void tDelegateResultHandlerGetModulationType(CRRU4 pRRU4, tModulationType enModulationType);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        unsafe private delegate void tDelegateResultHandlerGetModulationTypeNative(global::tModulationType enModulationType, CPort* pPort, void* pTag);
        /// <summary>
        /// ubNoiseValue is unsigned (0 to 255) while swNoiseLevel is a signed Int16 (-32768 to
        /// 32767), so the level may be negative and must not be cast to an unsigned type.
        /// </summary>
        public delegate void tDelegateResultHandlerGetNoiseValue(CRRU4 pRRU4, tResultFlag enResultFlag, byte ubNoiseValue, Int16 swNoiseLevel);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        unsafe private delegate void tDelegateResultHandlerGetNoiseValueNative(global::tResultFlag enResultFlag, byte ubNoiseValue, Int16 swNoiseLevel, CPort* pPort, void* pTag);
        /// <summary>
        /// The native form passes the id as a plain UInt32 udwId, and the public form types it as
        /// tConfigId. An id with no named tConfigId member still fits in the enum parameter, so
        /// handlers should not assume enConfigId is a declared value.
        /// </summary>
        public delegate void tDelegateResultHandlerGetParameterByConfigId(CRRU4 pRRU4, tResultFlag enResultFlag, tConfigId enConfigId, UInt32 udwValue);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        unsafe private delegate void tDelegateResultHandlerGetParameterByConfigIdNative(global::tResultFlag enResultFlag, UInt32 udwId, UInt32 udwValue, CPort* pPort, void* pTag);
        /// <summary>
        /// The native form passes only a pointer to stPortMultiplexAndExposureTimeListEntry records
        /// with no count argument, while the public form hands over a
        /// tPortMultiplexAndExposureTimeListEntry array whose Length gives the number of entries.
        /// </summary>
        public delegate void tDelegateResultHandlerGetPortMultiplexSequenceAndExposureTime(CRRU4 pRRU4, tPortMultiplexAndExposureTimeListEntry[] rgstPortMultiplexAndExposureTimeList);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        unsafe private delegate void tDelegateResultHandlerGetPortMultiplexSequenceAndExposureTimeNative(stPortMultiplexAndExposureTimeListEntry* pstPortMultiplexAndExposureTimeList, CPort* pPort, void* pTag);
        /// <summary>
        /// Reports the port number beside the value, so one handler instance can tell apart results
        /// for different ports. Both port and power are bytes (0 to 255).
        /// </summary>
        public delegate void tDelegateResultHandlerGetPortPower(CRRU4 pRRU4, tResultFlag enResultFlag, byte ubPort, byte ubERPPower);
        public delegate void tDelegateResultHandlerGetProfile(CRRU4 pRRU4, byte ubProfile);
        /// <summary>
        /// Delivers the profile list as a managed tProfileListEntry array. The native counterpart
        /// takes only an stProfileListEntry pointer with no count.
        /// </summary>
        public delegate void tDelegateResultHandlerGetProfileList(CRRU4 pRRU4, tProfileListEntry[] rgstProfileList);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        unsafe private delegate void tDelegateResultHandlerGetProfileListNative(stProfileListEntry* pstProfileList, CPort* pPort, void* pTag);
        /// <summary>
        /// Unlike most results here, the profile read carries no result flag, only the profile
        /// byte.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        unsafe private delegate void tDelegateResultHandlerGetProfileNative(byte ubProfile, CPort* pPort, void* pTag);
        /// <summary>
        /// Combines a result flag with a tQueryXY array. The native form gives a single stQueryXY
        /// pointer and no element count.
        /// </summary>
        public delegate void tDelegateResultHandlerGetQueryXY(CRRU4 pRRU4, tResultFlag enResultFlag, tQueryXY[] rgstQueryXY);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        unsafe private delegate void tDelegateResultHandlerGetQueryXYNative(global::tResultFlag enResultFlag, stQueryXY* pstQueryXY, CPort* pPort, void* pTag);
        /// <summary>
        /// Returns three independent bytes in a fixed order: Sel, then session, then target.
        /// Swapping arguments when wiring a handler would not be caught by the compiler, since all
        /// three are byte.
        /// </summary>
        public delegate void tDelegateResultHandlerGetSelSessionAndTarget(CRRU4 pRRU4, byte ubSel, byte ubSession, byte ubTarget);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        unsafe private delegate void tDelegateResultHandlerGetSelSessionAndTargetNative(byte ubSel, byte ubSession, byte ubTarget, CPort* pPort, void* pTag);
        /// <summary>
        /// ubMaskBitLength is a byte, so a mask spans at most 255 bits. Counted in whole bytes, n
        /// bits need (n + 7) / 8 bytes; for example 12 bits fill 2 bytes and 255 bits fill 32. The
        /// native form gives pubMaskData with no byte count of its own.
        /// </summary>
        public delegate void tDelegateResultHandlerGetSelectFilterData(CRRU4 pRRU4, tResultFlag enResultFlag, byte ubFilter, tOnOffFlag enOnOffFlag, byte ubTarget, byte ubAction, tTagMemoryBank enTagMemoryBank, UInt32 udwBitPointer, byte ubMaskBitLength, byte[] rgubMask);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        unsafe private delegate void tDelegateResultHandlerGetSelectFilterDataNative(global::tResultFlag enResultFlag, byte ubFilter, global::tOnOffFlag enOnOffFlag, byte ubTarget, byte ubAction, global::tTagMemoryBank enTagMemoryBank, UInt32 udwBitPointer, byte ubMaskBitLength, byte* pubMaskData, CPort* pPort, void* pTag);
        /// <summary>
        /// Reports which filter (ubFilter) the on/off state refers to, so results for several
        /// filters can share one handler.
        /// </summary>
        public delegate void tDelegateResultHandlerGetSelectFilterOnOff(CRRU4 pRRU4, tResultFlag enResultFlag, byte ubFilter, tOnOffFlag enOnOffFlag);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        unsafe private delegate void tDelegateResultHandlerGetSelectFilterOnOffNative(global::tResultFlag enResultFlag, byte ubFilter, global::tOnOffFlag enOnOffFlag, CPort* pPort, void* pTag);
        /// <summary>
        /// The plain version result splits into four numeric parts with a 32-bit build number. The
        /// Ex variant below replaces the build number with a hash string.
        /// </summary>
        public delegate void tDelegateResultHandlerGetSwVersion(CRRU4 pRRU4, UInt16 uwMajor, UInt16 uwMinor, UInt16 uwPatch, UInt32 udwBuild);
        /// <summary>
        /// sHash is delivered as a managed string, while the native form passes it as an SByte* C
        /// char pointer.
        /// </summary>
        public delegate void tDelegateResultHandlerGetSwVersionEx(CRRU4 pRRU4, UInt16 uwHigh, UInt16 uwLow, UInt16 uwSub, string sHash);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        unsafe private delegate void tDelegateResultHandlerGetSwVersionExNative(UInt16 uwHigh, UInt16 uwLow, UInt16 uwSub, SByte* pcHash, CPort* pPort, void* pTag);
        /// <summary>
        /// The native parameter order, major, minor, patch, then build, must match the native
        /// caller exactly, because Cdecl callbacks are bound by position, not by name.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        unsafe private delegate void tDelegateResultHandlerGetSwVersionNative(UInt16 uwMajor, UInt16 uwMinor, UInt16 uwPatch, UInt32 udwBuild, CPort* pPort, void* pTag);
        /// <summary>
        /// Temperature arrives as a signed Int16, so readings below zero are representable;
        /// converting to an unsigned type would turn -5 into 65531.
        /// </summary>
        public delegate void tDelegateResultHandlerGetTemperature(CRRU4 pRRU4, Int16 swTemperature);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        unsafe private delegate void tDelegateResultHandlerGetTemperatureNative(Int16 swTemperature, CPort* pPort, void* pTag);
        /// <summary>
        /// int and Int32 name the same type, so the public and native forms agree. Signed 32-bit
        /// seconds reach at most 2,147,483,647.
        /// </summary>
        public delegate void tDelegateResultHandlerGetTime(CRRU4 pRRU4, int sdwSeconds);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        unsafe private delegate void tDelegateResultHandlerGetTimeNative(Int32 sdwSeconds, CPort* pPort, void* pTag);
        /// <summary>
        /// A UInt32 millisecond count tops out at 4,294,967,295 ms, about 49.7 days. Differences
        /// between two readings should use unsigned subtraction so a wrap still yields the right
        /// elapsed time.
        /// </summary>
        public delegate void tDelegateResultHandlerGetUptimeInMilliseconds(CRRU4 pRRU4, UInt32 udwMilliseconds);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        unsafe private delegate void tDelegateResultHandlerGetUptimeInMillisecondsNative(UInt32 udwMilliseconds, CPort* pPort, void* pTag);
        /// <summary>
        /// This variant adds a result flag, and counting in seconds a UInt32 covers about 136 years
        /// before wrapping.
        /// </summary>
        public delegate void tDelegateResultHandlerGetUptimeInSeconds(CRRU4 pRRU4, tResultFlag enResultFlag, UInt32 udwSeconds);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        unsafe private delegate void tDelegateResultHandlerGetUptimeInSecondsNative(global::tResultFlag enResultFlag, UInt32 udwSeconds, CPort* pPort, void* pTag);
        /// <summary>
        /// Reports only success or failure through the flag; no data accompanies authentication.
        /// </summary>
        public delegate void tDelegateResultHandlerHSMAuthenticate(CRRU4 pRRU4, tResultFlag enResultFlag);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        unsafe private delegate void tDelegateResultHandlerHSMAuthenticateNative(global::tResultFlag enResultFlag, CPort* pPort, void* pTag);
        /// <summary>
        /// Plaintext arrives natively as byte* with a UInt32 length, and publicly as one byte[]
        /// whose Length replaces udwPlaintextLength.
        /// </summary>
        public delegate void tDelegateResultHandlerHSMDecrypt(CRRU4 pRRU4, tResultFlag enResultFlag, byte[] rgubPlaintext);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        unsafe private delegate void tDelegateResultHandlerHSMDecryptNative(global::tResultFlag enResultFlag, byte* pubPlaintext, UInt32 udwPlaintextLength, CPort* pPort, void* pTag);
        /// <summary>
        /// Same pointer-and-length to byte[] folding as the decrypt result, applied to the
        /// ciphertext.
        /// </summary>
        public delegate void tDelegateResultHandlerHSMEncrypt(CRRU4 pRRU4, tResultFlag enResultFlag, byte[] rgubCiphertext);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        unsafe private delegate void tDelegateResultHandlerHSMEncryptNative(global::tResultFlag enResultFlag, byte* pubCiphertext, UInt32 udwCiphertextLength, CPort* pPort, void* pTag);
        /// <summary>
        /// The challenge bytes follow the same pattern: a byte* and UInt32 count natively, and a
        /// byte[] publicly.
        /// </summary>
        public delegate void tDelegateResultHandlerHSMGetChallenge(CRRU4 pRRU4, tResultFlag enResultFlag, byte[] rgubChallenge);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        unsafe private delegate void tDelegateResultHandlerHSMGetChallengeNative(global::tResultFlag enResultFlag, byte* pubChallenge, UInt32 udwChallengeLength, CPort* pPort, void* pTag);
        /// <summary>
        /// Random data uses the same pointer-and-length to byte[] shape as the other data-returning
        /// results in this group.
        /// </summary>
        public delegate void tDelegateResultHandlerHSMGetRandomData(CRRU4 pRRU4, tResultFlag enResultFlag, byte[] rgubRandomData);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        unsafe private delegate void tDelegateResultHandlerHSMGetRandomDataNative(global::tResultFlag enResultFlag, byte* pubRandomData, UInt32 udwRandomDataLength, CPort* pPort, void* pTag);
        /// <summary>
        /// Key and certificate setters in this group report only a tResultFlag, with no echo of
        /// what was set.
        /// </summary>
        public delegate void tDelegateResultHandlerHSMSetAESKey(CRRU4 pRRU4, tResultFlag enResultFlag);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        unsafe private delegate void tDelegateResultHandlerHSMSetAESKeyNative(global::tResultFlag enResultFlag, CPort* pPort, void* pTag);
        public delegate void tDelegateResultHandlerHSMSetPublicCertificate(CRRU4 pRRU4, tResultFlag enResultFlag);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        unsafe private delegate void tDelegateResultHandlerHSMSetPublicCertificateNative(global::tResultFlag enResultFlag, CPort* pPort, void* pTag);
        public delegate void tDelegateResultHandlerHSMSetWrappingKey(CRRU4 pRRU4, tResultFlag enResultFlag);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        unsafe private delegate void tDelegateResultHandlerHSMSetWrappingKeyNative(global::tResultFlag enResultFlag, CPort* pPort, void* pTag);
        /// <summary>
        /// Carries only the tInternalError value with the reader instance and no result flag.
        /// </summary>
        public delegate void tDelegateResultHandlerInternalError(CRRU4 pRRU4, tInternalError enInternalError);
        /// <summary>
        /// Pairs a UInt16 client id with a data block, so a handler can route data per client. The
        /// native byte* and UInt32 length become rgubData.
        /// </summary>
        public delegate void tDelegateResultHandlerKBRPTInterProcComm(CRRU4 pRRU4, tResultFlag enResultFlag, UInt16 uwClientId, byte[] rgubData);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        unsafe private delegate void tDelegateResultHandlerKBRPTInterProcCommNative(global::tResultFlag enResultFlag, UInt16 uwClientId, byte* pubData, UInt32 udwDataLength, CPort* pPort, void* pTag);
        /// <summary>
        /// Reports, for one port, a UInt16 antenna id and a byte antenna count (0 to 255) together
        /// with the result flag.
        /// </summary>
        public delegate void tDelegateResultHandlerKRAIGetPortInfo(CRRU4 pRRU4, tResultFlag enResultFlag, byte ubPort, UInt16 uwAntennaId, byte ubAntennaCount);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        unsafe private delegate void tDelegateResultHandlerKRAIGetPortInfoNative(global::tResultFlag enResultFlag, byte ubPort, UInt16 uwAntennaId, byte ubAntennaCount, CPort* pPort, void* pTag);
        /// <summary>
        /// Mirrors the reader's own version result but adds a leading result flag, in both shapes.
        /// </summary>
        public delegate void tDelegateResultHandlerKRAIGetSwVersion(CRRU4 pRRU4, tResultFlag enResultFlag, UInt16 uwMajor, UInt16 uwMinor, UInt16 uwPatch, UInt32 udwBuild);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        unsafe private delegate void tDelegateResultHandlerKRAIGetSwVersionNative(global::tResultFlag enResultFlag, UInt16 uwMajor, UInt16 uwMinor, UInt16 uwPatch, UInt32 udwBuild, CPort* pPort, void* pTag);
        /// <summary>
        /// Reports which port the initialization result refers to alongside the flag.
        /// </summary>
        public delegate void tDelegateResultHandlerKRAIInitializePort(CRRU4 pRRU4, tResultFlag enResultFlag, byte ubPort);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        unsafe private delegate void tDelegateResultHandlerKRAIInitializePortNative(global::tResultFlag enResultFlag, byte ubPort, CPort* pPort, void* pTag);
        /// <summary>
        /// Identifies the LED by port and LED number, both bytes, so up to 256 values each.
        /// </summary>
        public delegate void tDelegateResultHandlerKRAISetLED(CRRU4 pRRU4, tResultFlag enResultFlag, byte ubPort, byte ubLEDNumber);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        unsafe private delegate void tDelegateResultHandlerKRAISetLEDNative(global::tResultFlag enResultFlag, byte ubPort, byte ubLEDNumber, CPort* pPort, void* pTag);
        /// <summary>
        /// Reports only the result flag.
        /// </summary>
        public delegate void tDelegateResultHandlerLoadFactoryDefaults(CRRU4 pRRU4, tResultFlag enResultFlag);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        unsafe private delegate void tDelegateResultHandlerLoadFactoryDefaultsNative(global::tResultFlag enResultFlag, CPort* pPort, void* pTag);
        /// <summary>
        /// The measurement result carries a single float and no result flag, as do the transmit
        /// power and VSWR results below.
        /// </summary>
        public delegate void tDelegateResultHandlerMeasureRxPower(CRRU4 pRRU4, float fRxPower);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        unsafe private delegate void tDelegateResultHandlerMeasureRxPowerNative(float fRxPower, CPort* pPort, void* pTag);
        public delegate void tDelegateResultHandlerMeasureTxPower(CRRU4 pRRU4, float fTxPower);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        unsafe private delegate void tDelegateResultHandlerMeasureTxPowerNative(float fTxPower, CPort* pPort, void* pTag);
        public delegate void tDelegateResultHandlerMeasureVSWR(CRRU4 pRRU4, float fVSWR);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        unsafe private delegate void tDelegateResultHandlerMeasureVSWRNative(float fVSWR, CPort* pPort, void* pTag);
        /// <summary>
        /// A message carries a UInt32 timestamp, a raw byte message type, and two enums. The byte
        /// type is not mapped to an enum in either shape, so any value from 0 to 255 can arrive.
        /// </summary>
        public delegate void tDelegateResultHandlerMessage(CRRU4 pRRU4, UInt32 udwTimestamp, byte ubMessageType, tErrorMessageId enErrorMessageId, tComingGoingFlag enComingGoingFlag);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        unsafe private delegate void tDelegateResultHandlerMessageNative(UInt32 udwTimestamp, byte ubMessageType, global::tErrorMessageId enErrorMessageId, global::tComingGoingFlag enComingGoingFlag, CPort* pPort, void* pTag);
        /// <summary>
        /// The native forms pass the extended result as a raw byte, and the public forms present it
        /// as tExtendedResultFlagMask beside a tEPCListEntry array.
        /// </summary>
        public delegate void tDelegateResultHandlerOpenNoninventoriedTag(CRRU4 pRRU4, tResultFlag enResultFlag, tExtendedResultFlagMask enExtendedResultFlag, tEPCListEntry[] rgstEPCList);
        public delegate void tDelegateResultHandlerOpenNoninventoriedTagAndSJ5511AuthenticateOBU(CRRU4 pRRU4, tResultFlag enResultFlag, tExtendedResultFlagMask enExtendedResultFlag, tEPCListEntry[] rgstEPCList);
        /// <summary>
        /// The same parameter shape as the plain open result. The two are separate types, so one
        /// cannot be passed where the other is expected.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        unsafe private delegate void tDelegateResultHandlerOpenNoninventoriedTagAndSJ5511AuthenticateOBUNative(global::tResultFlag enResultFlag, byte ubExtendedResultFlag, stEPCListEntry* pstEPCList, CPort* pPort, void* pTag);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        unsafe private delegate void tDelegateResultHandlerOpenNoninventoriedTagNative(global::tResultFlag enResultFlag, byte ubExtendedResultFlag, stEPCListEntry* pstEPCList, CPort* pPort, void* pTag);
        /// <summary>
        /// Shares the open-result shape: flag, extended flag byte, and an stEPCListEntry pointer
        /// with no count argument.
        /// </summary>
        public delegate void tDelegateResultHandlerOpenSpecificTag(CRRU4 pRRU4, tResultFlag enResultFlag, tExtendedResultFlagMask enExtendedResultFlag, tEPCListEntry[] rgstEPCList);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        unsafe private delegate void tDelegateResultHandlerOpenSpecificTagNative(global::tResultFlag enResultFlag, byte ubExtendedResultFlag, stEPCListEntry* pstEPCList, CPort* pPort, void* pTag);
        /// <summary>
        /// Carries only the CPort* and void* pTag pair that ends most native signatures here, with
        /// no result data at all.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        unsafe private delegate void tDelegateResultHandlerPortClosedNative(CPort* pPort, void* pTag);
        public delegate void tDelegateResultHandlerRandomModulationOnOff(CRRU4 pRRU4, tResultFlag enResultFlag);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        unsafe private delegate void tDelegateResultHandlerRandomModulationOnOffNative(global::tResultFlag enResultFlag, CPort* pPort, void* pTag);
        /// <summary>
        /// The native form names the id uwResultCommandId while the public form calls it
        /// uwCommandId. Only position matters for binding, so both name the same first value.
        /// </summary>
        public delegate void tDelegateResultHandlerReaderCustomCommand(CRRU4 pRRU4, UInt16 uwCommandId, byte[] rgubData);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        unsafe private delegate void tDelegateResultHandlerReaderCustomCommandNative(UInt16 uwResultCommandId, byte* pubData, UInt32 udwDataLength, CPort* pPort, void* pTag);
        public delegate void tDelegateResultHandlerRebootSystem(CRRU4 pRRU4, tResultFlag enResultFlag);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        unsafe private delegate void tDelegateResultHandlerRebootSystemNative(global::tResultFlag enResultFlag, CPort* pPort, void* pTag);
        public delegate void tDelegateResultHandlerSaveActiveParameterSet(CRRU4 pRRU4, tResultFlag enResultFlag);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        unsafe private delegate void tDelegateResultHandlerSaveActiveParameterSetNative(global::tResultFlag enResultFlag, CPort* pPort, void* pTag);
        public delegate void tDelegateResultHandlerSelectFrequencyAndSwitchCarrierOn(CRRU4 pRRU4, tResultFlag enResultFlag, UInt32 udwFrequency, UInt16 uwChannelTime);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        unsafe private delegate void tDelegateResultHandlerSelectFrequencyAndSwitchCarrierOnNative(global::tResultFlag enResultFlag, UInt32 udwFrequency, UInt16 uwChannelTime, CPort* pPort, void* pTag);
        /// <summary>
        /// This handler takes no CRRU4 and receives the result flag as a raw byte, not tResultFlag.
        /// Handlers for it cannot rely on a reader instance being available.
        /// </summary>
        public delegate void tDelegateResultHandlerSendFactoryDefaultBroadcast(byte ubResultFlag, byte[] rgubScrambledMAC, string sInfo);
        /// <summary>
        /// It is the only native shape here without the trailing CPort* and void* pTag. The MAC
        /// bytes arrive as a pointer with no count, and the info text as an SByte* C string.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        unsafe private delegate void tDelegateResultHandlerSendFactoryDefaultBroadcastNative(byte ubResultFlag, byte* pubScrambledMAC, SByte* pcInfo);
        public delegate void tDelegateResultHandlerSetASyncObservedListParameters(CRRU4 pRRU4, tResultFlag enResultFlag);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        unsafe private delegate void tDelegateResultHandlerSetASyncObservedListParametersNative(global::tResultFlag enResultFlag, CPort* pPort, void* pTag);
        public delegate void tDelegateResultHandlerSetActiveParameterSet(CRRU4 pRRU4, tResultFlag enResultFlag);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        unsafe private delegate void tDelegateResultHandlerSetActiveParameterSetNative(global::tResultFlag enResultFlag, CPort* pPort, void* pTag);
        /// <summary>
        /// Reports only a result flag, as does the SetAntennaMode result after it.
        /// </summary>
        public delegate void tDelegateResultHandlerSetAntenna(CRRU4 pRRU4, tResultFlag enResultFlag);
        public delegate void tDelegateResultHandlerSetAntennaMode(CRRU4 pRRU4, tResultFlag enResultFlag);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        unsafe private delegate void tDelegateResultHandlerSetAntennaModeNative(global::tResultFlag enResultFlag, CPort* pPort, void* pTag);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        unsafe private delegate void tDelegateResultHandlerSetAntennaNative(global::tResultFlag enResultFlag, CPort* pPort, void* pTag);
        /// <summary>
        /// This setter echoes the port number, letting one handler tell apart results for several
        /// ports, as the ERP power and ETSI channel list results below also do.
        /// </summary>
        public delegate void tDelegateResultHandlerSetCableLossAndAntennaGain(CRRU4 pRRU4, tResultFlag enResultFlag, byte ubPort);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        unsafe private delegate void tDelegateResultHandlerSetCableLossAndAntennaGainNative(global::tResultFlag enResultFlag, byte ubPort, CPort* pPort, void* pTag);
        public delegate void tDelegateResultHandlerSetCarrierFollowUpTime(CRRU4 pRRU4, tResultFlag enResultFlag);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        unsafe private delegate void tDelegateResultHandlerSetCarrierFollowUpTimeNative(global::tResultFlag enResultFlag, CPort* pPort, void* pTag);
        public delegate void tDelegateResultHandlerSetCommunicationStandard(CRRU4 pRRU4, tResultFlag enResultFlag);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        unsafe private delegate void tDelegateResultHandlerSetCommunicationStandardNative(global::tResultFlag enResultFlag, CPort* pPort, void* pTag);
        public delegate void tDelegateResultHandlerSetConfigPassword(CRRU4 pRRU4, tResultFlag enResultFlag);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        unsafe private delegate void tDelegateResultHandlerSetConfigPasswordNative(global::tResultFlag enResultFlag, CPort* pPort, void* pTag);
        public delegate void tDelegateResultHandlerSetDefaultParameterSet(CRRU4 pRRU4, tResultFlag enResultFlag);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        unsafe private delegate void tDelegateResultHandlerSetDefaultParameterSetNative(global::tResultFlag enResultFlag, CPort* pPort, void* pTag);
        public delegate void tDelegateResultHandlerSetERPPower(CRRU4 pRRU4, tResultFlag enResultFlag, byte ubPort);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        unsafe private delegate void tDelegateResultHandlerSetERPPowerNative(global::tResultFlag enResultFlag, byte ubPort, CPort* pPort, void* pTag);
        public delegate void tDelegateResultHandlerSetETSIPortChannelList(CRRU4 pRRU4, tResultFlag enResultFlag, byte ubPort);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        unsafe private delegate void tDelegateResultHandlerSetETSIPortChannelListNative(global::tResultFlag enResultFlag, byte ubPort, CPort* pPort, void* pTag);
        public delegate void tDelegateResultHandlerSetETSIPortChannelSwitchingMode(CRRU4 pRRU4, tResultFlag enResultFlag);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        unsafe private delegate void tDelegateResultHandlerSetETSIPortChannelSwitchingModeNative(global::tResultFlag enResultFlag, CPort* pPort, void* pTag);
        public delegate void tDelegateResultHandlerSetExtendedResultFlag(CRRU4 pRRU4, tResultFlag enResultFlag);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        unsafe private delegate void tDelegateResultHandlerSetExtendedResultFlagNative(global::tResultFlag enResultFlag, CPort* pPort, void* pTag);
        public delegate void tDelegateResultHandlerSetFrequency(CRRU4 pRRU4, tResultFlag enResultFlag);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        unsafe private delegate void tDelegateResultHandlerSetFrequencyNative(global::tResultFlag enResultFlag, CPort* pPort, void* pTag);
        /// <summary>
        /// The IO card setters echo the card number beside the flag, matching the card-number field
        /// of the IO card getters.
        /// </summary>
        public delegate void tDelegateResultHandlerSetIOCardHwConfig(CRRU4 pRRU4, tResultFlag enResultFlag, byte ubIOCard);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        unsafe private delegate void tDelegateResultHandlerSetIOCardHwConfigNative(global::tResultFlag enResultFlag, byte ubIOCard, CPort* pPort, void* pTag);
        public delegate void tDelegateResultHandlerSetIOCardProtocolConfig(CRRU4 pRRU4, tResultFlag enResultFlag, byte ubIOCard);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        unsafe private delegate void tDelegateResultHandlerSetIOCardProtocolConfigNative(global::tResultFlag enResultFlag, byte ubIOCard, CPort* pPort, void* pTag);
        public delegate void tDelegateResultHandlerSetInitialQ(CRRU4 pRRU4, tResultFlag enResultFlag);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        unsafe private delegate void tDelegateResultHandlerSetInitialQNative(global::tResultFlag enResultFlag, CPort* pPort, void* pTag);
        /// <summary>
        /// The three Sync write natives here share one shape: result flag, extended flag byte (Byte
        /// and byte are the same type), and an stEPCListEntry pointer.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        unsafe private delegate void tDelegateResultHandlerSyncWriteDataSpecificNative(global::tResultFlag enResultFlag, Byte ubExtendedResultFlag, stEPCListEntry* pstEPCList, CPort* pPort, void* pTag);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        unsafe private delegate void tDelegateResultHandlerSyncWriteMaskedDataAnyNative(global::tResultFlag enResultFlag, Byte ubExtendedResultFlag, stEPCListEntry* pstEPCList, CPort* pPort, void* pTag);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        unsafe private delegate void tDelegateResultHandlerSyncWriteMaskedDataSpecificNative(global::tResultFlag enResultFlag, Byte ubExtendedResultFlag, stEPCListEntry* pstEPCList, CPort* pPort, void* pTag);
        /// <summary>
        /// The public sync-write results convert the extended byte to tExtendedResultFlagMask and
        /// the EPC pointer to a tEPCListEntry array, as the open results do.
        /// </summary>
        public delegate void tDelegateResultHandlerSyncWriteEPCSpecific(CRRU4 pRRU4, tResultFlag enResultFlag, tExtendedResultFlagMask enExtendedResultFlag, tEPCListEntry[] rgstEPCList);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        unsafe private delegate void tDelegateResultHandlerSyncWriteEPCSpecificNative(global::tResultFlag enResultFlag, Byte ubExtendedResultFlag, stEPCListEntry* pstEPCList, CPort* pPort, void* pTag);
        public delegate void tDelegateResultHandlerSyncWriteEPCToSingleTag(CRRU4 pRRU4, tResultFlag enResultFlag, tExtendedResultFlagMask enExtendedResultFlag, tEPCListEntry[] rgstEPCList);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        unsafe private delegate void tDelegateResultHandlerSyncWriteEPCToSingleTagNative(global::tResultFlag enResultFlag, Byte ubExtendedResultFlag, stEPCListEntry* pstEPCList, CPort* pPort, void* pTag);
        public delegate void tDelegateResultHandlerTxGen2CommandSelect(CRRU4 pRRU4, tResultFlag enResultFlag);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        unsafe private delegate void tDelegateResultHandlerTxGen2CommandSelectNative(global::tResultFlag enResultFlag, CPort* pPort, void* pTag);
        /// <summary>
        /// The native form passes PC and EPC each as a Byte word count with a UInt16 pointer, so
        /// each holds at most 255 words. The public form gives PC as UInt16[] and EPC as a CEPC
        /// object.
        /// </summary>
        public delegate void tDelegateResultHandlerTxGen2CommandACK(CRRU4 pRRU4, tResultFlag enResultFlag, UInt16[] rguwPC, CEPC pEPC);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        unsafe private delegate void tDelegateResultHandlerTxGen2CommandACKNative(global::tResultFlag enResultFlag, Byte ubPCWordLength, UInt16* puwPC, Byte ubEPCWordLength, UInt16* puwEPC, CPort* pPort, void* pTag);
        public delegate void tDelegateResultHandlerTxGen2CommandNAK(CRRU4 pRRU4, tResultFlag enResultFlag);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        unsafe private delegate void tDelegateResultHandlerTxGen2CommandNAKNative(global::tResultFlag enResultFlag, CPort* pPort, void* pTag);
        /// <summary>
        /// The reply value uwRN is a UInt16, as are the Query, QueryAdjust and QueryRep results
        /// below.
        /// </summary>
        public delegate void tDelegateResultHandlerTxGen2CommandReqRN(CRRU4 pRRU4, tResultFlag enResultFlag, UInt16 uwRN);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        unsafe private delegate void tDelegateResultHandlerTxGen2CommandReqRNNative(global::tResultFlag enResultFlag, UInt16 uwRN, CPort* pPort, void* pTag);
        public delegate void tDelegateResultHandlerTxGen2CommandAccess(CRRU4 pRRU4, tResultFlag enResultFlag, UInt16 uwHandle);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        unsafe private delegate void tDelegateResultHandlerTxGen2CommandAccessNative(global::tResultFlag enResultFlag, UInt16 uwHandle, CPort* pPort, void* pTag);
        /// <summary>
        /// ubWordCount in the native form is a byte, so a read returns at most 255 UInt16 words,
        /// which is 510 bytes. The public rguwData array length replaces that count.
        /// </summary>
        public delegate void tDelegateResultHandlerTxGen2CommandRead(CRRU4 pRRU4, tResultFlag enResultFlag, tTagErrorCode enTagErrorCode, UInt16 uwHandle, UInt16[] rguwData);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        unsafe private delegate void tDelegateResultHandlerTxGen2CommandReadNative(global::tResultFlag enResultFlag, global::tTagErrorCode enTagErrorCode, UInt16 uwHandle, Byte ubWordCount, UInt16* puwData, CPort* pPort, void* pTag);
        /// <summary>
        /// The Write, Kill, Lock, BlockWrite and BlockErase natives share one shape: flag, tag
        /// error code and UInt16 handle, with no returned data.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        unsafe private delegate void tDelegateResultHandlerTxGen2CommandWriteNative(global::tResultFlag enResultFlag, global::tTagErrorCode enTagErrorCode, UInt16 uwHandle, CPort* pPort, void* pTag);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        unsafe private delegate void tDelegateResultHandlerTxGen2CommandKillNative(global::tResultFlag enResultFlag, global::tTagErrorCode enTagErrorCode, UInt16 uwHandle, CPort* pPort, void* pTag);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        unsafe private delegate void tDelegateResultHandlerTxGen2CommandLockNative(global::tResultFlag enResultFlag, global::tTagErrorCode enTagErrorCode, UInt16 uwHandle, CPort* pPort, void* pTag);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        unsafe private delegate void tDelegateResultHandlerTxGen2CommandBlockWriteNative(global::tResultFlag enResultFlag, global::tTagErrorCode enTagErrorCode, UInt16 uwHandle, CPort* pPort, void* pTag);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        unsafe private delegate void tDelegateResultHandlerTxGen2CommandBlockEraseNative(global::tResultFlag enResultFlag, global::tTagErrorCode enTagErrorCode, UInt16 uwHandle, CPort* pPort, void* pTag);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        unsafe private delegate void tDelegateResultHandlerTxGen2CommandQueryNative(global::tResultFlag enResultFlag, UInt16 uwRN, CPort* pPort, void* pTag);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        unsafe private delegate void tDelegateResultHandlerTxGen2CommandQueryAdjustNative(global::tResultFlag enResultFlag, UInt16 uwRN, CPort* pPort, void* pTag);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        unsafe private delegate void tDelegateResultHandlerTxGen2CommandQueryRepNative(global::tResultFlag enResultFlag, UInt16 uwRN, CPort* pPort, void* pTag);
        /// <summary>
        /// Unlike the other data results, the length comes before the pointer and is a UInt16, so a
        /// reply spans at most 65,535 bytes. Swapping the two would misbind under Cdecl.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        unsafe private delegate void tDelegateResultHandlerTxGen2CommandAuthenticateNative(global::tResultFlag enResultFlag, global::tTagErrorCode enTagErrorCode, UInt16 uwDataLength, Byte* pubData, CPort* pPort, void* pTag);
        /// <summary>
        /// Here the pointer comes first and the count is a UInt32, the same order as the reader
        /// custom command result.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        unsafe private delegate void tDelegateResultHandlerTxGen2CommandCustomCommandNative(global::tResultFlag enResultFlag, Byte* pubData, UInt32 udwDataLength, CPort* pPort, void* pTag);
        /// <summary>
        /// MarshalAs(UnmanagedType.U1) marshals bTC as a single byte, where 0 means false and any
        /// other value means true. Without it, a bool delegate parameter defaults to a 4-byte Win32
        /// BOOL and the stack offsets of the following arguments would shift. The ciphertext
        /// pointer comes with no length parameter.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        unsafe private delegate void tDelegateResultHandlerTxSJ5511AuthenticateOBUNative(global::tResultFlag enResultFlag, global::tTagErrorCode enTagErrorCode, [MarshalAs(UnmanagedType.U1)] bool bTC, Byte* pubCiphertext, CPort* pPort, void* pTag);
    } /* class CRRU4 */
}
