/*
 * Drives the main window's scraping workflow end to end against local Site servers. The tests add
 * websites or keywords, choose the crawl mode, depth, thread count and options, run an extraction,
 * and then check the result rows, the labels, the messages shown and the requests each Site got.
 * Each public Fact passes the name of a static body (its own name with a trailing underscore) to
 * In. The bodies set up their sites and then work on the form inside WithForm. The assertions read
 * each result row as address, page title (the first argument to Page), then the URL it was found
 * on.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Abot.Poco;
using Xunit;
using static MainWindow;

/// <summary>
/// Tests in one xunit collection do not run in parallel with each other, so only one form and one
/// crawl are live at a time.
/// </summary>
[Collection(Ui.Collection)]
public class CrawlJobTests
{
    [Fact]
    public void WebsitesListIsCrawledForAddresses() { In(typeof(CrawlJobTests), nameof(WebsitesListIsCrawledForAddresses_)); }
    static void WebsitesListIsCrawledForAddresses_()
    {
        using (var site = new Site(p => p == "/" ? Page("Home", "mail a@one.test <a href='/b'>b</a>") : p == "/b" ? Page("Bee", "b@two.test") : null))
            WithForm("", (form, ui) =>
            {
                // The website tab is selected before its URL box is used.
                C<TabControl>(form, "tabControlWebScraper").SelectedIndex = 1;
                C<TextBox>(form, "txtURL").Text = site.Root;
                Click(form, "btnAddWebsite_Click");
                Extract(form);
                var rows = Rows(form);
                Assert.Contains(rows, r => r[0] == "a@one.test" && r[1] == "Home" && r[2] == site.Root);
                // The address on /b is found too, so adding a website follows its links.
                Assert.Contains(rows, r => r[0] == "b@two.test" && r[1] == "Bee");
            });
    }

    // One website on 127.0.0.1 (a host of its own): modes 1 and 2 follow its links as deep as
    // combo cmbDepth allows, mode 3 fetches the listed page only; combo cmbThreadsNum caps the parallel fetches. A
    // list with no URL that parses ends the run.
    [Fact]
    public void WebsitesAreCrawledInEachModeWithDepthAndThreadsFromTheCombos() { In(typeof(CrawlJobTests), nameof(WebsitesAreCrawledInEachModeWithDepthAndThreadsFromTheCombos_)); }
    static void WebsitesAreCrawledInEachModeWithDepthAndThreadsFromTheCombos_()
    {
        // A 300 ms delay makes two fetches overlap when two threads run. /d sits only at depth 2,
        // so depth 1 leaves it out.
        using (var site = new Site(p => p == "/" ? Page("Home", "<a href='/b'>b</a><a href='/c'>c</a><a href='/e'>e</a>")
            : p == "/b" ? Page("B", "<a href='/d'>d</a>") : Page("X", "x@m.test"), 300))
            WithForm("", (form, ui) =>
            {
                C<TabControl>(form, "tabControlWebScraper").SelectedIndex = 1;
                C<TextBox>(form, "txtURL").Text = site.Root;
                Click(form, "btnAddWebsite_Click");
                C<CheckBox>(form, "chkUsePreviousQueue").Checked = false;
                C<ComboBox>(form, "cmbDepth").SelectedItem = "1";
                C<ComboBox>(form, "cmbThreadsNum").SelectedItem = "2";
                // Each tuple holds the radio button, the expected _sameDomainMode and the expected
                // fetched paths.
                foreach (var mode in new[] { Tuple.Create("radioSameDomain", 1, "/,/b,/c,/e"), Tuple.Create("radioAllDomains", 0, "/,/b,/c,/e"), Tuple.Create("radioListedPagesOnly", 0, "/") })
                {
                    // Hits and the peak are reset for each mode, so every mode is judged on its
                    // own requests.
                    site.Hits.Clear();
                    site.MaxConcurrent = 0;
                    C<RadioButton>(form, mode.Item1).Checked = true;
                    Extract(form);
                    Assert.Equal(mode.Item3, string.Join(",", site.Hits.Keys.OrderBy(k => k)));
                    object crawler = F(form, "objCrawler");
                    Assert.Equal(mode.Item2, F(crawler, "_sameDomainMode"));
                    if (mode.Item2 == 1)
                        Assert.Equal(new[] { "127.0.0.1" }, C<System.Collections.Generic.List<string>>(crawler, "_sameHosts"));
                    // The listed-pages mode fetches only "/", so its peak is 1. The other modes
                    // fetch three links at once, which the thread combo caps at 2.
                    Assert.Equal(mode.Item3 == "/" ? 1 : 2, site.MaxConcurrent);
                }
                // Same domain, and no listed URL parses: the run says so and ends.
                Click(form, "btnClearWebsites_Click");
                C<TextBox>(form, "txtURL").Text = "127.0.0.1:99999";
                Click(form, "btnAddWebsite_Click");
                C<RadioButton>(form, "radioSameDomain").Checked = true;
                Extract(form);
                Assert.StartsWith("Invalid URL:http://127.0.0.1:99999 ", ui.Texts.Last());
            });
    }

    // se.ini gives the engines and their countries (icon by name: google 5, yahoo 9, bing 3; only Google and
    // International checked); the search fills %search%, %linksnum% and %page% and crawls the
    // result pages of the checked engines and the sites they link to.
    [Fact]
    public void KeywordSearchCrawlsTheCheckedEnginesAndTheSitesTheyLink() { In(typeof(CrawlJobTests), nameof(KeywordSearchCrawlsTheCheckedEnginesAndTheSitesTheyLink_)); }
    static void KeywordSearchCrawlsTheCheckedEnginesAndTheSitesTheyLink_()
    {
        // se.ini is overwritten for this test and restored in finally from the copy read here.
        string ini = Base + "se.ini", old = File.ReadAllText(ini);
        using (var shop = new Site(p => p == "/contact" ? Page("Shop", "sales@shop.test") : null))
        using (var se = new Site(p => p == "/search" ? Page("Results", "hit@results.test <a href='" + shop.Root + "contact'>c</a>")
            : p == "/yahoo" ? Page("Yahoo", "y@results.test") : Page("Bing", "bing@results.test")))
            try
            {
                // Each section gives an engine name, its country and a URL template. The
                // template's %search%, %linksnum% and %page% become the keyword, 10 and 0 in the
                // URLs checked below.
                File.WriteAllText(ini, "[Google Test]\nCountry=International\nURL=" + se.Root + "search?q=%search%&num=%linksnum%&start=%page%\n\n"
                    + "[Yahoo Mail]\nCountry=International\nURL=" + se.Root + "yahoo?p=%search%&n=%linksnum%&b=%page%\n\n"
                    + "[Bing UK]\nCountry=United Kingdom\nURL=" + se.Root + "bing?q=%search%&first=%page%\n");
                WithForm("", (form, ui) =>
                {
                    var engines = C<ListView>(form, "searchEngineList").Items.Cast<ListViewItem>().ToList();
                    Assert.Equal("Google Test:5:True,Yahoo Mail:9:False,Bing UK:3:False", string.Join(",", engines.Select(i => i.Text + ":" + i.ImageIndex + ":" + i.Checked)));
                    Assert.Equal("International,International,United Kingdom", string.Join(",", engines.Select(i => i.SubItems[1].Text)));
                    // Select-all checks every engine; Bing is then unchecked again, so only Google
                    // and Yahoo run.
                    C<CheckBox>(form, "selectAllSE").Checked = true;
                    Assert.All(engines, i => Assert.True(i.Checked));
                    engines[2].Checked = false;
                    C<RichTextBox>(form, "txtKeyword").Text = "red cats";
                    Click(form, "btnAddKeyword_Click");
                    Extract(form);
                    var rows = Rows(form);
                    // The space in "red cats" reaches the URL as '+'.
                    Assert.Contains(rows, r => r[0] == "hit@results.test" && r[1] == "Results" && r[2] == se.Root + "search?q=red+cats&num=10&start=0");
                    Assert.Contains(rows, r => r[0] == "y@results.test" && r[2] == se.Root + "yahoo?p=red+cats&n=10&b=0");
                    // The shop is a different host (another port), linked from the results page,
                    // and it is crawled as well.
                    Assert.Contains(rows, r => r[0] == "sales@shop.test" && r[1] == "Shop" && r[2] == shop.Root + "contact");
                    // On the engine server, any path that is neither /search nor /yahoo answers
                    // with the Bing page; the missing hit shows that the unchecked engine was
                    // never requested.
                    Assert.False(se.Hits.ContainsKey("/bing"));
                });
            }
            finally
            {
                File.WriteAllText(ini, old);
            }
    }

    // An endless chain of slow pages, one thread: the labels follow the run; Pause holds it and
    // Resume goes on; Stop asks first (No goes on), and stops a paused run too; a second run
    // works like the first. A last run of depth 6 ends while its last pages wait: "Pages
    // processed" counts its 7 pages from 0.
    [Fact]
    public void RunShowsProgressPausesAndStopsAndRunsAgain() { In(typeof(CrawlJobTests), nameof(RunShowsProgressPausesAndStopsAndRunsAgain_)); }
    static void RunShowsProgressPausesAndStopsAndRunsAgain_()
    {
        // "/" is page 0, and "/pN" is page N. Each page holds one address and a link to page N+1,
        // and a 200 ms delay keeps the run slow enough to watch.
        using (var site = new Site(p => { int n = p == "/" ? 0 : int.Parse(p.Substring(2)); return Page("P" + n, "m" + n + "@run.test <a href='/p" + (n + 1) + "'>n</a>"); }, 200))
            WithForm("", (form, ui) =>
            {
                Func<string, string> text = name => C<Control>(form, name).Text;
                Func<bool> running = () => (bool)Ui.Call(form, "isScraping", false);
                Action<int> pump = ms => Ui.Run(() => { }, () => false, ms);
                var btnPause = C<Button>(form, "btnPause");
                C<TabControl>(form, "tabControlWebScraper").SelectedIndex = 1;
                C<TextBox>(form, "txtURL").Text = site.Root;
                Click(form, "btnAddWebsite_Click");
                C<ComboBox>(form, "cmbDepth").SelectedItem = "100";
                C<ComboBox>(form, "cmbThreadsNum").SelectedItem = "1";
                for (int run = 1; run <= 2; run++)
                {
                    int start = site.Hits.Count;
                    // The run counts as under way once three more pages are fetched since this run
                    // began, the timer has moved, pages and addresses are counted, and one domain
                    // is shown.
                    Assert.True(Ui.Run(() => Click(form, "extractLinkEmails_Click"), () => site.Hits.Count >= start + 3 && text("lblTimeElapsed") != "Time Elapse: 00:00:00"
                        && int.Parse(text("lblPagesProcessedCount")) > 0 && int.Parse(text("lblEmailsFoundCount")) > 0 && text("lblDomainsCount") == "1", 10000));
                    Assert.StartsWith(site.Root + "p", text("txtCurrentURL"));
                    Assert.True(btnPause.Visible && btnPause.Text == "    Pause" && int.Parse(text("lblURLs")) >= 0 && int.Parse(text("lblPagesWaitingCount")) >= 0);
                    Click(form, "btnPauseResume_Click");
                    Assert.Equal("      Resume", btnPause.Text);
                    // The first pump lets a fetch already in flight finish. Over the next 800 ms
                    // no new request may arrive.
                    pump(500);
                    int held = site.Hits.Count;
                    pump(800);
                    Assert.Equal(held, site.Hits.Count);
                    Click(form, "btnPauseResume_Click");
                    Assert.Equal("    Pause", btnPause.Text);
                    // Answering No to the stop question must leave the run going, so more pages
                    // arrive and isScraping stays true.
                    ui.Answer = DialogResult.No;
                    Assert.True(Ui.Run(() => Click(form, "StopCrawler"), () => site.Hits.Count > held + 1, 5000));
                    Assert.True(running());
                    // The run is paused again before the Yes answer, which shows that Stop also
                    // ends a paused run.
                    Click(form, "btnPauseResume_Click");
                    ui.Answer = DialogResult.Yes;
                    Assert.True(Ui.Run(() => Click(form, "StopCrawler"), () => !running() && !C<Panel>(form, "pnlScraping").Visible, 5000));
                    pump(300);
                    Assert.True(!btnPause.Visible && btnPause.Text == "    Pause");
                    // Each run asks twice (No, then Yes), so the total after run r is 2r.
                    Assert.Equal(run * 2, ui.Texts.Count(t => t == "Are you sure to stop the Phone crawler?"));
                }
                pump(1500);
                C<CheckBox>(form, "chkUsePreviousQueue").Checked = false;
                // Depth 6 covers "/" through /p6, which is 7 pages, and the label shows 7, not a
                // total carried over from the earlier runs.
                C<ComboBox>(form, "cmbDepth").SelectedItem = "6";
                Extract(form);
                Assert.Equal("7", text("lblPagesProcessedCount"));
            });
    }

    // The free version keeps 500 addresses: past them it says so once, the stand-in refuses the
    // registration it offers, and later pages add nothing.
    [Fact]
    public void FreeVersionStopsAt500Addresses() { In(typeof(CrawlJobTests), nameof(FreeVersionStopsAt500Addresses_)); }
    static void FreeVersionStopsAt500Addresses_()
    {
        // All 520 addresses sit on one page, which is more than the 500 the free version keeps.
        string many = string.Join(" ", Enumerable.Range(0, 520).Select(i => "u" + i + "@many.test"));
        using (var site = new Site(p => p == "/" ? Page("Many", many + " <a href='/b'>b</a>") : p == "/b" ? Page("B", "late@b.test") : null))
            WithForm("", (form, ui) =>
            {
                C<TabControl>(form, "tabControlWebScraper").SelectedIndex = 1;
                C<TextBox>(form, "txtURL").Text = site.Root;
                Click(form, "btnAddWebsite_Click");
                C<ComboBox>(form, "cmbThreadsNum").SelectedItem = "1";
                Extract(form);
                // The free-version caption is the only message shown, and it is shown only once.
                Assert.Equal(new[] { (string)F(form, "freeVersionCaption") }, ui.Texts);
                Assert.Equal(520, Rows(form).Count);
                Assert.True(site.Hits.ContainsKey("/b"));
                Assert.NotEqual(4, F(form, "an"));
                Assert.True(C<ToolStripButton>(form, "btnRegister").Visible);
            });
    }

    // Options (answered by filling the dialog and pressing OK) reach the crawler; with at most 3
    // addresses per domain the 4th is dropped and the host is crawled no further.
    [Fact]
    public void OptionsReachTheCrawlAndTheAddressLimitStopsTheHost() { In(typeof(CrawlJobTests), nameof(OptionsReachTheCrawlAndTheAddressLimitStopsTheHost_)); }
    static void OptionsReachTheCrawlAndTheAddressLimitStopsTheHost_()
    {
        // Each page holds two addresses, and pages link on in a chain up to /p12, so the
        // per-domain limit is met on page 1.
        using (var site = new Site(p => { int n = p == "/" ? 0 : int.Parse(p.Substring(2)); return Page("P" + n, "x" + n + "@o.test y" + n + "@o.test" + (n < 12 ? "<a href='/p" + (n + 1) + "'>n</a>" : "")); }, 250))
            WithForm("", (form, ui) =>
            {
                // OnForm is set before the Options click, so the dialog that opens gets filled and
                // confirmed with OK.
                ui.OnForm = f =>
                {
                    C<TextBox>(f, "textBoxUserAgent").Text = "Tester/1";
                    C<NumericUpDown>(f, "numDelay").Value = 5;
                    C<CheckBox>(f, "checkBoxMaxEmailAddresses").Checked = true;
                    C<NumericUpDown>(f, "numMaxEmailAddressPerDomain").Value = 3;
                    C<Button>(f, "buttonOK").PerformClick();
                };
                Click(form, "Options_Click");
                C<TabControl>(form, "tabControlWebScraper").SelectedIndex = 1;
                C<TextBox>(form, "txtURL").Text = site.Root;
                Click(form, "btnAddWebsite_Click");
                C<ComboBox>(form, "cmbThreadsNum").SelectedItem = "1";
                C<ComboBox>(form, "cmbDepth").SelectedItem = "20";
                Extract(form);
                var config = C<CrawlConfiguration>(F(form, "objCrawler"), "_config");
                Assert.Equal("Tester/1", config.UserAgentString);
                Assert.Equal(5, config.MinCrawlDelayPerDomainMilliSeconds);
                Assert.True(config.IsMaxEmailsPerDomainEnabled);
                // The limit keeps x0, y0 and x1; y1 would be the fourth address, so it is dropped
                // and the host is dropped with it.
                Assert.Equal(new[] { "x0@o.test", "y0@o.test", "x1@o.test" }, Rows(form).Select(r => r[0]));
                // The hit range allows for fetches already in flight when the host is dropped,
                // without requiring the chain to reach /p12.
                Assert.InRange(site.Hits.Count, 2, 10);
            });
    }
}
