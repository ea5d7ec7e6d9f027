/*
 * Drives modal WinForms dialogs from a test. Run starts a 100 ms timer on the calling thread and
 * then makes the call, whose modal loop keeps the timer ticking so the queued steps can act on
 * each dialog in turn. Get, Set and Click reach a form's private controls by reflection, and
 * Message and Box read and answer message boxes.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace Tests.Edit
{
    /// <summary>
    /// Answers the modal dialogs a call opens: each step acts on the newest dialog shown on this
    /// thread, and clicks are posted so the step returns before the dialog reacts.
    /// </summary>
    public static class Ui
    {
        public static object Run(Func<object> call, params Action<Form>[] steps)
        {
            Queue<Action<Form>> queue = new Queue<Action<Form>>(steps);
            List<string> errors = new List<string>();
            int wait = 0;
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                Form top = null;
                foreach (Form f in Application.OpenForms)
                    if (f.Visible && !f.InvokeRequired) top = f;
                // wait counts only ticks that found a form, so a step acts once a form has been
                // seen on three ticks (about 300 ms), which gives a new dialog time to load. It is
                // reset after every action.
                if (top == null || ++wait < 3) return;
                wait = 0;
                if (queue.Count == 0)
                {
                    // A dialog with no step left for it is logged and closed, so the call can
                    // still return.
                    errors.Add("unexpected " + top.GetType().Name + " " + Message(top));
                    top.Close();
                    return;
                }
                // The step number is 1-based: with three steps, a failure in the second leaves one
                // queued, giving 3 - 1 = 2. The form is then closed so the call does not hang.
                try { queue.Dequeue()(top); }
                catch (Exception e) { errors.Add("step " + (steps.Length - queue.Count) + " on " + top.GetType().Name + ": " + e); top.Close(); }
            };
            timer.Start();
            try { return call(); }
            finally
            {
                timer.Stop();
                // Steps still queued mean that an expected dialog never appeared.
                if (errors.Count > 0 || queue.Count > 0)
                    throw new Exception(string.Join("; ", errors) + " steps left: " + queue.Count);
            }
        }

        public static T Get<T>(Form f, string name)
        {
            return (T)f.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
        }

        public static void Set(Form f, string name, string text)
        {
            Get<Control>(f, name).Text = text;
        }

        public static void Click(Form f, string name)
        {
            Button b = Get<Button>(f, name);
            f.BeginInvoke(new MethodInvoker(b.PerformClick));
        }

        /// <summary>Text of a MessageBox, or null for another form.</summary>
        public static string Message(Form f)
        {
            FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            return text == null ? null : (string)text.GetValue(f);
        }

        /// <summary>A step that expects a MessageBox with this text and answers it.</summary>
        public static Action<Form> Box(string text, DialogResult answer = DialogResult.OK)
        {
            return f =>
            {
                if (Message(f) != text) throw new Exception("expected '" + text + "', got " + f.GetType().Name + " '" + Message(f) + "'");
                f.DialogResult = answer;
            };
        }
    }
}
