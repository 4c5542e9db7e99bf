/*
 * Acts as a user on the WinForms host. Run executes an action while a 50 ms timer handles modal
 * dialogs; Menu and Click find an item or button by its text and pass its click to Run; Open, All
 * and Grid locate forms and controls, and Sql queries the test database. Parallel runs are
 * disabled because all tests share one main form, the open-forms list and the database.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ZnCommon.MyDataConnection;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    // Clicks as a user would, answers the input boxes and closes the message boxes, keeping their texts.
    internal static class Ui
    {
        /// <summary>
        /// Created once for all tests; Menu searches its single toolbar.
        /// </summary>
        private static readonly Form _mainForm = Host.Program.CreateMainForm();

        public static List<string> Run(Action action, params string[] answers)
        {
            var messages = new List<string>();
            var queue = new Queue<string>(answers);
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // ToList copies the modal forms first, since closing one changes
                // Application.OpenForms during the loop.
                foreach (var form in Application.OpenForms.Cast<Form>().Where(form => form.Modal).ToList())
                {
                    // A form with a private msgbox_text field counts as a message box; any other
                    // modal form is taken as an input box and gets the next queued answer, and
                    // Dequeue throws once the answers run out.
                    var text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    if (text != null)
                    {
                        messages.Add((string)text.GetValue(form));
                        form.Close();
                    }
                    else
                    {
                        All(form).OfType<TextBox>().Single().Text = queue.Dequeue();
                        ((Button)form.AcceptButton).PerformClick();
                    }
                }
            };
            timer.Start();
            try
            {
                // The action blocks inside a dialog's modal loop, which still dispatches timer
                // ticks, so the dialogs get answered and the action returns.
                action();
            }
            finally
            {
                timer.Dispose();
            }
            return messages;
        }

        public static List<string> Menu(string text, params string[] answers)
        {
            var items = _mainForm.Controls.OfType<ToolStrip>().Single().Items.Cast<ToolStripItem>().ToList();
            // Top-level items come before drop-down children in the search; First throws if no
            // item has that text.
            var item = items.Concat(items.OfType<ToolStripDropDownButton>().SelectMany(tsddb => tsddb.DropDownItems.Cast<ToolStripItem>())).First(i => i.Text == text);
            return Run(item.PerformClick, answers);
        }

        public static T Open<T>() where T : Form
        {
            // Last picks the most recently opened form of that type.
            return Application.OpenForms.OfType<T>().Last();
        }

        public static IEnumerable<Control> All(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(control => new[] { control }.Concat(All(control)));
        }

        public static List<string> Click(Form form, string text, params string[] answers)
        {
            return Run(All(form).OfType<Button>().First(button => button.Text == text).PerformClick, answers);
        }

        public static DataGridView Grid(Form form)
        {
            return All(form).OfType<DataGridView>().Single();
        }

        public static DataTable Sql(string sql, params object[] values)
        {
            return new RunSqlCommon().GetDataTableSql(sql, "t", values);
        }
    }
}
