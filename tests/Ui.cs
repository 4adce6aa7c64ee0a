/*
 * Test harness that owns a single STA thread for all Windows Forms work and lets test code reach
 * MainWindow's private fields and methods through reflection. Run queues each test body onto that
 * thread and blocks until it finishes, passing its exception back. A 100 ms timer on the same
 * thread closes each modal form it finds and records its title and text in Messages, using Answer
 * to pick the result. Open resets both of these, so the settings of one test do not carry over to
 * the next.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using MBOXConverterWizard;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs test bodies on one UI thread, drives MainWindow through its private members, pumps
/// messages while a job runs and closes each message box it meets, keeping its text.
/// </summary>
static class Ui
{
    /// <summary>
    /// Bodies queued here run one at a time, in order, on the single UI thread.
    /// </summary>
    static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();
    public static readonly List<string> Messages = new List<string>();
    /// <summary>The button the next dialogs are answered with (message boxes close with Cancel otherwise).</summary>
    public static DialogResult Answer = DialogResult.None;

    static Thread thread;

    static void Start()
    {
        // The loop never ends, because nothing marks the collection complete; being a background
        // thread lets the test process exit anyway.
        thread = new Thread(() => { foreach (var a in work.GetConsumingEnumerable()) a(); });
        thread.IsBackground = true;
        thread.SetApartmentState(ApartmentState.STA);
        thread.Start();
        // A Windows Forms timer ticks on the thread that created it, and modal dialogs pump that
        // thread, so boxes opened inside a body are still closed.
        Run(() =>
        {
            var timer = new System.Windows.Forms.Timer();
            timer.Interval = 100;
            timer.Tick += (s, e) => CloseMessageBoxes();
            timer.Start();
        });
    }

    public static void Run(Action body)
    {
        // Start calls Run while this lock is held; the lock is re-entrant and the thread is
        // already set, so that inner call only queues.
        lock (work) if (thread == null) Start();
        Exception error = null;
        var done = new ManualResetEventSlim();
        work.Add(() => { try { body(); } catch (Exception ex) { error = ex; } finally { done.Set(); } });
        done.Wait();
        // The original exception becomes the inner exception, so assertion details survive the
        // jump back to the test thread.
        if (error != null) throw new Exception(error.Message, error);
    }

    static void CloseMessageBoxes()
    {
        // The forms are copied first because closing one changes Application.OpenForms while it is
        // being walked.
        foreach (Form f in new List<Form>(Application.OpenForms.Count == 0 ? new Form[0] : Forms()))
        {
            // Only modal forms are treated as dialogs, so the shown MainWindow is left open.
            if (!f.Modal) continue;
            // The message text comes from a private field; if that field is absent, only the title
            // and a bar are recorded.
            var text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            lock (Messages) Messages.Add(f.Text + "|" + text?.GetValue(f));
            // For OK, a matching button is clicked first, so a file dialog takes its preset file
            // name; if no button matches, DialogResult is set instead.
            if (Answer == DialogResult.OK && Press(f.Controls)) continue;
            if (Answer != DialogResult.None) f.DialogResult = Answer; else f.Close();
        }
    }

    // A file dialog is answered with its own Open/Save button, which takes the file name set on it.
    static bool Press(Control.ControlCollection controls)
    {
        foreach (Control c in controls)
        {
            // The search goes depth first, and the first button whose text contains Open or Save,
            // or is exactly OK, wins.
            if (c is Button b && (b.Text.Contains("Open") || b.Text.Contains("Save") || b.Text == "OK")) { b.PerformClick(); return true; }
            if (Press(c.Controls)) return true;
        }
        return false;
    }

    static IEnumerable<Form> Forms()
    {
        var list = new List<Form>();
        foreach (Form f in Application.OpenForms) list.Add(f);
        return list;
    }

    /// <summary>Pumps the UI until done() holds or the time runs out.</summary>
    public static bool Pump(Func<bool> done, int seconds = 60)
    {
        var end = DateTime.Now.AddSeconds(seconds);
        while (DateTime.Now < end)
        {
            // DoEvents runs before each check, so handlers and timer ticks already queued get a
            // chance before done() is read.
            Application.DoEvents();
            if (done()) return true;
            Thread.Sleep(20);
        }
        return false;
    }

    public static MainWindow Open()
    {
        // Messages and Answer are reset for each new window, so unless a test sets Answer, dialogs
        // are closed without a chosen result.
        Messages.Clear();
        Answer = DialogResult.None;
        var w = new MainWindow();
        w.Show();
        Application.DoEvents();
        return w;
    }

    /// <summary>
    /// A null field value also throws here, since the missing-field check comes after GetValue.
    /// </summary>
    public static T Get<T>(this MainWindow w, string name) =>
        (T)(typeof(MainWindow).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public)?.GetValue(w)
            ?? throw new MissingFieldException(name));

    /// <summary>
    /// Unlike Get, this lookup omits public fields, so only non-public ones can be set.
    /// </summary>
    public static void Set(this MainWindow w, string name, object value) =>
        typeof(MainWindow).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(w, value);

    public static object Call(this MainWindow w, string name, params object[] args)
    {
        foreach (var m in typeof(MainWindow).GetMethods(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public | BindingFlags.Static))
            if (m.Name == name && m.GetParameters().Length == args.Length) return m.Invoke(m.IsStatic ? null : w, args);
        throw new MissingMethodException(name);
    }

    /// <summary>
    /// Event handlers are invoked as (sender, EventArgs), with the window passed as the sender.
    /// </summary>
    public static void Press(this MainWindow w, string handler) => w.Call(handler, w, EventArgs.Empty);

    public static string TempDir()
    {
        // Eight hex characters of a new GUID keep parallel temporary folders apart.
        var d = Path.Combine(Path.GetTempPath(), "mbw" + Guid.NewGuid().ToString("N").Substring(0, 8));
        Directory.CreateDirectory(d);
        return d;
    }

    public static string Mbox(params string[] subjects)
    {
        var sb = new System.Text.StringBuilder();
        int n = 0;
        // Each message begins with a "From " separator line; the minute digit cycles with n % 10,
        // and each Message-ID gets a fresh GUID.
        foreach (var s in subjects)
            sb.Append("From sender@example.com Mon Jan  1 10:00:00 2024\nFrom: Sender <sender@example.com>\nTo: to@example.com\nSubject: " + s +
                      "\nDate: Mon, 1 Jan 2024 10:0" + (n++ % 10) + ":00 +0000\nMessage-ID: <" + Guid.NewGuid() + "@example.com>\nContent-Type: text/plain; charset=utf-8\n\nBody of " + s + "\n\n");
        return sb.ToString();
    }
}
