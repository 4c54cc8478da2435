namespace BribeNor
{
    partial class WebEmailExtracter
    {
        private System.Windows.Forms.ContextMenuStrip keywordsMenu;
        private System.Windows.Forms.ToolStripMenuItem removeToolStripMenuItem;
        private System.Windows.Forms.LinkLabel linkLabel1;

        private void InitializeComponent()
        {
            this.B9AAA = new System.ComponentModel.Container();
            System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            System.Windows.Forms.ToolStripMenuItem unprocessedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            System.Windows.Forms.ToolStripMenuItem registerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            System.Windows.Forms.ToolStripMenuItem otherProduct7ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bq = new System.Windows.Forms.MenuStrip();
            this.br = new System.Windows.Forms.ToolStripMenuItem();
            this.bs = new System.Windows.Forms.ToolStripMenuItem();
            this.bu = new System.Windows.Forms.ToolStripMenuItem();
            this.bt = new System.Windows.Forms.ToolStripSeparator();
            this.bv = new System.Windows.Forms.ToolStripMenuItem();
            this.BEAAA = new System.Windows.Forms.ToolStripMenuItem();
            this.CEAA0 = new System.Windows.Forms.ToolStripSeparator();
            this.bw = new System.Windows.Forms.ToolStripMenuItem();
            this.bx = new System.Windows.Forms.ToolStripMenuItem();
            this.eg = new System.Windows.Forms.ToolStripSeparator();
            this.ca = new System.Windows.Forms.ToolStripSeparator();
            this.ef = new System.Windows.Forms.ToolStripSeparator();
            this.bz = new System.Windows.Forms.ToolStripMenuItem();
            this.cb = new System.Windows.Forms.ToolStripMenuItem();
            this.ea = new System.Windows.Forms.ToolStripMenuItem();
            this.eb = new System.Windows.Forms.ToolStripMenuItem();
            this.B10AA = new System.Windows.Forms.ToolStripSeparator();
            this.ee = new System.Windows.Forms.ToolStripMenuItem();
            this.C10A0 = new System.Windows.Forms.ToolStripMenuItem();
            this.ce = new System.Windows.Forms.ToolStrip();
            this.cf = new System.Windows.Forms.ToolStripButton();
            this.cg = new System.Windows.Forms.ToolStripSeparator();
            this.BFAAA = new System.Windows.Forms.ToolStripButton();
            this.CFAA0 = new System.Windows.Forms.ToolStripSeparator();
            this.ch = new System.Windows.Forms.ToolStripButton();
            this.ci = new System.Windows.Forms.ToolStripSeparator();
            this.cj = new System.Windows.Forms.ToolStripButton();
            this.ck = new System.Windows.Forms.ToolStripSeparator();
            this.cl = new System.Windows.Forms.ToolStripButton();
            this.cm = new System.Windows.Forms.ToolStripSeparator();
            this.cn = new System.Windows.Forms.ToolStripButton();
            this.co = new System.Windows.Forms.ToolStripSeparator();
            this.cp = new System.Windows.Forms.ToolStripButton();
            this.cq = new System.Windows.Forms.ToolStripSeparator();
            this.BGAAA = new System.Windows.Forms.ToolStripButton();
            this.db = new System.Windows.Forms.ToolStripSeparator();
            this.dc = new System.Windows.Forms.ToolStripButton();
            this.CGAA0 = new System.Windows.Forms.ToolStripSeparator();
            this.cr = new System.Windows.Forms.ToolStripButton();
            this.C9AA0 = new System.Windows.Forms.TabControl();
            this.ah = new System.Windows.Forms.TabPage();
            this.ak = new System.Windows.Forms.Label();
            this.aj = new System.Windows.Forms.RichTextBox();
            this.al = new System.Windows.Forms.Button();
            this.be = new System.Windows.Forms.ListView();
            this.keywordsMenu = new System.Windows.Forms.ContextMenuStrip(this.B9AAA);
            this.removeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cs = new System.Windows.Forms.Button();
            this.bf = new System.Windows.Forms.ListView();
            this.am = new System.Windows.Forms.CheckBox();
            this.ay = new System.Windows.Forms.TabPage();
            this.bb = new System.Windows.Forms.Label();
            this.ba = new System.Windows.Forms.TextBox();
            this.az = new System.Windows.Forms.Button();
            this.ct = new System.Windows.Forms.Button();
            this.cu = new System.Windows.Forms.Button();
            this.cv = new System.Windows.Forms.Button();
            this.bh = new System.Windows.Forms.Button();
            this.bg = new System.Windows.Forms.ListView();
            this.bj = new System.Windows.Forms.TabPage();
            this.bl = new System.Windows.Forms.Button();
            this.BDAAA = new System.Windows.Forms.Button();
            this.bp = new System.Windows.Forms.Button();
            this.bk = new System.Windows.Forms.ListView();
            this.bn = new System.Windows.Forms.RadioButton();
            this.bo = new System.Windows.Forms.RadioButton();
            this.av = new System.Windows.Forms.Panel();
            this.bm = new System.Windows.Forms.Label();
            this.cw = new System.Windows.Forms.Panel();
            this.CCAA0 = new System.Windows.Forms.RadioButton();
            this.bc = new System.Windows.Forms.RadioButton();
            this.bd = new System.Windows.Forms.RadioButton();
            this.CHAA0 = new System.Windows.Forms.CheckBox();
            this.cx = new System.Windows.Forms.Panel();
            this.dl = new System.Windows.Forms.Label();
            this.cy = new System.Windows.Forms.ComboBox();
            this.cz = new System.Windows.Forms.Panel();
            this.BHAAA = new System.Windows.Forms.Label();
            this.da = new System.Windows.Forms.ComboBox();
            this.BBAAA = new System.Windows.Forms.Panel();
            this.CBAA0 = new System.Windows.Forms.PictureBox();
            this.ar = new System.Windows.Forms.Label();
            this.at = new System.Windows.Forms.Button();
            this.au = new System.Windows.Forms.Button();
            this.ec = new System.Windows.Forms.Panel();
            this.ed = new System.Windows.Forms.Label();
            this.ai = new System.Windows.Forms.DataGridView();
            this.dd = new System.Windows.Forms.Panel();
            this.dk = new System.Windows.Forms.Label();
            this.aw = new System.Windows.Forms.Label();
            this.dq = new System.Windows.Forms.Panel();
            this.de = new System.Windows.Forms.Label();
            this.ax = new System.Windows.Forms.TextBox();
            this.BA0AA = new System.Windows.Forms.Panel();
            this.CA0A0 = new System.Windows.Forms.Label();
            this.df = new System.Windows.Forms.Label();
            this.du = new System.Windows.Forms.Label();
            this.dg = new System.Windows.Forms.Label();
            this.dt = new System.Windows.Forms.Label();
            this.dh = new System.Windows.Forms.Label();
            this.ds = new System.Windows.Forms.Label();
            this.di = new System.Windows.Forms.Label();
            this.dv = new System.Windows.Forms.Label();
            this.dj = new System.Windows.Forms.Label();
            this.C00A0 = new System.Windows.Forms.Label();
            this.bi = new System.Windows.Forms.Label();
            this.cd = new System.Windows.Forms.Panel();
            this.B00AA = new System.Windows.Forms.Label();
            this.dm = new System.Windows.Forms.Label();
            this.dn = new System.Windows.Forms.Label();
            this.dp = new System.Windows.Forms.Label();
            this.dr = new System.Windows.Forms.Label();
            this.dx = new System.Windows.Forms.Label();
            this.dy = new System.Windows.Forms.Label();
            this.dz = new System.Windows.Forms.Label();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.dw = new System.Windows.Forms.ImageList(this.B9AAA);
            this.cc = new System.ComponentModel.BackgroundWorker();
            this.bq.SuspendLayout();
            this.ce.SuspendLayout();
            this.C9AA0.SuspendLayout();
            this.ah.SuspendLayout();
            this.keywordsMenu.SuspendLayout();
            this.ay.SuspendLayout();
            this.bj.SuspendLayout();
            this.av.SuspendLayout();
            this.cw.SuspendLayout();
            this.cx.SuspendLayout();
            this.cz.SuspendLayout();
            this.BBAAA.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CBAA0)).BeginInit();
            this.ec.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ai)).BeginInit();
            this.dd.SuspendLayout();
            this.dq.SuspendLayout();
            this.BA0AA.SuspendLayout();
            this.cd.SuspendLayout();
            this.SuspendLayout();
            // 
            // bq
            // 
            this.bq.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.br,
            this.bv,
            this.bx});
            this.bq.Location = new System.Drawing.Point(0, 0);
            this.bq.Name = "bq";
            this.bq.Size = new System.Drawing.Size(1000, 24);
            this.bq.TabIndex = 0;
            // 
            // br
            // 
            this.br.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bs,
            this.bu,
            this.bt,
            exitToolStripMenuItem});
            this.br.Name = "br";
            this.br.Text = "File";
            this.br.MouseEnter += new System.EventHandler(this.toolStripMenuItem2_MouseEnter);
            this.br.MouseLeave += new System.EventHandler(this.toolStripMenuItem2_MouseLeave);
            // 
            // bs
            // 
            this.bs.Name = "bs";
            this.bs.Text = "Load Last Search";
            this.bs.Click += new System.EventHandler(this.btnStart_Click_1);
            // 
            // bu
            // 
            this.bu.Name = "bu";
            this.bu.Text = "Clear Crawl History";
            this.bu.Click += new System.EventHandler(this.clearHistoryToolStripMenuItem_Click);
            // 
            // bt
            // 
            this.bt.Name = "bt";
            // 
            // exitToolStripMenuItem
            // 
            exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            exitToolStripMenuItem.Text = "Exit";
            exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // bv
            // 
            this.bv.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.BEAAA,
            unprocessedToolStripMenuItem,
            this.CEAA0,
            this.bw});
            this.bv.Name = "bv";
            this.bv.Text = "Tools";
            this.bv.MouseEnter += new System.EventHandler(this.toolStripMenuItem3_MouseEnter);
            this.bv.MouseLeave += new System.EventHandler(this.toolStripMenuItem3_MouseLeave);
            // 
            // BEAAA
            // 
            this.BEAAA.Name = "BEAAA";
            this.BEAAA.Text = "Show Processed Links";
            this.BEAAA.Click += new System.EventHandler(this.exportExcel);
            // 
            // unprocessedToolStripMenuItem
            // 
            unprocessedToolStripMenuItem.Name = "unprocessedToolStripMenuItem";
            unprocessedToolStripMenuItem.Text = "Show Unprocessed Links";
            unprocessedToolStripMenuItem.Click += new System.EventHandler(this.exportExcel_Ajax);
            // 
            // CEAA0
            // 
            this.CEAA0.Name = "CEAA0";
            // 
            // bw
            // 
            this.bw.Name = "bw";
            this.bw.Text = "Allow Unsafe Header Parsing";
            this.bw.Click += new System.EventHandler(this.toolStripMenuItem2_Click);
            // 
            // bx
            // 
            this.bx.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            helpToolStripMenuItem,
            this.eg,
            aboutToolStripMenuItem,
            this.ca,
            registerToolStripMenuItem,
            this.ef,
            this.bz,
            this.cb,
            this.ea,
            this.eb,
            this.B10AA,
            this.ee,
            this.C10A0,
            otherProduct7ToolStripMenuItem});
            this.bx.Name = "bx";
            this.bx.Text = "Help";
            this.bx.MouseEnter += new System.EventHandler(this.toolStripMenuItem4_MouseEnter);
            this.bx.MouseLeave += new System.EventHandler(this.toolStripMenuItem4_MouseLeave);
            // 
            // helpToolStripMenuItem
            // 
            helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            helpToolStripMenuItem.Text = "Help";
            helpToolStripMenuItem.Click += new System.EventHandler(this.helpToolStripMenuItem_Click);
            // 
            // eg
            // 
            this.eg.Name = "eg";
            // 
            // aboutToolStripMenuItem
            // 
            aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            aboutToolStripMenuItem.Text = "About";
            aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutWebEmailExtractorToolStripMenuItem_Click);
            // 
            // ca
            // 
            this.ca.Name = "ca";
            // 
            // registerToolStripMenuItem
            // 
            registerToolStripMenuItem.Name = "registerToolStripMenuItem";
            registerToolStripMenuItem.Text = "Register";
            registerToolStripMenuItem.Click += new System.EventHandler(this.startButton_Click);
            // 
            // ef
            // 
            this.ef.Name = "ef";
            // 
            // bz
            // 
            this.bz.Name = "bz";
            this.bz.Text = "Other product 1";
            this.bz.Click += new System.EventHandler(this.asLoggerToolStripMenuItem_Click);
            // 
            // cb
            // 
            this.cb.Name = "cb";
            this.cb.Text = "Other product 2";
            this.cb.Click += new System.EventHandler(this.smsGadgetToolStripMenuItem_Click);
            // 
            // ea
            // 
            this.ea.Name = "ea";
            this.ea.Text = "Other product 3";
            this.ea.Click += new System.EventHandler(this.leadExtractorToolStripMenuItem_Click);
            // 
            // eb
            // 
            this.eb.Name = "eb";
            this.eb.Text = "Other product 4";
            this.eb.Click += new System.EventHandler(this.asCallRecorderToolStripMenuItem1_Click);
            // 
            // B10AA
            // 
            this.B10AA.Name = "B10AA";
            // 
            // ee
            // 
            this.ee.Name = "ee";
            this.ee.Text = "Other product 5";
            this.ee.Click += new System.EventHandler(this.fastBackupToolStripMenuItem_Click);
            // 
            // C10A0
            // 
            this.C10A0.Name = "C10A0";
            this.C10A0.Text = "Other product 6";
            this.C10A0.Click += new System.EventHandler(this.backupManagerFastSQLBackupToolStripMenuItem_Click);
            // 
            // otherProduct7ToolStripMenuItem
            // 
            otherProduct7ToolStripMenuItem.Name = "otherProduct7ToolStripMenuItem";
            otherProduct7ToolStripMenuItem.Text = "Other product 7";
            otherProduct7ToolStripMenuItem.Click += new System.EventHandler(this.intelliRecToolStripMenuItem_Click);
            // 
            // ce
            // 
            this.ce.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cf,
            this.cg,
            this.BFAAA,
            this.CFAA0,
            this.ch,
            this.ci,
            this.cj,
            this.ck,
            this.cl,
            this.cm,
            this.cn,
            this.co,
            this.cp,
            this.cq,
            this.BGAAA,
            this.db,
            this.dc,
            this.CGAA0,
            this.cr});
            this.ce.Location = new System.Drawing.Point(0, 24);
            this.ce.Name = "ce";
            this.ce.Size = new System.Drawing.Size(1000, 25);
            this.ce.TabIndex = 1;
            // 
            // cf
            // 
            this.cf.Name = "cf";
            this.cf.Text = "Start";
            this.cf.ToolTipText = "Start extracting email addresses";
            this.cf.Click += new System.EventHandler(this.extractLinkEmails_Click);
            // 
            // cg
            // 
            this.cg.Name = "cg";
            // 
            // BFAAA
            // 
            this.BFAAA.Name = "BFAAA";
            this.BFAAA.Text = "Options";
            this.BFAAA.Click += new System.EventHandler(this.Options_Click);
            // 
            // CFAA0
            // 
            this.CFAA0.Name = "CFAA0";
            // 
            // ch
            // 
            this.ch.Name = "ch";
            this.ch.Text = "Export";
            this.ch.ToolTipText = "Save the results to a file";
            this.ch.Click += new System.EventHandler(this.exportButton_Click);
            // 
            // ci
            // 
            this.ci.Name = "ci";
            // 
            // cj
            // 
            this.cj.Name = "cj";
            this.cj.Text = "Filter";
            this.cj.ToolTipText = "Filter the email addresses";
            this.cj.Click += new System.EventHandler(this.filterButton_Click);
            // 
            // ck
            // 
            this.ck.Name = "ck";
            // 
            // cl
            // 
            this.cl.Name = "cl";
            this.cl.Text = "Clear List";
            this.cl.ToolTipText = "Clear the results";
            this.cl.Click += new System.EventHandler(this.clearListButton_Click);
            // 
            // cm
            // 
            this.cm.Name = "cm";
            // 
            // cn
            // 
            this.cn.Name = "cn";
            this.cn.Text = "View Log";
            this.cn.Click += new System.EventHandler(this.viewLog_Click);
            // 
            // co
            // 
            this.co.Name = "co";
            // 
            // cp
            // 
            this.cp.Name = "cp";
            this.cp.Text = "Help";
            this.cp.Click += new System.EventHandler(this.helpToolStripMenuItem_Click);
            // 
            // cq
            // 
            this.cq.Name = "cq";
            // 
            // BGAAA
            // 
            this.BGAAA.Name = "BGAAA";
            this.BGAAA.Text = "About";
            this.BGAAA.Click += new System.EventHandler(this.aboutWebEmailExtractorToolStripMenuItem_Click);
            // 
            // db
            // 
            this.db.Name = "db";
            // 
            // dc
            // 
            this.dc.Name = "dc";
            this.dc.Text = "Exit";
            this.dc.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // CGAA0
            // 
            this.CGAA0.Name = "CGAA0";
            // 
            // cr
            // 
            this.cr.Name = "cr";
            this.cr.Text = "Register";
            this.cr.ToolTipText = "Register the program to remove the limits";
            this.cr.Click += new System.EventHandler(this.go_btnTest_Click);
            // 
            // C9AA0
            // 
            this.C9AA0.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.C9AA0.Controls.Add(this.ah);
            this.C9AA0.Controls.Add(this.ay);
            this.C9AA0.Controls.Add(this.bj);
            this.C9AA0.Location = new System.Drawing.Point(3, 52);
            this.C9AA0.Name = "C9AA0";
            this.C9AA0.SelectedIndex = 0;
            this.C9AA0.Size = new System.Drawing.Size(700, 248);
            this.C9AA0.TabIndex = 2;
            this.C9AA0.SelectedIndexChanged += new System.EventHandler(this.tabSearch_SelectedIndexChanged);
            // 
            // ah
            // 
            this.ah.Controls.Add(this.ak);
            this.ah.Controls.Add(this.aj);
            this.ah.Controls.Add(this.al);
            this.ah.Controls.Add(this.be);
            this.ah.Controls.Add(this.cs);
            this.ah.Controls.Add(this.bf);
            this.ah.Controls.Add(this.am);
            this.ah.Location = new System.Drawing.Point(4, 22);
            this.ah.Name = "ah";
            this.ah.Padding = new System.Windows.Forms.Padding(3);
            this.ah.Size = new System.Drawing.Size(692, 222);
            this.ah.TabIndex = 0;
            this.ah.Text = "Search Engines";
            this.ah.UseVisualStyleBackColor = true;
            // 
            // ak
            // 
            this.ak.AutoSize = true;
            this.ak.Location = new System.Drawing.Point(6, 6);
            this.ak.Name = "ak";
            this.ak.Size = new System.Drawing.Size(122, 13);
            this.ak.Text = "Keywords (one per line)";
            // 
            // aj
            // 
            this.aj.Location = new System.Drawing.Point(6, 24);
            this.aj.Name = "aj";
            this.aj.Size = new System.Drawing.Size(200, 160);
            this.aj.TabIndex = 0;
            this.aj.Text = "";
            // 
            // al
            // 
            this.al.Location = new System.Drawing.Point(6, 190);
            this.al.Name = "al";
            this.al.Size = new System.Drawing.Size(75, 23);
            this.al.TabIndex = 1;
            this.al.Text = "Add";
            this.al.UseVisualStyleBackColor = true;
            this.al.Click += new System.EventHandler(this.btnAddKeyword_Click);
            // 
            // be
            // 
            this.be.ContextMenuStrip = this.keywordsMenu;
            this.be.Location = new System.Drawing.Point(212, 6);
            this.be.Name = "be";
            this.be.Size = new System.Drawing.Size(200, 178);
            this.be.TabIndex = 2;
            this.be.KeyDown += new System.Windows.Forms.KeyEventHandler(this.go_frm1_KeyDown);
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
            // cs
            // 
            this.cs.Location = new System.Drawing.Point(212, 190);
            this.cs.Name = "cs";
            this.cs.Size = new System.Drawing.Size(75, 23);
            this.cs.TabIndex = 3;
            this.cs.Text = "Clear";
            this.cs.UseVisualStyleBackColor = true;
            this.cs.Click += new System.EventHandler(this.btnClearlistView1_Click);
            // 
            // bf
            // 
            this.bf.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bf.Location = new System.Drawing.Point(418, 6);
            this.bf.Name = "bf";
            this.bf.Size = new System.Drawing.Size(268, 178);
            this.bf.TabIndex = 4;
            this.bf.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.listView_ItemChecked);
            this.bf.MouseClick += new System.Windows.Forms.MouseEventHandler(this.listView_MouseClick);
            // 
            // am
            // 
            this.am.AutoSize = true;
            this.am.Location = new System.Drawing.Point(418, 192);
            this.am.Name = "am";
            this.am.Size = new System.Drawing.Size(70, 17);
            this.am.TabIndex = 5;
            this.am.Text = "Select all";
            this.am.UseVisualStyleBackColor = true;
            this.am.CheckedChanged += new System.EventHandler(this.selectAllSE_CheckedChanged);
            // 
            // ay
            // 
            this.ay.Controls.Add(this.bb);
            this.ay.Controls.Add(this.ba);
            this.ay.Controls.Add(this.az);
            this.ay.Controls.Add(this.ct);
            this.ay.Controls.Add(this.cu);
            this.ay.Controls.Add(this.cv);
            this.ay.Controls.Add(this.bh);
            this.ay.Controls.Add(this.bg);
            this.ay.Location = new System.Drawing.Point(4, 22);
            this.ay.Name = "ay";
            this.ay.Padding = new System.Windows.Forms.Padding(3);
            this.ay.Size = new System.Drawing.Size(692, 222);
            this.ay.TabIndex = 1;
            this.ay.Text = "Websites";
            this.ay.UseVisualStyleBackColor = true;
            // 
            // bb
            // 
            this.bb.AutoSize = true;
            this.bb.Location = new System.Drawing.Point(6, 6);
            this.bb.Name = "bb";
            this.bb.Size = new System.Drawing.Size(140, 13);
            this.bb.Text = "Website URLs (one per line)";
            // 
            // ba
            // 
            this.ba.Location = new System.Drawing.Point(6, 24);
            this.ba.Multiline = true;
            this.ba.Name = "ba";
            this.ba.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.ba.Size = new System.Drawing.Size(300, 160);
            this.ba.TabIndex = 0;
            // 
            // az
            // 
            this.az.Location = new System.Drawing.Point(6, 190);
            this.az.Name = "az";
            this.az.Size = new System.Drawing.Size(75, 23);
            this.az.TabIndex = 1;
            this.az.Text = "Add";
            this.az.UseVisualStyleBackColor = true;
            this.az.Click += new System.EventHandler(this.btnAddWebsite_Click);
            // 
            // ct
            // 
            this.ct.Location = new System.Drawing.Point(312, 24);
            this.ct.Name = "ct";
            this.ct.Size = new System.Drawing.Size(90, 23);
            this.ct.TabIndex = 2;
            this.ct.Text = "Upload List";
            this.ct.UseVisualStyleBackColor = true;
            this.ct.Click += new System.EventHandler(this.btnUploadFile_Click);
            // 
            // cu
            // 
            this.cu.Location = new System.Drawing.Point(312, 53);
            this.cu.Name = "cu";
            this.cu.Size = new System.Drawing.Size(90, 23);
            this.cu.TabIndex = 3;
            this.cu.Text = "Save List";
            this.cu.UseVisualStyleBackColor = true;
            this.cu.Click += new System.EventHandler(this.saveWebsitesList_Click);
            // 
            // cv
            // 
            this.cv.Location = new System.Drawing.Point(312, 82);
            this.cv.Name = "cv";
            this.cv.Size = new System.Drawing.Size(90, 23);
            this.cv.TabIndex = 4;
            this.cv.Text = "Remove";
            this.cv.UseVisualStyleBackColor = true;
            this.cv.Click += new System.EventHandler(this.btnRemoveWebsite_Click);
            // 
            // bh
            // 
            this.bh.Location = new System.Drawing.Point(312, 111);
            this.bh.Name = "bh";
            this.bh.Size = new System.Drawing.Size(90, 23);
            this.bh.TabIndex = 5;
            this.bh.Text = "Clear";
            this.bh.UseVisualStyleBackColor = true;
            this.bh.Click += new System.EventHandler(this.btnClearWebsites_Click);
            // 
            // bg
            // 
            this.bg.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bg.Location = new System.Drawing.Point(408, 6);
            this.bg.Name = "bg";
            this.bg.Size = new System.Drawing.Size(278, 207);
            this.bg.TabIndex = 6;
            this.bg.KeyDown += new System.Windows.Forms.KeyEventHandler(this.go_frm1_KeyDown);
            // 
            // bj
            // 
            this.bj.Controls.Add(this.bl);
            this.bj.Controls.Add(this.BDAAA);
            this.bj.Controls.Add(this.bp);
            this.bj.Controls.Add(this.bk);
            this.bj.Controls.Add(this.bn);
            this.bj.Controls.Add(this.bo);
            this.bj.Controls.Add(this.av);
            this.bj.Location = new System.Drawing.Point(4, 22);
            this.bj.Name = "bj";
            this.bj.Padding = new System.Windows.Forms.Padding(3);
            this.bj.Size = new System.Drawing.Size(692, 222);
            this.bj.TabIndex = 2;
            this.bj.Text = "Local Files";
            this.bj.UseVisualStyleBackColor = true;
            // 
            // bl
            // 
            this.bl.Location = new System.Drawing.Point(6, 6);
            this.bl.Name = "bl";
            this.bl.Size = new System.Drawing.Size(90, 23);
            this.bl.TabIndex = 0;
            this.bl.Text = "Browse Files";
            this.bl.UseVisualStyleBackColor = true;
            this.bl.Click += new System.EventHandler(this.browsefile_btnLoad_Click);
            // 
            // BDAAA
            // 
            this.BDAAA.Location = new System.Drawing.Point(6, 35);
            this.BDAAA.Name = "BDAAA";
            this.BDAAA.Size = new System.Drawing.Size(90, 23);
            this.BDAAA.TabIndex = 1;
            this.BDAAA.Text = "Clear";
            this.BDAAA.UseVisualStyleBackColor = true;
            this.BDAAA.Click += new System.EventHandler(this.btnClearView2_Click);
            // 
            // bp
            // 
            this.bp.Location = new System.Drawing.Point(6, 64);
            this.bp.Name = "bp";
            this.bp.Size = new System.Drawing.Size(90, 23);
            this.bp.TabIndex = 2;
            this.bp.Text = "Browse Folder";
            this.bp.UseVisualStyleBackColor = true;
            this.bp.Visible = false;
            // 
            // bk
            // 
            this.bk.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bk.Location = new System.Drawing.Point(102, 6);
            this.bk.Name = "bk";
            this.bk.Size = new System.Drawing.Size(584, 150);
            this.bk.TabIndex = 3;
            this.bk.KeyDown += new System.Windows.Forms.KeyEventHandler(this.go_frm1_KeyDown);
            // 
            // bn
            // 
            this.bn.AutoSize = true;
            this.bn.Checked = true;
            this.bn.Location = new System.Drawing.Point(102, 162);
            this.bn.Name = "bn";
            this.bn.Size = new System.Drawing.Size(140, 17);
            this.bn.TabIndex = 4;
            this.bn.TabStop = true;
            this.bn.Text = "Extract email addresses";
            this.bn.UseVisualStyleBackColor = true;
            // 
            // bo
            // 
            this.bo.AutoSize = true;
            this.bo.Location = new System.Drawing.Point(260, 162);
            this.bo.Name = "bo";
            this.bo.Size = new System.Drawing.Size(86, 17);
            this.bo.TabIndex = 5;
            this.bo.Text = "Extract links";
            this.bo.UseVisualStyleBackColor = true;
            // 
            // av
            // 
            this.av.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.av.Controls.Add(this.bm);
            this.av.Location = new System.Drawing.Point(102, 185);
            this.av.Name = "av";
            this.av.Size = new System.Drawing.Size(584, 30);
            this.av.TabIndex = 6;
            // 
            // bm
            // 
            this.bm.AutoSize = true;
            this.bm.Location = new System.Drawing.Point(0, 8);
            this.bm.Name = "bm";
            this.bm.Size = new System.Drawing.Size(400, 13);
            this.bm.Text = "Add text or HTML files with Browse Files, choose what to extract, then press Start.";
            // 
            // cw
            // 
            this.cw.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cw.Controls.Add(this.CCAA0);
            this.cw.Controls.Add(this.bc);
            this.cw.Controls.Add(this.bd);
            this.cw.Controls.Add(this.CHAA0);
            this.cw.Controls.Add(this.cx);
            this.cw.Controls.Add(this.cz);
            this.cw.Location = new System.Drawing.Point(708, 52);
            this.cw.Name = "cw";
            this.cw.Size = new System.Drawing.Size(289, 248);
            this.cw.TabIndex = 3;
            // 
            // CCAA0
            // 
            this.CCAA0.AutoSize = true;
            this.CCAA0.Location = new System.Drawing.Point(6, 6);
            this.CCAA0.Name = "CCAA0";
            this.CCAA0.Size = new System.Drawing.Size(160, 17);
            this.CCAA0.TabIndex = 0;
            this.CCAA0.Text = "Crawl the same domain only";
            this.CCAA0.UseVisualStyleBackColor = true;
            // 
            // bc
            // 
            this.bc.AutoSize = true;
            this.bc.Checked = true;
            this.bc.Location = new System.Drawing.Point(6, 29);
            this.bc.Name = "bc";
            this.bc.Size = new System.Drawing.Size(106, 17);
            this.bc.TabIndex = 1;
            this.bc.TabStop = true;
            this.bc.Text = "Crawl all domains";
            this.bc.UseVisualStyleBackColor = true;
            // 
            // bd
            // 
            this.bd.AutoSize = true;
            this.bd.Location = new System.Drawing.Point(6, 52);
            this.bd.Name = "bd";
            this.bd.Size = new System.Drawing.Size(155, 17);
            this.bd.TabIndex = 2;
            this.bd.Text = "Crawl the listed pages only";
            this.bd.UseVisualStyleBackColor = true;
            // 
            // CHAA0
            // 
            this.CHAA0.AutoSize = true;
            this.CHAA0.Location = new System.Drawing.Point(6, 84);
            this.CHAA0.Name = "CHAA0";
            this.CHAA0.Size = new System.Drawing.Size(120, 17);
            this.CHAA0.TabIndex = 3;
            this.CHAA0.Text = "Use previous queue";
            this.CHAA0.UseVisualStyleBackColor = true;
            // 
            // cx
            // 
            this.cx.Controls.Add(this.dl);
            this.cx.Controls.Add(this.cy);
            this.cx.Location = new System.Drawing.Point(3, 110);
            this.cx.Name = "cx";
            this.cx.Size = new System.Drawing.Size(280, 30);
            this.cx.TabIndex = 4;
            // 
            // dl
            // 
            this.dl.AutoSize = true;
            this.dl.Location = new System.Drawing.Point(3, 8);
            this.dl.Name = "dl";
            this.dl.Size = new System.Drawing.Size(49, 13);
            this.dl.Text = "Threads:";
            // 
            // cy
            // 
            this.cy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cy.Location = new System.Drawing.Point(120, 4);
            this.cy.Name = "cy";
            this.cy.Size = new System.Drawing.Size(80, 21);
            this.cy.TabIndex = 0;
            // 
            // cz
            // 
            this.cz.Controls.Add(this.BHAAA);
            this.cz.Controls.Add(this.da);
            this.cz.Location = new System.Drawing.Point(3, 144);
            this.cz.Name = "cz";
            this.cz.Size = new System.Drawing.Size(280, 30);
            this.cz.TabIndex = 5;
            // 
            // BHAAA
            // 
            this.BHAAA.AutoSize = true;
            this.BHAAA.Location = new System.Drawing.Point(3, 8);
            this.BHAAA.Name = "BHAAA";
            this.BHAAA.Size = new System.Drawing.Size(67, 13);
            this.BHAAA.Text = "Crawl depth:";
            // 
            // da
            // 
            this.da.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.da.Location = new System.Drawing.Point(120, 4);
            this.da.Name = "da";
            this.da.Size = new System.Drawing.Size(80, 21);
            this.da.TabIndex = 0;
            // 
            // BBAAA
            // 
            this.BBAAA.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.BBAAA.Controls.Add(this.CBAA0);
            this.BBAAA.Controls.Add(this.ar);
            this.BBAAA.Controls.Add(this.at);
            this.BBAAA.Controls.Add(this.au);
            this.BBAAA.Location = new System.Drawing.Point(0, 654);
            this.BBAAA.Name = "BBAAA";
            this.BBAAA.Size = new System.Drawing.Size(1000, 46);
            this.BBAAA.TabIndex = 6;
            // 
            // CBAA0
            // 
            this.CBAA0.Location = new System.Drawing.Point(8, 7);
            this.CBAA0.Name = "CBAA0";
            this.CBAA0.Size = new System.Drawing.Size(32, 32);
            this.CBAA0.TabStop = false;
            // 
            // ar
            // 
            this.ar.AutoSize = true;
            this.ar.Location = new System.Drawing.Point(46, 16);
            this.ar.Name = "ar";
            this.ar.Size = new System.Drawing.Size(60, 13);
            this.ar.Text = "Crawling...";
            // 
            // at
            // 
            this.at.Location = new System.Drawing.Point(200, 11);
            this.at.Name = "at";
            this.at.Size = new System.Drawing.Size(90, 25);
            this.at.TabIndex = 0;
            this.at.Text = "Stop";
            this.at.UseVisualStyleBackColor = true;
            this.at.Click += new System.EventHandler(this.StopCrawler);
            // 
            // au
            // 
            this.au.Location = new System.Drawing.Point(296, 11);
            this.au.Name = "au";
            this.au.Size = new System.Drawing.Size(90, 25);
            this.au.TabIndex = 1;
            this.au.Text = "    Pause";
            this.au.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.au.UseVisualStyleBackColor = true;
            this.au.Click += new System.EventHandler(this.btnPauseResume_Click);
            // 
            // ec
            // 
            this.ec.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ec.Controls.Add(this.ed);
            this.ec.Controls.Add(this.ai);
            this.ec.Location = new System.Drawing.Point(3, 304);
            this.ec.Name = "ec";
            this.ec.Size = new System.Drawing.Size(700, 350);
            this.ec.TabIndex = 4;
            // 
            // ed
            // 
            this.ed.BackColor = System.Drawing.SystemColors.Info;
            this.ed.Location = new System.Drawing.Point(100, 155);
            this.ed.Name = "ed";
            this.ed.Size = new System.Drawing.Size(500, 40);
            this.ed.Text = "Please wait...";
            this.ed.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ed.Visible = false;
            // 
            // ai
            // 
            this.ai.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ai.Name = "ai";
            this.ai.TabIndex = 0;
            this.ai.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdEmail_CellContentClick);
            this.ai.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdEmail_CellDoubleClick);
            this.ai.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.exportexcel);
            // 
            // dd
            // 
            this.dd.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dd.AutoScroll = true;
            this.dd.Controls.Add(this.dk);
            this.dd.Controls.Add(this.aw);
            this.dd.Controls.Add(this.dq);
            this.dd.Controls.Add(this.BA0AA);
            this.dd.Controls.Add(this.bi);
            this.dd.Controls.Add(this.cd);
            this.dd.Location = new System.Drawing.Point(708, 304);
            this.dd.Name = "dd";
            this.dd.Size = new System.Drawing.Size(289, 350);
            this.dd.TabIndex = 5;
            // 
            // dk
            // 
            this.dk.AutoSize = true;
            this.dk.Location = new System.Drawing.Point(6, 6);
            this.dk.Name = "dk";
            this.dk.Size = new System.Drawing.Size(67, 13);
            this.dk.Text = "Crawl status";
            // 
            // aw
            // 
            this.aw.AutoSize = true;
            this.aw.Location = new System.Drawing.Point(6, 26);
            this.aw.Name = "aw";
            this.aw.Size = new System.Drawing.Size(115, 13);
            this.aw.Text = "Time Elapse: 00:00:00";
            // 
            // dq
            // 
            this.dq.Controls.Add(this.de);
            this.dq.Controls.Add(this.ax);
            this.dq.Location = new System.Drawing.Point(3, 46);
            this.dq.Name = "dq";
            this.dq.Size = new System.Drawing.Size(265, 44);
            this.dq.TabIndex = 0;
            // 
            // de
            // 
            this.de.AutoSize = true;
            this.de.Location = new System.Drawing.Point(3, 3);
            this.de.Name = "de";
            this.de.Size = new System.Drawing.Size(68, 13);
            this.de.Text = "Current URL:";
            // 
            // ax
            // 
            this.ax.Location = new System.Drawing.Point(3, 20);
            this.ax.Name = "ax";
            this.ax.ReadOnly = true;
            this.ax.Size = new System.Drawing.Size(259, 20);
            this.ax.TabIndex = 0;
            // 
            // BA0AA
            // 
            this.BA0AA.Controls.Add(this.CA0A0);
            this.BA0AA.Controls.Add(this.df);
            this.BA0AA.Controls.Add(this.du);
            this.BA0AA.Controls.Add(this.dg);
            this.BA0AA.Controls.Add(this.dt);
            this.BA0AA.Controls.Add(this.dh);
            this.BA0AA.Controls.Add(this.ds);
            this.BA0AA.Controls.Add(this.di);
            this.BA0AA.Controls.Add(this.dv);
            this.BA0AA.Controls.Add(this.dj);
            this.BA0AA.Controls.Add(this.C00A0);
            this.BA0AA.Location = new System.Drawing.Point(3, 94);
            this.BA0AA.Name = "BA0AA";
            this.BA0AA.Size = new System.Drawing.Size(265, 122);
            this.BA0AA.TabIndex = 1;
            // 
            // CA0A0
            // 
            this.CA0A0.AutoSize = true;
            this.CA0A0.Location = new System.Drawing.Point(3, 3);
            this.CA0A0.Name = "CA0A0";
            this.CA0A0.Size = new System.Drawing.Size(49, 13);
            this.CA0A0.Text = "Statistics";
            // 
            // df
            // 
            this.df.AutoSize = true;
            this.df.Location = new System.Drawing.Point(3, 22);
            this.df.Name = "df";
            this.df.Size = new System.Drawing.Size(92, 13);
            this.df.Text = "Pages processed:";
            // 
            // du
            // 
            this.du.AutoSize = true;
            this.du.Location = new System.Drawing.Point(200, 22);
            this.du.Name = "du";
            this.du.Size = new System.Drawing.Size(13, 13);
            this.du.Text = "0";
            // 
            // dg
            // 
            this.dg.AutoSize = true;
            this.dg.Location = new System.Drawing.Point(3, 42);
            this.dg.Name = "dg";
            this.dg.Size = new System.Drawing.Size(118, 13);
            this.dg.Text = "Email addresses found:";
            // 
            // dt
            // 
            this.dt.AutoSize = true;
            this.dt.Location = new System.Drawing.Point(200, 42);
            this.dt.Name = "dt";
            this.dt.Size = new System.Drawing.Size(13, 13);
            this.dt.Text = "0";
            // 
            // dh
            // 
            this.dh.AutoSize = true;
            this.dh.Location = new System.Drawing.Point(3, 62);
            this.dh.Name = "dh";
            this.dh.Size = new System.Drawing.Size(151, 13);
            this.dh.Text = "Domains with email addresses:";
            // 
            // ds
            // 
            this.ds.AutoSize = true;
            this.ds.Location = new System.Drawing.Point(200, 62);
            this.ds.Name = "ds";
            this.ds.Size = new System.Drawing.Size(13, 13);
            this.ds.Text = "0";
            // 
            // di
            // 
            this.di.AutoSize = true;
            this.di.Location = new System.Drawing.Point(3, 82);
            this.di.Name = "di";
            this.di.Size = new System.Drawing.Size(79, 13);
            this.di.Text = "URLs in queue:";
            // 
            // dv
            // 
            this.dv.AutoSize = true;
            this.dv.Location = new System.Drawing.Point(200, 82);
            this.dv.Name = "dv";
            this.dv.Size = new System.Drawing.Size(13, 13);
            this.dv.Text = "0";
            // 
            // dj
            // 
            this.dj.AutoSize = true;
            this.dj.Location = new System.Drawing.Point(3, 102);
            this.dj.Name = "dj";
            this.dj.Size = new System.Drawing.Size(150, 13);
            this.dj.Text = "Pages waiting for extraction:";
            // 
            // C00A0
            // 
            this.C00A0.AutoSize = true;
            this.C00A0.Location = new System.Drawing.Point(200, 102);
            this.C00A0.Name = "C00A0";
            this.C00A0.Size = new System.Drawing.Size(13, 13);
            this.C00A0.Text = "0";
            // 
            // bi
            // 
            this.bi.AutoSize = true;
            this.bi.ForeColor = System.Drawing.Color.Red;
            this.bi.Location = new System.Drawing.Point(6, 220);
            this.bi.Name = "bi";
            this.bi.Size = new System.Drawing.Size(185, 13);
            this.bi.Text = "Internet connection is not available";
            this.bi.Visible = false;
            // 
            // cd
            // 
            this.cd.Controls.Add(this.B00AA);
            this.cd.Controls.Add(this.dm);
            this.cd.Controls.Add(this.dn);
            this.cd.Controls.Add(this.dp);
            this.cd.Controls.Add(this.dr);
            this.cd.Controls.Add(this.dx);
            this.cd.Controls.Add(this.dy);
            this.cd.Controls.Add(this.dz);
            this.cd.Controls.Add(this.linkLabel1);
            this.cd.Location = new System.Drawing.Point(3, 240);
            this.cd.Name = "cd";
            this.cd.Size = new System.Drawing.Size(265, 136);
            this.cd.TabIndex = 2;
            // 
            // B00AA
            // 
            this.B00AA.AutoSize = true;
            this.B00AA.Location = new System.Drawing.Point(3, 3);
            this.B00AA.Name = "B00AA";
            this.B00AA.Size = new System.Drawing.Size(62, 13);
            this.B00AA.Text = "How to use";
            // 
            // dm
            // 
            this.dm.AutoSize = true;
            this.dm.Location = new System.Drawing.Point(3, 20);
            this.dm.Name = "dm";
            this.dm.Size = new System.Drawing.Size(220, 13);
            this.dm.Text = "1. Enter keywords, URLs or files in a tab.";
            // 
            // dn
            // 
            this.dn.AutoSize = true;
            this.dn.Location = new System.Drawing.Point(3, 36);
            this.dn.Name = "dn";
            this.dn.Size = new System.Drawing.Size(220, 13);
            this.dn.Text = "2. Set the crawl options at the top right.";
            // 
            // dp
            // 
            this.dp.AutoSize = true;
            this.dp.Location = new System.Drawing.Point(3, 52);
            this.dp.Name = "dp";
            this.dp.Size = new System.Drawing.Size(220, 13);
            this.dp.Text = "3. Press Start; press Stop to end the run.";
            // 
            // dr
            // 
            this.dr.AutoSize = true;
            this.dr.Location = new System.Drawing.Point(3, 68);
            this.dr.Name = "dr";
            this.dr.Size = new System.Drawing.Size(220, 13);
            this.dr.Text = "Double-click a result to open its page.";
            // 
            // dx
            // 
            this.dx.AutoSize = true;
            this.dx.Location = new System.Drawing.Point(3, 84);
            this.dx.Name = "dx";
            this.dx.Size = new System.Drawing.Size(220, 13);
            this.dx.Text = "Export saves the results to a file.";
            // 
            // dy
            // 
            this.dy.AutoSize = true;
            this.dy.Location = new System.Drawing.Point(3, 100);
            this.dy.Name = "dy";
            this.dy.Size = new System.Drawing.Size(220, 13);
            this.dy.Text = "Filter removes unwanted email addresses.";
            // 
            // dz
            // 
            this.dz.AutoSize = true;
            this.dz.Location = new System.Drawing.Point(3, 116);
            this.dz.Name = "dz";
            this.dz.Size = new System.Drawing.Size(60, 13);
            this.dz.Text = "Questions?";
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
            // dw
            // 
            this.dw.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            for (int i = 0; i < 11; i++)
            {
                this.dw.Images.Add(new System.Drawing.Bitmap(16, 16));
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
            this.Controls.Add(this.BBAAA);
            this.Controls.Add(this.dd);
            this.Controls.Add(this.ec);
            this.Controls.Add(this.cw);
            this.Controls.Add(this.C9AA0);
            this.Controls.Add(this.ce);
            this.Controls.Add(this.bq);
            this.MainMenuStrip = this.bq;
            this.Name = "WebEmailExtracter";
            this.Text = "Web Email Extractor";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.WebWordExtracter_FormClosing);
            this.Load += new System.EventHandler(this.go_frm1_Load);
            this.Shown += new System.EventHandler(this.go_frm1_Shown);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.go_frm1_OnPaintBackground);
            this.bq.ResumeLayout(false);
            this.bq.PerformLayout();
            this.ce.ResumeLayout(false);
            this.ce.PerformLayout();
            this.C9AA0.ResumeLayout(false);
            this.ah.ResumeLayout(false);
            this.ah.PerformLayout();
            this.keywordsMenu.ResumeLayout(false);
            this.ay.ResumeLayout(false);
            this.ay.PerformLayout();
            this.bj.ResumeLayout(false);
            this.bj.PerformLayout();
            this.av.ResumeLayout(false);
            this.av.PerformLayout();
            this.cw.ResumeLayout(false);
            this.cw.PerformLayout();
            this.cx.ResumeLayout(false);
            this.cx.PerformLayout();
            this.cz.ResumeLayout(false);
            this.cz.PerformLayout();
            this.BBAAA.ResumeLayout(false);
            this.BBAAA.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CBAA0)).EndInit();
            this.ec.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ai)).EndInit();
            this.dd.ResumeLayout(false);
            this.dd.PerformLayout();
            this.dq.ResumeLayout(false);
            this.dq.PerformLayout();
            this.BA0AA.ResumeLayout(false);
            this.BA0AA.PerformLayout();
            this.cd.ResumeLayout(false);
            this.cd.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
