using log4net;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using Console = SmartFrameWork.Console;

namespace VenderScriptLib.SCPI
{
    /// <summary>
    /// SCPI协议：短指令协议
    /// 发送和读取的时候使用object的锁
    /// </summary>
    public class ScpiProtocolDriver
    {
        /// <summary>
        /// Logger日志变量
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #region CONSTANT
        /// <summary>
        /// 收到的字符串
        /// </summary>
        private string DataReceivedStr = "";        
        #endregion

        #region variable
        /// <summary>
        /// 传输层
        /// </summary>
        public TransportLayer TP;
        
        /// <summary>
        /// 写和读字符串的锁，1、防止Send状态下继续发送读取写入数据的命令，2、一个仪器可能两个请求同时发送，每一个请求需要执行完，多数请求是查询时间，过程较长
        /// </summary>
        private object lockScpi = new object();

        /// <summary>
        /// 接收数据的锁
        /// </summary>
        private readonly object sync = new object();

        /// <summary>
        /// 是否打印发送和接收的消息
        /// </summary>
        private bool b_print = true;
        #endregion

        public ScpiProtocolDriver()
        {
        }

        public ScpiProtocolDriver(TransportLayer tp)
        {
            TP = tp;
        }

        /// <summary>
        /// 是否打印发送和接收的消息
        /// </summary>
        public bool B_Print { set { b_print = value; } }
        /// <summary>
        /// 方法用于外部函数实例化SCPI驱动，实例化后设置传输层并连接
        /// ScpiProtocolDriver sc = new ScpiProtocolDriver();
        /// sc.TP = TP;
        /// sc.Connect();
        /// </summary>
        /// <returns></returns>
        public bool Connect()
        {
            if (TP != null && (TP.Connected || TP.Connect()))
            {                
                // The handler is subscribed whether this call opened the link or TP was already
                // connected; removing it first keeps a single subscription across reconnects.
                TP.DataReceived -= TP_DataReceived;
                TP.DataReceived += TP_DataReceived;
            }
            if (TP == null) return false;
            // The probe query has a 1000 ms limit, and the message is printed only when it gets a
            // non-empty reply; the result still depends only on TP.Connected.
            if (TP.Connected && !string.IsNullOrEmpty(SendCommand(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(50), 1000)))
            {
                Console.WriteLine(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(10156) + TP.ToString(), "");
            }
            return TP.Connected;
        }

        /// <summary>
        /// 方法用于释放传输层指针对象变量，断开传输连接的链接
        /// </summary>
        /// <returns>是否已断开</returns>
        public bool DisConnect()
        {
            if (TP != null && TP.Connected)
            {
                ///将接收数据的方法置空
                TP.DataReceived -= TP_DataReceived;
                if (TP.DisConnect())
                {
                    Console.WriteLine(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(64) + TP.ToString(), "");
                }
            }
            return TP == null || !TP.Connected;
        }        

        /// <summary>
        /// 传输层接收数据的代理方法，数据接收方法，不宜改动
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="ReceivedData"></param>
        private void TP_DataReceived(object sender, string ReceivedData)
        {
            // Each event overwrites the buffer rather than appending, so if a reply comes in
            // several chunks only the last chunk survives, with CR, LF and NUL stripped.
            lock (sync)
            {
                //永远只读取最后读到的数据
                DataReceivedStr = ReceivedData.Replace("\r", "").Replace("\0", "").Replace("\n", "");
            }
        }        

        #region Protocol IO
        /// <summary>
        /// 方法用于写入指令
        /// 如果是多状态的操作，会存在OK信息不及时的情况，需要等待后再次进行OPERation状态判断，需要自己实现
        /// </summary>
        /// <param name="cmd"></param>
        /// <param name="par"></param>
        /// <returns></returns>
        public void Write(string cmd, string par)
        {
            // An empty par sends the bare command; a null par is not equal to "" and is
            // concatenated as nothing.
            if (par != "")
            {
                SendCommand(cmd + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(94) + par);
            }
            else
            {
                SendCommand(cmd);
            }
        }        

