namespace MBOXConverterWizard
{
    using System;	
    using System.IO;
    using System.ComponentModel;
    using System.Threading;
    using System.Windows.Forms;
    using Aspose.Email;
    using Aspose.Email.Clients;
    using Aspose.Email.Clients.Imap;

    /// <summary>
    /// MainWindow Class
    /// </summary>
    public partial class MainWindow : Form
    {
        /// <summary>
        /// Instance of index1
        /// </summary>
        private int index1;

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
        /// Instance of startBtn
        /// </summary>
        private Button startBtn;

        /// <summary>
        /// Instance of folderBrowserDialog
        /// </summary>
        private FolderBrowserDialog folderBrowserDialog;

        /// <summary>
        /// Instance of saveFileDialog
        /// </summary>
        private SaveFileDialog saveFileDialog;

        /// <summary>
        /// Instance of panel
        /// </summary>
        private Panel panel;

        /// <summary>
        /// Instance of comboServerType
        /// </summary>
        private ComboBox comboServerType;

        /// <summary>
        /// Instance of txtPass
        /// </summary>
        private TextBox txtPass;

        /// <summary>
        /// Instance of txtUname
        /// </summary>
        private TextBox txtUname;

        /// <summary>
        /// Instance of selFileBtn
        /// </summary>
        private Button selFileBtn;

        /// <summary>
        /// Instance of combosaverfile
        /// </summary>
        private ComboBox combosaverfile;

        /// <summary>
        /// Instance of txtoutput
        /// </summary>
        private TextBox txtoutput;

        /// <summary>
        /// Instance of checkBox
        /// </summary>
        private CheckBox checkBox;

        /// <summary>
        /// Instance of textBoxImServer
        /// </summary>
        private TextBox textBoxImServer;

        /// <summary>
        /// Instance of textBoxImPort
        /// </summary>
        private TextBox textBoxImPort;

        /// <summary>
        /// Instance of label
        /// </summary>
        private Label label;

        /// <summary>
        /// Instance of radioToIMAP
        /// </summary>
        private RadioButton radioToIMAP;

        /// <summary>
        /// Instance of inputFileTypeBox
        /// </summary>
        private ComboBox inputFileTypeBox;

