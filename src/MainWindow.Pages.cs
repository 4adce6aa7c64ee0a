/*
 * Drives the main window's three-page wizard and the output panel on its last page. On page 0 the
 * Next handler starts a background scan of the source folder, and the scan's completion handler
 * opens the mailbox tree. On page 1 Next gathers the checked mailboxes into srcMboxFiles and opens
 * page 2. ShowPage keeps the shown panel and the Back, Next and Connect buttons in step with the
 * wizardPage field. On page 2, OnFormatComboChanged reshapes the panel for the chosen format index
 * and sets formatIndex, strOutputExtension, isProfileFound, tempPath and the proposed destination,
 * and two helpers toggle the status label and busy state from any thread.
 */
using System;
using Localization;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace MBOXConverterWizard
{
    public partial class MainWindow
    {
        private void OnFormatComboChanged(object sender, EventArgs e)
        {
            // Every change first puts the shared controls back to a common state, so no setting
            // from the previous format carries over. Each branch below then shows only what its
            // format needs, and DestinationTextBox starts empty until a branch fills it.
            connectButton.Text = StringTable.GetString(5124);
            serverLabel.Visible = false;
            serverTextBox.Visible = false;
            journalLabel.Visible = false;
            ImpersonateCheckBox.Visible = false;
            DestinationTextBox.Text = "";
            browseOutputButton.Enabled = true;
            FlattenFoldersCheckBox.Visible = false;
            advancedCheckBox.Visible = false;
            // The tab page is removed here on every change, so a branch that wants it back has to
            // add it again (19 and 21 do); Remove does nothing when the page is already gone.
            mainTabs.TabPages.Remove(selectionTabPage);
            // Stored in formatIndex, and every test below reads that field, not the combo. Index 0
            // skips to the single-file branch at the end of the method.
            formatIndex = formatCombo.SelectedIndex;
            string timeStamp;
            if (formatIndex != 0)
            {
                // The folder-language controls stay hidden and disabled for every non-zero index
                // except 19 and 21, which turn them back on below.
                LocalizeFolderNamesCheckBox.Visible = false;
                folderLanguageCombo.Visible = false;
                LocalizeFolderNamesCheckBox.Enabled = false;
                folderLanguageCombo.Enabled = false;
                // The seven indexes 19 to 25 share one layout: user name and password are shown,
                // and the output path controls are hidden. This branch returns at its end, so none
                // of the code after it runs for these formats.
                if (formatIndex == 19 || formatIndex == 20 || formatIndex == 21 || formatIndex == 22 || formatIndex == 23 || formatIndex == 24 || formatIndex == 25)
                {
                    if (formatIndex == 19)
                    {
                        selectionTabPage.Text = StringTable.GetString(16860);
                        mainTabs.TabPages.Insert(1, selectionTabPage);
                        rowsGroupBox.Text = StringTable.GetString(16891);
                        userNameLabel.Text = StringTable.GetString(16940);
                        FlattenFoldersCheckBox.Visible = true;
                        LocalizeFolderNamesCheckBox.Visible = true;
                        folderLanguageCombo.Visible = true;
                        LocalizeFolderNamesCheckBox.Enabled = true;
                        // Here the language combo is enabled exactly when the localize box is
                        // checked, the same rule ToggleFolderLanguageCombo applies on later
                        // clicks.
                        if (LocalizeFolderNamesCheckBox.Checked)
                        {
                            folderLanguageCombo.Enabled = true;
                        }
                        else
                        {
                            folderLanguageCombo.Enabled = false;
                        }
                        ImpersonateCheckBox.Visible = true;
                        journalLabel.Visible = true;
                        journalLabel.Text = StringTable.GetString(16985);
                        // The reset at the top set the button text to 5124, so only a checked
                        // impersonation box changes it here. UpdateRunButtonText keeps the same
                        // rule afterwards.
                        if (ImpersonateCheckBox.Checked)
                        {
                            connectButton.Text = StringTable.GetString(5185);
                        }
                    }
                    else if (formatIndex == 20)
                    {
                        // Indexes 20 and 22 to 25 change only the user-name caption in this chain.
                        // Their server, port and advanced settings come after it.
                        userNameLabel.Text = StringTable.GetString(11426);
                    }
                    else if (formatIndex == 21)
                    {
                        selectionTabPage.Text = StringTable.GetString(16860);
                        mainTabs.TabPages.Insert(1, selectionTabPage);
                        rowsGroupBox.Text = StringTable.GetString(16891);
                        userNameLabel.Text = StringTable.GetString(17119);
                        FlattenFoldersCheckBox.Visible = true;
                        LocalizeFolderNamesCheckBox.Visible = true;
                        folderLanguageCombo.Visible = true;
                        LocalizeFolderNamesCheckBox.Enabled = true;
                        if (LocalizeFolderNamesCheckBox.Checked)
                        {
                            folderLanguageCombo.Enabled = true;
                        }
                        else
                        {
                            folderLanguageCombo.Enabled = false;
                        }
                        ImpersonateCheckBox.Visible = true;
                        journalLabel.Visible = true;
                        journalLabel.Text = StringTable.GetString(9485);
                        if (ImpersonateCheckBox.Checked)
                        {
                            connectButton.Text = StringTable.GetString(5185);
                        }
                    }
                    else if (formatIndex == 22)
                    {
                        userNameLabel.Text = StringTable.GetString(17156);
                    }
                    else if (formatIndex == 23)
                    {
                        userNameLabel.Text = StringTable.GetString(17205);
                    }
                    else if (formatIndex == 24)
                    {
                        userNameLabel.Text = StringTable.GetString(17258);
                    }
                    else if (formatIndex == 25)
                    {
                        userNameLabel.Text = StringTable.GetString(17303);
                    }
                    strOutputExtension = StringTable.GetString(5431);
                    folderCombo.Enabled = false;
                    folderCombo.Visible = false;
                    folderLabel.Visible = false;
                    // The advanced box is shown only for 22, 23, 24 and 25.
                    if (formatIndex == 19 || formatIndex == 20 || formatIndex == 21)
                    {
                        advancedCheckBox.Visible = false;
                    }
                    else
                    {
                        advancedCheckBox.Visible = true;
                    }
                    outputLabel.Visible = false;
                    DestinationTextBox.Visible = false;
                    browseOutputButton.Visible = false;
                    userNameLabel.Visible = true;
                    userNameTextBox.Visible = true;
                    passwordLabel.Visible = true;
                    passwordTextBox.Visible = true;
                    // The destination box is hidden for these formats, but it still receives a
                    // timestamp in place of the empty text set at the top.
                    timeStamp = DateTime.Now.ToString(StringTable.GetString(5398));
                    DestinationTextBox.Text = timeStamp;
                    // Only 19 and 21 enable the impersonation box. For the other indexes it stays
                    // hidden by the reset and its enabled state is left as it was.
                    if (formatIndex == 19)
                    {
                        ImpersonateCheckBox.Enabled = true;
                    }
                    else if (formatIndex == 21)
                    {
                        // For 21 the server field is shown without a port, and 25 shows both.
                        // Indexes 20, 22, 23 and 24 hide all four server and port controls.
                        serverLabel.Visible = true;
                        serverLabel.Text = StringTable.GetString(17346);
                        serverTextBox.Visible = true;
                        portLabel.Visible = false;
                        portTextBox.Visible = false;
                        ImpersonateCheckBox.Enabled = true;
                    }
                    else if (formatIndex == 25)
                    {
                        serverLabel.Visible = true;
                        serverLabel.Text = StringTable.GetString(17373);
                        portLabel.Visible = true;
                        serverTextBox.Visible = true;
                        portTextBox.Visible = true;
                    }
                    else
                    {
                        serverLabel.Visible = false;
                        portLabel.Visible = false;
                        serverTextBox.Visible = false;
                        portTextBox.Visible = false;
                    }
                    return;
                }
                // Index 14 proposes one output file on the desktop. Its name is string 16837
                // followed by a timestamp in format 5496, and the save dialog is primed with the
                // same folder, name and filter.
                if (formatIndex == 14)
                {
                    outputLabel.Visible = true;
                    DestinationTextBox.Visible = true;
                    browseOutputButton.Visible = true;
                    userNameLabel.Visible = false;
                    userNameTextBox.Visible = false;
                    passwordLabel.Visible = false;
                    passwordTextBox.Visible = false;
                    serverLabel.Visible = false;
                    portLabel.Visible = false;
                    serverTextBox.Visible = false;
                    portTextBox.Visible = false;
                    folderCombo.Enabled = false;
                    folderCombo.Visible = false;
                    folderLabel.Visible = false;
                    DestinationTextBox.Text = System.Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                    saveFileDialog.InitialDirectory = DestinationTextBox.Text;
                    strOutputExtension = StringTable.GetString(5557);
                    timeStamp = DateTime.Now.ToString(StringTable.GetString(5496));
                    string outputName = StringTable.GetString(16837) + timeStamp;
                    saveFileDialog.FileName = outputName;
                    saveFileDialog.Filter = StringTable.GetString(17404);
                    // The full proposed path is the desktop folder, string 5469, the file name and
                    // string 17435, joined in that order.
                    DestinationTextBox.Text = DestinationTextBox.Text + StringTable.GetString(5469) + outputName + StringTable.GetString(17435);
                    return;
                }
                // Every remaining non-zero index proposes an output folder. The account controls
                // are hidden, and the folder combo's state is settled below.
                folderCombo.Enabled = true;
                outputLabel.Visible = true;
                DestinationTextBox.Visible = true;
                browseOutputButton.Visible = true;
                userNameLabel.Visible = false;
                userNameTextBox.Visible = false;
                passwordLabel.Visible = false;
                passwordTextBox.Visible = false;
                serverLabel.Visible = false;
                portLabel.Visible = false;
                serverTextBox.Visible = false;
                portTextBox.Visible = false;
                if (formatIndex == 17)
                {
                    // The flag is cleared before the search, so it stays false if the profiles
                    // folder is missing or no profile is found.
                    isProfileFound = false;
                    folderCombo.Enabled = false;
                    string profilesFolder = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                    profilesFolder += StringTable.GetString(17444);
                    // When the profiles folder is absent, a warning is shown and the method
                    // returns. DestinationTextBox is left empty from the reset.
                    if (!Directory.Exists(profilesFolder))
                    {
                        string message = StringTable.GetString(17487);
                        System.Windows.Forms.MessageBoxButtons buttons = System.Windows.Forms.MessageBoxButtons.OK;
                        System.Windows.Forms.MessageBox.Show(message, messageTitle, buttons, System.Windows.Forms.MessageBoxIcon.Exclamation);
                        return;
                    }
                    string profileName = string.Empty;
                    // The profile name is taken from the second line of the settings file, with
                    // string 17678 removed. Any failure here, such as a missing file, or a file of
                    // one line where ReadLine returns null and Replace throws, leaves the name
                    // empty.
                    try
                    {
                        string settingsPath = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                        settingsPath += StringTable.GetString(17627);
                        using (StreamReader streamReader = new StreamReader(settingsPath))
                        {
                            streamReader.ReadLine();
                            profileName = streamReader.ReadLine();
                            profileName = profileName.Replace(StringTable.GetString(17678), "");
                        }
                    }
                    catch
                    {
                        profileName = string.Empty;
                    }
                    strOutputExtension = StringTable.GetString(5431);
                    string profilePath = string.Empty;
                    // An empty name falls to the search below, because the length test fails even
                    // if the joined path exists.
                    if (Directory.Exists(profilesFolder + StringTable.GetString(5469) + profileName) && profileName.Length > 0)
                    {
                        profilePath = profilesFolder + StringTable.GetString(5469) + profileName;
                    }
                    else
                    {
                        // Without a usable named profile, the first subfolder whose name ends with
                        // string 17713 is taken, in the order EnumerateDirectories yields them.
                        DirectoryInfo directoryInfo = new DirectoryInfo(profilesFolder);
                        var di = directoryInfo.EnumerateDirectories();
                        foreach (DirectoryInfo d in di)
                        {
                            if (d.Name.EndsWith(StringTable.GetString(17713)))
                            {
                                profilePath = d.FullName;
                                break;
                            }
                        }
                    }
                    // A found profile path is extended with string 17730 and kept in tempPath as
                    // well as shown as the destination. Otherwise a second warning appears and the
                    // destination stays empty.
                    if (profilePath.Length > 0)
                    {
                        isProfileFound = true;
                        profilePath += StringTable.GetString(17730);
                        tempPath = profilePath;
                        DestinationTextBox.Text = tempPath;
                    }
                    else
                    {
                        string message = StringTable.GetString(17769);
                        System.Windows.Forms.MessageBoxButtons buttons2 = System.Windows.Forms.MessageBoxButtons.OK;
                        System.Windows.Forms.MessageBox.Show(message, messageTitle, buttons2, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    }
                }
                else
                {
                    // Besides the listed indexes, a checked relay radio also hides the folder
                    // combo. fileNamingOption keeps whatever value the combo last set.
                    if (formatIndex == 5 || formatIndex == 12 || formatIndex == 14 || formatIndex == 15 || formatIndex == 18 || relayRadio.Checked)
                    {
                        folderCombo.Enabled = false;
                        folderCombo.Visible = false;
                        folderLabel.Visible = false;
                    }
                    else
                    {
                        folderCombo.Enabled = true;
                        folderCombo.Visible = true;
                        folderLabel.Visible = true;
                    }
                    // The proposed folder is the desktop path, string 17937 and a timestamp in
                    // format 5398, joined in that order.
                    timeStamp = DateTime.Now.ToString(StringTable.GetString(5398));
                    string outputFolder = System.Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                    outputFolder = outputFolder + StringTable.GetString(17937) + timeStamp;
                    DestinationTextBox.Text = outputFolder;
                    strOutputExtension = StringTable.GetString(5431);
                }
            }
            else
            {
                // Index 0 proposes one output file on the desktop. The save dialog opens there
                // with filter 16340.
                outputLabel.Visible = true;
                DestinationTextBox.Visible = true;
                browseOutputButton.Visible = true;
                userNameLabel.Visible = false;
                userNameTextBox.Visible = false;
                passwordLabel.Visible = false;
                passwordTextBox.Visible = false;
                serverLabel.Visible = false;
                portLabel.Visible = false;
                serverTextBox.Visible = false;
                portTextBox.Visible = false;
                folderCombo.Enabled = false;
                folderCombo.Visible = false;
                folderLabel.Visible = false;
                DestinationTextBox.Text = System.Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                saveFileDialog.InitialDirectory = DestinationTextBox.Text;
                strOutputExtension = StringTable.GetString(5557);
                saveFileDialog.Filter = StringTable.GetString(16340);
                timeStamp = DateTime.Now.ToString(StringTable.GetString(5398));
                // With exactly one mailbox the file name comes from that mailbox. Zero or several
                // mailboxes take the generic name below.
                if (srcMboxFiles.Count == 1)
                {
                    string sourceName = string.Empty;
                    // For "C:\mail\inbox.mbox" the last backslash is at index 7, so Substring(8)
                    // gives "inbox.mbox". A path with no backslash leaves the destination as the
                    // bare desktop folder and does not set the dialog's file name.
                    int separatorIndex = srcMboxFiles[0].ToString().LastIndexOf('\\');
                    if (separatorIndex != -1)
                    {
                        sourceName = srcMboxFiles[0].ToString().Substring(separatorIndex + 1);
                        // The extension is removed, so "C:\mail\inbox.mbox" gives "inbox".
                        sourceName = Path.GetFileNameWithoutExtension(sourceName);
                        string outputName = timeStamp + StringTable.GetString(16825) + sourceName;
                        saveFileDialog.FileName = outputName;
                        DestinationTextBox.Text = DestinationTextBox.Text + StringTable.GetString(5469) + outputName + StringTable.GetString(16828);
                    }
                }
                else
                {
                    // InitialDirectory was set to the desktop path above, so this gives the same
                    // folder as the single-mailbox case.
                    string outputName = StringTable.GetString(16837) + timeStamp;
                    saveFileDialog.FileName = outputName;
                    DestinationTextBox.Text = saveFileDialog.InitialDirectory + StringTable.GetString(5469) + outputName + StringTable.GetString(16828);
                }
            }
        }

        private void OnFolderComboChanged(object sender, EventArgs e)
        {
            // The index of the chosen naming option is recorded. It is -1 while the combo has no
            // selection.
            fileNamingOption = this.folderCombo.SelectedIndex;
        }

        /// <summary>
        /// Can be called from any thread. Off the UI thread it invokes itself through the delegate,
        /// and that nested call then takes the direct branch.
        /// </summary>
        private void SetStatusLabelVisible(bool visible)
        {
            try
            {
                if (!this.uiPanel.InvokeRequired)
                {
                    if (visible)
                    {
                        this.statusLabel.Visible = true;
                    }
                    else
                    {
                        this.statusLabel.Visible = false;
                    }
                }
                else
                {
                    MainWindow.StatusVisibleDelegate method = new MainWindow.StatusVisibleDelegate(this.SetStatusLabelVisible);
                    object[] args = new object[]
                    {
                             visible
                    };
                    // Invoke blocks until the UI thread has run the call. Any exception, such as
                    // one from a form that is already disposed, is ignored, and the call then has
                    // no effect.
                    object _ = base.Invoke(method, args);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Busy disables the connect button and shows the progress bar, and not busy reverses both.
        /// It marshals onto the UI thread and swallows exceptions in the same way as
        /// SetStatusLabelVisible.
        /// </summary>
        private void SetBusyState(bool busy)
        {
            try
            {
                if (!this.uiPanel.InvokeRequired)
                {
                    if (busy)
                    {
                        this.connectButton.Enabled = false;
                        this.progressBar.Visible = true;
                    }
                    else
                    {
                        this.connectButton.Enabled = true;
                        this.progressBar.Visible = false;
                    }
                }
                else
                {
                    MainWindow.BusyStateDelegate method = new MainWindow.BusyStateDelegate(this.SetBusyState);
                    object[] args = new object[]
                    {
                             busy
                    };
                    base.Invoke(method, args);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// The signatures match the two helpers so that Invoke can call them back with one boolean
        /// argument.
        /// </summary>
        private delegate void StatusVisibleDelegate(bool visible);

        private delegate void BusyStateDelegate(bool busy);

        /// <summary>
        /// Keeps the button text in step with the impersonation box after the format handler has
        /// first set it.
        /// </summary>
        private void UpdateRunButtonText(object sender, EventArgs e)
        {
            connectButton.Text = ImpersonateCheckBox.Checked ? StringTable.GetString(5185) : StringTable.GetString(5124);
        }

        private void ToggleFolderLanguageCombo(object sender, EventArgs e)
        {
            // The language combo is usable only while localizing folder names is checked.
            folderLanguageCombo.Enabled = LocalizeFolderNamesCheckBox.Checked;
        }

        /// <summary>
        /// The chosen language of the standard folder names (0 keeps them as they are).
        /// </summary>
        private void CaptureFolderLanguage(object sender, EventArgs e)
        {
            folderLanguageIndex = folderLanguageCombo.SelectedIndex;
        }

        /// <summary>
        /// Shows one page of the wizard: 0 the source, 1 the mailbox tree, 2 the format and output.
        /// </summary>
        private void ShowPage(int page)
        {
            // Page 0 hides both the tree and the panel. ShowPage(1), for example, shows the tree,
            // enables Back and Next, and disables Connect.
            wizardPage = page;
            folderTree.Visible = page == 1;
            uiPanel.Visible = page == 2;
            if (page == 1)
            {
                // BringToFront is needed because the tree and the panel share space with
                // detailsGroupBox, which the scan brought to the front.
                folderTree.BringToFront();
            }
            else if (page == 2)
            {
                uiPanel.BringToFront();
            }
            backButton.Enabled = page > 0;
            nextButton.Enabled = page < 2;
            connectButton.Enabled = page == 2;
        }

        private void OnConfigNextClicked(object sender, EventArgs e)
        {
            if (wizardPage == 0)
            {
                // A typed path has its forward slashes turned into backslashes. When files were
                // picked, strSourceDirectory is neither rebuilt nor checked.
                if (!filesPicked)
                {
                    strSourceDirectory = sourcePathTextBox.Text.Replace('/', '\\');
                }
                if (!filesPicked && !Directory.Exists(strSourceDirectory))
                {
                    System.Windows.Forms.MessageBox.Show("Please choose a source folder.", messageTitle);
                    return;
                }
                folderTree.Nodes.Clear();
                detailsGroupBox.Visible = true;
                detailsGroupBox.BringToFront();
                stopScanButton.Visible = true;
                // Next is disabled before the worker starts, so a second click cannot start it
                // again while it is busy. ShowPage turns Next back on when the scan finishes.
                nextButton.Enabled = false;
                scanWorker.RunWorkerAsync();
            }
            else if (wizardPage == 1)
            {
                // The list is rebuilt from the tree's current check marks on every pass from page
                // 1.
                srcMboxFiles.Clear();
                AddCheckedFiles(folderTree.Nodes);
                if (srcMboxFiles.Count == 0)
                {
                    System.Windows.Forms.MessageBox.Show("Please check at least one mailbox.", messageTitle);
                    return;
                }
                ShowPage(2);
                // If no format is chosen yet, index 0 is selected. Otherwise the handler is rerun
                // directly, because its output name depends on srcMboxFiles.Count, which may have
                // changed.
                if (formatCombo.SelectedIndex < 0)
                {
                    formatCombo.SelectedIndex = 0;
                }
                else
                {
                    OnFormatComboChanged(formatCombo, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Adds the path of every checked mailbox (a leaf below the root) to srcMboxFiles. The
        /// root's text is the source folder, so a node's full path is the file's path; a name
        /// shown without its suffix gets the suffix back.
        /// </summary>
        private void AddCheckedFiles(System.Windows.Forms.TreeNodeCollection nodes)
        {
            foreach (System.Windows.Forms.TreeNode node in nodes)
            {
                // Only checked leaves below the root that show image index 22 count, and the root
                // is skipped by its null parent.
                if (node.Checked && node.Parent != null && node.Nodes.Count == 0 && node.ImageIndex == 22)
                {
                    string path = node.FullPath;
                    // Name.cs_dB is appended only when the bare path is not a file and the path
                    // with it is.
                    if (!File.Exists(path) && File.Exists(path + Name.cs_dB))
                    {
                        path += Name.cs_dB;
                    }
                    srcMboxFiles.Add(path);
                }
                // Recursion covers every child, checked or not, so a checked mailbox under an
                // unchecked folder is still added.
                AddCheckedFiles(node.Nodes);
            }
        }

        private void OnConfigBackClicked(object sender, EventArgs e)
        {
            // On page 0 Back does nothing.
            if (wizardPage > 0)
            {
                ShowPage(wizardPage - 1);
            }
        }

        private void OnFooterBackClicked(object sender, EventArgs e)
        {
            // Goes straight to page 0 from any page, unlike the step-back handler above.
            ShowPage(0);
        }

        private void OnScanCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            detailsGroupBox.Visible = false;
            // A tree with no root, or a root without children, counts as finding nothing and
            // returns to page 0. Otherwise page 1 opens with Next enabled again.
            if (folderTree.Nodes.Count == 0 || folderTree.Nodes[0].Nodes.Count == 0)
            {
                System.Windows.Forms.MessageBox.Show("No mailbox was found.", messageTitle);
                ShowPage(0);
                return;
            }
            ShowPage(1);
        }
    }
}
