/*
 * Test helpers that run all window work on one background STA thread and drive a live frmMain
 * through its controls. Ui.Run queues an action to that thread, blocks until it finishes and
 * rethrows its exception. Window finds controls by name, types into them, and clicks buttons while
 * a timer closes any message boxes or dialogs they raise; it also reads lstView rows. Parallel
 * runs are turned off for the assembly, since tests share static state such as
 * customForms.DefForm.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CityWorksTest;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CityWorksTest.Tests
{
    /// <summary>
    /// Runs every test's window work on one STA thread, as the program does.
    /// </summary>
    static class Ui
    {
        /// <summary>
        /// Actions run one at a time, in the order they were queued.
        /// </summary>
        static readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();

        static Ui()
        {
            // GetConsumingEnumerable waits for work; the queue is never marked complete, so the
            // loop lasts for the whole test run.
            var thread = new Thread(() => { foreach (var action in queue.GetConsumingEnumerable()) action(); });
            thread.SetApartmentState(ApartmentState.STA);
            // A background thread, so it does not keep the test process alive.
            thread.IsBackground = true;
            thread.Start();
        }

        public static void Run(Action action)
        {
            Exception error = null;
            using (var done = new ManualResetEventSlim())
            {
                queue.Add(() =>
                {
                    try { action(); }
                    catch (Exception ex) { error = ex; }
                    finally { done.Set(); }
                });
                // The caller blocks here, so Run is synchronous. Calling Run from inside a queued
                // action would wait forever, because the only thread is busy.
                done.Wait();
            }
            // The error is rewrapped so the UI thread's original exception and stack trace stay
            // available as the inner exception.
            if (error != null)
                throw new Exception(error.Message, error);
        }
    }

    /// <summary>
    /// A shown window of the program. Clicks its buttons, notes and closes the message boxes they
    /// raise, and hands any dialog they open to the test.
    /// </summary>
    class Window
    {
        public const string ServiceUrl = "http://127.0.0.1:8085/";
        public const string Password = "cw-test";
        public readonly List<string> Messages = new List<string>();
        public readonly Form Form;

        public Window()
        {
            Form = new frmMain();
            Form.Show();
            // Pumps pending messages so the shown form is ready before the test touches its
            // controls.
            Application.DoEvents();
        }

        /// <summary>
        /// A window pointed at the service stand-in, with a token.
        /// </summary>
        public static Window LoggedIn()
        {
            var w = new Window();
            w.Text("txtURL", ServiceUrl);
            w.Text("txtUserName", "testuser");
            w.Text("txtPassword", Password);
            w.Click("btnGetToken");
            return w;
        }

        public T Get<T>(string name) where T : Control
        {
            // Searches nested controls too. Single throws if no control, or more than one, has the
            // name, so a mistyped name fails at once.
            return (T)Form.Controls.Find(name, true).Single();
        }

        public void Text(string name, string text)
        {
            Get<Control>(name).Text = text;
        }

        public void Click(string button, Action<Form> onDialog = null)
        {
            // Messages then hold only what the latest click raised; calling Press directly keeps
            // adding to them.
            Messages.Clear();
            Press(Get<Button>(button), onDialog);
        }

        public void Press(Button button, Action<Form> onDialog = null)
        {
            var handled = new HashSet<Form>();
            // A Windows Forms timer ticks on this same thread. It can still fire while the handler
            // waits in a modal box, because that box runs its own message loop.
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form open in Application.OpenForms.Cast<Form>().ToList())
                {
                    // Skips the main form, hidden forms and forms already handled. HashSet.Add
                    // returns false on a repeat, so a box that closes slowly is not read twice.
                    if (open == Form || !open.Visible || !handled.Add(open))
                        continue;
                    // Message boxes are recognised by an internal type name, and their text is
                    // read from a private field by reflection. This works only with a Windows
                    // Forms library that has that type and field.
                    if (open.GetType().Name == "MessageBoxForm")
                    {
                        Messages.Add((string)open.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(open));
                        open.Close();
                    }
                    else if (onDialog != null)
                    {
                        onDialog(open);
                        open.Close();
                    }
                }
            };
            timer.Start();
            try { button.PerformClick(); }
            finally { timer.Stop(); timer.Dispose(); }
        }

        public List<string[]> Rows()
        {
            // Each row holds the texts of one item's subitems, first column first.
            return Get<ListView>("lstView").Items.Cast<ListViewItem>()
                .Select(i => i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray()).ToList();
        }

        public void Select(Func<string[], bool> which)
        {
            foreach (ListViewItem item in Get<ListView>("lstView").Items)
                item.Selected = which(item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray());
        }

        public void Close()
        {
            Form.Close();
            Form.Dispose();
        }
    }
}
