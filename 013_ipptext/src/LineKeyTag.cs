using System;
using System.Drawing;
using System.Windows.Forms;

namespace ipptext
{
	/// <summary>
	/// Shows one line key as a bordered panel with its one-based number and a shortened label, and
	/// lets the user rename or clear that label through a modal InputBox and a context menu.
	/// </summary>
	public class LineKeyTag : System.Windows.Forms.UserControl {
		public enum EDisplayAlignment {
			ALIGN_LEFT,
			ALIGN_RIGHT
		}

		private const int PANEL_WIDTH    = 78;
		private const int PANEL_HEIGHT   = 24;
		private const int KEYINDEX_WIDTH = 20;
		private const int KEYINDEX_HEIGHT= 14;
		private const int KEYLABEL_WIDTH = 57;
		private const int KEYLABEL_HEIGHT= 14;

		/// <summary>
		/// Raised with the zero-based id and the new text whenever an edit or a confirmed delete is
		/// committed; the Label setter does not raise it.
		/// </summary>
		public delegate void LabelUpdateHandler (int sourceID, string newData);
		public event LabelUpdateHandler LabelUpdated;
		/// <summary>
		/// Raised from SwitchToDisplay as edit mode ends, and once more by SwitchToEdit after its
		/// dialog closes.
		/// </summary>
		public delegate void LabelEditingHandler (bool state);
		public event LabelEditingHandler LabelEditing;

		private string mLabelString;
		private string mDefaultString;
		/// <summary>
		/// Zero-based; the number shown in labelID is one higher.
		/// </summary>
		private int    mId;
		/// <summary>
		/// Set while a change may be committed; SwitchToDisplay only writes the label while this is
		/// true and clears it on each exit.
		/// </summary>
		private bool   mIsEditing;

		private string mMessageTitle;
		private string mMessageText;
		private System.Windows.Forms.Label labelID;
		private System.Windows.Forms.Label labelName;
		private System.Windows.Forms.TextBox editName;
		private System.Windows.Forms.Panel controlArea;
		private System.Windows.Forms.ToolTip nameTip;
		private System.Windows.Forms.ContextMenu nameContext;
		private System.Windows.Forms.MenuItem nameContext_Edit;
		private System.Windows.Forms.MenuItem nameContext_Delete;
		private System.ComponentModel.IContainer components;

		InputBox mInputBox;

