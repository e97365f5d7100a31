/*
 * Writes request-side trace lines to the engine log. Every overload prefixes each line with
 * "[APIRequest][" + name + "]" and makes one writeInfo call per value, so one request appears as a
 * block of consecutive entries. The fixed-arity overloads cover zero to seven extra parameters,
 * and calls with more fall through to the params overloads.
 */
namespace ClientEngine.Controller
{
    /// <summary>
    /// Has no access modifier, so only code in this assembly can call these static helpers; no
    /// state is kept between calls.
    /// </summary>
    class CClientEngineLogFileController
    {
        /// <summary>
        /// String concatenation turns a null reqID or reqResult into an empty value, so nulls are
        /// logged rather than throwing.
        /// </summary>
        public static void APIRequestLog(string APIName, string reqID, string reqResult)
        {
            LoggerIF.CEngineLog.writeInfo("[APIRequest][" + APIName + "] RequestID: " + reqID);
            LoggerIF.CEngineLog.writeInfo("[APIRequest][" + APIName + "] CSTAOK/NG: " + reqResult);
        }

        /// <summary>
        /// Fixed-arity overloads label extras from Parameter1 upward; C# picks them over the params
        /// form whenever the argument count matches exactly.
        /// </summary>
        public static void APIRequestLog(string APIName, string reqID, string reqResult, string param1)
        {
            LoggerIF.CEngineLog.writeInfo("[APIRequest][" + APIName + "] RequestID: " + reqID);
            LoggerIF.CEngineLog.writeInfo("[APIRequest][" + APIName + "] CSTAOK/NG: " + reqResult);
            LoggerIF.CEngineLog.writeInfo("[APIRequest][" + APIName + "] Parameter1: " + param1);
        }

        public static void APIRequestLog(string APIName, string reqID, string reqResult, string param1, string param2)
        {
            LoggerIF.CEngineLog.writeInfo("[APIRequest][" + APIName + "] RequestID: " + reqID);
            LoggerIF.CEngineLog.writeInfo("[APIRequest][" + APIName + "] CSTAOK/NG: " + reqResult);
            LoggerIF.CEngineLog.writeInfo("[APIRequest][" + APIName + "] Parameter1: " + param1);
            LoggerIF.CEngineLog.writeInfo("[APIRequest][" + APIName + "] Parameter2: " + param2);
        }

        /// <summary>
        /// Each overload up to seven parameters repeats the same pattern, one line per argument in
        /// argument order. RequestID and then CSTAOK/NG always come first.
        /// </summary>
        public static void APIRequestLog(string APIName, string reqID, string reqResult, string param1, string param2, string param3)
        {
            LoggerIF.CEngineLog.writeInfo("[APIRequest][" + APIName + "] RequestID: " + reqID);
            LoggerIF.CEngineLog.writeInfo("[APIRequest][" + APIName + "] CSTAOK/NG: " + reqResult);
            LoggerIF.CEngineLog.writeInfo("[APIRequest][" + APIName + "] Parameter1: " + param1);
            LoggerIF.CEngineLog.writeInfo("[APIRequest][" + APIName + "] Parameter2: " + param2);
            LoggerIF.CEngineLog.writeInfo("[APIRequest][" + APIName + "] Parameter3: " + param3);
        }

        public static void APIRequestLog(string APIName, string reqID, string reqResult, string param1, string param2, string param3, string param4)
        {
            LoggerIF.CEngineLog.writeInfo("[APIRequest][" + APIName + "] RequestID: " + reqID);
            LoggerIF.CEngineLog.writeInfo("[APIRequest][" + APIName + "] CSTAOK/NG: " + reqResult);
            LoggerIF.CEngineLog.writeInfo("[APIRequest][" + APIName + "] Parameter1: " + param1);
            LoggerIF.CEngineLog.writeInfo("[APIRequest][" + APIName + "] Parameter2: " + param2);
            LoggerIF.CEngineLog.writeInfo("[APIRequest][" + APIName + "] Parameter3: " + param3);
            LoggerIF.CEngineLog.writeInfo("[APIRequest][" + APIName + "] Parameter4: " + param4);
        }

        public static void APIRequestLog(string APIName, string reqID, string reqResult, string param1, string param2, string param3, string param4, string param5)
        {
            LoggerIF.CEngineLog.writeInfo("[APIRequest][" + APIName + "] RequestID: " + reqID);
            LoggerIF.CEngineLog.writeInfo("[APIRequest][" + APIName + "] CSTAOK/NG: " + reqResult);
            LoggerIF.CEngineLog.writeInfo("[APIRequest][" + APIName + "] Parameter1: " + param1);
            LoggerIF.CEngineLog.writeInfo("[APIRequest][" + APIName + "] Parameter2: " + param2);
            LoggerIF.CEngineLog.writeInfo("[APIRequest][" + APIName + "] Parameter3: " + param3);
            LoggerIF.CEngineLog.writeInfo("[APIRequest][" + APIName + "] Parameter4: " + param4);
            LoggerIF.CEngineLog.writeInfo("[APIRequest][" + APIName + "] Parameter5: " + param5);
        }

