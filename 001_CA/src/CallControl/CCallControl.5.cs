/*
 * Conference display and audio pre-checks for the call control panel. UpdateCallFor and
 * UpdateConfGroupFlowStatus re-post themselves to the UI thread when needed. They then read the
 * active-call table or the flow status to set the labels and the status image, and UpdateCallFor
 * ends by hiding most toolbar buttons. CheckPreCondition stops two-way recording or an active
 * listen-in before audio plays. When listen-in is cleared, its result code and the request built
 * by SetPreCondition go into the static pClearListenIn pair.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ClientEngine.Controller;
using ClientEngine.DataStructure;
using CA.Main;
using LdapCommunicationsHelper;


namespace CA.CallControl
{
    public partial class CCallControl : CA.CallControl.CBaseCallControl
    {
        /// <summary>
        /// Static, so one pair is shared by every CCallControl instance rather than held per call.
        /// </summary>
        public static System.Web.UI.Pair pClearListenIn = null; // store tuple(rc,StCallControlReqAfterListenInParam) of ClearConnection method of ListenIn 

        public void UpdateCallFor()
        {
            if (InvokeRequired)
            {
                // Queues this same method on the control's thread and returns, so the label and
                // button changes below run only on the UI thread.
                BeginInvoke(new CA.Main.GenericEventHandler(UpdateCallFor));
                return;
            }
            // A zero conference group id leaves the labels and toolbars exactly as they are.
            if (m_ConfGroupID == 0) return;
            // Rows.Find looks the call up by the table's primary key, here the current CallID.
            DataRow row = CA.CallControl.CClsCallControl.dtblActiveCall.Rows.Find(CallID); //Find the row based on a key
            lblCallFor.Text = row["dcConfGroupName"].ToString();
            // The prefix is rewritten only when the trimmed text lacks the default-room prefix, so
            // repeated updates don't stack it; the new text is the prefix plus a colon.
            if (!this.callFor.Text.Trim().StartsWith(CA.Main.CConstant.GetInstance.CONF_DEFAULT_ROOM))
                this.callFor.Text = CA.Main.CConstant.GetInstance.CONF_DEFAULT_ROOM + ':';
            // Both labels are revealed together, and only when a group name was found and the name
            // label is still hidden.
            if (!string.IsNullOrEmpty(lblCallFor.Text) && !lblCallFor.Visible)
            {
                lblCallFor.Visible = true;
                callFor.Visible = true;
            }

            RestructureUIForConference();

        }

        /// <summary>
        /// Restructure the UI based on the status of GroupConference
        /// </summary>
        private void RestructureUIForConference()
        {
            // Each small-icon button except chat and hang-up is hidden; the foreach casts every
            // item to ToolStripButton.
            foreach (ToolStripButton t1 in this.tsSmallIcon.Items)
            {
                //Ignore startchat and HandUp buttons, as these need to be there irrespective of the status
                if (t1.Name.Equals("tsb_startChat") || t1.Name.Equals("tsb_hangup"))
                    continue;
                if (t1.Visible == true)
                    t1.Visible = false;
            }
            // The same rule applies to the full-size toolbar, whose chat and hang-up buttons carry
            // different names.
            foreach (ToolStripButton t2 in this.tsOpCallControl.Items)
            {
                // Ignore startchat and HandUp buttons, as these need to be there irrespective of the status
                if (t2.Name.Equals("tsStartChat") || t2.Name.Equals("tsHangUp"))
                    continue;
                if (t2.Visible == true)
                    t2.Visible = false;
            }
            this.btnCompact.Visible = false;
        }

        /// <summary>
        /// Updates the status of Group Conference
        /// </summary>
        public void UpdateConfGroupFlowStatus(CDataStrucMain.ConfFlowStatus flowStatus)
        {
            if (InvokeRequired)
            {
                // The stored delegate is invoked with the status as its single argument on the UI
                // thread.
                BeginInvoke(this.m_DelUpdateConfGroupFlowStatus, new object[] { flowStatus });
                return;
            }
            this.m_FlowStatus = flowStatus;
            // The previous status image is handled before any new one is set; a status other than
            // the three cases gets no new image.
            Release_pbCallStatusImage();
            switch (this.m_FlowStatus)
            {
                case CDataStrucMain.ConfFlowStatus.InActive:
                {
                    // The icon variant follows the theme: white icons on the Black theme, black
                    // icons on any other.
                    this.pbCallStatus.Image = (GlobalData.CData.ThemeSetting == GlobalData.CData.Theme.Black ? Properties.Resources.left_03_white : Properties.Resources.left_03_Black);
                    break;
                }

                case CDataStrucMain.ConfFlowStatus.NORMAL_CFSTUS:
                {
                    this.pbCallStatus.Image = (GlobalData.CData.ThemeSetting == GlobalData.CData.Theme.Black ? Properties.Resources.voice2_white : Properties.Resources.voice2_Black);
                    break;
                }

                case CDataStrucMain.ConfFlowStatus.HOLD_CFSTUS:
                {
                    this.pbCallStatus.Image = (GlobalData.CData.ThemeSetting == GlobalData.CData.Theme.Black ? Properties.Resources.ico_onHold_white : Properties.Resources.ico_onHold_Black);
                    break;
                }
            }
        }

        //This function will be called to check any conditions prior to playing an audio (one or two way)
        public bool CheckPreCondition(bool b2WayRec, bool bListenIn, StCallControlReqAfterListenInParam st)
        {
            // Two-way recording is checked first; if it was running and stopped, false is returned
            // and listen-in is not touched.
            if (b2WayRec && CheckAndStop2WayRec())
            {
                return false;
            }
            if (bListenIn)
            {
                // True only when an active listen-in was found and its connection cleared, for
                // example bListenIn true with a monitoring device set.
                return CheckAndStopListenIn(st);
            }
            return false;
        }

        /// <summary>
        /// Packs the request into the struct passed later to CheckPreCondition; the enum is stored
        /// as its int value.
        /// </summary>
        public static StCallControlReqAfterListenInParam SetPreCondition(CEnum.RQ_CALL CallRequest, string strCallId, string strCallerId, int iParkDeviceNum, string strVMTransferDest)
        {
            var cStRQInfo = new StCallControlReqAfterListenInParam
            {
                iCallRequest = (int)CallRequest,
                strCallId = strCallId,
                strCallerId = strCallerId,
                iParkDevice = iParkDeviceNum,
                strVMTransferDest = strVMTransferDest
            };
            return cStRQInfo;
        }

        private void CCallControl_Load(object sender, EventArgs e)
        {
            tsSmallIcon.BackColor = _cOpCallControl;
            tsSmallIcon.TS_BackColor = _cOpCallControl;

            tsOpCallControl.BackColor = _cOpCallControl;
            tsOpCallControl.TS_BackColor = _cOpCallControl;
        }

        //This function will check if Listen-In is playing; if yes, stop it.
        public bool CheckAndStopListenIn(StCallControlReqAfterListenInParam st)
        {
            int iMonitoringDevice = 0;
            int iResult = 0;
            string strMonitoringDevice;
            // An empty or null monitoring device means no listen-in is running, so nothing is
            // cleared.
            if (!string.IsNullOrEmpty(strMonitoringDevice = CClsCallControl.GetMonitoringDevice()))
            {
                // When the buffered device starts with "N", the device is sent as a number and the
                // string is emptied; a failed parse leaves 0. Otherwise the string is sent and the
                // number stays 0.
                if (((CDataBuffer.StIsListenInParam)CDataBuffer.pIsListenIn.Second).strMonitoringDevice.StartsWith("N"))
                {
                    Int32.TryParse(strMonitoringDevice, out iMonitoringDevice);
                    strMonitoringDevice = string.Empty;
                }
                CClientEngineClientIF.ClearConnection(strMonitoringDevice, iMonitoringDevice, st.strCallId, out iResult);
                // The result code and the original request are kept together in the shared pair.
                pClearListenIn.First = iResult;
                pClearListenIn.Second = st;
                return true;
            }
            else // If ListenIn doesn't active 
                return false;
        }

        private string GetVMGroupNumber
        {
            get
            {
                // During two-way recording the control's own VMGroupNumber is used; otherwise the
                // group comes from the shared call control instance.
                if (CA.Main.CDataBuffer.b2WayRec)
                {
                    return VMGroupNumber;
                }
                else
                {
                    return CClsCallControl.GetCallControlInstance().GetVMGroup();
                }
            }
        }

        private string GetCurrentState(string callState)
        {
            string strResult = callState;
            // A Busy or COBusy state on the call marked as the failed conference is reported as
            // NotValid and its five labels are blanked; any other state passes through unchanged.
            if ((CallID == CA.Main.CDataBuffer.m_ConferenceData.IsShowConfFailedID) && (strResult.Equals("Busy") || strResult.Equals("COBusy")))
            {
                strResult = "NotValid";

                lblContactName.Text = "";
                lblCallExtension.Text = "";
                lblDirectIn.Text = "";
                lblCallFor.Text = "";
                lblCOLine.Text = "";
            }
            return strResult;
        }

        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only on an explicit Dispose, not from a finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }

}
