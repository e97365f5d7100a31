/*
 * Edits one of three group tables (contact list groups, my-list contact groups, or my-list tabs)
 * through a lazily created single instance. SetDataTable must be called first: it sets
 * currentMode, picks the table that dtblGroup exposes and sets Limit. Add, edit and move change
 * only the in-memory table, and UpdateContactGroup writes it for the current mode.
 * DeleteContactGroup writes immediately, then moves the affected contacts to group -1 or, for a
 * tab, deletes its contacts. The Text, MessageText and ConfirmationText properties return the
 * my-list-tab strings in MyListTab mode and the contact group strings in every other mode.
 */
using System;
using Components.CDialog;
using System.Data;
using CA.Main;
using CA.DataBase;

namespace CA.Contact
{
    class CustomizeGroupCtrl
    {
        private static CustomizeGroupCtrl _contactCtrl;
        /// <summary>
        /// Created on first access and returned on every later access.
        /// </summary>
        public static CustomizeGroupCtrl m_singleton
        {
            get
            {
                if (_contactCtrl == null)
                {
                    _contactCtrl = new CustomizeGroupCtrl();
                }
                return _contactCtrl;
            }
        }
        /// <summary>
        /// Set true when deleting a tab also deleted my-list contacts; nothing here sets it back to
        /// false.
        /// </summary>
        public bool bIsDelete = false;
        /// <summary>
        /// Group limit used in both contact group modes; MyListTab mode takes its limit from
        /// GlobalData instead.
        /// </summary>
        const int CONTACTGRPLIMIT = 128;
        /// <summary>
        /// Decides the table, the database write and the strings used by every other member.
        /// </summary>
        public Mode currentMode;
        public DataTable dtblGroup
        {
            get
            {
                return _dtblGroup;
            }
            set
            {
                _dtblGroup = value;
            }
        }

        public int Limit
        {
            get
            {
                return _limit;
            }
            set
            {
                _limit = value;
            }
        }
        public string Text
        {
            get
            {
                if(currentMode == Mode.MyListTab)
                {
                    return CConstant.GetInstance.FMMYLISTGROUP_TITLE;
                }
                else
                {
                    return CConstant.GetInstance.FMCONTACTLISTGROUP_TITLE;
                }
            }
        }
        public string MessageText
        {
            get
            {
                if (currentMode == Mode.MyListTab)
                {
                    return CConstant.GetInstance.MBX_MAXIMUMMYLISTGROUP;
                }
                else
                {
                    return CConstant.GetInstance.MBX_MAXIMUMCONTACTGROUP;
                }
            }
        }
        public string ConfirmationText
        {
            get
            {
                if (currentMode == Mode.MyListTab)
                {
                    return CConstant.GetInstance.MBX_MYLISTCONFIRMATIONMSG;
                }
                else
                {
                    return CConstant.GetInstance.MBX_CG_CONFIRMATIONMSG;
                }
            }
        }

        /// <summary>
        /// For a mode not handled in the switch, only currentMode changes, and the previous table
        /// and limit are kept.
        /// </summary>
        public void SetDataTable(Mode mode)
        {
            currentMode = mode;

            switch (mode)
            {                
                case Mode.ContactListGroup:
                    Limit = CONTACTGRPLIMIT;
                    _dtblGroup = CA.DataBase.CDB_SETTING.DS_COMMON.Tables["cadb_Contact_Group_List"];
                    break;
                case Mode.MyListContactGroup:
                    Limit = CONTACTGRPLIMIT;
                    _dtblGroup = CA.DataBase.CDB_SETTING.DS_COMMON.Tables["cadb_MYListContactGroup"];
                    break;
                case Mode.MyListTab:
                    Limit = GlobalData.CData.MYLISTTABLIMIT;
                    _dtblGroup = CA.DataBase.CDB_SETTING.DS_COMMON.Tables["cadb_MyListTab"];
                    break;
                default:
                    break;
            }
        }

        private int _limit = 0;
        private DataTable _dtblGroup;

        public CustomizeGroupCtrl()
        {
        }

