using System;
using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Windows.Threading;

namespace SoftphoneGUI2
{
    /// <summary>
    /// The softphone application: the message-waiting animation, the expander, the TLS indicator
    /// and the trace log, on behalf of the engine's notices to the main window.
    /// </summary>
    public partial class App : Application
    {
        private readonly DispatcherTimer mAnimationTimer = new DispatcherTimer();
        private Brush mAnimationBrush;
        private int mLogMode;

        public App()
        {
            mAnimationTimer.Interval = TimeSpan.FromMilliseconds(500);
            mAnimationTimer.Tick += new EventHandler(AnimationTick);
        }

        private MainWindow PhoneWindow { get { return (MainWindow)MainWindow; } }

        // Message-waiting indicator: green or red blinking, or red steady. The indicator is drawn,
        // so the program folder (in_exePath) holds no frames for it.
        public void StartAnimationGreen(string in_exePath) { StartAnimation(Brushes.LimeGreen, true); }
        public void StartAnimationRed(string in_exePath) { StartAnimation(Brushes.Red, true); }
        public void StartAnimationRedON(string in_exePath) { StartAnimation(Brushes.Red, false); }

        public void StopAnimation()
        {
            mAnimationTimer.Stop();
            PhoneWindow.MwIndicator.Fill = null;
        }

        /// <summary>
        /// A call starts (off hook or ringing): an open expander gives the window back to it.
        /// </summary>
        public void ExpanderCheck()
        {
            if (PhoneWindow.LogExpander.IsExpanded)
                ExpanderClose(true);
        }

        /// <summary>
        /// Closes the expander; its entries stay for the next opening only with in_keepEntries.
        /// </summary>
        public void ExpanderClose(bool in_keepEntries)
        {
            PhoneWindow.LogExpander.IsExpanded = false;
            if (!in_keepEntries)
                SoftphoneGUI2.MainWindow.ExpanderButtonDel();
        }

        public void SetLogMode(int in_mode)
        {
            mLogMode = in_mode;
        }

        public void SetTlsModeIndicator(Visibility in_visibility)
        {
            PhoneWindow.TlsIndicator.Visibility = in_visibility;
        }

        /// <summary>
        /// Appends a line to SoftphoneGUI2.log in the program folder while log mode is on.
        /// </summary>
        public void WriteLog(string in_text)
        {
            if (mLogMode == 0)
                return;
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SoftphoneGUI2.log");
            try
            {
                File.AppendAllText(file, DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss.fff ") + in_text + Environment.NewLine);
            }
            catch (Exception)
            {
                // The callers log from their own error handlers; a lost trace line must not stop them.
            }
        }

        private void StartAnimation(Brush in_brush, bool in_blink)
        {
            mAnimationTimer.Stop();
            mAnimationBrush = in_brush;
            PhoneWindow.MwIndicator.Fill = in_brush;
            if (in_blink)
                mAnimationTimer.Start();
        }

        private void AnimationTick(object sender, EventArgs e)
        {
            PhoneWindow.MwIndicator.Fill = PhoneWindow.MwIndicator.Fill == null ? mAnimationBrush : null;
        }
    }
}
