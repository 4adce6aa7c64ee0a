/*
 * Turns a comma-separated text file into a DataTable and looks up field values by name.
 * FillDataTable takes the column names from the first line. It builds rows either one per line or,
 * when records can span line breaks, by gluing the pieces of successive lines together until a
 * record has enough values. Both paths use GetAllProperFields to rejoin quoted pieces that contain
 * commas, and FixQuoteEscapeing to strip outer quotes and collapse doubled quotes. The two
 * getFieldInformation overloads then map a name to a value: one goes through the fileGrid rows
 * into a DataRow, the other through the rows of fieldTable.
 */
using System;
using System.IO;
using System.Data;
using System.Text;
using System.Windows.Forms;

namespace MBOXConverterWizard
{
	/// <summary>
	/// Description of MainWindow.
	/// </summary>
	public partial class MainWindow : Form
	{
		
		#region Code for CSV to DATATABLE CONVERTER
		
		/// <summary>
		/// Splits a line on commas, then rejoins pieces that belong to one quoted field. For
		/// example, with fieldCount 3 the line a,"b,c",d splits into a / "b / c" / d, gets rejoined
		/// to a / "b,c" / d, and after quote fixing gives a / b,c / d.
		/// </summary>
		static string[] GetAllProperFields(string strLine, int fieldCount)
		{
			string lineText = strLine;
		    string[] tmpArr = lineText.Split(',');
		    // When the plain split already gives the expected count, no rejoining is tried and
		    // commas inside quotes stay split.
		    if (tmpArr.Length == fieldCount)
		        return FixQuoteEscapeing(tmpArr);
		    else
		    {
		        var strArr = new System.Collections.Generic.List<String>();
		        int dblQoteCnt = 0;
		        int strItrator = 0;
		        bool started = false;
		
		        for (int tmpItrator = 0; tmpItrator < tmpArr.Length; tmpItrator++)
		        {
		            try
		            {
		                // Empty pieces contain no quote, so the first test is true and the [0]
		                // index is never reached on an empty string.
		                if (tmpArr[tmpItrator].IndexOf("\"") == -1 || (!started && tmpArr[tmpItrator][0] != '"'))
		                {
		                    if (strArr.Count < fieldCount)
		                        strArr.Add(tmpArr[tmpItrator]);
		                    continue;
		                }
		
		                dblQoteCnt = 0;
		                foreach (char cmpChar in tmpArr[tmpItrator])
		                {
		                    if (cmpChar == '"')
		                    {
		                        dblQoteCnt++;
		                    }
		                }
		                // An odd number of quotes means the piece opens a quoted field that
		                // continues into the following pieces.
		                if (dblQoteCnt % 2 != 0)
		                {
		                    started = true;
		                    strItrator = tmpItrator;
		                    tmpItrator = strItrator + 1;
		
		                    while (tmpItrator < tmpArr.Length)
		                    {
		                        foreach (char cmpChar in tmpArr[tmpItrator])
		                        {
		                            if (cmpChar == '"')
		                            {
		                                dblQoteCnt++;
		                            }
		                        }
		                        // The quote count keeps adding up across pieces, so an escaped ""
		                        // inside the field does not end it early; scanning stops at a
		                        // piece ending in a quote once the total is even.
		                        if (tmpArr[tmpItrator].EndsWith("\"") && dblQoteCnt % 2 == 0)
		                            break;
		                        tmpItrator++;
		                    }
		                    // Without a closing quote the field runs to the last piece.
		                    tmpItrator = Math.Min(tmpItrator, tmpArr.Length - 1);
		
		                    StringBuilder tmpBuilder = new StringBuilder();
		                    // Rejoins the pieces from the opening one to the closing one, putting
		                    // back the commas the split removed; the for loop's increment then
		                    // moves past the closing piece.
		                    while (strItrator <= tmpItrator)
		                    {
		                        tmpBuilder.Append(tmpArr[strItrator]);
		                        if (strItrator != tmpItrator)
		                            tmpBuilder.Append(",");
		                        strItrator++;
		                    }
		                    // The limit applies to the number of fields kept. Fields past fieldCount
		                    // are dropped.
		                    if (strArr.Count < fieldCount)
		                        strArr.Add(tmpBuilder.ToString());
		                }
		                else
		                {
		                    // An even number of quotes means the field opens and closes within
		                    // this one piece.
		                    if (strArr.Count < fieldCount)
		                        strArr.Add(tmpArr[tmpItrator]);
		                }
		            }
		            catch { }
		        }
		        // A piece that throws is skipped by the empty catch, so the result can hold fewer
		        // than fieldCount values.
		        return FixQuoteEscapeing(strArr.ToArray());
		    }
		}
		
