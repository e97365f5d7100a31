/*
 * Turns status notifications into connection state and callbacks. Notify compares wparam with
 * three status codes. One sets Connected to true, one sets it to false and calls the disconnect
 * callback with lparam, and one calls the play-end callback; other values are ignored. Callbacks
 * are registered with SetPlayEnd and SetDisConNotify.
 */
using System;

namespace UMA
{
    //----------------------------------------------------------
    /// <summary>
    /// Handle Notification
    /// </summary>
    public class UMANotify
    {
        private const uint STATUS_WORKING = 0x80010004;
        private const uint STATUS_DISCONNECTED = 0x80010003;
        private const uint STATUS_PLAYEND = 0x80010000;

        /// <summary>
        /// Static, so it is shared by every instance; only Notify changes it here.
        /// </summary>
        public static bool Connected = false;

        /// <summary>
        /// Static, so a later registration from any instance replaces the earlier one; a null
        /// callback is skipped.
        /// </summary>
        private static Define.PlayEndNotification m_dPlayEnd = null;
        private static Define.DisconnectNotification m_dDisconnect = null;

        /// <summary>
        /// Notification from Voice Panel
        /// </summary>
        /// <param name="lparam">Notification Code</param>
        /// <param name="wparam">Value</param>
        public void Notify(int lparam, uint wparam)
        {
            try
            {

                if (wparam == STATUS_WORKING)
                {
                    Connected = true;
                }

                else if (wparam == STATUS_DISCONNECTED)
                {
                    Connected = false;

                    if (m_dDisconnect != null)
                    {
                        m_dDisconnect((int)lparam);
                    }
                }
                else if (wparam == STATUS_PLAYEND)
                {

                    if (m_dPlayEnd != null)
                    {
                        m_dPlayEnd();
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions, including any thrown by a callback, are logged here and not
                // rethrown.
                Tracer.WriteLine(GetType(), System.Reflection.MethodBase.GetCurrentMethod().Name +":FAILED:ErrorCode:::" + ex.Message);
            }
            return;
        }
        
        public void SetPlayEnd(Define.PlayEndNotification md)
        {
            m_dPlayEnd = md;
        }
        public void SetDisConNotify(Define.DisconnectNotification md)
        {
            m_dDisconnect = md;
        }

    }
}
