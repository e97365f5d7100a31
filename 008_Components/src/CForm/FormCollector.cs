/*
 * Keeps a process-wide list of CABaseForm instances and, on request, asks each one to reload its
 * language. GetInstance creates one shared FormCollector on first use. The list is public and
 * static, so callers fill it directly. UpdateLanguage walks the list in order while holding a lock
 * on the instance and calls InitLanguage on each form.
 */
using LoggerIF;
using Components.CForm;
using System;
using System.Collections.Generic;

namespace Components.CForm
{
    public class FormCollector
    {

        public static FormCollector m_Instance = null;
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
        /// Компонента, которая будет инициализироваться так, чтобы отбражать переопределяемый одбъект класса System.Form.
        /// В случае переопределения языка. 
        /// </summary>
        public static List<CABaseForm> lstCABaseForm = new List<CABaseForm>();
        
        public void UpdateLanguage()
        {
            try
            {
                lock (this)
                {
                    if (lstCABaseForm != null)
                    {
                        for (int i = 0; i < lstCABaseForm.Count; ++i)
                        {
                            lstCABaseForm[i].InitLanguage();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception from any form ends the loop at that form, so forms later in the
                // list keep their current language, and the message is only written to the error
                // log.
                CErrorLog.writeError("[UpdateLanguage] " + ex.Message.ToString());
            }
        }
    }
}
