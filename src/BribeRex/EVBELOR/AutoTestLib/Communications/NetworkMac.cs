/*
 * Reads network adapter hardware addresses through the Windows IP Helper GetAdaptersInfo call and
 * renders each one as uppercase hex with no separators. Both methods follow the same steps. They
 * size an unmanaged buffer for one IpAdapterInfo and call once. If the API asks for more room,
 * they grow the buffer to the reported size and call again. They then marshal entries out of the
 * buffer and free it. GetMacOnPC reads only the first adapter, while GetAllMac follows the Next
 * links through the chain. Exceptions inside the try are swallowed, so callers get an empty string
 * or an empty array instead.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;

namespace BribeRex.EVBELOR.AutoTestLib.Communications
{
    class NetworkMac
    {
        [Obfuscation(Exclude = false, ApplyToMembers = false, StripAfterObfuscation = true, Feature = "virtualization")]
        [DllImport("iphlpapi.dll", CharSet = CharSet.Ansi)]
        public static extern int GetAdaptersInfo(IntPtr AdapterInfo, ref Int64 pOutBufLen);
        [Obfuscation(Exclude = false, ApplyToMembers = false, StripAfterObfuscation = true, Feature = "virtualization")]
        public static string GetMacOnPC()
        {
            string macAdd = string.Empty;
            try
            {
                // Start with room for one entry; the API overwrites structSize with the byte count
                // it needs, which may cover several chained entries.
                Int64 structSize = Marshal.SizeOf(typeof(IpAdapterInfo));
                IntPtr pArray = Marshal.AllocHGlobal(new IntPtr(structSize));
                int ret = GetAdaptersInfo(pArray, ref structSize);
                // 111 is ERROR_BUFFER_OVERFLOW. structSize now holds the required size, so the
                // buffer is grown and the call is retried once.
                if (ret == 111)
                {
                    pArray = Marshal.ReAllocHGlobal(pArray, new IntPtr(structSize));
                    ret = GetAdaptersInfo(pArray, ref structSize);
                }
                if (ret == 0)
                {
                    IntPtr pEntry = pArray;
                    IpAdapterInfo Entry = (IpAdapterInfo) Marshal.PtrToStructure(pEntry, typeof(IpAdapterInfo));

                    // Only the first AddrLength bytes are meaningful; for example, the six bytes
                    // 00 1A 2B 3C 4D 5E become "001A2B3C4D5E".
                    for (int i = 0; i < Entry.AddrLength; i++)
                        macAdd += Entry.Adress[i].ToString("X2");
                    Marshal.FreeHGlobal(pArray);
                }
                else
                {
                    Marshal.FreeHGlobal(pArray);
                }
            }
            catch
            {
            }
            if (macAdd == string.Empty)
            {
                macAdd = "";
            }

            return macAdd;
        }

        [Obfuscation(Exclude = false, ApplyToMembers = false, StripAfterObfuscation = true, Feature = "virtualization")]
        public static string[] GetAllMac()
        {
            List<string> macList = new List<string>();
            string macAdd = string.Empty;
            try
            {
                Int64 structSize = Marshal.SizeOf(typeof(IpAdapterInfo));
                IntPtr pArray = Marshal.AllocHGlobal(new IntPtr(structSize));

                int ret = GetAdaptersInfo(pArray, ref structSize);
                if (ret == 111)
                {
                    pArray = Marshal.ReAllocHGlobal(pArray, new IntPtr(structSize));

                    ret = GetAdaptersInfo(pArray, ref structSize);
                }

                if (ret == 0)
                {
                    IntPtr pEntry = pArray;

                    // Each entry's Next points to the following entry in the same buffer, and a
                    // zero Next ends the walk.
                    while (pEntry != IntPtr.Zero)
                    {
                        macAdd = string.Empty;
                        IpAdapterInfo Entry = (IpAdapterInfo) Marshal.PtrToStructure(pEntry, typeof(IpAdapterInfo));

                        for (int i = 0; i < Entry.AddrLength; i++)
                            macAdd += Entry.Adress[i].ToString("X2");
                        macList.Add(macAdd);
                        pEntry = Entry.Next;
                    }
                    Marshal.FreeHGlobal(pArray);
                }
                else
                {
                    Marshal.FreeHGlobal(pArray);
                }
            }
            catch
            {
            }
            // Holds whatever addresses were collected before any exception, or none if the API
            // call failed.
            return macList.ToArray();
        }
    }
}
