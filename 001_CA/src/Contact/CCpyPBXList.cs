/*
 * Copies the PBX extension members held in memory into the contact list as new main contacts,
 * through a lazily created single instance. CpyPBXList drives the work: unless told the contact
 * list is empty, it first calls GetDBPhoneNumber to collect the office numbers already stored,
 * then CheckDBDuplication skips each extension found there. Each remaining member becomes a row in
 * a reused scratch table, which is handed to CWrapManager.ContactList in one call. The outcome is
 * returned and also kept in m_CopyPBX.
 */
using Components.CDialog;
using CA.Common;
using CA.DataBase;
using CA.Main;
using ClientEngine.DataStructure;
using System;
using System.Collections.Generic;
using System.Data;

namespace CA.Contact
{
    /// <summary>
    /// This class is responsible for copy all PBX extension list to Contact List
    /// </summary>
    class CCpyPBXList
    {
        /// <summary>
        /// Created on the first GetInstance call and returned on every later call.
        /// </summary>
        private static CCpyPBXList m_this;
        /// <summary>
        /// Scratch table with the contact list schema; it is cleared at the start of each copy, so
        /// it only ever holds the rows of the current run.
        /// </summary>
        private DataTable m_DtblCpyPBXList = CDtblSchema.Schema(CEnum.DBTBL_INTEGER.db_contactlist, false); 
        /// <summary>
        /// Office numbers already in the contact lists, filled by GetDBPhoneNumber and read by
        /// CheckDBDuplication.
        /// </summary>
        private List<string> m_PhoneNumber = new List<string>();
        /// <summary>
        /// Result of the most recent CpyPBXList call; false until a copy succeeds.
        /// </summary>
        public bool m_CopyPBX = false;

        public static CCpyPBXList GetInstance()
        {
            if (m_this == null)
            {
                m_this = new CCpyPBXList();
            }
            return m_this;
        }

        private static bool IsCentralizeVMSelected()
        {
            VoiceMailController vmCtrl = new VoiceMailController();
            VoiceMailGroup voiceMailGroup = new VoiceMailGroup();
            // Centralized voice mail counts only when an option is selected and its type is
            // CentralizeVM; a failed lookup gives false.
            if (vmCtrl.TryGetSelectedVmOption(out voiceMailGroup) && voiceMailGroup.Type == VoiceMailController.VoiceMailType.CentralizeVM)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Copy PBX Contact List to Database
        /// </summary>
        /// <returns>True upon success</returns>
        public bool CpyPBXList(bool strEmptyContact)
        {
            bool boChk = false;
            try
            {
                string DivGroupData = string.Empty;
                bool bChkDis = false;
                m_DtblCpyPBXList.Rows.Clear();

                // When strEmptyContact is true, no existing numbers are loaded and the duplicate
                // check below is skipped, so every member is copied.
                if (!strEmptyContact)
                {
                    GetDBPhoneNumber();
                }

                if (GlobalData.CAcqInfo.ExtensionGroupMemberDictionary != null)
                {
                    // Both voice mail values are read once and written unchanged into every new
                    // row.
                    bool isCentralizeVM = IsCentralizeVMSelected();
                    string vm = clsContactListOperation.m_singleton.GetVMFromOption();

                    foreach (CDataStructGetListMember.ExtensionGroupMember oExtensionGroupMember in GlobalData.CAcqInfo.ExtensionGroupMemberDictionary.Values)
                    {
                        if (!strEmptyContact)
                        {
                            bChkDis = CheckDBDuplication(oExtensionGroupMember.deviceNumber);
                            if (bChkDis)
                            {
                                continue; //(skip duplication)
                            }
                        }
                        // Builds the Section text as "number:name", e.g. group 3 named Sales gives
                        // "3:Sales".
                        foreach (CDataStructGetListMember.ExtensionGroupList oGrpList in CDataBuffer.lstGetExtensionGroupList)
                        {
                            if (oGrpList.extGroupNo.Equals(oExtensionGroupMember.extGroupNo))
                            {
                                DivGroupData = oGrpList.extGroupNo + ":" + oGrpList.extGroupName;
                                break;
                            }
                        }

                        DataRow row = m_DtblCpyPBXList.NewRow();

                        // Members without a name use their extension number as the contact name.
                        if (string.IsNullOrEmpty(oExtensionGroupMember.memberName))
                        {
                            row["Contact_Name"] = oExtensionGroupMember.deviceNumber;
                        }
                        else
                        {
                            row["Contact_Name"] = oExtensionGroupMember.memberName;
                        }
                        row["Contact_Type"] = 0; //Main
                        row["Phone_Office"] = oExtensionGroupMember.deviceNumber;
                        row["Section"] = DivGroupData;
                        row["Contact_Group"] = GetContactGroupName();
                        row["Ext_Flag"] = 0;
                        row["Voice_Mail"] = vm;
                        row["IsCentralizedVM"] = isCentralizeVM;
                        row["IsManualKeyInVM"] = GlobalData.CData.bIsOwnVM;
                        m_DtblCpyPBXList.Rows.Add(row);
                    }
                    // If every member was skipped as a duplicate, no write is made; the user is
                    // told and false is returned. A null member dictionary also returns false, but
                    // shows no message.
                    if (m_DtblCpyPBXList.Rows.Count != 0)
                    {
                        boChk = CWrapManager.ContactList(m_DtblCpyPBXList, -1, false, true);
                    }
                    else
                    {
                        CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_PBXEXTENSIONDUPLICATE, CMessageBox.buttontype.OKOnly, CConstant.GetInstance.CA_APPNAME, CMessageBox.iconType.Information);
                        boChk = false;
                    }
                }
            }
            catch (Exception exc)
            {
                // Any exception is reported and logged, and false is returned because boChk is
                // only set after the write completes.
                CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_PBXCOPYERR, CMessageBox.buttontype.OKOnly, CConstant.GetInstance.TN_CONTACT, CMessageBox.iconType.Warning);
                LoggerIF.CErrorLog.writeError("[CCpyPBXList - CpyPBXList]" + exc.Message);
            }
            m_CopyPBX = boChk;
            return boChk;
        }

