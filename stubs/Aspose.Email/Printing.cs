// Stands in for Aspose.Email.Printing (message printer). Print draws the message's headers and
// the plain text of its HTML (or text) body into one image with System.Drawing and saves it as TIFF.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;

namespace Aspose.Email.Printing
{
    public enum MessageFormattingFlags { None = 0 }

    public enum PrintFormat { Tiff = 0 }

    public class MailPrinter
    {
        public MessageFormattingFlags FormattingFlags { get; set; }

        /// <summary>
        /// The format argument and FormattingFlags are never read, so the output is always one tall
        /// image of plain text, unlike Aspose.Email's printer, which lays out the message's
        /// formatted body.
        /// </summary>
        public void Print(MailMessage message, string path, PrintFormat format)
        {
            var m = message.Mime;
            string body = m.HtmlBody;
            if (body != null)
            {
                body = Regex.Replace(body, @"<(script|style)[\s\S]*?</\1>", "", RegexOptions.IgnoreCase);
                body = Regex.Replace(body, @"<(br|/p|/div|/tr|/h\d)[^>]*>", "\n", RegexOptions.IgnoreCase);
                body = WebUtility.HtmlDecode(Regex.Replace(body, "<[^>]*>", ""));
            }
            string text = "From: " + m.From + "\nTo: " + m.To + "\nCc: " + m.Cc + "\nSubject: " + m.Subject
                + "\nDate: " + m.Date + "\n\n" + (body ?? m.TextBody);
            const int width = 816, margin = 48;
            using (var font = new Font(FontFamily.GenericSansSerif, 10))
            {
                int height;
                using (var probe = new Bitmap(1, 1))
                using (var g = Graphics.FromImage(probe))
                    height = (int)Math.Ceiling(g.MeasureString(text, font, width - 2 * margin).Height) + 2 * margin;
                using (var image = new Bitmap(width, height, PixelFormat.Format24bppRgb))
                {
                    using (var g = Graphics.FromImage(image))
                    {
                        g.Clear(Color.White);
                        g.DrawString(text, font, Brushes.Black, new RectangleF(margin, margin, width - 2 * margin, height - margin));
                    }
                    using (var file = File.Create(path))
                        image.Save(file, ImageFormat.Tiff);
                }
            }
        }
    }
}
