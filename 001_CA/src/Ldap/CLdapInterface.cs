using System.Windows.Forms;
using System.Runtime.InteropServices;

using LoggerIF;
using CA.Main;
using GlobalData;


namespace CA.Ldap
{
    /// <summary>
    /// Static P/Invoke bindings to the native directory-communications wrapper; the DLL must be
    /// found on the process's DLL search path at first call.
    /// </summary>
    public class CLdapInterface
    {
        private const string LDAP_COMMUNICATIONS_WRAPPER = "LdapCommunicationsWrapper.dll";

        [DllImport(LDAP_COMMUNICATIONS_WRAPPER, EntryPoint = "StartLdapClient")]
        public static extern int StartLdapClient(StCommunicationsBlock stCommunicationsBlock);

        [DllImport(LDAP_COMMUNICATIONS_WRAPPER, EntryPoint = "EndLdapClient")]
        public static extern void EndLdapClient();

        /// <summary>
        /// Reports only success or failure of the outgoing call to the native side.
        /// </summary>
        [DllImport(LDAP_COMMUNICATIONS_WRAPPER, EntryPoint = "OnEndMakeCall")]
        public static extern void OnEndMakeCall(bool isMakeCallSuccessful);
    }
}
