namespace Components.CContactList
{
    using System.Drawing;
    using System.Windows.Forms;

    class CCustomContactListViewItem : ListViewItem
    {
        #region Member
        /// <summary>
        /// Drawn only when IconCAStatus is also set; on its own the owner draw ignores it.
        /// </summary>
        private Image m_IconAbsentMsg = null;
        /// <summary>
        /// When null, nothing but the white background and the selection highlight is drawn for the
        /// item in LargeIcon view.
        /// </summary>
        private Image m_IconCAStatus = null;
        /// <summary>
        /// Stored only; no drawing code here reads it.
        /// </summary>
        private bool m_bLoginStatus = false;
        #endregion

        #region Properties
        /// <summary>
        /// Get or set a icon to display absent message
        /// </summary>
        public Image IconAbsentMessage
        {
            get
            {
                return m_IconAbsentMsg;
            }
            set
            {
                m_IconAbsentMsg = value;
            }
        }

        /// <summary>
        /// Get or set a icon to display CA(Client agent) status
        /// </summary>
        public Image IconCAStatus
        {
            get
            {
                return m_IconCAStatus;
            }
            set
            {
                m_IconCAStatus = value;
            }
        }

        /// <summary>
        /// Get or set CA status True or False
        /// </summary>
        public bool Login
        {
            get
            {
                return m_bLoginStatus;
            }
            set
            {
                m_bLoginStatus = value;
            }
        }

        /// <summary>
        /// Get or set a contact name
        /// </summary>
        public string ContactName
        {
            get
            {
                return m_strContactName;
            }

            set
            {
                m_strContactName = value;
            }
        }

        /// <summary>
        /// Get or set a client-agent status to show toottip.
        /// </summary>
        public string ContactStatus
        {
            get
            {
                return m_strContactStatus;
            }

            set
            {
                m_strContactStatus = value;
            }
        } 

        #endregion

        /// <summary>
        /// Starts empty rather than null.
        /// </summary>
        private string m_strContactName = string.Empty;
        private string m_strContactStatus = string.Empty;
        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public CCustomContactListViewItem()
        {

        }
        #endregion
    }
}
