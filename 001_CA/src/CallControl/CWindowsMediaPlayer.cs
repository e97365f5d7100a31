using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Media;
using System.Windows.Forms;

namespace CA.CallControl
{
    /// <summary>
    /// Plays the ring sound of ringing calls and shows call-back prompts as balloons (small
    /// windows in the corner of the screen that do not take the focus). One instance for the
    /// program.
    /// </summary>
    public class CWindowsMediaPlayer
    {
        /// <summary>Kind of a balloon.</summary>
        public enum QueueType
        {
            CALLBACK,
            INCOMING
        }

        /// <summary>The call whose ring was announced last.</summary>
        public static string strPlayCallID = string.Empty;

        private static CWindowsMediaPlayer m_Instance = null;
        private static readonly object m_Lock = new object();

        private SoundPlayer m_Player = null;
        private string m_strPlayingCallID = string.Empty;
        private bool m_bMuteSound = false;
        /// <summary>Balloons shown: the window, its kind and key (call-back ID).</summary>
        private readonly List<KeyValuePair<QueueType, Form>> m_lstBalloons = new List<KeyValuePair<QueueType, Form>>();

        public static CWindowsMediaPlayer GetPlayerInstance()
        {
            lock (m_Lock)
            {
                if (m_Instance == null)
                    m_Instance = new CWindowsMediaPlayer();
                return m_Instance;
            }
        }

        /// <summary>No sound is played while muted; muting stops the sound playing.</summary>
        public bool MuteSound
        {
            get { return m_bMuteSound; }
            set
            {
                m_bMuteSound = value;
                if (value)
                    StopPlayMedia(m_strPlayingCallID);
            }
        }

        /// <summary>Plays a sound file over and over for a ringing call, until StopPlayMedia.</summary>
        public void PlayMedia(string strCallID, string strFile)
        {
            if (m_bMuteSound || string.IsNullOrEmpty(strFile) || !File.Exists(strFile))
                return;
            try
            {
                StopPlayMedia(m_strPlayingCallID);
                m_Player = new SoundPlayer(strFile);
                m_Player.PlayLooping();
                m_strPlayingCallID = strCallID ?? string.Empty;
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CWindowsMediaPlayer - PlayMedia] " + ex.Message);
                m_Player = null;
            }
        }

        /// <summary>Stops the sound of a call (answered, or ended).</summary>
        public void StopPlayMedia(string strCallID)
        {
            StopPlayMedia(strCallID, false);
        }

        /// <summary>Stops the sound of a call; bAnswered: the call was answered.</summary>
        public void StopPlayMedia(string strCallID, bool bAnswered)
        {
            if (m_Player == null || (!string.IsNullOrEmpty(strCallID) && strCallID != m_strPlayingCallID))
                return;
            try
            {
                m_Player.Stop();
                m_Player.Dispose();
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CWindowsMediaPlayer - StopPlayMedia] " + ex.Message);
            }
            m_Player = null;
            m_strPlayingCallID = string.Empty;
        }

        /// <summary>Shows a call-back prompt as a balloon above the others in the screen's corner.</summary>
        public void PopUpBalloon(CCallControl_CallBack frmCallBack)
        {
            if (frmCallBack == null || frmCallBack.IsDisposed)
                return;
            lock (m_lstBalloons)
            {
                m_lstBalloons.RemoveAll(b => b.Value.IsDisposed || ReferenceEquals(b.Value, frmCallBack));
                Rectangle area = Screen.PrimaryScreen.WorkingArea;
                int iTop = area.Bottom;
                foreach (KeyValuePair<QueueType, Form> balloon in m_lstBalloons)
                    iTop = Math.Min(iTop, balloon.Value.Top);
                frmCallBack.StartPosition = FormStartPosition.Manual;
                frmCallBack.Location = new Point(area.Right - frmCallBack.Width, Math.Max(area.Top, iTop - frmCallBack.Height));
                m_lstBalloons.Add(new KeyValuePair<QueueType, Form>(QueueType.CALLBACK, frmCallBack));
            }
            frmCallBack.TopMost = true;
            frmCallBack.Show();
        }

        /// <summary>True while a balloon is shown.</summary>
        public bool IsBalloonVisible()
        {
            lock (m_lstBalloons)
            {
                return m_lstBalloons.Exists(b => !b.Value.IsDisposed && b.Value.Visible);
            }
        }

        /// <summary>Closes the balloon of a call-back prompt (by its ID).</summary>
        public void CloseBalloon(string strID)
        {
            CloseBalloons(b => b.Value is CCallControl_CallBack && ((CCallControl_CallBack)b.Value).ID.ToString() == strID);
        }

        /// <summary>Closes the balloons of one kind.</summary>
        public void CloseCallBackBalloon(QueueType type)
        {
            CloseBalloons(b => b.Key == type);
        }

        /// <summary>Closes every balloon.</summary>
        public void Close_BalloonHandler()
        {
            CloseBalloons(b => true);
        }

        private void CloseBalloons(Predicate<KeyValuePair<QueueType, Form>> match)
        {
            List<Form> lstClose = new List<Form>();
            lock (m_lstBalloons)
            {
                foreach (KeyValuePair<QueueType, Form> balloon in m_lstBalloons)
                {
                    if (match(balloon))
                        lstClose.Add(balloon.Value);
                }
                m_lstBalloons.RemoveAll(b => lstClose.Contains(b.Value) || b.Value.IsDisposed);
            }
            foreach (Form frm in lstClose)
            {
                if (!frm.IsDisposed)
                    frm.Hide();
            }
        }
    }
}
