/*
 * Wraps a native reader port with request methods for firmware update, reboot, buzzer, device
 * identification, inventory settings, select filters and GPIO action lists. Each request method
 * has a matching SetResultHandler method and a private Native callback. A request checks that
 * m_pPort is set, forwards its arguments to the matching m_pPort call (copying byte arrays into
 * Module1.malloc buffers where needed), and turns that call's boolean into a tReaderErrorCode. The
 * device's answer does not come back through that return value. It comes back through the Native
 * callbacks, which convert native enums, strings and buffers into managed values and pass them,
 * with this object as sender, to the delegate stored by the matching SetResultHandler method. A
 * result that arrives while no delegate is stored is dropped.
 */
using System;
using System.Runtime.InteropServices;

namespace RRU4DotNet
{
    public partial class CRRU4 : IDisposable
    {
        /// <summary>
        /// Stores the delegate that ResultHandlerFirmwareUpdatePrepareNative forwards to. This is a
        /// plain assignment, so a later call replaces the earlier delegate instead of adding to it,
        /// and passing null stops forwarding.
        /// </summary>
        public void SetResultHandlerFirmwareUpdatePrepare(tDelegateResultHandlerFirmwareUpdatePrepare pResultHandlerFirmwareUpdatePrepare)
        {
            m_pResultHandlerFirmwareUpdatePrepare = pResultHandlerFirmwareUpdatePrepare;
        }
        /// <summary>
        /// Forwards the prepare result flag to the stored handler, with this object as sender. The
        /// native port pointer and tag are not passed on. The cast from global::tResultFlag to the
        /// managed tResultFlag keeps the numeric value, so both enums must use the same member
        /// values.
        /// </summary>
        unsafe private void ResultHandlerFirmwareUpdatePrepareNative(global::tResultFlag enResultFlag, CPort *pPort, void * pTag)
        {
            if (null != m_pResultHandlerFirmwareUpdatePrepare)
            {
                m_pResultHandlerFirmwareUpdatePrepare(this, (tResultFlag)enResultFlag);
            }
        }

        /// <summary>
        /// Copies rgubData into a native buffer and hands the pointer and its length to the port. A
        /// null or empty array sends a null pointer with size 0. If the allocation fails,
        /// REC_NoMemory is returned and the port is not called at all.
        /// </summary>
        public unsafe tReaderErrorCode FirmwareUpdateTransmitData(byte[] rgubData)
        {
            tReaderErrorCode enReaderErrorCode;
            if (null != m_pPort)
            {
                enReaderErrorCode = tReaderErrorCode.REC_NoError;
                // Stays null unless a non-empty array is copied, so the free at the end receives
                // null on the empty-array and allocation-failure paths.
                byte *pubData = null;

                Int32 iSize;
                if (null != rgubData)
                {
                    iSize = rgubData.Length;
                }
                else
                {
                    iSize = 0;
                }
                // Example: a 256-byte array allocates 256 bytes and copies all of them, while a
                // null array skips both the allocation and the copy and keeps iSize at 0.
                if (0 != iSize)
                {
                    pubData = (byte *)Module1.malloc((uint)iSize);
                    if (null != pubData)
                    {
                        Marshal.Copy(rgubData, 0, (IntPtr)pubData, iSize);
                    }
                    else
                    {
                        enReaderErrorCode = tReaderErrorCode.REC_NoMemory;
                    }
                }

                // Still REC_NoError here only when nothing had to be allocated or the copy
                // succeeded, so a failed allocation never reaches the port.
                if (tReaderErrorCode.REC_NoError == enReaderErrorCode)
                {
                    // The port's return value is read as an error flag: true becomes
                    // REC_CommunicationError and false becomes REC_NoError. Every request method
                    // in this class uses this same convention.
                    if (m_pPort->FirmwareUpdateTransmitData(pubData, (uint)iSize))
                    {
                        enReaderErrorCode = tReaderErrorCode.REC_CommunicationError;
                    }
                    else
                    {
                        enReaderErrorCode = tReaderErrorCode.REC_NoError;
                    }
                }

                // Freed as soon as the port call returns, on success and failure alike. The buffer
                // is therefore valid only for the duration of that call, and the port must not
                // hold on to the pointer.
                Module1.free(pubData);
            }
            else
            {
                // Without a port nothing is allocated or sent, and the caller gets
                // REC_NotInitialized.
                enReaderErrorCode = tReaderErrorCode.REC_NotInitialized;
            }
            // After m_pPort has been read, the method no longer refers to this. This call keeps
            // the object reachable until the native call has returned, so it cannot be collected
            // while its port is still in use.
            GC.KeepAlive(this);
            return enReaderErrorCode;
        }

        public void SetResultHandlerFirmwareUpdateTransmitData(tDelegateResultHandlerFirmwareUpdateTransmitData pResultHandlerFirmwareUpdateTransmitData)
        {
            m_pResultHandlerFirmwareUpdateTransmitData = pResultHandlerFirmwareUpdateTransmitData;
        }
        /// <summary>
        /// Same forwarding as the prepare callback, but for the transmit-data result. Each firmware
        /// update step reports through its own delegate, so one handler must be set for each step
        /// whose result is wanted.
        /// </summary>
        unsafe private void ResultHandlerFirmwareUpdateTransmitDataNative(global::tResultFlag enResultFlag, CPort *pPort, void * pTag)
        {
            if (null != m_pResultHandlerFirmwareUpdateTransmitData)
            {
                m_pResultHandlerFirmwareUpdateTransmitData(this, (tResultFlag)enResultFlag);
            }
        }

