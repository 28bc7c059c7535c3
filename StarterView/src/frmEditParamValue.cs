/*
 * Wraps a cntValueEditor in a fixed dialog titled with the parameter's name. Both public
 * constructors first run the private one, which sizes the form, docks the editor and hooks its
 * events, and only then prime the editor with either a min/max range or a parameter detail table.
 * A commit copies NewValue into Value and sets ValueCommitted before closing. If the editor hides
 * while the form is shown, the form closes and ValueCommitted stays false.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace StarterView
{
    /// <summary>
    /// Edits one value in a cntValueEditor; ValueCommitted and Value tell the caller what was committed.
    /// </summary>
    public class frmEditParamValue : Form
    {
        private readonly cntValueEditor editor = new cntValueEditor();

        public bool ValueCommitted { get; private set; }

        public string Value { get; private set; }

        public frmEditParamValue(string name, string value, string min, string max) : this(name)
        {
            editor.Prime(value, min, max);
        }

        public frmEditParamValue(string name, string value, Dictionary<string, ParamDetailRow> details, bool overrideReadOnly, bool freeText) : this(name)
        {
            editor.Prime(value, details, overrideReadOnly, freeText);
        }

        private frmEditParamValue(string name)
        {
            Text = name;
            ClientSize = editor.Size;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            editor.Dock = DockStyle.Fill;
            editor.EditCommitted += (s, e) =>
            {
                Value = editor.NewValue;
                ValueCommitted = true;
                Close();
            };
            // the editor's Cancel hides it
            editor.VisibleChanged += (s, e) => { if (!editor.Visible && Visible) Close(); };
            Controls.Add(editor);
        }
    }
}