        /// <summary>
        /// Get PhoneNumber from Database
        /// </summary>
        public void GetDBPhoneNumber()
        {
            string strPhoneNumber = null;
            // Rebuilds the list from scratch, so numbers removed since the last call are dropped.
            m_PhoneNumber.Clear();

            try
            {
                // Local contact numbers are added without a duplicate check; empty numbers are
                // ignored.
                for (int i = 0; i < CDataBuffer.dtblContactList.Rows.Count; i++)
                {
                    strPhoneNumber = CDataBuffer.dtblContactList.Rows[i]["Phone_Office"].ToString();
                    if (!string.IsNullOrEmpty(strPhoneNumber))
                    {
                        m_PhoneNumber.Add(strPhoneNumber);
                    }
                }

                // In server mode, numbers from the server contact list are merged in as well,
                // skipping ones already present.
                if (CDataBuffer.boIsServerMode && CDataBuffer.g_dtServerComContactList != null)
                {
                    for (int i = 0; i < CDataBuffer.g_dtServerComContactList.Rows.Count; i++)
                    {
                        strPhoneNumber = CDataBuffer.g_dtServerComContactList.Rows[i]["phoneOffice"].ToString();
                        if (!string.IsNullOrEmpty(strPhoneNumber) && !m_PhoneNumber.Contains(strPhoneNumber))
                        {
                            m_PhoneNumber.Add(strPhoneNumber);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                // On error the list keeps whatever was collected before the failure.
                LoggerIF.CErrorLog.writeError("[CCpyPBXList - GetDBPhoneNumber] - " + exc.Message);
            }
        }

        /// <summary>
        /// Check Duplication extension contact list
        /// </summary>
        /// <param name="strExtension">Extension number</param>
        /// <returns>True if duplication found; False otherwise</returns>
        public bool CheckDBDuplication(string strExtension)
        {
            // Exact, case-sensitive string match against the collected numbers.
            if (m_PhoneNumber.Contains(strExtension))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// To get Contact group name
        /// </summary>
        private int GetContactGroupName()
        {
            // Returns the ID of the first contact group row, or -1 when there are no groups or the
            // read fails.
            int iGrpName = -1;
            try
            {
                if (CDataBuffer.dtblContactGroupList.Rows.Count > 0)
                {
                    iGrpName = (int)CDataBuffer.dtblContactGroupList.Rows[0]["ID"];
                }
            }
            catch (Exception exc)
            {
                LoggerIF.CErrorLog.writeError("[CCpyPBXList - GetContactGroupName]" + exc.Message);
            }
            return iGrpName;
        }
    }
}
