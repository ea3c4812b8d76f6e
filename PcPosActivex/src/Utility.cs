using System;
using System.IO;

namespace PcPosActivex
{
    /// <summary>
    /// Writes the control's error entries to its log file.
    /// </summary>
    public static class Utility
    {
        public static void LogPcPos(string message, TextWriter w)
        {
            w.WriteLine("{0} {1}", DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"), message);
        }
    }
}
