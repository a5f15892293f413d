/*
 * Defines byte-sized enums that give numeric codes to communication link types and regional
 * communication standards.
 */
namespace RRU4DotNet
{
    /// <summary>
    /// No member has value 1, and CT_None uses 255, the largest byte value.
    /// </summary>
    public enum tCommunicationType : byte
    {
        CT_Serial = 0,
        CT_EthernetGen2 = 2,
        CT_EthernetGen3 = 3,
        CT_EthernetAuto = 4,
        CT_None = 255,
    }

    public enum tCommunicationStandard : byte
    {
        CS_None = 0,
        CS_AutoDetect = 1,
        CS_ETSI_EN302208 = 2,
        /// <summary>
        /// LBT and UB both use code 3, so a 3 cast to this enum equals both names.
        /// </summary>
        CS_ETSI_EN302208_LBT = 3,
        CS_ETSI_EN302208_UB = 3,
        CS_FCC = 4,
        CS_Special = 5,
        CS_China = 6,
        CS_Thailand = 7,
        CS_Brazil = 8,
        CS_SouthKorea = 9,
        CS_Peru = 10,
        /// <summary>
        /// Codes do not follow declaration order: Singapore_Low is 18, while Singapore_High is 11.
        /// </summary>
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
}
