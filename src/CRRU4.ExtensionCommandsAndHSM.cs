/*
 * Wraps the reader port's custom, LED, uptime, GPIO action list, antenna port, query,
 * communication standard and HSM commands for managed callers. Each request method first checks
 * m_pPort and returns REC_NotInitialized without it. It copies any managed arrays into
 * Module1.malloc buffers, calls the matching CPort method, maps a true return to
 * REC_CommunicationError, frees its buffers and calls GC.KeepAlive. Reply data enters through the
 * private ...Native methods, which turn native pointers, linked lists and enums into fresh managed
 * arrays and forward them to the delegate field set by the matching SetResultHandler method, if
 * any. Request and reply methods share only m_pPort and these handler fields.
 */
namespace RRU4DotNet {
    using System;
    using System.Runtime.InteropServices;

    public partial class CRRU4 : IDisposable {
        /// <summary>
        /// Sends a command id with an optional payload. Non-empty data is copied into a native
        /// buffer of exactly its length, so 5 bytes give a 5-byte buffer and length 5. A failed
        /// allocation yields REC_NoMemory and skips the port call, but control still reaches the
        /// free below.
        /// </summary>
        public unsafe tReaderErrorCode ReaderCustomCommand(UInt16 uwCommandId, byte[] rgubData) {
            int iByteArraySize;
            byte* pubDataBuffer;
            tReaderErrorCode returnValue;
            // Without a port nothing is allocated or sent, and the method falls through to
            // REC_NotInitialized.
            if(null != m_pPort) {
                returnValue = tReaderErrorCode.REC_NoError;
                pubDataBuffer = null;
                // From here on a null array and an empty array take the same path.
                if(null != rgubData) { iByteArraySize = rgubData.Length; }
                else { iByteArraySize = 0; }
                if(0 != iByteArraySize) {
                    // Module1.malloc is never called with size 0 here, so a null result is read as
                    // REC_NoMemory and not as an empty request.
                    pubDataBuffer = (byte*)Module1.malloc((UInt32)iByteArraySize);
                    if(null != pubDataBuffer) {
                        IntPtr pDataBuffer = new IntPtr(pubDataBuffer);
                        Marshal.Copy(rgubData, 0, pDataBuffer, iByteArraySize);
                    }
                    else {
                        returnValue = tReaderErrorCode.REC_NoMemory;
                    }
                }
                // The port call is made only when the copy step did not set an error.
                if(tReaderErrorCode.REC_NoError == returnValue) {
                    // The CPort method returns true on failure, so true maps to
                    // REC_CommunicationError and false to REC_NoError.
                    if(m_pPort->ReaderCustomCommand(uwCommandId, pubDataBuffer, (UInt32)iByteArraySize)) {
                        returnValue = tReaderErrorCode.REC_CommunicationError;
                    }
                    else {
                        returnValue = tReaderErrorCode.REC_NoError;
                    }
                }
                // Runs on both success and failure. pubDataBuffer is null when nothing was
                // allocated, and free accepts null.
                Module1.free(pubDataBuffer);
            }
            else {
                returnValue = tReaderErrorCode.REC_NotInitialized;
            }
            // Keeps this instance reachable until the native call has returned, so the garbage
            // collector cannot reclaim it while m_pPort is still used through a raw pointer.
            GC.KeepAlive(this);
            return returnValue;
        }

        /// <summary>
        /// Stores the one custom-command reply delegate, replacing any earlier one; passing null
        /// stops delivery.
        /// </summary>
        public void SetResultHandlerReaderCustomCommand(tDelegateResultHandlerReaderCustomCommand pResultHandlerReaderCustomCommand) { m_pResultHandlerReaderCustomCommand = pResultHandlerReaderCustomCommand; }

        /// <summary>
        /// The payload is copied into a new managed array before the handler is checked, so the
        /// array is built even when no handler is set. A zero length gives an empty array and no
        /// copy. The pPort and pTag arguments are not passed on, here or in the other reply
        /// methods.
        /// </summary>
        private unsafe void ResultHandlerReaderCustomCommandNative(UInt16 uwResultCommandId, byte* pubData, UInt32 udwDataLength, CPort* pPort, void* pTag) {
            tDelegateResultHandlerReaderCustomCommand pResultHandler;
            byte[] rgubData = new byte[udwDataLength];
            if(0 != udwDataLength) {
                Marshal.Copy((IntPtr)pubData, rgubData, 0, (int)udwDataLength);
            }
            // The field is read once into a local, so the null test and the call see the same
            // delegate even if the setter replaces it in between.
            pResultHandler = m_pResultHandlerReaderCustomCommand;
            if(null != pResultHandler) {
                pResultHandler(this, uwResultCommandId, rgubData);
            }
        }

        /// <summary>
        /// Returns only whether the request could be sent. A tLEDMode value appears only in
        /// ResultHandlerGetLEDModeNative.
        /// </summary>
        public unsafe tReaderErrorCode GetLEDMode() {
            tReaderErrorCode returnValue;
            // m_pPort is copied once, so the null test and the call use the same pointer; the
            // other simple request methods below follow the same pattern.
            CPort* pPort = m_pPort;
            if(null != pPort) {
                if(pPort->GetLEDMode()) {
                    returnValue = tReaderErrorCode.REC_CommunicationError;
                }
                else {
                    returnValue = tReaderErrorCode.REC_NoError;
                }
            }
            else {
                returnValue = tReaderErrorCode.REC_NotInitialized;
            }
            // Same reachability guard as in ReaderCustomCommand, kept on every path including
            // REC_NotInitialized.
            GC.KeepAlive(this);
            return returnValue;
        }

        public void SetResultHandlerGetLEDMode(tDelegateResultHandlerGetLEDMode pResultHandlerGetLEDMode) { m_pResultHandlerGetLEDMode = pResultHandlerGetLEDMode; }

        /// <summary>
        /// Both native enums are cast to the managed ones by numeric value. An enum cast makes no
        /// range check, so an unknown native value arrives as an unnamed managed value.
        /// </summary>
        private unsafe void ResultHandlerGetLEDModeNative(global::tResultFlag enResultFlag, global::tLEDMode enLEDMode, CPort* pPort, void* pTag) {
            tDelegateResultHandlerGetLEDMode pResultHandler = m_pResultHandlerGetLEDMode;
            if(null != pResultHandler) {
                pResultHandler(this, (tResultFlag)enResultFlag, (tLEDMode)enLEDMode);
            }
        }
        /// <summary>
        /// The managed tLEDMode is cast by value to global::tLEDMode, so the two enums must keep
        /// matching numbers.
        /// </summary>
        public unsafe tReaderErrorCode SetLEDMode(tLEDMode enLEDMode) {
            tReaderErrorCode returnValue;
            CPort* pPort = m_pPort;
            if(null != pPort) {
                if(pPort->SetLEDMode((global::tLEDMode)enLEDMode)) {
                    returnValue = tReaderErrorCode.REC_CommunicationError;
                }
                else {
                    returnValue = tReaderErrorCode.REC_NoError;
                }
            }
            else {
                returnValue = tReaderErrorCode.REC_NotInitialized;
            }
            GC.KeepAlive(this);
            return returnValue;
        }

