/*
 * Runs one purchase on a PcPosFactory terminal over LAN or a COM port, and reports whether the
 * device answered with response code 0. send fills the static factory and option fields.
 * PurchaseInitialization and TransactionMediaInitialization then attach the chosen medium and
 * initialise the factory, and only after that is PcStarterPurchase called. The factory's result
 * event and the async path both lead to PurchaseResultReceived, which shows a message on failure.
 * Because all state is static, the next call replaces the previous call's settings and factory.
 */
using SSP1126.PcPos.Infrastructure;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SSP1126.PcPos.BaseClasses;
using System.IO.Ports;
using System.Data.SqlClient;

namespace Sandough
{
    class send_saman_new_ssp1126
    {
        /// <summary>
        /// Created anew by every send call and disposed near the end of it.
        /// </summary>
        static SSP1126.PcPos.BaseClasses.PcPosFactory _PcPosFactory;
        static MediaType _mediaType;
        static AccountType _accountType;

        static ResponseLanguage _responseLanguage;
        static AsyncType _asyncType;
        static ReportAction _reportAction;
        static ReportFilterType _reportFilterType;
        public static Dictionary<string, string> PrintList;
        /// <summary>
        /// Set to Purchase by PurchaseInitialization, and overwritten from the factory whenever a
        /// result event arrives.
        /// </summary>
        public static TransactionType _tracsactionType;




