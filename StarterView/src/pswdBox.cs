/*
 * Shows a description and sets Passed only when Proceed is pressed with text matching the fixed
 * string. A first failure hides the box and Cancel and reports the failure; the form closes as a
 * dialog, which is not disposed by that, so Passed stays readable.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace StarterView
{
  public partial class pswdBox : Form
  {
    public Boolean Passed;

    public pswdBox(string Description)
    {
      InitializeComponent();
      lblDescribePassword.Text = Description;
    }

    private void btnCancel_Click_1(object sender, EventArgs e)
    {
      Passed = false;
      this.Close();
    }

    private void btnProceed_Click(object sender, EventArgs e)
    {
      Passed = (txtPasssword.Text == "PASSWORD_PLACEHOLDER");
      if ((Passed == false) && (btnCancel.Visible == true))
      {
        txtPasssword.Visible = false; btnCancel.Visible = false; lblDescribePassword.Text = "Password Failed";
      }
      else this.Close();
    }
  }
}
