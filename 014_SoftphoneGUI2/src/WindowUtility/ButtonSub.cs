using System;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Threading;

namespace WindowUtility
{
    /// <summary>
    /// LED of a phone key of the WPF window: the WPF counterpart of ipptext.IBaseControl's LED
    /// (same colours, blink rates and 8-tick pattern), shown as the key's background. It also
    /// keeps the hook state of the speaker key.
    /// </summary>
    public class ButtonSub
    {
        public enum EBlinkCategory : int { BLINK_30INT, BLINK_30SINT, BLINK_60INT, BLINK_60SINT, BLINK_120INT, BLINK_240INT };
        public enum ELedColors : int { LED_INACTIVE, LED_GREEN, LED_RED };

        // Tick lengths in ms, one per EBlinkCategory (see IBaseControl.mInterval).
        private static readonly int[] mInterval = new int[] { 1000, 250, 500, 125, 250, 125 };

        private readonly ButtonBase mButton;
        private readonly Brush mNormalBrush;
        private readonly DispatcherTimer mBlinkTimer = new DispatcherTimer();
        private ELedColors mLedState = ELedColors.LED_INACTIVE;
        private ELedColors mLedTarget = ELedColors.LED_INACTIVE;
        private int mCurrentSpeed;
        private int mCounter;
        private bool mIsOnHook = true;

        public ButtonSub(ButtonBase in_button)
        {
            mButton = in_button;
            mNormalBrush = in_button.Background;
            mBlinkTimer.Tick += new EventHandler(PerformBlink);
        }

        public ELedColors LedColor { get { return mLedState; } }
        public bool IsBlinking { get { return mBlinkTimer.IsEnabled; } }
        public bool IsOnHook { get { return mIsOnHook; } }

        public void StartBlink(ELedColors in_targetState, EBlinkCategory in_targetSpeed)
        {
            mBlinkTimer.Stop();
            mLedTarget = in_targetState;
            mCurrentSpeed = (int)in_targetSpeed;
            mCounter = 0;
            mBlinkTimer.Interval = TimeSpan.FromMilliseconds(mInterval[mCurrentSpeed]);
            // Starts from dark so the first tick lights the target colour.
            ShowLed(ELedColors.LED_INACTIVE);
            mBlinkTimer.Start();
        }

        public void StopBlink(ELedColors in_targetState)
        {
            mBlinkTimer.Stop();
            ShowLed(in_targetState);
        }

        public void SetOffHook() { mIsOnHook = false; }
        public void SetOnHook() { mIsOnHook = true; }

        private void PerformBlink(object sender, EventArgs e)
        {
            bool toggle = true;
            // Rates 1 and 3: two flashes then four dark ticks, as in IBaseControl.
            if (mCurrentSpeed == 1 || mCurrentSpeed == 3)
            {
                mCounter = (mCounter + 1) % 8;
                toggle = mCounter < 4;
            }
            ShowLed(toggle && mLedState != mLedTarget ? mLedTarget : ELedColors.LED_INACTIVE);
        }

        private void ShowLed(ELedColors in_state)
        {
            mLedState = in_state;
            if (in_state == ELedColors.LED_GREEN)
                mButton.Background = Brushes.LimeGreen;
            else if (in_state == ELedColors.LED_RED)
                mButton.Background = Brushes.Red;
            else
                mButton.Background = mNormalBrush;
        }
    }
}
