/*
 * Wraps a native port object, reached through m_pPort, with managed methods for antenna and
 * frequency control, the carrier, noise and power measurements, inventory, opening tags, raw Gen2
 * commands and access, kill and write sequences. Each command method first checks that m_pPort is
 * set, then calls the native method of the same name and turns its bool into a tReaderErrorCode.
 * Answer data never comes back through that return value. It arrives through private ...Native
 * methods, which convert native enums, EPC lists and word buffers to managed types and pass them
 * to the delegate stored by the matching SetResultHandler... method. Those delegate fields are the
 * state shared between the two halves, and an answer whose handler is still null when it arrives
 * is dropped.
 */
namespace RRU4DotNet
{
    public partial class CRRU4 : System.IDisposable
    {
        /// <summary>
        /// The returned code only reports whether the native call went through; the tag rate itself
        /// reaches the caller only via the delegate set with SetResultHandlerASyncGetTagRate.
        /// </summary>
        public RRU4DotNet.tReaderErrorCode ASyncGetTagRate()
        {
            unsafe
            {
                // A null m_pPort gives REC_NotInitialized without touching native code. Otherwise
                // the native method's bool is inverted into the result: true maps to
                // REC_CommunicationError and false to REC_NoError. Every one-line command method
                // below uses this same mapping.
                global::RRU4DotNet.tReaderErrorCode enReaderErrorCode = ((m_pPort != null) ? (m_pPort->ASyncGetTagRate() ? RRU4DotNet.tReaderErrorCode.REC_CommunicationError : RRU4DotNet.tReaderErrorCode.REC_NoError) : RRU4DotNet.tReaderErrorCode.REC_NotInitialized);
                // Keeps this object reachable until the native call through m_pPort has returned,
                // so the garbage collector cannot treat it as dead mid-call.
                global::System.GC.KeepAlive(this);
                return enReaderErrorCode;
            }
        }

        /// <summary>
        /// Replaces any delegate stored earlier. Passing null stops forwarding, and later answers
        /// for this command are then silently dropped.
        /// </summary>
        public void SetResultHandlerASyncGetTagRate(RRU4DotNet.CRRU4.tDelegateResultHandlerASyncGetTagRate pResultHandlerASyncGetTagRate)
        {
            m_pResultHandlerASyncGetTagRate = pResultHandlerASyncGetTagRate;
        }

        /// <summary>
        /// Receives the native answer, casts the result flag to the managed enum and forwards it
        /// with the rate. pPort and pTag are accepted but not passed on.
        /// </summary>
        private unsafe void ResultHandlerASyncGetTagRateNative(global::tResultFlag enResultFlag, ushort uwTagRate, CPort* pPort, void* pTag)
        {
            // The field is read once into a local so the null check and the call see the same
            // delegate, even if the handler is replaced or cleared concurrently.
            RRU4DotNet.CRRU4.tDelegateResultHandlerASyncGetTagRate pResultHandlerASyncGetTagRate = m_pResultHandlerASyncGetTagRate;
            // The enum cast keeps the underlying number, so the native and managed tResultFlag
            // must agree value for value.
            pResultHandlerASyncGetTagRate?.Invoke(this, (RRU4DotNet.tResultFlag)enResultFlag, uwTagRate);
        }

        /// <summary>
        /// The list comes back asynchronously as a byte mask through the handler set by
        /// SetResultHandlerGetAntennaList.
        /// </summary>
        public RRU4DotNet.tReaderErrorCode GetAntennaList()
        {
            unsafe
            {
                global::RRU4DotNet.tReaderErrorCode enReaderErrorCode = ((m_pPort != null) ? (m_pPort->GetAntennaList() ? RRU4DotNet.tReaderErrorCode.REC_CommunicationError : RRU4DotNet.tReaderErrorCode.REC_NoError) : RRU4DotNet.tReaderErrorCode.REC_NotInitialized);
                global::System.GC.KeepAlive(this);
                return enReaderErrorCode;
            }
        }

        public void SetResultHandlerGetAntennaList(RRU4DotNet.CRRU4.tDelegateResultHandlerGetAntennaList pResultHandlerGetAntennaList)
        {
            m_pResultHandlerGetAntennaList = pResultHandlerGetAntennaList;
        }

        /// <summary>
        /// This answer has no result flag; the mask byte is forwarded as a raw byte, not cast to
        /// any enum.
        /// </summary>
        private unsafe void ResultHandlerGetAntennaListNative(byte ubPortMask, CPort* pPort, void* pTag)
        {
            RRU4DotNet.CRRU4.tDelegateResultHandlerGetAntennaList pResultHandlerGetAntennaList = m_pResultHandlerGetAntennaList;
            pResultHandlerGetAntennaList?.Invoke(this, ubPortMask);
        }

        /// <summary>
        /// ubPort is handed to the native side unchanged; no range check happens here.
        /// </summary>
        public RRU4DotNet.tReaderErrorCode SetAntenna(byte ubPort)
        {
            unsafe
            {
                global::RRU4DotNet.tReaderErrorCode enReaderErrorCode = ((m_pPort != null) ? (m_pPort->SetAntenna(ubPort) ? RRU4DotNet.tReaderErrorCode.REC_CommunicationError : RRU4DotNet.tReaderErrorCode.REC_NoError) : RRU4DotNet.tReaderErrorCode.REC_NotInitialized);
                global::System.GC.KeepAlive(this);
                return enReaderErrorCode;
            }
        }

        public void SetResultHandlerSetAntenna(RRU4DotNet.CRRU4.tDelegateResultHandlerSetAntenna pResultHandlerSetAntenna)
        {
            m_pResultHandlerSetAntenna = pResultHandlerSetAntenna;
        }

        /// <summary>
        /// Only the result flag is forwarded, so the handler learns success or failure but no other
        /// data.
        /// </summary>
        private unsafe void ResultHandlerSetAntennaNative(global::tResultFlag enResultFlag, CPort* pPort, void* pTag)
        {
            RRU4DotNet.CRRU4.tDelegateResultHandlerSetAntenna pResultHandlerSetAntenna = m_pResultHandlerSetAntenna;
            pResultHandlerSetAntenna?.Invoke(this, (RRU4DotNet.tResultFlag)enResultFlag);
        }

