// The library's example: connects to the stand-in reader (stubs/) on the loopback address,
// runs a few commands and prints what the result handlers receive.
using System;

namespace RRU4Example
{
    using RRU4DotNet;

    class Program
    {
        static int Main()
        {
            // The using block disposes the CRRU4 on every way out of it, including the early
            // return of 1 when connecting fails.
            using (CRRU4 pRRU4 = new CRRU4())
            {
                // All three handlers are registered before any command is sent, and each prints
                // the values it receives and ignores sender.
                pRRU4.SetResultHandlerSetMode((sender, enResultFlag) => Console.WriteLine("SetMode: {0}", enResultFlag));
                pRRU4.SetResultHandlerGetMode((sender, enMode) => Console.WriteLine("GetMode: {0}", enMode));
                pRRU4.SetResultHandlerSyncGetEPCs((sender, enResultFlag, enExtendedResultFlag, rgstEPCList) =>
                {
                    Console.WriteLine("SyncGetEPCs: {0}, {1} tags", enResultFlag, rgstEPCList.Length);
                    foreach (tEPCListEntry stEntry in rgstEPCList)
                    {
                        Console.WriteLine("  EPC {0}", stEntry.pEPC.ToString("-"));
                    }
                });

                // Two tags in the stand-in reader's field.
                StandInReader.Default.PlaceTag(new ushort[] { 0x0001, 0x3000, 0xE200 });
                // The two EPCs differ only in their first word.
                StandInReader.Default.PlaceTag(new ushort[] { 0x0002, 0x3000, 0xE200 });

                tCommunicationConfigData pstConfig = new tCommunicationConfigData();
                pstConfig.enCommunicationType = tCommunicationType.CT_EthernetAuto;
                pstConfig.stEthernet.bIsIPAddress = true;
                // IPAddress.Parse throws FormatException if sIPv4Address is not a valid address,
                // and GetAddressBytes gives the four bytes of an IPv4 address in network order.
                pstConfig.stEthernet.rgubIPv4Address = System.Net.IPAddress.Parse(StandInReader.Default.sIPv4Address).GetAddressBytes();
                // ConnectReaderEx fills this in through ref, and it is printed as a
                // tCommunicationType.
                int nCommunicationType = 0;
                tReaderErrorCode enReaderErrorCode = pRRU4.ConnectReaderEx(pstConfig, ref nCommunicationType);
                Console.WriteLine("ConnectReaderEx: {0}, generation found: {1}", enReaderErrorCode, (tCommunicationType)nCommunicationType);
                if (enReaderErrorCode != tReaderErrorCode.REC_NoError)
                {
                    return 1;
                }

                // The return values of these three calls are not checked, so their results are
                // seen only through the handlers registered above.
                pRRU4.SetMode(tCommandFunctionMode.CFM_Normal);
                pRRU4.GetMode();
                pRRU4.SyncGetEPCs();

                Console.WriteLine("DisconnectReader: {0}", pRRU4.DisconnectReader());
            }
            return 0;
        }
    }
}
