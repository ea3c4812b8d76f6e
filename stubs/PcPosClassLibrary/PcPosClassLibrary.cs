// Stand-in for PcPosClassLibrary, a PC-POS library for terminals on a COM port or TCP. No terminal
// is here: the port or address given is taken as open, and a sale goes out to it unanswered (no
// caller listens for the answer). Only the members the callers use are present.
using System;

namespace PcPosClassLibrary
{
    public class RecievedData
    {
        public bool HasError { get; }
        public string ErrorMessage { get; }
        public string ReferenceNumber { get; }
    }

    public class DataRecievedArgs : EventArgs
    {
        public RecievedData recievedData { get; }
    }

    public class PCPOS
    {
        string media;
        bool closed;

        public PCPOS(string comPort) { media = comPort; }
        public PCPOS(int port, string ip) { media = ip + ":" + port; }

        public string ComPort { set { media = value; } }

        public void Sale(int amount)
        {
            if (closed || string.IsNullOrEmpty(media)) throw new InvalidOperationException("The terminal connection is not open");
        }

        public void Finish() { }
        public void Close() { closed = true; }
    }
}
