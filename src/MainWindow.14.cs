using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace MBOXConverterWizard
{
	public partial class MainWindow : System.Windows.Forms.Form
	{
		private bool ExportMappedRecords(string sourceFile, string targetFile)
		{
			try
			{
				// Disposing the previous table first keeps a failed load from leaving stale data
				// in the field.
				if (c2010451bdc771dffda7ec291b7d38ef5 != null)
				{
					c2010451bdc771dffda7ec291b7d38ef5.Dispose();
					c2010451bdc771dffda7ec291b7d38ef5 = null;
				}
				cc2cef79b71726049393ff5287a6bfc40(A.c2af3fe1f6e703b694aaa63b9c21b4128.c1931b8b594b59ef39a370db8e3912e43(30554), false);
				c2010451bdc771dffda7ec291b7d38ef5 = c1cf08789c04882b862d08a3e0c1eb576(sourceFile, false, true);
				if (c2010451bdc771dffda7ec291b7d38ef5 == null)
				{
					return false;
				}
				// A source without records produces no mapping grid and reports failure.
				if (c2010451bdc771dffda7ec291b7d38ef5.Rows.Count == 0)
				{
					return false;
				}
				if (c2010451bdc771dffda7ec291b7d38ef5.Columns.Count > 0)
				{
					if (c2010451bdc771dffda7ec291b7d38ef5.Columns[0].ColumnName == A.c2af3fe1f6e703b694aaa63b9c21b4128.c1931b8b594b59ef39a370db8e3912e43(30297))
					{
						c03edea0ed6107213f6cfe14454b1f8c9 = A.c2af3fe1f6e703b694aaa63b9c21b4128.c1931b8b594b59ef39a370db8e3912e43(30271);
						c7cecdd11c1ef1b12b86f7891c6433cea();
					}
				}
				// Grid rows are added in column order, so Rows[column] addresses the row just
				// added for that column.
				cff8bfec31b331819ae0f4f31d853a820.Rows.Clear();
				for (int column = 0; column < c2010451bdc771dffda7ec291b7d38ef5.Columns.Count; column++)
				{
					string mappedField = cded6f555e3adfc91febf8db1dcc124f1(c2010451bdc771dffda7ec291b7d38ef5.Columns[column].ColumnName);
					cff8bfec31b331819ae0f4f31d853a820.Rows.Add();
					cff8bfec31b331819ae0f4f31d853a820.Rows[column].Cells[0].Value = c2010451bdc771dffda7ec291b7d38ef5.Columns[column].ColumnName;
					cff8bfec31b331819ae0f4f31d853a820.Rows[column].Cells[1].Value = mappedField;
					cff8bfec31b331819ae0f4f31d853a820.Rows[column].Cells[2].Value = A.c2af3fe1f6e703b694aaa63b9c21b4128.c1931b8b594b59ef39a370db8e3912e43(16589);
					// Only columns from index 2 onward are inspected, since the lookup reads
					// column - 1 and the pairs checked need a preceding partner column.
					if (mappedField == "" && (c2010451bdc771dffda7ec291b7d38ef5.Rows.Count > 0) && (column > 1))
					{
						try
						{
							// The record taken is indexed by column - 1 as well, so this reads a
							// different row for each column; an index past the row count throws
							// and is swallowed by the inner catch, leaving the default mapping.
							DataRow previousRow = c2010451bdc771dffda7ec291b7d38ef5.Rows[column - 1];
							string previousValue = previousRow[column - 1].ToString();
							// Suffix numbers 1 to 9 are tried; a column matches only when it and
							// the column before it carry the same number with their respective
							// suffixes.
							for (int index = 1; index < 10; index++)
							{
								if ((c2010451bdc771dffda7ec291b7d38ef5.Columns[column].ColumnName == A.c2af3fe1f6e703b694aaa63b9c21b4128.c1931b8b594b59ef39a370db8e3912e43(30619) + index.ToString() + A.c2af3fe1f6e703b694aaa63b9c21b4128.c1931b8b594b59ef39a370db8e3912e43(30632)) && (c2010451bdc771dffda7ec291b7d38ef5.Columns[column - 1].ColumnName == A.c2af3fe1f6e703b694aaa63b9c21b4128.c1931b8b594b59ef39a370db8e3912e43(30619) + index.ToString() + A.c2af3fe1f6e703b694aaa63b9c21b4128.c1931b8b594b59ef39a370db8e3912e43(30649)))
								{
									if (string.Equals(previousValue, A.c2af3fe1f6e703b694aaa63b9c21b4128.c1931b8b594b59ef39a370db8e3912e43(30664), StringComparison.CurrentCultureIgnoreCase))
									{
										cff8bfec31b331819ae0f4f31d853a820.Rows[column].Cells[1].Value = A.c2af3fe1f6e703b694aaa63b9c21b4128.c1931b8b594b59ef39a370db8e3912e43(6898);
									}
									if (string.Equals(previousValue, A.c2af3fe1f6e703b694aaa63b9c21b4128.c1931b8b594b59ef39a370db8e3912e43(30677), StringComparison.CurrentCultureIgnoreCase))
									{
										cff8bfec31b331819ae0f4f31d853a820.Rows[column].Cells[1].Value = A.c2af3fe1f6e703b694aaa63b9c21b4128.c1931b8b594b59ef39a370db8e3912e43(8607);
									}
									if (string.Equals(previousValue, A.c2af3fe1f6e703b694aaa63b9c21b4128.c1931b8b594b59ef39a370db8e3912e43(30686), StringComparison.CurrentCultureIgnoreCase))
									{
										cff8bfec31b331819ae0f4f31d853a820.Rows[column].Cells[1].Value = A.c2af3fe1f6e703b694aaa63b9c21b4128.c1931b8b594b59ef39a370db8e3912e43(6702);
									}
									if (string.Equals(previousValue, A.c2af3fe1f6e703b694aaa63b9c21b4128.c1931b8b594b59ef39a370db8e3912e43(8691), StringComparison.CurrentCultureIgnoreCase))
									{
										cff8bfec31b331819ae0f4f31d853a820.Rows[column].Cells[1].Value = A.c2af3fe1f6e703b694aaa63b9c21b4128.c1931b8b594b59ef39a370db8e3912e43(8691);
									}
									if (string.Equals(previousValue, A.c2af3fe1f6e703b694aaa63b9c21b4128.c1931b8b594b59ef39a370db8e3912e43(30695), StringComparison.CurrentCultureIgnoreCase))
									{
										cff8bfec31b331819ae0f4f31d853a820.Rows[column].Cells[1].Value = A.c2af3fe1f6e703b694aaa63b9c21b4128.c1931b8b594b59ef39a370db8e3912e43(6807);
									}
								}
							}
							for (int index = 1; index < 10; index++)
							{
								if ((c2010451bdc771dffda7ec291b7d38ef5.Columns[column].ColumnName == A.c2af3fe1f6e703b694aaa63b9c21b4128.c1931b8b594b59ef39a370db8e3912e43(30712) + index.ToString() + A.c2af3fe1f6e703b694aaa63b9c21b4128.c1931b8b594b59ef39a370db8e3912e43(30632)) && (c2010451bdc771dffda7ec291b7d38ef5.Columns[column - 1].ColumnName == A.c2af3fe1f6e703b694aaa63b9c21b4128.c1931b8b594b59ef39a370db8e3912e43(30712) + index.ToString() + A.c2af3fe1f6e703b694aaa63b9c21b4128.c1931b8b594b59ef39a370db8e3912e43(30649)))
								{
									if (string.Equals(previousValue, A.c2af3fe1f6e703b694aaa63b9c21b4128.c1931b8b594b59ef39a370db8e3912e43(30729), StringComparison.CurrentCultureIgnoreCase))
									{
										cff8bfec31b331819ae0f4f31d853a820.Rows[column].Cells[1].Value = A.c2af3fe1f6e703b694aaa63b9c21b4128.c1931b8b594b59ef39a370db8e3912e43(8532);
									}
									else if (index == 1)
									{
										cff8bfec31b331819ae0f4f31d853a820.Rows[column].Cells[1].Value = A.c2af3fe1f6e703b694aaa63b9c21b4128.c1931b8b594b59ef39a370db8e3912e43(8369);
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
			// The source is loaded a second time with a different flag for the export pass, after
			// disposing the table used to build the grid.
			try
			{
				if (c2010451bdc771dffda7ec291b7d38ef5 != null)
				{
					c2010451bdc771dffda7ec291b7d38ef5.Dispose();
					c2010451bdc771dffda7ec291b7d38ef5 = null;
				}
				c2010451bdc771dffda7ec291b7d38ef5 = c1cf08789c04882b862d08a3e0c1eb576(sourceFile, false, false);
				if (c2010451bdc771dffda7ec291b7d38ef5 == null)
				{
					return false;
				}
				List<string> lines = new List<string>();
				// Row 0 is never exported, so the first exported record is row 1; with a 25-record
				// limit, rows 1 through 25 are written and row 26 triggers the break.
				for (int row = 1; row < c2010451bdc771dffda7ec291b7d38ef5.Rows.Count; row++)
				{
					string status = A.c2af3fe1f6e703b694aaa63b9c21b4128.c1931b8b594b59ef39a370db8e3912e43(30738) + (row.ToString() + A.c2af3fe1f6e703b694aaa63b9c21b4128.c1931b8b594b59ef39a370db8e3912e43(21926) + c2010451bdc771dffda7ec291b7d38ef5.Rows.Count) + A.c2af3fe1f6e703b694aaa63b9c21b4128.c1931b8b594b59ef39a370db8e3912e43(30763);
					cc2cef79b71726049393ff5287a6bfc40(status, false);
					// The status message is sent before this check, so in trial mode the progress
					// line for row 26 appears even though that row is not written.
					if (c45420289c15eb67a6ec3447b8e463700 && (row > 25))
					{
						break;
					}
					lines.Add(A.c2af3fe1f6e703b694aaa63b9c21b4128.c1931b8b594b59ef39a370db8e3912e43(30818));
					lines.Add(A.c2af3fe1f6e703b694aaa63b9c21b4128.c1931b8b594b59ef39a370db8e3912e43(30841));
					string groupPrefix = "";
					string groupValue = "";
					for (int field = 0; field < ce481b3a7a7a67224061e79e771620335.GetLength(0); field++)
					{
						// A pending group is flushed as soon as a field of a different kind
						// follows it, so grouped values must sit contiguously in the field table
						// to share one output line.
						if ((ce481b3a7a7a67224061e79e771620335[field, 0] != A.c2af3fe1f6e703b694aaa63b9c21b4128.c1931b8b594b59ef39a370db8e3912e43(6067)) && (groupPrefix != "") && (groupValue.Replace(A.c2af3fe1f6e703b694aaa63b9c21b4128.c1931b8b594b59ef39a370db8e3912e43(27527), "").Trim() != ""))
						{
							lines.Add(groupPrefix + groupValue);
							groupPrefix = "";
							groupValue = "";
						}
						if ((ce481b3a7a7a67224061e79e771620335[field, 0] == A.c2af3fe1f6e703b694aaa63b9c21b4128.c1931b8b594b59ef39a370db8e3912e43(6006)) && (ce481b3a7a7a67224061e79e771620335[field, 2] != ""))
						{
							string value = cded6f555e3adfc91febf8db1dcc124f1(c2010451bdc771dffda7ec291b7d38ef5.Rows[row], ce481b3a7a7a67224061e79e771620335[field, 1]);
							if (value != "")
							{
								value = value.Replace(A.c2af3fe1f6e703b694aaa63b9c21b4128.c1931b8b594b59ef39a370db8e3912e43(27533), A.c2af3fe1f6e703b694aaa63b9c21b4128.c1931b8b594b59ef39a370db8e3912e43(925)).Trim();
								// These two comparisons blank a value that equals a fixed
								// placeholder for specific targets, so the line is skipped instead
								// of written with that placeholder.
								if (ce481b3a7a7a67224061e79e771620335[field, 2] == A.c2af3fe1f6e703b694aaa63b9c21b4128.c1931b8b594b59ef39a370db8e3912e43(6378) && value == A.c2af3fe1f6e703b694aaa63b9c21b4128.c1931b8b594b59ef39a370db8e3912e43(30864))
								{
									value = "";
								}
								if (ce481b3a7a7a67224061e79e771620335[field, 2] == A.c2af3fe1f6e703b694aaa63b9c21b4128.c1931b8b594b59ef39a370db8e3912e43(6332) && value == A.c2af3fe1f6e703b694aaa63b9c21b4128.c1931b8b594b59ef39a370db8e3912e43(30887))
								{
									value = "";
								}
								if (value != "")
								{
									lines.Add(ce481b3a7a7a67224061e79e771620335[field, 2] + value);
								}
							}
							else
							{
								if (ce481b3a7a7a67224061e79e771620335[field, 1] == A.c2af3fe1f6e703b694aaa63b9c21b4128.c1931b8b594b59ef39a370db8e3912e43(6224))
								{
									// Fixed rows 2 and 3 of the field table are read here
									// regardless of the current field, so this branch depends on
									// the table keeping those entries at those positions.
									value = cded6f555e3adfc91febf8db1dcc124f1(c2010451bdc771dffda7ec291b7d38ef5.Rows[row], ce481b3a7a7a67224061e79e771620335[2, 1]);
									string[] parts = new string[]
									{
										cded6f555e3adfc91febf8db1dcc124f1(c2010451bdc771dffda7ec291b7d38ef5.Rows[row], ce481b3a7a7a67224061e79e771620335[3, 1]),
										A.c2af3fe1f6e703b694aaa63b9c21b4128.c1931b8b594b59ef39a370db8e3912e43(925),
										cded6f555e3adfc91febf8db1dcc124f1(c2010451bdc771dffda7ec291b7d38ef5.Rows[row], A.c2af3fe1f6e703b694aaa63b9c21b4128.c1931b8b594b59ef39a370db8e3912e43(6154)),
										A.c2af3fe1f6e703b694aaa63b9c21b4128.c1931b8b594b59ef39a370db8e3912e43(925),
										value
									};
									value = string.Concat(parts);
									value = value.Trim();
									if (value != "")
									{
										// The same replacement is applied twice, so two
										// consecutive occurrences collapsed once can be collapsed
										// again; the final Trim drops separators left at either
										// end when some parts were empty.
										value = value.Replace(A.c2af3fe1f6e703b694aaa63b9c21b4128.c1931b8b594b59ef39a370db8e3912e43(27533), A.c2af3fe1f6e703b694aaa63b9c21b4128.c1931b8b594b59ef39a370db8e3912e43(925)).Replace(A.c2af3fe1f6e703b694aaa63b9c21b4128.c1931b8b594b59ef39a370db8e3912e43(30900), A.c2af3fe1f6e703b694aaa63b9c21b4128.c1931b8b594b59ef39a370db8e3912e43(925)).Replace(A.c2af3fe1f6e703b694aaa63b9c21b4128.c1931b8b594b59ef39a370db8e3912e43(30900), A.c2af3fe1f6e703b694aaa63b9c21b4128.c1931b8b594b59ef39a370db8e3912e43(925)).Trim();
										lines.Add(ce481b3a7a7a67224061e79e771620335[field, 2] + value);
									}
								}
							}
						}
						if (ce481b3a7a7a67224061e79e771620335[field, 0] == A.c2af3fe1f6e703b694aaa63b9c21b4128.c1931b8b594b59ef39a370db8e3912e43(6024) && (ce481b3a7a7a67224061e79e771620335[field, 2] != ""))
						{
							groupPrefix = ce481b3a7a7a67224061e79e771620335[field, 2];
							groupValue = "";
						}
						if (ce481b3a7a7a67224061e79e771620335[field, 0] == A.c2af3fe1f6e703b694aaa63b9c21b4128.c1931b8b594b59ef39a370db8e3912e43(6067) && (groupPrefix != ""))
						{
							string value = cded6f555e3adfc91febf8db1dcc124f1(c2010451bdc771dffda7ec291b7d38ef5.Rows[row], ce481b3a7a7a67224061e79e771620335[field, 1]);
							if (groupValue != "")
							{
								groupValue += A.c2af3fe1f6e703b694aaa63b9c21b4128.c1931b8b594b59ef39a370db8e3912e43(27533);
							}
							groupValue += value;
						}
					}
					// Flushes a group that runs to the end of the field table, which the in-loop
					// check never reaches; without this the last group of each record would be
					// lost.
					if ((groupPrefix != "") && (groupValue.Replace(A.c2af3fe1f6e703b694aaa63b9c21b4128.c1931b8b594b59ef39a370db8e3912e43(27527), "").Trim() != ""))
					{
						lines.Add(groupPrefix + groupValue);
						groupPrefix = "";
						groupValue = "";
					}
					// If the first record produced nothing beyond the two header lines, no column
					// mapped to output, so the whole export fails rather than writing a file of
					// empty blocks.
					if (row == 1 && lines.Count == 2)
					{
						return false;
					}
					lines.Add(A.c2af3fe1f6e703b694aaa63b9c21b4128.c1931b8b594b59ef39a370db8e3912e43(30905));
				}
				string finished = A.c2af3fe1f6e703b694aaa63b9c21b4128.c1931b8b594b59ef39a370db8e3912e43(30924);
				cc2cef79b71726049393ff5287a6bfc40(finished, false);
				// Encoding.Default is the system ANSI code page, so the output differs between
				// machines with different regional settings.
				Encoding encoding = Encoding.Default;
				string outputPath = targetFile;
				// The writer is closed only on success; an exception while writing leaves it open
				// and returns false.
				StreamWriter writer = new StreamWriter(outputPath, false, encoding);
				foreach (string line in lines)
				{
					writer.WriteLine(line);
				}
				writer.Close();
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
				string logPath = c73570f00b2ceb278996c895111f9fbf6 + A.c2af3fe1f6e703b694aaa63b9c21b4128.c1931b8b594b59ef39a370db8e3912e43(30989);
				FileInfo logFile = new FileInfo(logPath);
				// A new log file is created on first use; later calls open it in append mode so
				// earlier messages are kept.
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
				// Closing the writer also closes the underlying stream. Any failure is ignored, so
				// logging never interrupts the caller.
				writer.Close();
			}
			catch { }
		}
	}
}
