/*
 * Builds event-viewer column headings and per-event-type descriptors from versioned decode files.
 * ConstructHeadings scans log lines, and each time the version changes it calls
 * LogManualToHeadings with the decode file name, replacing ".txt" with a three-digit version
 * extension. That method reads the Unicode file, skips six header lines, splits each line into
 * "<CMR><split><CMR>" sections parsed by LogEventPartDescriptor, groups them by event type and
 * adds each new PNU name to Headings with a running column index. Headings and HeaderIdx persist
 * across versions, while LogEventDescriptions is replaced on each load.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace StarterView
{
    /// <summary>
    /// One section of an event decode line, with fields separated by "&lt;CMR&gt;": type, event
    /// name, PNU, name, unit, multiplier, divider, offset and viewer group.
    /// </summary>
    public class LogEventPartDescriptor
    {
        public LogEventPartDescriptor(string Data, ParameterInformation ParamInfo)
        {
            string[] BrokenDown = Data.Split(new string[] { "<CMR>" }, StringSplitOptions.None);
            EventType = (eventType)ushort.Parse(BrokenDown[0]);
            EventName = BrokenDown[1];
            PNU = ushort.Parse(BrokenDown[2]);
            Unit = BrokenDown[4];
            // PNUName is the heading key, e.g. name "Voltage", unit "V" and PNU "100" give
            // "Voltage(V)<100>", and with no unit "Voltage<100>".
            if (Unit == "")
                PNUName = BrokenDown[3] + "<" + BrokenDown[2] + ">";
            else
                PNUName = BrokenDown[3] + "(" + Unit + ")<" + BrokenDown[2] + ">";
            Multiplier = Int16.Parse(BrokenDown[5]);
            Divider = Int16.Parse(BrokenDown[6]);
            Offset = Int16.Parse(BrokenDown[7]);
            ViewGroup = (viewerGroup)Int16.Parse(BrokenDown[8]);
            EnumList = new Dictionary<string, string>();

            //Get additional enumeration elements
            Dictionary<string, List<string>> pnuMatrix = ParamInfo.pnuMatrix;
            // When the parameter matrix has this PNU, column 8 of its row holds "<cmr>"-separated
            // "key=label" pairs; a pair without '=' or a repeated key throws.
            if (pnuMatrix != null)
                if (pnuMatrix.ContainsKey(BrokenDown[2]))
                {
                    List<string> lst = pnuMatrix[BrokenDown[2]];
                    if (lst[8] != "")
                    {
                        List<string> pnuNotes = lst[8].Split(new string[] { "<cmr>" }, StringSplitOptions.None).ToList();
                        foreach (string ss in pnuNotes)
                        {
                            string[] vals = ss.Split(new char[] { '=' });
                            EnumList.Add(vals[0].Trim(), vals[1].Trim());
                        }
                    }
            }
        }

        public eventType EventType { get; protected set; }
        public string EventName { get; protected set; }
        public ushort PNU { get; protected set; }
        public string PNUName { get; protected set; }
        public string Unit { get; protected set; }
        public Int16 Multiplier { get; protected set; }
        public Int16 Divider { get; protected set; }
        public Int16 Offset { get; protected set; }
        public viewerGroup ViewGroup { get; protected set; }

        public Dictionary<string, string> EnumList { get; protected set; }

    }

    public static class LogHelper
    {
        /// <summary>
        /// Maps a column name to its viewer group and column index.
        /// </summary>
        public static Dictionary<string, Tuple<viewerGroup, int>> Headings = null;
        public static Dictionary<string, Tuple<viewerGroup, int>> GroupSortedHeadings = null;
        /// <summary>
        /// Descriptors grouped by event type; replaced on every successful decode-file load.
        /// </summary>
        public static Dictionary<eventType, List< LogEventPartDescriptor>> LogEventDescriptions = null;

        /// <summary>
        /// Next free column index; reset only when Headings is initialised.
        /// </summary>
        static int HeaderIdx;

        public static void ConstructHeadings(string[] lines, string decode_file_name, ParameterInformation ParamInfo)
        {
            string val = "01";
            int version = 0;
            bool firstRead = true;
            foreach (string line in lines)
            {
                string[] words = line.Split(',');
                // Only lines with 19 fields and "1" in the third field are examined; a version
                // different from the last one loaded triggers a decode-file load, and only the
                // first load initialises Headings.
                if (words.Length == 19)
                {
                    if (words[2] == "1")
                    {
                        if (words[3].Contains("-"))
                        {
                            val = words[3].Split(new char[] { '-' })[1];
                        }
                        else val = "01";
                        if (int.Parse(val) != version)
                        {
                            version = int.Parse(val);
                            LogManualToHeadings(firstRead, version, decode_file_name, ParamInfo);
                            firstRead = false;
                        }
                    }
                }

            }
        }

        /// <summary>
        /// e.g. version 2 and "events.txt" read "events.002". If the read fails, a message is shown
        /// and false is returned before any state changes.
        /// </summary>
        static bool LogManualToHeadings(bool Initilise, int logVersion, string decodeFile,ParameterInformation ParamInfo)
        {
            string fileVer = "." + logVersion.ToString("000");
            decodeFile = decodeFile.Replace(".txt", fileVer);
            string ManualContents = "";
            string[] lines;
            List<string> linesList;


            try
            {
                ManualContents = File.ReadAllText(decodeFile, Encoding.Unicode);
            }
            catch 
            {
            MessageBox.Show("Cannot find decode file for version " + logVersion.ToString() + " of the logger" + Environment.NewLine +
                "Missing - " + decodeFile + Environment.NewLine +
                "All events created by this version will not be shown correctly" + Environment.NewLine +
                "Upgrade to the latest version of this software", "Log Versioning Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            //0 - remove headerlines
            lines = ManualContents.Split(new string[] { "\r\n", "\r", "\n" }, StringSplitOptions.RemoveEmptyEntries);
            linesList = new List<string>(lines);

            LogEventDescriptions = new Dictionary<eventType, List<LogEventPartDescriptor>>();

            // The first load creates the fixed identifying columns 0 to 6; later loads remove
            // "Raw" so it can be added again as the last column.
            if (Initilise)
            {
                Headings = new Dictionary<string, Tuple<viewerGroup, int>>();
                HeaderIdx = 0;
                Headings.Add("Event Entry", new Tuple<viewerGroup, int>(viewerGroup.DisplayGroupIdent, HeaderIdx++));
                Headings.Add("Event Type", new Tuple<viewerGroup, int>(viewerGroup.DisplayGroupIdent, HeaderIdx++));
                Headings.Add("Date Stamp", new Tuple<viewerGroup, int>(viewerGroup.DisplayGroupIdent, HeaderIdx++));
                Headings.Add("Time Stamp", new Tuple<viewerGroup, int>(viewerGroup.DisplayGroupIdent, HeaderIdx++));
                Headings.Add("Time Delta (s)", new Tuple<viewerGroup, int>(viewerGroup.DisplayGroupIdent, HeaderIdx++));
                Headings.Add("RawTicks", new Tuple<viewerGroup, int>(viewerGroup.DisplayGroupHidden, HeaderIdx++));
                Headings.Add("Log Version", new Tuple<viewerGroup, int>(viewerGroup.DisplayGroupAdvanced, HeaderIdx++));
            }
            else
                Headings.Remove("Raw");

            // The first six lines are headers; a file with fewer lines makes RemoveRange throw.
            linesList.RemoveRange(0, 6);

            string[] headersplit = null;
            List<string> splitedsections = null;
            LogEventPartDescriptor eventParts = null;
            // The first pass only collects the event types as keys with empty lists.
            foreach (string line in linesList)
            {
                //1 split events
                headersplit = line.Split(new string[] { "<CMR><split><CMR>" }, StringSplitOptions.RemoveEmptyEntries);
                splitedsections = new List<string>(headersplit);
                foreach (string secData in splitedsections)
                {
                    //2 split conditon
                    eventParts = new LogEventPartDescriptor(secData,ParamInfo);
                    //3 Add to Lookup
                    if (!LogEventDescriptions.ContainsKey(eventParts.EventType))
                        LogEventDescriptions.Add(eventParts.EventType, new List<LogEventPartDescriptor>());

                }
            }
            //4 split individual data
            foreach (KeyValuePair<eventType, List<LogEventPartDescriptor>> subLst in LogEventDescriptions)
            {
                // For each type, every line is parsed again and matching sections are added, so
                // each section is parsed once per type. A name already in Headings keeps its
                // earlier column index.
                foreach (string line in linesList)
                {
                    headersplit = line.Split(new string[] { "<CMR><split><CMR>" }, StringSplitOptions.RemoveEmptyEntries);
                    splitedsections = new List<string>(headersplit);
                    foreach (string secData in splitedsections)
                    {
                        //2 split conditon
                        eventParts = new LogEventPartDescriptor(secData, ParamInfo);

                        //3 Add to Lookup
                        if (eventParts.EventType == subLst.Key)
                        {
                            subLst.Value.Add(eventParts);
                            string Name = eventParts.PNUName  ;

                            if(!Headings.ContainsKey(Name))
                            Headings.Add(Name, new Tuple<viewerGroup, int>(eventParts.ViewGroup, HeaderIdx++));
                        }

                    }
                }
            }
            // "Raw" always takes the last column index.
            Headings.Add("Raw", new Tuple<viewerGroup, int>(viewerGroup.DisplayGroupAdvanced, HeaderIdx++));

            return true;
        }
    }
}
