using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>Runs Windows Forms code on one STA thread and answers the modal boxes it opens.</summary>
    static class Ui
    {
        public static void Run(Action action)
        {
            Exception error = null;
            Thread t = new Thread(() =>
            {
                try { action(); }
                catch (Exception ex) { error = ex; }
                // close what the test left open, answering the programs' "are you sure" boxes
                foreach (Form f in Application.OpenForms.Cast<Form>().Reverse().ToList())
                {
                    WithDialogs(f.Close, box => Click(box, "Yes"));
                    f.Dispose();
                }
            });
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
            t.Join();
            if (error != null)
                ExceptionDispatchInfo.Capture(error).Throw();
        }

        static int depth;

        /// <summary>Calls answer for each modal form that opens while action runs, the newest first; answer closes it.
        /// Boxes opened by answer itself are left to a WithDialogs inside it.</summary>
        public static void WithDialogs(Action action, Action<Form> answer)
        {
            HashSet<Form> seen = new HashSet<Form>();
            Exception error = null;
            int level = ++depth;
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                if (level != depth)
                    return;
                Form f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Modal && x.Visible && !seen.Contains(x));
                if (f == null)
                    return;
                seen.Add(f);
                try { answer(f); }
                catch (Exception ex) { error = error ?? ex; f.Close(); }
            };
            timer.Start();
            try { action(); }
            finally { timer.Stop(); timer.Dispose(); depth--; }
            if (error != null)
                ExceptionDispatchInfo.Capture(error).Throw();
        }

        /// <summary>Clicks the button with this text on the form (a message box's Yes, OK, ...).</summary>
        public static void Click(Control form, string text)
        {
            Button b = All(form).OfType<Button>().FirstOrDefault(x => x.Text.Replace("&", "") == text);
            if (b == null)
                throw new InvalidOperationException($"No {text} button on \"{form.Text}\"");
            b.PerformClick();
        }

        /// <summary>The text of a message box (Mono draws it from a private field).</summary>
        public static string Message(Form box)
        {
            return box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(box) as string;
        }

        public static IEnumerable<Control> All(Control c)
        {
            foreach (Control child in c.Controls)
            {
                yield return child;
                foreach (Control x in All(child))
                    yield return x;
            }
        }

        public static T Get<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);
        }

        public static object Call(object o, string name, params object[] args)
        {
            return o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(o, args);
        }

        /// <summary>Presses and releases the left button in the middle of an area of the control through its own message
        /// handling, as a mouse click reaches it under Mono; the pointer is moved there first, for handlers that read it.</summary>
        public static void Press(Control c, System.Drawing.Rectangle area)
        {
            System.Drawing.Point at = new System.Drawing.Point(area.X + area.Width / 2, area.Y + area.Height / 2);
            Cursor.Position = c.PointToScreen(at);
            foreach (int msg in new[] { 0x201, 0x202 }) // WM_LBUTTONDOWN, WM_LBUTTONUP
                Call(c, "WndProc", System.Windows.Forms.Message.Create(c.Handle, msg, (IntPtr)(msg == 0x201 ? 1 : 0), (IntPtr)((at.Y << 16) | at.X)));
            Pump(100);
        }

        public static string TempDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "sv-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        public static void Pump(int ms = 300)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }
    }
}
