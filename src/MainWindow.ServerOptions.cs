using System;
using System.Windows.Forms;
using System.Net;
using System.Runtime;
using System.Threading;
using System.Text;
using Aspose.Email.Clients.Exchange.WebService;
using Microsoft.Win32;
using System.Resources;
using Localization;
namespace MBOXConverterWizard
{
    partial class MainWindow : System.Windows.Forms.Form
    {
        /// <summary>
        /// Tests the IMAP login once, then starts the background job. The session opened here is
        /// closed again, so the job gets only the stored server, port, name and password.
        /// </summary>
        public void IMAPOption()
        {
            string strMessage;
            MessageBoxButtons msgBoxButtons;
            try
            {
                // Trim is used only for this check, so a field of blanks counts as empty. The text
                // is stored untrimmed below, with any spaces as typed.
                if ((userNameTextBox.Text.Trim() != string.Empty) && (passwordTextBox.Text.Trim() != string.Empty))
                {
                    Chilkat.Imap imap;
                    try
                    {
                        imap = new Chilkat.Imap();
                        // Unlock the component the first time
                        bool success;
                        // No other call may be made on the object until the unlock succeeds. A
                        // false result and an exception end with the same message.
                        success = imap.UnlockComponent(StringTable.GetString(22430));
                        if (success != true)
                        {
                            msgBoxButtons = MessageBoxButtons.OK;
                            DialogResult dlgResult = MessageBox.Show(StringTable.GetString(22485),
                                this.messageTitle, msgBoxButtons, MessageBoxIcon.Error);
                            return;
                        }
                    }
                    catch
                    {
                        msgBoxButtons = MessageBoxButtons.OK;
                        MessageBox.Show(StringTable.GetString(22485), this.messageTitle, msgBoxButtons, MessageBoxIcon.Error);
                        return;
                    }

                    try
                    {
                        // The progress bar is shown before the server is chosen, so each later
                        // early return calls EnableDisableControls to hide it again.
                        this.SetServerState(-1);
                        // Formats 22 and 23 share one fixed server, and 24 has another, both on
                        // port 993. Only 25 reads them from the form. Any other formatIndex keeps
                        // the server and port from the previous run.
                        if (formatIndex == 22 || formatIndex == 23)
                        {
                            this.imapServer = StringTable.GetString(22593);
                            this.port = 993;
                        }
                        else if (formatIndex == 24)
                        {
                            this.imapServer = StringTable.GetString(22643);
                            this.port = 993;
                        }
                        else if (formatIndex == 25)
                        {
                            // The server is checked first, so with both boxes empty only the
                            // server message is shown.
                            if (serverTextBox.Text.Trim() == string.Empty || portTextBox.Text.Trim() == string.Empty)
                            {
                                if (serverTextBox.Text.Trim() == string.Empty)
                                    strMessage = StringTable.GetString(22682);
                                else
                                    strMessage = StringTable.GetString(22739);
                                msgBoxButtons = MessageBoxButtons.OK;
                                MessageBox.Show(strMessage, messageTitle, msgBoxButtons, MessageBoxIcon.Warning);
                                this.EnableDisableControls();
                                return;
                            }
                            this.imapServer = serverTextBox.Text;
                            // The result of TryParse is ignored. Text that does not parse sets
                            // this.port to 0 and the run continues to the connect.
                            int.TryParse(portTextBox.Text, out this.port);
                        }
                        this.userName = userNameTextBox.Text;
                        this.password = passwordTextBox.Text;
                        string strLoginName = this.userName;
                        // SSL is on for every format, including a server typed on the form, so the
                        // port given must accept SSL.
                        imap.Ssl = true;
                        imap.Port = this.port;
                        bool bIsConnected = imap.Connect(this.imapServer);
                        // This starts as true so that a failed connect is reported through
                        // bIsConnected alone. Login is attempted only after a connect succeeds.
                        bool bIsLoggedIn = true;
                        if (bIsConnected == true)
                        {
                            bIsLoggedIn = imap.Login(strLoginName, this.password);
                            if (bIsLoggedIn == true)
                            {
                                bool bDisconnect = imap.Disconnect();
                            }
                            else
                                imap.Disconnect();
                        }
                        // A failed connect and a refused login give the same message for each
                        // format. With a formatIndex outside 22 to 25, no box is shown but the
                        // method still returns.
                        if (!bIsConnected || !bIsLoggedIn)
                        {
                            msgBoxButtons = MessageBoxButtons.OK;
                            if (formatIndex == 22 || formatIndex == 23)
                            {
                                DialogResult dlgResult = MessageBox.Show(StringTable.GetString(22804),
                                   this.messageTitle, msgBoxButtons, MessageBoxIcon.Exclamation);
                            }
                            else if (formatIndex == 24)
                            {
                                DialogResult dlgResult = MessageBox.Show(StringTable.GetString(23244),
                                    this.messageTitle, msgBoxButtons, MessageBoxIcon.Exclamation);
                            }
                            else if (formatIndex == 25)
                            {
                                MessageBox.Show(StringTable.GetString(23750),
                                     this.messageTitle, msgBoxButtons, MessageBoxIcon.Exclamation);
                            }
                            this.EnableDisableControls();
                            return;
                        }
                        else
                        {
                            this.userName = strLoginName;
                        }
                    }
                    catch (Exception logonException)
                    {
                        // An exception from connect or login is reported exactly like a refused
                        // login.
                        msgBoxButtons = MessageBoxButtons.OK;
                        if (formatIndex == 22 || formatIndex == 23)
                        {
                            DialogResult dlgResult = MessageBox.Show(StringTable.GetString(22804), messageTitle, msgBoxButtons, MessageBoxIcon.Exclamation);
                        }
                        else if (formatIndex == 24)
                        {
                            DialogResult dlgResult = MessageBox.Show(StringTable.GetString(23244), messageTitle, msgBoxButtons, MessageBoxIcon.Exclamation);
                        }
                        else if (formatIndex == 25)
                        {
                            DialogResult dlgResult = MessageBox.Show(StringTable.GetString(23750),
                                 this.messageTitle, msgBoxButtons, MessageBoxIcon.Exclamation);
                        }
                        this.EnableDisableControls();
                        return;
                    }
                    // Reached only after a successful login, with the session already closed.
                    this.StartImapThread();
                }
                else
                {
                    // For a formatIndex outside 22 to 25, strMessage stays empty and the warning
                    // box is shown with no text.
                    strMessage = string.Empty;
                    if (formatIndex == 22)
                        strMessage = StringTable.GetString(22046);
                    else if (formatIndex == 23)
                        strMessage = StringTable.GetString(22141);
                    else if (formatIndex == 24)
                        strMessage = StringTable.GetString(22240);
                    else if (formatIndex == 25)
                        strMessage = StringTable.GetString(22335);
                    msgBoxButtons = MessageBoxButtons.OK;
                    DialogResult dlgResult = MessageBox.Show(strMessage, messageTitle, msgBoxButtons, MessageBoxIcon.Warning);
                    this.EnableDisableControls();
                    return;
                }
            }
            catch (Exception)
            {
                // Last resort for anything the inner handlers let through. The controls are still
                // given back.
                strMessage = StringTable.GetString(21661);
                msgBoxButtons = MessageBoxButtons.OK;
                DialogResult dlgResult = MessageBox.Show(strMessage, messageTitle, msgBoxButtons, MessageBoxIcon.Exclamation);
                this.EnableDisableControls();
            }
        }

