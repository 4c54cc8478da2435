/*
 * Drives the main window's keyword, website, grid, filter, clear, close, help and log jobs by
 * calling its private handlers by name, then checks its private controls and fields read back
 * through C. Each public [Fact] only forwards to a static body that In invokes by name in the
 * program's domain, and each body gets a newly shown window with a given settings text from
 * WithForm. Web tests serve pages from a Site built from a path-to-page function, where null gives
 * no page. Before a handler runs, the tests set ui.Answer or ui.OnForm; afterwards they compare
 * ui.Texts with the expected messages.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using BribeNor;
using Xunit;
using static MainWindow;

/// <summary>The window's list, result, closing and menu jobs, run through their handlers.</summary>
[Collection(Ui.Collection)]
public class FormJobTests
{
    /// <summary>
    /// Returns the item texts in display order, so the assertions check both content and order.
    /// </summary>
    static string[] Items(ListView list) { return list.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray(); }

    /// <summary>
    /// Sets Selected on every item, so any item not named is deselected and no selection carries
    /// over from an earlier call.
    /// </summary>
    static void Select(ListView list, params string[] texts)
    {
        foreach (ListViewItem item in list.Items) item.Selected = texts.Contains(item.Text);
    }

    [Fact]
    public void KeywordsAreAddedRemovedAndCleared() { In(typeof(FormJobTests), nameof(KeywordsAreAddedRemovedAndCleared_)); }
    static void KeywordsAreAddedRemovedAndCleared_()
    {
        WithForm("", (form, ui) =>
        {
            var keywords = C<ListView>(form, "keywordList");
            // A keyword that begins another one is no duplicate; blank lines add nothing.
            C<RichTextBox>(form, "txtKeyword").Text = "shoe shop\nshoe\n\n \nboots\nSHOE\nhats";
            // The input gives 'shoe shop', 'shoe', two blank lines, 'boots', 'SHOE' and 'hats';
            // 'SHOE' is refused as a duplicate of 'shoe' whatever its case, which gives the single
            // message.
            Click(form, "btnAddKeyword_Click");
            Assert.Equal(new[] { "shoe shop", "shoe", "boots", "hats" }, Items(keywords));
            Assert.Equal(new[] { "Item already exists in keywords list." }, ui.Texts);
            // The text box is emptied even though one of its lines was refused.
            Assert.Equal("", C<RichTextBox>(form, "txtKeyword").Text);

            // Removal goes through both the context-menu handler and the Delete key on the list,
            // so both paths are covered; only 'shoe shop' is left.
            Select(keywords, "shoe", "boots");
            Click(form, "removeToolStripMenuItem_Click");
            Select(keywords, "hats");
            Ui.Call(form, "listView_KeyDown", keywords, new KeyEventArgs(Keys.Delete));
            Assert.Equal(new[] { "shoe shop" }, Items(keywords));

            // With No the list keeps its item, yet the question is still asked, which makes the
            // count of two at the end.
            ui.Answer = DialogResult.No;
            Click(form, "btnClearKeywords_Click");
            Assert.Single(keywords.Items);
            ui.Answer = DialogResult.Yes;
            Click(form, "btnClearKeywords_Click");
            Assert.Empty(keywords.Items);
            Assert.Equal(2, ui.Texts.Count(t => t == "Are you sure to clear the keywords list?"));
        });
    }

    [Fact]
    public void WebsitesAreAddedRemovedAndCleared() { In(typeof(FormJobTests), nameof(WebsitesAreAddedRemovedAndCleared_)); }
    static void WebsitesAreAddedRemovedAndCleared_()
    {
        WithForm("", (form, ui) =>
        {
            var sites = C<ListView>(form, "websiteList");
            C<TabControl>(form, "tabControlWebScraper").SelectedIndex = 1;
            // A site that begins a listed address is no duplicate.
            C<TextBox>(form, "txtURL").Text = "a.test/page\r\nhttp://b.test  https://c.test/x\r\na.test not_a_url\r\nhttp://B.test";
            Click(form, "btnAddWebsite_Click");
            Assert.Equal(new[] { "http://a.test/page", "http://b.test", "https://c.test/x", "http://a.test" }, Items(sites));
            // Messages follow input order, and the duplicate message quotes the token as typed.
            Assert.Equal(new[] { "URL is not valid: not_a_url", "Item already exists in list:http://B.test" }, ui.Texts);
            Assert.Equal("", C<TextBox>(form, "txtURL").Text);

            // Selecting the second and last items removes them, which leaves the two sites between
            // them in their order.
            Select(sites, "http://b.test", "http://a.test");
            Click(form, "btnRemoveWebsite_Click");
            Assert.Equal(new[] { "http://a.test/page", "https://c.test/x" }, Items(sites));

            // Same confirm rule as for keywords: with No, both sites remain.
            ui.Answer = DialogResult.No;
            Click(form, "btnClearWebsites_Click");
            Assert.Equal(2, sites.Items.Count);
            ui.Answer = DialogResult.Yes;
            Click(form, "btnClearWebsites_Click");
            Assert.Empty(sites.Items);
        });
    }

    [Fact]
    public void GridNumbersItsRowsAndFilterRemovesMatchingOnes() { In(typeof(FormJobTests), nameof(GridNumbersItsRowsAndFilterRemovesMatchingOnes_)); }
    static void GridNumbersItsRowsAndFilterRemovesMatchingOnes_()
    {
        WithForm("", (form, ui) =>
        {
            var grid = C<DataGridView>(form, "grdEmail");
            // Two of the four addresses contain 'spam', so the filter below has something to
            // remove.
            foreach (var email in new[] { "a@x.test", "b@spam.test", "c@spam.test", "d@x.test" })
                grid.Rows.Add(email, "T", "http://x.test");

            // The numbers are painted in SteelBlue into the row headers; the headers are otherwise grey or black.
            using (var bitmap = new Bitmap(grid.Width, grid.Height))
            {
                // DrawToBitmap renders the grid as it is shown, so the header numbers are checked
                // by their colour rather than by any cell value.
                grid.DrawToBitmap(bitmap, new Rectangle(Point.Empty, grid.Size));
                // Only the first four row rectangles are taken; any later row is not checked.
                var rows = grid.Rows.Cast<DataGridViewRow>().Take(4).Select(r => grid.GetRowDisplayRectangle(r.Index, false));
                // Each header strip, from x 0 to RowHeadersWidth, must hold a pixel whose blue
                // exceeds its red by more than 40: SteelBlue (70,130,180) gives 110, while grey or
                // black gives 0.
                Assert.All(rows, r => Assert.Contains(
                    from x in Enumerable.Range(0, grid.RowHeadersWidth) from y in Enumerable.Range(r.Top, r.Height)
                    select bitmap.GetPixel(x, y), p => p.B - p.R > 40));
            }

            // Setting DialogResult on a modal dialog closes it with that result, so the filter is
            // applied with the text 'SPAM'.
            ui.OnForm = dialog =>
            {
                Assert.IsType<EmailFilters>(dialog);
                dialog.Controls.OfType<TextBox>().Single().Text = "SPAM";
                dialog.DialogResult = DialogResult.OK;
            };
            Ui.Run(() => Click(form, "filterButton_Click"), () => false, 200);
            Assert.Equal(new[] { "a@x.test", "d@x.test" }, Rows(form).Select(r => r[0]));
            // Shown again and closed from its title bar, it removes nothing.
            ui.OnForm = dialog => { dialog.Controls.OfType<TextBox>().Single().Text = "x.test"; dialog.Close(); };
            Ui.Run(() => Click(form, "filterButton_Click"), () => false, 200);
            // 'x.test' is in both remaining addresses, so any removal would show here.
            Assert.Equal("a@x.test,d@x.test", string.Join(",", Rows(form).Select(r => r[0])));
        });
    }

    [Fact]
    public void SettingsFiltersActOnFoundAddressesAndResultsAreCleared() { In(typeof(FormJobTests), nameof(SettingsFiltersActOnFoundAddressesAndResultsAreCleared_)); }
    static void SettingsFiltersActOnFoundAddressesAndResultsAreCleared_()
    {
        // "/b" lacks the page word "contact", "/c" the must-have word "mail".
        using (var site = new Site(p =>
            p == "/" ? Page("Home", "contact by mail: john[at]one[dot]test, spam@one.test, Ok@one.test <a href='/b'>b</a> <a href='/c'>c</a>") :
            p == "/b" ? Page("Bee", "mail b@two.test") :
            p == "/c" ? Page("Cee", "contact c@three.test") : null))
            WithForm("OmitEamilsContainging=spam\nEmailMustHave=mail\nTextBoxParsePageonlyHaving=contact\nTextDotSymbol=[dot]\nTextAtRateOfSymbol=[at]", (form, ui) =>
            {
                C<TabControl>(form, "tabControlWebScraper").SelectedIndex = 1;
                C<TextBox>(form, "txtURL").Text = site.Root;
                Click(form, "btnAddWebsite_Click");
                Extract(form);
                Assert.Equal(new[] { "john@one.test", "ok@one.test" }, Rows(form).Select(r => r[0]).OrderBy(e => e));
                // All three paths were fetched, so the filters act on pages and addresses, not on
                // which links are followed.
                Assert.Equal(3, site.Hits.Count);

                // Read through a function so that each assertion sees the field's current value.
                Func<ConcurrentDictionary<string, object>> history = () => C<ConcurrentDictionary<string, object>>(form, "_fetchedLinks");
                Assert.True(history().ContainsKey(site.Root));
                // Answering No to both questions keeps rows and history; the two texts show that
                // clearing the list also asks about crawl history.
                ui.Answer = DialogResult.No;
                Click(form, "clearListButton_Click");
                Assert.Equal(2, Rows(form).Count);
                Assert.True(history().ContainsKey(site.Root));
                Assert.Equal(new[] { "Are you sure to clear the email addresses list?", "Would like to clear crawl history?" }, ui.Texts);

                ui.Answer = DialogResult.Yes;
                // The menu item empties only the history, and both rows stay.
                Click(form, "clearHistoryToolStripMenuItem_Click");
                Assert.Empty(history());
                Assert.Equal(2, Rows(form).Count);

                // An entry is put back so the next clear, answered Yes, can be seen to empty the
                // history along with the rows.
                history().TryAdd(site.Root, null);
                Click(form, "clearListButton_Click");
                Assert.Empty(Rows(form));
                Assert.Empty(history());
            });
    }

    [Fact]
    public void ClosingAsksAndIsRefusedDuringARun() { In(typeof(FormJobTests), nameof(ClosingAsksAndIsRefusedDuringARun_)); }
    static void ClosingAsksAndIsRefusedDuringARun_()
    {
        // Each page request waits on the gate for up to 10 s, so the run is still going while the
        // close is tried.
        using (var gate = new ManualResetEventSlim())
        using (var site = new Site(p => { gate.Wait(10000); return p == "/" ? Page("Home", "a@one.test") : null; }))
            WithForm("", (form, ui) =>
            {
                C<TabControl>(form, "tabControlWebScraper").SelectedIndex = 1;
                C<TextBox>(form, "txtURL").Text = site.Root;
                Click(form, "btnAddWebsite_Click");
                Assert.True(Ui.Run(() => Click(form, "extractLinkEmails_Click"), () => (bool)Ui.Call(form, "isScraping", false), 5000));
                // During the run the close is refused with a message and no confirmation question,
                // so the form stays undisposed.
                form.Close();
                Assert.False(form.IsDisposed);
                Assert.Equal(new[] { "Email Extractor is fetching emails. Please first stop it and try again to close the application." }, ui.Texts);
                // Releasing the gate lets the page load; the run must end and its queued page
                // contents must be drained before the close questions are tried.
                gate.Set();
                Assert.True(Ui.Run(() => { }, () => !(bool)Ui.Call(form, "isScraping", false) && C<List<string>>(form, "queuedPageContents").Count == 0, 20000));
                // Emptied so that the count below sees only the close questions.
                ui.Texts.Clear();

                // No keeps the window open and shown; Yes closes and disposes it, and the question
                // is asked both times.
                ui.Answer = DialogResult.No;
                form.Close();
                Assert.True(form.Visible && !form.IsDisposed);
                ui.Answer = DialogResult.Yes;
                form.Close();
                Assert.True(form.IsDisposed);
                Assert.Equal(2, ui.Texts.Count(t => t == "Are you sure to close the email Extactor?"));
            });
    }

    [Fact]
    public void LogHelpAboutAndVendorLinksReachTheirViewers() { In(typeof(FormJobTests), nameof(LogHelpAboutAndVendorLinksReachTheirViewers_)); }
    static void LogHelpAboutAndVendorLinksReachTheirViewers_()
    {
        string dir = Path.Combine(Path.GetTempPath(), "FormJobTests" + Guid.NewGuid().ToString("N")), browser = dir + "/browser.log", help = dir + "/help.log";
        Directory.CreateDirectory(dir);
        // MONO_HELP_VIEWER is cleared, and the two log variables name the files that are read
        // below for opened links and help files.
        StandIns();
        Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", null);
        Environment.SetEnvironmentVariable("BROWSER_LOG", browser);
        Environment.SetEnvironmentVariable("HELP_VIEWER_LOG", help);
        // A missing file gives an empty array, so the wait condition can be checked before either
        // log exists.
        Func<string, string[]> lines = file => File.Exists(file) ? File.ReadAllLines(file) : new string[0];
        try
        {
            WithForm("", (form, ui) =>
            {
                // The link label and the IntelliRec menu item each open a link, and the help item
                // and F1 each open the help file, which is one line per log for each.
                Click(form, "linkLabel1_LinkClicked", new LinkLabelLinkClickedEventArgs(null));
                Click(form, "intelliRecToolStripMenuItem_Click");
                Click(form, "helpToolStripMenuItem_Click");
                Ui.Call(form, "OnHelpRequested", new HelpEventArgs(Point.Empty)); // F1
                Assert.True(Ui.Run(() => { }, () => lines(browser).Length == 2 && lines(help).Length == 2, 5000));
                // The lines are sorted because the two openings may be logged in either order.
                Assert.Equal(new[] { "http://www.vendor.example", "http://www.vendor.example/55/free-screen-recorder-software-intellirec.html" }, lines(browser).OrderBy(l => l));
                Assert.All(lines(help), l => Assert.Equal("Web Email Extractor.chm", l));

                string about = null;
                // The about text is the joined Text of the dialog's direct controls, captured
                // before it is closed.
                ui.OnForm = dialog => { about = string.Join(" ", dialog.Controls.Cast<Control>().Select(c => c.Text)); dialog.Close(); };
                Assert.True(Ui.Run(() => Click(form, "aboutWebEmailExtractorToolStripMenuItem_Click"), () => about != null, 5000));
                // Name and version come from the window's own assembly, so the check follows any
                // change to them.
                var name = typeof(WebEmailExtracter).Assembly.GetName();
                Assert.Contains(name.Name, about);
                Assert.Contains("Version " + name.Version, about);

                // The log opens in the notepad stand-in, which shows it in an xmessage window titled after the file.
                File.Delete("log.txt");
                Click(form, "viewLog_Click");
                // log.txt is looked up in the working folder; with it deleted, the handler shows
                // only this message.
                Assert.Equal(new[] { "log file not found." }, ui.Texts);
                File.WriteAllText("log.txt", "a log line");
                Click(form, "viewLog_Click");
                Assert.True(Started("log.txt - Notepad"));
            });
        }
        finally
        {
            // Runs even when the body fails: log.txt is removed and the temporary folder is
            // deleted with its contents.
            File.Delete("log.txt");
            Directory.Delete(dir, true);
        }
    }
}
