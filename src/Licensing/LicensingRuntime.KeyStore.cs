using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Gq8YVSZ6352TRqkAnh;

namespace Gq8YVSZ6352TRqkAnh
{
    internal sealed partial class kcGQxWHrGPHBFw1FMb
    {
        internal partial class NativeMemoryHelper
        {
            [MethodImpl(MethodImplOptions.NoInlining)] internal static IntPtr ReAllocHGlobal(IntPtr pointer, IntPtr size) => Marshal.ReAllocHGlobal(pointer, size);
            [MethodImpl(MethodImplOptions.NoInlining)] internal static object PtrToStructure(IntPtr pointer, Type structureType) => Marshal.PtrToStructure(pointer, structureType);
            [MethodImpl(MethodImplOptions.NoInlining)] internal static object Concat(object first, object second) => (String)first + (String)second;
            [MethodImpl(MethodImplOptions.NoInlining)] internal static void FreeHGlobal(IntPtr pointer) => Marshal.FreeHGlobal(pointer);
            [MethodImpl(MethodImplOptions.NoInlining)] internal static bool StringEquals(object first, object second) => (String)first == (String)second;
            [MethodImpl(MethodImplOptions.NoInlining)] internal static bool AlwaysTrue() => true;
            [MethodImpl(MethodImplOptions.NoInlining)] internal static bool AlwaysFalse() => false;
            [MethodImpl(MethodImplOptions.NoInlining)] internal static bool PointersDiffer(IntPtr first, IntPtr second) => first != second;
            [MethodImpl(MethodImplOptions.NoInlining)] internal static object ToStringArray(object list) => ((List<String>)list).ToArray();
            [MethodImpl(MethodImplOptions.NoInlining)] internal static void Initialize() => XI7o9RRkw1I6Plj98o.aiaawKLbNOQOxRpMCf.zVyAmpqzwRmFE();
        }

        internal partial class DiskSerialReader
        {
            [DllImport("kernel32.dll", EntryPoint = "CreateFile")] private static extern IntPtr CreateFile(String fileName, UInt32 desiredAccess, Int32 shareMode, IntPtr securityAttributes, Int32 creationDisposition, Int32 flagsAndAttributes, IntPtr templateFile);
            [DllImport("kernel32.dll", EntryPoint = "CloseHandle")] private static extern Boolean CloseHandle(IntPtr handle);
            [DllImport("kernel32.dll", EntryPoint = "DeviceIoControl", SetLastError = true)] internal static extern Boolean DeviceIoControl(IntPtr device, UInt32 ioControlCode, IntPtr inBuffer, UInt32 inBufferSize, [Out] IntPtr outBuffer, UInt32 outBufferSize, ref UInt32 bytesReturned, IntPtr overlapped);

