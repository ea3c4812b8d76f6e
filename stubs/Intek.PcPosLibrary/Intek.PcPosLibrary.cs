// Stand-in for Intek.PcPosLibrary, Parsian's PC-POS library: a TLV message builder (BTLV) and a
// transaction class (PCPOS) for terminals on TCP or RS232. No terminal is here: a set address or
// port is taken as reachable, and a transaction is answered from the amount it was sent. Only the
// members the callers use are present.
using System;
using System.Collections.Generic;
using System.Text;
using Stubs;

namespace Intek.PcPosLibrary
{
    // A TLV message: each entry is a two-letter tag, the value's length in three digits, and the value.
    public class BTLV
    {
        readonly StringBuilder text = new StringBuilder();

        public void AddEntry(string tag, string value)
        {
            value = value ?? "";
            text.Append(tag).Append(value.Length.ToString("000")).Append(value);
        }

        public override string ToString() { return text.ToString(); }

        internal static Dictionary<string, string> Parse(string tlv)
        {
            var entries = new Dictionary<string, string>();
            for (int i = 0; i + 5 <= tlv.Length;)
            {
                int length = int.Parse(tlv.Substring(i + 2, 3));
                entries[tlv.Substring(i, 2)] = tlv.Substring(i + 5, length);
                i += 5 + length;
            }
            return entries;
        }
    }

    public class PCPOS
    {
        public enum cnType { TCPIP, RS232 }

        public string Amount { get; set; }
        public string Currency { get; set; }
        public string PrCode { get; set; }
        public string R1Holder { get; set; }
        public string R2Merchant { get; set; }
        public string T1Holder { get; set; }
        public string T2Merchant { get; set; }
        public string ServiceGroup { get; set; }
        public string Settel { get; set; }
        public string Warehoff1 { get; set; }
        public string Warehoff2 { get; set; }
        public string KeyValue { get; set; }
        public string Ip { get; set; }
        public string ComPort { get; set; }
        public int Port { get; set; }
        public cnType ConnectionType { get; set; }
        public ResponseReader Response { get; } = new ResponseReader();

        public bool TestConnection()
        {
            return ConnectionType == cnType.TCPIP ? !string.IsNullOrEmpty(Ip) && Port > 0 : !string.IsNullOrEmpty(ComPort);
        }

        // The terminal's reply, a TLV message: RS response code ("00" approved, "13" amount
        // refused), AM amount, RN retrieval reference number.
        public string send_transaction()
        {
            if (!TestConnection()) throw new InvalidOperationException("No connection to the terminal");
            long value;
            bool ok = CardReader.Amount(Amount, out value);
            var reply = new BTLV();
            reply.AddEntry("RS", ok ? "00" : "13");
            reply.AddEntry("AM", ok ? value.ToString() : "0");
            reply.AddEntry("RN", ok ? CardReader.Rrn(CardReader.NextTrace()) : "");
            return reply.ToString();
        }

        public class ResponseReader
        {
            // The response code first, then the other fields: "00 AM=12000 RN=...".
            public string GetParsedResp(string resp)
            {
                var entries = BTLV.Parse(resp);
                var text = new StringBuilder(entries["RS"]);
                foreach (var e in entries)
                    if (e.Key != "RS") text.Append(' ').Append(e.Key).Append('=').Append(e.Value);
                return text.ToString();
            }
        }
    }
}