        /// <summary>
        /// The chosen frequency and channel time are not returned here; they arrive through the
        /// SelectFrequencyAndSwitchCarrierOn handler.
        /// </summary>
        public RRU4DotNet.tReaderErrorCode SelectFrequencyAndSwitchCarrierOn()
        {
            unsafe
            {
                global::RRU4DotNet.tReaderErrorCode enReaderErrorCode = ((m_pPort != null) ? (m_pPort->SelectFrequencyAndSwitchCarrierOn() ? RRU4DotNet.tReaderErrorCode.REC_CommunicationError : RRU4DotNet.tReaderErrorCode.REC_NoError) : RRU4DotNet.tReaderErrorCode.REC_NotInitialized);
                global::System.GC.KeepAlive(this);
                return enReaderErrorCode;
            }
        }

        public void SetResultHandlerSelectFrequencyAndSwitchCarrierOn(RRU4DotNet.CRRU4.tDelegateResultHandlerSelectFrequencyAndSwitchCarrierOn pResultHandlerSelectFrequencyAndSwitchCarrierOn)
        {
            m_pResultHandlerSelectFrequencyAndSwitchCarrierOn = pResultHandlerSelectFrequencyAndSwitchCarrierOn;
        }

        /// <summary>
        /// udwFrequency and uwChannelTime are forwarded unchanged together with the cast result
        /// flag.
        /// </summary>
        private unsafe void ResultHandlerSelectFrequencyAndSwitchCarrierOnNative(global::tResultFlag enResultFlag, uint udwFrequency, ushort uwChannelTime, CPort* pPort, void* pTag)
        {
            RRU4DotNet.CRRU4.tDelegateResultHandlerSelectFrequencyAndSwitchCarrierOn pResultHandlerSelectFrequencyAndSwitchCarrierOn = m_pResultHandlerSelectFrequencyAndSwitchCarrierOn;
            pResultHandlerSelectFrequencyAndSwitchCarrierOn?.Invoke(this, (RRU4DotNet.tResultFlag)enResultFlag, udwFrequency, uwChannelTime);
        }

        /// <summary>
        /// udwFrequency is passed to the native side as given, with no range or unit check in this
        /// method.
        /// </summary>
        public RRU4DotNet.tReaderErrorCode SetFrequency(uint udwFrequency)
        {
            unsafe
            {
                global::RRU4DotNet.tReaderErrorCode enReaderErrorCode = ((m_pPort != null) ? (m_pPort->SetFrequency(udwFrequency) ? RRU4DotNet.tReaderErrorCode.REC_CommunicationError : RRU4DotNet.tReaderErrorCode.REC_NoError) : RRU4DotNet.tReaderErrorCode.REC_NotInitialized);
                global::System.GC.KeepAlive(this);
                return enReaderErrorCode;
            }
        }

        public void SetResultHandlerSetFrequency(RRU4DotNet.CRRU4.tDelegateResultHandlerSetFrequency pResultHandlerSetFrequency)
        {
            m_pResultHandlerSetFrequency = pResultHandlerSetFrequency;
        }

        private unsafe void ResultHandlerSetFrequencyNative(global::tResultFlag enResultFlag, CPort* pPort, void* pTag)
        {
            RRU4DotNet.CRRU4.tDelegateResultHandlerSetFrequency pResultHandlerSetFrequency = m_pResultHandlerSetFrequency;
            pResultHandlerSetFrequency?.Invoke(this, (RRU4DotNet.tResultFlag)enResultFlag);
        }

        /// <summary>
        /// Noise data arrives later through the GetNoiseValue handler as an unsigned value and a
        /// signed level.
        /// </summary>
        public RRU4DotNet.tReaderErrorCode GetNoiseValue()
        {
            unsafe
            {
                global::RRU4DotNet.tReaderErrorCode enReaderErrorCode = ((m_pPort != null) ? (m_pPort->GetNoiseValue() ? RRU4DotNet.tReaderErrorCode.REC_CommunicationError : RRU4DotNet.tReaderErrorCode.REC_NoError) : RRU4DotNet.tReaderErrorCode.REC_NotInitialized);
                global::System.GC.KeepAlive(this);
                return enReaderErrorCode;
            }
        }

        public void SetResultHandlerGetNoiseValue(RRU4DotNet.CRRU4.tDelegateResultHandlerGetNoiseValue pResultHandlerGetNoiseValue)
        {
            m_pResultHandlerGetNoiseValue = pResultHandlerGetNoiseValue;
        }

        /// <summary>
        /// Both the unsigned ubNoiseValue and the signed swNoiseLevel are forwarded as they arrive,
        /// next to the cast result flag.
        /// </summary>
        private unsafe void ResultHandlerGetNoiseValueNative(global::tResultFlag enResultFlag, byte ubNoiseValue, short swNoiseLevel, CPort* pPort, void* pTag)
        {
            RRU4DotNet.CRRU4.tDelegateResultHandlerGetNoiseValue pResultHandlerGetNoiseValue = m_pResultHandlerGetNoiseValue;
            pResultHandlerGetNoiseValue?.Invoke(this, (RRU4DotNet.tResultFlag)enResultFlag, ubNoiseValue, swNoiseLevel);
        }

        /// <summary>
        /// The reference noise value arrives through its handler as a single byte, without a result
        /// flag.
        /// </summary>
        public RRU4DotNet.tReaderErrorCode GetETSILBTReferenceNoiseValue()
        {
            unsafe
            {
                global::RRU4DotNet.tReaderErrorCode enReaderErrorCode = ((m_pPort != null) ? (m_pPort->GetETSILBTReferenceNoiseValue() ? RRU4DotNet.tReaderErrorCode.REC_CommunicationError : RRU4DotNet.tReaderErrorCode.REC_NoError) : RRU4DotNet.tReaderErrorCode.REC_NotInitialized);
                global::System.GC.KeepAlive(this);
                return enReaderErrorCode;
            }
        }

        public void SetResultHandlerGetETSILBTReferenceNoiseValue(RRU4DotNet.CRRU4.tDelegateResultHandlerGetETSILBTReferenceNoiseValue pResultHandlerGetETSILBTReferenceNoiseValue)
        {
            m_pResultHandlerGetETSILBTReferenceNoiseValue = pResultHandlerGetETSILBTReferenceNoiseValue;
        }

