using System;
using System.ComponentModel;
using System.IO;
using UtilityClass;
using MBOXtoNotes;
using MBOXConverterWizard.Resources.Classes;
using PstSettings;
using Domino;
using System.Security.Cryptography;
using EmailConverter;
using SubSonicMboxClass;
using System.Reflection;
using System.Windows.Forms;
using System.Collections.Generic;

namespace MBOXConverterWizard
{
    public partial class MainWindow : System.Windows.Forms.Form
    {
        #region functions

        /// <summary> This is the function to fill the tree with the content of the mbox files..</summary>
        private void FillTreeNode(string sourceDir, System.Windows.Forms.TreeNode root)
        {
            // Any exception, such as access denied on a subfolder, silently ends the scan of this
            // level with whatever nodes were already added.
            try
            {
                string childrenStr = string.Empty;
                #region - get files in root -
                string[] files = System.IO.Directory.GetFiles(sourceDir, "*", System.IO.SearchOption.TopDirectoryOnly);
                for (int i = 0; i < files.Length; i++)
                {
                    // When the warning prompt was answered Yes this flag is true, and every loop
                    // in this method stops at its next check, leaving a partly filled tree.
                    if (c513d739a3c3a02d77c26520a3f82abfe == true) break;
                    childrenStr = files[i];
                    // With this box checked only .pab and .nsf files are listed; otherwise only
                    // mailbox-style files are, never both.
                    if (c07d4c68773b2c14562f3e72021194128.Checked)
                    {
                        if (childrenStr.ToLower().EndsWith(Name.cs_pab) || childrenStr.ToLower().EndsWith(Name.cs_nsf))
                        {
                            #region fill tree for pab and nsf
                            string strName = string.Empty;
                            int lio = childrenStr.ToString().LastIndexOf('\\');
                            if (lio != -1) strName = childrenStr.ToString().Substring(lio + 1);

                            c7ebaea06114992ed7eaa0c8abb7fc2fd.Invoke(new Add(Add1), root, strName, 22, 22);
                            #endregion
                        }
                    }
                    else
                    {
                        // A name starting with the mailbox marker is also accepted, but since the
                        // whole path is tested and paths start with a drive or share, this test on
                        // its own rarely matches.
                        if (childrenStr.ToLower().EndsWith(Name.cs_mbox) || childrenStr.ToLower().EndsWith(Name.cs_wab) || childrenStr.ToLower().EndsWith(Name.cs_mbx) || childrenStr.ToLower().StartsWith(Name.cs_mbox))
                        {
                            #region fill tree for mbox files
                            string strName = string.Empty;
                            int lio = childrenStr.ToString().LastIndexOf('\\');
                            if (lio != -1) strName = childrenStr.ToString().Substring(lio + 1);

                            c7ebaea06114992ed7eaa0c8abb7fc2fd.Invoke(new Add(Add1), root, strName, 22, 22);
                            #endregion
                        }
                        else
                        {
                            #region check if its mbox file without extension
                            // Files without a known extension are probed by content; any exception
                            // while reading is treated as "not a mailbox" so one unreadable file
                            // does not stop the scan.
                            bool isMBOX = false;
                            try
                            {
                                isMBOX = isMbox(childrenStr);
                            }
                            catch { }

                            if (isMBOX == true)
                            {
                                string strName = string.Empty;
                                int lio = childrenStr.ToString().LastIndexOf('\\');
                                if (lio != -1) strName = childrenStr.ToString().Substring(lio + 1);

                                // Strip a four-character suffix built from the dot and the mailbox
                                // marker, compared without case, so "Inbox.mbx"-style names show
                                // as "Inbox". Names of four characters or fewer are kept as they
                                // are.
                                if (strName.Length > 4)
                                {
                                    string extn = strName.Substring(strName.Length - 4, 4);

                                    if (String.Compare(extn, Name.cs_dot + Name.cs_mbox1, true) == 0)
                                    {
                                        strName = strName.Replace(Name.cs_dot + Name.cs_mbox1, "");
                                    }
                                }

                                c7ebaea06114992ed7eaa0c8abb7fc2fd.Invoke(new Add(Add1), root, strName, 22, 22);
                            }
                            #endregion
                        }
                    }
                }
                #endregion - get files in root -


                #region - get all sub directories in root -

                childrenStr = string.Empty;
                string[] dirs = System.IO.Directory.GetDirectories(sourceDir, "*", System.IO.SearchOption.TopDirectoryOnly);
                for (int i = 0; i < dirs.Length; i++)
                {
                    if (c513d739a3c3a02d77c26520a3f82abfe == true) break;
                    childrenStr = dirs[i];
                    string strName = string.Empty;
                    int lio = childrenStr.ToString().LastIndexOf('\\');
                    if (lio != -1) strName = childrenStr.ToString().Substring(lio + 1);
                    if (c07d4c68773b2c14562f3e72021194128.Checked)
                    {
                        // This scans the whole subtree, which can be slow on large folders; a
                        // folder is shown only if something below it qualifies, so empty or
                        // irrelevant folders never appear.
                        string[] subFiles = System.IO.Directory.GetFiles(childrenStr, "*", System.IO.SearchOption.AllDirectories);
                        if (subFiles.Length > 0)
                        {
                            bool isFileExist = false;
                            for (int j = 0; j < subFiles.Length; j++)
                            {
                                if (c513d739a3c3a02d77c26520a3f82abfe == true) break;
                                string subChild = subFiles[j];
                                if (subChild.ToLower().EndsWith(Name.cs_pab) || subChild.ToLower().EndsWith(Name.cs_nsf))
                                {
                                    isFileExist = true;
                                    break;
                                }
                            }
                            // check for files first
                            if (isFileExist == true)
                            {
                                c7ebaea06114992ed7eaa0c8abb7fc2fd.Invoke(new Add(Add1), root, strName, 21, 21);
                                // The node added by the Add1 call is read back from this field, so
                                // the Invoke must finish before it is read; Invoke is synchronous,
                                // which keeps this order.
                                TreeNode tn = c92542ed4d2f26f24d736f54392ba4521;
                                FillTreeNode(childrenStr, tn);
                            }
                        }
                    }
                    else
                    {
                        // Folders with this suffix are added as leaves without being scanned or
                        // recursed into.
                        if (childrenStr.ToLower().EndsWith(Name.tb_outlookfolder))
                        {
                            c7ebaea06114992ed7eaa0c8abb7fc2fd.Invoke(new Add(Add1), root, strName, 21, 21);
                        }
                        else
                        {
                            // A folder is shown only when at least one file anywhere below it is a
                            // mailbox by name or by content probe; the probe stops at the first
                            // match.
                            string[] subFiles = System.IO.Directory.GetFiles(childrenStr, "*", System.IO.SearchOption.AllDirectories);
                            if (subFiles.Length > 0)
                            {
                                bool isFileExist = false;
                                #region - check to see if folder containers atleast one file -
                                for (int j = 0; j < subFiles.Length; j++)
                                {
                                    if (c513d739a3c3a02d77c26520a3f82abfe == true) break;
                                    string subChild = subFiles[j];
                                    if (subChild.ToLower().EndsWith(Name.cs_mbox) || subChild.ToLower().EndsWith(Name.cs_wab) || subChild.ToLower().EndsWith(Name.cs_mbx) || subChild.ToLower().StartsWith(Name.cs_mbox))
                                    {
                                        isFileExist = true;
                                        break;
                                    }
                                    else
                                    {
                                        bool isMBOX = false;
                                        try
                                        {
                                            isMBOX = isMbox(subChild);
                                        }
                                        catch { }

                                        if (isMBOX == true)
                                        {
                                            isFileExist = true;
                                            break;
                                        }
                                    }
                                }
                                #endregion - check to see if folder containers atleast one file -

                                if (isFileExist == true)
                                {
                                    // Folders with these three names are not shown as nodes of
                                    // their own; their contents are merged under a node of the
                                    // same name in the parent, created only if missing, so several
                                    // such folders share one node.
                                    if (strName != Name.cs_InboxFolder && strName != Name.cs_OutboxFrom7 && strName != Name.cs_SentItemsFolder)
                                    {
                                        // if it is outlook "Inbox" then don't show it as separate node
                                        c7ebaea06114992ed7eaa0c8abb7fc2fd.Invoke(new Add(Add1), root, strName, 21, 21);
                                    }
                                    else
                                    {
                                        #region if folder name is inbox then merge its path to parent path
                                        if (strName.Length > 4)
                                        {
                                            string extn = strName.Substring(strName.Length - 4, 4);
                                            if (String.Compare(extn, Name.cs_dot + Name.cs_mbox1, true) == 0) strName = strName.Replace(Name.cs_dot + Name.cs_mbox1, "");
                                        }

                                        TreeNode tn = null;
                                        // The key is the name after any ".mbox"-style suffix was
                                        // stripped, which lets a folder and its file sibling of
                                        // the same base name end up in one node.
                                        if (!root.Nodes.ContainsKey(strName))
                                        {
                                            c7ebaea06114992ed7eaa0c8abb7fc2fd.Invoke(new Add(Add1), root, strName, 21, 21);
                                            tn = c92542ed4d2f26f24d736f54392ba4521;
                                        }
                                        else tn = root.Nodes[strName];

                                        FillTreeNode(childrenStr, tn);
                                        #endregion
                                    }
                                }
                            }
                        }
                    }
                }

                #endregion - get all sub directories in root -
            }
            catch { }
        }