        /// <summary>
        /// Passes no arguments to the port. Only the port call's boolean is translated here, and
        /// the flash outcome reported by the device arrives through
        /// ResultHandlerFirmwareUpdateFlashNative.
        /// </summary>
        public unsafe tReaderErrorCode FirmwareUpdateFlash()
        {
            tReaderErrorCode enReaderErrorCode;
            if (null != m_pPort)
            {
                if (m_pPort->FirmwareUpdateFlash())
                {
                    enReaderErrorCode = tReaderErrorCode.REC_CommunicationError;
                }
                else
                {
                    enReaderErrorCode = tReaderErrorCode.REC_NoError;
                }
            }
            else
            {
                enReaderErrorCode = tReaderErrorCode.REC_NotInitialized;
            }
            // Same reachability guard as in FirmwareUpdateTransmitData, and it is needed for the
            // same reason.
            GC.KeepAlive(this);
            return enReaderErrorCode;
        }

        public void SetResultHandlerFirmwareUpdateFlash(tDelegateResultHandlerFirmwareUpdateFlash pResultHandlerFirmwareUpdateFlash)
        {
            m_pResultHandlerFirmwareUpdateFlash = pResultHandlerFirmwareUpdateFlash;
        }
        /// <summary>
        /// Forwards only the result flag. The port pointer and tag are dropped, as in the other
        /// flag-only callbacks.
        /// </summary>
        unsafe private void ResultHandlerFirmwareUpdateFlashNative(global::tResultFlag enResultFlag, CPort *pPort, void * pTag)
        {
            if (null != m_pResultHandlerFirmwareUpdateFlash)
            {
                m_pResultHandlerFirmwareUpdateFlash(this, (tResultFlag)enResultFlag);
            }
        }

        /// <summary>
        /// uwData is forwarded unchanged and unchecked, so any value from 0 to 65535 reaches the
        /// port. The return code reflects only the port call, not the reboot itself.
        /// </summary>
        public unsafe tReaderErrorCode RebootSystem(UInt16 uwData)
        {
            tReaderErrorCode enReaderErrorCode;
            if (null != m_pPort)
            {
                if (m_pPort->RebootSystem(uwData))
                {
                    enReaderErrorCode = tReaderErrorCode.REC_CommunicationError;
                }
                else
                {
                    enReaderErrorCode = tReaderErrorCode.REC_NoError;
                }
            }
            else
            {
                enReaderErrorCode = tReaderErrorCode.REC_NotInitialized;
            }
            GC.KeepAlive(this);
            return enReaderErrorCode;
        }

        public void SetResultHandlerRebootSystem(tDelegateResultHandlerRebootSystem pResultHandlerRebootSystem)
        {
            m_pResultHandlerRebootSystem = pResultHandlerRebootSystem;
        }
        /// <summary>
        /// Reports the reboot request's result flag to the stored handler, if any.
        /// </summary>
        unsafe private void ResultHandlerRebootSystemNative(global::tResultFlag enResultFlag, CPort *pPort, void * pTag)
        {
            if (null != m_pResultHandlerRebootSystem)
            {
                m_pResultHandlerRebootSystem(this, (tResultFlag)enResultFlag);
            }
        }

        /// <summary>
        /// uwTime is forwarded with no range check here, so the full UInt16 range from 0 to 65535
        /// reaches the port.
        /// </summary>
        public unsafe tReaderErrorCode ActivateBuzzer(UInt16 uwTime)
        {
            tReaderErrorCode enReaderErrorCode;
            if (null != m_pPort)
            {
                if (m_pPort->ActivateBuzzer(uwTime))
                {
                    enReaderErrorCode = tReaderErrorCode.REC_CommunicationError;
                }
                else
                {
                    enReaderErrorCode = tReaderErrorCode.REC_NoError;
                }
            }
            else
            {
                enReaderErrorCode = tReaderErrorCode.REC_NotInitialized;
            }
            GC.KeepAlive(this);
            return enReaderErrorCode;
        }

        public void SetResultHandlerActivateBuzzer(tDelegateResultHandlerActivateBuzzer pResultHandlerActivateBuzzer)
        {
            m_pResultHandlerActivateBuzzer = pResultHandlerActivateBuzzer;
        }
        /// <summary>
        /// Forwards the buzzer result flag. Since the request and its result are decoupled, a
        /// caller that needs confirmation must set this handler before calling ActivateBuzzer.
        /// </summary>
        unsafe private void ResultHandlerActivateBuzzerNative(global::tResultFlag enResultFlag, CPort *pPort, void * pTag)
        {
            if (null != m_pResultHandlerActivateBuzzer)
            {
                m_pResultHandlerActivateBuzzer(this, (tResultFlag)enResultFlag);
            }
        }

        /// <summary>
        /// Starts the serial-number query. The serial number and revision strings are not returned
        /// here; they reach the caller through ResultHandlerGetDeviceSerialNumberNative.
        /// </summary>
        public unsafe tReaderErrorCode GetDeviceSerialNumber()
        {
            tReaderErrorCode enReaderErrorCode;
            if (null != m_pPort)
            {
                if (m_pPort->GetDeviceSerialNumber())
                {
                    enReaderErrorCode = tReaderErrorCode.REC_CommunicationError;
                }
                else
                {
                    enReaderErrorCode = tReaderErrorCode.REC_NoError;
                }
            }
            else
            {
                enReaderErrorCode = tReaderErrorCode.REC_NotInitialized;
            }
            GC.KeepAlive(this);
            return enReaderErrorCode;
        }

        public void SetResultHandlerGetDeviceSerialNumber(tDelegateResultHandlerGetDeviceSerialNumber pResultHandlerGetDeviceSerialNumber)
        {
            m_pResultHandlerGetDeviceSerialNumber = pResultHandlerGetDeviceSerialNumber;
        }
        /// <summary>
        /// Turns the two null-terminated native byte strings into managed strings before checking
        /// for a handler, so both are converted even when no handler is stored. The new strings are
        /// independent of the native buffers, so the handler may keep them after this method
        /// returns.
        /// </summary>
        unsafe private void ResultHandlerGetDeviceSerialNumberNative(global::tResultFlag enResultFlag, SByte *pcSerialNumber, SByte *pcRevision, CPort *pPort, void * pTag)
        {
            String strSerialNumber = new String(pcSerialNumber);
            String strRevision = new String(pcRevision);
            // Reads the field once into a local. A concurrent
            // SetResultHandlerGetDeviceSerialNumber(null) between the null check and the call
            // therefore cannot turn the call into a null invocation.
            tDelegateResultHandlerGetDeviceSerialNumber pResultHandlerGetDeviceSerialNumber = m_pResultHandlerGetDeviceSerialNumber;
            if (null != pResultHandlerGetDeviceSerialNumber)
            {
                pResultHandlerGetDeviceSerialNumber(this, (tResultFlag)enResultFlag, strSerialNumber, strRevision);
            }
        }

