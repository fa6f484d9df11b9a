using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Net;
using System.Net.NetworkInformation;
using System.Xml.Serialization;
using Console = SmartFrameWork.Console;

namespace VenderScriptLib.SCPI
{
    /// <summary>
    ///  TCP通訊方法
    /// </summary>
    [Serializable]
    public class TCPTransportLayer : TransportLayer
    {
        protected System.Net.Sockets.TcpClient tcpclient;
        protected System.Net.Sockets.Socket ClientSocket;
        protected Thread ListenThread;
        private byte[] MsgBuffer = new byte[1024];

        public TCPTransportLayer()
        {
        }

        public TCPTransportLayer(string ip, int port)
        {
            IPAddress = ip;
            Port = port;
        }


        [XmlAttribute]public string IPAddress { get; set; }
        [XmlAttribute] public int Port { get; set; }

        public override bool Connect()
        {
            try
            {
                string pingMessage = "";
                bool pingOk;
                // The instrument must answer a ping within 1000 ms before any socket is opened,
                // even when a connection already exists.
                pingMessage = PingStr(IPAddress, out pingOk);
                if (!pingOk)
                {
                    connected = false;
                    Console.WriteLine(pingMessage, "");
                    return false;
                }

                // An already open connection is reused rather than replaced by a second socket.
                if (connected)
                {
                    return true;
                }

                ClientSocket = new System.Net.Sockets.Socket(System.Net.Sockets.AddressFamily.InterNetwork,
                 System.Net.Sockets.SocketType.Stream, System.Net.Sockets.ProtocolType.Tcp);
                IPEndPoint IEP = new IPEndPoint(System.Net.IPAddress.Parse(IPAddress), Port);
                ClientSocket.Connect(IEP);
                // The timeout is set after Connect, so it does not limit the connect attempt
                // itself.
                ClientSocket.ReceiveTimeout = 1000;
                connected = ClientSocket.Connected;

                if (ClientSocket.Connected)
                {
                    ClientSocket.BeginReceive(MsgBuffer, 0, MsgBuffer.Length, System.Net.Sockets.SocketFlags.None, new AsyncCallback(ReceiveCallback), ClientSocket);
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception err)
            {
                Console.WriteLine(err.Message, "");
                // The socket of a failed attempt is closed, so retries leak no handles.
                connected = false;
                if (ClientSocket != null) ClientSocket.Close();
                return false;
            }
        }

        private void ReceiveCallback(IAsyncResult ar)
        {
            try
            {
                // Each receive carries its socket, so a late callback of a socket that a reconnect
                // has replaced neither reads from nor closes the new one.
                if (ClientSocket.Connected && ar.AsyncState == ClientSocket)
                {
                    int Num = ClientSocket.EndReceive(ar);
                    // Zero bytes means the peer closed the connection: the link is marked down and
                    // closed, and the receive is not re-armed, so the next Connect opens a new one.
                    if (Num > 0)
                    {
                        List<byte> Data = new List<byte>();
                        Data.AddRange(MsgBuffer);
                        // The whole 1024-byte buffer was copied, so trim it to the Num bytes this
                        // receive actually filled.
                        Data.RemoveRange(Num, Data.Count - Num);
                        // Drops only the first zero byte in the reply; any later zero bytes remain
                        // in the text that is passed on.
                        Data.Remove(0);
                        // Replies are decoded as ASCII, trimmed, and have newlines removed, so a
                        // multi-line reply reaches listeners as one line.
                        fireDataReceived(Encoding.ASCII.GetString(Data.ToArray()).Trim().Replace(Environment.NewLine, ""));
                    }
                    else
                    {
                        connected = false;
                        ClientSocket.Close();
                        return;
                    }

                    // Re-arms the receive so replies keep arriving; it is skipped once the socket
                    // reports disconnected or the peer closed, which ends the receive chain.
                    ClientSocket.BeginReceive(MsgBuffer, 0, MsgBuffer.Length, System.Net.Sockets.SocketFlags.None, new AsyncCallback(ReceiveCallback), ClientSocket);
                }
            }
            catch (Exception err)
            {
                // A failed receive (for example a reset connection) ends the receive chain, so the
                // link is marked down and closed and the next Connect opens a new one.
                Console.WriteLine("接口Bug: " + err.Message, "");
                connected = false;
                ClientSocket.Close();
            }
        }

        /// <summary>
        /// 客户端请求断开TCP连接
        /// </summary>
        /// <returns></returns>
        public override bool DisConnect()
        {
            try
            {
                // Cleared first so a ping failure or reconnect attempt does not see a stale
                // connected state.
                connected = false;
                System.Threading.Thread.Sleep(300);

                if (((ListenThread != null) && (ListenThread.IsAlive)))
                {
                    ListenThread.Abort();
                }

                // Throws if Connect never created the socket; the catch then reports false.
                ClientSocket.Shutdown(System.Net.Sockets.SocketShutdown.Both);
                ClientSocket.Close();

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        #region 发送信息

        public override void TPDataSend(string sendCom)
        {
            byte[] msg;
            msg = Encoding.ASCII.GetBytes(sendCom);
            // Without a socket the command is silently dropped; the text is sent as-is, so any
            // terminator must already be in sendCom.
            if ((ClientSocket != null))
            {
                ClientSocket.Send(msg);
            }
        }
        #endregion
        public override string ToString()
        {
            return string.Format("{0}:{1}", IPAddress, Port);
        }

        #region 内部方法
        #region Ping
        private string PingStr(string ip, out bool B_Return)///檢測location網絡通不通
        {
            string str = "";
            bool returnresult = false;

            try
            {
                Ping objpingsend = new Ping();
                PingOptions objpingoption = new PingOptions();
                objpingoption.DontFragment = true;
                string sendtext = "";
                byte[] objpingsendbbte = Encoding.ASCII.GetBytes(sendtext);
                int itimeout = 1000;

                PingReply objreply = objpingsend.Send(ip, itimeout, objpingsendbbte, objpingoption);
                objpingsend.Dispose();
                if (objreply.Status == IPStatus.Success)
                {
                    returnresult = true;
                }
                else
                {
                    returnresult = false;
                }
                // This message is built even on success; callers only show it when the ping fails.
                str = string.Format("{0} can't be pinged ! {1} ", ip, objreply.Status);
            }
            catch (Exception ex)
            {
                // On an exception B_Return stays false, so Connect refuses to connect.
                str = string.Format("An exception happened while pingging {0}! {1} ", ip, ex.StackTrace.ToString());
            }

            B_Return = returnresult;
            return str;
        }
        #endregion
        #endregion
    }
}
