// Stands in for Aspose.Email.Clients.Imap (IMAP client), handing on to MailKit.
// Environment variable MBOX_IMAP_SERVER ("host:port", e.g. 127.0.0.1:10143), when set, replaces
// the host and port the caller passes, so the hosts the program names are never dialled.
// It connects on the first operation: SSL on connect for port 993, otherwise plain with STARTTLS
// when offered; any certificate is accepted. Folder names use '.' or '/' between levels; they are
// turned into the server's own separator.
using System;
using System.Linq;
using MailKit;
using MailKit.Security;
using Kit = MailKit.Net.Imap.ImapClient;

namespace Aspose.Email.Clients.Imap
{
    /// <summary>
    /// Each operation reaches the server through Client, which connects and logs in whenever that
    /// has not yet happened. Folder paths are split by Levels and rejoined with the server's
    /// separator.
    /// </summary>
    public class ImapFolderInfo
    {
    }

    public class ImapClient : IDisposable
    {
        readonly Kit kit = new Kit();
        string host, user, password;
        int port;

        public ImapClient(string host, int port, string user, string password)
        {
            string server = Environment.GetEnvironmentVariable("MBOX_IMAP_SERVER");
            if (!string.IsNullOrEmpty(server))
            {
                int i = server.LastIndexOf(':');
                host = i < 0 ? server : server.Substring(0, i);
                if (i >= 0)
                    port = int.Parse(server.Substring(i + 1));
            }
            this.host = host;
            this.port = port;
            this.user = user;
            this.password = password;
            kit.ServerCertificateValidationCallback = (s, c, h, e) => true;
        }

        public int Timeout
        {
            get { return kit.Timeout; }
            set { kit.Timeout = value; }
        }

        /// <summary>
        /// Stored but never read: only the port picks the security mode here, unlike Aspose.Email,
        /// which uses this setting.
        /// </summary>
        public SecurityOptions SecurityOptions { get; set; }

        Kit Client
        {
            get
            {
                if (!kit.IsConnected)
                    kit.Connect(host, port, port == 993 ? SecureSocketOptions.SslOnConnect : SecureSocketOptions.StartTlsWhenAvailable);
                if (!kit.IsAuthenticated)
                    kit.Authenticate(user, password);
                return kit;
            }
        }

        char Separator => Client.PersonalNamespaces.Count > 0 ? Client.PersonalNamespaces[0].DirectorySeparator : '/';

        string[] Levels(string name) => name.Split(new[] { '.', '/' }, StringSplitOptions.RemoveEmptyEntries);

        IMailFolder Folder(string name) => Client.GetFolder(string.Join(Separator.ToString(), Levels(name)));

        public ImapFolderInfo GetFolderInfo(string name)
        {
            Folder(name);
            // Only looks the folder up. The info returned is empty, unlike Aspose.Email's, which
            // carries folder details.
            return new ImapFolderInfo();
        }

        public bool ExistFolder(string name)
        {
            try
            {
                Folder(name);
                return true;
            }
            catch (FolderNotFoundException)
            {
                return false;
            }
        }

        public void CreateFolder(string name)
        {
            string[] levels = Levels(name);
            IMailFolder folder = Client.GetFolder(Client.PersonalNamespaces[0]);
            for (int i = 0; i < levels.Length; i++)
            {
                string path = string.Join(Separator.ToString(), levels.Take(i + 1));
                try
                {
                    folder = Client.GetFolder(path);
                }
                catch (FolderNotFoundException)
                {
                    folder = folder.Create(levels[i], true);
                }
            }
        }

        public string AppendMessage(string folder, MailMessage message)
        {
            return Folder(folder).Append(message.Mime)?.ToString();
        }

        public void SelectFolder(string folder)
        {
            Folder(folder).Open(FolderAccess.ReadWrite);
        }

        public void Dispose()
        {
            if (kit.IsConnected)
                kit.Disconnect(true);
            kit.Dispose();
        }
    }
}
