using System;
using System.ComponentModel;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;

public partial class MainForm
{
    /// <summary>
    /// The download folder under the temp path, one per service address (named after it with only
    /// letters, digits, dots and dashes kept); created if missing.
    /// </summary>
    private string createTempFolder(string serviceUrl)
    {
        string name = new string(serviceUrl.Select(c => char.IsLetterOrDigit(c) || c == '.' || c == '-' ? c : '_').ToArray());
        string folder = Path.Combine(Path.GetTempPath(), name);
        Directory.CreateDirectory(folder);
        return folder;
    }

    private void updateButton_Click(object sender, EventArgs e)
    {
        this.updateButton.Enabled = false;
        this.resetProgressBar();
        this.updateWorker.RunWorkerAsync();
    }

    /// <summary>
    /// Runs on the worker thread: reads ServiceUrlText + ZipFileName, writes it into tempFolder and
    /// unpacks it over the program's folder. Steps and message boxes go to the UI thread through Invoke.
    /// </summary>
    private void updateWorker_DoWork(object sender, DoWorkEventArgs e)
    {
        string zipPath = Path.Combine(this.tempFolder, this.ZipFileName);
        try
        {
            this.Invoke(new Action(this.setProgressMain));
            this.Invoke(new Action(this.setProgressZipStart));
            byte[] zip;
            using (WebClient client = new WebClient())
            using (Stream input = client.OpenRead(this.ServiceUrlText.TrimEnd('/') + "/" + this.ZipFileName))
            using (MemoryStream data = new MemoryStream())
            {
                this.Invoke(new Action(this.setProgressZipReadStart));
                long size;
                long.TryParse(client.ResponseHeaders[HttpResponseHeader.ContentLength], out size);
                byte[] buffer = new byte[65536];
                int count;
                while ((count = input.Read(buffer, 0, buffer.Length)) > 0)
                {
                    data.Write(buffer, 0, count);
                    this.updateWorker.ReportProgress(size > 0 ? (int)(data.Length * 100 / size) : 0);
                }
                zip = data.ToArray();
            }
            this.Invoke(new Action(this.setProgressZipWriting));
            File.WriteAllBytes(zipPath, zip);
            this.Invoke(new Action(this.setProgressZipEnd));

            this.Invoke(new Action(this.setProgressUnzip));
            using (ZipArchive archive = ZipFile.OpenRead(zipPath))
            {
                foreach (ZipArchiveEntry entry in archive.Entries)
                {
                    string target = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, entry.FullName);
                    Directory.CreateDirectory(Path.GetDirectoryName(target));
                    // Entries with an empty name are folders.
                    if (entry.Name.Length > 0)
                    {
                        entry.ExtractToFile(target, true);
                    }
                }
            }
        }
        catch (WebException ex) when ((ex.Response as HttpWebResponse)?.StatusCode == HttpStatusCode.NotFound)
        {
            this.IsErr = true;
            this.Invoke(new Action(this.showNoZipError));
        }
        catch (InvalidDataException)
        {
            // What the address returned is no zip.
            this.IsErr = true;
            this.Invoke(new Action(this.showNoZipError));
        }
        catch (WebException)
        {
            this.IsErr = true;
            this.Invoke(new Action(this.showDownloadError));
        }
        catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
        {
            // The zip or a file of the program's folder could not be written.
            this.IsErr = true;
            this.Invoke(new Action(this.showWriteError));
        }
    }

    private void updateWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
    {
        this.progressBar.Value = e.ProgressPercentage;
        this.setProgressZipReading();
    }

    private void updateWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
        if (e.Error != null)
        {
            this.IsErr = true;
        }
        if (!this.IsErr)
        {
            this.setProgressSucceeded();
        }
        this.setProgressClosing();
        this.Close();
    }
}
