/*
 * Converts Excel workbooks between the .xls and .xlsx formats and drives the main window around
 * that work. FillTree runs on a background worker, and through ReadDirectories it fills the tree
 * view and the shared srcExcelFiles list, marshalling each node onto the UI thread with Invoke.
 * BackG_DoWork then walks srcExcelFiles in list order, mirrors each file's folder path under the
 * destination, and hands each file to ConvertWorkbook, which records any file it cannot convert in
 * failedFiles. Shared flags coordinate the threads: bCancelRead stops the directory scan,
 * bAbortConversion stops the conversion loop, and folderSelected chooses how the tree is filled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using Aspose.Cells;
using Aspose.Cells.Drawing;

namespace DOCXMigrator
{
    public partial class MainWindow : System.Windows.Forms.Form
    {
        /// <summary>
        /// Converts one file to the other Excel format in folderPath, keeping the base name. A .xls
        /// input becomes a .xlsx output and a .xlsx input becomes a .xls output. SaveFormat.Auto
        /// takes the output format from the target extension. Any exception is caught here and the
        /// source path is added to failedFiles, so the caller always sees a normal return.
        /// </summary>
        public void ConvertWorkbook(int num, int iSavingType,string folderPath, string strTreePath, string strCurrentFolder)
        {
            try
            {
                string strFileName = string.Empty;
                // This takes the name after the last separator and cuts it at the last dot, so
                // "C:\Data\Report.v2.xls" gives "Report.v2". If the path has no separator,
                // strFileName stays empty.
                int nIndex = strTreePath.LastIndexOf(Path.DirectorySeparatorChar);
                if (nIndex != -1)
                {
                    strFileName = strTreePath.Substring(nIndex + 1);
                    nIndex = strFileName.LastIndexOf('.');
                    if (nIndex != -1)
                        strFileName = strFileName.Substring(0, nIndex);
                }
                // num is the per-folder count computed by BackG_DoWork. It is reported before the
                // conversion starts.
                ReportProgress(num);
                // ToLower makes the extension test case-insensitive. A ".xlsx" path never ends
                // with ".xls", so the two branches cannot both match. Paths with any other
                // extension are skipped without being added to failedFiles.
                if (strTreePath.ToLower().EndsWith(".xls"))
                {
                    string strPath = folderPath + Path.DirectorySeparatorChar + strFileName + ".xlsx";                   
                    // When chkWatermark is set, the load, watermark and save all happen inside
                    // WaterMarkXls, so the plain load and save below are skipped.
                    if (chkWatermark)
                    {
                        WaterMarkXls(strTreePath, strPath, chkWaterText);
                    }
                    else
                    {
                        Workbook workbook = new Workbook(strTreePath);
                        workbook.Save(strPath, SaveFormat.Auto);
                    }
                }
                else if (strTreePath.ToLower().EndsWith(".xlsx"))
                {
                    string strPath = folderPath + Path.DirectorySeparatorChar + strFileName + ".xls";                    
                    if (chkWatermark)
                    {
                        WaterMarkXls(strTreePath, strPath, chkWaterText);
                    }
                    else
                    {
                        Workbook workbook = new Workbook(strTreePath);
                        workbook.Save(strPath, SaveFormat.Auto);
                    }
                }
            }
            catch (Exception)
            {
                failedFiles.Add(strTreePath);
            }
        }

        /// <summary>
        /// Loads strSource and adds one text-effect shape with strText to every worksheet. It locks
        /// the shape's selection, type, movement, resizing and text, and sets its fill to 0.9
        /// transparency. The whole book is saved to strTarget only once, after all sheets are done,
        /// so a failure partway through writes no file. Exceptions pass up to ConvertWorkbook.
        /// </summary>
        private static void WaterMarkXls(string strSource, string strTarget, string strText)
        {
            Workbook book = new Workbook(strSource);
            for (int i = 0; i < book.Worksheets.Count; i++)
            {
                Worksheet sheet = book.Worksheets[i];
                Shape shape = sheet.Shapes.AddTextEffect(MsoPresetTextEffect.TextEffect1, strText, "Arial", 50, false, true, 18, 8, 1, 1, 130, 800);
                shape.IsLocked = true;
                shape.SetLockedProperty(ShapeLockType.Selection, true);
                shape.SetLockedProperty(ShapeLockType.ShapeType, true);
                shape.SetLockedProperty(ShapeLockType.Move, true);
                shape.SetLockedProperty(ShapeLockType.Resize, true);
                shape.SetLockedProperty(ShapeLockType.Text, true);
                FillFormat fill = shape.Fill;
                fill.Transparency = 0.9;
            }

            book.Save(strTarget, SaveFormat.Auto);
        }

        /// <summary>
        /// Runs the conversion pass over srcExcelFiles, then reports the result and opens the
        /// destination folder. For each file it works out the source root, builds the matching
        /// destination subfolders and calls ConvertWorkbook. A failure on a single file is recorded
        /// in failedFiles and the loop moves on.
        /// </summary>
        private void BackG_DoWork()
        {
            try
            {
                int nLen = strSourceDirectory.Length;
                string strLastFolder = string.Empty;
                int nFolderFileCount = 0;
                int nIndex = 0;

                for (; nIndex < srcExcelFiles.Count; nIndex++)
                {
                    try
                    {
                        // The abort flag is checked only at the start of each file, so a
                        // conversion already running finishes before the loop stops.
                        if (bAbortConversion)
                        {
                            break;
                        }

                        try
                        {
                            // When strSourcePath is empty, the root is worked out again for every
                            // file. The search for a separator starts at index 3, which skips a
                            // drive prefix such as "C:\". For example, "C:\Data\Sub\a.xls" gives
                            // "C:\Data". A path with no later separator falls back to its first
                            // three characters.
                            if (strSourcePath.Length == 0)
                            {
                                int nIndexTmp = srcExcelFiles[nIndex].IndexOf(Path.DirectorySeparatorChar, 3);
                                if (nIndexTmp != -1)
                                {
                                    strSourceDirectory = srcExcelFiles[nIndex].Substring(0, nIndexTmp);
                                    nLen = strSourceDirectory.Length;
                                }
                                else
                                {
                                    strSourceDirectory = srcExcelFiles[nIndex].Substring(0, 3);
                                    nLen = strSourceDirectory.Length;
                                }
                            }
                        }
                        catch
                        {
                        }

                        string strName = string.Empty;
                        int nIndex1 = srcExcelFiles[nIndex].LastIndexOf(Path.DirectorySeparatorChar);
                        if (nIndex1 != -1)
                        {
                            strName = srcExcelFiles[nIndex].Substring(nIndex1 + 1);
                            // strCurrentPath keeps only the last 40 characters of the folder, with
                            // "......" in front. For example, a 50-character folder loses its
                            // first 10 characters and becomes 46 characters long.
                            strCurrentPath = srcExcelFiles[nIndex].Substring(0, nIndex1);

                            string strShortPath = strCurrentPath;
                            if (strShortPath.Length > 40)
                            {
                                strShortPath = strShortPath.Remove(0, strShortPath.Length - 40);
                                strShortPath = "......" + strShortPath;
                            }

                            strCurrentPath = strShortPath;


                            nIndex1 = strName.LastIndexOf('.');
                            if (nIndex1 != -1)
                                strName = strName.Substring(0, nIndex1);
                        }

                        string strDestinationPath = string.Empty;
                        string strDestination = string.Empty;

                        // The last segment of the source root becomes the top folder under the
                        // destination text. For example, "C:\Data" gives "<destination>\Data". An
                        // error while creating it is ignored here.
                        nIndex1 = strSourceDirectory.LastIndexOf(Path.DirectorySeparatorChar);

                        if (nIndex1 != -1)
                        {
                            strDestination = strSourceDirectory.Substring(nIndex1 + 1);
                            strDestinationPath = strDestination;

                            try
                            {
                                strDestinationPath = txtDestination.Text + Path.DirectorySeparatorChar + strDestinationPath;
                                if (!System.IO.Directory.Exists(strDestinationPath))
                                    System.IO.Directory.CreateDirectory(strDestinationPath);

                            }
                            catch
                            {
                            }
                        }
                        else
                        {
                            strDestinationPath = txtDestination.Text;
                        }


                        // strPathNode is the file path relative to the root. With nLen 7,
                        // "C:\Data\Sub\a.xls" gives "Sub\a.xls". If the path is shorter than nLen
                        // + 1, Substring throws and the outer catch records the file as failed.
                        string strPathNode = srcExcelFiles[nIndex].Substring(nLen + 1);
                        nIndex1 = strSourceDirectory.LastIndexOf(Path.DirectorySeparatorChar);
                        if (nIndex1 != -1)
                        {

                            // Each pass peels off one leading folder segment, appends it to
                            // strDestinationPath and creates that folder if it is missing. The
                            // loop ends when no separator is left, that is, at the file name. For
                            // example, "Sub\Deep\a.xls" ends at "<destination>\Data\Sub\Deep".
                            while (nIndex1 != -1)
                            {

                                nIndex1 = strPathNode.IndexOf(Path.DirectorySeparatorChar);
                                if (nIndex1 != -1)
                                {
                                    string strNode = strPathNode.Substring(0, nIndex1);
                                    if (!System.IO.Directory.Exists(strDestinationPath + Path.DirectorySeparatorChar + strNode))
                                    {
                                        strDestinationPath = strDestinationPath + Path.DirectorySeparatorChar + strNode;
                                        System.IO.Directory.CreateDirectory(strDestinationPath);
                                    }
                                    else
                                        strDestinationPath = strDestinationPath + Path.DirectorySeparatorChar + strNode;

                                    strPathNode = strPathNode.Remove(0, nIndex1 + 1);
                                }

                            }
                        }

                        string strFile = string.Empty;
                        // nFolderFileCount counts consecutive files from the same folder and resets to 1
                        // when the folder changes. This count, not the overall index, is what gets
                        // reported as progress. For a path with no separator the overall index is
                        // used instead.
                        int nTemp = srcExcelFiles[nIndex].LastIndexOf(Path.DirectorySeparatorChar);
                        if (nTemp != -1)
                        {
                            strFile = srcExcelFiles[nIndex].Substring(0, nTemp);
                            if (strFile == strLastFolder || strLastFolder.Length == 0)
                                nFolderFileCount++;
                            else
                                nFolderFileCount = 1;
                            strLastFolder = strFile;
                        }
                        else
                            nFolderFileCount = nIndex;

                        // intSavingType and an empty current-folder string are passed straight
                        // through to ConvertWorkbook.
                        ConvertWorkbook(nFolderFileCount,intSavingType, strDestinationPath, srcExcelFiles[nIndex], "");

                    }
                    catch
                    {
                        failedFiles.Add(srcExcelFiles[nIndex]);
                        continue;
                    }
                    
                }


                string strMessage;
                // An abort takes precedence over failures when choosing the message, so an aborted
                // run that also had failures still reports as aborted. The list of failed files is
                // appended in either case.
                if (bAbortConversion)
                    strMessage = "Operation successfully aborted ";
                else if (failedFiles.Count > 0)
                    strMessage = "Operation completed with errors ";
                else
                    strMessage = "Operation successfully completed ";


                strMessage = strMessage + "\n\n" + txtDestination.Text.Trim();
                if (failedFiles.Count > 0)
                    strMessage = strMessage + "\n\nNot converted:\n" + string.Join("\n", failedFiles);
                // The destination text is captured before CheckRegistry and the message boxes run.
                // The folder opened afterwards is therefore the one shown when the loop ended.
                string strTemp = txtDestination.Text;
                CheckRegistry();
                TopMostMessageBox.Show(strMessage, cstrLicence);
                if (chkWatermark)
                {
                    strMessage = "\n WaterMark converted on XLS V 2003 \n";
                    TopMostMessageBox.Show(strMessage, cstrLicence);
                }

                // Explorer is started only if the destination folder exists. The quotes keep a
                // path with spaces together as one argument.
                if(System.IO.Directory.Exists(strTemp))
                System.Diagnostics.Process.Start("explorer.exe", "\"" + strTemp + "\"");
                
            }
            catch(Exception exp)
            {
                
                   MessageBox.Show(exp.Message);
            }

        }

        /// <summary>
        /// Returns the part of strPath before its last separator, for example "C:\Data" from
        /// "C:\Data\a.xls". A path with no separator is returned unchanged.
        /// </summary>
        private string GetSourceDirectoryName(string strPath)
        {
            string strDestination = string.Empty;
            int nIndex = strPath.LastIndexOf(Path.DirectorySeparatorChar);
            if (nIndex != -1)
            {
                strDestination = strPath.Substring(0, nIndex);
            }
            else
                strDestination = strPath;
            return strDestination;
        }

        /// <summary>
        /// While the finalWorker thread is alive, closing is refused. The thread is suspended while
        /// the warning is on screen and resumed afterwards. Otherwise the user is asked to confirm.
        /// Yes deletes strBackupPath recursively and then kills the process, and No cancels the
        /// close.
        /// </summary>
        private void MainWindow_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                try
                {

                    if (finalWorker != null)
                        if (finalWorker.IsAlive == true)
                        {
                            if (finalWorker != null)
                                finalWorker.Suspend();

                            string strMsg = "Cannot Close the Application, Conversion process is under progress";
                            System.Windows.Forms.MessageBoxButtons buttons = System.Windows.Forms.MessageBoxButtons.OK;

                            System.Windows.Forms.MessageBox.Show(strMsg, cstrLicence, buttons, MessageBoxIcon.Exclamation);
                            if (finalWorker != null)
                                finalWorker.Resume();
                            e.Cancel = true;
                            return;
                        }
                }
                catch
                {
                }

                string strMessage = "Do you Really want to Close the Application" + "";
                System.Windows.Forms.MessageBoxButtons buttons1 = System.Windows.Forms.MessageBoxButtons.YesNo;
                DialogResult dr = System.Windows.Forms.MessageBox.Show(strMessage, cstrLicence,
                       buttons1, MessageBoxIcon.Question);
                if (dr == DialogResult.Yes)
                {
                    try
                    {
                        // A failure to delete the backup folder is ignored so that the exit still
                        // goes ahead.
                        Directory.Delete(strBackupPath, true);
                    }
                    catch
                    {
                    }
                    // Killing the current process ends it at once, so no further form-closing or
                    // shutdown code runs after this line.
                    Process.GetCurrentProcess().Kill();
                }
                else
                {
                    e.Cancel = true;
                }
            }
            catch
            {
            }

        }

        private void ClickCancel(object sender, EventArgs e)
        {
        }

        private void ClickUndo(object sender, EventArgs e)
        {
        }

        private void ClickPaste(object sender, EventArgs e)
        {

        }

        private void btnShowLogFile_Click(object sender, EventArgs e)
        {
            // Every exception in this handler is swallowed, so the click never shows an error.
            try
            {
                if (File.Exists(""))
                {
                    Process PR = Process.Start("", strRegisterArgs);
                    PR.WaitForExit();
                    bool bRegistered = IsRegistered();
                    bool bActivated = IsActivated();
                }
            }
            catch
            {
            }
        }


        private void HelpLicence_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("http://www.vendor.example"));
        }
        /// <summary>
        /// A Cancel result leaves folderSelected unchanged. After any other result, folderSelected
        /// is set, which makes FillTree build the tree from the selected file list instead of
        /// scanning inFolderBrow.Text. The text box shows the folder of the first selected file. If
        /// anything throws, the browse button is hidden.
        /// </summary>
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            try
            {
                System.Windows.Forms.DialogResult result = folderBDialog.ShowDialog();
                if (result == System.Windows.Forms.DialogResult.Cancel)
                    return;

                folderSelected = true;

                string[] fileNames = folderBDialog.FileNames;
                int len = fileNames.Length;

                if (len > 0)
                {
                    int nIndex1 = fileNames[0].LastIndexOf(Path.DirectorySeparatorChar);
                    if (nIndex1 != -1)
                    {
                        string strFolder = fileNames[0].Substring(0, nIndex1);
                        inFolderBrow.Text = strFolder;
                    }
                }
            }
            catch
            {
                btnBrowse.Visible = false;
            }

        }

        public void AddTreeNode(System.Windows.Forms.TreeNode treeNodes, string strSource, int iImage, int iSelectedImage)
        {
            // The status label shows the item being added, so during a scan it follows the
            // progress of ReadDirectories.
            toolStripStatusLabel1.Text = strSource + " ...";
            // The first node added becomes the root and is selected. Every later node is added
            // under the node passed in. lastTreeNode always holds the most recently added node, and
            // callers read it right after Invoke returns.
            if (treeViewX1.Nodes.Count == 0)
            {
                lastTreeNode = treeViewX1.Nodes.Add(strSource, strSource, iImage, iSelectedImage);

                treeViewX1.SelectedNode = treeViewX1.Nodes[0];
                treeViewX1.Focus();
                
            }
            else
            {
                lastTreeNode = treeNodes.Nodes.Add(strSource, strSource, iImage, iSelectedImage);
            }
            // The whole tree is expanded after every addition, so new nodes are visible as the
            // scan runs.
            treeViewX1.ExpandAll();
        }
        /// <summary>
        /// Adds nodes under treeNodes, in this order: first the .xls and .xlsx files directly in
        /// folderPath, then each subfolder that has such a file at any depth, followed by a
        /// recursive call into it. Each file is appended to srcExcelFiles in the same order it
        /// appears in the tree. Invoke is synchronous, so lastTreeNode already holds the new folder
        /// node when the recursive call reads it.
        /// </summary>
        private void ReadDirectories(string folderPath, System.Windows.Forms.TreeNode treeNodes)
        {
            try
            {
                string strFolder = string.Empty;
                // The "*.xl*" pattern can also match other extensions, such as .xlsm, so the
                // extension check below keeps only .xls and .xlsx.
                string[] fileNames = System.IO.Directory.GetFiles(folderPath, "*.xl*", System.IO.SearchOption.TopDirectoryOnly);

                for (int nCount = 0; nCount < fileNames.Length; nCount++)
                {
                    if (bCancelRead)
                        break;

                    strFolder = fileNames[nCount];


                    if (strFolder.ToLower().EndsWith(".xls") || strFolder.ToLower().EndsWith(".xlsx"))
                    {
                        string strfoldername = string.Empty;
                        int nIndex = strFolder.LastIndexOf(Path.DirectorySeparatorChar);
                        if (nIndex != -1)
                        {
                            strfoldername = strFolder.Substring(nIndex + 1);
                        }
                        // Files are added with image index 23, and folders further down use index
                        // 2.
                        treeViewX1.Invoke(new Add(AddTreeNode), new object[] { treeNodes, strfoldername, 23, 23 });
                        srcExcelFiles.Add(strFolder);
                    }
                }
                strFolder = string.Empty;
                string[] directoryNames = System.IO.Directory.GetDirectories(folderPath, "*.*", System.IO.SearchOption.TopDirectoryOnly);

                for (int nCount = 0; nCount < directoryNames.Length; nCount++)
                {
                    if (bCancelRead)
                        break;
                    strFolder = directoryNames[nCount];

                    string strfoldername = string.Empty;
                    int nIndex = strFolder.LastIndexOf(Path.DirectorySeparatorChar);
                    if (nIndex != -1)
                    {
                        strfoldername = strFolder.Substring(nIndex + 1);
                    }

                    // A subfolder that throws, for example one that cannot be read, is skipped,
                    // and the scan carries on with the next subfolder. An error outside this block
                    // ends the whole scan through the outer catch.
                    try
                    {
                        // This deep search decides whether a folder node appears at all. A folder
                        // that holds only files with other extensions never becomes a node.
                        string[] subDirNames = System.IO.Directory.GetFiles(strFolder, "*.xl*", System.IO.SearchOption.AllDirectories);

                        if (subDirNames.Length > 0)
                        {
                            bool bXls = false;
                            int nIndex1 = 0;
                            for (; nIndex1 < subDirNames.Length; nIndex1++)
                            {
                                if (bCancelRead)
                                    break;
                                string strName = subDirNames[nIndex1];

                                if (strName.ToLower().EndsWith(".xls") || strName.ToLower().EndsWith(".xlsx"))
                                {
                                    bXls = true;
                                    break;
                                }
                            }

                            if (bXls == true)
                            {

                                treeViewX1.Invoke(new Add(AddTreeNode), new object[] { treeNodes, strfoldername, 2, 2 });
                                ReadDirectories(strFolder, lastTreeNode);
                            }
                        }
                    }
                    catch
                    {
                    }
                }
            }
            catch
            {
            }

        }

        /// <summary>
        /// Builds the tree on the background worker. The first node is the machine name, and the
        /// source directory node goes under it. Without a folder selection, the tree is filled by
        /// scanning inFolderBrow.Text recursively. With a selection, the tree lists the selected
        /// files under their common folder. Passing a null parent works only because the tree is
        /// empty at that point, since AddTreeNode then takes the root branch.
        /// </summary>
        public void FillTree()
        {
            try
            {
                System.Windows.Forms.TreeNode treeNode;
                if (!folderSelected)
                {
                    treeViewX1.Invoke(new Add(AddTreeNode), new object[] { null, Environment.MachineName, 0, 0 });
                    treeNode = lastTreeNode;
                    treeViewX1.Invoke(new Add(AddTreeNode), new object[] { treeNode, strSourceDirectory, 2, 2 });
                    treeNode = lastTreeNode;
                    ReadDirectories(inFolderBrow.Text, treeNode);
                    UpdateForm();
                }
                else
                {
                    // In this branch strSourceDirectory is set from the first file's folder. Every
                    // selected file is added under that one node, even if it lies elsewhere.
                    string[] fileNames = folderBDialog.FileNames;
                    int nCount = fileNames.Length;
                    if (fileNames.Length > 0)
                    {
                        int nIndex = fileNames[0].LastIndexOf(Path.DirectorySeparatorChar);
                        if (nIndex != -1)
                        {
                            strSourceDirectory = fileNames[0].Substring(0, nIndex);
                            treeViewX1.Invoke(new Add(AddTreeNode), new object[] { null, Environment.MachineName, 0, 0 });
                            treeNode = lastTreeNode;
                            treeViewX1.Invoke(new Add(AddTreeNode), new object[] { treeNode, strSourceDirectory, 2, 2 });
                            treeNode = lastTreeNode;

                            for (int nFile = 0; nFile < nCount; nFile++)
                            {
                                string strFile = fileNames[nFile];
                                string strName = string.Empty;
                                int nPos = strFile.LastIndexOf(Path.DirectorySeparatorChar);
                                if (nPos != -1)
                                {
                                    strName = strFile.Substring(nPos + 1);
                                }
                                if (strName.Length > 5)
                                {
                                    string strEnd = strName.Substring(strName.Length - 5, 5);
                                    if (strEnd == "")
                                        strName = strName.Replace("", "");
                                }
                                treeViewX1.Invoke(new Add(AddTreeNode), new object[] { treeNode, strName, 23, 23 });
                                srcExcelFiles.Add(strFile);
                            }
                        }
                        // The first selected file becomes the dialog's current file name and
                        // currentFolder. UpdateForm then overwrites currentFolder with the root
                        // node's path when the tree is not empty.
                        folderBDialog.FileName = fileNames[0];
                        currentFolder = folderBDialog.FileName;
                        UpdateForm();
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// When called off the UI thread, the method re-invokes itself on the form's thread and
        /// returns. On the UI thread it resets bCancelRead, hides the browse controls and sorts the
        /// tree. Sorting changes only the order shown. The order of srcExcelFiles, which drives the
        /// conversion, stays as it was scanned.
        /// </summary>
        private void UpdateForm()
        {
            try
            {
                if (treeViewX1.InvokeRequired)
                {
                    UiUpdater updater = this.UpdateForm;
                    this.Invoke(updater, new object[] { });
                }
                else
                {
                    lblFolderCount.Visible = false;
                    bCancelRead = false;

                    btnBrowse.Visible = false;
                    treeViewX1.Sort();
                    if (treeViewX1.Nodes.Count > 0)
                    {
                        // The first root node is the machine-name node, so currentFolder becomes
                        // its full path when the tree has nodes. An empty tree falls back to
                        // strSourceDirectory.
                        currentFolder = treeViewX1.Nodes[0].FullPath;
                        treeViewX1.ExpandAll();
                        treeViewX1.SelectedNode = treeViewX1.Nodes[0];
                        treeViewX1.Focus();
                    }
                    else
                    {
                        currentFolder = strSourceDirectory;
                        treeViewX1.ExpandAll();
                        treeViewX1.Focus();
                    }
                    
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// FillTree runs here on the worker thread, which is why every tree change inside it goes
        /// through Invoke.
        /// </summary>
        private void BackgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                FillTree();
            }
            catch
            {
            }
        }

        private void HelpTutorial_Click(object sender, EventArgs e)
        {
            string message = @"Do you wish to Read Recursively";
            System.Windows.Forms.MessageBoxButtons buttons = System.Windows.Forms.MessageBoxButtons.YesNo;
            DialogResult result = System.Windows.Forms.MessageBox.Show(message, cstrLicence,
                   buttons, MessageBoxIcon.Question);
            // Answering No sets the cancel flag, which stops the directory reading loops at their
            // next check.
            if (result == DialogResult.Yes)
                bCancelRead = false;
            else
                bCancelRead = true;
        }

        /// <summary>
        /// The destination text box can be edited only while this box is checked.
        /// </summary>
        private void cheOverrite_CheckedChanged(object sender, EventArgs e)
        {
            if (cheOverrite.Checked)
            {
                txtDestination.ReadOnly = false;
            }
            else
            {

                txtDestination.ReadOnly = true;
            }
        }

        /// <summary>
        /// Expands rootNode and its first child. rootNode must have at least one child, or the
        /// Nodes[0] lookup on the child collection throws.
        /// </summary>
        private void ShowRootNode()
        {
            treeViewX1.Nodes.Add(rootNode);
            treeViewX1.Nodes[0].Expand();
            treeViewX1.Nodes[0].Nodes[0].Expand();
        }

        /// <summary>
        /// Does nothing while the checkbox is hidden. When checked, the destination becomes the
        /// parent of the source directory, for example "C:\Data" from "C:\Data\Reports", and the
        /// destination button is disabled. When unchecked, a new desktop folder name is built and
        /// the destination button is enabled.
        /// </summary>
        private void cheDesDefault_CheckedChanged(object sender, EventArgs e)
        {
            if (cheDesDefault.Visible == true)
            {
                if (cheDesDefault.Checked == true)
                {
                    int Index = strSourceDirectory.LastIndexOf(Path.DirectorySeparatorChar);
                    if (Index != -1)
                    {
                        txtDestination.Text = strSourceDirectory.Substring(0, Index);

                    }
                    else
                        txtDestination.Text = strSourceDirectory;
                    strInitFolder = strSourceDirectory;
                    btnDestination.Enabled = false;
                }
                else
                {
                    DateTime time = DateTime.Now;              // Use current time
                    // The timestamp runs down to the second, so each time the box is unchecked a
                    // different folder name is produced, unless it happens twice within the same
                    // second.
                    string format = "yyyy-MM-dd-HH-mm-ss";    // Use this format
                    string str = time.ToString(format);
                    string strDesktopPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop) + Path.DirectorySeparatorChar + "ConvertedFiles" + "_" + str;
                    txtDestination.Text = strDesktopPath;
                    strInitFolder = strSourceDirectory;
                    btnDestination.Enabled = true;
                }
            }

        }

        /// <summary>
        /// Shows a standard message box owned by a hidden 1x1 topmost form, so the box opens above
        /// other windows even when it is called after background work. The short overloads default
        /// to an OK button, and the first one also defaults to an empty title.
        /// </summary>
        public static class TopMostMessageBox
        {
            //the Show ckmethod below are the copys of the MessageBox.Show
            public static DialogResult Show(string message)
            {
                return Show(message, string.Empty, MessageBoxButtons.OK);
            }
            public static DialogResult Show(string message, string title)
            {
                return Show(message, title, MessageBoxButtons.OK);
            }
            public static DialogResult Show(string message, string title, MessageBoxButtons buttons)
            {
                //create the form that will be used as the parent of the messagebox
                System.Windows.Forms.Form frmTopmost = new System.Windows.Forms.Form();

                //set the size of the form to a stick, so it will be small and unnoticeable
                frmTopmost.Size = new System.Drawing.Size(1, 1);
                // Manual start position is needed so that the Location assigned next is used
                // instead of a default placement.
                frmTopmost.StartPosition = FormStartPosition.Manual;
                System.Drawing.Rectangle rc1 = SystemInformation.VirtualScreen;
                // The position is computed from the virtual screen's bottom and right edges, each
                // plus 10 pixels.
                frmTopmost.Location = new System.Drawing.Point(rc1.Bottom + 10, rc1.Right + 10);
                //form must be shown before it can be focused
                frmTopmost.Show();
                //set the focus to this small form
                frmTopmost.Focus();
                //bring it to the front
                frmTopmost.BringToFront();
                //set it to topmost, so it will be above all other windows (even though it is only 1*1 pixel)
                frmTopmost.TopMost = true;
                //show the actual messagebox, but set its parent to the topmost form.
                DialogResult result = MessageBox.Show(frmTopmost, message, title, buttons);
                //dispose the parent form
                frmTopmost.Dispose();
                //return the result from the messagebox
                return result;
            }
        }
    }
}
