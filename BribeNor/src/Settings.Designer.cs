namespace BribeNor
{
    partial class Settings
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBoxCrawl;
        private System.Windows.Forms.GroupBox groupBoxAutoSave;
        private System.Windows.Forms.GroupBox groupBoxProxy;
        private System.Windows.Forms.GroupBox groupBoxFilters;
        private System.Windows.Forms.Label labelMaxPagesPerSearch;
        private System.Windows.Forms.NumericUpDown numMaxPagesPerSearch;
        private System.Windows.Forms.Label labelMaxPagesPerSearchEngine;
        private System.Windows.Forms.NumericUpDown numMaxPagesPerSearchEngine;
        private System.Windows.Forms.Label labelMaxPerDomain;
        private System.Windows.Forms.NumericUpDown numMaxPerDomain;
        private System.Windows.Forms.Label labelDelay;
        private System.Windows.Forms.NumericUpDown numDelay;
        private System.Windows.Forms.Label labelUserAgent;
        private System.Windows.Forms.TextBox textBoxUserAgent;
        private System.Windows.Forms.CheckBox checkBoxRespectRobots;
        private System.Windows.Forms.CheckBox checkBoxMaxEmailAddresses;
        private System.Windows.Forms.NumericUpDown numMaxEmailAddressPerDomain;
        private System.Windows.Forms.CheckBox checkBoxClearLogs;
        private System.Windows.Forms.CheckBox checkBoxAutoSave;
        private System.Windows.Forms.CheckBox checkBoxSaveUnprocesssedLinks;
        private System.Windows.Forms.CheckBox checkBoxSaveFetchedLinks;
        private System.Windows.Forms.CheckBox checkBoxAutoSaveGrid;
        private System.Windows.Forms.CheckBox checkBoxLoadLastSearchAndData;
        private System.Windows.Forms.Label labelAutoSaveNumRecords;
        private System.Windows.Forms.NumericUpDown numAutoSaveNumRecords;
        private System.Windows.Forms.CheckBox checkBoxProxyServer;
        private System.Windows.Forms.Label labelProxyAddress;
        private System.Windows.Forms.TextBox textBoxProxyAddress;
        private System.Windows.Forms.Label labelProxyPortNumber;
        private System.Windows.Forms.NumericUpDown numProxyPortNumber;
        private System.Windows.Forms.Label labelProxyUsername;
        private System.Windows.Forms.TextBox textBoxProxyUsername;
        private System.Windows.Forms.Label labelProxyPassword;
        private System.Windows.Forms.TextBox textBoxProxyPassword;
        private System.Windows.Forms.Label labelSkipUrlParsing;
        private System.Windows.Forms.TextBox textBoxSkipUrlParsing;
        private System.Windows.Forms.Label labelOnlyParseUrlHaving;
        private System.Windows.Forms.TextBox textBoxOnlyParseUrlHaving;
        private System.Windows.Forms.Label labelOmitEamilsContainging;
        private System.Windows.Forms.TextBox textBoxOmitEamilsContainging;
        private System.Windows.Forms.Label labelParsePageonlyHaving;
        private System.Windows.Forms.TextBox textBoxParsePageonlyHaving;
        private System.Windows.Forms.Label labelDotSymbol;
        private System.Windows.Forms.TextBox textBoxDotSymbol;
        private System.Windows.Forms.Label labelAtRateOfSymbol;
        private System.Windows.Forms.TextBox textBoxAtRateOfSymbol;
        private System.Windows.Forms.Label labelEmailMustHave;
        private System.Windows.Forms.TextBox textBoxEmailMustHave;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.groupBoxCrawl = new System.Windows.Forms.GroupBox();
            this.groupBoxAutoSave = new System.Windows.Forms.GroupBox();
            this.groupBoxProxy = new System.Windows.Forms.GroupBox();
            this.groupBoxFilters = new System.Windows.Forms.GroupBox();
            this.labelMaxPagesPerSearch = new System.Windows.Forms.Label();
            this.numMaxPagesPerSearch = new System.Windows.Forms.NumericUpDown();
            this.labelMaxPagesPerSearchEngine = new System.Windows.Forms.Label();
            this.numMaxPagesPerSearchEngine = new System.Windows.Forms.NumericUpDown();
            this.labelMaxPerDomain = new System.Windows.Forms.Label();
            this.numMaxPerDomain = new System.Windows.Forms.NumericUpDown();
            this.labelDelay = new System.Windows.Forms.Label();
            this.numDelay = new System.Windows.Forms.NumericUpDown();
            this.labelUserAgent = new System.Windows.Forms.Label();
            this.textBoxUserAgent = new System.Windows.Forms.TextBox();
            this.checkBoxRespectRobots = new System.Windows.Forms.CheckBox();
            this.checkBoxMaxEmailAddresses = new System.Windows.Forms.CheckBox();
            this.numMaxEmailAddressPerDomain = new System.Windows.Forms.NumericUpDown();
            this.checkBoxClearLogs = new System.Windows.Forms.CheckBox();
            this.checkBoxAutoSave = new System.Windows.Forms.CheckBox();
            this.checkBoxSaveUnprocesssedLinks = new System.Windows.Forms.CheckBox();
            this.checkBoxSaveFetchedLinks = new System.Windows.Forms.CheckBox();
            this.checkBoxAutoSaveGrid = new System.Windows.Forms.CheckBox();
            this.checkBoxLoadLastSearchAndData = new System.Windows.Forms.CheckBox();
            this.labelAutoSaveNumRecords = new System.Windows.Forms.Label();
            this.numAutoSaveNumRecords = new System.Windows.Forms.NumericUpDown();
            this.checkBoxProxyServer = new System.Windows.Forms.CheckBox();
            this.labelProxyAddress = new System.Windows.Forms.Label();
            this.textBoxProxyAddress = new System.Windows.Forms.TextBox();
            this.labelProxyPortNumber = new System.Windows.Forms.Label();
            this.numProxyPortNumber = new System.Windows.Forms.NumericUpDown();
            this.labelProxyUsername = new System.Windows.Forms.Label();
            this.textBoxProxyUsername = new System.Windows.Forms.TextBox();
            this.labelProxyPassword = new System.Windows.Forms.Label();
            this.textBoxProxyPassword = new System.Windows.Forms.TextBox();
            this.labelSkipUrlParsing = new System.Windows.Forms.Label();
            this.textBoxSkipUrlParsing = new System.Windows.Forms.TextBox();
            this.labelOnlyParseUrlHaving = new System.Windows.Forms.Label();
            this.textBoxOnlyParseUrlHaving = new System.Windows.Forms.TextBox();
            this.labelOmitEamilsContainging = new System.Windows.Forms.Label();
            this.textBoxOmitEamilsContainging = new System.Windows.Forms.TextBox();
            this.labelParsePageonlyHaving = new System.Windows.Forms.Label();
            this.textBoxParsePageonlyHaving = new System.Windows.Forms.TextBox();
            this.labelDotSymbol = new System.Windows.Forms.Label();
            this.textBoxDotSymbol = new System.Windows.Forms.TextBox();
            this.labelAtRateOfSymbol = new System.Windows.Forms.Label();
            this.textBoxAtRateOfSymbol = new System.Windows.Forms.TextBox();
            this.labelEmailMustHave = new System.Windows.Forms.Label();
            this.textBoxEmailMustHave = new System.Windows.Forms.TextBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.groupBoxCrawl.SuspendLayout();
            this.groupBoxAutoSave.SuspendLayout();
            this.groupBoxProxy.SuspendLayout();
            this.groupBoxFilters.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMaxPagesPerSearch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMaxPagesPerSearchEngine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMaxPerDomain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDelay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMaxEmailAddressPerDomain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numAutoSaveNumRecords)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numProxyPortNumber)).BeginInit();
            this.SuspendLayout();
            // groupBoxCrawl
            this.groupBoxCrawl.Controls.Add(this.labelMaxPagesPerSearch);
            this.groupBoxCrawl.Controls.Add(this.numMaxPagesPerSearch);
            this.groupBoxCrawl.Controls.Add(this.labelMaxPagesPerSearchEngine);
            this.groupBoxCrawl.Controls.Add(this.numMaxPagesPerSearchEngine);
            this.groupBoxCrawl.Controls.Add(this.labelMaxPerDomain);
            this.groupBoxCrawl.Controls.Add(this.numMaxPerDomain);
            this.groupBoxCrawl.Controls.Add(this.labelDelay);
            this.groupBoxCrawl.Controls.Add(this.numDelay);
            this.groupBoxCrawl.Controls.Add(this.labelUserAgent);
            this.groupBoxCrawl.Controls.Add(this.textBoxUserAgent);
            this.groupBoxCrawl.Controls.Add(this.checkBoxRespectRobots);
            this.groupBoxCrawl.Controls.Add(this.checkBoxMaxEmailAddresses);
            this.groupBoxCrawl.Controls.Add(this.numMaxEmailAddressPerDomain);
            this.groupBoxCrawl.Controls.Add(this.checkBoxClearLogs);
            this.groupBoxCrawl.Location = new System.Drawing.Point(12, 12);
            this.groupBoxCrawl.Name = "groupBoxCrawl";
            this.groupBoxCrawl.Size = new System.Drawing.Size(330, 236);
            this.groupBoxCrawl.Text = "Crawl";
            // labelMaxPagesPerSearch
            this.labelMaxPagesPerSearch.AutoSize = true;
            this.labelMaxPagesPerSearch.Location = new System.Drawing.Point(10, 24);
            this.labelMaxPagesPerSearch.Name = "labelMaxPagesPerSearch";
            this.labelMaxPagesPerSearch.Text = "Max pages per search (0 = no limit):";
            // numMaxPagesPerSearch
            this.numMaxPagesPerSearch.Location = new System.Drawing.Point(234, 22);
            this.numMaxPagesPerSearch.Maximum = 100000000;
            this.numMaxPagesPerSearch.Name = "numMaxPagesPerSearch";
            this.numMaxPagesPerSearch.Size = new System.Drawing.Size(86, 20);
            // labelMaxPagesPerSearchEngine
            this.labelMaxPagesPerSearchEngine.AutoSize = true;
            this.labelMaxPagesPerSearchEngine.Location = new System.Drawing.Point(10, 50);
            this.labelMaxPagesPerSearchEngine.Name = "labelMaxPagesPerSearchEngine";
            this.labelMaxPagesPerSearchEngine.Text = "Max pages per search engine (0 = no limit):";
            // numMaxPagesPerSearchEngine
            this.numMaxPagesPerSearchEngine.Location = new System.Drawing.Point(234, 48);
            this.numMaxPagesPerSearchEngine.Maximum = 100000000;
            this.numMaxPagesPerSearchEngine.Name = "numMaxPagesPerSearchEngine";
            this.numMaxPagesPerSearchEngine.Size = new System.Drawing.Size(86, 20);
            // labelMaxPerDomain
            this.labelMaxPerDomain.AutoSize = true;
            this.labelMaxPerDomain.Location = new System.Drawing.Point(10, 76);
            this.labelMaxPerDomain.Name = "labelMaxPerDomain";
            this.labelMaxPerDomain.Text = "Max pages per domain (0 = no limit):";
            // numMaxPerDomain
            this.numMaxPerDomain.Location = new System.Drawing.Point(234, 74);
            this.numMaxPerDomain.Maximum = 100000000;
            this.numMaxPerDomain.Name = "numMaxPerDomain";
            this.numMaxPerDomain.Size = new System.Drawing.Size(86, 20);
            // labelDelay
            this.labelDelay.AutoSize = true;
            this.labelDelay.Location = new System.Drawing.Point(10, 102);
            this.labelDelay.Name = "labelDelay";
            this.labelDelay.Text = "Delay between pages of a domain (ms):";
            // numDelay
            this.numDelay.Location = new System.Drawing.Point(234, 100);
            this.numDelay.Maximum = 100000000;
            this.numDelay.Name = "numDelay";
            this.numDelay.Size = new System.Drawing.Size(86, 20);
            // labelUserAgent
            this.labelUserAgent.AutoSize = true;
            this.labelUserAgent.Location = new System.Drawing.Point(10, 128);
            this.labelUserAgent.Name = "labelUserAgent";
            this.labelUserAgent.Text = "User agent:";
            // textBoxUserAgent
            this.textBoxUserAgent.Location = new System.Drawing.Point(80, 126);
            this.textBoxUserAgent.Name = "textBoxUserAgent";
            this.textBoxUserAgent.Size = new System.Drawing.Size(240, 20);
            // checkBoxRespectRobots
            this.checkBoxRespectRobots.AutoSize = true;
            this.checkBoxRespectRobots.Location = new System.Drawing.Point(10, 152);
            this.checkBoxRespectRobots.Name = "checkBoxRespectRobots";
            this.checkBoxRespectRobots.Text = "Respect robots.txt";
            this.checkBoxRespectRobots.UseVisualStyleBackColor = true;
            // checkBoxMaxEmailAddresses
            this.checkBoxMaxEmailAddresses.AutoSize = true;
            this.checkBoxMaxEmailAddresses.Location = new System.Drawing.Point(10, 178);
            this.checkBoxMaxEmailAddresses.Name = "checkBoxMaxEmailAddresses";
            this.checkBoxMaxEmailAddresses.Text = "Max email addresses per domain:";
            this.checkBoxMaxEmailAddresses.UseVisualStyleBackColor = true;
            // numMaxEmailAddressPerDomain
            this.numMaxEmailAddressPerDomain.Location = new System.Drawing.Point(234, 178);
            this.numMaxEmailAddressPerDomain.Maximum = 100000000;
            this.numMaxEmailAddressPerDomain.Name = "numMaxEmailAddressPerDomain";
            this.numMaxEmailAddressPerDomain.Size = new System.Drawing.Size(86, 20);
            // checkBoxClearLogs
            this.checkBoxClearLogs.AutoSize = true;
            this.checkBoxClearLogs.Location = new System.Drawing.Point(10, 204);
            this.checkBoxClearLogs.Name = "checkBoxClearLogs";
            this.checkBoxClearLogs.Text = "Clear the log file at every start";
            this.checkBoxClearLogs.UseVisualStyleBackColor = true;
            // groupBoxAutoSave
            this.groupBoxAutoSave.Controls.Add(this.checkBoxAutoSave);
            this.groupBoxAutoSave.Controls.Add(this.checkBoxSaveUnprocesssedLinks);
            this.groupBoxAutoSave.Controls.Add(this.checkBoxSaveFetchedLinks);
            this.groupBoxAutoSave.Controls.Add(this.checkBoxAutoSaveGrid);
            this.groupBoxAutoSave.Controls.Add(this.checkBoxLoadLastSearchAndData);
            this.groupBoxAutoSave.Controls.Add(this.labelAutoSaveNumRecords);
            this.groupBoxAutoSave.Controls.Add(this.numAutoSaveNumRecords);
            this.groupBoxAutoSave.Location = new System.Drawing.Point(12, 254);
            this.groupBoxAutoSave.Name = "groupBoxAutoSave";
            this.groupBoxAutoSave.Size = new System.Drawing.Size(330, 176);
            this.groupBoxAutoSave.Text = "Auto-save";
            // checkBoxAutoSave
            this.checkBoxAutoSave.AutoSize = true;
            this.checkBoxAutoSave.Location = new System.Drawing.Point(10, 22);
            this.checkBoxAutoSave.Name = "checkBoxAutoSave";
            this.checkBoxAutoSave.Text = "Auto-save (turns on the options below)";
            this.checkBoxAutoSave.UseVisualStyleBackColor = true;
            // checkBoxSaveUnprocesssedLinks
            this.checkBoxSaveUnprocesssedLinks.AutoSize = true;
            this.checkBoxSaveUnprocesssedLinks.Location = new System.Drawing.Point(10, 46);
            this.checkBoxSaveUnprocesssedLinks.Name = "checkBoxSaveUnprocesssedLinks";
            this.checkBoxSaveUnprocesssedLinks.Text = "Save unprocessed links";
            this.checkBoxSaveUnprocesssedLinks.UseVisualStyleBackColor = true;
            // checkBoxSaveFetchedLinks
            this.checkBoxSaveFetchedLinks.AutoSize = true;
            this.checkBoxSaveFetchedLinks.Location = new System.Drawing.Point(10, 70);
            this.checkBoxSaveFetchedLinks.Name = "checkBoxSaveFetchedLinks";
            this.checkBoxSaveFetchedLinks.Text = "Save processed links";
            this.checkBoxSaveFetchedLinks.UseVisualStyleBackColor = true;
            // checkBoxAutoSaveGrid
            this.checkBoxAutoSaveGrid.AutoSize = true;
            this.checkBoxAutoSaveGrid.Location = new System.Drawing.Point(10, 94);
            this.checkBoxAutoSaveGrid.Name = "checkBoxAutoSaveGrid";
            this.checkBoxAutoSaveGrid.Text = "Save grid data";
            this.checkBoxAutoSaveGrid.UseVisualStyleBackColor = true;
            // checkBoxLoadLastSearchAndData
            this.checkBoxLoadLastSearchAndData.AutoSize = true;
            this.checkBoxLoadLastSearchAndData.Location = new System.Drawing.Point(10, 118);
            this.checkBoxLoadLastSearchAndData.Name = "checkBoxLoadLastSearchAndData";
            this.checkBoxLoadLastSearchAndData.Text = "Load the last search and data at start";
            this.checkBoxLoadLastSearchAndData.UseVisualStyleBackColor = true;
            // labelAutoSaveNumRecords
            this.labelAutoSaveNumRecords.AutoSize = true;
            this.labelAutoSaveNumRecords.Location = new System.Drawing.Point(10, 144);
            this.labelAutoSaveNumRecords.Name = "labelAutoSaveNumRecords";
            this.labelAutoSaveNumRecords.Text = "Save every this many new records:";
            // numAutoSaveNumRecords
            this.numAutoSaveNumRecords.Location = new System.Drawing.Point(234, 142);
            this.numAutoSaveNumRecords.Maximum = 100000000;
            this.numAutoSaveNumRecords.Name = "numAutoSaveNumRecords";
            this.numAutoSaveNumRecords.Size = new System.Drawing.Size(86, 20);
            // groupBoxProxy
            this.groupBoxProxy.Controls.Add(this.checkBoxProxyServer);
            this.groupBoxProxy.Controls.Add(this.labelProxyAddress);
            this.groupBoxProxy.Controls.Add(this.textBoxProxyAddress);
            this.groupBoxProxy.Controls.Add(this.labelProxyPortNumber);
            this.groupBoxProxy.Controls.Add(this.numProxyPortNumber);
            this.groupBoxProxy.Controls.Add(this.labelProxyUsername);
            this.groupBoxProxy.Controls.Add(this.textBoxProxyUsername);
            this.groupBoxProxy.Controls.Add(this.labelProxyPassword);
            this.groupBoxProxy.Controls.Add(this.textBoxProxyPassword);
            this.groupBoxProxy.Location = new System.Drawing.Point(12, 436);
            this.groupBoxProxy.Name = "groupBoxProxy";
            this.groupBoxProxy.Size = new System.Drawing.Size(330, 130);
            this.groupBoxProxy.Text = "Proxy";
            // checkBoxProxyServer
            this.checkBoxProxyServer.AutoSize = true;
            this.checkBoxProxyServer.Location = new System.Drawing.Point(10, 20);
            this.checkBoxProxyServer.Name = "checkBoxProxyServer";
            this.checkBoxProxyServer.Text = "Use this proxy server";
            this.checkBoxProxyServer.UseVisualStyleBackColor = true;
            // labelProxyAddress
            this.labelProxyAddress.AutoSize = true;
            this.labelProxyAddress.Location = new System.Drawing.Point(10, 48);
            this.labelProxyAddress.Name = "labelProxyAddress";
            this.labelProxyAddress.Text = "Address:";
            // textBoxProxyAddress
            this.textBoxProxyAddress.Location = new System.Drawing.Point(80, 46);
            this.textBoxProxyAddress.Name = "textBoxProxyAddress";
            this.textBoxProxyAddress.Size = new System.Drawing.Size(140, 20);
            // labelProxyPortNumber
            this.labelProxyPortNumber.AutoSize = true;
            this.labelProxyPortNumber.Location = new System.Drawing.Point(228, 48);
            this.labelProxyPortNumber.Name = "labelProxyPortNumber";
            this.labelProxyPortNumber.Text = "Port:";
            // numProxyPortNumber
            this.numProxyPortNumber.Location = new System.Drawing.Point(262, 46);
            this.numProxyPortNumber.Maximum = 65535;
            this.numProxyPortNumber.Name = "numProxyPortNumber";
            this.numProxyPortNumber.Size = new System.Drawing.Size(58, 20);
            // labelProxyUsername
            this.labelProxyUsername.AutoSize = true;
            this.labelProxyUsername.Location = new System.Drawing.Point(10, 74);
            this.labelProxyUsername.Name = "labelProxyUsername";
            this.labelProxyUsername.Text = "User name:";
            // textBoxProxyUsername
            this.textBoxProxyUsername.Location = new System.Drawing.Point(80, 72);
            this.textBoxProxyUsername.Name = "textBoxProxyUsername";
            this.textBoxProxyUsername.Size = new System.Drawing.Size(240, 20);
            // labelProxyPassword
            this.labelProxyPassword.AutoSize = true;
            this.labelProxyPassword.Location = new System.Drawing.Point(10, 100);
            this.labelProxyPassword.Name = "labelProxyPassword";
            this.labelProxyPassword.Text = "Password:";
            // textBoxProxyPassword
            this.textBoxProxyPassword.Location = new System.Drawing.Point(80, 98);
            this.textBoxProxyPassword.Name = "textBoxProxyPassword";
            this.textBoxProxyPassword.Size = new System.Drawing.Size(240, 20);
            this.textBoxProxyPassword.UseSystemPasswordChar = true;
            // groupBoxFilters
            this.groupBoxFilters.Controls.Add(this.labelSkipUrlParsing);
            this.groupBoxFilters.Controls.Add(this.textBoxSkipUrlParsing);
            this.groupBoxFilters.Controls.Add(this.labelOnlyParseUrlHaving);
            this.groupBoxFilters.Controls.Add(this.textBoxOnlyParseUrlHaving);
            this.groupBoxFilters.Controls.Add(this.labelOmitEamilsContainging);
            this.groupBoxFilters.Controls.Add(this.textBoxOmitEamilsContainging);
            this.groupBoxFilters.Controls.Add(this.labelParsePageonlyHaving);
            this.groupBoxFilters.Controls.Add(this.textBoxParsePageonlyHaving);
            this.groupBoxFilters.Controls.Add(this.labelDotSymbol);
            this.groupBoxFilters.Controls.Add(this.textBoxDotSymbol);
            this.groupBoxFilters.Controls.Add(this.labelAtRateOfSymbol);
            this.groupBoxFilters.Controls.Add(this.textBoxAtRateOfSymbol);
            this.groupBoxFilters.Controls.Add(this.labelEmailMustHave);
            this.groupBoxFilters.Controls.Add(this.textBoxEmailMustHave);
            this.groupBoxFilters.Location = new System.Drawing.Point(352, 12);
            this.groupBoxFilters.Name = "groupBoxFilters";
            this.groupBoxFilters.Size = new System.Drawing.Size(330, 554);
            this.groupBoxFilters.Text = "Filters (one entry per line)";
            // labelSkipUrlParsing
            this.labelSkipUrlParsing.AutoSize = true;
            this.labelSkipUrlParsing.Location = new System.Drawing.Point(10, 20);
            this.labelSkipUrlParsing.Name = "labelSkipUrlParsing";
            this.labelSkipUrlParsing.Text = "Skip URLs containing:";
            // textBoxSkipUrlParsing
            this.textBoxSkipUrlParsing.Location = new System.Drawing.Point(10, 36);
            this.textBoxSkipUrlParsing.AcceptsReturn = true;
            this.textBoxSkipUrlParsing.Multiline = true;
            this.textBoxSkipUrlParsing.Name = "textBoxSkipUrlParsing";
            this.textBoxSkipUrlParsing.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxSkipUrlParsing.Size = new System.Drawing.Size(310, 56);
            // labelOnlyParseUrlHaving
            this.labelOnlyParseUrlHaving.AutoSize = true;
            this.labelOnlyParseUrlHaving.Location = new System.Drawing.Point(10, 96);
            this.labelOnlyParseUrlHaving.Name = "labelOnlyParseUrlHaving";
            this.labelOnlyParseUrlHaving.Text = "Only parse URLs containing:";
            // textBoxOnlyParseUrlHaving
            this.textBoxOnlyParseUrlHaving.Location = new System.Drawing.Point(10, 112);
            this.textBoxOnlyParseUrlHaving.AcceptsReturn = true;
            this.textBoxOnlyParseUrlHaving.Multiline = true;
            this.textBoxOnlyParseUrlHaving.Name = "textBoxOnlyParseUrlHaving";
            this.textBoxOnlyParseUrlHaving.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxOnlyParseUrlHaving.Size = new System.Drawing.Size(310, 56);
            // labelOmitEamilsContainging
            this.labelOmitEamilsContainging.AutoSize = true;
            this.labelOmitEamilsContainging.Location = new System.Drawing.Point(10, 172);
            this.labelOmitEamilsContainging.Name = "labelOmitEamilsContainging";
            this.labelOmitEamilsContainging.Text = "Omit emails containing:";
            // textBoxOmitEamilsContainging
            this.textBoxOmitEamilsContainging.Location = new System.Drawing.Point(10, 188);
            this.textBoxOmitEamilsContainging.AcceptsReturn = true;
            this.textBoxOmitEamilsContainging.Multiline = true;
            this.textBoxOmitEamilsContainging.Name = "textBoxOmitEamilsContainging";
            this.textBoxOmitEamilsContainging.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxOmitEamilsContainging.Size = new System.Drawing.Size(310, 56);
            // labelParsePageonlyHaving
            this.labelParsePageonlyHaving.AutoSize = true;
            this.labelParsePageonlyHaving.Location = new System.Drawing.Point(10, 248);
            this.labelParsePageonlyHaving.Name = "labelParsePageonlyHaving";
            this.labelParsePageonlyHaving.Text = "Only parse pages containing:";
            // textBoxParsePageonlyHaving
            this.textBoxParsePageonlyHaving.Location = new System.Drawing.Point(10, 264);
            this.textBoxParsePageonlyHaving.AcceptsReturn = true;
            this.textBoxParsePageonlyHaving.Multiline = true;
            this.textBoxParsePageonlyHaving.Name = "textBoxParsePageonlyHaving";
            this.textBoxParsePageonlyHaving.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxParsePageonlyHaving.Size = new System.Drawing.Size(310, 56);
            // labelDotSymbol
            this.labelDotSymbol.AutoSize = true;
            this.labelDotSymbol.Location = new System.Drawing.Point(10, 324);
            this.labelDotSymbol.Name = "labelDotSymbol";
            this.labelDotSymbol.Text = "Words that stand for \".\" (e.g. dot):";
            // textBoxDotSymbol
            this.textBoxDotSymbol.Location = new System.Drawing.Point(10, 340);
            this.textBoxDotSymbol.AcceptsReturn = true;
            this.textBoxDotSymbol.Multiline = true;
            this.textBoxDotSymbol.Name = "textBoxDotSymbol";
            this.textBoxDotSymbol.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxDotSymbol.Size = new System.Drawing.Size(310, 56);
            // labelAtRateOfSymbol
            this.labelAtRateOfSymbol.AutoSize = true;
            this.labelAtRateOfSymbol.Location = new System.Drawing.Point(10, 400);
            this.labelAtRateOfSymbol.Name = "labelAtRateOfSymbol";
            this.labelAtRateOfSymbol.Text = "Words that stand for \"@\" (e.g. at):";
            // textBoxAtRateOfSymbol
            this.textBoxAtRateOfSymbol.Location = new System.Drawing.Point(10, 416);
            this.textBoxAtRateOfSymbol.AcceptsReturn = true;
            this.textBoxAtRateOfSymbol.Multiline = true;
            this.textBoxAtRateOfSymbol.Name = "textBoxAtRateOfSymbol";
            this.textBoxAtRateOfSymbol.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxAtRateOfSymbol.Size = new System.Drawing.Size(310, 56);
            // labelEmailMustHave
            this.labelEmailMustHave.AutoSize = true;
            this.labelEmailMustHave.Location = new System.Drawing.Point(10, 476);
            this.labelEmailMustHave.Name = "labelEmailMustHave";
            this.labelEmailMustHave.Text = "Keep emails only from pages containing:";
            // textBoxEmailMustHave
            this.textBoxEmailMustHave.Location = new System.Drawing.Point(10, 492);
            this.textBoxEmailMustHave.AcceptsReturn = true;
            this.textBoxEmailMustHave.Multiline = true;
            this.textBoxEmailMustHave.Name = "textBoxEmailMustHave";
            this.textBoxEmailMustHave.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxEmailMustHave.Size = new System.Drawing.Size(310, 56);
            // buttonOK
            this.buttonOK.Location = new System.Drawing.Point(526, 574);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // buttonCancel
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(607, 574);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // Settings
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(694, 609);
            this.Controls.Add(this.groupBoxCrawl);
            this.Controls.Add(this.groupBoxAutoSave);
            this.Controls.Add(this.groupBoxProxy);
            this.Controls.Add(this.groupBoxFilters);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Settings";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Options";
            this.groupBoxCrawl.ResumeLayout(false);
            this.groupBoxCrawl.PerformLayout();
            this.groupBoxAutoSave.ResumeLayout(false);
            this.groupBoxAutoSave.PerformLayout();
            this.groupBoxProxy.ResumeLayout(false);
            this.groupBoxProxy.PerformLayout();
            this.groupBoxFilters.ResumeLayout(false);
            this.groupBoxFilters.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMaxPagesPerSearch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMaxPagesPerSearchEngine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMaxPerDomain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDelay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMaxEmailAddressPerDomain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numAutoSaveNumRecords)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numProxyPortNumber)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
