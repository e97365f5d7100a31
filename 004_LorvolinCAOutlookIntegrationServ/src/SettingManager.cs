/*
 * Answers the add-in's setting queries (language, call-control display, UmaSetting, presence panel
 * width and WebMC URL) by raising an event to the assistant and blocking until it replies. Each
 * Get method creates a wait handle, passing its own MethodBase, raises its event, waits in
 * WaitOneEvent and returns a private field. The matching Response method writes that field and
 * then calls SetEvent. The fields keep their values between calls, so a Get returns the last reply
 * received. Language changes travel the other way, out to the add-in over the callback channel.
 */
using System.Reflection;
using Lorvolin.CA.OutlookIntegrationDataContracts;
using Lorvolin.CA.OutlookIntegrationServiceContracts;

namespace Lorvolin.CA.OutlookIntegrationServiceConnection
{
    public class SettingManager : ManagerBase, ISetting
    {
        #region Debclear
        /// <summary>
        /// Events with explicit add and remove accessors cannot be invoked by name inside the
        /// class, so each one keeps its handlers in a private delegate field that the Get methods
        /// test and invoke directly.
        /// </summary>
        private GetLanguageTypeEventHandler onGetLangauge;
        public event GetLanguageTypeEventHandler OnGetLanguageType
        {
            add { onGetLangauge += value; }
            remove { onGetLangauge -= value; }
        }

        private GetCallControlDisplaySettingEventHandler onGetCallControl;
        public event GetCallControlDisplaySettingEventHandler OnGetCallControlDisplaySetting
        {
            add { onGetCallControl += value; }
            remove { onGetCallControl -= value; }
        }

        private GetUmaSettingEventHandler onGetUmaSetting;
        public event GetUmaSettingEventHandler OnGetUmaSetting
        {
            add { onGetUmaSetting += value; }
            remove { onGetUmaSetting -= value; }
        }

        private GetPresencePanelWidthEventHandler onGetPresencePanelWidth;
        public event GetPresencePanelWidthEventHandler OnGetPresencePanelWidth
        {
            add { onGetPresencePanelWidth += value; }
            remove { onGetPresencePanelWidth -= value; }
        }

        private GetWebMCUrlEventHandler onGetWebMCUrl;
        public event GetWebMCUrlEventHandler OnGetWebMCUrl
        {
            add { onGetWebMCUrl += value; }
            remove { onGetWebMCUrl -= value; }
        }

        #endregion

        #region PrivateVariable
        /// <summary>
        /// Starts as an empty string, while the other fields start at their type defaults; that is
        /// what a Get returns if no response has ever been stored.
        /// </summary>
        private string languageType = string.Empty;
        private CallControlDisplayType callControlType;
        private UmaSetting umaSetting;
        private int presencePanelWidth;
        private string webMCUrl;
        private CommunicationManager communicationManager;
        #endregion

        #region Constructor
        public SettingManager(CommunicationManager manager)
        {
            communicationManager = manager;
        }
        #endregion

        #region ISetting Members
        /// <summary>
        /// With no handler on OnGetLanguageType the event is not raised but WaitOneEvent is still
        /// called, so the result depends on how that wait ends.
        /// </summary>
        public string GetLanguageType()
        {
            MethodBase mBase = (MethodBase)MethodInfo.GetCurrentMethod();
            CreateWaitHandle(mBase);
            if (onGetLangauge != null)
            {
                onGetLangauge();
            }
            WaitOneEvent(mBase);
            return languageType;
        }

        public CallControlDisplayType GetCallControlDisplaySetting()
        {
            MethodBase mBase = (MethodBase)MethodInfo.GetCurrentMethod();
            CreateWaitHandle(mBase);
            if (onGetCallControl != null)
            {
                onGetCallControl();
            }
            WaitOneEvent(mBase);
            return callControlType;
        }

        public UmaSetting GetUmaSetting()
        {
            MethodBase mBase = (MethodBase)MethodInfo.GetCurrentMethod();
            CreateWaitHandle(mBase);
            if (onGetUmaSetting != null)
            {
                onGetUmaSetting();
            }
            WaitOneEvent(mBase);
            return umaSetting;
        }

        /// <summary>
        /// Returns 0 until GetPresencePanelWidthResponse has run once; after that a width such as
        /// 250 stays in place for every later call until a new response replaces it.
        /// </summary>
        public int GetPresencePanelWidth()
        {
            MethodBase mBase = (MethodBase)MethodInfo.GetCurrentMethod();
            CreateWaitHandle(mBase);
            if (onGetPresencePanelWidth != null)
            {
                onGetPresencePanelWidth();
            }
            WaitOneEvent(mBase);
            return presencePanelWidth;
        }

        public string GetWebMCUrl()
        {
            MethodBase mBase = (MethodBase)MethodInfo.GetCurrentMethod();
            CreateWaitHandle(mBase);
            if (onGetWebMCUrl != null)
            {
                onGetWebMCUrl();
            }
            WaitOneEvent(mBase);
            return webMCUrl;
        }

        #endregion

        #region ISetting Responses
        /// <summary>
        /// Storing before SetEvent matters: the waiting GetLanguageType returns the field right
        /// after it is released, so the reverse order could hand back the previous language.
        /// </summary>
        public void GetLanguageTypeResponse(string languageType)
        {
            this.languageType = languageType;
            SetEvent(MethodInfo.GetCurrentMethod());
        }

        public void GetCallControlDisplaySettingResponse(CallControlDisplayType callControlType)
        {
            this.callControlType = callControlType;
            SetEvent(MethodInfo.GetCurrentMethod());
        }

        public void GetUmaSettingResponse(UmaSetting umaSetting)
        {
            this.umaSetting = umaSetting;
            SetEvent(MethodInfo.GetCurrentMethod());
        }

        public void GetPresencePanelWidthResponse(int presencePanelWidth)
        {
            this.presencePanelWidth = presencePanelWidth;
            SetEvent(MethodInfo.GetCurrentMethod());
        }

        public void GetWebMCUrlResponse(string webMCUrl)
        {
            this.webMCUrl = webMCUrl;
            SetEvent(MethodInfo.GetCurrentMethod());
        }

        #endregion

        #region Callbacks
        /// <summary>
        /// Pushes a language change to the add-in without storing it in languageType, so the cached
        /// value is left as the last GetLanguageTypeResponse set it.
        /// </summary>
        public void LanguageUpdatedEvent(string languageType)
        {
            if (communicationManager != null && communicationManager.IsCallBackChannelAvailable)
            {
                communicationManager.CallbackChannel.LanguageUpdatedEvent(languageType);
            }
        }
        #endregion
    }
}