        public void SetResultHandlerSetLEDMode(tDelegateResultHandlerSetLEDMode pResultHandlerSetLEDMode) { m_pResultHandlerSetLEDMode = pResultHandlerSetLEDMode; }

        /// <summary>
        /// The reply carries only a result flag, which is cast by value like the others.
        /// </summary>
        private unsafe void ResultHandlerSetLEDModeNative(global::tResultFlag enResultFlag, CPort* pPort, void* pTag) {
            tDelegateResultHandlerSetLEDMode pResultHandler = m_pResultHandlerSetLEDMode;
            if(null != pResultHandler) {
                pResultHandler(this, (tResultFlag)enResultFlag);
            }
        }
        /// <summary>
        /// Pass-through request with no arguments; the millisecond count is only seen in
        /// ResultHandlerGetUptimeInMillisecondsNative.
        /// </summary>
        public unsafe tReaderErrorCode GetUptimeInMilliseconds() {
            tReaderErrorCode returnValue;
            CPort* pPort = m_pPort;
            if(null != pPort) {
                if(pPort->GetUptimeInMilliseconds()) {
                    returnValue = tReaderErrorCode.REC_CommunicationError;
                }
                else {
                    returnValue = tReaderErrorCode.REC_NoError;
                }
            }
            else {
                returnValue = tReaderErrorCode.REC_NotInitialized;
            }
            GC.KeepAlive(this);
            return returnValue;
        }

        public void SetResultHandlerGetUptimeInMilliseconds(tDelegateResultHandlerGetUptimeInMilliseconds pResultHandlerGetUptimeInMilliseconds) { m_pResultHandlerGetUptimeInMilliseconds = pResultHandlerGetUptimeInMilliseconds; }

        /// <summary>
        /// Unlike most reply methods here, this one gets no result flag; the count is forwarded as
        /// a raw UInt32.
        /// </summary>
        private unsafe void ResultHandlerGetUptimeInMillisecondsNative(UInt32 udwMilliseconds, CPort* pPort, void* pTag) {
            tDelegateResultHandlerGetUptimeInMilliseconds pResultHandler = m_pResultHandlerGetUptimeInMilliseconds;
            if(null != pResultHandler) {
                pResultHandler(this, udwMilliseconds);
            }
        }
        /// <summary>
        /// Pass-through request; the seconds value is only seen in
        /// ResultHandlerGetUptimeInSecondsNative.
        /// </summary>
        public unsafe tReaderErrorCode GetUptimeInSeconds() {
            tReaderErrorCode returnValue;
            CPort* pPort = m_pPort;
            if(null != pPort) {
                if(pPort->GetUptimeInSeconds()) {
                    returnValue = tReaderErrorCode.REC_CommunicationError;
                }
                else {
                    returnValue = tReaderErrorCode.REC_NoError;
                }
            }
            else {
                returnValue = tReaderErrorCode.REC_NotInitialized;
            }
            GC.KeepAlive(this);
            return returnValue;
        }

        public void SetResultHandlerGetUptimeInSeconds(tDelegateResultHandlerGetUptimeInSeconds pResultHandlerGetUptimeInSeconds) { m_pResultHandlerGetUptimeInSeconds = pResultHandlerGetUptimeInSeconds; }

        /// <summary>
        /// The seconds value is forwarded unchanged, with no conversion.
        /// </summary>
        private unsafe void ResultHandlerGetUptimeInSecondsNative(global::tResultFlag enResultFlag, UInt32 udwSeconds, CPort* pPort, void* pTag) {
            tDelegateResultHandlerGetUptimeInSeconds pResultHandler = m_pResultHandlerGetUptimeInSeconds;
            if(null != pResultHandler) {
                pResultHandler(this, (tResultFlag)enResultFlag, udwSeconds);
            }
        }
        /// <summary>
        /// Uses the same buffer handling as ReaderCustomCommand, with a client id in place of the
        /// command id. On success returnValue is not assigned again and keeps the REC_NoError set
        /// at the start.
        /// </summary>
        public unsafe tReaderErrorCode KBRPTInterProcComm(UInt16 uwClientId, byte[] rgubData) {
            int iByteArraySize;
            byte* pubDataBuffer;
            tReaderErrorCode returnValue;
            if(null != m_pPort) {
                returnValue = tReaderErrorCode.REC_NoError;
                pubDataBuffer = null;
                if(null != rgubData) { iByteArraySize = rgubData.Length; }
                else { iByteArraySize = 0; }
                // A non-empty payload gets a buffer of exactly its length; an empty one leaves
                // pubDataBuffer null.
                if(0 != iByteArraySize) {
                    pubDataBuffer = (byte*)Module1.malloc((UInt32)iByteArraySize);
                    if(null != pubDataBuffer) {
                        IntPtr pDataBuffer = new IntPtr(pubDataBuffer);
                        Marshal.Copy(rgubData, 0, pDataBuffer, iByteArraySize);
                    }
                    else {
                        returnValue = tReaderErrorCode.REC_NoMemory;
                    }
                }
                if(tReaderErrorCode.REC_NoError == returnValue) {
                    // A true return from the port means the request failed.
                    if(m_pPort->KBRPTInterProcComm(uwClientId, pubDataBuffer, (UInt32)iByteArraySize)) {
                        returnValue = tReaderErrorCode.REC_CommunicationError;
                    }
                }
                // Runs after both success and failure, as in ReaderCustomCommand.
                Module1.free(pubDataBuffer);
            }
            else {
                returnValue = tReaderErrorCode.REC_NotInitialized;
            }
            GC.KeepAlive(this);
            return returnValue;
        }

        /// <summary>
        /// Only one handler is kept; a new call replaces the old one.
        /// </summary>
        public void SetResultHandlerKBRPTInterProcComm(tDelegateResultHandlerKBRPTInterProcComm pResultHandlerKBRPTInterProcComm) { m_pResultHandlerKBRPTInterProcComm = pResultHandlerKBRPTInterProcComm; }

