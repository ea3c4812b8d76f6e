using System;
using System.Windows.Forms;

namespace Sandough
{
    /// <summary>
    /// Uploads the till's receipts, lines, payments and pay-outs to the central server while it
    /// is open. sync_with_server writes its progress into the eight public labels (count / row).
    /// Tag is "ok" only after a complete upload; close.cs enables closing the till on that.
    /// </summary>
    public partial class send_to_server : Form
    {
        string addtext = "";
        int block;

        public send_to_server()
        {
            InitializeComponent();
            this.Tag = "";
        }

        private void send_to_server_Shown(object sender, EventArgs e)
        {
            bt_exit.Enabled = false;
            lb_stut.Text = "در حال ارسال اطلاعات به سرور";
            this.Refresh();
            try
            {
                sync_with_server sync = new sync_with_server();
                if (sync.run_sync_send_idcasttmp_pay_payoutfish())
                {
                    this.Tag = "ok";
                    lb_stut.Text = "ارسال اطلاعات كامل شد";
                }
                else
                {
                    lb_stut.Text = sync.server_is_ok ? "ارسال اطلاعات كامل نشد" : "اتصال به سرور برقرار نشد";
                }
            }
            catch (Exception ex)
            {
                addtext = "ارسال اطلاعات صندوق به سرور";
                block = 2224;
                msg.ok(block, addtext);
                run_sp.set_exception_log(this.Name, "run_sync_send_idcasttmp_pay_payoutfish", ex.Message, "");
            }
            bt_exit.Enabled = true;
        }

        private void bt_exit_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
