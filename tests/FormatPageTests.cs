using System;
using System.IO;
using System.Windows.Forms;
using MBOXConverterWizard;
using Xunit;

public class FormatPageTests
{
    static MainWindow OnFormatPage(params string[] sources)
    {
        var w = Ui.Open();
        var files = w.Get<System.Collections.ArrayList>("srcMboxFiles");
        foreach (var s in sources) files.Add(s);
        w.Call("ShowPage", 2);
        return w;
    }

    static bool Shown(MainWindow w, string control) => w.Get<Control>(control).Visible;

    [Fact]
    public void EachFormatShowsItsControlsAndProposesItsOutput() => Ui.Run(() =>
    {
        var w = OnFormatPage("\\tmp\\src\\inbox.mbox");
        var combo = w.Get<ComboBox>("formatCombo");
        var output = w.Get<TextBox>("DestinationTextBox");
        var desktop = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);

        combo.SelectedIndex = 0;   // PST: a file named after the one source, no naming option
        Assert.True(Shown(w, "browseOutputButton"));
        Assert.False(Shown(w, "folderCombo"));
        Assert.StartsWith(desktop + "5469|*", output.Text);
        Assert.EndsWith("16825|*inbox16828|*", output.Text);
        var today = DateTime.Now.ToString("dd-MM-yyyy");
        w.Press("cmbImportType_SelectedIndexChanged");   // the import type's proposals are dated by month
        Assert.EndsWith("\\" + today + "_outport_inbox.pst", output.Text);

        combo.SelectedIndex = 6;   // a folder format: dated folder on the desktop, naming option shown
        Assert.True(Shown(w, "folderCombo"));
        Assert.StartsWith(desktop + "17937|*", output.Text);
        w.Press("cmbImportType_SelectedIndexChanged");
        Assert.Equal(desktop + "\\Output_" + today, output.Text);

        combo.SelectedIndex = 5;   // one mbox file: no naming option
        Assert.False(Shown(w, "folderCombo"));

        combo.SelectedIndex = 14;  // a file target with its own filter
        Assert.Equal("17404|*", w.Get<SaveFileDialog>("saveFileDialog").Filter);
        Assert.EndsWith("17435|*", output.Text);

        combo.SelectedIndex = 19;  // Office 365: credentials and the Exchange options
        Assert.False(Shown(w, "DestinationTextBox"));
        Assert.True(Shown(w, "userNameTextBox") && Shown(w, "passwordTextBox"));
        Assert.True(Shown(w, "ImpersonateCheckBox") && Shown(w, "FlattenFoldersCheckBox"));
        Assert.False(Shown(w, "advancedCheckBox"));

        combo.SelectedIndex = 25;  // any IMAP server: host, port and the second client
        Assert.True(Shown(w, "serverTextBox") && Shown(w, "portTextBox") && Shown(w, "advancedCheckBox"));
        Assert.False(Shown(w, "ImpersonateCheckBox"));

        combo.SelectedIndex = 22;  // a named IMAP host: no host or port boxes
        Assert.False(Shown(w, "serverTextBox") || Shown(w, "portTextBox"));
        w.Close();
    });

    [Fact]
    public void BrowseOutputSetsTheOutputFolder() => Ui.Run(() =>
    {
        var d = Ui.TempDir();
        var w = OnFormatPage(d + "\\a.mbox", d + "\\b.mbox");
        w.Get<ComboBox>("formatCombo").SelectedIndex = 2;
        w.Get<FolderBrowserDialog>("folderBrowserDialog").SelectedPath = d;
        Ui.Answer = DialogResult.OK;
        w.Press("BrowseOutputFolder");
        var output = w.Get<TextBox>("DestinationTextBox").Text;
        Assert.StartsWith(d + "\\mbox_", output);
        Assert.True(Directory.Exists(output));
        w.Close();
    });
}