        /// <summary>
        /// Same request pattern as GetDeviceSerialNumber. The type-number string arrives through
        /// ResultHandlerGetDeviceTypeNumberNative.
        /// </summary>
        public unsafe tReaderErrorCode GetDeviceTypeNumber()
        {
            tReaderErrorCode enReaderErrorCode;
            if (null != m_pPort)
            {
                if (m_pPort->GetDeviceTypeNumber())
                {
                    enReaderErrorCode = tReaderErrorCode.REC_CommunicationError;
                }
                else
                {
                    enReaderErrorCode = tReaderErrorCode.REC_NoError;
                }
            }
            else
            {
                enReaderErrorCode = tReaderErrorCode.REC_NotInitialized;
            }
            GC.KeepAlive(this);
            return enReaderErrorCode;
        }

        public void SetResultHandlerGetDeviceTypeNumber(tDelegateResultHandlerGetDeviceTypeNumber pResultHandlerGetDeviceTypeNumber)
        {
            m_pResultHandlerGetDeviceTypeNumber = pResultHandlerGetDeviceTypeNumber;
        }
        /// <summary>
        /// Converts the single type-number string the same way, before the handler check. Only the
        /// result flag and that string reach the handler.
        /// </summary>
        unsafe private void ResultHandlerGetDeviceTypeNumberNative(global::tResultFlag enResultFlag, SByte *pcTypeNumber, CPort *pPort, void * pTag)
        {
            String strTypeNumber = new String(pcTypeNumber);
            tDelegateResultHandlerGetDeviceTypeNumber pResultHandlerGetDeviceTypeNumber = m_pResultHandlerGetDeviceTypeNumber;
            if (null != pResultHandlerGetDeviceTypeNumber)
            {
                pResultHandlerGetDeviceTypeNumber(this, (tResultFlag)enResultFlag, strTypeNumber);
            }
        }

        /// <summary>
        /// Requests the current Sel, Session and Target values. The three bytes come back through
        /// ResultHandlerGetSelSessionAndTargetNative.
        /// </summary>
        public unsafe tReaderErrorCode GetSelSessionAndTarget()
        {
            tReaderErrorCode enReaderErrorCode;
            if (null != m_pPort)
            {
                if (m_pPort->GetSelSessionAndTarget())
                {
                    enReaderErrorCode = tReaderErrorCode.REC_CommunicationError;
                }
                else
                {
                    enReaderErrorCode = tReaderErrorCode.REC_NoError;
                }
            }
            else
            {
                enReaderErrorCode = tReaderErrorCode.REC_NotInitialized;
            }
            GC.KeepAlive(this);
            return enReaderErrorCode;
        }

        public void SetResultHandlerGetSelSessionAndTarget(tDelegateResultHandlerGetSelSessionAndTarget pResultHandlerGetSelSessionAndTarget)
        {
            m_pResultHandlerGetSelSessionAndTarget = pResultHandlerGetSelSessionAndTarget;
        }
        /// <summary>
        /// Unlike most callbacks here, this one carries no result flag. The handler receives only
        /// the three byte values, unchanged and in the same order that SetSelSessionAndTarget takes
        /// them.
        /// </summary>
        unsafe private void ResultHandlerGetSelSessionAndTargetNative(Byte ubSel, Byte ubSession, Byte ubTarget, CPort *pPort, void * pTag)
        {
            tDelegateResultHandlerGetSelSessionAndTarget pResultHandlerGetSelSessionAndTarget = m_pResultHandlerGetSelSessionAndTarget;
            if (null != pResultHandlerGetSelSessionAndTarget)
            {
                pResultHandlerGetSelSessionAndTarget(this, ubSel, ubSession, ubTarget);
            }
        }

        /// <summary>
        /// Sends all three bytes in one port call. None of them is range-checked here, so any value
        /// from 0 to 255 reaches the port.
        /// </summary>
        public unsafe tReaderErrorCode SetSelSessionAndTarget(Byte ubSel, Byte ubSession, Byte ubTarget)
        {
            tReaderErrorCode enReaderErrorCode;
            if (null != m_pPort)
            {
                if (m_pPort->SetSelSessionAndTarget(ubSel, ubSession, ubTarget))
                {
                    enReaderErrorCode = tReaderErrorCode.REC_CommunicationError;
                }
                else
                {
                    enReaderErrorCode = tReaderErrorCode.REC_NoError;
                }
            }
            else
            {
                enReaderErrorCode = tReaderErrorCode.REC_NotInitialized;
            }
            GC.KeepAlive(this);
            return enReaderErrorCode;
        }

        public void SetResultHandlerSetSelSessionAndTarget(tDelegateResultHandlerSetSelSessionAndTarget pResultHandlerSetSelSessionAndTarget)
        {
            m_pResultHandlerSetSelSessionAndTarget = pResultHandlerSetSelSessionAndTarget;
        }
        /// <summary>
        /// Forwards only the result flag. The values that were set are not echoed back to the
        /// handler.
        /// </summary>
        unsafe private void ResultHandlerSetSelSessionAndTargetNative(global::tResultFlag enResultFlag, CPort *pPort, void * pTag)
        {
            if (null != m_pResultHandlerSetSelSessionAndTarget)
            {
                m_pResultHandlerSetSelSessionAndTarget(this, (tResultFlag)enResultFlag);
            }
        }

