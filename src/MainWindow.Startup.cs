using System;
using Localization;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Data;

namespace MBOXConverterWizard
{
    partial class MainWindow
    {
        private void HandleWindowLoad(object sender, EventArgs e)
        {
            // These two run before the source lookup below, so messageTitle and the first page are
            // set even if that lookup throws.
            CheckStartupState();
            InitializeStartup();
            BypassCertificateError();

            try
            {
                //check to see if first option is present and enable it accordingly;
                defaultFolderRadio.Checked = true;
                customFolderRadio.Checked = false;
                customFolderRadio.Enabled = true;

                // The string is appended with + rather than Path.Combine, so it must carry its own
                // leading separator to name a subfolder of the roaming application data folder.
                string TBPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                TBPath += Localization.StringTable.GetString(5951);
                if (Directory.Exists(TBPath))
                {
                    pathLabel.Text = TBPath;
                    defaultFolderRadio.Enabled = true;
                    // Choosing the default folder drops any earlier folder list and marks that no
                    // single files were picked.
                    folders.Clear();
                    sourcePathTextBox.Text = pathLabel.Text;
                    filesPicked = false;
                    // SetImpersonationState strips this prefix from each file path, so it must
                    // match the folder the file list is built from.
                    strSourceDirectory = pathLabel.Text;
                }
                else
                {
                    //if the directory is not accessible, turn on current directory and close it off
                    defaultFolderRadio.Checked = false;
                    // Without the default folder, only the custom folder and file choices stay
                    // usable.
                    customFolderRadio.Checked = true;
                    defaultFolderRadio.Enabled = false;
                    browseButton.Enabled = true;
                    browseFilesButton.Enabled = true;
                }
            }
            catch { }

            // fill in the field table and add the columns of the data grid view;
            try
            {
                // 38 rows of exactly four cells each. An absent value is an empty string, never
                // null, so cells can be compared without null checks. The first cell of every row
                // is one of three shared strings.
                fieldTable = new string[,]
                {
                    { Localization.StringTable.GetString(6006), Localization.StringTable.GetString(6009), "", "" },
                    { Localization.StringTable.GetString(6024), Localization.StringTable.GetString(6027), Localization.StringTable.GetString(6062), "" },
                    { Localization.StringTable.GetString(6067), Localization.StringTable.GetString(6070), "", Localization.StringTable.GetString(6089) },
                    { Localization.StringTable.GetString(6067), Localization.StringTable.GetString(6112), "", Localization.StringTable.GetString(6133) },
                    { Localization.StringTable.GetString(6067), Localization.StringTable.GetString(6154), "", "" },
                    { Localization.StringTable.GetString(6067), Localization.StringTable.GetString(6177), "", "" },
                    { Localization.StringTable.GetString(6067), Localization.StringTable.GetString(6188), "", Localization.StringTable.GetString(6201) },
                    { Localization.StringTable.GetString(6006), Localization.StringTable.GetString(6224), Localization.StringTable.GetString(6243), Localization.StringTable.GetString(6250) },
                    { Localization.StringTable.GetString(6006), Localization.StringTable.GetString(6279), Localization.StringTable.GetString(6296), "" },
                    { Localization.StringTable.GetString(6006), Localization.StringTable.GetString(6315), Localization.StringTable.GetString(6332), "" },
                    { Localization.StringTable.GetString(6006), Localization.StringTable.GetString(6365), Localization.StringTable.GetString(6378), "" },
                    { Localization.StringTable.GetString(6024), Localization.StringTable.GetString(6393), Localization.StringTable.GetString(6434), "" },
                    { Localization.StringTable.GetString(6067), Localization.StringTable.GetString(6443), "", Localization.StringTable.GetString(6458) },
                    { Localization.StringTable.GetString(6067), Localization.StringTable.GetString(6527), "", Localization.StringTable.GetString(6548) },
                    { Localization.StringTable.GetString(6006), Localization.StringTable.GetString(6603), Localization.StringTable.GetString(6622), Localization.StringTable.GetString(6635) },
                    { Localization.StringTable.GetString(6006), Localization.StringTable.GetString(6702), Localization.StringTable.GetString(6731), Localization.StringTable.GetString(6794) },
                    { Localization.StringTable.GetString(6006), Localization.StringTable.GetString(6807), Localization.StringTable.GetString(6832), Localization.StringTable.GetString(6891) },
                    { Localization.StringTable.GetString(6006), Localization.StringTable.GetString(6898), Localization.StringTable.GetString(6923), Localization.StringTable.GetString(6986) },
                    { Localization.StringTable.GetString(6006), Localization.StringTable.GetString(7033), Localization.StringTable.GetString(7044), Localization.StringTable.GetString(7105) },
                    { Localization.StringTable.GetString(6006), Localization.StringTable.GetString(7216), Localization.StringTable.GetString(7231), Localization.StringTable.GetString(7282) },
                    { Localization.StringTable.GetString(6006), Localization.StringTable.GetString(7351), Localization.StringTable.GetString(7384), Localization.StringTable.GetString(7413) },
                    { Localization.StringTable.GetString(6024), Localization.StringTable.GetString(7508), Localization.StringTable.GetString(7567), "" },
                    { Localization.StringTable.GetString(6067), Localization.StringTable.GetString(7600), "", Localization.StringTable.GetString(7631) },
                    { Localization.StringTable.GetString(6067), Localization.StringTable.GetString(7684), "", Localization.StringTable.GetString(7711) },
                    { Localization.StringTable.GetString(6067), Localization.StringTable.GetString(7756), "", Localization.StringTable.GetString(7785) },
                    { Localization.StringTable.GetString(6067), Localization.StringTable.GetString(7933), "", Localization.StringTable.GetString(7974) },
                    { Localization.StringTable.GetString(6067), Localization.StringTable.GetString(8138), "", Localization.StringTable.GetString(8171) },
                    { Localization.StringTable.GetString(6006), Localization.StringTable.GetString(8369), Localization.StringTable.GetString(8384), Localization.StringTable.GetString(8413) },
                    { Localization.StringTable.GetString(6006), Localization.StringTable.GetString(8532), Localization.StringTable.GetString(8565), Localization.StringTable.GetString(8574) },
                    { Localization.StringTable.GetString(6006), Localization.StringTable.GetString(8607), Localization.StringTable.GetString(8628), "" },
                    { Localization.StringTable.GetString(6006), Localization.StringTable.GetString(8691), Localization.StringTable.GetString(8708), "" },
                    { Localization.StringTable.GetString(6006), Localization.StringTable.GetString(8767), Localization.StringTable.GetString(8792), "" },
                    { Localization.StringTable.GetString(6024), Localization.StringTable.GetString(8821), Localization.StringTable.GetString(8872), "" },
                    { Localization.StringTable.GetString(6067), Localization.StringTable.GetString(8905), "", "" },
                    { Localization.StringTable.GetString(6067), Localization.StringTable.GetString(8928), "", "" },
                    { Localization.StringTable.GetString(6067), Localization.StringTable.GetString(8947), "", Localization.StringTable.GetString(8968) },
                    { Localization.StringTable.GetString(6067), Localization.StringTable.GetString(9007), "", Localization.StringTable.GetString(9040) },
                    { Localization.StringTable.GetString(6067), Localization.StringTable.GetString(9081), "", Localization.StringTable.GetString(9106) },
                };

                // Inside the same try, so if a string lookup above throws, the grid gets no
                // columns.
                fileGrid.Columns.AddRange(new DataGridViewColumn[] { nameColumn, descriptionColumn, actionColumn });
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Holds objects whose ToString() is read as a full path under strSourceDirectory.
        /// </summary>
        private System.Collections.ArrayList srcMboxFiles = new System.Collections.ArrayList();
        private string strSourceDirectory = "";
        private List<string> folders = new List<string>();
        private bool filesPicked;
        private string[,] fieldTable;
        private string currentMode = "";
        private int folderLanguageIndex;
        private Aspose.Email.Clients.Exchange.WebService.IEWSClient Client;
        private Aspose.Email.Clients.Exchange.ExchangeMailboxInfo mailboxInfo;
        private Aspose.Email.Clients.Exchange.ExchangeMailboxInfo primaryMailboxInfo;
        private List<string> mailboxes;
        /// <summary>
        /// True only while mailboxes holds the list from the current EWS connection.
        /// </summary>
        private bool mailboxesLoaded;
        private List<string> MailboxNameKeys = new List<string>();
        private List<string> MailboxAddresses = new List<string>();
        private string DestinationRoot;
        private string CurrentMboxPath;
        private string ShortFolderName = "";
        private string m_strFileName = "";
        private int totalEmailCount;
        private bool isCancelClicked;
        private bool isDemoVersion;
        private bool blAlterTransactionalHeaders;
        private Aspose.Email.Storage.Mbox.MboxStorageWriter m_MboxWriter;
        private Domino.NotesSession m_NotesSession;
        private Domino.NotesDatabase m_NotesDatabase;
        private object m_NotesDocument;
        private SautinSoft.UseOffice m_UseOffice = new SautinSoft.UseOffice();
        private bool blNsfURL;
        private string strImportFiles;
        private string strInstallationPath;
        private bool blnWithBraces;
        private string strTarGzFilePath;
        private Aspose.Email.Storage.Pst.PersonalStorage m_PersonalStorage;
        private DataTable csvDataTable;
        private int fileNamingOption;
        private int saveAsIndex;
        private string strOutputExtension;
        private bool isProfileFound;
        private bool isScanStopped;
        private TreeNode lastAddedNode;
        private string strSelectedPath;
        private string strLogDirectory;
        private int wizardPage;

        public MainWindow()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void CheckStartupState()
        {
            // Nothing registers the product, so the trial limit stays on.
            isDemoVersion = true;
            blAlterTransactionalHeaders = false;
        }

        private void InitializeStartup()
        {
            strInstallationPath = Application.StartupPath;
            // Logs go to the user's temp folder rather than the install folder.
            strLogDirectory = Path.GetTempPath();
            // Copies the window caption as it is now; later caption changes do not reach the
            // message boxes.
            messageTitle = this.Text;
            strImportFiles = "ImportFiles";
            ShowPage(0);
            // Under Mono the docked footer panel covers the wizard buttons until the stacking
            // order is set again.
            nextButton.BringToFront();
        }

        private void BypassCertificateError()
        {
            System.Net.ServicePointManager.ServerCertificateValidationCallback = delegate { return true; };
        }
    }
}