        /// <summary>
        /// This is the function to fill tree with content whose separator is "/".
        /// </summary>       
        /// <param name="UNIXpath">Actual path to be inserted in the tree.</param>
        /// <param name="root">Root of the treeview.</param>
        private void FillTree(string UNIXpath, System.Windows.Forms.TreeNode root)
        {
            try
            {
                string strLast = string.Empty;
                bool bLast = true;
                do
                {

                    // Only "/" is treated as a separator here, so Windows paths with "\" are added
                    // as a single node.
                    int i = UNIXpath.IndexOf('/', 0);
                    if (i != -1)
                    {
                        bLast = true;
                        strLast = UNIXpath.Substring(0, i);
                    }
                    else
                    {
                        bLast = false;
                        strLast = UNIXpath;
                    }
                    string s = strLast;
                    int imageIndex = 6;
                    // The checks run in this order and the first substring match wins, so a name
                    // containing both a mailbox and a log marker gets image 3. Names matching
                    // nothing keep image 6.
                    if (s.ToLower().Trim().Contains(Name.cs_mbox) || s.ToLower().Trim().Contains(Name.cs_wab) || s.ToLower().Trim().Contains(Name.cs_mbx))
                        imageIndex = 3;
                    else if (s.ToLower().Trim().Contains(Name.cs_nsfFiles))
                        imageIndex = 2;
                    else if (s.ToLower().Trim().Contains(Name.cs_pst))
                        imageIndex = 4;
                    else if (s.ToLower().Trim().Contains(Name.cs_pabFile))
                        imageIndex = 5;
                    else if (s.ToLower().Trim().Contains(Name.cs_pstlog))
                        imageIndex = 8;
                    else if (s.ToLower().Trim().Contains(Name.cs_mboxlog))
                        imageIndex = 17;
                    else if (s.ToLower().Trim().Contains(Name.cs_MsgFile))
                        imageIndex = 13;
                    else if (s.ToLower().Trim().Contains(Name.cs_textFile))
                        imageIndex = 18;

                    TreeNode child = null;
                    // Nodes are looked up by key, so a repeated path segment reuses the existing
                    // child instead of adding a duplicate.
                    if (!root.Nodes.ContainsKey(s))
                    {
                        c7ebaea06114992ed7eaa0c8abb7fc2fd.Invoke(new Add(Add1), root, s, imageIndex, imageIndex);
                        child = c92542ed4d2f26f24d736f54392ba4521;
                    }
                    else
                        child = root.Nodes[s];

                    if (bLast == true)
                    {
                        // Skip past the separator just found; for "Inbox/Sub" with i = 5 this
                        // leaves "Sub", which is handled by a recursive call on the child node. A
                        // trailing "/" leaves an empty rest and ends the loop.
                        strLast = UNIXpath.Remove(0, i + 1);
                        if (strLast.Length > 0)
                        {
                            FillTree(strLast, child);
                            // The recursive call has consumed the rest of the path, so this level
                            // must stop rather than loop again over the same string.
                            break;
                        }
                        else bLast = false;
                    }
                } while (bLast);
            }
            catch { }
        }

