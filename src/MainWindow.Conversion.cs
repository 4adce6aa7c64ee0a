/*
 * Starts conversion jobs and sets up their output for a Windows Forms window. The Run button
 * handler either flags the running job to stop or starts one of two background workers, and a
 * dispatcher with a DoWork signature picks a conversion routine from the selected format index.
 * For mail-account targets, the account routine validates the typed credentials and logs in
 * through the Aspose.Email IMAP client. It then makes sure the destination folder exists on the
 * server, renaming it with a prefix when creation fails, and starts a processing thread from the
 * UI thread. Browsing and resetting the destination build time-stamped default names, and the
 * reset also rebuilds the format list from two flags. Fields such as the format index, host, port,
 * login name and the processing thread carry state between these steps.
 */
namespace MBOXConverterWizard
{
    using System;	
    using System.IO;
    using System.ComponentModel;
    using System.Threading;
    using System.Windows.Forms;
    using Localization;
    using Aspose.Email;
    using Aspose.Email.Clients;
    using Aspose.Email.Clients.Imap;

    /// <summary>
    /// MainWindow Class
    /// </summary>
    public partial class MainWindow : Form
    {
        /// <summary>
        /// Instance of formatIndex
        /// </summary>
        private int formatIndex;

        /// <summary>
        /// Instance of conversionimageformat
        /// </summary>
        private int conversionimageformat;

        /// <summary>
        /// Instance of Backgroundworkerthread
        /// </summary>
        private Thread Backgroundworkerthread;

        /// <summary>
        /// Instance of isOdc
        /// </summary>
        private bool isOdc;

        /// <summary>
        /// Instance of folderBrowserDialog
        /// </summary>
        private FolderBrowserDialog folderBrowserDialog;

        /// <summary>
        /// Instance of saveFileDialog
        /// </summary>
        private SaveFileDialog saveFileDialog;

        /// <summary>
        /// Instance of isFolderExist
        /// </summary>
        private bool isFolderExist;

        /// <summary>
        /// Instance of port
        /// </summary>
        private int port;

        /// <summary>
        /// Instance of password
        /// </summary>
        private string password;

        /// <summary>
        /// Instance of tempPath
        /// </summary>
        private string tempPath;

        /// <summary>
        /// Instance of newPath
        /// </summary>
        private string newPath;

        /// <summary>
        /// Instance of imapServer
        /// </summary>
        private string imapServer;

        /// <summary>
        /// Instance of outputPath
        /// </summary>
        private string outputPath;

        /// <summary>
        /// Instance of userName
        /// </summary>
        private string userName;

        /// <summary>
        /// Instance of isOis
        /// </summary>
        private bool isOis;

        /// <summary>
        /// Instance of messageTitle
        /// </summary>
        private string messageTitle;

