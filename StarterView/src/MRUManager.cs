/*
 * Keeps a newest-first list of file paths in the current user's registry and shows it as the
 * drop-down items of one menu item. Every change reads the stored list through Files, edits it,
 * writes it back and then rebuilds the menu with ShowFiles, so the menu is always regenerated from
 * the registry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;

namespace StarterView
{
    /// <summary>
    /// Recent files under a menu item, newest first and without repeats, kept in the registry
    /// under HKEY_CURRENT_USER\Software\(name) so that they survive a restart.
    /// </summary>
    public class MRUManager
    {
        private const int MAX_FILES = 10;
        private const string regValueFiles = "RecentFiles";

        private readonly ToolStripMenuItem parent;
        private readonly string regKey;
        private readonly EventHandler onClick;
        private readonly EventHandler onClear;

        public MRUManager(ToolStripMenuItem parent, string name, EventHandler onClick, EventHandler onClear)
        {
            this.parent = parent;
            // Registry.GetValue and SetValue take the full key path, root hive name included.
            this.regKey = @"HKEY_CURRENT_USER\Software\" + name;
            this.onClick = onClick;
            this.onClear = onClear;
            // Fills the menu at once from whatever an earlier run stored.
            ShowFiles();
        }

        private List<string> Files
        {
            // A missing key or value reads as an empty list; a string array is written as a
            // multi-string value.
            get { return ((string[])Registry.GetValue(regKey, regValueFiles, null) ?? new string[0]).ToList(); }
            set { Registry.SetValue(regKey, regValueFiles, value.ToArray()); }
        }

        public void AddRecentFile(string fileName)
        {
            AddRecentFiles(new string[] { fileName });
        }

        public void AddRecentFiles(string[] fileNames)
        {
            // Each name is removed and then put at the front, so the last name given ends up
            // first: [a, b] plus [b, c] gives [c, b, a]. Removal needs exact, case-sensitive text.
            List<string> files = Files;
            foreach (string fileName in fileNames)
            {
                files.Remove(fileName);
                files.Insert(0, fileName);
            }
            Files = files.Take(MAX_FILES).ToList();
            ShowFiles();
        }

        private void ShowFiles()
        {
            List<string> files = Files;
            parent.DropDownItems.Clear();
            foreach (string fileName in files)
                parent.DropDownItems.Add(fileName, null, onClick);
            if (files.Count > 0)
            {
                parent.DropDownItems.Add(new ToolStripSeparator());
                // Clear writes an empty list and rebuilds the menu, which then disables the
                // parent, before passing its own click on to onClear.
                parent.DropDownItems.Add("Clear", null, (sender, e) =>
                {
                    Files = new List<string>();
                    ShowFiles();
                    onClear?.Invoke(sender, e);
                });
            }
            parent.Enabled = files.Count > 0;
        }
    }
}
