namespace CA.Chat
{
    /// <summary>
    /// Chat setup failures; CChatErrorMessageHandle shows one warning for each.
    /// </summary>
    internal enum ErrorMessageType
    {
        ChatWithOwnExtension,
        OwnExist4ChatSession,
        PartyExist4ChatSession,
        PartyLogout,
        FailToConnectParty,
        PartyNotLogon,
        Unknown
    }
}
