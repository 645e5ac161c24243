using System;

namespace ScanerDemo
{
    /// <summary>
    /// Logs the callback messages and passes them on
    /// </summary>
    public class WiaHelper
    {
        /// <summary>
        /// Manager the messages are sent to
        /// </summary>
        ScanerCallbackManager m_scm;

        /// <summary>
        /// Create the helper
        /// </summary>
        /// <param name="scm">Manager the messages are sent to</param>
        public WiaHelper(ScanerCallbackManager scm)
        {
            m_scm = scm;
        }

        /// <summary>
        /// Write a line to the debug log
        /// </summary>
        /// <param name="s">line to write</param>
        public void AddLog(String s)
        {
            Debuggi.WriteLine(s);
        }

        /// <summary>
        /// Send a scaner message, unchanged, to the manager
        /// </summary>
        public void DoSendScanerMsg(ScanerCallbackManager.ScanerOperation op, int userData, float PerCents, IntPtr pData, int DataSize)
        {
            m_scm.SendScanerMsg(op, userData, PerCents, pData, DataSize);
        }
    }
}
