using System;
using System.Runtime.InteropServices;

namespace ScanerDemo
{
    /// <summary>
    /// Callback executable class
    /// </summary>
    public class WiaCallbackClass
    {
        /// <summary>
        /// WIA_helper object for logging and complete method call
        /// </summary>
        static WiaHelper m_wh;
        /// <summary>
        /// Initialize callback. Must be called right after object initialization.
        /// </summary>
        /// <param name="wh">WIA_helper object</param>
        public static void Init(WiaHelper wh)
        {
            // Both static callbacks read this field, so the last call to Init decides which helper
            // receives all messages.
            m_wh = wh;
        }

        /// <summary>
        /// Method encapsulates the get data callback.
        /// </summary>
        /// <param name="userData">Data passed by user and not used in any way by the library. Optional argument. Set it to 0 if needed.</param>
        /// <param name="pData">Address of memory area where PDF data are located.</param>
        /// <param name="DataSize">Size of the PDF data just received.</param>
        public static void CallbackFunc_GetData(int userData, IntPtr pData, int DataSize)
        {
            // Exceptions are swallowed so that nothing propagates back into the native library
            // that invoked this callback, including when Init was not called and m_wh is null.
            try
            {
                m_wh.AddLog(@"Got data from scaner. DataSize is: " + DataSize.ToString());
                // Either a zero size or a null pointer ends the transfer, so an empty chunk is
                // never passed on as scan data.
                if ((DataSize == 0) || (pData == IntPtr.Zero))
                {
                    m_wh.AddLog(@"End of data transfer");
                    return;
                }

                // Only non-empty data with a valid address reaches here; the zero-size or
                // null-pointer call marks the end of the transfer and is not forwarded.
                m_wh.DoSendScanerMsg(ScanerCallbackManager.ScanerOperation.Operation_ScanComplete,
                    userData, 0.0f, pData, DataSize);
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Method encapsulates the progress callback.
        /// </summary>
        /// <param name="userData">Data passed by user and not used in any way by the library. Optional argument. Set it to 0 if needed.</param>
        /// <param name="PerCents">Value of the progress (0.1f to 100.0f)</param>
        /// <returns>Always returns 0</returns>
        public static int CallbackFunc_Progress(int userData, float PerCents)
        {
            try
            {
                // Progress carries no data, so the pointer is IntPtr.Zero and the size is 0.
                m_wh.DoSendScanerMsg(ScanerCallbackManager.ScanerOperation.Operation_Progress,
                    userData, PerCents, IntPtr.Zero, 0);
            }
            catch (Exception)
            {

            }
            // The result is 0 even when forwarding the progress failed.
            return 0;
        }
    }
}