        /// <summary>
        /// As in the custom-command reply, the payload array is built before the handler check. The
        /// client id is forwarded with the data.
        /// </summary>
        private unsafe void ResultHandlerKBRPTInterProcCommNative(global::tResultFlag enResultFlag, UInt16 uwClientId, byte* pubData, UInt32 udwDataLength, CPort* pPort, void* pTag) {
            tDelegateResultHandlerKBRPTInterProcComm pResultHandler;
            byte[] rgubData = new byte[udwDataLength];
            if(0 != udwDataLength) {
                Marshal.Copy((IntPtr)pubData, rgubData, 0, (int)udwDataLength);
            }
            pResultHandler = m_pResultHandlerKBRPTInterProcComm;
            if(null != pResultHandler) {
                pResultHandler(this, (tResultFlag)enResultFlag, uwClientId, rgubData);
            }
        }
        /// <summary>
        /// Asks for one action list by number. The actions themselves are only delivered through
        /// ResultHandlerGPIOGetActionlistNative.
        /// </summary>
        public unsafe tReaderErrorCode GPIOGetActionlist(byte ubActionList) {
            tReaderErrorCode returnValue;
            CPort* pPort = m_pPort;
            if(null != pPort) {
                if(pPort->GPIOGetActionlist(ubActionList)) {
                    returnValue = tReaderErrorCode.REC_CommunicationError;
                }
                else {
                    returnValue = tReaderErrorCode.REC_NoError;
                }
            }
            else {
                returnValue = tReaderErrorCode.REC_NotInitialized;
            }
            GC.KeepAlive(this);
            return returnValue;
        }

        public void SetResultHandlerGPIOGetActionlist(tDelegateResultHandlerGPIOGetActionlist pResultHandlerGPIOGetActionlist) { m_pResultHandlerGPIOGetActionlist = pResultHandlerGPIOGetActionlist; }

        /// <summary>
        /// The flat native bytes are cut into actions of 9 bytes each, the first byte of each the
        /// action's length.
        /// </summary>
        private unsafe void ResultHandlerGPIOGetActionlistNative(global::tResultFlag enResultFlag, byte ubActionlist, uint udwActionsLength, byte* pubActions, CPort* pPort, void* pTag) {
            tDelegateResultHandlerGPIOGetActionlist pResultHandler = m_pResultHandlerGPIOGetActionlist;
            if(null != pResultHandler) {
                // Only whole 9-byte actions are kept: 20 bytes give 20 / 9 = 2 actions, and the
                // last 2 bytes are dropped. A null pointer gives an empty array whatever the
                // length.
                byte[][] rgrgubActions = new byte[pubActions != null ? udwActionsLength / 9 : 0][];
                for(int i = 0; i < rgrgubActions.Length; i++) {
                    rgrgubActions[i] = new byte[9];
                    // Action i starts at byte offset i * 9; for example, the third action (i = 2)
                    // starts at offset 18.
                    Marshal.Copy((IntPtr)(pubActions + i * 9), rgrgubActions[i], 0, 9);
                }
                // A new jagged array is built for each reply, and only when a handler is set.
                pResultHandler(this, (tResultFlag)enResultFlag, ubActionlist, rgrgubActions);
            }
        }

        /// <summary>
        /// Replaces action list ubActionList with the actions given, in the form GPIOGetActionlist
        /// delivers them: 9 bytes each, the first byte the action's length. The actions are copied
        /// one after another into a native buffer for the call and then freed. A null or empty
        /// array is sent as a null pointer with length 0 (an empty list). An action that is null
        /// or not 9 bytes long returns REC_WrongParameters before anything is allocated.
        /// </summary>
        public unsafe tReaderErrorCode GPIOSetActionlist(byte ubActionList, byte[][] rgrgubActions) {
            int iActionCount;
            byte* pubActions;
            tReaderErrorCode returnValue;
            if(null != m_pPort) {
                returnValue = tReaderErrorCode.REC_NoError;
                pubActions = null;
                if(null != rgrgubActions) { iActionCount = rgrgubActions.Length; }
                else { iActionCount = 0; }
                // The check runs over every entry without stopping early; one bad action is enough
                // for the error.
                for(int i = 0; i < iActionCount; i++) {
                    if(null == rgrgubActions[i] || 9 != rgrgubActions[i].Length) {
                        returnValue = tReaderErrorCode.REC_WrongParameters;
                    }
                }
                // The buffer is only allocated when every action passed and there is at least one.
                if(tReaderErrorCode.REC_NoError == returnValue && 0 != iActionCount) {
                    // The size is iActionCount * 9; four actions need 36 bytes.
                    pubActions = (byte*)Module1.malloc((UInt32)(iActionCount * 9));
                    if(null != pubActions) {
                        for(int i = 0; i < iActionCount; i++) {
                            // Action i is written at offset i * 9, the same layout the reply
                            // method splits.
                            Marshal.Copy(rgrgubActions[i], 0, (IntPtr)(pubActions + i * 9), 9);
                        }
                    }
                    else {
                        returnValue = tReaderErrorCode.REC_NoMemory;
                    }
                }
                if(tReaderErrorCode.REC_NoError == returnValue) {
                    // The length is iActionCount * 9, so it is 0 exactly when pubActions is still
                    // null.
                    if(m_pPort->GPIOSetActionlist(ubActionList, pubActions, (UInt32)(iActionCount * 9))) {
                        returnValue = tReaderErrorCode.REC_CommunicationError;
                    }
                }
                // Reached after validation errors, allocation errors, failed sends and successes
                // alike.
                Module1.free(pubActions);
            }
            else {
                returnValue = tReaderErrorCode.REC_NotInitialized;
            }
            GC.KeepAlive(this);
            return returnValue;
        }

        public void SetResultHandlerGPIOSetActionlist(tDelegateResultHandlerGPIOSetActionlist pResultHandlerGPIOSetActionlist) { m_pResultHandlerGPIOSetActionlist = pResultHandlerGPIOSetActionlist; }

        /// <summary>
        /// The reply echoes the action list number, so a handler can match it to the list it set.
        /// </summary>
        private unsafe void ResultHandlerGPIOSetActionlistNative(global::tResultFlag enResultFlag, byte ubActionlist, CPort* pPort, void* pTag) {
            tDelegateResultHandlerGPIOSetActionlist pResultHandler = m_pResultHandlerGPIOSetActionlist;
            if(null != pResultHandler) {
                pResultHandler(this, (tResultFlag)enResultFlag, ubActionlist);
            }
        }
        /// <summary>
        /// ubLEDNumber and uwTime are passed through unchanged; no range is checked here.
        /// </summary>
        public unsafe tReaderErrorCode SetLED(byte ubLEDNumber, UInt16 uwTime) {
            tReaderErrorCode returnValue;
            CPort* pPort = m_pPort;
            if(null != pPort) {
                if(pPort->SetLED(ubLEDNumber, uwTime)) {
                    returnValue = tReaderErrorCode.REC_CommunicationError;
                }
                else {
                    returnValue = tReaderErrorCode.REC_NoError;
                }
            }
            else {
                returnValue = tReaderErrorCode.REC_NotInitialized;
            }
            GC.KeepAlive(this);
            return returnValue;
        }

