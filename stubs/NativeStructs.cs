// Stand-in for the native driver's structs, which the wrapper names in the global namespace.
// Not the real driver: each struct is shaped from what the wrapper reads of it. Lists are
// linked through pNext; whoever builds a list frees it after the result handler returns.

/// <summary>
/// One tag of a result list. Data words, Gen2V2 message, SJ5511 data and multi-read results are
/// separate allocations (null when absent).
/// </summary>
public unsafe struct stEPCListEntry
{
    public stEPCListEntry* pNext;
    public byte ubPort;
    public byte ubRSSI;
    public uint udwTimestamp;
    public byte ubPCWordLength;
    public fixed ushort rguwPC[3];
    public byte ubEPCWordLength;
    public fixed ushort rguwEPC[31];
    public tTagErrorCode enTagErrorCode;
    public ushort uwReadCount;
    public byte ubCountWords;
    public byte ubMoreWords;
    public ushort* puwData;
    public uint udwFrequency;
    public ushort uwTagPhase;
    public uint udwGen2V2MessageLength;
    public byte* pubGen2V2Message;
    public short swRSSIdBmValue;
    public stSJ5511Data* pstSJ5511Data;
    public byte ubMultiReadDataResultCount;
    public stMultiReadDataResult* pstMultiReadDataResult;
    public ulong ulwTimestampUTCMilliseconds;
}

public unsafe struct stSJ5511Data
{
    public byte bExecutionStatus;
    public byte bTransmissionCounter;
    public byte ubCiphertextLength;
    public fixed byte rgubCiphertext[32];
}

/// <summary>
/// One read of a multi-read; the results of one tag stand in an array of
/// ubMultiReadDataResultCount entries.
/// </summary>
public unsafe struct stMultiReadDataResult
{
    public tTagErrorCode enTagErrorCode;
    public byte ubCountWords;
    public ushort* puwData;
}

public unsafe struct stModuleDescriptionListEntry
{
    public stModuleDescriptionListEntry* pNext;
    public fixed sbyte rgcDescription[64];
}

public unsafe struct stProfileListEntry
{
    public stProfileListEntry* pNext;
    public byte ubProfile;
    public fixed sbyte rgcDescription[64];
}

public unsafe struct stPortMultiplexAndExposureTimeListEntry
{
    public stPortMultiplexAndExposureTimeListEntry* pNext;
    public byte ubPort;
    public ushort uwExposureTime;
}

public unsafe struct stQueryXY
{
    public stQueryXY* pNext;
    public byte ubAction;
    public byte ubSelType;
    public ushort uwFastMask;
    public byte bFlx;
    public byte ubFlxComp;
    public byte ubFlxMemBank;
    public uint udwFlxPointer;
    public byte ubFlxLength;
    public fixed byte rgubFlxMask[32];
    public byte bFlxTruncate;
    public byte ubAckData;
}

/// <summary>
/// One reader found on the network. Strings are zero-terminated; the IPv6 part holds up to four
/// addresses.
/// </summary>
public unsafe struct tFoundReaderIP
{
    public fixed sbyte rgcNetworkName[64];
    public byte bUseDHCP;
    public fixed byte rgubIPAddress[4];
    public fixed byte rgubSubnetMask[4];
    public fixed byte rgubGateway[4];
    public fixed byte rgubMACAddress[6];
    public fixed sbyte rgcInterface[64];
    public byte ubConnectable;
    public byte ubIPv6AddressCount;
    public fixed byte rgubIPv6Address[64];
    public fixed byte rgubIPv6SubnetPrefixLength[4];
    public fixed byte rgubIPv6Connectable[4];
    public fixed byte rgubIPv6Gateway[16];
    public fixed sbyte rgcSerialNumber[32];
}