        public void FillTree()
        {
            // The temp working folder is emptied on every fill: removed with its contents and
            // created again, so files from an earlier run never remain. Failures here are ignored
            // and filling goes on.
            string tempDirectory = System.IO.Path.GetTempPath();
            tempDirectory += Name.cs_temp;
            #region delete directory if it exists
            try
            {
                bool exists = System.IO.Directory.Exists(tempDirectory);
                if (!exists)
                {
                    System.IO.DirectoryInfo di = System.IO.Directory.CreateDirectory(tempDirectory);
                }
                else
                {
                    System.IO.Directory.Delete(tempDirectory, true);
                    System.IO.Directory.CreateDirectory(tempDirectory);
                }
            }
            catch { }
            #endregion delete directory if it exists

            #region FillTree
            TreeNode root = null;

            try
            {
                // When no files were picked through the open dialog, the whole folder from the
                // path box is scanned; otherwise only the picked files are listed under their
                // common folder.
                if (!c04a7c6c18279818d075bba54ff26415d)
                {
                    c7ebaea06114992ed7eaa0c8abb7fc2fd.Invoke(new Add(Add1), null, strSourceDirectory, 0, 0);
                    root = c92542ed4d2f26f24d736f54392ba4521;
                    FillTreeNode(cae1fbbe55b14322af430f3e036fa4e95.Text, root);
                    ShowTree();
                }
                else
                {
                    string fileNames = string.Empty;
                    string[] filenames = cab50bca02870d2c3d2433c1475beaba8.FileNames;
                    int len = filenames.Length;
                    if (filenames.Length > 0)
                    {
                        // The source folder is taken from the first picked file only; all picked
                        // files come from one dialog and so share a folder.
                        int pos = filenames[0].ToString().LastIndexOf('\\');
                        if (pos != -1)
                        {
                            strSourceDirectory = filenames[0].ToString().Substring(0, pos);
                            c7ebaea06114992ed7eaa0c8abb7fc2fd.Invoke(new Add(Add1), null, strSourceDirectory, 0, 0);
                            root = c92542ed4d2f26f24d736f54392ba4521;

                            for (int i = 0; i < len; i++)
                            {
                                fileNames = filenames[i];
                                string name = string.Empty;
                                int posn = fileNames.ToString().LastIndexOf('\\');
                                if (posn != -1)
                                {
                                    name = fileNames.ToString().Substring(posn + 1);
                                }

                                // Strip a five-character suffix only when it matches exactly, with
                                // case, at the end of the name; shorter names are left as they
                                // are.
                                if (name.Length > 5)
                                {
                                    string exttn = name.Substring(name.Length - 5, 5);
                                    if (exttn == Name.cs_dB) name = name.Replace(Name.cs_dB, "");
                                }

                                c7ebaea06114992ed7eaa0c8abb7fc2fd.Invoke(new Add(Add1), root, name, 22, 22);
                            }
                        }
                        // The first picked file is made the dialog's current file and the
                        // remembered selection, so later steps start from it.
                        cab50bca02870d2c3d2433c1475beaba8.FileName = filenames[0];
                        cb73f45d251956265c1ad57cf188d0f78 = cab50bca02870d2c3d2433c1475beaba8.FileName;
                        ShowTree();
                    } // if files found
                }
            }//try
            catch (System.Exception)
            {
            }
            #endregion filltree
        }

