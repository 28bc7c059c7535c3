using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using StarterView;

namespace Tests
{
    /// <summary>frmMain as the program starts it, and the ways a user hands it files.</summary>
    static class Main
    {
        public static string Example(string name)
        {
            return Path.Combine(StarterViewTests.ProgramFolder, "examples", name);
        }

        /// <summary>A copy of an example in a fresh folder, with text replaced.</summary>
        public static string Copy(string example, string from = null, string to = null)
        {
            string path = Path.Combine(Ui.TempDir(), Path.GetFileName(example));
            string text = File.ReadAllText(Example(example));
            File.WriteAllText(path, from == null ? text : text.Replace(from, to));
            return path;
        }

        public static frmMain Start()
        {
            Directory.SetCurrentDirectory(StarterViewTests.ProgramFolder);
            frmMain f = new frmMain();
            f.Show();
            Ui.Pump();
            return f;
        }

        /// <summary>The answer for a step that must open no box: it fails with the box's text.</summary>
        public static readonly Action<Form> NoBox = box => throw new InvalidOperationException("Unexpected box " + box.Text + ": " + Ui.Message(box));

        /// <summary>Drops files on the window; answer handles the boxes that opening shows.</summary>
        public static void Drop(frmMain f, Action<Form> answer, params string[] files)
        {
            DragEventArgs e = new DragEventArgs(new DataObject(DataFormats.FileDrop, files), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy);
            Ui.WithDialogs(() => Ui.Call(f, "frmMain_DragDrop", f, e), answer ?? NoBox);
        }

        /// <summary>Selects log cells, right-clicks the last one and picks "Graph selected Columns" from the menu it opens.</summary>
        public static void Graph(frmMain f, params DataGridViewCell[] cells)
        {
            DataGridView grid = cells[0].DataGridView;
            grid.ClearSelection();
            foreach (DataGridViewCell cell in cells)
                cell.Selected = true;
            Click(grid, cells.Last(), MouseButtons.Right);
            ContextMenuStrip menu = Ui.Get<ContextMenuStrip>(f, "cmnuForDatagrid");
            Xunit.Assert.True(menu.Visible);
            System.Drawing.Rectangle item = menu.Items.Cast<ToolStripItem>().First(i => (string)i.Tag == "graph").Bounds;
            MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, item.X + item.Width / 2, item.Y + item.Height / 2, 0);
            foreach (string raise in new[] { "OnMouseMove", "OnMouseDown", "OnMouseUp" })
                Ui.Call(menu, raise, e);
            Ui.Pump();
        }

        /// <summary>Scrolls a cell into view and presses and releases a mouse button over it, as a user does.</summary>
        public static void Click(DataGridView g, DataGridViewCell cell, MouseButtons button = MouseButtons.Left)
        {
            g.FirstDisplayedScrollingColumnIndex = cell.ColumnIndex;
            Ui.Pump(100);
            System.Drawing.Rectangle r = g.GetCellDisplayRectangle(cell.ColumnIndex, cell.RowIndex, false);
            MouseEventArgs e = new MouseEventArgs(button, 1, r.X + r.Width / 2, r.Y + r.Height / 2, 0);
            foreach (string raise in new[] { "OnMouseDown", "OnMouseUp", "OnMouseClick" })
                Ui.Call(g, raise, e);
            Ui.Pump();
        }

        public static DataGridView Grid(frmMain f, string name)
        {
            return Ui.Get<DataGridView>(f, name);
        }

        /// <summary>The formatted text of a column in the visible rows.</summary>
        public static string[] Column(DataGridView g, string column)
        {
            return g.Rows.Cast<DataGridViewRow>().Where(r => r.Visible && !r.IsNewRow).Select(r => r.Cells[column].FormattedValue.ToString()).ToArray();
        }
    }
}
