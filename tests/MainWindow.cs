using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BribeNor;
using Xunit;

/// <summary>
/// Drives the main window through its own handlers. Test bodies run in one AppDomain named and
/// rooted as the program is (a base folder that ends in '/', a name with a dot), because the window
/// reads se.ini and settings.txt from its folder and names its autosave folders after itself.
/// A test class calls In(typeof(ItsClass), nameof(StaticBody)) from its [Fact].
/// </summary>
public static class MainWindow
{
    public static readonly string Base = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/') + "/";
    static readonly AppDomain Domain = AppDomain.CreateDomain("BribeNor.Tests", null,
        new AppDomainSetup { ApplicationBase = Base, ConfigurationFile = Base + "BribeNor.exe.config" });

    /// <summary>Runs a static test body in the program's domain; its failure comes back as text.</summary>
    public static void In(Type tests, string body)
    {
        var runner = (Runner)Domain.CreateInstanceAndUnwrap(typeof(Runner).Assembly.FullName, typeof(Runner).FullName);
        string error = runner.Run(tests.AssemblyQualifiedName, body);
        Assert.True(error == null, error);
    }

    public class Runner : MarshalByRefObject
    {
        public string Run(string tests, string body)
        {
            try
            {
                Type.GetType(tests).GetMethod(body, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Static).Invoke(null, null);
                return null;
            }
            catch (TargetInvocationException e)
            {
                return e.InnerException.ToString();
            }
        }
    }

    public static object F(object o, string name) { return Ui.Field(o, name); }
    public static T C<T>(object o, string name) { return (T)Ui.Field(o, name); }
    public static void Click(Form form, string handler, object e = null) { Ui.Call(form, handler, null, e ?? EventArgs.Empty); }

    /// <summary>The grid's rows that hold an address: email, title, site.</summary>
    public static List<string[]> Rows(Form form)
    {
        return C<DataGridView>(form, "grdEmail").Rows.Cast<DataGridViewRow>().Where(r => r.Cells[0].Value != null)
            .Select(r => r.Cells.Cast<DataGridViewCell>().Select(c => c.Value + "").ToArray()).ToList();
    }

    /// <summary>Opens the window as the program does, with the settings file given (Name=value lines), and hands it to body.</summary>
    public static void WithForm(string settings, Action<Form, Ui> body)
    {
        File.WriteAllText(Base + "settings.txt", settings);
        using (var ui = new Ui(DialogResult.Yes))
        {
            var form = new WebEmailExtracter();
            form.Show();
            try
            {
                body(form, ui);
            }
            finally
            {
                form.Dispose();
            }
        }
    }

    /// <summary>Presses Start and pumps the window until the run and the extraction of its pages are over.</summary>
    public static void Extract(Form form, int timeoutMs = 30000)
    {
        Assert.True(Ui.Run(() => Click(form, "extractLinkEmails_Click"),
            () => !(bool)Ui.Call(form, "isScraping", false) && C<List<string>>(form, "queuedPageContents").Count == 0, timeoutMs));
        Ui.Run(() => { }, () => false, 1000);
    }

    public static string Page(string title, string body)
    {
        return "<html><head><title>" + title + "</title></head><body>" + body + "</body></html>";
    }

    /// <summary>Puts the stand-ins of stubs/bin (xdg-open, notepad.exe) first on PATH.</summary>
    public static void StandIns()
    {
        string bin = Path.GetFullPath(Base + "../../../../stubs/bin");
        if (!Environment.GetEnvironmentVariable("PATH").StartsWith(bin))
            Environment.SetEnvironmentVariable("PATH", bin + ":" + Environment.GetEnvironmentVariable("PATH"));
    }

    /// <summary>
    /// Waits for a program started from this process (e.g. the notepad stand-in and its window)
    /// whose command line holds text, and ends it.
    /// </summary>
    public static bool Started(string text)
    {
        string me = Process.GetCurrentProcess().Id.ToString();
        return Ui.Run(() => { }, () => Directory.GetDirectories("/proc").Any(d =>
        {
            try
            {
                if (File.ReadAllText(d + "/stat").Split(')')[1].Split(' ')[2] != me || !File.ReadAllText(d + "/cmdline").Contains(text))
                    return false;
                Process.GetProcessById(int.Parse(Path.GetFileName(d))).Kill();
                return true;
            }
            catch (Exception) { return false; }
        }), 5000);
    }
}
