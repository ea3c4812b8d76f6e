/*
 * Runs one sale on a PCPOS terminal over a serial port or TCP/IP, then finishes and closes the
 * device. Thousands separators are removed from the amount before the sale. Any exception is shown
 * to the user and reported as false. The device sits in a static field so the result handler can
 * finish and close the same instance.
 */
using System;
using System.Windows.Forms;
using PcPosClassLibrary;



namespace Sandough
{
    class send_fanap
    {
        /// <summary>
        /// Holds the terminal opened by the latest send call, and each call replaces it.
        /// </summary>
        static PcPosClassLibrary.PCPOS pos_fan;
        /// <summary>
        /// On error it shows the error text. Otherwise it shows an information message ending with
        /// the reference number, but only if that number is non-empty. In both cases it then
        /// finishes and closes the device.
        /// </summary>
        private static void pos_DataReceived(object sender, DataRecievedArgs e)
        {
            if (e.recievedData.HasError)
            {
                MessageBox.Show(e.recievedData.ErrorMessage, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                string refNo = e.recievedData.ReferenceNumber;

                if (refNo != "")
                {
                    MessageBox.Show("تراکنش باموفقیت انجام شد لطفافرم ارتباط بادستگاه را ببندید " + refNo, "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

            }
            pos_fan.Finish();
            pos_fan.Close();
        }
        public static bool send(string ip, int port, string mab, int type)//0 is serial   1 a tcp/ip
        {
            bool res = true;
            try
            {

                // "1,250,000" becomes 1250000. A non-numeric or out-of-range amount throws and is
                // caught below.
                mab = mab.Replace(",", "");
                int amount = Convert.ToInt32(mab);

                // A type other than 0 or 1 opens no device, and the method still returns true.
                if (type == 0)//serial
                {
                    string COM = "COM" + port.ToString().Trim();
                    pos_fan = new PCPOS(COM);
                    pos_fan.ComPort = COM;
                    pos_fan.Sale(amount);

                    pos_fan.Finish();
                    pos_fan.Close();


                }

                if (type == 1)//tcp/ip
                {
                    pos_fan = new PCPOS(port, ip);
                    pos_fan.Sale(amount);

                    pos_fan.Finish();
                    pos_fan.Close();

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "صبا");
                res = false;
            }
            return res;
        }

    }
}
