using System;
using System.IO.Ports;
using System.Text;

namespace POS
{
    /// <summary>
    /// 串口LED客显：ESC s n 点亮指示灯(0全灭、1单价、2总计、3收款、4找零)，ESC Q A 数字 CR 显示数字
    /// </summary>
    public class CustomerDisplay
    {
        private SerialPort mPort;
        private CustomerDispiayType mDispiayType = CustomerDispiayType.Clear;

        /// <summary>
        /// 打开客显串口
        /// </summary>
        /// <param name="portName">串口名(COM1…)</param>
        /// <param name="baudRate">波特率</param>
        /// <param name="stopBits">停止位(StopBits 的名称，如 One)</param>
        /// <param name="dataBits">数据位</param>
        public CustomerDisplay(string portName, int baudRate, string stopBits, int dataBits)
        {
            mPort = new SerialPort(portName, baudRate, Parity.None, dataBits, (StopBits)Enum.Parse(typeof(StopBits), stopBits));
            mPort.Open();
        }

        /// <summary>
        /// 显示数字时点亮的指示灯
        /// </summary>
        public CustomerDispiayType DispiayType
        {
            get { return mDispiayType; }
            set { mDispiayType = value; }
        }

        /// <summary>
        /// 点亮指示灯并显示数字，发送后关闭串口
        /// </summary>
        public void DisplayData(string data)
        {
            try
            {
                byte[] bytes = Encoding.ASCII.GetBytes("\u001Bs" + ((int)mDispiayType).ToString() + "\u001BQA" + data + "\r");
                mPort.Write(bytes, 0, bytes.Length);
            }
            finally
            {
                mPort.Close();
            }
        }
    }
}
