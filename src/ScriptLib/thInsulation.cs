using System;
using System.IO.Ports;
using System.Text;
using System.Threading;
using System.Windows.Forms;
namespace ScriptLib
{
    public class thInsulation : MarshalByRefObject, IthInsulationApi, IService
    {
        private SerialPort port = null; // Serial port object for communication with the insulation tester
        private string DataReceivedStr = ""; // String to store data received from the serial port
        private object receiveLock = new object(); // Lock shared by Receive and Send over DataReceivedStr
        private double totalTime = 0; // Total time for the test (in seconds)

        public bool thInsulation_Connect(string ComName = "COM1")
        {
            bool isConnect = false;

            Connect(ComName);

            // Connect only logs an open failure, so a port that did not open is reported here.
            if (port == null || !port.IsOpen)
            {
                return isConnect;
            }

            Send("*IDN?");

            int timeout = 1000; // 연결 시도 타임아웃 (밀리초)

            // Polls every 10 ms for up to 1000 ms for any reply to the identify command. Send has
            // already waited 100 ms, so the total wait is about 1.1 s.
            while (DataReceivedStr == "" && timeout > 0)
            {
                Thread.Sleep(10);
                timeout -= 10;
            }

            SmartFrameWork.Console.WriteLine(DataReceivedStr, "");

            if (DataReceivedStr != "")
            {
                isConnect = true;
            }
            else
            {
                MessageBox.Show("No response from insulation tester");
                isConnect = false;
            }

            return isConnect;
        }

        public bool thInsulation_DisConnect()
        {
            bool status = true;

            if (port != null)
            {
                // 연결을 끊기 전에 연결이 되어 있는지 확인
                if (port.IsOpen)
                {
                    port.Close();
                    // Returns true when there was no port or it was already closed.
                    status = !port.IsOpen;
                }
            }

            return status;
        }

        public string thInsulation_SendComd(string cmd)
        {
            Send(cmd);
            return DataReceivedStr; // 수신된 모든 데이터 반환
        }

        public void thInsulation_Init(int OVOLtage, double CTIMe = 5, double MTIMe = 3, double WTIMe = 1, double DTIMe = 0)
        {
            // The stored total is used later by thInsulation_Test to wait until the timed sequence
            // has finished.
            totalTime = CTIMe + MTIMe + WTIMe + DTIMe;

            // Reset first, so it does not restore the defaults over the settings sent below.
            thInsulation_SendComd("*RST");
            thInsulation_SendComd(string.Format("DSPL:OVOL {0:F1}", OVOLtage));
            thInsulation_SendComd(string.Format("TIME:CHAR {0:F1}", CTIMe));
            thInsulation_SendComd(string.Format("TIME:MEAS {0:F1}", MTIMe));
            thInsulation_SendComd(string.Format("TIME:WAIT {0:F1}", WTIMe));
            thInsulation_SendComd(string.Format("TIME:DISC {0:F1}", DTIMe));
            thInsulation_SendComd("LIML OFF");
        }

        public void thInsulation_CZERo(bool OnOff)
        {
            if (OnOff)
            {
                thInsulation_SendComd("*SAV 1");
                return;
            }

            thInsulation_SendComd("*RCL 1");
        }

        public void thInsulation_Test()
        {
            thInsulation_SendComd("DISP LAST");

            thInsulation_SendComd("DISP LAST");

            // The wait lasts charge + measure + wait + discharge time, e.g. with the defaults
            // 5+3+1+0 = 9 s, so Init must have been called first or this wait is 0.
            Thread.Sleep((int)(totalTime * 1000));

            Thread.Sleep(3000); // 표시 시간 확보 후 대기
        }

        public void thInsulation_DISCharge()
        {
            thInsulation_SendComd("DISC OFF");
        }

        /// <summary>
        /// 결과 응답을 구문 분석하여 저항 값(R)을 추출합니다.
        /// </summary>
        public double thInsulation_FETCh()
        {
            double insulation = -1;
            string res = "";

            res = thInsulation_SendComd("FETC?");

            SmartFrameWork.Console.WriteLine("Insulation: " + res, "");

            if (res != "")
            {
                string[] words = res.Split(new string[] { ",", "\r\n" }, StringSplitOptions.RemoveEmptyEntries);

                if (words.Length > 0)
                {
                    // This assumes the first comma-separated field is numeric, and a non-numeric
                    // reply throws FormatException. -1 is returned only when the reply is empty.
                    insulation = Convert.ToDouble(words[0]);
                }
            }

            int i = 0;

            // 전압이 0이 아닌 경우 방전
            while (thInsulation_FetchVolt() > 10 && i <= 5)
            {
                thInsulation_DISCharge();
                Thread.Sleep(200);
                i++;
            }

            thInsulation_FetchVolt();

            return insulation;
        }

