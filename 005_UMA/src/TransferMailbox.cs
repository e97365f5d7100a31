/*
 * Lets the user pick or type one or more mailbox numbers and transfers the message identified by
 * the MKYI structure given to the constructor to them, while keeping a short history of mailboxes
 * used before. The constructor loads the saved history as a queue, oldest first, and fills the
 * combo box from it. On OK, VerifyMailboxNumber turns the typed text into mailboxList, the wrapper
 * call transfers to that list, and only after it returns 0 is each mailbox moved into the history,
 * the combo box rebuilt and the history written back before the dialog closes.
 */
using System;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using Wrapper;

namespace UMA
{
    /// <summary>
    /// Transfer Mailbox class methods for UMA SH user interface and database access
    /// </summary>
    public partial class TransferMailbox : BaseForm
    {
        #region Member Variables
        /// <summary>
        /// Filled by the wrapper call; its kind and code are logged when a step fails.
        /// </summary>
        API_errInfo m_ErrInfo = new API_errInfo();
        MKYI mkyi;
        /// <summary>
        /// Rebuilt from the combo box text by each verification and then passed to the transfer
        /// call.
        /// </summary>
        List<string> mailboxList = new List<string>();  
        /// <summary>
        /// Dial history, oldest at the head and most recent at the tail, capped at 10 entries by
        /// InsertDialHistory.
        /// </summary>
        Queue<string> mailboxQueue = new Queue<string>();
        #endregion

        /// <summary>
        /// Initialize TransferMailbox window
        /// </summary>
        /// <param name="mkyiStruct"></param>
        public TransferMailbox(MKYI mkyiStruct)
        {
            InitializeComponent();
            UpdateLanguage();
            this.mkyi = mkyiStruct;

            // The out parameter replaces the queue created at the field, so an empty history gives
            // a fresh empty queue.
            UMACommon.GetInstance.ReadDialHistory(out mailboxQueue);
            if (mailboxQueue.Count > 0)
            {
                PopulateMailboxCombobox();
            }
        }

        public override void UpdateLanguage()
        {
            this.Text = LanguageHelper.GetText("TransferMailbox");
            LanguageHelper.InitializeLanguage(this);
            LanguageHelper.SetToolTip(this);
        }

        #region Event Handler

        private void btnOk_Click(object sender, EventArgs e)
        {
            Tracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + ":START");
            this.Cursor = Cursors.WaitCursor;
            // On failure a message has already been shown, so the dialog stays open with its text
            // for correction.
            if (VerifyMailboxNumber(cboMailboxes.Text))
            {
                int retVal = CWrapperClass.VMAPI_MessageTransfer(mkyi, mailboxList, ref m_ErrInfo);
                
                if (retVal == 0)
                {
                    // History is touched only after a successful transfer, so failed attempts are
                    // never remembered.
                    foreach (string mailbox in mailboxList)
                    {
                        InsertDialHistory(mailbox);
                    }
                    PopulateMailboxCombobox();
                    UMACommon.GetInstance.WriteDialHistory(mailboxQueue);
                    Cursor = Cursors.Default;
                    Tracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + ":END");
                    Close();    //to close the current window
                }
                else
                {
                    // The dialog stays open after a failed transfer so the user can retry or
                    // cancel.
                    ErrorHandler.Instance.ShowGUIMsg("G000012");
                    Tracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + ":FAILED:ErrorCode:" + UMACommon.GetErrorCode(m_ErrInfo));
                    Cursor = Cursors.Default;
                    return;
                }
            }
            Cursor = Cursors.Default;
            Tracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + ":END");
            return;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        #endregion

        #region Class Functions

        /// <summary>
        /// To verify mailbox number    
        /// </summary>
        /// <param name="mailboxes"></param>
        /// <returns></returns>
        private bool VerifyMailboxNumber(string mailboxes)
        {
            Tracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + ":START");
            bool retVal = true;
            Regex regEx = new Regex(@",?");
            Match regExMatch = regEx.Match(mailboxes);
            if (regExMatch.Success)
            {
                // The text is split on commas, and each part has its outer and inner spaces
                // removed. For example, " 12 34, ,56" gives "1234", an empty part that is skipped,
                // and "56".
                string[] MailboxesSplit = mailboxes.Split(',');
                // Cleared first so that only mailboxes from the current text reach the transfer.
                mailboxList.Clear();
                foreach (string mailbox in MailboxesSplit)
                {
                    //Format the string.
                    string newMailbox = mailbox.Trim();
                    newMailbox = newMailbox.Replace(" ", "");
                    // Length is checked after spaces are removed, so "1234 5678" counts as 8
                    // characters and passes. The first part over 8 characters stops the loop and
                    // returns false.
                    if (newMailbox.Length <= 8)
                    {
                        if (!String.IsNullOrEmpty(newMailbox))
                        {
                            mailboxList.Add(newMailbox);
                        }
                    }
                    else
                    {
                        ErrorHandler.Instance.ShowGUIMsg("G000014");
                        Tracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + ":FAILED:ErrorCode:" + UMACommon.GetErrorCode(m_ErrInfo));
                        retVal = false;
                        break;
                    }
                }
            }
            else
            {
                ErrorHandler.Instance.ShowGUIMsg("G000012");
                Tracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + ":FAILED:ErrorCode:" + UMACommon.GetErrorCode(m_ErrInfo));
                retVal = false;
            }
            Tracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + ":END");
            return retVal;
        }

        /// <summary>
        /// To insert dial history into queue if entry does not exist
        /// </summary>
        private void InsertDialHistory(string mailBox)
        {
            Tracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + ":START");
            // A new number goes to the tail. When 10 entries are already held, the oldest is
            // dropped first, so the count never goes above 10.
            if (!mailboxQueue.Contains(mailBox))
            {
                if (mailboxQueue.Count >= 10)
                {
                    mailboxQueue.Dequeue();
                }
                mailboxQueue.Enqueue(mailBox);
            }
            else
            {
                // An existing number is moved to the tail by copying every other entry in order
                // into a new queue. For example, [A, B, C] with B becomes [A, C, B], and the count
                // stays the same.
                Queue<string> mailboxQ = new Queue<string>();
                int itemNum = mailboxQueue.Count;
                for (int i = itemNum; i > 0; i--)
                {
                    if (mailboxQueue.Peek() != mailBox)
                    {
                        mailboxQ.Enqueue(mailboxQueue.Dequeue());
                    }
                    //just remove from the queue if it equals to the dial number
                    else
                    {
                        mailboxQueue.Dequeue();
                    }
                }
                mailboxQ.Enqueue(mailBox);
                mailboxQueue = mailboxQ;
            }
            Tracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + ":END");
        }

        /// <summary>
        /// To populate mailbox number in combobox from queue
        /// </summary>
        private void PopulateMailboxCombobox()
        {
            Tracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + ":START");
            cboMailboxes.Items.Clear();
            // Items are cleared first, so repeated calls never duplicate entries. For example, the
            // queue [A, C, B] is listed as B, C, A.
            Stack<string> mailboxStack = new Stack<string>(); //use stack to reverse the items, so that the recently used number will show up first

            foreach (string mailBox in mailboxQueue)
            {
                mailboxStack.Push(mailBox);
            }

            for (int i = mailboxQueue.Count; i > 0; i--)
            {
                cboMailboxes.Items.Add(mailboxStack.Pop());
            }
            Tracer.WriteLine(GetType(), MethodBase.GetCurrentMethod().Name + ":END");
        }

        #endregion

    }
}
