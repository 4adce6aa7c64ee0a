/*
 * Converts the shared test source with format indices 14 and 15 through ConvertTests.Run and
 * checks what lands on disk. The database output is read as a folder of .txt documents: each first
 * line names the source mailbox, each second line the sender, and one notes.txt lies somewhere
 * below. The EML test checks that the written file's time follows the message date and that no
 * .tar.gz is left beside the output.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

public class NotesTests
{
    [Fact]
    public void NotesDatabaseHoldsADocumentPerMessageInItsFolder() => Ui.Run(() =>
    {
        var nsf = Path.Combine(Ui.TempDir(), "mail.nsf");
        ConvertTests.Run(14, ConvertTests.Source(), nsf).Close();
        var folders = Directory.GetFiles(nsf, "*.txt").Select(f => File.ReadLines(f).First()).OrderBy(x => x).ToArray();
        Assert.Equal(new[] { "Folder: Mail\\Inbox.mbox", "Folder: Mail\\Inbox.mbox", "Folder: Mail\\Work\\Projects.mbox" }, folders);
        Assert.Single(Directory.GetFiles(nsf, "notes.txt", SearchOption.AllDirectories));
        // each document is from the message's sender
        Assert.Equal(new[] { "From: \"A\" <a@example.com>", "From: \"Sender\" <sender@example.com>" },
            Directory.GetFiles(nsf, "*.txt").Select(f => File.ReadLines(f).ElementAt(1)).Distinct().OrderBy(x => x));
        Assert.Contains(Ui.Messages, m => m.Contains("Complete"));
    });

    [Fact]
    public void EmlFolderIsDatedAndItsArchiveStopsAtTheLicenceCheck() => Ui.Run(() =>
    {
        var output = Path.Combine(Ui.TempDir(), "eml");
        ConvertTests.Run(15, ConvertTests.Source(), output).Close();
        var report = Directory.GetFiles(output, "Report*.eml", SearchOption.AllDirectories).Single();
        Assert.Equal(new DateTime(2024, 1, 1, 11, 0, 0, DateTimeKind.Utc), File.GetLastWriteTimeUtc(report));
        Assert.False(File.Exists(output + ".tar.gz"));
        Assert.Contains(Ui.Messages, m => m.Contains("Complete"));
    });
}
