/*
 * Builds table documents from the form's parameter and log grids with MigraDoc. It then saves them
 * as PDF, prints them, previews them, or attaches them to an .eml message opened in the default
 * mail program. The rest of the file handles the Modbus connect/disconnect toggle, device
 * detection, serial-setting parsing and registry-backed control values. Every PDF path follows the
 * same order: a button handler creates a fresh ConstructedDocument (and sets PDFFileName when
 * saving), CreatePDF fills one section from a grid and calls RenderDocument, and the handler then
 * sets ConstructedDocument back to null. Progress goes to the shared CurrentProgressBar, which
 * CreatePDF points at the exporting grid's bar before rendering starts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.Net.Mail;
using System.IO;
using System.IO.Ports;


namespace StarterView
{
    public partial class frmMain : Form
    {
        #region PDF creation and rendering

        /// <summary>
        /// Renderer callback that turns MigraDoc's preparation progress into a percentage on
        /// CurrentProgressBar. Because it is static, it can only reach the bar through a static
        /// field, so CreatePDF must assign that field before a render subscribes this handler.
        /// </summary>
        private static void PrepareDocumentProgress(object sender, MigraDoc.Rendering.DocumentRenderer.PrepareDocumentProgressEventArgs e)
        {
            // A non-positive maximum means there is nothing to measure, and hiding the bar also
            // avoids dividing by zero below.
            if (e.Maximum <= 0) CurrentProgressBar.Visible = false;
            else
            {
                if (!CurrentProgressBar.Visible)  CurrentProgressBar.Visible = true;
                // Clamps overshoot so the percentage never exceeds 100; for example Value 30 of
                // Maximum 120 gives (30 * 100) / 120 = 25.
                if (e.Value > e.Maximum) e.Value = e.Maximum;
                CurrentProgressBar.Maximum = 100;
                CurrentProgressBar.Value = (e.Value * 100) / e.Maximum;            
                // Refresh repaints immediately, since rendering runs on the UI thread and the bar
                // would otherwise not redraw until the work finishes.
                CurrentProgressBar.Refresh();
            }
        }

        /// <summary>
        /// Renders ConstructedDocument as chosen by renderType: saves it to PDFFileName, sends it
        /// to a user-selected printer, or shows it in a print preview window. Returns false if
        /// saving fails or any exception escapes rendering; a cancelled print dialog still returns
        /// true. The wait cursor and progress bar are reset afterwards on every path, because the
        /// catch below swallows all exceptions.
        /// </summary>
        private bool RenderDocument(RenderType renderType)
        {
            bool rendered = true;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                MigraDoc.Rendering.PdfDocumentRenderer pdfRender = null;
                MigraDoc.Rendering.DocumentRenderer docRender = null;
                MigraDoc.Rendering.Printing.MigraDocPrintDocument printDoc = null;
                int PageCount;
                switch (renderType)
                {
                    case RenderType.PDFDocRender:
                        // The PDF path lays out the document first (PrepareRenderPages) and then
                        // draws each formatted page onto a new PdfSharp page itself, so the page
                        // size and progress can be set per page.
                        pdfRender = new MigraDoc.Rendering.PdfDocumentRenderer();
                        pdfRender.Document = ConstructedDocument;
                        pdfRender.DocumentRenderer.PrepareDocumentProgress += PrepareDocumentProgress;
                        // Render document
                        pdfRender.PrepareRenderPages();
                        PageCount = pdfRender.DocumentRenderer.FormattedDocument.PageCount;

                        for (int i = 1; i <= PageCount; i++)
                        {
                            PdfSharp.Pdf.PdfPage page = pdfRender.PdfDocument.AddPage();
                            // Page progress uses a 0–100 scale; for example page 3 of 12 gives
                            // (100 * 3) / 12 = 25.
                            CurrentProgressBar.Value = (100 * i) / PageCount;

                            MigraDoc.Rendering.PageInfo pageInfo = pdfRender.DocumentRenderer.FormattedDocument.GetPageInfo(i);
                            page.Width = pageInfo.Width;
                            page.Height = pageInfo.Height;
                            // Every page takes its orientation from the first section, which is
                            // the only section CreatePDF adds.
                            page.Orientation = (PdfSharp.PageOrientation)ConstructedDocument.Sections[0].PageSetup.Orientation;
                            using (PdfSharp.Drawing.XGraphics gfx =
                              PdfSharp.Drawing.XGraphics.FromPdfPage(page))
                            {
                                pdfRender.DocumentRenderer.RenderPage(gfx, i);
                            }
                        }
                        // A save failure, such as a file locked by another program, is reported
                        // separately so the message names the file operation rather than
                        // rendering.
                        try
                        {
                            // Finally save the new PDF File
                            pdfRender.Save(PDFFileName);
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show("Trying to save file\r\n" + ex.Message, "File Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            rendered = false;
                        }
                        break;

                    case RenderType.PDFPrintRender:
                        // Render to bitmap
                        docRender = new MigraDoc.Rendering.DocumentRenderer(ConstructedDocument);
                        docRender.PrepareDocumentProgress += PrepareDocumentProgress;
                        // render the MigraDoc document
                        docRender.PrepareDocument();

                        // Printing the document
                        // Create a new PDF printing document
                        printDoc = new MigraDoc.Rendering.Printing.MigraDocPrintDocument();
                        // Select printer
                        PrinterSettings printerSettings = new PrinterSettings();
                        //// Default to landscape 
                        printerSettings.DefaultPageSettings.Landscape = true;
                        // The dialog edits the same PrinterSettings object that is later given to
                        // printDoc, so the user's printer and page choices carry over to the
                        // print.
                        using (PrintDialog dialog = new PrintDialog())
                        {
                            dialog.PrinterSettings = printerSettings;
                            dialog.AllowSelection = false;
                            dialog.AllowSomePages = true;
                            dialog.AllowPrintToFile = true;
                            if (dialog.ShowDialog() == DialogResult.Cancel)
                            {
                                // Cancelling leaves the switch before Print is called, so nothing
                                // is sent to the printer and the method still returns true.
                                break;
                            }
                        }

                        //// Assign the printer selected to the PDF document
                        printDoc.PrinterSettings = printerSettings;
                        printDoc.DefaultPageSettings.Landscape = true;
                        // Pass the rendered document
                        printDoc.Renderer = docRender;
                        // Print the document
                        printDoc.Print();

                        break;

                    // The preview path lays out the document the same way as printing but shows it
                    // in a modal PrintPreviewDialog instead of printing.
                    case RenderType.PDFPreviewRender:
                        docRender = new MigraDoc.Rendering.DocumentRenderer(ConstructedDocument);
                        docRender.PrepareDocumentProgress += PrepareDocumentProgress;
                        // render the MigraDoc document
                        docRender.PrepareDocument();

                        // Printing the document
                        // Create a new PDF printing document
                        printDoc = new MigraDoc.Rendering.Printing.MigraDocPrintDocument();
                        //// Default to landscape 
                        printDoc.DefaultPageSettings.Landscape = true;
                        
                        //Pass the rendered document
                        printDoc.Renderer = docRender;
                        // Print the document
                        PrintPreviewDialog previewDialog = new PrintPreviewDialog();
                        previewDialog.Document = printDoc;
                        // The bar is hidden and pending UI messages are processed before the modal
                        // preview opens, so the bar does not stay painted behind the dialog.
                        CurrentProgressBar.Visible = false;
                        Application.DoEvents();
                        previewDialog.ShowDialog();
                        previewDialog.Dispose();

                        break;

                }
            }
            catch (Exception ex)
            {
                // Covers any failure while preparing or rendering, including very large documents,
                // and marks the result as not rendered.
                MessageBox.Show("Error When Rendering the document, maybe too large\r\n" + ex.Message, "Document Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                rendered = false;
            }
            Cursor.Current = Cursors.Default;
            CurrentProgressBar.Visible = false;
            return rendered;
        }

        /// <summary>
        /// Adds one section containing a table to ConstructedDocument that mirrors the visible
        /// columns and rows of sourceView, then renders it with RenderDocument and returns that
        /// result. Params selects portrait layout with 10pt text and green/red cell shading;
        /// otherwise the layout is landscape with 6pt text. ConstructedDocument must already hold a
        /// new Document, and for PDF saves PDFFileName must already be set.
        /// </summary>
        private bool CreatePDF(DataGridView sourceView, bool Params, RenderType rType)
        {
            MigraDoc.DocumentObjectModel.Paragraph par = null;
            // min and max bound the number that the first non-empty visible cell of each row must
            // parse to; with 0 and Int32.MaxValue, any non-negative integer passes.
            int num = 0;
            int min = 0;
            int max = Int32.MaxValue;
            // Only grids other than dgvParams are size-checked, using the visible row and column
            // counts kept elsewhere in the form.
            if (sourceView.Name != "dgvParams")
            {
                int w = LogRowsVisible * LogColumnsVisible;
                // For example, 150 visible rows by 30 visible columns gives 4500 cells, which is
                // refused before any document work starts.
                if (w > 4000)
                {
                    MessageBox.Show("Large tables ( more then 4000 cells ) are blocked from being\n\rrendered because they can take a very long time or even crash the program\n\n\rYou will need to reduce the data shown by applying filters before using this feature!\n\n\rHint. Reduce the number of lines to 100 or less\n\n\rTotal cells in current table is " + w.ToString(), "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }                
            }

            Cursor.Current = Cursors.WaitCursor;

            // Create Document
            ConstructedDocument.Info.Title = "Table";
            ConstructedDocument.Info.Subject = this.Text;
            ConstructedDocument.Info.Author = "StellarLink";

            MigraDoc.DocumentObjectModel.Section section = ConstructedDocument.AddSection();
            section.PageSetup.OddAndEvenPagesHeaderFooter = false;
            section.PageSetup.StartingNumber = 1;                        
            // Params output is portrait, while log output is landscape to fit the wider log
            // tables.
            section.PageSetup.Orientation = Params ? MigraDoc.DocumentObjectModel.Orientation.Portrait : MigraDoc.DocumentObjectModel.Orientation.Landscape;
            section.PageSetup.LeftMargin = 20;

            MigraDoc.DocumentObjectModel.HeaderFooter hf = section.Headers.Primary;
            String title = Params ? "Parameters" : "Logs";
            hf.AddParagraph(title + " : " + this.Text);
            MigraDoc.DocumentObjectModel.Tables.Table table = section.AddTable();
            
            table.Style = "Table";
            table.Borders.Color = MigraDoc.DocumentObjectModel.Colors.Black;
            table.Borders.Width = 0.25;
            table.Borders.Left.Width = 0.5;
            table.Borders.Right.Width = 0.5;
            table.Rows.Alignment = MigraDoc.DocumentObjectModel.Tables.RowAlignment.Left;
            table.Rows.LeftIndent = 0;

            foreach (DataGridViewColumn col in sourceView.Columns)
            {
                if (col.Visible)
                {
                    // Converts the grid column's pixel width to points at a fixed ratio of
                    // 190/300; for example a 150-pixel column becomes 95pt. Hidden columns get no
                    // table column, so table column indexes count visible columns only.
                    int points = (col.Width * 190) / 300;                // convert to point units
                    table.AddColumn(points.ToString() + "pt");
                }
            }

            // HeadingFormat marks this as a header row, which MigraDoc repeats at the top of each
            // page the table spans.
            MigraDoc.DocumentObjectModel.Tables.Row row = table.AddRow();
            row.HeadingFormat = true;
            row.Shading.Color = MigraDoc.DocumentObjectModel.Colors.LightGray;
            int c = 0;
            foreach (DataGridViewColumn col in sourceView.Columns)
            {
                if (col.Visible)
                {
                    // c counts visible columns only, so the header cell indexes match the table
                    // columns added above.
                    MigraDoc.DocumentObjectModel.Tables.Cell cell = row.Cells[c++];
                    par = cell.AddParagraph(col.HeaderText);
                    par.Format.Font.Size = Params ? 10 : 6;
                    cell.Shading.Color = ConvertColor(col.HeaderCell.Style.BackColor);
                }
            }
            Size measureSize = new Size(Int32.MaxValue, Int32.MaxValue);
            TextFormatFlags flags = TextFormatFlags.NoPadding;
            // Selects the bar next to the grid being exported; this also sets the static field
            // that PrepareDocumentProgress later updates.
            CurrentProgressBar = Params ? pgbPDFCreation : pgbLogPDFCreate;
            int RowCount = 0, VisCount=0, BodyCount = 0;
            CurrentProgressBar.Visible = true;
            // While the document is being built, the bar's scale is the total row count, hidden
            // rows included, because RowCount below counts every row.
            CurrentProgressBar.Maximum = sourceView.Rows.Count;
            CurrentProgressBar.Heading = "Constructing Document";
            foreach (DataGridViewRow viewRow in sourceView.Rows)
            {
                RowCount++;
                if (viewRow.Visible)
                {
                    row = null;
                    // Updates only on every tenth counted row to limit repaint cost; rows that are
                    // skipped or hidden still advance RowCount.
                    if ((RowCount % 10) == 0) CurrentProgressBar.Value = RowCount;
                    VisCount++;
                    c = 0;
                    foreach (DataGridViewCell viewCell in viewRow.Cells)
                    {
                        if (viewCell.Visible)
                        {
                            if (viewCell.Value != null)
                            {
                                // A table row is created lazily, at the first visible cell that
                                // has a value, so grid rows whose cells are all empty add nothing.
                                if (row == null)
                                {
                                    // The first non-empty visible cell must hold an integer within
                                    // min..max, otherwise the whole grid row is left out; for
                                    // example a row starting with "Total" is dropped.
                                    if (!Int32.TryParse(viewCell.Value.ToString(), out num))
                                    {
                                        break;
                                    }
                                    if ((num < min) || (num > max))
                                    {
                                        break;
                                    }
                                    row = table.AddRow();
                                    BodyCount++;
                                    row.HeadingFormat = false;
                                }
                                // Underscores become spaces so long identifiers can break between
                                // words.
                                string text = viewCell.Value.ToString().Replace("_", " ");
                                String[] lines = text.Split(' ');
                                text = "";
                                string spacer="";
                                for (int i = 0; i < lines.Length; i++)
                                {
                                    // Shortens each word one character at a time until its
                                    // rendered width in the grid font fits the grid cell's pixel
                                    // width. Words are cut rather than wrapped, so "Temperature"
                                    // in a narrow cell might print as "Tempera".
                                    while (TextRenderer.MeasureText(lines[i], sourceView.Font, measureSize, flags).Width > viewCell.Size.Width)
                                        lines[i] = lines[i].Substring(0, lines[i].Length - 1);
                                    text = text + spacer + lines[i];
                                    spacer = " ";
                                }
                                // c still indexes visible columns, so each value lands under the
                                // header cell of the grid column it came from.
                                par = row.Cells[c].AddParagraph(text);
                                par.Format.Font.Size = Params ? 10 : 6;
                                if (Params)
                                {
                                    // Only the two grid colours LightGreen and Red carry over into
                                    // the PDF (Red is shown as Salmon); any other cell colour
                                    // prints unshaded.
                                    if (viewCell.Style.BackColor == Color.LightGreen) row.Cells[c].Shading.Color = MigraDoc.DocumentObjectModel.Colors.LightGreen;
                                    if (viewCell.Style.BackColor == Color.Red) row.Cells[c].Shading.Color = MigraDoc.DocumentObjectModel.Colors.Salmon;
                                }
                            }
                            // c advances for every visible cell, including empty ones, so later
                            // values keep their column position.
                            c++;
                        }
                    }
                }
            }

            // Footer holds a tab followed by a page-number field, so each page shows its own
            // number.
            par = new MigraDoc.DocumentObjectModel.Paragraph();
            par.AddTab();
            par.AddPageField();
            section.Footers.Primary.Add(par);

            //Render and save Document
            CurrentProgressBar.Visible = true;
            // Starts the bar near zero and processes pending messages so the bar repaints before
            // the long render call blocks the UI thread.
            CurrentProgressBar.Value = 1;
            Application.DoEvents();
            return RenderDocument(rType);
        }
      
        #endregion

        #region PDF User interfaces

        /// <summary>
        /// Asks for a target file, then builds and saves the parameter grid as a PDF; nothing is
        /// built if the dialog is cancelled.
        /// </summary>
        private void btnParamPDF_Click(object sender, EventArgs e)
        {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Filter = "PDF docs (*.PDF)|*.PDF|All files (*.*)|*.*";
            sfd.FilterIndex = 1;
            sfd.RestoreDirectory = true;

            if (sfd.ShowDialog() == DialogResult.OK)
            {
                PDFFileName = sfd.FileName;
                ConstructedDocument = new MigraDoc.DocumentObjectModel.Document();
                CreatePDF(dgvParams, true, RenderType.PDFDocRender);
                // Clearing the document afterwards means the next export starts from a new
                // Document instead of adding a second section to this one.
                ConstructedDocument = null;
            }
            sfd.Dispose();
        }

        /// <summary>
        /// Builds the parameter table and sends it to the printer chosen in the print dialog.
        /// </summary>
        private void btnParamsPrint_Click(object sender, EventArgs e)
        {
            ConstructedDocument = new MigraDoc.DocumentObjectModel.Document();
            CreatePDF(dgvParams, true, RenderType.PDFPrintRender);
            ConstructedDocument = null;
        }

        /// <summary>
        /// Builds the parameter table and shows it in a print preview window.
        /// </summary>
        private void btnPrintPreview_Click(object sender, EventArgs e)
        {
            ConstructedDocument = new MigraDoc.DocumentObjectModel.Document();
            CreatePDF(dgvParams, true, RenderType.PDFPreviewRender);
            ConstructedDocument = null;
        }

        /// <summary>
        /// Renders grid to a PDF in TempFolder and returns its path, or an empty string if
        /// CreatePDF fails. Callers test for the empty string to decide whether to attach the file.
        /// The table uses the parameter layout only when grid is dgvParams.
        /// </summary>
        private String CreateGridAttachment(DataGridView grid, String gridPDFName)
        {
            ConstructedDocument = new MigraDoc.DocumentObjectModel.Document();
            
            // needed a unique name here, there is some strange caching going on from the Rendering of the PDF.
            // output file is black if the name is the same as the one used before - at least on some computers
            PDFFileName = TempFolder +  "//tmp_f" + gridPDFName ;
            // Any earlier file with this name is deleted so the new render does not collide with
            // it.
            if (File.Exists(PDFFileName)) File.Delete(PDFFileName);

            if (CreatePDF(grid, grid==dgvParams, RenderType.PDFDocRender))
            {                
                Application.DoEvents();
                ConstructedDocument = null;
                return PDFFileName;
            }
            else return "";
        }

        /// <summary>
        /// This routine creates a Email .eml file from running the code and that email is then loaded
        /// and started by the system default email program. That allows the Attachments to be added for
        /// review by the person who created this outgoing message, and he can delete the files if needed
        /// </summary>
        /// <param name="bar">ProgressBar for display</param>
        /// <param name="extraAttachments">List of tuples of filenames and destinationnames to add as attachments</param>
        private void EmailGrid(ProgressBar bar, List<Tuple<String,String>> extraAttachments)
        {
            // Builds a MailMessage with fixed sender, subject and body, adds each (path, display
            // name) pair as an attachment, and writes the message to mymessage.eml in TempFolder.
            // The .eml file is then opened with whatever program the system associates with that
            // extension, so the user reviews and sends the message there.
            MailMessage mail = new MailMessage();
            // Email currently Logged in User
            string em = "";
            // The lookup throws when the machine is not on a domain; the failure is ignored and em
            // keeps its empty value.
            try { em = System.DirectoryServices.AccountManagement.UserPrincipal.Current.EmailAddress; } catch { } // not on a domain
            mail.From = new MailAddress("no_return@stellarlink.example");
            mail.Body = "Attached files from StellarLink application";
            mail.Subject = "files attached";
            mail.IsBodyHtml = false;
            foreach (Tuple<String,String> attachment in extraAttachments)
            {
                // Item1 is the file read from disk; Item2 is the name the recipient sees, for
                // example the temp file "tmp_fparams.pdf" arrives as "params.pdf".
                Attachment attach = new Attachment(attachment.Item1);
                attach.Name = attachment.Item2;
                mail.Attachments.Add(attach);
            }
            //// and attach Email .EML file and load it into the email user program (like Mircosoft or Apple Mail) will run - generally
            String eMLFileName = TempFolder + "/mymessage.eml";
            // The message is written to the .eml file before Dispose, because the attachments
            // still need their open files to be copied into it.
            MailUtility.Save(mail, eMLFileName, true);
            mail.Dispose(); // releases the attached files
            bar.Visible = false;
            try
            {
                // Starting a .eml path opens it with the associated mail program; if no program is
                // registered the call throws and the user is told.
                System.Diagnostics.Process.Start(eMLFileName);
            }
            catch
            {
                MessageBox.Show("No compatible Email Program running on this Computer","Mailing Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Attaches the loaded parameter file or files and a PDF of the parameter grid, then hands
        /// them to EmailGrid.
        /// </summary>
        private void btnParamEmail_Click(object sender, EventArgs e)
        {
            CreateTempFolder();
            List<Tuple<String, String>> extraAttachments = new List<Tuple<String, String>>();
            // add the First INI file
            extraAttachments.Add(new Tuple<String, String>(FirstParameterFile, Path.GetFileName(FirstParameterFile)));
            //// and add the (optional) second INI file
            if (SecondParameterFile != "")
                extraAttachments.Add(new Tuple<String, String>(SecondParameterFile, Path.GetFileName(SecondParameterFile)));
            //// Async not needed its a single grid that does not take long
            String attachmentFile = CreateGridAttachment(dgvParams, "params.pdf");
            // If the PDF could not be built, the message is still created with only the parameter
            // files.
            if (attachmentFile != "") extraAttachments.Add(new Tuple<String, String>(attachmentFile, "params.pdf"));
            EmailGrid(pgbPDFCreation, extraAttachments);
        }

        /// <summary>
        /// The temp folder must exist before attachments or the .eml file are written into it.
        /// </summary>
        private void CreateTempFolder()
        {
            if (!Directory.Exists(TempFolder)) Directory.CreateDirectory(TempFolder);
        }

        /// <summary>
        /// Emails the log file, plus a PDF of the log table and/or a chart image. When the chart is
        /// visible, a picker form chooses which of these to include and the image format; otherwise
        /// only the table is sent.
        /// </summary>
        private void btnLogEmail_Click(object sender, EventArgs e)
        {
            Boolean sendTable = true;
            Boolean sendChart = false;
            CreateTempFolder();
            // Jpeg is the image format used unless the picker chooses another.
            System.Windows.Forms.DataVisualization.Charting.ChartImageFormat format = System.Windows.Forms.DataVisualization.Charting.ChartImageFormat.Jpeg;
            
            if (chartMain.Visible)
            {
                frmLogViewPicker frm = new frmLogViewPicker();
                frm.Message = "Select which views to attach";
                frm.ShowFileTypeSelector = true;
                frm.ShowDialog();
                sendTable = frm.TableSelected;
                sendChart = frm.GraphSelected;
                format=frm.FileType;
                frm.Dispose();
            }

            List<Tuple<String, String>> extraAttachments = new List<Tuple<String, String>>();

            // first just add the Source Log File - ready to be opened
            extraAttachments.Add(new Tuple<String, String>(LogFilePath, Path.GetFileName(LogFilePath)));

            if (sendTable)
            {
                // add the PDF table from the Log
                String attachmentFile = CreateGridAttachment(dgvLog, "log.pdf");
                // A failed table render aborts the whole email, so no message is created even if a
                // chart was also selected.
                if (attachmentFile == "") return;
                extraAttachments.Add(new Tuple<String, String>(attachmentFile, "log.pdf"));
            }
            if (sendChart)
            {
                // The format enum name is used as the file extension; for example Jpeg gives
                // "tmp_fgraph.Jpeg" and the attachment name "graph.Jpeg".
                String attachmentImage = TempFolder + "//tmp_fgraph." + format.ToString();
                // handling in the case it is already taken
                if (File.Exists(attachmentImage)) File.Delete(attachmentImage);
                // and render the chart
                if (sendChart)
                {
                    chartMain.SaveImage(attachmentImage, format);
                    extraAttachments.Add(new Tuple<String, String>(attachmentImage,"graph."+format.ToString()));
                }
            }
            // No message is created when the picker deselects both views, even though the log file
            // itself is already in the list.
            if(sendTable|sendChart) EmailGrid(pgbLogPDFCreate, extraAttachments);
        }

        /// <summary>
        /// Previews the log table and/or the chart. The picker appears only when the chart is
        /// visible; otherwise only the table is previewed.
        /// </summary>
        private void btnLogPreview_Click(object sender, EventArgs e)
        {
            Boolean doTable = true;
            Boolean doChart = false;
            if (chartMain.Visible)
            {
                frmLogViewPicker frm = new frmLogViewPicker();
                frm.Message = "Select what to preview";
                frm.ShowDialog();
                doTable = frm.TableSelected;
                doChart = frm.GraphSelected;
                frm.Dispose();
            }
            ConstructedDocument = new MigraDoc.DocumentObjectModel.Document();
            if (doTable) CreatePDF(dgvLog, false, RenderType.PDFPreviewRender);
            // The chart uses its own printing manager, independent of ConstructedDocument.
            if (doChart) chartMain.Printing.PrintPreview();
            ConstructedDocument = null;
        }
        /// <summary>
        /// Prints the log table through MigraDoc and/or the chart through the chart's printing
        /// manager, as chosen in the picker.
        /// </summary>
        private void btnLogPrint_Click(object sender, EventArgs e)
        {
            Boolean doTable = true;
            Boolean doChart = false;
            ConstructedDocument = new MigraDoc.DocumentObjectModel.Document();
            if (chartMain.Visible)
            {
                frmLogViewPicker frm = new frmLogViewPicker();
                frm.Message = "Select what view to print";
                frm.ShowDialog();
                doTable = frm.TableSelected;
                doChart = frm.GraphSelected;
                frm.Dispose();
            }
            if (doTable) CreatePDF(dgvLog, false, RenderType.PDFPrintRender);
            // The argument controls whether the chart's print dialog is shown. It is shown only
            // when no table was printed, since table printing already showed a dialog.
            if(doChart) chartMain.Printing.Print(!doTable);
            ConstructedDocument = null;
        }

        /// <summary>
        /// Saves the log table as a PDF and/or the chart as an image, each through its own save
        /// dialog.
        /// </summary>
        private void btnLogSavePDF_Click(object sender, EventArgs e)
        {
            Boolean doTable = true;
            Boolean doChart = false;
            System.Windows.Forms.DataVisualization.Charting.ChartImageFormat format=System.Windows.Forms.DataVisualization.Charting.ChartImageFormat.Jpeg;
            if (chartMain.Visible)
            {
                frmLogViewPicker frm = new frmLogViewPicker();
                frm.Message = "Select which views to save";
                frm.ShowFileTypeSelector = true;
                frm.ShowDialog();
                doTable = frm.TableSelected;
                doChart = frm.GraphSelected;
                format = frm.FileType;
                frm.Dispose();
            }
            if (doTable)
            {
                SaveFileDialog sfd = new SaveFileDialog();
                sfd.Filter = "PDF docs (*.PDF)|*.PDF|All files (*.*)|*.*";
                sfd.FilterIndex = 1;
                sfd.RestoreDirectory = true;

                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    PDFFileName = sfd.FileName;
                    ConstructedDocument = new MigraDoc.DocumentObjectModel.Document();
                    CreatePDF(dgvLog, false, RenderType.PDFDocRender);
                    ConstructedDocument = null;
                }
            }
            if (doChart)
            {
                SaveFileDialog sfd = new SaveFileDialog();
                // Builds the filter from the format name; for example Png gives "Png docs
                // (*.Png)|*.Png|All files (*.*)|*.*".
                sfd.Filter = String.Format("{0} docs (*.{0})|*.{0}|All files (*.*)|*.*",format.ToString());
                sfd.FilterIndex = 1;
                sfd.RestoreDirectory = true;
                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    chartMain.SaveImage(sfd.FileName, format);
                    try
                    {
                        // Opens the saved image in its associated program; if that fails, the
                        // image is still saved and the error is ignored.
                        Process.Start(sfd.FileName);
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Formats a Modbus register number with its PNU and sub-index. The PNU is register / 64,
        /// and the sub-index is the remainder divided by half the element size (at least 1). For
        /// example register 200 with size "4" gives numBytes 2, PNU 3, remainder 8, sub-index 4,
        /// producing "200 [PNU = 3 subIdx = 4]". Any parse failure returns an empty string.
        /// </summary>
        private string ModToProfibus(string strModbus, string strElementSize)
        {
            string ret = "";

            try
            {
                int numBytes = Int32.Parse(strElementSize) / 2;
                if (numBytes == 0) numBytes = 1;

                int mod = Int32.Parse(strModbus);
                int pnu = mod / 64;
                int subIndex = (mod % 64) / numBytes;

                ret = strModbus + " [PNU = " + pnu.ToString() + " subIdx = " + subIndex.ToString() + "]";
            } catch
            {
            }

            return ret;
        }

        // TOOL TIPS functions
        private void dgvParamDetail_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {                        
            // Sets each detail cell's tooltip to its own text, except one case on Synergy devices:
            // the description column of row 1 gets the Modbus-to-PNU breakdown instead.
            DataGridViewCell c = dgvParamDetail.Rows[e.RowIndex].Cells[e.ColumnIndex];

            if (ParamsDevice == DeviceType.DeviceSynergy)
            {
                if ((e.ColumnIndex == dgvParamDetail.Columns[PARAM_DET_COL_DESCRIPTION]?.Index) && (e.RowIndex == 1))
                {
                    try
                    {
                        // The element size comes from the bytes column of the parameter row
                        // currently selected in dgvParams. Any failure, such as no current row,
                        // leaves the tooltip unchanged.
                        DataGridViewCell beSize = dgvParams.CurrentRow.Cells[COL_BYTES];
                        c.ToolTipText = ModToProfibus((string)c.Value, beSize.Value.ToString());
                    }
                    catch
                    {
                    }                    
                }
                else
                {
                    c.ToolTipText = (string)c.Value;
                }
            } else
            {
                c.ToolTipText = (string)c.Value;
            }
        }

        /// <summary>
        /// Maps the combo text to StopBits; any text other than "1" or "2" gives StopBits.None.
        /// </summary>
        private StopBits StopBitsParse(string val)
        {
            switch (val)
            {
                case "None": return StopBits.None;
                case "1": return StopBits.One;
                case "2": return StopBits.Two;
                default: return StopBits.None;
            }
        }

        /// <summary>
        /// Maps the combo text to Parity; any text other than "Odd" or "Even" gives Parity.None.
        /// </summary>
        private Parity ParityParse(string val)
        {
            switch (val)
            {
                case "None": return Parity.None;
                case "Odd": return Parity.Odd;
                case "Even": return Parity.Even;
                default: return Parity.None;
            }
        }

        /// <summary>
        /// Shows the detected model and serial number, enables the command table, PNU list and
        /// filter controls, and locks the slave address while a device is connected. FillPNUChooser
        /// fills the list for the given device type.
        /// </summary>
        private void ShowConnected(DeviceType DevType, string SerialNo)
        {
            string strType = "unknown";

            switch (DevType)
            {
                case DeviceType.DeviceAgility: strType = "35"; break;
                case DeviceType.DeviceSynergy: strType = "55"; break;
                case DeviceType.DeviceSynergyPlus: strType = "55 Plus"; break;
                case DeviceType.DeviceNone: default: strType = "unknown"; break;
            }


            txtConnectionResult.Text = "Connected to SR" + strType + "\r\nSerial Number " + SerialNo;
            btnConnect.Text = "Disconnect";
            tmrConnectionSpinner.Enabled = true;
            lstPNUsToChoose.Enabled = true;
            dgvMobusTalk.Enabled = true;
            btnAddPNUToTalkList.Enabled = true;
            FillPNUChooser(DevType);
            nudSlaveAddress.Enabled = false;
            txtListFilter.Enabled = true;
        }

        /// <summary>
        /// Toggles the Modbus link. When connected, it offers to save a non-empty command table,
        /// then disconnects and resets the controls; declining or a failed save aborts the
        /// disconnect. When not connected, it opens TCP or serial according to the selected tab and
        /// then identifies the device. The last lines show the command table menus only when a
        /// device type is known.
        /// </summary>
        private void btnConnect_Click(object sender, EventArgs e)
        {
            string firmware = "";
            // Clearing the device type and hiding the menu first means a failed or aborted attempt
            // leaves the menus in their disconnected state.
            connectedParamsDevice = DeviceType.DeviceNone;
            commandTableToolStripMenuItem.Visible = false;
            if (mbclient.PortConnected)
            {
                if (dgvMobusTalk.Rows.Count > 0)
                {
                    DialogResult dlgRes = MessageBox.Show("There are commands in the Command Table" + Environment.NewLine +
                                                                    "Would like to save the Table before the disconnect",
                                                                     "Disconnect Device",
                                                                     MessageBoxButtons.YesNo,
                                                                     MessageBoxIcon.Question);
                    if (dlgRes == DialogResult.Yes)
                    {
                        // If the table could not be saved, the method returns before anything is
                        // cleared, so the device stays connected with its table intact.
                        if (!SaveCommandTable()) return;
                    }
                }
                dgvMobusTalk.Rows.Clear();
                mbclient.Disconnect();
                btnConnect.Text = "Connect";
                txtConnectionResult.Text = "No port connection";
                tmrConnectionSpinner.Enabled = false;
                tabControl1.TabPages[3].Text = COL_MODBUS;
                lstPNUsToChoose.Enabled = false;
                dgvMobusTalk.Enabled = false;
                btnAddPNUToTalkList.Enabled = false;
                tabModbusComms.Enabled = true;
                nudSlaveAddress.Enabled = true;
                txtListFilter.Enabled = false;                
                lstPNUsToChoose.Items.Clear();
                ModbusConnectDevice = DeviceType.DeviceNone;
                txtListFilter.Text = "";
                btnUploadLog.Visible = false;
                btnModbusTriggerGets.Enabled = false;
                btnModbusTriggerSets.Enabled = false;
            }
            else
            {
                List<byte> tbl = new List<byte>();
                System.Text.ASCIIEncoding ascii = new System.Text.ASCIIEncoding();
                // The connection settings tab stays disabled during the attempt and is re-enabled
                // on every failure path below.
                tabModbusComms.Enabled = false;

                try
                {
                    if (tabModbusComms.SelectedTab.Text == "TCP")
                        mbclient.Connect(txtIPAddress.Text, txtTCPPort.Text);
                    else
                        mbclient.Connect(cmbComPorts.Text, 
                            (int)nudSlaveAddress.Value, 
                            int.Parse(cmbBaud.Text), 
                            ParityParse(cmbParity.Text),
                            int.Parse(cmbDataBits.Text.Substring(0, 1)),
                            StopBitsParse(cmbStopBits.Text),
                            Convert.ToInt16(nudTimeout.Value));

                    mbclient.DebuggerEnabled = chkModbusSifferOn.Checked;

                    // Identifies the device in three steps. First it reads the device-id register.
                    // If that throws or reads DeviceNone, it tries the Agility heading read. If
                    // that also throws, it reads the 32-bit firmware version and accepts major
                    // version 2 as Synergy.
                    try
                    {
                        // check for the new Device Id register
                        ModbusConnectDevice = (DeviceType)mbclient.GetHoldingRegisterS16(SGY_PNU_DEVICE_ID);
                        if (ModbusConnectDevice == DeviceType.DeviceNone) throw new IOException("Register not supported");
                    }

                    catch
                    {
                        try
                        {
                            // from here assume its and agility and read the 8 registers at 12
                            ModbusConnectDevice = DeviceType.DeviceAgility;
                            // The device type is already set to Agility before this read, so any
                            // read that succeeds counts as Agility whether or not the text
                            // contains "AGY".
                            tbl = mbclient.GetHoldingRegisterByteList(AGY_PNU_HEADING, 4);
                            firmware = ascii.GetString(tbl.ToArray());
                            if (firmware.Contains("AGY"))
                            {
                                ModbusConnectDevice = DeviceType.DeviceAgility;
                            }                                            
                        }
                        catch
                        {
                            // Assume all are of the same Fixed ORg - actual varibale holds the ORG Prefix to Major Number
                            // 2 = SR55 in OEM 7 for version 2.2.x
                            int ver200 = mbclient.GetHoldingRegisterS32(SGY_PNU_FIRMWARE200VER);
                            // remove the Minor, patch and build revision to check for firmware version
                            int firmwareMajorVersion = ver200 / 1000000;
                            if (firmwareMajorVersion == 2)
                                ModbusConnectDevice = DeviceType.DeviceSynergy;
                            else
                                ModbusConnectDevice = DeviceType.DeviceNone;
                        }
                    }
                    // The outer catch handles any exception from here, including the one thrown
                    // for the Plus model: it disconnects and reports the message.
                    switch (ModbusConnectDevice)
                    {
                        case DeviceType.DeviceAgility:
                            // grab the serial number and show it. Agility has a different location for it
                            tbl = mbclient.GetHoldingRegisterByteList(AGY_PNU_SERIAL, 8);
                            connected_serial = ascii.GetString(tbl.ToArray());
                            // Now rtemove the first character as its not serial number as well
                            connected_serial = connected_serial.Substring(1);
                            ShowConnected(DeviceType.DeviceAgility, connected_serial);
                            btnUploadLog.Visible = true;
                            break;
                        case DeviceType.DeviceSynergyPlus:
                            throw new IOException("Plus Device Identified But not support by StellarLink yet");
                        case DeviceType.DeviceSynergy:
                            // grab the serial number and show it
                            tbl = mbclient.GetHoldingRegisterByteList(SGY_PNU_SERIAL, 16);
                            // remove the 0 bytes
                            tbl.RemoveAll(item => item == 0);
                            // make it a string
                            connected_serial = ascii.GetString(tbl.ToArray());
                            ShowConnected(DeviceType.DeviceSynergy, connected_serial);
                            break;
                        case DeviceType.DeviceNone:
                        default:
                            mbclient.Disconnect();
                            MessageBox.Show("No Device Detected on " + cmbComPorts.Text + " with address " + nudSlaveAddress.Value.ToString(), "Connection Fail", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            ModbusConnectDevice = DeviceType.DeviceNone;
                            txtConnectionResult.Text = "No Device";
                            tabModbusComms.Enabled = true;
                            break;
                    }                    

                    // The timeout is applied again after detection; this line is not reached if an
                    // exception was thrown above.
                    mbclient.TimeOutms = Convert.ToInt16(nudTimeout.Value);
                }
                catch (Exception ex)
                {                    
                    mbclient.Disconnect();
                    MessageBox.Show(ex.Message, "Device Connection Failed");
                    txtConnectionResult.Text = "Failed Connection";
                    tabModbusComms.Enabled = true;
                }
            }

            // After a disconnect or a failed detection the type is DeviceNone, so the command
            // table menus are hidden. The Save menu also stays visible while parameters are
            // loaded.
            bool b = ModbusConnectDevice != DeviceType.DeviceNone;
            commandTableToolStripMenuItem.Visible = b;
            commandTableToolStripMenuItem1.Visible = b;
            smiRecentCommandTables.Visible = b;
            bool paramsLoaded = (dgvParams.RowCount > 0);
            saveToolStripMenuItem.Visible = (paramsLoaded || b);
        }

        /// <summary>
        /// Stores the value under regKey, using the given name.
        /// </summary>
        public void PutRegistry(string Name, object Value)
        {
            Microsoft.Win32.Registry.SetValue(regKey, Name, Value);
        }
        /// <summary>
        /// Registry.GetValue returns null when the key itself does not exist (and Default when only
        /// the name is missing), so both cases fall back to Default.
        /// </summary>
        public object GetRegistry(string Name, object Default)
        {
            object Value = Microsoft.Win32.Registry.GetValue(regKey, Name, Default);
            if (Value == null) Value = Default;
            return Value;
        }

        private void btnRefreshPorts_Click(object sender, EventArgs e)
        {
            RefreshCommPortList();
        }

        private void lblComPort_DoubleClick(object sender, EventArgs e)
        {
            // A double-click toggles between listing every COM port and the filtered list, then
            // refreshes the combo and its tooltip to match.
            mbclient.ListAllPorts = !mbclient.ListAllPorts;
            RefreshCommPortList();
            if (mbclient.ListAllPorts)
                tt.SetToolTip(cmbComPorts, "List of all available com ports");
            else
                tt.SetToolTip(cmbComPorts, "List of all FTDI RS435 Modbus cables connected to PC");
        }

        private void cmbCom_TextChanged(object sender, EventArgs e)
        {
            Control ctl = sender as Control;
            // The control's Name is used as the registry value name, so renaming a control changes
            // where its setting is stored.
            PutRegistry(ctl.Name, ctl.Text);
        }

        private void nudTimeout_ValueChanged(object sender, EventArgs e)
        {
            // The value is stored as a decimal under the control's Name.
            NumericUpDown nud = sender as NumericUpDown;
            PutRegistry(nud.Name, nud.Value);
        }

        private void btnClearModbusMonitorText_Click(object sender, EventArgs e)
        {
            rtbMobus.Clear();
        }

        private void chkModbusSifferOn_CheckedChanged(object sender, EventArgs e)
        {
            if (mbclient.PortConnected)
            {
                // The change is passed to the live client only while a port is open; otherwise it
                // is picked up on the next connect.
                mbclient.DebuggerEnabled = chkModbusSifferOn.Checked;
            }

            CheckBox chk = sender as CheckBox;
            PutRegistry(chk.Name, chk.Checked);
        }

        /// <summary>
        /// Alternating the group caption on each tick makes the connected label blink while the
        /// timer runs, which it does only while connected.
        /// </summary>
        private void tmrConnectionSpinner_Tick(object sender, EventArgs e)
        {
            if (grpModbusDevice.Text == "Device - Connected")
                grpModbusDevice.Text = "Device";
            else
                grpModbusDevice.Text = "Device - Connected";
        }

        /// <summary>
        /// Returns true for PNU entries that must not appear in the chooser for device type dt.
        /// Agility excludes six fixed values and both Synergy types exclude two; an unrecognised
        /// device type excludes every entry.
        /// </summary>
        private bool ExcludePNU(DeviceType dt, KeyValuePair<string, uint> pl)
        {
            bool ret = false;
            switch (dt)
            {
                case DeviceType.DeviceAgility:
                    switch (pl.Value)
                    {
                    case 0x21:          // 33
                    case 0x5a:          // 90
                    case 0x5b:          // 91
                    case 0x99:          // 153
                    case 0xf6:          // 246
                    case 0xff:          // 255
                        ret = true;
                        break;
                    default:
                        ret = false;
                        break;
                }
                break;
                case DeviceType.DeviceSynergy:
                case DeviceType.DeviceSynergyPlus:
                    switch (pl.Value)
                    {
                    case 62272:
                    case 62336:
                        ret = true;
                        break;
                    default:
                        ret = false;
                        break;
                }
                break;
                default:
                // Unknown device types, DeviceNone included, hide every PNU.
                ret = true;
                break;
        }
            return ret;
    }
        #endregion
    }
}
