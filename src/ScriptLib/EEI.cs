/*
 * Lets scripts talk to instruments through three name-keyed tables of connections: VISA port
 * operators, plain serial ports and UDP services. Each open method creates an entry the first time
 * a name is used and reuses it after that, so a name must be opened before its read, write or
 * protocol helpers do anything. Several VISA helpers and the Modbus read pick the first key of
 * their table when given an empty device name. Modbus RTU framing, the temperature and
 * insulation-monitor helpers and the multi-input ASCII reader all sit on the raw serial send and
 * read methods, and they wait a fixed time for replies rather than blocking on the port.
 */
using IronPython.Runtime;
using SmartCore.MathLib;
using SmartFrameWork;
using SmartFrameWork.Helper;
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace ScriptLib
{
    public class EEI : MarshalByRefObject, IEEI, IService
	{
		/// <summary>
		/// Keyed by the exact device string passed to EeiVisaOpen, not by the resolved VISA
		/// address, so later calls must pass that same string.
		/// </summary>
		private Dictionary<string, VenderScriptLib.SCPI.PortOperatorBase> DicVisaDevices;
		/// <summary>
		/// Keyed by port name; entries stay after EeiSerialPortClose, so reopening reuses the same
		/// SerialPort with its first settings.
		/// </summary>
		private Dictionary<string, SerialPort> DicSerialPort;
		/// <summary>
		/// Keyed by remote IP alone, so one remote address maps to one service whatever ports are
		/// given.
		/// </summary>
		private Dictionary<string, VenderScriptLib.Udp.UdpService> DicUdpService;

		public EEI()
		{
			this.DicVisaDevices = new Dictionary<string, VenderScriptLib.SCPI.PortOperatorBase>();
			this.DicSerialPort = new Dictionary<string, SerialPort>();
			this.DicUdpService = new Dictionary<string, VenderScriptLib.Udp.UdpService>();
			StaticMethod.InitializeComponent_Authorization(this);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public List<string> EeiShowAvailableDevices(string _portType)
		{
			VenderScriptLib.SCPI.PortType portType = VenderScriptLib.SCPI.PortType.None;
			string[] source;
			// Enum parsing here is case-sensitive, so the name is upper-cased first; a name that
			// matches no PortType member, including an empty one, falls back to searching all port
			// types.
			if (Enum.TryParse<VenderScriptLib.SCPI.PortType>(_portType.ToUpper(), out portType))
			{
				source = VenderScriptLib.SCPI.PortUtility.FindAddresses(portType);
			}
			else
			{
				source = VenderScriptLib.SCPI.PortUtility.FindAddresses();
			}
			return source.ToList();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool IsIP4(string toTest)
		{
			// Each of the four octets must be 0-255 without leading zeros; the word boundaries let
			// the dotted quad sit inside a longer resource string and still match.
			Regex regex = new Regex("\\b(25[0-5]|2[0-4][0-9]|1[0-9][0-9]|[1-9][0-9]|[0-9])\\.(25[0-5]|2[0-4][0-9]|1[0-9][0-9]|[1-9][0-9]|[0-9])\\.(25[0-5]|2[0-4][0-9]|1[0-9][0-9]|[1-9][0-9]|[0-9])\\.(25[0-5]|2[0-4][0-9]|1[0-9][0-9]|[1-9][0-9]|[0-9])\\b", RegexOptions.Singleline);
			return regex.Match(toTest).Success;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool EeiVisaOpen(string device, int baudRate)
		{
			string portAddr;
            VenderScriptLib.SCPI.PortOperatorBase portOperator;
			// A name like "COM3" becomes "3", and the RS232 operator is built with that; the table
			// still keys on "COM3". The replace is case-sensitive, so "com3" passes through
			// unchanged.
			portAddr = Regex.Replace(device, "COM", "");
			portAddr = "" + portAddr + "";
            if (!this.DicVisaDevices.ContainsKey(device))
			{
				// Framing is fixed at no parity, the default stop-bit mode and 8 data bits; the
				// caller's baud rate is used only on the first open of this name.
				portOperator = new VenderScriptLib.SCPI.RS232PortOperator(portAddr, baudRate, Ivi.Visa.SerialParity.None, default(Ivi.Visa.SerialStopBitsMode), 8);
				this.DicVisaDevices.Add(device, portOperator);
			}
			if (!this.DicVisaDevices.ContainsKey(device))
			{
				return false;
			}
			// Open is skipped when the port is already open, so repeated calls are harmless and
			// the return value reports the current state.
			if (!this.DicVisaDevices[device].IsPortOpen)
			{
				this.DicVisaDevices[device].Open();
			}
			return this.DicVisaDevices[device].IsPortOpen;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool EeiVisaOpen(string device)
		{
            string portAddr;
            bool isLAN;
            bool isGPIB;
            bool isUSB;
            VenderScriptLib.SCPI.PortOperatorBase portOperator;
            portAddr = "";
			if (this.IsIP4(device))
			{
				// PortUtility turns a bare dotted quad into a VISA resource address; any other
				// string is used as the address as it is.
				VenderScriptLib.SCPI.PortUtility.OpenIPAddress(device, out portAddr);
			}
			else
			{
				portAddr = device;
			}
			if (!this.DicVisaDevices.ContainsKey(device))
			{
				portOperator = null;
				isLAN = portAddr.ToUpper().Contains("");
				if (isLAN)
				{
					portOperator = new VenderScriptLib.SCPI.LANPortOperator(portAddr);
				}
				else
				{
					isGPIB = portAddr.ToUpper().Contains("");
					if (isGPIB)
					{
						portOperator = new VenderScriptLib.SCPI.GPIBPortOperator(portAddr);
					}
				}
				// The USB test runs after the LAN/GPIB choice and replaces its operator, so an
				// address containing "USB" in any case always gets a USB operator.
				isUSB = portAddr.ToUpper().Contains("USB");
				if (isUSB)
				{
					portOperator = new VenderScriptLib.SCPI.USBPortOperator(portAddr);
				}
				// If no operator was built, nothing is stored and the check below returns false.
				if (portOperator != null)
				{
					this.DicVisaDevices.Add(device, portOperator);
				}
			}
			if (!this.DicVisaDevices.ContainsKey(device))
			{
				return false;
			}
			if (!this.DicVisaDevices[device].IsPortOpen)
			{
				this.DicVisaDevices[device].Open();
			}
			return this.DicVisaDevices[device].IsPortOpen;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool EeiVisaClose(string device)
		{
			if (this.DicVisaDevices.ContainsKey(device))
			{
				// An entry is removed only when it was open; a closed entry stays and is reopened
				// by the next EeiVisaOpen. The method returns true in every case.
				if (this.DicVisaDevices[device].IsPortOpen)
				{
					this.DicVisaDevices[device].Close();
					this.DicVisaDevices.Remove(device);
				}
			}
			return true;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public int[] EeiVisaRead(string device, long count = 0L)
		{
            byte[] data;
            int[] MeasureData = null;
            if (string.IsNullOrEmpty(device) || device == "")
			{
				// An empty name selects the first stored device; with no devices stored, First()
				// throws InvalidOperationException.
				device = this.DicVisaDevices.Keys.First();
			}
			if (this.DicVisaDevices.ContainsKey(device) && this.DicVisaDevices[device].IsPortOpen)
			{
                // A positive count asks for exactly that many bytes; zero or a negative count uses
                // the operator's default read.
                data = (count > 0L) ? this.DicVisaDevices[device].ReadBytes(count) : this.DicVisaDevices[device].ReadBytes();
				if (data != null && data.Length > 0)
				{
					MeasureData = bytes2IntHelper.BytesArray2IntArray(data);
				}
			}
			// Null, not an empty array, when the device is unknown or closed or no data came back.
			return MeasureData;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string EeiVisaReadString(string device)
		{
            string data = "";
			if (string.IsNullOrEmpty(device) || device == "")
			{
				device = this.DicVisaDevices.Keys.First();
			}
			if (this.DicVisaDevices.ContainsKey(device) && this.DicVisaDevices[device].IsPortOpen)
			{
				// An unknown or closed device leaves the empty-string result.
				data = this.DicVisaDevices[device].ReadLine();
			}
            return data;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void EeiVisaWrite(object buffer, string device)
		{
            byte[] array = null;
            if (string.IsNullOrEmpty(device) || device == "")
            {
                device = this.DicVisaDevices.Keys.First();
            }
            if (!(this.DicVisaDevices.ContainsKey(device) && this.DicVisaDevices[device].IsPortOpen))
            {
                return;
            }
            // Dispatch is by runtime type: a string, a byte array, or a Python list that converts
            // to bytes. Any other type, or a list that fails to convert, writes nothing and raises
            // nothing.
            if (buffer is string)
            {
                this.DicVisaDevices[device].Write(buffer.ToString());
                return;
            }
            if (buffer is byte[])
            {
                this.DicVisaDevices[device].Write(buffer as byte[]);
                return;
            }
            if (buffer is PythonList)
            {
                if (MathCalculate.TryParseToByteArray(buffer as PythonList, ref array))
                {
                    this.DicVisaDevices[device].Write(array);
                }
            }
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void EeiSerialPortOpen(string PortName, int BaudRate)
		{
			if (!this.DicSerialPort.ContainsKey(PortName))
			{
				// Settings are set only when the name is first seen: 8N1 with a 2 s read timeout.
				// Later opens reuse the stored port and ignore BaudRate.
				SerialPort serialPort = new SerialPort();
                serialPort.PortName = PortName;
                serialPort.BaudRate = BaudRate;
                serialPort.Parity = Parity.None;                        //default
                serialPort.DataBits = 8;                                     //default
                serialPort.StopBits = StopBits.One;                      //default
                serialPort.ReadTimeout = 2000;
				this.DicSerialPort.Add(PortName, serialPort);
			}
			if (this.DicSerialPort[PortName] == null)
			{
				return;
			}
			if (!this.DicSerialPort[PortName].IsOpen)
			{
				this.DicSerialPort[PortName].Open();
				// Logs the settings in effect, for example "COM3 9600 None 8 One".
				SmartFrameWork.Console.WriteLine(string.Format("{0} {1} {2} {3} {4}", new object[]
				{
					this.DicSerialPort[PortName].PortName,
					this.DicSerialPort[PortName].BaudRate,
					this.DicSerialPort[PortName].Parity,
					this.DicSerialPort[PortName].DataBits,
					this.DicSerialPort[PortName].StopBits
				}), "");
				return;
			}
			// Reached only when the port was already open. The stored name always equals the key,
			// so this logs the already-connected message.
			if (this.DicSerialPort[PortName].PortName == PortName)
			{
				SmartFrameWork.Console.WriteLine(string.Format("Port {0} 已连接", PortName), "");
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void EeiSerialPortClose(string PortName)
		{
			if (this.DicSerialPort.ContainsKey(PortName))
			{
				if (this.DicSerialPort[PortName] != null && this.DicSerialPort[PortName].IsOpen)
				{
					// The SerialPort stays in the table, so a later EeiSerialPortOpen reopens it
					// with its first settings.
					this.DicSerialPort[PortName].Close();
				}
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void EeiSerialPortSend(string PortName, string data)
		{
			// Unknown port names are ignored without error. This method does not open the port, so
			// EeiSerialPortOpen must be called first.
			if (this.DicSerialPort.ContainsKey(PortName))
			{
				// ASCII encoding writes one byte per character and replaces any non-ASCII
				// character with '?'.
				byte[] sendBuff = Encoding.ASCII.GetBytes(data);
				this.DicSerialPort[PortName].Write(sendBuff, 0, sendBuff.Length);
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void EeiSerialPortSend(string PortName, byte[] buff)
		{
			if (this.DicSerialPort.ContainsKey(PortName))
			{
				this.DicSerialPort[PortName].Write(buff, 0, buff.Length);
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public byte[] EeiSerialPortReadBytes(string device)
		{
            byte[] ReadBuffer = new byte[0];
            int bytesToRead;
            if (this.DicSerialPort.ContainsKey(device))
			{
				// Takes only what is already buffered and never waits, so callers must leave time
				// for a reply; an unknown name gives an empty array.
				bytesToRead = this.DicSerialPort[device].BytesToRead;
				ReadBuffer = new byte[bytesToRead];
				if (bytesToRead > 0)
				{
					this.DicSerialPort[device].Read(ReadBuffer, 0, bytesToRead);
				}
			}
			return ReadBuffer;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string EeiSerialPortReadString(string device)
		{
            byte[] ReadBuffer = this.EeiSerialPortReadBytes(device);
			return Encoding.ASCII.GetString(ReadBuffer);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public int[] EeiModbusRTURead(int Address, int Function, int Register, int Count, string device = "")
		{
            // The request holds the slave address and function code, then the start register and
            // register count as big-endian 16-bit values. For example, Address 1, Function 3,
            // Register 0, Count 1 gives 01 03 00 00 00 01, and the CRC helper appends two more
            // bytes.
            byte[] data = new byte[6];
			data[0] = (byte)Address;
			data[1] = (byte)Function;

			data[2] = (byte)(Register >> 8);
			data[3] = (byte)(Register & 255);

			data[4] = (byte)(Count >> 8);
			data[5] = (byte)(Count & 255);
			if (string.IsNullOrEmpty(device) || device == "")
			{
				device = this.DicSerialPort.Keys.First();
			}
			byte[] sendBytes = ModbusCrc.GetCrcAndMergerArray(data);
			this.EeiSerialPortSend(device, sendBytes);
			// A fixed 500 ms wait takes the place of reading until a full frame arrives; a slower
			// slave leaves a short buffer.
			Thread.Sleep(500);
			// A full reply is 5 + 2·Count bytes: address, function, byte count, 2·Count data bytes
			// and a two-byte CRC, so 7 bytes for Count 1. If fewer are buffered, only those are
			// read; any extra bytes stay for the next read.
			int num = Math.Min(5 + 2 * Count, this.DicSerialPort[device].BytesToRead);
			byte[] ReadBuffer = new byte[num];
			if (this.DicSerialPort[device].BytesToRead > 0)
			{
				this.DicSerialPort[device].Read(ReadBuffer, 0, num);
			}
			int[] returndata = new int[Count];
			// The reply is used only if it is long enough and echoes the address, the function and
			// a byte count of 2·Count; otherwise Count zeros are returned.
			if (ReadBuffer != null && ReadBuffer.Length >= 5 + 2 * Count && ReadBuffer[0] == Address && ReadBuffer[1] == Function && ReadBuffer[2] == 2 * Count)
			{
				int i = 0;
				while (i < Count)
				{
					// Each register is rebuilt big-endian; for example, bytes 09 C4 give 0x09C4 =
					// 2500.
					returndata[i] = (ReadBuffer[3 + 2 * i] << 8) + ReadBuffer[4 + 2 * i];
					i++;
				}
			}
			return returndata;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool EeiUdpOpen(string remote_ip, int remote_port, string local_ip, int local_port)
		{
			VenderScriptLib.Udp.UdpService udpService = null;
			// An existing service for this IP is reused, and the new port and local arguments are
			// not applied to it.
			if (this.DicUdpService.ContainsKey(remote_ip))
			{
				udpService = this.DicUdpService[remote_ip];
			}
			if (udpService == null)
			{
				udpService = new VenderScriptLib.Udp.UdpService(remote_ip, remote_port, local_ip, local_port);
				this.DicUdpService.Add(remote_ip, udpService);
			}
			// StartReceive runs on every open, including for a reused service.
			udpService.StartReceive();
			return udpService.Connected;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void EeiUdpClose(string remote_ip)
		{
            // The indexer throws KeyNotFoundException for an IP that was never opened or was
            // already closed; the write and read methods below index the same way.
            VenderScriptLib.Udp.UdpService udpService = this.DicUdpService[remote_ip];
			if (udpService != null)
			{
				udpService.StopReceive();
			}
			this.DicUdpService.Remove(remote_ip);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void EeiUdpWrite(string remote_ip, string sendobj)
		{
			VenderScriptLib.Udp.UdpService udpService = this.DicUdpService[remote_ip];
			if (udpService != null && udpService.Connected)
			{
				udpService.Send(sendobj);
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string EeiUdpReadString(string remote_ip)
		{
			VenderScriptLib.Udp.UdpService udpService = this.DicUdpService[remote_ip];
			string returnstr;
			if (udpService != null && udpService.Connected)
			{
				// The cast throws InvalidCastException if ReceiveObj holds a non-string object.
				returnstr = (string)udpService.ReceiveObj;
			}
			else
			{
				returnstr = "";
			}
			return returnstr;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public double EeiModbus_GetTemp(string device)
		{
            // Reads one register from slave 1 at address 0 through the generic RTU read; a bad
            // reply yields 0 and so 0.0.
            int num = EeiModbusRTURead(1, (int)VenderScriptLib.MODBUS.FunctionCode.ReadRegiterAdd, 0, 1, device)[0];
			// Turns the unsigned 16-bit value into a signed two's-complement one: 65336 becomes
			// -200, which reads as -2.00, and 2500 reads as 25.00 after dividing by 100.
			while (num >= 32768)
			{
				num -= 65536;
			}
			return num / 100.0;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public double[] EeiAdamReadAllInputs(string device, string sendcmd)
		{
			// Each value fills 7 characters after a one-character prefix.
			int checknum = 7;
			this.EeiSerialPortSend(device, sendcmd ?? "");
			string ret = "";
			int WaitTotalTime = 1000;
			// Polls every 100 ms for up to 1 s and stops at the first non-empty read, so a reply
			// split across reads is only partly parsed.
			while (ret == "" && WaitTotalTime > 0)
			{
				Thread.Sleep(100);
				WaitTotalTime -= 100;
				ret = this.EeiSerialPortReadString(device);
			}
			// A reply shorter than 8 characters returns null. Trailing characters that do not fill
			// a 7-character field, such as a terminator, are dropped by the integer division.
			if (!((ret.Length - 1) / checknum > 0))
			{
				return null;
			}
			List<double> ret_list = new List<double>();
			int i = 0;
			while (i < (ret.Length - 1) / checknum)
			{
                string s_item = ret.Substring(checknum * i + 1, checknum);
				ret_list.Add(Math.Round(Convert.ToDouble(s_item), 3));
				i++;
			}
			return ret_list.ToArray();
		}
		// No IMD protocol is named; this Modbus RTU one is chosen: slave 1, register 0 starts (1) or
		// stops (0) the measurement by function 0x06, registers 1 and 2 hold the insulation
		// resistances R+ and R- in kOhm, read by function 0x03.
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool EeiImdStart(string device)
		{
			// True only if the slave's reply matched the request byte for byte.
			return this.EeiImdWriteControl(device, 1);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool EeiImdStop(string device)
		{
			return this.EeiImdWriteControl(device, 0);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public double[] EeiImdRead(string device)
		{
			int[] data = this.EeiModbusRTURead(1, (int)VenderScriptLib.MODBUS.FunctionCode.ReadRegiterAdd, 1, 2, device);
			// Two values, R+ then R-; both are 0 when the reply was missing or malformed.
			return data.Select(x => (double)x).ToArray();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool EeiImdWriteControl(string device, int value)
		{
			// The single-register write puts the value big-endian into register 0, so a start
			// gives 01 06 00 00 00 01 before the CRC.
			byte[] data = new byte[] { 1, (byte)VenderScriptLib.MODBUS.FunctionCode.WriteSignalRegiterAdd, 0, 0, (byte)(value >> 8), (byte)(value & 255) };
			byte[] sendBytes = ModbusCrc.GetCrcAndMergerArray(data);
			this.EeiSerialPortSend(device, sendBytes);
			// After the fixed wait, whatever is buffered is compared with the whole request
			// including its CRC; a partial or late echo returns false and leaves its remaining
			// bytes for the next read.
			Thread.Sleep(500);
			// The slave answers a register write by echoing the request.
			return this.EeiSerialPortReadBytes(device).SequenceEqual(sendBytes);
		}
	}
}
