using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using CA.Main;
using LoggerIF;

namespace CA.CallControl
{
    /// <summary>
    /// Prompt of a call back the phone system offers (the busy party set earlier is free now,
    /// or the call back timed out): shows the party and calls it back on request. CMain keeps
    /// one per call-back ID in htCallBack.
    /// </summary>
    public partial class CCallControl_CallBack : CBaseCallControl
    {
        /// <summary>ID of the call back at the phone system.</summary>
        public int ID = -1;
        private string m_strCallBackNumber = string.Empty;
        private string m_strCallBackName = string.Empty;
        private string m_strCOInfo = string.Empty;
        private string m_strImagePath = string.Empty;
        private CEnum.CallbackUIMode m_CurrentUIMode = CEnum.CallbackUIMode.EXT_Callback;
        private object m_FunctionKey;

        public CCallControl_CallBack(object functionKey)
        {
            InitializeComponent();
            this.m_FunctionKey = functionKey;
            SetupCallControlDisplayMode();
        }

        #region Properties
        public string StrCallBackNumber
        {
            get { return m_strCallBackNumber; }
            set { m_strCallBackNumber = value ?? string.Empty; this.lblNumber.Text = m_strCallBackNumber; }
        }

        public string StrCallBackName
        {
            get { return m_strCallBackName; }
            set { m_strCallBackName = value ?? string.Empty; this.lblName.Text = m_strCallBackName; }
        }

        /// <summary>Outside line the call back came in on (outside-line call backs).</summary>
        public string StrCOInfo
        {
            get { return m_strCOInfo; }
            set { m_strCOInfo = value ?? string.Empty; this.lblCOInfo.Text = m_strCOInfo; }
        }

        /// <summary>Picture of the party's contact; shown when the file exists.</summary>
        public string StrImagepath
        {
            get { return m_strImagePath; }
            set
            {
                m_strImagePath = value ?? string.Empty;
                try
                {
                    if (File.Exists(m_strImagePath))
                    {
                        using (Image img = Image.FromFile(m_strImagePath))
                        {
                            this.pbImage.Image = new Bitmap(img);
                        }
                    }
                }
                catch (Exception ex)
                {
                    CErrorLog.writeError("[CCallControl_CallBack - StrImagepath] " + ex.Message);
                }
            }
        }

        /// <summary>Extension or outside line, prompt or time-out: the texts and the call button follow it.</summary>
        public CEnum.CallbackUIMode CurrentUIMode
        {
            get { return m_CurrentUIMode; }
            set
            {
                m_CurrentUIMode = value;
                bool bTimeout = (value == CEnum.CallbackUIMode.EXT_Timeout || value == CEnum.CallbackUIMode.CO_TimeOut);
                bool bCO = (value == CEnum.CallbackUIMode.CO_Callback || value == CEnum.CallbackUIMode.CO_TimeOut);
                this.lblStatus.Text = bTimeout ? "Call back timed out" : "Call back";
                this.lblCOInfo.Visible = bCO;
                this.lblName.Visible = !bCO;
                this.btnCall.Enabled = !string.IsNullOrEmpty(m_strCallBackNumber) || !bTimeout;
            }
        }
        #endregion

        /// <summary>Icons only (icon view) or icons with text (list view), as the options say.</summary>
        public void SetupCallControlDisplayMode()
        {
            int iViewType = 0;
            if (CDataBuffer.dtblOption != null && CDataBuffer.dtblOption.Rows.Count > 0
                && CDataBuffer.dtblOption.Columns.Contains("CC_DiplayMode") && CDataBuffer.dtblOption.Rows[0]["CC_DiplayMode"] != DBNull.Value)
            {
                iViewType = Convert.ToInt32(CDataBuffer.dtblOption.Rows[0]["CC_DiplayMode"]);
            }
            this.btnCall.Text = ((CEnum.CAContactLstDisp)iViewType == CEnum.CAContactLstDisp.OP_ICON_VIEW) ? string.Empty : "Call";
        }

        /// <summary>Calls the party back; the prompt closes when the call starts (CMain, originated event).</summary>
        private void btnCall_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(m_strCallBackNumber))
                return;
            CDataBuffer.iCallBackID = this.ID;
            CClsCallControl.GetCallControlInstance().CClsCallControl_MakeCallWithFollowMe(m_strCallBackNumber);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void CCallControl_CallBack_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (CMain.htCallBack.ContainsKey(this.ID) && ReferenceEquals(CMain.htCallBack[this.ID], this))
            {
                CMain.htCallBack.Remove(this.ID);
            }
            CWindowsMediaPlayer.GetPlayerInstance().CloseBalloon(this.ID.ToString());
        }
    }
}
