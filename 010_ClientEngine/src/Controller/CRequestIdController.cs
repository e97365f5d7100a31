/*
 * Hands out request IDs for outgoing API calls and remembers, per ID, the API function that sent
 * it plus optional side data. That data is an extension number, a server id (ascId), a saved
 * string and a request type, each in its own static Hashtable keyed by the same ID. Responses look
 * these up by ID, and RemoveFunctionID drops them once a request is done. The clear methods wipe
 * them wholesale or per server after a LAN disconnect. IDs cycle through 1 to INT_MAXLIMIT_REQID
 * and skip any ID still in the function-name table.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using ClientEngine.DataStructure;

namespace ClientEngine.Controller
{
    /// <summary>
    /// Use 2 bytes length request ID instead. 
    /// Clear request ID collector when device monitor call finished. Additional, next item is be done for other requests also.	
    /// </summary>
    class CRequestIdController
    {
        /// <summary>
        /// Highest ID issued; after it the counter wraps back to 1, so 0 is never returned.
        /// </summary>
        const int INT_MAXLIMIT_REQID = 24575;

        //Hash table for request ID.
        //store 1 key and 1 data for each request of function calling monitorDevice.
        //Key is request ID and data is request function API name.
        private static Hashtable m_HtReqIdCollection = new Hashtable();

        //Hash table for request ID.
        //store 2 key and 2 data for each request of function calling monitorDevice.
        //2 keys are request ID and extension number.
        //2 datas are request function API name and extension number.
        private static Hashtable m_HtExtensionNumCollection = new Hashtable();

        /// <summary>
        /// Maps request ID to ascId (server id); GetServerType falls back to ownServer for IDs
        /// missing here.
        /// </summary>
        private static Hashtable m_HTReqIdServerBaseCollector = new Hashtable();

        /// <summary>
        /// Hashtable to collection all of string value (For functions to need saved string)
        /// </summary>
        private static Hashtable m_HtStringCollection = new Hashtable();

        /// <summary>
        /// hastable 2 save the Request type
        /// </summary>
        private static Hashtable m_HtRequestTypeCollection = new Hashtable();

        /// <summary>
        /// id counter
        /// </summary>
        private static int m_intCurrentID = 0;

        /// <summary>
        /// Get available number for a
        /// </summary>
        /// <returns>available number</returns>
        private static int GetFuncID()
        {
            // Only m_HtReqIdCollection is checked for collisions, so every registered ID has an
            // entry there. Example: the counter at 24575 wraps to 1, and if 1 and 2 are still
            // registered, 3 is returned. The loop ends only once some ID in the range is free.
            IncreaseCurrentID();
            while (m_HtReqIdCollection.ContainsKey(m_intCurrentID))
            {
                IncreaseCurrentID();
            }

            return m_intCurrentID;
        }

        private static void IncreaseCurrentID()
        {
            if (m_intCurrentID < INT_MAXLIMIT_REQID)
            {
                m_intCurrentID += 1;
            }
            else
            {
                m_intCurrentID = 1;
            }
        }

        /// <summary>
        /// Every overload draws one fresh ID and records the function name; the others also fill
        /// the side tables their extra arguments belong to. The returned ID is the key for all
        /// later lookups and for RemoveFunctionID.
        /// </summary>
        public static int RegisterFunctionID(CDataStrucMain.APIFunctonList funcName)
        {
            int intFuncID = GetFuncID();

            // Hashtable.Add throws ArgumentException on a duplicate key; GetFuncID has already
            // ruled that out for this table.
            m_HtReqIdCollection.Add(intFuncID, funcName);
            System.Console.WriteLine("[Add List]ID:" + intFuncID + " funcName" + funcName);
            return intFuncID;
        }

        public static int RegisterFunctionID(CDataStrucMain.APIFunctonList funcName, CDataStrucMain.RequestType requestType)
        {
            int intFuncID = GetFuncID();

            // add function name to hash list
            m_HtReqIdCollection.Add(intFuncID, funcName);

            // add request type to the hashlist
            m_HtRequestTypeCollection.Add(intFuncID, requestType);

            System.Console.WriteLine("[Add List]ID:" + intFuncID + " funcName" + funcName + " requestType:" + requestType.ToString());
            return intFuncID;
        }

        public static int RegisterFunctionID(CDataStrucMain.APIFunctonList funcName, int ascId)
        {
            int intFuncID = GetFuncID();

            // add function name to hash list
            m_HtReqIdCollection.Add(intFuncID, funcName);

            // update server base collector
            m_HTReqIdServerBaseCollector.Add(intFuncID, ascId);

            System.Console.WriteLine("[Add List]ID:" + intFuncID + " funcName" + funcName + " [AscId]" + ascId.ToString());

            return intFuncID;
        }

        public static int RegisterFunctionID(CDataStrucMain.APIFunctonList funcName, string callNumber)
        {
            int intFuncID = GetFuncID();

            m_HtReqIdCollection.Add(intFuncID, funcName);
            // Side tables share the ID but are not checked by GetFuncID, so they rely on
            // RemoveFunctionID having removed an ID's old entries before it is reused.
            m_HtExtensionNumCollection.Add(intFuncID, callNumber);
            System.Console.WriteLine("[Add List]ID:" + intFuncID + " funcName" + funcName);

            return intFuncID;
        }

        public static int RegisterFunctionID(CDataStrucMain.APIFunctonList funcName, string callNumber, int ascId)
        {
            int intFuncID = GetFuncID();

            m_HtReqIdCollection.Add(intFuncID, funcName);
            m_HtExtensionNumCollection.Add(intFuncID, callNumber);
            m_HTReqIdServerBaseCollector.Add(intFuncID, ascId);

            System.Console.WriteLine("[Add List]ID:" + intFuncID + " [funcName]" + funcName + " [ServerType]" + ascId.ToString());

            return intFuncID;
        }

        /// <summary>
        /// Mind the argument order: callNumber goes to the extension table and string1 to the
        /// saved-string table, read later through GetExtensionNumber and GetSavedString.
        /// </summary>
        public static int RegisterFunctionID(CDataStrucMain.APIFunctonList funcName, string string1, string callNumber, CDataStrucMain.RequestType requestType)
        {
            int intFuncID = GetFuncID();

            // add function name to hash list
            m_HtReqIdCollection.Add(intFuncID, funcName);

            // add string to key hashlist
            m_HtExtensionNumCollection.Add(intFuncID, callNumber);

            // add string to data hashlist
            m_HtStringCollection.Add(intFuncID, string1);

            // add request type to the hashlist
            m_HtRequestTypeCollection.Add(intFuncID, requestType);

            System.Console.WriteLine("[Add List]ID:" + intFuncID + " funcName" + funcName + " string1:" + string1 + " callNumber:" + callNumber + " requestType:" + requestType.ToString());

            return intFuncID;
        }

        public static void RemoveFunctionID(int funcId)
        {
            System.Console.WriteLine("[Remove List]ID:" + funcId);
            LoggerIF.CEngineLog.writeInfo("[Remove List]ID:" + funcId);
            // NextAPICall runs before this ID's entries are removed, so any ID registered during
            // that call cannot collide with funcId, which is still in m_HtReqIdCollection.
            CAPIReqController.GetInstance.NextAPICall();

            // Each removal is guarded, so an unknown or already removed ID only logs and advances
            // the API queue.
            if (m_HtReqIdCollection.Contains(funcId))
                m_HtReqIdCollection.Remove(funcId);

            if (m_HtExtensionNumCollection.Contains(funcId))
                m_HtExtensionNumCollection.Remove(funcId);

            if (m_HTReqIdServerBaseCollector.Contains(funcId))
                m_HTReqIdServerBaseCollector.Remove(funcId);

            if (m_HtStringCollection.Contains(funcId))
                m_HtStringCollection.Remove(funcId);

            if (m_HtRequestTypeCollection.Contains(funcId))
                m_HtRequestTypeCollection.Remove(funcId);
        }

        /// <summary>
        /// Unknown IDs, including ones already removed, yield APIFunctonList.Error.
        /// </summary>
        public static CDataStrucMain.APIFunctonList GetFunctionName(int funcId)
        {
            if (m_HtReqIdCollection.Contains(funcId))
                return (CDataStrucMain.APIFunctonList)m_HtReqIdCollection[funcId];
            else
                return CDataStrucMain.APIFunctonList.Error;
        }

        /// <summary>
        /// Read this before RemoveFunctionID; afterwards the ID reports ownServer.
        /// </summary>
        public static int GetServerType(int funcId)
        {
            if (m_HTReqIdServerBaseCollector.Contains(funcId))
                return (int)m_HTReqIdServerBaseCollector[funcId];
            else
                return CDataStrucServerInfor.serverType.ownServer;
        }

        public static string GetExtensionNumber(int funcId)
        {
            if (m_HtExtensionNumCollection.Contains(funcId))
            {
                return ((string)m_HtExtensionNumCollection[funcId]).ToString();
            }
            return null;
        }

        public static string GetSavedString(int funcId)
        {
            if (m_HtStringCollection.Contains(funcId))
            {
                return ((string)m_HtStringCollection[funcId]).ToString();
            }
            else
                return null;
        }

        /// <summary>
        /// IDs registered without a request type report RequestType.Normal.
        /// </summary>
        public static CDataStrucMain.RequestType GetSavedRequestType(int funcId)
        {
            if (m_HtRequestTypeCollection.Contains(funcId))
                return (CDataStrucMain.RequestType)m_HtRequestTypeCollection[funcId];
            else
                return CDataStrucMain.RequestType.Normal;
        }

        /// <summary>
        /// Clears the function-name, extension, server and saved-string tables; m_intCurrentID is
        /// not reset, so numbering continues where it was.
        /// </summary>
        public static void ClearIdCollectorList()
        {
            LoggerIF.CEngineLog.writeInfo("[CRequestIdController][ClearIdCollectorList]Clear all controller");
            if (m_HtReqIdCollection != null) 
                m_HtReqIdCollection.Clear();

            if (m_HtExtensionNumCollection != null) 
                m_HtExtensionNumCollection.Clear();

            if (m_HTReqIdServerBaseCollector != null) 
                m_HTReqIdServerBaseCollector.Clear();

            if (m_HtStringCollection != null) 
                m_HtStringCollection.Clear();
        }

        public static void ClearIdCollectorListLANDisconnected()
        {
            try
            {
                LoggerIF.CEngineLog.writeInfo("[CRequestIdController][ClearIdCollectorListLANDisconnected]Clear all controller");
                if (m_HtReqIdCollection != null && m_HtReqIdCollection.Count > 0)
                {
                    // Iterates over a clone because removing from a Hashtable while enumerating it
                    // throws InvalidOperationException; HtReqIdCollection is the same object as
                    // m_HtReqIdCollection.
                    Hashtable HTclone = (Hashtable)HtReqIdCollection.Clone();

                    foreach (int HTkey in HTclone.Keys)
                    {
                        // Only GetSystemSpeedDial requests keep their entry in the function-name
                        // table across the disconnect.
                        if ((CDataStrucMain.APIFunctonList)m_HtReqIdCollection[HTkey] != CDataStrucMain.APIFunctonList.GetSystemSpeedDial)
                        {
                            m_HtReqIdCollection.Remove(HTkey);
                        }
                    }

                    HTclone.Clear();
                    HTclone = null;
                }

                if (m_HtExtensionNumCollection != null) 
                    m_HtExtensionNumCollection.Clear();

                if (m_HtStringCollection != null) 
                    m_HtStringCollection.Clear();

                // Server entries are then pruned to match. Example: with IDs 5
                // (GetSystemSpeedDial) and 6 (another function), both on server 2, ID 5 keeps its
                // name and server entries and ID 6 loses both. All extension and string entries
                // are gone either way.
                if (m_HTReqIdServerBaseCollector != null && m_HTReqIdServerBaseCollector.Count > 0)
                {
                    Hashtable HTclone = (Hashtable)m_HTReqIdServerBaseCollector.Clone();

                    foreach (int HTkey in HTclone.Keys)
                    {
                        if (!m_HtReqIdCollection.ContainsKey(HTkey))
                        {
                            m_HTReqIdServerBaseCollector.Remove(HTkey);
                        }
                    }

                    HTclone.Clear();
                    HTclone = null;
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed, and entries already removed stay removed.
                LoggerIF.CEngineLog.writeInfo("[CRequestIdController][ClearIdCollectorListLANDisconnected] Exception: " + ex.Message);
            }

        }

        /// <summary>
        /// Per-server variant driven by the server table, so IDs with no server entry are never
        /// touched. Example: server table {7:1, 8:2, 9:1}, with 7 and 8 still in the function-name
        /// table and ascId 1. ID 7 is removed from all five tables, 9 is pruned because its name
        /// entry is already gone, and 8 stays.
        /// </summary>
        public static void ClearIdCollectorListLANDisconnected(int ascId)
        {

            try
            {
                LoggerIF.CEngineLog.writeInfo(string.Format("[CRequestIdController][ClearIdCollectorListLANDisconnected]Clear all controller for ascId {0}", ascId.ToString()));

                if (m_HTReqIdServerBaseCollector != null && m_HTReqIdServerBaseCollector.Count > 0)
                {
                    Hashtable HTclone = (Hashtable)m_HTReqIdServerBaseCollector.Clone();

                    foreach (int HTkey in HTclone.Keys)
                    {
                        if (!m_HtReqIdCollection.ContainsKey(HTkey))
                        {
                            m_HTReqIdServerBaseCollector.Remove(HTkey);
                        }
                        else
                        {
                            if ((int)m_HTReqIdServerBaseCollector[HTkey] == ascId)
                            {
                                m_HtReqIdCollection.Remove(HTkey);
                                m_HTReqIdServerBaseCollector.Remove(HTkey);
                                // Hashtable.Remove ignores missing keys, so IDs that never had
                                // extension, string or type data pass through without error.
                                m_HtExtensionNumCollection.Remove(HTkey);
                                m_HtStringCollection.Remove(HTkey);
                                m_HtRequestTypeCollection.Remove(HTkey);
                            }
                        }
                    }

                    HTclone.Clear();
                    HTclone = null;
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CEngineLog.writeInfo("[CRequestIdController][ClearIdCollectorListLANDisconnected] Exception: " + ex.Message);
            }
        }

        /// <summary>
        /// Exposes the live table, not a copy; changes made through it affect ID allocation in
        /// GetFuncID.
        /// </summary>
        public static Hashtable HtReqIdCollection
        {
            get { return m_HtReqIdCollection; }
        }
    }
}
