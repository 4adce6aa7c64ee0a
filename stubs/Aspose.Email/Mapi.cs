// Stand-in for Aspose.Email (MAPI view, contacts, calendars), written from how the calling code uses it.
// Messages are read through MimeKit; contact .msg files are written with MsgKit; vCard and iCalendar text is handled here.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Aspose.Email.Mapi;
using MimeKit;

namespace Aspose.Email.Mapi
{
    public interface IMapiMessageItem { }

    public enum BodyContentType { PlainText, Html }

    public class MapiConversionOptions
    {
        public static MapiConversionOptions UnicodeFormat => new MapiConversionOptions();
    }

    public static class MapiPropertyTag
    {
        public const long PR_ATTACH_CONTENT_ID = 0x3712001E, PR_ATTACH_CONTENT_ID_W = 0x3712001F;
    }

    public class MapiProperty
    {
        readonly string s;
        internal MapiProperty(string s) { this.s = s; }
        public string GetString() => s;
    }

    public class MapiPropertyCollection : Dictionary<long, MapiProperty> { }

    public class MapiMessage
    {
        internal MailMessage Message { get; }
        MimeMessage M => Message.Mime;
        MapiMessage(MailMessage m) { Message = m; }

        public static MapiMessage FromMailMessage(MailMessage m) => new MapiMessage(m.Clone());
        /// <summary>
        /// In this stub the options are ignored and every conversion is the same, while
        /// Aspose.Email uses them to choose between Unicode and ANSI conversion.
        /// </summary>
        public static MapiMessage FromMailMessage(MailMessage m, MapiConversionOptions options) => FromMailMessage(m);
        public static MapiMessage FromFile(string path) => new MapiMessage(MailMessage.Load(path));

        // Like MAPI, inline images count as attachments too.
        public MapiAttachmentCollection Attachments =>
            new MapiAttachmentCollection(M.BodyParts.Where(e => e.IsAttachment || !(e is TextPart)).Select(e => new MapiAttachment(e)));

        public string Body => M.TextBody;
        // Empty, not null, when there is no HTML body.
        public string BodyHtml => M.HtmlBody ?? "";
        public BodyContentType BodyType => M.HtmlBody != null ? BodyContentType.Html : BodyContentType.PlainText;
        public string Subject => M.Subject;
        public DateTime DeliveryTime => Message.Date;
        public string SenderEmailAddress => M.From.Mailboxes.FirstOrDefault()?.Address;
        public string DisplayTo => Names(M.To);
        public string DisplayCc => Names(M.Cc);
        public string DisplayBcc => Names(M.Bcc);

        static string Names(InternetAddressList l) => string.Join("; ", l.Mailboxes.Select(a => string.IsNullOrEmpty(a.Name) ? a.Address : a.Name));

        // A body part text/calendar gives a calendar item, text/vcard (or x-vcard) a contact; anything else gives null.
        public IMapiMessageItem ToMapiMessageItem()
        {
            foreach (var t in M.BodyParts.OfType<TextPart>().Where(t => !t.IsAttachment))
            {
                if (t.ContentType.IsMimeType("text", "calendar")) return new MapiCalendar(t.Text);
                if (t.ContentType.MediaSubtype.EndsWith("vcard", StringComparison.OrdinalIgnoreCase)) return new MapiContact(t.Text);
            }
            return null;
        }
    }

    public class MapiAttachmentCollection : List<MapiAttachment>
    {
        internal MapiAttachmentCollection(IEnumerable<MapiAttachment> l) : base(l) { }
    }

    public class MapiAttachment
    {
        readonly MimeEntity e;
        internal MapiAttachment(MimeEntity e)
        {
            this.e = e;
            // Only the Unicode content-id tag is ever filled, and only when the part has a
            // Content-Id. PR_ATTACH_CONTENT_ID and every other tag are absent, whereas
            // Aspose.Email fills the attachment's full MAPI property set.
            if (e.ContentId != null) Properties[MapiPropertyTag.PR_ATTACH_CONTENT_ID_W] = new MapiProperty(e.ContentId);
        }
        public string LongFileName => e.ContentDisposition?.FileName ?? e.ContentType.Name;
        public string DisplayName => LongFileName;
        public string FileName => LongFileName;
        public string Extension => LongFileName == null ? null : Path.GetExtension(LongFileName);
        public string MimeTag => e.ContentType.MimeType;
        public MapiPropertyCollection Properties { get; } = new MapiPropertyCollection();
        public void Save(string path) => Attachment.Write(e, path);
    }

