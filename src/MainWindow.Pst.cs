/*
 * Converts a list of mailbox files into one PST store, builds CSV rows from messages, and packs a
 * directory tree into a ZIP archive. MBoxToOutlook creates the store at the destination path. For
 * each source file it works out a folder path below the IPM subtree, finds or creates those
 * folders, and passes the file and its target folder to ReadFolderStructure. It relies on class
 * fields set elsewhere: srcMboxFiles, strSourceDirectory, isCancelClicked and m_PersonalStorage.
 * GetValuesString turns one MapiMessage into six quoted, comma-terminated fields.
 * CompressFilesToZip writes the archive byte by byte, storing file data unchanged and giving sizes
 * and offsets as eight-byte values.
 */
using System;
using System.Collections.Generic;

using System.Data;
using System.Windows.Forms;
using System.IO;
using Aspose.Email.Storage.Pst;
using System.Text;
using Aspose.Email.Mapi;

namespace MBOXConverterWizard
{
    public partial class MainWindow : System.Windows.Forms.Form
    {
        /// <summary>
        /// Runs one whole conversion. The cancel flag is checked before each source file, and an
        /// exception in one file is swallowed so the loop goes on with the next. After the loop it
        /// disposes the store, reports the result, and opens the destination folder in Explorer.
        /// Errors outside the per-file block, such as Create failing on a bad path, land in the
        /// outer catch.
        /// </summary>
        private void MBoxToOutlook()
        {
            try
            {
                // Cleared first so that, if Create throws, the outer catch does not dispose a
                // store left over from an earlier run a second time.
                m_PersonalStorage = null;

                // The store is written to the trimmed destination path, and the root's display
                // name is set to the full path chosen in the save dialog.
                m_PersonalStorage = PersonalStorage.Create(DestinationTextBox.Text.Trim(), FileFormatVersion.Unicode);
                m_PersonalStorage.Store.ChangeDisplayName(saveFileDialog.FileName);
                // Length of the source directory, used below to cut that prefix and the following
                // separator off each file path. Example: with "C:\Mail" (7 characters),
                // "C:\Mail\Work\box" becomes "Work\box".
                int i = strSourceDirectory.Length;

                for (int mailBoxCounter = 0; mailBoxCounter < srcMboxFiles.Count; mailBoxCounter++)
                {

                    try
                    {
                        // Breaking out here still reaches the disposal and the message below,
                        // which then reports that the job was stopped.
                        if (isCancelClicked == true)
                        {
                            break;
                        }

                        Boolean bMacMBoxFile = false;
                        // A result of -1 calls ThreadCleanup, and a result of 1 marks the file as
                        // a Mac mailbox. That flag later makes the last path part be added as a
                        // new subfolder without first looking for an existing one.
                        int returnValue = CheckMboxFile(srcMboxFiles[mailBoxCounter].ToString());
                        
                        if (returnValue == -1)
                        {
                            ThreadCleanup();
                        }
                        else
                            if (returnValue == 1)
                            {
                                bMacMBoxFile = true;
                            }

                        FolderInfo folderPredefined = null;
                        string sSourceDirOnly = string.Empty;
                        // The top folder is named after the last part of the source directory. If
                        // creating it throws, the IPM subtree root itself is used as the top
                        // folder.
                        int position2 = strSourceDirectory.LastIndexOf('\\');
                        if (position2 != -1)
                        {
                            sSourceDirOnly = strSourceDirectory.Substring(position2 + 1);
                            // Only names longer than four characters are checked, so a name made
                            // of nothing but the suffix is never stripped to an empty string.
                            if (sSourceDirOnly.Length > 4)
                            {
                                string Extension = sSourceDirOnly.Substring(sSourceDirOnly.Length - 4, 4);
                                // Replace removes every occurrence of the suffix in the name, not
                                // only the one at the end.
                                if (Extension == Convert.ToChar(46).ToString() + "d" + Convert.ToChar(97) + "t")
                                    sSourceDirOnly = sSourceDirOnly.Replace(Convert.ToChar(46).ToString() + "d" + Convert.ToChar(97) + "t", "");
                            }
                            try
                            {

                                folderPredefined = m_PersonalStorage.CreatePredefinedFolder(sSourceDirOnly, StandardIpmFolder.IpmSubtree);
                            }
                            catch
                            {
                                folderPredefined = m_PersonalStorage.GetPredefinedFolder(StandardIpmFolder.IpmSubtree);
                            }
                        }

                        else
                        {
                            // With no backslash in the source directory, a fixed "Converted Data"
                            // folder is used as the top folder instead.
                            try
                            {
                                folderPredefined = m_PersonalStorage.CreatePredefinedFolder("Converted Data", StandardIpmFolder.IpmSubtree);
                            }
                            catch
                            {
                                folderPredefined = m_PersonalStorage.GetPredefinedFolder(StandardIpmFolder.IpmSubtree);
                            }
                        }

                        // Relative path of this file below the source directory; its
                        // backslash-separated parts become nested folders.
                        string strSubFolder = srcMboxFiles[mailBoxCounter].ToString().Substring(i + 1);

                        // Each Replace removes all occurrences anywhere in the relative path,
                        // including inside folder names, not just at the end.
                        if (strSubFolder.Length > 4)
                        {
                            strSubFolder = strSubFolder.Replace(Convert.ToChar(46).ToString() + "d" + Convert.ToChar(97) + "t", "");
                            strSubFolder = strSubFolder.Replace(Convert.ToChar(46).ToString() + "m" + Convert.ToChar(115) + "f", ""); // = .msf
                            strSubFolder = strSubFolder.Replace(Convert.ToChar(109) + "s" + Convert.ToChar(103), ""); // = msg
                            if (strSubFolder.Length >= 4)
                            {
                                string Extension = strSubFolder.Substring(strSubFolder.Length - 4, 4);
                                if (Extension == Convert.ToChar(46).ToString() + "d" + Convert.ToChar(97) + "t")
                                    strSubFolder = strSubFolder.Replace(Convert.ToChar(46).ToString() + "d" + Convert.ToChar(97) + "t", "");
                            }

                        }

                        // figure out .msf files
                        bool Inbox = false;
                        bool Sent = false;
                        // The whole source path is lower-cased before the suffix test. On a match
                        // the last path part is dropped, so the parent folder becomes the target.
                        // Example: "A\B\name" becomes "A\B".
                        if (srcMboxFiles[mailBoxCounter].ToString().ToLower().EndsWith(Convert.ToChar(46).ToString() + "i" + Convert.ToChar(110) + "b" + Convert.ToChar(111) + "x" + Convert.ToChar(46).ToString() + "m" + Convert.ToChar(115) + "f"))
                        {
                            Inbox = true;
                            int lastIndex = strSubFolder.LastIndexOf('\\');
                            if (lastIndex != -1)
                            {
                                strSubFolder = strSubFolder.Substring(0, lastIndex);
                            }
                        }
                        else
                            if (srcMboxFiles[mailBoxCounter].ToString().ToLower().EndsWith(Convert.ToChar(46).ToString() + "s" + Convert.ToChar(101) + "n" + Convert.ToChar(116) + Convert.ToChar(46).ToString() + "m" + Convert.ToChar(115) + "f"))
                            {
                                // Same trimming as above for the second suffix; this marks the
                                // target for the "Sent Items" branch of the folder walk.
                                Sent = true;
                                int lastIndex = strSubFolder.LastIndexOf('\\');
                                if (lastIndex != -1)
                                {
                                    strSubFolder = strSubFolder.Substring(0, lastIndex);
                                }
                            }

                        // If the source directory has no backslash, the file path's own last
                        // backslash is tried. If both are missing, no subfolders are created and
                        // the top folder stays the target.
                        position2 = strSourceDirectory.LastIndexOf('\\');

                        if (position2 == -1)
                            position2 = srcMboxFiles[mailBoxCounter].ToString().LastIndexOf('\\');

                        if (position2 != -1)
                        {
                            int position = srcMboxFiles[mailBoxCounter].ToString().LastIndexOf('\\');
                            if (position != -1)
                            {
                                // ShortFolderName holds the file name part of the path, cut for
                                // display. Example: a 50-character name keeps its last 40
                                // characters and gains "...", giving 43 characters.
                                string strLocalParentFolder = srcMboxFiles[mailBoxCounter].ToString().Substring(position + 1);
                                string strNewFolder = strLocalParentFolder;
                                if (strNewFolder.Length > 40)
                                {
                                    strNewFolder = strNewFolder.Remove(0, strNewFolder.Length - 40);
                                    strNewFolder = "..." + strNewFolder;
                                }
                                ShortFolderName = strNewFolder;

                            }


                            // Each occurrence is replaced by one character of code zero rather
                            // than removed, so that character remains in the folder names built
                            // below.
                            strSubFolder = strSubFolder.Replace(Convert.ToChar(115) + "n" + Convert.ToChar(97) + "p" + Convert.ToChar(115) + "h" + Convert.ToChar(111) + "t" + Convert.ToChar(95), Convert.ToChar(0).ToString()); // = snapshot_

                            // Walks the path one backslash-separated part at a time. Every part
                            // before the last is looked up under the current folder, created if
                            // absent, and becomes the current folder. Example: for "A\B\C", A and
                            // B are reused or created, then C goes to the final branch.
                            while (true)
                            {
                                position2 = strSubFolder.IndexOf('\\');
                                if (position2 != -1)
                                {
                                    string strFolderName = strSubFolder.Substring(0, position2);
                                    FolderInfo folder = folderPredefined.GetSubFolder(strFolderName);
                                    if (folder == null)
                                        folderPredefined = folderPredefined.AddSubFolder(strFolderName);
                                    else
                                        folderPredefined = folder;
                                    strSubFolder = strSubFolder.Remove(0, position2 + 1);
                                }
                                else
                                {
                                    // For the last part, a Mac mailbox adds a new subfolder.
                                    // Otherwise the Inbox and Sent cases find or create it,
                                    // passing "Inbox" or "Sent Items" as the second argument. In
                                    // any other case no folder is made for the last part, and the
                                    // current folder stays the target.
                                    if (bMacMBoxFile)
                                        folderPredefined = folderPredefined.AddSubFolder(strSubFolder);
                                    else
                                    {
                                        if (Inbox == true)
                                        {
                                            FolderInfo folder = folderPredefined.GetSubFolder(strSubFolder);
                                            if (folder == null)
                                                folderPredefined = folderPredefined.AddSubFolder(strSubFolder, "Inbox");
                                            else
                                                folderPredefined = folder;
                                        }
                                        else
                                            if (Sent == true)
                                            {
                                                FolderInfo folder = folderPredefined.GetSubFolder(strSubFolder);
                                                if (folder == null)
                                                    folderPredefined = folderPredefined.AddSubFolder(strSubFolder, "Sent Items");
                                                else
                                                    folderPredefined = folder;
                                            }
                                    }
                                    break;
                                }
                            }
                        }
                        // The chosen folder, the file index and the full source path are handed to
                        // ReadFolderStructure. Any exception from it or from the steps above is
                        // swallowed by the empty catch, and the loop moves on to the next file.
                        ReadFolderStructure(mailBoxCounter, 0, folderPredefined, "", srcMboxFiles[mailBoxCounter].ToString(), "", null, null, null);

                    }
                    catch
                    {
                    };
                }
                // Disposed before the message and the Explorer window, so the PST file is complete
                // and released by the time the user sees it.
                if (m_PersonalStorage != null)
                    m_PersonalStorage.Dispose();
                string msg;
                if (isCancelClicked == true)
                {
                    msg = "Job has been stopped successfully !\n \n";
                }
                else
                {
                    msg = "PST Conversion done.\n \n";
                }
                msg = msg + "PST can be found here:" + "\n" + DestinationTextBox.Text.Trim();

                string dir_Name = string.Empty;

                // dir_Name keeps everything up to and including the last backslash. Example:
                // "C:\Out\mail.pst" gives "C:\Out\". With no backslash it stays empty,
                // Directory.Exists fails, and Explorer is not started.
                int lastSlashIndex = DestinationTextBox.Text.LastIndexOf('\\');
                if (lastSlashIndex != -1)
                {
                    dir_Name = DestinationTextBox.Text;
                    dir_Name = dir_Name.Remove((lastSlashIndex + 1));
                }

                // Cleanup runs before the message boxes, which block until the user closes them.
                ThreadCleanup();

                DialogResult resultShown = TopMostMessageBox.Show(msg, messageTitle);

                // In demo mode a second box with empty text follows the first one.
                if (isDemoVersion == true)
                {
                    msg = "";
                    DialogResult resultPst = TopMostMessageBox.Show(msg, messageTitle);
                }

                if (Directory.Exists(dir_Name))
                {

                    // Opens Explorer on the folder that holds the new PST.
                    System.Diagnostics.Process.Start("explorer.exe", dir_Name);
                }
               


            }
            catch (Exception err)
            {
                // the PST is completed and released on this path too
                try { if (m_PersonalStorage != null) m_PersonalStorage.Dispose(); }
                catch { }
                // Shows only the exception text, then runs the same cleanup as the normal path.
                MessageBox.Show(err.Message);

                ThreadCleanup();
            }
        }


        


