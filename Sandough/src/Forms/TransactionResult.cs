using System.Windows.Forms;

namespace Sandough.Forms
{
    /// <summary>
    /// Shows the answer of a Saman terminal to a sale.
    /// </summary>
    public partial class TransactionResult : Form
    {
        public TransactionResult(SAMAN_PcToPos.XmlReceivedEventArgs e)
        {
            InitializeComponent();
            textBox1.Text = e.PosResponse.Message;
        }
    }
}
