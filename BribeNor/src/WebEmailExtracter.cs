/*
 * Windows Forms window that gathers email addresses or links from search-engine keywords, listed
 * websites or local files, using an Abot crawler whose downloaded pages reach extraction threads
 * through a shared queue. The pages still waiting in _previousPages outlive a run, so a later
 * search can continue from them, and an extracted page is taken out of that queue by rebuilding
 * it. Access to the queue of downloaded pages is guarded by pageQueueLock, and clearing it sets
 * isCrawlerResumed. The pending links are written to a temp file only when the autosave settings
 * allow, and the completion flags are reset before each crawl thread starts.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Management;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using log4net;
using Abot.Crawler;
using Abot.Poco;
using System.Diagnostics;
using LinkProcessorAdvLib;

namespace BribeNor
{
    /// <summary>
    /// 网站邮箱提取工具
    /// </summary>
    public partial class WebEmailExtracter : Form
    {
        #region 正则表达式
        /// <summary>
        /// 匹配email正则表达式
        /// </summary>
        private const string EmailPattern = @"([a-zA-Z0-9_\-\.]+)@([a-zA-Z0-9_\-\.]+)\.([a-zA-Z]{2,5})";

        private const string ag = "";
        #endregion

        #region 实体

        /// <summary>
        /// Owned container released by Dispose; it may be null, which Dispose checks before
        /// disposing it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TabControl tabControlWebScraper;
        private System.Windows.Forms.TabPage tabSearchEngines;
        private System.Windows.Forms.DataGridView grdEmail;
        private System.Windows.Forms.RichTextBox txtKeyword;
        private System.Windows.Forms.Label lblKeywords;
        private System.Windows.Forms.Button btnAddKeyword;
        private System.Windows.Forms.CheckBox selectAllSE;
        private int an;
        private System.Windows.Forms.Panel pnlScraping;
        private System.Windows.Forms.PictureBox picScraping;
        private System.Windows.Forms.Label lblCrawling;
        private System.Windows.Forms.Button btnStop;
        private System.Windows.Forms.Button btnPause;
        private System.Windows.Forms.Panel pnlFilesHelp;
        private System.Windows.Forms.Label lblTimeElapsed;
        private System.Windows.Forms.TextBox txtCurrentURL;
        private System.Windows.Forms.TabPage tabWebsites;
        private System.Windows.Forms.Button btnAddWebsite;
        private System.Windows.Forms.TextBox txtURL;
        private System.Windows.Forms.Label lblWebsiteURLs;
        private System.Windows.Forms.RadioButton radioSameDomain;
        private System.Windows.Forms.RadioButton radioAllDomains;
        private System.Windows.Forms.RadioButton radioListedPagesOnly;
        private System.Windows.Forms.ListView keywordList;
        private System.Windows.Forms.ListView searchEngineList;
        private System.Windows.Forms.ListView websiteList;
        private System.Windows.Forms.Button btnClearWebsites;
        private System.Windows.Forms.Label lblNoInternet;
        private System.Windows.Forms.TabPage tabLocalFiles;
        private System.Windows.Forms.ListView fileList;
        private System.Windows.Forms.Button btnBrowseFiles;
        private System.Windows.Forms.Button btnClearFiles;

        private int CDAA0;

        private System.Windows.Forms.Label lblFilesHelp;
        private System.Windows.Forms.RadioButton radioExtractEmails;
        private System.Windows.Forms.RadioButton radioExtractLinks;
        private System.Windows.Forms.Button btnBrowseFolder;
        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem fileMenu;
        private System.Windows.Forms.ToolStripMenuItem loadLastSearchMenuItem;
        private System.Windows.Forms.ToolStripSeparator fileMenuSeparator;
        private System.Windows.Forms.ToolStripMenuItem clearCrawlHistoryMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolsMenu;
        private System.Windows.Forms.ToolStripMenuItem showProcessedLinksMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolsMenuSeparator;
        private System.Windows.Forms.ToolStripMenuItem allowUnsafeHeaderParsingMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpMenu;
        private System.Windows.Forms.ToolStripMenuItem otherProduct1MenuItem;
        private System.Windows.Forms.ToolStripSeparator otherProductsSeparator;
        private System.Windows.Forms.ToolStripMenuItem otherProduct2MenuItem;
        private System.ComponentModel.BackgroundWorker cc;
        private System.Windows.Forms.Panel pnlHowToUse;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripButton btnStart;
        private System.Windows.Forms.ToolStripSeparator startSeparator;
        private System.Windows.Forms.ToolStripButton btnOptions;
        private System.Windows.Forms.ToolStripSeparator optionsSeparator;
        private System.Windows.Forms.ToolStripButton btnExport;
        private System.Windows.Forms.ToolStripSeparator exportSeparator;
        private System.Windows.Forms.ToolStripButton btnFilter;
        private System.Windows.Forms.ToolStripSeparator filterSeparator;
        private System.Windows.Forms.ToolStripButton btnClearList;
        private System.Windows.Forms.ToolStripSeparator clearListSeparator;
        private System.Windows.Forms.ToolStripButton btnViewLog;
        private System.Windows.Forms.ToolStripSeparator viewLogSeparator;
        private System.Windows.Forms.ToolStripButton btnHelp;
        private System.Windows.Forms.ToolStripSeparator helpSeparator;
        private System.Windows.Forms.ToolStripButton btnAbout;
        private System.Windows.Forms.ToolStripSeparator registerSeparator;
        private System.Windows.Forms.ToolStripButton btnRegister;
        private System.Windows.Forms.Button btnClearKeywords;
        private System.Windows.Forms.Button btnUploadList;
        private System.Windows.Forms.Button btnSaveList;
        private System.Windows.Forms.Button btnRemoveWebsite;
        private System.Windows.Forms.Panel pnlCrawlOptions;
        private System.Windows.Forms.Panel pnlThreads;
        private System.Windows.Forms.ComboBox cmbThreadsNum;
        private System.Windows.Forms.Panel pnlDepth;
        private System.Windows.Forms.ComboBox cmbDepth;
        private System.Windows.Forms.Label lblDepth;
        private System.Windows.Forms.CheckBox chkUsePreviousQueue;
        private System.Windows.Forms.ToolStripSeparator aboutSeparator;
        private System.Windows.Forms.ToolStripButton btnExit;
        private System.Windows.Forms.Panel pnlStatus;
        private System.Windows.Forms.Label lblCurrentURL;
        private System.Windows.Forms.Label lblPagesProcessed;
        private System.Windows.Forms.Label lblEmailsFound;
        private System.Windows.Forms.Label lblDomains;
        private System.Windows.Forms.Label lblURLsInQueue;
        private System.Windows.Forms.Label lblPagesWaiting;
        private System.Windows.Forms.Label lblCrawlStatus;
        private System.Windows.Forms.Panel pnlStatistics;
        private System.Windows.Forms.Label lblStatistics;
        private System.Windows.Forms.Label lblThreads;
        private System.Windows.Forms.Label lblHowToStep1;
        private System.Windows.Forms.Label lblHowToStep2;
        private System.Windows.Forms.Label lblHowToStep3;
        private System.Windows.Forms.Panel pnlCurrentURL;
        private System.Windows.Forms.Label lblHowToOpenPage;
        private System.Windows.Forms.Label lblDomainsCount;
        private System.Windows.Forms.Label lblEmailsFoundCount;
        private System.Windows.Forms.Label lblPagesProcessedCount;
        private System.Windows.Forms.Label lblURLs;
        private System.Windows.Forms.Label lblHowToUse;
        private System.Windows.Forms.Label lblPagesWaitingCount;
        private System.Windows.Forms.ImageList imgList;
        private System.Windows.Forms.Label lblHowToExport;
        private System.Windows.Forms.Label lblHowToFilter;
        private System.Windows.Forms.Label lblQuestions;
        private System.Windows.Forms.ToolStripMenuItem otherProduct3MenuItem;
        private System.Windows.Forms.ToolStripMenuItem otherProduct4MenuItem;
        private System.Windows.Forms.Panel pnlGrid;
        private System.Windows.Forms.Label lblPleaseWait;
        private System.Windows.Forms.ToolStripMenuItem otherProduct5MenuItem;
        private System.Windows.Forms.ToolStripSeparator otherProductsSeparator2;
        private System.Windows.Forms.ToolStripSeparator otherProductsSeparator3;
        private System.Windows.Forms.ToolStripMenuItem otherProduct6MenuItem;
        private System.Windows.Forms.ToolStripSeparator helpMenuSeparator;
        /// <summary>
        /// Static, so one reference is shared by every instance of the form and can be reached from
        /// static members.
        /// </summary>
        private static WebEmailExtracter currentForm;
        
        //爬虫
        private IWebCrawler objCrawler;
        /// <summary>
        /// Static, so the count is one value for the whole process rather than one per form
        /// instance, and every thread that changes it works on the same field.
        /// </summary>
        private static int processedPageCount;
        //工作线程
        private Thread _extractor;
        private Thread _checkStopCrawling;
        private int lastRowIndex;
        private int eq;
        private List<string> _omitEmailKeywords;
        private Stopwatch stopWatch;
        private bool isScrapingRunning;
        private int usePreviousQueueTop;
        private bool isStopCrawlingCalled;
        private bool isPaused;
        private bool isLocalFilesMode;
        private Crawler ey;
        private List<string> _pageMustHaveAnyOne;

        private List<string> _dotString;
        private List<string> _atString;
        private List<string> _emailMustHaveAnyOne;
        private int fd;
        private bool fe;
        private string ff;
        //URL队列
        private static ConcurrentQueue<PageToCrawl> _previousPages;
        private string _previousSearchItem;
        
        private bool _isTabExtracting;
        private bool isStopConfirming;
        private readonly SolidBrush rowNumberBrush;
        private int autoSavedRows;
        //定义文件流变量
        private StreamWriter processedLinksWriter;
        private StreamWriter gridDataWriter;
        /// <summary>
        /// Static like processedPageCount; CheckCrawlingWorkIsDone sets it back to false before a
        /// crawl thread starts, so a new run never begins already marked complete.
        /// </summary>
        private static bool IsSearchCompleted;
        private bool isAutoSaving;
        private int processedLinksWrites;
        /// <summary>
        /// Cleared together with IsSearchCompleted, so a backup made when the previous run stopped
        /// does not count for the next one.
        /// </summary>
        private bool isBackedUpOnStop;
        private int wemexHandle;
        private int WorkerProc;
        //爬取模式: 1 同一域名, 2 所有域名, 3 仅列表中的页面
        private int crawlMode;
        private List<string> domainList;
        /// <summary>
        /// A System.Timers.Timer: unless its SynchronizingObject is set, Elapsed is raised on a
        /// thread-pool thread, so touching the grid or other controls from it has to go through
        /// Invoke.
        /// </summary>
        private System.Timers.Timer scrollGridToTimer;
        private System.Timers.Timer executeBakupTimer;
        private bool _isDataAvailableInDatabase;
        private bool _isDatabaseCleaned;
        /// <summary>
        /// Tab of the previous run; -1 so that the first run is never taken for the same tab.
        /// </summary>
        private int _currentTabIndex = -1;
        #endregion

        /// <summary>
        /// Win32 INI reader: copies the value of lpKeyName from section lpApplicationName in file
        /// lpFileName into lpReturnedString as ANSI bytes, at most nSize including the terminator,
        /// falling back to lpDefault when the key is absent, and returns the number of characters
        /// copied without the terminator. The caller decodes the byte buffer itself.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GetPrivateProfileString")]
        private static extern int GetPrivateProfileString(
            [MarshalAs(UnmanagedType.LPStr)] string lpApplicationName,
            [MarshalAs(UnmanagedType.LPStr)] string lpKeyName,
            [MarshalAs(UnmanagedType.LPStr)] string lpDefault,
            byte[] lpReturnedString, 
            int nSize, 
            [MarshalAs(UnmanagedType.LPStr)] string lpFileName);

        /// <summary>
        /// Components in the container are released only on an explicit Dispose (disposing true);
        /// when called from finalization only the base form cleans up, because other managed
        /// objects may already be gone.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Empties the queue of downloaded pages that the extraction threads drain, and lets the
        /// crawler run again.
        /// </summary>
        private void CleanCrawledQueCollection()
        {
            // An extraction thread holds the lock while it updates a label through Invoke, so this
            // thread's messages go on being handled while it waits for the lock.
            while (!Monitor.TryEnter(pageQueueLock, 50))
            {
                // Each try waits up to 50 ms; between tries DoEvents handles pending messages,
                // which can run other event handlers of this form before the lock is taken.
                Application.DoEvents();
            }
            // TryEnter has already succeeded before this try block, so the finally below only ever
            // exits a lock this thread holds, and it exits even if a Clear throws.
            try
            {
                // Both collections are cleared inside the same lock, so no thread that also takes
                // pageQueueLock sees one emptied and the other still filled.
                queuedPageContents.Clear();
                queuedPageUrls.Clear();
                // Set while still holding the lock, in the same step as the clearing.
                isCrawlerResumed = true;
            }
            finally
            {
                Monitor.Exit(pageQueueLock);
            }
        }

        /// <summary>
        /// The pages left in the queue (_previousPages) and the crawled pages (_fetchedLinks) are kept for
        /// "use previous queue", so these two leave them as they are.
        /// </summary>
        private void CleanCrawledPagesHistoryCollection()
        {
        }

        private void CleanCrawledPagesCollection()
        {
        }

        /// <summary>
        /// Removes an extracted page from the queue of pages left by the last run.
        /// </summary>
        private void RemoveExtractedLinksFromHistory(string url)
        {
            // With no queue from a previous run there is nothing to remove from.
            if (_previousPages != null)
            {
                // ConcurrentQueue cannot remove an item, so a new queue is built from a snapshot
                // of the old one, keeping every page whose AbsoluteUri is not exactly url, in its
                // original order; every copy of url goes. Example: a queue of a, b, a with url a
                // leaves b alone. The match is an exact string comparison, so url must be in the
                // same absolute form.
                _previousPages = new ConcurrentQueue<PageToCrawl>(System.Linq.Enumerable.Where(_previousPages, page => page.Uri.AbsoluteUri != url));
            }
        }

        /// <summary>
        /// Opens an address in the browser. Mono's shell execute does not hand an address to
        /// xdg-open, so under Mono xdg-open is started by name.
        /// </summary>
        private static void OpenInBrowser(string url)
        {
            // Any platform that reports PlatformID.Unix takes the xdg-open path; the address is
            // wrapped in quotes so one containing spaces still reaches xdg-open as a single
            // argument.
            if (System.Environment.OSVersion.Platform == System.PlatformID.Unix)
                Process.Start("xdg-open", "\"" + url + "\"");
            else
                Process.Start(url);
        }

        /// <summary>
        /// Writes the pages left in the queue to UnprocesssedLinks.dat, which "Show Unprocessed
        /// Links" and "Load Last Search" read. Like the other autosave files, only when registered.
        /// </summary>
        private void SaveUnprocessedLinks()
        {
            // Any exception while writing, such as an unreachable temp folder, is swallowed, so a
            // failed save never stops the caller and simply goes unreported.
            try
            {
                // Requires an to equal CDAA0, both AutoSave and bSaveUnprocesssedLinks to be on,
                // and a queue to exist; WriteAllLines replaces the file with one absolute URI per
                // line in queue order, so it reflects only the current queue. An empty queue
                // writes an empty file.
                if (an == CDAA0 && objSettings.AutoSave && objSettings.bSaveUnprocesssedLinks && _previousPages != null)
                    File.WriteAllLines(GetTempFilePath("UnprocesssedLinks.dat"), System.Linq.Enumerable.Select(_previousPages, page => page.Uri.AbsoluteUri));
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Sets back the flags that the last run ended with, before the crawl thread starts.
        /// </summary>
        private void CheckCrawlingWorkIsDone()
        {
            // Static, so this resets the flag for the whole process, not only for this form.
            IsSearchCompleted = false;
            isBackedUpOnStop = false;
        }
    }
}
