using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using CA.CallControl;
using ClientEngine.Controller;
using ClientEngine.DataStructure;
using Components.CCustomItems;
using LoggerIF;

namespace CA.Main
{
    /// <summary>
    /// CMain's handlers and helpers its other pieces call: tray icon, focus and menus, window
    /// widths, the talking windows after a call list, the console's drag and drop.
    /// </summary>
    public partial class CMain
    {
        [DllImport("IdleTracker.dll", EntryPoint = "UninstallHook")]
        private static extern void NativeUninstallHook();

        /// <summary>The tray icon is shown again (it vanishes when the shell restarts).</summary>
        private void timerRedrawNotIcon_Tick(object sender, EventArgs e)
        {
            if (newNotifyIcon.Visible)
            {
                newNotifyIcon.Visible = false;
                newNotifyIcon.Visible = true;
            }
        }

        /// <summary>
        /// Tab from the main screen while its contact side is hidden (console): the keystroke
        /// goes to the console window on the left.
        /// </summary>
        private void CAOnFocusEvent(object sender, EventArgs<string> e)
        {
            if (myConsole != null && !myConsole.IsDisposed && myConsole.Visible)
            {
                Activate();
                myConsole.Focus();
                SendKeys.Send(e.Value1);
            }
        }

        /// <summary>The main window loses the focus: its open menus close.</summary>
        private void CMain_Deactivate_1(object sender, EventArgs e)
        {
            HideDropDownMenu();
        }

        /// <summary>A call dropped on a park area of the console: the call is parked there.</summary>
        private void myConsole_DropPark_Event(object sender, EventArgs<string, int> e)
        {
            if (!CClientEngineClientIF.ParkCall(CDataBuffer.strExt, e.Value1, e.Value2))
            {
                CErrorLog.writeError("[CMain][DropPark] park request failed for call " + e.Value1);
            }
        }

        /// <summary>A call dragged out of the console's call list.</summary>
        private void myConsole_DoDragDrop_Event(object sender, EventArgs<string> e)
        {
            if (myConsole != null && !myConsole.IsDisposed && !string.IsNullOrEmpty(e.Value1))
            {
                myConsole.DoDragDrop(e.Value1, DragDropEffects.Move);
            }
        }

        /// <summary>The web pages the call windows opened (htWeb) are closed.</summary>
        private void DisposeURLProcess()
        {
            try
            {
                List<string> ids = new List<string>();
                foreach (DictionaryEntry d in CClsCallControl.htWeb)
                {
                    ids.Add(d.Key.ToString());
                }
                foreach (string id in ids)
                {
                    CClsCallControl.GetCallControlInstance().CloseWebPopUp(id);
                }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CMain][DisposeURLProcess] " + ex.Message);
            }
        }

        /// <summary>
        /// Removes the idle tracker's hook (installed by the main screen for auto idle). Where its
        /// library is not there no hook was installed.
        /// </summary>
        private void UninstallHook()
        {
            try
            {
                NativeUninstallHook();
            }
            catch (Exception ex) when (ex is DllNotFoundException || ex is EntryPointNotFoundException)
            {
                CDebugLog.writeInfo("[CMain] no idle tracker hook to remove");
            }
        }

        private void HideDropDownMenu()
        {
            if (myCA != null && !myCA.IsDisposed)
            {
                myCA.HideDropDownMenu();
            }
        }

        /// <summary>The width of the main screen part (saved as X_Width).</summary>
        private int GetCurrentContactWidth()
        {
            int width = pnl_top.Width;
            if (m_CACurrDisplayMode == CEnum.CAMainUI.compact && CDataBuffer.dtblAppInfo != null && CDataBuffer.dtblAppInfo.Rows.Count > 0
                && CDataBuffer.dtblAppInfo.Rows[0]["X_Width"] != DBNull.Value)
            {
                // Compact mode narrows the window; the normal width saved before is kept.
                width = Convert.ToInt32(CDataBuffer.dtblAppInfo.Rows[0]["X_Width"]);
            }
            return Math.Max(width, m_ProDefaultWidth);
        }

        /// <summary>
        /// The client width for a layout: the width the user last gave the main screen, else the saved
        /// one (never below the minimum), with the left panel's width added while it shows.
        /// </summary>
        private int LastWidthCalculation(CEnum.CAMainUI mode)
        {
            int width = m_iLastClientWidth > 0 ? m_iLastClientWidth : 0;
            if (width <= 0 && CDataBuffer.dtblAppInfo != null && CDataBuffer.dtblAppInfo.Rows.Count > 0
                && CDataBuffer.dtblAppInfo.Rows[0]["X_Width"] != DBNull.Value)
            {
                width = Convert.ToInt32(CDataBuffer.dtblAppInfo.Rows[0]["X_Width"]);
            }
            if (mode == CEnum.CAMainUI.compact && compactSize.Width > 0)
            {
                width = compactSize.Width;
            }
            width = Math.Max(width, Math.Max(MainMinimumWidth, m_ProDefaultWidth));
            if (pnl_ICD.Visible && mode != CEnum.CAMainUI.compact)
            {
                width += pnl_ICD.Width;
            }
            m_iLastClientWidth = pnl_ICD.Visible ? width - pnl_ICD.Width : width;
            return width;
        }

        /// <summary>After a call ends or fails the focus goes back to the dial box.</summary>
        private void ResetDialBoxFocus()
        {
            if (myCA != null && !myCA.IsDisposed && myCA.Visible)
            {
                myCA.SetFocusToDialBox();
            }
        }

        /// <summary>The extension setting menu shows only where the PBX has the feature (console).</summary>
        private void UpdateExtSettingToolStripMenu(bool bFeatureExist)
        {
            bool bShow = bFeatureExist && (CDataBuffer.CurrentCAMode == CEnum.CAMode.console || CDataBuffer.CurrentCAMode == CEnum.CAMode.consoletrial);
            myCA.SetVisibleForToolStripMenuItem("extensionSettingToolStripMenuItem", bShow);
        }

        /// <summary>The calls that have a talking window open.</summary>
        private List<string> GetBusyCallIDs()
        {
            List<string> ids = new List<string>();
            foreach (DictionaryEntry d in htActiveCalls)
            {
                ids.Add(d.Key.ToString());
            }
            return ids;
        }

        /// <summary>A call the PBX reports idle has its talking window closed.</summary>
        private void CloseTalkingCallControlWindow(string strCallID, CDataStrucMain.LocalConnectionState state, List<string> busyCallIDs)
        {
            if (state == CDataStrucMain.LocalConnectionState.Idle && busyCallIDs != null && busyCallIDs.Contains(strCallID))
            {
                CloseCallWindow(strCallID);
            }
        }

        /// <summary>The PBX reports no call: every talking window left is closed.</summary>
        private void CloseClearedTalkingCallControlWindow()
        {
            foreach (string id in GetBusyCallIDs())
            {
                CloseCallWindow(id);
            }
        }

        private void CloseCallWindow(string strCallID)
        {
            CCallControl window = htActiveCalls[strCallID] as CCallControl;
            if (window == null)
            {
                return;
            }
            window.CheckHandle();
            window.Close();
            window.Dispose();
            htActiveCalls.Remove(strCallID);
            if (myConsole != null)
            {
                myConsole.RemoveCallRow(strCallID);
            }
        }

        /// <summary>The CA server's function list of this extension.</summary>
        private void SetCAServerFunctionList(List<CDataStrucServerInfor.CAFunction> serverFunctionList)
        {
            CDataBuffer.g_lstCAServerFunctionList = serverFunctionList;
        }
    }
}