        /// <summary>
        /// Instance of checkBox1
        /// </summary>
        private CheckBox checkBox1;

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
        /// Instance of mailfolder
        /// </summary>
        private string mailfolder;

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
            ImapClient client = null;
            try
            {
                if (this.txtUname.Text.Trim() == string.Empty || this.txtPass.Text.Trim() == string.Empty)
                {
                    string msg = string.Empty;
                    if (this.index1 == 22)
                        msg = "Please enter User name and Password";
                    else if (this.index1 == 23)
                        msg = "Please enter User name and Password";
                    else if (this.index1 == 24)
                        msg = "Please enter User name and Password";
                    else if (this.index1 == 25)
                        msg = "Please enter User name and Password";
                    System.Windows.Forms.MessageBoxButtons button = System.Windows.Forms.MessageBoxButtons.OK;
                    DialogResult result = System.Windows.Forms.MessageBox.Show(
                        msg,
                        this.messageTitle,
                        button,
                        MessageBoxIcon.Warning);
                    this.BtnStateReset();
                    return;
                }
                string selFolder = this.txtoutput.Text;
                try
                {
                    this.UpdateProgress(-1);
                    string GognameSpace = string.Empty;
                    if (this.index1 == 22 || this.index1 == 23)
                    {
                        GognameSpace = "@gmail.com";
                        this.imapServer = "imap.gmail.com";
                        this.port = 993;
                    }
                    else if (this.index1 == 24)
                    {
                        GognameSpace = "@yahoo.com";
                        this.imapServer = "imap.mail.yahoo.com";
                        this.port = 993;
                    }
                    else if (this.index1 == 25)
                    {
                        if (this.textBoxImServer.Text.Trim() == string.Empty || this.textBoxImPort.Text.Trim() == string.Empty)
                        {
                            string msg = string.Empty;
                            if (this.textBoxImServer.Text.Trim() == string.Empty)
                                msg = "Please enter user name";
                            else
                                msg = "please enter mail server";
                            System.Windows.Forms.MessageBoxButtons button = System.Windows.Forms.MessageBoxButtons.OK;
                            DialogResult result = System.Windows.Forms.MessageBox.Show(
                                msg,
                                this.messageTitle,
                                button,
                                MessageBoxIcon.Warning);
                            this.BtnStateReset();
                            return;
                        }
                        GognameSpace = string.Empty;

                        this.imapServer = this.textBoxImServer.Text;
                        int.TryParse(this.textBoxImPort.Text, out this.port);
                    }

                    mailfolder = this.txtUname.Text;
                    password = this.txtPass.Text;

                    string folderpath = mailfolder;

                    if (mailfolder.ToLower().Trim().Contains(GognameSpace))
                        client = new ImapClient(imapServer, port, folderpath, password);
                    else
                    {
                        client = new ImapClient(imapServer, port, folderpath + GognameSpace, password);
                        folderpath = folderpath + GognameSpace;
                    } 

                    client.Timeout = 40000;//default extended time out
                    ImapFolderInfo fc = client.GetFolderInfo("INBOX");
                    if (!client.ExistFolder(selFolder))
                    {
                        try
                        {
                            client.CreateFolder(selFolder);
                        }
                        catch
                        {
                            selFolder = "MBOX Converter :" + selFolder;
                            client.CreateFolder(selFolder);
                            this.SetTargetFolder(selFolder);
                            isFolderExist = true;
                        }
                    }
                    client.Dispose();
                    mailfolder = folderpath;
                }
                catch
                {
                    try
                    {
                        client.Dispose();
                        client = new ImapClient(imapServer, port, mailfolder, password);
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
                        System.Windows.Forms.MessageBoxButtons button = System.Windows.Forms.MessageBoxButtons.OK;
                        if (index1 == 22 || index1 == 23)
                        {
                            DialogResult result = System.Windows.Forms.MessageBox.Show(
                            "Please enable POP access for your account, visit Gmail Settings on Gmail.",
                            this.messageTitle,
                            button,
                            MessageBoxIcon.Warning);
                        }
                        else if (index1 == 24)
                        {
                            DialogResult result = System.Windows.Forms.MessageBox.Show(
                            "Please enable POP access for your account.",
                            this.messageTitle,
                            button,
                            MessageBoxIcon.Warning);
                        }
                        else if (index1 == 25)
                        {
                            DialogResult result = System.Windows.Forms.MessageBox.Show(
                            "Invalid user mail server.",
                            this.messageTitle,
                            button,
                            MessageBoxIcon.Warning);
                        }

                        this.BtnStateReset();
                        return;
                    }
                }
                this.FillApplyBtn();  //convert sub folders
            }
            catch (Exception)
            {
                string msg = "Unable to connect to the mail server.";
                System.Windows.Forms.MessageBoxButtons button = System.Windows.Forms.MessageBoxButtons.OK;
                DialogResult result = System.Windows.Forms.MessageBox.Show(
                    msg,
                    this.messageTitle,
                    button,
                    MessageBoxIcon.Warning);
                this.BtnStateReset();
            }
        }

        /// <summary>
        /// Method to start the conversion thread and disable the input controls
        /// </summary>
        private void ConvertingErrorStatus()
        {
            try
            {
                if (this.panel.InvokeRequired)
                {
                    StatusDelegate d = new StatusDelegate(this.ConvertingErrorStatus);
                    this.Invoke(d, new object[] { });
                }
                else
                {
                    this.startBtn.Enabled = true;
                    this.Backgroundworkerthread = new Thread(this.BtnStateStartThread);

                    if (this.Backgroundworkerthread != null)
                    {
                        this.startBtn.Text = "Cancel";
                        this.selFileBtn.Enabled = false;
                        this.txtUname.Enabled = false;
                        this.txtPass.Enabled = false;
                        this.textBoxImServer.Enabled = false;
                        this.textBoxImPort.Enabled = false;
                    }

                    this.Backgroundworkerthread.Start();
                }
            }
            catch
            {
                this.BtnStateReset();
            }
        }

