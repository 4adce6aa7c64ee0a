/*
 * Event handlers for a wizard form's source-selection step. A radio pair picks a fixed folder or a
 * user-chosen one; a radio pair of source kinds shows or hides the fixed-folder option; a folder
 * dialog sets a custom path; and tree checks spread to child nodes. Selecting a source keeps the
 * path text box and strSourceDirectory equal, and a new folder also clears folders and
 * filesPicked. Link labels hand a string to the shell, the export button follows the grid's row
 * count, and closing the form raises both stop flags.
 */
using System;
using System.Text;
using System.Data;


using System.Windows.Forms;
using System.Diagnostics;

using System.ComponentModel;
using Aspose.Email.Mapi;
using Localization;

namespace MBOXConverterWizard
{
	public partial class MainWindow : Form
	{
		void OnHelpLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
		
		}
		
		void OnSupportLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
		
		}
		
		void OnWebsiteLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
		
		}
		
		void BrowseSourceFolder(object sender, System.EventArgs e)
		{
			try
			{
                // FolderSelect.FolderSelectDialog returns a nullable bool from ShowDialog, so it
                // is compared with true rather than used directly as a condition.
                FolderSelect.FolderSelectDialog f = new FolderSelect.FolderSelectDialog();
                // Only a confirmed choice clears the list, updates the path and resets the
                // pending-changes flag; a cancel leaves the old path and list in place.
                if (f.ShowDialog() == true)
                {   
                    this.folders.Clear();
                    this.sourcePathTextBox.Text = f.FileName;
                    filesPicked = false;
                    strSourceDirectory = f.FileName;
                }
            }
            catch
            {
                // Any exception from creating or showing the dialog is swallowed, and the only
                // visible result is that the details group box is hidden.
                detailsGroupBox.Visible = false;  
            }         		
		}
		
		void OnFormShown(object sender, System.EventArgs e)
		{
		
		}
		
		void OnFolderNodeCheck(object sender, TreeViewEventArgs e)
		{
			// The node is expanded whether it was checked or unchecked, so the children whose
			// state changes below are on screen.
			e.Node.ExpandAll(); 
			
			// A leaf node has no children to update, so only its own check state changes.
			if (e.Node.Nodes.Count > 0)
			{
				if (e.Node.Checked == true)
				{
					CheckChildNodes(e.Node);
				}
				else
				{
					UncheckChildNodes(e.Node);
				}
			}
		}
		
		void UncheckChildNodes(TreeNode itm)
		{
			// Each direct child copies the parent's current Checked value. If this handler is
			// attached to the tree's check event, each assignment raises it again for that child,
			// which carries the state down to grandchildren.
			foreach (TreeNode par in itm.Nodes)
            {
                par.Checked = itm.Checked;
            }
		}
		
		void CheckChildNodes(TreeNode itm)
		{
			// This body is the same as UncheckChildNodes: the children take whatever state the
			// parent now has, so either branch gives the same result.
			foreach (TreeNode par in itm.Nodes)
            {
                par.Checked = itm.Checked;
            }
		}
		
		void OnNextClicked(object sender, EventArgs e)
		{
			
		}
		
		void OnBackClicked(object sender, EventArgs e)
		{
			
		}
		
		void OnCancelClicked(object sender, EventArgs e)
		{
			
		}
		
		void OnFinishClicked(object sender, EventArgs e)
		{
			
		}
		
		void OnAboutClicked(object sender, EventArgs e)
		{
			
		}
		
		void OnOptionsClicked(object sender, EventArgs e)
		{
			
		}
		
		void OnPanelPaint(object sender, PaintEventArgs e)
		{
			
		}
		
		void OnStepChanged(object sender, EventArgs e)
		{
			
		}
		
		void OnPageChanged(object sender, EventArgs e)
		{
			
		}
		
		void OnHeaderPaint(object sender, PaintEventArgs e)
		{
			
		}
		
		void OnSizeChanged(object sender, EventArgs e)
		{
			
		}
		
		void OnFooterPaint(object sender, PaintEventArgs e)
		{
			
		}
		
		void OnBannerPaint(object sender, PaintEventArgs e)
		{
			
		}
		
		void OnStepPaint(object sender, PaintEventArgs e)
		{
			
		}
		
		void OnActivated(object sender, EventArgs e)
		{
			
		}
		
		void OnSidebarPaint(object sender, PaintEventArgs e)
		{
			
		}
		
		void OnFormClosing(object sender, CancelEventArgs e)
		{
			
		}
		
		void OnDeactivated(object sender, EventArgs e)
		{
			
		}
		
		void OnVisibleChanged(object sender, EventArgs e)
		{
			
		}
		
		void OnLoadComplete(object sender, EventArgs e)
		{
			
		}
		
		void OnEnterPressed(object sender, EventArgs e)
		{
			
		}
		
		void OnTick(object sender, EventArgs e)
		{
			
		}
		
		void OnLogoPaint(object sender, PaintEventArgs e)
		{
			
		}
		
		void OnTimerElapsed(object sender, EventArgs e)
		{
			
		}
		
		void OnRefreshRequested(object sender, EventArgs e)
		{
			
		}
		
		void OnDoubleClick(object sender, EventArgs e)
		{
			
		}
		
		void OnMouseEnter(object sender, EventArgs e)
		{
			
		}
		
		void OnMouseLeave(object sender, EventArgs e)
		{
			
		}
		
		void OnKeyDownHandled(object sender, EventArgs e)
		{
			
		}
		
		void OnTextChangedHandled(object sender, EventArgs e)
		{
			
		}
		
		void OpenDocsLink(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// The target comes from StringTable by numeric key and goes to Process.Start, so the
			// shell opens it with the default handler for that kind of string.
			Process.Start(new System.Diagnostics.ProcessStartInfo(StringTable.GetString(15384)));
		}
		
		void OpenDownloadsLink(object sender, LinkLabelLinkClickedEventArgs e)
		{
			Process.Start(new System.Diagnostics.ProcessStartInfo(StringTable.GetString(16766)));
		}
		
		void OpenSupportLink(object sender, LinkLabelLinkClickedEventArgs e)
		{
			Process.Start(new System.Diagnostics.ProcessStartInfo(StringTable.GetString(5805)));
		}
		
		void OnHelpRequested(object sender, EventArgs e)
		{
			
		}
		
		void OpenLinkInBrowser(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// The target is whatever text the optionsLink label shows, so changing that label's
			// text changes where the click leads.
			Process.Start(new System.Diagnostics.ProcessStartInfo(optionsLink.Text));
		}
		
		void ApplySourceLabel(object sender, EventArgs e)
		{
			// The default folder is the one HandleWindowLoad found; choosing it drops any picked
			// files and turns the browse buttons off.
			if (defaultFolderRadio.Checked)
			{
				folders.Clear();
				// pathLabel's text is the source, so path box, directory field and label stay
				// equal until the user picks another option.
				sourcePathTextBox.Text = pathLabel.Text;
				filesPicked = false;
				strSourceDirectory = pathLabel.Text;
				browseButton.Enabled = false;
				browseFilesButton.Enabled = false;
			}
		}
		
		void ResetSourceInput(object sender, EventArgs e)
		{
			if (customFolderRadio.Checked)
			{
				// Unlike ApplySourceLabel, this clears only the path and directory; folders and
				// filesPicked keep their values until a folder is browsed.
				sourcePathTextBox.Text = "";
				strSourceDirectory = "";
				browseButton.Enabled = true;
				browseFilesButton.Enabled = true;
			}
		}
		
		void ShowSourceOptions(object sender, EventArgs e)
		{
			if (keepRadio.Checked)
			{
				// Only the radio and label are made visible again; the selected radio is not
				// changed, so customFolderRadio stays checked if HideSourceOptions checked it.
				defaultFolderRadio.Visible = true;
				pathLabel.Visible = true;
			}
		}
		
		void HideSourceOptions(object sender, EventArgs e)
		{
			// The second source kind lists only .pab/.nsf files, which are not in the default
			// mail folder, so the source is always a folder of the user's choice.
			if (relayRadio.Checked)
			{
				defaultFolderRadio.Visible = false;
				pathLabel.Visible = false;
				// Checking the custom radio unchecks the default one in the same group, so no
				// hidden option is left selected.
				customFolderRadio.Checked = true;
			}
		}
		
		void UpdateActionButton(object sender, EventArgs e)
		{
			// Example: with 0 rows the button is disabled, and with 1 or more it is enabled.
			exportButton.Enabled = rowsGrid.Rows.Count > 0;
		}
		
		void OnNotesRadioChanged(object sender, EventArgs e)
		{
			
		}
		
		void InitializeDateOptions(object sender, EventArgs e)
		{
			
		}
		
		void ResetDateOptions(object sender, EventArgs e)
		{
			
		}
		
		void MainWindow_Activated(object sender, EventArgs e)
		{
			
		}
		
		void MainWindow_FormClosing(object sender, FormClosingEventArgs e)
		{
			// A running job stops after its current file.
			isCancelClicked = true;
			// e.Cancel is never set, so the form still closes; the two flags only signal work that
			// reads them.
			isScanStopped = true;
		}
		
		void MainWindow_ResizeBegin(object sender, EventArgs e)
		{
			
		}
		
		void MainWindow_ResizeEnd(object sender, EventArgs e)
		{
			
		}
		
		void MainWindow_SizeChanged(object sender, EventArgs e)
		{
			
		}
	}
}
