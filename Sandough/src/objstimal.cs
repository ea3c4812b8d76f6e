using Stimulsoft.Report;
using System.IO;
using Microsoft.Win32;
using System.Windows.Forms;

namespace Sandough
{
    static class objstimal
    {
        /// <summary>
        /// Shared report instances that any form can reuse. They are null until assigned.
        /// </summary>
        public static StiReport stireport=null;
        public static StiReport stireport2=null;
        public static StiReport stireport3 = null;
        public static bool print1;
        public static bool print2;
        public static bool print3;
        /// <summary>
        /// Both registry keys must exist, otherwise OpenSubKey returns null and the chained call
        /// throws. A missing value yields "null", which builds a relative path.
        /// </summary>
        public static bool isReportExists(string reportname)
        {
            string t = Registry.LocalMachine.OpenSubKey("software").OpenSubKey("cyvelin").GetValue("pathsandogh", "null").ToString();
            t += "\\";
            string reportpath = t + reportname;

            FileInfo reportfile = new FileInfo(reportpath);
            if (reportfile.Exists)
            {

                return true;

            }
            return false;

        }
        /// <summary>
        /// Loads the receipt templates from the folder isReportExists looks in: factor1.mrt for
        /// the first printer, factor2.mrt and factor3.mrt for printers 2 and 3. print1..3 tell
        /// which reports are loaded. The first is the receipt itself, so a missing factor1.mrt
        /// throws to the caller (b1_Shown); printers 2 and 3 get a report only when their
        /// template is there.
        /// </summary>
        public static void load_report()
        {
            print1 = print2 = print3 = false;
            string t = Registry.LocalMachine.OpenSubKey("software").OpenSubKey("cyvelin").GetValue("pathsandogh", "null").ToString();
            t += "\\";

            stireport = null;
            StiReport receipt = new StiReport();
            receipt.Load(t + "factor1.mrt");
            stireport = receipt;
            print1 = true;

            stireport2 = null;
            if (isReportExists("factor2.mrt"))
            {
                stireport2 = new StiReport();
                stireport2.Load(t + "factor2.mrt");
                print2 = true;
            }
            stireport3 = null;
            if (isReportExists("factor3.mrt"))
            {
                stireport3 = new StiReport();
                stireport3.Load(t + "factor3.mrt");
                print3 = true;
            }
        }
    }
}
