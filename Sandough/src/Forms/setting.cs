using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace Sandough.Forms
{
    /// <summary>
    /// Till settings (run_sp.edit_seting) and user settings (run_sp.update_userseting), one row
    /// per parameter of the two procedures. Current values come from the columns of the same name
    /// in userset_sp, localmatch (till) and userseting (user); paf3 and paf5 are read from
    /// msg_print_naghd and msg_print, as rpti.userset does, pn1-3 and pname1-3 from printnumber1-3
    /// and printernam1-3, as the reports do. Save writes nothing when the load failed.
    /// </summary>
    public partial class setting : Form
    {
        string addtext = "";
        int block;
        bool loaded;
        // name:type, in the order of the procedures' parameters (l long, i int, s string, b bool,
        // d double, m decimal, t date).
        static readonly string[] till = "ps:l pz:l fa:l pn1:i pn2:i pn3:i pname1:s pname2:s pname3:s del_kala:b thname:s p_add_mosh:b p_takhfif:b p_add_f:b p_mande:b lmargin:d p_mab_av_ma:b changesize:b farsisaz:i tarazo:i auto_new_fish:i chk_kol:b no_exit:b show_numb:b load_setting:b active_printer_kala:i paf3:i paf5:i show_frm_numb:i pagename:s barcodprintername:s".Split(' ');
        static readonly string[] user = "fdate:t edate:t fmab1:m emab1:m takhfif1:m fmab2:m emab2:m takhfif2:m fmab3:m emab3:m takhfif3:m del_kala:b av_ma:b apply_takhfif:b r_num:m r_type:i bed_forosh:b chk_kart:b mab_kart:i chk_pay_type:b".Split(' ');
        DataTable dt_till = rows(till);
        DataTable dt_user = rows(user);

        public setting(b1 owner)
        {
            InitializeComponent();
            dg_sandogh.DataSource = dt_till;
            dg_user.DataSource = dt_user;
        }

        static DataTable rows(string[] names)
        {
            DataTable t = new DataTable();
            t.Columns.Add("nam");
            t.Columns.Add("val");
            foreach (string n in names)
                t.Rows.Add(n.Split(':')[0], n.EndsWith(":s") ? "" : n.EndsWith(":b") ? "False" : n.EndsWith(":t") ? DateTime.Now.ToString("yyyy/MM/dd") : "0");
            t.Columns["nam"].ReadOnly = true;
            return t;
        }

        private void setting_Load(object sender, EventArgs e)
        {
            try
            {
                DataSet ds = new DataSet();
                new SqlDataAdapter(new SqlCommand("userset_sp", new SqlConnection(mainclass.ConString)) { CommandType = CommandType.StoredProcedure }).Fill(ds);
                new SqlDataAdapter("select * from localmatch", mainclass.ConString).Fill(ds, "localmatch");
                new SqlDataAdapter("select * from userseting", mainclass.ConString).Fill(ds, "userseting");
                foreach (DataTable t in new[] { dt_till, dt_user })
                    foreach (DataRow r in t.Rows)
                    {
                        string n = r["nam"].ToString();
                        string c = n == "paf3" ? "msg_print_naghd" : n == "paf5" ? "msg_print" : n.StartsWith("pname") ? "printernam" + n.Substring(5) : n.StartsWith("pn") ? "printnumber" + n.Substring(2) : n;
                        // The till rows skip userseting and the user rows localmatch (del_kala is in both).
                        foreach (DataTable st in ds.Tables)
                            if (st.Columns.Contains(c) && st.Rows.Count > 0 && st.TableName != (t == dt_till ? "userseting" : "localmatch"))
                                r["val"] = st.Rows[0][c].ToString();
                    }
                loaded = true;
            }
            catch (Exception ex)
            {
                addtext = "خواندن تنظيمات";
                block = 2280;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "userset_sp", ex.Message, "");
            }
        }

        /// <summary>
        /// Each row's text as its parameter's type; null (and lb_msg names the row) when one does
        /// not convert.
        /// </summary>
        object[] values(DataTable t, string[] names)
        {
            object[] a = new object[names.Length];
            for (int i = 0; i < names.Length; i++)
            {
                string v = t.Rows[i]["val"].ToString().Trim();
                try
                {
                    switch (names[i].Split(':')[1])
                    {
                        case "l": a[i] = Convert.ToInt64(v); break;
                        case "i": a[i] = Convert.ToInt32(v); break;
                        case "d": a[i] = Convert.ToDouble(v); break;
                        case "m": a[i] = Convert.ToDecimal(v); break;
                        case "t": a[i] = Convert.ToDateTime(v); break;
                        case "b": decimal n; a[i] = decimal.TryParse(v, out n) ? n != 0 : Convert.ToBoolean(v); break;
                        default: a[i] = v; break;
                    }
                }
                catch (Exception)
                {
                    lb_msg.Text = "مقدار نامعتبر: " + names[i].Split(':')[0];
                    return null;
                }
            }
            return a;
        }

        private void bt_save_Click(object sender, EventArgs e)
        {
            dg_sandogh.EndEdit();
            dg_user.EndEdit();
            object[] a = values(dt_till, till);
            object[] u = a == null ? null : values(dt_user, user);
            if (u == null)
                return;
            if (!loaded)
            {
                lb_msg.Text = "تنظيمات خوانده نشد؛ چيزي ثبت نشد";
                return;
            }
            try
            {
                run_sp.edit_seting((long)a[0], (long)a[1], (long)a[2], (int)a[3], (int)a[4], (int)a[5], (string)a[6], (string)a[7], (string)a[8], (bool)a[9], (string)a[10], (bool)a[11], (bool)a[12], (bool)a[13], (bool)a[14], (double)a[15], (bool)a[16], (bool)a[17], (int)a[18], (int)a[19], (int)a[20], (bool)a[21], (bool)a[22], (bool)a[23], (bool)a[24], (int)a[25], (int)a[26], (int)a[27], (int)a[28], (string)a[29], (string)a[30]);
                run_sp.update_userseting((DateTime)u[0], (DateTime)u[1], (decimal)u[2], (decimal)u[3], (decimal)u[4], (decimal)u[5], (decimal)u[6], (decimal)u[7], (decimal)u[8], (decimal)u[9], (decimal)u[10], (bool)u[11], (bool)u[12], (bool)u[13], (decimal)u[14], (int)u[15], (bool)u[16], (bool)u[17], (int)u[18], (bool)u[19]);
                // userset caches the settings once; cleared so the new values are read.
                globalvariables.chkerror = 0;
                rpti.userset();
                this.Close();
            }
            catch (Exception ex)
            {
                addtext = "ثبت تنظيمات";
                block = 2281;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "edit_seting", ex.Message, "");
            }
        }

        private void bt_exit_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