        /// <summary>
        /// Requests the initial Q value. The value is delivered through
        /// ResultHandlerGetInitialQNative.
        /// </summary>
        public unsafe tReaderErrorCode GetInitialQ()
        {
            tReaderErrorCode enReaderErrorCode;
            if (null != m_pPort)
            {
                if (m_pPort->GetInitialQ())
                {
                    enReaderErrorCode = tReaderErrorCode.REC_CommunicationError;
                }
                else
                {
                    enReaderErrorCode = tReaderErrorCode.REC_NoError;
                }
            }
            else
            {
                enReaderErrorCode = tReaderErrorCode.REC_NotInitialized;
            }
            GC.KeepAlive(this);
            return enReaderErrorCode;
        }

        public void SetResultHandlerGetInitialQ(tDelegateResultHandlerGetInitialQ pResultHandlerGetInitialQ)
        {
            m_pResultHandlerGetInitialQ = pResultHandlerGetInitialQ;
        }
        /// <summary>
        /// Receives the InitialQ byte with no result flag and passes it on unchanged.
        /// </summary>
        unsafe private void ResultHandlerGetInitialQNative(Byte ubInitialQ, CPort *pPort, void * pTag)
        {
            tDelegateResultHandlerGetInitialQ pResultHandlerGetInitialQ = m_pResultHandlerGetInitialQ;
            if (null != pResultHandlerGetInitialQ)
            {
                pResultHandlerGetInitialQ(this, ubInitialQ);
            }
        }

        /// <summary>
        /// ubInitialQ is forwarded without a range check, so any validation is left to the port or
        /// the device.
        /// </summary>
        public unsafe tReaderErrorCode SetInitialQ(Byte ubInitialQ)
        {
            tReaderErrorCode enReaderErrorCode;
            if (null != m_pPort)
            {
                if (m_pPort->SetInitialQ(ubInitialQ))
                {
                    enReaderErrorCode = tReaderErrorCode.REC_CommunicationError;
                }
                else
                {
                    enReaderErrorCode = tReaderErrorCode.REC_NoError;
                }
            }
            else
            {
                enReaderErrorCode = tReaderErrorCode.REC_NotInitialized;
            }
            GC.KeepAlive(this);
            return enReaderErrorCode;
        }

        public void SetResultHandlerSetInitialQ(tDelegateResultHandlerSetInitialQ pResultHandlerSetInitialQ)
        {
            m_pResultHandlerSetInitialQ = pResultHandlerSetInitialQ;
        }
        /// <summary>
        /// Reports the result flag of SetInitialQ to the stored handler, if any.
        /// </summary>
        unsafe private void ResultHandlerSetInitialQNative(global::tResultFlag enResultFlag, CPort *pPort, void * pTag)
        {
            if (null != m_pResultHandlerSetInitialQ)
            {
                m_pResultHandlerSetInitialQ(this, (tResultFlag)enResultFlag);
            }
        }

        /// <summary>
        /// Requests the maximum air communication error count. The count is delivered through
        /// ResultHandlerGetMaxAirCommErrorCountNative.
        /// </summary>
        public unsafe tReaderErrorCode GetMaxAirCommErrorCount()
        {
            tReaderErrorCode enReaderErrorCode;
            if (null != m_pPort)
            {
                if (m_pPort->GetMaxAirCommErrorCount())
                {
                    enReaderErrorCode = tReaderErrorCode.REC_CommunicationError;
                }
                else
                {
                    enReaderErrorCode = tReaderErrorCode.REC_NoError;
                }
            }
            else
            {
                enReaderErrorCode = tReaderErrorCode.REC_NotInitialized;
            }
            GC.KeepAlive(this);
            return enReaderErrorCode;
        }

        public void SetResultHandlerGetMaxAirCommErrorCount(tDelegateResultHandlerGetMaxAirCommErrorCount pResultHandlerGetMaxAirCommErrorCount)
        {
            m_pResultHandlerGetMaxAirCommErrorCount = pResultHandlerGetMaxAirCommErrorCount;
        }
        /// <summary>
        /// Like the InitialQ callback, this one receives a single byte with no result flag and
        /// forwards it unchanged.
        /// </summary>
        unsafe private void ResultHandlerGetMaxAirCommErrorCountNative(Byte ubMaxAirCommErrorCount, CPort *pPort, void * pTag)
        {
            tDelegateResultHandlerGetMaxAirCommErrorCount pResultHandlerGetMaxAirCommErrorCount = m_pResultHandlerGetMaxAirCommErrorCount;
            if (null != pResultHandlerGetMaxAirCommErrorCount)
            {
                pResultHandlerGetMaxAirCommErrorCount(this, ubMaxAirCommErrorCount);
            }
        }

        /// <summary>
        /// The count is forwarded unchecked, so all values from 0 to 255, including 0, reach the
        /// port.
        /// </summary>
        public unsafe tReaderErrorCode SetMaxAirCommErrorCount(Byte ubMaxAirCommErrorCount)
        {
            tReaderErrorCode enReaderErrorCode;
            if (null != m_pPort)
            {
                if (m_pPort->SetMaxAirCommErrorCount(ubMaxAirCommErrorCount))
                {
                    enReaderErrorCode = tReaderErrorCode.REC_CommunicationError;
                }
                else
                {
                    enReaderErrorCode = tReaderErrorCode.REC_NoError;
                }
            }
            else
            {
                enReaderErrorCode = tReaderErrorCode.REC_NotInitialized;
            }
            GC.KeepAlive(this);
            return enReaderErrorCode;
        }