    // Unfolded content lines of a vCard or iCalendar object.
    internal static class VText
    {
        // The lines between BEGIN:kind and END:kind of the first object; a missing END line is fine.
        internal static List<string> Lines(string text, string kind)
        {
            var r = new List<string>();
            bool inside = false;
            foreach (var l in text.Replace("\r\n", "\n").Split('\n'))
            {
                var last = r.Count > 0 ? r[r.Count - 1] : null;
                if (last != null && (l.StartsWith(" ") || l.StartsWith("\t"))) r[r.Count - 1] = last + l.Substring(1);
                else if (last != null && last.EndsWith("=") && Head(last).ToUpper().Contains("QUOTED-PRINTABLE")) r[r.Count - 1] = last.Substring(0, last.Length - 1) + l;
                else if (l.Trim().ToUpper() == "BEGIN:" + kind) { if (inside) break; inside = true; }
                else if (l.Trim().ToUpper() == "END:" + kind) break;
                else if (inside && l.Trim() != "") r.Add(l);
            }
            return r;
        }

        internal static string Text(List<string> lines, string kind)
        {
            var l = new List<string>(lines);
            if (l.Any(s => s.ToUpper() == "BEGIN:VEVENT") && !l.Any(s => s.ToUpper() == "END:VEVENT")) l.Add("END:VEVENT");
            return "BEGIN:" + kind + "\r\n" + string.Concat(l.Select(s => s + "\r\n")) + "END:" + kind + "\r\n";
        }

        static int Colon(string l)
        {
            bool q = false;
            for (int i = 0; i < l.Length; i++)
                if (l[i] == '"') q = !q;
                else if (l[i] == ':' && !q) return i;
            return l.Length;
        }

        internal static string Head(string l) => l.Substring(0, Colon(l));

        internal static string Name(string l)
        {
            var n = Head(l).Split(';')[0].ToUpper();
            return n.Substring(n.IndexOf('.') + 1);
        }

        internal static string[] Parts(string l)
        {
            var v = l.Substring(Math.Min(l.Length, Colon(l) + 1));
            var h = Head(l).ToUpper();
            if (h.Contains("QUOTED-PRINTABLE"))
            {
                var cs = Regex.Match(h, "CHARSET=([^;]+)");
                var b = new List<byte>();
                for (int i = 0; i < v.Length; i++)
                    if (v[i] == '=' && i + 2 < v.Length) { b.Add(Convert.ToByte(v.Substring(i + 1, 2), 16)); i += 2; }
                    else b.Add((byte)v[i]);
                v = (cs.Success ? Encoding.GetEncoding(cs.Groups[1].Value) : Encoding.UTF8).GetString(b.ToArray());
            }
            return Regex.Split(v, @"(?<!\\);").Select(s => Regex.Replace(s, @"\\(.)", m => m.Groups[1].Value == "n" || m.Groups[1].Value == "N" ? "\n" : m.Groups[1].Value)).ToArray();
        }

        internal static string Value(string l) => string.Join(";", Parts(l));

        internal static string Escape(string s) => (s ?? "").Replace("\\", "\\\\").Replace(";", "\\;").Replace(",", "\\,").Replace("\n", "\\n");
    }

    public enum ContactSaveFormat { VCard, Msg }

    public class MapiContact : IMapiMessageItem
    {
        readonly List<string> lines;
        public MapiContactNamePropertySet NameInfo { get; } = new MapiContactNamePropertySet();
        public MapiContactProfessionalPropertySet ProfessionalInfo { get; } = new MapiContactProfessionalPropertySet();
        public MapiContactElectronicAddressPropertySet ElectronicAddresses { get; } = new MapiContactElectronicAddressPropertySet();
        public MapiContactPersonalInfoPropertySet PersonalInfo { get; } = new MapiContactPersonalInfoPropertySet();
        public MapiContactPhysicalAddressPropertySet PhysicalAddresses { get; } = new MapiContactPhysicalAddressPropertySet();
        public MapiContactTelephonePropertySet Telephones { get; } = new MapiContactTelephonePropertySet();

        public static MapiContact FromVCard(string path, Encoding encoding) => new MapiContact(File.ReadAllText(path, encoding));