            /// <summary>
            /// This method returns the serial of the first physical disk that reports one, or the
            /// fallback string when none does. It never throws.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static String GetDiskSerialNumber()
            {
                try
                {
                    // Device indexes 0 to 15 are tried in order, and the first one that returns a
                    // non-empty serial wins. A later disk is used only when every earlier index
                    // fails to open or has no serial.
                    for (int i = 0; i < 16; i++)
                    {
                        String devicePath = (String)Concat(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(14024), i.ToString());
                        IntPtr handle;
                        // Outside the NT platform a single fixed path is opened on every pass, so
                        // each index there queries the same handle target.
                        if (GetPlatform(GetOSVersion()) != PlatformID.Win32NT)
                        {
                            handle = CreateFile(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(14062), 0u, 0, IntPtr.Zero, 1, 0, IntPtr.Zero);
                        }
                        else
                        {
                            // Access 0 asks for no read or write rights, which is enough to query
                            // the device. Share mode 3 lets other readers and writers keep the
                            // device open, and disposition 3 opens only a device that already
                            // exists.
                            handle = CreateFile(devicePath, 0u, 3, IntPtr.Zero, 3, 0, IntPtr.Zero);
                        }
                        // A handle of -1 means the open failed. The loop skips to the next index
                        // so that one missing device does not end the search.
                        if (ToInt32(handle) == -1)
                        {
                            CloseHandle(handle);
                            continue;
                        }

                        WlaTsCgl8oocV1hxgV query = default(WlaTsCgl8oocV1hxgV);
                        query.q55lGqfW23 = default(gP7Lx3oGYKMJpPhQpu);
                        query.B3lllwtcrV = default(CTVV0QAxLFJaNP4LHh);
                        // The query size comes from the struct's marshalled layout, which is the
                        // size the native call expects for the input buffer.
                        UInt32 querySize = (UInt32)SizeOf(GetTypeFromHandle(typeof(WlaTsCgl8oocV1hxgV).TypeHandle));
                        IntPtr queryBuffer = AllocHGlobal((Int32)querySize);
                        StructureToPtr(query, queryBuffer, true);
                        // The output descriptor and its serial text must fit in these 1024 bytes.
                        IntPtr outBuffer = AllocHGlobal(1024);
                        UInt32 bytesReturned = 0u;

                        String serial = null;
                        Boolean found = false;
                        if (DeviceIoControl(handle, 2954240u, queryBuffer, querySize, outBuffer, 1024u, ref bytesReturned, IntPtr.Zero))
                        {
                            lJkDYRs5BuQ6XqWuns descriptor = (lJkDYRs5BuQ6XqWuns)PtrToStructure(outBuffer, GetTypeFromHandle(typeof(lJkDYRs5BuQ6XqWuns).TypeHandle));
                            Int64 baseAddress = outBuffer.ToInt64();
                            serial = String.Empty;
                            if (descriptor.uxZlYMBb7O != 0u)
                            {
                                // The serial is stored at an offset counted from the start of the
                                // output buffer, not from the descriptor field, so the offset is
                                // added to the buffer's base address. A zero offset means the
                                // device gives no serial, and the empty string then counts as not
                                // found.
                                serial = (String)PtrToStringAnsi(ToIntPtr(baseAddress + descriptor.uxZlYMBb7O));
                            }
                            // Only a non-empty serial ends the search. An empty one lets the loop
                            // go on to the next index.
                            found = serial != null && GetLength(serial) > 0;
                        }

                        // Both buffers and the handle are released on every pass before any
                        // return. The serial has already been copied into a managed string by
                        // PtrToStringAnsi, so freeing outBuffer does not affect it.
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
                // This fallback is returned when no index produced a serial, and also when any
                // step threw, because the catch is empty.
                return fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(14090);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public DiskSerialReader()
            {
                Initialize();
                TSYf5hHKQAaykbpmi5w(this);
            }

            [MethodImpl(MethodImplOptions.NoInlining)] internal static Object Concat(Object first, Object second) => (String)first + (String)second;

            [MethodImpl(MethodImplOptions.NoInlining)] internal static Object GetOSVersion() => Environment.OSVersion;
            [MethodImpl(MethodImplOptions.NoInlining)] internal static PlatformID GetPlatform(object operatingSystem) => ((OperatingSystem)operatingSystem).Platform;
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

            [MethodImpl(MethodImplOptions.NoInlining)] internal static void Initialize() =>
                XI7o9RRkw1I6Plj98o.aiaawKLbNOQOxRpMCf.zVyAmpqzwRmFE();
        }

        internal sealed partial class KeyStore
        {

            private Object keyCipher;

            private Object keyBytes;

            private Object machineCode;

            private Boolean isKeyImported;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public KeyStore()
            {
                if (!gUrg0LHs8lqlZdn34mA())
                {
                    he02jIHQGdxGdypFBpr();
                    keyBytes = new Byte[0];
                }
                machineCode = String.Empty;
                u5YcdBHeLmSSV50VpkU(this);
                try
                {
                    // The random key replaces the empty array set above. If anything here throws,
                    // the store keeps whatever state it reached before the exception.
                    RNGCryptoServiceProvider rNGCryptoServiceProvider = new RNGCryptoServiceProvider();
                    keyBytes = new Byte[32];
                    if (xKa1RJHrt2E9iXguCGL())
                    {
                        j06wwkHCyLb2Bofr0iR(rNGCryptoServiceProvider, (Byte[])keyBytes);
                    }
                    keyCipher = new cJQs0hmvEmja93tMhy();
                    isKeyImported = false;
                }
                catch
                {
                }
            }


            /// <summary>
            /// This method loads the key from a raw 32-byte file, or otherwise from a
            /// key|machineCode text file. All errors are swallowed.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal void LoadFromFile(String path)
            {
                try
                {
                    Stream stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
                    BinaryReader binaryReader = new BinaryReader(stream);
                    Boolean flag = false;
                    // A key file of exactly 32 bytes is read as a raw binary key. Any other length
                    // falls through and the file is parsed again as text in the form
                    // key|machineCode.
                    if (pc9TPxHBsJfF2aOBm4w(UJvPgKHS1opeZO3y3oM(binaryReader)) == (Int64)32)
                    {
                        // This first call only sets an empty 32-byte array. The next line replaces
                        // it with the bytes read from the file.
                        SetKey(new Byte[pc9TPxHBsJfF2aOBm4w(UJvPgKHS1opeZO3y3oM(binaryReader))]);
                        SetKey((Byte[])AagGisHkhoG2oEeVTFm(binaryReader, (Int32)pc9TPxHBsJfF2aOBm4w(UJvPgKHS1opeZO3y3oM(binaryReader))));
                        flag = true;
                        isKeyImported = true;
                    }
                    // The binary reader and its stream are closed before the path is opened again
                    // as text, so both readers never hold the file at once.
                    qs3ntPHVJNbWppfoteO(binaryReader);
                    H06mG3HI5f375cUqaNc(stream);
                    if (!flag)
                    {
                        isKeyImported = false;
                        StreamReader streamReader = new StreamReader(path);
                        try
                        {
                            String text = (String)tvnYwYHdJQg1TpkurZ0(streamReader);
                            String[] array = (String[])zgilmCHywCGRgshxC41(text, new Char[] { '|' });
                            if (xKa1RJHrt2E9iXguCGL())
                            {
                                keyBytes = Ood2d5Hb2iX4GumqSer(array[0]);
                                // If the text holds no '|', array[1] throws and the outer catch
                                // swallows it. At that point keyBytes may already have been
                                // replaced.
                                machineCode = array[1];
                            }
                            keyCipher = new cJQs0hmvEmja93tMhy();
                            Cegr0cHureAvJbIkeqF(udTlIcAnJB(), (String)machineCode);
                            // Only the lengths of the stored and current machine codes are
                            // compared, not their contents. Two different codes of equal length
                            // therefore pass.
                            if (yYixrBHYxEXj9BkSm8h(machineCode) != yYixrBHYxEXj9BkSm8h(a9f4dZHUDHa9pv6qfUS(udTlIcAnJB(), false)))
                            {
                                machineCode = a9f4dZHUDHa9pv6qfUS(udTlIcAnJB(), true);
                            }
                        }
                        finally
                        {
                            IZDtgnHGjgZvrZDMlLN((IDisposable)streamReader);
                        }
                    }
                }
                catch
                {
                }
            }


            /// <summary>
            /// This method loads the key by string length: empty gives a random key, 32 characters
            /// give raw bytes, 96 characters give three characters per byte, and anything else is
            /// read as key|machineCode text.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal void LoadFromString(String keyText)
            {
                try
                {
                    keyText = (String)rhJi4NH6sKconNeeKRn(keyText);
                    try
                    {
                        // A key string that is empty after trimming produces a fresh random
                        // 32-byte key, which is marked as not imported.
                        if (a37mC0Hh7CVwy8aIObM(keyText, String.Empty) || yYixrBHYxEXj9BkSm8h(keyText) == 0)
                        {
                            RNGCryptoServiceProvider rNGCryptoServiceProvider = new RNGCryptoServiceProvider();
                            keyBytes = new Byte[32];
                            j06wwkHCyLb2Bofr0iR(rNGCryptoServiceProvider, (Byte[])keyBytes);
                            if (!gUrg0LHs8lqlZdn34mA())
                            {
                                keyCipher = new cJQs0hmvEmja93tMhy();
                            }
                            isKeyImported = false;
                        }
                        else if (yYixrBHYxEXj9BkSm8h(keyText) == 32)
                        {
                            keyBytes = new Byte[32];
                            for (Int32 i = 0; i < 32; i++)
                            {
                                ((Byte[])keyBytes)[i] = (Byte)((Char[])Ao8VvjH9pxhubF5KaGG(keyText))[i];
                            }
                            isKeyImported = true;
                        }
                        else if (yYixrBHYxEXj9BkSm8h(keyText) == 96)
                        {
                            keyBytes = new Byte[32];
                            for (Int32 i = 0; i < 32; i++)
                            {
                                ((Byte[])keyBytes)[i] = n8RvwJ10bNdMGdsulpy(DRuj66HzKieYGiDaN35(keyText, i * 3, 3));
                            }
                            isKeyImported = true;
                        }
                        else
                        {
                            // Any other length is read as the saved key|machineCode text, the same
                            // layout written by SaveToFile.
                            isKeyImported = false;
                            String fileData = keyText;
                            char[] separator = new Char[]
                            {
                                '|'
                            };
                            String[] array = (String[])zgilmCHywCGRgshxC41(fileData, separator);
                            keyBytes = Ood2d5Hb2iX4GumqSer(array[0]);
                            machineCode = array[1];
                            keyCipher = new cJQs0hmvEmja93tMhy();
                            Cegr0cHureAvJbIkeqF(udTlIcAnJB(), (String)machineCode);
                            if (yYixrBHYxEXj9BkSm8h(machineCode) != yYixrBHYxEXj9BkSm8h(a9f4dZHUDHa9pv6qfUS(udTlIcAnJB(), false)))
                            {
                                machineCode = a9f4dZHUDHa9pv6qfUS(udTlIcAnJB(), true);
                            }
                        }
                    }
                    catch
                    {
                        RNGCryptoServiceProvider rNGCryptoServiceProvider = new RNGCryptoServiceProvider();
                        keyBytes = new Byte[32];
                        j06wwkHCyLb2Bofr0iR(rNGCryptoServiceProvider, (Byte[])keyBytes);
                        keyCipher = new cJQs0hmvEmja93tMhy();
                        Cegr0cHureAvJbIkeqF(udTlIcAnJB(), (String)machineCode);
                        isKeyImported = false;
                    }
                }
                catch
                {
                }
            }


            [MethodImpl(MethodImplOptions.NoInlining)]
            internal void SaveToFile(String path)
            {
                try
                {
                    StreamWriter streamWriter = new StreamWriter(path);
                    try
                    {
                        // The line written is the key text, a separator and the machine code. This
                        // is the same string ToString returns, so LoadFromString can read it back.
                        pBsf0X1iWfSVsoYGdRC(streamWriter, HCvIRi1OPPqhYeg1aFk(ub7bPS1ZA7cXbtmtRIo(keyBytes), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(14108), machineCode));
                    }
                    finally
                    {
                        IZDtgnHGjgZvrZDMlLN((IDisposable)streamWriter);
                    }
                }
                catch
                {
                }
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public override String ToString() => (String)HCvIRi1OPPqhYeg1aFk(ub7bPS1ZA7cXbtmtRIo(keyBytes), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(14108), machineCode);

            [MethodImpl(MethodImplOptions.NoInlining)]
            public String ToMachineString()
            {
                String result;
                try
                {
                    // Unlike ToString, this uses the current machine's code instead of the one
                    // that was loaded.
                    result = (String)HCvIRi1OPPqhYeg1aFk(ub7bPS1ZA7cXbtmtRIo(keyBytes), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(14108), a9f4dZHUDHa9pv6qfUS(udTlIcAnJB(), false));
                }
                catch
                {
                    // If the machine code cannot be obtained, only the key text is returned, with
                    // no separator.
                    result = (String)ub7bPS1ZA7cXbtmtRIo(keyBytes);
                }
                return result;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            [SpecialName]
            public Byte[] GetKey() => (Byte[])keyBytes;

            [MethodImpl(MethodImplOptions.NoInlining)]
            [SpecialName]
            public void SetKey(Byte[] value)
            {
                // The caller's array is stored as given, so later changes the caller makes to it
                // also change the key.
                keyBytes = value;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            [SpecialName]
            public Boolean GetIsKeyImported() => isKeyImported;

            [MethodImpl(MethodImplOptions.NoInlining)]
            [SpecialName]
            public void SetIsKeyImported(Boolean value)
            {
                isKeyImported = value;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            private static Byte[] ReadAllBytes(Object path)
            {
                try
                {
                    Byte[] array = null;
                    FileStream fileStream = (FileStream)poH23s188K2vdh2IjHn(path, FileMode.Open, FileAccess.Read, FileShare.Read);
                    try
                    {
                        // The array is sized to the whole file. A single Read call may return
                        // fewer bytes than requested, and the remainder would then stay zero.
                        array = new Byte[pc9TPxHBsJfF2aOBm4w(fileStream)];
                        KvikNC1qMGxpQTR5l98(fileStream, array, 0, array.Length);
                    }
                    finally
                    {
                        H06mG3HI5f375cUqaNc(fileStream);
                    }
                    return array;
                }
                catch
                {
                }
                // On any failure an empty array is returned instead of null, so callers can check
                // the length without a null test.
                return new Byte[0];
            }
        }

    }
}
