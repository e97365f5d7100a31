/*
 * Opens, creates, version-checks and upgrades two password-protected SQLite databases, the
 * application-info one and the user one, kept in the folder given by XPPath. Database is the entry
 * point: it builds the file path, CreateNewFile makes a missing file and runs its schema scripts
 * through CreateUserTable, and OpenConn opens the connection that is kept in CDB_SETTING.
 * VersionInfo then compares the stored CA_Version with Application.ProductVersion to choose
 * between normal setup and the upgrade branch. The methods share static state: m_create,
 * strDBversion, the two stored paths and the two connections. Stores whose major version is below
 * 3 go through DBMigration, and if that fails the file is deleted and built again.
 */
using CA.Common;
using CA.Main;
using LoggerIF;
using System;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Windows.Forms;
using Components.CDialog;

namespace CA.DataBase
{
    partial class CCmdManager
    {
        /// <summary>
        /// OUTLOOK-LIKE窗口宽度
        /// </summary>
        public const int OUTLOOK_PRESENCEWIDTH = 320;

        /// <summary>
        /// 句柄数据库
        /// </summary>
        /// <param name="strDBFileName"></param>
        /// <param name="strDatabaseNo"></param>
        /// <returns></returns>
        public static bool Database(string strDBFileName, CA.Main.CEnum.DB_INTEGER strDatabaseNo)
        {
            LoggerIF.CDebugLog.writeInfo("[CCMdManager - Database] - Load Database Start");
            bool blnReturn = false;
            string dbfile = null;
            try
            {
                // Only null or a single space is rejected here; an empty string or other
                // whitespace goes on to the path-building code.
                if ((strDBFileName == null) || (strDBFileName.Equals(" ")))
                    return false;
                // The folder is saved in the shared CDB_SETTING.m_defaultPath and is created if
                // missing, so File.Create in CreateNewFile has an existing folder to write into.
                CDB_SETTING.m_defaultPath = XPPath;

                DirectoryInfo di = new DirectoryInfo(CDB_SETTING.m_defaultPath);
                if (!di.Exists)
                    Directory.CreateDirectory(CDB_SETTING.m_defaultPath);

                // Only the two known enum values set dbfile. Any other value leaves it null, so
                // new FileInfo(null) throws ArgumentNullException, which the catch at the end
                // turns into a false return.
                switch (strDatabaseNo)
                {
                    case CA.Main.CEnum.DB_INTEGER.DB_APPINFO:
                        dbfile = CDB_SETTING.m_defaultPath + "\\" + strDBFileName;
                        m_AppDBpath = dbfile;
                        break;
                    case CA.Main.CEnum.DB_INTEGER.DB_USER:
                        dbfile = CDB_SETTING.m_defaultPath + "\\" + strDBFileName;
                        m_UserDBPath = dbfile;
                        break;
                }

                FileInfo fi = new FileInfo(dbfile);
                // This returns true only when the file did not exist and was just created with its
                // schema. That value decides below whether the version check is skipped.
                m_create = CreateNewFile(dbfile, strDatabaseNo);
                // The attribute flags are tested by their text form, for example "ReadOnly,
                // Archive", so any flag set that includes ReadOnly stops loading.
                if (fi.Attributes.ToString().Contains(FileAttributes.ReadOnly.ToString()))
                {
                    LoggerIF.CDebugLog.writeInfo("[CCMdManager - Database] - Database file's attributes is set to ReadOnly");
                    return false;
                }
                string strAppVers = Application.ProductVersion;

                // If opening fails for a reason other than concurrency, OpenConn tries
                // RecreateDatabase and sets m_create to true on success. Loading then continues as
                // for a new file.
                if (OpenConn(dbfile, strDatabaseNo))
                {
                    switch (strDatabaseNo)
                    {
                        case CA.Main.CEnum.DB_INTEGER.DB_APPINFO:
                            // When m_create is true, the || skips VersionInfo. VersionInfo returns
                            // false only when the stored version is older than the running
                            // product. The else branch is therefore the upgrade path, and by then
                            // strDBversion has been set.
                            if (m_create || VersionInfo("cadb_appInfo", CDB_SETTING.APP_SQCONN, CA.Main.CEnum.DB_INTEGER.DB_APPINFO))
                            {
                                blnReturn = SetupDBApplication(false);
                                // Initial rows are seeded only for a freshly created file.
                                // m_create is cleared first, so the flag no longer reports a new
                                // file afterwards.
                                if (blnReturn == true && m_create == true)
                                {
                                    m_create = false;
                                    InitialAppInfo();
                                }
                            }
                            else
                            {

                                LoggerIF.CDebugLog.writeInfo("[CCMdManager - Database] - DB_APP Version upgrade.");

                                bool boolDB = false;
                                int intLoc = strDBversion.IndexOf(".");
                                int intversion = Convert.ToInt16(strDBversion.Remove(intLoc));
                                //for under version 3.0.0.0
                                if (intversion < 3)
                                {

                                    //migrate to new table;
                                    boolDB = DBMigration("DatabaseApp");

                                    if (!boolDB)
                                    {
                                        LoggerIF.CDebugLog.writeInfo("[CCMdManager - Database] - DB_APP migrate unsuccessful, new database will be created");
                                        FileInfo dbFile = new FileInfo(dbfile);
                                        // The open connection is closed before the delete, so the
                                        // file is not held open when it is removed.
                                        CloseConnection(CDB_SETTING.APP_SQCONN);
                                        if (dbFile.Exists)
                                        {
                                            dbFile.Delete();
                                        }
                                        // The rebuilt file gets its schema again through
                                        // CreateUserTable, and then the normal setup runs on it.
                                        m_create = CreateNewFile(dbfile, strDatabaseNo);
                                        if (OpenConn(dbfile, strDatabaseNo))
                                        {
                                            blnReturn = SetupDBApplication(false);
                                        }
                                        else
                                        {
                                            LoggerIF.CDebugLog.writeInfo("[CCMdManager - Database] - Not able to open DBApp database connection.");
                                            return false;
                                        }
                                    }
                                    else
                                    {
                                        LoggerIF.CDebugLog.writeInfo("[CCMdManager - Database] - DB_APP migrate successful");
                                        // After a successful migration the stored CA_Version is
                                        // stamped with the running product version.
                                        UpdateAppVersionToDB("cadb_appInfo", CDB_SETTING.APP_SQCONN);
                                    }
                                }

                                // This step runs for every older version: after a migration, after
                                // a rebuild, and for versions 3 and above that skip migration
                                // entirely. Initial app info is loaded only when it succeeds.
                                blnReturn = UpGradeDataTable(strDatabaseNo, m_AppDBpath);
                                if (blnReturn)
                                {
                                    InitialAppInfo();
                                }
                            }
                            break;
                        case CA.Main.CEnum.DB_INTEGER.DB_USER:
                            // This is the same decision as for the app database, but the version
                            // is read from the login table and the user connection.
                            if (m_create || VersionInfo("cadb_login", CDB_SETTING.USER_SQCONN, CA.Main.CEnum.DB_INTEGER.DB_USER))
                            {
                                blnReturn = SetupDBUser(true);
                                if (blnReturn == true && m_create == true)
                                {
                                    m_create = false;
                                    CreateDefaultDataTable(false);
                                }
                            }
                            else
                            {
                                LoggerIF.CDebugLog.writeInfo("[CCMdManager - Database] - DB_User Version upgrade.");

                                bool boolDB = false;
                                int intLoc = strDBversion.IndexOf(".");
                                int intversion = Convert.ToInt16(strDBversion.Remove(intLoc));
                                //for under version 3.0.0.0
                                if (intversion < 3)
                                {

                                    //migrate to new table;
                                    boolDB = DBMigration("DatabaseUser");
                                    if (!boolDB)
                                    {
                                        LoggerIF.CDebugLog.writeInfo("[CCMdManager - Database] - DB_User migrate unsuccessful, new database will be created");
                                        FileInfo dbFile = new FileInfo(dbfile);
                                        CloseConnection(CDB_SETTING.USER_SQCONN);
                                        if (dbFile.Exists)
                                        {
                                            dbFile.Delete();
                                        }
                                        m_create = CreateNewFile(dbfile, strDatabaseNo);
                                        if (OpenConn(dbfile, strDatabaseNo))
                                        {
                                            blnReturn = SetupDBUser(true);
                                        }
                                        else
                                        {
                                            LoggerIF.CDebugLog.writeInfo("[CCMdManager - Database] - Not able to open DBUser database connection.");
                                            return false;
                                        }
                                    }
                                    else
                                    {
                                        LoggerIF.CDebugLog.writeInfo("[CCMdManager - Database] - DB_User migrate successful");
                                        // The flag on the login-state singleton records that user
                                        // data came from a store older than major version 3.
                                        CA.Common.ClsLoginState.GetInstance.UpdateFromOldCAversionBelow3 = true;
                                        UpdateAppVersionToDB("cadb_login", CDB_SETTING.USER_SQCONN);
                                    }
                                }

                                // This upgrade runs for all older user databases, whichever
                                // migration branch was taken. Default tables are created only when
                                // it succeeds.
                                blnReturn = UpGradeDataTable(strDatabaseNo, m_UserDBPath);
                                if (blnReturn)
                                {
                                    CreateDefaultDataTable(true);
                                }
                            }
                            break;
                    }
                }
                else
                {
                    LoggerIF.CDebugLog.writeInfo("[CCMdManager - Database] - Not able to open database connection.");
                    return false;
                }
                // The screens read the loaded tables through the CDataBuffer buffers.
                CDataBuffer.RefreshDataBuffer(strDatabaseNo);
                // This log line and the buffer refresh run whenever a connection opened. The
                // success or failure of setup or upgrade is carried only by blnReturn.
                LoggerIF.CDebugLog.writeInfo("[CCMdManager - Database] - Successful Loaded Database ");
            }
            catch (Exception ex)
            {
                // Exceptions are reported through EventDatabaseError and are not rethrown. The
                // method then returns whatever blnReturn held when the exception occurred.
                EventDatabaseError("[CCmdManager- Database] ", ex);
            }
            return blnReturn;
        }
        /// <summary>
        /// UpdateAppVersionToDB
        /// </summary>
        /// <param name="strTableName"></param>
        /// <param name="sqconn"></param>
        private static void UpdateAppVersionToDB(string strTableName, SQLiteConnection sqconn)
        {
            DataTable dt = new DataTable();
            try
            {
                string strSql = "Select CA_Version from " + strTableName;
                SQLiteDataAdapter da = new SQLiteDataAdapter(strSql, sqconn);
                da.Fill(dt);
                // An empty version table is left as it is, so no version row is inserted here.
                if (dt.Rows.Count == 0)
                {
                    return;
                }
                else
                {
                    // Only the in-memory DataTable copy is edited here. The stored change comes
                    // from the UPDATE below, which has no WHERE clause and so sets CA_Version on
                    // every row of the table.
                    dt.Rows[0]["CA_Version"] = Application.ProductVersion;
                    SQLiteCommand sqlcom = new SQLiteCommand("Update " + strTableName + " set CA_Version = @ver", sqconn);
                    sqlcom.Parameters.AddWithValue("@ver", Application.ProductVersion);
                    sqlcom.ExecuteNonQuery();
                    dt.AcceptChanges();
                }
            }
            catch (Exception ex)
            {
                // Failures are only logged. Database carries on to UpGradeDataTable even if the
                // version stamp was not written.
                LoggerIF.CDebugLog.writeInfo("[CCMdManager - UpdateAppVersionToDB] - " + ex.Message);
            }
        }

