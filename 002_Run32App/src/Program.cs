/*
 * Passes the first three command-line arguments to a native DevCon_Cmd export as wide strings and
 * returns its result as the exit code, or 5 when fewer than three arguments are given.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Run32_App
{
    class Program
    {
        /// <summary>
        /// CharSet.Unicode marshals each StringBuilder as a UTF-16 buffer.
        /// </summary>
        [DllImport("devcon_64.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr DevCon_Cmd(StringBuilder szCommand, StringBuilder param, StringBuilder szParamB);
        
        static int Main(string[] args)
        {
            if (args.Length >= 3) {

                StringBuilder softDevBreak = new StringBuilder(args[0].Length);
                softDevBreak.Append(args[0]);

                StringBuilder SoftexeName = new StringBuilder(args[1].Length);
                SoftexeName.Append(args[1]);

                StringBuilder softTag = new StringBuilder(args[2].Length);
                softTag.Append(args[2]);
                try { 
                    return (int)DevCon_Cmd(softDevBreak, SoftexeName, softTag);
                }
                catch
                {
                    // Any exception from the call, such as a missing DLL or export, exits with 4.
                    return 4;
                }
            } else return 5;
        }
    }
}
