/*
 * Resolves a display name for an extension number by trying sources in a fixed order. It first
 * checks a telephone-office list for the PBX found from the given address and port. It then checks
 * either the network common contacts, or the personal contacts followed by the own-server common
 * contacts. After that it tries the extension group member names, and for chat types it finally
 * falls back to the extension number itself. One lazily created instance is shared through
 * GetInstance, and errors while reading a contact or group name are logged while the search goes
 * on.
 */
using System;
using System.Data;
using CA.DataAccess;
using CA.Main;
using LoggerIF;

namespace CA.Common
{
	/// <summary>
	/// Get ContactName in Contact name setting.
	/// </summary>
    class CContactName
    {
        #region GetInstance
        private static CContactName m_This;
        public static CContactName GetInstance
        {
            get
            {
                // The instance is created on the first access and the same one is returned on
                // every later access.
                if (m_This == null) m_This = new CContactName();
                return CContactName.m_This;
            }
        }
        #endregion

        #region "One method which processes GetContactNameInPriority()"
        /// <summary>
        /// 連絡先の表示名を取得する。
        /// </summary>
        /// <param name="extNumber">内線番号</param>
		/// <param name="pType">表示名の検索方法について、
		///     NetworkChat：ネットワーク共用連絡先から検索する。
		///     それ以外：個人連絡先－共用連絡先の順番に検索する。
		///     Chat、NetworkChatで表示名がない場合は内線番号を返す。
		/// </param>
        /// <returns>連絡先の表示名</returns>
        public string GetContactNameInPriority(String extNumber, PriorityType pType,
                                               String strIPAddress, int serverPort)
        {
			string displayName = string.Empty;

            int ownPBXAscID = CDataBuffer.OwnServerAscId;
            // Every lookup below uses the PBX id found from the address and port, which replaces
            // the own-server id read on the line above.
            ownPBXAscID = clsNetworkOperationData.m_singleton.GetPBXAscId(strIPAddress, serverPort);

            DataRow _iContact = null;
            CEnum.CAContactType _iContactType = CEnum.CAContactType.Personal;

			//when extNumber is included in lstTelephoneOfficeList, get telephoneOfFice's DisplayName.
			if (CDataBuffer.MyListPhoneOfficeIndex != null)
			{
				// A matching telephone-office entry wins over every contact source and ends the
				// search at once, whatever pType is.
				DataRow _iTelephoneOffice = CDataBuffer.MyListPhoneOfficeIndex.FindFirstRow(ownPBXAscID, extNumber);
				if (_iTelephoneOffice != null)
				{
					displayName = _iTelephoneOffice["DisplayName"].ToString();
					//already get TelephoneOffice'sDisplayName, no need to get chatName, return.
					return displayName;
				}
			}

            //find from network common contact.
			if (pType == PriorityType.NetworkChat)
			{
                // The returned flag only decides whether the info line is logged; _iContact is
                // used either way, and the contact type becomes Network even when nothing was
                // found.
                if (clsNetworkOperationData.m_singleton.GetNetworkContactNameByAscId(extNumber,
                                                                                     ownPBXAscID,
                                                                                     ref _iContact))
				{
					CDebugLog.writeInfo("[CContactName-GetContactNameInPriority]" + extNumber + " of NetworkChat is found.");
				}
                _iContactType = CEnum.CAContactType.Network;
			}
            else //find personal contact, if not found, find own server common contact.
            {
                // For Chat and MassageWaitingList, personal contacts come first; only when none
                // matches is the own-server common contact tried, and the type switches to Common.
                _iContact = GetContactRow(extNumber);
                if (_iContact == null)
                {
                    _iContact = CScreen.SelectOwnOrNetworkComContact(extNumber,
                        ClientEngine.DataStructure.CDataStrucServerInfor.serverType.ownServer);
                    _iContactType = CEnum.CAContactType.Common;
                }
            }

            try
            {
                if (_iContact != null)
                {
                    displayName = CScreen.GetDisplayName(_iContact, _iContactType);
					// Any pending edits on the row are discarded once its name has been read.
					_iContact.CancelEdit();
                }
            }
            catch (Exception _e)
            {
                CErrorLog.writeError("[CContactName][GetContactNameInPriority1,2] " + _e.Message);
            }

			try
			{
				if (displayName.Equals(string.Empty))
				{
					// The group member name is used only while no name has been found, and only
					// when the group list is loaded and the dictionary has this extension.
					if (CDataBuffer.lstGetExtensionGroupList != null && GlobalData.CAcqInfo.ExtensionGroupMemberDictionary.ContainsKey(extNumber))
					{
						displayName = GlobalData.CAcqInfo.ExtensionGroupMemberDictionary[extNumber].memberName;
					}
				}
			}
			catch (Exception _e)
			{
				CErrorLog.writeError("[CContactName][GetContactNameInPriority3] " + _e.Message);
			}

			//if no DispName specified, return extNumber.
			if (displayName.Equals(string.Empty) &&
			                                (pType == PriorityType.Chat ||
			                                 pType == PriorityType.NetworkChat))
			{
				// For example, with pType Chat and no name found for "201", "201" is returned;
				// with MassageWaitingList an empty string is returned instead.
				displayName = extNumber;
			}
			
			return displayName;
        }

        /// <summary>
        /// 個人連絡先の設定を取得する。
        /// </summary>
        /// <param name="strExtNum">入力者の内線番号</param>
        private DataRow GetContactRow(string strExtNum)
        {
            DataRow _contactRow = null;
            try
            {
                // With no contact table loaded, null is returned, so the caller falls back to the
                // common contacts; an exception also ends in null after it is logged.
                if (CDataBuffer.dtblContactList == null) return null;

                _contactRow = clsContactListOperation.m_singleton.GetPersonalContactDataRow(strExtNum);
            }
            catch (Exception _e)
            {
                CErrorLog.writeError("[CContactName][GetContactRow] " + _e.Message);
            }
            return _contactRow;
        }
        #endregion

        /// <summary>
        /// Priority Type.
        /// </summary>
        public enum PriorityType
        {
			/// <summary>
			/// This type is not treated as a chat type: it searches personal then common contacts
			/// and can return an empty name.
			/// </summary>
			MassageWaitingList,

			/// <summary>
			/// Search name from private contact when Chat.
			/// </summary>
			Chat,

			/// <summary>
			/// Search name from network common contact when NetworkChat.
			/// </summary>
			NetworkChat
        }
    }
}
