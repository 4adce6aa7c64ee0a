// Stands in for Chilkat's IMAP classes (Imap, Mailboxes, Email): a replacement that does
// the work with MailKit and MimeKit. UnlockComponent is a licence check and always answers
// false. Failures return false (null from ListMailboxes) instead of throwing.
// MBOX_IMAP_SERVER ("host:port", e.g. 127.0.0.1:10143), when set, replaces the host and
// port the caller names, and TLS is then chosen by the port (993: TLS on connect; other
// ports: STARTTLS when the server offers it). Any server certificate is accepted.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using MailKit;
using MailKit.Security;
using MimeKit;

namespace Chilkat
{
    public class Imap
    {
        readonly MailKit.Net.Imap.ImapClient client = new MailKit.Net.Imap.ImapClient();

        public Imap()
        {
            client.ServerCertificateValidationCallback = (s, c, h, e) => true;
        }

        public bool Ssl { get; set; }

        public int Port { get; set; }

        public bool UnlockComponent(string unlockCode) => false;

        public bool Connect(string host)
        {
            int port = Port;
            var options = Ssl ? SecureSocketOptions.SslOnConnect : SecureSocketOptions.StartTlsWhenAvailable;
            string server = Environment.GetEnvironmentVariable("MBOX_IMAP_SERVER");
            if (!string.IsNullOrEmpty(server))
            {
                int colon = server.LastIndexOf(':');
                host = colon < 0 ? server : server.Substring(0, colon);
                port = colon < 0 ? 0 : int.Parse(server.Substring(colon + 1));
                options = SecureSocketOptions.Auto;
            }
            return Try(() => client.Connect(host, port, options));
        }

        public bool Login(string login, string password) => Try(() => client.Authenticate(login, password));

        public bool Disconnect() => Try(() => client.Disconnect(true));

        // the hierarchy separator of the personal namespace, e.g. "/" or "."
        public string SeparatorChar => client.PersonalNamespaces[0].DirectorySeparator.ToString();

        // full names matching reference + wildcard as in IMAP LIST ('*' any text, '%' no separator)
        public Mailboxes ListMailboxes(string reference, string wildcard)
        {
            try
            {
                string sep = Regex.Escape(SeparatorChar);
                string pattern = "^" + Regex.Escape(reference + wildcard).Replace(@"\*", ".*").Replace("%", "[^" + sep + "]*") + "$";
                var names = client.GetFolders(client.PersonalNamespaces[0]).Select(f => f.FullName);
                return new Mailboxes(names.Where(n => Regex.IsMatch(n, pattern)).ToList());
            }
            catch
            {
                return null;
            }
        }

        // creates the mailbox and any missing parents; false when it exists or the server refuses
        public bool CreateMailbox(string mailbox) => Try(() =>
        {
            if (Find(mailbox) != null)
                throw new InvalidOperationException("mailbox exists");
            Create(mailbox);
        });

        public bool AppendMail(string mailbox, Email email) => Try(() => client.GetFolder(mailbox).Append(email.Message));

        IMailFolder Find(string path)
        {
            try { return client.GetFolder(path); } catch (FolderNotFoundException) { return null; }
        }

        IMailFolder Create(string path)
        {
            int i = path.LastIndexOf(SeparatorChar, StringComparison.Ordinal);
            var parent = i < 0 ? client.GetFolder(client.PersonalNamespaces[0]) : Find(path.Substring(0, i)) ?? Create(path.Substring(0, i));
            return parent.Create(path.Substring(i + 1), true);
        }

        static bool Try(Action action)
        {
            try
            {
                action();
                return true;
            }
            catch
            {
                return false;
            }
        }
    }

    public class Mailboxes
    {
        readonly List<string> names;

        internal Mailboxes(List<string> names) { this.names = names; }

        public int Count => names.Count;

        public string GetName(int index) => names[index];
    }

    public class Email
    {
        internal MimeMessage Message;

        public bool LoadEml(string path)
        {
            try
            {
                Message = MimeMessage.Load(path);
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
