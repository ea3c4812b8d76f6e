using System;
using System.Windows.Forms;

namespace Sandough
{
    /// <summary>
    /// Modeless notice shown while a card reader call blocks the UI thread. No message loop runs
    /// during that call, so the form paints itself as soon as it becomes visible.
    /// </summary>
    public partial class what_for_pos_respone : Form
    {
        public what_for_pos_respone()
        {
            InitializeComponent();
        }

        private void what_for_pos_respone_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible)
                this.Refresh();
        }
    }
}
