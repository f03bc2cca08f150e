/*
 * Polls every 100 ms and answers each newly shown form once, so a test can click a button that
 * opens a modal window without blocking. The Windows Forms timer ticks on the UI thread whenever
 * messages are pumped, including inside the modal window's own loop, so the answer arrives while
 * the click is still running.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace JpgViewer.Tests
{
    /// <summary>
    /// Answers the modal windows that a dialog opens while a test drives it (under Mono's Windows
    /// Forms): a file dialog gets FileName typed and Open clicked; a message box has its text
    /// recorded and its OK button clicked.
    /// </summary>
    sealed class Modal : IDisposable
    {
        readonly Timer _Timer = new Timer { Interval = 100 };
        readonly HashSet<Form> _Answered;
        public string FileName;
        public readonly List<string> Messages = new List<string>();

        public Modal()
        {
            // Forms already open are seeded as answered, and HashSet.Add returns false for a form
            // seen before, so each window is handled exactly once.
            _Answered = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            _Timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Visible && _Answered.Add(f)).ToList())
                {
                    var controls = All(form).ToList();
                    if (form.GetType().Name == "MessageBoxForm")
                    {
                        Messages.Add((string)form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form));
                    }
                    else
                    {
                        // Takes the topmost control whose type is exactly ComboBox as the file
                        // name box.
                        controls.Where(c => c.GetType() == typeof(ComboBox)).OrderBy(c => c.Top).First().Text = FileName;
                    }
                    controls.OfType<Button>().First(b => b.Text == "OK" || b.Text == "Open").PerformClick();
                }
            };
            _Timer.Start();
        }

        static IEnumerable<Control> All(Control Parent)
        {
            return Parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }

        /// <summary>
        /// Reads a non-public instance field of the owner's runtime type by its name.
        /// </summary>
        public static T Field<T>(object Owner, string Name)
        {
            return (T)Owner.GetType().GetField(Name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Owner);
        }

        public static void Click(Form Owner, string Button)
        {
            Field<Button>(Owner, Button).PerformClick();
        }

        public void Dispose()
        {
            _Timer.Dispose();
        }
    }
}
