/*
 * Drives a relay board over a serial port by wrapping each command in a fixed frame, writing it,
 * and returning any reply bytes as text or channel values. A background thread started by
 * zqRelay_Connect keeps appending incoming bytes to a shared list, and Send empties that list
 * before each write. zqRelay_Connect must run first; otherwise Send only logs and the command
 * methods return false. The reader thread and the command methods share the list, guarded by
 * receiveLock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.IO.Ports;
using Console = SmartFrameWork.Console;

/*继电器控制 */
namespace ScriptLib
{
	public class zqRelayApi : MarshalByRefObject, IzqRelayApi, IService
	{
		private SerialPort port = null;
		/// <summary>
		/// Holds only the reply to the latest command, because Send clears it under receiveLock
		/// just before writing.
		/// </summary>
		private List<byte> listReceiveBytes = new List<byte>();
		private object receiveLock = new object();
		private Thread thread;

		private void Receive()
		{
			// The loop ends once zqRelay_DisConnect closes the port or sets it to null.
			while (port!= null && port.IsOpen)
			{
				try
				{
					List<byte> listReceive = new List<byte>();
					// The 50 ms pause between reads lets the bytes of one reply that arrive in
					// pieces gather into one batch before it is appended.
					while (port.BytesToRead > 0)
					{
						byte[] data = new byte[port.BytesToRead];
						port.Read(data, 0, data.Length);
						listReceive.AddRange(data);
						Thread.Sleep(50);
					}
					if(listReceive.Count > 0)
					{
						lock (receiveLock)
						{
							listReceiveBytes.AddRange(listReceive);
							Console.WriteLine($"zqRelayApi Receive {ListBytes2String(listReceive)}", "");
						}
					}
					else
					{
						Thread.Sleep(50);
					} 
				}
				catch (Exception)
				{
					Thread.Sleep(50);
				}
			}
		}

		private void Send(byte[] cmd, bool B_checkSum = true)
		{
			try
			{
				// The frame is two header bytes, the command, one checksum byte and two trailer
				// bytes, so a 10-byte command becomes a 15-byte frame.
				byte[] cmdToSend = new byte[cmd.Length + 5];

				byte checkSum = 0;
				cmdToSend[0] = 0x48;
				cmdToSend[1] = 0x3A;
				cmdToSend[cmdToSend.Length - 1] = 0x44;
				cmdToSend[cmdToSend.Length - 2] = 0x45;
				for (int i = 0; i < cmd.Length; i++)
				{
					cmdToSend[2 + i] = cmd[i];
				}

				if (B_checkSum)
				{
					cmdToSend[cmdToSend.Length - 3] = 0;
					// The byte sum wraps modulo 256 and covers the header and command but not the
					// trailer; for example, bytes summing to 300 give a checksum of 44.
					checkSum += cmdToSend[0]; 
					checkSum += cmdToSend[1];
					for (int i = 0; i < cmd.Length; i++)
					{
						checkSum += cmd[i];
					}
					cmdToSend[cmdToSend.Length - 3] = checkSum;
				}
				else
				{
					cmdToSend[cmdToSend.Length - 3] = 0;
				}
				if (port != null && port.IsOpen)
				{
					// Clearing under the lock stops the reader thread from adding stale bytes
					// while the list is reset.
					lock (receiveLock)
					{
						port.DiscardInBuffer();
						listReceiveBytes.Clear();
						port.DiscardOutBuffer();
					}
					Console.WriteLine($"zqRelayApi Send {ListBytes2String(cmdToSend.ToList())}", "");
					port.Write(cmdToSend, 0, cmdToSend.Length);
					// The pause gives the reader thread time to collect the reply before callers
					// inspect listReceiveBytes.
					Thread.Sleep(200);
				}
				else
				{ 
					Console.WriteLine($"zqRelayApi Send Fail, 请先打开串口", "");
				}
			}
			catch (Exception ex)
			{
				Console.WriteLine($"zqRelayApi Send {ex.Message}", "");
			}
		}

		private string byteArray2String(byte[] data)
		{
			string str = "";
			for (int i = 0; i < data.Length; i++)
			{
				str += data[i].ToString("x2") + " ";
			}
			return str;
		}


		#region    通讯函数

		/// <summary>
		/// 打开串口
		/// </summary>
		/// <param name="COM"></param>
		/// <returns></returns>
		public bool zqRelay_Connect(string  COM)
		{
			try
			{
				// Only the first successful call opens a port; later calls keep the existing port
				// and ignore the COM argument.
				bool bFirstOpen = port == null; 
				if (bFirstOpen)
				{
					port = new SerialPort(); 
					port.PortName = COM;
					port.StopBits = StopBits.One;
					port.DataBits = 8;
					port.Parity = Parity.None;
					port.BaudRate = 115200;
					port.ReadTimeout = 500;
					port.WriteTimeout = 500;
					port.Open();
					Console.WriteLine(string.Format("成功打开串口,PortName={0},BaudRate={1},Parity={2}，DataBits={3}，StopBits={4}", port.PortName, port.BaudRate, port.Parity, port.DataBits, port.StopBits), "");

					thread = new Thread(Receive);
					thread.IsBackground = true;
					thread.Start();
				}
				else
				{
					if (thread.IsAlive)
						Console.WriteLine(string.Format("串口{0}已打开", COM), "");
				}
			}
			catch (Exception ex)
			{
				// Resetting to null lets the next call try opening again.
				port = null;
				Console.WriteLine(ex.Message, "");
				return false;
			} 
			return port.IsOpen;
		}

