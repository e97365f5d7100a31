namespace CA.Contact
{
    /// <summary>
    /// Which table the group dialog customises: the contact list groups, the My List contact groups or the
    /// My List tabs.
    /// </summary>
    public enum Mode
    {
        ContactListGroup,
        MyListContactGroup,
        MyListTab
    }
}
