using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Text;
using Abot.Poco;

namespace Abot.Core
{
    /// <summary>
    /// The Scheduler members the crawler calls, with Scheduler's signatures.
    /// </summary>
    public interface IScheduler : IDisposable
    {
        int Count { get; }
        long DBCount { get; }
        bool CrawlStopReported { get; set; }
        bool IsOnlyParseURLHaving { get; set; }
        PageToCrawl GetNext();
        void AddPageCrawlQ(PageToCrawl page);
        void AddLinkstoDB(PageToCrawl page);
        bool AddKnownUri(Uri uri);
        void ProcessedPagesQueque(long id);
        bool RemoveDomain(string domain, bool bRemoveFromList = false);
        bool SetURLMustHaveFilter(List<string> PageUrlMustHaveList);
        int NonSearchEngineURLinQ();
        bool DbOperation(bool bpageInsert, bool stop = false, bool processedPages = false);
        bool CloseDbConnection();
    }

    public interface ICrawledUrlRepository : IDisposable
    {
        // true if the address was new
        bool AddIfNew(Uri uri);
        // -1 if already known, else the address's id (used as UriPrime)
        long AddIfNewOne(Uri uri);
        bool Contains(Uri uri);
    }

    public interface IPagesToCrawlRepository
    {
    }

    /// <summary>
    /// In-memory set of 64-bit address hashes. The hash is FNV-1a over the UTF-8 AbsoluteUri, made
    /// non-negative, so an id is the same in every run.
    /// </summary>
    public class CompactCrawledUrlRepository : ICrawledUrlRepository
    {
        private readonly ConcurrentDictionary<long, byte> _urls = new ConcurrentDictionary<long, byte>();

        public bool AddIfNew(Uri uri)
        {
            return _urls.TryAdd(Hash(uri), 0);
        }

        public long AddIfNewOne(Uri uri)
        {
            long hash = Hash(uri);
            return _urls.TryAdd(hash, 0) ? hash : -1;
        }

        public bool Contains(Uri uri)
        {
            return _urls.ContainsKey(Hash(uri));
        }

        public void Dispose()
        {
            _urls.Clear();
        }

        private static long Hash(Uri uri)
        {
            ulong hash = 14695981039346656037UL;
            foreach (byte b in Encoding.UTF8.GetBytes(uri.AbsoluteUri))
            {
                hash = (hash ^ b) * 1099511628211UL;
            }
            return (long)(hash & long.MaxValue);
        }
    }
}
