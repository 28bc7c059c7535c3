/*
 * A window whose only setup is its "Help" title.
 */
using System.Windows.Forms;

namespace StarterView
{
    public class frmHelp : Form
    {
        public frmHelp()
        {
            Text = "Help";
        }
    }
}
