/*
 * Runs the Update program's MainForm in-process against a local HTTP server. The constructor finds
 * a free loopback port and starts a background loop that answers from the served dictionary. It
 * also writes INI files, one holding that server's address, and sets the marker file to "old".
 * Each test fills served, then RunUpdate clicks the update button under a Ui that answers boxes
 * with OK and waits for the form to dispose itself. Dispose stops the server and removes the
 * marker and any extracted subfolder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

// Update's MainForm in-process: INI files in the tests' folder (the program's folder), zips served on 127.0.0.1.
[Collection(Ui.Collection)]
public class UpdateTests : IDisposable
{
    static readonly string Dir = AppDomain.CurrentDomain.BaseDirectory;
    readonly string marker = Path.Combine(Dir, "update-marker.txt");
    readonly HttpListener server = new HttpListener();
    readonly Dictionary<string, byte[]> served = new Dictionary<string, byte[]>();

    public UpdateTests()
    {
        // Port 0 makes the OS pick a free port. The probe is stopped so HttpListener can bind that
        // same port.
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        server.Prefixes.Add("http://127.0.0.1:" + port + "/");
        server.Start();
        Task.Run(() => Serve());
        Ini("DecodedValue13", "DecodedValue11", "DecodedValue12", "DecodedValue14");
        Ini("DecodedValue20", "DecodedValue18", "DecodedValue19", "http://127.0.0.1:" + port + "/");
        Ini("DecodedValue26", "DecodedValue24", "DecodedValue25", "UpdateTests");
        File.WriteAllText(marker, "old");
    }

    public void Dispose()
    {
        server.Close();
        File.Delete(marker);
        if (Directory.Exists(Path.Combine(Dir, "update-sub"))) Directory.Delete(Path.Combine(Dir, "update-sub"), true);
    }

    // Written where the program reads: BaseDirectory + name (here BaseDirectory has no trailing '/').
    static void Ini(string file, string section, string key, string value)
    {
        File.WriteAllText(Dir + file, "[" + section + "]\r\n" + key + " = " + value + "\r\n");
    }

    void Serve()
    {
        while (true)
        {
            HttpListenerContext c;
            // GetContext throws once Dispose closes the server, which ends this loop and its task.
            try { c = server.GetContext(); } catch (Exception) { return; }
            byte[] body;
            // Keys are URL paths such as "/upd.zip"; any other path gets an empty 404 response,
            // which is the missing.zip case.
            if (served.TryGetValue(c.Request.Url.AbsolutePath, out body))
            {
                c.Response.ContentLength64 = body.Length;
                c.Response.OutputStream.Write(body, 0, body.Length);
            }
            else
            {
                c.Response.StatusCode = 404;
            }
            c.Response.Close();
        }
    }

    // Starts Update with ZipFileName = zipName, clicks updateButton and waits until the window has closed.
    // Returns the texts of the message boxes it showed; isErr gets the form's IsErr.
    static List<string> RunUpdate(string zipName, out bool isErr)
    {
        Ini("DecodedValue23", "DecodedValue21", "DecodedValue22", zipName);
        using (var ui = new Ui(DialogResult.OK))
        {
            var form = new MainForm();
            // Fails if the form has not disposed itself within Run's 20-second default.
            Assert.True(Ui.Run(() => { form.Show(); ((Button)Ui.Field(form, "updateButton")).PerformClick(); }, () => form.IsDisposed));
            // Directory.Delete throws if the folder named by the form's tempFolder field does not
            // exist, failing the test.
            Directory.Delete((string)Ui.Field(form, "tempFolder"), true);
            isErr = (bool)Ui.Field(form, "IsErr");
            return ui.Texts;
        }
    }

    [Fact]
    public void UpdateReplacesFilesInTheProgramFolder()
    {
        var zip = new MemoryStream();
        using (var archive = new ZipArchive(zip, ZipArchiveMode.Create))
        {
            foreach (string name in new[] { "update-marker.txt", "update-sub/added.txt" })
                using (var writer = new StreamWriter(archive.CreateEntry(name).Open()))
                    writer.Write("new");
        }
        // ToArray runs only after the archive is disposed, because ZipArchive writes its central
        // directory on dispose; bytes taken earlier would not form a readable zip.
        served["/upd.zip"] = zip.ToArray();

        bool isErr;
        Assert.Empty(RunUpdate("upd.zip", out isErr));
        Assert.False(isErr);
        Assert.Equal("new", File.ReadAllText(marker));
        Assert.Equal("new", File.ReadAllText(Path.Combine(Dir, "update-sub", "added.txt")));
    }

    // Nothing at the address, or something that is no zip: the no-zip error box, and the folder as it was.
    [Theory]
    [InlineData("missing.zip")]
    [InlineData("page.zip")]
    public void NoZipAtTheAddressShowsNoZipErrorAndChangesNothing(string zipName)
    {
        // The body is HTML under a .zip name, so the download succeeds but the content is not a
        // zip.
        served["/page.zip"] = Encoding.ASCII.GetBytes("<html>no zip</html>");

        bool isErr;
        Assert.Equal(new[] { "DecodedValue36" }, RunUpdate(zipName, out isErr));
        Assert.True(isErr);
        Assert.Equal("old", File.ReadAllText(marker));
    }
}
