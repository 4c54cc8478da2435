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
        private void files_extract()
        {
            if (!isScraping(false))
            {
                return;
            }
            string path = "";
            for (int j = bk.Items.Count - 1; j >= 0; j--)
            {
                if (an != CDAA0 && ai.RowCount >= freeVersionLimitedPages)
                {
                    MessageBox.Show(freeVersionCaption);
                    if (ey.Activate() == 1)
                    {
                        cr.Visible = false;
                        CGAA0.Visible = false;
                        if (ai.InvokeRequired)
                        {
                            ai.Invoke(new MethodInvoker(delegate
                            {
                                ai.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
                            }));
                        }
                    }
                    break;
                }
                if (bk.InvokeRequired)
                {
                    bk.Invoke(new MethodInvoker(
                        delegate()
                        {
                            path = bk.Items[j].Text;
                        }
                    ));
                    if (ax.InvokeRequired)
                    {
                        ax.Invoke(new MethodInvoker(
                            delegate()
                            {
                                ax.Text = path;
                            }
                        ));
                    }
                }
                if (File.Exists(path))
                {
                    if (bn.Checked)
                    {
                        string text = "";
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
                        if (text.Length > 0)
                            EmailAddressRecoginzer(text, "");
                    }
                    else
                        txt_extract(File.ReadAllText(path), "");
                }

            }
            eh.StopScraping();
        }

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
                if (B20AA != null && B20AA.Any(k => matches[i].Groups[0].Value.ToLower().Contains(k)))
                {
                    continue;
                }
                if (ai.InvokeRequired)
                {
                    if (processedPages.TryAdd(matches[i].Groups[0].Value.ToLower(), null))
                    {
                        ai.Invoke(new MethodInvoker(
                            delegate()
                            {
                                ai.Rows.Add(matches[i].Groups[0].Value);
                            }
                        ));
                    }
                    Thread.Sleep(40);
                }
                if (!isScraping(false))
                {
                    break;
                }
            }
            el++;
            if (du.InvokeRequired)
            {
                ai.Invoke(new MethodInvoker(
                    delegate()
                    {
                        du.Text = el.ToString();
                    }
                ));
            }
            if (du.InvokeRequired)
            {
                ai.Invoke(new MethodInvoker(
                    delegate()
                    {
                        dt.Text = (ai.RowCount - 1).ToString();
                    }
                ));
            }
            if (du.InvokeRequired)
            {
                ai.Invoke(new MethodInvoker(
                    delegate()
                    {
                        ds.Text = domainEmailCount.Count.ToString();
                    }
                ));
            }
        }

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
                serial = (string)mo["SerialNumber"];
            }
            string plaintext = serial + strHashKey;
            var keyregex = new Regex("[^a-zA-Z0-9 -]");
            return keyregex.Replace(plaintext, "");
        }

        void WebWordExtracter_FormClosing(object sender, FormClosingEventArgs e)
        {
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

        void grdEmail_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (ey.CheckGridVals() != CDAA0)
            {
                return;
            }
            if (ai.RowCount < 2)
                return;
            if (ai.CurrentRow == null || ai.CurrentRow.Cells[2] == null || ai.CurrentRow.Cells[2].Value == null || ai.CurrentRow.Cells[2].Value.Equals(""))
                return;
            if (!ai.CurrentRow.Cells[2].Value.ToString().Contains("http://") && !ai.CurrentRow.Cells[2].Value.ToString().Contains("https://"))
            {
                OpenInBrowser("http://" + ai.CurrentRow.Cells[2].Value.ToString());
                return;
            }
            OpenInBrowser(ai.CurrentRow.Cells[2].Value.ToString());
        }

        private void removeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            for (int i = be.SelectedItems.Count - 1; i >= 0; i--)
            {
                ListViewItem itm = be.SelectedItems[i];
                be.Items.Remove(itm);
            }
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OpenInBrowser("http://www.vendor.example");
        }
        private void lbl_over()
        {
            if (!BBAAA.Visible)
            {
                return;
            }
            if (!ex)
            {
                ed.Invoke(new MethodInvoker(
                    delegate()
                    {
                        ed.Left = (ed.Parent.Width - ed.Width) / 2;
                        ed.Top = (ed.Parent.Height - ed.Height) / 2;
                        ed.Visible = true;
                    }
                    ));
                ek.StopCrawler();
                Thread thread = new Thread(new ThreadStart(CheckingCrawlerStatus));
                thread.Start();
            }
            else
            {
                MyBeforeClosingApp();
            }
        }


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

        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {
            if (bw.CheckState == CheckState.Checked)
            {
                bw.Checked = false;
                ToggleAllowUnsafeHeaderParsing(false);
            }
            else
            {
                bw.Checked = true;
                ToggleAllowUnsafeHeaderParsing(true);
            }
        }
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
            if (fe)
            {
                MessageBox.Show(this.Parent, "Your registration has been canceled due to refunding amount or any reason. Your software copy will not work properly." + Environment.NewLine + "Please contact support@vendor.example with your purchase information.", "Registeraton Cancelled");
            }
        }

        private void toolStripMenuItem2_MouseEnter(object sender, EventArgs e)
        {
            br.ForeColor = System.Drawing.Color.White;
        }

        private void toolStripMenuItem2_MouseLeave(object sender, EventArgs e)
        {
            br.ForeColor = System.Drawing.Color.Black;
        }

        private void toolStripMenuItem3_MouseEnter(object sender, EventArgs e)
        {
            bv.ForeColor = System.Drawing.Color.White;
        }

        private void toolStripMenuItem3_MouseLeave(object sender, EventArgs e)
        {
            bv.ForeColor = System.Drawing.Color.Black;
        }

        private void toolStripMenuItem4_MouseEnter(object sender, EventArgs e)
        {
            bx.ForeColor = System.Drawing.Color.White;
        }

        private void toolStripMenuItem4_MouseLeave(object sender, EventArgs e)
        {
            bx.ForeColor = System.Drawing.Color.Black;
        }


    }
}
