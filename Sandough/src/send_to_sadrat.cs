/*
 * Sends a debit request to a card terminal through the VPCPOS library and reports success as a
 * bool. The first call creates a clsCommunication set for serial or TCP/IP and a clsMessage, then
 * sets ConnectionSetting so later calls reuse them. Each call fills a clsrequests with the amount
 * and fixed terminal, bill and payment fields, and sends it synchronously. A result other than
 * NOERROR is turned into a message box.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using VPCPOS;
namespace Sandough
{
    class send_to_sadrat
    {
        /// <summary>
        /// These static fields hold one message object and one communication setting for the whole
        /// process.
        /// </summary>
        static clsMessage transaction;  
        static clsCommunication Communication;           
        static int btnstatus=0;
        static bool ConnectionSetting;
        static IContainer components;
        public static bool send(int com, string ip, string baudrate, decimal mab)
        {
            bool res = true;            
            // Setup runs only once, because ConnectionSetting stays true afterwards. So the com,
            // ip and baudrate given on later calls do not change the link chosen on the first
            // call.
            if (!ConnectionSetting)
            {
                Communication = new clsCommunication();               
                // Any trimmed baud rate other than "0" selects serial port com; "0" selects TCP/IP
                // to ip on the fixed port 8020.
                if (baudrate.Trim() != "0")
                {
                    //from com
                    Communication.PortNumber = com; 
                    Communication.ConnType = (int)clsCommunication.ConnTypes.SERIAL;
                }
                else
                {
                    Communication.IPAddress =ip;
                    Communication.IPPort = 8020;
                    Communication.ConnType = (int)clsCommunication.ConnTypes.TCPIP;
                }

                transaction = new clsMessage();
                transaction.CancelTimeout = 100000;
                ConnectionSetting = true;

            }

            string termid = "66079635";
            // ToString uses the current culture, so a fractional amount carries that culture's
            // decimal separator.
            string amount = mab.ToString();

            clsrequests request = new clsrequests();
            request.msgTyp = (clsMessage.MsgType)clsMessage.MsgType.DEBIT;
            request.msgTyp = clsMessage.MsgType.DEBIT;
            request.bankId = 1;
            request.POSSerialEnable = false;
            request.POSSerialData = "000071203187";
            request.terminalID = termid;
            request.amount = amount;
            request.printStr = "";
            request.billID = "2380380309151";
            request.paymentID = "20108288";

            request.spServiceID = "2380380309151";
          
            request.MultiAccEnable = false;
            request.MultiAccData = "21M01000000001000123456789012345678900M0200000000100009876543210987654321";

            request.MultiAccTableVer = false;
            request.MultiAccTableVerData = "";
            // This per-call value replaces the CancelTimeout of 100000 set during setup, so every
            // request, including the first, is sent with 60.
            transaction.CancelTimeout = 60;
            transaction.crequest = request;
        
            int rep = transaction.SendMessage((int)clsMessage.ExeType.SYNCRONOUS);//Syncronouse exe type
           string err = "";
            // Only NOERROR counts as success; any other code makes the method return false after
            // showing a message.
            if (rep != (int)clsResults.Code.NOERROR)
            {
                res = false;
                // Five known codes get fixed texts. Any other code is shown through the format
                // string with its number, so a rep of 7 displays 7.
                switch (rep)
                {
                    case (int)clsResults.Code.CANCELED:
                        err = "لغو توسط کاربر";
                        break;

                    case (int)clsResults.Code.STATENOTOK:
                        err = "دستگاه پوز آماده عملیات نیست";
                        break;

                    case (int)clsResults.Code.INVALIDCARDPASSWORD:
                        err = "رمز نا معتبر";
                        break;

                    case (int)clsResults.Code.UNAJUSTPIN:
                        err = "عدم امکان انجام تراکنش در زمان جاری";
                        break;

                    case (int)clsResults.Code.SWITCHERROR:
                        err = "خطا در سوئیچ";
                        break;

                    default:
                        err = string.Format("کد خطای  {0}",rep);
                        break;
                }
               
                MessageBox.Show(err, "توجه", MessageBoxButtons.OK, MessageBoxIcon.Error);
                
            }

           

            return res;
        }

    }
}
