/*
 * Sends ASCII text commands to a device over a transport layer and collects the replies. Connect
 * opens the transport and subscribes TP_DataReceived, which appends incoming bytes to one shared
 * string. SendCommand clears that string, sends the command with a line break and, for queries,
 * polls it until the reply ends. GetDicResult and GetListResult send a command and split its reply
 * into pairs or a list. Setting TransportLayerType, IPAddress or Port keeps a TCP transport in
 * step with those settings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using SmartFrameWork;

namespace PowerAnalyzer
{
    [Serializable]    
    public class ProtocolDriver
    {
        private static readonly log4net.ILog logger =
        log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        //接受的值
        string DataReceivedStr;

        /// <summary>
        /// Transport used for all sending and receiving; it stays null until a constructor or the
        /// TransportLayerType setter supplies one, and SendCommand then catches the failure and
        /// returns "".
        /// </summary>
        TransportLayer TP;

        TransportLayerType transportLayerType;

        string ip;

        int tcpPort;

        /// <summary>
        /// 构造函数
        /// </summary>
        public ProtocolDriver()
        {
            DataReceivedStr = "";
            // Defaults that the TransportLayerType setter uses when it creates a TCP transport.
            tcpPort = 9988;
            ip = "0.0.0.0";
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="tp"></param>
        public ProtocolDriver(TransportLayer tp)
        {
            DataReceivedStr = "";
            tcpPort = 9988;
            ip = "0.0.0.0";
            // The IPAddress and Port setters are not run here, so the supplied transport keeps its
            // own address and port.
            this.TP = tp;
        }

        [XmlAttribute]
        [Text("通信方式")]
        [Group("通信")]
        public TransportLayerType TransportLayerType
        {
            get { return transportLayerType; }
            set
            {
                transportLayerType = value;
                // Any value other than Ethernet falls through below and is replaced by Ethernet,
                // so after a set the property is always Ethernet with a TCP transport.
                if (transportLayerType == TransportLayerType.Ethernet)
                {
                    if ((TP == null)||((TP as TCPTransportLayer)==null))
                    {
                        // Built from the current IPAddress and Port; a non-TCP transport is
                        // replaced as well.
                        TP = new TCPTransportLayer(this.IPAddress, this.Port);
                    }
                    return;
                }

                transportLayerType = TransportLayerType.Ethernet;
                if ((TP == null)||((TP as TCPTransportLayer)==null))
                {
                    TP = new TCPTransportLayer(this.IPAddress, this.Port);
                }
            }
        }

        /// <summary>
        /// ip地址
        /// </summary>
        [Text("IP地址")]
        [Group("Ethernet通信")]
        public string IPAddress
        {
            get { return ip; }
            set 
            {
                ip = value;
                // The new value is only forwarded when the transport is TCP; otherwise it is
                // stored and used once the TransportLayerType setter creates one.
                if (TP == null) return;
                if ((TP as TCPTransportLayer) == null) return;
                (TP as TCPTransportLayer).IPAddress=ip;
            }
        }

        /// <summary>
        /// 端口
        /// </summary>
        [Text("端口")]
        [Group("Ethernet通信")]
        public int Port
        {
            get { return tcpPort; }
            set
            {
                tcpPort = value;
                if (TP == null) return;
                if ((TP as TCPTransportLayer) == null) return;
                (TP as TCPTransportLayer).Port = tcpPort;
            }
        }
      
        DevType devType;

        /// <summary>
        /// Shown read-only in the property grid, but still written through XML serialization.
        /// </summary>
        [Text("类型")]
        [GroupAttribute("设备信息")]
        [ReadOnlyAttribute(true)]
        [XmlAttribute]
        public DevType DevType
        {
            get { return devType; }
            set { devType = value; }
        }

        /// <summary>
        /// 连接设备
        /// </summary>
        /// <returns></returns>
        public bool Connect()
        {
            if (TP != null)
            {
                if (!TP.Connected)
                {
                    // The handler is added only after a fresh, successful connect, so calling
                    // Connect again while connected does not subscribe it twice.
                    if (TP.Connect())
                    {
                        TP.DataReceived += new TransportLayer.PacketReceived(TP_DataReceived);

                        SmartFrameWork.Console.WriteLine("Console：Connect " + TP.ToString(), "");
                    }
                }
            }
            // Sends a bare line break; because it has no "?" and forReturn is false, SendCommand
            // returns "" here.
            SmartFrameWork.Console.WriteLine(SendCommand("", false), "");
            return TP != null && TP.Connected;
        }

        /// <summary>
        /// 断开连接
        /// </summary>
        /// <returns></returns>
        public bool DisConnect()
        {
            if (TP != null)
            {
                if (TP.Connected)
                {
                    // Removing a new delegate works because delegates to the same method and
                    // instance compare equal; it is removed before disconnecting.
                    TP.DataReceived -= new TransportLayer.PacketReceived(TP_DataReceived);
                    if (TP.DisConnect())
                    {
                        SmartFrameWork.Console.WriteLine("Console：Disconnect " + TP.ToString(), "");
                    }
                }
            }
            // Reports success when there is no transport or it is no longer connected.
            return TP == null || !TP.Connected;
        }

        /// <summary>
        /// 处理结果
        /// </summary>
        private void TP_DataReceived(object sender, byte[] ReceivedData)
        {
            // Replies are read as ASCII and appended, so a reply split across TCP segments is kept
            // whole; SendCommand trims it and removes its line breaks.
            DataReceivedStr += System.Text.Encoding.ASCII.GetString(ReceivedData);
        }

        /// <summary>
        /// 发送命令,并判断其结果
        /// </summary>
        /// <param name="sendCom"></param>
        /// <returns></returns>
        public string SendCommand(string sendCom, bool forReturn = false, int waitTime = 1000)
        {
            try
            {
                // Cleared before sending so that leftovers from earlier replies are not mixed into
                // this one.
                DataReceivedStr = "";
                sendCom = sendCom + Environment.NewLine;
                
                TP.TPDataSend(System.Text.Encoding.ASCII.GetBytes(sendCom));
                // Any command containing "?" waits for a reply, whatever forReturn was passed.
                if (sendCom.Contains("?")) forReturn = true;

                if (forReturn)
                {
                    // Polls in 10 ms steps until the reply's line end arrives; with the default
                    // 1000 ms this is about 100 checks. If it does not arrive in time, what came is
                    // returned, or the empty string, the same as for a non-query or a failed send.
                    while (!DataReceivedStr.EndsWith("\n"))
                    {
                        if (waitTime > 0)
                        {
                            System.Threading.Thread.Sleep(10);
                            waitTime -= 10;
                        }
                        else break;
                    }
                    // For example, a reply " 1.23\r\n" becomes "1.23".
                    return DataReceivedStr.Trim().Replace(Environment.NewLine,"");
                }
                return "";
            }
            catch(Exception)
            {
                return "";
            }
        }

        public override string ToString()
        {
            string s;
            if ( this.TransportLayerType== TransportLayerType.Ethernet)
            {
                // The TCP transport's text is what Connect and DisConnect write to the console.
                s = (TP as TCPTransportLayer).ToString();
            }
            else s = "";
            return s;
        }

        public Dictionary<string,string> GetDicResult(string sendStringCom)
        {
            Dictionary<string,string> dic = new Dictionary<string,string>();
            // Uses the default forReturn, so only commands containing "?" wait for a reply.
            string s = SendCommand(sendStringCom);
            // Null means no reply, a timeout or a failed send, unlike an empty dictionary, which
            // means a reply with no usable pairs.
            if (s == "") return null;
            // For example ";:V:1;:I:2" gives the fields ":V:1" and ":I:2", which become "V"="1"
            // and "I"="2".
            string[] values = s.Trim().Split(new char[]{';'}, StringSplitOptions.RemoveEmptyEntries);
            for(int i=0;i<values.Length;i++)
            {
                // Empty fields are skipped; the first character of every other field is dropped
                // before splitting on ":". Only fields that split into exactly two non-empty parts
                // are kept, and a repeated key makes Add throw.
                string[] keyAndValue = values[i].Remove(0,1).Split(new string[]{":"},StringSplitOptions.RemoveEmptyEntries);
                if (keyAndValue.Length ==2)
                    dic.Add(keyAndValue[0],keyAndValue[1]);
            }
            return dic;
        }
        public string[] GetListResult(string sendStringCom, char split = ',')
        {
            string s = SendCommand(sendStringCom);
            if (s == "") return null;
            // Empty items are kept, so with the default comma "1,,2" yields three entries, the
            // middle one empty; null is returned on no reply.
            return s.Trim().Split(new char[] { split });
        }
    }
}