        /// <summary>
        /// Method to connect to imap server
        /// </summary>
        public void GmailOption()
        {
            // Declared outside the try so that each failure path can dispose whatever client was
            // already made before retrying or before showing a warning.
            ImapClient client = null;
            try
            {
                // Both boxes are tested after trimming, so input made only of spaces counts as
                // empty and stops the job before any network call.
                if (this.userNameTextBox.Text.Trim() == string.Empty || this.passwordTextBox.Text.Trim() == string.Empty)
                {
                    string msg = string.Empty;
                    // Indices 22 to 25 all give the same text; any other index leaves msg empty,
                    // so the box shows only the title.
                    if (this.formatIndex == 22)
                        msg = "Please enter User name and Password";
                    else if (this.formatIndex == 23)
                        msg = "Please enter User name and Password";
                    else if (this.formatIndex == 24)
                        msg = "Please enter User name and Password";
                    else if (this.formatIndex == 25)
                        msg = "Please enter User name and Password";
                    System.Windows.Forms.MessageBoxButtons button = System.Windows.Forms.MessageBoxButtons.OK;
                    DialogResult result = System.Windows.Forms.MessageBox.Show(
                        msg,
                        this.messageTitle,
                        button,
                        MessageBoxIcon.Warning);
                    // Restores the controls so the user can correct the input; the return skips
                    // the login and the thread start.
                    this.EnableDisableControls();
                    return;
                }
                string selFolder = this.DestinationTextBox.Text;
                // Any exception from the login or folder calls below is caught once and answered
                // by a second attempt with the name as typed.
                try
                {
                    this.SetServerState(-1);
                    string mailDomain = string.Empty;
                    // Indices 22 and 23 share one fixed host and index 24 uses another, both on
                    // port 993, the usual IMAP-over-TLS port; index 25 takes host and port from
                    // the form.
                    if (this.formatIndex == 22 || this.formatIndex == 23)
                    {
                        mailDomain = "@gmail.com";
                        this.imapServer = "imap.gmail.com";
                        this.port = 993;
                    }
                    else if (this.formatIndex == 24)
                    {
                        mailDomain = "@yahoo.com";
                        this.imapServer = "imap.mail.yahoo.com";
                        this.port = 993;
                    }
                    else if (this.formatIndex == 25)
                    {
                        // A custom server needs both boxes filled; which warning appears depends
                        // only on whether the server box is empty.
                        if (this.serverTextBox.Text.Trim() == string.Empty || this.portTextBox.Text.Trim() == string.Empty)
                        {
                            string msg = string.Empty;
                            if (this.serverTextBox.Text.Trim() == string.Empty)
                                msg = "Please enter user name";
                            else
                                msg = "please enter mail server";
                            System.Windows.Forms.MessageBoxButtons button = System.Windows.Forms.MessageBoxButtons.OK;
                            DialogResult result = System.Windows.Forms.MessageBox.Show(
                                msg,
                                this.messageTitle,
                                button,
                                MessageBoxIcon.Warning);
                            this.EnableDisableControls();
                            return;
                        }
                        // An empty domain makes the Contains test below true for any name, so for
                        // a custom server the typed name is used unchanged.
                        mailDomain = string.Empty;

                        this.imapServer = this.serverTextBox.Text;
                        // Non-numeric port text does not throw: TryParse writes 0 into the port
                        // field.
                        int.TryParse(this.portTextBox.Text, out this.port);
                    }

                    // Kept in fields so the fallback login in the catch below can reuse them.
                    userName = this.userNameTextBox.Text;
                    password = this.passwordTextBox.Text;

                    string loginName = userName;

                    // The domain is appended only when the lowered, trimmed name lacks it: typing
                    // user logs in as user plus the fixed domain, while a full address is passed
                    // as typed.
                    if (userName.ToLower().Trim().Contains(mailDomain))
                        client = new ImapClient(imapServer, port, loginName, password);
                    else
                    {
                        client = new ImapClient(imapServer, port, loginName + mailDomain, password);
                        // Remembered so that after a good login the field holds the exact login
                        // that worked.
                        loginName = loginName + mailDomain;
                    } 

                    // The first attempt allows 40000 in the client's timeout unit, the retry below
                    // 30000.
                    client.Timeout = 40000;//default extended time out
                    // Fetching INBOX info is the first server request; any exception it raises
                    // sends control to the retry.
                    ImapFolderInfo fc = client.GetFolderInfo("INBOX");
                    // The destination box text is used as the server folder name; nothing is
                    // created when the folder already exists.
                    if (!client.ExistFolder(selFolder))
                    {
                        try
                        {
                            // If creation is refused, the name gets a fixed prefix, so Archive
                            // becomes MBOX Converter :Archive, and creation is tried again; if
                            // that also throws, the catch below retries the whole login.
                            client.CreateFolder(selFolder);
                        }
                        catch
                        {
                            selFolder = "MBOX Converter :" + selFolder;
                            client.CreateFolder(selFolder);
                            // Writes the prefixed name back into the destination box through the
                            // UI thread, so later steps that read the box see the folder actually
                            // made.
                            this.SetTargetFolder(selFolder);
                            isFolderExist = true;
                        }
                    }
                    // This client serves only the check; StartImapThread starts ProcessFiles
                    // without receiving a client.
                    client.Dispose();
                    // Only reached after success, so userName now carries the domain whenever one
                    // was appended.
                    userName = loginName;
                }
                catch
                {
                    // Fallback: logs in with userName as typed, which here never has the appended
                    // domain, then repeats the folder check and creation.
                    try
                    {
                        // The first client may exist but be unusable, so it is disposed before a
                        // new one is made.
                        if (client != null)
                            client.Dispose();
                        client = new ImapClient(imapServer, port, userName, password);
                        client.Timeout = 30000;
                        ImapFolderInfo fc = client.GetFolderInfo("INBOX");
                        if (!client.ExistFolder(selFolder))
                        {
                            try
                            {
                                client.CreateFolder(selFolder);
                            }
                            catch
                            {
                                // Same prefix rule as the first attempt; if this creation throws
                                // too, control reaches the warning catch below.
                                selFolder = "MBOX Converter :" + selFolder;
                                client.CreateFolder(selFolder);
                                this.SetTargetFolder(selFolder);
                                isFolderExist = true;
                            }
                        }
                        client.Dispose();
                    }

                    catch
                    {
                        // Both attempts failed: the client is released, a warning chosen by format
                        // index is shown, and the job ends without starting the thread.
                        if (client != null)
                            client.Dispose();
                        System.Windows.Forms.MessageBoxButtons button = System.Windows.Forms.MessageBoxButtons.OK;
                        // Indices 22 and 23 share one hint, 24 has its own and 25 reports an
                        // invalid server; any other index shows nothing.
                        if (formatIndex == 22 || formatIndex == 23)
                        {
                            DialogResult result = System.Windows.Forms.MessageBox.Show(
                            "Please enable POP access for your account, visit Gmail Settings on Gmail.",
                            this.messageTitle,
                            button,
                            MessageBoxIcon.Warning);
                        }
                        else if (formatIndex == 24)
                        {
                            DialogResult result = System.Windows.Forms.MessageBox.Show(
                            "Please enable POP access for your account.",
                            this.messageTitle,
                            button,
                            MessageBoxIcon.Warning);
                        }
                        else if (formatIndex == 25)
                        {
                            DialogResult result = System.Windows.Forms.MessageBox.Show(
                            "Invalid user mail server.",
                            this.messageTitle,
                            button,
                            MessageBoxIcon.Warning);
                        }

                        // Controls go back to their idle state because no processing thread was
                        // started.
                        this.EnableDisableControls();
                        return;
                    }
                }
                // Reached only when one of the two login attempts succeeded; file processing then
                // begins on its own thread.
                this.StartImapThread();  //convert sub folders
            }
            catch (Exception)
            {
                // Any exception not handled by the inner blocks ends here with a generic
                // connection warning and restored controls.
                string msg = "Unable to connect to the mail server.";
                System.Windows.Forms.MessageBoxButtons button = System.Windows.Forms.MessageBoxButtons.OK;
                DialogResult result = System.Windows.Forms.MessageBox.Show(
                    msg,
                    this.messageTitle,
                    button,
                    MessageBoxIcon.Warning);
                this.EnableDisableControls();
            }
        }

