/*
 * Runs the mailbox conversions end to end through the window and checks what they write. Source
 * builds a Mail folder with Inbox.mbox holding two messages and Work/Projects.mbox holding one
 * multipart message with a text attachment. Run, which the other test classes also use, fills the
 * window's source fields directly, jumps to the format page, sets the format index and
 * destination, lets a callback adjust options, presses Run and waits for the conversion worker.
 * The tests then read the outputs with MimeKit, MsgReader or as plain text.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MBOXConverterWizard;
using Xunit;

public class ConvertTests
{
    /// <summary>A source folder with two nested folders: an attachment, a non-ASCII subject.</summary>
    public static string Source()
    {
        var d = Ui.TempDir();
        Directory.CreateDirectory(Path.Combine(d, "Mail", "Work"));
        File.WriteAllText(Path.Combine(d, "Mail", "Inbox.mbox"), Ui.Mbox("Hello", "Grüße aus Köln"));
        // The mbox "From " line, the headers and a multipart/mixed body with boundary xx whose
        // second part is the attachment notes.txt; the closing blank line ends the entry.
        File.WriteAllText(Path.Combine(d, "Mail", "Work", "Projects.mbox"),
            "From a@example.com Mon Jan  1 10:00:00 2024\nFrom: A <a@example.com>\nTo: b@example.com\nSubject: Report\nDate: Mon, 1 Jan 2024 11:00:00 +0000\n" +
            "MIME-Version: 1.0\nContent-Type: multipart/mixed; boundary=xx\n\n--xx\nContent-Type: text/plain\n\nSee attached\n--xx\nContent-Type: text/plain; name=notes.txt\n" +
            "Content-Disposition: attachment; filename=notes.txt\n\nattached text\n--xx--\n\n");
        return Path.Combine(d, "Mail");
    }

    /// <summary>Runs format index from the format page with the Run button, as the window does.</summary>
    public static MainWindow Run(int index, string source, string output, Action<MainWindow> set = null)
    {
        var w = Ui.Open();
        // The root and every file get the same separator change, so each file path still begins
        // with the root the window is given.
        var root = source.Replace('/', '\\');
        w.Set("strSourceDirectory", root);
        var files = w.Get<System.Collections.ArrayList>("srcMboxFiles");
        foreach (var f in Directory.GetFiles(source, "*", SearchOption.AllDirectories).OrderBy(f => f))
            files.Add(f.Replace('/', '\\'));
        // Page 2 is the format page; the source and tree pages are skipped because srcMboxFiles is
        // already filled.
        w.Call("ShowPage", 2);
        w.Get<ComboBox>("formatCombo").SelectedIndex = index;
        w.Get<TextBox>("DestinationTextBox").Text = output;
        // The callback runs after format and destination are set and before Run is pressed, so it
        // can change options or press Run itself.
        set?.Invoke(w);
        w.Press("OnConnectClicked");
        Assert.True(Ui.Pump(() => !w.Get<System.ComponentModel.BackgroundWorker>("conversionWorker").IsBusy, 120));
        return w;
    }

    static string[] Written(string output) => Directory.GetFiles(output, "*", SearchOption.AllDirectories);

    [Fact]
    public void FolderFormatsWriteOneReadableFilePerMessage() => Ui.Run(() =>
    {
        var src = Source();
        // Format index and expected extension; 2 and 16 both write .eml, and 3 writes .eml.txt.
        foreach (var (index, ext) in new[] { (1, ".msg"), (2, ".eml"), (3, ".eml.txt"), (6, ".html"), (7, ".mhtml"), (16, ".eml") })
        {
            var output = Ui.TempDir();
            Run(index, src, output).Close();
            var written = Written(output);
            // Three messages give three files; on failure the message lists what was written.
            Assert.True(written.Length == 3 && written.All(f => f.EndsWith(ext)), index + ": " + string.Join(",", written));
            Assert.Contains(Ui.Messages, m => m.Contains("Complete"));
            // the source's folders, with each mailbox file as a folder of its own
            Assert.Equal(2, written.Count(f => f.Contains("/Mail/Inbox.mbox/")));
            var report = written.Single(f => f.Contains("/Mail/Work/Projects.mbox/"));
            // The attachment's name is checked through MsgReader for MSG and through MimeKit for
            // the EML formats; the other formats are checked only for the body text.
            if (ext == ".msg")
                using (var msg = new MsgReader.Outlook.Storage.Message(report))
                    Assert.Equal("notes.txt", ((MsgReader.Outlook.Storage.Attachment)msg.Attachments[0]).FileName);
            else if (ext.StartsWith(".eml"))
                Assert.Equal("notes.txt", MimeKit.MimeMessage.Load(report).Attachments.Single().ContentDisposition.FileName);
            else
                Assert.Contains("See attached", File.ReadAllText(report));
            // the page's header shows the sender's address as text
            if (ext == ".html")
                Assert.Contains("From: </b>&quot;A&quot; &lt;a@example.com&gt;", File.ReadAllText(report));
        }
        // With its default naming, format 16 starts the Projects file name with a counter, the
        // subject and a date, then the mailbox name; the destination is read back from the text
        // box.
        Assert.Contains(Written(Run(16, src, Ui.TempDir()).Get<TextBox>("DestinationTextBox").Text), f => Path.GetFileName(f).StartsWith("0[.Report_1_1_2024[.Projects."));
    });

    [Fact]
    public void OneMboxFileAndTheTextFileHoldEveryMessage() => Ui.Run(() =>
    {
        var src = Source();
        var output = Ui.TempDir();
        // Format 5 writes one mbox file holding all three messages.
        Run(5, src, output).Close();
        var mbox = Written(output).Single();
        var subjects = new System.Collections.Generic.List<string>();
        using (var stream = File.OpenRead(mbox))
        {
            var parser = new MimeKit.MimeParser(stream, MimeKit.MimeFormat.Mbox);
            while (!parser.IsEndOfStream) subjects.Add(parser.ParseMessage().Subject);
        }
        // Sorted ordinally because the order of messages from different mailbox files is not
        // checked.
        Assert.Equal(new[] { "Grüße aus Köln", "Hello", "Report" }, subjects.OrderBy(x => x, StringComparer.Ordinal));

        output = Ui.TempDir();
        // Format 12 writes one text file per mailbox file, so two here, with quoted fields.
        Run(12, src, output).Close();
        var texts = Written(output);
        Assert.Equal(2, texts.Length);
        var text = File.ReadAllText(texts.Single(f => f.Contains("Inbox")));
        Assert.StartsWith("\"BEGIN-EMAIL-CONTENT\"", text);
        Assert.Contains("\"Hello\"", text);
        Assert.Contains("\"Grüße aus Köln\"", text);
    });

    [Fact]
    public void NamingOptionNamesTheFiles() => Ui.Run(() =>
    {
        var output = Ui.TempDir();
        // Naming option 9 gives 0, 1 and 2, not 0, 1 and 0, so the counter runs across mailbox
        // files rather than restarting in each.
        Run(2, Source(), output, w => w.Get<ComboBox>("folderCombo").SelectedIndex = 9).Close();
        Assert.Equal(new[] { "0.eml", "1.eml", "2.eml" }, Written(output).Select(Path.GetFileName).OrderBy(x => x));
    });

    [Fact]
    public void RunPressedAgainStopsAfterTheCurrentFile() => Ui.Run(() =>
    {
        var output = Ui.TempDir();
        // The job waits for the window at its first status line, so the second press comes
        // while it runs.
        var w = Run(2, Source(), output, x =>
        {
            // This press starts the run; the press inside Run after this callback is the second
            // one, and the half-second sleep lets the job begin first.
            x.Press("OnConnectClicked");
            System.Threading.Thread.Sleep(500);
        });
        Assert.True(w.Get<bool>("isCancelClicked"));
        // Fewer than three files means the run stopped before the last message.
        Assert.True(Written(output).Length < 3);
        Assert.Contains(Ui.Messages, m => m.Contains("CANCELLED"));
    });

    [Fact]
    public void TrialWritesTwentyFiveItemsOfASource() => Ui.Run(() =>
    {
        var src = Path.Combine(Ui.TempDir(), "Big");
        Directory.CreateDirectory(src);
        // One mailbox file with 26 messages, of which only 25 are written.
        File.WriteAllText(Path.Combine(src, "big.mbox"), Ui.Mbox(Enumerable.Range(1, 26).Select(i => "m" + i).ToArray()));
        var output = Ui.TempDir();
        Run(2, src, output).Close();
        Assert.Equal(25, Written(output).Length);
    });

    [Fact]
    public void UnreadableSourceShowsTheErrorAndEndsTheRun() => Ui.Run(() =>
    {
        var src = Source();
        // After the rename a.mbox sorts first. The callback points that entry at a missing path,
        // and the run must name the path, end as cancelled and write nothing, not even for
        // Projects.mbox.
        File.Move(Path.Combine(src, "Inbox.mbox"), Path.Combine(src, "a.mbox"));
        var output = Ui.TempDir();
        Run(2, src, output, w =>
        {
            var files = w.Get<System.Collections.ArrayList>("srcMboxFiles");
            files[0] = files[0] + ".gone";
        }).Close();
        Assert.Contains(Ui.Messages, m => m.Contains("a.mbox.gone"));
        Assert.Contains(Ui.Messages, m => m.Contains("CANCELLED"));
        Assert.Empty(Written(output));
    });

    [Fact]
    public void ABlockWithoutAFromLineIsStillAMessage() => Ui.Run(() =>
    {
        var src = Path.Combine(Ui.TempDir(), "One");
        Directory.CreateDirectory(src);
        // The block has no leading mbox "From " line.
        var lone = "From: A <a@example.com>\nTo: b@example.com\nSubject: Lone\nDate: Mon, 1 Jan 2024 11:00:00 +0000\n\nJust one\n";
        File.WriteAllText(Path.Combine(src, "lone.mbox"), lone);
        var output = Ui.TempDir();
        Run(2, src, output).Close();
        Assert.Equal("Lone", MimeKit.MimeMessage.Load(Written(output).Single()).Subject);
        // two such blocks are two messages, the last one too
        File.WriteAllText(Path.Combine(src, "lone.mbox"), lone + lone.Replace("Lone", "Last"));
        // A fresh output folder, so Written sees only this run's files.
        Run(2, src, output = Ui.TempDir()).Close();
        Assert.Equal(new[] { "Last", "Lone" }, Written(output).Select(f => MimeKit.MimeMessage.Load(f).Subject).OrderBy(x => x));
    });
}
