/*
 * Sets up the updater window from values read out of INI files in the executable's folder, and
 * provides small helpers that put fixed text in the status label or show fixed message boxes. The
 * constructor reads each value with the Win32 GetPrivateProfileString call into a byte buffer,
 * turns the bytes before the first zero into a string, and stores it in a field. If the first
 * value lacks a required marker, the process ends before the form appears. The service URL is
 * passed on to build the temporary folder, so it has to be read first.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

public partial class MainForm : System.Windows.Forms.Form
{
    private System.ComponentModel.IContainer components;

    private System.Windows.Forms.ProgressBar progressBar;

    private System.Windows.Forms.Label statusLabel;

    private System.Windows.Forms.Button updateButton;

    private System.ComponentModel.BackgroundWorker updateWorker;

    /// <summary>
    /// Filled in the constructor; it is empty when the key is missing, because the default passed
    /// is an empty string.
    /// </summary>
    private string SourceIni;

    /// <summary>
    /// Read in the constructor and passed to createTempFolder, so it must be set before tempFolder.
    /// </summary>
    private string ServiceUrlText;

    private string tempFolder;

    private string ZipFileName;

    private bool IsErr;

    /// <summary>
    /// Set to this form in the constructor and used as the owner of the instance message boxes,
    /// which keeps them modal to this window.
    /// </summary>
    private MainForm dialogOwner;

    /// <summary>
    /// Win32 reader for one INI key. It copies the value as ANSI bytes plus a terminating zero into
    /// lpReturnedString, truncating to fit nSize, and returns the number of characters copied.
    /// </summary>
    [DllImport("kernel32.dll")]
    private static extern int GetPrivateProfileString([MarshalAs(UnmanagedType.LPStr)] string lpApplicationName, [MarshalAs(UnmanagedType.LPStr)] string lpKeyName, [MarshalAs(UnmanagedType.LPStr)] string lpDefault, byte[] lpReturnedString, int nSize, [MarshalAs(UnmanagedType.LPStr)] string lpFileName);

    /// <summary>
    /// Components are released only on an explicit Dispose call, not on the finalizer path.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (this.components != null))
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    public MainForm()
    {
        this.InitializeComponent();
        dialogOwner = this;
        // 1000 bytes holds at most 999 value bytes plus the zero terminator, so longer values are
        // cut.
        byte[] buffer = new byte[1000];
        MainForm.GetPrivateProfileString(EncodedStrings.DecodedValue11, EncodedStrings.DecodedValue12, "", buffer, buffer.Length, AppDomain.CurrentDomain.BaseDirectory + EncodedStrings.DecodedValue13);

        // Keeps the bytes before the first zero and casts each one to a char. For example, bytes
        // 0x61 0x62 0x00 give "ab".
        string text = buffer.TakeWhile(n => n != 0x00).Aggregate(string.Empty, (current, n) => current + (char)n);

        // Without the marker, the process exits with code 0 before the window shows, and nothing
        // else is read.
        if (!text.Contains(EncodedStrings.DecodedValue14))
        {
            Environment.Exit(0);
        }

        MainForm.GetPrivateProfileString(EncodedStrings.DecodedValue15, EncodedStrings.DecodedValue16, "", buffer, buffer.Length, AppDomain.CurrentDomain.BaseDirectory + EncodedStrings.DecodedValue17);

        this.SourceIni = buffer.TakeWhile(n => n != 0x00).Aggregate(string.Empty, (current, n) => current + (char)n);
        
        buffer = new byte[1000];
        MainForm.GetPrivateProfileString(EncodedStrings.DecodedValue18, EncodedStrings.DecodedValue19, "", buffer, buffer.Length, AppDomain.CurrentDomain.BaseDirectory + EncodedStrings.DecodedValue20);

        this.ServiceUrlText = buffer.TakeWhile(n => n != 0x00).Aggregate(string.Empty, (current, n) => current + (char)n);
        // The temporary folder depends on the service URL, so this call must stay after that read.
        this.tempFolder = this.createTempFolder(ServiceUrlText);

        buffer = new byte[1000];
        MainForm.GetPrivateProfileString(EncodedStrings.DecodedValue21, EncodedStrings.DecodedValue22, "", buffer, buffer.Length, AppDomain.CurrentDomain.BaseDirectory + EncodedStrings.DecodedValue23);

        this.ZipFileName = buffer.TakeWhile(n => n != 0x00).Aggregate(string.Empty, (current, n) => current + (char)n);
        
        buffer = new byte[1000];
        MainForm.GetPrivateProfileString(EncodedStrings.DecodedValue24, EncodedStrings.DecodedValue25, "", buffer, buffer.Length, AppDomain.CurrentDomain.BaseDirectory + EncodedStrings.DecodedValue26);

        // The last value read becomes the window title.
        this.Text = buffer.TakeWhile(n => n != 0x00).Aggregate(string.Empty, (current, n) => current + (char)n);
    }

    private void showDownloadError()
    {
        // Passing dialogOwner (this form) as owner makes the box modal to this form.
        MessageBox.Show(dialogOwner, EncodedStrings.DecodedValue32);
    }

    /// <summary>
    /// The bar runs from 0 to 100 in steps of 1, so filling it takes 100 PerformStep calls.
    /// </summary>
    private void resetProgressBar()
    {
        this.progressBar.Maximum = 100;
        this.progressBar.Step = 1;
        this.progressBar.Value = 0;
    }

    /// <summary>
    /// Each status helper here replaces the label text with one fixed string. Because they touch
    /// controls, they must run on the UI thread.
    /// </summary>
    private void setProgressMain()
    {
        this.statusLabel.Text = EncodedStrings.DecodedValue33;
    }

    private void showWriteError()
    {
        MessageBox.Show(dialogOwner, EncodedStrings.DecodedValue34, EncodedStrings.DecodedValue35, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
    }

    private void showNoZipError()
    {
        MessageBox.Show(dialogOwner, EncodedStrings.DecodedValue36, EncodedStrings.DecodedValue37, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
    }

    private void setProgressClosing()
    {
        this.statusLabel.Text = EncodedStrings.DecodedValue38;
    }

    /// <summary>
    /// Static, so its box has no owner window, unlike the instance error helpers.
    /// </summary>
    private static void setProgressFukyuCancelOwari()
    {
        MessageBox.Show(EncodedStrings.DecodedValue39);
    }

    private void setProgressHeightUp()
    {
        this.statusLabel.Text = EncodedStrings.DecodedValue40;
    }

    private void setProgressSucceeded()
    {
        this.statusLabel.Text = EncodedStrings.DecodedValue41;
    }

    /// <summary>
    /// Also static and shown without an owner window.
    /// </summary>
    private static void setProgressTeikou()
    {
        MessageBox.Show(EncodedStrings.DecodedValue42);
    }

    private void setProgressUnzip()
    {
        this.statusLabel.Text = EncodedStrings.DecodedValue43;
    }

    private void setProgressZipEnd()
    {
        this.statusLabel.Text = EncodedStrings.DecodedValue44;
    }

    private void setProgressZipReading()
    {
        this.statusLabel.Text = EncodedStrings.DecodedValue45;
    }

    private void setProgressZipReadStart()
    {
        this.statusLabel.Text = EncodedStrings.DecodedValue46;
    }

    private void setProgressZipStart()
    {
        this.statusLabel.Text = EncodedStrings.DecodedValue47;
    }

    private void setProgressZipWriting()
    {
        this.statusLabel.Text = EncodedStrings.DecodedValue48;
    }
}
