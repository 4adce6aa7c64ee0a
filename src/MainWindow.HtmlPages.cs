/*
 * Fills an HTML template with one email message's content and writes the result to a target file.
 * The template is copied from the installation folder to the output path, read back as UTF-8 text,
 * and edited in memory. Attachments are saved into an AttachedFiles folder and shown as boxes with
 * an image tag. Regions delimited by markers such as {#Name}…{#/Name} are then cut out and rebuilt
 * for the body, From, To, subject and dates, and CC boxes are inserted ahead of the To marker.
 * Each section has its own try/catch, so a missing marker or a failing value skips only that
 * section.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Win32;
using System.IO;
using Aspose.Email.Mapi;
using System.Data;
using System.Data.OleDb;
using Aspose.Email;
using iTextSharp.text.pdf;
using iTextSharp.text;

namespace MBOXConverterWizard
{
    public partial class MainWindow : Form
    {
        /// <summary>
        /// Checks whether path resolves to a location below folder, case-insensitively. The base
        /// gets exactly one trailing separator, so a sibling such as "C:\o\AX\a.png" does not match
        /// base "C:\o\A\". Relative segments are resolved first, so "C:\o\A\..\b.png" becomes
        /// "C:\o\b.png" and returns false.
        /// </summary>
        private static bool IsInsideFolder(string folder, string path)
        {
            string basePath = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return Path.GetFullPath(path).StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// message supplies the addresses and the full attachment list. mapiMessage supplies the
        /// body, body type, subject, delivery time and the inline attachments. SavingPath is the
        /// HTML file to produce. mainFolderPath is where the AttachedFiles folder is created.
        /// </summary>
        private void ConvertMessageToHtml(MailMessage message, MapiMessage mapiMessage, string SavingPath, string mainFolderPath)
        {
            // Any failure to copy, read or write the template lands in the final empty catch, so
            // the caller gets no signal and the output may be missing or left as the raw template.
            try
            {
                // Convert.ToChar(92) is the backslash, so paths here are joined with a Windows
                // separator.
                string strSourceTemplatePath = strInstallationPath + Convert.ToChar(92) + "outputTemplate.htm";

                // The template is copied with overwrite enabled, so an existing file at SavingPath
                // is replaced and the copy becomes the working document.
                File.Copy(strSourceTemplatePath, SavingPath, true);

                byte[] destinationHtmlFileBytes = File.ReadAllBytes(SavingPath);
                string destinationHtmlString = System.Text.Encoding.UTF8.GetString(destinationHtmlFileBytes);

                try
                {
                    // Collects the HTML for all attachment boxes. It is inserted into the page
                    // only when at least one attachment exists.
                    string attachmentFiles = "";
                    string attachmentsFolder = mainFolderPath + Convert.ToChar(92) + "AttachedFiles";

                    // Opens the wrapping div only when either collection has attachments. The
                    // condition is repeated at the insertion step below, which appends the
                    // matching "</div>".
                    if (message.Attachments.Count > 0 || mapiMessage.Attachments.Count > 0)
                    {
                        if (!Directory.Exists(attachmentsFolder))
                        {
                            DirectoryInfo di = Directory.CreateDirectory(attachmentsFolder);
                        }
                        try
                        {
                            string start_Image = "<div>";

                            attachmentFiles = start_Image + Convert.ToChar(13);
                        }
                        catch
                        { }
                    }

                    foreach (MapiAttachment item in mapiMessage.Attachments)
                    {
                        // A MAPI attachment is handled only if its DisplayName appears as text in
                        // the HTML body, which limits this loop to attachments the body refers to.
                        if (mapiMessage.BodyHtml.Contains(item.DisplayName))
                        {
                            try
                            {
                                string PR_PROP_CONTENT_ID = string.Empty;
                                try
                                {
                                    // The ANSI content-ID property is preferred and the wide
                                    // variant is the fallback. If reading fails, the ID stays
                                    // empty and the ContentId line is omitted from the box.
                                    if (item.Properties.ContainsKey(MapiPropertyTag.PR_ATTACH_CONTENT_ID) || item.Properties.ContainsKey(MapiPropertyTag.PR_ATTACH_CONTENT_ID_W))
                                    {
                                        PR_PROP_CONTENT_ID = item.Properties.ContainsKey(MapiPropertyTag.PR_ATTACH_CONTENT_ID) ? item.Properties[MapiPropertyTag.PR_ATTACH_CONTENT_ID].GetString() : item.Properties[MapiPropertyTag.PR_ATTACH_CONTENT_ID_W].GetString();
                                    }
                                }
                                catch { }

                                string str_AttName = string.Empty;
                                // Picks the file name by priority: LongFileName, then DisplayName,
                                // then FileName.
                                if (item.LongFileName != null)
                                    str_AttName = item.LongFileName;
                                else if (item.DisplayName != null)
                                    str_AttName = item.DisplayName;
                                else if (item.FileName != null)
                                    str_AttName = item.FileName;

                                string SavingAttachmentPath = attachmentsFolder + Convert.ToChar(92) + str_AttName;

                                // Skips any attachment whose name, such as "..\x.png", would
                                // resolve outside the attachments folder.
                                if (!IsInsideFolder(attachmentsFolder, SavingAttachmentPath))
                                    continue;

                                item.Save(SavingAttachmentPath);

                                // A box is built only when the file actually exists after saving.
                                // Its size comes from the file on disk, not from attachment
                                // metadata.
                                if (File.Exists(SavingAttachmentPath))
                                {
                                    long len = new FileInfo(SavingAttachmentPath).Length;
                                    string box_Title = "<div id='printBox' class='fileBox'>" + "<br>";
                                    string item_info = string.Empty;
                                    string nameExtensionOnly = string.Empty;

                                    // Without an Extension property, the text after the last dot
                                    // is used: "report.final.pdf" gives "pdf", and a name with no
                                    // dot gives an empty string.
                                    if (item.Extension != null)
                                    {
                                        nameExtensionOnly = item.Extension;
                                    }
                                    else
                                    {
                                        int dotpos = str_AttName.LastIndexOf(".");
                                        if (dotpos != -1)
                                        {
                                            nameExtensionOnly = str_AttName.Substring(dotpos + 1);
                                        }
                                    }

                                    box_Title += "Attachment: " + "'" + System.Net.WebUtility.HtmlEncode(nameExtensionOnly) + "'" + "<br>";

                                    // "#,##0" adds the current culture's group separators and no
                                    // decimals. For example, 1234567 becomes "1,234,567" with a
                                    // comma separator.
                                    string sizeFormat = "#,##0";
                                    string bytesCount = len.ToString(sizeFormat);

                                    box_Title += "Size: " + "'" + bytesCount + "'" + "<br>";

                                    if (PR_PROP_CONTENT_ID.Length > 0)
                                    {
                                        box_Title += "ContentId: " + "'" + System.Net.WebUtility.HtmlEncode(PR_PROP_CONTENT_ID) + "'" + "<br>";
                                    }

                                    // The value labelled "Extension" is the attachment's MIME tag,
                                    // not the file extension computed above.
                                    box_Title += "Extension: " + "'" + System.Net.WebUtility.HtmlEncode(item.MimeTag.ToString()) + "'" + "<br>";
                                    box_Title += "FN: " + "'" + System.Net.WebUtility.HtmlEncode(str_AttName) + "'" + "<br>";

                                    string imgPath = string.Empty;

                                    string url11 = SavingAttachmentPath;
                                    // Strips the destination root plus one separator to get a
                                    // relative link. With root "C:\out" and file
                                    // "C:\out\m\AttachedFiles\a.png", the result is
                                    // "m\AttachedFiles\a.png". This relies on attachmentsFolder
                                    // lying under DestinationTextBox.Text. Otherwise Remove cuts
                                    // the wrong prefix or throws, and the throw is caught per
                                    // attachment.
                                    imgPath = url11.Remove(0, DestinationTextBox.Text.Length + 1);

                                    // Backslashes (92) become forward slashes (47), so the example
                                    // above gives "m/AttachedFiles/a.png" for the src attribute.
                                    imgPath = imgPath.Replace(Convert.ToChar(92), Convert.ToChar(47));

                                    // Every attachment gets an img tag whatever its type. The path
                                    // is HTML-encoded because it sits inside a single-quoted
                                    // attribute.
                                    item_info = box_Title + "<img src=" + "'" + System.Net.WebUtility.HtmlEncode(imgPath) + "'" + "></img></div>";
                                    attachmentFiles += item_info;
                                }
                            }
                            catch
                            { }
                        }
                    }

                    // Unlike the MAPI loop, every attachment in this list is saved, with no check
                    // against the body. An attachment present in both lists is therefore processed
                    // by both loops.
                    foreach (Attachment item in message.Attachments)
                    {
                        try
                        {
                            // item.Name is joined directly. The containment check below rejects
                            // names that escape the folder.
                            string SavingAttachmentPath = attachmentsFolder + Convert.ToChar(92) + item.Name;

                            if (!IsInsideFolder(attachmentsFolder, SavingAttachmentPath))
                                continue;

                            item.Save(SavingAttachmentPath);

                            if (File.Exists(SavingAttachmentPath))
                            {
                                long len = new FileInfo(SavingAttachmentPath).Length;
                                string box_Title = "<div id='printBox' class='fileBox'>" + "<br>";
                                string item_info = string.Empty;
                                string nameExtensionOnly = string.Empty;

                                // The extension comes only from the text after the last dot in
                                // item.Name; a name without a dot yields an empty string.
                                int dotpos = item.Name.LastIndexOf(".");
                                if (dotpos != -1)
                                {
                                    nameExtensionOnly = item.Name.Substring(dotpos + 1);
                                }

                                box_Title += "Attachment: " + "'" + System.Net.WebUtility.HtmlEncode(nameExtensionOnly) + "'" + "<br>";

                                string sizeFormat = "#,##0";
                                string bytesCount = len.ToString(sizeFormat);

                                box_Title += "Size: " + "'" + bytesCount + "'" + "<br>";

                                // The "Extension" line shows the media type from the content type,
                                // for example "image/png".
                                box_Title += "Extension: " + "'" + System.Net.WebUtility.HtmlEncode(item.ContentType.MediaType.ToString()) + "'" + "<br>";
                                box_Title += "FN: " + "'" + System.Net.WebUtility.HtmlEncode(item.Name) + "'" + "<br>";

                                string imgPath = string.Empty;
                                string url11 = SavingAttachmentPath;

                                // Same relative-link derivation as in the MAPI loop, with the same
                                // dependency on DestinationTextBox.Text being a prefix of the
                                // saved path.
                                imgPath = url11.Remove(0, DestinationTextBox.Text.Length + 1);
                                imgPath = imgPath.Replace(Convert.ToChar(92), Convert.ToChar(47));

                                item_info = box_Title + "<img src=" + "'" + System.Net.WebUtility.HtmlEncode(imgPath) + "'" + "></img></div>";
                                attachmentFiles += item_info;
                            }
                        }
                        catch
                        { }
                    }

                    // Closes the wrapper div and inserts the whole block directly before the first
                    // "{#MessageBodyPlain}". This happens for either body type. If that marker is
                    // absent, IndexOf gives -1 and Insert throws. The saved files remain, but no
                    // boxes appear.
                    if (message.Attachments.Count > 0 || mapiMessage.Attachments.Count > 0)
                    {
                        attachmentFiles += "</div>";

                        string Fcatcher2 = "{#MessageBodyPlain}";
                        int low2 = destinationHtmlString.IndexOf(Fcatcher2, 0);
                        destinationHtmlString = destinationHtmlString.Insert(low2, attachmentFiles);
                    }
                }
                catch
                { }

                // ----------- Set Message Body --------
                try
                {
                    // The body type decides which marker pair is replaced, so for an HTML body the
                    // plain region keeps its template content and vice versa.
                    string Fcatcher = string.Empty;
                    string Lcatcher = string.Empty;

                    if (mapiMessage.BodyType == BodyContentType.Html)
                    {
                        Fcatcher = "{#MessageBody}";
                        Lcatcher = "{#/MessageBody}";
                    }
                    else
                    {
                        Fcatcher = "{#MessageBodyPlain}";
                        Lcatcher = "{#/MessageBodyPlain}";
                    }

                    // This remove-then-insert pattern repeats for each region below. For
                    // "ab{#MessageBody}x{#/MessageBody}", low1 is 2 and the end marker starts at
                    // 17, so pos1 becomes 32 and Remove(2, 30) leaves "ab". A missing start marker
                    // makes low1 -1, the second IndexOf then throws, and the section is skipped.
                    int low1 = destinationHtmlString.IndexOf(Fcatcher, 0);
                    int pos1 = destinationHtmlString.IndexOf(Lcatcher, low1);

                    pos1 += Lcatcher.Length;
                    // The span runs from the start marker through the end of the closing marker,
                    // so both markers are removed and must be written back by the insert.
                    destinationHtmlString = destinationHtmlString.Remove(low1, pos1 - low1);

                    string item_info = string.Empty;

                    string valueString = string.Empty;

                    if (mapiMessage.BodyType == BodyContentType.Html)
                        valueString = mapiMessage.BodyHtml;
                    else
                        valueString = mapiMessage.Body;

                    // Only '<' and '>' are replaced, so an HTML body appears as literal markup
                    // text rather than being rendered.
                    valueString = valueString.Replace("<", "&lt;");
                    valueString = valueString.Replace(">", "&gt;");

                    // The markers are written back around the new content with a carriage return
                    // (13) after the opening one, so the region can still be located later.
                    item_info = Fcatcher + Convert.ToChar(13) + valueString + Lcatcher;

                    destinationHtmlString = destinationHtmlString.Insert(low1, item_info);
                }
                catch
                { }

                // -------Extarct CC -------
                try
                {
                    // Builds the CC block; it stays empty when there are no CC addresses, and then
                    // nothing is inserted.
                    string cc_details = string.Empty;

                    if (message.CC.Count > 0)
                        cc_details = "CC: ";

                    for (int i = 0; i < message.CC.Count; i++)
                    {
                        string Name = message.CC[i].User;
                        string EmailId = message.CC[i].Address;

                        cc_details += "<div>";

                        string boxTitle;

                        boxTitle = "<div class='emailBox'>";
                        boxTitle += "Name: " + "'" + System.Net.WebUtility.HtmlEncode(Name) + "'" + "<br>";
                        boxTitle += "Email Id: " + "'" + System.Net.WebUtility.HtmlEncode(EmailId) + "'" + "<br>";
                        boxTitle += "</div>";

                        cc_details += boxTitle;

                        cc_details += "</div>";
                    }

                    // After the CC boxes, an opening "<div>" is appended, not a closing one.
                    if (message.CC.Count > 0)
                        cc_details += "<div>";

                    if (cc_details.Length > 0)
                    {
                        // CC text goes directly before "{#ToDetails}". This has to run before the
                        // To section, which looks up that marker afterwards and so places the To
                        // content after the CC block.
                        string Fcatcher = "{#ToDetails}";
                        int low2 = destinationHtmlString.IndexOf(Fcatcher, 0);
                        destinationHtmlString = destinationHtmlString.Insert(low2, cc_details);
                    }
                }
                catch { }

                // ------Extract From ----
                try
                {
                    // In this section only the closing marker is written back. The opening
                    // "{#FromDetails}" disappears from the output.
                    string Fcatcher = "{#FromDetails}";
                    string Lcatcher = "{#/FromDetails}";
                    int low1 = destinationHtmlString.IndexOf(Fcatcher, 0);
                    int pos1 = destinationHtmlString.IndexOf(Lcatcher, low1);
                    pos1 += Lcatcher.Length;
                    destinationHtmlString = destinationHtmlString.Remove(low1, pos1 - low1);

                    string item_info = "From: " + Convert.ToChar(13);

                    // Each sender becomes one emailBox with the HTML-encoded User and Address
                    // values. An empty From list leaves just the "From:" label.
                    for (int i = 0; i < message.From.Count; i++)
                    {
                        string Name = message.From[i].User;
                        string EmailId = message.From[i].Address;

                        item_info += "<div>";
                        string boxTitle;

                        boxTitle = "<div class='emailBox'>";
                        boxTitle += "Name: " + "'" + System.Net.WebUtility.HtmlEncode(Name) + "'" + "<br>";
                        boxTitle += "Email Id: " + "'" + System.Net.WebUtility.HtmlEncode(EmailId) + "'" + "<br>";
                        boxTitle += "</div>";

                        item_info += boxTitle;
                        item_info += "</div>";
                    }
                    item_info += Lcatcher;
                    destinationHtmlString = destinationHtmlString.Insert(low1, item_info);
                }
                catch { }

                // ---------To Details ----
                try
                {
                    // This section works the same way as the From section: "{#ToDetails}" is
                    // dropped and the closing marker kept. Any CC text inserted earlier stays in
                    // front of it.
                    string Fcatcher = "{#ToDetails}";
                    string Lcatcher = "{#/ToDetails}";
                    int low1 = destinationHtmlString.IndexOf(Fcatcher, 0);
                    int pos1 = destinationHtmlString.IndexOf(Lcatcher, low1);
                    pos1 += Lcatcher.Length;
                    destinationHtmlString = destinationHtmlString.Remove(low1, pos1 - low1);

                    string item_info = "To: " + Convert.ToChar(13);

                    for (int i = 0; i < message.To.Count; i++)
                    {
                        string Name = message.To[i].User;
                        string EmailId = message.To[i].Address;

                        item_info += "<div>";
                        string boxTitle;

                        boxTitle = "<div class='emailBox'>";
                        boxTitle += "Name: " + "'" + System.Net.WebUtility.HtmlEncode(Name) + "'" + "<br>";
                        boxTitle += "Email Id: " + "'" + System.Net.WebUtility.HtmlEncode(EmailId) + "'" + "<br>";
                        boxTitle += "</div>";

                        item_info += boxTitle;
                        item_info += "</div>";
                    }
                    item_info += Lcatcher;
                    destinationHtmlString = destinationHtmlString.Insert(low1, item_info);
                }
                catch { }

                // -----Extract Subject -------
                try
                {
                    string Fcatcher = "{#subjectDetails}";
                    string Lcatcher = "{#/subjectDetails}";
                    int low1 = destinationHtmlString.IndexOf(Fcatcher, 0);
                    int pos1 = destinationHtmlString.IndexOf(Lcatcher, low1);
                    pos1 += Lcatcher.Length;
                    destinationHtmlString = destinationHtmlString.Remove(low1, pos1 - low1);

                    string item_info = string.Empty;
                    // The subject is HTML-encoded. Unlike From and To, both subject markers are
                    // kept around the value.
                    item_info = Fcatcher + Convert.ToChar(13) + System.Net.WebUtility.HtmlEncode(mapiMessage.Subject) + Lcatcher;
                    destinationHtmlString = destinationHtmlString.Insert(low1, item_info);
                }
                catch
                { }

                try
                {
                    string Fcatcher = "{#dateDetails}";
                    string Lcatcher = "{#/dateDetails}";

                    int low1 = destinationHtmlString.IndexOf(Fcatcher, 0);
                    int pos1 = destinationHtmlString.IndexOf(Lcatcher, low1);
                    pos1 += Lcatcher.Length;
                    destinationHtmlString = destinationHtmlString.Remove(low1, pos1 - low1);

                    // The timestamp components are joined without zero padding, so single-digit
                    // months, days, hours, minutes or seconds appear as one digit. No time-zone
                    // conversion is applied.
                    string dateStr = mapiMessage.DeliveryTime.Year.ToString() + "-" + mapiMessage.DeliveryTime.Month.ToString()
                        + "-" + mapiMessage.DeliveryTime.Day.ToString() + "T" + mapiMessage.DeliveryTime.Hour.ToString()
                        + ":" + mapiMessage.DeliveryTime.Minute.ToString() + ":" + mapiMessage.DeliveryTime.Second.ToString();

                    string item_info = string.Empty;
                    item_info = Fcatcher + Convert.ToChar(13) + dateStr + Lcatcher;

                    destinationHtmlString = destinationHtmlString.Insert(low1, item_info);
                }
                catch { }

                // ------ Extract Date Details ---------
                try
                {
                    // The same full date-time string is written into this region and the month
                    // region below; neither receives only a year or a month.
                    string Fcatcher = "{#dateyearpublished}";
                    string Lcatcher = "{#/dateyearpublished}";

                    int low1 = destinationHtmlString.IndexOf(Fcatcher, 0);
                    int pos1 = destinationHtmlString.IndexOf(Lcatcher, low1);
                    pos1 += Lcatcher.Length;
                    destinationHtmlString = destinationHtmlString.Remove(low1, pos1 - low1);

                    string dateStr = mapiMessage.DeliveryTime.Year.ToString() + "-" + mapiMessage.DeliveryTime.Month.ToString()
                        + "-" + mapiMessage.DeliveryTime.Day.ToString() + "T" + mapiMessage.DeliveryTime.Hour.ToString()
                        + ":" + mapiMessage.DeliveryTime.Minute.ToString() + ":" + mapiMessage.DeliveryTime.Second.ToString();

                    string item_info = string.Empty;
                    item_info = Fcatcher + Convert.ToChar(13) + dateStr + Lcatcher;

                    destinationHtmlString = destinationHtmlString.Insert(low1, item_info);
                }
                catch { }

                try
                {
                    // The month region is rebuilt with the same timestamp string as the two date
                    // regions above.
                    string Fcatcher = "{#datemonthpublished}";
                    string Lcatcher = "{#/datemonthpublished}";

                    int low1 = destinationHtmlString.IndexOf(Fcatcher, 0);
                    int pos1 = destinationHtmlString.IndexOf(Lcatcher, low1);
                    pos1 += Lcatcher.Length;
                    destinationHtmlString = destinationHtmlString.Remove(low1, pos1 - low1);

                    string dateStr = mapiMessage.DeliveryTime.Year.ToString() + "-" + mapiMessage.DeliveryTime.Month.ToString()
                        + "-" + mapiMessage.DeliveryTime.Day.ToString() + "T" + mapiMessage.DeliveryTime.Hour.ToString()
                        + ":" + mapiMessage.DeliveryTime.Minute.ToString() + ":" + mapiMessage.DeliveryTime.Second.ToString();

                    string item_info = string.Empty;
                    item_info = Fcatcher + Convert.ToChar(13) + dateStr + Lcatcher;

                    destinationHtmlString = destinationHtmlString.Insert(low1, item_info);
                }
                catch { }
                // ---------------End----

                if (mapiMessage.BodyType == BodyContentType.Html)
                {
                    // Only HTML bodies set this region to "false". For plain bodies, the
                    // template's own content for this region stays unchanged.
                    try
                    {
                        string Fcatcher1 = "{#isBodyTextvalue}";
                        string Lcatcher1 = "{#/isBodyTextvalue}";

                        int low1 = destinationHtmlString.IndexOf(Fcatcher1, 0);
                        int pos1 = destinationHtmlString.IndexOf(Lcatcher1, low1);
                        pos1 += Lcatcher1.Length;
                        destinationHtmlString = destinationHtmlString.Remove(low1, pos1 - low1);

                        string item_info = Fcatcher1 + Convert.ToChar(13) + "false" + Lcatcher1;
                        destinationHtmlString = destinationHtmlString.Insert(low1, item_info);
                    }
                    catch { }
                }

                // The edited text is written back as UTF-8 and replaces the copied template. This
                // line is skipped if an exception escaped to the outer catch before it.
                File.WriteAllBytes(SavingPath, System.Text.Encoding.UTF8.GetBytes(destinationHtmlString));
            }
            catch
            { }
        }
    }
}
