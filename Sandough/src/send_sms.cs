/*
 * Sends one SMS for the given idcast. The stored procedure send_sms_sp returns the message text,
 * the recipient number and the modem's COM port as three result sets. The number is checked, and
 * then a GSM SMS component sends the text through the modem on that port. Each failure path shows
 * a message box and returns false. Success shows a confirmation and returns true.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Windows.Forms;

namespace Sandough
{
    class send_sms
    {
        #region send
        static public bool send(int idcast)
        {
            bool res = true;
            SqlConnection scon = new SqlConnection(mainclass.ConString);
            SqlCommand sc = new SqlCommand();
            DataSet ds = new DataSet();
            SqlDataAdapter da;
            try
            {
                sc.Connection = scon;
                scon.Open();
                sc.CommandType = CommandType.StoredProcedure;
                sc.CommandText = "send_sms_sp";
                // CommandTimeout is in seconds.
                sc.CommandTimeout = 150000;
                sc.Parameters.AddWithValue("@st", 1);
                sc.Parameters.AddWithValue("@idcast", idcast);
                da = new SqlDataAdapter(sc);
                da.Fill(ds);
            }
            catch (SqlException ex)
            {
                MessageBox.Show(ex.Message, "saba");
                return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "saba");
                return false;
            }
            finally { scon.Close(); }
            // A separate try block, so the database connection is already closed before the modem
            // is used. Missing tables or rows throw IndexOutOfRangeException, which is shown and
            // gives false.
            try
            {
                string matn = ds.Tables[0].Rows[0]["matn"].ToString();
                // The number is the first column of the first row of the second result set.
                string mobail = ds.Tables[1].Rows[0][0].ToString();
                if (!IsValidMobileNumber(mobail))
                {
                    MessageBox.Show("شماره موبایل وارد شده معتبر نیست", "حسابداری صبا", MessageBoxButtons.OK
                        , MessageBoxIcon.Information, MessageBoxDefaultButton.Button1
                        , MessageBoxOptions.RightAlign);
                    return false;
                }
                // A blank port stops the send before the SMS component is created.
                if (ds.Tables[2].Rows[0]["com"].ToString().Trim() == "")
                {
                    MessageBox.Show("پورتی که دستگاه مودم به آن متصل شده است را مشخص نمایید", "حسابداری صبا", MessageBoxButtons.OK
                          , MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1
                          , MessageBoxOptions.RightAlign);
                    return false;
                }
                string com = ds.Tables[2].Rows[0]["com"].ToString().Trim();
                lcgsmSMS.GSMSMS SMS = new lcgsmSMS.GSMSMSClass();
                string LicenceCode = "YOUR_LICENCE_CODE";
                string OwnerName = "YOUR_OWNER_NAME";
                string CompanyName = "YOUR_COMPANY_NAME";
                // The license, port and character encoding are all set on the component before
                // SendMessage is called.
                SMS.License(LicenceCode, OwnerName, CompanyName);
                SMS.COMPort = com;
                SMS.CharEncoding = 16;
                bool oPrivate = false;
                bool oFlash = false;

                SMS.SendMessage(matn, mobail, oPrivate, oFlash);
                // ErrorNo 0 is treated as success. The COM port is closed in both branches, and
                // ErrorDescription is read before the port is closed.
                if (SMS.ErrorNo == 0)
                {
                    SMS.CloseCOMPort();
                    MessageBox.Show("پیام با موفقیت ارسال شد", "حسابداری صبا", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign);
                    res = true;
                }
                else
                {
                    string desc = SMS.ErrorDescription;
                    SMS.CloseCOMPort();
                    MessageBox.Show(desc, "حسابداری صبا", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign);
                    res = false;
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "saba");
                res = false;
            }

            return res;
        }
        #endregion
        #region IsValidMobileNumber
        /// <summary>
        /// Accepts 11 characters starting with "09", or 13 characters starting with "+". The
        /// remaining characters are not checked for digits. A null argument throws at Trim.
        /// </summary>
        public static bool IsValidMobileNumber(string MobileNumber)
        {
            MobileNumber = MobileNumber.Trim();
            if (MobileNumber.Length == 11)
            {
                if (MobileNumber.StartsWith("09"))
                    return true;
            }
            else if (MobileNumber.Length == 13)
            {
                if (MobileNumber.StartsWith("+"))
                    return true;
            }
            else
            {
                return false;
            }
            return false;
        }
        #endregion


    }
}
