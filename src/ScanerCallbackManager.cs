using System;

namespace ScanerDemo
{
    /// <summary>
    /// Passes scaner messages on to the program
    /// </summary>
    public class ScanerCallbackManager
    {
        /// <summary>
        /// Operation a scaner message tells of
        /// </summary>
        public enum ScanerOperation
        {
            Operation_Progress,
            Operation_ScanComplete
        }

        /// <summary>
        /// Raised for every scaner message: operation, userData, PerCents, pData, DataSize
        /// </summary>
        public event Action<ScanerOperation, int, float, IntPtr, int> ScanerMsg;

        /// <summary>
        /// Send a scaner message to every subscriber
        /// </summary>
        public void SendScanerMsg(ScanerOperation op, int userData, float PerCents, IntPtr pData, int DataSize)
        {
            ScanerMsg?.Invoke(op, userData, PerCents, pData, DataSize);
        }
    }
}
