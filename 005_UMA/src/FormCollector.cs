using System;
using System.Collections.Generic;

namespace UMA
{
    /// <summary>
    /// Holds every open BaseForm so a language change reaches them all.
    /// </summary>
    public class FormCollector
    {
        private static FormCollector m_Instance = null;

        /// <summary>
        /// BaseForm adds itself when constructed and removes itself when closed.
        /// </summary>
        public static List<BaseForm> lstBaseForm = new List<BaseForm>();

        /// <summary>
        /// Creates the shared instance on first read and returns that same one afterwards.
        /// </summary>
        public static FormCollector GetInstance
        {
            get
            {
                if (m_Instance == null)
                {
                    m_Instance = new FormCollector();
                }
                return m_Instance;
            }
        }

        /// <summary>
        /// Calls UpdateLanguage on every collected form, in list order.
        /// </summary>
        public void UpdateLanguage()
        {
            try
            {
                lock (this)
                {
                    foreach (BaseForm form in lstBaseForm.ToArray())
                    {
                        form.UpdateLanguage();
                    }
                }
            }
            catch (Exception ex)
            {
                Tracer.WriteLine(GetType(), System.Reflection.MethodBase.GetCurrentMethod().Name + ":FAILED:ErrorCode:::" + ex.Message);
            }
        }
    }
}
