using System.Windows.Forms;
using System.Runtime.InteropServices;

using LoggerIF;
using CA.Main;
using GlobalData;
using LdapCommunicationsHelper;


namespace CA.Ldap
{
    /// <summary>
    /// Static P/Invoke bindings to the native directory-communications wrapper; the DLL must be
    /// found on the process's DLL search path at first call. Where it cannot be loaded (not
    /// Windows), the directory client's managed stand-in (LdapCommunicationsHelper.Ldap) does the
    /// same work.
    /// </summary>
    public class CLdapInterface
    {
        private const string LDAP_COMMUNICATIONS_WRAPPER = "LdapCommunicationsWrapper.dll";

        [DllImport(LDAP_COMMUNICATIONS_WRAPPER, EntryPoint = "StartLdapClient")]
        private static extern int NativeStartLdapClient(StCommunicationsBlock stCommunicationsBlock);

        [DllImport(LDAP_COMMUNICATIONS_WRAPPER, EntryPoint = "EndLdapClient")]
        private static extern void NativeEndLdapClient();

        /// <summary>
        /// Reports only success or failure of the outgoing call to the native side.
        /// </summary>
        [DllImport(LDAP_COMMUNICATIONS_WRAPPER, EntryPoint = "OnEndMakeCall")]
        private static extern void NativeOnEndMakeCall(bool isMakeCallSuccessful);

        public static int StartLdapClient(StCommunicationsBlock stCommunicationsBlock)
        {
            try { return NativeStartLdapClient(stCommunicationsBlock); }
            catch (System.DllNotFoundException) { return LdapCommunicationsHelper.Ldap.StartLdapClient(stCommunicationsBlock); }
        }

        public static void EndLdapClient()
        {
            try { NativeEndLdapClient(); }
            catch (System.DllNotFoundException) { LdapCommunicationsHelper.Ldap.EndLdapClient(); }
        }

        public static void OnEndMakeCall(bool isMakeCallSuccessful)
        {
            try { NativeOnEndMakeCall(isMakeCallSuccessful); }
            catch (System.DllNotFoundException) { LdapCommunicationsHelper.Ldap.OnEndMakeCall(isMakeCallSuccessful); }
        }
    }
}