        public void SetResultHandlerSetLED(tDelegateResultHandlerSetLED pResultHandlerSetLED) { m_pResultHandlerSetLED = pResultHandlerSetLED; }

        /// <summary>
        /// The reply echoes the LED number along with the result flag.
        /// </summary>
        private unsafe void ResultHandlerSetLEDNative(global::tResultFlag enResultFlag, byte ubLEDNumber, CPort* pPort, void* pTag) {
            tDelegateResultHandlerSetLED pResultHandler = m_pResultHandlerSetLED;
            if(null != pResultHandler) {
                pResultHandler(this, (tResultFlag)enResultFlag, ubLEDNumber);
            }
        }
        /// <summary>
        /// Pass-through request for one port number; the reply carries that number back.
        /// </summary>
        public unsafe tReaderErrorCode KRAIInitializePort(byte ubPort) {
            tReaderErrorCode returnValue;
            CPort* pPort = m_pPort;
            if(null != pPort) {
                if(pPort->KRAIInitializePort(ubPort)) {
                    returnValue = tReaderErrorCode.REC_CommunicationError;
                }
                else {
                    returnValue = tReaderErrorCode.REC_NoError;
                }
            }
            else {
                returnValue = tReaderErrorCode.REC_NotInitialized;
            }
            GC.KeepAlive(this);
            return returnValue;
        }

        public void SetResultHandlerKRAIInitializePort(tDelegateResultHandlerKRAIInitializePort pResultHandlerKRAIInitializePort) { m_pResultHandlerKRAIInitializePort = pResultHandlerKRAIInitializePort; }

        private unsafe void ResultHandlerKRAIInitializePortNative(global::tResultFlag enResultFlag, byte ubPort, CPort* pPort, void* pTag) {
            tDelegateResultHandlerKRAIInitializePort pResultHandler = m_pResultHandlerKRAIInitializePort;
            if(null != pResultHandler) {
                pResultHandler(this, (tResultFlag)enResultFlag, ubPort);
            }
        }
        /// <summary>
        /// Pass-through request; the antenna id and count only appear in the reply.
        /// </summary>
        public unsafe tReaderErrorCode KRAIGetPortInfo(byte ubPort) {
            tReaderErrorCode returnValue;
            CPort* pPort = m_pPort;
            if(null != pPort) {
                if(pPort->KRAIGetPortInfo(ubPort)) {
                    returnValue = tReaderErrorCode.REC_CommunicationError;
                }
                else {
                    returnValue = tReaderErrorCode.REC_NoError;
                }
            }
            else {
                returnValue = tReaderErrorCode.REC_NotInitialized;
            }
            GC.KeepAlive(this);
            return returnValue;
        }

        public void SetResultHandlerKRAIGetPortInfo(tDelegateResultHandlerKRAIGetPortInfo pResultHandlerKRAIGetPortInfo) { m_pResultHandlerKRAIGetPortInfo = pResultHandlerKRAIGetPortInfo; }

        /// <summary>
        /// Port, antenna id and antenna count are forwarded unchanged with the cast result flag.
        /// </summary>
        private unsafe void ResultHandlerKRAIGetPortInfoNative(global::tResultFlag enResultFlag, byte ubPort, UInt16 uwAntennaId, byte ubAntennaCount, CPort* pPort, void* pTag) {
            tDelegateResultHandlerKRAIGetPortInfo pResultHandler = m_pResultHandlerKRAIGetPortInfo;
            if(null != pResultHandler) {
                pResultHandler(this, (tResultFlag)enResultFlag, ubPort, uwAntennaId, ubAntennaCount);
            }
        }
        /// <summary>
        /// Port, LED number and time go to the port unchanged.
        /// </summary>
        public unsafe tReaderErrorCode KRAISetLED(byte ubPort, byte ubLEDNumber, UInt16 uwTime) {
            tReaderErrorCode returnValue;
            CPort* pPort = m_pPort;
            if(null != pPort) {
                if(pPort->KRAISetLED(ubPort, ubLEDNumber, uwTime)) {
                    returnValue = tReaderErrorCode.REC_CommunicationError;
                }
                else {
                    returnValue = tReaderErrorCode.REC_NoError;
                }
            }
            else {
                returnValue = tReaderErrorCode.REC_NotInitialized;
            }
            GC.KeepAlive(this);
            return returnValue;
        }

        public void SetResultHandlerKRAISetLED(tDelegateResultHandlerKRAISetLED pResultHandlerKRAISetLED) { m_pResultHandlerKRAISetLED = pResultHandlerKRAISetLED; }

        /// <summary>
        /// The reply echoes port and LED number, so replies for different LEDs can be told apart.
        /// </summary>
        private unsafe void ResultHandlerKRAISetLEDNative(global::tResultFlag enResultFlag, byte ubPort, byte ubLEDNumber, CPort* pPort, void* pTag) {
            tDelegateResultHandlerKRAISetLED pResultHandler = m_pResultHandlerKRAISetLED;
            if(null != pResultHandler) {
                pResultHandler(this, (tResultFlag)enResultFlag, ubPort, ubLEDNumber);
            }
        }
        /// <summary>
        /// Pass-through request with no arguments.
        /// </summary>
        public unsafe tReaderErrorCode KRAIGetSwVersion() {
            tReaderErrorCode returnValue;
            CPort* pPort = m_pPort;
            if(null != pPort) {
                if(pPort->KRAIGetSwVersion()) {
                    returnValue = tReaderErrorCode.REC_CommunicationError;
                }
                else {
                    returnValue = tReaderErrorCode.REC_NoError;
                }
            }
            else {
                returnValue = tReaderErrorCode.REC_NotInitialized;
            }
            GC.KeepAlive(this);
            return returnValue;
        }

        public void SetResultHandlerKRAIGetSwVersion(tDelegateResultHandlerKRAIGetSwVersion pResultHandlerKRAIGetSwVersion) { m_pResultHandlerKRAIGetSwVersion = pResultHandlerKRAIGetSwVersion; }

        /// <summary>
        /// The version parts are forwarded as four separate numbers and are not combined into one
        /// value.
        /// </summary>
        private unsafe void ResultHandlerKRAIGetSwVersionNative(global::tResultFlag enResultFlag, UInt16 uwMajor, UInt16 uwMinor, UInt16 uwPatch, UInt32 udwBuild, CPort* pPort, void* pTag) {
            tDelegateResultHandlerKRAIGetSwVersion pResultHandler = m_pResultHandlerKRAIGetSwVersion;
            if(null != pResultHandler) {
                pResultHandler(this, (tResultFlag)enResultFlag, uwMajor, uwMinor, uwPatch, udwBuild);
            }
        }
        /// <summary>
        /// Pass-through request; the settings only appear in ResultHandlerGetQueryXYNative.
        /// </summary>
        public unsafe tReaderErrorCode GetQueryXY() {
            tReaderErrorCode returnValue;
            CPort* pPort = m_pPort;
            if(null != pPort) {
                if(pPort->GetQueryXY()) {
                    returnValue = tReaderErrorCode.REC_CommunicationError;
                }
                else {
                    returnValue = tReaderErrorCode.REC_NoError;
                }
            }
            else {
                returnValue = tReaderErrorCode.REC_NotInitialized;
            }
            GC.KeepAlive(this);
            return returnValue;
        }