        /// <summary>
        /// Like the antenna list answer, this has no result flag and forwards one raw byte.
        /// </summary>
        private unsafe void ResultHandlerGetETSILBTReferenceNoiseValueNative(byte ubETSILBTReferenceNoiseValue, CPort* pPort, void* pTag)
        {
            RRU4DotNet.CRRU4.tDelegateResultHandlerGetETSILBTReferenceNoiseValue pResultHandlerGetETSILBTReferenceNoiseValue = m_pResultHandlerGetETSILBTReferenceNoiseValue;
            pResultHandlerGetETSILBTReferenceNoiseValue?.Invoke(this, ubETSILBTReferenceNoiseValue);
        }

        /// <summary>
        /// The on/off choice is the only argument; the outcome arrives through the CarrierOnOff
        /// handler as a result flag.
        /// </summary>
        public RRU4DotNet.tReaderErrorCode CarrierOnOff(RRU4DotNet.tOnOffFlag enOnOffFlag)
        {
            unsafe
            {
                // The managed tOnOffFlag is cast by number to the native tOnOffFlag, so both enums
                // must use the same values.
                global::RRU4DotNet.tReaderErrorCode enReaderErrorCode = ((m_pPort != null) ? (m_pPort->CarrierOnOff((global::tOnOffFlag)enOnOffFlag) ? RRU4DotNet.tReaderErrorCode.REC_CommunicationError : RRU4DotNet.tReaderErrorCode.REC_NoError) : RRU4DotNet.tReaderErrorCode.REC_NotInitialized);
                global::System.GC.KeepAlive(this);
                return enReaderErrorCode;
            }
        }

        public void SetResultHandlerCarrierOnOff(RRU4DotNet.CRRU4.tDelegateResultHandlerCarrierOnOff pResultHandlerCarrierOnOff)
        {
            m_pResultHandlerCarrierOnOff = pResultHandlerCarrierOnOff;
        }

        private unsafe void ResultHandlerCarrierOnOffNative(global::tResultFlag enResultFlag, CPort* pPort, void* pTag)
        {
            RRU4DotNet.CRRU4.tDelegateResultHandlerCarrierOnOff pResultHandlerCarrierOnOff = m_pResultHandlerCarrierOnOff;
            pResultHandlerCarrierOnOff?.Invoke(this, (RRU4DotNet.tResultFlag)enResultFlag);
        }

        /// <summary>
        /// Uses the same numeric tOnOffFlag cast as CarrierOnOff.
        /// </summary>
        public RRU4DotNet.tReaderErrorCode RandomModulationOnOff(RRU4DotNet.tOnOffFlag enOnOffFlag)
        {
            unsafe
            {
                global::RRU4DotNet.tReaderErrorCode enReaderErrorCode = ((m_pPort != null) ? (m_pPort->RandomModulationOnOff((global::tOnOffFlag)enOnOffFlag) ? RRU4DotNet.tReaderErrorCode.REC_CommunicationError : RRU4DotNet.tReaderErrorCode.REC_NoError) : RRU4DotNet.tReaderErrorCode.REC_NotInitialized);
                global::System.GC.KeepAlive(this);
                return enReaderErrorCode;
            }
        }

        public void SetResultHandlerRandomModulationOnOff(RRU4DotNet.CRRU4.tDelegateResultHandlerRandomModulationOnOff pResultHandlerRandomModulationOnOff)
        {
            m_pResultHandlerRandomModulationOnOff = pResultHandlerRandomModulationOnOff;
        }

        private unsafe void ResultHandlerRandomModulationOnOffNative(global::tResultFlag enResultFlag, CPort* pPort, void* pTag)
        {
            RRU4DotNet.CRRU4.tDelegateResultHandlerRandomModulationOnOff pResultHandlerRandomModulationOnOff = m_pResultHandlerRandomModulationOnOff;
            pResultHandlerRandomModulationOnOff?.Invoke(this, (RRU4DotNet.tResultFlag)enResultFlag);
        }

        /// <summary>
        /// The measured power arrives through the MeasureTxPower handler as a float.
        /// </summary>
        public RRU4DotNet.tReaderErrorCode MeasureTxPower()
        {
            unsafe
            {
                global::RRU4DotNet.tReaderErrorCode enReaderErrorCode = ((m_pPort != null) ? (m_pPort->MeasureTxPower() ? RRU4DotNet.tReaderErrorCode.REC_CommunicationError : RRU4DotNet.tReaderErrorCode.REC_NoError) : RRU4DotNet.tReaderErrorCode.REC_NotInitialized);
                global::System.GC.KeepAlive(this);
                return enReaderErrorCode;
            }
        }

        public void SetResultHandlerMeasureTxPower(RRU4DotNet.CRRU4.tDelegateResultHandlerMeasureTxPower pResultHandlerMeasureTxPower)
        {
            m_pResultHandlerMeasureTxPower = pResultHandlerMeasureTxPower;
        }

        /// <summary>
        /// The float is forwarded without a result flag, so the handler has no separate indication
        /// of a failed measurement.
        /// </summary>
        private unsafe void ResultHandlerMeasureTxPowerNative(float fTxPower, CPort* pPort, void* pTag)
        {
            RRU4DotNet.CRRU4.tDelegateResultHandlerMeasureTxPower pResultHandlerMeasureTxPower = m_pResultHandlerMeasureTxPower;
            pResultHandlerMeasureTxPower?.Invoke(this, fTxPower);
        }

        /// <summary>
        /// The received power arrives through the MeasureRxPower handler as a float.
        /// </summary>
        public RRU4DotNet.tReaderErrorCode MeasureRxPower()
        {
            unsafe
            {
                global::RRU4DotNet.tReaderErrorCode enReaderErrorCode = ((m_pPort != null) ? (m_pPort->MeasureRxPower() ? RRU4DotNet.tReaderErrorCode.REC_CommunicationError : RRU4DotNet.tReaderErrorCode.REC_NoError) : RRU4DotNet.tReaderErrorCode.REC_NotInitialized);
                global::System.GC.KeepAlive(this);
                return enReaderErrorCode;
            }
        }

        public void SetResultHandlerMeasureRxPower(RRU4DotNet.CRRU4.tDelegateResultHandlerMeasureRxPower pResultHandlerMeasureRxPower)
        {
            m_pResultHandlerMeasureRxPower = pResultHandlerMeasureRxPower;
        }

