using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net;

namespace Abot.Poco
{
    /// <summary>
    /// A page waiting to be crawled. RowIndex is the UriPrime before the link is stored and the
    /// SQLite ROWID once Scheduler loads it back.
    /// </summary>
    [Serializable]
    public class PageToCrawl
    {
        public PageToCrawl(Uri uri)
        {
            Uri = uri;
        }

        public Uri Uri { get; set; }
        public Uri ParentUri { get; set; }
        public bool IsRetry { get; set; }
        public bool IsRoot { get; set; }
        public bool IsInternal { get; set; }
        public int CrawlDepth { get; set; }
        public long RowIndex { get; set; }
    }

    [Serializable]
    public class CrawledPage : PageToCrawl
    {
        public CrawledPage(Uri uri) : base(uri)
        {
        }

        // Decoded body text, "" when there is none
        public string RawContent { get; set; }
    }

    [Serializable]
    public class CrawlConfiguration
    {
        public CrawlConfiguration()
        {
            DownloadableContentTypes = "text/html";
            MaxConcurrentThreads = 10;
            MaxCrawlDepth = 100;
            IsExternalPageCrawlingEnabled = true;
            IsExternalPageLinksCrawlingEnabled = true;
            UserAgentString = "Mozilla/5.0 (Windows NT 10.0; Win64; x64)";
            RobotsDotTextUserAgentString = "abot";
            ConfigurationExtensions = new Dictionary<string, string>();
        }

        // 0 means no timeout; not enforced
        public int CrawlTimeoutSeconds { get; set; }
        // Comma separated; a body is reported only if its Content-Type contains one of these
        public string DownloadableContentTypes { get; set; }
        public bool IsExternalPageCrawlingEnabled { get; set; }
        public bool IsExternalPageLinksCrawlingEnabled { get; set; }
        // Roots have depth 0; links are followed from pages with depth below this
        public int MaxCrawlDepth { get; set; }
        public int MaxConcurrentThreads { get; set; }
        public bool IsRespectRobotsDotTextEnabled { get; set; }
        public string RobotsDotTextUserAgentString { get; set; }
        public bool IsUriRecrawlingEnabled { get; set; }
        // 0 = unlimited for the three limits below
        public int MaxPagesToCrawl { get; set; }
        public int MaxPagesToCrawlPerSearchEngine { get; set; }
        public int MaxPagesToCrawlPerDomain { get; set; }
        public int MinCrawlDelayPerDomainMilliSeconds { get; set; }
        public string UserAgentString { get; set; }
        // true = links are kept in the SQLite-backed Scheduler
        public bool IsSaveLinksEnabled { get; set; }
        // The form enforces this itself through DonotCrawlDomain
        public bool IsMaxEmailsPerDomainEnabled { get; set; }
        // null = no proxy
        public IWebProxy ProxyServer { get; set; }
        public Dictionary<string, string> ConfigurationExtensions { get; set; }
    }

    /// <summary>Raised once when the search-engine pages are done.</summary>
    public class SearchComplete : EventArgs
    {
    }

    /// <summary>Pages still queued when the crawl ended (a copy).</summary>
    public class PagesCrawlHistoryArgs : EventArgs
    {
        public ConcurrentQueue<PageToCrawl> _pagesToCrawl;
    }

    /// <summary>One page left unfinished when the crawl stopped.</summary>
    public class MyBackupLinksOnStopArg : EventArgs
    {
        public PageToCrawl page;
    }
}