        public void SetResultHandlerGetQueryXY(tDelegateResultHandlerGetQueryXY pResultHandlerGetQueryXY) { m_pResultHandlerGetQueryXY = pResultHandlerGetQueryXY; }

        /// <summary>
        /// Each native entry of the list becomes one tQueryXY; the Flx mask holds the bytes its bit
        /// length needs.
        /// </summary>
        private unsafe void ResultHandlerGetQueryXYNative(global::tResultFlag enResultFlag, stQueryXY* pstQueryXY, CPort* pPort, void* pTag) {
            tDelegateResultHandlerGetQueryXY pResultHandler = m_pResultHandlerGetQueryXY;
            if(null != pResultHandler) {
                // A List is used because the length of the native linked list is only known after
                // walking it.
                System.Collections.Generic.List<tQueryXY> rgstQueryXY = new System.Collections.Generic.List<tQueryXY>();
                // Walks pNext until it is null; a null head gives an empty array.
                for(stQueryXY* p = pstQueryXY; p != null; p = p->pNext) {
                    tQueryXY stQueryXY;
                    stQueryXY.ubAction = p->ubAction;
                    stQueryXY.ubSelType = p->ubSelType;
                    stQueryXY.uwFastMask = p->uwFastMask;
                    // Native flags are bytes, and any non-zero value becomes true; bFlxTruncate
                    // below is read the same way.
                    stQueryXY.bFlx = p->bFlx != 0;
                    stQueryXY.ubFlxComp = p->ubFlxComp;
                    stQueryXY.ubFlxMemBank = p->ubFlxMemBank;
                    stQueryXY.udwFlxPointer = p->udwFlxPointer;
                    stQueryXY.ubFlxLength = p->ubFlxLength;
                    // Bits are rounded up to whole bytes: 12 bits give (12 + 7) >> 3 = 2 bytes, 8
                    // give 1, 0 give 0 and 255 give 32.
                    stQueryXY.rgubFlxMask = new byte[(p->ubFlxLength + 7) >> 3];
                    // With a mask length of 0 the copy moves no bytes.
                    Marshal.Copy((IntPtr)p->rgubFlxMask, stQueryXY.rgubFlxMask, 0, stQueryXY.rgubFlxMask.Length);
                    stQueryXY.bFlxTruncate = p->bFlxTruncate != 0;
                    stQueryXY.ubAckData = p->ubAckData;
                    rgstQueryXY.Add(stQueryXY);
                }
                // The entries keep the native list order.
                pResultHandler(this, (tResultFlag)enResultFlag, rgstQueryXY.ToArray());
            }
        }

        /// <summary>
        /// Sends the entries as a native list linked through pNext, freed after the call; a null
        /// array is sent as an empty list. Each Flx mask must hold the bytes its bit length needs
        /// (REC_WrongParameters otherwise); only those bytes are sent.
        /// </summary>
        public unsafe tReaderErrorCode SetQueryXY(tQueryXY[] rgstQueryXY) {
            int iCount;
            stQueryXY* pstList;
            tReaderErrorCode returnValue;
            if(null != m_pPort) {
                returnValue = tReaderErrorCode.REC_NoError;
                pstList = null;
                // With a null array the count is 0, and neither validation nor allocation happens.
                if(null != rgstQueryXY) { iCount = rgstQueryXY.Length; }
                else { iCount = 0; }
                for(int i = 0; i < iCount; i++) {
                    // This uses the same rounding as the reply side, so an ubFlxLength of 9 needs
                    // 2 bytes.
                    int iMaskSize = (rgstQueryXY[i].ubFlxLength + 7) >> 3;
                    // A mask longer than needed passes, and so does a null mask when the bit
                    // length is 0.
                    if(0 != iMaskSize && (null == rgstQueryXY[i].rgubFlxMask || rgstQueryXY[i].rgubFlxMask.Length < iMaskSize)) {
                        returnValue = tReaderErrorCode.REC_WrongParameters;
                    }
                }
                // One contiguous block holds all entries, so the single free at the end releases
                // the whole list.
                if(tReaderErrorCode.REC_NoError == returnValue && 0 != iCount) {
                    // The size is iCount times the native struct size.
                    pstList = (stQueryXY*)Module1.malloc(iCount * sizeof(stQueryXY));
                    if(null == pstList) {
                        returnValue = tReaderErrorCode.REC_NoMemory;
                    }
                }
                if(tReaderErrorCode.REC_NoError == returnValue) {
                    for(int i = 0; i < iCount; i++) {
                        stQueryXY* p = pstList + i;
                        // Each entry points to the next element in the same block, and the last
                        // points to null: with 3 entries, entry 0 links to 1, 1 to 2 and 2 to
                        // null.
                        p->pNext = i + 1 < iCount ? p + 1 : null;
                        p->ubAction = rgstQueryXY[i].ubAction;
                        p->ubSelType = rgstQueryXY[i].ubSelType;
                        p->uwFastMask = rgstQueryXY[i].uwFastMask;
                        // Flags are stored as 1 or 0 bytes, the inverse of the reading in
                        // ResultHandlerGetQueryXYNative.
                        p->bFlx = (byte)(rgstQueryXY[i].bFlx ? 1 : 0);
                        p->ubFlxComp = rgstQueryXY[i].ubFlxComp;
                        p->ubFlxMemBank = rgstQueryXY[i].ubFlxMemBank;
                        p->udwFlxPointer = rgstQueryXY[i].udwFlxPointer;
                        p->ubFlxLength = rgstQueryXY[i].ubFlxLength;
                        // The fallback to an empty array is only reached when the required size is
                        // 0, where nothing is copied. Otherwise only the first rounded-up bytes of
                        // the mask are copied, and any extra bytes stay behind.
                        Marshal.Copy(rgstQueryXY[i].rgubFlxMask ?? new byte[0], 0, (IntPtr)p->rgubFlxMask, (rgstQueryXY[i].ubFlxLength + 7) >> 3);
                        p->bFlxTruncate = (byte)(rgstQueryXY[i].bFlxTruncate ? 1 : 0);
                        p->ubAckData = rgstQueryXY[i].ubAckData;
                    }
                    // Only the head pointer is passed; the rest of the list is reachable through
                    // pNext.
                    if(m_pPort->SetQueryXY(pstList)) {
                        returnValue = tReaderErrorCode.REC_CommunicationError;
                    }
                }
                // Frees the single block whether or not the send succeeded.
                Module1.free(pstList);
            }
            else {
                returnValue = tReaderErrorCode.REC_NotInitialized;
            }
            GC.KeepAlive(this);
            return returnValue;
        }