        public void SetResultHandlerSetMaxAirCommErrorCount(tDelegateResultHandlerSetMaxAirCommErrorCount pResultHandlerSetMaxAirCommErrorCount)
        {
            m_pResultHandlerSetMaxAirCommErrorCount = pResultHandlerSetMaxAirCommErrorCount;
        }
        /// <summary>
        /// Forwards the result flag of SetMaxAirCommErrorCount to the stored handler, if any.
        /// </summary>
        unsafe private void ResultHandlerSetMaxAirCommErrorCountNative(global::tResultFlag enResultFlag, CPort *pPort, void * pTag)
        {
            if (null != m_pResultHandlerSetMaxAirCommErrorCount)
            {
                m_pResultHandlerSetMaxAirCommErrorCount(this, (tResultFlag)enResultFlag);
            }
        }

        /// <summary>
        /// Requests the three observed-list counts. They come back together in one callback.
        /// </summary>
        public unsafe tReaderErrorCode GetASyncObservedListParameters()
        {
            tReaderErrorCode enReaderErrorCode;
            if (null != m_pPort)
            {
                if (m_pPort->GetASyncObservedListParameters())
                {
                    enReaderErrorCode = tReaderErrorCode.REC_CommunicationError;
                }
                else
                {
                    enReaderErrorCode = tReaderErrorCode.REC_NoError;
                }
            }
            else
            {
                enReaderErrorCode = tReaderErrorCode.REC_NotInitialized;
            }
            GC.KeepAlive(this);
            return enReaderErrorCode;
        }

        public void SetResultHandlerGetASyncObservedListParameters(tDelegateResultHandlerGetASyncObservedListParameters pResultHandlerGetASyncObservedListParameters)
        {
            m_pResultHandlerGetASyncObservedListParameters = pResultHandlerGetASyncObservedListParameters;
        }
        /// <summary>
        /// The three counts arrive in the same order that SetASyncObservedListParameters takes
        /// them, so a value set read here can be sent back unchanged.
        /// </summary>
        unsafe private void ResultHandlerGetASyncObservedListParametersNative(Byte ubGlimpsedTimoutCount, Byte ubObservedThresholdCount, Byte ubObservedTimeoutCount, CPort *pPort, void * pTag)
        {
            tDelegateResultHandlerGetASyncObservedListParameters pResultHandlerGetASyncObservedListParameters = m_pResultHandlerGetASyncObservedListParameters;
            if (null != pResultHandlerGetASyncObservedListParameters)
            {
                pResultHandlerGetASyncObservedListParameters(this, ubGlimpsedTimoutCount, ubObservedThresholdCount, ubObservedTimeoutCount);
            }
        }

        /// <summary>
        /// All three counts go to the port in one call, with no checks on their size or relative
        /// order.
        /// </summary>
        public unsafe tReaderErrorCode SetASyncObservedListParameters(Byte ubGlimpsedTimoutCount, Byte ubObservedThresholdCount, Byte ubObservedTimeoutCount)
        {
            tReaderErrorCode enReaderErrorCode;
            if (null != m_pPort)
            {
                if (m_pPort->SetASyncObservedListParameters(ubGlimpsedTimoutCount, ubObservedThresholdCount, ubObservedTimeoutCount))
                {
                    enReaderErrorCode = tReaderErrorCode.REC_CommunicationError;
                }
                else
                {
                    enReaderErrorCode = tReaderErrorCode.REC_NoError;
                }
            }
            else
            {
                enReaderErrorCode = tReaderErrorCode.REC_NotInitialized;
            }
            GC.KeepAlive(this);
            return enReaderErrorCode;
        }

        public void SetResultHandlerSetASyncObservedListParameters(tDelegateResultHandlerSetASyncObservedListParameters pResultHandlerSetASyncObservedListParameters)
        {
            m_pResultHandlerSetASyncObservedListParameters = pResultHandlerSetASyncObservedListParameters;
        }
        /// <summary>
        /// Only the result flag is reported, not the counts that were written.
        /// </summary>
        unsafe private void ResultHandlerSetASyncObservedListParametersNative(global::tResultFlag enResultFlag, CPort *pPort, void * pTag)
        {
            if (null != m_pResultHandlerSetASyncObservedListParameters)
            {
                m_pResultHandlerSetASyncObservedListParameters(this, (tResultFlag)enResultFlag);
            }
        }

        /// <summary>
        /// Queries the on/off state of the filter selected by ubFilter. The index is not checked
        /// here.
        /// </summary>
        public unsafe tReaderErrorCode GetSelectFilterOnOff(Byte ubFilter)
        {
            tReaderErrorCode enReaderErrorCode;
            if (null != m_pPort)
            {
                if (m_pPort->GetSelectFilterOnOff(ubFilter))
                {
                    enReaderErrorCode = tReaderErrorCode.REC_CommunicationError;
                }
                else
                {
                    enReaderErrorCode = tReaderErrorCode.REC_NoError;
                }
            }
            else
            {
                enReaderErrorCode = tReaderErrorCode.REC_NotInitialized;
            }
            GC.KeepAlive(this);
            return enReaderErrorCode;
        }

        public void SetResultHandlerGetSelectFilterOnOff(tDelegateResultHandlerGetSelectFilterOnOff pResultHandlerGetSelectFilterOnOff)
        {
            m_pResultHandlerGetSelectFilterOnOff = pResultHandlerGetSelectFilterOnOff;
        }
        /// <summary>
        /// Both native enums are converted by numeric value. The reply echoes ubFilter, so a
        /// handler can match answers when several filters are queried in turn.
        /// </summary>
        unsafe private void ResultHandlerGetSelectFilterOnOffNative(global::tResultFlag enResultFlag, Byte ubFilter, global::tOnOffFlag enOnOffFlag, CPort *pPort, void * pTag)
        {
            tDelegateResultHandlerGetSelectFilterOnOff pResultHandlerGetSelectFilterOnOff = m_pResultHandlerGetSelectFilterOnOff;
            if (null != pResultHandlerGetSelectFilterOnOff)
            {
                pResultHandlerGetSelectFilterOnOff(this, (tResultFlag)enResultFlag, ubFilter, (tOnOffFlag)enOnOffFlag);
            }
        }