        /// <summary>
        /// 检查新建库是否存在
        /// </summary>
        /// <param name="path"></param>
        /// <param name="strDatabaseNo"></param>
        /// <returns></returns>
        private static bool CreateNewFile(string path, CA.Main.CEnum.DB_INTEGER strDatabaseNo)
        {
            FileInfo myFile = new FileInfo(path);
            if (!myFile.Exists)
            {
                // An empty file is created first. The stream is closed before CreateUserTable
                // opens the same path through SQLite.
                FileStream fs = File.Create(path);
                fs.Close();
                //防止未检查先建的库
                CreateUserTable(path, strDatabaseNo);
                // m_create is set to true even if CreateUserTable failed, because that method
                // reports errors without throwing.
                m_create = true;
            }
            else
            {
                m_create = false;
            }
            // m_create is static. When the file already exists, this returns false.
            return m_create;
        }

        /// <summary>
        /// The migration reads the static strDBversion, which VersionInfo filled earlier. The table
        /// name passed in is "DatabaseApp" or "DatabaseUser".
        /// </summary>
        private static bool DBMigration(string strTableName)
        {
            bool boolReturn = false;
            dbConvertion pDBC = new dbConvertion();

            boolReturn = pDBC.dbversion(strDBversion, strTableName);
            return boolReturn;
        }
        /// <summary>
        /// 比较Version
        /// </summary>
        /// <param name="sqconn"></param>
        /// <returns></returns>
        private static bool VersionInfo(string strTableName, SQLiteConnection sqconn, CA.Main.CEnum.DB_INTEGER strDatabaseNo)
        {
            // The result starts as true, so an empty table, an empty version string, a caught
            // exception, or a stored version equal to or newer than the product all count as
            // current.
            bool blnReturn = true;
            DataTable DT = new DataTable();
            try
            {
                string strSql = "Select CA_Version from " + strTableName;
                SQLiteDataAdapter da = new SQLiteDataAdapter(strSql, sqconn);
                da.Fill(DT);
                if (DT.Rows.Count == 0)
                {
                    return blnReturn;
                }
                else
                {
                    string strsqlVers = DT.Rows[0]["CA_Version"].ToString();
                    // Constraint checking on the shared dataset is turned off whenever a version
                    // row exists.
                    CDB_SETTING.DS_COMMON.EnforceConstraints = false;
                    // strDBversion is kept for the major-version test and for DBMigration in
                    // Database. strDBVersionInfor is set only for the user database.
                    strDBversion = strsqlVers;
                    if (strDatabaseNo == CA.Main.CEnum.DB_INTEGER.DB_USER)
                    {
                        strDBVersionInfor = strsqlVers;
                    }
                    string strAppVers = Application.ProductVersion;
                    if (strsqlVers != "")
                    {
                        int aryA = -1;
                        int aryB = -1;
                        string[] usrAry = strsqlVers.Split('.');
                        string[] appAry = strAppVers.Split('.');
                        if (usrAry[0] != appAry[0])
                        {
                            // TryParse sets the value to 0 when a part is not a number. A version
                            // with fewer than four parts and equal leading parts throws
                            // IndexOutOfRangeException, which the catch turns into true.
                            int.TryParse(usrAry[0].ToString(), out aryA);
                            int.TryParse(appAry[0].ToString(), out aryB);
                            //小于一级时,提示系统更新
                            if (aryA < aryB)
                            {
                                return false;
                            }
                        }
                        else if (usrAry[1] != appAry[1])
                        {
                            int.TryParse(usrAry[1].ToString(), out aryA);
                            int.TryParse(appAry[1].ToString(), out aryB);
                            //小于二级时,提示系统更新
                            if (aryA < aryB)
                            {
                                return false;
                            }
                        }
                        else if (usrAry[2] != appAry[2])
                        {
                            int.TryParse(usrAry[2].ToString(), out aryA);
                            int.TryParse(appAry[2].ToString(), out aryB);
                            //小于三级时,提示系统更新
                            if (aryA < aryB)
                            {
                                return false;
                            }
                        }
                        else if (usrAry[3] != appAry[3])
                        {
                            int.TryParse(usrAry[3].ToString(), out aryA);
                            int.TryParse(appAry[3].ToString(), out aryB);
                            //小于四级时,提示系统更新
                            if (aryA < aryB)
                            {
                                return false;
                            }
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CDebugLog.writeInfo("[CCMdManager - VersionInfo] - Version Checking Error : " + ex.Message.ToString());
            }
            DT.Rows.Clear();
            DT.Dispose();
            return blnReturn;
        }


        /// <summary>
        /// 开启数据库
        /// </summary>
        /// <param name="dbfile"></param>
        /// <param name="strDatabaseNo"></param>
        /// <returns></returns>
        private static bool OpenConn(string dbfile, CA.Main.CEnum.DB_INTEGER strDatabaseNo)
        {
            bool blnReturn = false;
            String sourcedb = null;
            try
            {
                // The same connection string format is used in CreateUserTable. New=False means
                // the file must already exist.
                string sqlConn = "Data Source=" + dbfile + ";Version=3;New=False;Compress=False;Compatibility=old-date-format;";
                switch (strDatabaseNo)
                {
                    case CA.Main.CEnum.DB_INTEGER.DB_APPINFO:
                        // sourcedb comes from the stored path rather than the dbfile argument. It
                        // is passed to RecreateDatabase if opening fails.
                        sourcedb = m_AppDBpath;
                        CDB_SETTING.APP_SQCONN = new SQLiteConnection(sqlConn);
                        // The password is set before Open, so the file is opened with the key that
                        // CreateUserTable applied when it created the file.
                        CDB_SETTING.APP_SQCONN.SetPassword("DB_PASSWORD_PLACEHOLDER");
                        CDB_SETTING.APP_SQCONN.Open();
                        blnReturn = true;
                        break;
                    case CA.Main.CEnum.DB_INTEGER.DB_USER:
                        sourcedb = m_UserDBPath;
                        CDB_SETTING.USER_SQCONN = new SQLiteConnection(sqlConn);
                        CDB_SETTING.USER_SQCONN.SetPassword("DB_PASSWORD_PLACEHOLDER");
                        CDB_SETTING.USER_SQCONN.Open();
                        blnReturn = true;
                        break;
                }
            }
            catch(System.Data.DBConcurrencyException ex)
            {
                LoggerIF.CErrorLog.writeError("[CCmdManager- OpenConn]" + ex.Message.ToString());
                CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_CONCURRENCYERR, CMessageBox.buttontype.OKOnly, CConstant.GetInstance.CA_APPNAME, CMessageBox.iconType.Information);
                return false;
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CCmdManager- OpenConn]" + ex.Message.ToString());
                // Any other open failure tries to rebuild the database. Success sets m_create, so
                // Database takes the new-file branch and skips VersionInfo.
                blnReturn = RecreateDatabase(strDatabaseNo, sourcedb, true);
                if (blnReturn)
                {
                    m_create = true;
                }
            }
            return blnReturn;
        }
        /// <summary>
        /// 创建用户库表
        /// </summary>
        /// <param name="dbfile"></param>
        /// <param name="strDatabaseNo"></param>
        private static void CreateUserTable(string dbfile, CA.Main.CEnum.DB_INTEGER strDatabaseNo)
        {
            try
            {
                // This connection is used only for the one-time schema build. It replaces the
                // shared connection object, and the object is closed again before OpenConn makes a
                // new one.
                string sqlConn = "Data Source=" + dbfile + ";Version=3;New=False;Compress=False;Compatibility=old-date-format;";
                switch (strDatabaseNo)
                {
                    case CA.Main.CEnum.DB_INTEGER.DB_APPINFO:
                        CDB_SETTING.APP_SQCONN = new SQLiteConnection(sqlConn);
                        CDB_SETTING.APP_SQCONN.SetPassword("DB_PASSWORD_PLACEHOLDER");
                        CDB_SETTING.APP_SQCONN.Open();
                        // ChangePassword on the newly opened empty file applies the encryption
                        // key. OpenConn then supplies the same key through SetPassword.
                        CDB_SETTING.APP_SQCONN.ChangePassword("DB_PASSWORD_PLACEHOLDER");
                        // The scripts in strAPISQL run in array order on this connection. Any
                        // failing script stops the loop and jumps to the catch, which can leave a
                        // partly built file.
                        for (int i = 0; i < CDB_SETTING.strAPISQL.Length; i++)
                        {
                            SQLiteCommand sqlcom = new SQLiteCommand(CDB_SETTING.strAPISQL[i], CDB_SETTING.APP_SQCONN);
                            sqlcom.ExecuteNonQuery();
                        }
                        CDB_SETTING.APP_SQCONN.Close();
                        break;
                    case CA.Main.CEnum.DB_INTEGER.DB_USER:
                        CDB_SETTING.USER_SQCONN = new SQLiteConnection(sqlConn);
                        CDB_SETTING.USER_SQCONN.SetPassword("DB_PASSWORD_PLACEHOLDER");
                        CDB_SETTING.USER_SQCONN.Open();
                        CDB_SETTING.USER_SQCONN.ChangePassword("DB_PASSWORD_PLACEHOLDER");
                        // The user database takes its schema from strSQL instead of strAPISQL, run
                        // in the same way.
                        for (int i = 0; i < CDB_SETTING.strSQL.Length; i++)
                        {
                            SQLiteCommand sqlcom = new SQLiteCommand(CDB_SETTING.strSQL[i], CDB_SETTING.USER_SQCONN);
                            sqlcom.ExecuteNonQuery();
                        }
                        CDB_SETTING.USER_SQCONN.Close();
                        break;
                }
            }
            catch (Exception ex)
            {
                // Errors are reported but not rethrown. CreateNewFile still returns true, so the
                // caller treats the file as newly created.
                EventDatabaseError("[CCmdManager- CreateUserTable]", ex);
            }
        }
    }
}
