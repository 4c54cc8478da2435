/*
 * Runs the Abot crawler (PoliteWebCrawler) and its Scheduler against small HTTP sites that Site
 * serves on the loopback address. Each test builds a Site from a function that maps a path to a
 * page, then crawls it with a configuration from Config. Run collects the pages the crawler
 * reports through PageCrawlCompletedAsync. The test then compares the sorted paths with the hit
 * counts the Site recorded. The SQLite test runs the same crawl again inside a separate AppDomain
 * through DbCrawlRunner, which also drives a Scheduler directly.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Abot.Core;
using Abot.Crawler;
using Abot.Poco;
using Xunit;

public class AbotCoreTests
{
    // Pages served on 127.0.0.1: "/" -> a, b; "/a" -> c, b; "/b" -> a, c#x; "/c" -> d; "/d" -> e
    static string SmallSite(string path)
    {
        // Unknown paths give null, which Site answers with an empty 404. The links mix relative,
        // root-relative and unquoted hrefs, a fragment-only link and a mailto link.
        var links = new Dictionary<string, string>
        {
            { "/", "<a href=\"a\">a</a> <a href='/b'>b</a>" },
            { "/a", "<a href=\"/c\">c</a> <a href=b>b</a> <a href=\"#top\">top</a>" },
            { "/b", "<a href=\"/a\">a</a> <a href=\"/c#x\">c</a> <a href=\"mailto:x@y.z\">m</a>" },
            { "/c", "<a href=\"/d\">d</a>" },
            { "/d", "<a href=\"/e\">e</a>" },
            { "/e", "" }
        };
        // The body puts the path after "page", so a test can check that a reported page holds its
        // own content (e.g. "page /c").
        return links.ContainsKey(path) ? "<html><body>page " + path + " " + links[path] + "</body></html>" : null;
    }

    // Every page links to five deeper ones
    static string EndlessSite(string path)
    {
        // Trimming the slash keeps the root from giving "//1": "/" links to "/1".."/5", and "/3"
        // links to "/3/1".."/3/5". No path ever returns 404, so a crawl here ends only through its
        // depth or page limits.
        var p = path.TrimEnd('/');
        return "<html>" + string.Concat(Enumerable.Range(1, 5).Select(i => "<a href=\"" + p + "/" + i + "\">x</a>")) + "</html>";
    }

    static CrawlConfiguration Config(int depth)
    {
        // Only the depth varies between callers; tests change the other settings on the returned
        // object before building the crawler.
        return new CrawlConfiguration { MaxCrawlDepth = depth, MaxConcurrentThreads = 4, DownloadableContentTypes = "text/html, text/plain", UserAgentString = "AbotTest" };
    }

    static List<string> Run(PoliteWebCrawler crawler, Uri root)
    {
        var reported = new List<string>();
        // The event can fire from several crawl threads at once, hence the lock. Path and content
        // are joined with '|', so callers take the path as the text before the first '|'.
        crawler.PageCrawlCompletedAsync += (s, e) => { lock (reported) reported.Add(e.CrawledPage.Uri.AbsolutePath + "|" + e.CrawledPage.RawContent); };
        // The list is read as soon as Crawl returns, so these tests rely on Crawl running the
        // whole crawl before it returns.
        crawler.Crawl(root);
        return reported;
    }

    /// <summary>
    /// Public and static so DbCrawlRunner can call it from the other AppDomain. saveLinks sets
    /// IsSaveLinksEnabled, which switches the crawl to the SQLite-backed mode.
    /// </summary>
    public static string[] CrawlPaths(string root, bool saveLinks)
    {
        var config = Config(2);
        config.IsSaveLinksEnabled = saveLinks;
        // All nine optional collaborators are passed as null, so the crawler runs with what it
        // builds for itself.
        var crawler = new PoliteWebCrawler(config, null, null, null, null, null, null, null, null);
        return Run(crawler, new Uri(root)).Select(r => r.Split('|')[0]).OrderBy(p => p).ToArray();
    }

    [Fact]
    public void CrawlFollowsLinksToTheSetDepthAndReportsEachPageOnce()
    {
        using (var site = new Site(SmallSite))
        {
            var reported = Run(new PoliteWebCrawler(Config(2), null, null, null, null, null, null, null, null), new Uri(site.Root));

            // With depth 2, "/" is depth 0, /a and /b are depth 1, and /c is depth 2; /d would be
            // depth 3 and is left out.
            Assert.Equal(new[] { "/", "/a", "/b", "/c" }, reported.Select(r => r.Split('|')[0]).OrderBy(p => p));
            Assert.Contains(reported, r => r.StartsWith("/c|") && r.Contains("page /c"));
            // /c is linked both from /a and, as /c#x, from /b, yet it is fetched only once.
            Assert.Equal(1, site.Hits["/c"]);
            Assert.False(site.Hits.ContainsKey("/d"));
        }
    }

    [Fact]
    public void InvalidSeedsAndNullRootAreSkipped()
    {
        using (var site = new Site(SmallSite))
        {
            // Depth 0 limits the crawl to the seed pages themselves, so no link found on /a is
            // followed.
            var crawler = new PoliteWebCrawler(Config(0), null, null, null, null, null, null, null, null);
            // The unparsable string is dropped; only the second seed gets crawled.
            crawler.AddLinksToCrawl(new List<string> { "not a url", site.Root + "a" });

            // A null root adds no page of its own, so only the seed added above is reported.
            Assert.Equal(new[] { "/a" }, Run(crawler, null).Select(r => r.Split('|')[0]));
        }
    }

    /// <summary>
    /// A limit of 0 means no limit. (3,0,3) checks the crawl cap alone, (0,2,2) checks the per-host
    /// cap alone, and (5,4,4) checks that the smaller of the two wins.
    /// </summary>
    [Theory]
    [InlineData(3, 0, 3)]
    [InlineData(0, 2, 2)]
    [InlineData(5, 4, 4)]
    public void PageLimitsPerCrawlAndPerHostHold(int maxPages, int maxPerDomain, int expected)
    {
        using (var site = new Site(EndlessSite))
        {
            var config = Config(10);
            config.MaxPagesToCrawl = maxPages;
            config.MaxPagesToCrawlPerDomain = maxPerDomain;

            var reported = Run(new PoliteWebCrawler(config, null, null, null, null, null, null, null, null), new Uri(site.Root));

            Assert.Equal(expected, reported.Count);
            // Site does not count robots.txt, so matching hits to reported pages shows that no
            // page is fetched beyond a limit.
            Assert.Equal(expected, site.Hits.Values.Sum());
        }
    }

    [Fact]
    public void RobotsTxtGroupOfTheConfiguredAgentIsRespected()
    {
        // The "*" group disallows everything, while the Googlebot group disallows only /b.
        // Reaching any page at all shows that the configured agent picked its own group.
        Func<string, string> pages = p => p == "/robots.txt"
            ? "User-agent: *\nDisallow: /\n\nUser-agent: Googlebot\nDisallow: /b\nAllow: /\n" : SmallSite(p);
        using (var site = new Site(pages))
        {
            var config = Config(2);
            config.IsRespectRobotsDotTextEnabled = true;
            // Written in lower case against "Googlebot" in the file, so the group match must
            // ignore case.
            config.RobotsDotTextUserAgentString = "googlebot";

            var reported = Run(new PoliteWebCrawler(config, null, null, null, null, null, null, null, null), new Uri(site.Root));

            // /b is blocked, /c is still reached through /a, and /d is beyond depth 2.
            Assert.Equal(new[] { "/", "/a", "/c" }, reported.Select(r => r.Split('|')[0]).OrderBy(p => p));
        }
    }

    [Fact]
    public void StopCrawlerEndsCrawlAndReportsTheQueueBeforeTheBackups()
    {
        // Each page takes 300 ms, so the crawl of this endless site is still busy when it is
        // stopped.
        using (var site = new Site(EndlessSite, 300))
        {
            var config = Config(100);
            config.MaxConcurrentThreads = 2;
            var crawler = new PoliteWebCrawler(config, null, null, null, null, null, null, null, null);
            var order = new List<string>();
            int pending = -1;
            var childStarting = new ManualResetEventSlim();
            // The first depth-1 page starting means the root's links are queued, so the queue is
            // not empty at the stop.
            crawler.PageCrawlStartingAsync += (s, e) => { if (e.PageToCrawl.CrawlDepth == 1) childStarting.Set(); };
            // Records the queue size handed over when the crawler reports its history, to compare
            // with UrlInQueque after the stop.
            crawler.ELinksHisotry += (s, e) => { lock (order) order.Add("history"); pending = e._pagesToCrawl.Count; };
            crawler.MyBackupLinksOnStop += (s, e) => { lock (order) order.Add("backup"); };
            var thread = new Thread(() => crawler.Crawl(new Uri(site.Root)));
            thread.Start();

            Assert.True(childStarting.Wait(10000));
            var watch = Stopwatch.StartNew();
            // Calling StopCrawler twice must not block. Both calls together must return within a
            // second, even with 300 ms fetches in flight.
            crawler.StopCrawler();
            crawler.StopCrawler();
            Assert.True(watch.ElapsedMilliseconds < 1000);
            Assert.True(thread.Join(10000));

            // The history report comes before the backup event.
            Assert.Equal("history", order.First());
            Assert.Contains("backup", order);
            Assert.True(pending > 0);
            Assert.Equal(pending, crawler.UrlInQueque());
            // The peak number of overlapping page requests never exceeds MaxConcurrentThreads.
            Assert.True(site.MaxConcurrent <= 2);
        }
    }

    // The SQLite-backed crawl finds the pages of the in-memory one. Then the Scheduler on its own:
    // one without a database thread closes, a batch that fails to insert does not keep the links
    // after it out of the database, and a link whose address is a prefix of a queued one is stored.
    [Fact]
    public void SqliteBackedModeCrawlsTheSamePagesAsTheInMemoryOne()
    {
        using (var site = new Site(SmallSite))
        {
            // The in-memory crawl runs first in this domain; its paths are the expected ones for
            // the SQLite run.
            var inMemory = CrawlPaths(site.Root, false);
            // Scheduler names its database folder after the AppDomain name up to its first '.';
            // no shadow copy, so libe_sqlite3.so is found beside System.Data.SQLite.dll
            var domain = AppDomain.CreateDomain("Abot.DbCrawl", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory });
            try
            {
                // The runner is created inside the new domain; its calls are marshalled across to
                // it, and only strings and numbers come back.
                var runner = (DbCrawlRunner)domain.CreateInstanceAndUnwrap(typeof(DbCrawlRunner).Assembly.FullName, typeof(DbCrawlRunner).FullName);
                Assert.Equal(new[] { "/", "/a", "/b", "/c" }, inMemory);
                Assert.Equal(inMemory, runner.Crawl(site.Root));
                Assert.Equal(7, runner.StoreLinks());
            }
            finally
            {
                // Unloading in finally removes the domain even when an assertion fails.
                AppDomain.Unload(domain);
            }
        }
    }
}

/// <summary>
/// Derives from MarshalByRefObject so the test can call it in the other AppDomain through a proxy.
/// </summary>
public class DbCrawlRunner : MarshalByRefObject
{
    public string[] Crawl(string root)
    {
        return AbotCoreTests.CrawlPaths(root, true);
    }

    /// <summary>
    /// A Scheduler without a database thread closes; it leaves a new database. One without a
    /// database of its own stores links there: a full batch whose first link has no parent fails
    /// to insert, then the next 5 links and /ab and /a. The count stored is returned, or -1 when
    /// the first Scheduler does not close.
    /// </summary>
    public long StoreLinks()
    {
        // Runs in a task with a 5 s wait, so a Scheduler that never closes makes the method return
        // -1 instead of hanging the test.
        if (!System.Threading.Tasks.Task.Run(() => new Scheduler(false).CloseDbConnection()).Wait(5000))
            return -1;
        var root = new Uri("http://x.test/");
        var scheduler = new Scheduler();
        scheduler.AddPageCrawlQ(new PageToCrawl(root));
        scheduler.AddLinkstoDB(new PageToCrawl(new Uri(root, "orphan")));
        for (int i = 0; i < 1005; i++)
            scheduler.AddLinkstoDB(new PageToCrawl(new Uri(root, "p" + i)) { ParentUri = root });
        // /ab is added before /a, so /a is a prefix of a link already waiting.
        scheduler.AddLinkstoDB(new PageToCrawl(new Uri(root, "ab")) { ParentUri = root });
        scheduler.AddLinkstoDB(new PageToCrawl(new Uri(root, "a")) { ParentUri = root });
        scheduler.DbOperation(true);
        return scheduler.DBCountLast();
    }
}

/// <summary>
/// An HTTP server on a free loopback port. It serves the pages from a function, counts the hits for
/// each path, and records the peak number of page requests in flight.
/// </summary>
sealed class Site : IDisposable
{
    private readonly HttpListener _listener = new HttpListener();
    private readonly Func<string, string> _pages;
    private readonly int _delay;
    private int _current;
    public readonly ConcurrentDictionary<string, int> Hits = new ConcurrentDictionary<string, int>();
    public readonly string Root;
    public int MaxConcurrent;

    public Site(Func<string, string> pages, int delayMs = 0)
    {
        _pages = pages;
        _delay = delayMs;
        // Port 0 lets the OS choose a free port. The probe is stopped so HttpListener can bind
        // that same port.
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        Root = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
        probe.Stop();
        _listener.Prefixes.Add(Root);
        _listener.Start();
        // A background thread does not keep the test process alive.
        new Thread(Serve) { IsBackground = true }.Start();
    }

    private void Serve()
    {
        // Once Dispose closes the listener, GetContext throws, and the loop returns.
        while (_listener.IsListening)
        {
            try
            {
                var context = _listener.GetContext();
                // Each request is answered on the thread pool, so slow answers overlap and
                // concurrency can be measured.
                ThreadPool.QueueUserWorkItem(_ => Answer(context));
            }
            catch (Exception)
            {
                return;
            }
        }
    }

    private void Answer(HttpListenerContext context)
    {
        try
        {
            string path = context.Request.Url.AbsolutePath;
            string body = _pages(path);
            // robots.txt is neither counted nor delayed, so the hit counts and the peak
            // concurrency cover pages only.
            if (path != "/robots.txt")
            {
                Hits.AddOrUpdate(path, 1, (k, n) => n + 1);
                int now = Interlocked.Increment(ref _current);
                if (now > MaxConcurrent) MaxConcurrent = now;
                // The counter stays raised for the whole delay, so requests that arrive during it
                // show up as overlapping.
                Thread.Sleep(_delay);
                Interlocked.Decrement(ref _current);
            }

            // A null page becomes a 404 with an empty body.
            context.Response.StatusCode = body == null ? 404 : 200;
            // Paths ending in .txt, such as robots.txt, go out as text/plain, and all others as
            // HTML. Both types are in Config's DownloadableContentTypes.
            context.Response.ContentType = path.EndsWith(".txt") ? "text/plain" : "text/html; charset=utf-8";
            var bytes = Encoding.UTF8.GetBytes(body ?? "");
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }
        catch (Exception)
        {
        }
    }

    public void Dispose()
    {
        // Closing the listener also ends Serve, since the pending GetContext throws.
        _listener.Close();
    }
}
