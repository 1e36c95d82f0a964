using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using RapidDownloader;
using RapidDownloader.Configuration;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RapidDownloader.Tests
{
    /// <summary>
    /// Drives the program's forms as a user would: their own controls, clicked and typed into,
    /// with the message loop pumped on the test's thread.
    /// </summary>
    static class Ui
    {
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        public static T Get<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, Any).GetValue(owner);
        }

        public static object Call(object owner, string method, params object[] args)
        {
            Type type = owner as Type ?? owner.GetType();
            return type.GetMethod(method, Any).Invoke(owner is Type ? null : owner, args);
        }

        /// <summary>Pumps messages until the condition holds; false after the time-out.</summary>
        public static bool WaitFor(Func<bool> condition, int milliseconds = 15000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                if (condition()) return true;
                Thread.Sleep(20);
            }
            return condition();
        }

        public static Form OpenForm(Func<Form, bool> match)
        {
            return Application.OpenForms.Cast<Form>().ToList().FirstOrDefault(f => f.Visible && match(f));
        }

        /// <summary>Runs the action once on the first form that opens and matches, on its thread.</summary>
        public static void WhenOpen(Func<Form, bool> match, Action<Form> action)
        {
            new Thread(() =>
            {
                Form form = null;
                for (int i = 0; i < 1500 && form == null; i++)
                {
                    Thread.Sleep(20);
                    try { form = OpenForm(match); } catch (InvalidOperationException) { }
                }
                if (form != null)
                {
                    Thread.Sleep(200);
                    form.Invoke(new Action(() => action(form)));
                }
            }) { IsBackground = true }.Start();
        }

        public static void WhenOpen<T>(Action<T> action) where T : Form
        {
            WhenOpen(f => f is T, f => action((T)f));
        }

        /// <summary>Answers the next message box with the button of that text.</summary>
        public static void AnswerMessageBox(string button)
        {
            WhenOpen(f => f.GetType().Name.Contains("MessageBox"), f => Click(f, button));
        }

        public static void Click(Control parent, string text)
        {
            Button button = All(parent).OfType<Button>().First(b => b.Text.Replace("&", "") == text);
            button.PerformClick();
        }

        public static void Type(Control parent, string textBoxName, string text)
        {
            All(parent).First(c => c.Name == textBoxName).Text = text;
        }

        static System.Collections.Generic.IEnumerable<Control> All(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control inner in All(c)) yield return inner;
            }
        }

        /// <summary>
        /// A new working folder and a fresh Globals, as at a new start of the program.
        /// </summary>
        public static string NewWorkFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "rd-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            Directory.SetCurrentDirectory(folder);
            typeof(Globals).GetField("_configuration", Any).SetValue(null, null);
            typeof(Globals).GetField("_systemLog", Any).SetValue(null, null);
            Globals.Configuration.DownloadFolder = Directory.CreateDirectory(Path.Combine(folder, "Downloads")).FullName;
            return folder;
        }

        /// <summary>Opens the main window as Program does and lets it load.</summary>
        public static MainForm StartMainForm()
        {
            MainForm form = new MainForm();
            form.Show();
            WaitFor(() => false, 300);
            return form;
        }

        public static void Close(MainForm form)
        {
            Get<System.Windows.Forms.Timer>(form, "tmrRefresh").Enabled = false;
            Get<System.Windows.Forms.Timer>(form, "tmrGraph").Enabled = false;
            Get<NotifyIcon>(form, "ntyRapid").Visible = false;
            form.Dispose();
        }
    }
}
