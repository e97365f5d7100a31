namespace CA.NetworkDataStorage
{
    /// <summary>
    /// What a network server's cached data in CBaseNetworkDataInfo holds, one entry per kind.
    /// </summary>
    public enum CstaAPICallType
    {
        CommonContactList,
        NetworkDepartmentList,
        CAServerVMList,
        ExtensionGroupList,
        ExtensionGroupMember,
        FeatureList,
        LicenseInfo
    }
}
