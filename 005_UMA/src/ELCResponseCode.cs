namespace UMA
{
	#region ELCResponseCode
	/// <summary>
	/// Language Control Response Code
	/// </summary>
	public enum ELCResponseCode : int
	{
		/// <summary>
		/// Error is zero, so the default value reads as Error.
		/// </summary>
		Error = 0,
		Succeed,
		LanguageFileNotLoad,
		LanguageFileNotExists,
		ControlExists,
		ControlNotExists
	} 
	#endregion
}
