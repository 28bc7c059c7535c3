// Stand-in for gfoidl.Windows.Forms.gfDataGridView (no package is served): a DataGridView whose painting
// can be suspended, and that stores its column order and visibility under a scheme name in the registry.
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;

namespace gfoidl.Windows.Forms
{
    public class gfDataGridView : DataGridView
    {
        int suspended;

        public void SuspendDrawing()
        {
            suspended++;
        }

        public void ResumeDrawing()
        {
            if (suspended > 0 && --suspended == 0)
                Refresh();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (suspended == 0)
                base.OnPaint(e);
        }

        /// <summary>Stores "name:displayIndex:visible" of each column, ';'-separated, as value scheme of HKCU\Software\gfDataGridView\(grid name).</summary>
        public void SaveColumnOrder(string scheme)
        {
            string order = string.Join(";", Columns.Cast<DataGridViewColumn>().Select(c => c.Name + ":" + c.DisplayIndex + ":" + c.Visible));
            Registry.SetValue(@"HKEY_CURRENT_USER\Software\gfDataGridView\" + Name, scheme, order);
        }
    }
}
