/*
 * Exercises the handling of contact and calendar sources: .vcf and .ics files exported as text or
 * into a zipped store, CSV contacts turned into cards through the field-mapping grid, and the
 * window's record, splitting and field-lookup methods called one by one. Source builds a folder
 * shared by the first two tests. ExportCsv walks the wizard pages in the order the window needs:
 * pick the file, Next, check the tree node, Next, choose the format, Run. Blocks cuts output text
 * at END lines so cards and calendars can be counted and read by index.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using MBOXConverterWizard;
using Xunit;

public class ContactsTests
{
    /// <summary>
    /// The three cards differ in version and fields: a 3.0 card with organisation and work phone, a
    /// 2.1 card whose formatted name is quoted-printable UTF-8, and a card with a work address, so
    /// each can be identified by index in the output.
    /// </summary>
    const string Cards =
        "BEGIN:VCARD\r\nVERSION:3.0\r\nN:Doe;Jane;;;\r\nFN:Jane Doe\r\nORG:Acme\r\nEMAIL;TYPE=INTERNET:jane@example.com\r\nTEL;TYPE=WORK:111\r\nEND:VCARD\r\n" +
        "BEGIN:VCARD\r\nVERSION:2.1\r\nN:Roe;Rick\r\nFN;ENCODING=QUOTED-PRINTABLE;CHARSET=UTF-8:Rick R=C3=B6e\r\nEMAIL:rick@example.com\r\nEND:VCARD\r\n" +
        "BEGIN:VCARD\r\nVERSION:3.0\r\nFN:Ann Lee\r\nEMAIL:ann@example.com\r\nADR;TYPE=WORK:;;1 Main St;Springfield;;12345;USA\r\nEND:VCARD\r\n";

    /// <summary>
    /// Builds one VCALENDAR holding one VEVENT. The attendee's mailto address is the lower-cased
    /// name. With end false the closing END:VCALENDAR line is left off, giving an unterminated last
    /// part.
    /// </summary>
    static string Calendar(string summary, string attendee, bool end = true) =>
        "BEGIN:VCALENDAR\r\nVERSION:2.0\r\nBEGIN:VEVENT\r\nDTSTART:20240102T100000Z\r\nSUMMARY:" + summary +
        "\r\nATTENDEE;CN=" + attendee + ":mailto:" + attendee.ToLower() + "@example.com\r\nEND:VEVENT\r\n" + (end ? "END:VCALENDAR\r\n" : "");

    /// <summary>A folder with a .vcf of three cards and an .ics of two calendars.</summary>
    static string Source()
    {
        var d = Path.Combine(Ui.TempDir(), "Pim");
        Directory.CreateDirectory(d);
        File.WriteAllText(Path.Combine(d, "people.vcf"), Cards);
        File.WriteAllText(Path.Combine(d, "events.ics"), Calendar("Planning", "Bob") + Calendar("Review", "Eve"));
        return d;
    }

    /// <summary>
    /// Splits on the END line and keeps only pieces that contain the BEGIN line, so trailing text
    /// after the last END is dropped and every kept piece lacks its END. Text before a BEGIN stays
    /// in that piece: "x\nBEGIN:VCARD\nA\nEND:VCARD" keeps "x".
    /// </summary>
    static string[] Blocks(string text, string kind) =>
        text.Split(new[] { "END:" + kind }, StringSplitOptions.None).Where(b => b.Contains("BEGIN:" + kind)).ToArray();

    [Fact]
    public void CardsAndCalendarsGoToContactsAndCalendarsText() => Ui.Run(() =>
    {
        var output = Ui.TempDir();
        // Format 2 writes Contacts.txt into a folder named after the .vcf and Calendars.txt into
        // one named after the .ics.
        ConvertTests.Run(2, Source(), output).Close();
        var cards = Blocks(File.ReadAllText(Path.Combine(output, "Pim", "people.vcf", "Contacts.txt")), "VCARD");
        Assert.Equal(3, cards.Length);
        Assert.Contains("FN:Jane Doe", cards[0]);
        Assert.Contains("EMAIL:rick@example.com", cards[1]);
        Assert.Contains("1 Main St;Springfield", cards[2]);
        var calendars = Blocks(File.ReadAllText(Path.Combine(output, "Pim", "events.ics", "Calendars.txt")), "VCALENDAR");
        Assert.Equal(2, calendars.Length);
        Assert.Contains("SUMMARY:Planning", calendars[0]);
        // The attendee line comes back with CN quoted and an RSVP=FALSE parameter added, so it is
        // not copied verbatim from the source.
        Assert.Contains("ATTENDEE;CN=\"Eve\";RSVP=FALSE:mailto:eve@example.com", calendars[1]);
        Assert.Contains(Ui.Messages, m => m.Contains("Complete"));
    });

    [Fact]
    public void CardsAndCalendarsBecomePstItems() => Ui.Run(() =>
    {
        var pst = Path.Combine(Ui.TempDir(), "out.pst");
        ConvertTests.Run(0, Source(), pst).Close();
        using (var zip = ZipFile.OpenRead(pst))
        {
            string Text(string name) { using (var r = new StreamReader(zip.GetEntry(name).Open())) return r.ReadToEnd(); }
            // Entries without a dot, ".folder" entries and the ".store" entry are ignored. Each
            // card and calendar becomes its own entry, numbered from 1, under the source folder
            // and file name.
            Assert.Equal(new[] { "Pim/events.ics/1.ics", "Pim/events.ics/2.ics", "Pim/people.vcf/1.vcf", "Pim/people.vcf/2.vcf", "Pim/people.vcf/3.vcf" },
                zip.Entries.Select(e => e.FullName).Where(n => n.Contains('.') && !n.EndsWith(".folder") && n != ".store").OrderBy(n => n, StringComparer.Ordinal));
            Assert.Contains("FN:Ann Lee", Text("Pim/people.vcf/3.vcf"));
            Assert.Contains("SUMMARY:Review", Text("Pim/events.ics/2.ics"));
        }
        Assert.Contains(Ui.Messages, m => m.Contains("PST Conversion done"));
    });

    /// <summary>Picks the CSV on the source page, checks it in the tree and presses Run on the format page.</summary>
    static MainWindow ExportCsv(string csvText, string output)
    {
        var csv = Path.Combine(Ui.TempDir(), "contacts.csv");
        File.WriteAllText(csv, csvText);
        var w = Ui.Open();
        // OK is the answer while Browse runs, with the dialog's file name already set, so the
        // browse step takes that file; it is reset to None before the wizard moves on.
        Ui.Answer = DialogResult.OK;
        w.Get<OpenFileDialog>("sourceFileDialog").FileName = csv;
        w.Press("BrowseSourceFiles");
        Ui.Answer = DialogResult.None;
        w.Press("OnConfigNextClicked");
        // The first Next only starts the move; the tree is touched only once the page index reads
        // 1.
        Assert.True(Ui.Pump(() => w.Get<int>("wizardPage") == 1));
        w.Get<TreeView>("folderTree").Nodes[0].Checked = true;
        w.Press("OnConfigNextClicked");
        w.Get<ComboBox>("formatCombo").SelectedIndex = 2;
        w.Get<TextBox>("DestinationTextBox").Text = output;
        w.Press("OnConnectClicked");
        // Waiting for a message naming the output path as well keeps the wait from ending before
        // the export has reported.
        Assert.True(Ui.Pump(() => !w.Get<BackgroundWorker>("exportWorker").IsBusy && Ui.Messages.Any(m => m.Contains(output))));
        return w;
    }

    /// <summary>
    /// Reads one grid column as strings, skipping the new-row placeholder. Cell 0 holds the CSV
    /// header and cell 1 the field matched to it, "" when none matches.
    /// </summary>
    static string[] Grid(MainWindow w, int cell) =>
        w.Get<DataGridView>("fileGrid").Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => (string)r.Cells[cell].Value).ToArray();

    [Fact]
    public void CsvContactsBecomeCardsThroughTheMappingGrid() => Ui.Run(() =>
    {
        var output = Ui.TempDir();
        // The plain caption "Remarks" matches no field, so its column values x, y and z must not
        // reach the cards.
        var w = ExportCsv("6070|*,6112|*,6224|*,6702|*,Remarks\nDoe,Jane,Jane Doe,jane@example.com,x\nRoe,Rick,Rick Roe,rick@example.com,y\nLee,Ann,Ann Lee,ann@example.com,z\n", output);
        Assert.True(w.Get<DataGridView>("fileGrid").Visible);
        Assert.Equal(new[] { "6070|*", "6112|*", "6224|*", "6702|*", "Remarks" }, Grid(w, 0));
        Assert.Equal(new[] { "6070|*", "6112|*", "6224|*", "6702|*", "" }, Grid(w, 1));
        var lines = File.ReadAllLines(Path.Combine(output, "contacts.vcf"));
        Assert.Equal(3, lines.Count(l => l == "30818|*"));
        Assert.Equal(3, lines.Count(l => l == "30905|*"));
        Assert.Equal(new[] { "6243|*Jane Doe", "6243|*Rick Roe", "6243|*Ann Lee" }, lines.Where(l => l.StartsWith("6243|*")));
        Assert.Contains("6731|*ann@example.com", lines);
        // A name line is its key, then the last-name value, then the first-name value and three
        // empty parts, each part after the first preceded by "27533|*".
        Assert.Contains("6062|*Lee27533|*Ann27533|*27533|*27533|*", lines);
        // Lines holding "@" are excluded because the email values themselves contain an x.
        Assert.DoesNotContain(lines, l => l.Contains("x") && !l.Contains("@"));
        Assert.Contains(Ui.Messages, m => m.Contains("Complete"));
        w.Close();
    });

    [Fact]
    public void AlternateCaptionInTheFirstColumnSwitchesTheTable() => Ui.Run(() =>
    {
        var output = Ui.TempDir();
        // A first header from the alternate set switches currentMode, and the headers then match
        // themselves in the grid.
        var w = ExportCsv("30297|*,30278|*\nJane,Doe\nRick,Roe\n", output);
        Assert.Equal("30271|*", w.Get<string>("currentMode"));
        Assert.Equal(new[] { "30297|*", "30278|*" }, Grid(w, 1));
        // In this mode the second CSV column supplies the first name part and the first column the
        // second.
        Assert.Contains("6062|*Doe27533|*Jane27533|*27533|*27533|*", File.ReadAllLines(Path.Combine(output, "contacts.vcf")));
        w.Close();
    });

    [Fact]
    public void ContactRecordDoublesQuotesInsideItsColumns() => Ui.Run(() =>
    {
        var vcf = Path.Combine(Ui.TempDir(), "c.vcf");
        File.WriteAllText(vcf, "BEGIN:VCARD\r\nVERSION:3.0\r\nN:Lee;Tom \"TJ\";;;\r\nEND:VCARD\r\n");
        var w = Ui.Open();
        // BuildContactRecord turns the parsed card into CSV columns, each quoted with inner quotes
        // doubled: given name, an empty column, then family name.
        var row = (string)w.Call("BuildContactRecord", Aspose.Email.Mapi.MapiContact.FromVCard(vcf, System.Text.Encoding.UTF8), 4);
        Assert.StartsWith("\"Tom \"\"TJ\"\"\",\"\",\"Lee\",", row);
        w.Close();
    });

    [Fact]
    public void CsvWithoutRowsFails() => Ui.Run(() =>
    {
        var output = Ui.TempDir();
        ExportCsv("", output).Close();
        Assert.Contains(Ui.Messages, m => m.StartsWith("CONVERSION ERROR|"));
        Assert.Contains(Ui.Messages, m => m.Contains("|CONVERSION ERROR"));
        Assert.Empty(Directory.GetFiles(output));
    });

    [Fact]
    public void CardsAndCalendarsAreCutAtTheirEndLines() => Ui.Run(() =>
    {
        var d = Ui.TempDir();
        File.WriteAllText(Path.Combine(d, "a.vcf"), "BEGIN:VCARD\nFN:One\nNOTE:first\nEND:VCARD\nstray\nBEGIN:VCARD\nFN:Two\nEND:VCARD\nBEGIN:VCARD\nFN:Three\n");
        File.WriteAllText(Path.Combine(d, "a.ics"), Calendar("A", "Bob") + Calendar("B", "Eve") + Calendar("C", "Zed", false));
        var w = Ui.Open();
        // Both calls write Contacts.txt and Calendars.txt into the source folder d itself, which
        // is where the checks below read them.
        w.Call("ReadFolderStructure", 0, 2, null, d, Path.Combine(d, "a.vcf"), "", null, null, null);
        w.Call("ReadFolderStructure", 1, 2, null, d, Path.Combine(d, "a.ics"), "", null, null, null);
        // Each part is parsed without its END line, which the writer puts back; a last part
        // without one is left out, and text between parts is skipped.
        var cards = Blocks(File.ReadAllText(Path.Combine(d, "Contacts.txt")), "VCARD");
        Assert.Equal(2, cards.Length);
        Assert.Contains("NOTE:first", cards[0]);
        // This check runs on the second card because Blocks would keep stray text that precedes a
        // BEGIN line.
        Assert.DoesNotContain("first", cards[1]);
        Assert.DoesNotContain("stray", cards[1]);
        var calendars = Blocks(File.ReadAllText(Path.Combine(d, "Calendars.txt")), "VCALENDAR");
        // Splitting on \n leaves a \r, which Trim removes; Single fails if a calendar has zero or
        // two SUMMARY lines.
        Assert.Equal(new[] { "SUMMARY:A", "SUMMARY:B" }, calendars.Select(c => c.Split('\n').Single(l => l.StartsWith("SUMMARY")).Trim()));
        w.Close();
    });

    [Fact]
    public void FieldLookupMatchesCaptionsHintsAndFixedNames() => Ui.Run(() =>
    {
        var w = Ui.Open();
        string Field(string name) => (string)w.Call("getFieldInformation", name);
        Assert.Equal("6070|*", Field("6070|*"));
        Assert.Equal("6070|*", Field("6089|*"));
        Assert.Equal("6070|*", Field("6089|"));
        // The key is still found after "<" and extra spaces, so lookup matches a key inside a
        // longer caption.
        Assert.Equal("6070|*", Field("From <  6070|*"));
        Assert.Equal(new[] { "6702|*", "7033|*", "7216|*" }, new[] { Field("html"), Field("IsMDNSent"), Field("recipientlist") });
        Assert.Equal("", Field("Remarks"));

        // A record's value is read from the column whose grid row first names the field.
        var grid = w.Get<DataGridView>("fileGrid");
        grid.Rows.Add("A", "", "");
        grid.Rows.Add("B", "6070|*", "");
        grid.Rows.Add("C", "6070|*", "");
        var table = new System.Data.DataTable();
        table.Columns.Add(); table.Columns.Add(); table.Columns.Add();
        var row = table.Rows.Add("a", " say \"\"hi\"\" ", "c");
        // The cell comes back trimmed, with doubled quotes halved; a field that no row names gives
        // "".
        Assert.Equal("say \"hi\"", w.Call("getFieldInformation", row, "6070|*"));
        Assert.Equal("", w.Call("getFieldInformation", row, "6112|*"));
        w.Close();
    });

    [Fact]
    public void AlternateCaptionsReplaceSixCaptions() => Ui.Run(() =>
    {
        var w = Ui.Open();
        // The later comparison needs this reference to keep the default captions, which holds only
        // if BuildFieldTable does not write into the same array.
        var table = w.Get<string[,]>("fieldTable");
        w.Call("BuildFieldTable");
        Assert.Equal(table, w.Get<string[,]>("fieldTable"));
        w.Set("currentMode", "30271|*");
        w.Call("BuildFieldTable");
        var alternate = w.Get<string[,]>("fieldTable");
        // Walks all 38 by 4 cells and lists every changed cell as row:column=value; only column 1
        // of six rows changes.
        var changed = Enumerable.Range(0, 38).SelectMany(r => Enumerable.Range(0, 4).Where(c => alternate[r, c] != table[r, c]).Select(c => r + ":" + c + "=" + alternate[r, c]));
        Assert.Equal(new[] { "2:1=30278|*", "3:1=30297|*", "15:1=30310|*", "18:1=30347|*", "19:1=30430|*", "29:1=30515|*" }, changed);
        Assert.Equal("30310|*", w.Call("getFieldInformation", "HTML"));
        w.Close();
    });
}
