/*
 * Holds the state of one reader connection as plain fields: a raw pointer to a native CPort,
 * synchronization objects for opening, closing and Ethernet auto-discovery, two volatile deletion
 * flags, and a long run of delegate fields. Most delegate fields come in pairs, a
 * tDelegateResultHandlerX field and a tDelegateResultHandlerXNative field, and a few stand alone.
 * Only the static lock object and the two flags have initializers. Every pointer therefore starts
 * as null, and so does every delegate, semaphore and event until something assigns it. The static
 * fields are shared by every CRRU4 instance: the search pointer, its lock object, and the four
 * FoundReaderIP and SendFactoryDefaultBroadcast delegates. Everything else belongs to one instance
 * and lives only as long as that instance is reachable.
 */
using System;
using System.Threading;

namespace RRU4DotNet
{
    public partial class CRRU4 : IDisposable
    {
        /// <summary>
        /// Raw pointer to a native CPort object, and invisible to the garbage collector. The GC
        /// neither moves nor frees what it points to, so that object's lifetime depends entirely on
        /// explicit code. C# only allows pointers to unmanaged types, so CPort cannot hold managed
        /// references. The field starts as null, and every dereference needs an unsafe context and
        /// a non-null value.
        /// </summary>
        unsafe CPort* m_pPort;
        /// <summary>
        /// Static, so one native CSearchReaderIP pointer serves every CRRU4 instance in the process
        /// (per AppDomain on .NET Framework). An assignment made through any instance replaces it
        /// for all the others. Like m_pPort, it is untracked by the garbage collector and starts as
        /// null.
        /// </summary>
        static unsafe CSearchReaderIP* m_pSearchReaderIP;
        /// <summary>
        /// The static initializer creates this object once, and readonly means it can never be
        /// replaced. Every instance that locks on it therefore contends for the same monitor. A
        /// lock taken on it blocks all CRRU4 objects at once, not just the current one. It sits
        /// beside the static m_pSearchReaderIP, the other class-wide piece of state.
        /// </summary>
        static readonly Object m_csSearchReaderIP = new Object();

        /// <summary>
        /// This is a kernel-backed Semaphore, not a SemaphoreSlim. Unlike a Monitor lock it has no
        /// owning thread, so Release may come from a different thread than the one that called
        /// WaitOne. Releasing beyond its maximum count throws SemaphoreFullException. The field is
        /// null until constructed. As a WaitHandle, the object holds an OS handle that stays open
        /// until Dispose or Close is called.
        /// </summary>
        System.Threading.Semaphore m_semOpenAndClose;

        /// <summary>
        /// An array of manual-reset events. Once Set, an event stays signaled for every waiter
        /// until Reset is called. An AutoResetEvent, by contrast, releases one waiter and clears
        /// itself. WaitHandle.WaitAll and WaitAny accept at most 64 handles, so an array passed to
        /// them as a whole cannot be longer than that. The array and each of its elements start as
        /// null.
        /// </summary>
        System.Threading.ManualResetEvent[] m_rgmreEthernetAutoDiscover;

        /// <summary>
        /// Two more manual-reset events, declared on one line; one is named for the Gen2 part of
        /// Ethernet auto-discovery and the other for the whole run. Because they are manual-reset,
        /// a thread that starts waiting after Set has already been called returns at once. The
        /// event blocks waiters again only after Reset.
        /// </summary>
        System.Threading.ManualResetEvent m_mreEthernetAutoDiscoverGen2Done, m_mreEthernetAutoDiscoverDone;

        /// <summary>
        /// With volatile, every read fetches the current value and every write is published at
        /// once. A flag set on one thread is therefore seen by another thread that polls it without
        /// taking a lock. volatile gives no atomic test-and-set, though: two threads that each read
        /// false and then write true will both proceed.
        /// </summary>
        volatile bool m_bDeleteGen2 = false;
        /// <summary>
        /// The Gen3 twin of m_bDeleteGen2, with the same volatile visibility rule. The explicit
        /// false initializer matches the default value a bool field gets anyway, so both flags
        /// start cleared for each new instance.
        /// </summary>
        volatile bool m_bDeleteGen3 = false;