		public LineKeyTag() {
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			mIsEditing   = false;
			mLabelString = string.Empty;
			mDefaultString = string.Empty;
			// While the label is empty, the tooltip shows the default string instead.
			nameTip.SetToolTip (labelName, mDefaultString);
			mMessageTitle = "Delete Label";
			mMessageText = "Do you want to delete the existing label?";
			mInputBox = new InputBox();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.labelID = new System.Windows.Forms.Label();
			this.labelName = new System.Windows.Forms.Label();
			this.nameContext = new System.Windows.Forms.ContextMenu();
			this.nameContext_Edit = new System.Windows.Forms.MenuItem();
			this.nameContext_Delete = new System.Windows.Forms.MenuItem();
			this.controlArea = new System.Windows.Forms.Panel();
			this.editName = new System.Windows.Forms.TextBox();
			this.nameTip = new System.Windows.Forms.ToolTip(this.components);
			this.controlArea.SuspendLayout();
			this.SuspendLayout();
			// 
			// labelID
			// 
			this.labelID.BackColor = System.Drawing.Color.Transparent;
			this.labelID.Font = new System.Drawing.Font("Lucida Sans Unicode", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(0)));
			this.labelID.Location = new System.Drawing.Point(0, 4);
			this.labelID.Name = "labelID";
			this.labelID.Size = new System.Drawing.Size(KEYINDEX_WIDTH, KEYINDEX_HEIGHT);
			this.labelID.TabIndex = 0;
			this.labelID.Text = "24";
			this.labelID.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// labelName
			// 
			this.labelName.BackColor = System.Drawing.Color.Transparent;
			this.labelName.ContextMenu = this.nameContext;
			this.labelName.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.labelName.Font = new System.Drawing.Font("Lucida Sans Unicode", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(0)));
			this.labelName.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.labelName.Location = new System.Drawing.Point(KEYINDEX_WIDTH, 1);
			this.labelName.Name = "labelName";
			this.labelName.Size = new System.Drawing.Size(58, 22);
			this.labelName.TabIndex = 1;
			this.labelName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelName.Click += new System.EventHandler(this.Event_LabelClick);
			this.labelName.DoubleClick += new System.EventHandler(this.Event_LabelDblClick);
			this.labelName.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Event_LabelMove);
			this.labelName.MouseLeave += new System.EventHandler(this.Event_LabelLeave);
			// 
			// nameContext
			// 
			this.nameContext.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						this.nameContext_Edit,
																						this.nameContext_Delete});
			this.nameContext.Popup += new System.EventHandler(this.nameContext_Popup);
			// 
			// nameContext_Edit
			// 
			this.nameContext_Edit.DefaultItem = true;
			this.nameContext_Edit.Index = 0;
			this.nameContext_Edit.Text = "Edit";
			this.nameContext_Edit.Click += new System.EventHandler(this.Event_ContextClick);
			// 
			// nameContext_Delete
			// 
			this.nameContext_Delete.Enabled = false;
			this.nameContext_Delete.Index = 1;
			this.nameContext_Delete.Text = "Delete";
			this.nameContext_Delete.Click += new System.EventHandler(this.Event_ContextClick);
			// 
			// controlArea
			// 
			this.controlArea.BackColor = System.Drawing.Color.Gainsboro;
			this.controlArea.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.controlArea.Controls.Add(this.labelID);
			this.controlArea.Controls.Add(this.labelName);
			this.controlArea.Controls.Add(this.editName);
			this.controlArea.ForeColor = System.Drawing.SystemColors.ControlText;
			this.controlArea.Location = new System.Drawing.Point(0, 0);
			this.controlArea.Name = "controlArea";
			this.controlArea.Size = new System.Drawing.Size(PANEL_WIDTH, PANEL_HEIGHT);
			this.controlArea.TabIndex = 2;
			// 
			// editName
			// 
			this.editName.Font = new System.Drawing.Font("Lucida Sans Unicode", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(0)));
			this.editName.Location = new System.Drawing.Point(KEYINDEX_WIDTH, 0);
			this.editName.MaxLength = 24;
			this.editName.Name = "editName";
			this.editName.Size = new System.Drawing.Size(KEYLABEL_WIDTH, 21);
			this.editName.TabIndex = 3;
			this.editName.TabStop = false;
			this.editName.Text = "";
			this.editName.Visible = false;
			this.editName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Event_EditKey);
			this.editName.Leave += new System.EventHandler(this.Event_EditLeave);
			// 
			// nameTip
			// 
			this.nameTip.AutomaticDelay = 200;
			this.nameTip.AutoPopDelay = 5000;
			this.nameTip.InitialDelay = 200;
			this.nameTip.ReshowDelay = 40;
			// 
			// LineKeyTag
			// 
			this.Controls.Add(this.controlArea);
			this.Name = "LineKeyTag";
			this.Size = new System.Drawing.Size(90, 34);
			this.controlArea.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Any value other than ALIGN_LEFT falls through to the right-aligned layout.
		/// </summary>
		public LineKeyTag.EDisplayAlignment Columnize {
			set {
				switch (value) {
					case LineKeyTag.EDisplayAlignment.ALIGN_LEFT:
						ColumnizeLeft();
						break;
					case LineKeyTag.EDisplayAlignment.ALIGN_RIGHT:
					default:
						ColumnizeRight();
						break;
				}//switch
			}//set
		}//Columnize

		public int AssignedID {
			set {
				mId = value;
				// An id of 0 shows "1", and the same text is handed to the input box as its key.
				labelID.Text = string.Format ("{0}", (mId+1));
				mInputBox.SetKey = labelID.Text;
			}//set
		}//AssignedID

		/// <summary>
		/// Sets the label without raising LabelUpdated. Text longer than 8 characters is cut to 7
		/// plus an ellipsis, so "Reception" (9) shows as "Recepti..." while the tooltip keeps the
		/// full text; exactly 8 characters show unchanged.
		/// </summary>
		public string Label {
			set {
				mLabelString = value;
				if (mLabelString == string.Empty) {
					nameTip.SetToolTip (labelName, mDefaultString);
				} else {
					nameTip.SetToolTip (labelName, mLabelString);
				}
				if (mLabelString.Length > 8) {
					labelName.Text = mLabelString.Substring(0,7) + "...";
				} else {
					labelName.Text = mLabelString;
				}
			}//set
		}//Label

		/// <summary>
		/// Seeds the input box with the current label; on OK its text is copied into editName so
		/// SwitchToDisplay commits it by the same path as an inline edit.
		/// </summary>
		private void SwitchToEdit() {
			mIsEditing = true;
			mInputBox.InputText = mLabelString;
			DialogResult res = mInputBox.ShowDialog();
			if (res == DialogResult.OK) {
				editName.Text = mInputBox.InputText;
				SwitchToDisplay(true);
			} else {
				SwitchToDisplay(false);
			}
			// This reports mIsEditing as it stands after the dialog. It is false once
			// SwitchToDisplay has run, which happens for every dialog result.
			if (this.LabelEditing != null) {
				this.LabelEditing (mIsEditing);
			}
		}//SwitchToEdit

		/// <summary>
		/// Commits editName.Text only when validated and editing; otherwise it just leaves edit
		/// mode and the old label stays.
		/// </summary>
		private void SwitchToDisplay(bool bValidated) {
			if ((bValidated) && (mIsEditing)) {
				// Emptying a non-empty label is not committed here; DeleteConfirmation decides and
				// makes the nested SwitchToDisplay call that ends edit mode, so this call returns
				// at once.
				if ((mLabelString != string.Empty) && (editName.Text == string.Empty)) {
					DeleteConfirmation();
					return;
				}
				mLabelString = editName.Text;
				if (mLabelString == string.Empty) {
					nameTip.SetToolTip (labelName, mDefaultString);
				} else {
					nameTip.SetToolTip (labelName, mLabelString);
				}
				if (mLabelString.Length > 8) {
					labelName.Text = mLabelString.Substring(0,7) + "...";
				} else {
					labelName.Text = mLabelString;
				}
				if (this.LabelUpdated != null) {
					this.LabelUpdated (mId, mLabelString);
				}
			}//if
			// Reached on every path except the delete hand-off above, so LabelEditing(false) is
			// raised on each exit from edit mode.
			mIsEditing = false;
			if (this.LabelEditing != null) {
				this.LabelEditing (mIsEditing);
			}
		}//SwitchToDisplay

		/// <summary>
		/// Matches the designer layout: number at x 0, label and edit box after it at x 20, but the
		/// label text is left-aligned.
		/// </summary>
		private void ColumnizeLeft() {
			labelID.Location   = new System.Drawing.Point(0, 4);
			labelName.Location = new System.Drawing.Point(KEYINDEX_WIDTH, 1);
			labelName.TextAlign= System.Drawing.ContentAlignment.MiddleLeft;
			editName.Location  = new System.Drawing.Point(KEYINDEX_WIDTH, 0);
		}//ColumnizeLeft

		private void ColumnizeRight() {
			// Mirrors the left layout: the number moves to x 58 (78 - 20) and the label starts at
			// x 0, aligned right.
			labelID.Location   = new System.Drawing.Point(PANEL_WIDTH - KEYINDEX_WIDTH, 4);
			labelName.Location = new System.Drawing.Point(0, 1);
			labelName.TextAlign= System.Drawing.ContentAlignment.MiddleRight;
			editName.Location  = new System.Drawing.Point(0, 0);
		}//ColumnizeRight

		/// <summary>
		/// Asks with the configurable text and title; reached from a cleared edit or straight from
		/// the Delete menu item.
		/// </summary>
		private void DeleteConfirmation() {
			DialogResult res;
			res = MessageBox.Show (mMessageText, mMessageTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
			if (res == DialogResult.Yes) {
				mLabelString = string.Empty;
				editName.Text = string.Empty;
				nameTip.SetToolTip (labelName, mDefaultString);
				// Clearing mLabelString first stops SwitchToDisplay from asking again, and setting
				// mIsEditing lets its guard pass even when called from the menu, so the empty
				// label is committed and LabelUpdated fires with "".
				mIsEditing   = true;
				SwitchToDisplay(true);
			} else {
				// On No the old label is kept and edit mode ends.
				SwitchToDisplay(false);
			}
		}//DeleteConfirmation

		/// <summary>
		/// Text first, title second; both are read by the next delete confirmation.
		/// </summary>
		public void SetMessageText (string in_text, string in_title) {
			mMessageText  = in_text;
			mMessageTitle = in_title;
		}//SetMessageText

		public void SetContextText (string in_edit, string in_delete) {
			nameContext_Edit.Text   = in_edit;
			nameContext_Delete.Text = in_delete;
		}//SetContextText

		public void setInputBoxTitle(string in_title) {
			mInputBox.setLabel = in_title;
		}//setInputBoxTitle

		public void setMaxCharText(string in_text) {
			mInputBox.setMaxCharLabel = in_text;
		}//setMaxCharText

		private void Event_LabelLeave(object sender, System.EventArgs e) {
			labelName.BackColor = System.Drawing.Color.Gainsboro;
		}//Event_LabelLeave

		/// <summary>
		/// Hover highlight; leaving restores Gainsboro, the panel's own background.
		/// </summary>
		private void Event_LabelMove(object sender, System.Windows.Forms.MouseEventArgs e) {
			labelName.BackColor = System.Drawing.Color.WhiteSmoke;
		}//Event_LabelMove

		private void Event_LabelClick(object sender, System.EventArgs e) {
			// set focus to the label for deselecting other components
			labelName.Focus();
		}//Event_LabelClick

		private void Event_LabelDblClick(object sender, System.EventArgs e) {
			SwitchToEdit();
		}//Event_LabelDblClick

		/// <summary>
		/// Return commits and Escape cancels, only while editing; other keys are ignored.
		/// </summary>
		private void Event_EditKey(object sender, System.Windows.Forms.KeyEventArgs e) {
			if ((e.KeyCode == Keys.Return) && (mIsEditing)) {
				SwitchToDisplay (true);
			} else if ((e.KeyCode == Keys.Escape) && (mIsEditing)) {
				SwitchToDisplay (false);
			}
		}//Event_EditKey

		/// <summary>
		/// Losing focus counts as confirming; outside edit mode the guard in SwitchToDisplay leaves
		/// the label alone and only LabelEditing(false) is raised.
		/// </summary>
		private void Event_EditLeave(object sender, System.EventArgs e) {
			SwitchToDisplay (true);
		}//Event_EditLeave

		/// <summary>
		/// Delete is offered only when there is a label to remove.
		/// </summary>
		private void nameContext_Popup(object sender, System.EventArgs e) {
			if (mLabelString != string.Empty) {
				nameContext_Delete.Enabled = true;
			} else {
				nameContext_Delete.Enabled = false;
			}
		}//nameContext_Popup

		/// <summary>
		/// Both menu items share this handler and are told apart by sender.
		/// </summary>
		private void Event_ContextClick(object sender, System.EventArgs e) {
			if (sender.Equals (nameContext_Edit)) {
				SwitchToEdit();
			} else if (sender.Equals (nameContext_Delete)) {
				DeleteConfirmation();
			}
		}//Event_ContextClick

	}//LineKeyTag
}//ipptext
