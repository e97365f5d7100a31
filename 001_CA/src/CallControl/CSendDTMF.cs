using System;
using System.Windows.Forms;

namespace CA.CallControl
{
    /// <summary>
    /// Send tones (DTMF) on a talking call: each key pressed, or the digits typed and sent, go
    /// to the call through setDTMFParam.
    /// </summary>
    public partial class CSendDTMF : Components.CForm.CABaseForm
    {
        /// <summary>Digits to send with the next setDTMFParam.</summary>
        public string strDigitToSent = string.Empty;

        /// <summary>Raised for each group of digits to send; the digits are in strDigitToSent.</summary>
        public event EventHandler setDTMFParam;

        public CSendDTMF()
        {
            InitializeComponent();
        }

        /// <summary>Only the tone characters 0-9, * and # are sent.</summary>
        private static string FilterDigits(string strText)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            foreach (char c in strText)
            {
                if (char.IsDigit(c) || c == '*' || c == '#')
                    sb.Append(c);
            }
            return sb.ToString();
        }

        private void SendDigits(string strDigits)
        {
            strDigits = FilterDigits(strDigits);
            if (string.IsNullOrEmpty(strDigits))
                return;
            this.strDigitToSent = strDigits;
            if (setDTMFParam != null)
            {
                setDTMFParam(this, EventArgs.Empty);
            }
        }

        /// <summary>A key of the pad sends its tone at once (the box keeps only the digits typed for Send).</summary>
        private void Key_Click(object sender, EventArgs e)
        {
            string strKey = ((Button)sender).Text;
            SendDigits(strKey);
        }

        /// <summary>Sends the digits typed in the box.</summary>
        private void btnSend_Click(object sender, EventArgs e)
        {
            SendDigits(this.txtDigits.Text);
            this.txtDigits.Clear();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
