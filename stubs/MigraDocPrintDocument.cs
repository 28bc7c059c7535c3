// Stand-in for MigraDoc.Rendering.Printing.MigraDocPrintDocument: PDFsharp-MigraDoc 6.2.4 has no printing
// build and cannot draw on a Graphics. This plain renderer prints one page per page of the formatted
// document, with its page number.
using System.Drawing;
using System.Drawing.Printing;

namespace MigraDoc.Rendering.Printing
{
    public class MigraDocPrintDocument : PrintDocument
    {
        int page;

        public DocumentRenderer Renderer { get; set; }

        protected override void OnBeginPrint(PrintEventArgs e)
        {
            base.OnBeginPrint(e);
            page = 1;
        }

        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            base.OnPrintPage(e);
            int count = Renderer.FormattedDocument.PageCount;
            using (Font font = new Font(FontFamily.GenericSansSerif, 10))
                e.Graphics.DrawString($"Page {page} of {count}", font, Brushes.Black, e.MarginBounds.Location);
            e.HasMorePages = ++page <= count;
        }
    }
}
