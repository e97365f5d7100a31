/*
 * One-line input dialog whose title, prompt and start text come from the constructor; the caller
 * reads Value after ShowDialog, and Masked hides the typed text. CVMGPassword reuses it for the
 * voice mail password and will not close on OK until something is typed, then stores the text in
 * CDataBuffer.
 */
using System;
using System.Windows.Forms;
using Components.CForm;

namespace CA.Main
{
    /// <summary>
    /// Small input window of the screen's actions (follow-me number, account code, park area):
    /// one text line with OK and Cancel.
    /// </summary>
    public class CInputBox : CABaseForm
    {
        private Label lblPrompt;
        private TextBox tbValue;
        private Button btnOK;
        private Button btnCancel;

        public CInputBox(string strTitle, string strPrompt, string strDefault)
        {
            InitializeComponent();
            Text = strTitle;
            lblPrompt.Text = strPrompt;
            // A null start text becomes empty.
            tbValue.Text = strDefault ?? string.Empty;
        }

        /// <summary>The text entered.</summary>
        public string Value
        {
            // The text exactly as typed, not trimmed, at most 32 characters.
            get { return tbValue.Text; }
        }

        /// <summary>Masks the text (passwords).</summary>
        public bool Masked
        {
            set { tbValue.UseSystemPasswordChar = value; }
        }

        private void InitializeComponent()
        {
            this.lblPrompt = new System.Windows.Forms.Label();
            this.tbValue = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblPrompt
            // 
            this.lblPrompt.Location = new System.Drawing.Point(12, 12);
            this.lblPrompt.Name = "lblPrompt";
            this.lblPrompt.Size = new System.Drawing.Size(260, 18);
            // 
            // tbValue
            // 
            this.tbValue.Location = new System.Drawing.Point(12, 34);
            this.tbValue.MaxLength = 32;
            this.tbValue.Name = "tbValue";
            this.tbValue.Size = new System.Drawing.Size(260, 20);
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(116, 64);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.Text = "OK";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(197, 64);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.Text = "Cancel";
            // 
            // CInputBox
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(284, 96);
            this.Controls.Add(this.lblPrompt);
            this.Controls.Add(this.tbValue);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CInputBox";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }
    }

    /// <summary>
    /// Voice mail group password: asked before recording the own greeting; the password is sent
    /// as DTMF once the voice mail group answers.
    /// </summary>
    public class CVMGPassword : CInputBox
    {
        public CVMGPassword() : base("Voice Mail", "Voice mail password:", string.Empty)
        {
            Masked = true;
            // OK with an empty field cancels the closing, so the dialog stays open; Cancel closes
            // without storing anything.
            FormClosing += (s, e) =>
            {
                if (DialogResult == DialogResult.OK)
                {
                    if (Value.Length == 0) { e.Cancel = true; return; }
                    // The shared password changes only after OK with a non-empty value.
                    CDataBuffer.strVMPassword = Value;
                }
            };
        }
    }
}
