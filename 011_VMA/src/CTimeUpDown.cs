using System;
using System.Linq;
using System.Windows.Forms;

namespace VMA
{
    /// <summary>
    /// Up-down box for hours and minutes: a time of day (00:00 to 23:59) shown in CustomFormat,
    /// or, after SetMaxTime, a duration up to that maximum ("Default" format hh:mm). The arrows
    /// step the hours when the caret is before the colon and the minutes after it; typed text is
    /// taken when the box is validated. ValueChanged is raised whenever the time changes.
    /// </summary>
    public class CTimeUpDown : UpDownBase
    {
        private const int MINUTES_OF_DAY = 1440;
        private const string DEFAULT_FORMAT = "Default";

        private int m_iHour;
        private int m_iMinute;
        private int m_iMaxHour = 23;
        private int m_iMaxMinute = 59;
        private string m_strFormat = DEFAULT_FORMAT;

        public event EventHandler ValueChanged;

        public CTimeUpDown()
        {
            UpdateEditText();
        }

        public string CustomFormat
        {
            get { return m_strFormat; }
            set
            {
                m_strFormat = value;
                UpdateEditText();
            }
        }

        public int Hour
        {
            get { return m_iHour; }
            set { SetValue(value, m_iMinute); }
        }

        public int Minute
        {
            get { return m_iMinute; }
            set { SetValue(m_iHour, value); }
        }

        /// <summary>
        /// Minutes since 00:00. An end time (isEnd) of 00:00 is the end of the day and reads 1440.
        /// </summary>
        public int Value(bool isEnd)
        {
            int value = GetTime();
            return (isEnd && value == 0) ? MINUTES_OF_DAY : value;
        }

        /// <summary>
        /// The hour (minutePart false) or the minute (true) of this time moved by the given
        /// minutes, round the clock: 00:00 less one minute is 23:59.
        /// </summary>
        public int AddMinutes(int minutes, bool minutePart)
        {
            int value = ((GetTime() + minutes) % MINUTES_OF_DAY + MINUTES_OF_DAY) % MINUTES_OF_DAY;
            return minutePart ? value % 60 : value / 60;
        }

        /// <summary>
        /// Sets the time; a time of day of 24:00 is 00:00, anything past the maximum is the
        /// maximum.
        /// </summary>
        public void SetValue(int hour, int minute)
        {
            int value = Math.Max(0, hour * 60 + minute);
            if (m_iMaxHour < 24)
            {
                value %= MINUTES_OF_DAY;
            }
            value = Math.Min(value, m_iMaxHour * 60 + m_iMaxMinute);
            bool changed = (value != GetTime());
            m_iHour = value / 60;
            m_iMinute = value % 60;
            UpdateEditText();
            if (changed && ValueChanged != null)
            {
                ValueChanged(this, EventArgs.Empty);
            }
        }

        public void SetMaxTime(int hour, int minute)
        {
            m_iMaxHour = hour;
            m_iMaxMinute = minute;
        }

        /// <summary>
        /// Sets the time from minutes.
        /// </summary>
        public void SetTime(ushort minutes)
        {
            SetValue(minutes / 60, minutes % 60);
        }

        /// <summary>
        /// The time in minutes.
        /// </summary>
        public int GetTime()
        {
            return m_iHour * 60 + m_iMinute;
        }

        public override void UpButton()
        {
            Step(1);
        }

        public override void DownButton()
        {
            Step(-1);
        }

        private void Step(int direction)
        {
            if (UserEdit)
            {
                ValidateEditText();
            }
            TextBox edit = Controls.OfType<TextBox>().FirstOrDefault();
            bool minutes = (edit != null) && (edit.SelectionStart > Text.IndexOf(':'));
            int value = GetTime() + direction * (minutes ? 1 : 60);
            int max = m_iMaxHour * 60 + m_iMaxMinute;
            // Steps go round: past the maximum to 00:00, below 00:00 to the maximum.
            value = (value > max) ? 0 : (value < 0) ? max : value;
            SetValue(value / 60, value % 60);
        }

        protected override void UpdateEditText()
        {
            ChangingText = true;
            if (m_strFormat == DEFAULT_FORMAT || m_iMaxHour >= 24)
            {
                Text = string.Format("{0:D2}:{1:D2}", m_iHour, m_iMinute);
            }
            else
            {
                Text = DateTime.Today.AddMinutes(GetTime()).ToString(m_strFormat);
            }
        }

        /// <summary>
        /// Takes typed "h:mm"; text that is no time puts the current time back.
        /// </summary>
        protected override void ValidateEditText()
        {
            string[] parts = Text.Split(':');
            int hour, minute;
            if (parts.Length == 2 && int.TryParse(parts[0], out hour) && int.TryParse(parts[1], out minute) && minute < 60)
            {
                SetValue(hour, minute);
            }
            UpdateEditText();
        }
    }
}
