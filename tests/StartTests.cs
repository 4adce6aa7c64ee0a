/*
 * Exercises MainWindow on the shared UI thread: each fact opens a fresh window with Ui.Open, sets
 * its private controls or fields, invokes private handlers by name and then closes it. The folder
 * facts build a temporary tree with MailFolder and read the resulting folder tree back through
 * Leaves as full node paths. Dialog outcomes are chosen by setting Ui.Answer before the handler
 * that raises them. Background scans are awaited with Ui.Pump, and its failure message lists the
 * text of every message box seen.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

public class StartTests
{
    [Fact]
    public void WindowOpensWithThreeTabs() => Ui.Run(() =>
    {
        var w = Ui.Open();
        Assert.Equal(3, w.Get<TabControl>("mainTabs").TabPages.Count);
        Assert.False(w.Get<Panel>("uiPanel").Visible);
        w.Close();
    });

    [Fact]
    public void AboutLinkHandsItsTargetToProcessStart() => Ui.Run(() =>
    {
        var w = Ui.Open();
        // Reflection wraps whatever the handler throws in a TargetInvocationException, so the
        // Win32Exception is checked as the inner exception.
        var ex = Assert.ThrowsAny<Exception>(() => w.Call("OpenDocsLink", w, null));
        Assert.IsType<System.ComponentModel.Win32Exception>(ex.InnerException);
        w.Close();
    });

    static string MailFolder()
    {
        // Builds mailboxes at three depths plus two things the scan should skip: an empty folder
        // and a text file with no mailbox content.
        var d = Ui.TempDir();
        Directory.CreateDirectory(Path.Combine(d, "Work", "Deep"));
        Directory.CreateDirectory(Path.Combine(d, "Empty"));
        File.WriteAllText(Path.Combine(d, "Work", "a.mbox"), Ui.Mbox("one", "two"));
        File.WriteAllText(Path.Combine(d, "Work", "Deep", "b.mbx"), Ui.Mbox("three"));
        File.WriteAllText(Path.Combine(d, "Inbox"), Ui.Mbox("four"));
        File.WriteAllText(Path.Combine(d, "notes.txt"), "not a mailbox");
        return d;
    }

    /// <summary>
    /// Recurses until a node has no children, so each result is the backslash-joined path of one
    /// leaf, while folders that still hold files are never listed.
    /// </summary>
    static string[] Leaves(TreeNodeCollection nodes) =>
        nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Count == 0 ? new[] { n.FullPath } : Leaves(n.Nodes)).ToArray();

    [Fact]
    public void FolderScanListsTheMailboxFiles() => Ui.Run(() =>
    {
        var d = MailFolder();
        var w = Ui.Open();
        w.Get<RadioButton>("customFolderRadio").Checked = true;
        w.Get<TextBox>("sourcePathTextBox").Text = d;
        w.Press("OnConfigNextClicked");
        Assert.True(Ui.Pump(() => w.Get<int>("wizardPage") == 1), string.Join(";", Ui.Messages));
        // TreeNode.FullPath joins with backslashes, so the temp path is normalised the same way
        // before the comparison.
        var root = d.Replace('/', '\\');
        // Ordinal order puts "Inbox" before "Work", and within Work the uppercase "Deep" (0x44)
        // before "a.mbox" (0x61), which matches the expected array.
        var leaves = Leaves(w.Get<TreeView>("folderTree").Nodes).OrderBy(x => x, StringComparer.Ordinal).ToArray();
        Assert.Equal(new[] { root + "\\Inbox", root + "\\Work\\Deep\\b.mbx", root + "\\Work\\a.mbox" }, leaves);

        // Next on the tree: the checked nodes become the sources and the format page shows.
        w.Get<TreeView>("folderTree").Nodes[0].Checked = true;
        // The second Next runs synchronously, so no Pump is needed before reading the collected
        // sources.
        w.Press("OnConfigNextClicked");
        var files = w.Get<System.Collections.ArrayList>("srcMboxFiles").Cast<string>().ToArray();
        // Only the root was checked, yet the test expects all three mailbox files, so checking a
        // node must take in its descendants.
        Assert.Equal(3, files.Length);
        Assert.All(files, f => Assert.True(File.Exists(f)));
        Assert.True(w.Get<Panel>("uiPanel").Visible);
        Assert.Equal(0, w.Get<ComboBox>("formatCombo").SelectedIndex);
        w.Close();
    });

    [Fact]
    public void StopAnsweredYesEndsTheScan() => Ui.Run(() =>
    {
        var d = MailFolder();
        var w = Ui.Open();
        Ui.Answer = DialogResult.Yes;
        w.Press("OnStopScanClicked");
        Assert.True(w.Get<bool>("isScanStopped"));
        var root = new TreeNode(d);
        // With the scan already stopped, filling the tree from a folder that holds mailboxes must
        // leave the node empty.
        w.Call("FillTreeNode", d, root);
        Assert.Empty(root.Nodes);
        w.Close();
    });

    [Fact]
    public void PickedFilesBecomeTheTree() => Ui.Run(() =>
    {
        var d = MailFolder();
        var w = Ui.Open();
        var dialog = w.Get<OpenFileDialog>("sourceFileDialog");
        // With OK set, the UI timer presses the open dialog's Open button, which takes the file
        // name preset on the next line.
        Ui.Answer = DialogResult.OK;
        dialog.FileName = Path.Combine(d, "Inbox");
        w.Press("BrowseSourceFiles");
        Assert.True(w.Get<bool>("filesPicked"));
        w.Press("OnConfigNextClicked");
        Assert.True(Ui.Pump(() => w.Get<int>("wizardPage") == 1), string.Join(";", Ui.Messages));
        Assert.Equal(new[] { d.Replace('/', '\\') + "\\Inbox" }, Leaves(w.Get<TreeView>("folderTree").Nodes));
        w.Close();
    });

    [Fact]
    public void OpenLogHandsTheLogFileToExplorer() => Ui.Run(() =>
    {
        var log = Path.Combine(Ui.TempDir(), "explorer.log");
        // The test treats the file named here as receiving the path of the log file that was
        // handed over, and then reads that log for the appended line.
        Environment.SetEnvironmentVariable("EXPLORER_LOG", log);
        var w = Ui.Open();
        w.Call("AppendLog", "a line");
        w.Press("OpenLogFile");
        // Only 10 seconds are allowed, because the file appears once the launched process has run.
        Assert.True(Ui.Pump(() => File.Exists(log), 10), string.Join(";", Ui.Messages));
        var logFile = File.ReadAllText(log).Trim();
        Assert.Contains("a line", File.ReadAllText(logFile));
        w.Close();
    });
}
