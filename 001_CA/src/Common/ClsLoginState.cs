/*
 * Holds one process-wide flag, reached through the lazily created GetInstance singleton, telling
 * whether this run updates from a CA version below 3; it stays false until a caller sets it.
 */
namespace CA.Common
{
    class ClsLoginState
    {
        private static ClsLoginState m_this = null;
        public static ClsLoginState GetInstance
        {
            get
            {
                if (m_this == null)
                {
                    m_this = new ClsLoginState();
                }
                return m_this;
            }
        }

        private bool updateFromOldCAversionBelow3 = false;

        public bool UpdateFromOldCAversionBelow3
        {
            get
            {
                return updateFromOldCAversionBelow3;
            }
            set
            {
                updateFromOldCAversionBelow3 = value;
            }
        }
    }
}
