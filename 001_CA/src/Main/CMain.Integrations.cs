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

        /// <summary>
        /// Starts, once logged in, what the CA offers other programs: the CRM link when the
        /// iLink option is on, the mail-client add-in service with its events joined, and the
        /// TSP CRM link on the TSP socket.
        /// </summary>
        internal void StartIntegrations()
        {
            if (thirdPartyCRM == null && CWrapManager.Find(1, CEnum.DBTBL_INTEGER.db_option))
            {
                bool bILink = false;
                bool.TryParse(CWrapManager.Get("iLink").ToString(), out bILink);
                if (bILink)
                {
                    m_DelThirdPartyCRM_Dispose = ThirdPartyCRM_Dispose;
                    m_DelThirdPartyCRM_MakeCall = ThirdPartyCRM_MakeCall;
                    thirdPartyCRM = new CA.CRM.CThirdPartyCRM(this, System.Windows.Forms.Application.ProductVersion);
                }
            }

            if (outlookAddin == null)
            {
                try
                {
                    outlookAddin = new CAOIServiceHost.CAOIFacade.OutlookAddinFacade();
                    ConnectOutlookEvents();
                }
                catch (Exception ex)
                {
                    CErrorLog.writeError("[CMain - StartIntegrations] mail-client add-in service: " + ex.Message);
                    outlookAddin = null;
                }
            }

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
                    CErrorLog.writeError("[CMain - StartIntegrations] TSP CRM link: " + ex.Message);
                    m_CATspCRM = null;
                }
            }
        }
    }
}
