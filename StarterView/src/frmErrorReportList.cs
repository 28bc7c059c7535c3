/*
 * Shows raw lines paired with their error text in a grid and lets the user copy the selected cells
 * to the clipboard, either with the button or with Ctrl+C.
 */
namespace StarterView
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Windows.Forms;


    public partial class frmErrorReportList : Form
    {
        public frmErrorReportList(List<Tuple<string, string>> tuplist)
        {
            InitializeComponent();
            // Each tuple becomes one row, with Item1 as the raw line and Item2 as its error; an
            // empty list gives an empty grid.
            var table=new DataTable();
            table.TableName = "List";
            table.Columns.Add("Raw Line", typeof(string));
            table.Columns.Add("Error", typeof(string));
            foreach(var t in tuplist)
            {
                table.Rows.Add(t.Item1,t.Item2);
            }
            // Mono sizes the columns while binding adds them, before their cells exist, and binds again
            // when the window is created, so sizing waits until the window is shown
            DataGridViewAutoSizeColumnsMode sizeMode = dgvLines.AutoSizeColumnsMode;
            dgvLines.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            dgvLines.DataSource = table;
            Shown += (sender, e) => dgvLines.AutoSizeColumnsMode = sizeMode;
        }

        public string Description
        {
            set
            {
                lblDescriptionOfData.Text = value;
            }
        }

        private void btnErrorToClipBoard_Click(object sender, EventArgs e)
        {
            CopySelectionToClipboard();
        }

        private void CopySelectionToClipboard()
        {
            // With no cells selected nothing is copied and the clipboard keeps its content.
            if (dgvLines.GetCellCount(DataGridViewElementStates.Selected) > 0)
            {
                try
                {
                    // Add the selection to the clipboard.
                    Clipboard.SetDataObject(dgvLines.GetClipboardContent());
                }
                catch (System.Runtime.InteropServices.ExternalException)
                {
                    // An ExternalException from the clipboard is reported in a message box instead
                    // of propagating.
                    MessageBox.Show("The Clipboard could not be accessed. Please try again.", "To Clipboard");
                }
            }
        }

        private void btnErrorExit_Click(object sender, EventArgs e)
        {
            // Hides and then disposes the form, so this instance cannot be shown again.
            Hide();
            Dispose();
        }

        private void dgvLines_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+C calls the same copy routine as the button.
            if ((e.Control == true) && (e.KeyCode == Keys.C))
                CopySelectionToClipboard();

        }

    }
}
