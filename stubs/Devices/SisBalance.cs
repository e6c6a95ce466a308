// Stands in for the scale library SIS.Balance: its log, which the scale drivers write their errors
// to (ElectronicLog.log beside the program).
using System;
using System.IO;

namespace SIS.Balance
{
    public static class ElectronicLog
    {
        public static void WriteLog(string message)
        {
            try
            {
                File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ElectronicLog.log"),
                    DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + message + Environment.NewLine);
            }
            catch { }
        }
    }
}
