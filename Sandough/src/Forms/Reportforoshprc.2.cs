/*
 * Shows a date-based sales list in a grid and prints it through Stimulsoft report templates. On
 * Shown, the form checks a permission flag and calls rpti.setreport, then sets today's Shamsi
 * date. It then runs transtoreprotforoshprc for that date, followed by refresh_dgreportforoshprc
 * to fill and bind the list. Leaving the date box with a valid date repeats the same pair of
 * calls. Both methods share one SqlConnection field, and the grid stays bound to the single dt
 * table. Printing reads reportforoshprcview separately and sends the report to up to three
 * configured printers; each failure shows a numbered message through msg.ok and is logged through
 * run_sp.set_exception_log.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using System.Data.SqlClient;
using Stimulsoft.Report;
using Stimulsoft.Report.Components;


namespace Sandough.Forms
{
    public partial class Reportforoshprc : Form
    {
        /// <summary>
        /// One table is reused by every refresh: it is cleared and refilled in place rather than
        /// replaced, so the grid keeps the same data source object.
        /// </summary>
        DataTable dt = new DataTable();
        /// <summary>
        /// addtext and block carry the text and block number that each catch handler passes to
        /// msg.ok; every handler sets both before the call.
        /// </summary>
        string addtext;
        int block;
        /// <summary>
        /// This shared connection is opened at the start of each database method and closed in its
        /// finally, so it is closed between calls; calling Open while it is already open would
        /// throw.
        /// </summary>
        SqlConnection conn = new SqlConnection(mainclass.ConString);
        /// <summary>
        /// Holds the result of rpti.setreport; Shown stops when it is null.
        /// </summary>
        DataSet ds = new DataSet();
        public Reportforoshprc()
        {
            InitializeComponent();
        }
        void refresh_dgreportforoshprc()
        {
            try
            {
                // Clearing first means a failed fill leaves the list empty rather than showing
                // rows from the previous date.
                dt.Clear();
                conn.Open();
                SqlCommand cmd = conn.CreateCommand();

                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "reportforoshprc_sp";
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                // The adapter finds the connection already open and leaves it that way, so the
                // finally below is what closes it.
                da.Fill(dt);
            }
            catch (Exception ex1)
            {

                addtext = "اجرای پراسیجر ریپورت فروش پرایس اس پی";
                block = 280;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex1.Message, "");
            }
            finally
            {
                conn.Close();
            }
            try
            {
                // With AutoGenerateColumns off, only the designer columns appear, bound by
                // DataPropertyName to the nam and Expr1 result columns; any other result column is
                // not shown.
                dg_reportforoshprc.AutoGenerateColumns = false;
                dg_reportforoshprc.DataSource = dt;
            }
            catch (Exception ex2)
            {
                addtext = "رفرش کردن لیست";
                block = 281;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex2.Message, "");
            }


        }
        void transtoreprotforoshprc()
        {
            // state goes to the procedure as 1 only when the chosen date is today; any other date,
            // such as yesterday, sends 0.
            int state = 0; 
            // tb_dt holds the Gregorian form of the chosen date; text that Convert.ToDateTime
            // cannot parse throws here, outside the try, so the calling method's catch handles it.
            DateTime dd = Convert.ToDateTime(tb_dt.Text); 

            // Only the date parts are compared, so
            // the time of day plays no part in the match.
            if (dd.Date == DateTime.Now.Date)
                state = 1;

            try
            {

                conn.Open();
                SqlCommand cmd = conn.CreateCommand();
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@d1", dd);
                cmd.Parameters.AddWithValue("@state", state);
                cmd.CommandText = "transtoreprotforoshprc_sp";
                // The procedure runs with @d1 and @state; its affected-row count is not used.
                cmd.ExecuteNonQuery();

            }
            catch (Exception ex1)
            {


                addtext = "اجرای پراسیجر ترانس تو ریپورت فروش پرایس اس پی";
                block = 282;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex1.Message, "");
            }
            finally
            {
                conn.Close();
            }

        }
        private void Reportforoshprc_Shown(object sender, EventArgs e)
        {
            try
            {
                // A false cup207 shows a message, closes the form and returns before any query
                // runs.
                if (globalvariables.cup207 == false)
                {
                    MessageBox.Show("شما مجوز مشاهده اين گزارش را نداريد");
                    this.Close();
                    return;
                }

            }
            catch (Exception ex1)
            {


                // An exception in the permission check is logged, and the method goes on to load
                // the report.
                addtext = "بررسی دسترسی 207";
                block = 283;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex1.Message, "");
            }

            // A null DataSet from rpti.setreport stops the method after the message, leaving the
            // date box and the list empty.
            ds = rpti.setreport();
            if (ds == null)
            {
                addtext = "اجرای پراسیجر ست ریپورت";
                block = 284;
                msg.ok(block, addtext);
                return;
            }






            try
            {
                // The date box starts at today's Shamsi date, and tb_dt takes its Gregorian form;
                // the transfer procedure runs before the list is read.
                tb_gozaresh.Text = mainclass.ToShamsiDate(DateTime.Now);
                tb_dt.Text = mainclass.ToSmalMiladiDate(tb_gozaresh.Text);
                transtoreprotforoshprc();
                refresh_dgreportforoshprc();
            }
            catch (Exception ex2)
            {
                addtext = "رفرش کردن لیست";
                block = 284;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex2.Message, "");
            }






        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception)
            {

            }
        }

        private void tb_gozaresh_Leave(object sender, EventArgs e)
        {
            string temp = "";
            try
            {
                // The typed date is normalised by main.machdate and checked by main.isdatep; an
                // invalid date keeps focus in the box and returns without reloading.
                temp = tb_gozaresh.Text.Trim();
                temp = main.machdate(temp);

                if (!main.isdatep(temp))
                {
                    MessageBox.Show("اين تاريخ معتبر نيست");
                    tb_gozaresh.SelectAll();
                    tb_gozaresh.Focus();

                    return;
                }
            }
            catch (Exception ex)
            {

                // An exception here is logged, yet the reload below still runs with whatever temp
                // holds.
                addtext = "بررسی معتبر بودن تاریخ";
                block = 285;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
            }
            try
            {
                // The normalised text is written back, then the same transfer-then-refresh
                // sequence as Shown follows.
                tb_gozaresh.Text = temp;
                tb_dt.Text = mainclass.ToSmalMiladiDate(temp).ToString();
                transtoreprotforoshprc();
                refresh_dgreportforoshprc();
            }
            catch (Exception ex1)
            {

                addtext = "رفرش کردن لیست";
                block = 286;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex1.Message, "");
               
            }
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
     


            // tt1 starts empty, so if page_size throws, the row check below sees zero rows and
            // stops with a message.
            DataTable tt1 = new DataTable();
            try
            {
                tt1 = mainclass.page_size();
            }
            catch (Exception ex)
            {

                addtext = "خواندن تنظیمات پرینت";
                block = 287;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
            }
            if (tt1.Rows.Count == 0) { MessageBox.Show("تنظیمات پرینت وجود ندارد"); return; }
            StiReport report = new StiReport();
            DataSet ds1 = new DataSet();
            try
            {
                ds1.Clear();
                // conn1 is a separate connection; Fill opens and closes it itself because it
                // starts closed.
                SqlConnection conn1 = new SqlConnection(mainclass.ConString);
                SqlCommand cmd1 = conn1.CreateCommand();
                cmd1.CommandText = "select * from reportforoshprcview";
                cmd1.CommandType = CommandType.Text;
                cmd1.Connection = conn1;
                SqlDataAdapter adp1 = new SqlDataAdapter(cmd1);
                adp1.Fill(ds1);
            }
            catch (Exception ex)
            {
                addtext = "خواندن اطلاعات از تیبل تمپ ریپورت فروش پرایس ویو";
                block = 288;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
            }
            // The data is registered even when the fill failed, in which case ds1 holds no tables.
            report.RegData(ds1);
            try
            {
                // A papersize of "1" loads the 8cm template and "2" the 5cm one; any other value
                // loads no template.
                if (Convert.ToString(tt1.Rows[0]["papersize"]) == "1")
                {

                    report.Load("reportforoshprc_8cm.mrt");
                    ((StiText)report.GetComponentByName("txt_date")).Text = tb_gozaresh.Text;
                    ((StiText)report.GetComponentByName("txt_title")).Text = mainclass.Get_title().Rows[0]["title1"].ToString();
                    ((StiText)report.GetComponentByName("txt_adres")).Text = ((StiText)report.GetComponentByName("txt_title")).Text = mainclass.Get_title().Rows[0]["title1"].ToString();
                }
                if (Convert.ToString(tt1.Rows[0]["papersize"]) == "2")
                {
                    report.Load("reportforoshprc_5cm.mrt");
                    ((StiText)report.GetComponentByName("txt_date")).Text = tb_gozaresh.Text;
                    ((StiText)report.GetComponentByName("txt_title")).Text = mainclass.Get_title().Rows[0]["title1"].ToString();
                    ((StiText)report.GetComponentByName("txt_adres")).Text = ((StiText)report.GetComponentByName("txt_title")).Text = mainclass.Get_title().Rows[0]["title1"].ToString();

                }
            }
            catch (Exception ex)
            {

                addtext = "تنظیم تاریخ وآدرس ریپورت";
                block = 289;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message, "");
            }

            try
            {

                // Only the first localmatch row is read. Each slot with a count above zero prints
                // its own copies on its own printer; with none, the job goes to the report's printer.
                DataSet ds2 = mainclass.selsql("SELECT     printnumber1, printernam1, printnumber2, printernam2, printnumber3, printernam3 FROM dbo.localmatch");
                // The first margin value comes from the lmargin setting, and the other three are
                // fixed; a template without a page named page1 throws into the catch below.
                report.Pages["page1"].Margins = new StiMargins(Convert.ToDouble(tt1.Rows[0]["lmargin"]), 0, 1, 1);
                // Without the dialog, each job goes straight to the printer named for it.
                report.PrinterSettings.ShowDialog = false;
                bool printed = false;

                // For example, counts of 2, 0 and 1 send two copies to the first printer name and
                // one to the third, skipping the second; Copies is set again before each Print.
                if (Convert.ToInt32(ds2.Tables[0].Rows[0]["printnumber1"]) > 0 && ds2.Tables[0].Rows[0]["printernam1"] != null)
                {
                    report.PrinterSettings.PrinterName = Convert.ToString(ds2.Tables[0].Rows[0]["printernam1"]);

                    report.PrinterSettings.Copies = Convert.ToInt32(ds2.Tables[0].Rows[0]["printnumber1"]);
                    report.Print();
                    printed = true;
                }
                if (Convert.ToInt32(ds2.Tables[0].Rows[0]["printnumber2"]) > 0 && ds2.Tables[0].Rows[0]["printernam2"] != null)
                {

                    report.PrinterSettings.PrinterName = Convert.ToString(ds2.Tables[0].Rows[0]["printernam2"]);

                    report.PrinterSettings.Copies = Convert.ToInt32(ds2.Tables[0].Rows[0]["printnumber2"]);
                    report.Print();
                    printed = true;
                }
                if (Convert.ToInt32(ds2.Tables[0].Rows[0]["printnumber3"]) > 0 && ds2.Tables[0].Rows[0]["printernam3"] != null)
                {
                    report.PrinterSettings.PrinterName = Convert.ToString(ds2.Tables[0].Rows[0]["printernam3"]);

                    report.PrinterSettings.Copies = Convert.ToInt32(ds2.Tables[0].Rows[0]["printnumber3"]);
                    report.Print();
                    printed = true;
                }
                // This is the fallback when no slot had a positive count.
                if (!printed)
                    report.Print();
            }
            catch (Exception ex1)
            {


                addtext = "تنظیم پارامترهای اندازه صفحه و نام پرینتر و ارسال چاپ";
                block = 288;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex1.Message, "");
            }

        }

        private void tb_gozaresh_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Enter is turned into Tab, so focus leaves the box and tb_gozaresh_Leave
                // validates the date and reloads.
                if (e.KeyCode == Keys.Enter) { SendKeys.Send("{tab}"); }
            }
            catch (Exception)
            {
            }
        }

        private void Reportforoshprc_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // KeyPreview is on, so Escape closes the form from any control.
                if (e.KeyCode == Keys.Escape) { this.Close(); }
            }
            catch (Exception)
            {


            }
        }

        private void Reportforoshprc_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Any exception from s.frm_close is swallowed, so closing always completes.
                s.frm_close(this);
            }
            catch (Exception)
            {
            }
        }

        private void Reportforoshprc_Load(object sender, EventArgs e)
        {
            try
            {
                // Any exception from s.frm_load is swallowed, and Shown still follows.
                s.frm_load(this);
            }
            catch (Exception)
            {
            }
        }
    }
}
