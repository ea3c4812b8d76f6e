/*
 * Fills a two-column grid of item names and counts for one day, and prints the same report. On
 * Shown, the form checks the cup207 permission and requires a non-null result from rpti.setreport.
 * It then sets the date to today and runs two stored procedures in order:
 * transtoreprotforoshprc_sp gets the Gregorian date and a today flag, and reportforoshprc_sp then
 * fills dt. Leaving the date box reruns that pair for the typed date unless isdatep rejects it.
 * Printing reads reportforoshprcview on its own connection, picks a layout from the page_size row,
 * and sends copies to the printers listed in localmatch.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;
namespace Sandough.Forms
{
    /// <summary>
    /// A daily sold-quantity report. The Persian date typed in tb_gozaresh is kept as a Gregorian
    /// date in the hidden tb_dt, which the procedures are given.
    /// </summary>
    public class Reportforoshprc : Form
    {
        #region(Var Declaration)
        /// <summary>
        /// Each failing step overwrites addtext and block with its own text and number just before
        /// calling msg.ok, so these fields only carry the latest step's values.
        /// </summary>
        string addtext = "";
        int block = 0;
        /// <summary>
        /// Both procedure calls share this connection and open it themselves, then close it in
        /// finally. A call made while the other holds it open would fail on Open.
        /// </summary>
        SqlConnection conn = new SqlConnection(mainclass.ConString);
        /// <summary>
        /// The grid's source table: it is created once and cleared and refilled on every refresh,
        /// so the grid binding keeps pointing at the same object.
        /// </summary>
        DataTable dt = new DataTable();
        /// <summary>
        /// Holds the dataset from rpti.setreport; in this class it is only tested for null in
        /// Shown. btnPrint declares its own local ds.
        /// </summary>
        DataSet ds = new DataSet();
        #endregion
        public Reportforoshprc()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Refills dt from reportforoshprc_sp and rebinds the grid. A failed fill is reported under
        /// block 280, and the second step still binds the grid, which then shows the cleared table.
        /// </summary>
        private void refresh_dgreportforoshprc()
        {
            try
            {
                // dt is reused across refreshes; Clear drops the previous date's rows so only the
                // new result shows.
                dt.Clear();
                conn.Open();
                SqlCommand command = conn.CreateCommand();
                command.CommandType = CommandType.StoredProcedure;
                // The procedure is given no parameters, so callers run transtoreprotforoshprc
                // first for the chosen date.
                command.CommandText = "reportforoshprc_sp";
                SqlDataAdapter adapter = new SqlDataAdapter(command);
                adapter.Fill(dt);
            }
            catch (Exception ex)
            {
                // Each failing step shows the step text and a block number, then logs the
                // exception message.
                addtext = "اجرای پراسیجر ریپورت فروش پرایس اس پی";
                block = 280; msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message,"");
            }
            finally
            {
                // Close on a connection that never opened does nothing, so this finally is
                // harmless after a failed Open.
                conn.Close();
            }
            try
            {
                // With generation off, only the designer columns show, bound by DataPropertyName
                // to "nam" and "Expr1".
                dg_reportforoshprc.AutoGenerateColumns = false;

                dg_reportforoshprc.DataSource = dt;
            }
            catch (Exception ex)
            {
                addtext = "رفرش کردن لیست";
                block = 281; msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message,"");
            }
        }
        /// <summary>
        /// Runs transtoreprotforoshprc_sp for the date in tb_dt and reads no result. Errors inside
        /// the try are reported here and not rethrown, so the caller's next step,
        /// refresh_dgreportforoshprc, still runs after a failed call.
        /// </summary>
        private void transtoreprotforoshprc()
        {
            // @state is 1 only when d1 falls on the clock's current date, ignoring the time of
            // day.
            int p = 0;
            // Convert.ToDateTime throws on unparsable tb_dt text outside this method's try, so the
            // callers' try blocks catch it and the procedure is not run.
            DateTime d1 = Convert.ToDateTime(tb_dt.Text);
            if (d1.Date == DateTime.Now.Date)
            {
                p = 1;
            }
            try
            {
                conn.Open();
                SqlCommand command = conn.CreateCommand();
                command.CommandType = CommandType.StoredProcedure;
                // d1 keeps the time part parsed from tb_dt. Only the @state test above strips it.
                command.Parameters.AddWithValue("@d1", d1);
                command.Parameters.AddWithValue("@state", p);
                command.CommandText = "transtoreprotforoshprc_sp";
                command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                addtext = "اجرای پراسیجر ترانس تو ریپورت فروش پرایس اس پی";
                block = 282; msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message,"");
            }
            finally
            {
                conn.Close();
            }
        }
        /// <summary>
        /// Order matters: the permission check, then setreport, then setting the date, and only
        /// then the two procedure calls. A failure in an earlier try is reported, and the method
        /// goes on to the next step.
        /// </summary>
        private void Reportforoshprc_Shown(object sender, EventArgs e)
        {
            try
            {
                // cup207 is a global flag read as the right to view this report.
                if (!globalvariables.cup207)
                {
                    MessageBox.Show("شما مجوز مشاهده اين گزارش را نداريد");
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                addtext = "بررسی دسترسی 207";
                block = 283; msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message,"");
            }
            // A null dataset stops here, leaving the date box empty and the grid unfilled.
            ds = rpti.setreport();
            if (ds == null)
            {
                addtext = "اجرای پراسیجر ست ریپورت";
                block = 284; msg.ok(block, addtext);
                return;
            }
            try
            {
                // The date box starts at today in the Persian calendar, and tb_dt holds the
                // Gregorian form that transtoreprotforoshprc parses.
                tb_gozaresh.Text = mainclass.ToShamsiDate(DateTime.Now);
                tb_dt.Text = mainclass.ToSmalMiladiDate(tb_gozaresh.Text);
                // The procedure for the chosen date runs before the grid query, so the grid is
                // filled only after it.
                transtoreprotforoshprc();
                refresh_dgreportforoshprc();
            }
            catch (Exception ex)
            {
                addtext = "رفرش کردن لیست";
                block = 284; msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message,"");
            }     
        }
        private void btnExit_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception) { return; }
        }
        /// <summary>
        /// Validates the typed Persian date, writes it back and its Gregorian form into tb_dt, then
        /// reloads the report. If machdate or isdatep throws, the error is reported, d2 keeps the
        /// trimmed text or the empty string, and the reload below still runs with it.
        /// </summary>
        private void tb_gozaresh_Leave(object sender, EventArgs e)
        {
            string d2 = "";
            try
            {
                d2 = tb_gozaresh.Text.Trim();
                // An invalid date selects the text, puts focus back, and returns without reloading
                // the report.
                d2 = main.machdate(d2);
                if (!main.isdatep(d2))
                {
                    MessageBox.Show("اين تاريخ معتبر نيست");
                    tb_gozaresh.SelectAll();
                    tb_gozaresh.Focus();
                    return;
                }
            }
            catch (Exception ex)
            {
                addtext = "بررسی معتبر بودن تاریخ";
                block = 285; msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message,"");
            }
            try
            {
                // The box is given the text returned by machdate, so what the user sees matches
                // the date that was checked.
                tb_gozaresh.Text = d2;
                tb_dt.Text = mainclass.ToSmalMiladiDate(d2).ToString();
                transtoreprotforoshprc();
                refresh_dgreportforoshprc();
            }
            catch (Exception ex)
            {
                addtext = "رفرش کردن لیست";
                block = 286; msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message,"");
            }
        }
        /// <summary>
        /// Loads the print settings, then the view data, then picks a layout, and then prints. Each
        /// stage has its own try, so a failed data read still leads to an attempt to print with an
        /// empty dataset.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            // In this method dt is the print-settings table from page_size, hiding the grid's
            // field of the same name. It needs at least one row, which supplies papersize and
            // lmargin.
            DataTable dt = new DataTable();
            try
            {
                dt = mainclass.page_size();
            }
            catch (Exception ex)
            {
                addtext = "خواندن تنظیمات پرینت";
                block = 287; msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message,"");
            }
            // When page_size throws, dt is still the empty table created above. This check then
            // stops the print with a message instead of indexing Rows[0].
            if (dt.Rows.Count == 0)
            {
                MessageBox.Show("تنظیمات پرینت وجود ندارد");
                return;
            }
            Stimulsoft.Report.StiReport report = new Stimulsoft.Report.StiReport();
            // This local DataSet hides the form's ds field; only this copy goes to the report.
            DataSet ds = new DataSet();
            try
            {
                ds.Clear();
                SqlConnection conn = new SqlConnection(mainclass.ConString);
                SqlCommand cmd = conn.CreateCommand();
                // Print data comes from reportforoshprcview, not from the grid's table.
                cmd.CommandText = "select * from reportforoshprcview";
                cmd.CommandType = CommandType.Text;
                cmd.Connection = conn;
                SqlDataAdapter mSqlda = new SqlDataAdapter(cmd);
                // Fill opens and closes the closed connection itself, so no explicit Open or Close
                // is needed here.
                mSqlda.Fill(ds);
            }
            catch (Exception ex)
            {
                addtext = "خواندن اطلاعات از تیبل تمپ ریپورت فروش پرایس ویو";
                block = 288; msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message,"");
            }
            // The data is registered before a layout is loaded. When no layout matches papersize,
            // the report is printed as it stands.
            report.RegData((System.Data.DataSet)ds);
            try
            {
                // papersize "1" loads the 8 cm layout and "2" the 5 cm one; any other value loads
                // no layout file.
                if (Convert.ToString(dt.Rows[0]["papersize"]) == "1")
                {
                    // The .mrt name is relative, so it is looked up from the process's current
                    // directory.
                    report.Load("reportforoshprc_8cm.mrt");
                    ((Stimulsoft.Report.Components.StiSimpleText)report.GetComponentByName("txt_date")).Text = tb_gozaresh.Text;
                    ((Stimulsoft.Report.Components.StiSimpleText)report.GetComponentByName("txt_title")).Text = mainclass.Get_title().Rows[0]["title1"].ToString();
                    ((Stimulsoft.Report.Components.StiSimpleText)report.GetComponentByName("txt_adres")).Text = ((Stimulsoft.Report.Components.StiSimpleText)report.GetComponentByName("txt_title")).Text = mainclass.Get_title().Rows[0]["title1"].ToString();
                }
                if (Convert.ToString(dt.Rows[0]["papersize"]) == "2")
                {
                    // The 5 cm layout gets the same three texts as the 8 cm one. The chained
                    // assignment sets txt_title again and gives txt_adres that same title1 text.
                    report.Load("reportforoshprc_5cm.mrt");
                    ((Stimulsoft.Report.Components.StiSimpleText)report.GetComponentByName("txt_date")).Text = tb_gozaresh.Text;
                    ((Stimulsoft.Report.Components.StiSimpleText)report.GetComponentByName("txt_title")).Text = mainclass.Get_title().Rows[0]["title1"].ToString();
                    ((Stimulsoft.Report.Components.StiSimpleText)report.GetComponentByName("txt_adres")).Text = ((Stimulsoft.Report.Components.StiSimpleText)report.GetComponentByName("txt_title")).Text = mainclass.Get_title().Rows[0]["title1"].ToString();
                }
            }
            catch (Exception ex)
            {
                addtext = "تنظیم تاریخ وآدرس ریپورت";
                block = 289; msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message,"");
            }
            try
            {
                // Only the first localmatch row is read. Each of the three printer slots with a
                // count above zero prints its own copies on its own printer; with none, the job
                // goes to the report's printer.
                System.Data.DataSet dst = mainclass.selsql("SELECT     printnumber1, printernam1, printnumber2, printernam2, printnumber3, printernam3 FROM dbo.localmatch");
                // Only the left margin comes from the settings row; the other three values are
                // fixed.
                report.Pages["page1"].Margins = new Stimulsoft.Report.Components.StiMargins(Convert.ToDouble(dt.Rows[0]["lmargin"]), 0, 1, 1);
                // This sends each job straight to its printer with no print dialog.
                report.PrinterSettings.ShowDialog = false;
                bool printed = false;
                // Slots are checked in order 1, 2, 3, and each one sets the printer and copy count
                // again before it prints. For example, counts of 2, 0 and 1 send two copies to
                // printernam1 and one copy to printernam3, and skip the default print. A database
                // null count makes Convert.ToInt32 throw, which ends printing at that slot.
                if (Convert.ToInt32(dst.Tables[0].Rows[0]["printnumber1"]) > 0 && dst.Tables[0].Rows[0]["printernam1"] != null)
                {
                    report.PrinterSettings.PrinterName = Convert.ToString(dst.Tables[0].Rows[0]["printernam1"]);
                    report.PrinterSettings.Copies = Convert.ToInt32(dst.Tables[0].Rows[0]["printnumber1"]);
                    report.Print();
                    printed = true;
                }

                if (Convert.ToInt32(dst.Tables[0].Rows[0]["printnumber2"]) > 0 && dst.Tables[0].Rows[0]["printernam2"] != null)
                {
                    report.PrinterSettings.PrinterName = Convert.ToString(dst.Tables[0].Rows[0]["printernam2"]);
                    report.PrinterSettings.Copies = Convert.ToInt32(dst.Tables[0].Rows[0]["printnumber2"]);
                    report.Print();
                    printed = true;
                }

                if (Convert.ToInt32(dst.Tables[0].Rows[0]["printnumber3"]) > 0 && dst.Tables[0].Rows[0]["printernam3"] != null)
                {
                    report.PrinterSettings.PrinterName = Convert.ToString(dst.Tables[0].Rows[0]["printernam3"]);
                    report.PrinterSettings.Copies = Convert.ToInt32(dst.Tables[0].Rows[0]["printnumber3"]);
                    report.Print();
                    printed = true;
                }
                // This prints on whatever printer the report settings already hold, with the copy
                // count left at its default.
                if (!printed)
                    report.Print();
            }
            catch (Exception ex)
            {
                addtext = "تنظیم پارامترهای اندازه صفحه و نام پرینتر و ارسال چاپ";
                block = 288; msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "no_sp,timer1_Tick()", ex.Message,"");
            }
        }
        private void tb_gozaresh_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Enter)
                {
                    // Tab moves focus out of the box, which raises Leave and reloads the report
                    // for the typed date.
                    SendKeys.Send("{tab}");
                }
            }
            catch (Exception) { return; }
        }
        /// <summary>
        /// Escape closes the form. FormClosed then runs s.frm_close.
        /// </summary>
        private void Reportforoshprc_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // KeyPreview is on, so Escape closes the form from any control.
                if (e.KeyCode == Keys.Escape)
                {
                    this.Close();
                }
            }
            catch (Exception) { return; }
        }
        /// <summary>
        /// Any exception from s.frm_close is ignored, so closing the form goes on.
        /// </summary>
        private void Reportforoshprc_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                s.frm_close(this);
            }
            catch (Exception) { return; }
        }
        /// <summary>
        /// Load fires before Shown, so s.frm_load runs before the permission check and the data
        /// load.
        /// </summary>
        private void Reportforoshprc_Load(object sender, EventArgs e)
        {
            try 
            { 
                s.frm_load(this); 
            }
            catch (Exception) { return; }
        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox tb_gozaresh;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.DataGridView dg_reportforoshprc;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.DataGridViewTextBoxColumn nam;
        private System.Windows.Forms.DataGridViewTextBoxColumn expr1;
        /// <summary>
        /// A disabled, hidden text box used only to carry the Gregorian date string from Shown and
        /// Leave to transtoreprotforoshprc, which parses it.
        /// </summary>
        private System.Windows.Forms.TextBox tb_dt;

        /// <summary>
        /// InitializeComponent never assigns components, so it stays null and only base.Dispose
        /// does work here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and wires the events. The grid is read-only and allows no added or
        /// deleted rows. tb_dt is disabled and invisible. KeyPreview lets the form's KeyDown see
        /// Escape from any control. Load, Shown, FormClosed and KeyDown are attached to the
        /// handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.dg_reportforoshprc = new System.Windows.Forms.DataGridView();
            this.nam = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.expr1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tb_gozaresh = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tb_dt = new System.Windows.Forms.TextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnExit = new System.Windows.Forms.Button();
            this.btnPrint = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dg_reportforoshprc)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(229, 229, 229);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Controls.Add(this.tb_dt);
            this.panel1.Controls.Add(this.groupBox2);
            this.panel1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.panel1.Location = new System.Drawing.Point(0, -3);
            this.panel1.Name = "panel1";
            this.panel1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.panel1.Size = new System.Drawing.Size(342, 382);
            this.panel1.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.dg_reportforoshprc);
            this.groupBox1.Controls.Add(this.tb_gozaresh);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Location = new System.Drawing.Point(2, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(336, 333);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            // 
            // dg_reportforoshprc
            // 
            this.dg_reportforoshprc.AllowUserToAddRows = false;
            this.dg_reportforoshprc.AllowUserToDeleteRows = false;
            this.dg_reportforoshprc.BackgroundColor = System.Drawing.SystemColors.ActiveBorder;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dg_reportforoshprc.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dg_reportforoshprc.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dg_reportforoshprc.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.nam,
            this.expr1});
            this.dg_reportforoshprc.Location = new System.Drawing.Point(4, 34);
            this.dg_reportforoshprc.Name = "dg_reportforoshprc";
            this.dg_reportforoshprc.ReadOnly = true;
            this.dg_reportforoshprc.Size = new System.Drawing.Size(328, 291);
            this.dg_reportforoshprc.TabIndex = 4;
            // 
            // nam
            // 
            this.nam.DataPropertyName = "nam";
            this.nam.HeaderText = "نام كالا";
            this.nam.Name = "nam";
            this.nam.ReadOnly = true;
            this.nam.Width = 220;
            // 
            // expr1
            // 
            this.expr1.DataPropertyName = "Expr1";
            this.expr1.HeaderText = "تعداد";
            this.expr1.Name = "expr1";
            this.expr1.ReadOnly = true;
            this.expr1.Width = 45;
            // 
            // tb_gozaresh
            // 
            this.tb_gozaresh.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tb_gozaresh.Location = new System.Drawing.Point(127, 9);
            this.tb_gozaresh.Name = "tb_gozaresh";
            this.tb_gozaresh.Size = new System.Drawing.Size(99, 22);
            this.tb_gozaresh.TabIndex = 2;
            this.tb_gozaresh.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tb_gozaresh.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tb_gozaresh_KeyDown);
            this.tb_gozaresh.Leave += new System.EventHandler(this.tb_gozaresh_Leave);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.label2.Location = new System.Drawing.Point(232, 13);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "گزارش فروش روزانه:";
            // 
            // tb_dt
            // 
            this.tb_dt.Enabled = false;
            this.tb_dt.Location = new System.Drawing.Point(82, 347);
            this.tb_dt.Name = "tb_dt";
            this.tb_dt.Size = new System.Drawing.Size(63, 22);
            this.tb_dt.TabIndex = 17;
            this.tb_dt.Visible = false;
            // 
            // groupBox2
            // 
            this.groupBox2.BackColor = System.Drawing.Color.FromArgb(235, 232, 227);
            this.groupBox2.Controls.Add(this.btnExit);
            this.groupBox2.Controls.Add(this.btnPrint);
            this.groupBox2.Location = new System.Drawing.Point(172, 334);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(157, 44);
            this.groupBox2.TabIndex = 16;
            this.groupBox2.TabStop = false;
            // 
            // btnExit
            // 
            this.btnExit.Location = new System.Drawing.Point(76, 8);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(75, 30);
            this.btnExit.TabIndex = 15;
            this.btnExit.Text = "خروج";
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Location = new System.Drawing.Point(0, 8);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(75, 30);
            this.btnPrint.TabIndex = 14;
            this.btnPrint.Text = "چاپ";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // Reportforoshprc
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(235, 232, 227);
            this.ClientSize = new System.Drawing.Size(341, 382);
            this.Controls.Add(this.panel1);
            this.KeyPreview = true;
            this.MinimizeBox = false;
            this.Name = "Reportforoshprc";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "گزارش فروش";
            this.Load += new System.EventHandler(this.Reportforoshprc_Load);
            this.Shown += new System.EventHandler(this.Reportforoshprc_Shown);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Reportforoshprc_FormClosed);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Reportforoshprc_KeyDown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dg_reportforoshprc)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }//End of Class
}
