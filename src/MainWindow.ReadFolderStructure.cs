/*
 * Converts one source file into the output that iSavingType chooses, one item at a time. The
 * source can be an mbox-style mailbox, a .vcf file of contact cards, an .ics file of calendars, or
 * a file loaded as one message. ReadFolderStructure first gets a first message, either from an
 * MboxrdStorageReader or from a line scan that cuts the text at lines starting with "From MAILER"
 * or "From:"; .vcf and .ics files are split and written in loops of their own. It then prepares
 * the IMAP mailboxes or the shared mbox writer. A single loop writes each message and fetches the
 * next, sharing counters, the cancel flag, status text and writers with the rest of MainWindow.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Aspose.Email;
using Aspose.Email.Mapi;
using Aspose.Email.Storage.Pst;
using Aspose.Email.Storage.Mbox;
using Aspose.Email.Calendar;
using Aspose.Email.Clients;
using Aspose.Email.Clients.Imap;
using Aspose.Email.Clients.Exchange;
using System.Windows.Forms;
using System.IO;


namespace MBOXConverterWizard
{
    public partial class MainWindow : Form
    {

        /// <summary>
        /// Reads the file at strTreePath and writes its items to the target that iSavingType picks.
        /// Type 0 writes to folderInfo_Write, type 10 to m_NotesDatabase, types 11 and 24 to the
        /// Client member with exchangeFolderInfo, type 21 to the IMAP clients, and most other types
        /// to files under folderPath. For type 21, folderPath is rebuilt into a server mailbox name
        /// before any message is written. iCurrentFileNo names the .vcf temp text and is the status
        /// count for single-message files. Nothing is returned and most failures are swallowed per
        /// item; an mbox file that cannot be opened, or an exception that escapes, sets
        /// isCancelClicked.
        /// </summary>
        public void ReadFolderStructure(int iCurrentFileNo, int iSavingType, FolderInfo folderInfo_Write, string folderPath, string strTreePath, string strCurrentFolder, ImapClient clientImapTarget, Chilkat.Imap clientImapTargetChilkat, ExchangeFolderInfo exchangeFolderInfo)
        {
            // Selects the mbox route. While it is true, the file is read with MboxrdStorageReader
            // or the line scan, and the main loop keeps fetching messages. Once it is false, the
            // file gives at most one message, or it is handled by the .vcf or .ics loop. It starts
            // true, so a path whose suffix matches none of the tests below is tried as a mailbox
            // first.
            System.Boolean blIsContact = true;
            System.IO.FileStream fStream = null;
            // Reader for the whole-file route. During the line scan it is rebuilt over each temp
            // file, so the stream under it changes as the loop runs.
            MboxrdStorageReader storageReader = null;
            // The message about to be written. The main loop runs while it is non-null, and each
            // source branch decides what it holds first.
            MailMessage rvMessage = null;
            // Count of items done in this file. The main loop raises it before each mailbox
            // message, so the first message is 1. The .vcf and .ics loops set it to a zero-based
            // index, and a single loaded message keeps 0. It feeds the status text, temp names,
            // fallback output names such as "7.msg" and the demo limit of 25.
            int nNoText = 0;
            string strLine = string.Empty;
            string strPrevLine = string.Empty;
            // Path of the temp file in use. During the line scan it holds the text of the message
            // being parsed; for a .vcf it is the UTF-8 copy. The loop end deletes the scan file
            // before it rebuilds this name for the next message.
            string strTempFilePath = System.IO.Path.GetTempPath();
            // True when rvMessage came from the line scan, that is, parsed out of a temp file
            // holding one message's lines, and not from a reader over the whole file. At the end
            // of each loop pass it decides between resuming the scan on objStreamReader and
            // calling ReadNextMessage. It is cleared there before the next search.
            bool blnBoundaryDirtyOutlook = false;
            // Line reader over the source during the line scan. It stays open between loop passes,
            // so each search resumes where the last one stopped. It is closed when the text runs
            // out, or in the final cleanup.
            System.IO.StreamReader objStreamReader = null;
            // Stream over the temp file of the message the scan is parsing now. It is closed, and
            // its file deleted, before the next message is looked for.
            System.IO.FileStream fStream1 = null;
            // A client made here on a retry is closed here; the caller's client is left open for
            // the caller's later files.
            ImapClient clientImapCaller = clientImapTarget;

            // Every path below runs inside this try. An exception that reaches its catch at the
            // end sets isCancelClicked and releases the open readers and streams.
            try
            {
                // The suffix tests run on the lower-cased path, so case does not matter, and the
                // first test that matches decides. For example, "D:\Mail\Book-WAB.PST" ends with
                // "-wab.pst" and keeps the mbox route, unless it also ends with Name.cs_pst, which
                // is tested first and turns the route off. "notes.vcf" and "cal.ics" turn it off.
                // "archive.mbox" matches nothing and stays on.
                if (strTreePath.ToLower().EndsWith(Name.cs_pst))
                {
                    blIsContact = false;
                }
                else
                {
                    // StartsWith is tested against the whole path, so it only matches a path that
                    // begins with that text. The EndsWith form with a trailing apostrophe catches
                    // a path that still carries that quote.
                    if (strTreePath.ToLower().EndsWith("-wab.pst") || strTreePath.ToLower().EndsWith("-wab.pst'") || strTreePath.ToLower().EndsWith("global.pst") || strTreePath.ToLower().StartsWith("-wab.pst"))
                    {
                        blIsContact = true;
                    }
                    else
                    {
                        if (strTreePath.ToLower().EndsWith(".vcf") || strTreePath.ToLower().EndsWith(".ics"))
                        {
                            blIsContact = false;
                        }
                    }
                }

                // The mbox route. If the file cannot be opened, the error is shown,
                // isCancelClicked is set and the method returns at once. Nothing of this file is
                // written, and the caller sees a cancel.
                if (blIsContact == true)
                {
                    try
                    {
                        fStream = new System.IO.FileStream(strTreePath, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                        storageReader = new MboxrdStorageReader(fStream, false);
                    }
                    catch (Exception exception)
                    {
                        isCancelClicked = true;
                        DialogResult iResult = MBOXConverterWizard.MainWindow.TopMostMessageBox.Show(exception.Message, messageTitle);
                        return;
                    }

                    // Probe: up to two messages are read to judge whether the reader understands
                    // the file. Two successes leave noMsg at 2, and after the reopen below
                    // rvMessage holds the first message. One success leaves rvMessage null,
                    // because the second read returned nothing. No success also leaves it null. An
                    // exception in the probe is swallowed and leaves noMsg where it stood.
                    int noMsg = 0;
                    try
                    {
                        rvMessage = storageReader.ReadNextMessage();
                        if (rvMessage != null)
                        {
                            noMsg++;
                            rvMessage = storageReader.ReadNextMessage();
                            if (rvMessage != null)
                            {
                                noMsg++;
                                if (noMsg >= 1)
                                {
                                    try
                                    {
                                        // The reader has already consumed two messages, so it is
                                        // disposed and reopened. This rewinds it, and the message
                                        // returned by ReadNextMessage below is the file's first.
                                        if (storageReader != null)
                                        {
                                            storageReader.Dispose();
                                            fStream.Close();
                                        }
                                    }
                                    catch
                                    {
                                    }

                                    try
                                    {
                                        fStream = new System.IO.FileStream(strTreePath, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                                        storageReader = new MboxrdStorageReader(fStream, false);

                                        rvMessage = storageReader.ReadNextMessage();
                                    }
                                    catch (Exception)
                                    {
                                    }
                                }
                            }
                        }
                    }
                    catch
                    {
                    }

                    // Unless the probe found two messages and re-read the first, the reader is
                    // dropped and the text is scanned line by line. A one-message file therefore
                    // goes through the scan: the first read is non-null, the second is null, noMsg
                    // is 1 and rvMessage ends null.
                    if (!((noMsg > 1) && (rvMessage != null)))
                    {
                        // Releasing the reader here closes the source stream before StreamReader
                        // opens the same file. storageReader is set to null so that later null
                        // checks skip it.
                        try { storageReader.Dispose(); fStream.Close(); storageReader = null; }
                        catch { }

                        // objStreamReader stays open after the first message is found. The main
                        // loop keeps reading further messages from it in its line scan.
                        objStreamReader = new StreamReader(strTreePath);
                        if (objStreamReader != null)
                        {
                            // index counts the lines read in this first search. Only the first
                            // line, at index 0, is tested for a separator before anything is
                            // gathered.
                            int index = 0;
                            strLine = string.Empty;
                            strPrevLine = string.Empty;
                            strTempFilePath = System.IO.Path.GetTempPath();
                            // nNoText is still 0 here, so the first scanned message goes to a temp
                            // file whose name ends in "Tempmbox0". The same name is rebuilt after
                            // the loop when the whole text is parsed as one message.
                            strTempFilePath = strTempFilePath + "////Tempmbox" + nNoText;
                            // ReadLine returns null at the end of the text. That ends the search
                            // with whatever has been gathered so far.
                            while ((strLine = objStreamReader.ReadLine()) != null)
                            {
                                // The text must begin with a separator line, one that starts with
                                // "From MAILER" or "From:". If it does not, the search stops with
                                // strPrevLine empty, and the file is handed on as a non-mailbox.
                                if ((index == 0) && !((strLine.IndexOf("From MAILER") == 0) || (strLine.IndexOf("From:") == 0)))
                                {
                                    break;
                                }
                                index++;
                                // IndexOf(...) == 0 means the line starts with the separator text.
                                // On the first line strPrevLine is still empty, so the separator
                                // is only gathered. At the next separator, everything gathered so
                                // far is taken as one message.
                                if (strLine.IndexOf("From MAILER") == 0 || strLine.IndexOf("From:") == 0)
                                {
                                    if (strPrevLine.Length > 0)
                                    {
                                        // the collected lines form one message, read it as mboxrd
                                        try
                                        {
                                            // Worked example: for the lines "From: a", "Subject:
                                            // x", "", "hi", "From: b", reaching "From: b" writes
                                            // the first four lines to the temp file, each followed
                                            // by Environment.NewLine. strPrevLine then restarts as
                                            // "From: b" plus a newline, so the next message has
                                            // already begun when the scan resumes.
                                            System.IO.File.WriteAllBytes(strTempFilePath, System.Text.Encoding.UTF8.GetBytes(strPrevLine));
                                            strPrevLine = strLine;
                                            strPrevLine += Environment.NewLine;
                                            fStream1 = new System.IO.FileStream(strTempFilePath, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                                            // The gathered block is parsed by its own
                                            // MboxrdStorageReader. A non-null result marks
                                            // rvMessage as a scanned message. fStream1 and this
                                            // reader stay open until the loop end releases them.
                                            storageReader = new MboxrdStorageReader(fStream1, false);
                                            rvMessage = storageReader.ReadNextMessage();
                                            if (rvMessage != null)
                                            {
                                                blnBoundaryDirtyOutlook = true;
                                            }
                                        }
                                        catch
                                        {
                                        }

                                        // The first search stops at the second separator whether
                                        // or not the block parsed. The main loop resumes the scan
                                        // from the line after it.
                                        break;
                                    }
                                }
                                // Every line, separators included, is gathered with
                                // Environment.NewLine appended, whatever line ending the source
                                // used.
                                strPrevLine += strLine;
                                strPrevLine += Environment.NewLine;
                            }

                            // check the whole file as mboxrd format if it's not in mbox format
                            if (strPrevLine.Length > 0 && blnBoundaryDirtyOutlook == false)
                            {
                                // Reached when the text ended before a second separator, or when
                                // the block did not parse. strPrevLine, which in the first case
                                // holds all the gathered text, is written under the same temp name
                                // and parsed as one message.
                                strTempFilePath = System.IO.Path.GetTempPath();
                                strTempFilePath = strTempFilePath + "////Tempmbox" + nNoText;
                                System.IO.File.WriteAllBytes(strTempFilePath, System.Text.Encoding.UTF8.GetBytes(strPrevLine));

                                fStream1 = new System.IO.FileStream(strTempFilePath, System.IO.FileMode.Open, System.IO.FileAccess.Read);

                                storageReader = new MboxrdStorageReader(fStream1, false);

                                rvMessage = storageReader.ReadNextMessage();
                                if (rvMessage != null)
                                {
                                    blnBoundaryDirtyOutlook = true;
                                }
                            }
                            else if (strPrevLine.Length == 0)
                            {
                                blIsContact = false;
                            }
                        }
                    }
                }

                // Taken unless the mbox route produced a first message. That covers a path ending
                // in Name.cs_pst, a .vcf or .ics path, and a mailbox that neither the reader nor
                // the scan could parse. The open readers are released first, because each branch
                // below reads the file in its own way.
                if (!(blIsContact && rvMessage != null))
                {
                    try
                    {
                        // storageReader is set to null so the final cleanup does not dispose it a
                        // second time.
                        if (storageReader != null)
                        {
                            storageReader.Dispose();
                            fStream.Close();
                            storageReader = null;
                        }
                    }
                    catch
                    {
                    }
                    try
                    {
                        // objStreamReader is closed and set to null, so the main loop cannot
                        // resume a scan on it.
                        if (objStreamReader != null)
                        {
                            objStreamReader.Close();
                            objStreamReader = null;
                        }
                    }
                    catch
                    {
                    }

                    // The .vcf branch: every card becomes one item and is written inside this
                    // branch. rvMessage stays null, so the main message loop does not run for this
                    // file.
                    if (strTreePath.ToLower().EndsWith(".vcf"))
                    {
                        try
                        {
                            // nNotxt counts cards. nNoText takes its value before the increment,
                            // so the first card has nNoText 0 and is saved as "vcard-0.txt" with
                            // SNo "0".
                            int nNotxt = 0;
                            strTempFilePath = System.IO.Path.GetTempPath();
                            // The extracted text of the .vcf goes to a per-file temp path. It is
                            // deleted after all cards are processed.
                            strTempFilePath = strTempFilePath + "////Tempmbox" + iCurrentFileNo + ".txt";
                            // The cards are read back from the UTF-8 copy. Whether they are parsed
                            // at all depends on the File.Exists check that follows.
                            bool blnCall = CopyTextAsUtf8(strTreePath, strTempFilePath);
                            SetStatus("", true);

                            if (System.IO.File.Exists(strTempFilePath))
                            {
                                try
                                {
                                    // The whole copy is held in strStr and shrinks as cards are
                                    // cut off its front, so memory use follows the size of the
                                    // file.
                                    byte[] vBytes = System.IO.File.ReadAllBytes(strTempFilePath);
                                    string strStr = System.Text.Encoding.UTF8.GetString(vBytes);
                                    bool blnEnd = true;

                                    while (blnEnd)
                                    {
                                        try
                                        {
                                            // Before each card: when isDemoVersion is set and
                                            // blAlterTransactionalHeaders is clear, the loop stops
                                            // after 25 cards, with nNotxt running 0 through 24. A
                                            // set isCancelClicked also stops it. The status shows
                                            // the 1-based card number, nNotxt + 1.
                                            if (isDemoVersion && nNotxt >= 25 && !blAlterTransactionalHeaders)
                                            { break; }
                                            if (isCancelClicked == true)
                                                break;

                                            changeStausLabelText(nNotxt + 1);

                                            nNoText = nNotxt;
                                            nNotxt++;
                                            // The card runs from its BEGIN marker up to, but not
                                            // including, "END:VCARD". Removing up to endIndex
                                            // leaves "END:VCARD" at the front of the rest of the
                                            // text. The next search from position 0 then finds the
                                            // following card's BEGIN after it. Example: for
                                            // "BEGIN:VCARD\nA\nEND:VCARD\nBEGIN:VCARD\nB\nEND:VCARD",
                                            // the first pass takes "BEGIN:VCARD\nA\n" and the
                                            // second takes "BEGIN:VCARD\nB\n".
                                            int index = strStr.IndexOf("BEGIN:VCARD", 0);
                                            // When no further BEGIN:VCARD is found, the loop ends
                                            // normally.
                                            if (index == -1)
                                            { break; }

                                            // A BEGIN:VCARD with no END:VCARD after it ends the
                                            // loop, so a truncated last card is not written.
                                            int endIndex = strStr.IndexOf("END:VCARD", index);
                                            if (endIndex == -1)
                                            { break; }

                                            string strMsgContent = strStr.Substring(index, endIndex - index);
                                            strStr = strStr.Remove(0, endIndex);

                                            string strTempPath = System.IO.Path.GetTempPath();
                                            // Each card goes to one fixed temp file, which is
                                            // deleted and then rewritten, because
                                            // MapiContact.FromVCard reads from a path. The .ics
                                            // loop uses the same name.
                                            strTempPath = strTempPath + "////Tempmbox-" + ".txt";

                                            if (System.IO.File.Exists(strTempPath))
                                            {
                                                System.IO.File.Delete(strTempPath);
                                            }

                                            // The bytes written are the card text encoded as
                                            // UTF-8.
                                            System.IO.File.WriteAllBytes(strTempPath, System.Text.Encoding.UTF8.GetBytes(strMsgContent));

                                            if (System.IO.File.Exists(strTempPath))
                                            {
                                                // objContact collects the normalised field values
                                                // that fill the HTML card.
                                                ContactsClass objContact = new ContactsClass();

                                                // Parses the card as UTF-8, matching the bytes
                                                // written above. The NameInfo and ProfessionalInfo
                                                // reads have no try of their own. An exception here
                                                // or in those reads lands in the per-card catch, so
                                                // that card is skipped and the loop goes on.
                                                MapiContact rvContent = MapiContact.FromVCard(strTempPath, System.Text.Encoding.UTF8);

                                                string fullName = rvContent.NameInfo.DisplayName;

                                                string company = rvContent.ProfessionalInfo.CompanyName;

                                                string emailAddress = string.Empty;
                                                string email1 = string.Empty;
                                                string email2 = string.Empty;
                                                string email3 = string.Empty;

                                                // Each address is read in its own try, because
                                                // Email1, Email2 or Email3 may be missing. A failed
                                                // read leaves the empty default, and null results
                                                // are turned into empty strings next.
                                                try
                                                {
                                                    email1 = rvContent.ElectronicAddresses.Email1.EmailAddress;
                                                }
                                                catch { }
                                                try
                                                {
                                                    email2 = rvContent.ElectronicAddresses.Email2.EmailAddress;
                                                }
                                                catch { }

                                                try
                                                {
                                                    email3 = rvContent.ElectronicAddresses.Email3.EmailAddress;
                                                }
                                                catch { }
                                                if (email1 == null)
                                                {
                                                    email1 = string.Empty;
                                                }
                                                if (email2 == null)
                                                {
                                                    email2 = string.Empty;
                                                }
                                                if (email3 == null)
                                                {
                                                    email3 = string.Empty;
                                                }
                                                // The three addresses are joined with "; " in the
                                                // order 1, 2, 3, and empty ones are skipped.
                                                // Example: Email1 A, Email2 empty and Email3 C give
                                                // "A; C". Only Email2 set gives just B. None set
                                                // gives an empty string.
                                                if (email1 != string.Empty && email2 != string.Empty && email3 != string.Empty)
                                                {
                                                    string[] sname = { rvContent.ElectronicAddresses.Email1.EmailAddress, "; ", rvContent.ElectronicAddresses.Email2.EmailAddress, "; ", rvContent.ElectronicAddresses.Email3.EmailAddress };
                                                    emailAddress = string.Concat(sname);
                                                }
                                                else if (email1 != string.Empty && email2 != string.Empty && email3 == string.Empty)
                                                {
                                                    emailAddress = rvContent.ElectronicAddresses.Email1.EmailAddress + "; " + rvContent.ElectronicAddresses.Email2.EmailAddress;
                                                }
                                                else if (email1 != string.Empty && email2 == string.Empty && email3 != string.Empty)
                                                {
                                                    emailAddress = rvContent.ElectronicAddresses.Email1.EmailAddress + "; " + rvContent.ElectronicAddresses.Email3.EmailAddress;
                                                }
                                                else if (email1 == string.Empty && email2 != string.Empty && email3 != string.Empty)
                                                {
                                                    emailAddress = rvContent.ElectronicAddresses.Email2.EmailAddress + "; " + rvContent.ElectronicAddresses.Email3.EmailAddress;
                                                }
                                                else if (email1 != string.Empty && email2 == string.Empty && email3 == string.Empty)
                                                {
                                                    emailAddress = rvContent.ElectronicAddresses.Email1.EmailAddress;

                                                }
                                                else if (email1 == string.Empty && email2 != string.Empty && email3 == string.Empty)
                                                {
                                                    emailAddress = rvContent.ElectronicAddresses.Email2.EmailAddress;

                                                }
                                                else if (email1 == string.Empty && email2 == string.Empty && email3 != string.Empty)
                                                {
                                                    emailAddress = rvContent.ElectronicAddresses.Email3.EmailAddress;

                                                }
                                                else if (email1 == string.Empty && email2 == string.Empty && email3 == string.Empty)
                                                {
                                                    emailAddress = string.Empty;

                                                }

                                                // Title, business home page, work address and the
                                                // phone numbers are each read in their own try. A
                                                // missing sub-object leaves that field empty and
                                                // does not drop the card.
                                                string jobTitle = string.Empty;
                                                string webPageAddress = string.Empty;
                                                string workAddress = string.Empty;
                                                string phone1 = string.Empty;
                                                string phone2 = string.Empty;
                                                try
                                                {
                                                    jobTitle = rvContent.ProfessionalInfo.Title;
                                                }
                                                catch { }
                                                try
                                                {
                                                    webPageAddress = rvContent.PersonalInfo.BusinessHomePage;
                                                }
                                                catch { }
                                                try
                                                {
                                                    workAddress = rvContent.PhysicalAddresses.WorkAddress.Address;
                                                }
                                                catch { }
                                                try
                                                {
                                                    phone1 = rvContent.Telephones.BusinessTelephoneNumber;
                                                }
                                                catch { }
                                                try
                                                {
                                                    phone2 = rvContent.Telephones.Business2TelephoneNumber;
                                                }
                                                catch { }
                                                string phoneNo = string.Empty;
                                                if (phone1 == null)
                                                {
                                                    phone1 = string.Empty;
                                                }
                                                if (phone2 == null)
                                                {
                                                    phone2 = string.Empty;
                                                }
                                                // Business phones: when both are set the result is
                                                // "P1; P2". When only one is set, that one is used.
                                                // When neither is set, the result is an empty
                                                // string.
                                                if (phone1 != string.Empty && phone2 != string.Empty)
                                                {
                                                    phoneNo = rvContent.Telephones.BusinessTelephoneNumber + "; " + rvContent.Telephones.Business2TelephoneNumber;
                                                }
                                                else if (phone1 == string.Empty && phone2 != string.Empty)
                                                {
                                                    phoneNo = rvContent.Telephones.Business2TelephoneNumber;
                                                }
                                                if (!(phone1 == string.Empty) && phone2 == string.Empty)
                                                {
                                                    phoneNo = rvContent.Telephones.BusinessTelephoneNumber;
                                                }
                                                string homePhone1 = string.Empty;
                                                string homePhone2 = string.Empty;
                                                try
                                                {
                                                    homePhone1 = rvContent.Telephones.HomeTelephoneNumber;
                                                }
                                                catch { }
                                                try
                                                {
                                                    homePhone2 = rvContent.Telephones.Home2TelephoneNumber;
                                                }
                                                catch { }
                                                if (homePhone1 == null)
                                                {
                                                    homePhone1 = string.Empty;
                                                }
                                                if (homePhone2 == null)
                                                {
                                                    homePhone2 = string.Empty;
                                                }

                                                string homePhoneNo = string.Empty;
                                                // Home phones follow the same rule. Two present
                                                // numbers are joined with "; "; otherwise whichever
                                                // one is present is used.
                                                if (homePhone1 != string.Empty && homePhone2 != string.Empty)
                                                {
                                                    homePhoneNo = rvContent.Telephones.HomeTelephoneNumber + "; " + rvContent.Telephones.Home2TelephoneNumber;

                                                }
                                                else if (homePhone1 != string.Empty && homePhone2 == string.Empty)
                                                {
                                                    homePhoneNo = rvContent.Telephones.HomeTelephoneNumber;
                                                }
                                                else if (homePhone1 == string.Empty && homePhone2 != string.Empty)
                                                {
                                                    homePhoneNo = rvContent.Telephones.Home2TelephoneNumber;
                                                }

                                                // Fax, mobile and home address skip the
                                                // null-to-empty step here. The checks further down
                                                // turn null or blank values into empty strings.
                                                string businessFaxNo = string.Empty;
                                                string mobilePhoneNo = string.Empty;
                                                string homeAddress = string.Empty;
                                                try
                                                {
                                                    businessFaxNo = rvContent.ElectronicAddresses.BusinessFax.FaxNumber;
                                                }
                                                catch { }
                                                try
                                                {
                                                    mobilePhoneNo = rvContent.Telephones.MobileTelephoneNumber;
                                                }
                                                catch { }
                                                try
                                                {
                                                    homeAddress = rvContent.PhysicalAddresses.HomeAddress.Address;
                                                }
                                                catch { }

                                                // Null or whitespace-only values become empty
                                                // strings. FullName and Company are also trimmed
                                                // when they are copied into objContact; the other
                                                // fields are stored as they are.
                                                if (fullName == null || fullName.Trim() == string.Empty)
                                                {
                                                    fullName = "";
                                                }
                                                if (company == null || company.Trim() == string.Empty)
                                                {
                                                    company = "";
                                                }
                                                if (emailAddress == null || emailAddress.Trim() == string.Empty)
                                                {
                                                    emailAddress = "";
                                                }
                                                if (jobTitle == null || jobTitle.Trim() == string.Empty)
                                                {
                                                    jobTitle = "";
                                                }
                                                if (emailAddress == null || emailAddress.Trim() == string.Empty)
                                                { emailAddress = ""; }
                                                if (webPageAddress == null || webPageAddress.Trim() == string.Empty)
                                                { webPageAddress = ""; }
                                                if (workAddress == null || workAddress.Trim() == string.Empty)
                                                { workAddress = ""; }
                                                if (workAddress == null || workAddress.Trim() == string.Empty)
                                                { workAddress = ""; }
                                                if (phoneNo == null || phoneNo.Trim() == string.Empty)
                                                { phoneNo = ""; }
                                                if (homePhoneNo == null || homePhoneNo.Trim() == string.Empty)
                                                { homePhoneNo = ""; }
                                                if (businessFaxNo == null || businessFaxNo.Trim() == string.Empty)
                                                { businessFaxNo = ""; }
                                                if (businessFaxNo == null || businessFaxNo.Trim() == string.Empty)
                                                { businessFaxNo = ""; }
                                                if (mobilePhoneNo == null || mobilePhoneNo.Trim() == string.Empty)
                                                { mobilePhoneNo = ""; }
                                                if (homeAddress == null || homeAddress.Trim() == string.Empty)
                                                { homeAddress = ""; }

                                                // SNo is the zero-based card index as text, so the
                                                // first card gets "0".
                                                objContact.SNo = nNoText.ToString();
                                                objContact.FullName = fullName.Trim();
                                                objContact.Company = company.Trim();
                                                objContact.Email = emailAddress;
                                                objContact.JobTitle = jobTitle;
                                                objContact.WebPageAddress = webPageAddress;
                                                objContact.BusinessAddress = workAddress;
                                                objContact.BusinessPhoneNo = phoneNo;
                                                objContact.HomePhoneNo = homePhoneNo;
                                                objContact.BusinessFaxNo = businessFaxNo;
                                                objContact.BusinessFaxNo = businessFaxNo;
                                                objContact.MobilePhoneNo = mobilePhoneNo;
                                                objContact.HomeAddress = homeAddress;

                                                string strTempPath1 = System.IO.Path.GetTempPath();
                                                // The parsed contact is saved as a .msg in the temp
                                                // folder, after any earlier file of that name is
                                                // deleted. It is then loaded back twice, as a
                                                // MailMessage and as a MapiMessage, so both forms
                                                // describe the same item.
                                                strTempPath1 = strTempPath1 + "////Tempmbox" + ".msg";

                                                if (System.IO.File.Exists(strTempPath1))
                                                {
                                                    System.IO.File.Delete(strTempPath1);
                                                }

                                                rvContent.Save(strTempPath1, ContactSaveFormat.Msg);

                                                MailMessage rvMesage = MailMessage.Load(strTempPath1);
                                                MapiMessage rvMapiMessage = MapiMessage.FromFile(strTempPath1);

                                                MailMessage rvMailMessage = rvMesage;
                                                // Convert.ToInt32 of a bool gives 1 for true, so
                                                // this runs only when both
                                                // blAlterTransactionalHeaders and isDemoVersion are
                                                // set. From and To are cleared, and the MAPI form is
                                                // rebuilt from the changed message in Unicode
                                                // format.
                                                if ((Convert.ToInt32(blAlterTransactionalHeaders)) == 1 && (Convert.ToInt32(isDemoVersion)) == 1)
                                                {
                                                    try
                                                    {
                                                        rvMailMessage.From = default(MailAddress);
                                                        rvMailMessage.To = default(MailAddressCollection);
                                                        rvMapiMessage = MapiMessage.FromMailMessage(rvMailMessage, MapiConversionOptions.UnicodeFormat);
                                                    }
                                                    catch { }
                                                }
                                                // Builds an HTML card as a centred block: an image
                                                // for the first attachment, if there is one, then
                                                // one labelled paragraph per contact field in a
                                                // fixed order.
                                                System.Text.StringBuilder rvBody = new System.Text.StringBuilder();

                                                rvBody.Append("<HTML><BODY>");
                                                rvBody.Append("<DIV align=\"center\">");

                                                try
                                                {

                                                    if ((rvMapiMessage.Attachments.Count > 0))
                                                    {
                                                        string strTempAttachment = string.Empty;
                                                        // Only the first attachment is saved, because the
                                                        // loop breaks after one pass. Its name goes through
                                                        // AttachmentLeafName, so only the last path
                                                        // component is appended to the temp folder; for
                                                        // example, "pics\me.jpg" becomes "me.jpg".
                                                        foreach (MapiAttachment attach in rvMapiMessage.Attachments)
                                                        {
                                                            strTempAttachment = System.IO.Path.GetTempPath();
                                                            strTempAttachment = strTempAttachment + AttachmentLeafName(attach.LongFileName);
                                                            if ((System.IO.File.Exists(strTempAttachment)))
                                                            {
                                                                System.IO.File.Delete(strTempAttachment);
                                                            }
                                                            attach.Save(strTempAttachment);
                                                            break;
                                                        }
                                                        // The image tag points at the saved temp file by its
                                                        // full local path.
                                                        if ((System.IO.File.Exists(strTempAttachment)))
                                                        {
                                                            rvBody.Append("<p>");
                                                            rvBody.Append("<A>");
                                                            rvBody.Append("<img SRC=\"" + strTempAttachment + "\" border=\"0\">");
                                                            rvBody.Append("</a>");
                                                            rvBody.Append("</p>");
                                                        }
                                                    }
                                                }
                                                catch { }

                                                rvBody.Append("<p>");
                                                rvBody.Append("<b><font size = \"2\" COLOR=\"#0000A0\" face = \"arial\">");
                                                rvBody.Append("Full Name</font></b> : <font size = \"2\" COLOR=\"#000000\" face = \"arial\"> " + objContact.FullName);
                                                rvBody.Append("</font>");
                                                rvBody.Append("</p>");
                                                rvBody.Append("<p>");
                                                rvBody.Append("<b><font size = \"2\" COLOR=\"#0000A0\" face = \"arial\">");
                                                rvBody.Append("Email</font></b> : <font size = \"2\" COLOR=\"#000000\" face = \"arial\"> " + objContact.Email);
                                                rvBody.Append("</font>");
                                                rvBody.Append("</p>");
                                                rvBody.Append("<p>");
                                                rvBody.Append("<b><font size = \"2\" COLOR=\"#0000A0\" face = \"arial\">");
                                                rvBody.Append("Company</font></b> : <font size = \"2\" COLOR=\"#000000\" face = \"arial\"> " + objContact.Company);
                                                rvBody.Append("</font>");
                                                rvBody.Append("</p>");
                                                rvBody.Append("<p>");
                                                rvBody.Append("<b><font size = \"2\" COLOR=\"#0000A0\" face = \"arial\">");
                                                rvBody.Append("Job Title</font></b> : <font size = \"2\" COLOR=\"#000000\" face = \"arial\"> " + objContact.JobTitle);
                                                rvBody.Append("</font>");
                                                rvBody.Append("</p>");
                                                rvBody.Append("<p>");
                                                rvBody.Append("<b><font size = \"2\" COLOR=\"#0000A0\" face = \"arial\">");
                                                rvBody.Append("Web Page</font></b> : <font size = \"2\" COLOR=\"#000000\" face = \"arial\"> " + objContact.WebPageAddress);
                                                rvBody.Append("</font>");
                                                rvBody.Append("</p>");
                                                rvBody.Append("<p>");
                                                rvBody.Append("<b><font size = \"2\" COLOR=\"#0000A0\" face = \"arial\">");
                                                rvBody.Append("Business Address</font></b> : <font size = \"2\" COLOR=\"#000000\" face = \"arial\"> " + objContact.BusinessAddress);
                                                rvBody.Append("</font>");
                                                rvBody.Append("</p>");
                                                rvBody.Append("<p>");
                                                rvBody.Append("<b><font size = \"2\" COLOR=\"#0000A0\" face = \"arial\">");
                                                rvBody.Append("Business Phone No.</font></b> : <font size = \"2\" COLOR=\"#000000\" face = \"arial\"> " + objContact.BusinessPhoneNo);
                                                rvBody.Append("</font>");
                                                rvBody.Append("</p>");
                                                rvBody.Append("<p>");
                                                rvBody.Append("<b><font size = \"2\" COLOR=\"#0000A0\" face = \"arial\">");
                                                rvBody.Append("Home Phone No.</font></b> : <font size = \"2\" COLOR=\"#000000\" face = \"arial\"> " + objContact.HomePhoneNo);
                                                rvBody.Append("</font>");
                                                rvBody.Append("</p>");
                                                rvBody.Append("<p>");
                                                rvBody.Append("<b><font size = \"2\" COLOR=\"#0000A0\" face = \"arial\">");
                                                rvBody.Append("Business Fax</font></b> : <font size = \"2\" COLOR=\"#000000\" face = \"arial\"> " + objContact.BusinessFaxNo);
                                                rvBody.Append("</font>");
                                                rvBody.Append("</p>");
                                                rvBody.Append("<p>");
                                                rvBody.Append("<b><font size = \"2\" COLOR=\"#0000A0\" face = \"arial\">");
                                                rvBody.Append("Mobile No.</font></b> : <font size = \"2\" COLOR=\"#000000\" face = \"arial\"> " + objContact.MobilePhoneNo);
                                                rvBody.Append("</font>");
                                                rvBody.Append("</p>");
                                                rvBody.Append("<p>");
                                                rvBody.Append("<b><font size = \"2\" COLOR=\"#0000A0\" face = \"arial\">");
                                                rvBody.Append("Home Address</font></b> : <font size = \"2\" COLOR=\"#000000\" face = \"arial\"> " + objContact.HomeAddress);
                                                rvBody.Append("</font>");
                                                rvBody.Append("</p>");
                                                rvBody.Append("</DIV></BODY></HTML>");
                                                // Each of these property sets has its own try. A
                                                // failure leaves the message without that value, and
                                                // the card continues.
                                                try
                                                {
                                                    rvMailMessage.HtmlBody = rvBody.ToString();
                                                }
                                                catch { }
                                                try
                                                {
                                                    // objContact.Email, the "; "-joined list, is
                                                    // converted into the To collection. If that
                                                    // conversion throws, To keeps the value it had
                                                    // before.
                                                    rvMailMessage.To = (MailAddressCollection)objContact.Email;
                                                }
                                                catch { }
                                                try
                                                {
                                                    rvMailMessage.Date = System.DateTime.Today; // set send date to the current system date
                                                }
                                                catch { }
                                                // Type 0 adds rvContent, the contact parsed from the
                                                // card, to folderInfo_Write. The returned id is not
                                                // used further. Every other type writes the card as
                                                // vCard text under folderPath.
                                                if ((iSavingType == 0))
                                                {
                                                    try
                                                    {
                                                        string RtnMsgid = folderInfo_Write.AddMapiMessageItem(rvContent);
                                                    }
                                                    catch { }
                                                }
                                                else
                                                {
                                                    string strTempFilePath1 = string.Empty;
                                                    try
                                                    {
                                                        // Each card is saved as "vcard-N.txt", read back as
                                                        // UTF-8 and appended to "Contacts.txt" in
                                                        // folderPath, with a newline first when that file
                                                        // already exists. The single file is then deleted.
                                                        // Example: cards 0 and 1 leave Contacts.txt holding
                                                        // card 0, a newline, then card 1.
                                                        strTempFilePath1 = folderPath + @"\" + "vcard-" + nNoText + ".txt";
                                                        string FileTobeSave = string.Empty;
                                                        FileTobeSave = folderPath + @"\" + "Contacts" + ".txt";
                                                        // The contact is rebuilt from the MAPI form of the
                                                        // temp .msg. If ToMapiMessageItem returns something
                                                        // that is not a MapiContact, the cast throws, the
                                                        // outer catch swallows it, and nothing is written
                                                        // for this card.
                                                        MapiContact rvOutlookContact = (MapiContact)rvMapiMessage.ToMapiMessageItem();
                                                        if (rvOutlookContact != null)
                                                        {
                                                            // The vCard written here comes from the rebuilt
                                                            // item, not from the original card text.
                                                            rvOutlookContact.Save(strTempFilePath1, ContactSaveFormat.VCard);

                                                            try
                                                            {
                                                                byte[] rvstring = System.IO.File.ReadAllBytes(strTempFilePath1);
                                                                string tempconvertedstring = System.Text.Encoding.UTF8.GetString(rvstring);
                                                                if (System.IO.File.Exists(FileTobeSave)) { System.IO.File.AppendAllText(FileTobeSave, Environment.NewLine); }
                                                                System.IO.File.AppendAllText(FileTobeSave, tempconvertedstring);
                                                                System.IO.File.Delete(strTempFilePath1);
                                                            }
                                                            catch { }
                                                        }
                                                    }
                                                    catch { }
                                                }
                                            }
                                        }
                                        catch { }
                                    }

                                    if (objStreamReader != null)
                                        objStreamReader.Close();
                                }
                                catch { }

                                try
                                {
                                    // After the last card, the per-file UTF-8 copy is removed. A
                                    // failure to delete it is ignored.
                                    System.IO.File.Delete(strTempFilePath);
                                }
                                catch { }
                            }
                        }
                        catch
                        {
                        }
                    }
                    else if (strTreePath.ToLower().EndsWith(".ics"))
                    {
                        // The .ics branch: each block from BEGIN:VCALENDAR up to END:VCALENDAR
                        // becomes one calendar item, cut off the front of the text the same way as
                        // the vCards. As with .vcf, rvMessage stays null, so the main loop does
                        // not run.
                        try
                        {
                            int nNotxt = 0;
                            // Unlike the .vcf branch, the source is read directly, without a UTF-8
                            // copy, and its bytes are decoded as UTF-8.
                            string strCalendarPath = strTreePath;
                            if (System.IO.File.Exists(strCalendarPath))
                            {
                                try
                                {
                                    // rvOutlookCalendar is declared outside the loop, but every
                                    // block assigns it again, either to the converted item or to
                                    // null.
                                    MapiCalendar rvOutlookCalendar = null;
                                    byte[] vBytes = System.IO.File.ReadAllBytes(strCalendarPath);
                                    string strStr = System.Text.Encoding.UTF8.GetString(vBytes);
                                    bool blnEnd = true;

                                    while (blnEnd)
                                    {
                                        try
                                        {
                                            // The same limits as the card loop apply: at most 25
                                            // items in the demo case without
                                            // blAlterTransactionalHeaders, and a stop on cancel.
                                            if (isDemoVersion && nNotxt >= 25 && !blAlterTransactionalHeaders)
                                            { break; }
                                            if (isCancelClicked == true)
                                                break;

                                            changeStausLabelText(nNotxt + 1);
                                            nNoText = nNotxt;

                                            nNotxt++;
                                            int index = strStr.IndexOf("BEGIN:VCALENDAR", 0);
                                            if (index == -1) { break; }

                                            int endIndex = strStr.IndexOf("END:VCALENDAR", index);
                                            if (endIndex == -1) { break; }

                                            string strMsgContent = strStr.Substring(index, endIndex - index);
                                            strStr = strStr.Remove(0, endIndex);

                                            string strTempPath = System.IO.Path.GetTempPath();
                                            // The block is written to the same fixed temp file as
                                            // the vCards, deleted first, because Appointment.Load
                                            // reads from a path.
                                            strTempPath = strTempPath + "////Tempmbox-" + ".txt";

                                            if (System.IO.File.Exists(strTempPath))
                                            {
                                                System.IO.File.Delete(strTempPath);
                                            }

                                            System.IO.File.WriteAllBytes(strTempPath, System.Text.Encoding.UTF8.GetBytes(strMsgContent));

                                            if (System.IO.File.Exists(strTempPath))
                                            {

                                                // The appointment is attached as an alternate view
                                                // of a new MailMessage through RequestApointment. It
                                                // is then converted to a Unicode MapiMessage and to
                                                // its item form, cast to MapiCalendar. A failure in
                                                // any of these steps leaves rvOutlookCalendar null;
                                                // a failure in Appointment.Load itself skips the
                                                // block.
                                                Appointment rvCalendarSingle = Appointment.Load(strTempPath);
                                                MailMessage rvMessageSingle = new MailMessage();
                                                try
                                                {
                                                    rvMessageSingle.AddAlternateView(rvCalendarSingle.RequestApointment());
                                                    MapiMessage rvMessageMapiSingle = MapiMessage.FromMailMessage(rvMessageSingle, MapiConversionOptions.UnicodeFormat);
                                                    rvOutlookCalendar = (MapiCalendar)rvMessageMapiSingle.ToMapiMessageItem();
                                                }
                                                catch
                                                {
                                                    rvOutlookCalendar = null;
                                                }
                                                // In the demo case with blAlterTransactionalHeaders,
                                                // the subject gets a fixed marker in front. When
                                                // rvOutlookCalendar is null, the access throws and
                                                // is ignored.
                                                if ((Convert.ToInt32(blAlterTransactionalHeaders)) == 1 && (Convert.ToInt32(isDemoVersion)) == 1)
                                                {
                                                    try
                                                    {
                                                        rvOutlookCalendar.Subject = "[This is Calendar Item] " + rvOutlookCalendar.Subject;
                                                    }
                                                    catch { }
                                                }
                                                // update attendees of the appointment
                                                try
                                                {
                                                    if (rvCalendarSingle != null)
                                                    {
                                                        if (rvCalendarSingle.Attendees != null)
                                                        {
                                                            if (rvCalendarSingle.Attendees.Count > 0)
                                                            {
                                                                // Each attendee's ToString() is used as both address
                                                                // and display name, and every attendee is added as a
                                                                // MAPI_TO recipient. The list replaces the
                                                                // calendar's attendees, with ResponseRequested
                                                                // false; for example, two attendees give a two-entry
                                                                // list. A null rvOutlookCalendar makes the
                                                                // assignment throw, which is ignored.
                                                                MapiRecipientCollection list = new MapiRecipientCollection();
                                                                for (int j = 0; j < rvCalendarSingle.Attendees.Count; j++)
                                                                {
                                                                    list.Add(rvCalendarSingle.Attendees[j].ToString(), rvCalendarSingle.Attendees[j].ToString(), MapiRecipientType.MAPI_TO);
                                                                }
                                                                MapiCalendarAttendees clAttendees = new MapiCalendarAttendees();
                                                                clAttendees.AppointmentRecipients = list;
                                                                clAttendees.ResponseRequested = false;
                                                                rvOutlookCalendar.Attendees = clAttendees;
                                                            }
                                                        }
                                                    }

                                                }
                                                catch { }
                                                // Type 0 adds the calendar to folderInfo_Write; a
                                                // null item throws and is ignored. Other types save
                                                // it as ICS to "calendar-N.txt" and append that text
                                                // to "Calendars.txt", with a newline first when the
                                                // file already exists. The single file is then
                                                // deleted, and a null item writes nothing.
                                                if ((iSavingType == 0))
                                                {
                                                    try
                                                    {
                                                        string rtnMsgID = folderInfo_Write.AddMapiMessageItem(rvOutlookCalendar);
                                                    }
                                                    catch { }
                                                }
                                                else
                                                {
                                                    try
                                                    {
                                                        string FileTobeSave = string.Empty;
                                                        strTempPath = folderPath + @"\" + "calendar-" + nNoText + ".txt";
                                                        FileTobeSave = folderPath + @"\" + "Calendars" + ".txt";
                                                        if (rvOutlookCalendar != null)
                                                        {
                                                            rvOutlookCalendar.Save(strTempPath, AppointmentSaveFormat.Ics);
                                                            try
                                                            {
                                                                byte[] rvstring = System.IO.File.ReadAllBytes(strTempPath);
                                                                string tempconvertedstring = System.Text.Encoding.UTF8.GetString(rvstring);
                                                                if (System.IO.File.Exists(FileTobeSave)) { System.IO.File.AppendAllText(FileTobeSave, Environment.NewLine); }
                                                                System.IO.File.AppendAllText(FileTobeSave, tempconvertedstring);
                                                                System.IO.File.Delete(strTempPath);
                                                            }
                                                            catch { }
                                                        }
                                                    }
                                                    catch { }

                                                }
                                            }
                                        }
                                        catch { }
                                    }

                                    if (objStreamReader != null)
                                        objStreamReader.Close();
                                }
                                catch { }
                            }
                        }
                        catch { }

                    }
                    else
                    {
                        try
                        {
                            // Any other file is loaded whole as one message. Clearing blIsContact
                            // makes the main loop stop after that message. If Load throws,
                            // rvMessage stays null and nothing is written.
                            rvMessage = MailMessage.Load(strTreePath);
                            blIsContact = false;

                            // In the demo case with blAlterTransactionalHeaders, From and To are
                            // cleared before the message is written.
                            if ((Convert.ToInt32(blAlterTransactionalHeaders)) == 1 && (Convert.ToInt32(isDemoVersion)) == 1)
                            {
                                try
                                {
                                    rvMessage.From = default(MailAddress);
                                    rvMessage.To = default(MailAddressCollection);
                                }
                                catch { }
                            }
                        }
                        catch { }
                    }
                }

                // For IMAP targets, folderPath arrives as the target folder and the source's relative
                // path joined with '\'; each '\' is taken as a '/'. It is rebuilt as a mailbox name on
                // the server, creating each level in turn.
                if ((iSavingType == 21)) // upload to an IMAP server
                {

                    // Backslashes become '/' so that only one separator is searched for.
                    // nSlashIndex starts at 1 only to enter the loop, and folderPath is cleared
                    // because it is rebuilt level by level from strFolder. Example with
                    // blnWithBraces false: "Archive\2020!x" first gives the level "Archive", so
                    // folderPath becomes "Archive". The last level "2020!x" then loses "!x", and
                    // folderPath becomes "Archive.2020".
                    string strFolder = folderPath.Replace('\\', '/');
                    int nSlashIndex = 1;
                    folderPath = string.Empty;

                    // With advancedCheckBox checked, the mailboxes are created through the Chilkat
                    // client, with a renamed fallback when creation fails. Otherwise they are
                    // created through the ImapClient, with no fallback.
                    if (advancedCheckBox.Checked)
                    {
                        while (nSlashIndex != -1)
                        {

                            // Each pass takes the text before the next '/' as one mailbox level,
                            // shapes it, makes sure it exists, and removes it and its '/' from
                            // strFolder. The last level, which has no '/', is handled in the else
                            // branch, and that branch ends the loop.
                            nSlashIndex = strFolder.IndexOf('/');
                            if (nSlashIndex != -1)
                            {
                                string strMailBoxName = strFolder.Substring(0, nSlashIndex);
                                // Everything from the first '!' to the end of the level is
                                // dropped, so "2020!x" becomes "2020".
                                int indexOfExcl = strMailBoxName.IndexOf('!', 0);
                                if (indexOfExcl != -1)
                                {
                                    strMailBoxName = strMailBoxName.Remove(indexOfExcl, strMailBoxName.Length - indexOfExcl);
                                }
                                try
                                {
                                    // The level is cut at its last "[.sbd]". When it has none,
                                    // LastIndexOf gives -1 and Substring(0, -1) throws
                                    // ArgumentOutOfRangeException. The catch then leaves the name
                                    // unchanged.
                                    strMailBoxName = strMailBoxName.Substring(0, strMailBoxName.LastIndexOf("[.sbd]"));
                                }
                                catch { }

                                strMailBoxName = strMailBoxName.Trim();

                                // The first level is used bare. Deeper levels are joined to
                                // folderPath with "[." when blnWithBraces is set, and with "."
                                // otherwise. Example: folderPath "Archive" and the name "2020"
                                // give "Archive[.2020" or "Archive.2020".
                                string strSeparator = string.Empty;
                                if (folderPath.Length == 0)
                                    strSeparator = strMailBoxName;
                                else
                                {
                                    if (blnWithBraces)
                                    {
                                        strSeparator = "[." + strMailBoxName;
                                    }
                                    else
                                    {

                                        strSeparator = "." + strMailBoxName;
                                    }

                                }

                                try
                                {
                                    // ListMailboxes, called with the candidate name as reference
                                    // and "*", lists what the server holds under it. isAlready
                                    // records whether the candidate itself is among the results.
                                    Chilkat.Mailboxes boxes = clientImapTargetChilkat.ListMailboxes(folderPath + strSeparator, "*");
                                    bool isAlready = false;
                                    if (boxes.Count > 0)
                                    {
                                        try
                                        {
                                            // Each listed name is split on the server's
                                            // SeparatorChar, rejoined with '.', and compared with
                                            // the candidate, ignoring case. Example: with the
                                            // separator '/', "Archive/2020" becomes "Archive.2020"
                                            // and matches "archive.2020".
                                            char[] sep = clientImapTargetChilkat.SeparatorChar.ToCharArray();
                                            for (int b = 0; b < boxes.Count; b++)
                                            {
                                                try
                                                {
                                                    string[] sName = boxes.GetName(b).Split(sep);
                                                    string tname = sName[0];
                                                    for (int z = 1; z < sName.Length; z++)
                                                    {
                                                        tname = tname + "." + sName[z];
                                                    }
                                                    if (string.Compare(tname, (folderPath + strSeparator), true) == 0)
                                                    {
                                                        isAlready = true;
                                                        break;
                                                    }
                                                }
                                                catch { }
                                            }
                                        }
                                        catch { }

                                    }
                                    // A missing level is created under its trimmed name. If
                                    // CreateMailbox reports failure, the name is rebuilt as the
                                    // parent, '_' and the level, for example "Archive_2020". That
                                    // name is checked the same way and created if absent.
                                    // folderPath keeps the fallback name, so deeper levels nest
                                    // under it.
                                    if (isAlready == false)
                                    {
                                        bool success;
                                        string fold = folderPath;
                                        folderPath = folderPath + strSeparator;
                                        // remove extra spaces at the end of the folder's name
                                        try
                                        {
                                            folderPath = folderPath.Trim();
                                            // Trimming before the create removes leading or
                                            // trailing spaces from the composed name.
                                            success = clientImapTargetChilkat.CreateMailbox(folderPath);
                                            if (!success)
                                            {
                                                try
                                                {
                                                    folderPath = fold;
                                                    folderPath = folderPath + '_' + strMailBoxName;
                                                    folderPath = folderPath.Trim();
                                                    boxes = clientImapTargetChilkat.ListMailboxes(folderPath, "*");
                                                    isAlready = false;
                                                    if (boxes.Count > 0)
                                                    {
                                                        try
                                                        {
                                                            char[] sep = clientImapTargetChilkat.SeparatorChar.ToCharArray();
                                                            for (int b = 0; b < boxes.Count; b++)
                                                            {
                                                                try
                                                                {
                                                                    string[] sName = boxes.GetName(b).Split(sep);
                                                                    string tname = sName[0];
                                                                    for (int z = 1; z < sName.Length; z++)
                                                                    {
                                                                        tname = tname + "." + sName[z];
                                                                    }
                                                                    if (string.Compare(tname, (folderPath), true) == 0)
                                                                    {
                                                                        isAlready = true;
                                                                        break;
                                                                    }
                                                                }
                                                                catch { }
                                                            }
                                                        }
                                                        catch { }

                                                    }
                                                    if (isAlready == false)
                                                        success = clientImapTargetChilkat.CreateMailbox(folderPath);
                                                }
                                                catch (System.Exception) { }

                                            }
                                        }
                                        catch { }
                                    }
                                    else
                                        folderPath = folderPath + strSeparator;

                                }
                                catch
                                {
                                    // Even when listing throws, folderPath is extended, so later
                                    // levels and the upload still use the composed name.
                                    folderPath = folderPath + strSeparator;
                                }

                                // Drops the handled level and its '/'. For example, "Archive/2020"
                                // leaves "2020" for the next pass.
                                strFolder = strFolder.Remove(0, nSlashIndex + 1);

                            }
                            else
                            {
                                // remove additional information after '!'
                                int indexOfExcl = strFolder.IndexOf('!', 0);
                                if (indexOfExcl != -1)
                                {
                                    strFolder = strFolder.Remove(indexOfExcl, strFolder.Length - indexOfExcl);
                                }

                                // The last level is shaped and checked like the others. The break
                                // at the end leaves the while loop with folderPath holding the
                                // full mailbox name that the messages are appended to below.
                                string strMailBoxName = strFolder;

                                try
                                {
                                    strMailBoxName = strMailBoxName.Substring(0, strMailBoxName.LastIndexOf("[.sbd]"));
                                }
                                catch { }

                                strMailBoxName = strMailBoxName.Trim();

                                string strSeparator = string.Empty;
                                if (folderPath.Length == 0)
                                    strSeparator = strMailBoxName;
                                else
                                {
                                    if (blnWithBraces)
                                    {
                                        strSeparator = "[." + strMailBoxName;
                                    }
                                    else
                                    {

                                        strSeparator = "." + strMailBoxName;
                                    }
                                }
                                try
                                {
                                    Chilkat.Mailboxes boxes = clientImapTargetChilkat.ListMailboxes(folderPath + strSeparator, "*");
                                    bool isAlready = false;
                                    if (boxes.Count > 0)
                                    {
                                        try
                                        {
                                            char[] sep = clientImapTargetChilkat.SeparatorChar.ToCharArray();
                                            for (int b = 0; b < boxes.Count; b++)
                                            {
                                                try
                                                {
                                                    string[] sName = boxes.GetName(b).Split(sep);
                                                    string tname = sName[0];
                                                    for (int z = 1; z < sName.Length; z++)
                                                    {
                                                        tname = tname + "." + sName[z];
                                                    }
                                                    if (string.Compare(tname, (folderPath + strSeparator), true) == 0)
                                                    {
                                                        isAlready = true;
                                                        break;
                                                    }
                                                }
                                                catch { }
                                            }
                                        }
                                        catch { }
                                    }
                                    if (isAlready == false)
                                    {
                                        string fold = folderPath;
                                        bool success;
                                        folderPath = folderPath + strSeparator;

                                        try
                                        {
                                            // remove extra spaces at the end of the folder's name
                                            folderPath = folderPath.Trim();
                                            success = clientImapTargetChilkat.CreateMailbox(folderPath);
                                            if (!success)
                                            {
                                                try
                                                {
                                                    folderPath = fold;
                                                    folderPath = folderPath + '_' + strMailBoxName;
                                                    folderPath = folderPath.Trim();
                                                    boxes = clientImapTargetChilkat.ListMailboxes(folderPath, "*");
                                                    isAlready = false;
                                                    if (boxes != null && boxes.Count > 0)
                                                    {
                                                        try
                                                        {
                                                            char[] sep = clientImapTargetChilkat.SeparatorChar.ToCharArray();
                                                            for (int b = 0; b < boxes.Count; b++)
                                                            {
                                                                try
                                                                {
                                                                    string[] sName = boxes.GetName(b).Split(sep);
                                                                    string tname = sName[0];
                                                                    for (int z = 1; z < sName.Length; z++)
                                                                    {
                                                                        tname = tname + "." + sName[z];
                                                                    }
                                                                    if (string.Compare(tname, folderPath, true) == 0)
                                                                    {
                                                                        isAlready = true;
                                                                        break;
                                                                    }
                                                                }
                                                                catch { }
                                                            }
                                                        }
                                                        catch { }
                                                    }
                                                    if (isAlready == false)
                                                    {
                                                        success = clientImapTargetChilkat.CreateMailbox(folderPath);
                                                        if (!success)
                                                        {
                                                            // If the '_' form is also refused, the Chilkat
                                                            // connection is dropped and reopened with
                                                            // imapServer. When the connect succeeds, it logs in
                                                            // with userName and password. One more CreateMailbox
                                                            // is then tried on a changed name in which each '.'
                                                            // becomes '-'.
                                                            try
                                                            {
                                                                bool t = clientImapTargetChilkat.Disconnect();
                                                            }
                                                            catch { }
                                                            try
                                                            {
                                                                bool success1 = clientImapTargetChilkat.Connect(imapServer);
                                                                bool success2 = true;
                                                                if (success1)
                                                                {
                                                                    success2 = clientImapTargetChilkat.Login(userName, password);
                                                                }
                                                            }
                                                            catch { }
                                                            folderPath = folderPath.Replace(".", "-");
                                                            folderPath = folderPath.Remove(0, 1);
                                                            success = clientImapTargetChilkat.CreateMailbox(folderPath);

                                                        }
                                                    }
                                                }
                                                catch (System.Exception) { }
                                            }
                                        }
                                        catch { }
                                    }
                                    else
                                        folderPath = folderPath + strSeparator;

                                }
                                catch
                                {
                                    folderPath = folderPath + strSeparator;
                                }
                                break;
                            }
                        }
                    }
                    else
                    {
                        // Without advancedCheckBox, the levels are shaped exactly as above.
                        // Existence is tested with ExistFolder, and a missing level is created
                        // with CreateFolder, with no '_' fallback. A failed create is ignored, and
                        // folderPath still moves on to the new name.
                        while (nSlashIndex != -1)
                        {

                            nSlashIndex = strFolder.IndexOf('/');
                            if (nSlashIndex != -1)
                            {
                                string strMailBoxName = strFolder.Substring(0, nSlashIndex);
                                int indexOfExcl = strMailBoxName.IndexOf('!', 0);
                                if (indexOfExcl != -1)
                                {
                                    strMailBoxName = strMailBoxName.Remove(indexOfExcl, strMailBoxName.Length - indexOfExcl);
                                }
                                try
                                {
                                    strMailBoxName = strMailBoxName.Substring(0, strMailBoxName.LastIndexOf("[.sbd]"));
                                }
                                catch { }

                                strMailBoxName = strMailBoxName.Trim();

                                string strSeparator = string.Empty;
                                if (folderPath.Length == 0)
                                    strSeparator = strMailBoxName;
                                else
                                {
                                    if (blnWithBraces)
                                    {
                                        strSeparator = "[." + strMailBoxName;
                                    }
                                    else
                                    {
                                        strSeparator = "." + strMailBoxName;
                                    }
                                }

                                try
                                {

                                    // If ExistFolder throws, the catch below still extends
                                    // folderPath.
                                    if (!clientImapTarget.ExistFolder(folderPath + strSeparator))
                                    {
                                        string fold = folderPath;
                                        folderPath = folderPath + strSeparator;
                                        // remove extra spaces at the end of the folder's name
                                        try
                                        {
                                            folderPath = folderPath.Trim();
                                            clientImapTarget.CreateFolder(folderPath);

                                        }
                                        catch { }
                                    }
                                    else
                                        folderPath = folderPath + strSeparator;

                                }
                                catch
                                {
                                    folderPath = folderPath + strSeparator;
                                }

                                strFolder = strFolder.Remove(0, nSlashIndex + 1);

                            }
                            else
                            {
                                // remove additional information after '!'
                                int indexOfExcl = strFolder.IndexOf('!', 0);
                                if (indexOfExcl != -1)
                                {
                                    strFolder = strFolder.Remove(indexOfExcl, strFolder.Length - indexOfExcl);
                                }

                                string strMailBoxName = strFolder;

                                try
                                {
                                    strMailBoxName = strMailBoxName.Substring(0, strMailBoxName.LastIndexOf("[.sbd]"));
                                }
                                catch { }

                                strMailBoxName = strMailBoxName.Trim();

                                string strSeparator = string.Empty;
                                if (folderPath.Length == 0)
                                    strSeparator = strMailBoxName;
                                else
                                {
                                    if (blnWithBraces)
                                    {
                                        strSeparator = "[." + strMailBoxName;
                                    }
                                    else
                                    {
                                        strSeparator = "." + strMailBoxName;
                                    }
                                }
                                try
                                {
                                    if (!clientImapTarget.ExistFolder(folderPath + strSeparator))
                                    {
                                        string fold = folderPath;
                                        folderPath = folderPath + strSeparator;
                                        // remove extra spaces at the end of the folder's name
                                        try
                                        {
                                            folderPath = folderPath.Trim();
                                            clientImapTarget.CreateFolder(folderPath);

                                        }
                                        catch { }
                                    }
                                    else
                                        folderPath = folderPath + strSeparator;

                                }
                                catch
                                {
                                    folderPath = folderPath + strSeparator;
                                }
                                // Ends the loop after the last level. folderPath now names the
                                // mailbox that AppendMessage targets.
                                break;
                            }
                        }
                    }
                }

                // create appendable file only once
                if (iSavingType == 4)
                {

                    // Runs only while m_MboxWriter is null, so a single mbox file receives the
                    // messages of every file converted after it is created. The file goes into
                    // folderPath, named by a fixed prefix, the local time in the pattern
                    // _yyyy_MM_dd_hh_mm_ss, and ".mbox".
                    if (m_MboxWriter == null)
                    {
                        string sPostFix = string.Empty;
                        DateTime t = DateTime.Now;
                        string tmpTime = t.ToString("_yyyy_MM_dd_hh_mm_ss");
                        sPostFix = "SM_Outlook_Email_" + tmpTime + ".mbox";
                        string sName = folderPath + "\\" + sPostFix;
                        m_MboxWriter = new MboxrdStorageWriter(sName, false);
                    }
                }
                // m_strFileName is the status label text. For mailbox files it is the source path;
                // for the others it is the source's folder. When longer than 40 characters, it is
                // cut to its last 40 with "......" in front; for example, a 50-character path
                // loses its first 10 characters and shows as 46.
                if (blIsContact)
                {
                    string strFileName = strTreePath;
                    string ss = strFileName;
                    if (ss.Length > 40)
                    {
                        ss = ss.Remove(0, ss.Length - 40);
                        ss = "......" + ss;
                    }
                    m_strFileName = ss;
                }
                else
                {

                    // If the path has no '\', m_strFileName keeps whatever the previous file left
                    // in it.
                    int nLastIndex = strTreePath.LastIndexOf('\\');
                    if (nLastIndex != -1)
                    {
                        string strFileName = strTreePath.Substring(0, nLastIndex);
                        string ss = strFileName;
                        if (ss.Length > 40)
                        {
                            ss = ss.Remove(0, ss.Length - 40);
                            ss = "......" + ss;
                        }
                        m_strFileName = ss;
                    }
                }


                // The main loop: each pass writes rvMessage and then fetches the next message.
                // Mailbox files loop until the reader or the scan runs out. Every other source
                // makes one pass, because rvMessage is set to null at the end of the pass.
                while (rvMessage != null)
                {
                    try
                    {
                        // Cancel is checked before each message, so the message in progress is
                        // finished before the loop stops.
                        if (isCancelClicked == true)
                        { break; }

                        if (blIsContact)
                        {
                            // For mailbox files in the demo case without
                            // blAlterTransactionalHeaders, at most 25 messages are written.
                            // nNoText is raised first, so names and the status count start at 1.
                            if (isDemoVersion && (nNoText >= 25) && !blAlterTransactionalHeaders)
                            { break; }
                            nNoText++;
                            changeStausLabelText(nNoText);
                        }
                        else
                        {
                            // Single-message sources show the file number instead. nNoText stays 0
                            // for them, so fallback names come out as "0.msg" and the like.
                            changeStausLabelText(iCurrentFileNo);
                        }

                        // convert the message into mapi format

                        MapiMessage rvMapiMessage = MapiMessage.FromMailMessage(rvMessage);
                        // rvMailMessage is the same object as rvMessage, so the header changes
                        // below also change rvMessage.
                        MailMessage rvMailMessage = rvMessage;

                        // In the demo case with blAlterTransactionalHeaders, From and To are
                        // cleared and the MAPI form is rebuilt from the changed message in Unicode
                        // format. Both forms then lack those headers.
                        if ((Convert.ToInt32(blAlterTransactionalHeaders)) == 1 && (Convert.ToInt32(isDemoVersion)) == 1)
                        {
                            try
                            {
                                rvMailMessage.From = default(MailAddress);
                                rvMailMessage.To = default(MailAddressCollection);
                                rvMapiMessage = MapiMessage.FromMailMessage(rvMailMessage, MapiConversionOptions.UnicodeFormat);
                            }
                            catch
                            {

                            }
                        }

                        // Type 0 adds the MAPI form to folderInfo_Write. Here, as in most types,
                        // totalEmailCount is raised only after the write, so a throw skips the
                        // count.
                        if ((iSavingType == 0))
                        {
                            folderInfo_Write.AddMessage(rvMapiMessage);
                            totalEmailCount++;

                        }
                        else if ((iSavingType == 1))
                        {
                            string strTempMessage = string.Empty;

                            string strTempPath = string.Empty;
                            // The output-name rule shared by most file types. getFilePrefix gives
                            // the base name, and if that file exists, "-" and nNoText are added.
                            // An empty file is then created and closed as a probe: if it exists,
                            // it is deleted and the name is used; otherwise nNoText alone is used.
                            // Example: base "Report", nNoText 7 and an existing "Report.msg" give
                            // "Report-7.msg", or "7.msg" if that file cannot be created.
                            strTempMessage = getFilePrefix(rvMapiMessage, rvMailMessage, nNoText, strTreePath);

                            strTempPath = folderPath + "\\" + strTempMessage + ".msg";

                            if (System.IO.File.Exists(strTempPath))
                            {
                                strTempPath = string.Empty;
                                strTempPath = folderPath + "\\" + strTempMessage + "-" + nNoText + ".msg";
                            }

                            try
                            {
                                System.IO.File.Create(strTempPath).Close();
                            }
                            catch { }

                            if (System.IO.File.Exists(strTempPath))
                            {
                                System.IO.File.Delete(strTempPath);
                            }
                            else
                            {
                                // The fallback name uses only nNoText, for example "7.msg", and it
                                // is not probed before Save.
                                strTempPath = folderPath + "\\" + nNoText + ".msg";
                            }

                            // The message is saved in the Unicode .msg format with
                            // PreserveOriginalDates set.
                            MsgSaveOptions rvMsgSaveOptions = new MsgSaveOptions(MailMessageSaveType.OutlookMessageFormatUnicode);
                            rvMsgSaveOptions.PreserveOriginalDates = true;
                            rvMailMessage.Save(strTempPath, rvMsgSaveOptions);
                            totalEmailCount++;

                        }
                        else if ((iSavingType == 3))
                        {
                            // Type 3 with formatIndex 7 writes MHTML under the same name rule. Any
                            // other formatIndex writes HTML with a metadata header.
                            if ((formatIndex == 7))  // save as MHTML selected
                            {
                                string strTempMessage = string.Empty;
                                string strTempPath = string.Empty;
                                strTempMessage = getFilePrefix(rvMapiMessage, rvMailMessage, nNoText, strTreePath);
                                strTempPath = folderPath + "\\" + strTempMessage + ".mhtml";

                                if (System.IO.File.Exists(strTempPath))
                                {
                                    strTempPath = string.Empty;
                                    strTempPath = folderPath + "\\" + strTempMessage + "-" + nNoText + ".mhtml";
                                }

                                try
                                {
                                    System.IO.File.Create(strTempPath).Close();
                                }
                                catch { }

                                if (System.IO.File.Exists(strTempPath))
                                {
                                    System.IO.File.Delete(strTempPath);
                                }
                                else
                                {
                                    strTempPath = folderPath + "\\" + nNoText + ".mhtml";
                                }

                                rvMailMessage.Save(strTempPath, SaveOptions.DefaultMhtml);
                                totalEmailCount++;

                            }
                            else // save as HTML with a metadata header
                            {
                                // A Unicode .msg named by nNoText is saved first and deleted once
                                // the HTML exists. Any existing file under that name is removed
                                // beforehand.
                                string StrExportMessage = folderPath + "\\" + Convert.ToString(nNoText) + ".msg";
                                if (System.IO.File.Exists(StrExportMessage))
                                {
                                    System.IO.File.Delete(StrExportMessage);
                                }
                                try
                                {
                                    // BodyEncoding is set to UTF-8 before the files are saved. If
                                    // the setter throws, the message keeps its own encoding.
                                    rvMailMessage.BodyEncoding = System.Text.Encoding.UTF8;
                                }
                                catch { }

                                rvMailMessage.Save(StrExportMessage, SaveOptions.DefaultMsgUnicode);

                                try
                                {
                                    string strTempMessage = getFilePrefix(rvMapiMessage, rvMailMessage, nNoText, strTreePath);
                                    string strTempPath = folderPath + "\\" + strTempMessage + ".html";
                                    if (System.IO.File.Exists(strTempPath))
                                    {
                                        strTempPath = string.Empty;
                                        strTempPath = folderPath + "\\" + strTempMessage + "-" + nNoText + ".html";
                                    }

                                    try
                                    {
                                        System.IO.File.Create(strTempPath).Close();
                                    }
                                    catch { }

                                    if (System.IO.File.Exists(strTempPath))
                                    {
                                        System.IO.File.Delete(strTempPath);
                                    }
                                    else
                                    {
                                        strTempPath = folderPath + "\\" + nNoText + ".html";
                                    }

                                    string StrConvertedMessage = strTempPath;
                                    // The message is saved as HTML and then read back as bytes, so
                                    // the page can be placed after the metadata header.
                                    rvMailMessage.Save(StrConvertedMessage, SaveOptions.DefaultHtml);
                                    if (System.IO.File.Exists(StrExportMessage))
                                    {
                                        System.IO.File.Delete(StrExportMessage);
                                    }

                                    byte[] bMemberMimeAttachment;
                                    bMemberMimeAttachment = System.IO.File.ReadAllBytes(StrConvertedMessage);

                                    // A new Unicode MAPI form supplies the list of attachments.
                                    MapiMessage rvMapiMessage1 = MapiMessage.FromMailMessage(rvMailMessage, MapiConversionOptions.UnicodeFormat);

                                    string FileAttach = string.Empty;
                                    // Each attachment's name is taken from LongFileName, then
                                    // DisplayName, then FileName, whichever is non-null first.
                                    // Non-empty names are joined, each followed by a comma, for
                                    // example "a.pdf,b.txt,".
                                    foreach (MapiAttachment col in rvMapiMessage1.Attachments)
                                    {
                                        string FileNameAttach = string.Empty;
                                        if (col.LongFileName != null) { FileNameAttach = col.LongFileName; }
                                        else if (col.DisplayName != null) { FileNameAttach = col.DisplayName; }
                                        else if (col.FileName != null) { FileNameAttach = col.FileName; }

                                        if (FileNameAttach.Length > 0)
                                        {
                                            FileAttach = FileAttach + FileNameAttach;
                                            FileAttach = FileAttach + ",";
                                        }
                                    }

                                    // The header holds a "Delivered on" line whenever Date can be
                                    // read, From and To when their text is non-empty, CC and Bcc
                                    // when they hold entries, Subject when non-empty, and Files
                                    // when any name was found. All lines except the date are
                                    // HTML-encoded. Each read has its own try, so a missing part
                                    // just leaves its line out.
                                    string tempMessage = "<html><body><p><b><u>" + "Email Metadata Details:" + "</u></b></p>";
                                    try
                                    {
                                        DateTime dt = rvMailMessage.Date;
                                        if (dt.ToString().Length > 0)
                                            tempMessage = tempMessage + "<p><b>Delivered on: </b>" + dt.ToString() + "</p>";
                                    }
                                    catch { }
                                    try
                                    {
                                        if (rvMailMessage.From.ToString().Length > 0)
                                            tempMessage = tempMessage + "<p><b>From: </b>" + System.Net.WebUtility.HtmlEncode(rvMailMessage.From.ToString()) + "</p>";
                                    }
                                    catch { }
                                    try
                                    {
                                        if (rvMailMessage.To.ToString().Length > 0)
                                            tempMessage = tempMessage + "<p><b>To: </b>" + System.Net.WebUtility.HtmlEncode(rvMailMessage.To.ToString()) + "</p>";
                                    }
                                    catch { }
                                    try
                                    {
                                        if (rvMailMessage.CC.Count > 0)
                                            tempMessage = tempMessage + "<p><b>CC: </b>" + System.Net.WebUtility.HtmlEncode(rvMailMessage.CC.ToString()) + "</p>";
                                    }
                                    catch { }
                                    try
                                    {
                                        if (rvMailMessage.Bcc.Count > 0)
                                            tempMessage = tempMessage + "<p><b>Bcc: </b>" + System.Net.WebUtility.HtmlEncode(rvMailMessage.Bcc.ToString()) + "</p>";
                                    }
                                    catch { }
                                    try
                                    {
                                        if (rvMailMessage.Subject.Length > 0)
                                            tempMessage = tempMessage + "<p><b>Subject: </b>" + System.Net.WebUtility.HtmlEncode(rvMailMessage.Subject) + "</p>";
                                    }
                                    catch { }
                                    if (FileAttach.Length > 0)
                                        tempMessage = tempMessage + "<p><b>Files: </b>" + System.Net.WebUtility.HtmlEncode(FileAttach) + "</p>";
                                    // The saved HTML follows the header inside one outer html and
                                    // body pair, and the file is overwritten with the result in
                                    // UTF-8.
                                    tempMessage = tempMessage + Environment.NewLine;
                                    tempMessage = tempMessage + System.Text.Encoding.UTF8.GetString(bMemberMimeAttachment);
                                    tempMessage = tempMessage + "</body></html>";
                                    System.IO.File.WriteAllBytes(StrConvertedMessage, System.Text.Encoding.UTF8.GetBytes(tempMessage));
                                    totalEmailCount++;
                                }
                                catch { }
                            }
                        }
                        else if ((iSavingType == 2))
                        {
                            // Type 2 writes EML under the name rule. With formatIndex 3, ".txt" is
                            // added after it, for example "Report.eml.txt".
                            string strTempMessage = getFilePrefix(rvMapiMessage, rvMailMessage, nNoText, strTreePath);
                            string strTempPath = folderPath + "\\" + strTempMessage + ".eml";

                            if (System.IO.File.Exists(strTempPath))
                            {
                                strTempPath = string.Empty;
                                strTempPath = folderPath + "\\" + strTempMessage + "-" + nNoText + ".eml";
                            }

                            try
                            {
                                System.IO.File.Create(strTempPath).Close();
                            }
                            catch { }

                            if (System.IO.File.Exists(strTempPath))
                            {
                                System.IO.File.Delete(strTempPath);
                            }
                            else
                            {
                                strTempPath = folderPath + "\\" + nNoText + ".eml";
                            }

                            if (formatIndex == 3)
                            {
                                strTempPath = strTempPath + ".txt";
                            }
                            rvMailMessage.Save(strTempPath, SaveOptions.DefaultEml);
                            totalEmailCount++;
                        }
                        else if ((iSavingType == 4))
                        {

                            // Type 4 appends the message to the shared m_MboxWriter opened above.
                            m_MboxWriter.WriteMessage(rvMailMessage);
                            totalEmailCount++;

                        }
                        else if ((iSavingType == 5))
                        {

                            // Type 5, PDF: the message goes to HTML with the metadata header,
                            // Aspose.Pdf turns that into a PDF, and iTextSharp embeds the
                            // attachments as file attachments. StrExportMessage names a .msg that
                            // is only deleted if present.
                            string StrExportMessage = folderPath + "\\" + Convert.ToString(nNoText) + ".msg";
                            try
                            {
                                rvMailMessage.BodyEncoding = System.Text.Encoding.UTF8;
                            }
                            catch { }

                            try
                            {
                                string StrConvertedMessage = folderPath + "\\" + Convert.ToString(nNoText) + ".html";
                                // Unlike type 3, no .msg is saved first. The delete of
                                // StrExportMessage only removes a file that already exists under
                                // that name.
                                rvMailMessage.Save(StrConvertedMessage, SaveOptions.DefaultHtml);

                                if (System.IO.File.Exists(StrExportMessage))
                                {
                                    System.IO.File.Delete(StrExportMessage);
                                }

                                byte[] bMemberMimeAttachment;
                                bMemberMimeAttachment = System.IO.File.ReadAllBytes(StrConvertedMessage);

                                MapiMessage rvMapiMessage1 = MapiMessage.FromMailMessage(rvMailMessage, MapiConversionOptions.UnicodeFormat);

                                string FileAttach = string.Empty;
                                foreach (MapiAttachment col in rvMapiMessage1.Attachments)
                                {
                                    string FileNameAttach = string.Empty;
                                    if (col.LongFileName != null)
                                    {
                                        FileNameAttach = col.LongFileName;
                                    }
                                    else if (col.DisplayName != null)
                                    {
                                        FileNameAttach = col.DisplayName;
                                    }
                                    else if (col.FileName != null)
                                    {
                                        FileNameAttach = col.FileName;
                                    }

                                    if (FileNameAttach.Length > 0)
                                    {
                                        FileAttach = FileAttach + FileNameAttach;
                                        FileAttach = FileAttach + ",";
                                    }

                                }
                                string tempMessage = "<html><body><p><b><u>" + "Email Metadata Details:" + "</u></b></p>";
                                try
                                {
                                    // The delivery line uses the MAPI DeliveryTime, and falls back
                                    // to the message Date if reading DeliveryTime throws.
                                    DateTime dt = rvMapiMessage.DeliveryTime;
                                    if (dt.ToString().Length > 0)
                                        tempMessage = tempMessage + "<p><b>Delivered on: </b>" + dt.ToString() + "</p>";
                                }
                                catch
                                {
                                    DateTime dt = rvMailMessage.Date;
                                    if (dt.ToString().Length > 0)
                                        tempMessage = tempMessage + "<p><b>Delivered on: </b>" + dt.ToString() + "</p>";
                                }
                                try
                                {
                                    if (rvMailMessage.From.ToString().Length > 0)
                                        tempMessage = tempMessage + "<p><b>From: </b>" + System.Net.WebUtility.HtmlEncode(rvMailMessage.From.ToString()) + "</p>";
                                }
                                catch { }
                                try
                                {
                                    if (rvMailMessage.To.ToString().Length > 0)
                                        tempMessage = tempMessage + "<p><b>To: </b>" + System.Net.WebUtility.HtmlEncode(rvMailMessage.To.ToString()) + "</p>";
                                }
                                catch { }
                                try
                                {
                                    if (rvMailMessage.CC.Count > 0)
                                        tempMessage = tempMessage + "<p><b>CC: </b>" + System.Net.WebUtility.HtmlEncode(rvMailMessage.CC.ToString()) + "</p>";
                                }
                                catch { }
                                try
                                {
                                    if (rvMailMessage.Bcc.Count > 0)
                                        tempMessage = tempMessage + "<p><b>Bcc: </b>" + System.Net.WebUtility.HtmlEncode(rvMailMessage.Bcc.ToString()) + "</p>";
                                }
                                catch { }
                                try
                                {
                                    if (rvMailMessage.Subject.Length > 0)
                                        tempMessage = tempMessage + "<p><b>Subject: </b>" + System.Net.WebUtility.HtmlEncode(rvMailMessage.Subject) + "</p>";
                                }
                                catch { }
                                if (FileAttach.Length > 0)
                                    tempMessage = tempMessage + "<p><b>Files: </b>" + System.Net.WebUtility.HtmlEncode(FileAttach) + "</p>";
                                tempMessage = tempMessage + Environment.NewLine;
                                tempMessage = tempMessage + System.Text.Encoding.UTF8.GetString(bMemberMimeAttachment);
                                tempMessage = tempMessage + "</body></html>";
                                System.IO.File.WriteAllBytes(StrConvertedMessage, System.Text.Encoding.UTF8.GetBytes(tempMessage));

                                // The PDF is named by the same rule, with a .pdf extension.
                                string strTempMessage = getFilePrefix(rvMapiMessage, rvMailMessage, nNoText, strTreePath);
                                string strPdfPath = folderPath + "\\" + strTempMessage + ".pdf";
                                if (System.IO.File.Exists(strPdfPath))
                                {
                                    strPdfPath = string.Empty;
                                    strPdfPath = folderPath + "\\" + strTempMessage + "-" + nNoText + ".pdf";
                                }

                                try
                                {
                                    System.IO.File.Create(strPdfPath).Close();
                                }
                                catch { }

                                if (System.IO.File.Exists(strPdfPath))
                                {
                                    System.IO.File.Delete(strPdfPath);
                                }
                                else
                                {
                                    strPdfPath = folderPath + "\\" + nNoText + ".pdf";
                                }

                                // with attachments the pdf is written to a temporary file first
                                string strPdfTempPath = strPdfPath;
                                // With attachments, the first PDF goes to "TempMessage.pdf", and
                                // the stamped copy later replaces the target. Without attachments,
                                // it is written straight to strPdfPath.
                                if (rvMapiMessage1.Attachments.Count > 0)
                                    strPdfTempPath = folderPath + "\\" + "TempMessage" + ".pdf";
                                // The using block opens and closes the HTML stream, so the file is
                                // free to be deleted afterwards. HtmlLoadOptions is given the HTML
                                // file's path, and the pages are set to portrait.
                                using (System.IO.FileStream htmlStream = new System.IO.FileStream(StrConvertedMessage, System.IO.FileMode.Open))
                                {
                                    Aspose.Pdf.HtmlLoadOptions htmlOptions = new Aspose.Pdf.HtmlLoadOptions(StrConvertedMessage);
                                    htmlOptions.PageInfo.IsLandscape = false;
                                    Aspose.Pdf.Document pdfDocument = new Aspose.Pdf.Document(htmlStream, htmlOptions);
                                    pdfDocument.Save(strPdfTempPath);
                                    htmlStream.Close();
                                }

                                string strStampedPath = folderPath + "\\" + "TempAttached" + ".pdf";
                                // A PdfStamper over the first PDF writes a copy to
                                // "TempAttached.pdf" in folderPath, and its writer embeds each
                                // attachment.
                                iTextSharp.text.pdf.PdfReader pdfReader = new iTextSharp.text.pdf.PdfReader(strPdfTempPath);
                                System.IO.FileStream stampedStream = new System.IO.FileStream(strStampedPath, System.IO.FileMode.Create);
                                iTextSharp.text.pdf.PdfStamper pdfStamper = new iTextSharp.text.pdf.PdfStamper(pdfReader, stampedStream);
                                iTextSharp.text.pdf.PdfWriter pdfWriter = pdfStamper.Writer;
                                foreach (MapiAttachment col in rvMapiMessage1.Attachments)
                                {
                                    string FileNameAttach = string.Empty;
                                    if (col.LongFileName != null)
                                    {
                                        FileNameAttach = col.LongFileName;
                                    }
                                    else if (col.DisplayName != null)
                                    {
                                        FileNameAttach = col.DisplayName;
                                    }
                                    else if (col.FileName != null)
                                    {
                                        FileNameAttach = col.FileName;
                                    }
                                    try
                                    {
                                        if (FileNameAttach != null)
                                        {
                                            // Each attachment is saved into folderPath under its
                                            // leaf name, embedded with that full path as both
                                            // description and file path, then deleted. Each
                                            // attachment has its own try, so one failure skips
                                            // only that file.
                                            FileNameAttach = AttachmentLeafName(FileNameAttach);
                                            col.Save(folderPath + '\\' + FileNameAttach);
                                            string strAttachPath = folderPath + '\\' + FileNameAttach;
                                            iTextSharp.text.pdf.PdfFileSpecification fileSpec = iTextSharp.text.pdf.PdfFileSpecification.FileEmbedded(pdfWriter, strAttachPath, strAttachPath, null);
                                            pdfWriter.AddFileAttachment(strAttachPath, fileSpec);
                                            if (System.IO.File.Exists(strAttachPath))
                                            {
                                                System.IO.File.Delete(strAttachPath);
                                            }
                                        }
                                    }
                                    catch { }
                                }
                                // Closing the stamper finishes TempAttached.pdf. The reader is
                                // closed after it, so the first PDF can then be deleted.
                                pdfStamper.Close();
                                pdfReader.Close();
                                // With attachments, the stamped copy replaces the first PDF:
                                // TempMessage.pdf is deleted, and TempAttached.pdf is copied to
                                // strPdfPath, which the probe left absent, then removed. Without
                                // attachments, the stamped copy is just deleted.
                                if (System.IO.File.Exists(strStampedPath) && rvMapiMessage1.Attachments.Count > 0)
                                {
                                    if (System.IO.File.Exists(strPdfTempPath))
                                    {
                                        System.IO.File.Delete(strPdfTempPath);
                                    }
                                    System.IO.File.Copy(strStampedPath, strPdfPath);
                                    System.IO.File.Delete(strStampedPath);
                                }
                                else
                                {
                                    if (System.IO.File.Exists(strStampedPath))
                                    {
                                        System.IO.File.Delete(strStampedPath);
                                    }
                                }
                                // The intermediate HTML is removed and the message is counted. Any
                                // throw earlier in this block skips both.
                                if (System.IO.File.Exists(StrConvertedMessage)) { System.IO.File.Delete(StrConvertedMessage); }
                                totalEmailCount++;

                            }
                            catch { }
                        }
                        else if ((iSavingType == 6))
                        {

                            // Type 6, TIFF: the same as type 5 up to the header, but attachments
                            // are saved to an AttachmentFiles folder, and the header-wrapped HTML
                            // becomes the message body before printing.
                            string StrExportMessage = folderPath + "\\" + Convert.ToString(nNoText) + ".msg";
                            try
                            {
                                rvMailMessage.BodyEncoding = System.Text.Encoding.UTF8;
                            }
                            catch { }

                            rvMailMessage.Save(StrExportMessage, SaveOptions.DefaultMsgUnicode);

                            try
                            {
                                string StrConvertedMessage = folderPath + "\\" + Convert.ToString(nNoText) + ".html";
                                rvMailMessage.Save(StrConvertedMessage, SaveOptions.DefaultHtml);
                                if (System.IO.File.Exists(StrExportMessage))
                                {
                                    System.IO.File.Delete(StrExportMessage);
                                }

                                byte[] bMemberMimeAttachment;
                                bMemberMimeAttachment = System.IO.File.ReadAllBytes(StrConvertedMessage);

                                MapiMessage rvMapiMessage1 = MapiMessage.FromMailMessage(rvMailMessage, MapiConversionOptions.UnicodeFormat);

                                string FileAttach = string.Empty;
                                foreach (MapiAttachment col in rvMapiMessage1.Attachments)
                                {
                                    string FileNameAttach = string.Empty;
                                    if (col.LongFileName != null)
                                    {
                                        FileNameAttach = col.LongFileName;
                                    }
                                    else if (col.DisplayName != null)
                                    {
                                        FileNameAttach = col.DisplayName;
                                    }
                                    else if (col.FileName != null)
                                    {
                                        FileNameAttach = col.FileName;
                                    }
                                    // Attachments go to folderPath\AttachmentFiles, which is
                                    // created the first time it is needed. A name already present
                                    // there gets nNoText and '-' in front; for example,
                                    // "report.pdf" for message 7 becomes "7-report.pdf". The Files
                                    // line lists the names actually used.
                                    FileNameAttach = AttachmentLeafName(FileNameAttach);

                                    string AttachFile = folderPath + @"\AttachmentFiles";
                                    if (!System.IO.Directory.Exists(AttachFile))
                                    {
                                        System.IO.DirectoryInfo di = System.IO.Directory.CreateDirectory(AttachFile);
                                    }
                                    string fullPathName = AttachFile + "\\" + FileNameAttach;
                                    const string Pattern = "{0}-{1}";
                                    if (System.IO.File.Exists(fullPathName))
                                    {
                                        string NameOnly = FileNameAttach;
                                        string strNewName = string.Format(Pattern, nNoText.ToString(), NameOnly);
                                        FileNameAttach = strNewName;
                                        fullPathName = AttachFile + "\\" + FileNameAttach;
                                    }
                                    col.Save(fullPathName);

                                    if (FileNameAttach.Length > 0)
                                    {
                                        FileAttach = FileAttach + FileNameAttach;
                                        FileAttach = FileAttach + ",";
                                    }

                                }
                                string tempMessage = "<html><body><p><b><u>" + "Email Metadata Details:" + "</u></b></p>";
                                try
                                {
                                    DateTime dt = rvMailMessage.Date;
                                    if (dt.ToString().Length > 0)
                                        tempMessage = tempMessage + "<p><b>Delivered on: </b>" + dt.ToString() + "</p>";
                                }
                                catch { }
                                try
                                {
                                    if (rvMailMessage.From.ToString().Length > 0)
                                        tempMessage = tempMessage + "<p><b>From: </b>" + System.Net.WebUtility.HtmlEncode(rvMailMessage.From.ToString()) + "</p>";
                                }
                                catch { }
                                try
                                {
                                    if (rvMailMessage.To.ToString().Length > 0)
                                        tempMessage = tempMessage + "<p><b>To: </b>" + System.Net.WebUtility.HtmlEncode(rvMailMessage.To.ToString()) + "</p>";
                                }
                                catch { }
                                try
                                {
                                    if (rvMailMessage.CC.Count > 0)
                                        tempMessage = tempMessage + "<p><b>CC: </b>" + System.Net.WebUtility.HtmlEncode(rvMailMessage.CC.ToString()) + "</p>";
                                }
                                catch { }
                                try
                                {
                                    if (rvMailMessage.Bcc.Count > 0)
                                        tempMessage = tempMessage + "<p><b>Bcc: </b>" + System.Net.WebUtility.HtmlEncode(rvMailMessage.Bcc.ToString()) + "</p>";
                                }
                                catch { }
                                try
                                {
                                    if (rvMailMessage.Subject.Length > 0)
                                        tempMessage = tempMessage + "<p><b>Subject: </b>" + System.Net.WebUtility.HtmlEncode(rvMailMessage.Subject) + "</p>";
                                }
                                catch { }
                                if (FileAttach.Length > 0)
                                    tempMessage = tempMessage + "<p><b>Files: </b>" + System.Net.WebUtility.HtmlEncode(FileAttach) + "</p>";
                                tempMessage = tempMessage + Environment.NewLine;
                                tempMessage = tempMessage + System.Text.Encoding.UTF8.GetString(bMemberMimeAttachment);
                                tempMessage = tempMessage + "</body></html>";
                                // Replacing HtmlBody with the header-wrapped page makes the
                                // printed output carry the metadata.
                                rvMailMessage.HtmlBody = tempMessage;
                                System.IO.File.WriteAllBytes(StrConvertedMessage, System.Text.Encoding.UTF8.GetBytes(tempMessage));

                                string strTempMessage = getFilePrefix(rvMapiMessage, rvMailMessage, nNoText, strTreePath);
                                string strPrintPath = folderPath + "\\" + strTempMessage + ".tiff";
                                if (System.IO.File.Exists(strPrintPath))
                                {
                                    strPrintPath = string.Empty;
                                    strPrintPath = folderPath + "\\" + strTempMessage + "-" + nNoText + ".tiff";
                                }

                                try
                                {
                                    System.IO.File.Create(strPrintPath).Close();
                                }
                                catch { }

                                if (System.IO.File.Exists(strPrintPath))
                                {
                                    System.IO.File.Delete(strPrintPath);
                                }
                                else
                                {
                                    strPrintPath = folderPath + "\\" + nNoText + ".tiff";
                                }

                                // MailPrinter renders the message to strPrintPath, named by the
                                // rule with .tiff, using the default formatting flags and the
                                // default print format.
                                Aspose.Email.Printing.MailPrinter mailPrinter = new Aspose.Email.Printing.MailPrinter();
                                mailPrinter.FormattingFlags = default(Aspose.Email.Printing.MessageFormattingFlags);
                                mailPrinter.Print(rvMailMessage, strPrintPath, default(Aspose.Email.Printing.PrintFormat));

                                if (System.IO.File.Exists(StrConvertedMessage)) { System.IO.File.Delete(StrConvertedMessage); }
                                totalEmailCount++;

                            }
                            catch { }

                        }
                        else if ((iSavingType == 7) || (iSavingType == 8))
                        {

                            // Types 7 and 8, DOC and RTF: built like type 6, then m_UseOffice
                            // converts the HTML file.
                            string StrExportMessage = folderPath + "\\" + Convert.ToString(nNoText) + ".msg";
                            if (System.IO.File.Exists(StrExportMessage))
                            {
                                System.IO.File.Delete(StrExportMessage);
                            }
                            try
                            {
                                rvMailMessage.BodyEncoding = System.Text.Encoding.UTF8;
                            }
                            catch { }

                            rvMailMessage.Save(StrExportMessage, SaveOptions.DefaultMsgUnicode);

                            try
                            {
                                string StrConvertedMessage = folderPath + "\\" + Convert.ToString(nNoText) + ".html";
                                rvMailMessage.Save(StrConvertedMessage, SaveOptions.DefaultHtml);
                                if (System.IO.File.Exists(StrExportMessage))
                                {
                                    System.IO.File.Delete(StrExportMessage);
                                }

                                byte[] bMemberMimeAttachment;
                                bMemberMimeAttachment = System.IO.File.ReadAllBytes(StrConvertedMessage);

                                MapiMessage rvMapiMessage1 = MapiMessage.FromMailMessage(rvMailMessage, MapiConversionOptions.UnicodeFormat);

                                string FileAttach = string.Empty;
                                foreach (MapiAttachment col in rvMapiMessage1.Attachments)
                                {
                                    string FileNameAttach = string.Empty;
                                    if (col.LongFileName != null)
                                    {
                                        FileNameAttach = col.LongFileName;
                                    }
                                    else if (col.DisplayName != null)
                                    {
                                        FileNameAttach = col.DisplayName;
                                    }
                                    else if (col.FileName != null)
                                    {
                                        FileNameAttach = col.FileName;
                                    }
                                    FileNameAttach = AttachmentLeafName(FileNameAttach);

                                    string AttachFile = folderPath + @"\AttachmentFiles";
                                    if (!System.IO.Directory.Exists(AttachFile))
                                    {
                                        System.IO.DirectoryInfo di = System.IO.Directory.CreateDirectory(AttachFile);
                                    }
                                    string fullPathName = AttachFile + "\\" + FileNameAttach;
                                    const string Pattern = "{0}-{1}";
                                    if (System.IO.File.Exists(fullPathName))
                                    {
                                        string NameOnly = FileNameAttach;
                                        string strNewName = string.Format(Pattern, nNoText.ToString(), NameOnly);
                                        FileNameAttach = strNewName;
                                        fullPathName = AttachFile + "\\" + FileNameAttach;
                                    }
                                    col.Save(fullPathName);

                                    if (FileNameAttach.Length > 0)
                                    {
                                        FileAttach = FileAttach + FileNameAttach;
                                        FileAttach = FileAttach + ",";
                                    }

                                }
                                string tempMessage = "<html><body><p><b><u>" + "Email Metadata Details:" + "</u></b></p>";
                                try
                                {
                                    DateTime dt = rvMailMessage.Date;
                                    if (dt.ToString().Length > 0)
                                        tempMessage = tempMessage + "<p><b>Delivered on: </b>" + dt.ToString() + "</p>";
                                }
                                catch { }
                                try
                                {
                                    if (rvMailMessage.From.ToString().Length > 0)
                                        tempMessage = tempMessage + "<p><b>From: </b>" + System.Net.WebUtility.HtmlEncode(rvMailMessage.From.ToString()) + "</p>";
                                }
                                catch { }
                                try
                                {
                                    if (rvMailMessage.To.ToString().Length > 0)
                                        tempMessage = tempMessage + "<p><b>To: </b>" + System.Net.WebUtility.HtmlEncode(rvMailMessage.To.ToString()) + "</p>";
                                }
                                catch { }
                                try
                                {
                                    if (rvMailMessage.CC.Count > 0)
                                        tempMessage = tempMessage + "<p><b>CC: </b>" + System.Net.WebUtility.HtmlEncode(rvMailMessage.CC.ToString()) + "</p>";
                                }
                                catch { }
                                try
                                {
                                    if (rvMailMessage.Bcc.Count > 0)
                                        tempMessage = tempMessage + "<p><b>Bcc: </b>" + System.Net.WebUtility.HtmlEncode(rvMailMessage.Bcc.ToString()) + "</p>";
                                }
                                catch { }
                                try
                                {
                                    if (rvMailMessage.Subject.Length > 0)
                                        tempMessage = tempMessage + "<p><b>Subject: </b>" + System.Net.WebUtility.HtmlEncode(rvMailMessage.Subject) + "</p>";
                                }
                                catch { }
                                if (FileAttach.Length > 0)
                                    tempMessage = tempMessage + "<p><b>Files: </b>" + System.Net.WebUtility.HtmlEncode(FileAttach) + "</p>";
                                tempMessage = tempMessage + Environment.NewLine;
                                tempMessage = tempMessage + System.Text.Encoding.UTF8.GetString(bMemberMimeAttachment);
                                tempMessage = tempMessage + "</body></html>";
                                rvMailMessage.HtmlBody = tempMessage;
                                System.IO.File.WriteAllBytes(StrConvertedMessage, System.Text.Encoding.UTF8.GetBytes(tempMessage));

                                // Type 7 picks ".doc" and type 8 picks ".rtf", and the name rule
                                // is applied with that extension.
                                string strExtension = (iSavingType == 7) ? ".doc" : ".rtf";
                                string strTempMessage = getFilePrefix(rvMapiMessage, rvMailMessage, nNoText, strTreePath);
                                string strDocumentPath = folderPath + "\\" + strTempMessage + strExtension;
                                if (System.IO.File.Exists(strDocumentPath))
                                {
                                    strDocumentPath = string.Empty;
                                    strDocumentPath = folderPath + "\\" + strTempMessage + "-" + nNoText + strExtension;
                                }

                                try
                                {
                                    System.IO.File.Create(strDocumentPath).Close();
                                }
                                catch { }

                                if (System.IO.File.Exists(strDocumentPath))
                                {
                                    System.IO.File.Delete(strDocumentPath);
                                }
                                else
                                {
                                    strDocumentPath = folderPath + "\\" + nNoText + strExtension;
                                }

                                // m_UseOffice converts the header-wrapped HTML, with HTML_to_DOC
                                // for type 7 and HTML_to_RTF for type 8.
                                if (iSavingType == 7)
                                {
                                    int nResult = m_UseOffice.ConvertFile(StrConvertedMessage, strDocumentPath, SautinSoft.UseOffice.eDirection.HTML_to_DOC);
                                }
                                else
                                {
                                    int nResult = m_UseOffice.ConvertFile(StrConvertedMessage, strDocumentPath, SautinSoft.UseOffice.eDirection.HTML_to_RTF);
                                }

                                if (System.IO.File.Exists(StrConvertedMessage)) { System.IO.File.Delete(StrConvertedMessage); }
                                totalEmailCount++;

                            }
                            catch { }

                        }
                        else if ((iSavingType == 9))
                        {

                            // Type 9 writes EML under the name rule, then sets the file's last
                            // write time to the message Date.
                            string strTempMessage = string.Empty;
                            string strTempPath = string.Empty;
                            strTempMessage = getFilePrefix(rvMapiMessage, rvMailMessage, nNoText, strTreePath);
                            strTempPath = folderPath + "\\" + strTempMessage + ".eml";

                            if (System.IO.File.Exists(strTempPath))
                            {
                                strTempPath = string.Empty;
                                strTempPath = folderPath + "\\" + strTempMessage + "-" + nNoText + ".eml";
                            }

                            try
                            {
                                System.IO.File.Create(strTempPath).Close();
                            }
                            catch { }

                            if (System.IO.File.Exists(strTempPath))
                            {
                                System.IO.File.Delete(strTempPath);
                            }
                            else
                            {
                                strTempPath = folderPath + "\\" + nNoText + ".eml";
                            }
                            rvMailMessage.Save(strTempPath, SaveOptions.DefaultEml);
                            DateTime dt = rvMailMessage.Date;
                            System.IO.File.SetLastWriteTime(strTempPath, dt);
                            totalEmailCount++;

                        }
                        else if ((iSavingType == 10))
                        {
                            // save message temporarily
                            string FilesTemporary = System.IO.Path.GetTempPath();
                            // Type 10, Notes: the .msg and HTML go to the temp folder, named
                            // "Tempmsg" plus nNoText. Both are deleted after the document is
                            // stored.
                            string StrExportMessage = FilesTemporary + "Tempmsg" + Convert.ToString(nNoText) + ".msg";
                            if (System.IO.File.Exists(StrExportMessage))
                            {
                                System.IO.File.Delete(StrExportMessage);
                            }
                            try
                            {
                                rvMailMessage.BodyEncoding = System.Text.Encoding.UTF8;
                            }
                            catch { }

                            rvMailMessage.Save(StrExportMessage, SaveOptions.DefaultMsgUnicode);

                            // create an html file from the message to save in Notes for display
                            try
                            {

                                string StrConvertedMessage = FilesTemporary + "Tempmsg" + Convert.ToString(nNoText) + ".html";
                                rvMailMessage.Save(StrConvertedMessage, SaveOptions.DefaultHtml);
                                // From and Subject are each read in their own try, so a missing
                                // value stays an empty string.
                                if (System.IO.File.Exists(StrConvertedMessage))
                                {
                                    // creating a notes stream object from the html
                                    string strFrom = string.Empty;
                                    string strSubject = string.Empty;
                                    try
                                    {
                                        strFrom = rvMailMessage.From.ToString();
                                    }
                                    catch { }
                                    try
                                    {
                                        strSubject = rvMailMessage.Subject.ToString();
                                    }
                                    catch { }

                                    try
                                    {
                                        // Creates a new document in m_NotesDatabase with a From
                                        // item and a MIME Body carrying Subject, To and From
                                        // headers. It also gets a PostedDate item from the message
                                        // Date, and content from the HTML file as UTF-8 text/html.
                                        // ConvertMime is then set on m_NotesSession.
                                        Domino.NotesStream stream = null;
                                        stream = m_NotesSession.CreateStream();
                                        Domino.NotesDocument doc = null;
                                        doc = m_NotesDatabase.CreateDocument();
                                        doc.ReplaceItemValue("From", strFrom);
                                        Domino.NotesMIMEEntity mime;
                                        mime = doc.CreateMIMEEntity("Body");
                                        bool bSuccess;
                                        bSuccess = mime.CreateHeader("Subject").SetHeaderVal(strSubject);
                                        Domino.NotesMIMEHeader mimeHdr;
                                        mimeHdr = mime.CreateHeader("To");
                                        bSuccess = mimeHdr.SetHeaderVal(rvMailMessage.To.ToString());
                                        bSuccess = mime.CreateHeader("From").SetHeaderVal(strFrom);
                                        Domino.NotesItem item = null;
                                        item = doc.ReplaceItemValue("PostedDate", rvMailMessage.Date);
                                        stream.Open(StrConvertedMessage, "");
                                        mime.SetContentFromBytes(stream, "text/html;charset=\"utf-8\"", default(Domino.MIME_ENCODING));
                                        m_NotesSession.ConvertMime = true;
                                        Domino.NotesRichTextItem rtitem = null;
                                        rtitem = doc.CreateRichTextItem("Body");
                                        // Each attachment is saved to the temp folder under its
                                        // leaf name, with quotes removed, embedded into a rich
                                        // text item named Body, and deleted. A failing attachment
                                        // is skipped.
                                        foreach (Attachment attach in rvMailMessage.Attachments)
                                        {
                                            try
                                            {
                                                string strAttachTempPath = FilesTemporary + AttachmentLeafName(attach.Name.Replace("\"", ""));
                                                attach.Save(strAttachTempPath);
                                                Domino.NotesEmbeddedObject etitem = null;
                                                etitem = rtitem.EmbedObject((Domino.EMBED_TYPE.EMBED_ATTACHMENT), "", strAttachTempPath, "Body");
                                                System.IO.File.Delete(strAttachTempPath);
                                            }
                                            catch { }
                                        }

                                        // Saving the document, filing it under strCurrentFolder
                                        // and closing the stream all happen before the count is
                                        // raised. A throw anywhere in this block leaves the
                                        // message uncounted.
                                        doc.Save(true, true, false);
                                        doc.PutInFolder(strCurrentFolder, true);
                                        stream.Close();
                                        totalEmailCount++;
                                    }
                                    catch { }
                                    try
                                    {
                                        System.IO.File.Delete(StrConvertedMessage);
                                    }
                                    catch { }
                                    try
                                    {
                                        System.IO.File.Delete(StrExportMessage);
                                    }
                                    catch { }
                                }

                            }
                            catch { }


                        }
                        else if ((iSavingType == 11))
                        {
                            // Type 11 appends the message through the Client member to
                            // exchangeFolderInfo.Uri. The returned value identifies it for
                            // SetReadFlag, which marks it read; a failed flag still counts the
                            // message. Type 24 below does the same.
                            string AppendData = Client.AppendMessage(exchangeFolderInfo.Uri, rvMailMessage);
                            try
                            {
                                Client.SetReadFlag(AppendData, true);
                            }
                            catch { }
                            totalEmailCount++;
                        }
                        else if ((iSavingType == 12))
                        {
                            // Type 12 writes through m_MboxWriter, so that writer must already be
                            // open when this type is used.
                            m_MboxWriter.WriteMessage(rvMailMessage);
                            totalEmailCount++;
                        }
                        else if ((iSavingType == 16))
                        {
                            // Type 16: the message is first saved in the temp folder, named
                            // nNoText plus "-eml", so that its byte size can go into the final
                            // name.
                            string hhTempFile = System.IO.Path.GetTempPath();
                            hhTempFile = hhTempFile + Convert.ToString(nNoText) + "-" + "eml";
                            if (System.IO.File.Exists(hhTempFile))
                            {
                                System.IO.File.Delete(hhTempFile);
                            }
                            rvMailMessage.Save(hhTempFile, SaveOptions.DefaultEml);

                            if (System.IO.File.Exists(hhTempFile))
                            {
                                long filesize = new System.IO.FileInfo(hhTempFile).Length;

                                string fileTempName = string.Empty;
                                int nLastIndex = strTreePath.LastIndexOf('\\');
                                if (nLastIndex != -1)
                                {
                                    // fileTempName is the source's file name without folder and
                                    // extension. It stays empty if the path has no '\'.
                                    fileTempName = strTreePath.Substring(nLastIndex + 1);
                                    nLastIndex = fileTempName.LastIndexOf('.');
                                    if (nLastIndex != -1)
                                        fileTempName = fileTempName.Substring(0, nLastIndex);
                                }

                                string strTempMessage = string.Empty;
                                string strTempPath = string.Empty;
                                strTempMessage = getFilePrefix(rvMapiMessage, rvMailMessage, nNoText, strTreePath);
                                // Example: nNoText 3, prefix "Hello", source "C:\mail\Inbox.mbox"
                                // and size 2048 give "3[.Hello[.Inbox.2048.eml". If the probe
                                // fails, the name is "3.2048.eml". There is no "-N" step here, and
                                // the copy overwrites an existing file.
                                strTempPath = folderPath + "\\" + nNoText + "[." + strTempMessage + "[." + fileTempName + "." + filesize + ".eml";

                                try
                                {
                                    System.IO.File.Create(strTempPath).Close();
                                }
                                catch { }

                                if (System.IO.File.Exists(strTempPath))
                                {
                                    System.IO.File.Delete(strTempPath);
                                }
                                else
                                {
                                    strTempPath = folderPath + "\\" + nNoText + "." + filesize + ".eml";
                                }

                                System.IO.File.Copy(hhTempFile, strTempPath, true);
                                System.IO.File.Delete(hhTempFile);
                                totalEmailCount++;
                            }

                        }
                        else if (iSavingType == 19)   // save as text file
                        {
                            // Type 19 sends all messages to one "Text_Account.text" in folderPath.
                            // The header row is written only when the file does not exist yet, and
                            // each record is appended after a newline.
                            try
                            {
                                string filename = string.Empty;
                                filename = folderPath + "\\" + "Text_Account" + ".text";
                                if (System.IO.File.Exists(filename) == false)
                                {
                                    // The header row names eight quoted columns, matching the
                                    // eight values ConvertToCSVRecord produces.
                                    string textHeader = @"""BEGIN-EMAIL-CONTENT"",""SENT-TIME"",""To"",""From"",""CC"",""BCC"",""SUBJECT"",""BODY TEXT""";
                                    System.IO.File.WriteAllText(filename, textHeader, System.Text.Encoding.UTF8);
                                }

                                // The record is built from the MAPI form. Its first column is
                                // totalEmailCount + 1, the number this message gets when it is
                                // counted just after.
                                string strTempMessageSave = ConvertToCSVRecord(rvMapiMessage);
                                System.IO.File.AppendAllText(filename, Environment.NewLine);
                                System.IO.File.AppendAllText(filename, strTempMessageSave);
                                totalEmailCount++;
                            }
                            catch { }

                        }
                        else if ((iSavingType == 20))
                        {
                            // Type 20, DOCX: the message is saved as EML and loaded back as
                            // newsMessage, and every later step uses that reloaded copy. The EML
                            // is removed once the HTML exists.
                            string FilesMessage = folderPath + "\\" + Convert.ToString(nNoText) + ".eml";
                            rvMailMessage.Save(FilesMessage, SaveOptions.DefaultEml);
                            try
                            {
                                MailMessage newsMessage = MailMessage.Load(FilesMessage);
                                string ConvertedHtmlMessage = folderPath + "\\" + Convert.ToString(nNoText) + ".html";
                                newsMessage.Save(ConvertedHtmlMessage, SaveOptions.DefaultHtml);
                                if (System.IO.File.Exists(FilesMessage)) System.IO.File.Delete(FilesMessage);

                                byte[] bMemberMimeAttachment;
                                bMemberMimeAttachment = System.IO.File.ReadAllBytes(ConvertedHtmlMessage);

                                // This MAPI form comes from the default conversion, where the
                                // other HTML-based types use the Unicode one.
                                MapiMessage rvMapiMessage1 = MapiMessage.FromMailMessage(newsMessage);

                                string FileAttach = string.Empty;
                                foreach (MapiAttachment col in rvMapiMessage1.Attachments)
                                {
                                    string FileNameAttach = string.Empty;
                                    if (col.LongFileName != null) { FileNameAttach = col.LongFileName; }
                                    else if (col.DisplayName != null) { FileNameAttach = col.DisplayName; }
                                    else if (col.FileName != null) { FileNameAttach = col.FileName; }
                                    FileNameAttach = AttachmentLeafName(FileNameAttach);

                                    string AttachFile = folderPath + @"\AttachmentFiles";
                                    if (!System.IO.Directory.Exists(AttachFile))
                                    {
                                        System.IO.Directory.CreateDirectory(AttachFile);
                                    }
                                    string fullPathName = AttachFile + "\\" + FileNameAttach;
                                    const string Pattern = "{0}-{1}";
                                    if (System.IO.File.Exists(fullPathName))
                                    {
                                        string strNewName = string.Format(Pattern, nNoText.ToString(), FileNameAttach);
                                        FileNameAttach = strNewName;
                                        fullPathName = AttachFile + "\\" + FileNameAttach;
                                    }
                                    col.Save(fullPathName);

                                    if (FileNameAttach.Length > 0)
                                    {
                                        FileAttach = FileAttach + FileNameAttach;
                                        FileAttach = FileAttach + ",";
                                    }
                                }

                                string tempMessage = "<html><body><p><b><u>" + "Email Metadata Details:" + "</u></b></p>";
                                try
                                {
                                    DateTime dt = newsMessage.Date;
                                    if (dt.ToString().Length > 0)
                                        tempMessage = tempMessage + "<p><b>Delivered on: </b>" + dt.ToString() + "</p>";
                                }
                                catch { }
                                try
                                {
                                    if (newsMessage.From.ToString().Length > 0)
                                        tempMessage = tempMessage + "<p><b>From: </b>" + System.Net.WebUtility.HtmlEncode(newsMessage.From.ToString()) + "</p>";
                                }
                                catch { }
                                try
                                {
                                    if (newsMessage.To.ToString().Length > 0)
                                        tempMessage = tempMessage + "<p><b>To: </b>" + System.Net.WebUtility.HtmlEncode(newsMessage.To.ToString()) + "</p>";
                                }
                                catch { }
                                try
                                {
                                    if (newsMessage.CC.Count > 0)
                                        tempMessage = tempMessage + "<p><b>CC: </b>" + System.Net.WebUtility.HtmlEncode(newsMessage.CC.ToString()) + "</p>";
                                }
                                catch { }
                                try
                                {
                                    if (newsMessage.Bcc.Count > 0)
                                        tempMessage = tempMessage + "<p><b>Bcc: </b>" + System.Net.WebUtility.HtmlEncode(newsMessage.Bcc.ToString()) + "</p>";
                                }
                                catch { }
                                try
                                {
                                    if (newsMessage.Subject.Length > 0)
                                        tempMessage = tempMessage + "<p><b>Subject: </b>" + System.Net.WebUtility.HtmlEncode(newsMessage.Subject) + "</p>";
                                }
                                catch { }
                                if (FileAttach.Length > 0)
                                    tempMessage = tempMessage + "<p><b>Files: </b>" + System.Net.WebUtility.HtmlEncode(FileAttach) + "</p>";
                                tempMessage = tempMessage + Environment.NewLine;
                                tempMessage = tempMessage + System.Text.Encoding.UTF8.GetString(bMemberMimeAttachment);
                                tempMessage = tempMessage + "</body></html>";
                                newsMessage.HtmlBody = tempMessage;
                                System.IO.File.WriteAllBytes(ConvertedHtmlMessage, System.Text.Encoding.UTF8.GetBytes(tempMessage));

                                // The name rule takes the MAPI form of the original message
                                // together with the reloaded message for the .docx name.
                                string strTempMessage = getFilePrefix(rvMapiMessage, newsMessage, nNoText, strTreePath);
                                string strDocumentPath = folderPath + "\\" + strTempMessage + ".docx";
                                if (System.IO.File.Exists(strDocumentPath))
                                {
                                    strDocumentPath = string.Empty;
                                    strDocumentPath = folderPath + "\\" + strTempMessage + "-" + nNoText + ".docx";
                                }

                                try
                                {
                                    System.IO.File.Create(strDocumentPath).Close();
                                }
                                catch { }

                                if (System.IO.File.Exists(strDocumentPath))
                                {
                                    System.IO.File.Delete(strDocumentPath);
                                }
                                else
                                {
                                    strDocumentPath = folderPath + "\\" + nNoText + ".docx";
                                }

                                // m_UseOffice converts the HTML with HTML_to_DOCX, and the HTML
                                // file is then removed.
                                int nResult = m_UseOffice.ConvertFile(ConvertedHtmlMessage, strDocumentPath, SautinSoft.UseOffice.eDirection.HTML_to_DOCX);

                                if (System.IO.File.Exists(ConvertedHtmlMessage)) { System.IO.File.Delete(ConvertedHtmlMessage); }
                                totalEmailCount++;

                            }
                            catch { }
                        }
                        else if ((iSavingType == 21))
                        {
                            // Type 21 through Chilkat: the message is saved as a temp EML. Only a
                            // file under 26214400 bytes is loaded and appended to folderPath.
                            if (advancedCheckBox.Checked)
                            {
                                bool fileSizeMatching = false;
                                string strSavePath = string.Empty;
                                try
                                {
                                    strSavePath = System.IO.Path.GetTempPath() + "Tempmsg" + Convert.ToString(nNoText) + ".eml";
                                    rvMailMessage.Save(strSavePath, SaveOptions.DefaultEml);
                                    FileInfo tempFile = new FileInfo(strSavePath);
                                    if (tempFile.Length < 26214400) { fileSizeMatching = true; }
                                }
                                catch { }
                                // The loop repeats while an append fails. On false or an
                                // exception, a box offers three choices. Abort sets
                                // isCancelClicked. Retry reconnects and logs in again before the
                                // same append. Ignore deletes the temp EML and moves on.
                                while (true)
                                {
                                    bool fileUploaded = true;
                                    try
                                    {
                                        if (fileSizeMatching == true)
                                        {
                                            Chilkat.Email chilkatEmail = new Chilkat.Email();
                                            if (chilkatEmail.LoadEml(strSavePath))
                                            {
                                                // AppendMail returns false when the append is
                                                // refused, which leads to the retry box. A file over
                                                // the limit, or one that LoadEml cannot read, skips
                                                // the append.
                                                fileUploaded = clientImapTargetChilkat.AppendMail(folderPath, chilkatEmail);
                                            }
                                        }
                                        if (fileUploaded)
                                        {
                                            totalEmailCount++;
                                            System.IO.File.Delete(strSavePath);
                                            break;
                                        }
                                    }
                                    catch
                                    {
                                        fileUploaded = false;
                                    }
                                    if (!fileUploaded)
                                    {
                                        DialogResult iResult = MBOXConverterWizard.MainWindow.TopMostMessageBox.Show("The message could not be uploaded to the server.", messageTitle, System.Windows.Forms.MessageBoxButtons.AbortRetryIgnore);
                                        if (iResult == System.Windows.Forms.DialogResult.Abort)
                                        {
                                            isCancelClicked = true;
                                            break;
                                        }
                                        else if (iResult == System.Windows.Forms.DialogResult.Retry)
                                        {
                                            try
                                            {
                                                // Retry drops and reopens the Chilkat connection
                                                // with imapServer, and logs in with userName and
                                                // password only if the connect succeeded. It then
                                                // loops back to the same append.
                                                bool chilkkatDone = clientImapTargetChilkat.Disconnect();
                                            }
                                            catch { }

                                            try
                                            {
                                                bool success = clientImapTargetChilkat.Connect(imapServer);
                                                bool success2 = true;
                                                if (success)
                                                {
                                                    success2 = clientImapTargetChilkat.Login(userName, password);
                                                }
                                            }
                                            catch { }
                                        }
                                        else
                                        {
                                            System.IO.File.Delete(strSavePath);
                                            break;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Type 21 through ImapClient: a Unicode .msg is saved only to
                                // measure its size, then deleted. The message is appended only
                                // when that copy was under 26214400 bytes.
                                bool fileSizeMatching = false;
                                try
                                {
                                    string strSavePath = System.IO.Path.GetTempPath() + "Tempmsg" + Convert.ToString(nNoText) + ".msg";
                                    rvMailMessage.Save(strSavePath, SaveOptions.DefaultMsgUnicode);
                                    FileInfo tempFile = new FileInfo(strSavePath);
                                    if (tempFile.Length < 26214400) { fileSizeMatching = true; }
                                    System.IO.File.Delete(strSavePath);
                                }
                                catch { }
                                while (true)
                                {
                                    try
                                    {
                                        if (fileSizeMatching == true)
                                        {
                                            // AppendMessage targets folderPath, the mailbox name
                                            // built above.
                                            string rtrn_Val = clientImapTarget.AppendMessage(folderPath, rvMailMessage);
                                            totalEmailCount++;
                                        }
                                        break;
                                    }
                                    catch (Exception)
                                    {
                                        // On an exception, the same Abort, Retry and Ignore choice
                                        // is offered. Ignore moves on without counting.
                                        DialogResult iResult = MBOXConverterWizard.MainWindow.TopMostMessageBox.Show("The message could not be uploaded to the server.", messageTitle, System.Windows.Forms.MessageBoxButtons.AbortRetryIgnore);
                                        if (iResult == System.Windows.Forms.DialogResult.Abort)
                                        {
                                            isCancelClicked = true;
                                            break;
                                        }
                                        else if (iResult == System.Windows.Forms.DialogResult.Retry)
                                        {
                                            // Retry replaces the client with a new ImapClient on
                                            // imapServer and port, with SecurityOptions.Auto, then
                                            // selects folderPath. Failures while reconnecting are
                                            // ignored, and the append is tried again.
                                            try { if (clientImapTarget != clientImapCaller) clientImapTarget.Dispose(); }
                                            catch { }
                                            try
                                            {
                                                // reconnect to resolve the server's timeout issue
                                                clientImapTarget = new ImapClient(imapServer, port, userName, password);
                                                clientImapTarget.SecurityOptions = SecurityOptions.Auto;
                                            }
                                            catch { }

                                            try
                                            {
                                                clientImapTarget.SelectFolder(folderPath);
                                            }
                                            catch { }
                                        }
                                        else
                                        {
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                        else if ((iSavingType == 22))
                        {
                            string StrExportMessage1 = folderPath + "\\" + "MobileWait" + Convert.ToString(nNoText) + ".msg";
                            // Type 22 passes the message and its MAPI form to
                            // ConvertMessageToHtml, with a .msg path in folderPath named
                            // "MobileWait" plus nNoText.
                            ConvertMessageToHtml(rvMessage, rvMapiMessage, StrExportMessage1, folderPath);
                            totalEmailCount++;

                        }
                        else if ((iSavingType == 24))
                        {
                            string AppendData = Client.AppendMessage(exchangeFolderInfo.Uri, rvMailMessage);
                            try
                            {
                                Client.SetReadFlag(AppendData, true);
                            }
                            catch { }
                            totalEmailCount++;
                        }
                    }
                    catch
                    {
                    }

                    // End of a pass: mailbox files fetch their next message, and other sources
                    // stop.
                    if ((blIsContact == true))
                    {
                        if ((blnBoundaryDirtyOutlook == true))
                        {
                            // The scanned message's temp file, stream, reader and message are
                            // released before the search goes on.
                            blnBoundaryDirtyOutlook = false;
                            try
                            {
                                if ((fStream1 != null))
                                {
                                    fStream1.Close();
                                    System.IO.File.Delete(strTempFilePath);
                                }
                                storageReader.Dispose();
                                storageReader = null;
                                rvMessage.Dispose();
                                rvMessage = null;
                            }
                            catch
                            {
                            }

                            // The scan resumes on objStreamReader. When the last search stopped at
                            // a separator, strPrevLine already holds that line, so the new message
                            // starts complete. nTimePass counts the lines read in this search.
                            bool blnReadNextMsg = false;
                            int nTimePass = 0;
                            strTempFilePath = System.IO.Path.GetTempPath();
                            strTempFilePath = strTempFilePath + "////Tempmbox" + nNoText;

                            while ((strLine = objStreamReader.ReadLine()) != null)
                            {

                                if (isCancelClicked == true)
                                { break; }
                                nTimePass++;
                                // After 10000 lines without a new separator, ShowBusyBar(true) is
                                // called once for this search; ShowBusyBar(false) hides it after.
                                if ((nTimePass > 10000) && (blnReadNextMsg == false))
                                {
                                    blnReadNextMsg = true;
                                    ShowBusyBar(true);
                                }

                                // Unlike the first search, a block that does not parse is dropped
                                // and the scan continues, because strPrevLine has already
                                // restarted at the new separator. The block's temp file is closed
                                // and deleted.
                                if (((strLine.IndexOf("From MAILER")) == 0 || (strLine.IndexOf("From:")) == 0))
                                {

                                    if ((strPrevLine.Length > 0))
                                    {
                                        try
                                        {
                                            System.IO.File.WriteAllBytes(strTempFilePath, System.Text.Encoding.UTF8.GetBytes(strPrevLine));
                                            strPrevLine = strLine;
                                            strPrevLine += Environment.NewLine;
                                            fStream1 = new System.IO.FileStream(strTempFilePath, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                                            storageReader = new MboxrdStorageReader(fStream1, false);
                                            rvMessage = storageReader.ReadNextMessage();
                                            if ((rvMessage != null))
                                            {
                                                blnBoundaryDirtyOutlook = true;
                                                break;
                                            }
                                            if ((fStream1 != null))
                                            {
                                                fStream1.Close();
                                                System.IO.File.Delete(strTempFilePath);
                                            }

                                        }
                                        catch
                                        {

                                        }
                                    }
                                }
                                strPrevLine += strLine;
                                strPrevLine += Environment.NewLine;

                            }

                            // Hides the busy bar after each search, whether or not it was shown.
                            ShowBusyBar(false);
                            // A first message that filled the whole file was read at the start and
                            // is dropped here; once lines were read, they are the next message.
                            if ((strLine == null) && (nNoText == 1) && (nTimePass == 0))
                                strPrevLine = string.Empty;
                            // At the end of the text, with lines still gathered and no message
                            // found yet, the rest is parsed as the last message. strPrevLine is
                            // cleared, so the next pass ends the loop.
                            if (((strPrevLine.Length > 0) && ((strLine == null) && (blnBoundaryDirtyOutlook == false))))
                            {
                                strTempFilePath = System.IO.Path.GetTempPath();
                                strTempFilePath = strTempFilePath + "////Tempmbox" + nNoText;
                                System.IO.File.WriteAllBytes(strTempFilePath, System.Text.Encoding.UTF8.GetBytes(strPrevLine));
                                strPrevLine = string.Empty;
                                fStream1 = new System.IO.FileStream(strTempFilePath, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                                storageReader = new MboxrdStorageReader(fStream1, false);
                                rvMessage = storageReader.ReadNextMessage();
                                if ((rvMessage != null))
                                {
                                    blnBoundaryDirtyOutlook = true;
                                }
                            }
                            else
                            {
                                // Nothing is left, so rvMessage becomes null, which ends the loop,
                                // and the line reader is closed.
                                if (((strPrevLine.Length == 0) && (strLine == null)))
                                {
                                    rvMessage = null;
                                    objStreamReader.Close();
                                    objStreamReader = null;
                                }
                            }
                        }
                        else
                        {
                            // The reader route: ReadNextMessage returns null after the last
                            // message, which ends the loop.
                            try
                            {
                                rvMessage = storageReader.ReadNextMessage();
                            }
                            catch
                            {
                                rvMessage = storageReader.ReadNextMessage();
                            }
                        }
                    }
                    else
                    {
                        // Single-message sources end after one pass.
                        rvMessage = null;
                    }
                }


                // Final release of the reader and the line reader that the loop left open.
                try
                {
                    if ((storageReader != null))
                    {
                        storageReader.Dispose();
                        fStream.Close();
                    }
                }
                catch
                {
                }

                try
                {
                    if ((objStreamReader != null))
                    {
                        objStreamReader.Close();
                        objStreamReader = null;
                    }
                }
                catch
                {

                }

                // A client created during a retry is disposed here; the caller's client is kept.
                try { if (clientImapTarget != clientImapCaller) clientImapTarget.Dispose(); }
                catch { }
            }
            catch (Exception)
            {
                // An exception that escaped the handlers above stops the whole run through
                // isCancelClicked. Each release has its own try, so one failure does not skip the
                // rest.
                isCancelClicked = true;
                // the readers and streams still open are released
                try { if (storageReader != null) storageReader.Dispose(); } catch { }
                try { if (objStreamReader != null) objStreamReader.Close(); } catch { }
                try { if (fStream != null) fStream.Close(); } catch { }
                try { if (fStream1 != null) fStream1.Close(); } catch { }
            }

        }

        /// <summary>
        /// Strips the directory parts from an attachment name with Path.GetFileName; for example,
        /// "docs\a.pdf" becomes "a.pdf". A joined path then stays in the folder it is joined to.
        /// Null and empty names are returned unchanged.
        /// </summary>
        private static string AttachmentLeafName(string strName)
        {
            if (string.IsNullOrEmpty(strName))
                return strName;
            return System.IO.Path.GetFileName(strName);
        }

        /// <summary>
        /// Shows which item of the current file is being written.
        /// </summary>
        private void changeStausLabelText(int count)
        {
            // The label reads "count : name", for example "12 : ......\Mail\Inbox.mbox".
            // ShortFolderName is used when m_strFileName is empty.
            SetStatus(count + " : " + (m_strFileName.Length > 0 ? m_strFileName : ShortFolderName), false);
        }

        /// <summary>
        /// Shows the busy bar while a long item is read, and hides it after.
        /// </summary>
        private void ShowBusyBar(bool on)
        {
            // When called off the UI thread, the method posts itself to the UI thread through
            // Invoke and returns, since the progress bar may only be changed there.
            if (uiPanel.InvokeRequired)
            {
                Invoke(new Action<bool>(ShowBusyBar), on);
                return;
            }
            // Marquee style shows continuous motion rather than a percentage. Visible then follows
            // the argument.
            progressBar.Style = ProgressBarStyle.Marquee;
            progressBar.Visible = on;
        }

        /// <summary>
        /// One record in the column order of the text file's header row.
        /// </summary>
        private string ConvertToCSVRecord(MapiMessage message)
        {
            // Builds eight fields in header order: the running number totalEmailCount + 1,
            // delivery time, To, sender address, CC, BCC, subject and plain body. Each read has
            // its own try, so a failing property leaves null, which becomes empty.
            string[] values = new string[8];
            values[0] = (totalEmailCount + 1).ToString();
            try { values[1] = message.DeliveryTime.ToString(); } catch { }
            try { values[2] = message.DisplayTo; } catch { }
            try { values[3] = message.SenderEmailAddress; } catch { }
            try { values[4] = message.DisplayCc; } catch { }
            try { values[5] = message.DisplayBcc; } catch { }
            try { values[6] = message.Subject; } catch { }
            try { values[7] = message.Body; } catch { }
            // Each value is quoted and its inner quotes doubled; for example, the subject Say "hi"
            // becomes "Say ""hi""". The fields are joined with commas, and line breaks in the body
            // stay inside the quotes.
            return "\"" + string.Join("\",\"", Array.ConvertAll(values, v => (v ?? "").Replace("\"", "\"\""))) + "\"";
        }

        /// <summary>
        /// Writes the text of the .vcf, in whatever encoding its byte order mark gives, to the
        /// temp file as UTF-8, which the cards are then split from.
        /// </summary>
        private bool CopyTextAsUtf8(string vcfPath, string tempTxtPath)
        {
            try
            {
                // ReadAllText picks the encoding from a byte order mark and otherwise reads UTF-8.
                // Any exception returns false and is not rethrown.
                System.IO.File.WriteAllText(tempTxtPath, System.IO.File.ReadAllText(vcfPath), System.Text.Encoding.UTF8);
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
