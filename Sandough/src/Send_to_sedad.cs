/*
 * Starts a sale on a PcPosDll terminal through one static PcPosBusiness object shared by all
 * calls. The object is set up either with a network address and port or with a COM port. Because
 * the sale starts asynchronously, send_new returns true as soon as the sale is started, or after
 * showing an exception message, without waiting for the terminal's answer.
 */
using System;
using System.Windows.Forms;
using PcPosDll;


namespace Sandough
{
    class send_to_sedad
    {
        public static PcPosBusiness PcPos = new PcPosBusiness();
        public static bool send_new(string ip, int port, string mab, bool lantyp, int COM, string serial, string pno, int sink)
        {
            try
            {
                // Commas are removed from the amount text before it is assigned to the terminal.
                mab = mab.ToString().Replace(",", "");
                string port_na = "COM" + COM.ToString().Trim();

                if (PcPos == null)
                    PcPos = new PcPosBusiness();

                // SerialNo is cleared on the shared object before each sale, whichever link type
                // is used.
                PcPos.SerialNo = "";

                if (lantyp)
                {
                    PcPos.Ip = ip;
                    PcPos.Port = port;
                    PcPos.ConnectionType = PcPosConnectionType.Lan;
                    PcPos.Amount = mab;
                    // Both link types are given the same retry and response timeout arrays.
                    PcPos.RetryTimeOut = new int[] { 5000, 5000, 5000 };
                    PcPos.ResponseTimeout = new int[] { 180000, 5000, 5000 };
                    PcPos.AsyncSaleTransaction();
                }
                else if (!lantyp)
                {
                    PcPos.ComPortName = port_na;
                    PcPos.Amount = mab;
                    PcPos.ConnectionType = PcPosConnectionType.Serial;
                    PcPos.RetryTimeOut = new int[] { 5000, 5000, 5000 };
                    PcPos.ResponseTimeout = new int[] { 180000, 5000, 5000 };
                    PcPos.OnSaleResult += new EventHandler<PosResult>(PcPosSaleResult);
                    PcPos.AsyncSaleTransaction();
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message);
            }
            return true;
        }
        private static void PcPosPayBillResult(object sender, PosResult e)
        { 
        }
        private static void PcPosSaleResult(object sender, PosResult e)
        { 
        }
    }
}
