/*
 * Converts a list of mbox source files into one of several output forms: loose files in a mirrored
 * folder tree with an optional tar.gz archive, a single Notes database built from a mail template,
 * or a mail-client profile of mbox files beside ".sbd" folders. Each conversion method walks
 * srcMboxFiles in order and takes each file's path relative to strSourceDirectory. It builds an
 * output folder from that path and passes the file to ReadFolderStructure with a saving type: the
 * caller's value, 10 or 12. Before each file the loops check isCancelClicked, and most per-file
 * failures are swallowed so the next file still runs. At the end each method calls ThreadCleanup,
 * shows a completion or cancel message and opens an output folder in Explorer. getFilePrefix
 * builds per-message file name prefixes from the subject, sender and date in the layout chosen by
 * fileNamingOption.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Net.Mail;
using System.Diagnostics;
using Notes = Domino;
using Aspose.Email.Mapi;


namespace MBOXConverterWizard
{
    public partial class MainWindow : Form
    {
        /// <summary>
        /// Builds a file name prefix from the subject, sender and date in the layout chosen by
        /// fileNamingOption. Values 0 to 9 are handled, and any other value
        /// returns an empty string. Date parts are not zero padded, so subject "Re: Hi" on 5 March
        /// 2021 under option 0 gives "Re_ Hi_5_3_2021". Options 5 and 6 join hour and minute with
        /// no separator, so 14:07 gives "147".
        /// </summary>
        private string getFilePrefix(Aspose.Email.Mapi.MapiMessage outMail, Aspose.Email.MailMessage inputmsg, int inputnum, string strOutputdir)
        {
            string prefix = string.Empty;

            // Every part starts empty, so a part that cannot be read leaves "" and its separators
            // stay in the result. With no subject, option 0 on 5 March 2021 gives "_5_3_2021".
            string strSubject = String.Empty;
            string strFrom = String.Empty;
            string strDateDay = String.Empty;
            string strDateMonth = String.Empty;
            string strDateYear = String.Empty;
            string strTimeHour = String.Empty;
            string strTimeMinute = String.Empty;
            string strTimeSecond = String.Empty;

            try
            {
                // A null Subject throws on Length, and the catch below leaves strSubject empty.
                // The subject is not trimmed, unlike the sender.
                if (inputmsg.Subject.Length > 0)
                {
                    strSubject = inputmsg.Subject;

                    string strFirstChar = strSubject.Trim();

                    //Replace characters that are invalid in file names with an underscore.
                    strSubject = strSubject.Replace(':', '_');
                    strSubject = strSubject.Replace('*', '_');
                    strSubject = strSubject.Replace('?', '_');
                    strSubject = strSubject.Replace('>', '_');
                    strSubject = strSubject.Replace('<', '_');
                    strSubject = strSubject.Replace('|', '_');
                    strSubject = strSubject.Replace('\"', '_');
                    strSubject = strSubject.Replace('\\', '_');
                    strSubject = strSubject.Replace('/', '_');
                    strSubject = strSubject.Replace('\t', '_');
                    strSubject = strSubject.Replace('\n', '_');
                }
            }
            catch { }

            try
            {
                // A null From throws on ToString, and the catch below leaves strFrom empty. The
                // sanitised sender is the whole ToString text, display name included if it has
                // one.
                if (inputmsg.From.ToString().Length > 0)
                {
                    strFrom = inputmsg.From.ToString();
                    strFrom = strFrom.Trim();
                    //Replace characters that are invalid in file names with an underscore.
                    strFrom = strFrom.Replace(':', '_');
                    strFrom = strFrom.Replace('*', '_');
                    strFrom = strFrom.Replace('?', '_');
                    strFrom = strFrom.Replace('>', '_');
                    strFrom = strFrom.Replace('<', '_');
                    strFrom = strFrom.Replace('|', '_');
                    strFrom = strFrom.Replace('\"', '_');
                    strFrom = strFrom.Replace('\\', '_');
                    strFrom = strFrom.Replace('/', '_');
                    strFrom = strFrom.Replace('\t', '_');
                    strFrom = strFrom.Replace('\n', '_');
                }
            }
            catch { }

            try
            {
                // The delivery time of the converted message is preferred. If reading it throws,
                // the catch takes all six parts from the source message's Date instead.
                strDateDay = outMail.DeliveryTime.Day.ToString();
                strDateMonth = outMail.DeliveryTime.Month.ToString();
                strDateYear = outMail.DeliveryTime.Year.ToString();
                strTimeHour = outMail.DeliveryTime.Hour.ToString();
                strTimeMinute = outMail.DeliveryTime.Minute.ToString();
                strTimeSecond = outMail.DeliveryTime.Second.ToString();

            }
            catch
            {
               
                // This fallback has no guard of its own, so an exception here leaves getFilePrefix
                // and reaches the caller.
                strDateDay = inputmsg.Date.Day.ToString();
                strDateMonth = inputmsg.Date.Month.ToString(); ;
                strDateYear = inputmsg.Date.Year.ToString();
                strTimeHour = inputmsg.Date.Hour.ToString();
                strTimeMinute = inputmsg.Date.Minute.ToString();
                strTimeSecond = inputmsg.Date.Second.ToString();
            }

            /* Build the name from the components
             * according to the selected naming option
            */
            if (fileNamingOption == 0)
            {
                //Subject_Day_Month_Year
                prefix = strSubject + "_" + strDateDay + "_" + strDateMonth + "_" + strDateYear;
            }
            else if (fileNamingOption == 1)
            {
                //From_Subject_Year_Month_Day
                prefix = strFrom + "_" + strSubject + "_" + strDateYear + "_" + strDateMonth + "_" + strDateDay;
            }
            else if (fileNamingOption == 2)
            {
                //From_Subject_Day_Month_Year
                prefix = strFrom + "_" + strSubject + "_" + strDateDay + "_" + strDateMonth + "_" + strDateYear;
            }
            else if (fileNamingOption == 3)
            {
                //Day_Month_Year_From_Subject
                prefix = strDateDay + "_" + strDateMonth + "_" + strDateYear + "_" + strFrom + "_" + strSubject;
            }
            else if (fileNamingOption == 4)
            {
                //Date_Time_From_Subject
                prefix = strDateYear + "_" + strDateMonth + "_" + strDateDay + "_" + strTimeHour + "_" + strTimeMinute + "_" + strTimeSecond + "_" + strFrom + "_" + strSubject;
            }
            else if (fileNamingOption == 5)
            {
                //Date_Time
                prefix = strDateYear + "_" + strDateMonth + "_" + strDateDay + "_" + strTimeHour + strTimeMinute;
            }
            else if (fileNamingOption == 6)
            {
                //From_Date_Time
                prefix = strFrom + "_" + strDateYear + "_" + strDateMonth + "_" + strDateDay + "_" + strTimeHour + strTimeMinute;
            }
            else if (fileNamingOption == 7)
            {
                //Month_Day_Year_Subject_From
                prefix = strDateMonth + "_" + strDateDay + "_" + strDateYear + "_" + strSubject + "_" + strFrom;
            }
            else if (fileNamingOption == 8)
            {
                //Year_Month_Day_From_Subject
                prefix = strDateYear + "_" + strDateMonth + "_" + strDateDay + "_" + strFrom + "_" + strSubject;
            }
            else if (fileNamingOption == 9)
            {
                //numerical
                prefix = Convert.ToString(inputnum);
            }
            // Under option 9 the prefix is only the running number, so inputnum 12 gives "12"
            // whatever the message holds.
            return prefix;
        }


        /// <summary>
        /// iSavingType is passed unchanged to ReadFolderStructure for every file, and 9 is used
        /// when the caller gives no value. The destination folder tree mirrors the source tree
        /// below strSourceDirectory.
        /// </summary>
        private void ConvertToFolderFormats(int iSavingType = 9)
        {
            try
            {
                int inIndex = strSourceDirectory.Length;
                int i;
                for (i = 0; i < srcMboxFiles.Count; i++)
                {
                    try
                    {
                        // Cancellation is checked only between files, so a file already passed to
                        // ReadFolderStructure finishes first.
                        if (isCancelClicked == true) { break; }

                        bool blcheckFileName = false;
                        // A result of 1 sets blcheckFileName, and only then does the file's own
                        // name become a last output folder in the loop further down.
                        int inVal = CheckMboxFile(srcMboxFiles[i].ToString());

                        if (inVal == -1)
                        {
                            //File is corrupted.
                            ThreadCleanup();  
                        }
                        else if (inVal == 1)
                        {
                            //1 is for LotusNotes or Windows Live Mail
                            blcheckFileName = true;
                        }
                        string sourMBOXFileName = string.Empty;
                        // The same index variable is reused for the dot and later for the source
                        // root. Each use sets it again before reading it.
                        int lastBackSlashIndex = srcMboxFiles[i].ToString().LastIndexOf('\\');


                        if (lastBackSlashIndex != -1)
                        {
                            sourMBOXFileName = srcMboxFiles[i].ToString().Substring(lastBackSlashIndex + 1);
                            // ShortFolderName receives the file name with its
                            // extension; the extension is cut only from the local copy.
                            ShortFolderName = sourMBOXFileName;

                            lastBackSlashIndex = sourMBOXFileName.LastIndexOf('.');
                            if (lastBackSlashIndex != -1)
                                sourMBOXFileName = sourMBOXFileName.Substring(0, lastBackSlashIndex);
                        }

                        string sourceDirectory = string.Empty;
                        string lastFolderName = string.Empty;
                        // The output root is the destination text plus the last folder name of
                        // strSourceDirectory. For source "C:\Mail" and destination "D:\Out", files
                        // go under "D:\Out\Mail".
                        lastBackSlashIndex = strSourceDirectory.LastIndexOf('\\');

                        if (lastBackSlashIndex != -1)
                        {
                            lastFolderName = strSourceDirectory.Substring(lastBackSlashIndex + 1);
                            if (lastFolderName.Length > 4)
                            {
                                string lastletters = lastFolderName.Substring(lastFolderName.Length - 4, 4);
                                // When the last four characters equal Name.cs_pst, Replace removes
                                // every occurrence of that text from the name, not only the
                                // trailing one.
                                if (lastletters == Name.cs_pst)
                                    lastFolderName = lastFolderName.Replace(Name.cs_pst, "");
                            }

                            sourceDirectory = lastFolderName;

                            try
                            {
                                // The output tree starts at the text of
                                // DestinationTextBox plus the source folder's own
                                // name. A failure to create it is swallowed and the file is still
                                // processed.
                                sourceDirectory = DestinationTextBox.Text + '\\' + sourceDirectory;
                                if (Directory.Exists(sourceDirectory) == false)
                                {
                                    DirectoryInfo dircreater1 = Directory.CreateDirectory(sourceDirectory);
                                }
                            }
                            catch { }
                        }
                        else
                        {
                            // With no backslash in the source root, files are placed directly
                            // under the destination text.
                            sourceDirectory = DestinationTextBox.Text;
                        }

                        // The relative path keeps the file name with its extension. Its last four
                        // characters get the same Name.cs_pst check as the folder name above.
                        string strSourceDependency = srcMboxFiles[i].ToString().Substring(inIndex + 1);
                        if (strSourceDependency.Length > 4)
                        {
                            string lastletters = strSourceDependency.Substring(strSourceDependency.Length - 4, 4);
                            if (lastletters == Name.cs_pst)
                                strSourceDependency = strSourceDependency.Replace(Name.cs_pst, "");
                        }

                        // This only decides whether the loop below runs. The fallback to the
                        // file's own path lets a single file outside any folder still reach the
                        // loop.
                        lastBackSlashIndex = strSourceDirectory.LastIndexOf('\\');
                        //If we're processing a single file specifically
                        if(lastBackSlashIndex == -1) lastBackSlashIndex = srcMboxFiles[i].ToString().LastIndexOf('\\');
                        if (lastBackSlashIndex != -1)
                        {
                            // Each pass moves the first segment of strSourceDependency onto
                            // sourceDirectory and creates that folder if it is missing. The loop
                            // leaves through the break when the last segment is reached. For
                            // "Work\Sub\Inbox.mbox" it makes ...\Work and ...\Work\Sub, then adds
                            // "Inbox.mbox" only when blcheckFileName is true.
                            while (lastBackSlashIndex != -1)
                            {
                                lastBackSlashIndex = strSourceDependency.IndexOf('\\');
                                if (lastBackSlashIndex != -1)
                                {
                                    string strFolderName = strSourceDependency.Substring(0, lastBackSlashIndex);
                                    if (Directory.Exists(sourceDirectory + '\\' + strFolderName) == false)
                                    {
                                        sourceDirectory = sourceDirectory + '\\' + strFolderName;
                                        DirectoryInfo off2 = Directory.CreateDirectory(sourceDirectory);
                                    }
                                    else sourceDirectory = sourceDirectory + '\\' + strFolderName;

                                    // Removing the segment and its backslash makes the next
                                    // IndexOf find the following segment.
                                    strSourceDependency = strSourceDependency.Remove(0, lastBackSlashIndex + 1);
                                }
                                else
                                {
                                    
                                    string strFolderName1 = strSourceDependency;

                                    /* This condition ensures that the folder structure is created
                                     * ONLY when a CLUSTER was selected. If a single FILE is being
                                     * migrated, this condition ensures we don't create a project folder
                                    */
                                    if (blcheckFileName == true && Directory.Exists(sourceDirectory + '\\' + strFolderName1) == false)
                                    {
                                        sourceDirectory = sourceDirectory + '\\' + strFolderName1;
                                        DirectoryInfo off3 = Directory.CreateDirectory(sourceDirectory);
                                    }
                                    else if(blcheckFileName == true)
                                    {
                                        sourceDirectory = sourceDirectory + '\\' + strFolderName1;
                                    }
                                    break;
                                }
                            };
                        }

                        // The computed folder is the output location for this file's messages. Any
                        // exception from this call or the steps above is swallowed by the catch
                        // below, and the loop goes on to the next file.
                        ReadFolderStructure(i, iSavingType, null, sourceDirectory, srcMboxFiles[i].ToString(), "", null, null, null);
                    }
                    catch { }
                }

                // Only the archive format packs the output folder.
                if (formatIndex == 15) try
                {
                    string strTarSource = DestinationTextBox.Text;
                    // SetServerState is given -1 before packing starts and -2 only after the
                    // archive is written.
                    SetServerState(-1);
                    Chilkat.Tar tar = new Chilkat.Tar();
                    bool success = tar.UnlockComponent("CHILKAT_UNLOCK_CODE");
                    if (success == true)
                    {
                        tar.WriteFormat = "TAR_WRITE_FORMAT";
                        // The whole destination folder becomes the archive's root directory, and
                        // the archive is written to strTarGzFilePath.
                        success = tar.AddDirRoot(strTarSource);
                        if (success == true)
                        {
                            // The output folder is deleted only after WriteTarGz reports success
                            // for strTarGzFilePath. A failed unlock, add or write
                            // leaves the folder in place, and any exception here is swallowed so
                            // the completion message still appears.
                            success = tar.WriteTarGz(strTarGzFilePath);
                            if (success == true)
                            {
                                SetServerState(-2);
                                Directory.Delete(strTarSource, true);
                            }
                        }
                    }
                }
                catch { }

                string message;
                if (isCancelClicked == true)
                    message = "CONVERSION_CANCELLED_MESSAGE";
                else
                    message = "Requested Conversion Complete!";
                message += Environment.NewLine + Environment.NewLine + DestinationTextBox.Text.Trim();
                // Explorer is opened on the parent of the destination. "D:\Out\Mail" gives
                // "D:\Out", and a path with no backslash is used as it is.
                string localsourceDirectory = DestinationTextBox.Text;

                int lastBackSlashIndex1 = localsourceDirectory.LastIndexOf('\\');
                if (lastBackSlashIndex1 != -1)
                {
                    localsourceDirectory = localsourceDirectory.Substring(0, lastBackSlashIndex1);
                }

                // ThreadCleanup runs before the message box, which blocks until the user closes
                // it.
                ThreadCleanup();
                DialogResult dir12 = TopMostMessageBox.Show(message, messageTitle);

                // When isDemoVersion is true a second message points to the
                // log folder.
                if (isDemoVersion == true)
                {
                    message = "Logs are located in : Migrator\\logs";
                    TopMostMessageBox.Show(message, messageTitle);
                }

                if (Directory.Exists(localsourceDirectory) == true)
                    System.Diagnostics.Process.Start("explorer.exe", localsourceDirectory);
            }

            catch (System.Exception ex)
            {
                // Any exception that escapes the per-file catches, including one from the message
                // or Explorer steps, ends up here and is shown as its message text.
                System.Windows.Forms.DialogResult dirss = System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Runs three stages in order. First it opens a Notes session and picks a template from the
        /// client version. Then it creates one target database from that template at the
        /// destination path. Last it feeds every source file into that database through
        /// ReadFolderStructure with saving type 10. A failure in either of the first two stages
        /// shows an error, calls ThreadCleanup and returns before any file is read.
        /// </summary>
        private void ConvertToNotesDatabase()
        {
            try
            {
                string strSourceDependency = string.Empty;


                string notesVersion = string.Empty;
                string strNotesver = string.Empty;
                Notes.NotesDatabase _NotesDatabase = null;

                try
                {
                    SetServerState(-1);
                    m_NotesSession = new Notes.NotesSessionClass();
                    // The session is held in m_NotesSession so it is still available while
                    // ReadFolderStructure runs, and it is cleared after the loop.
                    m_NotesSession.Initialize("");

                    notesVersion = m_NotesSession.NotesVersion;

                    // The template suffix comes from the first three characters of the version.
                    // "Release 9.0.1" gives "9.0" and then "90", so the template is "mail90.ntf".
                    // "Release 8.5.3" gives "8.5", which is removed entirely, so the template is
                    // "mail.ntf". A version shorter than three characters throws and lands in the
                    // catch below.
                    notesVersion = notesVersion.Replace("Release ", "");

                    strNotesver = notesVersion.Substring(0, 3);
                    if (strNotesver.Length > 0)
                    {
                        strNotesver = strNotesver.Replace("8.5", "");
                        strNotesver = strNotesver.Replace(".", "");
                    }
                }
                catch
                {
                    string[] streyy = new string[1];
                    streyy[0] = "NOTES_ERROR_MESSAGE_ID";
                    string strExce = string.Concat(streyy);
                    DialogResult dirss = TopMostMessageBox.Show(strExce, messageTitle, MessageBoxButtons.OK);
                    ThreadCleanup();
                    return;
                }

                _NotesDatabase = null;

                try
                {
                    // The shared document and database fields are cleared first, so nothing from
                    // an earlier run carries into this one.
                    m_NotesDocument = null;
                    m_NotesDatabase = null;

                    string tmpVal = DestinationTextBox.Text;
                    string strTemplate = "mail" + strNotesver + ".ntf";

                    // Opens the mail template with "" as the server and creates a new database
                    // from it at the path in the text of DestinationTextBox. Any
                    // failure here returns before the loop, so no file is processed without a
                    // target database.
                    _NotesDatabase = m_NotesSession.GetDatabase("", strTemplate, true);
                    m_NotesDatabase = _NotesDatabase.CreateFromTemplate("", tmpVal, true, 0);
                    // Gives reader level access to the named ACL entry in the new database.
                    m_NotesDatabase.GrantAccess("NOTES_ACL_ENTRY_NAME", Notes.ACLLEVEL.ACLLEVEL_READER);
                }
                catch
                {
                    String[] streyy = new String[1];
                    streyy[0] = "NOTES_ERROR_MESSAGE_ID";
                    String strExce = String.Concat(streyy);
                    TopMostMessageBox.Show(strExce, messageTitle, MessageBoxButtons.OK);
                    ThreadCleanup();
                    return;
                }

                // Set once the target database exists and before any source file is read.
                blNsfURL = true;

                int inIndex = strSourceDirectory.Length;
                int i;
                for (i = 0; i < srcMboxFiles.Count; i++)
                {
                    try
                    {
                        if (isCancelClicked == true) { break; }

                        bool blcheckFileName = false;
                        int inVal = CheckMboxFile(srcMboxFiles[i].ToString());

                        if (inVal == -1)
                        {
                            //File is corrupted.
                            ThreadCleanup();  
                        }
                        else if (inVal == 1)
                        {
                            //1 is for LotusNotes or Windows Live Mail
                            blcheckFileName = true;
                        }

                        string sourceDirectory = string.Empty;
                        string lastFolderName = string.Empty;
                        int lastBackSlashIndex = strSourceDirectory.LastIndexOf('\\');

                        // Unlike the folder-format path, this name is not joined to the
                        // destination text and no directory is made for it here. It is a folder
                        // name relative to the new database.
                        if (lastBackSlashIndex != -1)
                        {
                            lastFolderName = strSourceDirectory.Substring(lastBackSlashIndex + 1);
                            if (lastFolderName.Length > 4)
                            {
                                string lastletters = lastFolderName.Substring(lastFolderName.Length - 4, 4);
                                if (lastletters == Name.cs_pst)
                                    lastFolderName = lastFolderName.Replace(Name.cs_pst, "");
                            }

                            sourceDirectory = lastFolderName;
                        }
                        else
                        {
                            sourceDirectory = DestinationTextBox.Text;
                        }

                        strSourceDependency = string.Empty;
                        // If a file path is no longer than the source root, Substring throws and
                        // the relative path falls back to empty.
                        try
                        {
                            strSourceDependency = srcMboxFiles[i].ToString().Substring(inIndex + 1);

                            if (strSourceDependency.Length > 4)
                            {
                                string lastletters = strSourceDependency.Substring(strSourceDependency.Length - 4, 4);
                                if (lastletters == Name.cs_pst)
                                    strSourceDependency = strSourceDependency.Replace(Name.cs_pst, "");
                            }
                        }
                        catch { strSourceDependency = string.Empty; }

                        // There is no fallback to the file's own path here, so with no backslash
                        // in strSourceDirectory the loop is skipped and sourceDirectory stays the
                        // destination text.
                        lastBackSlashIndex = strSourceDirectory.LastIndexOf('\\');
                        if (lastBackSlashIndex != -1)
                        {
                            while (lastBackSlashIndex != -1)
                            {
                                // Middle segments are only appended to the folder name, with no
                                // directory check or creation, because the result names a folder
                                // inside the database.
                                lastBackSlashIndex = strSourceDependency.IndexOf('\\');
                                if (lastBackSlashIndex != -1)
                                {
                                    string strFolderName = strSourceDependency.Substring(0, lastBackSlashIndex);
                                    sourceDirectory = sourceDirectory + '\\' + strFolderName;
                                    strSourceDependency = strSourceDependency.Remove(0, lastBackSlashIndex + 1);
                                }
                                else
                                {

                                    string strFolderName1 = strSourceDependency;

                                    /* This condition ensures that the folder structure is created
                                     * ONLY when a CLUSTER was selected. If a single FILE is being
                                     * migrated, this condition ensures we don't create a project folder
                                    */
                                    if (blcheckFileName == true && Directory.Exists(sourceDirectory + '\\' + strFolderName1) == false)
                                    {
                                        sourceDirectory = sourceDirectory + '\\' + strFolderName1;
                                        DirectoryInfo off3 = Directory.CreateDirectory(sourceDirectory);
                                    }
                                    else if (blcheckFileName == true)
                                    {
                                        sourceDirectory = sourceDirectory + '\\' + strFolderName1;
                                    }

                                    break;
                                }
                            };
                        }
                        
                        try
                        {
                            // The same folder string is passed both as the output folder and as
                            // the sixth argument.
                            ReadFolderStructure(i, 10, null, sourceDirectory, srcMboxFiles[i].ToString(), sourceDirectory, null, null, null);
                        }
                        catch
                        {
                            String[] streyy = new String[1];
                            streyy[0] = "NOTES_ERROR_MESSAGE_ID";
                            String strExce = String.Concat(streyy);
                            DialogResult dirss = TopMostMessageBox.Show(strExce, messageTitle, MessageBoxButtons.OK);
                            // A failure inside ReadFolderStructure shows the error and stops the
                            // whole loop, so the remaining files are not converted. Other per-file
                            // exceptions fall to the outer catch and the loop continues.
                            break;
                        }
                    }
                    catch { }
                }

                try
                {
                    // Dropping the Notes references after the loop ends this run's hold on the
                    // session, database and document through these fields.
                    m_NotesDocument = null;
                    m_NotesDatabase = null;
                    _NotesDatabase = null;
                    m_NotesSession = null;
                }
                catch { }

                string message;
                if (isCancelClicked == true)
                    message = "CONVERSION_CANCELLED_MESSAGE";
                else
                    message = "Requested Conversion Complete!";
                string outputDirectory = DestinationTextBox.Text.Trim();
                message += Environment.NewLine + Environment.NewLine + outputDirectory;
                
                string localsourceDirectory = string.Empty;

                // Keeps the destination up to and including its last backslash. "D:\Out\Mail.nsf"
                // gives "D:\Out\". With no backslash the string stays empty, Directory.Exists
                // returns false and Explorer is not opened.
                int lastBackSlashIndex1 = DestinationTextBox.Text.LastIndexOf('\\');
                if (lastBackSlashIndex1 != -1)
                {
                    localsourceDirectory = DestinationTextBox.Text;
                    localsourceDirectory = localsourceDirectory.Remove(lastBackSlashIndex1 + 1);
                }

                ThreadCleanup();
                DialogResult dir12 = TopMostMessageBox.Show(message, messageTitle);

                if (isDemoVersion == true)
                {
                    message = "Logs are located in : Migrator\\logs";
                    DialogResult dir13 = TopMostMessageBox.Show(message, messageTitle);
                }

                 if (Directory.Exists(localsourceDirectory) == true)
                     System.Diagnostics.Process.Start("explorer.exe", localsourceDirectory);
                     
            }
            catch (System.Exception ex)
            {
                // A failure outside the per-file handling shows the exception text and still runs
                // ThreadCleanup, so the window is released even though the completion message is
                // skipped.
                System.Windows.Forms.DialogResult dirss = System.Windows.Forms.MessageBox.Show(ex.Message);
                ThreadCleanup();
            }
        }

        /// <summary>
        /// Writes each source mailbox as one mbox file into the profile's local folders that the
        /// format handler put into DestinationTextBox, in the mail client's layout: a folder that
        /// holds others is an mbox file beside a ".sbd" folder of the same name. For source
        /// "C:\Mail" the file "C:\Mail\Work\Inbox.mbox" goes to "Mail.sbd\Work.sbd\Inbox".
        /// </summary>
        private void ConvertToThunderbirdProfile()
        {
            try
            {
                int inIndex = strSourceDirectory.Length;
                int i;
                for (i = 0; i < srcMboxFiles.Count; i++)
                {
                    try
                    {
                        if (isCancelClicked == true) { break; }

                        // A file that CheckMboxFile reports as -1 is skipped after ThreadCleanup,
                        // and the loop moves on to the next file.
                        if (CheckMboxFile(srcMboxFiles[i].ToString()) == -1)
                        {
                            //File is corrupted.
                            ThreadCleanup();
                            continue;
                        }

                        // The short name is the text after the last backslash, or the whole path
                        // if there is none. With the extension cut it is the name of the mbox file
                        // to write, so "Inbox.mbox" gives "Inbox".
                        string sourMBOXFileName = srcMboxFiles[i].ToString().Substring(srcMboxFiles[i].ToString().LastIndexOf('\\') + 1);
                        ShortFolderName = sourMBOXFileName;
                        int lastDotIndex = sourMBOXFileName.LastIndexOf('.');
                        if (lastDotIndex != -1)
                            sourMBOXFileName = sourMBOXFileName.Substring(0, lastDotIndex);

                        // The source folder's own name and the folders below it, each one an
                        // empty mbox file and a ".sbd" folder.
                        string strSourceDependency = strSourceDirectory.Substring(strSourceDirectory.LastIndexOf('\\') + 1) + '\\' + srcMboxFiles[i].ToString().Substring(inIndex + 1);
                        string sourceDirectory = DestinationTextBox.Text;
                        int lastBackSlashIndex = strSourceDependency.IndexOf('\\');
                        // Every segment before the last becomes an empty mbox file plus a ".sbd"
                        // folder beside it. For "Mail\Work\Inbox.mbox" this creates D\Mail,
                        // D\Mail.sbd, D\Mail.sbd\Work and D\Mail.sbd\Work.sbd. The last segment is
                        // left over, and sourMBOXFileName names the file instead.
                        while (lastBackSlashIndex != -1)
                        {
                            sourceDirectory = sourceDirectory + '\\' + strSourceDependency.Substring(0, lastBackSlashIndex);
                            if (File.Exists(sourceDirectory) == false)
                                File.Create(sourceDirectory).Close();
                            sourceDirectory = sourceDirectory + ".sbd";
                            Directory.CreateDirectory(sourceDirectory);
                            strSourceDependency = strSourceDependency.Remove(0, lastBackSlashIndex + 1);
                            lastBackSlashIndex = strSourceDependency.IndexOf('\\');
                        }

                        // The writer lives in the shared field m_MboxWriter for the whole
                        // ReadFolderStructure call with saving type 12. It is disposed and cleared
                        // when that call returns normally.
                        m_MboxWriter = new Aspose.Email.Storage.Mbox.MboxrdStorageWriter(sourceDirectory + '\\' + sourMBOXFileName, false);
                        ReadFolderStructure(i, 12, null, sourceDirectory, srcMboxFiles[i].ToString(), "", null, null, null);
                        m_MboxWriter.Dispose();
                        m_MboxWriter = null;
                    }
                    catch { }
                }

                string message;
                if (isCancelClicked == true)
                    message = "CONVERSION_CANCELLED_MESSAGE";
                else
                    message = "Requested Conversion Complete!";
                message += Environment.NewLine + Environment.NewLine + DestinationTextBox.Text.Trim();

                ThreadCleanup();
                DialogResult dir12 = TopMostMessageBox.Show(message, messageTitle);

                if (isDemoVersion == true)
                {
                    message = "Logs are located in : Migrator\\logs";
                    TopMostMessageBox.Show(message, messageTitle);
                }

                // Unlike the other two conversions, Explorer opens the destination folder itself
                // rather than its parent.
                if (Directory.Exists(DestinationTextBox.Text) == true)
                    System.Diagnostics.Process.Start("explorer.exe", DestinationTextBox.Text);
            }
            catch (System.Exception ex)
            {
                // Shows the text of any exception that escapes the per-file catches and still runs
                // ThreadCleanup.
                System.Windows.Forms.DialogResult dirss = System.Windows.Forms.MessageBox.Show(ex.Message);
                ThreadCleanup();
            }
        }
    }
}