        /// <summary>
        /// baudrate only chooses the medium: "0" means LAN at ip, and any other value means the COM
        /// port numbered comno. sink 0 means synchronous, and any other value means asynchronous.
        /// </summary>
        public static bool send(string mt, int comno, string ip, decimal mab, string baudrate, string serial, string pno, int sink, string castomer_nam)
        {

            _PcPosFactory = new PcPosFactory();
            // The handler is attached before any transaction, so results raised by the factory
            // reach _PosClient_PosResultReceived.
            _PcPosFactory.PosResultReceived += new SSPPosResultReceivedDelegate(_PosClient_PosResultReceived);
            _mediaType = MediaType.Lan;
            if (baudrate == "0")
            {
                _mediaType = MediaType.Lan;
            }
            else
            {
                _mediaType = MediaType.Com;
            }
        
            _asyncType = AsyncType.Sync;
            if (sink == 0)
            {
                _asyncType = AsyncType.Sync;
            }
            else
            {
                _asyncType = AsyncType.Async;
            }
            _responseLanguage = ResponseLanguage.Farsi;
            _accountType = AccountType.PurchaseOnPriority;
            _reportFilterType = ReportFilterType.LastTransaction;
            _reportAction = ReportAction.GetReport;

            string COM = "COM" + comno.ToString().Trim();
            bool pr_status = false;

            // PurchaseInitialization returns true when the medium could not be set up. So true
            // here means failure, and the method returns false without starting a purchase.
            if (PurchaseInitialization(COM, ip))
            {
                pr_status= false;
                return pr_status;
            }

            // Initialization already ran inside the set-up helpers. It is called again here with
            // the same language, 0 and async mode.
            _PcPosFactory.Initialization(_responseLanguage, 0, _asyncType);

            List<string> P = new List<string>();
            PosResult posResult=new PosResult();

            if (_accountType == AccountType.PurchaseOnPriority)
            {
                try
                {
                    // The decimal amount is sent as text, and the customer name fills both of the
                    // last two arguments.
                    posResult = _PcPosFactory.PcStarterPurchase(mab.ToString(), string.Empty, castomer_nam,castomer_nam);
                    // A response code of "00" converts to 0 and counts as success. A non-numeric
                    // code throws and is caught below, which leaves pr_status false.
                    if (Convert.ToInt32(posResult.ResponseCode) == 0)
                    {
                        pr_status = true;
                    }
                    else
                    {
                        pr_status = false;
                    }
                }
                catch (Exception ex)
                {
                    // An exception here leaves posResult as the empty PosResult created above, and
                    // pr_status false.
                    MessageBox.Show(ex.Message);
                }

            }

            try
            {
                // In async mode the result is also passed to PurchaseResultReceived directly, so a
                // failure message is shown, and its code is checked again.
                if (_asyncType == AsyncType.Async && posResult != null)
                {
                    PurchaseResultReceived(posResult);
                    if (Convert.ToInt32(posResult.ResponseCode) == 0)
                    {
                        pr_status = true;
                    }
                    else
                    {
                        pr_status = false;
                    }

                }
                // Dispose is reached only if nothing above it in this try block threw.
                _PcPosFactory.Dispose();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            return pr_status;

        }
        /// <summary>
        /// Attaches the COM or LAN medium to the factory and initialises it. It returns true when
        /// the medium is missing, which happens when the COM name is not among the machine's serial
        /// ports or ip is null or empty. It returns false once the factory is set up.
        /// </summary>
        static bool TransactionMediaInitialization(string com, string ip)
        {
            if (_mediaType == MediaType.Com)
            {
                SerialPort comPort = null;
                string[] portNames = System.IO.Ports.SerialPort.GetPortNames();
                if (portNames.Any(p => p == com))
                {
                    // The SerialPort is built only to read its name back; constructing it does not
                    // open the port.
                    comPort = new SerialPort(com);
                }

                if (comPort == null)
                {
                    return true;
                }

                _PcPosFactory.SetCom(comPort.PortName);
            }

            if (_mediaType == MediaType.Lan)
            {
                if (string.IsNullOrEmpty(ip))
                {
                    return true;
                }

                _PcPosFactory.SetLan(ip);
            }

            _PcPosFactory.Initialization(_responseLanguage, 0, _asyncType);
            return false;
        }
        #region events 
        /// <summary>
        /// Reads the transaction type from the factory and acts only on Purchase. Every other
        /// listed type returns without doing anything.
        /// </summary>
        private static void _PosClient_PosResultReceived(PosResult posResult)
        {
            _tracsactionType = _PcPosFactory.GetTransactionType();
            if (_tracsactionType == TransactionType.Purchase)
            {
                PurchaseResultReceived(posResult);
                return;
            }

            if (_tracsactionType == TransactionType.BalanceInquiry)
            {
                return;
            }

            if (_tracsactionType == TransactionType.GetReport)
            {
                return;
            }

            if (_tracsactionType == TransactionType.SetMid)
            {
                return;
            }

            if (_tracsactionType == TransactionType.SetPid)
            {
                return;
            }

            if (_tracsactionType == TransactionType.PcStarterPurchase)
            {
                return;
            }

            if (_tracsactionType == TransactionType.DownloadKeys)
            {
                return;
            }

            if (_tracsactionType == TransactionType.GetCardStatus)
            {
                return;
            }

            if (_tracsactionType == TransactionType.GetPublicKey)
            {
                return;
            }

            if (_tracsactionType == TransactionType.StartPurchaseWithCard)
            {
                return;
            }

            if (_tracsactionType == TransactionType.PurchaseWithCardResult)
            {
                return;
            }

            if (_tracsactionType == TransactionType.SendPurchaseToSwitch)
            {
                return;
            }
        }
        #endregion

        #region user and device interaction

        /// <summary>
        /// Marks the transaction as a purchase before setting up the medium. Like
        /// TransactionMediaInitialization, it returns true on failure.
        /// </summary>
        static bool PurchaseInitialization(string com, string ip)
        {
            _tracsactionType = TransactionType.Purchase;

            if (TransactionMediaInitialization(com, ip))
            {
                return true;
            }
            _PcPosFactory.Initialization(_responseLanguage, 0, _asyncType);

            return false;
        }
        /// <summary>
        /// A null result is ignored, and response code "00" returns without a message. Any other
        /// code shows a right-aligned failure message built from ResponseDescription.
        /// </summary>
        private static void PurchaseResultReceived(PosResult posResult)
        {
            if (posResult == null)
            {
                return;
            }
            string s = "";
            // This is an exact string match, while send converts the code to an integer. So "0"
            // counts as success in send but shows a failure message here.
            if (posResult.ResponseCode == "00" )
            {
                s = string.Format("عملیات موفق با شماره پیگیری: \"{0}\"", posResult.TraceNumber);
                return ;

            }
            else
            {
                s += "   :    شکست عملیات--" + posResult.ResponseDescription.ToString();

                System.Windows.Forms.MessageBox.Show(s, "صبا", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.MessageBoxOptions.RightAlign);
            }
        }
        #endregion
    }
}
