// Stands in for Aspose.Pdf (HtmlLoadOptions, PageInfo, Document): a replacement that
// turns the HTML's text into a paginated PDF with PDFsharp. Tags are stripped, the text
// is wrapped to the page width, and new pages are added as needed; no HTML layout.
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using PdfSharp;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;
using PdfSharp.Snippets.Font;

namespace Aspose.Pdf
{
    public class PageInfo
    {
        public bool IsLandscape { get; set; }
    }

    public class HtmlLoadOptions
    {
        // basePath resolves relative images in the original; only text is kept here
        public HtmlLoadOptions(string basePath) { }

        public PageInfo PageInfo { get; } = new PageInfo();
    }

    public class Document
    {
        readonly string text;
        readonly bool landscape;

        public Document(Stream stream, HtmlLoadOptions options)
        {
            string html = new StreamReader(stream).ReadToEnd();
            html = Regex.Replace(html, @"<(head|style|script)\b.*?</\1\s*>", "", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            html = Regex.Replace(html, @"<br\b[^>]*>|</(p|div|tr|li|h\d|table)\s*>", "\n", RegexOptions.IgnoreCase);
            html = Regex.Replace(html, @"<[^>]*>", "");
            html = Regex.Replace(html, @"[ \t\r\f]+", " ");
            text = WebUtility.HtmlDecode(Regex.Replace(html, @" ?\n ?", "\n").Trim());
            landscape = options.PageInfo.IsLandscape;
        }

        public void Save(string path)
        {
            if (GlobalFontSettings.FontResolver == null)
                GlobalFontSettings.FontResolver = new FailsafeFontResolver();
            var pdf = new PdfDocument();
            // Every line is drawn in one 10-point Arial font on A4 pages with fixed 50-point
            // margins, whatever fonts, sizes and styles the HTML asks for, where Aspose.Pdf
            // renders the HTML's own styling.
            var font = new XFont("Arial", 10);
            const double margin = 50, lineHeight = 13;
            XGraphics gfx = null;
            double y = 0, width = 0, bottom = 0;
            NewPage();
            foreach (string paragraph in text.Split('\n'))
            {
                string line = "";
                foreach (string word in paragraph.Split(' '))
                {
                    string next = line.Length == 0 ? word : line + " " + word;
                    if (Width(next) <= width) { line = next; continue; }
                    if (line.Length > 0) Emit(line);
                    line = word;
                    // a word wider than the page is cut
                    while (line.Length > 1 && Width(line) > width)
                    {
                        int n = line.Length - 1;
                        while (n > 1 && Width(line.Substring(0, n)) > width) n--;
                        Emit(line.Substring(0, n));
                        line = line.Substring(n);
                    }
                }
                Emit(line);
            }
            pdf.Save(path);

            double Width(string s) => gfx.MeasureString(s, font).Width;

            void Emit(string line)
            {
                if (y + lineHeight > bottom)
                    NewPage();
                gfx.DrawString(line, font, XBrushes.Black, margin, y + 10);
                y += lineHeight;
            }

            void NewPage()
            {
                gfx?.Dispose();
                var page = pdf.AddPage();
                page.Size = PageSize.A4;
                page.Orientation = landscape ? PageOrientation.Landscape : PageOrientation.Portrait;
                gfx = XGraphics.FromPdfPage(page);
                y = margin;
                width = page.Width.Point - 2 * margin;
                bottom = page.Height.Point - margin;
            }
        }
    }
}
