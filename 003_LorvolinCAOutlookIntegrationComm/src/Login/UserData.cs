namespace Lorvolin.CA.OutlookIntegrationCommon.Login
{
    /// <summary>
    /// Licence of the add-in's user. OutlookLicense is the only one the assistant reports.
    /// </summary>
    public enum LicenseType
    {
        OutlookLicense
    }

    /// <summary>
    /// What the assistant reports of the signed-in user.
    /// </summary>
    public class UserData
    {
        public LicenseType License { get; set; }
    }

    public delegate void LoginStatusChangeEventHandler(string loginStatus);

    public delegate void LicenseTypeChangeEventHandler(LicenseType licenseType);
}
