using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

/// <summary>
/// WinForms test helper for Mono. While alive, it answers each open message box (MessageBox.Show
/// blocks its thread in a modal loop) with Answer and records the box's text in Texts; other
/// modal forms go to OnForm.
/// Run calls a handler and pumps the calling thread until a condition holds.
/// Test classes that show forms join [Collection(Ui.Collection)], so they never run in parallel.
/// </summary>
public sealed class Ui : IDisposable
{
    public const string Collection = "UI";
    const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

    public DialogResult Answer;
    /// <summary>Called on its own thread for every other modal form that opens (a dialog); it fills and closes it.</summary>
    public Action<Form> OnForm;
    public readonly List<string> Texts = new List<string>();
    readonly HashSet<Form> answered = new HashSet<Form>();
    readonly System.Threading.Timer timer;

    public Ui(DialogResult answer = DialogResult.OK)
    {
        Answer = answer;
        timer = new System.Threading.Timer(Poll, null, 50, 50);
    }

    // Runs on a pool thread; the answer goes to the box's own thread through BeginInvoke.
    void Poll(object state)
    {
        Form[] forms;
        try { forms = Application.OpenForms.Cast<Form>().ToArray(); }
        catch (InvalidOperationException) { return; } // changed while copied: next tick
        lock (answered) answered.RemoveWhere(f => !f.Visible); // a dialog shown again is answered again
        foreach (Form box in forms.Where(f => f.IsHandleCreated && f.Visible && f.Modal))
        {
            bool message = box.GetType().Name == "MessageBoxForm";
            if (!message && OnForm == null) continue;
            lock (answered)
                if (!answered.Add(box)) continue;
            box.BeginInvoke(new Action(() =>
            {
                if (!message) { OnForm(box); return; }
                lock (Texts) Texts.Add((string)Field(box, "msgbox_text"));
                box.DialogResult = Answer;
            }));
        }
    }

    public void Dispose()
    {
        timer.Dispose();
    }

    /// <summary>
    /// Calls handler on this thread, then pumps this thread's events until done() holds; false on timeout.
    /// Meanwhile posts (BackgroundWorker's ProgressChanged, RunWorkerCompleted) come back to this thread.
    /// </summary>
    public static bool Run(Action handler, Func<bool> done, int timeoutMs = 20000)
    {
        SynchronizationContext old = SynchronizationContext.Current;
        SynchronizationContext.SetSynchronizationContext(new Context());
        try
        {
            handler();
            Stopwatch clock = Stopwatch.StartNew();
            while (!done())
            {
                if (clock.ElapsedMilliseconds > timeoutMs) return false;
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return true;
        }
        finally
        {
            SynchronizationContext.SetSynchronizationContext(old);
        }
    }

    /// <summary>A field of target, private or not.</summary>
    public static object Field(object target, string name)
    {
        return target.GetType().GetField(name, Any).GetValue(target);
    }

    /// <summary>Calls a method of target, private or not (e.g. a form's event handler).</summary>
    public static object Call(object target, string name, params object[] args)
    {
        return target.GetType().GetMethod(name, Any).Invoke(target, args);
    }

    /// <summary>
    /// Answers a file dialog's form (from OnForm) as a user who types names and presses Open or Save:
    /// one path, or several quoted ("\"/a\" \"/b\"") where the dialog allows it.
    /// </summary>
    public static void ChooseFile(Form dialog, string names)
    {
        var fileDialog = (FileDialog)Field(dialog, "owner");
        ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", Any).GetValue(fileDialog)).Text = names;
        typeof(FileDialog).GetMethod("OnClickOpenSaveButton", Any).Invoke(fileDialog, new object[] { null, EventArgs.Empty });
    }

    // Mono's own WinForms context posts to one control shared by all threads; this one posts to
    // the thread that made it.
    sealed class Context : SynchronizationContext
    {
        readonly Control control = new Control();

        public Context()
        {
            IntPtr handle = control.Handle;
        }

        public override void Post(SendOrPostCallback d, object state) { control.BeginInvoke(d, state); }

        public override void Send(SendOrPostCallback d, object state) { control.Invoke(d, state); }
    }
}
