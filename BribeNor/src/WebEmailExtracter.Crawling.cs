/*
 * Runs the crawl side of a form that collects email addresses from web pages. The constructor may
 * relaunch the app elevated, creates the crawler component, and builds the keyword, search engine,
 * website and file lists and the result grid, filling the engines from se.ini. Button handlers
 * fill and save the website and keyword lists, checking each URL against BcUrlPattern and skipping
 * duplicates. GetCrawler turns the depth, thread, mode and Settings values into a
 * CrawlConfiguration, and DoWork sets up objCrawler's domains, filters and events, runs the crawl
 * and then stops it. isScrapingRunning, guarded by fScrapingLock, ends the polling in
 * StopCrawlingIfQuequeIsEmpty once DoWork or StopScraping clears it.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Management;
using System.Net;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Abot.Core;
using Abot.Crawler;
using Abot.Poco;
using LinkProcessorAdvLib;
using log4net.Config;

namespace BribeNor
{
    /// <summary>
    /// Summary description for ASWebEmailExtracter.
    /// </summary>
    public partial class WebEmailExtracter : Form
    {
        /// <summary>
        /// Handles the crawler's ESearchComplete event, which DoWork subscribes, by setting the
        /// static IsSearchCompleted flag; both arguments are ignored.
        /// </summary>
        static void SearchComplete(object _, SearchComplete searchComplete)
        {
            IsSearchCompleted = true;
        }
        string freeVersionCaption = "Web Email Extractor can extract 500 email address per search. Please get registered to activate all the the features.";
        int freeVersionLimitedPages = 500;
        string BcUrlPattern = @"(http|ftp|https):\/\/[\w\-_]+(\.[\w\-_]+)+([\w\-\.,@?^=%&amp;:/~\+#]*[\w\-\@?^=%&amp;/~\+#])?";
        string errorURL = "URL is not valid: ";
        Settings objSettings = new Settings();
        EmailFilters objEmailFilters = new EmailFilters();
        ConcurrentDictionary<string, object> processedPages = new ConcurrentDictionary<string, object>();
        ConcurrentDictionary<string, int> domainEmailCount = new ConcurrentDictionary<string, int>();
        SaveOptions objSaveOptions = new SaveOptions();
        RegexUtilities reg = new RegexUtilities();
        private object oUrlLock = new object();
        private int selectedRowIndex = -1;
        private readonly List<string> queuedPageContents = new List<string>();
        private readonly List<string> queuedPageUrls = new List<string>();
        private object pageQueueLock = new object();
        private object oGridLock = new object();
        private object oFileLock = new object();
        private bool isCrawlerResumed = true;
        /// <summary>
        /// Guards every read and clear of isScrapingRunning made through isScraping.
        /// </summary>
        private readonly object fScrapingLock = new object();
        /// <summary>
        /// The order matters: elevation is checked first so a relaunched copy replaces this process
        /// before any UI exists, and RegisterActiveXDLL assigns ey before ey is used further down.
        /// </summary>
        public WebEmailExtracter()
        {
            // True only when an elevated copy was started, so this copy kills itself and leaves
            // that copy running alone.
            if (RunAsAdministrator("Cute Web Email Extractor"))
            {
                Process app = Process.GetCurrentProcess();
                app.Kill();
            }
            RegisterActiveXDLL("LinkProcessorAdv.dll");
            InitializeComponent();
            this.ResizeRedraw = true;
            currentForm = this;
            // Reading Handle forces the window handle to be created here, before
            // InitializeComponent's controls are shown.
            wemexHandle = (int)this.Handle;
            // Adds the texts "1" to "100" to both combo boxes, so the default selections are found
            // by text: 10 threads and depth 3.
            for (int x = 1; x < 101; x++)
            {
                cmbThreadsNum.Items.Add(x.ToString());
                cmbDepth.Items.Add(x.ToString());
            }
            cmbThreadsNum.SelectedIndex = cmbThreadsNum.Items.IndexOf("10");
            cmbDepth.SelectedIndex = cmbDepth.Items.IndexOf("3");
            chkUsePreviousQueue.Checked = true;
            Point t = chkUsePreviousQueue.Location;
            // The original Y position is kept in usePreviousQueueTop before the checkbox is moved up by 10
            // pixels.
            usePreviousQueueTop = t.Y;
            t.Y -= 10;
            chkUsePreviousQueue.Location = t;
            ShowCrawlModeOptions(false);

            /* ########################################################################################################################
             * Load tool's configuration starts
             * ######################################################################################################################## */
            keywordList.Columns.Add(new ColumnHeader { Text = "Keywords List", Width = keywordList.Width - 20 });
            keywordList.View = View.Details;
            keywordList.GridLines = true;
            keywordList.FullRowSelect = true;
            searchEngineList.Columns.Add(new ColumnHeader { Text = "Search Engine", Width = 50 });
            searchEngineList.Columns.Add(new ColumnHeader { Text = "Country", Width = searchEngineList.Width - 20 });
            searchEngineList.Columns.Add(new ColumnHeader { Text = "Site", Width = 0 });
            searchEngineList.View = View.Details;
            searchEngineList.CheckBoxes = true;
            searchEngineList.FullRowSelect = true;
            searchEngineList.GridLines = true;
            searchEngineList.SmallImageList = imgList;
            // Must run after the three columns exist, because each engine row gets Country and
            // Site sub items.
            loadSearchEngines();
            CDAA0 = 4;
            this.websiteList.Columns.AddRange(new ColumnHeader[] { new ColumnHeader { Text = "Websites List", Width = websiteList.Width - 20 } });
            websiteList.View = View.Details;
            websiteList.GridLines = true;
            websiteList.FullRowSelect = true;
            grdEmail.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "Email Address" });
            grdEmail.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "Page Title" });
            grdEmail.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "Web Site (Double Click to Open Page)" });
            grdEmail.RowHeadersWidth = 70;
            an = ey.Initialize(wemexHandle, GetUniqueKey());
            WorkerProc = ey.GetWorkerProc();
            // When an equals CDAA0, the register button and its separator are hidden and grid
            // copies leave out header text.
            if (an == CDAA0)
            {
                btnRegister.Visible = false;
                registerSeparator.Visible = false;
                grdEmail.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
                if (!cc.IsBusy) {
                    cc.RunWorkerAsync();
                }
            }
            // The third grid column takes a third of the grid width less 43 pixels; a 900 pixel
            // grid gives 257.
            grdEmail.Columns[2].Width = grdEmail.Width / 3 - 43;
            fileList.Columns.Add(new ColumnHeader { Text = "Files List", Width = fileList.Width - 20 });
            fileList.View = View.Details;
            fileList.GridLines = true;
            fileList.FullRowSelect = true;
             objSettings.LoadUrlFitlers();
            /* ########################################################################################################################
            * Load tool's configuration ends
            * ######################################################################################################################## */
            HelpRequested += new HelpEventHandler(WebEmailExtracter_HelpRequested);
            // The brush starts with the row header colour but is set to SteelBlue straight away,
            // so rowNumberBrush is always SteelBlue.
            SolidBrush sb = new SolidBrush(grdEmail.RowHeadersDefaultCellStyle.ForeColor);
            sb.Color = Color.SteelBlue;
            rowNumberBrush = sb;
            btnPause.Visible = false;
            pnlScraping.Visible = true;
        }

        /// <summary>
        /// Each line holding "]" is taken as a section name, and that section's Country and URL
        /// values become the row's sub items; without se.ini the list stays empty.
        /// </summary>
        private void loadSearchEngines()
        {
            string file = "se.ini";
            if (System.IO.File.Exists(file))
            {
                string[] lines = System.IO.File.ReadAllLines(file);
                var listName = from l in lines
                               where l.Contains("]")
                               where l != ""
                               where l.Trim() != ""
                               select l;

                foreach (string name in listName)
                {
                    // The brackets become spaces and are trimmed away, so "[Google UK]" gives the
                    // section name "Google UK".
                    string tmpSite = name.Replace(']', ' ').Replace('[', ' ').Trim();
                    byte[] result = new byte[10000];
                    int imgIndex = 5;
                    // The first matching substring wins, in the order below, so "Yahoo Mail" gets
                    // 9 and not 6. A name matching none of them keeps index 5, and any name
                    // containing "ask" gets 0.
                    if (tmpSite.IndexOf("google", StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        imgIndex = 5;
                    }
                    else if (tmpSite.IndexOf("yahoo", StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        imgIndex = 9;
                    }
                    else if (tmpSite.IndexOf("bing", StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        imgIndex = 3;
                    }
                    else if (tmpSite.IndexOf("yandex", StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        imgIndex = 10;
                    }
                    else if (tmpSite.IndexOf("ask", StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        imgIndex = 0;
                    }
                    else if (tmpSite.IndexOf("baidu", StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        imgIndex = 2;
                    }
                    else if (tmpSite.IndexOf("mail", StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        imgIndex = 6;
                    }
                    else if (tmpSite.IndexOf("rambler", StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        imgIndex = 7;
                    }
                    ListViewItem lst = searchEngineList.Items.Add(tmpSite, imgIndex);
                    // The result buffer holds 10000 bytes and is reused for both the Country and
                    // URL reads, so only the bytes that each read returns are decoded.
                    int length = GetPrivateProfileString(tmpSite, "Country", "", result, 10000, AppDomain.CurrentDomain.BaseDirectory + "se.ini");
                    lst.SubItems.Add(Encoding.Default.GetString(result, 0, length));
                    length = GetPrivateProfileString(tmpSite, "URL", "", result, 10000, AppDomain.CurrentDomain.BaseDirectory + "se.ini");
                    lst.SubItems.Add(Encoding.Default.GetString(result, 0, length));

                    // An engine starts checked only when its name contains "Google" and its
                    // country contains "International".
                    if (lst.SubItems[1].Text.IndexOf("International", StringComparison.OrdinalIgnoreCase) >= 0
                        && lst.SubItems[0].Text.IndexOf("Google", StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        lst.Checked = true;
                    }
                }
            }
        }

        private bool IsAdministrator()
        {
            WindowsIdentity identity = WindowsIdentity.GetCurrent();
            return identity != null && new WindowsPrincipal(identity).IsInRole(WindowsBuiltInRole.Administrator);
        }

        /// <summary>
        /// Returns true only when an elevated copy was launched. It returns false when already
        /// elevated, when the user answers No, or when Process.Start throws.
        /// </summary>
        private bool RunAsAdministrator(string assemblyName)
        {
            if (IsAdministrator()==true)
                return false; /**** ALREADY RUNNING AS ADMINISTRATOR ****/
            /* Not administrator: Question user if tool should be run in administratior mode */
            if (MessageBox.Show("UAC is enabled and you will not be able to save changes in configurations and settings permanently with normal access rights. " + Environment.NewLine + Environment.NewLine +"Would you like to run the software with admininstrator rights?", "Runas Administrator [" + assemblyName + "]", MessageBoxButtons.YesNo) == DialogResult.No)
            {
                return false;
            }
            ProcessStartInfo proc = new ProcessStartInfo();
            // Shell execute has to be on for the "runas" verb to ask for elevation.
            proc.UseShellExecute = true;
            proc.WorkingDirectory = Environment.CurrentDirectory;
            proc.FileName = Application.ExecutablePath;
            proc.Verb = "runas";
            try
            {
                Process.Start(proc);
                return true;
            }
            catch
            {
                // The user refused the elevation.
                // Do nothing and return directly ...
                return false; 
            }
        }

        /// <summary>
        /// If the second creation attempt also fails, the process shows the registration command
        /// and kills itself, so later code can count on ey being set.
        /// </summary>
        private void RegisterActiveXDLL(string assemblyName)
        {
            try
            {
                // The COM object is created through its interop type, whose CoClass names the CLSID. If this fails, the DLL is registered
                // silently through a temporary batch file and creation is retried once.
                ey = new Crawler();
            }
            catch (Exception ex)
            {
                // reg.bat holds a single regsvr32 line with the DLL path in quotes and /s for
                // silent mode. It is run, waited on and then deleted before the retry.
                StreamWriter sw = new StreamWriter(File.Open(AppDomain.CurrentDomain.BaseDirectory + "reg.bat", FileMode.Create));
                StringBuilder sb = new StringBuilder();
                String clsidStr = @"regsvr32 " + "\"" + AppDomain.CurrentDomain.BaseDirectory + assemblyName + "\"" + " /s";
                sb.Append(clsidStr);
                sb.AppendLine("");
                sw.Write(sb);
                sb.Clear();
                sw.Close();
                Process myProcess = Process.Start(AppDomain.CurrentDomain.BaseDirectory + "reg.bat");
                if (myProcess != null)
                {
                    myProcess.WaitForExit();
                }
                if (File.Exists(AppDomain.CurrentDomain.BaseDirectory + "reg.bat"))
                {
                    File.Delete(AppDomain.CurrentDomain.BaseDirectory + "reg.bat");
                }
                try
                {
                    ey = new Crawler();
                }
                catch (Exception ex2)
                {
                    MessageBox.Show(assemblyName + " is not registered. Please register the dll." + Environment.NewLine + "To Register the dll; open command prompt with administrator rights and execute the command:" + Environment.NewLine + clsidStr);
                    Process app = Process.GetCurrentProcess();
                    app.Kill();
                }
            }
        }

        /// <summary>
        /// Takes the quoted value after "&lt;a href=", where only whitespace may stand between "a"
        /// and "href", and keeps the values that reg.IsValidHref accepts. For example, &lt;a
        /// href="/contact"&gt; gives "/contact", but &lt;a class="x" href="/contact"&gt; gives
        /// nothing.
        /// </summary>
        List<string> GetNewLinks(string content)
        {
            Regex regexLink = new Regex(@"(?<=<a\s*?href=(?:'|""))[^'""]*?(?=(?:'|""))");
            List<string> newLinks = new List<string>();
            newLinks.AddRange(from Match m in regexLink.Matches(content) where reg.IsValidHref(m.ToString()) select m.ToString());
            return newLinks;
        }

        private void btnAddWebsite_Click(object sender, EventArgs e)
        {
            string urls = txtURL.Text.Trim();
            if (urls.Length <= 0)
                return;
            // Tabs and line breaks become spaces, so pasted lists split into one token per URL.
            urls = Regex.Replace(urls, @"\t|\n|\r", " ");
            string[] lsts = urls.Split(' ');
            foreach (string lst in from lst in lsts where lst != "" where lst.Trim() != "" select lst)
            {
                string url = !lst.Contains("https://") && !lst.Contains("http://") ? "http://" + lst : lst;
                if (!Regex.Match(url.Trim(), BcUrlPattern).Success)
                {
                    MessageBox.Show(errorURL + lst.Trim());
                    continue;
                }
                // Duplicates are matched case-insensitively against the whole item text. Rejected
                // tokens are reported one at a time, and the input box is cleared even if some
                // were rejected.
                ListViewItem lv = websiteList.Items.Cast<ListViewItem>().FirstOrDefault(i => string.Equals(i.Text, url.Trim(), StringComparison.OrdinalIgnoreCase));
                if (lv != null && websiteList.Items.Contains(lv))
                {
                    MessageBox.Show("Item already exists in list:" + lst);
                    continue;
                }
                websiteList.Items.Add(new ListViewItem(url.Trim()));
            }
            txtURL.Text = "";
        }

        private void btnUploadFile_Click(object sender, EventArgs e)
        {
            // Returns at once unless ey.CheckGridVals() equals CDAA0.
            if (ey.CheckGridVals() != CDAA0)
                return;
            /* Display results in grid if driving */
            if (btnRegister.Visible)
            {
                btnRegister.Visible = false;
                registerSeparator.Visible = false;
                grdEmail.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            }
            OpenFileDialog loadData = new OpenFileDialog()
            {
                Filter = "Open as text file|*.txt",
                FilterIndex = 1,
                RestoreDirectory = true,
                CheckPathExists = true,
                CheckFileExists = true
            };
            if (loadData.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            // Tokens get the same normalising and checking as in btnAddWebsite_Click, but invalid
            // tokens and duplicates are skipped without a message.
            string[] fileLines = System.IO.File.ReadAllLines(loadData.FileName);
            foreach (string fileLine in fileLines)
            {
                if (fileLine.Trim() == String.Empty) continue;
                string trimmedLine = fileLine.Trim();
                if (trimmedLine.Length <= 0) 
                   continue;
                string cleanedLine = System.Text.RegularExpressions.Regex.Replace(trimmedLine, @"\t|\n|\r", " ");
                string[] parts = cleanedLine.Split(' ');
                foreach (string part in from part in parts where part != "" where part.Trim() != "" select part)
                {
                    string url = !part.Contains("https://") && !part.Contains("http://") ? "http://" + part : part;
                    if (!System.Text.RegularExpressions.Regex.Match(url.Trim(), BcUrlPattern).Success)
                        continue;
                    ListViewItem existingItem = websiteList.FindItemWithText(url.Trim());
                    if (existingItem != null && websiteList.Items.Contains(existingItem))
                        continue;
                    websiteList.Items.Add(new ListViewItem(url.Trim()));
                }
            }
        }

        private void saveWebsitesList_Click(object sender, EventArgs e)
        {
            if (websiteList.Items.Count <= 0)
            {
                MessageBox.Show("Empty List can not be saved.");
                return;
            }
            if (ey.CheckGridVals() != CDAA0)
                return;
            /* Display results in grid if driving */
            if (btnRegister.Visible)
            {
                btnRegister.Visible = false;
                registerSeparator.Visible = false;
                grdEmail.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            }
            SaveFileDialog sd = new SaveFileDialog
            {
                Filter = "Save as text file|*.txt",
                FilterIndex = 1,
                RestoreDirectory = true
            };
            if (sd.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            // Writes one URL per line in list order and overwrites any file already at that path.
            List<string> urlList = (from ListViewItem item in websiteList.Items select item.Text).ToList();
            File.WriteAllLines(sd.FileName, urlList);
        }

        private void btnRemoveWebsite_Click(object sender, EventArgs e)
        {
            // Runs backwards because each removal shrinks SelectedItems, and a forward index would
            // skip items.
            for (int x = websiteList.SelectedItems.Count - 1; x >= 0; x--)
            {
                ListViewItem ltw = websiteList.SelectedItems[x];
                websiteList.Items.Remove(ltw);
            }
        }

        private void btnClearWebsites_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Are you sure to clear the websites/pages list?", "Web Email Extactor ", MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;
            // Runs backwards so that index x stays valid as items are removed.
            for (int x = websiteList.Items.Count - 1; x >= 0; x--)
            {
                ListViewItem ltw = websiteList.Items[x];
                websiteList.Items.Remove(ltw);
            }
        }

        private void btnAddKeyword_Click(object sender, EventArgs e)
        {
            string txtKeywords = txtKeyword.Text.Trim();
            if (txtKeywords.Length <= 0)
                return;
            // Keywords are split at line ends, "\r\n" too. A duplicate is reported and skipped.
            string[] lsts = txtKeywords.Split('\r', '\n');
            foreach (string lst in lsts.Where(FilterKeywords))
            {
                ListViewItem lv = keywordList.Items.Cast<ListViewItem>().FirstOrDefault(i => string.Equals(i.Text, lst, StringComparison.OrdinalIgnoreCase));
                if (lv != null && keywordList.Items.Contains(lv))
                {
                    MessageBox.Show("Item already exists in keywords list.");
                    continue;
                }
                keywordList.Items.Add(new ListViewItem(lst));
            }
            txtKeyword.Text = "";
        }



        private void selectAllSE_CheckedChanged(object sender, EventArgs e)
        {
            // Sets every engine's check box to match the select-all box, so unchecking it clears
            // them all.
            if (selectAllSE.Checked)
            {
                foreach (ListViewItem item in searchEngineList.Items)
                {
                    item.Checked = true;
                }
            }
            else
            {
                foreach (ListViewItem item in searchEngineList.Items)
                {
                    item.Checked = false;
                }
            }
        }

        /* ########################################################################################################################
         * Starting Scraping
         * ######################################################################################################################## */


       

        private void timer1_Tick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// With stop true it clears the flag under the lock first, so the call returns false. With
        /// stop false it only reads the flag.
        /// </summary>
        private bool isScraping(bool stop = false)
        {
            bool returnValue;
            lock (fScrapingLock)
            {
                if (stop)
                    isScrapingRunning = false;
                returnValue = isScrapingRunning;
            }
            return returnValue;
        }

        /// <summary>
        /// Blocks the calling thread, checking the connection once a second, until isScraping
        /// reports false. The time spent stays in the stopWatch field.
        /// </summary>
        private void StopCrawlingIfQuequeIsEmpty()
        {
            stopWatch = new Stopwatch();
            stopWatch.Start();
            while (isScraping())
            {
                CheckInternetStatus();
                Thread.Sleep(1000);
            }
            stopWatch.Stop();
        }

        private IWebCrawler GetCrawler(bool test)
        {

            /* Set Crawling mode */
            int selectedCrawlMode = 2;
            // Mode mapping: same domain gives 1, listed pages only gives 3, and all domains gives 2.
            // The mode is stored in crawlMode only when test is false.
            if (radioSameDomain.Checked)
            {
                selectedCrawlMode = 1;
            }
            else if (radioListedPagesOnly.Checked)
            {
                selectedCrawlMode = 3;
            }
           
            // The initializer already sets the depth, thread count and external crawling from the
            // form, so when test is true only the Settings values below are added and crawlMode is
            // left as it is.
            var config = new CrawlConfiguration
            {
                CrawlTimeoutSeconds = 0,
                DownloadableContentTypes = "text/html, text/plain, application/javascript, text/css",
                IsExternalPageCrawlingEnabled = true,
                IsExternalPageLinksCrawlingEnabled = true,
                MaxCrawlDepth = Convert.ToInt32(cmbDepth.SelectedItem),
                MaxConcurrentThreads = Convert.ToInt32(cmbThreadsNum.SelectedItem)
            };

            /* If crawling has not started set user entered number and limits of threads*/
            if (!test)
            {
                // The combo items are strings such as "10", which Convert.ToInt32 turns into
                // numbers.
                config.MaxConcurrentThreads = Convert.ToInt32(cmbThreadsNum.SelectedItem);
                config.MaxCrawlDepth = Convert.ToInt32(cmbDepth.SelectedItem);
                crawlMode = selectedCrawlMode;
                switch (crawlMode)
                {
                    case 1:
                        config.IsExternalPageCrawlingEnabled = true;
                        config.IsExternalPageLinksCrawlingEnabled = true;
                        break;
                    case 2:
                        config.IsExternalPageCrawlingEnabled = true;
                        config.IsExternalPageLinksCrawlingEnabled = true;
                        break;
                    // Listed pages mode sets depth 0 and stops following links found on pages, so
                    // only the given URLs are fetched.
                    case 3:
                        config.IsExternalPageCrawlingEnabled = true;
                        config.IsExternalPageLinksCrawlingEnabled = false;
                        config.MaxCrawlDepth = 0;
                        break;
                    default:
                        break;
                }
            }
            // This value is overwritten below by bRespectRobots, which decides in the end whether
            // robots.txt is obeyed.
            config.IsRespectRobotsDotTextEnabled = false;
            config.IsUriRecrawlingEnabled = false;
            config.MaxPagesToCrawl = objSettings.MaxPagesPerSearch;
            config.MaxPagesToCrawlPerSearchEngine = objSettings.MaxPagesPerSearchEngine;
            config.MaxPagesToCrawlPerDomain = objSettings.MaxPerDomain;
            config.MinCrawlDelayPerDomainMilliSeconds = objSettings.Delay;
            config.UserAgentString = objSettings.UserAgent;
            // Links are saved only when both auto save and saving unprocessed links are switched
            // on.
            config.IsSaveLinksEnabled = objSettings.AutoSave && objSettings.bSaveUnprocesssedLinks;
            config.IsMaxEmailsPerDomainEnabled = objSettings.bMaxEmailAddresses;
            config.IsRespectRobotsDotTextEnabled = objSettings.bRespectRobots;
            // When robots.txt is obeyed, its rules are read for the "googlebot" agent and not for
            // UserAgentString.
            if (objSettings.bRespectRobots)
                config.RobotsDotTextUserAgentString = "googlebot";
            // A proxy is used only when ProxyServer is 1, with the stored user name and password
            // as its credentials. Any other value clears the proxy.
            if (objSettings.ProxyServer == 1)
            {
                IWebProxy proxy = new WebProxy(objSettings.ProxyAddress, objSettings.ProxyPortNumber);
                proxy.Credentials = new NetworkCredential(objSettings.ProxyUsername, objSettings.ProxyPassword);
                config.ProxyServer = proxy;
            }
            else
                config.ProxyServer = null;
            config.ConfigurationExtensions.Add("Somekey1", "SomeValue1");
            config.ConfigurationExtensions.Add("Somekey2", "SomeValue2");
             IWebCrawler crawler = new PoliteWebCrawler(config, null, null, null, null, null, null, null, null);
            return crawler;
        }

        /// <summary>
        /// objCrawler does the crawl and crawler is not used here. Steps after objCrawler.Crawl run
        /// only once it returns, and they end by clearing the scraping flag and calling
        /// StopScraping.
        /// </summary>
        private void DoWork(List<string> urlList, bool isSearchEngineEmailCrawling, IWebCrawler crawler, int searchTab)
        {
            /* Set Log4Net Parameters */
            XmlConfigurator.Configure();
            /* Sets domain checking parameter for list of URLs */
            if (searchTab == 1 && crawlMode == 1)
            {
                objCrawler.SetSameDomainMode(crawlMode);
                var domainsList = new List<string>();
                var removeUrlsList = new List<string>();
              
                foreach (var url in urlList)
                {
                    try
                    {
                        var urlDomain = (new Uri(url)).Host.ToLower();
                        domainsList.Add(urlDomain);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Invalid URL:" + url + " Exception " + ex.Message);
                        removeUrlsList.Add(url);
                    }
                }
                if (domainsList.Count > 0)
                 objCrawler.SameSiteDomainList(domainsList);
                // Bad URLs are collected during the loop and removed afterwards, because the list
                // cannot change while foreach walks it.
                if (removeUrlsList.Count > 0)
                {
                    foreach (var url in removeUrlsList)
                    {
                        urlList.Remove(url);
                    }
                }
            }
            else
            { 
             objCrawler.SetSameDomainMode(0);
            }
            /* Sets domainList parameter for list of URLs if list of URLs contains single domain to decide recursive link processing*/
            if (domainList != null && domainList.Any())
            {
                domainList.Clear();
            }
            /* Sets domainList parameter for list of URLs ends */

            // With no URL left (each one failed to parse) the crawl starts from nothing and ends.
            var siteToCrawl = urlList.Count > 0 ? GetSiteToCrawl(urlList[urlList.Count-1]) : null;
            /* Remove main site/domain from list of URLs */
            if (urlList.Count > 0) urlList.RemoveAt(urlList.Count-1);
            /* Remove main site/domain from list of URLs ends */
            /* Call function to add list of URLs to crawl in worker thread */
            objCrawler.AddLinksToCrawl(urlList);
            /* Apply user given filters on list of URLS */
            if (objSettings.SkipUrlParsing != null)
            {
                // The filter text is lowercased, tabs and line breaks become separators, and blank
                // entries are dropped, so "login\n\tcart " gives ["login", "cart"].
                var censooredList = System.Text.RegularExpressions.Regex.Replace(objSettings.SkipUrlParsing.ToLower(), @"\t|\n|\r", "\r");
                var sList = censooredList.Split('\r').Select(str => str.Trim()).Where(str => str != "").ToList();
                if (sList.Any())
                    objCrawler.FilterURLList(sList);
            }
            if (objSettings.OnlyParseUrlHaving != null)
            {
                // Cleaned the same way as the skip list, then passed on as the words a page URL
                // must contain.
                var censooredList = System.Text.RegularExpressions.Regex.Replace(objSettings.OnlyParseUrlHaving.ToLower(), @"\t|\n|\r", "\r");
                var sList = censooredList.Split('\r').Select(s => s.Trim()).Where(s => s != "").ToList();
                if (sList.Any())
                    objCrawler.FilterPageURLMustHaveList(sList);
            }

            /* Apply user given filters on list of URLS ends */
            /* Subscribe events for PoliteWebCrawler */
            objCrawler.SetSearchEngineEmailCrawling(isSearchEngineEmailCrawling);
            // The handlers are attached on each DoWork call, so events are raised into this form
            // while Crawl runs.
            objCrawler.PageCrawlStartingAsync += objCrawler_PageCrawlStarting;
            objCrawler.PageCrawlCompletedAsync += objCrawler_PageCrawlCompleted;
            objCrawler.PageCrawlDisallowedAsync += objCrawler_PageCrawlDisallowed;
            objCrawler.PageLinksCrawlDisallowedAsync += objCrawler_PageLinksCrawlDisallowed;
            objCrawler.ELinksHisotry += objCrawler_CrawlHistory;
            objCrawler.ESearchComplete +=  SearchComplete;

            objCrawler.MyBackupLinksOnStop += objCrawler_MyBackupLinksOnStop;

            objCrawler.Crawl(siteToCrawl);
           
            objCrawler.StopCrawler();
            /* CRAWLING ENDS-*/
            /* Uncheck scrapping progress check */
            isScraping(true);
            // Clearing the scraping flag ends the polling loop in StopCrawlingIfQuequeIsEmpty, which then
            // stops the stopwatch.
            currentForm.StopScraping();
        }

        /// <summary>
        /// Can be called from DoWork's thread or directly. It clears the scraping flag itself, so
        /// either path ends the polling loop.
        /// </summary>
        private void StopScraping()
        {
            try
            {
                // AutoSaveGrid runs only on the first stop. Later calls find isBackedUpOnStop set and skip
                // it.
                if (!isBackedUpOnStop)
                {
                    AutoSaveGrid();
                    SaveUnprocessedLinks();
                }
                isBackedUpOnStop = true;
                isScraping(true);
                // Invoke runs the block on the thread that owns the panel, so a caller on another
                // thread can still update controls.
                pnlScraping.Invoke(new MethodInvoker(() =>
                {
                    lblURLs.Invoke(new MethodInvoker(() =>
                    {
                        // Shows how many URLs are still queued, as plain text.
                        if (objCrawler != null)
                            lblURLs.Text = objCrawler.UrlInQueque() + "";
                    }));
                    ToggleFiltersPanel();

                    /* Activate controls in other TABs*/
                    foreach (Control subControl in tabControlWebScraper.Controls)
                    {
                        subControl.Enabled = true;
                    }

                    foreach (Control subControl in pnlCrawlOptions.Controls)
                    {
                        subControl.Enabled = true;
                    }
                    EnableControls(true);
                    /* Activate controls in other TABs ends*/
                }));

                // Each timer is closed and set to null, so a later call skips a timer that is
                // already gone. The method returns early when there is no backup timer.
                if (scrollGridToTimer != null)
                {
                    scrollGridToTimer.Close();
                    scrollGridToTimer = null;
                }
                if (executeBakupTimer == null) return;
                executeBakupTimer.Close();
                executeBakupTimer = null;
            }
            catch (Exception) { }
        }

        /// <summary>
        /// GC.Collect in the finally block runs whether or not the release succeeded. A non-COM
        /// object only reaches the collection step.
        /// </summary>
        private void ReleaseObject(object obj)
        {
            try
            {
                // Only a COM object holds a reference count to release.
                if (Marshal.IsComObject(obj))
                    Marshal.ReleaseComObject(obj);
                obj = null;
            }
            catch (Exception ex)
            {
                obj = null;
                MessageBox.Show("Unable to release the Object " + ex.ToString());
            }
            finally
            {
                GC.Collect();
            }
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
