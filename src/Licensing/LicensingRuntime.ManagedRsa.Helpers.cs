using System;
using System.Numerics;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;

namespace Licensing
{
	internal sealed partial class LicensingRuntime
	{
		internal partial class ManagedRsa
		{
			// The MD5 DigestInfo header (RFC 8017) with 0 at offset 13, where VerifyHash has
			// checked for the 5 of the MD5 algorithm id and then written 0.
			[MethodImpl(MethodImplOptions.NoInlining)]
			static ManagedRsa()
			{
				digestInfoPrefix = new byte[] { 0x30, 0x20, 0x30, 0x0C, 0x06, 0x08, 0x2A, 0x86, 0x48, 0x86, 0xF7, 0x0D, 0x02, 0x00, 0x05, 0x00, 0x04, 0x10 };
			}

			/// <summary>Left-pads a big-endian value with zero bytes to the key's length.</summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			private static byte[] PadLeft(byte[] value, int length)
			{
				if (value.Length >= length)
				{
					return value;
				}
				byte[] result = new byte[length];
				Buffer.BlockCopy(value, 0, result, length - value.Length, value.Length);
				return result;
			}

			/// <summary>True when count bytes of a from aOffset equal count bytes of b from bOffset.</summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			private static bool BytesEqual(byte[] a, int aOffset, byte[] b, int bOffset, int count)
			{
				for (int i = 0; i < count; i++)
				{
					if (a[aOffset + i] != b[bOffset + i])
					{
						return false;
					}
				}
				return true;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static bool IsSameReference(object a, object b)
			{
				return a == b;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object GetBigEndianBytes(object a)
			{
				return ((UnsignedBigInteger)a).GetBytes();
			}

			/// <summary>True when the value is not below the modulus.</summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static bool IsNotBelow(object a, object b)
			{
				return ((UnsignedBigInteger)a).Value >= ((UnsignedBigInteger)b).Value;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object ModPow(object a, object b, object c)
			{
				return new UnsignedBigInteger(BigInteger.ModPow(((UnsignedBigInteger)a).Value, ((UnsignedBigInteger)b).Value, ((UnsignedBigInteger)c).Value));
			}

			/// <summary>The MD5 digest VerifyHash compares (16 bytes after the DigestInfo header).</summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object ComputeMd5(object a)
			{
				return MD5.Create().ComputeHash((byte[])a);
			}
		}
	}
}
