/*
 * A TextBox that filters the rows of a target DataGridView, leaving visible only rows whose cell
 * in the column named by ColumnName contains the typed text, and drawing its own one-pixel border.
 * Typing restarts a delay timer whose tick runs UpdateGridView; Enter, clearing the text and
 * UpdateResult run it at once. UpdateGridView records the count of matches and the first visible
 * match in fields read through FirstDisplayRow, DgvRow and SearchResultCount, then raises
 * UpdateSearchGridViewMainMenu so listeners can read them. If the target is a CCustomDataGridView
 * that is scrolling, the search is retried by a second timer instead.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Components.CDataGridView;
using LoggerIF;

namespace Components.CSearchTextBox
{
    public class SearchTextBox : TextBox
    {
        /// <summary>
        /// Raised after each search that does not throw, including when no target or column is set;
        /// listeners should read FirstDisplayRow, DgvRow and SearchResultCount here.
        /// </summary>
        public event EventHandler UpdateSearchGridViewMainMenu;

        /// <summary>
        /// Reaches delayTimer only through the TimeDelay setter.
        /// </summary>
        private int iTimeDelay = 250;
        private string strColumnName;
        private bool bIgnoreCase = true;
        private bool bTrimKeyword = true;
        /// <summary>
        /// Zero shows every match; otherwise matches after the first MaxResult are hidden, unless
        /// the text is empty.
        /// </summary>
        private int iMaxResult = 0;

        private DataGridView dgvTarget;
        private Timer delayTimer;

        /// <summary>
        /// Index of the first visible match; -1 after a search on a valid column found nothing, 0
        /// when no search ran on a column.
        /// </summary>
        private int iCurrentRow = 0;

        /// <summary>
        /// Counts every match, including those hidden by MaxResult.
        /// </summary>
        private int iResultCounter = 0;

        private IContainer components = null;

        public int FirstDisplayRow
        {
            get { return iCurrentRow; }
        }

        private DataGridViewRow dgvRow;

        #region Hover

        /// <summary>
        /// Retry timer used only while the target grid is scrolling; each tick disables it before
        /// searching again.
        /// </summary>
        Timer updateGridViewTimer;

        private Color _cBackColor = Color.FromArgb(000, 000, 000);
        private Color _cForeColor = Color.FromArgb(255, 255, 255);
        private Color _cHoverColor = Color.FromArgb(120, 120, 120);
        private Color _cBorderColor = Color.FromArgb(110, 110, 110);
        /// <summary>
        /// Set by mouse movement and cleared on leave; the border colour follows it on the next
        /// paint.
        /// </summary>
        private bool isHover;

        /// <summary>
        /// Replaced by a new brush on each paint, chosen from the hover or border colour.
        /// </summary>
        private Brush BorderBrush = new SolidBrush(Color.FromArgb(110, 110, 110));

        /// <summary>
        /// Setting this also sets the base BackColor and repaints, so the new colour shows at once.
        /// </summary>
        public Color CBackColor
        {
            get { return _cBackColor; }
            set
            {
                _cBackColor = value;
                BackColor = _cBackColor;
                this.Invalidate();
            }
        }
        public Color CForceColor
        {
            get { return _cForeColor; }
            set
            {
                _cForeColor = value;
                ForeColor = _cForeColor;
                this.Invalidate();
            }
        }
        public Color CHoverColor
        {
            get { return _cHoverColor; }
            set
            {
                _cHoverColor = value;
                this.Invalidate();
            }
        }
        public Color CBorderColor
        {
            get { return _cBorderColor; }
            set
            {
                _cBorderColor = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Unlike mouse movement, setting this repaints at once.
        /// </summary>
        public bool CGetHover
        {
            get { return isHover; }
            set
            {
                isHover = value;
                this.Invalidate();
            }
        }

        #endregion

        #region Constructor

        public SearchTextBox()
        {
            InitializeComponent();
            // Its interval stays at the Windows Forms default until TimeDelay is set.
            delayTimer = new Timer();
            delayTimer.Tick += new EventHandler(delayTimer_Tick);
            this.BorderStyle = BorderStyle.FixedSingle;

            updateGridViewTimer = new System.Windows.Forms.Timer();
            updateGridViewTimer.Interval = 200;
            updateGridViewTimer.Tick += new EventHandler(UpdateGridViewTimer_Tick);
        }

        #endregion

        #region Hover

        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            base.WndProc(ref m);

            int nMsg = m.Msg;

            // 0x000F is the Win32 WM_PAINT message; the border is drawn after the base control has
            // painted, so it stays on top.
            if (nMsg == 0x000F)//Display
            {
                if (isHover)
                {
                    BorderBrush = new SolidBrush(_cHoverColor);
                }
                else
                {
                    BorderBrush = new SolidBrush(_cBorderColor);
                }

                Drawing();
            }

        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            isHover = true;
        }

        protected override void OnMouseLeave(System.EventArgs e)
        {
            base.OnMouseLeave(e);
            isHover = false;
        }

        /// <summary>
        /// Each paint also resets ForeColor to the stored foreground colour.
        /// </summary>
        private void Drawing()
        {
            using (Graphics g = CreateGraphics())
            using (Pen pen = new Pen(BorderBrush, 1))
            {
                // Width and height are reduced by one because a one-pixel pen draws up to and
                // including the far edge; full size would put the right and bottom lines outside
                // the control.
                Rectangle rCanvas = new Rectangle(this.ClientRectangle.X, this.ClientRectangle.Y, this.Width - 1, this.Height - 1);
                g.DrawRectangle(pen, rCanvas);
            }
            this.ForeColor = _cForeColor;
        }

        #endregion
               
        void UpdateGridViewTimer_Tick(object sender, EventArgs e)
        {
            updateGridViewTimer.Enabled = false;
            UpdateGridView();            
        }

        void delayTimer_Tick(object sender, EventArgs e)
        {
            delayTimer.Enabled = false;
            UpdateGridView();
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);

            // Refresh search once the text is empty
            if(this.Text == "")
            {
                UpdateGridView();
                return;
            }

            // Disabling then enabling restarts the countdown, so the search runs only once typing
            // has paused for the whole interval.
            delayTimer.Enabled = false;
            delayTimer.Enabled = true;
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // Enter searches at once and is marked handled so the box does not take it as typed
            // input; a pending delay tick may still run the search again.
            if (e.KeyChar == '\r')
            {
                UpdateGridView();
                e.Handled = true;
            }


            base.OnKeyPress(e);
        }

        public void UpdateResult()
        {
            UpdateGridView();
        }

        private void UpdateGridView()
        {
            // While a CCustomDataGridView scrolls, the search is deferred. The timer calls back
            // every 200 ms until scrolling stops.
            if (!(dgvTarget is CCustomDataGridView) || !((CCustomDataGridView)dgvTarget).IsScrolling)
            {
                // Stops any pending retry, since this pass performs the search it was waiting for.
                updateGridViewTimer.Enabled = false;

                try
                {
                    bool bIsHidden = true;
                    string strSearch = "";
                    string strValue = "";
                    iResultCounter = 0;

                    bool firstRowFind = false;
                    iCurrentRow = 0;
                    dgvRow = null;

                    // With no target, or a column name the grid lacks, no row is touched, but the
                    // counters are still reset and the event still fires.
                    if (dgvTarget != null && dgvTarget.Columns.Contains(strColumnName))
                    {
                        for (int i = 0; i < dgvTarget.Rows.Count; i++)
                        {
                            bIsHidden = true;
                            // The search text is prepared again for every row, from the raw Text
                            // each time.
                            strSearch = this.Text;
                            object cellValue = dgvTarget.Rows[i].Cells[strColumnName].Value;
                            strValue = cellValue == null ? "" : cellValue.ToString();

                            //Ignore Case?
                            if (bIgnoreCase)
                            {
                                strSearch = strSearch.ToLower();
                                strValue = strValue.ToLower();
                            }

                            //Trim Keyword?
                            if (bTrimKeyword)
                            {
                                strSearch = strSearch.Trim();
                            }

                            // Escaping makes the pattern match the text literally, so a search for
                            // "a.b" does not match "axb"; an empty or all-space trimmed search
                            // becomes an empty pattern, which matches every row.
                            strSearch = System.Text.RegularExpressions.Regex.Escape(strSearch);

                            // The row is made visible first and may be hidden again just below
                            // when MaxResult is already reached.
                            if (System.Text.RegularExpressions.Regex.IsMatch(strValue, strSearch))
                            {
                                //Display
                                dgvTarget.Rows[i].Visible = true;

                                //Max Result Count
                                if (iMaxResult!=0 && iResultCounter >= iMaxResult && this.Text!="")
                                {
                                    // Example: with MaxResult 2 and matches in rows 1, 4 and 7,
                                    // rows 1 and 4 stay visible, row 7 is hidden, and the counter
                                    // still ends at 3.
                                    bIsHidden = true;
                                }
                                else
                                {
                                    bIsHidden = false;
                                }

                                iResultCounter++;
                            }

                            if (bIsHidden)
                            {
                                dgvTarget.Rows[i].Visible = false;
                            }

                            // Only a row left visible can become the first result, so a match
                            // hidden by MaxResult is never chosen.
                            if (!firstRowFind && !bIsHidden)
                            {
                                dgvRow = dgvTarget.Rows[i];
                                iCurrentRow = i;
                                firstRowFind = true;
                            }
                        }

                        // Set only here, so -1 always means a full search found nothing, never
                        // that no search ran.
                        if (iResultCounter == 0)
                        {
                            iCurrentRow = -1;
                        }
                    }

                    // Lies inside the try, so a search that throws logs the error and raises no
                    // event.
                    if (UpdateSearchGridViewMainMenu != null)
                    {
                        UpdateSearchGridViewMainMenu(this, new EventArgs());
                    }
                }
                catch (Exception e)
                {
                    CErrorLog.writeError("[SearchTextBox]- UpdateGridView" + e.Message.ToString());
                }
            }
            else
            {
                // The grid is still scrolling; the retry timer calls back after 200 ms and this
                // check runs again.
                updateGridViewTimer.Enabled = true;
            }
        }

        /// <summary>
        /// Get/Set the first row which contains the search keyword
        /// </summary>
        public DataGridViewRow DgvRow
        {
            get
            {
                return dgvRow;
            }

            set
            {
                dgvRow = value;
            }
        }

        [CategoryAttribute("Search"), DescriptionAttribute("The DataGridView to search and display result.")]
        public DataGridView TargetGridView
        {
            set { dgvTarget = value; }
            get { return dgvTarget; }
        }

        [CategoryAttribute("Search"), DescriptionAttribute("")]
        public int TimeDelay
        {
            set
            {
                iTimeDelay = value;
                delayTimer.Interval = iTimeDelay;
            }
            get { return iTimeDelay; }
        }

        /// <summary>
        /// The column name to be searched. Empty to search all.
        /// </summary>
        [CategoryAttribute("Search"), DescriptionAttribute("The column name to be searched. Empty to search all.")]
        public string ColumnName
        {
            set { strColumnName = value; }
            get { return strColumnName; }
        }

        [CategoryAttribute("Search"), DescriptionAttribute("Ignore the upper and lower case during search.")]
        public bool IgnoreCase
        {
            set { bIgnoreCase = value; }
            get { return bIgnoreCase; }
        }

        [CategoryAttribute("Search"), DescriptionAttribute("Ignore extra space before and after the keyword.")]
        public bool TrimKeyword
        {
            set { bTrimKeyword = value; }
            get { return bTrimKeyword; }
        }

        [CategoryAttribute("Search"), DescriptionAttribute("Maximum occurance to be display. Set 0 to display all.")]
        public int MaxResult
        {
            set { iMaxResult = value; }
            get { return iMaxResult; }
        }

        /// <summary>
        /// The setter changes only the stored count; the next search resets it to zero and
        /// recounts.
        /// </summary>
        public int SearchResultCount
        {
            set { iResultCounter = value; }
            get { return iResultCounter; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ResumeLayout(false);
        }

    }
}
