using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using StarterView;
using UglyToad.PdfPig;
using Xunit;

namespace Tests
{
    public class ExportTests
    {
        /// <summary>Types a file name into Mono's save dialog and saves.</summary>
        static void SaveAs(Form dialog, string path)
        {
            Ui.All(dialog).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
            Ui.Click(dialog, "Save");
        }

        /// <summary>Runs print and returns the file the PDF printer (set up by .ci/run) writes to ~/PDF.</summary>
        static string Printed(Action print)
        {
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");
            Directory.CreateDirectory(folder);
            string[] before = Directory.GetFiles(folder);
            print();
            string job = null;
            for (int i = 0; i < 100 && job == null; i++)
            {
                Ui.Pump(100);
                job = Directory.GetFiles(folder).Except(before).FirstOrDefault();
            }
            Assert.NotNull(job);
            Ui.Pump(1000);
            return job;
        }

        /// <summary>The pages Mono's preview dialog made.</summary>
        static int PreviewPages(Form dialog)
        {
            PrintPreviewControl preview = Ui.All(dialog).OfType<PrintPreviewControl>().Single();
            Ui.Pump(1000);
            return ((Array)typeof(PrintPreviewControl).GetField("page_infos", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(preview)).Length;
        }

        static string PdfText(string path)
        {
            using (PdfDocument pdf = PdfDocument.Open(path))
                return string.Concat(pdf.GetPages().Select(p => p.Text)).Replace(" ", "");
        }

        [Fact]
        public void ParameterGridToPdfAndEmail()
        {
            Ui.Run(() =>
            {
                frmMain f = Main.Start();
                Main.Drop(f, null, Main.Example("SR35/AGILITY.csv"));
                string pdf = Path.Combine(Ui.TempDir(), "params.pdf");
                Ui.WithDialogs(() => Ui.Get<Button>(f, "btnParamPDF").PerformClick(), box => SaveAs(box, pdf));
                string text = PdfText(pdf);
                Assert.Contains("MotorCurrent50A", text);
                Assert.Contains("TripClass10", text);

                string mailBox = null;
                Ui.WithDialogs(() => Ui.Get<Button>(f, "btnParamEmail").PerformClick(), box => { mailBox = box.Text; Ui.Click(box, "OK"); });
                string eml = File.ReadAllText(Path.Combine(Ui.Get<string>(f, "TempFolder"), "mymessage.eml"));
                Assert.StartsWith("X-Unsent: 1", eml);
                Assert.Contains("AGILITY.csv", eml);
                Assert.Contains("params.pdf", eml);
                Assert.True(mailBox == null || mailBox == "Mailing Error");
            });
        }

        [Fact]
        public void ParameterGridPreviewAndPrint()
        {
            Ui.Run(() =>
            {
                frmMain f = Main.Start();
                Main.Drop(f, null, Main.Example("SR35/AGILITY.csv"));
                int pages = 0;
                Ui.WithDialogs(() => Ui.Get<Button>(f, "btnPrintPreview").PerformClick(), box =>
                {
                    pages = PreviewPages(box);
                    box.Close();
                });
                Assert.Equal(1, pages);

                string job = Printed(() => Ui.WithDialogs(() => Ui.Get<Button>(f, "btnParamsPrint").PerformClick(), box => Ui.Click(box, "OK")));
                Assert.Contains("Page1of1", PdfText(job));
            });
        }

        [Fact]
        public void LogTableAndChartChosenForSaveAndEmail()
        {
            Ui.Run(() =>
            {
                frmMain f = Main.Start();
                DataGridView grid = Main.Grid(f, "dgvLog");
                Main.Drop(f, null, Main.Example("SR35/AGILITY.LOG"));
                string dir = Ui.TempDir();
                Ui.WithDialogs(() => Ui.Get<Button>(f, "btnLogSavePDF").PerformClick(), box => SaveAs(box, Path.Combine(dir, "log.pdf")));
                string logText = PdfText(Path.Combine(dir, "log.pdf"));
                Assert.Contains("3Run31/12/2000:00:01", logText);

                Main.Graph(f, grid.Rows[2].Cells["Motor Current(A)<18>"], grid.Rows[3].Cells["Motor Current(A)<18>"]);

                // with the chart open the picker chooses: the chart alone, as a PNG, which the system then opens where it can
                Ui.WithDialogs(() => Ui.Get<Button>(f, "btnLogSavePDF").PerformClick(), box =>
                {
                    if (box is frmLogViewPicker picker)
                    {
                        Ui.All(picker).OfType<CheckBox>().First(c => c.Text == "Table").Checked = false;
                        Ui.All(picker).OfType<ComboBox>().Single().SelectedItem = System.Windows.Forms.DataVisualization.Charting.ChartImageFormat.Png;
                        Ui.Click(picker, "OK");
                    }
                    else if (box.Text.Length > 0 && Ui.All(box).OfType<ComboBox>().Any())
                        SaveAs(box, Path.Combine(dir, "chart.png"));
                    else
                        Ui.Click(box, "OK");
                });
                Assert.False(File.Exists(Path.Combine(dir, "chart.pdf")));
                using (System.Drawing.Image png = System.Drawing.Image.FromFile(Path.Combine(dir, "chart.png")))
                    Assert.Equal(System.Drawing.Imaging.ImageFormat.Png.Guid, png.RawFormat.Guid);

                // preview of the table alone, print of the chart alone
                int pages = 0;
                Ui.WithDialogs(() => Ui.Get<Button>(f, "btnLogPreview").PerformClick(), box =>
                {
                    if (box is frmLogViewPicker picker)
                    {
                        Ui.All(picker).OfType<CheckBox>().First(c => c.Text == "Graph").Checked = false;
                        Ui.Click(picker, "OK");
                        return;
                    }
                    pages = PreviewPages(box);
                    box.Close();
                });
                Assert.Equal(1, pages);
                string chartJob = Printed(() => Ui.WithDialogs(() => Ui.Get<Button>(f, "btnLogPrint").PerformClick(), box =>
                {
                    if (box is frmLogViewPicker picker)
                        Ui.All(picker).OfType<CheckBox>().First(c => c.Text == "Table").Checked = false;
                    Ui.Click(box, "OK");
                }));
                Assert.Contains("MotorCurrent(A)", PdfText(chartJob));

                // closing the picker chooses nothing
                Ui.WithDialogs(() => Ui.Get<Button>(f, "btnLogEmail").PerformClick(), box => box.Close());
                string eml = Path.Combine(Ui.Get<string>(f, "TempFolder"), "mymessage.eml");
                File.Delete(eml);
                Ui.WithDialogs(() => Ui.Get<Button>(f, "btnLogEmail").PerformClick(), box =>
                {
                    if (box is frmLogViewPicker picker) Ui.Click(picker, "OK");
                    else Ui.Click(box, "OK");
                });
                string mail = File.ReadAllText(eml);
                Assert.Contains("AGILITY.LOG", mail);
                Assert.Contains("log.pdf", mail);
                Assert.Contains("graph.Jpeg", mail);
            });
        }
    }
}
