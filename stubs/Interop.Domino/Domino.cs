// Stands in for the Lotus Notes COM interop (namespace Domino). Notes is a host program
// that can't be had, so this is a plain stand-in that keeps a created database on disk:
//
//   <database path>/            a folder at the path given to CreateFromTemplate
//     0001.txt, 0002.txt, ...   one UTF-8 text file per saved document
//     0001/<file name>          the files embedded into document 0001 (EmbedObject)
//
// A document file holds "Name: value" lines: "Folder: <name>" when the document was put
// in a folder, one line per item set with ReplaceItemValue (dates as yyyy-MM-dd HH:mm:ss),
// and "Attachment: <file name>" per embedded file. If a MIME entity was made, a blank line
// follows, then "MIME <item name>", its headers as "Name: value" lines, "Content-Type: ...",
// a blank line, and the content as text.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace Domino
{
    public enum ACLLEVEL { ACLLEVEL_READER }

    public enum EMBED_TYPE { EMBED_ATTACHMENT }

    public enum MIME_ENCODING { }

    public class NotesSession
    {
        public void Initialize(string password) { }

        public string NotesVersion => "Release 9.0.1";

        public bool ConvertMime { get; set; }

        // the template database; nothing is kept for it
        public NotesDatabase GetDatabase(string server, string file, bool createOnFail) => new NotesDatabase(file);

        public NotesStream CreateStream() => new NotesStream();
    }

    public class NotesSessionClass : NotesSession { }

    public class NotesDatabase
    {
        internal readonly string Path;
        int count;

        internal NotesDatabase(string path) { Path = path; }

        public NotesDatabase CreateFromTemplate(string server, string file, bool inherit, int maxSize)
        {
            Directory.CreateDirectory(file);
            return new NotesDatabase(file) { count = Directory.GetFiles(file, "*.txt").Length };
        }

        // access lists are not kept
        public void GrantAccess(string name, ACLLEVEL level) { }

        public NotesDocument CreateDocument() => new NotesDocument(System.IO.Path.Combine(Path, (++count).ToString("0000")));
    }

    public class NotesDocument
    {
        internal readonly string BasePath;
        internal readonly List<string> Lines = new List<string>();
        NotesMIMEEntity mime;
        string folder;
        bool saved;

        internal NotesDocument(string basePath) { BasePath = basePath; }

        public NotesItem ReplaceItemValue(string name, object value)
        {
            Lines.RemoveAll(l => l.StartsWith(name + ": "));
            Lines.Add(name + ": " + (value is DateTime d ? d.ToString("yyyy-MM-dd HH:mm:ss") : Convert.ToString(value, CultureInfo.InvariantCulture)));
            return new NotesItem();
        }

        public NotesMIMEEntity CreateMIMEEntity(string itemName) => mime = new NotesMIMEEntity(itemName);

        public NotesRichTextItem CreateRichTextItem(string name) => new NotesRichTextItem(this);

        public bool Save(bool force, bool makeResponse, bool markRead)
        {
            saved = true;
            Write();
            return true;
        }

        public void PutInFolder(string folderName, bool createOnFail)
        {
            folder = folderName;
            if (saved)
                Write();
        }

        void Write()
        {
            var text = new StringBuilder();
            if (folder != null)
                text.Append("Folder: " + folder + "\n");
            foreach (string line in Lines)
                text.Append(line + "\n");
            if (mime != null)
                text.Append("\nMIME " + mime.ItemName + "\n" + mime.Headers + "Content-Type: " + mime.ContentType + "\n\n" + mime.Content);
            File.WriteAllText(BasePath + ".txt", text.ToString());
        }
    }

    public class NotesItem { }

    public class NotesMIMEEntity
    {
        internal readonly string ItemName;
        internal readonly StringBuilder Headers = new StringBuilder();
        internal string ContentType, Content;

        internal NotesMIMEEntity(string itemName) { ItemName = itemName; }

        public NotesMIMEHeader CreateHeader(string name) => new NotesMIMEHeader(Headers, name);

        public void SetContentFromBytes(NotesStream stream, string contentType, MIME_ENCODING encoding)
        {
            ContentType = contentType;
            Content = File.ReadAllText(stream.FilePath, Encoding.UTF8);
        }
    }

    public class NotesMIMEHeader
    {
        readonly StringBuilder headers;
        readonly string name;

        internal NotesMIMEHeader(StringBuilder headers, string name)
        {
            this.headers = headers;
            this.name = name;
        }

        public bool SetHeaderVal(string value)
        {
            headers.Append(name + ": " + value + "\n");
            return true;
        }
    }

    public class NotesStream
    {
        internal string FilePath;

        public void Open(string path, string charset) { FilePath = path; }

        public void Close() { }
    }

    public class NotesRichTextItem
    {
        readonly NotesDocument document;

        internal NotesRichTextItem(NotesDocument document) { this.document = document; }

        // keeps a copy of the file beside the document, since the caller deletes its source
        public NotesEmbeddedObject EmbedObject(EMBED_TYPE type, string className, string source, string name)
        {
            string fileName = Path.GetFileName(source);
            Directory.CreateDirectory(document.BasePath);
            File.Copy(source, Path.Combine(document.BasePath, fileName), true);
            document.Lines.Add("Attachment: " + fileName);
            return new NotesEmbeddedObject();
        }
    }

    public class NotesEmbeddedObject { }
}
