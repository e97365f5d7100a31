using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;

namespace ipptext
{
	/// <summary> Input dialog box, can be used with fixed length input.
	/// </summary>
	public class InputBox : System.Windows.Forms.Form
	{
		/// <summary>
		/// input text box
		/// </summary>
		private System.Windows.Forms.TextBox txtbox_Input;

		/// <summary>
		/// ok button
		/// </summary>
		private System.Windows.Forms.Button btn_OK;

		/// <summary>
		/// cancel button
		/// </summary>
		private System.Windows.Forms.Button btn_Cancel;

		private System.Windows.Forms.Label label_maxchar;

		/// <summary>
		/// required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;


		/// <summary>
		/// Format string for the caption. {0} receives the value given to SetKey.
		/// </summary>
		private string mLabelDefault = "Change - Flexible Key {0}";

		public InputBox()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.txtbox_Input = new System.Windows.Forms.TextBox();
			this.btn_OK = new System.Windows.Forms.Button();
			this.btn_Cancel = new System.Windows.Forms.Button();
			this.label_maxchar = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// txtbox_Input
			// 
			this.txtbox_Input.Location = new System.Drawing.Point(16, 32);
			this.txtbox_Input.MaxLength = 24;
			this.txtbox_Input.Name = "txtbox_Input";
			this.txtbox_Input.Size = new System.Drawing.Size(232, 20);
			this.txtbox_Input.TabIndex = 0;
			this.txtbox_Input.Text = "";
			// 
			// btn_OK
			// 
			this.btn_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btn_OK.Location = new System.Drawing.Point(26, 64);
			this.btn_OK.Name = "btn_OK";
			this.btn_OK.Size = new System.Drawing.Size(102, 23);
			this.btn_OK.TabIndex = 1;
			this.btn_OK.Text = "OK";
			// 
			// btn_Cancel
			// 
			this.btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btn_Cancel.Location = new System.Drawing.Point(136, 64);
			this.btn_Cancel.Name = "btn_Cancel";
			this.btn_Cancel.Size = new System.Drawing.Size(102, 23);
			this.btn_Cancel.TabIndex = 2;
			this.btn_Cancel.Text = "Cancel";
			// 
			// label_maxchar
			// 
			this.label_maxchar.Location = new System.Drawing.Point(16, 12);
			this.label_maxchar.Name = "label_maxchar";
			this.label_maxchar.Size = new System.Drawing.Size(238, 16);
			this.label_maxchar.TabIndex = 3;
			this.label_maxchar.Text = "(Max. 24 characters)";
			// 
			// InputBox
			// 
			this.AcceptButton = this.btn_OK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btn_Cancel;
			this.ClientSize = new System.Drawing.Size(264, 100);
			this.ControlBox = false;
			this.Controls.Add(this.label_maxchar);
			this.Controls.Add(this.btn_Cancel);
			this.Controls.Add(this.btn_OK);
			this.Controls.Add(this.txtbox_Input);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "InputBox";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Change - Flexible Key ";
			this.TopMost = true;
			this.VisibleChanged += new System.EventHandler(this.InputBox_VisibleChanged);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Select all text when dialog is visibled.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void InputBox_VisibleChanged(object sender, System.EventArgs e)
		{
			// VisibleChanged also fires when the dialog hides, so this runs on close as well as on
			// show. Selecting everything makes the first keystroke replace the old label.
			txtbox_Input.SelectionStart = 0;
			txtbox_Input.SelectionLength = txtbox_Input.Text.Length;
			txtbox_Input.Focus();
		}

		/// <summary>
		/// Property to return the input text
		/// </summary>
		public string InputText
		{
			get 
			{
				return txtbox_Input.Text;
			}
			set
			{
				// MaxLength only limits typing, so text set here is not cut to 24 characters.
				txtbox_Input.Text = value;
			}
		}

		/// <summary>
		/// Caption format, default is "Change - Flexible Key {0}", {0} will be replaced with "SetKey"
		/// </summary>
		public string setLabel
		{
			set
			{
				// Takes effect only on the next SetKey, so set this first.
				mLabelDefault = value;
			}
		}
		
		public string SetKey
		{
			set
			{
				// With the default format, SetKey = "3" gives the caption "Change - Flexible Key
				// 3". A format with a brace index above {0} makes AppendFormat throw
				// FormatException.
				StringBuilder sb = new StringBuilder();
				sb.AppendFormat(mLabelDefault, value);
				this.Text = sb.ToString();
			}
		}

		public string setMaxCharLabel
		{
			set
			{
				// This changes only the shown hint. The text box MaxLength stays at 24.
				label_maxchar.Text = value;
			}
		}
	}
}
