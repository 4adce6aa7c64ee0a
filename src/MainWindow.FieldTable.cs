/*
 * Builds a 38-row, 4-column grid of localized strings, with columns for group, caption, option
 * text and hint, from a fixed table of string-table ids. When the current mode matches one
 * particular localized string, a few caption ids are swapped first. Each non-zero id is resolved
 * through StringTable.GetString, and the finished grid replaces fieldTable. currentMode must be
 * set before the call.
 */
using System;
using System.Windows.Forms;
using Localization;

namespace MBOXConverterWizard
{
    public partial class MainWindow : Form
    {
        private void BuildFieldTable()
        {
            // Both sides of this comparison are resolved strings, so the match is an exact,
            // case-sensitive string compare that depends on the active language.
            bool alternateCaptions = currentMode == StringTable.GetString(30271);
            try
            {
                // Each row: group, caption, option text, hint. Zero stands for an empty cell.
                int[,] ids = new int[,]
                {
                    { 6006, 6009, 0, 0 },
                    { 6024, 6027, 6062, 0 },
                    { 6067, 6070, 0, 6089 },
                    { 6067, 6112, 0, 6133 },
                    { 6067, 6154, 0, 0 },
                    { 6067, 6177, 0, 0 },
                    { 6067, 6188, 0, 6201 },
                    { 6006, 6224, 6243, 6250 },
                    { 6006, 6279, 6296, 0 },
                    { 6006, 6315, 6332, 0 },
                    { 6006, 6365, 6378, 0 },
                    { 6024, 6393, 6434, 0 },
                    { 6067, 6443, 0, 6458 },
                    { 6067, 6527, 0, 6548 },
                    { 6006, 6603, 6622, 6635 },
                    { 6006, 6702, 6731, 6794 },
                    { 6006, 6807, 6832, 6891 },
                    { 6006, 6898, 6923, 6986 },
                    { 6006, 7033, 7044, 7105 },
                    { 6006, 7216, 7231, 7282 },
                    { 6006, 7351, 7384, 7413 },
                    { 6024, 7508, 7567, 0 },
                    { 6067, 7600, 0, 7631 },
                    { 6067, 7684, 0, 7711 },
                    { 6067, 7756, 0, 7785 },
                    { 6067, 7933, 0, 7974 },
                    { 6067, 8138, 0, 8171 },
                    { 6006, 8369, 8384, 8413 },
                    { 6006, 8532, 8565, 8574 },
                    { 6006, 8607, 8628, 0 },
                    { 6006, 8691, 8708, 0 },
                    { 6006, 8767, 8792, 0 },
                    { 6024, 8821, 8872, 0 },
                    { 6067, 8905, 0, 0 },
                    { 6067, 8928, 0, 0 },
                    { 6067, 8947, 0, 8968 },
                    { 6067, 9007, 0, 9040 },
                    { 6067, 9081, 0, 9106 }
                };

                if (alternateCaptions)
                {
                    // Only column 1 (the caption) of rows 2, 3, 15, 18, 19 and 29 is replaced,
                    // while the group, option and hint ids stay the same; for example, row 2's
                    // caption changes from 6070 to 30278.
                    ids[2, 1] = 30278;
                    ids[3, 1] = 30297;
                    ids[15, 1] = 30310;
                    ids[18, 1] = 30347;
                    ids[19, 1] = 30430;
                    ids[29, 1] = 30515;
                }

                // The 38 and 4 here and in the loops must match the id table. A row added to ids
                // without raising 38 is silently left out of the table.
                System.String[,] table = new System.String[38, 4];
                for (int row = 0; row < 38; row++)
                {
                    for (int column = 0; column < 4; column++)
                    {
                        int id = ids[row, column];
                        // Row 0, {6006, 6009, 0, 0}, gives two looked-up strings followed by two
                        // empty cells.
                        table[row, column] = id == 0 ? "" : StringTable.GetString(id);
                    }
                }
                // The table is assigned only after every lookup succeeds, so if any lookup throws,
                // fieldTable keeps its previous contents.
                fieldTable = table;
            }
            catch
            {
            }
        }
    }
}
