using System;

using System.Xml.Serialization;

using ClientEngine.DataStructure;

namespace ClientEngine.APIRequestDataStrucDefine.PBXControl
{   //! Request Register Message
    /*! This Interface provided the method of request for register absent message.
     *  
     *  \version 1
     *  \warning none
    */
    public class SReqSetAbsentMessage : IBaseReqInterface
    {
        //! Original Called Device
        /*! Original Called Device 
         */
        public String orgCallNumber;
        //! Character Type
        /*! Character Type
         */
        public CDataStrucMain.CharacterType characterType;
        //! Absent Message
        /*! Absent Message
         */
        public String absentMeesage;

        /// <summary>
        /// Builds a fresh CClientEngPBXControl for each call and holds no state between calls, so
        /// every invocation sends the request independently.
        /// </summary>
        public Boolean MakeCSTACall()
        {
            ClientEngine.APIRequest2.CClientEngPBXControl tempAPIMaker = new ClientEngine.APIRequest2.CClientEngPBXControl();
            
            //! With getting information from the members of the structure this method calls the absent message function of CClientEngPBXControl
            Boolean myResult = tempAPIMaker.SetAbsentMessage(orgCallNumber, characterType, CDataStrucMain.RequestType.Normal, absentMeesage, 0) > 0;

            // Clearing the local reference has no effect on the returned value.
            tempAPIMaker = null;

            // True only when SetAbsentMessage returned a positive code; zero or negative counts as
            // rejected.
            return myResult;
        }

    }//End of Structure (class) SReqSetAbsentMessage

}//End of namespace ClientEngine
