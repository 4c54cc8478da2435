/*
 * Runs a multithreaded web crawl. Crawl seeds a Scheduler with the must-have filter, the history
 * of an earlier run and the start addresses, then loops on the calling thread, taking pages from
 * it and starting one background worker thread per page, up to MaxConcurrentThreads at a time.
 * Each worker checks robots.txt, waits for the per-host delay, downloads the page, raises
 * PageCrawlCompletedAsync and feeds the href links it finds back into the Scheduler. Interlocked
 * counters and volatile flags are shared by the Crawl thread, the workers and the UI calls, and
 * they drive the page limits and stopping. The settings methods must be called before Crawl;
 * EndCrawl waits for the workers, reports the pages left, closes the Scheduler and raises
 * ESearchComplete last.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Abot.Core;
using Abot.Poco;
using log4net;

namespace Abot.Crawler
{
    public class PageCrawlStartingArgs : EventArgs
    {
        public PageCrawlStartingArgs(PageToCrawl pageToCrawl)
        {
            PageToCrawl = pageToCrawl;
        }

        public PageToCrawl PageToCrawl { get; private set; }
    }

    /// <summary>
    /// Carries the CrawledPage that Fetch builds from the queued page, with the decoded body in
    /// RawContent.
    /// </summary>
    public class PageCrawlCompletedArgs : EventArgs
    {
        public PageCrawlCompletedArgs(CrawledPage crawledPage)
        {
            CrawledPage = crawledPage;
        }

        public CrawledPage CrawledPage { get; private set; }
    }

    public class PageCrawlDisallowedArgs : EventArgs
    {
    }

    public class PageLinksCrawlDisallowedArgs : EventArgs
    {
    }

    public interface IWebCrawler
    {
        event EventHandler<PageCrawlStartingArgs> PageCrawlStartingAsync;
        event EventHandler<PageCrawlCompletedArgs> PageCrawlCompletedAsync;
        event EventHandler<PageCrawlDisallowedArgs> PageCrawlDisallowedAsync;
        event EventHandler<PageLinksCrawlDisallowedArgs> PageLinksCrawlDisallowedAsync;
        event EventHandler<PagesCrawlHistoryArgs> ELinksHisotry;
        event EventHandler<SearchComplete> ESearchComplete;
        event EventHandler<MyBackupLinksOnStopArg> MyBackupLinksOnStop;

        // 1 = follow links only to the hosts given to SameSiteDomainList, 0 = any host
        void SetSameDomainMode(int mode);
        void SameSiteDomainList(List<string> hosts);
        void AddLinksToCrawl(List<string> urls);
        void FilterURLList(List<string> lowercaseSubstrings);
        void FilterPageURLMustHaveList(List<string> lowercaseSubstrings);
        void SetSearchEngineEmailCrawling(bool on);
        void PreviousCrawledPagesHistory(ConcurrentQueue<PageToCrawl> pending, ConcurrentDictionary<string, object> crawled);
        // Blocks until the crawl is finished or stopped
        void Crawl(Uri uri);
        void StopCrawler();
        void PauseCrawler(bool pause);
        void DonotCrawlDomain(string host);
        /// <summary>
        /// While a crawl runs this reads the live Scheduler counts; before the first crawl and
        /// after the end it returns the count recorded by EndCrawl.
        /// </summary>
        long UrlInQueque();
    }

    /// <summary>
    /// The crawl engine. Crawl hands pages out from the Scheduler on the calling thread and fetches
    /// each on its own worker thread. Members called from the UI thread only touch volatile fields
    /// and concurrent collections.
    /// </summary>
    public class PoliteWebCrawler : IWebCrawler
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof(PoliteWebCrawler));
        /// <summary>
        /// Host substrings matched with Contains, so an entry ending in a dot matches that name
        /// under any top-level domain. A page whose host matches is counted against
        /// MaxPagesToCrawlPerSearchEngine instead of MaxPagesToCrawlPerDomain.
        /// </summary>
        private static readonly string[] SearchEngines = { "ask.com", "google.", "bing.", "baidu.com", "yandex.ru", "yahoo.", "rambler.ru", "mail.ru" };
        /// <summary>
        /// The value lands in group 1 when double-quoted, in group 2 when single-quoted, or in
        /// group 3 when unquoted up to whitespace, '&gt;' or a quote. For example, href='a.html'
        /// fills group 2 with a.html, and QueueLinks takes the first group that matched.
        /// </summary>
        private static readonly Regex HrefRegex = new Regex(@"href\s*=\s*(?:""([^""]*)""|'([^']*)'|([^\s>""']+))", RegexOptions.IgnoreCase | RegexOptions.Compiled);
        /// <summary>
        /// Captures a charset name of letters, digits, underscores and hyphens after an optional
        /// quote. It is used both on the Content-Type header and on the start of the body.
        /// </summary>
        private static readonly Regex CharsetRegex = new Regex(@"charset\s*=\s*[""']?([\w\-]+)", RegexOptions.IgnoreCase);

        private readonly CrawlConfiguration _config;
        /// <summary>
        /// The scheduler passed to the constructor; when it is null, Start builds one.
        /// </summary>
        private readonly IScheduler _givenScheduler;
        /// <summary>
        /// Null until Start publishes it with Volatile.Write, so UrlInQueque on the UI thread sees
        /// either null or a fully built Scheduler.
        /// </summary>
        private IScheduler _scheduler;
        /// <summary>
        /// Copied from IsSaveLinksEnabled at Start; it switches QueueLinks, Release, IsQueueEmpty
        /// and the counts to the database paths.
        /// </summary>
        private bool _saveLinks;
        /// <summary>
        /// An empty array means every content type is reported and parsed.
        /// </summary>
        private string[] _contentTypes = new string[0];

        /// <summary>
        /// Set by StopCrawler or EndCrawl and polled by the dispatcher loop and by the workers
        /// between their steps.
        /// </summary>
        private volatile bool _stop;
        private volatile bool _paused;
        /// <summary>
        /// Once true, UrlInQueque returns _finalCount instead of reading a Scheduler that is being
        /// closed.
        /// </summary>
        private volatile bool _ended;
        private volatile bool _searchCompleteRaised;
        /// <summary>
        /// True once any search-engine page has been dispatched, so CheckSearchComplete cannot fire
        /// before the search engines have been tried.
        /// </summary>
        private volatile bool _seHandedOut;
        /// <summary>
        /// Queue size captured in EndCrawl before the queue is drained; it is read with Interlocked
        /// because it is 64-bit.
        /// </summary>
        private long _finalCount;

        // Set before Crawl
        private int _sameDomainMode;
        private bool _searchEngineMode;
        private List<string> _sameHosts = new List<string>();
        private List<string> _skipList = new List<string>();
        /// <summary>
        /// Passed to the Scheduler in Start, and in Fetch it also decides which fetched pages raise
        /// PageCrawlCompletedAsync.
        /// </summary>
        private List<string> _mustHaveList = new List<string>();
        private readonly List<Uri> _seeds = new List<Uri>();
        private List<PageToCrawl> _historyPending = new List<PageToCrawl>();
        private List<string> _historyCrawled = new List<string>();

        /// <summary>
        /// Pages dispatched, checked against MaxPagesToCrawl. A worker decrements it again when
        /// robots.txt refuses the page, so refused pages do not use up the limit.
        /// </summary>
        private int _handedOut;
        /// <summary>
        /// Workers started and not yet finished; the dispatcher loop and EndCrawl wait on it
        /// reaching zero.
        /// </summary>
        private int _inFlight;
        private int _seInFlight;
        /// <summary>
        /// Lowercase hosts from DonotCrawlDomain; IsBlocked also matches their subdomains.
        /// </summary>
        private readonly ConcurrentDictionary<string, byte> _blocked = new ConcurrentDictionary<string, byte>();
        /// <summary>
        /// Pages dispatched per host, checked against the per-domain or per-search-engine limit in
        /// Dispatch and QueueLinks.
        /// </summary>
        private readonly ConcurrentDictionary<string, int> _hostPages = new ConcurrentDictionary<string, int>();
        /// <summary>
        /// Earliest start time of the next request per host. This plain Dictionary is only touched
        /// inside lock (_nextStart) in WaitForHostSlot.
        /// </summary>
        private readonly Dictionary<string, DateTime> _nextStart = new Dictionary<string, DateTime>();
        /// <summary>
        /// Lazy values make concurrent workers for one authority share a single robots.txt
        /// download: only the stored Lazy's Value is evaluated.
        /// </summary>
        private readonly ConcurrentDictionary<string, Lazy<RobotsTxt>> _robots = new ConcurrentDictionary<string, Lazy<RobotsTxt>>();
        /// <summary>
        /// Pages being worked on, with their request (null until Fetch creates it), so EndCrawl can
        /// abort the requests still open.
        /// </summary>
        private readonly ConcurrentDictionary<PageToCrawl, HttpWebRequest> _active = new ConcurrentDictionary<PageToCrawl, HttpWebRequest>();
        /// <summary>
        /// Pages whose work did not complete; EndCrawl raises one MyBackupLinksOnStop per entry.
        /// </summary>
        private readonly ConcurrentQueue<PageToCrawl> _unfinished = new ConcurrentQueue<PageToCrawl>();

        public event EventHandler<PageCrawlStartingArgs> PageCrawlStartingAsync;
        public event EventHandler<PageCrawlCompletedArgs> PageCrawlCompletedAsync;
#pragma warning disable 0067 // declared for the form, never raised
        public event EventHandler<PageCrawlDisallowedArgs> PageCrawlDisallowedAsync;
        public event EventHandler<PageLinksCrawlDisallowedArgs> PageLinksCrawlDisallowedAsync;
#pragma warning restore 0067
        public event EventHandler<PagesCrawlHistoryArgs> ELinksHisotry;
        public event EventHandler<SearchComplete> ESearchComplete;
        public event EventHandler<MyBackupLinksOnStopArg> MyBackupLinksOnStop;

        /// <summary>
        /// Every optional dependency is null, so the default configuration and the scheduler built
        /// in Start are used.
        /// </summary>
        public PoliteWebCrawler() : this(null, null, null, null, null, null, null, null, null)
        {
        }

        /// <summary>
        /// Only the configuration and an optional scheduler are used; null means the default.
        /// </summary>
        public PoliteWebCrawler(CrawlConfiguration crawlConfiguration, object crawlDecisionMaker, object threadManager,
            IScheduler scheduler, object pageRequester, object hyperLinkParser, object memoryManager,
            object domainRateLimiter, object robotsDotTextFinder)
        {
            _config = crawlConfiguration ?? new CrawlConfiguration();
            _givenScheduler = scheduler;
        }

        #region Settings made before Crawl

        public void SetSameDomainMode(int mode)
        {
            _sameDomainMode = mode;
        }

        public void SameSiteDomainList(List<string> hosts)
        {
            _sameHosts = (hosts ?? new List<string>()).Select(h => StripWww(h.ToLowerInvariant())).ToList();
        }

        public void AddLinksToCrawl(List<string> urls)
        {
            // Each string must be an absolute address; one that the Uri constructor rejects is
            // logged and skipped without stopping the rest.
            foreach (var url in urls ?? new List<string>())
            {
                try
                {
                    _seeds.Add(new Uri(url));
                }
                catch (Exception)
                {
                    Log.Info("Skipped invalid start url " + url);
                }
            }
        }

        public void FilterURLList(List<string> lowercaseSubstrings)
        {
            // The entries are compared with the lowercased link address, so they only match if
            // they are lowercase themselves.
            _skipList = (lowercaseSubstrings ?? new List<string>()).ToList();
        }

        public void FilterPageURLMustHaveList(List<string> lowercaseSubstrings)
        {
            _mustHaveList = (lowercaseSubstrings ?? new List<string>()).ToList();
        }

        public void SetSearchEngineEmailCrawling(bool on)
        {
            _searchEngineMode = on;
        }

        /// <summary>
        /// Copies the pending pages of the last run (crawled again, from depth as stored) and the
        /// addresses already crawled (never crawled again).
        /// </summary>
        public void PreviousCrawledPagesHistory(ConcurrentQueue<PageToCrawl> pending, ConcurrentDictionary<string, object> crawled)
        {
            // New objects: a RowIndex from an older database must not mark rows of the new one
            _historyPending = pending == null
                ? new List<PageToCrawl>()
                : pending.Where(p => p != null && p.Uri != null).Select(p => new PageToCrawl(p.Uri)
                {
                    ParentUri = p.ParentUri ?? p.Uri,
                    IsRoot = p.IsRoot,
                    IsInternal = p.IsInternal,
                    IsRetry = p.IsRetry,
                    CrawlDepth = p.CrawlDepth
                }).ToList();
            // Only the keys are kept; Start registers each one as known in the Scheduler.
            _historyCrawled = crawled == null ? new List<string>() : crawled.Select(kv => kv.Key).ToList();
        }

        #endregion

        #region Calls from the UI thread (lock-free)

        public void StopCrawler()
        {
            // Only raises the flag: the Crawl loop leaves at its next pass and EndCrawl runs on
            // the Crawl thread.
            _stop = true;
        }

        public void PauseCrawler(bool pause)
        {
            // Stops handing out new pages; workers already started run to their end.
            _paused = pause;
        }

        public void DonotCrawlDomain(string host)
        {
            if (!string.IsNullOrEmpty(host))
            {
                // Applies to pages dispatched and links found from now on; fetches already running
                // are not cut off.
                _blocked.TryAdd(host.ToLowerInvariant(), 0);
            }
        }

        public long UrlInQueque()
        {
            // Volatile.Read pairs with the Volatile.Write in Start.
            var scheduler = Volatile.Read(ref _scheduler);
            if (scheduler == null || _ended)
            {
                return Interlocked.Read(ref _finalCount);
            }

            try
            {
                // In database mode the larger of the database and in-memory counts is shown, since
                // links can sit in either.
                return _saveLinks ? Math.Max(scheduler.DBCount, scheduler.Count) : scheduler.Count;
            }
            catch (Exception)
            {
                // A Scheduler failing while it is being closed falls back to the recorded final
                // count.
                return Interlocked.Read(ref _finalCount);
            }
        }

        #endregion

        public void Crawl(Uri uri)
        {
            try
            {
                Start(uri);
                // Subtracting TickCount values gives the elapsed milliseconds even when the
                // counter wraps, because int arithmetic is unchecked by default.
                int lastCheck = Environment.TickCount;
                while (!_stop)
                {
                    if (Environment.TickCount - lastCheck > 200)
                    {
                        lastCheck = Environment.TickCount;
                        // The search-complete test runs at most about every 200 ms rather than on
                        // every pass.
                        CheckSearchComplete();
                    }

                    // For example, with MaxPagesToCrawl 50, after the fiftieth dispatch no more
                    // pages are taken, and the loop ends once the running workers have finished. A
                    // robots.txt refusal lowers _handedOut and so reopens a slot.
                    bool limitReached = _config.MaxPagesToCrawl > 0 && Volatile.Read(ref _handedOut) >= _config.MaxPagesToCrawl;
                    if (limitReached && Volatile.Read(ref _inFlight) == 0)
                    {
                        Log.Info("MaxPagesToCrawl reached");
                        break;
                    }

                    // Math.Max(1, …) lets one worker run even when MaxConcurrentThreads is 0 or
                    // negative.
                    if (_paused || limitReached || Volatile.Read(ref _inFlight) >= Math.Max(1, _config.MaxConcurrentThreads))
                    {
                        Thread.Sleep(20);
                        continue;
                    }

                    var page = _scheduler.GetNext();
                    if (page == null)
                    {
                        // An empty GetNext alone does not end the crawl: running workers may still
                        // queue links, and in database mode links may be waiting to be loaded.
                        if (Volatile.Read(ref _inFlight) == 0 && IsQueueEmpty())
                        {
                            break;
                        }

                        Thread.Sleep(20);
                        continue;
                    }

                    Dispatch(page);
                }
            }
            catch (ThreadAbortException)
            {
                // Passed on rather than logged as a crawl failure; the finally block still runs
                // EndCrawl.
                throw;
            }
            catch (Exception ex)
            {
                Log.Error("Crawl failed: " + ex.Message);
            }
            finally
            {
                // Runs after a normal end, a stop or an exception from Start, so the Scheduler is
                // closed and the end events are raised in every case.
                EndCrawl();
            }
        }

        #region Dispatcher (on the Crawl thread)

        private void Start(Uri root)
        {
            // Read once per crawl, so changing the configuration while Crawl runs does not switch
            // modes.
            _saveLinks = _config.IsSaveLinksEnabled;
            // For example, "text/html, application/xhtml+xml" gives two entries; an empty or null
            // setting gives none, which accepts every type.
            _contentTypes = (_config.DownloadableContentTypes ?? "").Split(',').Select(t => t.Trim()).Where(t => t != "").ToArray();
            // A scheduler given to the constructor is used as is; otherwise the database-backed
            // Scheduler is built when links are saved, and the default one when they are not.
            var scheduler = _givenScheduler ?? (_saveLinks
                ? new Scheduler(_config.IsUriRecrawlingEnabled, true, false, _config.MinCrawlDelayPerDomainMilliSeconds > 0 ? 1 : 0, "", false)
                : new Scheduler());
            // Published before any page is added, so UrlInQueque can report counts while the seeds
            // go in.
            Volatile.Write(ref _scheduler, scheduler);

            // Order: filter, history, seeds
            if (_mustHaveList.Count > 0)
            {
                scheduler.SetURLMustHaveFilter(_mustHaveList);
                scheduler.IsOnlyParseURLHaving = true;
            }

            // Crawled history is registered first, so a pending page or a seed already crawled is
            // refused by AddKnownUri below and not queued again.
            foreach (var key in _historyCrawled)
            {
                try
                {
                    // Keys that are not absolute addresses are skipped.
                    scheduler.AddKnownUri(new Uri(key));
                }
                catch (Exception)
                {
                }
            }

            foreach (var page in _historyPending)
            {
                // Also collapses duplicate addresses within the pending list to one queued page.
                if (scheduler.AddKnownUri(page.Uri))
                {
                    scheduler.AddPageCrawlQ(page);
                }
            }

            // The address passed to Crawl is added after the seeds given with AddLinksToCrawl.
            var roots = new List<Uri>(_seeds);
            if (root != null)
            {
                roots.Add(root);
            }

            foreach (var uri in roots)
            {
                if (scheduler.AddKnownUri(uri))
                {
                    // Each start address is a root at depth 0, counts as internal and is its own
                    // parent.
                    scheduler.AddPageCrawlQ(new PageToCrawl(uri) { ParentUri = uri, IsRoot = true, IsInternal = true, CrawlDepth = 0 });
                }
            }

            Log.Info("Crawl started with " + scheduler.Count + " pages queued" + (_saveLinks ? " (links saved to the database)" : ""));
        }

        /// <summary>
        /// True when nothing is queued. In database mode the waiting links are written and loaded
        /// first, because the database thread works with a delay.
        /// </summary>
        private bool IsQueueEmpty()
        {
            // Queued pages in memory answer the question without touching the database.
            if (_scheduler.Count > 0)
            {
                return false;
            }

            if (_saveLinks)
            {
                _scheduler.DbOperation(true);
                _scheduler.DbOperation(false);
            }

            // False keeps the Crawl loop polling; true with no workers running ends the crawl.
            return _scheduler.Count == 0;
        }

        private void Dispatch(PageToCrawl page)
        {
            string host = page.Uri.Host;
            int count;
            // The per-search-engine limit applies to hosts matched by IsSearchEngine, and the
            // per-domain limit to all other hosts; 0 leaves that kind unlimited.
            int limit = IsSearchEngine(page.Uri) ? _config.MaxPagesToCrawlPerSearchEngine : _config.MaxPagesToCrawlPerDomain;
            // For example, with MaxPagesToCrawlPerDomain 3, after three pages of a host are
            // dispatched its count is 3 and the fourth page is skipped.
            string reason = IsBlocked(host) ? "domain blocked"
                : limit > 0 && _hostPages.TryGetValue(host, out count) && count >= limit ? "page limit of the domain reached"
                : null;
            if (reason != null)
            {
                Log.Info("Skipped " + page.Uri.AbsoluteUri + ": " + reason);
                // A skipped page is still released, so the Scheduler frees the host's slot and, in
                // database mode, marks its row processed.
                Release(page);
                return;
            }

            // The counters rise before the thread starts, so the Crawl loop sees the new in-flight
            // count at once and does not overshoot MaxConcurrentThreads.
            _hostPages.AddOrUpdate(host, 1, (key, n) => n + 1);
            Interlocked.Increment(ref _handedOut);
            Interlocked.Increment(ref _inFlight);
            if (IsSearchEngine(page.Uri))
            {
                Interlocked.Increment(ref _seInFlight);
                _seHandedOut = true;
            }

            // A null entry marks the page as active before its request exists; EndCrawl skips
            // nulls when aborting.
            _active[page] = null;
            // Background threads do not keep the process alive after the caller exits.
            new Thread(() => Work(page)) { IsBackground = true }.Start();
        }

        private void CheckSearchComplete()
        {
            // Fires once in search-engine mode, after a search-engine page was dispatched, when
            // none is still running and nothing queued is a search-engine address. For example,
            // Count 12 and NonSearchEngineURLinQ 12 give 0, so the event is raised.
            if (_searchEngineMode && !_searchCompleteRaised && _seHandedOut && Volatile.Read(ref _seInFlight) == 0
                && _scheduler.Count - _scheduler.NonSearchEngineURLinQ() == 0)
            {
                RaiseSearchComplete();
            }
        }

        private void RaiseSearchComplete()
        {
            // Both callers run on the Crawl thread, so setting the flag here is enough to keep the
            // event to one raise.
            _searchCompleteRaised = true;
            Log.Info("Search complete");
            Raise(ESearchComplete, new SearchComplete());
        }

        /// <summary>
        /// End of crawl: wait for the workers, report the pages left (history first, then the
        /// unfinished ones), stop and close the Scheduler, then report the search complete.
        /// </summary>
        private void EndCrawl()
        {
            var scheduler = Volatile.Read(ref _scheduler);
            try
            {
                // Stops the dispatcher and tells the workers to give up between steps.
                _stop = true;
                foreach (var request in _active.Select(kv => kv.Value).Where(r => r != null))
                {
                    try
                    {
                        // An aborted GetResponse throws in the worker, whose catch then keeps the
                        // page as unfinished because _stop is set.
                        request.Abort();
                    }
                    catch (Exception)
                    {
                    }
                }

                // Waits at most 30 seconds; after that the end continues even if some workers are
                // still running.
                var until = DateTime.UtcNow.AddSeconds(30);
                while (Volatile.Read(ref _inFlight) > 0 && DateTime.UtcNow < until)
                {
                    Thread.Sleep(50);
                }

                var pending = new List<PageToCrawl>();
                if (scheduler != null)
                {
                    // Recorded before the drain below, which empties the queue the count is taken
                    // from.
                    Interlocked.Exchange(ref _finalCount, _saveLinks ? Math.Max(scheduler.DBCount, scheduler.Count) : scheduler.Count);
                    PageToCrawl page;
                    // Drains every page still queued so it can be reported in the history event.
                    while ((page = scheduler.GetNext()) != null)
                    {
                        pending.Add(page);
                    }
                }

                // Set before the events so UrlInQueque called from a handler returns the recorded
                // count.
                _ended = true;
                Raise(ELinksHisotry, new PagesCrawlHistoryArgs { _pagesToCrawl = new ConcurrentQueue<PageToCrawl>(pending) });
                // Unfinished pages are reported one event each, after the queued ones.
                foreach (var page in _unfinished)
                {
                    Raise(MyBackupLinksOnStop, new MyBackupLinksOnStopArg { page = page });
                }
            }
            catch (Exception ex)
            {
                Log.Error("End of crawl failed: " + ex.Message);
            }
            finally
            {
                // Set again in case the try block failed before reaching the first assignment.
                _ended = true;
                if (scheduler != null)
                {
                    try
                    {
                        // The Scheduler is told that the stop is reported, then its connection is
                        // closed, then it is disposed.
                        scheduler.CrawlStopReported = true;
                        scheduler.CloseDbConnection();
                        scheduler.Dispose();
                    }
                    catch (Exception ex)
                    {
                        Log.Error("Closing the scheduler failed: " + ex.Message);
                    }
                }

                Log.Info("Crawl ended after " + Volatile.Read(ref _handedOut) + " pages, " + Interlocked.Read(ref _finalCount) + " left in the queue");
                // Raised last, in every mode: the form waits for it after Stop before it winds the run up.
                if (!_searchCompleteRaised)
                {
                    RaiseSearchComplete();
                }
            }
        }

        #endregion

        #region Workers

        /// <summary>
        /// Runs on the page's own thread. Every path ends in the finally block, which releases the
        /// page and lowers the counters that Dispatch raised.
        /// </summary>
        private void Work(PageToCrawl page)
        {
            bool finished = false;
            try
            {
                // Robots.txt is checked before the stop flag, so a refused page counts as finished
                // even during a stop.
                if (_config.IsRespectRobotsDotTextEnabled && !RobotsAllows(page.Uri))
                {
                    Log.Info("Skipped " + page.Uri.AbsoluteUri + ": disallowed by robots.txt");
                    // Undoes Dispatch's counting, so a refused page uses up neither
                    // MaxPagesToCrawl nor the host's page limit.
                    Interlocked.Decrement(ref _handedOut);
                    // Adds 0 if the host is somehow absent and otherwise subtracts one.
                    _hostPages.AddOrUpdate(page.Uri.Host, 0, (key, n) => n - 1);
                    finished = true;
                    return;
                }

                // A page not started because of a stop is left with finished false and reported as
                // unfinished.
                if (_stop)
                {
                    return;
                }

                // Raised on this worker thread, not on the Crawl or UI thread.
                Raise(PageCrawlStartingAsync, new PageCrawlStartingArgs(page));
                // False means the crawl stopped during the wait; the page then stays unfinished.
                if (WaitForHostSlot(page.Uri.Host))
                {
                    finished = Fetch(page);
                }
            }
            catch (Exception ex)
            {
                // Failures while stopping are mostly aborted requests: keep those pages
                finished = !_stop;
                // Errors such as HTTP error statuses or timeouts outside a stop count as finished,
                // so the page is not reported for a retry.
                Log.Info("Failed " + page.Uri.AbsoluteUri + ": " + ex.Message);
            }
            finally
            {
                if (!finished)
                {
                    _unfinished.Enqueue(page);
                }

                HttpWebRequest request;
                // Removed from _active before the counters drop, so EndCrawl never aborts a
                // request of a page that is already done.
                _active.TryRemove(page, out request);
                Release(page);
                if (IsSearchEngine(page.Uri))
                {
                    Interlocked.Decrement(ref _seInFlight);
                }

                // Decremented last, so zero in-flight means every worker has finished its release.
                Interlocked.Decrement(ref _inFlight);
            }
        }

        // Frees the Scheduler's connection slot and marks a database row as processed
        private void Release(PageToCrawl page)
        {
            try
            {
                // Only pages carrying a positive RowIndex are marked processed in the database.
                if (_saveLinks && page.RowIndex > 0)
                {
                    _scheduler.ProcessedPagesQueque(page.RowIndex);
                }

                // Exceptions are swallowed so a failing Scheduler call cannot keep the worker's
                // finally block from lowering the counters.
                _scheduler.RemoveDomain(page.Uri.Host);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Waits until MinCrawlDelayPerDomainMilliSeconds has passed since the last request start to
        /// the host. False if the crawl was stopped meanwhile.
        /// </summary>
        private bool WaitForHostSlot(string host)
        {
            int delay = _config.MinCrawlDelayPerDomainMilliSeconds;
            if (delay > 0)
            {
                DateTime start;
                // Only the reservation is locked; the wait runs outside the lock so other hosts
                // are not held up.
                lock (_nextStart)
                {
                    var now = DateTime.UtcNow;
                    if (!_nextStart.TryGetValue(host, out start) || start < now)
                    {
                        start = now;
                    }

                    // Reserves the next slot. For example, with delay 1000 and three workers for
                    // one host at time 0, they get starts at 0, 1000 and 2000 ms.
                    _nextStart[host] = start.AddMilliseconds(delay);
                }

                // Polls every 20 ms so a stop ends the wait quickly.
                while (!_stop && DateTime.UtcNow < start)
                {
                    Thread.Sleep(20);
                }
            }

            return !_stop;
        }

        /// <summary>
        /// GETs the page, reports its content and queues its links. False if the crawl was stopped
        /// before the request went out.
        /// </summary>
        private bool Fetch(PageToCrawl page)
        {
            string url = page.Uri.AbsoluteUri;
            var request = CreateRequest(page.Uri);
            // Registered before the stop check, so either EndCrawl sees this request and aborts
            // it, or this check sees the stop.
            _active[page] = request;
            if (_stop)
            {
                return false;
            }

            string contentType;
            Uri finalUri;
            byte[] body;
            // For HTTP error statuses GetResponse throws a WebException, which is handled in Work.
            using (var response = (HttpWebResponse)request.GetResponse())
            {
                contentType = response.ContentType ?? "";
                finalUri = response.ResponseUri ?? page.Uri;
                // Substring test, case-insensitive: "text/html; charset=utf-8" contains
                // "text/html". A skipped type returns true, so the page counts as finished.
                if (_contentTypes.Length > 0 && !_contentTypes.Any(t => contentType.IndexOf(t, StringComparison.OrdinalIgnoreCase) >= 0))
                {
                    Log.Info("Skipped " + url + ": content type " + contentType);
                    return true;
                }

                using (var stream = response.GetResponseStream())
                using (var memory = new MemoryStream())
                {
                    // The whole body is read into memory before decoding.
                    stream.CopyTo(memory);
                    body = memory.ToArray();
                }
            }

            string content = Decode(body, contentType);
            Log.Info("Crawled " + url + " (depth " + page.CrawlDepth + ", " + body.Length + " bytes)");

            string lower = url.ToLowerInvariant();
            // The must-have list only decides whether the page is reported; its links are followed
            // either way.
            if (_mustHaveList.Count == 0 || _mustHaveList.Any(k => lower.Contains(k)))
            {
                var crawledPage = new CrawledPage(page.Uri)
                {
                    ParentUri = page.ParentUri,
                    IsRoot = page.IsRoot,
                    IsInternal = page.IsInternal,
                    IsRetry = page.IsRetry,
                    CrawlDepth = page.CrawlDepth,
                    RowIndex = page.RowIndex,
                    RawContent = content
                };
                Raise(PageCrawlCompletedAsync, new PageCrawlCompletedArgs(crawledPage));
            }

            // For example, with MaxCrawlDepth 2, links on a depth-1 page are queued at depth 2,
            // but a depth-2 page yields none. Only HTML is parsed, and links on external pages are
            // followed only when IsExternalPageLinksCrawlingEnabled is set.
            if (!_stop && page.CrawlDepth < _config.MaxCrawlDepth
                && contentType.IndexOf("text/html", StringComparison.OrdinalIgnoreCase) >= 0
                && (page.IsInternal || _config.IsExternalPageLinksCrawlingEnabled))
            {
                // The address after redirects is the base, so relative links resolve against the
                // page actually served.
                QueueLinks(page, finalUri, content);
            }

            return true;
        }

        private HttpWebRequest CreateRequest(Uri uri)
        {
            var request = (HttpWebRequest)WebRequest.Create(uri);
            request.UserAgent = _config.UserAgentString;
            request.Proxy = _config.ProxyServer;
            // 20 seconds for the connection and response, and 20 seconds per read of the body.
            request.Timeout = 20000;
            request.ReadWriteTimeout = 20000;
            request.AllowAutoRedirect = true;
            request.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
            // Raises the host's connection limit to the thread count so parallel requests to one
            // host are not held back; a higher limit is left as is.
            if (request.ServicePoint.ConnectionLimit < _config.MaxConcurrentThreads)
            {
                request.ServicePoint.ConnectionLimit = _config.MaxConcurrentThreads;
            }

            return request;
        }

        // Charset from the header, else from a meta tag, else UTF-8
        private static string Decode(byte[] body, string contentType)
        {
            var match = CharsetRegex.Match(contentType);
            if (!match.Success)
            {
                // Without a header charset, the first 2048 bytes are read as ASCII to find a meta
                // charset. For example, charset="ISO-8859-1" gives the name ISO-8859-1.
                match = CharsetRegex.Match(Encoding.ASCII.GetString(body, 0, Math.Min(body.Length, 2048)));
            }

            var encoding = Encoding.UTF8;
            if (match.Success)
            {
                try
                {
                    // An unknown name throws; the catch keeps UTF-8.
                    encoding = Encoding.GetEncoding(match.Groups[1].Value);
                }
                catch (Exception)
                {
                }
            }

            return encoding.GetString(body);
        }

        private void QueueLinks(PageToCrawl parent, Uri baseUri, string html)
        {
            // Decided from the parent page, for the per-search-engine limit below.
            bool fromSearchEngine = IsSearchEngine(parent.Uri);
            foreach (Match match in HrefRegex.Matches(html))
            {
                // HtmlDecode turns entities such as &amp; in the attribute into the characters
                // they stand for before the address is parsed.
                string href = WebUtility.HtmlDecode(match.Groups[1].Success ? match.Groups[1].Value
                    : match.Groups[2].Success ? match.Groups[2].Value : match.Groups[3].Value).Trim();
                Uri link;
                // Relative links resolve against baseUri; schemes other than http and https, such
                // as mailto or javascript, are dropped.
                if (href.Length == 0 || !Uri.TryCreate(baseUri, href, out link)
                    || (link.Scheme != Uri.UriSchemeHttp && link.Scheme != Uri.UriSchemeHttps))
                {
                    continue;
                }

                if (link.Fragment.Length > 0)
                {
                    link = new Uri(link.GetLeftPart(UriPartial.Query));
                }

                string lower = link.AbsoluteUri.ToLowerInvariant();
                // Substring match on the lowercased address.
                if (_skipList.Any(s => lower.Contains(s)))
                {
                    Log.Debug("Skipped link " + link.AbsoluteUri + ": skip list");
                    continue;
                }

                if (IsBlocked(link.Host)
                    || (_sameDomainMode == 1 && !_sameHosts.Contains(StripWww(link.Host.ToLowerInvariant()))))
                {
                    continue;
                }

                // Exact host comparison, so a subdomain of the parent counts as another host.
                bool sameHost = link.Host == parent.Uri.Host;
                int count;
                // A search engine's own pages (next result pages) only while its limit allows
                if (_searchEngineMode && fromSearchEngine && sameHost && _config.MaxPagesToCrawlPerSearchEngine > 0
                    && _hostPages.TryGetValue(link.Host, out count) && count >= _config.MaxPagesToCrawlPerSearchEngine)
                {
                    continue;
                }

                // Depth is the parent's plus one; a link is internal only if its parent was
                // internal and it stays on the same host, so once the crawl leaves a host
                // everything below it is external.
                var child = new PageToCrawl(link)
                {
                    ParentUri = parent.Uri,
                    CrawlDepth = parent.CrawlDepth + 1,
                    IsInternal = parent.IsInternal && sameHost
                };
                // External links are not queued at all when IsExternalPageCrawlingEnabled is off.
                if (!child.IsInternal && !_config.IsExternalPageCrawlingEnabled)
                {
                    continue;
                }

                // Database mode: AddLinkstoDB removes duplicates itself (AddKnownUri first would drop the link)
                if (_saveLinks)
                {
                    _scheduler.AddLinkstoDB(child);
                }
                else if (_scheduler.AddKnownUri(link))
                {
                    // In memory, only an address seen for the first time is queued.
                    _scheduler.AddPageCrawlQ(child);
                }
            }
        }

        private bool RobotsAllows(Uri uri)
        {
            string authority = uri.GetLeftPart(UriPartial.Authority);
            // The first worker for an authority downloads robots.txt; others asking at the same
            // time wait on Value for that one download.
            var robots = _robots.GetOrAdd(authority, key => new Lazy<RobotsTxt>(() => LoadRobots(key))).Value;
            return robots.IsAllowed(uri.PathAndQuery);
        }

        // A robots.txt that cannot be read allows everything
        private RobotsTxt LoadRobots(string authority)
        {
            try
            {
                // Uses the same request settings as page fetches, including the user agent and
                // proxy.
                var request = CreateRequest(new Uri(authority + "/robots.txt"));
                using (var response = request.GetResponse())
                using (var reader = new StreamReader(response.GetResponseStream()))
                {
                    return new RobotsTxt(reader.ReadToEnd(), _config.RobotsDotTextUserAgentString);
                }
            }
            catch (Exception)
            {
                // An error status, a timeout or a bad address gives an empty rule set that allows
                // every path.
                return new RobotsTxt("", null);
            }
        }

        #endregion

        #region Helpers

        private bool IsBlocked(string host)
        {
            host = host.ToLowerInvariant();
            // Enumerating a ConcurrentDictionary takes no lock
            foreach (var blocked in _blocked)
            {
                // For example, blocking "example.com" matches "example.com" and "shop.example.com"
                // but not "myexample.com", because of the "." prefix.
                if (host == blocked.Key || host.EndsWith("." + blocked.Key))
                {
                    return true;
                }
            }

            return false;
        }

        private static bool IsSearchEngine(Uri uri)
        {
            string host = uri.Host.ToLowerInvariant();
            // Substring test on the lowercased host against the list at the top of the class.
            return SearchEngines.Any(s => host.Contains(s));
        }

        private static string StripWww(string host)
        {
            return host.StartsWith("www.") ? host.Substring(4) : host;
        }

        private void Raise<T>(EventHandler<T> handler, T args)
        {
            if (handler == null)
            {
                return;
            }

            // Each handler is called separately, so one that throws is logged and the others still
            // run; all run on the calling thread.
            foreach (EventHandler<T> single in handler.GetInvocationList())
            {
                try
                {
                    single(this, args);
                }
                catch (Exception ex)
                {
                    Log.Debug("Event handler failed: " + ex.Message);
                }
            }
        }

        #endregion
    }

    /// <summary>
    /// Allow/Disallow rules of the robots.txt group for one user agent (else "*"). The longest
    /// matching path prefix wins; on a tie Allow wins.
    /// </summary>
    internal class RobotsTxt
    {
        /// <summary>
        /// Rules of the chosen groups as path prefix and true for Allow, false for Disallow.
        /// </summary>
        private readonly List<KeyValuePair<string, bool>> _rules = new List<KeyValuePair<string, bool>>();

        public RobotsTxt(string text, string userAgent)
        {
            var groups = new List<KeyValuePair<List<string>, List<KeyValuePair<string, bool>>>>();
            List<string> agents = null;
            List<KeyValuePair<string, bool>> rules = null;
            bool lastWasAgent = false;
            // Splits on '\n' only; a trailing '\r' is removed by the Trim calls below.
            foreach (var rawLine in text.Split('\n'))
            {
                // Everything after a '#' is a comment.
                string line = rawLine.Split('#')[0];
                int colon = line.IndexOf(':');
                if (colon < 0)
                {
                    continue;
                }

                string field = line.Substring(0, colon).Trim().ToLowerInvariant();
                string value = line.Substring(colon + 1).Trim();
                if (field == "user-agent")
                {
                    // Consecutive User-agent lines share one group; a User-agent line after any
                    // other line starts a new group.
                    if (!lastWasAgent)
                    {
                        agents = new List<string>();
                        rules = new List<KeyValuePair<string, bool>>();
                        groups.Add(new KeyValuePair<List<string>, List<KeyValuePair<string, bool>>>(agents, rules));
                    }

                    agents.Add(value.ToLowerInvariant());
                    lastWasAgent = true;
                    continue;
                }

                lastWasAgent = false;
                // An empty Disallow allows everything, so it adds no rule
                if (rules != null && (field == "allow" || field == "disallow") && value.Length > 0)
                {
                    // A trailing '*' is cut so "/private*" works as the prefix "/private".
                    rules.Add(new KeyValuePair<string, bool>(value.TrimEnd('*'), field == "allow"));
                }
            }

            string ua = (userAgent ?? "").ToLowerInvariant();
            // A group is chosen if any of its non-"*" agent names is a substring of our lowercased
            // user agent; with "abot", a group for "bot" is chosen too. Several chosen groups are
            // merged.
            var chosen = groups.Where(g => ua.Length > 0 && g.Key.Any(a => a != "*" && a.Length > 0 && ua.Contains(a))).ToList();
            if (chosen.Count == 0)
            {
                // The "*" groups apply only when no named group matched.
                chosen = groups.Where(g => g.Key.Contains("*")).ToList();
            }

            _rules = chosen.SelectMany(g => g.Value).ToList();
        }

        public bool IsAllowed(string pathAndQuery)
        {
            int bestLength = -1;
            bool allowed = true;
            foreach (var rule in _rules)
            {
                // Ordinal prefix test. For example, with Disallow "/a" and Allow "/a/b", the path
                // "/a/b/c" matches both and the longer Allow wins, while "/a/x" is disallowed.
                if (pathAndQuery.StartsWith(rule.Key, StringComparison.Ordinal)
                    && (rule.Key.Length > bestLength || (rule.Key.Length == bestLength && rule.Value)))
                {
                    bestLength = rule.Key.Length;
                    allowed = rule.Value;
                }
            }

            // With no matching rule, the path is allowed.
            return allowed;
        }
    }
}
