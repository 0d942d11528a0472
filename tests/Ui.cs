/*
 * Runs test work on one background STA thread that pumps Windows Forms messages, and reaches into
 * forms from the test thread. Do posts work to the host control and, while it waits, checks every
 * 50 ms for visible modal forms: those whose type is named MessageBoxForm have their text recorded
 * in Messages and are closed, and any other goes to the caller's handler. WaitForMessage polls the
 * same way until a recorded text matches. Other helpers find controls, members and open forms by
 * name or type, and give each test its own copy of the sample project.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace IFASCalibrator.Tests
{
    /// <summary>
    /// One UI thread for all tests. Work runs on it; a message box that opens meanwhile is read
    /// and closed, and another modal window is handed to the test's dialog handler.
    /// </summary>
    internal static class Ui
    {
        /// <summary>
        /// Created on the UI thread, so BeginInvoke and Invoke on it run delegates there.
        /// </summary>
        private static Control host;
        /// <summary>
        /// Filled on the UI thread and searched on the test thread, so it is locked on itself.
        /// </summary>
        public static readonly List<string> Messages = new List<string>();

        static Ui()
        {
            // The thread must not touch this class's static fields while this constructor runs.
            ManualResetEvent ready = new ManualResetEvent(false);
            Control created = null;
            Thread thread = new Thread(() =>
            {
                created = new Control();
                // Reading Handle creates the window handle, which Invoke and BeginInvoke need.
                IntPtr handle = created.Handle;
                ready.Set();
                // Runs a message loop with no main form; the thread is a background one, so it
                // does not keep the process alive.
                Application.Run();
            });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            // Blocks until the handle exists, so no Do can reach host before it is usable.
            ready.WaitOne();
            host = created;
        }

        public static T Do<T>(Func<T> work, Action<Form> dialog = null)
        {
            IAsyncResult result = host.BeginInvoke(work);
            // Work that opens a modal form stays blocked in that form's message loop, which still
            // runs the HandleModals calls posted from here, so the form can be closed.
            while (!result.AsyncWaitHandle.WaitOne(50))
            {
                HandleModals(dialog);
            }
            return (T)host.EndInvoke(result);
        }

        public static void Do(Action work, Action<Form> dialog = null)
        {
            Do<object>(() => { work(); return null; }, dialog);
        }

        /// <summary>Waits until a message box has shown a text that contains the given one.</summary>
        public static string WaitForMessage(string part, int seconds = 300)
        {
            DateTime limit = DateTime.Now.AddSeconds(seconds);
            while (DateTime.Now < limit)
            {
                // Closes new message boxes first, so their text is in Messages before the search.
                HandleModals(null);
                lock (Messages)
                {
                    string found = Messages.FirstOrDefault(m => m.Contains(part));
                    if (found != null) return found;
                }
                Thread.Sleep(100);
            }
            throw new TimeoutException("No message with \"" + part + "\"; seen: " + string.Join(" | ", Messages));
        }

        private static void HandleModals(Action<Form> dialog)
        {
            host.Invoke((Action)(() =>
            {
                // ToList snapshots the forms, because closing one changes OpenForms during the
                // loop.
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToList())
                {
                    if (form.GetType().Name == "MessageBoxForm")
                    {
                        // If the private msgbox_text field is missing, the form's caption is
                        // recorded instead.
                        FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                        lock (Messages) Messages.Add(text != null ? (string)text.GetValue(form) : form.Text);
                        form.Close();
                    }
                    else if (dialog != null)
                    {
                        dialog(form);
                    }
                }
            }));
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            // Searches all nested controls and throws unless exactly one matches.
            return (T)parent.Controls.Find(name, true).Single();
        }

        public static object Call(object target, string method, params object[] args)
        {
            // Looks up a public or non-public instance method by name alone.
            return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);
        }

        public static T Field<T>(object target, string field)
        {
            return (T)target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
        }

        public static TForm OpenForm<TForm>() where TForm : Form
        {
            // Throws when no form of that type is open.
            return Application.OpenForms.OfType<TForm>().Last();
        }

        /// <summary>A copy of stubs/SampleProject in a new temporary folder.</summary>
        public static string CopySampleProject()
        {
            string source = Path.GetDirectoryName(typeof(Ui).Assembly.Location);
            // Walks up from the test assembly's folder until one holds stubs/SampleProject.
            while (!Directory.Exists(Path.Combine(source, "stubs", "SampleProject")))
            {
                source = Path.GetDirectoryName(source.TrimEnd(Path.DirectorySeparatorChar));
            }
            source = Path.Combine(source, "stubs", "SampleProject");
            // The GUID gives every call its own fresh folder.
            string target = Path.Combine(Path.GetTempPath(), "ifascal-" + Guid.NewGuid().ToString("N"), "SampleProject");
            foreach (string file in Directory.GetFiles(source, "*", SearchOption.AllDirectories))
            {
                // Keeps the path below source, so source/a/b.txt is copied to target/a/b.txt.
                string copy = Path.Combine(target, file.Substring(source.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(copy));
                File.Copy(file, copy);
            }
            return target;
        }
    }
}
