/*
 * Shows a report as two read-only rich text boxes, with labels on the left and values on the
 * right, and scrolls them together. Each Add method except AddText appends the same number of
 * lines to both boxes so rows stay aligned, and each box forwards its vertical-scroll messages to
 * the other.
 */
namespace StarterView
{
    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;

    public partial class frmAnalysisViewer : Form
    {
        public frmAnalysisViewer()
        {
            InitializeComponent();
        }

        public void AddText(string text)
        {
            // Writes to the label box only, so any newline in text shifts the labels against the
            // values.
            rtbReportHead.AppendText(text);
        }

        public void AddLine(string Description, string Value)
        {
            // Setting SelectionFont before appending makes the new text take that style.
            rtbReportHead.SelectionFont = new Font(rtbReportHead.Font, FontStyle.Regular);
            rtbReportHead.AppendText(Description + "\n");
            rtbReportData.AppendText(Value + "\n");
        }

        public void AddLine(string Heading)
        {
            rtbReportHead.SelectionFont = new Font(rtbReportHead.Font, FontStyle.Bold);
            rtbReportHead.AppendText(Heading + "\n");
            rtbReportData.AppendText("\n");
        }

        public void AddLineUnd(string Heading)
        {
            rtbReportHead.SelectionFont = new Font(rtbReportHead.Font, FontStyle.Underline);
            rtbReportHead.AppendText(Heading + "\n");
            rtbReportData.AppendText("\n");
        }

        public void AddBlank()
        {
            rtbReportHead.AppendText("\n");
            rtbReportData.AppendText("\n");
        }

        private void rtbReportHead_vScroll(Message msg)
        {
            msg.HWnd = rtbReportData.Handle;
            // PubWndProc calls the base handler directly and skips the override, so the forwarded
            // message does not raise vScroll again and bounce back.
            rtbReportData.PubWndProc(ref msg);
        }

        private void rtbReportData_vScroll(Message msg)
        {
            msg.HWnd = rtbReportHead.Handle;
            rtbReportHead.PubWndProc(ref msg);
        }

    }

    public class SynchronizedScrollRichTextBox : RichTextBox
    {
        public delegate void vScrollEventHandler(Message message);
        public event vScrollEventHandler vScroll;

        /// <summary>
        /// Win32 WM_VSCROLL message number.
        /// </summary>
        public const int WM_VSCROLL = 277;

        protected override void WndProc(ref Message msg)
        {
            if (msg.Msg == WM_VSCROLL)
            {
                if (vScroll != null)
                {
                    vScroll(msg);
                }
            }

            // The message is still handled after the event is raised, so this box scrolls as well.
            base.WndProc(ref msg);
        }
        public void PubWndProc(ref Message msg)
        {
            base.WndProc(ref msg);
        }
    }
}
