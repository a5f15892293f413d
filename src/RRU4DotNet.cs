/*
 * Declares the enums and plain structs that carry reader settings, tag read results and status
 * codes, and holds no methods, shared state or call order. The flagged tConfigIdGroup packs a
 * 32-bit configuration id from fixed bit fields: sign in bit 31, data type in bits 28–30, type
 * size in bits 22–27, unit in bits 16–21, group in bits 12–15 and item number in bits 0–11. The
 * structs nest: tEthernetConfig holds tIPSettings, which holds tIPv4 and tIPv6, and tRS232Config
 * and tRS485Config hold a tUartConfig. The byte-backed enums give their members explicit or
 * ordinal numeric values, and several skip ranges of numbers.
 */
using System;

namespace RRU4DotNet
{
    /// <summary>
    /// To read a field, mask then shift: (id &amp; MASK) &gt;&gt; SHIFT. For example, 0x20844005
    /// gives data type 2 (WORD), unit 4 (MSECOND), group 4 (HOSTCOMM) and number 5. The *_SHIFT
    /// members hold bit positions, not flag bits, and are only ever cast to int as shift counts.
    /// </summary>
    [Flags]
    public enum tConfigIdGroup : uint
    {
        CIG_SIGN_SHIFT            = 31u,
        CIG_SIGN_MASK             = (0x00000001u << (int)tConfigIdGroup.CIG_SIGN_SHIFT),              /* 0x80000000UL */
        /// <summary>
        /// The unsigned value is zero, so Enum.HasFlag(CIG_SIGN_UNSIGNED) is true for every id;
        /// compare (id &amp; CIG_SIGN_MASK) against it instead.
        /// </summary>
        CIG_SIGN_UNSIGNED         = 0x00000000u,
        /// <summary>
        /// Has the same value as CIG_SIGN_MASK, 0x80000000, so a masked sign equals either this or
        /// zero.
        /// </summary>
        CIG_SIGN_SIGNED           = (0x00000001u << (int)tConfigIdGroup.CIG_SIGN_SHIFT),              /* 0x80000000UL */
        /// <summary>
        /// Three bits, 28 to 30. VARIANT sets all three (0x70000000), and the values 4 to 6 have no
        /// name.
        /// </summary>
        CIG_DATATYPE_SHIFT        = 28u,
        CIG_DATATYPE_MASK         = (0x00000007u << (int)tConfigIdGroup.CIG_DATATYPE_SHIFT),
        /// <summary>
        /// Zero, like CIG_SIGN_UNSIGNED, so a BOOL data type is detected by masking and comparing,
        /// not by HasFlag.
        /// </summary>
        CIG_DATATYPE_BOOL         = (0x00000000u << (int)tConfigIdGroup.CIG_DATATYPE_SHIFT),          /* 0x00000000UL */
        CIG_DATATYPE_BYTE         = (0x00000001u << (int)tConfigIdGroup.CIG_DATATYPE_SHIFT),          /* 0x10000000UL */
        CIG_DATATYPE_WORD         = (0x00000002u << (int)tConfigIdGroup.CIG_DATATYPE_SHIFT),          /* 0x20000000UL */
        CIG_DATATYPE_DWORD        = (0x00000003u << (int)tConfigIdGroup.CIG_DATATYPE_SHIFT),          /* 0x30000000UL */
        CIG_DATATYPE_VARIANT      = (0x00000007u << (int)tConfigIdGroup.CIG_DATATYPE_SHIFT),
        /// <summary>
        /// Six bits, 22 to 27, holding 1, 1, 2 or 4 for BOOL, BYTE, WORD and DWORD.
        /// </summary>
        CIG_TYPESIZE_SHIFT        = 22u,
        CIG_TYPESIZE_MASK         = (0x0000003Fu << (int)tConfigIdGroup.CIG_TYPESIZE_SHIFT),
        /// <summary>
        /// BOOL and BYTE share the value 4194304, so the size field alone cannot tell them apart;
        /// the data type field does that.
        /// </summary>
        CIG_TYPESIZE_BOOL         = (0x00000001u << (int)tConfigIdGroup.CIG_TYPESIZE_SHIFT),          /*  4194304UL */
        CIG_TYPESIZE_BYTE         = (0x00000001u << (int)tConfigIdGroup.CIG_TYPESIZE_SHIFT),          /*  4194304UL */
        CIG_TYPESIZE_WORD         = (0x00000002u << (int)tConfigIdGroup.CIG_TYPESIZE_SHIFT),          /*  8388608UL */
        CIG_TYPESIZE_DWORD        = (0x00000004u << (int)tConfigIdGroup.CIG_TYPESIZE_SHIFT),          /* 16777216UL */
        /// <summary>
        /// Six bits, 16 to 21, of which only 0 through 8 are named here.
        /// </summary>
        CIG_UNIT_SHIFT            = 16u,
        CIG_UNIT_MASK             = (0x0000003Fu << (int)tConfigIdGroup.CIG_UNIT_SHIFT),
        CIG_UNIT_NONE             = (0x00000000u << (int)tConfigIdGroup.CIG_UNIT_SHIFT),              /*        0UL */
        CIG_UNIT_025DBM           = (0x00000001u << (int)tConfigIdGroup.CIG_UNIT_SHIFT),              /*    65536UL */
        CIG_UNIT_025DB            = (0x00000002u << (int)tConfigIdGroup.CIG_UNIT_SHIFT),              /*   131072UL */
        CIG_UNIT_025DBIC          = (0x00000003u << (int)tConfigIdGroup.CIG_UNIT_SHIFT),              /*   196608UL */
        CIG_UNIT_MSECOND          = (0x00000004u << (int)tConfigIdGroup.CIG_UNIT_SHIFT),              /*   262144UL */
        CIG_UNIT_SECOND           = (0x00000005u << (int)tConfigIdGroup.CIG_UNIT_SHIFT),              /*   327680UL */
        CIG_UNIT_025DBMERP        = (0x00000006u << (int)tConfigIdGroup.CIG_UNIT_SHIFT),              /*   393216UL */
        CIG_UNIT_KHZ              = (0x00000007u << (int)tConfigIdGroup.CIG_UNIT_SHIFT),              /*   458752UL */
        CIG_UNIT_PERCENT          = (0x00000008u << (int)tConfigIdGroup.CIG_UNIT_SHIFT),              /*   524288UL */
        /// <summary>
        /// Four bits, 12 to 15: 0 to 9 are named groups, RESERVED is all ones (0xF), and 10 to 14
        /// have no name.
        /// </summary>
        CIG_GROUP_SHIFT           = 12u,
        CIG_GROUP_MASK            = (0x0000000Fu << (int)tConfigIdGroup.CIG_GROUP_SHIFT),
        CIG_GROUP_GLOBAL          = (0x00000000u << (int)tConfigIdGroup.CIG_GROUP_SHIFT),             /*        0UL */
        CIG_GROUP_RFINTERFACE     = (0x00000001u << (int)tConfigIdGroup.CIG_GROUP_SHIFT),             /*     4096UL */
        CIG_GROUP_TAGCOMM         = (0x00000002u << (int)tConfigIdGroup.CIG_GROUP_SHIFT),             /*     8192UL */
        CIG_GROUP_OBSERVEDLIST    = (0x00000003u << (int)tConfigIdGroup.CIG_GROUP_SHIFT),             /*    12288UL */
        CIG_GROUP_HOSTCOMM        = (0x00000004u << (int)tConfigIdGroup.CIG_GROUP_SHIFT),             /*    16384UL */
        CIG_GROUP_ETSI            = (0x00000005u << (int)tConfigIdGroup.CIG_GROUP_SHIFT),             /*    20480UL */
        CIG_GROUP_COMMSTANDARD    = (0x00000006u << (int)tConfigIdGroup.CIG_GROUP_SHIFT),             /*    24576UL */
        CIG_GROUP_KRAI            = (0x00000007u << (int)tConfigIdGroup.CIG_GROUP_SHIFT),             /*    28672UL */
        CIG_GROUP_GPIO            = (0x00000008u << (int)tConfigIdGroup.CIG_GROUP_SHIFT),             /*    32768UL */
        CIG_GROUP_LED             = (0x00000009u << (int)tConfigIdGroup.CIG_GROUP_SHIFT),             /*    36864UL */
        CIG_GROUP_RESERVED        = (0x0000000Fu << (int)tConfigIdGroup.CIG_GROUP_SHIFT),             /*    61440UL */
        /// <summary>
        /// Twelve bits with no shift, so item numbers run from 0 to 4095.
        /// </summary>
        CIG_NMBR_SHIFT            = 0u,
        CIG_NMBR_MASK             = (0x00000FFFu << (int)tConfigIdGroup.CIG_NMBR_SHIFT),
        /// <summary>
        /// Adding the data type and size gives the same result as OR because the fields do not
        /// overlap. For WORD, 0x20000000 + 0x00800000 = 0x20800000 (545259520); OR-ing in a unit, a
        /// group and a number then gives a full id.
        /// </summary>
        CIG_DATATYPEANDSIZE_BOOL  = (tConfigIdGroup.CIG_DATATYPE_BOOL + tConfigIdGroup.CIG_TYPESIZE_BOOL),       /*  4194304UL */
        CIG_DATATYPEANDSIZE_BYTE  = (tConfigIdGroup.CIG_DATATYPE_BYTE + tConfigIdGroup.CIG_TYPESIZE_BYTE),       /* 272629760UL */
        CIG_DATATYPEANDSIZE_WORD  = (tConfigIdGroup.CIG_DATATYPE_WORD + tConfigIdGroup.CIG_TYPESIZE_WORD),       /* 545259520UL */
        CIG_DATATYPEANDSIZE_DWORD = (tConfigIdGroup.CIG_DATATYPE_DWORD + tConfigIdGroup.CIG_TYPESIZE_DWORD)      /* 822083584UL */
    };

