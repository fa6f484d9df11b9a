using System;
using System.Runtime.InteropServices;

namespace BribeRex.EVBELOR.AutoTestLib.Communications
{
    /// <summary>
    /// The IP_ADAPTER_INFO layout that GetAdaptersInfo fills: a chain of entries linked by Next,
    /// each holding its hardware address in the first AddrLength bytes of Adress.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    struct IpAdapterInfo
    {
        public IntPtr Next;
        public int ComboIndex;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string AdapterName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 132)]
        public string Description;
        public uint AddrLength;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] Adress;
        public int Index;
        public uint Type;
        public uint DhcpEnabled;
        public IntPtr CurrentIpAddress;
        public IpAddrString IpAddressList;
        public IpAddrString GatewayList;
        public IpAddrString DhcpServer;
        public int HaveWins;
        public IpAddrString PrimaryWinsServer;
        public IpAddrString SecondaryWinsServer;
        public long LeaseObtained;
        public long LeaseExpires;

        /// <summary>The IP_ADDR_STRING layout: one address and mask as text, in a chain.</summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct IpAddrString
        {
            public IntPtr Next;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
            public string IpAddress;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
            public string IpMask;
            public int Context;
        }
    }
}
