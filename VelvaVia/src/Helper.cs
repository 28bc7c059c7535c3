/*
 * Persists an import path and a selected zip name as string values under one current-user registry
 * key, and derives the device type from that stored zip name, so setting RegedSelectedZip changes
 * what Device reports.
 */
using Microsoft.Win32;
using System;
using System.Linq;

namespace VelvaVia
{
    public static class Helper
    {
        private const string regKey = @"HKEY_CURRENT_USER\StickBuilder";
        private const string regValuePath = "ImportPath";
        private const string regValueSelected = "SelectedZip";
        private const string regValueLanguage = "SelectedLanguage";
        
        public static string RegedSelectedZip
        {
            get
            {
                // "???" comes back when the value is missing, but Registry.GetValue returns null
                // instead if the key itself does not exist.
                return (string)(Registry.GetValue(regKey, regValueSelected, "???"));
            }
            set { Registry.SetValue(regKey, regValueSelected, value);
            }
        }

        public static string RegedImportPath
        {
            get
            {
                return (string)(Registry.GetValue(regKey, regValuePath, ""));
            }
            set { Registry.SetValue(regKey, regValuePath, value);
            }
        }

        public static DeviceType Device
        {
            get
            {
                string s = (string)(Registry.GetValue(regKey, regValueSelected, ""));
                // A name such as "pack-AGY-2.zip" yields DevAgility, while null, empty or any
                // other name falls back to DevSynergy.
                if (s != null && s.Contains("-AGY-"))
                    return DeviceType.DevAgility;
                return DeviceType.DevSynergy;
            }
        }
    } // end of class

    public enum CompanyType
    {
        CompanyTypeSoltenex,
        CompanyTypeStellar,
        CompanyTypeGaldadex
    }
    
    public enum DeviceType
    {
        DevSynergy,
        DevAgility
    }
}
