// Stands in for FolderSelect.FolderSelectDialog (a folder picker): a small replacement
// over System.Windows.Forms.FolderBrowserDialog with the members the code calls.
using System.Windows.Forms;

namespace FolderSelect
{
    public class FolderSelectDialog
    {
        public string FileName { get; private set; }

        // true when the user confirmed a folder; FileName then holds its path
        public bool ShowDialog()
        {
            using (var dialog = new FolderBrowserDialog())
            {
                if (dialog.ShowDialog() != DialogResult.OK)
                    return false;
                FileName = dialog.SelectedPath;
                return true;
            }
        }
    }
}
