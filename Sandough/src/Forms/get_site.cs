using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace Sandough.Forms
{
    /// <summary>
    /// Internet invoices: records the till's send and check requests (chk_data_client_sp), runs
    /// the site scripts through update_site, follows them in show_web_stut and lists the open
    /// receipts that came from the site (idcasttmp.web_fish).
    /// </summary>
    public partial class get_site : Form
    {
        string addtext = "";
        int block;

        public get_site()
        {
            InitializeComponent();
        }

        private void get_site_Load(object sender, EventArgs e)
        {
            refresh_dg();
        }

        void refresh_dg()
        {
            try
            {
                DataTable dt = new DataTable();
                new SqlDataAdapter("select * from idcasttmp where web_fish<>0", mainclass.ConString).Fill(dt);
                dg_fish.DataSource = dt;
            }
            catch (Exception ex)
            {
                addtext = "خواندن فيشهاي اينترنتي";
                block = 2270;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "idcasttmp", ex.Message, "");
            }
        }

        private void bt_get_Click(object sender, EventArgs e)
        {
            // The till's account is one past idmainmatch, the idcast show_web_stut follows.
            int idcast = globalvariables.idmainmatch + 1;
            try
            {
                update_site.sabt_request_send_data(idcast);
                update_site.sabt_request_chk_data(idcast);
                update_site.run_Hidden();
                update_site.chk_data();
                lb_stut.Text = new show_web_stut().ShowDialog() == DialogResult.OK ? "دريافت انجام شد" : "دريافت كامل نشد";
            }
            catch (Exception ex)
            {
                addtext = "دريافت فاكتورهاي اينترنتي";
                block = 2271;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "update_site", ex.Message, "");
            }
            refresh_dg();
        }

        private void bt_exit_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
