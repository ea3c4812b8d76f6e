/*
 * Shows the logged-in user's cash-box report: a transaction grid and two totals, filtered by six
 * radio buttons and printable through Stimulsoft templates. Loading runs reportsandogh_sp with @st
 * 1, then refresh_dg_forosh and refresh_textbox fetch grid and totals for the stut code (1 to 6)
 * of the checked button. One SqlConnection is shared, and it is opened and closed around each
 * call. A Shift press sets shifstate so that the next print opens a preview instead of printing,
 * and the print then resets it. Failures are reported through msg.ok with a block code and logged
 * via run_sp.set_exception_log rather than thrown.
 */
using System;
using System.Windows.Forms;


using System.IO.Ports;
using System.Data.SqlClient;
using System.Data;
using System.Drawing.Printing;
using Stimulsoft.Report;


namespace Sandough.Forms
{
    public partial class ReportSandoogh : Form
    {
        /// <summary>
        /// Builds the controls and wires the event handlers listed in InitializeComponent; no data
        /// are loaded until ReportSandoogh_Load runs.
        /// </summary>
        public ReportSandoogh()
        {
            InitializeComponent();
        }
        /// <summary>
        /// A single connection serves every database call in the form. Each method opens it and
        /// closes it in a finally block, so one call must finish before the next opens it, because
        /// opening an already open SqlConnection throws.
        /// </summary>
        SqlConnection conn = new SqlConnection(mainclass.ConString);

        /// <summary>
        /// block and addtext hold the error code and the description of the last failure. Each
        /// catch sets both just before passing them to msg.ok, so their values only matter at that
        /// moment.
        /// </summary>
        int block = 0;
        int st = 0;
        string addtext = "";
        
