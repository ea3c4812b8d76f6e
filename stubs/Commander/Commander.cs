// Stand-in for Commander, Fanava's terminal SDK speaking the Tosan protocol over a COM port. No
// terminal is here: Init with a port and a baud rate succeeds, and a purchase is answered from its
// amount through the returned ResponseBean. Only the members the callers use are present.
using Commander.Bean;
using Commander.Model;
using Stubs;
using TosanProtocol.Enums;

namespace TosanProtocol.Enums
{
    public enum CodePages { Codepage0 }
    public enum PrintTypes { Manual }
}

namespace Commander.Model
{
    public class TransactionInfo
    {
        // "00"/"01" with a 12-digit RRN: approved. "B6"/"04" (hex reason code): amount refused.
        public string ReasonCode { get; internal set; }
        public string ActionCode { get; internal set; }
        public string RRN { get; internal set; }
    }
}

namespace Commander.Bean
{
    public class ResponseBean
    {
        // Success: the terminal answered. ErrorCode 1: Init did not succeed.
        public bool Success { get; internal set; }
        public int ErrorCode { get; internal set; }
        public TransactionInfo TransactionInfo { get; internal set; }
    }
}

namespace Commander
{
    public class POSManager
    {
        public static POSManager Instance { get; } = new POSManager();

        string port;

        public bool Init(string comPort, string baudrate, int timeout)
        {
            int baud;
            port = !string.IsNullOrEmpty(comPort) && int.TryParse(baudrate, out baud) && baud > 0 ? comPort : null;
            return port != null;
        }

        public ResponseBean Purchase(string amount, string payerId, CodePages codePage, PrintTypes printType, bool waitForAnswer)
        {
            long value;
            if (port == null) return new ResponseBean { Success = false, ErrorCode = 1 };
            var info = CardReader.Amount(amount, out value)
                ? new TransactionInfo { ReasonCode = "00", ActionCode = "01", RRN = CardReader.Rrn(CardReader.NextTrace()) }
                : new TransactionInfo { ReasonCode = "B6", ActionCode = "04", RRN = "" };
            return new ResponseBean { Success = true, TransactionInfo = info };
        }
    }
}
