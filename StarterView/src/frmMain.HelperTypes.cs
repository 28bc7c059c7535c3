/*
 * Holds helper types for the main window. The FAT enums and the FATState struct only name command,
 * status, error and flag values. BrideVel paints its own bar with a centred heading
 * and a whole-number percentage. GraphPoint keeps a time and its numeric form together, and
 * SemiNumericComparer orders numeric text by value and other text alphabetically. MailUtility
 * writes a MailMessage to a file as an editable draft, with the draft header written before the
 * message. The only shared state is the static CurrentProgressBar slot.
 */
using System;
using System.IO;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.Text;
using System.Collections.Generic;
using ZedGraph;
using Microsoft.CSharp;
using System.CodeDom.Compiler;
using System.Linq.Expressions;
using System.IO.Ports;
using System.IO.Compression;
using System.Xml.Serialization;
using System.Net.Mail;
using System.Reflection;

namespace StarterView
{
    public partial class frmMain : Form
    {


        /// <summary>
        /// Static, so one bar is shared by every frmMain instance; it starts null and must be
        /// checked before use.
        /// </summary>
        static BrideVel CurrentProgressBar = null;
        #region modbus over usb datalogger commands
        // FatFS Commands
        enum FatFSCommands : int
        {
            /// <summary>
            /// Codes run from 0x00 to 0x0B with explicit values, so reordering the members never
            /// changes a code.
            /// </summary>
            IPC_FATFS_COMMAND_NONE = 0x00,
            IPC_FATFS_COMMAND_MOUNT = 0x01,
            IPC_FATFS_COMMAND_CHDRIVE = 0x02,
            IPC_FATFS_COMMAND_CHDIR = 0x03,
            IPC_FATFS_COMMAND_OPEN = 0x04,
            IPC_FATFS_COMMAND_FSIZE = 0x05,
            IPC_FATFS_COMMAND_LSEEK = 0x06,
            IPC_FATFS_COMMAND_READ = 0x07,
            IPC_FATFS_COMMAND_WRITE = 0x08,
            IPC_FATFS_COMMAND_CLOSE = 0x09,
            IPC_FATFS_COMMAND_OPENDIR = 0x0A,
            IPC_FATFS_COMMAND_READDIR = 0x0B
        }

        /// <summary>
        /// The three values are spaced 0x40 apart: COMMAND + 0x40 = STATUS, and STATUS + 0x40 =
        /// DATA_FRAME.
        /// </summary>
        private enum FatPNU : int
        {
            COMMAND = 0x5C80,
            STATUS = 0x5CC0,
            DATA_FRAME = 0x5D00,
        }


        /// <summary>
        /// Bit flags that are OR-ed into one mode byte. FA_OPEN_EXISTING is zero and adds nothing,
        /// so FA_READ | FA_OPEN_EXISTING is 0x01 and FA_WRITE | FA_CREATE_ALWAYS is 0x0A.
        /// </summary>
        enum FatFSOpenFlags : int
        {
            FA_READ = ((byte)(0x01)),
            FA_OPEN_EXISTING = ((byte)(0x00)),
            FA_ERROR = ((byte)(0x80)),
            FA_WRITE = ((byte)(0x02)),
            FA_CREATE_NEW = ((byte)(0x04)),
            FA_CREATE_ALWAYS = ((byte)(0x08)),
            FA_OPEN_ALWAYS = ((byte)(0x10)),
            FA_WRITTEN = ((byte)(0x20)),
            FA_DIRTY = ((byte)(0x40))
        }


        /// <summary>
        /// Values are implicit and count up from 0 in declaration order, so inserting or moving a
        /// member shifts every code after it.
        /// </summary>
        enum FatFSSErrors : int
        {
            FR_OK,				//   0 Succeeded
            FR_DISK_ERR,        //   1 A hard error occurred in the low level disk I/O layer
            FR_INT_ERR,         //   2 Assertion failed
            FR_NOT_READY,       //   3 The physical drive cannot work
            FR_NO_FILE,         //   4 Could not find the file
            FR_NO_PATH,         //   5 Could not find the path
            FR_INVALID_NAME,    //   6 The path name format is invalid
            FR_DENIED,          //   7 Acces denied due to prohibited access or directory full
            FR_EXIST,			//   8 Acces denied due to prohibited access
            FR_INVALID_OBJECT,  //   9 The file/directory object is invalid
            FR_WRITE_PROTECTED, //  10 The physical drive is write protected
            FR_INVALID_DRIVE,   //  11 The logical drive number is invalid
            FR_NOT_ENABLED,     //  12 The volume has no work area
            FR_NO_FILESYSTEM,   //  13 There is no valid FAT volume
            FR_MKFS_ABORTED,    //  14 The f_mkfs() aborted due to any parameter error
            FR_TIMEOUT,         //  15 Could not get a grant to access the volume within defined period
            FR_LOCKED,          //  16 The operation is rejected for according to the file sharing policy
            FR_NOT_ENOUGH_CORE, //  17 LFN working buffer could not be allocated
            FR_TOO_MANY_OPEN_FILES,//18 Number of open files > _FS_LOCK
            FR_INVALID_PARAMETER   //19
        };


