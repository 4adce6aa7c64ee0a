/*
 * Turns one Aspose MAPI contact into a single comma-separated row in one of four fixed column
 * layouts, chosen by an integer. BuildContactRecord appends columns left to right to one string,
 * and EscapeCsvValue doubles any quotes in each value placed inside a quoted column. Each group of
 * properties that may fail to load sits in its own try block, whose catch writes as many empty
 * quoted columns as the try writes, so the later columns keep their positions. Columns that have
 * no contact property behind them are filled with empty quoted columns or bare separators. No
 * state is shared between calls, and the row comes back with no header and no line break.
 */
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;

using Chilkat;

using Aspose.Pdf;

using Aspose.Email.Mapi;


using Localization;

namespace MBOXConverterWizard
{
	public partial class MainWindow : Form
	{
		/// <summary>
		/// Metoda care construieste o linie CSV pentru un contact
		/// </summary>
		/// <param name="oMapiContact">Contactul</param>
		/// <param name="intFormat">Formatul coloanelor din fisierul CSV</param>
		/// <returns>Linia CSV rezultata</returns>
		/// <remarks>
		/// Nothing calls it: the .vcf branch of ReadFolderStructure writes every target but PST
		/// as vCard text, and no control picks one of the four layouts or writes their header row.
		/// </remarks>
		private string BuildContactRecord(Aspose.Email.Mapi.MapiContact oMapiContact, int intFormat)
		{
			// Stays empty and is returned as is when intFormat is not 1, 2, 3 or 4, because none
			// of the branches below runs then.
			string outContentCSVFile = string.Empty;
			
			// Any exception that escapes the inner try blocks ends the build, and the empty catch
			// below lets the method return the columns appended so far instead of throwing. The
			// inner blocks already absorb failed property reads, so this outer block is reached by
			// statements outside them, such as the StringTable lookups of layout 1.
			try
			{
				// Each value is wrapped in this quote, with any quote inside it doubled, so a comma
				// or quote inside a value stays within one column. A null property is written as ""
				// because EscapeCsvValue treats null as empty, and it never reaches a catch.
				char chCaracterDelimitant = '\"';
				// Every column, the last one included, is followed by this separator, so each
				// returned row ends in a comma. A row of N columns therefore holds N commas
				// outside quotes, and no line break is added here.
				char chCaracterSeparator = ',';
				
				// Layout 4 is 54 columns wide: 4 name parts + Email1 = 5, + 3 empty = 8, + 5 phone
				// and fax numbers = 13, + 1 empty = 14, + 3 e-mails = 17, + 2 empty = 19, + title
				// and company = 21, + 5 work address = 26, + 5 home address = 31, + 2 quoted
				// empties = 33, + 21 bare empties = 54.
				if (intFormat == 4)
				{
					// Given name, middle name, surname and nickname come from NameInfo in one
					// block. If NameInfo cannot be read, the catch still writes four empty quoted
					// columns, so Email1 stays in column 5.
					try { outContentCSVFile += chCaracterDelimitant.ToString() + EscapeCsvValue(oMapiContact.NameInfo.GivenName) + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); outContentCSVFile += chCaracterDelimitant.ToString() + EscapeCsvValue(oMapiContact.NameInfo.MiddleName) + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); outContentCSVFile += chCaracterDelimitant.ToString() + EscapeCsvValue(oMapiContact.NameInfo.Surname) + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); outContentCSVFile += chCaracterDelimitant.ToString() + EscapeCsvValue(oMapiContact.NameInfo.Nickname) + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); } catch { outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); }
					// If Email1 or its address cannot be read, the member access throws, and the
					// catch writes one empty quoted column so the column count holds.
					try { outContentCSVFile += chCaracterDelimitant.ToString() + EscapeCsvValue(oMapiContact.ElectronicAddresses.Email1.EmailAddress) + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); } catch { outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); }

					// These three blocks fill columns 6 to 8 with empty quoted values. They read
					// nothing from the contact, so the try and the catch produce the same text.
					try { outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); } catch { outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); }
					try { outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); } catch { outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); }
					try { outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); } catch { outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); }
					// Home phone goes to column 9, business phone to 10, business fax to 11,
					// mobile to 12 and other phone to 13. Each sits in its own block, so one
					// unreadable number blanks only its own column.
					try { outContentCSVFile += chCaracterDelimitant.ToString() + EscapeCsvValue(oMapiContact.Telephones.HomeTelephoneNumber) + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); } catch { outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); }
					try { outContentCSVFile += chCaracterDelimitant.ToString() + EscapeCsvValue(oMapiContact.Telephones.BusinessTelephoneNumber) + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); } catch { outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); }
					// Business fax is read from ElectronicAddresses, not Telephones; if
					// BusinessFax is null the access throws and the catch leaves column 11 empty.
					try { outContentCSVFile += chCaracterDelimitant.ToString() + EscapeCsvValue(oMapiContact.ElectronicAddresses.BusinessFax.FaxNumber) + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); } catch { outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); }
					// Mobile, column 12; same pattern of one value per block.
					try { outContentCSVFile += chCaracterDelimitant.ToString() + EscapeCsvValue(oMapiContact.Telephones.MobileTelephoneNumber) + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); } catch { outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); }
					// Other phone, column 13; this layout is the only one of the four that writes
					// it.
					try { outContentCSVFile += chCaracterDelimitant.ToString() + EscapeCsvValue(oMapiContact.Telephones.OtherTelephoneNumber) + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); } catch { outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); }
					// Column 14 is left empty before the three e-mail columns.
					try { outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); } catch { outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); }
					// The default e-mail address is read on its own, separately from Email1, and
					// fills column 15.
					try { outContentCSVFile += chCaracterDelimitant.ToString() + EscapeCsvValue(oMapiContact.ElectronicAddresses.DefaultEmailAddress.EmailAddress) + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); } catch { outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); }
					// Email2 fills column 16.
					try { outContentCSVFile += chCaracterDelimitant.ToString() + EscapeCsvValue(oMapiContact.ElectronicAddresses.Email2.EmailAddress) + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); } catch { outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); }
					// Email3 fills column 17; no other layout writes a third address.
					try { outContentCSVFile += chCaracterDelimitant.ToString() + EscapeCsvValue(oMapiContact.ElectronicAddresses.Email3.EmailAddress) + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); } catch { outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); }
					// Two empty quoted columns, 18 and 19, are written together, and the catch
					// mirrors the try, so the count is 2 either way.
					try { outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); } catch { outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); }
					// Title then company name fill columns 20 and 21, the same order layout 2
					// uses; layouts 1 and 3 put the company before the title.
					try { outContentCSVFile += chCaracterDelimitant.ToString() + EscapeCsvValue(oMapiContact.ProfessionalInfo.Title) + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); outContentCSVFile += chCaracterDelimitant.ToString() + EscapeCsvValue(oMapiContact.ProfessionalInfo.CompanyName) + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); } catch { outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); }
					// The work address fills columns 22 to 26 in the order address, city, state or
					// province, postal code, country; layout 3 swaps postal code and state and
					// reads Street instead of Address.
					try { outContentCSVFile += chCaracterDelimitant.ToString() + EscapeCsvValue(oMapiContact.PhysicalAddresses.WorkAddress.Address) + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); outContentCSVFile += chCaracterDelimitant.ToString() + EscapeCsvValue(oMapiContact.PhysicalAddresses.WorkAddress.City) + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); outContentCSVFile += chCaracterDelimitant.ToString() + EscapeCsvValue(oMapiContact.PhysicalAddresses.WorkAddress.StateOrProvince) + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); outContentCSVFile += chCaracterDelimitant.ToString() + EscapeCsvValue(oMapiContact.PhysicalAddresses.WorkAddress.PostalCode) + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); outContentCSVFile += chCaracterDelimitant.ToString() + EscapeCsvValue(oMapiContact.PhysicalAddresses.WorkAddress.Country) + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); } catch { outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); }
					// The home address follows in the same five-column order, columns 27 to 31.
					try { outContentCSVFile += chCaracterDelimitant.ToString() + EscapeCsvValue(oMapiContact.PhysicalAddresses.HomeAddress.Address) + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); outContentCSVFile += chCaracterDelimitant.ToString() + EscapeCsvValue(oMapiContact.PhysicalAddresses.HomeAddress.City) + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); outContentCSVFile += chCaracterDelimitant.ToString() + EscapeCsvValue(oMapiContact.PhysicalAddresses.HomeAddress.StateOrProvince) + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); outContentCSVFile += chCaracterDelimitant.ToString() + EscapeCsvValue(oMapiContact.PhysicalAddresses.HomeAddress.PostalCode) + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); outContentCSVFile += chCaracterDelimitant.ToString() + EscapeCsvValue(oMapiContact.PhysicalAddresses.HomeAddress.Country) + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); } catch { outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); }
					// Two quoted empty columns, 32 and 33, are written outside any try, since they
					// read nothing that can fail.
					outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString();
					outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString();
					// From here, 21 bare separators add empty unquoted columns 34 to 54 and close
					// the row. Adding or removing one changes the row width and the position of
					// nothing before it.
					outContentCSVFile += chCaracterSeparator.ToString();
					outContentCSVFile += chCaracterSeparator.ToString();
					outContentCSVFile += chCaracterSeparator.ToString();
					outContentCSVFile += chCaracterSeparator.ToString();
					outContentCSVFile += chCaracterSeparator.ToString();
					outContentCSVFile += chCaracterSeparator.ToString();
					outContentCSVFile += chCaracterSeparator.ToString();
					outContentCSVFile += chCaracterSeparator.ToString();
					outContentCSVFile += chCaracterSeparator.ToString();
					outContentCSVFile += chCaracterSeparator.ToString();
					outContentCSVFile += chCaracterSeparator.ToString();
					outContentCSVFile += chCaracterSeparator.ToString();
					outContentCSVFile += chCaracterSeparator.ToString();
					outContentCSVFile += chCaracterSeparator.ToString();
					outContentCSVFile += chCaracterSeparator.ToString();
					outContentCSVFile += chCaracterSeparator.ToString();
					outContentCSVFile += chCaracterSeparator.ToString();
					outContentCSVFile += chCaracterSeparator.ToString();
					outContentCSVFile += chCaracterSeparator.ToString();
					outContentCSVFile += chCaracterSeparator.ToString();
					outContentCSVFile += chCaracterSeparator.ToString();
				}
				else if (intFormat == 3)
				{
					// Layout 3 is 29 columns wide: 5 name parts including display name, Email1, 5
					// home address parts, home phone, home fax, mobile, one empty, 5 work address
					// parts, one empty, business phone, business fax, pager, company, title,
					// department, one bare empty and notes. Running total: 5, 6, 11, 12, 13, 14,
					// 15, 20, 21, 22, 23, 24, 27, 28, 29.
					try { outContentCSVFile += chCaracterDelimitant.ToString() + EscapeCsvValue(oMapiContact.NameInfo.GivenName) + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); outContentCSVFile += chCaracterDelimitant.ToString() + EscapeCsvValue(oMapiContact.NameInfo.Surname) + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); outContentCSVFile += chCaracterDelimitant.ToString() + EscapeCsvValue(oMapiContact.NameInfo.MiddleName) + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); outContentCSVFile += chCaracterDelimitant.ToString() + EscapeCsvValue(oMapiContact.NameInfo.DisplayName) + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); outContentCSVFile += chCaracterDelimitant.ToString() + EscapeCsvValue(oMapiContact.NameInfo.Nickname) + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); } catch { outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); }
					// Email1 is column 6, directly after the five name parts.
					try { outContentCSVFile += chCaracterDelimitant.ToString() + EscapeCsvValue(oMapiContact.ElectronicAddresses.Email1.EmailAddress) + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); } catch { outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); }
					// This home address reads Street rather than Address and writes postal code
					// before state or province, unlike layouts 2 and 4; the catch keeps five
					// columns, 7 to 11.
					try { outContentCSVFile += chCaracterDelimitant.ToString() + EscapeCsvValue(oMapiContact.PhysicalAddresses.HomeAddress.Street) + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); outContentCSVFile += chCaracterDelimitant.ToString() + EscapeCsvValue(oMapiContact.PhysicalAddresses.HomeAddress.City) + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); outContentCSVFile += chCaracterDelimitant.ToString() + EscapeCsvValue(oMapiContact.PhysicalAddresses.HomeAddress.PostalCode) + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); outContentCSVFile += chCaracterDelimitant.ToString() + EscapeCsvValue(oMapiContact.PhysicalAddresses.HomeAddress.StateOrProvince) + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); outContentCSVFile += chCaracterDelimitant.ToString() + EscapeCsvValue(oMapiContact.PhysicalAddresses.HomeAddress.Country) + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); } catch { outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); }
					// Home phone, column 12.
					try { outContentCSVFile += chCaracterDelimitant.ToString() + EscapeCsvValue(oMapiContact.Telephones.HomeTelephoneNumber) + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); } catch { outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); }
					// Home fax is read through ElectronicAddresses.HomeFax and fills column 13;
					// this is the only layout that writes it, the others write business fax alone.
					try { outContentCSVFile += chCaracterDelimitant.ToString() + EscapeCsvValue(oMapiContact.ElectronicAddresses.HomeFax.FaxNumber) + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); } catch { outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); }
					// Mobile, column 14.
					try { outContentCSVFile += chCaracterDelimitant.ToString() + EscapeCsvValue(oMapiContact.Telephones.MobileTelephoneNumber) + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); } catch { outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); }
					// Empty quoted column 15 separates the home block from the work address in
					// columns 16 to 20.
					try { outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); } catch { outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); }
					// The work address uses the same Street, city, postal code, state, country
					// order as the home block above.
					try { outContentCSVFile += chCaracterDelimitant.ToString() + EscapeCsvValue(oMapiContact.PhysicalAddresses.WorkAddress.Street) + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); outContentCSVFile += chCaracterDelimitant.ToString() + EscapeCsvValue(oMapiContact.PhysicalAddresses.WorkAddress.City) + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); outContentCSVFile += chCaracterDelimitant.ToString() + EscapeCsvValue(oMapiContact.PhysicalAddresses.WorkAddress.PostalCode) + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); outContentCSVFile += chCaracterDelimitant.ToString() + EscapeCsvValue(oMapiContact.PhysicalAddresses.WorkAddress.StateOrProvince) + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); outContentCSVFile += chCaracterDelimitant.ToString() + EscapeCsvValue(oMapiContact.PhysicalAddresses.WorkAddress.Country) + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); } catch { outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); }
					// Empty column 21 comes before business phone (22), business fax (23) and
					// pager (24).
					try { outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); } catch { outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); }
					// Business phone, column 22.
					try { outContentCSVFile += chCaracterDelimitant.ToString() + EscapeCsvValue(oMapiContact.Telephones.BusinessTelephoneNumber) + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); } catch { outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); }
					// Business fax, column 23, read from ElectronicAddresses like in the other
					// layouts.
					try { outContentCSVFile += chCaracterDelimitant.ToString() + EscapeCsvValue(oMapiContact.ElectronicAddresses.BusinessFax.FaxNumber) + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); } catch { outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); }
					// The pager number appears only in this layout.
					try { outContentCSVFile += chCaracterDelimitant.ToString() + EscapeCsvValue(oMapiContact.Telephones.PagerTelephoneNumber) + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); } catch { outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); }
					// Company, title and department fill columns 25 to 27.
					try { outContentCSVFile += chCaracterDelimitant.ToString() + EscapeCsvValue(oMapiContact.ProfessionalInfo.CompanyName) + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); outContentCSVFile += chCaracterDelimitant.ToString() + EscapeCsvValue(oMapiContact.ProfessionalInfo.Title) + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); outContentCSVFile += chCaracterDelimitant.ToString() + EscapeCsvValue(oMapiContact.ProfessionalInfo.DepartmentName) + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); } catch { outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); }
					// The bare separator leaves column 28 empty and unquoted, which puts notes in
					// the last column, 29.
					outContentCSVFile += chCaracterSeparator.ToString();
					// Notes go into one quoted column. Line breaks inside the notes stay within
					// the quotes, so a CSV reader that honours quoting keeps them in one field
					// even though the row then spans several text lines.
					try { outContentCSVFile += chCaracterDelimitant.ToString() + EscapeCsvValue(oMapiContact.PersonalInfo.Notes) + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); } catch { outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); }
				}
				else if (intFormat == 2)
				{
					// Layout 2 is 33 columns wide: given name, surname, display name, nickname,
					// Email1, Email2, one empty, business and home phone, business fax, one empty,
					// mobile, 5 home and 5 work address parts, title, department, company, 7 bare
					// empties and notes. Running total: 4, 5, 6, 7, 9, 10, 11, 12, 17, 22, 25, 32,
					// 33.
					try { outContentCSVFile += chCaracterDelimitant.ToString() + EscapeCsvValue(oMapiContact.NameInfo.GivenName) + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); outContentCSVFile += chCaracterDelimitant.ToString() + EscapeCsvValue(oMapiContact.NameInfo.Surname) + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); outContentCSVFile += chCaracterDelimitant.ToString() + EscapeCsvValue(oMapiContact.NameInfo.DisplayName) + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); outContentCSVFile += chCaracterDelimitant.ToString() + EscapeCsvValue(oMapiContact.NameInfo.Nickname) + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); } catch { outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); }
					// Email1, column 5.
					try { outContentCSVFile += chCaracterDelimitant.ToString() + EscapeCsvValue(oMapiContact.ElectronicAddresses.Email1.EmailAddress) + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); } catch { outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); }
					// Email2, column 6; layout 2 writes two addresses, while layout 4 also writes
					// the default address and Email3.
					try { outContentCSVFile += chCaracterDelimitant.ToString() + EscapeCsvValue(oMapiContact.ElectronicAddresses.Email2.EmailAddress) + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); } catch { outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); }
					// Empty column 7 between the second e-mail and the phones.
					try { outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); } catch { outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); }
					// Business phone comes before home phone here, in columns 8 and 9; the catch
					// writes two empty columns so the fax stays in column 10.
					try { outContentCSVFile += chCaracterDelimitant.ToString() + EscapeCsvValue(oMapiContact.Telephones.BusinessTelephoneNumber) + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); outContentCSVFile += chCaracterDelimitant.ToString() + EscapeCsvValue(oMapiContact.Telephones.HomeTelephoneNumber) + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); } catch { outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); }
					// Business fax, column 10.
					try { outContentCSVFile += chCaracterDelimitant.ToString() + EscapeCsvValue(oMapiContact.ElectronicAddresses.BusinessFax.FaxNumber) + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); } catch { outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); }
					// Empty column 11 between the fax and the mobile number.
					try { outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); } catch { outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); }
					// Mobile, column 12.
					try { outContentCSVFile += chCaracterDelimitant.ToString() + EscapeCsvValue(oMapiContact.Telephones.MobileTelephoneNumber) + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); } catch { outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); }
					// The home address in columns 13 to 17 reads Address, not Street, in the order
					// address, city, state, postal code, country.
					try { outContentCSVFile += chCaracterDelimitant.ToString() + EscapeCsvValue(oMapiContact.PhysicalAddresses.HomeAddress.Address) + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); outContentCSVFile += chCaracterDelimitant.ToString() + EscapeCsvValue(oMapiContact.PhysicalAddresses.HomeAddress.City) + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); outContentCSVFile += chCaracterDelimitant.ToString() + EscapeCsvValue(oMapiContact.PhysicalAddresses.HomeAddress.StateOrProvince) + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); outContentCSVFile += chCaracterDelimitant.ToString() + EscapeCsvValue(oMapiContact.PhysicalAddresses.HomeAddress.PostalCode) + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); outContentCSVFile += chCaracterDelimitant.ToString() + EscapeCsvValue(oMapiContact.PhysicalAddresses.HomeAddress.Country) + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); } catch { outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); }
					// The work address follows in the same order in columns 18 to 22.
					try { outContentCSVFile += chCaracterDelimitant.ToString() + EscapeCsvValue(oMapiContact.PhysicalAddresses.WorkAddress.Address) + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); outContentCSVFile += chCaracterDelimitant.ToString() + EscapeCsvValue(oMapiContact.PhysicalAddresses.WorkAddress.City) + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); outContentCSVFile += chCaracterDelimitant.ToString() + EscapeCsvValue(oMapiContact.PhysicalAddresses.WorkAddress.StateOrProvince) + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); outContentCSVFile += chCaracterDelimitant.ToString() + EscapeCsvValue(oMapiContact.PhysicalAddresses.WorkAddress.PostalCode) + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); outContentCSVFile += chCaracterDelimitant.ToString() + EscapeCsvValue(oMapiContact.PhysicalAddresses.WorkAddress.Country) + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); } catch { outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); }
					// Title, department and company fill columns 23 to 25.
					try { outContentCSVFile += chCaracterDelimitant.ToString() + EscapeCsvValue(oMapiContact.ProfessionalInfo.Title) + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); outContentCSVFile += chCaracterDelimitant.ToString() + EscapeCsvValue(oMapiContact.ProfessionalInfo.DepartmentName) + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); outContentCSVFile += chCaracterDelimitant.ToString() + EscapeCsvValue(oMapiContact.ProfessionalInfo.CompanyName) + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); } catch { outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); }
					// Seven bare separators leave columns 26 to 32 empty and unquoted, putting
					// notes in column 33.
					outContentCSVFile += chCaracterSeparator.ToString();
					outContentCSVFile += chCaracterSeparator.ToString();
					outContentCSVFile += chCaracterSeparator.ToString();
					outContentCSVFile += chCaracterSeparator.ToString();
					outContentCSVFile += chCaracterSeparator.ToString();
					outContentCSVFile += chCaracterSeparator.ToString();
					outContentCSVFile += chCaracterSeparator.ToString();
					// Notes close layouts 2 and 3; layout 4 writes no notes at all.
					try { outContentCSVFile += chCaracterDelimitant.ToString() + EscapeCsvValue(oMapiContact.PersonalInfo.Notes) + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); } catch { outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); }
				}
				else if (intFormat == 1)
				{
					// Layout 1 is the widest, 78 columns, and mixes quoted values, bare empty
					// columns and fixed texts from StringTable. The name block fills columns 1 to
					// 5: prefix, given name, middle name, surname and generation.
					try { outContentCSVFile += chCaracterDelimitant.ToString() + EscapeCsvValue(oMapiContact.NameInfo.DisplayNamePrefix) + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); outContentCSVFile += chCaracterDelimitant.ToString() + EscapeCsvValue(oMapiContact.NameInfo.GivenName) + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); outContentCSVFile += chCaracterDelimitant.ToString() + EscapeCsvValue(oMapiContact.NameInfo.MiddleName) + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); outContentCSVFile += chCaracterDelimitant.ToString() + EscapeCsvValue(oMapiContact.NameInfo.Surname) + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); outContentCSVFile += chCaracterDelimitant.ToString() + EscapeCsvValue(oMapiContact.NameInfo.Generation) + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); } catch { outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); }
					// Company, department and title fill columns 6 to 8.
					try { outContentCSVFile += chCaracterDelimitant.ToString() + EscapeCsvValue(oMapiContact.ProfessionalInfo.CompanyName) + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); outContentCSVFile += chCaracterDelimitant.ToString() + EscapeCsvValue(oMapiContact.ProfessionalInfo.DepartmentName) + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); outContentCSVFile += chCaracterDelimitant.ToString() + EscapeCsvValue(oMapiContact.ProfessionalInfo.Title) + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); } catch { outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); }
					// The work street is written alone in column 9; the two bare separators after
					// it leave columns 10 and 11 empty before the work city.
					try { outContentCSVFile += chCaracterDelimitant.ToString() + EscapeCsvValue(oMapiContact.PhysicalAddresses.WorkAddress.Street) + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); } catch { outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); }
					outContentCSVFile += chCaracterSeparator.ToString();
					outContentCSVFile += chCaracterSeparator.ToString();
					// Work city, state or province, postal code and country fill columns 12 to 15.
					// This block holds four columns, not five, because the street was written on
					// its own above.
					try { outContentCSVFile += chCaracterDelimitant.ToString() + EscapeCsvValue(oMapiContact.PhysicalAddresses.WorkAddress.City) + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); outContentCSVFile += chCaracterDelimitant.ToString() + EscapeCsvValue(oMapiContact.PhysicalAddresses.WorkAddress.StateOrProvince) + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); outContentCSVFile += chCaracterDelimitant.ToString() + EscapeCsvValue(oMapiContact.PhysicalAddresses.WorkAddress.PostalCode) + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); outContentCSVFile += chCaracterDelimitant.ToString() + EscapeCsvValue(oMapiContact.PhysicalAddresses.WorkAddress.Country) + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); } catch { outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); }
					// The home address repeats the pattern: street in 16, two empty columns 17 and
					// 18, then city, state, postal code and country in 19 to 22.
					try { outContentCSVFile += chCaracterDelimitant.ToString() + EscapeCsvValue(oMapiContact.PhysicalAddresses.HomeAddress.Street) + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); } catch { outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); }
					outContentCSVFile += chCaracterSeparator.ToString();
					outContentCSVFile += chCaracterSeparator.ToString();
					try { outContentCSVFile += chCaracterDelimitant.ToString() + EscapeCsvValue(oMapiContact.PhysicalAddresses.HomeAddress.City) + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); outContentCSVFile += chCaracterDelimitant.ToString() + EscapeCsvValue(oMapiContact.PhysicalAddresses.HomeAddress.StateOrProvince) + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); outContentCSVFile += chCaracterDelimitant.ToString() + EscapeCsvValue(oMapiContact.PhysicalAddresses.HomeAddress.PostalCode) + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); outContentCSVFile += chCaracterDelimitant.ToString() + EscapeCsvValue(oMapiContact.PhysicalAddresses.HomeAddress.Country) + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); } catch { outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); }
					// Eight bare empties, columns 23 to 30, put business fax in column 31 and
					// business phone in column 32.
					outContentCSVFile += chCaracterSeparator.ToString();
					outContentCSVFile += chCaracterSeparator.ToString();
					outContentCSVFile += chCaracterSeparator.ToString();
					outContentCSVFile += chCaracterSeparator.ToString();
					outContentCSVFile += chCaracterSeparator.ToString();
					outContentCSVFile += chCaracterSeparator.ToString();
					outContentCSVFile += chCaracterSeparator.ToString();
					outContentCSVFile += chCaracterSeparator.ToString();
					// Fax before phone here, the reverse of layouts 2 and 4, where the business
					// phone precedes the fax.
					try { outContentCSVFile += chCaracterDelimitant.ToString() + EscapeCsvValue(oMapiContact.ElectronicAddresses.BusinessFax.FaxNumber) + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); } catch { outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); }
					// Business phone, column 32.
					try { outContentCSVFile += chCaracterDelimitant.ToString() + EscapeCsvValue(oMapiContact.Telephones.BusinessTelephoneNumber) + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); } catch { outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); }
					// Five empties, 33 to 37, put home phone in column 38.
					outContentCSVFile += chCaracterSeparator.ToString();
					outContentCSVFile += chCaracterSeparator.ToString();
					outContentCSVFile += chCaracterSeparator.ToString();
					outContentCSVFile += chCaracterSeparator.ToString();
					outContentCSVFile += chCaracterSeparator.ToString();
					// Home phone, column 38; the two bare empties after it, 39 and 40, put mobile
					// in 41.
					try { outContentCSVFile += chCaracterDelimitant.ToString() + EscapeCsvValue(oMapiContact.Telephones.HomeTelephoneNumber) + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); } catch { outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); }
					outContentCSVFile += chCaracterSeparator.ToString();
					outContentCSVFile += chCaracterSeparator.ToString();
					// Mobile, column 41.
					try { outContentCSVFile += chCaracterDelimitant.ToString() + EscapeCsvValue(oMapiContact.Telephones.MobileTelephoneNumber) + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); } catch { outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); }
					// Seven empties, columns 42 to 48, come before the empty quoted column 49.
					outContentCSVFile += chCaracterSeparator.ToString();
					outContentCSVFile += chCaracterSeparator.ToString();
					outContentCSVFile += chCaracterSeparator.ToString();
					outContentCSVFile += chCaracterSeparator.ToString();
					outContentCSVFile += chCaracterSeparator.ToString();
					outContentCSVFile += chCaracterSeparator.ToString();
					outContentCSVFile += chCaracterSeparator.ToString();
					// This try reads no contact property, so it always appends the empty quoted
					// column 49; the catch would give the same text.
					try { outContentCSVFile += chCaracterDelimitant.ToString() + "" + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); } catch { outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); }
					// Column 50 holds the text of StringTable entry 33370, written as GetString
					// returns it and not passed through EscapeCsvValue. If the lookup throws, the
					// outer catch ends the row at column 49. The same entry fills column 53 after
					// two bare empties.
					outContentCSVFile += chCaracterDelimitant.ToString() + StringTable.GetString(33370) + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString();
					outContentCSVFile += chCaracterSeparator.ToString();
					outContentCSVFile += chCaracterSeparator.ToString();
					outContentCSVFile += chCaracterDelimitant.ToString() + StringTable.GetString(33370) + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString();
					// Four empties, 54 to 57, put Email1 in column 58.
					outContentCSVFile += chCaracterSeparator.ToString();
					outContentCSVFile += chCaracterSeparator.ToString();
					outContentCSVFile += chCaracterSeparator.ToString();
					outContentCSVFile += chCaracterSeparator.ToString();
					// Email1, column 58, the only e-mail address this layout writes.
					try { outContentCSVFile += chCaracterDelimitant.ToString() + EscapeCsvValue(oMapiContact.ElectronicAddresses.Email1.EmailAddress) + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); } catch { outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); }
					// Column 59 holds StringTable entry 33383, followed by the empty quoted column
					// 60.
					outContentCSVFile += chCaracterDelimitant.ToString() + StringTable.GetString(33383) + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString();
					try { outContentCSVFile += chCaracterDelimitant.ToString() + "" + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); } catch { outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); }
					// Six empties, 61 to 66, put gender in column 67.
					outContentCSVFile += chCaracterSeparator.ToString();
					outContentCSVFile += chCaracterSeparator.ToString();
					outContentCSVFile += chCaracterSeparator.ToString();
					outContentCSVFile += chCaracterSeparator.ToString();
					outContentCSVFile += chCaracterSeparator.ToString();
					outContentCSVFile += chCaracterSeparator.ToString();
					// PersonalInfo.Gender goes through the object parameter of EscapeCsvValue, so
					// its value is turned into text by Convert.ToString and need not be a string.
					try { outContentCSVFile += chCaracterDelimitant.ToString() + EscapeCsvValue(oMapiContact.PersonalInfo.Gender) + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); } catch { outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); }
					// Ten empties, 68 to 77, leave notes as column 78, the last one.
					outContentCSVFile += chCaracterSeparator.ToString();
					outContentCSVFile += chCaracterSeparator.ToString();
					outContentCSVFile += chCaracterSeparator.ToString();
					outContentCSVFile += chCaracterSeparator.ToString();
					outContentCSVFile += chCaracterSeparator.ToString();
					outContentCSVFile += chCaracterSeparator.ToString();
					outContentCSVFile += chCaracterSeparator.ToString();
					outContentCSVFile += chCaracterSeparator.ToString();
					outContentCSVFile += chCaracterSeparator.ToString();
					outContentCSVFile += chCaracterSeparator.ToString();
					// As in the other layouts, a failed read of the notes writes an empty quoted
					// column, so the row still has 78 columns.
					try { outContentCSVFile += chCaracterDelimitant.ToString() + EscapeCsvValue(oMapiContact.PersonalInfo.Notes) + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); } catch { outContentCSVFile += chCaracterDelimitant.ToString() + chCaracterDelimitant.ToString() + chCaracterSeparator.ToString(); }
				}
			}
			catch
			{
				
			}

			// Returns the row as built: the full layout for intFormat 1 to 4, an empty string for
			// any other value, or a shorter row if the outer catch cut the build off.
			return outContentCSVFile;
		}

		/// <summary>
		/// Doubles each quote in a value written inside a quoted CSV column.
		/// </summary>
		private static string EscapeCsvValue(object value)
		{
			// Example: the value Say "hi" becomes Say ""hi"", which BuildContactRecord then wraps
			// in quotes. Only quotes are changed; commas and line breaks are left as they are,
			// because the surrounding quotes already keep them inside one column.
			return System.Convert.ToString(value).Replace("\"", "\"\"");
		}
	}
}
