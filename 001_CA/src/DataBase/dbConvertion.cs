using LoggerIF;

namespace CA.DataBase
{
    /// <summary>
    /// Migration of a database written by a client older than 3.0. Such layouts are not known
    /// to this client, so no table is carried over: the caller then deletes the file and creates
    /// the database anew.
    /// </summary>
    internal class dbConvertion
    {
        /// <summary>
        /// True when the database of that version was migrated in place.
        /// </summary>
        public bool dbversion(string strDBVersion, string strDatabaseName)
        {
            CDebugLog.writeInfo("[dbConvertion - dbversion] " + strDatabaseName + " version " + strDBVersion
                + " is older than 3.0 and cannot be migrated; it will be created anew.");
            return false;
        }
    }
}
