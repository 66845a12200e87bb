namespace DOCXMigrator
{
    partial class MainWindow
    {
        private System.ComponentModel.IContainer components = null;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tutorialToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.licenceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblSource = new System.Windows.Forms.Label();
            this.inFolderBrow = new System.Windows.Forms.TextBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.btnRead = new System.Windows.Forms.Button();
            this.lblFolderCount = new System.Windows.Forms.Label();
            this.treeViewX1 = new System.Windows.Forms.TreeView();
            this.lblDestination = new System.Windows.Forms.Label();
            this.txtDestination = new System.Windows.Forms.TextBox();
            this.btnDestination = new System.Windows.Forms.Button();
            this.cheDesDefault = new System.Windows.Forms.CheckBox();
            this.cheOverrite = new System.Windows.Forms.CheckBox();
            this.cheWatermark = new System.Windows.Forms.CheckBox();
            this.txtWatermark = new System.Windows.Forms.TextBox();
            this.btnConvert = new System.Windows.Forms.Button();
            this.btnStop = new System.Windows.Forms.Button();
            this.btnShowLogFile = new System.Windows.Forms.Button();
            this.folderBDialog = new System.Windows.Forms.OpenFileDialog();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.menuStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.helpToolStripMenuItem });
            this.menuStrip1.Name = "menuStrip1";
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.tutorialToolStripMenuItem, this.licenceToolStripMenuItem });
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Text = "Help";
            // 
            // tutorialToolStripMenuItem
            // 
            this.tutorialToolStripMenuItem.Name = "tutorialToolStripMenuItem";
            this.tutorialToolStripMenuItem.Text = "Tutorial";
            this.tutorialToolStripMenuItem.Click += new System.EventHandler(this.HelpTutorial_Click);
            // 
            // licenceToolStripMenuItem
            // 
            this.licenceToolStripMenuItem.Name = "licenceToolStripMenuItem";
            this.licenceToolStripMenuItem.Text = "Licence";
            this.licenceToolStripMenuItem.Click += new System.EventHandler(this.HelpLicence_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.toolStripStatusLabel1 });
            this.statusStrip1.Name = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Text = "Ready";
            // 
            // lblSource
            // 
            this.lblSource.Location = new System.Drawing.Point(12, 38);
            this.lblSource.Name = "lblSource";
            this.lblSource.Size = new System.Drawing.Size(85, 17);
            this.lblSource.Text = "Source folder:";
            // 
            // inFolderBrow
            // 
            this.inFolderBrow.Location = new System.Drawing.Point(100, 35);
            this.inFolderBrow.Name = "inFolderBrow";
            this.inFolderBrow.Size = new System.Drawing.Size(350, 20);
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(460, 33);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(80, 24);
            this.btnBrowse.Text = "Browse...";
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // btnRead
            // 
            this.btnRead.Location = new System.Drawing.Point(545, 33);
            this.btnRead.Name = "btnRead";
            this.btnRead.Size = new System.Drawing.Size(75, 24);
            this.btnRead.Text = "Read";
            this.btnRead.Click += new System.EventHandler(this.btnRead_Click);
            // 
            // lblFolderCount
            // 
            this.lblFolderCount.Location = new System.Drawing.Point(100, 60);
            this.lblFolderCount.Name = "lblFolderCount";
            this.lblFolderCount.Size = new System.Drawing.Size(200, 17);
            this.lblFolderCount.Text = "Reading folders...";
            this.lblFolderCount.Visible = false;
            // 
            // treeViewX1
            // 
            this.treeViewX1.Location = new System.Drawing.Point(12, 80);
            this.treeViewX1.Name = "treeViewX1";
            this.treeViewX1.Size = new System.Drawing.Size(608, 220);
            // 
            // lblDestination
            // 
            this.lblDestination.Location = new System.Drawing.Point(12, 313);
            this.lblDestination.Name = "lblDestination";
            this.lblDestination.Size = new System.Drawing.Size(85, 17);
            this.lblDestination.Text = "Destination:";
            // 
            // txtDestination
            // 
            this.txtDestination.Location = new System.Drawing.Point(100, 310);
            this.txtDestination.Name = "txtDestination";
            this.txtDestination.Size = new System.Drawing.Size(440, 20);
            this.txtDestination.ReadOnly = true;
            // 
            // btnDestination
            // 
            this.btnDestination.Location = new System.Drawing.Point(545, 308);
            this.btnDestination.Name = "btnDestination";
            this.btnDestination.Size = new System.Drawing.Size(75, 24);
            this.btnDestination.Text = "Browse...";
            this.btnDestination.Enabled = false;
            this.btnDestination.Click += new System.EventHandler(this.btnDestination_Click);
            // 
            // cheDesDefault
            // 
            this.cheDesDefault.Location = new System.Drawing.Point(100, 338);
            this.cheDesDefault.Name = "cheDesDefault";
            this.cheDesDefault.Size = new System.Drawing.Size(170, 24);
            this.cheDesDefault.Text = "Default destination";
            this.cheDesDefault.Checked = true;
            this.cheDesDefault.CheckedChanged += new System.EventHandler(this.cheDesDefault_CheckedChanged);
            // 
            // cheOverrite
            // 
            this.cheOverrite.Location = new System.Drawing.Point(280, 338);
            this.cheOverrite.Name = "cheOverrite";
            this.cheOverrite.Size = new System.Drawing.Size(170, 24);
            this.cheOverrite.Text = "Edit destination";
            this.cheOverrite.CheckedChanged += new System.EventHandler(this.cheOverrite_CheckedChanged);
            // 
            // cheWatermark
            // 
            this.cheWatermark.Location = new System.Drawing.Point(12, 368);
            this.cheWatermark.Name = "cheWatermark";
            this.cheWatermark.Size = new System.Drawing.Size(85, 24);
            this.cheWatermark.Text = "Watermark";
            // 
            // txtWatermark
            // 
            this.txtWatermark.Location = new System.Drawing.Point(100, 370);
            this.txtWatermark.Name = "txtWatermark";
            this.txtWatermark.Size = new System.Drawing.Size(250, 20);
            // 
            // btnConvert
            // 
            this.btnConvert.Location = new System.Drawing.Point(380, 368);
            this.btnConvert.Name = "btnConvert";
            this.btnConvert.Size = new System.Drawing.Size(75, 24);
            this.btnConvert.Text = "Convert";
            this.btnConvert.Click += new System.EventHandler(this.btnConvert_Click);
            // 
            // btnStop
            // 
            this.btnStop.Location = new System.Drawing.Point(462, 368);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(75, 24);
            this.btnStop.Text = "Stop";
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // btnShowLogFile
            // 
            this.btnShowLogFile.Location = new System.Drawing.Point(545, 368);
            this.btnShowLogFile.Name = "btnShowLogFile";
            this.btnShowLogFile.Size = new System.Drawing.Size(75, 24);
            this.btnShowLogFile.Text = "Register";
            this.btnShowLogFile.Click += new System.EventHandler(this.btnShowLogFile_Click);
            // 
            // folderBDialog
            // 
            this.folderBDialog.Filter = "Excel workbooks (*.xls;*.xlsx)|*.xls;*.xlsx";
            this.folderBDialog.Multiselect = true;
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BackgroundWorker1_DoWork);
            // 
            // MainWindow
            // 
            this.ClientSize = new System.Drawing.Size(632, 430);
            this.Controls.Add(this.lblSource);
            this.Controls.Add(this.inFolderBrow);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.btnRead);
            this.Controls.Add(this.lblFolderCount);
            this.Controls.Add(this.treeViewX1);
            this.Controls.Add(this.lblDestination);
            this.Controls.Add(this.txtDestination);
            this.Controls.Add(this.btnDestination);
            this.Controls.Add(this.cheDesDefault);
            this.Controls.Add(this.cheOverrite);
            this.Controls.Add(this.cheWatermark);
            this.Controls.Add(this.txtWatermark);
            this.Controls.Add(this.btnConvert);
            this.Controls.Add(this.btnStop);
            this.Controls.Add(this.btnShowLogFile);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "MainWindow";
            this.Text = "DOCXMigrator";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainWindow_FormClosing);
            this.Load += new System.EventHandler(this.MainWindow_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        internal System.Windows.Forms.MenuStrip menuStrip1;
        internal System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem tutorialToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem licenceToolStripMenuItem;
        internal System.Windows.Forms.StatusStrip statusStrip1;
        internal System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        internal System.Windows.Forms.Label lblSource;
        internal System.Windows.Forms.TextBox inFolderBrow;
        internal System.Windows.Forms.Button btnBrowse;
        internal System.Windows.Forms.Button btnRead;
        internal System.Windows.Forms.Label lblFolderCount;
        internal System.Windows.Forms.TreeView treeViewX1;
        internal System.Windows.Forms.Label lblDestination;
        internal System.Windows.Forms.TextBox txtDestination;
        internal System.Windows.Forms.Button btnDestination;
        internal System.Windows.Forms.CheckBox cheDesDefault;
        internal System.Windows.Forms.CheckBox cheOverrite;
        internal System.Windows.Forms.CheckBox cheWatermark;
        internal System.Windows.Forms.TextBox txtWatermark;
        internal System.Windows.Forms.Button btnConvert;
        internal System.Windows.Forms.Button btnStop;
        internal System.Windows.Forms.Button btnShowLogFile;
        internal System.Windows.Forms.OpenFileDialog folderBDialog;
        internal System.ComponentModel.BackgroundWorker backgroundWorker1;
    }
}