        /// <summary>
        /// Builds one CSV row in this order: delivery time, subject, body, sender address, To and
        /// Cc. Each field is quoted and followed by a comma, so the row ends with a trailing comma.
        /// Each property has its own try, so one that throws, for example a null Subject making
        /// Replace throw, yields an empty quoted field and keeps the columns aligned.
        /// </summary>
        private string GetValuesString(MapiMessage eml)
        {
            string result = string.Empty;
            char DoubleQuote = Convert.ToChar(34);
            char Comma = Convert.ToChar(44);
            try
            {
                DateTime dt;
                try
                {
                    // DateTime.ToString without arguments uses the current culture's format, so
                    // the text differs between machines.
                    dt = eml.DeliveryTime; // value
                    result = result + DoubleQuote + dt.ToString() + DoubleQuote + Comma; // value
                }
                catch
                {
                    result = result + DoubleQuote + DoubleQuote + Comma;
                    // this is written in case eml.DeliveryTime gives an error , atleast an empty column is substituted for correct reading of csv file
                }

                try
                {
                    // Doubling the quotes keeps commas inside the subject valid within the quoted
                    // field. Example: He said "hi" is written as "He said ""hi""".
                    result = result + DoubleQuote + eml.Subject.Replace(DoubleQuote.ToString(), DoubleQuote.ToString() + DoubleQuote) + DoubleQuote + Comma; //value
                }
                catch
                {
                    result = result + DoubleQuote + DoubleQuote + Comma;
                    // this is written in case eml.Subject gives an error , atleast an empty column is substituted for correct reading of csv file
                }

                try
                {
                    string Body = eml.Body;
                    // Commas are removed from the body and it is cut to 32500 characters, so a
                    // long body cannot make a very large cell; its double quotes are then doubled.
                    Body = Body.Replace(Comma.ToString(), string.Empty); 
                    // Quotes are doubled after the cut, so the written field can still exceed
                    // 32500 characters. Example: a body of 32500 quote marks becomes 65000.
                    if (Body.Length > 32500) Body = Body.Remove(32500);
                    Body = Body.Replace(DoubleQuote.ToString(), DoubleQuote.ToString() + DoubleQuote);
                    
                    result = result + DoubleQuote + Body + DoubleQuote + Comma;//value
                }
                catch
                {
                    result = result + DoubleQuote + DoubleQuote + Comma;
                    // this is written in case eml.Body gives an error , atleast an empty column is substituted for correct reading of csv file
                }

                try
                {
                    // Unlike the subject, commas and quotes in addresses are deleted rather than
                    // escaped, so the text differs from the message.
                    result = result + DoubleQuote + eml.SenderEmailAddress.Replace(Comma.ToString(), string.Empty).Replace(DoubleQuote.ToString(),
                                                                                    string.Empty) + DoubleQuote + Comma;//value
                    // SenderEmailAddress and DisplayTo sometimes have commas in them , replacing those.
                }
                catch
                {
                    result = result + DoubleQuote + DoubleQuote + Comma;
                    // this is written in case eml.SenderEmailAddress gives an error , atleast an empty column is substituted for correct reading of csv file
                }

                try
                {
                    result = result + DoubleQuote + eml.DisplayTo.Replace(Comma.ToString(), string.Empty).Replace(DoubleQuote.ToString(), string.Empty) +
                             DoubleQuote + Comma; //value
                    // SenderEmailAddress and DisplayTo sometimes have commas in them , replacing those.
                }
                catch
                {
                    result = result + DoubleQuote + DoubleQuote + Comma;
                    // this is written in case eml.DisplayTo gives an error , atleast an empty column is substituted for correct reading of csv file
                }

                try
                {
                    // The last field also ends with a comma, giving six values and a trailing
                    // separator per row.
                    result = result + DoubleQuote + eml.DisplayCc.Replace(Comma.ToString(), string.Empty).Replace(DoubleQuote.ToString(), string.Empty) +
                             DoubleQuote + Comma;//value
                }
                catch
                {
                    result = result + DoubleQuote + DoubleQuote + Comma;
                    // this is written in case eml.DisplayCc gives an error , atleast an empty column is substituted for correct reading of csv file
                }
            }
            catch
            {
            }
            // If something outside the per-field blocks throws, the row built so far is returned.
            return result;
        } // End of GetValuesString

