/*
 * Routes notification codes from an API to the application. Notify matches wparam against three
 * fixed codes, keeps a static connected flag, and invokes the disconnect or play-end callback if
 * one is registered. The callbacks are static, so setting them through any instance replaces them
 * for all instances.
 */
using System;

namespace VMA
{
    public class CNotify
    {
        public static bool m_bConnected;

        private static CDefine.PlayEndNotification m_dPlayEnd;
        private static CDefine.DisconnectNotification m_dDisconnect;

        /// <summary>
        /// API에서 Notify가 왔을때...
        /// </summary>
        /// <param name="lparam"></param>
        /// <param name="wparam"></param>
        public void Notify(int lparam, UInt32 wparam)
        {
            // A code that matches no branch is ignored.
            if (wparam == 0x80010004u)
            {
                m_bConnected = true;
            }
            else if (wparam == 0x80010003u)
            {
                m_bConnected = false;

                if (m_dDisconnect != null)
                {
                    m_dDisconnect(lparam);
                }
            }
            else if (wparam == 0x80010000u)
            {
                if (m_dPlayEnd != null)
                {
                    m_dPlayEnd();
                }
            }
        }

        public void SetPlayEnd(CDefine.PlayEndNotification md)
        {
            m_dPlayEnd = md;
        }

        public void SetDisConNotify(CDefine.DisconnectNotification md)
        {
            m_dDisconnect = md;
        }
    }
}