        /// <summary>
        /// Loads the grid rows for the given stut code from reportforoshsandoghsubform and binds
        /// the first result table to dg_report. print_typ later reads that same table back from
        /// DataSource and filters it on bas, takh, cr_card and mande, so those columns must be
        /// present in it.
        /// </summary>
        void refresh_dg_forosh(int stut)
        {
            // A fresh DataSet on each call keeps rows from an earlier stut from mixing into the
            // new result.
            DataSet ds = new DataSet(); ds.Clear();
            try
            {
                conn.Open();
                SqlCommand comm = conn.CreateCommand();
                comm.CommandText = "reportforoshsandoghsubform";
                comm.CommandType = CommandType.StoredProcedure;
                comm.Parameters.AddWithValue("@iduser", globalvariables.curuserid);
                comm.Parameters.AddWithValue("@stut", stut);
                SqlDataAdapter da = new SqlDataAdapter(comm);
                da.Fill(ds);
            }
            catch (Exception exc)
            {
                addtext = "اجرای پروسیجر ریپورت فروش صندوق ساب فورم"; block = 260;
                msg.ok(block, addtext); run_sp.set_exception_log(Name, "no_sp,timer1_Tick()", exc.Message, "");
            }
            finally
            {
                conn.Close();
            }
            try
            {
                // If the query failed, ds has no tables, so Tables[0] throws here and a second
                // message (block 261) follows the first (block 260). The grid keeps the data it
                // already had, because DataSource is not reassigned.
                dg_report.DataSource = ds.Tables[0];
            }
            catch (Exception exc)
            {
                addtext = "انتقال اطلاعات به گرید"; block = 261;
                msg.ok(block, addtext); run_sp.set_exception_log(Name, "no_sp,timer1_Tick()", exc.Message, "");
            }
            
        }
        /// <summary>
        /// Fetches the two totals for the same stut code from sandogh_textbox_sp and reads columns
        /// sb and sc of the first row. They go into the hidden tb_20 and tb_18 first and are then
        /// copied to the visible tb_jamenaghdi and tb_jamecard. An empty result makes Rows[0]
        /// throw, which is reported as block 263 and leaves every box unchanged.
        /// </summary>
        void refresh_textbox(int stut)
        {
            DataSet ds = new DataSet();ds.Clear();
            try
            {
                conn.Open();
                SqlCommand comm = conn.CreateCommand();
                comm.CommandText = "sandogh_textbox_sp";
                comm.CommandType = CommandType.StoredProcedure;
                comm.Parameters.AddWithValue("@iduser", globalvariables.curuserid);
                comm.Parameters.AddWithValue("@stut", stut);
                SqlDataAdapter da = new SqlDataAdapter(comm);
                da.Fill(ds);
            }
            catch (Exception exc)
            {
                addtext = "دریافت سایر تکستهای موجود در صفحه"; block = 262;
                msg.ok(block, addtext); run_sp.set_exception_log(Name, "no_sp,timer1_Tick()", exc.Message, "");
            }
            finally
            {
                conn.Close();
            }
            try
            {
                // ToString on a DBNull value gives an empty string, so a null total shows as a
                // blank box instead of raising an error.
                tb_20.Text = ds.Tables[0].Rows[0]["sb"].ToString().Trim();
                tb_18.Text = ds.Tables[0].Rows[0]["sc"].ToString().Trim();
                tb_jamenaghdi.Text = tb_20.Text;
                tb_jamecard.Text = tb_18.Text;
            }
            catch (Exception exc)
            {
                addtext = "پر کردن سایر تکستهای موجود در صفحه"; block = 263;
                msg.ok(block, addtext); run_sp.set_exception_log(Name, "no_sp,timer1_Tick()", exc.Message, "");
            }
            
            
        }
        /// <summary>
        /// Closing raises FormClosed, which runs ReportSandoogh_FormClosed; any exception here is
        /// ignored.
        /// </summary>
        private void bt_exit_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception exc) { }
        }

        private void ReportSandoogh_Load(object sender, EventArgs e)
        {
            int stut = 0;
            this.WindowState = FormWindowState.Maximized;
            try
            {
                conn.Open();
                SqlCommand comm = conn.CreateCommand();
                comm.CommandText = "reportsandogh_sp";
                comm.CommandType = CommandType.StoredProcedure;
                comm.Parameters.AddWithValue("@uidtmp", globalvariables.curuserid);
                comm.Parameters.AddWithValue("@st", 1);
                SqlParameter retunval = comm.Parameters.AddWithValue("@err", 0);
                retunval.Direction = ParameterDirection.Output;
                comm.ExecuteNonQuery();
                int err = (int)comm.Parameters["@err"].Value;
            }
            catch (Exception exc)
            {
                addtext = "دریافت اطلاعات از پراسیجر ریپورت صندوق اس پی"; block = 264;
                msg.ok(block, addtext); run_sp.set_exception_log(Name, "no_sp,timer1_Tick()", exc.Message, "");
                return;
            }
            finally
            {
                conn.Close();
            }
            try
            {
                // The combo is filled with the current user and disabled, so the report cannot be
                // switched to another user from this form.
                cmb_41.ValueMember = globalvariables.curuserid.ToString();
                cmb_41.Text = globalvariables.curusernam;
                cmb_41.Enabled = false;
                // The radio buttons start unchecked, so setting this raises
                // rb_kolforoosh_CheckedChanged. That handler already refreshes with stut 1 and
                // enables the four list-print buttons before the explicit refresh below runs.
                rb_kolforoosh.Checked = true;
                // If anything above throws, stut stays 0 and the refresh below runs with that
                // code.
                stut = 1;
            }
            catch (Exception exc)
            {
                addtext = "پر کردن پنل نوع گزارش"; block = 265;
                msg.ok(block, addtext); run_sp.set_exception_log(Name, "no_sp,timer1_Tick()", exc.Message, "");
            }
            try
            {
                
                refresh_dg_forosh(stut);
                refresh_textbox(stut);
            }
            catch (Exception exc)
            {
                addtext = "رفرش کردن گرید و تکستها"; block = 266;
                msg.ok(block, addtext); run_sp.set_exception_log(Name, "no_sp,timer1_Tick()", exc.Message, "");
            }
            
        }

        /// <summary>
        /// KeyPreview is on, so the form sees keys before the focused control. Escape closes the
        /// form, and any key pressed with Shift held sets shifstate to 1, which makes the next
        /// print show a preview.
        /// </summary>
        private void ReportSandoogh_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Escape)
                {
                    Close();
                }
                if (e.Shift)
                {
                    shifstate = 1;
                }
            }
            catch (Exception exc)
            {
            }
        }

        private void bt_chapkolli_Click(object sender, EventArgs e)
        {
            try
            {
                if (!globalvariables.cup214)
                    if (!main.chk_cart())
                    {
                        MessageBox.Show("شما مجوز چاپ اين گزارش را نداريد!");
                        return;
                    }


            }
            catch (Exception exc)
            {
                // If the permission check itself throws, the error is reported and printing goes
                // on.
                addtext = "بررسی مجوز 214"; block = 267;
                msg.ok(block, addtext); run_sp.set_exception_log(Name, "no_sp,timer1_Tick()", exc.Message, "");
            }
            DataSet ds = new DataSet();
            try
            {
                conn.Open();
                SqlCommand comm = conn.CreateCommand();
                comm.CommandText = "reportsandogh_sp";
                comm.CommandType = CommandType.StoredProcedure;
                comm.Parameters.AddWithValue("@uidtmp", globalvariables.curuserid);
                comm.Parameters.AddWithValue("@st", 3);
                SqlDataAdapter da = new SqlDataAdapter(comm);

                ds.Clear();
                da.Fill(ds);
            }
            catch (Exception exc)
            {
                addtext = "اجرای پراسیجر ریپورت صندوق اس پی"; block = 268;
                msg.ok(block, addtext); run_sp.set_exception_log(Name, "no_sp,timer1_Tick()", exc.Message, "");
                // A failed query stops here, so no report is built from an empty data set.
                return;
            }
            finally
            {
                conn.Close();
            }
            DataTable sdt = new DataTable();
            // The first row of page_size decides the template: papersize "1" loads the 8 cm layout
            // and "2" the 5 cm one. Any other value loads no template before printing.
            sdt = mainclass.page_size();
            StiReport report = new StiReport();

            try
            {
                report.RegData(ds);
                if (Convert.ToString(sdt.Rows[0]["papersize"]) == "1")
                {
                    report.Load("repsandogh_8cm.mrt");

                    PrinterSettings ps = new PrinterSettings();
                    ps.PrinterName = Convert.ToString(sdt.Rows[0]["printernam1"]);
                    string paperName = Convert.ToString(sdt.Rows[0]["pagename"]);
                }
                if (Convert.ToString(sdt.Rows[0]["papersize"]) == "2")
                {
                    report.Load("repsandogh_5cm.mrt");
                    // Only the 5 cm layout with usepagename 1 is resized. The printer's paper list
                    // is searched for a name equal to pagename, and a match copies its kind, width
                    // and height onto the first page. With no match, the template's own size
                    // stays.
                    if (Convert.ToInt32(sdt.Rows[0]["usepagename"].ToString()) == 1)
                    {
                        PrinterSettings ps = new PrinterSettings();
                        ps.PrinterName = Convert.ToString(sdt.Rows[0]["printernam1"]);
                        string paperName = Convert.ToString(sdt.Rows[0]["pagename"]);

                        // The loop does not stop at a match, so if several paper entries share the
                        // name, the last one wins.
                        foreach (PaperSize ptype in ps.PaperSizes)
                        {
                            if (ptype.PaperName == paperName)
                            {
                                report.Pages[0].PaperSize = ptype.Kind;
                                report.Pages[0].Width = ptype.Width;
                                report.Pages[0].Height = ptype.Height;
                            }
                        }
                    }
                }



            }
            catch (Exception exc)
            {
                addtext = "مشخص کردن اندازه 8 یا 5 سانتی متری بودن گزارش"; block = 269;
                msg.ok(block, addtext); run_sp.set_exception_log(Name, "no_sp,timer1_Tick()", exc.Message, "");
            }
             try
                {
                    // The first localmatch row supplies the printer. When printnumber1 is above 0
                    // and printernam1 is present, the report goes to that printer with one copy of
                    // page1. Otherwise the printer name is left as the report has it.
                    DataSet ds1 = mainclass.selsql("SELECT     printnumber1, printernam1, printnumber2, printernam2, printnumber3, printernam3 FROM dbo.localmatch");
                    {
                        if (Convert.ToInt32(ds1.Tables[0].Rows[0]["printnumber1"]) > 0)// khot aval 
                        {
                            if (ds1.Tables[0].Rows[0]["printernam1"] != null)
                            {

                                report.PrinterSettings.PrinterName = Convert.ToString(ds1.Tables[0].Rows[0]["printernam1"]);
                                report.Pages["page1"].NumberOfCopies = 1;

                            }
                        }
                        // The print dialog is suppressed, so a direct print goes out without
                        // asking the user.
                        report.PrinterSettings.ShowDialog = false;
                        // shifstate 1 means Shift was held. It is reset before the preview opens,
                        // so only this one print is previewed.
                        if (shifstate == 0) // chap mostaqim
                            report.Print();
                        else
                        {
                            shifstate = 0;
                            report.Show();
                        }
                    }

                    ds1.Dispose();
                    ds.Dispose(); sdt.Dispose();
                }
                catch (Exception exc)
                {
                    addtext = "تنظیم نام پرینتر وحاشیه ها و چاپ گزارش"; block = 270;
                    msg.ok(block, addtext); run_sp.set_exception_log(Name, "no_sp,timer1_Tick()", exc.Message, "");
                }
        }
        /// <summary>
        /// Set to 1 by a Shift key press and cleared by the next print that previews; 0 means print
        /// directly and 1 means show a preview.
        /// </summary>
        int shifstate = 0;

        /// <summary>
        /// The six radio buttons share groupBox3, so checking one raises CheckedChanged on both the
        /// button that was cleared and the one that was set. Each handler refreshes only when its
        /// own button is checked. This one also enables button1 to button4 when checked and
        /// disables them when cleared, so the filtered list prints are only offered while all sales
        /// are shown.
        /// </summary>
        private void rb_kolforoosh_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                int stut = 0;
                if (rb_kolforoosh.Checked)
                {
                    stut = 1;
                    refresh_dg_forosh(stut);
                    refresh_textbox(stut);
                    button1.Enabled = true;
                    button2.Enabled = true;
                    button3.Enabled = true;
                    button4.Enabled = true;

                }
                else
                {
                    button1.Enabled = false;
                    button2.Enabled = false;
                    button3.Enabled = false;
                    button4.Enabled = false;
                }
            }
            catch (Exception exc)
            {
                addtext = "آپ دیت لیست و تکست باکسها"; block =262;
                msg.ok(block, addtext); run_sp.set_exception_log(Name, "no_sp,timer1_Tick()", exc.Message, "");
            }
        }

        /// <summary>
        /// Maps this button to stut 2 and reloads grid and totals. The handlers below follow the
        /// same pattern with codes 3, 4, 5 and 6.
        /// </summary>
        private void rb_foroshnaghdi_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                int stut = 0;
                if (rb_foroshnaghdi.Checked)
                {
                    stut = 2;
                    refresh_dg_forosh(stut);
                    refresh_textbox(stut);
                }
            }
            catch (Exception exc)
            {
                addtext = "آپ دیت لیست و تکست باکسها"; block = 262;
                msg.ok(block, addtext); run_sp.set_exception_log(Name, "no_sp,timer1_Tick()", exc.Message, "");
            }
        }

        private void rb_foroshgheyrenaghdi_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                int stut = 0;
                if (rb_foroshgheyrenaghdi.Checked)
                {
                    stut = 3;
                    refresh_dg_forosh(stut);
                    refresh_textbox(stut);
                }
            }
            catch (Exception exc)
            {
                addtext = "آپ دیت لیست و تکست باکسها"; block = 262;
                msg.ok(block, addtext); run_sp.set_exception_log(Name, "no_sp,timer1_Tick()", exc.Message, "");
            }
        }

        private void rb_marjoee_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                int stut = 0;
                if (rb_marjoee.Checked)
                {
                    stut = 4;
                    refresh_dg_forosh(stut);
                    refresh_textbox(stut);
                }
            }
            catch (Exception exc)
            {
                addtext = "آپ دیت لیست و تکست باکسها"; block = 262;
                msg.ok(block, addtext); run_sp.set_exception_log(Name, "no_sp,timer1_Tick()", exc.Message, "");
            }
        }

        private void rb_vajhenasie_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                int stut = 0;
                if (rb_vajhenasie.Checked)
                {
                    stut = 5;
                    refresh_dg_forosh(stut);
                    refresh_textbox(stut);
                }
            }
            catch (Exception exc)
            {
                addtext = "آپ دیت لیست و تکست باکسها"; block = 262;
                msg.ok(block, addtext); run_sp.set_exception_log(Name, "no_sp,timer1_Tick()", exc.Message, "");
            }
        }

        private void rb_foroshcard_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                int stut = 0;
                if (rb_foroshcard.Checked)
                {
                    stut = 6;
                    refresh_dg_forosh(stut);
                    refresh_textbox(stut);
                }
            }
            catch (Exception exc)
            {
                addtext = "آپ دیت لیست و تکست باکسها"; block = 262;
                msg.ok(block, addtext); run_sp.set_exception_log(Name, "no_sp,timer1_Tick()", exc.Message, "");
            }
        }

        private void dateTimePicker2_Leave(object sender, EventArgs e)
        {
            int stut = 0;
            try
            {
                conn.Open();
                SqlCommand comm = conn.CreateCommand();
                comm.CommandText = "reportsandogh_sp";
                comm.CommandType = CommandType.StoredProcedure;
                comm.Parameters.AddWithValue("@uidtmp", globalvariables.curuserid);
                comm.Parameters.AddWithValue("@st", 2);
                SqlParameter retunval = comm.Parameters.AddWithValue("@err", 0);
                retunval.Direction = ParameterDirection.Output;
                comm.ExecuteNonQuery();
                int err = (int)comm.Parameters["@err"].Value;
            }
            catch (Exception exc)
            {
                addtext = "اجرای پراسیجر ریپورت صندوق اس پی"; block = 271;
                msg.ok(block, addtext); run_sp.set_exception_log(Name, "no_sp,timer1_Tick()", exc.Message, "");
            }
            finally
            {
                conn.Close();
            }
            try
            {
                cmb_41.ValueMember = globalvariables.curuserid.ToString();
                cmb_41.Text = globalvariables.curusernam;
                cmb_41.Enabled = false;
                rb_kolforoosh.Checked = true;
                // rb_kolforoosh was just checked, and checking one radio button clears the others
                // in its group, so after these tests stut ends as 1. When several tests pass, the
                // later ones win.
                if (rb_foroshcard.Checked) stut = 6;
                if (rb_foroshgheyrenaghdi.Checked) stut = 3;
                if (rb_foroshnaghdi.Checked) stut = 2;
                if (rb_kolforoosh.Checked) stut = 1;
                if (rb_marjoee.Checked) stut = 4;
                if (rb_vajhenasie.Checked) stut = 5;
                refresh_dg_forosh(stut);
                refresh_textbox(stut);
            }
            catch (Exception exc)
            {
                addtext = "مشخص کردن وضعیت آبشن نوع گزارش و رفرش کردن فرم"; block = 271;
                msg.ok(block, addtext); run_sp.set_exception_log(Name, "no_sp,timer1_Tick()", exc.Message, "");
            }
        }

        /// <summary>
        /// Passes the closing form to s.frm_close. Any exception from that call is swallowed, so
        /// closing never shows an error.
        /// </summary>
        private void ReportSandoogh_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                s.frm_close(this);
            }
            catch (Exception exc)
            {
            }
        }

        /// <summary>
        /// Same Shift handling as the form's KeyDown, for keys that arrive while the print button
        /// has focus.
        /// </summary>
        private void bt_chapkolli_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            try
            {
                
                if (e.Shift)
                {
                    shifstate = 1;
                }
            }
            catch (Exception exc)
            {
            }
        }



        private void dateTimePicker1_KeyDown(object sender, KeyEventArgs e)
        {

        }

        /// <summary>
        /// Enter moves focus from the date picker to the grid.
        /// </summary>
        private void dateTimePicker2_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Enter)
                {
                    dg_report.Focus();
                }
            }
            catch (Exception exc)
            {
            }
        }

        private void bt_chapkolli_KeyDown(object sender, KeyEventArgs e)
        {

        }

        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Prints the list of rows with a nonzero bas. button2, button3 and button4 call print_typ
        /// with 2, 3 and 4 for takh, cr_card and mande.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            print_typ(1);
        }
        /// <summary>
        /// Prints a filtered list from the rows currently in dg_report. typ picks the column that
        /// must be nonzero (1 bas, 2 takh, 3 cr_card, 4 mande). Matching rows are copied into
        /// dtcopy, and for typ 2 to 4 the chosen column is written into bas, so one template shows
        /// the amount in the same place. Titles from report_title, today's Shamsi date, the time
        /// and a type label are then written into named text boxes before printing.
        /// </summary>
        void print_typ(int typ)
        {
            DataTable dt = new DataTable();
            DataTable dtcopy = new DataTable();
            string typestr = "";
            // The cast relies on the grid being bound to a DataTable, as refresh_dg_forosh does.
            // If the grid was never filled, dt is null and dt.Select throws inside the try below;
            // that is reported as block 269 and dtcopy stays empty.
            dt = (DataTable)dg_report.DataSource;
            // These columns are added without a type, so they hold strings. ImportRow copies
            // values by matching column name, and grid columns not listed here are not carried
            // over.
            dtcopy.Columns.Add("numfact");
            dtcopy.Columns.Add("tim");
            dtcopy.Columns.Add("sharh");
            dtcopy.Columns.Add("bed");
            dtcopy.Columns.Add("takh");
            dtcopy.Columns.Add("bas");
            dtcopy.Columns.Add("cr_card");
            dtcopy.Columns.Add("mande");
            dtcopy.Columns.Add("usernam");
            dtcopy.Columns.Add("idpc");
            DataTable dt1 = new DataTable();
            dt1 = mainclass.page_size();
            StiReport report = new StiReport();

            DataSet dstitr = mainclass.selsql("select * from report_title");
            string nowdat = "";
            string title1 = "";
            string title2 = "";
            nowdat = mainclass.ShamsiDateNow();
            // With no row in report_title, both titles stay empty.
            if (dstitr.Tables[0].Rows.Count > 0)
            {
                title1 = dstitr.Tables[0].Rows[0]["title1"].ToString();
                title2 = dstitr.Tables[0].Rows[0]["title2"].ToString();
            }

            try
            {
                // Same rule as the full report: papersize "1" picks the 8 cm pay template and "2"
                // the 5 cm one. The four typ branches under each differ only in the filter column
                // and the label.
                if (Convert.ToString(dt1.Rows[0]["papersize"]) == "1")
                {
                    if (typ == 1)
                    {
                        report.Load("repsandogh_pay_8cm.mrt");
                        DataRow[] drarr = dt.Select("bas<>0");
                        typestr = "نقد";
                        foreach (DataRow dr in drarr)
                        {
                            dtcopy.ImportRow(dr);
                        }
                    }
                    if (typ == 2)//takhfif
                    {
                        report.Load("repsandogh_pay_8cm.mrt");
                        DataRow[] drarr = dt.Select("takh<>0");
                        typestr = "تخفیف";
                        foreach (DataRow dr in drarr)
                        {
                            dtcopy.ImportRow(dr);
                        }
                    }
                    if (typ == 3)//cartkhan
                    {
                        report.Load("repsandogh_pay_8cm.mrt");
                        DataRow[] drarr = dt.Select("cr_card<>0");
                        typestr = "کارت";
                        foreach (DataRow dr in drarr)
                        {
                            dtcopy.ImportRow(dr);
                        }
                    }
                    if (typ == 4)// nasie bedehkar
                    {
                        report.Load("repsandogh_pay_8cm.mrt");
                        DataRow[] drarr = dt.Select("mande<>0");
                        typestr = "مانده";
                        foreach (DataRow dr in drarr)
                        {
                            dtcopy.ImportRow(dr);
                        }
                    }

                }
                if (Convert.ToString(dt1.Rows[0]["papersize"]) == "2")
                {
                    if (typ == 1)
                    {
                        report.Load("repsandogh_pay_5cm.mrt");
                        DataRow[] drarr = dt.Select("bas<>0");
                        typestr = "نقد";
                        foreach (DataRow dr in drarr)
                        {
                            dtcopy.ImportRow(dr);
                        }
                    }
                    if (typ == 2)//takhfif
                    {
                        report.Load("repsandogh_pay_5cm.mrt");
                        DataRow[] drarr = dt.Select("takh<>0");
                        typestr = "تخفیف";
                        foreach (DataRow dr in drarr)
                        {
                            dtcopy.ImportRow(dr);
                        }
                    }
                    if (typ == 3)//cartkhan
                    {
                        report.Load("repsandogh_pay_5cm.mrt");
                        DataRow[] drarr = dt.Select("cr_card<>0");
                        typestr = "کارت";
                        foreach (DataRow dr in drarr)
                        {
                            dtcopy.ImportRow(dr);
                        }
                    }
                    if (typ == 4)// nasie bedehkar
                    {
                        report.Load("repsandogh_pay_5cm.mrt");
                        DataRow[] drarr = dt.Select("mande<>0");
                        typestr = "مانده";
                        foreach (DataRow dr in drarr)
                        {
                            dtcopy.ImportRow(dr);
                        }
                    }
                }



            }
            catch (Exception exc)
            {
                addtext = "مشخص کردن اندازه 8 یا 5 سانتی متری بودن گزارش"; block = 269;
                msg.ok(block, addtext); run_sp.set_exception_log(Name, "no_sp,timer1_Tick()", exc.Message, "");
            }

            // Example for typ 3: a row with bas 0 and cr_card 120000 passes the cr_card<>0 filter
            // and leaves this loop with bas 120000, so the template's amount column shows the card
            // amount. For typ 1, bas is kept as it is.
            for (int i = 0; i < dtcopy.Rows.Count; i++)
            {
                if (typ == 2)
                {
                    dtcopy.Rows[i]["bas"] = dtcopy.Rows[i]["takh"];
                }
                if (typ == 3)
                {
                    dtcopy.Rows[i]["bas"] = dtcopy.Rows[i]["cr_card"];
                }
                if (typ == 4)
                {
                    dtcopy.Rows[i]["bas"] = dtcopy.Rows[i]["mande"];
                }
            }


            report.RegData(dtcopy);
            string time;
            // Only components named txt_typ, txt_date, txt_time, txt_title1 and txt_title2 are
            // filled, and each must be a StiText for the cast to succeed. Other components keep
            // their template text.
            foreach (Stimulsoft.Report.Components.StiComponent item in report.GetComponents())
            {
                if (item.Name == "txt_typ")
                    ((Stimulsoft.Report.Components.StiText)item).Text = typestr;
                else if (item.Name == "txt_date")
                    ((Stimulsoft.Report.Components.StiText)item).Text = nowdat;
                else if (item.Name == "txt_time")
                {
                    // TimeOfDay prints as hh:mm:ss followed by fractional seconds when there are
                    // any, so the first eight characters keep hours, minutes and seconds, for
                    // example 14:05:09.
                    time = System.DateTime.Now.TimeOfDay.ToString().Substring(0, 8);
                    ((Stimulsoft.Report.Components.StiText)item).Text = time;
                }
                else if (item.Name == "txt_title1")
                    ((Stimulsoft.Report.Components.StiText)item).Text = title1;
                else if (item.Name == "txt_title2")
                    ((Stimulsoft.Report.Components.StiText)item).Text = title2;
            }
            try
            {
                // The printer choice and the Shift preview rule are the same as in
                // bt_chapkolli_Click, including the reset of shifstate after a preview.
                DataSet ds1 = mainclass.selsql("SELECT     printnumber1, printernam1, printnumber2, printernam2, printnumber3, printernam3 FROM dbo.localmatch");
                {
                    if (Convert.ToInt32(ds1.Tables[0].Rows[0]["printnumber1"]) > 0)// khot aval 
                    {
                        if (ds1.Tables[0].Rows[0]["printernam1"] != null)
                        {

                            report.PrinterSettings.PrinterName = Convert.ToString(ds1.Tables[0].Rows[0]["printernam1"]);
                            report.Pages["page1"].NumberOfCopies = 1;

                        }
                    }
                    report.PrinterSettings.ShowDialog = false;
                    if (shifstate == 0) // chap mostaqim
                        report.Print();
                    else
                    {
                        shifstate = 0;
                        report.Show();
                    }
                }


            }
            catch (Exception exc)
            {
                addtext = "تنظیم نام پرینتر وحاشیه ها و چاپ گزارش"; block = 270;
                msg.ok(block, addtext); run_sp.set_exception_log(Name, "no_sp,timer1_Tick()", exc.Message, "");
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            print_typ(2);
        }

        private void button3_Click(object sender, EventArgs e)
        {
            print_typ(3);
        }

        private void button4_Click(object sender, EventArgs e)
        {
            print_typ(4);
        }





    }
}
