/*
 * Checks the document formats on the shared three-message source. Report runs one format, asserts
 * the number of files, and returns the attachment message's file, found by a part of its name. The
 * PDF, TIFF, RTF, DOC and DOCX outputs are then opened with their own readers.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

public class DocumentTests
{
    static string Report(int index, int written = 4)
    {
        var output = Ui.TempDir();
        ConvertTests.Run(index, ConvertTests.Source(), output).Close();
        var files = Directory.GetFiles(output, "*", SearchOption.AllDirectories);
        Assert.Equal(written, files.Length);   // three messages, and the attachment saved beside them
        return files.Single(f => f.Contains("Report_1_1_2024."));
    }

    [Fact]
    public void PdfHoldsThePageAndTheAttachmentEmbedded() => Ui.Run(() =>
    {
        // Format 13 writes three files, not four, because the attachment sits in the PDF's
        // embedded-files name tree rather than beside it.
        var reader = new iTextSharp.text.pdf.PdfReader(Report(13, 3));
        Assert.True(reader.NumberOfPages >= 1);
        var embedded = reader.Catalog.GetAsDict(iTextSharp.text.pdf.PdfName.Names).GetAsDict(iTextSharp.text.pdf.PdfName.Embeddedfiles);
        Assert.EndsWith("notes.txt", embedded.GetAsArray(iTextSharp.text.pdf.PdfName.Names)[0].ToString());
        reader.Close();
    });

    [Fact]
    public void PrintGivesAnImageOfTheMessage() => Ui.Run(() =>
    {
        // The image is identified by its format GUID, not by its extension.
        using (var image = System.Drawing.Image.FromFile(Report(8)))
            Assert.Equal(System.Drawing.Imaging.ImageFormat.Tiff.Guid, image.RawFormat.Guid);
    });

    [Fact]
    public void WordFormatsHoldTheMessageText() => Ui.Run(() =>
    {
        Assert.Contains("See attached", File.ReadAllText(Report(9)));     // RTF
        Assert.Contains("See attached", File.ReadAllText(Report(10)));    // DOC
        using (var docx = DocumentFormat.OpenXml.Packaging.WordprocessingDocument.Open(Report(4), false))
            Assert.Contains("See attached", docx.MainDocumentPart.Document.Body.InnerText);
    });
}
