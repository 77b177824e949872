using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace POS.Tests
{
    /// <summary>
    /// Closes every MessageBox that the code under test shows on this thread and records "caption|text";
    /// a box is answered instead while Answers holds a result.
    /// A WinForms timer ticks inside MessageBox's modal loop, so the box can be found and closed there.
    /// </summary>
    public sealed class MessageBoxWatcher : IDisposable
    {
        public readonly List<string> Shown = new List<string>();
        /// <summary>Answers for the next boxes, in turn (a box is closed when none is left).</summary>
        public readonly Queue<DialogResult> Answers = new Queue<DialogResult>();
        private readonly Timer mTimer = new Timer();

        public MessageBoxWatcher()
        {
            mTimer.Interval = 200;
            mTimer.Tick += delegate
            {
                foreach (Form f in new List<Form>(EnumForms()))
                {
                    if (f.GetType().Name.IndexOf("MessageBox", StringComparison.OrdinalIgnoreCase) < 0) continue;
                    FieldInfo fi = f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                    Shown.Add(f.Text + "|" + (fi == null ? "" : fi.GetValue(f)));
                    if (Answers.Count > 0)
                        f.DialogResult = Answers.Dequeue();
                    else
                        f.Close();
                }
            };
            mTimer.Start();
        }

        private static IEnumerable<Form> EnumForms()
        {
            foreach (Form f in Application.OpenForms) yield return f;
        }

        public void Dispose()
        {
            mTimer.Stop();
            mTimer.Dispose();
        }
    }
}
