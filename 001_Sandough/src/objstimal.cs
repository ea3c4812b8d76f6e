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
    }
}
