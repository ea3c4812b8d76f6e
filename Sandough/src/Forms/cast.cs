using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace Sandough.Forms
{
    /// <summary>
    /// Picks the customer account of a new receipt (superi_fn.movef with cup201). The chosen
    /// number is put in superi_fn.idcast before the form closes with OK; Escape closes with Cancel.
    /// Lists with cast_sp @st=1 and searches by name with castq, as cast2 does.
    /// </summary>
    public partial class cast : Form
    {
        private int block = 0;
        private string addtext = "";

        public cast()
        {
            InitializeComponent();
        }

        /// <summary>
        /// An empty search lists every account (cast_sp @st=1); otherwise castq gets the
        /// cleaned text wrapped in %, so "ali" finds "%ALI%".
        /// </summary>
        private void fill_grid(string sstr)
        {
            try
            {
                DataSet ds = new DataSet();
                if (sstr.Trim() == "")
                {
                    SqlConnection conn = new SqlConnection(mainclass.ConString);
                    try
                    {
                        SqlCommand cmd = conn.CreateCommand();
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.CommandText = "cast_sp";
                        cmd.Parameters.AddWithValue("@st", 1);
                        new SqlDataAdapter(cmd).Fill(ds);
                    }
                    finally
                    {
                        conn.Close();
                    }
                }
                else
                {
                    ds = mainclass.search(mainclass.uch("%" + sstr + "%"));
                }
                dg_cast.DataSource = ds.Tables.Count > 0 ? ds.Tables[0] : null;
            }
            catch (Exception ex)
            {
                addtext = "دريافت ليست اشخاص";
                block = 1500;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "cast_sp,castq", ex.Message, "");
            }
        }

        private void cast_Shown(object sender, EventArgs e)
        {
            fill_grid("");
            tb_search_cast.Focus();
        }

        private void tb_search_cast_TextChanged(object sender, EventArgs e)
        {
            fill_grid(tb_search_cast.Text);
        }

        private void dg_cast_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                if (dg_cast.CurrentRow != null && dg_cast.Columns.Contains("id"))
                    tb_shhesab_cast.Text = Convert.ToString(dg_cast.CurrentRow.Cells["id"].Value);
            }
            catch (Exception ex)
            {
                addtext = "خواندن شماره حساب از گريد";
                block = 1501;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "no_sp,dg_cast_SelectionChanged", ex.Message, "");
            }
        }

        /// <summary>
        /// The account number must be a number, and accounts below user_database_count belong to
        /// the tills except idmainmatch + 1 (the same rule as cast2).
        /// </summary>
        private void bt_ok_Click(object sender, EventArgs e)
        {
            int n;
            if (!int.TryParse(tb_shhesab_cast.Text.Trim(), out n) || n <= 0)
            {
                MessageBox.Show("لطفا عدد را با دقت وارد كنيد");
                tb_shhesab_cast.Focus();
                return;
            }
            try
            {
                if (n < globalvariables.user_database_count && globalvariables.idmainmatch + 1 != n)
                {
                    MessageBox.Show("شماره حسابهای 1 تا 20 جهت استفاده در صندوقها رزرو شده است و شما امکان فروش به آنها را ندارید");
                    return;
                }
                choose(n);
            }
            catch (Exception ex)
            {
                addtext = "انتخاب شماره اشتراك";
                block = 1502;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "no_sp,bt_ok_Click", ex.Message, "");
            }
        }

        /// <summary>
        /// movef reads superi_fn.idcast as soon as the dialog returns anything but Cancel.
        /// </summary>
        private void choose(int n)
        {
            superi_fn.idcast = n;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void bt_cancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void dg_cast_DoubleClick(object sender, EventArgs e)
        {
            bt_ok_Click(sender, e);
        }
    }
}
