/*
 * A user control for entering a dotted four-part address: four three-character boxes sit between
 * dot labels, over a bordered text box and a window-colored label that form the frame. Key
 * handlers step focus between the fields: a '.' or a third typed digit moves forward once the
 * field is valid, while backspace at the start and the left or down arrow move back. IsIPValid is
 * the shared range check (first field 1 to 223, others 0 to 255); Leave and KeyUp use it to show
 * message GA00001 and clamp a bad value. The Text property joins or splits the four fields with
 * dots.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace VMA
{
	/// <summary>
	/// CIPTextBox displays an ip address by four text boxes.
	/// </summary>
	public class CIPTextBox : System.Windows.Forms.UserControl
	{
        #region member variables
		/// <summary>
		/// Range for the first field only; a first field of 0 or above 223 is rejected and clamped
		/// to one of these bounds.
		/// </summary>
		private const int IPFIELD1_START = 1;
		private const int IPFIELD1_END = 223;
		private const int IPFIELD_START = 0;
        private const int IPFIELD_END = 255;
        /// <summary>
        /// BACKSPACE and DOT are compared with KeyPress characters; the arrow and digit codes below
        /// are compared with KeyDown and KeyUp key values.
        /// </summary>
        private const int BACKSPACE = 8;
        private const int LEFTARROW = 37;
        private const int UPARROW = 38;
        private const int RIGHTARROW = 39;
        private const int DOWNARROW = 40;
        private const int DOT = 46;
        /// <summary>
        /// D0 to D9 are the top-row digit keys and NUMPAD0 to NUMPAD9 the keypad digits, so KeyUp
        /// reacts to both.
        /// </summary>
        private const int D0 = 48;
        private const int D9 = 57;
        private const int NUMPAD0 = 96;
        private const int NUMPAD9 = 105;

        private System.Windows.Forms.TextBox txtField1;
		private System.Windows.Forms.TextBox txtField4;
		private System.Windows.Forms.TextBox txtField3;
		private System.Windows.Forms.TextBox txtField2;
        private System.Windows.Forms.Label lblDot1;
        private System.Windows.Forms.Label lblDot3;
        private System.Windows.Forms.Label lblDot2;
        /// <summary>
        /// Added to Controls last, so it sits beneath the fields and dot labels and only its border
        /// shows around them.
        /// </summary>
        private System.Windows.Forms.TextBox tbIP;
		private System.Windows.Forms.Label lblOnTop;
        #endregion

        #region Properties
		/// <summary>
		/// To the caller the value of ip address is only valid when each field could properly display an ip address
		/// </summary>
        public override string Text
        {
            get
            {
                // Trimmed so that padding does not reach the joined result.
                string strText1 = txtField1.Text.Trim();
                string strText2 = txtField2.Text.Trim();
                string strText3 = txtField3.Text.Trim();
                string strText4 = txtField4.Text.Trim();

                // Each non-empty part is parsed and printed back to drop leading zeros, e.g. "010"
                // gives "10". If a parse throws, the parts already normalized keep their new value
                // and the rest keep their trimmed text.
                try
                {
                    if (strText1.Length != 0)
                    {
                        int iOne = Int32.Parse(strText1);
                        strText1 = iOne.ToString();
                    }

                    if (strText2.Length != 0)
                    {
                        int iTwo = Int32.Parse(strText2);
                        strText2 = iTwo.ToString();
                    }

                    if (strText3.Length != 0)
                    {
                        int iThree = Int32.Parse(strText3);
                        strText3 = iThree.ToString();
                    }
                    
                    if (strText4.Length != 0)
                    {
                        int iFour = Int32.Parse(strText4);
                        strText4 = iFour.ToString();
                    }
                }
                catch
                {
                }

                // The result always has three dots; empty fields give empty parts, e.g. "192", "",
                // "1", "" returns "192..1.", and all-empty fields return "...".
                return strText1 + "." + strText2 + "." + strText3 + "." + strText4;
            }
            set
            {
                // An empty string clears every field; value must not be null, since its Length is
                // read here outside the try.
                if (value.Length == 0)
                {
                    txtField1.Text = "";
                    txtField2.Text = "";
                    txtField3.Text = "";
                    txtField4.Text = "";

                    return;
                }

                StringBuilder sbValue = new StringBuilder();
                try
                {
                    txtField1.Text = value.Substring(0, value.IndexOf('.'));
                    sbValue = sbValue.Append(value.Substring(value.IndexOf('.') + 1));
                    txtField2.Text = sbValue.ToString().Substring(0, sbValue.ToString().IndexOf('.'));
                    sbValue = sbValue.Remove(0, sbValue.Length);
                    sbValue = sbValue.Append(value.Substring(txtField1.Text.Length + txtField2.Text.Length + 2));
                    txtField3.Text = sbValue.ToString(0, sbValue.ToString().IndexOf('.'));
                    txtField4.Text = value.Substring(value.LastIndexOf('.') + 1);
                }
                catch
                {
                    // With fewer than three dots IndexOf returns -1 and Substring throws, so
                    // fields set before the failure are cleared here too.
                    txtField1.Text = "";
                    txtField2.Text = "";
                    txtField3.Text = "";
                    txtField4.Text = "";
                }
            }
        }
        #endregion

        #region Initialize function
		/// <summary>
		/// Constructor
		/// </summary>
		public CIPTextBox()
		{
			InitializeComponent();
		}

        /// <summary>
        /// Every field sends MouseDown, Leave, KeyUp, KeyPress and KeyDown to the same handlers,
        /// which cast sender to TextBox. Only txtField1 keeps TabStop, so Tab enters the control at
        /// the first field and the others are reached through the key handlers or the mouse.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtField1 = new System.Windows.Forms.TextBox();
            this.txtField4 = new System.Windows.Forms.TextBox();
            this.txtField3 = new System.Windows.Forms.TextBox();
            this.txtField2 = new System.Windows.Forms.TextBox();
            this.lblDot1 = new System.Windows.Forms.Label();
            this.lblDot3 = new System.Windows.Forms.Label();
            this.lblDot2 = new System.Windows.Forms.Label();
            this.lblOnTop = new System.Windows.Forms.Label();
            this.tbIP = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // txtField1
            // 
            this.txtField1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtField1.Location = new System.Drawing.Point(3, 4);
            this.txtField1.MaxLength = 3;
            this.txtField1.Name = "txtField1";
            this.txtField1.Size = new System.Drawing.Size(32, 13);
            this.txtField1.TabIndex = 0;
            this.txtField1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtField1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MouseDown);
            this.txtField1.Leave += new System.EventHandler(this.Leave);
            this.txtField1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.KeyUp);
            this.txtField1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeyPress);
            this.txtField1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.KeyDown);
            // 
            // txtField4
            // 
            this.txtField4.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtField4.Location = new System.Drawing.Point(117, 4);
            this.txtField4.MaxLength = 3;
            this.txtField4.Name = "txtField4";
            this.txtField4.Size = new System.Drawing.Size(33, 13);
            this.txtField4.TabIndex = 6;
            this.txtField4.TabStop = false;
            this.txtField4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtField4.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MouseDown);
            this.txtField4.Leave += new System.EventHandler(this.Leave);
            this.txtField4.KeyUp += new System.Windows.Forms.KeyEventHandler(this.KeyUp);
            this.txtField4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeyPress);
            this.txtField4.KeyDown += new System.Windows.Forms.KeyEventHandler(this.KeyDown);
            // 
            // txtField3
            // 
            this.txtField3.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtField3.Location = new System.Drawing.Point(79, 4);
            this.txtField3.MaxLength = 3;
            this.txtField3.Name = "txtField3";
            this.txtField3.Size = new System.Drawing.Size(32, 13);
            this.txtField3.TabIndex = 4;
            this.txtField3.TabStop = false;
            this.txtField3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtField3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MouseDown);
            this.txtField3.Leave += new System.EventHandler(this.Leave);
            this.txtField3.KeyUp += new System.Windows.Forms.KeyEventHandler(this.KeyUp);
            this.txtField3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeyPress);
            this.txtField3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.KeyDown);
            // 
            // txtField2
            // 
            this.txtField2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtField2.Location = new System.Drawing.Point(41, 4);
            this.txtField2.MaxLength = 3;
            this.txtField2.Name = "txtField2";
            this.txtField2.Size = new System.Drawing.Size(32, 13);
            this.txtField2.TabIndex = 2;
            this.txtField2.TabStop = false;
            this.txtField2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtField2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MouseDown);
            this.txtField2.Leave += new System.EventHandler(this.Leave);
            this.txtField2.KeyUp += new System.Windows.Forms.KeyEventHandler(this.KeyUp);
            this.txtField2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeyPress);
            this.txtField2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.KeyDown);
            // 
            // lblDot1
            // 
            this.lblDot1.AutoSize = true;
            this.lblDot1.BackColor = System.Drawing.SystemColors.Window;
            this.lblDot1.Location = new System.Drawing.Point(34, 4);
            this.lblDot1.Name = "lblDot1";
            this.lblDot1.Size = new System.Drawing.Size(10, 13);
            this.lblDot1.TabIndex = 1;
            this.lblDot1.Text = ".";
            // 
            // lblDot3
            // 
            this.lblDot3.AutoSize = true;
            this.lblDot3.BackColor = System.Drawing.SystemColors.Window;
            this.lblDot3.Location = new System.Drawing.Point(110, 4);
            this.lblDot3.Name = "lblDot3";
            this.lblDot3.Size = new System.Drawing.Size(10, 13);
            this.lblDot3.TabIndex = 5;
            this.lblDot3.Text = ".";
            // 
            // lblDot2
            // 
            this.lblDot2.AutoSize = true;
            this.lblDot2.BackColor = System.Drawing.SystemColors.Window;
            this.lblDot2.Location = new System.Drawing.Point(72, 4);
            this.lblDot2.Name = "lblDot2";
            this.lblDot2.Size = new System.Drawing.Size(10, 13);
            this.lblDot2.TabIndex = 3;
            this.lblDot2.Text = ".";
            // 
            // lblOnTop
            // 
            this.lblOnTop.BackColor = System.Drawing.SystemColors.Window;
            this.lblOnTop.Location = new System.Drawing.Point(1, 2);
            this.lblOnTop.Name = "lblOnTop";
            this.lblOnTop.Size = new System.Drawing.Size(150, 16);
            this.lblOnTop.TabIndex = 0;
            // 
            // tbIP
            // 
            this.tbIP.BackColor = System.Drawing.SystemColors.Window;
            this.tbIP.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.tbIP.Location = new System.Drawing.Point(0, 1);
            this.tbIP.MaxLength = 1;
            this.tbIP.Name = "tbIP";
            this.tbIP.ShortcutsEnabled = false;
            this.tbIP.Size = new System.Drawing.Size(153, 20);
            this.tbIP.TabIndex = 0;
            this.tbIP.TabStop = false;
            this.tbIP.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // CIPTextBox
            // 
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.lblDot2);
            this.Controls.Add(this.lblDot3);
            this.Controls.Add(this.lblDot1);
            this.Controls.Add(this.txtField2);
            this.Controls.Add(this.txtField3);
            this.Controls.Add(this.txtField4);
            this.Controls.Add(this.txtField1);
            this.Controls.Add(this.lblOnTop);
            this.Controls.Add(this.tbIP);
            this.Name = "CIPTextBox";
            this.Size = new System.Drawing.Size(155, 24);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region private functions
		/// <summary>
		/// Check if ip is valid.
		/// </summary>
		/// <param name="current">the textbox which is current indicated</param>
		/// <returns>whether ip is valid</returns>
		private bool IsIPValid(TextBox current)
		{
            // Empty text fails here before parsing, because IsDigitInput alone would accept it.
            if (current.TextLength == 0 || !IsDigitInput(current.Text)) return false;

			int iValue;
			try
			{
				// The catch turns any parse failure into an invalid result instead of an
				// exception.
				iValue = Int32.Parse(current.Text);
			} 
			catch
			{
				return false;
			}

            // For example, "0" is valid in fields 2 to 4 but not in field 1, and "224" is rejected
            // only in field 1.
            if (((current != txtField1) && (iValue >= IPFIELD_START) && (iValue <= IPFIELD_END)) ||
                ((current == txtField1) && (iValue >= IPFIELD1_START) && (iValue <= IPFIELD1_END)))
            {
                return true;
            }
            return false;
		}

        /// <summary>  
        /// Function to check if input is numeric.
        /// </summary>
        /// <param name="text">Text which strings need to be checked.</param>
        /// <returns>whether every character is a digit</returns>
        private bool IsDigitInput(string text)
        {
            // Whitespace-only or empty text passes, since the loop then checks nothing; callers
            // that need content check length themselves.
            string strInput = text.Trim();

            foreach (char alphabet in strInput)
            {
                if (!Char.IsDigit(alphabet))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Focus the next textbox.
        /// </summary>
        /// <param name="current">the textbox which is current indicated</param>
        /// <returns>indicated textbox of the next field</returns>
        private TextBox FocusNext(TextBox current)
        {
            // The caret goes to the start of the next field; callers that move on after typing
            // also select its whole text so new digits replace it.
            if (current == txtField1)
            {
                txtField2.Focus();
                txtField2.SelectionStart = 0;
                return txtField2;
            }
            else if (current == txtField2)
            {
                txtField3.Focus();
                txtField3.SelectionStart = 0;
                return txtField3;
            }
            else if (current == txtField3)
            {
                txtField4.Focus();
                txtField4.SelectionStart = 0;
                return txtField4;
            }

            // No field follows txtField4, and any other control gives null, so callers check the
            // result before using it.
            return null;
        }

        /// <summary>
        /// Focus the previous textbox.
        /// </summary>
        /// <param name="current">the textbox which is current indicated</param>
        /// <returns>indicated textbox of the previous field</returns>
        private TextBox FocusPrev(TextBox current)
        {
            if (current == txtField2)
            {
                // The caret is put at the end of the previous field so further backspaces delete
                // from its last digit.
                txtField1.Focus();
                txtField1.SelectionStart = txtField1.TextLength;
                return txtField1;
            }
            else if (current == txtField3)
            {
                txtField2.Focus();
                txtField2.SelectionStart = txtField2.TextLength;
                return txtField2;
            }
            else if (current == txtField4)
            {
                txtField3.Focus();
                txtField3.SelectionStart = txtField3.TextLength;
                return txtField3;
            }

            // txtField1 has no previous field, so null is returned and focus stays.
            return null;
        }

        /// <summary>
		/// Procedure for textbox's KeyPress event.
		/// When user pressed '.', the focus will move to next field
		/// </summary>
		private void KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Only digits, '.' and backspace get through; every other character is marked handled
            // and never reaches the text.
            if (Char.IsDigit(e.KeyChar) || e.KeyChar == DOT || e.KeyChar == BACKSPACE)
            {
                if (e.KeyChar == DOT)
                {
                    // The dot is always swallowed, so it never becomes part of a field; it only
                    // moves focus, and only if the current field already holds a valid value, so
                    // '.' in an empty field does nothing.
                    e.Handled = true;

                    if (IsIPValid((TextBox)sender))
                    {
                        TextBox tbRet = FocusNext((TextBox)sender);
                        if (tbRet != null)
                        {
                            tbRet.SelectAll();
                        }
                    }
                }
                else if (e.KeyChar == BACKSPACE && ((TextBox)sender).SelectionLength == 0 && ((TextBox)sender).SelectionStart == 0)
                {
                    FocusPrev((TextBox)sender);
                }
            }
            else
            {
                e.Handled = true;
            }
        }

		/// <summary>
		/// Procedure for textboxes' KeyDown event.
		/// When user pressed '&lt;' or '↓', the focus will move to previous field.
		/// When user pressed '↑' or '&gt;', the focus will move to next field.
		/// </summary>
        private void KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Left or down moves back only when the caret is at the start; up or right moves on
            // only when it is past the last character, so arrows still move the caret within a
            // field.
            if ((e.KeyValue == LEFTARROW || e.KeyValue == DOWNARROW) && ((TextBox)sender).SelectionStart == 0)
            {
                FocusPrev((TextBox)sender);
            }
            else if (e.KeyValue == UPARROW || e.KeyValue == RIGHTARROW)
            {
                if (((TextBox)sender).SelectionStart == ((TextBox)sender).TextLength)
                {
                    FocusNext((TextBox)sender);
                }
            }
        }

		/// <summary>
		/// Procedure for textbox's Leave event.
		/// When there is something wrong in the textbox. an error message will be popped up.
		/// </summary>
		private void Leave(object sender, System.EventArgs e)
		{
			// An empty field is left alone; only non-empty text that fails the range check is
			// reported and replaced.
			if (!IsIPValid((TextBox)sender) && ((TextBox)sender).Text.Trim().Length != 0)
			{
                string strOld = ((TextBox)sender).Text;
                if ((TextBox)sender == txtField1)
                {
                    // The message gets the text as typed and the allowed range before the field is
                    // overwritten.
                    CErrorHandler.Instance.ShowGUIMsg("GA00001", strOld, IPFIELD1_START.ToString(), IPFIELD1_END.ToString());
                    try
                    {
                        // A first field that parses to 0 becomes "1" and any other bad value, e.g.
                        // "224", becomes "223"; text that cannot be parsed falls to the catch and
                        // also becomes "223".
                        if (Int32.Parse(strOld) == 0)
                        {
                            strOld = "0";
                            ((TextBox)sender).Text = IPFIELD1_START.ToString();
                        }
                        else
                        {
                            ((TextBox)sender).Text = IPFIELD1_END.ToString();
                        }
                    }
                    catch
                    {
                        ((TextBox)sender).Text = IPFIELD1_END.ToString();
                    }
                }
                else
                {
                    // The other fields can only fail by exceeding 255, e.g. "300", so they are
                    // clamped to "255".
                    CErrorHandler.Instance.ShowGUIMsg("GA00001", strOld, IPFIELD_START.ToString(), IPFIELD_END.ToString());
                    ((TextBox)sender).Text = IPFIELD_END.ToString();
                }
                ((TextBox)sender).Focus();
				((TextBox)sender).DeselectAll();
			}
		}

        /// <summary>
        /// Validates a field once three digits have been entered, so that out-of-range values are corrected,
        /// otherwise moves the focus to the next field.
        /// </summary>
        private void KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // The caret at position 3 means a three-digit field has just been filled, because
            // MaxLength is 3; shorter entries are checked only later by Leave.
            if (((TextBox)sender).SelectionStart != 3) return;

            //  Only react to digit keys.
            if ((e.KeyValue >= D0 && e.KeyValue <= D9) || (e.KeyValue >= NUMPAD0 && e.KeyValue <= NUMPAD9))
            {
                if (!IsIPValid((TextBox)sender))
                {
                    // Captured before the field is overwritten so the message shows the typed
                    // value; "000" in the first field is shown as "0" and replaced by "1", while
                    // other bad values there, e.g. "250", become "223".
                    string strOld = ((TextBox)sender).Text;
                    if ((TextBox)sender == txtField1)
                    {
                        string text = ((TextBox)sender).Text;
                        if (text == "000")
                        {
                            strOld = "0";
                            ((TextBox)sender).Text = IPFIELD1_START.ToString();
                        }
                        else
                        {
                            ((TextBox)sender).Text = IPFIELD1_END.ToString();
                        }
                        CErrorHandler.Instance.ShowGUIMsg("GA00001", strOld, IPFIELD1_START.ToString(), IPFIELD1_END.ToString());
                    }
                    else
                    {
                        ((TextBox)sender).Text = IPFIELD_END.ToString();
                        // In fields 2 to 4 a full entry such as "256" is clamped to "255" before
                        // the message.
                        CErrorHandler.Instance.ShowGUIMsg("GA00001", strOld, IPFIELD_START.ToString(), IPFIELD_END.ToString());
                    }
                    ((TextBox)sender).Focus();
                    ((TextBox)sender).DeselectAll();
                }
                else
                {
                    // A valid full entry jumps to the next field with its text selected, so "192"
                    // typed in field 1 continues straight into field 2; after field 4 focus stays.
                    TextBox tbRet = FocusNext((TextBox)sender);
                    if (tbRet != null)
                    {
                        tbRet.SelectAll();
                    }
                }
            }
        }

        /// <summary>
		/// Procedure for textbox's MouseDown event.
		/// When user right clicks in the textbox and the clipboard holds non-numeric text, the clipboard is cleared.
		/// </summary>
		private void MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
            // On a right click, clipboard text that is not all digits is cleared, so a paste that
            // follows finds no text; this clears the clipboard for the whole session, not only for
            // this control. Digits with surrounding spaces, e.g. " 12 ", still pass because
            // IsDigitInput trims.
            if (e.Button == MouseButtons.Right && Clipboard.ContainsText() && !IsDigitInput(Clipboard.GetText()))
			{
				Clipboard.Clear();
			}
		}
        #endregion
    }
}
