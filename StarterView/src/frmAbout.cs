/*
 * Builds a small fixed-size About dialog in code, showing the assembly's name and version read
 * from its metadata. The OK button carries DialogResult.OK and is the AcceptButton, so a click or
 * Enter closes the dialog when it is shown modally.
 */
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace StarterView
{
    /// <summary>
    /// Shows the program's name and version.
    /// </summary>
    public class frmAbout : Form
    {
        public frmAbout()
        {
            AssemblyName program = typeof(frmAbout).Assembly.GetName();
            Text = "About";
            Controls.Add(new Label { Text = program.Name + "\r\nVersion " + program.Version, Location = new Point(12, 12), AutoSize = true });
            Button btnOK = new Button { Text = "OK", Location = new Point(150, 60), DialogResult = DialogResult.OK };
            Controls.Add(btnOK);
            AcceptButton = btnOK;
            ClientSize = new Size(240, 94);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
        }
    }
}
