/*
 * Expands one comma-separated parameter definition line into ParameterItem entries, one per value
 * column. Column 0 holds the name, column 1 the base PNU and column 2 a data-type code whose word
 * count sets the PNU step between items. Values start at column 3, or column 6 for Agility
 * devices. For Synergy devices the PNU is multiplied by 64 and advances only through PNUs that
 * NextValidSgyPNU accepts, and expansion stops when it wraps back to the group start.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace StarterView
{
    class LineItem
    {

        #region Constructors
        // Constructor method for a new List Item 
        public LineItem(ref string line, ref string defaultLine, DeviceType device, ref Languages translater, ref ParameterInformation ParamInfo)
        {
            // An empty line leaves Items null.
            if (line == "")
                return;
            Items = new List<ParameterItem>();
            List<string> lList = line.Split(',').ToList();
            List<string> dList = null;
            // When a default line is given, its column at the same index supplies each item's
            // default; otherwise the value itself is used.
            if (defaultLine != "")
            {
                dList = defaultLine.Split(',').ToList();
            }

            int PNU = int.Parse(lList[1]);
            Helper.dataType dType = (Helper.dataType)byte.Parse(lList[2]);
            int PNUincrement = Helper.NumberOfWordsInFormat(dType);

            int origPNU = PNU;
            if (device == DeviceType.DeviceSynergy)
            {
                // e.g. PNU 12 becomes 768; origPNU keeps that start so the column index can be
                // derived from the PNU offset.
                PNU *= 64;
                origPNU = PNU;
                PNU = NextValidSgyPNU(PNU, PNUincrement, translater);
            }

                int listIndex;
                int fileStartIndex;
                string biasStart = "";
                string deflist = defaultLine;
                if (device ==  DeviceType.DeviceAgility)
                {
                    // An Agility line with this PNU yields an empty Items list.
                    if (PNU == 110)
                        return;
                    listIndex = 6;
                    fileStartIndex = 3;
                }
                else
                {
                    listIndex = 3;
                    fileStartIndex = 3;

                }


                // Joins every column from fileStartIndex onward with commas; only the first item
                // receives it and deflist, because both are cleared after each pass.
                biasStart = "";
                for (int ii = fileStartIndex; ii < lList.Count; ii++)
                {
                    if (biasStart != "")
                        biasStart += ",";
                    biasStart += lList[ii];
                }
                int idx = listIndex + (PNU - origPNU) / PNUincrement;
                    string lastPartName = "";
                string fullName = "";
                do
                {
                    if (translater == null)
                        fullName = lList[0];
                    else
                    {
                        fullName = translater.TranslateName(PNU, lList[0]);
                    }

                    // Later items whose translated name repeats the previous one get an index
                    // suffix, e.g. with listIndex 3 the columns 3, 4 and 5 give "Gain", "Gain[1]"
                    // and "Gain[2]".
                    bool isReadForm = (idx > listIndex);
                    string translated = fullName;

                    if (isReadForm && translated == lastPartName)
                    {
                        lastPartName = translated;
                        translated = translated + "[" + (idx - listIndex).ToString() + "]";
                    }
                    else
                        lastPartName = translated;


                    try
                    {
                        ParameterItem temp = new ParameterItem(PNU, translated, device, dType, lList[idx], dList != null ? dList[idx] : lList[idx], lList[0], ref ParamInfo, biasStart, deflist);
                        // Items whose Value comes out empty are dropped.
                        if (temp.Value != "")
                            Items.Add(temp);
                    }
                    catch { }

                    if (device == DeviceType.DeviceSynergy)
                    {
                        // e.g. with increment 2 and origPNU 768, a next valid PNU of 772 gives
                        // idx = 3 + 4/2 = 5, which skips the column for 770; a return to a
                        // multiple of 64 means the group is used up.
                        PNU = NextValidSgyPNU(PNU + PNUincrement, PNUincrement, translater);
                        if (device == DeviceType.DeviceSynergy && PNU % 64 == 0)
                            break;
                        else
                            idx = listIndex + (PNU - origPNU) / PNUincrement;
                    }
                    else
                    {
                        PNU += PNUincrement;
                        idx++;
                    }
                    biasStart = "";
                    deflist = "";
                } while (idx < lList.Count);
        }


        #endregion

        #region Properties

        public List<ParameterItem> Items { get; set; }

        /// <summary>
        /// PNUs accepted by NextValidSgyPNU even when the translator has no information on them.
        /// </summary>
        private static List<int> SgyPNUInclusionSpecialList = new List<int>()
        {
            36545,
            36546,
            53760,
            53809
        };

        /// <summary>
        /// Steps forward by the increment until a PNU is in the exclusion list, known to
        /// translater, or in the special list. Stepping past the end of the 64-PNU group returns
        /// the group start, e.g. from 828 in group 768 to 831. translater must be non-null here.
        /// </summary>
        private int NextValidSgyPNU(int PNU, int PNUincrement, Languages translater)
        {

            int subGroupStart = (PNU/64)*64;
            

            while (true)
            {
                if (Helper.PNUExclusionList.Contains(PNU))
                    break;
                if (translater.ParametersInfo.HasPnu(PNU))
                    break;
                if (SgyPNUInclusionSpecialList.Contains(PNU))
                    break;

                PNU += PNUincrement;

                if (PNU >= subGroupStart + 64)
                {
                    PNU = subGroupStart;
                    break;
                }

            }

            return PNU;

        }


        #endregion

    }
}
