// Stands in for the Exchange Web Services client of Aspose.Email (Aspose.Email.Clients.Exchange
// and .Exchange.WebService). No EWS library can be had, so nothing is dialled: mailboxes live
// under the local folder named by the environment variable MBOX_EWS_ROOT.
//   <root>/<smtp address>/                    a mailbox (GetMailboxes lists these names)
//   <root>/<smtp address>/Inbox/Sub/          standard folders and subfolders, made on first use
//   <folder>/<n>.eml                          an appended message; the item id is its path
//   <folder>/<n>.eml.read                     present while the message is flagged read
// Folder URIs are these local folder paths. GetEWSClient throws when MBOX_EWS_ROOT is unset.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;

namespace Aspose.Email.Clients.Exchange
{
    public class ExchangeFolderInfo
    {
        public ExchangeFolderInfo()
        {
        }

        internal ExchangeFolderInfo(string uri)
        {
            Uri = uri;
        }

        public string Uri { get; private set; }
    }

    public class ExchangeMailboxInfo
    {
        internal ExchangeMailboxInfo(string root)
        {
            RootUri = root;
        }

        public string RootUri { get; }
        public string InboxUri => Path.Combine(RootUri, "Inbox");
        public string SentItemsUri => Path.Combine(RootUri, "Sent Items");
        public string DraftsUri => Path.Combine(RootUri, "Drafts");
        public string DeletedItemsUri => Path.Combine(RootUri, "Deleted Items");
        public string OutboxUri => Path.Combine(RootUri, "Outbox");
        public string JournalUri => Path.Combine(RootUri, "Journal");
        public string NotesUri => Path.Combine(RootUri, "Notes");
        public string TasksUri => Path.Combine(RootUri, "Tasks");
    }
}

namespace Aspose.Email.Clients.Exchange.WebService
{
    public enum ItemChoice { SmtpAddress }

    public interface IEWSClient
    {
        bool UseSlashAsFolderSeparator { get; set; }
        ExchangeMailboxInfo GetMailboxInfo();
        ExchangeMailboxInfo GetMailboxInfo(string address);
        List<string> GetMailboxes();
        void ImpersonateUser(ItemChoice choice, string address);
        ExchangeFolderInfo GetFolderInfo(string uri);
        bool FolderExists(string parentUri, string name, out ExchangeFolderInfo folder);
        ExchangeFolderInfo CreateFolder(string parentUri, string name);
        string AppendMessage(string folderUri, MailMessage message);
        void SetReadFlag(string itemId, bool isRead);
    }

    public static class EWSClient
    {
        public static IEWSClient GetEWSClient(string url, NetworkCredential credentials)
        {
            // Only the user name is taken from the credentials. In this stub the url and the
            // password are ignored and no server is contacted, unlike Aspose.Email, which connects
            // to the EWS endpoint at url.
            return new LocalClient(credentials.UserName);
        }

        public static IEWSClient GetEWSClient(string url, string user, string password, string domain)
        {
            // Here too the url, the password and the domain are ignored.
            return new LocalClient(user);
        }

        class LocalClient : IEWSClient
        {
            readonly string root = Environment.GetEnvironmentVariable("MBOX_EWS_ROOT");
            string user;

            public LocalClient(string user)
            {
                if (string.IsNullOrEmpty(root))
                    throw new WebException("MBOX_EWS_ROOT is not set: no Exchange server");
                this.user = user;
                Directory.CreateDirectory(Path.Combine(root, user));
            }

            /// <summary>
            /// This stub stores the value but never reads it: Combine always splits names at both
            /// slash and backslash. In Aspose.Email, this setting decides whether a slash separates
            /// folder levels.
            /// </summary>
            public bool UseSlashAsFolderSeparator { get; set; }

            public ExchangeMailboxInfo GetMailboxInfo() => GetMailboxInfo(user);

            public ExchangeMailboxInfo GetMailboxInfo(string address)
            {
                string dir = Path.Combine(root, address);
                if (!Directory.Exists(dir))
                    throw new WebException("No mailbox " + address);
                return new ExchangeMailboxInfo(dir);
            }

            public List<string> GetMailboxes() => Directory.GetDirectories(root).Select(Path.GetFileName).ToList();

            public void ImpersonateUser(ItemChoice choice, string address)
            {
                user = address;
            }

            public ExchangeFolderInfo GetFolderInfo(string uri)
            {
                Directory.CreateDirectory(uri);
                return new ExchangeFolderInfo(uri);
            }

            static string Combine(string parentUri, string name) =>
                Path.Combine(new[] { parentUri }.Concat(name.Split(new[] { '/', '\\' }, StringSplitOptions.RemoveEmptyEntries)).ToArray());

            public bool FolderExists(string parentUri, string name, out ExchangeFolderInfo folder)
            {
                string path = Combine(parentUri, name);
                folder = Directory.Exists(path) ? new ExchangeFolderInfo(path) : null;
                return folder != null;
            }

            // As on a server, a folder that exists already cannot be created again.
            public ExchangeFolderInfo CreateFolder(string parentUri, string name)
            {
                if (Directory.Exists(Combine(parentUri, name)))
                    throw new WebException("A folder with the specified name already exists.");
                return GetFolderInfo(Combine(parentUri, name));
            }

            public string AppendMessage(string folderUri, MailMessage message)
            {
                string path = Path.Combine(folderUri, (Directory.GetFiles(folderUri, "*.eml").Length + 1) + ".eml");
                message.Mime.WriteTo(path);
                return path;
            }

            public void SetReadFlag(string itemId, bool isRead)
            {
                if (isRead)
                    File.WriteAllText(itemId + ".read", "");
                else
                    File.Delete(itemId + ".read");
            }
        }
    }
}
