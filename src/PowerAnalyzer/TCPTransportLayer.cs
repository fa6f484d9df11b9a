/*
 * Connects to a device over IPv4 TCP at the configured IPAddress and Port. It then keeps one
 * asynchronous receive pending at a time, so each chunk the device sends is trimmed and raised
 * through the base class's DataReceived event. Sending uses ClientSocket directly, so Connect must
 * succeed first. DisConnect clears the connected flag and closes the socket, which ends the
 * receive chain.
 */
using System;
using System.Net.Sockets;
using System.Net;
using System.Threading;
using System.Collections.Generic;
using System.Xml.Serialization;
using Console = SmartFrameWork.Console;

namespace PowerAnalyzer
{
    [Serializable()]
    public class TCPTransportLayer : TransportLayer
    {
        protected TcpClient tcpclient;
        protected Socket ClientSocket;
        protected Thread ListenThread;
        /// <summary>
        /// Fixed 2048-byte receive buffer; a reply longer than this arrives over several callbacks,
        /// each raising its own DataReceived.
        /// </summary>
        byte[] MsgBuffer = new byte[2048];

        public TCPTransportLayer()
        {
        }

        public TCPTransportLayer(string ip, int port)
        {
            IPAddress = ip;
            Port = port;
        }

        [XmlAttribute]
        public string IPAddress { get; set; }

        [XmlAttribute]
        public int Port { get; set; }

        public override bool Connect()
        {
            try
            {
                //进行连接
                if (!connected)//未连接时才进行连接
                {

                    ClientSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                    // IPAddress.Parse throws on a host name or malformed text, and the catch turns
                    // that into a false result.
                    IPEndPoint ep = new IPEndPoint(System.Net.IPAddress.Parse(this.IPAddress), this.Port);
                    ClientSocket.Connect(ep);
                    // ReceiveTimeout governs only synchronous receives; the BeginReceive loop
                    // below is not bounded by it.
                    ClientSocket.ReceiveTimeout = 1000;
                    connected = ClientSocket.Connected;
                }
                else//已经连接了就返回结果。
                {
                    return true;
                }

                if (connected)
                {
                    //开始数据接收循环
                    ClientSocket.BeginReceive(MsgBuffer, 0, MsgBuffer.Length, SocketFlags.None, new AsyncCallback(ReceiveCallback), null);
                }
                return connected;
            }
            catch (Exception ex)
            {
                // On any failure the partly built socket is closed and false is returned.
                Console.WriteLine(ex.Message, "");
                if (ClientSocket != null) ClientSocket.Close();
                return false;
            }
        }


        void ReceiveCallback(IAsyncResult ar)
        {
            int end = -1;
            if (!ClientSocket.Connected) return;
            // EndReceive throws once the socket is closed: a callback racing DisConnect ends the
            // receive loop here.
            try
            {
                end = ClientSocket.EndReceive(ar);
            }
            catch (Exception)
            {
                return;
            }

            // end is the number of bytes read; zero means the peer closed the connection, so no
            // further receive is posted.
            if (end > 0)
            {
                List<byte> packetBuffer = new List<byte>();
                // Copies the whole buffer, then drops everything past end; for example, end 5
                // keeps bytes 0–4 and discards the remaining 2043.
                packetBuffer.AddRange(MsgBuffer);

                //把这一帧中的数据写入到帧处理器中
                packetBuffer.RemoveRange(end, packetBuffer.Count - end);
                packetBuffer.Remove((byte)0);

                //把字节列表中的数据传到帧处理器中，一帧一帧地进行处理，然后发出相应事件。
                fireDataReceived(packetBuffer.ToArray());
            }
            else return;
            // Each callback posts the next receive, so replies keep arriving until the socket
            // closes (zero bytes); MsgBuffer is reused, which is why it is copied out first.
            ClientSocket.BeginReceive(MsgBuffer, 0, MsgBuffer.Length, SocketFlags.None, new AsyncCallback(ReceiveCallback), null);

        }

        public override bool DisConnect()
        {
            try
            {
                // Cleared first so Connected reports false, and a later Connect builds a new
                // socket even if the teardown below throws.
                connected = false;

                System.Threading.Thread.Sleep(300);

                if (ListenThread != null && ListenThread.IsAlive)
                {
                    ListenThread.Abort();
                }

                // If Connect never ran, ClientSocket is null and the exception lands in the catch,
                // which returns false.
                ClientSocket.Shutdown(SocketShutdown.Both);
                ClientSocket.Close();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }


        public override void TPDataSend(byte[] data)
        {
            this.ClientSocket.Send(data);
        }

        public override string ToString()
        {
            return string.Format("Ethernet--[{0}:{1}]", IPAddress, Port);
        }

    }
}
