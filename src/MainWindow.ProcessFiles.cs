/*
 * Converts the mailbox files listed in srcMboxFiles one at a time, in list order.
 * ProcessFilesLocal writes them into local output folders, and ProcessFiles sends them to folders
 * on an IMAP server. For each file, CheckMboxFile decides whether the file's own name becomes a
 * folder level. A relative path is then built from the part of the file path after
 * strSourceDirectory, and ReadFolderStructure is called with the resulting target. Both loops
 * share form fields: isCancelClicked stops them between files, ShortFolderName and CurrentMboxPath
 * carry the current file's name, and ThreadCleanup ends the job. The local run also zips its
 * working tree through SaveErrorReport and deletes it before the completion message.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using Aspose.Email.Clients.Exchange.WebService;
using System.IO.Compression;

namespace MBOXConverterWizard
{
	/// <summary>
	/// Summary description for MainWindow.
	/// </summary>
    public partial class MainWindow : System.Windows.Forms.Form
	{
        /// <summary>
        /// Builds a folder tree for each file under a working folder,
        /// DestinationTextBox.Text\strImportFiles\&lt;source folder name&gt;. It adds one subfolder
        /// per directory level of the file's path below strSourceDirectory, plus one for the file
        /// name itself when CheckMboxFile returns 1. An error on one file is shown and the loop
        /// moves on to the next. After the last index the working tree is zipped and removed, a
        /// summary is shown and Explorer opens the destination.
        /// </summary>
        private void ProcessFilesLocal()
        {
            try
            {
                // Each entry in srcMboxFiles is expected to start with strSourceDirectory followed
                // by a separator. The Substring(baseDirLength + 1) calls below rely on this and
                // throw for a shorter entry, which the per-file catch then reports.
                int baseDirLength = strSourceDirectory.Length;
                int strIndex = 0;

                while (strIndex < srcMboxFiles.Count)
                {
                    try
                    {
                        // Cancellation is checked only at the start of a file, so a file already
                        // passed to ReadFolderStructure is not interrupted from here. A break here
                        // also skips the last-index block, so a job stopped before its last file
                        // leaves the strImportFiles folder in place with no ZIP.
                        if (isCancelClicked == true) break;

                        bool bMacMBoxFile = false;

                        // Result -1 means the file could not be opened and CheckMboxFile has set
                        // isCancelClicked. ThreadCleanup then runs now, the rest of this pass
                        // still goes on with the same file, and the next pass breaks. Result 1
                        // makes the file name a folder level below; 0 (a path ending in "archive")
                        // does not.
                        int MboxCheckResult = CheckMboxFile(srcMboxFiles[strIndex].ToString());
                        if (MboxCheckResult == -1)
                        {
                            ThreadCleanup();
                        }
                        else if (MboxCheckResult == 1)
                        {
                            bMacMBoxFile = true;
                        }

                        string strPstFileNamex = string.Empty;
                        // Splits the file name from its directory and then drops the extension,
                        // e.g. "Inbox.pst" becomes "Inbox"; ShortFolderName
                        // keeps the name with the extension.
                        int iBeginGetFileName = srcMboxFiles[strIndex].ToString().LastIndexOf('\\');
                        // When the path has no backslash, strPstFileNamex stays empty and
                        // ShortFolderName keeps the previous file's value, which the final report
                        // name then uses.
                        if ((iBeginGetFileName) != -1)
                        {
                            strPstFileNamex = srcMboxFiles[strIndex].ToString().Substring((iBeginGetFileName + 1));
                            ShortFolderName = strPstFileNamex;
                            iBeginGetFileName = strPstFileNamex.LastIndexOf('.');
                            if ((iBeginGetFileName) != -1)
                                strPstFileNamex = strPstFileNamex.Substring(0, iBeginGetFileName);
                        }


                        string strPstFolder = string.Empty;
                        string strSrcDirectory = string.Empty;

                        // The working folder is named after the last segment of
                        // strSourceDirectory, e.g. "C:\Mail\Src" gives "Src". If
                        // strSourceDirectory has no backslash, output goes straight into
                        // DestinationTextBox.Text and no working folder is made.
                        int iBeginGetFolderName = strSourceDirectory.LastIndexOf('\\');
                        if ((iBeginGetFolderName) != -1)
                        {
                            strSrcDirectory = strSourceDirectory.Substring((iBeginGetFolderName + 1));

                            // The test is Length > 4, so a segment of exactly four characters is
                            // never changed. When the last four characters equal Name.cs_pst,
                            // Replace removes every occurrence of that text in the segment, not
                            // only the ending.
                            if (strSrcDirectory.Length > 4)
                            {
                                string strlast4 = strSrcDirectory.Substring(strSrcDirectory.Length - 4, 4);
                                if (strlast4 == Name.cs_pst)
                                    strSrcDirectory = strSrcDirectory.Replace(Name.cs_pst, "");
                            }

                            strPstFolder = strSrcDirectory;

                            try
                            {
                                // Output goes under "<target>\<strImportFiles>\<source folder
                                // name>"; after the last file SaveErrorReport packs it into the
                                // ZIP and it is deleted.
                                string strFolderToCreate = DestinationTextBox.Text + "\\" + strImportFiles + "\\" + strPstFolder;
                                // strPstFolder now holds the full working path and is the root
                                // that the subfolder loop below appends to. A failure to create it
                                // is swallowed; Directory.CreateDirectory on a subfolder later
                                // creates any missing parents.
                                strPstFolder = strFolderToCreate;
                                bool bFileExists = System.IO.Directory.Exists(strFolderToCreate);
                                if (!bFileExists)
                                {
                                    DirectoryInfo objDirectory = Directory.CreateDirectory(strFolderToCreate);
                                }
                            }
                            catch
                            { }
                        }
                        else
                            strPstFolder = DestinationTextBox.Text;

                        // Gives the file's path relative to strSourceDirectory. For example,
                        // "C:\Mail\Src\Work\Inbox" with the 11-character base "C:\Mail\Src" gives
                        // Substring(12) = "Work\Inbox". A Name.cs_pst match at the end removes all
                        // its occurrences, as above.
                        string strPath = srcMboxFiles[strIndex].ToString().Substring(baseDirLength + 1);
                        if (strPath.Length > 4)
                        {
                            string strlast4 = strPath.Substring(strPath.Length - 4, 4);
                            if (strlast4 == Name.cs_pst)
                            {
                                strPath = strPath.Replace(Name.cs_pst, "");
                            }
                        }

                        // This index only decides whether the loop runs at all: it runs when
                        // either path contains a backslash. Inside the loop the same variable is
                        // reused for positions in strPath.
                        iBeginGetFolderName = strSourceDirectory.LastIndexOf('\\');
                        if (iBeginGetFolderName == -1)
                            iBeginGetFolderName = srcMboxFiles[strIndex].ToString().LastIndexOf('\\');

                        if (iBeginGetFolderName != -1)
                        {
                            // Each pass takes the first segment off strPath and creates it under
                            // strPstFolder if it is missing, so "Work\Inbox" adds "Work" and
                            // leaves "Inbox". The loop always ends through the break in the else
                            // branch, once no backslash remains.
                            while (iBeginGetFolderName != -1)
                            {
                                iBeginGetFolderName = strPath.IndexOf('\\');
                                if (iBeginGetFolderName != -1)
                                {
                                    string strFolder = strPath.Substring(0, iBeginGetFolderName);
                                    if (!System.IO.Directory.Exists(strPstFolder + "\\" + strFolder))
                                    {
                                        strPstFolder = strPstFolder + "\\" + strFolder;
                                        DirectoryInfo objDirectory = Directory.CreateDirectory(strPstFolder);
                                    }
                                    else
                                        strPstFolder = strPstFolder + "\\" + strFolder;

                                    strPath = strPath.Remove(0, iBeginGetFolderName + 1);

                                }
                                else
                                {
                                    string strFolder = strPath;

                                    // The last segment, the file name, becomes a folder only for a
                                    // result of 1. Traced: Dest\Imp\Src becomes Dest\Imp\Src\Work,
                                    // then Dest\Imp\Src\Work\Inbox; an archive file stops at
                                    // Dest\Imp\Src\Work.
                                    if (bMacMBoxFile == true)
                                    {
                                        if (!System.IO.Directory.Exists(strPstFolder + "\\" + strFolder))
                                        {
                                            strPstFolder = strPstFolder + "\\" + strFolder;
                                            DirectoryInfo objDirectory = Directory.CreateDirectory(strPstFolder);
                                        }
                                        else
                                            strPstFolder = strPstFolder + "\\" + strFolder;
                                    }

                                    break;
                                }
                            }
                        }
                        // strPstFolder is the deepest folder built above. The file's index and
                        // full source path go along with it, and any exception from here or above
                        // lands in the catch below.
                        ReadFolderStructure(strIndex, 22, null, strPstFolder, srcMboxFiles[strIndex].ToString(), "", null, null, null);
                    }
                    catch (Exception ex)
                    {
                        // The file is left out and the user is told why; the other files go on.
                        TopMostMessageBox.Show(ex.Message, messageTitle);
                    }

                    // Runs inside the loop right after the last file, so it also runs when that
                    // file failed or was the one being processed when cancel was clicked.
                    if (strIndex == srcMboxFiles.Count - 1)
                    {
                        try
                        {
                            string strBasePSTName = ShortFolderName;
                            // Strips the extension from the last file name recorded in
                            // ShortFolderName.
                            int nName = strBasePSTName.LastIndexOf(".");
                            if ((nName) != -1)
                            {
                                strBasePSTName = strBasePSTName.Remove(nName, (strBasePSTName.Length - nName));
                            }

                            // The date has month and day without leading zeros, and the prefix
                            // becomes DestinationTextBox.Text\PST_Error-<date>_for-<name>.
                            // strReportFolder, the destination itself, is the folder handed over
                            // to be packed.
                            DateTime oDateTimeNow = System.DateTime.Now;
                            string date = oDateTimeNow.ToString("yyyy-M-d");
                            string reporthead = "PST_Error-" + date + "_for-";

                            string reportfile = DestinationTextBox.Text + "\\" + reporthead + strBasePSTName;
                            string strReportFolder = DestinationTextBox.Text;

                            SaveErrorReport(strReportFolder, reportfile);
                        }
                        catch
                        { }

                        // Delete Error Report dir...
                        try
                        {
                            // The working folder is deleted recursively even when the ZIP step
                            // failed, because that failure is swallowed above. SetServerState(-2)
                            // is called just before the deletion.
                            string strPathFolder = DestinationTextBox.Text + "\\" + strImportFiles;
                            SetServerState(-2);
                            System.IO.Directory.Delete(strPathFolder, true);
                        }
                        catch
                        { }
                    }
                    strIndex++;
                }

                // Reached after the last file or after a cancel break. With an empty srcMboxFiles
                // the loop never runs, and the success message appears with no report and no
                // deletion.
                string strMsg;
                if (isCancelClicked == true) strMsg = "Job has been stopped successfully !"; else strMsg = "Data has been converted successfully. ";
                strMsg += String.Concat("\n\nPST Path:  ", DestinationTextBox.Text.Trim());

                string strFolderToOpen = DestinationTextBox.Text;
                // ThreadCleanup runs before the message boxes, so the mailbox writer is already
                // closed and the status line cleared while the user reads them.
                ThreadCleanup();
                DialogResult r = TopMostMessageBox.Show(strMsg, messageTitle);
                // isDemoVersion adds a second message after the first one
                // whenever errors were recorded.
                if (isDemoVersion == true)
                {
                    strMsg = "PST has been converted successfully but has some errors.\n\nPlease, check the PST Report !";
                    DialogResult r2 = TopMostMessageBox.Show(strMsg, messageTitle);
                }
                // Explorer is started only when the destination folder exists.
                if (Directory.Exists(strFolderToOpen))
                {
                    System.Diagnostics.Process.Start("explorer", strFolderToOpen);
                }
            }
            catch (Exception ex)
            {
                // This outer handler only shows the message text; it does not call ThreadCleanup.
                DialogResult r = MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Sends every source file to an IMAP server, using the client that advancedCheckBox
        /// selects. Chilkat.Imap is connected, logged in and asked to create the target mailbox
        /// before any file is read; the Aspose ImapClient is only constructed here. Each file's
        /// relative path is turned into a backslash-separated folder path under
        /// DestinationTextBox.Text and passed, with the open client, to ReadFolderStructure. No
        /// folders are created on disk, and an error on any one file ends the whole job.
        /// </summary>
        private void ProcessFiles()
        {
            // Only the client chosen by advancedCheckBox is created and the other stays null. Each
            // client goes to ReadFolderStructure in its own argument position.
            Chilkat.Imap imap = null;
            Aspose.Email.Clients.Imap.ImapClient ipmap = null;

            try
            {
                // bEnable records whether the Chilkat session is usable. It starts true, so the
                // Aspose branch never fails on it.
                bool bEnable = true;
                if (advancedCheckBox.Checked)
                {
                    try
                    {
                        //Now, create an IMAP object

                        imap = new Chilkat.Imap();
                        //Put something in!
                        imap.UnlockComponent("string");
                    }
                    catch
                    {
                        MessageBoxButtons messageBoxButtons = MessageBoxButtons.OK;
                        // The exception text is not shown here, only a fixed message, and the
                        // method returns before any file is touched.
                        DialogResult result = MessageBox.Show("Cannot load IMAP module!", messageTitle, messageBoxButtons, MessageBoxIcon.Error);
                        return;
                    }

                    // Set SSL protocol
                    imap.Ssl = true;

                    // The port is set along with SSL before Connect opens the connection to
                    // imapServer.
                    imap.Port = port;
                    //Connect to the server/port
                    bEnable = imap.Connect(imapServer);

                    if (bEnable == true)
                    {
                        // Login is tried only after Connect succeeded, so a failure in either step
                        // leaves bEnable false.
                        bEnable = imap.Login(userName, password);
                    }
                    if (bEnable == false)
                    {
                        imap.Disconnect();
                        MessageBoxButtons messageBoxButtons = MessageBoxButtons.OK;
                        // formatIndex picks the warning text; other values
                        // show no message but still end the job.
                        if (formatIndex == 22 || formatIndex == 23)
                        {
                            DialogResult result = MessageBox.Show("IMAP Server, User Name or password, is/are not valid.", messageTitle, messageBoxButtons, MessageBoxIcon.Warning);
                        }
                        else if (formatIndex == 24)
                        {
                            DialogResult result = MessageBox.Show("Please check the IMAP server name and the user name.", messageTitle, messageBoxButtons, MessageBoxIcon.Warning);
                        }
                        else if (formatIndex == 25)
                        {
                            DialogResult result = MessageBox.Show("Cannot connect to the server !", messageTitle, messageBoxButtons, MessageBoxIcon.Warning);
                        }
                        // ThreadCleanup gives the window back before returning; the files are not
                        // read.
                        ThreadCleanup();
                        return;
                    }

                    //Create Mailbox
                    try
                    {
                        string strNewFolder = DestinationTextBox.Text;
                        // If the target cannot be created at the top level it is retried under
                        // "INBOX.", e.g. "Backup" becomes "INBOX.Backup"; only that second form
                        // calls SetTargetFolder and sets isFolderExist.
                        bEnable = imap.CreateMailbox(strNewFolder);
                        if (bEnable == false)
                        {
                            strNewFolder = "INBOX." + DestinationTextBox.Text;
                            bEnable = imap.CreateMailbox(strNewFolder);
                            if (bEnable == true)
                            {
                                SetTargetFolder(strNewFolder);
                                isFolderExist = true;
                            }
                        }
                    }
                    catch
                    { }
                    // bEnable is false here only when the calls above returned false. An exception
                    // from the first CreateMailbox keeps the true value from Login, and the run
                    // continues.
                    if (bEnable == false)
                    {
                        MessageBoxButtons messageBoxButtons = MessageBoxButtons.OK;
                        if (formatIndex == 22 || formatIndex == 23)
                            MessageBox.Show("IMAP Server, User Name or password, is/are not valid.", messageTitle, messageBoxButtons, MessageBoxIcon.Warning);
                        else if (formatIndex == 24)
                            MessageBox.Show("Please check the IMAP server name and the user name.", messageTitle, messageBoxButtons, MessageBoxIcon.Warning);
                        else if (formatIndex == 25)
                            MessageBox.Show("Cannot connect to the server !", messageTitle, messageBoxButtons, MessageBoxIcon.Warning);
                        imap.Disconnect();
                        ThreadCleanup();
                        return;
                    }
                }
                else
                {
                    try
                    {
                        // Server, port and credentials are given in one constructor call. Any
                        // failure is reported with the same formatIndex-based text that a Chilkat
                        // login failure uses.
                        ipmap = new Aspose.Email.Clients.Imap.ImapClient(imapServer, port, userName, password);
                        ipmap.Timeout = 400000;
                    }
                    catch
                    {
                        MessageBoxButtons messageBoxButtons = MessageBoxButtons.OK;
                        if (formatIndex == 22 || formatIndex == 23)
                            MessageBox.Show("IMAP Server, User Name or password, is/are not valid.", messageTitle, messageBoxButtons, MessageBoxIcon.Warning);
                        else if (formatIndex == 24)
                            MessageBox.Show("Please check the IMAP server name and the user name.", messageTitle, messageBoxButtons, MessageBoxIcon.Warning);
                        else if (formatIndex == 25)
                            MessageBox.Show("Cannot connect to the server !", messageTitle, messageBoxButtons, MessageBoxIcon.Warning);
                        ThreadCleanup();
                        return;
                    }
                }

                // From here the loop follows ProcessFilesLocal in its use of baseDirLength,
                // cancellation and CheckMboxFile, but it only builds path strings.
                int baseDirLength = strSourceDirectory.Length;
                int strIndex = 0;
                while (strIndex < srcMboxFiles.Count)
                {
                    try
                    {
                        if (isCancelClicked == true) break;

                        bool bMacMBoxFile = false;

                        int MboxCheckResult = CheckMboxFile(srcMboxFiles[strIndex].ToString());
                        if (MboxCheckResult == -1)
                        {
                            ThreadCleanup();
                        }
                        else if (MboxCheckResult == 1)
                        {
                            bMacMBoxFile = true;
                        }
                        if (advancedCheckBox.Checked)
                        {
                            string strPSTFolder = string.Empty;
                            // The same relative path as in ProcessFilesLocal, e.g. "Work\Inbox"
                            // for "C:\Mail\Src\Work\Inbox" with base "C:\Mail\Src". A Name.cs_pst
                            // ending removes all occurrences of that text.
                            string strPath = srcMboxFiles[strIndex].ToString().Substring(baseDirLength + 1);

                            if (strPath.Length > 4)
                            {
                                string strlast4 = strPath.Substring(strPath.Length - 4, 4);
                                if (strlast4 == Name.cs_pst)
                                    strPath = strPath.Replace(Name.cs_pst, "");
                            }

                            int iBeginGetFolderName = strSourceDirectory.LastIndexOf('\\');
                            if (iBeginGetFolderName == -1)
                                iBeginGetFolderName = srcMboxFiles[strIndex].ToString().LastIndexOf('\\');

                            if (iBeginGetFolderName != -1)
                            {
                                // ShortFolderName holds the file name with its extension. For
                                // example, a 50-character name loses its first 10 characters and
                                // gets "..." in front, 43 characters in all. A path with no
                                // backslash leaves the previous value in place.
                                int iBeginGetFolderFilePath2 = srcMboxFiles[strIndex].ToString().LastIndexOf('\\');
                                if (iBeginGetFolderFilePath2 != -1)
                                {
                                    string strBaseFilePath = srcMboxFiles[strIndex].ToString().Substring(iBeginGetFolderFilePath2 + 1);

                                    // Keep only the last 40 characters of the file name.
                                    string strBaseFilePath2 = strBaseFilePath;
                                    if (strBaseFilePath2.Length > 40)
                                    {
                                        strBaseFilePath2 = strBaseFilePath2.Remove(0, strBaseFilePath2.Length - 40);
                                        strBaseFilePath2 = "..." + strBaseFilePath2;

                                    }
                                    ShortFolderName = strBaseFilePath2;
                                }
                                // "^EcdmeFS^" is replaced with a backslash before splitting, so it
                                // adds a folder level. For example, "Work^EcdmeFS^Sub\Inbox"
                                // becomes "Work\Sub\Inbox".
                                strPath = strPath.Replace("^EcdmeFS^", "\\");

                                // Every segment except the last is appended with a trailing
                                // backslash, and the last one, the file name, is added only for a
                                // result of 1. Traced: "Work\Sub\Inbox" gives "Work\Sub\Inbox" for
                                // result 1 and "Work\Sub\" for an archive file.
                                while (iBeginGetFolderName != -1)
                                {
                                    iBeginGetFolderName = strPath.IndexOf('\\');
                                    if (iBeginGetFolderName != -1)
                                    {
                                        string strFolder = strPath.Substring(0, iBeginGetFolderName);
                                        strPSTFolder = strPSTFolder + strFolder + "\\";
                                        strPath = strPath.Remove(0, iBeginGetFolderName + 1);
                                    }
                                    else
                                    {
                                        if (bMacMBoxFile == true)
                                            strPSTFolder += strPath;
                                        break;
                                    }
                                }
                            }

                            // The trailing separator added by the loop is removed before the path
                            // is joined to the target; a file in the source root that gets no
                            // folder of its own goes into the target itself.
                            if (strPSTFolder.EndsWith("\\"))
                            {
                                strPSTFolder = strPSTFolder.Remove(strPSTFolder.Length - 1);
                            }

                            // For example, destination "Backup" with folder path "Work\Sub" gives
                            // "Backup\Work\Sub".
                            string strDestinationFolder = DestinationTextBox.Text + (strPSTFolder.Length > 0 ? "\\" + strPSTFolder : "");

                            if (bEnable == true)
                            {
                                // CurrentMboxPath is set to the current file
                                // before ReadFolderStructure runs.
                                CurrentMboxPath = srcMboxFiles[strIndex].ToString();
                                // The Chilkat client goes in the eighth argument, with null in the
                                // Aspose slot. The second argument is 21 in both IMAP branches,
                                // against 22 in the local run.
                                ReadFolderStructure(strIndex, 21, null, strDestinationFolder, srcMboxFiles[strIndex].ToString(), "", null, imap, null);
                            }
                            else
                            {
                                MessageBoxButtons messageBoxButtons = MessageBoxButtons.OK;
                                if (formatIndex == 22 || formatIndex == 23)
                                {
                                    DialogResult result = MessageBox.Show("IMAP Server, User Name or password, is/are not valid.", messageTitle, messageBoxButtons, MessageBoxIcon.Warning);
                                }
                                else if (formatIndex == 24)
                                {
                                    DialogResult result = MessageBox.Show("Please check the IMAP server name and the user name.", messageTitle, messageBoxButtons, MessageBoxIcon.Warning);
                                }
                                else if (formatIndex == 25)
                                {
                                    DialogResult result = MessageBox.Show("Cannot connect to the server !", messageTitle, messageBoxButtons, MessageBoxIcon.Warning);
                                }

                                ThreadCleanup();
                                return;
                            }
                        }
                        else
                        {
                            // Builds the same folder path as the Chilkat branch; only the client
                            // passed on at the end differs.
                            string strFolder = string.Empty;
                            string strPath = srcMboxFiles[strIndex].ToString().Substring(baseDirLength + 1);

                            if (strPath.Length > 4)
                            {
                                string strlast4 = strPath.Substring(strPath.Length - 4, 4);
                                if (strlast4 == Name.cs_pst)
                                    strPath = strPath.Replace(Name.cs_pst, "");
                            }

                            int iBeginGetFolderName = strSourceDirectory.LastIndexOf('\\');
                            if (iBeginGetFolderName == -1)
                                iBeginGetFolderName = srcMboxFiles[strIndex].ToString().LastIndexOf('\\');

                            if (iBeginGetFolderName != -1)
                            {
                                int iBeginGetFolderFilePath2 = srcMboxFiles[strIndex].ToString().LastIndexOf('\\');
                                if (iBeginGetFolderFilePath2 != -1)
                                {
                                    string strBaseFilePath = srcMboxFiles[strIndex].ToString().Substring(iBeginGetFolderFilePath2 + 1);


                                    // Keep only the last 40 characters of the file name.
                                    string strBaseFilePath2 = strBaseFilePath;
                                    if (strBaseFilePath2.Length > 40)
                                    {
                                        strBaseFilePath2 = strBaseFilePath2.Remove(0, strBaseFilePath2.Length - 40);
                                        strBaseFilePath2 = "..." + strBaseFilePath2;

                                    }
                                    ShortFolderName = strBaseFilePath2;
                                }
                                // Same marker replacement as in the Chilkat branch, so both
                                // clients get identical folder paths.
                                strPath = strPath.Replace("^EcdmeFS^", "\\");

                                while (iBeginGetFolderName != -1)
                                {
                                    iBeginGetFolderName = strPath.IndexOf('\\');
                                    if (iBeginGetFolderName != -1)
                                    {
                                        string strFolderx = strPath.Substring(0, iBeginGetFolderName);
                                        strFolder = strFolder + strFolderx + "\\";
                                        strPath = strPath.Remove(0, iBeginGetFolderName + 1);
                                    }
                                    else
                                    {
                                        if (bMacMBoxFile == true)
                                            strFolder += strPath;
                                        break;
                                    }
                                }
                            }

                            if (strFolder.EndsWith("\\"))
                            {
                                strFolder = strFolder.Remove(strFolder.Length - 1);
                            }

                            string strDestinationFolder = DestinationTextBox.Text + (strFolder.Length > 0 ? "\\" + strFolder : "");

                            CurrentMboxPath = srcMboxFiles[strIndex].ToString();
                            // The Aspose client goes in the seventh argument, with null in the
                            // Chilkat slot.
                            ReadFolderStructure(strIndex, 21, null, strDestinationFolder, srcMboxFiles[strIndex].ToString(), "", ipmap, null, null);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Unlike ProcessFilesLocal, any error on a file ends the whole job here,
                        // and the open client is closed.
                        MessageBox.Show(ex.Message);
                        // Errors on closing are swallowed, since the file's error has already been
                        // shown.
                        try
                        {
                            if (imap != null) imap.Disconnect();
                            if (ipmap != null) ipmap.Dispose();
                        }
                        catch
                        { }
                        ThreadCleanup();
                        return;
                    }
                    strIndex++;
                }
                // The client used for the run is also closed after a cancel break; errors while
                // closing are ignored.
                if (advancedCheckBox.Checked)
                {
                    try
                    {
                        imap.Disconnect();
                    }
                    catch
                    { }
                }
                else
                {
                    try
                    {
                        ipmap.Dispose();
                    }
                    catch
                    { }
                }
                string strMsg;
                if (isCancelClicked == true) strMsg = "Job has been stopped successfully !"; else strMsg = "Data has been converted successfully. ";
                string strTarget = DestinationTextBox.Text.Trim();
                // The summary names the IMAP target instead of a local path, and no Explorer
                // window is opened.
                strMsg += String.Concat("\n\nIMAP Folder Path : ", strTarget);

                ThreadCleanup();
                DialogResult r1 = TopMostMessageBox.Show(strMsg, messageTitle);

                if (isDemoVersion == true)
                {
                    strMsg = "PST has been converted successfully but has some errors.\n\nPlease, check the PST Report !";
                    DialogResult r2 = TopMostMessageBox.Show(strMsg, messageTitle);
                }


            }
            catch (Exception ex)
            {
                DialogResult r = MessageBox.Show(ex.Message);
                // Unlike the local run's outer handler, this one also calls ThreadCleanup.
                ThreadCleanup();
            }
        }

        /// <summary>
        /// Classifies a file before conversion and returns -1, 0 or 1. A path ending in "archive"
        /// (any case) gets 0 and is not opened. Any other path keeps the starting value 1 and is
        /// opened with Aspose's MboxrdStorageReader, which reads at most two messages. With fewer
        /// than two, the first text line is checked for "&lt;EcdmeFS" or "&lt;MBOX", but that check
        /// only assigns 1, so an openable file returns 1 either way. Only a failure to open returns
        /// -1.
        /// </summary>
        public int CheckMboxFile(string strTreePath)
        {

            int iResult = 1;
            try
            {
                if (strTreePath.ToLower().EndsWith("archive"))
                {
                    iResult = 0;
                }
                else if (!strTreePath.ToLower().EndsWith("archive") &&
                         !strTreePath.ToLower().EndsWith("editordrafts") &&
                         !strTreePath.ToLower().EndsWith("autosavestub") &&
                         !strTreePath.ToLower().StartsWith("autosavestub"))
                {
                    iResult = 1;
                }

                FileStream mboxfile = null;
                Aspose.Email.Storage.Mbox.MboxrdStorageReader mboxfileReader = null;
                Aspose.Email.MailMessage nextMessage = null;


                System.IO.StreamReader fileReader = null;

                if (iResult == 1)
                {
                    try
                    {
                        mboxfile = new FileStream(strTreePath, FileMode.Open, FileAccess.Read);
                        mboxfileReader = new Aspose.Email.Storage.Mbox.MboxrdStorageReader(mboxfile, false);
                    }
                    catch (Exception ex)
                    {
                        // A file that cannot be opened sets isCancelClicked, so
                        // the loops in ProcessFilesLocal and ProcessFiles break before the next
                        // file, and -1 is returned after the message.
                        isCancelClicked = true;
                        TopMostMessageBox.Show(ex.Message, messageTitle);
                        return -1; // return with error information
                    }


                    // nCounter counts the messages read, up to two. A read exception is swallowed
                    // and leaves the count at its last value.
                    int nCounter = 0;

                    try
                    {
                        nextMessage = mboxfileReader.ReadNextMessage();
                        if (nextMessage != null)
                        {
                            nCounter++;
                            nextMessage = mboxfileReader.ReadNextMessage();
                            if (nextMessage != null)
                            {
                                nCounter++;
                            }
                        }
                    }
                    catch
                    { }

                    // nextMessage is null whenever nCounter is below two, so this branch covers an
                    // empty file, a single message, or a read error on the first or second
                    // message.
                    if (nCounter <= 1 || nextMessage == null)
                    {
                        try
                        {
                            mboxfileReader.Dispose();
                            mboxfile.Close();
                        }
                        catch
                        { }

                        // A StreamReader reads just the first line. An exception here goes to the
                        // outer catch, and the result stays 1.
                        fileReader = new System.IO.StreamReader(strTreePath);
                        if (fileReader != null)
                        {
                            string firstLine = fileReader.ReadLine();
                            if (firstLine != null && (firstLine.IndexOf("<EcdmeFS") == 0 ||
                                firstLine.IndexOf("<MBOX") == 0))
                                iResult = 1;

                            fileReader.Close();
                        }
                    }
                    else
                    {
                        // With two messages read, the reader and stream are closed with no further
                        // check.
                        mboxfileReader.Dispose();
                        mboxfile.Close();
                    }
                }
            }
            catch
            { }

            try
            {
                // The status line is cleared on every path except the -1 return, and any failure
                // doing so is ignored.
                SetStatus("", true);
            }
            catch
            {
            }
            return iResult;
        }

        /// <summary>
        /// End of a job, or of a file that could not be read: closes the mailbox writer and gives
        /// the window back. The stop flag stays as it is, for the completion message.
        /// </summary>
        private void ThreadCleanup()
        {
            // The writer is disposed and set to null, so a later call does nothing with it. This
            // happens when a -1 result is followed by the end-of-job call.
            if (m_MboxWriter != null)
            {
                m_MboxWriter.Dispose();
                m_MboxWriter = null;
            }
            SetStatus("", true);
            EnableDisableControls();
        }

        /// <summary>
        /// Shows text in the status line; clear hides it.
        /// </summary>
        private void SetStatus(string text, bool clear)
        {
            // Off the UI thread, the call is sent to the UI thread through Invoke, which waits for
            // it to finish. The label is therefore only changed on the UI thread.
            if (uiPanel.InvokeRequired)
            {
                Invoke(new Action<string, bool>(SetStatus), text, clear);
                return;
            }
            statusLabel.Text = text;
            statusLabel.Visible = !clear;
        }

        /// <summary>
        /// Packs the output folder, with the pages and attachments written under strImportFiles,
        /// into one ZIP file named by the prefix; the caller deletes strImportFiles afterwards.
        /// </summary>
        private void SaveErrorReport(string outputFolder, string reportFilePrefix)
        {
            // The ZIP path is the prefix plus ".zip", e.g.
            // "<destination>\PST_Error-<date>_for-Inbox.zip".
            CompressFilesToZip(outputFolder, reportFilePrefix + ".zip");
        }
    }
}