        /// <summary>
        /// Connects to Office 365 over EWS and keeps the client in this.Client for the job. With
        /// impersonation, a loaded mailbox list stops at the selection tab instead of starting the
        /// upload.
        /// </summary>
        public void Office365Option()
        {
            string strMessage;
            MessageBoxButtons msgBoxButtons;
            try
            {
                if ((this.userNameTextBox.Text.Trim() != string.Empty) && (this.passwordTextBox.Text.Trim() != string.Empty))
                {
                    try
                    {
                        this.SetServerState(-1);
                        // The domain is empty, so the name is sent whole, as typed.
                        System.Net.NetworkCredential o365Creds = new System.Net.NetworkCredential(this.userNameTextBox.Text, this.passwordTextBox.Text, "");
                        try
                        {
                            // If the first endpoint throws, the second is tried. If that throws as
                            // well, the outer catch clears the client and reports the failure.
                            this.Client = EWSClient.GetEWSClient(StringTable.GetString(21388), o365Creds);
                        }
                        catch
                        {
                            this.Client = EWSClient.GetEWSClient(StringTable.GetString(21483), o365Creds);
                        }
                        // Folder paths given to this client are split on '/'.
                        this.Client.UseSlashAsFolderSeparator = true;
                        mailboxInfo = this.Client.GetMailboxInfo(this.userNameTextBox.Text);

                        if (this.Client == null)
                        {
                            strMessage = StringTable.GetString(21570);
                            msgBoxButtons = MessageBoxButtons.OK;
                            DialogResult dlgResult = MessageBox.Show(strMessage, messageTitle, msgBoxButtons, MessageBoxIcon.Warning);
                            this.EnableDisableControls();
                            return;
                        }
                        // Set only after both the client and the mailbox info call have succeeded.
                        this.primaryMailboxInfo = mailboxInfo;

                        // If listing mailboxes throws, the empty catch falls through and the
                        // upload starts as the signed-in account.
                        if (ImpersonateCheckBox.Checked)
                        {
                            try
                            {
                                this.mailboxes = this.Client.GetMailboxes();
                                // Marks this.mailboxes as coming from this connection. It is
                                // cleared when impersonation is off, so a list from an earlier run
                                // is not reused.
                                this.mailboxesLoaded = true;
                                this.SetImpersonationState(1);
                                return;
                            }
                            catch//catch to proceed into the normal flow 
                            {
                            }
                        }
                        else
                            mailboxesLoaded = false;
                    }
                    catch
                    {
                        // A failed connection leaves no client behind: neither the one it made
                        // nor one from an earlier attempt may start the upload.
                        this.Client = null;
                        if (this.Client == null)
                        {
                            strMessage = StringTable.GetString(21570);
                            msgBoxButtons = MessageBoxButtons.OK;
                            DialogResult dlgResult = MessageBox.Show(strMessage, messageTitle, msgBoxButtons, MessageBoxIcon.Warning);
                            this.EnableDisableControls();
                            return;
                        }
                    }
                    // Reached with a live client: either after connecting without impersonation,
                    // or after the mailbox list failed.
                    this.StartOffice365Thread();
                    return;
                }

                // Reached only when the name or the password is empty.
                strMessage = StringTable.GetString(21313);
                msgBoxButtons = MessageBoxButtons.OK;
                MessageBox.Show(strMessage, messageTitle, msgBoxButtons, MessageBoxIcon.Warning);
                this.EnableDisableControls();
                return;
            }
            catch (Exception)
            {
                strMessage = StringTable.GetString(21661);
                msgBoxButtons = MessageBoxButtons.OK;
                DialogResult dlgResult = MessageBox.Show(strMessage, messageTitle, msgBoxButtons, MessageBoxIcon.Exclamation);
                this.EnableDisableControls();
            }
        }

