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
        private const string af = @"([a-zA-Z0-9_\-\.]+)@([a-zA-Z0-9_\-\.]+)\.([a-zA-Z]{2,5})";

        private const string ag = "";
        #endregion

        #region 实体

        /// <summary>
        /// Owns the components created with it; they are disposed together in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer B9AAA;
        private System.Windows.Forms.TabControl C9AA0;
        private System.Windows.Forms.TabPage ah;
        private System.Windows.Forms.DataGridView ai;
        private System.Windows.Forms.RichTextBox aj;
        private System.Windows.Forms.Label ak;
        private System.Windows.Forms.Button al;
        private System.Windows.Forms.CheckBox am;
        private int an;
        private System.Windows.Forms.Panel BBAAA;
        private System.Windows.Forms.PictureBox CBAA0;
        private System.Windows.Forms.Label ar;
        private System.Windows.Forms.Button at;
        private System.Windows.Forms.Button au;
        private System.Windows.Forms.Panel av;
        private System.Windows.Forms.Label aw;
        private System.Windows.Forms.TextBox ax;
        private System.Windows.Forms.TabPage ay;
        private System.Windows.Forms.Button az;
        private System.Windows.Forms.TextBox ba;
        private System.Windows.Forms.Label bb;
        private System.Windows.Forms.RadioButton CCAA0;
        private System.Windows.Forms.RadioButton bc;
        private System.Windows.Forms.RadioButton bd;
        private System.Windows.Forms.ListView be;
        private System.Windows.Forms.ListView bf;
        private System.Windows.Forms.ListView bg;
        private System.Windows.Forms.Button bh;
        private System.Windows.Forms.Label bi;
        private System.Windows.Forms.TabPage bj;
        private System.Windows.Forms.ListView bk;
        private System.Windows.Forms.Button bl;
        private System.Windows.Forms.Button BDAAA;

        private int CDAA0;

        private System.Windows.Forms.Label bm;
        private System.Windows.Forms.RadioButton bn;
        private System.Windows.Forms.RadioButton bo;
        private System.Windows.Forms.Button bp;
        private System.Windows.Forms.MenuStrip bq;
        private System.Windows.Forms.ToolStripMenuItem br;
        private System.Windows.Forms.ToolStripMenuItem bs;
        private System.Windows.Forms.ToolStripSeparator bt;
        private System.Windows.Forms.ToolStripMenuItem bu;
        private System.Windows.Forms.ToolStripMenuItem bv;
        private System.Windows.Forms.ToolStripMenuItem BEAAA;
        private System.Windows.Forms.ToolStripSeparator CEAA0;
        private System.Windows.Forms.ToolStripMenuItem bw;
        private System.Windows.Forms.ToolStripMenuItem bx;
        private System.Windows.Forms.ToolStripMenuItem bz;
        private System.Windows.Forms.ToolStripSeparator ca;
        private System.Windows.Forms.ToolStripMenuItem cb;
        /// <summary>
        /// DoWork runs on a thread-pool thread. ProgressChanged and RunWorkerCompleted return to
        /// the UI thread when the worker is started from it, so controls are updated only in those
        /// handlers.
        /// </summary>
        private System.ComponentModel.BackgroundWorker cc;
        private System.Windows.Forms.Panel cd;
        private System.Windows.Forms.ToolStrip ce;
        private System.Windows.Forms.ToolStripButton cf;
        private System.Windows.Forms.ToolStripSeparator cg;
        private System.Windows.Forms.ToolStripButton BFAAA;
        private System.Windows.Forms.ToolStripSeparator CFAA0;
        private System.Windows.Forms.ToolStripButton ch;
        private System.Windows.Forms.ToolStripSeparator ci;
        private System.Windows.Forms.ToolStripButton cj;
        private System.Windows.Forms.ToolStripSeparator ck;
        private System.Windows.Forms.ToolStripButton cl;
        private System.Windows.Forms.ToolStripSeparator cm;
        private System.Windows.Forms.ToolStripButton cn;
        private System.Windows.Forms.ToolStripSeparator co;
        private System.Windows.Forms.ToolStripButton cp;
        private System.Windows.Forms.ToolStripSeparator cq;
        private System.Windows.Forms.ToolStripButton BGAAA;
        private System.Windows.Forms.ToolStripSeparator CGAA0;
        private System.Windows.Forms.ToolStripButton cr;
        private System.Windows.Forms.Button cs;
        private System.Windows.Forms.Button ct;
        private System.Windows.Forms.Button cu;
        private System.Windows.Forms.Button cv;
        private System.Windows.Forms.Panel cw;
        private System.Windows.Forms.Panel cx;
        private System.Windows.Forms.ComboBox cy;
        private System.Windows.Forms.Panel cz;
        private System.Windows.Forms.ComboBox da;
        private System.Windows.Forms.Label BHAAA;
        private System.Windows.Forms.CheckBox CHAA0;
        private System.Windows.Forms.ToolStripSeparator db;
        private System.Windows.Forms.ToolStripButton dc;
        private System.Windows.Forms.Panel dd;
        private System.Windows.Forms.Label de;
        private System.Windows.Forms.Label df;
        private System.Windows.Forms.Label dg;
        private System.Windows.Forms.Label dh;
        private System.Windows.Forms.Label di;
        private System.Windows.Forms.Label dj;
        private System.Windows.Forms.Label dk;
        private System.Windows.Forms.Panel BA0AA;
        private System.Windows.Forms.Label CA0A0;
        private System.Windows.Forms.Label dl;
        private System.Windows.Forms.Label dm;
        private System.Windows.Forms.Label dn;
        private System.Windows.Forms.Label dp;
        private System.Windows.Forms.Panel dq;
        private System.Windows.Forms.Label dr;
        private System.Windows.Forms.Label ds;
        private System.Windows.Forms.Label dt;
        private System.Windows.Forms.Label du;
        private System.Windows.Forms.Label dv;
        private System.Windows.Forms.Label B00AA;
        private System.Windows.Forms.Label C00A0;
        private System.Windows.Forms.ImageList dw;
        private System.Windows.Forms.Label dx;
        private System.Windows.Forms.Label dy;
        private System.Windows.Forms.Label dz;
        private System.Windows.Forms.ToolStripMenuItem ea;
        private System.Windows.Forms.ToolStripMenuItem eb;
        private System.Windows.Forms.Panel ec;
        private System.Windows.Forms.Label ed;
        private System.Windows.Forms.ToolStripMenuItem ee;
        private System.Windows.Forms.ToolStripSeparator ef;
        private System.Windows.Forms.ToolStripSeparator B10AA;
        private System.Windows.Forms.ToolStripMenuItem C10A0;
        private System.Windows.Forms.ToolStripSeparator eg;
        /// <summary>
        /// Static, so one value is shared by every instance of the form.
        /// </summary>
        private static WebEmailExtracter eh;
        
        //爬虫
        private IWebCrawler ek;
        private static int el;
        //工作线程
        private Thread en;
        /// <summary>
        /// Controls on this form belong to the UI thread, so code on this thread must marshal
        /// through Invoke or BeginInvoke before touching them.
        /// </summary>
        private Thread eo;
        private int ep;
        private int eq;
        private List<string> B20AA;
        private Stopwatch C20A0;
        private bool er;
        private int es;
        private bool et;
        private bool ew;
        private bool ex;
        private Crawler ey;
        private List<string> B30AA;

        private List<string> C30A0;
        private List<string> fb;
        private List<string> fc;
        private int fd;
        private bool fe;
        private string ff;
        //URL队列
        private static ConcurrentQueue<PageToCrawl> fh;
        private string fj;
        
        private bool fn;
        private bool fp;
        private readonly SolidBrush fq;
        private int fr;
        //定义文件流变量
        private StreamWriter fs;
        /// <summary>
        /// StreamWriter buffers its output, so text reaches the file only after Flush, Close or
        /// Dispose.
        /// </summary>
        private StreamWriter ft;
        private static bool fu;
        private bool B50AA;
        private int fv;
        private bool fw;
        private int wemexHandle;
        private int WorkerProc;
        //爬取模式: 1 同一域名, 2 所有域名, 3 仅列表中的页面
        private int TabPgSelectedIndex;
        private List<string> domainList;
        private System.Timers.Timer scrollGridToTimer;
        private System.Timers.Timer executeBakupTimer;
        private bool _isDataAvailableInDatabase;
        private bool _isDatabaseCleaned;
        /// <summary>
        /// Tab of the previous run; -1 so that the first run is never taken for the same tab.
        /// </summary>
        private int _currentTabIndex = -1;
        private static System.Func<string, bool> gq;
        private static System.Func<string, bool> gr;
        #endregion

        /// <summary>
        /// Reads one value from an INI file through the ANSI entry point, so strings are marshalled
        /// as LPStr. The result is written into the byte buffer, which is at most nSize bytes
        /// including the terminating null. The return value is the number of characters copied
        /// without that null. If the buffer is too short the value is cut off, so a return of nSize
        /// - 1 can mean the text was truncated.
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
        /// Runs once from Dispose() with disposing true, or from the finalizer with disposing
        /// false. Managed components may only be touched in the first case.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The container can be null when no component was registered with it, so the check
            // keeps Dispose from throwing.
            if (disposing && (this.B9AAA != null))
            {
                // Releases every component added to the container before the form releases its own
                // handle.
                this.B9AAA.Dispose();
            }
            // Called last so the base form still owns its window handle while the components above
            // are torn down.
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
            while (!Monitor.TryEnter(oEmailLock, 50))
            {
                Application.DoEvents();
            }
            try
            {
                pendingLinks.Clear();
                processedLinks.Clear();
                isFirstRun = true;
            }
            finally
            {
                Monitor.Exit(oEmailLock);
            }
        }

        /// <summary>
        /// The pages left in the queue (fh) and the crawled pages (_fetchedLinks) are kept for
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
            if (fh != null)
            {
                fh = new ConcurrentQueue<PageToCrawl>(System.Linq.Enumerable.Where(fh, page => page.Uri.AbsoluteUri != url));
            }
        }

        /// <summary>
        /// Opens an address in the browser. Mono's shell execute does not hand an address to
        /// xdg-open, so under Mono xdg-open is started by name.
        /// </summary>
        private static void OpenInBrowser(string url)
        {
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
            try
            {
                if (an == CDAA0 && objSettings.AutoSave && objSettings.bSaveUnprocesssedLinks && fh != null)
                    File.WriteAllLines(GetTempFilePath("UnprocesssedLinks.dat"), System.Linq.Enumerable.Select(fh, page => page.Uri.AbsoluteUri));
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
            fu = false;
            fw = false;
        }
    }
}
