/*
 * Keeps the main screen's function-list drop-down, the user's own absent-message icon and the
 * contacts' absent-message icons in step with the shared tables in CDataBuffer, and runs the
 * contact export. The drop-down is rebuilt from dtblFunctionList, and UpdateActiveAbsentMsgIcon
 * works out which function row or absent message the current text stands for, records the icon
 * number in the static AbsentMessageIcon.currIcon and raises OwnPresenceStatusChanged. An export
 * starts on the UI thread with a save dialog and builds a filtered table from the active list. If
 * that table is from MyList and holds rows that need a server profile, a progress dialog stays
 * open. Each Response_CommonContactInfo call then fills matching rows and requests the next
 * profile, and the file is written after the last one. Import is only queued here through
 * ImportToCSVTask.
 */
using CA.Functionlist;
using static ClientEngine.DataStructure.CDataStrucServerInfor;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Net.Mail;
using System.Net.NetworkInformation;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;

using ClientEngine.DataStructure;
using ClientEngine.Controller;

using CA.Chat;
using CA.Common;
using CA.Contact_List;
using CA.DataBase;
using CA.DataAccess;

using CA.Options;
namespace CA.Main
{
    using Components;
    using Components.CCustomItems;
    using Components.CDialog;
    using Components.CForm;

    using Microsoft.Win32;




    #region --Class CScreen-

    /// <summary>
    /// Class CScreen
    /// </summary>
    internal partial class CScreen : CPanelForm
    {
        #region === Service Methods ===

        #region === Event Form ===
        #endregion === Event Form ===

        #region === Event Timer ==============

        #endregion === Event Timer ==============

        #region === Event Menu Item ============
        #endregion

        #region === Event Button ===============