        /// <summary>
        /// The managed tOnOffFlag is cast by value to the native enum before the call, so both
        /// enums must use the same values.
        /// </summary>
        public unsafe tReaderErrorCode SetSelectFilterOnOff(Byte ubFilter, tOnOffFlag enOnOffFlag)
        {
            tReaderErrorCode enReaderErrorCode;
            if (null != m_pPort)
            {
                if (m_pPort->SetSelectFilterOnOff(ubFilter, (global::tOnOffFlag)enOnOffFlag))
                {
                    enReaderErrorCode = tReaderErrorCode.REC_CommunicationError;
                }
                else
                {
                    enReaderErrorCode = tReaderErrorCode.REC_NoError;
                }
            }
            else
            {
                enReaderErrorCode = tReaderErrorCode.REC_NotInitialized;
            }
            GC.KeepAlive(this);
            return enReaderErrorCode;
        }

        public void SetResultHandlerSetSelectFilterOnOff(tDelegateResultHandlerSetSelectFilterOnOff pResultHandlerSetSelectFilterOnOff)
        {
            m_pResultHandlerSetSelectFilterOnOff = pResultHandlerSetSelectFilterOnOff;
        }
        /// <summary>
        /// Echoes the filter index together with the result flag, so results for different filters
        /// can be told apart.
        /// </summary>
        unsafe private void ResultHandlerSetSelectFilterOnOffNative(global::tResultFlag enResultFlag, Byte ubFilter, CPort *pPort, void * pTag)
        {
            tDelegateResultHandlerSetSelectFilterOnOff pResultHandlerSetSelectFilterOnOff = m_pResultHandlerSetSelectFilterOnOff;
            if (null != pResultHandlerSetSelectFilterOnOff)
            {
                pResultHandlerSetSelectFilterOnOff(this, (tResultFlag)enResultFlag, ubFilter);
            }
        }

        /// <summary>
        /// Requests the full settings of one filter. The settings and the mask arrive through
        /// ResultHandlerGetSelectFilterDataNative.
        /// </summary>
        public unsafe tReaderErrorCode GetSelectFilterData(Byte ubFilter)
        {
            tReaderErrorCode enReaderErrorCode;
            if (null != m_pPort)
            {
                if (m_pPort->GetSelectFilterData(ubFilter))
                {
                    enReaderErrorCode = tReaderErrorCode.REC_CommunicationError;
                }
                else
                {
                    enReaderErrorCode = tReaderErrorCode.REC_NoError;
                }
            }
            else
            {
                enReaderErrorCode = tReaderErrorCode.REC_NotInitialized;
            }
            GC.KeepAlive(this);
            return enReaderErrorCode;
        }

        public void SetResultHandlerGetSelectFilterData(tDelegateResultHandlerGetSelectFilterData pResultHandlerGetSelectFilterData)
        {
            m_pResultHandlerGetSelectFilterData = pResultHandlerGetSelectFilterData;
        }
        /// <summary>
        /// Rebuilds the mask as a managed array of whole bytes that covers ubMaskBitLength bits,
        /// then forwards it with the filter settings. For example, (13 + 7) / 8 gives 2 bytes, 16
        /// bits also give 2 bytes, and 17 bits give 3 bytes.
        /// </summary>
        unsafe private void ResultHandlerGetSelectFilterDataNative(global::tResultFlag enResultFlag, Byte ubFilter, global::tOnOffFlag enOnOffFlag, Byte ubTarget, Byte ubAction, global::tTagMemoryBank enTagMemoryBank, UInt32 udwBitPointer, Byte ubMaskBitLength, Byte* pubMaskData, CPort *pPort, void * pTag)
        {
            int iMaskSize = (ubMaskBitLength + 7) / 8;

            // Allocated even for a zero length, so the handler gets an empty array rather than
            // null when there is no mask.
            byte[] rgubMask = new byte[iMaskSize];
            // With a zero bit length nothing is read from pubMaskData, so a null pointer is
            // harmless in that case. Otherwise exactly iMaskSize bytes are read from it.
            if (0 != ubMaskBitLength)
            {
                Marshal.Copy((IntPtr)pubMaskData, rgubMask, 0, iMaskSize);
            }

            tDelegateResultHandlerGetSelectFilterData pResultHandlerGetSelectFilterData = m_pResultHandlerGetSelectFilterData;
            if (null != pResultHandlerGetSelectFilterData)
            {
                pResultHandlerGetSelectFilterData(this, (tResultFlag)enResultFlag, ubFilter, (tOnOffFlag)enOnOffFlag, ubTarget, ubAction, (tTagMemoryBank)enTagMemoryBank, udwBitPointer, ubMaskBitLength, rgubMask);
            }
        }

