using GlobalData;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using ClientEngine.Controller;
using ClientEngine.DataStructure;
using Components.CCustomItems;
using CA.DataBase;
using CA.Main;
using LoggerIF;

namespace CA.Functionlist
{
    /// <summary>Constants of the function (preset) list.</summary>
    public static class CONSTANT
    {
        /// <summary>
        /// What a function sends as the absent message (column AM_Mode): its name, its own
        /// message text, its number, or nothing (available).
        /// </summary>
        public enum AbsentMessageMode
        {
            FUNCTION_NAME = 0,
            ABSENT_MESSAGE = 1,
            FUNCTION_ID = 2,
            AVAILABLE = 3
        }
    }

    /// <summary>
    /// Kinds of the function list setting popup; the first three are also AM_Mode values of a
    /// function (its name, a typed message, no-ring).
    /// </summary>
    public enum popupDialogType
    {
        CustomizedMessageType = 0,
        InputPresetType = 1,
        NoRingType = 2,
        NewFunctionListType = 4
    }

    /// <summary>Own forward / do-not-disturb setting, internal and external side.</summary>
    public class FwdDNDInfo
    {
        public CDataStrucMain.IntFwdDNDType intType = CDataStrucMain.IntFwdDNDType.None;
        public CDataStrucMain.ExtFwdDNDType extType = CDataStrucMain.ExtFwdDNDType.None;
        public bool intFwdStatus = false;
        public bool extFwdStatus = false;
        public string intDialNumber = string.Empty;
        public string extDialNumber = string.Empty;
    }

    /// <summary>One absent-message icon (IconNo 1..21) of the own extension.</summary>
    public class AbsentMsgIconData
    {
        public int IconNo;
        public string ImagePath = string.Empty;
        public Image Image;
    }

    /// <summary>
    /// The icons shown beside absent messages: table cadb_AbsentMessageIcon holds 21 icons of the
    /// extension (IconNo, ImagePath: "DEFAULT", a file, or empty), cadb_AbsentMsgIconLink links a
    /// function (FuncId) or an absent message name to an icon.
    /// </summary>
    public class AbsentMessageIcon
    {
        private static AbsentMessageIcon m_Instance = null;
        private static readonly object m_Lock = new object();

        /// <summary>Index (IconNo - 1) of the icon of the own active absent message.</summary>
        public static int currIcon = 0;
        /// <summary>The own absent message as last received.</summary>
        public static string currAbsentMsg = string.Empty;

        /// <summary>The function list changed: the new message texts, and whether it came from the server.</summary>
        public static event EventHandler<EventArgs<List<string>, bool>> updateFunctionListEvent;
        /// <summary>The icon of the own absent message must be shown again.</summary>
        public static event EventHandler updateActiveAbsentMsgICon;
        /// <summary>Contacts showing these absent messages must get their icons again.</summary>
        public static event EventHandler<EventArgs<List<string>, bool>> updateContactAbsentMsgEvent;

        public static AbsentMessageIcon GetInstance
        {
            get
            {
                lock (m_Lock)
                {
                    if (m_Instance == null) m_Instance = new AbsentMessageIcon();
                    return m_Instance;
                }
            }
        }

        private DataTable IconTable
        {
            get { return CDB_SETTING.CA_DTBL.DTBL_ABSENTMESSAGE; }
        }

        private DataTable LinkTable
        {
            get { return CDataBuffer.currentAMLinkList ?? CDB_SETTING.CA_DTBL.DTBL_ABSENTMSGICONLINK; }
        }

        private static string Quote(string s)
        {
            return s.Replace("'", "''");
        }

        /// <summary>Replaces %d with today's date and %t with the time.</summary>
        public string FilterPercentage(string strMessage)
        {
            if (string.IsNullOrEmpty(strMessage)) return strMessage ?? string.Empty;
            return strMessage.Replace("%d", DateTime.Now.ToShortDateString()).Replace("%t", DateTime.Now.ToShortTimeString());
        }

        /// <summary>The icon with this index (IconNo - 1) of the own extension, or null.</summary>
        public AbsentMsgIconData GetAbsentMsgIcon(int index)
        {
            if (IconTable == null) return null;
            DataRow[] rows = IconTable.Select("ExtNo = '" + Quote(CDataBuffer.strExt) + "' AND IconNo = " + (index + 1));
            if (rows.Length == 0) return null;
            AbsentMsgIconData data = new AbsentMsgIconData();
            data.IconNo = (int)rows[0]["IconNo"];
            data.ImagePath = rows[0]["ImagePath"].ToString();
            data.Image = LoadImage(data.ImagePath);
            return data;
        }