        /// <summary>
        /// From here on the fields hold delegate instances, nearly all in pairs: a
        /// tDelegateResultHandlerX field beside a tDelegateResultHandlerXNative field of a separate
        /// delegate type. A native function pointer produced by marshaling a delegate does not keep
        /// that delegate alive. Only a managed reference, such as this field, stops the garbage
        /// collector from reclaiming it. An instance field does so only while its CRRU4 object is
        /// itself reachable.
        /// </summary>
        tDelegateResultHandlerGetMode m_pResultHandlerGetMode;
        /// <summary>
        /// All delegate fields start as null. Invoking a null delegate directly throws
        /// NullReferenceException, while the ?.Invoke form skips the call.
        /// </summary>
        tDelegateResultHandlerGetModeNative m_pResultHandlerGetModeNative;
        /// <summary>
        /// The GetMode answer handler of the Ethernet auto-discovery probe; the field keeps the
        /// delegate alive while the driver may call it.
        /// </summary>
        tDelegateResultHandlerGetModeNative m_pResultHandlerGetModeNativeProtCheck;
        /// <summary>
        /// The SetMode pair mirrors the GetMode pair above. Assigning to either field with =
        /// replaces the previous delegate outright. Using += on a delegate field combines the
        /// delegates into a multicast delegate, just as it does for an event.
        /// </summary>
        tDelegateResultHandlerSetMode m_pResultHandlerSetMode;
        tDelegateResultHandlerSetModeNative m_pResultHandlerSetModeNative;
        /// <summary>
        /// Four fields cover the communication standard: Get and Set, each with a managed type and
        /// a Native type. Most of the setting pairs that follow repeat the same four-field shape,
        /// including ERP power, carrier follow-up time, antenna mode and cable loss.
        /// </summary>
        tDelegateResultHandlerGetCommunicationStandard m_pResultHandlerGetCommunicationStandard;
        tDelegateResultHandlerGetCommunicationStandardNative m_pResultHandlerGetCommunicationStandardNative;
        tDelegateResultHandlerSetCommunicationStandard m_pResultHandlerSetCommunicationStandard;
        tDelegateResultHandlerSetCommunicationStandardNative m_pResultHandlerSetCommunicationStandardNative;
        /// <summary>
        /// GetPortPower has a managed field only; there is no
        /// tDelegateResultHandlerGetPortPowerNative partner. GetERPPower on the next lines, by
        /// contrast, has both.
        /// </summary>
        tDelegateResultHandlerGetPortPower m_pResultHandlerGetPortPower;
        tDelegateResultHandlerGetERPPower m_pResultHandlerGetERPPower;
        tDelegateResultHandlerGetERPPowerNative m_pResultHandlerGetERPPowerNative;
        /// <summary>
        /// SetPortPower likewise has no Native field. Of the two power settings, only the ERP
        /// variants carry the full managed-plus-Native pair.
        /// </summary>
        tDelegateResultHandlerSetPortPower m_pResultHandlerSetPortPower;
        tDelegateResultHandlerSetERPPower m_pResultHandlerSetERPPower;
        tDelegateResultHandlerSetERPPowerNative m_pResultHandlerSetERPPowerNative;
        /// <summary>
        /// Carrier follow-up time uses the standard four-field shape: a Get pair and a Set pair.
        /// </summary>
        tDelegateResultHandlerGetCarrierFollowUpTime m_pResultHandlerGetCarrierFollowUpTime;
        tDelegateResultHandlerGetCarrierFollowUpTimeNative m_pResultHandlerGetCarrierFollowUpTimeNative;
        tDelegateResultHandlerSetCarrierFollowUpTime m_pResultHandlerSetCarrierFollowUpTime;
        tDelegateResultHandlerSetCarrierFollowUpTimeNative m_pResultHandlerSetCarrierFollowUpTimeNative;
        /// <summary>
        /// Antenna mode uses the same four fields. It is a separate setting from the antenna
        /// selection fields declared further down, which use a Get list and a singular Set.
        /// </summary>
        tDelegateResultHandlerGetAntennaMode m_pResultHandlerGetAntennaMode;
        tDelegateResultHandlerGetAntennaModeNative m_pResultHandlerGetAntennaModeNative;
        tDelegateResultHandlerSetAntennaMode m_pResultHandlerSetAntennaMode;
        tDelegateResultHandlerSetAntennaModeNative m_pResultHandlerSetAntennaModeNative;
        /// <summary>
        /// The port multiplex sequence and the exposure time share one Get pair and one Set pair,
        /// rather than separate fields for each value.
        /// </summary>
        tDelegateResultHandlerGetPortMultiplexSequenceAndExposureTime m_pResultHandlerGetPortMultiplexSequenceAndExposureTime;
        tDelegateResultHandlerGetPortMultiplexSequenceAndExposureTimeNative m_pResultHandlerGetPortMultiplexSequenceAndExposureTimeNative;
        tDelegateResultHandlerSetPortMultiplexSequenceAndExposureTime m_pResultHandlerSetPortMultiplexSequenceAndExposureTime;
        tDelegateResultHandlerSetPortMultiplexSequenceAndExposureTimeNative m_pResultHandlerSetPortMultiplexSequenceAndExposureTimeNative;
        /// <summary>
        /// Cable loss and antenna gain likewise share one Get pair and one Set pair, rather than
        /// one set of fields per value.
        /// </summary>
        tDelegateResultHandlerGetCableLossAndAntennaGain m_pResultHandlerGetCableLossAndAntennaGain;
        tDelegateResultHandlerGetCableLossAndAntennaGainNative m_pResultHandlerGetCableLossAndAntennaGainNative;
        tDelegateResultHandlerSetCableLossAndAntennaGain m_pResultHandlerSetCableLossAndAntennaGain;
        tDelegateResultHandlerSetCableLossAndAntennaGainNative m_pResultHandlerSetCableLossAndAntennaGainNative;
        /// <summary>
        /// The ETSI-named settings take eight fields: port channel list and channel switching mode,
        /// each with Get and Set, and each of those with a managed and a Native type.
        /// </summary>
        tDelegateResultHandlerGetETSIPortChannelList m_pResultHandlerGetETSIPortChannelList;
        tDelegateResultHandlerGetETSIPortChannelListNative m_pResultHandlerGetETSIPortChannelListNative;
        tDelegateResultHandlerSetETSIPortChannelList m_pResultHandlerSetETSIPortChannelList;
        tDelegateResultHandlerSetETSIPortChannelListNative m_pResultHandlerSetETSIPortChannelListNative;
        tDelegateResultHandlerGetETSIPortChannelSwitchingMode m_pResultHandlerGetETSIPortChannelSwitchingMode;
        tDelegateResultHandlerGetETSIPortChannelSwitchingModeNative m_pResultHandlerGetETSIPortChannelSwitchingModeNative;
        tDelegateResultHandlerSetETSIPortChannelSwitchingMode m_pResultHandlerSetETSIPortChannelSwitchingMode;
        tDelegateResultHandlerSetETSIPortChannelSwitchingModeNative m_pResultHandlerSetETSIPortChannelSwitchingModeNative;
        /// <summary>
        /// Profiles have a list query plus a single-profile Get and Set, six fields in total. The
        /// list pair has no Set counterpart.
        /// </summary>
        tDelegateResultHandlerGetProfileList m_pResultHandlerGetProfileList;
        tDelegateResultHandlerGetProfileListNative m_pResultHandlerGetProfileListNative;
        tDelegateResultHandlerGetProfile m_pResultHandlerGetProfile;
        tDelegateResultHandlerGetProfileNative m_pResultHandlerGetProfileNative;
        tDelegateResultHandlerSetProfile m_pResultHandlerSetProfile;
        tDelegateResultHandlerSetProfileNative m_pResultHandlerSetProfileNative;
        /// <summary>
        /// Modulation type and the extended result flag each follow the standard Get/Set four-field
        /// shape.
        /// </summary>
        tDelegateResultHandlerGetModulationType m_pResultHandlerGetModulationType;
        tDelegateResultHandlerGetModulationTypeNative m_pResultHandlerGetModulationTypeNative;
        tDelegateResultHandlerSetModulationType m_pResultHandlerSetModulationType;
        tDelegateResultHandlerSetModulationTypeNative m_pResultHandlerSetModulationTypeNative;
        tDelegateResultHandlerGetExtendedResultFlag m_pResultHandlerGetExtendedResultFlag;
        tDelegateResultHandlerGetExtendedResultFlagNative m_pResultHandlerGetExtendedResultFlagNative;
        tDelegateResultHandlerSetExtendedResultFlag m_pResultHandlerSetExtendedResultFlag;
        tDelegateResultHandlerSetExtendedResultFlagNative m_pResultHandlerSetExtendedResultFlagNative;
        /// <summary>
        /// Error status has Get and Clear instead of Get and Set. The Clear fields are the only
        /// ones in the list with that verb.
        /// </summary>
        tDelegateResultHandlerGetErrorStatus m_pResultHandlerGetErrorStatus;
        tDelegateResultHandlerGetErrorStatusNative m_pResultHandlerGetErrorStatusNative;
        tDelegateResultHandlerClearErrorStatus m_pResultHandlerClearErrorStatus;
        tDelegateResultHandlerClearErrorStatusNative m_pResultHandlerClearErrorStatusNative;
        /// <summary>
        /// The parameter-set fields split into the default set (Get/Set), the active set (Get/Set)
        /// and a Save for the active set, ten fields in all. No Save exists for the default set.
        /// </summary>
        tDelegateResultHandlerGetDefaultParameterSet m_pResultHandlerGetDefaultParameterSet;
        tDelegateResultHandlerGetDefaultParameterSetNative m_pResultHandlerGetDefaultParameterSetNative;
        tDelegateResultHandlerSetDefaultParameterSet m_pResultHandlerSetDefaultParameterSet;
        tDelegateResultHandlerSetDefaultParameterSetNative m_pResultHandlerSetDefaultParameterSetNative;
        tDelegateResultHandlerGetActiveParameterSet m_pResultHandlerGetActiveParameterSet;
        tDelegateResultHandlerGetActiveParameterSetNative m_pResultHandlerGetActiveParameterSetNative;
        tDelegateResultHandlerSetActiveParameterSet m_pResultHandlerSetActiveParameterSet;
        tDelegateResultHandlerSetActiveParameterSetNative m_pResultHandlerSetActiveParameterSetNative;
        tDelegateResultHandlerSaveActiveParameterSet m_pResultHandlerSaveActiveParameterSet;
        tDelegateResultHandlerSaveActiveParameterSetNative m_pResultHandlerSaveActiveParameterSetNative;
        /// <summary>
        /// Parameters addressed by a configuration id have their own Get/Set pairs, separate from
        /// the individually named settings around them.
        /// </summary>
        tDelegateResultHandlerGetParameterByConfigId m_pResultHandlerGetParameterByConfigId;
        tDelegateResultHandlerGetParameterByConfigIdNative m_pResultHandlerGetParameterByConfigIdNative;
        tDelegateResultHandlerSetParameterByConfigId m_pResultHandlerSetParameterByConfigId;
        tDelegateResultHandlerSetParameterByConfigIdNative m_pResultHandlerSetParameterByConfigIdNative;
        /// <summary>
        /// I/O card configuration has eight fields: hardware config and protocol config, each with
        /// Get and Set.
        /// </summary>
        tDelegateResultHandlerGetIOCardHwConfig m_pResultHandlerGetIOCardHwConfig;
        tDelegateResultHandlerGetIOCardHwConfigNative m_pResultHandlerGetIOCardHwConfigNative;
        tDelegateResultHandlerSetIOCardHwConfig m_pResultHandlerSetIOCardHwConfig;
        tDelegateResultHandlerSetIOCardHwConfigNative m_pResultHandlerSetIOCardHwConfigNative;
        tDelegateResultHandlerGetIOCardProtocolConfig m_pResultHandlerGetIOCardProtocolConfig;
        tDelegateResultHandlerGetIOCardProtocolConfigNative m_pResultHandlerGetIOCardProtocolConfigNative;
        tDelegateResultHandlerSetIOCardProtocolConfig m_pResultHandlerSetIOCardProtocolConfig;
        tDelegateResultHandlerSetIOCardProtocolConfigNative m_pResultHandlerSetIOCardProtocolConfigNative;
        /// <summary>
        /// Time has both a Get and a Set pair, unlike the read-only values that follow.
        /// </summary>
        tDelegateResultHandlerGetTime m_pResultHandlerGetTime;
        tDelegateResultHandlerGetTimeNative m_pResultHandlerGetTimeNative;
        tDelegateResultHandlerSetTime m_pResultHandlerSetTime;
        tDelegateResultHandlerSetTimeNative m_pResultHandlerSetTimeNative;
        /// <summary>
        /// Temperature, software version, extended software version and hardware version are
        /// read-only here: each has a Get pair and no Set field.
        /// </summary>
        tDelegateResultHandlerGetTemperature m_pResultHandlerGetTemperature;
        tDelegateResultHandlerGetTemperatureNative m_pResultHandlerGetTemperatureNative;
        tDelegateResultHandlerGetSwVersion m_pResultHandlerGetSwVersion;
        tDelegateResultHandlerGetSwVersionNative m_pResultHandlerGetSwVersionNative;
        tDelegateResultHandlerGetSwVersionEx m_pResultHandlerGetSwVersionEx;
        tDelegateResultHandlerGetSwVersionExNative m_pResultHandlerGetSwVersionExNative;
        tDelegateResultHandlerGetHwVersion m_pResultHandlerGetHwVersion;
        tDelegateResultHandlerGetHwVersionNative m_pResultHandlerGetHwVersionNative;
        /// <summary>
        /// The license key has both Get and Set pairs, while the I/O card extended info on the
        /// following lines has only a Get pair.
        /// </summary>
        tDelegateResultHandlerGetLicenseKey m_pResultHandlerGetLicenseKey;
        tDelegateResultHandlerGetLicenseKeyNative m_pResultHandlerGetLicenseKeyNative;
        tDelegateResultHandlerSetLicenseKey m_pResultHandlerSetLicenseKey;
        tDelegateResultHandlerSetLicenseKeyNative m_pResultHandlerSetLicenseKeyNative;
        tDelegateResultHandlerGetIOCardExtendedInfo m_pResultHandlerGetIOCardExtendedInfo;
        tDelegateResultHandlerGetIOCardExtendedInfoNative m_pResultHandlerGetIOCardExtendedInfoNative;
        /// <summary>
        /// SetConfigPassword and EnterConfigPassword are separate pairs, and neither has a Get
        /// counterpart.
        /// </summary>
        tDelegateResultHandlerSetConfigPassword m_pResultHandlerSetConfigPassword;
        tDelegateResultHandlerSetConfigPasswordNative m_pResultHandlerSetConfigPasswordNative;
        tDelegateResultHandlerEnterConfigPassword m_pResultHandlerEnterConfigPassword;
        tDelegateResultHandlerEnterConfigPasswordNative m_pResultHandlerEnterConfigPasswordNative;
        /// <summary>
        /// LoadFactoryDefaults is a single pair with no Get/Set split. Its broadcast counterpart,
        /// SendFactoryDefaultBroadcast, is declared static at the end of the list.
        /// </summary>
        tDelegateResultHandlerLoadFactoryDefaults m_pResultHandlerLoadFactoryDefaults;
        tDelegateResultHandlerLoadFactoryDefaultsNative m_pResultHandlerLoadFactoryDefaultsNative;
        /// <summary>
        /// Firmware update is split into three operations, Prepare, TransmitData and Flash, each
        /// with its own pair. The field declarations themselves impose no order between them.
        /// </summary>
        tDelegateResultHandlerFirmwareUpdatePrepare m_pResultHandlerFirmwareUpdatePrepare;
        tDelegateResultHandlerFirmwareUpdatePrepareNative m_pResultHandlerFirmwareUpdatePrepareNative;
        tDelegateResultHandlerFirmwareUpdateTransmitData m_pResultHandlerFirmwareUpdateTransmitData;
        tDelegateResultHandlerFirmwareUpdateTransmitDataNative m_pResultHandlerFirmwareUpdateTransmitDataNative;
        tDelegateResultHandlerFirmwareUpdateFlash m_pResultHandlerFirmwareUpdateFlash;
        tDelegateResultHandlerFirmwareUpdateFlashNative m_pResultHandlerFirmwareUpdateFlashNative;
        /// <summary>
        /// RebootSystem and ActivateBuzzer are single action pairs with no Get/Set split.
        /// </summary>
        tDelegateResultHandlerRebootSystem m_pResultHandlerRebootSystem;
        tDelegateResultHandlerRebootSystemNative m_pResultHandlerRebootSystemNative;
        tDelegateResultHandlerActivateBuzzer m_pResultHandlerActivateBuzzer;
        tDelegateResultHandlerActivateBuzzerNative m_pResultHandlerActivateBuzzerNative;
        /// <summary>
        /// Device serial number and device type number are read-only: each has a Get pair only.
        /// </summary>
        tDelegateResultHandlerGetDeviceSerialNumber m_pResultHandlerGetDeviceSerialNumber;
        tDelegateResultHandlerGetDeviceSerialNumberNative m_pResultHandlerGetDeviceSerialNumberNative;
        tDelegateResultHandlerGetDeviceTypeNumber m_pResultHandlerGetDeviceTypeNumber;
        tDelegateResultHandlerGetDeviceTypeNumberNative m_pResultHandlerGetDeviceTypeNumberNative;
        /// <summary>
        /// Session-and-target selection, the initial Q value and the maximum air-communication
        /// error count each follow the standard Get/Set four-field shape.
        /// </summary>
        tDelegateResultHandlerGetSelSessionAndTarget m_pResultHandlerGetSelSessionAndTarget;
        tDelegateResultHandlerGetSelSessionAndTargetNative m_pResultHandlerGetSelSessionAndTargetNative;
        tDelegateResultHandlerSetSelSessionAndTarget m_pResultHandlerSetSelSessionAndTarget;
        tDelegateResultHandlerSetSelSessionAndTargetNative m_pResultHandlerSetSelSessionAndTargetNative;
        tDelegateResultHandlerGetInitialQ m_pResultHandlerGetInitialQ;
        tDelegateResultHandlerGetInitialQNative m_pResultHandlerGetInitialQNative;
        tDelegateResultHandlerSetInitialQ m_pResultHandlerSetInitialQ;
        tDelegateResultHandlerSetInitialQNative m_pResultHandlerSetInitialQNative;
        tDelegateResultHandlerGetMaxAirCommErrorCount m_pResultHandlerGetMaxAirCommErrorCount;
        tDelegateResultHandlerGetMaxAirCommErrorCountNative m_pResultHandlerGetMaxAirCommErrorCountNative;
        tDelegateResultHandlerSetMaxAirCommErrorCount m_pResultHandlerSetMaxAirCommErrorCount;
        tDelegateResultHandlerSetMaxAirCommErrorCountNative m_pResultHandlerSetMaxAirCommErrorCountNative;
        /// <summary>
        /// Despite the ASync prefix, ASyncObservedListParameters is an ordinary Get/Set setting. It
        /// has no Sync/ASync split like the ASync operations further down.
        /// </summary>
        tDelegateResultHandlerGetASyncObservedListParameters m_pResultHandlerGetASyncObservedListParameters;
        tDelegateResultHandlerGetASyncObservedListParametersNative m_pResultHandlerGetASyncObservedListParametersNative;
        tDelegateResultHandlerSetASyncObservedListParameters m_pResultHandlerSetASyncObservedListParameters;
        tDelegateResultHandlerSetASyncObservedListParametersNative m_pResultHandlerSetASyncObservedListParametersNative;
        /// <summary>
        /// Select filter on/off and select filter data are separate Get/Set settings, eight fields
        /// together.
        /// </summary>
        tDelegateResultHandlerGetSelectFilterOnOff m_pResultHandlerGetSelectFilterOnOff;
        tDelegateResultHandlerGetSelectFilterOnOffNative m_pResultHandlerGetSelectFilterOnOffNative;
        tDelegateResultHandlerSetSelectFilterOnOff m_pResultHandlerSetSelectFilterOnOff;
        tDelegateResultHandlerSetSelectFilterOnOffNative m_pResultHandlerSetSelectFilterOnOffNative;
        tDelegateResultHandlerGetSelectFilterData m_pResultHandlerGetSelectFilterData;
        tDelegateResultHandlerGetSelectFilterDataNative m_pResultHandlerGetSelectFilterDataNative;
        tDelegateResultHandlerSetSelectFilterData m_pResultHandlerSetSelectFilterData;
        tDelegateResultHandlerSetSelectFilterDataNative m_pResultHandlerSetSelectFilterDataNative;
        /// <summary>
        /// These GPIO fields cover reading IO data, setting an output, and three actionlist
        /// operations: add, clear and assign input. GPIOGetActionlist and GPIOSetActionlist are
        /// declared much further down.
        /// </summary>
        tDelegateResultHandlerGPIOGetIOData m_pResultHandlerGPIOGetIOData;
        tDelegateResultHandlerGPIOGetIODataNative m_pResultHandlerGPIOGetIODataNative;
        tDelegateResultHandlerGPIOSetOutput m_pResultHandlerGPIOSetOutput;
        tDelegateResultHandlerGPIOSetOutputNative m_pResultHandlerGPIOSetOutputNative;
        tDelegateResultHandlerGPIOAddActionToActionlist m_pResultHandlerGPIOAddActionToActionlist;
        tDelegateResultHandlerGPIOAddActionToActionlistNative m_pResultHandlerGPIOAddActionToActionlistNative;
        tDelegateResultHandlerGPIOClearActionlist m_pResultHandlerGPIOClearActionlist;
        tDelegateResultHandlerGPIOClearActionlistNative m_pResultHandlerGPIOClearActionlistNative;
        tDelegateResultHandlerGPIOAssignInputToActionlist m_pResultHandlerGPIOAssignInputToActionlist;
        tDelegateResultHandlerGPIOAssignInputToActionlistNative m_pResultHandlerGPIOAssignInputToActionlistNative;
        /// <summary>
        /// The Sync-prefixed operations begin here. Most come as an Any variant and a Specific
        /// variant, each with a managed and a Native type, four fields per operation. Several break
        /// that pattern, for example GetEPCs and BulkGetEPCs, which carry neither suffix.
        /// </summary>
        tDelegateResultHandlerSyncGetEPCs m_pResultHandlerSyncGetEPCs;
        tDelegateResultHandlerSyncGetEPCsNative m_pResultHandlerSyncGetEPCsNative;
        tDelegateResultHandlerSyncBulkGetEPCs m_pResultHandlerSyncBulkGetEPCs;
        tDelegateResultHandlerSyncBulkGetEPCsNative m_pResultHandlerSyncBulkGetEPCsNative;
        /// <summary>
        /// Reading has three forms in this block: plain ReadData, MultiReadData and ReadVar. Each
        /// has Any and Specific variants.
        /// </summary>
        tDelegateResultHandlerSyncReadDataAny m_pResultHandlerSyncReadDataAny;
        tDelegateResultHandlerSyncReadDataAnyNative m_pResultHandlerSyncReadDataAnyNative;
        tDelegateResultHandlerSyncReadDataSpecific m_pResultHandlerSyncReadDataSpecific;
        tDelegateResultHandlerSyncReadDataSpecificNative m_pResultHandlerSyncReadDataSpecificNative;
        tDelegateResultHandlerSyncMultiReadDataAny m_pResultHandlerSyncMultiReadDataAny;
        tDelegateResultHandlerSyncMultiReadDataAnyNative m_pResultHandlerSyncMultiReadDataAnyNative;
        tDelegateResultHandlerSyncMultiReadDataSpecific m_pResultHandlerSyncMultiReadDataSpecific;
        tDelegateResultHandlerSyncMultiReadDataSpecificNative m_pResultHandlerSyncMultiReadDataSpecificNative;
        tDelegateResultHandlerSyncReadVarAny m_pResultHandlerSyncReadVarAny;
        tDelegateResultHandlerSyncReadVarAnyNative m_pResultHandlerSyncReadVarAnyNative;
        tDelegateResultHandlerSyncReadVarSpecific m_pResultHandlerSyncReadVarSpecific;
        tDelegateResultHandlerSyncReadVarSpecificNative m_pResultHandlerSyncReadVarSpecificNative;
        /// <summary>
        /// Writing has plain and masked forms, each with Any and Specific, eight fields together.
        /// </summary>
        tDelegateResultHandlerSyncWriteDataAny m_pResultHandlerSyncWriteDataAny;
        tDelegateResultHandlerSyncWriteDataAnyNative m_pResultHandlerSyncWriteDataAnyNative;
        tDelegateResultHandlerSyncWriteDataSpecific m_pResultHandlerSyncWriteDataSpecific;
        tDelegateResultHandlerSyncWriteDataSpecificNative m_pResultHandlerSyncWriteDataSpecificNative;
        tDelegateResultHandlerSyncWriteMaskedDataAny m_pResultHandlerSyncWriteMaskedDataAny;
        tDelegateResultHandlerSyncWriteMaskedDataAnyNative m_pResultHandlerSyncWriteMaskedDataAnyNative;
        tDelegateResultHandlerSyncWriteMaskedDataSpecific m_pResultHandlerSyncWriteMaskedDataSpecific;
        tDelegateResultHandlerSyncWriteMaskedDataSpecificNative m_pResultHandlerSyncWriteMaskedDataSpecificNative;
        /// <summary>
        /// Block erase, lock, kill and block permalock each follow the Any/Specific four-field
        /// shape.
        /// </summary>
        tDelegateResultHandlerSyncBlockEraseAny m_pResultHandlerSyncBlockEraseAny;
        tDelegateResultHandlerSyncBlockEraseAnyNative m_pResultHandlerSyncBlockEraseAnyNative;
        tDelegateResultHandlerSyncBlockEraseSpecific m_pResultHandlerSyncBlockEraseSpecific;
        tDelegateResultHandlerSyncBlockEraseSpecificNative m_pResultHandlerSyncBlockEraseSpecificNative;
        tDelegateResultHandlerSyncLockAny m_pResultHandlerSyncLockAny;
        tDelegateResultHandlerSyncLockAnyNative m_pResultHandlerSyncLockAnyNative;
        tDelegateResultHandlerSyncLockSpecific m_pResultHandlerSyncLockSpecific;
        tDelegateResultHandlerSyncLockSpecificNative m_pResultHandlerSyncLockSpecificNative;
        tDelegateResultHandlerSyncKillAny m_pResultHandlerSyncKillAny;
        tDelegateResultHandlerSyncKillAnyNative m_pResultHandlerSyncKillAnyNative;
        tDelegateResultHandlerSyncKillSpecific m_pResultHandlerSyncKillSpecific;
        tDelegateResultHandlerSyncKillSpecificNative m_pResultHandlerSyncKillSpecificNative;
        tDelegateResultHandlerSyncBlockPermalockAny m_pResultHandlerSyncBlockPermalockAny;
        tDelegateResultHandlerSyncBlockPermalockAnyNative m_pResultHandlerSyncBlockPermalockAnyNative;
        tDelegateResultHandlerSyncBlockPermalockSpecific m_pResultHandlerSyncBlockPermalockSpecific;
        tDelegateResultHandlerSyncBlockPermalockSpecificNative m_pResultHandlerSyncBlockPermalockSpecificNative;
        /// <summary>
        /// Authenticate follows the Any/Specific pattern.
        /// </summary>
        tDelegateResultHandlerSyncAuthenticateAny m_pResultHandlerSyncAuthenticateAny;
        tDelegateResultHandlerSyncAuthenticateAnyNative m_pResultHandlerSyncAuthenticateAnyNative;
        tDelegateResultHandlerSyncAuthenticateSpecific m_pResultHandlerSyncAuthenticateSpecific;
        tDelegateResultHandlerSyncAuthenticateSpecificNative m_pResultHandlerSyncAuthenticateSpecificNative;
        /// <summary>
        /// UntraceableAny is declared here, but its Specific partner comes later, after the
        /// ReadAndAuthenticate fields. For these fields, which have no initializers, position in
        /// the list has no effect on behaviour.
        /// </summary>
        tDelegateResultHandlerSyncUntraceableAny m_pResultHandlerSyncUntraceableAny;
        tDelegateResultHandlerSyncUntraceableAnyNative m_pResultHandlerSyncUntraceableAnyNative;
        /// <summary>
        /// Read buffer, read-after-write and read-and-authenticate each take four fields: Any and
        /// Specific, managed and Native.
        /// </summary>
        tDelegateResultHandlerSyncReadBufferAny m_pResultHandlerSyncReadBufferAny;
        tDelegateResultHandlerSyncReadBufferAnyNative m_pResultHandlerSyncReadBufferAnyNative;
        tDelegateResultHandlerSyncReadBufferSpecific m_pResultHandlerSyncReadBufferSpecific;
        tDelegateResultHandlerSyncReadBufferSpecificNative m_pResultHandlerSyncReadBufferSpecificNative;
        tDelegateResultHandlerSyncReadAfterWriteAny m_pResultHandlerSyncReadAfterWriteAny;
        tDelegateResultHandlerSyncReadAfterWriteAnyNative m_pResultHandlerSyncReadAfterWriteAnyNative;
        tDelegateResultHandlerSyncReadAfterWriteSpecific m_pResultHandlerSyncReadAfterWriteSpecific;
        tDelegateResultHandlerSyncReadAfterWriteSpecificNative m_pResultHandlerSyncReadAfterWriteSpecificNative;
        tDelegateResultHandlerSyncReadAndAuthenticateAny m_pResultHandlerSyncReadAndAuthenticateAny;
        tDelegateResultHandlerSyncReadAndAuthenticateAnyNative m_pResultHandlerSyncReadAndAuthenticateAnyNative;
        tDelegateResultHandlerSyncReadAndAuthenticateSpecific m_pResultHandlerSyncReadAndAuthenticateSpecific;
        tDelegateResultHandlerSyncReadAndAuthenticateSpecificNative m_pResultHandlerSyncReadAndAuthenticateSpecificNative;
        tDelegateResultHandlerSyncUntraceableSpecific m_pResultHandlerSyncUntraceableSpecific;
        tDelegateResultHandlerSyncUntraceableSpecificNative m_pResultHandlerSyncUntraceableSpecificNative;
        /// <summary>
        /// The SJ5511-named operations, ActivateSecureMode and AuthenticateOBU, follow the
        /// Any/Specific pattern.
        /// </summary>
        tDelegateResultHandlerSyncSJ5511ActivateSecureModeAny m_pResultHandlerSyncSJ5511ActivateSecureModeAny;
        tDelegateResultHandlerSyncSJ5511ActivateSecureModeAnyNative m_pResultHandlerSyncSJ5511ActivateSecureModeAnyNative;
        tDelegateResultHandlerSyncSJ5511ActivateSecureModeSpecific m_pResultHandlerSyncSJ5511ActivateSecureModeSpecific;
        tDelegateResultHandlerSyncSJ5511ActivateSecureModeSpecificNative m_pResultHandlerSyncSJ5511ActivateSecureModeSpecificNative;
        tDelegateResultHandlerSyncSJ5511AuthenticateOBUAny m_pResultHandlerSyncSJ5511AuthenticateOBUAny;
        tDelegateResultHandlerSyncSJ5511AuthenticateOBUAnyNative m_pResultHandlerSyncSJ5511AuthenticateOBUAnyNative;
        tDelegateResultHandlerSyncSJ5511AuthenticateOBUSpecific m_pResultHandlerSyncSJ5511AuthenticateOBUSpecific;
        tDelegateResultHandlerSyncSJ5511AuthenticateOBUSpecificNative m_pResultHandlerSyncSJ5511AuthenticateOBUSpecificNative;
        /// <summary>
        /// WriteEPCSpecific has no Any partner. WriteEPCToSingleTag is a separate operation with
        /// neither suffix.
        /// </summary>
        tDelegateResultHandlerSyncWriteEPCSpecific m_pResultHandlerSyncWriteEPCSpecific;
        tDelegateResultHandlerSyncWriteEPCSpecificNative m_pResultHandlerSyncWriteEPCSpecificNative;
        tDelegateResultHandlerSyncWriteEPCToSingleTag m_pResultHandlerSyncWriteEPCToSingleTag;
        tDelegateResultHandlerSyncWriteEPCToSingleTagNative m_pResultHandlerSyncWriteEPCToSingleTagNative;
        /// <summary>
        /// The NXPG2X-named operations ReadProtect, ResetReadProtect and ChangeEAS have Any and
        /// Specific variants. EASAlarm on the following lines has a single pair.
        /// </summary>
        tDelegateResultHandlerSyncNXPG2XReadProtectAny m_pResultHandlerSyncNXPG2XReadProtectAny;
        tDelegateResultHandlerSyncNXPG2XReadProtectAnyNative m_pResultHandlerSyncNXPG2XReadProtectAnyNative;
        tDelegateResultHandlerSyncNXPG2XReadProtectSpecific m_pResultHandlerSyncNXPG2XReadProtectSpecific;
        tDelegateResultHandlerSyncNXPG2XReadProtectSpecificNative m_pResultHandlerSyncNXPG2XReadProtectSpecificNative;
        tDelegateResultHandlerSyncNXPG2XResetReadProtectAny m_pResultHandlerSyncNXPG2XResetReadProtectAny;
        tDelegateResultHandlerSyncNXPG2XResetReadProtectAnyNative m_pResultHandlerSyncNXPG2XResetReadProtectAnyNative;
        tDelegateResultHandlerSyncNXPG2XResetReadProtectSpecific m_pResultHandlerSyncNXPG2XResetReadProtectSpecific;
        tDelegateResultHandlerSyncNXPG2XResetReadProtectSpecificNative m_pResultHandlerSyncNXPG2XResetReadProtectSpecificNative;
        tDelegateResultHandlerSyncNXPG2XChangeEASAny m_pResultHandlerSyncNXPG2XChangeEASAny;
        tDelegateResultHandlerSyncNXPG2XChangeEASAnyNative m_pResultHandlerSyncNXPG2XChangeEASAnyNative;
        tDelegateResultHandlerSyncNXPG2XChangeEASSpecific m_pResultHandlerSyncNXPG2XChangeEASSpecific;
        tDelegateResultHandlerSyncNXPG2XChangeEASSpecificNative m_pResultHandlerSyncNXPG2XChangeEASSpecificNative;
        tDelegateResultHandlerSyncNXPG2XEASAlarm m_pResultHandlerSyncNXPG2XEASAlarm;
        tDelegateResultHandlerSyncNXPG2XEASAlarmNative m_pResultHandlerSyncNXPG2XEASAlarmNative;
        /// <summary>
        /// RSSILedBar exists only in a Specific form, with no Any variant.
        /// </summary>
        tDelegateResultHandlerSyncRSSILedBarSpecific m_pResultHandlerSyncRSSILedBarSpecific;
        tDelegateResultHandlerSyncRSSILedBarSpecificNative m_pResultHandlerSyncRSSILedBarSpecificNative;
        /// <summary>
        /// The ASync-prefixed operations carry a different split: each has a Sync handler and an
        /// ASync handler, each with a Native type. An operation such as GetRawEPCs therefore takes
        /// four fields here, and no Specific variants appear in this block.
        /// </summary>
        tDelegateResultHandlerASyncGetRawEPCsSync m_pResultHandlerASyncGetRawEPCsSync;
        tDelegateResultHandlerASyncGetRawEPCsSyncNative m_pResultHandlerASyncGetRawEPCsSyncNative;
        tDelegateResultHandlerASyncGetRawEPCsASync m_pResultHandlerASyncGetRawEPCsASync;
        tDelegateResultHandlerASyncGetRawEPCsASyncNative m_pResultHandlerASyncGetRawEPCsASyncNative;
        tDelegateResultHandlerASyncGetEPCsSync m_pResultHandlerASyncGetEPCsSync;
        tDelegateResultHandlerASyncGetEPCsSyncNative m_pResultHandlerASyncGetEPCsSyncNative;
        tDelegateResultHandlerASyncGetEPCsASync m_pResultHandlerASyncGetEPCsASync;
        tDelegateResultHandlerASyncGetEPCsASyncNative m_pResultHandlerASyncGetEPCsASyncNative;
        /// <summary>
        /// The ASync read and write operations mirror the Any variants of the Sync block above,
        /// each appearing in Sync and ASync form.
        /// </summary>
        tDelegateResultHandlerASyncReadDataAnySync m_pResultHandlerASyncReadDataAnySync;
        tDelegateResultHandlerASyncReadDataAnySyncNative m_pResultHandlerASyncReadDataAnySyncNative;
        tDelegateResultHandlerASyncReadDataAnyASync m_pResultHandlerASyncReadDataAnyASync;
        tDelegateResultHandlerASyncReadDataAnyASyncNative m_pResultHandlerASyncReadDataAnyASyncNative;
        tDelegateResultHandlerASyncMultiReadDataAnySync m_pResultHandlerASyncMultiReadDataAnySync;
        tDelegateResultHandlerASyncMultiReadDataAnySyncNative m_pResultHandlerASyncMultiReadDataAnySyncNative;
        tDelegateResultHandlerASyncMultiReadDataAnyASync m_pResultHandlerASyncMultiReadDataAnyASync;
        tDelegateResultHandlerASyncMultiReadDataAnyASyncNative m_pResultHandlerASyncMultiReadDataAnyASyncNative;
        tDelegateResultHandlerASyncReadVarAnySync m_pResultHandlerASyncReadVarAnySync;
        tDelegateResultHandlerASyncReadVarAnySyncNative m_pResultHandlerASyncReadVarAnySyncNative;
        tDelegateResultHandlerASyncReadVarAnyASync m_pResultHandlerASyncReadVarAnyASync;
        tDelegateResultHandlerASyncReadVarAnyASyncNative m_pResultHandlerASyncReadVarAnyASyncNative;
        tDelegateResultHandlerASyncWriteDataAnySync m_pResultHandlerASyncWriteDataAnySync;
        tDelegateResultHandlerASyncWriteDataAnySyncNative m_pResultHandlerASyncWriteDataAnySyncNative;
        tDelegateResultHandlerASyncWriteDataAnyASync m_pResultHandlerASyncWriteDataAnyASync;
        tDelegateResultHandlerASyncWriteDataAnyASyncNative m_pResultHandlerASyncWriteDataAnyASyncNative;
        tDelegateResultHandlerASyncWriteMaskedDataAnySync m_pResultHandlerASyncWriteMaskedDataAnySync;
        tDelegateResultHandlerASyncWriteMaskedDataAnySyncNative m_pResultHandlerASyncWriteMaskedDataAnySyncNative;
        tDelegateResultHandlerASyncWriteMaskedDataAnyASync m_pResultHandlerASyncWriteMaskedDataAnyASync;
        tDelegateResultHandlerASyncWriteMaskedDataAnyASyncNative m_pResultHandlerASyncWriteMaskedDataAnyASyncNative;
        tDelegateResultHandlerASyncBlockEraseAnySync m_pResultHandlerASyncBlockEraseAnySync;
        tDelegateResultHandlerASyncBlockEraseAnySyncNative m_pResultHandlerASyncBlockEraseAnySyncNative;
        tDelegateResultHandlerASyncBlockEraseAnyASync m_pResultHandlerASyncBlockEraseAnyASync;
        tDelegateResultHandlerASyncBlockEraseAnyASyncNative m_pResultHandlerASyncBlockEraseAnyASyncNative;
        tDelegateResultHandlerASyncLockAnySync m_pResultHandlerASyncLockAnySync;
        tDelegateResultHandlerASyncLockAnySyncNative m_pResultHandlerASyncLockAnySyncNative;
        tDelegateResultHandlerASyncLockAnyASync m_pResultHandlerASyncLockAnyASync;
        tDelegateResultHandlerASyncLockAnyASyncNative m_pResultHandlerASyncLockAnyASyncNative;
        tDelegateResultHandlerASyncKillAnySync m_pResultHandlerASyncKillAnySync;
        tDelegateResultHandlerASyncKillAnySyncNative m_pResultHandlerASyncKillAnySyncNative;
        tDelegateResultHandlerASyncKillAnyASync m_pResultHandlerASyncKillAnyASync;
        tDelegateResultHandlerASyncKillAnyASyncNative m_pResultHandlerASyncKillAnyASyncNative;
        tDelegateResultHandlerASyncBlockPermalockAnySync m_pResultHandlerASyncBlockPermalockAnySync;
        tDelegateResultHandlerASyncBlockPermalockAnySyncNative m_pResultHandlerASyncBlockPermalockAnySyncNative;
        tDelegateResultHandlerASyncBlockPermalockAnyASync m_pResultHandlerASyncBlockPermalockAnyASync;
        tDelegateResultHandlerASyncBlockPermalockAnyASyncNative m_pResultHandlerASyncBlockPermalockAnyASyncNative;
        tDelegateResultHandlerASyncAuthenticateAnySync m_pResultHandlerASyncAuthenticateAnySync;
        tDelegateResultHandlerASyncAuthenticateAnySyncNative m_pResultHandlerASyncAuthenticateAnySyncNative;
        tDelegateResultHandlerASyncAuthenticateAnyASync m_pResultHandlerASyncAuthenticateAnyASync;
        tDelegateResultHandlerASyncAuthenticateAnyASyncNative m_pResultHandlerASyncAuthenticateAnyASyncNative;
        tDelegateResultHandlerASyncUntraceableAnySync m_pResultHandlerASyncUntraceableAnySync;
        tDelegateResultHandlerASyncUntraceableAnySyncNative m_pResultHandlerASyncUntraceableAnySyncNative;
        tDelegateResultHandlerASyncUntraceableAnyASync m_pResultHandlerASyncUntraceableAnyASync;
        tDelegateResultHandlerASyncUntraceableAnyASyncNative m_pResultHandlerASyncUntraceableAnyASyncNative;
        tDelegateResultHandlerASyncReadBufferAnySync m_pResultHandlerASyncReadBufferAnySync;
        tDelegateResultHandlerASyncReadBufferAnySyncNative m_pResultHandlerASyncReadBufferAnySyncNative;
        tDelegateResultHandlerASyncReadBufferAnyASync m_pResultHandlerASyncReadBufferAnyASync;
        tDelegateResultHandlerASyncReadBufferAnyASyncNative m_pResultHandlerASyncReadBufferAnyASyncNative;
        tDelegateResultHandlerASyncReadAfterWriteAnySync m_pResultHandlerASyncReadAfterWriteAnySync;
        tDelegateResultHandlerASyncReadAfterWriteAnySyncNative m_pResultHandlerASyncReadAfterWriteAnySyncNative;
        tDelegateResultHandlerASyncReadAfterWriteAnyASync m_pResultHandlerASyncReadAfterWriteAnyASync;
        tDelegateResultHandlerASyncReadAfterWriteAnyASyncNative m_pResultHandlerASyncReadAfterWriteAnyASyncNative;
        /// <summary>
        /// ReadDataRaw appears only in this ASync block; there is no Sync-prefixed ReadDataRaw
        /// field.
        /// </summary>
        tDelegateResultHandlerASyncReadDataRawSync m_pResultHandlerASyncReadDataRawSync;
        tDelegateResultHandlerASyncReadDataRawSyncNative m_pResultHandlerASyncReadDataRawSyncNative;
        tDelegateResultHandlerASyncReadDataRawASync m_pResultHandlerASyncReadDataRawASync;
        tDelegateResultHandlerASyncReadDataRawASyncNative m_pResultHandlerASyncReadDataRawASyncNative;
        tDelegateResultHandlerASyncReadAndAuthenticateAnySync m_pResultHandlerASyncReadAndAuthenticateAnySync;
        tDelegateResultHandlerASyncReadAndAuthenticateAnySyncNative m_pResultHandlerASyncReadAndAuthenticateAnySyncNative;
        tDelegateResultHandlerASyncReadAndAuthenticateAnyASync m_pResultHandlerASyncReadAndAuthenticateAnyASync;
        tDelegateResultHandlerASyncReadAndAuthenticateAnyASyncNative m_pResultHandlerASyncReadAndAuthenticateAnyASyncNative;
        tDelegateResultHandlerASyncSJ5511ActivateSecureModeAnySync m_pResultHandlerASyncSJ5511ActivateSecureModeAnySync;
        tDelegateResultHandlerASyncSJ5511ActivateSecureModeAnySyncNative m_pResultHandlerASyncSJ5511ActivateSecureModeAnySyncNative;
        tDelegateResultHandlerASyncSJ5511ActivateSecureModeAnyASync m_pResultHandlerASyncSJ5511ActivateSecureModeAnyASync;
        tDelegateResultHandlerASyncSJ5511ActivateSecureModeAnyASyncNative m_pResultHandlerASyncSJ5511ActivateSecureModeAnyASyncNative;
        tDelegateResultHandlerASyncSJ5511AuthenticateOBUAnySync m_pResultHandlerASyncSJ5511AuthenticateOBUAnySync;
        tDelegateResultHandlerASyncSJ5511AuthenticateOBUAnySyncNative m_pResultHandlerASyncSJ5511AuthenticateOBUAnySyncNative;
        tDelegateResultHandlerASyncSJ5511AuthenticateOBUAnyASync m_pResultHandlerASyncSJ5511AuthenticateOBUAnyASync;
        tDelegateResultHandlerASyncSJ5511AuthenticateOBUAnyASyncNative m_pResultHandlerASyncSJ5511AuthenticateOBUAnyASyncNative;
        /// <summary>
        /// The NXPG2X operations also appear in ASync form. EASAlarm gets both a Sync and an ASync
        /// pair here, even though it has a single pair in the Sync block.
        /// </summary>
        tDelegateResultHandlerASyncNXPG2XReadProtectAnySync m_pResultHandlerASyncNXPG2XReadProtectAnySync;
        tDelegateResultHandlerASyncNXPG2XReadProtectAnySyncNative m_pResultHandlerASyncNXPG2XReadProtectAnySyncNative;
        tDelegateResultHandlerASyncNXPG2XReadProtectAnyASync m_pResultHandlerASyncNXPG2XReadProtectAnyASync;
        tDelegateResultHandlerASyncNXPG2XReadProtectAnyASyncNative m_pResultHandlerASyncNXPG2XReadProtectAnyASyncNative;
        tDelegateResultHandlerASyncNXPG2XResetReadProtectAnySync m_pResultHandlerASyncNXPG2XResetReadProtectAnySync;
        tDelegateResultHandlerASyncNXPG2XResetReadProtectAnySyncNative m_pResultHandlerASyncNXPG2XResetReadProtectAnySyncNative;
        tDelegateResultHandlerASyncNXPG2XResetReadProtectAnyASync m_pResultHandlerASyncNXPG2XResetReadProtectAnyASync;
        tDelegateResultHandlerASyncNXPG2XResetReadProtectAnyASyncNative m_pResultHandlerASyncNXPG2XResetReadProtectAnyASyncNative;
        tDelegateResultHandlerASyncNXPG2XChangeEASAnySync m_pResultHandlerASyncNXPG2XChangeEASAnySync;
        tDelegateResultHandlerASyncNXPG2XChangeEASAnySyncNative m_pResultHandlerASyncNXPG2XChangeEASAnySyncNative;
        tDelegateResultHandlerASyncNXPG2XChangeEASAnyASync m_pResultHandlerASyncNXPG2XChangeEASAnyASync;
        tDelegateResultHandlerASyncNXPG2XChangeEASAnyASyncNative m_pResultHandlerASyncNXPG2XChangeEASAnyASyncNative;
        tDelegateResultHandlerASyncNXPG2XEASAlarmSync m_pResultHandlerASyncNXPG2XEASAlarmSync;
        tDelegateResultHandlerASyncNXPG2XEASAlarmSyncNative m_pResultHandlerASyncNXPG2XEASAlarmSyncNative;
        tDelegateResultHandlerASyncNXPG2XEASAlarmASync m_pResultHandlerASyncNXPG2XEASAlarmASync;
        tDelegateResultHandlerASyncNXPG2XEASAlarmASyncNative m_pResultHandlerASyncNXPG2XEASAlarmASyncNative;
        /// <summary>
        /// StopCommand and GetTagRate in the ASync family have a single pair each, without the
        /// Sync/ASync split.
        /// </summary>
        tDelegateResultHandlerASyncStopCommand m_pResultHandlerASyncStopCommand;
        tDelegateResultHandlerASyncStopCommandNative m_pResultHandlerASyncStopCommandNative;
        tDelegateResultHandlerASyncGetTagRate m_pResultHandlerASyncGetTagRate;
        tDelegateResultHandlerASyncGetTagRateNative m_pResultHandlerASyncGetTagRateNative;
        /// <summary>
        /// Antenna selection uses a Get that returns a list and a singular Set, rather than a
        /// matching Get/Set of the same value.
        /// </summary>
        tDelegateResultHandlerGetAntennaList m_pResultHandlerGetAntennaList;
        tDelegateResultHandlerGetAntennaListNative m_pResultHandlerGetAntennaListNative;
        tDelegateResultHandlerSetAntenna m_pResultHandlerSetAntenna;
        tDelegateResultHandlerSetAntennaNative m_pResultHandlerSetAntennaNative;
        /// <summary>
        /// SelectFrequencyAndSwitchCarrierOn and SetFrequency are separate pairs. The first
        /// combines a frequency choice with switching the carrier on.
        /// </summary>
        tDelegateResultHandlerSelectFrequencyAndSwitchCarrierOn m_pResultHandlerSelectFrequencyAndSwitchCarrierOn;
        tDelegateResultHandlerSelectFrequencyAndSwitchCarrierOnNative m_pResultHandlerSelectFrequencyAndSwitchCarrierOnNative;
        tDelegateResultHandlerSetFrequency m_pResultHandlerSetFrequency;
        tDelegateResultHandlerSetFrequencyNative m_pResultHandlerSetFrequencyNative;
        /// <summary>
        /// There are two noise reads, a general noise value and an ETSI LBT reference noise value,
        /// each with a Get pair only.
        /// </summary>
        tDelegateResultHandlerGetNoiseValue m_pResultHandlerGetNoiseValue;
        tDelegateResultHandlerGetNoiseValueNative m_pResultHandlerGetNoiseValueNative;
        tDelegateResultHandlerGetETSILBTReferenceNoiseValue m_pResultHandlerGetETSILBTReferenceNoiseValue;
        tDelegateResultHandlerGetETSILBTReferenceNoiseValueNative m_pResultHandlerGetETSILBTReferenceNoiseValueNative;
        /// <summary>
        /// Carrier and random modulation are switched through on/off pairs. There is no Get field
        /// to read either state back.
        /// </summary>
        tDelegateResultHandlerCarrierOnOff m_pResultHandlerCarrierOnOff;
        tDelegateResultHandlerCarrierOnOffNative m_pResultHandlerCarrierOnOffNative;
        tDelegateResultHandlerRandomModulationOnOff m_pResultHandlerRandomModulationOnOff;
        tDelegateResultHandlerRandomModulationOnOffNative m_pResultHandlerRandomModulationOnOffNative;
        /// <summary>
        /// The transmit power, receive power and VSWR measurements are single pairs with no Set
        /// side.
        /// </summary>
        tDelegateResultHandlerMeasureTxPower m_pResultHandlerMeasureTxPower;
        tDelegateResultHandlerMeasureTxPowerNative m_pResultHandlerMeasureTxPowerNative;
        tDelegateResultHandlerMeasureRxPower m_pResultHandlerMeasureRxPower;
        tDelegateResultHandlerMeasureRxPowerNative m_pResultHandlerMeasureRxPowerNative;
        tDelegateResultHandlerMeasureVSWR m_pResultHandlerMeasureVSWR;
        tDelegateResultHandlerMeasureVSWRNative m_pResultHandlerMeasureVSWRNative;
        /// <summary>
        /// Inventory and tag-opening operations, plus DirectBulkGetEPCs, each take a single pair.
        /// </summary>
        tDelegateResultHandlerStartInventory m_pResultHandlerStartInventory;
        tDelegateResultHandlerStartInventoryNative m_pResultHandlerStartInventoryNative;
        tDelegateResultHandlerOpenNoninventoriedTag m_pResultHandlerOpenNoninventoriedTag;
        tDelegateResultHandlerOpenNoninventoriedTagNative m_pResultHandlerOpenNoninventoriedTagNative;
        tDelegateResultHandlerOpenSpecificTag m_pResultHandlerOpenSpecificTag;
        tDelegateResultHandlerOpenSpecificTagNative m_pResultHandlerOpenSpecificTagNative;
        tDelegateResultHandlerDirectBulkGetEPCs m_pResultHandlerDirectBulkGetEPCs;
        tDelegateResultHandlerDirectBulkGetEPCsNative m_pResultHandlerDirectBulkGetEPCsNative;
        /// <summary>
        /// The access, kill and write sequences each have one pair.
        /// </summary>
        tDelegateResultHandlerExecuteAccessSequence m_pResultHandlerExecuteAccessSequence;
        tDelegateResultHandlerExecuteAccessSequenceNative m_pResultHandlerExecuteAccessSequenceNative;
        tDelegateResultHandlerExecuteKillSequence m_pResultHandlerExecuteKillSequence;
        tDelegateResultHandlerExecuteKillSequenceNative m_pResultHandlerExecuteKillSequenceNative;
        tDelegateResultHandlerExecuteWriteSequence m_pResultHandlerExecuteWriteSequence;
        tDelegateResultHandlerExecuteWriteSequenceNative m_pResultHandlerExecuteWriteSequenceNative;
        /// <summary>
        /// The TxGen2Command fields run as fifteen pairs from Select through Authenticate.
        /// CustomCommand comes a few lines later, after the SJ5511 transmit fields.
        /// </summary>
        tDelegateResultHandlerTxGen2CommandSelect m_pResultHandlerTxGen2CommandSelect;
        tDelegateResultHandlerTxGen2CommandSelectNative m_pResultHandlerTxGen2CommandSelectNative;
        tDelegateResultHandlerTxGen2CommandACK m_pResultHandlerTxGen2CommandACK;
        tDelegateResultHandlerTxGen2CommandACKNative m_pResultHandlerTxGen2CommandACKNative;
        tDelegateResultHandlerTxGen2CommandNAK m_pResultHandlerTxGen2CommandNAK;
        tDelegateResultHandlerTxGen2CommandNAKNative m_pResultHandlerTxGen2CommandNAKNative;
        tDelegateResultHandlerTxGen2CommandReqRN m_pResultHandlerTxGen2CommandReqRN;
        tDelegateResultHandlerTxGen2CommandReqRNNative m_pResultHandlerTxGen2CommandReqRNNative;
        tDelegateResultHandlerTxGen2CommandAccess m_pResultHandlerTxGen2CommandAccess;
        tDelegateResultHandlerTxGen2CommandAccessNative m_pResultHandlerTxGen2CommandAccessNative;
        tDelegateResultHandlerTxGen2CommandRead m_pResultHandlerTxGen2CommandRead;
        tDelegateResultHandlerTxGen2CommandReadNative m_pResultHandlerTxGen2CommandReadNative;
        tDelegateResultHandlerTxGen2CommandWrite m_pResultHandlerTxGen2CommandWrite;
        tDelegateResultHandlerTxGen2CommandWriteNative m_pResultHandlerTxGen2CommandWriteNative;
        tDelegateResultHandlerTxGen2CommandKill m_pResultHandlerTxGen2CommandKill;
        tDelegateResultHandlerTxGen2CommandKillNative m_pResultHandlerTxGen2CommandKillNative;
        tDelegateResultHandlerTxGen2CommandLock m_pResultHandlerTxGen2CommandLock;
        tDelegateResultHandlerTxGen2CommandLockNative m_pResultHandlerTxGen2CommandLockNative;
        tDelegateResultHandlerTxGen2CommandBlockWrite m_pResultHandlerTxGen2CommandBlockWrite;
        tDelegateResultHandlerTxGen2CommandBlockWriteNative m_pResultHandlerTxGen2CommandBlockWriteNative;
        tDelegateResultHandlerTxGen2CommandBlockErase m_pResultHandlerTxGen2CommandBlockErase;
        tDelegateResultHandlerTxGen2CommandBlockEraseNative m_pResultHandlerTxGen2CommandBlockEraseNative;
        tDelegateResultHandlerTxGen2CommandQuery m_pResultHandlerTxGen2CommandQuery;
        tDelegateResultHandlerTxGen2CommandQueryNative m_pResultHandlerTxGen2CommandQueryNative;
        tDelegateResultHandlerTxGen2CommandQueryAdjust m_pResultHandlerTxGen2CommandQueryAdjust;
        tDelegateResultHandlerTxGen2CommandQueryAdjustNative m_pResultHandlerTxGen2CommandQueryAdjustNative;
        tDelegateResultHandlerTxGen2CommandQueryRep m_pResultHandlerTxGen2CommandQueryRep;
        tDelegateResultHandlerTxGen2CommandQueryRepNative m_pResultHandlerTxGen2CommandQueryRepNative;
        tDelegateResultHandlerTxGen2CommandAuthenticate m_pResultHandlerTxGen2CommandAuthenticate;
        tDelegateResultHandlerTxGen2CommandAuthenticateNative m_pResultHandlerTxGen2CommandAuthenticateNative;
        /// <summary>
        /// TxSJ5511AuthenticateOBU and OpenNoninventoriedTagAndSJ5511AuthenticateOBU sit between
        /// the Gen2 Authenticate and CustomCommand pairs.
        /// </summary>
        tDelegateResultHandlerTxSJ5511AuthenticateOBU m_pResultHandlerTxSJ5511AuthenticateOBU;
        tDelegateResultHandlerTxSJ5511AuthenticateOBUNative m_pResultHandlerTxSJ5511AuthenticateOBUNative;
        tDelegateResultHandlerOpenNoninventoriedTagAndSJ5511AuthenticateOBU m_pResultHandlerOpenNoninventoriedTagAndSJ5511AuthenticateOBU;
        tDelegateResultHandlerOpenNoninventoriedTagAndSJ5511AuthenticateOBUNative m_pResultHandlerOpenNoninventoriedTagAndSJ5511AuthenticateOBUNative;
        tDelegateResultHandlerTxGen2CommandCustomCommand m_pResultHandlerTxGen2CommandCustomCommand;
        tDelegateResultHandlerTxGen2CommandCustomCommandNative m_pResultHandlerTxGen2CommandCustomCommandNative;
        /// <summary>
        /// EN302208TestmodulationOnOff is a single on/off pair, like CarrierOnOff and
        /// RandomModulationOnOff above.
        /// </summary>
        tDelegateResultHandlerEN302208TestmodulationOnOff m_pResultHandlerEN302208TestmodulationOnOff;
        tDelegateResultHandlerEN302208TestmodulationOnOffNative m_pResultHandlerEN302208TestmodulationOnOffNative;
        /// <summary>
        /// The other read operations keep their Sync-prefixed and ASync-prefixed fields in separate
        /// blocks. All eight ReadDataUntilEndOfBank fields sit together: Sync Any and Specific,
        /// then ASync Any in Sync and ASync form.
        /// </summary>
        tDelegateResultHandlerSyncReadDataUntilEndOfBankAny m_pResultHandlerSyncReadDataUntilEndOfBankAny;
        tDelegateResultHandlerSyncReadDataUntilEndOfBankAnyNative m_pResultHandlerSyncReadDataUntilEndOfBankAnyNative;
        tDelegateResultHandlerSyncReadDataUntilEndOfBankSpecific m_pResultHandlerSyncReadDataUntilEndOfBankSpecific;
        tDelegateResultHandlerSyncReadDataUntilEndOfBankSpecificNative m_pResultHandlerSyncReadDataUntilEndOfBankSpecificNative;
        tDelegateResultHandlerASyncReadDataUntilEndOfBankAnySync m_pResultHandlerASyncReadDataUntilEndOfBankAnySync;
        tDelegateResultHandlerASyncReadDataUntilEndOfBankAnySyncNative m_pResultHandlerASyncReadDataUntilEndOfBankAnySyncNative;
        tDelegateResultHandlerASyncReadDataUntilEndOfBankAnyASync m_pResultHandlerASyncReadDataUntilEndOfBankAnyASync;
        tDelegateResultHandlerASyncReadDataUntilEndOfBankAnyASyncNative m_pResultHandlerASyncReadDataUntilEndOfBankAnyASyncNative;
        /// <summary>
        /// Message follows the usual managed-plus-Native pairing.
        /// </summary>
        tDelegateResultHandlerMessage m_pResultHandlerMessage;
        tDelegateResultHandlerMessageNative m_pResultHandlerMessageNative;
        /// <summary>
        /// InternalError has a managed field and no Native partner. The next line,
        /// PortClosedNative, has a Native field and no managed partner. These two break the pairing
        /// rule in opposite directions.
        /// </summary>
        tDelegateResultHandlerInternalError m_pResultHandlerInternalError;
        tDelegateResultHandlerPortClosedNative m_pResultHandlerPortClosedNative;
        /// <summary>
        /// ReaderCustomCommand is a separate pair from TxGen2CommandCustomCommand above.
        /// </summary>
        tDelegateResultHandlerReaderCustomCommand m_pResultHandlerReaderCustomCommand;
        tDelegateResultHandlerReaderCustomCommandNative m_pResultHandlerReaderCustomCommandNative;
        /// <summary>
        /// LED mode has Get and Set pairs. Uptime is read-only, with one Get pair in milliseconds
        /// and one in seconds.
        /// </summary>
        tDelegateResultHandlerGetLEDMode m_pResultHandlerGetLEDMode;
        tDelegateResultHandlerGetLEDModeNative m_pResultHandlerGetLEDModeNative;
        tDelegateResultHandlerSetLEDMode m_pResultHandlerSetLEDMode;
        tDelegateResultHandlerSetLEDModeNative m_pResultHandlerSetLEDModeNative;
        tDelegateResultHandlerGetUptimeInMilliseconds m_pResultHandlerGetUptimeInMilliseconds;
        tDelegateResultHandlerGetUptimeInMillisecondsNative m_pResultHandlerGetUptimeInMillisecondsNative;
        tDelegateResultHandlerGetUptimeInSeconds m_pResultHandlerGetUptimeInSeconds;
        tDelegateResultHandlerGetUptimeInSecondsNative m_pResultHandlerGetUptimeInSecondsNative;
        /// <summary>
        /// KBRPTInterProcComm is a single pair with no Get/Set split.
        /// </summary>
        tDelegateResultHandlerKBRPTInterProcComm m_pResultHandlerKBRPTInterProcComm;
        tDelegateResultHandlerKBRPTInterProcCommNative m_pResultHandlerKBRPTInterProcCommNative;
        /// <summary>
        /// These are the actionlist Get and Set pairs, declared apart from the earlier GPIO add,
        /// clear and assign-input fields.
        /// </summary>
        tDelegateResultHandlerGPIOGetActionlist m_pResultHandlerGPIOGetActionlist;
        tDelegateResultHandlerGPIOGetActionlistNative m_pResultHandlerGPIOGetActionlistNative;
        tDelegateResultHandlerGPIOSetActionlist m_pResultHandlerGPIOSetActionlist;
        tDelegateResultHandlerGPIOSetActionlistNative m_pResultHandlerGPIOSetActionlistNative;
        /// <summary>
        /// SetLED has no Get counterpart, unlike the LED mode fields above.
        /// </summary>
        tDelegateResultHandlerSetLED m_pResultHandlerSetLED;
        tDelegateResultHandlerSetLEDNative m_pResultHandlerSetLEDNative;
        /// <summary>
        /// The KRAI-named operations are four pairs: InitializePort, GetPortInfo, SetLED and
        /// GetSwVersion.
        /// </summary>
        tDelegateResultHandlerKRAIInitializePort m_pResultHandlerKRAIInitializePort;
        tDelegateResultHandlerKRAIInitializePortNative m_pResultHandlerKRAIInitializePortNative;
        tDelegateResultHandlerKRAIGetPortInfo m_pResultHandlerKRAIGetPortInfo;
        tDelegateResultHandlerKRAIGetPortInfoNative m_pResultHandlerKRAIGetPortInfoNative;
        tDelegateResultHandlerKRAISetLED m_pResultHandlerKRAISetLED;
        tDelegateResultHandlerKRAISetLEDNative m_pResultHandlerKRAISetLEDNative;
        tDelegateResultHandlerKRAIGetSwVersion m_pResultHandlerKRAIGetSwVersion;
        tDelegateResultHandlerKRAIGetSwVersionNative m_pResultHandlerKRAIGetSwVersionNative;
        /// <summary>
        /// QueryXY has Get and Set pairs. The communication standard list is read-only, separate
        /// from the single-standard Get/Set near the top.
        /// </summary>
        tDelegateResultHandlerGetQueryXY m_pResultHandlerGetQueryXY;
        tDelegateResultHandlerGetQueryXYNative m_pResultHandlerGetQueryXYNative;
        tDelegateResultHandlerSetQueryXY m_pResultHandlerSetQueryXY;
        tDelegateResultHandlerSetQueryXYNative m_pResultHandlerSetQueryXYNative;
        tDelegateResultHandlerGetCommunicationStandardList m_pResultHandlerGetCommunicationStandardList;
        tDelegateResultHandlerGetCommunicationStandardListNative m_pResultHandlerGetCommunicationStandardListNative;
        /// <summary>
        /// The HSM-named operations take eight pairs: Encrypt, Decrypt, GetRandomData,
        /// GetChallenge, Authenticate, and setters for a public certificate, a wrapping key and an
        /// AES key.
        /// </summary>
        tDelegateResultHandlerHSMEncrypt m_pResultHandlerHSMEncrypt;
        tDelegateResultHandlerHSMEncryptNative m_pResultHandlerHSMEncryptNative;
        tDelegateResultHandlerHSMDecrypt m_pResultHandlerHSMDecrypt;
        tDelegateResultHandlerHSMDecryptNative m_pResultHandlerHSMDecryptNative;
        tDelegateResultHandlerHSMGetRandomData m_pResultHandlerHSMGetRandomData;
        tDelegateResultHandlerHSMGetRandomDataNative m_pResultHandlerHSMGetRandomDataNative;
        tDelegateResultHandlerHSMGetChallenge m_pResultHandlerHSMGetChallenge;
        tDelegateResultHandlerHSMGetChallengeNative m_pResultHandlerHSMGetChallengeNative;
        tDelegateResultHandlerHSMAuthenticate m_pResultHandlerHSMAuthenticate;
        tDelegateResultHandlerHSMAuthenticateNative m_pResultHandlerHSMAuthenticateNative;
        tDelegateResultHandlerHSMSetPublicCertificate m_pResultHandlerHSMSetPublicCertificate;
        tDelegateResultHandlerHSMSetPublicCertificateNative m_pResultHandlerHSMSetPublicCertificateNative;
        tDelegateResultHandlerHSMSetWrappingKey m_pResultHandlerHSMSetWrappingKey;
        tDelegateResultHandlerHSMSetWrappingKeyNative m_pResultHandlerHSMSetWrappingKeyNative;
        tDelegateResultHandlerHSMSetAESKey m_pResultHandlerHSMSetAESKey;
        tDelegateResultHandlerHSMSetAESKeyNative m_pResultHandlerHSMSetAESKeyNative;
        /// <summary>
        /// The last four delegate fields are static, so one FoundReaderIP pair exists for the whole
        /// class. Whichever instance assigns last wins for all. A static reference keeps its
        /// delegate reachable even after every CRRU4 object is gone, until the field is overwritten
        /// or cleared.
        /// </summary>
        static tDelegateResultHandlerFoundReaderIP m_pResultHandlerFoundReaderIP;
        static tDelegateResultHandlerFoundReaderIPNative m_pResultHandlerFoundReaderIPNative;
        /// <summary>
        /// SendFactoryDefaultBroadcast follows the same static rule. Unlike m_csSearchReaderIP,
        /// these static fields are not readonly, so any instance can reassign them at any time.
        /// </summary>
        static tDelegateResultHandlerSendFactoryDefaultBroadcast m_pResultHandlerSendFactoryDefaultBroadcast;
        static tDelegateResultHandlerSendFactoryDefaultBroadcastNative m_pResultHandlerSendFactoryDefaultBroadcastNative;
    }
}
