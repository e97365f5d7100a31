/*
 * Deletes a conference group and its member rows for the current extension from the user SQLite
 * database; the class's static fields hold paths, version text and table names.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SQLite;
using CA.Main;
using System.Data.Common;
using LoggerIF;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;

namespace CA.DataBase
{
	internal partial class CCmdManager
	{
		private static string m_ExtensionNumber = null;
		private static string m_AppDBpath = null;
		private static bool m_create = false;
		public static string m_UserDBPath = null;
		private static string XPPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\Lorvolin\Communication Assistant";
		private static DataTable m_AllTablesName = new DataTable();
		private static string strDBVersionInfor = "";
		private static string strDBversion = "";
		private static string[] strSQLtable = new string[]
		{
			"cadb_functionlist",
			"cadb_option",
			"cadb_login",
			"cadb_history",
			"cadb_SpeedDial",
			"cadb_dialhistory",
			CEnum.DBTBL_NAME.TBL_CONTACT,
			"cadb_keymapping",
			"cadb_dialmodification",
			"cadb_gridviewsetting",
			"cadb_directcall",
			"cadb_supervisor",
			"cadb_fwdInternalhistory",
			"cadb_fwdexternalhistory",
			"cadb_keymapping_v2",
			"cadb_followme",
			"cadb_MyUsingPhone"
		};

		public static bool DeleteConferenceGroup(int GroupID)
		{
			bool bResult = false;
			try
			{
				// If the connection is not open, nothing is deleted or logged and false is
				// returned.
				if (CWrapManager.IsConnectionOn(CDB_SETTING.USER_SQCONN))
				{
					using (SQLiteCommand SQCmd = new SQLiteCommand(CDB_SETTING.USER_SQCONN))
					{
						SQCmd.CommandText = "DELETE FROM cadb_ConferenceGroup WHERE ID = " + GroupID.ToString() + " AND ExtNo = @ExtNo";
						// The parameter stays on the command, so the second delete reuses the same
						// trimmed extension.
						SQCmd.Parameters.AddWithValue("@ExtNo", CDataBuffer.strExt.Trim());
						SQCmd.ExecuteNonQuery();

						SQCmd.CommandText = "DELETE FROM cadb_ConferenceGroupMember WHERE GroupID = " + GroupID.ToString() + " AND ExtNo = @ExtNo";
						SQCmd.ExecuteNonQuery();
						// Reached only when both deletes finish; matching zero rows still returns
						// true.
						bResult = true;
					}
				}
			}
			catch (Exception ex)
			{
				// A failure in the second delete leaves the group row already removed; the error
				// is only logged and false returned.
				CErrorLog.writeError("[CCmdManager- DeleteConferenceGroup] - " + ex.Message);
			}
			return bResult;
		}
	}
}