        public void SetResultHandlerSetQueryXY(tDelegateResultHandlerSetQueryXY pResultHandlerSetQueryXY) { m_pResultHandlerSetQueryXY = pResultHandlerSetQueryXY; }

        /// <summary>
        /// The reply carries only a result flag.
        /// </summary>
        private unsafe void ResultHandlerSetQueryXYNative(global::tResultFlag enResultFlag, CPort* pPort, void* pTag) {
            tDelegateResultHandlerSetQueryXY pResultHandler = m_pResultHandlerSetQueryXY;
            if(null != pResultHandler) {
                pResultHandler(this, (tResultFlag)enResultFlag);
            }
        }
        /// <summary>
        /// Pass-through request; the list only appears in the reply.
        /// </summary>
        public unsafe tReaderErrorCode GetCommunicationStandardList() {
            tReaderErrorCode returnValue;
            CPort* pPort = m_pPort;
            if(null != pPort) {
                if(pPort->GetCommunicationStandardList()) {
                    returnValue = tReaderErrorCode.REC_CommunicationError;
                }
                else {
                    returnValue = tReaderErrorCode.REC_NoError;
                }
            }
            else {
                returnValue = tReaderErrorCode.REC_NotInitialized;
            }
            GC.KeepAlive(this);
            return returnValue;
        }

        public void SetResultHandlerGetCommunicationStandardList(tDelegateResultHandlerGetCommunicationStandardList pResultHandlerGetCommunicationStandardList) { m_pResultHandlerGetCommunicationStandardList = pResultHandlerGetCommunicationStandardList; }

        /// <summary>
        /// The length arrives as a byte, so the list holds at most 255 entries.
        /// </summary>
        private unsafe void ResultHandlerGetCommunicationStandardListNative(global::tResultFlag enResultFlag, global::tCommunicationStandard* pCommunicationStandardList, byte ubCommunicationStandardListLength, CPort* pPort, void* pTag) {
            tDelegateResultHandlerGetCommunicationStandardList pResultHandler = m_pResultHandlerGetCommunicationStandardList;
            if(null != pResultHandler) {
                // A null list pointer gives an empty array, whatever the length byte says.
                tCommunicationStandard[] rgCommunicationStandardList = new tCommunicationStandard[pCommunicationStandardList != null ? ubCommunicationStandardListLength : 0];
                for(int i = 0; i < rgCommunicationStandardList.Length; i++) {
                    // Each native value is cast by number to the managed enum, with no range
                    // check.
                    rgCommunicationStandardList[i] = (tCommunicationStandard)pCommunicationStandardList[i];
                }
                pResultHandler(this, (tResultFlag)enResultFlag, rgCommunicationStandardList);
            }
        }

        /// <summary>
        /// Copies plaintext, IV and diversification data into three native buffers and sends them
        /// with the key index and AES mode. Each null or empty array becomes a null pointer with
        /// length 0. The plaintext length goes out as UInt32, but the IV and diversification
        /// lengths go out as single bytes, so each must be at most 255 bytes or REC_WrongParameters
        /// is returned.
        /// </summary>
        public unsafe tReaderErrorCode HSMEncrypt(byte ubKeyIndex, tAESMode enAESMode, byte[] rgubPlaintext, byte[] rgubIV, byte[] rgubDiversificationData) {
            int iIVLength;
            int iKeyDiversificationLength;
            byte* pubIV;
            byte* pubKeyDiversification;
            int iPlaintextLength;
            byte* pubPlaintext;
            tReaderErrorCode returnValue;
            if(null != m_pPort) {
                returnValue = tReaderErrorCode.REC_NoError;
                pubPlaintext = null;
                if(null != rgubPlaintext) { iPlaintextLength = rgubPlaintext.Length; }
                else { iPlaintextLength = 0; }
                pubIV = null;
                if(null != rgubIV) { iIVLength = rgubIV.Length; }
                else { iIVLength = 0; }
                pubKeyDiversification = null;
                if(null != rgubDiversificationData) { iKeyDiversificationLength = rgubDiversificationData.Length; }
                else { iKeyDiversificationLength = 0; }
                // The plaintext is copied first. If a later step fails, this buffer stays
                // allocated until the frees at the end.
                if(0 != iPlaintextLength) {
                    pubPlaintext = (byte*)Module1.malloc((uint)iPlaintextLength);
                    if(null != pubPlaintext) {
                        IntPtr pPlaintext = new IntPtr(pubPlaintext);
                        Marshal.Copy(rgubPlaintext, 0, pPlaintext, iPlaintextLength);
                    }
                    else {
                        returnValue = tReaderErrorCode.REC_NoMemory;
                    }
                }
                // Each later step runs only while returnValue is still REC_NoError, so the first
                // failure stops any further allocation.
                if((0 != iIVLength) && (tReaderErrorCode.REC_NoError == returnValue)) {
                    // For example, a 16-byte IV passes and is sent with length 16, while a
                    // 256-byte IV would wrap to 0 as a byte and is refused here.
                    if(255 >= iIVLength) {
                        pubIV = (byte*)Module1.malloc((uint)iIVLength);
                        if(null != pubIV) {
                            IntPtr pIV = new IntPtr(pubIV);
                            Marshal.Copy(rgubIV, 0, pIV, iIVLength);
                        }
                        else {
                            returnValue = tReaderErrorCode.REC_NoMemory;
                        }
                    }
                    else {
                        returnValue = tReaderErrorCode.REC_WrongParameters;
                    }
                }
                // The same limit and handling as for the IV apply to the diversification data.
                if((0 != iKeyDiversificationLength) && (tReaderErrorCode.REC_NoError == returnValue)) {
                    if(255 >= iKeyDiversificationLength) {
                        pubKeyDiversification = (byte*)Module1.malloc((uint)iKeyDiversificationLength);
                        if(null != pubKeyDiversification) {
                            IntPtr pKeyDiversification = new IntPtr(pubKeyDiversification);
                            Marshal.Copy(rgubDiversificationData, 0, pKeyDiversification, iKeyDiversificationLength);
                        }
                        else {
                            returnValue = tReaderErrorCode.REC_NoMemory;
                        }
                    }
                    else {
                        returnValue = tReaderErrorCode.REC_WrongParameters;
                    }
                }
                if(tReaderErrorCode.REC_NoError == returnValue) {
                    // The byte casts are exact here because both lengths were checked to be at
                    // most 255. The AES mode is cast by value to the native enum.
                    if(m_pPort->HSMEncrypt(ubKeyIndex, (global::tAESMode)enAESMode, pubPlaintext, (UInt32)iPlaintextLength, pubIV, (byte)iIVLength, pubKeyDiversification, (byte)iKeyDiversificationLength)) {
                        returnValue = tReaderErrorCode.REC_CommunicationError;
                    }
                    else {
                        returnValue = tReaderErrorCode.REC_NoError;
                    }
                }
                // All three frees run on every path through this branch, including after
                // REC_WrongParameters or REC_NoMemory.
                Module1.free(pubPlaintext);
                Module1.free(pubIV);
                Module1.free(pubKeyDiversification);
            }
            else {
                returnValue = tReaderErrorCode.REC_NotInitialized;
            }
            GC.KeepAlive(this);
            return returnValue;
        }