        /// <summary>
        /// Method to start the conversion thread and disable the input controls
        /// </summary>
        private void FillApplyBtn()
        {
            try
            {
                if (this.panel.InvokeRequired)
                {
                    MyDelegate d = new MyDelegate(this.FillApplyBtn);
                    this.Invoke(d, new object[] { });
                }
                else
                {
                    this.startBtn.Enabled = true;
                    this.Backgroundworkerthread = new Thread(this.BtnStateStartThread);

                    if (this.Backgroundworkerthread != null)
                    {
                        this.startBtn.Text = "Cancel";
                        this.selFileBtn.Enabled = false;
                        this.txtUname.Enabled = false;
                        this.txtPass.Enabled = false;
                        this.textBoxImServer.Enabled = false;
                        this.textBoxImPort.Enabled = false;
                    }

                    this.Backgroundworkerthread.Start();
                }
            }
            catch
            {
                this.BtnStateReset();
            }
        }

        /// <summary>
        /// Runs the upload for the selected account type
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">the event</param>
        private void BackgroundWorker(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                if (this.index1 == 22 || this.index1 == 23 || this.index1 == 24 || this.index1 == 25)
                {
                    if (!this.checkBox.Checked)
                        this.GmailOption();
                    else
                        this.IMAPOption();
                }
                else if (this.index1 == 19 || this.index1 == 20)
                {
                    this.Office365Option();
                }
                else if (this.index1 == 21)
                {
                    this.ExchangeServerOption();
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
        private void SelFileBtn_Click(object sender, EventArgs e)
        {        
            if (this.index1 != 0 && this.index1 != 14)
            {
                if (this.folderBrowserDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    DateTime dateValue = DateTime.Now;
                    string strDate = dateValue.ToString("M.dd.yyyy_HH_mm_ss");
                    string path = this.folderBrowserDialog.SelectedPath;
                    path = path + @"\mbox_" + strDate;
                
                    if (this.index1 == 17)
                    {
                        newPath = path;
                        System.IO.File.Create(newPath);
                        newPath = path + (@"\Iplanet_Database");
                        System.IO.Directory.CreateDirectory(newPath);
                        this.txtoutput.Text = newPath;
                    }
                    else
                    {
                        DirectoryInfo directoryInfo = System.IO.Directory.CreateDirectory(path);
                        this.txtoutput.Text = path;
                        outputPath = "notUnixPath";
                    }

                    if (this.index1 == 17)
                    {
                        tempPath = this.txtoutput.Text;
                    }
                }
            }
            else if (this.index1 == 0)
            {
                DateTime dateValue = DateTime.Now;
                string strDate = dateValue.ToString("M.dd.yyyy_HH_mm_ss");
                string defaultFileName = "mbox_" + strDate;
                this.saveFileDialog.FileName = defaultFileName;
                if (this.saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    this.txtoutput.Text = this.saveFileDialog.FileName;
                    outputPath = "notUnixPath";
                    this.saveFileDialog.FileName = defaultFileName;
                }
            }
            else if (this.index1 == 14)
            {
                DateTime dateValue = DateTime.Now;
                string strDate = dateValue.ToString("M.dd.yyyy_HH_mm_ss");
                string defaultFileName = "mbox_" + strDate;
                this.saveFileDialog.FileName = defaultFileName;
                this.saveFileDialog.Filter = "Zip files (MyMail File.zip)|*.zip";
                if (this.saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    this.txtoutput.Text = this.saveFileDialog.FileName;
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
            try
            {
                this.conversionimageformat = 0;
                this.comboServerType.SelectedIndex = 0;
                this.inputFileTypeBox.SelectedIndex = 0;
                this.index1 = 0;
                this.combosaverfile.SelectedIndex = 0;
                this.conversionimageformat = 0;
                this.comboServerType.Enabled = false;
                this.checkBox1.Visible = false;
                this.combosaverfile.Visible = false;
                this.checkBox1.Enabled = false;
                this.combosaverfile.Enabled = false;

                this.txtoutput.Text = System.Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                this.saveFileDialog.InitialDirectory = this.txtoutput.Text;
                this.outputPath = "notUnixPath";
              
                string strDate;
                DateTime dateValue = DateTime.Now;
                strDate = dateValue.ToString("M.dd.yyyy_HH_mm_ss");
                string defaultFileName = "mbox_" + strDate;
                this.saveFileDialog.FileName = defaultFileName;
                this.txtoutput.Text = this.txtoutput.Text + @"\" + defaultFileName + @".mbox";
                this.label.Text = "Mail options:";
                this.label.Visible = false;
                if (this.radioToIMAP.Checked)
                {
                    this.inputFileTypeBox.Items.Clear();
                    int index1 = this.inputFileTypeBox.Items.Add("MBOX");
                    this.inputFileTypeBox.Items.Add("Outlook  Data File");
                    int index2 = this.inputFileTypeBox.Items.Add("Exchange Server");
                    this.inputFileTypeBox.SelectedIndex = 0;
                }
                else
                {
                    this.inputFileTypeBox.Items.Clear();
                    this.inputFileTypeBox.Items.Add("MBOX");

                    int index1 = this.inputFileTypeBox.Items.Add("Outlook Data File (.pst)");
                    int index2 = this.inputFileTypeBox.Items.Add("EMLX");
                    int index3 = this.inputFileTypeBox.Items.Add("EML");
                    this.inputFileTypeBox.Items.Add("MSG");
                    int index4 = this.inputFileTypeBox.Items.Add("Lotus Notes(nsf)");
                    this.inputFileTypeBox.Items.Add("Lotus Notes ID file");
                    int index5 = this.inputFileTypeBox.Items.Add("MSG Folder");
                    int index6 = this.inputFileTypeBox.Items.Add("thunderbird");
                    int index7 = this.inputFileTypeBox.Items.Add("Apple Mail");
                    int index8 = this.inputFileTypeBox.Items.Add("PLIST");
                    int index9 = this.inputFileTypeBox.Items.Add("Sea Monkey");
                    int index10 = this.inputFileTypeBox.Items.Add("Com(Plesk)");
                    this.inputFileTypeBox.Items.Add("gwise (Email,Appointment,Tasks,Contacts)");
                    int index11 = this.inputFileTypeBox.Items.Add("Postbox");
                    this.inputFileTypeBox.Items.Add("Exchange Edb file (Mail,Task,Calendar,Contacts)");
                    int index12 = this.inputFileTypeBox.Items.Add("Apple Backup (Mail,Calendar,Contacts)");
                    this.inputFileTypeBox.Items.Add("Seamonkey File(Mail,Calendar,Contacts)");
                    int index14 = this.inputFileTypeBox.Items.Add("Netscape(Mail,Contacts)");
                    int index15 = this.inputFileTypeBox.Items.Add("Evolution Mail");
                    int index16 = this.inputFileTypeBox.Items.Add("Text Mail");
                    int index17 = this.inputFileTypeBox.Items.Add("Mails with attachments(One folder per mail box)");
                    int index18 = this.inputFileTypeBox.Items.Add("HCL Domino/Notes Server");
                    int index19 = this.inputFileTypeBox.Items.Add("Microsoft Exchange Server");
                    int index20 = this.inputFileTypeBox.Items.Add("Yahoo Mail");
                    int index21 = this.inputFileTypeBox.Items.Add("IMAP Server");

                    this.inputFileTypeBox.SelectedIndex = 0;

                    bool resultCondition;
                    if (this.isOdc)
                        resultCondition = this.isOis;
                    else
                        resultCondition = true;

                    if (!resultCondition)
                    {
                        this.inputFileTypeBox.Items.RemoveAt(19);
                        this.inputFileTypeBox.Items.RemoveAt(19);
                        this.inputFileTypeBox.Items.RemoveAt(19);
                        this.inputFileTypeBox.Items.RemoveAt(19);
                        this.inputFileTypeBox.Items.RemoveAt(19);
                        this.inputFileTypeBox.Items.RemoveAt(19);
                        this.inputFileTypeBox.Items.RemoveAt(19);
                    }
                    else
                    {
                        if (!this.isOdc)
                        {
                            this.inputFileTypeBox.Items.RemoveAt(13);
                            this.inputFileTypeBox.Items.RemoveAt(13);
                            this.inputFileTypeBox.Items.RemoveAt(13);
                            this.inputFileTypeBox.Items.RemoveAt(13);
                            this.inputFileTypeBox.Items.RemoveAt(13);
                            this.inputFileTypeBox.Items.RemoveAt(13);
                            this.inputFileTypeBox.Items.RemoveAt(13);
                            this.inputFileTypeBox.Items.RemoveAt(13);
                            this.inputFileTypeBox.Items.RemoveAt(13);
                            this.inputFileTypeBox.Items.RemoveAt(13);
                            this.inputFileTypeBox.Items.RemoveAt(13);
                            this.inputFileTypeBox.Items.RemoveAt(13);
                            this.inputFileTypeBox.Items.RemoveAt(13);
                        }
                    }
                }
            }
            catch
            {
            }
            return true;
        }
    }
}
