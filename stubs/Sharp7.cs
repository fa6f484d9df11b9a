// Stand-in for Sharp7 (the S7 PLC client library), which no registry here serves. The PLC is a device:
// this plays it in memory, keeping the data blocks of each connected address, so PLC_Api's calls run.
using System.Collections.Generic;
using System.Net;

namespace Sharp7
{
    public static class S7
    {
        public static void SetByteAt(byte[] buffer, int pos, byte value)
        {
            buffer[pos] = value;
        }
    }

    public class S7Client
    {
        /// <summary>Return codes: 0 is success.</summary>
        public const int ErrAddress = 1;
        public const int ErrNotConnected = 2;
        public const int ErrOutOfRange = 3;

        /// <summary>The simulated PLCs: address -> data block number -> block contents.</summary>
        private static readonly Dictionary<string, Dictionary<int, byte[]>> Plcs = new Dictionary<string, Dictionary<int, byte[]>>();

        private Dictionary<int, byte[]> blocks;

        /// <summary>
        /// Unlike Sharp7, no connection is made here and rack and slot are ignored, so any IP
        /// address that parses succeeds.
        /// </summary>
        public int ConnectTo(string address, int rack, int slot)
        {
            IPAddress ip;
            if (!IPAddress.TryParse(address, out ip))
            {
                return ErrAddress;
            }
            lock (Plcs)
            {
                if (!Plcs.TryGetValue(ip.ToString(), out blocks))
                {
                    blocks = new Dictionary<int, byte[]>();
                    Plcs.Add(ip.ToString(), blocks);
                }
            }
            return 0;
        }

        public int Disconnect()
        {
            blocks = null;
            return 0;
        }

        public int DBRead(int dbNumber, int start, int size, byte[] buffer)
        {
            byte[] block;
            int result = Block(dbNumber, start, size, buffer, out block);
            if (result == 0)
            {
                System.Array.Copy(block, start, buffer, 0, size);
            }
            return result;
        }

        public int DBWrite(int dbNumber, int start, int size, byte[] buffer)
        {
            byte[] block;
            int result = Block(dbNumber, start, size, buffer, out block);
            if (result == 0)
            {
                System.Array.Copy(buffer, 0, block, start, size);
            }
            return result;
        }

        /// <summary>Finds (or grows) the data block so that start..start+size fits.</summary>
        private int Block(int dbNumber, int start, int size, byte[] buffer, out byte[] block)
        {
            block = null;
            if (blocks == null)
            {
                return ErrNotConnected;
            }
            if (start < 0 || size < 0 || buffer == null || size > buffer.Length)
            {
                return ErrOutOfRange;
            }
            lock (blocks)
            {
                // Unlike a real PLC's data blocks, which have a fixed size, a missing or short
                // block is created or grown here, so an out-of-range read gives zeros, not an
                // error.
                if (!blocks.TryGetValue(dbNumber, out block) || block.Length < start + size)
                {
                    byte[] grown = new byte[start + size];
                    if (block != null)
                    {
                        System.Array.Copy(block, grown, block.Length);
                    }
                    block = grown;
                    blocks[dbNumber] = block;
                }
            }
            return 0;
        }
    }
}
