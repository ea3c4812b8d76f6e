/*
 * chk_soft_lock returns true only when a file exists at a fixed path on drive C, and any exception
 * while checking gives false. chk_lock does nothing.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;
using System.IO;

namespace Sandough
{
    class prlock
    {

        
        public prlock()
        {
        }
        public static bool chk_soft_lock()
        {
            try
            {
                String file;
                file = "c:\\ntldr_.sys";
                FileInfo fileinfo = new FileInfo(file);
                if (!fileinfo.Exists) { return false; }
            }
            catch { return false; }
            return true;
        }

        public static void chk_lock()
        {
        }


    }

}