        /// <summary>
        /// The limit is not checked here. New groups go to the end: with sequences 1, 2 and 5 the
        /// new row gets 6, and in an empty table it gets 1. The row is not written until
        /// UpdateContactGroup is called.
        /// </summary>
        public bool AddNewContactGroup(string newContactGroupName)
        {
            DataRow addedgrp = dtblGroup.NewRow();
            addedgrp["Group_Name"] = newContactGroupName;
            //set last sequence in the new added grp
            int tempNewGrpSeq = FindBiggestSequence + 1;
            addedgrp["Sequence"] = tempNewGrpSeq;
            dtblGroup.Rows.Add(addedgrp);
            addedgrp = null;
            return true;
        }

        /// <summary>
        /// Rows.Find relies on the table's primary key. The method returns true whether or not a
        /// row with that key exists.
        /// </summary>
        public bool EditContactGroup(string editContactGroupName, int index)
        {
            DataRow addedgrp = dtblGroup.Rows.Find(index);
            if (addedgrp != null)
            {
                addedgrp["Group_Name"] = editContactGroupName;
                addedgrp = null;
                return true;
            }
            else
                return true;
        }

        /// <summary>
        /// Marks the group row deleted and writes the group table at once, before the members are
        /// reassigned. Returns true even when no row matches.
        /// </summary>
        public bool DeleteContactGroup(int index)
        {
            DataRow addedgrp = dtblGroup.Rows.Find(index);
            if (addedgrp != null)
            {
                addedgrp.Delete();
                UpdateContactGroup();
                string expression;
                switch (currentMode)
                {
                    case Mode.ContactListGroup:
                        // Contacts in the removed group are moved to -1, the contact list is
                        // written, and the matching rows of the info dataset are reset too. When
                        // no contacts used the group, nothing besides the group row is written.
                        expression = "Contact_Group = ";
                        expression += index;
                        expression = expression ?? "";
                        DataRow[] foundRows = CDataBuffer.dtblContactList.Select(expression);
                        if (foundRows.Length != 0)
                        {
                            foreach (DataRow dr in foundRows)
                            {
                                dr["Contact_Group"] = -1;
                            }
                            CWrapManager.ContactList(CDataBuffer.dtblContactList, 0, false, false);
                            UpdateGroupIndex(index, currentMode);
                        }
                        break;
                    case Mode.MyListContactGroup:
                        expression = "Contact_Group = ";
                        expression += index;
                        expression = expression ?? "";
                        DataRow[] foundRows2 = CDataBuffer.dtblMyList.Select(expression);
                        if (foundRows2.Length != 0)
                        {
                            foreach (DataRow dr in foundRows2)
                            {
                                dr["Contact_Group"] = -1;
                            }
                            CCmdManager.UpdateTable(CEnum.DBTBL_INTEGER.db_myList, "cadb_myListContact", CEnum.DB_INTEGER.DB_USER);
                            UpdateGroupIndex(index, currentMode);
                        }
                        break;
                    case Mode.MyListTab:
                        // Removing a tab deletes every my-list contact whose Tab_Group equals the
                        // removed key, not just its group link.
                        for (int i = 0; i < CDataBuffer.dtblMyList.Rows.Count;i++)
                        {
                            if ((int)CDataBuffer.dtblMyList.Rows[i]["Tab_Group"] == index)
                            {
                                CDataBuffer.dtblMyList.Rows[i].Delete();
                                bIsDelete = true;
                            }
                        }
                        CCmdManager.UpdateTable(CEnum.DBTBL_INTEGER.db_myList, "cadb_myListContact", CEnum.DB_INTEGER.DB_USER);

                        // Once no tabs remain, all my-list contact groups are deleted and written
                        // as well.
                        if (CDataBuffer.dtblMYListTab.Rows.Count == 0)
                        {
                            foreach (DataRow myListRow in CDataBuffer.dtblMyListContactGroup.Rows)
                            {
                                myListRow.Delete();
                            }
                            CCmdManager.UpdateTable(CEnum.DBTBL_INTEGER.db_myListContactGroup, "cadb_MYListContactGroup", CEnum.DB_INTEGER.DB_USER);
                        }
                        break;
                    default:
                        break;
                }
            }
            return true;
        }

