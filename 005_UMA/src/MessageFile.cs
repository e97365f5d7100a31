using Wrapper;

namespace UMA
{
    /// <summary>
    /// メッセージ情報保持
    /// </summary>
    public class MessageFile
    {
        /// <summary>
        /// メッセージIDに対するaccessor
        /// </summary>
        private MKYI m_MsgId;

        /// <summary>
        /// 動作モード（録音/停止/逆・早送り）に対するaccessor
        /// </summary>
        private int m_iMode;

        /// <summary>
        /// メッセージ情報に対するaccessor
        /// </summary>
        private Define.MessageType m_MsgType;

        /// <summary>
        /// メッセージ状態に対するaccessor
        /// </summary>
        private Define.MessageStatus m_Status;

        /// <summary>
        /// メッセージ長に対するaccessor
        /// </summary>
        private string m_sLength;

        /// <summary>
        /// メッセージID
        /// </summary>
        public Wrapper.MKYI MsgId
        {
            get { return m_MsgId; }
            set { m_MsgId = value; }
        }

        /// <summary>
        /// 動作モード
        /// </summary>
        public int Mode
        {
            get { return m_iMode; }
            set { m_iMode = value; }
        }

        /// <summary>
        /// メッセージ種別 
        /// </summary>
        public Define.MessageType MsgType
        {
            get { return m_MsgType; }
            set { m_MsgType = value; }
        }

        /// <summary>
        /// 再生状態 0:再生, 1:停止, 2:一時停止, 3:無効
        /// </summary>
        public Define.MessageStatus Status
        {
            // The numbers in the summary match the values of Define.MessageStatus.
            get { return m_Status; }
            set { m_Status = value; }
        }

        /// <summary>
        /// メッセージ長
        /// </summary>
        public string Length
        {
            get { return m_sLength; }
            set { m_sLength = value; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MessageFile()
        {
            // New entries start as Stopped and use the same length text as Define.ReceiptLength.
            m_Status = Define.MessageStatus.Stopped;
            m_sLength = "00:00:000";
        }
    }
}
