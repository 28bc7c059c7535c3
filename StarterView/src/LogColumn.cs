/*
 * Describes one display column of the log grid. It turns a coded property name into a readable
 * header, picks a mask group and header colour from the viewer group, and builds a description
 * that starts with the header text. Every constructor passes its values to baseLogColumn. That
 * method derives HeaderName, asks the ParameterInformation for a matching row to override the
 * description, and fills the remaining fields. Visibility is stored in mVisible, but AlwayHidden
 * overrides it whenever it is read.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace StarterView
{
    public class LogColumn
    {
        /// <summary>
        /// The raw name as given, before baseLogColumn reworks it into HeaderName.
        /// </summary>
        public string PropertyName;
        public string HeaderName;
        /// <summary>
        /// When true, Visible reports false whatever value has been set.
        /// </summary>
        public bool AlwayHidden;
        public string Description;
        public MaskGroup MaskGroup;
        public int ColumnWidth;
        public Color GroupColour;
        /// <summary>
        /// Only the viewerGroup constructor sets this; the other two constructors leave it null.
        /// </summary>
        public string GroupName;
        /// <summary>
        /// Backing value for Visible; it starts as the inverse of AlwayHidden.
        /// </summary>
        private bool mVisible;

        /// <summary>
        /// Maps the viewer group to a mask group, colour and group name, then hands off to
        /// baseLogColumn. Only the Advanced, Settings 2 and Monitor 2 groups use MGAdvanc; every
        /// other group keeps MGStanda.
        /// </summary>
        public LogColumn(string propertyName, bool alwayHidden, string description, viewerGroup ViewerGroup, int colWidth, ref ParameterInformation ParamInfo)
        {
            MaskGroup maskGroup = MaskGroup.MGStanda;
            Color color;

            switch (ViewerGroup)
            {
                case viewerGroup.DisplayGroupSetting: color = ColHeadColours.COL_SETTI; GroupName = "Settings"; break;
                case viewerGroup.DisplayGroupDynamic: color = ColHeadColours.COL_DYNAM; GroupName = "Monitor"; break;
                case viewerGroup.DisplayGroupAdvanced: maskGroup = MaskGroup.MGAdvanc; color = ColHeadColours.COL_ADVAN; GroupName = "Advanced"; break;
                case viewerGroup.DisplayGroupSetting2: maskGroup = MaskGroup.MGAdvanc; color = ColHeadColours.COL_SETTI2; GroupName = "Settings 2"; break;
                case viewerGroup.DisplayGroupDynamic2: maskGroup = MaskGroup.MGAdvanc; color = ColHeadColours.COL_DYNAM2; GroupName = "Monitor 2"; break;
                case viewerGroup.DisplayGroupIdent: color = ColHeadColours.COL_EVENT; GroupName = "Identity"; break;
                case viewerGroup.DisplayGroupNeutral: color = ColHeadColours.COL__NONE; GroupName = "Bland"; break;
                // DisplayGroupHidden and any unlisted value fall through to here, so color is
                // always assigned before use.
                case viewerGroup.DisplayGroupHidden: default: color = ColHeadColours.COL__NONE; GroupName = "Hidden"; break;
            }

            baseLogColumn(propertyName, alwayHidden, description, maskGroup, colWidth, color, ref ParamInfo);
        }

        public LogColumn(string propertyName, bool alwayHidden, string description, MaskGroup maskGroup, int colWidth, Color groupColour, ref ParameterInformation ParamInfo)
        { baseLogColumn(propertyName, alwayHidden, description, maskGroup, colWidth, groupColour, ref ParamInfo); }

        /// <summary>
        /// Shorthand for a visible advanced column with an empty description, MGAdvanc, width 10
        /// and the advanced grey.
        /// </summary>
        public LogColumn(string propertyName, ref ParameterInformation ParamInfo)
        {
            baseLogColumn(propertyName, false, "", MaskGroup.MGAdvanc, 10, ColHeadColours.COL_ADVAN, ref ParamInfo);
        }

        /// <summary>
        /// Shared initialiser for all constructors; ParamInfo is only read, through LookUpToList.
        /// </summary>
        public void baseLogColumn(string propertyName, bool alwayHidden, string description, MaskGroup maskGroup, int colWidth, Color groupColour, ref ParameterInformation ParamInfo)
        {
            PropertyName = propertyName;
            HeaderName = PropertyName;
            // Triple underscores become a hyphen first. If the double-underscore step ran first,
            // it would consume two of the three and leave a stray space. Example: i___rated__A
            // becomes i-rated__A here.
            if (HeaderName.Contains("___")) HeaderName = HeaderName.Replace("___", "-");
            if (HeaderName.Contains("__"))
            {
                // __d and __p mark degree and percent units, so they survive as symbols inside the
                // parentheses. HeatSink_Temp__dC ends as HeatSink Temp (°C), and Overload__p as
                // Overload (%).
                HeaderName = HeaderName.Replace("__d", "__°");
                HeaderName = HeaderName.Replace("__p", "__%");
                // The unit separator opens a bracket and one closing bracket is appended, so
                // i-rated__A becomes i-rated (A).
                HeaderName = HeaderName.Replace("__", " (") + ")";
            }
            HeaderName = HeaderName.Replace('_', ' ');

            // The lookup uses the finished header text, not PropertyName. A null result keeps the
            // caller's description, and a row set without a Description entry clears it. Otherwise
            // the stored text replaces it, with <lf> markers turned into line breaks.
            Dictionary<string, ParamDetailRow> rowDetails = ParamInfo.LookUpToList(HeaderName);
            if (rowDetails != null)
                if (rowDetails.ContainsKey("Description"))
                    description = rowDetails["Description"].Description.Replace("<lf>", Environment.NewLine);
                else
                    description = "";
    
            AlwayHidden = alwayHidden;
            if (AlwayHidden) mVisible = false; else mVisible = true;
            Description = description;
            MaskGroup = maskGroup;
            ColumnWidth = colWidth;
            // The Raw column is widened tenfold, so its width of 10 becomes 100.
            if (HeaderName == "Raw") ColumnWidth = ColumnWidth * 10;
            GroupColour = groupColour;
            // The description always leads with the header text before any '<'. Example: Time
            // Delta (s) with Time elapse since last entry gives those two on separate lines. With
            // an empty description, only the header remains.
            if (Description == "") Description = HeaderName.Split('<')[0];
            else Description = HeaderName.Split('<')[0] + Environment.NewLine + Description;
        }

        public bool Visible
        {
            // AlwayHidden wins over any value set, so such a column can never be shown through
            // this property.
            get { if (AlwayHidden) return false; else return mVisible; }
            set { mVisible = value; }
        }
    }

    /// <summary>
    /// Header background colours chosen per viewer group in the LogColumn constructor; COL__NONE
    /// serves both the neutral and the hidden group.
    /// </summary>
    static class ColHeadColours
    {
        public readonly static Color COL_EVENT = Color.LightBlue; //event
        public readonly static Color COL_SETTI = Color.LightSalmon; //settings
        public readonly static Color COL_DYNAM = Color.LightGreen; //monitored
        public readonly static Color COL_ADVAN = Color.LightGray;  //advanced
        public readonly static Color COL_SETTI2 = Color.Salmon; //settings
        public readonly static Color COL_DYNAM2 = Color.Green;  //monitored
        public readonly static Color COL__NONE = Color.OldLace;
    }
}
