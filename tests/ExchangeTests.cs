/*
 * Tests uploads with format indexes 19 and 21 against a server that keeps mailboxes as directories
 * under the path in MBOX_EWS_ROOT: one directory per mailbox and per folder, with each message an
 * .eml file that has a ".read" file beside it. Upload sets that variable, fills the source, format
 * and credentials, presses Run and waits both for the conversion worker and for the window's
 * background thread. Items reads the result back as subjects. Impersonate adds the step of
 * assigning mailboxes to rows on the selection tab.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using MBOXConverterWizard;
using Xunit;

/// <summary>Uploads to Office 365 (19) and Exchange (21); the EWS stand-in keeps the mailboxes under MBOX_EWS_ROOT.</summary>
public class ExchangeTests
{
    const string Admin = "admin@example.com";
    /// <summary>
    /// Appends "|*", giving the key form that folder names and messages are compared against.
    /// </summary>
    static string Id(int id) => id + "|*";

    /// <summary>A source folder with one mailbox file per path given (no suffix: each file is a folder).</summary>
    static string Source(params string[] paths)
    {
        // Each file holds one message whose subject is the file's name, so Items shows where each
        // source ended up.
        var d = Path.Combine(Ui.TempDir(), "Src");
        foreach (var p in paths)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(d, p)));
            File.WriteAllText(Path.Combine(d, p), Ui.Mbox(Path.GetFileName(p)));
        }
        return d;
    }

    /// <summary>Fills the credentials on the format page, presses Run and waits for the upload's end.</summary>
    static MainWindow Upload(int index, string source, string ews, Action<MainWindow> set = null, string user = Admin)
    {
        Environment.SetEnvironmentVariable("MBOX_EWS_ROOT", ews);
        var w = Ui.Open();
        w.Set("strSourceDirectory", source.Replace('/', '\\'));
        // Ordinal order is independent of culture and fixes the row order on the selection tab:
        // "ann/Inbox" sorts before "anna/Inbox" because '/' is below 'a'.
        foreach (var f in Directory.GetFiles(source, "*", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal))
            w.Get<ArrayList>("srcMboxFiles").Add(f.Replace('/', '\\'));
        w.Call("ShowPage", 2);
        w.Get<ComboBox>("formatCombo").SelectedIndex = index;
        w.Get<TextBox>("userNameTextBox").Text = user;
        // An empty user also gets an empty password.
        w.Get<TextBox>("passwordTextBox").Text = user == "" ? "" : "secret";
        w.Get<TextBox>("serverTextBox").Text = "localhost";
        set?.Invoke(w);
        w.Press("OnConnectClicked");
        Wait(w);
        return w;
    }

    /// <summary>
    /// Both the worker and the private thread must have finished; a null thread counts as finished.
    /// </summary>
    static void Wait(MainWindow w) => Assert.True(Ui.Pump(() =>
        !w.Get<System.ComponentModel.BackgroundWorker>("conversionWorker").IsBusy &&
        !(((Thread)typeof(MainWindow).GetField("Backgroundworkerthread", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(w))?.IsAlive ?? false), 120));

    /// <summary>Subjects of the messages in a mailbox folder, by the folder's path below the mailbox.</summary>
    static string[] Items(string ews, string mailbox, params string[] folder)
    {
        var dir = Path.Combine(new[] { ews, mailbox }.Concat(folder).ToArray());
        // On failure the message lists every directory under the root.
        Assert.True(Directory.Exists(dir), dir + " in " + string.Join(", ", Directory.GetDirectories(ews, "*", SearchOption.AllDirectories)));
        Assert.All(Directory.GetFiles(dir, "*.eml"), f => Assert.True(File.Exists(f + ".read")));
        return Directory.GetFiles(dir, "*.eml").Select(f => MimeKit.MimeMessage.Load(f).Subject).OrderBy(s => s).ToArray();
    }

    static void Check(MainWindow w, string option) => w.Get<CheckBox>(option).Checked = true;

    static void HasSelectionTab(MainWindow w) => Assert.Contains(w.Get<TabPage>("selectionTabPage"), w.Get<TabControl>("mainTabs").TabPages.Cast<TabPage>());

    [Fact]
    public void Office365AndExchangeUploadTheSourceFoldersUnderTheDestinationRoot() => Ui.Run(() =>
    {
        var src = ConvertTests.Source();
        var ews = Ui.TempDir();
        var w = Upload(19, src, ews);
        // The destination root is never set by the test; it is read back from the text box after
        // the run.
        var root = w.Get<TextBox>("DestinationTextBox").Text;
        HasSelectionTab(w);
        w.Close();
        // The driver joins the levels with hidden strings, so each folder path is one name.
        Assert.Equal(new[] { "Grüße aus Köln", "Hello" }, Items(ews, Admin, root + Id(21926) + "Inbox.mbox"));
        Assert.Equal(new[] { "Report" }, Items(ews, Admin, root + Id(21926) + "Work" + Id(21926) + "Projects.mbox"));
        Assert.Contains(Ui.Messages, m => m.Contains(Id(24180)));
        // a rerun adds to the folders the first run made
        Upload(19, src, ews).Close();
        Assert.Equal(new[] { "Report", "Report" }, Items(ews, Admin, root + Id(21926) + "Work" + Id(21926) + "Projects.mbox"));

        ews = Ui.TempDir();
        // Index 21 makes each source level its own directory under the root, where index 19 makes
        // one joined name.
        w = Upload(21, src, ews);
        HasSelectionTab(w);
        w.Close();
        Assert.Equal(new[] { "Grüße aus Köln", "Hello" }, Items(ews, Admin, root, "Inbox.mbox"));
        Assert.Equal(new[] { "Report" }, Items(ews, Admin, root, "Work", "Projects.mbox"));
        Assert.Contains(Ui.Messages, m => m.Contains("Migration of MBOX files is complete"));
        Upload(21, src, ews).Close();
        Assert.Equal(new[] { "Report", "Report" }, Items(ews, Admin, root, "Work", "Projects.mbox"));
    });

    [Fact]
    public void FlattenPutsStandardFoldersIntoTheMailboxFolders() => Ui.Run(() =>
    {
        // A top-level file named by key 24036, a folder named by key 24991 holding Projects, and a
        // plain "Other".
        var src = Source(Id(24036), Id(24991) + "/Projects", "Other");
        var ews = Ui.TempDir();
        Upload(19, src, ews, w => Check(w, "FlattenFoldersCheckBox")).Close();
        // Flattened paths start at the mailbox, with no destination root.
        Assert.Equal(new[] { Id(24036) }, Items(ews, Admin, "Inbox"));
        Assert.Equal(new[] { "Projects" }, Items(ews, Admin, "Sent Items", "Projects"));
        Assert.Equal(new[] { "Other" }, Items(ews, Admin, "Other"));
    });

    [Fact]
    public void LocalizeTakesTheNamesOfTheChosenLanguage() => Ui.Run(() =>
    {
        var ews = Ui.TempDir();
        // Dutch (1): the source's standard folder gets the language's name under the destination
        // root, each level its own.
        var w = Upload(21, Source(Id(24036), "Work/" + Id(24036)), ews, x =>
        {
            Check(x, "LocalizeFolderNamesCheckBox");
            x.Get<ComboBox>("folderLanguageCombo").SelectedIndex = 1;
        });
        var root = w.Get<TextBox>("DestinationTextBox").Text;
        w.Close();
        // The top-level file and the one under Work both become the key 25975, each at its own
        // level.
        Assert.Equal(new[] { Id(24036) }, Items(ews, Admin, root, Id(25975)));
        Assert.Equal(new[] { Id(24036) }, Items(ews, Admin, root, "Work", Id(25975)));

        // Flattened, a source folder with the language's name goes into the standard folder.
        ews = Ui.TempDir();
        Upload(19, Source(Id(25975) + "/Projects"), ews, x =>
        {
            Check(x, "LocalizeFolderNamesCheckBox");
            Check(x, "FlattenFoldersCheckBox");
            x.Get<ComboBox>("folderLanguageCombo").SelectedIndex = 1;
        }).Close();
        Assert.Equal(new[] { "Projects" }, Items(ews, Admin, "Inbox", "Projects"));
    });

    /// <summary>Connects with Impersonate, gives each listed top folder the mailbox named in map, and exports.</summary>
    static MainWindow Impersonate(int index, string src, string ews, params string[] map)
    {
        // The mailbox directories exist before the run; the row menu must offer their names, and a
        // null entry leaves its row unmapped.
        foreach (var m in map.Where(m => m != null)) Directory.CreateDirectory(Path.Combine(ews, m));
        var w = Upload(index, src, ews, x => Check(x, "ImpersonateCheckBox"));
        // With Impersonate checked, Run stops on the selection tab with one row per top folder
        // instead of uploading.
        Assert.Same(w.Get<TabPage>("selectionTabPage"), w.Get<TabControl>("mainTabs").SelectedTab);
        var grid = w.Get<DataGridView>("rowsGrid");
        var menu = w.Get<ContextMenuStrip>("rowContextMenu");
        Assert.Equal(map.Length, grid.Rows.Count);
        for (int r = 0; r < map.Length; r++)
        {
            if (map[r] == null) continue;
            // Opens the row menu as if the password cell of row r had been clicked, then clicks
            // the item with the mailbox name.
            w.Call("ShowRowMenu", grid, new DataGridViewCellEventArgs(w.Get<DataGridViewColumn>("passwordColumn").Index, r));
            menu.Items.Cast<ToolStripItem>().Single(i => i.Text == map[r]).PerformClick();
            menu.Close();
        }
        Assert.True(w.Get<Button>("exportButton").Enabled);
        // CollectRowNames starts the upload, so Wait runs again.
        w.Press("CollectRowNames");
        Wait(w);
        return w;
    }

    [Fact]
    public void ImpersonationUploadsEachTopFolderToTheMailboxChosenForIt() => Ui.Run(() =>
    {
        var ews = Ui.TempDir();
        var w = Impersonate(21, Source("alice/Inbox", "bob/Inbox"), ews, "alice@example.com", "bob@example.com");
        var root = w.Get<TextBox>("DestinationTextBox").Text;
        w.Close();
        // The keys are the top folder names in row order.
        Assert.Equal(new[] { "alice", "bob" }, w.Get<System.Collections.Generic.List<string>>("MailboxNameKeys"));
        Assert.Equal(new[] { "Inbox" }, Items(ews, "alice@example.com", root, "alice", "Inbox"));
        Assert.Equal(new[] { "Inbox" }, Items(ews, "bob@example.com", root, "bob", "Inbox"));
        // The connecting account's mailbox gets no folders at all.
        Assert.Empty(Directory.GetDirectories(Path.Combine(ews, Admin)));
    });

    [Fact]
    public void EmptyCredentialsGiveTheWarning() => Ui.Run(() =>
    {
        var ews = Ui.TempDir();
        foreach (var (index, warning) in new[] { (19, 21313), (21, 21734) })
        {
            Upload(index, ConvertTests.Source(), ews, null, "").Close();
            Assert.Contains(Ui.Messages, m => m.Contains(Id(warning)));
        }
        // A warning run creates nothing under the root, not even a mailbox directory.
        Assert.Empty(Directory.GetFileSystemEntries(ews));
    });

    [Fact]
    public void AFailedConnectAfterAnEarlierRunGivesTheWarning() => Ui.Run(() =>
    {
        var ews = Ui.TempDir();
        foreach (var (index, warning) in new[] { (19, 21570), (21, 21929) })
        {
            var w = Upload(index, ConvertTests.Source(), ews);
            // no server now: the client of the run before must not be taken for a connection
            Environment.SetEnvironmentVariable("MBOX_EWS_ROOT", null);
            w.Press("OnConnectClicked");
            Wait(w);
            w.Close();
            Assert.Contains(Ui.Messages, m => m.Contains(Id(warning)));
        }
        // Two formats times three messages from the first runs; the failed reconnects add nothing.
        Assert.Equal(6, Directory.GetFiles(ews, "*.eml", SearchOption.AllDirectories).Length);
    });

    [Fact]
    public void FlattenMapsEachStandardNameToItsFolder() => Ui.Run(() =>
    {
        // Nine keys and their folders; 24991 and 25068 both go to Sent Items, which leaves the
        // eight distinct folders counted below.
        var names = new[] { (24036, "Inbox"), (24938, "Deleted Items"), (24978, "Drafts"), (24991, "Sent Items"), (25068, "Sent Items"),
                            (24965, "Outbox"), (25077, "Journal"), (25046, "Notes"), (25057, "Tasks") };
        // The "Top" level is dropped when flattening: each key file lands directly in its standard
        // folder.
        var src = Source(names.Select(n => "Top/" + Id(n.Item1)).Concat(new[] { Id(24938) + "/Old" }).ToArray());
        foreach (var index in new[] { 19, 21 })
        {
            var ews = Ui.TempDir();
            Upload(index, src, ews, w => Check(w, "FlattenFoldersCheckBox")).Close();
            foreach (var n in names)
                Assert.Contains(Id(n.Item1), Items(ews, Admin, n.Item2));
            // the rest of a path after a standard name becomes a subfolder of it
            Assert.Equal(new[] { "Old" }, Items(ews, Admin, "Deleted Items", "Old"));
            Assert.Equal(8, Directory.GetDirectories(Path.Combine(ews, Admin)).Length);
        }
    });

    [Fact]
    public void EachLanguageHasItsOwnNamesForTheStandardFolders() => Ui.Run(() =>
    {
        var w = Ui.Open();
        var seen = new System.Collections.Generic.List<string>();
        for (int language = 0; language < 9; language++)
        {
            w.Get<ComboBox>("folderLanguageCombo").SelectedIndex = language;
            // An array is passed so the rewritten first argument can be read back: a language's
            // own name turns into the key 24036.
            var args = new object[] { "Mail\\" + Id(24036) };
            var name = (string)w.Call("GetLocalizedFolderName", args);
            if (language == 0)
            {
                // none chosen: the name is kept
                Assert.Equal("", name);
                continue;
            }
            Assert.DoesNotContain(name, seen);
            seen.Add(name);
            // the language's own name maps to itself
            args = new object[] { "Mail\\" + name };
            Assert.Equal(name, (string)w.Call("GetLocalizedFolderName", args));
            Assert.Equal(Id(24036), args[0]);
            var labels = new object[] { "d", "i", "o", "u", "s", "a", "b" };
            // Index 1 of the labels receives the chosen language's name for the same folder.
            w.Call("LoadStandardFolderNames", labels);
            Assert.Equal(name, labels[1]);
        }
        w.Close();
    });

    [Fact]
    public void ImpersonationMatchesFoldersByPrefixAndSkipsUnmappedOnes() => Ui.Run(() =>
    {
        // "anna" starts with the key "ann" of the row before its own, so it goes to ann's mailbox;
        // zed's row is left without a mailbox, so zed is not uploaded.
        var src = Source("ann/Inbox", "anna/Inbox", "zed/Inbox");
        foreach (var index in new[] { 19, 21 })
        {
            var ews = Ui.TempDir();
            // Rows in ordinal order are ann, anna and zed; only the first two get a mailbox, and
            // the mailbox assigned to anna's row receives nothing.
            Impersonate(index, src, ews, "a1@example.com", "a2@example.com", null).Close();
            var all = Directory.GetFiles(ews, "*.eml", SearchOption.AllDirectories);
            // Two messages, from ann and anna, both in the first mailbox.
            Assert.Equal(2, all.Length);
            Assert.All(all, f => Assert.Contains("a1@example.com", f));
            Assert.Empty(Directory.GetFiles(Path.Combine(ews, "a2@example.com"), "*", SearchOption.AllDirectories));
        }
    });
}
