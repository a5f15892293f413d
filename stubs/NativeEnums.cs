// Stand-in for the native driver's enums, which the wrapper names in the global namespace.
// Not the real driver: each enum has the values of the managed RRU4DotNet enum of the same
// name, since the wrapper casts one into the other by value.

public enum tResultFlag : byte
{
    RF_NoError = 0,
    RF_NoData,
    RF_CRCError,
    RF_NoLicense,
    RF_OutOfRange,
    RF_NoStandard,
    RF_NoAntenna,
    RF_NoFrequency,
    RF_NoCarrier,
    RF_AntennaError,
    RF_NoTag,
    RF_MoreThanOneTagInField,
    RF_WrongLicenseKey,
    RF_FirmwareRejected,
    RF_WrongCommandFunctionMode,
    RF_NoHandle,
    RF_NoProfile,
    RF_AccessDenied,
    RF_TransmissionTimeExpired,
    RF_DatabaseError,
    RF_ParameterError,
    RF_SignatureVerificationFailed,
    RF_OutOfMemory = 127,
    RF_Nonspecific = 128
}

public enum tStartStopHeartbeatFlag : byte
{
    SSHBF_Stop = 0,
    SSHBF_Heartbeat = 128,
    SSHBF_Start = 255
}

public enum tComingGoingFlag : byte
{
    CGF_Coming,
    CGF_Going
}

public enum tTagErrorCode : byte
{
    TEC_NoError = 0,
    TEC_NoAnswer,
    TEC_AccessDenied,
    TEC_VerifyFailed,
    TEC_Unspecified,
    TEC_Other = 128,
    TEC_NotSupported = 129,
    TEC_InsufficientPrivileges = 130,
    TEC_MemoryOverrun = 131,
    TEC_MemoryLocked = 132,
    TEC_CryptoSuiteError = 133,
    TEC_CommandNotEncapsulated = 134,
    TEC_ResponseBufferOverflow = 135,
    TEC_SecurityTimeout = 136,
    TEC_InsufficientPower = 139,
    TEC_NonSpecific = 143
}

public enum tTagMemoryBank : byte
{
    TMB_RFU,
    TMB_EPC,
    TMB_TID,
    TMB_User
}

public enum tOnOffFlag : byte
{
    OOF_Off = 0,
    OOF_On= 0xFF
}

public enum tAntennaMode : byte
{
    AM_SingleAntenna,
    AM_Multiplex
}

public enum tCommunicationStandard : byte
{
    CS_None = 0,
    CS_AutoDetect = 1,
    CS_ETSI_EN302208 = 2,
    CS_ETSI_EN302208_LBT = 3,
    CS_ETSI_EN302208_UB = 3,
    CS_FCC = 4,
    CS_Special = 5,
    CS_China = 6,
    CS_Thailand = 7,
    CS_Brazil = 8,
    CS_SouthKorea = 9,
    CS_Peru = 10,
    CS_Singapore_Low = 18,
    CS_Singapore_High = 11,
    CS_Australia = 12,
    CS_Japan = 13,
    CS_Malaysia = 14,
    CS_Indonesia = 15,
    CS_Indonesia_LowPower = 24,
    CS_Guatemala_Low = 16,
    CS_Guatemala_High = 17,
    CS_Vietnam = 19,
    CS_Philippines = 20,
    CS_ElSalvador = 21,
    CS_Paraguay = 22,
    CS_HongKong = 23,
    CS_SouthAfrica = 25,
    CS_Morocco_LowPower = 26,
    CS_Morocco_HighPower = 27,
    CS_India = 28,
    CS_Argentina = 29,
    CS_Colombia = 30,
    CS_VietnamTolling = 31,
}

public enum tCommandFunctionMode : byte
{
    CFM_Normal,
    CFM_Direct
}

public enum tModulationType : byte
{
    MT_DSB,
    MT_PRA,
    MT_SSB,
    MT_EXT
}

public enum tLEDMode : byte
{
    LM_Auto,
    LM_Off,
    LM_Green,
    LM_Red,
    LM_Orange
}

public enum tErrorMessageId : byte
{
    EMID_Error_NoFreeChannel,
    EMID_Error_Antenna1,
    EMID_Error_Antenna2,
    EMID_Error_Antenna3,
    EMID_Error_Antenna4,
    EMID_Error_Antenna5,
    EMID_Error_Antenna6,
    EMID_Error_Antenna7,
    EMID_Error_Antenna8,
    EMID_Error_ETSIPowerCheck1,
    EMID_Error_ETSIPowerCheck2,
    EMID_Error_ETSIPowerCheck3,
    EMID_Error_ETSIPowerCheck4,
    EMID_Error_ETSIPowerCheck5,
    EMID_Error_ETSIPowerCheck6,
    EMID_Error_ETSIPowerCheck7,
    EMID_Error_ETSIPowerCheck8,
    EMID_Error_KRAIOverCurrent1,
    EMID_Error_KRAIOverCurrent2,
    EMID_Error_KRAIOverCurrent3,
    EMID_Error_KRAIOverCurrent4,
    EMID_Error_KRAIOverCurrent5,
    EMID_Error_KRAIOverCurrent6,
    EMID_Error_KRAIOverCurrent7,
    EMID_Error_KRAIOverCurrent8
}

public enum tETSIPortChannelSwitchingMode : byte
{
    EPCSW_Mode0,
    EPCSW_Mode1
}

public enum tIOCardType : byte
{
    IOCT_AutoDetect,
    IOCT_CardNotUsed,
    IOCT_RS232,
    IOCT_RS485,
    IOCT_Ethernet,
    IOCT_CAN,
    IOCT_GPIO,
    IOCT_GPIORRUMOD,
    IOCT_LED,
    IOCT_FTDI
}

public enum tIOCardService : byte
{
    IOCS_NotSpecified,
    IOCS_KBP,
    IOCS_STDPRTCL,
    IOCS_KBRP,
    IOCS_KBRPNHS
}

public enum tHSMWrappingAlgorithm : byte
{
    HSMWA_None,
    HSMWA_AESECB,
    HSMWA_DSMR40,
    HSMWA_OfflineChange
}

public enum tAESMode : byte
{
    AESM_ECB,
    AESM_CBC
}