        /// <summary>
        /// Checks the mask against ubMaskBitLength and copies only the bytes that bit length needs
        /// into a native buffer, then sends all filter settings in one port call.
        /// REC_WrongParameters is returned, and the port is not called, when the array is too short
        /// for the bit length or when bits are requested without a mask.
        /// </summary>
        public unsafe tReaderErrorCode SetSelectFilterData(Byte ubFilter, tOnOffFlag enOnOffFlag, Byte ubTarget, Byte ubAction, tTagMemoryBank enTagMemoryBank, UInt32 udwBitPointer, Byte ubMaskBitLength, byte[] rgubMask)
        {
            tReaderErrorCode enReaderErrorCode;
            if (null != m_pPort)
            {
                enReaderErrorCode = tReaderErrorCode.REC_NoError;
                byte *pubMask = null;

                UInt32 udwMaskSize = 0;

                Int32 iSize;
                if (null != rgubMask)
                {
                    iSize = rgubMask.Length;
                }
                else
                {
                    iSize = 0;
                }
                udwMaskSize = (UInt32)iSize;

                if (0 != iSize)
                {
                    // Example: 20 mask bits need (20 + 7) >> 3 = 3 bytes, so a 4-byte array passes
                    // this check and a 2-byte array gives REC_WrongParameters.
                    if ((UInt32)iSize >= (((UInt32)ubMaskBitLength + 7) >> 3))
                    {
                        // For that 4-byte array, only the first 3 bytes are allocated and copied;
                        // trailing bytes beyond the bit length are ignored.
                        udwMaskSize = (UInt32)(ubMaskBitLength + 7) / 8;
                        pubMask = (byte *)Module1.malloc(udwMaskSize);
                        if (null != pubMask)
                        {
                            Marshal.Copy(rgubMask, 0, (IntPtr)pubMask, (int)udwMaskSize);
                        }
                        else
                        {
                            enReaderErrorCode = tReaderErrorCode.REC_NoMemory;
                        }
                    }
                    else
                    {
                        enReaderErrorCode = tReaderErrorCode.REC_WrongParameters;
                    }
                }
                // Catches a null or empty mask with a non-zero bit length, for example no array
                // with 12 bits. A zero bit length with no mask passes and sends a null pointer.
                if ((0 != ubMaskBitLength) && (0 == udwMaskSize))
                {
                    enReaderErrorCode = tReaderErrorCode.REC_WrongParameters;
                }
                if (tReaderErrorCode.REC_NoError == enReaderErrorCode)
                {
                    // The memory bank enum is narrowed to a byte here, so only its low 8 bits
                    // reach the port, while the on/off flag is cast to its native enum.
                    // udwBitPointer is passed as given and is not checked against the mask length.
                    if (m_pPort->SetSelectFilterData(ubFilter, (global::tOnOffFlag)enOnOffFlag, ubTarget, ubAction, (byte)enTagMemoryBank, udwBitPointer, ubMaskBitLength, pubMask))
                    {
                        enReaderErrorCode = tReaderErrorCode.REC_CommunicationError;
                    }
                    else
                    {
                        enReaderErrorCode = tReaderErrorCode.REC_NoError;
                    }
                }
                // This runs on every path, including the parameter-error paths where pubMask is
                // still null. That relies on Module1.free accepting a null pointer.
                Module1.free(pubMask);

            }
            else
            {
                enReaderErrorCode = tReaderErrorCode.REC_NotInitialized;
            }
            GC.KeepAlive(this);
            return enReaderErrorCode;
        }

        public void SetResultHandlerSetSelectFilterData(tDelegateResultHandlerSetSelectFilterData pResultHandlerSetSelectFilterData)
        {
            m_pResultHandlerSetSelectFilterData = pResultHandlerSetSelectFilterData;
        }
        /// <summary>
        /// Forwards only the result flag and the filter index. The filter settings themselves are
        /// not echoed back.
        /// </summary>
        unsafe private void ResultHandlerSetSelectFilterDataNative(global::tResultFlag enResultFlag, Byte ubFilter, CPort *pPort, void * pTag)
        {
            tDelegateResultHandlerSetSelectFilterData pResultHandlerSetSelectFilterData = m_pResultHandlerSetSelectFilterData;
            if (null != pResultHandlerSetSelectFilterData)
            {
                pResultHandlerSetSelectFilterData(this, (tResultFlag)enResultFlag, ubFilter);
            }
        }

        /// <summary>
        /// Requests the I/O state of the card selected by ubIOCard. The five 16-bit words are
        /// delivered through ResultHandlerGPIOGetIODataNative.
        /// </summary>
        public unsafe tReaderErrorCode GPIOGetIOData(Byte ubIOCard)
        {
            tReaderErrorCode enReaderErrorCode;
            if (null != m_pPort)
            {
                if (m_pPort->GPIOGetIOData(ubIOCard))
                {
                    enReaderErrorCode = tReaderErrorCode.REC_CommunicationError;
                }
                else
                {
                    enReaderErrorCode = tReaderErrorCode.REC_NoError;
                }
            }
            else
            {
                enReaderErrorCode = tReaderErrorCode.REC_NotInitialized;
            }
            GC.KeepAlive(this);
            return enReaderErrorCode;
        }

        public void SetResultHandlerGPIOGetIOData(tDelegateResultHandlerGPIOGetIOData pResultHandlerGPIOGetIOData)
        {
            m_pResultHandlerGPIOGetIOData = pResultHandlerGPIOGetIOData;
        }
        /// <summary>
        /// Passes the card index and the five words unchanged, in the order they arrive, starting
        /// with the physical inputs. Any bit decoding is left to the handler.
        /// </summary>
        unsafe private void ResultHandlerGPIOGetIODataNative(global::tResultFlag enResultFlag, Byte ubIOCard, UInt16 uwPhysicalInputs, UInt16 uwLogicalInputs, UInt16 uwDebouncedInputs, UInt16 uwLogicalOutputs, UInt16 uwPhysicalOutputs, CPort *pPort, void * pTag)
        {
            tDelegateResultHandlerGPIOGetIOData pResultHandlerGPIOGetIOData = m_pResultHandlerGPIOGetIOData;
            if (null != pResultHandlerGPIOGetIOData)
            {
                pResultHandlerGPIOGetIOData(this, (tResultFlag)enResultFlag, ubIOCard, uwPhysicalInputs, uwLogicalInputs, uwDebouncedInputs, uwLogicalOutputs, uwPhysicalOutputs);
            }
        }

        /// <summary>
        /// ubIOCard, ubOutput and uwTime are all forwarded unchecked, so the full byte and UInt16
        /// ranges reach the port.
        /// </summary>
        public unsafe tReaderErrorCode GPIOSetOutput(Byte ubIOCard, Byte ubOutput, UInt16 uwTime)
        {
            tReaderErrorCode enReaderErrorCode;
            if (null != m_pPort)
            {
                if (m_pPort->GPIOSetOutput(ubIOCard, ubOutput, uwTime))
                {
                    enReaderErrorCode = tReaderErrorCode.REC_CommunicationError;
                }
                else
                {
                    enReaderErrorCode = tReaderErrorCode.REC_NoError;
                }
            }
            else
            {
                enReaderErrorCode = tReaderErrorCode.REC_NotInitialized;
            }
            GC.KeepAlive(this);
            return enReaderErrorCode;
        }

