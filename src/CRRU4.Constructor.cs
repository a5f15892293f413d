/*
 * Sets up a new CRRU4 instance in its constructor without opening a port or sending anything to a
 * device. The constructor works in three phases. First it clears the port handle and a long series
 * of caller-facing result-handler delegate fields, leaving each one unset. Then it binds a
 * parallel series of fields ending in Native to this instance's own ResultHandler...Native
 * methods, mostly one per cleared handler with the same base name. Last it creates the semaphore
 * and manual-reset events that other parts of the partial class wait on and signal, so those
 * objects exist before any other member can use them.
 */
using System;
using System.Security.Cryptography;
using System.Threading;




namespace RRU4DotNet
{
public partial class CRRU4 : IDisposable
{
#region Constructor and Destructor
    /// <summary>
    /// Parameterless and marked unsafe, which allows pointer types in the body. It only assigns
    /// fields: no port is opened, no device is contacted and no handler runs here. Because every
    /// field the rest of the partial class relies on is set before the constructor returns, members
    /// called on a new instance see either a null handler, a bound native delegate or a freshly
    /// created synchronization object, never a half-filled mix.
    /// </summary>
    public unsafe CRRU4()
    {
        // The port handle starts at null, before any port has been opened through this instance.
        m_pPort = null;
        // Caller-facing handlers start unset. A delegate field that is still null throws a
        // NullReferenceException if invoked directly, so any code that calls one of these must
        // test it for null first. That makes each handler opt-in: a caller assigns only the ones
        // it cares about.
        m_pResultHandlerGetMode = null;
        m_pResultHandlerSetMode = null;
        m_pResultHandlerGetCommunicationStandard = null;
        m_pResultHandlerSetCommunicationStandard = null;
        m_pResultHandlerGetERPPower = null;
        m_pResultHandlerSetERPPower = null;
        m_pResultHandlerGetCarrierFollowUpTime = null;
        m_pResultHandlerSetCarrierFollowUpTime = null;
        m_pResultHandlerGetAntennaMode = null;
        m_pResultHandlerSetAntennaMode = null;
        m_pResultHandlerGetPortMultiplexSequenceAndExposureTime = null;
        m_pResultHandlerSetPortMultiplexSequenceAndExposureTime = null;
        m_pResultHandlerGetCableLossAndAntennaGain = null;
        m_pResultHandlerSetCableLossAndAntennaGain = null;
        m_pResultHandlerGetETSIPortChannelList = null;
        m_pResultHandlerSetETSIPortChannelList = null;
        m_pResultHandlerGetETSIPortChannelSwitchingMode = null;
        m_pResultHandlerSetETSIPortChannelSwitchingMode = null;
        m_pResultHandlerGetProfileList = null;
        m_pResultHandlerGetProfile = null;
        m_pResultHandlerSetProfile = null;
        m_pResultHandlerGetModulationType = null;
        m_pResultHandlerSetModulationType = null;
        m_pResultHandlerGetExtendedResultFlag = null;
        m_pResultHandlerSetExtendedResultFlag = null;
        m_pResultHandlerGetErrorStatus = null;
        m_pResultHandlerClearErrorStatus = null;
        
        // Parameter-set and device-configuration handlers follow the same rule. Most come as
        // Get/Set pairs, but Save, ActiveParameterSet and LoadFactoryDefaults stand alone, so
        // assigning the Get half of a pair never fills its Set half.
        m_pResultHandlerGetDefaultParameterSet = null;
        m_pResultHandlerSetDefaultParameterSet = null;
        m_pResultHandlerGetActiveParameterSet = null;
        m_pResultHandlerSetActiveParameterSet = null;
        m_pResultHandlerSaveActiveParameterSet = null;
        m_pResultHandlerGetParameterByConfigId = null;
        m_pResultHandlerSetParameterByConfigId = null;
        m_pResultHandlerGetIOCardHwConfig = null;
        m_pResultHandlerSetIOCardHwConfig = null;
        m_pResultHandlerGetIOCardProtocolConfig = null;
        m_pResultHandlerSetIOCardProtocolConfig = null;
        m_pResultHandlerGetTime = null;
        m_pResultHandlerSetTime = null;
        m_pResultHandlerGetTemperature = null;
        m_pResultHandlerGetSwVersion = null;
        m_pResultHandlerGetSwVersionEx = null;
        m_pResultHandlerGetHwVersion = null;
        m_pResultHandlerGetLicenseKey = null;
        m_pResultHandlerSetLicenseKey = null;
        m_pResultHandlerGetIOCardExtendedInfo = null;
        m_pResultHandlerSetConfigPassword = null;
        m_pResultHandlerEnterConfigPassword = null;
        m_pResultHandlerLoadFactoryDefaults = null;

        // Each firmware-update stage (prepare, transmit data, flash) has its own field. Assigning
        // one leaves the other two null, so a caller that wants results for all three stages must
        // assign all three.
        m_pResultHandlerFirmwareUpdatePrepare = null;
        m_pResultHandlerFirmwareUpdateTransmitData = null;
        m_pResultHandlerFirmwareUpdateFlash = null;

        // System actions and device identity queries, cleared like the rest. Reboot and Buzzer
        // have no Get/Set partner.
        m_pResultHandlerRebootSystem = null;
        m_pResultHandlerActivateBuzzer = null;
        m_pResultHandlerGetDeviceSerialNumber = null;
        m_pResultHandlerGetDeviceTypeNumber = null;

        // Session/target, initial Q and air-communication error-count handlers, each a Get/Set
        // pair set independently.
        m_pResultHandlerGetSelSessionAndTarget = null;
        m_pResultHandlerSetSelSessionAndTarget = null;
        m_pResultHandlerGetInitialQ = null;
        m_pResultHandlerSetInitialQ = null;
        m_pResultHandlerGetMaxAirCommErrorCount = null;
        m_pResultHandlerSetMaxAirCommErrorCount = null;

        // Only the Get/Set pair for the observed-list parameters is cleared here; its native
        // delegates are bound further down.
        m_pResultHandlerGetASyncObservedListParameters = null;
        m_pResultHandlerSetASyncObservedListParameters = null;

        // Select-filter handlers come as two separate pairs, on/off and data. Setting the on/off
        // handler does not cover the data handler.
        m_pResultHandlerGetSelectFilterOnOff = null;
        m_pResultHandlerSetSelectFilterOnOff = null;
        m_pResultHandlerGetSelectFilterData = null;
        m_pResultHandlerSetSelectFilterData = null;
        
        // GPIO handlers include the action-list operations (add, clear, assign input, get, set).
        // Each has its own field, so a handler for one operation is not reused for the others.
        m_pResultHandlerGPIOGetIOData = null;
        m_pResultHandlerGPIOSetOutput = null;
        m_pResultHandlerGPIOAddActionToActionlist = null;
        m_pResultHandlerGPIOClearActionlist = null;
        m_pResultHandlerGPIOAssignInputToActionlist = null;
        m_pResultHandlerGPIOGetActionlist = null;
        m_pResultHandlerGPIOSetActionlist = null;
        
        // A single LED handler, distinct from the LED-mode pair cleared further down.
        m_pResultHandlerSetLED = null;

        // Synchronous tag operations mostly come in Any/Specific pairs, one field per variant. A
        // caller that issues both variants of a command has to assign both fields.
        m_pResultHandlerSyncGetEPCs = null;
        m_pResultHandlerSyncBulkGetEPCs = null;
        m_pResultHandlerSyncReadDataAny = null;
        m_pResultHandlerSyncReadDataSpecific = null;
        m_pResultHandlerSyncMultiReadDataAny = null;
        m_pResultHandlerSyncMultiReadDataSpecific = null;
        m_pResultHandlerSyncReadVarAny = null;
        m_pResultHandlerSyncReadVarSpecific = null;
        m_pResultHandlerSyncWriteDataAny = null;
        m_pResultHandlerSyncWriteDataSpecific = null;
        m_pResultHandlerSyncWriteMaskedDataAny = null;
        m_pResultHandlerSyncWriteMaskedDataSpecific = null;
        m_pResultHandlerSyncBlockEraseAny = null;
        m_pResultHandlerSyncBlockEraseSpecific = null;
        m_pResultHandlerSyncLockAny = null;
        m_pResultHandlerSyncLockSpecific = null;
        m_pResultHandlerSyncKillAny = null;
        m_pResultHandlerSyncKillSpecific = null;
        m_pResultHandlerSyncBlockPermalockAny = null;
        m_pResultHandlerSyncBlockPermalockSpecific = null;
        m_pResultHandlerSyncAuthenticateAny = null;
        m_pResultHandlerSyncAuthenticateSpecific = null;
        m_pResultHandlerSyncUntraceableAny = null;
        m_pResultHandlerSyncUntraceableSpecific = null;
        m_pResultHandlerSyncReadBufferAny = null;
        m_pResultHandlerSyncReadBufferSpecific = null;
        m_pResultHandlerSyncReadAfterWriteAny = null;
        m_pResultHandlerSyncReadAfterWriteSpecific = null;
        m_pResultHandlerSyncReadAndAuthenticateAny = null;
        m_pResultHandlerSyncReadAndAuthenticateSpecific = null;
        m_pResultHandlerSyncSJ5511ActivateSecureModeAny = null;
        m_pResultHandlerSyncSJ5511ActivateSecureModeSpecific = null;
        m_pResultHandlerSyncSJ5511AuthenticateOBUAny = null;
        m_pResultHandlerSyncSJ5511AuthenticateOBUSpecific = null;
        
        // In this run the pairing is not uniform. WriteEPCSpecific, WriteEPCToSingleTag and
        // RSSILedBarSpecific have no Any partner, and NXPG2XEASAlarm carries neither suffix, so
        // pairs must be matched by full name rather than assumed.
        m_pResultHandlerSyncWriteEPCSpecific = null;
        m_pResultHandlerSyncWriteEPCToSingleTag = null;
        m_pResultHandlerSyncNXPG2XReadProtectAny = null;
        m_pResultHandlerSyncNXPG2XReadProtectSpecific = null;
        m_pResultHandlerSyncNXPG2XResetReadProtectAny = null;
        m_pResultHandlerSyncNXPG2XResetReadProtectSpecific = null;
        m_pResultHandlerSyncNXPG2XChangeEASAny = null;
        m_pResultHandlerSyncNXPG2XChangeEASSpecific = null;
        m_pResultHandlerSyncNXPG2XEASAlarm = null;
        m_pResultHandlerSyncRSSILedBarSpecific = null;

        // Asynchronous operations come in pairs ending in Sync and ASync. Each suffix is its own
        // delegate field and starts null independently of the other.
        m_pResultHandlerASyncGetRawEPCsSync = null;
        m_pResultHandlerASyncGetRawEPCsASync = null;
        m_pResultHandlerASyncGetEPCsSync = null;
        m_pResultHandlerASyncGetEPCsASync = null;
        m_pResultHandlerASyncReadDataAnySync = null;
        m_pResultHandlerASyncReadDataAnyASync = null;
        m_pResultHandlerASyncMultiReadDataAnySync = null;
        m_pResultHandlerASyncMultiReadDataAnyASync = null;
        m_pResultHandlerASyncReadVarAnySync = null;
        m_pResultHandlerASyncReadVarAnyASync = null;
        m_pResultHandlerASyncWriteDataAnySync = null;
        m_pResultHandlerASyncWriteDataAnyASync = null;
        m_pResultHandlerASyncWriteMaskedDataAnySync = null;
        m_pResultHandlerASyncWriteMaskedDataAnyASync = null;
        m_pResultHandlerASyncBlockEraseAnySync = null;
        m_pResultHandlerASyncBlockEraseAnyASync = null;
        m_pResultHandlerASyncLockAnySync = null;
        m_pResultHandlerASyncLockAnyASync = null;
        m_pResultHandlerASyncKillAnySync = null;
        m_pResultHandlerASyncKillAnyASync = null;
        m_pResultHandlerASyncBlockPermalockAnySync = null;
        m_pResultHandlerASyncBlockPermalockAnyASync = null;
        m_pResultHandlerASyncAuthenticateAnySync = null;
        m_pResultHandlerASyncAuthenticateAnyASync = null;
        m_pResultHandlerASyncUntraceableAnySync = null;
        m_pResultHandlerASyncUntraceableAnyASync = null;
        m_pResultHandlerASyncReadBufferAnySync = null;
        m_pResultHandlerASyncReadBufferAnyASync = null;
        m_pResultHandlerASyncReadAfterWriteAnySync = null;
        m_pResultHandlerASyncReadAfterWriteAnyASync = null;
        m_pResultHandlerASyncReadDataRawSync = null;
        m_pResultHandlerASyncReadDataRawASync = null;
        m_pResultHandlerASyncReadAndAuthenticateAnySync = null;
        m_pResultHandlerASyncReadAndAuthenticateAnyASync = null;
        
        // Vendor-specific asynchronous commands follow the same Sync/ASync pairing. NXPG2XEASAlarm
        // appears here with both suffixes even though its synchronous counterpart above has no
        // Any/Specific split.
        m_pResultHandlerASyncSJ5511ActivateSecureModeAnySync = null;
        m_pResultHandlerASyncSJ5511ActivateSecureModeAnyASync = null;
        m_pResultHandlerASyncSJ5511AuthenticateOBUAnySync = null;
        m_pResultHandlerASyncSJ5511AuthenticateOBUAnyASync = null;
        m_pResultHandlerASyncNXPG2XReadProtectAnySync = null;
        m_pResultHandlerASyncNXPG2XReadProtectAnyASync = null;
        m_pResultHandlerASyncNXPG2XResetReadProtectAnySync = null;
        m_pResultHandlerASyncNXPG2XResetReadProtectAnyASync = null;
        m_pResultHandlerASyncNXPG2XChangeEASAnySync = null;
        m_pResultHandlerASyncNXPG2XChangeEASAnyASync = null;
        m_pResultHandlerASyncNXPG2XEASAlarmSync = null;
        m_pResultHandlerASyncNXPG2XEASAlarmASync = null;
        
        // A single handler for stopping an asynchronous command, with no Sync/ASync split.
        m_pResultHandlerASyncStopCommand = null;

        // A single tag-rate handler, also without a suffix pair.
        m_pResultHandlerASyncGetTagRate = null;

        // Antenna, frequency, carrier and measurement handlers are single fields rather than
        // pairs, except that the carrier and random-modulation switches are each one On/Off field.
        m_pResultHandlerGetAntennaList = null;
        m_pResultHandlerSetAntenna = null;
        m_pResultHandlerSelectFrequencyAndSwitchCarrierOn = null;
        m_pResultHandlerSetFrequency = null;
        m_pResultHandlerGetNoiseValue = null;
        m_pResultHandlerGetETSILBTReferenceNoiseValue = null;
        m_pResultHandlerCarrierOnOff = null;
        m_pResultHandlerRandomModulationOnOff = null;
        m_pResultHandlerMeasureTxPower = null;
        m_pResultHandlerMeasureRxPower = null;
        m_pResultHandlerMeasureVSWR = null;

        // A single inventory-start handler, cleared on its own.
        m_pResultHandlerStartInventory = null;

        // The two tag-opening handlers, noninventoried and specific, are kept separate.
        m_pResultHandlerOpenNoninventoriedTag = null;
        m_pResultHandlerOpenSpecificTag = null;
        
        // Low-level sequence and Gen2 command handlers, one field per command. Assigning the
        // handler for Query does not cover QueryAdjust or QueryRep.
        m_pResultHandlerDirectBulkGetEPCs = null;
        m_pResultHandlerExecuteAccessSequence = null;
        m_pResultHandlerExecuteKillSequence = null;
        m_pResultHandlerExecuteWriteSequence = null;
        m_pResultHandlerTxGen2CommandSelect = null;
        m_pResultHandlerTxGen2CommandACK = null;
        m_pResultHandlerTxGen2CommandNAK = null;
        m_pResultHandlerTxGen2CommandReqRN = null;
        m_pResultHandlerTxGen2CommandAccess = null;
        m_pResultHandlerTxGen2CommandRead = null;
        m_pResultHandlerTxGen2CommandWrite = null;
        m_pResultHandlerTxGen2CommandKill = null;
        m_pResultHandlerTxGen2CommandLock = null;
        m_pResultHandlerTxGen2CommandBlockWrite = null;
        m_pResultHandlerTxGen2CommandBlockErase = null;
        m_pResultHandlerTxGen2CommandQuery = null;
        m_pResultHandlerTxGen2CommandQueryAdjust = null;
        m_pResultHandlerTxGen2CommandQueryRep = null;
        m_pResultHandlerTxGen2CommandAuthenticate = null;
        m_pResultHandlerTxSJ5511AuthenticateOBU = null;
        m_pResultHandlerOpenNoninventoriedTagAndSJ5511AuthenticateOBU = null;
        m_pResultHandlerTxGen2CommandCustomCommand = null;
        m_pResultHandlerEN302208TestmodulationOnOff = null;
        
        // Read-until-end-of-bank handlers mix both naming schemes: a Sync Any/Specific pair and an
        // ASync pair with AnySync/AnyASync suffixes.
        m_pResultHandlerSyncReadDataUntilEndOfBankAny = null;
        m_pResultHandlerSyncReadDataUntilEndOfBankSpecific = null;
        m_pResultHandlerASyncReadDataUntilEndOfBankAnySync = null;
        m_pResultHandlerASyncReadDataUntilEndOfBankAnyASync = null;

        // General message, internal-error and reader custom-command handlers. The internal-error
        // field is cleared here but gets no Native binding below, while a port-closed Native
        // delegate is bound below with no caller-facing field cleared here.
        m_pResultHandlerMessage = null;
        m_pResultHandlerInternalError = null;
        m_pResultHandlerReaderCustomCommand = null;

        // LED-mode and uptime handlers are cleared near the end of this list, but their Native
        // bindings sit much earlier. Order has no effect because each assignment is independent.
        m_pResultHandlerGetLEDMode = null;
        m_pResultHandlerSetLEDMode = null;

        m_pResultHandlerGetUptimeInMilliseconds = null;
        m_pResultHandlerGetUptimeInSeconds = null;
        
        // A single handler for the KBRPTInterProcComm name, kept as it stands.
        m_pResultHandlerKBRPTInterProcComm = null;
                                                       
        // Handlers for the KRAI-prefixed operations, one field per operation.
        m_pResultHandlerKRAIInitializePort = null;
        m_pResultHandlerKRAIGetPortInfo = null;
        m_pResultHandlerKRAISetLED = null;
        m_pResultHandlerKRAIGetSwVersion = null;

        // QueryXY Get/Set pair, cleared like the others.
        m_pResultHandlerGetQueryXY = null;
        m_pResultHandlerSetQueryXY = null;

        // A single handler for the communication-standard list, separate from the Get/Set
        // communication-standard pair cleared at the top.
        m_pResultHandlerGetCommunicationStandardList = null;

        // HSM handlers, one per operation. The three key and certificate setters are separate
        // fields, so assigning one leaves the others null.
        m_pResultHandlerHSMEncrypt = null;
        m_pResultHandlerHSMDecrypt = null;
        m_pResultHandlerHSMGetRandomData = null;
        m_pResultHandlerHSMGetChallenge = null;
        m_pResultHandlerHSMAuthenticate = null;
        m_pResultHandlerHSMSetPublicCertificate = null;
        m_pResultHandlerHSMSetWrappingKey = null;
        m_pResultHandlerHSMSetAESKey = null;

        // Second phase: each Native field gets a delegate created from a method group of this
        // instance, bound to this object. Storing it in a field keeps that one delegate instance
        // reachable for as long as the CRRU4 object is, and the same instance can be handed out
        // every time it is needed instead of creating a new one per call.
        m_pResultHandlerGetModeNative = ResultHandlerGetModeNative;
        // GetMode has an extra ProtCheck binding to its own method, and no caller-facing ProtCheck
        // field is cleared above, so it stands outside the usual pairing.
        m_pResultHandlerGetModeNativeProtCheck = ResultHandlerGetModeNativeProtCheck;
        m_pResultHandlerSetModeNative = ResultHandlerSetModeNative;
        m_pResultHandlerGetCommunicationStandardNative = ResultHandlerGetCommunicationStandardNative;
        m_pResultHandlerSetCommunicationStandardNative = ResultHandlerSetCommunicationStandardNative;
        m_pResultHandlerGetERPPowerNative = ResultHandlerGetERPPowerNative;
        m_pResultHandlerSetERPPowerNative = ResultHandlerSetERPPowerNative;
        m_pResultHandlerGetCarrierFollowUpTimeNative = ResultHandlerGetCarrierFollowUpTimeNative;
        m_pResultHandlerSetCarrierFollowUpTimeNative = ResultHandlerSetCarrierFollowUpTimeNative;
        m_pResultHandlerGetAntennaModeNative = ResultHandlerGetAntennaModeNative;
        m_pResultHandlerSetAntennaModeNative = ResultHandlerSetAntennaModeNative;
        m_pResultHandlerGetPortMultiplexSequenceAndExposureTimeNative = ResultHandlerGetPortMultiplexSequenceAndExposureTimeNative;
        m_pResultHandlerSetPortMultiplexSequenceAndExposureTimeNative = ResultHandlerSetPortMultiplexSequenceAndExposureTimeNative;
        m_pResultHandlerGetCableLossAndAntennaGainNative = ResultHandlerGetCableLossAndAntennaGainNative;
        m_pResultHandlerSetCableLossAndAntennaGainNative = ResultHandlerSetCableLossAndAntennaGainNative;
        m_pResultHandlerGetETSIPortChannelListNative = ResultHandlerGetETSIPortChannelListNative;
        m_pResultHandlerSetETSIPortChannelListNative = ResultHandlerSetETSIPortChannelListNative;
        m_pResultHandlerGetETSIPortChannelSwitchingModeNative = ResultHandlerGetETSIPortChannelSwitchingModeNative;
        m_pResultHandlerSetETSIPortChannelSwitchingModeNative = ResultHandlerSetETSIPortChannelSwitchingModeNative;
        m_pResultHandlerGetProfileListNative = ResultHandlerGetProfileListNative;
        m_pResultHandlerGetProfileNative = ResultHandlerGetProfileNative;
        m_pResultHandlerSetProfileNative = ResultHandlerSetProfileNative;
        m_pResultHandlerGetModulationTypeNative = ResultHandlerGetModulationTypeNative;
        m_pResultHandlerSetModulationTypeNative = ResultHandlerSetModulationTypeNative;
        m_pResultHandlerGetExtendedResultFlagNative = ResultHandlerGetExtendedResultFlagNative;
        m_pResultHandlerSetExtendedResultFlagNative = ResultHandlerSetExtendedResultFlagNative;
        m_pResultHandlerGetErrorStatusNative = ResultHandlerGetErrorStatusNative;
        m_pResultHandlerClearErrorStatusNative = ResultHandlerClearErrorStatusNative;
        
        // Parameter-set, IO-card, time, version, license and password bindings mirror the second
        // cleared group name for name. A new operation added there would need its Native binding
        // added here as well.
        m_pResultHandlerGetDefaultParameterSetNative = ResultHandlerGetDefaultParameterSetNative;
        m_pResultHandlerSetDefaultParameterSetNative = ResultHandlerSetDefaultParameterSetNative;
        m_pResultHandlerGetActiveParameterSetNative = ResultHandlerGetActiveParameterSetNative;
        m_pResultHandlerSetActiveParameterSetNative = ResultHandlerSetActiveParameterSetNative;
        m_pResultHandlerSaveActiveParameterSetNative = ResultHandlerSaveActiveParameterSetNative;
        m_pResultHandlerGetParameterByConfigIdNative = ResultHandlerGetParameterByConfigIdNative;
        m_pResultHandlerSetParameterByConfigIdNative = ResultHandlerSetParameterByConfigIdNative;
        m_pResultHandlerGetIOCardHwConfigNative = ResultHandlerGetIOCardHwConfigNative;
        m_pResultHandlerSetIOCardHwConfigNative = ResultHandlerSetIOCardHwConfigNative;
        m_pResultHandlerGetIOCardProtocolConfigNative = ResultHandlerGetIOCardProtocolConfigNative;
        m_pResultHandlerSetIOCardProtocolConfigNative = ResultHandlerSetIOCardProtocolConfigNative;
        m_pResultHandlerGetTimeNative = ResultHandlerGetTimeNative;
        m_pResultHandlerSetTimeNative = ResultHandlerSetTimeNative;
        m_pResultHandlerGetTemperatureNative = ResultHandlerGetTemperatureNative;
        m_pResultHandlerGetSwVersionNative = ResultHandlerGetSwVersionNative;
        m_pResultHandlerGetSwVersionExNative = ResultHandlerGetSwVersionExNative;
        m_pResultHandlerGetHwVersionNative = ResultHandlerGetHwVersionNative;
        m_pResultHandlerGetLicenseKeyNative = ResultHandlerGetLicenseKeyNative;
        m_pResultHandlerSetLicenseKeyNative = ResultHandlerSetLicenseKeyNative;
        m_pResultHandlerGetIOCardExtendedInfoNative = ResultHandlerGetIOCardExtendedInfoNative;
        m_pResultHandlerSetConfigPasswordNative = ResultHandlerSetConfigPasswordNative;
        m_pResultHandlerEnterConfigPasswordNative = ResultHandlerEnterConfigPasswordNative;
        m_pResultHandlerLoadFactoryDefaultsNative = ResultHandlerLoadFactoryDefaultsNative;

        // The three firmware-update stages each bind their own native method, matching the three
        // separate caller-facing fields.
        m_pResultHandlerFirmwareUpdatePrepareNative = ResultHandlerFirmwareUpdatePrepareNative;
        m_pResultHandlerFirmwareUpdateTransmitDataNative = ResultHandlerFirmwareUpdateTransmitDataNative;
        m_pResultHandlerFirmwareUpdateFlashNative = ResultHandlerFirmwareUpdateFlashNative;

        // Reboot, buzzer and device identity bindings, one method per field.
        m_pResultHandlerRebootSystemNative = ResultHandlerRebootSystemNative;
        m_pResultHandlerActivateBuzzerNative = ResultHandlerActivateBuzzerNative;
        m_pResultHandlerGetDeviceSerialNumberNative = ResultHandlerGetDeviceSerialNumberNative;
        m_pResultHandlerGetDeviceTypeNumberNative = ResultHandlerGetDeviceTypeNumberNative;

        // LED-mode bindings appear here, earlier than their cleared counterparts. Pairs must be
        // located by name, not by position.
        m_pResultHandlerGetLEDModeNative = ResultHandlerGetLEDModeNative;
        m_pResultHandlerSetLEDModeNative = ResultHandlerSetLEDModeNative;

        // Uptime in milliseconds and in seconds bind to two separate methods, one per unit.
        m_pResultHandlerGetUptimeInMillisecondsNative = ResultHandlerGetUptimeInMillisecondsNative;
        m_pResultHandlerGetUptimeInSecondsNative = ResultHandlerGetUptimeInSecondsNative;

        // Session/target, Q and error-count bindings, each Get and Set bound separately.
        m_pResultHandlerGetSelSessionAndTargetNative = ResultHandlerGetSelSessionAndTargetNative;
        m_pResultHandlerSetSelSessionAndTargetNative = ResultHandlerSetSelSessionAndTargetNative;
        m_pResultHandlerGetInitialQNative = ResultHandlerGetInitialQNative;
        m_pResultHandlerSetInitialQNative = ResultHandlerSetInitialQNative;
        m_pResultHandlerGetMaxAirCommErrorCountNative = ResultHandlerGetMaxAirCommErrorCountNative;
        m_pResultHandlerSetMaxAirCommErrorCountNative = ResultHandlerSetMaxAirCommErrorCountNative;

        // Observed-list parameter bindings match the pair cleared above.
        m_pResultHandlerGetASyncObservedListParametersNative = ResultHandlerGetASyncObservedListParametersNative;
        m_pResultHandlerSetASyncObservedListParametersNative = ResultHandlerSetASyncObservedListParametersNative;

        // Select-filter bindings keep the on/off and data pairs apart, as the cleared fields do.
        m_pResultHandlerGetSelectFilterOnOffNative = ResultHandlerGetSelectFilterOnOffNative;
        m_pResultHandlerSetSelectFilterOnOffNative = ResultHandlerSetSelectFilterOnOffNative;
        m_pResultHandlerGetSelectFilterDataNative = ResultHandlerGetSelectFilterDataNative;
        m_pResultHandlerSetSelectFilterDataNative = ResultHandlerSetSelectFilterDataNative;
        
        // GPIO bindings, one native method per action-list operation.
        m_pResultHandlerGPIOGetIODataNative = ResultHandlerGPIOGetIODataNative;
        m_pResultHandlerGPIOSetOutputNative = ResultHandlerGPIOSetOutputNative;
        m_pResultHandlerGPIOAddActionToActionlistNative = ResultHandlerGPIOAddActionToActionlistNative;
        m_pResultHandlerGPIOClearActionlistNative = ResultHandlerGPIOClearActionlistNative;
        m_pResultHandlerGPIOAssignInputToActionlistNative = ResultHandlerGPIOAssignInputToActionlistNative;
        m_pResultHandlerGPIOGetActionlistNative = ResultHandlerGPIOGetActionlistNative;
        m_pResultHandlerGPIOSetActionlistNative = ResultHandlerGPIOSetActionlistNative;
        
        // The single LED binding matches its single cleared field.
        m_pResultHandlerSetLEDNative = ResultHandlerSetLEDNative;

        // Synchronous tag-operation bindings keep the Any/Specific split, one native method per
        // variant.
        m_pResultHandlerSyncGetEPCsNative = ResultHandlerSyncGetEPCsNative;
        m_pResultHandlerSyncBulkGetEPCsNative = ResultHandlerSyncBulkGetEPCsNative;
        m_pResultHandlerSyncReadDataAnyNative = ResultHandlerSyncReadDataAnyNative;
        m_pResultHandlerSyncReadDataSpecificNative = ResultHandlerSyncReadDataSpecificNative;
        m_pResultHandlerSyncMultiReadDataAnyNative = ResultHandlerSyncMultiReadDataAnyNative;
        m_pResultHandlerSyncMultiReadDataSpecificNative = ResultHandlerSyncMultiReadDataSpecificNative;
        m_pResultHandlerSyncReadVarAnyNative = ResultHandlerSyncReadVarAnyNative;
        m_pResultHandlerSyncReadVarSpecificNative = ResultHandlerSyncReadVarSpecificNative;
        m_pResultHandlerSyncWriteDataAnyNative = ResultHandlerSyncWriteDataAnyNative;
        m_pResultHandlerSyncWriteDataSpecificNative = ResultHandlerSyncWriteDataSpecificNative;
        m_pResultHandlerSyncWriteMaskedDataAnyNative = ResultHandlerSyncWriteMaskedDataAnyNative;
        m_pResultHandlerSyncWriteMaskedDataSpecificNative = ResultHandlerSyncWriteMaskedDataSpecificNative;
        m_pResultHandlerSyncBlockEraseAnyNative = ResultHandlerSyncBlockEraseAnyNative;
        m_pResultHandlerSyncBlockEraseSpecificNative = ResultHandlerSyncBlockEraseSpecificNative;
        m_pResultHandlerSyncLockAnyNative = ResultHandlerSyncLockAnyNative;
        m_pResultHandlerSyncLockSpecificNative = ResultHandlerSyncLockSpecificNative;
        m_pResultHandlerSyncKillAnyNative = ResultHandlerSyncKillAnyNative;
        m_pResultHandlerSyncKillSpecificNative = ResultHandlerSyncKillSpecificNative;
        m_pResultHandlerSyncBlockPermalockAnyNative = ResultHandlerSyncBlockPermalockAnyNative;
        m_pResultHandlerSyncBlockPermalockSpecificNative = ResultHandlerSyncBlockPermalockSpecificNative;
        m_pResultHandlerSyncAuthenticateAnyNative = ResultHandlerSyncAuthenticateAnyNative;
        m_pResultHandlerSyncAuthenticateSpecificNative = ResultHandlerSyncAuthenticateSpecificNative;
        m_pResultHandlerSyncUntraceableAnyNative = ResultHandlerSyncUntraceableAnyNative;
        m_pResultHandlerSyncUntraceableSpecificNative = ResultHandlerSyncUntraceableSpecificNative;
        m_pResultHandlerSyncReadBufferAnyNative = ResultHandlerSyncReadBufferAnyNative;
        m_pResultHandlerSyncReadBufferSpecificNative = ResultHandlerSyncReadBufferSpecificNative;
        m_pResultHandlerSyncReadAfterWriteAnyNative = ResultHandlerSyncReadAfterWriteAnyNative;
        m_pResultHandlerSyncReadAfterWriteSpecificNative = ResultHandlerSyncReadAfterWriteSpecificNative;
        m_pResultHandlerSyncReadAndAuthenticateAnyNative = ResultHandlerSyncReadAndAuthenticateAnyNative;
        m_pResultHandlerSyncReadAndAuthenticateSpecificNative = ResultHandlerSyncReadAndAuthenticateSpecificNative;

        // Vendor-specific secure-mode and authentication bindings, again split into Any and
        // Specific.
        m_pResultHandlerSyncSJ5511ActivateSecureModeAnyNative = ResultHandlerSyncSJ5511ActivateSecureModeAnyNative;
        m_pResultHandlerSyncSJ5511ActivateSecureModeSpecificNative = ResultHandlerSyncSJ5511ActivateSecureModeSpecificNative;
        m_pResultHandlerSyncSJ5511AuthenticateOBUAnyNative = ResultHandlerSyncSJ5511AuthenticateOBUAnyNative;
        m_pResultHandlerSyncSJ5511AuthenticateOBUSpecificNative = ResultHandlerSyncSJ5511AuthenticateOBUSpecificNative;
        
        // These bindings repeat the irregular pairing of the matching cleared run: single-variant
        // write and RSSI entries, and an EAS alarm with no suffix.
        m_pResultHandlerSyncWriteEPCSpecificNative = ResultHandlerSyncWriteEPCSpecificNative;
        m_pResultHandlerSyncWriteEPCToSingleTagNative = ResultHandlerSyncWriteEPCToSingleTagNative;
        m_pResultHandlerSyncNXPG2XReadProtectAnyNative = ResultHandlerSyncNXPG2XReadProtectAnyNative;
        m_pResultHandlerSyncNXPG2XReadProtectSpecificNative = ResultHandlerSyncNXPG2XReadProtectSpecificNative;
        m_pResultHandlerSyncNXPG2XResetReadProtectAnyNative = ResultHandlerSyncNXPG2XResetReadProtectAnyNative;
        m_pResultHandlerSyncNXPG2XResetReadProtectSpecificNative = ResultHandlerSyncNXPG2XResetReadProtectSpecificNative;
        m_pResultHandlerSyncNXPG2XChangeEASAnyNative = ResultHandlerSyncNXPG2XChangeEASAnyNative;
        m_pResultHandlerSyncNXPG2XChangeEASSpecificNative = ResultHandlerSyncNXPG2XChangeEASSpecificNative;
        m_pResultHandlerSyncNXPG2XEASAlarmNative = ResultHandlerSyncNXPG2XEASAlarmNative;
        m_pResultHandlerSyncRSSILedBarSpecificNative = ResultHandlerSyncRSSILedBarSpecificNative;

        // Asynchronous bindings keep the Sync/ASync split, so each suffix has its own native
        // method.
        m_pResultHandlerASyncGetRawEPCsSyncNative = ResultHandlerASyncGetRawEPCsSyncNative;
        m_pResultHandlerASyncGetRawEPCsASyncNative = ResultHandlerASyncGetRawEPCsASyncNative;
        m_pResultHandlerASyncGetEPCsSyncNative = ResultHandlerASyncGetEPCsSyncNative;
        m_pResultHandlerASyncGetEPCsASyncNative = ResultHandlerASyncGetEPCsASyncNative;
        m_pResultHandlerASyncReadDataAnySyncNative = ResultHandlerASyncReadDataAnySyncNative;
        m_pResultHandlerASyncReadDataAnyASyncNative = ResultHandlerASyncReadDataAnyASyncNative;
        m_pResultHandlerASyncMultiReadDataAnySyncNative = ResultHandlerASyncMultiReadDataAnySyncNative;
        m_pResultHandlerASyncMultiReadDataAnyASyncNative = ResultHandlerASyncMultiReadDataAnyASyncNative;
        m_pResultHandlerASyncReadVarAnySyncNative = ResultHandlerASyncReadVarAnySyncNative;
        m_pResultHandlerASyncReadVarAnyASyncNative = ResultHandlerASyncReadVarAnyASyncNative;
        m_pResultHandlerASyncWriteDataAnySyncNative = ResultHandlerASyncWriteDataAnySyncNative;
        m_pResultHandlerASyncWriteDataAnyASyncNative = ResultHandlerASyncWriteDataAnyASyncNative;
        m_pResultHandlerASyncWriteMaskedDataAnySyncNative = ResultHandlerASyncWriteMaskedDataAnySyncNative;
        m_pResultHandlerASyncWriteMaskedDataAnyASyncNative = ResultHandlerASyncWriteMaskedDataAnyASyncNative;
        m_pResultHandlerASyncBlockEraseAnySyncNative = ResultHandlerASyncBlockEraseAnySyncNative;
        m_pResultHandlerASyncBlockEraseAnyASyncNative = ResultHandlerASyncBlockEraseAnyASyncNative;
        m_pResultHandlerASyncLockAnySyncNative = ResultHandlerASyncLockAnySyncNative;
        m_pResultHandlerASyncLockAnyASyncNative = ResultHandlerASyncLockAnyASyncNative;
        m_pResultHandlerASyncKillAnySyncNative = ResultHandlerASyncKillAnySyncNative;
        m_pResultHandlerASyncKillAnyASyncNative = ResultHandlerASyncKillAnyASyncNative;
        m_pResultHandlerASyncBlockPermalockAnySyncNative = ResultHandlerASyncBlockPermalockAnySyncNative;
        m_pResultHandlerASyncBlockPermalockAnyASyncNative = ResultHandlerASyncBlockPermalockAnyASyncNative;
        m_pResultHandlerASyncAuthenticateAnySyncNative = ResultHandlerASyncAuthenticateAnySyncNative;
        m_pResultHandlerASyncAuthenticateAnyASyncNative = ResultHandlerASyncAuthenticateAnyASyncNative;
        m_pResultHandlerASyncUntraceableAnySyncNative = ResultHandlerASyncUntraceableAnySyncNative;
        m_pResultHandlerASyncUntraceableAnyASyncNative = ResultHandlerASyncUntraceableAnyASyncNative;
        m_pResultHandlerASyncReadBufferAnySyncNative = ResultHandlerASyncReadBufferAnySyncNative;
        m_pResultHandlerASyncReadBufferAnyASyncNative = ResultHandlerASyncReadBufferAnyASyncNative;
        m_pResultHandlerASyncReadAfterWriteAnySyncNative = ResultHandlerASyncReadAfterWriteAnySyncNative;
        m_pResultHandlerASyncReadAfterWriteAnyASyncNative = ResultHandlerASyncReadAfterWriteAnyASyncNative;
        m_pResultHandlerASyncReadDataRawSyncNative = ResultHandlerASyncReadDataRawSyncNative;
        m_pResultHandlerASyncReadDataRawASyncNative = ResultHandlerASyncReadDataRawASyncNative;
        m_pResultHandlerASyncReadAndAuthenticateAnySyncNative = ResultHandlerASyncReadAndAuthenticateAnySyncNative;
        
        // The ASync half of the read-and-authenticate pair, bound separately from its Sync half
        // above.
        m_pResultHandlerASyncReadAndAuthenticateAnyASyncNative = ResultHandlerASyncReadAndAuthenticateAnyASyncNative;

        // Vendor-specific asynchronous bindings, Sync and ASync each bound on its own.
        m_pResultHandlerASyncSJ5511ActivateSecureModeAnySyncNative = ResultHandlerASyncSJ5511ActivateSecureModeAnySyncNative;
        m_pResultHandlerASyncSJ5511ActivateSecureModeAnyASyncNative = ResultHandlerASyncSJ5511ActivateSecureModeAnyASyncNative;
        m_pResultHandlerASyncSJ5511AuthenticateOBUAnySyncNative = ResultHandlerASyncSJ5511AuthenticateOBUAnySyncNative;
        m_pResultHandlerASyncSJ5511AuthenticateOBUAnyASyncNative = ResultHandlerASyncSJ5511AuthenticateOBUAnyASyncNative;
        m_pResultHandlerASyncNXPG2XReadProtectAnySyncNative = ResultHandlerASyncNXPG2XReadProtectAnySyncNative;
        m_pResultHandlerASyncNXPG2XReadProtectAnyASyncNative = ResultHandlerASyncNXPG2XReadProtectAnyASyncNative;
        m_pResultHandlerASyncNXPG2XResetReadProtectAnySyncNative = ResultHandlerASyncNXPG2XResetReadProtectAnySyncNative;
        m_pResultHandlerASyncNXPG2XResetReadProtectAnyASyncNative = ResultHandlerASyncNXPG2XResetReadProtectAnyASyncNative;
        m_pResultHandlerASyncNXPG2XChangeEASAnySyncNative = ResultHandlerASyncNXPG2XChangeEASAnySyncNative;
        m_pResultHandlerASyncNXPG2XChangeEASAnyASyncNative = ResultHandlerASyncNXPG2XChangeEASAnyASyncNative;
        m_pResultHandlerASyncNXPG2XEASAlarmSyncNative = ResultHandlerASyncNXPG2XEASAlarmSyncNative;
        m_pResultHandlerASyncNXPG2XEASAlarmASyncNative = ResultHandlerASyncNXPG2XEASAlarmASyncNative;

        // Stop-command binding, a single field like its caller-facing counterpart.
        m_pResultHandlerASyncStopCommandNative = ResultHandlerASyncStopCommandNative;

        // Tag-rate binding, also a single field.
        m_pResultHandlerASyncGetTagRateNative = ResultHandlerASyncGetTagRateNative;

        // Antenna, frequency, carrier and measurement bindings, one method each.
        m_pResultHandlerGetAntennaListNative = ResultHandlerGetAntennaListNative;
        m_pResultHandlerSetAntennaNative = ResultHandlerSetAntennaNative;
        m_pResultHandlerSelectFrequencyAndSwitchCarrierOnNative = ResultHandlerSelectFrequencyAndSwitchCarrierOnNative;
        m_pResultHandlerSetFrequencyNative = ResultHandlerSetFrequencyNative;
        m_pResultHandlerGetNoiseValueNative = ResultHandlerGetNoiseValueNative;
        m_pResultHandlerGetETSILBTReferenceNoiseValueNative = ResultHandlerGetETSILBTReferenceNoiseValueNative;
        m_pResultHandlerCarrierOnOffNative = ResultHandlerCarrierOnOffNative;
        m_pResultHandlerRandomModulationOnOffNative = ResultHandlerRandomModulationOnOffNative;
        m_pResultHandlerMeasureTxPowerNative = ResultHandlerMeasureTxPowerNative;
        m_pResultHandlerMeasureRxPowerNative = ResultHandlerMeasureRxPowerNative;
        m_pResultHandlerMeasureVSWRNative = ResultHandlerMeasureVSWRNative;

        // Inventory-start binding.
        m_pResultHandlerStartInventoryNative = ResultHandlerStartInventoryNative;

        // Tag-opening bindings, noninventoried and specific.
        m_pResultHandlerOpenNoninventoriedTagNative = ResultHandlerOpenNoninventoriedTagNative;
        m_pResultHandlerOpenSpecificTagNative = ResultHandlerOpenSpecificTagNative;

        // Sequence and Gen2 command bindings, one native method per command.
        m_pResultHandlerDirectBulkGetEPCsNative = ResultHandlerDirectBulkGetEPCsNative;
        m_pResultHandlerExecuteAccessSequenceNative = ResultHandlerExecuteAccessSequenceNative;
        m_pResultHandlerExecuteKillSequenceNative = ResultHandlerExecuteKillSequenceNative;
        m_pResultHandlerExecuteWriteSequenceNative = ResultHandlerExecuteWriteSequenceNative;
        m_pResultHandlerTxGen2CommandSelectNative = ResultHandlerTxGen2CommandSelectNative;
        m_pResultHandlerTxGen2CommandACKNative = ResultHandlerTxGen2CommandACKNative;
        m_pResultHandlerTxGen2CommandNAKNative = ResultHandlerTxGen2CommandNAKNative;
        m_pResultHandlerTxGen2CommandReqRNNative = ResultHandlerTxGen2CommandReqRNNative;
        m_pResultHandlerTxGen2CommandAccessNative = ResultHandlerTxGen2CommandAccessNative;
        m_pResultHandlerTxGen2CommandReadNative = ResultHandlerTxGen2CommandReadNative;
        m_pResultHandlerTxGen2CommandWriteNative = ResultHandlerTxGen2CommandWriteNative;
        m_pResultHandlerTxGen2CommandKillNative = ResultHandlerTxGen2CommandKillNative;
        m_pResultHandlerTxGen2CommandLockNative = ResultHandlerTxGen2CommandLockNative;
        m_pResultHandlerTxGen2CommandBlockWriteNative = ResultHandlerTxGen2CommandBlockWriteNative;
        m_pResultHandlerTxGen2CommandBlockEraseNative = ResultHandlerTxGen2CommandBlockEraseNative;
        m_pResultHandlerTxGen2CommandQueryNative = ResultHandlerTxGen2CommandQueryNative;
        m_pResultHandlerTxGen2CommandQueryAdjustNative = ResultHandlerTxGen2CommandQueryAdjustNative;
        m_pResultHandlerTxGen2CommandQueryRepNative = ResultHandlerTxGen2CommandQueryRepNative;
        m_pResultHandlerTxGen2CommandAuthenticateNative = ResultHandlerTxGen2CommandAuthenticateNative;
        
        // The vendor OBU authentication binding sits outside the Gen2 block, matching its own
        // cleared field.
        m_pResultHandlerTxSJ5511AuthenticateOBUNative = ResultHandlerTxSJ5511AuthenticateOBUNative;
        
        // The combined open-and-authenticate operation has a single binding of its own rather than
        // reusing the two separate ones.
        m_pResultHandlerOpenNoninventoriedTagAndSJ5511AuthenticateOBUNative = ResultHandlerOpenNoninventoriedTagAndSJ5511AuthenticateOBUNative;
        
        // Gen2 custom-command and test-modulation bindings.
        m_pResultHandlerTxGen2CommandCustomCommandNative = ResultHandlerTxGen2CommandCustomCommandNative;
        m_pResultHandlerEN302208TestmodulationOnOffNative = ResultHandlerEN302208TestmodulationOnOffNative;
        
        // Read-until-end-of-bank bindings cover all four names, Sync Any/Specific and ASync
        // AnySync/AnyASync.
        m_pResultHandlerSyncReadDataUntilEndOfBankAnyNative = ResultHandlerSyncReadDataUntilEndOfBankAnyNative;
        m_pResultHandlerSyncReadDataUntilEndOfBankSpecificNative = ResultHandlerSyncReadDataUntilEndOfBankSpecificNative;
        m_pResultHandlerASyncReadDataUntilEndOfBankAnySyncNative = ResultHandlerASyncReadDataUntilEndOfBankAnySyncNative;
        m_pResultHandlerASyncReadDataUntilEndOfBankAnyASyncNative = ResultHandlerASyncReadDataUntilEndOfBankAnyASyncNative;
        
        // Binding for the KBRPTInterProcComm field, name kept as it stands.
        m_pResultHandlerKBRPTInterProcCommNative = ResultHandlerKBRPTInterProcCommNative;

        // KRAI-prefixed bindings, one per operation.
        m_pResultHandlerKRAIInitializePortNative = ResultHandlerKRAIInitializePortNative;
        m_pResultHandlerKRAIGetPortInfoNative = ResultHandlerKRAIGetPortInfoNative;
        m_pResultHandlerKRAISetLEDNative = ResultHandlerKRAISetLEDNative;
        m_pResultHandlerKRAIGetSwVersionNative = ResultHandlerKRAIGetSwVersionNative;

        // QueryXY Get/Set bindings.
        m_pResultHandlerGetQueryXYNative = ResultHandlerGetQueryXYNative;
        m_pResultHandlerSetQueryXYNative = ResultHandlerSetQueryXYNative;

        // Communication-standard list binding.
        m_pResultHandlerGetCommunicationStandardListNative = ResultHandlerGetCommunicationStandardListNative;

        // HSM bindings, one native method per operation.
        m_pResultHandlerHSMEncryptNative = ResultHandlerHSMEncryptNative;
        m_pResultHandlerHSMDecryptNative = ResultHandlerHSMDecryptNative;
        m_pResultHandlerHSMGetRandomDataNative = ResultHandlerHSMGetRandomDataNative;
        m_pResultHandlerHSMGetChallengeNative = ResultHandlerHSMGetChallengeNative;
        m_pResultHandlerHSMAuthenticateNative = ResultHandlerHSMAuthenticateNative;
        m_pResultHandlerHSMSetPublicCertificateNative = ResultHandlerHSMSetPublicCertificateNative;
        m_pResultHandlerHSMSetWrappingKeyNative = ResultHandlerHSMSetWrappingKeyNative;
        m_pResultHandlerHSMSetAESKeyNative = ResultHandlerHSMSetAESKeyNative;

        // Message and reader custom-command bindings match their cleared fields.
        m_pResultHandlerMessageNative = ResultHandlerMessageNative;
        // The port-closed binding has no caller-facing counterpart cleared above, so nothing in
        // the first phase mirrors it.
        m_pResultHandlerPortClosedNative = ResultHandlerPortClosedNative;
        m_pResultHandlerReaderCustomCommandNative = ResultHandlerReaderCustomCommandNative;
        
        // Created with initial count 1 and maximum 1, so only one holder at a time. For example,
        // the first WaitOne takes the count from 1 to 0 and returns at once, and a second caller
        // blocks until Release brings it back to 1. A Release while the count is already 1 throws
        // SemaphoreFullException. The semaphore is unnamed, so it is local to this instance and
        // not shared across processes.
        m_semOpenAndClose = new Semaphore(1,1);
        // The array is created with two null slots, and the next two lines fill them. Both are set
        // before the constructor returns, so no caller ever sees an empty slot. Holding them in
        // one array lets them be passed together to a WaitHandle call that takes an array.
        m_rgmreEthernetAutoDiscover = new ManualResetEvent[2];
        // Created with false, so the event starts non-signaled and a WaitOne on it blocks until
        // Set is called. Being manual-reset, it then stays signaled for every waiter until Reset.
        m_rgmreEthernetAutoDiscover[0] = new ManualResetEvent(false);
        // The second slot uses the same non-signaled, manual-reset setup as the first.
        m_rgmreEthernetAutoDiscover[1] = new ManualResetEvent(false);
        // A separate event outside the array, also non-signaled at the start. If a Set from
        // earlier use is left in place, a later wait returns at once until the event is Reset.
        m_mreEthernetAutoDiscoverGen2Done = new ManualResetEvent(false);
        // The last event follows the same rule: it starts non-signaled, and once set it stays set
        // until Reset is called.
        m_mreEthernetAutoDiscoverDone = new ManualResetEvent(false);
    }
#endregion
}
}
