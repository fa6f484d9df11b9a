using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace VenderScriptLib.Udp
{
    /// <summary>
    /// UDP 통신을 처리하는 클래스
    /// </summary>
    public class UdpService
    {
        /// <summary>
        /// UDP Received Object (String)
        /// </summary>
        public string ReceiveObj { get; private set; }

        private string local_ip = "";
        public string Local_IpAddress
        {
            get
            {
                // Nothing is cached here: an empty local_ip triggers a DNS lookup on every read,
                // and it yields "" when the host has no IPv4 address.
                if (local_ip == "")
                {
                    string hostname = Dns.GetHostName();
                    string address = "";

                    foreach (IPAddress ip in Dns.GetHostEntry(hostname).AddressList)
                    {
                        // "InterNetwork" is the IPv4 family, so the first IPv4 address wins and
                        // IPv6 entries are skipped.
                        if (ip.AddressFamily.ToString().Equals("InterNetwork"))
                        {
                            address = ip.ToString();
                            break;
                        }
                    }
                    return address;
                }
                else
                {
                    return local_ip;
                }
            }
            set
            {
                local_ip = value;
            }
        }

        public int Local_Port { get; set; } // Local(Client) Port

        /// <summary>
        /// Remote(Server) IP Address or Domain Name
        /// </summary>
        public string Remote_IpAddress { get; set; }
        public int Remote_Port { get; set; } // Remote(Server) Port

        /// <summary>
        /// UDP Connection Status
        /// </summary>
        public bool Connected
        {
            // This reflects only whether the receive loop was started; UDP itself has no
            // connection state.
            get { return IsUdpcRecvStart; }
        }

        // UDP Client 객체
        private UdpClient udpClient;
        private IPEndPoint localIpep;
        private IPEndPoint remoteIpep;

        private bool IsUdpcRecvStart;

        private Thread thrRecv;
        private Thread thrSend;

        /// <summary>
        /// 기본 생성자
        /// </summary>
        public UdpService()
        {
            udpClient = null;
            localIpep = null;
            remoteIpep = null;

            IsUdpcRecvStart = false;
        }

        /// <summary>
        /// Create an instance of UDPClient
        /// </summary>
        /// <param name="remote_ip">Remote(Server) IP Address or Domain Name</param>
        /// <param name="remote_port">Remote(Server) Port</param>
        /// <param name="local_ip">Local(Client) IP Address</param>
        /// <param name="local_port">Local(Client) Port</param>
        public UdpService(string remote_ip, int remote_port, string local_ip, int local_port)
        {
            udpClient = null;
            localIpep = null;
            remoteIpep = null;
            this.local_ip = "";

            IsUdpcRecvStart = false;

            Remote_IpAddress = remote_ip;
            Remote_Port = remote_port;
            Local_IpAddress = local_ip;
            Local_Port = local_port;

            // An empty local_ip goes through the getter and is replaced by the host's first IPv4
            // address. The remote address may be a domain name: it is resolved to its first
            // address of the local address's family, so the bound socket can send to it.
            localIpep = new IPEndPoint(IPAddress.Parse(Local_IpAddress), Local_Port);
            remoteIpep = new IPEndPoint(Array.Find(Dns.GetHostAddresses(Remote_IpAddress), ip => ip.AddressFamily == localIpep.AddressFamily), Remote_Port);

            // This binds the local port at construction, so an occupied port makes the constructor
            // throw.
            udpClient = new UdpClient(localIpep);
        }

        /// <summary>
        /// UDP Receive Start
        /// </summary>
        public void StartReceive()
        {
            try
            {
                if (!IsUdpcRecvStart)
                {
                    thrRecv = new Thread(new ParameterizedThreadStart(ReceiveMessage));
                    // A background thread, so one blocked in Receive does not keep the process alive.
                    thrRecv.IsBackground = true;
                    IsUdpcRecvStart = true;
                    thrRecv.Start();
                    Console.WriteLine("UDP Receive Start");
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// UDP Receive Stop
        /// </summary>
        public void StopReceive()
        {
            if (IsUdpcRecvStart)
            {
                thrRecv.Abort();
                // Closing the client unblocks a pending Receive. The closed client cannot be
                // reopened, so receiving again needs a new instance.
                udpClient.Close();

                IsUdpcRecvStart = false;
                Console.WriteLine("UDP Receive Stop");
            }
        }

        /// <summary>
        /// UDP Send
        /// </summary>
        public void Send(string msg)
        {
            // Sends are dropped silently unless receiving has started, which also keeps the
            // default constructor's null client out of use.
            if (IsUdpcRecvStart)
            {
                // Each message gets its own thread, so the order of delivery between calls is not
                // guaranteed.
                thrSend = new Thread(new ParameterizedThreadStart(SendMessage));

                thrSend.Start(msg);
            }
        }

        /// <summary>
        /// UDP Receive Thread Function
        /// </summary>
        private void ReceiveMessage(object obj)
        {
            // The flag and Application.Exited are read only before each blocking Receive, so a
            // change takes effect after the next datagram arrives or Receive throws.
            bool isConnected = IsUdpcRecvStart && !SmartFrameWork.Application.Exited;

            while (true)
            {
                if (!isConnected)
                {
                    break;
                }

                try
                {
                    // Receive overwrites localIpep with the sender's endpoint, so the log line
                    // below prints the sender, not the local binding.
                    byte[] Data = udpClient.Receive(ref localIpep);
                    ReceiveObj = Encoding.UTF8.GetString(Data, 0, Data.Length);

                    Console.WriteLine(string.Format("Server -> Client({0}) : {1}", localIpep, ReceiveObj));

                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                    // Any receive error ends the thread, including the one raised when StopReceive
                    // closes the client.
                    return;
                }

                isConnected = IsUdpcRecvStart && !SmartFrameWork.Application.Exited;
            }
        }

        /// <summary>
        /// UDP Send Thread Function
        /// </summary>
        private void SendMessage(object obj)
        {
            try
            {
                String msg = (String)obj;
                // Encoded as UTF-8, the encoding the receiving side decodes.
                byte[] sendData = Encoding.UTF8.GetBytes(msg);

                udpClient.Send(sendData, sendData.Length, remoteIpep);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
    }
}
