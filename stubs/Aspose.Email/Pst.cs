// Stands in for the PST writer of Aspose.Email (namespace Aspose.Email.Storage.Pst).
// No package writes real PST files, so the "PST" is a ZIP archive at the given path:
//   "<folder path>/.folder"  text: the folder's container class (one entry per folder)
//   "<folder path>/<n>.eml"  a message (n counts from 1 per folder); ".vcf" contact, ".ics" calendar
//   ".store"                 text: the store's display name
// The folder path is the folder names under the IPM subtree joined with '/'; the subtree
// itself has the empty path, so its entries have no prefix. The archive is complete after Dispose.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;
using Aspose.Email.Mapi;

namespace Aspose.Email.Storage.Pst
{
    public enum FileFormatVersion { Unicode }

    public enum StandardIpmFolder { IpmSubtree }

    public class PersonalStorage : IDisposable
    {
        internal ZipArchive Zip;
        FolderInfo root;

        public MessageStore Store { get; } = new MessageStore();

        public static PersonalStorage Create(string path, FileFormatVersion version)
        {
            var pst = new PersonalStorage();
            pst.Zip = new ZipArchive(new FileStream(path, FileMode.Create), ZipArchiveMode.Create);
            pst.root = new FolderInfo(pst, "", "IPF.Note");
            return pst;
        }

        public FolderInfo CreatePredefinedFolder(string name, StandardIpmFolder folder)
        {
            return root.AddSubFolder(name);
        }

        public FolderInfo GetPredefinedFolder(StandardIpmFolder folder)
        {
            return root;
        }

        internal void Write(string name, string text)
        {
            Write(name, s => Text(s, text));
        }

        internal static void Text(Stream s, string text)
        {
            var b = Encoding.UTF8.GetBytes(text);
            s.Write(b, 0, b.Length);
        }

        internal void Write(string name, Action<Stream> write)
        {
            using (var s = Zip.CreateEntry(name).Open())
                write(s);
        }

        public void Dispose()
        {
            if (Zip == null)
                return;
            if (Store.DisplayName != null)
                Write(".store", Store.DisplayName);
            Zip.Dispose();
            Zip = null;
        }
    }

    public class MessageStore
    {
        internal string DisplayName;

        public void ChangeDisplayName(string name)
        {
            DisplayName = name;
        }
    }

    public class FolderInfo
    {
        internal PersonalStorage Pst;
        internal string Path;
        int count;
        readonly List<FolderInfo> subFolders = new List<FolderInfo>();
        readonly string name;

        internal FolderInfo(PersonalStorage pst, string path, string containerClass)
        {
            Pst = pst;
            Path = path;
            name = path.Substring(path.LastIndexOf('/') + 1);
            pst.Write(Prefix + ".folder", containerClass);
        }

        string Prefix => Path.Length == 0 ? "" : Path + "/";

        string Add(string ext, Action<Stream> write)
        {
            string name = Prefix + (++count) + ext;
            Pst.Write(name, write);
            return name;
        }

        public string AddMessage(MapiMessage message)
        {
            return Add(".eml", s => message.Message.Mime.WriteTo(s));
        }

        public string AddMapiMessageItem(IMapiMessageItem item)
        {
            if (item is MapiContact contact)
                return Add(".vcf", s => PersonalStorage.Text(s, contact.ToVCardText()));
            if (item is MapiCalendar calendar)
                return Add(".ics", s => PersonalStorage.Text(s, calendar.ToICalendarText()));
            return null;
        }

        public FolderInfo GetSubFolder(string name)
        {
            return subFolders.Find(f => string.Equals(f.name, name, StringComparison.OrdinalIgnoreCase));
        }

        public FolderInfo AddSubFolder(string name)
        {
            return AddSubFolder(name, "IPF.Note");
        }

        public FolderInfo AddSubFolder(string name, string containerClass)
        {
            var folder = GetSubFolder(name);
            if (folder == null)
            {
                folder = new FolderInfo(Pst, Prefix + name, containerClass);
                subFolders.Add(folder);
            }
            return folder;
        }
    }
}
