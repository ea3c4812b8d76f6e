/*
 * Loads a per-grouping summary into a grid and prints it through a report template. Picking a
 * grouping in the combo box and then leaving it runs the stored procedure tot_sandogh_sp through
 * select_dg and binds the first result table to the grid. The print button reads that bound table
 * back, loads tot_sandogh.mrt from a folder named in the registry, fills the title and date texts,
 * and either previews or prints. shiftState links the print button's PreviewKeyDown and Click
 * handlers, and Escape closes the form from any control.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace Sandough
{
    public partial class report_tot_sandogh : Form
    {
        #region class define
        public report_tot_sandogh()
        {
            InitializeComponent();
        }
        #endregion
        #region var
        /// <summary>
        /// Set by bt_print_PreviewKeyDown when Shift is down and cleared by bt_print_Click, so only
        /// the next print becomes a preview.
        /// </summary>
        bool shiftState = false;
        /// <summary>
        /// One connection for the form's lifetime; select_dg opens it and its finally block closes
        /// it on every path, because opening an already open SqlConnection throws.
        /// </summary>
        System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(mainclass.ConString);
        #endregion
        #region form load event

        private void select_dg()
        {
            // Maps combo index 0, 1 or 2 to @st 1, 2 or 3; any other index, including -1, keeps
            // the default 1. Example: the third item gives index 2, which sends @st = 3.
            int st = 1;
            switch (cmb_grouptype.SelectedIndex)
            {
                case 0: { st = 1; } break;
                case 1: { st = 2; } break;
                case 2: { st = 3; } break;
            }


            DataSet ds = new DataSet();

            // On any exception the method returns before touching the grid, so the previously
            // shown rows stay. SQL errors are shown and logged with @st; other errors are only
            // logged.
            try
            {
                conn.Open();
                System.Data.SqlClient.SqlCommand cmd = conn.CreateCommand();
                cmd.CommandText = "tot_sandogh_sp";
                cmd.CommandTimeout = 15000000;
                cmd.CommandType = System.Data.CommandType.StoredProcedure;

                cmd.Parameters.AddWithValue("@st", st);

                System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter(cmd);
                ds.Clear();

                da.Fill(ds);
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "نرم افزار حسابداري صبا", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.MessageBoxOptions.RightAlign);
                run_sp.set_exception_log(this.Name, "tot_sandogh_sp", ex.Message, st.ToString());
                return;
            }
            catch (Exception ex)
            {
                run_sp.set_exception_log(this.Name, "no_sp,select_dg()", ex.Message, "");
                return;
            }
            finally
            {
                conn.Close();
            }



            // Reached only after a successful Fill; the grid shows the procedure's first result
            // set.
            dg_tot_sandogh.DataSource = ds.Tables[0];

            ds.Dispose();
        }

        private void frmclose_sandogh_Load(object sender, EventArgs e)
        {
            rpti.userset();
            // KeyPreview routes key presses to the form first, which lets frmclose_sandogh_KeyDown
            // close on Escape from any control.
            this.KeyPreview = true;
            // The form opens with no grouping chosen, so the grid stays empty until the user picks
            // one and leaves the combo box.
            cmb_grouptype.SelectedIndex = -1;
        }
        #endregion
        #region bt click event


        private void bt_exit_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion
        #region gridex event
        private void dg_close_sandogh_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                frmgridxsetting f = new frmgridxsetting(dg_tot_sandogh);
                f.Show();
            }
        }
        private void dg_close_sandogh_KeyDown(object sender, KeyEventArgs e)
        {

        }
        #endregion
        #region form event
        private void frmclose_sandogh_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        private void frmclose_sandogh_KeyDown(object sender, KeyEventArgs e)
        {
            Keys kc = e.KeyCode;
            switch (kc)
            {
                case Keys.Escape:
                    {
                        this.Close();
                    } break;
            }

        }
        #endregion
        #region txt event

        #endregion
        #region cmb event
        private void cmb_iduser_Leave(object sender, EventArgs e)
        {


            // Nothing typed and nothing chosen: leave silently without loading.
            if (String.IsNullOrEmpty(cmb_grouptype.Text) && cmb_grouptype.SelectedIndex == -1)
            {
                return;
            }

            // Typed text that matches no item leaves SelectedIndex at -1; warn and pull focus back
            // instead of querying.
            if (!String.IsNullOrEmpty(cmb_grouptype.Text) && cmb_grouptype.SelectedIndex == -1)
            {
                System.Windows.Forms.MessageBox.Show("لطفا نوع گروه بندی را با دقت انتخاب کنید", "خطا", System.Windows.Forms.MessageBoxButtons.OK,
                                                                System.Windows.Forms.MessageBoxIcon.Warning, System.Windows.Forms.MessageBoxDefaultButton.Button1,
                                                                System.Windows.Forms.MessageBoxOptions.RightAlign);
                cmb_grouptype.Focus();
                return;

            }
            // A valid choice reloads the grid each time the combo box loses focus, even if the
            // selection did not change.
            select_dg();
        }
        #endregion
        #region print
        #region print button

        private void bt_print_Click(object sender, EventArgs e)
        {
            // Titles stay empty when Get_title returns no rows.
            DataTable ds = mainclass.Get_title();
            string title1 = "";
            string title2 = "";
            if (ds.Rows.Count > 0)
            {
                title1 = ds.Rows[0]["title1"].ToString();
                title2 = ds.Rows[0]["title2"].ToString();
            }


            try
            {
                // The grid's DataSource is the table bound by select_dg.
                DataTable dataTable = (DataTable)dg_tot_sandogh.DataSource;

                if (!objstimal.isReportExists("tot_sandogh.mrt"))
                {
                    System.Windows.Forms.MessageBox.Show("در مسیر موجود نیست tot_sandogh.mrt فایل" + "\n" + "!!!!توقف عملیات چاپ", "نرم افزار حسابداري صبا", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.MessageBoxOptions.RightAlign);
                    return;
                }


                // OpenSubKey returns null for a missing key, so the chained call then throws and
                // lands in the catch below; a missing pathsandogh value yields the text "null" as
                // the folder.
                String folder = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("software").OpenSubKey("cyvelin").GetValue("pathsandogh", "null").ToString();
                var filesand2 = folder + @"\tot_sandogh.mrt";


                Stimulsoft.Report.StiReport report2 = new Stimulsoft.Report.StiReport();
                report2.Load(filesand2);
                var components2 = report2.GetComponents();

                // Components are matched by name: txt_title1 and txt_title2 get the titles, and
                // txt_dat gets the value from ShamsiDateNow.
                foreach (Stimulsoft.Report.Components.StiComponent comp in components2)
                {

                    if (comp.Name == "txt_title1")
                    {
                        ((Stimulsoft.Report.Components.StiText)comp).Text = title1;
                    }

                    if (comp.Name == "txt_title2")
                    {
                        ((Stimulsoft.Report.Components.StiText)comp).Text = title2;
                    }
                    if (comp.Name == "txt_dat")
                    {
                        ((Stimulsoft.Report.Components.StiText)comp).Text = mainclass.ShamsiDateNow();
                    }
                }
                report2.RegData(dataTable);


                // With Shift held the report opens in a viewer and the flag is reset; otherwise it
                // goes straight to the printer.
                if (shiftState)
                {
                    shiftState = false;
                    report2.Show();
                }
                else
                {
                    report2.Print();
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "نرم افزار حسابداري صبا", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.MessageBoxOptions.RightAlign);
                run_sp.set_exception_log(this.Name, "no_sp,bt_print_Click()", ex.Message, "");
            }
        }


        private void bt_print_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Only sets the flag; it stays set until the next Click consumes it.
            if (e.Shift)
            {
                shiftState = true;
            }
        }
        #endregion



        #endregion

        private void cmb_grouptype_KeyDown(object sender, KeyEventArgs e)
        {
            // Moving focus to the grid also raises the combo box's Leave event, so Enter triggers
            // the same check and load as tabbing away.
            if (e.KeyCode == Keys.Enter)
            {
                dg_tot_sandogh.Focus();
            }
        }

        private void dg_tot_sandogh_MouseClick(object sender, MouseEventArgs e)
        {
            // A right-click opens the grid settings window for this grid without blocking the
            // form.
            if (e.Button == MouseButtons.Right)
            {
                frmgridxsetting f = new frmgridxsetting(dg_tot_sandogh);
                f.Show();
            }
        }

        private void dg_tot_sandogh_KeyDown(object sender, KeyEventArgs e)
        {

        }

        private void report_tot_sandogh_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        private void dg_tot_sandogh_FormattingRow(object sender, Janus.Windows.GridEX.RowLoadEventArgs e)
        {
        }
    }
}
