/*
 * Starts the Windows Forms application. It first writes an embedded ProgressGraph.dll next to the
 * executable if no file of that name is there, then shows the main form.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using RapidDownloader.Configuration;

namespace RapidDownloader
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            VerifyAndExportAssemblies();
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }

        private static void VerifyAndExportAssemblies()
        {
            // An existing file is kept as is and never overwritten.
            string assemblyPath = Directory.GetParent(Application.ExecutablePath) + "\\ProgressGraph.dll";
            if (!File.Exists(assemblyPath))
            {
                Assembly assembly = Assembly.GetExecutingAssembly();
                using (Stream manifestStream = assembly.GetManifestResourceStream("RapidDownloader.Resources.ProgressGraph.dll"))
                {
                    byte[] data = new byte[manifestStream.Length];
                    // Reads the whole resource with one Read call into a buffer sized by the
                    // stream's length, then writes it out.
                    manifestStream.Read(data, 0, data.Length);
                    File.WriteAllBytes(assemblyPath, data);
                }
            }
        }

    }
}
