/*
 * Modbus function codes as bytes, e.g. 0x03 reads holding registers and 0x10 writes several
 * registers.
 */
namespace VenderScriptLib.MODBUS
{
    public enum FunctionCode : byte
    {
        ReadCoilAdd = 0x01,
        WriteCoilAdd = 0x05,
        ReadRegiterAdd = 0x03,
        WriteSignalRegiterAdd = 0x06,
        WriteMultiRegiterAdd= 0x10
    }
}
