using System;
using System.Collections;
using System.Drawing;
using System.Management;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;


namespace Gq8YVSZ6352TRqkAnh
{
    internal sealed partial class kcGQxWHrGPHBFw1FMb
    {
		internal partial class tNHDZYMWmtbLrMrOC8
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			static tNHDZYMWmtbLrMrOC8()
			{
				// Runs before the field defaults below, so anything it triggers sees those fields
				// at their type defaults.
				InitializeRuntime();
				sIHd7F895A = "";
				lx2dHKsWsC = true;
				pKOdZiR0AZ = true;
				UcKdMGUuRJ = true;
				PhbdmE8BPm = false;
				aJkdDVkfgO = "";
				o1sdq8PAVI = "";
				// Both lists start empty, never null, so ListContains and ListAdd can be used on
				// them right away.
				gchdUSRp0m = new ArrayList();
				Gb6dIQrtAy = new ArrayList();
				MwQdwLwEaM = false;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object InvokeFlagsHandler1(bool first, bool second, bool third, bool fourth)
			{
				return kcGQxWHrGPHBFw1FMb.GZ5J9fNg9Z(first, second, third, fourth);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object InvokeObjectHandler(object value)
			{
				return kcGQxWHrGPHBFw1FMb.jFAJJsatM5(value);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void InvokeNestedInitializer()
			{
				kcGQxWHrGPHBFw1FMb.NBSFYDSqkuRjrv3ND8.YKklryI1kq();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object InvokeNestedHandler(object value)
			{
				return kcGQxWHrGPHBFw1FMb.NBSFYDSqkuRjrv3ND8.aRDlSnWQ5S(value);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object ConcatTwo(object first, object second)
			{
				// Concat treats a null string as empty. A non-string argument throws
				// InvalidCastException.
				return string.Concat((string)first, (string)second);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object Substring(object text, int startIndex, int length)
			{
				// Throws ArgumentOutOfRangeException when startIndex plus length goes past the end
				// of text.
				return ((string)text).Substring(startIndex, length);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object ConcatArray(object parts)
			{
				return string.Concat((string[])parts);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static bool AlwaysTrue()
			{
				return true;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static bool AlwaysFalse()
			{
				return false;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object InvokeFlagsHandler2(bool first, bool second, bool third, bool fourth)
			{
				return kcGQxWHrGPHBFw1FMb.LGKJWGXNUI(first, second, third, fourth);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object InvokeFlagsHandler3(bool first, bool second, bool third, bool fourth)
			{
				return kcGQxWHrGPHBFw1FMb.sOKJeBDBn9(first, second, third, fourth);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object InvokeFlagsHandler4(bool first, bool second, bool third, bool fourth)
			{
				return kcGQxWHrGPHBFw1FMb.ScoJ5559Zh(first, second, third, fourth);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object InvokeFlagsHandler5(bool first, bool second, bool third, bool fourth)
			{
				return kcGQxWHrGPHBFw1FMb.LW1JfI0pC8(first, second, third, fourth);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object InvokeFlagsHandler6(bool first, bool second, bool third, bool fourth)
			{
				return kcGQxWHrGPHBFw1FMb.ComputeFingerprint(first, second, third, fourth);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void InitializeRuntime()
			{
				XI7o9RRkw1I6Plj98o.aiaawKLbNOQOxRpMCf.zVyAmpqzwRmFE();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object ConcatThree(object first, object second, object third)
			{
				return string.Concat((string)first, (string)second, (string)third);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static byte ToByte(object text)
			{
				// Parses decimal text. It throws OverflowException outside 0 to 255 and
				// FormatException for non-numeric text.
				return Convert.ToByte((string)text);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static Color ColorFromRgb(int red, int green, int blue)
			{
				// Alpha is always 255. Each component must be 0 to 255, or ArgumentException is
				// thrown.
				return Color.FromArgb(red, green, blue);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void DrawIcon(object graphics, object icon, int x, int y)
			{
				((Graphics)graphics).DrawIcon((Icon)icon, x, y);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object ToUpper(object text)
			{
				// Uses the current culture, so results can differ by locale.
				return ((string)text).ToUpper();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object Replace(object text, object oldValue, object newValue)
			{
				return ((string)text).Replace((string)oldValue, (string)newValue);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object Trim(object text)
			{
				return ((string)text).Trim();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static int GetLength(object text)
			{
				return ((string)text).Length;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void InvokeStaticAction()
			{
				nW5d17efrh();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static bool StringsDiffer(object first, object second)
			{
				// This is ordinal value comparison, not a reference check. Two nulls are equal.
				return (string)first != (string)second;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static bool ListContains(object list, object item)
			{
				// Membership uses Equals, so boxed values and strings match by value.
				return ((ArrayList)list).Contains(item);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object GetUnicodeEncoding()
			{
				// UTF-16 little-endian. GetBytes with it gives two bytes per char and no byte
				// order mark.
				return Encoding.Unicode;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object InvokeOuterGetter1()
			{
				return kcGQxWHrGPHBFw1FMb.rHIJnbGY7r();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object GetBytes(object encoding, object text)
			{
				return ((Encoding)encoding).GetBytes((string)text);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object InvokeStringHandler(object value)
			{
				return fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.eRUfYuvJc(value);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object InvokeOuterGetter2()
			{
				return kcGQxWHrGPHBFw1FMb.GetMachineAddress();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object InvokeNestedGetter()
			{
				return BribeRex.EVBELOR.AutoTestLib.Communications.NetworkMac.GetMacOnPC();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static int ListAdd(object list, object item)
			{
				return ((ArrayList)list).Add(item);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object GetInstances(object managementClass)
			{
				// The returned collection holds system resources. Its enumerator should be
				// released through DisposeObject when done.
				return ((ManagementClass)managementClass).GetInstances();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object GetCollectionEnumerator(object collection)
			{
				return ((ManagementObjectCollection)collection).GetEnumerator();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object GetCurrentObject(object enumerator)
			{
				return ((ManagementObjectCollection.ManagementObjectEnumerator)enumerator).Current;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object GetPropertyValue(object managementObject, object propertyName)
			{
				// Throws ManagementException when the property name does not exist on the object.
				return ((ManagementBaseObject)managementObject)[(string)propertyName];
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static bool MoveNext(object enumerator)
			{
				// Must be called before the first GetCurrentObject. Current is undefined until
				// MoveNext returns true.
				return ((ManagementObjectCollection.ManagementObjectEnumerator)enumerator).MoveNext();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void DisposeObject(object disposable)
			{
				((IDisposable)disposable).Dispose();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object InvokeOuterGetter3()
			{
				return kcGQxWHrGPHBFw1FMb.mGnJim0jj0();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object InvokeOuterGetter4()
			{
				return kcGQxWHrGPHBFw1FMb.GetFullId();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object InvokeOuterGetter5()
			{
				return kcGQxWHrGPHBFw1FMb.y6CJT6oMhU();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object RunSearch(object searcher)
			{
				return ((ManagementObjectSearcher)searcher).Get();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static bool StringsEqual(object first, object second)
			{
				return (string)first == (string)second;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static char CharAt(object text, int index)
			{
				// Throws IndexOutOfRangeException when index is outside 0 to Length-1.
				return ((string)text)[index];
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static char ToChar(int value)
			{
				// Valid for 0 to 65535; other values throw OverflowException.
				return Convert.ToChar(value);
			}
		}

		internal partial class cJQs0hmvEmja93tMhy : RSA
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			public cJQs0hmvEmja93tMhy()
			{
				LKXObOLX5JxdtBUfjiT();
				if (!AlwaysFalse())
				{
					aEbJufLKKA3KCqUQZ7H();
				}
				t9jHkDLrM8EMlk5bvaw(this);
				// keySize is held in bytes; 128 here corresponds to a 1024-bit key.
				this.keySize = 128;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public cJQs0hmvEmja93tMhy(int keySizeInBits)
			{
				aEbJufLKKA3KCqUQZ7H();
				LKXObOLX5JxdtBUfjiT();
				if (!AlwaysFalse())
				{
					t9jHkDLrM8EMlk5bvaw(this);
				}
				// Converts bits to bytes, e.g. 2048 becomes 256. A size that is not a multiple of
				// 8 is truncated.
				this.keySize = keySizeInBits / 8;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public override void ImportParameters(RSAParameters a)
			{
				this.modulus = new kcGQxWHrGPHBFw1FMb.Dqjk4Dq0IjnbNFJdZr(a.Modulus);
				this.exponent = new kcGQxWHrGPHBFw1FMb.Dqjk4Dq0IjnbNFJdZr(a.Exponent);
				// Private components are optional. A missing one is stored as null, so a
				// public-only key still supports EncryptRaw and VerifyHash.
				this.primeP = ((!HMfLoNLSgBHCGb6SSDw(a.P, null)) ? new kcGQxWHrGPHBFw1FMb.Dqjk4Dq0IjnbNFJdZr(a.P) : null);
				this.primeQ = ((!HMfLoNLSgBHCGb6SSDw(a.Q, null)) ? new kcGQxWHrGPHBFw1FMb.Dqjk4Dq0IjnbNFJdZr(a.Q) : null);
				this.exponentP = ((!HMfLoNLSgBHCGb6SSDw(a.DP, null)) ? new kcGQxWHrGPHBFw1FMb.Dqjk4Dq0IjnbNFJdZr(a.DP) : null);
				this.exponentQ = ((!HMfLoNLSgBHCGb6SSDw(a.DQ, null)) ? new kcGQxWHrGPHBFw1FMb.Dqjk4Dq0IjnbNFJdZr(a.DQ) : null);
				this.inverseQ = ((!HMfLoNLSgBHCGb6SSDw(a.InverseQ, null)) ? new kcGQxWHrGPHBFw1FMb.Dqjk4Dq0IjnbNFJdZr(a.InverseQ) : null);
				this.privateExponent = ((!HMfLoNLSgBHCGb6SSDw(a.D, null)) ? new kcGQxWHrGPHBFw1FMb.Dqjk4Dq0IjnbNFJdZr(a.D) : null);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public override RSAParameters ExportParameters(bool includePrivateParameters)
			{
				// Private fields stay null unless they are requested.
				RSAParameters result = default(RSAParameters);
				result.Modulus = (byte[])EFwhmHLBOSxqRXqISvb(this.modulus);
				result.Exponent = (byte[])EFwhmHLBOSxqRXqISvb(this.exponent);
				if (includePrivateParameters)
				{
					// On a public-only key these come from converting null fields.
					result.P = (byte[])EFwhmHLBOSxqRXqISvb(this.primeP);
					result.Q = (byte[])EFwhmHLBOSxqRXqISvb(this.primeQ);
					result.DP = (byte[])EFwhmHLBOSxqRXqISvb(this.exponentP);
					result.DQ = (byte[])EFwhmHLBOSxqRXqISvb(this.exponentQ);
					result.InverseQ = (byte[])EFwhmHLBOSxqRXqISvb(this.inverseQ);
					result.D = (byte[])EFwhmHLBOSxqRXqISvb(this.privateExponent);
				}
				return result;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public byte[] EncryptRaw(byte[] data)
			{
				// Input must be exactly keySize bytes. Leading zeros must be kept so the length
				// still matches.
				if (data.Length != this.keySize)
				{
					throw new ArgumentException(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(13530));
				}
				if (HMfLoNLSgBHCGb6SSDw(this.modulus, null))
				{
					throw new ArgumentException(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(13602));
				}
				kcGQxWHrGPHBFw1FMb.Dqjk4Dq0IjnbNFJdZr value = new kcGQxWHrGPHBFw1FMb.Dqjk4Dq0IjnbNFJdZr(data);
				// The input is rejected here when checked against the modulus, before
				// exponentiation.
				if (vfTfV2LkSdelcjbxvuD(value, this.modulus))
				{
					throw new ArgumentException(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(13628));
				}
				// Uses the public exponent, which is how VerifyHash recovers the padded block from
				// a signature.
				value = (kcGQxWHrGPHBFw1FMb.Dqjk4Dq0IjnbNFJdZr)qSSrBDLVwXcBDm6XsCK(value, this.exponent, this.modulus);
				byte[] result = (byte[])EFwhmHLBOSxqRXqISvb(value);
				// The result is passed on together with keySize, so it can be returned at the
				// key's byte length.
				return EpQdooBRFS(result, this.keySize);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public byte[] DecryptRaw(byte[] data)
			{
				if (data.Length != this.keySize)
				{
					throw new ArgumentException(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(13530));
				}
				// Needs the private exponent; a key imported with only public parameters fails
				// here.
				if (HMfLoNLSgBHCGb6SSDw(this.privateExponent, null))
				{
					throw new ArgumentException(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(13674));
				}
				kcGQxWHrGPHBFw1FMb.Dqjk4Dq0IjnbNFJdZr value = new kcGQxWHrGPHBFw1FMb.Dqjk4Dq0IjnbNFJdZr(data);
				if (vfTfV2LkSdelcjbxvuD(value, this.modulus))
				{
					throw new ArgumentException(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(13628));
				}
				// Uses only the private exponent and modulus; the CRT values are not used.
				value = (kcGQxWHrGPHBFw1FMb.Dqjk4Dq0IjnbNFJdZr)qSSrBDLVwXcBDm6XsCK(value, this.privateExponent, this.modulus);
				byte[] result = (byte[])EFwhmHLBOSxqRXqISvb(value);
				return EpQdooBRFS(result, this.keySize);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool VerifyHash(byte[] hash, byte[] signature)
			{
				// Signature length must match the key size in bytes, e.g. 128 for a 1024-bit key;
				// a shorter or longer signature is rejected before any modular work.
				if (signature.Length != this.keySize)
				{
					return false;
				}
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
				// Stops one byte before the end so a separator in the last position still leaves
				// the length check to reject it; a block with no 00 separator falls through to
				// false.
				while (index < length - 1)
				{
					byte value = block[index];
					if (value == 0)
					{
						index++;
						// After the separator exactly 34 bytes must remain: 18 for the prefix plus
						// 16 for the MD5 hash.
						if (length - index != 34)
						{
							return false;
						}
						// Offset 13 of the prefix must hold 5. It is then set to 0 so the
						// comparison against digestInfoPrefix expects 0 at that position. Changing
						// the prefix table means keeping this offset in step.
						if (block[index + 13] != 5)
						{
							return false;
						}
						// This writes into the block returned by EncryptRaw, not into the caller's
						// signature.
						block[index + 13] = 0;
						if (!SLAdge0TdZ(block, index, (byte[])digestInfoPrefix, 0, 18))
						{
							return false;
						}
						// Only the first 16 bytes of the hash are compared, so hash must be at
						// least 16 bytes long.
						return SLAdge0TdZ(block, index + 18, hash, 0, 16);
					}
					// Padding bytes between 01 and the separator must all be FF.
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
				// The hash is computed here, so callers pass the raw signed data, not a digest.
				byte[] hash = (byte[])hUxclYLI9HDW5N5FnAO(data);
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
