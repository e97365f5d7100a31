/*
 * Imports contacts from a CSV or XML file that the user picks, either into the active My List tab
 * or into the main contact list. It also maps column names both ways between the file's
 * descriptive headers and the internal column names. InvokeImportToCSVTask drives the whole flow:
 * it parses the file into a DataTable, renames its columns with CSVColRename, then checks the
 * column set with CompareTableSchema and every row with ContactInfoComparison. After that it drops
 * filtered rows, fills in voice mail, extension and group fields, and writes the table. Validation
 * stops at the first bad cell, and its text is built by the CheckImportValidation overloads and
 * shown by ShowErrorMsgBox.
 */
using CA.History;
using CA.Common;
using CA.Contact;
using CA.Contact_List;
using Components.CDialog;
using Components.CForm;
using Components.CToolStrip;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Web;
using System.Windows.Forms;

namespace CA.Main
{
    internal partial class CScreen : Components.CForm.CPanelForm
    {
        #region Contact List - Import

        /// <summary>
        /// Runs the whole import on the UI thread, from the file dialog to the grid refresh.
        /// Nothing is written unless the file parses, the columns match and every row passes
        /// ContactInfoComparison. Any failure ends in an error box, and the finally block resets
        /// the mode flags on every path.
        /// </summary>
        private void InvokeImportToCSVTask(CEnum.DocumentType documentType)
        {
            // Stays true for the whole import and is cleared only in the finally block, so other
            // code on this form can tell an import is running.
            isImportMode = true;
            // The validation text is declared outside the try so the catch blocks can still show
            // whatever ContactInfoComparison has already reported.
            string strCSVContactErrorDesc = string.Empty, strTmpRingUrl = string.Empty;
            try
            {
                DataTable m_Temp = null;
                string sFilePath = null;

                // Clearing FileName and rebuilding DefaultExt and Filter on each call lets the
                // same dialog field serve both CSV and XML imports.
                m_openFileDialog.FileName = "";
                m_openFileDialog.DefaultExt = documentType == CEnum.DocumentType.CSV ? ".csv" : ".xml";
                m_openFileDialog.RestoreDirectory = true;
                m_openFileDialog.Filter = string.Format("{0}{1}", CConstant.GetInstance.FT_CSVFILEIMPORT, documentType == CEnum.DocumentType.CSV ? "(*.csv)|*.csv" : "(*.xml)|*.xml");

                if (m_openFileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    sFilePath = m_openFileDialog.FileName;
                    m_openFileDialog.InitialDirectory = m_openFileDialog.FileName;
                    DialogResult ms = DialogResult.Cancel;
                    // The user must confirm a second time after choosing a file. Cancel here ends
                    // the method with nothing parsed.
                    ms = CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_CSVIMPORTCONFIRMATION, CMessageBox.buttontype.OKCancel, CConstant.GetInstance.TN_CONTACT, CMessageBox.iconType.Information);

                    if (ms == DialogResult.OK)
                    {
                        // Lets pending window messages run, so the form can repaint after the
                        // dialogs close and before the blocking parse starts.
                        Application.DoEvents();
                        // Only CSV and XML have a case. Any other document type leaves m_Temp
                        // null, and the null check further down then shows the error box.
                        switch (documentType)
                        {
                            case CEnum.DocumentType.CSV:
                                var csvReader = new Components.CSVParser.CSVReader();
                                m_Temp = csvReader.ReadParser(sFilePath);
                                break;
                            case CEnum.DocumentType.XML:
                                m_Temp = Components.XMLParser.XMLReader.Import(sFilePath);
                                break;
                        }

                        // The rename runs before the schema and row checks because both of those
                        // look columns up by their internal names. A file missing a required
                        // header makes the rename return null.
                        m_Temp = CSVColRename(m_Temp, true);

                        // The checks short-circuit in order: null table, then column set, then row
                        // contents. Only ContactInfoComparison fills strCSVContactErrorDesc, so a
                        // schema mismatch shows the failure box with no detail.
                        if (m_Temp != null && CompareTableSchema(m_Temp) && ContactInfoComparison(m_Temp, out strCSVContactErrorDesc))
                        {
                            // The row index column is only needed for error messages. It is
                            // removed once validation passes so the table matches the stored
                            // contact layout.
                            m_Temp.Columns.Remove("Excel Row Index");

                            /// Avoid the user record in the specified storing area.
                            string strFilterWorkingArea = "Contact_Name = ''";
                            // Rows with an empty Contact_Name are always dropped. On the My List
                            // tab, rows with another server's non-empty ServerID are dropped too,
                            // unless their Contact_Type is '0'. On the contact list tab those rows
                            // are dropped in server mode only.
                            if (bIsMyListTab)
                            {
                                strFilterWorkingArea = string.Format("{0} OR (ServerID <> '' AND ServerID <> '{1}' AND Contact_Type <> '0')", strFilterWorkingArea, CDataBuffer.OwnServerId);
                            }
                            else
                            {
                                strFilterWorkingArea = CDataBuffer.boIsServerMode ? string.Format("{0} OR (ServerID <> '' AND ServerID <> '{1}')", strFilterWorkingArea, CDataBuffer.OwnServerId) : strFilterWorkingArea;
                            }

                            // Select returns an array snapshot, so removing its rows from the
                            // table inside the loop does not disturb the iteration.
                            DataRow[] row = m_Temp.Select(strFilterWorkingArea);
                            if (row.Length > 0)
                            {
                                foreach (DataRow dr in row)
                                {
                                    m_Temp.Rows.Remove(dr);
                                }
                                row = null;
                            }


                            // Fills derived fields on each remaining row before the write. Both
                            // the voice mail flags and the group ID are worked out here, not read
                            // from the file.
                            for (int iRow = 0; iRow < m_Temp.Rows.Count; iRow++)
                            {
                                string strPhoneOffice = m_Temp.Rows[iRow]["Phone_Office"].ToString();

                                // Voice mail fields are filled only for Contact_Type "0" rows.
                                // Rows of type 1 and 2 have already been forced to an empty
                                // Voice_Mail by the row checks.
                                if ("0".Equals(m_Temp.Rows[iRow]["Contact_Type"].ToString()))
                                {
                                    strTmpRingUrl = m_Temp.Rows[iRow]["Voice_Mail"].ToString();

                                    // A voice mail number given in the file counts as manually
                                    // keyed. It is marked centralized when it begins with the mail
                                    // centre access feature number.
                                    if (!string.IsNullOrEmpty(strTmpRingUrl))
                                    {
                                        m_Temp.Rows[iRow]["IsManualKeyInVM"] = true;
                                        m_Temp.Rows[iRow]["Voice_Mail"] = strTmpRingUrl;
                                        m_Temp.Rows[iRow]["IsCentralizedVM"] = clsContactListOperation.m_singleton.IsLeadingFeatureNo(strTmpRingUrl, GlobalData.CGlobalDialModifier.GetInstance().GetFeatureNum(GlobalData.CGlobalDialModifier.MojiType.MAIL_CENTER_ACCESS));
                                    }
                                    else
                                    {
                                        // With no number in the file, the row takes the number
                                        // from the current option and the manual flag from
                                        // GlobalData.CData.bIsOwnVM. The centralized flag comes
                                        // from the selected voice mail option.
                                        string strVMFeatureNum = CA.Common.clsContactListOperation.m_singleton.GetVMFromOption();
                                        m_Temp.Rows[iRow]["Voice_Mail"] = strVMFeatureNum;
                                        m_Temp.Rows[iRow]["IsManualKeyInVM"] = GlobalData.CData.bIsOwnVM;

                                        VoiceMailController vC = new VoiceMailController();
                                        VoiceMailGroup vmGroup = new VoiceMailGroup();
                                        // The centralized flag is true only when a selected option
                                        // exists and its type is CentralizeVM. A failed lookup
                                        // counts as not centralized.
                                        if (vC.TryGetSelectedVmOption(out vmGroup) && vmGroup.Type == VoiceMailController.VoiceMailType.CentralizeVM)
                                        {
                                            m_Temp.Rows[iRow]["IsCentralizedVM"] = true;
                                        }
                                        else
                                        {
                                            m_Temp.Rows[iRow]["IsCentralizedVM"] = false;
                                        }
                                    }
                                }

                                // Because && binds tighter than ||, Ext_Flag is recomputed when
                                // server mode is off, or when the row is on the contact list tab
                                // and has an empty or own ServerID. In every other case the file's
                                // value is kept.
                                if (!(bIsMyListTab || !string.IsNullOrEmpty(m_Temp.Rows[iRow]["ServerID"].ToString()) && !(m_Temp.Rows[iRow]["ServerID"].ToString().Equals(CDataBuffer.OwnServerId))) || !CDataBuffer.boIsServerMode)
                                {
                                    // An office number not found among the extension group member
                                    // keys gets Ext_Flag 1, and a known extension gets 0. For
                                    // example, if "201" is a key, the row gets 0.
                                    if (!GlobalData.CAcqInfo.ExtensionGroupMemberDictionary.ContainsKey(strPhoneOffice))
                                    {
                                        m_Temp.Rows[iRow]["Ext_Flag"] = 1;
                                    }
                                    else
                                    {
                                        m_Temp.Rows[iRow]["Ext_Flag"] = 0;
                                    }
                                }

                                string strGroupName = m_Temp.Rows[iRow]["Contact_Group"].ToString();
                                // Contact_Group holds the group name from the file and is
                                // overwritten with a group ID. An empty name becomes -1. A name
                                // not yet known creates a new group in the list that matches the
                                // active tab.
                                m_Temp.Rows[iRow]["Contact_Group"] = GetContactGroupName(strGroupName, bIsMyListTab ? CA.Contact.Mode.MyListContactGroup : CA.Contact.Mode.ContactListGroup);

                            }

                            bool boInsert = false;
                            DataTable m_TempCut64 = null;
                            if (bIsMyListTab)
                            {
                                // My List accepts at most MYLISTCONTACTLIMIT rows, so any extra
                                // rows are dropped. For example, with a limit of N and N+5
                                // imported rows, only the first N in file order are kept.
                                if (m_Temp.Rows.Count > GlobalData.CData.MYLISTCONTACTLIMIT)
                                {
                                    // Clone copies only the structure, and ImportRow then copies
                                    // each kept row into it.
                                    m_TempCut64 = m_Temp.Clone();
                                    for (int i = 0; i < GlobalData.CData.MYLISTCONTACTLIMIT; i++)
                                    {
                                        m_TempCut64.ImportRow(m_Temp.Rows[i]);
                                    }
                                    m_Temp = m_TempCut64;
                                }
                                // Rows go into the My List page at the active tab's index. The
                                // contact list path instead passes -1 and two flags to the
                                // database wrapper.
                                boInsert = AddContactToMyList(this.tab_MyList.ActiveTab.Index, m_Temp);

                                if (m_TempCut64 != null)
                                {
                                    m_TempCut64 = null;
                                }
                            }
                            else
                            {
                                boInsert = DataBase.CWrapManager.ContactList(m_Temp, -1, true, false);
                            }

                            // Clears the reference now that the rows have been handed to the write
                            // call.
                            m_Temp = null;
                            // When the write succeeds, the master table is tidied up, then the
                            // group combo box, group selection and supervisor count are rebuilt,
                            // and the first grid row is selected.
                            if (boInsert)
                            {
                                // The row-state flag is cleared before the clean-up calls below
                                // run.
                                bIsUpdateRowState = false;
                                if (bIsMyListTab)
                                    CleanMasterTableImportFromMyList();
                                else
                                    CleanMasterTableImportFromPersonalSpeedDial(false);

                                InitContactListComboBox();
                                RestoreContactListGroup();

                                //Update Super / Subscriber count
                                SupervisorCount();

                                if (dgvContactList.Rows.Count > 0)
                                {
                                    dgvContactList.ClearSelection();
                                    dgvContactList.Rows[0].Selected = true;
                                }

                                // A search typed before the import is applied again so the
                                // refreshed grid still shows only matching contacts.
                                string strSearchText = SearchText;
                                if (!string.IsNullOrEmpty(strSearchText))
                                {
                                    UpdateFilteredContactListView();
                                    tbSearchBox_UpdateSearchGridViewMainMenu(null, null);
                                }
                            }
                            else
                            {
                                // A failed write shows the generic failure box. The row checks
                                // passed earlier, so the detail text is empty here.
                                ShowErrorMsgBox(documentType, strCSVContactErrorDesc);
                            }
                        }
                        else
                        {
                            // Reached for a null table, a column mismatch or a bad row. Only the
                            // bad-row case carries detail text.
                            ShowErrorMsgBox(documentType, strCSVContactErrorDesc);
                        }
                    }
                }
            }
            catch (IOException ioEx)
            {
                // File access errors get their own message box instead of the import failure box.
                LoggerIF.CErrorLog.writeError("[CScreen-ImportToCSVTask] " + ioEx.Message);

                /// IOException error handling
                CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_PBXCPYCANTPROCEED, CMessageBox.buttontype.OKOnly, CConstant.GetInstance.TN_CONTACT, CMessageBox.iconType.Error);
            }
            catch (Exception ex)
            {
                // Any other exception is logged and shown as an import failure, with whatever
                // validation text had been set by then.
                LoggerIF.CErrorLog.writeError("[CScreen-ImportToCSVTask] " + ex.Message);

                ShowErrorMsgBox(documentType, strCSVContactErrorDesc);
            }
            finally
            {
                // Runs on every exit path, including a cancelled dialog, so import mode never
                // stays set.
                bSetTooltip = true;
                isImportMode = false;
            }
        }

        /// <summary>
        /// Builds the failure box text. When detail is present, it adds a heading line that names
        /// the format before the row and column details.
        /// </summary>
        private void ShowErrorMsgBox(CEnum.DocumentType documentType, string strErrorDesc)
        {
            // Empty detail means no heading. This relies on the callers never passing null, which
            // they don't, since every caller starts from string.Empty.
            if (!strErrorDesc.Equals(string.Empty))
            {
                strErrorDesc = string.Format("\n{0} content validation checking:\n{1}", documentType == CEnum.DocumentType.CSV ? "CSV" : "XML", strErrorDesc);
            }
            CMessageBox.GetInstances().showMsg(string.Format("{0}\n{1}", documentType == CEnum.DocumentType.CSV ? CConstant.GetInstance.MBX_CSVIMPORTFAIL : CConstant.GetInstance.MBX_XMLIMPORTFAIL, strErrorDesc), CMessageBox.buttontype.OKOnly, CConstant.GetInstance.TN_CONTACT, CMessageBox.iconType.Error);
        }

        /// <summary>
        /// Builds one message for a failure the caller has already found. The flag chooses between
        /// the max-length text and the input-validation text.
        /// </summary>
        private void CheckImportValidation(int iColumn, int iRow, bool bMaxLength, out string strError)
        {
            strError = string.Empty;
            if (bMaxLength)
            {
                // The column is reported as ordinal + 1, so it is 1-based to match the
                // spreadsheet. The row is passed in already converted to a spreadsheet row.
                strError += string.Format("- {0} {1}, {2} {3}: {4}\n", CConstant.GetInstance.CL_ROW, iRow, CConstant.GetInstance.CL_COLUMN, iColumn + 1, CConstant.GetInstance.MBX_MAXLENGTHREACHED);
            }
            else
            {
                strError += string.Format("- {0} {1}, {2} {3}: {4}\n", CConstant.GetInstance.CL_ROW, iRow, CConstant.GetInstance.CL_COLUMN, iColumn + 1, CConstant.GetInstance.MBX_INPUTVALIDATIONERROR);
            }
        }

        /// <summary>
        /// Checks one cell against an optional forbidden-character pattern and a length limit. It
        /// returns false and sets the message on the first problem it finds. strError is reset on
        /// entry, so a passing check leaves it empty.
        /// </summary>
        private bool CheckImportValidation(string input, int iColumn, string pattern, int iRow, int maxLength, out string strError)
        {
            bool bIsValid = true;
            strError = string.Empty;

            // Empty cells always pass. Required fields are checked by the caller before it gets
            // here.
            if (string.IsNullOrEmpty(input))
                return bIsValid;

            // Each pattern is a negated character class, so any match means a character outside
            // the allowed set. For example, "12A" against "[^0-9#*P-]" matches on 'A'. The pattern
            // is tested before the length, so a bad and too-long value reports the validation
            // error.
            if (!string.IsNullOrEmpty(pattern) && Regex.IsMatch(input, pattern))
            {
                strError += string.Format("- {0} {1}, {2} {3}: {4}\n", CConstant.GetInstance.CL_ROW, iRow, CConstant.GetInstance.CL_COLUMN, iColumn + 1, CConstant.GetInstance.MBX_INPUTVALIDATIONERROR);
                bIsValid = false;
            }
            else if (input.Length > maxLength)
            {
                strError += string.Format("- {0} {1}, {2} {3}: {4}\n", CConstant.GetInstance.CL_ROW, iRow, CConstant.GetInstance.CL_COLUMN, iColumn + 1, CConstant.GetInstance.MBX_MAXLENGTHREACHED);
                bIsValid = false;
            }
            return bIsValid;
        }

        /// <summary>
        /// Validates rows in order and stops at the first invalid cell, so only one error is ever
        /// reported. strError holds the message from the last check that ran, which is why each
        /// failing branch returns straight away.
        /// </summary>
        private bool ContactInfoComparison(DataTable dtblTemp, out string strError)
        {
            strError = string.Empty;
            for (int iRow = 0; iRow < dtblTemp.Rows.Count; iRow++)
            {
                // Errors are reported by spreadsheet row, not by table position.
                int excelRowIndex;
                // If the row index cell is missing or not a number, the row falls back to iRow +
                // 2, as if a header sat on row 1. For example, the first data row (iRow 0) is
                // reported as row 2.
                if (!int.TryParse(dtblTemp.Rows[iRow]["Excel Row Index"].ToString(), out excelRowIndex))
                {
                    excelRowIndex = iRow + 2;
                }

                // Ext_Flag is required, and it must be one character that is either 0 or 1.
                string strExnFlag = dtblTemp.Rows[iRow]["Ext_Flag"].ToString();
                if (string.IsNullOrEmpty(strExnFlag))
                {
                    CheckImportValidation(dtblTemp.Columns["Ext_Flag"].Ordinal, excelRowIndex, false, out strError);
                    return false;
                }
                if (!CheckImportValidation(strExnFlag, dtblTemp.Columns["Ext_Flag"].Ordinal, "[^01]", excelRowIndex, 1, out strError))
                {
                    return false;
                }

                string strContactName = dtblTemp.Rows[iRow]["Contact_Name"].ToString();
                // Contact_Name is limited to 32 characters. Length is checked before content, so
                // an over-long name reports the max-length error.
                if (strContactName.Length > 32)
                {
                    CheckImportValidation(dtblTemp.Columns["Contact_Name"].Ordinal, excelRowIndex, true, out strError);
                    return false;
                }
                for (int iCharIndex = 0; iCharIndex < strContactName.Length; iCharIndex++)
                {
                    // Any character with a code of 11904 or above makes the whole name invalid.
                    if (strContactName[iCharIndex] >= 11904)
                    {
                        CheckImportValidation(dtblTemp.Columns["Contact_Name"].Ordinal, excelRowIndex, false, out strError);
                        return false;
                    }
                }

                // Contact_Type is required, and it must be a single 0, 1 or 2.
                string strContactType = dtblTemp.Rows[iRow]["Contact_Type"].ToString();
                if (string.IsNullOrEmpty(strContactType))
                {
                    CheckImportValidation(dtblTemp.Columns["Contact_Type"].Ordinal, excelRowIndex, false, out strError);
                    return false;
                }
                if (!CheckImportValidation(strContactType, dtblTemp.Columns["Contact_Type"].Ordinal, "[^012]", excelRowIndex, 1, out strError))
                {
                    return false;
                }

                string strPhoneOffice = dtblTemp.Rows[iRow]["Phone_Office"].ToString();
                // All phone-like fields allow only digits, '#', '*', 'P' and '-', up to 64
                // characters.
                if (!CheckImportValidation(strPhoneOffice, dtblTemp.Columns["Phone_Office"].Ordinal, "[^0-9#*P-]", excelRowIndex, 64, out strError))
                {
                    return false;
                }

                string strPhoneMobile = dtblTemp.Rows[iRow]["Phone_Mobile"].ToString();
                if (!CheckImportValidation(strPhoneMobile, dtblTemp.Columns["Phone_Mobile"].Ordinal, "[^0-9#*P-]", excelRowIndex, 64, out strError))
                {
                    return false;
                }

                string strPhoneHome = dtblTemp.Rows[iRow]["Phone_Home"].ToString();
                if (!CheckImportValidation(strPhoneHome, dtblTemp.Columns["Phone_Home"].Ordinal, "[^0-9#*P-]", excelRowIndex, 64, out strError))
                {
                    return false;
                }

                string strPhoneSecretary = dtblTemp.Rows[iRow]["Phone_Scrty"].ToString();
                if (!CheckImportValidation(strPhoneSecretary, dtblTemp.Columns["Phone_Scrty"].Ordinal, "[^0-9#*P-]", excelRowIndex, 64, out strError))
                {
                    return false;
                }

                string strFax = dtblTemp.Rows[iRow]["FAX"].ToString();
                if (!CheckImportValidation(strFax, dtblTemp.Columns["FAX"].Ordinal, "[^0-9#*P-]", excelRowIndex, 64, out strError))
                {
                    return false;
                }

                string strPostCode = dtblTemp.Rows[iRow]["PostCode"].ToString();
                // A null pattern skips the character check, so PostCode is limited by length only,
                // at 16 characters.
                if (!CheckImportValidation(strPostCode, dtblTemp.Columns["PostCode"].Ordinal, null, excelRowIndex, 16, out strError))
                {
                    return false;
                }

                string strDoorNo = dtblTemp.Rows[iRow]["Door_No"].ToString();
                // Door and sensor numbers must be digits only, with at most two of them.
                if (!CheckImportValidation(strDoorNo, dtblTemp.Columns["Door_No"].Ordinal, @"\D", excelRowIndex, 2, out strError))
                {
                    return false;
                }

                string strSensorNo = dtblTemp.Rows[iRow]["Sensor_No"].ToString();
                if (!CheckImportValidation(strSensorNo, dtblTemp.Columns["Sensor_No"].Ordinal, @"\D", excelRowIndex, 2, out strError))
                {
                    return false;
                }

                // These three values are read here because the cross-field rules below need them
                // before their own format checks run.
                string strText = dtblTemp.Rows[iRow]["Voice_Mail"].ToString();
                string strEmail = dtblTemp.Rows[iRow]["Email"].ToString();
                string strEmailToSms = dtblTemp.Rows[iRow]["Email_To_SMS"].ToString();

                // The extension branch: the contact must be of type 0, must have no door or sensor
                // number, and must have an office phone.
                if (strExnFlag == "0" || strExnFlag == "4")
                {
                    if (strContactType != "0")
                    {
                        CheckImportValidation(dtblTemp.Columns["Contact_Type"].Ordinal, excelRowIndex, false, out strError);
                        return false;
                    }

                    if (!string.IsNullOrEmpty(strDoorNo))
                    {
                        CheckImportValidation(dtblTemp.Columns["Door_No"].Ordinal, excelRowIndex, false, out strError);
                        return false;
                    }
                    if (!string.IsNullOrEmpty(strSensorNo))
                    {
                        CheckImportValidation(dtblTemp.Columns["Sensor_No"].Ordinal, excelRowIndex, false, out strError);
                        return false;
                    }

                    if (string.IsNullOrEmpty(strPhoneOffice))
                    {
                        CheckImportValidation(dtblTemp.Columns["Phone_Office"].Ordinal, excelRowIndex, false, out strError);
                        return false;
                    }
                }
                else
                {
                    // In the non-extension branch, door (1) and sensor (2) contacts carry no
                    // phone, e-mail or voice mail data. A door contact also may not have a sensor
                    // number, and a sensor contact may not have a door number.
                    if (strContactType == "1" || strContactType == "2")
                    {
                        if (strContactType == "1")
                        {
                            if (!string.IsNullOrEmpty(strSensorNo))
                            {
                                CheckImportValidation(dtblTemp.Columns["Sensor_No"].Ordinal, excelRowIndex, false, out strError);
                                return false;
                            }
                        }

                        if (strContactType == "2")
                        {
                            if (!string.IsNullOrEmpty(strDoorNo))
                            {
                                CheckImportValidation(dtblTemp.Columns["Door_No"].Ordinal, excelRowIndex, false, out strError);
                                return false;
                            }
                        }

                        if (!string.IsNullOrEmpty(strPhoneOffice))
                        {
                            CheckImportValidation(dtblTemp.Columns["Phone_Office"].Ordinal, excelRowIndex, false, out strError);
                            return false;
                        }

                        if (!string.IsNullOrEmpty(strPhoneHome))
                        {
                            CheckImportValidation(dtblTemp.Columns["Phone_Home"].Ordinal, excelRowIndex, false, out strError);
                            return false;
                        }

                        if (!string.IsNullOrEmpty(strPhoneMobile))
                        {
                            CheckImportValidation(dtblTemp.Columns["Phone_Mobile"].Ordinal, excelRowIndex, false, out strError);
                            return false;
                        }

                        if (!string.IsNullOrEmpty(strPhoneSecretary))
                        {
                            CheckImportValidation(dtblTemp.Columns["Phone_Scrty"].Ordinal, excelRowIndex, false, out strError);
                            return false;
                        }

                        if (!string.IsNullOrEmpty(strEmail))
                        {
                            CheckImportValidation(dtblTemp.Columns["Email"].Ordinal, excelRowIndex, false, out strError);
                            return false;
                        }

                        if (!string.IsNullOrEmpty(strEmailToSms))
                        {
                            CheckImportValidation(dtblTemp.Columns["Email_To_SMS"].Ordinal, excelRowIndex, false, out strError);
                            return false;
                        }

                        if (!string.IsNullOrEmpty(strText))
                        {
                            CheckImportValidation(dtblTemp.Columns["Voice_Mail"].Ordinal, excelRowIndex, false, out strError);
                            return false;
                        }
                    }
                    else
                    {
                        // A phone contact (type 0) in the non-extension branch may still carry
                        // phone data, but not a door or sensor number.
                        if (!string.IsNullOrEmpty(strDoorNo))
                        {
                            CheckImportValidation(dtblTemp.Columns["Door_No"].Ordinal, excelRowIndex, false, out strError);
                            return false;
                        }

                        if (!string.IsNullOrEmpty(strSensorNo))
                        {
                            CheckImportValidation(dtblTemp.Columns["Sensor_No"].Ordinal, excelRowIndex, false, out strError);
                            return false;
                        }
                    }
                }

                // The remaining checks apply to every row. They cover format and length only, and
                // an empty value always passes.
                if (!CheckImportValidation(strText, dtblTemp.Columns["Voice_Mail"].Ordinal, "[^0-9#*P-]", excelRowIndex, 64, out strError))
                {
                    return false;
                }

                if (!CheckImportValidation(strEmail, dtblTemp.Columns["Email"].Ordinal, null, excelRowIndex, 256, out strError))
                {
                    return false;
                }

                if (!CheckImportValidation(strEmailToSms, dtblTemp.Columns["Email_To_SMS"].Ordinal, null, excelRowIndex, 256, out strError))
                {
                    return false;
                }

                string strRingUrl = dtblTemp.Rows[iRow]["Ring_URL"].ToString();
                if (!CheckImportValidation(strRingUrl, dtblTemp.Columns["Ring_URL"].Ordinal, null, excelRowIndex, 256, out strError))
                {
                    return false;
                }
                string strImageUrl = dtblTemp.Rows[iRow]["Image_URL"].ToString();
                if (!CheckImportValidation(strImageUrl, dtblTemp.Columns["Image_URL"].Ordinal, null, excelRowIndex, 256, out strError))
                {
                    return false;
                }

                string strSection = dtblTemp.Rows[iRow]["Section"].ToString();
                if (!CheckImportValidation(strSection, dtblTemp.Columns["Section"].Ordinal, null, excelRowIndex, 64, out strError))
                {
                    return false;
                }

                string strAddress = dtblTemp.Rows[iRow]["Address"].ToString();
                if (!CheckImportValidation(strAddress, dtblTemp.Columns["Address"].Ordinal, null, excelRowIndex, 128, out strError))
                {
                    return false;
                }

                string strFirstUrl = dtblTemp.Rows[iRow]["st_URL"].ToString();
                if (!CheckImportValidation(strFirstUrl, dtblTemp.Columns["st_URL"].Ordinal, null, excelRowIndex, 256, out strError))
                {
                    return false;
                }

                string strSecondUrl = dtblTemp.Rows[iRow]["nd_URL"].ToString();
                if (!CheckImportValidation(strSecondUrl, dtblTemp.Columns["nd_URL"].Ordinal, null, excelRowIndex, 256, out strError))
                {
                    return false;
                }

                string strThirdUrl = dtblTemp.Rows[iRow]["th_URL"].ToString();
                if (!CheckImportValidation(strThirdUrl, dtblTemp.Columns["th_URL"].Ordinal, null, excelRowIndex, 256, out strError))
                {
                    return false;
                }

                // Name parts are limited to 20 characters each.
                string strLastName = dtblTemp.Rows[iRow]["Last_Name"].ToString();
                if (!CheckImportValidation(strLastName, dtblTemp.Columns["Last_Name"].Ordinal, null, excelRowIndex, 20, out strError))
                {
                    return false;
                }

                string strFirstName = dtblTemp.Rows[iRow]["First_Name"].ToString();
                if (!CheckImportValidation(strFirstName, dtblTemp.Columns["First_Name"].Ordinal, null, excelRowIndex, 20, out strError))
                {
                    return false;
                }

                string strCompanyName = dtblTemp.Rows[iRow]["Company_Name"].ToString();
                if (!CheckImportValidation(strCompanyName, dtblTemp.Columns["Company_Name"].Ordinal, null, excelRowIndex, 64, out strError))
                {
                    return false;
                }

                string strDepartment = dtblTemp.Rows[iRow]["Department"].ToString();
                if (!CheckImportValidation(strDepartment, dtblTemp.Columns["Department"].Ordinal, null, excelRowIndex, 64, out strError))
                {
                    return false;
                }

                // The group name is limited to 128 characters. At this stage it is still a name,
                // not yet an ID.
                string strContactGroup = dtblTemp.Rows[iRow]["Contact_Group"].ToString();
                if (!CheckImportValidation(strContactGroup, dtblTemp.Columns["Contact_Group"].Ordinal, null, excelRowIndex, 128, out strError))
                {
                    return false;
                }

                string strMemo = dtblTemp.Rows[iRow]["Memo"].ToString();
                if (!CheckImportValidation(strMemo, dtblTemp.Columns["Memo"].Ordinal, null, excelRowIndex, 256, out strError))
                {
                    return false;
                }
            }
            // Reached only when every row has passed, or when the table has no rows.
            return true;
        }

        /// <summary>
        /// Returns true as soon as one row has Ext_Flag "1". A null table, or a table where every
        /// flag is DBNull or another value, gives false.
        /// </summary>
        private bool IsContainExtensionContact(DataTable m_Temp)
        {
            bool bExtension = false;
            if (m_Temp != null)
            {
                for (int iRow = 0; iRow < m_Temp.Rows.Count; iRow++)
                {
                    if (!m_Temp.Rows[iRow]["Ext_Flag"].Equals(DBNull.Value) && m_Temp.Rows[iRow]["Ext_Flag"].ToString().Equals("1"))
                    {
                        bExtension = true;
                        break;
                    }
                }
            }

            return bExtension;
        }

        /// <summary>
        /// Renames columns in place and returns the same table instance, not a copy. With the flag
        /// true it maps file headers to internal names for import. With the flag false it maps
        /// internal names back to file headers.
        /// </summary>
        private DataTable CSVColRename(DataTable m_Temp, bool strIxport)
        {
            DataTable m_retTempTable = null;
            try
            {
                // A null input gives a null result without an exception.
                if (m_Temp != null)
                {
                    // Every header except Phone(Secretary) and Group is required. A missing one
                    // makes the indexer return null and throw, which the catch turns into a null
                    // result.
                    if (strIxport)
                    {
                        m_Temp.Columns["Extension/Other\n  Type: Number\n    0: Extension\n    1: Door & Sensor\n  Max: 1 digit"].ColumnName = "Ext_Flag";
                        m_Temp.Columns["Ring File\n  Type: Character\n  Max: 256 chars"].ColumnName = "Ring_URL";
                        m_Temp.Columns["Door No\n  Type: Number\n  Max: 2 digits"].ColumnName = "Door_No";
                        m_Temp.Columns["Image File\n  Type: Character\n  Max: 256 chars"].ColumnName = "Image_URL";
                        m_Temp.Columns["1st URL\n  Type: Character\n  Max: 256 chars"].ColumnName = "st_URL";
                        m_Temp.Columns["Contact Name\n  Type: ASCII character\n  Max: 32 chars(bytes)"].ColumnName = "Contact_Name";
                        m_Temp.Columns["3rd URL\n  Type: Character\n  Max: 256 chars"].ColumnName = "th_URL";
                        m_Temp.Columns["2nd URL\n  Type: Character\n  Max: 256 chars"].ColumnName = "nd_URL";
                        m_Temp.Columns["E-mail 1\n  Type: Character\n  Max: 256 chars"].ColumnName = "Email";
                        m_Temp.Columns["Phone(Home)\n  Type: Number\n  Max: 64 digits"].ColumnName = "Phone_Home";
                        m_Temp.Columns["Sensor No\n  Type: Number\n  Max: 2 digits"].ColumnName = "Sensor_No";
                        m_Temp.Columns["Last Name\n  Type: Character\n  Max: 20 chars"].ColumnName = "Last_Name";
                        m_Temp.Columns["First Name\n  Type: Character\n  Max: 20 chars"].ColumnName = "First_Name";
                        m_Temp.Columns["Company Name\n  Type: Character\n  Max: 64 chars"].ColumnName = "Company_Name";
                        m_Temp.Columns["Phone(Office)\n  Type: Number\n  Max: 64 digits"].ColumnName = "Phone_Office";
                        m_Temp.Columns["Phone(Mobile)\n  Type: Number\n  Max: 64 digits"].ColumnName = "Phone_Mobile";
                        m_Temp.Columns["Contact Device\n  Type: Number\n    0: Phone\n    1: Door\n    2: Sensor\n  Max: 1 digit"].ColumnName = "Contact_Type";
                        m_Temp.Columns["E-mail 2\n  Type: Character\n  Max: 256 chars"].ColumnName = "Email_To_SMS";
                        m_Temp.Columns["Server ID"].ColumnName = "ServerID";
                        m_Temp.Columns["Department\n  Type: Character\n  Max:  64 chars"].ColumnName = "Department";
                        m_Temp.Columns["Section\n  Type: Character\n  Max: 64 chars"].ColumnName = "Section";
                        m_Temp.Columns["Address\n  Type: Character\n  Max: 128 chars"].ColumnName = "Address";
                        m_Temp.Columns["Postal Code\n  Type: Character\n  Max: 16 chars"].ColumnName = "PostCode";
                        m_Temp.Columns["FAX\n  Type: Number\n  Max: 64 digits"].ColumnName = "FAX";
                        m_Temp.Columns["Memo\n  Type: Character\n  Max: 256 chars"].ColumnName = "Memo";
                        // The Secretary and Group headers are optional. When either is absent, an
                        // empty column with the internal name is added so later code can still
                        // index it.
                        if (m_Temp.Columns.Contains("Phone(Secretary)\n  Type: Number\n  Max: 64 digits"))
                        {
                            m_Temp.Columns["Phone(Secretary)\n  Type: Number\n  Max: 64 digits"].ColumnName = "Phone_Scrty";
                        }
                        else
                        {
                            m_Temp.Columns.Add("Phone_Scrty");
                        }
                        if (m_Temp.Columns.Contains("Group\n  Type: Character\n  Max: 128 chars"))
                        {
                            m_Temp.Columns["Group\n  Type: Character\n  Max: 128 chars"].ColumnName = "Contact_Group";
                        }
                        else
                        {
                            m_Temp.Columns.Add("Contact_Group");
                        }
                        m_Temp.Columns["VM Number\n  Type: Number\n  Max: 64 digits"].ColumnName = "Voice_Mail";

                        // These two columns never come from the file. The import loop fills them
                        // in for type 0 rows.
                        m_Temp.Columns.Add("IsCentralizedVM");
                        m_Temp.Columns.Add("IsManualKeyInVM");

                    }
                    else
                    {
                        // The reverse mapping expects every internal column to exist, Phone_Scrty
                        // included. A missing one throws and ends in a null return.
                        m_Temp.Columns["Ext_Flag"].ColumnName = "Extension/Other\n  Type: Number\n    0: Extension\n    1: Door & Sensor\n  Max: 1 digit";
                        m_Temp.Columns["Ring_URL"].ColumnName = "Ring File\n  Type: Character\n  Max: 256 chars";
                        m_Temp.Columns["Door_No"].ColumnName = "Door No\n  Type: Number\n  Max: 2 digits";
                        m_Temp.Columns["Image_URL"].ColumnName = "Image File\n  Type: Character\n  Max: 256 chars";
                        m_Temp.Columns["th_URL"].ColumnName = "3rd URL\n  Type: Character\n  Max: 256 chars";
                        m_Temp.Columns["Contact_Name"].ColumnName = "Contact Name\n  Type: ASCII character\n  Max: 32 chars(bytes)";
                        m_Temp.Columns["st_URL"].ColumnName = "1st URL\n  Type: Character\n  Max: 256 chars";
                        m_Temp.Columns["nd_URL"].ColumnName = "2nd URL\n  Type: Character\n  Max: 256 chars";
                        m_Temp.Columns["Phone_Home"].ColumnName = "Phone(Home)\n  Type: Number\n  Max: 64 digits";
                        m_Temp.Columns["Sensor_No"].ColumnName = "Sensor No\n  Type: Number\n  Max: 2 digits";
                        m_Temp.Columns["Last_Name"].ColumnName = "Last Name\n  Type: Character\n  Max: 20 chars";
                        m_Temp.Columns["First_Name"].ColumnName = "First Name\n  Type: Character\n  Max: 20 chars";
                        m_Temp.Columns["Company_Name"].ColumnName = "Company Name\n  Type: Character\n  Max: 64 chars";
                        m_Temp.Columns["Phone_Office"].ColumnName = "Phone(Office)\n  Type: Number\n  Max: 64 digits";
                        m_Temp.Columns["Email"].ColumnName = "E-mail 1\n  Type: Character\n  Max: 256 chars";
                        m_Temp.Columns["Phone_Mobile"].ColumnName = "Phone(Mobile)\n  Type: Number\n  Max: 64 digits";
                        m_Temp.Columns["Contact_Type"].ColumnName = "Contact Device\n  Type: Number\n    0: Phone\n    1: Door\n    2: Sensor\n  Max: 1 digit";
                        m_Temp.Columns["Phone_Scrty"].ColumnName = "Phone(Secretary)\n  Type: Number\n  Max: 64 digits";
                        m_Temp.Columns["Email_To_SMS"].ColumnName = "E-mail 2\n  Type: Character\n  Max: 256 chars";
                        m_Temp.Columns["ServerID"].ColumnName = "Server ID";
                        m_Temp.Columns["Department"].ColumnName = "Department\n  Type: Character\n  Max:  64 chars";
                        m_Temp.Columns["Section"].ColumnName = "Section\n  Type: Character\n  Max: 64 chars";
                        m_Temp.Columns["Address"].ColumnName = "Address\n  Type: Character\n  Max: 128 chars";
                        m_Temp.Columns["PostCode"].ColumnName = "Postal Code\n  Type: Character\n  Max: 16 chars";
                        m_Temp.Columns["FAX"].ColumnName = "FAX\n  Type: Number\n  Max: 64 digits";
                        m_Temp.Columns["Memo"].ColumnName = "Memo\n  Type: Character\n  Max: 256 chars";
                        m_Temp.Columns["Voice_Mail"].ColumnName = "VM Number\n  Type: Number\n  Max: 64 digits";
                        // The internal Contact_Group column is removed. A Group header column, if
                        // present, is moved to ordinal 14.
                        if (m_Temp.Columns.Contains("Contact_Group"))
                        {
                            m_Temp.Columns.Remove("Contact_Group");
                        }
                        if (m_Temp.Columns.Contains("Group\n  Type: Character\n  Max: 128 chars"))
                        {
                            m_Temp.Columns["Group\n  Type: Character\n  Max: 128 chars"].SetOrdinal(14);
                        }
                    }

                    // Set only after every rename has succeeded.
                    m_retTempTable = m_Temp;
                }
            }
            catch (Exception ex)
            {
                // Renames done before the failure stay on the table, but the caller gets null.
                LoggerIF.CErrorLog.writeError("[CScreen-CSVColRename] " + ex.Message);
                m_retTempTable = null;
            }
            return m_retTempTable;
        }

        /// <summary>
        /// Accepts a table only if it has exactly 31 columns and contains the names taken from rows
        /// 1 to 29 of the cached contact schema. Schema rows 0 and 30 are not checked.
        /// </summary>
        private bool CompareTableSchema(DataTable dt_Temp)
        {
            bool boEqual = false;
            DataTableReader dr = new DataTableReader(dt_Temp);
            DataTable dtblSchema = CA.DataBase.CDtblSchema.Schema(CEnum.DBTBL_INTEGER.db_contactlist, false);
            DataTable dtblSchemaTmp = CDataBuffer.dtblContactSchema;
            string strColType = string.Empty;

            try
            {
                // The count is checked first, so a table with an extra or missing column fails
                // even if all the named columns are present.
                if (dt_Temp.Columns.Count.Equals(31))
                    boEqual = true;
                else
                {
                    boEqual = false;
                    return boEqual;
                }

                // Takes each expected column name from the first cell of a schema row. The first
                // missing name ends the loop with false.
                for (int iCol = 1; iCol < 30; iCol++)
                {

                    // Looks the name up on the imported table, which has already been renamed to
                    // internal names.
                    if (dt_Temp.Columns.Contains(dtblSchemaTmp.Rows[iCol][0].ToString()))
                    {
                        boEqual = true;
                    }
                    else
                    {
                        boEqual = false;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CScreen-CompareTableSchema] " + ex.Message);
                boEqual = false;
            }
            return boEqual;
        }

        /// <summary>
        /// Returns a group ID, not a name. It is -1 for an empty name, the cached ID when the name
        /// exists, and a newly created group's ID otherwise. An exception returns 0, which the
        /// comment below treats as no specific group.
        /// </summary>
        private int GetContactGroupName(string strContactGroupName, CA.Contact.Mode contactListMode)
        {
            /// When ID = 0, the contact list refresh without selecting specific group
            int iGroupID = 0;
            DataRow[] rows = null;

            try
            {
                // An empty group name returns -1 without touching the cached group tables.
                if (string.IsNullOrEmpty(strContactGroupName)) return -1;

                // The name is passed through TextValidation before it is placed inside the quoted
                // Select filter.
                string strFilter = string.Format("{0} = '{1}'", "Group_Name", DataBase.CWrapManager.TextValidation(strContactGroupName));

                // The mode chooses both the cached table to search and the add call used for a
                // missing group, so My List groups and contact list groups stay separate.
                switch (contactListMode)
                {
                    case CA.Contact.Mode.ContactListGroup:
                        rows = CDataBuffer.dtblContactGroupList.Select(strFilter, null);
                        if (rows != null && rows.Length > 0)
                        {
                            iGroupID = (int)rows[0]["ID"];
                        }
                        else
                        {
                            // Creates the group and uses the ID the add call returns. Later rows
                            // with the same name go through this lookup again.
                            iGroupID = DataBase.CWrapManager.AddContactListGroup(strContactGroupName);
                        }
                        break;

                    case CA.Contact.Mode.MyListContactGroup:
                        rows = CDataBuffer.dtblMyListContactGroup.Select(strFilter, null);
                        if (rows != null && rows.Length > 0)
                        {
                            iGroupID = (int)rows[0]["ID"];
                        }
                        else
                        {
                            iGroupID = DataBase.CWrapManager.AddMyListContactListGroup(strContactGroupName);
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                // Errors are logged only. iGroupID keeps the value it had when the failure
                // happened.
                LoggerIF.CErrorLog.writeError(string.Format("[CScreen - GetContactGroupName]{0}", ex.Message));
            }

            return iGroupID;
        }

        #endregion

        #region Contact List

        /// <summary>
        /// Opens contact setup in New mode with a fresh ID, an empty name, the personal type and
        /// this server's own ID. The flag decides whether the setup takes focus.
        /// </summary>
        public void UpdateContactListFromHistory(bool bIsFocus)
        {
            int iID = CContactList.AddNewID;
            SetupContactList(CEnum.CAContactOperation.New, iID, "", CEnum.CAContactType.Personal, CDataBuffer.OwnServerAscId, bIsFocus);
        }

        #endregion
    }
}