        /// <summary>
        /// 方法用于读取无参数或者带参数的指令返回值
        /// 如果是多状态的操作，会存在OK信息不及时的情况，需要等待后再次进行OPERation状态判断，需要自己实现
        /// </summary>
        /// <param name="cmd"></param>
        /// <param name="par"></param>
        /// <returns></returns>
        public string Read(string cmd, string par)
        {
            string str = "";
            // A command already holding the query marker gets par appended directly with no
            // separator.
            if (cmd.Contains(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(88)))
            {
                str = SendCommand(cmd + par);
            }
            else if (cmd.Contains(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(94)))
            {
                str = SendCommand(cmd.Replace(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(94), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(10194)));
            }
            else
            {
                // Without a marker, the query marker is appended; with par, a different separator
                // joins it.
                if (par == "")
                {
                    str = SendCommand(cmd + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(88));
                }
                else
                {
                    str = SendCommand(cmd + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(10194) + par);
                }
            }
            return str;
        }
        #endregion

        #region AUTO METHOD
        /// <summary>
        /// 发送指令以及指令数据，查询指令等待返回数据
        /// </summary>
        /// <param name="sendCom"></param>
        /// <param name="waitTime">等待时间（毫秒），从send之后开始计时</param>
        /// <returns></returns>
        private string SendCommand(string sendCom, int waitTime = 1000)
        {
            try
            {
                // One command-and-reply exchange at a time per driver; a second caller waits here
                // until the first one's wait loop ends, so replies cannot be paired with the wrong
                // command.
                lock (lockScpi)
                {
                    bool isQuery = false;
                    //过去的数据不能有影响，发送前清空
                    DataReceivedStr = "";
                    if (b_print)
                    {
                        Console.WriteLine(String.Format(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(10202), TP.ToString(), sendCom), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(9530));
                    }

                    ///发送一个指令就加一个换行
                    sendCom = sendCom + Environment.NewLine;
                    TP.TPDataSend(sendCom);

                    // The query test runs on the command after the newline was appended; a command
                    // without that marker returns at once with an empty string, even if the
                    // instrument replies.
                    if (sendCom.Contains(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(88)))
                    {
                        isQuery = true;
                    }

                    if (isQuery)
                    {
                        // Polls in 1 ms steps while holding lockScpi, so a reply arrives only
                        // through TP_DataReceived on another thread; the wait is timed by a clock,
                        // so with the default 1000 the caller blocks up to about one second on any
                        // timer resolution, and on timeout the empty string is returned.
                        System.Diagnostics.Stopwatch watch = System.Diagnostics.Stopwatch.StartNew();
                        while (DataReceivedStr == "" && watch.ElapsedMilliseconds < waitTime)
                        {
                            ///会阻塞前台线程的运行，导致电脑卡顿
                            Thread.Sleep(1);
                        }
                        // The extra 1 ms sleep lets a reply that arrived just as the loop ended
                        // settle before the buffer is read.
                        Thread.Sleep(1);

                        if (b_print)
                        {
                            Console.WriteLine(String.Format(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(10238), TP.ToString(), DataReceivedStr), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(9530));
                        }

                        //收到的数据
                        return DataReceivedStr;
                    }
                }
                return "";
            }
            catch (Exception ex)
            {
                // Any exception, including TP being null, is logged and turned into an empty
                // string.
                logger.Error(ex);
                return "";
            }
        }


        /// <summary>
        /// 方法用于返回以;分割的键值数据，每段去掉第一个字符后按分隔符拆分为key和value
        /// </summary>
        /// <param name="sendStringCom">发送指令</param>
        /// <returns></returns>
        public Dictionary<string, string> GetDicResult(string sendStringCom)
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            string str = SendCommand(sendStringCom);
            // A missing reply yields null, not an empty dictionary; callers must check for null.
            if (str == "") return null;
            string[] strs = str.Trim().Split(';');
            for (int i = 0; i < strs.Length; i++)
            {
                if (strs[i].Length < 1) continue;
                // Each segment loses its first character before the key/value split, and empty
                // pieces are dropped.
                string[] s = strs[i].Remove(0, 1).Split(new string[] { fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.iAGT7PZUW(94) }, StringSplitOptions.RemoveEmptyEntries);
                // Segments that do not split into exactly two parts are skipped; a repeated key
                // makes Dictionary.Add throw, and that exception is not caught here.
                if (s.Length == 2) dic.Add(s[0], s[1]);
            }
            return dic;
        }

        /// <summary>
        /// 方法用于以分割符分割数据返回结果
        /// </summary>
        /// <param name="sendStringCom"></param>
        /// <param name="split"></param>
        /// <returns></returns>
        public string[] GetListResult(string sendStringCom, char split = ',')
        {
            string str = SendCommand(sendStringCom);
            // As in GetDicResult, no reply gives null; a reply with no separator gives a
            // one-element array.
            if (str == "") return null;
            return str.Trim().Split(split);
        }
        #endregion
    }
}
