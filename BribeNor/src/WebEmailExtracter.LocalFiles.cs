/*
 * Pulls email addresses or links out of the local files queued in fileList, and holds several
 * form-level handlers. files_extract reads each path through the UI thread. It then either feeds
 * line chunks to EmailAddressRecoginzer or passes the whole text to txt_extract, which adds
 * link-like matches to grdEmail once each. A background worker calls CheckValidity and stores the
 * result through IsWorking, a flag guarded by oUrlLock that RunWorkerCompleted reads to decide
 * whether to show a warning. Other handlers manage closing, open grid links in a browser, flip a
 * private .NET header-parsing setting by reflection and recolor menu text on hover.
 */
using Abot.Crawler;
using Abot.Poco;
using LinkProcessorAdvLib;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Management;
using System.Net;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web.UI;
using System.Windows.Forms;

namespace BribeNor
{
    public partial class WebEmailExtracter : Form
    {
        /// <summary>
        /// Walks the file list from the last item down to index 0 and calls
        /// currentForm.StopScraping when the loop ends, whether it ran out of files or stopped at
        /// the row limit; it returns without stopping anything if scraping is already off.
        /// </summary>
        private void files_extract()
        {
            if (!isScraping(false))
            {
                return;
            }
            string path = "";
            for (int j = fileList.Items.Count - 1; j >= 0; j--)
            {
                // When an differs from CDAA0 and the grid holds freeVersionLimitedPages rows or
                // more, the loop ends after the message; the register controls are hidden only if
                // ey.Activate() returns 1.
                if (an != CDAA0 && grdEmail.RowCount >= freeVersionLimitedPages)
                {
                    MessageBox.Show(freeVersionCaption);
                    if (ey.Activate() == 1)
                    {
                        btnRegister.Visible = false;
                        registerSeparator.Visible = false;
                        if (grdEmail.InvokeRequired)
                        {
                            grdEmail.Invoke(new MethodInvoker(delegate
                            {
                                grdEmail.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
                            }));
                        }
                    }
                    break;
                }
                // Expects to run on a worker thread: path is assigned only inside this Invoke, so
                // on the UI thread it stays "" and File.Exists skips every file.
                if (fileList.InvokeRequired)
                {
                    fileList.Invoke(new MethodInvoker(
                        delegate()
                        {
                            path = fileList.Items[j].Text;
                        }
                    ));
                    if (txtCurrentURL.InvokeRequired)
                    {
                        txtCurrentURL.Invoke(new MethodInvoker(
                            delegate()
                            {
                                txtCurrentURL.Text = path;
                            }
                        ));
                    }
                }
                // Paths that no longer exist are skipped without notice.
                if (File.Exists(path))
                {
                    if (radioExtractEmails.Checked)
                    {
                        string text = "";
                        // cnt is post-incremented, so the flush fires on the line seen when cnt is
                        // already 1001; each chunk therefore holds 1002 lines, e.g. a 2500-line
                        // file is scanned as 1002, 1002 and 496 lines.
                        int cnt = 0;
                        foreach (string line in File.ReadLines(path))
                        {
                            if (cnt++ > 1000)
                            {
                                text += line + Environment.NewLine;
                                EmailAddressRecoginzer(text, "");
                                text = "";
                                cnt = 0;
                            }
                            else
                                text += line + Environment.NewLine;
                        }
                        // Sends the remaining tail; an empty file never reaches
                        // EmailAddressRecoginzer.
                        if (text.Length > 0)
                            EmailAddressRecoginzer(text, "");
                    }
                    else
                        txt_extract(File.ReadAllText(path), "");
                }

            }
            currentForm.StopScraping();
        }

