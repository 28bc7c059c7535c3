using System.Drawing;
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
            Text = "About";
            Controls.Add(new Label { Text = Application.ProductName + "\r\nVersion " + Application.ProductVersion, Location = new Point(12, 12), AutoSize = true });
            Button btnOK = new Button { Text = "OK", Location = new Point(150, 60), DialogResult = DialogResult.OK };
            Controls.Add(btnOK);
            AcceptButton = btnOK;
            ClientSize = new Size(240, 94);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
        }
    }
}
