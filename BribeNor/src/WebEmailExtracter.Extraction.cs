/*
 * Runs one extraction session for the form, from the start button to teardown. Crawler callbacks
 * append each crawled page's raw content and URL to a pair of queue lists. EmailExtraction takes
 * them off in order, decodes the HTML and passes each page to EmailAddressRecoginzer, which
 * matches addresses with a regular expression, filters them and hands the rest to
 * AddItemToDataGrid. That method deduplicates addresses in processedPages, inserts grid rows and
 * counts addresses per host in domainEmailCount, telling the crawler to skip hosts that reach the
 * configured limit, while PageToProcess pauses the crawler whenever more than 50 pages wait. A
 * stop goes through StopCrawler, which confirms, stops the crawler and waits for IsSearchCompleted
 * before MyBeforeClosingApp saves links and rows, aborts the worker thread _extractor and
 * re-enables the controls. In local files mode the stop skips the crawler and tears down at once.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using Abot.Crawler;
using Abot.Poco;

namespace BribeNor
{
    public partial class WebEmailExtracter : Form
    {
        /// <summary>
        /// Proceeds only when ey.Activate() returns 1. It then hides btnRegister and its separator
        /// and sets an to CDAA0. The Load handler and EmailAddressRecoginzer both compare an with
        /// CDAA0, and EmailAddressRecoginzer applies its row limit only while they differ. The same
        /// steps appear again at the end of EmailAddressRecoginzer's limit block.
        /// </summary>
        private void go_btnTest_Click(object sender, EventArgs e)
        {
            if (ey.Activate() != 1)
                return;

            btnRegister.Visible = false;
            registerSeparator.Visible = false;
            an = CDAA0;
            grdEmail.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
          
            if (!cc.IsBusy)        
                cc.RunWorkerAsync();
        }

        /// <summary>
        /// Asks before stopping a run. In local files mode the worker is held during the question,
        /// through both Suspend and the isStopConfirming flag, so no rows are added while the
        /// dialog is open; on No everything is released and the run continues. On Yes a paused run
        /// is resumed; then crawl mode stops the crawler and waits on another thread, while local
        /// files mode tears down at once.
        /// </summary>
        void StopCrawler(object sender, EventArgs e)
        {                                  
            // Stopping only applies while pnlScraping is visible, that is, while a run is active.
            if (!pnlScraping.Visible)
            {
                return;
            }
          
            if (isLocalFilesMode)
            {
                // isStopConfirming is set before suspending, because in this mode the worker also checks isStopConfirming
                // between addresses and suspends itself.
                isStopConfirming = true;
                // Only a running thread is suspended here; a thread already suspended, for example
                // by a user pause or a lost connection, is left as it is.
                if (_extractor.ThreadState == System.Threading.ThreadState.Running)
                {
                    _extractor.Suspend();
                }
            }
            
            if (MessageBox.Show("Are you sure to stop the Phone crawler?", "Web Phone Extractor", MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                // The user chose No. The flag is cleared before resuming, so the worker does not
                // suspend itself again at its next address.
                if (isLocalFilesMode)
                {
                    isStopConfirming = false;
                    if (_extractor.ThreadState == System.Threading.ThreadState.Suspended)
                    {
                        _extractor.Resume();
                    }
                }
                return;
            }

            // A paused run is resumed first: a suspended thread cannot end its crawl or be aborted.
            if (isPaused)
                btnPauseResume_Click(sender, e);

            // Clearing isStopConfirming before Resume lets the worker move past its per-address
            // check instead of suspending itself again.
            if (isLocalFilesMode)
            {
                isStopConfirming = false;
                grdEmail.Invoke(new MethodInvoker(() => { grdEmail.ScrollBars = ScrollBars.Both; }));
                
                if (_extractor.ThreadState == System.Threading.ThreadState.Suspended)
                {
                    _extractor.Resume();
                }
            }

            if (!isLocalFilesMode)
            {               
                // The wait label is centred in its parent: with a parent 800 pixels wide and a
                // label 400 wide, Left becomes (800 - 400) / 2 = 200.
                lblPleaseWait.Invoke(new MethodInvoker(() => {
                    lblPleaseWait.Left = (lblPleaseWait.Parent.Width - lblPleaseWait.Width) / 2;
                    lblPleaseWait.Top = (lblPleaseWait.Parent.Height - lblPleaseWait.Height) / 2;
                    lblPleaseWait.Text = "The crawler is stopping connections. This process will take some time to complete. Please Wait...";
                    lblPleaseWait.Visible = true;
                }));
                // The crawler is told to stop and its completion is awaited on a separate thread.
                // This keeps the UI thread free to run the Invoke calls that CheckingCrawlerStatus
                // and MyBeforeClosingApp make.
                objCrawler.StopCrawler();
                var statusThread = new Thread(CheckingCrawlerStatus);
                statusThread.Start();
            }
            else
            {
                // With no crawler to wait for, the panel is hidden first and the teardown runs on
                // the calling thread; MyBeforeClosingApp then finds pnlScraping hidden and does
                // not toggle it again.
                ToggleFiltersPanel();
                MyBeforeClosingApp();
            }
        }

        /// <summary>
        /// Runs on the thread started by StopCrawler, so every control change goes through Invoke.
        /// </summary>
        void CheckingCrawlerStatus()
        {
            int i = 0;
            // Polls IsSearchCompleted every 100 ms. After 240000 ms (4 minutes) it gives up, but
            // MyBeforeClosingApp still runs after the loop.
            while (!IsSearchCompleted)
            {                
                Thread.Sleep(100);
                i = i + 100;
                // Each pass adds 100 to i, so the timeout fires on the pass where i reaches
                // 240100, after about 2401 sleeps. Hiding the panel here means MyBeforeClosingApp
                // finds pnlScraping hidden and does not toggle it a second time.
                if (i > 240000)
                {
                    lblPleaseWait.Invoke(new MethodInvoker(() => { lblPleaseWait.Visible = false; }));
                    ToggleFiltersPanel();
                    break;
                }
            }

            lblPleaseWait.Invoke(new MethodInvoker(() => { lblPleaseWait.Visible = false; }));
            currentForm.MyBeforeClosingApp();
        }

        /// <summary>
        /// Ends a run. The backup comes first, while the unprocessed links and grid rows are still
        /// in place. Then the worker is stopped, the panel and stopwatch are reset,
        /// isScrapingRunning is cleared, every control in tabControlWebScraper and pnlCrawlOptions
        /// is enabled again, and the link and grid writers are closed. It can run on the UI thread
        /// or on the status thread, which is why controls are reached through Invoke.
        /// </summary>
        void MyBeforeClosingApp()
        {
            // The backup runs at most once. isBackedUpOnStop is set right after, so repeated calls skip it.
            if (!isBackedUpOnStop)
            {
                SaveUnprocessedLinks();
                AutoSaveGrid();
            }

            isBackedUpOnStop = true;
            // A thread suspended by a lost connection cannot be aborted.
            if ((_extractor.ThreadState & (System.Threading.ThreadState.Suspended | System.Threading.ThreadState.SuspendRequested)) != 0)
                _extractor.Resume();
            // If the worker is inside EmailExtraction, the abort ends its loop before the
            // AutoSaveGrid that follows it, so the save above is what keeps the rows collected so
            // far.
            _extractor.Abort();
            // Hidden through the toggle, so that pnlGrid and pnlStatus get their heights back.
            if (pnlScraping.Visible) ToggleFiltersPanel();
            stopWatch.Stop();
            isScrapingRunning = false;

            // Controls are walked by index and each is enabled inside its own Invoke, because this
            // method may run off the UI thread.
            for (int i = tabControlWebScraper.Controls.Count - 1; i >= 0; i--)
            {
                Control ctl = tabControlWebScraper.Controls[i];
                ctl.Invoke(new MethodInvoker(() => {                    
                    ctl.Enabled = true;
                }));
            }

            for (int i = pnlCrawlOptions.Controls.Count - 1; i >= 0; i--)
            {
                Control ctl = pnlCrawlOptions.Controls[i];
                ctl.Invoke(new MethodInvoker(() => {
                    ctl.Enabled = true;
                }));
            }

            EnableControls(true);

            try
            {
                // gridDataWriter is closed only when processedLinksWriter was open. Close errors are ignored.
                if (processedLinksWriter != null)
                {
                    processedLinksWriter.Close();
                    processedLinksWriter = null;

                    if (gridDataWriter != null)
                    {
                        gridDataWriter.Close();
                        gridDataWriter = null;
                    }
                }
            }
            catch (Exception) {  }
        }

        /// <summary>
        /// Maximizes the form and flips pnlScraping through ToggleFiltersPanel, keeping the pnlGrid
        /// and pnlStatus heights in step with it. Stored data is reloaded only when an equals CDAA0
        /// and both the AutoSave and bLoadLastSearchAndData settings are on. LoadAutoSaveData then
        /// runs on its own thread while LoadKeywordsAndWebSites runs on the UI thread.
        /// </summary>
        private void WebEmailExtracter_Load(object sender, EventArgs e)
        {
            WindowState = FormWindowState.Maximized;
            ToggleFiltersPanel();
            if (an != CDAA0)
            {
                return;
            }

            if (objSettings.AutoSave && objSettings.bLoadLastSearchAndData)
            {
                new Thread(new ThreadStart(LoadAutoSaveData)).Start();
                LoadKeywordsAndWebSites();
            }
        }

        /// <summary>
        /// Column widths are computed from control widths, so layout runs once the maximized form
        /// has been shown.
        /// </summary>
        private void WebEmailExtracter_Shown(object sender, EventArgs e)
        {
            MyPerform_layout();
        }

        private void WebEmailExtracter_Paint(object sender, PaintEventArgs e)
        {

            base.OnPaintBackground(e);
        }

        private void listView_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Delete)
            {
                // SelectedItems is walked from the end, because each removal also drops the item
                // from SelectedItems and would shift the indexes still to visit.
                for (int i = ((ListView)sender).SelectedItems.Count - 1; i >= 0; i--)
                {
                    ListViewItem item = ((ListView)sender).SelectedItems[i];
                    ((ListView)sender).Items.Remove(item);
                }
            }
        }

        private void btnClearKeywords_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Are you sure to clear the keywords list?", "Web Email Extactor ", MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;
            // Removal runs from the last index down so each index stays valid as the list shrinks;
            // answering No leaves the list untouched.
            for (int i = keywordList.Items.Count - 1; i >= 0; i--)
            {
                ListViewItem item = keywordList.Items[i];
                keywordList.Items.Remove(item);
            }
        }

        /// <summary>
        /// Sizes columns from the current control widths using integer division. For a grid 900
        /// pixels wide, the three email columns get 900 / 3 - 70 = 230, 280 and 303 pixels, and
        /// each single-column list gets its width minus 20. It runs when the form is shown and on
        /// every tab change.
        /// </summary>
        void MyPerform_layout()
        {
            grdEmail.Columns[0].Width = grdEmail.Width / 3 - 70;
            grdEmail.Columns[1].Width = grdEmail.Width / 3 - 20;
            grdEmail.Columns[2].Width = grdEmail.Width / 3 + 3;
            
            searchEngineList.Columns[0].Width = searchEngineList.Width / 2 - 8;
            searchEngineList.Columns[1].Width = searchEngineList.Width / 2 - 15;
            keywordList.Columns[0].Width = keywordList.Width - 20;
            websiteList.Columns[0].Width = websiteList.Width - 20;
            fileList.Columns[0].Width = fileList.Width - 20;
            // lblFilesHelp is shown only when pnlFilesHelp is at least 850 pixels wide.
            this.lblFilesHelp.Visible = pnlFilesHelp.Width >= 850;

          }


        /// <summary>
        /// Relayouts, then positions chkUsePreviousQueue for the chosen tab. With
        /// usePreviousQueueTop at 100 and the box at 100, tab 0 moves it to 90, and a second visit
        /// leaves it there because 80 is below 90; tab 1 or 3 moves it back to 100 and no further.
        /// The crawl-mode radio buttons are shown only on tabs 1 and 3, and any tab other than 0, 1
        /// and 3 hides the check box.
        /// </summary>
        private void tabSearch_SelectedIndexChanged(object sender, EventArgs e)
        {
            MyPerform_layout();

            switch(tabControlWebScraper.SelectedIndex)
            {
                case 0:
                    Point pos0 = chkUsePreviousQueue.Location;
                    // Tab 0 moves chkUsePreviousQueue up 10 and tabs 1 and 3 move it down 10, but only while the
                    // new Y stays between usePreviousQueueTop - 10 and usePreviousQueueTop.
                    if (pos0.Y - 10 >= usePreviousQueueTop - 10)
                        pos0.Y = pos0.Y - 10;

                    chkUsePreviousQueue.Location = pos0;

                    chkUsePreviousQueue.Visible = true;
                    ShowCrawlModeOptions(false);
                    break;                  
                case 1:
                case 3:
                    Point pos = chkUsePreviousQueue.Location;
                    if (pos.Y + 10 <= usePreviousQueueTop)
                        pos.Y = pos.Y + 10;

                    chkUsePreviousQueue.Location = pos;

                    chkUsePreviousQueue.Visible = true;
                    ShowCrawlModeOptions(true);
                    break;
                default:
                    chkUsePreviousQueue.Visible = false;
                    ShowCrawlModeOptions(false);
                    break;
            }

        }

        /// <summary>
        /// Shows or hides all three crawl-mode radio buttons together; pass false to hide them.
        /// </summary>
        private void ShowCrawlModeOptions(bool condition = true)
        {
            radioSameDomain.Visible = condition;
            radioAllDomains.Visible = condition;
            radioListedPagesOnly.Visible = condition;
        }

        /// <summary>
        /// Refreshes the elapsed time and, outside local files mode, watches the connection. It
        /// does nothing unless isScraping(false) is true.
        /// </summary>
        private void CheckInternetStatus()
        {
            if (!isScraping(false))
            {
                return;
            }         

            TimeSpan ts = stopWatch.Elapsed;

            // TimeSpan.Hours runs from 0 to 23, so 1 hour 5 minutes 9 seconds shows as 01:05:09
            // and a run of 25 hours shows 01 again.
            string elapsedTime = String.Format("Time Elapse: {0:00}:{1:00}:{2:00}",
            ts.Hours, ts.Minutes, ts.Seconds);

            // The label is written only through Invoke, that is, when this runs on a thread other
            // than the label's.
            if (lblTimeElapsed.InvokeRequired)
            {               
                lblTimeElapsed.Invoke(new MethodInvoker(() => {
                    lblTimeElapsed.Text = elapsedTime;
                }));
            }

            if (isLocalFilesMode)
            {
                return;
            }

            // Losing the connection suspends the worker and shows lblNoInternet. It is resumed only when the
            // user has not paused (isPaused) and the thread is actually suspended.
            if (ey.IsInternetAvailable() == 0)
            {
                _extractor.Suspend();
                lblNoInternet.Invoke(new MethodInvoker(() => {
                    lblNoInternet.Visible = true;
                }));

                txtCurrentURL.Invoke(new MethodInvoker(() => {
                    txtCurrentURL.Visible = false;
                }));
            }
            else if (!isPaused)
            {
                if (_extractor.ThreadState == System.Threading.ThreadState.Suspended)
                {
                  _extractor.Resume();
                    lblNoInternet.Invoke(new MethodInvoker(() => {
                        lblNoInternet.Visible = false;
                    }));

                    txtCurrentURL.Invoke(new MethodInvoker(() => {
                        txtCurrentURL.Visible = true;
                    }));
                }
                
            }

           
        }

        /// <summary>
        /// Each chosen path is added unless fileList.FindItemWithText finds an item whose text
        /// begins with it; in that case a message names the path instead. Errors are reported per
        /// file, so one failure does not stop the remaining files.
        /// </summary>
        private void btnBrowseFiles_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog
            {
                Filter = "Files (*.html;*.htm;*.txt;*.csv)|*.HTML;*.HTM;*.TXT;*.CSV",
                FilterIndex = 2,
                RestoreDirectory = true,
                Multiselect = true,

                Title = "Raw Files having email addresses"
            };

            if (ofd.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            foreach (String file in ofd.FileNames)
            {
                try
                {
                    var isExist = fileList.FindItemWithText(file);

                    if (isExist == null || !fileList.Items.Contains(isExist))
                    {
                        fileList.Items.Add(new ListViewItem(file));
                    }
                    else
                        MessageBox.Show("Item already exists in list:" + file);
                }
                catch (System.Security.SecurityException ex)
                {
                    MessageBox.Show("Security error. Please contact your administrator for details.\\n\\n" +
                        "Error message: " + ex.Message + "\\n\\n" +
                        "Details (send to Support):\\n\\n" + ex.StackTrace);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Cannot display the image: " + file.Substring(file.LastIndexOf('\\'))
                            + ". You may not have permission to read the file, or " +
                            "it may be corrupt.\\n\\nReported error: " + ex.Message);
                }
            }
        }

        private void btnClearFiles_Click(object sender, EventArgs e)
        {
            // Uses the same confirmation and backwards removal as the keyword list.
            if (MessageBox.Show("Are you sure to clear the files list?", "Web Email Extactor ", MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;
            for (int i = fileList.Items.Count - 1; i >= 0; i--)
            {
                ListViewItem item = fileList.Items[i];
                fileList.Items.Remove(item);
            }
        }

        /// <summary>
        /// Each change is marshaled with Invoke, so callers on the worker or status thread can use
        /// it. Example: hiding the panel with pnlGrid 500 pixels high makes it 546, and showing the
        /// panel again returns it to 500.
        /// </summary>
        void ToggleFiltersPanel()
        {
            if (pnlScraping.Visible)
            {
                pnlScraping.Invoke(new MethodInvoker(() =>
                {
                    pnlScraping.Visible = false;
                }));
                // Each call flips pnlScraping and moves pnlGrid and pnlStatus by 46 pixels. Calls must stay paired,
                // or the heights drift.
                pnlGrid.Invoke(new MethodInvoker(() => { pnlGrid.Height = pnlGrid.Height + 46; }));
                pnlStatus.Invoke(new MethodInvoker(() => { pnlStatus.Height = pnlStatus.Height + 46; }));
            }
            else
            {
                pnlScraping.Invoke(new MethodInvoker(() =>
                {
                    pnlScraping.Visible = true;
                }));
                pnlGrid.Invoke(new MethodInvoker(() => { pnlGrid.Height = pnlGrid.Height - 46; }));
                pnlStatus.Invoke(new MethodInvoker(() => { pnlStatus.Height = pnlStatus.Height - 46; }));
            }
        }

        private void btnPauseResume_Click(object sender, EventArgs e)
        {
            // The switch keys on the exact button text, leading spaces included, as its two cases
            // set it; any other text does nothing. isPaused is read by CheckInternetStatus, so a
            // restored connection does not resume a run the user paused, and by StopCrawler, which
            // resumes a paused run before stopping.
            switch (btnPause.Text)
            {
                case "      Resume":                    
                    _extractor.Resume();
                    btnPause.Text = "    Pause";                    
                    isPaused = false;
                    btnPause.Image = BribeNor.Properties.Resources.pause;
                    break;
                case "    Pause":                    
                    _extractor.Suspend();                    
                    btnPause.Text = "      Resume";                    
                    isPaused = true;
                    btnPause.Image = BribeNor.Properties.Resources.resume;
                    break;
            }
        }

        #region CrawlerAttributes      
        private static IWebCrawler GetManuallyConfiguredWebCrawler()
        {
            // A PoliteWebCrawler built with its no-argument constructor, so its default
            // configuration applies.
            return new PoliteWebCrawler();
        }

        static Uri GetSiteToCrawl(string val)
        {
            try
            {
                if (val.Length >= 1)
                {
                    string siteToCrawl = val;
                    if (string.IsNullOrWhiteSpace(siteToCrawl))
                    {
                        throw new ApplicationException("Site url to crawl is as a required parameter");
                    }
                    return new Uri(siteToCrawl);
                }
                MessageBox.Show("Please enter URL", "Message");
                return null;
            }
            catch (Exception)
            {

            }
            return null;
        }

        /// <summary>
        /// Print Url to text box as its being crawled.
        /// </summary>       
        static void objCrawler_PageCrawlStarting(object sender, PageCrawlStartingArgs e)
        {
            // Static crawler handler; it reaches the form instance through currentForm.
            currentForm.UpdatePageprocessdurl(e.PageToCrawl.Uri.AbsoluteUri);
        }

        /// <summary>
        /// Show the current url and the number of queued urls.
        /// </summary>        
        void UpdatePageprocessdurl(string pageUrl)
        {
            // Ignored once isScraping(false) is false. Both labels are written only through
            // Invoke, when called off the UI thread, and lblURLs shows the count from
            // objCrawler.UrlInQueque().
            if (!isScraping(false))
            {
                return;
            }
            if (txtCurrentURL.InvokeRequired)
            {
                txtCurrentURL.Invoke(new MethodInvoker(() => { txtCurrentURL.Text = pageUrl; }));
            }
            if (lblURLs.InvokeRequired)
            {
                lblURLs.Invoke(new MethodInvoker(() => { lblURLs.Text = objCrawler.UrlInQueque().ToString() ?? ""; }));
            }
        }
        #endregion

        void BlockDomainsOverLimit()
        {
            // Runs only when bMaxEmailAddresses is on. Each host in domainEmailCount whose count
            // has reached iMaxEmailAddressPerDomain is passed to DonotCrawlDomain: with a limit of
            // 5, a host at 5 or more is blocked and one at 4 is not.
            if (!objSettings.bMaxEmailAddresses)
            {
                return;
            }

            int countOfEmails;
            foreach (KeyValuePair<string, int> domain in domainEmailCount)
            {
                domainEmailCount.TryGetValue(domain.Key, out countOfEmails);
                if (countOfEmails >= objSettings.iMaxEmailAddressPerDomain)
                {
                    objCrawler.DonotCrawlDomain(domain.Key);
                }
            }
        }

        /// <summary>
        /// Adds one address row under oGridLock, so concurrent callers insert and count one at a
        /// time. The host limit is checked first, then the address is deduplicated through
        /// processedPages, and only a new address adds a row and raises its host's count.
        /// </summary>
        private void AddItemToDataGrid(string key, string title, string pageUrl)
        {
            var reqDict = processedPages;
            int countOfUnqiqueEmailsPerWebsite;
            try
            {
                lock (oGridLock)
                {
                    if (!isLocalFilesMode && objSettings.bMaxEmailAddresses)
                    {                        
                        string domainName = new Uri(pageUrl.Contains("://") ? pageUrl : ("http://" + pageUrl)).Host;
                        domainEmailCount.TryGetValue(domainName, out countOfUnqiqueEmailsPerWebsite);

                        if(countOfUnqiqueEmailsPerWebsite >= objSettings.iMaxEmailAddressPerDomain)
                        {
                            objCrawler.DonotCrawlDomain(domainName);
                            return;
                        }
                    }
                  
                    // processedPages keeps each address once, across all domains. A repeated address adds no
                    // row and does not raise any domain count.
                    if (reqDict.TryAdd(key, null))
                    {
                        grdEmail.Invoke(new MethodInvoker(() => {
                            lastRowIndex = grdEmail.RowCount-1;
                            // Inserting at RowCount - 1 puts the new row just above the grid's
                            // last row, and the counts shown elsewhere subtract that row.
                            grdEmail.Rows.Insert(lastRowIndex);
                            grdEmail[0, lastRowIndex].Value = key;
                            grdEmail[1, lastRowIndex].Value = title.Replace(Environment.NewLine, "");
                            grdEmail[2, lastRowIndex].Value = pageUrl.Replace(Environment.NewLine, "");

                            // In crawl mode the grid follows new rows until it holds 1000, scrolls
                            // back to the top at exactly 1000, and is then left where the user
                            // puts it. Local files mode never scrolls it.
                            if (!isLocalFilesMode && grdEmail.RowCount < 1000)
                            {
                                grdEmail.FirstDisplayedScrollingRowIndex = (grdEmail.RowCount - 1);
                            }
                            else if (!isLocalFilesMode && grdEmail.RowCount == 1000)
                            {
                                grdEmail.FirstDisplayedScrollingRowIndex = 0;
                            }

                            // Backs up once the row count reaches autoSavedRows plus the auto-save interval.
                            if (!isLocalFilesMode && grdEmail.RowCount >= autoSavedRows + objSettings.iAutoSaveNumRecords)
                            {
                                AutoSaveGrid();
                            }

                            if (pageUrl != "")
                            {
                                // A host seen for the first time starts at 1 and is not checked
                                // against the limit here; with a limit of 1 it is blocked by the
                                // check at the top on its next address. Otherwise the count is
                                // raised with TryUpdate against the value just read: with a limit
                                // of 3, a host at 2 goes to 3 and is blocked.
                                if (domainEmailCount.TryAdd(new Uri(pageUrl.Contains("://") ? pageUrl : ("http://" + pageUrl)).Host, 1))
                                { }
                                else
                                {
                                    string domainName = new Uri(pageUrl.Contains("://") ? pageUrl : ("http://" + pageUrl)).Host;
                                    int value;
                                    domainEmailCount.TryGetValue(domainName, out value);
                                    domainEmailCount.TryUpdate(domainName, value+1, value);

                                    // This return leaves only the Invoke delegate; the row has
                                    // already been added.
                                    if (!objSettings.bMaxEmailAddresses)
                                        return;

                                    if(value+1 >= objSettings.iMaxEmailAddressPerDomain)
                                    {
                                       objCrawler.DonotCrawlDomain(domainName);                                   
                                    }
                                }
                            }
                        }));
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        #region DataMatching
        /// <summary>
        /// Turns one page into grid rows. It returns early when IsWorking(0) is true, when a stop
        /// is under way, or when the page fails the _pageMustHaveAnyOne filter. It then picks the
        /// URL to record, rewrites the text, matches addresses, filters each one, adds the rest,
        /// updates the counters and, outside local files mode, applies the row limit. Any
        /// exception, including one from a null rawContent, ends the call quietly.
        /// </summary>
        void EmailAddressRecoginzer(string rawContent, string pageUrl)        
        {
            string web_Url = pageUrl;
            try
            {
                if (IsWorking(0))
                {
                    return;
                }

                if (isStopCrawlingCalled)
                {
                    return;
                }

                if(_pageMustHaveAnyOne != null && _pageMustHaveAnyOne.Count > 0)
                {
                    // A page is skipped entirely unless it contains at least one entry of _pageMustHaveAnyOne.
                    if(!_pageMustHaveAnyOne.Any(x=> rawContent.Contains(x)))
                        return;
                }

                #region Add google url`s content

                if (pageUrl.Contains("google.com"))
                {
                    Regex regex = new Regex(@"(?<==).*?(?=&)", RegexOptions.IgnoreCase);
                    MatchCollection lstFileNames = regex.Matches(pageUrl);

                    for (int j = 0; j < lstFileNames.Count; j++)
                    {
                        try
                        {
                            if (lstFileNames[j].Groups[0].Value == String.Empty ||
                                (!lstFileNames[j].Groups[0].Value.Contains("http") && !lstFileNames[j].Groups[0].Value.Contains(".")))
                            {
                                continue;
                            }


                            Uri hUri = new Uri(lstFileNames[j].Groups[0].Value);
                            if (!hUri.IsAbsoluteUri)
                            {
                                continue;
                            }

                            web_Url = lstFileNames[j].Groups[0].Value.ToLower();
                            break;
                        }
                        catch (Exception) { }
                    }
                }
                #endregion

                #region removed string replacement
                if (rawContent != null)
                {
                    // Each non-blank word in _dotString is replaced by "." and each in _atString by "@". This
                    // lets addresses written with those words match the address pattern below.
                    if (_dotString != null && _dotString.Any())
                    {
                        foreach (var word in _dotString.Where(x => !string.IsNullOrEmpty(x.Trim().ToString())))
                        {
                            rawContent = rawContent.Replace(word, ".");

                        }
                    }
                    if (_atString != null && _atString.Any())
                    {
                        foreach (var word in _atString.Where(x => !string.IsNullOrEmpty(x.Trim().ToString())))
                        {
                            rawContent = rawContent.Replace(word, "@");

                        }
                    }
                }
               
                #endregion

                #region Methods to get emails one by one and add in grid
                MatchCollection matchcontacts = Regex.Matches(rawContent,
                    @"([a-zA-Z0-9_\-\.]+)@([a-zA-Z0-9_\-\.]+)\.([a-zA-Z]{2,5})");
                // Takes the first title element's text, matched case-insensitively; a page without
                // one gives an empty string, which is stored as the title.
                string title = Regex.Match(rawContent, "\\<title\\b[^>]*\\>\\s*(?<Title>[\\s\\S]*?)\\</title\\>", RegexOptions.IgnoreCase).Groups["Title"].Value;

                for (int i = 0; i < matchcontacts.Count; i++)
                {
                    if(isLocalFilesMode)
                    {                        
                            // While StopCrawler's confirmation dialog is open, isStopConfirming is set and this
                            // thread suspends itself. StopCrawler resumes it.
                            if (isStopConfirming)
                                Thread.CurrentThread.Suspend();

                        // In local files mode the stop is checked for each address, so a stop can
                        // end a large file midway.
                        if (!isScraping(false))
                            return;
                    }

                    // Only matches that reg.IsValidEmail accepts are considered further.
                    if (reg.IsValidEmail(matchcontacts[i].Groups[0].Value))
                    {
                        if (_emailMustHaveAnyOne != null && _emailMustHaveAnyOne.Count > 0)
                        {
                            // An address is kept only when the page contains at least one entry of
                            // _emailMustHaveAnyOne.
                            if(!_emailMustHaveAnyOne.Any(x=> rawContent.Contains(x)))
                            {
                                continue;
                            }
                        }

                        // Omit keywords are tested against the lowercased address, so an entry
                        // containing capital letters never matches.
                        if (_omitEmailKeywords != null && _omitEmailKeywords.Count > 0)
                        {
                            if (_omitEmailKeywords.Any(x => matchcontacts[i].Groups[0].Value.ToLower().Contains(x)))
                            {
                                continue;
                            }
                        }
                        // The lowercased address is the key that processedPages deduplicates on,
                        // so addresses differing only in case give one row.
                        AddItemToDataGrid(matchcontacts[i].Groups[0].Value.ToLower() , title, web_Url);                      
                    }
                }
                #endregion

                // processedPageCount counts processed pages. The labels show pages, addresses (rows minus one) and
                // domains.
                processedPageCount++;

                if (lblPagesProcessedCount.InvokeRequired)
                {
                    grdEmail.Invoke(new MethodInvoker(() => { lblPagesProcessedCount.Text = processedPageCount.ToString(); }));
                }
                if (lblPagesProcessedCount.InvokeRequired)
                {
                    grdEmail.Invoke(new MethodInvoker(() => { lblEmailsFoundCount.Text = (grdEmail.RowCount - 1).ToString(); }));
                }
                if (lblPagesProcessedCount.InvokeRequired)
                {
                    grdEmail.Invoke(new MethodInvoker(() => { lblDomainsCount.Text = domainEmailCount.Count.ToString(); }));
                }

                // The row limit applies only in crawl mode and only while an differs from CDAA0.
                // It triggers once grdEmail.RowCount exceeds freeVersionLimitedPages: with that
                // set to 100, a grid of 100 rows carries on and one of 101 stops the run.
                if (isLocalFilesMode)
                {
                    return;
                }

                if (an == CDAA0)
                {
                    return;
                }


                if (grdEmail.RowCount <= freeVersionLimitedPages)
                {
                    return;
                }

                else
                {
                    #region code                    
                    // The first thread through, while _isTabExtracting is still true, sets isStopCrawlingCalled so later pages
                    // return early. It then backs up records and shows freeVersionCaption. Other threads wait on
                    // oFileLock and then return, because _isTabExtracting is false by then.
                    lock (oFileLock)
                    {
                        if (_isTabExtracting == false)
                        {
                            return;
                        }

                        // isStopCrawlingCalled is set before the message box, so pages processed
                        // while it is open return at the top. SaveSearchSettings runs before the
                        // user is asked anything.
                        isStopCrawlingCalled = true;
                        SaveSearchSettings();
                        _isTabExtracting = false;

                        MessageBox.Show(freeVersionCaption);

                        // If ey.Activate() returns 1, the same steps as go_btnTest_Click follow.
                        // The grid change goes through Invoke because this may run off the UI
                        // thread.
                        if (ey.Activate() != 1)
                            return;

                        an = CDAA0;
                        btnRegister.Visible = false;
                        registerSeparator.Visible = false;

                        if (!cc.IsBusy)
                            cc.RunWorkerAsync();
                        grdEmail.Invoke(new MethodInvoker(() => { grdEmail.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableWithoutHeaderText; }));
                        
                    }
                    #endregion
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region after processing all pagesToCrawl
        /// <summary>
        /// Worker loop that drains the page queue. pageTaken starts true so the body runs at least
        /// once, and the loop continues while scraping goes on, while the last attempt took a page,
        /// or while pages remain queued. If scraping ends with 3 pages queued, all 3 are processed
        /// and the loop ends on the next empty take. It sleeps 10 ms after each page and 1 s when
        /// the queue was empty.
        /// </summary>
        void EmailExtraction()
        {
            string pageContent = "";
            string pageUrl = "";
            bool pageTaken = true;
            try
            {
                while (isScraping(false) || pageTaken || queuedPageContents.Count > 0)
                {               
                    // Called with add false, so it takes the oldest page into pageContent and
                    // pageUrl; the two empty strings are not read.
                    pageTaken = PageToProcess("", "", ref pageContent, ref pageUrl, false);                
                    if (pageTaken)
                    {
                        // The page's raw content, as queued in queuedPageContents. HTML entities are
                        // decoded before matching.
                        pageContent = HttpUtility.HtmlDecode(pageContent);
                        EmailAddressRecoginzer(pageContent, pageUrl);
                        // The URL is passed to SaveProcessedLink only after its addresses have
                        // been added.
                        SaveProcessedLink(pageUrl);
                        Thread.Sleep(10);
                    }
                    else
                    {
                        Thread.Sleep(1000);
                    }

                }
                // The save at the crawl's end (StopScraping) comes before these last pages are
                // read, so their rows are saved here.
                AutoSaveGrid();
            }
            catch (Exception) { }
        }
        #endregion

        #region CollectDefferenceMethods

        /// <summary>
        /// queuedPageContents and queuedPageUrls are parallel lists and must stay the same
        /// length. Adding appends to both, and taking removes index 0 from both, so pages come out
        /// first in, first out. Returns true only when a page was taken.
        /// </summary>
        private bool PageToProcess(string rawContent, string pageUrl, ref string takenContent, ref string takenUrl, bool add=true)
        {
            bool pageTaken = false;
            // Both lists, the waiting-count label and the crawler pause state change under
            // pageQueueLock, so adds from objCrawler_PageCrawlCompleted and takes from the worker
            // never interleave.
            lock (pageQueueLock)
                {
                try
                {
                    if (add)
                    {
                        queuedPageContents.Add(rawContent);
                        queuedPageUrls.Add(pageUrl);
                    }
                    else
                    {
                        if (queuedPageContents.Any())
                        {
                            takenContent = queuedPageContents[0];
                            queuedPageContents.RemoveAt(0);
                            takenUrl = queuedPageUrls[0];
                            queuedPageUrls.RemoveAt(0);
                            pageTaken = true;
                        }
                        else
                        {
                            // On an empty queue the out values are set to null and pageTaken stays
                            // false.
                            takenContent = null; takenUrl = null;
                        }
                    }
                    lblPagesWaitingCount.Invoke(new MethodInvoker(() => { lblPagesWaitingCount.Text = queuedPageContents.Count.ToString(); }));
                    // Backpressure on the crawler. Above 50 queued pages it is paused, and below
                    // 50 it is resumed. isCrawlerResumed records the current state, so each call happens once
                    // per crossing, and exactly 50 changes nothing.
                    if (queuedPageContents.Count > 50 && isCrawlerResumed)
                    {
                        isCrawlerResumed = false;
                        objCrawler.PauseCrawler(true);
                    }
                    else if (queuedPageContents.Count < 50 && !isCrawlerResumed)
                    {
                        isCrawlerResumed = true;
                        objCrawler.PauseCrawler(false);
                    }
                    }
                   catch (Exception) { }
                
                }
            return pageTaken;
        }
        #endregion

        static void objCrawler_PageCrawlCompleted(object sender, PageCrawlCompletedArgs e)
        {
            // Static completion handler: it appends the page to the queue through currentForm and
            // records its absolute URI in _fetchedLinks.
            string unused = "";
            // unused is only a placeholder for the ref parameters, which are not written when adding.
            currentForm.PageToProcess(e.CrawledPage.RawContent,
                e.CrawledPage.Uri.ToString(), ref unused, ref unused, true);
            // _fetchedLinks records crawled URLs, so MyBackupLinksOnStop does not re-queue them.
            _fetchedLinks.TryAdd(e.CrawledPage.Uri.AbsoluteUri, null);
        }

        static void objCrawler_PageLinksCrawlDisallowed(object sender, PageLinksCrawlDisallowedArgs e)
        {

        }

        static void objCrawler_PageCrawlDisallowed(object sender, PageCrawlDisallowedArgs e)
        {

        }

        #region HistoryEvents
        static void objCrawler_CrawlHistory(object sender, PagesCrawlHistoryArgs e)
        {
            // Stores the crawler's latest e._pagesToCrawl in _previousPages, which
            // objCrawler_MyBackupLinksOnStop adds to when the crawler stops.
            _previousPages = e._pagesToCrawl;
        }

        /// <summary>
        /// Keep pages that were not crawled yet when the crawler stops.
        /// </summary>
        static void objCrawler_MyBackupLinksOnStop(object sender, MyBackupLinksOnStopArg e)
        {
            // A page already fetched is skipped, and one already present in _previousPages is not
            // added twice. Any exception, such as _previousPages still being null because no
            // history event has set it, is swallowed.
            try
            {
                if (_fetchedLinks.ContainsKey(e.page.Uri.AbsoluteUri))
                {
                    return;
                }

                if (!_previousPages.Contains(e.page))
                {                                        
                    _previousPages.Enqueue(e.page);
                }
            }
            catch (Exception) { }            
        }
        #endregion
    }
}
