using System.Drawing;
using System.Windows.Forms;

namespace StarterView
{
    /// <summary>
    /// Asks what to do with a parameter file opened while parameters are loaded: replace them,
    /// compare with them, or cancel. Closing the box means cancelled.
    /// </summary>
    public class frmParameterLoadOptions : Form
    {
        public enum selected_option
        {
            replace,
            compare,
            cancelled
        }

        public selected_option SelectedOption { get; private set; } = selected_option.cancelled;

        public frmParameterLoadOptions()
        {
            Text = "Parameters already loaded";
            Controls.Add(new Label { Text = "Replace the loaded parameters or compare with them?", Location = new Point(12, 12), AutoSize = true });
            AddButton("Replace", selected_option.replace, 12);
            AddButton("Compare", selected_option.compare, 93);
            AddButton("Cancel", selected_option.cancelled, 174);
            ClientSize = new Size(264, 76);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
        }

        private void AddButton(string text, selected_option option, int left)
        {
            Button button = new Button { Text = text, Location = new Point(left, 40) };
            button.Click += (s, e) => { SelectedOption = option; Close(); };
            Controls.Add(button);
        }
    }
}