        /// <summary>
        /// Swaps a row with the one above it. index1's sequence drops by one and index2 takes
        /// index1's old value, e.g. 3 and 2 become 2 and 3. The swap stays consistent only when
        /// index2's sequence is exactly one lower. Nothing is written here.
        /// </summary>
        public bool MoveUpContactGroup(int index1, int index2)
        {
            DataRow addedgrp1 = dtblGroup.Rows.Find(index1);
            DataRow addedgrp2 = dtblGroup.Rows.Find(index2);

            if (addedgrp1 != null && addedgrp2 != null)
            {
                //update address grped data value                
                int orignalValue = (int)addedgrp1["Sequence"];
                addedgrp1["Sequence"] = orignalValue - 1;
                addedgrp2["Sequence"] = orignalValue;
            }
            addedgrp1 = null;
            addedgrp2 = null;
            return true;
        }

        /// <summary>
        /// Mirror of MoveUpContactGroup. index1's sequence rises by one and index2 takes its old
        /// value, e.g. 2 and 3 become 3 and 2, which assumes index2 sits exactly one higher.
        /// </summary>
        public bool MoveDownContactGroup(int index1, int index2)
        {
            DataRow addedgrp1 = dtblGroup.Rows.Find(index1);
            DataRow addedgrp2 = dtblGroup.Rows.Find(index2);

            if (addedgrp1 != null && addedgrp2 != null)
            {
                //update address grped data value                
                int orignalValue = (int)addedgrp1["Sequence"];
                addedgrp1["Sequence"] = orignalValue + 1;
                addedgrp2["Sequence"] = orignalValue;
            }
            addedgrp1 = null;
            addedgrp2 = null;

            return true;
        }
        
        /// <summary>
        /// Highest non-null Sequence in the current table, or 0 when the table is empty or every
        /// sequence is null.
        /// </summary>
        private int FindBiggestSequence
        {
            get
            {
                int max = 0;
                foreach (DataRow row in dtblGroup.Rows)
                {
                    if (row["Sequence"] != DBNull.Value)
                    {
                        int temp = (int)row["Sequence"];

                        if (temp > max)
                        {
                            max = temp;
                        }
                    }
                }

                return max;
            }
        }

        /// <summary>
        /// Writes the table that belongs to currentMode; an unhandled mode writes nothing.
        /// </summary>
        public void UpdateContactGroup()
        {
            switch (currentMode)
            {
                case Mode.ContactListGroup:
                    CCmdManager.UpdateTable(CEnum.DBTBL_INTEGER.db_Contact_Group_List, "cadb_Contact_Group_List", CEnum.DB_INTEGER.DB_USER);
                    break;
                case Mode.MyListContactGroup:
                    CCmdManager.UpdateTable(CEnum.DBTBL_INTEGER.db_myListContactGroup, "cadb_MYListContactGroup", CEnum.DB_INTEGER.DB_USER);
                    break;
                case Mode.MyListTab:
                    CCmdManager.UpdateTable(CEnum.DBTBL_INTEGER.db_myListTab, "cadb_MyListTab", CEnum.DB_INTEGER.DB_USER);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Resets group references in the in-memory info dataset. For contact list groups it
        /// matches only main contacts, e.g. id 4 gives "ContactGroup='4' AND ContactType =0". For
        /// my-list groups it matches the MYList table, and in any other mode nothing is changed.
        /// </summary>
        private void UpdateGroupIndex(int igroupId, Mode currMode)
        {
            string expression = null;
            DataRow[] foundRows = null;


            if (currMode == Mode.ContactListGroup)
            {
                expression = string.Format("{0}='{1}' AND {2} ={3}", "ContactGroup", igroupId.ToString(), "ContactType", 0);
                foundRows = CDataBuffer.g_dsContactListInfo.Tables["Main"].Select(expression);
            }
            else if (currMode == Mode.MyListContactGroup)
            {
                expression = string.Format("{0}={1}", "ContactGroup", igroupId);
                foundRows = CDataBuffer.g_dsContactListInfo.Tables["MYList"].Select(expression);
            }

            if (foundRows != null)
            {
                foreach (DataRow dr in foundRows)
                {
                    dr["ContactGroup"] = -1;
                    // Accepting each change keeps these rows from being seen as pending edits.
                    dr.AcceptChanges();
                }
            }
            foundRows = null;
        }
    }
}
