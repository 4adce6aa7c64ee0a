/*
 * Calls private MainWindow members directly: getFilePrefix under different fileNamingOption
 * values, CheckMboxFile on present and absent paths, and the static FillDataTable by reflection on
 * a small CSV file.
 */
using System;
using System.Data;
using System.IO;
using Aspose.Email;
using Aspose.Email.Mapi;
using MBOXConverterWizard;
using Xunit;

public class RuleTests
{
    [Fact]
    public void NamingOptionsBuildTheFileName() => Ui.Run(() =>
    {
        var d = Ui.TempDir();
        var eml = Path.Combine(d, "m.eml");
        File.WriteAllText(eml, "From: Ann <ann@example.com>\nTo: b@example.com\nSubject: Re: Hi?\nDate: Fri, 5 Mar 2021 14:07:09 +0000\n\nbody\n");
        var msg = MailMessage.Load(eml);
        var mapi = MapiMessage.FromMailMessage(msg);
        var w = Ui.Open();
        // Sets the option field, then builds a name with 7 as the third argument. Option 9 returns
        // that number as the name, and option 10 returns an empty string.
        string Name(int option) { w.Set("fileNamingOption", option); return (string)w.Call("getFilePrefix", mapi, msg, 7, d); }
        var date = mapi.DeliveryTime;
        // ':' and '?' become '_'. The date parts come from DeliveryTime, so if it falls on 5 Mar
        // 2021, option 0 gives Re_ Hi__5_3_2021 and option 1 ends in 2021_3_5.
        Assert.Equal("Re_ Hi__" + date.Day + "_" + date.Month + "_" + date.Year, Name(0));
        Assert.EndsWith("ann@example.com__Re_ Hi__" + date.Year + "_" + date.Month + "_" + date.Day, Name(1));
        Assert.Equal(date.Year + "_" + date.Month + "_" + date.Day + "_" + date.Hour + date.Minute, Name(5));
        Assert.Equal("7", Name(9));
        Assert.Equal("", Name(10));
        w.Close();
    });

    [Fact]
    public void CheckMboxFileTellsReadableFromUnreadable() => Ui.Run(() =>
    {
        var d = Ui.TempDir();
        var mbox = Path.Combine(d, "a.mbox");
        File.WriteAllText(mbox, Ui.Mbox("one", "two"));
        var w = Ui.Open();
        Assert.Equal(1, w.Call("CheckMboxFile", mbox));
        Assert.False(w.Get<bool>("isCancelClicked"));
        // Neither Archive nor missing.mbox exists. The one without an extension gives 0 silently,
        // while missing.mbox gives -1, sets isCancelClicked and produces the single message.
        Assert.Equal(0, w.Call("CheckMboxFile", Path.Combine(d, "Archive")));
        Assert.Equal(-1, w.Call("CheckMboxFile", Path.Combine(d, "missing.mbox")));
        Assert.True(w.Get<bool>("isCancelClicked"));
        Assert.Single(Ui.Messages);
        w.Close();
    });

    [Fact]
    public void FillDataTableReadsColumnsAndRecords() => Ui.Run(() =>
    {
        var csv = Path.Combine(Ui.TempDir(), "c.csv");
        File.WriteAllText(csv, "\"Name\",\"Email\"\n\"Ann\",\"ann@example.com\"\n\nBob,bob@example.com\n\"Roe, Rick\",rick@example.com\n\"Lee,,Ann\",\"\"\n");
        var fill = typeof(MainWindow).GetMethod("FillDataTable", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
        var table = (DataTable)fill.Invoke(null, new object[] { csv, false, false });
        Assert.Equal("Name", table.Columns[0].ColumnName);
        // Ann is row 1 and Bob row 2, so the blank line between them yields no row.
        Assert.Equal(new[] { "Ann", "Bob" }, new[] { table.Rows[1][0], table.Rows[2][0] });
        // Quoted fields keep their commas, an empty piece and an empty quoted value included.
        Assert.Equal(new[] { "Roe, Rick", "rick@example.com", "Lee,,Ann", "" }, new[] { table.Rows[3][0], table.Rows[3][1], table.Rows[4][0], table.Rows[4][1] });
        var first = (DataTable)fill.Invoke(null, new object[] { csv, false, true });
        // With the third argument true, only one row is read.
        Assert.Equal(1, first.Rows.Count);
        // A missing file gives null instead of an exception.
        Assert.Null(fill.Invoke(null, new object[] { csv + ".missing", false, false }));
    });
}
