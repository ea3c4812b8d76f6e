// Stand-in for Kiccc.Ing.PcPos, Iran Kish's SDK for Ingenico terminals on a serial port or TCP.
// No terminal is here: InitiateService with a port or address succeeds, and a sale is answered
// from its amount, through Sale's return value and the ResponseReceived event. Only the members
// the callers use are present.
using System;
using System.Threading;
using Stubs;

namespace Kiccc.Ing.PcPos
{
    public enum SerialPortStopBit { One }
    public enum SerialPortParity { None }

    public class ResponseReceivedEventArgs : EventArgs
    {
        // "0" approved, "13" amount refused, "-1" service not initiated.
        public string Response { get; internal set; }
    }

    public abstract class IngenicoBase
    {
        internal string media;

        public event EventHandler<ResponseReceivedEventArgs> ResponseReceived;

        string Answer(string amount)
        {
            long value;
            string code = string.IsNullOrEmpty(media) ? "-1" : CardReader.Amount(amount, out value) ? "0" : "13";
            var h = ResponseReceived;
            if (h != null) h(this, new ResponseReceivedEventArgs { Response = code });
            return code;
        }

        // "ok" when approved, else the response code.
        public string Sale(string amount)
        {
            var code = Answer(amount);
            return code == "0" ? "ok" : code;
        }

        // The answer comes later, on another thread, through ResponseReceived.
        public void BeginSale(string amount)
        {
            ThreadPool.QueueUserWorkItem(_ => Answer(amount));
        }
    }
}

namespace Kiccc.Ing.PcPos.Serial
{
    public class SerialIngenico : IngenicoBase
    {
        public void InitiateService(string serialNo, string acceptorId, string terminalId, string comPort, int baudRate,
            int dataBits, SerialPortStopBit stopBit, SerialPortParity parity, int timeout)
        {
            media = comPort;
        }
    }
}

namespace Kiccc.Ing.PcPos.Tcp
{
    public class TcpIngenico : IngenicoBase
    {
        public void InitiateService(string serialNo, string acceptorId, string terminalId, string ip, int port, int timeout)
        {
            media = string.IsNullOrEmpty(ip) || port <= 0 ? null : ip + ":" + port;
        }
    }
}
