namespace GameManager.View
{
    partial class MainForm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.Windows.Forms.Label label1;
            System.Windows.Forms.Label label2;
            System.Windows.Forms.Label label3;
            System.Windows.Forms.Label label4;
            System.Windows.Forms.Label label5;
            System.Windows.Forms.Label label6;
            System.Windows.Forms.Label label7;
            System.Windows.Forms.Label label8;
            System.Windows.Forms.Label label9;
            System.Windows.Forms.Label label11;
            System.Windows.Forms.Label label12;
            System.Windows.Forms.Label label13;
            System.Windows.Forms.Label label14;
            System.Windows.Forms.Label label15;
            System.Windows.Forms.Label label16;
            System.Windows.Forms.Label labWorkDir;
            System.Windows.Forms.Label label17;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.txtName = new System.Windows.Forms.TextBox();
            this.txtDirectory = new System.Windows.Forms.TextBox();
            this.txtExecutable = new System.Windows.Forms.TextBox();
            this.chkUseVersionFile = new System.Windows.Forms.CheckBox();
            this.chkForAllUsers = new System.Windows.Forms.CheckBox();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.txtGenre = new System.Windows.Forms.TextBox();
            this.txtDeveloper = new System.Windows.Forms.TextBox();
            this.txtPublisher = new System.Windows.Forms.TextBox();
            this.cmbRatingLevel = new System.Windows.Forms.ComboBox();
            this.toolBar = new System.Windows.Forms.ToolStrip();
            this.btnAdd = new System.Windows.Forms.ToolStripButton();
            this.btnRefresh = new System.Windows.Forms.ToolStripButton();
            this.btnGuide = new System.Windows.Forms.ToolStripButton();
            this.btnHelp = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.btnModify = new System.Windows.Forms.ToolStripButton();
            this.btnDelete = new System.Windows.Forms.ToolStripButton();
            this.btnRecovery = new System.Windows.Forms.ToolStripButton();
            this.btnUpgrade = new System.Windows.Forms.ToolStripButton();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.statusBar = new System.Windows.Forms.StatusStrip();
            this.labToolTip = new System.Windows.Forms.ToolStripStatusLabel();
            this.btnExpDirectory = new System.Windows.Forms.Button();
            this.btnExpExeutable = new System.Windows.Forms.Button();
            this.btnModifyRatingDesc = new System.Windows.Forms.Button();
            this.txtWorkDir = new System.Windows.Forms.TextBox();
            this.btnExpWorkDir = new System.Windows.Forms.Button();
            this.dtpReleaseDate = new System.Windows.Forms.DateTimePicker();
            this.chkEnableReleaseDate = new System.Windows.Forms.CheckBox();
            this.txtArgs = new System.Windows.Forms.TextBox();
            this.treGames = new GameManager.View.GameTreeView();
            this.picBoxArt = new GameManager.View.BoxArtImage();
            this.txtVersion = new GameManager.View.VersionTextBox();
            this.txtRatingDescriptors = new GameManager.View.RatingDescriptorTextBox();
            this.txtPublisherWebSite = new GameManager.View.UrlTextBox();
            this.txtDevelopWebSite = new GameManager.View.UrlTextBox();
            this.txtRecommended = new GameManager.View.PerformanceRatingMarkTextBox();
            this.txtMinimum = new GameManager.View.PerformanceRatingMarkTextBox();
            label1 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            label5 = new System.Windows.Forms.Label();
            label6 = new System.Windows.Forms.Label();
            label7 = new System.Windows.Forms.Label();
            label8 = new System.Windows.Forms.Label();
            label9 = new System.Windows.Forms.Label();
            label11 = new System.Windows.Forms.Label();
            label12 = new System.Windows.Forms.Label();
            label13 = new System.Windows.Forms.Label();
            label14 = new System.Windows.Forms.Label();
            label15 = new System.Windows.Forms.Label();
            label16 = new System.Windows.Forms.Label();
            labWorkDir = new System.Windows.Forms.Label();
            label17 = new System.Windows.Forms.Label();
            this.toolBar.SuspendLayout();
            this.statusBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(230, 55);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(59, 12);
            label1.TabIndex = 2;
            label1.Text = "游戏名称*";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(230, 433);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(59, 12);
            label2.TabIndex = 4;
            label2.Text = "游戏目录*";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(218, 460);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(71, 12);
            label3.TabIndex = 7;
            label3.Text = "可执行文件*";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(230, 104);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(59, 12);
            label4.TabIndex = 9;
            label4.Text = "游戏版本*";
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new System.Drawing.Point(260, 342);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(29, 12);
            label5.TabIndex = 12;
            label5.Text = "描述";
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new System.Drawing.Point(236, 261);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(53, 12);
            label6.TabIndex = 14;
            label6.Text = "发行日期";
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Location = new System.Drawing.Point(260, 288);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(29, 12);
            label7.TabIndex = 16;
            label7.Text = "流派";
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Location = new System.Drawing.Point(212, 315);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(77, 12);
            label8.TabIndex = 18;
            label8.Text = "最小性能分数";
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.Location = new System.Drawing.Point(362, 315);
            label9.Name = "label9";
            label9.Size = new System.Drawing.Size(77, 12);
            label9.TabIndex = 20;
            label9.Text = "推荐性能分数";
            // 
            // label11
            // 
            label11.AutoSize = true;
            label11.Location = new System.Drawing.Point(248, 153);
            label11.Name = "label11";
            label11.Size = new System.Drawing.Size(41, 12);
            label11.TabIndex = 24;
            label11.Text = "开发商";
            // 
            // label12
            // 
            label12.AutoSize = true;
            label12.Location = new System.Drawing.Point(224, 180);
            label12.Name = "label12";
            label12.Size = new System.Drawing.Size(65, 12);
            label12.TabIndex = 25;
            label12.Text = "开发商主页";
            // 
            // label13
            // 
            label13.AutoSize = true;
            label13.Location = new System.Drawing.Point(248, 207);
            label13.Name = "label13";
            label13.Size = new System.Drawing.Size(41, 12);
            label13.TabIndex = 26;
            label13.Text = "发行商";
            // 
            // label14
            // 
            label14.AutoSize = true;
            label14.Location = new System.Drawing.Point(224, 234);
            label14.Name = "label14";
            label14.Size = new System.Drawing.Size(65, 12);
            label14.TabIndex = 27;
            label14.Text = "发行商主页";
            // 
            // label15
            // 
            label15.AutoSize = true;
            label15.Location = new System.Drawing.Point(515, 315);
            label15.Name = "label15";
            label15.Size = new System.Drawing.Size(53, 12);
            label15.TabIndex = 28;
            label15.Text = "游戏分级";
            // 
            // label16
            // 
            label16.AutoSize = true;
            label16.Location = new System.Drawing.Point(513, 345);
            label16.Name = "label16";
            label16.Size = new System.Drawing.Size(53, 12);
            label16.TabIndex = 34;
            label16.Text = "分级描述";
            // 
            // labWorkDir
            // 
            labWorkDir.AutoSize = true;
            labWorkDir.Location = new System.Drawing.Point(236, 487);
            labWorkDir.Name = "labWorkDir";
            labWorkDir.Size = new System.Drawing.Size(53, 12);
            labWorkDir.TabIndex = 45;
            labWorkDir.Text = "工作目录";
            // 
            // label17
            // 
            label17.AutoSize = true;
            label17.Location = new System.Drawing.Point(260, 514);
            label17.Name = "label17";
            label17.Size = new System.Drawing.Size(29, 12);
            label17.TabIndex = 48;
            label17.Text = "参数";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(295, 52);
            this.txtName.Name = "txtName";
            this.txtName.ReadOnly = true;
            this.txtName.Size = new System.Drawing.Size(200, 21);
            this.txtName.TabIndex = 0;
            // 
            // txtDirectory
            // 
            this.txtDirectory.Location = new System.Drawing.Point(295, 430);
            this.txtDirectory.Name = "txtDirectory";
            this.txtDirectory.ReadOnly = true;
            this.txtDirectory.Size = new System.Drawing.Size(440, 21);
            this.txtDirectory.TabIndex = 17;
            // 
            // txtExecutable
            // 
            this.txtExecutable.Location = new System.Drawing.Point(295, 457);
            this.txtExecutable.Name = "txtExecutable";
            this.txtExecutable.ReadOnly = true;
            this.txtExecutable.Size = new System.Drawing.Size(440, 21);
            this.txtExecutable.TabIndex = 19;
            // 
            // chkUseVersionFile
            // 
            this.chkUseVersionFile.AutoSize = true;
            this.chkUseVersionFile.Enabled = false;
            this.chkUseVersionFile.Location = new System.Drawing.Point(295, 128);
            this.chkUseVersionFile.Name = "chkUseVersionFile";
            this.chkUseVersionFile.Size = new System.Drawing.Size(144, 16);
            this.chkUseVersionFile.TabIndex = 3;
            this.chkUseVersionFile.Text = "使用可执行文件的版本";
            this.chkUseVersionFile.UseVisualStyleBackColor = true;
            this.chkUseVersionFile.CheckedChanged += new System.EventHandler(this.chkUseVersionFile_CheckedChanged);
            // 
            // chkForAllUsers
            // 
            this.chkForAllUsers.AutoSize = true;
            this.chkForAllUsers.Enabled = false;
            this.chkForAllUsers.Location = new System.Drawing.Point(295, 79);
            this.chkForAllUsers.Name = "chkForAllUsers";
            this.chkForAllUsers.Size = new System.Drawing.Size(108, 16);
            this.chkForAllUsers.TabIndex = 1;
            this.chkForAllUsers.Text = "对所有用户可见";
            this.chkForAllUsers.UseVisualStyleBackColor = true;
            // 
            // txtDescription
            // 
            this.txtDescription.Location = new System.Drawing.Point(295, 339);
            this.txtDescription.Multiline = true;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.ReadOnly = true;
            this.txtDescription.Size = new System.Drawing.Size(200, 80);
            this.txtDescription.TabIndex = 13;
            // 
            // txtGenre
            // 
            this.txtGenre.Location = new System.Drawing.Point(295, 285);
            this.txtGenre.Multiline = true;
            this.txtGenre.Name = "txtGenre";
            this.txtGenre.ReadOnly = true;
            this.txtGenre.Size = new System.Drawing.Size(200, 21);
            this.txtGenre.TabIndex = 10;
            // 
            // txtDeveloper
            // 
            this.txtDeveloper.Location = new System.Drawing.Point(295, 150);
            this.txtDeveloper.Name = "txtDeveloper";
            this.txtDeveloper.ReadOnly = true;
            this.txtDeveloper.Size = new System.Drawing.Size(200, 21);
            this.txtDeveloper.TabIndex = 4;
            // 
            // txtPublisher
            // 
            this.txtPublisher.Location = new System.Drawing.Point(295, 204);
            this.txtPublisher.Name = "txtPublisher";
            this.txtPublisher.ReadOnly = true;
            this.txtPublisher.Size = new System.Drawing.Size(200, 21);
            this.txtPublisher.TabIndex = 6;
            // 
            // cmbRatingLevel
            // 
            this.cmbRatingLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRatingLevel.Enabled = false;
            this.cmbRatingLevel.FormattingEnabled = true;
            this.cmbRatingLevel.Location = new System.Drawing.Point(572, 312);
            this.cmbRatingLevel.Name = "cmbRatingLevel";
            this.cmbRatingLevel.Size = new System.Drawing.Size(200, 20);
            this.cmbRatingLevel.TabIndex = 14;
            // 
            // toolBar
            // 
            this.toolBar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolBar.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.toolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnAdd,
            this.btnRefresh,
            this.btnGuide,
            this.btnHelp,
            this.toolStripSeparator2,
            this.btnModify,
            this.btnDelete,
            this.btnRecovery,
            this.btnUpgrade});
            this.toolBar.Location = new System.Drawing.Point(0, 0);
            this.toolBar.Name = "toolBar";
            this.toolBar.Size = new System.Drawing.Size(794, 39);
            this.toolBar.TabIndex = 36;
            this.toolBar.Text = "toolStrip1";
            // 
            // btnAdd
            // 
            this.btnAdd.Image = ((System.Drawing.Image)(resources.GetObject("btnAdd.Image")));
            this.btnAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(92, 36);
            this.btnAdd.Text = "添加游戏";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnRefresh
            // 
            this.btnRefresh.Image = ((System.Drawing.Image)(resources.GetObject("btnRefresh.Image")));
            this.btnRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(68, 36);
            this.btnRefresh.Text = "刷新";
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // btnGuide
            // 
            this.btnGuide.Image = ((System.Drawing.Image)(resources.GetObject("btnGuide.Image")));
            this.btnGuide.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnGuide.Name = "btnGuide";
            this.btnGuide.Size = new System.Drawing.Size(68, 36);
            this.btnGuide.Text = "向导";
            this.btnGuide.Click += new System.EventHandler(this.btnGuide_Click);
            // 
            // btnHelp
            // 
            this.btnHelp.Image = ((System.Drawing.Image)(resources.GetObject("btnHelp.Image")));
            this.btnHelp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(68, 36);
            this.btnHelp.Text = "帮助";
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 39);
            // 
            // btnModify
            // 
            this.btnModify.Image = ((System.Drawing.Image)(resources.GetObject("btnModify.Image")));
            this.btnModify.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnModify.Name = "btnModify";
            this.btnModify.Size = new System.Drawing.Size(68, 36);
            this.btnModify.Text = "修改";
            this.btnModify.Click += new System.EventHandler(this.btnModify_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Image = ((System.Drawing.Image)(resources.GetObject("btnDelete.Image")));
            this.btnDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(68, 36);
            this.btnDelete.Text = "删除";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnRecovery
            // 
            this.btnRecovery.Image = ((System.Drawing.Image)(resources.GetObject("btnRecovery.Image")));
            this.btnRecovery.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnRecovery.Name = "btnRecovery";
            this.btnRecovery.Size = new System.Drawing.Size(68, 36);
            this.btnRecovery.Text = "恢复";
            this.btnRecovery.Click += new System.EventHandler(this.btnRecovery_Click);
            // 
            // btnUpgrade
            // 
            this.btnUpgrade.Image = ((System.Drawing.Image)(resources.GetObject("btnUpgrade.Image")));
            this.btnUpgrade.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnUpgrade.Name = "btnUpgrade";
            this.btnUpgrade.Size = new System.Drawing.Size(68, 36);
            this.btnUpgrade.Text = "升级";
            this.btnUpgrade.Click += new System.EventHandler(this.btnUpgrade_Click);
            // 
            // btnOk
            // 
            this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnOk.Image = ((System.Drawing.Image)(resources.GetObject("btnOk.Image")));
            this.btnOk.Location = new System.Drawing.Point(626, 8);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 30);
            this.btnOk.TabIndex = 24;
            this.btnOk.Text = "确定";
            this.btnOk.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Visible = false;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnCancel.Image = ((System.Drawing.Image)(resources.GetObject("btnCancel.Image")));
            this.btnCancel.Location = new System.Drawing.Point(707, 8);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 30);
            this.btnCancel.TabIndex = 25;
            this.btnCancel.Text = "取消";
            this.btnCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Visible = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // statusBar
            // 
            this.statusBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.labToolTip});
            this.statusBar.Location = new System.Drawing.Point(0, 550);
            this.statusBar.Name = "statusBar";
            this.statusBar.Size = new System.Drawing.Size(794, 22);
            this.statusBar.SizingGrip = false;
            this.statusBar.TabIndex = 39;
            // 
            // labToolTip
            // 
            this.labToolTip.Name = "labToolTip";
            this.labToolTip.Size = new System.Drawing.Size(159, 17);
            this.labToolTip.Text = "Copyright © 2012 Northwind Studio";
            // 
            // btnExpDirectory
            // 
            this.btnExpDirectory.Enabled = false;
            this.btnExpDirectory.Location = new System.Drawing.Point(737, 428);
            this.btnExpDirectory.Name = "btnExpDirectory";
            this.btnExpDirectory.Size = new System.Drawing.Size(35, 23);
            this.btnExpDirectory.TabIndex = 18;
            this.btnExpDirectory.Text = "...";
            this.btnExpDirectory.UseVisualStyleBackColor = true;
            this.btnExpDirectory.Click += new System.EventHandler(this.btnExpDirectory_Click);
            // 
            // btnExpExeutable
            // 
            this.btnExpExeutable.Enabled = false;
            this.btnExpExeutable.Location = new System.Drawing.Point(737, 455);
            this.btnExpExeutable.Name = "btnExpExeutable";
            this.btnExpExeutable.Size = new System.Drawing.Size(35, 23);
            this.btnExpExeutable.TabIndex = 20;
            this.btnExpExeutable.Text = "...";
            this.btnExpExeutable.UseVisualStyleBackColor = true;
            this.btnExpExeutable.Click += new System.EventHandler(this.btnExpExeutable_Click);
            // 
            // btnModifyRatingDesc
            // 
            this.btnModifyRatingDesc.Enabled = false;
            this.btnModifyRatingDesc.Location = new System.Drawing.Point(517, 363);
            this.btnModifyRatingDesc.Name = "btnModifyRatingDesc";
            this.btnModifyRatingDesc.Size = new System.Drawing.Size(51, 30);
            this.btnModifyRatingDesc.TabIndex = 15;
            this.btnModifyRatingDesc.Text = "修改";
            this.btnModifyRatingDesc.UseVisualStyleBackColor = true;
            this.btnModifyRatingDesc.Click += new System.EventHandler(this.btnAddRatingDesc_Click);
            // 
            // txtWorkDir
            // 
            this.txtWorkDir.Location = new System.Drawing.Point(295, 484);
            this.txtWorkDir.Name = "txtWorkDir";
            this.txtWorkDir.ReadOnly = true;
            this.txtWorkDir.Size = new System.Drawing.Size(440, 21);
            this.txtWorkDir.TabIndex = 21;
            // 
            // btnExpWorkDir
            // 
            this.btnExpWorkDir.Enabled = false;
            this.btnExpWorkDir.Location = new System.Drawing.Point(737, 482);
            this.btnExpWorkDir.Name = "btnExpWorkDir";
            this.btnExpWorkDir.Size = new System.Drawing.Size(35, 23);
            this.btnExpWorkDir.TabIndex = 22;
            this.btnExpWorkDir.Text = "...";
            this.btnExpWorkDir.UseVisualStyleBackColor = true;
            this.btnExpWorkDir.Click += new System.EventHandler(this.btnExpWorkDir_Click);
            // 
            // dtpReleaseDate
            // 
            this.dtpReleaseDate.Enabled = false;
            this.dtpReleaseDate.Location = new System.Drawing.Point(349, 258);
            this.dtpReleaseDate.Name = "dtpReleaseDate";
            this.dtpReleaseDate.Size = new System.Drawing.Size(145, 21);
            this.dtpReleaseDate.TabIndex = 9;
            // 
            // chkEnableReleaseDate
            // 
            this.chkEnableReleaseDate.AutoSize = true;
            this.chkEnableReleaseDate.Enabled = false;
            this.chkEnableReleaseDate.Location = new System.Drawing.Point(296, 260);
            this.chkEnableReleaseDate.Name = "chkEnableReleaseDate";
            this.chkEnableReleaseDate.Size = new System.Drawing.Size(48, 16);
            this.chkEnableReleaseDate.TabIndex = 8;
            this.chkEnableReleaseDate.Text = "有效";
            this.chkEnableReleaseDate.UseVisualStyleBackColor = true;
            this.chkEnableReleaseDate.CheckedChanged += new System.EventHandler(this.chkEnableReleaseDate_CheckedChanged);
            // 
            // txtArgs
            // 
            this.txtArgs.Location = new System.Drawing.Point(296, 511);
            this.txtArgs.Name = "txtArgs";
            this.txtArgs.ReadOnly = true;
            this.txtArgs.Size = new System.Drawing.Size(439, 21);
            this.txtArgs.TabIndex = 23;
            // 
            // treGames
            // 
            this.treGames.Dock = System.Windows.Forms.DockStyle.Left;
            this.treGames.FullRowSelect = true;
            this.treGames.Indent = 10;
            this.treGames.ItemHeight = 15;
            this.treGames.Location = new System.Drawing.Point(0, 39);
            this.treGames.Name = "treGames";
            this.treGames.ShowLines = false;
            this.treGames.Size = new System.Drawing.Size(200, 511);
            this.treGames.TabIndex = 26;
            this.treGames.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treGames_AfterSelect);
            this.treGames.KeyUp += new System.Windows.Forms.KeyEventHandler(this.treGames_KeyUp);
            // 
            // picBoxArt
            // 
            this.picBoxArt.Enabled = false;
            this.picBoxArt.ImageLocation = null;
            this.picBoxArt.Location = new System.Drawing.Point(517, 47);
            this.picBoxArt.Name = "picBoxArt";
            this.picBoxArt.Size = new System.Drawing.Size(256, 256);
            this.picBoxArt.TabIndex = 50;
            // 
            // txtVersion
            // 
            this.txtVersion.Build = 0;
            this.txtVersion.Location = new System.Drawing.Point(295, 101);
            this.txtVersion.Major = 0;
            this.txtVersion.Minor = 0;
            this.txtVersion.Name = "txtVersion";
            this.txtVersion.ReadOnly = true;
            this.txtVersion.Revision = 0;
            this.txtVersion.Size = new System.Drawing.Size(200, 21);
            this.txtVersion.TabIndex = 2;
            // 
            // txtRatingDescriptors
            // 
            this.txtRatingDescriptors.Enabled = false;
            this.txtRatingDescriptors.Location = new System.Drawing.Point(572, 339);
            this.txtRatingDescriptors.Multiline = true;
            this.txtRatingDescriptors.Name = "txtRatingDescriptors";
            this.txtRatingDescriptors.ReadOnly = true;
            this.txtRatingDescriptors.Size = new System.Drawing.Size(200, 80);
            this.txtRatingDescriptors.TabIndex = 16;
            // 
            // txtPublisherWebSite
            // 
            this.txtPublisherWebSite.Location = new System.Drawing.Point(295, 231);
            this.txtPublisherWebSite.Name = "txtPublisherWebSite";
            this.txtPublisherWebSite.ReadOnly = true;
            this.txtPublisherWebSite.Size = new System.Drawing.Size(200, 21);
            this.txtPublisherWebSite.TabIndex = 7;
            // 
            // txtDevelopWebSite
            // 
            this.txtDevelopWebSite.Location = new System.Drawing.Point(295, 177);
            this.txtDevelopWebSite.Name = "txtDevelopWebSite";
            this.txtDevelopWebSite.ReadOnly = true;
            this.txtDevelopWebSite.Size = new System.Drawing.Size(200, 21);
            this.txtDevelopWebSite.TabIndex = 5;
            // 
            // txtRecommended
            // 
            this.txtRecommended.Location = new System.Drawing.Point(445, 312);
            this.txtRecommended.MaxLength = 3;
            this.txtRecommended.Name = "txtRecommended";
            this.txtRecommended.ReadOnly = true;
            this.txtRecommended.Size = new System.Drawing.Size(50, 21);
            this.txtRecommended.TabIndex = 12;
            this.txtRecommended.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtRecommended.Value = 0D;
            // 
            // txtMinimum
            // 
            this.txtMinimum.Location = new System.Drawing.Point(295, 312);
            this.txtMinimum.MaxLength = 3;
            this.txtMinimum.Name = "txtMinimum";
            this.txtMinimum.ReadOnly = true;
            this.txtMinimum.Size = new System.Drawing.Size(50, 21);
            this.txtMinimum.TabIndex = 11;
            this.txtMinimum.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtMinimum.Value = 0D;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(794, 572);
            this.Controls.Add(this.treGames);
            this.Controls.Add(this.picBoxArt);
            this.Controls.Add(this.txtArgs);
            this.Controls.Add(label17);
            this.Controls.Add(this.chkEnableReleaseDate);
            this.Controls.Add(this.dtpReleaseDate);
            this.Controls.Add(this.txtVersion);
            this.Controls.Add(this.btnExpWorkDir);
            this.Controls.Add(this.txtWorkDir);
            this.Controls.Add(labWorkDir);
            this.Controls.Add(this.txtRatingDescriptors);
            this.Controls.Add(this.btnModifyRatingDesc);
            this.Controls.Add(this.btnExpExeutable);
            this.Controls.Add(this.btnExpDirectory);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(label16);
            this.Controls.Add(this.cmbRatingLevel);
            this.Controls.Add(this.txtPublisherWebSite);
            this.Controls.Add(this.txtPublisher);
            this.Controls.Add(this.txtDevelopWebSite);
            this.Controls.Add(this.txtDeveloper);
            this.Controls.Add(label15);
            this.Controls.Add(label14);
            this.Controls.Add(label13);
            this.Controls.Add(label12);
            this.Controls.Add(label11);
            this.Controls.Add(this.txtRecommended);
            this.Controls.Add(label9);
            this.Controls.Add(this.txtMinimum);
            this.Controls.Add(label8);
            this.Controls.Add(this.txtGenre);
            this.Controls.Add(label7);
            this.Controls.Add(label6);
            this.Controls.Add(this.txtDescription);
            this.Controls.Add(label5);
            this.Controls.Add(this.chkForAllUsers);
            this.Controls.Add(this.chkUseVersionFile);
            this.Controls.Add(label4);
            this.Controls.Add(label3);
            this.Controls.Add(this.txtExecutable);
            this.Controls.Add(this.txtDirectory);
            this.Controls.Add(label2);
            this.Controls.Add(this.txtName);
            this.Controls.Add(label1);
            this.Controls.Add(this.statusBar);
            this.Controls.Add(this.toolBar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Win7游戏管理器 ";
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.toolBar.ResumeLayout(false);
            this.toolBar.PerformLayout();
            this.statusBar.ResumeLayout(false);
            this.statusBar.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.TextBox txtDirectory;
        private System.Windows.Forms.TextBox txtExecutable;
        private System.Windows.Forms.CheckBox chkUseVersionFile;
        private System.Windows.Forms.CheckBox chkForAllUsers;
        private System.Windows.Forms.TextBox txtDescription;
        private System.Windows.Forms.TextBox txtGenre;
        private System.Windows.Forms.TextBox txtDeveloper;
        private System.Windows.Forms.TextBox txtPublisher;
        private System.Windows.Forms.ComboBox cmbRatingLevel;
        private System.Windows.Forms.ToolStrip toolBar;
        private System.Windows.Forms.ToolStripButton btnAdd;
        private System.Windows.Forms.ToolStripButton btnModify;
        private System.Windows.Forms.ToolStripButton btnDelete;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.StatusStrip statusBar;
        private System.Windows.Forms.Button btnExpDirectory;
        private System.Windows.Forms.Button btnExpExeutable;
        private System.Windows.Forms.ToolStripStatusLabel labToolTip;
        private System.Windows.Forms.ToolStripButton btnRefresh;
        private System.Windows.Forms.Button btnModifyRatingDesc;
        private RatingDescriptorTextBox txtRatingDescriptors;
        private System.Windows.Forms.TextBox txtWorkDir;
        private System.Windows.Forms.Button btnExpWorkDir;
        private VersionTextBox txtVersion;
        private System.Windows.Forms.DateTimePicker dtpReleaseDate;
        private System.Windows.Forms.CheckBox chkEnableReleaseDate;
        private PerformanceRatingMarkTextBox txtMinimum;
        private PerformanceRatingMarkTextBox txtRecommended;
        private UrlTextBox txtDevelopWebSite;
        private UrlTextBox txtPublisherWebSite;
        private System.Windows.Forms.TextBox txtArgs;
        private BoxArtImage picBoxArt;
        private GameTreeView treGames;
        private System.Windows.Forms.ToolStripButton btnGuide;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton btnRecovery;
        private System.Windows.Forms.ToolStripButton btnUpgrade;
        private System.Windows.Forms.ToolStripButton btnHelp;
    }
}
