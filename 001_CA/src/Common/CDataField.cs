namespace CA.Main
{
    /// <summary>
    /// The contact operations, numbered as CScreen.ExecuteOperation takes them.
    /// </summary>
    public enum CDataField
    {
        phoneOffice = 0,
        phoneMobile = 1,
        phoneHome = 2,
        pickUp = 3,
        modify = 4,
        addNew = 5,
        delete = 6,
        copyFromPBX = 7,
        importCSV = 8,
        exportCSV = 9,
        voiceMsg = 10,
        sendEmail = 11,
        webAccess = 12,
        chat = 13,
        phoneSecretary = 14,
        chatcallBack = 15
    }
}
