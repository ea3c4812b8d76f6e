// Stand-in for POS_PC_v3 and the older POS_PC, Behpardakht Mellat's PC-POS SDK for terminals on
// TCP/IP or a serial port. No terminal is here: a set address or port is taken as open, and a
// payment is answered from its amount through the returned code. Only the members the callers use
// are present.
using Stubs;

namespace POS_PC_v3.Transaction
{
    public class Connection
    {
        public string CommunicationType { get; set; }
        public short POS_PORTtcp { get; set; }
        public string POS_IP { get; set; }
        public int POSPC_TCPCOMMU_SocketRecTimeout { get; set; }
        public string PC_PORT_Name { get; set; }
        public int PC_PORT_BaudRate { get; set; }
        public int PC_PORT_ReadTimeout { get; set; }

        internal bool Ready
        {
            get
            {
                return CommunicationType == "TCP/IP" ? !string.IsNullOrEmpty(POS_IP) && POS_PORTtcp > 0
                    : CommunicationType == "SERIAL" && !string.IsNullOrEmpty(PC_PORT_Name) && PC_PORT_BaudRate > 0;
            }
        }
    }

    public class Transaction
    {
        readonly Connection connection;

        public Transaction(Connection connection) { this.connection = connection; }

        // ReturnCode 100 approved, 101 no connection set, 102 amount refused.
        public global::POS_PC_v3.Result.Result Debits_Goods_And_Service(string count, string amount, string field1, string field2, string field3)
        {
            long value;
            var r = new global::POS_PC_v3.Result.Result();
            r.ReturnCode = !connection.Ready ? 101 : CardReader.Amount(amount, out value) ? 100 : 102;
            return r;
        }
    }
}

namespace POS_PC_v3.Result
{
    public class Result
    {
        public int ReturnCode { get; internal set; }
    }
}

namespace POS_PC
{
    public static class Globals
    {
        public static string POSPC_CommunicationType { get; set; }
        public static string POSPC_TCPCOMMU_SocketPortNumebr { get; set; }
    }

    public class Transaction
    {
        public enum return_codes { Sucess, InvalidParameters }

        public string PC_PORT_Name { get; set; }
        public int PC_PORT_BaudRate { get; set; }
        public int PC_PORT_ReadTimeout { get; set; }

        public return_codes Payment(string amount, string field1, string field2)
        {
            int port;
            long value;
            bool link = Globals.POSPC_CommunicationType == "serial"
                ? !string.IsNullOrEmpty(PC_PORT_Name) && PC_PORT_BaudRate > 0
                : int.TryParse(Globals.POSPC_TCPCOMMU_SocketPortNumebr, out port) && port > 0;
            return link && CardReader.Amount(amount, out value) ? return_codes.Sucess : return_codes.InvalidParameters;
        }
    }
}
