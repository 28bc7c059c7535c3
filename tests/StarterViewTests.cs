/*
 * Starts the viewer program through its entry point on the STA thread from Ui.Run, and any modal
 * box raised during start is answered Yes. The entry point blocks in the message loop, so a 500 ms
 * Windows Forms timer waits for the main form, checks its tab captions, a lookup in the parameter
 * information control and the embedded builder's company type, then closes the form.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using StarterView;
using Xunit;

namespace Tests
{
    public class StarterViewTests
    {
        /// <summary>The test output folder holds the docs the program reads at start.</summary>
        public static readonly string ProgramFolder = Path.GetDirectoryName(typeof(frmMain).Assembly.Location);

        [Fact]
        public void StartShowsTabsWithLookupsLoaded()
        {
            Ui.Run(() =>
            {
                // The current directory is set to the test output folder, which holds the docs the
                // program reads at start.
                Directory.SetCurrentDirectory(ProgramFolder);
                frmMain seen = null;
                Timer t = new Timer { Interval = 500 };
                t.Tick += (s, e) =>
                {
                    // The checks run on the first tick where the main form is open; closing it
                    // ends the loop, and seen is then known to be set.
                    seen = Application.OpenForms.OfType<frmMain>().FirstOrDefault();
                    if (seen == null) return;
                    t.Stop();
                    TabControl tabs = Ui.Get<TabControl>(seen, "tabControl1");
                    Assert.Equal(new[] { "Parameter File View", "Log File View", "Release Builder" }, tabs.TabPages.Cast<TabPage>().Select(p => p.Text));
                    Assert.NotNull(Ui.Get<ParameterInformation>(seen, "AGYInfoCentre").LookUpElement(104));
                    Assert.Equal(VelvaVia.CompanyType.CompanyTypeStellar, Ui.Get<VelvaVia.cntMain>(seen, "cntMain1").Company);
                    seen.Close();
                };
                t.Start();
                Ui.WithDialogs(() => typeof(frmMain).Assembly.EntryPoint.Invoke(null, null), box => Ui.Click(box, "Yes"));
                Assert.NotNull(seen);
            });
        }
    }
}