        private static Image LoadImage(string strPath)
        {
            if (string.IsNullOrEmpty(strPath)) return null;
            if (strPath == "DEFAULT") return CA.Properties.Resources.transparent;
            try
            {
                if (File.Exists(strPath))
                {
                    using (Image img = Image.FromFile(strPath)) return new Bitmap(img);
                }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[AbsentMessageIcon-LoadImage] " + ex.Message);
            }
            return null;
        }

        /// <summary>Icon index linked to the function, or -1.</summary>
        public int GetAbsentMsgIconNoByFunctId(int funcId)
        {
            if (LinkTable == null) return -1;
            DataRow[] rows = LinkTable.Select("ExtNo = '" + Quote(CDataBuffer.strExt) + "' AND FuncId = " + funcId);
            return rows.Length == 0 ? -1 : (int)rows[0]["IconNo"] - 1;
        }

        public Image GetAbsentMsgIconByFunctId(int funcId)
        {
            int index = GetAbsentMsgIconNoByFunctId(funcId);
            if (index < 0) return null;
            AbsentMsgIconData data = GetAbsentMsgIcon(index);
            return data == null ? null : data.Image;
        }

        /// <summary>Function linked to an absent message name, or -1.</summary>
        public int GetFunctIdByAMName(string strAbsentMsg)
        {
            if (LinkTable == null || strAbsentMsg == null) return -1;
            DataRow[] rows = LinkTable.Select("ExtNo = '" + Quote(CDataBuffer.strExt) + "' AND AbsentMsgName = '" + Quote(strAbsentMsg) + "'");
            return rows.Length == 0 || rows[0]["FuncId"] == DBNull.Value ? -1 : (int)rows[0]["FuncId"];
        }

        public Image GetAbsentMsgIconByAMName(string strAbsentMsg)
        {
            int funcId = GetFunctIdByAMName(strAbsentMsg);
            return funcId == -1 ? null : GetAbsentMsgIconByFunctId(funcId);
        }

        /// <summary>Icon of a link row with this function and absent message name.</summary>
        public Image GetAbsentMsgIconByFunctIdNAbsentMsgName(int funcId, string strAbsentMsg)
        {
            if (LinkTable == null || strAbsentMsg == null) return null;
            DataRow[] rows = LinkTable.Select("ExtNo = '" + Quote(CDataBuffer.strExt) + "' AND FuncId = " + funcId + " AND AbsentMsgName = '" + Quote(strAbsentMsg) + "'");
            if (rows.Length == 0) return null;
            AbsentMsgIconData data = GetAbsentMsgIcon((int)rows[0]["IconNo"] - 1);
            return data == null ? null : data.Image;
        }

        /// <summary>
        /// Icon beside a contact: the icon of its absent message when it matches a function or a
        /// linked message; the do-not-disturb look when it has no message but DND; else none.
        /// </summary>
        public Image GetAbsentMsgIconContact(string strExtension, string strAbsentMsg, string strFwdDND)
        {
            if (!string.IsNullOrEmpty(strAbsentMsg))
            {
                Image img = null;
                if (CDataBuffer.dtblFunctionList != null)
                {
                    foreach (DataRow dr in CDataBuffer.dtblFunctionList.Rows)
                    {
                        if (FilterPercentage(dr["AM_Message"].ToString()) == strAbsentMsg || dr["FN_Name"].ToString() == strAbsentMsg)
                        {
                            img = GetAbsentMsgIconByFunctId((int)dr["Sequence"]);
                            if (img != null) return img;
                        }
                    }
                }
                img = GetAbsentMsgIconByAMName(strAbsentMsg);
                if (img != null) return img;
                AbsentMsgIconData def = GetAbsentMsgIcon(20);
                return def != null && def.Image != null ? def.Image : CA.Properties.Resources.transparent;
            }
            if (!string.IsNullOrEmpty(strFwdDND) && strFwdDND == CConstant.GetInstance.FS_DND)
            {
                return CData.ThemeSetting == CData.Theme.White ? CA.Properties.Resources.StatusNotValid_white : CA.Properties.Resources.StatusNotValid_black;
            }
            return CA.Properties.Resources.transparent;
        }

        /// <summary>Writes the edited icon links (the working copy) back to the database.</summary>
        public void UpdateAbsentMessageIconSeqIntoDb(DataTable dtblLinks)
        {
            if (dtblLinks == null || CDB_SETTING.CA_DTBL.DTBL_ABSENTMSGICONLINK == null) return;
            if (!ReferenceEquals(dtblLinks, CDB_SETTING.CA_DTBL.DTBL_ABSENTMSGICONLINK))
            {
                CDB_SETTING.CA_DTBL.DTBL_ABSENTMSGICONLINK.Clear();
                CDB_SETTING.CA_DTBL.DTBL_ABSENTMSGICONLINK.Merge(dtblLinks);
            }
            CWrapManager.UpdateTable(CEnum.DBTBL_INTEGER.db_absentMsgIconLink);
            if (updateActiveAbsentMsgICon != null) updateActiveAbsentMsgICon(this, EventArgs.Empty);
        }

