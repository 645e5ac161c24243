using System;

namespace ScanerDemo
{
    public class Debuggi
    {
        /// <summary>
        /// Call debug function
        /// </summary>
        /// <param name="s"></param>
        public static void WriteLine(String s)
        {
#if DEBUG
            System.Diagnostics.Debug.WriteLine(s);
#endif
        }

        /// <summary>
        /// Write results of a call
        /// </summary>
        /// <param name="s">method name</param>
        /// <param name="code">code returned by method call</param>
        public static void WriteLine(String s, int code)
        {
            WriteLine(s, code, true); //Consider all calls to be success-based (code == 0)
        }
        
        /// <summary>
        /// Write results of a call
        /// </summary>
        /// <param name="s">method name</param>
        /// <param name="code">code returned by method call</param>
        public static void WriteLine(String s, int code, bool bMustBeNull)
        {
            WriteLine(@"The call of function """ + s + @""" with retcode """ + code.ToString() + @""" is " + 
                (bMustBeNull ? (code == 0 ? @"Success" : @"Fail") : @"Success"));
        }
    }
}
