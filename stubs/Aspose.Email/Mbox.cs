// Stand-in for Aspose.Email mbox storage, written from how the calling code uses it.
// Messages are split on "From " lines here (mboxrd quoting) and parsed/written with MimeKit.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using MimeKit;

namespace Aspose.Email.Storage.Mbox
{
    public class MboxrdStorageReader : IDisposable
    {
        // ISO-8859-1 keeps every byte as one char, so the raw message bytes come back unchanged.
        internal static readonly Encoding Latin1 = Encoding.GetEncoding(28591);
        readonly StreamReader r;

        public MboxrdStorageReader(Stream stream, bool leaveOpen) { r = new StreamReader(stream, Latin1, false); }

        // A stream without any "From " line is read as one message.
        public MailMessage ReadNextMessage()
        {
            var b = new StringBuilder();
            string l;
            while ((l = r.ReadLine()) != null)
            {
                // A "From " line starts a message at the top or after an empty line.
                if (l.StartsWith("From ") && (b.Length == 0 || b.ToString(b.Length - 2, 2) == "\n\n")) { if (b.Length > 0) break; continue; }
                if (b.Length == 0 && l.Trim() == "") continue;
                b.Append(l.StartsWith(">") && l.TrimStart('>').StartsWith("From ") ? l.Substring(1) : l).Append('\n');
            }
            if (b.Length == 0) return null;
            var t = b.ToString();
            if (t.EndsWith("\n\n")) t = t.Substring(0, t.Length - 1);
            return new MailMessage(MimeMessage.Load(new MemoryStream(Latin1.GetBytes(t))));
        }

        public void Dispose() => r.Dispose();
    }

    public class MboxStorageWriter : IDisposable
    {
        readonly Stream s;
        internal MboxStorageWriter(Stream s) { this.s = s; }

        public void WriteMessage(MailMessage message)
        {
            var m = message.Mime;
            var o = FormatOptions.Default.Clone();
            o.NewLineFormat = NewLineFormat.Unix;
            var ms = new MemoryStream();
            m.WriteTo(o, ms);
            var t = Regex.Replace(MboxrdStorageReader.Latin1.GetString(ms.ToArray()), "^(>*From )", ">$1", RegexOptions.Multiline);
            var date = (m.Date == DateTimeOffset.MinValue ? DateTimeOffset.Now : m.Date).UtcDateTime;
            var from = "From " + (m.From.Mailboxes.FirstOrDefault()?.Address ?? "MAILER-DAEMON") + " " + date.ToString("ddd MMM dd HH:mm:ss yyyy", CultureInfo.InvariantCulture) + "\n";
            var b = MboxrdStorageReader.Latin1.GetBytes(from + t + (t.EndsWith("\n") ? "\n" : "\n\n"));
            s.Write(b, 0, b.Length);
            s.Flush();
        }

        public void Dispose() => s.Dispose();
    }

    public class MboxrdStorageWriter : MboxStorageWriter
    {
        public MboxrdStorageWriter(string path, bool leaveOpen) : base(File.Create(path)) { }
    }
}
