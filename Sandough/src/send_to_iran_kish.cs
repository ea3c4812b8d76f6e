/*
 * Runs a sale on an Ingenico terminal through the Kiccc library, over a serial port or TCP, and
 * reports whether it succeeded. Both drivers are recreated on each call, and their
 * ResponseReceived handlers can turn the result to false. Service initiation must succeed before a
 * sale; otherwise the method shows the exception and returns false. sink 0 begins an asynchronous
 * sale, and sink 1 waits for the sale's reply and requires "ok".
 */
using System;
using System.Windows.Forms;
using Kiccc.Ing.PcPos;
using Kiccc.Ing.PcPos.Serial;
using Kiccc.Ing.PcPos.Tcp;
using System.Configuration;


namespace Sandough
{
    class send_to_iran_kish
    {

        static SerialIngenico _driver;
        static TcpIngenico _tcpDriver;

        public static bool send(bool rbSerial,string txtSerial,string txtAcceptor,string txtTerminal,string com,string txtIpAddress,string mab
            ,int sink)
        {
            _driver = new SerialIngenico();
            _tcpDriver = new TcpIngenico();
            bool res = true;
            // Progress marker, shown after an exception. It is 0 before the service starts and 3
            // after it starts. It becomes 4 or 5 once an asynchronous serial or TCP sale has
            // begun.
            int xx = 0;
            mab = mab.Replace(",", "");

            try
            {
                if (rbSerial)
                {
                    // "3" becomes "COM3".
                    com = "COM" + com.Trim();

                }
                else
                {
                    // In TCP mode com holds the port number as text, which is parsed later as TCP
                    // port 1100.
                    com = "1100";
                }

                string requestId = Guid.NewGuid().ToString();
                setting Setting;

                Setting = new setting();


                Setting.AcceptorId = txtAcceptor;
                Setting.SerialNo = txtSerial;
                Setting.TerminalId = txtTerminal;
                // The handlers capture the local res. A non-"0" response raised before the method
                // returns makes it return false. A response arriving after the return changes
                // nothing the caller sees.
                _driver.ResponseReceived += (s, ev) =>

                {
                    if (ev.Response != "0")
                    {
                        res = false;
                    }
                };


                _tcpDriver.ResponseReceived += (s, ev) =>
                {
                    if (ev.Response != "0")
                    {
                        res = false;
                    }
                };
                try
                {
                    if (rbSerial)
                    {
                        // Opens a serial link at 115200 baud with 8 data bits, one stop bit and no
                        // parity, and passes 5000 as the last argument.
                        _driver.InitiateService(txtSerial, txtAcceptor, txtTerminal, com,
                            115200, 8, SerialPortStopBit.One, SerialPortParity.None, 5000);
                    }
                    else if (!rbSerial)
                    {
                        _tcpDriver.InitiateService(txtSerial, txtAcceptor, txtTerminal, txtIpAddress, Int32.Parse(com), 5000);
                    }

                }
                catch (Exception e)
                {
                    MessageBox.Show(string.Format("Exception : {0}\r\nInner Exception : {1}", e.Message, e.InnerException != null ? e.InnerException.Message : string.Empty));
                    return false;
                }

                xx = 3;


                string ss = "";

                if (sink == 0)//async
                {
                    if (rbSerial)
                    {
                        xx = 4;
                        _driver.BeginSale(mab);
                    }
                    if (!rbSerial)
                    {
                        xx = 5;
                        _tcpDriver.BeginSale(mab);
                    }

                }
                if (sink == 1)//sync
                {
                    if (rbSerial)
                    {


                        ss = _driver.Sale(mab);



                    }
                    if (!rbSerial)
                    {


                        ss = _tcpDriver.Sale(mab);



                    }
                    // In sync mode the sale's return value must be exactly "ok". A response event
                    // may already have set res to false.
                    if (ss != "ok")
                    {
                        res = false;
                    }

                }


            }
            catch (Exception ex)
            {
                res = false;
                System.Windows.Forms.MessageBox.Show(ex.Message);

                System.Windows.Forms.MessageBox.Show(xx.ToString());
            }

            return res;
        }

    }
}
