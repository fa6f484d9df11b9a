using System.Numerics;

namespace Licensing
{
	internal sealed partial class LicensingRuntime
	{
		/// <summary>
		/// The unsigned big integer ManagedRsa computes with. It is built from big-endian
		/// bytes, gives them back, and hands the arithmetic on to System.Numerics.BigInteger.
		/// </summary>
		internal sealed class UnsignedBigInteger
		{
			internal readonly BigInteger Value;

			internal UnsignedBigInteger(BigInteger value)
			{
				Value = value;
			}

			public UnsignedBigInteger(byte[] bigEndian)
			{
				byte[] littleEndian = new byte[bigEndian.Length + 1];
				for (int i = 0; i < bigEndian.Length; i++)
				{
					littleEndian[i] = bigEndian[bigEndian.Length - 1 - i];
				}
				Value = new BigInteger(littleEndian);
			}

			/// <summary>The value as big-endian bytes without leading zero bytes.</summary>
			public byte[] GetBytes()
			{
				byte[] littleEndian = Value.ToByteArray();
				int length = littleEndian.Length;
				while (length > 0 && littleEndian[length - 1] == 0)
				{
					length--;
				}
				byte[] bigEndian = new byte[length];
				for (int i = 0; i < length; i++)
				{
					bigEndian[i] = littleEndian[length - 1 - i];
				}
				return bigEndian;
			}
		}
	}
}
