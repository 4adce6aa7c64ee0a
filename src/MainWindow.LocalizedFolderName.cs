/*
 * Translates the ending of a path between one language's names and a set of shared keys, and
 * returns the name that the language selected by folderLanguageIndex gives the matched key.
 * GetLocalizedFolderName picks one of eight branches by folderLanguageIndex. Each branch first
 * rewrites strPath, through its ref parameter, to a shared key when the path ends with one of that
 * language's names. It then tests the possibly rewritten path against the shared keys to choose
 * the name to return. Every name and key comes from StringTable.GetString, so matches follow
 * whatever text the loaded table holds for each id. The method reads folderLanguageIndex without
 * changing it, and it reaches the caller's variable only through strPath.
 */
using System;
using System.Text;
using Localization;

namespace MBOXConverterWizard
{
    public partial class MainWindow : System.Windows.Forms.Form
    {
        /// <summary>
        /// Maps a trailing name in strPath to its name in the language of folderLanguageIndex (1 to 8)
        /// uses, and returns that name. strPath is passed by ref because, when it ends with one
        /// of the group's names, the whole string is replaced by the matching shared key, not just
        /// its ending. The caller sees the replaced value. A null strPath throws on the first
        /// EndsWith for languages 1 to 8.
        /// </summary>
        private string GetLocalizedFolderName(ref string strPath)
        {
            // Stays empty when folderLanguageIndex is outside 1 to 8 or the second pass finds no key,
            // so callers must read an empty result as "no target name". For a language outside 1 to 8,
            // strPath is also left exactly as passed in.
            string strTemp = string.Empty;
            // Every language runs the same two passes with its own name table. Some names appear in
            // more than one language: 26354 in 3, 5 and 6, 26518 in 4 and 7, and 26620 in
            // languages 5 and 6. Editing one of those entries changes every language that uses it.
            if (folderLanguageIndex == 1)
            {
                // First pass, a case-sensitive suffix test against this language's names. On a hit,
                // strPath becomes the shared key for that slot. Only the first hit in the chain
                // counts, so a name that ends with another name in the list has to be tested
                // before it.
                if (strPath.EndsWith(StringTable.GetString(25940)) == true)
                    strPath = StringTable.GetString(24938);
                else if (strPath.EndsWith(StringTable.GetString(25975)) == true)
                    strPath = StringTable.GetString(24036);
                else if (strPath.EndsWith(StringTable.GetString(25996)) == true)
                    strPath = StringTable.GetString(24965);
                else if (strPath.EndsWith(StringTable.GetString(26019)) == true)
                    strPath = StringTable.GetString(24978);
                else if (strPath.EndsWith(StringTable.GetString(26038)) == true)
                    strPath = StringTable.GetString(24991);
                else if (strPath.EndsWith(StringTable.GetString(26082)) == true)
                    strPath = StringTable.GetString(25029);
                else if (strPath.EndsWith(StringTable.GetString(26069)) == true)
                    strPath = StringTable.GetString(25012);
                else if (strPath.EndsWith(StringTable.GetString(26940)) == true)
                    strPath = StringTable.GetString(25057);
                else if (strPath.EndsWith(StringTable.GetString(26951)) == true)
                    strPath = StringTable.GetString(25046);
                // The second pass must come after the first, because it reads the value the first
                // pass may have just written. A path ending in one of this language's names therefore
                // comes back as that same name. A path that already ends in a shared key is mapped
                // forward to this language's name. Worked case: a path ending in the text of 25940 is
                // replaced by the text of 24938, and the method then returns the text of 25940
                // again. Unlike the first pass, the path is lowercased here using the current
                // culture, so its letter case only matters when the key text itself has capitals.
                if (strPath.ToLower().EndsWith(StringTable.GetString(24938)) == true)
                    strTemp = StringTable.GetString(25940);
                else if (strPath.ToLower().EndsWith(StringTable.GetString(24036)) == true)
                    strTemp = StringTable.GetString(25975);
                else if (strPath.ToLower().EndsWith(StringTable.GetString(24965)) == true)
                    strTemp = StringTable.GetString(25996);
                else if (strPath.ToLower().EndsWith(StringTable.GetString(24978)) == true)
                    strTemp = StringTable.GetString(26019);
                else if (strPath.ToLower().EndsWith(StringTable.GetString(24991)) == true || strPath.ToLower().EndsWith(StringTable.GetString(25068)) == true)
                    strTemp = StringTable.GetString(26038);
                else if (strPath.ToLower().EndsWith(StringTable.GetString(25029)) == true)
                    strTemp = StringTable.GetString(26082);
                else if (strPath.ToLower().EndsWith(StringTable.GetString(25012)) == true)
                    strTemp = StringTable.GetString(26069);
                else if (strPath.ToLower().EndsWith(StringTable.GetString(25057)) == true)
                    strTemp = StringTable.GetString(26940);
                else if (strPath.ToLower().EndsWith(StringTable.GetString(25046)) == true)
                    strTemp = StringTable.GetString(26951);
            }
            else if (folderLanguageIndex == 2)
            {
                // Language 2 uses the same two passes. Slot 25029 is named by 11111 here, and that id
                // must stay paired with the same key in the second pass below.
                if (strPath.EndsWith(StringTable.GetString(26113)) == true)
                    strPath = StringTable.GetString(24938);
                else if (strPath.EndsWith(StringTable.GetString(26150)) == true)
                    strPath = StringTable.GetString(24036);
                else if (strPath.EndsWith(StringTable.GetString(26187)) == true)
                    strPath = StringTable.GetString(24965);
                else if (strPath.EndsWith(StringTable.GetString(26214)) == true)
                    strPath = StringTable.GetString(24978);
                else if (strPath.EndsWith(StringTable.GetString(26968)) == true)
                    strPath = StringTable.GetString(24991);
                else if (strPath.EndsWith(StringTable.GetString(11111)) == true)
                    strPath = StringTable.GetString(25029);
                else if (strPath.EndsWith(StringTable.GetString(26235)) == true)
                    strPath = StringTable.GetString(25012);
                else if (strPath.EndsWith(StringTable.GetString(27001)) == true)
                    strPath = StringTable.GetString(25057);
                else if (strPath.EndsWith(StringTable.GetString(27014)) == true)
                    strPath = StringTable.GetString(25046);
                // Each name returned in this chain must be the one tested for the same key in the
                // first pass above. Otherwise a path that already holds a name would come back
                // with a different one.
                if (strPath.ToLower().EndsWith(StringTable.GetString(24938)) == true)
                {
                    // Key 24938 is tested first, so if the lowercased text of a later key also
                    // ended with the text of 24938, a path ending in that later key would return
                    // this name instead. Worked case: a path ending in the text of 26113 became
                    // 24938 above, matches here, and comes back as 26113.
                    strTemp = StringTable.GetString(26113);
                }
                else if (strPath.ToLower().EndsWith(StringTable.GetString(24036)) == true)
                {
                    // Reached only when the lowercased path does not end with the text of 24938.
                    // This pairs with the first-pass test for 26150, which writes key 24036.
                    strTemp = StringTable.GetString(26150);
                }
                else if (strPath.ToLower().EndsWith(StringTable.GetString(24965)) == true)
                {
                    // Both chains list the slots in the same order, so the third test here pairs
                    // with the third test above, 26187 for key 24965.
                    strTemp = StringTable.GetString(26187);
                }
                else if (strPath.ToLower().EndsWith(StringTable.GetString(24978)) == true)
                {
                    // If the first pass found nothing, strPath is still the caller's text. It
                    // reaches this test only when its lowercased form ends with none of the three
                    // earlier keys.
                    strTemp = StringTable.GetString(26214);
                }
                else if (strPath.ToLower().EndsWith(StringTable.GetString(24991)) == true || strPath.ToLower().EndsWith(StringTable.GetString(25068)) == true)
                {
                    // Two shared keys, 24991 and 25068, lead to this one name. The first pass only
                    // ever writes 24991, so 25068 is reached only when strPath already ended with
                    // it.
                    strTemp = StringTable.GetString(26968);
                }
                else if (strPath.ToLower().EndsWith(StringTable.GetString(25029)) == true)
                {
                    // A path that ends with the text of key 25029 and with none of the names above
                    // keeps its text through the first pass and lands here. The result is 11111,
                    // and strPath comes back unchanged.
                    strTemp = StringTable.GetString(11111);
                }
                else if (strPath.ToLower().EndsWith(StringTable.GetString(25012)) == true)
                {
                    // Key 25012 comes after 25029 in this chain, matching the first pass, which
                    // tests 11111 before 26235.
                    strTemp = StringTable.GetString(26235);
                }
                else if (strPath.ToLower().EndsWith(StringTable.GetString(25057)) == true)
                {
                    // Key 25057 returns 27001. Like every key here, it is compared after
                    // lowercasing strPath, while the first-pass test for 27001 compared the path
                    // exactly as given.
                    strTemp = StringTable.GetString(27001);
                }
                else if (strPath.ToLower().EndsWith(StringTable.GetString(25046)) == true)
                {
                    // If the first pass wrote a key whose text holds capitals, the lowercased path
                    // can miss every key in this chain. In that case strTemp stays empty even
                    // though strPath was rewritten.
                    strTemp = StringTable.GetString(27014);
                }
            }
            else if (folderLanguageIndex == 3)
            {
                // Language 3 also tests 26354, which languages 5 and 6 test for the same key 25012.
                if (strPath.EndsWith(StringTable.GetString(27025)) == true)
                    strPath = StringTable.GetString(24938);
                else if (strPath.EndsWith(StringTable.GetString(26291)) == true)
                    strPath = StringTable.GetString(24036);
                else if (strPath.EndsWith(StringTable.GetString(26314)) == true)
                    strPath = StringTable.GetString(24965);
                else if (strPath.EndsWith(StringTable.GetString(26337)) == true)
                    strPath = StringTable.GetString(24978);
                else if (strPath.EndsWith(StringTable.GetString(27062)) == true)
                    strPath = StringTable.GetString(24991);
                else if (strPath.EndsWith(StringTable.GetString(26371)) == true)
                    strPath = StringTable.GetString(25029);
                else if (strPath.EndsWith(StringTable.GetString(26354)) == true)
                    strPath = StringTable.GetString(25012);
                else if (strPath.EndsWith(StringTable.GetString(27099)) == true)
                    strPath = StringTable.GetString(25057);
                else if (strPath.EndsWith(StringTable.GetString(27116)) == true)
                    strPath = StringTable.GetString(25046);
                // Second pass for language 3. It runs whether or not the first pass matched. With
                // no match, strPath is unchanged and is tested against the shared keys as passed
                // in.
                if (strPath.ToLower().EndsWith(StringTable.GetString(24938)) == true)
                {
                    // 27025 is both the first name tested above and the name returned for 24938,
                    // so a path ending in it yields that same text as the result.
                    strTemp = StringTable.GetString(27025);
                }
                else if (strPath.ToLower().EndsWith(StringTable.GetString(24036)) == true)
                {
                    strTemp = StringTable.GetString(26291);
                }
                else if (strPath.ToLower().EndsWith(StringTable.GetString(24965)) == true)
                {
                    strTemp = StringTable.GetString(26314);
                }
                else if (strPath.ToLower().EndsWith(StringTable.GetString(24978)) == true)
                {
                    strTemp = StringTable.GetString(26337);
                }
                else if (strPath.ToLower().EndsWith(StringTable.GetString(24991)) == true || strPath.ToLower().EndsWith(StringTable.GetString(25068)) == true)
                {
                    // The || test short-circuits, so the 25068 check runs only when the lowercased
                    // path does not end with the text of 24991. Either way, language 3 returns
                    // 27062.
                    strTemp = StringTable.GetString(27062);
                }
                else if (strPath.ToLower().EndsWith(StringTable.GetString(25029)) == true)
                {
                    // Key 25029 returns 26371, a name only language 3 uses for this slot, whereas
                    // languages 5 and 6 share one.
                    strTemp = StringTable.GetString(26371);
                }
                else if (strPath.ToLower().EndsWith(StringTable.GetString(25012)) == true)
                {
                    // 26354 is returned here for key 25012, and languages 5 and 6 return that same
                    // id. A caller that sees this result therefore cannot tell from it which of
                    // the three languages was active.
                    strTemp = StringTable.GetString(26354);
                }
                else if (strPath.ToLower().EndsWith(StringTable.GetString(25057)) == true)
                {
                    strTemp = StringTable.GetString(27099);
                }
                else if (strPath.ToLower().EndsWith(StringTable.GetString(25046)) == true)
                {
                    // If no key matched, language 3 returns an empty string. strPath then holds
                    // either the caller's text or a key written by the first pass.
                    strTemp = StringTable.GetString(27116);
                }
            }
            else if (folderLanguageIndex == 4)
            {
                // Language 4 shares 26518 with language 7, both for key 25012.
                if (strPath.EndsWith(StringTable.GetString(26388)) == true)
                    strPath = StringTable.GetString(24938);
                else if (strPath.EndsWith(StringTable.GetString(26429)) == true)
                    strPath = StringTable.GetString(24036);
                else if (strPath.EndsWith(StringTable.GetString(26466)) == true)
                    strPath = StringTable.GetString(24965);
                else if (strPath.EndsWith(StringTable.GetString(26501)) == true)
                    strPath = StringTable.GetString(24978);
                else if (strPath.EndsWith(StringTable.GetString(27131)) == true)
                    strPath = StringTable.GetString(24991);
                else if (strPath.EndsWith(StringTable.GetString(26539)) == true)
                    strPath = StringTable.GetString(25029);
                else if (strPath.EndsWith(StringTable.GetString(26518)) == true)
                    strPath = StringTable.GetString(25012);
                else if (strPath.EndsWith(StringTable.GetString(27168)) == true)
                    strPath = StringTable.GetString(25057);
                else if (strPath.EndsWith(StringTable.GetString(27181)) == true)
                    strPath = StringTable.GetString(25046);
                // Language 4's second pass tests the same keys in the same order as every other
                // language. Only the returned ids differ.
                if (strPath.ToLower().EndsWith(StringTable.GetString(24938)) == true)
                {
                    // 26388 names slot 24938 for language 4, matching the first test of its first
                    // pass.
                    strTemp = StringTable.GetString(26388);
                }
                else if (strPath.ToLower().EndsWith(StringTable.GetString(24036)) == true)
                {
                    strTemp = StringTable.GetString(26429);
                }
                else if (strPath.ToLower().EndsWith(StringTable.GetString(24965)) == true)
                {
                    strTemp = StringTable.GetString(26466);
                }
                else if (strPath.ToLower().EndsWith(StringTable.GetString(24978)) == true)
                {
                    strTemp = StringTable.GetString(26501);
                }
                else if (strPath.ToLower().EndsWith(StringTable.GetString(24991)) == true || strPath.ToLower().EndsWith(StringTable.GetString(25068)) == true)
                {
                    // Both 24991 and 25068 lead to 27131. A path ending in the text of 27131 is
                    // written as 24991 above and comes back here.
                    strTemp = StringTable.GetString(27131);
                }
                else if (strPath.ToLower().EndsWith(StringTable.GetString(25029)) == true)
                {
                    strTemp = StringTable.GetString(26539);
                }
                else if (strPath.ToLower().EndsWith(StringTable.GetString(25012)) == true)
                {
                    // Returns 26518, the id that language 7 also returns for key 25012, so
                    // changing the text of 26518 changes both languages' result for this slot.
                    strTemp = StringTable.GetString(26518);
                }
                else if (strPath.ToLower().EndsWith(StringTable.GetString(25057)) == true)
                {
                    strTemp = StringTable.GetString(27168);
                }
                else if (strPath.ToLower().EndsWith(StringTable.GetString(25046)) == true)
                {
                    // Key 25046 is checked last in both passes. If the text of an earlier key were
                    // a suffix of the text of 25046, that earlier branch would win.
                    strTemp = StringTable.GetString(27181);
                }
            }
            else if (folderLanguageIndex == 5)
            {
                // Language 5 shares 26620 with 6 for key 25029 and 26354 with languages 3 and 6 for
                // key 25012. A path ending in either of these names yields the same key whichever
                // of these languages is active.
                if (strPath.EndsWith(StringTable.GetString(26558)) == true)
                    strPath = StringTable.GetString(24938);
                else if (strPath.EndsWith(StringTable.GetString(26581)) == true)
                    strPath = StringTable.GetString(24036);
                else if (strPath.EndsWith(StringTable.GetString(26594)) == true)
                    strPath = StringTable.GetString(24965);
                else if (strPath.EndsWith(StringTable.GetString(26607)) == true)
                    strPath = StringTable.GetString(24978);
                else if (strPath.EndsWith(StringTable.GetString(27192)) == true)
                    strPath = StringTable.GetString(24991);
                else if (strPath.EndsWith(StringTable.GetString(26620)) == true)
                    strPath = StringTable.GetString(25029);
                else if (strPath.EndsWith(StringTable.GetString(26354)) == true)
                    strPath = StringTable.GetString(25012);
                else if (strPath.EndsWith(StringTable.GetString(27207)) == true)
                    strPath = StringTable.GetString(25057);
                else if (strPath.EndsWith(StringTable.GetString(27226)) == true)
                    strPath = StringTable.GetString(25046);
                // As in the other languages, the 25068 alternative further down returns the same name
                // as 24991.
                if (strPath.ToLower().EndsWith(StringTable.GetString(24938)) == true)
                {
                    // Round trip for language 5's first slot: 26558, tested above, becomes 24938
                    // and is returned here unchanged.
                    strTemp = StringTable.GetString(26558);
                }
                else if (strPath.ToLower().EndsWith(StringTable.GetString(24036)) == true)
                {
                    strTemp = StringTable.GetString(26581);
                }
                else if (strPath.ToLower().EndsWith(StringTable.GetString(24965)) == true)
                {
                    strTemp = StringTable.GetString(26594);
                }
                else if (strPath.ToLower().EndsWith(StringTable.GetString(24978)) == true)
                {
                    strTemp = StringTable.GetString(26607);
                }
                else if (strPath.ToLower().EndsWith(StringTable.GetString(24991)) == true || strPath.ToLower().EndsWith(StringTable.GetString(25068)) == true)
                {
                    // 27192 belongs only to language 5 in this method and serves both 24991 and
                    // 25068.
                    strTemp = StringTable.GetString(27192);
                }
                else if (strPath.ToLower().EndsWith(StringTable.GetString(25029)) == true)
                {
                    // 26620 is returned for 25029 by both language 5 and language 6, so one table
                    // entry serves the two languages.
                    strTemp = StringTable.GetString(26620);
                }
                else if (strPath.ToLower().EndsWith(StringTable.GetString(25012)) == true)
                {
                    // Key 25012 gives 26354, the id shared with languages 3 and 6. The first pass
                    // tests 26620 before 26354, so a path whose ending matches both names is
                    // mapped to 25029.
                    strTemp = StringTable.GetString(26354);
                }
                else if (strPath.ToLower().EndsWith(StringTable.GetString(25057)) == true)
                {
                    strTemp = StringTable.GetString(27207);
                }
                else if (strPath.ToLower().EndsWith(StringTable.GetString(25046)) == true)
                {
                    // When none of these keys matches, language 5 returns an empty string.
                    strTemp = StringTable.GetString(27226);
                }
            }
            else if (folderLanguageIndex == 6)
            {
                // Language 6 reuses 5's names for keys 25029 and 25012, so its output for those
                // two keys cannot be told apart from language 5's.
                if (strPath.EndsWith(StringTable.GetString(26639)) == true)
                    strPath = StringTable.GetString(24938);
                else if (strPath.EndsWith(StringTable.GetString(26676)) == true)
                    strPath = StringTable.GetString(24036);
                else if (strPath.EndsWith(StringTable.GetString(26691)) == true)
                    strPath = StringTable.GetString(24965);
                else if (strPath.EndsWith(StringTable.GetString(26704)) == true)
                    strPath = StringTable.GetString(24978);
                else if (strPath.EndsWith(StringTable.GetString(27251)) == true)
                    strPath = StringTable.GetString(24991);
                else if (strPath.EndsWith(StringTable.GetString(26620)) == true)
                    strPath = StringTable.GetString(25029);
                else if (strPath.EndsWith(StringTable.GetString(26354)) == true)
                    strPath = StringTable.GetString(25012);
                else if (strPath.EndsWith(StringTable.GetString(27284)) == true)
                    strPath = StringTable.GetString(25057);
                else if (strPath.EndsWith(StringTable.GetString(27301)) == true)
                    strPath = StringTable.GetString(25046);
                // Language 6's second pass. Its first three slots use names 26639, 26676 and
                // 26691, which no other language in this method tests.
                if (strPath.ToLower().EndsWith(StringTable.GetString(24938)) == true)
                {
                    strTemp = StringTable.GetString(26639);
                }
                else if (strPath.ToLower().EndsWith(StringTable.GetString(24036)) == true)
                {
                    strTemp = StringTable.GetString(26676);
                }
                else if (strPath.ToLower().EndsWith(StringTable.GetString(24965)) == true)
                {
                    strTemp = StringTable.GetString(26691);
                }
                else if (strPath.ToLower().EndsWith(StringTable.GetString(24978)) == true)
                {
                    strTemp = StringTable.GetString(26704);
                }
                else if (strPath.ToLower().EndsWith(StringTable.GetString(24991)) == true || strPath.ToLower().EndsWith(StringTable.GetString(25068)) == true)
                {
                    // Both shared keys, 24991 and 25068, give 27251, the language 6 name that the
                    // first pass turns into 24991.
                    strTemp = StringTable.GetString(27251);
                }
                else if (strPath.ToLower().EndsWith(StringTable.GetString(25029)) == true)
                {
                    strTemp = StringTable.GetString(26620);
                }
                else if (strPath.ToLower().EndsWith(StringTable.GetString(25012)) == true)
                {
                    strTemp = StringTable.GetString(26354);
                }
                else if (strPath.ToLower().EndsWith(StringTable.GetString(25057)) == true)
                {
                    // Slot 25057 maps to 27284 both ways. With folderLanguageIndex 6, a path
                    // ending in that text comes back as 27284, and so does a path ending in the
                    // key text of 25057.
                    strTemp = StringTable.GetString(27284);
                }
                else if (strPath.ToLower().EndsWith(StringTable.GetString(25046)) == true)
                {
                    strTemp = StringTable.GetString(27301);
                }
            }
            else if (folderLanguageIndex == 7)
            {
                // Language 7 tests 26518 for key 25012, the same name language 4 uses.
                if (strPath.EndsWith(StringTable.GetString(26715)) == true)
                    strPath = StringTable.GetString(24938);
                else if (strPath.EndsWith(StringTable.GetString(26730)) == true)
                    strPath = StringTable.GetString(24036);
                else if (strPath.EndsWith(StringTable.GetString(26761)) == true)
                    strPath = StringTable.GetString(24965);
                else if (strPath.EndsWith(StringTable.GetString(26792)) == true)
                    strPath = StringTable.GetString(24978);
                else if (strPath.EndsWith(StringTable.GetString(27316)) == true)
                    strPath = StringTable.GetString(24991);
                else if (strPath.EndsWith(StringTable.GetString(26803)) == true)
                    strPath = StringTable.GetString(25029);
                else if (strPath.EndsWith(StringTable.GetString(26518)) == true)
                    strPath = StringTable.GetString(25012);
                else if (strPath.EndsWith(StringTable.GetString(27343)) == true)
                    strPath = StringTable.GetString(25057);
                else if (strPath.EndsWith(StringTable.GetString(27360)) == true)
                    strPath = StringTable.GetString(25046);
                // Language 7's second pass. As in every branch, strPath is lowercased again for
                // each test, and the chain stops at the first key that matches.
                if (strPath.ToLower().EndsWith(StringTable.GetString(24938)) == true)
                {
                    // 26715 pairs with key 24938 for language 7, in both directions.
                    strTemp = StringTable.GetString(26715);
                }
                else if (strPath.ToLower().EndsWith(StringTable.GetString(24036)) == true)
                {
                    strTemp = StringTable.GetString(26730);
                }
                else if (strPath.ToLower().EndsWith(StringTable.GetString(24965)) == true)
                {
                    strTemp = StringTable.GetString(26761);
                }
                else if (strPath.ToLower().EndsWith(StringTable.GetString(24978)) == true)
                {
                    strTemp = StringTable.GetString(26792);
                }
                else if (strPath.ToLower().EndsWith(StringTable.GetString(24991)) == true || strPath.ToLower().EndsWith(StringTable.GetString(25068)) == true)
                {
                    // 27316 serves both 24991 and 25068 for language 7.
                    strTemp = StringTable.GetString(27316);
                }
                else if (strPath.ToLower().EndsWith(StringTable.GetString(25029)) == true)
                {
                    // 26803 is language 7's own name for key 25029. Only key 25012 shares a name
                    // with another language, namely language 4.
                    strTemp = StringTable.GetString(26803);
                }
                else if (strPath.ToLower().EndsWith(StringTable.GetString(25012)) == true)
                {
                    // Worked case: with folderLanguageIndex 7, a path ending in the text of 26518
                    // becomes key 25012 and returns 26518. With folderLanguageIndex 4, the same
                    // path gives the same result.
                    strTemp = StringTable.GetString(26518);
                }
                else if (strPath.ToLower().EndsWith(StringTable.GetString(25057)) == true)
                {
                    strTemp = StringTable.GetString(27343);
                }
                else if (strPath.ToLower().EndsWith(StringTable.GetString(25046)) == true)
                {
                    strTemp = StringTable.GetString(27360);
                }
            }
            else if (folderLanguageIndex == 8)
            {
                // Language 8 is the last group handled. Any other folderLanguageIndex skips both
                // passes and leaves the result empty.
                if (strPath.EndsWith(StringTable.GetString(26820)) == true)
                    strPath = StringTable.GetString(24938);
                else if (strPath.EndsWith(StringTable.GetString(26839)) == true)
                    strPath = StringTable.GetString(24036);
                else if (strPath.EndsWith(StringTable.GetString(26858)) == true)
                    strPath = StringTable.GetString(24965);
                else if (strPath.EndsWith(StringTable.GetString(26875)) == true)
                    strPath = StringTable.GetString(24978);
                else if (strPath.EndsWith(StringTable.GetString(27369)) == true)
                    strPath = StringTable.GetString(24991);
                else if (strPath.EndsWith(StringTable.GetString(26915)) == true)
                    strPath = StringTable.GetString(25029);
                else if (strPath.EndsWith(StringTable.GetString(26896)) == true)
                    strPath = StringTable.GetString(25012);
                else if (strPath.EndsWith(StringTable.GetString(27388)) == true)
                    strPath = StringTable.GetString(25057);
                else if (strPath.EndsWith(StringTable.GetString(27405)) == true)
                    strPath = StringTable.GetString(25046);
                // Language 8's second pass. Unlike languages 3 to 7, none of its returned ids is
                // shared with another language in this method.
                if (strPath.ToLower().EndsWith(StringTable.GetString(24938)) == true)
                {
                    // 26820 is returned for key 24938 and is also the first name that the first
                    // pass tests.
                    strTemp = StringTable.GetString(26820);
                }
                else if (strPath.ToLower().EndsWith(StringTable.GetString(24036)) == true)
                {
                    strTemp = StringTable.GetString(26839);
                }
                else if (strPath.ToLower().EndsWith(StringTable.GetString(24965)) == true)
                {
                    strTemp = StringTable.GetString(26858);
                }
                else if (strPath.ToLower().EndsWith(StringTable.GetString(24978)) == true)
                {
                    strTemp = StringTable.GetString(26875);
                }
                else if (strPath.ToLower().EndsWith(StringTable.GetString(24991)) == true || strPath.ToLower().EndsWith(StringTable.GetString(25068)) == true)
                {
                    // Both shared keys, 24991 and 25068, give 27369 for language 8.
                    strTemp = StringTable.GetString(27369);
                }
                else if (strPath.ToLower().EndsWith(StringTable.GetString(25029)) == true)
                {
                    // Key 25029 gives 26915. The first pass tests 26915 before 26896, in the same
                    // slot order as the other languages.
                    strTemp = StringTable.GetString(26915);
                }
                else if (strPath.ToLower().EndsWith(StringTable.GetString(25012)) == true)
                {
                    // 26896 is language 8's name for key 25012, used by no other language here.
                    strTemp = StringTable.GetString(26896);
                }
                else if (strPath.ToLower().EndsWith(StringTable.GetString(25057)) == true)
                {
                    strTemp = StringTable.GetString(27388);
                }
                else if (strPath.ToLower().EndsWith(StringTable.GetString(25046)) == true)
                {
                    // Last branch of the last language. After it, control goes straight to the
                    // return, so strTemp holds the name for the first key matched or stays empty.
                    strTemp = StringTable.GetString(27405);
                }
            }
            // Either the empty string or the target-group name for the key that strPath ended with
            // after the first pass.
            return strTemp;
        }
    }
}