        private void ShowTree()
        {
            try
            {
                // This may be called from the background worker, so when called off the UI thread
                // it re-invokes itself on the UI thread before touching any control.
                if (!c7ebaea06114992ed7eaa0c8abb7fc2fd.InvokeRequired)
                {
                    cfe89880222a2529463e7450eec46db4d.Visible = false;
                    // The stop flag is cleared here so the next fill is not cut short by an
                    // earlier answer.
                    c513d739a3c3a02d77c26520a3f82abfe = false;
                    cc6c4b328bdd101c21886add093ca6f23.Visible = false;
                    c7ebaea06114992ed7eaa0c8abb7fc2fd.Sort();
                    // With at least one node the first root becomes the selection; with an empty
                    // tree the source folder is remembered instead so a path is still available.
                    if (c7ebaea06114992ed7eaa0c8abb7fc2fd.Nodes.Count > 0)
                    {
                        cb73f45d251956265c1ad57cf188d0f78 = c7ebaea06114992ed7eaa0c8abb7fc2fd.Nodes[0].FullPath;
                        c7ebaea06114992ed7eaa0c8abb7fc2fd.ExpandAll();
                        c7ebaea06114992ed7eaa0c8abb7fc2fd.SelectedNode = c7ebaea06114992ed7eaa0c8abb7fc2fd.Nodes[0];
                        c7ebaea06114992ed7eaa0c8abb7fc2fd.Focus();
                    }
                    else
                    {
                        cb73f45d251956265c1ad57cf188d0f78 = strSourceDirectory;
                        c7ebaea06114992ed7eaa0c8abb7fc2fd.ExpandAll();
                        c7ebaea06114992ed7eaa0c8abb7fc2fd.Focus();
                    }
                }
                else
                {
                    this.Invoke(new MethodInvoker(ShowTree), new object[0]);
                }
            }
            catch { }
        }

