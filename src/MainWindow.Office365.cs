/*
 * Uploads each source mailbox file to an Exchange or Office 365 mailbox through Client. For each
 * file it works out a folder path from where the file sits under strSourceDirectory, finds or
 * creates a matching folder, and passes the file and that folder to ReadFolderStructure. With
 * impersonation on, the file's first folder below the source directory is matched against
 * MailboxNameKeys, and the address at the same index in MailboxAddresses gives the mailbox whose
 * info is loaded into the shared mailboxInfo field. CollectRowNames fills those two parallel lists
 * from the grid before it starts a worker, and ShowRowMenu sets each row's address from the loaded
 * mailboxes list. After the loop, a summary is logged, ThreadCleanup runs, and a result dialog is
 * shown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Aspose.Email;
using Aspose.Email.Mapi;
using Aspose.Email.Clients.Exchange.WebService;
using Aspose.Email.Clients.Exchange;
using Localization;

namespace MBOXConverterWizard
{
    public partial class MainWindow : Form
    {
        #region export logic code

        /// <summary>
        /// Runs the whole upload in one pass over srcMboxFiles. Errors in folder lookup,
        /// impersonation and logging are swallowed. An exception anywhere else in a file's work
        /// stops the whole run.
        /// </summary>
        private void UploadToOffice365()
        {
            // Catches exceptions raised outside the per-file work, for example while building or
            // logging the summary. It shows the message and calls ThreadCleanup, and the summary
            // dialogs are then skipped.
            try
            {
                // Holds the summary text built after the loop: the cancel or done string, then the
                // destination shown to the user.
                string message = string.Empty;
                // Cutting a file path at this length plus one drops the source directory and the
                // separator after it. Example: with source "C:\Mail" (7 characters),
                // "C:\Mail\Work\a.mbox" becomes "Work\a.mbox".
                int topLevelNameIndex = strSourceDirectory.Length;
                // Files are handled in list order. The same index i also goes to
                // ReadFolderStructure.
                for (int i = 0; i < srcMboxFiles.Count; i++)
                {
                    // An exception that escapes this block shows its message, calls ThreadCleanup
                    // and returns. Any later files are not processed, and no summary is logged or
                    // shown.
                    try
                    {
                        // The stop flag ends the loop before the next file. The summary below
                        // is still logged and shown.
                        if (isCancelClicked)
                            break;

                        bool containsSubfolders = false;
                        // A result of -1 calls ThreadCleanup. A result of 1 makes the file's
                        // own name part of directoryPath in the splitting loop below.
                        int mailboxFileResult = CheckMboxFile(srcMboxFiles[i].ToString());

                        if (mailboxFileResult == -1)
                            ThreadCleanup();
                        else if (mailboxFileResult == 1)
                            containsSubfolders = true;

                        string directoryPath = string.Empty;
                        // Every entry must start with strSourceDirectory plus one separator. If
                        // the entry is no longer than the directory itself, Substring throws and
                        // the catch at the bottom of the loop ends the run.
                        string fileName = srcMboxFiles[i].ToString().Substring(topLevelNameIndex + 1);
                        if (fileName.Length > 4)
                        {
                            // Only names longer than four characters are checked. When the last
                            // four characters equal table string 5548, Replace removes every
                            // occurrence of that string, not only the one at the end.
                            string extension = fileName.Substring(fileName.Length - 4, 4);
                            if (extension == StringTable.GetString(5548))
                                fileName = fileName.Replace(StringTable.GetString(5548), "");
                        }

                        // pos only decides whether the splitting below runs, and the loop
                        // reassigns it. If neither the source directory nor the file path holds a
                        // backslash, directoryPath stays empty.
                        int pos = strSourceDirectory.LastIndexOf('\\');
                        if (pos == -1)
                            pos = srcMboxFiles[i].ToString().LastIndexOf('\\');

                        if (pos != -1)
                        {
                            // ShortFolderName takes the text after the file path's last backslash,
                            // which is the file name with its extension.
                            int lastIndex = srcMboxFiles[i].ToString().LastIndexOf('\\');
                            if (lastIndex != -1)
                            {
                                string name = srcMboxFiles[i].ToString().Substring(lastIndex + 1);
                                string shortName = name;
                                // Long names keep their last 40 characters, with table string 5900
                                // in front. Example: a 50-character name loses its first 10
                                // characters.
                                if (name.Length > 40)
                                {
                                    shortName = name.Remove(0, name.Length - 40);
                                    shortName = StringTable.GetString(5900) + shortName;
                                }
                                ShortFolderName = shortName;
                            }
                            // Occurrences of table string 24927 are turned into the 5469 separator
                            // before the path is split on backslashes.
                            fileName = fileName.Replace(StringTable.GetString(24927), StringTable.GetString(5469));
                            // Each segment before a backslash is added to directoryPath, followed
                            // by table string 5469. The last segment, the file's own name, is
                            // added only when containsSubfolders is set. Example: "A\B\c" gives
                            // "A" + sep + "B" + sep, plus "c" when CheckMboxFile returned 1.
                            while (true)
                            {
                                pos = fileName.IndexOf('\\');
                                if (pos != -1)
                                {
                                    string temp = fileName.Substring(0, pos);
                                    directoryPath = directoryPath + temp + StringTable.GetString(5469);
                                    fileName = fileName.Remove(0, pos + 1);
                                }
                                else
                                {
                                    if (containsSubfolders)
                                        directoryPath += fileName;
                                    break;
                                }
                            }
                        }

                        // DestinationRoot is read again for each file. The non-flatten branch puts
                        // every created folder under it.
                        DestinationRoot = DestinationTextBox.Text;

                        // The catches below swallow failures, so ReadFolderStructure may receive
                        // this default object or whatever value a lookup last assigned, including
                        // null.
                        ExchangeFolderInfo destination = new ExchangeFolderInfo();

                        if (ImpersonateCheckBox.Checked)
                        {
                            try
                            {
                                string userEmail = string.Empty;
                                // Takes the first folder name under the source directory, or the
                                // file name when the file sits directly in it. Example:
                                // "C:\Mail\Work\a.mbox" gives "Work".
                                string subFolders = srcMboxFiles[i].ToString();
                                subFolders = subFolders.Substring(strSourceDirectory.Length + 1);
                                pos = subFolders.IndexOf('\\');
                                if (pos != -1)
                                {
                                    subFolders = subFolders.Substring(0, pos);
                                }
                                // The first row wins when its key and the folder name start the
                                // same way, case-insensitively. That happens when either one is a
                                // prefix of the other.
                                for (int j = 0; j < MailboxNameKeys.Count; ++j)
                                {
                                    try
                                    {
                                        // When the key is shorter than the folder name, the second
                                        // IndexOf throws because its count runs past the key. The
                                        // empty catch then moves on to the next row.
                                        if (subFolders.IndexOf(MailboxNameKeys[j], 0, subFolders.Length, StringComparison.OrdinalIgnoreCase) == 0 || MailboxNameKeys[j].IndexOf(subFolders, 0, subFolders.Length, StringComparison.OrdinalIgnoreCase) == 0)
                                        {
                                            userEmail = MailboxAddresses[j];
                                            break;
                                        }
                                    }
                                    catch
                                    {
                                    }
                                }

                                // The file is skipped with continue, and ReadFolderStructure is
                                // never called for it, in two cases: the chosen address is table
                                // string 5900, or loading the mailbox info fails.
                                if (userEmail != StringTable.GetString(5900))
                                {
                                    try
                                    {
                                        try
                                        {
                                            // A failed impersonation is ignored. GetMailboxInfo is
                                            // still tried for the address, and only its failure
                                            // skips the file.
                                            Client.ImpersonateUser(ItemChoice.SmtpAddress, userEmail);
                                        }
                                        catch (Exception)
                                        {
                                        }

                                        ExchangeMailboxInfo mailbox = Client.GetMailboxInfo(userEmail);
                                        // mailboxInfo is a shared field. Every folder lookup below
                                        // uses its URIs, and it keeps its value into the next
                                        // file's iteration. Without impersonation, the value set
                                        // before this method runs is used.
                                        mailboxInfo = mailbox;
                                    }
                                    catch (Exception)
                                    {
                                        continue;
                                    }
                                }
                                else
                                {
                                    continue;
                                }
                            }
                            catch
                            {
                            }
                        }

                        // Any failure while resolving the folder is swallowed, so the file is
                        // still passed to ReadFolderStructure with whatever destination holds.
                        try
                        {
                            string destinationFolder = directoryPath;
                            // In flatten mode the path is mapped onto the mailbox's own standard
                            // folders. Table strings 24938 to 25029 are defaults that
                            // LoadStandardFolderNames may replace with localized names. Only the inbox,
                            // deleted, unsent and sent names take part in the tests below.
                            if (FlattenFoldersCheckBox.Checked)
                            {
                                string folderDeleted = StringTable.GetString(24938);
                                string folderInbox = StringTable.GetString(24036);
                                string folderOutgoing = StringTable.GetString(24965);
                                string folderDrafts = StringTable.GetString(24978);
                                string folderSent = StringTable.GetString(24991);
                                string folderExtraA = StringTable.GetString(25012);
                                string folderExtraB = StringTable.GetString(25029);
                                // The ref arguments let LoadStandardFolderNames overwrite the
                                // defaults only when localized names are requested.
                                if (LocalizeFolderNamesCheckBox.Checked)
                                    LoadStandardFolderNames(ref folderDeleted, ref folderInbox, ref folderOutgoing, ref folderDrafts, ref folderSent, ref folderExtraA, ref folderExtraB);
                                try
                                {
                                    // The tests run in order, and the first match wins. A path
                                    // that ends in one of these strings goes straight into the
                                    // mailbox's standard folder, with no subfolder created. The
                                    // path is lower-cased but the table strings are not, so each
                                    // test matches only the string as written.
                                    if (destinationFolder.ToLower().EndsWith(StringTable.GetString(25046)))
                                        destination = Client.GetFolderInfo(mailboxInfo.NotesUri);
                                    else if (destinationFolder.ToLower().EndsWith(StringTable.GetString(25057)))
                                        destination = Client.GetFolderInfo(mailboxInfo.TasksUri);
                                    else if (destinationFolder.ToLower().EndsWith(StringTable.GetString(24036)))
                                        destination = Client.GetFolderInfo(mailboxInfo.InboxUri);
                                    else if (destinationFolder.ToLower().EndsWith(StringTable.GetString(24938)))
                                        destination = Client.GetFolderInfo(mailboxInfo.DeletedItemsUri);
                                    else if (destinationFolder.ToLower().EndsWith(StringTable.GetString(24978)))
                                        destination = Client.GetFolderInfo(mailboxInfo.DraftsUri);
                                    else if (destinationFolder.ToLower().EndsWith(StringTable.GetString(24991)) || destinationFolder.ToLower().EndsWith(StringTable.GetString(25068)))
                                        destination = Client.GetFolderInfo(mailboxInfo.SentItemsUri);
                                    else if (destinationFolder.ToLower().EndsWith(StringTable.GetString(24965)))
                                        destination = Client.GetFolderInfo(mailboxInfo.OutboxUri);
                                    else if (destinationFolder.ToLower().EndsWith(StringTable.GetString(25077)))
                                        destination = Client.GetFolderInfo(mailboxInfo.JournalUri);
                                    else if (destinationFolder.IndexOf(StringTable.GetString(25092), StringComparison.OrdinalIgnoreCase) != -1)
                                    {
                                        // In each branch of this shape, the table marker is
                                        // removed and the remaining 5469 separators become 21926.
                                        // FolderExists then looks the name up under the standard
                                        // folder, and CreateFolder runs only when no folder was
                                        // returned.
                                        destinationFolder = destinationFolder.Replace(StringTable.GetString(25105), "");
                                        string folderName = destinationFolder.Replace(StringTable.GetString(5469), StringTable.GetString(21926));
                                        // The same shape under NotesUri: an existing subfolder is
                                        // reused, and a missing one is created.
                                        Client.FolderExists(mailboxInfo.NotesUri, folderName, out destination);
                                        if (destination == null)
                                            destination = Client.CreateFolder(mailboxInfo.NotesUri, folderName);
                                    }
                                    else if (destinationFolder.IndexOf(StringTable.GetString(25118), StringComparison.OrdinalIgnoreCase) != -1)
                                    {
                                        destinationFolder = destinationFolder.Replace(StringTable.GetString(25131), "");
                                        string folderName = destinationFolder.Replace(StringTable.GetString(5469), StringTable.GetString(21926));
                                        // The same shape under TasksUri: an existing subfolder is
                                        // reused, and a missing one is created.
                                        Client.FolderExists(mailboxInfo.TasksUri, folderName, out destination);
                                        if (destination == null)
                                            destination = Client.CreateFolder(mailboxInfo.TasksUri, folderName);
                                    }
                                    else if (destinationFolder.IndexOf(StringTable.GetString(25144), StringComparison.OrdinalIgnoreCase) != -1 || destinationFolder.IndexOf(folderInbox + StringTable.GetString(5469), StringComparison.OrdinalIgnoreCase) != -1)
                                    {
                                        // Here the branch is also chosen by the inbox name from
                                        // LoadStandardFolderNames followed by the separator. That
                                        // prefix is removed before the fixed marker, so only the
                                        // part below it names the subfolder.
                                        if (destinationFolder.IndexOf(folderInbox + StringTable.GetString(5469), StringComparison.OrdinalIgnoreCase) != -1)
                                        {
                                            destinationFolder = destinationFolder.Replace(folderInbox + StringTable.GetString(5469), "");
                                        }
                                        destinationFolder = destinationFolder.Replace(StringTable.GetString(25157), "");
                                        string folderName = destinationFolder.Replace(StringTable.GetString(5469), StringTable.GetString(21926));
                                        Client.FolderExists(mailboxInfo.InboxUri, folderName, out destination);
                                        if (destination == null)
                                            destination = Client.CreateFolder(mailboxInfo.InboxUri, folderName);
                                    }
                                    else if (destinationFolder.IndexOf(StringTable.GetString(25170), StringComparison.OrdinalIgnoreCase) != -1 || destinationFolder.IndexOf(folderDeleted + StringTable.GetString(5469), StringComparison.OrdinalIgnoreCase) != -1)
                                    {
                                        // The same two-step stripping as the inbox branch, using
                                        // the deleted-items name and markers 25170 and 25199.
                                        if (destinationFolder.IndexOf(folderDeleted + StringTable.GetString(5469), StringComparison.OrdinalIgnoreCase) != -1)
                                        {
                                            destinationFolder = destinationFolder.Replace(folderDeleted + StringTable.GetString(5469), "");
                                        }
                                        destinationFolder = destinationFolder.Replace(StringTable.GetString(25199), "");
                                        string folderName = destinationFolder.Replace(StringTable.GetString(5469), StringTable.GetString(21926));
                                        Client.FolderExists(mailboxInfo.DeletedItemsUri, folderName, out destination);
                                        if (destination == null)
                                            destination = Client.CreateFolder(mailboxInfo.DeletedItemsUri, folderName);
                                    }
                                    else if (destinationFolder.IndexOf(StringTable.GetString(25228), StringComparison.OrdinalIgnoreCase) != -1 || destinationFolder.IndexOf(folderDrafts + StringTable.GetString(5469), StringComparison.OrdinalIgnoreCase) != -1)
                                    {
                                        // The same two-step stripping, using the drafts name and
                                        // markers 25228 and 25243.
                                        if (destinationFolder.IndexOf(folderDrafts + StringTable.GetString(5469), StringComparison.OrdinalIgnoreCase) != -1)
                                        {
                                            destinationFolder = destinationFolder.Replace(folderDrafts + StringTable.GetString(5469), "");
                                        }
                                        destinationFolder = destinationFolder.Replace(StringTable.GetString(25243), "");
                                        string folderName = destinationFolder.Replace(StringTable.GetString(5469), StringTable.GetString(21926));
                                        Client.FolderExists(mailboxInfo.DraftsUri, folderName, out destination);
                                        if (destination == null)
                                            destination = Client.CreateFolder(mailboxInfo.DraftsUri, folderName);
                                    }
                                    else if (destinationFolder.IndexOf(StringTable.GetString(25258), StringComparison.OrdinalIgnoreCase) != -1 || destinationFolder.IndexOf(StringTable.GetString(25281), StringComparison.OrdinalIgnoreCase) != -1 || destinationFolder.IndexOf(folderSent + StringTable.GetString(5469), StringComparison.OrdinalIgnoreCase) != -1)
                                    {
                                        // Sent items accept either of two fixed markers or the
                                        // sent name plus separator. Only the name prefix and
                                        // marker 25292 are stripped.
                                        if (destinationFolder.IndexOf(folderSent + StringTable.GetString(5469), StringComparison.OrdinalIgnoreCase) != -1)
                                        {
                                            destinationFolder = destinationFolder.Replace(folderSent + StringTable.GetString(5469), "");
                                        }
                                        destinationFolder = destinationFolder.Replace(StringTable.GetString(25292), "");
                                        string folderName = destinationFolder.Replace(StringTable.GetString(5469), StringTable.GetString(21926));
                                        Client.FolderExists(mailboxInfo.SentItemsUri, folderName, out destination);
                                        if (destination == null)
                                            destination = Client.CreateFolder(mailboxInfo.SentItemsUri, folderName);
                                    }
                                    else if (destinationFolder.IndexOf(StringTable.GetString(25315), StringComparison.OrdinalIgnoreCase) != -1)
                                    {
                                        // The outbox branch has no localized name. Only marker
                                        // 25330 is removed before the lookup under OutboxUri.
                                        destinationFolder = destinationFolder.Replace(StringTable.GetString(25330), "");
                                        string folderName = destinationFolder.Replace(StringTable.GetString(5469), StringTable.GetString(21926));
                                        Client.FolderExists(mailboxInfo.OutboxUri, folderName, out destination);
                                        if (destination == null)
                                            destination = Client.CreateFolder(mailboxInfo.OutboxUri, folderName);
                                    }
                                    else if (destinationFolder.IndexOf(StringTable.GetString(25345), StringComparison.OrdinalIgnoreCase) != -1)
                                    {
                                        // The journal branch works like the outbox branch, with
                                        // marker 25362 and JournalUri.
                                        destinationFolder = destinationFolder.Replace(StringTable.GetString(25362), "");
                                        string folderName = destinationFolder.Replace(StringTable.GetString(5469), StringTable.GetString(21926));
                                        Client.FolderExists(mailboxInfo.JournalUri, folderName, out destination);
                                        if (destination == null)
                                            destination = Client.CreateFolder(mailboxInfo.JournalUri, folderName);
                                    }
                                    else
                                    {
                                        // A path that matches no standard folder is created under
                                        // the mailbox root. Its own catch means a failure here
                                        // leaves destination as FolderExists set it.
                                        string folderName = destinationFolder.Replace(StringTable.GetString(5469), StringTable.GetString(21926));
                                        try
                                        {
                                            Client.FolderExists(mailboxInfo.RootUri, folderName, out destination);
                                            if (destination == null)
                                                destination = Client.CreateFolder(mailboxInfo.RootUri, folderName);
                                        }
                                        catch
                                        { }
                                    }
                                }
                                catch
                                {
                                }
                            }
                            else
                            {
                                // Rebuilds the path segment by segment, putting a localized name
                                // in place of each segment that has one, before it is placed under
                                // DestinationRoot.
                                if (LocalizeFolderNamesCheckBox.Checked)
                                {
                                    int count = 0;
                                    pos = 0;
                                    string tempDestinationFolder = destinationFolder;
                                    string invalidCharRemovedDestinationFolder = string.Empty;
                                    if (pos != -1)
                                    {
                                        while (true)
                                        {
                                            // Splits on backslashes. Each segment before a
                                            // backslash is handled here, and the text after the
                                            // last one is handled in the else branch.
                                            pos = tempDestinationFolder.IndexOf('\\');
                                            if (pos != -1)
                                            {
                                                string temp = tempDestinationFolder.Substring(0, pos);
                                                // A segment longer than five characters whose last
                                                // five equal table string 25379 has every occurrence
                                                // of that string removed.
                                                if (temp.Length > 5)
                                                {
                                                    string check = temp.Substring(temp.Length - 5, 5);
                                                    if (check == StringTable.GetString(25379))
                                                        temp = temp.Replace(StringTable.GetString(25379), "");
                                                }
                                                string localizedName = string.Empty;
                                                if (LocalizeFolderNamesCheckBox.Checked)
                                                {
                                                    localizedName = GetLocalizedFolderName(ref temp);
                                                }
                                                // GetLocalizedFolderName's result replaces the segment
                                                // only when it is non-empty. Otherwise the segment
                                                // is kept as it stands.
                                                if (localizedName.Length > 0)
                                                    temp = localizedName;
                                                if (count == 0 && FlattenFoldersCheckBox.Checked)
                                                {
                                                    temp = string.Empty;
                                                }

                                                // Segments are joined with backslashes. While the
                                                // result is still empty, the next segment is added
                                                // without one. Example: "A" then "B" gives "A\B".
                                                if (invalidCharRemovedDestinationFolder.Length == 0)
                                                {
                                                    invalidCharRemovedDestinationFolder += temp;
                                                }
                                                else
                                                {
                                                    invalidCharRemovedDestinationFolder = invalidCharRemovedDestinationFolder + '\\' + temp;
                                                }
                                                // Drops the handled segment and its backslash so the
                                                // next IndexOf finds the following one.
                                                tempDestinationFolder = tempDestinationFolder.Remove(0, pos + 1);
                                            }
                                            else
                                            {
                                                string localizedName = string.Empty;
                                                if (LocalizeFolderNamesCheckBox.Checked)
                                                {
                                                    // The final segment, which may be empty when the
                                                    // path ends in a backslash, is localized the same
                                                    // way and closes the rebuilt path.
                                                    localizedName = GetLocalizedFolderName(ref tempDestinationFolder);
                                                }
                                                if (localizedName.Length > 0)
                                                    tempDestinationFolder = localizedName;
                                                if (invalidCharRemovedDestinationFolder.Length == 0)
                                                {
                                                    invalidCharRemovedDestinationFolder += tempDestinationFolder;
                                                }
                                                else
                                                {
                                                    invalidCharRemovedDestinationFolder = invalidCharRemovedDestinationFolder + '\\' + tempDestinationFolder;
                                                }

                                                break;
                                            }
                                            // count numbers the segments, so only the first pass
                                            // sees zero.
                                            ++count;
                                        }
                                    }
                                    // The rebuilt path, joined with backslashes, replaces the
                                    // original. Any 5469 separators still in it are converted
                                    // next.
                                    destinationFolder = invalidCharRemovedDestinationFolder;
                                }

                                // Turns 5469 separators into 21926, the separator used in folder
                                // paths passed to FolderExists and CreateFolder.
                                string folderName = destinationFolder.Replace(StringTable.GetString(5469), StringTable.GetString(21926));

                                // In this branch the folder path is always prefixed with
                                // DestinationRoot. As in the flatten branch, an existing folder
                                // is reused and only a missing one is created.
                                string userRootFolder = DestinationRoot + StringTable.GetString(21926) + folderName;
                                // An existing folder is returned through destination. A null
                                // result means the folder is missing and must be created.
                                Client.FolderExists(mailboxInfo.RootUri, userRootFolder, out destination);
                                if (destination == null)
                                    destination = Client.CreateFolder(mailboxInfo.RootUri, userRootFolder);
                            }
                        }
                        catch
                        {
                        }
                        // CurrentMboxPath is set before the read, so it names the file being
                        // processed.
                        CurrentMboxPath = srcMboxFiles[i].ToString();
                        // This call is reached even when folder resolution failed in a swallowed
                        // catch, and then gets the default or last assigned destination.
                        ReadFolderStructure(i, 11, null, "", srcMboxFiles[i].ToString(), "", null, null, destination);
                    }
                    catch (Exception ex)
                    {
                        System.Windows.Forms.DialogResult result1 = System.Windows.Forms.MessageBox.Show(ex.Message);
                        ThreadCleanup();
                        return;
                    }
                }

                // A cancel during the loop picks the cancel text. Otherwise the completion text is
                // used.
                if (isCancelClicked)
                    message = StringTable.GetString(24141);
                else
                    message = StringTable.GetString(24180);
                // In flatten mode the destination shown is blank, since items went into the
                // mailbox's own folders rather than under DestinationRoot.
                string t = DestinationTextBox.Text.Trim();
                if (FlattenFoldersCheckBox.Checked)
                    t = string.Empty;
                message += StringTable.GetString(25390) + t;

                // Logging failures are ignored, so cleanup and the summary dialogs still follow.
                try
                {
                    string strP = StringTable.GetString(25532) + t;
                    AppendLog(strP);

                    if (isCancelClicked)
                    {
                        // Concat of a one-element array gives just that table string.
                        string[] arr = new string[] { StringTable.GetString(25597) };
                        AppendLog(string.Concat(arr));
                    }
                    else
                    {
                        string[] arr = new string[] { StringTable.GetString(25652) };
                        AppendLog(string.Concat(arr));
                    }
                }
                catch
                {
                }

                // ThreadCleanup runs before the dialogs. The summary box then waits until the user
                // closes it.
                ThreadCleanup();
                DialogResult dialogResult2 = TopMostMessageBox.Show(message, messageTitle);
                // Demo builds show a second message after the summary.
                if (isDemoVersion)
                {
                    message = StringTable.GetString(24316);
                    DialogResult dialogResult3 = TopMostMessageBox.Show(message, messageTitle);
                }
            }
            catch (Exception ex)
            {
                // Last-resort handler: it shows the error and cleans up, without the summary.
                System.Windows.Forms.DialogResult result = System.Windows.Forms.MessageBox.Show(ex.Message);
                ThreadCleanup();
            }
        }

        #endregion //export logic code

        /// <summary>
        /// Export button of the selection tab: each row gives a top source folder and the mailbox
        /// chosen for it (table string 5900 while none is), and the upload then starts.
        /// </summary>
        private void CollectRowNames(object sender, EventArgs e)
        {
            // Both lists are cleared so each export rebuilds them. Index j in MailboxNameKeys
            // always pairs with index j in MailboxAddresses because both are filled in the same
            // pass.
            MailboxNameKeys.Clear();
            MailboxAddresses.Clear();
            // Each grid row adds one key from userColumn and one address from pathColumn.
            foreach (DataGridViewRow row in rowsGrid.Rows)
            {
                MailboxNameKeys.Add(row.Cells[userColumn.Index].Value.ToString());
                MailboxAddresses.Add(row.Cells[pathColumn.Index].Value.ToString());
            }
            // Resets the stop flag before starting, so a cancel from an earlier run does not end
            // this one at its first file.
            isCancelClicked = false;
            mainTabs.SelectedTab = configTabPage;
            // formatIndex picks which worker starts: value 21 starts StartExchangeThread, and any
            // other value starts StartOffice365Thread.
            if (formatIndex == 21)
                StartExchangeThread();
            else
                StartOffice365Thread();
        }

        /// <summary>
        /// Only switches to the configuration tab. No lists or flags are changed.
        /// </summary>
        private void ShowConfigTab(object sender, EventArgs e)
        {
            mainTabs.SelectedTab = configTabPage;
        }

        /// <summary>
        /// The button of a row lists the loaded mailboxes; the one picked becomes the row's mailbox.
        /// </summary>
        private void ShowRowMenu(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks (row index -1) and clicks outside passwordColumn are ignored.
            if (e.RowIndex < 0 || e.ColumnIndex != passwordColumn.Index)
                return;
            // The cell is captured by the menu item handlers, so a pick writes into pathColumn of
            // the row that was clicked.
            DataGridViewCell cell = rowsGrid.Rows[e.RowIndex].Cells[pathColumn.Index];
            // The menu is rebuilt on each click, so it always lists the current contents of
            // mailboxes.
            rowContextMenu.Items.Clear();
            // Each item's handler copies the item's own text into the captured cell. That text is
            // the address CollectRowNames later reads.
            foreach (string mailbox in mailboxes)
                rowContextMenu.Items.Add(mailbox, null, delegate (object item, EventArgs args) { cell.Value = ((ToolStripItem)item).Text; });
            // Passing false asks for the full cell rectangle, not one clipped by the grid's
            // visible area. The menu opens at the cell's lower-left corner.
            System.Drawing.Rectangle bounds = rowsGrid.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false);
            rowContextMenu.Show(rowsGrid, bounds.Left, bounds.Bottom);
        }
    }
}
