/*
 * Holds terminal and merchant identifiers as plain string properties. send_to_iran_kish fills
 * SerialNo, TerminalId and AcceptorId. The empty constructor leaves every property null.
 */
using System.Windows.Forms;

namespace Sandough
{
    class setting
    {
        public string SerialNo { get; set; }
        public string TerminalId { get; set; }
        public string AcceptorId { get; set; }
        public string Organization { get; set; }
        public string ServiceCode { get; set; }
        public string SequenceCode { get; set; }
        public string Financialyear { get; set; }
        public string FiscalPeriod { get; set; }
        public string BankCode { get; set; }

        public setting()
        {
        }
    }
}