        /// <summary>
        /// Only one encrypt reply handler is kept at a time.
        /// </summary>
        public void SetResultHandlerHSMEncrypt(tDelegateResultHandlerHSMEncrypt pResultHandlerHSMEncrypt) { m_pResultHandlerHSMEncrypt = pResultHandlerHSMEncrypt; }

        /// <summary>
        /// The array is sized from the reported length before the pointer is checked. A null
        /// pointer with length 16 therefore still yields 16 zero bytes.
        /// </summary>
        private unsafe void ResultHandlerHSMEncryptNative(global::tResultFlag enResultFlag, byte* pubCiphertext, UInt32 udwCiphertextLength, CPort* pPort, void* pTag) {
            tDelegateResultHandlerHSMEncrypt pResultHandler;
            byte[] rgubCiphertext = new byte[udwCiphertextLength];
            // The copy needs both a non-null pointer and a non-zero length; otherwise the array
            // stays zero-filled.
            if((null != pubCiphertext) && (0 != udwCiphertextLength)) {
                Marshal.Copy((IntPtr)pubCiphertext, rgubCiphertext, 0, (int)udwCiphertextLength);
            }
            pResultHandler = m_pResultHandlerHSMEncrypt;
            if(null != pResultHandler) {
                pResultHandler(this, (tResultFlag)enResultFlag, rgubCiphertext);
            }
        }

        /// <summary>
        /// Mirrors HSMEncrypt with ciphertext in place of plaintext, including the null and empty
        /// handling, the 255-byte limit on IV and diversification data, and freeing all three
        /// buffers on every path.
        /// </summary>
        public unsafe tReaderErrorCode HSMDecrypt(byte ubKeyIndex, tAESMode enAESMode, byte[] rgubCiphertext, byte[] rgubIV, byte[] rgubDiversificationData) {
            int iIVLength;
            int iKeyDiversificationLength;
            byte* pubIV;
            byte* pubKeyDiversification;
            int iCiphertextLength;
            byte* pubCiphertext;
            tReaderErrorCode returnValue;
            if(null != m_pPort) {
                returnValue = tReaderErrorCode.REC_NoError;
                pubCiphertext = null;
                if(null != rgubCiphertext) { iCiphertextLength = rgubCiphertext.Length; }
                else { iCiphertextLength = 0; }
                pubIV = null;
                if(null != rgubIV) { iIVLength = rgubIV.Length; }
                else { iIVLength = 0; }
                pubKeyDiversification = null;
                if(null != rgubDiversificationData) { iKeyDiversificationLength = rgubDiversificationData.Length; }
                else { iKeyDiversificationLength = 0; }
                if(0 != iCiphertextLength) {
                    pubCiphertext = (byte*)Module1.malloc((uint)iCiphertextLength);
                    if(null != pubCiphertext) {
                        IntPtr pCiphertext = new IntPtr(pubCiphertext);
                        Marshal.Copy(rgubCiphertext, 0, pCiphertext, iCiphertextLength);
                    }
                    else {
                        returnValue = tReaderErrorCode.REC_NoMemory;
                    }
                }
                // An IV is only copied when ciphertext handling left no error.
                if((0 != iIVLength) && (tReaderErrorCode.REC_NoError == returnValue)) {
                    if(255 >= iIVLength) {
                        pubIV = (byte*)Module1.malloc((uint)iIVLength);
                        if(null != pubIV) {
                            IntPtr pIV = new IntPtr(pubIV);
                            Marshal.Copy(rgubIV, 0, pIV, iIVLength);
                        }
                        else {
                            returnValue = tReaderErrorCode.REC_NoMemory;
                        }
                    }
                    else {
                        returnValue = tReaderErrorCode.REC_WrongParameters;
                    }
                }
                // Diversification data is skipped as soon as an earlier step failed.
                if((0 != iKeyDiversificationLength) && (tReaderErrorCode.REC_NoError == returnValue)) {
                    if(255 >= iKeyDiversificationLength) {
                        pubKeyDiversification = (byte*)Module1.malloc((uint)iKeyDiversificationLength);
                        if(null != pubKeyDiversification) {
                            IntPtr pKeyDiversification = new IntPtr(pubKeyDiversification);
                            Marshal.Copy(rgubDiversificationData, 0, pKeyDiversification, iKeyDiversificationLength);
                        }
                        else {
                            returnValue = tReaderErrorCode.REC_NoMemory;
                        }
                    }
                    else {
                        returnValue = tReaderErrorCode.REC_WrongParameters;
                    }
                }
                if(tReaderErrorCode.REC_NoError == returnValue) {
                    // The ciphertext length is passed as UInt32 and needs no range check; the
                    // other two fit a byte after the checks above.
                    if(m_pPort->HSMDecrypt(ubKeyIndex, (global::tAESMode)enAESMode, pubCiphertext, (UInt32)iCiphertextLength, pubIV, (byte)iIVLength, pubKeyDiversification, (byte)iKeyDiversificationLength)) {
                        returnValue = tReaderErrorCode.REC_CommunicationError;
                    }
                    else {
                        returnValue = tReaderErrorCode.REC_NoError;
                    }
                }
                // Buffers that were never allocated are still null from their initialisation.
                Module1.free(pubCiphertext);
                Module1.free(pubIV);
                Module1.free(pubKeyDiversification);
            }
            else {
                returnValue = tReaderErrorCode.REC_NotInitialized;
            }
            GC.KeepAlive(this);
            return returnValue;
        }

        public void SetResultHandlerHSMDecrypt(tDelegateResultHandlerHSMDecrypt pResultHandlerHSMDecrypt) { m_pResultHandlerHSMDecrypt = pResultHandlerHSMDecrypt; }

