/*
 * Shows closed-shift payment rows in a grid, and can print or export them. Load checks permission
 * 1255, registers the form with s.frm_load and fills the type, counter, cashier and bank combos
 * once. The show button runs set_pay_idcasttmp, then builds a SELECT over one of three views
 * chosen by the type combo's index. It adds a condition for each filled combo and binds the first
 * result table to the grid. The three output paths read the grid rather than the query:
 * bt_print_Click feeds the grid's sorted rows and the combo texts into a Stimulsoft template,
 * bt_printlist_Click prints the grid itself with two title lines drawn by a page handler, and
 * btn_send_Click passes the grid to s.sendToExcell. Each print path has its own Shift flag, set by
 * key handlers before the click, that swaps printing for an on-screen preview; FormClosed calls
 * s.frm_close to pair with the Load registration.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Janus.Windows.GridEX.EditControls;
using Microsoft.Win32;
using System.Drawing.Printing;
using Stimulsoft.Report;
using Janus.Windows.GridEX;
using System.Data;




namespace Sandough
{
    /// <summary>
    /// Report screen for closed-shift payments. It builds a query from the type, bank, counter and
    /// cashier combos and shows the result in dg_listreportpayclose. It prints either through the
    /// report_pay_close.mrt template or directly from the grid, and can send the grid to a
    /// spreadsheet.
    /// </summary>
    public class report_cur_pay_close : Form
    {
        /// <summary>
        /// Set by the form's KeyDown whenever Shift is held; bt_printlist_Click then opens a
        /// preview instead of printing and clears it.
        /// </summary>
        private bool shiftState;
        /// <summary>
        /// Filled by bt_printlist_Click from the first Get_title row and read by
        /// gridEXPrintDocument1_PrintPage, which draws both at the top of each printed page.
        /// </summary>
        private string title1;
        private string title2;
        /// <summary>
        /// Separate from shiftState: set to 1 when Shift is down as a key reaches bt_print, making
        /// the template report open on screen instead of printing. It is cleared only after that
        /// preview.
        /// </summary>
        private int shiftstate;
        private System.ComponentModel.IContainer components;
        private Janus.Windows.EditControls.UIGroupBox uiGroupBox1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label8;
        private Janus.Windows.GridEX.EditControls.MultiColumnCombo mcb_idcast;
        private System.Windows.Forms.Label label7;
        private Janus.Windows.GridEX.EditControls.MultiColumnCombo mcb_user;
        private Janus.Windows.EditControls.UIButton bt_exit;
        private Janus.Windows.EditControls.UIButton bt_print;
        /// <summary>
        /// A hidden, disabled, read-only box that is not a tab stop; it is never user input, only a
        /// "0"/"1" marker written by code.
        /// </summary>
        private System.Windows.Forms.TextBox st;
        private Janus.Windows.EditControls.UIButton btn_send;
        /// <summary>
        /// This is the show button (text نمایش), whose Click runs selsql through uiButton2_Click.
        /// </summary>
        private Janus.Windows.EditControls.UIButton uiButton2;
        private Janus.Windows.GridEX.GridEX dg_listreportpayclose;
        private Janus.Windows.GridEX.EditControls.MultiColumnCombo mcb_bank;
        private System.Windows.Forms.Label label1;
        private Janus.Windows.GridEX.EditControls.MultiColumnCombo mcb_type;
        /// <summary>
        /// The preview dialog and grid print document are created once per form and reused on every
        /// bt_printlist_Click; each click reassigns the grid, margins and print flags on them.
        /// </summary>
        PrintPreviewDialog prntprewdialog = new PrintPreviewDialog();
        GridEXPrintDocument gridexprintdoc = new GridEXPrintDocument();
        DataSet dsr = new DataSet();
        public report_cur_pay_close()
        {
            // Only builds the controls and wires their events; all data loading waits for the Load
            // handler, after the permission check.
            InitializeComponent();
        }

        /// <summary>
        /// Fills the bank combo with tafseal rows under idkol 20 that have kart_bank = 1, sorted by
        /// name. The id column becomes Value, which selsql converts to Int64 for the idbank
        /// condition.
        /// </summary>
        void select_bank()
        {


            DataSet ds = mainclass.selsql("SELECT id , nam, stut" +
      " FROM tafseal WHERE idkol=20 AND (kart_bank = 1) ORDER BY nam");

            mcb_bank.DataSource = ds.Tables[0];
            mcb_bank.DisplayMember = "nam";
            mcb_bank.ValueMember = "id";

            // The combo already holds a reference to Tables[0] as its DataSource when the DataSet
            // is disposed.
            ds.Dispose();

        }

        /// <summary>
        /// The counter list is read once at Load. set_pay_idcasttmp runs on each show, but this
        /// list is not reloaded afterwards, so it reflects idcasttmp_close as it was when the form
        /// opened.
        /// </summary>
        void select_tarafhesab()
        {

            // Only counters whose id appears in idcasttmp_close and whose stut is not 1 are
            // offered.
            DataSet ds = mainclass.selsql(" SELECT id, nam, stut FROM fn_maincast() fn_maincast_1 WHERE (stut <> 1)  and id in (select idcast from idcasttmp_close) ORDER BY nam");

            mcb_idcast.DataSource = ds.Tables[0];

            mcb_idcast.DisplayMember = "nam";
            mcb_idcast.ValueMember = "id";
        }





        /// <summary>
        /// Row order here fixes the indices that selsql switches on, so inserting or reordering a
        /// row shifts every case there.
        /// </summary>
        void select_type()
        {



            // The five types and their order are fixed in code, not read from the database;
            // SelectedIndex 0..4 matches ids 1..5.
            DataTable dt = new DataTable();
            dt.Columns.Add("id", typeof(int));
            dt.Columns.Add("nam", typeof(String));
            dt.Rows.Add(1, "نقد");
            dt.Rows.Add(2, "تخفیف");
            dt.Rows.Add(3, "کارت");
            dt.Rows.Add(4, "بن");
            dt.Rows.Add(5, "پیش پرداخت");

            // DataSource is set before ValueMember and DisplayMember, the same order the other
            // combo loaders use.
            mcb_type.DataSource = dt;
            mcb_type.ValueMember = "id";
            mcb_type.DisplayMember = "nam";








        }

        void select_user()
        {

            // Every user except id 38 is offered, sorted by name. The id becomes the uid
            // condition; picking a cashier with id 5 and nothing else under card gives
            // "(report_cur_pay_close.uid = 5) and typ=3 ".
            DataSet ds = mainclass.selsql("SELECT  id, nam FROM users  where id<>38  order by nam ");

            mcb_user.DataSource = ds.Tables[0];

            mcb_user.DisplayMember = "nam";
            mcb_user.ValueMember = "id";

            ds.Dispose();


        }

        /// <summary>
        /// The grid keeps its previous contents when selsql returns null; otherwise the first table
        /// replaces the data source.
        /// </summary>
        void select_list(string sqltxt)
        {
            // The empty DataSet created here is replaced at once by whatever selsql returns, which
            // may be null.
            DataSet ds = new DataSet();
            ds = mainclass.selsql(sqltxt);

            if (ds != null)
            {
                // Only the first table of the result is shown, and any further tables are ignored.
                // The grid's column layout comes from its design-time layout, not from this table.
                dg_listreportpayclose.DataSource = ds.Tables[0];


            }

        }

        /// <summary>
        /// Close raises FormClosed, so s.frm_close runs on this path too.
        /// </summary>
        private void bt_exit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void reportprc_KeyDown(object sender, KeyEventArgs e)
        {
            // The form sees these keys before the focused control because Load sets KeyPreview.
            switch (e.KeyCode)
            {
                // Enter moves focus to the next control, as Tab would.
                case Keys.Return:
                    {
                        SendKeys.Send("{tab}");
                        break;
                    }

                // Escape closes the form from any control, in the same way as the exit button.
                case Keys.Escape:
                    {
                        Close();
                        break;
                    }
            }

            // The flag is never cleared here. A Shift press anywhere on the form stays recorded
            // until a preview in bt_printlist_Click resets it, so the next grid print becomes a
            // preview even if Shift was pressed long before.
            if (e.Shift)
                shiftState = true;
        }

        private void reportprc_Shown(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Runs only from the show button. It rebuilds the whole query from the combos each time
        /// and keeps no earlier filter.
        /// </summary>
        void selsql()
        {

            // st goes back to "0" on each display; the text-change handlers set it to "1".
            st.Text = "0";




            // Conditions collect here without a leading "and"; the first filled filter starts the
            // string, and each later one prepends " and ".
            string sqltext = "";
            // This runs on every press of the show button, ahead of building the query.
            mainclass.runsql("exec set_pay_idcasttmp");
            // The case is the row index in the table built by select_type, not its id: 0 cash, 1
            // discount, 2 card, 3 voucher, 4 prepayment. Cash and prepayment each read their own
            // view, while the other three share report_cur_pay_close and are told apart by typ.
            // With no type chosen (index -1), no case matches and an empty string reaches
            // select_list.
            switch (mcb_type.SelectedIndex)
            {
                // Discount, card and voucher share the report_cur_pay_close view and differ only
                // in the typ condition, so the bank, counter and cashier filters below apply to
                // all three.
                case 1:
                case 2:
                case 3:


                    // Each filter is prefixed with " and " unless it is the first. Bank 7, counter
                    // 12 and card give "(report_cur_pay_close.idbank = 7) and
                    // (report_cur_pay_close.idcast =  12) and typ=3 ", which is then wrapped in
                    // where ( ... ) and ordered by dat, then fishno.
                    if (mcb_bank.SelectedIndex != -1)
                        if (sqltext.Length == 0)
                            sqltext = "(report_cur_pay_close.idbank = " +
                                   Convert.ToInt64(mcb_bank.Value) +
                                   ")";
                        else
                            sqltext = sqltext + " and (report_cur_pay_close.idbank =  " +
                                Convert.ToInt64(mcb_bank.Value) +
                                ")";



                    // The counter and cashier filters test the typed text, not SelectedIndex; the
                    // Leave handlers warn when that text matches no list item.
                    if (!string.IsNullOrEmpty(mcb_idcast.Text.Trim()))
                        if (sqltext.Length == 0)
                            sqltext = "(report_cur_pay_close.idcast = " +
                                   Convert.ToInt64(mcb_idcast.Value) +
                                   ")";
                        else
                            sqltext = sqltext + " and (report_cur_pay_close.idcast =  " +
                                Convert.ToInt64(mcb_idcast.Value) +
                                ")";



                    if (!string.IsNullOrEmpty(mcb_user.Text.Trim()))
                        if (sqltext.Length == 0)
                            sqltext = "(report_cur_pay_close.uid = " +
                                   Convert.ToInt64(mcb_user.Value) +
                                   ")";
                        else
                            sqltext = sqltext + " and (report_cur_pay_close.uid =  " +
                                Convert.ToInt64(mcb_user.Value) +
                                ")";

                    if (mcb_type.SelectedIndex == 0)
                    {
                        if (sqltext.Length == 0)
                            sqltext = " typ=1 ";
                        else
                            sqltext = sqltext + " and typ=1 ";
                    }

                    // typ equals the id column of the type table, which is the selected index plus
                    // one; picking card (index 2) adds " and typ=3 ".
                    if (mcb_type.SelectedIndex == 1)
                    {
                        if (sqltext.Length == 0)
                            sqltext = " typ=2 ";
                        else
                            sqltext = sqltext + " and typ=2 ";
                    }

                    if (mcb_type.SelectedIndex == 2)
                    {
                        if (sqltext.Length == 0)
                            sqltext = " typ=3 ";
                        else
                            sqltext = sqltext + " and typ=3 ";
                    }

                    // Voucher (index 3) adds typ=4, in line with id 4 in select_type.
                    if (mcb_type.SelectedIndex == 3)
                    {
                        if (sqltext.Length == 0)
                            sqltext = " typ=4 ";
                        else
                            sqltext = sqltext + " and typ=4 ";
                    }

                    // In these three cases a typ condition is always appended, so the where form
                    // is used. Discount with no other filter gives " SELECT * from
                    // report_cur_pay_close where ( typ=2 )   ORDER BY report_cur_pay_close.dat,
                    // report_cur_pay_close.fishno".
                    if (sqltext.Length > 0)
                        sqltext = " SELECT * from report_cur_pay_close where (" +
                            sqltext +
                            ")   ORDER BY report_cur_pay_close.dat, report_cur_pay_close.fishno";
                    else
                        sqltext = " SELECT * from report_cur_pay_close    ORDER BY report_cur_pay_close.dat, report_cur_pay_close.fishno";

                    break;

                case 0:

                    // The cash view takes no bank filter, so the bank choice is cleared to keep
                    // the screen in line with the query.
                    mcb_bank.SelectedIndex = -1;
                    // The cash view uses its own column prefix, report_cur_pay_naghdi, for the
                    // counter and cashier conditions; the bank combo is ignored.
                    if (!string.IsNullOrEmpty(mcb_idcast.Text.Trim()))
                        if (sqltext.Length == 0)
                            sqltext = "(report_cur_pay_naghdi.idcast = " +
                                   Convert.ToInt64(mcb_idcast.Value) +
                                   ")";
                        else
                            sqltext = sqltext + " and (report_cur_pay_naghdi.idcast =  " +
                                Convert.ToInt64(mcb_idcast.Value) +
                                ")";



                    if (!string.IsNullOrEmpty(mcb_user.Text.Trim()))
                        if (sqltext.Length == 0)
                            sqltext = "(report_cur_pay_naghdi.uid = " +
                                   Convert.ToInt64(mcb_user.Value) +
                                   ")";
                        else
                            sqltext = sqltext + " and (report_cur_pay_naghdi.uid =  " +
                                Convert.ToInt64(mcb_user.Value) +
                                ")";

                    // Counter 12 alone gives "where ((report_cur_pay_naghdi.idcast = 12))". With
                    // no counter and no cashier, the plain SELECT returns every row of the cash
                    // view, ordered by dat and then fishno.
                    if (sqltext.Length > 0)
                        sqltext = " SELECT * from report_cur_pay_naghdi where (" +
                            sqltext +
                            ")   ORDER BY report_cur_pay_naghdi.dat, report_cur_pay_naghdi.fishno";
                    else
                        sqltext = " SELECT * from report_cur_pay_naghdi    ORDER BY report_cur_pay_naghdi.dat, report_cur_pay_naghdi.fishno";

                    break;

                case 4:

                    // As with cash, prepayment rows are filtered only by counter and cashier, and
                    // the bank choice is cleared.
                    mcb_bank.SelectedIndex = -1;
                    // Prepayment conditions use the report_cur_pay_pish_pardakht prefix, and the
                    // query is built in the same way as the cash case.
                    if (!string.IsNullOrEmpty(mcb_idcast.Text.Trim()))
                        if (sqltext.Length == 0)
                            sqltext = "(report_cur_pay_pish_pardakht.idcast = " +
                                   Convert.ToInt64(mcb_idcast.Value) +
                                   ")";
                        else
                            sqltext = sqltext + " and (report_cur_pay_pish_pardakht.idcast =  " +
                                Convert.ToInt64(mcb_idcast.Value) +
                                ")";



                    if (!string.IsNullOrEmpty(mcb_user.Text.Trim()))
                        if (sqltext.Length == 0)
                            sqltext = "(report_cur_pay_pish_pardakht.uid = " +
                                   Convert.ToInt64(mcb_user.Value) +
                                   ")";
                        else
                            sqltext = sqltext + " and (report_cur_pay_pish_pardakht.uid =  " +
                                Convert.ToInt64(mcb_user.Value) +
                                ")";

                    // With no counter and no cashier, every prepayment row in the view is listed,
                    // ordered by dat and then fishno.
                    if (sqltext.Length > 0)
                        sqltext = " SELECT * from report_cur_pay_pish_pardakht where (" +
                            sqltext +
                            ")   ORDER BY report_cur_pay_pish_pardakht.dat, report_cur_pay_pish_pardakht.fishno";
                    else
                        sqltext = " SELECT * from report_cur_pay_pish_pardakht    ORDER BY report_cur_pay_pish_pardakht.dat, report_cur_pay_pish_pardakht.fishno";

                    break;

            }

            select_list(sqltext);
        }

        private void tb_azdat_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        private void tb_azdat_Leave(object sender, EventArgs e)
        {
        }

        private void tb_ta_Leave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Prints through the report_pay_close.mrt template. The rows, titles and combo texts are
        /// gathered first, then the file is checked, loaded, filled and printed or shown inside one
        /// try block.
        /// </summary>
        private void bt_print_Click(object sender, EventArgs e)
        {
            DataTable detail = new DataTable();


            // Rows come from the grid through main.get_data_with_sort, not from the last query, so
            // that helper decides which rows, in what order, reach the report.
            detail = main.get_data_with_sort(dg_listreportpayclose);


            // When the grid yields no rows, nothing is printed and no message is shown.
            if (detail.Rows.Count > 0)
            {
                DataTable dt = mainclass.Get_title();
                // A fresh StiReport is created on each click, so no text set by an earlier print
                // carries over.
                StiReport report2 = new StiReport();

                // These take the displayed text of the cashier and type combos, so the template
                // shows names rather than ids. Each is empty when its combo is blank.
                string nam = mcb_user.Text;
                string hazine = mcb_type.Text;

                // t1 is never assigned after this, so txt_t1 always receives an empty string.
                string t1 = "";

                // The same name is used for the existence check and for the path that is loaded,
                // so the two always refer to the same file name.
                const string rptname = "report_pay_close.mrt";
                // These locals hide the title1 and title2 fields, which are filled only in
                // bt_printlist_Click for the page header. The titles stay empty when Get_title
                // returns no rows.
                string title1 = "";
                string title2 = "";
                if (dt.Rows.Count > 0)
                {
                    title1 = dt.Rows[0]["title1"].ToString();
                    title2 = dt.Rows[0]["title2"].ToString();
                }
                
                try
                {
                   
                    // The template is checked by objstimal before the registry is read. A missing
                    // file stops with a message, and nothing is printed or logged.
                    if (!objstimal.isReportExists(rptname))
                    {
                        MessageBox.Show("در مسیر موجود نیست report_pay_close.mrt فایل\n!!!!توقف عملیات چاپ", "نرم افزار حسابداري صبا", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign);
                        return;
                    }

                    // The template folder is read from HKLM\software\cyvelin, value pathsandogh,
                    // defaulting to the text "null". If either key is absent, OpenSubKey returns
                    // null and the resulting exception lands in the catch below, which shows the
                    // printer message.
                    string p = Registry.LocalMachine.OpenSubKey("software").OpenSubKey("cyvelin").GetValue("pathsandogh", "null").ToString();




                    // The path is the registry folder joined with a backslash, so a folder value
                    // of C:\rep gives C:\rep\report_pay_close.mrt. With the default "null" it
                    // becomes the relative path null\report_pay_close.mrt.
                    string pathreport = p + "\\" + rptname;
                    report2.Load(pathreport);
                    // Template text boxes are matched by component name; each of these names must
                    // be an StiText, otherwise the cast throws into the same catch.
                    foreach (Stimulsoft.Report.Components.StiComponent cmp in report2.GetComponents())
                    {
                        // Each name is compared against every component. A template missing one of
                        // these names simply leaves that value unset, with no error.
                        if (cmp.Name == "txt_title1")
                        {
                            ((Stimulsoft.Report.Components.StiText)cmp).Text = title1;
                        }
                        if (cmp.Name == "txt_title2")
                        {
                            ((Stimulsoft.Report.Components.StiText)cmp).Text = title2;
                        }

                        if (cmp.Name == "txt_nam")
                        {
                            ((Stimulsoft.Report.Components.StiText)cmp).Text = nam;
                        }

                        if (cmp.Name == "txt_hazine")
                        {
                            ((Stimulsoft.Report.Components.StiText)cmp).Text = hazine;
                        }



                        if (cmp.Name == "txt_t1")
                        {
                            ((Stimulsoft.Report.Components.StiText)cmp).Text = t1;
                        }




                    }





                    // Data is registered after the text boxes are set and before Show or Print
                    // renders them.
                    report2.RegData(detail);
                    
                    if (shiftstate == 1)
                    {

                        // The flag is cleared before Show, so the next template print goes to the
                        // printer unless Shift is recorded again.
                        shiftstate = 0;
                        report2.Show();
                    }
                    else
                    {
                        // No printer dialog appears; the report goes straight to the printer.
                        report2.PrinterSettings.ShowDialog = false;
                        report2.Print();
                    }







                }

                catch (Exception er)
                {
                    // Registry, load, cast, RegData and print failures all end here. The user sees
                    // the printer message, and the exception text is logged through
                    // run_sp.set_exception_log under the label "no_sp,Btn_ListPrint_Click()".
                    MessageBox.Show(" پرينتر و يا تنظيمات مربوط به آن را بررسي نماييد", "صبا", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign);
                    run_sp.set_exception_log(this.Name, "no_sp,Btn_ListPrint_Click()", er.Message, "");

                }



            }
        }

        private void tb_azdat_TextChanged(object sender, EventArgs e)
        {
            // Each text change marks st as "1", and selsql sets it back to "0" on the next show.
            st.Text = "1";
        }

        private void tb_ta_TextChanged(object sender, EventArgs e)
        {
            st.Text = "1";
        }

        private void tb_azfa_TextChanged(object sender, EventArgs e)
        {
            st.Text = "1";
        }

        /// <summary>
        /// Wired to the counter combo's Leave. Text that matches no list item brings a warning and
        /// returns focus to the combo, so selsql does not meet typed text without a selected value
        /// there.
        /// </summary>
        private void mcb_anbar_Leave(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(mcb_idcast.Text) &&
                mcb_idcast.SelectedIndex == -1)
            {
                MessageBox.Show("لطفا نام انبار را با دقت وارد کنید", "نرم افزار حسابداري صبا", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign);
                mcb_idcast.Focus();
            }
        }

        /// <summary>
        /// Wired to the cashier combo's Leave, with the same unmatched-text check and focus return
        /// as the counter combo.
        /// </summary>
        private void mcb_nam_Leave(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(mcb_user.Text) &&
                mcb_user.SelectedIndex == -1)
            {
                MessageBox.Show("لطفا نام طرف حساب را با دقت وارد کنید", "نرم افزار حسابداري صبا", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign);
                mcb_user.Focus();
            }
        }

        /// <summary>
        /// The same unmatched-text check applied to the payment type combo.
        /// </summary>
        private void mcb_hazine_Leave(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(mcb_type.Text) &&
                mcb_type.SelectedIndex == -1)
            {
                MessageBox.Show("لطفا نوع فاکتور را با دقت وارد کنید", "نرم افزار حسابداري صبا", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign);
                mcb_type.Focus();
            }
        }
        private void dg_list_KeyDown(object sender, KeyEventArgs e)
        {
            // Delete hides the focused column in the grid and removes no data; the CurrentColumn
            // check skips the case where no column has focus.
            if (e.KeyCode == Keys.Delete && dg_listreportpayclose.CurrentColumn != null)
            {
                dg_listreportpayclose.CurrentColumn.Visible = false;
            }
        }
        private void bt_exit_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Left)
            {
                bt_print.Focus();
                // IsInputKey makes the arrow reach KeyDown instead of the default focus move. In
                // this right-to-left layout, Left goes to print and Right to the grid.
                e.IsInputKey = true;
            }
            if (e.KeyCode == Keys.Right)
            {
                dg_listreportpayclose.Focus();
                e.IsInputKey = true;
            }


        }

        /// <summary>
        /// Shift is recorded for any key that reaches the print button while Shift is held, Shift
        /// itself included. Only bt_print_Click reads this flag, not bt_printlist_Click.
        /// </summary>
        private void bt_print_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.Shift)
                shiftstate = 1;

            // Right moves from print to exit; Shift has already been recorded above.
            if (e.KeyCode == Keys.Right)
            {
                bt_exit.Focus();
                e.IsInputKey = true;
            }


        }

        private void st_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {

        }


        /// <summary>
        /// Records Shift in the same template-print flag. Left is only marked as an input key, with
        /// no focus change, while Right moves to the print button.
        /// </summary>
        private void bt_printmoshtari_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // This writes shiftstate, the flag that bt_print_Click reads, not shiftState.
            if (e.Shift)
                shiftstate = 1;

            if (e.KeyCode == Keys.Left)
                e.IsInputKey = true;



            if (e.KeyCode == Keys.Right)
            {
                bt_print.Focus();
                e.IsInputKey = true;
            }




        }

        /// <summary>
        /// Delete clears the counter selection.
        /// </summary>
        private void mcb_anbar_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                mcb_idcast.SelectedIndex = -1;

            }
        }
        /// <summary>
        /// Load runs before the form is first shown. Returning after Close keeps the combo loaders
        /// from querying for a user without access.
        /// </summary>
        private void reportprc_Load(object sender, EventArgs e)
        {
            // Without permission 1255 the form closes before any list is loaded, and the return
            // keeps the rest of Load from running.
            if (!mainclass.cup(1255))
            {
                MessageBox.Show("شما مجوز ورود به اين بخش را نداريد", "نرم افزار حسابداري صبا", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign);
                this.Close();
                return;
            }







            // Paired with s.frm_close in FormClosed.
            s.frm_load(this);
            rpti.userset();

            // Each combo is filled once here and never refilled while the form stays open.
            select_type();
            select_tarafhesab();
            
            select_user();
           
            // The bank list loads last. It matters only for discount, card and voucher, since cash
            // and prepayment clear it.
            select_bank();



            // Lets the form's KeyDown see keys before child controls, for Enter-as-Tab, Escape to
            // close and the Shift flag.
            KeyPreview = true;






        }

        private void reportprc_Leave(object sender, EventArgs e)
        {

        }
       
        private void tb_azdat_Enter(object sender, EventArgs e)
        {
           
        }

        private void tb_ta_Enter(object sender, EventArgs e)
        {
           
        }

        private void tb_azfa_Enter(object sender, EventArgs e)
        {
          
        }
        private void tb_tafa_Enter(object sender, EventArgs e)
        {
         
        }

        private void mcb_kala_Enter(object sender, EventArgs e)
        {
          
        }

        private void mcb_anbar_Enter(object sender, EventArgs e)
        {
          
        }

        private void mcb_nam_Enter(object sender, EventArgs e)
        {
           
        }

        private void mcb_hazine_Enter(object sender, EventArgs e)
        {
           
        }


        private void dg_list_Enter(object sender, EventArgs e)
        {
          

        }
        private void dg_list_Leave(object sender, EventArgs e)
        {

        }

        private void bt_exit_Enter(object sender, EventArgs e)
        {
        }

        private void bt_exit_Leave(object sender, EventArgs e)
        {
        }

        private void bt_print_Enter(object sender, EventArgs e)
        {
        }
        private void bt_print_Leave(object sender, EventArgs e)
        {
        }


        private void bt_printmoshtari_Enter(object sender, EventArgs e)
        {
        }

        private void bt_printmoshtari_Leave(object sender, EventArgs e)
        {
        }

        private void st_Enter(object sender, EventArgs e)
        {
        }

        private void st_Leave(object sender, EventArgs e)
        {
        }
        private void textBox1_Enter(object sender, EventArgs e)
        {

        }

        private void textBox1_Leave(object sender, EventArgs e)
        {

        }

        private void textBox2_Enter(object sender, EventArgs e)
        {

        }

        private void textBox2_Leave(object sender, EventArgs e)
        {

        }

        private void textBox3_Enter(object sender, EventArgs e)
        {

        }

        private void textBox3_Leave(object sender, EventArgs e)
        {

        }

        private void bt_printmoshtari_Click(object sender, EventArgs e)
        {

        }
        private void mcb_visitor_Enter(object sender, EventArgs e)
        {
           
        }
        /// <summary>
        /// Delete clears the cashier selection.
        /// </summary>
        private void mcb_nam_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                // Clearing the index leaves the cashier text empty, and the Text check in selsql
                // then skips the uid condition.
                mcb_user.SelectedIndex = -1;

            }

        }

        /// <summary>
        /// Delete clears the payment type selection.
        /// </summary>
        private void mcb_hazine_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                // With no type selected, selsql matches no case and builds no query.
                mcb_type.SelectedIndex = -1;

            }
        }

        private void dg_listreportprc_MouseClick(object sender, MouseEventArgs e)
        {
            // A right-click opens frmgridxsetting on this grid.
            if (e.Button == MouseButtons.Right)
            {
                frmgridxsetting g = new frmgridxsetting(dg_listreportpayclose);
                g.Show();
            }
        }

        /// <summary>
        /// Runs on every close path: the exit button, Escape, and the Close in Load when permission
        /// is refused.
        /// </summary>
        private void reportprc_FormClosed(object sender, FormClosedEventArgs e)
        {
            s.frm_close(this);
        }

        /// <summary>
        /// Attached to the grid print document in bt_printlist_Click and called for each page.
        /// </summary>
        private void gridEXPrintDocument1_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            // Collapsed grouping and printing of collapsed rows are set again on every page, on
            // top of the settings applied before printing.
            gridexprintdoc.GridEX.GroupMode = Janus.Windows.GridEX.GroupMode.Collapsed;
            gridexprintdoc.PrintCollapsedRows = true;
            int wig;
            // PaperSize is stated for portrait in hundredths of an inch, so in landscape the page
            // width is its height. Titles are centred: on an 827-wide page, a 200-wide title
            // starts at 413 - 100 = 313.
            if (gridexprintdoc.DefaultPageSettings.Landscape)
                wig = gridexprintdoc.DefaultPageSettings.PaperSize.Height;
            else
                wig = gridexprintdoc.DefaultPageSettings.PaperSize.Width;

            Pen penBlack2 = new Pen(Color.Black, 2);

            Rectangle recStksProfile = new Rectangle(35, 0, wig - 65, 90);
            // The same bold Tahoma 10 font is used both to measure and to draw, so the centring
            // below matches what is printed.
            Font fontModGridTitle = new Font("Tahoma", 10, FontStyle.Bold);
            e.Graphics.DrawString(title1, fontModGridTitle, Brushes.Black, wig / 2 - e.Graphics.MeasureString(title1, fontModGridTitle).Width / 2, 25);
            e.Graphics.DrawString(title2, fontModGridTitle, Brushes.Black, wig / 2 - e.Graphics.MeasureString(title2, fontModGridTitle).Width / 2, 55);
        }
        /// <summary>
        /// Prints the grid as it is displayed, using the Janus print document. The title lines are
        /// taken from Get_title and drawn by the page handler above the 110 top margin.
        /// </summary>
        private void bt_printlist_Click(object sender, EventArgs e)
        {
            // Only the first row of Get_title is read, for the same title1/title2 columns that
            // bt_print_Click uses.
            DataTable seting = mainclass.Get_title();
            title1 = seting.Rows[0]["title1"].ToString();
            title2 = seting.Rows[0]["title2"].ToString();
            // The print document's settings are fetched, changed and assigned back, so the top
            // margin set below is what the document prints with.
            PrinterSettings settings = gridexprintdoc.PrinterSettings;
            // A top margin of 110 leaves room for the two titles that the page handler draws at y
            // 25 and 55.
            settings.DefaultPageSettings.Margins.Top = 110;
            gridexprintdoc.PrinterSettings = settings;

            // Groups and records are collapsed before printing; PrintCollapsedRows keeps the rows
            // inside collapsed groups in the output.
            dg_listreportpayclose.GroupMode = Janus.Windows.GridEX.GroupMode.Collapsed;
            dg_listreportpayclose.CollapseGroups();
            dg_listreportpayclose.CollapseRecords();

            // The document prints whatever this grid holds at the time of the click, including
            // column visibility, sorting and grouping changed by the user.
            gridexprintdoc.GridEX = dg_listreportpayclose;
            gridexprintdoc.GridEX.GroupMode = Janus.Windows.GridEX.GroupMode.Collapsed;
            gridexprintdoc.PrintHierarchical = true;
           
            gridexprintdoc.PrintCollapsedRows = true;

            gridexprintdoc.PrintPage += new PrintPageEventHandler(gridEXPrintDocument1_PrintPage);

      
            prntprewdialog.Document = gridexprintdoc;
            gridexprintdoc.ExpandFarColumn = false;
            // Only the preview window is maximised; direct printing does not open it.
            prntprewdialog.WindowState = FormWindowState.Maximized;

            try
            {
                // With Shift held, a maximised preview opens; otherwise the grid prints at once.
                if (shiftState)
                    
                {
                    prntprewdialog.ShowDialog();
                   
                    shiftState = false;
                }
                else
                    gridexprintdoc.Print();
            }
            catch (Exception er)
            {
                
                // Unlike the template path, this shows the exception's own message, then logs it
                // with the label "bt_printlist_Click()" and "0".
                MessageBox.Show(er.Message, "نرم افزار حسابداري صبا", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign);
                run_sp.set_exception_log(this.Name, "bt_printlist_Click()", er.Message, "0");

            }
        }




        private void textBox2_Click(object sender, EventArgs e)
        {

        }

        private void cmb_tasvie_Enter(object sender, EventArgs e)
        {
           
        }

    

        private void uiButton1_Click(object sender, EventArgs e)
        {
            try
            {
                // Toggles the grid's filter row between automatic and none; any exception here is
                // ignored.
                if (dg_listreportpayclose.FilterMode == FilterMode.Automatic)
                    dg_listreportpayclose.FilterMode = FilterMode.None;
                else
                    dg_listreportpayclose.FilterMode = FilterMode.Automatic;
            }
            catch
            {

            }
        }

        private void btn_send_Click(object sender, EventArgs e)
        {
            // The grid control itself is passed, so the export follows the grid's current rows and
            // columns as handled by s.sendToExcell, not the last query text.
            s.sendToExcell(dg_listreportpayclose);

            

        }




        private void reportprc_FormClosing(object sender, FormClosingEventArgs e)
        {
           

        }

        private void label21_Click(object sender, EventArgs e)
        {

        }

        private void dg_listreportprc_FormattingRow(object sender, RowLoadEventArgs e)
        {

        }

        private void label20_Click(object sender, EventArgs e)
        {

        }

        private void cmb_kalagroup_Enter(object sender, EventArgs e)
        {
            
        }

        private void mcb_hazine_FontChanged(object sender, EventArgs e)
        {

        }

        private void lvl5_Enter(object sender, EventArgs e)
        {

        }

        private void lvl6_Enter(object sender, EventArgs e)
        {

        }

        private void ntb_sum_numbf_Enter(object sender, EventArgs e)
        {

        }

        private void tb_sum_numbkharid_Enter(object sender, EventArgs e)
        {

        }

        private void tb_sum_visits_Enter(object sender, EventArgs e)
        {

        }

        private void txt_sumnumb_Enter(object sender, EventArgs e)
        {

        }

        private void textBox5_Enter(object sender, EventArgs e)
        {

        }

        private void textBox4_Enter(object sender, EventArgs e)
        {

        }

        private void tb_sum_seal_khales_Enter(object sender, EventArgs e)
        {

        }

        private void tb_sum_ptk_bay_Enter(object sender, EventArgs e)
        {

        }

        private void tb_sum_ptk_seal_Enter(object sender, EventArgs e)
        {

        }

        private void ntb_sum_numbf_Leave(object sender, EventArgs e)
        {

        }

        private void tb_sum_numbkharid_Leave(object sender, EventArgs e)
        {

        }

        private void tb_sum_visits_Leave(object sender, EventArgs e)
        {

        }

        private void txt_sumnumb_Leave(object sender, EventArgs e)
        {
        } 

        private void textBox5_Leave(object sender, EventArgs e)
        {

        }

        private void textBox4_Leave(object sender, EventArgs e)
        {

        }

        private void tb_sum_seal_khales_Leave(object sender, EventArgs e)
        {

        }

        private void tb_sum_ptk_bay_Leave(object sender, EventArgs e)
        {

        }

        private void tb_sum_ptk_seal_Leave(object sender, EventArgs e)
        {

        }



        private void uiButton2_Click(object sender, EventArgs e)
        {

            // Every press rebuilds and reruns the query from the combos' current state.
            selsql();

        }

        private void label17_Click(object sender, EventArgs e)
        {

        }

      

        private void btn_help_Click(object sender, EventArgs e)
        {

        }

        private void report_pay_close_Resize(object sender, EventArgs e)
        {
            this.
          ResumeLayout();
        }

        /// <summary>
        /// Disposes the designer's component container when present, then the base form.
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
        /// Designer layout for the form. The counter combo's events go to the mcb_anbar_* handlers
        /// and the cashier combo's events to mcb_nam_*. The show, print, exit and Excel buttons
        /// each get a Click handler. The grid is wired for KeyDown, MouseClick and FormattingRow,
        /// and the form for Load, KeyDown, FormClosed and Resize. Combo and grid column layouts are
        /// read from resource strings. The grid starts collapsed, with three frozen columns and a
        /// total row fixed at the bottom.
        /// </summary>
        private void InitializeComponent()
        {
            Janus.Windows.GridEX.GridEXLayout mcb_type_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(report_cur_pay_close));
            Janus.Windows.GridEX.GridEXLayout mcb_bank_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
            Janus.Windows.GridEX.GridEXLayout mcb_idcast_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
            Janus.Windows.GridEX.GridEXLayout mcb_user_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
            Janus.Windows.GridEX.GridEXLayout dg_listreportpayclose_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
            this.uiGroupBox1 = new Janus.Windows.EditControls.UIGroupBox();
            this.mcb_type = new Janus.Windows.GridEX.EditControls.MultiColumnCombo();
            this.mcb_bank = new Janus.Windows.GridEX.EditControls.MultiColumnCombo();
            this.label1 = new System.Windows.Forms.Label();
            this.uiButton2 = new Janus.Windows.EditControls.UIButton();
            this.mcb_idcast = new Janus.Windows.GridEX.EditControls.MultiColumnCombo();
            this.label7 = new System.Windows.Forms.Label();
            this.mcb_user = new Janus.Windows.GridEX.EditControls.MultiColumnCombo();
            this.label5 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.dg_listreportpayclose = new Janus.Windows.GridEX.GridEX();
            this.bt_exit = new Janus.Windows.EditControls.UIButton();
            this.bt_print = new Janus.Windows.EditControls.UIButton();
            this.st = new System.Windows.Forms.TextBox();
            this.btn_send = new Janus.Windows.EditControls.UIButton();
            ((System.ComponentModel.ISupportInitialize)(this.uiGroupBox1)).BeginInit();
            this.uiGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mcb_type)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mcb_bank)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mcb_idcast)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mcb_user)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dg_listreportpayclose)).BeginInit();
            this.SuspendLayout();
            // 
            // uiGroupBox1
            // 
            this.uiGroupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.uiGroupBox1.Controls.Add(this.mcb_type);
            this.uiGroupBox1.Controls.Add(this.mcb_bank);
            this.uiGroupBox1.Controls.Add(this.label1);
            this.uiGroupBox1.Controls.Add(this.uiButton2);
            this.uiGroupBox1.Controls.Add(this.mcb_idcast);
            this.uiGroupBox1.Controls.Add(this.label7);
            this.uiGroupBox1.Controls.Add(this.mcb_user);
            this.uiGroupBox1.Controls.Add(this.label5);
            this.uiGroupBox1.Controls.Add(this.label8);
            this.uiGroupBox1.Location = new System.Drawing.Point(0, 0);
            this.uiGroupBox1.Name = "uiGroupBox1";
            this.uiGroupBox1.Size = new System.Drawing.Size(677, 84);
            this.uiGroupBox1.TabIndex = 0;
            // 
            // mcb_type
            // 
            this.mcb_type.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mcb_type.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
            this.mcb_type.ControlThemedAreas = Janus.Windows.GridEX.ControlThemedAreas.None;
            mcb_type_DesignTimeLayout.LayoutString = resources.GetString("mcb_type_DesignTimeLayout.LayoutString");
            this.mcb_type.DesignTimeLayout = mcb_type_DesignTimeLayout;
            this.mcb_type.FlatBorderColor = System.Drawing.Color.Black;
            this.mcb_type.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mcb_type.ForeColor = System.Drawing.Color.MidnightBlue;
            this.mcb_type.Location = new System.Drawing.Point(224, 55);
            this.mcb_type.Name = "mcb_type";
            this.mcb_type.SelectedIndex = -1;
            this.mcb_type.SelectedItem = null;
            this.mcb_type.Size = new System.Drawing.Size(148, 22);
            this.mcb_type.TabIndex = 5;
            this.mcb_type.Tag = "label8,se";
            this.mcb_type.TextAlignment = Janus.Windows.GridEX.TextAlignment.Center;
            // 
            // mcb_bank
            // 
            this.mcb_bank.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mcb_bank.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
            this.mcb_bank.ControlThemedAreas = Janus.Windows.GridEX.ControlThemedAreas.None;
            mcb_bank_DesignTimeLayout.LayoutString = resources.GetString("mcb_bank_DesignTimeLayout.LayoutString");
            this.mcb_bank.DesignTimeLayout = mcb_bank_DesignTimeLayout;
            this.mcb_bank.FlatBorderColor = System.Drawing.Color.Black;
            this.mcb_bank.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mcb_bank.ForeColor = System.Drawing.Color.MidnightBlue;
            this.mcb_bank.Location = new System.Drawing.Point(448, 20);
            this.mcb_bank.Name = "mcb_bank";
            this.mcb_bank.SelectedIndex = -1;
            this.mcb_bank.SelectedItem = null;
            this.mcb_bank.Size = new System.Drawing.Size(148, 22);
            this.mcb_bank.TabIndex = 2;
            this.mcb_bank.Tag = "label8,se";
            this.mcb_bank.TextAlignment = Janus.Windows.GridEX.TextAlignment.Center;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.DarkSlateBlue;
            this.label1.Location = new System.Drawing.Point(606, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(51, 14);
            this.label1.TabIndex = 38;
            this.label1.Text = "نام بانک:";
            // 
            // uiButton2
            // 
            this.uiButton2.ActiveFormatStyle.ForeColor = System.Drawing.Color.BlueViolet;
            this.uiButton2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.uiButton2.Appearance = Janus.Windows.UI.Appearance.Flat;
            this.uiButton2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uiButton2.ImageHorizontalAlignment = Janus.Windows.EditControls.ImageHorizontalAlignment.Center;
            this.uiButton2.ImageVerticalAlignment = Janus.Windows.EditControls.ImageVerticalAlignment.Near;
            this.uiButton2.Location = new System.Drawing.Point(117, 22);
            this.uiButton2.Name = "uiButton2";
            this.uiButton2.Office2007ColorScheme = Janus.Windows.UI.Office2007ColorScheme.Custom;
            this.uiButton2.Office2007CustomColor = System.Drawing.Color.SteelBlue;
            this.uiButton2.ShowFocusRectangle = false;
            this.uiButton2.Size = new System.Drawing.Size(69, 56);
            this.uiButton2.StateStyles.FormatStyle.ForeColor = System.Drawing.Color.Indigo;
            this.uiButton2.StateStyles.SelectedFormatStyle.FontBold = Janus.Windows.UI.TriState.True;
            this.uiButton2.TabIndex = 6;
            this.uiButton2.Tag = "sh";
            this.uiButton2.Text = "نمایش";
            this.uiButton2.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.uiButton2.Click += new System.EventHandler(this.uiButton2_Click);
            // 
            // mcb_idcast
            // 
            this.mcb_idcast.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mcb_idcast.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
            this.mcb_idcast.ControlThemedAreas = Janus.Windows.GridEX.ControlThemedAreas.None;
            mcb_idcast_DesignTimeLayout.LayoutString = resources.GetString("mcb_idcast_DesignTimeLayout.LayoutString");
            this.mcb_idcast.DesignTimeLayout = mcb_idcast_DesignTimeLayout;
            this.mcb_idcast.FlatBorderColor = System.Drawing.Color.Black;
            this.mcb_idcast.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mcb_idcast.ForeColor = System.Drawing.Color.MidnightBlue;
            this.mcb_idcast.Location = new System.Drawing.Point(447, 55);
            this.mcb_idcast.Name = "mcb_idcast";
            this.mcb_idcast.SelectedIndex = -1;
            this.mcb_idcast.SelectedItem = null;
            this.mcb_idcast.Size = new System.Drawing.Size(148, 22);
            this.mcb_idcast.TabIndex = 3;
            this.mcb_idcast.Tag = "label8,se";
            this.mcb_idcast.TextAlignment = Janus.Windows.GridEX.TextAlignment.Center;
            this.mcb_idcast.Enter += new System.EventHandler(this.mcb_anbar_Enter);
            this.mcb_idcast.KeyDown += new System.Windows.Forms.KeyEventHandler(this.mcb_anbar_KeyDown);
            this.mcb_idcast.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tb_azdat_KeyPress);
            this.mcb_idcast.Leave += new System.EventHandler(this.mcb_anbar_Leave);
            // 
            // label7
            // 
            this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.ForeColor = System.Drawing.Color.DarkSlateBlue;
            this.label7.Location = new System.Drawing.Point(376, 24);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(33, 14);
            this.label7.TabIndex = 23;
            this.label7.Text = "کاریر:";
            // 
            // mcb_user
            // 
            this.mcb_user.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mcb_user.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
            this.mcb_user.ControlThemedAreas = Janus.Windows.GridEX.ControlThemedAreas.None;
            mcb_user_DesignTimeLayout.LayoutString = resources.GetString("mcb_user_DesignTimeLayout.LayoutString");
            this.mcb_user.DesignTimeLayout = mcb_user_DesignTimeLayout;
            this.mcb_user.FlatBorderColor = System.Drawing.Color.Black;
            this.mcb_user.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mcb_user.ForeColor = System.Drawing.Color.MidnightBlue;
            this.mcb_user.Location = new System.Drawing.Point(224, 20);
            this.mcb_user.Name = "mcb_user";
            this.mcb_user.SelectedIndex = -1;
            this.mcb_user.SelectedItem = null;
            this.mcb_user.Size = new System.Drawing.Size(148, 22);
            this.mcb_user.TabIndex = 4;
            this.mcb_user.Tag = "label7,se";
            this.mcb_user.TextAlignment = Janus.Windows.GridEX.TextAlignment.Center;
            this.mcb_user.Enter += new System.EventHandler(this.mcb_nam_Enter);
            this.mcb_user.KeyDown += new System.Windows.Forms.KeyEventHandler(this.mcb_nam_KeyDown);
            this.mcb_user.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tb_azdat_KeyPress);
            this.mcb_user.Leave += new System.EventHandler(this.mcb_nam_Leave);
            // 
            // label5
            // 
            this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.ForeColor = System.Drawing.Color.DarkSlateBlue;
            this.label5.Location = new System.Drawing.Point(375, 58);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(66, 14);
            this.label5.TabIndex = 15;
            this.label5.Text = "نوع پرداخت:";
            // 
            // label8
            // 
            this.label8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.ForeColor = System.Drawing.Color.DarkSlateBlue;
            this.label8.Location = new System.Drawing.Point(595, 58);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(67, 14);
            this.label8.TabIndex = 25;
            this.label8.Text = "کانتر فروش:";
            // 
            // dg_listreportpayclose
            // 
            this.dg_listreportpayclose.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dg_listreportpayclose.BuiltInTextsData = "<LocalizableData ID=\"LocalizableStrings\" Collection=\"true\"><GroupByBoxInfo>لطفا فیلد مورد نظر را جهت گروه بندی به اینجا بکشید</GroupByBoxInfo></LocalizableData>";
            dg_listreportpayclose_DesignTimeLayout.LayoutString = resources.GetString("dg_listreportpayclose_DesignTimeLayout.LayoutString");
            this.dg_listreportpayclose.DesignTimeLayout = dg_listreportpayclose_DesignTimeLayout;
            this.dg_listreportpayclose.EnterKeyBehavior = Janus.Windows.GridEX.EnterKeyBehavior.NextCell;
            this.dg_listreportpayclose.FilterRowFormatStyle.BackColor = System.Drawing.Color.GhostWhite;
            this.dg_listreportpayclose.FilterRowFormatStyle.BackColorGradient = System.Drawing.Color.CornflowerBlue;
            this.dg_listreportpayclose.FilterRowFormatStyle.BackgroundGradientMode = Janus.Windows.GridEX.BackgroundGradientMode.Vertical;
            this.dg_listreportpayclose.FilterRowUpdateMode = Janus.Windows.GridEX.FilterRowUpdateMode.WhenValueChanges;
            this.dg_listreportpayclose.FocusCellDisplayMode = Janus.Windows.GridEX.FocusCellDisplayMode.UseFocusCellFormatStyle;
            this.dg_listreportpayclose.FocusCellFormatStyle.BackColor = System.Drawing.Color.PowderBlue;
            this.dg_listreportpayclose.FocusCellFormatStyle.BackColorGradient = System.Drawing.Color.PowderBlue;
            this.dg_listreportpayclose.FocusCellFormatStyle.BackgroundGradientMode = Janus.Windows.GridEX.BackgroundGradientMode.Vertical;
            this.dg_listreportpayclose.FocusCellFormatStyle.ForeColor = System.Drawing.Color.Yellow;
            this.dg_listreportpayclose.FocusStyle = Janus.Windows.GridEX.FocusStyle.Solid;
            this.dg_listreportpayclose.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.dg_listreportpayclose.FrozenColumns = 3;
            this.dg_listreportpayclose.GridLineStyle = Janus.Windows.GridEX.GridLineStyle.Solid;
            this.dg_listreportpayclose.GroupByBoxFormatStyle.BackColor = System.Drawing.Color.AliceBlue;
            this.dg_listreportpayclose.GroupMode = Janus.Windows.GridEX.GroupMode.Collapsed;
            this.dg_listreportpayclose.HeaderFormatStyle.ForeColor = System.Drawing.Color.DarkSlateBlue;
            this.dg_listreportpayclose.HideSelection = Janus.Windows.GridEX.HideSelection.HighlightInactive;
            this.dg_listreportpayclose.Location = new System.Drawing.Point(0, 89);
            this.dg_listreportpayclose.Name = "dg_listreportpayclose";
            this.dg_listreportpayclose.RecordNavigator = true;
            this.dg_listreportpayclose.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.dg_listreportpayclose.RowFormatStyle.ForeColor = System.Drawing.Color.DarkSlateBlue;
            this.dg_listreportpayclose.SelectedFormatStyle.BackColor = System.Drawing.Color.LightSteelBlue;
            this.dg_listreportpayclose.SelectedFormatStyle.BackColorGradient = System.Drawing.Color.LightSteelBlue;
            this.dg_listreportpayclose.SelectedFormatStyle.BackgroundGradientMode = Janus.Windows.GridEX.BackgroundGradientMode.Vertical;
            this.dg_listreportpayclose.SelectedFormatStyle.ForeColor = System.Drawing.Color.Yellow;
            this.dg_listreportpayclose.SelectedInactiveFormatStyle.BackColor = System.Drawing.Color.LightCyan;
            this.dg_listreportpayclose.Size = new System.Drawing.Size(677, 371);
            this.dg_listreportpayclose.TabIndex = 0;
            this.dg_listreportpayclose.TabKeyBehavior = Janus.Windows.GridEX.TabKeyBehavior.ControlNavigation;
            this.dg_listreportpayclose.ThemedAreas = ((Janus.Windows.GridEX.ThemedArea)((((((Janus.Windows.GridEX.ThemedArea.ScrollBars | Janus.Windows.GridEX.ThemedArea.EditControls)
            | Janus.Windows.GridEX.ThemedArea.Headers)
            | Janus.Windows.GridEX.ThemedArea.GroupByBox)
            | Janus.Windows.GridEX.ThemedArea.TreeGliphs)
            | Janus.Windows.GridEX.ThemedArea.ControlBorder)));
            this.dg_listreportpayclose.TotalRow = Janus.Windows.GridEX.InheritableBoolean.True;
            this.dg_listreportpayclose.TotalRowPosition = Janus.Windows.GridEX.TotalRowPosition.BottomFixed;
            this.dg_listreportpayclose.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2010;
            this.dg_listreportpayclose.FormattingRow += new Janus.Windows.GridEX.RowLoadEventHandler(this.dg_listreportprc_FormattingRow);
            this.dg_listreportpayclose.Enter += new System.EventHandler(this.dg_list_Enter);
            this.dg_listreportpayclose.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dg_list_KeyDown);
            this.dg_listreportpayclose.Leave += new System.EventHandler(this.dg_list_Leave);
            this.dg_listreportpayclose.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dg_listreportprc_MouseClick);
            // 
            // bt_exit
            // 
            this.bt_exit.ActiveFormatStyle.ForeColor = System.Drawing.Color.BlueViolet;
            this.bt_exit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bt_exit.Appearance = Janus.Windows.UI.Appearance.Flat;
            this.bt_exit.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bt_exit.ImageHorizontalAlignment = Janus.Windows.EditControls.ImageHorizontalAlignment.Center;
            this.bt_exit.ImageVerticalAlignment = Janus.Windows.EditControls.ImageVerticalAlignment.Near;
            this.bt_exit.Location = new System.Drawing.Point(606, 466);
            this.bt_exit.Name = "bt_exit";
            this.bt_exit.Office2007CustomColor = System.Drawing.Color.SteelBlue;
            this.bt_exit.ShowFocusRectangle = false;
            this.bt_exit.Size = new System.Drawing.Size(69, 56);
            this.bt_exit.StateStyles.FormatStyle.ForeColor = System.Drawing.Color.Indigo;
            this.bt_exit.StateStyles.SelectedFormatStyle.FontBold = Janus.Windows.UI.TriState.True;
            this.bt_exit.TabIndex = 2;
            this.bt_exit.Tag = "ex";
            this.bt_exit.Text = "خروج";
            this.bt_exit.Click += new System.EventHandler(this.bt_exit_Click);
            this.bt_exit.Enter += new System.EventHandler(this.bt_exit_Enter);
            this.bt_exit.Leave += new System.EventHandler(this.bt_exit_Leave);
            this.bt_exit.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.bt_exit_PreviewKeyDown);
            // 
            // bt_print
            // 
            this.bt_print.ActiveFormatStyle.ForeColor = System.Drawing.Color.BlueViolet;
            this.bt_print.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bt_print.Appearance = Janus.Windows.UI.Appearance.Flat;
            this.bt_print.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bt_print.ImageHorizontalAlignment = Janus.Windows.EditControls.ImageHorizontalAlignment.Center;
            this.bt_print.ImageVerticalAlignment = Janus.Windows.EditControls.ImageVerticalAlignment.Near;
            this.bt_print.Location = new System.Drawing.Point(537, 466);
            this.bt_print.Name = "bt_print";
            this.bt_print.Office2007CustomColor = System.Drawing.Color.Tan;
            this.bt_print.ShowFocusRectangle = false;
            this.bt_print.Size = new System.Drawing.Size(69, 56);
            this.bt_print.StateStyles.FormatStyle.ForeColor = System.Drawing.Color.Indigo;
            this.bt_print.StateStyles.SelectedFormatStyle.FontBold = Janus.Windows.UI.TriState.True;
            this.bt_print.TabIndex = 3;
            this.bt_print.Tag = "pr";
            this.bt_print.Text = "چاپ";
            this.bt_print.Click += new System.EventHandler(this.bt_print_Click);
            this.bt_print.Enter += new System.EventHandler(this.bt_print_Enter);
            this.bt_print.Leave += new System.EventHandler(this.bt_print_Leave);
            this.bt_print.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.bt_print_PreviewKeyDown);
            // 
            // st
            // 
            this.st.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.st.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.st.Enabled = false;
            this.st.ForeColor = System.Drawing.SystemColors.WindowText;
            this.st.Location = new System.Drawing.Point(273, 492);
            this.st.Name = "st";
            this.st.ReadOnly = true;
            this.st.Size = new System.Drawing.Size(25, 20);
            this.st.TabIndex = 5;
            this.st.TabStop = false;
            this.st.Visible = false;
            this.st.Enter += new System.EventHandler(this.st_Enter);
            this.st.Leave += new System.EventHandler(this.st_Leave);
            this.st.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.st_PreviewKeyDown);
            // 
            // btn_send
            // 
            this.btn_send.ActiveFormatStyle.ForeColor = System.Drawing.Color.BlueViolet;
            this.btn_send.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_send.Appearance = Janus.Windows.UI.Appearance.Flat;
            this.btn_send.FlatBorderColor = System.Drawing.SystemColors.ControlDark;
            this.btn_send.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_send.ImageHorizontalAlignment = Janus.Windows.EditControls.ImageHorizontalAlignment.Center;
            this.btn_send.ImageVerticalAlignment = Janus.Windows.EditControls.ImageVerticalAlignment.Near;
            this.btn_send.Location = new System.Drawing.Point(467, 466);
            this.btn_send.Name = "btn_send";
            this.btn_send.Office2007CustomColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(214)))), ((int)(((byte)(167)))));
            this.btn_send.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.btn_send.ShowFocusRectangle = false;
            this.btn_send.Size = new System.Drawing.Size(69, 56);
            this.btn_send.StateStyles.FormatStyle.ForeColor = System.Drawing.Color.Indigo;
            this.btn_send.StateStyles.SelectedFormatStyle.FontBold = Janus.Windows.UI.TriState.True;
            this.btn_send.TabIndex = 4;
            this.btn_send.Tag = "sn.ex";
            this.btn_send.Text = "اکسل";
            this.btn_send.Click += new System.EventHandler(this.btn_send_Click);
            // 
            // report_cur_pay_close
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(677, 524);
            this.Controls.Add(this.btn_send);
            this.Controls.Add(this.st);
            this.Controls.Add(this.bt_print);
            this.Controls.Add(this.bt_exit);
            this.Controls.Add(this.dg_listreportpayclose);
            this.Controls.Add(this.uiGroupBox1);
            this.Name = "report_cur_pay_close";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.Text = "گزارش ریز پرداختها";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.reportprc_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.reportprc_FormClosed);
            this.Load += new System.EventHandler(this.reportprc_Load);
            this.Shown += new System.EventHandler(this.reportprc_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.reportprc_KeyDown);
            this.Leave += new System.EventHandler(this.reportprc_Leave);
            this.Resize += new System.EventHandler(this.report_pay_close_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.uiGroupBox1)).EndInit();
            this.uiGroupBox1.ResumeLayout(false);
            this.uiGroupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mcb_type)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mcb_bank)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mcb_idcast)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mcb_user)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dg_listreportpayclose)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
