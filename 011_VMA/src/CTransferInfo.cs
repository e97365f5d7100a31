/*
 * Dialog that lists transfer entries in a two-column grid of name and number. SetTransferInfo
 * walks the mailbox entries of a PS_TRSMI from last to first. Each entry becomes a row from the
 * matching MELI owner, a deleted-mailbox label, or, for the final row, the caller's own details
 * when the first entry is marked unknown. Rows are appended, so each call adds to whatever the
 * grid already holds.
 */
using System;
using System.Windows.Forms;

using Wrapper;

namespace VMA
{
    /// <summary>
    ///  Display transfer info
    /// </summary>
    public class CTransferInfo : System.Windows.Forms.Form
    {
        #region Constructor
        /// <summary>
        ///  CTransferInfo Constructor
        /// </summary>
        public CTransferInfo()
        {
            InitializeComponent();
            CLanguageHelper.InitializeLanguage(this);

            CLayoutManager.SetWidth(btnOK);
            CLayoutManager.SetCenter(this, btnOK);
        }
        #endregion

        #region Member Variables

        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.DataGridView dgvTransInfo;
        private DataGridViewTextBoxColumn tColName;
        private DataGridViewTextBoxColumn tColID;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Marker values read from the first byte of a mailbox entry.
        /// </summary>
        private const byte PS_UN_KNOWN = 0xff;
        private const byte PS_AL_DEL_MBX = 0xdf;

        #endregion

        //*****************
        // Public Methods 
        //*****************
        #region Public Methods

        /// <summary>
        ///  SetTransferInfo ( Set data in data grid view.)
        /// </summary>
        /// <param name="trsmi">sound transfer info</param>
        /// <param name="meli">melody info</param>
        public void SetTransferInfo(PS_TRSMI trsmi, MELI meli)
        {
            // A total of zero yields an empty array and no rows.
            int total = Convert.ToInt16(Data.bySndTotal(trsmi));
            string[][] info = new string[total][];

            byte[][] mbx = Data.bySndMbx(trsmi);

            for (int i = 0; i < total; i++)
            {
                // Example with total 3: rows use mbx[2], then mbx[1], and then either caller info
                // (when mbx[0][0] is 0xff) or mbx[0].
                if ((i == total - 1) && (mbx[0][0] == PS_UN_KNOWN))
                {
                    info[i] = GetNonSubscriberInfo(trsmi);
                }
                else
                {
                    if (mbx[total - i - 1][0] == PS_AL_DEL_MBX)
                    {
                        // Deleted mailbox: localized label with an empty number cell.
                        info[i] = new string[2] { CLanguageHelper.GetColumnData(@"mbxDel"), string.Empty };
                    }
                    else
                    {
                        // The hex text of the mailbox address is the key matched against MELI
                        // entries.
                        string mbxNo = CCommon.GetHex(mbx[total - i - 1]);
                        info[i] = GetSubscriberInfo(meli, mbxNo);
                    }
                }
            }


            foreach (string[] item in info)
            {
                DataGridViewRow row = new DataGridViewRow();
                row.CreateCells(dgvTransInfo, item);
                dgvTransInfo.Rows.Add(row);
            }
        }
        #endregion

        //**********************
        // Private Method Group 
        //**********************
        #region Private Methods

        /// <summary>
        /// Get subscriber information
        /// </summary>
        /// <param name="meli">Melody</param>
        /// <param name="mbxNo">Mbx Number</param>
        /// <returns></returns>
        private string[] GetSubscriberInfo(MELI meli, string mbxNo)
        {
            string spelledName = "";
            string extnNo = "";

            // The loop does not stop at a match, so the last matching entry wins; with no match
            // both cells stay empty.
            for (int j = 0; j < meli.mel.Length; j++)
            {
                if ((CCommon.GetHex(meli.mel[j].byMbxAdr).Equals(mbxNo)))
                {
                    spelledName = CCommon.GetString(meli.mel[j].byOwnSpelF) + " " + CCommon.GetString(meli.mel[j].byOwnSpelL);
                    if (string.IsNullOrEmpty(spelledName.Trim()))
                    {
                        // A blank owner name falls back to the label followed by the mailbox
                        // address in hex.
                        spelledName = CLanguageHelper.GetColumnData(@"mbx") + CCommon.GetHex(meli.mel[j].byMbxAdr);
                    }

                    extnNo = CCommon.GetHex(meli.mel[j].byExtnNo);
                }
            }

            return new string[2] { spelledName.Trim(),  extnNo.Trim() };
        }

        /// <summary>
        /// Get Non Subsciber
        /// </summary>
        /// <param name="trsmi">Transfer Message</param>
        /// <returns></returns>
        private string[] GetNonSubscriberInfo(PS_TRSMI trsmi)
        {
            // Sort spelled name and extention number
            string spelledName = CCommon.GetString(Data.byClName(trsmi));
            string extnNo = CCommon.GetHex(Data.byClIdNo(trsmi));

            // The label replaces the name only when name and number are both blank; a name alone
            // or a number alone is kept as is.
            if (string.IsNullOrEmpty(spelledName.Trim()) && string.IsNullOrEmpty(extnNo.Trim()))
            {
                spelledName = CLanguageHelper.GetColumnData(@"nonSub");
            }

            return new string[2] { spelledName.Trim(), extnNo.Trim() };
        }
        #endregion

        //*********************
        // Event Handlers
        //*********************
        #region Event Handlers

        /// <summary>
        /// OK
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // The button is also the accept and cancel button, so Enter and Escape close the
            // dialog too.
            this.Close();
        }
        #endregion

        //*******************
        // Override Methods 
        //*******************
        #region Override Methods

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Grid is read-only to the user, allows only programmatic editing, shows no row headers
        /// and selects whole rows.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.btnOK = new System.Windows.Forms.Button();
            this.dgvTransInfo = new System.Windows.Forms.DataGridView();
            this.tColName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tColID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTransInfo)).BeginInit();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(20, 20);
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnOK.Location = new System.Drawing.Point(144, 120);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // dgvTransInfo
            // 
            this.dgvTransInfo.AllowUserToAddRows = false;
            this.dgvTransInfo.AllowUserToDeleteRows = false;
            this.dgvTransInfo.AllowUserToOrderColumns = true;
            this.dgvTransInfo.AllowUserToResizeRows = false;
            this.dgvTransInfo.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvTransInfo.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvTransInfo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvTransInfo.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.tColName,
            this.tColID});
            this.dgvTransInfo.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgvTransInfo.Location = new System.Drawing.Point(12, 16);
            this.dgvTransInfo.Name = "dgvTransInfo";
            this.dgvTransInfo.RowHeadersVisible = false;
            this.dgvTransInfo.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvTransInfo.Size = new System.Drawing.Size(338, 89);
            this.dgvTransInfo.TabIndex = 2;
            // 
            // tColName
            // 
            this.tColName.HeaderText = "Caller Name";
            this.tColName.Name = "tColName";
            // 
            // tColID
            // 
            this.tColID.HeaderText = "Phone Number";
            this.tColID.Name = "tColID";
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.HeaderText = "Caller Name";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.Width = 168;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.HeaderText = "Phone Number";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.Width = 167;
            // 
            // CTransferInfo
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnOK;
            this.ClientSize = new System.Drawing.Size(362, 155);
            this.Controls.Add(this.dgvTransInfo);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CTransferInfo";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Transfer Information";
            ((System.ComponentModel.ISupportInitialize)(this.dgvTransInfo)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