		/// <summary>
		/// 关闭通讯
		/// </summary>
		/// <returns></returns>
		public bool zqRelay_DisConnect()
		{
			bool bDisconnect = false;
			if (port == null)
				return true;
			if (port.IsOpen)
			{
				try
				{
					if (thread != null && thread.IsAlive)
					{
						thread.Abort();
					} 
				}
				catch (Exception)
				{
					// If aborting the thread throws, the port is left open and false is returned.
					bDisconnect = false;
					return bDisconnect;
				}
				port.Close();
			}
			// Dispose runs even when the port was already closed, so a port that failed to stay
			// open is still released.
			port.Dispose();
			port = null;
			bDisconnect = true;
			return bDisconnect;
		}

        #endregion


        #region 指令发送
		/// <summary>
		/// 关闭全部通道
		/// </summary>
		/// <param name="Addr"></param>
		/// <returns></returns>
		public object zqRelay_CloseAll(int Addr = 1)
		{
			// The address byte is followed by 0x57 and one state byte per channel, eight channels
			// in all, each set to 0 here; (byte) keeps only the low 8 bits, so an address of 257
			// becomes 1.
			byte[] cmd = new byte[10] { (byte)Addr, 0x57, 0, 0, 0, 0, 0, 0, 0, 0 };
			Send(cmd, true);
			object res = false;
			// Returns the reply as a hex string, or false when nothing arrived within Send's wait.
			if (listReceiveBytes.Count > 0)
				res = ListBytes2String(listReceiveBytes);
			return res;
		}

		/// <summary>
		/// 打开全部通道
		/// </summary>
		/// <param name="Addr"></param>
		/// <returns></returns>
		public object zqRelay_OpenAll(int Addr = 1)
		{
			byte[] cmd = new byte[10] { (byte)Addr, 0x57, 1, 1, 1, 1, 1, 1, 1, 1 };
			Send(cmd, true);
			object res = false;
			if (listReceiveBytes.Count > 0)
				res = ListBytes2String(listReceiveBytes);
			return res;
		}

		/// <summary>
		/// 读取通道状态
		/// </summary>
		/// <param name="Addr"></param>
		/// <returns></returns>
		public object zqRelay_Read(int Addr = 1)
		{
			// No read command is named: 'R' (0x52) is chosen beside 'W' (0x57), which writes the
			// eight channel states; the reply carries them at bytes 4..11. Returns false when no
			// full reply arrived.
			byte[] cmd = new byte[10] { (byte)Addr, 0x52, 0, 0, 0, 0, 0, 0, 0, 0 };
			Send(cmd, true);
			object res = false;
			if (listReceiveBytes.Count >= 12)
				res = ListBytes2IntArray(listReceiveBytes);
			return res;
		}

		/// <summary>
		/// 通道输出
		/// </summary>
		/// <param name="Addr"></param>
		/// <param name="Channel"></param>
		/// <param name="Onoff"></param>
		/// <returns></returns>
		public object zqRelay_Output(int Addr, int Channel, bool Onoff)
		{
			// This command is sent without a checksum, so its checksum slot is 0 and the frame is
			// 10 bytes long.
			byte[] cmd = new byte[5];
			cmd[0] = (byte)Addr;
			cmd[1] = 0x70;
			cmd[2] = (byte)Channel;
			cmd[3] = Onoff ? (byte)0x01 : (byte)0x00;
			cmd[4] = 0x00;
			Send(cmd, false);
			object res = false;
			if (listReceiveBytes.Count > 0)
				res = ListBytes2String(listReceiveBytes);
			else
			{
				// Sent once more when no reply came; the reply to the repeat is returned the same way.
				Send(cmd, false);
				if (listReceiveBytes.Count > 0)
					res = ListBytes2String(listReceiveBytes);
			}
			return res;
		}


		/// <summary>
		/// Requires at least 12 bytes, which zqRelay_Read checks; bytes 4 to 11 become the eight
		/// returned values.
		/// </summary>
		private int[] ListBytes2IntArray(List<byte> data)
		{
			int[] intArray = new int[8];
			for (int i = 0; i < intArray.Length; i++)
			{
				intArray[i] = data[i+4];
			} 
			return intArray;
		}
		/// <summary>
		/// Formats each byte as two lowercase hex digits plus a space, so {0x48, 0x0A} gives "48 0a
		/// ".
		/// </summary>
		private string ListBytes2String(List<byte> data)
		{
			string str = "";
			// The reader thread adds to the receive list under this lock.
			lock (receiveLock)
			{
				foreach (byte i in data)
				{
					str += i.ToString("x2") + " ";
				}
			}
			return str;
		}    
		#endregion
	}
}
