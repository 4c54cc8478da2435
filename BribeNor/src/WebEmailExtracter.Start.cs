/*
 * Starts an email-extraction run when the extract button is clicked. It validates the selected
 * tab's input and builds the start URLs, either by filling each checked search engine's URL
 * template with every keyword or by taking the website list. It rebuilds the filter lists, shared
 * through fields, from freshly loaded settings. The local-drive tab runs files_extract on its own
 * thread. Other tabs reset the crawl collections, get a crawler, may reuse the previous queue, and
 * start DoWork plus extra EmailExtraction threads; either way a StopCrawlingIfQuequeIsEmpty
 * watcher thread starts and the input controls are disabled.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using LinkProcessorAdvLib;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using System.Web;
using System.Management;
namespace BribeNor
{
    public partial class WebEmailExtracter : Form
    {
        private void extractLinkEmails_Click(object sender, EventArgs e)
        {
            // When IsWorking(0) returns true, a message is shown and the method returns before any
            // state is touched.
            if (IsWorking(0))
            {
                MessageBox.Show(this.Parent, @"Your registration has been canceled due to refunding amount or any reason. Your software copy will not work properly." + Environment.NewLine + "Please contact support@vendor.example with your purchase information.", "Registeraton Cancelled");
                return;
            }
            // These flags are set before the connectivity and input checks below, so they stay set
            // even when one of those checks returns early.
            isScrapingRunning = true;
            _isDataAvailableInDatabase = false;
            isStopCrawlingCalled = false;
            // Tab 2 reads local files, so the connectivity check is skipped for it.
            if (ey.IsInternetAvailable() == 0 && tabControlWebScraper.SelectedIndex != 2)
            {
                MessageBox.Show(@"Internet connection is not available. Please check your internet connection.", "Internet Failure", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Settings are reloaded on every click, so the filter text read further down reflects
            // the latest state of the options dialog.
            objSettings.LoadSettings();
            var uriList = new List<string>();
            bool isSearchEngineEmailCrawling = false;
            // In search-engine mode this becomes all keywords concatenated with no separator, and
            // it is compared with _previousSearchItem when deciding whether to offer the old
            // queue.
            string searchKeywords="" ;
            _isDatabaseCleaned = false;
            switch (tabControlWebScraper.SelectedIndex)
            {
                case 0://search in search-engines
                    if (keywordList.Items.Count < 1)
                    {
                        MessageBox.Show(@"Please add Keywords to search email address.");
                        return;
                    }
                    if (searchEngineList.CheckedItems.Count == 0)
                    {
                        MessageBox.Show(@"Please select one or more search engines from search engine list.");
                        return;
                    }
                    // Each checked engine adds one URL per keyword. Column 0 is matched by
                    // case-insensitive substring against the names in the order below, so the
                    // first match wins; column 2 holds the URL template. For example, a template
                    // "…q=%search%&first=%page%" and the keyword "web design" give
                    // "…q=web+design&first=0". An engine whose name matches none of the names adds
                    // nothing.
                    var checkedSearchEngines = searchEngineList.CheckedItems;
                    foreach (ListViewItem listItem in checkedSearchEngines)
                    {
                        // %page% is always replaced with 0, so only first-page result URLs are
                        // built; NUL characters are then stripped from the finished URL.
                        if (listItem.SubItems[0].Text.IndexOf("Bing", StringComparison.OrdinalIgnoreCase) >= 0)
                            uriList.AddRange(keywordList.Items.Cast<ListViewItem>().Select(item => listItem.SubItems[2].Text.Replace("%search%", HttpUtility.UrlEncode(item.SubItems[0].Text)).Replace("%page%", (0).ToString(CultureInfo.InvariantCulture)).Replace("\0", string.Empty)));
                        else if (listItem.SubItems[0].Text.IndexOf("Google", StringComparison.OrdinalIgnoreCase) >= 0)
                            uriList.AddRange(keywordList.Items.Cast<ListViewItem>().Select(item => listItem.SubItems[2].Text.Replace("%search%", HttpUtility.UrlEncode(item.SubItems[0].Text)).Replace("%page%", (0).ToString(CultureInfo.InvariantCulture)).Replace("%linksnum%", (10).ToString(CultureInfo.InvariantCulture)).Replace("\0", string.Empty)));
                        else if (listItem.SubItems[0].Text.IndexOf("Yahoo", StringComparison.OrdinalIgnoreCase) >= 0)
                            uriList.AddRange(keywordList.Items.Cast<ListViewItem>().Select(item => listItem.SubItems[2].Text.Replace("%search%",
                                     HttpUtility.UrlEncode(item.SubItems[0].Text)).Replace("%page%", (0).ToString(CultureInfo.InvariantCulture)).Replace("%linksnum%", (10).ToString(CultureInfo.InvariantCulture)).Replace("\0", string.Empty)));
                        else if (listItem.SubItems[0].Text.IndexOf("ASk", StringComparison.OrdinalIgnoreCase) >= 0)
                            uriList.AddRange(keywordList.Items.Cast<ListViewItem>().Select(item => listItem.SubItems[2].Text.Replace("%search%", HttpUtility.UrlEncode(item.SubItems[0].Text)).Replace("%page%", (0).ToString(CultureInfo.InvariantCulture)).Replace("\0", string.Empty)));
                        else if (listItem.SubItems[0].Text.IndexOf("Baidu", StringComparison.OrdinalIgnoreCase) >= 0)
                            uriList.AddRange(keywordList.Items.Cast<ListViewItem>().Select(item => listItem.SubItems[2].Text.Replace("%search%", HttpUtility.UrlEncode(item.SubItems[0].Text.Trim())).Replace("%page%",(0).ToString(CultureInfo.InvariantCulture)).Replace("\0", string.Empty)));
                        else if (listItem.SubItems[0].Text.IndexOf("Mail", StringComparison.OrdinalIgnoreCase) >= 0)
                            uriList.AddRange(keywordList.Items.Cast<ListViewItem>().Select(item => listItem.SubItems[2].Text.Replace("%search%", HttpUtility.UrlEncode(item.SubItems[0].Text)).Replace("%page%", (0).ToString(CultureInfo.InvariantCulture)).Replace("\0", string.Empty)));
                        else if (listItem.SubItems[0].Text.IndexOf("Yandex", StringComparison.OrdinalIgnoreCase) >= 0)
                            uriList.AddRange(
                                keywordList.Items.Cast<ListViewItem>().Select(item =>
                                     listItem.SubItems[2].Text.Replace("%search%", Uri.EscapeDataString(item.SubItems[0].Text)).Replace("%page%", (0).ToString(CultureInfo.InvariantCulture)).Replace("\0", string.Empty))
                                    );
                        else if (listItem.SubItems[0].Text.IndexOf("Rambler", StringComparison.OrdinalIgnoreCase) >= 0)
                            uriList.AddRange(keywordList.Items.Cast<ListViewItem>().Select(item => listItem.SubItems[2].Text.Replace("%search%", HttpUtility.UrlEncode(item.SubItems[0].Text)).Replace("%page%", (0).ToString(CultureInfo.InvariantCulture)).Replace("\0", string.Empty)));
                    }
                    for (int i = 0; i < keywordList.Items.Count; i++)
                    {
                        searchKeywords += keywordList.Items[i].SubItems[0].Text;
                    }
                    isSearchEngineEmailCrawling = true;
                    break;
                case 1://search in url list
                    // Entries are only trimmed, not validated, so a blank row still counts toward
                    // uriList.Count in the check below.
                    uriList.AddRange(websiteList.Items.Cast<ListViewItem>().Select(item => item.SubItems[0].Text.Trim()));
                    break;
                case 2://search in local drive
                    break;
            }

            // A network run needs at least one URL. This also catches the case where keywords
            // exist but no checked engine matched a known name.
            if (tabControlWebScraper.SelectedIndex != 2 && uriList.Count == 0)
            {
                MessageBox.Show(@"URL List is empty.");
                return;
            }
            if (!pnlScraping.Visible) ToggleFiltersPanel();//in case user hide the checkboxes - show them

            // Omit keywords are split on any whitespace, then trimmed, kept only if longer than
            // one character, and lowercased. For example, "spam\nno-reply x" gives ["spam",
            // "no-reply"]. When the setting is null, the list from the previous run stays as it
            // was.
            if (objSettings.OmitEamilsContainging != null)
            {
                string modifiedText = Regex.Replace(objSettings.OmitEamilsContainging, @"\t|\n|\r", " ");
                var omitEmailKeyword = modifiedText.Split(' ');
                _omitEmailKeywords = new List<string>();
                foreach (var emailKeyword in omitEmailKeyword.Select(item => item.Trim()).Where(item => item.Length > 1))
                {
                    _omitEmailKeywords.Add(emailKeyword.ToLower());
                }
            }
            if (objSettings.ChkClearLogs)
            {
                // Failure to empty the log is swallowed so that it never stops the run.
                try
                {
                    File.WriteAllText("log.txt", string.Empty);//erase log-file
                }
                catch (Exception)
                {
                }
            }
            // The old list is emptied first, so a null setting leaves an empty list rather than
            // the previous run's terms.
            if (_pageMustHaveAnyOne != null && _pageMustHaveAnyOne.Any())
                _pageMustHaveAnyOne.Clear();

            if (objSettings.TextBoxParsePageonlyHaving != null)
            {
                // Tabs and line breaks both become separators but spaces do not, so a term may
                // contain spaces. The result is set to null, not an empty list, when no term
                // longer than one character remains.
                string modifiedText = Regex.Replace(objSettings.TextBoxParsePageonlyHaving.ToLower(), @"\t|\n|\r", "\r");
                var pageMustHave = modifiedText.Split('\r');
                var tempList = pageMustHave.Select(item => item.Trim()).Where(item => item.Length > 1).ToList();
                _pageMustHaveAnyOne = tempList.Any() ? tempList : null;
            }

            // Same rule as the page filter: clear the old lists, then rebuild each from its
            // setting, or set it to null when nothing survives.
            if (_dotString != null && _dotString.Any())
                _dotString.Clear();

            if (_atString != null && _atString.Any())
                _atString.Clear();

            if (objSettings.TextDotSymbol != null)
            {
                string modifiedText = Regex.Replace(objSettings.TextDotSymbol.ToLower(), @"\t|\n|\r", "\r");
                var dotString = modifiedText.Split('\r');
                var tempList = dotString.Select(item => item.Trim()).Where(item => item.Length > 1).ToList();
                _dotString = tempList.Any() ? tempList : null;
            }
            if (objSettings.TextAtRateOfSymbol != null)
            {
                string modifiedText = Regex.Replace(objSettings.TextAtRateOfSymbol.ToLower(), @"\t|\n|\r", "\r");
                var atString = modifiedText.Split('\r');
                var tempList = atString.Select(item => item.Trim()).Where(item => item.Length > 1).ToList();
                _atString = tempList.Any() ? tempList : null;
            }

            if (objSettings.EmailMustHave != null)
            {
                // Unlike the other filters, spaces also separate terms here, and an empty result
                // stays an empty list instead of becoming null.
                string modifiedText = Regex.Replace(objSettings.EmailMustHave.ToLower(), @"\t|\n|\r| ", "\r");
                var emailMustHave = modifiedText.Split('\r');
                _emailMustHaveAnyOne = emailMustHave.Select(item => item.Trim()).Where(item => item.Length > 1).ToList();
            }
            // The keywords and websites of this search, for "Load Last Search".
            SaveSearchSettings();
            _isTabExtracting = true;
            processedPageCount = 0;
            // Local-drive mode skips crawler setup entirely; files_extract does the work on its
            // own thread.
            if (tabControlWebScraper.SelectedIndex == 2)
            {
                isLocalFilesMode = true;
                _isTabExtracting = true;
                _extractor = new Thread(files_extract);
                _extractor.Start();
            }
            else
            {
                // The queue, page-history and page collections are reset before a new crawler is
                // obtained for this run.
                CleanCrawledQueCollection();
                CleanCrawledPagesHistoryCollection();
                CleanCrawledPagesCollection();
                objCrawler = GetCrawler(isSearchEngineEmailCrawling);
                isLocalFilesMode = false;
                _isTabExtracting = true;
                // The tab is captured now so the worker thread gets the value at click time, even
                // if the selection changes later.
                var tab = tabControlWebScraper.SelectedIndex;
                // The current start URLs are removed from _fetchedLinks so they are fetched again
                // instead of being treated as done.
                if (chkUsePreviousQueue.Checked)
                {
                    object removedItem;
                    foreach (var item in uriList.Where(item => item != null))
                        _fetchedLinks.TryRemove(item, out removedItem);
                    // If the same tab was used in the previous run, whether to prompt depends on
                    // the tab. If the tab differs, the prompt appears whenever old pages exist.
                    // Answering No discards _previousPages.
                    if (_currentTabIndex == tab)
                        switch (tabControlWebScraper.SelectedIndex)
                        {
                            case 0:
                                // In search mode the prompt appears only when the keyword string
                                // changed. _previousSearchItem is updated only when old pages
                                // existed, so with no old pages it keeps its former value.
                                if (_previousSearchItem != searchKeywords)
                                {
                                    if (_previousPages != null && _previousPages.Count > 0)
                                    {
                                        if (MessageBox.Show(@"In the last search there were " + _previousPages.Count + @" pages in the queque to crawl. Would you like to keep this list of pages instead of recrawling links again?", "Extractor", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                                            _previousPages = null;
                                        _previousSearchItem = searchKeywords;
                                    }
                                }
                                break;
                            case 1:
                            case 3:
                                // crawlMode 1 or 2 offers to keep the old queue; crawlMode 3
                                // discards it without asking.
                                switch (crawlMode)
                                {
                                    case 1:
                                    case 2:
                                        if (_previousPages != null && _previousPages.Count > 0)
                                        {
                                            if (MessageBox.Show(@"In the last search there were " + _previousPages.Count + @" pages in the queque to crawl. Would you like to keep this list of pages instead of recrawling links again?", "Extractor", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                                                _previousPages = null;
                                        }
                                        break;
                                    case 3:
                                        _previousPages = null;
                                        break;
                                }
                                break;
                        }
                    else
                    {
                        if (_previousPages != null && _previousPages.Count > 0)
                            if (MessageBox.Show(@"In the last search there were " + _previousPages.Count + @" pages in the queque to crawl. Would you like to keep this list of pages instead of recrawling links again?", "Extractor", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                                _previousPages = null;
                    }
                    // Because && binds tighter than ||, either a non-empty old page list or a
                    // non-empty fetched-link set is enough to hand them to the crawler.
                    if (_previousPages != null && _previousPages.Count > 0 || _fetchedLinks != null && _fetchedLinks.Count > 0)
                    {
                        objCrawler.PreviousCrawledPagesHistory(_previousPages, _fetchedLinks);
                        foreach (var tempItem in _fetchedLinks)
                            RemoveExtractedLinksFromHistory(tempItem.Key); //let's remove extracted links from the queue to be extracted again
                    }
                }
                // The lambda captures uriList, objCrawler and tab for the worker thread.
                _extractor = new Thread(() =>
                {
                    DoWork(uriList, isSearchEngineEmailCrawling, objCrawler, tab);//start crawling in a different thread
                });
                // CheckCrawlingWorkIsDone is called before the worker thread is started.
                CheckCrawlingWorkIsDone();
                _extractor.Start();
                _currentTabIndex = tabControlWebScraper.SelectedIndex;
                // Extra EmailExtraction threads number threadsNum / 5 (integer division) when five
                // or more threads are selected, otherwise one. For example, 12 gives 2, 5 gives 1
                // and 3 gives 1. A null selection converts to 0 and also gives 1.
                int threadsNum = Convert.ToInt32(cmbThreadsNum.SelectedItem);
                if(!isSearchEngineEmailCrawling) threadsNum = Convert.ToInt32(cmbThreadsNum.SelectedItem);
                if (threadsNum >= 5)//below 5 selected threads start one additional thread, otherwise one additional thread per 5 selected threads
                {
                    for (int i = 0; i < (threadsNum / 5); i++)
                    {
                        Thread startMoreThreads = new Thread(EmailExtraction);
                        startMoreThreads.Start();
                    }
                }
                else
                {
                    Thread startMoreThreads = new Thread(EmailExtraction);
                    startMoreThreads.Start();
                }
            }
            // The watcher starts in both modes, after the worker threads.
            _checkStopCrawling = new Thread(StopCrawlingIfQuequeIsEmpty);
            _checkStopCrawling.Start();

            // Inputs are disabled only after all threads have started; each early return above
            // leaves them enabled.
            foreach (Control item in tabControlWebScraper.Controls)
                item.Enabled=false;
            foreach (Control item in pnlCrawlOptions.Controls)
                item.Enabled = false;
            EnableControls(false);
        }
        private void Options_Click(object sender, EventArgs e)
        {
            // The dialog is modal. Its settings take effect on the next extract click, when
            // LoadSettings reloads them.
            objSettings.ShowDialog();
        }
    }
}
