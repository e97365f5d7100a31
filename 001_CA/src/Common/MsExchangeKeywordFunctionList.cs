/*
 * Keeps the Exchange schedule keyword mappings in a static DataTable that a grid edits through
 * Operation_Click and the location helpers, and sends them to the client engine on save.
 * SetupMsExchangeKeywordFunctionList must run first: it builds the columns, loads the server rows
 * and snapshots them into a backup table. Edits change the working table in place.
 * BIsKeyMappingChanged compares it with the backup, SaveMsExchangeKeyMapping pads it to a fixed
 * count and sends it, and a failed send restores the backup. updateBackUpList moves the snapshot
 * forward once the current state should count as saved.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Windows.Forms;

using CA.Main;
using CA.Options;
using GlobalData;
using ClientEngine;
using ClientEngine.Controller;
using ClientEngine.DataStructure;
using LoggerIF;

namespace CA.Common
{
    /// <summary>
    /// Holds the keyword-to-function mappings in static tables shared by every caller, so all
    /// instances see the same rows. Row order is the priority order.
    /// </summary>
    public class MsExchangeKeywordFunctionList
    {
        /// <summary>
        /// Number of entries sent on every save: shorter lists are padded with empty placeholder
        /// rows up to this count, and rows past it are not sent.
        /// </summary>
        public const int MAXKEYWORDMAPPING = 40;
        /// <summary>
        /// Working table shown for editing; rows are kept in priority order and carry an
        /// auto-incremented ID key.
        /// </summary>
        private static DataTable _dtblExchangeScheduleList = new DataTable("ScheduleKeywordTable");
        /// <summary>
        /// Scratch copy rebuilt on each save and padded to MAXKEYWORDMAPPING rows before
        /// conversion.
        /// </summary>
        private static DataTable _dtblSaveToServerList = new DataTable("SaveToServerListTable");
        /// <summary>
        /// Snapshot of the working table taken at setup and by updateBackUpList; rollBackDataTable
        /// restores it, and BIsKeyMappingChanged uses it as the baseline.
        /// </summary>
        private static DataTable _dtblBackUpList = new DataTable("BackUpTable");

        /// <summary>
        /// Per-instance scratch references reused by CreateColumn and the row-building loops; they
        /// carry nothing between calls.
        /// </summary>
        private DataColumn myDataColumn;
        private DataRow    myDataRow;
        /// <summary>
        /// Created lazily by GetInstance; because the tables are static, separate instances still
        /// share the same data.
        /// </summary>
        private static MsExchangeKeywordFunctionList _this;
        private static bool _bSaveExchangeToServer;

        /**
         * ここのフィールドがインスタンスを保持
         */
        public static MsExchangeKeywordFunctionList GetInstance()
        {
            if (_this == null)
            {
                _this = new MsExchangeKeywordFunctionList();
            }
            return _this;
        }

        /// <summary>
        /// The setter replaces the working table for every instance; the backup and save tables are
        /// not touched by it.
        /// </summary>
        public static DataTable dtblExchangeScheduleList
        {
            get
            {
                return _dtblExchangeScheduleList;
            }
            set
            {
                _dtblExchangeScheduleList = value;
            }
        }

        public static bool bSaveExchangeToServer
        {
            get
            {
                return _bSaveExchangeToServer;
            }
            set
            {
                _bSaveExchangeToServer = value;
            }
        }

        /// <summary>
        ///      Schedule Keyword Mapping for Exchange
        ///      Initializing data table with empty keyword
        ///      After loading the previous setting from the server
        ///      Reuse the saved data
        /// </summary>
        internal void SetupMsExchangeKeywordFunctionList(ClientEngine.DataStructure.CDataStrucServerInfor.GetExchangeScheduleKeywordList KeywordList)
        {

            // Columns are added to the shared table, so this runs once per table; a second call on
            // the same table throws on the first duplicate column name, the catch logs it, and the
            // backup is not retaken.
            try
            {
                CreateColumn("ID", Type.GetType("System.Int32"), false, true);
                CreateColumn("priority", Type.GetType("System.Int32"), false, false);
                CreateColumn("blscheduleKeyword", Type.GetType("System.Boolean"), false, false);
                CreateColumn("Schedule Keyword", Type.GetType("System.String"), false, false);
                CreateColumn("bllocationNo", Type.GetType("System.Boolean"), false, false);
                CreateColumn("locationNo", Type.GetType("System.Int32"), false, false);
                CreateColumn("Function Name", Type.GetType("System.String"), false, false);
                CreateColumn("Dummy", Type.GetType("System.String"), false, false);

                //if Keyword List exists from server, load the keyword list from server
                if (KeywordList != null && CDataBuffer.dtblFunctionList != null)
                {
                    // Both the server list and CDataBuffer.dtblFunctionList must be non-null for
                    // any row to load; otherwise the table stays empty but the backup is still
                    // taken. Entries are read in server order, so if the third entry has an empty
                    // keyword only the first two rows load, even when later entries hold keywords.
                    // Function Name starts empty and is filled later through updateFunctionName.
                    foreach (CDataStrucServerInfor.GetExchangeScheduleKeyword gEsKeyword in KeywordList.getExchangeScheduleKeywordList)
                    {
                        if (!String.IsNullOrEmpty(gEsKeyword.scheduleKeyword))
                        {
                            myDataRow = dtblExchangeScheduleList.NewRow();
                            myDataRow["priority"] = gEsKeyword.priority;
                            myDataRow["blscheduleKeyword"] = gEsKeyword.blscheduleKeyword;
                            myDataRow["Schedule Keyword"] = gEsKeyword.scheduleKeyword;
                            myDataRow["bllocationNo"] = gEsKeyword.bllocationNo;
                            myDataRow["locationNo"] = gEsKeyword.locationNo;
                            myDataRow["Function Name"] = string.Empty;
                            _dtblExchangeScheduleList.Rows.Add(myDataRow);
                        }
                        else 
                            //if there is no more keyword, break from the loop
                            break;
                    }
                    // Logs the full server list count, which can exceed the number of loaded rows
                    // when the loop stopped at an empty keyword.
                    CDebugLog.writeInfo(string.Format("[MsExchangeKeywordFunctionList]KeywordListCount - {0}", KeywordList.getExchangeScheduleKeywordList.Count));
                }

                //make temporary data table for restore operation
                _dtblBackUpList = _dtblExchangeScheduleList.Copy();

            }
            catch(Exception ex)
            {
                // On failure, the columns and rows added so far stay in the table and the backup
                // copy is skipped, because the copy comes after the loop.
                CErrorLog.writeError(String.Format("[MsExchangeKeywordFunctionList] - {0} " , ex.Message));
            }
        }

        /// <summary>
        ///     Create column for every row
        /// </summary>
        private void CreateColumn(String strColumnName, Type strDataType, bool bReadOnly, bool bUnique)
        {
            myDataColumn = new DataColumn();
            myDataColumn.DataType = strDataType;
            myDataColumn.ColumnName = strColumnName;
            myDataColumn.ReadOnly = bReadOnly;
            myDataColumn.Unique = bUnique;
            _dtblExchangeScheduleList.Columns.Add(myDataColumn);

            // Only the column named ID becomes auto-incrementing from 1 in steps of 1 and becomes
            // the primary key, so rows created without an ID get 1, 2, 3 in turn.
            if (strColumnName.Equals("ID"))
            {
                myDataColumn.AutoIncrement = true;
                myDataColumn.AutoIncrementSeed = 1;
                myDataColumn.AutoIncrementStep = 1;
                _dtblExchangeScheduleList.PrimaryKey = new DataColumn[] { myDataColumn };
            }
        }

        internal void SaveMsExchangeKeyMapping()
        {
            // Builds exactly MAXKEYWORDMAPPING entries. With 3 working rows, rows 0 to 2 are
            // renumbered to priorities 1, 2 and 3 in both tables, followed by 37 placeholders with
            // priorities 4 to 40.
            List<CDataStrucServerInfor.SetExchangeScheduleKeyword> lstConScheduleKeywords = new List<CDataStrucServerInfor.SetExchangeScheduleKeyword>();
            // Copying first keeps the placeholder rows out of the working table, so the grid never
            // shows them.
            _dtblSaveToServerList = _dtblExchangeScheduleList.Copy();
            //if there is no more mapping, Create the null value rows

            for (int i = 0; i < MAXKEYWORDMAPPING; i++)
            {
                if (i >= _dtblExchangeScheduleList.Rows.Count)
                {
                    // Placeholders carry locationNo -1 and false flags, the same values used
                    // elsewhere for a row without a location.
                    myDataRow = _dtblSaveToServerList.NewRow();
                    myDataRow["priority"] = i + 1;
                    myDataRow["blscheduleKeyword"] = false;
                    myDataRow["Schedule Keyword"] = String.Empty;
                    myDataRow["Function Name"] = String.Empty;
                    myDataRow["bllocationNo"] = false;
                    myDataRow["locationNo"] = -1;
                    _dtblSaveToServerList.Rows.Add(myDataRow);
                }
                else
                {
                    //must be updated to numbered priority
                    _dtblExchangeScheduleList.Rows[i]["priority"] = i + 1;
                    // Both tables are renumbered so the working priorities match what is sent.
                    // This closes gaps left by deleted rows, because deletion does not renumber.
                    _dtblSaveToServerList.Rows[i]["priority"] = i + 1;
                }

                CDataStrucServerInfor.SetExchangeScheduleKeyword conScheduleKeywordtoserver = new CDataStrucServerInfor.SetExchangeScheduleKeyword();
                CDataStrucServerInfor.ScheduleKeyword keyword = new CDataStrucServerInfor.ScheduleKeyword();
                // Each cell goes through ToString and TryParse; a cell that fails to parse, such
                // as a DBNull locationNo, leaves the field at its default of 0 or false.
                Int32.TryParse(_dtblSaveToServerList.Rows[i]["priority"].ToString(), out conScheduleKeywordtoserver.priority);
                Boolean.TryParse(_dtblSaveToServerList.Rows[i]["blscheduleKeyword"].ToString(),out conScheduleKeywordtoserver.blscheduleKeyword);
                keyword.Keyword = _dtblSaveToServerList.Rows[i]["Schedule Keyword"].ToString();
                conScheduleKeywordtoserver.scheduleKeyword = keyword;
                Boolean.TryParse(_dtblSaveToServerList.Rows[i]["bllocationNo"].ToString(), out conScheduleKeywordtoserver.bllocationNo);
                Int32.TryParse(_dtblSaveToServerList.Rows[i]["locationNo"].ToString(), out conScheduleKeywordtoserver.locationNo);
                lstConScheduleKeywords.Add(conScheduleKeywordtoserver);
            }
      
            //send to CE
            bool bSetSchedulekeywords = CClientEngineClientIF.SetExchangeScheduleKeywordList(CDataBuffer.strExt, lstConScheduleKeywords);

            // A failed send replaces the working table with the backup, which discards every edit
            // since the last snapshot, including the renumbered priorities. A successful send does
            // not refresh the backup; callers use updateBackUpList for that.
            if (bSetSchedulekeywords == false)
            {
                rollBackDataTable();

                CErrorLog.writeError("[MsExchangeKeyFunctionList - SaveMsExchangeKeyMapping] - CClientEngineClientIF.SetExchangeScheduleKeyword return  false");
            }
      
        }

        /// <summary>
        /// Compares row by row at the same position, and only the keyword and the location number;
        /// a change that touches only Function Name, priority or the flags reports false. Swapping
        /// two rows with different keywords reports true, and a difference in row count returns
        /// true without any comparison.
        /// </summary>
        internal bool BIsKeyMappingChanged()
        {
            int iRowCount = _dtblExchangeScheduleList.Rows.Count;
            int iBackUpRowCount = _dtblBackUpList.Rows.Count;

            //if count is differ mean changed
            if (iRowCount == iBackUpRowCount)
            {
                for (int i = 0; i < iRowCount; i++)
                {
                    if (_dtblBackUpList.Rows[i]["Schedule Keyword"].ToString() != _dtblExchangeScheduleList.Rows[i]["Schedule Keyword"].ToString())
                        return true;

                    if (_dtblBackUpList.Rows[i]["locationNo"].ToString() != _dtblExchangeScheduleList.Rows[i]["locationNo"].ToString())
                        return true;

                }
            }
            else
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Points the working field at a fresh copy of the backup instead of refilling the old
        /// table, so code still holding the previous table object sees it cleared; read
        /// dtblExchangeScheduleList again afterwards.
        /// </summary>
        internal void rollBackDataTable()
        {
            _dtblExchangeScheduleList.Clear();
            _dtblExchangeScheduleList = _dtblBackUpList.Copy();
        }

        /// <summary>
        /// Closes the gap left by removing location iSelectedRow. Rows at that location lose their
        /// location and function name, and rows above it move down by one. With iSelectedRow 3,
        /// locations 2, 3 and 5 become 2, -1 and 4. Rows at -1 are left alone as long as
        /// iSelectedRow is not negative.
        /// </summary>
        public void deleteOperation(int iSelectedRow)
        {
            for (int i = 0; i < _dtblExchangeScheduleList.Rows.Count; i++)
            {
                if (_dtblExchangeScheduleList.Rows[i]["locationNo"] != null && (int)_dtblExchangeScheduleList.Rows[i]["locationNo"] >= iSelectedRow)
                {
                    if ((int)_dtblExchangeScheduleList.Rows[i]["locationNo"] == iSelectedRow)
                    {
                        _dtblExchangeScheduleList.Rows[i]["locationNo"] = -1;
                        _dtblExchangeScheduleList.Rows[i]["bllocationNo"] = false;
                        _dtblExchangeScheduleList.Rows[i]["Function Name"] = String.Empty;
                        continue;
                    }

                    _dtblExchangeScheduleList.Rows[i]["locationNo"] = (int)_dtblExchangeScheduleList.Rows[i]["locationNo"] -1;

                }
            }

        }

        /// <summary>
        /// Swaps two location numbers in every row that uses them: moving 4 up turns all rows at 4
        /// into 3 and all rows at 3 into 4. Both selections are taken before any update, because
        /// selecting the target after the first loop would also pick up the rows just moved.
        /// </summary>
        public void updateLocationNo(int iSelectedRow, bool bIsMoveUp)
        {
            String strFilter = new System.Text.StringBuilder().Append("locationNo= '").Append(iSelectedRow + "'").ToString();
            int tagetlocation = iSelectedRow;

            if (bIsMoveUp)
                tagetlocation--;
            else
                tagetlocation++;

            String strFilter2 = new System.Text.StringBuilder().Append("locationNo= '").Append(tagetlocation  + "'").ToString();

            DataRow[] arrselection = _dtblExchangeScheduleList.Select(strFilter);
            DataRow[] arrtarget = _dtblExchangeScheduleList.Select(strFilter2);

            //leave null alone
            if (arrselection != null && arrselection.Length != 0)
            {
                for (int iCounter = 0; iCounter < arrselection.Length; iCounter++)
                {
                    // The selected rows are updated directly.
                    arrselection[iCounter]["locationNo"] = tagetlocation;
                }
            }
            
            if(arrtarget!=null && arrtarget.Length != 0)
            {
                    for (int iCounter = 0; iCounter < arrtarget.Length; iCounter++)
                    {
                    arrtarget[iCounter]["locationNo"] = iSelectedRow;
                    }
            }
        }

        /// <summary>
        /// Sets the new name on every row at that location, not just the first; only the first
        /// row's old name is logged. Nothing happens when no row has that location.
        /// </summary>
        public void updateFunctionName(int iSelectedRow, string newFunctionName)
        {
            String strFilter = new System.Text.StringBuilder().Append("locationNo= '").Append(iSelectedRow + "'").ToString();
            DataRow[] row = _dtblExchangeScheduleList.Select(strFilter);
            if (row.Length != 0)
            {
                CDebugLog.writeInfo(string.Format("[MsExchangeKeywordFunctionList - updateFunctionName] Old Function Name : {0}", row[0]["Function Name"].ToString()));
                for (int iCounter = 0; iCounter < row.Length; iCounter++)
                {
                    row[iCounter]["Function Name"] = newFunctionName;
                }

                CDebugLog.writeInfo(string.Format("[MsExchangeKeywordFunctionList - updateFunctionName] New Function Name :{0}", newFunctionName));
            }
        }

        /// <summary>
        /// Each handler reports whether the table changed: false on cancel and on a caught error;
        /// button types not listed here also return false.
        /// </summary>
        internal bool Operation_Click(CEnum.ButtonClickType type, DataGridViewRow rowSelection)
        {
            bool bClick = false;
              switch (type)
              {
                  case CEnum.ButtonClickType.New:
                      bClick = MsExchangeNew_Click();
                      break;

                  case CEnum.ButtonClickType.Edit:
                      bClick = MsExchangeEdit_Click(rowSelection);
                      break;

                  case CEnum.ButtonClickType.Delete:
                      bClick = MsExchangeDelete_Click(rowSelection);
                      break;

                  case CEnum.ButtonClickType.MoveUp:
                      bClick =  MsExchangeMoveUp_Click(rowSelection);
                      break;

                  case CEnum.ButtonClickType.MoveDown:
                      bClick =  MsExchangeMoveDown_Click(rowSelection);
                      break;
              }
              return bClick;
        }


        /// <summary>
        /// Makes the current table the baseline, so BIsKeyMappingChanged then reports false and a
        /// later rollback returns to this state.
        /// </summary>
        public void updateBackUpList()
        {
            _dtblBackUpList.Clear();
            _dtblBackUpList = _dtblExchangeScheduleList.Copy();
        }

        /// <summary>
        /// Nothing is added unless the dialog returns OK. The new row's priority is the row count
        /// plus one, so with two rows it gets 3; SaveMsExchangeKeyMapping renumbers all rows
        /// anyway.
        /// </summary>
        private bool MsExchangeNew_Click()
        {
            bool bReturnVal = false;
            
            CKeywordMappingSetting frmMsExchngKey = new CKeywordMappingSetting(null);
            try
            {
                if (frmMsExchngKey.ShowDialog() == DialogResult.OK)
                {
                    DataRow newRow = _dtblExchangeScheduleList.NewRow();
                    
                    newRow["priority"] = _dtblExchangeScheduleList.Rows.Count + 1;
                    newRow["Schedule Keyword"] = frmMsExchngKey.StrScheduleKeyword;

                    // The flags mirror the values: blscheduleKeyword is false for an empty keyword
                    // and bllocationNo is false for location -1, the same pairing that
                    // deleteOperation keeps when it clears a location.
                    if (String.IsNullOrEmpty(frmMsExchngKey.StrScheduleKeyword) == true)
                    { 
                        newRow["blscheduleKeyword"] = false;
                    }else{
                        newRow["blscheduleKeyword"] = true;
                    }


                   newRow["locationNo"] =  frmMsExchngKey.LocationNo;

                   if (frmMsExchngKey.LocationNo == -1)
                   {
                       newRow["bllocationNo"] = false;
                   }
                   else
                   {
                       newRow["bllocationNo"] = true;
                   }

                    newRow["Function Name"] = frmMsExchngKey.StrFunctionName;

                    _dtblExchangeScheduleList.Rows.Add(newRow);

                    bReturnVal = true;
                }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError(string.Format("[MsExchangeKeywordFunctionList - MsExchangeNew_Click] - {0}", ex.Message));
            }
            finally
            {

                frmMsExchngKey = null;
            }
            return bReturnVal;
        }

        private bool MsExchangeEdit_Click(DataGridViewRow rowSelection)
        {
            bool bReturnVal = false;

            CKeywordMappingSetting frmMsExchngKey = new CKeywordMappingSetting(rowSelection);
            try
            {
                if (frmMsExchngKey.ShowDialog() == DialogResult.OK)
                {
                    // The grid row index is used directly as the table row index, so this relies
                    // on the grid listing rows in table order; an out-of-range index throws and is
                    // logged, and false is returned. Only five columns are overwritten; ID and
                    // priority keep their values.
                    DataRow selectedRow = _dtblExchangeScheduleList.Rows[rowSelection.Index];
                    if (selectedRow != null)
                    {
                        selectedRow["Schedule Keyword"] = frmMsExchngKey.StrScheduleKeyword;

                        if (String.IsNullOrEmpty(frmMsExchngKey.StrScheduleKeyword) == true)
                        {
                            selectedRow["blscheduleKeyword"] = false;
                        }
                        else
                        {
                            selectedRow["blscheduleKeyword"] = true;
                        }

                        selectedRow["locationNo"] = frmMsExchngKey.LocationNo;

                        if (frmMsExchngKey.LocationNo == -1)
                        {
                            selectedRow["bllocationNo"] = false;
                        }
                        else
                        {
                            selectedRow["bllocationNo"] = true;
                        }

                        selectedRow["Function Name"] = frmMsExchngKey.StrFunctionName;

                        bReturnVal = true;

                    }
                }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError(string.Format("[MsExchangeKeywordFunctionList - MsExchangeEdit_Click] - {0}", ex.Message));
            }
            finally
            {
                frmMsExchngKey = null;
            }
            return bReturnVal;
        }

        private bool MsExchangeDelete_Click(DataGridViewRow rowSelection)
        {
            try
            {
                if (rowSelection != null)
                {
                    // DataRow.Delete removes a row still in Added state at once, while other rows
                    // stay marked Deleted until changes are accepted. Priorities are not
                    // renumbered here; the next save does that.
                    _dtblExchangeScheduleList.Rows[rowSelection.Index].Delete();
                    return true;
                }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError(string.Format("[MsExchangeKeywordFunctionList - MsExchangeDelete_Click]- {0}", ex.Message));
                return false;
            }
            return false;
        }


        private bool MsExchangeMoveDown_Click(DataGridViewRow rowSelection)
        {
            bool bReturnVal = false;
            try
            {
                if (rowSelection != null)
                {
                    // NewRow gives a detached row used only to hold the current row's values
                    // during the swap; it is never added to the table.
                    DataRow newRow = _dtblExchangeScheduleList.NewRow();

                    // The caller must not pass the last row, because Index + 1 would then be out
                    // of range and the swap would fail; the exception is caught and logged, and
                    // false is returned. The keyword, location, function name and their flag
                    // columns are swapped, while priority stays with its position.
                    DataRow nextRow = _dtblExchangeScheduleList.Rows[rowSelection.Index + 1];
                    DataRow currRow = _dtblExchangeScheduleList.Rows[rowSelection.Index];

                    // ItemArray copies every value, including ID and priority, but only the five
                    // swapped columns are read back from the holder.
                    newRow.ItemArray = currRow.ItemArray;

                    currRow["Schedule Keyword"] = nextRow["Schedule Keyword"];
                    currRow["blscheduleKeyword"] = nextRow["blscheduleKeyword"];
                    currRow["locationNo"] = nextRow["locationNo"];
                    currRow["bllocationNo"] = nextRow["bllocationNo"];
                    currRow["Function Name"] = nextRow["Function Name"];

                    nextRow["Schedule Keyword"] = newRow["Schedule Keyword"];
                    nextRow["blscheduleKeyword"] = newRow["blscheduleKeyword"];
                    nextRow["locationNo"] = newRow["locationNo"];
                    nextRow["bllocationNo"] = newRow["bllocationNo"];
                    nextRow["Function Name"] = newRow["Function Name"];


                    bReturnVal = true;
                    newRow = null;
                }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError(string.Format("[MsExchangeKeywordFunctionList - MsExchangeMoveDown_Click]- {0}", ex.Message));
            }
            return bReturnVal;
        }

        private bool MsExchangeMoveUp_Click(DataGridViewRow rowSelection)
        {
            bool bReturnVal = false;
            try
            {
                if (rowSelection != null)
                {
                    DataRow newRow = _dtblExchangeScheduleList.NewRow();

                    // Mirror of the move-down swap using the row above, despite the name nextRow.
                    // For the first row Index - 1 is -1, so the indexer throws, the catch logs it
                    // and false is returned.
                    DataRow nextRow = _dtblExchangeScheduleList.Rows[rowSelection.Index - 1];
                    DataRow currRow = _dtblExchangeScheduleList.Rows[rowSelection.Index];

                    newRow.ItemArray = currRow.ItemArray;

                    currRow["Schedule Keyword"] = nextRow["Schedule Keyword"];
                    currRow["blscheduleKeyword"] = nextRow["blscheduleKeyword"];
                    currRow["locationNo"] = nextRow["locationNo"];
                    currRow["bllocationNo"] = nextRow["bllocationNo"];
                    currRow["Function Name"] = nextRow["Function Name"];

                    nextRow["Schedule Keyword"] = newRow["Schedule Keyword"];
                    nextRow["blscheduleKeyword"] = newRow["blscheduleKeyword"];
                    nextRow["locationNo"] = newRow["locationNo"];
                    nextRow["bllocationNo"] = newRow["bllocationNo"];
                    nextRow["Function Name"] = newRow["Function Name"];

                    bReturnVal = true;
                    newRow = null;
                }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError(string.Format("[MsExchangeKeywordFunctionList - MsExchangeMoveUp_Click]- {0}", ex.Message));
            }
            return bReturnVal;
        }
    }
 
}