        /// <summary>
        /// Forwards fRxPower alone; pPort and pTag are dropped as in the other handlers.
        /// </summary>
        private unsafe void ResultHandlerMeasureRxPowerNative(float fRxPower, CPort* pPort, void* pTag)
        {
            RRU4DotNet.CRRU4.tDelegateResultHandlerMeasureRxPower pResultHandlerMeasureRxPower = m_pResultHandlerMeasureRxPower;
            pResultHandlerMeasureRxPower?.Invoke(this, fRxPower);
        }

        /// <summary>
        /// The VSWR value arrives through the MeasureVSWR handler as a float.
        /// </summary>
        public RRU4DotNet.tReaderErrorCode MeasureVSWR()
        {
            unsafe
            {
                global::RRU4DotNet.tReaderErrorCode enReaderErrorCode = ((m_pPort != null) ? (m_pPort->MeasureVSWR() ? RRU4DotNet.tReaderErrorCode.REC_CommunicationError : RRU4DotNet.tReaderErrorCode.REC_NoError) : RRU4DotNet.tReaderErrorCode.REC_NotInitialized);
                global::System.GC.KeepAlive(this);
                return enReaderErrorCode;
            }
        }

        public void SetResultHandlerMeasureVSWR(RRU4DotNet.CRRU4.tDelegateResultHandlerMeasureVSWR pResultHandlerMeasureVSWR)
        {
            m_pResultHandlerMeasureVSWR = pResultHandlerMeasureVSWR;
        }

        /// <summary>
        /// Forwards fVSWR alone, with no result flag.
        /// </summary>
        private unsafe void ResultHandlerMeasureVSWRNative(float fVSWR, CPort* pPort, void* pTag)
        {
            RRU4DotNet.CRRU4.tDelegateResultHandlerMeasureVSWR pResultHandlerMeasureVSWR = m_pResultHandlerMeasureVSWR;
            pResultHandlerMeasureVSWR?.Invoke(this, fVSWR);
        }

        /// <summary>
        /// Starts inventory on the native port; its completion is reported as a result flag through
        /// the StartInventory handler.
        /// </summary>
        public RRU4DotNet.tReaderErrorCode StartInventory()
        {
            unsafe
            {
                global::RRU4DotNet.tReaderErrorCode enReaderErrorCode = ((m_pPort != null) ? (m_pPort->StartInventory() ? RRU4DotNet.tReaderErrorCode.REC_CommunicationError : RRU4DotNet.tReaderErrorCode.REC_NoError) : RRU4DotNet.tReaderErrorCode.REC_NotInitialized);
                global::System.GC.KeepAlive(this);
                return enReaderErrorCode;
            }
        }

        public void SetResultHandlerStartInventory(RRU4DotNet.CRRU4.tDelegateResultHandlerStartInventory pResultHandlerStartInventory)
        {
            m_pResultHandlerStartInventory = pResultHandlerStartInventory;
        }

        /// <summary>
        /// Only the cast result flag reaches the StartInventory delegate.
        /// </summary>
        private unsafe void ResultHandlerStartInventoryNative(global::tResultFlag enResultFlag, CPort* pPort, void* pTag)
        {
            RRU4DotNet.CRRU4.tDelegateResultHandlerStartInventory pResultHandlerStartInventory = m_pResultHandlerStartInventory;
            pResultHandlerStartInventory?.Invoke(this, (RRU4DotNet.tResultFlag)enResultFlag);
        }

        /// <summary>
        /// ubFlags is passed to the native side unchanged. Found tags are delivered as a
        /// tEPCListEntry array through the OpenNoninventoriedTag handler.
        /// </summary>
        public RRU4DotNet.tReaderErrorCode OpenNoninventoriedTag(byte ubFlags)
        {
            unsafe
            {
                global::RRU4DotNet.tReaderErrorCode enReaderErrorCode = ((m_pPort != null) ? (m_pPort->OpenNoninventoriedTag(ubFlags) ? RRU4DotNet.tReaderErrorCode.REC_CommunicationError : RRU4DotNet.tReaderErrorCode.REC_NoError) : RRU4DotNet.tReaderErrorCode.REC_NotInitialized);
                global::System.GC.KeepAlive(this);
                return enReaderErrorCode;
            }
        }

        public void SetResultHandlerOpenNoninventoriedTag(RRU4DotNet.CRRU4.tDelegateResultHandlerOpenNoninventoriedTag pResultHandlerOpenNoninventoriedTag)
        {
            m_pResultHandlerOpenNoninventoriedTag = pResultHandlerOpenNoninventoriedTag;
        }

        /// <summary>
        /// Converts the native EPC list to a managed array, then forwards it together with the
        /// result flag and the extended result flags.
        /// </summary>
        private unsafe void ResultHandlerOpenNoninventoriedTagNative(global::tResultFlag enResultFlag, byte ubExtendedResultFlag, stEPCListEntry* pstEPCList, CPort* pPort, void* pTag)
        {
            // The list is converted before the delegate is looked up, so the conversion happens
            // even when no handler is set.
            RRU4DotNet.tEPCListEntry[] rgstEPCList = RRU4DotNet.CRRU4.MakeManagedArrayOfList(pstEPCList);
            RRU4DotNet.CRRU4.tDelegateResultHandlerOpenNoninventoriedTag pResultHandlerOpenNoninventoriedTag = m_pResultHandlerOpenNoninventoriedTag;
            // The extended-result byte is cast to tExtendedResultFlagMask, so the handler can test
            // it bit by bit.
            pResultHandlerOpenNoninventoriedTag?.Invoke(this, (RRU4DotNet.tResultFlag)enResultFlag, (RRU4DotNet.tExtendedResultFlagMask)ubExtendedResultFlag, rgstEPCList);
        }

