// Stand-in for VPCPOS, the PC-POS DLL of Mabna Card and Sepehr (Bank Saderat) terminals on TCP
// or a serial port. It offers both API generations its callers use. No terminal is here: the link
// set in the last clsCommunication is taken as open, and a message is answered from the amount
// of its request. Only the members the callers use are present.
using Stubs;

namespace VPCPOS
{
    public enum Connection { ctSerial, ctTcpIp }

    // The link type: set as a Connection (older callers) or as an int cast from clsCommunication.ConnTypes.
    public struct ConnectionKind
    {
        readonly int value;
        ConnectionKind(int value) { this.value = value; }
        public static implicit operator ConnectionKind(Connection c) { return new ConnectionKind((int)c); }
        public static implicit operator ConnectionKind(int value) { return new ConnectionKind(value); }
        internal bool Tcp { get { return value == (int)Connection.ctTcpIp; } }
    }

    public class clsCommunication
    {
        public enum ConnTypes { SERIAL, TCPIP }

        // The DLL drives one link: the one set up last.
        internal static clsCommunication Current;

        public clsCommunication() { Current = this; }

        public ConnectionKind ConnType { get; set; }
        public int PortNumber { get; set; }
        public int BaundRate { get; set; }
        public string IPAddress { get; set; }
        public int IPPort { get; set; }
        public int TimeOut { get; set; }

        internal bool Ready { get { return ConnType.Tcp ? !string.IsNullOrEmpty(IPAddress) && IPPort > 0 : PortNumber > 0; } }
    }

    public class clsResults
    {
        public enum Code { NOERROR, CANCELED, STATENOTOK, INVALIDCARDPASSWORD, UNAJUSTPIN, SWITCHERROR }
    }

    public class clsrequests
    {
        public clsMessage.MsgType msgTyp { get; set; }
        public int bankId { get; set; }
        public bool POSSerialEnable { get; set; }
        public string POSSerialData { get; set; }
        public string terminalID { get; set; }
        public string amount { get; set; }
        public string printStr { get; set; }
        public string billID { get; set; }
        public string paymentID { get; set; }
        public string spServiceID { get; set; }
        public bool MultiAccEnable { get; set; }
        public string MultiAccData { get; set; }
        public bool MultiAccTableVer { get; set; }
        public string MultiAccTableVerData { get; set; }
    }

    public class clsMessage
    {
        public enum MsgType { TRANSACTION, DEBIT }
        public enum ExeType { SYNCRONOUS }

        public class request_s : clsrequests { }

        clsrequests pending;
        bool answered;

        public request_s request { set { pending = value; } }
        public clsrequests crequest { set { pending = value; } }
        public int CancelTimeout { get; set; }

        // Returns a clsResults.Code: NOERROR when the link is set and the amount is taken, STATENOTOK
        // with no link, SWITCHERROR when the amount is refused.
        public int SendMessage(int exeType)
        {
            long value;
            var link = clsCommunication.Current;
            var code = link == null || !link.Ready ? clsResults.Code.STATENOTOK
                : pending == null || !CardReader.Amount(pending.amount, out value) ? clsResults.Code.SWITCHERROR
                : clsResults.Code.NOERROR;
            answered = code == clsResults.Code.NOERROR;
            return (int)code;
        }

        // 0 when the terminal's answer to the last message is in, -1 when nothing was answered.
        public int ReceiveMessage(int exeType)
        {
            return answered ? 0 : -1;
        }
    }
}
