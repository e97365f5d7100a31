using System;
using CA.DataBase;
using LoggerIF;

namespace CA.Main
{
    /// <summary>
    /// The mail-client add-in facade and the TSP CRM link of a logged-in CA (created after the
    /// acquisition, dropped on disconnection).
    /// </summary>
    public partial class CMain
    {
        internal CAOIServiceHost.CAOIFacade.OutlookAddinFacade outlookAddin = null;
        internal CATspCRM.CCATspCRM m_CATspCRM = null;

        /// <summary>The TSP CRM link on the TSP socket, once logged in.</summary>
        internal void StartTspCRM()
        {
            if (m_CATspCRM == null)
            {
                try
                {
                    Microsoft.Win32.RegistryKey csta = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("SOFTWARE\\Lorvolin\\KX-TDA CSTA");
                    string tspSocket = Convert.ToString(csta.GetValue("TSP_SOCKET", "127.0.0.1:33330"));
                    csta.Close();
                    m_CATspCRM = new CATspCRM.CCATspCRM(this, new Delegate_CATSPMakeCall(CATSP_MakeCallRequestDelegate), tspSocket);
                }
                catch (Exception ex)
                {
                    CErrorLog.writeError("[CMain - StartTspCRM] TSP CRM link: " + ex.Message);
                    m_CATspCRM = null;
                }
            }
        }
    }
}