        internal MapiContact(string vcard)
        {
            lines = VText.Lines(vcard, "VCARD");
            var n = NameInfo; var e = ElectronicAddresses; var t = Telephones;
            foreach (var l in lines)
            {
                string h = VText.Head(l).ToUpper(), v = VText.Value(l);
                var p = VText.Parts(l);
                string P(int i) => i < p.Length ? p[i] : null;
                switch (VText.Name(l))
                {
                    case "FN": n.DisplayName = v; break;
                    case "N": n.Surname = P(0); n.GivenName = P(1); n.MiddleName = P(2); n.DisplayNamePrefix = P(3); n.Generation = P(4); break;
                    case "NICKNAME": n.Nickname = v; break;
                    case "ORG": ProfessionalInfo.CompanyName = P(0); ProfessionalInfo.DepartmentName = P(1); break;
                    case "TITLE": ProfessionalInfo.Title = v; break;
                    case "URL": PersonalInfo.BusinessHomePage = PersonalInfo.BusinessHomePage ?? v; break;
                    case "NOTE": PersonalInfo.Notes = v; break;
                    case "GENDER": case "X-GENDER": PersonalInfo.Gender = v; break;
                    case "EMAIL":
                        var a = new MapiContactElectronicAddress { EmailAddress = v };
                        if (e.Email1 == null) e.Email1 = e.DefaultEmailAddress = a;
                        else if (e.Email2 == null) e.Email2 = a;
                        else if (e.Email3 == null) e.Email3 = a;
                        break;
                    case "TEL":
                        if (h.Contains("FAX"))
                        {
                            var f = new MapiContactElectronicAddress { FaxNumber = v };
                            if (h.Contains("HOME")) e.HomeFax = f; else e.BusinessFax = f;
                        }
                        else if (h.Contains("CELL")) t.MobileTelephoneNumber = v;
                        else if (h.Contains("PAGER")) t.PagerTelephoneNumber = v;
                        else if (h.Contains("WORK")) { if (t.BusinessTelephoneNumber == null) t.BusinessTelephoneNumber = v; else t.Business2TelephoneNumber = v; }
                        else if (h.Contains("HOME")) { if (t.HomeTelephoneNumber == null) t.HomeTelephoneNumber = v; else t.Home2TelephoneNumber = v; }
                        else t.OtherTelephoneNumber = v;
                        break;
                    case "ADR":
                        var d = new MapiContactPhysicalAddress { Street = P(2), City = P(3), StateOrProvince = P(4), PostalCode = P(5), Country = P(6) };
                        d.Address = string.Join(", ", p.Skip(2).Where(s => s.Trim() != ""));
                        if (h.Contains("WORK")) PhysicalAddresses.WorkAddress = d; else PhysicalAddresses.HomeAddress = d;
                        break;
                }
            }
            if (n.DisplayName == null) n.DisplayName = string.Join(" ", new[] { n.GivenName, n.MiddleName, n.Surname }.Where(s => !string.IsNullOrEmpty(s)));
        }

        internal string ToVCardText() => VText.Text(lines, "VCARD");

        public void Save(string path, ContactSaveFormat format)
        {
            // The vCard is written from the lines read in, so values changed through NameInfo and
            // the other property sets after loading are not saved. Aspose.Email writes the contact
            // from its properties.
            if (format == ContactSaveFormat.VCard) { File.WriteAllText(path, ToVCardText()); return; }
            // The .msg keeps the vCard as its body, so that reading it back gives the same contact.
            var mail = ElectronicAddresses.Email1?.EmailAddress ?? "";
            using (var c = new MsgKit.Contact(new MsgKit.Sender(mail, NameInfo.DisplayName ?? ""), NameInfo.DisplayName ?? ""))
            using (var f = File.Create(path))
            {
                // Only these fields, the display name and the first e-mail become .msg contact
                // properties. Company, other e-mails, other telephones and addresses reach the
                // file only inside the vCard body, while Aspose.Email writes each set property.
                c.GivenName = NameInfo.GivenName;
                c.MiddleName = NameInfo.MiddleName;
                c.SurName = NameInfo.Surname;
                c.Title = ProfessionalInfo.Title;
                c.DepartmentName = ProfessionalInfo.DepartmentName;
                c.MobileTelephoneNumber = Telephones.MobileTelephoneNumber;
                c.BodyText = ToVCardText();
                c.Save(f);
            }
        }
    }

    public class MapiContactNamePropertySet
    {
        public string DisplayName { get; set; }
        public string DisplayNamePrefix { get; set; }
        public string Generation { get; set; }
        public string GivenName { get; set; }
        public string MiddleName { get; set; }
        public string Nickname { get; set; }
        public string Surname { get; set; }
    }

    public class MapiContactProfessionalPropertySet
    {
        public string CompanyName { get; set; }
        public string Title { get; set; }
        public string DepartmentName { get; set; }
    }

