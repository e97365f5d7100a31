using System.Data;
using LdapCommunicationsHelper;

namespace CA.Main
{
    /// <summary>
    /// The one-look search also finds the entries of the directory (LDAP): the first server of
    /// the LDAP server list, or the directory client's own; they show with the location
    /// "Directory" and are called or added like the other results.
    /// </summary>
    public partial class COneLookSearch
    {
        private const string LOCATION_DIRECTORY = "Directory";

        private void SearchDirectory(string strKey)
        {
            foreach (LdapEntry entry in LdapCommunicationsHelper.Ldap.Search(LdapCommunicationsHelper.Ldap.ReadDirectory(DirectoryServer()), strKey))
            {
                m_Result.Rows.Add(entry.Name, entry.Phone, entry.Email, LanguageController.LanguageControllerMain.GetInstance.GetText(LOCATION_DIRECTORY));
            }
        }

        /// <summary>
        /// The first named server of the LDAP server list; empty for the directory client's own.
        /// </summary>
        private static string DirectoryServer()
        {
            if (CDataBuffer.dtblLdapServerList != null)
            {
                foreach (DataRow dr in CDataBuffer.dtblLdapServerList.Rows)
                {
                    if (!string.IsNullOrEmpty(dr["Server_Name"].ToString()))
                    {
                        return dr["Server_Name"].ToString();
                    }
                }
            }
            return string.Empty;
        }
    }
}