        public void SetResultHandlerGPIOSetOutput(tDelegateResultHandlerGPIOSetOutput pResultHandlerGPIOSetOutput)
        {
            m_pResultHandlerGPIOSetOutput = pResultHandlerGPIOSetOutput;
        }
        /// <summary>
        /// Echoes the card and output indexes, so a handler can match each result to the
        /// GPIOSetOutput call that produced it.
        /// </summary>
        unsafe private void ResultHandlerGPIOSetOutputNative(global::tResultFlag enResultFlag, Byte ubIOCard, Byte ubOutput, CPort *pPort, void * pTag)
        {
            tDelegateResultHandlerGPIOSetOutput pResultHandlerGPIOSetOutput = m_pResultHandlerGPIOSetOutput;
            if (null != pResultHandlerGPIOSetOutput)
            {
                pResultHandlerGPIOSetOutput(this, (tResultFlag)enResultFlag, ubIOCard, ubOutput);
            }
        }

        /// <summary>
        /// Uses the same buffer handling as FirmwareUpdateTransmitData. A null or empty rgubData
        /// sends a null pointer with size 0, a failed allocation returns REC_NoMemory without
        /// calling the port, and the buffer is freed once the port call returns. The bytes are
        /// passed as an opaque block, and nothing here checks their layout.
        /// </summary>
        public unsafe tReaderErrorCode GPIOAddActionToActionlist(Byte ubActionList, byte[] rgubData)
        {
            tReaderErrorCode enReaderErrorCode;
            if (null != m_pPort)
            {
                enReaderErrorCode = tReaderErrorCode.REC_NoError;
                byte *pubData = null;
                Int32 iSize;
                if (null != rgubData)
                {
                    iSize = rgubData.Length;
                }
                else
                {
                    iSize = 0;
                }
                if (0 != iSize)
                {
                    pubData = (byte *)Module1.malloc((uint)iSize);
                    if (null != pubData)
                    {
                        Marshal.Copy(rgubData, 0, (IntPtr)pubData, iSize);
                    }
                    else
                    {
                        enReaderErrorCode = tReaderErrorCode.REC_NoMemory;
                    }
                }

                if (tReaderErrorCode.REC_NoError == enReaderErrorCode)
                {
                    // ubActionList selects the list that receives the data, and it is forwarded
                    // unchecked together with the buffer and its length.
                    if (m_pPort->GPIOAddActionToActionlist(ubActionList, pubData, (uint)iSize))
                    {
                        enReaderErrorCode = tReaderErrorCode.REC_CommunicationError;
                    }
                    else
                    {
                        enReaderErrorCode = tReaderErrorCode.REC_NoError;
                    }
                }

                // Reached with null when no buffer was needed or the allocation failed, just as in
                // FirmwareUpdateTransmitData.
                Module1.free(pubData);
            }
            else
            {
                enReaderErrorCode = tReaderErrorCode.REC_NotInitialized;
            }
            GC.KeepAlive(this);
            return enReaderErrorCode;
        }

        public void SetResultHandlerGPIOAddActionToActionlist(tDelegateResultHandlerGPIOAddActionToActionlist pResultHandlerGPIOAddActionToActionlist)
        {
            m_pResultHandlerGPIOAddActionToActionlist = pResultHandlerGPIOAddActionToActionlist;
        }
        /// <summary>
        /// Reports the list index together with the result flag, so that results for several action
        /// lists can be told apart.
        /// </summary>
        unsafe private void ResultHandlerGPIOAddActionToActionlistNative(global::tResultFlag enResultFlag, Byte ubActionlist, CPort *pPort, void * pTag)
        {
            tDelegateResultHandlerGPIOAddActionToActionlist pResultHandlerGPIOAddActionToActionlist = m_pResultHandlerGPIOAddActionToActionlist;
            if (null != pResultHandlerGPIOAddActionToActionlist)
            {
                pResultHandlerGPIOAddActionToActionlist(this, (tResultFlag)enResultFlag, ubActionlist);
            }
        }

        /// <summary>
        /// Clears the list selected by ubActionList. No data buffer is involved, so only the port
        /// call's boolean is translated.
        /// </summary>
        public unsafe tReaderErrorCode GPIOClearActionlist(Byte ubActionList)
        {
            tReaderErrorCode enReaderErrorCode;
            if (null != m_pPort)
            {
                if (m_pPort->GPIOClearActionlist(ubActionList))
                {
                    enReaderErrorCode = tReaderErrorCode.REC_CommunicationError;
                }
                else
                {
                    enReaderErrorCode = tReaderErrorCode.REC_NoError;
                }
            }
            else
            {
                enReaderErrorCode = tReaderErrorCode.REC_NotInitialized;
            }
            GC.KeepAlive(this);
            return enReaderErrorCode;
        }

        public void SetResultHandlerGPIOClearActionlist(tDelegateResultHandlerGPIOClearActionlist pResultHandlerGPIOClearActionlist)
        {
            m_pResultHandlerGPIOClearActionlist = pResultHandlerGPIOClearActionlist;
        }
        /// <summary>
        /// Like the add-action callback, this one echoes the list index, so a handler can tell
        /// which clear request the result belongs to.
        /// </summary>
        unsafe private void ResultHandlerGPIOClearActionlistNative(global::tResultFlag enResultFlag, Byte ubActionlist, CPort *pPort, void * pTag)
        {
            tDelegateResultHandlerGPIOClearActionlist pResultHandlerGPIOClearActionlist = m_pResultHandlerGPIOClearActionlist;
            if (null != pResultHandlerGPIOClearActionlist)
            {
                pResultHandlerGPIOClearActionlist(this, (tResultFlag)enResultFlag, ubActionlist);
            }
        }
    }
}
