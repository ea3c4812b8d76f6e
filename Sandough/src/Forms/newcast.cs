/*
 * Validates the name and mobile boxes, then picks the account number and stores the customer in
 * one click handler. The number query runs on this form's own connection, which is closed before
 * main.Dmax and run_sp.add_newperson run. A false result or any exception leaves the dialog open
 * for another try, and only success closes it with OK.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace Sandough.Forms
{
    /// <summary>
    /// A new customer account, made the way cast2's quick-add makes one: the number is the last
    /// account (newcast1_sp @st=1) plus 1, and newcast1ins2_sp (run_sp.add_newperson) stores it.
    /// The mobile number is optional; when given it must be 11 digits (a 10-digit number gets a
    /// leading 0).
    /// </summary>
    public partial class newcast : Form
    {
        private int block = 0;
        private string addtext = "";

        public newcast()
        {
            InitializeComponent();
        }

        private void bt_save_Click(object sender, EventArgs e)
        {
            string nam = tb_nam.Text.Trim();
            if (nam == "")
            {
                MessageBox.Show("لطفا نام را مشخص کنید");
                tb_nam.Focus();
                return;
            }
            string tel = tb_tel.Text.Trim();
            // A 10-digit number without a leading 0 gets one: 9121234567 becomes 09121234567. A
            // 10-digit number that already starts with 0 is left as is and fails the length check
            // below.
            if (tel.Length == 10 && tel.Substring(0, 1) != "0")
            {
                tel = "0" + tel;
            }
            // An empty box passes, so the mobile stays optional.
            if (tel != "" && (!mainclass.IsNumeric(tel, "", 0, 1) || tel.Length != 11))
            {
                MessageBox.Show("شماره موبایل باید عدد 11 رقمی باشد");
                tb_tel.Focus();
                tb_tel.SelectAll();
                return;
            }
            // Writes the padded number back so the box shows what is stored.
            tb_tel.Text = tel;
            SqlConnection connection = new SqlConnection(mainclass.ConString);
            try
            {
                connection.Open();
                SqlCommand command = connection.CreateCommand();
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "newcast1_sp";
                command.Parameters.AddWithValue("@st", 1);
                // newId is one more than the scalar returned with @st=1; if that scalar is not an
                // int, the cast throws into the catch.
                int newId = (int)command.ExecuteScalar() + 1;
                connection.Close();
                int moinId = Convert.ToInt32(main.Dmax("id", "moin", "ms=1"));
                // newId is passed three times, once as text; the search text is mainclass.uch(nam)
                // followed by the mobile.
                if (run_sp.add_newperson(newId, 1, moinId, newId, nam, tel, tb_adr.Text.Trim(), "", mainclass.uch(nam) + tel,
                                         DateTime.Now.Date, Convert.ToString(newId), 1, 0M, 0M, moinId, 0, "", 0, "", ""))
                {
                    MessageBox.Show("اشتراک جدید با شماره " + newId.ToString() + " ثبت شد");
                    DialogResult = DialogResult.OK;
                    Close();
                }
                else
                {
                    MessageBox.Show("شخص جديد اضافه نشد دوباره امتحان كنيد");
                }
            }
            catch (Exception ex)
            {
                addtext = "ثبت طرف حساب جديد";
                block = 1560;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "newcast1_sp,newcast1ins2_sp", ex.Message, "");
            }
            finally
            {
                connection.Close();
            }
        }

        private void bt_cancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
