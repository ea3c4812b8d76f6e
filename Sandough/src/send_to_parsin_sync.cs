/*
 * Sends a payment amount to a card terminal through the PC POS library. First chk_pos tests the
 * link with its own PCPOS instance, then a second instance is filled with the amount and fixed
 * transaction fields and sends the transaction. A baudrate of 0 selects TCP/IP with ip and
 * tcp_port, and any other value selects RS232 on com. Returns true only when the parsed response
 * begins with a code equal to zero.
 */
using System;

namespace Sandough
{
    public class send_to_parsin_sync
    {
        public static bool send(decimal mab, string com,int baudrate, string ip,int idcast,int tcp_port )
        {
            Intek.PcPosLibrary.PCPOS PCPOS = new Intek.PcPosLibrary.PCPOS();
            bool st = true;
            // If the test connection fails, a message is shown and the method returns false before
            // any transaction fields are set.
            bool chk = chk_pos(com, ip, baudrate, tcp_port);
            if (!chk)
            {
                System.Windows.Forms.MessageBox.Show("دستگاه اماده نیست");
                return false;
            }
            // The amount is sent as mab.ToString() in the current culture.
            PCPOS.Amount = mab.ToString();
            if (chk)
            {
                PCPOS.Currency = "364";
                PCPOS.PrCode = "000000";        //default is 000000
                PCPOS.R1Holder = "";            //Holder Desc
                PCPOS.R2Merchant = "";          //Merchant Desc
                PCPOS.T1Holder = "";            //Transaction Desc
                PCPOS.T2Merchant = "";          //Transaction Bank Desc
                PCPOS.ServiceGroup = "";        //Payment Group Desc
                PCPOS.Settel = "";
                PCPOS.Warehoff1 = "YOUR_WAREHOFF1_ID";
                PCPOS.Warehoff2 = "660";
                PCPOS.KeyValue = "";
            }

        
            // Uses the same connection choice as chpriceupdate's sibling chpriceins_sp? No: the
            // same rule as chpriceupdate_sp? — the same rule as chk_pos, so the transaction goes
            // to the device that was just tested.
            if (baudrate == 0)
            {
                PCPOS.ConnectionType = Intek.PcPosLibrary.PCPOS.cnType.TCPIP;
                PCPOS.Ip = ip;
                PCPOS.Port = tcp_port;
            }
            else
            {
                PCPOS.ConnectionType = Intek.PcPosLibrary.PCPOS.cnType.RS232;
                PCPOS.ComPort = com;
            }

          
                
                try
                {
                    // The first two characters of the parsed response are read as a number, and
                    // anything but 0 gives false. A shorter or non-numeric response throws, the
                    // message is shown, and the method returns false.
                    string resp = PCPOS.send_transaction();
                    var pasedres = PCPOS.Response.GetParsedResp(resp);
                    if (Convert.ToDecimal(pasedres.Substring(0, 2).Trim()) != 0)
                        st = false;
                }

                catch (Exception ex)
                {
                    st = false;

                    System.Windows.Forms.MessageBox.Show(ex.Message);
                }
            
            return st;
        }

        /// <summary>
        /// Returns the result of TestConnection on a fresh PCPOS instance, configured for TCP/IP or
        /// RS232 by the same baudrate rule.
        /// </summary>
        private static bool chk_pos(string com,string ip,int baudrate,int tcp_port)
        {
            bool st = true;

            Intek.PcPosLibrary.PCPOS PCPOS = new Intek.PcPosLibrary.PCPOS();


            if (baudrate == 0)
            {
                PCPOS.ConnectionType = Intek.PcPosLibrary.PCPOS.cnType.TCPIP;
                PCPOS.Ip = ip;
                PCPOS.Port = tcp_port;
            }
            else
            {
                PCPOS.ConnectionType = Intek.PcPosLibrary.PCPOS.cnType.RS232;
                PCPOS.ComPort = com;
            }
            if (PCPOS.TestConnection())
            {
                st = true;
            }
            else
            {
                st = false;
            }
            return st;

        }
    }
}
