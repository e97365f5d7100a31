/*
 * A modal Windows Forms dialog that lets the user pick one of two extension types with a pair of
 * radio buttons, and say whether the dialog should appear again. A caller may call
 * InitializeLanguageSet to replace the built-in English captions, shows the form, then reads
 * PbxType and ShowAgain. OK and Cancel close the form through their DialogResult settings, so
 * there are no click handlers.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;


namespace software_ippt
{
	/// <summary>
	/// Dialog for selecting the IP extension type.
	/// </summary>
	public class ExtTypeSelection : System.Windows.Forms.Form
	{
        /// 
        /// {自動出力：デザイナ}
        /// 
        private System.Windows.Forms.GroupBox grpSelection;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.CheckBox chkHide;
		private System.Windows.Forms.Label lblMprTde;
        private System.Windows.Forms.RadioButton rdoIpExt;
        private System.Windows.Forms.RadioButton rdoTdeMpr;
		private System.Windows.Forms.Label lblIpExt;
        /// 
        /// エラー処理時に必要な設計者変数です。
        /// 
        private System.ComponentModel.Container components = null;
		private CLangController mLangController;

		///
		/// Constructor
		/// 
		public ExtTypeSelection()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
		}
		

		///<summary>
		/// Initialize language set utility
		///</summary>
		public void InitializeLanguageSet(CLangController in_lc)
		{
			// A null controller leaves the designer's English captions in place.
			if(in_lc != null)
			{
				mLangController = in_lc;
				this.Text = in_lc.GetItem("main_gui","P6"); //IP Extension Type Selection
                this.lblMprTde.Text = in_lc.GetItem("main_gui", "P1"); //  (License is required in the KX-TDE)
                this.rdoIpExt.Text = in_lc.GetItem("main_gui", "P2");
                this.rdoTdeMpr.Text = in_lc.GetItem("main_gui", "P3");
                this.lblIpExt.Text = in_lc.GetItem("main_gui", "P4"); //  (License is required in this PC)
                this.chkHide.Text = in_lc.GetItem("main_gui", "P5");
                this.btnOk.Text = in_lc.GetItem("main_gui", "K1"); //OK
                this.btnCancel.Text = in_lc.GetItem("main_gui", "K2"); //Cancel
			} //!= null
		}// function

		/// 
		/// 使用されているリソースに後処理を実行します。
		/// 
		protected override void Dispose( bool disposing )
		{
			// Contained components are released only on an explicit dispose, but base.Dispose runs
			// in both cases.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード 
		/// 
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// 
		private void InitializeComponent()
		{
            this.grpSelection = new System.Windows.Forms.GroupBox();
			this.lblMprTde = new System.Windows.Forms.Label();
            this.rdoIpExt = new System.Windows.Forms.RadioButton();
            this.rdoTdeMpr = new System.Windows.Forms.RadioButton();
			this.lblIpExt = new System.Windows.Forms.Label();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.chkHide = new System.Windows.Forms.CheckBox();
            this.grpSelection.SuspendLayout();
			this.SuspendLayout();
			// 
            // grpSelection
			// 
            this.grpSelection.Controls.Add(this.lblMprTde);
            this.grpSelection.Controls.Add(this.rdoIpExt);
            this.grpSelection.Controls.Add(this.rdoTdeMpr);
            this.grpSelection.Controls.Add(this.lblIpExt);
            this.grpSelection.Location = new System.Drawing.Point(8, 4);
            this.grpSelection.Name = "grpSelection";
            this.grpSelection.Size = new System.Drawing.Size(405, 136);
            this.grpSelection.TabIndex = 0;
            this.grpSelection.TabStop = false;
            this.grpSelection.Font = new System.Drawing.Font("Arial", 11f, FontStyle.Regular,
                GraphicsUnit.Pixel, (byte)(0));
			// 
			// lblMprTde
			// 
			this.lblMprTde.Location = new System.Drawing.Point(26, 42);
			this.lblMprTde.Name = "lblMprTde";
			this.lblMprTde.Size = new System.Drawing.Size(375, 23);
			this.lblMprTde.TabIndex = 1;
			this.lblMprTde.Text = "(License is required in the KX-TDE)";
			this.lblMprTde.Font = new System.Drawing.Font("Arial", 11f, FontStyle.Regular,
                GraphicsUnit.Pixel, (byte)(0));
			// 
			// rdoIpExt
			// 
            this.rdoIpExt.Location = new System.Drawing.Point(10, 70);
            this.rdoIpExt.Name = "rdoIpExt";
            this.rdoIpExt.Size = new System.Drawing.Size(375, 26);
            this.rdoIpExt.TabIndex = 2;
            this.rdoIpExt.Text = "IP Extension card installed in KX-TDA/KX-TDE";
            this.rdoIpExt.Font = new System.Drawing.Font("Arial", 11f, FontStyle.Regular,
                GraphicsUnit.Pixel, (byte)(0));
			// 
			// rdoTdeMpr
			// 
            this.rdoTdeMpr.Checked = true;
            this.rdoTdeMpr.Location = new System.Drawing.Point(10, 14);
            this.rdoTdeMpr.Name = "rdoTdeMpr";
            this.rdoTdeMpr.Size = new System.Drawing.Size(375, 24);
            this.rdoTdeMpr.TabIndex = 0;
            this.rdoTdeMpr.TabStop = true;
            this.rdoTdeMpr.Text = "MPR card of KX-TDE";
            this.rdoTdeMpr.Font = new System.Drawing.Font("Arial", 11f, FontStyle.Regular,
                GraphicsUnit.Pixel, (byte)(0));
			// 
			// lblIpExt
			// 
			this.lblIpExt.Location = new System.Drawing.Point(26, 98);
			this.lblIpExt.Name = "lblIpExt";
			this.lblIpExt.Size = new System.Drawing.Size(375, 23);
			this.lblIpExt.TabIndex = 3;
			this.lblIpExt.Text = "(License is required in this PC)";
			this.lblIpExt.Font = new System.Drawing.Font("Arial", 11f, FontStyle.Regular,
                GraphicsUnit.Pixel, (byte)(0));
			// 
            // btnOk
			// 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(220, 170);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(90, 23);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "&OK";
            this.btnOk.Font = new System.Drawing.Font("Arial", 11f, FontStyle.Regular,
                GraphicsUnit.Pixel, (byte)(0));
			// 
            // btnCancel
			// 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(320, 170);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Font = new System.Drawing.Font("Arial", 11f, FontStyle.Regular,
                GraphicsUnit.Pixel, (byte)(0));
			// 
            // chkHide
			// 
            this.chkHide.Location = new System.Drawing.Point(8, 146);
            this.chkHide.Name = "chkHide";
            this.chkHide.Size = new System.Drawing.Size(200, 24);
            this.chkHide.TabIndex = 1;
            this.chkHide.Text = "Do not show this again";
            this.chkHide.Font = new System.Drawing.Font("Arial", 11f, FontStyle.Regular,
                GraphicsUnit.Pixel, (byte)(0));
			// 
            // ExtTypeSelection
			// 
            this.AcceptButton = this.btnOk;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(420, 206);
			this.ControlBox = false;
            this.Controls.Add(this.chkHide);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.grpSelection);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "ExtTypeSelection";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "IP Extension Type Selection";
            this.grpSelection.ResumeLayout(false);
			this.ResumeLayout(false);
            this.Font = new System.Drawing.Font("Arial", 11f, FontStyle.Regular,
                GraphicsUnit.Pixel, (byte)(0));
		}
		#endregion
		public int PbxType
		{
			get{
				// Both radio buttons share grpSelection and so exclude each other. Testing
				// rdoTdeMpr alone is enough: anything else reads as TDA.
				if( this.rdoTdeMpr.Checked == true )
					return define.NSPTYPE_TDE;
				else
					return define.NSPTYPE_TDA;
			}
			set{
				switch( value )
				{
				case define.NSPTYPE_TDE: //IP-PT
					this.rdoTdeMpr.Checked = true; //IP-PT
					break;
				// Any unrecognised value falls through to the TDA case and selects rdoIpExt.
				default:
				case define.NSPTYPE_TDA: //IP-EXT
					this.rdoIpExt.Checked = true; //IP-EXT
					break;
				}
			}

		}//property

		public bool ShowAgain
		{
			// ShowAgain is the inverse of the "Do not show this again" box: true means unchecked.
			set{chkHide.Checked = !value;}
			get{return !chkHide.Checked;}
		}//property
	}

}