        /// <summary>
        /// Changes controls, so it must run on the UI thread. Called from another thread, it runs
        /// itself again through a synchronous Invoke and does nothing more.
        /// </summary>
        private void StartOffice365Thread()
        {
            try
            {
                if (this.uiPanel.InvokeRequired)
                {
                    StartHandler startOffice365CallBack = new StartHandler(StartOffice365Thread);
                    object objRetVal = this.Invoke(startOffice365CallBack, new object[] { });
                }
                else
                {
                    // The connect button stays enabled with a new caption, so it can still be
                    // pressed while the job runs.
                    this.connectButton.Enabled = true;
                    this.Backgroundworkerthread = new Thread(new ThreadStart(UploadToOffice365));
                    if (this.Backgroundworkerthread != null)
                    {
                        this.connectButton.Text = StringTable.GetString(5287);
                        this.browseOutputButton.Enabled = false;
                        this.userNameTextBox.Enabled = false;
                        this.passwordTextBox.Enabled = false;
                    }
                    // If Start throws, the catch gives the controls back so the form is not left
                    // locked.
                    this.Backgroundworkerthread.Start();
                }
            }
            catch
            {
                this.EnableDisableControls();
            }
        }

        /// <summary>
        /// Same flow as Office365Option, but the server comes from the form and a domain can be
        /// split off the user name.
        /// </summary>
        public void ExchangeServerOption()
        {
            string strMessage;
            MessageBoxButtons msgBoxButtons;
            try
            {
                if ((this.serverTextBox.Text.Trim() != string.Empty) && (this.userNameTextBox.Text.Trim() != string.Empty) && (this.passwordTextBox.Text.Trim() != string.Empty))
                {
                    try
                    {
                        // Both branches show the same marquee bar, since state 0 of
                        // SetImpersonationState calls SetServerState(-1).
                        if (ImpersonateCheckBox.Checked)
                            SetImpersonationState(0);
                        else
                            SetServerState(-1);
                        // The untrimmed server text is placed between two fixed parts to form the
                        // service address.
                        string strEXExchSvrString = StringTable.GetString(21872) + this.serverTextBox.Text + StringTable.GetString(21889);
                        int index;
                        // The first separator is searched for first, and the second only if the
                        // first is absent. The split is at the first occurrence.
                        index = userNameTextBox.Text.IndexOf(StringTable.GetString(5469));
                        if (index == -1)
                        {
                            index = userNameTextBox.Text.IndexOf(StringTable.GetString(21926));
                        }
                        string strUName = string.Empty;
                        string strDomainName = string.Empty;
                        if (index != -1)
                        {
                            // Example: with the separator at index 6 of an 11-character name,
                            // characters 0 to 5 become the domain and 7 to 10 the user. Without a
                            // separator the domain stays empty.
                            strDomainName = userNameTextBox.Text.Substring(0, index);
                            strUName = userNameTextBox.Text.Substring(index + 1);
                        }
                        else
                        {
                            strUName = userNameTextBox.Text;
                        }
                        try
                        {
                            strDomainName = strDomainName.Trim();
                            strUName = strUName.Trim();
                        }
                        catch
                        {
                        }
                        // The name and domain are trimmed but the password is passed as typed.
                        this.Client = EWSClient.GetEWSClient(strEXExchSvrString, strUName, passwordTextBox.Text, strDomainName);

                        this.Client.UseSlashAsFolderSeparator = true;
                        mailboxInfo = this.Client.GetMailboxInfo();

                        if (this.Client == null)
                        {
                            strMessage = StringTable.GetString(21929);
                            msgBoxButtons = MessageBoxButtons.OK;
                            DialogResult dlgResult = MessageBox.Show(strMessage, messageTitle, msgBoxButtons, MessageBoxIcon.Warning);
                            this.EnableDisableControls();
                            return;
                        }
                        this.primaryMailboxInfo = mailboxInfo;

                        // Same fallback as Office365Option: if listing mailboxes throws, the
                        // upload starts as the signed-in account.
                        if (ImpersonateCheckBox.Checked)
                        {
                            try
                            {
                                this.mailboxes = this.Client.GetMailboxes();
                                this.mailboxesLoaded = true;
                                this.SetImpersonationState(1);
                                return;
                            }
                            catch//catch to proceed into the normal flow 
                            {
                            }
                        }
                        else
                            mailboxesLoaded = false;
                    }
                    catch (Exception)
                    {
                        // A failed connection leaves no client behind: neither the one it made
                        // nor one from an earlier attempt may start the upload.
                        this.Client = null;
                        if (this.Client == null)
                        {
                            strMessage = StringTable.GetString(21929);
                            msgBoxButtons = MessageBoxButtons.OK;
                            MessageBox.Show(strMessage, messageTitle, msgBoxButtons, MessageBoxIcon.Warning);
                            this.EnableDisableControls();
                            return;
                        }
                    }
                    this.StartExchangeThread();
                }
                else
                {
                    // One message covers any of the three fields being empty.
                    strMessage = StringTable.GetString(21734);
                    msgBoxButtons = MessageBoxButtons.OK;
                    MessageBox.Show(strMessage, messageTitle, msgBoxButtons, MessageBoxIcon.Warning);
                    this.EnableDisableControls();
                    return;
                }
            }
            catch (Exception)
            {
                strMessage = StringTable.GetString(21661);
                msgBoxButtons = MessageBoxButtons.OK;
                DialogResult dlgResult = MessageBox.Show(strMessage, messageTitle, msgBoxButtons, MessageBoxIcon.Exclamation);
                this.EnableDisableControls();
            }
        }

