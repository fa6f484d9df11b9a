/*
 * Finds a LAN instrument whose address contains a given text, opens it and sends SCPI commands to
 * it. Open keeps the found address in m_strResourceName, and while it is set, later Open calls
 * return true without searching. SQUareSet, Output and Write all use portOperatorBase, so each
 * needs a successful Open first. Release closes the port and clears the kept address.
 */
using System;
using Console = SmartFrameWork.Console;

namespace ScriptLib
{
    public class RigolVisaOpt : MarshalByRefObject, IRigolVisaOpt, IService
    {

        #region = = = = = = =Rigolax3305 通讯 = = = = = = = =
        string m_strResourceName;
        public bool Open(string name)
        {
			bool flag;
            // A kept address means an earlier Open succeeded, so true comes back without searching
            // or checking the port again.
            if (m_strResourceName != null)
            {
                flag = true;
                return flag;
            }
            //搜索端口
            string[] valid_ids = VenderScriptLib.SCPI.PortUtility.FindAddresses(VenderScriptLib.SCPI.PortType.LAN);
            string resourceName = "";
            int i;
            // The first listed address that contains name is taken and any later match is ignored.
            for (i = 0; i < valid_ids.Length; i++)
            {
                if (valid_ids[i].Contains(name))
                {
                    m_strResourceName = valid_ids[i];
                    break;
                }
            }
            // No address matched, so no port object is created and false is returned.
            if (m_strResourceName==null)
            {
                flag = false;
                Console.WriteLine("连接失败！", "");
            }
            else
            {
                portOperatorBase = new VenderScriptLib.SCPI.LANPortOperator(m_strResourceName);
                // A generator that cannot be opened or does not answer is released, so the next
                // Open searches and asks again.
                try
                {
                    portOperatorBase.Open();
                    Console.WriteLine("连接成功！" + m_strResourceName, "");
                    // The identification query is the check that the instrument answers, not just
                    // that the port opened.
                    portOperatorBase.WriteLine("*IDN?");
                    resourceName = portOperatorBase.ReadLine();
                }
                catch (Exception)
                {
                    Release();
                    throw;
                }
                Console.WriteLine(resourceName, "");
                // An empty reply counts as failure, and the port is released so the next Open
                // searches again.
                if (resourceName == "")
                {
                    flag = false;
                    Release();
                }
                else
                {
                    flag = true;
                }
            }
            return flag;
        }
        VenderScriptLib.SCPI.PortOperatorBase portOperatorBase;

        /// <summary>
        /// 设置方波参数
        /// </summary>
        /// <param name="freq">方波频率（Hz）</param>
        /// <param name="Duty">方波占空比（小数）</param>
        /// <param name="high">方波高压,诊断针电压为0.2V</param>
        /// <param name="low">方波低压,诊断针电压为-0.2V</param>
        public void SQUareSet(double freq, double Duty, double high, double low)
        {
			// A zero frequency is refused; only a message is printed and nothing is sent.
			if (freq == 0)
            {
                Console.WriteLine("方波频率不能为0！", "");
            }
            else
            {
                portOperatorBase.WriteLine(":SOUR1:FUNCtion SQUare");
                // Each setting goes out as its own command in this order; for example freq 1000
                // sends "SOUR1:APPL:SQU 1000" before the duty cycle and levels.
                portOperatorBase.WriteLine("SOUR1:APPL:SQU " + freq.ToString());
                portOperatorBase.WriteLine(":SOUR1:FUNCtion:SQUare:DCYCle " + Duty.ToString());
                portOperatorBase.WriteLine(":SOUR1:VOLTage:LEVel:IMMediate:HIGH " + high.ToString());
                portOperatorBase.WriteLine(":SOUR1:VOLTage:LEVel:IMMediate:LOW " + low.ToString());
            }


        }
        /// <summary>
        /// 设置输出开关
        /// </summary>
        /// <param name="OnOff">ture 开  false 关</param>
        public void Output(bool OnOff)
        {
            // Only channel 1 is switched: true sends ":OUTP1 ON" and false sends ":OUTP1 OFF".
            portOperatorBase.WriteLine(":OUTP1" + (OnOff ? " ON" : " OFF"));
        }
        /// <summary>
        /// 向PSU端口写字符。
        /// </summary>
        /// <param name="Cmd"></param>
        /// <returns></returns>
        public string Write(string Cmd)
        {
			string ret;
            portOperatorBase.WriteLine(Cmd);
            // Any command containing "?" is treated as a query and one reply line is read; other
            // commands return "" without reading.
            if (Cmd.Contains("?"))
            {
                ret = portOperatorBase.ReadLine();
            }
            else
            {
                ret = "";
            }
            return ret;
        }
        public void Release()
        {
            // Clearing the address makes the next Open search the LAN again instead of returning
            // true at once.
            portOperatorBase.Close();
            m_strResourceName = null;
        }
        #endregion
    }
}