        enum FatFSStatus : int
        {
            IPC_FATFS_STATUS_OK = 0x00,
            IPC_FATFS_STATUS_BUSY = 0x01,
            IPC_FATFS_STATUS_ERROR = 0x02,
            IPC_FATFS_STATUS_CHUNKING = 0x03
        }

        /// <summary>
        /// PDFDocRender is 0, so it is the value of a RenderType left at its default.
        /// </summary>
        enum RenderType : int
        {
            PDFDocRender = 0,
            PDFPrintRender = 1,
            PDFPreviewRender = 2
        }

        /// <summary>
        /// SD is 0, so an SGYDrive left at its default selects SD.
        /// </summary>
        private enum SGYDrive : int
        {
            SD = 0,
            USB = 1
        }

        /// <summary>
        /// Left at its default, status is IPC_FATFS_STATUS_OK and errorCode is FR_OK, because both
        /// are 0; val is a signed 16-bit field and lval an unsigned 32-bit one.
        /// </summary>
        private struct FATState
        {
            public FatFSStatus status;
            public FatFSSErrors errorCode;
            public Int16 val;
            public uint lval;
        }
        #endregion




    }
    public class BrideVel : ProgressBar
    {
        public BrideVel()
        {
            // UserPaint sends painting to OnPaint instead of the native control.
            // AllPaintingInWmPaint with OptimizedDoubleBuffer draws off-screen to avoid flicker,
            // and ResizeRedraw repaints the whole bar when it is resized.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            // Starts empty, so Heading never reads back as null.
            Heading = "";
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // The percentage is cut to a whole number before use: Value 37 in a range of 0 to 120
            // gives 30.83, kept as 30, so the fill and the label both show 30.
            float full_circle = (int)(((double)(this.Value - this.Minimum) / (double)(this.Maximum - this.Minimum) * 100));
            // The empty trough is painted across the whole control first, so the chunks drawn
            // next sit on top of it.
            ProgressBarRenderer.DrawHorizontalBar(e.Graphics, new Rectangle(0, 0, this.ClientRectangle.Width, this.ClientRectangle.Height));
            // The fill width is the control's width scaled by the percentage: 30% of a 200-pixel
            // bar gives 60 pixels.
            ProgressBarRenderer.DrawHorizontalChunks(e.Graphics, new Rectangle(0, 0, Convert.ToInt32((this.ClientRectangle.Width * (full_circle / 100f))), this.ClientRectangle.Height));
           
            using (SolidBrush sb = new SolidBrush(Color.Black))
            using (Font font = new Font(this.Font.FontFamily, 8, FontStyle.Regular))
            using (StringFormat format = new StringFormat { LineAlignment = StringAlignment.Center, Trimming = StringTrimming.EllipsisWord, Alignment = StringAlignment.Center })
            {
                // The label is centred both ways over the client rectangle and is cut at a word
                // with an ellipsis if it does not fit.
                e.Graphics.DrawString(Heading + " " + full_circle.ToString() + "%", font, sb, (RectangleF)(this.ClientRectangle), format);
            }
        }

        public string Heading { get; set; }
    }

    public class GraphPoint
    {
        /// <summary>
        /// dtX and X hold the same instant in two forms; the constructors set both, but the setters
        /// do not keep them in step afterwards.
        /// </summary>
        public DateTime dtX {get; set;}
        public double X { get; set;}
        public double Y { get; set;}