        /// <summary>
        /// Updates the function list.
        /// </summary>
        public void updateFunctionList()
        {
            // Every row in the function table is read, but only rows whose Sequence is below 21
            // fill one of the twenty fixed menu slots.
            int iRowCount = CDataBuffer.dtblFunctionList.Rows.Count;
            // Starts at the row count and drops by one for each row with Sequence 21 or more, so
            // it ends as the number of slots kept.
            int iFuntionListLimit = iRowCount;
            // Decides whether a separator goes before the option items. It turns false only when
            // the single row in the table has Sequence 21.
            bool bIsHaveOption = true;
            try
            {
                // Clearing first and re-adding all twenty slots means each call starts from the
                // same item order, so slot index equals Sequence minus one.
                dmFunctionList.DropDownItems.Clear();
                // The list is drawn in the theme's colours, as its entries below are.
                dmFunctionList.DropDown.BackColor = ThemeSettingIsWhite ? Color.FromArgb(255, 255, 255) : Color.FromArgb(0, 0, 0);
                dmFunctionList.DropDown.ForeColor = ThemeSettingIsWhite ? Color.FromArgb(0, 0, 0) : Color.FromArgb(255, 255, 255);
                dmFunctionList.DropDownItems.Add(func01ToolStripMenuItem);
                dmFunctionList.DropDownItems.Add(func02ToolStripMenuItem);
                dmFunctionList.DropDownItems.Add(func03ToolStripMenuItem);
                dmFunctionList.DropDownItems.Add(func04ToolStripMenuItem);
                dmFunctionList.DropDownItems.Add(func05ToolStripMenuItem);
                dmFunctionList.DropDownItems.Add(func06ToolStripMenuItem);
                dmFunctionList.DropDownItems.Add(func07ToolStripMenuItem);
                dmFunctionList.DropDownItems.Add(func08ToolStripMenuItem);
                dmFunctionList.DropDownItems.Add(func09ToolStripMenuItem);
                dmFunctionList.DropDownItems.Add(func10ToolStripMenuItem);
                dmFunctionList.DropDownItems.Add(func11ToolStripMenuItem);
                dmFunctionList.DropDownItems.Add(func12ToolStripMenuItem);
                dmFunctionList.DropDownItems.Add(func13ToolStripMenuItem);
                dmFunctionList.DropDownItems.Add(func14ToolStripMenuItem);
                dmFunctionList.DropDownItems.Add(func15ToolStripMenuItem);
                dmFunctionList.DropDownItems.Add(func16ToolStripMenuItem);
                dmFunctionList.DropDownItems.Add(func17ToolStripMenuItem);
                dmFunctionList.DropDownItems.Add(func18ToolStripMenuItem);
                dmFunctionList.DropDownItems.Add(func19ToolStripMenuItem);
                dmFunctionList.DropDownItems.Add(func20ToolStripMenuItem);
                // Example: rows with Sequence 1, 2, 3 and 21 give a limit of 3. Slots 0 to 2 get
                // text, and slots 3 to 19 are removed by the loop below.
                for (int i = 0; i < iRowCount; i++)
                {
                    int iFuncSeq = (int)CDataBuffer.dtblFunctionList.Rows[i]["Sequence"];

                    // Only sequences below 21 have a slot. Sequence 1 maps to index 0 and 20 maps
                    // to index 19.
                    if (iFuncSeq < 21)
                    {
                        int itemArray = (int)CDataBuffer.dtblFunctionList.Rows[i]["Sequence"] - 1;
                        string s = CDataBuffer.dtblFunctionList.Rows[i]["FN_Name"].ToString();
                        // A single & in a ToolStrip item's text marks a mnemonic and is not drawn,
                        // so doubling it shows the ampersand itself.
                        s = s.Replace("&", "&&");
                        // The entry whose name equals the urgent-only constant is drawn in red.
                        // The red is pure on the white theme and lighter on the dark theme, so it
                        // still stands out.
                        if (s == CA.Main.CConstant.GetInstance.FL_URGENT_ONLY)
                        {
                            dmFunctionList.DropDownItems[itemArray].Text = s;
                            dmFunctionList.DropDownItems[itemArray].ForeColor = ((GlobalData.CData.ThemeSetting == (GlobalData.CData.Theme.White)) ? Color.FromArgb(255, 0, 0) : Color.FromArgb(255, 50, 50));
                        }
                        else
                        {
                            dmFunctionList.DropDownItems[itemArray].Text = s;
                            dmFunctionList.DropDownItems[itemArray].ForeColor = ((GlobalData.CData.ThemeSetting == (GlobalData.CData.Theme.White)) ? Color.FromArgb(0, 0, 0) : Color.FromArgb(255, 255, 255));
                        }
                        // The row's ID is stored as a string in the item's Tag, where the item's
                        // click handling can read it back.
                        dmFunctionList.DropDownItems[itemArray].Tag = CDataBuffer.dtblFunctionList.Rows[i]["ID"].ToString();
                        dmFunctionList.DropDownItems[itemArray].Visible = true;
                    }
                    else
                    {
                        // The check keeps the limit from going below zero, because the removal
                        // loop counts down to it.
                        if (iFuntionListLimit > 0)
                        {
                            iFuntionListLimit--;
                        }
                        // This is overwritten for each high-sequence row, so the last such row
                        // decides. In practice it only becomes false when that row is the only row
                        // in the table.
                        bIsHaveOption = iFuncSeq == 21 && iRowCount == 1 ? false : true;
                    }
                }
                // Removes slots from the end so earlier indices don't shift. When the limit is 20
                // or more, nothing is removed.
                for (int i = 19; i >= iFuntionListLimit; i--)
                {
                    dmFunctionList.DropDownItems.RemoveAt(i);
                }

                // With an empty table no separator is added, and the option, modify and
                // new-setting items follow the kept slots directly.
                if (iRowCount != 0 && bIsHaveOption)
                {
                    dmFunctionList.DropDownItems.Add(this.toolStripSeparator5);
                }

                dmFunctionList.DropDownItems.Add(this.optionToolStripMenuItem);
                dmFunctionList.DropDownItems.Add(this.modifyToolStripMenuItem);
                dmFunctionList.DropDownItems.Add(this.newSettingToolStripMenuItem);
                
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CScreen-updateFunctionList]" + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Updates the function preset manager.
        /// </summary>
        public void UpdateFunctionPresetManager()
        {
            // The preset manager window is refreshed only while it is open. A closed or
            // never-opened window is skipped without error.
            if (functionPresetManager != null && !functionPresetManager.IsDisposed)
                functionPresetManager.UpdateFunctionList();
        }

        /// <summary>
        /// Updates the own presence.
        /// </summary>
        /// <param name="strAbsentMsg">The string absent MSG.</param>
        public void UpdateActiveAbsentMsgIcon(string strAbsentMsg)
        {
            Image absentmsgicon = null;
            string oldAbsentMsg = null;
            int oldIndex = -99;
            // Reads the icon number from before this update, but only in server mode with icon
            // updates enabled.
            if (CDataBuffer.boIsServerMode && CDataBuffer.boUpdateAbMsgIcon)
            {
                oldIndex = CA.Functionlist.AbsentMessageIcon.currIcon;
            }

            // A caller-supplied message is also kept in oldAbsentMsg, so it becomes the new menu
            // text at the end. A null argument means the current menu text is checked instead, and
            // the text is left as it is.
            if (strAbsentMsg != null)
            {
                oldAbsentMsg = strAbsentMsg;
            }
            else
            {
                strAbsentMsg = dmFunctionList.Text;
            }

            // A text of exactly sixteen characters that ends in "*" gets the transparent image
            // directly, and no table lookup is done.
            if (strAbsentMsg.Length == 16 && strAbsentMsg.EndsWith("*"))
            {
                absentmsgicon = CA.Properties.Resources.transparent;
            }
            else
            {
                // check to get the icon
                DataTable dtblFunctionList = CDataBuffer.dtblFunctionList;
                bool bCheckAbsentMsgIcon = false;

                // Only the first row marked Active is used to work out what message the active
                // function would show.
                string strFilterFunctionList = "Active= True";
                DataRow[] drFuncList = dtblFunctionList.Select(strFilterFunctionList);
                if (drFuncList != null && drFuncList.Length != 0)
                {
                    string absentMsg = drFuncList[0]["AM_Message"].ToString();
                    // AM_Mode chooses the source of the expected message. Unknown modes fall back
                    // to AM_Message, just like the ABSENT_MESSAGE mode. FUNCTION_ID takes the
                    // menu's Tag and not a column of the row.
                    switch ((int)drFuncList[0]["AM_Mode"])
                    {
                        case (int)CA.Functionlist.CONSTANT.AbsentMessageMode.FUNCTION_NAME:
                            absentMsg = drFuncList[0]["FN_Name"].ToString();
                            break;
                        case (int)CA.Functionlist.CONSTANT.AbsentMessageMode.ABSENT_MESSAGE:
                            absentMsg = drFuncList[0]["AM_Message"].ToString();
                            break;
                        case (int)CA.Functionlist.CONSTANT.AbsentMessageMode.FUNCTION_ID:
                            absentMsg = dmFunctionList.Tag.ToString();
                            break;
                        case (int)CA.Functionlist.CONSTANT.AbsentMessageMode.AVAILABLE:
                            absentMsg = CConstant.GetInstance.FL_AVAILABLE;
                            break;
                        default:
                            absentMsg = drFuncList[0]["AM_Message"].ToString();
                            break;
                    }

                    // The expected message goes through the same FilterPercentage step used for
                    // contacts below, so a message with placeholders can still equal the displayed
                    // text.
                    absentMsg = CA.Functionlist.AbsentMessageIcon.GetInstance.FilterPercentage(absentMsg);

                    // The active row's icon is used only when the shown text is that row's
                    // message. Otherwise the text is looked up by name in the lookup block below.
                    if (strAbsentMsg.Equals(absentMsg))
                    {
                        int funcId = (int)drFuncList[0]["Sequence"];
                        Image icon = CA.Functionlist.AbsentMessageIcon.GetInstance.GetAbsentMsgIconByFunctId(funcId);

                        if (icon != null)
                        {
                            absentmsgicon = icon;
                            int index1 = CA.Functionlist.AbsentMessageIcon.GetInstance.GetAbsentMsgIconNoByFunctId(funcId);
                            CA.Functionlist.AbsentMessageIcon.currIcon = index1;
                            icon = null;
                        }
                        else
                        {
                            // When the active function has no icon of its own, icon number 20 is
                            // tried next. Failing that, the transparent resource is used, so an
                            // image is always chosen in this branch.
                            CA.Functionlist.AbsentMessageIcon.currIcon = 20; //default function icon
                            AbsentMsgIconData icon1 = CA.Functionlist.AbsentMessageIcon.GetInstance.GetAbsentMsgIcon(CA.Functionlist.AbsentMessageIcon.currIcon);
                            if (icon1 != null && icon1.Image != null)
                            {
                                absentmsgicon = icon1.Image;
                            }
                            else
                            {
                                absentmsgicon = CA.Properties.Resources.transparent;
                            }
                        }
                    }
                    else
                    {
                        bCheckAbsentMsgIcon = true;
                    }
                }
                else
                {
                    bCheckAbsentMsgIcon = true;
                }
                if (bCheckAbsentMsgIcon)
                {
                    // The text is placed in a DataTable.Select filter by concatenation. Doubling
                    // single quotes keeps a name such as O'Neil from ending the literal early; it
                    // becomes 'O''Neil'.
                    string s = strAbsentMsg;
                    if (s.Contains("'"))
                    {
                        // Special character replace on string as Query Request : Presence
                        // From: "'"
                        // To: "''"
                        s = s.Replace("'", "''");
                    }
                    if (s.Contains("\n"))
                    {
                        // Special character replace on string as Query Request : Presence
                        // From: "EnterKey → LF"
                        // To: "EnterKey → \n"
                        s = s.Replace("\n", "\\n");
                    }
                    if (s.Contains("\""))
                    {
                        // Special character replace on string as Query Request : Presence
                        // From: "ダブルクォート（"）"
                        // To: "\ダブルクォート（"）"
                        s = s.Replace("\"", "\\\"");
                    }
                    // If not func list then char check
                    string funcNm = "FN_Name = '";
                    funcNm += s;
                    funcNm += "'";
                    // An exact FN_Name match takes the icon and its number from that row's
                    // Sequence.
                    DataRow[] dr = CDataBuffer.dtblFunctionList.Select(funcNm);
                    int index = -1;
                    if (dr != null && dr.Length != 0)
                    {
                        int funcId = (int)dr[0]["Sequence"];
                        absentmsgicon = CA.Functionlist.AbsentMessageIcon.GetInstance.GetAbsentMsgIconByFunctId(funcId);
                        index = CA.Functionlist.AbsentMessageIcon.GetInstance.GetAbsentMsgIconNoByFunctId(funcId);
                        CA.Functionlist.AbsentMessageIcon.currIcon = index;
                    }
                    else
                    {
                        //by function name and update icon
                        absentmsgicon = CA.Functionlist.AbsentMessageIcon.GetInstance.GetAbsentMsgIconByAMName(strAbsentMsg);
                        if (absentmsgicon != null)
                        {
                            int funcId = CA.Functionlist.AbsentMessageIcon.GetInstance.GetFunctIdByAMName(strAbsentMsg);
                            index = CA.Functionlist.AbsentMessageIcon.GetInstance.GetAbsentMsgIconNoByFunctId(funcId);
                            CA.Functionlist.AbsentMessageIcon.currIcon = index;
                        }
                        else
                        {
                            absentmsgicon = CA.Functionlist.AbsentMessageIcon.GetInstance.GetAbsentMsgIconByFunctIdNAbsentMsgName(-1, strAbsentMsg);
                            if (absentmsgicon == null)
                            {
                                CA.Functionlist.AbsentMessageIcon.currIcon = 20; //default function icon
                                AbsentMsgIconData icon1 = CA.Functionlist.AbsentMessageIcon.GetInstance.GetAbsentMsgIcon(CA.Functionlist.AbsentMessageIcon.currIcon);
                                if (icon1 != null && icon1.Image != null)
                                {
                                    absentmsgicon = icon1.Image;
                                }
                                else
                                {
                                    absentmsgicon = CA.Properties.Resources.transparent;
                                }
                            }
                        }
                    }
                }
            }

            // Update own icon: Image , Text
            bool isIconChanged = false;
            // When any icon was resolved, that image is disposed and the transparent resource is
            // passed on to both the menu and the event instead.
            if (absentmsgicon != null)
            {
                absentmsgicon.Dispose();
                absentmsgicon = CA.Properties.Resources.transparent;

                isIconChanged = false;
                // oldAbsentMsg is still null here when the caller passed null, so the menu keeps
                // its text and only its image changes.
                UpdateOwnAbsentMessgeIcon(absentmsgicon, oldAbsentMsg);

                if (OwnPresenceStatusChanged != null)
                {
                    // Subscribers always get a message: the caller's text, or the menu text that
                    // was checked when none was passed.
                    oldAbsentMsg = (oldAbsentMsg == null) ? strAbsentMsg : oldAbsentMsg;
                    OwnPresenceStatusChanged(this, new Components.CCustomItems.EventArgs<string, Image>(oldAbsentMsg, absentmsgicon));
                }
                absentmsgicon = null;
            }
        }

        /// <summary>
        /// Raised only from UpdateActiveAbsentMsgIcon with the message and image just set on the
        /// own menu. Being static, it can be subscribed to without a CScreen instance.
        /// </summary>
        internal static event EventHandler<Components.CCustomItems.EventArgs<string, Image>> OwnPresenceStatusChanged;

        /// <summary>
        /// Updates the own absent messge icon.
        /// </summary>
        /// <param name="image">The image.</param>
        /// <param name="absentMessage">The absent message.</param>
        private void UpdateOwnAbsentMessgeIcon(Image image, string absentMessage)
        {
            // When called from a worker thread, the call is re-posted to the UI thread with
            // BeginInvoke and returns at once, before the menu has changed.
            if (InvokeRequired)
            {
                BeginInvoke(new AbsentMessgeIconUpdateEventHandler(UpdateOwnAbsentMessgeIcon), image, absentMessage);
            }
            else
            {
                // The menu's current image is disposed before it is replaced, because the menu
                // drops its only reference here.
                if (dmFunctionList.Image != null)
                {
                    dmFunctionList.Image.Dispose();
                    dmFunctionList.Image = null;
                }
                dmFunctionList.Image = image;
                if (absentMessage != null)
                {
                    dmFunctionList.Text = absentMessage;
                }
            }
        }

        /// <summary>
        /// Updates the contact absent MSG.
        /// </summary>
        /// <param name="lstAMStr">The LST am string.</param>
        /// <param name="isDndChanged">Whether the DND state changed.</param>
        public void UpdateContactAbsentMsg(List<string> lstAMStr, bool isDndChanged)
        {
            // Nothing is done when the message list is null or empty and DND did not change. When
            // only DND changed, the null list is swapped for an empty one, so just the DND check
            // below runs.
            if ((lstAMStr != null && lstAMStr.Count > 0) || isDndChanged)
            {
                for (int i = 0; i < dgvContactList.Rows.Count; i++)
                {
                    string p_AbsentMsg = dgvContactList.Rows[i].Cells["AbsentMsg"].Value != null ? dgvContactList.Rows[i].Cells["AbsentMsg"].Value.ToString() : "";
                    string p_FwdDnd = dgvContactList.Rows[i].Cells["FwdDND"].Value != null ? dgvContactList.Rows[i].Cells["FwdDND"].Value.ToString() : "";
                    // Unlike the two cells above, PhoneOffice has no null guard and is expected to
                    // hold a value in every row.
                    string p_PhoneOffice = dgvContactList.Rows[i].Cells["PhoneOffice"].Value.ToString();
                    foreach (string strAbsentMsg in lstAMStr ?? new List<string>())
                    {
                        string newAbMsg01 = CA.Functionlist.AbsentMessageIcon.GetInstance.FilterPercentage(strAbsentMsg); // replace %d to current date and %t to current time
                        string newAbMsg02 = CA.Functionlist.AbsentMessageIcon.GetInstance.FilterPercentage(p_AbsentMsg);  // replace %d to current date and %t to current time

                        // Both sides go through FilterPercentage before the compare, so a stored
                        // message and a reported message that differ only in their placeholders
                        // still count as equal.
                        if (newAbMsg01 == newAbMsg02)
                        {
                            dgvContactList.Rows[i].Cells["AbsentMsgIcon"].Value =
                                        CA.Functionlist.AbsentMessageIcon.GetInstance.GetAbsentMsgIconContact(p_PhoneOffice,
                                                                                              p_AbsentMsg,
                                                                                              p_FwdDnd
                                                                                              );
                        }
                    }
                    // Contacts in DND get their icon rebuilt with a null message, so the icon is
                    // chosen from the DND state alone.
                    if (isDndChanged && p_FwdDnd.Equals(CA.Main.CConstant.GetInstance.FS_DND))
                    {
                        dgvContactList.Rows[i].Cells["AbsentMsgIcon"].Value =
                                    CA.Functionlist.AbsentMessageIcon.GetInstance.GetAbsentMsgIconContact(p_PhoneOffice,
                                                                                          null,
                                                                                          p_FwdDnd
                                                                                          );
                    }
                }
            }
        }

        /// <summary>
        /// Export the data table to the CSV format
        /// </summary>
        /// <param name="documentType"></param>
        private void ExportToCSVTask(CEnum.DocumentType documentType)
        {
            // Only queues the work on the UI thread and returns. The save dialog opens later from
            // InvokeExportToCSVTask.
            BeginInvoke(new ShowOpenFileDialog(InvokeExportToCSVTask), documentType);
        }

        /// <summary>
        /// Invoke Export feature
        /// </summary>
        /// <param name="documentType"></param>
        private void InvokeExportToCSVTask(CEnum.DocumentType documentType)
        {
            try
            {
                m_saveFileDialog.FileName = "";
                // Any document type other than CSV is given the XML extension and filter.
                m_saveFileDialog.DefaultExt = documentType == CEnum.DocumentType.CSV ? ".csv" : ".xml";
                m_saveFileDialog.AddExtension = true;
                m_saveFileDialog.RestoreDirectory = true;
                m_saveFileDialog.Filter = string.Format("{0}{1}", CConstant.GetInstance.FT_CSVFILEEXPORT, documentType == CEnum.DocumentType.CSV ? "(*.csv)|*.csv" : "(*.xml)|*.xml");
                if (m_saveFileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    // The chosen type is kept in CDataBuffer because with MyList lookups the file
                    // is written later from Response_CommonContactInfo, which reads the type back.
                    CDataBuffer.DocumentType = documentType;
                    m_saveFileDialog.InitialDirectory = m_saveFileDialog.FileName;
                    CDataBuffer.bIsExporting = true;
                    // ExportDataTable sets iExportCounter. A value of -1 means no server lookups
                    // are pending, and a positive value means that many profile responses are
                    // still awaited.
                    m_contact = ExportDataTable();

                    // A null table and an empty table give the same no-contacts message, and the
                    // export ends here.
                    if (m_contact == null || m_contact.Rows.Count == 0)
                    {
                        CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MXBMSG_NoAvailableContactExport,
                                                 CMessageBox.buttontype.OKOnly,
                                                 CConstant.GetInstance.TN_CONTACT,
                                                 CMessageBox.iconType.Information);
                        m_contact = null;
                        return;
                    }

                    // With no lookups pending, the file is written at once.
                    if (m_contact != null && CDataBuffer.iExportCounter == -1)
                    {
                        ResponseExportDataTable(documentType);
                    }
                    else
                    {
                        if (CDataBuffer.bIsExporting)
                        {
                            // The modal progress dialog blocks here while the profile responses
                            // arrive. The cancel handler is attached only when a new dialog is
                            // made, so a reused dialog keeps its one subscription.
                            if (ProgressBarDialog == null || ProgressBarDialog.IsDisposed)
                            {
                                ProgressBarDialog = new UpdateProgress(true);
                                ProgressBarDialog.CancelExport += new EventHandler(this.ProgressBarDialog_CancelExport);
                            }
                            else
                                ProgressBarDialog.InitFm(true);
                            ProgressBarDialog.ShowDialog(this);
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                // Any exception resets the shared export state so a later export starts from
                // scratch.
                CDataBuffer.iExportCounter = -1;
                CDataBuffer.bIsExporting = false;
                m_contact = null;
                LoggerIF.CErrorLog.writeError("[CScreen-ExportToCSVTask] " + ex.Message.ToString());
            }
        }

        private void ProgressBarDialog_CancelExport(object sender, EventArgs e)
        {
            // Cancelling only disposes the progress dialog. The export flags and pending list are
            // not reset here.
            UpdateProgressBarDipose();
        }
        /// <summary>
        /// Export values
        /// </summary>
        /// <param name="documentType"></param>
        private void ResponseExportDataTable(CEnum.DocumentType documentType)
        {
            bool bStatus = false;
            if (m_contact != null)
            {
                // Column removal and renaming are done just before writing. This is after the last
                // profile response, so the ID key stays in place for Rows.Find while the responses
                // arrive.
                m_contact = RemoveExtraColumn(m_contact);
                m_contact = CSVColRename(m_contact, false);
                // A type that is neither CSV nor XML writes nothing, leaves bStatus false and
                // shows the failure message.
                switch (documentType)
                {
                    case CEnum.DocumentType.CSV:
                        {
                            bStatus = Components.CSVParser.CSVWriter.WriteToCSV(m_saveFileDialog.FileName, m_contact, true);
                            break;
                        }
                    case CEnum.DocumentType.XML:
                        {
                            bStatus = Components.XMLParser.XMLWriter.WriteToXML(m_saveFileDialog.FileName, m_contact);
                            break;
                        }
                }

                // The progress dialog is closed before the result box opens, so the modal progress
                // window doesn't stay in front of it.
                if (ProgressBarDialog != null)
                {
                    ProgressBarDialog.Hide();
                    ProgressBarDialog.Close();
                }
                UpdateProgressBarDipose();
                if (bStatus)
                {
                    // A new message box, owned by and centred on this form, is used for each
                    // result and disposed right after it is shown.
                    CMessageBox cMessageBox = new Components.CDialog.CMessageBox();
                    cMessageBox.Owner = this;
                    cMessageBox.StartPosition = FormStartPosition.CenterParent;
                    cMessageBox.showMsg(CConstant.GetInstance.MBX_CSVEXPORTSUCCESS,
                                                 CMessageBox.buttontype.OKOnly,
                                                 CConstant.GetInstance.TN_CONTACT,
                                                 CMessageBox.iconType.Information);
                    cMessageBox.Close();
                    cMessageBox.Dispose();
                    cMessageBox = null;
                }
                else
                {
                    CMessageBox cMessageBox = new CMessageBox();
                    cMessageBox.Owner = this;
                    cMessageBox.StartPosition = FormStartPosition.CenterParent;
                    cMessageBox.showMsg(CConstant.GetInstance.MBX_CSVEXPORTFAIL,
                                                 CMessageBox.buttontype.OKOnly,
                                                 CConstant.GetInstance.TN_CONTACT,
                                                 CMessageBox.iconType.Error);
                    cMessageBox.Close();
                    cMessageBox.Dispose();
                    cMessageBox = null;
                }
            }
        }
        /// <summary>
        /// Removes the columns that are not exported.
        /// </summary>
        /// <param name="dt_ExportTable"></param>
        /// <returns></returns>
        private DataTable RemoveExtraColumn(DataTable dt_ExportTable)
        {
            // Which columns are dropped depends on the tab. The MyList tab uses the MyList set,
            // and any other tab uses the personal-contact set.
            ContactListMode eListMode = bIsMyListTab ? ContactListMode.MyList : ContactListMode.PersonalContact;
            try
            {
                if (dt_ExportTable == null)
                    return null;

                // The primary key must be cleared first. ExportDataTable may have made ID the key,
                // and a DataTable refuses to remove a column that is part of its primary key.
                dt_ExportTable.PrimaryKey = null;
                // The group column's name must match exactly the name UpdateDataForExportCSV
                // writes the group name into. Both columns are added only if the table lacks them.
                string[] Columns = { "Group\n  Type: Character\n  Max: 128 chars", "ServerID" };
                for (int i = 0; i < Columns.Length; i++)
                {
                    if (!dt_ExportTable.Columns.Contains(Columns[i]))
                        dt_ExportTable.Columns.Add(Columns[i]);
                }

                dt_ExportTable = UpdateDataForExportCSV(dt_ExportTable, eListMode);
                switch (eListMode)
                {
                    case ContactListMode.PersonalContact:
                        // Columns.Remove throws when a column is missing. The exception is logged,
                        // and the table is returned with whatever changes were already made.
                        dt_ExportTable.Columns.Remove("ContactID");
                        dt_ExportTable.Columns.Remove("STATUS");
                        dt_ExportTable.Columns.Remove("IsCentralizedVM");
                        dt_ExportTable.Columns.Remove("IsManualKeyInVM");
                        break;

                    case ContactListMode.MyList:
                        {
                            string[] removeColumns = new string[] {"ID", "ExtStatus", "PBXAssocId", "BIsReqRequired",
                                    "CAStatus", "IsCentralizedVM", "IsManualKeyInVM",
                                    "AbsentMsg", "FwdDND", "Tab_Group"};
                            foreach (string column in removeColumns)
                                dt_ExportTable.Columns.Remove(column);
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CScreen - RemoveExtraColumn]" + ex.Message.ToString());
            }
            return dt_ExportTable;
        }

        /// <summary>
        /// Exports the data table.
        /// </summary>
        /// <returns></returns>
        private DataTable ExportDataTable()
        {
            DataRow[] contacts = null;
            DataTable dt = null;
            // Reset first, so any path that doesn't queue server lookups leaves the caller writing
            // the file at once.
            CDataBuffer.iExportCounter = -1;
            // Group entries up to LastLineIndex - 1 are handled apart from the entries after them,
            // which map onto rows of dtblContactGroupList.
            int iLastLineIndex = cb_ContactListGroup.LastLineIndex - 1;
            string filterString = string.Empty;
            DataTable resultDt = null;
            try
            {
                if (bIsMyListTab)
                {
                    // MyList is exported only in server mode and when it has rows. Otherwise dt
                    // stays null and the caller reports that there are no contacts.
                    if (CDataBuffer.dtblMyList != null && CDataBuffer.dtblMyList.Rows.Count > 0 && CDataBuffer.boIsServerMode)
                    {
                        dt = CDataBuffer.dtblMyList.Copy();
                        // The filter always limits rows to the active tab. Selected index 0 means
                        // all groups, so the group condition is added only for other indices.
                        filterString = $"Tab_Group = {tab_MyList.ActiveTab.Index}";
                        if (cb_ContactListGroup.SelectedIndex != 0)
                        {
                            filterString += $" AND Contact_Group = {cb_ContactListGroup.SelectedIndex}";
                        }
                        contacts = dt.Select(filterString);
                        // Clone gives an empty table with the MyList schema, and each matching row
                        // is imported into it.
                        resultDt = CDataBuffer.dtblMyList.Clone();
                        dt = resultDt;
                        //Export result of filter
                        foreach (DataRow row in contacts)
                        {
                            resultDt.ImportRow(row);
                            // dt is rebuilt from the view after each import, so after the loop it
                            // holds every imported row.
                            dt = resultDt.DefaultView.ToTable().Copy();
                            // Rows that need a server profile, and whose server is this client's
                            // own or currently connected, have their IDs queued in lst_TempArray
                            // for sequential lookups.
                            if ((bool)row["BIsReqRequired"] && (CDataBuffer.OwnServerAscId.Equals((int)row["PBXAssocId"])
                                    || clsNetworkOperationData.m_singleton.bIsServerConnected((int)row["PBXAssocId"])))
                            {
                                if (lst_TempArray == null)
                                    lst_TempArray = new List<int>();
                                lst_TempArray.Add((int)row["ID"]);
                            }

                        }
                        if (lst_TempArray != null && lst_TempArray.Count > 0)
                        {
                            // ID becomes the primary key so that Rows.Find by ID works here and in
                            // Response_CommonContactInfo.
                            dt.PrimaryKey = new DataColumn[]
                            {
                                    dt.Columns["ID"]
                            };
                            // Only the first queued profile is requested now. Each response
                            // requests the next one, so one request is outstanding at a time. A
                            // negative return from the request ends the export through ExportFail.
                            DataRow firstRow = dt.Rows.Find(lst_TempArray[0]);
                            if (firstRow != null
                                    && CClientEngineClientIF.GetCAServerUserProfile(firstRow["Phone_Office"].ToString(),
                                        (int)firstRow["PBXAssocId"]) < 0)
                            {
                                ExportFail();
                                firstRow = null;
                            }

                            //set icon in MyList is loadding at this time
                            CDataBuffer.iExportCounter = lst_TempArray.Count;
                        }
                    }
                }
                else
                {
                    if (cb_ContactListGroup.SelectedIndex == 0)
                    {
                        dt = CDataBuffer.dtblContactList.Copy();
                    }
                    else
                    {
                        // Selecting a group entry at or before LastLineIndex - 1 returns null, so
                        // the export reports no contacts.
                        if (iLastLineIndex != -1 && (cb_ContactListGroup.SelectedIndex <= iLastLineIndex))
                            return dt;
                        if (cb_ContactListGroup.SelectedIndex > cb_ContactListGroup.LastLineIndex - 1)
                        {
                            // Example: LastLineIndex 3 gives iLastLineIndex 2, so selected index 3
                            // maps to group row 0 and index 4 to group row 1.
                            int index = cb_ContactListGroup.SelectedIndex - iLastLineIndex - 1;
                            // A group row without an ID yields null and no export.
                            if (CDataBuffer.dtblContactGroupList.Rows[index]["ID"] == DBNull.Value)
                            {
                                return dt;
                            }
                            int iContactGroup = (int)CDataBuffer.dtblContactGroupList.Rows[index]["ID"];
                            // Personal contacts of one group are loaded from the contact database
                            // table, filtered by the group's ID.
                            dt = CA.DataBase.CWrapManager.LoadTable(CEnum.DBTBL_INTEGER.db_contactlist, CEnum.DBTBL_NAME.TBL_CONTACT, null, "Contact_Group = " + iContactGroup);

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CScreen -ExportDataTable]" + ex.Message.ToString());
            }
            return dt;

        }

        /// <summary>
        /// Fills the group name, server id and voice mail number of the exported table
        /// </summary>
        /// <param name="dtbl_Contact"></param>
        /// <param name="contactListMode"></param>
        /// <returns></returns>
        private DataTable UpdateDataForExportCSV(DataTable dtbl_Contact, ContactListMode contactListMode)
        {
            //Important paras 
            int iProGroupId = -1;
            DataRow drGroupName = null;
            string stVoiceMail = string.Empty;
            try
            {
                if (dtbl_Contact != null)
                {
                    foreach (DataRow drvRow in dtbl_Contact.Rows)
                    {
                        // BeginEdit and EndEdit bracket the changes to each row, and AcceptChanges
                        // after the loop marks all of them as unchanged.
                        drvRow.BeginEdit();
                        drGroupName = null;
                        // The cast throws on a row whose Contact_Group is DBNull. The exception is
                        // logged, and later rows are left unchanged.
                        iProGroupId = (int)drvRow["Contact_Group"];
                        stVoiceMail = drvRow["Voice_Mail"].ToString().Trim();
                        if (!string.IsNullOrEmpty(stVoiceMail))
                        {
                            // Only the part before the first colon is kept. A value of "1234 :
                            // Sales", as written by Response_CommonContactInfo, becomes "1234".
                            drvRow["Voice_Mail"] = stVoiceMail.Contains(":") ?
                                stVoiceMail.Substring(0, stVoiceMail.IndexOf(":")).Trim() : stVoiceMail;
                        }

                        switch (contactListMode)
                        {
                            case ContactListMode.PersonalContact:
                                // Rows.Find needs a primary key on the group table. drGroupName is
                                // reset for each row, so a missing group leaves the name empty.
                                drGroupName = CDataBuffer.dtblContactGroupList.Rows.Find(iProGroupId);
                                // Only personal contacts get ServerID, set to this client's own
                                // server id. MyList rows keep the value they already have.
                                drvRow["ServerID"] = CDataBuffer.OwnServerId;
                                break;
                            case ContactListMode.MyList:
                                drGroupName = CDataBuffer.dtblMyListContactGroup.Rows.Find(iProGroupId);
                                break;
                            default:
                                break;
                        }

                        if (drGroupName != null)
                        {
                            // The group name is copied only when the group lookup found a row.
                            // Otherwise the group column keeps what it held.
                            drvRow["Group\n  Type: Character\n  Max: 128 chars"] = drGroupName["Group_Name"].ToString();
                            drGroupName.CancelEdit();
                        }
                        drvRow.EndEdit();
                    }
                    dtbl_Contact.AcceptChanges();
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError(string.Format("[CScreen-UpdateDataForExportCSV]{0}", ex.Message.ToString()));
            }
            return dtbl_Contact;
        }
        /// <summary>
        /// Response Common Contact Infomation
        /// Export CSV data in MyList of all user
        /// </summary>
        /// <param name="reqId"></param>
        /// <param name="result"></param>
        public void Response_CommonContactInfo(int reqId, GetCAServerUserProfile result)
        {
            try
            {
                // A response to the MyList request id is handed to MyListUserProfile, and the
                // export and modify paths below are not checked.
                if (i_MyListId == reqId)
                {
                    MyListUserProfile(result);
                    return;
                }
                // Outside an export, a response after a Modify request opens the contact dialog
                // filled with the profile. The pending function is then reset so a later response
                // doesn't reopen it.
                if (CDataBuffer.bIsExporting == false && m_CommonContactFunc == CEnum.COMCONTACT_FUN.Modify)
                {
                    if (result != null)
                    {
                        newContact = new CContactList(0, ContactListMode.CommonContact, -1);
                        newContact.ResponseSetUserProfileEventReturn(result);
                        newContact.ShowDialog(this);
                        newContact.Dispose();
                        newContact = null;
                        m_CommonContactFunc = CEnum.COMCONTACT_FUN.Null;
                    }
                    else
                    {
                        CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_UNABLELOADUSERPROFILE,
                                              CMessageBox.buttontype.OKOnly,
                                              CConstant.GetInstance.TN_CONTACT,
                                              CMessageBox.iconType.Error);
                    }
                }
                else if (CDataBuffer.bIsExporting && m_contact != null && CDataBuffer.iExportCounter != -1) // Export CSV data in MyList of all user
                {
                    if (result != null)
                    {
                        //show progress 
                        if (ProgressBarDialog != null && !ProgressBarDialog.IsDisposed)
                        {
                            // Each response moves the progress bar one step, whether or not any
                            // rows match.
                            ProgressBarDialog.UpdateProgressBarStep();
                        }

                        if (lst_TempArray != null && lst_TempArray.Count > 0)
                        {
                            DataRow firstRow = m_contact.Rows.Find(lst_TempArray[0]);
                            //when vxd is searching and update DatabaseUserProfile, check condition that give user info is request chat server or not
                            string expressionString = string.Format("{0} = '{1}' AND {2} = {3} AND {4} = '{5}'", "Phone_Office",
                                result.phoneOffice, "PBXAssocId", ((CDataStrucMain.CommonReturn)result).ascId, "BIsReqRequired", true);
                            DataRow[] foundRows = m_contact.Select(expressionString);
                            if (foundRows != null)
                            {
                                foreach (DataRow row in foundRows)
                                {
                                    row["Contact_Name"] = result.contactName;
                                    row["First_Name"] = result.firstName;
                                    row["Last_Name"] = result.lastName;
                                    row["Phone_Mobile"] = result.phoneMobile;
                                    row["Phone_Home"] = result.phoneHome;
                                    row["Phone_Scrty"] = result.phoneSecretary;
                                    row["Email"] = result.emailAddress;
                                    row["Company_Name"] = result.companyName;
                                    row["Department"] = result.department;
                                    row["Section"] = result.section;
                                    row["Address"] = result.address;
                                    row["PostCode"] = result.postalCode;
                                    row["FAX"] = result.fax;
                                    row["st_URL"] = result.url1st;
                                    row["nd_URL"] = result.url2nd;
                                    row["th_URL"] = result.url3rd;
                                    row["Memo"] = result.memo;
                                    // vmNo is 1-based, and the server VM lookup takes the 0-based
                                    // index.
                                    int vmIDIndex = result.vmNo - 1;
                                    ServerVMInfo vmInfo = clsContactListOperation.m_singleton.GetNetworkServerVMInfo(((CDataStrucMain.CommonReturn)result).ascId, vmIDIndex);
                                    if (vmInfo != null)
                                    {
                                        row["Voice_Mail"] = string.Format("{0} : {1}", vmInfo.vmNumber.Trim(), vmInfo.vmName);
                                        // Only the 0-based indices 8 and 9, that is vmNo 9 or 10,
                                        // are flagged as centralized.
                                        row["IsCentralizedVM"] = vmIDIndex >= 0x8 && vmIDIndex < 0xA ? true : false;
                                        row["IsManualKeyInVM"] = false;
                                    }
                                    // Image and ring file names are overwritten only when the
                                    // profile says they are in use. Otherwise the stored values
                                    // stay.
                                    if (result.imageFileUseFlag)
                                    {
                                        row["Image_URL"] = result.imageFileName;
                                    }
                                    if (result.ringFileUseFlag)
                                    {
                                        row["Ring_URL"] = result.ringFileName;
                                    }
                                    row.AcceptChanges();

                                }
                            }
                            // Dequeue the profile just handled. With entries left, the next one is
                            // requested. An empty queue means every profile has arrived and the
                            // file is written.
                            lst_TempArray.RemoveAt(0);
                            if (lst_TempArray.Count > 0)
                            {
                                firstRow = m_contact.Rows.Find(lst_TempArray[0]);
                                if (firstRow != null && CClientEngineClientIF.GetCAServerUserProfile(firstRow["Phone_Office"].ToString(),
                                        (int)firstRow["PBXAssocId"]) < 0)
                                {
                                    ExportFail();
                                    firstRow = null;
                                }
                            }
                            else
                            {
                                ResponseExportDataTable(CDataBuffer.DocumentType);
                            }
                        }
                    }
                    else
                    {
                        // A null profile during an export aborts the whole export.
                        ExportFail();
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CScreen - Response_CommonContactInfo]" + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Clears the export flags and pending table, closes the progress dialog and shows the
        /// failure message.
        /// </summary>
        public void ExportFail()
        {
            CDataBuffer.bIsExporting = false;
            m_contact = null;
            CDataBuffer.iExportCounter = -1;
            if (ProgressBarDialog != null)
            {
                ProgressBarDialog.Close();
            }
            UpdateProgressBarDipose();
            CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_CSVEXPORTFAIL,
                                          CMessageBox.buttontype.OKOnly,
                                          CConstant.GetInstance.TN_CONTACT,
                                          CMessageBox.iconType.Error);
        }

        /// <summary>
        /// Despite its name, it returns the text run through ASCII encoding. Non-ASCII characters
        /// become "?" under the default replacement fallback, so "Café" comes back as "Caf?". Null
        /// or empty input is returned unchanged, and so is the input if an exception is thrown.
        /// </summary>
        private string ConvertToUnicode(string strConvert)
        {
            string strReturn = strConvert;
            try
            {
                if (string.IsNullOrEmpty(strConvert) == false)
                {
                    Encoding ascii = Encoding.ASCII;
                    Encoding unicode = Encoding.Unicode;
                    byte[] unicodeBytes = unicode.GetBytes(strConvert);
                    byte[] asciiBytes = Encoding.Convert(unicode, ascii, unicodeBytes);
                    char[] asciiChar = new char[ascii.GetCharCount(asciiBytes, 0, asciiBytes.Length)];
                    ascii.GetChars(asciiBytes, 0, asciiBytes.Length, asciiChar, 0);
                    string strAscii = new string(asciiChar);
                    strReturn = strAscii;
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CScreen-ConvertToUnicode] " + ex.Message.ToString());
            }
            return strReturn;
        }

        /// <summary>
        /// Import the CSV file to contact list
        /// </summary>
        /// <param name="documentType"></param>
        private void ImportToCSVTask(CEnum.DocumentType documentType)
        {
            // The tooltip flag is cleared before the import dialog is queued on the UI thread, and
            // the call returns at once.
            bSetTooltip = false;
            BeginInvoke(new ShowOpenFileDialog(InvokeImportToCSVTask), documentType);
        }


        #endregion

        #endregion

    }
    #endregion

}
