/*
 * Keeps a crawl frontier in two in-memory queues backed by a SQLite table, so discovered links
 * outlive a restart and memory use stays bounded. Producers call AddLinkstoDB, which parks new
 * links in linksListQ. A background DbThread writes them to tblLinks with status 0, refills the
 * memory queues with the shallowest unfetched rows (marking them status 1), and writes ids
 * reported through ProcessedPagesQueque as status 2. Consumers take work from GetNext, which
 * prefers the keyword queue when filtering is on and caps pages per host using counters released
 * through RemoveDomain. Every database call goes through DbOperation under one lock, and shutdown
 * needs CrawlStopReported set before CloseDbConnection waits for the final flush.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Abot.Poco;

namespace Abot.Core
{
    /// <summary>
    /// Row status in tblLinks moves 0 (stored, not yet loaded) to 1 (loaded into a memory queue) to
    /// 2 (processed or removed). The in-memory queues and the table are kept apart by the ROWID
    /// carried in PageToCrawl.RowIndex.
    /// </summary>
    [Serializable]
    public class Scheduler : IScheduler, IDisposable
    {
        /// <summary>
        /// When true, CreateNewDatabase keeps the existing database file instead of archiving it,
        /// and the rows left in status 1 by the previous run are reloaded into memory.
        /// </summary>
        public bool LoadLastSearch { get; set; }
        #region Fields

        private bool _allowUriRecrawling;
        /// <summary>
        /// Deduplicates addresses before they reach linksListQ. Its AddIfNewOne result becomes the
        /// UriPrime column, which is UNIQUE in the table.
        /// </summary>
        private ICrawledUrlRepository _crawledUrlRepo;

        /// <summary>
        /// This is static, so the value set by the last constructed instance decides the folder
        /// that GetTempFilePath uses for every instance.
        /// </summary>
        private static string _autoSaveDirectory = "";

        /// <summary>
        /// This is also static. It switches the application folder name used by GetTempFilePath
        /// for every instance.
        /// </summary>
        private static bool _bPhoneExtractorOnly = false;

        /// <summary>
        /// One shared connection, used by the constructor thread, DbThread and the public DB
        /// methods. Work that reaches it through DbOperation is serialized by _DBLock.
        /// </summary>
        private SQLiteConnection _mDbConnection;

        // SQL Query text
        private const string SqlInsertQuery =
            "INSERT INTO [tblLinks] ([UriPrime], [Uri], [ParentUri], [IsRetry], [IsRoot],[IsInternal], [CrawlDepth], [status]) VALUES (@UriPrime, @Uri, @ParentUri, @IsRetry, @IsRoot,@IsInternal, @CrawlDepth,@Status);";

        /// <summary>
        /// Fetches at most 100 unfetched rows per call, shallowest CrawlDepth first, so the refill
        /// reaches near pages before deeper ones.
        /// </summary>
        private const string sqlNotFetched = "select ROWID, * from tblLinks where status = 0 ORDER BY CrawlDepth limit 100";
        /// <summary>
        /// Status-1 rows are pages that had been moved to memory but were never reported processed.
        /// There is no limit here, so a resume reloads all of them at once.
        /// </summary>
        private const string sqlAlreadyFetched = "select ROWID, * from tblLinks where status = 1 ORDER BY CrawlDepth";

        // this is total url count fecthed from database
        private long totalURLInDB;


        /// <summary>
        /// Started only by the six-argument constructor. CloseDbConnection waits on DbThreadEnded
        /// only when this is not null.
        /// </summary>
        private Thread dbThread;

        // this is total url count processed
        private long totalURLProcessed;

        /// <summary>
        /// Zero means the database is usable. 1 means the file could not be created, 2 means no
        /// open connection, and 3 means the table could not be created. The constructors and
        /// several DB methods set it.
        /// </summary>
        private long _errorNo;

        /// <summary>
        /// Set once the stop-mode DbOperation has written every queued processed id. After that,
        /// DBCountLast re-reads both counters from the table.
        /// </summary>
        private bool _bstopProcessed;

        /// <summary>
        /// Set when DbThread returns, whether it finished normally or through its catch.
        /// CloseDbConnection polls it before closing the connection.
        /// </summary>
        private bool DbThreadEnded;

        /// <summary>
        /// Main work queue for GetNext. GetLink and ReadDbLinksInMiddleState fill it from the
        /// table, and AddPageCrawlQ adds pages straight to it without storing them.
        /// </summary>
        private ConcurrentQueue<PageToCrawl> _pagesToCrawl = new ConcurrentQueue<PageToCrawl>();
        /// <summary>
        /// Holds pages whose URL contains a must-have keyword. It is only used while
        /// IsOnlyParseURLHaving is true, and GetNext drains it before the main queue.
        /// </summary>
        private ConcurrentQueue<PageToCrawl> _priorityPagesToCrawl = new ConcurrentQueue<PageToCrawl>();

        // Processed Pages Id Waiting to be Marked in BD as Processed  
        private ConcurrentQueue<long> _processedPagesIds = new ConcurrentQueue<long>();

        private ConcurrentDictionary<string, object> _scheduledOrCrawled = new ConcurrentDictionary<string, object>();
        /// <summary>
        /// Maps a host to the number of pages GetNext has handed out for it that RemoveDomain has
        /// not yet released. A host's entry never stays at zero, because RemoveDomain drops it at
        /// one.
        /// </summary>
        private ConcurrentDictionary<string, int> _currentDomainsConnected = new ConcurrentDictionary<string, int>();

        // MustHaveKeyworkListPageUrl
        protected List<string> _PageUrlMustHaveList = new List<string>();

        // Set this to a big value ot to limit memory usage
        private int maxPagesInQ = 30000;

        /// <summary>
        /// Links accepted by AddLinkstoDB and waiting for DbThread to insert them. AddLinkstoDB
        /// blocks its caller while this holds more than 10000.
        /// </summary>
        private ConcurrentQueue<PageToCrawl> linksListQ = new ConcurrentQueue<PageToCrawl>();

        // Avoid Overlapping insert/read on the table so that no corruption of tables
        private object _DBLock = new object();

        // Concurrent maximum connections per domain
        private int maxConnectionsPerDomain = 10;
        private string[] strSearchEngineList = new string[]
        {
            "ask.com",
            "google.",
            "bing.",
            "baidu.com",
            "yandex.ru",
            "yahoo.",
            "rambler.ru",
            "mail.ru"
        };

        #endregion Fields

        #region Constructors and methods

        /// <summary>
        /// Sets only the recrawl flag and the URL repository, falling back to a new compact
        /// repository. No database file is opened and no DbThread is started, so the DB-backed
        /// members have no connection until one of them connects on demand.
        /// </summary>
        public Scheduler(bool allowUriRecrawling, ICrawledUrlRepository crawledUrlRepo, IPagesToCrawlRepository pagesToCrawlRepo)
        {
            _allowUriRecrawling = allowUriRecrawling;
            // With a null repository argument, a compact repository is used in its place.
            _crawledUrlRepo = crawledUrlRepo ?? new CompactCrawledUrlRepository();
        }

        /// <summary>
        /// Chains to the three-argument constructor with recrawling off and the default repository.
        /// </summary>
        public Scheduler() : this(false, null, null)
        {
        }

        /// <summary>
        /// Opens or creates the database and, when lastSearch is true and setup succeeded, reads
        /// the counters and loads up to 100 status-0 rows once. It starts no DbThread and leaves
        /// _crawledUrlRepo unset.
        /// </summary>
        public Scheduler(bool lastSearch)
        {
            try
            {
                LoadLastSearch = lastSearch;

                // The three steps run in order and each depends on the last. The first one that
                // fails records its code in _errorNo: 1 for the file, 2 for the connection, 3 for
                // the table.
                if (CreateNewDatabase())
                {
                    if (ConnectToDatabase())
                    {
                        if (!CreateTable())
                        {
                            Interlocked.Exchange(ref _errorNo, 3);
                        }
                    }
                    else
                    {
                        Interlocked.Exchange(ref _errorNo, 2);
                    }
                }
                else
                {
                    Interlocked.Exchange(ref _errorNo, 1);
                }

                // Only a resumed search with a working database loads stored rows here.
                // DbOperation(false, false) runs GetLink, which marks the loaded rows status 1.
                if (Interlocked.Read(ref _errorNo) == 0 && LoadLastSearch)
                {
                    GetDbCounterProcessed();
                    GetDbCounterToBeProcessed();
                    DbOperation(false, false);
                }
            }
            catch (Exception exception)
            {
                Trace.WriteLine(@"Exception: {0}", exception.Message);
                Trace.Flush();
            }
        }

        /// <summary>
        /// Replaces the keyword list in place, so GetURLMustHaveFilter callers keep seeing the same
        /// object. It returns false only if Add throws. A null argument throws from the foreach,
        /// which sits outside the try.
        /// </summary>
        public bool SetURLMustHaveFilter(List<string> PageUrlMustHaveList)
        {
            // clear old data
            if (_PageUrlMustHaveList != null && _PageUrlMustHaveList.Any())
            {
                _PageUrlMustHaveList.Clear();
            }

            foreach (var keyword in PageUrlMustHaveList)
            {
                try
                {
                    _PageUrlMustHaveList.Add(keyword);
                }
                catch
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Returns the live list, not a copy. A caller's edits therefore change what
        /// IsPageOfPriorityQ matches from then on.
        /// </summary>
        public List<string> GetURLMustHaveFilter()
        {
            return _PageUrlMustHaveList;
        }

        /// <summary>
        /// Main constructor. It sets the static folder settings first, because CreateNewDatabase
        /// and ConnectToDatabase locate the file through GetTempFilePath. It then prepares the
        /// database and starts the background DbThread, which does the resume loading itself.
        /// </summary>
        public Scheduler(bool allowUriRecrawling, bool saveLinks, bool lastSearch, int ConnectionsPerDomain, string autoSaveDirectory, bool phonExtractorOnly)
        {
            // Both fields are static, so this call also moves the database folder and app-name
            // choice for any other Scheduler instance in the process.
            _autoSaveDirectory = autoSaveDirectory;
            _bPhoneExtractorOnly = phonExtractorOnly;
            _crawledUrlRepo = new CompactCrawledUrlRepository();


            // Zero or a negative value keeps the default of 10 concurrent pages per host.
            if (ConnectionsPerDomain > 0)
            {
                maxConnectionsPerDomain = ConnectionsPerDomain;
            }

            _allowUriRecrawling = allowUriRecrawling;
            LoadLastSearch = lastSearch;
            if (CreateNewDatabase())
            {
                if (ConnectToDatabase())
                {
                    if (!CreateTable())
                    {
                        Interlocked.Exchange(ref _errorNo, 3);
                    }
                }
                else
                {
                    Interlocked.Exchange(ref _errorNo, 2);
                }
            }
            else
            {
                Interlocked.Exchange(ref _errorNo, 1);
            }

            // A background thread does not keep the process alive. CloseDbConnection is what waits
            // for its final flush.
            dbThread = new Thread(DbThread);
            dbThread.IsBackground = true;
            dbThread.Start();
        }

        /// <summary>
        /// Prunes archived databases in the history folder. Only files matching the archive prefix
        /// whose last write is more than 7 days old are deleted. Any exception ends the loop
        /// silently, leaving the remaining old files for the next run.
        /// </summary>
        private void RemoveOldFiles()
        {
            try
            {
                if (Directory.Exists(GetTempFilePath("HistoryDB")))
                {
                    var dir = new DirectoryInfo(GetTempFilePath("HistoryDB"));
                    // The trailing wildcard matches the timestamp-suffixed names made by
                    // CreateNewDatabase.
                    var filesToDelete =
                        dir.GetFiles("CuteWebExtractor.adb*")
                            .Where(file => DateTime.UtcNow - file.LastWriteTimeUtc > TimeSpan.FromDays(7));

                    foreach (var file in filesToDelete)
                    {
                        File.Delete(file.FullName);
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Prepares the database file and returns false only if an exception escapes. A resumed
        /// search keeps the existing file. Otherwise an existing file is first archived into
        /// HistoryDB, and a missing file is created empty.
        /// </summary>
        private bool CreateNewDatabase()
        {
            try
            {
                // GetTempFilePath also creates the folder, so this check only has to decide
                // whether the file itself exists.
                if (File.Exists(GetTempFilePath("CuteWebExtractor.adb")))
                {
                    if (!LoadLastSearch)
                    {
                        var fileCreationDate = File.GetLastWriteTime(GetTempFilePath("CuteWebExtractor.adb"));
                        if (!Directory.Exists(GetTempFilePath("HistoryDB")))
                        {
                            Directory.CreateDirectory(GetTempFilePath("HistoryDB"));
                        }

                        try
                        {
                            // The archive name appends the last-write time as zero-padded digits
                            // in brackets, year (4) then month, day, hour, minute and second (2
                            // each). Month 3 becomes 03, so the names sort in time order.
                            File.Move(GetTempFilePath("CuteWebExtractor.adb"),
                                GetTempFilePath(@"HistoryDB/CuteWebExtractor.adb") + "[" +
                                fileCreationDate.Year.ToString().PadLeft(4, '0') +
                                fileCreationDate.Month.ToString().PadLeft(2, '0') +
                                fileCreationDate.Day.ToString().PadLeft(2, '0') +
                                fileCreationDate.Hour.ToString().PadLeft(2, '0') +
                                fileCreationDate.Minute.ToString().PadLeft(2, '0') +
                                fileCreationDate.Second.ToString().PadLeft(2, '0') + "]");
                            RemoveOldFiles();
                        }
                        catch (Exception e)
                        {
                        }
                        // If the move above failed and was swallowed, the old file is still
                        // present. No new file is created, and the previous run's rows stay in
                        // use.
                        if (!File.Exists(GetTempFilePath("CuteWebExtractor.adb")))
                        {
                            SQLiteConnection.CreateFile(GetTempFilePath("CuteWebExtractor.adb"));
                        }
                    }

                    return true;
                }
                // First run, or the file was already gone: old archives are pruned and an empty
                // database file is created.
                RemoveOldFiles();

                SQLiteConnection.CreateFile(GetTempFilePath("CuteWebExtractor.adb"));

                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Creates tblLinks and an index on status if they do not exist. Because the statements use
        /// IF NOT EXISTS, it is harmless on a resumed database. UriPrime is UNIQUE, so inserting a
        /// repeated value fails. The method needs an open connection and reports its absence as
        /// error 2.
        /// </summary>
        private bool CreateTable()
        {
            try
            {
                const string sCreateTable =
                    @"create table IF NOT EXISTS tblLinks (UriPrime INTEGER UNIQUE, Uri varchar(1000), ParentUri varchar(1000), IsRetry bool, IsRoot bool, IsInternal bool, CrawlDepth int, status TINYINT)";
                if (_mDbConnection == null || !_mDbConnection.State.HasFlag(ConnectionState.Open))
                {
                    Interlocked.Exchange(ref _errorNo, 2);
                    return false;
                }

                var createComand = new SQLiteCommand(sCreateTable, _mDbConnection);
                // The status index is created only when the table statement reports a non-negative
                // count. Every refill, count and update filters on status.
                if (createComand.ExecuteNonQuery() > -1)
                {
                    createComand =
                        new SQLiteCommand(
                            @"CREATE INDEX IF NOT EXISTS iStaus_Index ON tblLinks(status);",
                            _mDbConnection);
                    createComand.ExecuteNonQuery();
                }


                createComand?.Dispose();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        ///     This method create a connection to SQLite DB and if not exist creates new one
        /// </summary>
        private bool ConnectToDatabase()
        {
            try
            {
                // An already open connection is reused, so the many callers that reconnect on
                // demand do not open a second one.
                if (_mDbConnection != null && _mDbConnection.State == ConnectionState.Open)
                {
                    return true;
                }

                // The connection string points at the same file CreateNewDatabase prepared, using
                // SQLite format version 3.
                _mDbConnection =
                    new SQLiteConnection("Data Source=" + GetTempFilePath("CuteWebExtractor.adb") + ";Version=3;");
                _mDbConnection.Open();
                if (_mDbConnection != null && _mDbConnection.State == ConnectionState.Open)
                {
                    return true;
                }

                Trace.WriteLine("SQL connection is not open");
                return false;
            }
            catch (Exception ex)
            {
                Trace.WriteLine("SQL connection Exception {0}", ex.Message);
                return false;
            }
        }


        /// <summary>
        /// Blocks until DbThread, where one was started, has finished its final flush, then closes
        /// the connection. CrawlStopReported must already be true, or this waits forever. It always
        /// returns true.
        /// </summary>
        public bool CloseDbConnection()
        {
            try
            {
                if (_mDbConnection == null)
                {
                    return true; // already closed  
                }
                else
                {
                    try
                    {
                        // The counters are read from the table before waiting, so DBCountLast has
                        // current values after the close.
                        GetDbCounterProcessed();
                        GetDbCounterToBeProcessed();
                        // Polls every 100 ms. DbThread sets DbThreadEnded only after its stop-mode
                        // flush, so every processed id has been written before the connection is
                        // closed.
                        while (dbThread != null && !DbThreadEnded)
                        {
                            Thread.Sleep(100);
                        }
                        try
                        {
                            if (_mDbConnection.State != ConnectionState.Closed)
                            {
                                _mDbConnection?.Close();
                            }
                        }
                        catch
                        {
                        }

                        _mDbConnection?.Dispose();
                    }
                    catch (Exception ex)
                    {
                    }

                    Trace.WriteLine("SQL connection closed");
                    // Running a collection and then pending finalizers lets any SQLite objects not
                    // yet disposed release their hold on the database file.
                    GC.Collect();
                    GC.WaitForPendingFinalizers();
                }
                Trace.Flush();
            }
            catch (Exception exception)
            {
                Trace.WriteLine("SQL connection Error Exception {0}", exception.Message);
            }

            return true;
        }

        /// <summary>
        /// Marks every row whose Uri contains the domain as status 2, so it will never be loaded
        /// again. The LIKE pattern wraps the text in %, so "example.com" also matches
        /// "myexample.com" and any URL carrying it in its path. The counters are left unchanged
        /// until they are next read from the table.
        /// </summary>
        public void RemoveDomainFromDB(string domain)
        {
            int rowsAffected = 0;
            try
            {
                if (_mDbConnection == null || _mDbConnection.State != ConnectionState.Open)
                {
                    if (!ConnectToDatabase())
                    {
                        return;
                    }
                }

                // The status != 2 filter skips rows that are already finished.
                var strSQL = "UPDATE [tblLinks] SET status = 2 where status != 2 and Uri like @Domain";

                if (_mDbConnection != null)
                {
                    using (var SQLTransaction = _mDbConnection.BeginTransaction())
                    {
                        using (var commandMarkRowsAsProcessed = _mDbConnection.CreateCommand())
                        {
                            commandMarkRowsAsProcessed.CommandText = strSQL;
                            // Passing the pattern as a parameter keeps the domain text out of the
                            // SQL itself.
                            commandMarkRowsAsProcessed.Parameters.AddWithValue("@Domain", "%" + domain + "%");
                            try
                            {
                                rowsAffected += commandMarkRowsAsProcessed.ExecuteNonQuery();
                            }
                            catch (Exception e)
                            {
                                Console.Write("e" + e.Message);
                            }

                            commandMarkRowsAsProcessed?.Dispose();
                        }

                        SQLTransaction.Commit();
                        SQLTransaction.Dispose();
                    }
                }
            }
            catch (Exception exception)
            {
            }
        }

        /// <summary>
        ///     Reads count of url fetched from previous search in previous run of application
        /// </summary>
        /// <returns></returns>
        private void GetDbCounterProcessed()
        {
            try
            {
                if (_mDbConnection == null)
                {
                    return;
                }

                // Status 2 covers both pages reported processed and rows removed by
                // RemoveDomainFromDB.
                var sqlGetCount = new SQLiteCommand(@"select count(*) from tblLinks where status=2", _mDbConnection);
                SQLiteDataReader reader = sqlGetCount.ExecuteReader();
                while (reader.Read())
                {
                    // Only the first row is read, and count(*) returns exactly one.
                    // Convert.ToInt32 throws for counts above the int range, which the catch logs,
                    // leaving the counter unchanged.
                    Interlocked.Exchange(ref totalURLProcessed,
                        Convert.ToInt32(reader[0].ToString())); //so far processed or skipped
                    break;
                }

                reader?.Close();
                reader?.Dispose();

                sqlGetCount?.Dispose();
            }
            catch (Exception ex)
            {
                Trace.Write("Error {0}", ex.Message);
            }
        }

        /// <summary>
        /// Sets totalURLInDB to the number of rows not yet finished, meaning status 0 or 1.
        /// </summary>
        private void GetDbCounterToBeProcessed()
        {
            try
            {
                if (_mDbConnection == null)
                {
                    return;
                }

                // In SQLite, || joins text, so the filter is the text of two 0/1 comparisons read
                // as a number. Status 0 gives "10" (true), status 1 gives "01" (true), and status
                // 2 gives "00" (false). Only status 0 and 1 rows are counted.
                var sqlGetCount =
                    new SQLiteCommand(@"select count(*) from tblLinks where status=0 || status=1", _mDbConnection);
                SQLiteDataReader reader = sqlGetCount.ExecuteReader();
                while (reader.Read())
                {
                    Interlocked.Exchange(ref totalURLInDB, Convert.ToInt32(reader[0].ToString()));
                    break;
                }


                reader?.Close();
                reader?.Dispose();

                sqlGetCount?.Dispose();
            }
            catch (Exception ex)
            {
                Trace.Write("Error {0}", ex.Message);
            }
        }

        /// <summary>
        ///     Insert new uri to DB in some maximum number
        /// </summary>
        /// <returns></returns>
        private bool InsertLinks()
        {
            try
            {
                if (_mDbConnection == null || _mDbConnection.State != ConnectionState.Open)
                {
                    if (!ConnectToDatabase())
                    {
                        Interlocked.Exchange(ref _errorNo, 2);
                        return false;
                    }
                }

                // An empty queue still counts as success, so DbThread's loop goes on normally.
                if (linksListQ.Count < 1)
                {
                    return true;
                }

                // All batches of one call share a single transaction, committed at the end. The
                // per-page count queries see the rows inserted earlier in the same call.
                using (var SQLTransaction = _mDbConnection.BeginTransaction())
                {
                    using (var commandInsertNewRow = _mDbConnection.CreateCommand())
                    {
                        commandInsertNewRow.CommandText = SqlInsertQuery;

                        var pendingPages = new List<PageToCrawl>();
                        // A batch is flushed once batchCount exceeds this value, that is, after
                        // 1001 accepted pages.
                        const int maximum = 1000;
                        int batchCount = 0;

                        // Holds the UriPrime values of the current batch, so two queued pages with
                        // the same value are not both inserted. The lookup is linear in the batch
                        // size.
                        var batchUriPrimes = new LinkedList<long>();
                        int fullBatches = 0;

                        // At most three full batches are written per call, about 3003 pages, so
                        // the lock is released for refills and status updates. Example: 2500
                        // queued pages give batches of 1001 and 1001, then 498 flushed after the
                        // loop.
                        while (linksListQ.Count > 0 && fullBatches < 3)
                        {
                            PageToCrawl page = null;
                            if (linksListQ.TryDequeue(out page))
                            {
                                var thisUriPrime = page.RowIndex;

                                // The shared command is switched to this count query.
                                // InsertPendingPages sets the insert text back and clears the
                                // parameters before each flush.
                                commandInsertNewRow.CommandText = "SELECT count(*) FROM tblLinks WHERE UriPrime='" +
                                                                  thisUriPrime + @"'";
                                // A page is skipped if its UriPrime is already stored or already
                                // in this batch. Skipped pages have been dequeued, so they are
                                // simply dropped.
                                if (
                                    Convert.ToInt32(commandInsertNewRow.ExecuteScalar()) != 1 &&
                                    !batchUriPrimes.Contains(thisUriPrime))
                                {

                                    batchUriPrimes.AddLast(thisUriPrime);

                                    pendingPages.Add(page);
                                    batchCount++;
                                    // On a flush, totalURLInDB grows by the rows actually
                                    // inserted, keeping DBCount in step without a new count query.
                                    if (batchCount > maximum)
                                    {
                                        try
                                        {
                                            // Once DbThread has ended, flushed batches stop
                                            // counting toward the limit of three, so a later call
                                            // drains the whole queue.
                                            if (!DbThreadEnded)
                                            {
                                                fullBatches++;
                                            }

                                            int rowsAffected = InsertPendingPages(commandInsertNewRow, pendingPages);
                                            if (rowsAffected > 0)
                                            {
                                                Interlocked.Add(ref totalURLInDB, rowsAffected);
                                            }

                                            // reset query
                                            batchCount = 0;

                                            batchUriPrimes.Clear();
                                            pendingPages.Clear();


                                            // The memory queues are short and the table holds
                                            // unloaded rows, so the call returns early. The
                                            // remaining links wait for the next call, and DbThread
                                            // can refill first.
                                            if (_pagesToCrawl.Count + _priorityPagesToCrawl.Count < maxPagesInQ
                                                && Interlocked.Read(ref totalURLInDB) - Interlocked.Read(ref totalURLProcessed) >
                                                _pagesToCrawl.Count + _priorityPagesToCrawl.Count
                                            )
                                            {
                                                // Add nore page so return for next chunk
                                                break;
                                            }

                                            // More than 100 processed ids are waiting, so the call
                                            // returns early. DbThread can then write them as
                                            // status 2 before more inserts.
                                            if (_processedPagesIds.Count > 100) // Do this operation in parts
                                            {
                                                // this will block otherwise
                                                break;
                                            }
                                        }
                                        catch (Exception exi)
                                        {
                                            Console.Write(
                                                @"Scheduling for crawl [{0}]", exi.Message);
                                            // The failed batch is dropped, so later pages start a new one.
                                            batchCount = 0;
                                            batchUriPrimes.Clear();
                                            pendingPages.Clear();
                                        }
                                    }
                                }
                            }
                        }

                        // Writes the final partial batch. A failure here is logged and those pages
                        // are lost from linksListQ.
                        if (batchCount > 0)
                        {
                            try
                            {
                                int rowsAffected = InsertPendingPages(commandInsertNewRow, pendingPages);
                                if (rowsAffected > 0)
                                {
                                    Interlocked.Add(ref totalURLInDB, rowsAffected);
                                }

                                pendingPages.Clear();
                            }
                            catch (Exception ie)
                            {
                                Console.Write(@"Scheduling for crawl [{0}]", ie.Message);
                            }
                        }

                        pendingPages.Clear();
                        commandInsertNewRow?.Dispose();
                    }

                    SQLTransaction.Commit();
                    SQLTransaction.Dispose();
                }
            }
            catch (Exception ex)
            {
                Console.Write(@"Scheduling for crawl [{0}]", ex.Message);
            }

            return true;
        }

        /// <summary>
        /// Inserts the pages one row at a time with status 0 and returns the total of the reported
        /// row counts. Booleans are stored as the text "True" or "False", which GetLink compares
        /// against. A null ParentUri, or a UriPrime already in the table, throws to the caller,
        /// which drops the rest of the batch.
        /// </summary>
        private int InsertPendingPages(SQLiteCommand command, List<PageToCrawl> pages)
        {
            int rows = 0;
            command.CommandText = SqlInsertQuery;
            foreach (var page in pages)
            {
                command.Parameters.Clear();
                command.Parameters.AddWithValue("@UriPrime", page.RowIndex);
                command.Parameters.AddWithValue("@Uri", page.Uri.AbsoluteUri);
                command.Parameters.AddWithValue("@ParentUri", page.ParentUri.AbsoluteUri);
                // bool.ToString() gives "True" or "False", matching the literal comparisons in
                // GetLink and ReadDbLinksInMiddleState.
                command.Parameters.AddWithValue("@IsRetry", page.IsRetry.ToString());
                command.Parameters.AddWithValue("@IsRoot", page.IsRoot.ToString());
                command.Parameters.AddWithValue("@IsInternal", page.IsInternal.ToString());
                command.Parameters.AddWithValue("@CrawlDepth", page.CrawlDepth);
                // Every new row starts unfetched, so the refill query can pick it up.
                command.Parameters.AddWithValue("@Status", 0);
                rows += command.ExecuteNonQuery();
            }

            command.Parameters.Clear();
            return rows;
        }

        /// <summary>
        /// Entry point for newly discovered links. A link passes the repository's duplicate check
        /// and then a linear scan of linksListQ before it is queued for DbThread to store. The call
        /// can block: for up to one second while both memory queues are empty, and for as long as
        /// more than 10000 links are waiting. Without a running DbThread, nothing drains the queue,
        /// so the wait has no end.
        /// </summary>
        public void AddLinkstoDB(PageToCrawl page)
        {
            try
            {
                // A result of -1 ends the call with nothing queued. Any other value is stored as
                // UriPrime.
                long rowindex = _crawledUrlRepo.AddIfNewOne(page.Uri);
                if (rowindex == -1)
                {
                    return;
                }

                // RowIndex holds the UriPrime value only until the page is stored. When GetLink
                // reads the row back, RowIndex becomes the table's ROWID.
                page.RowIndex = rowindex;
                // This drops the link if the same address is already queued.
                if (linksListQ.Any(pageToCrawl => pageToCrawl.Uri.AbsoluteUri == page.Uri.AbsoluteUri))
                {
                    return;
                }

                linksListQ.Enqueue(page);

                // wait briefly for the first pages to be brought to memory
                if (_pagesToCrawl != null && _pagesToCrawl.Count + _priorityPagesToCrawl.Count < 1)
                {
                    // The loop checks every 10 ms for at most 100 checks, about one second, giving
                    // DbThread time to insert and load the first pages before the caller goes on.
                    int waitedMs = 0;
                    try
                    {
                        while (_pagesToCrawl != null && waitedMs < 1000 &&
                               _pagesToCrawl.Count + _priorityPagesToCrawl.Count < 1)
                        {
                            Thread.Sleep(10);
                            waitedMs += 10;
                        }
                    }
                    catch
                    {
                    }
                }

                // Backpressure on the producer: each check waits 100 ms while more than 10000
                // links are pending.
                while (linksListQ.Count > 10000) // too much in memory wait for the db thread
                {
                    Thread.Sleep(100);
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine("SQL connection Exception {0}", ex.Message);
            }
        }

        /// <summary>
        ///     Get some count of link to be scheduled
        /// </summary>
        /// <returns></returns>
        private bool GetLink(bool bLoadLastQ = false)
        {
            // When the memory queues are at their cap, nothing is read. The call returns true, so
            // the caller treats it as done.
            if (_pagesToCrawl.Count + _priorityPagesToCrawl.Count >= maxPagesInQ)
            {
                return true;
            }

            bool bFetched = false;
            try
            {
                if (_mDbConnection == null || _mDbConnection.State != ConnectionState.Open)
                {
                    if (!ConnectToDatabase())
                    {
                        Interlocked.Exchange(ref _errorNo, 2);
                        return bFetched;
                    }
                }

                // Reads up to 100 status-0 rows. The reader is closed before UpdateDB runs, so the
                // update uses the connection only after the read has finished.
                using (var command = new SQLiteCommand(sqlNotFetched, _mDbConnection))
                {
                    using (SQLiteDataReader dataReader = command.ExecuteReader())
                    {
                        string rowIds = "";
                        while (dataReader.Read())
                        {
                            try
                            {
                                // A row whose Uri or ParentUri does not parse throws before its
                                // ROWID is collected. It stays at status 0 and is read again by
                                // the next call.
                                var newPage = new PageToCrawl(new Uri(dataReader["Uri"].ToString()))
                                {
                                    Uri = new Uri(dataReader["Uri"].ToString()),
                                    ParentUri = new Uri(dataReader["ParentUri"].ToString()),
                                    IsRoot = dataReader["IsRoot"].ToString() == @"True",
                                    IsRetry = dataReader["IsRetry"].ToString() == @"True",
                                    IsInternal = dataReader["IsInternal"].ToString() == @"True",
                                    CrawlDepth = Convert.ToInt32(dataReader["CrawlDepth"].ToString()),
                                    RowIndex = Convert.ToInt64(dataReader["ROWID"].ToString())
                                };
                                // Keyword pages go to the priority queue only while filtering is
                                // on. Otherwise every page goes to the main queue.
                                if (IsOnlyParseURLHaving && IsPageOfPriorityQ(newPage))
                                {
                                    _priorityPagesToCrawl.Enqueue(newPage);
                                }
                                else
                                {
                                    _pagesToCrawl.Enqueue(newPage);
                                }

                                // Builds a comma-separated ROWID list for one UPDATE. Example:
                                // rows 5, 6 and 7 give "5,6,7".
                                if (rowIds != "")
                                {
                                    rowIds += "," + dataReader["ROWID"]?.ToString();
                                }
                                else
                                {
                                    rowIds = dataReader["ROWID"].ToString();
                                }

                                bFetched = true;
                            }
                            catch (Exception ex)
                            {
                                Console.Write(
                                    @"Scheduling for crawl [{0}]", ex.Message);
                                // bFetched reflects the last row read, so a failure on the final
                                // row returns false even when earlier rows were queued.
                                bFetched = false;
                            }
                        }

                        dataReader?.Close();
                        dataReader?.Dispose();

                        // Loaded rows are marked status 1, so the next refill does not load them
                        // again. With bLoadLastQ set, they stay at status 0.
                        if (rowIds != "" && !bLoadLastQ)
                        {
                            UpdateDB(rowIds);
                        }
                    }

                    command?.Dispose();
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine("SQL connection Exception {0}", ex.Message);
            }

            return bFetched;
        }

        /// <summary>
        ///     Mark Url as processed so that no application restart read the data and process it again
        /// </summary>
        /// <returns></returns>
        private bool UpdateDB(string rowIds, int status = 1)
        {
            var rowsAffected = 0;
            try
            {
                if (_mDbConnection == null || _mDbConnection.State != ConnectionState.Open)
                {
                    if (!ConnectToDatabase())
                    {
                        Interlocked.Exchange(ref _errorNo, 2);
                        return false;
                    }
                }

                // rowIds must be a non-empty comma-separated list of integers, because it is
                // placed directly inside IN(...). Status 1 means loaded into memory, and 2 means
                // processed.
                string strRowUpdateSQL = @"UPDATE [tblLinks] SET status = " + status + " where ROWID in(" + rowIds + ");";

                if (_mDbConnection != null)
                {
                    using (var SQLTransaction = _mDbConnection.BeginTransaction())
                    {
                        using (var commandMarkRowsAsProcessed = _mDbConnection.CreateCommand())
                        {
                            commandMarkRowsAsProcessed.CommandText = strRowUpdateSQL;
                            try
                            {
                                rowsAffected += commandMarkRowsAsProcessed.ExecuteNonQuery();
                            }
                            catch (Exception e)
                            {
                                Console.Write("e" + e.Message);
                            }

                            commandMarkRowsAsProcessed?.Dispose();
                        }
                        SQLTransaction.Commit();
                        SQLTransaction.Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine("SQL connection Exception {0}", ex.Message);
            }

            // rowsAffected starts at 0 and a failed UPDATE is only logged. The method therefore
            // returns false only when no connection could be made.
            return rowsAffected != -1;
        }

        /// <summary>
        /// Runs first on DbThread. On a resumed search without errors, it reloads every status-1
        /// row left by the previous run into the memory queues without changing its status. It then
        /// does one normal refill of status-0 rows whether or not the search was resumed.
        /// </summary>
        private void ReadDbLinksInMiddleState()
        {
            try
            {
                if (Interlocked.Read(ref _errorNo) == 0 && LoadLastSearch)
                {
                    try
                    {
                        if (_mDbConnection == null || _mDbConnection.State != ConnectionState.Open)
                        {
                            if (!ConnectToDatabase())
                            {
                                Interlocked.Exchange(ref _errorNo, 2);
                            }
                        }

                        // If the reconnect above failed, this command throws. The inner catch logs
                        // it, and the refill below still runs.
                        using (var command = new SQLiteCommand(sqlAlreadyFetched, _mDbConnection))
                        {
                            using (SQLiteDataReader dataReader = command.ExecuteReader())
                            {
                                string rowIds = "";
                                while (dataReader.Read())
                                {
                                    try
                                    {
                                        var newPage = new PageToCrawl(new Uri(dataReader["Uri"].ToString()))
                                        {
                                            Uri = new Uri(dataReader["Uri"].ToString()),
                                            ParentUri = new Uri(dataReader["ParentUri"].ToString()),
                                            IsRoot = dataReader["IsRoot"].ToString() == @"True",
                                            IsRetry = dataReader["IsRetry"].ToString() == @"True",
                                            IsInternal = dataReader["IsInternal"].ToString() == @"True",
                                            CrawlDepth = Convert.ToInt32(dataReader["CrawlDepth"].ToString()),
                                            RowIndex = Convert.ToInt32(dataReader["ROWID"].ToString())
                                        };
                                        if (IsOnlyParseURLHaving && IsPageOfPriorityQ(newPage))
                                        {
                                            _priorityPagesToCrawl.Enqueue(newPage);
                                        }
                                        else
                                        {
                                            _pagesToCrawl.Enqueue(newPage);
                                        }

                                        if (rowIds != "")
                                        {
                                            rowIds += "," + newPage.RowIndex.ToString();
                                        }
                                        else
                                        {
                                            rowIds = newPage.RowIndex.ToString();
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        Console.Write(
                                            @"Scheduling for crawl [{0}]", ex.Message);
                                    }
                                }

                                dataReader?.Close();
                                dataReader?.Dispose();
                            }

                            command?.Dispose();
                        }
                    }
                    catch (Exception ex)
                    {
                        Trace.WriteLine("SQL connection Exception {0}", ex.Message);
                    }
                }

                // The normal refill follows, so the queues hold the interrupted pages first and
                // then new shallow rows.
                DbOperation(false);
            }
            catch (Exception exi)
            {
                Trace.WriteLine("SQL connection Exception {0}", exi.Message);
            }
        }


        /// <summary>
        /// Single gateway for database work, serialized by _DBLock. With processedPages, it writes
        /// queued processed ids as status 2 but leaves up to five. With stop, it writes all of them
        /// and sets _bstopProcessed. Otherwise bpageInsert chooses InsertLinks or GetLink, and only
        /// this mode sets the returned result.
        /// </summary>
        public bool DbOperation(bool bpageInsert, bool stop = false, bool processedPages = false)
        {
            bool result = false;
            try
            {
                // DbThread and the constructors call in here. The lock keeps their reads and
                // writes on the shared connection from overlapping.
                lock (_DBLock)
                {
                    // The stop and processed-id branches both return false, so only the insert and
                    // refill modes report a result.
                    if (!processedPages)
                    {
                        if (!stop)
                        {
                            if (!bpageInsert)
                                result = GetLink(false);
                            else
                                result = InsertLinks();
                        }
                        else
                        {
                            // Stop Operation on Shutdown
                            string rowIds = "";
                            int counter = 0;
                            // Drains every pending id. Each one becomes status 2 so a later resume
                            // does not crawl it again.
                            while (_processedPagesIds.Count > 0)
                            {
                                long id = 0;
                                if (_processedPagesIds.TryDequeue(out id))
                                {
                                    if (rowIds != "")
                                    {
                                        rowIds += "," + id;
                                    }
                                    else
                                    {
                                        rowIds = id.ToString();
                                    }

                                    // counter++ > 1000 first holds at the 1002nd id, so ids are
                                    // written in chunks of 1002. Example: 2500 ids give updates of
                                    // 1002, 1002 and 496.
                                    if (counter++ > 1000)
                                    {
                                        if (rowIds != "")
                                        {
                                            UpdateDB(rowIds, 2);
                                        }

                                        rowIds = "";
                                        counter = 0;
                                    }
                                }
                            }

                            if (rowIds != "")
                            {
                                UpdateDB(rowIds, 2);
                            }

                            // DBCountLast reads this to know the table is final and re-reads its
                            // counts.
                            _bstopProcessed = true;
                        }
                    }
                    else
                    {
                        string rowIds = "";
                        int counter = 0;
                        // Stops when five ids remain. Example: 2500 queued ids give 2495 written,
                        // as 1002, 1002 and 491, and 5 left for later.
                        while (_processedPagesIds.Count > 5)
                        {
                            long id = 0;
                            if (_processedPagesIds.TryDequeue(out id))
                            {
                                if (rowIds != "")
                                {
                                    rowIds += "," + id;
                                }
                                else
                                {
                                    rowIds = id.ToString();
                                }

                                if (counter++ > 1000)
                                {
                                    if (rowIds != "")
                                    {
                                        UpdateDB(rowIds, 2);
                                    }

                                    rowIds = "";
                                    counter = 0;
                                }
                            }
                        }

                        if (rowIds != "")
                        {
                            UpdateDB(rowIds, 2);
                        }
                    }
                }


                // The short pause happens after the lock is released, easing contention with other
                // callers of this method.
                Thread.Sleep(10);
            }
            catch (Exception ex)
            {
                Trace.WriteLine("DB OP {0}", ex.Message);
            }

            return result;
        }

        /// <summary>
        ///     Http Urls to be save to db for backup and poll next ulr after it done processing
        /// </summary>
        /// <returns></returns>
        private void DbThread()
        {
            try
            {
                // Restores interrupted pages and counters before the loop, so the first refill
                // decision uses current counts.
                ReadDbLinksInMiddleState();
                GetDbCounterProcessed();
                GetDbCounterToBeProcessed();
                // This flag is not reset anywhere else. CloseDbConnection waits until it turns
                // true again at the end of this method.
                DbThreadEnded = false;
                // Each pass, about every 500 ms, stores pending links, refills memory when needed,
                // and writes processed ids. Setting CrawlStopReported is the only way the loop
                // ends.
                while (!CrawlStopReported)
                {
                    if (linksListQ.Count > 0)
                    {
                        try
                        {
                            DbOperation(true);
                        }
                        catch (Exception ex)
                        {
                            Trace.WriteLine("SQL connection InserLinks Exception {0}", ex.Message);
                        }
                    }

                    // A refill happens only when the memory queues are below maxPagesInQ and the
                    // table holds more unfinished rows than memory does. Example: 500 in memory
                    // against 1200 unfinished rows triggers a load of up to 100.
                    if (
                        _pagesToCrawl.Count + _priorityPagesToCrawl.Count < maxPagesInQ
                        && Interlocked.Read(ref totalURLInDB) - Interlocked.Read(ref totalURLProcessed) >
                        _pagesToCrawl.Count + _priorityPagesToCrawl.Count
                    )
                    {
                        DbOperation(false);
                    }

                    // Writes processed ids as status 2, leaving up to five for a later pass or the
                    // stop flush.
                    if (_processedPagesIds.Count > 0)
                    {
                        DbOperation(true, false, true);
                    }

                    Thread.Sleep(500); // sleep 500 ms
                }


                // After a stop, links still waiting are inserted once more, up to three batches,
                // before the final status flush.
                if (linksListQ.Count > 0)
                {

                    try
                    {
                        DbOperation(true);
                    }
                    catch (Exception ex)
                    {
                        Trace.WriteLine("SQL connection InserLinks Exception {0}", ex.Message);
                    }
                }

                // Stop mode writes every remaining processed id and sets _bstopProcessed.
                DbOperation(true, true);
            }
            catch (Exception ex)
            {
                DbThreadEnded = true;
                Console.Write(@"Scheduling for crawl [{0}]", ex.Message);
            }

            // Also set after the catch path, so CloseDbConnection's wait ends even when the thread
            // failed.
            DbThreadEnded = true;
        }



        #endregion Constructors and methods





        #region Properties

        /// <summary>
        /// Number of pages ready in memory across both queues. It is 0 after Clear sets the main
        /// queue to null.
        /// </summary>
        public int Count
        {
            get
            {
                if (_pagesToCrawl != null)
                {
                    return _pagesToCrawl.Count + _priorityPagesToCrawl.Count;
                }
                else
                    return 0;
            }
        }


        /// <summary>
        /// Remaining-work count for after shutdown. Once the stop flush has run, both counters are
        /// re-read from the table. If the difference is negative, the in-memory count is returned
        /// instead. Example: 120 unfinished rows and 20 processed give 100. Errors give 0.
        /// </summary>
        public long DBCountLast()
        {
            try
            {
                if (_mDbConnection != null)
                {
                    // Before the stop flush, the in-memory counters are used as they are, because
                    // processed ids may not be written yet.
                    if (_bstopProcessed)
                    {
                        GetDbCounterProcessed();
                        GetDbCounterToBeProcessed();
                    }
                }

                // totalURLProcessed grows as soon as a page is reported, while totalURLInDB
                // changes on insert or re-count. The fallback covers the case where the difference
                // goes below zero.
                return (Interlocked.Read(ref totalURLInDB) - Interlocked.Read(ref totalURLProcessed)) >= 0
                    ? Interlocked.Read(ref totalURLInDB) - Interlocked.Read(ref totalURLProcessed)
                    : _pagesToCrawl.Count + _priorityPagesToCrawl.Count;
            }
            catch (Exception ex)
            {
                Trace.Write("Error {0}", ex.Message);
            }

            return 0;
        }

        /// <summary>
        /// Live remaining-work count. It is -1 once CrawlStopReported is set, and otherwise the
        /// same difference-or-fallback rule as DBCountLast, without reading the table.
        /// </summary>
        public long DBCount
        {
            get
            {
                // -1 tells the caller the crawl is stopping, so it is not a real count.
                if (CrawlStopReported)
                    return -1;
                try
                {
                    return (Interlocked.Read(ref totalURLInDB) - Interlocked.Read(ref totalURLProcessed)) >= 0
                        ? Interlocked.Read(ref totalURLInDB) - Interlocked.Read(ref totalURLProcessed)
                        : _pagesToCrawl.Count + _priorityPagesToCrawl.Count;
                }
                catch (Exception ex)
                {
                    Trace.Write("Error {0}", ex.Message);
                    return 0;
                }
            }
        }

        /// <summary>
        /// Set by the caller to shut down. DbThread then finishes its loop and flushes, GetNext
        /// returns null, and DBCount returns -1.
        /// </summary>
        public bool CrawlStopReported { get; set; }
        /// <summary>
        /// Turns on keyword routing. Pages matching _PageUrlMustHaveList go to the priority queue
        /// and are served first.
        /// </summary>
        public bool IsOnlyParseURLHaving { get; set; }

        #endregion Properties

        #region Methods



        /// <summary>
        /// Rebuilds the memory queues without pages whose URL contains the domain text anywhere.
        /// The priority queue is filtered only while filtering is on. Stored rows are handled
        /// separately by RemoveDomainFromDB.
        /// </summary>
        public void RemoveDomainFromProcessingDictionary(string domain)
        {
            try
            {
                if (IsOnlyParseURLHaving)
                {
                    _priorityPagesToCrawl = new ConcurrentQueue<PageToCrawl>(_priorityPagesToCrawl.Where(x => !x.Uri.AbsoluteUri.Contains(domain)));
                }
                _pagesToCrawl = new ConcurrentQueue<PageToCrawl>(_pagesToCrawl.Where(x => !x.Uri.AbsoluteUri.Contains(domain)));
            }
            catch { }
        }

        /// <summary>
        /// A case-sensitive substring test against each keyword. An empty keyword list never
        /// matches.
        /// </summary>
        private bool IsPageOfPriorityQ(PageToCrawl page)
        {
            // check keywor in the page
            return _PageUrlMustHaveList.Any(keyword => page.Uri.AbsoluteUri.Contains(keyword));
        }

        /// <summary>
        /// Adds a page straight to memory, routing it as GetLink does. It is not written to the
        /// table, so it is not reloaded after a restart.
        /// </summary>
        public void AddPageCrawlQ(PageToCrawl page)
        {
            try
            {
                if (IsOnlyParseURLHaving && IsPageOfPriorityQ(page))
                {
                    // Only keyword containing page will be server
                    _priorityPagesToCrawl.Enqueue(page);
                }
                else
                {
                    _pagesToCrawl.Enqueue(page);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Counts queued pages whose full URL contains none of the listed search-engine fragments.
        /// The test is a substring test, so a fragment in the path also excludes a page. Any
        /// exception returns 0.
        /// </summary>
        public int NonSearchEngineURLinQ()
        {
            try
            {
                return
                    _pagesToCrawl.Where(
                        x =>
                            !x.Uri.AbsoluteUri.Contains("ask.com") &&
                            !x.Uri.AbsoluteUri.Contains("google.") &&
                            !x.Uri.AbsoluteUri.Contains("bing.") &&
                            !x.Uri.AbsoluteUri.Contains("baidu.com") &&
                            !x.Uri.AbsoluteUri.Contains("yandex.ru") &&
                            !x.Uri.AbsoluteUri.Contains("google.") &&
                            !x.Uri.AbsoluteUri.Contains("yahoo.") &&
                            !x.Uri.AbsoluteUri.Contains("rambler.ru") &&
                            !x.Uri.AbsoluteUri.Contains("mail.ru")).Count() +
                    _priorityPagesToCrawl.Where(
                        x =>
                            !x.Uri.AbsoluteUri.Contains("ask.com") &&
                            !x.Uri.AbsoluteUri.Contains("google.") &&
                            !x.Uri.AbsoluteUri.Contains("bing.") &&
                            !x.Uri.AbsoluteUri.Contains("baidu.com") &&
                            !x.Uri.AbsoluteUri.Contains("yandex.ru") &&
                            !x.Uri.AbsoluteUri.Contains("google.") &&
                            !x.Uri.AbsoluteUri.Contains("yahoo.") &&
                            !x.Uri.AbsoluteUri.Contains("rambler.ru") &&
                            !x.Uri.AbsoluteUri.Contains("mail.ru")).Count();
            }
            catch
            {
            }

            return 0;
        }


        /// <summary>
        /// Hands out the next page, or null. With filtering on and keyword pages waiting, the
        /// priority queue is used without the per-host limit. Otherwise one pass over the main
        /// queue looks for a page whose host is under its limit and takes a slot for it. If none
        /// qualifies, the head is taken anyway.
        /// </summary>
        public PageToCrawl GetNext()
        {
            if (CrawlStopReported)
            {
                return null;
            }

            PageToCrawl page = null;

            // Once the priority queue is empty, this falls through to the normal queue even with
            // filtering on.
            if (IsOnlyParseURLHaving && _priorityPagesToCrawl.Count > 0) // Filter rquired
            {
                try
                {
                    _priorityPagesToCrawl.TryDequeue(out page);
                }
                catch (Exception ex)
                {
                    Trace.WriteLine("ERROR KEYWORD {0} ", ex.Message);
                }
            }
            else // read any page 
            {
                try
                {
                    // Give no favour to search engine just dequee
                    if (_pagesToCrawl.Count > 0)
                    {
                        // The pass is limited to the count taken now, so pages put back at the
                        // tail are not examined twice in one call.
                        int count = _pagesToCrawl.Count;

                        for (int i = 0; i < count; i++)
                        {
                            _pagesToCrawl.TryDequeue(out page);
                            if (page != null)
                            {
                                // A page without a host skips the connection limit and is returned
                                // at once.
                                if (string.IsNullOrEmpty(page.Uri.Host))
                                {
                                    break;
                                }
                                else
                                {
                                    // too many connections to the domain: put the page back at the end of the queue

                                    int iExistingConnectionsForDomain = 0;
                                    // A slot is taken only when the host's count is between 1 and
                                    // maxConnectionsPerDomain - 1. TryUpdate's compare-and-swap
                                    // fails if another thread changed the count first, and the
                                    // page then goes back to the tail. Example: with the limit at
                                    // 10, a host at 10 is put back.
                                    if (_currentDomainsConnected.TryGetValue(page.Uri.Host,
                                        out iExistingConnectionsForDomain))
                                    {
                                        if ((iExistingConnectionsForDomain > 0) &&
                                            (iExistingConnectionsForDomain < maxConnectionsPerDomain))
                                        {
                                            if (
                                                _currentDomainsConnected.TryUpdate(page.Uri.Host,
                                                    iExistingConnectionsForDomain + 1, iExistingConnectionsForDomain)
                                            )
                                            {
                                                break;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // A host seen for the first time starts at one slot. If
                                        // another thread added it first, the page goes back to the
                                        // tail.
                                        if (_currentDomainsConnected.TryAdd(page.Uri.Host, 1))
                                        {
                                            break;
                                        }
                                    }
                                }
                            }

                            // Pages that could not get a slot rotate to the tail, keeping the
                            // queue order for the next pass.
                            _pagesToCrawl.Enqueue(page);
                            page = null;
                        }
                    }
                }
                catch
                {
                }
            }

            // Every page was at its host limit, or both queues were empty. The head is dequeued
            // without taking a slot, so no page is held back indefinitely.
            if (page == null)
            {
                try
                {
                    _pagesToCrawl.TryDequeue(out page);
                }
                catch (Exception ex)
                {
                    Trace.WriteLine("ERROR KEYWORD {0} ", ex.Message);
                }
            }

            return page;
        }



        /// <summary>
        ///     Insert url id to the processed page id list
        /// </summary>
        /// <param name="id"></param>
        public void ProcessedPagesQueque(long id)
        {
            // The counter grows immediately so DBCount falls at once. The id is written as status
            // 2 later by DbThread. The id must be the ROWID carried in RowIndex.
            Interlocked.Increment(ref totalURLProcessed);
            try
            {
                _processedPagesIds.Enqueue(id);
            }
            catch (Exception ex)
            {
                Trace.Write(ex.Message);
                Trace.Flush();
            }
        }

        #endregion Methods

        /// <summary>
        /// Builds the full path for a file under the shared application-data folder, creating the
        /// folder if needed. The path runs through an AST folder, the application name, then
        /// _autoSaveDirectory. Any failure returns an empty string.
        /// </summary>
        public string GetTempFilePath(string filename)
        {
            try
            {
                // With the static flag set, a fixed folder name replaces the application's
                // friendly name.
                var appName = _bPhoneExtractorOnly ? "ASPhoneExtactorAdv" : AppDomain.CurrentDomain.FriendlyName;
               
                // make temp folder 
                appName = "\\AST\\" + (_bPhoneExtractorOnly ? appName : appName.Substring(0, appName.IndexOf('.')));

                // Otherwise the friendly name is cut at its first dot, so "App.exe" becomes "App".
                // A name without a dot makes Substring throw, and the catch returns an empty
                // string.
                var tempDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)
                    + appName + @"\" + _autoSaveDirectory);


                // CreateDirectory does nothing when the folder exists, so calling this path
                // builder repeatedly is harmless.
                Directory.CreateDirectory(tempDirectory);

                return tempDirectory + @"\" + filename;
            }
            catch (Exception ex)
            {
                return "";
            }
        }

        /// <summary>
        /// Releases one GetNext slot for a host. A count above one drops by one, and a count of one
        /// removes the entry. With bRemoveFromList set, the entry is removed whatever its count.
        /// Example: 3 becomes 2, and 1 is removed. It always returns true.
        /// </summary>
        public bool RemoveDomain(string domain, bool bRemoveFromList = false)
        {
            int iExistingConnectionsForDomain = 0;
            if (_currentDomainsConnected.TryGetValue(domain, out iExistingConnectionsForDomain))
            {
                if (!bRemoveFromList) // domain deque
                {
                    // Only counts above one are decremented. Removing the entry at one keeps a
                    // zero from ever being stored, which GetNext would treat as full.
                    if (iExistingConnectionsForDomain > 1)
                    {
                        _currentDomainsConnected.TryUpdate(domain, iExistingConnectionsForDomain - 1,
                            iExistingConnectionsForDomain);
                        return true;
                    }
                }

                // Removing the entry lets the host's next page in GetNext start again at one slot.
                _currentDomainsConnected.TryRemove(domain, out iExistingConnectionsForDomain);
                return true;
            }

            return true;
        }

        /// <summary>
        /// Empties the known-address dictionary and the host counters, and sets the main queue to
        /// null. After that, Count returns 0 and queue operations throw and are caught.
        /// </summary>
        public void Clear()
        {
            try
            {
                _scheduledOrCrawled.Clear();
                // Only the main queue is set to null. The priority queue and linksListQ keep their
                // contents.
                _pagesToCrawl = null;
                _currentDomainsConnected.Clear();

            }
            catch (Exception ex)
            {
                Trace.Write(@"Scheduling for crawl [{0}]", ex.Message);
            }

        }

        #region ICrawledUrlRepository members

        /// <summary>
        /// Passes straight through to the repository, which decides whether the address is new.
        /// </summary>
        public bool AddKnownUri(Uri uri)
        {
            return _crawledUrlRepo.AddIfNew(uri);
        }

        /// <summary>
        /// Asks the repository whether the address was seen before.
        /// </summary>
        public bool IsUriKnown(Uri uri)
        {
            return _crawledUrlRepo.Contains(uri);
        }

        #endregion ICrawledUrlRepository members

        #region IDisposable members

        /// <summary>
        /// Releases the URL repository and drops the main queue. The database connection is left
        /// open here, since CloseDbConnection closes it.
        /// </summary>
        public void Dispose()
        {
            if (_crawledUrlRepo != null)
            {
                _crawledUrlRepo.Dispose();
            }

            if (_pagesToCrawl != null)
            {
                _pagesToCrawl = null;
            }
        }

        #endregion IDisposable members
    }
}
