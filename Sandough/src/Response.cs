namespace Sandough
{
    /// <summary>
    /// A Pardakht Novin terminal's reply as send_pardakht_novin.Parse reads it. valid is false when
    /// the reply does not have the @@PNA@@ layout.
    /// </summary>
    class Response
    {
        public bool valid;
        public string TerminalId, STAN, RNN, BatchNumber, pan, Time;
        public int responseType, responseCode;
    }
}
