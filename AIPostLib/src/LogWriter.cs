/*
 * Appends dated entries to AIPostLib.log beside the program; a failed write is swallowed so that
 * logging never stops the step that reports.
 */
using System;
using System.IO;

namespace AIPostLib
{
    public class LogWriter
    {
        public void WriteLog(string Title, string Detail)
        {
            try
            {
                File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AIPostLib.log"),
                    string.Format("{0:yyyy/MM/dd HH:mm:ss} {1}\r\n{2}\r\n", DateTime.Now, Title, Detail));
            }
            catch
            {
            }
        }
    }
}
