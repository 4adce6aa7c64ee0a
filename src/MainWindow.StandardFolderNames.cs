using System.Windows.Forms;
using Localization;

namespace MBOXConverterWizard {
    public partial class MainWindow : Form {
        /// <summary>
        /// Gives the standard folder names (deleted, inbox, outbox, drafts, sent and two more) in
        /// the language chosen in the language combo (folderLanguageIndex). Arguments are ref, so any name
        /// a branch does not assign keeps the caller's value. A language outside 1 to 8 leaves every
        /// name unchanged.
        /// </summary>
        private void LoadStandardFolderNames(ref string headingText, ref string subheadingText, ref string firstLineText, ref string secondLineText, ref string thirdLineText, ref string fourthLineText, ref string fifthLineText) {
            // Language 1 is the only branch that sets thirdLineText. On later languages the caller's third
            // line stands.
            if (folderLanguageIndex == 1) {
                headingText = StringTable.GetString(0x6554);
                subheadingText = StringTable.GetString(0x6577);
                firstLineText = StringTable.GetString(0x658C);
                secondLineText = StringTable.GetString(0x65A3);
                thirdLineText = StringTable.GetString(0x65B6);
                fourthLineText = StringTable.GetString(0x65D5);
                fifthLineText = StringTable.GetString(0x65E2);
            } else if (folderLanguageIndex == 2) {
                headingText = StringTable.GetString(0x6601);
                subheadingText = StringTable.GetString(0x6626);
                firstLineText = StringTable.GetString(0x664B);
                secondLineText = StringTable.GetString(0x6666);
                fourthLineText = StringTable.GetString(0x667B);
                fifthLineText = StringTable.GetString(0x2B67);
            } else if (folderLanguageIndex == 3) {
                headingText = StringTable.GetString(0x6690);
                subheadingText = StringTable.GetString(0x66B3);
                firstLineText = StringTable.GetString(0x66CA);
                secondLineText = StringTable.GetString(0x66E1);
                // This key is also used by languages 5 and 6, so editing its text changes all three
                // languages.
                fourthLineText = StringTable.GetString(0x66F2);
                fifthLineText = StringTable.GetString(0x6703);
            } else if (folderLanguageIndex == 4) {
                headingText = StringTable.GetString(0x6714);
                subheadingText = StringTable.GetString(0x673D);
                firstLineText = StringTable.GetString(0x6762);
                secondLineText = StringTable.GetString(0x6785);
                // This key is also used by language 7.
                fourthLineText = StringTable.GetString(0x6796);
                fifthLineText = StringTable.GetString(0x67AB);
            } else if (folderLanguageIndex == 5) {
                headingText = StringTable.GetString(0x67BE);
                subheadingText = StringTable.GetString(0x67D5);
                firstLineText = StringTable.GetString(0x67E2);
                secondLineText = StringTable.GetString(0x67EF);
                fourthLineText = StringTable.GetString(0x66F2);
                // This key is also used by language 6. A language-specific fifth line needs a new key
                // rather than an edit to this one.
                fifthLineText = StringTable.GetString(0x67FC);
            } else if (folderLanguageIndex == 6) {
                headingText = StringTable.GetString(0x680F);
                subheadingText = StringTable.GetString(0x6834);
                firstLineText = StringTable.GetString(0x6843);
                secondLineText = StringTable.GetString(0x6850);
                fourthLineText = StringTable.GetString(0x66F2);
                fifthLineText = StringTable.GetString(0x67FC);
            } else if (folderLanguageIndex == 7) {
                headingText = StringTable.GetString(0x685B);
                subheadingText = StringTable.GetString(0x686A);
                firstLineText = StringTable.GetString(0x6889);
                secondLineText = StringTable.GetString(0x68A8);
                fourthLineText = StringTable.GetString(0x6796);
                fifthLineText = StringTable.GetString(0x68B3);
            } else if (folderLanguageIndex == 8) {
                headingText = StringTable.GetString(0x68C4);
                subheadingText = StringTable.GetString(0x68D7);
                firstLineText = StringTable.GetString(0x68EA);
                secondLineText = StringTable.GetString(0x68FB);
                fourthLineText = StringTable.GetString(0x6910);
                fifthLineText = StringTable.GetString(0x6923);
            }
        }
    }
}
