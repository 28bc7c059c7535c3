/*
 * Drives the main window through its menus and tabs and checks what the user sees: the
 * recent-parameters menu and how it carries over to new windows, the About box, the release
 * builder tab copying a zip's contents to the drive chosen in dudStick, and the window title per
 * tab. Each test opens windows with Main.Start. Dialogs raised by an action are handed, as box, to
 * the callback given alongside that action in Ui.WithDialogs or Main.Drop. The assertions then
 * read the controls back by name.
 */
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using StarterView;
using Xunit;

namespace Tests
{
    public class MainWindowTests
    {
        /// <summary>
        /// Returns the texts of the recent entries in menu order, leaving out the Clear item so the
        /// asserts compare file paths only.
        /// </summary>
        static string[] Recent(ToolStripMenuItem menu)
        {
            return menu.DropDownItems.OfType<ToolStripMenuItem>().Select(i => i.Text).Where(t => t != "Clear").ToArray();
        }

        [Fact]
        public void RecentParameterFilesSurviveARestartAndClear()
        {
            Ui.Run(() =>
            {
                string a = Main.Copy("SR35/AGILITY.csv"), b = Main.Copy("SR55/SYNERGY.csv");
                frmMain f = Main.Start();
                ToolStripMenuItem menu = Ui.Get<ToolStripMenuItem>(f, "smiRecentParameters");
                // The first drop passes no callback because nothing is open yet; later drops onto
                // an open file answer the load dialog with Replace.
                Main.Drop(f, null, a);
                Main.Drop(f, box => Ui.Click(box, "Replace"), b);
                Main.Drop(f, box => Ui.Click(box, "Replace"), a);
                // Opening a, then b, then a again moves a back to the top while b stays second and
                // appears once, so reopening a file adds no duplicate entry.
                Assert.Equal(new[] { a, b }, Recent(menu).Take(2));
                Assert.Single(Recent(menu), b);

                // A fresh window shows the same order, so the list outlives the window that built
                // it.
                frmMain g = Main.Start();
                ToolStripMenuItem again = Ui.Get<ToolStripMenuItem>(g, "smiRecentParameters");
                Assert.Equal(new[] { a, b }, Recent(again).Take(2));
                Assert.True(again.Enabled);
                // Clicking b's entry opens that file, with its dialog answered OK; the title then
                // ends with SR55 and b moves to the top.
                Ui.WithDialogs(() => again.DropDownItems.OfType<ToolStripMenuItem>().First(i => i.Text == b).PerformClick(), box => Ui.Click(box, "OK"));
                Assert.EndsWith("SR55", g.Text);
                Assert.Equal(new[] { b, a }, Recent(again).Take(2));

                // Clear removes every item including itself and disables the menu; a third window
                // also starts empty, so the cleared state is stored too.
                again.DropDownItems.OfType<ToolStripMenuItem>().First(i => i.Text == "Clear").PerformClick();
                Assert.Empty(again.DropDownItems);
                Assert.False(again.Enabled);
                Assert.Empty(Recent(Ui.Get<ToolStripMenuItem>(Main.Start(), "smiRecentParameters")));
            });
        }

        [Fact]
        public void AboutShowsNameAndVersion()
        {
            Ui.Run(() =>
            {
                frmMain f = Main.Start();
                string text = null;
                Ui.WithDialogs(() => Ui.Get<ToolStripMenuItem>(f, "aboutToolStripMenuItem").PerformClick(), box =>
                {
                    Assert.IsType<frmAbout>(box);
                    // The text of every control on the box is joined, so the name and version are
                    // found wherever they are laid out.
                    text = string.Join(" ", Ui.All(box).Select(c => c.Text));
                    Ui.Click(box, "OK");
                });
                Assert.Contains("StarterView", text);
                Assert.Contains("Version " + typeof(frmMain).Assembly.GetName().Version.ToString(3), text);
            });
        }

        [Fact]
        public void ReleaseBuilderTabMakesAStickWithTheCompanyNames()
        {
            Ui.Run(() =>
            {
                frmMain f = Main.Start();
                // The zip goes into ReleaseZips under the program folder and is deleted first so a
                // file left from an earlier run is not reused; its single entry FIRMWARE.BIN holds
                // sgy.
                string zips = Path.Combine(StarterViewTests.ProgramFolder, "ReleaseZips");
                Directory.CreateDirectory(zips);
                string src = Ui.TempDir();
                File.WriteAllText(Path.Combine(src, "FIRMWARE.BIN"), "sgy");
                string zip = Path.Combine(zips, "SWI-SGY-USB-V0300.ZIP");
                File.Delete(zip);
                ZipFile.CreateFromDirectory(src, zip);
                VelvaVia.Helper.RegedSelectedZip = "SWI-SGY-USB-V0300.ZIP";

                // Index 2 is the release builder tab holding cntMain1.
                Ui.Get<TabControl>(f, "tabControl1").SelectedIndex = 2;
                VelvaVia.cntMain builder = Ui.Get<VelvaVia.cntMain>(f, "cntMain1");
                Ui.WithDialogs(() => Ui.Get<Button>(builder, "btnSelect").PerformClick(), box =>
                {
                    // Only the zip selector is inspected and any other dialog is dismissed with
                    // OK; the selector is closed rather than confirmed, after which the builder
                    // shows V0300, the version part of the zip's name.
                    if (!(box is VelvaVia.frmZipSelector)) { Ui.Click(box, "OK"); return; }
                    Assert.False(Ui.Get<GroupBox>(box, "grpDeviceType").Visible);
                    Assert.Contains("SWI-SGY-USB-V0300.ZIP", Ui.Get<CheckedListBox>(box, "clstZipSelected").Items.Cast<string>());
                    box.Close();
                });
                Assert.Equal("V0300", Ui.Get<Label>(builder, "lblCurrentVersion").Text);

                // A temporary folder is appended to the drive list and selected so Create copies
                // there; Yes confirms the copy, and finding sgy in FIRMWARE.BIN shows the zip's
                // entry was written.
                string stick = Ui.TempDir();
                DomainUpDown drives = Ui.Get<DomainUpDown>(builder, "dudStick");
                drives.Items.Add(stick);
                drives.SelectedIndex = drives.Items.Count - 1;
                Ui.WithDialogs(() => Ui.Get<Button>(builder, "btnCreate").PerformClick(), box => Ui.Click(box, "Yes"));
                Assert.Equal("sgy", File.ReadAllText(Path.Combine(stick, "FIRMWARE.BIN")));
                Assert.Equal("Open the front of the SR55 Unit.", Ui.Get<TextBox>(builder, "txtHelp").Text);
            });
        }

        [Fact]
        public void TitleFollowsTheSelectedTab()
        {
            Ui.Run(() =>
            {
                frmMain f = Main.Start();
                // The log is dropped after the csv with no callback; the title then depends on the
                // selected tab: tab 0 ends with the parameter file and device, tab 1 with tabLog's
                // Tag and the log's name.
                Main.Drop(f, null, Main.Example("SR35/AGILITY.csv"));
                Main.Drop(f, null, Main.Example("SR35/AGILITY.LOG"));
                TabControl tabs = Ui.Get<TabControl>(f, "tabControl1");
                tabs.SelectedIndex = 0;
                Assert.EndsWith(" [AGILITY.csv] SR35", f.Text);
                tabs.SelectedIndex = 1;
                Assert.EndsWith(" " + Ui.Get<TabPage>(f, "tabLog").Tag, f.Text);
                Assert.Contains("AGILITY.LOG", f.Text);
            });
        }
    }
}
