/*
 * Builds an IPv4 address entry control from four three-character sub boxes separated by dot
 * labels, with the control itself drawing the border around them. The Text property joins the four
 * fields into one dotted string when read and splits a dotted string back into them when set. Key
 * handlers move focus and the caret between neighbouring fields. The first field must hold 1 to
 * 223 and the others 0 to 255. Leave, KeyUp and CheckValidIPTextBoxValue each replace an
 * out-of-range value with a limit and show a warning. The shared colour fields and isHover are
 * read by Drawing, which runs after every paint message and on mouse movement, so the border and
 * child colours follow them.
 */
using Components.CDialog;
using Components.CForm;
using LanguageController;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace Components.CIPTextBox
{
    /// <summary>
    /// Holds the four CIPSubTextBox fields as children, so Text, Focused and the border are all
    /// built from those children.
    /// </summary>
    public class CIPTextBox : UserControl
    {
        #region Variable

        // The four IP fields and the dots between them
        private CIPSubTextBox txtField1;
        /// <summary>
        /// On screen the fields run 1, 2, 3, 4 from left to right at x = 3, 44, 85, 126, each 31
        /// pixels wide. Declaration order does not matter, because every handler tells the fields
        /// apart by reference comparison.
        /// </summary>
        private CIPSubTextBox txtField4;
        private CIPSubTextBox txtField3;
        private CIPSubTextBox txtField2;
        /// <summary>
        /// The dot labels sit at x = 34, 75 and 116, filling the 10-pixel gaps between the fields.
        /// </summary>
        private Label lblDot1;
        private Label lblDot3;
        private Label lblDot2;

        // The text/label Color
        private Color _cForeColor = Color.FromArgb(255, 255, 255);

        // The BackColor of the textbox
        private Color _cBackColor = Color.FromArgb(0, 0, 0);

        //The text/lable color
        private Color _cColorLabel = Color.FromArgb(255, 255, 255);

        // The border color
        private Color _cBorderColor = Color.FromArgb(110, 110, 110);

        // The border color when hovering
        private Color _cHoverColor = Color.FromArgb(120, 120, 120);

        // Variable to set it as hover
        bool isHover = false;

        // To set the text box correct IP message
        private static string MBX_IP = LanguageControllerMain.GetInstance.GetText("IP");

        // Event IPTextChange
        public event EventHandler IPTextChanged;

        #endregion

        #region Property

        // Getter and Setter of BackColor Property
        public Color CBackColor
        {
            get { return _cBackColor; }
            set 
            {
                _cBackColor = value;
                // Also pushes the colour into the base control so areas not covered by a field
                // match; Drawing copies it to the fields.
                base.BackColor = _cBackColor;
                // Invalidate causes a paint message, which WndProc follows with Drawing, so the
                // border and the child colours pick up the new value.
                Invalidate();
            }
        }

        // Getter and Setter of ColorLabel Property
        public Color CColorLabel 
        {
            get { return _cColorLabel; }
            set 
            {
                _cColorLabel = value;
                // The dots receive this colour only inside Drawing, so Invalidate is what makes
                // the change visible.
                Invalidate();
            }
        }

        // Getter and Setter of BorderColor Property
        public Color CBorderColor 
        {
            get { return _cBorderColor; }
            set 
            {
                _cBorderColor = value;
                Invalidate();
            }
        }

        // Getter and Setter of ForeColor Property
        public Color CForeColor 
        {
            get { return _cForeColor; }
            set 
            {
                _cForeColor = value;
                base.ForeColor = _cForeColor;
                Invalidate();
            }
        }

        // Getter and Setter of HoverColor Property
        public Color CHoverColor 
        {
            get { return _cHoverColor; }
            set 
            {
                _cHoverColor = value;
                Invalidate();
            }
        }

        // Getter and Setter to set the CIPTextBox as hover 
        public bool CGetHover
        {
            get { return isHover; }
            set 
            { 
                // Lets outside code force the hover border, but any later mouse move or leave over
                // the control overwrites isHover.
                isHover = value;
                Invalidate();
            }
        }

        // Getter and Setter of Text
        public override string Text
        {
            get
            {
                // Each part is trimmed, and a part made only of digits is reparsed to drop leading
                // zeros, e.g. "010" becomes "10". An empty or non-digit part is returned as typed,
                // so an empty control reads "...".
                string result1 = txtField1.Text.Trim();
                string result2 = txtField2.Text.Trim();
                string result3 = txtField3.Text.Trim();
                string result4 = txtField4.Text.Trim();

                if (result1.Length > 0 && IsDigitInput(result1))
                {
                    result1 = Int32.Parse(txtField1.Text).ToString();
                }
                if (result2.Length > 0 && IsDigitInput(result2))
                {
                    result2 = Int32.Parse(txtField2.Text).ToString();
                }
                if (result3.Length > 0 && IsDigitInput(result3))
                {
                    result3 = Int32.Parse(txtField3.Text).ToString();
                }
                if (result4.Length > 0 && IsDigitInput(result4))
                {
                    result4 = Int32.Parse(txtField4.Text).ToString();
                }

                // Always yields exactly three dots, even when some parts are empty.
                return result1 + "." + result2 + "." + result3 + "." + result4;
            }
            set
            {
                // An empty string, or any string rejected by ValidSetText, clears all four fields.
                if (value.Length == 0 || !ValidSetText(value))
                {
                    txtField1.Text = "";
                    txtField2.Text = "";
                    txtField3.Text = "";
                    txtField4.Text = "";
                }
                else
                {
                    StringBuilder str = new StringBuilder();
                    txtField1.Text = value.Substring(0, value.IndexOf('.'));
                    str = str.Append(value.Substring(value.IndexOf('.') + 1));

                    txtField2.Text = (str.ToString()).Substring(0, (str.ToString()).IndexOf('.'));
                    str = str.Remove(0, str.Length);
                    // Skips the first two parts plus both of their dots (3 + 3 + 2 = 8
                    // characters), leaving "0.1" in the example, so field 3 gets "0". Field 4
                    // takes what follows the last dot, "1". Each assignment that changes a field
                    // raises its TextChanged, so IPTextChanged can fire once per changed field.
                    str = str.Append(value.Substring(txtField1.Text.Length + txtField2.Text.Length + 2));

                    txtField3.Text = str.ToString(0, (str.ToString()).IndexOf('.'));
                    txtField4.Text = value.Substring(value.LastIndexOf('.') + 1);
                }
            }
        }

        #endregion
       
        #region Constructor

        public CIPTextBox()
        {
            InitializeComponent();

            // Applies the default text colour to the control as soon as it is built.
            this.ForeColor = _cForeColor;      
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// All four fields send TextChanged, the three key events, Leave and mouse events to shared
        /// handlers. The dot labels send their mouse events to the same hover handlers, so pointing
        /// at a dot keeps the border highlighted. Only field 1 keeps TabStop, so tabbing into the
        /// control lands on the first field. After that, arrows, the dot key and backspace move
        /// between fields.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblDot1 = new Label();
            this.lblDot3 = new Label();
            this.lblDot2 = new Label();
            this.txtField2 = new CIPSubTextBox();
            this.txtField3 = new CIPSubTextBox();
            this.txtField4 = new CIPSubTextBox();
            this.txtField1 = new CIPSubTextBox();
            this.SuspendLayout();
            // 
            // lblDot1
            // 
            this.lblDot1.AutoSize = true;
            this.lblDot1.BackColor = Color.Transparent;
            this.lblDot1.ForeColor = SystemColors.Window;
            this.lblDot1.Location = new Point(34, 3);
            this.lblDot1.Name = "lblDot1";
            this.lblDot1.Size = new Size(10, 15);
            this.lblDot1.TabIndex = 5;
            this.lblDot1.Text = ".";
            this.lblDot1.MouseLeave += new EventHandler(this.txtField_MouseLeave);
            this.lblDot1.MouseMove += new MouseEventHandler(this.txtField4_MouseMove);
            // 
            // lblDot3
            // 
            this.lblDot3.AutoSize = true;
            this.lblDot3.BackColor = Color.Transparent;
            this.lblDot3.ForeColor = SystemColors.Window;
            this.lblDot3.Location = new Point(116, 3);
            this.lblDot3.Name = "lblDot3";
            this.lblDot3.Size = new Size(10, 15);
            this.lblDot3.TabIndex = 7;
            this.lblDot3.Text = ".";
            this.lblDot3.MouseLeave += new EventHandler(this.txtField_MouseLeave);
            this.lblDot3.MouseMove += new MouseEventHandler(this.txtField4_MouseMove);
            // 
            // lblDot2
            // 
            this.lblDot2.AutoSize = true;
            this.lblDot2.BackColor = Color.Transparent;
            this.lblDot2.ForeColor = SystemColors.Window;
            this.lblDot2.Location = new Point(75, 3);
            this.lblDot2.Name = "lblDot2";
            this.lblDot2.Size = new Size(10, 15);
            this.lblDot2.TabIndex = 8;
            this.lblDot2.Text = ".";
            this.lblDot2.MouseLeave += new EventHandler(this.txtField_MouseLeave);
            this.lblDot2.MouseMove += new MouseEventHandler(this.txtField4_MouseMove);
            // 
            // txtField2
            // 
            this.txtField2.BackColor = Color.Black;
            this.txtField2.BorderStyle = BorderStyle.None;
            this.txtField2.ForeColor = _cForeColor;
            this.txtField2.Location = new Point(44, 3);
            this.txtField2.MaxLength = 3;
            this.txtField2.Name = "txtField2";
            this.txtField2.Size = new Size(31, 14);
            this.txtField2.TabIndex = 1;
            this.txtField2.TabStop = false;
            this.txtField2.TextAlign = HorizontalAlignment.Center;
            this.txtField2.TextChanged += new EventHandler(this.txtField_TextChanged);
            this.txtField2.KeyDown += new KeyEventHandler(this.KeyDown);
            this.txtField2.KeyPress += new KeyPressEventHandler(this.KeyPress);
            this.txtField2.KeyUp += new KeyEventHandler(this.KeyUp);
            this.txtField2.Leave += new EventHandler(this.Leave);
            this.txtField2.MouseLeave += new EventHandler(this.txtField_MouseLeave);
            this.txtField2.MouseMove += new MouseEventHandler(this.txtField4_MouseMove);
            // 
            // txtField3
            // 
            this.txtField3.BackColor = Color.Black;
            this.txtField3.BorderStyle = BorderStyle.None;
            this.txtField3.ForeColor = _cForeColor;
            this.txtField3.Location = new Point(85, 3);
            this.txtField3.MaxLength = 3;
            this.txtField3.Name = "txtField3";
            this.txtField3.Size = new Size(31, 14);
            this.txtField3.TabIndex = 2;
            this.txtField3.TabStop = false;
            this.txtField3.TextAlign = HorizontalAlignment.Center;
            this.txtField3.TextChanged += new EventHandler(this.txtField_TextChanged);
            this.txtField3.KeyDown += new KeyEventHandler(this.KeyDown);
            this.txtField3.KeyPress += new KeyPressEventHandler(this.KeyPress);
            this.txtField3.KeyUp += new KeyEventHandler(this.KeyUp);
            this.txtField3.Leave += new EventHandler(this.Leave);
            this.txtField3.MouseLeave += new EventHandler(this.txtField_MouseLeave);
            this.txtField3.MouseMove += new MouseEventHandler(this.txtField4_MouseMove);
            // 
            // txtField4
            // 
            this.txtField4.BackColor = Color.Black;
            this.txtField4.BorderStyle = BorderStyle.None;
            this.txtField4.ForeColor = _cForeColor;
            this.txtField4.Location = new Point(126, 3);
            this.txtField4.MaxLength = 3;
            this.txtField4.Name = "txtField4";
            this.txtField4.Size = new Size(31, 14);
            this.txtField4.TabIndex = 3;
            this.txtField4.TabStop = false;
            this.txtField4.TextAlign = HorizontalAlignment.Center;
            this.txtField4.TextChanged += new EventHandler(this.txtField_TextChanged);
            this.txtField4.KeyDown += new KeyEventHandler(this.KeyDown);
            this.txtField4.KeyPress += new KeyPressEventHandler(this.KeyPress);
            this.txtField4.KeyUp += new KeyEventHandler(this.KeyUp);
            this.txtField4.Leave += new EventHandler(this.Leave);
            this.txtField4.MouseLeave += new EventHandler(this.txtField_MouseLeave);
            this.txtField4.MouseMove += new MouseEventHandler(this.txtField4_MouseMove);
            // 
            // txtField1
            // 
            this.txtField1.BackColor = Color.Black;
            this.txtField1.BorderStyle = BorderStyle.None;
            this.txtField1.ForeColor = _cForeColor;
            this.txtField1.Location = new Point(3, 3);
            this.txtField1.MaxLength = 3;
            this.txtField1.Name = "txtField1";
            this.txtField1.Size = new Size(31, 14);
            this.txtField1.TabIndex = 0;
            this.txtField1.TextAlign = HorizontalAlignment.Center;
            this.txtField1.TextChanged += new EventHandler(this.txtField_TextChanged);
            this.txtField1.KeyDown += new KeyEventHandler(this.KeyDown);
            this.txtField1.KeyPress += new KeyPressEventHandler(this.KeyPress);
            this.txtField1.KeyUp += new KeyEventHandler(this.KeyUp);
            this.txtField1.Leave += new EventHandler(this.Leave);
            this.txtField1.MouseLeave += new EventHandler(this.txtField_MouseLeave);
            this.txtField1.MouseMove += new MouseEventHandler(this.txtField4_MouseMove);
            // 
            // CIPTextBox
            // 
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.lblDot2);
            this.Controls.Add(this.lblDot3);
            this.Controls.Add(this.lblDot1);
            this.Controls.Add(this.txtField2);
            this.Controls.Add(this.txtField3);
            this.Controls.Add(this.txtField4);
            this.Controls.Add(this.txtField1);
            this.Font = new Font(CABaseForm.FontType, 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Name = "CIPTextBox";
            this.Size = new Size(160, 23);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
                
        #region Event handler

        /// <summary>
        /// Forwards a change in any field as a single control-level event, with this control as the
        /// sender.
        /// </summary>
        private void txtField_TextChanged(object sender, EventArgs e)
        {
            if (IPTextChanged != null)
            {
                IPTextChanged(this, new EventArgs());
            }
        }

        // Check whether the value of an IP field is in range
        private bool IsIPValid(System.Windows.Forms.TextBox current)
        {
            // Empty, non-digit or blank fields are invalid. Otherwise the first field must be 1 to
            // 223 and the others 0 to 255. For example, "224" fails in field 1 but "0" passes in
            // field 2.
            if (current.TextLength == 0)
            {
                return false;
            }

            // The second test catches whitespace-only text. IsDigitInput accepts that text because
            // its trimmed form is empty.
            if (!IsDigitInput(current.Text) || current.Text.Trim().Length == 0)
            {
                return false;
            }

            int num = int.Parse(current.Text.Trim());
            if (current == txtField1)
            {
                if ((num > 0) && (num <= 223))
                {
                    return true;
                }
            }
            else
            {
                if ((num >= 0) && (num <= 255))
                {
                    return true;
                }
            }

            return false;
        }

        // To Check the digit input text box
        private bool IsDigitInput(string text)
        {
            // Every character of the trimmed text must be an ASCII digit. An empty or
            // whitespace-only string returns true, so callers check the length themselves.
            string str = text.Trim();
            string no = "0123456789";

            foreach (char ch in str)
            {
                if (!(no.Contains(ch.ToString())))
                {
                    return false;
                }
            }
            return true;
        }

        // To set the next focus of IP textbox
        private TextBox FocusNext(System.Windows.Forms.TextBox current)
        {
            // Moves focus one field to the right with the caret at the start and returns that
            // field. It returns null for field 4, which has no field after it.
            if (current == txtField1)
            {
                this.txtField2.Focus();
                this.txtField2.SelectionStart = 0;
                return this.txtField2;
            }
            
            if (current == txtField2)
            {
                this.txtField3.Focus();
                this.txtField3.SelectionStart = 0;
                return this.txtField3;
            }
            
            if (current == txtField3)
            {
                this.txtField4.Focus();
                this.txtField4.SelectionStart = 0;
                return this.txtField4;
            }
            return null;
        }

        // To set the previous focus of IP textbox
        private TextBox FocusPrev(System.Windows.Forms.TextBox current)
        {
            // Moves focus one field to the left with the caret at the end, so backspace or Left
            // continues from the last digit. It returns null for field 1.
            if (current == txtField2)
            {
                this.txtField1.Focus();
                this.txtField1.SelectionStart = this.txtField1.TextLength;
                return this.txtField1;
            }
            
            if (current == txtField3)
            {
                this.txtField2.Focus();
                this.txtField2.SelectionStart = this.txtField2.TextLength;
                return this.txtField2;
            }
            
            if (current == txtField4)
            {
                this.txtField3.Focus();
                this.txtField3.SelectionStart = this.txtField3.TextLength;
                return this.txtField3;
            }
            return null;
        }

        // To check the key pressed is valid
        private void KeyPress(object sender, KeyPressEventArgs e)
        {
            // Lets through ASCII digits, control characters such as backspace, and '.'. Every
            // other key is marked handled, so it never reaches the field.
            string no = "0123456789";
            if ((no.Contains(e.KeyChar.ToString())) || (char.IsControl(e.KeyChar)) || (e.KeyChar == '.'))
            {
                if (e.KeyChar == '.')
                {
                    // The dot is never inserted. It only advances focus, and only when the current
                    // field already holds a valid value with nothing selected. The next field's
                    // text is then selected, so typing replaces it.
                    e.Handled = true;
                    if (IsIPValid((System.Windows.Forms.TextBox)sender) && ((System.Windows.Forms.TextBox)sender).SelectionLength == 0)
                    {
                        TextBox textBox = FocusNext((System.Windows.Forms.TextBox)sender);
                        if (textBox != null)
                        {
                            textBox.SelectAll();
                        }
                    }
                    return;
                }
                else if (e.KeyChar == 8)
                {
                    // Backspace (character 8) with the caret at the very start and no selection
                    // jumps to the end of the previous field.
                    if (((System.Windows.Forms.TextBox)sender).SelectionLength == 0 && ((System.Windows.Forms.TextBox)sender).SelectionStart == 0)
                    {
                        FocusPrev((System.Windows.Forms.TextBox)sender);
                        return;
                    }
                }
            }
            else
            {
                e.Handled = true;
            }
        }

        // Key pressed event handler
        private void KeyDown(object sender, KeyEventArgs e)
        {
            // Virtual-key codes 37 and 40 are Left and Down, which move back when the caret is at
            // the start. Codes 38 and 39 are Up and Right, which move forward when the caret is at
            // the end.
            if ((e.KeyValue == 37) || (e.KeyValue == 40))
            {
                if (((System.Windows.Forms.TextBox)sender).SelectionStart == 0)
                {
                    FocusPrev((System.Windows.Forms.TextBox)sender);
                    return;
                }
            }
            
            if ((e.KeyValue == 38) || (e.KeyValue == 39))
            {
                if (((System.Windows.Forms.TextBox)sender).SelectionStart == ((System.Windows.Forms.TextBox)sender).TextLength)
                {
                    FocusNext((System.Windows.Forms.TextBox)sender);
                    return;
                }
            }
        }

        // textbox Leave event to check whether the focus is leaving
        private void Leave(object sender, EventArgs e)
        {
            // Acts only when a non-empty field loses focus while holding an out-of-range or
            // non-digit value. It shows a warning, replaces the value with a limit and takes focus
            // back.
            if (!(IsIPValid((System.Windows.Forms.TextBox)sender)) && ((System.Windows.Forms.TextBox)sender).TextLength != 0)
            {
                // FormKC normalization turns compatibility characters such as full-width digits
                // into ASCII before TryParse reads them.
                string results = ((System.Windows.Forms.TextBox)sender).Text.Normalize(NormalizationForm.FormKC);

                if ((System.Windows.Forms.TextBox)sender == txtField1)
                {
                    CMessageBox.GetInstances().showMsg(LanguageControllerMain.GetInstance.GetText("Please specify a value between 1 and 223", LanguageDataManager.AvailableCategory.Menu), CMessageBox.buttontype.OKOnly, "Communication Assistant", CMessageBox.iconType.Warning);

                    int parsed;
                    // Only a value that parses to zero becomes "1". Anything else, such as "300"
                    // or text that does not parse, becomes "223".
                    if (Int32.TryParse(results, out parsed) && parsed == 0)
                    {
                        ((System.Windows.Forms.TextBox)sender).Text = "1";
                    }
                    else
                    {
                        ((System.Windows.Forms.TextBox)sender).Text = "223";
                    }
                }
                else
                {
                    // In fields 2 to 4 every invalid value becomes "255", since the only way out
                    // of range is above 255.
                    CMessageBox.GetInstances().showMsg(LanguageControllerMain.GetInstance.GetText("Please specify a value between 0 and 255", LanguageDataManager.AvailableCategory.Menu), CMessageBox.buttontype.OKOnly, "Communication Assistant", CMessageBox.iconType.Warning);
                    ((System.Windows.Forms.TextBox)sender).Text = "255";
                }

                ((System.Windows.Forms.TextBox)sender).Focus();
                ((System.Windows.Forms.TextBox)sender).DeselectAll();
            }
        }

        // The key released event handler
        private void KeyUp(object sender, KeyEventArgs e)
        {
            // Runs once the caret reaches position 3, the MaxLength, which normally happens right
            // after the third character is typed.
            if (((System.Windows.Forms.TextBox)sender).SelectionStart == 3)
            {
                // Key values 48 to 57 are the top-row digits and 96 to 105 the keypad digits.
                // Arrow keys or backspace with the caret at 3 do nothing here.
                if (((e.KeyValue > 47) && (e.KeyValue < 58)) || ((e.KeyValue > 95) && (e.KeyValue < 106)))
                {
                    if (!IsIPValid((System.Windows.Forms.TextBox)sender))
                    {
                        string temp = ((System.Windows.Forms.TextBox)sender).Text;
                        if ((System.Windows.Forms.TextBox)sender == txtField1)
                        {
                            // Field 1 turns "000" into "1" and any other invalid three-character
                            // value, e.g. "224" or "999", into "223".
                            if (temp == "000")
                            {
                                ((System.Windows.Forms.TextBox)sender).Text = "1";
                            }
                            else
                            {
                                ((System.Windows.Forms.TextBox)sender).Text = "223";
                            }

                            CMessageBox.GetInstances().showMsg(LanguageControllerMain.GetInstance.GetText("Please specify a value between 1 and 223", LanguageDataManager.AvailableCategory.Menu), CMessageBox.buttontype.OKOnly, "IP", CMessageBox.iconType.Warning);
                        }
                        else
                        {
                            ((System.Windows.Forms.TextBox)sender).Text = "255";
                            CMessageBox.GetInstances().showMsg(LanguageControllerMain.GetInstance.GetText("Please specify a value between 0 and 255", LanguageDataManager.AvailableCategory.Menu), CMessageBox.buttontype.OKOnly, "IP", CMessageBox.iconType.Warning);
                        }

                        ((System.Windows.Forms.TextBox)sender).Focus();
                        ((System.Windows.Forms.TextBox)sender).DeselectAll();
                        return;
                    }

                    // A valid three-digit value moves on automatically. For example, typing "192"
                    // in field 1 selects field 2. Field 4 yields null, so the caret stays where it
                    // is.
                    TextBox textBox = FocusNext(sender as TextBox);
                    if (textBox != null)
                    {
                        textBox.SelectAll();
                        return;
                    }
                }
            }
        }
        #endregion

        // The check the focus of the IP
        public override bool Focused
        {
            get
            {
                // The control counts as focused whenever any of its four fields has focus.
                if (txtField1.Focused || txtField2.Focused || txtField3.Focused || txtField4.Focused)
                {
                    return true;
                }

                return false;
            }
        }

        // Check the Text is Valid
        private bool ValidSetText(string Text)
        {
            bool strResult = true;

            if (Text != null)
            {
                string[] strValue = Text.Split('.');

                if (strValue.Length == 4)
                {
                    int nValue = 0;

                    for (int index = 0; index < strValue.Length; index++)
                    {
                        // Empty or blank parts are skipped and accepted, so "1..2.3" passes and
                        // the Text setter leaves field 2 empty.
                        if (strValue[index] != null && strValue[index].Trim() != "")
                        {
                            if (IsDigitInput(strValue[index]) == false)
                            {
                                strResult = false;
                                break;
                            }

                            nValue = Int32.Parse(strValue[index].Trim());

                            if ((index == 0 && (nValue < 1 || nValue > 223)) || (index != 0 && (nValue < 0 || nValue > 255)))
                            {
                                strResult = false;
                                break;
                            }
                        }
                    }
                }
                else
                {
                    strResult = false;
                }
            }

            return strResult;
        }

        // Check the valid ip value when Connect button Clicked
        public bool CheckValidIPTextBoxValue()
        {
            // If invalid, Show Message and set Textbox to its minimum or maximum
            if (false == IsIPValid(txtField1) && txtField1.Text != "")
            {
                // The fields are checked left to right. The first non-empty invalid field is
                // replaced with a limit, warned about, and false is returned without looking
                // further. With several bad fields, each call corrects only one of them.
                string str = txtField1.Text.Trim().Normalize(NormalizationForm.FormKC);

                int parsed;
                if (Int32.TryParse(str, out parsed) && parsed == 0)
                {
                    txtField1.Text = "1";
                }
                else
                {
                    txtField1.Text = "223";
                }

                CMessageBox.GetInstances().showMsg(LanguageControllerMain.GetInstance.GetText("Please specify a value between 1 and 223", LanguageDataManager.AvailableCategory.Menu), CMessageBox.buttontype.OKOnly, "IP", CMessageBox.iconType.Warning);
                return false;
            }

            // If invalid, Show Message and set Textbox to its maximum
            if (false == IsIPValid(txtField2) && txtField2.Text != "")
            {
                txtField2.Text = "255";
                CMessageBox.GetInstances().showMsg(LanguageControllerMain.GetInstance.GetText("Please specify a value between 0 and 255", LanguageDataManager.AvailableCategory.Menu), CMessageBox.buttontype.OKOnly, "IP", CMessageBox.iconType.Warning);
                return false;
            }

            // If invalid, Show Message and set Textbox to its maximum
            if (false == IsIPValid(txtField3) && txtField3.Text != "")
            {
                txtField3.Text = "255";
                CMessageBox.GetInstances().showMsg(LanguageControllerMain.GetInstance.GetText("Please specify a value between 0 and 255", LanguageDataManager.AvailableCategory.Menu), CMessageBox.buttontype.OKOnly, "IP", CMessageBox.iconType.Warning);
                return false;
            }

            // If invalid, Show Message and set Textbox to its maximum
            if (false == IsIPValid(txtField4) && txtField4.Text != "")
            {
                txtField4.Text = "255";
                CMessageBox.GetInstances().showMsg(LanguageControllerMain.GetInstance.GetText("Please specify a value between 0 and 255", LanguageDataManager.AvailableCategory.Menu), CMessageBox.buttontype.OKOnly, "IP", CMessageBox.iconType.Warning);
                return false;
            }

            if (false == IsIPValid(txtField1) && txtField1.Text != "")
            {
                return false;
            }

            if (false == IsIPValid(txtField2) && txtField2.Text != "")
            {
                return false;
            }

            if (false == IsIPValid(txtField3) && txtField3.Text != "")
            {
                return false;
            }

            if (false == IsIPValid(txtField4) && txtField4.Text != "")
            {
                return false;
            }

            // An empty field fails IsIPValid, so any empty field gives false with no message and
            // no change. True comes back only when all four fields hold in-range numbers.
            if (false == IsIPValid(txtField1) && txtField1.Text == "")
            {
                return false;
            }

            if (false == IsIPValid(txtField2) && txtField2.Text == "")
            {
                return false;
            }

            if (false == IsIPValid(txtField3) && txtField3.Text == "")
            {
                return false;
            }

            if (false == IsIPValid(txtField4) && txtField4.Text == "")
            {
                return false;
            }

            return true;
        }

        // When mouse is clicked, set the focus
        private void tbIP_Click(object sender, EventArgs e)
        {
            // Puts focus in the first field and selects its text, so typing starts a fresh
            // address.
            txtField1.Focus();
            txtField1.SelectAll();
        }

        // When mouse is left, set the border color
        private void MouseLeaveTextBox(object sender, MouseEventArgs e)
        {
            // Clears hover and redraws at once instead of waiting for a paint.
            isHover = false;
            Drawing();
        }

        // Override the WndProc, For paint border
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            // Calls the base first and then, on 0xF (WM_PAINT), draws the border, so the border
            // lands on top of the normal painting.
            base.WndProc(ref m);

            int msg = m.Msg;
            if (msg == 0xF)
            {
                Drawing();
            }
        }

        // Drawing the Border Line
        private void Drawing()
        {
            Color BColor;

            // The hover colour wins while isHover is set.
            if (isHover == true)
            {
                BColor = _cHoverColor;
            }
            else
            {
                BColor = _cBorderColor;
            }

            // Draws straight onto the control, so it works from mouse handlers outside a paint
            // event as well. The graphics object is disposed at the end.
            Graphics g = this.CreateGraphics();
            // The width and height are reduced by one so the one-pixel outline stays inside the
            // client area. A 160 by 23 control draws from (0, 0) to (159, 22).
            Rectangle rect = new Rectangle(ClientRectangle.X, ClientRectangle.Y, Width - 1, Height - 1);
            g.DrawRectangle(new Pen(BColor, 1), rect);

            // The colour fields are re-applied to the control, every field and every dot on each
            // call, so property changes reach the children here.
            this.BackColor = _cBackColor;
            this.ForeColor = _cForeColor;

            txtField1.BackColor = this.BackColor;
            txtField2.BackColor = this.BackColor;
            txtField3.BackColor = this.BackColor;
            txtField4.BackColor = this.BackColor;

            txtField1.ForeColor = _cForeColor;
            txtField2.ForeColor = _cForeColor;
            txtField3.ForeColor = _cForeColor;
            txtField4.ForeColor = _cForeColor;

            lblDot1.ForeColor = _cColorLabel;
            lblDot2.ForeColor = _cColorLabel;
            lblDot3.ForeColor = _cColorLabel;

            g.Dispose();
        }

        // Invalidate when Mouse move
        protected override void OnMouseMove(MouseEventArgs e)
        {
            // Redraws immediately with the hover colour instead of waiting for Invalidate.
            base.OnMouseMove(e);
            isHover = true;
            Drawing();
        }

        // Invalidate when Mouse Leaved
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            // Drops the highlight as soon as the pointer leaves bare areas of the control.
            isHover = false;
            Drawing();
        }
        
        // Invalidate when Mouse Move
        private void txtField4_MouseMove(object sender, MouseEventArgs e)
        {
            // Wired to all four fields and all three dot labels. Those children receive their own
            // mouse events, so this keeps the border highlighted while the pointer is over them.
            isHover = true;
            Drawing();
        }

        // Invalidated when Mouse Leaved
        private void txtField_MouseLeave(object sender, EventArgs e)
        {
            // Wired to the same seven children, so the highlight clears when the pointer leaves
            // any one of them.
            isHover = false;
            Drawing();
        }
    }
}
