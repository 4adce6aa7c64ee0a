/*
 * Covers the profile output (index 17), the zipped local-folder output (index 18) and how the
 * profile under the application-data folder is found. AppData points XDG_CONFIG_HOME at a fresh
 * temp folder, so each test starts from an empty configuration root. It returns the base path the
 * handler searches. Results are checked by parsing the written mbox files with MimeKit, by reading
 * zip entries, or by reading the path the handler proposes in the output box.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using MBOXConverterWizard;
using Xunit;

public class ProfileTests
{
    /// <summary>Points the application-data folder at a new temp folder and returns the base the format handler looks under.</summary>
    static string AppData()
    {
        var cfg = Path.Combine(Ui.TempDir(), "cfg");
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", cfg);
        // The suffix is appended as it stands; the tests derive the profile and settings paths
        // from this return value.
        return cfg + "17444|*";
    }

    /// <summary>
    /// Parses the file as mbox and returns each message's subject in file order.
    /// </summary>
    static string[] Mbox(string path)
    {
        using (var stream = File.OpenRead(path))
        {
            var parser = new MimeKit.MimeParser(stream, MimeKit.MimeFormat.Mbox);
            var list = new System.Collections.Generic.List<string>();
            while (!parser.IsEndOfStream) list.Add(parser.ParseMessage().Subject);
            return list.ToArray();
        }
    }

    [Fact]
    public void ProfileGetsOneMboxFilePerSourceMailbox() => Ui.Run(() =>
    {
        // Without the separators of the hidden names, the local folders lie beside the profile.
        var profile = Directory.CreateDirectory(Path.Combine(AppData(), "x1y2.17713|*")).FullName;
        // The local-folders path is the profile path plus a fixed suffix. The handler has to find
        // this folder without being told.
        var local = Directory.CreateDirectory(profile + "17730|*").FullName;
        // The format handler, not the test, puts the profile's local folders into the output box.
        var w = ConvertTests.Run(17, ConvertTests.Source(), "", x =>
        {
            // Selecting another index first makes sure the switch to 17 is a real change, so the
            // change handler runs and fills the output box itself.
            x.Get<ComboBox>("formatCombo").SelectedIndex = 0;
            x.Get<ComboBox>("formatCombo").SelectedIndex = 17;
        });
        Assert.Equal(local, w.Get<TextBox>("DestinationTextBox").Text);
        w.Close();
        Assert.Contains(Ui.Messages, m => m.Contains("Complete"));
        Assert.Equal(new[] { "Grüße aus Köln", "Hello" }, Mbox(Path.Combine(local, "Mail.sbd", "Inbox")).OrderBy(s => s));
        Assert.Equal(new[] { "Report" }, Mbox(Path.Combine(local, "Mail.sbd", "Work.sbd", "Projects")));
        // a folder holding others is an empty mailbox beside its .sbd folder
        Assert.Equal(0, new FileInfo(Path.Combine(local, "Mail")).Length + new FileInfo(Path.Combine(local, "Mail.sbd", "Work")).Length);
        // Four files in all: Mail, Mail.sbd/Inbox, Mail.sbd/Work and Mail.sbd/Work.sbd/Projects.
        Assert.Equal(4, Directory.GetFiles(local, "*", SearchOption.AllDirectories).Length);
    });

    [Fact]
    public void BrowsedProfileOutputIsADatedFolderHoldingTheDatabaseFolder() => Ui.Run(() =>
    {
        AppData();
        var d = Ui.TempDir();
        var w = Ui.Open();
        w.Call("ShowPage", 2);
        w.Get<ComboBox>("formatCombo").SelectedIndex = 17;
        w.Get<FolderBrowserDialog>("folderBrowserDialog").SelectedPath = d;
        Ui.Answer = DialogResult.OK;
        w.Press("BrowseOutputFolder");
        var output = w.Get<TextBox>("DestinationTextBox").Text;
        w.Close();
        // Browsing makes a dated mbox_ folder under the chosen one with Iplanet_Database inside,
        // and it creates the path right away.
        Assert.StartsWith(d + "\\mbox_", output);
        Assert.EndsWith("\\Iplanet_Database", output);
        Assert.True(Directory.Exists(output));
    });

    [Fact]
    public void LocalFolderFormIsZippedWithItsPagesAndAttachments() => Ui.Run(() =>
    {
        var src = ConvertTests.Source();
        // An extra message with an HTML body, a Cc and an attachment whose name holds non-ASCII
        // letters, '&' and an apostrophe, so escaping in pages and links gets tested.
        File.AppendAllText(Path.Combine(src, "Inbox.mbox"), "From c@example.com Mon Jan  1 12:00:00 2024\nFrom: C <c@example.com>\nTo: to@example.com\n" +
            "Cc: Copy <cc@example.com>\nSubject: Styled & <b>bold</b>\nDate: Mon, 1 Jan 2024 12:00:00 +0000\nMIME-Version: 1.0\nContent-Type: multipart/mixed; boundary=yy\n\n" +
            "--yy\nContent-Type: text/html\n\n<b>Bold</b>\n--yy\nContent-Type: text/plain; name=\"Grüße & Tom's.txt\"\nContent-Disposition: attachment; filename=\"Grüße & Tom's.txt\"\n\nhallo\n--yy--\n\n");
        // a hidden mailbox gives a folder with one more attribute
        File.WriteAllText(Path.Combine(src, ".Old.mbox"), Ui.Mbox("Old"));
        var output = Ui.TempDir();
        // Under the test host the program's folder, where the build puts the page template, is
        // the test's output folder, not the host's.
        ConvertTests.Run(18, src, output, w => w.Set("strInstallationPath", AppDomain.CurrentDomain.BaseDirectory)).Close();
        // The zip has to be the only entry written to the output folder.
        var zip = Directory.GetFileSystemEntries(output).Single();
        Assert.EndsWith("_for-Projects.zip", zip);
        using (var archive = ZipFile.OpenRead(zip))
        {
            string Read(string name) => new StreamReader(archive.GetEntry("ImportFiles\\Mail\\" + name).Open()).ReadToEnd();
            var pages = archive.Entries.Where(e => e.Name.StartsWith("MobileWait")).Select(e => new StreamReader(e.Open()).ReadToEnd()).ToList();
            // One page per message: Hello, Grüße aus Köln and Styled from Inbox, Report from
            // Projects, and Old from the hidden mailbox, which makes 5.
            Assert.Equal(5, pages.Count);
            Assert.NotNull(archive.GetEntry("ImportFiles\\Mail\\.Old.mbox\\"));
            var hello = pages.Single(p => p.Contains("{#subjectDetails}\rHello{#/subjectDetails}"));
            Assert.Contains("sender@example.com", hello);
            Assert.Contains("{#MessageBodyPlain}\rBody of Hello", hello);
            Assert.Contains("{#isBodyTextvalue}true", hello);
            var styled = pages.Single(p => p.Contains("Styled"));
            // Subject and HTML body are HTML-escaped. A plain-text body gives isBodyTextvalue true
            // and an HTML one gives false.
            Assert.Contains("{#subjectDetails}\rStyled &amp; &lt;b&gt;bold&lt;/b&gt;{#/subjectDetails}", styled);
            Assert.Contains("{#MessageBody}\r&lt;b&gt;Bold&lt;/b&gt;", styled);
            Assert.Contains("{#isBodyTextvalue}\rfalse", styled);
            Assert.Contains("CC: <div><div class='emailBox'>Name: 'cc'<br>Email Id: 'cc@example.com'", styled);
            // attachments lie beside the pages, linked from the archive's root
            Assert.Contains("FN: 'Gr&#252;&#223;e &amp; Tom&#39;s.txt'<br><img src='ImportFiles/Mail/Inbox.mbox/AttachedFiles/Gr&#252;&#223;e &amp; Tom&#39;s.txt'>", styled);
            Assert.Equal("hallo", Read("Inbox.mbox\\AttachedFiles\\Grüße & Tom's.txt").Trim());
            Assert.Equal("attached text", Read("Work\\Projects.mbox\\AttachedFiles\\notes.txt").Trim());
        }
    });

    [Fact]
    public void ProfileIsTheOneTheSettingsFileNamesElseOneWithTheSuffix() => Ui.Run(() =>
    {
        // Opens a fresh window each time, so the handler searches again against the folders as
        // they are now.
        string Proposed()
        {
            var w = Ui.Open();
            w.Call("ShowPage", 2);
            w.Get<ComboBox>("formatCombo").SelectedIndex = 17;
            var text = w.Get<TextBox>("DestinationTextBox").Text;
            w.Close();
            return text;
        }
        var root = AppData();
        // No configuration root yet: nothing is proposed and a message is shown.
        Assert.Equal("", Proposed());
        Assert.Contains(Ui.Messages, m => m.EndsWith("|17487|*"));

        Directory.CreateDirectory(root);
        // The root exists but holds no profile: still nothing is proposed, and a different message
        // is shown.
        Assert.Equal("", Proposed());
        Assert.Contains(Ui.Messages, m => m.EndsWith("|17769|*"));

        Directory.CreateDirectory(Path.Combine(root, "b.17713|*"));
        // A folder with the profile suffix is taken as the profile when no settings file exists.
        Assert.Equal(Path.Combine(root, "b.17713|*") + "17730|*", Proposed());

        Directory.CreateDirectory(root + "5469|*named");
        // The settings file's path is derived from the root by swapping the suffix. A profile it
        // names is preferred over the suffixed folder b.
        File.WriteAllText(root.Replace("17444|*", "17627|*"), "[General]\n17678|*named\n");
        Assert.Equal(root + "5469|*named17730|*", Proposed());
    });
}
