/*
 * Runs each project's built Run32App.exe under mono, located through Repo.Root, the project folder
 * and Repo.OutputSubfolder. Each run returns the exit code and captures standard output, which the
 * tests check for argument passing and error codes.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Tests
{
    public class Run32AppTests
    {
        private static string ExePath(string project)
        {
            return Path.Combine(Repo.Root, project, Repo.OutputSubfolder, "Run32App.exe");
        }

        private static int Run(string exe, string arguments, out string output)
        {
            var start = new ProcessStartInfo("mono", "\"" + exe + "\" " + arguments)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            };
            using (var process = Process.Start(start))
            {
                // The output is read to the end before waiting, so a child that fills the pipe
                // cannot block while this process waits for it to exit.
                output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return process.ExitCode;
            }
        }

        [Theory]
        [InlineData("001_Run32App")]
        [InlineData("002_Run32App")]
        public void PassesThreeArgumentsToDevCon(string project)
        {
            string output;
            // The quoted part reaches the program as one argument, so the echoed line holds three
            // arguments separated by single spaces.
            int code = Run(ExePath(project), "enable \"PCI\\VEN_8086 x\" tag", out output);

            Assert.Equal("enable PCI\\VEN_8086 x tag\n", output);
            Assert.Equal(0, code);
        }

        [Theory]
        [InlineData("001_Run32App")]
        [InlineData("002_Run32App")]
        public void FewArgumentsExitFiveAndMissingLibraryExitsFour(string project)
        {
            string output;
            // Two arguments are too few and give exit code 5 with no output.
            Assert.Equal(5, Run(ExePath(project), "enable tag", out output));
            Assert.Equal("", output);

            // The exe is copied alone into a fresh temporary folder, away from the files beside it
            // in the build folder, and the folder is deleted even when the assert fails.
            string alone = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(alone);
            try
            {
                File.Copy(ExePath(project), Path.Combine(alone, "Run32App.exe"));
                Assert.Equal(4, Run(Path.Combine(alone, "Run32App.exe"), "enable id tag", out output));
            }
            finally
            {
                Directory.Delete(alone, true);
            }
        }
    }
}
