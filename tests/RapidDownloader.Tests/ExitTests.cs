/*
 * Starts this assembly again under mono with a fresh work folder as its only argument and reads
 * the child's output. In the child, Main makes that folder current, opens MainForm and presses
 * play, then tries File > Exit twice: it answers Cancel first and prints whether the form still
 * shows, then answers OK. The parent then checks the printed line, exit code 1, and the
 * Configuration.xml and log.txt written into the folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace RapidDownloader.Tests
{
    /// <summary>
    /// File > Exit ends the process, so the main window runs in a process of its own: this test
    /// assembly started again, with Main below driving the window.
    /// </summary>
    public class ExitTests
    {
        [Fact]
        public void ExitAsksWhileDownloadingAndCancelKeepsItRunningThenSavesAndEnds()
        {
            string folder = Ui.NewWorkFolder();
            var start = new ProcessStartInfo("mono", "\"" + new Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath + "\" \"" + folder + "\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            using (Process child = Process.Start(start))
            {
                string output = child.StandardOutput.ReadToEnd() + child.StandardError.ReadToEnd();
                Assert.True(child.WaitForExit(60000));
                Assert.True(output.Contains("running after Cancel"), output);
                Assert.Equal(1, child.ExitCode);
            }
            Assert.True(File.Exists(Path.Combine(folder, "Configuration.xml")));
            Assert.Contains("Quiting Application", File.ReadAllText(Path.Combine(folder, "log.txt")));
        }

        [STAThread]
        public static int Main(string[] args)
        {
            Directory.SetCurrentDirectory(args[0]);
            MainForm form = Ui.StartMainForm();
            Ui.Get<ToolStripButton>(form, "tblPlayButton").PerformClick();
            var exit = Ui.Get<ToolStripMenuItem>(form, "exitToolStripMenuItem");
            // The answer is set up before the click that raises the prompt, as the click does not
            // return until that prompt is closed.
            Ui.AnswerMessageBox("Cancel");
            exit.PerformClick();
            Console.WriteLine(form.Visible ? "running after Cancel" : "closed");
            Console.Out.Flush();
            Ui.AnswerMessageBox("OK");
            exit.PerformClick();
            // The test expects exit code 1, not this 0, because the OK answer ends the process
            // inside the click above.
            return 0;
        }
    }
}
