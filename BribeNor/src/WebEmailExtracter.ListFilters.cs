using System;
using System.IO;
using System.Linq;
using System.Drawing;
using System.Drawing.Text;
using System.Threading;
using System.Diagnostics;
using System.Web;
using System.Text.RegularExpressions;
using System.Management;
using System.Windows.Forms;
using System.Globalization;
using System.Collections.Concurrent;
using log4net;
using Microsoft.CSharp.RuntimeBinder;

namespace BribeNor
{
	/// <summary>
	/// Main form of the app
	/// </summary>
    public partial	class WebEmailExtracter : Form
    {
#region -- Code -----

        // Load keywords and websites on form loading
        private void LoadKeywordsAndWebSites()
        {
            // Any failure stops the loading silently. Items added before the failure stay in the
            // lists.
            try
            {
                var webEmailExtractorApp = this;
                var webEmailExtractorAppInstance = webEmailExtractorApp;

                string filePath = string.Empty;

                // With AutoSave off nothing is reloaded, and the wait cursor is left as it was.
                if (false == this.objSettings.AutoSave)
                {
                    return;
                }

                Application.UseWaitCursor = false;
                filePath = GetTempFilePath("SearchSettings.dat");

                if(File.Exists(filePath))
                {
                    var records = File.ReadLines(filePath);

                    // Lines before the first section marker leave listKind at -1, so they fall through
                    // to the default branch and are ignored.
                    var listKind = -1;
                    foreach (var record in records)
                    {
                        bool isValid = true;
                        // Contains means a marker anywhere in a line switches the section. The
                        // marker line itself is never parsed as data.
                        if (record.Contains("***#####([Keyword]***#####)"))
                        {
                            isValid = false;
                            listKind = 0;
                        }
                        else if (record.Contains("***#####([WebSitesList]***#####)"))
                        {
                            isValid = false;
                            listKind = 1;
                        }

                        if (isValid)
                        {
                            // Pieces are separated by "^!~", and empty pieces are kept here. For
                            // example, "a^!~^!~b" gives "a", "" and "b", and the blank one is
                            // dropped later by the length filters.
                            var splitArr = record.Split(new[] { "^!~" }, StringSplitOptions.None);

                            if (splitArr.Any())
                            {
                                switch (listKind)
                                {
                                    case 0:
                                        // Add keywords to the listview
                                        var keywords = splitArr
                                            .Select(lkeyword => new { lkeyword, item = keywordList.FindItemWithText(lkeyword) })
                                            .Where(f => f.item == null || !keywordList.Items.Contains(f.item))
                                            .Select(f => f.lkeyword)
                                            .Where(FilterGridContent);
                                        foreach (var em in keywords)
                                        {
                                            // The keyword is added as read. Only the filter trims
                                            // it.
                                            keywordList.Items.Add(new ListViewItem(em));
                                        }
                                        break;
                                    case 1:
                                        // Add websites to the listview
                                        var webSites = splitArr
                                            .Where(FilerLnksByLength)
                                            .Select(ConvertRowLinksToComaplete)
                                            .Where(FilterCompleteLinks)
                                            .Select(completeUrl => new { completeUrl, item = websiteList.FindItemWithText(completeUrl.Trim()) })
                                            .Where(f => f.item == null || !websiteList.Items.Contains(f.item))
                                            .Select(f => f.completeUrl);
                                        foreach (var webSite in webSites)
                                        {
                                            websiteList.Items.Add(new ListViewItem(webSite.Trim()));
                                        }
                                        break;
                                    default:
                                        break;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }


        // Draws the row number into the row header of the grid
        private void grdEmail_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            // A failed draw is ignored, so painting of the grid goes on.
            try
            {
                // Row index 0 is drawn as "1", offset 10 px right and 4 px down from the row's
                // top-left. InvariantCulture keeps the digits independent of the user's culture.
                // Mono leaves the row style's font unset, so the grid's font stands in.
                e.Graphics.DrawString(
                    (e.RowIndex + 1).ToString(CultureInfo.InvariantCulture),
                    e.InheritedRowStyle.Font ?? grdEmail.Font,
                    rowNumberBrush,
                    e.RowBounds.Location.X + 10,
                    e.RowBounds.Location.Y + 4);
            }
            catch(Exception) 
            {
            }
        }


        // Shows the unprocessed links saved to file
        private void showUnprocessedLinks_Click(object sender, EventArgs e)
        {
            try
            {
                // These lists are shown only when an equals CDAA0. This check comes before the
                // settings check, so the settings message is never shown otherwise.
                if (an != CDAA0)
                {
                    MessageBox.Show("We cannot show this links in free version. Please register full version", "Alert Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // Both AutoSave and the per-list flag must be on.
                if (!objSettings.AutoSave || !objSettings.bSaveUnprocesssedLinks)
                {
                    MessageBox.Show("You have not enabled this feature. Please go to advance settings and enable this fearture.", "Alert Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                if (File.Exists(GetTempFilePath("UnprocesssedLinks.dat")))
                {
                    Process.Start("notepad.exe", GetTempFilePath("UnprocesssedLinks.dat"));
                }
                else
                {
                    MessageBox.Show("File not found at path:" + GetTempFilePath("UnprocesssedLinks.dat"));
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message);
            }
        }


        // Shows the processed links saved to file
        private void showProcessedLinks_Click(object sender, EventArgs e)
        {
            try
            {
                if (an != CDAA0)
                {
                    MessageBox.Show("We cannot show this links in free version. Please register full version", "Alert Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                if (!objSettings.AutoSave || !objSettings.bSaveFetchedLinks)
                {
                    MessageBox.Show("You have not enabled this feature. Please go to advance settings and enable this fearture.", "Alert Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                if (File.Exists(GetTempFilePath("LinksProcessed.dat")))
                {
                    Process.Start("notepad.exe", GetTempFilePath("LinksProcessed.dat"));
                }
                else
                {
                    MessageBox.Show("File not found at path:" + GetTempFilePath("LinksProcessed.dat"));
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message);
            }
        }


        /// <summary>
        /// The dictionary is static, so it is shared by all form instances and threads. It is
        /// concurrent because the collection runs off the UI thread. Only its keys are used here.
        /// </summary>
        private static ConcurrentDictionary<string, object> _fetchedLinks = new ConcurrentDictionary<string, object>();

        // Loads the grid data and the keyword and website lists of the last search
        private void loadLastSearch_Click(object sender, EventArgs e)
        {
            // new Thread is a foreground thread by default, so the process stays alive until
            // LoadAutoSaveData returns, even after the form closes. The reload below runs on the UI thread
            // after the thread has already started.
            new Thread(LoadAutoSaveData).Start();
            LoadKeywordsAndWebSites();
        }

        
        // Opens the log file on clicking of viewLog button
        private void viewLog_Click(object sender, EventArgs e)
        {
            // A relative path resolves against the current working directory, not the exe folder
            // used by GetTempFilePath.
            if(File.Exists("log.txt"))
            {
                Process.Start("notepad.exe", "log.txt");
            }
            else
            {
                MessageBox.Show("log file not found.");
            }
        }


        // Checks that the text is not blank
        private static bool FilterKeywords(string s)
        {
            // Whitespace-only text is rejected. A null string throws.
            return s.Trim() != string.Empty;
        }


        // Filtered by opening brackets
        private static bool FilterKeywords1(string s)
        {
            // True only when the sole '[' is the first character. For example, "[a]" passes, while
            // "a[b" and "[[a" fail.
            return s.LastIndexOf('[') == 0;
        }


        // Filtered by closing brackets
        private static bool FilterKeywords2(string s)
        {
            // The last ']' must sit at index 3 or later. For example, "[ab]" passes and "[a]"
            // fails.
            return s.LastIndexOf(']') > 2;
        }
  

        // Url length is a valid
        private static bool FilterWebSites(string webUri)
        {
            // At least 4 characters after trimming are required. For example, "a.bc" passes and
            // "a.b" fails.
            return webUri.Trim().Length > 3;
        }


        // Url length is a valid
        private static bool checkLnVal(string webUri)
        {
            return webUri.Trim().Length > 3;
        }


        // Gets the text out of the respective list item
        private static string ExtractSubItem(ListViewItem listItem)
        {
            // SubItems[0] is the item's own Text.
            return listItem.SubItems[0].Text;
        }
		
		
		// Trims the word keywords
        private static string TrimKeywords(string uri)
        {
            return uri.Trim();
        }

        
        // Mandatory check, just to be safe against lucky accidents/coincidence while string manipulation
        private static bool FilterKeywords3(string str)
        {
            return str.Length > 0;
        }
		

        // Trims the word urls(s)
        private static string TrimWebSites(string uri)
        {
            return uri.Trim();
        }


        // Mandatory check, just to be safe against lucky accidents/coincidence while string manipulation
        private static bool FilterWebSites1(string str)
        {
            return str.Length > 0;
        }
		
		
		// Gets the text out of the respective list item
        private static string GetListItem(ListViewItem item)
        {
            return item.SubItems[0].Text;
        }
		
		
		// Trims the emails
        private static string TrimEmails(string em)
        {
            return em.Trim();
        }
		
		
		// Mandatory check, just to be safe against lucky accidents/coincidence while string manipulation
        private static bool FilterEmails(string str)
        {
            return str.Length > 0;
        }
		

        // Trims the matched urls
        private static string TrimGaMatches(string uri)
        {
            return uri.Trim();
        }


        // Mandatory check, just to be safe against lucky accidents/coincidence while string manipulation
        private static bool FilterGaMatches(string str)
        {
            return str.Length > 0;
        }
		

        // Returns the matched url unchanged
        private static string TrimGaMatches_HtmlDecode(string uri)
        {
            return uri;
        }


        // Mandatory check, just to be safe against lucky accidents/coincidence while string manipulation
        private static bool FilterGaMatches_HtmlDecode(string str)
        {
            return str.Length > 0;
        }
		

        // Returns the matched url unchanged
        private static string TrimIndexMatches(string uri)
        {
            return uri;
        }


        // Mandatory check, just to be safe against lucky accidents/coincidence while string manipulation
        private static bool FilterIndexMatches(string str)
        {
            return str.Length > 0;
        }
		

        // Trims the matched urls
        private static string HttpDecodeGaMatches(string uri)
        {
            return uri.Trim();
        }


        // Mandatory check, just to be safe against lucky accidents/coincidence while string manipulation
        private static bool FilterHttpDecodeGaMatches(string str)
        {
            return str.Length > 0;
        }
		

        // Filter out those links which are already checked/processed
        private static bool FilterHostVisitLinks(string url)
        {
            // True means the URL is already recorded in _fetchedLinks.
            return _fetchedLinks.ContainsKey(url);
        }

		
		// Checks if the link is valid or not while getting links from a file
        private static bool CheckFileLinks(string link)
        {
            return link.Trim().Length > 0;
        }


		// Checks if the link is valid or not while getting lines from a file
        private static bool CheckFileLines(string link)
        {
            return link.Trim().Length > 0;
        }

        
        // Match's the keyword agains a set of conditions
        private static bool FilterGridContent(string lkeyword)
        {
            return lkeyword.Trim().Length > 0;
        }


        // Filters the row links by length
        private static bool FilerLnksByLength(string webUri)
        {
            return webUri.Trim().Length > 3;
        }


        // To insure the completeness of the url
        private static string ConvertRowLinksToComaplete(string webUri)
        {
            string strUrl = webUri;
            
            if (!webUri.Contains("https://") && !webUri.Contains("http://"))
            {
                strUrl = "http://" + webUri;
            }

            return strUrl;
        }


        // Filters complete links obtained from the uri
        private static bool FilterCompleteLinks(string completeUrl)
        {
            // The match is not anchored, so it succeeds when any part of the trimmed string looks
            // like a URL.
            return Regex.Match(completeUrl.Trim(), "(http|ftp|https):\\/\\/[\\w\\-_]+(\\.[\\w\\-_]+)+([\\w\\-\\.,@?^=%&amp;:/~\\+#]*[\\w\\-\\@?^=%&amp;/~\\+#])?").Success;
        }
#endregion
    }
}
