using System;

namespace POS
{
    /// <summary>Serial-port LED customer pole display.</summary>
    public class CustomerDisplay
    {
        /// <summary>Opens the display on serial port portName (SysVar.sLedPortName) with baud rate, stop bits as text (StopBits.One.ToString()) and data bits.</summary>
        public CustomerDisplay(string portName, int baudRate, string stopBits, int dataBits) => throw new NotImplementedException();
        /// <summary>Which indicator lamp (price/total/paid/change) the next DisplayData lights.</summary>
        public CustomerDispiayType DispiayType { get; set; }
        /// <summary>Sends the number text to the display.</summary>
        public void DisplayData(string data) => throw new NotImplementedException();
    }
}
