/*
 * Loads per-user summary rows from the stored procedure sum_bank_sp into a grid and prints them
 * through a Stimulsoft template. The Load handler first fills the user combo with mode 2 of the
 * procedure, then sets flag_load, so later selection changes reload the grid with mode 1 for the
 * chosen user id. The print button reads the grid's current table and fills named text boxes in
 * report_sum_bank.mrt with titles, the date and the user name. It then shows a preview when Shift
 * was pressed on the button beforehand, and otherwise sends the report straight to the printer.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using Microsoft.Win32;
using Stimulsoft.Report;




namespace Sandough
{
    public partial class report_bank : Form
    {
        /// <summary>
        /// Set by PreviewKeyDown on the print button when Shift is held; the next print click uses
        /// it to open a preview instead of printing, then clears it.
        /// </summary>
        private bool shiftState = false;
        /// <summary>
        /// Stays 0 until the Load handler has bound the user list; while 0, refresh_grig returns at
        /// once, so selection changes raised during binding run no query.
        /// </summary>
        private int flag_load = 0;
   
        public report_bank()
        {
            InitializeComponent();
        }
        private void refresh_grig()
        {
            if (flag_load == 0) { return; }
            SqlConnection con = new SqlConnection(mainclass.ConString);
            SqlCommand cmd = new SqlCommand();
            DataSet ds = new DataSet();

            // No selection, as right after refresh_cmb_user sets the index to -1, means there is
            // no user id to query.
            if (cb_user.SelectedIndex == -1) { return; }
            // SelectedValue comes from the id column set as ValueMember, so a value such as "7"
            // becomes 7.
            int iduser = Convert.ToInt32(cb_user.SelectedValue.ToString());
            cmd.Connection = con;
            try
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandTimeout = 15000;
                cmd.CommandText = "sum_bank_sp";
                cmd.Parameters.AddWithValue("@st", 1);
                cmd.Parameters.AddWithValue("@iduser", iduser);

                SqlDataAdapter da = new SqlDataAdapter(cmd);
                // Fill opens and closes the connection itself, which is why Open is never called.
                da.Fill(ds);

                dg_sum_bank.DataSource = ds.Tables[0];

            }
            catch (SqlException ex)
            {
                MessageBox.Show(ex.Message); return;
            }
            catch (Exception ex1)
            {
                MessageBox.Show(ex1.Message); return;
            }
        }
        private void refresh_cmb_user()
        {
            SqlConnection con = new SqlConnection(mainclass.ConString);
            SqlCommand cmd = new SqlCommand();
            DataSet ds = new DataSet();

            cmd.Connection = con;
            try
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandTimeout = 15000;
                cmd.CommandText = "sum_bank_sp";
                cmd.Parameters.AddWithValue("@st", 2);
               

                SqlDataAdapter da = new SqlDataAdapter(cmd);
                da.Fill(ds);

                cb_user.DataSource = ds.Tables[0];
                cb_user.DisplayMember = "nam";
                cb_user.ValueMember = "id";


            }
            catch (SqlException ex)
            {
                MessageBox.Show(ex.Message); return;
            }
            catch (Exception ex1)
            {
                MessageBox.Show(ex1.Message); return;
            }
            // Leaves no user chosen, so the grid stays empty until one is picked; this line is
            // skipped when loading fails.
            cb_user.SelectedIndex = -1;
        }
        private void uiButton1_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void uiButton2_Click(object sender, EventArgs e)
        {
            DataTable dm = mainclass.Get_title();

            string title1 = "";
            string title2 = "";
            // With no title rows, both header texts stay empty.
            if (dm.Rows.Count > 0)
            {
                title1 = dm.Rows[0]["title1"].ToString();
                title2 = dm.Rows[0]["title2"].ToString();
            }

            try
            {

                DataTable tb_report = (DataTable)dg_sum_bank.DataSource;
                if (!objstimal.isReportExists("report_sum_bank.mrt"))
                {
                    MessageBox.Show("در مسیر موجود نیست report_sum_bank.mrt فایل" + "\n!!!!توقف عملیات چاپ", "نرم افزار حسابداري صبا",
                                       MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign);
                    return;
                }

                // The template folder comes from the pathsandogh value under HKLM\software\cyvelin.
                String path = Registry.LocalMachine.OpenSubKey("software").OpenSubKey("cyvelin").GetValue("pathsandogh", "null").ToString();
                String pathR = path + "\\report_sum_bank.mrt";

                Stimulsoft.Report.StiReport rpt = new Stimulsoft.Report.StiReport();
                rpt.Load(pathR);

                // Only template components named txt_title1, txt_title2, txt_dat or txt_user are
                // changed; all others keep their template text.
                foreach (Stimulsoft.Report.Components.StiComponent stim in rpt.GetComponents())
                {
                    if (stim.Name == "txt_title1") ((Stimulsoft.Report.Components.StiSimpleText)(Stimulsoft.Report.Components.StiText)stim).Text = title1;
                    if (stim.Name == "txt_title2") ((Stimulsoft.Report.Components.StiSimpleText)(Stimulsoft.Report.Components.StiText)stim).Text = title2;
                    if (stim.Name == "txt_dat") ((Stimulsoft.Report.Components.StiSimpleText)(Stimulsoft.Report.Components.StiText)stim).Text = mainclass.ShamsiDateNow();
                    if (stim.Name == "txt_user") ((Stimulsoft.Report.Components.StiSimpleText)(Stimulsoft.Report.Components.StiText)stim).Text = cb_user.Text;
                }

                // The grid's bound table becomes the report's data before it is shown or printed.
                rpt.RegData(tb_report);
                if (shiftState)
                {
                    shiftState = false;
                    rpt.Show();

                }
                else
                    rpt.Print();

            }


            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "نرم افزار حسابداري صبا",
                                        MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign);
                // Besides the message box, the error is logged with the form name and this
                // handler's label.
                run_sp.set_exception_log(this.Name, "no_sp,bt_print_Click()", ex.Message, "");

            }           

        }

        private void uiButton2_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)

        {
            if (e.Shift)
                shiftState = true;
        }

        private void report_bank_Load(object sender, EventArgs e)
        {

            // The list is bound before flag_load is set, so binding it cannot start a grid query.
            refresh_cmb_user();
            flag_load = 1;
            s.frm_load(this);

        }

        private void cb_user_SelectedIndexChanged(object sender, EventArgs e)
        {            

        }

        private void cb_user_SelectedValueChanged(object sender, EventArgs e)
        {
            refresh_grig();
        }




    }
}
