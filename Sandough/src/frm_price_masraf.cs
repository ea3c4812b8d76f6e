/*
 * Shows a list_price_masraf control for the id given to the constructor, and sets it up and
 * refreshes it on load; Escape or the exit button closes the form.
 */
using System;
using System.Windows.Forms;

namespace Sandough
{
    public partial class frm_price_masraf : Form
    {
        private int _idprc;
        public frm_price_masraf(int idprc)
        {
            InitializeComponent();
            // Kept until Load, when it is handed to the list control.
            _idprc = idprc;
        }

        private void frm_price_masraf_Load(object sender, EventArgs e)
        {
            // Both values are set before the two refresh calls, replacing the null and zero
            // assigned in InitializeComponent.
            list_price_masraf1.constring = mainclass.ConString;
            list_price_masraf1.idprc = _idprc;
            list_price_masraf1.refresh_dg();
            list_price_masraf1.refrsh_kala_nam();
        }

        private void bt_exit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void frm_price_masraf_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }

        private void list_price_masraf1_Load(object sender, EventArgs e)
        {

        }
    }
}
