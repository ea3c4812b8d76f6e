/*
 * Sends a payment request to a card terminal and reads its replies, over TCP when baudrate is "0"
 * and over a serial port otherwise. Both paths build the same "@@PNA@@" request text, and replies
 * are decoded by Parse into a Response whose valid and responseCode decide the outcome. The TCP
 * path sends a start message, reads one reply, then sends the payment request and reads a second
 * reply. The serial path collects incoming text through port_DataReceived_1 into the static
 * txt_Resp, which the polling loop in send reads. State is shared through static fields, so calls
 * to send must not overlap.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO.Ports;
using System.Data;
using System.Data.SqlClient;
using System.Threading;
using System.Net.Sockets;
using System.Net;

namespace Sandough
{
     class send_pardakht_novin
    {
        private delegate void SetTextCallback(string text);
        /// <summary>
        /// InputData holds only the latest chunk read by the handler, while txt_Resp keeps every
        /// chunk appended since it was last cleared.
        /// </summary>
        static string InputData = "";
        private static SerialPort port;
        static string txt_Resp;
        /// <summary>
        /// SerialPort raises DataReceived on a secondary thread, so this appends while send sleeps
        /// in its polling loop. send clears txt_Resp before each write, so a later Parse sees only
        /// text received after that write.
        /// </summary>
        private static void port_DataReceived_1(object sender, SerialDataReceivedEventArgs e)
        {
            InputData = port.ReadExisting();
            txt_Resp += InputData;
        }
        private static void SetText(string text, string txt_Resp)
        {
            txt_Resp += text;
        }
        /// <summary>
        /// On TCP, returning true needs a valid second reply with code 0. On serial, it needs the
        /// writes to finish without an exception and the start reply not to carry code 99. mab is
        /// copied into the request behind a two-digit length prefix. ip is used only for TCP and
        /// com only for serial.
        /// </summary>
        public static bool send(string mab, string ip, string com, string baudrate, int sink)
        {

            InputData = "";
            port = null;
         
            txt_Resp = "";
            Socket socket = null;
            int IPPaymentPort = 0;
            int received;
            Char[] chars;
            Decoder decoder;

            txt_Resp = "";

            // Only the exact string "0" selects the network path. The baud rate text does not set
            // the speed, because the serial port below is opened at a fixed 115200.
            if (baudrate == "0")
            {

                try
                {

                    if (socket.Connected)
                    {
                        socket.Disconnect(true);

                        socket.Close();
                    }
                }

                catch
                {

                }

                socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                IPAddress paymentPortIP = IPAddress.Parse(ip);

                // The terminal is reached on the fixed TCP port 9053.
                IPEndPoint socketServerAddress =
                    new IPEndPoint(paymentPortIP, Int32.Parse("9053"));

                //Connecting and Handshake portion

                try
                {
                    if (socket.Connected)
                        socket.Disconnect(false);
                    socket.Connect(socketServerAddress);
                }
                catch (Exception ex)
                {
                    txt_Resp = ex.Message;
                    MessageBox.Show(txt_Resp);
                    return false;
                }

                // This branch sends one request and reads one reply, with a 60-second receive
                // timeout instead of the 20 seconds used by the two-step exchange below.
                if (IPPaymentPort == 1)
                {
                    socket.Blocking = true;
                    socket.SendTimeout = 1000;
                    socket.ReceiveTimeout = 60000;
                    String stringPaymentRequest = create_masage_eternet(mab);

                    Byte[] bytePaymentRequest = Encoding.ASCII.GetBytes(stringPaymentRequest);
                    socket.Send(bytePaymentRequest);

                    Byte[] bytePaymentResult = new byte[1024];
                    try
                    {
                        // A single Receive fills at most 1024 bytes, so only what arrived in that
                        // call is decoded. chars is sized to received so the string holds only the
                        // bytes actually read.
                        received = socket.Receive(bytePaymentResult);
                        chars = new Char[received];
                        decoder = System.Text.Encoding.UTF8.GetDecoder();
                        decoder.GetChars(bytePaymentResult, 0, received, chars, 0);
                        txt_Resp = new String(chars);
                    }
                    catch (SocketException ex)
                    {
                        MessageBox.Show(ex.Message);
                        socket.Close();
                        return false;
                    }
                }

                else if (IPPaymentPort == 0)
                {
                    socket.Blocking = true;
                    socket.SendTimeout = 5000;
                    socket.ReceiveTimeout = 20000;

                    // The start message is sent first. The payment request is built next but held
                    // back until the terminal's reply to the start message has been checked.
                    String Trasactrion_start_msg = ("@@PNA@@" + "0" + "12" + "0" + "00000" + "00" + "0" + "2" + "00" +
                       "0000" +
                   ("200".Length).ToString("00") + ("20001" + 1.ToString()));
                    byte[] msg = Encoding.ASCII.GetBytes(Trasactrion_start_msg);
                    socket.Send(msg);
                    String stringPaymentRequest1 = create_masage_eternet(mab);
                    msg = Encoding.ASCII.GetBytes(stringPaymentRequest1);

                    Byte[] bytePaymentResult = new byte[1024];
                    // Receive blocks for up to the 20000 ms ReceiveTimeout, and a SocketException
                    // raised here is not caught inside send.
                    received = socket.Receive(bytePaymentResult);

                    Char[] chars1 = new Char[received];
                    Decoder decoder1 = System.Text.Encoding.UTF8.GetDecoder();
                    decoder1.GetChars(bytePaymentResult, 0, received, chars1, 0);
                    String first_Resp = new String(chars1);

                    Response response = new Response();
                    response = Parse(first_Resp);
                    // Code 99 in the start reply, or a reply Parse cannot read, ends the exchange
                    // before the payment request is sent.
                    if (!response.valid || response.responseCode == 99)
                    {
                        if (socket.Connected)
                        {
                            socket.Disconnect(false);

                            socket.Close();
                        }
                        return false;
                    }
                    else
                    {
                        // bytePaymentResult is reused, and chars is sized to the new received
                        // count, so bytes left from the first reply beyond that count are not
                        // decoded.
                        socket.Send(msg);

                        received = socket.Receive(bytePaymentResult);

                        chars = new Char[received];
                        decoder1.GetChars(bytePaymentResult, 0, received, chars, 0);
                        txt_Resp = new String(chars);
                        response = Parse(txt_Resp);
                        // Any second reply that fails to parse or carries a code other than 0
                        // closes the socket and returns false.
                        if (!response.valid || response.responseCode != 0)
                        {
                            socket.Close();
                            return false;
                        }
                    }
                }
                if (socket.Connected)
                {
                    socket.Disconnect(false);

                    socket.Close();
                }

            }

            else if (baudrate != "0")
            {
                try
                {
                    port.Close();
                }
                catch
                {
                }
                try
                {
                    string Port_name = "COM" + com.Trim();
                    // The port name is "COM" plus the trimmed com text, so com " 3" gives "COM3".
                    // The other settings are fixed: no parity, 8 data bits and one stop bit.
                    port = new SerialPort(Port_name, 115200, Parity.None, 8, StopBits.One);
                    // txt_Resp fills only through this handler, and the polling loop below reads
                    // nothing else.
                    port.DataReceived += new SerialDataReceivedEventHandler(port_DataReceived_1);
                    if (!(port.IsOpen == true)) { port.Open(); }

                    if (IPPaymentPort == 1)
                    {
                        String txtmessage = create_masage_com(mab);

                        txt_Resp = "";
                        byte[] pa = System.Text.Encoding.ASCII.GetBytes(txtmessage);
                        port.Write(pa, 0, pa.Length);
                    }
                    else
                    {
                        // The serial start message differs from the TCP one only by "01" in place
                        // of "00" in this segment.
                        String Trasactrion_start_msg = ("@@PNA@@" + "0" + "12" + "0" + "00000" + "00" + "0" + "2" +
                        "01" +
                            "0000" +
                        ("200".Length).ToString("00") + ("20001" + 1.ToString()));
                        byte[] msg = Encoding.ASCII.GetBytes(Trasactrion_start_msg);

                        txt_Resp = "";
                        port.Write(msg, 0, msg.Length);
                        int ccc = 0;

                        Response response;
                        // Each pass sleeps 1000 ms, then parses everything received so far. The
                        // loop stops on the first valid parse or after the 11th failed pass, when
                        // ccc reaches 11, which is about 11 seconds.
                        while (true)
                        {
                            Thread.Sleep(1000);
                            response = new Response();
                            response = Parse(txt_Resp);
                            if (response.valid)
                            {
                                break;
                            }
                            ccc++;
                            if (ccc == 11)
                            {
                                break;
                            }

                        }

                        // Cleared so the start reply's text does not mix with anything received
                        // next.
                        txt_Resp = "";


                        // Only responseCode 99 returns false here. The valid flag is not tested,
                        // so the write below also follows a loop that ended at the pass limit.
                        if (response.responseCode == 99)
                        {
                            if (port.IsOpen == true)
                            {
                                port.Close();
                            }
                            
                            return false;
                        }
                        else
                        {
                            byte[] data = System.Text.Encoding.ASCII.GetBytes(create_masage_com(mab));

                            port.Write(data, 0, data.Length);
                        }

                        // The port is closed right after the write without waiting for a reply, so
                        // on this path true means the request bytes were written.
                        if (port.IsOpen == true)
                        {
                            port.Close();
                        }

                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    return false;
                }


            }
            return true;
        }
        private static Response Parse(String Resp)
        {
            int SetLen;
            int offset = 0;
            Response respons1;
            respons1 = new Response();
            try
            {
                if (Resp.Substring(0, 7) != "@@PNA@@")
                {
                    respons1.valid = false;
                    return respons1;
                }
                offset = offset + 7;
                SetLen = UInt16.Parse(Resp.Substring(offset, 2));
                offset = offset + 2;
                respons1.TerminalId = Resp.Substring(offset, SetLen);
                offset = offset + SetLen;
                SetLen = UInt16.Parse(Resp.Substring(offset, 2));
                offset = offset + 2;
                respons1.STAN = Resp.Substring(offset, SetLen);
                offset = offset + SetLen;
                SetLen = UInt16.Parse(Resp.Substring(offset, 2));
                offset = offset + 2;
                respons1.RNN = Resp.Substring(offset, SetLen);
                offset = offset + SetLen;
                SetLen = UInt16.Parse(Resp.Substring(offset, 2));
                offset = offset + 2;
                respons1.BatchNumber = Resp.Substring(offset, SetLen);
                offset = offset + SetLen;

                SetLen = UInt16.Parse(Resp.Substring(offset, 2));
                offset = offset + 2;
                // An empty response type field skips the Int32 parse and leaves that member as the
                // new Response holds it. The response code field below is handled the same way.
                if (SetLen > 0)
                {
                    respons1.responseType = Int32.Parse(Resp.Substring(offset, SetLen));
                }
                offset = offset + SetLen;
                SetLen = UInt16.Parse(Resp.Substring(offset, 2));
                offset = offset + 2;
                if (SetLen > 0)
                {
                    respons1.responseCode = Int32.Parse(Resp.Substring(offset, SetLen));
                }

                offset = offset + SetLen;
                SetLen = UInt16.Parse(Resp.Substring(offset, 2));
                offset = offset + 2;
                respons1.pan = Resp.Substring(offset, SetLen);
                offset = offset + SetLen;
                SetLen = UInt16.Parse(Resp.Substring(offset, 2));
                offset = offset + 2;
                respons1.Time = Resp.Substring(offset, SetLen);
                offset = offset + SetLen;

                // valid is set only after all eight fields are read. A string shorter than needed,
                // null input, a non-numeric length or a non-numeric type or code throws into the
                // catch, which yields valid false.
                respons1.valid = true;
            }
            catch
            {
                respons1.valid = false;
            }
            return respons1;
        }
        /// <summary>
        /// The mab length is written with ToString("00"), so mab must be under 100 characters to
        /// keep a two-digit prefix. For example, mab "250000" gives "06250000", and each empty
        /// string adds "00".
        /// </summary>
        private static String create_masage_eternet(String mab)
        {
            string message = "@@PNA@@01" + 1.ToString("0") + "".Length.ToString("00") + mab.Length.ToString("00") + mab + "".Length.ToString("00") + "".Length.ToString("00") + "02" + 0.ToString("00") + "".Length.ToString("00") + "".Length.ToString("00") + "15".Length.ToString("00") + "1501" + 1.ToString("0"); ;
            return message;
        }
        /// <summary>
        /// Builds the same text as create_masage_eternet, for the serial path.
        /// </summary>
        private static String create_masage_com(String mab)
        {
            return "@@PNA@@01" + 1.ToString("0") + "".Length.ToString("00") + mab.Length.ToString("00") + mab + "".Length.ToString("00") + "".Length.ToString("00") + "02" + 0.ToString("00") + "".Length.ToString("00") + "".Length.ToString("00") + "15".Length.ToString("00") + "1501" + 1.ToString("0");

        }
        /// <summary>
        /// Walks the same eight length-prefixed fields as Parse, labelling each value and ending it
        /// with a newline. Any read past the end stops the walk in the empty catch.
        /// </summary>
        private static void ParseResp(String txt_Resp)
        {
            try
            {
                String strResp;
                string txt = txt_Resp;
                if (txt.Substring(0, 7) != "@@PNA@@")
                {
                    strResp = "Wrong Data";
                }

                int SetLen = 0, offset = 7;
                string[] Feild = new string[8] { "Termial ID: ", "STAN: ", "RRN: ", "Batch No: ", "Response Type:",
                                            "Response Code: ",
                                            "Customer Card No:",
                                            "Transaction Date_Time: " };

                strResp = "";
                for (int loopCnt = 0; loopCnt < 8; loopCnt++)
                {
                    SetLen = UInt16.Parse(txt.Substring(offset, 2));
                    offset = offset + 2;
                    strResp = strResp + Feild[loopCnt] + txt.Substring(offset, SetLen) + '\n';
                    offset = offset + SetLen;
                }
            }
            catch
            {
            }
        }
    }
}
