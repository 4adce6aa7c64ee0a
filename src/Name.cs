/*
 * Compile-time string constants used by name: file extensions with and without the leading dot,
 * mailbox folder names, file-dialog filters, a prompt text and path pieces.
 */
namespace MBOXConverterWizard
{
    public partial class MainWindow
    {
        /// <summary>
        /// File name endings, folder names and dialog texts used by the source tree and the file
        /// dialogs. Nested, so that it hides Control.Name inside MainWindow.
        /// </summary>
        internal new static class Name
        {
            public const string cs_pab = ".pab";
            public const string cs_nsf = ".nsf";
            public const string cs_mbox = ".mbox";
            public const string cs_wab = ".wab";
            public const string cs_mbx = ".mbx";
            /// <summary>
            /// The dotless endings (cs_mbxFile, cs_nsfFiles, cs_pabFile, cs_MsgFile, cs_textFile)
            /// need cs_dot between a base name and themselves.
            /// </summary>
            public const string cs_dot = ".";
            public const string cs_mbxFile = "mbx";
            public const string cs_InboxFolder = "Inbox";
            public const string cs_OutboxFolder = "Outbox";
            public const string cs_SentItemsFolder = "Sent";
            public const string tb_outlookfolder = ".olk";
            public const string cs_nsfFiles = "nsf";
            public const string cs_pst = ".pst";
            public const string cs_pabFile = "pab";
            public const string cs_pstlog = "pstlog";
            public const string cs_mboxlog = "mboxlog";
            public const string cs_MsgFile = "msg";
            public const string cs_textFile = "txt";
            public const string cs_temp = "MboxTemp";
            /// <summary>
            /// The same text as cs_mbox, just as cs_extnOFPST equals cs_pst.
            /// </summary>
            public const string cs_dB = ".mbox";
            /// <summary>
            /// Filters are description|pattern pairs: cs_BinaryFilter is one pair matching every
            /// file, and cs_AscfilesFilter is two pairs.
            /// </summary>
            public const string cs_BinaryFilter = "Mailbox files|*.*";
            public const string cs_AscfilesFilter = "Mailbox files (*.mbox;*.mbx)|*.mbox;*.mbx|All files|*.*";
            public const string cs_StopScanQuestion = "Do you want to stop the scan?";
            public const string cs_slash = "\\";
            public const string cs_extnOFPST = ".pst";
            /// <summary>
            /// The leading backslash lets it go straight after a folder path, so Mail +
            /// cs_output_folder gives Mail\Output_.
            /// </summary>
            public const string cs_output_folder = "\\Output_";
        }
    }
}
