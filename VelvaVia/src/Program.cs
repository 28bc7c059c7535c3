/*
 * Starts the application: the cntMain control fills a plain window whose client area is sized from
 * the control's designed size before it is docked.
 */
using System;
using System.Windows.Forms;

namespace VelvaVia
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            cntMain main = new cntMain { Dock = DockStyle.Fill };
            Form form = new Form { Text = "Stick Builder", ClientSize = main.Size };
            form.Controls.Add(main);
            Application.Run(form);
        }
    }
}
