/*
 * Works out the repository root and the build output subfolder once, in the static constructor,
 * from the test assembly's base directory.
 */
using System;
using System.IO;

namespace Tests
{
    internal static class Repo
    {
        // Tests run from tests/bin/<Configuration>/net48/.
        public static readonly string OutputSubfolder;
        public static readonly string Root;

        static Repo()
        {
            string outDir = AppDomain.CurrentDomain.BaseDirectory;
            string testsDir = Path.GetFullPath(Path.Combine(outDir, "..", "..", ".."));
            // For example, a base of /r/tests/bin/Debug/net48/ gives testsDir /r/tests, an
            // OutputSubfolder of bin/Debug/net48 and a Root of /r.
            OutputSubfolder = outDir.Substring(testsDir.Length).Trim(Path.DirectorySeparatorChar);
            Root = Path.GetDirectoryName(testsDir);
        }
    }
}
