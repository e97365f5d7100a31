namespace CA.Contact_List
{
    /// <summary>
    /// Contact types in the order of the editor's type combo (and of the Contact_Type column): a person with
    /// phones, a door phone, a sensor.
    /// </summary>
    internal enum ContactTypeIcon
    {
        EXECUTIVE = 0,
        DOOR = 1,
        SENSOR = 2
    }
}
