// Stand-in for PcPosClassLibrary, a PC-POS library for terminals on a COM port or TCP. No terminal
// is here: the port or address given is taken as open, and a sale is answered from its amount
// through the DataReceived event. Only the members the callers use are present.
using System;
using Stubs;

namespace PcPosClassLibrary
{
    public class RecievedData
    {
        public bool HasError { get; internal set; }
        public string ErrorMessage { get; internal set; }
        public string ReferenceNumber { get; internal set; }
    }

    public class DataRecievedArgs : EventArgs
    {
        public RecievedData recievedData { get; internal set; }
    }

    public class PCPOS
    {
        string media;
        bool closed;

        public PCPOS(string comPort) { media = comPort; }
        public PCPOS(int port, string ip) { media = ip + ":" + port; }

        public string ComPort { set { media = value; } }

        public event EventHandler<DataRecievedArgs> DataReceived;

        public void Sale(int amount)
        {
            if (closed || string.IsNullOrEmpty(media)) throw new InvalidOperationException("The terminal connection is not open");
            var data = amount > 0
                ? new RecievedData { ReferenceNumber = CardReader.Rrn(CardReader.NextTrace()) }
                : new RecievedData { HasError = true, ErrorMessage = "Invalid amount " + amount, ReferenceNumber = "" };
            var h = DataReceived;
            if (h != null) h(this, new DataRecievedArgs { recievedData = data });
        }

        public void Finish() { }
        public void Close() { closed = true; }
    }
}