        /// <summary>
        /// Runs on the worker thread; errors are swallowed so a failed fill never reaches the
        /// worker's completed handler as an error.
        /// </summary>
        private void bgWorkerFillTree_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                FillTree();
            }
            catch { }
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            try
            {
                c563472a09c2cea6be47f3325152e54ef.Clear();
                DialogResult dr;

                if (cae92cd40f02c42ea7e3cbca5235fbd73.Checked == true)
                {
                    cab50bca02870d2c3d2433c1475beaba8.Filter = Name.cs_BinaryFilter;
                }
                else cab50bca02870d2c3d2433c1475beaba8.Filter = Name.cs_AscfilesFilter;

                dr = cab50bca02870d2c3d2433c1475beaba8.ShowDialog();

                if (dr != DialogResult.Cancel)
                {
                    // Marks that files were picked through the dialog, which makes the fill list
                    // those files rather than scan the folder.
                    c04a7c6c18279818d075bba54ff26415d = true;
                    string[] filenames = cab50bca02870d2c3d2433c1475beaba8.FileNames;
                    int len = filenames.Length;
                    if (len > 0)
                    {

                        int pos = filenames[0].ToString().LastIndexOf('\\');
                        if (pos != -1)
                        {
                            string strDir = filenames[0].Substring(0, pos);
                            cae1fbbe55b14322af430f3e036fa4e95.Text = strDir;

                        }
                    }
                }
            }
            catch 
            {
                cc6c4b328bdd101c21886add093ca6f23.Visible = false;
            }
            
        }

        private void ShowWarningMessage(object sender, EventArgs e)
        {
            String message = Name.cs_checkoption1;

            MessageBoxButtons buttons = MessageBoxButtons.YesNo;

            DialogResult result;
            result = System.Windows.Forms.MessageBox.Show(message, c6b5780eb452f7c54997065c97d769388, buttons,
                MessageBoxIcon.Question);
            // Yes sets the flag that makes the tree-filling loops stop; No clears it and the fill
            // goes on.
            if (result == DialogResult.Yes)
                c513d739a3c3a02d77c26520a3f82abfe = true;
            else
                c513d739a3c3a02d77c26520a3f82abfe = false;
        }
        private void cmbSaveAs_SelectedIndexChanged(object sender, EventArgs e)
        {
            c2918bf0b17f7dcbc7ff1bd5d698de8c7 = cd1e9abbfd80a72dfab5bbf30e5f89b80.SelectedIndex;
        }

        private void cmbImportType_SelectedIndexChanged(object sender, EventArgs e)
        {
            cfe4da0d86a465a98367977384fc01871.Enabled = true;
            c939da3b607ee3ec6709cee8c46a65deb.Enabled = true;
            cd1e9abbfd80a72dfab5bbf30e5f89b80.Visible = false;
            cdb2c8f9995e562a0b415ec26f8a189f5.Text = "";
            // Index 0 proposes a single destination file; every other index proposes a dated
            // output folder on the desktop.
            c1337c47ca37ff023861a130677aecb68 = cfe4da0d86a465a98367977384fc01871.SelectedIndex;
            switch (c1337c47ca37ff023861a130677aecb68)
            {
                case 0: c939da3b607ee3ec6709cee8c46a65deb.Enabled = false;
                    cdb2c8f9995e562a0b415ec26f8a189f5.Text = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                    cfef3f9561911a111007f0e8d5a660eb9.InitialDirectory = cdb2c8f9995e562a0b415ec26f8a189f5.Text;
                    c7a65b780cc58414ba2ca9caa21fe042a = Name.cs_pst;
                    DateTime dtTime = DateTime.Now;
                    string strTime = dtTime.ToString("dd-mm-yyyy");
                    // With exactly one source the output is named after it: "Inbox.mbx" loses its
                    // last four characters and becomes "<date>_outport_Inbox". With none or
                    // several a generic dated name is used.
                    if (srcMboxFiles.Count == 1)
                    {
                        string strOutPstFile = string.Empty;
                        int pos = srcMboxFiles[0].ToString().LastIndexOf('\\');
                        if (pos != -1)
                        {
                            strOutPstFile = srcMboxFiles[0].ToString().Substring(pos + 1);
                            // This assumes a four-character extension; a shorter file name would
                            // make Substring throw.
                            strOutPstFile = strOutPstFile.Substring(0, strOutPstFile.Length - 4);
                            strOutPstFile = strTime + "_outport_" + strOutPstFile;
                            cfef3f9561911a111007f0e8d5a660eb9.FileName = strOutPstFile;
                            cdb2c8f9995e562a0b415ec26f8a189f5.Text = cdb2c8f9995e562a0b415ec26f8a189f5.Text + Name.cs_slash + strOutPstFile + Name.cs_extnOFPST;
                        }
                    }
                    else
                    {
                        string strOutPstFile = "_outport" + strTime;
                        cfef3f9561911a111007f0e8d5a660eb9.FileName = strOutPstFile;
                        cdb2c8f9995e562a0b415ec26f8a189f5.Text = cfef3f9561911a111007f0e8d5a660eb9.InitialDirectory + Name.cs_slash + strOutPstFile + Name.cs_extnOFPST;
                    }

                    break;

                default:
                    // Index 5 disables the same control that index 0 disables; all other folder
                    // targets enable it.
                    if (c1337c47ca37ff023861a130677aecb68 == 5)
                        c939da3b607ee3ec6709cee8c46a65deb.Enabled = false;
                    else c939da3b607ee3ec6709cee8c46a65deb.Enabled = true;
                    string strDestDir = string.Empty;
                    DateTime dtCurrentTime = DateTime.Now;
                    string strLocalTime = dtCurrentTime.ToString("dd-mm-yyyy");

                    strDestDir = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                    strDestDir = strDestDir + Name.cs_output_folder + strLocalTime;
                    cdb2c8f9995e562a0b415ec26f8a189f5.Text = strDestDir;
                    c7a65b780cc58414ba2ca9caa21fe042a = Name.cs_nsf;
                    break;
            }
        }
        #endregion functions
    }
}