    public class MapiContactElectronicAddress
    {
        public string EmailAddress { get; set; }
        public string FaxNumber { get; set; }
    }

    public class MapiContactElectronicAddressPropertySet
    {
        public MapiContactElectronicAddress Email1 { get; set; }
        public MapiContactElectronicAddress Email2 { get; set; }
        public MapiContactElectronicAddress Email3 { get; set; }
        public MapiContactElectronicAddress DefaultEmailAddress { get; set; }
        public MapiContactElectronicAddress BusinessFax { get; set; }
        public MapiContactElectronicAddress HomeFax { get; set; }
    }

    public class MapiContactPersonalInfoPropertySet
    {
        public string BusinessHomePage { get; set; }
        public string Notes { get; set; }
        public string Gender { get; set; }
    }

    public class MapiContactPhysicalAddress
    {
        public string Address { get; set; }
        public string Street { get; set; }
        public string City { get; set; }
        public string StateOrProvince { get; set; }
        public string PostalCode { get; set; }
        public string Country { get; set; }
    }

    public class MapiContactPhysicalAddressPropertySet
    {
        public MapiContactPhysicalAddress WorkAddress { get; set; }
        public MapiContactPhysicalAddress HomeAddress { get; set; }
    }

    public class MapiContactTelephonePropertySet
    {
        public string BusinessTelephoneNumber { get; set; }
        public string Business2TelephoneNumber { get; set; }
        public string HomeTelephoneNumber { get; set; }
        public string Home2TelephoneNumber { get; set; }
        public string MobileTelephoneNumber { get; set; }
        public string OtherTelephoneNumber { get; set; }
        public string PagerTelephoneNumber { get; set; }
    }

    public enum MapiRecipientType { MAPI_TO = 1 }

    public class MapiRecipientCollection
    {
        internal List<string[]> Items = new List<string[]>();
        public void Add(string displayName, string address, MapiRecipientType type) => Items.Add(new[] { displayName, address });
    }

    public class MapiCalendarAttendees
    {
        public MapiRecipientCollection AppointmentRecipients { get; set; }
        public bool ResponseRequested { get; set; }
    }

    public class MapiCalendar : IMapiMessageItem
    {
        internal readonly List<string> Lines;
        internal MapiCalendar(string ics) { Lines = VText.Lines(ics, "VCALENDAR"); }

        // New lines go right after BEGIN:VEVENT.
        int EventStart => Lines.FindIndex(l => l.Trim().ToUpper() == "BEGIN:VEVENT") + 1;

        public string Subject
        {
            get => Lines.Where(l => VText.Name(l) == "SUMMARY").Select(VText.Value).FirstOrDefault();
            set
            {
                int i = Lines.FindIndex(l => VText.Name(l) == "SUMMARY");
                if (i < 0) Lines.Insert(EventStart, "SUMMARY:" + VText.Escape(value));
                else Lines[i] = "SUMMARY:" + VText.Escape(value);
            }
        }

        public MapiCalendarAttendees Attendees
        {
            set
            {
                Lines.RemoveAll(l => VText.Name(l) == "ATTENDEE");
                Lines.InsertRange(EventStart, value.AppointmentRecipients.Items.Select(r =>
                    "ATTENDEE;CN=\"" + Regex.Replace(r[0], "\\s*<.*>|\"", "") + "\";RSVP=" + (value.ResponseRequested ? "TRUE" : "FALSE") +
                    ":mailto:" + Regex.Replace(r[1], "^.*<|>.*$", "")));
            }
        }

        public void Save(string path, Aspose.Email.Calendar.AppointmentSaveFormat format) => File.WriteAllText(path, ToICalendarText());

        internal string ToICalendarText() => VText.Text(Lines, "VCALENDAR");
    }
}

namespace Aspose.Email.Calendar
{
    public enum AppointmentSaveFormat { Ics }

    public class Appointment
    {
        MapiCalendar c;

        public static Appointment Load(string path) => new Appointment { c = new MapiCalendar(File.ReadAllText(path)) };

        public MailAddressCollection Attendees => new MailAddressCollection(c.Lines.Where(l => VText.Name(l) == "ATTENDEE").Select(l =>
            new MailboxAddress(Regex.Match(VText.Head(l), "CN=\"?([^\";:]*)", RegexOptions.IgnoreCase).Groups[1].Value,
                Regex.Replace(VText.Value(l), "^mailto:", "", RegexOptions.IgnoreCase))));

        public AlternateView RequestApointment() => new AlternateView(new TextPart("calendar") { Text = c.ToICalendarText() });
    }
}