        /// <summary>
        /// Method to start the conversion thread and disable the input controls
        /// </summary>
        private void ConvertingErrorStatus()
        {
            // Same steps as StartImapThread: off the UI thread it re-invokes itself through
            // Invoke, which waits until the UI thread has run it, and on the UI thread it creates
            // and starts a thread running ProcessFiles.
            try
            {
                if (this.uiPanel.InvokeRequired)
                {
                    StatusDelegate d = new StatusDelegate(this.ConvertingErrorStatus);
                    this.Invoke(d, new object[] { });
                }
                else
                {
                    // The button stays enabled while the thread runs because OnConnectClicked
                    // treats a click during a live thread as a cancel request.
                    this.connectButton.Enabled = true;
                    // A new Thread object is made on each start, and the field keeps it so the Run
                    // button can test IsAlive.
                    this.Backgroundworkerthread = new Thread(this.ProcessFiles);

                    // A constructor never returns null, so this block always runs and the inputs
                    // are locked before the thread starts.
                    if (this.Backgroundworkerthread != null)
                    {
                        this.connectButton.Text = "Cancel";
                        this.browseOutputButton.Enabled = false;
                        this.userNameTextBox.Enabled = false;
                        this.passwordTextBox.Enabled = false;
                        this.serverTextBox.Enabled = false;
                        this.portTextBox.Enabled = false;
                    }

                    // If starting throws, the catch restores the controls through
                    // EnableDisableControls.
                    this.Backgroundworkerthread.Start();
                }
            }
            catch
            {
                this.EnableDisableControls();
            }
        }

