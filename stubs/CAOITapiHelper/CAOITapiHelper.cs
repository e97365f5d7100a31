// Stand-in for the add-in's telephony-API helper (a COM telephony API on Windows), which can't be had here. There is
// no telephony API to start, so its initialisation is complete as soon as a helper exists.
namespace CAOITapiHelper
{
    public class CAOITapiHelper
    {
        private static volatile bool initComp;

        public CAOITapiHelper()
        {
            initComp = true;
        }

        /// <summary>
        /// True once the telephony API is initialised.
        /// </summary>
        public static bool GetTapiInitComp()
        {
            return initComp;
        }
    }
}
