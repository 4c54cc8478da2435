using System;
using System.Windows.Forms;
using Xunit;
using static MainWindow;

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
                C<TabControl>(form, "C9AA0").SelectedIndex = 1;
                C<TextBox>(form, "ba").Text = site.Root;
                Click(form, "btnAddWebsite_Click");
                Extract(form);
                var rows = Rows(form);
                Assert.Contains(rows, r => r[0] == "a@one.test" && r[1] == "Home" && r[2] == site.Root);
                Assert.Contains(rows, r => r[0] == "b@two.test" && r[1] == "Bee");
            });
    }
}