        /// <summary>
        /// Method to start the conversion thread and disable the input controls
        /// </summary>
        private void StartImapThread()
        {
            // Called from GmailOption after a good login; the InvokeRequired test on the panel
            // moves the call onto the UI thread so the controls below are only touched there.
            try
            {
                if (this.uiPanel.InvokeRequired)
                {
                    StartImapHandler d = new StartImapHandler(this.StartImapThread);
                    // Invoke waits for the UI-thread run to finish, so the caller returns only
                    // after the thread has been started or the controls restored.
                    this.Invoke(d, new object[] { });
                }
                else
                {
                    this.connectButton.Enabled = true;
                    this.Backgroundworkerthread = new Thread(this.ProcessFiles);

                    if (this.Backgroundworkerthread != null)
                    {
                        // The Run button becomes a cancel button, and the account, server, port
                        // and output inputs are locked while the thread runs.
                        this.connectButton.Text = "Cancel";
                        this.browseOutputButton.Enabled = false;
                        this.userNameTextBox.Enabled = false;
                        this.passwordTextBox.Enabled = false;
                        this.serverTextBox.Enabled = false;
                        this.portTextBox.Enabled = false;
                    }

                    this.Backgroundworkerthread.Start();
                }
            }
            catch
            {
                this.EnableDisableControls();
            }
        }