        /// <summary>
        /// Same UI-thread rule as StartOffice365Thread. The server box is also locked here, but the
        /// port box stays enabled.
        /// </summary>
        private void StartExchangeThread()
        {
            try
            {
                if (this.uiPanel.InvokeRequired)
                {
                    StartExchangeHandler startExchangeCallBack = new StartExchangeHandler(StartExchangeThread);
                    this.Invoke(startExchangeCallBack, new object[] { });
                }
                else
                {
                    this.connectButton.Enabled = true;
                    this.Backgroundworkerthread = new Thread(new ThreadStart(UploadToExchange));
                    if (this.Backgroundworkerthread != null)
                    {
                        this.connectButton.Text = StringTable.GetString(5287);
                        this.browseOutputButton.Enabled = false;
                        this.userNameTextBox.Enabled = false;
                        this.passwordTextBox.Enabled = false;
                        this.serverTextBox.Enabled = false;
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
        /// Matches the parameterless start methods so they can be passed back to the UI thread
        /// through Invoke.
        /// </summary>
        private delegate void StartHandler();

        private delegate void StartExchangeHandler();

        /// <summary>
        /// Gives the inputs and the run button back after a job, or after a check that stopped it.
        /// </summary>
        private void EnableDisableControls()
        {
            // Can be called from the job thread: it runs itself again on the UI thread and
            // returns.
            if (this.uiPanel.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(this.EnableDisableControls));
                return;
            }
            this.connectButton.Enabled = true;
            this.connectButton.Text = StringTable.GetString(5124);
            this.browseOutputButton.Enabled = true;
            this.userNameTextBox.Enabled = true;
            this.passwordTextBox.Enabled = true;
            this.serverTextBox.Enabled = true;
            this.portTextBox.Enabled = true;
            this.progressBar.Visible = false;
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Progress while a job runs: -1 when it starts working, -2 in its last phase.
        /// </summary>
        private void SetServerState(int state)
        {
            if (this.uiPanel.InvokeRequired)
            {
                this.Invoke(new Action<int>(this.SetServerState), state);
                return;
            }
            this.progressBar.Style = ProgressBarStyle.Marquee;
            this.progressBar.Visible = true;
        }

        /// <summary>
        /// Impersonation: 0 while the mailboxes load; 1 once they are loaded, which lists the top
        /// source folders on the selection tab, each to be given a mailbox there.
        /// </summary>
        private void SetImpersonationState(int state)
        {
            // Can be called off the UI thread for the same reason as EnableDisableControls.
            if (this.uiPanel.InvokeRequired)
            {
                this.Invoke(new Action<int>(this.SetImpersonationState), state);
                return;
            }
            if (state == 0)
            {
                this.SetServerState(-1);
                return;
            }
            // Gives the controls back first; the caption set next then replaces the one
            // EnableDisableControls just wrote.
            this.EnableDisableControls();
            this.connectButton.Text = StringTable.GetString(5185);
            // The tab is inserted at position 1 only once. Later calls reuse it.
            if (!this.mainTabs.TabPages.Contains(this.selectionTabPage))
                this.mainTabs.TabPages.Insert(1, this.selectionTabPage);
            // Columns are added only on the first call, but the rows are rebuilt on every call.
            if (this.rowsGrid.Columns.Count == 0)
                this.rowsGrid.Columns.AddRange(new DataGridViewColumn[] { this.userColumn, this.pathColumn, this.passwordColumn });
            this.rowsGrid.Rows.Clear();
            System.Collections.Generic.List<string> names = new System.Collections.Generic.List<string>();
            foreach (object file in this.srcMboxFiles)
            {
                // Each path loses the source directory plus one separator, so every file must lie
                // under strSourceDirectory. Example: with C:\In (5 characters), C:\In\Work\a.mbox
                // gives "Work\a.mbox" from index 6, then "Work". A file directly in the source
                // folder gives its own file name.
                string name = file.ToString().Substring(this.strSourceDirectory.Length + 1);
                if (name.IndexOf('\\') != -1)
                    name = name.Substring(0, name.IndexOf('\\'));
                // One row per top folder, however many files it holds. The comparison is
                // case-sensitive, so "Work" and "work" give two rows.
                if (!names.Contains(name))
                {
                    names.Add(name);
                    this.rowsGrid.Rows.Add(name, StringTable.GetString(5900), StringTable.GetString(5900));
                }
            }
            // Called after the rows are filled so that it sees the new grid.
            this.UpdateActionButton(this, EventArgs.Empty);
            this.mainTabs.SelectedTab = this.selectionTabPage;
        }
    }
}
