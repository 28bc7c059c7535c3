/*
 * Lets the user pick one of eight numbered schemes; after the form closes, the caller reads Scheme
 * and ToSave.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;


namespace StarterView
{
    public partial class frmSaveScheme : Form
    {
        

        public bool ToSave { get; private set; } 

        public string Scheme { get; private set; } 
        public frmSaveScheme()
        {
            InitializeComponent();
            // Matches the first radio button, which starts checked.
            Scheme = "Scheme 1";
        }

        private void rdbScheme_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton thisSender = (RadioButton)sender;
            // CheckedChanged also fires on the button being cleared, so only the newly checked one
            // sets the name: "3" gives "Scheme 3".
            if (thisSender.Checked)
            {
                Scheme = "Scheme " + thisSender.Text;
            }

        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            ToSave = true;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            ToSave = false;
            this.Close();
        }
    }
}