        // creates zip files from folders
        private void CompressFilesToZip(string inputDir, string zipFilePath)
        {
            // Declared outside the try so the finally block can close the stream whatever fails.
            FileStream fs = null;
            try
            {
                // Holds the start position of each entry's local record, in the order of values.
                // The second pass reads it by index to fill each central record.
                List<long> offset = new List<long>();
                // Lists files and directories at every depth. Both passes iterate this same array,
                // so entry names and order match between them. A missing directory throws here,
                // before any file is created, and the outer catch swallows it.
                string[] values = Directory.GetFileSystemEntries(inputDir, "*", SearchOption.AllDirectories);
                // File.Create overwrites an existing file at the path.
                fs = System.IO.File.Create(zipFilePath);
                byte[] headerInfo = { 0x50, 0x4b, 0x03, 0x04, 0x2D, 0x00, 0x00, 0x08, 0x00, 0x00 };
                foreach (string fileName in values)
                {
                    try
                    {
                        FileInfo fi = new FileInfo(fileName);
                        string entryName = string.Empty;
                        // Makes the name relative by stripping inputDir plus one separator.
                        // Example: inputDir "C:\In" and "C:\In\a\b.txt" give "a\b.txt".
                        entryName = fileName.Remove(0, inputDir.Length + 1);
                        // Each occurrence of character 47 becomes a backslash, the separator this
                        // method also appends to directory names.
                        entryName = entryName.Replace(Convert.ToChar(47).ToString(), Convert.ToChar(92).ToString());
                        // Any entry with the Directory attribute, whatever others it has, is a
                        // folder; those names get a trailing backslash and no file data.
                        if (fi.Attributes.HasFlag(FileAttributes.Directory))
                        {
                            entryName = entryName + Convert.ToChar(92);
                        }
                        // The position is taken before the header bytes are written, because the
                        // central record must point at the start of this entry's record.
                        long header = fs.Position;
                        offset.Add(header);
                        fs.Write(headerInfo, 0, 10);
                        try
                        {
                            // The same fixed four bytes go into every entry, whatever the file's
                            // own times are.
                            byte[] dosTimeDate = { 35, 62, 167, 76 };
                            fs.Write(dosTimeDate, 0, 4);
                        }
                        catch (Exception err)
                        {
                            // A failed write only shows the error text, and the entry continues.
                            DialogResult resulty = System.Windows.Forms.MessageBox.Show(err.Message);
                        }
                        // CRC-32 of the file, 0x00 0x00 0x00 0x00 for directories
                        int length = 0;

                        // The CRC is written low byte first. Example: 0x12345678 becomes 78 56 34
                        // 12. The whole file is read into memory here and read again when its data
                        // is copied.
                        try
                        {
                            if (!fi.Attributes.HasFlag(FileAttributes.Directory))
                            {
                                string sFile = fileName;

                                byte[] fileData = System.IO.File.ReadAllBytes(sFile);
                                uint crc = Crc32.ComputeChecksum(fileData);
                                byte[] checkSum = new byte[4];
                                checkSum[0] = (byte)(crc & 0xFF);
                                checkSum[1] = (byte)((crc >> 8) & 0xFF);
                                checkSum[2] = (byte)((crc >> 16) & 0xFF);
                                checkSum[3] = (byte)((crc >> 24) & 0xFF);

                                fs.Write(checkSum, 0, 4);
                                length = fileData.Length;
                            }
                            else
                            {
                                byte[] checkSum = { 0x00, 0x00, 0x00, 0x00 };
                                fs.Write(checkSum, 0, 4);
                            }
                        }
                        catch
                        {
                        }
                        // compressed and uncompressed size
                        byte[] sizes = { 0xFF, 0xFF, 0xFF, 0xFF, 0xff, 0xff, 0xff, 0xff };
                        // The 32-bit size fields are filled with 0xFF bytes. The real length
                        // follows the name as two eight-byte little-endian values.
                        fs.Write(sizes, 0, 8);
                        string internalFilename = entryName;
                        // The name length goes into two bytes, low byte first, and counts
                        // the UTF-8 bytes written below; a name of 300 bytes gives 2C 01.
                        short FNLength = (short)Encoding.UTF8.GetByteCount(internalFilename);
                        byte lsofL = (byte)FNLength;
                        fs.WriteByte(lsofL);
                        byte msofL = (byte)(FNLength >> 8);
                        fs.WriteByte(msofL);
                        // only need add both sizes in 2 bytes
                        byte[] extrafn = { 0x14, 0x00 };
                        // These two bytes equal the count of bytes written after the name: 4 + 8 +
                        // 8 = 20 here, and 4 + 8 + 8 + 8 = 28 in the central record, which also
                        // carries the offset.
                        fs.Write(extrafn, 0, 2);
                        // write filename without any trailing zero
                        byte[] encoded = Encoding.UTF8.GetBytes(internalFilename);
                        // Encoded with the same UTF-8 encoder used for the length count, so the
                        // length matches the bytes written.
                        fs.Write(encoded, 0, encoded.Length);
                        byte[] extra_atts = { 0x01, 0x00, 0x10, 0x00 };
                        fs.Write(extra_atts, 0, 4);

                        // Little-endian length of the file data, zero for directories. Example:
                        // 300 bytes gives 2C 01 00 00.
                        byte[] newSize = new byte[4];
                        newSize[3] = (byte)(length >> 24 & 0xFF);
                        newSize[2] = (byte)(length >> 16 & 0xFF);
                        newSize[1] = (byte)(length >> 8 & 0xFF);
                        newSize[0] = (byte)(length & 0xFF);

                        // Both sizes get the same value followed by four zero high bytes, because
                        // the data is stored without compression.
                        fs.Write(newSize, 0, 4);
                        byte[] sizeHighBytes = { 0x00, 0x00, 0x00, 0x00 };

                        fs.Write(sizeHighBytes, 0, 4);
                        fs.Write(newSize, 0, 4);
                        fs.Write(sizeHighBytes, 0, 4);

                        // The file's bytes follow the record unchanged; directories have no data.
                        if (!fi.Attributes.HasFlag(FileAttributes.Directory))
                        {
                            string sFile = fileName;
                            byte[] fileData = System.IO.File.ReadAllBytes(sFile);
                            fs.Write(fileData, 0, fileData.Length);
                        }
                    }
                    catch { }
                }

                // Start of the central records, needed later for both their total size and their
                // position.
                long centralOffset = fs.Position;

                byte[] CentralHeader = { 0x50, 0x4B, 0x01, 0x02, 0x2D, 0x00, 0x0A, 0x00, 0x00, 0x08, 0x00, 0x00 };
                int counter = 0;
                // Rebuilds each name exactly as the first pass did. If the two passes differed,
                // names in the central records would not match the local ones.
                foreach (string fileName in values)
                {
                    try
                    {
                        FileInfo fi = new FileInfo(fileName);
                        string entryName = string.Empty;
                        entryName = fileName.Remove(0, inputDir.Length + 1);
                        entryName = entryName.Replace(Convert.ToChar(47).ToString(), Convert.ToChar(92).ToString());
                        if (fi.Attributes.HasFlag(FileAttributes.Directory))
                            entryName = entryName + Convert.ToChar(92);
                        fs.Write(CentralHeader, 0, 12);
                        try
                        {
                            byte[] dosTimeDate = { 35, 62, 167, 76 };
                            fs.Write(dosTimeDate, 0, 4);
                        }
                        catch (Exception err)
                        {
                            DialogResult resulty = System.Windows.Forms.MessageBox.Show(err.Message);
                        }
                        // CRC-32 of the file, 0x00 0x00 0x00 0x00 for directories
                        int length = 0;

                        try
                        {
                            if (!fi.Attributes.HasFlag(FileAttributes.Directory))
                            {
                                string sFile = fileName;

                                byte[] fileData = System.IO.File.ReadAllBytes(sFile);
                                uint crc = Crc32.ComputeChecksum(fileData);
                                byte[] checkSum = new byte[4];
                                checkSum[0] = (byte)(crc & 0xFF);
                                checkSum[1] = (byte)((crc >> 8) & 0xFF);
                                checkSum[2] = (byte)((crc >> 16) & 0xFF);
                                checkSum[3] = (byte)((crc >> 24) & 0xFF);

                                fs.Write(checkSum, 0, 4);
                                length = fileData.Length;
                            }
                            else
                            {
                                byte[] checkSum = { 0x00, 0x00, 0x00, 0x00 };
                                fs.Write(checkSum, 0, 4);
                            }
                        }
                        catch
                        {
                        }
                        // compressed and uncompressed size
                        byte[] sizes = { 0xFF, 0xFF, 0xFF, 0xFF, 0xff, 0xff, 0xff, 0xff };
                        fs.Write(sizes, 0, 8);
                        string internalFilename = entryName;
                        short FNLength = (short)Encoding.UTF8.GetByteCount(internalFilename);
                        byte lsofL = (byte)FNLength;
                        fs.WriteByte(lsofL);
                        byte msofL = (byte)(FNLength >> 8);
                        fs.WriteByte(msofL);
                        // only need add both sizes in 2 bytes
                        byte[] extrafn = { 0x1c, 0x00 };
                        fs.Write(extrafn, 0, 2);
                        byte[] extracomments = { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
                        fs.Write(extracomments, 0, 8);
                        byte[] extraAttrs = { 0xed, 0x41, 0xff, 0xff, 0xff, 0xff };
                        fs.Write(extraAttrs, 0, 6);
                        // write filename without any trailing zero
                        byte[] encoded = Encoding.UTF8.GetBytes(internalFilename);
                        fs.Write(encoded, 0, encoded.Length);
                        byte[] extra_atts = { 0x01, 0x00, 0x18, 0x00 };
                        fs.Write(extra_atts, 0, 4);

                        byte[] newSize = new byte[4];
                        newSize[3] = (byte)(length >> 24 & 0xFF);
                        newSize[2] = (byte)(length >> 16 & 0xFF);
                        newSize[1] = (byte)(length >> 8 & 0xFF);
                        newSize[0] = (byte)(length & 0xFF);

                        fs.Write(newSize, 0, 4);
                        byte[] sizeHighBytes = { 0x00, 0x00, 0x00, 0x00 };

                        fs.Write(sizeHighBytes, 0, 4);
                        fs.Write(newSize, 0, 4);
                        fs.Write(sizeHighBytes, 0, 4);

                        // The recorded start of this entry's local record, as eight bytes low
                        // first. Example: 300 gives 2C 01 00 00 00 00 00 00.
                        byte[] offsetBytes = new byte[8];
                        offsetBytes[7] = (byte)((offset[counter] >> 56) & 0xFF);
                        offsetBytes[6] = (byte)((offset[counter] >> 48) & 0xFF);
                        offsetBytes[5] = (byte)((offset[counter] >> 40) & 0xFF);
                        offsetBytes[4] = (byte)((offset[counter] >> 32) & 0xFF);
                        offsetBytes[3] = (byte)((offset[counter] >> 24) & 0xFF);
                        offsetBytes[2] = (byte)((offset[counter] >> 16) & 0xFF);
                        offsetBytes[1] = (byte)((offset[counter] >> 8) & 0xFF);
                        offsetBytes[0] = (byte)((offset[counter] >> 0) & 0xFF);

                        fs.Write(offsetBytes, 0, 8);
                        // The counter advances once per entry, also when its record fails, so
                        // each record picks the offset recorded for the same entry.
                        counter++;
                    }
                    catch
                    {
                        counter++;
                    }
                }

                // End of the central records. Since nothing is written between this and the next
                // block, it is also where that block begins.
                long centralOffsetEnd = fs.Position;

                byte[] centralEnd = { 0x50, 0x4b, 0x06, 0x06, 0x2c, 0x00, 0x00, 0x00, 0x00, 0x00,
                                      0x00, 0x00, 0x2d, 0x00, 0x0a, 0x00};

                try
                {
                    fs.Write(centralEnd, 0, centralEnd.Length);
                }
                catch
                { }

                byte[] padding = { 0, 0, 0, 0, 0, 0, 0, 0 };
                fs.Write(padding, 0, 8);

                // The entry count comes from offset.Count, so entries that failed before their
                // position was recorded are not counted. It is written twice, each time as four
                // bytes plus four zero bytes. Example: 3 entries give 03 00 00 00 00 00 00 00.
                byte[] itemLength = new byte[4];
                itemLength[3] = (byte)((offset.Count >> 24) & 0xFF);
                itemLength[2] = (byte)((offset.Count >> 16) & 0xFF);
                itemLength[1] = (byte)((offset.Count >> 8) & 0xFF);
                itemLength[0] = (byte)((offset.Count >> 0) & 0xFF);
                fs.Write(itemLength, 0, 4);
                fs.Write(padding, 0, 4);

                fs.Write(itemLength, 0, 4);
                fs.Write(padding, 0, 4);

                // Total size of the central records. Example: start 1000 and end 1300 give 300,
                // written as 2C 01 followed by six zero bytes.
                byte[] centralLength = new byte[8];
                centralLength[7] = (byte)(((centralOffsetEnd - centralOffset) >> 56) & 0xFF);
                centralLength[6] = (byte)(((centralOffsetEnd - centralOffset) >> 48) & 0xFF);
                centralLength[5] = (byte)(((centralOffsetEnd - centralOffset) >> 40) & 0xFF);
                centralLength[4] = (byte)(((centralOffsetEnd - centralOffset) >> 32) & 0xFF);
                centralLength[3] = (byte)(((centralOffsetEnd - centralOffset) >> 24) & 0xFF);
                centralLength[2] = (byte)(((centralOffsetEnd - centralOffset) >> 16) & 0xFF);
                centralLength[1] = (byte)(((centralOffsetEnd - centralOffset) >> 8) & 0xFF);
                centralLength[0] = (byte)(((centralOffsetEnd - centralOffset) >> 0) & 0xFF);
                fs.Write(centralLength, 0, 8);

                byte[] centralOffsetByte = new byte[8];
                centralOffsetByte[7] = (byte)((centralOffset >> 56) & 0xFF);
                centralOffsetByte[6] = (byte)((centralOffset >> 48) & 0xFF);
                centralOffsetByte[5] = (byte)((centralOffset >> 40) & 0xFF);
                centralOffsetByte[4] = (byte)((centralOffset >> 32) & 0xFF);
                centralOffsetByte[3] = (byte)((centralOffset >> 24) & 0xFF);
                centralOffsetByte[2] = (byte)((centralOffset >> 16) & 0xFF);
                centralOffsetByte[1] = (byte)((centralOffset >> 8) & 0xFF);
                centralOffsetByte[0] = (byte)((centralOffset >> 0) & 0xFF);
                fs.Write(centralOffsetByte, 0, 8);

                byte[] zipmagic64 = { 0x50, 0x4b, 0x06, 0x07 };

                try
                {
                    fs.Write(zipmagic64, 0, zipmagic64.Length);
                }
                catch
                {
                }

                fs.Write(padding, 0, 4);

                // The array is reused and now holds centralOffsetEnd, the position where the block
                // written after the central records starts.
                centralOffsetByte[7] = (byte)((centralOffsetEnd >> 56) & 0xFF);
                centralOffsetByte[6] = (byte)((centralOffsetEnd >> 48) & 0xFF);
                centralOffsetByte[5] = (byte)((centralOffsetEnd >> 40) & 0xFF);
                centralOffsetByte[4] = (byte)((centralOffsetEnd >> 32) & 0xFF);
                centralOffsetByte[3] = (byte)((centralOffsetEnd >> 24) & 0xFF);
                centralOffsetByte[2] = (byte)((centralOffsetEnd >> 16) & 0xFF);
                centralOffsetByte[1] = (byte)((centralOffsetEnd >> 8) & 0xFF);
                centralOffsetByte[0] = (byte)((centralOffsetEnd >> 0) & 0xFF);
                fs.Write(centralOffsetByte, 0, 8);

                fs.WriteByte(1);
                fs.Write(padding, 0, 3);

                byte[] zipmagicend = { 0x50, 0x4b, 0x05, 0x06 };
                try
                {
                    fs.Write(zipmagicend, 0, zipmagicend.Length);
                }
                catch
                {
                }

                byte[] zipEnd = { 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0x00, 0x00 };
                try
                {
                    fs.Write(zipEnd, 0, zipEnd.Length);
                }
                catch
                {
                }
                // Closing again in finally is harmless, because a FileStream can be closed more
                // than once.
                fs.Close();
            }
            catch
            { }
            finally
            {
                // an exception on the way does not leave the file open
                if (fs != null)
                    fs.Close();
            }
        }
    }
}
