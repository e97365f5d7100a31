namespace CA.CallControl
{
    /// <summary>
    /// Kinds of rows of the tables the call windows look callers up in.
    /// </summary>
    public class CDataTableBasicInfo
    {
        /// <summary>Where an entry of the CA server's common contact list comes from.</summary>
        public enum COMContactListSourceType
        {
            PrivateList,
            ListMemberSynchronized,
            ListMemberManual
        }
    }
}
