/*
 * Starts the application as a single instance, with a named mutex turning away a second copy. It
 * then pins the thread culture to en-US with '.' as the decimal separator and yyyy/MM/dd short
 * dates, so parsing and display do not depend on the machine's regional settings. Finally it runs
 * the master form on an STA message loop.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace Sandough
{
    static class Program
    {
        /// <summary>
        /// جهت اجرای سیستم میباشد
        /// </summary>
        [STAThread]
        static void Main()
        {
            bool result;
            // With initiallyOwned set to true, result comes back false when another process
            // already holds a mutex of this name, so a second launch shows a notice and returns
            // before any form opens.
            var mutex = new System.Threading.Mutex(true, "sandogh", out result);
            if (!result) { System.Windows.Forms.MessageBox.Show(".اين برنامه هم اكنون در حال اجراست", "توجه"); return; }
            System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo("en-US");
            Thread.CurrentThread.CurrentCulture = culture;
            Thread.CurrentThread.CurrentUICulture = culture;
            // new CultureInfo returns a writable instance, so these format edits succeed and apply
            // to the culture just assigned to the thread.
            Thread.CurrentThread.CurrentCulture.NumberFormat.CurrencyDecimalSeparator = ".";
            Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator = ".";
            Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern = "yyyy/MM/dd";
            Thread.CurrentThread.CurrentCulture.DateTimeFormat.FullDateTimePattern = "dddd, MMMM dd, yyyy hh:mm:ss tt";
            Thread.CurrentThread.CurrentUICulture.NumberFormat.CurrencyDecimalSeparator = ".";
            Thread.CurrentThread.CurrentUICulture.NumberFormat.NumberDecimalSeparator = ".";
            Thread.CurrentThread.CurrentUICulture.DateTimeFormat.ShortDatePattern = "yyyy/MM/dd";
            Thread.CurrentThread.CurrentCulture.DateTimeFormat.FullDateTimePattern = "dddd, MMMM dd, yyyy hh:mm:ss tt"; 

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            try
            {
                Application.Run(new master());
                // KeepAlive keeps the mutex reachable until Run returns, so garbage collection
                // cannot release it while the form is open.
                GC.KeepAlive(mutex);
            }
            catch {

            }
        }
    }
}
