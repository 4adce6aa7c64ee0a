// Stands in for SautinSoft.UseOffice (which drives Microsoft Word): a replacement that
// converts the HTML file's text without Office. Tags are stripped, one paragraph per line.
// HTML_to_DOCX writes a Word document with DocumentFormat.OpenXml; HTML_to_RTF writes
// plain RTF; HTML_to_DOC is a plain stand-in that writes the same RTF under the .doc
// name (Word opens it), since no binary .doc writer is to be had.
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;

namespace SautinSoft
{
    public class UseOffice
    {
        public enum eDirection { HTML_to_DOC, HTML_to_RTF, HTML_to_DOCX }

        // 0 means success
        public int ConvertFile(string sourcePath, string destPath, eDirection direction)
        {
            string[] lines = HtmlText(File.ReadAllText(sourcePath)).Split('\n');
            if (direction == eDirection.HTML_to_DOCX)
            {
                using (var doc = WordprocessingDocument.Create(destPath, DocumentFormat.OpenXml.WordprocessingDocumentType.Document))
                {
                    var body = new Body();
                    foreach (string line in lines)
                        body.AppendChild(new Paragraph(new Run(new Text(line) { Space = DocumentFormat.OpenXml.SpaceProcessingModeValues.Preserve })));
                    doc.AddMainDocumentPart().Document = new Document(body);
                }
                return 0;
            }
            var rtf = new StringBuilder(@"{\rtf1\ansi\deff0{\fonttbl{\f0 Arial;}}\f0\fs20" + "\n");
            foreach (string line in lines)
            {
                foreach (char c in line)
                {
                    if (c == '\\' || c == '{' || c == '}')
                        rtf.Append('\\').Append(c);
                    else if (c > 127)
                        rtf.Append(@"\u").Append((short)c).Append('?');
                    else
                        rtf.Append(c);
                }
                rtf.Append("\\par\n");
            }
            File.WriteAllText(destPath, rtf.Append('}').ToString(), Encoding.ASCII);
            return 0;
        }

        static string HtmlText(string html)
        {
            html = Regex.Replace(html, @"<(head|style|script)\b.*?</\1\s*>", "", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            html = Regex.Replace(html, @"<br\b[^>]*>|</(p|div|tr|li|h\d|table)\s*>", "\n", RegexOptions.IgnoreCase);
            html = Regex.Replace(html, @"<[^>]*>", "");
            html = Regex.Replace(html, @"[ \t\r\f]+", " ");
            return WebUtility.HtmlDecode(Regex.Replace(html, @" ?\n ?", "\n").Trim());
        }
    }
}
