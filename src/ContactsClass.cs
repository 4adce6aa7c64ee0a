/*
 * A plain data holder of twelve string properties with no logic. Each property is null until
 * assigned, so readers must allow for missing fields.
 */
namespace MBOXConverterWizard
{
    /// <summary>
    /// The fields of one contact card, as ReadFolderStructure collects them.
    /// </summary>
    public class ContactsClass
    {
        public string SNo { get; set; }
        public string FullName { get; set; }
        public string Company { get; set; }
        public string Email { get; set; }
        public string JobTitle { get; set; }
        public string WebPageAddress { get; set; }
        /// <summary>
        /// Each address is one undivided string, not split into street, city and the like.
        /// </summary>
        public string BusinessAddress { get; set; }
        public string BusinessPhoneNo { get; set; }
        public string HomePhoneNo { get; set; }
        public string BusinessFaxNo { get; set; }
        public string MobilePhoneNo { get; set; }
        public string HomeAddress { get; set; }
    }
}
