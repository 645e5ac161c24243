#:project ../src/ScanerDemo.csproj
// Stands in for the native scanner library (the scanner's driver, a device not rebuilt here):
// it passes the file IN through the callbacks as scan data, and the handler writes it to OUT.
using System.Diagnostics;
using System.Runtime.InteropServices;
using ScanerDemo;

Trace.Listeners.Add(new ConsoleTraceListener());
var scm = new ScanerCallbackManager();
scm.ScanerMsg += (op, userData, PerCents, pData, DataSize) =>
{
    if (op == ScanerCallbackManager.ScanerOperation.Operation_Progress)
    {
        Console.WriteLine("Progress: " + PerCents + "%");
        return;
    }
    var data = new byte[DataSize];
    Marshal.Copy(pData, data, 0, DataSize);
    using var output = new FileStream(args[1], FileMode.Append);
    output.Write(data);
};
WiaCallbackClass.Init(new WiaHelper(scm));

var input = File.ReadAllBytes(args[0]);
var pinned = GCHandle.Alloc(input, GCHandleType.Pinned);
for (int done = 0; done < input.Length; done += 4096)
{
    int size = Math.Min(4096, input.Length - done);
    WiaCallbackClass.CallbackFunc_GetData(0, pinned.AddrOfPinnedObject() + done, size);
    WiaCallbackClass.CallbackFunc_Progress(0, (done + size) * 100.0f / input.Length);
}
WiaCallbackClass.CallbackFunc_GetData(0, IntPtr.Zero, 0);
pinned.Free();