        /// <summary>
        /// 장치의 절연 전압을 가져옵니다.
        /// </summary>
        public double thInsulation_FetchVolt()
        {
            double vol = -1;
            string res = "";

            res = thInsulation_SendComd("FETV?");

            SmartFrameWork.Console.WriteLine("Voltage: " + res, "");

            if (res != "")
            {
                string[] words = res.Split(new string[] { ",", "\r\n" }, StringSplitOptions.RemoveEmptyEntries);

                if (words.Length > 0)
                {
                    vol = Convert.ToDouble(words[0]);
                }
            }

            return vol;
        }


        private void Connect(string COM)
        {
            try
            {
                if (port != null)
                {
                    if (port.IsOpen)
                    {
                        // An open port is reused only when the name matches. Otherwise it is
                        // closed, so its receive thread ends, and a new SerialPort replaces it.
                        if (port.PortName == COM)
                        {
                            SmartFrameWork.Console.WriteLine(string.Format("{0} is already open", COM), "");
                            return;
                        }
                        port.Close();
                    }
                }

                port = new SerialPort();

                port.PortName = COM;
                port.StopBits = StopBits.One;
                port.DataBits = 8;
                port.Parity = Parity.None;
                port.BaudRate = 9600;

                port.Open();

                SmartFrameWork.Console.WriteLine(string.Format("SRL::CONFIG=[{0},{1},{2},{3},{4}]", port.PortName, port.BaudRate, port.Parity, port.DataBits, port.StopBits), "");

                // The receive thread exits by itself once its port is closed or replaced.
                Thread tmpThread = new Thread(Receive);
                tmpThread.IsBackground = true;
                tmpThread.Start();
            }
            catch (Exception e)
            {
                // Open failures are only logged here; thInsulation_Connect finds the port closed
                // and returns false.
                SmartFrameWork.Console.WriteLine("error=" + e.Message, "");
            }
        }

        private void Receive()
        {
            SerialPort receivePort = port;
            while (port == receivePort && receivePort.IsOpen)
            {
                try
                {
                    int nByte = port.BytesToRead;
                    if (nByte != 0)
                    {
                        bool isFin = true;

                        // The loop keeps going until BytesToRead returns the same count twice in a
                        // row, so a reply that is still arriving is read in one piece instead of
                        // being split across two appends.
                        while (isFin)
                        {
                            // 버퍼에서 읽어서 데이터가 추가되었는지 확인
                            if (nByte == port.BytesToRead)
                            {
                                isFin = false;
                            }
                            else
                            {
                                nByte = port.BytesToRead;
                            }
                        }

                        byte[] buffer = new byte[nByte];
                        port.Read(buffer, 0, nByte);

                        // The lock is one object shared with Send, so the append and the reset
                        // there never run at once.
                        lock (receiveLock)
                        {
                            // The reply is appended with its surrounding whitespace and CR/LF
                            // removed, so a multi-part reply collapses into a single string with
                            // no line breaks.
                            DataReceivedStr += ASCIIEncoding.ASCII.GetString(buffer).Trim().Replace(Environment.NewLine, "");
                        }
                    }

                    Thread.Sleep(10);
                }
                catch (Exception)
                {
                    Thread.Sleep(10);
                }
            }
        }

        private void Send(string cmd)
        {
            byte[] buffer;

            buffer = ASCIIEncoding.ASCII.GetBytes(cmd + Environment.NewLine);

            lock (receiveLock)
            {
                // The buffer is cleared before writing, so each reply read back belongs to the
                // command just sent and not to an earlier one.
                DataReceivedStr = "";

                port.Write(buffer, 0, buffer.Length);
            }

            // This is the only pause between a command and reading its reply;
            // thInsulation_SendComd returns whatever has arrived in these 100 ms, which may be
            // empty or only part of the reply.
            Thread.Sleep(100);
        }
    }
}
