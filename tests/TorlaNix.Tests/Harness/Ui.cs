using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;

namespace TorlaNix.Tests.Harness
{
    /// <summary>
    /// One UI thread with a message loop for all tests, as the program has. Test bodies run on it
    /// through Run, and simulated keys go through the same path as the scanner's keys.
    /// </summary>
    public static class Ui
    {
        private static readonly object gate = new object();
        private static Control marshal;

        private static Control Marshal()
        {
            lock (gate)
            {
                if (marshal != null)
                    return marshal;
                // Without a sound card the pages' beeps go to the null device (stubs/sound).
                if (!File.Exists("/proc/asound/cards") || !File.ReadAllText("/proc/asound/cards").Trim().Any(char.IsDigit))
                    Environment.SetEnvironmentVariable("ALSA_CONFIG_PATH", "/usr/share/alsa/alsa.conf:" + Path.Combine(TestApp.Folder, "asound.conf"));
                Control control = null;
                var ready = new ManualResetEvent(false);
                var thread = new Thread(() =>
                {
                    control = new Control();
                    control.CreateControl();
                    var unused = control.Handle;
                    Dialogs.Install();
                    ready.Set();
                    Application.Run();
                });
                thread.IsBackground = true;
                thread.SetApartmentState(ApartmentState.STA);
                thread.Start();
                ready.WaitOne();
                return marshal = control;
            }
        }

        public static void Run(Action action)
        {
            Exception error = null;
            Marshal().Invoke(new MethodInvoker(() =>
            {
                try { action(); }
                catch (Exception e) { error = e; }
            }));
            if (error != null)
                ExceptionDispatchInfo.Capture(error is TargetInvocationException && error.InnerException != null ? error.InnerException : error).Throw();
        }

        public static T Get<T>(Func<T> func)
        {
            T result = default(T);
            Run(() => result = func());
            return result;
        }

        /// <summary>
        /// Lets pending messages run, as the program's own loop would between two key presses.
        /// </summary>
        public static void Pump()
        {
            Application.DoEvents();
        }

        private static void Raise(Control control, string method, EventArgs e)
        {
            control.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e.GetType() }, null).Invoke(control, new object[] { e });
        }

        /// <summary>
        /// Only a field that can hold the focus gets the key itself; a page gets its keys through
        /// the main window.
        /// </summary>
        private static bool Receives(Control target)
        {
            return !(target is IBase) && target.CanFocus;
        }

        /// <summary>
        /// A key press as the handheld delivers it: the main window sees it first (KeyPreview),
        /// then the control with the focus.
        /// </summary>
        public static void Key(Control target, Keys key)
        {
            var e = new KeyEventArgs(key);
            Form form = target.FindForm();
            if (form != null && form.KeyPreview && form != target)
                Raise(form, "OnKeyDown", e);
            if (!e.Handled && Receives(target))
                Raise(target, "OnKeyDown", e);
            Pump();
        }

        /// <summary>
        /// Types text into a control as keyboard or scanner characters; the control keeps a
        /// character unless a handler marks it handled.
        /// </summary>
        public static void Type(Control target, string text)
        {
            foreach (char c in text)
            {
                var e = new KeyPressEventArgs(c);
                Form form = target.FindForm();
                if (form != null && form.KeyPreview && form != target)
                    Raise(form, "OnKeyPress", e);
                if (!e.Handled && Receives(target))
                    Raise(target, "OnKeyPress", e);
                var box = target as TextBoxBase;
                if (!e.Handled && box != null)
                {
                    box.SelectedText = c.ToString();
                }
                Pump();
            }
        }

        /// <summary>
        /// Focuses a field, types the text and ends it with Enter, as a scan does.
        /// </summary>
        public static void Scan(Control target, string text)
        {
            target.Focus();
            if (target is TextBoxBase)
                ((TextBoxBase)target).SelectAll();
            Type(target, text);
            Key(target, Keys.Enter);
        }

        public static void Click(Button button)
        {
            button.PerformClick();
            Pump();
        }
    }
}
