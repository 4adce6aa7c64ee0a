/*
 * Builds the source tree in folderTree, either by walking a source directory or by listing files
 * picked in the open dialog, and sets the destination path for the chosen output format. FillTree
 * reads filesPicked, which BrowseSourceFiles sets, to decide which source applies. It then calls
 * FillTreeNode to walk directories, while FillTree(string, TreeNode) splits slash-separated paths.
 * Every node is created through folderTree.Invoke on AddTreeNode, which leaves the new node in
 * lastAddedNode for the caller to read right after. The walk polls isScanStopped, which the stop
 * button sets, and ShowTree finishes each scan on the UI thread and clears that flag.
 */
using System;
using System.ComponentModel;
using System.IO;
using Domino;
using System.Security.Cryptography;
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
            // Lists the matching files of sourceDir as leaf nodes under root. It then adds each
            // subdirectory that holds at least one matching file somewhere below it, and recurses
            // into that subdirectory. Any exception, such as access being denied while listing,
            // ends the work for this directory and its remaining entries with no message. Nodes
            // already added stay in the tree.
            try
            {
                string childrenStr = string.Empty;
                #region - get files in root -
                // Only this level is read here; subdirectories are handled by recursion in the
                // second loop, so at every level the file nodes are added before the folder nodes.
                string[] files = System.IO.Directory.GetFiles(sourceDir, "*", System.IO.SearchOption.TopDirectoryOnly);
                for (int i = 0; i < files.Length; i++)
                {
                    // Checked before each entry, so a stop request takes effect between files; a
                    // file that isMbox is already reading is finished first.
                    if (isScanStopped == true) break;
                    childrenStr = files[i].Replace('/', '\\');
                    // When relayRadio is checked, only names ending with Name.cs_pab or
                    // Name.cs_nsf are listed; otherwise the extension tests below apply, plus a
                    // check of the file's content.
                    if (relayRadio.Checked)
                    {
                        if (childrenStr.ToLower().EndsWith(Name.cs_pab) || childrenStr.ToLower().EndsWith(Name.cs_nsf))
                        {
                            #region fill tree for pab and nsf
                            string strName = string.Empty;
                            // strName is the part after the last backslash; if there is none it
                            // stays empty and a node with empty text is added.
                            int lio = childrenStr.LastIndexOf('\\');
                            if (lio != -1) strName = childrenStr.Substring(lio + 1);

                            // Image index 22 marks file nodes and 21 marks folder nodes throughout
                            // this method.
                            folderTree.Invoke(new AddTreeNodeHandler(AddTreeNode), root, strName, 22, 22);
                            #endregion
                        }
                    }
                    else
                    {
                        // The StartsWith test runs on the whole lowercased path, not on the file
                        // name alone.
                        if (childrenStr.ToLower().EndsWith(Name.cs_mbox) || childrenStr.ToLower().EndsWith(Name.cs_wab) || childrenStr.ToLower().EndsWith(Name.cs_mbx) || childrenStr.ToLower().StartsWith(Name.cs_mbox))
                        {
                            #region fill tree for mbox files
                            string strName = string.Empty;
                            int lio = childrenStr.LastIndexOf('\\');
                            if (lio != -1) strName = childrenStr.Substring(lio + 1);

                            folderTree.Invoke(new AddTreeNodeHandler(AddTreeNode), root, strName, 22, 22);
                            #endregion
                        }
                        else
                        {
                            #region check if its mbox file without extension
                            // A file whose name fails the tests above is opened and accepted when
                            // its first line starts with the mbox separator. A file that cannot be
                            // opened or read counts as not mbox rather than stopping the scan.
                            bool isMBOX = false;
                            try
                            {
                                isMBOX = isMbox(childrenStr);
                            }
                            catch { }

                            if (isMBOX == true)
                            {
                                string strName = string.Empty;
                                int lio = childrenStr.LastIndexOf('\\');
                                if (lio != -1) strName = childrenStr.Substring(lio + 1);

                                // A name longer than four characters whose last four match
                                // Name.cs_dot plus Name.cs_mbxFile, ignoring case, loses those
                                // four, so a nine-character name keeps its first five. The
                                // shortened name is also the node's key.
                                if (strName.Length > 4)
                                {
                                    string extn = strName.Substring(strName.Length - 4, 4);

                                    if (String.Compare(extn, Name.cs_dot + Name.cs_mbxFile, true) == 0)
                                    {
                                        strName = strName.Substring(0, strName.Length - 4);
                                    }
                                }

                                folderTree.Invoke(new AddTreeNodeHandler(AddTreeNode), root, strName, 22, 22);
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
                    if (isScanStopped == true) break;
                    childrenStr = dirs[i].Replace('/', '\\');
                    string strName = string.Empty;
                    int lio = childrenStr.LastIndexOf('\\');
                    if (lio != -1) strName = childrenStr.Substring(lio + 1);
                    if (relayRadio.Checked)
                    {
                        // The whole subtree is listed, so a folder is shown only when some file at
                        // any depth below it matches. An inaccessible folder anywhere below makes
                        // GetFiles throw, which reaches the outer catch and skips the remaining
                        // subdirectories of sourceDir.
                        string[] subFiles = System.IO.Directory.GetFiles(childrenStr, "*", System.IO.SearchOption.AllDirectories);
                        if (subFiles.Length > 0)
                        {
                            // The search ends at the first match. If a stop is requested during
                            // the search, isFileExist stays false and the folder is left out.
                            bool isFileExist = false;
                            for (int j = 0; j < subFiles.Length; j++)
                            {
                                if (isScanStopped == true) break;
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
                                folderTree.Invoke(new AddTreeNodeHandler(AddTreeNode), root, strName, 21, 21);
                                // The node added by AddTreeNode is read back from this field, so
                                // the Invoke must finish before it is read; Invoke is synchronous,
                                // which keeps this order.
                                FillTreeNode(childrenStr, lastAddedNode);
                            }
                        }
                    }
                    else
                    {
                        // A folder whose path ends with Name.tb_outlookfolder is added as one
                        // node, with no file check and no recursion, so its contents are not
                        // listed.
                        if (childrenStr.ToLower().EndsWith(Name.tb_outlookfolder))
                        {
                            folderTree.Invoke(new AddTreeNodeHandler(AddTreeNode), root, strName, 21, 21);
                        }
                        else
                        {
                            string[] subFiles = System.IO.Directory.GetFiles(childrenStr, "*", System.IO.SearchOption.AllDirectories);
                            if (subFiles.Length > 0)
                            {
                                bool isFileExist = false;
                                #region - check to see if folder containers atleast one file -
                                for (int j = 0; j < subFiles.Length; j++)
                                {
                                    if (isScanStopped == true) break;
                                    string subChild = subFiles[j];
                                    if (subChild.ToLower().EndsWith(Name.cs_mbox) || subChild.ToLower().EndsWith(Name.cs_wab) || subChild.ToLower().EndsWith(Name.cs_mbx) || subChild.ToLower().StartsWith(Name.cs_mbox))
                                    {
                                        isFileExist = true;
                                        break;
                                    }
                                    else
                                    {
                                        // Uses the same content check as for top-level files; one
                                        // matching file anywhere in the subtree is enough to show
                                        // the folder.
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
                                    if (strName != Name.cs_InboxFolder && strName != Name.cs_OutboxFolder && strName != Name.cs_SentItemsFolder)
                                    {
                                        // if it is outlook "Inbox" then don't show it as separate node
                                        folderTree.Invoke(new AddTreeNodeHandler(AddTreeNode), root, strName, 21, 21);
                                        FillTreeNode(childrenStr, lastAddedNode);
                                    }
                                    else
                                    {
                                        #region if folder name is inbox then merge its path to parent path
                                        // Cuts the same four-character suffix as the file loop
                                        // does, so this key can match a node that was added from a
                                        // file at this level.
                                        if (strName.Length > 4)
                                        {
                                            string extn = strName.Substring(strName.Length - 4, 4);
                                            if (String.Compare(extn, Name.cs_dot + Name.cs_mbxFile, true) == 0) strName = strName.Substring(0, strName.Length - 4);
                                        }

                                        TreeNode tn = null;
                                        // The files of this level were added before this loop, so
                                        // a node with the same key may already exist, for example
                                        // one made from a file whose suffix was cut. In that case
                                        // the folder's contents are nested under that node rather
                                        // than under a duplicate beside it.
                                        if (!root.Nodes.ContainsKey(strName))
                                        {
                                            folderTree.Invoke(new AddTreeNodeHandler(AddTreeNode), root, strName, 21, 21);
                                            tn = lastAddedNode;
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
            // Handles one segment per call and recurses. For "a/b/c" it adds or reuses node "a"
            // under root, then calls itself with "b/c" under that node, and stops once a segment
            // has no slash.
            try
            {
                string strLast = string.Empty;
                bool bLast = true;
                do
                {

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
                    // The first matching test wins and 6 is the default. Each test is a substring
                    // match on the trimmed, lowercased segment, so a segment containing both
                    // Name.cs_mbox and Name.cs_pst gets 3.
                    int imageIndex = 6;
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
                    // Existing children are found by key, which AddTreeNode sets to the text, so a
                    // prefix shared by many paths maps to one node instead of several.
                    if (!root.Nodes.ContainsKey(s))
                    {
                        folderTree.Invoke(new AddTreeNodeHandler(AddTreeNode), root, s, imageIndex, imageIndex);
                        child = lastAddedNode;
                    }
                    else
                        child = root.Nodes[s];

                    // With a trailing slash, as in "a/", the remainder is empty, bLast turns false
                    // and only "a" is added. Otherwise the recursion takes the rest and break
                    // leaves the loop, so the loop body runs exactly once.
                    if (bLast == true)
                    {
                        strLast = UNIXpath.Remove(0, i + 1);
                        if (strLast.Length > 0)
                        {
                            FillTree(strLast, child);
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
            // Each scan starts with an empty folder, Name.cs_temp, under the system temp path; an
            // existing one is deleted with all its contents and then recreated. A failure here is
            // swallowed and the tree is still built.
            string tempDirectory = System.IO.Path.GetTempPath();
            tempDirectory += Name.cs_temp;
            #region delete directory if it exists
            try
            {
                if (!System.IO.Directory.Exists(tempDirectory))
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
                if (!filesPicked)
                {
                    // A null parent makes AddTreeNode add the node at the top level. The root is
                    // labelled with strSourceDirectory, while the walk starts from the path in
                    // sourcePathTextBox.
                    folderTree.Invoke(new AddTreeNodeHandler(AddTreeNode), null, strSourceDirectory, 0, 0);
                    root = lastAddedNode;
                    FillTreeNode(sourcePathTextBox.Text, root);
                    ShowTree();
                }
                else
                {
                    string filePath = string.Empty;
                    // Separators are normalised to backslashes so that the LastIndexOf searches
                    // below find the directory boundary.
                    string[] filenames = Array.ConvertAll(sourceFileDialog.FileNames, f => f.Replace('/', '\\'));
                    int len = filenames.Length;
                    if (filenames.Length > 0)
                    {
                        int pos = filenames[0].LastIndexOf('\\');
                        if (pos != -1)
                        {
                            // The folder of the first picked file becomes both strSourceDirectory
                            // and the root label. Every picked file is then added as a direct
                            // child of that root, whatever folder it is in.
                            strSourceDirectory = filenames[0].Substring(0, pos);
                            folderTree.Invoke(new AddTreeNodeHandler(AddTreeNode), null, strSourceDirectory, 0, 0);
                            root = lastAddedNode;

                            for (int i = 0; i < len; i++)
                            {
                                filePath = filenames[i];
                                string name = string.Empty;
                                int posn = filePath.LastIndexOf('\\');
                                if (posn != -1)
                                {
                                    name = filePath.Substring(posn + 1);
                                }

                                // A name longer than five characters whose last five equal
                                // Name.cs_dB exactly, case included, has every occurrence of
                                // Name.cs_dB removed, not only the trailing one.
                                if (name.Length > 5)
                                {
                                    string exttn = name.Substring(name.Length - 5, 5);
                                    if (exttn == Name.cs_dB) name = name.Replace(Name.cs_dB, "");
                                }

                                folderTree.Invoke(new AddTreeNodeHandler(AddTreeNode), root, name, 22, 22);
                            }
                        }
                        // The first picked file becomes the selected path. If the tree has nodes,
                        // ShowTree then replaces strSelectedPath with the full path of the root
                        // node.
                        sourceFileDialog.FileName = filenames[0];
                        strSelectedPath = sourceFileDialog.FileName;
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
                // When reached from a thread other than the one that owns folderTree, the method
                // calls itself back through Invoke, so the control updates below run on the owning
                // thread.
                if (!folderTree.InvokeRequired)
                {
                    stopScanButton.Visible = false;
                    // Clearing the flag lets the next scan run; otherwise, after a stop, every
                    // loop in FillTreeNode would break at its first entry.
                    isScanStopped = false;
                    detailsGroupBox.Visible = false;
                    folderTree.Sort();
                    if (folderTree.Nodes.Count > 0)
                    {
                        strSelectedPath = folderTree.Nodes[0].FullPath;
                        folderTree.ExpandAll();
                        folderTree.SelectedNode = folderTree.Nodes[0];
                        folderTree.Focus();
                    }
                    else
                    {
                        strSelectedPath = strSourceDirectory;
                        folderTree.ExpandAll();
                        folderTree.Focus();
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
        /// Has the BackgroundWorker DoWork signature; when run that way, FillTree works off the UI
        /// thread, which is why nodes are added through folderTree.Invoke and ShowTree marshals
        /// itself back.
        /// </summary>
        private void ScanFolders(object sender, DoWorkEventArgs e)
        {
            try
            {
                FillTree();
            }
            catch { }
        }

        private void BrowseSourceFiles(object sender, EventArgs e)
        {
            try
            {
                DialogResult dr;

                if (profileCheckBox.Checked == true)
                {
                    sourceFileDialog.Filter = Name.cs_BinaryFilter;
                }
                else sourceFileDialog.Filter = Name.cs_AscfilesFilter;

                dr = sourceFileDialog.ShowDialog();

                // Any result other than Cancel counts as a selection. folders is emptied and
                // filesPicked is set, so the next FillTree lists the picked files instead of
                // walking a directory.
                if (dr != DialogResult.Cancel)
                {
                    folders.Clear();
                    filesPicked = true;
                    string[] filenames = Array.ConvertAll(sourceFileDialog.FileNames, f => f.Replace('/', '\\'));
                    int len = filenames.Length;
                    if (len > 0)
                    {

                        int pos = filenames[0].LastIndexOf('\\');
                        if (pos != -1)
                        {
                            // With no backslash in the first file name, the source box keeps its
                            // previous text.
                            sourcePathTextBox.Text = filenames[0].Substring(0, pos);

                        }
                    }
                }
            }
            catch 
            {
                detailsGroupBox.Visible = false;
            }
            
        }

        private void OnStopScanClicked(object sender, EventArgs e)
        {
            String message = Name.cs_StopScanQuestion;

            MessageBoxButtons buttons = MessageBoxButtons.YesNo;

            DialogResult result;
            result = System.Windows.Forms.MessageBox.Show(message, messageTitle, buttons,
                MessageBoxIcon.Question);
            // The loops in FillTreeNode poll this flag between entries. Yes stops the walk at the
            // next check, and No sets it back to false.
            if (result == DialogResult.Yes)
                isScanStopped = true;
            else
                isScanStopped = false;
        }
        private void OnItemComboChanged(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected, and that value is stored as it is.
            saveAsIndex = itemCombo.SelectedIndex;
        }

        private void cmbImportType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Each change first enables both combos, hides itemCombo and clears the destination;
            // the format index then rebuilds the destination from the desktop folder.
            formatCombo.Enabled = true;
            folderCombo.Enabled = true;
            itemCombo.Visible = false;
            DestinationTextBox.Text = "";
            formatIndex = formatCombo.SelectedIndex;
            // Index 0 gives a single output file path ending in Name.cs_extnOFPST; every other
            // index gives a dated output folder.
            switch (formatIndex)
            {
                case 0: folderCombo.Enabled = false;
                    DestinationTextBox.Text = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                    saveFileDialog.InitialDirectory = DestinationTextBox.Text;
                    strOutputExtension = Name.cs_pst;
                    string strTime = DateTime.Now.ToString("dd-MM-yyyy");
                    // With exactly one source the output is named after it: "Inbox.mbx" loses its
                    // extension and becomes "<date>_outport_Inbox". With none or several a generic
                    // dated name is used.
                    if (srcMboxFiles.Count == 1)
                    {
                        string strOutPstFile = string.Empty;
                        // If the stored source has no backslash, no name is built and the
                        // destination stays the bare desktop path.
                        int pos = srcMboxFiles[0].ToString().LastIndexOf('\\');
                        if (pos != -1)
                        {
                            strOutPstFile = srcMboxFiles[0].ToString().Substring(pos + 1);
                            // GetFileNameWithoutExtension drops only the last extension, so
                            // "name.x.y" becomes "name.x".
                            strOutPstFile = System.IO.Path.GetFileNameWithoutExtension(strOutPstFile);
                            strOutPstFile = strTime + "_outport_" + strOutPstFile;
                            saveFileDialog.FileName = strOutPstFile;
                            DestinationTextBox.Text = DestinationTextBox.Text + Name.cs_slash + strOutPstFile + Name.cs_extnOFPST;
                        }
                    }
                    else
                    {
                        // With zero or several sources, the name is "_outport" followed directly
                        // by the ten-character dd-MM-yyyy date, with no separator between them.
                        string strOutPstFile = "_outport" + strTime;
                        saveFileDialog.FileName = strOutPstFile;
                        DestinationTextBox.Text = saveFileDialog.InitialDirectory + Name.cs_slash + strOutPstFile + Name.cs_extnOFPST;
                    }

                    break;

                default:
                    // Index 5 disables folderCombo; every other non-zero index leaves it enabled.
                    if (formatIndex == 5)
                        folderCombo.Enabled = false;
                    else folderCombo.Enabled = true;
                    string strDestDir = string.Empty;
                    string strLocalTime = DateTime.Now.ToString("dd-MM-yyyy");

                    strDestDir = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                    // The desktop path, Name.cs_output_folder and the date are joined with no
                    // separator added here, so any separator must come from Name.cs_output_folder.
                    strDestDir = strDestDir + Name.cs_output_folder + strLocalTime;
                    DestinationTextBox.Text = strDestDir;
                    strOutputExtension = Name.cs_nsf;
                    break;
            }
        }
        #endregion functions

        /// <summary>
        /// Matches AddTreeNode so it can be passed to Control.Invoke, which runs it on the thread
        /// that owns folderTree and waits for it to return.
        /// </summary>
        private delegate void AddTreeNodeHandler(TreeNode parent, string text, int imageIndex, int selectedImageIndex);

        /// <summary>
        /// Adds a node keyed by its text under parent, or as a root when parent is null; the new
        /// node is left in lastAddedNode for the caller.
        /// </summary>
        private void AddTreeNode(TreeNode parent, string text, int imageIndex, int selectedImageIndex)
        {
            TreeNode node = new TreeNode(text, imageIndex, selectedImageIndex);
            // Using the text as the key is what lets the ContainsKey and key-indexer lookups in
            // FillTree and FillTreeNode find earlier nodes. Siblings with equal text share a key,
            // and the indexer returns the first of them.
            node.Name = text;
            if (parent == null)
                folderTree.Nodes.Add(node);
            else
                parent.Nodes.Add(node);
            // Valid only until the next call, so each caller reads it right after its Invoke
            // returns and before any other node is added.
            lastAddedNode = node;
        }

        /// <summary>
        /// True when the file starts with an mbox "From " separator line.
        /// </summary>
        private static bool isMbox(string path)
        {
            // Errors in opening or reading are not caught here; both callers wrap the call and
            // treat an exception as false.
            using (StreamReader reader = new StreamReader(path))
            {
                string line = reader.ReadLine();
                // An empty file has a null first line and so returns false. The prefix test is
                // case-sensitive, so a line starting "from " does not match.
                return line != null && line.StartsWith("From ");
            }
        }
    }
}
