// Stand-in for Aspose.Email, written from how the calling code uses it.
// MIME work is handed on to MimeKit, .msg writing to MsgKit, .msg reading to MsgReader.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using MimeKit;
using MsgReader.Outlook;
using Msg = MsgReader.Outlook.Storage;

namespace Aspose.Email
{
    public class MailMessage : IDisposable
    {
        internal MimeMessage Mime { get; }
        internal MailMessage(MimeMessage m) { Mime = m; }
        public MailMessage() : this(new MimeMessage()) { }

        public static MailMessage Load(string path)
        {
            var b = new byte[2];
            using (var f = File.OpenRead(path)) f.Read(b, 0, 2);
            return b[0] == 0xD0 && b[1] == 0xCF ? LoadMsg(path) : new MailMessage(MimeMessage.Load(path));
        }

        static MailMessage LoadMsg(string path)
        {
            using (var s = new Msg.Message(path))
            {
                var m = new MimeMessage { Subject = s.Subject ?? "" };
                var b = new BodyBuilder { TextBody = s.BodyText, HtmlBody = s.BodyHtml };
                foreach (var a in s.Attachments.OfType<Msg.Attachment>())
                    (a.IsInline && a.ContentId != null ? b.LinkedResources : b.Attachments).Add(a.FileName ?? "attachment", a.Data).ContentId = a.ContentId;
                m.Body = s.Type == MessageType.Contact ? new TextPart("x-vcard") { Text = s.BodyText } : b.ToMessageBody();
                if (s.Sender != null) Add(m.From, s.Sender.DisplayName, s.Sender.Email);
                foreach (var r in s.Recipients)
                    Add(r.Type == RecipientType.Cc ? m.Cc : r.Type == RecipientType.Bcc ? m.Bcc : m.To, r.DisplayName, r.Email);
                if (s.SentOn != null) m.Date = s.SentOn.Value;
                return new MailMessage(m);
            }
        }

        static void Add(InternetAddressList l, string name, string address)
        {
            try { if (!string.IsNullOrEmpty(address)) l.Add(new MailboxAddress(name, address)); } catch { }
        }

        internal MailMessage Clone()
        {
            var ms = new MemoryStream();
            Mime.WriteTo(ms);
            ms.Position = 0;
            return new MailMessage(MimeMessage.Load(ms));
        }

        /// <summary>
        /// Subject is read-only in this stub, while Aspose.Email's MailMessage also lets it be set.
        /// </summary>
        public string Subject => Mime.Subject;

        public MailAddress From
        {
            get => Mime.From.Mailboxes.Select(a => new MailAddress(a)).FirstOrDefault();
            set { Mime.From.Clear(); if (value != null) Mime.From.Add(value.A); }
        }

        public MailAddressCollection To
        {
            // Each read of To builds a new list, so To.Add leaves the message unchanged and only
            // assigning To changes it. CC and Bcc cannot be changed at all. Aspose.Email's address
            // collections belong to the message and can be added to.
            get => new MailAddressCollection(Mime.To.Mailboxes);
            set { Mime.To.Clear(); if (value != null) Mime.To.AddRange(value.Select(a => a.A)); }
        }

        public MailAddressCollection CC => new MailAddressCollection(Mime.Cc.Mailboxes);
        public MailAddressCollection Bcc => new MailAddressCollection(Mime.Bcc.Mailboxes);

        public DateTime Date { get => Mime.Date.LocalDateTime; set => Mime.Date = value; }

        public string HtmlBody
        {
            // HtmlBody can only be set here, while Aspose.Email also lets it be read.
            set
            {
                var b = new BodyBuilder { HtmlBody = value };
                foreach (var a in Mime.Attachments.ToList()) b.Attachments.Add(a);
                Mime.Body = b.ToMessageBody();
            }
        }

        public Encoding BodyEncoding
        {
            set { foreach (var t in Mime.BodyParts.OfType<TextPart>()) t.SetText(value, t.Text); }
        }

        /// <summary>
        /// Each read builds a new list, so adding to it or removing from it leaves the message
        /// unchanged. Aspose.Email's Attachments is the message's own collection.
        /// </summary>
        public AttachmentCollection Attachments => new AttachmentCollection(Mime.Attachments.Select(e => new Attachment(e)));

