using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace TorlaNix.Tests.Harness
{
    /// <summary>
    /// Answers the program's modal dialogs so that no message box blocks a test run, and keeps
    /// what they said. Message boxes take the next queued DialogResult (else their first button);
    /// the fQueryDlg prompt takes the next queued string (null = cancel); other windows close.
    /// </summary>
    public static class Dialogs
    {
        public static readonly List<string> Seen = new List<string>();
        private static readonly Queue<object> answers = new Queue<object>();
        private static Timer timer;

        /// <summary>Runs on any other modal window before it is closed, to look at it.</summary>
        public static Action<Form> Inspect;

        internal static void Install()
        {
            timer = new Timer();
            timer.Interval = 30;
            timer.Tick += (s, e) => AnswerOpenDialogs();
            timer.Start();
        }

        public static void Clear()
        {
            Seen.Clear();
            answers.Clear();
            Inspect = null;
        }

        /// <summary>Queues answers: DialogResult for message boxes, string or null for prompts.</summary>
        public static void Answer(params object[] replies)
        {
            foreach (var reply in replies)
                answers.Enqueue(reply);
        }

        public static string Last { get { return Seen.LastOrDefault(); } }

        private static void AnswerOpenDialogs()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                if (!form.Visible || !form.Modal)
                    continue;
                // A dialog can be seen before its modal loop starts, which resets DialogResult;
                // the answer is kept in Tag and given again until the dialog has closed.
                if (!(form.Tag is DialogResult))
                    form.Tag = Decide(form);
                form.DialogResult = (DialogResult)form.Tag;
            }
        }

        private static DialogResult Decide(Form form)
        {
            var type = form.GetType();
            if (type.FullName == "System.Windows.Forms.MessageBox+MessageBoxForm")
            {
                Seen.Add((string)type.GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form));
                if (answers.Count > 0 && answers.Peek() is DialogResult)
                    return (DialogResult)answers.Dequeue();
                var buttons = (MessageBoxButtons)type.GetField("msgbox_buttons", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                return buttons == MessageBoxButtons.YesNo || buttons == MessageBoxButtons.YesNoCancel ? DialogResult.Yes
                    : buttons == MessageBoxButtons.RetryCancel ? DialogResult.Retry : buttons == MessageBoxButtons.AbortRetryIgnore ? DialogResult.Abort : DialogResult.OK;
            }
            if (type.Name == "fQueryDlg")
            {
                Seen.Add(form.Text);
                object reply = answers.Count > 0 ? answers.Dequeue() : null;
                if (!(reply is string))
                    return DialogResult.Cancel;
                form.Controls.OfType<TextBox>().First().Text = (string)reply;
                return DialogResult.OK;
            }
            Seen.Add("[" + type.Name + "] " + form.Text);
            if (Inspect != null)
                Inspect(form);
            return DialogResult.Cancel;
        }
    }
}
