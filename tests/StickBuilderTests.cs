/*
 * Drives the stick builder control through its buttons, list boxes and radio buttons, and reaches
 * private fields and methods by name through Ui.Get and Ui.Call. Each test runs on the STA thread
 * from Ui.Run. It makes a fresh temporary current directory with a ReleaseZips subfolder and
 * builds small release ZIPs there. Settings kept in Helper, the selected release and the import
 * path, are set before the control is shown. Modal boxes raised by a click are answered inside
 * Ui.WithDialogs, and their captions are recorded to check which boxes came and in what order.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using VelvaVia;
using Xunit;

namespace Tests
{
    public class StickBuilderTests
    {
        /// <summary>
        /// When a release is selected, the version label shows the V part of its name, so V0213 is
        /// expected for the first release here.
        /// </summary>
        const string SgyZip = "SWI-SGY-USB-V0213.ZIP";
        const string AgyZip = "SWI-AGY-USB-V0105.ZIP";

        /// <summary>
        /// Builds a ZIP named name in folder holding FIRMWARE.BIN and IMAGES/LOGO.BMP, each
        /// containing the ZIP's own name as text, so after extraction a test can tell which release
        /// reached the stick. The source folder is deleted again, leaving only the ZIP.
        /// </summary>
        static string MakeZip(string folder, string name)
        {
            string src = Path.Combine(folder, "src-" + name);
            Directory.CreateDirectory(src);
            File.WriteAllText(Path.Combine(src, "FIRMWARE.BIN"), name);
            Directory.CreateDirectory(Path.Combine(src, "IMAGES"));
            File.WriteAllText(Path.Combine(src, "IMAGES", "LOGO.BMP"), name);
            string zip = Path.Combine(folder, name);
            ZipFile.CreateFromDirectory(src, zip);
            Directory.Delete(src, true);
            return zip;
        }

        /// <summary>
        /// Creates a unique temp folder, makes it the current directory and adds ReleaseZips to it.
        /// The tests look for release files under the current directory, so each test here calls
        /// this, directly or through WithStick.
        /// </summary>
        static string NewWorkFolder()
        {
            string dir = Ui.TempDir();
            Directory.SetCurrentDirectory(dir);
            Directory.CreateDirectory(Path.Combine(dir, "ReleaseZips"));
            return dir;
        }

        /// <summary>
        /// The company is set before the host form is shown. Messages are then pumped for 300 ms so
        /// load-time work has run before a test reads any field.
        /// </summary>
        static cntMain Show(CompanyType company)
        {
            cntMain main = new cntMain { Company = company };
            Form form = new Form { ClientSize = main.Size };
            form.Controls.Add(main);
            form.Show();
            Ui.Pump();
            return main;
        }

        /// <summary>The builder with the Synergy release selected and a folder (holding OLD.TXT) standing for the stick.</summary>
        static cntMain WithStick(CompanyType company, out string stick)
        {
            string work = NewWorkFolder();
            MakeZip(Path.Combine(work, "ReleaseZips"), SgyZip);
            // The selection is stored before Show because the control reads it as it loads: in the
            // import test the value "none" makes the ZIP manager open at once.
            Helper.RegedSelectedZip = SgyZip;
            stick = Ui.TempDir();
            File.WriteAllText(Path.Combine(stick, "OLD.TXT"), "old");
            cntMain main = Show(company);
            // The temp folder is added as the last drive item and selected, so Create copies into
            // it.
            DomainUpDown drives = Ui.Get<DomainUpDown>(main, "dudStick");
            drives.Items.Add(stick);
            drives.SelectedIndex = drives.Items.Count - 1;
            return main;
        }

        [Fact]
        public void StartShowsSelectedVersionAndDriveList()
        {
            Ui.Run(() =>
            {
                string work = NewWorkFolder();
                MakeZip(Path.Combine(work, "ReleaseZips"), SgyZip);
                // a first start: nothing picked, so the ZIP manager opens by itself
                Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree("StickBuilder", false);
                bool managerOpened = false;
                cntMain seen = null;
                // The timer polls while the entry point blocks. On a tick with the ZIP manager
                // visible it checks the first release, clicks Finish and restarts. Once only the
                // main form is visible, it checks the form and closes it, which ends the message
                // loop and lets Invoke return.
                Timer t = new Timer { Interval = 500 };
                t.Tick += (s, e) =>
                {
                    t.Stop();
                    frmZipSelector zs = Application.OpenForms.OfType<frmZipSelector>().FirstOrDefault(z => z.Visible);
                    // f is the first visible form of any type, so it is used only after the zs
                    // branch finds no visible ZIP manager.
                    Form f = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Visible);
                    if (zs != null)
                    {
                        managerOpened = true;
                        CheckedListBox releases = Ui.Get<CheckedListBox>(zs, "clstZipSelected");
                        releases.SelectedIndex = 0;
                        releases.SetItemChecked(0, true);
                        Ui.Click(zs, "Finish");
                    }
                    else if (f != null)
                    {
                        seen = f.Controls.OfType<cntMain>().Single();
                        Assert.Equal("V0213", Ui.Get<Label>(seen, "lblCurrentVersion").Text);
                        // No drive item was added in this test, so the stick list shows its
                        // empty-list text.
                        Assert.Equal("No Available Drives", Ui.Get<DomainUpDown>(seen, "dudStick").Text);
                        f.Close();
                        return;
                    }
                    t.Start();
                };
                t.Start();
                // managerOpened proves that a start with nothing selected opened the ZIP manager
                // without a click.
                typeof(cntMain).Assembly.EntryPoint.Invoke(null, null);
                Assert.True(managerOpened);
                Assert.NotNull(seen);
            });
        }

        [Fact]
        public void ZipManagerImportsSelectsAndRemoves()
        {
            Ui.Run(() =>
            {
                string work = NewWorkFolder();
                string downloads = Ui.TempDir();
                MakeZip(downloads, SgyZip);
                MakeZip(downloads, AgyZip);
                // A ZIP with an unrelated name is placed beside the two releases, and only the two
                // release names may appear in the import list.
                File.WriteAllText(Path.Combine(downloads, "OTHER.ZIP"), "");
                Helper.RegedImportPath = downloads + "/";
                Helper.RegedSelectedZip = "none";
                cntMain main = null;
                // With "none" selected, Show opens the ZIP manager. Finish closes it and any other
                // box gets OK, so the label keeps the no-selection text.
                Ui.WithDialogs(() => main = Show(CompanyType.CompanyTypeSoltenex), f => Ui.Click(f, f is frmZipSelector ? "Finish" : "OK"));
                Assert.Equal(cntMain.NOTHING_SO_PICK, Ui.Get<Label>(main, "lblCurrentVersion").Text);

                Ui.WithDialogs(() => Ui.Get<Button>(main, "btnSelect").PerformClick(), f =>
                {
                    if (!(f is frmZipSelector zs)) { Ui.Click(f, "OK"); return; }
                    ListBox import = Ui.Get<ListBox>(zs, "lstImport");
                    CheckedListBox releases = Ui.Get<CheckedListBox>(zs, "clstZipSelected");
                    // The user folder option makes the import list read from the import path set
                    // above.
                    Ui.Get<RadioButton>(zs, "rdbUserFolder").Checked = true;
                    Assert.Equal(new[] { AgyZip, SgyZip }, import.Items.Cast<string>().OrderBy(x => x));

                    // a release deselected, or cleared by a refresh, leaves nothing to import or remove
                    import.SelectedItem = AgyZip;
                    import.SelectedIndex = -1;
                    Assert.False(Ui.Get<Button>(zs, "btnSelect").Enabled);
                    import.SelectedItem = AgyZip;
                    // A device filter rebuilds the import list, here to the single SGY release.
                    // The rebuild drops the selection, so import stays disabled.
                    Ui.Get<RadioButton>(zs, "radDeviceSGY").Checked = true;
                    Assert.Equal(new[] { SgyZip }, import.Items.Cast<string>());
                    Assert.False(Ui.Get<Button>(zs, "btnSelect").Enabled);
                    Ui.Get<RadioButton>(zs, "radDeviceAll").Checked = true;

                    // Each import copies the ZIP into ReleaseZips and adds it to the release list,
                    // giving two entries.
                    foreach (string name in new[] { SgyZip, AgyZip })
                    {
                        import.SelectedItem = name;
                        Ui.Get<Button>(zs, "btnSelect").PerformClick();
                    }
                    Assert.True(File.Exists(Path.Combine(work, "ReleaseZips", SgyZip)));
                    Assert.Equal(2, releases.Items.Count);

                    // a second import of the same file is refused
                    import.SelectedItem = SgyZip;
                    // The refusal comes as a box answered OK, and the unchanged count shows no
                    // second entry was added.
                    Ui.WithDialogs(() => Ui.Get<Button>(zs, "btnSelect").PerformClick(), box => Ui.Click(box, "OK"));
                    Assert.Equal(2, releases.Items.Count);

                    int sgy = releases.Items.IndexOf(SgyZip);
                    releases.SelectedIndex = sgy;
                    // Checking a release stores it as Helper's selected release.
                    releases.SetItemChecked(sgy, true);
                    Assert.Equal(SgyZip, Helper.RegedSelectedZip);
                    string refusal = null;
                    // The click handler is called directly, so the refusal to remove the selected
                    // release is checked whatever the button's enabled state. The Error box comes
                    // and the file stays.
                    Ui.WithDialogs(() => Ui.Call(zs, "btnRemoveSelected_Click", null, EventArgs.Empty), box => { refusal = box.Text; Ui.Click(box, "OK"); });
                    Assert.Equal("Error", refusal);
                    Assert.True(File.Exists(Path.Combine(work, "ReleaseZips", SgyZip)));

                    releases.SelectedIndex = releases.Items.IndexOf(AgyZip);
                    // Switching the device filter away and back clears the list selection, so
                    // Remove is disabled until the AGY release is selected again. Removing it then
                    // deletes its file and its entry.
                    Ui.Get<RadioButton>(zs, "radDeviceAGY").Checked = true;
                    Ui.Get<RadioButton>(zs, "radDeviceAll").Checked = true;
                    Assert.False(Ui.Get<Button>(zs, "btnRemoveSelected").Enabled);
                    releases.SelectedIndex = releases.Items.IndexOf(AgyZip);
                    Assert.True(Ui.Get<Button>(zs, "btnRemoveSelected").Enabled);
                    Ui.WithDialogs(() => Ui.Get<Button>(zs, "btnRemoveSelected").PerformClick(), box => Ui.Click(box, "OK"));
                    Assert.False(File.Exists(Path.Combine(work, "ReleaseZips", AgyZip)));
                    Assert.Equal(new[] { SgyZip }, releases.Items.Cast<string>());
                    Ui.Click(zs, "Finish");
                });
                // Finish puts the checked release's version on the label.
                Assert.Equal("V0213", Ui.Get<Label>(main, "lblCurrentVersion").Text);

                // after Finish the window takes input again: Create asks before copying
                Assert.True(main.FindForm().Enabled);
                // A temp folder added as drive 0 lets Create run. Answering No to its confirmation
                // stops before any copy.
                DomainUpDown drives = Ui.Get<DomainUpDown>(main, "dudStick");
                drives.Items.Add(Ui.TempDir());
                drives.SelectedIndex = 0;
                string question = null;
                Ui.WithDialogs(() => Ui.Get<Button>(main, "btnCreate").PerformClick(), f => { question = f.Text; Ui.Click(f, "No"); });
                Assert.StartsWith("Are you sure", question);
            });
        }

        [Fact]
        public void CreateStickExtractsReleaseAndOffersGuide()
        {
            Ui.Run(() =>
            {
                cntMain main = WithStick(CompanyType.CompanyTypeStellar, out string stick);
                // The test expects OLD.TXT, written by WithStick, to be removed by the copy and
                // TOOL.EXE to be kept.
                File.WriteAllText(Path.Combine(stick, "TOOL.EXE"), "keep");

                string question = null, guide = null;
                Ui.WithDialogs(() => Ui.Get<Button>(main, "btnCreate").PerformClick(), f =>
                {
                    // The confirmation is a frmCopyFormat whose Drive must be the selected stick
                    // folder. Any other box is the completion box. Answering Yes there leaves the
                    // guide's first step in the help text, checked at the end.
                    if (f is frmCopyFormat copy)
                    {
                        question = copy.Text;
                        Assert.Equal(stick, copy.Drive);
                        Ui.Click(f, "Yes");
                    }
                    else
                    {
                        guide = f.Text;
                        Ui.Click(f, "Yes");
                    }
                });
                Assert.Equal("Are you sure you want copy files to " + stick, question);
                Assert.Equal("Copy Complete", guide);
                Assert.Equal(SgyZip, File.ReadAllText(Path.Combine(stick, "FIRMWARE.BIN")));
                Assert.Equal(SgyZip, File.ReadAllText(Path.Combine(stick, "IMAGES", "LOGO.BMP")));
                Assert.False(File.Exists(Path.Combine(stick, "OLD.TXT")));
                Assert.True(File.Exists(Path.Combine(stick, "TOOL.EXE")));
                Assert.Equal("Open the front of the SR55 Unit.", Ui.Get<TextBox>(main, "txtHelp").Text);
            });
        }

        [Fact]
        public void SlowCopyKeepsTheWindowAnsweringAndWaitsForTheWorker()
        {
            Ui.Run(() =>
            {
                cntMain main = WithStick(CompanyType.CompanyTypeSoltenex, out string stick);
                // the release comes through a pipe, so the copy lasts until the test feeds it
                string zip = Path.Combine(Directory.GetCurrentDirectory(), "ReleaseZips", SgyZip);
                // The real ZIP is moved aside and a named pipe takes its name. Reading the release
                // then blocks until feed uses a shell cat to write the moved file into the pipe.
                File.Move(zip, zip + ".src");
                System.Diagnostics.Process.Start("mkfifo", zip).WaitForExit();
                bool answered = false;
                Action feed = () => System.Diagnostics.Process.Start("sh", $"-c 'cat \"{zip}.src\" > \"{zip}\"'");
                Timer t = new Timer { Interval = 100 };
                t.Tick += (s, e) =>
                {
                    // The timer waits until the worker flag BW_Running is set. Setting the bar to
                    // 99 while the worker is still blocked must raise the USB stick Error box
                    // before the pipe is fed.
                    if (!Ui.Get<bool>(main, "BW_Running")) return;
                    t.Stop();
                    answered = true;
                    // as if the copy had taken long: the warning comes, the wait goes on
                    Ui.Get<ProgressBar>(main, "progressBar1").Value = 99;
                    feed();
                };
                t.Start();
                // A thread-pool timer feeds the pipe after 5 seconds if the UI timer never saw the
                // worker start, so a blocked copy cannot hang the test. In that case answered
                // stays false and the test fails.
                System.Threading.Timer rescue = new System.Threading.Timer(_ => { if (!answered) feed(); }, null, 5000, -1);
                var boxes = new System.Collections.Generic.List<string>();
                Ui.WithDialogs(() => Ui.Get<Button>(main, "btnCreate").PerformClick(), f =>
                {
                    boxes.Add(f.Text);
                    // Yes confirms the copy, No on Copy Complete declines the guide, and OK closes
                    // the error box. The captions must come in exactly that order.
                    Ui.Click(f, f is frmCopyFormat ? "Yes" : f.Text == "Copy Complete" ? "No" : "OK");
                });
                rescue.Dispose();
                Assert.True(answered);
                Assert.Equal(new[] { "Are you sure you want copy files to " + stick, "USB stick Error", "Copy Complete" }, boxes);
                Assert.Equal(SgyZip, File.ReadAllText(Path.Combine(stick, "FIRMWARE.BIN")));
            });
        }

        [Fact]
        public void CreateStickStopsWhenNotConfirmedOrTheZipIsGone()
        {
            Ui.Run(() =>
            {
                cntMain main = WithStick(CompanyType.CompanyTypeSoltenex, out string stick);
                // Answering No to the confirmation leaves the stick as it was: OLD.TXT stays and
                // no firmware is written.
                Ui.WithDialogs(() => Ui.Get<Button>(main, "btnCreate").PerformClick(), f => Ui.Click(f, "No"));
                Assert.True(File.Exists(Path.Combine(stick, "OLD.TXT")));
                Assert.False(File.Exists(Path.Combine(stick, "FIRMWARE.BIN")));

                // the selected release was removed from ReleaseZips: the wait is ended with the error
                File.Delete(Path.Combine(Directory.GetCurrentDirectory(), "ReleaseZips", SgyZip));
                string error = null;
                // With the ZIP deleted, the confirmed copy ends in the missing source box.
                // Afterwards the waiting label must be hidden, the progress timer stopped and the
                // bar reset to 0, with OLD.TXT still on the stick.
                Ui.WithDialogs(() => Ui.Get<Button>(main, "btnCreate").PerformClick(), f =>
                {
                    if (f is frmCopyFormat) Ui.Click(f, "Yes");
                    else { error = f.Text; Ui.Click(f, "OK"); }
                });
                Assert.Equal("Source File Missing Error", error);
                Assert.False(Ui.Get<Label>(main, "lblWaitForExtracting").Visible);
                Assert.False(Ui.Get<Timer>(main, "tmrProgress").Enabled);
                Assert.Equal(0, Ui.Get<ProgressBar>(main, "progressBar1").Value);
                Assert.True(File.Exists(Path.Combine(stick, "OLD.TXT")));
            });
        }

        [Fact]
        public void GuideStepsThroughAgilityInstructionsWithCompanyNames()
        {
            Ui.Run(() =>
            {
                // Only the working folder is made. The guide runs from the selected AGY release
                // name without any ZIP file present.
                NewWorkFolder();
                Helper.RegedSelectedZip = AgyZip;
                cntMain main = Show(CompanyType.CompanyTypeGaldadex);
                // HelpWizard is called directly to start the guide; at its first step Back is
                // disabled.
                Ui.Call(main, "HelpWizard", true, true);
                TextBox help = Ui.Get<TextBox>(main, "txtHelp");
                Button next = Ui.Get<Button>(main, "btnHelpNext"), back = Ui.Get<Button>(main, "btnHelpLast");
                Assert.Contains("VMX-agility front panel", help.Text);
                Assert.False(back.Enabled);
                // Two Next clicks reach the third step, whose picture must have the same type as
                // image 2 of the AGY image list. Back then returns to the second step, and Back
                // stays enabled there.
                next.PerformClick();
                next.PerformClick();
                Assert.Equal("The device will boot normally.", help.Text);
                Assert.Same(Ui.Get<ImageList>(main, "imageListAGY").Images[2].GetType(), Ui.Get<PictureBox>(main, "picHelp").Image.GetType());
                back.PerformClick();
                Assert.StartsWith("Power cycle the device", help.Text);
                Assert.True(back.Enabled);

                // the last step says Finish, which ends the guide
                next.PerformClick();
                next.PerformClick();
                Assert.Equal("Next>", next.Text);
                next.PerformClick();
                Assert.StartsWith("When the home screen is showing", help.Text);
                Assert.Equal("Finish", next.Text);
                string end = null;
                // Clicking Finish ends the guide with the Install Complete box, answered Yes.
                Ui.WithDialogs(() => next.PerformClick(), f => { end = f.Text; Ui.Click(f, "Yes"); });
                Assert.Equal("Install Complete", end);
            });
        }
    }
}
