using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using MailKit;
using MBOXConverterWizard;
using Xunit;

/// <summary>
/// Debian's dovecot on 127.0.0.1:10143 in a fresh folder, for the IMAP tests: user testuser, and
/// the names the code makes of it for Gmail and Yahoo, password secret. MBOX_IMAP_SERVER points
/// the hosts the code names at it. Stopped after.
/// </summary>
public sealed class Dovecot : IDisposable
{
    /// <summary>
    /// The dovecot process started by the constructor; Dispose ends it by its process id.
    /// </summary>
    readonly Process server;
    /// <summary>The server's password file, read again whenever it changes.</summary>
    public static string Users;

    /// <summary>
    /// Builds a throwaway configuration in a temp folder, starts the server and blocks until the
    /// port accepts a connection or the wait runs out.
    /// </summary>
    public Dovecot()
    {
        var d = Ui.TempDir();
        // run, state and mail are the base_dir, state_dir and mail root that the configuration
        // below points at.
        foreach (var s in new[] { "run", "state", "mail" }) Directory.CreateDirectory(Path.Combine(d, s));
        File.WriteAllText(Users = d + "/users", string.Concat(new[] { "", "@gmail.com", "@yahoo.com" }.Select(u => "testuser" + u + ":{PLAIN}secret::::::\n")));
        File.WriteAllText(d + "/dovecot.conf", $@"protocols = imap
listen = 127.0.0.1
base_dir = {d}/run
state_dir = {d}/state
log_path = {d}/dovecot.log
ssl = no
disable_plaintext_auth = no
auth_mechanisms = plain login
mail_location = maildir:{d}/mail/%u
mail_uid = nobody
mail_gid = nogroup
first_valid_uid = 1
passdb {{
  driver = passwd-file
  args = scheme=PLAIN username_format=%u {d}/users
}}
userdb {{
  driver = passwd-file
  args = username_format=%u {d}/users
  default_fields = home={d}/mail/%u
}}
service imap-login {{
  inet_listener imap {{
    address = 127.0.0.1
    port = 10143
  }}
}}
namespace inbox {{
  inbox = yes
  separator = /
}}
");
        // mail_uid and mail_gid make the server write mail as nobody:nogroup, so the mail root is
        // handed to that owner first.
        Process.Start("chown", "nobody:nogroup " + d + "/mail").WaitForExit();
        // -F keeps dovecot in the foreground, so this Process is the server itself and Dispose can
        // kill it by id.
        server = Process.Start(new ProcessStartInfo("/usr/sbin/dovecot", "-F -c " + d + "/dovecot.conf") { UseShellExecute = false });
        // This is process-wide and stays set for every test in the class;
        // AnyServerWithHostAndPortTypedIn clears it for its own run and restores it afterwards.
        Environment.SetEnvironmentVariable("MBOX_IMAP_SERVER", "127.0.0.1:10143");
        // Polls every 100 ms for up to 100 tries, about ten seconds in all. A refused connect is
        // swallowed and retried, and if every try fails the loop simply ends.
        for (int i = 0; i < 100; i++, Thread.Sleep(100))
            try { new TcpClient("127.0.0.1", 10143).Close(); break; } catch { }
    }

    /// <summary>
    /// Plain, unencrypted login to the fixture server; the caller disposes the returned client.
    /// </summary>
    static MailKit.Net.Imap.ImapClient Login(string user = "testuser")
    {
        var c = new MailKit.Net.Imap.ImapClient();
        c.Connect("127.0.0.1", 10143, MailKit.Security.SecureSocketOptions.None);
        c.Authenticate(user, "secret");
        return c;
    }

    /// <summary>Each folder of the user but INBOX, with the subjects it holds.</summary>
    public static Dictionary<string, string[]> Folders(string user = "testuser")
    {
        // Opens each folder read-only, and a folder that fails to open maps to an empty array.
        // Count is checked before Fetch(0, -1), which fetches the whole range. Subjects are sorted
        // so tests can compare them with fixed arrays whatever the arrival order.
        using (var c = Login(user))
            return c.GetFolders(c.PersonalNamespaces[0]).Where(f => f.FullName != "INBOX").ToDictionary(f => f.FullName, f =>
            {
                try { f.Open(FolderAccess.ReadOnly); } catch { return new string[0]; }
                return f.Count == 0 ? new string[0] : f.Fetch(0, -1, MessageSummaryItems.Envelope).Select(m => m.Envelope.Subject).OrderBy(s => s).ToArray();
            });
    }

    /// <summary>Deletes every folder but INBOX.</summary>
    public static void Clear(string user = "testuser")
    {
        // Longest names go first, so a child such as a/b is deleted before its parent a.
        using (var c = Login(user))
            foreach (var f in c.GetFolders(c.PersonalNamespaces[0]).Where(f => f.FullName != "INBOX").OrderByDescending(f => f.FullName.Length))
                f.Delete();
    }

    public void Dispose()
    {
        // Sends the kill command's default signal, then waits up to ten seconds for the server to
        // exit.
        Process.Start("kill", server.Id.ToString()).WaitForExit();
        server.WaitForExit(10000);
    }
}

/// <summary>
/// All tests share one Dovecot through IClassFixture, so every test has to reset the server state
/// it relies on.
/// </summary>
public class ImapTests : IClassFixture<Dovecot>
{
    /// <summary>A Thunderbird-like source folder: Inbox (two messages), Work/Projects (one) and, read
    /// as no folder of its own, Archive (one).</summary>
    static string Source()
    {
        var d = Path.Combine(Ui.TempDir(), "Mail");
        Directory.CreateDirectory(Path.Combine(d, "Work"));
        File.WriteAllText(Path.Combine(d, "Inbox"), Ui.Mbox("Hello", "Grüße"));
        File.WriteAllText(Path.Combine(d, "Work", "Projects"), Ui.Mbox("Report"));
        // Archive has no extension and sits at the top of the tree; the tests expect its message
        // in the target folder itself, not in a subfolder.
        File.WriteAllText(Path.Combine(d, "Archive"), Ui.Mbox("Old"));
        return d;
    }