        public GraphPoint(DateTime x, double y)
        {
            this.dtX = x;
            // ToOADate counts days as a double whose fraction is the time of day, so 06:00 adds
            // 0.25 to the whole-day count.
            this.X = x.ToOADate();
            this.Y = y;
        }
        public GraphPoint(double x, double y)
        {
            this.X = x;
            // FromOADate reverses ToOADate, so a fraction of 0.5 becomes 12:00 on that day.
            this.dtX = DateTime.FromOADate(x);
            this.Y = y;
        }
    }
    public class SemiNumericComparer : IComparer<string>
    {
        public int Compare(string s1, string s2)
        {
            // A null becomes the text "NaN", which decimal.TryParse rejects, so a null compares as
            // text and two nulls are equal.
            if (s1 == null) s1 = "NaN";
            if (s2 == null) s2 = "NaN";
             s1 = s1.Trim();
            s2 = s2.Trim();
            // Trimmed text that matches returns 0 before any parsing, so " 7 " and "7" are equal.
            if (s1 == s2) return 0;
            decimal s1_val, s2_val;
            // Both strings must parse as decimals in the current culture to be compared as
            // numbers. "10" against "9" gives 1, where text order would put "10" first, and "1.0"
            // against "1" gives 0. If either fails, as with "5" against "abc", both are compared
            // as case-insensitive text.
            if (decimal.TryParse(s1, out s1_val) && decimal.TryParse(s2, out s2_val))
            {
                if (s1_val > s2_val) return 1;
                else if (s2_val > s1_val) return -1;
                else return 0;
            }
            else
                return string.Compare(s1, s2, true);
        }
        /// <summary>
        /// Converts the value's ToString with Convert.ToDecimal in the current culture; null and
        /// unparsable text give false. Only FormatException is caught, so a number too large for
        /// decimal throws OverflowException to the caller.
        /// </summary>
        public static bool IsDecimal(object value)
        {
            if (value == null) return false;
            try
            {
                decimal decimalvalue = System.Convert.ToDecimal(value.ToString());
                return true;
            }
            catch (FormatException)
            {
                return false;
            }
        }
    }
    public static class MailUtility
    {
        /// <summary>
        /// Saves a message to a file with a X-Unsent header set to allow
        /// for opening and editing in an email client.
        /// </summary>
        /// <param name="message">Message to save.</param>
        /// <param name="filename">File to write to.</param>
        /// <param name="addUnsentHeader">Adds the X-Unsent: 1 header</param>
        public static void Save(this MailMessage message, string filename, bool addUnsentHeader = true)
        {
            // FileMode.Create replaces any existing file, so the file holds only the optional
            // header and this message.
            using (var stream = File.Open(filename, FileMode.Create))
            {
                if (addUnsentHeader)
                {
                    // The header bytes go to the stream before the mail writer is built, so they
                    // come first in the file, ahead of the message's own headers.
                    var bw = new BinaryWriter(stream);
                    // include an unsent header as we disable message send on default instance
                    bw.Write(System.Text.Encoding.UTF8.GetBytes("X-Unsent: 1" + Environment.NewLine));
                }
                // now get the internal save method
                var assembly = typeof(System.Net.Mail.SmtpClient).Assembly;
                // MailWriter is internal to the assembly that holds SmtpClient, so it is found by
                // name and built through its non-public constructor that takes the target stream.
                var mailWriterType = assembly.GetType("System.Net.Mail.MailWriter");
                if (mailWriterType == null)
                {
                    // Without those internals (Mono), SmtpClient writes the message into a pickup
                    // folder and the draft is copied after the header.
                    string pickup = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
                    Directory.CreateDirectory(pickup);
                    using (var client = new SmtpClient { DeliveryMethod = SmtpDeliveryMethod.SpecifiedPickupDirectory, PickupDirectoryLocation = pickup })
                        client.Send(message);
                    using (var draft = File.OpenRead(Directory.GetFiles(pickup)[0]))
                        draft.CopyTo(stream);
                    Directory.Delete(pickup, true);
                    return;
                }
                var mailWriterContructor = mailWriterType.GetConstructor(BindingFlags.Instance | BindingFlags.NonPublic, null, new Type[] { typeof(System.IO.Stream) }, null);
                var mailWriter = mailWriterContructor.Invoke(new object[] { stream });
                // The non-public MailMessage.Send writes the whole message through that writer;
                // its two flag arguments are both passed as true.
                var sendMethod = typeof(MailMessage).GetMethod("Send", BindingFlags.Instance | BindingFlags.NonPublic);
                sendMethod.Invoke(message, BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { mailWriter, true, true }, null);
                // Close runs inside the using block while the file is still open, so anything the
                // writer finishes with reaches the file before the stream is disposed.
                var closeMethod = mailWriter.GetType().GetMethod("Close", BindingFlags.Instance | BindingFlags.NonPublic);
                closeMethod.Invoke(mailWriter, BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { }, null);
            }
        }
    }
}
