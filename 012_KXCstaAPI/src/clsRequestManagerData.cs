/*
 * Keeps one shared queue of CAC login requests so that only one login is sent to the server at a
 * time. AddCACLoginRequest queues a request and sends it at once only when the queue was empty;
 * otherwise it waits. RemoveCACLoginRequest drops a finished request by its RequestID, after which
 * ProcessNextCACLoginRequest sends whatever is now at the head. Every access to the queue goes
 * through one lock object, and LANDisconnected empties the queue.
 */
using System;
using System.Collections.Generic;

namespace KXCstaAPI
{
    /// <summary>
    /// Request table Single tone Class
    /// </summary>
    public class clsRequestManagerData
    {
        /// <summary>
        /// Shared instance, created on the first read of GetInstance and returned on every later
        /// read.
        /// </summary>
        private static clsRequestManagerData m_this = null;
        public static clsRequestManagerData GetInstance
        {
            get
            {
                if (m_this == null)
                {
                    m_this = new clsRequestManagerData();
                }
                return m_this;
            }
        }

        #region Login
        /// <summary>
        /// Holds every argument that CAServerLogin needs, so a queued login can be sent later
        /// exactly as it was requested.
        /// </summary>
        public struct CACLoginStruct
        {
            public String Extension;
            public String Password;
            public CDataStrucMain.AppTitle APTitle;
            public byte[] IP;
            public int Port;
            public String VersionNo;
            public int SessionID;
            public int RequestID;
            public int ConKind;
            public int AscId;

            public CACLoginStruct(String orgCallNumber, String password, CDataStrucMain.AppTitle aptitle, byte[] ipAddress, int port, String versionNo, int iSessionID, int requestID, int iConKind, int asscId)
            {
                this.Extension = orgCallNumber;
                this.Password = password;
                this.APTitle = aptitle;
                this.IP = ipAddress;
                this.Port = port;
                this.VersionNo = versionNo;
                this.SessionID = iSessionID;
                this.RequestID = requestID;
                this.ConKind = iConKind;
                this.AscId = asscId;
            }
        }

        private Object m_LockCACLogin = new Object(); 
        /// <summary>
        /// The head entry (index 0) is the login currently sent to the server, and later entries
        /// are waiting; guarded by m_LockCACLogin.
        /// </summary>
        private List<CACLoginStruct> m_CACLoginRequest = new List<CACLoginStruct>();

        public ErrorCode AddCACLoginRequest(CACLoginStruct loginStruct)
        {
            ErrorCode result = ErrorCode.CSTA_OK;
            lock (m_LockCACLogin)
            {
                m_CACLoginRequest.Add(loginStruct); 
                // A count of 1 means no other login is in progress, so this one is sent now; with
                // two entries, for example, the new one waits until the head is removed and
                // ProcessNextCACLoginRequest runs.
                if (m_CACLoginRequest.Count == 1)
                {
                    result = (ErrorCode)CSTA_APIAdapter.CAServerLogin(loginStruct.Extension, loginStruct.Password, (int)(loginStruct.APTitle), loginStruct.IP, loginStruct.Port, loginStruct.VersionNo, loginStruct.SessionID, loginStruct.RequestID, loginStruct.ConKind, loginStruct.AscId);
                    if (result != ErrorCode.CSTA_OK)
                    {
                        // A failed send leaves nothing in progress, so the entry is dropped and
                        // the error is returned to the caller.
                        m_CACLoginRequest.RemoveAt(0); 
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Removes the CAC login request.
        /// </summary>
        /// <param name="RequestID">The request ID.</param>
        /// <returns>관리되는 LoginRequest가 없거나 RequestID와 일치하는 LoginRequest가 없을 경우 false, RequestID와 일치하는 LoginRequest를 삭제했을때 true.</returns>
        public bool RemoveCACLoginRequest(int RequestID)
        {
            int i = 0;
            lock (m_LockCACLogin)
            {
                if (m_CACLoginRequest.Count == 0)
                {
                    return false;
                }

                // Removes only the first entry with a matching RequestID; other entries with the
                // same ID stay queued.
                for (i = 0; i < m_CACLoginRequest.Count; i++)
                {
                    if (m_CACLoginRequest[i].RequestID == RequestID)
                    {
                        m_CACLoginRequest.RemoveAt(i); 
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// If Next LoginRequest exists, Do Request.
        /// </summary>
        /// <param name="failLogin">DoRequest중 로그인에 실패한 LoginStruct를 확인할 수 있다. 반환값이 true일 경우 유효한 데이터이다.</param>
        /// <returns>nextLoginRequest의 로그인에 실패했을 경우 true, nextLoginRequest가 없거나 로그인 요청에 성공했을 경우 false</returns>
        public bool ProcessNextCACLoginRequest(ref CACLoginStruct failLogin)
        {
            CACLoginStruct loginStruct;
            ErrorCode ret;

            lock (m_LockCACLogin)
            {
                // The head is sent without being removed; on success it stays at index 0 until
                // RemoveCACLoginRequest takes it out.
                if (m_CACLoginRequest.Count != 0)
                {
                    loginStruct = m_CACLoginRequest[0];
                    ret = (ErrorCode)CSTA_APIAdapter.CAServerLogin(loginStruct.Extension, loginStruct.Password, (int)loginStruct.APTitle, loginStruct.IP, loginStruct.Port, loginStruct.VersionNo, loginStruct.SessionID, loginStruct.RequestID, loginStruct.ConKind, loginStruct.AscId);
                    if (ret != ErrorCode.CSTA_OK)
                    {
                        failLogin = loginStruct;
                        // After a failure only this one entry is removed and no further login is
                        // sent here, so the caller must call again to move on to the next queued
                        // request.
                        m_CACLoginRequest.RemoveAt(0); 
                        return true;
                    }
                }
            } 
            return false;
        }

        private void ClearCACLoginRequest()
        {
            lock (m_LockCACLogin)
            {
                m_CACLoginRequest.Clear();
            }
        }
        #endregion Login

        public void LANDisconnected()
        {
            // Waiting logins are discarded when the LAN link drops, and no failure is reported for
            // them.
            ClearCACLoginRequest();
        }
    }
}