        /// <summary>
        /// As with the encrypt reply, a null pointer gives a zero-filled array of the reported
        /// length.
        /// </summary>
        private unsafe void ResultHandlerHSMDecryptNative(global::tResultFlag enResultFlag, byte* pubPlaintext, UInt32 udwPlaintextLength, CPort* pPort, void* pTag) {
            tDelegateResultHandlerHSMDecrypt pResultHandler;
            byte[] rgubPlaintext = new byte[udwPlaintextLength];
            if((null != pubPlaintext) && (0 != udwPlaintextLength)) {
                Marshal.Copy((IntPtr)pubPlaintext, rgubPlaintext, 0, (int)udwPlaintextLength);
            }
            pResultHandler = m_pResultHandlerHSMDecrypt;
            if(null != pResultHandler) {
                pResultHandler(this, (tResultFlag)enResultFlag, rgubPlaintext);
            }
        }
        /// <summary>
        /// The requested length goes to the port unchanged, and no limit is checked here.
        /// </summary>
        public unsafe tReaderErrorCode HSMGetRandomData(UInt32 udwRandomDataLength) {
            tReaderErrorCode returnValue;
            CPort* pPort = m_pPort;
            if(null != pPort) {
                if(pPort->HSMGetRandomData(udwRandomDataLength)) {
                    returnValue = tReaderErrorCode.REC_CommunicationError;
                }
                else {
                    returnValue = tReaderErrorCode.REC_NoError;
                }
            }
            else {
                returnValue = tReaderErrorCode.REC_NotInitialized;
            }
            GC.KeepAlive(this);
            return returnValue;
        }

        public void SetResultHandlerHSMGetRandomData(tDelegateResultHandlerHSMGetRandomData pResultHandlerHSMGetRandomData) { m_pResultHandlerHSMGetRandomData = pResultHandlerHSMGetRandomData; }

        /// <summary>
        /// The array is sized from the length the reply reports, not from the length that was
        /// requested.
        /// </summary>
        private unsafe void ResultHandlerHSMGetRandomDataNative(global::tResultFlag enResultFlag, byte* pubRandomData, UInt32 udwRandomDataLength, CPort* pPort, void* pTag) {
            tDelegateResultHandlerHSMGetRandomData pResultHandler;
            byte[] rgubRandomData = new byte[udwRandomDataLength];
            if((null != pubRandomData) && (0 != udwRandomDataLength)) {
                Marshal.Copy((IntPtr)pubRandomData, rgubRandomData, 0, (int)udwRandomDataLength);
            }
            pResultHandler = m_pResultHandlerHSMGetRandomData;
            if(null != pResultHandler) {
                pResultHandler(this, (tResultFlag)enResultFlag, rgubRandomData);
            }
        }
        /// <summary>
        /// Pass-through request with no arguments; the challenge bytes only appear in the reply.
        /// </summary>
        public unsafe tReaderErrorCode HSMGetChallenge() {
            tReaderErrorCode returnValue;
            CPort* pPort = m_pPort;
            if(null != pPort) {
                if(pPort->HSMGetChallenge()) {
                    returnValue = tReaderErrorCode.REC_CommunicationError;
                }
                else {
                    returnValue = tReaderErrorCode.REC_NoError;
                }
            }
            else {
                returnValue = tReaderErrorCode.REC_NotInitialized;
            }
            GC.KeepAlive(this);
            return returnValue;
        }

        public void SetResultHandlerHSMGetChallenge(tDelegateResultHandlerHSMGetChallenge pResultHandlerHSMGetChallenge) { m_pResultHandlerHSMGetChallenge = pResultHandlerHSMGetChallenge; }

        /// <summary>
        /// A null pointer with a non-zero length gives a zero-filled array of that length.
        /// </summary>
        private unsafe void ResultHandlerHSMGetChallengeNative(global::tResultFlag enResultFlag, byte* pubChallenge, UInt32 udwChallengeLength, CPort* pPort, void* pTag) {
            tDelegateResultHandlerHSMGetChallenge pResultHandler;
            byte[] rgubChallenge = new byte[udwChallengeLength];
            if((null != pubChallenge) && (0 != udwChallengeLength)) {
                Marshal.Copy((IntPtr)pubChallenge, rgubChallenge, 0, (int)udwChallengeLength);
            }
            pResultHandler = m_pResultHandlerHSMGetChallenge;
            if(null != pResultHandler) {
                pResultHandler(this, (tResultFlag)enResultFlag, rgubChallenge);
            }
        }
        /// <summary>
        /// Sends signed challenge bytes with the same buffer handling as ReaderCustomCommand. Null
        /// or empty input means a null pointer and length 0, and a failed allocation gives
        /// REC_NoMemory without calling the port.
        /// </summary>
        public unsafe tReaderErrorCode HSMAuthenticate(byte[] rgubSignedChallenge) {
            int iSignedChallengeByteArraySize;
            byte* pubSignedChallengeBuffer;
            tReaderErrorCode returnValue;
            if(null != m_pPort) {
                returnValue = tReaderErrorCode.REC_NoError;
                pubSignedChallengeBuffer = null;
                if(null != rgubSignedChallenge) { iSignedChallengeByteArraySize = rgubSignedChallenge.Length; }
                else { iSignedChallengeByteArraySize = 0; }
                if(0 != iSignedChallengeByteArraySize) {
                    pubSignedChallengeBuffer = (byte*)Module1.malloc((UInt32)iSignedChallengeByteArraySize);
                    if(null != pubSignedChallengeBuffer) {
                        IntPtr pSignedChallengeBuffer = new IntPtr(pubSignedChallengeBuffer);
                        Marshal.Copy(rgubSignedChallenge, 0, pSignedChallengeBuffer, iSignedChallengeByteArraySize);
                    }
                    else {
                        returnValue = tReaderErrorCode.REC_NoMemory;
                    }
                }
                if(tReaderErrorCode.REC_NoError == returnValue) {
                    // A true return from the port is reported as REC_CommunicationError.
                    if(m_pPort->HSMAuthenticate(pubSignedChallengeBuffer, (UInt32)iSignedChallengeByteArraySize)) {
                        returnValue = tReaderErrorCode.REC_CommunicationError;
                    }
                    else {
                        returnValue = tReaderErrorCode.REC_NoError;
                    }
                }
                // Freed after both success and failure.
                Module1.free(pubSignedChallengeBuffer);
            }
            else {
                returnValue = tReaderErrorCode.REC_NotInitialized;
            }
            GC.KeepAlive(this);
            return returnValue;
        }

        public void SetResultHandlerHSMAuthenticate(tDelegateResultHandlerHSMAuthenticate pResultHandlerHSMAuthenticate) { m_pResultHandlerHSMAuthenticate = pResultHandlerHSMAuthenticate; }

        /// <summary>
        /// The reply carries only a result flag, cast by value to the managed enum.
        /// </summary>
        private unsafe void ResultHandlerHSMAuthenticateNative(global::tResultFlag enResultFlag, CPort* pPort, void* pTag) {
            tDelegateResultHandlerHSMAuthenticate pResultHandler = m_pResultHandlerHSMAuthenticate;
            if(null != pResultHandler) {
                pResultHandler(this, (tResultFlag)enResultFlag);
            }
        }
    }
}
