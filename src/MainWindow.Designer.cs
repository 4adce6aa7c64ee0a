using Localization;

namespace MBOXConverterWizard {
  public partial class MainWindow : System.Windows.Forms.Form {
    private void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainWindow));
      mainTabs = new System.Windows.Forms.TabControl();
      configTabPage = new System.Windows.Forms.TabPage();
      connectButton = new System.Windows.Forms.Button();
      buttonImages = new System.Windows.Forms.ImageList(this.components);
      nextButton = new System.Windows.Forms.Button();
      configPanel = new System.Windows.Forms.Panel();
      headerLabel = new System.Windows.Forms.Label();
      uiPanel = new System.Windows.Forms.Panel();
      FlattenFoldersCheckBox = new System.Windows.Forms.CheckBox();
      journalLabel = new System.Windows.Forms.Label();
      ImpersonateCheckBox = new System.Windows.Forms.CheckBox();
      folderLanguageCombo = new System.Windows.Forms.ComboBox();
      LocalizeFolderNamesCheckBox = new System.Windows.Forms.CheckBox();
      fileGrid = new System.Windows.Forms.DataGridView();
      noteLabel = new System.Windows.Forms.Label();
      hintLabel = new System.Windows.Forms.Label();
      portTextBox = new System.Windows.Forms.TextBox();
      portLabel = new System.Windows.Forms.Label();
      serverTextBox = new System.Windows.Forms.TextBox();
      serverLabel = new System.Windows.Forms.Label();
      advancedCheckBox = new System.Windows.Forms.CheckBox();
      itemCombo = new System.Windows.Forms.ComboBox();
      cloudRadio = new System.Windows.Forms.RadioButton();
      serverRadio = new System.Windows.Forms.RadioButton();
      notesRadio = new System.Windows.Forms.RadioButton();
      profileCheckBox = new System.Windows.Forms.CheckBox();
      folderCombo = new System.Windows.Forms.ComboBox();
      folderLabel = new System.Windows.Forms.Label();
      userNameLabel = new System.Windows.Forms.Label();
      userNameTextBox = new System.Windows.Forms.TextBox();
      passwordLabel = new System.Windows.Forms.Label();
      passwordTextBox = new System.Windows.Forms.TextBox();
      browseOutputButton = new System.Windows.Forms.Button();
      outputLabel = new System.Windows.Forms.Label();
      formatLabel = new System.Windows.Forms.Label();
      formatCombo = new System.Windows.Forms.ComboBox();
      DestinationTextBox = new System.Windows.Forms.TextBox();
      statusLabel = new System.Windows.Forms.Label();
      progressBar = new System.Windows.Forms.ProgressBar();
      detailsGroupBox = new System.Windows.Forms.GroupBox();
      stopScanButton = new System.Windows.Forms.Button();
      processingLabel = new System.Windows.Forms.Label();
      detailsProgressBar = new System.Windows.Forms.ProgressBar();
      arrowLabel = new System.Windows.Forms.Label();
      browseFilesButton = new System.Windows.Forms.Button();
      browseButton = new System.Windows.Forms.Button();
      sourcePathTextBox = new System.Windows.Forms.TextBox();
      messageLabel = new System.Windows.Forms.Label();
      folderTree = new System.Windows.Forms.TreeView();
      treeImages = new System.Windows.Forms.ImageList(this.components);
      optionsGroupBox = new System.Windows.Forms.GroupBox();
      optionsLink = new System.Windows.Forms.LinkLabel();
      relayRadio = new System.Windows.Forms.RadioButton();
      keepRadio = new System.Windows.Forms.RadioButton();
      pathLabel = new System.Windows.Forms.Label();
      defaultFolderRadio = new System.Windows.Forms.RadioButton();
      customFolderRadio = new System.Windows.Forms.RadioButton();
      infoTextBox = new System.Windows.Forms.RichTextBox();
      backButton = new System.Windows.Forms.Button();
      legendPanel = new System.Windows.Forms.Panel();
      pendingLabel = new System.Windows.Forms.Label();
      pendingSwatch = new System.Windows.Forms.Panel();
      legendSeparator = new System.Windows.Forms.Panel();
      doneLabel = new System.Windows.Forms.Label();
      doneSwatch = new System.Windows.Forms.Panel();
      runningLabel = new System.Windows.Forms.Label();
      runningSwatch = new System.Windows.Forms.Panel();
      legendTitleLabel = new System.Windows.Forms.Label();
      topLabel = new System.Windows.Forms.Label();
      configFooterPanel = new System.Windows.Forms.Panel();
      openLogButton = new System.Windows.Forms.Button();
      footerBackButton = new System.Windows.Forms.Button();
      selectionTabPage = new System.Windows.Forms.TabPage();
      selectionPanel = new System.Windows.Forms.Panel();
      selectionFooterPanel = new System.Windows.Forms.Panel();
      exportButton = new System.Windows.Forms.Button();
      selectionNextButton = new System.Windows.Forms.Button();
      rowsGroupBox = new System.Windows.Forms.GroupBox();
      rowsGrid = new System.Windows.Forms.DataGridView();
      aboutTabPage = new System.Windows.Forms.TabPage();
      logoPictureBox = new System.Windows.Forms.PictureBox();
      legalLabel = new System.Windows.Forms.Label();
      legalLink = new System.Windows.Forms.LinkLabel();
      supportLabel = new System.Windows.Forms.Label();
      supportLink = new System.Windows.Forms.LinkLabel();
      siteLabel = new System.Windows.Forms.Label();
      siteLink = new System.Windows.Forms.LinkLabel();
      productLabel = new System.Windows.Forms.Label();
      versionLabel = new System.Windows.Forms.Label();
      titleLabel = new System.Windows.Forms.Label();
      stepImages = new System.Windows.Forms.ImageList(this.components);
      bannerPanel = new System.Windows.Forms.Panel();
      bannerSubtitleLabel = new System.Windows.Forms.Label();
      bannerTitleLabel = new System.Windows.Forms.Label();
      menuItem1 = new System.Windows.Forms.ToolStripMenuItem();
      menuSeparator1 = new System.Windows.Forms.ToolStripSeparator();
      menuItem2 = new System.Windows.Forms.ToolStripMenuItem();
      menuSeparator2 = new System.Windows.Forms.ToolStripSeparator();
      menuItem3 = new System.Windows.Forms.ToolStripMenuItem();
      menuItem4 = new System.Windows.Forms.ToolStripMenuItem();
      menuSeparator3 = new System.Windows.Forms.ToolStripSeparator();
      menuItem5 = new System.Windows.Forms.ToolStripMenuItem();
      menuItem6 = new System.Windows.Forms.ToolStripMenuItem();
      treeContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
      folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
      saveFileDialog = new System.Windows.Forms.SaveFileDialog();
      logFileDialog = new System.Windows.Forms.OpenFileDialog();
      conversionWorker = new System.ComponentModel.BackgroundWorker();
      exportWorker = new System.ComponentModel.BackgroundWorker();
      sourceFileDialog = new System.Windows.Forms.OpenFileDialog();
      scanWorker = new System.ComponentModel.BackgroundWorker();
      userColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
      pathColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
      passwordColumn = new System.Windows.Forms.DataGridViewButtonColumn();
      rowContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
      nameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
      descriptionColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
      actionColumn = new System.Windows.Forms.DataGridViewButtonColumn();
      this.mainTabs.SuspendLayout();
      this.configTabPage.SuspendLayout();
      this.configPanel.SuspendLayout();
      this.uiPanel.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.fileGrid)).BeginInit();
      this.detailsGroupBox.SuspendLayout();
      this.optionsGroupBox.SuspendLayout();
      this.legendPanel.SuspendLayout();
      this.configFooterPanel.SuspendLayout();
      this.selectionTabPage.SuspendLayout();
      this.selectionPanel.SuspendLayout();
      this.selectionFooterPanel.SuspendLayout();
      this.rowsGroupBox.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.rowsGrid)).BeginInit();
      this.aboutTabPage.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).BeginInit();
      this.bannerPanel.SuspendLayout();
      this.SuspendLayout();
      // 
      // mainTabs
      // 
      this.mainTabs.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.mainTabs.Controls.Add(this.configTabPage);
      this.mainTabs.Controls.Add(this.selectionTabPage);
      this.mainTabs.Controls.Add(this.aboutTabPage);
      this.mainTabs.Font = new System.Drawing.Font(StringTable.GetString(1089), 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.mainTabs.ImageList = this.buttonImages;
      this.mainTabs.ItemSize = new System.Drawing.Size(94, 21);
      this.mainTabs.Location = new System.Drawing.Point(9, 122);
      this.mainTabs.Margin = new System.Windows.Forms.Padding(4);
      this.mainTabs.Multiline = true;
      this.mainTabs.Name = StringTable.GetString(9145);
      this.mainTabs.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this.mainTabs.SelectedIndex = 0;
      this.mainTabs.ShowToolTips = true;
      this.mainTabs.Size = new System.Drawing.Size(910, 548);
      this.mainTabs.TabIndex = 18;
      this.mainTabs.SelectedIndexChanged += new System.EventHandler(this.OnNextClicked);
      this.mainTabs.Click += new System.EventHandler(this.UpdateActionButton);
      // 
      // configTabPage
      // 
      this.configTabPage.Controls.Add(this.connectButton);
      this.configTabPage.Controls.Add(this.nextButton);
      this.configTabPage.Controls.Add(this.configPanel);
      this.configTabPage.Controls.Add(this.infoTextBox);
      this.configTabPage.Controls.Add(this.backButton);
      this.configTabPage.Controls.Add(this.legendPanel);
      this.configTabPage.Controls.Add(this.topLabel);
      this.configTabPage.Controls.Add(this.configFooterPanel);
      this.configTabPage.ImageKey = StringTable.GetString(9158);
      this.configTabPage.Location = new System.Drawing.Point(4, 25);
      this.configTabPage.Margin = new System.Windows.Forms.Padding(4);
      this.configTabPage.Name = StringTable.GetString(9171);
      this.configTabPage.Padding = new System.Windows.Forms.Padding(4);
      this.configTabPage.Size = new System.Drawing.Size(902, 519);
      this.configTabPage.TabIndex = 0;
      this.configTabPage.Text = StringTable.GetString(5051);
      this.configTabPage.ToolTipText = StringTable.GetString(9190);
      this.configTabPage.UseVisualStyleBackColor = true;
      this.configTabPage.Click += new System.EventHandler(this.OnFormShown);
      // 
      // connectButton
      // 
      this.connectButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.connectButton.BackColor = System.Drawing.Color.Transparent;
      this.connectButton.Font = new System.Drawing.Font(StringTable.GetString(1089), 9.75F, System.Drawing.FontStyle.Bold);
      this.connectButton.ImageKey = StringTable.GetString(1415);
      this.connectButton.ImageList = this.buttonImages;
      this.connectButton.Location = new System.Drawing.Point(754, 459);
      this.connectButton.Margin = new System.Windows.Forms.Padding(4);
      this.connectButton.Name = StringTable.GetString(1464);
      this.connectButton.Size = new System.Drawing.Size(131, 38);
      this.connectButton.TabIndex = 7;
      this.connectButton.Text = StringTable.GetString(5124);
      this.connectButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
      this.connectButton.UseVisualStyleBackColor = false;
      this.connectButton.Click += new System.EventHandler(this.OnConnectClicked);
      // 
      // buttonImages
      // 
      this.buttonImages.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
      this.buttonImages.ImageSize = new System.Drawing.Size(16, 16);
      this.buttonImages.TransparentColor = System.Drawing.Color.White;
      // 
      // nextButton
      // 
      this.nextButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.nextButton.BackColor = System.Drawing.Color.Transparent;
      this.nextButton.Font = new System.Drawing.Font(StringTable.GetString(1089), 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.nextButton.ForeColor = System.Drawing.Color.Black;
      this.nextButton.ImageKey = StringTable.GetString(1415);
      this.nextButton.ImageList = this.buttonImages;
      this.nextButton.Location = new System.Drawing.Point(611, 459);
      this.nextButton.Margin = new System.Windows.Forms.Padding(4);
      this.nextButton.Name = StringTable.GetString(1424);
      this.nextButton.Size = new System.Drawing.Size(131, 38);
      this.nextButton.TabIndex = 23;
      this.nextButton.Text = StringTable.GetString(9247);
      this.nextButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
      this.nextButton.UseVisualStyleBackColor = false;
      this.nextButton.Click += new System.EventHandler(this.OnConfigNextClicked);
      // 
      // configPanel
      // 
      this.configPanel.BackColor = System.Drawing.Color.White;
      this.configPanel.Controls.Add(this.headerLabel);
      this.configPanel.Controls.Add(this.uiPanel);
      this.configPanel.Controls.Add(this.detailsGroupBox);
      this.configPanel.Controls.Add(this.arrowLabel);
      this.configPanel.Controls.Add(this.browseFilesButton);
      this.configPanel.Controls.Add(this.browseButton);
      this.configPanel.Controls.Add(this.sourcePathTextBox);
      this.configPanel.Controls.Add(this.messageLabel);
      this.configPanel.Controls.Add(this.folderTree);
      this.configPanel.Controls.Add(this.optionsGroupBox);
      this.configPanel.Controls.Add(this.pathLabel);
      this.configPanel.Controls.Add(this.defaultFolderRadio);
      this.configPanel.Controls.Add(this.customFolderRadio);
      this.configPanel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.configPanel.Location = new System.Drawing.Point(4, 4);
      this.configPanel.Margin = new System.Windows.Forms.Padding(4);
      this.configPanel.Name = StringTable.GetString(9272);
      this.configPanel.Size = new System.Drawing.Size(894, 435);
      this.configPanel.TabIndex = 22;
      this.configPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.OnSidebarPaint);
      // 
      // headerLabel
      // 
      this.headerLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.headerLabel.AutoSize = true;
      this.headerLabel.Font = new System.Drawing.Font(StringTable.GetString(1089), 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.headerLabel.Location = new System.Drawing.Point(24, 23);
      this.headerLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.headerLabel.Name = StringTable.GetString(9305);
      this.headerLabel.Size = new System.Drawing.Size(0, 20);
      this.headerLabel.TabIndex = 97;
      // 
      // uiPanel
      // 
      this.uiPanel.BackColor = System.Drawing.Color.White;
      this.uiPanel.Controls.Add(this.FlattenFoldersCheckBox);
      this.uiPanel.Controls.Add(this.journalLabel);
      this.uiPanel.Controls.Add(this.ImpersonateCheckBox);
      this.uiPanel.Controls.Add(this.folderLanguageCombo);
      this.uiPanel.Controls.Add(this.LocalizeFolderNamesCheckBox);
      this.uiPanel.Controls.Add(this.fileGrid);
      this.uiPanel.Controls.Add(this.noteLabel);
      this.uiPanel.Controls.Add(this.hintLabel);
      this.uiPanel.Controls.Add(this.portTextBox);
      this.uiPanel.Controls.Add(this.portLabel);
      this.uiPanel.Controls.Add(this.serverTextBox);
      this.uiPanel.Controls.Add(this.serverLabel);
      this.uiPanel.Controls.Add(this.advancedCheckBox);
      this.uiPanel.Controls.Add(this.itemCombo);
      this.uiPanel.Controls.Add(this.cloudRadio);
      this.uiPanel.Controls.Add(this.serverRadio);
      this.uiPanel.Controls.Add(this.notesRadio);
      this.uiPanel.Controls.Add(this.profileCheckBox);
      this.uiPanel.Controls.Add(this.folderCombo);
      this.uiPanel.Controls.Add(this.folderLabel);
      this.uiPanel.Controls.Add(this.userNameLabel);
      this.uiPanel.Controls.Add(this.userNameTextBox);
      this.uiPanel.Controls.Add(this.passwordLabel);
      this.uiPanel.Controls.Add(this.passwordTextBox);
      this.uiPanel.Controls.Add(this.browseOutputButton);
      this.uiPanel.Controls.Add(this.outputLabel);
      this.uiPanel.Controls.Add(this.formatLabel);
      this.uiPanel.Controls.Add(this.formatCombo);
      this.uiPanel.Controls.Add(this.DestinationTextBox);
      this.uiPanel.Controls.Add(this.statusLabel);
      this.uiPanel.Controls.Add(this.progressBar);
      this.uiPanel.Location = new System.Drawing.Point(0, 0);
      this.uiPanel.Margin = new System.Windows.Forms.Padding(4);
      this.uiPanel.Name = StringTable.GetString(9320);
      this.uiPanel.Size = new System.Drawing.Size(894, 435);
      this.uiPanel.TabIndex = 91;
      // 
      // FlattenFoldersCheckBox
      // 
      this.FlattenFoldersCheckBox.AutoSize = true;
      this.FlattenFoldersCheckBox.Font = new System.Drawing.Font(StringTable.GetString(1089), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.FlattenFoldersCheckBox.ForeColor = System.Drawing.Color.DarkGreen;
      this.FlattenFoldersCheckBox.Location = new System.Drawing.Point(251, 247);
      this.FlattenFoldersCheckBox.Name = StringTable.GetString(9343);
      this.FlattenFoldersCheckBox.Size = new System.Drawing.Size(200, 22);
      this.FlattenFoldersCheckBox.TabIndex = 202;
      this.FlattenFoldersCheckBox.Text = StringTable.GetString(9388);
      this.FlattenFoldersCheckBox.UseVisualStyleBackColor = true;
      this.FlattenFoldersCheckBox.Visible = false;
      // 
      // journalLabel
      // 
      this.journalLabel.Font = new System.Drawing.Font(StringTable.GetString(9435), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.journalLabel.ForeColor = System.Drawing.Color.Black;
      this.journalLabel.Location = new System.Drawing.Point(246, 153);
      this.journalLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.journalLabel.Name = StringTable.GetString(9448);
      this.journalLabel.Size = new System.Drawing.Size(561, 22);
      this.journalLabel.TabIndex = 201;
      this.journalLabel.Text = StringTable.GetString(9485);
      this.journalLabel.Visible = false;
      // 
      // ImpersonateCheckBox
      // 
      this.ImpersonateCheckBox.AutoSize = true;
      this.ImpersonateCheckBox.Enabled = false;
      this.ImpersonateCheckBox.Font = new System.Drawing.Font(StringTable.GetString(1089), 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.ImpersonateCheckBox.ForeColor = System.Drawing.Color.Blue;
      this.ImpersonateCheckBox.Location = new System.Drawing.Point(251, 130);
      this.ImpersonateCheckBox.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
      this.ImpersonateCheckBox.Name = StringTable.GetString(9629);
      this.ImpersonateCheckBox.Size = new System.Drawing.Size(142, 24);
      this.ImpersonateCheckBox.TabIndex = 200;
      this.ImpersonateCheckBox.Text = StringTable.GetString(9656);
      this.ImpersonateCheckBox.UseVisualStyleBackColor = true;
      this.ImpersonateCheckBox.Visible = false;
      this.ImpersonateCheckBox.CheckedChanged += new System.EventHandler(this.UpdateRunButtonText);
      // 
      // folderLanguageCombo
      // 
      this.folderLanguageCombo.DisplayMember = StringTable.GetString(6006);
      this.folderLanguageCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.folderLanguageCombo.Enabled = false;
      this.folderLanguageCombo.Font = new System.Drawing.Font(StringTable.GetString(1089), 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.folderLanguageCombo.FormattingEnabled = true;
      this.folderLanguageCombo.Items.AddRange(new object[] {
            StringTable.GetString(9677),
            StringTable.GetString(9692),
            StringTable.GetString(9703),
            StringTable.GetString(9716),
            StringTable.GetString(9729),
            StringTable.GetString(9744),
            StringTable.GetString(9759),
            StringTable.GetString(9778),
            StringTable.GetString(9789)});
      this.folderLanguageCombo.Location = new System.Drawing.Point(462, 104);
      this.folderLanguageCombo.Name = StringTable.GetString(9804);
      this.folderLanguageCombo.Size = new System.Drawing.Size(215, 26);
      this.folderLanguageCombo.TabIndex = 199;
      this.folderLanguageCombo.SelectedIndexChanged += new System.EventHandler(this.CaptureFolderLanguage);
      // 
      // LocalizeFolderNamesCheckBox
      // 
      this.LocalizeFolderNamesCheckBox.AutoSize = true;
      this.LocalizeFolderNamesCheckBox.Checked = true;
      this.LocalizeFolderNamesCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
      this.LocalizeFolderNamesCheckBox.Font = new System.Drawing.Font(StringTable.GetString(1089), 9.75F);
      this.LocalizeFolderNamesCheckBox.Location = new System.Drawing.Point(251, 104);
      this.LocalizeFolderNamesCheckBox.Name = StringTable.GetString(9837);
      this.LocalizeFolderNamesCheckBox.Size = new System.Drawing.Size(185, 24);
      this.LocalizeFolderNamesCheckBox.TabIndex = 198;
      this.LocalizeFolderNamesCheckBox.Text = StringTable.GetString(9870);
      this.LocalizeFolderNamesCheckBox.UseVisualStyleBackColor = true;
      this.LocalizeFolderNamesCheckBox.CheckedChanged += new System.EventHandler(this.ToggleFolderLanguageCombo);
      // 
      // fileGrid
      // 
      this.fileGrid.BackgroundColor = System.Drawing.SystemColors.Control;
      this.fileGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.fileGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.fileGrid.Location = new System.Drawing.Point(380, 314);
      this.fileGrid.Name = StringTable.GetString(9901);
      this.fileGrid.RowHeadersVisible = false;
      this.fileGrid.RowTemplate.Height = 24;
      this.fileGrid.Size = new System.Drawing.Size(240, 39);
      this.fileGrid.TabIndex = 195;
      this.fileGrid.Visible = false;
      // 
      // noteLabel
      // 
      this.noteLabel.AutoSize = true;
      this.noteLabel.BackColor = System.Drawing.Color.Transparent;
      this.noteLabel.Font = new System.Drawing.Font(StringTable.GetString(1089), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.noteLabel.ForeColor = System.Drawing.Color.Black;
      this.noteLabel.Location = new System.Drawing.Point(248, 411);
      this.noteLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.noteLabel.Name = StringTable.GetString(9938);
      this.noteLabel.Size = new System.Drawing.Size(224, 18);
      this.noteLabel.TabIndex = 194;
      this.noteLabel.Text = StringTable.GetString(9975);
      this.noteLabel.Visible = false;
      // 
      // hintLabel
      // 
      this.hintLabel.AutoSize = true;
      this.hintLabel.BackColor = System.Drawing.Color.Transparent;
      this.hintLabel.Font = new System.Drawing.Font(StringTable.GetString(1089), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.hintLabel.ForeColor = System.Drawing.Color.Black;
      this.hintLabel.Location = new System.Drawing.Point(44, 382);
      this.hintLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.hintLabel.Name = StringTable.GetString(10036);
      this.hintLabel.Size = new System.Drawing.Size(423, 18);
      this.hintLabel.TabIndex = 193;
      this.hintLabel.Text = StringTable.GetString(10065);
      this.hintLabel.Visible = false;
      // 
      // portTextBox
      // 
      this.portTextBox.BackColor = System.Drawing.Color.White;
      this.portTextBox.Font = new System.Drawing.Font(StringTable.GetString(1089), 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.portTextBox.Location = new System.Drawing.Point(668, 272);
      this.portTextBox.Margin = new System.Windows.Forms.Padding(4);
      this.portTextBox.Name = StringTable.GetString(10182);
      this.portTextBox.Size = new System.Drawing.Size(86, 27);
      this.portTextBox.TabIndex = 190;
      this.portTextBox.Text = StringTable.GetString(10209);
      this.portTextBox.Visible = false;
      // 
      // portLabel
      // 
      this.portLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.portLabel.AutoSize = true;
      this.portLabel.BackColor = System.Drawing.Color.Transparent;
      this.portLabel.Font = new System.Drawing.Font(StringTable.GetString(1089), 11.25F);
      this.portLabel.ForeColor = System.Drawing.Color.Black;
      this.portLabel.Location = new System.Drawing.Point(505, 276);
      this.portLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.portLabel.Name = StringTable.GetString(10216);
      this.portLabel.Size = new System.Drawing.Size(152, 23);
      this.portLabel.TabIndex = 192;
      this.portLabel.Text = StringTable.GetString(10239);
      this.portLabel.Visible = false;
      // 
      // serverTextBox
      // 
      this.serverTextBox.BackColor = System.Drawing.Color.White;
      this.serverTextBox.Font = new System.Drawing.Font(StringTable.GetString(1089), 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.serverTextBox.Location = new System.Drawing.Point(251, 272);
      this.serverTextBox.Margin = new System.Windows.Forms.Padding(4);
      this.serverTextBox.Name = StringTable.GetString(10268);
      this.serverTextBox.Size = new System.Drawing.Size(222, 27);
      this.serverTextBox.TabIndex = 189;
      this.serverTextBox.Visible = false;
      // 
      // serverLabel
      // 
      this.serverLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.serverLabel.AutoSize = true;
      this.serverLabel.BackColor = System.Drawing.Color.Transparent;
      this.serverLabel.Font = new System.Drawing.Font(StringTable.GetString(1089), 11.25F);
      this.serverLabel.ForeColor = System.Drawing.Color.Black;
      this.serverLabel.Location = new System.Drawing.Point(79, 276);
      this.serverLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.serverLabel.Name = StringTable.GetString(10291);
      this.serverLabel.Size = new System.Drawing.Size(124, 23);
      this.serverLabel.TabIndex = 191;
      this.serverLabel.Text = StringTable.GetString(10310);
      this.serverLabel.Visible = false;
      // 
      // advancedCheckBox
      // 
      this.advancedCheckBox.AutoSize = true;
      this.advancedCheckBox.Location = new System.Drawing.Point(611, 53);
      this.advancedCheckBox.Name = StringTable.GetString(10333);
      this.advancedCheckBox.Size = new System.Drawing.Size(192, 24);
      this.advancedCheckBox.TabIndex = 188;
      this.advancedCheckBox.Text = StringTable.GetString(10372);
      this.advancedCheckBox.UseVisualStyleBackColor = true;
      this.advancedCheckBox.Visible = false;
      // 
      // itemCombo
      // 
      this.itemCombo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.itemCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.itemCombo.Font = new System.Drawing.Font(StringTable.GetString(1089), 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.itemCombo.FormattingEnabled = true;
      this.itemCombo.Items.AddRange(new object[] {
            StringTable.GetString(10405),
            StringTable.GetString(10460),
            StringTable.GetString(10529),
            StringTable.GetString(10598),
            StringTable.GetString(10667),
            StringTable.GetString(10754),
            StringTable.GetString(10799),
            StringTable.GetString(10856),
            StringTable.GetString(10925),
            StringTable.GetString(10994)});
      this.itemCombo.Location = new System.Drawing.Point(603, 10);
      this.itemCombo.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
      this.itemCombo.Name = StringTable.GetString(11023);
      this.itemCombo.Size = new System.Drawing.Size(279, 26);
      this.itemCombo.TabIndex = 130;
      this.itemCombo.Visible = false;
      this.itemCombo.SelectedIndexChanged += new System.EventHandler(this.OnItemComboChanged);
      // 
      // cloudRadio
      // 
      this.cloudRadio.AutoSize = true;
      this.cloudRadio.Font = new System.Drawing.Font(StringTable.GetString(1089), 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.cloudRadio.Location = new System.Drawing.Point(476, 10);
      this.cloudRadio.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
      this.cloudRadio.Name = StringTable.GetString(11042);
      this.cloudRadio.Size = new System.Drawing.Size(123, 24);
      this.cloudRadio.TabIndex = 129;
      this.cloudRadio.Text = StringTable.GetString(11067);
      this.cloudRadio.UseVisualStyleBackColor = true;
      this.cloudRadio.Visible = false;
      this.cloudRadio.CheckedChanged += new System.EventHandler(this.ResetDateOptions);
      // 
      // serverRadio
      // 
      this.serverRadio.AutoSize = true;
      this.serverRadio.Font = new System.Drawing.Font(StringTable.GetString(1089), 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.serverRadio.Location = new System.Drawing.Point(284, 10);
      this.serverRadio.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
      this.serverRadio.Name = StringTable.GetString(11086);
      this.serverRadio.Size = new System.Drawing.Size(113, 24);
      this.serverRadio.TabIndex = 128;
      this.serverRadio.Text = StringTable.GetString(11111);
      this.serverRadio.UseVisualStyleBackColor = true;
      this.serverRadio.Visible = false;
      this.serverRadio.CheckedChanged += new System.EventHandler(this.InitializeDateOptions);
      // 
      // notesRadio
      // 
      this.notesRadio.AutoSize = true;
      this.notesRadio.Checked = true;
      this.notesRadio.Font = new System.Drawing.Font(StringTable.GetString(1089), 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.notesRadio.Location = new System.Drawing.Point(21, 10);
      this.notesRadio.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
      this.notesRadio.Name = StringTable.GetString(11128);
      this.notesRadio.Size = new System.Drawing.Size(183, 24);
      this.notesRadio.TabIndex = 127;
      this.notesRadio.TabStop = true;
      this.notesRadio.Text = StringTable.GetString(11153);
      this.notesRadio.UseVisualStyleBackColor = true;
      this.notesRadio.Visible = false;
      this.notesRadio.CheckedChanged += new System.EventHandler(this.OnNotesRadioChanged);
      // 
      // profileCheckBox
      // 
      this.profileCheckBox.AutoSize = true;
      this.profileCheckBox.Font = new System.Drawing.Font(StringTable.GetString(1089), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.profileCheckBox.Location = new System.Drawing.Point(251, 81);
      this.profileCheckBox.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
      this.profileCheckBox.Name = StringTable.GetString(11186);
      this.profileCheckBox.Size = new System.Drawing.Size(308, 22);
      this.profileCheckBox.TabIndex = 124;
      this.profileCheckBox.Text = StringTable.GetString(11209);
      this.profileCheckBox.UseVisualStyleBackColor = true;
      this.profileCheckBox.Visible = false;
      // 
      // folderCombo
      // 
      this.folderCombo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.folderCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.folderCombo.Font = new System.Drawing.Font(StringTable.GetString(1089), 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.folderCombo.FormattingEnabled = true;
      this.folderCombo.Items.AddRange(new object[] {
            StringTable.GetString(10405),
            StringTable.GetString(10460),
            StringTable.GetString(10529),
            StringTable.GetString(10598),
            StringTable.GetString(10667),
            StringTable.GetString(10754),
            StringTable.GetString(10799),
            StringTable.GetString(10856),
            StringTable.GetString(10925),
            StringTable.GetString(10994)});
      this.folderCombo.Location = new System.Drawing.Point(251, 274);
      this.folderCombo.Margin = new System.Windows.Forms.Padding(4);
      this.folderCombo.Name = StringTable.GetString(11278);
      this.folderCombo.Size = new System.Drawing.Size(587, 26);
      this.folderCombo.TabIndex = 122;
      this.folderCombo.SelectedIndexChanged += new System.EventHandler(this.OnFolderComboChanged);
      // 
      // folderLabel
      // 
      this.folderLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.folderLabel.AutoSize = true;
      this.folderLabel.BackColor = System.Drawing.Color.Transparent;
      this.folderLabel.Font = new System.Drawing.Font(StringTable.GetString(1089), 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.folderLabel.ForeColor = System.Drawing.Color.Black;
      this.folderLabel.Location = new System.Drawing.Point(24, 277);
      this.folderLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.folderLabel.Name = StringTable.GetString(11315);
      this.folderLabel.Size = new System.Drawing.Size(211, 23);
      this.folderLabel.TabIndex = 121;
      this.folderLabel.Text = StringTable.GetString(11346);
      // 
      // userNameLabel
      // 
      this.userNameLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.userNameLabel.AutoSize = true;
      this.userNameLabel.BackColor = System.Drawing.Color.Transparent;
      this.userNameLabel.Font = new System.Drawing.Font(StringTable.GetString(1089), 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.userNameLabel.ForeColor = System.Drawing.Color.Black;
      this.userNameLabel.Location = new System.Drawing.Point(21, 174);
      this.userNameLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.userNameLabel.Name = StringTable.GetString(11387);
      this.userNameLabel.Size = new System.Drawing.Size(208, 23);
      this.userNameLabel.TabIndex = 120;
      this.userNameLabel.Text = StringTable.GetString(11426);
      this.userNameLabel.Visible = false;
      // 
      // userNameTextBox
      // 
      this.userNameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.userNameTextBox.BackColor = System.Drawing.Color.White;
      this.userNameTextBox.Font = new System.Drawing.Font(StringTable.GetString(1089), 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.userNameTextBox.Location = new System.Drawing.Point(251, 176);
      this.userNameTextBox.Margin = new System.Windows.Forms.Padding(4);
      this.userNameTextBox.Name = StringTable.GetString(11465);
      this.userNameTextBox.Size = new System.Drawing.Size(587, 27);
      this.userNameTextBox.TabIndex = 117;
      this.userNameTextBox.Visible = false;
      // 
      // passwordLabel
      // 
      this.passwordLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.passwordLabel.AutoSize = true;
      this.passwordLabel.BackColor = System.Drawing.Color.Transparent;
      this.passwordLabel.Font = new System.Drawing.Font(StringTable.GetString(1089), 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.passwordLabel.ForeColor = System.Drawing.Color.Black;
      this.passwordLabel.Location = new System.Drawing.Point(113, 215);
      this.passwordLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.passwordLabel.Name = StringTable.GetString(11508);
      this.passwordLabel.Size = new System.Drawing.Size(116, 23);
      this.passwordLabel.TabIndex = 118;
      this.passwordLabel.Text = StringTable.GetString(11543);
      this.passwordLabel.Visible = false;
      // 
      // passwordTextBox
      // 
      this.passwordTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.passwordTextBox.BackColor = System.Drawing.Color.White;
      this.passwordTextBox.Font = new System.Drawing.Font(StringTable.GetString(1089), 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.passwordTextBox.Location = new System.Drawing.Point(251, 214);
      this.passwordTextBox.Margin = new System.Windows.Forms.Padding(4);
      this.passwordTextBox.Name = StringTable.GetString(11564);
      this.passwordTextBox.Size = new System.Drawing.Size(587, 27);
      this.passwordTextBox.TabIndex = 119;
      this.passwordTextBox.UseSystemPasswordChar = true;
      this.passwordTextBox.Visible = false;
      // 
      // browseOutputButton
      // 
      this.browseOutputButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.browseOutputButton.BackColor = System.Drawing.Color.Transparent;
      this.browseOutputButton.FlatAppearance.BorderColor = System.Drawing.Color.Black;
      this.browseOutputButton.FlatAppearance.BorderSize = 0;
      this.browseOutputButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.browseOutputButton.Font = new System.Drawing.Font(StringTable.GetString(11603), 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.browseOutputButton.ForeColor = System.Drawing.Color.White;
      this.browseOutputButton.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.GetString(11646))));
      this.browseOutputButton.Location = new System.Drawing.Point(850, 173);
      this.browseOutputButton.Margin = new System.Windows.Forms.Padding(4);
      this.browseOutputButton.Name = StringTable.GetString(11673);
      this.browseOutputButton.Size = new System.Drawing.Size(37, 36);
      this.browseOutputButton.TabIndex = 116;
      this.browseOutputButton.UseVisualStyleBackColor = false;
      this.browseOutputButton.Click += new System.EventHandler(this.BrowseOutputFolder);
      // 
      // outputLabel
      // 
      this.outputLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.outputLabel.AutoSize = true;
      this.outputLabel.BackColor = System.Drawing.Color.Transparent;
      this.outputLabel.Font = new System.Drawing.Font(StringTable.GetString(1089), 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.outputLabel.ForeColor = System.Drawing.Color.Black;
      this.outputLabel.Location = new System.Drawing.Point(48, 180);
      this.outputLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.outputLabel.Name = StringTable.GetString(11688);
      this.outputLabel.Size = new System.Drawing.Size(183, 23);
      this.outputLabel.TabIndex = 115;
      this.outputLabel.Text = StringTable.GetString(11701);
      // 
      // formatLabel
      // 
      this.formatLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.formatLabel.AutoSize = true;
      this.formatLabel.BackColor = System.Drawing.Color.Transparent;
      this.formatLabel.Font = new System.Drawing.Font(StringTable.GetString(1089), 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.formatLabel.ForeColor = System.Drawing.Color.Black;
      this.formatLabel.Location = new System.Drawing.Point(4, 51);
      this.formatLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.formatLabel.Name = StringTable.GetString(11738);
      this.formatLabel.Size = new System.Drawing.Size(234, 23);
      this.formatLabel.TabIndex = 114;
      this.formatLabel.Text = StringTable.GetString(11751);
      // 
      // formatCombo
      // 
      this.formatCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.formatCombo.Font = new System.Drawing.Font(StringTable.GetString(1089), 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.formatCombo.FormattingEnabled = true;
      this.formatCombo.Items.AddRange(new object[] {
            StringTable.GetString(11798),
            StringTable.GetString(11805),
            StringTable.GetString(11812),
            StringTable.GetString(11819),
            StringTable.GetString(11828),
            StringTable.GetString(11835),
            StringTable.GetString(11844),
            StringTable.GetString(11853),
            StringTable.GetString(11860),
            StringTable.GetString(11867),
            StringTable.GetString(11874),
            StringTable.GetString(11881),
            StringTable.GetString(11916),
            StringTable.GetString(11923),
            StringTable.GetString(11930),
            StringTable.GetString(11953),
            StringTable.GetString(11966),
            StringTable.GetString(11981),
            StringTable.GetString(12004),
            StringTable.GetString(12063),
            StringTable.GetString(12084),
            StringTable.GetString(12107),
            StringTable.GetString(12138),
            StringTable.GetString(12149),
            StringTable.GetString(12164),
            StringTable.GetString(12175)});
      this.formatCombo.Location = new System.Drawing.Point(251, 51);
      this.formatCombo.Margin = new System.Windows.Forms.Padding(4);
      this.formatCombo.Name = StringTable.GetString(12184);
      this.formatCombo.Size = new System.Drawing.Size(343, 26);
      this.formatCombo.TabIndex = 113;
      this.formatCombo.SelectedIndexChanged += new System.EventHandler(this.OnFormatComboChanged);
      // 
      // DestinationTextBox
      // 
      this.DestinationTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.DestinationTextBox.BackColor = System.Drawing.Color.White;
      this.DestinationTextBox.Font = new System.Drawing.Font(StringTable.GetString(1089), 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.DestinationTextBox.Location = new System.Drawing.Point(251, 178);
      this.DestinationTextBox.Margin = new System.Windows.Forms.Padding(4);
      this.DestinationTextBox.Name = StringTable.GetString(12221);
      this.DestinationTextBox.ReadOnly = true;
      this.DestinationTextBox.Size = new System.Drawing.Size(587, 27);
      this.DestinationTextBox.TabIndex = 110;
      // 
      // statusLabel
      // 
      this.statusLabel.AutoSize = true;
      this.statusLabel.BackColor = System.Drawing.Color.Transparent;
      this.statusLabel.Font = new System.Drawing.Font(StringTable.GetString(1089), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.statusLabel.ForeColor = System.Drawing.Color.Black;
      this.statusLabel.Location = new System.Drawing.Point(44, 348);
      this.statusLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.statusLabel.Name = StringTable.GetString(12236);
      this.statusLabel.Size = new System.Drawing.Size(262, 18);
      this.statusLabel.TabIndex = 112;
      this.statusLabel.Text = StringTable.GetString(12275);
      this.statusLabel.Visible = false;
      // 
      // progressBar
      // 
      this.progressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.progressBar.BackColor = System.Drawing.Color.Red;
      this.progressBar.ForeColor = System.Drawing.Color.Red;
      this.progressBar.Location = new System.Drawing.Point(45, 369);
      this.progressBar.Margin = new System.Windows.Forms.Padding(4);
      this.progressBar.Name = StringTable.GetString(12348);
      this.progressBar.Size = new System.Drawing.Size(809, 10);
      this.progressBar.Step = 1;
      this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
      this.progressBar.TabIndex = 111;
      this.progressBar.Visible = false;
      // 
      // detailsGroupBox
      // 
      this.detailsGroupBox.BackColor = System.Drawing.Color.OldLace;
      this.detailsGroupBox.Controls.Add(this.stopScanButton);
      this.detailsGroupBox.Controls.Add(this.processingLabel);
      this.detailsGroupBox.Controls.Add(this.detailsProgressBar);
      this.detailsGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
      this.detailsGroupBox.Font = new System.Drawing.Font(StringTable.GetString(1089), 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.detailsGroupBox.Location = new System.Drawing.Point(150, 172);
      this.detailsGroupBox.Margin = new System.Windows.Forms.Padding(4);
      this.detailsGroupBox.Name = StringTable.GetString(12385);
      this.detailsGroupBox.Padding = new System.Windows.Forms.Padding(4);
      this.detailsGroupBox.Size = new System.Drawing.Size(623, 139);
      this.detailsGroupBox.TabIndex = 93;
      this.detailsGroupBox.TabStop = false;
      this.detailsGroupBox.Text = StringTable.GetString(12404);
      this.detailsGroupBox.Visible = false;
      // 
      // stopScanButton
      // 
      this.stopScanButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.stopScanButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(56)))), ((int)(((byte)(79)))), ((int)(((byte)(117)))));
      this.stopScanButton.Cursor = System.Windows.Forms.Cursors.Hand;
      this.stopScanButton.FlatAppearance.BorderSize = 0;
      this.stopScanButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.stopScanButton.Font = new System.Drawing.Font(StringTable.GetString(11603), 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.stopScanButton.ForeColor = System.Drawing.Color.White;
      this.stopScanButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.stopScanButton.Location = new System.Drawing.Point(240, 94);
      this.stopScanButton.Margin = new System.Windows.Forms.Padding(5);
      this.stopScanButton.Name = StringTable.GetString(12471);
      this.stopScanButton.Size = new System.Drawing.Size(143, 37);
      this.stopScanButton.TabIndex = 84;
      this.stopScanButton.Text = StringTable.GetString(5287);
      this.stopScanButton.UseVisualStyleBackColor = false;
      this.stopScanButton.Visible = false;
      this.stopScanButton.Click += new System.EventHandler(this.OnStopScanClicked);
      // 
      // processingLabel
      // 
      this.processingLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.processingLabel.AutoSize = true;
      this.processingLabel.Font = new System.Drawing.Font(StringTable.GetString(12492), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.processingLabel.Location = new System.Drawing.Point(44, 31);
      this.processingLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.processingLabel.Name = StringTable.GetString(12533);
      this.processingLabel.Size = new System.Drawing.Size(73, 17);
      this.processingLabel.TabIndex = 83;
      this.processingLabel.Text = StringTable.GetString(12552);
      // 
      // detailsProgressBar
      // 
      this.detailsProgressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.detailsProgressBar.BackColor = System.Drawing.Color.Red;
      this.detailsProgressBar.ForeColor = System.Drawing.Color.Red;
      this.detailsProgressBar.Location = new System.Drawing.Point(45, 58);
      this.detailsProgressBar.Margin = new System.Windows.Forms.Padding(4);
      this.detailsProgressBar.Name = StringTable.GetString(12571);
      this.detailsProgressBar.Size = new System.Drawing.Size(535, 12);
      this.detailsProgressBar.Step = 1;
      this.detailsProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
      this.detailsProgressBar.TabIndex = 60;
      // 
      // arrowLabel
      // 
      this.arrowLabel.AutoSize = true;
      this.arrowLabel.Location = new System.Drawing.Point(292, 286);
      this.arrowLabel.Name = StringTable.GetString(12596);
      this.arrowLabel.Size = new System.Drawing.Size(26, 20);
      this.arrowLabel.TabIndex = 90;
      this.arrowLabel.Text = StringTable.GetString(12611);
      // 
      // browseFilesButton
      // 
      this.browseFilesButton.Enabled = false;
      this.browseFilesButton.Font = new System.Drawing.Font(StringTable.GetString(1089), 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.browseFilesButton.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.GetString(12616))));
      this.browseFilesButton.Location = new System.Drawing.Point(334, 281);
      this.browseFilesButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
      this.browseFilesButton.Name = StringTable.GetString(12651);
      this.browseFilesButton.Size = new System.Drawing.Size(176, 34);
      this.browseFilesButton.TabIndex = 28;
      this.browseFilesButton.Text = StringTable.GetString(12674);
      this.browseFilesButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
      this.browseFilesButton.UseVisualStyleBackColor = true;
      this.browseFilesButton.Click += new System.EventHandler(this.BrowseSourceFiles);
      // 
      // browseButton
      // 
      this.browseButton.Enabled = false;
      this.browseButton.Font = new System.Drawing.Font(StringTable.GetString(1089), 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.browseButton.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.GetString(12709))));
      this.browseButton.Location = new System.Drawing.Point(69, 281);
      this.browseButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
      this.browseButton.Name = StringTable.GetString(12758);
      this.browseButton.Size = new System.Drawing.Size(205, 34);
      this.browseButton.TabIndex = 27;
      this.browseButton.Text = StringTable.GetString(12795);
      this.browseButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
      this.browseButton.UseVisualStyleBackColor = true;
      this.browseButton.Click += new System.EventHandler(this.BrowseSourceFolder);
      // 
      // sourcePathTextBox
      // 
      this.sourcePathTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.sourcePathTextBox.Font = new System.Drawing.Font(StringTable.GetString(1089), 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.sourcePathTextBox.Location = new System.Drawing.Point(70, 325);
      this.sourcePathTextBox.Margin = new System.Windows.Forms.Padding(4);
      this.sourcePathTextBox.Multiline = true;
      this.sourcePathTextBox.Name = StringTable.GetString(12832);
      this.sourcePathTextBox.ReadOnly = true;
      this.sourcePathTextBox.Size = new System.Drawing.Size(770, 32);
      this.sourcePathTextBox.TabIndex = 25;
      // 
      // messageLabel
      // 
      this.messageLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.messageLabel.AutoSize = true;
      this.messageLabel.Font = new System.Drawing.Font(StringTable.GetString(1089), 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.messageLabel.Location = new System.Drawing.Point(69, 252);
      this.messageLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.messageLabel.Name = StringTable.GetString(12867);
      this.messageLabel.Size = new System.Drawing.Size(455, 20);
      this.messageLabel.TabIndex = 20;
      this.messageLabel.Text = StringTable.GetString(12892);
      this.messageLabel.Click += new System.EventHandler(this.OnPageChanged);
      // 
      // folderTree
      // 
      this.folderTree.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.folderTree.CheckBoxes = true;
      this.folderTree.Dock = System.Windows.Forms.DockStyle.Fill;
      this.folderTree.Font = new System.Drawing.Font(StringTable.GetString(1089), 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.folderTree.FullRowSelect = true;
      this.folderTree.ImageIndex = 0;
      this.folderTree.ImageList = this.treeImages;
      this.folderTree.ImeMode = System.Windows.Forms.ImeMode.On;
      this.folderTree.Indent = 15;
      this.folderTree.Location = new System.Drawing.Point(0, 0);
      this.folderTree.Margin = new System.Windows.Forms.Padding(4);
      this.folderTree.Name = StringTable.GetString(12995);
      this.folderTree.SelectedImageIndex = 0;
      this.folderTree.Size = new System.Drawing.Size(894, 435);
      this.folderTree.TabIndex = 24;
      this.folderTree.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.OnFolderNodeCheck);
      // 
      // treeImages
      // 
      this.treeImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject(StringTable.GetString(13020))));
      this.treeImages.TransparentColor = System.Drawing.Color.Transparent;
      this.treeImages.Images.SetKeyName(0, StringTable.GetString(13065));
      this.treeImages.Images.SetKeyName(1, StringTable.GetString(1014));
      this.treeImages.Images.SetKeyName(2, StringTable.GetString(13084));
      this.treeImages.Images.SetKeyName(3, StringTable.GetString(13109));
      this.treeImages.Images.SetKeyName(4, StringTable.GetString(13132));
      this.treeImages.Images.SetKeyName(5, StringTable.GetString(13165));
      this.treeImages.Images.SetKeyName(6, StringTable.GetString(13186));
      this.treeImages.Images.SetKeyName(7, StringTable.GetString(13207));
      this.treeImages.Images.SetKeyName(8, StringTable.GetString(13228));
      this.treeImages.Images.SetKeyName(9, StringTable.GetString(13247));
      this.treeImages.Images.SetKeyName(10, StringTable.GetString(13270));
      this.treeImages.Images.SetKeyName(11, StringTable.GetString(13287));
      this.treeImages.Images.SetKeyName(12, StringTable.GetString(13304));
      this.treeImages.Images.SetKeyName(13, StringTable.GetString(13331));
      this.treeImages.Images.SetKeyName(14, StringTable.GetString(13350));
      this.treeImages.Images.SetKeyName(15, StringTable.GetString(13371));
      this.treeImages.Images.SetKeyName(16, StringTable.GetString(13394));
      this.treeImages.Images.SetKeyName(17, StringTable.GetString(13415));
      this.treeImages.Images.SetKeyName(18, StringTable.GetString(13444));
      this.treeImages.Images.SetKeyName(19, StringTable.GetString(13463));
      this.treeImages.Images.SetKeyName(20, StringTable.GetString(13484));
      this.treeImages.Images.SetKeyName(21, StringTable.GetString(13505));
      this.treeImages.Images.SetKeyName(22, StringTable.GetString(13530));
      // 
      // optionsGroupBox
      // 
      this.optionsGroupBox.Controls.Add(this.optionsLink);
      this.optionsGroupBox.Controls.Add(this.relayRadio);
      this.optionsGroupBox.Controls.Add(this.keepRadio);
      this.optionsGroupBox.Font = new System.Drawing.Font(StringTable.GetString(1089), 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.optionsGroupBox.Location = new System.Drawing.Point(27, 20);
      this.optionsGroupBox.Name = StringTable.GetString(13563);
      this.optionsGroupBox.Size = new System.Drawing.Size(834, 83);
      this.optionsGroupBox.TabIndex = 98;
      this.optionsGroupBox.TabStop = false;
      this.optionsGroupBox.Text = StringTable.GetString(13610);
      // 
      // optionsLink
      // 
      this.optionsLink.AutoSize = true;
      this.optionsLink.Font = new System.Drawing.Font(StringTable.GetString(1089), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.optionsLink.Location = new System.Drawing.Point(482, 57);
      this.optionsLink.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.optionsLink.Name = StringTable.GetString(13689);
      this.optionsLink.Size = new System.Drawing.Size(122, 18);
      this.optionsLink.TabIndex = 22;
      this.optionsLink.TabStop = true;
      this.optionsLink.Text = StringTable.GetString(13734);
      this.optionsLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OpenLinkInBrowser);
      // 
      // relayRadio
      // 
      this.relayRadio.AutoSize = true;
      this.relayRadio.Font = new System.Drawing.Font(StringTable.GetString(1089), 10.2F, System.Drawing.FontStyle.Bold);
      this.relayRadio.Location = new System.Drawing.Point(459, 30);
      this.relayRadio.Name = StringTable.GetString(13763);
      this.relayRadio.Size = new System.Drawing.Size(253, 24);
      this.relayRadio.TabIndex = 1;
      this.relayRadio.Text = StringTable.GetString(13816);
      this.relayRadio.UseVisualStyleBackColor = true;
      this.relayRadio.CheckedChanged += new System.EventHandler(this.HideSourceOptions);
      // 
      // keepRadio
      // 
      this.keepRadio.AutoSize = true;
      this.keepRadio.Checked = true;
      this.keepRadio.Font = new System.Drawing.Font(StringTable.GetString(1089), 10.2F, System.Drawing.FontStyle.Bold);
      this.keepRadio.Location = new System.Drawing.Point(83, 30);
      this.keepRadio.Name = StringTable.GetString(13861);
      this.keepRadio.Size = new System.Drawing.Size(173, 24);
      this.keepRadio.TabIndex = 0;
      this.keepRadio.TabStop = true;
      this.keepRadio.Text = StringTable.GetString(13896);
      this.keepRadio.UseVisualStyleBackColor = true;
      this.keepRadio.CheckedChanged += new System.EventHandler(this.ShowSourceOptions);
      // 
      // pathLabel
      // 
      this.pathLabel.AutoSize = true;
      this.pathLabel.Font = new System.Drawing.Font(StringTable.GetString(1089), 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.pathLabel.ForeColor = System.Drawing.Color.Green;
      this.pathLabel.Location = new System.Drawing.Point(69, 156);
      this.pathLabel.Name = StringTable.GetString(13925);
      this.pathLabel.Size = new System.Drawing.Size(161, 20);
      this.pathLabel.TabIndex = 96;
      this.pathLabel.Text = StringTable.GetString(13942);
      // 
      // defaultFolderRadio
      // 
      this.defaultFolderRadio.AutoSize = true;
      this.defaultFolderRadio.Font = new System.Drawing.Font(StringTable.GetString(1089), 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.defaultFolderRadio.Location = new System.Drawing.Point(52, 123);
      this.defaultFolderRadio.Name = StringTable.GetString(13977);
      this.defaultFolderRadio.Size = new System.Drawing.Size(476, 24);
      this.defaultFolderRadio.TabIndex = 94;
      this.defaultFolderRadio.Text = StringTable.GetString(14020);
      this.defaultFolderRadio.UseVisualStyleBackColor = true;
      this.defaultFolderRadio.CheckedChanged += new System.EventHandler(this.ApplySourceLabel);
      // 
      // customFolderRadio
      // 
      this.customFolderRadio.AutoSize = true;
      this.customFolderRadio.Font = new System.Drawing.Font(StringTable.GetString(1089), 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.customFolderRadio.Location = new System.Drawing.Point(51, 215);
      this.customFolderRadio.Name = StringTable.GetString(14107);
      this.customFolderRadio.Size = new System.Drawing.Size(456, 24);
      this.customFolderRadio.TabIndex = 95;
      this.customFolderRadio.Text = StringTable.GetString(14150);
      this.customFolderRadio.UseVisualStyleBackColor = true;
      this.customFolderRadio.CheckedChanged += new System.EventHandler(this.ResetSourceInput);
      // 
      // infoTextBox
      // 
      this.infoTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.infoTextBox.BackColor = System.Drawing.SystemColors.Info;
      this.infoTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.infoTextBox.Font = new System.Drawing.Font(StringTable.GetString(1089), 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.infoTextBox.Location = new System.Drawing.Point(21, 16);
      this.infoTextBox.Margin = new System.Windows.Forms.Padding(4);
      this.infoTextBox.Name = StringTable.GetString(14233);
      this.infoTextBox.ReadOnly = true;
      this.infoTextBox.Size = new System.Drawing.Size(862, 319);
      this.infoTextBox.TabIndex = 21;
      this.infoTextBox.Text = "";
      this.infoTextBox.TextChanged += new System.EventHandler(this.OnLoadComplete);
      // 
      // backButton
      // 
      this.backButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.backButton.BackColor = System.Drawing.Color.Transparent;
      this.backButton.Font = new System.Drawing.Font(StringTable.GetString(1089), 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.backButton.ImageKey = StringTable.GetString(9158);
      this.backButton.ImageList = this.buttonImages;
      this.backButton.Location = new System.Drawing.Point(19, 459);
      this.backButton.Margin = new System.Windows.Forms.Padding(4);
      this.backButton.Name = StringTable.GetString(14258);
      this.backButton.Size = new System.Drawing.Size(56, 39);
      this.backButton.TabIndex = 4;
      this.backButton.Text = StringTable.GetString(14279);
      this.backButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
      this.backButton.UseVisualStyleBackColor = false;
      this.backButton.Click += new System.EventHandler(this.OnConfigBackClicked);
      // 
      // legendPanel
      // 
      this.legendPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.legendPanel.BackColor = System.Drawing.SystemColors.Info;
      this.legendPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.legendPanel.Controls.Add(this.pendingLabel);
      this.legendPanel.Controls.Add(this.pendingSwatch);
      this.legendPanel.Controls.Add(this.legendSeparator);
      this.legendPanel.Controls.Add(this.doneLabel);
      this.legendPanel.Controls.Add(this.doneSwatch);
      this.legendPanel.Controls.Add(this.runningLabel);
      this.legendPanel.Controls.Add(this.runningSwatch);
      this.legendPanel.Controls.Add(this.legendTitleLabel);
      this.legendPanel.Location = new System.Drawing.Point(875, 71);
      this.legendPanel.Margin = new System.Windows.Forms.Padding(4);
      this.legendPanel.Name = StringTable.GetString(14284);
      this.legendPanel.Size = new System.Drawing.Size(13, 347);
      this.legendPanel.TabIndex = 16;
      this.legendPanel.Visible = false;
      this.legendPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.OnFooterPaint);
      // 
      // pendingLabel
      // 
      this.pendingLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.pendingLabel.AutoSize = true;
      this.pendingLabel.Location = new System.Drawing.Point(33, 318);
      this.pendingLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.pendingLabel.Name = StringTable.GetString(14301);
      this.pendingLabel.Size = new System.Drawing.Size(90, 20);
      this.pendingLabel.TabIndex = 22;
      this.pendingLabel.Text = StringTable.GetString(14314);
      this.pendingLabel.Click += new System.EventHandler(this.OnActivated);
      // 
      // pendingSwatch
      // 
      this.pendingSwatch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.pendingSwatch.BackColor = System.Drawing.Color.Blue;
      this.pendingSwatch.Location = new System.Drawing.Point(11, 317);
      this.pendingSwatch.Margin = new System.Windows.Forms.Padding(4);
      this.pendingSwatch.Name = StringTable.GetString(14333);
      this.pendingSwatch.Size = new System.Drawing.Size(20, 18);
      this.pendingSwatch.TabIndex = 21;
      this.pendingSwatch.Paint += new System.Windows.Forms.PaintEventHandler(this.OnLogoPaint);
      // 
      // legendSeparator
      // 
      this.legendSeparator.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.legendSeparator.BackColor = System.Drawing.SystemColors.Control;
      this.legendSeparator.Location = new System.Drawing.Point(11, 248);
      this.legendSeparator.Margin = new System.Windows.Forms.Padding(4);
      this.legendSeparator.Name = StringTable.GetString(14346);
      this.legendSeparator.Size = new System.Drawing.Size(5, 2);
      this.legendSeparator.TabIndex = 18;
      this.legendSeparator.Paint += new System.Windows.Forms.PaintEventHandler(this.OnStepPaint);
      // 
      // doneLabel
      // 
      this.doneLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.doneLabel.AutoSize = true;
      this.doneLabel.Location = new System.Drawing.Point(33, 290);
      this.doneLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.doneLabel.Name = StringTable.GetString(14359);
      this.doneLabel.Size = new System.Drawing.Size(138, 20);
      this.doneLabel.TabIndex = 20;
      this.doneLabel.Text = StringTable.GetString(14374);
      this.doneLabel.Click += new System.EventHandler(this.OnOptionsClicked);
      // 
      // doneSwatch
      // 
      this.doneSwatch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.doneSwatch.BackColor = System.Drawing.Color.Red;
      this.doneSwatch.Location = new System.Drawing.Point(11, 289);
      this.doneSwatch.Margin = new System.Windows.Forms.Padding(4);
      this.doneSwatch.Name = StringTable.GetString(14405);
      this.doneSwatch.Size = new System.Drawing.Size(20, 18);
      this.doneSwatch.TabIndex = 19;
      this.doneSwatch.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPanelPaint);
      // 
      // runningLabel
      // 
      this.runningLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.runningLabel.AutoSize = true;
      this.runningLabel.Location = new System.Drawing.Point(32, 260);
      this.runningLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.runningLabel.Name = StringTable.GetString(14418);
      this.runningLabel.Size = new System.Drawing.Size(177, 20);
      this.runningLabel.TabIndex = 18;
      this.runningLabel.Text = StringTable.GetString(14433);
      this.runningLabel.Click += new System.EventHandler(this.OnDeactivated);
      // 
      // runningSwatch
      // 
      this.runningSwatch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.runningSwatch.BackColor = System.Drawing.Color.Gray;
      this.runningSwatch.Location = new System.Drawing.Point(11, 260);
      this.runningSwatch.Margin = new System.Windows.Forms.Padding(4);
      this.runningSwatch.Name = StringTable.GetString(14472);
      this.runningSwatch.Size = new System.Drawing.Size(20, 18);
      this.runningSwatch.TabIndex = 17;
      this.runningSwatch.Paint += new System.Windows.Forms.PaintEventHandler(this.OnHeaderPaint);
      // 
      // legendTitleLabel
      // 
      this.legendTitleLabel.AutoSize = true;
      this.legendTitleLabel.Font = new System.Drawing.Font(StringTable.GetString(12492), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.legendTitleLabel.Location = new System.Drawing.Point(5, 7);
      this.legendTitleLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.legendTitleLabel.Name = StringTable.GetString(14485);
      this.legendTitleLabel.Size = new System.Drawing.Size(123, 17);
      this.legendTitleLabel.TabIndex = 0;
      this.legendTitleLabel.Text = StringTable.GetString(14500);
      this.legendTitleLabel.Click += new System.EventHandler(this.OnMouseEnter);
      // 
      // topLabel
      // 
      this.topLabel.AutoSize = true;
      this.topLabel.Location = new System.Drawing.Point(13, 16);
      this.topLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.topLabel.Name = StringTable.GetString(14533);
      this.topLabel.Size = new System.Drawing.Size(0, 20);
      this.topLabel.TabIndex = 3;
      this.topLabel.Click += new System.EventHandler(this.OnMouseLeave);
      // 
      // configFooterPanel
      // 
      this.configFooterPanel.BackColor = System.Drawing.Color.OldLace;
      this.configFooterPanel.Controls.Add(this.openLogButton);
      this.configFooterPanel.Controls.Add(this.footerBackButton);
      this.configFooterPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.configFooterPanel.Location = new System.Drawing.Point(4, 439);
      this.configFooterPanel.Margin = new System.Windows.Forms.Padding(4);
      this.configFooterPanel.Name = StringTable.GetString(14562);
      this.configFooterPanel.Size = new System.Drawing.Size(894, 76);
      this.configFooterPanel.TabIndex = 27;
      // 
      // openLogButton
      // 
      this.openLogButton.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.GetString(14575))));
      this.openLogButton.Location = new System.Drawing.Point(195, 21);
      this.openLogButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
      this.openLogButton.Name = StringTable.GetString(14602);
      this.openLogButton.Size = new System.Drawing.Size(196, 38);
      this.openLogButton.TabIndex = 29;
      this.openLogButton.Text = StringTable.GetString(14617);
      this.openLogButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
      this.openLogButton.UseVisualStyleBackColor = true;
      this.openLogButton.Click += new System.EventHandler(this.OpenLogFile);
      // 
      // footerBackButton
      // 
      this.footerBackButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.footerBackButton.BackColor = System.Drawing.Color.Transparent;
      this.footerBackButton.Font = new System.Drawing.Font(StringTable.GetString(1089), 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.footerBackButton.ImageKey = StringTable.GetString(9158);
      this.footerBackButton.Location = new System.Drawing.Point(79, 20);
      this.footerBackButton.Margin = new System.Windows.Forms.Padding(4);
      this.footerBackButton.Name = StringTable.GetString(14652);
      this.footerBackButton.Size = new System.Drawing.Size(104, 39);
      this.footerBackButton.TabIndex = 28;
      this.footerBackButton.Text = StringTable.GetString(14667);
      this.footerBackButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
      this.footerBackButton.UseVisualStyleBackColor = false;
      this.footerBackButton.Click += new System.EventHandler(this.OnFooterBackClicked);
      // 
      // selectionTabPage
      // 
      this.selectionTabPage.Controls.Add(this.selectionPanel);
      this.selectionTabPage.Location = new System.Drawing.Point(4, 25);
      this.selectionTabPage.Name = StringTable.GetString(14684);
      this.selectionTabPage.Padding = new System.Windows.Forms.Padding(3);
      this.selectionTabPage.Size = new System.Drawing.Size(902, 519);
      this.selectionTabPage.TabIndex = 3;
      this.selectionTabPage.Text = StringTable.GetString(14717);
      this.selectionTabPage.UseVisualStyleBackColor = true;
      // 
      // selectionPanel
      // 
      this.selectionPanel.Controls.Add(this.selectionFooterPanel);
      this.selectionPanel.Controls.Add(this.rowsGroupBox);
      this.selectionPanel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.selectionPanel.Location = new System.Drawing.Point(3, 3);
      this.selectionPanel.Margin = new System.Windows.Forms.Padding(4);
      this.selectionPanel.Name = StringTable.GetString(14758);
      this.selectionPanel.Size = new System.Drawing.Size(896, 513);
      this.selectionPanel.TabIndex = 32;
      // 
      // selectionFooterPanel
      // 
      this.selectionFooterPanel.BackColor = System.Drawing.Color.OldLace;
      this.selectionFooterPanel.Controls.Add(this.exportButton);
      this.selectionFooterPanel.Controls.Add(this.selectionNextButton);
      this.selectionFooterPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.selectionFooterPanel.Location = new System.Drawing.Point(0, 437);
      this.selectionFooterPanel.Margin = new System.Windows.Forms.Padding(4);
      this.selectionFooterPanel.Name = StringTable.GetString(14795);
      this.selectionFooterPanel.Size = new System.Drawing.Size(896, 76);
      this.selectionFooterPanel.TabIndex = 31;
      // 
      // exportButton
      // 
      this.exportButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.exportButton.BackColor = System.Drawing.Color.Transparent;
      this.exportButton.Enabled = false;
      this.exportButton.Font = new System.Drawing.Font(StringTable.GetString(1089), 9.75F, System.Drawing.FontStyle.Bold);
      this.exportButton.ImageKey = StringTable.GetString(1415);
      this.exportButton.ImageList = this.buttonImages;
      this.exportButton.Location = new System.Drawing.Point(750, 17);
      this.exportButton.Margin = new System.Windows.Forms.Padding(4);
      this.exportButton.Name = StringTable.GetString(14808);
      this.exportButton.Size = new System.Drawing.Size(131, 39);
      this.exportButton.TabIndex = 31;
      this.exportButton.Text = StringTable.GetString(14835);
      this.exportButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
      this.exportButton.UseVisualStyleBackColor = false;
      this.exportButton.Click += new System.EventHandler(this.CollectRowNames);
      // 
      // selectionNextButton
      // 
      this.selectionNextButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.selectionNextButton.BackColor = System.Drawing.Color.Transparent;
      this.selectionNextButton.Font = new System.Drawing.Font(StringTable.GetString(1089), 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.selectionNextButton.ForeColor = System.Drawing.Color.Black;
      this.selectionNextButton.ImageKey = StringTable.GetString(1415);
      this.selectionNextButton.ImageList = this.buttonImages;
      this.selectionNextButton.Location = new System.Drawing.Point(607, 17);
      this.selectionNextButton.Margin = new System.Windows.Forms.Padding(4);
      this.selectionNextButton.Name = StringTable.GetString(14850);
      this.selectionNextButton.Size = new System.Drawing.Size(131, 39);
      this.selectionNextButton.TabIndex = 32;
      this.selectionNextButton.Text = StringTable.GetString(9247);
      this.selectionNextButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
      this.selectionNextButton.UseVisualStyleBackColor = false;
      this.selectionNextButton.Click += new System.EventHandler(this.ShowConfigTab);
      // 
      // rowsGroupBox
      // 
      this.rowsGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.rowsGroupBox.Controls.Add(this.rowsGrid);
      this.rowsGroupBox.Location = new System.Drawing.Point(6, 36);
      this.rowsGroupBox.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
      this.rowsGroupBox.Name = StringTable.GetString(14885);
      this.rowsGroupBox.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
      this.rowsGroupBox.Size = new System.Drawing.Size(885, 297);
      this.rowsGroupBox.TabIndex = 7;
      this.rowsGroupBox.TabStop = false;
      this.rowsGroupBox.Text = StringTable.GetString(14922);
      // 
      // rowsGrid
      // 
      this.rowsGrid.AllowUserToAddRows = false;
      this.rowsGrid.AllowUserToDeleteRows = false;
      this.rowsGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.rowsGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
      this.rowsGrid.BackgroundColor = System.Drawing.SystemColors.Control;
      this.rowsGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.rowsGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.rowsGrid.Location = new System.Drawing.Point(19, 27);
      this.rowsGrid.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
      this.rowsGrid.MultiSelect = false;
      this.rowsGrid.Name = StringTable.GetString(14995);
      this.rowsGrid.ReadOnly = true;
      this.rowsGrid.RowHeadersVisible = false;
      this.rowsGrid.RowTemplate.Height = 23;
      this.rowsGrid.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
      this.rowsGrid.Size = new System.Drawing.Size(846, 255);
      this.rowsGrid.TabIndex = 1;
      this.rowsGrid.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.ShowRowMenu);
      // 
      // aboutTabPage
      // 
      this.aboutTabPage.Controls.Add(this.logoPictureBox);
      this.aboutTabPage.Controls.Add(this.legalLabel);
      this.aboutTabPage.Controls.Add(this.legalLink);
      this.aboutTabPage.Controls.Add(this.supportLabel);
      this.aboutTabPage.Controls.Add(this.supportLink);
      this.aboutTabPage.Controls.Add(this.siteLabel);
      this.aboutTabPage.Controls.Add(this.siteLink);
      this.aboutTabPage.Controls.Add(this.productLabel);
      this.aboutTabPage.Controls.Add(this.versionLabel);
      this.aboutTabPage.Controls.Add(this.titleLabel);
      this.aboutTabPage.ImageKey = StringTable.GetString(15020);
      this.aboutTabPage.Location = new System.Drawing.Point(4, 25);
      this.aboutTabPage.Margin = new System.Windows.Forms.Padding(4);
      this.aboutTabPage.Name = StringTable.GetString(15029);
      this.aboutTabPage.Size = new System.Drawing.Size(902, 519);
      this.aboutTabPage.TabIndex = 2;
      this.aboutTabPage.Text = StringTable.GetString(15046);
      this.aboutTabPage.ToolTipText = StringTable.GetString(15057);
      this.aboutTabPage.UseVisualStyleBackColor = true;
      this.aboutTabPage.Click += new System.EventHandler(this.OnKeyDownHandled);
      // 
      // logoPictureBox
      // 
      this.logoPictureBox.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.GetString(15120))));
      this.logoPictureBox.Location = new System.Drawing.Point(42, 46);
      this.logoPictureBox.Margin = new System.Windows.Forms.Padding(4);
      this.logoPictureBox.Name = StringTable.GetString(15155);
      this.logoPictureBox.Size = new System.Drawing.Size(333, 74);
      this.logoPictureBox.TabIndex = 26;
      this.logoPictureBox.TabStop = false;
      // 
      // legalLabel
      // 
      this.legalLabel.AutoSize = true;
      this.legalLabel.Font = new System.Drawing.Font(StringTable.GetString(1089), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.legalLabel.Location = new System.Drawing.Point(39, 257);
      this.legalLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.legalLabel.Name = StringTable.GetString(15178);
      this.legalLabel.Size = new System.Drawing.Size(68, 17);
      this.legalLabel.TabIndex = 22;
      this.legalLabel.Text = StringTable.GetString(15191);
      // 
      // legalLink
      // 
      this.legalLink.AutoSize = true;
      this.legalLink.Font = new System.Drawing.Font(StringTable.GetString(1089), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.legalLink.Location = new System.Drawing.Point(141, 256);
      this.legalLink.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.legalLink.Name = StringTable.GetString(15208);
      this.legalLink.Size = new System.Drawing.Size(401, 18);
      this.legalLink.TabIndex = 21;
      this.legalLink.TabStop = true;
      this.legalLink.Text = StringTable.GetString(5805);
      this.legalLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OpenSupportLink);
      // 
      // supportLabel
      // 
      this.supportLabel.AutoSize = true;
      this.supportLabel.Font = new System.Drawing.Font(StringTable.GetString(1089), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.supportLabel.Location = new System.Drawing.Point(39, 299);
      this.supportLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.supportLabel.Name = StringTable.GetString(15229);
      this.supportLabel.Size = new System.Drawing.Size(87, 17);
      this.supportLabel.TabIndex = 20;
      this.supportLabel.Text = StringTable.GetString(15242);
      // 
      // supportLink
      // 
      this.supportLink.AutoSize = true;
      this.supportLink.Font = new System.Drawing.Font(StringTable.GetString(1089), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.supportLink.Location = new System.Drawing.Point(141, 297);
      this.supportLink.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.supportLink.Name = StringTable.GetString(15263);
      this.supportLink.Size = new System.Drawing.Size(191, 18);
      this.supportLink.TabIndex = 19;
      this.supportLink.TabStop = true;
      this.supportLink.Text = StringTable.GetString(15284);
      this.supportLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OpenDownloadsLink);
      // 
      // siteLabel
      // 
      this.siteLabel.AutoSize = true;
      this.siteLabel.Font = new System.Drawing.Font(StringTable.GetString(1089), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.siteLabel.Location = new System.Drawing.Point(39, 278);
      this.siteLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.siteLabel.Name = StringTable.GetString(15329);
      this.siteLabel.Size = new System.Drawing.Size(86, 17);
      this.siteLabel.TabIndex = 18;
      this.siteLabel.Text = StringTable.GetString(15342);
      // 
      // siteLink
      // 
      this.siteLink.AutoSize = true;
      this.siteLink.Font = new System.Drawing.Font(StringTable.GetString(1089), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.siteLink.Location = new System.Drawing.Point(141, 276);
      this.siteLink.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.siteLink.Name = StringTable.GetString(15363);
      this.siteLink.Size = new System.Drawing.Size(213, 18);
      this.siteLink.TabIndex = 15;
      this.siteLink.TabStop = true;
      this.siteLink.Text = StringTable.GetString(15384);
      this.siteLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OpenDocsLink);
      // 
      // productLabel
      // 
      this.productLabel.AutoSize = true;
      this.productLabel.Font = new System.Drawing.Font(StringTable.GetString(1089), 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.productLabel.Location = new System.Drawing.Point(39, 196);
      this.productLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.productLabel.Name = StringTable.GetString(15435);
      this.productLabel.Size = new System.Drawing.Size(406, 20);
      this.productLabel.TabIndex = 17;
      this.productLabel.Text = StringTable.GetString(15448);
      // 
      // versionLabel
      // 
      this.versionLabel.AutoSize = true;
      this.versionLabel.Font = new System.Drawing.Font(StringTable.GetString(1089), 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.versionLabel.Location = new System.Drawing.Point(40, 171);
      this.versionLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.versionLabel.Name = StringTable.GetString(15535);
      this.versionLabel.Size = new System.Drawing.Size(120, 20);
      this.versionLabel.TabIndex = 16;
      this.versionLabel.Text = StringTable.GetString(15548);
      this.versionLabel.Click += new System.EventHandler(this.OnHelpRequested);
      // 
      // titleLabel
      // 
      this.titleLabel.AutoSize = true;
      this.titleLabel.Font = new System.Drawing.Font(StringTable.GetString(1089), 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.titleLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(56)))), ((int)(((byte)(79)))), ((int)(((byte)(117)))));
      this.titleLabel.Location = new System.Drawing.Point(37, 144);
      this.titleLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.titleLabel.Name = StringTable.GetString(15575);
      this.titleLabel.Size = new System.Drawing.Size(470, 25);
      this.titleLabel.TabIndex = 14;
      this.titleLabel.Text = StringTable.GetString(4502);
      // 
      // stepImages
      // 
      this.stepImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject(StringTable.GetString(15588))));
      this.stepImages.TransparentColor = System.Drawing.Color.Transparent;
      this.stepImages.Images.SetKeyName(0, StringTable.GetString(15639));
      this.stepImages.Images.SetKeyName(1, StringTable.GetString(1014));
      this.stepImages.Images.SetKeyName(2, StringTable.GetString(13505));
      this.stepImages.Images.SetKeyName(3, StringTable.GetString(13109));
      this.stepImages.Images.SetKeyName(4, StringTable.GetString(13132));
      this.stepImages.Images.SetKeyName(5, StringTable.GetString(13165));
      this.stepImages.Images.SetKeyName(6, StringTable.GetString(13186));
      this.stepImages.Images.SetKeyName(7, StringTable.GetString(13207));
      this.stepImages.Images.SetKeyName(8, StringTable.GetString(13228));
      this.stepImages.Images.SetKeyName(9, StringTable.GetString(13247));
      this.stepImages.Images.SetKeyName(10, StringTable.GetString(13270));
      this.stepImages.Images.SetKeyName(11, StringTable.GetString(13287));
      this.stepImages.Images.SetKeyName(12, StringTable.GetString(13304));
      this.stepImages.Images.SetKeyName(13, StringTable.GetString(13331));
      this.stepImages.Images.SetKeyName(14, StringTable.GetString(13350));
      this.stepImages.Images.SetKeyName(15, StringTable.GetString(13371));
      this.stepImages.Images.SetKeyName(16, StringTable.GetString(13394));
      this.stepImages.Images.SetKeyName(17, StringTable.GetString(13415));
      this.stepImages.Images.SetKeyName(18, StringTable.GetString(13444));
      this.stepImages.Images.SetKeyName(19, StringTable.GetString(13463));
      this.stepImages.Images.SetKeyName(20, StringTable.GetString(13484));
      this.stepImages.Images.SetKeyName(21, "");
      this.stepImages.Images.SetKeyName(22, "");
      // 
      // bannerPanel
      // 
      this.bannerPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.bannerPanel.AutoSize = true;
      this.bannerPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(56)))), ((int)(((byte)(79)))), ((int)(((byte)(117)))));
      this.bannerPanel.Controls.Add(this.bannerSubtitleLabel);
      this.bannerPanel.Controls.Add(this.bannerTitleLabel);
      this.bannerPanel.Location = new System.Drawing.Point(1, 2);
      this.bannerPanel.Margin = new System.Windows.Forms.Padding(4);
      this.bannerPanel.Name = StringTable.GetString(15664);
      this.bannerPanel.Size = new System.Drawing.Size(932, 112);
      this.bannerPanel.TabIndex = 19;
      this.bannerPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.OnBannerPaint);
      // 
      // bannerSubtitleLabel
      // 
      this.bannerSubtitleLabel.AutoSize = true;
      this.bannerSubtitleLabel.Font = new System.Drawing.Font(StringTable.GetString(1089), 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.bannerSubtitleLabel.ForeColor = System.Drawing.Color.White;
      this.bannerSubtitleLabel.Location = new System.Drawing.Point(23, 64);
      this.bannerSubtitleLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.bannerSubtitleLabel.Name = StringTable.GetString(15677);
      this.bannerSubtitleLabel.Size = new System.Drawing.Size(546, 20);
      this.bannerSubtitleLabel.TabIndex = 1;
      this.bannerSubtitleLabel.Text = StringTable.GetString(15692);
      // 
      // bannerTitleLabel
      // 
      this.bannerTitleLabel.AutoSize = true;
      this.bannerTitleLabel.Font = new System.Drawing.Font(StringTable.GetString(1089), 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.bannerTitleLabel.ForeColor = System.Drawing.Color.White;
      this.bannerTitleLabel.Location = new System.Drawing.Point(17, 25);
      this.bannerTitleLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.bannerTitleLabel.Name = StringTable.GetString(15815);
      this.bannerTitleLabel.Size = new System.Drawing.Size(718, 41);
      this.bannerTitleLabel.TabIndex = 0;
      this.bannerTitleLabel.Text = StringTable.GetString(4502);
      // 
      // menuItem1
      // 
      this.menuItem1.Name = StringTable.GetString(15830);
      this.menuItem1.Size = new System.Drawing.Size(32, 19);
      this.menuItem1.Click += new System.EventHandler(this.OnEnterPressed);
      // 
      // menuSeparator1
      // 
      this.menuSeparator1.Name = StringTable.GetString(15877);
      this.menuSeparator1.Size = new System.Drawing.Size(210, 6);
      this.menuSeparator1.Click += new System.EventHandler(this.OnDoubleClick);
      // 
      // menuItem2
      // 
      this.menuItem2.Name = StringTable.GetString(15916);
      this.menuItem2.Size = new System.Drawing.Size(32, 19);
      this.menuItem2.Click += new System.EventHandler(this.OnTextChangedHandled);
      // 
      // menuSeparator2
      // 
      this.menuSeparator2.Name = StringTable.GetString(15957);
      this.menuSeparator2.Size = new System.Drawing.Size(210, 6);
      this.menuSeparator2.Click += new System.EventHandler(this.OnBackClicked);
      // 
      // menuItem3
      // 
      this.menuItem3.Name = StringTable.GetString(15996);
      this.menuItem3.Size = new System.Drawing.Size(32, 19);
      this.menuItem3.Click += new System.EventHandler(this.OnTick);
      // 
      // menuItem4
      // 
      this.menuItem4.Name = StringTable.GetString(16061);
      this.menuItem4.Size = new System.Drawing.Size(32, 19);
      this.menuItem4.Click += new System.EventHandler(this.OnTimerElapsed);
      // 
      // menuSeparator3
      // 
      this.menuSeparator3.Name = StringTable.GetString(16154);
      this.menuSeparator3.Size = new System.Drawing.Size(210, 6);
      this.menuSeparator3.Click += new System.EventHandler(this.OnVisibleChanged);
      // 
      // menuItem5
      // 
      this.menuItem5.Name = StringTable.GetString(16193);
      this.menuItem5.Size = new System.Drawing.Size(32, 19);
      this.menuItem5.Click += new System.EventHandler(this.OnCancelClicked);
      // 
      // menuItem6
      // 
      this.menuItem6.Name = StringTable.GetString(16270);
      this.menuItem6.Size = new System.Drawing.Size(32, 19);
      this.menuItem6.Click += new System.EventHandler(this.OnStepChanged);
      // 
      // treeContextMenu
      // 
      this.treeContextMenu.Name = StringTable.GetString(16325);
      this.treeContextMenu.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
      this.treeContextMenu.ShowImageMargin = false;
      this.treeContextMenu.Size = new System.Drawing.Size(36, 4);
      this.treeContextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.OnFormClosing);
      // 
      // saveFileDialog
      // 
      this.saveFileDialog.Filter = StringTable.GetString(16340);
      // 
      // logFileDialog
      // 
      this.logFileDialog.FileName = StringTable.GetString(16371);
      // 
      // conversionWorker
      // 
      this.conversionWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.DoConversion);
      // 
      // exportWorker
      // 
      this.exportWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.DoExport);
      // 
      // sourceFileDialog
      // 
      this.sourceFileDialog.Filter = StringTable.GetString(16402);
      this.sourceFileDialog.Multiselect = true;
      // 
      // scanWorker
      // 
      this.scanWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.ScanFolders);
      this.scanWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.OnScanCompleted);
      // 
      // userColumn
      // 
      this.userColumn.HeaderText = StringTable.GetString(16487);
      this.userColumn.Name = StringTable.GetString(16518);
      this.userColumn.ReadOnly = true;
      this.userColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
      this.userColumn.Width = 180;
      // 
      // pathColumn
      // 
      this.pathColumn.HeaderText = StringTable.GetString(16537);
      this.pathColumn.Name = StringTable.GetString(16566);
      this.pathColumn.ReadOnly = true;
      this.pathColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
      this.pathColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
      this.pathColumn.Width = 450;
      // 
      // passwordColumn
      // 
      this.passwordColumn.HeaderText = StringTable.GetString(16589);
      this.passwordColumn.Name = StringTable.GetString(16602);
      this.passwordColumn.ReadOnly = true;
      this.passwordColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
      this.passwordColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
      // 
      // rowContextMenu
      // 
      this.rowContextMenu.Name = StringTable.GetString(16627);
      this.rowContextMenu.Size = new System.Drawing.Size(61, 4);
      // 
      // nameColumn
      // 
      this.nameColumn.HeaderText = StringTable.GetString(16487);
      this.nameColumn.Name = StringTable.GetString(16660);
      this.nameColumn.ReadOnly = true;
      this.nameColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
      this.nameColumn.Width = 180;
      // 
      // descriptionColumn
      // 
      this.descriptionColumn.HeaderText = StringTable.GetString(16537);
      this.descriptionColumn.Name = StringTable.GetString(16685);
      this.descriptionColumn.ReadOnly = true;
      this.descriptionColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
      this.descriptionColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
      this.descriptionColumn.Width = 450;
      // 
      // actionColumn
      // 
      this.actionColumn.HeaderText = StringTable.GetString(16589);
      this.actionColumn.Name = StringTable.GetString(16714);
      this.actionColumn.ReadOnly = true;
      this.actionColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
      this.actionColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
      // 
      // MainWindow
      // 
      this.AllowDrop = true;
      this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(928, 683);
      this.Controls.Add(this.bannerPanel);
      this.Controls.Add(this.mainTabs);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject(StringTable.GetString(1859))));
      this.Margin = new System.Windows.Forms.Padding(4);
      base.Name = StringTable.GetString(16745);
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = StringTable.GetString(15046);
      this.Activated += new System.EventHandler(this.MainWindow_Activated);
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainWindow_FormClosing);
      this.Load += new System.EventHandler(this.HandleWindowLoad);
      this.ResizeBegin += new System.EventHandler(this.MainWindow_ResizeBegin);
      this.ResizeEnd += new System.EventHandler(this.MainWindow_ResizeEnd);
      this.SizeChanged += new System.EventHandler(this.MainWindow_SizeChanged);
      this.mainTabs.ResumeLayout(false);
      this.configTabPage.ResumeLayout(false);
      this.configTabPage.PerformLayout();
      this.configPanel.ResumeLayout(false);
      this.configPanel.PerformLayout();
      this.uiPanel.ResumeLayout(false);
      this.uiPanel.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.fileGrid)).EndInit();
      this.detailsGroupBox.ResumeLayout(false);
      this.detailsGroupBox.PerformLayout();
      this.optionsGroupBox.ResumeLayout(false);
      this.optionsGroupBox.PerformLayout();
      this.legendPanel.ResumeLayout(false);
      this.legendPanel.PerformLayout();
      this.configFooterPanel.ResumeLayout(false);
      this.selectionTabPage.ResumeLayout(false);
      this.selectionPanel.ResumeLayout(false);
      this.selectionFooterPanel.ResumeLayout(false);
      this.rowsGroupBox.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.rowsGrid)).EndInit();
      this.aboutTabPage.ResumeLayout(false);
      this.aboutTabPage.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).EndInit();
      this.bannerPanel.ResumeLayout(false);
      this.bannerPanel.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.TabControl mainTabs;
    private System.Windows.Forms.TabPage configTabPage;
    private System.Windows.Forms.Button connectButton;
    private System.Windows.Forms.ImageList buttonImages;
    private System.Windows.Forms.Button nextButton;
    private System.Windows.Forms.Panel configPanel;
    private System.Windows.Forms.Label headerLabel;
    private System.Windows.Forms.Panel uiPanel;
    private System.Windows.Forms.CheckBox FlattenFoldersCheckBox;
    private System.Windows.Forms.Label journalLabel;
    private System.Windows.Forms.CheckBox ImpersonateCheckBox;
    private System.Windows.Forms.ComboBox folderLanguageCombo;
    private System.Windows.Forms.CheckBox LocalizeFolderNamesCheckBox;
    private System.Windows.Forms.DataGridView fileGrid;
    private System.Windows.Forms.Label noteLabel;
    private System.Windows.Forms.Label hintLabel;
    private System.Windows.Forms.TextBox portTextBox;
    private System.Windows.Forms.Label portLabel;
    private System.Windows.Forms.TextBox serverTextBox;
    private System.Windows.Forms.Label serverLabel;
    private System.Windows.Forms.CheckBox advancedCheckBox;
    private System.Windows.Forms.ComboBox itemCombo;
    private System.Windows.Forms.RadioButton cloudRadio;
    private System.Windows.Forms.RadioButton serverRadio;
    private System.Windows.Forms.RadioButton notesRadio;
    private System.Windows.Forms.CheckBox profileCheckBox;
    private System.Windows.Forms.ComboBox folderCombo;
    private System.Windows.Forms.Label folderLabel;
    private System.Windows.Forms.Label userNameLabel;
    private System.Windows.Forms.TextBox userNameTextBox;
    private System.Windows.Forms.Label passwordLabel;
    private System.Windows.Forms.TextBox passwordTextBox;
    private System.Windows.Forms.Button browseOutputButton;
    private System.Windows.Forms.Label outputLabel;
    private System.Windows.Forms.Label formatLabel;
    private System.Windows.Forms.ComboBox formatCombo;
    private System.Windows.Forms.TextBox DestinationTextBox;
    private System.Windows.Forms.Label statusLabel;
    private System.Windows.Forms.ProgressBar progressBar;
    private System.Windows.Forms.GroupBox detailsGroupBox;
    private System.Windows.Forms.Button stopScanButton;
    private System.Windows.Forms.Label processingLabel;
    private System.Windows.Forms.ProgressBar detailsProgressBar;
    private System.Windows.Forms.Label arrowLabel;
    private System.Windows.Forms.Button browseFilesButton;
    private System.Windows.Forms.Button browseButton;
    private System.Windows.Forms.TextBox sourcePathTextBox;
    private System.Windows.Forms.Label messageLabel;
    private System.Windows.Forms.TreeView folderTree;
    private System.Windows.Forms.ImageList treeImages;
    private System.Windows.Forms.GroupBox optionsGroupBox;
    private System.Windows.Forms.LinkLabel optionsLink;
    private System.Windows.Forms.RadioButton relayRadio;
    private System.Windows.Forms.RadioButton keepRadio;
    private System.Windows.Forms.Label pathLabel;
    private System.Windows.Forms.RadioButton defaultFolderRadio;
    private System.Windows.Forms.RadioButton customFolderRadio;
    private System.Windows.Forms.RichTextBox infoTextBox;
    private System.Windows.Forms.Button backButton;
    private System.Windows.Forms.Panel legendPanel;
    private System.Windows.Forms.Label pendingLabel;
    private System.Windows.Forms.Panel pendingSwatch;
    private System.Windows.Forms.Panel legendSeparator;
    private System.Windows.Forms.Label doneLabel;
    private System.Windows.Forms.Panel doneSwatch;
    private System.Windows.Forms.Label runningLabel;
    private System.Windows.Forms.Panel runningSwatch;
    private System.Windows.Forms.Label legendTitleLabel;
    private System.Windows.Forms.Label topLabel;
    private System.Windows.Forms.Panel configFooterPanel;
    private System.Windows.Forms.Button openLogButton;
    private System.Windows.Forms.Button footerBackButton;
    private System.Windows.Forms.TabPage selectionTabPage;
    private System.Windows.Forms.Panel selectionPanel;
    private System.Windows.Forms.Panel selectionFooterPanel;
    private System.Windows.Forms.Button exportButton;
    private System.Windows.Forms.Button selectionNextButton;
    private System.Windows.Forms.GroupBox rowsGroupBox;
    private System.Windows.Forms.DataGridView rowsGrid;
    private System.Windows.Forms.TabPage aboutTabPage;
    private System.Windows.Forms.PictureBox logoPictureBox;
    private System.Windows.Forms.Label legalLabel;
    private System.Windows.Forms.LinkLabel legalLink;
    private System.Windows.Forms.Label supportLabel;
    private System.Windows.Forms.LinkLabel supportLink;
    private System.Windows.Forms.Label siteLabel;
    private System.Windows.Forms.LinkLabel siteLink;
    private System.Windows.Forms.Label productLabel;
    private System.Windows.Forms.Label versionLabel;
    private System.Windows.Forms.Label titleLabel;
    private System.Windows.Forms.ImageList stepImages;
    private System.Windows.Forms.Panel bannerPanel;
    private System.Windows.Forms.Label bannerSubtitleLabel;
    private System.Windows.Forms.Label bannerTitleLabel;
    private System.Windows.Forms.ToolStripMenuItem menuItem1;
    private System.Windows.Forms.ToolStripSeparator menuSeparator1;
    private System.Windows.Forms.ToolStripMenuItem menuItem2;
    private System.Windows.Forms.ToolStripSeparator menuSeparator2;
    private System.Windows.Forms.ToolStripMenuItem menuItem3;
    private System.Windows.Forms.ToolStripMenuItem menuItem4;
    private System.Windows.Forms.ToolStripSeparator menuSeparator3;
    private System.Windows.Forms.ToolStripMenuItem menuItem5;
    private System.Windows.Forms.ToolStripMenuItem menuItem6;
    private System.Windows.Forms.ContextMenuStrip treeContextMenu;
    private System.Windows.Forms.OpenFileDialog logFileDialog;
    private System.ComponentModel.BackgroundWorker conversionWorker;
    private System.ComponentModel.BackgroundWorker exportWorker;
    private System.Windows.Forms.OpenFileDialog sourceFileDialog;
    private System.ComponentModel.BackgroundWorker scanWorker;
    private System.Windows.Forms.DataGridViewTextBoxColumn userColumn;
    private System.Windows.Forms.DataGridViewTextBoxColumn pathColumn;
    private System.Windows.Forms.DataGridViewButtonColumn passwordColumn;
    private System.Windows.Forms.ContextMenuStrip rowContextMenu;
    private System.Windows.Forms.DataGridViewTextBoxColumn nameColumn;
    private System.Windows.Forms.DataGridViewTextBoxColumn descriptionColumn;
    private System.Windows.Forms.DataGridViewButtonColumn actionColumn;
  }
}
