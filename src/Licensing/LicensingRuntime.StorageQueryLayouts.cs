/*
 * Sequential layouts marshalled for the storage-property query. The order and width of every field
 * must match the native structures byte for byte, so reordering or retyping a field shifts every
 * later field read back.
 */
using System.Runtime.InteropServices;

namespace Licensing
{
	internal sealed partial class LicensingRuntime
	{
		// Layouts of the storage-property query (IOCTL_STORAGE_QUERY_PROPERTY) that
		// DiskSerialReader sends: property id, query type, and the device descriptor it reads back.
		internal enum StoragePropertyId
		{
			/// <summary>
			/// First member, so its value is 0.
			/// </summary>
			StorageDeviceProperty
		}

		internal enum StorageQueryType
		{
			PropertyStandardQuery
		}

		[StructLayout(LayoutKind.Sequential)]
		internal struct StoragePropertyQuery
		{
			public StoragePropertyId PropertyId;
			public StorageQueryType QueryType;
			/// <summary>
			/// One byte standing in for a variable-length parameter block that follows the two
			/// enums.
			/// </summary>
			public byte AdditionalParameters;
		}

		[StructLayout(LayoutKind.Sequential)]
		internal struct StorageDeviceDescriptor
		{
			public uint Version;
			public uint Size;
			public byte DeviceType;
			public byte DeviceTypeModifier;
			public byte RemovableMedia;
			public byte CommandQueueing;
			public uint VendorIdOffset;
			public uint ProductIdOffset;
			public uint ProductRevisionOffset;
			/// <summary>
			/// These offsets count from the start of the returned buffer, not from this struct.
			/// </summary>
			public uint SerialNumberOffset;
			public uint BusType;
			public uint RawPropertiesLength;
			/// <summary>
			/// Only the first byte of the raw properties; the rest lies in the buffer beyond this
			/// struct's size.
			/// </summary>
			public byte RawDeviceProperties;
		}
	}
}
