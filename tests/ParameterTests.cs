/*
 * Exercises the parameter view end to end. It opens SR35 (AGILITY) and SR55 (SYNERGY) files by
 * drop or File Open, compares a second file, filters, searches and switches language. It also
 * edits through the value editor, saves, and checks the conversion between raw and shown values.
 * Files are dropped onto a window from Main.Start with a callback that answers the load dialog,
 * usually Replace or Compare; tests that write work on Main.Copy results, and one test checks that
 * the compared copy still matches the example. Rows are read back by column name from dgvParams,
 * and reopening a saved file in a fresh window shows what the save wrote.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using StarterView;
using Xunit;

namespace Tests
{
    public class ParameterTests
    {
        [Fact]
        public void OpensAgilityAndSynergyParameterFiles()
        {
            Ui.Run(() =>
            {
                frmMain f = Main.Start();
                DataGridView grid = Main.Grid(f, "dgvParams");
                Main.Drop(f, null, Main.Example("SR35/AGILITY.csv"));
                // read/write parameters are shown at start
                Assert.Equal(new[] { "Motor Current", "Rated Amps", "Start Mode", "Trip Class" }, Main.Column(grid, "Name"));
                // Values are compared trimmed; Rated Amps shows 25 A against a default of 20 A, a
                // difference the filter test relies on.
                Assert.Equal(new[] { "50 A", "25 A", "Direct", "10" }, Main.Column(grid, "Value").Select(v => v.Trim()));
                Assert.Equal("20 A", Main.Column(grid, "Default")[1]);
                Assert.Contains("AGILITY.csv", f.Text);
                Assert.EndsWith("SR35", f.Text);
                // The software version label is filled from the opened file, V0105 for this
                // example.
                Assert.Equal("Software Version : V0105", Ui.Get<Label>(f, "lblParameterSoftwareVersion").Text);

                // Replace swaps the open SR35 file for an SR55 one; with all permissions shown,
                // seven rows appear, among them Run Hours, Firmware Version and Application.
                Main.Drop(f, box => Ui.Click(box, "Replace"), Main.Example("SR55/SYNERGY.csv"));
                Ui.Get<RadioButton>(f, "rdoPermissionAll").Checked = true;
                Assert.Equal(new[] { "Motor Current", "Rated Amps", "Start Mode", "Run Hours", "Trip Class", "Firmware Version", "Application" }, Main.Column(grid, "Name"));
                // 193 is the second register of its block: its value stands in the block's second slot
                Assert.Equal(new[] { "50 A", "20 A", "Direct", "300 h", "10", "2091200 V5912", "Fan" }, Main.Column(grid, "Value").Select(v => v.Trim()));
                Assert.EndsWith("SR55", f.Text);
                // For SR55 the label names PCB2 and starts with the same text as the Firmware
                // Version row.
                Assert.StartsWith("Software Version (PCB2) : 2091200 V5912", Ui.Get<Label>(f, "lblParameterSoftwareVersion").Text);
                // The tab's Tag holds the same [file] device text that the title ends with.
                Assert.Equal("[SYNERGY.csv] SR55", Ui.Get<TabPage>(f, "tabParams").Tag);

                // a value that is not hex is left out, and the rest of the file opens
                Main.Drop(f, box => Ui.Click(box, "Replace"), Main.Copy("SR35/AGILITY.csv", "Rated Amps,102,6,1,1,0,00 19", "Rated Amps,102,6,1,1,0,zz"));
                // Run Hours shows here because permission All stays checked from the SR55 step.
                Assert.Equal(new[] { "Motor Current", "Start Mode", "Run Hours", "Trip Class" }, Main.Column(grid, "Name"));

                // a name the language table does not hold is shown as it is
                Main.Drop(f, box => Ui.Click(box, "Replace"), Main.Copy("SR35/AGILITY.csv", "Motor Current,100", "Motor Limit,100"));
                Assert.Equal("Motor Limit", Main.Column(grid, "Name")[0]);
            });
        }

        [Fact]
        public void SynergyRowShowsItsDetailsAndIsSavedBlockByBlock()
        {
            Ui.Run(() =>
            {
                // Saves go to this copy, which a second window reopens at the end.
                string file = Main.Copy("SR55/SYNERGY.csv");
                frmMain f = Main.Start();
                DataGridView grid = Main.Grid(f, "dgvParams");
                Main.Drop(f, null, file);
                Ui.Get<RadioButton>(f, "rdoPermissionAll").Checked = true;
                DataGridView details = Main.Grid(f, "dgvParamDetail");
                cntValueEditor editor = Ui.Get<cntValueEditor>(f, "ValueEditor");
                // a click on a row fills the editor and shows the row's details, sized to their columns
                Ui.WithDialogs(() => Main.Click(grid, grid.Rows[1].Cells["Name"]), Main.NoBox);
                // Row 1 is Rated Amps, and the editor holds its value without the unit.
                Assert.Equal("20", Ui.Get<TextBox>(editor, "txtEditBox").Text);
                Assert.Contains("129", Main.Column(details, "Description"));
                Assert.True(details.Visible);
                Assert.Equal(details.Columns.Cast<DataGridViewColumn>().Sum(c => c.Width), details.ClientSize.Width);

                // Typing 30 and saving changes the grid only; the file is written through the
                // Parameter menu below.
                Ui.Get<TextBox>(editor, "txtEditBox").Text = "30";
                Ui.Get<Button>(editor, "btnSave").PerformClick();
                Ui.WithDialogs(() => Ui.Get<ToolStripMenuItem>(f, "parameterToolStripMenuItem").PerformClick(), box =>
                {
                    // a stick that is pulled out takes Save To with it
                    DomainUpDown sticks = Ui.All(box).OfType<DomainUpDown>().Single();
                    // E: is added as the only stick so Save To is enabled before the stick is
                    // taken away.
                    sticks.Items.Add("E:");
                    sticks.SelectedIndex = 0;
                    Button saveTo = Ui.All(box).OfType<Button>().First(b => b.Text == "Save To");
                    Assert.True(saveTo.Enabled);
                    // stick_count is private; setting it to 1 and calling the timer handler
                    // directly runs the stick check at once instead of waiting for the timer.
                    typeof(frmSaveParams).GetField("stick_count", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(box, 1);
                    Ui.Call(box, "tmrCheckSticks_Tick", null, System.EventArgs.Empty);
                    Assert.False(saveTo.Enabled);
                    // rdoToFolder writes back to the opened file, as the reread below shows.
                    Ui.All(box).OfType<RadioButton>().First(r => r.Name == "rdoToFolder").Checked = true;
                    Ui.Click(box, "Save");
                });
                // Trip Class (193) is the first register of its block: its line starts there
                Assert.Contains("Trip Class,3,6,00 00,00 0a", File.ReadAllText(file));
                frmMain g = Main.Start();
                Main.Drop(g, null, file);
                Ui.Get<RadioButton>(g, "rdoPermissionAll").Checked = true;
                // Only Rated Amps changed, to 30 A; the other values, Trip Class's raw 00 0a (10)
                // among them, load as before.
                Assert.Equal(new[] { "50 A", "30 A", "Direct", "300 h", "10", "2091200 V5912", "Fan" }, Main.Column(Main.Grid(g, "dgvParams"), "Value"));
            });
        }

        [Fact]
        public void FileOpenCopiesTheExamplesAndOpensTheChosenFile()
        {
            Ui.Run(() =>
            {
                // started from another folder, it reads its lookups and examples beside itself
                Directory.SetCurrentDirectory(Ui.TempDir());
                frmMain f = new frmMain();
                f.Show();
                Ui.Pump();
                Microsoft.Win32.Registry.SetValue(Ui.Get<string>(f, "regKey"), "newInstall1", "0.0.0.0");
                string docs = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), "stellarLink", "Docs");
                Ui.WithDialogs(() => Ui.Get<ToolStripMenuItem>(f, "smiParameters").PerformClick(), box =>
                {
                    // The editable combo box takes a typed path, and Open loads the SR55 example
                    // from Docs.
                    Ui.All(box).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = Path.Combine(docs, "SR55", "SYNERGY.csv");
                    Ui.Click(box, "Open");
                });
                Assert.True(File.Exists(Path.Combine(docs, "SR35", "AGILITY.LOG")));
                Assert.EndsWith("SR55", f.Text);
                Assert.Equal("Motor Current", Main.Column(Main.Grid(f, "dgvParams"), "Name")[0]);
            });
        }

        [Fact]
        public void ComparesReplacesOrCancelsASecondFile()
        {
            Ui.Run(() =>
            {
                string first = Main.Copy("SR35/AGILITY.csv");
                // Only Motor Current differs: raw 00 32 (50) in the first file, 00 3c (60) in the
                // second.
                string second = Main.Copy("SR35/AGILITY.csv", "Motor Current,100,6,1,1,0,00 32", "Motor Current,100,6,1,1,0,00 3c");
                frmMain f = Main.Start();
                DataGridView grid = Main.Grid(f, "dgvParams");
                Main.Drop(f, null, first);
                Main.Drop(f, box => Ui.Click(box, "Compare"), second);
                // Compare keeps the first file's values and fills Value_in_compare_file, here 60 A
                // for Motor Current.
                Assert.Equal("60 A", Main.Column(grid, "Value_in_compare_file")[0]);
                Assert.True(grid.Columns["Value_in_compare_file"].Visible);
                Ui.Get<TabControl>(f, "tbcParams").SelectedTab = Ui.Get<TabPage>(f, "tabParamFilters");
                // The unmatched filter keeps just the row whose values differ; clearing it brings
                // back all four rows.
                Ui.Get<CheckBox>(f, "chkShowUnmatchedValues").Checked = true;
                Assert.Equal(new[] { "Motor Current" }, Main.Column(grid, "Name"));
                Ui.Get<CheckBox>(f, "chkShowUnmatchedValues").Checked = false;
                Assert.Equal(4, Main.Column(grid, "Name").Length);

                // Cancel changes nothing, and the opened file stays the first one
                Main.Drop(f, box => Ui.Click(box, "Cancel"), first);
                Assert.Equal("60 A", Main.Column(grid, "Value_in_compare_file")[0]);
                Assert.Equal(first, Ui.Get<string>(f, "paramFilePath"));

                // the other device cannot be compared
                string mismatch = null;
                // mismatch ends up with the text of the last dialog; after Compare on the load
                // options, the SR55 file raises this box, which is answered OK.
                Main.Drop(f, box => { mismatch = box.Text; Ui.Click(box, box is frmParameterLoadOptions ? "Compare" : "OK"); }, Main.Example("SR55/SYNERGY.csv"));
                Assert.Equal("Parameter Overload Not Allowed", mismatch);

                // two files at once are compared
                frmMain g = Main.Start();
                // Two files dropped together with no callback open the first and compare the
                // second.
                Main.Drop(g, null, first, second);
                Assert.Equal("60 A", Main.Column(Main.Grid(g, "dgvParams"), "Value_in_compare_file")[0]);
                Assert.Equal(first, Ui.Get<string>(g, "paramFilePath"));

                // and so are two Synergy files, whose unmatched values are found
                frmMain h = Main.Start();
                // The replaced text follows the Synergy line layout, changing Motor Current from
                // 00 32 to 00 3c.
                Main.Drop(h, null, Main.Example("SR55/SYNERGY.csv"), Main.Copy("SR55/SYNERGY.csv", "Motor Current,2,6,00 32", "Motor Current,2,6,00 3c"));
                Ui.Get<TabControl>(h, "tbcParams").SelectedTab = Ui.Get<TabPage>(h, "tabParamFilters");
                Ui.WithDialogs(() => { Ui.Get<CheckBox>(h, "chkShowUnmatchedValues").Checked = true; Ui.Pump(); }, Main.NoBox);
                Assert.Equal(new[] { "Motor Current" }, Main.Column(Main.Grid(h, "dgvParams"), "Name"));
            });
        }

        [Fact]
        public void FiltersSearchDetailsAndLanguage()
        {
            Ui.Run(() =>
            {
                frmMain f = Main.Start();
                DataGridView grid = Main.Grid(f, "dgvParams");
                Main.Drop(f, null, Main.Example("SR35/AGILITY.csv"));
                // Permission and group buttons act together: with permission All, Monitor shows
                // Run Hours and Log shows Trip Class; Read Only then leaves Log empty and, with
                // group All, leaves only Run Hours.
                Ui.Get<RadioButton>(f, "rdoPermissionAll").Checked = true;
                Ui.Get<RadioButton>(f, "rdoMonitor").Checked = true;
                Assert.Equal(new[] { "Run Hours" }, Main.Column(grid, "Name"));
                Ui.Get<RadioButton>(f, "rdoLog").Checked = true;
                Assert.Equal(new[] { "Trip Class" }, Main.Column(grid, "Name"));
                Ui.Get<RadioButton>(f, "rdoReadOnly").Checked = true;
                Assert.Empty(Main.Column(grid, "Name"));
                Ui.Get<RadioButton>(f, "rdoGroupAll").Checked = true;
                Assert.Equal(new[] { "Run Hours" }, Main.Column(grid, "Name"));
                Ui.Get<RadioButton>(f, "rdoPermissionAll").Checked = true;
                Ui.Get<CheckBox>(f, "chkDifferentToDefault").Checked = true;
                // Rows whose value differs from their default: Rated Amps (25 A against 20 A),
                // Start Mode and Run Hours.
                Assert.Equal(new[] { "Rated Amps", "Start Mode", "Run Hours" }, Main.Column(grid, "Name"));
                Ui.Get<CheckBox>(f, "chkDifferentToDefault").Checked = false;

                Ui.Get<TextBox>(f, "txtParamSearch").Text = "Start";
                // Typing in the search box moves the current row to the matching name and shows
                // that row's details.
                Assert.Equal("Start Mode", grid.CurrentRow.Cells["Name"].Value);
                DataGridView details = Main.Grid(f, "dgvParamDetail");
                Assert.Contains("How the motor starts", Main.Column(details, "Description"));

                Ui.Get<TabControl>(f, "tbcParams").SelectedTab = Ui.Get<TabPage>(f, "tabParamFilters");
                Label version = Ui.Get<Label>(f, "lblParameterSoftwareVersion");
                Assert.True(version.Visible);
                // The version label is visible on the filters tab and still belongs to this window
                // rather than to a separate form.
                Assert.Same(f, version.TopLevelControl);
                ListBox languages = Ui.Get<ListBox>(f, "lstLanguagePicker");
                Assert.Equal(new[] { "English", "German" }, languages.Items.Cast<string>());
                // The visible columns are noted before German is picked, so the switch can be
                // checked to change names without changing which columns show.
                string[] columns = grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).Select(c => c.Name).ToArray();
                languages.SelectedIndex = 1;
                Assert.Equal("Motorstrom", Main.Column(grid, "Name")[0]);
                Assert.Equal(columns, grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).Select(c => c.Name));
                languages.SelectedIndex = 0;
            });
        }

        [Fact]
        public void EditedValueIsSavedAndOpensAgain()
        {
            Ui.Run(() =>
            {
                string file = Main.Copy("SR35/AGILITY.csv");
                string other = Main.Copy("SR35/AGILITY.csv");
                frmMain f = Main.Start();
                DataGridView grid = Main.Grid(f, "dgvParams");
                Main.Drop(f, null, file);
                // other is loaded as the compare file, so saves must write only to file; other is
                // checked unchanged at the end.
                Main.Drop(f, box => Ui.Click(box, "Compare"), other);
                cntValueEditor editor = Ui.Get<cntValueEditor>(f, "ValueEditor");
                // Each pass selects a row, primes the editor directly from its bound
                // ParameterItem, types a value and saves: row 1 becomes 20 and row 4 becomes 12.
                foreach (var (row, value) in new[] { (1, "20"), (4, "12") })
                {
                    grid.CurrentCell = grid.Rows[row].Cells["Value"];
                    ParameterItem item = (ParameterItem)grid.Rows[row].DataBoundItem;
                    editor.Prime(item.Value.Trim(), item.ParamDetails);
                    Ui.Get<TextBox>(editor, "txtEditBox").Text = value;
                    Ui.Get<Button>(editor, "btnSave").PerformClick();
                }
                // Rated Amps keeps its unit A after the edit; row 4 shows no unit.
                Assert.Equal("20 A", grid.Rows[1].Cells["Value"].Value);
                Assert.Equal("12", grid.Rows[4].Cells["Value"].Value);

                // a choice clicked off leaves nothing to commit, and the value stays
                grid.CurrentCell = grid.Rows[2].Cells["Value"];
                CheckedListBox choices = Ui.Get<CheckedListBox>(editor, "clstSelector");
                Ui.Press(choices, choices.GetItemRectangle(choices.CheckedIndices[0]));
                Assert.Empty(choices.CheckedItems);
                Ui.Get<Button>(editor, "btnSave").PerformClick();
                Assert.Equal("Direct", grid.Rows[2].Cells["Value"].Value.ToString().Trim());
                // a mouse click picks a choice and unticks the other, and Commit writes it
                foreach (string pick in new[] { "Soft", "Direct", "Soft" })
                {
                    Ui.Press(choices, choices.GetItemRectangle(choices.Items.IndexOf(pick)));
                    Assert.Equal(new object[] { pick }, choices.CheckedItems.Cast<object>());
                }
                Ui.Get<Button>(editor, "btnSave").PerformClick();
                Assert.Equal("Soft", grid.Rows[2].Cells["Value"].Value.ToString().Trim());

                // save to the opened file: the first one, not the compared one; the window takes a second save
                foreach (int save in new[] { 1, 2 })
                {
                    // The file is deleted before each save, so its content afterwards can only
                    // come from that save.
                    File.Delete(file);
                    Ui.WithDialogs(() => Ui.Get<ToolStripMenuItem>(f, "parameterToolStripMenuItem").PerformClick(), box =>
                    {
                        // Every button must lie fully inside the dialog's client area.
                        Assert.All(box.Controls.OfType<Button>(), b => Assert.True(box.ClientRectangle.Contains(b.Bounds), b.Text + " is cut off"));
                        Ui.All(box).OfType<RadioButton>().First(r => r.Name == "rdoToFolder").Checked = true;
                        Ui.Click(box, "Save");
                    });
                    // The main window is enabled again once the save dialog is finished.
                    Assert.True(f.Enabled);
                }
                Assert.Equal(File.ReadAllText(Main.Example("SR35/AGILITY.csv")), File.ReadAllText(other));
                // Raw values are saved as hex of the shown ones: 20 A is 00 14 (0x14 = 20) and 12
                // is 00 0c.
                Assert.Contains("Rated Amps,102,6,1,1,0,00 14", File.ReadAllText(file));
                Assert.Contains("Trip Class,108,6,1,1,0,00 0c", File.ReadAllText(file));
                Assert.Contains("Start Mode,104,6,1,1,0,00 00", File.ReadAllText(file));

                frmMain g = Main.Start();
                Main.Drop(g, null, file);
                DataGridView rows = Main.Grid(g, "dgvParams");
                Assert.Equal("20 A", Main.Column(rows, "Value")[1]);
                // After reopening, Rated Amps equals its default of 20 A.
                Assert.Equal(Main.Column(rows, "Default")[1], Main.Column(rows, "Value")[1]);
                Assert.Equal("Soft", Main.Column(rows, "Value")[2].Trim());

                // after another file is opened, a row shown before is primed from the new file, and a choice where the
                // list was clicked last is picked (Mono flips such a click by itself)
                cntValueEditor shown = Ui.Get<cntValueEditor>(g, "ValueEditor");
                CheckedListBox list = Ui.Get<CheckedListBox>(shown, "clstSelector");
                rows.CurrentCell = rows.Rows[2].Cells["Value"];
                Ui.Press(list, list.GetItemRectangle(list.Items.IndexOf("Soft")));
                rows.CurrentCell = rows.Rows[1].Cells["Value"];
                Assert.Equal("20", Ui.Get<TextBox>(shown, "txtEditBox").Text);
                // other still holds 25 for Rated Amps, and the editor primes from it after
                // Replace.
                Main.Drop(g, box => Ui.Click(box, "Replace"), other);
                rows.CurrentCell = rows.Rows[1].Cells["Value"];
                Assert.Equal("25", Ui.Get<TextBox>(shown, "txtEditBox").Text);
                rows.CurrentCell = rows.Rows[2].Cells["Value"];
                // Row 2 is primed from other as Direct, though Soft was pressed before the
                // replace.
                Assert.Equal(new object[] { "Direct" }, list.CheckedItems.Cast<object>());
                Ui.Press(list, list.GetItemRectangle(list.Items.IndexOf("Soft")));
                Assert.Equal(new object[] { "Soft" }, list.CheckedItems.Cast<object>());
            });
        }

        [Fact]
        public void ValuesAreWrittenBackAsTheyAreShown()
        {
            Ui.Run(() =>
            {
                frmMain f = Main.Start();
                Main.Drop(f, null, Main.Example("SR35/AGILITY.csv"));
                // Motor Current, with its limits and units, under other scales, offsets and formats
                ParameterItem item = (ParameterItem)Main.Grid(f, "dgvParams").Rows[0].DataBoundItem;
                // Shown is raw times Scale plus Offset: 9c 41 is 40001, times 0.1 gives 4000.100
                // A; 00 05 times 2 plus 3 gives 13 A; Int16 ff fe is -2.
                foreach (var (format, scale, offset, raw, shown) in new[]
                {
                    (Helper.dataType.Uint16, 0.1, (ushort)0, "9c 41", "4000.100 A"),
                    (Helper.dataType.Uint16, 2.0, (ushort)3, "00 05", "13 A"),
                    (Helper.dataType.Int16, 1.0, (ushort)0, "ff fe", "-2 A"),
                    (Helper.dataType.T2, 0.1, (ushort)0, "00 05", "5 A"),
                    (Helper.dataType.T4, 1.0, (ushort)0, "00 01 6d a0", "1d 02:00:00"),
                })
                {
                    // T2 shows 5 A at scale 0.1, so no scale is applied to it here; T4's 00 01 6d
                    // a0 is 93600, which as seconds is one day and two hours.
                    item.Scale = scale;
                    item.Offset = offset;
                    string value = Helper.ParseValue(format, raw, item).ToString();
                    Assert.Equal(shown, value);
                    // ValueEncode must give back the raw text exactly, so each format round-trips
                    // through its shown string.
                    Assert.Equal(raw, Helper.ValueEncode(format, value, item));
                }
            });
        }
    }
}
