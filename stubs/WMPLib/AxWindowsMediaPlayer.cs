// Stand-in for the Windows Media Player ActiveX control as the forms designer wraps it (AxInterop.WMPLib,
// AxWMPLib.AxWindowsMediaPlayer), which exists only on Windows. It is a plain control around the stand-in player
// (WMPLib.WindowsMediaPlayer, which plays WAV files) with the control's members the programs use: URL, Ctlcontrols,
// playState, OcxState and the PlayStateChange, MediaError and ErrorEvent events with their argument classes.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using WMPLib;

namespace AxWMPLib
{
    public delegate void _WMPOCXEvents_PlayStateChangeEventHandler(object sender, _WMPOCXEvents_PlayStateChangeEvent e);
    public delegate void _WMPOCXEvents_MediaErrorEventHandler(object sender, _WMPOCXEvents_MediaErrorEvent e);

    public class _WMPOCXEvents_PlayStateChangeEvent
    {
        public int newState;

        public _WMPOCXEvents_PlayStateChangeEvent(int newState)
        {
            this.newState = newState;
        }
    }

    public class _WMPOCXEvents_MediaErrorEvent
    {
        public object pMediaObject;

        public _WMPOCXEvents_MediaErrorEvent(object pMediaObject)
        {
            this.pMediaObject = pMediaObject;
        }
    }

    public class AxWindowsMediaPlayer : Control, ISupportInitialize
    {
        private readonly WindowsMediaPlayer player = new WindowsMediaPlayer();

        public event _WMPOCXEvents_PlayStateChangeEventHandler PlayStateChange;
        public event _WMPOCXEvents_MediaErrorEventHandler MediaError;
        public event EventHandler ErrorEvent;

        public AxWindowsMediaPlayer()
        {
            player.PlayStateChange += newState =>
            {
                if (PlayStateChange != null) PlayStateChange(this, new _WMPOCXEvents_PlayStateChangeEvent(newState));
            };
            player.MediaError += media =>
            {
                if (MediaError != null) MediaError(this, new _WMPOCXEvents_MediaErrorEvent(media));
            };
            player.Error += () =>
            {
                if (ErrorEvent != null) ErrorEvent(this, EventArgs.Empty);
            };
        }

        /// <summary>The saved ActiveX state the designer stores in the form's resources; the stand-in has none to restore.</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public AxHost.State OcxState { get; set; }

        [DefaultValue("")]
        public string URL
        {
            get { return player.URL; }
            set { player.URL = value; }
        }

        [Browsable(false)]
        public IWMPControls Ctlcontrols
        {
            get { return player.controls; }
        }

        [Browsable(false)]
        public WMPPlayState playState
        {
            get { return player.playState; }
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                player.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
