/*
 * Holds only string constants naming contact-related columns, in three spellings: plain names such
 * as PhoneOffice, underscored names such as Phone_Office, and names ending in ColWidth. The
 * spellings are separate strings, so using one where another is expected names a different column.
 * Because each value is const, it is copied into every caller when that caller is compiled.
 */
namespace CA.Main
{
    /// <summary>
    /// Column names of the contact tables (stored contacts, the contact grid and the login
    /// table's column widths).
    /// </summary>
    public static partial class CSchema
    {
        /// <summary>
        /// Eight names in this first group, Contact through PhoneSecretary, have a width name below
        /// made by appending ColWidth.
        /// </summary>
        public const string contactID = "ContactID";
        public const string Contact = "Contact";
        public const string Location = "Location";
        public const string Email = "Email";
        public const string EmailToSMS = "EmailToSMS";
        public const string PhoneOffice = "PhoneOffice";
        public const string PhoneMobile = "PhoneMobile";
        public const string PhoneHome = "PhoneHome";
        public const string PhoneSecretary = "PhoneSecretary";
        public const string VoiceMail = "VoiceMail";
        public const string ICDStatus = "ICDStatus";
        public const string ExtFlag = "ExtFlag";

        /// <summary>
        /// This group uses underscores, so ExtFlag and Ext_Flag, PhoneOffice and Phone_Office, and
        /// VoiceMail and Voice_Mail are different strings. Contact_Type has the same string as
        /// CEnum.DB_HISTORY.Contact_Type.
        /// </summary>
        public const string Ext_Flag = "Ext_Flag";
        public const string First_Name = "First_Name";
        public const string Last_Name = "Last_Name";
        public const string Contact_Type = "Contact_Type";
        public const string Phone_Office = "Phone_Office";
        public const string Phone_Mobile = "Phone_Mobile";
        public const string Phone_Home = "Phone_Home";
        public const string Voice_Mail = "Voice_Mail";
        public const string IsCentralizedVM = "IsCentralizedVM";
        public const string IsManualKeyInVM = "IsManualKeyInVM";
        public const string Group_Name = "Group_Name";

        /// <summary>
        /// ContactType, written without an underscore, is a different string from Contact_Type
        /// above.
        /// </summary>
        public const string ContactType = "ContactType";
        public const string PBXAssocId = "PBXAssocId";
        public const string AbsentMsg = "AbsentMsg";
        public const string FwdDND = "FwdDND";
        public const string CAStatus = "CAStatus";
        public const string ExtStatus = "ExtStatus";
        public const string IsICDGroup = "IsICDGroup";
        public const string IsICDLogin = "IsICDLogin";
        public const string Tab_Group = "Tab_Group";
        public const string ServerID = "ServerID";

        /// <summary>
        /// Each width name is a first-group column name plus ColWidth, so PhoneOffice gives
        /// PhoneOfficeColWidth. ContactID, VoiceMail, ICDStatus and ExtFlag have no width name.
        /// </summary>
        public const string ContactColWidth = "ContactColWidth";
        public const string LocationColWidth = "LocationColWidth";
        public const string EmailColWidth = "EmailColWidth";
        public const string EmailToSMSColWidth = "EmailToSMSColWidth";
        public const string PhoneOfficeColWidth = "PhoneOfficeColWidth";
        public const string PhoneMobileColWidth = "PhoneMobileColWidth";
        public const string PhoneHomeColWidth = "PhoneHomeColWidth";
        public const string PhoneSecretaryColWidth = "PhoneSecretaryColWidth";
    }
}
