/*
 * Main form of a folder conversion tool. On load it creates a work folder under the temp path,
 * checks two registry values, and tests whether the Aspose.Cells assembly can be loaded. The Read
 * button clears the tree and file list, fixes the source root from the folder text box and starts
 * backgroundWorker1. The Convert button copies the watermark settings into fields and runs
 * BackG_DoWork on a new thread, and Stop only sets bAbortConversion. ReportProgress lets other
 * threads write the current path and a number to the status bar.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;

namespace DOCXMigrator
{
    public partial class MainWindow : Form
    {
        public delegate void Add(TreeNode treeNodes, string strSource, int iImage, int iSelectedImage);
        public delegate void UiUpdater();

        private const string cstrLicence = "DOCXMigrator";
        private const string cstrRegistryKey = @"Software\DOCXMigrator";
        // The work folder made in the temp folder on load; strBackupPath is the same folder.
        private string ce2dc0f95b279eb679e7079e7c99b145c;
        private string strBackupPath { get { return ce2dc0f95b279eb679e7079e7c99b145c; } }
        private string strSourceDirectory = string.Empty, strSourcePath = string.Empty;
        private string strCurrentPath, currentFolder, strInitFolder, strRegisterArgs, chkWaterText;
        internal List<string> srcExcelFiles = new List<string>();
        // The files of the current conversion run that could not be converted.
        private List<string> failedFiles = new List<string>();
        private bool chkWatermark, bAbortConversion, folderSelected, bCancelRead;
        internal Thread finalWorker;
        private int intSavingType;
        private TreeNode lastTreeNode, rootNode;

        public MainWindow()
        {
            InitializeComponent();
        }

        private void MainWindow_Load(object sender, EventArgs e)
        {
            // The field gets the temp path first, so it still holds that value if building the
            // dated name throws.
            ce2dc0f95b279eb679e7079e7c99b145c = Path.GetTempPath();
            try {
                // The format uses hyphens instead of colons and slashes, which Windows does not
                // allow in folder names; two loads within the same second get the same name.
                var dateString = DateTime.Now.ToString("dd-MMM-yyyy HH-mm-ss");
                ce2dc0f95b279eb679e7079e7c99b145c = ce2dc0f95b279eb679e7079e7c99b145c + "MigratorTransform " + dateString;
                try {
                    if (!Directory.Exists(ce2dc0f95b279eb679e7079e7c99b145c)) {
                        Directory.CreateDirectory(ce2dc0f95b279eb679e7079e7c99b145c);
                    } else {
                        // A folder that already has this name is deleted with its contents and
                        // created again, so the run starts with an empty folder; an IO error here
                        // is caught and the path is used anyway.
                        Directory.Delete(ce2dc0f95b279eb679e7079e7c99b145c, true);
                        Directory.CreateDirectory(ce2dc0f95b279eb679e7079e7c99b145c);
                    }
                } catch {}
                // Trailing separator lets later code append file names directly.
                ce2dc0f95b279eb679e7079e7c99b145c = ce2dc0f95b279eb679e7079e7c99b145c + Path.DirectorySeparatorChar;
            } catch {}
            bool isLicensed = ValidateLicense();
            ValidateReference();
        }

        internal bool ValidateLicense()
        {
            // Both values must be present and non-empty, and && skips the second registry read
            // when the first one fails.
            return IsRegistered() && IsActivated();
        }

        private bool IsRegistered()
        {
            return ReadRegistration("Registered");
        }

        private bool IsActivated()
        {
            return ReadRegistration("Activated");
        }

        // The registration is written by the registration program, never by this one.
        private static bool ReadRegistration(string strName)
        {
            // A missing key gives false instead of an exception, and a value that is not a string,
            // such as a DWORD, also counts as absent because 'as string' gives null.
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(cstrRegistryKey))
                return key != null && !string.IsNullOrEmpty(key.GetValue(strName) as string);
        }

        private void CheckRegistry()
        {
            if (!ValidateLicense())
                TopMostMessageBox.Show("This copy is not registered", cstrLicence);
        }

        private void ValidateReference()
        {
            try
            {
                // The assembly is loaded by its simple name only; if that fails, a dialog reports
                // it and loading goes on.
                Assembly.Load("Aspose.Cells");
            }
            catch (Exception exp)
            {
                MessageBox.Show("The spreadsheet library Aspose.Cells cannot be loaded: " + exp.Message, cstrLicence,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void ReportProgress(int num)
        {
            // From another thread, the method calls itself again on the form's thread with the
            // same number, and Invoke blocks the caller until the label is set, for example
            // "D:\Reports : 42".
            if (treeViewX1.InvokeRequired)
                this.Invoke(new Action<int>(ReportProgress), new object[] { num });
            else
                toolStripStatusLabel1.Text = strCurrentPath + " : " + num;
        }

        private void btnRead_Click(object sender, EventArgs e)
        {
            treeViewX1.Nodes.Clear();
            srcExcelFiles.Clear();
            // The source root is cut and joined without a trailing separator; a drive prefix such as "C:\" keeps its own.
            strSourceDirectory = strSourcePath = inFolderBrow.Text.Length > 3 ? inFolderBrow.Text.TrimEnd(Path.DirectorySeparatorChar) : inFolderBrow.Text;
            lblFolderCount.Visible = true;
            cheDesDefault_CheckedChanged(sender, e);
            // BackgroundWorker throws InvalidOperationException if RunWorkerAsync is called while
            // an earlier read is still busy.
            backgroundWorker1.RunWorkerAsync();
        }

        private void btnDestination_Click(object sender, EventArgs e)
        {
            // The dialog opens at strInitFolder, and on cancel the destination text is left
            // unchanged.
            using (FolderBrowserDialog dialog = new FolderBrowserDialog { SelectedPath = strInitFolder })
                if (dialog.ShowDialog() == DialogResult.OK)
                    txtDestination.Text = dialog.SelectedPath;
        }

        private void btnConvert_Click(object sender, EventArgs e)
        {
            // Control values are copied into fields on the UI thread, so the worker thread reads
            // the fields and not the controls.
            chkWatermark = cheWatermark.Checked;
            chkWaterText = txtWatermark.Text;
            bAbortConversion = false;
            // The abort flag and the failure list are reset here, so each run starts with no abort
            // request and reports only its own failures.
            failedFiles.Clear();
            finalWorker = new Thread(BackG_DoWork);
            finalWorker.Start();
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            // This sets only a flag and does not interrupt the thread, so the conversion stops
            // only where BackG_DoWork checks bAbortConversion.
            bAbortConversion = true;
        }
    }
}