    /// <summary>
    /// Reads the window's private upload thread by reflection; a null result is treated as "no
    /// upload thread started".
    /// </summary>
    static Thread Job(MainWindow w) => (Thread)typeof(MainWindow).GetField("Backgroundworkerthread", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(w);

    /// <summary>Sources on the format page, the format chosen, user and password typed, Run pressed; waits for the upload thread.</summary>
    static MainWindow Upload(int index, string user, string password, Action<MainWindow> set = null)
    {
        // Clears only testuser's folders; tests that use other accounts clear those themselves.
        Dovecot.Clear();
        var w = Ui.Open();
        var source = Source();
        w.Set("strSourceDirectory", source.Replace('/', '\\'));
        var files = w.Get<ArrayList>("srcMboxFiles");
        // Sorted so the files are always added in the same order.
        foreach (var f in Directory.GetFiles(source, "*", SearchOption.AllDirectories).OrderBy(f => f))
            files.Add(f.Replace('/', '\\'));
        w.Call("ShowPage", 2);
        w.Get<ComboBox>("formatCombo").SelectedIndex = index;
        w.Get<TextBox>("userNameTextBox").Text = user;
        w.Get<TextBox>("passwordTextBox").Text = password;
        set?.Invoke(w);
        w.Press("OnConnectClicked");
        // Either the conversion worker or the upload thread can still be running after the click
        // returns, so the wait checks both. The assertion fails if Pump gives up at its limit of
        // 120.
        Assert.True(Ui.Pump(() => !w.Get<System.ComponentModel.BackgroundWorker>("conversionWorker").IsBusy && Job(w)?.IsAlive != true, 120));
        return w;
    }

    [Fact]
    public void AnyServerWithHostAndPortTypedIn() => Ui.Run(() =>
    {
        // The override is removed so that the typed host and port decide where the code connects.
        // The finally block restores it because the fixture's other tests depend on it.
        var setting = Environment.GetEnvironmentVariable("MBOX_IMAP_SERVER");
        Environment.SetEnvironmentVariable("MBOX_IMAP_SERVER", null);
        try
        {
            var w = Upload(25, "testuser", "secret", x =>
            {
                x.Get<TextBox>("serverTextBox").Text = "127.0.0.1";
                x.Get<TextBox>("portTextBox").Text = "10143";
            });
            var target = w.Get<TextBox>("DestinationTextBox").Text;
            var folders = Dovecot.Folders();
            // The target is whatever name the window left in the output box. Each source file
            // becomes a subfolder under it, keyed with the server's '/' separator.
            Assert.Equal(new[] { "Grüße", "Hello" }, folders[target + "/Inbox"]);
            Assert.Equal(new[] { "Report" }, folders[target + "/Work/Projects"]);
            Assert.Equal(new[] { "Old" }, folders[target]);
            Assert.Contains(Ui.Messages, m => m.Contains(target));
            w.Close();
        }
        finally
        {
            Environment.SetEnvironmentVariable("MBOX_IMAP_SERVER", setting);
        }
    });

    [Fact]
    public void GmailGSuiteAndYahooReachTheServerThroughTheHostSetting() => Ui.Run(() =>
    {
        // the code names the host and completes the user name with the provider's domain
        foreach (var (index, host, user) in new[] { (22, "imap.gmail.com", "testuser@gmail.com"), (23, "imap.gmail.com", "testuser@gmail.com"), (24, "imap.mail.yahoo.com", "testuser@yahoo.com") })
        {
            Dovecot.Clear(user);
            var w = Upload(index, "testuser", "secret");
            // imapServer and userName are the window's fields after the login step, which shows
            // how the index was mapped.
            Assert.Equal(host, w.Get<string>("imapServer"));
            Assert.Equal(user, w.Get<string>("userName"));
            var target = w.Get<TextBox>("DestinationTextBox").Text;
            Assert.Equal(new[] { "Report" }, Dovecot.Folders(user)[target + "/Work/Projects"]);
            w.Close();
        }
    });

    [Fact]
    public void AlternateClientStopsAtItsLicenceCheckAndItsUploadRunsBehindIt() => Ui.Run(() =>
    {
        // With advancedCheckBox set, the login check stops with a message, so no upload thread is
        // created and nothing reaches the server.
        var w = Upload(22, "testuser", "secret", x => x.Get<CheckBox>("advancedCheckBox").Checked = true);
        Assert.Contains(Ui.Messages, m => m.EndsWith("|22485|*"));
        Assert.Null(Job(w));
        Assert.Empty(Dovecot.Folders());
        // what its login check leaves behind, then the upload it starts (ProcessFiles on the Chilkat client)
        w.Set("imapServer", "22593|*");
        w.Set("port", 993);
        w.Set("userName", "testuser");
        w.Set("password", "secret");
        w.Call("StartImapThread");
        Assert.True(Ui.Pump(() => !Job(w).IsAlive, 120));
        // dovecot refuses '.' in a name, so each level is made with '_' at its parent's level
        var folders = Dovecot.Folders();
        Assert.Equal(new[] { "Grüße", "Hello" }, folders["5398|*_Inbox"]);
        Assert.Equal(new[] { "Report" }, folders["5398|*_Work_Projects"]);
        Assert.Equal(new[] { "Old" }, folders["5398|*"]);
        Assert.Contains(Ui.Messages, m => m.Contains("IMAP Folder Path : 5398|*"));
        w.Close();
    });

    [Fact]
    public void WrongPasswordOrAnEmptyFieldGivesTheWarning() => Ui.Run(() =>
    {
        // A wrong password against a reachable server has to end in the warning, with the connect
        // button's text checked afterwards.
        var w = Upload(25, "testuser", "wrong", x =>
        {
            x.Get<TextBox>("serverTextBox").Text = "127.0.0.1";
            x.Get<TextBox>("portTextBox").Text = "10143";
        });
        Assert.Contains(Ui.Messages, m => m.EndsWith("|Invalid user mail server."));
        Assert.Equal("5124|*", w.Get<Button>("connectButton").Text);
        w.Close();
        // An empty user name has to give the fields warning, and neither case may leave any folder
        // on the server.
        Upload(23, "", "secret").Close();
        Assert.Contains(Ui.Messages, m => m.EndsWith("|Please enter User name and Password"));
        Assert.Empty(Dovecot.Folders());
    });

    [Fact]
    public void FolderPathIsBuiltFromTheTreePath() => Ui.Run(() =>
    {
        Dovecot.Clear();
        var w = Ui.Open();
        var mbox = Path.Combine(Ui.TempDir(), "Sent");
        File.WriteAllText(mbox, Ui.Mbox("One"));
        // text after '!' and from "[.sbd]" on is dropped, names are trimmed, levels joined with '.'
        using (var client = new Aspose.Email.Clients.Imap.ImapClient("imap.gmail.com", 993, "testuser", "secret"))
            w.Call("ReadFolderStructure", 0, 21, null, "Backup\\Local Folders!1\\Work[.sbd]\\ Sent ", mbox, "", client, null, null);
        // Each level of the cleaned path is created as its own folder, so three separators give
        // four folders.
        Assert.Equal(new[] { "Backup", "Backup/Local Folders", "Backup/Local Folders/Work", "Backup/Local Folders/Work/Sent" }, Dovecot.Folders().Keys.OrderBy(k => k));
        Assert.Equal(new[] { "One" }, Dovecot.Folders()["Backup/Local Folders/Work/Sent"]);
        w.Close();
    });

    [Fact]
    public void TargetThatCannotBeMadeIsMadeUnderTheFallbackName() => Ui.Run(() =>
    {
        // dovecot refuses a name that begins with '~'
        var w = Upload(25, "testuser", "secret", x =>
        {
            x.Get<TextBox>("serverTextBox").Text = "127.0.0.1";
            x.Get<TextBox>("portTextBox").Text = "10143";
            x.Get<TextBox>("DestinationTextBox").Text = "~Backup";
        });
        // The refused name is replaced by a fallback that keeps the typed text after a fixed
        // prefix, and isFolderExist ends up true.
        Assert.Equal("MBOX Converter :~Backup", w.Get<TextBox>("DestinationTextBox").Text);
        Assert.True(w.Get<bool>("isFolderExist"));
        Assert.Equal(new[] { "Report" }, Dovecot.Folders()["MBOX Converter :~Backup/Work/Projects"]);
        w.Close();
    });

    [Fact]
    public void RetryLeavesTheClientTheNextFileIsUploadedWith() => Ui.Run(() =>
    {
        const string yahoo = "testuser@yahoo.com";
        Dovecot.Clear();
        Dovecot.Clear(yahoo);
        var users = File.ReadAllText(Dovecot.Users);
        string Mbox(string s) { var f = Path.Combine(Ui.TempDir(), s); File.WriteAllText(f, Ui.Mbox(s)); return f; }
        var w = Ui.Open();
        // The window's own fields give the account a retry reconnects with: the plain testuser.
        foreach (var (name, value) in new[] { ("imapServer", "imap.gmail.com"), ("userName", "testuser"), ("password", "secret") }) w.Set(name, value);
        w.Set("port", 993);
        // Creates Up in testuser's mailbox beforehand; this is the folder the retried upload
        // writes into.
        using (var other = new Aspose.Email.Clients.Imap.ImapClient("imap.gmail.com", 993, "testuser", "secret"))
            other.CreateFolder("Up");
        // While the server refuses the client's account, the upload is retried on a new
        // connection with the window's account; the server reads its password file once a second.
        File.WriteAllText(Dovecot.Users, users.Replace(yahoo + ":{PLAIN}secret::::::", yahoo + ":{PLAIN}secret::::::nologin=y"));
        // Waits past the server's one-second reread so the refusal is in force before the first
        // upload starts.
        Thread.Sleep(1100);
        using (var client = new Aspose.Email.Clients.Imap.ImapClient("imap.gmail.com", 993, yahoo, "secret"))
        {
            // Retry is the answer given to the failure dialog, so the first file goes up through a
            // new connection with the window's account.
            Ui.Answer = DialogResult.Retry;
            w.Call("ReadFolderStructure", 0, 21, null, "Up", Mbox("First"), "", client, null, null);
            // Restoring the file lets the yahoo account log in again. With Ignore answered, the
            // second file still has to go through the same client, which shows the retry did not
            // replace it.
            File.WriteAllText(Dovecot.Users, users);
            Thread.Sleep(1100);
            Ui.Answer = DialogResult.Ignore;
            w.Call("ReadFolderStructure", 1, 21, null, "Up", Mbox("Second"), "", client, null, null);
        }
        Assert.Equal(new[] { "First" }, Dovecot.Folders()["Up"]);
        Assert.Equal(new[] { "Second" }, Dovecot.Folders(yahoo)["Up"]);
        w.Close();
    });

    [Fact]
    public void MessagesOf25MiBOrMoreAreNotUploaded() => Ui.Run(() =>
    {
        Dovecot.Clear();
        var mbox = Path.Combine(Ui.TempDir(), "Big");
        // A 998-character line plus its newline is 999 bytes. 26 × 1024 + 100 = 26,724 lines make
        // 26,697,276 bytes, which is above 25 MiB (26,214,400 bytes), and each line stays under
        // the 1000-octet mail line limit.
        var line = new string('x', 998) + "\n";
        File.WriteAllText(mbox, Ui.Mbox("Small") + Ui.Mbox("Large").Replace("Body of Large", string.Concat(Enumerable.Repeat(line, 26 * 1024 + 100))));
        var w = Ui.Open();
        using (var client = new Aspose.Email.Clients.Imap.ImapClient("imap.gmail.com", 993, "testuser", "secret"))
            w.Call("ReadFolderStructure", 0, 21, null, "Aspose", mbox, "", client, null, null);
        // The Chilkat client is logged in here and passed in the second client slot.
        // advancedCheckBox is set before the call so that client's path is taken.
        var chilkat = new Chilkat.Imap { Port = 993 };
        Assert.True(chilkat.Connect("imap.gmail.com") && chilkat.Login("testuser", "secret"));
        w.Get<CheckBox>("advancedCheckBox").Checked = true;
        w.Call("ReadFolderStructure", 0, 21, null, "Chilkat", mbox, "", null, chilkat, null);
        chilkat.Disconnect();
        // Both clients have to skip the large message and upload only Small.
        Assert.Equal(new[] { "Small" }, Dovecot.Folders()["Aspose"]);
        Assert.Equal(new[] { "Small" }, Dovecot.Folders()["Chilkat"]);
        w.Close();
    });
}