        /// <summary>
        /// Runs the upload for the selected account type
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">the event</param>
        private void DoConversion(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Any exception ends the job here with no message from this method, because the catch
            // is empty.
            try
            {
                // Indices 22 to 25 are mail-account targets; the advanced box switches from the
                // fixed-host path to IMAPOption.
                if (this.formatIndex == 22 || this.formatIndex == 23 || this.formatIndex == 24 || this.formatIndex == 25)
                {
                    if (!this.advancedCheckBox.Checked)
                        this.GmailOption();
                    else
                        this.IMAPOption();
                }
                else if (this.formatIndex == 19 || this.formatIndex == 20)
                {
                    this.Office365Option();
                }
                else if (this.formatIndex == 21)
                {
                    this.ExchangeServerOption();
                }
                else if (this.formatIndex == 0)
                {
                    this.MBoxToOutlook();
                }
                else if (this.formatIndex == 14)
                {
                    this.ConvertToNotesDatabase();
                }
                else if (this.formatIndex == 15)
                {
                    // The archive path adds .tar.gz to the destination, so C:\out\mbox becomes
                    // C:\out\mbox.tar.gz, before the parameterless ConvertToFolderFormats runs.
                    this.strTarGzFilePath = this.DestinationTextBox.Text + ".tar.gz";
                    this.ConvertToFolderFormats();
                }
                else if (this.formatIndex == 17)
                {
                    this.ConvertToThunderbirdProfile();
                }
                else if (this.formatIndex == 18)
                {
                    this.ProcessFilesLocal();
                }
                else
                {
                    // The other formats are written per message into a folder tree like the
                    // source's; the table gives the writer for each format index.
                    int[] savingTypes = { 0, 1, 2, 2, 20, 4, 3, 3, 6, 8, 7, 9, 19, 5, 10, 9, 16 };
                    // Indices that reach here are 1 to 13 and 16, all inside the 17-entry table;
                    // for example index 4 picks writer 20, index 6 picks 3 and index 16 picks 16.
                    this.ConvertToFolderFormats(savingTypes[this.formatIndex]);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Event triggers on browse click
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">the event</param>
        private void BrowseOutputFolder(object sender, EventArgs e)
        {        
            // Formats 0 and 14 use the save dialog to pick a file name; every other format gets a
            // folder picker.
            if (this.formatIndex != 0 && this.formatIndex != 14)
            {
                if (this.folderBrowserDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    DateTime dateValue = DateTime.Now;
                    // The stamp has the month without a leading zero, a two-digit day, a
                    // four-digit year and 24-hour time, joined by dots and underscores, so each
                    // browse yields a new name.
                    string strDate = dateValue.ToString("M.dd.yyyy_HH_mm_ss");
                    string path = this.folderBrowserDialog.SelectedPath;
                    // The new folder always goes inside the chosen one and is named mbox_ plus the
                    // stamp.
                    path = path + @"\mbox_" + strDate;
                
                    // Index 17 creates the stamped folder and an Iplanet_Database folder inside
                    // it; the destination box and tempPath both point at the inner one.
                    if (this.formatIndex == 17)
                    {
                        newPath = path;
                        System.IO.Directory.CreateDirectory(newPath);
                        newPath = path + (@"\Iplanet_Database");
                        System.IO.Directory.CreateDirectory(newPath);
                        this.DestinationTextBox.Text = newPath;
                    }
                    else
                    {
                        // CreateDirectory does nothing when the folder already exists, so picking
                        // the same place within the same second does not fail.
                        DirectoryInfo directoryInfo = System.IO.Directory.CreateDirectory(path);
                        this.DestinationTextBox.Text = path;
                        // Each destination choice sets this same marker string.
                        outputPath = "notUnixPath";
                    }

                    if (this.formatIndex == 17)
                    {
                        tempPath = this.DestinationTextBox.Text;
                    }
                }
            }
            else if (this.formatIndex == 0)
            {
                DateTime dateValue = DateTime.Now;
                string strDate = dateValue.ToString("M.dd.yyyy_HH_mm_ss");
                string defaultFileName = "mbox_" + strDate;
                // The suggested name is stamped when the dialog opens; a cancelled dialog leaves
                // the destination box unchanged.
                this.saveFileDialog.FileName = defaultFileName;
                if (this.saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    this.DestinationTextBox.Text = this.saveFileDialog.FileName;
                    outputPath = "notUnixPath";
                    this.saveFileDialog.FileName = defaultFileName;
                }
            }
            else if (this.formatIndex == 14)
            {
                DateTime dateValue = DateTime.Now;
                string strDate = dateValue.ToString("M.dd.yyyy_HH_mm_ss");
                string defaultFileName = "mbox_" + strDate;
                this.saveFileDialog.FileName = defaultFileName;
                // The zip filter is set only on this path, just before the dialog opens.
                this.saveFileDialog.Filter = "Zip files (MyMail File.zip)|*.zip";
                if (this.saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    this.DestinationTextBox.Text = this.saveFileDialog.FileName;
                    outputPath = "notUnixPath";
                }
            }
        }

        /// <summary>
        /// Method to reset the options, the output path and the input type list to their defaults
        /// </summary>
        /// <returns>always true</returns>
        private bool isValidDestination()
        {
            // Despite its bool result, the method only resets: the combos go back to their first
            // item, the folder-language options are hidden and the destination becomes a stamped
            // .mbox file on the desktop; the catch discards any error and the result is always
            // true.
            try
            {
                this.conversionimageformat = 0;
                this.folderCombo.SelectedIndex = 0;
                this.formatCombo.SelectedIndex = 0;
                this.formatIndex = 0;
                this.folderLanguageCombo.SelectedIndex = 0;
                this.conversionimageformat = 0;
                this.folderCombo.Enabled = false;
                this.LocalizeFolderNamesCheckBox.Visible = false;
                this.folderLanguageCombo.Visible = false;
                this.LocalizeFolderNamesCheckBox.Enabled = false;
                this.folderLanguageCombo.Enabled = false;

                // The save dialog starts in the desktop folder; the box then becomes the desktop
                // path, a backslash, mbox_ plus the stamp and .mbox.
                this.DestinationTextBox.Text = System.Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                this.saveFileDialog.InitialDirectory = this.DestinationTextBox.Text;
                this.outputPath = "notUnixPath";
              
                string strDate;
                DateTime dateValue = DateTime.Now;
                strDate = dateValue.ToString("M.dd.yyyy_HH_mm_ss");
                string defaultFileName = "mbox_" + strDate;
                this.saveFileDialog.FileName = defaultFileName;
                this.DestinationTextBox.Text = this.DestinationTextBox.Text + @"\" + defaultFileName + @".mbox";
                this.folderLabel.Text = "Mail options:";
                this.folderLabel.Visible = false;
                // In relay mode the list holds three targets and nothing is removed.
                if (this.relayRadio.Checked)
                {
                    this.formatCombo.Items.Clear();
                    int index1 = this.formatCombo.Items.Add("MBOX");
                    this.formatCombo.Items.Add("Outlook  Data File");
                    int index2 = this.formatCombo.Items.Add("Exchange Server");
                    this.formatCombo.SelectedIndex = 0;
                }
                else
                {
                    // The full list has 26 entries at positions 0 to 25; the flags below decide
                    // how much of its tail stays.
                    this.formatCombo.Items.Clear();
                    this.formatCombo.Items.Add("MBOX");

                    int index1 = this.formatCombo.Items.Add("Outlook Data File (.pst)");
                    int index2 = this.formatCombo.Items.Add("EMLX");
                    int index3 = this.formatCombo.Items.Add("EML");
                    this.formatCombo.Items.Add("MSG");
                    int index4 = this.formatCombo.Items.Add("Lotus Notes(nsf)");
                    this.formatCombo.Items.Add("Lotus Notes ID file");
                    int index5 = this.formatCombo.Items.Add("MSG Folder");
                    int index6 = this.formatCombo.Items.Add("thunderbird");
                    int index7 = this.formatCombo.Items.Add("Apple Mail");
                    int index8 = this.formatCombo.Items.Add("PLIST");
                    int index9 = this.formatCombo.Items.Add("Sea Monkey");
                    int index10 = this.formatCombo.Items.Add("Com(Plesk)");
                    this.formatCombo.Items.Add("gwise (Email,Appointment,Tasks,Contacts)");
                    int index11 = this.formatCombo.Items.Add("Postbox");
                    this.formatCombo.Items.Add("Exchange Edb file (Mail,Task,Calendar,Contacts)");
                    int index12 = this.formatCombo.Items.Add("Apple Backup (Mail,Calendar,Contacts)");
                    this.formatCombo.Items.Add("Seamonkey File(Mail,Calendar,Contacts)");
                    int index14 = this.formatCombo.Items.Add("Netscape(Mail,Contacts)");
                    int index15 = this.formatCombo.Items.Add("Evolution Mail");
                    int index16 = this.formatCombo.Items.Add("Text Mail");
                    int index17 = this.formatCombo.Items.Add("Mails with attachments(One folder per mail box)");
                    int index18 = this.formatCombo.Items.Add("HCL Domino/Notes Server");
                    int index19 = this.formatCombo.Items.Add("Microsoft Exchange Server");
                    int index20 = this.formatCombo.Items.Add("Yahoo Mail");
                    int index21 = this.formatCombo.Items.Add("IMAP Server");

                    this.formatCombo.SelectedIndex = 0;

                    // resultCondition is false only when isOdc is set and isOis is not.
                    bool resultCondition;
                    if (this.isOdc)
                        resultCondition = this.isOis;
                    else
                        resultCondition = true;

                    if (!resultCondition)
                    {
                        // RemoveAt shifts later items down, so seven removals at 19 delete
                        // positions 19 to 25 and leave 19 entries.
                        this.formatCombo.Items.RemoveAt(19);
                        this.formatCombo.Items.RemoveAt(19);
                        this.formatCombo.Items.RemoveAt(19);
                        this.formatCombo.Items.RemoveAt(19);
                        this.formatCombo.Items.RemoveAt(19);
                        this.formatCombo.Items.RemoveAt(19);
                        this.formatCombo.Items.RemoveAt(19);
                    }
                    else
                    {
                        if (!this.isOdc)
                        {
                            // Without isOdc, thirteen removals at 13 delete positions 13 to 25 and
                            // leave 13 entries; with both flags set all 26 stay.
                            this.formatCombo.Items.RemoveAt(13);
                            this.formatCombo.Items.RemoveAt(13);
                            this.formatCombo.Items.RemoveAt(13);
                            this.formatCombo.Items.RemoveAt(13);
                            this.formatCombo.Items.RemoveAt(13);
                            this.formatCombo.Items.RemoveAt(13);
                            this.formatCombo.Items.RemoveAt(13);
                            this.formatCombo.Items.RemoveAt(13);
                            this.formatCombo.Items.RemoveAt(13);
                            this.formatCombo.Items.RemoveAt(13);
                            this.formatCombo.Items.RemoveAt(13);
                            this.formatCombo.Items.RemoveAt(13);
                            this.formatCombo.Items.RemoveAt(13);
                        }
                    }
                }
            }
            catch
            {
            }
            return true;
        }

        /// <summary>
        /// Parameterless delegate types let ConvertingErrorStatus and StartImapThread pass
        /// themselves to Invoke.
        /// </summary>
        private delegate void StatusDelegate();

        private delegate void StartImapHandler();

        /// <summary>
        /// Writes the name under which the target folder was made back into the output box, so
        /// that the upload goes there
        /// </summary>
        /// <param name="folder">the folder name</param>
        private void SetTargetFolder(string folder)
        {
            // May be called from a non-UI thread; the call is then re-sent through Invoke, and the
            // return keeps the original thread from writing to the box itself.
            if (this.uiPanel.InvokeRequired)
            {
                this.Invoke(new Action<string>(this.SetTargetFolder), folder);
                return;
            }
            this.DestinationTextBox.Text = folder;
        }

        /// <summary>
        /// Run button: starts the job for the chosen format, or stops the running one
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">the event</param>
        private void OnConnectClicked(object sender, EventArgs e)
        {
            // Any running job, whether either worker or the processing thread, turns this click
            // into a cancel request.
            if (this.conversionWorker.IsBusy || this.exportWorker.IsBusy || (this.Backgroundworkerthread != null && this.Backgroundworkerthread.IsAlive))
            {
                // Every driver tests the flag before its next file.
                this.isCancelClicked = true;
                // Nothing is stopped or reset here; the job ends only when it next reads the flag.
                return;
            }
            // Clearing the flag, the count and the writer lets a new run start from zero with no
            // writer left from an earlier run.
            this.isCancelClicked = false;
            this.totalEmailCount = 0;
            this.m_MboxWriter = null;
            // The button text comes from string table entry 5287.
            this.connectButton.Text = StringTable.GetString(5287);
            this.browseOutputButton.Enabled = false;
            // The server state marker is set before either worker starts, the same value
            // GmailOption sets before logging in.
            this.SetServerState(-1);
            // Contacts in a CSV file go to vCard through the export worker.
            if (this.srcMboxFiles.Count > 0 && this.srcMboxFiles[0].ToString().ToLower().EndsWith(".csv"))
                this.exportWorker.RunWorkerAsync();
            else
                this.conversionWorker.RunWorkerAsync();
        }
    }
}