        public void AddAlternateView(AlternateView view)
        {
            if (!(Mime.Body is MultipartAlternative alt))
            {
                alt = new MultipartAlternative();
                if (Mime.Body != null) alt.Add(Mime.Body);
                Mime.Body = alt;
            }
            alt.Add(view.Part);
        }

        string Html() => Mime.HtmlBody ?? "<html><body><pre>" + WebUtility.HtmlEncode(Mime.TextBody ?? "") + "</pre></body></html>";

        public void Save(string path, SaveOptions options)
        {
            if (options.Kind == 1) { File.WriteAllText(path, Html(), Encoding.UTF8); return; }
            var m = Mime;
            if (options.Kind == 2)
            {
                // MHTML: the message with its body as multipart/related (HTML first, then the parts it refers to by Content-Id).
                m = Clone().Mime;
                var rel = new MultipartRelated { new TextPart("html") { Text = Html() } };
                foreach (var p in m.BodyParts.Where(p => p.ContentId != null && !(p is TextPart)).ToList()) rel.Add(p);
                m.Body = rel;
            }
            using (var f = File.Create(path))
            {
                if (options.Kind != 3) { m.WriteTo(f); return; }
                var ms = new MemoryStream();
                m.WriteTo(ms);
                ms.Position = 0;
                MsgKit.Converter.ConvertEmlToMsg(ms, f);
            }
        }

        public void Dispose() => Mime.Dispose();
    }

    public class MailAddress
    {
        internal MailboxAddress A;
        internal MailAddress(MailboxAddress a) { A = a; }
        public string Address => A.Address;
        public string User => A.LocalPart;
        // MailMessage.From is also read as a list of one address.
        public int Count => 1;
        public MailAddress this[int i] => this;
        public override string ToString() => A.ToString();
    }

    public class MailAddressCollection : List<MailAddress>
    {
        internal MailAddressCollection(IEnumerable<MailboxAddress> l) : base(l.Select(a => new MailAddress(a))) { }
        public override string ToString() => string.Join(", ", this);
        public static implicit operator MailAddressCollection(string s) => new MailAddressCollection(InternetAddressList.Parse(s.Replace(';', ',')).Mailboxes);
    }

    public class Attachment
    {
        readonly MimeEntity e;
        internal Attachment(MimeEntity e) { this.e = e; }
        public string Name => e.ContentDisposition?.FileName ?? e.ContentType.Name;
        public Aspose.Email.Mime.ContentType ContentType => new Aspose.Email.Mime.ContentType { MediaType = e.ContentType.MimeType };
        public void Save(string path) => Write(e, path);

        internal static void Write(MimeEntity e, string path)
        {
            using (var f = File.Create(path))
                if (e is MimePart p) p.Content.DecodeTo(f);
                else ((MessagePart)e).Message.WriteTo(f);
        }
    }

    public class AttachmentCollection : List<Attachment>
    {
        internal AttachmentCollection(IEnumerable<Attachment> l) : base(l) { }
    }

    public class AlternateView
    {
        internal MimeEntity Part;
        internal AlternateView(MimeEntity part) { Part = part; }
    }

    public class SaveOptions
    {
        internal int Kind; // 0 EML, 1 HTML, 2 MHTML, 3 MSG
        internal SaveOptions(int kind) { Kind = kind; }
        public static SaveOptions DefaultEml => new SaveOptions(0);
        public static SaveOptions DefaultHtml => new SaveOptions(1);
        public static SaveOptions DefaultMhtml => new SaveOptions(2);
        public static SaveOptions DefaultMsgUnicode => new SaveOptions(3);
    }

    public class MsgSaveOptions : SaveOptions
    {
        public MsgSaveOptions(MailMessageSaveType type) : base(3) { }
        /// <summary>
        /// Save never reads this property, so in this stub it has no effect. In Aspose.Email it
        /// keeps the message's original dates in the .msg.
        /// </summary>
        public bool PreserveOriginalDates { get; set; }
    }

    public class MailMessageSaveType
    {
        public static MailMessageSaveType OutlookMessageFormatUnicode => new MailMessageSaveType();
    }
}

namespace Aspose.Email.Mime
{
    public class ContentType
    {
        public string MediaType { get; set; }
    }
}

// Namespaces that the calling code imports without using a type from them.
namespace Aspose.Email.Tools { internal class Unused { } }
namespace Aspose.Email.Outlook { internal class Unused { } }
namespace Aspose.Email.Outlook.Pst { internal class Unused { } }
namespace Aspose.Email.Exchange { internal class Unused { } }
