namespace BribeNor
{
    partial class WebEmailExtracter
    {
        private System.Windows.Forms.ContextMenuStrip keywordsMenu;
        private System.Windows.Forms.ToolStripMenuItem removeToolStripMenuItem;
        private System.Windows.Forms.LinkLabel linkLabel1;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            System.Windows.Forms.ToolStripMenuItem unprocessedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            System.Windows.Forms.ToolStripMenuItem registerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            System.Windows.Forms.ToolStripMenuItem otherProduct7ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.fileMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.loadLastSearchMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearCrawlHistoryMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fileMenuSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.toolsMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.showProcessedLinksMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsMenuSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.allowUnsafeHeaderParsingMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.helpMenuSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.otherProductsSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.otherProductsSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.otherProduct1MenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.otherProduct2MenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.otherProduct3MenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.otherProduct4MenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.otherProductsSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.otherProduct5MenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.otherProduct6MenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.btnStart = new System.Windows.Forms.ToolStripButton();
            this.startSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.btnOptions = new System.Windows.Forms.ToolStripButton();
            this.optionsSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.btnExport = new System.Windows.Forms.ToolStripButton();
            this.exportSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.btnFilter = new System.Windows.Forms.ToolStripButton();
            this.filterSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.btnClearList = new System.Windows.Forms.ToolStripButton();
            this.clearListSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.btnViewLog = new System.Windows.Forms.ToolStripButton();
            this.viewLogSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.btnHelp = new System.Windows.Forms.ToolStripButton();
            this.helpSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.btnAbout = new System.Windows.Forms.ToolStripButton();
            this.aboutSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.btnExit = new System.Windows.Forms.ToolStripButton();
            this.registerSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.btnRegister = new System.Windows.Forms.ToolStripButton();
            this.tabControlWebScraper = new System.Windows.Forms.TabControl();
            this.tabSearchEngines = new System.Windows.Forms.TabPage();
            this.lblKeywords = new System.Windows.Forms.Label();
            this.txtKeyword = new System.Windows.Forms.RichTextBox();
            this.btnAddKeyword = new System.Windows.Forms.Button();
            this.keywordList = new System.Windows.Forms.ListView();
            this.keywordsMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.removeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnClearKeywords = new System.Windows.Forms.Button();
            this.searchEngineList = new System.Windows.Forms.ListView();
            this.selectAllSE = new System.Windows.Forms.CheckBox();
            this.tabWebsites = new System.Windows.Forms.TabPage();
            this.lblWebsiteURLs = new System.Windows.Forms.Label();
            this.txtURL = new System.Windows.Forms.TextBox();
            this.btnAddWebsite = new System.Windows.Forms.Button();
            this.btnUploadList = new System.Windows.Forms.Button();
            this.btnSaveList = new System.Windows.Forms.Button();
            this.btnRemoveWebsite = new System.Windows.Forms.Button();
            this.btnClearWebsites = new System.Windows.Forms.Button();
            this.websiteList = new System.Windows.Forms.ListView();
            this.tabLocalFiles = new System.Windows.Forms.TabPage();
            this.btnBrowseFiles = new System.Windows.Forms.Button();
            this.btnClearFiles = new System.Windows.Forms.Button();
            this.btnBrowseFolder = new System.Windows.Forms.Button();
            this.fileList = new System.Windows.Forms.ListView();
            this.radioExtractEmails = new System.Windows.Forms.RadioButton();
            this.radioExtractLinks = new System.Windows.Forms.RadioButton();
            this.pnlFilesHelp = new System.Windows.Forms.Panel();
            this.lblFilesHelp = new System.Windows.Forms.Label();
            this.pnlCrawlOptions = new System.Windows.Forms.Panel();
            this.radioSameDomain = new System.Windows.Forms.RadioButton();
            this.radioAllDomains = new System.Windows.Forms.RadioButton();
            this.radioListedPagesOnly = new System.Windows.Forms.RadioButton();
            this.chkUsePreviousQueue = new System.Windows.Forms.CheckBox();
            this.pnlThreads = new System.Windows.Forms.Panel();
            this.lblThreads = new System.Windows.Forms.Label();
            this.cmbThreadsNum = new System.Windows.Forms.ComboBox();
            this.pnlDepth = new System.Windows.Forms.Panel();
            this.lblDepth = new System.Windows.Forms.Label();
            this.cmbDepth = new System.Windows.Forms.ComboBox();
            this.pnlScraping = new System.Windows.Forms.Panel();
            this.picScraping = new System.Windows.Forms.PictureBox();
            this.lblCrawling = new System.Windows.Forms.Label();
            this.btnStop = new System.Windows.Forms.Button();
            this.btnPause = new System.Windows.Forms.Button();
            this.pnlGrid = new System.Windows.Forms.Panel();
            this.lblPleaseWait = new System.Windows.Forms.Label();
            this.grdEmail = new System.Windows.Forms.DataGridView();
            this.pnlStatus = new System.Windows.Forms.Panel();
            this.lblCrawlStatus = new System.Windows.Forms.Label();
            this.lblTimeElapsed = new System.Windows.Forms.Label();
            this.pnlCurrentURL = new System.Windows.Forms.Panel();
            this.lblCurrentURL = new System.Windows.Forms.Label();
            this.txtCurrentURL = new System.Windows.Forms.TextBox();
            this.pnlStatistics = new System.Windows.Forms.Panel();
            this.lblStatistics = new System.Windows.Forms.Label();
            this.lblPagesProcessed = new System.Windows.Forms.Label();
            this.lblPagesProcessedCount = new System.Windows.Forms.Label();
            this.lblEmailsFound = new System.Windows.Forms.Label();
            this.lblEmailsFoundCount = new System.Windows.Forms.Label();
            this.lblDomains = new System.Windows.Forms.Label();
            this.lblDomainsCount = new System.Windows.Forms.Label();
            this.lblURLsInQueue = new System.Windows.Forms.Label();
            this.lblURLs = new System.Windows.Forms.Label();
            this.lblPagesWaiting = new System.Windows.Forms.Label();
            this.lblPagesWaitingCount = new System.Windows.Forms.Label();
            this.lblNoInternet = new System.Windows.Forms.Label();
            this.pnlHowToUse = new System.Windows.Forms.Panel();
            this.lblHowToUse = new System.Windows.Forms.Label();
            this.lblHowToStep1 = new System.Windows.Forms.Label();
            this.lblHowToStep2 = new System.Windows.Forms.Label();
            this.lblHowToStep3 = new System.Windows.Forms.Label();
            this.lblHowToOpenPage = new System.Windows.Forms.Label();
            this.lblHowToExport = new System.Windows.Forms.Label();
            this.lblHowToFilter = new System.Windows.Forms.Label();
            this.lblQuestions = new System.Windows.Forms.Label();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.imgList = new System.Windows.Forms.ImageList(this.components);
            this.cc = new System.ComponentModel.BackgroundWorker();
            this.menuStrip.SuspendLayout();
            this.toolStrip.SuspendLayout();
            this.tabControlWebScraper.SuspendLayout();
            this.tabSearchEngines.SuspendLayout();
            this.keywordsMenu.SuspendLayout();
            this.tabWebsites.SuspendLayout();
            this.tabLocalFiles.SuspendLayout();
            this.pnlFilesHelp.SuspendLayout();
            this.pnlCrawlOptions.SuspendLayout();
            this.pnlThreads.SuspendLayout();
            this.pnlDepth.SuspendLayout();
            this.pnlScraping.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picScraping)).BeginInit();
            this.pnlGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdEmail)).BeginInit();
            this.pnlStatus.SuspendLayout();
            this.pnlCurrentURL.SuspendLayout();
            this.pnlStatistics.SuspendLayout();
            this.pnlHowToUse.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileMenu,
            this.toolsMenu,
            this.helpMenu});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(1000, 24);
            this.menuStrip.TabIndex = 0;
            // 
            // fileMenu
            // 
            this.fileMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.loadLastSearchMenuItem,
            this.clearCrawlHistoryMenuItem,
            this.fileMenuSeparator,
            exitToolStripMenuItem});
            this.fileMenu.Name = "fileMenu";
            this.fileMenu.Text = "File";
            this.fileMenu.MouseEnter += new System.EventHandler(this.fileMenu_MouseEnter);
            this.fileMenu.MouseLeave += new System.EventHandler(this.fileMenu_MouseLeave);
            // 
            // loadLastSearchMenuItem
            // 
            this.loadLastSearchMenuItem.Name = "loadLastSearchMenuItem";
            this.loadLastSearchMenuItem.Text = "Load Last Search";
            this.loadLastSearchMenuItem.Click += new System.EventHandler(this.loadLastSearch_Click);
            // 
            // clearCrawlHistoryMenuItem
            // 
            this.clearCrawlHistoryMenuItem.Name = "clearCrawlHistoryMenuItem";
            this.clearCrawlHistoryMenuItem.Text = "Clear Crawl History";
            this.clearCrawlHistoryMenuItem.Click += new System.EventHandler(this.clearHistoryToolStripMenuItem_Click);
            // 
            // fileMenuSeparator
            // 
            this.fileMenuSeparator.Name = "fileMenuSeparator";
            // 
            // exitToolStripMenuItem
            // 
            exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            exitToolStripMenuItem.Text = "Exit";
            exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // toolsMenu
            // 
            this.toolsMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showProcessedLinksMenuItem,
            unprocessedToolStripMenuItem,
            this.toolsMenuSeparator,
            this.allowUnsafeHeaderParsingMenuItem});
            this.toolsMenu.Name = "toolsMenu";
            this.toolsMenu.Text = "Tools";
            this.toolsMenu.MouseEnter += new System.EventHandler(this.toolsMenu_MouseEnter);
            this.toolsMenu.MouseLeave += new System.EventHandler(this.toolsMenu_MouseLeave);
            // 
            // showProcessedLinksMenuItem
            // 
            this.showProcessedLinksMenuItem.Name = "showProcessedLinksMenuItem";
            this.showProcessedLinksMenuItem.Text = "Show Processed Links";
            this.showProcessedLinksMenuItem.Click += new System.EventHandler(this.showProcessedLinks_Click);
            // 
            // unprocessedToolStripMenuItem
            // 
            unprocessedToolStripMenuItem.Name = "unprocessedToolStripMenuItem";
            unprocessedToolStripMenuItem.Text = "Show Unprocessed Links";
            unprocessedToolStripMenuItem.Click += new System.EventHandler(this.showUnprocessedLinks_Click);
            // 
            // toolsMenuSeparator
            // 
            this.toolsMenuSeparator.Name = "toolsMenuSeparator";
            // 
            // allowUnsafeHeaderParsingMenuItem
            // 
            this.allowUnsafeHeaderParsingMenuItem.Name = "allowUnsafeHeaderParsingMenuItem";
            this.allowUnsafeHeaderParsingMenuItem.Text = "Allow Unsafe Header Parsing";
            this.allowUnsafeHeaderParsingMenuItem.Click += new System.EventHandler(this.allowUnsafeHeaderParsingMenuItem_Click);
            // 
            // helpMenu
            // 
            this.helpMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            helpToolStripMenuItem,
            this.helpMenuSeparator,
            aboutToolStripMenuItem,
            this.otherProductsSeparator,
            registerToolStripMenuItem,
            this.otherProductsSeparator2,
            this.otherProduct1MenuItem,
            this.otherProduct2MenuItem,
            this.otherProduct3MenuItem,
            this.otherProduct4MenuItem,
            this.otherProductsSeparator3,
            this.otherProduct5MenuItem,
            this.otherProduct6MenuItem,
            otherProduct7ToolStripMenuItem});
            this.helpMenu.Name = "helpMenu";
            this.helpMenu.Text = "Help";
            this.helpMenu.MouseEnter += new System.EventHandler(this.helpMenu_MouseEnter);
            this.helpMenu.MouseLeave += new System.EventHandler(this.helpMenu_MouseLeave);
            // 
            // helpToolStripMenuItem
            // 
            helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            helpToolStripMenuItem.Text = "Help";
            helpToolStripMenuItem.Click += new System.EventHandler(this.helpToolStripMenuItem_Click);
            // 
            // helpMenuSeparator
            // 
            this.helpMenuSeparator.Name = "helpMenuSeparator";
            // 
            // aboutToolStripMenuItem
            // 
            aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            aboutToolStripMenuItem.Text = "About";
            aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutWebEmailExtractorToolStripMenuItem_Click);
            // 
            // otherProductsSeparator
            // 
            this.otherProductsSeparator.Name = "otherProductsSeparator";
            // 
            // registerToolStripMenuItem
            // 
            registerToolStripMenuItem.Name = "registerToolStripMenuItem";
            registerToolStripMenuItem.Text = "Register";
            registerToolStripMenuItem.Click += new System.EventHandler(this.startButton_Click);
            // 
            // otherProductsSeparator2
            // 
            this.otherProductsSeparator2.Name = "otherProductsSeparator2";
            // 
            // otherProduct1MenuItem
            // 
            this.otherProduct1MenuItem.Name = "otherProduct1MenuItem";
            this.otherProduct1MenuItem.Text = "Other product 1";
            this.otherProduct1MenuItem.Click += new System.EventHandler(this.asLoggerToolStripMenuItem_Click);
            // 
            // otherProduct2MenuItem
            // 
            this.otherProduct2MenuItem.Name = "otherProduct2MenuItem";
            this.otherProduct2MenuItem.Text = "Other product 2";
            this.otherProduct2MenuItem.Click += new System.EventHandler(this.smsGadgetToolStripMenuItem_Click);
            // 
            // otherProduct3MenuItem
            // 
            this.otherProduct3MenuItem.Name = "otherProduct3MenuItem";
            this.otherProduct3MenuItem.Text = "Other product 3";
            this.otherProduct3MenuItem.Click += new System.EventHandler(this.leadExtractorToolStripMenuItem_Click);
            // 
            // otherProduct4MenuItem
            // 
            this.otherProduct4MenuItem.Name = "otherProduct4MenuItem";
            this.otherProduct4MenuItem.Text = "Other product 4";
            this.otherProduct4MenuItem.Click += new System.EventHandler(this.asCallRecorderToolStripMenuItem1_Click);
            // 
            // otherProductsSeparator3
            // 
            this.otherProductsSeparator3.Name = "otherProductsSeparator3";
            // 
            // otherProduct5MenuItem
            // 
            this.otherProduct5MenuItem.Name = "otherProduct5MenuItem";
            this.otherProduct5MenuItem.Text = "Other product 5";
            this.otherProduct5MenuItem.Click += new System.EventHandler(this.fastBackupToolStripMenuItem_Click);
            // 
            // otherProduct6MenuItem
            // 
            this.otherProduct6MenuItem.Name = "otherProduct6MenuItem";
            this.otherProduct6MenuItem.Text = "Other product 6";
            this.otherProduct6MenuItem.Click += new System.EventHandler(this.backupManagerFastSQLBackupToolStripMenuItem_Click);
            // 
            // otherProduct7ToolStripMenuItem
            // 
            otherProduct7ToolStripMenuItem.Name = "otherProduct7ToolStripMenuItem";
            otherProduct7ToolStripMenuItem.Text = "Other product 7";
            otherProduct7ToolStripMenuItem.Click += new System.EventHandler(this.intelliRecToolStripMenuItem_Click);
            // 
            // toolStrip
            // 
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnStart,
            this.startSeparator,
            this.btnOptions,
            this.optionsSeparator,
            this.btnExport,
            this.exportSeparator,
            this.btnFilter,
            this.filterSeparator,
            this.btnClearList,
            this.clearListSeparator,
            this.btnViewLog,
            this.viewLogSeparator,
            this.btnHelp,
            this.helpSeparator,
            this.btnAbout,
            this.aboutSeparator,
            this.btnExit,
            this.registerSeparator,
            this.btnRegister});
            this.toolStrip.Location = new System.Drawing.Point(0, 24);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new System.Drawing.Size(1000, 25);
            this.toolStrip.TabIndex = 1;
            // 
            // btnStart
            // 
            this.btnStart.Name = "btnStart";
            this.btnStart.Text = "Start";
            this.btnStart.ToolTipText = "Start extracting email addresses";
            this.btnStart.Click += new System.EventHandler(this.extractLinkEmails_Click);
            // 
            // startSeparator
            // 
            this.startSeparator.Name = "startSeparator";
            // 
            // btnOptions
            // 
            this.btnOptions.Name = "btnOptions";
            this.btnOptions.Text = "Options";
            this.btnOptions.Click += new System.EventHandler(this.Options_Click);
            // 
            // optionsSeparator
            // 
            this.optionsSeparator.Name = "optionsSeparator";
            // 
            // btnExport
            // 
            this.btnExport.Name = "btnExport";
            this.btnExport.Text = "Export";
            this.btnExport.ToolTipText = "Save the results to a file";
            this.btnExport.Click += new System.EventHandler(this.exportButton_Click);
            // 
            // exportSeparator
            // 
            this.exportSeparator.Name = "exportSeparator";
            // 
            // btnFilter
            // 
            this.btnFilter.Name = "btnFilter";
            this.btnFilter.Text = "Filter";
            this.btnFilter.ToolTipText = "Filter the email addresses";
            this.btnFilter.Click += new System.EventHandler(this.filterButton_Click);
            // 
            // filterSeparator
            // 
            this.filterSeparator.Name = "filterSeparator";
            // 
            // btnClearList
            // 
            this.btnClearList.Name = "btnClearList";
            this.btnClearList.Text = "Clear List";
            this.btnClearList.ToolTipText = "Clear the results";
            this.btnClearList.Click += new System.EventHandler(this.clearListButton_Click);
            // 
            // clearListSeparator
            // 
            this.clearListSeparator.Name = "clearListSeparator";
            // 
            // btnViewLog
            // 
            this.btnViewLog.Name = "btnViewLog";
            this.btnViewLog.Text = "View Log";
            this.btnViewLog.Click += new System.EventHandler(this.viewLog_Click);
            // 
            // viewLogSeparator
            // 
            this.viewLogSeparator.Name = "viewLogSeparator";
            // 
            // btnHelp
            // 
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Text = "Help";
            this.btnHelp.Click += new System.EventHandler(this.helpToolStripMenuItem_Click);
            // 
            // helpSeparator
            // 
            this.helpSeparator.Name = "helpSeparator";
            // 
            // btnAbout
            // 
            this.btnAbout.Name = "btnAbout";
            this.btnAbout.Text = "About";
            this.btnAbout.Click += new System.EventHandler(this.aboutWebEmailExtractorToolStripMenuItem_Click);
            // 
            // aboutSeparator
            // 
            this.aboutSeparator.Name = "aboutSeparator";
            // 
            // btnExit
            // 
            this.btnExit.Name = "btnExit";
            this.btnExit.Text = "Exit";
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // registerSeparator
            // 
            this.registerSeparator.Name = "registerSeparator";
            // 
            // btnRegister
            // 
            this.btnRegister.Name = "btnRegister";
            this.btnRegister.Text = "Register";
            this.btnRegister.ToolTipText = "Register the program to remove the limits";
            this.btnRegister.Click += new System.EventHandler(this.go_btnTest_Click);
            // 
            // tabControlWebScraper
            // 
            this.tabControlWebScraper.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControlWebScraper.Controls.Add(this.tabSearchEngines);
            this.tabControlWebScraper.Controls.Add(this.tabWebsites);
            this.tabControlWebScraper.Controls.Add(this.tabLocalFiles);
            this.tabControlWebScraper.Location = new System.Drawing.Point(3, 52);
            this.tabControlWebScraper.Name = "tabControlWebScraper";
            this.tabControlWebScraper.SelectedIndex = 0;
            this.tabControlWebScraper.Size = new System.Drawing.Size(700, 248);
            this.tabControlWebScraper.TabIndex = 2;
            this.tabControlWebScraper.SelectedIndexChanged += new System.EventHandler(this.tabSearch_SelectedIndexChanged);
            // 
            // tabSearchEngines
            // 
            this.tabSearchEngines.Controls.Add(this.lblKeywords);
            this.tabSearchEngines.Controls.Add(this.txtKeyword);
            this.tabSearchEngines.Controls.Add(this.btnAddKeyword);
            this.tabSearchEngines.Controls.Add(this.keywordList);
            this.tabSearchEngines.Controls.Add(this.btnClearKeywords);
            this.tabSearchEngines.Controls.Add(this.searchEngineList);
            this.tabSearchEngines.Controls.Add(this.selectAllSE);
            this.tabSearchEngines.Location = new System.Drawing.Point(4, 22);
            this.tabSearchEngines.Name = "tabSearchEngines";
            this.tabSearchEngines.Padding = new System.Windows.Forms.Padding(3);
            this.tabSearchEngines.Size = new System.Drawing.Size(692, 222);
            this.tabSearchEngines.TabIndex = 0;
            this.tabSearchEngines.Text = "Search Engines";
            this.tabSearchEngines.UseVisualStyleBackColor = true;
            // 
            // lblKeywords
            // 
            this.lblKeywords.AutoSize = true;
            this.lblKeywords.Location = new System.Drawing.Point(6, 6);
            this.lblKeywords.Name = "lblKeywords";
            this.lblKeywords.Size = new System.Drawing.Size(122, 13);
            this.lblKeywords.Text = "Keywords (one per line)";
            // 
            // txtKeyword
            // 
            this.txtKeyword.Location = new System.Drawing.Point(6, 24);
            this.txtKeyword.Name = "txtKeyword";
            this.txtKeyword.Size = new System.Drawing.Size(200, 160);
            this.txtKeyword.TabIndex = 0;
            this.txtKeyword.Text = "";
            // 
            // btnAddKeyword
            // 
            this.btnAddKeyword.Location = new System.Drawing.Point(6, 190);
            this.btnAddKeyword.Name = "btnAddKeyword";
            this.btnAddKeyword.Size = new System.Drawing.Size(75, 23);
            this.btnAddKeyword.TabIndex = 1;
            this.btnAddKeyword.Text = "Add";
            this.btnAddKeyword.UseVisualStyleBackColor = true;
            this.btnAddKeyword.Click += new System.EventHandler(this.btnAddKeyword_Click);
            // 
            // keywordList
            // 
            this.keywordList.ContextMenuStrip = this.keywordsMenu;
            this.keywordList.Location = new System.Drawing.Point(212, 6);
            this.keywordList.Name = "keywordList";
            this.keywordList.Size = new System.Drawing.Size(200, 178);
            this.keywordList.TabIndex = 2;
            this.keywordList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listView_KeyDown);
            // 
            // keywordsMenu
            // 
            this.keywordsMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.removeToolStripMenuItem});
            this.keywordsMenu.Name = "keywordsMenu";
            this.keywordsMenu.Size = new System.Drawing.Size(118, 26);
            // 
            // removeToolStripMenuItem
            // 
            this.removeToolStripMenuItem.Name = "removeToolStripMenuItem";
            this.removeToolStripMenuItem.Text = "Remove";
            this.removeToolStripMenuItem.Click += new System.EventHandler(this.removeToolStripMenuItem_Click);
            // 
            // btnClearKeywords
            // 
            this.btnClearKeywords.Location = new System.Drawing.Point(212, 190);
            this.btnClearKeywords.Name = "btnClearKeywords";
            this.btnClearKeywords.Size = new System.Drawing.Size(75, 23);
            this.btnClearKeywords.TabIndex = 3;
            this.btnClearKeywords.Text = "Clear";
            this.btnClearKeywords.UseVisualStyleBackColor = true;
            this.btnClearKeywords.Click += new System.EventHandler(this.btnClearKeywords_Click);
            // 
            // searchEngineList
            // 
            this.searchEngineList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.searchEngineList.Location = new System.Drawing.Point(418, 6);
            this.searchEngineList.Name = "searchEngineList";
            this.searchEngineList.Size = new System.Drawing.Size(268, 178);
            this.searchEngineList.TabIndex = 4;
            this.searchEngineList.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.listView_ItemChecked);
            this.searchEngineList.MouseClick += new System.Windows.Forms.MouseEventHandler(this.listView_MouseClick);
            // 
            // selectAllSE
            // 
            this.selectAllSE.AutoSize = true;
            this.selectAllSE.Location = new System.Drawing.Point(418, 192);
            this.selectAllSE.Name = "selectAllSE";
            this.selectAllSE.Size = new System.Drawing.Size(70, 17);
            this.selectAllSE.TabIndex = 5;
            this.selectAllSE.Text = "Select all";
            this.selectAllSE.UseVisualStyleBackColor = true;
            this.selectAllSE.CheckedChanged += new System.EventHandler(this.selectAllSE_CheckedChanged);
            // 
            // tabWebsites
            // 
            this.tabWebsites.Controls.Add(this.lblWebsiteURLs);
            this.tabWebsites.Controls.Add(this.txtURL);
            this.tabWebsites.Controls.Add(this.btnAddWebsite);
            this.tabWebsites.Controls.Add(this.btnUploadList);
            this.tabWebsites.Controls.Add(this.btnSaveList);
            this.tabWebsites.Controls.Add(this.btnRemoveWebsite);
            this.tabWebsites.Controls.Add(this.btnClearWebsites);
            this.tabWebsites.Controls.Add(this.websiteList);
            this.tabWebsites.Location = new System.Drawing.Point(4, 22);
            this.tabWebsites.Name = "tabWebsites";
            this.tabWebsites.Padding = new System.Windows.Forms.Padding(3);
            this.tabWebsites.Size = new System.Drawing.Size(692, 222);
            this.tabWebsites.TabIndex = 1;
            this.tabWebsites.Text = "Websites";
            this.tabWebsites.UseVisualStyleBackColor = true;
            // 
            // lblWebsiteURLs
            // 
            this.lblWebsiteURLs.AutoSize = true;
            this.lblWebsiteURLs.Location = new System.Drawing.Point(6, 6);
            this.lblWebsiteURLs.Name = "lblWebsiteURLs";
            this.lblWebsiteURLs.Size = new System.Drawing.Size(140, 13);
            this.lblWebsiteURLs.Text = "Website URLs (one per line)";
            // 
            // txtURL
            // 
            this.txtURL.Location = new System.Drawing.Point(6, 24);
            this.txtURL.Multiline = true;
            this.txtURL.Name = "txtURL";
            this.txtURL.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtURL.Size = new System.Drawing.Size(300, 160);
            this.txtURL.TabIndex = 0;
            // 
            // btnAddWebsite
            // 
            this.btnAddWebsite.Location = new System.Drawing.Point(6, 190);
            this.btnAddWebsite.Name = "btnAddWebsite";
            this.btnAddWebsite.Size = new System.Drawing.Size(75, 23);
            this.btnAddWebsite.TabIndex = 1;
            this.btnAddWebsite.Text = "Add";
            this.btnAddWebsite.UseVisualStyleBackColor = true;
            this.btnAddWebsite.Click += new System.EventHandler(this.btnAddWebsite_Click);
            // 
            // btnUploadList
            // 
            this.btnUploadList.Location = new System.Drawing.Point(312, 24);
            this.btnUploadList.Name = "btnUploadList";
            this.btnUploadList.Size = new System.Drawing.Size(90, 23);
            this.btnUploadList.TabIndex = 2;
            this.btnUploadList.Text = "Upload List";
            this.btnUploadList.UseVisualStyleBackColor = true;
            this.btnUploadList.Click += new System.EventHandler(this.btnUploadFile_Click);
            // 
            // btnSaveList
            // 
            this.btnSaveList.Location = new System.Drawing.Point(312, 53);
            this.btnSaveList.Name = "btnSaveList";
            this.btnSaveList.Size = new System.Drawing.Size(90, 23);
            this.btnSaveList.TabIndex = 3;
            this.btnSaveList.Text = "Save List";
            this.btnSaveList.UseVisualStyleBackColor = true;
            this.btnSaveList.Click += new System.EventHandler(this.saveWebsitesList_Click);
            // 
            // btnRemoveWebsite
            // 
            this.btnRemoveWebsite.Location = new System.Drawing.Point(312, 82);
            this.btnRemoveWebsite.Name = "btnRemoveWebsite";
            this.btnRemoveWebsite.Size = new System.Drawing.Size(90, 23);
            this.btnRemoveWebsite.TabIndex = 4;
            this.btnRemoveWebsite.Text = "Remove";
            this.btnRemoveWebsite.UseVisualStyleBackColor = true;
            this.btnRemoveWebsite.Click += new System.EventHandler(this.btnRemoveWebsite_Click);
            // 
            // btnClearWebsites
            // 
            this.btnClearWebsites.Location = new System.Drawing.Point(312, 111);
            this.btnClearWebsites.Name = "btnClearWebsites";
            this.btnClearWebsites.Size = new System.Drawing.Size(90, 23);
            this.btnClearWebsites.TabIndex = 5;
            this.btnClearWebsites.Text = "Clear";
            this.btnClearWebsites.UseVisualStyleBackColor = true;
            this.btnClearWebsites.Click += new System.EventHandler(this.btnClearWebsites_Click);
            // 
            // websiteList
            // 
            this.websiteList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.websiteList.Location = new System.Drawing.Point(408, 6);
            this.websiteList.Name = "websiteList";
            this.websiteList.Size = new System.Drawing.Size(278, 207);
            this.websiteList.TabIndex = 6;
            this.websiteList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listView_KeyDown);
            // 
            // tabLocalFiles
            // 
            this.tabLocalFiles.Controls.Add(this.btnBrowseFiles);
            this.tabLocalFiles.Controls.Add(this.btnClearFiles);
            this.tabLocalFiles.Controls.Add(this.btnBrowseFolder);
            this.tabLocalFiles.Controls.Add(this.fileList);
            this.tabLocalFiles.Controls.Add(this.radioExtractEmails);
            this.tabLocalFiles.Controls.Add(this.radioExtractLinks);
            this.tabLocalFiles.Controls.Add(this.pnlFilesHelp);
            this.tabLocalFiles.Location = new System.Drawing.Point(4, 22);
            this.tabLocalFiles.Name = "tabLocalFiles";
            this.tabLocalFiles.Padding = new System.Windows.Forms.Padding(3);
            this.tabLocalFiles.Size = new System.Drawing.Size(692, 222);
            this.tabLocalFiles.TabIndex = 2;
            this.tabLocalFiles.Text = "Local Files";
            this.tabLocalFiles.UseVisualStyleBackColor = true;
            // 
            // btnBrowseFiles
            // 
            this.btnBrowseFiles.Location = new System.Drawing.Point(6, 6);
            this.btnBrowseFiles.Name = "btnBrowseFiles";
            this.btnBrowseFiles.Size = new System.Drawing.Size(90, 23);
            this.btnBrowseFiles.TabIndex = 0;
            this.btnBrowseFiles.Text = "Browse Files";
            this.btnBrowseFiles.UseVisualStyleBackColor = true;
            this.btnBrowseFiles.Click += new System.EventHandler(this.btnBrowseFiles_Click);
            // 
            // btnClearFiles
            // 
            this.btnClearFiles.Location = new System.Drawing.Point(6, 35);
            this.btnClearFiles.Name = "btnClearFiles";
            this.btnClearFiles.Size = new System.Drawing.Size(90, 23);
            this.btnClearFiles.TabIndex = 1;
            this.btnClearFiles.Text = "Clear";
            this.btnClearFiles.UseVisualStyleBackColor = true;
            this.btnClearFiles.Click += new System.EventHandler(this.btnClearFiles_Click);
            // 
            // btnBrowseFolder
            // 
            this.btnBrowseFolder.Location = new System.Drawing.Point(6, 64);
            this.btnBrowseFolder.Name = "btnBrowseFolder";
            this.btnBrowseFolder.Size = new System.Drawing.Size(90, 23);
            this.btnBrowseFolder.TabIndex = 2;
            this.btnBrowseFolder.Text = "Browse Folder";
            this.btnBrowseFolder.UseVisualStyleBackColor = true;
            this.btnBrowseFolder.Visible = false;
            // 
            // fileList
            // 
            this.fileList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.fileList.Location = new System.Drawing.Point(102, 6);
            this.fileList.Name = "fileList";
            this.fileList.Size = new System.Drawing.Size(584, 150);
            this.fileList.TabIndex = 3;
            this.fileList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listView_KeyDown);
            // 
            // radioExtractEmails
            // 
            this.radioExtractEmails.AutoSize = true;
            this.radioExtractEmails.Checked = true;
            this.radioExtractEmails.Location = new System.Drawing.Point(102, 162);
            this.radioExtractEmails.Name = "radioExtractEmails";
            this.radioExtractEmails.Size = new System.Drawing.Size(140, 17);
            this.radioExtractEmails.TabIndex = 4;
            this.radioExtractEmails.TabStop = true;
            this.radioExtractEmails.Text = "Extract email addresses";
            this.radioExtractEmails.UseVisualStyleBackColor = true;
            // 
            // radioExtractLinks
            // 
            this.radioExtractLinks.AutoSize = true;
            this.radioExtractLinks.Location = new System.Drawing.Point(260, 162);
            this.radioExtractLinks.Name = "radioExtractLinks";
            this.radioExtractLinks.Size = new System.Drawing.Size(86, 17);
            this.radioExtractLinks.TabIndex = 5;
            this.radioExtractLinks.Text = "Extract links";
            this.radioExtractLinks.UseVisualStyleBackColor = true;
            // 
            // pnlFilesHelp
            // 
            this.pnlFilesHelp.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlFilesHelp.Controls.Add(this.lblFilesHelp);
            this.pnlFilesHelp.Location = new System.Drawing.Point(102, 185);
            this.pnlFilesHelp.Name = "pnlFilesHelp";
            this.pnlFilesHelp.Size = new System.Drawing.Size(584, 30);
            this.pnlFilesHelp.TabIndex = 6;
            // 
            // lblFilesHelp
            // 
            this.lblFilesHelp.AutoSize = true;
            this.lblFilesHelp.Location = new System.Drawing.Point(0, 8);
            this.lblFilesHelp.Name = "lblFilesHelp";
            this.lblFilesHelp.Size = new System.Drawing.Size(400, 13);
            this.lblFilesHelp.Text = "Add text or HTML files with Browse Files, choose what to extract, then press Start.";
            // 
            // pnlCrawlOptions
            // 
            this.pnlCrawlOptions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlCrawlOptions.Controls.Add(this.radioSameDomain);
            this.pnlCrawlOptions.Controls.Add(this.radioAllDomains);
            this.pnlCrawlOptions.Controls.Add(this.radioListedPagesOnly);
            this.pnlCrawlOptions.Controls.Add(this.chkUsePreviousQueue);
            this.pnlCrawlOptions.Controls.Add(this.pnlThreads);
            this.pnlCrawlOptions.Controls.Add(this.pnlDepth);
            this.pnlCrawlOptions.Location = new System.Drawing.Point(708, 52);
            this.pnlCrawlOptions.Name = "pnlCrawlOptions";
            this.pnlCrawlOptions.Size = new System.Drawing.Size(289, 248);
            this.pnlCrawlOptions.TabIndex = 3;
            // 
            // radioSameDomain
            // 
            this.radioSameDomain.AutoSize = true;
            this.radioSameDomain.Location = new System.Drawing.Point(6, 6);
            this.radioSameDomain.Name = "radioSameDomain";
            this.radioSameDomain.Size = new System.Drawing.Size(160, 17);
            this.radioSameDomain.TabIndex = 0;
            this.radioSameDomain.Text = "Crawl the same domain only";
            this.radioSameDomain.UseVisualStyleBackColor = true;
            // 
            // radioAllDomains
            // 
            this.radioAllDomains.AutoSize = true;
            this.radioAllDomains.Checked = true;
            this.radioAllDomains.Location = new System.Drawing.Point(6, 29);
            this.radioAllDomains.Name = "radioAllDomains";
            this.radioAllDomains.Size = new System.Drawing.Size(106, 17);
            this.radioAllDomains.TabIndex = 1;
            this.radioAllDomains.TabStop = true;
            this.radioAllDomains.Text = "Crawl all domains";
            this.radioAllDomains.UseVisualStyleBackColor = true;
            // 
            // radioListedPagesOnly
            // 
            this.radioListedPagesOnly.AutoSize = true;
            this.radioListedPagesOnly.Location = new System.Drawing.Point(6, 52);
            this.radioListedPagesOnly.Name = "radioListedPagesOnly";
            this.radioListedPagesOnly.Size = new System.Drawing.Size(155, 17);
            this.radioListedPagesOnly.TabIndex = 2;
            this.radioListedPagesOnly.Text = "Crawl the listed pages only";
            this.radioListedPagesOnly.UseVisualStyleBackColor = true;
            // 
            // chkUsePreviousQueue
            // 
            this.chkUsePreviousQueue.AutoSize = true;
            this.chkUsePreviousQueue.Location = new System.Drawing.Point(6, 84);
            this.chkUsePreviousQueue.Name = "chkUsePreviousQueue";
            this.chkUsePreviousQueue.Size = new System.Drawing.Size(120, 17);
            this.chkUsePreviousQueue.TabIndex = 3;
            this.chkUsePreviousQueue.Text = "Use previous queue";
            this.chkUsePreviousQueue.UseVisualStyleBackColor = true;
            // 
            // pnlThreads
            // 
            this.pnlThreads.Controls.Add(this.lblThreads);
            this.pnlThreads.Controls.Add(this.cmbThreadsNum);
            this.pnlThreads.Location = new System.Drawing.Point(3, 110);
            this.pnlThreads.Name = "pnlThreads";
            this.pnlThreads.Size = new System.Drawing.Size(280, 30);
            this.pnlThreads.TabIndex = 4;
            // 
            // lblThreads
            // 
            this.lblThreads.AutoSize = true;
            this.lblThreads.Location = new System.Drawing.Point(3, 8);
            this.lblThreads.Name = "lblThreads";
            this.lblThreads.Size = new System.Drawing.Size(49, 13);
            this.lblThreads.Text = "Threads:";
            // 
            // cmbThreadsNum
            // 
            this.cmbThreadsNum.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbThreadsNum.Location = new System.Drawing.Point(120, 4);
            this.cmbThreadsNum.Name = "cmbThreadsNum";
            this.cmbThreadsNum.Size = new System.Drawing.Size(80, 21);
            this.cmbThreadsNum.TabIndex = 0;
            // 
            // pnlDepth
            // 
            this.pnlDepth.Controls.Add(this.lblDepth);
            this.pnlDepth.Controls.Add(this.cmbDepth);
            this.pnlDepth.Location = new System.Drawing.Point(3, 144);
            this.pnlDepth.Name = "pnlDepth";
            this.pnlDepth.Size = new System.Drawing.Size(280, 30);
            this.pnlDepth.TabIndex = 5;
            // 
            // lblDepth
            // 
            this.lblDepth.AutoSize = true;
            this.lblDepth.Location = new System.Drawing.Point(3, 8);
            this.lblDepth.Name = "lblDepth";
            this.lblDepth.Size = new System.Drawing.Size(67, 13);
            this.lblDepth.Text = "Crawl depth:";
            // 
            // cmbDepth
            // 
            this.cmbDepth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDepth.Location = new System.Drawing.Point(120, 4);
            this.cmbDepth.Name = "cmbDepth";
            this.cmbDepth.Size = new System.Drawing.Size(80, 21);
            this.cmbDepth.TabIndex = 0;
            // 
            // pnlScraping
            // 
            this.pnlScraping.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlScraping.Controls.Add(this.picScraping);
            this.pnlScraping.Controls.Add(this.lblCrawling);
            this.pnlScraping.Controls.Add(this.btnStop);
            this.pnlScraping.Controls.Add(this.btnPause);
            this.pnlScraping.Location = new System.Drawing.Point(0, 654);
            this.pnlScraping.Name = "pnlScraping";
            this.pnlScraping.Size = new System.Drawing.Size(1000, 46);
            this.pnlScraping.TabIndex = 6;
            // 
            // picScraping
            // 
            this.picScraping.Location = new System.Drawing.Point(8, 7);
            this.picScraping.Name = "picScraping";
            this.picScraping.Size = new System.Drawing.Size(32, 32);
            this.picScraping.TabStop = false;
            // 
            // lblCrawling
            // 
            this.lblCrawling.AutoSize = true;
            this.lblCrawling.Location = new System.Drawing.Point(46, 16);
            this.lblCrawling.Name = "lblCrawling";
            this.lblCrawling.Size = new System.Drawing.Size(60, 13);
            this.lblCrawling.Text = "Crawling...";
            // 
            // btnStop
            // 
            this.btnStop.Location = new System.Drawing.Point(200, 11);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(90, 25);
            this.btnStop.TabIndex = 0;
            this.btnStop.Text = "Stop";
            this.btnStop.UseVisualStyleBackColor = true;
            this.btnStop.Click += new System.EventHandler(this.StopCrawler);
            // 
            // btnPause
            // 
            this.btnPause.Location = new System.Drawing.Point(296, 11);
            this.btnPause.Name = "btnPause";
            this.btnPause.Size = new System.Drawing.Size(90, 25);
            this.btnPause.TabIndex = 1;
            this.btnPause.Text = "    Pause";
            this.btnPause.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnPause.UseVisualStyleBackColor = true;
            this.btnPause.Click += new System.EventHandler(this.btnPauseResume_Click);
            // 
            // pnlGrid
            // 
            this.pnlGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlGrid.Controls.Add(this.lblPleaseWait);
            this.pnlGrid.Controls.Add(this.grdEmail);
            this.pnlGrid.Location = new System.Drawing.Point(3, 304);
            this.pnlGrid.Name = "pnlGrid";
            this.pnlGrid.Size = new System.Drawing.Size(700, 350);
            this.pnlGrid.TabIndex = 4;
            // 
            // lblPleaseWait
            // 
            this.lblPleaseWait.BackColor = System.Drawing.SystemColors.Info;
            this.lblPleaseWait.Location = new System.Drawing.Point(100, 155);
            this.lblPleaseWait.Name = "lblPleaseWait";
            this.lblPleaseWait.Size = new System.Drawing.Size(500, 40);
            this.lblPleaseWait.Text = "Please wait...";
            this.lblPleaseWait.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblPleaseWait.Visible = false;
            // 
            // grdEmail
            // 
            this.grdEmail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdEmail.Name = "grdEmail";
            this.grdEmail.TabIndex = 0;
            this.grdEmail.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdEmail_CellContentClick);
            this.grdEmail.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdEmail_CellDoubleClick);
            this.grdEmail.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.grdEmail_RowPostPaint);
            // 
            // pnlStatus
            // 
            this.pnlStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlStatus.AutoScroll = true;
            this.pnlStatus.Controls.Add(this.lblCrawlStatus);
            this.pnlStatus.Controls.Add(this.lblTimeElapsed);
            this.pnlStatus.Controls.Add(this.pnlCurrentURL);
            this.pnlStatus.Controls.Add(this.pnlStatistics);
            this.pnlStatus.Controls.Add(this.lblNoInternet);
            this.pnlStatus.Controls.Add(this.pnlHowToUse);
            this.pnlStatus.Location = new System.Drawing.Point(708, 304);
            this.pnlStatus.Name = "pnlStatus";
            this.pnlStatus.Size = new System.Drawing.Size(289, 350);
            this.pnlStatus.TabIndex = 5;
            // 
            // lblCrawlStatus
            // 
            this.lblCrawlStatus.AutoSize = true;
            this.lblCrawlStatus.Location = new System.Drawing.Point(6, 6);
            this.lblCrawlStatus.Name = "lblCrawlStatus";
            this.lblCrawlStatus.Size = new System.Drawing.Size(67, 13);
            this.lblCrawlStatus.Text = "Crawl status";
            // 
            // lblTimeElapsed
            // 
            this.lblTimeElapsed.AutoSize = true;
            this.lblTimeElapsed.Location = new System.Drawing.Point(6, 26);
            this.lblTimeElapsed.Name = "lblTimeElapsed";
            this.lblTimeElapsed.Size = new System.Drawing.Size(115, 13);
            this.lblTimeElapsed.Text = "Time Elapse: 00:00:00";
            // 
            // pnlCurrentURL
            // 
            this.pnlCurrentURL.Controls.Add(this.lblCurrentURL);
            this.pnlCurrentURL.Controls.Add(this.txtCurrentURL);
            this.pnlCurrentURL.Location = new System.Drawing.Point(3, 46);
            this.pnlCurrentURL.Name = "pnlCurrentURL";
            this.pnlCurrentURL.Size = new System.Drawing.Size(265, 44);
            this.pnlCurrentURL.TabIndex = 0;
            // 
            // lblCurrentURL
            // 
            this.lblCurrentURL.AutoSize = true;
            this.lblCurrentURL.Location = new System.Drawing.Point(3, 3);
            this.lblCurrentURL.Name = "lblCurrentURL";
            this.lblCurrentURL.Size = new System.Drawing.Size(68, 13);
            this.lblCurrentURL.Text = "Current URL:";
            // 
            // txtCurrentURL
            // 
            this.txtCurrentURL.Location = new System.Drawing.Point(3, 20);
            this.txtCurrentURL.Name = "txtCurrentURL";
            this.txtCurrentURL.ReadOnly = true;
            this.txtCurrentURL.Size = new System.Drawing.Size(259, 20);
            this.txtCurrentURL.TabIndex = 0;
            // 
            // pnlStatistics
            // 
            this.pnlStatistics.Controls.Add(this.lblStatistics);
            this.pnlStatistics.Controls.Add(this.lblPagesProcessed);
            this.pnlStatistics.Controls.Add(this.lblPagesProcessedCount);
            this.pnlStatistics.Controls.Add(this.lblEmailsFound);
            this.pnlStatistics.Controls.Add(this.lblEmailsFoundCount);
            this.pnlStatistics.Controls.Add(this.lblDomains);
            this.pnlStatistics.Controls.Add(this.lblDomainsCount);
            this.pnlStatistics.Controls.Add(this.lblURLsInQueue);
            this.pnlStatistics.Controls.Add(this.lblURLs);
            this.pnlStatistics.Controls.Add(this.lblPagesWaiting);
            this.pnlStatistics.Controls.Add(this.lblPagesWaitingCount);
            this.pnlStatistics.Location = new System.Drawing.Point(3, 94);
            this.pnlStatistics.Name = "pnlStatistics";
            this.pnlStatistics.Size = new System.Drawing.Size(265, 122);
            this.pnlStatistics.TabIndex = 1;
            // 
            // lblStatistics
            // 
            this.lblStatistics.AutoSize = true;
            this.lblStatistics.Location = new System.Drawing.Point(3, 3);
            this.lblStatistics.Name = "lblStatistics";
            this.lblStatistics.Size = new System.Drawing.Size(49, 13);
            this.lblStatistics.Text = "Statistics";
            // 
            // lblPagesProcessed
            // 
            this.lblPagesProcessed.AutoSize = true;
            this.lblPagesProcessed.Location = new System.Drawing.Point(3, 22);
            this.lblPagesProcessed.Name = "lblPagesProcessed";
            this.lblPagesProcessed.Size = new System.Drawing.Size(92, 13);
            this.lblPagesProcessed.Text = "Pages processed:";
            // 
            // lblPagesProcessedCount
            // 
            this.lblPagesProcessedCount.AutoSize = true;
            this.lblPagesProcessedCount.Location = new System.Drawing.Point(200, 22);
            this.lblPagesProcessedCount.Name = "lblPagesProcessedCount";
            this.lblPagesProcessedCount.Size = new System.Drawing.Size(13, 13);
            this.lblPagesProcessedCount.Text = "0";
            // 
            // lblEmailsFound
            // 
            this.lblEmailsFound.AutoSize = true;
            this.lblEmailsFound.Location = new System.Drawing.Point(3, 42);
            this.lblEmailsFound.Name = "lblEmailsFound";
            this.lblEmailsFound.Size = new System.Drawing.Size(118, 13);
            this.lblEmailsFound.Text = "Email addresses found:";
            // 
            // lblEmailsFoundCount
            // 
            this.lblEmailsFoundCount.AutoSize = true;
            this.lblEmailsFoundCount.Location = new System.Drawing.Point(200, 42);
            this.lblEmailsFoundCount.Name = "lblEmailsFoundCount";
            this.lblEmailsFoundCount.Size = new System.Drawing.Size(13, 13);
            this.lblEmailsFoundCount.Text = "0";
            // 
            // lblDomains
            // 
            this.lblDomains.AutoSize = true;
            this.lblDomains.Location = new System.Drawing.Point(3, 62);
            this.lblDomains.Name = "lblDomains";
            this.lblDomains.Size = new System.Drawing.Size(151, 13);
            this.lblDomains.Text = "Domains with email addresses:";
            // 
            // lblDomainsCount
            // 
            this.lblDomainsCount.AutoSize = true;
            this.lblDomainsCount.Location = new System.Drawing.Point(200, 62);
            this.lblDomainsCount.Name = "lblDomainsCount";
            this.lblDomainsCount.Size = new System.Drawing.Size(13, 13);
            this.lblDomainsCount.Text = "0";
            // 
            // lblURLsInQueue
            // 
            this.lblURLsInQueue.AutoSize = true;
            this.lblURLsInQueue.Location = new System.Drawing.Point(3, 82);
            this.lblURLsInQueue.Name = "lblURLsInQueue";
            this.lblURLsInQueue.Size = new System.Drawing.Size(79, 13);
            this.lblURLsInQueue.Text = "URLs in queue:";
            // 
            // lblURLs
            // 
            this.lblURLs.AutoSize = true;
            this.lblURLs.Location = new System.Drawing.Point(200, 82);
            this.lblURLs.Name = "lblURLs";
            this.lblURLs.Size = new System.Drawing.Size(13, 13);
            this.lblURLs.Text = "0";
            // 
            // lblPagesWaiting
            // 
            this.lblPagesWaiting.AutoSize = true;
            this.lblPagesWaiting.Location = new System.Drawing.Point(3, 102);
            this.lblPagesWaiting.Name = "lblPagesWaiting";
            this.lblPagesWaiting.Size = new System.Drawing.Size(150, 13);
            this.lblPagesWaiting.Text = "Pages waiting for extraction:";
            // 
            // lblPagesWaitingCount
            // 
            this.lblPagesWaitingCount.AutoSize = true;
            this.lblPagesWaitingCount.Location = new System.Drawing.Point(200, 102);
            this.lblPagesWaitingCount.Name = "lblPagesWaitingCount";
            this.lblPagesWaitingCount.Size = new System.Drawing.Size(13, 13);
            this.lblPagesWaitingCount.Text = "0";
            // 
            // lblNoInternet
            // 
            this.lblNoInternet.AutoSize = true;
            this.lblNoInternet.ForeColor = System.Drawing.Color.Red;
            this.lblNoInternet.Location = new System.Drawing.Point(6, 220);
            this.lblNoInternet.Name = "lblNoInternet";
            this.lblNoInternet.Size = new System.Drawing.Size(185, 13);
            this.lblNoInternet.Text = "Internet connection is not available";
            this.lblNoInternet.Visible = false;
            // 
            // pnlHowToUse
            // 
            this.pnlHowToUse.Controls.Add(this.lblHowToUse);
            this.pnlHowToUse.Controls.Add(this.lblHowToStep1);
            this.pnlHowToUse.Controls.Add(this.lblHowToStep2);
            this.pnlHowToUse.Controls.Add(this.lblHowToStep3);
            this.pnlHowToUse.Controls.Add(this.lblHowToOpenPage);
            this.pnlHowToUse.Controls.Add(this.lblHowToExport);
            this.pnlHowToUse.Controls.Add(this.lblHowToFilter);
            this.pnlHowToUse.Controls.Add(this.lblQuestions);
            this.pnlHowToUse.Controls.Add(this.linkLabel1);
            this.pnlHowToUse.Location = new System.Drawing.Point(3, 240);
            this.pnlHowToUse.Name = "pnlHowToUse";
            this.pnlHowToUse.Size = new System.Drawing.Size(265, 136);
            this.pnlHowToUse.TabIndex = 2;
            // 
            // lblHowToUse
            // 
            this.lblHowToUse.AutoSize = true;
            this.lblHowToUse.Location = new System.Drawing.Point(3, 3);
            this.lblHowToUse.Name = "lblHowToUse";
            this.lblHowToUse.Size = new System.Drawing.Size(62, 13);
            this.lblHowToUse.Text = "How to use";
            // 
            // lblHowToStep1
            // 
            this.lblHowToStep1.AutoSize = true;
            this.lblHowToStep1.Location = new System.Drawing.Point(3, 20);
            this.lblHowToStep1.Name = "lblHowToStep1";
            this.lblHowToStep1.Size = new System.Drawing.Size(220, 13);
            this.lblHowToStep1.Text = "1. Enter keywords, URLs or files in a tab.";
            // 
            // lblHowToStep2
            // 
            this.lblHowToStep2.AutoSize = true;
            this.lblHowToStep2.Location = new System.Drawing.Point(3, 36);
            this.lblHowToStep2.Name = "lblHowToStep2";
            this.lblHowToStep2.Size = new System.Drawing.Size(220, 13);
            this.lblHowToStep2.Text = "2. Set the crawl options at the top right.";
            // 
            // lblHowToStep3
            // 
            this.lblHowToStep3.AutoSize = true;
            this.lblHowToStep3.Location = new System.Drawing.Point(3, 52);
            this.lblHowToStep3.Name = "lblHowToStep3";
            this.lblHowToStep3.Size = new System.Drawing.Size(220, 13);
            this.lblHowToStep3.Text = "3. Press Start; press Stop to end the run.";
            // 
            // lblHowToOpenPage
            // 
            this.lblHowToOpenPage.AutoSize = true;
            this.lblHowToOpenPage.Location = new System.Drawing.Point(3, 68);
            this.lblHowToOpenPage.Name = "lblHowToOpenPage";
            this.lblHowToOpenPage.Size = new System.Drawing.Size(220, 13);
            this.lblHowToOpenPage.Text = "Double-click a result to open its page.";
            // 
            // lblHowToExport
            // 
            this.lblHowToExport.AutoSize = true;
            this.lblHowToExport.Location = new System.Drawing.Point(3, 84);
            this.lblHowToExport.Name = "lblHowToExport";
            this.lblHowToExport.Size = new System.Drawing.Size(220, 13);
            this.lblHowToExport.Text = "Export saves the results to a file.";
            // 
            // lblHowToFilter
            // 
            this.lblHowToFilter.AutoSize = true;
            this.lblHowToFilter.Location = new System.Drawing.Point(3, 100);
            this.lblHowToFilter.Name = "lblHowToFilter";
            this.lblHowToFilter.Size = new System.Drawing.Size(220, 13);
            this.lblHowToFilter.Text = "Filter removes unwanted email addresses.";
            // 
            // lblQuestions
            // 
            this.lblQuestions.AutoSize = true;
            this.lblQuestions.Location = new System.Drawing.Point(3, 116);
            this.lblQuestions.Name = "lblQuestions";
            this.lblQuestions.Size = new System.Drawing.Size(60, 13);
            this.lblQuestions.Text = "Questions?";
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new System.Drawing.Point(70, 116);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(90, 13);
            this.linkLabel1.TabIndex = 0;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "Visit the website";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // imgList
            // 
            this.imgList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            for (int i = 0; i < 11; i++)
            {
                this.imgList.Images.Add(new System.Drawing.Bitmap(16, 16));
            }
            // 
            // cc
            // 
            this.cc.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.cc.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // WebEmailExtracter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 700);
            this.Controls.Add(this.pnlScraping);
            this.Controls.Add(this.pnlStatus);
            this.Controls.Add(this.pnlGrid);
            this.Controls.Add(this.pnlCrawlOptions);
            this.Controls.Add(this.tabControlWebScraper);
            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.menuStrip);
            this.MainMenuStrip = this.menuStrip;
            this.Name = "WebEmailExtracter";
            this.Text = "Web Email Extractor";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.WebEmailExtracter_FormClosing);
            this.Load += new System.EventHandler(this.WebEmailExtracter_Load);
            this.Shown += new System.EventHandler(this.WebEmailExtracter_Shown);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.WebEmailExtracter_Paint);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.tabControlWebScraper.ResumeLayout(false);
            this.tabSearchEngines.ResumeLayout(false);
            this.tabSearchEngines.PerformLayout();
            this.keywordsMenu.ResumeLayout(false);
            this.tabWebsites.ResumeLayout(false);
            this.tabWebsites.PerformLayout();
            this.tabLocalFiles.ResumeLayout(false);
            this.tabLocalFiles.PerformLayout();
            this.pnlFilesHelp.ResumeLayout(false);
            this.pnlFilesHelp.PerformLayout();
            this.pnlCrawlOptions.ResumeLayout(false);
            this.pnlCrawlOptions.PerformLayout();
            this.pnlThreads.ResumeLayout(false);
            this.pnlThreads.PerformLayout();
            this.pnlDepth.ResumeLayout(false);
            this.pnlDepth.PerformLayout();
            this.pnlScraping.ResumeLayout(false);
            this.pnlScraping.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picScraping)).EndInit();
            this.pnlGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdEmail)).EndInit();
            this.pnlStatus.ResumeLayout(false);
            this.pnlStatus.PerformLayout();
            this.pnlCurrentURL.ResumeLayout(false);
            this.pnlCurrentURL.PerformLayout();
            this.pnlStatistics.ResumeLayout(false);
            this.pnlStatistics.PerformLayout();
            this.pnlHowToUse.ResumeLayout(false);
            this.pnlHowToUse.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
