/*
 * Lets the user copy release ZIP files from the Downloads folder or a chosen folder into a
 * ReleaseZips folder under the current directory, delete them again, and check one as the current
 * release. RefreshLists rebuilds both lists from disk whenever the source folder, the device
 * filter or the folder contents change, and calls GetSourcePath to decide which folder feeds the
 * import list. The import path and the checked ZIP name are loaded from Helper in the constructor
 * and written back to Helper as the user changes them.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;

namespace VelvaVia
{
   public partial class frmZipSelector : Form
   {
      /// <summary>
      /// Set from the Downloads folder or the folder dialog, this path ends in a backslash, because
      /// btnSelect_Click appends file names to it directly.
      /// </summary>
      string SourcePath = "";
      string ResourcePath = "";
      public frmZipSelector(bool exitIfDownloadsEmpty, CompanyType comp)
      {
         InitializeComponent();
         // With the device group hidden, the filter stays on All.
         if (comp == CompanyType.CompanyTypeStellar)
            grpDeviceType.Visible = false;
         // Setting the text raises TextChanged, so the lists may already refresh here if the saved
         // folder exists.
         SourcePath = txtOtherSourcePath.Text = Helper.RegedImportPath;
         lblCurrentFileName.Text = Helper.RegedSelectedZip;
      }

      /// <summary>
      /// must re run when changes are made to the processed lists. 
      /// Can be time consuming 
      /// </summary>
      private void RefreshLists(bool warnWhenEmpty)
      {
         // The trailing backslash matters because file names are appended directly when copying
         // and deleting.
         ResourcePath = Directory.GetCurrentDirectory() + "\\ReleaseZips\\";
         if(!Directory.Exists(ResourcePath))
            Directory.CreateDirectory(ResourcePath);


         // The same pattern filters both lists: for example, Agility narrows them to SWI-AGY*.ZIP.
         string matchType = "SWI*.ZIP";
         if (radDeviceAGY.Checked) matchType = "SWI-AGY*.ZIP";
         if (radDeviceSGY.Checked) matchType = "SWI-SGY*.ZIP";

         string[] fiZips = Directory.GetFiles(ResourcePath, matchType);
         clstZipSelected.Items.Clear();
         string SelectedRelease = Helper.RegedSelectedZip;
         // Because the list was just cleared and items are added in order, i is also the index of
         // the item just added.
         for (int i = 0; i < fiZips.Length; i++)
         {
            clstZipSelected.Items.Add(Path.GetFileName(fiZips[i]));
            if (Path.GetFileName(fiZips[i]) == SelectedRelease)
            {
               clstZipSelected.SetItemChecked(i, true);
            }
         }

         // With the user folder chosen but missing, this can open the folder dialog in the middle
         // of a refresh.
         GetSourcePath(); 
         if (Directory.Exists(SourcePath))
         {
            string[] fiDownloads = Directory.GetFiles(SourcePath, matchType);
            lstImport.Items.Clear();
            for (int i = 0; i < fiDownloads.Length; i++)
            {
               lstImport.Items.Add(Path.GetFileName(fiDownloads[i]));
            }
         }
         else
         {
            // Falling back to Downloads raises CheckedChanged, which refreshes the lists again
            // with warnings on.
            rdbDownload.Checked = true;
         }
         // The warning appears only when both lists are empty and the caller asked for it.
         if ((lstImport.Items.Count == 0 && fiZips.Length == 0) && warnWhenEmpty)
         {
            string message = rdbDownload.Checked ? "Download Folder" : "\n" + SourcePath;
            MessageBox.Show($"There are no files in the Imported list or {message}\nFirmware installs can be obtained from provider web site support pages\nContact customer support", "Important Message");
         }
         // Both action buttons wait for a fresh selection after each rebuild.
         btnRemoveSelected.Enabled = false;
         btnSelect.Enabled = false;
      }

      private void GetSourcePath()
      {

         if (rdbDownload.Checked)
         {
            // The path is built from the user profile plus "Downloads", with a trailing backslash.
            SourcePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Downloads") + "\\";
         }
         else
         {
            SourcePath = txtOtherSourcePath.Text;
            if (SourcePath == "" || !Directory.Exists(SourcePath))
            {
               SelectSourcePath();
            }
         }
      }

      /// <summary>
      /// The dialog opens at the typed folder if it exists. On OK, the path gets a backslash and is
      /// saved to Helper and the text box, which triggers TextChanged. Cancel leaves SourcePath
      /// unchanged.
      /// </summary>
      private void SelectSourcePath()
      {
         FolderBrowserDialog fbd = new FolderBrowserDialog();
         if (Directory.Exists(txtOtherSourcePath.Text))
         {
            fbd.SelectedPath = txtOtherSourcePath.Text;
         }
         if (fbd.ShowDialog() == DialogResult.OK)
         {
            SourcePath = fbd.SelectedPath + "\\";
            Helper.RegedImportPath = txtOtherSourcePath.Text = SourcePath;
         }
      }
      private void btnExit_Click(object sender, EventArgs e)
      {
         Close();
      }

      private void btnRemoveSelected_EnabledChanged(object sender, EventArgs e)
      {
         // The grey bin image shows only while removal is disabled.
         picTrashGrey.Visible = !btnRemoveSelected.Enabled;
      }

      private void lstImport_SelectedIndexChanged(object sender, EventArgs e)
      {
         btnSelect.Enabled = lstImport.SelectedItem != null;
      }

      private void btnSelect_Click(object sender, EventArgs e)
      {
         // Both paths depend on SourcePath and ResourcePath ending in a backslash.
         string from = SourcePath + lstImport.SelectedItem.ToString();
         string to = ResourcePath + lstImport.SelectedItem.ToString();
         if (File.Exists(to))
         {
            MessageBox.Show($"Can not overwrite existing Import\n\r{lstImport.SelectedItem.ToString()}\n\rMust remove old one if existing ZIP is invalid");
            return;
         }
         File.Copy(from, to);
         RefreshLists(false);
         btnSelect.Enabled = false;

      }

      private void btnRemoveSelected_Click(object sender, EventArgs e)
      {
         string rel = clstZipSelected.SelectedItem.ToString();
         // The checked release cannot be deleted until another one is checked.
         if (rel == Helper.RegedSelectedZip)
         {
            MessageBox.Show("Can not remove selected ZIP\r\nBecause it is the currently selected release\r\nYou must select another before you can delete this one\r\nSelect another by double clicking it", "Error");
            return;
         }
         if (MessageBox.Show($"Are you sure you want to remove\n\r{rel}\n\rfrom the release list?", "Warning", MessageBoxButtons.OKCancel) == DialogResult.OK)
         {
            File.Delete(ResourcePath + rel);
            RefreshLists(false);
            btnRemoveSelected.Enabled = false;
         }
      }

      /// <summary>
      /// Every switch raises this event for both radio buttons, but only the newly checked one
      /// refreshes. A width of 384 makes room for the folder row.
      /// </summary>
      private void rdbSource_CheckedChanged(object sender, EventArgs e)
      {
         GetSourcePath();
         if (((RadioButton)sender).Checked)
         {
            RefreshLists(true);
         }
         btnSelectFolder.Enabled = rdbUserFolder.Checked;
         txtOtherSourcePath.Enabled = rdbUserFolder.Checked;
         grpUserFolder.Visible = rdbUserFolder.Checked;
         grpDirectorySource.Width = rdbUserFolder.Checked ? 384 : 150;
      }

      private void btnSelectFolder_Click(object sender, EventArgs e)
      {
         SelectSourcePath();
         RefreshLists(true);
      }

      private void txtOtherSourcePath_TextChanged(object sender, EventArgs e)
      {
         // Typing refreshes the list only once the text names an existing folder.
         if (Directory.Exists(txtOtherSourcePath.Text))
         {
            RefreshLists(false);
         }
      }

      private void bgwExtract_DoWork(object sender, DoWorkEventArgs e)
      {

      }

      private void clstZipSelected_SelectedIndexChanged(object sender, EventArgs e)
      {
         // Only an unchecked entry can be removed.
         btnRemoveSelected.Enabled = clstZipSelected.SelectedIndex >= 0 && !clstZipSelected.GetItemChecked(clstZipSelected.SelectedIndex);
      }

      private void clstZipSelected_ItemCheck(object sender, ItemCheckEventArgs e)
      {
         Application.DoEvents();
         // ItemCheck fires before the change takes effect, so CheckedItems still holds the old
         // choice. The handler is detached while that item is unchecked so the uncheck does not
         // re-enter it.
         if (e.NewValue == CheckState.Checked && clstZipSelected.CheckedItems.Count > 0)
         {
            clstZipSelected.ItemCheck -= new ItemCheckEventHandler(this.clstZipSelected_ItemCheck);

            clstZipSelected.SetItemChecked(clstZipSelected.CheckedIndices[0], false);
            clstZipSelected.ItemCheck += new ItemCheckEventHandler(this.clstZipSelected_ItemCheck);
         }
         if (clstZipSelected.SelectedItem != null)
            lblCurrentFileName.Text = Helper.RegedSelectedZip = e.NewValue == CheckState.Checked ? (string)clstZipSelected.SelectedItem : "";
      }

      private void frmZipSelector_Shown(object sender, EventArgs e)
      {
         // Filling the lists here, rather than in the constructor, lets any warning appear over
         // the visible form.
         RefreshLists(true);
      }

      private void radDeviceAll_CheckedChanged(object sender, EventArgs e)
      {
         // Each of the three device buttons uses this handler, so a change of filter refreshes
         // twice: once for the unchecked button and once for the checked one.
         RefreshLists(true);
      }
   }
}