        /// <summary>
        /// As OpenNoninventoriedTag, for the tag with the EPC given; a null EPC gives
        /// REC_WrongParameters.
        /// </summary>
        public RRU4DotNet.tReaderErrorCode OpenSpecificTag(RRU4DotNet.CEPC pEPC, byte ubFlags)
        {
            unsafe
            {
                // Stays REC_NotInitialized when m_pPort is null; in that case no EPC buffer is
                // built and nothing is freed.
                global::RRU4DotNet.tReaderErrorCode enReaderErrorCode = RRU4DotNet.tReaderErrorCode.REC_NotInitialized;
                if (m_pPort != null)
                {
                    // Reset to REC_NoError so MakeNativeEPC can report a problem through the ref
                    // argument; the code is checked right after the call.
                    enReaderErrorCode = RRU4DotNet.tReaderErrorCode.REC_NoError;
                    ushort* puwEPC = MakeNativeEPC(pEPC, ref enReaderErrorCode);
                    if (enReaderErrorCode == RRU4DotNet.tReaderErrorCode.REC_NoError)
                    {
                        // pEPC.GetEPCWordLength() is only reached when MakeNativeEPC left
                        // REC_NoError, so a rejected EPC is never dereferenced here.
                        enReaderErrorCode = (m_pPort->OpenSpecificTag(pEPC.GetEPCWordLength(), puwEPC, ubFlags) ? RRU4DotNet.tReaderErrorCode.REC_CommunicationError : RRU4DotNet.tReaderErrorCode.REC_NoError);
                    }
                    // The native EPC buffer is released on both the success and the error path,
                    // right after the native call has returned.
                    Module1.free(puwEPC);
                }
                global::System.GC.KeepAlive(this);
                return enReaderErrorCode;
            }
        }

        public void SetResultHandlerOpenSpecificTag(RRU4DotNet.CRRU4.tDelegateResultHandlerOpenSpecificTag pResultHandlerOpenSpecificTag)
        {
            m_pResultHandlerOpenSpecificTag = pResultHandlerOpenSpecificTag;
        }

        /// <summary>
        /// Converts the EPC list the same way as the OpenNoninventoriedTag answer and forwards it
        /// to the OpenSpecificTag delegate.
        /// </summary>
        private unsafe void ResultHandlerOpenSpecificTagNative(global::tResultFlag enResultFlag, byte ubExtendedResultFlag, stEPCListEntry* pstEPCList, CPort* pPort, void* pTag)
        {
            RRU4DotNet.tEPCListEntry[] rgstEPCList = RRU4DotNet.CRRU4.MakeManagedArrayOfList(pstEPCList);
            RRU4DotNet.CRRU4.tDelegateResultHandlerOpenSpecificTag pResultHandlerOpenSpecificTag = m_pResultHandlerOpenSpecificTag;
            pResultHandlerOpenSpecificTag?.Invoke(this, (RRU4DotNet.tResultFlag)enResultFlag, (RRU4DotNet.tExtendedResultFlagMask)ubExtendedResultFlag, rgstEPCList);
        }

        /// <summary>
        /// uwTimeToRead is passed unchanged. The EPCs read come back as a list through the
        /// DirectBulkGetEPCs handler.
        /// </summary>
        public RRU4DotNet.tReaderErrorCode DirectBulkGetEPCs(ushort uwTimeToRead)
        {
            unsafe
            {
                global::RRU4DotNet.tReaderErrorCode enReaderErrorCode = ((m_pPort != null) ? (m_pPort->DirectBulkGetEPCs(uwTimeToRead) ? RRU4DotNet.tReaderErrorCode.REC_CommunicationError : RRU4DotNet.tReaderErrorCode.REC_NoError) : RRU4DotNet.tReaderErrorCode.REC_NotInitialized);
                global::System.GC.KeepAlive(this);
                return enReaderErrorCode;
            }
        }

        public void SetResultHandlerDirectBulkGetEPCs(RRU4DotNet.CRRU4.tDelegateResultHandlerDirectBulkGetEPCs pResultHandlerDirectBulkGetEPCs)
        {
            m_pResultHandlerDirectBulkGetEPCs = pResultHandlerDirectBulkGetEPCs;
        }

        /// <summary>
        /// Same list conversion and flag casts as the other EPC-list handlers.
        /// </summary>
        private unsafe void ResultHandlerDirectBulkGetEPCsNative(global::tResultFlag enResultFlag, byte ubExtendedResultFlag, stEPCListEntry* pstEPCList, CPort* pPort, void* pTag)
        {
            RRU4DotNet.tEPCListEntry[] rgstEPCList = RRU4DotNet.CRRU4.MakeManagedArrayOfList(pstEPCList);
            RRU4DotNet.CRRU4.tDelegateResultHandlerDirectBulkGetEPCs pResultHandlerDirectBulkGetEPCs = m_pResultHandlerDirectBulkGetEPCs;
            pResultHandlerDirectBulkGetEPCs?.Invoke(this, (RRU4DotNet.tResultFlag)enResultFlag, (RRU4DotNet.tExtendedResultFlagMask)ubExtendedResultFlag, rgstEPCList);
        }

        /// <summary>
        /// The handle and 32-bit password are passed to the native side as given; only a result
        /// flag comes back through the handler.
        /// </summary>
        public RRU4DotNet.tReaderErrorCode ExecuteAccessSequence(ushort uwHandle, uint udwPassword)
        {
            unsafe
            {
                global::RRU4DotNet.tReaderErrorCode enReaderErrorCode = ((m_pPort != null) ? (m_pPort->ExecuteAccessSequence(uwHandle, udwPassword) ? RRU4DotNet.tReaderErrorCode.REC_CommunicationError : RRU4DotNet.tReaderErrorCode.REC_NoError) : RRU4DotNet.tReaderErrorCode.REC_NotInitialized);
                global::System.GC.KeepAlive(this);
                return enReaderErrorCode;
            }
        }

        public void SetResultHandlerExecuteAccessSequence(RRU4DotNet.CRRU4.tDelegateResultHandlerExecuteAccessSequence pResultHandlerExecuteAccessSequence)
        {
            m_pResultHandlerExecuteAccessSequence = pResultHandlerExecuteAccessSequence;
        }

        /// <summary>
        /// Forwards only the cast result flag to the ExecuteAccessSequence delegate.
        /// </summary>
        private unsafe void ResultHandlerExecuteAccessSequenceNative(global::tResultFlag enResultFlag, CPort* pPort, void* pTag)
        {
            RRU4DotNet.CRRU4.tDelegateResultHandlerExecuteAccessSequence pResultHandlerExecuteAccessSequence = m_pResultHandlerExecuteAccessSequence;
            pResultHandlerExecuteAccessSequence?.Invoke(this, (RRU4DotNet.tResultFlag)enResultFlag);
        }