        /// <summary>
        /// Scans text for URL-like substrings, drops those containing an omit keyword, and adds
        /// each new one to the grid. It then counts one processed page and refreshes the page,
        /// email and domain labels. url is not used here.
        /// </summary>
        private void txt_extract(string text, string url)
        {
            if (!isScraping(false))
            {
                return;
            }
            Regex linkRegex = new Regex(@"((https?|ftp|file)\://|www.)[A-Za-z0-9\.\-]+(/[A-Za-z0-9\?\&\=;\+!'\(\)\*\-\._~%]*)*", RegexOptions.IgnoreCase);
            MatchCollection matches = linkRegex.Matches(text);
            for (int i = 0; i < matches.Count; i++)
            {
                // The match is lowercased before the Contains test, but keywords are compared
                // exactly as stored.
                if (_omitEmailKeywords != null && _omitEmailKeywords.Any(k => matches[i].Groups[0].Value.ToLower().Contains(k)))
                {
                    continue;
                }
                if (grdEmail.InvokeRequired)
                {
                    if (processedPages.TryAdd(matches[i].Groups[0].Value.ToLower(), null))
                    {
                        grdEmail.Invoke(new MethodInvoker(
                            delegate()
                            {
                                // Invoke blocks until the delegate runs, so the captured loop
                                // variable i still points at the current match.
                                grdEmail.Rows.Add(matches[i].Groups[0].Value);
                            }
                        ));
                    }
                    // Pauses 40 ms after each match that passes the keyword filter when running
                    // off the UI thread, e.g. 50 matches add about 2 seconds.
                    Thread.Sleep(40);
                }
                // Checked on every match so a stop request takes effect partway through a long
                // text.
                if (!isScraping(false))
                {
                    break;
                }
            }
            processedPageCount++;
            if (lblPagesProcessedCount.InvokeRequired)
            {
                grdEmail.Invoke(new MethodInvoker(
                    delegate()
                    {
                        lblPagesProcessedCount.Text = processedPageCount.ToString();
                    }
                ));
            }
            if (lblPagesProcessedCount.InvokeRequired)
            {
                grdEmail.Invoke(new MethodInvoker(
                    delegate()
                    {
                        // One row is left out of the email count, matching the RowCount < 2 guard
                        // in grdEmail_CellContentClick.
                        lblEmailsFoundCount.Text = (grdEmail.RowCount - 1).ToString();
                    }
                ));
            }
            if (lblPagesProcessedCount.InvokeRequired)
            {
                grdEmail.Invoke(new MethodInvoker(
                    delegate()
                    {
                        lblDomainsCount.Text = domainEmailCount.Count.ToString();
                    }
                ));
            }
        }

        /// <summary>
        /// Builds a machine key from the baseboard serial followed by the processor ID, both read
        /// through WMI; if a query returns several objects, the last one wins.
        /// </summary>
        private string GetUniqueKey()
        {
            ManagementObjectSearcher searcher = new ManagementObjectSearcher
(@"Select * From Win32_processor");
            ManagementObjectCollection coll = searcher.Get();
            string strHashKey = "";
            foreach (ManagementObject getcode in coll)
            {
                strHashKey = getcode["ProcessorID"].ToString();
            }

            ManagementObjectSearcher searcher1 = new ManagementObjectSearcher(
                  "SELECT * FROM Win32_BaseBoard");
            ManagementObjectCollection queryCollection1 = searcher1.Get();
            string serial = "";
            foreach (ManagementObject mo in queryCollection1)
            {
                // A null serial concatenates as an empty string, leaving only the processor ID.
                serial = (string)mo["SerialNumber"];
            }
            string plaintext = serial + strHashKey;
            // Keeps only letters, digits, spaces and hyphens, e.g. "S/N 01" + "X.9" becomes "SN
            // 01X9".
            var keyregex = new Regex("[^a-zA-Z0-9 -]");
            return keyregex.Replace(plaintext, "");
        }

        void WebEmailExtracter_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing is refused while scraping is active; otherwise the user must confirm with
            // Yes.
            if (isScraping(false))
            {
                MessageBox.Show("Email Extractor is fetching emails. Please first stop it and try again to close the application.", "Web Email Extactor ");
                e.Cancel = true;
                return;
            }
            else if (MessageBox.Show("Are you sure to close the email Extactor?", "Web Email Extactor ", MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                e.Cancel = true;
                return;
            }

            isScraping(true);
        }

