/*
 * Reads a storage device's serial number through Win32 calls; the one-line members of
 * NativeMemoryHelper and DiskSerialReader wrap the marshalling and string calls.
 * GetDiskSerialNumber walks device indices 0 to 15. For each device it opens, it sends a property
 * query through DeviceIoControl into a 1024-byte unmanaged buffer and reads the serial text at the
 * offset the returned descriptor gives. The first non-empty serial is returned. When no index
 * yields one, or any step throws, a fixed fallback string is returned instead.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Licensing
{
    internal sealed partial class LicensingRuntime
    {
        internal partial class NativeMemoryHelper
        {
            /// <summary>
            /// Object-typed pass-throughs that cast their arguments back, so a value of the wrong
            /// type throws InvalidCastException.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)] internal static IntPtr ReAllocHGlobal(IntPtr pointer, IntPtr size) => Marshal.ReAllocHGlobal(pointer, size);
            [MethodImpl(MethodImplOptions.NoInlining)] internal static object PtrToStructure(IntPtr pointer, Type structureType) => Marshal.PtrToStructure(pointer, structureType);
            /// <summary>
            /// String + treats null as empty, so Concat(null, "x") gives "x".
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)] internal static object Concat(object first, object second) => (String)first + (String)second;
            [MethodImpl(MethodImplOptions.NoInlining)] internal static void FreeHGlobal(IntPtr pointer) => Marshal.FreeHGlobal(pointer);
            [MethodImpl(MethodImplOptions.NoInlining)] internal static bool StringEquals(object first, object second) => (String)first == (String)second;
            [MethodImpl(MethodImplOptions.NoInlining)] internal static bool AlwaysTrue() => true;
            [MethodImpl(MethodImplOptions.NoInlining)] internal static bool AlwaysFalse() => false;
            /// <summary>
            /// Compares the addresses themselves, not the memory behind them.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)] internal static bool PointersDiffer(IntPtr first, IntPtr second) => first != second;
            /// <summary>
            /// List.ToArray copies, so later changes to the list do not reach the returned array.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)] internal static object ToStringArray(object list) => ((List<String>)list).ToArray();
        }

        internal partial class DiskSerialReader
        {
            [DllImport("kernel32.dll", EntryPoint = "CreateFile")] private static extern IntPtr CreateFile(String fileName, UInt32 desiredAccess, Int32 shareMode, IntPtr securityAttributes, Int32 creationDisposition, Int32 flagsAndAttributes, IntPtr templateFile);
            [DllImport("kernel32.dll", EntryPoint = "CloseHandle")] private static extern Boolean CloseHandle(IntPtr handle);
            /// <summary>
            /// SetLastError keeps the Win32 error of a failed query available to
            /// Marshal.GetLastWin32Error.
            /// </summary>
            [DllImport("kernel32.dll", EntryPoint = "DeviceIoControl", SetLastError = true)] internal static extern Boolean DeviceIoControl(IntPtr device, UInt32 ioControlCode, IntPtr inBuffer, UInt32 inBufferSize, [Out] IntPtr outBuffer, UInt32 outBufferSize, ref UInt32 bytesReturned, IntPtr overlapped);

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static String GetDiskSerialNumber()
            {
                try
                {
                    // Each index is appended in decimal to the same fixed prefix; index 3 gives
                    // the prefix followed by "3".
                    for (int i = 0; i < 16; i++)
                    {
                        String devicePath = (String)Concat(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(14024), i.ToString());
                        IntPtr handle;
                        // Outside the NT platform family, one fixed path is opened on every pass
                        // instead of the numbered one, so each pass repeats the same query.
                        if (GetPlatform(GetOSVersion()) != PlatformID.Win32NT)
                        {
                            handle = CreateFile(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(14062), 0u, 0, IntPtr.Zero, 1, 0, IntPtr.Zero);
                        }
                        else
                        {
                            // Desired access 0 asks for no read or write rights to the device's
                            // data.
                            handle = CreateFile(devicePath, 0u, 3, IntPtr.Zero, 3, 0, IntPtr.Zero);
                        }
                        // CreateFile reports failure as -1; that index is skipped and the next one
                        // is tried.
                        if (ToInt32(handle) == -1)
                        {
                            CloseHandle(handle);
                            continue;
                        }

                        // The query's property and query type stay at their zero defaults, and
                        // these are the values sent to the device.
                        StoragePropertyQuery query = default(StoragePropertyQuery);
                        query.PropertyId = default(StoragePropertyId);
                        query.QueryType = default(StorageQueryType);
                        // The query is copied into unmanaged memory at its marshalled size, and
                        // that same size is passed to DeviceIoControl as the input length.
                        UInt32 querySize = (UInt32)SizeOf(GetTypeFromHandle(typeof(StoragePropertyQuery).TypeHandle));
                        IntPtr queryBuffer = AllocHGlobal((Int32)querySize);
                        StructureToPtr(query, queryBuffer, true);
                        // This buffer receives the descriptor and the strings that follow it; its
                        // 1024-byte size is also passed as the output limit.
                        IntPtr outBuffer = AllocHGlobal(1024);
                        UInt32 bytesReturned = 0u;

                        String serial = null;
                        Boolean found = false;
                        if (DeviceIoControl(handle, 2954240u, queryBuffer, querySize, outBuffer, 1024u, ref bytesReturned, IntPtr.Zero))
                        {
                            // Only the fixed part of the descriptor is marshalled here; the serial
                            // text lies further on in the same buffer.
                            StorageDeviceDescriptor descriptor = (StorageDeviceDescriptor)PtrToStructure(outBuffer, GetTypeFromHandle(typeof(StorageDeviceDescriptor).TypeHandle));
                            Int64 baseAddress = outBuffer.ToInt64();
                            serial = String.Empty;
                            // SerialNumberOffset counts bytes from the start of the output buffer,
                            // and 0 leaves the empty string. Example: an offset of 64 reads the
                            // NUL-terminated ANSI text that starts 64 bytes past outBuffer.
                            if (descriptor.SerialNumberOffset != 0u)
                            {
                                serial = (String)PtrToStringAnsi(ToIntPtr(baseAddress + descriptor.SerialNumberOffset));
                            }
                            // An empty serial counts as not found, so the search moves on to the
                            // next index.
                            found = serial != null && GetLength(serial) > 0;
                        }

                        // PtrToStringAnsi has already copied the text into a managed string, so
                        // both buffers can be freed before the serial is returned.
                        FreeHGlobal(outBuffer);
                        FreeHGlobal(queryBuffer);
                        CloseHandle(handle);
                        if (found)
                        {
                            return serial;
                        }
                    }
                }
                catch
                {
                }
                // Reached when no index produced a non-empty serial, or when an exception ended
                // the search early.
                return fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(14090);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public DiskSerialReader()
            {
            }

            [MethodImpl(MethodImplOptions.NoInlining)] internal static Object Concat(Object first, Object second) => (String)first + (String)second;

            [MethodImpl(MethodImplOptions.NoInlining)] internal static Object GetOSVersion() => Environment.OSVersion;
            [MethodImpl(MethodImplOptions.NoInlining)] internal static PlatformID GetPlatform(object operatingSystem) => ((OperatingSystem)operatingSystem).Platform;
            /// <summary>
            /// Narrows the handle to 32 bits so it can be compared with -1.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)] internal static int ToInt32(IntPtr pointer) => (Int32)pointer;
            [MethodImpl(MethodImplOptions.NoInlining)] internal static Type GetTypeFromHandle(RuntimeTypeHandle handle) => Type.GetTypeFromHandle(handle);
            [MethodImpl(MethodImplOptions.NoInlining)] internal static int SizeOf(Type type) => Marshal.SizeOf(type);
            [MethodImpl(MethodImplOptions.NoInlining)] internal static IntPtr AllocHGlobal(int size) => Marshal.AllocHGlobal(size);
            [MethodImpl(MethodImplOptions.NoInlining)] internal static void StructureToPtr(object structure, IntPtr pointer, bool deleteOld) => Marshal.StructureToPtr(structure, pointer, deleteOld);
            [MethodImpl(MethodImplOptions.NoInlining)] internal static Object PtrToStructure(IntPtr pointer, Type structureType) => Marshal.PtrToStructure(pointer, structureType);
            [MethodImpl(MethodImplOptions.NoInlining)] internal static IntPtr ToIntPtr(Int64 value) => (IntPtr)value;
            [MethodImpl(MethodImplOptions.NoInlining)] internal static Object PtrToStringAnsi(IntPtr pointer) => Marshal.PtrToStringAnsi(pointer);
            [MethodImpl(MethodImplOptions.NoInlining)] internal static int GetLength(Object text) => ((String)text).Length;
            [MethodImpl(MethodImplOptions.NoInlining)] internal static void FreeHGlobal(IntPtr pointer) => Marshal.FreeHGlobal(pointer);
            [MethodImpl(MethodImplOptions.NoInlining)] internal static Boolean AlwaysTrue() => true;

            [MethodImpl(MethodImplOptions.NoInlining)] internal static Boolean AlwaysFalse() => false;
        }
    }
}
