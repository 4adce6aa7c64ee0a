using System;
using System.Windows.Forms;

namespace MBOXConverterWizard
{
    public partial class MainWindow
    {
        /// <summary>
        /// A message box owned by a hidden topmost form, shown on the window's own thread, so that
        /// a message from a worker thread comes up in front of the window.
        /// </summary>
        internal static class TopMostMessageBox
        {
            public static DialogResult Show(string text, string caption)
            {
                return Show(text, caption, MessageBoxButtons.OK);
            }

            public static DialogResult Show(string text, string caption, MessageBoxButtons buttons)
            {
                Form window = Application.OpenForms.Count > 0 ? Application.OpenForms[0] : null;
                if (window != null && window.InvokeRequired)
                {
                    return (DialogResult)window.Invoke(new Func<DialogResult>(() => Show(text, caption, buttons)));
                }
                using (Form topmostForm = new Form())
                {
                    topmostForm.TopMost = true;
                    return MessageBox.Show(topmostForm, text, caption, buttons);
                }
            }
        }
    }
}
