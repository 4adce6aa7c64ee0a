/*
 * Converts each CSV source file into a .vcf file of the same name, one block of lines per record.
 * DoExport runs as a background-worker handler and picks the .csv entries from srcMboxFiles. For
 * each one it calls ExportMappedRecords, which reads the file twice into the shared csvDataTable
 * field. The first read fills fileGrid with each column's mapped field, and the second read
 * produces the output lines, driven by the rows of fieldTable. AppendLog and OpenLogFile use the
 * same log path built from strLogDirectory.
 */
using System;
using Localization;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace MBOXConverterWizard
{
	public partial class MainWindow : System.Windows.Forms.Form
	{
		/// <summary>
		/// Returns false when either read yields no table, when the first read has no rows, when
		/// the first record writes no field, or when the second pass throws. Other exceptions in
		/// the first pass are swallowed, so the second pass still runs.
		/// </summary>
		private bool ExportMappedRecords(string sourceFile, string targetFile)
		{
			try
			{
				// csvDataTable is shared state, so the previous file's table is disposed before it
				// is replaced.
				if (csvDataTable != null)
				{
					csvDataTable.Dispose();
					csvDataTable = null;
				}
				SetStatus(StringTable.GetString(30554), false);
				csvDataTable = FillDataTable(sourceFile, false, true);
				if (csvDataTable == null)
				{
					return false;
				}
				if (csvDataTable.Rows.Count == 0)
				{
					return false;
				}
				if (csvDataTable.Columns.Count > 0)
				{
					// When the first column name matches, currentMode changes and BuildFieldTable
					// rebuilds fieldTable, which the second pass then relies on.
					if (csvDataTable.Columns[0].ColumnName == StringTable.GetString(30297))
					{
						currentMode = StringTable.GetString(30271);
						BuildFieldTable();
					}
				}
				// Exactly one grid row is added per column, so grid row index equals column index;
				// the Rows[column] lookups below depend on that.
				fileGrid.Rows.Clear();
				for (int column = 0; column < csvDataTable.Columns.Count; column++)
				{
					string mappedField = getFieldInformation(csvDataTable.Columns[column].ColumnName);
					fileGrid.Rows.Add();
					fileGrid.Rows[column].Cells[0].Value = csvDataTable.Columns[column].ColumnName;
					fileGrid.Rows[column].Cells[1].Value = mappedField;
					fileGrid.Rows[column].Cells[2].Value = StringTable.GetString(16589);
					// Only columns from index 1 onward are inspected, since the lookup reads
					// column - 1 and the pairs checked need a preceding partner column.
					if (mappedField == "" && (csvDataTable.Rows.Count > 0) && (column > 0))
					{
						try
						{
							// Every column is checked against the same record, the first one read.
							DataRow previousRow = csvDataTable.Rows[0];
							// previousValue is the first record's value in the column just before
							// this one.
							string previousValue = previousRow[column - 1].ToString();
							// For example, with index 3 the column must be named prefix+"3"+one
							// suffix and its predecessor prefix+"3"+the other suffix. The
							// predecessor's value then chooses the mapped field. If several values
							// match, the later if wins.
							for (int index = 1; index < 10; index++)
							{
								if ((csvDataTable.Columns[column].ColumnName == StringTable.GetString(30619) + index.ToString() + StringTable.GetString(30632)) && (csvDataTable.Columns[column - 1].ColumnName == StringTable.GetString(30619) + index.ToString() + StringTable.GetString(30649)))
								{
									if (string.Equals(previousValue, StringTable.GetString(30664), StringComparison.CurrentCultureIgnoreCase))
									{
										fileGrid.Rows[column].Cells[1].Value = StringTable.GetString(6898);
									}
									if (string.Equals(previousValue, StringTable.GetString(30677), StringComparison.CurrentCultureIgnoreCase))
									{
										fileGrid.Rows[column].Cells[1].Value = StringTable.GetString(8607);
									}
									if (string.Equals(previousValue, StringTable.GetString(30686), StringComparison.CurrentCultureIgnoreCase))
									{
										fileGrid.Rows[column].Cells[1].Value = StringTable.GetString(6702);
									}
									if (string.Equals(previousValue, StringTable.GetString(8691), StringComparison.CurrentCultureIgnoreCase))
									{
										fileGrid.Rows[column].Cells[1].Value = StringTable.GetString(8691);
									}
									if (string.Equals(previousValue, StringTable.GetString(30695), StringComparison.CurrentCultureIgnoreCase))
									{
										fileGrid.Rows[column].Cells[1].Value = StringTable.GetString(6807);
									}
								}
							}
							// In this family a matching value gives one mapping; when it does not
							// match, only the pair numbered 1 gets a fallback mapping.
							for (int index = 1; index < 10; index++)
							{
								if ((csvDataTable.Columns[column].ColumnName == StringTable.GetString(30712) + index.ToString() + StringTable.GetString(30632)) && (csvDataTable.Columns[column - 1].ColumnName == StringTable.GetString(30712) + index.ToString() + StringTable.GetString(30649)))
								{
									if (string.Equals(previousValue, StringTable.GetString(30729), StringComparison.CurrentCultureIgnoreCase))
									{
										fileGrid.Rows[column].Cells[1].Value = StringTable.GetString(8532);
									}
									else if (index == 1)
									{
										fileGrid.Rows[column].Cells[1].Value = StringTable.GetString(8369);
									}
								}
							}
						}
						catch
						{
						}
					}
				}
			}
			catch
			{
			}
			try
			{
				if (csvDataTable != null)
				{
					csvDataTable.Dispose();
					csvDataTable = null;
				}
				// The second read passes false as the last argument and replaces the table used
				// for the grid.
				csvDataTable = FillDataTable(sourceFile, false, false);
				if (csvDataTable == null)
				{
					return false;
				}
				List<string> lines = new List<string>();
				// Records are taken from row index 1 onward. The status text shows the current row
				// against the total row count.
				for (int row = 1; row < csvDataTable.Rows.Count; row++)
				{
					string status = StringTable.GetString(30738) + (row.ToString() + StringTable.GetString(21926) + csvDataTable.Rows.Count) + StringTable.GetString(30763);
					SetStatus(status, false);
					// The status is updated before this check, so in the demo version rows 1 to 25
					// are written and the loop stops at row 26.
					if (isDemoVersion && (row > 25))
					{
						break;
					}
					// Each record opens with these two fixed lines and closes with the line added
					// after the field loop.
					lines.Add(StringTable.GetString(30818));
					lines.Add(StringTable.GetString(30841));
					string groupPrefix = "";
					string groupValue = "";
					// Each fieldTable row is used as kind in column 0, source field in column 1
					// and output prefix in column 2. A kind can be a single field, a group start
					// or a group member.
					for (int field = 0; field < fieldTable.GetLength(0); field++)
					{
						// An open group is flushed when a non-member row is reached. It is written
						// only if its value is still non-empty after that text is removed and the
						// rest trimmed.
						if ((fieldTable[field, 0] != StringTable.GetString(6067)) && (groupPrefix != "") && (groupValue.Replace(StringTable.GetString(27527), "").Trim() != ""))
						{
							lines.Add(groupPrefix + groupValue);
							groupPrefix = "";
							groupValue = "";
						}
						if ((fieldTable[field, 0] == StringTable.GetString(6006)) && (fieldTable[field, 2] != ""))
						{
							string value = getFieldInformation(csvDataTable.Rows[row], fieldTable[field, 1]);
							if (value != "")
							{
								value = value.Replace(StringTable.GetString(27533), StringTable.GetString(925)).Trim();
								// For these two prefixes a value equal to the given text is
								// dropped and writes nothing.
								if (fieldTable[field, 2] == StringTable.GetString(6378) && value == StringTable.GetString(30864))
								{
									value = "";
								}
								if (fieldTable[field, 2] == StringTable.GetString(6332) && value == StringTable.GetString(30887))
								{
									value = "";
								}
								if (value != "")
								{
									lines.Add(fieldTable[field, 2] + value);
								}
							}
							else
							{
								// When the single field is empty and its source name matches, a
								// value is built from fieldTable row 3's field, a fixed field name
								// and row 2's field, joined by separators in that order.
								if (fieldTable[field, 1] == StringTable.GetString(6224))
								{
									value = getFieldInformation(csvDataTable.Rows[row], fieldTable[2, 1]);
									string[] parts = new string[]
									{
										getFieldInformation(csvDataTable.Rows[row], fieldTable[3, 1]),
										StringTable.GetString(925),
										getFieldInformation(csvDataTable.Rows[row], StringTable.GetString(6154)),
										StringTable.GetString(925),
										value
									};
									value = string.Concat(parts);
									value = value.Trim();
									if (value != "")
									{
										// The separators are normalised and the result trimmed, so
										// empty parts do not leave stray spacing at the ends.
										value = value.Replace(StringTable.GetString(27533), StringTable.GetString(925)).Replace(StringTable.GetString(30900), StringTable.GetString(925)).Replace(StringTable.GetString(30900), StringTable.GetString(925)).Trim();
										lines.Add(fieldTable[field, 2] + value);
									}
								}
							}
						}
						if (fieldTable[field, 0] == StringTable.GetString(6024) && (fieldTable[field, 2] != ""))
						{
							// A group start records the prefix and resets the collected value;
							// members that follow are appended to it.
							groupPrefix = fieldTable[field, 2];
							groupValue = "";
						}
						if (fieldTable[field, 0] == StringTable.GetString(6067) && (groupPrefix != ""))
						{
							string value = getFieldInformation(csvDataTable.Rows[row], fieldTable[field, 1]);
							// Members are joined with a separator even when a member is empty, so
							// each part keeps its position.
							if (groupValue != "")
							{
								groupValue += StringTable.GetString(27533);
							}
							groupValue += value;
						}
					}
					// This flushes a group still open after the last fieldTable row.
					if ((groupPrefix != "") && (groupValue.Replace(StringTable.GetString(27527), "").Trim() != ""))
					{
						lines.Add(groupPrefix + groupValue);
						groupPrefix = "";
						groupValue = "";
					}
					// Two lines means only the opening lines were added for the first record, so
					// no field mapped. The method then returns before any file is written.
					if (row == 1 && lines.Count == 2)
					{
						return false;
					}
					lines.Add(StringTable.GetString(30905));
				}
				string finished = StringTable.GetString(30924);
				SetStatus(finished, false);
				Encoding encoding = Encoding.Default;
				string outputPath = targetFile;
				// The writer is closed also when writing fails; the failure then returns false.
				StreamWriter writer = new StreamWriter(outputPath, false, encoding);
				try
				{
					foreach (string line in lines)
					{
						writer.WriteLine(line);
					}
				}
				finally
				{
					writer.Close();
				}
				lines.Clear();
			}
			catch
			{
				return false;
			}
			return true;
		}

		private void AppendLog(string message)
		{
			try
			{
				StreamWriter writer;
				FileStream stream = null;
				string logPath = strLogDirectory + StringTable.GetString(30989);
				FileInfo logFile = new FileInfo(logPath);
				// The log file is created if missing, otherwise opened for appending. Any error is
				// swallowed, so logging never interrupts the caller.
				if (!logFile.Exists)
				{
					stream = logFile.Create();
				}
				else
				{
					stream = new FileStream(logPath, FileMode.Append);
				}
				writer = new StreamWriter(stream);
				writer.WriteLine(message);
				writer.Close();
			}
			catch { }
		}

		private void OpenLogFile(object sender, EventArgs e)
		{
			string logPath = strLogDirectory + StringTable.GetString(30989);
			if (File.Exists(logPath))
			{
				// explorer.exe is given the file path, so the shell picks the program that opens
				// it.
				System.Diagnostics.Process.Start("explorer.exe", logPath);
			}
			else
			{
				MessageBox.Show("The log file does not exist yet.", messageTitle);
			}
		}

		/// <summary>
		/// Run with CSV sources: each .csv is written as a .vcf of the same name into the output
		/// folder, and the mapping grid shows how its columns were matched to the card fields.
		/// </summary>
		private void DoExport(object sender, System.ComponentModel.DoWorkEventArgs e)
		{
			// exported becomes false after any failed file and stays false. Because the call comes
			// first in the &&, every file is still converted after a failure.
			bool exported = true;
			Invoke(new MethodInvoker(delegate { fileGrid.Visible = true; fileGrid.BringToFront(); }));
			foreach (string sourceFile in srcMboxFiles)
			{
				if (isCancelClicked == true)
				{
					break;
				}
				// ToLower makes the extension check case-insensitive; other files are skipped.
				if (!sourceFile.ToLower().EndsWith(".csv"))
				{
					continue;
				}
				// The name is taken after the last backslash. Dropping its last four characters
				// removes ".csv", e.g. "a.csv" becomes "a.vcf".
				string name = sourceFile.Substring(sourceFile.LastIndexOf('\\') + 1);
				Directory.CreateDirectory(DestinationTextBox.Text);
				exported = ExportMappedRecords(sourceFile, DestinationTextBox.Text + "\\" + name.Substring(0, name.Length - 4) + ".vcf") && exported;
			}
			// Cleanup runs before the message, which shows the overall result and the destination
			// folder.
			ThreadCleanup();
			MainWindow.TopMostMessageBox.Show((exported ? "Requested Conversion Complete!" : "CONVERSION ERROR") + Environment.NewLine + Environment.NewLine + DestinationTextBox.Text.Trim(), messageTitle);
		}
	}
}