        /// <summary>
        /// uwHandle, udwPassword and ubRecommissioningBits are passed unchanged; the tag's error
        /// code arrives through the ExecuteKillSequence handler.
        /// </summary>
        public RRU4DotNet.tReaderErrorCode ExecuteKillSequence(ushort uwHandle, uint udwPassword, byte ubRecommissioningBits)
        {
            unsafe
            {
                global::RRU4DotNet.tReaderErrorCode enReaderErrorCode = ((m_pPort != null) ? (m_pPort->ExecuteKillSequence(uwHandle, udwPassword, ubRecommissioningBits) ? RRU4DotNet.tReaderErrorCode.REC_CommunicationError : RRU4DotNet.tReaderErrorCode.REC_NoError) : RRU4DotNet.tReaderErrorCode.REC_NotInitialized);
                global::System.GC.KeepAlive(this);
                return enReaderErrorCode;
            }
        }

        public void SetResultHandlerExecuteKillSequence(RRU4DotNet.CRRU4.tDelegateResultHandlerExecuteKillSequence pResultHandlerExecuteKillSequence)
        {
            m_pResultHandlerExecuteKillSequence = pResultHandlerExecuteKillSequence;
        }

        /// <summary>
        /// Forwards the result flag and the tag error code, each cast by number to its managed
        /// enum.
        /// </summary>
        private unsafe void ResultHandlerExecuteKillSequenceNative(global::tResultFlag enResultFlag, global::tTagErrorCode enTagErrorCode, CPort* pPort, void* pTag)
        {
            RRU4DotNet.CRRU4.tDelegateResultHandlerExecuteKillSequence pResultHandlerExecuteKillSequence = m_pResultHandlerExecuteKillSequence;
            pResultHandlerExecuteKillSequence?.Invoke(this, (RRU4DotNet.tResultFlag)enResultFlag, (RRU4DotNet.tTagErrorCode)enTagErrorCode);
        }

        /// <summary>
        /// Writes a single word, uwData, at udwPointer in the chosen memory bank. The bank enum is
        /// cast by number to the native type.
        /// </summary>
        public RRU4DotNet.tReaderErrorCode ExecuteWriteSequence(ushort uwHandle, RRU4DotNet.tTagMemoryBank enTagMemoryBank, uint udwPointer, ushort uwData)
        {
            unsafe
            {
                global::RRU4DotNet.tReaderErrorCode enReaderErrorCode = ((m_pPort != null) ? (m_pPort->ExecuteWriteSequence(uwHandle, (global::tTagMemoryBank)enTagMemoryBank, udwPointer, uwData) ? RRU4DotNet.tReaderErrorCode.REC_CommunicationError : RRU4DotNet.tReaderErrorCode.REC_NoError) : RRU4DotNet.tReaderErrorCode.REC_NotInitialized);
                global::System.GC.KeepAlive(this);
                return enReaderErrorCode;
            }
        }

        public void SetResultHandlerExecuteWriteSequence(RRU4DotNet.CRRU4.tDelegateResultHandlerExecuteWriteSequence pResultHandlerExecuteWriteSequence)
        {
            m_pResultHandlerExecuteWriteSequence = pResultHandlerExecuteWriteSequence;
        }

        /// <summary>
        /// Same shape as the kill answer: a result flag plus a tag error code, both cast to managed
        /// enums.
        /// </summary>
        private unsafe void ResultHandlerExecuteWriteSequenceNative(global::tResultFlag enResultFlag, global::tTagErrorCode enTagErrorCode, CPort* pPort, void* pTag)
        {
            RRU4DotNet.CRRU4.tDelegateResultHandlerExecuteWriteSequence pResultHandlerExecuteWriteSequence = m_pResultHandlerExecuteWriteSequence;
            pResultHandlerExecuteWriteSequence?.Invoke(this, (RRU4DotNet.tResultFlag)enResultFlag, (RRU4DotNet.tTagErrorCode)enTagErrorCode);
        }

        /// <summary>
        /// Copies the mask into a native buffer sized to exactly the number of bytes needed for
        /// ubMaskBitLength bits, checks the arguments, sends the Select and frees the buffer.
        /// </summary>
        public RRU4DotNet.tReaderErrorCode TxGen2CommandSelect(byte ubTarget, byte ubAction, RRU4DotNet.tTagMemoryBank enTagMemoryBank, uint udwPointer, byte ubMaskBitLength, byte[] rgubMask)
        {
            unsafe
            {
                global::RRU4DotNet.tReaderErrorCode enReaderErrorCode;
                if (m_pPort != null)
                {
                    // Starts as REC_NoError; the mask checks below may change it, and the native
                    // call is only made if it is still REC_NoError.
                    enReaderErrorCode = global::RRU4DotNet.tReaderErrorCode.REC_NoError;
                    // A null pubMask is what reaches the native call when no mask is given.
                    byte* pubMask = null;
                    // A null rgubMask counts as an empty mask.
                    uint udwMaskByteLength = (uint)(rgubMask?.Length ?? 0);
                    if (0 != udwMaskByteLength)
                    {
                        // (bits + 7) >> 3 rounds the bit count up to whole bytes, and byte
                        // arithmetic is done in int so it cannot overflow. For example, 12 bits
                        // need 2 bytes, so a 1-byte array is rejected; the largest value, 255
                        // bits, needs 32 bytes.
                        if (udwMaskByteLength < (uint)((ubMaskBitLength + 7) >> 3))
                        {
                            enReaderErrorCode = global::RRU4DotNet.tReaderErrorCode.REC_WrongParameters;
                        }
                        else
                        {
                            // Trims the copy length to the bytes the bit count needs. With 12 bits
                            // and a 4-byte array, only the first 2 bytes are copied and the rest
                            // are ignored.
                            udwMaskByteLength = (uint)((ubMaskBitLength + 7) / 8);
                            // Unmanaged memory is needed because the native call takes a raw byte
                            // pointer.
                            pubMask = (byte*)Module1.malloc(udwMaskByteLength);
                            if (null != pubMask)
                            {
                                global::System.IntPtr intPtrMask = (global::System.IntPtr)pubMask;
                                // Copies the first udwMaskByteLength bytes of the managed array
                                // into the native buffer.
                                global::System.Runtime.InteropServices.Marshal.Copy(rgubMask, 0, intPtrMask, (int)udwMaskByteLength);
                            }
                            else
                            {
                                // Allocation failure is reported as REC_NoMemory and prevents the
                                // native call.
                                enReaderErrorCode = global::RRU4DotNet.tReaderErrorCode.REC_NoMemory;
                            }
                        }
                    }
                    // A nonzero bit length with no mask bytes is rejected. For example, 5 bits
                    // with a null array gives REC_WrongParameters, and this check wins over any
                    // earlier code.
                    if ((0 != ubMaskBitLength) && (0 == udwMaskByteLength))
                    {
                        enReaderErrorCode = global::RRU4DotNet.tReaderErrorCode.REC_WrongParameters;
                    }
                    else if (global::RRU4DotNet.tReaderErrorCode.REC_NoError == enReaderErrorCode)
                    {
                        // The native call gets pubMask, which is null when no mask bytes were
                        // supplied, as in the bit length 0 with null array case.
                        enReaderErrorCode = (m_pPort->TxGen2CommandSelect(ubTarget, ubAction, (global::tTagMemoryBank)enTagMemoryBank, udwPointer, ubMaskBitLength, pubMask) ? global::RRU4DotNet.tReaderErrorCode.REC_CommunicationError : global::RRU4DotNet.tReaderErrorCode.REC_NoError);
                    }
                    // The mask buffer is freed whether or not the native call ran.
                    Module1.free(pubMask);
                }
                else
                {
                    // Without a port no buffer is allocated, so nothing needs freeing on this
                    // path.
                    enReaderErrorCode = global::RRU4DotNet.tReaderErrorCode.REC_NotInitialized;
                }
                global::System.GC.KeepAlive(this);
                return enReaderErrorCode;
            }
        }

