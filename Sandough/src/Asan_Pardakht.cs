/*
 * Implements ITransactionDoneHandler with empty method bodies, so transaction results and finish
 * messages are received and ignored.
 */
using System.Windows.Forms;
using PosInterface;


namespace Sandough
{
    public class Asan_Pardakht : ITransactionDoneHandler
    {


        public void OnTransactionDone(TransactionResult result)
        {
        }

        public void OnFinish(string message)
        {
        }
    }
}
