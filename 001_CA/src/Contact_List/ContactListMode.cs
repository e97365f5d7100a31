namespace CA.Contact_List
{
    /// <summary>
    /// What the contact editor edits: a personal contact, a My List contact, a common contact of the CA server
    /// (shown only), or the user's own profile on the options page.
    /// </summary>
    public enum ContactListMode
    {
        PersonalContact,
        MyList,
        CommonContact,
        OptionContact
    }
}