		/// <summary>
		/// Returns null, after showing an error box, if reading the file or building the columns
		/// fails, so callers must check for null.
		/// </summary>
		static DataTable FillDataTable(string filePath, bool multiLineRecords = false, bool firstLineOnly = false)
		{
		    DataRow dtRow;
		    DataTable dtTable = new DataTable("FieldsTable");
		
		    try
		    {
		        var strLines = File.ReadAllLines(filePath, System.Text.Encoding.Default);
		        // The number of comma-split header pieces fixes fieldCount for every record; an
		        // empty file makes strLines[0] throw into the outer catch.
		        var strArr = strLines[0].Split(',');
		
		        int fieldCount = strArr.Length;
		        for (int Itrator = 0; Itrator < fieldCount; Itrator++)
		        {
		            // A repeated header name makes Columns.Add throw DuplicateNameException, which
		            // ends in the outer catch.
		            dtTable.Columns.Add(strArr[Itrator].Replace("\"", "").Trim());
		        }
		
		        int recordLenth = strLines.Length;
		
		        // With firstLineOnly, only line 0 is read as a record.
		        if (firstLineOnly == true)
		        {
		            recordLenth = 1;
		        }
		
		        if (multiLineRecords == true)
		        {
		            string[] strLineContents = { };
		            // The loop starts at 0, so the header line is also fed through as a record.
		            for (int ctrl = 0; ctrl < recordLenth; ctrl++)
		            {
		                try
		                {
		                    var tStr = strLines[ctrl];
		                    string[] t;
		                    t = tStr.Split(',');
		
		                    if (t.Length >= fieldCount)
		                    {
		                        t = GetAllProperFields(strLines[ctrl], fieldCount);
		                    }
		
		                    if (strLineContents.Length > 0)
		                    {
		                        for (int Itrator = 0; Itrator < t.Length; Itrator++)
		                        {
		                            if (Itrator == 0)
		                            {
		                                // The first piece of a new line continues the last value
		                                // of the previous line, with no line break added. For
		                                // example, a,"b then c",d give a / "bc" / d.
		                                strLineContents[strLineContents.Length - 1] += t[0];
		                            }
		                            else
		                            {
		                                Array.Resize(ref strLineContents, strLineContents.Length + 1);
		                                strLineContents[strLineContents.Length - 1] = t[Itrator];
		                            }
		                        }
		                    }
		                    else
		                        strLineContents = t;
		
		                    // Once at least fieldCount values are collected, they become one row.
		                    // Setting ItemArray with more values than columns throws, and the
		                    // catch below drops the record.
		                    if (strLineContents.Length >= fieldCount)
		                    {
		                        strLineContents = FixQuoteEscapeing(strLineContents);
		                        dtRow = dtTable.NewRow();
		                        dtRow.ItemArray = strLineContents;
		                        dtTable.Rows.Add(dtRow);
		                        // Resets the collected values so the next line starts a new
		                        // record.
		                        strLineContents = new string[] { };
		                    }
		                }
		                catch
		                {
		                    // Any failure throws away the partly built record instead of carrying
		                    // it into the next line.
		                    strLineContents = new string[] { };
		                }
		
		            }
		        }
		        else
		        {
		            for (int ctrl = 0; ctrl < recordLenth; ctrl++)
		            {
		                // Blank lines are skipped. A line whose values do not fit the row throws,
		                // and only that row is lost.
		                if (!string.IsNullOrWhiteSpace(strLines[ctrl]))
		                {
		                    try
		                    {
		                        dtRow = dtTable.NewRow();
		                        dtRow.ItemArray = GetAllProperFields(strLines[ctrl], fieldCount);
		                        dtTable.Rows.Add(dtRow);
		                    }
		                    catch (Exception)
		                    {
		
		                    }
		                }
		            }
		        }
		    }
		    catch (Exception exc)
		    {
		
		        // A null result is the only failure signal besides the message box.
		        dtTable = null;
		        DialogResult dr = MessageBox.Show(exc.Message, "CONVERSION ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
		    }
		    return dtTable;
		}
		
		/// <summary>
		/// Changes the given array in place and returns the same array.
		/// </summary>
		static string[] FixQuoteEscapeing(string[] dummy)
		{
		    for (int Itrator = 0; Itrator < dummy.Length; Itrator++)
		    {
		        try
		        {
		            // A null entry passes this test, throws on .Length, and is left null by the
		            // catch.
		            if (dummy[Itrator] != "")
		            {
		                // Outer quotes are stripped when the field is at least two characters
		                // long, so "" becomes an empty value.
		                if ((dummy[Itrator].Length >= 2) && (dummy[Itrator][0] == '"') && ((dummy[Itrator][dummy[Itrator].Length - 1] == '"')))
		                {
		                    dummy[Itrator] = dummy[Itrator].Substring(1, dummy[Itrator].Length - 2);
		                }
		                // For example, "say ""hi""" becomes say ""hi"" after the outer quotes are
		                // stripped, and then say "hi".
		                dummy[Itrator] = dummy[Itrator].Replace("\"\"", "\"");
		            }
		            else
		            {
		                dummy[Itrator] = "";
		            }
		        }
		        catch
		        {
		        }
		    }
		    return dummy;
		}
		
		/// <summary>
		/// The index of the first fileGrid row whose second cell contains sFieldName is used as the
		/// column index into dataRow, so the grid rows must be in the same order as the table
		/// columns.
		/// </summary>
		string getFieldInformation(DataRow dataRow, string sFieldName)
		{
		    for (int i = 0; i < fileGrid.Rows.Count; i++)
		    {
		        try
		        {
		            if (fileGrid.Rows[i].Cells[1].Value.ToString().IndexOf(sFieldName) != -1)
		            {
		                // A null cell value or an index outside dataRow throws, the catch skips
		                // it, and the search goes on to the next grid row.
		                return dataRow[i].ToString().Replace("\"\"", "\"").Trim();
		            }
		        }
		        catch
		        { }
		    }
		
		    return "";
		}
		
		/// <summary>
		/// Returns the column-1 name of the first fieldTable row that matches, not the name passed
		/// in; rows whose column 1 is empty are skipped.
		/// </summary>
		string getFieldInformation(string sFieldName)
		{
		    string sLowerName = sFieldName.ToLower();
		
		    // Names starting with "from <" lose that prefix before the lowered comparisons.
		    if (sLowerName.StartsWith("from <"))
		    {
		        sLowerName = sLowerName.Substring(6).Trim();
		    }
		
		    for (int i = 0; i < fieldTable.GetLength(0); i++)
		    {
		        if (fieldTable[i, 1] != "")
		        {
		            // Rows 15, 18 and 19 also return on one exact name each, and then still go on
		            // to the general tests below.
		            if (i == 15)
		            {
		                if (string.Equals(sFieldName, "HTML", StringComparison.CurrentCultureIgnoreCase))
		                {
		                    return fieldTable[i, 1];
		                }
		            }
		            else if (i == 18)
		            {
		                if (string.Equals(sFieldName, "IsMDNSent", StringComparison.CurrentCultureIgnoreCase))
		                {
		                    return fieldTable[i, 1];
		                }
		            }
		            else if (i == 19)
		            {
		                if (string.Equals(sFieldName, "RecipientList", StringComparison.CurrentCultureIgnoreCase))
		                {
		                    return fieldTable[i, 1];
		                }
		            }
		
		            // The tests run in order: exact match on column 1, exact match on column 3,
		            // column 3 containing the name followed by *, then the same three tests with
		            // the prefix-stripped name. Because the comparisons ignore case, lowering the
		            // name only matters through the stripped prefix.
		            if (string.Equals(fieldTable[i, 1], sFieldName, StringComparison.CurrentCultureIgnoreCase))
		            {
		                return fieldTable[i, 1];
		            }
		            else if (string.Equals(fieldTable[i, 3], sFieldName, StringComparison.CurrentCultureIgnoreCase))
		            {
		                return fieldTable[i, 1];
		            }
		            else if (fieldTable[i, 3].IndexOf(sFieldName + "*", StringComparison.CurrentCultureIgnoreCase) >= 0)
		            {
		                return fieldTable[i, 1];
		            }
		            else if (string.Equals(fieldTable[i, 1], sLowerName, StringComparison.CurrentCultureIgnoreCase))
		            {
		                return fieldTable[i, 1];
		            }
		            else if (string.Equals(fieldTable[i, 3], sLowerName, StringComparison.CurrentCultureIgnoreCase))
		            {
		                return fieldTable[i, 1];
		            }
		            else if (fieldTable[i, 3].IndexOf(sLowerName + "*", StringComparison.CurrentCultureIgnoreCase) >= 0)
		            {
		                return fieldTable[i, 1];
		            }
		        }
		    }
		
		    // An empty string means no row matched.
		    return "";
		}
		
		#endregion
	}
}