        public static void APIRequestLog(string APIName, string reqID, string reqResult, string param1, string param2, string param3, string param4, string param5, string param6)
        {
            LoggerIF.CEngineLog.writeInfo("[APIRequest][" + APIName + "] RequestID: " + reqID);
            LoggerIF.CEngineLog.writeInfo("[APIRequest][" + APIName + "] CSTAOK/NG: " + reqResult);
            LoggerIF.CEngineLog.writeInfo("[APIRequest][" + APIName + "] Parameter1: " + param1);
            LoggerIF.CEngineLog.writeInfo("[APIRequest][" + APIName + "] Parameter2: " + param2);
            LoggerIF.CEngineLog.writeInfo("[APIRequest][" + APIName + "] Parameter3: " + param3);
            LoggerIF.CEngineLog.writeInfo("[APIRequest][" + APIName + "] Parameter4: " + param4);
            LoggerIF.CEngineLog.writeInfo("[APIRequest][" + APIName + "] Parameter5: " + param5);
            LoggerIF.CEngineLog.writeInfo("[APIRequest][" + APIName + "] Parameter6: " + param6);
        }

        /// <summary>
        /// Seven extras is the largest fixed form; an eighth string argument moves the call to the
        /// params overload below.
        /// </summary>
        public static void APIRequestLog(string APIName, string reqID, string reqResult, string param1, string param2, string param3, string param4, string param5, string param6, string param7)
        {
            LoggerIF.CEngineLog.writeInfo("[APIRequest][" + APIName + "] RequestID: " + reqID);
            LoggerIF.CEngineLog.writeInfo("[APIRequest][" + APIName + "] CSTAOK/NG: " + reqResult);
            LoggerIF.CEngineLog.writeInfo("[APIRequest][" + APIName + "] Parameter1: " + param1);
            LoggerIF.CEngineLog.writeInfo("[APIRequest][" + APIName + "] Parameter2: " + param2);
            LoggerIF.CEngineLog.writeInfo("[APIRequest][" + APIName + "] Parameter3: " + param3);
            LoggerIF.CEngineLog.writeInfo("[APIRequest][" + APIName + "] Parameter4: " + param4);
            LoggerIF.CEngineLog.writeInfo("[APIRequest][" + APIName + "] Parameter5: " + param5);
            LoggerIF.CEngineLog.writeInfo("[APIRequest][" + APIName + "] Parameter6: " + param6);
            LoggerIF.CEngineLog.writeInfo("[APIRequest][" + APIName + "] Parameter7: " + param7);
        }

        /// <summary>
        /// Chosen for eight or more extra strings or when an array is passed; an explicitly null
        /// array would throw at param.Length.
        /// </summary>
        public static void APIRequestLog(string APIName, string reqID, string reqResult, params string[] param)
        {
            LoggerIF.CEngineLog.writeInfo("[APIRequest][" + APIName + "] RequestID: " + reqID);
            LoggerIF.CEngineLog.writeInfo("[APIRequest][" + APIName + "] CSTAOK/NG: " + reqResult);
            for (int i = 0; i < param.Length; i++)
            {
                // The label uses the zero-based index, so the first extra value is written as
                // Parameter0, not Parameter1 as in the fixed overloads. Example: three extras give
                // Parameter0, Parameter1, Parameter2.
                LoggerIF.CEngineLog.writeInfo("[APIRequest][" + APIName + "] Parameter" + i + ": " + param[i]);
            }
        }

        /// <summary>
        /// Integer request ID variant: no result line is written, only the ID and the numbered
        /// parameters, again counting from Parameter0. An empty param list logs just the ID line.
        /// </summary>
        public static void APIRequestLog(string APIName, int reqID, params string[] param)
        {
            // The int is converted by concatenation, so zero or negative IDs are logged as they
            // are.
            LoggerIF.CEngineLog.writeInfo("[APIRequest][" + APIName + "] RequestID: " + reqID);
            for (int i = 0; i < param.Length; i++)
            {
                LoggerIF.CEngineLog.writeInfo("[APIRequest][" + APIName + "] Parameter" + i + ": " + param[i]);
            }
        }

        /// <summary>
        /// Result-only form, for requests that have no ID to report.
        /// </summary>
        public static void APIRequestLog(string APIName, string reqResult)
        {
            LoggerIF.CEngineLog.writeInfo("[APIRequest][" + APIName + "] CSTAOK/NG: " + reqResult);
        }

        /// <summary>
        /// The server id goes last, after the result, under the label AscID.
        /// </summary>
        public static void APIRequestLog(string APIName, string reqID, int acsID, string reqResult)
        {
            LoggerIF.CEngineLog.writeInfo("[APIRequest][" + APIName + "] RequestID: " + reqID);
            LoggerIF.CEngineLog.writeInfo("[APIRequest][" + APIName + "] CSTAOK/NG: " + reqResult);
            LoggerIF.CEngineLog.writeInfo("[APIRequest][" + APIName + "] AscID: " + acsID);
        }

    }
}
