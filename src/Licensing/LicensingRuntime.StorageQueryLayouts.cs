using System.Runtime.InteropServices;

namespace Licensing
{
	internal sealed partial class LicensingRuntime
	{
		// Layouts of the storage-property query (IOCTL_STORAGE_QUERY_PROPERTY) that
		// DiskSerialReader sends: property id, query type, and the device descriptor it reads back.
		internal enum gP7Lx3oGYKMJpPhQpu
		{
			StorageDeviceProperty
		}

		internal enum CTVV0QAxLFJaNP4LHh
		{
			PropertyStandardQuery
		}

		[StructLayout(LayoutKind.Sequential)]
		internal struct WlaTsCgl8oocV1hxgV
		{
			public gP7Lx3oGYKMJpPhQpu q55lGqfW23;
			public CTVV0QAxLFJaNP4LHh B3lllwtcrV;
			public byte AdditionalParameters;
		}

		[StructLayout(LayoutKind.Sequential)]
		internal struct lJkDYRs5BuQ6XqWuns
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
			public uint uxZlYMBb7O;
			public uint BusType;
			public uint RawPropertiesLength;
			public byte RawDeviceProperties;
		}
	}
}
