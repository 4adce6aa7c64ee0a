// Stands in for Chilkat's Tar class: a replacement that writes .tar.gz archives with
// SharpZipLib. UnlockComponent is a licence check and always answers false.
using System.IO;
using System.Linq;
using System.Text;
using ICSharpCode.SharpZipLib.GZip;
using ICSharpCode.SharpZipLib.Tar;

namespace Chilkat
{
    public class Tar
    {
        string root;

        public bool UnlockComponent(string unlockCode) => false;

        // the archive format name; entries are always written in SharpZipLib's tar format
        public string WriteFormat { get; set; }

        // adds the directory tree, its entries named from the directory's own name down
        public bool AddDirRoot(string dirPath)
        {
            root = Path.GetFullPath(dirPath).TrimEnd(Path.DirectorySeparatorChar);
            return Directory.Exists(root);
        }

        public bool WriteTarGz(string tarGzPath)
        {
            try
            {
                int skip = Path.GetDirectoryName(root).TrimEnd(Path.DirectorySeparatorChar).Length + 1;
                using (var tar = new TarOutputStream(new GZipOutputStream(File.Create(tarGzPath)), Encoding.UTF8))
                {
                    foreach (string dir in new[] { root }.Concat(Directory.GetDirectories(root, "*", SearchOption.AllDirectories)))
                    {
                        var entry = TarEntry.CreateTarEntry(dir.Substring(skip).Replace('\\', '/') + "/");
                        entry.TarHeader.TypeFlag = TarHeader.LF_DIR;
                        tar.PutNextEntry(entry);
                        tar.CloseEntry();
                    }
                    foreach (string file in Directory.GetFiles(root, "*", SearchOption.AllDirectories))
                    {
                        var entry = TarEntry.CreateTarEntry(file.Substring(skip).Replace('\\', '/'));
                        entry.Size = new FileInfo(file).Length;
                        entry.ModTime = File.GetLastWriteTimeUtc(file);
                        tar.PutNextEntry(entry);
                        using (var input = File.OpenRead(file))
                            input.CopyTo(tar);
                        tar.CloseEntry();
                    }
                }
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
