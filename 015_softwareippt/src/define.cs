namespace software_ippt
{
	/// <summary>
	/// Fixed values of the softphone: the phone-system types offered by ExtTypeSelection.
	/// </summary>
	public class define
	{
		public const int NSPTYPE_TDA = 0;	// IP extension card (IP-EXT)
		public const int NSPTYPE_TDE = 1;	// main-processor card (IP-PT)
	}
}
