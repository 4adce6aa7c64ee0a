/*
 * Uploads the selected MBOX sources into an Exchange mailbox, one source file at a time, and then
 * reports and logs the result. For each file it turns the path relative to the source directory
 * into a folder path with "%5C" between segments, optionally switches the shared Client and
 * mailboxInfo to a mailbox picked by the file's top-level folder, then finds or creates the target
 * Exchange folder and hands it to ReadFolderStructure. The flatten and localize check boxes choose
 * how that folder path is mapped. ThreadCleanup runs on every exit path, and a failure on any
 * single file ends the whole run.
 */
using System;
using System.Windows.Forms;
using Aspose.Email.Clients.Exchange;
using Aspose.Email.Clients.Exchange.WebService;
using Localization;

namespace MBOXConverterWizard
{
    ///<summary>
    ///Utility functions associated with the window
    ///</summary>
    public partial class MainWindow : Form
    {
        private void UploadToExchange()
        {
            //code to loop through the hierarchy
            try
            {
                // Declared outside the loop but reset for each file in the impersonation block, so
                // a mailbox match never carries over from one file to the next.
                string userEmail = "";

                // Each file path is cut at srcLength + 1 to drop the source directory and its
                // separator. A path shorter than that throws, which lands in the per-file catch
                // and ends the run.
                int srcLength = strSourceDirectory.Length;

                // Files are processed strictly in list order, and the index i is also passed to
                // ReadFolderStructure for the file being imported.
                for (int i = 0; i < srcMboxFiles.Count; i++) //pre-process each MBOX file
                {
                    //loop through the files in each directory
                    try
                    {
                        // Cancelling leaves the loop but still reaches the summary below, which
                        // then reports the run as aborted.
                        if (isCancelClicked) break;

                        bool blnIsRootFolder = false;
                        // A result of -1 (unreadable file, stop flag set) cleans up, and the file
                        // still goes on. A result of 1 keeps the file name as the last folder
                        // segment.
                        int intIsRootFolder = CheckMboxFile(srcMboxFiles[i].ToString());
                        if (intIsRootFolder == -1)
                        {
                            ThreadCleanup();
                        }
                        else if (intIsRootFolder == 1)
                        {
                            blnIsRootFolder = true;
                        }


                        // str gathers the target folder path, with "%5C" between segments and a
                        // trailing "%5C" unless the last segment is appended.
                        string str = string.Empty;
                        // input is the file path relative to the source directory, for example
                        // "A\B\file" when the source is "C:\src" and the file is
                        // "C:\src\A\B\file".
                        string input = srcMboxFiles[i].ToString().Substring(srcLength + 1);

                        // Only inputs longer than four characters are tested. When the last four
                        // characters equal Name.cs_nsf, Replace removes every occurrence of that
                        // text, not only the trailing one.
                        if (input.Length > 4)
                        {
                            string strToTest = input.Substring(input.Length - 4, 4);
                            if (strToTest == Name.cs_nsf)
                                input = input.Replace(Name.cs_nsf, "");
                        }

                        // previdx only decides whether the naming and splitting below run at all.
                        // When neither the source directory nor the file path contains a
                        // backslash, str stays empty and the file maps to the top of the
                        // destination.
                        int previdx = strSourceDirectory.LastIndexOf('\\');
                        if (previdx == -1)
                            previdx = srcMboxFiles[i].ToString().LastIndexOf('\\');


                        //file name 
                        if (previdx != -1)
                        {
                            // ShortFolderName is taken from the full file path, not from the
                            // relative input, so it is the last path segment.
                            var idx = srcMboxFiles[i].ToString().LastIndexOf('\\');
                            if (idx != -1)
                            {
                                var parent = srcMboxFiles[i].ToString().Substring(idx + 1);
                                var tempstr = parent;
                                // Long names keep only their last 40 characters behind "...": a
                                // 50-character name loses its first 10 characters and becomes 43
                                // characters long.
                                if (tempstr.Length > 40)
                                {
                                    tempstr = tempstr.Remove(0, tempstr.Length - 40);
                                    tempstr = "..." + tempstr;
                                }
                                ShortFolderName = tempstr;
                            }

                            // This replacement runs before the split, so each match becomes part
                            // of a segment's text rather than a split point, and it later turns
                            // into a backslash along with the other "%5C" separators.
                            input = input.Replace(StringTable.GetString(24927), "%5C");
                            // Peels off one backslash-delimited segment per pass. For "A\B\C" the
                            // passes give str "A%5C" and then "A%5CB%5C", and the final "C" is
                            // appended only for a root-folder file.
                            while (previdx != -1)
                            {
                                previdx = input.IndexOf('\\');
                                if (previdx != -1)
                                {
                                    var folder = input.Substring(0, previdx);
                                    str += folder + "%5C";
                                    input = input.Remove(0, previdx + 1);
                                }
                                else
                                {
                                    if ((blnIsRootFolder))
                                        str += input;
                                    break;
                                }
                            }
                        }
                        // DestinationRoot is re-read from the text box on every file and is used
                        // only when the non-flattened path is built.
                        DestinationRoot = DestinationTextBox.Text;
                        // This placeholder is what gets imported into if no folder step assigns
                        // exchangeFolder. Each FolderExists call below overwrites it through its
                        // out parameter.
                        ExchangeFolderInfo exchangeFolder = new ExchangeFolderInfo();


                        if (ImpersonateCheckBox.Checked)
                        {
                            try
                            {
                                userEmail = string.Empty;
                                // The mailbox is chosen by the first segment of the relative path,
                                // so every file under the same top-level folder goes to the same
                                // mailbox.
                                string strSrcFolder = srcMboxFiles[i].ToString();
                                strSrcFolder = strSrcFolder.Substring(strSourceDirectory.Length + 1);

                                int slash = strSrcFolder.IndexOf('\\');
                                if (slash != -1)
                                {
                                    strSrcFolder = strSrcFolder.Substring(0, slash);
                                }

                                // The first key wins when either string starts with the other,
                                // ignoring case. With strSrcFolder "Sales", a key "Sales" or "Sal"
                                // matches. A comparison that throws only skips that key.
                                for (int x = 0; x < MailboxNameKeys.Count; x++)
                                {
                                    try
                                    {
                                        if (strSrcFolder.IndexOf(MailboxNameKeys[x], 0, strSrcFolder.Length, System.StringComparison.OrdinalIgnoreCase) == 0 || MailboxNameKeys[x].IndexOf(strSrcFolder, 0, strSrcFolder.Length, StringComparison.OrdinalIgnoreCase) == 0)
                                        {
                                            // MailboxAddresses is read at the same index as
                                            // MailboxNameKeys, so the two lists must stay aligned.
                                            userEmail = MailboxAddresses[x];
                                            break;
                                        }
                                    }
                                    catch { }

                                }



                                if (userEmail != String.Empty)
                                {
                                    try
                                    {
                                        try
                                        {
                                            // A failed impersonation is ignored, and the mailbox
                                            // lookup below still runs with whatever identity
                                            // Client currently has.
                                            Client.ImpersonateUser(ItemChoice.SmtpAddress, userEmail);
                                        }
                                        catch (Exception ex)
                                        {
                                        }
                                        // Replaces the shared mailboxInfo, so every well-known
                                        // folder URI and RootUri used below, and in later files,
                                        // comes from this mailbox.
                                        ExchangeMailboxInfo ooMailboxInfo = Client.GetMailboxInfo(userEmail);
                                        mailboxInfo = ooMailboxInfo;
                                    }
                                    catch (Exception ex) { continue; }
                                }
                                else
                                {
                                    // With impersonation on, a file with no matching mailbox key,
                                    // or one whose mailbox lookup fails, is skipped and nothing is
                                    // imported from it.
                                    continue;
                                }
                            }
                            catch { }
                        }

                        try
                        {

                            //Create the folder if required
                            string targetfolderpath = str;

                            // Flattening maps the path onto the mailbox's well-known folders
                            // instead of nesting it under the destination root.
                            if (FlattenFoldersCheckBox.Checked)
                            {
                                // These names come from the string table and are used below as
                                // "name%5C" prefixes that are stripped from the path.
                                // LoadStandardFolderNames may overwrite them through ref when
                                // localization is on.
                                string strDeletedItems = StringTable.GetString(24938);
                                string strInbox = StringTable.GetString(24036);
                                string strOutbox = StringTable.GetString(24965);
                                string strDrafts = StringTable.GetString(24978);
                                string strSentItems = StringTable.GetString(24991);
                                string strOtherLabel1 = StringTable.GetString(25012);
                                string strOtherLabel2 = StringTable.GetString(25029);

                                if (LocalizeFolderNamesCheckBox.Checked)
                                {
                                    LoadStandardFolderNames(ref strDeletedItems, ref strInbox, ref strOutbox, ref strDrafts, ref strSentItems, ref strOtherLabel1, ref strOtherLabel2);
                                }

                                try
                                {
                                    string sourcePath = str;

                                    // The branches are tried top to bottom and the first match
                                    // wins. The path is lowered before the suffix tests, so those
                                    // tests match only if the table strings are lowercase. The
                                    // later tests use case-insensitive IndexOf and therefore also
                                    // match text in the middle of the path.
                                    if (sourcePath.ToLower().EndsWith(StringTable.GetString(25046)))
                                        exchangeFolder = Client.GetFolderInfo(mailboxInfo.NotesUri);
                                    else if (sourcePath.ToLower().EndsWith(StringTable.GetString(25057)))
                                        exchangeFolder = Client.GetFolderInfo(mailboxInfo.TasksUri);
                                    else if (sourcePath.ToLower().EndsWith(StringTable.GetString(24036)))
                                        exchangeFolder = Client.GetFolderInfo(mailboxInfo.InboxUri);
                                    else if (sourcePath.ToLower().EndsWith(StringTable.GetString(24938)))
                                        exchangeFolder = Client.GetFolderInfo(mailboxInfo.DeletedItemsUri);
                                    else if (sourcePath.ToLower().EndsWith(StringTable.GetString(24978)))
                                        exchangeFolder = Client.GetFolderInfo(mailboxInfo.DraftsUri);
                                    else if (sourcePath.ToLower().EndsWith(StringTable.GetString(24991)) || sourcePath.ToLower().EndsWith(StringTable.GetString(25068)))
                                        exchangeFolder = Client.GetFolderInfo(mailboxInfo.SentItemsUri);
                                    else if (sourcePath.ToLower().EndsWith(StringTable.GetString(24965)))
                                        exchangeFolder = Client.GetFolderInfo(mailboxInfo.OutboxUri);
                                    else if (sourcePath.ToLower().EndsWith(StringTable.GetString(25077)))
                                        exchangeFolder = Client.GetFolderInfo(mailboxInfo.JournalUri);
                                    else if (targetfolderpath.IndexOf(StringTable.GetString(25092), StringComparison.OrdinalIgnoreCase) != -1)
                                    {
                                        //Create a Notes folder here
                                        targetfolderpath = targetfolderpath.Replace(StringTable.GetString(25105), "");
                                        // The marker is removed before "%5C" is turned back into
                                        // backslashes, so the folder made under the notes folder
                                        // keeps only the remaining path.
                                        string folderName = targetfolderpath.Replace("%5C", "\\");
                                        Client.FolderExists(mailboxInfo.NotesUri, folderName, out exchangeFolder);
                                        if (exchangeFolder == null)
                                            exchangeFolder = Client.CreateFolder(mailboxInfo.NotesUri, folderName);
                                    }
                                    else if (targetfolderpath.IndexOf(StringTable.GetString(25118), StringComparison.OrdinalIgnoreCase) != -1)
                                    {
                                        targetfolderpath = targetfolderpath.Replace(StringTable.GetString(25131), "");
                                        string folderName = targetfolderpath.Replace("%5C", "\\");
                                        // Same lookup-then-create step as the notes branch, but
                                        // under the tasks folder.
                                        Client.FolderExists(mailboxInfo.TasksUri, folderName, out exchangeFolder);
                                        if (exchangeFolder == null)
                                            exchangeFolder = Client.CreateFolder(mailboxInfo.TasksUri, folderName);
                                    }
                                    else if (targetfolderpath.IndexOf(StringTable.GetString(25144), StringComparison.OrdinalIgnoreCase) != -1 || targetfolderpath.IndexOf(strInbox + "%5C", StringComparison.OrdinalIgnoreCase) != -1)
                                    {
                                        // A path containing the inbox name plus a separator is
                                        // also routed here. That prefix is stripped first, so
                                        // "Inbox%5CSub%5C" leaves "Sub\" to find or create under
                                        // the inbox.
                                        if (targetfolderpath.IndexOf(strInbox + "%5C", StringComparison.OrdinalIgnoreCase) != -1)
                                        {
                                            targetfolderpath = targetfolderpath.Replace(strInbox + "%5C", "");
                                        }
                                        targetfolderpath = targetfolderpath.Replace(StringTable.GetString(25157), "");
                                        string folderName = targetfolderpath.Replace("%5C", "\\");
                                        Client.FolderExists(mailboxInfo.InboxUri, folderName, out exchangeFolder);
                                        if (exchangeFolder == null)
                                            exchangeFolder = Client.CreateFolder(mailboxInfo.InboxUri, folderName);
                                    }
                                    else if (targetfolderpath.IndexOf(StringTable.GetString(25170), StringComparison.OrdinalIgnoreCase) != -1 || targetfolderpath.IndexOf(strDeletedItems + "%5C", StringComparison.OrdinalIgnoreCase) != -1)
                                    {
                                        // Same prefix stripping as the inbox branch, applied to
                                        // the deleted-items name.
                                        if (targetfolderpath.IndexOf(strDeletedItems + "%5C", StringComparison.OrdinalIgnoreCase) != -1)
                                        {
                                            targetfolderpath = targetfolderpath.Replace(strDeletedItems + "%5C", "");
                                        }
                                        targetfolderpath = targetfolderpath.Replace(StringTable.GetString(25199), "");
                                        string folderName = targetfolderpath.Replace("%5C", "\\");
                                        Client.FolderExists(mailboxInfo.DeletedItemsUri, folderName, out exchangeFolder);
                                        if (exchangeFolder == null)
                                            exchangeFolder = Client.CreateFolder(mailboxInfo.DeletedItemsUri, folderName);
                                    }
                                    else if (targetfolderpath.IndexOf(StringTable.GetString(25228), StringComparison.OrdinalIgnoreCase) != -1 || targetfolderpath.IndexOf(strDrafts + "%5C", StringComparison.OrdinalIgnoreCase) != -1)
                                    {
                                        // Same prefix stripping as the inbox branch, applied to
                                        // the drafts name.
                                        if (targetfolderpath.IndexOf(strDrafts + "%5C", StringComparison.OrdinalIgnoreCase) != -1)
                                        {
                                            targetfolderpath = targetfolderpath.Replace(strDrafts + "%5C", "");
                                        }
                                        targetfolderpath = targetfolderpath.Replace(StringTable.GetString(25243), "");
                                        string folderName = targetfolderpath.Replace("%5C", "\\");
                                        Client.FolderExists(mailboxInfo.DraftsUri, folderName, out exchangeFolder);
                                        if (exchangeFolder == null)
                                            exchangeFolder = Client.CreateFolder(mailboxInfo.DraftsUri, folderName);
                                    }
                                    else if (targetfolderpath.IndexOf(StringTable.GetString(25258), StringComparison.OrdinalIgnoreCase) != -1 || targetfolderpath.IndexOf(StringTable.GetString(25281), StringComparison.OrdinalIgnoreCase) != -1 || targetfolderpath.IndexOf(strSentItems + "%5C", StringComparison.OrdinalIgnoreCase) != -1)
                                    {
                                        // Two table markers or the sent-items name route a path
                                        // here, and only the sent-items prefix and one marker are
                                        // removed.
                                        if (targetfolderpath.IndexOf(strSentItems + "%5C", StringComparison.OrdinalIgnoreCase) != -1)
                                        {
                                            targetfolderpath = targetfolderpath.Replace(strSentItems + "%5C", "");
                                        }
                                        targetfolderpath = targetfolderpath.Replace(StringTable.GetString(25292), "");
                                        string folderName = targetfolderpath.Replace("%5C", "\\");
                                        Client.FolderExists(mailboxInfo.SentItemsUri, folderName, out exchangeFolder);
                                        if (exchangeFolder == null)
                                            exchangeFolder = Client.CreateFolder(mailboxInfo.SentItemsUri, folderName);
                                    }
                                    else if (targetfolderpath.IndexOf(StringTable.GetString(25315), StringComparison.OrdinalIgnoreCase) != -1)
                                    {
                                        // Only a table marker routes a path to the outbox, because
                                        // strOutbox is not checked as a prefix.
                                        targetfolderpath = targetfolderpath.Replace(StringTable.GetString(25330), "");
                                        string folderName = targetfolderpath.Replace("%5C", "\\");
                                        Client.FolderExists(mailboxInfo.OutboxUri, folderName, out exchangeFolder);
                                        if (exchangeFolder == null)
                                            exchangeFolder = Client.CreateFolder(mailboxInfo.OutboxUri, folderName);
                                    }
                                    else if (targetfolderpath.IndexOf(StringTable.GetString(25345), StringComparison.OrdinalIgnoreCase) != -1)
                                    {
                                        // The journal folder is chosen only through its table
                                        // marker, just as the outbox is.
                                        targetfolderpath = targetfolderpath.Replace(StringTable.GetString(25362), "");
                                        string folderName = targetfolderpath.Replace("%5C", "\\");
                                        Client.FolderExists(mailboxInfo.JournalUri, folderName, out exchangeFolder);
                                        if (exchangeFolder == null)
                                            exchangeFolder = Client.CreateFolder(mailboxInfo.JournalUri, folderName);
                                    }
                                    else
                                    {
                                        //Create the root folder 
                                        string folderName = targetfolderpath.Replace("%5C", "\\");
                                        // Any path that matched no well-known folder is created
                                        // directly under the mailbox root, with no destination
                                        // prefix. A failure here leaves exchangeFolder as
                                        // FolderExists set it.
                                        try
                                        {
                                            Client.FolderExists(mailboxInfo.RootUri, folderName, out exchangeFolder);
                                            if (exchangeFolder == null)
                                                exchangeFolder = Client.CreateFolder(mailboxInfo.RootUri, folderName);
                                        }
                                        catch { }
                                    }
                                }
                                catch { }
                            }
                            else
                            {
                                // Rebuilds the path one backslash segment at a time, giving each
                                // segment its localized target name when GetLocalizedFolderName
                                // returns one.
                                if (LocalizeFolderNamesCheckBox.Checked)
                                {
                                    //create subfolders
                                    int idx = 0;
                                    // partIndex counts the segments already processed. The check
                                    // that uses it also needs FlattenFoldersCheckBox, which is
                                    // false inside this branch.
                                    int partIndex = 0;
                                    // Localization works on real backslashes, so cleanPath ends up
                                    // backslash-separated, and the later "%5C" replacement leaves
                                    // it unchanged.
                                    string remaining = targetfolderpath.Replace("%5C", "\\");
                                    string cleanPath = string.Empty;
                                    while (idx != -1)
                                    {
                                        idx = remaining.IndexOf('\\');
                                        if (idx != -1)
                                        {
                                            string element = remaining.Substring(0, idx);

                                            // Only segments longer than five characters are
                                            // tested, and when their last five characters equal
                                            // the table string, every occurrence of it is removed.
                                            // The final segment handled in the else branch gets no
                                            // such stripping.
                                            if (element.Length > 5)
                                            {
                                                var strLeft = element.Substring(element.Length - 5, 5);
                                                if (strLeft == StringTable.GetString(25379))
                                                    element = element.Replace(StringTable.GetString(25379), "");
                                            }

                                            string cleanString = string.Empty;

                                            if (LocalizeFolderNamesCheckBox.Checked)
                                                cleanString = GetLocalizedFolderName(ref element);

                                            // An empty result from GetLocalizedFolderName keeps
                                            // the segment unchanged, so unknown names pass through
                                            // as they are.
                                            if (cleanString.Length > 0)
                                                element = cleanString;

                                            if (partIndex == 0 && FlattenFoldersCheckBox.Checked)
                                                element = string.Empty;

                                            // Segments are joined with a single backslash and no
                                            // leading one. For example, "A\B\C" becomes "A\B\C",
                                            // with each segment possibly renamed.
                                            if (cleanPath.Length == 0)
                                            {
                                                cleanPath += element;
                                            }
                                            else
                                                cleanPath += (@"\" + element);

                                            // Drops the consumed segment and its backslash so the
                                            // next pass finds the next one.
                                            remaining = remaining.Remove(0, idx + 1);
                                        }
                                        else
                                        {
                                            string cleanString = string.Empty;

                                            if (LocalizeFolderNamesCheckBox.Checked)
                                                cleanString = GetLocalizedFolderName(ref remaining);

                                            if (cleanString.Length > 0)
                                                remaining = cleanString;

                                            if (cleanPath.Length == 0)
                                            {
                                                cleanPath += remaining;
                                            }
                                            else
                                                cleanPath += (@"\" + remaining);
                                            // The last segment ends the loop here, so the
                                            // partIndex++ below counts only the segments before
                                            // it.
                                            break;
                                        }
                                        partIndex++;
                                    }

                                    targetfolderpath = cleanPath;
                                }

                                // As in the flattened branch, an existing folder is reused and
                                // only a missing one is created. If CreateFolder throws, the error
                                // is swallowed and the import still runs with the default folder.
                                string fromUser = targetfolderpath.Replace("%5C", "\\");
                                // The folder is named by the destination root plus the path. With
                                // root "Import" and str "A%5CB%5C", the name is "Import\A\B\",
                                // including the trailing backslash left by str.
                                string uniqueTitle = DestinationRoot + "\\" + fromUser;
                                Client.FolderExists(mailboxInfo.RootUri, uniqueTitle, out exchangeFolder);
                                if (exchangeFolder == null)
                                    exchangeFolder = Client.CreateFolder(mailboxInfo.RootUri, uniqueTitle);
                            }
                        }
                        catch { }


                        // Set before the import so ReadFolderStructure can tell which source file
                        // it is working on.
                        CurrentMboxPath = srcMboxFiles[i].ToString(); //used to track the folder for handling recursion
                        // Imports the file into whatever the folder steps left in exchangeFolder,
                        // whether that is a well-known folder, a found or created folder, or the
                        // initial placeholder.
                        ReadFolderStructure(i, 24, null, "", srcMboxFiles[i].ToString(), "", null, null, exchangeFolder);
                    }
                    catch (Exception mEx)
                    {
                        // Any error that escapes the per-file steps is shown, and the run stops
                        // there. The remaining files, the summary and the log lines are all
                        // skipped.
                        System.Windows.Forms.MessageBox.Show(mEx.Message);
                        ThreadCleanup();
                        return;
                    }
                }


                // The summary is built only after the loop ends normally or through cancellation.
                string strAbort = "";
                if (isCancelClicked == true) strAbort = "Reconversion was Aborted.\n\n";

                string Msg = strAbort + "Migration of MBOX files is complete";

                string targetText = DestinationTextBox.Text.Trim();
                // With flattening, the destination text is not part of the folder path, so it is
                // left out of both the summary and the log.
                if (FlattenFoldersCheckBox.Checked)
                    targetText = string.Empty;

                Msg += ("\n\n" + "...to folder " + targetText);


                //write log file
                try
                {
                    // Two lines are appended: the target first, then either the aborted or the
                    // completed status. A logging failure does not stop the summary dialog.
                    string logFileMessage = "\nFiles migrated to " + targetText;
                    AppendLog(logFileMessage);
                    if (isCancelClicked == true)
                        logFileMessage = "\nReconversion was Aborted.";
                    else
                        logFileMessage = "\nConversion Complete.";
                    AppendLog(logFileMessage);

                }
                catch { }
                // Cleanup runs before the summary dialog, so it does not wait for the user to
                // dismiss the dialog.
                ThreadCleanup();
                DialogResult Result = MainWindow.TopMostMessageBox.Show(Msg, messageTitle);

                // The offer to open the log is shown only when isDemoVersion is true.
                if (isDemoVersion == true)
                {
                    Msg = "Would you like to view the log file?";
                    DialogResult resMessage = MainWindow.TopMostMessageBox.Show(Msg, messageTitle, MessageBoxButtons.YesNo);
                    if (resMessage == DialogResult.Yes)
                        OpenLogFile(this, EventArgs.Empty);
                }
            }
            catch (Exception Ex)
            {

                // Errors outside the per-file handler, such as a null srcMboxFiles, end up here,
                // are shown, and are then followed by the same cleanup.
                MessageBox.Show(Ex.Message);

                ThreadCleanup();
            }

        }
    }
}
