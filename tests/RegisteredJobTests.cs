/*
 * Exercises local files, export, the website-list file jobs, opening a grid row's page, autosave
 * and loading the last search. Most tests first run a job on the window as it opens and check that
 * it is refused, then call Register, which sets field ey to a Licence and copies CDAA0 into an,
 * and run the job again. Bodies run through In and WithForm; callbacks set through Dialogs or
 * ui.OnForm answer the dialogs the jobs open, and file dialogs are answered through Ui.ChooseFile.
 * A test's own files live in a WithFolder folder, and the autosave tests use the emptied folder
 * from Temp.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using OfficeOpenXml;
using Xunit;
using static MainWindow;

/// <summary>
/// Local files, and the jobs behind registration: each runs with a test double of the licence
/// component that the test itself puts into the window, and each refuses with the stand-in.
/// </summary>
[Collection(Ui.Collection)]
public class RegisteredJobTests
{
    /// <summary>Test double of the licence component: answers registered.</summary>
    sealed class Licence : LinkProcessorAdvLib.Crawler
    {
        /// <summary>
        /// Every member returns a fixed value and ignores its arguments, so the double answers the
        /// same way in every test.
        /// </summary>
        public int Initialize(int hwnd, string key) { return 4; }
        public int GetWorkerProc() { return 0; }
        public int CheckGridVals() { return 4; }
        public int Activate() { return 1; }
        public int IsInternetAvailable() { return 1; }
    }

    static void Register(Form form)
    {
        // The window's CDAA0 value is read and copied into an on the same form, so no value is
        // hard-coded here.
        Set(form, "ey", new Licence());
        Set(form, "an", C<int>(form, "CDAA0"));
    }

    static void Set(object o, string name, object value)
    {
        // GetField with Instance and NonPublic finds only fields declared on the runtime type; an
        // unknown name gives null, and SetValue then throws NullReferenceException.
        o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(o, value);
    }

    /// <summary>The autosave folder (GetTempFilePath), emptied.</summary>
    static string Temp()
    {
        // The folder is not created here, and only files directly inside it are deleted; the
        // trailing '/' lets callers append file names.
        string temp = Path.Combine(Path.GetTempPath(), "BribeNor") + "/";
        if (Directory.Exists(temp))
            foreach (string file in Directory.GetFiles(temp)) File.Delete(file);
        return temp;
    }

    /// <summary>A folder of the test's own files, removed afterwards.</summary>
    static void WithFolder(Action<string> body)
    {
        // The "N" Guid format gives 32 hex digits with no dashes, so parallel or repeated runs
        // never share a folder.
        string dir = Path.Combine(Path.GetTempPath(), "RegisteredJobTests." + Guid.NewGuid().ToString("N")) + "/";
        Directory.CreateDirectory(dir);
        try { body(dir); }
        finally { Directory.Delete(dir, true); }
    }

    /// <summary>Answers every dialog with chosen(form); records the names of those that open.</summary>
    static List<string> Dialogs(Ui ui, Action<Form> chosen = null)
    {
        var opened = new List<string>();
        // The type name is recorded before the form is answered, so the list keeps the order of
        // opening; with no chosen action the form is closed, which cancels it.
        ui.OnForm = f => { opened.Add(f.GetType().Name); if (chosen == null) f.Close(); else chosen(f); };
        return opened;
    }

    // The window keeps LinksProcessed.dat open unshared; Mono checks sharing within a process only.
    static string Read(string path)
    {
        // cat opens the file in another process, which the window's unshared handle does not
        // block; UseShellExecute must be false to redirect output, and the quotes keep paths with
        // spaces whole.
        var cat = Process.Start(new ProcessStartInfo("cat", "\"" + path + "\"") { UseShellExecute = false, RedirectStandardOutput = true });
        return cat.StandardOutput.ReadToEnd();
    }


    [Fact]
    public void LocalFilesGiveAddressesOrLinks() { In(typeof(RegisteredJobTests), nameof(LocalFilesGiveAddressesOrLinks_)); }
    static void LocalFilesGiveAddressesOrLinks_()
    {
        WithFolder(dir =>
        {
            File.WriteAllText(dir + "a.html", Page("Alpha", "write to ann@alpha.test, see http://alpha.test/about"));
            File.WriteAllText(dir + "b.txt", "bob@beta.test\nhttps://beta.test/x\n");
            File.WriteAllText(dir + "c.csv", "name,email\ncy,cy@gamma.test\n");
            WithForm("", (form, ui) =>
            {
                // Index 2 is the files page.
                C<TabControl>(form, "tabControlWebScraper").SelectedIndex = 2;
                var files = C<ListView>(form, "fileList");
                // One answer string holds three quoted paths, so all three files are chosen at
                // once; items are compared without the folder prefix.
                ui.OnForm = f => Ui.ChooseFile(f, "\"" + dir + "a.html\" \"" + dir + "b.txt\" \"" + dir + "c.csv\"");
                Click(form, "btnBrowseFiles_Click");
                Assert.Equal(new[] { "a.html", "b.txt", "c.csv" }, files.Items.Cast<ListViewItem>().Select(i => i.Text.Substring(dir.Length)));
                // Choosing b.txt again is refused, the count stays 3, and the message names the
                // full path.
                ui.OnForm = f => Ui.ChooseFile(f, dir + "b.txt");
                Click(form, "btnBrowseFiles_Click");
                Assert.Equal(3, files.Items.Count);
                Assert.Equal("Item already exists in list:" + dir + "b.txt", ui.Texts.Last());

                C<RadioButton>(form, "radioExtractEmails").Checked = true;
                Extract(form);
                // Rows are email, title and site joined with '|': the HTML file gives its title
                // 'Alpha', the text and CSV files an empty title, and no row has a site.
                Assert.Equal(new[] { "ann@alpha.test|Alpha|", "bob@beta.test||", "cy@gamma.test||" },
                    Rows(form).Select(r => string.Join("|", r)).OrderBy(r => r));
                C<RadioButton>(form, "radioExtractLinks").Checked = true;
                Extract(form);
                // Rows from the email run remain in the grid, so addresses are filtered out by
                // '@'; the CSV holds no link.
                var links = Rows(form).Select(r => r[0]).Where(r => !r.Contains("@"));
                Assert.Equal(new[] { "http://alpha.test/about", "https://beta.test/x" }, links.OrderBy(r => r));

                Click(form, "btnClearFiles_Click");
                Assert.Empty(files.Items);
            });
        });
    }

    [Fact]
    public void ExportWritesEachFormat() { In(typeof(RegisteredJobTests), nameof(ExportWritesEachFormat_)); }
    static void ExportWritesEachFormat_()
    {
        WithFolder(dir =>
            WithForm("", (form, ui) =>
            {
                var grid = C<DataGridView>(form, "grdEmail");
                grid.Rows.Add("ann@alpha.test", "Acme, Inc", "http://alpha.test/");
                grid.Rows.Add("bob@beta.test", "Beta", "beta.test");
                // Before Register, export opens no dialog at all.
                var opened = Dialogs(ui);
                Click(form, "exportButton_Click");
                Assert.Empty(opened);

                Register(form);
                foreach (string name in new[] { "x.txt", "x.csv", "x.xlsx" })
                {
                    // Ui answers each form once, and the window shows the same SaveOptions each time.
                    Set(form, "objSaveOptions", new BribeNor.SaveOptions());
                    // In SaveOptions the Sr, title and website boxes are checked and Save is
                    // clicked; the file dialog that follows is given the target name, and each
                    // file is then read in the format its extension names.
                    opened = Dialogs(ui, f =>
                    {
                        if (!(f is BribeNor.SaveOptions))
                            Ui.ChooseFile(f, dir + name);
                        else
                        {
                            foreach (string box in new[] { "checkBoxSaveSr", "checkBoxTitle", "checkBoxSaveWebsiteURL" })
                                C<CheckBox>(f, box).Checked = true;
                            C<Button>(f, "buttonSaveEmails").PerformClick();
                        }
                    });
                    Click(form, "exportButton_Click");
                    // SaveOptions comes first and the file dialog only after Save.
                    Assert.Equal(new[] { "SaveOptions", "DialogForm" }, opened);
                }
                var text = File.ReadAllLines(dir + "x.txt");
                // Sr is right-aligned in 8 characters, the email is padded to 50 and the title to
                // 60, fields are tab-separated, and the site is left unpadded.
                Assert.Equal(new[] { "       1\t" + "ann@alpha.test".PadRight(50) + "\t" + "Acme, Inc".PadRight(60) + "\thttp://alpha.test/",
                    "       2\t" + "bob@beta.test".PadRight(50) + "\t" + "Beta".PadRight(60) + "\tbeta.test" }, text);
                // The comma in 'Acme, Inc' becomes a semicolon, so no field needs quoting; the
                // header names the four columns.
                Assert.Equal(new[] { "Sr#,Email,Page Title,Websites", "1,ann@alpha.test,Acme; Inc,http://alpha.test/", "2,bob@beta.test,Beta,beta.test" },
                    File.ReadAllLines(dir + "x.csv"));
                using (var book = new ExcelPackage(new FileInfo(dir + "x.xlsx")))
                {
                    var sheet = book.Workbook.Worksheets["Email Addresses"];
                    // Rows 1 to 3 and columns 1 to 4 of the sheet are read as shown text: a header
                    // row and then one row per address, with the title's comma kept.
                    var cells = Enumerable.Range(1, 3).Select(row => string.Join("|", Enumerable.Range(1, 4).Select(column => sheet.Cells[row, column].Text)));
                    Assert.Equal(new[] { "#Sr|Email Address|Page Title|Web Site (Double Click to Open Page)",
                        "1|ann@alpha.test|Acme, Inc|http://alpha.test/", "2|bob@beta.test|Beta|beta.test" }, cells);
                    Assert.True(sheet.Cells[1, 1].Style.Font.Bold);
                    Assert.False(sheet.Cells[2, 1].Style.Font.Bold);
                    // Column widths are 10, 35, 35 and 50, in column order.
                    Assert.Equal(new[] { 10.0, 35, 35, 50 }, Enumerable.Range(1, 4).Select(c => sheet.Column(c).Width));
                }
                // None of the three exports shows a message.
                Assert.Empty(ui.Texts);

                // A key other than Enter, or Save with no field checked, leaves the dialog open; Cancel exports nothing.
                bool closing = false, closedBeforeCancel = true;
                opened = Dialogs(ui, f =>
                {
                    if (!(f is BribeNor.SaveOptions)) { f.Close(); return; }
                    f.FormClosing += (s, e) => closing = true;
                    Ui.Call(f, "buttonSaveEmails_KeyDown", f, new KeyEventArgs(Keys.A));
                    foreach (string box in new[] { "checkBoxSaveEmails", "checkBoxSaveSr", "checkBoxTitle", "checkBoxSaveWebsiteURL" })
                        C<CheckBox>(f, box).Checked = false;
                    C<Button>(f, "buttonSaveEmails").PerformClick();
                    // Taken after Save with every box cleared, so it stays false only if neither
                    // the A key nor that Save began closing the dialog.
                    closedBeforeCancel = closing;
                    C<Button>(f, "buttonCancelEmailOptions").PerformClick();
                });
                Click(form, "exportButton_Click");
                // Cancel ends the export before any file dialog is shown.
                Assert.Equal(new[] { "SaveOptions" }, opened);
                Assert.False(closedBeforeCancel);
                // The single message comes from the Save with no field checked.
                Assert.Equal("Please select atleast one option.", ui.Texts.Single());
            }));
    }

    [Fact]
    public void WebsitesListIsUploadedAndSaved() { In(typeof(RegisteredJobTests), nameof(WebsitesListIsUploadedAndSaved_)); }
    static void WebsitesListIsUploadedAndSaved_()
    {
        WithFolder(dir =>
            WithForm("", (form, ui) =>
            {
                File.WriteAllText(dir + "in.txt", "alpha.test\n\n http://beta.test/x  gamma.test\nnot a url\nalpha.test\n");
                var sites = C<ListView>(form, "websiteList");
                var opened = Dialogs(ui);
                // The empty-list message comes even before Register; with a site in the list, the
                // unregistered save then opens no dialog and shows nothing more.
                Click(form, "saveWebsitesList_Click");
                Assert.Equal("Empty List can not be saved.", ui.Texts.Single());
                Click(form, "btnUploadFile_Click");
                C<TextBox>(form, "txtURL").Text = "delta.test";
                Click(form, "btnAddWebsite_Click");
                Click(form, "saveWebsitesList_Click");
                Assert.Empty(opened);
                Assert.Single(sites.Items);

                Register(form);
                opened = Dialogs(ui, f => Ui.ChooseFile(f, dir + "in.txt"));
                Click(form, "btnUploadFile_Click");
                var expected = new[] { "http://delta.test", "http://alpha.test", "http://beta.test/x", "http://gamma.test" };
                Assert.Equal(expected, sites.Items.Cast<ListViewItem>().Select(i => i.Text));
                opened = Dialogs(ui, f => Ui.ChooseFile(f, dir + "out.txt"));
                Click(form, "saveWebsitesList_Click");
                // The saved file holds one address per line in list order.
                Assert.Equal(expected, File.ReadAllLines(dir + "out.txt"));
                // The only message is the one from the empty save.
                Assert.Single(ui.Texts);
            }));
    }

    [Fact]
    public void GridRowOpensItsPage() { In(typeof(RegisteredJobTests), nameof(GridRowOpensItsPage_)); }
    static void GridRowOpensItsPage_()
    {
        WithFolder(dir =>
            WithForm("", (form, ui) =>
            {
                StandIns();
                // The logged links of opened pages are written to the test's own folder.
                Environment.SetEnvironmentVariable("BROWSER_LOG", dir + "browser.log");
                var grid = C<DataGridView>(form, "grdEmail");
                grid.Rows.Add("ann@alpha.test", "Alpha", "http://alpha.test/a");
                grid.Rows.Add("bob@beta.test", "Beta", "beta.test/b");
                Action<int> open = row =>
                {
                    // The current cell and the event arguments both point at column 2, the site
                    // column, of the same row.
                    grid.CurrentCell = grid[2, row];
                    Click(form, "grdEmail_CellContentClick", new DataGridViewCellEventArgs(2, row));
                };
                open(0);
                // Without Register, nothing is logged within the 1000 limit.
                Assert.False(Ui.Run(() => { }, () => File.Exists(dir + "browser.log"), 1000));

                Register(form);
                open(0);
                open(1);
                Assert.True(Ui.Run(() => { }, () => File.Exists(dir + "browser.log") && File.ReadAllLines(dir + "browser.log").Length == 2, 5000));
                Assert.Equal(new[] { "http://alpha.test/a", "http://beta.test/b" }, File.ReadAllLines(dir + "browser.log").OrderBy(l => l));
            }));
    }

    /// <summary>
    /// Autosave of the grid and of fetched and unprocessed links is turned on, and a search is
    /// limited to one page, so the root is processed and /b stays queued.
    /// </summary>
    const string AutoSave = "AutoSave=True\nbAutoSaveGrid=True\nbSaveFetchedLinks=True\nbSaveUnprocesssedLinks=True\nMaxPagesPerSearch=1\n";

    /// <summary>Crawls the list of one site (root links to /b; the settings let one page be crawled).</summary>
    static void Crawl(Form form, Site site)
    {
        // The history is cleared first so that the root is fetched again even if this window
        // already recorded it.
        Click(form, "clearHistoryToolStripMenuItem_Click");
        C<TabControl>(form, "tabControlWebScraper").SelectedIndex = 1;
        C<TextBox>(form, "txtURL").Text = site.Root;
        Click(form, "btnAddWebsite_Click");
        Extract(form);
    }

    [Fact]
    public void AutoSaveKeepsTheRunAndShowsItsLinks() { In(typeof(RegisteredJobTests), nameof(AutoSaveKeepsTheRunAndShowsItsLinks_)); }
    static void AutoSaveKeepsTheRunAndShowsItsLinks_()
    {
        string temp = Temp();
        // The name is put into the home page's address, so each run's row shows which site it came
        // from.
        Func<string, Site> site = name => new Site(p => p == "/" ? Page("Home", "mail " + name + "@one.test <a href='/b'>b</a>") : p == "/b" ? Page("Bee", "b@two.test") : null);
        StandIns();
        using (var free = site("free"))
            WithForm(AutoSave, (form, ui) =>
            {
                Crawl(form, free);
                // Only the root is crawled, so its single address is the only row.
                Assert.Equal("free@one.test", Rows(form).Single()[0]);
                Click(form, "showProcessedLinks_Click");
                Click(form, "showUnprocessedLinks_Click");
                // Both link views give the same refusal without Register.
                Assert.Equal(2, ui.Texts.Count(t => t == "We cannot show this links in free version. Please register full version"));
            });
        // Only the search itself is kept in the free version (SaveSearchSettings has no check).
        Assert.Equal(new[] { "SearchSettings.dat" }, Directory.GetFiles(temp).Select(Path.GetFileName));

        using (var registered = site("paid"))
            WithForm(AutoSave, (form, ui) =>
            {
                Register(form);
                Crawl(form, registered);
                // One line per row holds email, title and site, with no header line.
                string grid = "paid@one.test,Home," + registered.Root + "\n";
                Assert.True(Ui.Run(() => { }, () => File.Exists(temp + "GridData.csv") && File.ReadAllText(temp + "GridData.csv") == grid, 5000), "GridData.csv");
                // Read through cat because the window still holds this file open.
                Assert.Equal(registered.Root + "\n", Read(temp + "LinksProcessed.dat"));
                // /b is left unprocessed because MaxPagesPerSearch is 1.
                Assert.Equal(registered.Root + "b\n", File.ReadAllText(temp + "UnprocesssedLinks.dat"));
                Assert.Equal("1;0;1;1;1", File.ReadAllText(temp + "stats.dat"));
                Assert.Contains("\n" + registered.Root + "^!~\n", File.ReadAllText(temp + "SearchSettings.dat"));

                Click(form, "showProcessedLinks_Click");
                // Each view starts a program whose command line names its file; Started finds it
                // among this process's children and ends it.
                Assert.True(Started("LinksProcessed.dat"));
                Click(form, "showUnprocessedLinks_Click");
                Assert.True(Started("UnprocesssedLinks.dat"));
                // With fetched links no longer saved, the processed view is refused with a
                // message.
                C<BribeNor.Settings>(form, "objSettings").bSaveFetchedLinks = false;
                Click(form, "showProcessedLinks_Click");
                Assert.Equal("You have not enabled this feature. Please go to advance settings and enable this fearture.", ui.Texts.Last());
                Click(form, "clearHistoryToolStripMenuItem_Click");
            });
    }

    const string LoadLast = "AutoSave=True\nbLoadLastSearchAndData=True\n";

    [Fact]
    public void LastSearchIsLoaded() { In(typeof(RegisteredJobTests), nameof(LastSearchIsLoaded_)); }
    static void LastSearchIsLoaded_()
    {
        string temp = Temp();
        File.WriteAllText(temp + "GridData.csv", "old@last.test,Last,http://127.0.0.1:9/\n");
        File.WriteAllText(temp + "stats.dat", "5;0;3;1;1");
        File.WriteAllText(temp + "LinksProcessed.dat", "http://127.0.0.1:9/\n");
        File.WriteAllText(temp + "UnprocesssedLinks.dat", "http://127.0.0.1:9/next\nhttp://127.0.0.1:9/\n");
        // The seeded files hold one row, one processed and two unprocessed links, one keyword and
        // one site, in the formats the window saved above.
        File.WriteAllText(temp + "SearchSettings.dat", "***#####([Keyword]***#####)\nkw one^!~\n***#####([WebSitesList]***#####)\n127.0.0.1:9/^!~\n");
        Action<Form> loaded = form =>
        {
            // Loading runs while the window keeps responding, so the test waits until the row is
            // there and the please-wait label is hidden.
            Assert.True(Ui.Run(() => { }, () => Rows(form).Count == 1 && !C<Label>(form, "lblPleaseWait").Visible, 5000));
            Assert.Equal(new[] { "old@last.test", "Last", "http://127.0.0.1:9/" }, Rows(form).Single());
            Assert.Equal("kw one", C<ListView>(form, "keywordList").Items.Cast<ListViewItem>().Single().Text);
            Assert.Equal("http://127.0.0.1:9/", C<ListView>(form, "websiteList").Items.Cast<ListViewItem>().Single().Text);
            // Queue, pages, addresses, domains: the left and processed links, rows, domains counted.
            Assert.Equal("1 1 1 0", string.Join(" ", new[] { "lblURLs", "lblPagesProcessedCount", "lblEmailsFoundCount", "lblDomainsCount" }.Select(l => C<Label>(form, l).Text)));
            // Clearing the history here keeps the seeded search from being carried into later runs
            // of this window.
            Click(form, "clearHistoryToolStripMenuItem_Click");
        };
        WithForm(LoadLast, (form, ui) =>
        {
            // The history is cleared and nothing loaded after 500, so the row that follows comes
            // from the menu item; no Register is needed for it.
            Click(form, "clearHistoryToolStripMenuItem_Click");
            Ui.Run(() => { }, () => false, 500);
            Assert.Empty(Rows(form));
            Click(form, "loadLastSearch_Click");
            loaded(form);
        });
        // The window is built here rather than through WithForm so that Register comes before
        // Show, and the last search loads at startup with no click.
        using (var ui = new Ui(DialogResult.Yes))
        using (var form = new BribeNor.WebEmailExtracter())
        {
            Register(form);
            form.Show();
            loaded(form);
        }
    }
}
