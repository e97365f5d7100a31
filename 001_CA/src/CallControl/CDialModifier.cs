/*
 * A lazily created single instance that passes every dial-number request unchanged to the
 * GlobalData.CGlobalDialModifier singleton and returns its result. It holds no state besides its
 * own instance, so all the number rules live in the global modifier. The ModifyPhoneNumber
 * overloads differ only in which arguments they fill in before forwarding.
 */
using CA.Main;

namespace CA.CallControl
{
    internal class CDialModifier
    {
        /// <summary>
        /// Shared instance, created on the first GetInstance call and reused after that.
        /// </summary>
        private static CDialModifier m_this;

        public static CDialModifier GetInstance()
        {
            if (m_this == null)
            {
                m_this = new CDialModifier();
            }
            return m_this;
        }


        public string GetFeatureNum(int iFeatureNum)
        {
            return GlobalData.CGlobalDialModifier.GetInstance().GetFeatureNum(iFeatureNum);
        }


        public string GetPrefixNumber(string strPhoneNum)
        {
            return GlobalData.CGlobalDialModifier.GetInstance().GetPrefixNumber(strPhoneNum);
        }


        public string GridMemorizetrunkGoupNo(string strTrunkGroupNo, string strPhoneNo)
        {
            return GlobalData.CGlobalDialModifier.GetInstance().GridMemorizetrunkGoupNo(strTrunkGroupNo, strPhoneNo);
        }


        public string GetPBXAccessCode(int asscId)
        {
            return GlobalData.CGlobalDialModifier.GetInstance().GetPBXAccessCode(asscId);
        }


        public string FilterPhoneNumber(string strPhoneNumber)
        {
            return GlobalData.CGlobalDialModifier.GetInstance().FilterPhoneNumber(strPhoneNumber);
        }



        /// <summary>
        /// This is the only overload that hands the non-CO flag back to the caller through ref.
        /// </summary>
        public string ModifyPhoneNumber(string strPhoneNumber, string strAccessCode, bool bAddNetworkPrefix, int pbxId, ref bool bIsNonCO)
        {
            return GlobalData.CGlobalDialModifier.GetInstance().ModifyPhoneNumber(strPhoneNumber, strAccessCode, bAddNetworkPrefix, pbxId, ref bIsNonCO);
        }

        public string ModifyPhoneNumber(string strPhoneNumber, string strAccessCode, bool bAddNetworkPrefix)
        {
            // The flag is a discarded local, and the PBX id defaults to this server's own
            // CDataBuffer.OwnServerAscId.
            bool bIsNonCO = false;
            return GlobalData.CGlobalDialModifier.GetInstance().ModifyPhoneNumber(strPhoneNumber, strAccessCode, bAddNetworkPrefix, CDataBuffer.OwnServerAscId, ref bIsNonCO);
        }


		public string ModifyPhoneNumber(string strPhoneNumber, string strAccessCode, bool bAddNetworkPrefix, int pbxId)
        {
			// This is like the three-argument overload but uses the caller's pbxId, and the flag
			// is still discarded.
			bool bIsNonCO = false;
            return GlobalData.CGlobalDialModifier.GetInstance().ModifyPhoneNumber(strPhoneNumber, strAccessCode, bAddNetworkPrefix, pbxId, ref bIsNonCO);
        }
    }
}
