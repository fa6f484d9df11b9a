/*
 * Implements RSA in managed code on UnsignedBigInteger values. ImportParameters loads the key.
 * EncryptRaw and DecryptRaw raise a block-sized number to the public or private exponent modulo
 * the modulus. VerifyHash applies the public operation to a signature and checks the recovered
 * block against a fixed prefix and a 16-byte digest. A key must be imported before any raw
 * operation or verification, and every input block must be exactly keySize bytes.
 */
using System;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;

namespace Licensing
{
    internal sealed partial class LicensingRuntime
    {
		internal partial class ManagedRsa : RSA
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			public ManagedRsa()
			{
				// keySize is kept in bytes; without an argument it is 128, the block length of a
				// 1024-bit key.
				this.keySize = 128;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public ManagedRsa(int keySizeInBits)
			{
				// Converts bits to bytes, so 2048 gives 256; a size not divisible by 8 is
				// truncated, so 1030 also gives 128.
				this.keySize = keySizeInBits / 8;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public override void ImportParameters(RSAParameters a)
			{
				this.modulus = new UnsignedBigInteger(a.Modulus);
				this.exponent = new UnsignedBigInteger(a.Exponent);
				// Modulus and exponent are always converted; each private component stays null
				// when absent, so a public-only key can still encrypt and verify, but DecryptRaw
				// rejects it.
				this.primeP = ((!IsSameReference(a.P, null)) ? new UnsignedBigInteger(a.P) : null);
				this.primeQ = ((!IsSameReference(a.Q, null)) ? new UnsignedBigInteger(a.Q) : null);
				this.exponentP = ((!IsSameReference(a.DP, null)) ? new UnsignedBigInteger(a.DP) : null);
				this.exponentQ = ((!IsSameReference(a.DQ, null)) ? new UnsignedBigInteger(a.DQ) : null);
				this.inverseQ = ((!IsSameReference(a.InverseQ, null)) ? new UnsignedBigInteger(a.InverseQ) : null);
				this.privateExponent = ((!IsSameReference(a.D, null)) ? new UnsignedBigInteger(a.D) : null);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public override RSAParameters ExportParameters(bool includePrivateParameters)
			{
				RSAParameters result = default(RSAParameters);
				result.Modulus = (byte[])GetBigEndianBytes(this.modulus);
				result.Exponent = (byte[])GetBigEndianBytes(this.exponent);
				if (includePrivateParameters)
				{
					result.P = (byte[])GetBigEndianBytes(this.primeP);
					result.Q = (byte[])GetBigEndianBytes(this.primeQ);
					result.DP = (byte[])GetBigEndianBytes(this.exponentP);
					result.DQ = (byte[])GetBigEndianBytes(this.exponentQ);
					result.InverseQ = (byte[])GetBigEndianBytes(this.inverseQ);
					result.D = (byte[])GetBigEndianBytes(this.privateExponent);
				}
				return result;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public byte[] EncryptRaw(byte[] data)
			{
				// The input is the whole block, not a message: it must have exactly keySize bytes
				// and, read as an unsigned big-endian number, be below the modulus.
				if (data.Length != this.keySize)
				{
					throw new ArgumentException(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(13530));
				}
				if (IsSameReference(this.modulus, null))
				{
					throw new ArgumentException(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(13602));
				}
				UnsignedBigInteger value = new UnsignedBigInteger(data);
				if (IsNotBelow(value, this.modulus))
				{
					throw new ArgumentException(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(13628));
				}
				value = (UnsignedBigInteger)ModPow(value, this.exponent, this.modulus);
				byte[] result = (byte[])GetBigEndianBytes(value);
				// The ModPow result can be shorter than the block, such as 127 of 128 bytes when
				// its top byte is zero, so it goes through PadLeft with keySize; VerifyHash reads
				// block[0] expecting that leading zero.
				return PadLeft(result, this.keySize);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public byte[] DecryptRaw(byte[] data)
			{
				if (data.Length != this.keySize)
				{
					throw new ArgumentException(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(13530));
				}
				// Only the private exponent is checked here; the imported CRT components are not
				// used by this method.
				if (IsSameReference(this.privateExponent, null))
				{
					throw new ArgumentException(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(13674));
				}
				UnsignedBigInteger value = new UnsignedBigInteger(data);
				if (IsNotBelow(value, this.modulus))
				{
					throw new ArgumentException(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(13628));
				}
				value = (UnsignedBigInteger)ModPow(value, this.privateExponent, this.modulus);
				byte[] result = (byte[])GetBigEndianBytes(value);
				return PadLeft(result, this.keySize);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool VerifyHash(byte[] hash, byte[] signature)
			{
				if (signature.Length != this.keySize)
				{
					return false;
				}
				// Recovers the padded block by the public operation; block is not the caller's
				// signature array, so the write below leaves the signature unchanged.
				byte[] block = this.EncryptRaw(signature);
				if (block[0] != 0)
				{
					return false;
				}
				if (block[1] != 1)
				{
					return false;
				}
				int length = block.Length;
				int index = 2;
				// Expects 0x00 0x01, a run of 0xFF bytes, a 0x00 separator and exactly 34 trailing
				// bytes; with a 128-byte block the separator sits at index 93, the 0xFF run fills
				// indexes 2 to 92, and index then moves to 94, so 128 - 94 = 34.
				while (index < length - 1)
				{
					byte value = block[index];
					if (value == 0)
					{
						index++;
						if (length - index != 34)
						{
							return false;
						}
						if (block[index + 13] != 5)
						{
							return false;
						}
						// Byte 13 of the trailing part must be 5 and is zeroed before the 18-byte
						// comparison, so digestInfoPrefix must hold 0 at that position.
						block[index + 13] = 0;
						if (!BytesEqual(block, index, (byte[])digestInfoPrefix, 0, 18))
						{
							return false;
						}
						// The remaining 16 bytes (18 + 16 = 34) are compared with the first 16
						// bytes of hash.
						return BytesEqual(block, index + 18, hash, 0, 16);
					}
					if (value != 255)
					{
						return false;
					}
					index++;
				}
				return false;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool VerifyData(byte[] data, byte[] signature)
			{
				// The data is hashed with ComputeMd5 before VerifyHash compares 16 bytes of that
				// hash.
				byte[] hash = (byte[])ComputeMd5(data);
				return this.VerifyHash(hash, signature);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public override byte[] EncryptValue(byte[] a)
			{
				return this.EncryptRaw(a);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public override byte[] DecryptValue(byte[] a)
			{
				return this.DecryptRaw(a);
			}

			public override string KeyExchangeAlgorithm
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(13716);
				}
			}

			public override string SignatureAlgorithm
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(13750);
				}
			}

			private static object digestInfoPrefix;

			private int keySize;

			/// <summary>
			/// Key components are stored as UnsignedBigInteger in object fields and cast back where
			/// used.
			/// </summary>
			private object modulus;

			private object exponent;

			private object primeP;

			private object primeQ;

			private object exponentP;

			private object exponentQ;

			private object inverseQ;

			private object privateExponent;
		}

	}
}