    /// <summary>
    /// C_Unknown is 0, the default, so a new tFoundReaderIPv6Address starts as C_Unknown.
    /// </summary>
    public enum tConnectable : byte
    {
        C_Unknown,
        C_Yes,
        C_No
    };

    /// <summary>
    /// As a struct with array and reference fields, copying an entry copies the array references
    /// and not their elements. A default entry has null arrays.
    /// </summary>
    public struct tEPCListEntry
    {
        public byte ubPort;
        public byte ubRSSI;
        public UInt32 udwTimestamp;
        public UInt16[] rguwPC;
        public CEPC pEPC;
        public tTagErrorCode enTagErrorCode;
        public UInt16 uwReadCount;
        public byte ubCountWords;
        public UInt16[] rguwData;
        public UInt32 udwFrequency;
        public UInt16 uwTagPhase;
        public tGen2V2Message stGen2V2Message;
        /// <summary>
        /// A signed 16-bit RSSI value kept beside the unsigned byte ubRSSI.
        /// </summary>
        public Int16 swRSSIdBmValue;
        public tSJ5511Data pstSJ5511Data;
        /// <summary>
        /// One tMultiReadDataResult per read, each with its own tag error code apart from
        /// enTagErrorCode.
        /// </summary>
        public tMultiReadDataResult[] rgstMultiReadDataResult;
        public UInt64 ulwTimestampUTCMilliseconds;
        public byte ubMoreWords;
    };

