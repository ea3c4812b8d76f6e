/*
 * Sends a purchase to a POS device on a COM port through the POSManager singleton. The device's
 * reason and action codes are turned into a true/false result. Init must succeed before Purchase
 * is called; if it fails, the user is told and false is returned. A completed exchange returns
 * true only for reason "00", action "01" and a 12-character RRN; every other code pair yields
 * false, and most of them show a message. A failed exchange shows the numeric error code.
 */
using System;
using System.Windows.Forms;

using Commander;
using Commander.Bean;
using TosanProtocol.Enums;

namespace Sandough
{
    class send_fanava
    {
        public static bool send(string Baudrate, int port, string mab, int type, string serial, string pno, int sink)//0 is serial   1 a tcp/ip
        {
            // Only port chooses the device, so port 4 gives "COM4".
            string COM = "COM" + port.ToString().Trim();

            string baudrate = Baudrate;
            // The baud rate string is passed through unchanged, with 60 as the last Init argument.
            bool status = POSManager.Instance.Init(COM, baudrate, 60);

            if (!status)
            {
                MessageBox.Show("ارتباط با دستگاه بر قرار نشد");

                return false;
            }

            CodePages codePage = CodePages.Codepage0;
            PrintTypes printType = PrintTypes.Manual;
            // The amount string is sent as given, with an empty second argument, code page 0 and
            // manual printing.
            ResponseBean resp = Commander.POSManager.Instance.Purchase(mab, "", codePage, printType, true);
            // Success here means the exchange with the device completed. Whether the payment was
            // approved is decided from TransactionInfo below.
            if (resp.Success == true)
            {
                bool pr_status = false;
                // Approval needs all three conditions. For example, reason "00" and action "00"
                // with a 12-character RRN fails this test and the next one. "00" then parses to 0
                // in the hex checks, so it ends at the generic message.
                if (resp.TransactionInfo.ReasonCode == "00" && resp.TransactionInfo.ActionCode == "01" && resp.TransactionInfo.RRN.Length == 12)
                {
                    pr_status = true;

                }

                else if (resp.TransactionInfo.ReasonCode == "00" && resp.TransactionInfo.ActionCode == "00" && resp.TransactionInfo.RRN.Length != 12)
                {
                    MessageBox.Show("عدم ارتباط با مرکز");
                   


                }

                else if (resp.TransactionInfo.ReasonCode == "03" && resp.TransactionInfo.ActionCode == "00")
                {

                    MessageBox.Show("تراکنش قبل از کشیدن کارت لغو گردید");

                }
                else if (resp.TransactionInfo.ReasonCode == "01" && resp.TransactionInfo.ActionCode == "00")
                {

                    MessageBox.Show("تراکنش بعداز کشیدن کارت لغو گردید");

                }

                else if (ParseHexString(resp.TransactionInfo.ReasonCode) == 227 && resp.TransactionInfo.ActionCode == "04")
                {

                    MessageBox.Show(" ارسال تراکنش تکراری ");


                }

                else if (ParseHexString(resp.TransactionInfo.ReasonCode) == 0xCB && resp.TransactionInfo.ActionCode == "04")
                {
                    MessageBox.Show(" تاریخ انقضای کارت سپری شده است ");
                }
                else if (ParseHexString(resp.TransactionInfo.ReasonCode) == 0xE2 && resp.TransactionInfo.ActionCode == "04")
                {
                    MessageBox.Show(" خطای امنیتی");
                }
                else if (ParseHexString(resp.TransactionInfo.ReasonCode) == 0xEA && resp.TransactionInfo.ActionCode == "04")
                {
                    MessageBox.Show(" کارت غیرفعال شده است");
                }
                else if (ParseHexString(resp.TransactionInfo.ReasonCode) == 0xE7 && resp.TransactionInfo.ActionCode == "04")
                {
                    MessageBox.Show(" تعداد دفعات ورود رمز غلط بیش از حد مجاز است");
                }
                else if (ParseHexString(resp.TransactionInfo.ReasonCode) == 0xB6 && resp.TransactionInfo.ActionCode == "04")
                {
                    MessageBox.Show(" مبلغ تراکنش اصلاحیه نادرست است");
                }
                else if (ParseHexString(resp.TransactionInfo.ReasonCode) == 0xE0 && resp.TransactionInfo.ActionCode == "07")
                {
                    MessageBox.Show(" عدم دریافت پاسخ در زمان مناسب (Time Out)");
                }
                else if (ParseHexString(resp.TransactionInfo.ReasonCode) == 0xD0 && resp.TransactionInfo.ActionCode == "04")
                {
                    MessageBox.Show(" مبلغ تراکنش بیش از حد مجاز می باشد");
                }
                else if (ParseHexString(resp.TransactionInfo.ReasonCode) == 0xCA && resp.TransactionInfo.ActionCode == "04")
                {
                    MessageBox.Show(" موجودی کافی نمی باشد");
                }
                else if (ParseHexString(resp.TransactionInfo.ReasonCode) == 0x65 && resp.TransactionInfo.ActionCode == "04")
                {
                    MessageBox.Show("رمز کارت نامعتبر است");
                }
                else if (ParseHexString(resp.TransactionInfo.ReasonCode) == 0xD0 && resp.TransactionInfo.ActionCode == "04")
                {
                    MessageBox.Show("مبلغ تراکنش بیش از حد مجاز است");
                }
                else
                {
                    MessageBox.Show("خطای نامشخص");
                }
                // pr_status stays false in every branch except the first.
                return pr_status;


            }
            else
            {
                MessageBox.Show("Error Code =" + resp.ErrorCode.ToString());
            
                return false;
            }
        }
        /// <summary>
        /// Removes every "x" and parses the rest as hexadecimal. Text that does not parse, such as
        /// "1G", gives 0.
        /// </summary>
        private static decimal ParseHexString(string hexNumber)
        {
            hexNumber = hexNumber.Replace("x", string.Empty);

            long result = 0;
            long.TryParse(hexNumber, System.Globalization.NumberStyles.HexNumber, null, out result);
            // The long is widened to decimal, so it compares directly with the integer literals
            // above.
            return result;
        }

    }
}
