using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DBXConverter.Tests
{
    /// <summary>Works a form as a person would: finds its controls by name and pumps its messages.</summary>
    static class FormDriver
    {
        public static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        public static void Click(Form form, string name)
        {
            Find<Button>(form, name).PerformClick();
        }

        /// <summary>
        /// Clicks the button and tells whether it showed a message box, which is closed instead
        /// of being waited on.
        /// </summary>
        public static bool ClickClosingMessageBoxes(Form form, string name)
        {
            bool shown = false;
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += delegate
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(open => open.GetType().DeclaringType == typeof(MessageBox)).ToList())
                    {
                        shown = true;
                        box.Close();
                    }
                };
                timer.Start();
                Click(form, name);
            }
            return shown;
        }

        /// <summary>Pumps the form's messages until the condition holds; fails after a minute.</summary>
        public static void WaitFor(Func<bool> condition)
        {
            DateTime deadline = DateTime.Now.AddMinutes(1);
            while (!condition())
            {
                Assert.True(DateTime.Now < deadline, "timed out");
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Starts the import and cancels it as soon as the cancel button offers it, then waits
        /// for the import to end.
        /// </summary>
        public static void ImportAndCancel(Form form)
        {
            var cancel = Find<Button>(form, "buttonCancel");
            bool clicked = false;
            cancel.TextChanged += delegate
            {
                if (cancel.Text == "Cancel" && !clicked)
                {
                    cancel.PerformClick();
                    clicked = true;
                }
            };
            Click(form, "buttonMigration");
            WaitFor(() => clicked && cancel.Text == "Exit");
        }

        /// <summary>
        /// Works the next dialog of type T once it shows: for a click that opens it with
        /// ShowDialog, which returns only when the dialog closes.
        /// </summary>
        public static void WhenShown<T>(Action<T> work) where T : Form
        {
            var timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                T dialog = Application.OpenForms.OfType<T>().FirstOrDefault(form => form.Visible);
                if (dialog != null)
                {
                    timer.Dispose();
                    work(dialog);
                }
            };
            timer.Start();
        }

        /// <summary>The text of every cell of a list, row by row.</summary>
        public static string[][] Rows(Form form, string name)
        {
            return Find<ListView>(form, name).Items.Cast<ListViewItem>()
                .Select(item => item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(cell => cell.Text).ToArray()).ToArray();
        }
    }
}