        public void SetResultHandlerTxGen2CommandSelect(RRU4DotNet.CRRU4.tDelegateResultHandlerTxGen2CommandSelect pResultHandlerTxGen2CommandSelect)
        {
            m_pResultHandlerTxGen2CommandSelect = pResultHandlerTxGen2CommandSelect;
        }

        /// <summary>
        /// Forwards only the cast result flag to the TxGen2CommandSelect delegate.
        /// </summary>
        private unsafe void ResultHandlerTxGen2CommandSelectNative(global::tResultFlag enResultFlag, CPort* pPort, void* pTag)
        {
            RRU4DotNet.CRRU4.tDelegateResultHandlerTxGen2CommandSelect pResultHandlerTxGen2CommandSelect = m_pResultHandlerTxGen2CommandSelect;
            pResultHandlerTxGen2CommandSelect?.Invoke(this, (RRU4DotNet.tResultFlag)enResultFlag);
        }

        /// <summary>
        /// uwHandle is passed unchanged. The tag's reply reaches the caller through the
        /// TxGen2CommandACK handler.
        /// </summary>
        public RRU4DotNet.tReaderErrorCode TxGen2CommandACK(ushort uwHandle)
        {
            unsafe
            {
                global::RRU4DotNet.tReaderErrorCode enReaderErrorCode = ((m_pPort != null) ? (m_pPort->TxGen2CommandACK(uwHandle) ? RRU4DotNet.tReaderErrorCode.REC_CommunicationError : RRU4DotNet.tReaderErrorCode.REC_NoError) : RRU4DotNet.tReaderErrorCode.REC_NotInitialized);
                global::System.GC.KeepAlive(this);
                return enReaderErrorCode;
            }
        }

        public void SetResultHandlerTxGen2CommandACK(RRU4DotNet.CRRU4.tDelegateResultHandlerTxGen2CommandACK pResultHandlerTxGen2CommandACK)
        {
            m_pResultHandlerTxGen2CommandACK = pResultHandlerTxGen2CommandACK;
        }
        /// <summary>
        /// The answer carries what the tag backscatters on ACK: its PC and its EPC.
        /// </summary>
        private unsafe void ResultHandlerTxGen2CommandACKNative(global::tResultFlag enResultFlag, byte ubPCWordLength, ushort* puwPC, byte ubEPCWordLength, ushort* puwEPC, CPort* pPort, void* pTag)
        {
            RRU4DotNet.CRRU4.tDelegateResultHandlerTxGen2CommandACK pResultHandlerTxGen2CommandACK = m_pResultHandlerTxGen2CommandACK;
            // The PC and EPC words are taken from the native pointers with their word lengths via
            // CopyWords. The EPC words are wrapped in a new CEPC, and the PC words are passed as
            // CopyWords returns them.
            pResultHandlerTxGen2CommandACK?.Invoke(this, (RRU4DotNet.tResultFlag)enResultFlag, CopyWords(puwPC, ubPCWordLength), new RRU4DotNet.CEPC(CopyWords(puwEPC, ubEPCWordLength)));
        }

        /// <summary>
        /// Takes no arguments; only a result flag comes back through the NAK handler.
        /// </summary>
        public RRU4DotNet.tReaderErrorCode TxGen2CommandNAK()
        {
            unsafe
            {
                global::RRU4DotNet.tReaderErrorCode enReaderErrorCode = ((m_pPort != null) ? (m_pPort->TxGen2CommandNAK() ? RRU4DotNet.tReaderErrorCode.REC_CommunicationError : RRU4DotNet.tReaderErrorCode.REC_NoError) : RRU4DotNet.tReaderErrorCode.REC_NotInitialized);
                global::System.GC.KeepAlive(this);
                return enReaderErrorCode;
            }
        }

        public void SetResultHandlerTxGen2CommandNAK(RRU4DotNet.CRRU4.tDelegateResultHandlerTxGen2CommandNAK pResultHandlerTxGen2CommandNAK)
        {
            m_pResultHandlerTxGen2CommandNAK = pResultHandlerTxGen2CommandNAK;
        }

        /// <summary>
        /// Forwards only the cast result flag to the TxGen2CommandNAK delegate.
        /// </summary>
        private unsafe void ResultHandlerTxGen2CommandNAKNative(global::tResultFlag enResultFlag, CPort* pPort, void* pTag)
        {
            RRU4DotNet.CRRU4.tDelegateResultHandlerTxGen2CommandNAK pResultHandlerTxGen2CommandNAK = m_pResultHandlerTxGen2CommandNAK;
            pResultHandlerTxGen2CommandNAK?.Invoke(this, (RRU4DotNet.tResultFlag)enResultFlag);
        }