        /// <summary>Tells the screen that the function list and these messages changed.</summary>
        public void UpdateFunctionList(List<string> lstMessages, bool bFromServer)
        {
            if (updateFunctionListEvent != null) updateFunctionListEvent(this, new EventArgs<List<string>, bool>(lstMessages, bFromServer));
            if (updateContactAbsentMsgEvent != null) updateContactAbsentMsgEvent(this, new EventArgs<List<string>, bool>(lstMessages, bFromServer));
        }
    }

    /// <summary>
    /// Runs a function (preset) of the function list: its absent message and its forward / do
    /// not disturb setting are sent to the PBX, and it becomes the active function.
    /// </summary>
    public static class FunctionExecution
    {
        /// <summary>Sends the own absent message (empty clears it).</summary>
        public static int SetAbsentMessage(string strExt, string strMessage, int umPresenceNo)
        {
            string strText = AbsentMessageIcon.GetInstance.FilterPercentage(strMessage ?? string.Empty);
            CDataStrucMain.CharacterType charType = CDataStrucMain.CharacterType.Ascii;
            foreach (char c in strText)
            {
                if (c > 127) { charType = CDataStrucMain.CharacterType.Unicode; break; }
            }
            CDebugLog.writeInfo("[FunctionExecution-SetAbsentMessage] " + strExt + " '" + strText + "'");
            return CClientEngineClientIF.SetAbsentMessage(strExt, charType, strText, umPresenceNo);
        }

        /// <summary>Sends the own forward / DND; a side of type None is switched off.</summary>
        public static int SetForwardDND(CDataStrucMain.IntFwdDNDType intType, string intNumber, CDataStrucMain.ExtFwdDNDType extType, string extNumber)
        {
            CDebugLog.writeInfo(string.Format("[FunctionExecution-SetForwardDND] int={0} {1} ext={2} {3}", intType, intNumber, extType, extNumber));
            return CClientEngineClientIF.SetFwdDnd(CDataBuffer.strExt,
                intType, intNumber ?? string.Empty, intType != CDataStrucMain.IntFwdDNDType.None,
                extType, extNumber ?? string.Empty, extType != CDataStrucMain.ExtFwdDNDType.None);
        }

        /// <summary>Marks the function with this sequence as the active one and saves it.</summary>
        public static void SetActiveFunction(int iSequence)
        {
            DataTable dt = CDataBuffer.dtblFunctionList;
            if (dt == null) return;
            foreach (DataRow dr in dt.Rows)
            {
                dr["Active"] = (int)dr["Sequence"] == iSequence;
            }
            CWrapManager.UpdateTable(CEnum.DBTBL_INTEGER.db_functionlist);
        }

        /// <summary>The absent message a function sends, by its AM_Mode.</summary>
        public static string GetAbsentMessage(DataRow drFunction)
        {
            switch ((int)drFunction["AM_Mode"])
            {
                case (int)CONSTANT.AbsentMessageMode.FUNCTION_NAME:
                    return drFunction["FN_Name"].ToString();
                case (int)CONSTANT.AbsentMessageMode.FUNCTION_ID:
                    return drFunction["ID"].ToString();
                case (int)CONSTANT.AbsentMessageMode.AVAILABLE:
                    return string.Empty;
                default:
                    return drFunction["AM_Message"].ToString();
            }
        }

        /// <summary>Runs one function of the list.</summary>
        public static void ExecuteFunctionList(DataRow drFunction)
        {
            if (drFunction == null) return;
            CDebugLog.writeInfo("[FunctionExecution] Run function " + drFunction["FN_Name"]);
            SetAbsentMessage(CDataBuffer.strExt, GetAbsentMessage(drFunction), CDataBuffer.UMPresenceNo);
            if (drFunction["FD_Mode"] != DBNull.Value && (bool)drFunction["FD_Mode"])
            {
                // A mode of -1 (the first preset's) is no forward / do-not-disturb.
                CDataStrucMain.IntFwdDNDType intType = drFunction["Internal_Mode"] == DBNull.Value || (int)drFunction["Internal_Mode"] < 0 ? CDataStrucMain.IntFwdDNDType.None : (CDataStrucMain.IntFwdDNDType)(int)drFunction["Internal_Mode"];
                CDataStrucMain.ExtFwdDNDType extType = drFunction["External_Mode"] == DBNull.Value || (int)drFunction["External_Mode"] < 0 ? CDataStrucMain.ExtFwdDNDType.None : (CDataStrucMain.ExtFwdDNDType)(int)drFunction["External_Mode"];
                SetForwardDND(intType, drFunction["Internal_Number"].ToString(), extType, drFunction["External_Number"].ToString());
            }
            SetActiveFunction((int)drFunction["Sequence"]);
        }
    }
}
