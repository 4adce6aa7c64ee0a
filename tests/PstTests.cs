/*
 * Checks PST output by opening the written file as a zip and listing its entries, with .folder
 * markers dropped and names sorted ordinally. One test picks the output through the save dialog
 * and expects a dated mbox_ name in that directory. The other checks where .msf index files and a
 * top-level file without an extension end up.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using MBOXConverterWizard;
using Xunit;

public class PstTests
{
    static string[] Entries(string pst)
    {
        using (var zip = ZipFile.OpenRead(pst))
            return zip.Entries.Select(e => e.FullName).Where(e => !e.EndsWith(".folder")).OrderBy(x => x, StringComparer.Ordinal).ToArray();
    }

    [Fact]
    public void SourceFolderBecomesThePstChosenWithBrowse() => Ui.Run(() =>
    {
        var d = Ui.TempDir();
        var w = ConvertTests.Run(0, ConvertTests.Source(), "", x =>
        {
            x.Get<SaveFileDialog>("saveFileDialog").InitialDirectory = d;
            Ui.Answer = DialogResult.OK;
            x.Press("BrowseOutputFolder");
        });
        var pst = w.Get<TextBox>("DestinationTextBox").Text;
        // Both sides are converted to '\\', so the comparison does not depend on which separator
        // either path uses.
        Assert.StartsWith(d.Replace('/', '\\') + "\\mbox_", pst.Replace('/', '\\'));
        Assert.Equal(new[] { ".store", "Mail/Inbox.mbox/1.eml", "Mail/Inbox.mbox/2.eml", "Mail/Work/Projects.mbox/1.eml" }, Entries(pst));
        Assert.Contains(Ui.Messages, m => m.Contains(pst));
    });

    [Fact]
    public void IndexFilesGoToTheirParentFolderAndAnArchiveToTheTop() => Ui.Run(() =>
    {
        var src = Path.Combine(Ui.TempDir(), "Profile");
        Directory.CreateDirectory(Path.Combine(src, "Acct"));
        File.WriteAllText(Path.Combine(src, "Acct", "x.inbox.msf"), Ui.Mbox("in"));
        File.WriteAllText(Path.Combine(src, "Acct", "y.sent.msf"), Ui.Mbox("out"));
        File.WriteAllText(Path.Combine(src, "Archive"), Ui.Mbox("old"));
        var pst = Path.Combine(Ui.TempDir(), "p.pst");
        ConvertTests.Run(0, src, pst).Close();
        // Both .msf files' messages go into Acct, and Archive's message goes into Profile itself.
        Assert.Equal(new[] { ".store", "Profile/1.eml", "Profile/Acct/1.eml", "Profile/Acct/2.eml" }, Entries(pst));
    });
}