        /// <summary>
        /// The new random number is not returned here; it arrives as uwRN through the ReqRN
        /// handler.
        /// </summary>
        public RRU4DotNet.tReaderErrorCode TxGen2CommandReqRN(ushort uwHandle)
        {
            unsafe
            {
                global::RRU4DotNet.tReaderErrorCode enReaderErrorCode = ((m_pPort != null) ? (m_pPort->TxGen2CommandReqRN(uwHandle) ? RRU4DotNet.tReaderErrorCode.REC_CommunicationError : RRU4DotNet.tReaderErrorCode.REC_NoError) : RRU4DotNet.tReaderErrorCode.REC_NotInitialized);
                global::System.GC.KeepAlive(this);
                return enReaderErrorCode;
            }
        }

        public void SetResultHandlerTxGen2CommandReqRN(RRU4DotNet.CRRU4.tDelegateResultHandlerTxGen2CommandReqRN pResultHandlerTxGen2CommandReqRN)
        {
            m_pResultHandlerTxGen2CommandReqRN = pResultHandlerTxGen2CommandReqRN;
        }

        /// <summary>
        /// Forwards uwRN unchanged next to the cast result flag.
        /// </summary>
        private unsafe void ResultHandlerTxGen2CommandReqRNNative(global::tResultFlag enResultFlag, ushort uwRN, CPort* pPort, void* pTag)
        {
            RRU4DotNet.CRRU4.tDelegateResultHandlerTxGen2CommandReqRN pResultHandlerTxGen2CommandReqRN = m_pResultHandlerTxGen2CommandReqRN;
            pResultHandlerTxGen2CommandReqRN?.Invoke(this, (RRU4DotNet.tResultFlag)enResultFlag, uwRN);
        }

        /// <summary>
        /// uwEcryptedPassword is passed as given; this method does not transform the password
        /// value.
        /// </summary>
        public RRU4DotNet.tReaderErrorCode TxGen2CommandAccess(ushort uwHandle, ushort uwEcryptedPassword)
        {
            unsafe
            {
                global::RRU4DotNet.tReaderErrorCode enReaderErrorCode = ((m_pPort != null) ? (m_pPort->TxGen2CommandAccess(uwHandle, uwEcryptedPassword) ? RRU4DotNet.tReaderErrorCode.REC_CommunicationError : RRU4DotNet.tReaderErrorCode.REC_NoError) : RRU4DotNet.tReaderErrorCode.REC_NotInitialized);
                global::System.GC.KeepAlive(this);
                return enReaderErrorCode;
            }
        }

        public void SetResultHandlerTxGen2CommandAccess(RRU4DotNet.CRRU4.tDelegateResultHandlerTxGen2CommandAccess pResultHandlerTxGen2CommandAccess)
        {
            m_pResultHandlerTxGen2CommandAccess = pResultHandlerTxGen2CommandAccess;
        }

        /// <summary>
        /// Forwards the uwHandle reported in the answer together with the cast result flag.
        /// </summary>
        private unsafe void ResultHandlerTxGen2CommandAccessNative(global::tResultFlag enResultFlag, ushort uwHandle, CPort* pPort, void* pTag)
        {
            RRU4DotNet.CRRU4.tDelegateResultHandlerTxGen2CommandAccess pResultHandlerTxGen2CommandAccess = m_pResultHandlerTxGen2CommandAccess;
            pResultHandlerTxGen2CommandAccess?.Invoke(this, (RRU4DotNet.tResultFlag)enResultFlag, uwHandle);
        }

        /// <summary>
        /// Reads ubWordCount words from udwPointer in the given bank. The data arrives as a ushort
        /// array through the TxGen2CommandRead handler.
        /// </summary>
        public RRU4DotNet.tReaderErrorCode TxGen2CommandRead(ushort uwHandle, RRU4DotNet.tTagMemoryBank enTagMemoryBank, uint udwPointer, byte ubWordCount)
        {
            unsafe
            {
                global::RRU4DotNet.tReaderErrorCode enReaderErrorCode = ((m_pPort != null) ? (m_pPort->TxGen2CommandRead(uwHandle, (global::tTagMemoryBank)enTagMemoryBank, udwPointer, ubWordCount) ? RRU4DotNet.tReaderErrorCode.REC_CommunicationError : RRU4DotNet.tReaderErrorCode.REC_NoError) : RRU4DotNet.tReaderErrorCode.REC_NotInitialized);
                global::System.GC.KeepAlive(this);
                return enReaderErrorCode;
            }
        }

        public void SetResultHandlerTxGen2CommandRead(RRU4DotNet.CRRU4.tDelegateResultHandlerTxGen2CommandRead pResultHandlerTxGen2CommandRead)
        {
            m_pResultHandlerTxGen2CommandRead = pResultHandlerTxGen2CommandRead;
        }

        /// <summary>
        /// Copies the native words into a managed array before forwarding, so the handler never
        /// receives the native pointer.
        /// </summary>
        private unsafe void ResultHandlerTxGen2CommandReadNative(global::tResultFlag enResultFlag, global::tTagErrorCode enTagErrorCode, ushort uwHandle, byte ubWordCount, ushort* puwData, CPort* pPort, void* pTag)
        {
            // The array always has ubWordCount elements, even when nothing is copied into it.
            ushort[] rguwData = new ushort[ubWordCount];
            // With a count of 0 the handler gets an empty array. With a nonzero count but a null
            // pointer it gets that many zeros. For example, a count of 3 and a valid pointer
            // copies puwData[0..2].
            if (0 != ubWordCount && puwData != null)
            {
                for (int i = 0; i < ubWordCount; i++)
                {
                    rguwData[i] = puwData[i];
                }
            }
            // The copy is made before the delegate is read, so it happens even when no handler is
            // set.
            RRU4DotNet.CRRU4.tDelegateResultHandlerTxGen2CommandRead pResultHandlerTxGen2CommandRead = m_pResultHandlerTxGen2CommandRead;
            pResultHandlerTxGen2CommandRead?.Invoke(this, (RRU4DotNet.tResultFlag)enResultFlag, (RRU4DotNet.tTagErrorCode)enTagErrorCode, uwHandle, rguwData);
        }
    }
}
