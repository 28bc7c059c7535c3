/*
 * Fixed dialog where the user ticks Table and/or Graph, both ticked at the start, and picks a
 * chart image format when the caller turns on ShowFileTypeSelector. TableSelected and
 * GraphSelected are written only by the OK button's handler, so a caller reads them after the
 * dialog has closed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace StarterView
{
    /// <summary>
    /// Chooses the table and/or the chart of the log view, and optionally the chart's image type.
    /// Closing without OK leaves both selections false.
    /// </summary>
    public class frmLogViewPicker : Form
    {
        private readonly Label lblMessage = new Label { Location = new Point(12, 12), AutoSize = true };
        private readonly CheckBox chkTable = new CheckBox { Text = "Table", Checked = true, Location = new Point(12, 40) };
        private readonly CheckBox chkGraph = new CheckBox { Text = "Graph", Checked = true, Location = new Point(120, 40) };
        private readonly ComboBox cmbFileType = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(12, 70), Visible = false };

        public string Message
        {
            get { return lblMessage.Text; }
            set { lblMessage.Text = value; }
        }

        public bool ShowFileTypeSelector
        {
            get { return cmbFileType.Visible; }
            set { cmbFileType.Visible = value; }
        }

        public bool TableSelected { get; private set; }

        public bool GraphSelected { get; private set; }

        public ChartImageFormat FileType
        {
            // SelectedItem always has a value: the list is a drop-down list preset to Jpeg, so the
            // cast works even while the selector is hidden.
            get { return (ChartImageFormat)cmbFileType.SelectedItem; }
        }

        public frmLogViewPicker()
        {
            Text = "Log View";
            // Every ChartImageFormat value is offered, in enum order.
            foreach (ChartImageFormat format in Enum.GetValues(typeof(ChartImageFormat)))
                cmbFileType.Items.Add(format);
            cmbFileType.SelectedItem = ChartImageFormat.Jpeg;
            Button btnOK = new Button { Text = "OK", Location = new Point(150, 100) };
            // OK sets no DialogResult; the two selection flags are what record that OK was
            // pressed.
            btnOK.Click += (s, e) =>
            {
                TableSelected = chkTable.Checked;
                GraphSelected = chkGraph.Checked;
                Close();
            };
            Controls.AddRange(new Control[] { lblMessage, chkTable, chkGraph, cmbFileType, btnOK });
            AcceptButton = btnOK;
            ClientSize = new Size(240, 134);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
        }
    }
}