    /// <summary>
    /// Antenna mode, set apart for synchronous and for asynchronous commands.
    /// </summary>
    public enum tAntennaMode : byte
    {
        /// <summary>
        /// AM_SingleAntenna is 0 and so is the default.
        /// </summary>
        AM_SingleAntenna,
        AM_Multiplex
    };

    /// <summary>
    /// AES modes the security module encrypts and decrypts with.
    /// </summary>
    public enum tAESMode : byte
    {
        AESM_ECB,
        AESM_CBC
    };

    /// <summary>
    /// Card settings of an RS485 I/O card.
    /// </summary>
    public struct tCardConfig
    {
    };

    /// <summary>
    /// Tells whether a tag or message is coming into or going out of the field.
    /// </summary>
    public enum tComingGoingFlag : byte
    {
        CGF_Coming,
        CGF_Going
    };

    /// <summary>
    /// The reader's command function mode: normal commands, or direct (low-level) commands.
    /// </summary>
    public enum tCommandFunctionMode : byte
    {
        CFM_Normal,
        CFM_Direct
    };

    public enum tETSIPortChannelSwitchingMode : byte
    {
        EPCSW_Mode0,
        EPCSW_Mode1
    };

    /// <summary>
    /// Numbers run from 0 without gaps: Antenna n is n, ETSIPowerCheck n is 8 + n, and
    /// KRAIOverCurrent n is 16 + n. For example, ETSIPowerCheck3 is 11.
    /// </summary>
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
    };

    /// <summary>
    /// Default fields are zero, false or null arrays and strings.
    /// </summary>
    public struct tEthernet
    {
        public tIPAddressType enIPAddressType;
        public bool bIsIPAddress;
        public byte[] rgubIPv4Address;
        public byte[] rgubIPv6Address;
        public string sNetworkName;
        public UInt32 udwKeepAliveTime;
        public string sSSHAuth;
        public string sSSHUser;
        public UInt16 uwPort;
    };

    public struct tEthernetConfig
    {
        public bool bHasReaderV20500;
        public byte ubConfigBits;
        public UInt32 udwKeepAliveTime;
        public string sNetworkName;
        public tIPSettings stIPSettings;
        public tGPIOOutputConfig[] rgstGPIOOutputConfig;
    };

    /// <summary>
    /// ERFM_ALL (0x7F) is the OR of the seven single bits 0x01 through 0x40, and bit 0x80 is
    /// unnamed. For example, ERFM_A | ERFM_T is 0x05.
    /// </summary>
    [Flags]
    public enum tExtendedResultFlagMask : byte
    {
        ERFM_A   = (0x01),
        ERFM_R   = (0x02),
        ERFM_T   = (0x04),
        ERFM_PC  = (0x08),
        ERFM_FRTP= (0x10),
        ERFM_RDBM= (0x20),
        ERFM_TMS = (0x40),
        ERFM_ALL = (0x7F)
    };

    public struct tFoundReaderIPv6
    {
        public tFoundReaderIPv6Address[] rgstIPAddresses;
        public byte[] rgubGateway;
    };

    /// <summary>
    /// The address here is a byte array, while tIPv6 stores its address as UInt16 words, so moving
    /// a value between the two needs a conversion.
    /// </summary>
    public struct tFoundReaderIPv6Address
    {
        public byte[] rgubIPAddress;
        public byte ubSubnetPrefixLength;
        public tConnectable enConnectable;
    };

    public struct tGPIOConfig
    {
        public UInt16 uwLogicalInputInvert;
        public UInt16 uwLogicalOutputInvert;
        public tGPIOInputConfig[] rgstGPIOInputConfig;
        public tGPIOOutputConfig[] rgstGPIOOutputConfig;
    };

    public struct tGPIOInputConfig
    {
        public UInt16 uwDebounceTimeValue;
    };

    public struct tGPIOOutputConfig
    {
        public tGPIOOutputFunction enGPIOOutputFunction;
        public byte ubFirstAndLastAntenna;
        public UInt16 uwTimeToSwitchOff;
    };

    /// <summary>
    /// Values 0 to 10 match tLEDOutputFunction by name and number. tKRAIOutputFunction numbers
    /// differ (KOF_RFOn is 2, GPIOOF_RFOn is 6), so a plain cast between them is wrong.
    /// </summary>
    public enum tGPIOOutputFunction : byte
    {
        GPIOOF_Off,
        GPIOOF_On,
        GPIOOF_Frequency1Hz,
        GPIOOF_Frequency2Hz,
        GPIOOF_Frequency4Hz,
        GPIOOF_Frequency8Hz,
        GPIOOF_RFOn,
        GPIOOF_AntennaError,
        GPIOOF_TagFound,
        GPIOOF_TagOperationSuccess,
        GPIOOF_ProtocolAccess
    };

    /// <summary>
    /// The length is kept as its own field, apart from the array.
    /// </summary>
    public struct tGen2V2Message
    {
        public UInt32 udwMessageLength;
        public byte[] rgubMessage;
    };

    public enum tHSMDiversifyAlgorithm : byte
    {
        HDA_AES128CMAC
    };

    public enum tHSMWrappingAlgorithm : byte
    {
        HSMWA_None,
        HSMWA_AESECB,
        HSMWA_DSMR40,
        HSMWA_OfflineChange
    };

    public enum tIOCardService : byte
    {
        IOCS_NotSpecified,
        IOCS_KBP,
        IOCS_STDPRTCL,
        IOCS_KBRP,
        IOCS_KBRPNHS
    };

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
    };

    public enum tIPAddressType : byte
    {
        IPAT_IPv4,
        IPAT_IPv6
    };

    public struct tIPSettings
    {
        public tIPv4 stIPv4;
        public tIPv6 stIPv6;
    };

    /// <summary>
    /// The address is an array of 16-bit words, with the prefix length held in a byte.
    /// </summary>
    public struct tIPv6
    {
        public UInt16[] rguwIPAddress;
        public byte ubSubnetPrefixLength;
    };

    public struct tIPv4
    {
        public byte[] rgubIPAddress;
        public byte[] rgubSubnetMask;
        public byte[] rgubGateway;
    };

    /// <summary>
    /// IM_Last is 0, so a default tInfoMessage is IM_Last rather than a user message value.
    /// </summary>
    public enum tInfoMessage : byte
    {
        IM_StartUserMessages = 192,
        IM_Last              = 0
    };

    public enum tInternalError : byte
    {
        IE_NoError,
        IE_CommunicationLost,
        IE_CommunicationError
    };

    /// <summary>
    /// Bit flags that combine. Left | Right is 5, and all three together are 7.
    /// </summary>
    [Flags]
    public enum tKRAIDirection : ushort
    {
        KD_Left   = 1,
        KD_Center = 2,
        KD_Right  = 4
    };

    /// <summary>
    /// Four flag bits; all four together give 15.
    /// </summary>
    [Flags]
    public enum tKRAIDirection4Way : ushort
    {
        KD_1 = 1,
        KD_2 = 2,
        KD_3 = 4,
        KD_4 = 8
    };

    public enum tKRAIOutputFunction : byte
    {
        KOF_Off,
        KOF_On,
        KOF_RFOn,
        KOF_AntennaError,
        KOF_TagFound,
        KOF_TagOperationSuccess,
        KOF_ProtocolAccess
    };

    /// <summary>
    /// Polarizations are separate bits, so several can be set at once.
    /// </summary>
    [Flags]
    public enum tKRAIPolarization : ushort
    {
        KP_RightHandCircular = 1,
        KP_LeftHandCircular  = 2,
        KP_Horizontal        = 4,
        KP_Vertical          = 8
    };


    public struct tLEDConfig
    {
        public tGPIOOutputConfig[] rgstLEDOutputConfig;
    };

    public enum tLEDMode : byte
    {
        LM_Auto,
        LM_Off,
        LM_Green,
        LM_Red,
        LM_Orange
    };

    /// <summary>
    /// Values 0 to 10 match tGPIOOutputFunction; 11 to 31 have no name, and the status functions
    /// start at 32.
    /// </summary>
    public enum tLEDOutputFunction : byte
    {
        LEDOF_Off,
        LEDOF_On,
        LEDOF_Frequency1Hz,
        LEDOF_Frequency2Hz,
        LEDOF_Frequency4Hz,
        LEDOF_Frequency8Hz,
        LEDOF_RFOn,
        LEDOF_AntennaError,
        LEDOF_TagFound,
        LEDOF_TagOperationSuccess,
        LEDOF_ProtocolAccess,
        LEDOF_KRAIStatus      = 32,
        LEDOF_WiFiStatus      = 33,
        LEDOF_GSMStatus       = 34,
        LEDOF_BluetoothStatus = 35,
        LEDOF_EthernetLinkStatus = 36,
        LEDOF_GNSSStatus = 37
    };

    public enum tModulationType : byte
    {
        MT_DSB,
        MT_PRA,
        MT_SSB,
        MT_EXT
    };

    /// <summary>
    /// The word count is a byte, which caps one read at 255 words.
    /// </summary>
    public struct tMultiReadDataCall
    {
        public tTagMemoryBank enTagMemoryBank;
        public UInt32 udwWordPointer;
        public byte ubWordCount;
    };

    public struct tMultiReadDataResult
    {
        public tTagErrorCode enTagErrorCode;
        public UInt16[] rguwData;
    };

    /// <summary>
    /// On is 0xFF, not 1, so casting a bool or the byte 1 to this type does not give OOF_On.
    /// </summary>
    public enum tOnOffFlag : byte
    {
        OOF_Off = 0,
        OOF_On= 0xFF
    };

    /// <summary>
    /// The exposure time is 16-bit, from 0 to 65535, in units not given here.
    /// </summary>
    public struct tPortMultiplexAndExposureTimeListEntry
    {
        public byte ubPort;
        public UInt16 uwExposureTime;
    };

    public struct tProfileListEntry
    {
        public byte ubProfile;
        public string sDescription;
    };

    public struct tQueryXY
    {
        public byte ubAction;
        public byte ubSelType;
        public UInt16 uwFastMask;
        public bool bFlx;
        public byte ubFlxComp;
        public byte ubFlxMemBank;
        public UInt32 udwFlxPointer;
        public byte ubFlxLength;
        public byte[] rgubFlxMask;
        public bool bFlxTruncate;
        public byte ubAckData;
    };

    public struct tRS232Config
    {
        public tUartConfig stUartConfig;
        public tGPIOOutputConfig[] rgstLEDOutputConfig;
    };

    public struct tRS485Config
    {
        public bool bHasReaderV21200;
        public tCardConfig stCardConfig;
        public tUartConfig stUartConfig;
        public tGPIOOutputConfig[] rgstLEDOutputConfig;
    };

    public enum tRSSILedBarControlFlag : byte
    {
        RLBCF_Start,
        RLBCF_Do,
        RLBCF_Stop
    };

    /// <summary>
    /// The numbers 3, 4, 6, 7 and 9 have no name. Casting such a byte still succeeds, but
    /// Enum.IsDefined returns false for it.
    /// </summary>
    public enum tReaderErrorCode : byte
    {
        REC_NoError            = 0,
        REC_NotInitialized     = 1,
        REC_NoValidHandle      = 2,
        REC_CommunicationError = 5,
        REC_NoMemory           = 8,
        REC_WrongParameters    = 10
    };

    /// <summary>
    /// Numbered from 0 up to RF_SignatureVerificationFailed = 21, then 127 and 128; bytes 22 to 126
    /// and above 128 are unnamed.
    /// </summary>
    public enum tResultFlag : byte
    {
        RF_NoError                     =   0,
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
        RF_OutOfMemory                 = 127,
        RF_Nonspecific                 = 128
    };

    /// <summary>
    /// Unlike tUartConfig, this has a port byte but no data-bits field.
    /// </summary>
    public struct tSerial
    {
        public byte ubPort;
        public UInt32 udwBaudRate;
        public tUartParity enUartParity;
        public tUartStopBits enUartStopBits;
        public tUartFlowControl enUartFlowControl;
    };

    /// <summary>
    /// Three wide-apart values, 0, 128 and 255. Any other byte cast to this type has no name.
    /// </summary>
    public enum tStartStopHeartbeatFlag : byte
    {
        SSHBF_Stop      = 0,
        SSHBF_Heartbeat = 128,
        SSHBF_Start     = 255
    };

    /// <summary>
    /// Values 0 to 4 are sequential, then 128 to 136, 139 and 143; bytes in between have no name.
    /// </summary>
    public enum tTagErrorCode : byte
    {
        TEC_NoError                    =   0,
        TEC_NoAnswer,
        TEC_AccessDenied,
        TEC_VerifyFailed,
        TEC_Unspecified,
        TEC_Other                      = 128,
        TEC_NotSupported               = 129,
        TEC_InsufficientPrivileges     = 130,
        TEC_MemoryOverrun              = 131,
        TEC_MemoryLocked               = 132,
        TEC_CryptoSuiteError           = 133,
        TEC_CommandNotEncapsulated     = 134,
        TEC_ResponseBufferOverflow     = 135,
        TEC_SecurityTimeout            = 136,
        TEC_InsufficientPower          = 139,
        TEC_NonSpecific                = 143
    };

    /// <summary>
    /// Ordinal values 0 to 3, so the default is TMB_RFU.
    /// </summary>
    public enum tTagMemoryBank : byte
    {
        TMB_RFU,
        TMB_EPC,
        TMB_TID,
        TMB_User
    };

    public struct tUartConfig
    {
        public UInt32 udwBaudRate;
        public tUartDataBits enUartDataBits;
        public tUartParity enUartParity;
        public tUartStopBits enUartStopBits;
        public tUartFlowControl enUartFlowControl;
    };

    /// <summary>
    /// Values are offsets from five bits: UDB_5 is 0 and UDB_8 is 3, so value = bit count − 5.
    /// </summary>
    public enum tUartDataBits : byte
    {
        UDB_5,
        UDB_6,
        UDB_7,
        UDB_8
    };

    public enum tUartFlowControl : byte
    {
        UFC_None,
        UFC_RTSCTS,
        UFC_RS485
    };

    public enum tUartParity : byte
    {
        UP_None,
        UP_Odd,
        UP_Even,
        UP_Mark,
        UP_Space
    };

    /// <summary>
    /// Values are positions 0, 1 and 2, not counts, so USB_15 is 1; casting a count to this type
    /// does not convert it.
    /// </summary>
    public enum tUartStopBits : byte
    {
        USB_1,
        USB_15,
        USB_2
    };
}
