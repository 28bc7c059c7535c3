/*
 * Builds a small fixed-size confirmation dialog in code. Its label repeats the caller's title as a
 * question, and a Yes click is recorded in Continue.
 */
using System.Drawing;
using System.Windows.Forms;

namespace VelvaVia
{
    /// <summary>
    /// Asks the user to confirm the copy to (or format of) a drive; Continue is true only on Yes.
    /// </summary>
    public class frmCopyFormat : Form
    {
        public string Drive { get; set; }

        public bool Continue { get; private set; }

        public frmCopyFormat()
        {
            Label lblQuestion = new Label { Location = new Point(12, 12), Size = new Size(360, 40) };
            Button btnYes = new Button { Text = "Yes", Location = new Point(216, 60), DialogResult = DialogResult.Yes };
            Button btnNo = new Button { Text = "No", Location = new Point(297, 60), DialogResult = DialogResult.No };
            btnYes.Click += (s, e) => Continue = true;
            // The label is filled when the form is shown rather than in the constructor, because
            // callers such as cntMain set Text in an object initializer that runs after the
            // constructor.
            Shown += (s, e) => lblQuestion.Text = Text + "?";
            Controls.AddRange(new Control[] { lblQuestion, btnYes, btnNo });
            AcceptButton = btnYes;
            CancelButton = btnNo;
            ClientSize = new Size(384, 96);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
        }
    }
}
