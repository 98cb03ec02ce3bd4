/*
 * Passes the first three command-line arguments to the native DevCon_Cmd export and returns its
 * result as the process exit code. Fixed codes report too few arguments or a failed call.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Run32_App
{
    internal class Program
    {
        [DllImport("devcon_32.dll", EntryPoint = "DevCon_Cmd", CharSet = CharSet.Unicode)]
        public static extern IntPtr DevCon_Cmd(StringBuilder szCommand, StringBuilder param, StringBuilder szParamB);

        private static int Main(string[] args) {
            if (args.Length >= 3)
            {
                StringBuilder param = new StringBuilder(args[0].Length);
                param.Append(args[0]);

                StringBuilder param1 = new StringBuilder(args[1].Length);
                param1.Append(args[1]);

                StringBuilder param2 = new StringBuilder(args[2].Length);
                param2.Append(args[2]);

                try
                {
                    return (int)DevCon_Cmd(param, param1, param2);
                }
                catch
                {
                    // Any exception from the call, such as a missing DLL or entry point, gives
                    // exit code 4.
                    return 4;
                }
            }

            // Fewer than three arguments gives 5; arguments past the third are ignored.
            return 5;
        }
    }
}