        void grdEmail_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Opens the value in column index 2 of the current row in a browser. It needs
        /// ey.CheckGridVals() to equal CDAA0, at least two rows and a non-empty cell.
        /// </summary>
        void grdEmail_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (ey.CheckGridVals() != CDAA0)
            {
                return;
            }
            if (grdEmail.RowCount < 2)
                return;
            if (grdEmail.CurrentRow == null || grdEmail.CurrentRow.Cells[2] == null || grdEmail.CurrentRow.Cells[2].Value == null || grdEmail.CurrentRow.Cells[2].Value.Equals(""))
                return;
            if (!grdEmail.CurrentRow.Cells[2].Value.ToString().Contains("http://") && !grdEmail.CurrentRow.Cells[2].Value.ToString().Contains("https://"))
            {
                OpenInBrowser("http://" + grdEmail.CurrentRow.Cells[2].Value.ToString());
                return;
            }
            OpenInBrowser(grdEmail.CurrentRow.Cells[2].Value.ToString());
        }

        private void removeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Goes backwards because SelectedItems shrinks as each item is removed, which keeps
            // index i valid.
            for (int i = keywordList.SelectedItems.Count - 1; i >= 0; i--)
            {
                ListViewItem itm = keywordList.SelectedItems[i];
                keywordList.Items.Remove(itm);
            }
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OpenInBrowser("http://www.vendor.example");
        }
        /// <summary>
        /// Does nothing unless the scraping panel is showing. In web mode it centers the wait
        /// label, stops the crawler and starts a thread running CheckingCrawlerStatus; in
        /// local-files mode it goes straight to MyBeforeClosingApp.
        /// </summary>
        private void StopCrawlingWithoutPrompt()
        {
            if (!pnlScraping.Visible)
            {
                return;
            }
            if (!isLocalFilesMode)
            {
                lblPleaseWait.Invoke(new MethodInvoker(
                    delegate()
                    {
                        // Centers the label in its parent, e.g. a parent 800 wide and a label 200
                        // wide give Left = 300.
                        lblPleaseWait.Left = (lblPleaseWait.Parent.Width - lblPleaseWait.Width) / 2;
                        lblPleaseWait.Top = (lblPleaseWait.Parent.Height - lblPleaseWait.Height) / 2;
                        lblPleaseWait.Visible = true;
                    }
                    ));
                objCrawler.StopCrawler();
                Thread thread = new Thread(new ThreadStart(CheckingCrawlerStatus));
                thread.Start();
            }
            else
            {
                MyBeforeClosingApp();
            }
        }


        /// <summary>
        /// Returns true only when every reflection lookup succeeds and the field is written; any
        /// missing piece returns false and changes nothing. The static Section instance is shared,
        /// so the setting applies to the whole process.
        /// </summary>
        public static bool ToggleAllowUnsafeHeaderParsing(bool enable)
        {
            //Get the assembly that contains the internal class
            Assembly aNetAssembly = Assembly.GetAssembly(typeof(System.Net.Configuration.SettingsSection));
            if (aNetAssembly != null)
            {
                //Use the assembly in order to get the internal type for the internal class
                Type aSettingsType = aNetAssembly.GetType("System.Net.Configuration.SettingsSectionInternal");
                if (aSettingsType != null)
                {
                    //Use the internal static property to get an instance of the internal settings class.
                    //If the static instance isn't created allready the property will create it for us.
                    object anInstance = aSettingsType.InvokeMember("Section",
                        BindingFlags.Static | BindingFlags.GetProperty | BindingFlags.NonPublic, null, null, new object[] { });

                    if (anInstance != null)
                    {
                        //Locate the private bool field that tells the framework is unsafe header parsing should be allowed or not
                        FieldInfo aUseUnsafeHeaderParsing = aSettingsType.GetField("useUnsafeHeaderParsing", BindingFlags.NonPublic | BindingFlags.Instance);
                        if (aUseUnsafeHeaderParsing != null)
                        {
                            aUseUnsafeHeaderParsing.SetValue(anInstance, enable);
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        private void allowUnsafeHeaderParsingMenuItem_Click(object sender, EventArgs e)
        {
            // Flips the menu check mark and applies the new state; the toggle's return value is
            // not checked.
            if (allowUnsafeHeaderParsingMenuItem.CheckState == CheckState.Checked)
            {
                allowUnsafeHeaderParsingMenuItem.Checked = false;
                ToggleAllowUnsafeHeaderParsing(false);
            }
            else
            {
                allowUnsafeHeaderParsingMenuItem.Checked = true;
                ToggleAllowUnsafeHeaderParsing(true);
            }
        }
        /// <summary>
        /// Acts as both getter and setter under oUrlLock: st = 0 returns fe; any other value sets
        /// fe to (st == 1) and returns false, so IsWorking(1) sets fe true and IsWorking(2) sets it
        /// false.
        /// </summary>
        private bool IsWorking(int st = 0)
        {
            lock (oUrlLock)
            {
                if (st != 0)
                {
                    fe = (st == 1);
                }
                else
                {
                    return fe;
                }
            }
            return false;
        }
        /// <summary>
        /// Returns 1 if the response contains "true" (checked first, so a body with both words
        /// gives 1), 2 if it contains only "false", and 0 for a null stream, any other body or any
        /// exception.
        /// </summary>
        private int CheckValidity()
        {
            try
            {

                WebClient wc = new WebClient();
                wc.UseDefaultCredentials = true;
                wc.Headers.Add("user-agent", "ASP.NET WebClient");
                Stream stream = wc.OpenRead("http://www.vendor.example/cheater.php?key=" + ff);
                if (stream == null)
                {
                    return 0;
                }
                StreamReader sr = new StreamReader(stream);
                string stp = sr.ReadToEnd();
                stream.Close();
                sr.Close();
                if (stp.Contains("true"))
                {
                    return 1;
                }
                else if (stp.Contains("false"))
                {
                    return 2;
                }

            }
            catch (Exception)
            {
                return 0;
            }
            return 0;
        }
        /// <summary>
        /// Loops until fe becomes true, sleeping one second per pass. valTotal counts milliseconds
        /// up to 3,600,000 (one hour), and every third hour CheckValidity runs again. A result of 2
        /// leaves the loop running, and 0 changes nothing.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            int valid = CheckValidity();
            if (valid != 0)
            {
                IsWorking(valid);
            }

            int valTotal = 0;
            int takeReg = 0;
            while (!IsWorking())
            {
                System.Threading.Thread.Sleep(1000);
                valTotal += 1000;
                if (valTotal >= 3600000)
                {
                    valTotal = 0;
                    takeReg++;
                    if (takeReg >= 3)
                    {
                        takeReg = 0;
                        valid = CheckValidity();
                        if (valid != 0)
                        {
                            IsWorking(valid);
                        }
                    }
                }
            }
        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // fe is read here without oUrlLock; DoWork only returns normally once fe is true, so
            // the message shows after a normal finish.
            if (fe)
            {
                MessageBox.Show(this.Parent, "Your registration has been canceled due to refunding amount or any reason. Your software copy will not work properly." + Environment.NewLine + "Please contact support@vendor.example with your purchase information.", "Registeraton Cancelled");
            }
        }

        /// <summary>
        /// The menu hover handlers turn the text white on enter and black on leave, for the file,
        /// tools and help menus alike.
        /// </summary>
        private void fileMenu_MouseEnter(object sender, EventArgs e)
        {
            fileMenu.ForeColor = System.Drawing.Color.White;
        }

        private void fileMenu_MouseLeave(object sender, EventArgs e)
        {
            fileMenu.ForeColor = System.Drawing.Color.Black;
        }

        private void toolsMenu_MouseEnter(object sender, EventArgs e)
        {
            toolsMenu.ForeColor = System.Drawing.Color.White;
        }

        private void toolsMenu_MouseLeave(object sender, EventArgs e)
        {
            toolsMenu.ForeColor = System.Drawing.Color.Black;
        }

        private void helpMenu_MouseEnter(object sender, EventArgs e)
        {
            helpMenu.ForeColor = System.Drawing.Color.White;
        }

        private void helpMenu_MouseLeave(object sender, EventArgs e)
        {
            helpMenu.ForeColor = System.Drawing.Color.Black;
        }


    }
}
