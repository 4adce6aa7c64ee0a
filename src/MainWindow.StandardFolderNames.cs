using System.Windows.Forms;
using Localization;

namespace MBOXConverterWizard {
    public partial class MainWindow : Form {
        /// <summary>
        /// Gives the standard folder names (deleted, inbox, outbox, drafts, sent and two more) in
        /// the language of folderLanguageIndex. Arguments are ref, so any name
        /// a branch does not assign keeps the caller's value. A language outside 1 to 8 leaves every
        /// name unchanged.
        /// </summary>
        private void LoadStandardFolderNames(ref string deletedItems, ref string inbox, ref string outbox, ref string drafts, ref string sentItems, ref string otherName1, ref string otherName2) {
            // Language 1 is the only branch that sets sentItems. On later languages the caller's
            // sent items name stands.
            if (folderLanguageIndex == 1) {
                deletedItems = StringTable.GetString(0x6554);
                inbox = StringTable.GetString(0x6577);
                outbox = StringTable.GetString(0x658C);
                drafts = StringTable.GetString(0x65A3);
                sentItems = StringTable.GetString(0x65B6);
                otherName1 = StringTable.GetString(0x65D5);
                otherName2 = StringTable.GetString(0x65E2);
            } else if (folderLanguageIndex == 2) {
                deletedItems = StringTable.GetString(0x6601);
                inbox = StringTable.GetString(0x6626);
                outbox = StringTable.GetString(0x664B);
                drafts = StringTable.GetString(0x6666);
                otherName1 = StringTable.GetString(0x667B);
                otherName2 = StringTable.GetString(0x2B67);
            } else if (folderLanguageIndex == 3) {
                deletedItems = StringTable.GetString(0x6690);
                inbox = StringTable.GetString(0x66B3);
                outbox = StringTable.GetString(0x66CA);
                drafts = StringTable.GetString(0x66E1);
                // This key is also used by languages 5 and 6, so editing its text changes all three
                // languages.
                otherName1 = StringTable.GetString(0x66F2);
                otherName2 = StringTable.GetString(0x6703);
            } else if (folderLanguageIndex == 4) {
                deletedItems = StringTable.GetString(0x6714);
                inbox = StringTable.GetString(0x673D);
                outbox = StringTable.GetString(0x6762);
                drafts = StringTable.GetString(0x6785);
                // This key is also used by language 7.
                otherName1 = StringTable.GetString(0x6796);
                otherName2 = StringTable.GetString(0x67AB);
            } else if (folderLanguageIndex == 5) {
                deletedItems = StringTable.GetString(0x67BE);
                inbox = StringTable.GetString(0x67D5);
                outbox = StringTable.GetString(0x67E2);
                drafts = StringTable.GetString(0x67EF);
                otherName1 = StringTable.GetString(0x66F2);
                // This key is also used by language 6. A name of its own for language 5 needs a new key
                // rather than an edit to this one.
                otherName2 = StringTable.GetString(0x67FC);
            } else if (folderLanguageIndex == 6) {
                deletedItems = StringTable.GetString(0x680F);
                inbox = StringTable.GetString(0x6834);
                outbox = StringTable.GetString(0x6843);
                drafts = StringTable.GetString(0x6850);
                otherName1 = StringTable.GetString(0x66F2);
                otherName2 = StringTable.GetString(0x67FC);
            } else if (folderLanguageIndex == 7) {
                deletedItems = StringTable.GetString(0x685B);
                inbox = StringTable.GetString(0x686A);
                outbox = StringTable.GetString(0x6889);
                drafts = StringTable.GetString(0x68A8);
                otherName1 = StringTable.GetString(0x6796);
                otherName2 = StringTable.GetString(0x68B3);
            } else if (folderLanguageIndex == 8) {
                deletedItems = StringTable.GetString(0x68C4);
                inbox = StringTable.GetString(0x68D7);
                outbox = StringTable.GetString(0x68EA);
                drafts = StringTable.GetString(0x68FB);
                otherName1 = StringTable.GetString(0x6910);
                otherName2 = StringTable.GetString(0x6923);
            }
        }
    }
}
