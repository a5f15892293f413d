/*
 * Plain value structs that hold the settings for a serial port connection and for a USB device
 * number.
 */
using System;

namespace RRU4DotNet
{

    public struct tRS232 
    {
      public Byte ubPort;
      public UInt32 udwBaudRate;
      public tUartParity enUartParity;
      public tUartStopBits enUartStopBits;
      public tUartFlowControl enUartFlowControl;
    }

    public struct tUSB
    {
        public UInt32 udwDeviceNumber;
    }


} // Close namespace RRU4DotNet.
