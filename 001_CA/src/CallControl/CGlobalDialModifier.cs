using System;
using System.Data;
using System.Text;
using CA.Main;
using ClientEngine.DataStructure;

namespace GlobalData
{
    /// <summary>
    /// Turns numbers as the user gives them into numbers the phone system can dial: strips the
    /// characters phones cannot dial, applies the dial modification rules (CA server's, else the
    /// options') to outside numbers and puts the trunk access code and, for another server of
    /// the network, its PBX access code in front. Also gives the feature access codes.
    /// </summary>
    public class CGlobalDialModifier
    {
        /// <summary>Features of the phone system by their number in its feature list.</summary>
        public enum MojiType
        {
            CALL_BACK = 4,
            MAIL_CENTER_ACCESS = 46
        }

        private static CGlobalDialModifier m_Instance = null;
        private static readonly object m_Lock = new object();

        public static CGlobalDialModifier GetInstance()
        {
            lock (m_Lock)
            {
                if (m_Instance == null)
                    m_Instance = new CGlobalDialModifier();
                return m_Instance;
            }
        }

        /// <summary>Access digits of a feature of the phone system; empty when it has none.</summary>
        public string GetFeatureNum(int iFeatureNum)
        {
            if (CDataBuffer.lstFeatureList == null)
                return string.Empty;
            foreach (CDataStructGetListMember.FeatureList feature in CDataBuffer.lstFeatureList)
            {
                if (feature.featureNo == iFeatureNum)
                    return feature.featureDigits ?? string.Empty;
            }
            return string.Empty;
        }

        public string GetFeatureNum(MojiType type)
        {
            return GetFeatureNum((int)type);
        }

        /// <summary>Numbers shorter than this are dialled without dial modification (0 without rules).</summary>
        public int DMMinLength()
        {
            return CDataBuffer.g_ServerDialModification == null ? 0 : CDataBuffer.g_ServerDialModification.minimumDigits;
        }

        /// <summary>The leading digits a dial modification rule removes from the number; empty when no rule applies.</summary>
        public string GetPrefixNumber(string strPhoneNum)
        {
            CDataStrucServerInfor.DialModTable rule = FindRule(FilterPhoneNumber(strPhoneNum));
            return rule == null ? string.Empty : rule.numberToRemove;
        }

        /// <summary>Number dialled through a chosen trunk group: trunk group access, group number, number.</summary>
        public string GridMemorizetrunkGoupNo(string strTrunkGroupNo, string strPhoneNo)
        {
            if (string.IsNullOrEmpty(strTrunkGroupNo))
                return strPhoneNo;
            return strTrunkGroupNo + FilterPhoneNumber(strPhoneNo);
        }

        /// <summary>PBX access code of a server of the network (empty for the own one).</summary>
        public string GetPBXAccessCode(int asscId)
        {
            if (asscId == CDataBuffer.OwnServerAscId)
                return string.Empty;
            return CA.DataAccess.clsNetworkOperationData.m_singleton.GetPBXAccessCode(asscId) ?? string.Empty;
        }

        /// <summary>Keeps the characters a phone can dial (digits, *, #, P pause, a leading +).</summary>
        public string FilterPhoneNumber(string strPhoneNumber)
        {
            if (string.IsNullOrEmpty(strPhoneNumber))
                return string.Empty;
            StringBuilder sb = new StringBuilder();
            string strTrimmed = strPhoneNumber.Trim();
            for (int i = 0; i < strTrimmed.Length; i++)
            {
                char c = strTrimmed[i];
                if (char.IsDigit(c) || c == '*' || c == '#' || c == 'P' || c == 'p' || (c == '+' && sb.Length == 0))
                    sb.Append(c == 'p' ? 'P' : c);
            }
            return sb.ToString();
        }

        /// <summary>
        /// The number to dial. A number shorter than the minimum digits of the dial modification
        /// is internal (bIsNonCO) and only gets the network prefix; a longer one is an outside
        /// number: the rules apply and strAccessCode (trunk access) goes in front.
        /// </summary>
        public string ModifyPhoneNumber(string strPhoneNumber, string strAccessCode, bool bAddNetworkPrefix, int pbxId, ref bool bIsNonCO)
        {
            string strNumber = FilterPhoneNumber(strPhoneNumber);
            if (string.IsNullOrEmpty(strNumber))
            {
                bIsNonCO = true;
                return strNumber;
            }

            int iMinDigits = GetMinimumDigits();
            if (iMinDigits <= 0 || strNumber.Length < iMinDigits)
            {
                bIsNonCO = true;
            }
            else
            {
                bIsNonCO = false;
                strNumber = ApplyRules(strNumber);
                strNumber = (strAccessCode ?? string.Empty) + strNumber;
            }

            if (bAddNetworkPrefix)
            {
                strNumber = GetPBXAccessCode(pbxId) + strNumber;
            }
            return strNumber;
        }

        /// <summary>Minimum digits of an outside number: the CA server's rule, else the option.</summary>
        private static int GetMinimumDigits()
        {
            if (CDataBuffer.g_ServerDialModification != null)
                return CDataBuffer.g_ServerDialModification.minimumDigits;
            if (CDataBuffer.dtblOption != null && CDataBuffer.dtblOption.Rows.Count > 0
                && CDataBuffer.dtblOption.Columns.Contains("DM_Min_Digit") && CDataBuffer.dtblOption.Rows[0]["DM_Min_Digit"] != DBNull.Value)
                return Convert.ToInt32(CDataBuffer.dtblOption.Rows[0]["DM_Min_Digit"]);
            return 0;
        }

        /// <summary>The first rule whose leading digits the number starts with.</summary>
        private static CDataStrucServerInfor.DialModTable FindRule(string strNumber)
        {
            CDataStrucServerInfor.DialMod dialMod = CDataBuffer.g_ServerDialModification;
            if (dialMod == null || dialMod.dialModTable == null || string.IsNullOrEmpty(strNumber))
                return null;
            foreach (CDataStrucServerInfor.DialModTable rule in dialMod.dialModTable)
            {
                if (rule.blnumberToRemove && !string.IsNullOrEmpty(rule.numberToRemove) && strNumber.StartsWith(rule.numberToRemove))
                    return rule;
            }
            return null;
        }

        /// <summary>
        /// Dial modification of an outside number: a matching rule removes its leading digits and
        /// adds its number; with no match the "other" number is added. A leading + is dropped, and
        /// with remove0 a leading 0 too.
        /// </summary>
        private static string ApplyRules(string strNumber)
        {
            CDataStrucServerInfor.DialMod dialMod = CDataBuffer.g_ServerDialModification;
            if (dialMod == null)
                return strNumber.TrimStart('+');
            CDataStrucServerInfor.DialModTable rule = FindRule(strNumber);
            if (rule != null)
            {
                strNumber = strNumber.Substring(rule.numberToRemove.Length);
                if (rule.bladdedNumber && !string.IsNullOrEmpty(rule.addedNumber))
                    strNumber = rule.addedNumber + strNumber;
            }
            else
            {
                strNumber = strNumber.TrimStart('+');
                if (dialMod.remove0 && strNumber.StartsWith("0"))
                    strNumber = strNumber.Substring(1);
                if (dialMod.blotherAddedNumber && !string.IsNullOrEmpty(dialMod.otherAddedNumber))
                    strNumber = dialMod.otherAddedNumber + strNumber;
            }
            return strNumber;
        }
    }
}
