/*
 * Checks that the Help button opens help.chm by a name relative to the working folder.
 * MONO_HELP_VIEWER points at a shell script that writes its working folder and first argument to
 * viewer.txt, and the test runs in a process of its own so that this variable is set there.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Xunit;

namespace Rainbow_Configurator.Tests
{
    public class HelpTests
    {
        [Fact]
        public void HelpButtonOpensHelpChmFromTheWorkingFolder()
        {
            string viewer = Path.Combine(InProgram.Folder, "viewer.sh");
            string seen = Path.Combine(InProgram.Folder, "viewer.txt");
            if (InProgram.Run(this, new Dictionary<string, string> { { "MONO_HELP_VIEWER", viewer } })) return;
            File.Delete(seen);
            // viewer.txt is written in the script's working folder, so it appears in the program
            // folder only if the viewer is started there.
            File.WriteAllText(viewer, "#!/bin/sh\nprintf '%s\\n%s\\n' \"$PWD\" \"$1\" > viewer.txt\n");
            Process.Start("chmod", "+x \"" + viewer + "\"").WaitForExit();
            frmMain fm = InProgram.Start();
            Ui.Call(fm, "btnHelp_Click");

            // The viewer starts without being waited on, so the test polls for up to 50 × 100 ms,
            // about five seconds.
            for (int i = 0; i < 50 && !File.Exists(seen); i++)
                Thread.Sleep(100);
            string[] lines = File.ReadAllLines(seen);
            Assert.Equal("help.chm", lines[1]);
            // Joining the two recorded lines proves that help.chm exists in the folder the viewer
            // was started from.
            Assert.True(File.Exists(Path.Combine(lines[0], lines[1])));
        }
    }
}
