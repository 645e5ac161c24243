/*
 * Checks with xUnit that the static callbacks turn scanner data and progress calls into manager
 * messages and log lines. For each test the constructor hooks a string-backed trace listener and a
 * recorder of every message, then points the callbacks at a new helper for this manager; Dispose
 * removes the listener. Tests call the callbacks directly and inspect the recorded messages and
 * log text.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace ScanerDemo.Tests
{
    /// <summary>
    /// The callbacks keep their helper in a static field, so all tests that use them stay in this class.
    /// </summary>
    public class CallbackTests : IDisposable
    {
        /// <summary>
        /// Collects trace output, where the log lines asserted below appear.
        /// </summary>
        StringWriter m_log = new StringWriter();
        TraceListener m_listener;
        List<(ScanerCallbackManager.ScanerOperation, int, float, IntPtr, int)> m_msgs = new();
        ScanerCallbackManager m_scm = new ScanerCallbackManager();

        public CallbackTests()
        {
            m_listener = new TextWriterTraceListener(m_log);
            Trace.Listeners.Add(m_listener);
            // Records each message as a tuple so a test can compare all five values at once.
            m_scm.ScanerMsg += (op, userData, PerCents, pData, DataSize) => m_msgs.Add((op, userData, PerCents, pData, DataSize));
            // Runs per test because the callbacks keep one static helper shared by every test.
            WiaCallbackClass.Init(new WiaHelper(m_scm));
        }

        public void Dispose()
        {
            // Without this, listeners from earlier tests keep receiving writes.
            Trace.Listeners.Remove(m_listener);
        }

        [Fact]
        public void GetData_HandsDataOnAndLogs()
        {
            WiaCallbackClass.CallbackFunc_GetData(7, (IntPtr)0x1234, 100);

            // Data arrives as ScanComplete with PerCents 0, userData and pointer passed on
            // unchanged.
            Assert.Equal((ScanerCallbackManager.ScanerOperation.Operation_ScanComplete, 7, 0.0f, (IntPtr)0x1234, 100), Assert.Single(m_msgs));
            Assert.Contains("Got data from scaner. DataSize is: 100", m_log.ToString());
        }

        [Fact]
        public void Progress_HandsPercentOnAndReturnsZero()
        {
            Assert.Equal(0, WiaCallbackClass.CallbackFunc_Progress(3, 42.5f));
            Assert.Equal((ScanerCallbackManager.ScanerOperation.Operation_Progress, 3, 42.5f, IntPtr.Zero, 0), Assert.Single(m_msgs));
        }

        /// <summary>
        /// A zero size or a zero pointer each ends the transfer: nothing is sent, only logged.
        /// </summary>
        [Theory]
        [InlineData(0, 0x1234)]
        [InlineData(100, 0)]
        public void GetData_EmptyChunkEndsTransfer(int DataSize, int pData)
        {
            WiaCallbackClass.CallbackFunc_GetData(7, (IntPtr)pData, DataSize);

            Assert.Empty(m_msgs);
            Assert.Contains("End of data transfer", m_log.ToString());
        }

        [Fact]
        public void Errors_AreSwallowed()
        {
            // First a throwing subscriber, then a null helper: neither call may throw, and
            // Progress still returns 0.
            m_scm.ScanerMsg += (op, userData, PerCents, pData, DataSize) => throw new InvalidOperationException();
            WiaCallbackClass.CallbackFunc_GetData(7, (IntPtr)0x1234, 100);
            Assert.Equal(0, WiaCallbackClass.CallbackFunc_Progress(3, 42.5f));

            WiaCallbackClass.Init(null);
            WiaCallbackClass.CallbackFunc_GetData(7, (IntPtr)0x1234, 100);
            Assert.Equal(0, WiaCallbackClass.CallbackFunc_Progress(3, 42.5f));
        }

        [Fact]
        public void Debuggi_WritesCallResult()
        {
            Debuggi.WriteLine("Open", 0);
            Debuggi.WriteLine("Scan", 5);
            // With false passed, retcode 5 is reported as Success, unlike the two-argument call.
            Debuggi.WriteLine("Close", 5, false);

            Assert.Contains(@"The call of function ""Open"" with retcode ""0"" is Success", m_log.ToString());
            Assert.Contains(@"The call of function ""Scan"" with retcode ""5"" is Fail", m_log.ToString());
            Assert.Contains(@"The call of function ""Close"" with retcode ""5"" is Success", m_log.ToString());
        }
    }
}
