/*
 * Implements the save, validation and event handling of the options dialog. Save methods copy
 * control values into the shared m_StructMBTI structure, and the m_Reversal flags into per-day
 * slots. SaveClientSettings writes the local settings through CCommon. SaveServerSettings sends
 * m_StructMBTI through Wrapper.CWrapperClass and, if that succeeds, hands it back to the owning
 * CVMA window. The owner's StructMBTI is the baseline that the change checks compare against, and
 * m_ErrInfo carries error details from validation or the API to the error display. The event
 * handlers enable panels, redraw time frames and limit numeric fields to the ranges in
 * m_StructMVPI.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;

namespace VMA
{
    public partial class COption : Form
    {
        /// <summary>
        /// Save E-Mail Notification Schedule Settings
        /// </summary>
        private void SaveEmailScheduleSettings()
        {
            // Every slot this method writes is indexed by m_iSelectedDayIndex, so it must run
            // while that index still names the day whose controls are on screen.
            CTracer.WriteLine(this.GetType(), MethodBase.GetCurrentMethod().Name + ":START");

            // The delete checkbox becomes a 1 or 0 byte for this day, and the reversal checkbox
            // becomes the string "1" or "0" in m_Reversal. SaveClientSettings later joins that
            // string into the client settings.
            this.m_StructMBTI.emopinf.byAtcVfildels[this.m_iSelectedDayIndex] = Convert.ToByte(this.chkDelete.Checked ? 1 : 0);
            this.m_Reversal[this.m_iSelectedDayIndex] = this.chkReversal.Checked ? "1" : "0";

            // All-day and not-use are each marked by a special start-hour value alone: 240 for all
            // day and 255 for not used. The other three time bytes keep whatever they held before.
            // If no radio button is checked, nothing about the times is written.
            if (this.rdEmailAllDay.Checked)
            {
                this.m_StructMBTI.emopinf.Emails[this.m_iSelectedDayIndex].byNtfSHh = 240;
            }
            else if (this.rdEmailNotUse.Checked)
            {
                this.m_StructMBTI.emopinf.Emails[this.m_iSelectedDayIndex].byNtfSHh = 255;
            }
            else if (this.rdEmailScheduled.Checked)
            {
                // When dtEnd reports 1440 through Value(true), the end hour is stored as 24
                // instead of dtEnd.Hour.
                int endHour = 0;
                if (this.dtEnd.Value(true) == 1440)
                {
                    endHour = 24;
                }
                else
                {
                    endHour = this.dtEnd.Hour;
                }
                // With reversal checked, the start and end are stored swapped. For example,
                // dtStart 08:00 and dtEnd 20:00 are stored as start 20:00 and end 08:00.
                // IsReversal then reads this as reversed because 20 is greater than 8.
                if (this.chkReversal.Checked)
                {
                    this.m_StructMBTI.emopinf.Emails[this.m_iSelectedDayIndex].byNtfSHh = Convert.ToByte(endHour);
                    this.m_StructMBTI.emopinf.Emails[this.m_iSelectedDayIndex].byNtfSMm = Convert.ToByte(this.dtEnd.Minute);
                    this.m_StructMBTI.emopinf.Emails[this.m_iSelectedDayIndex].byNtfEHh = Convert.ToByte(this.dtStart.Hour);
                    this.m_StructMBTI.emopinf.Emails[this.m_iSelectedDayIndex].byNtfEMm = Convert.ToByte(this.dtStart.Minute);
                }
                else
                {
                    this.m_StructMBTI.emopinf.Emails[this.m_iSelectedDayIndex].byNtfSHh = Convert.ToByte(this.dtStart.Hour);
                    this.m_StructMBTI.emopinf.Emails[this.m_iSelectedDayIndex].byNtfSMm = Convert.ToByte(this.dtStart.Minute);
                    this.m_StructMBTI.emopinf.Emails[this.m_iSelectedDayIndex].byNtfEHh = Convert.ToByte(endHour);
                    this.m_StructMBTI.emopinf.Emails[this.m_iSelectedDayIndex].byNtfEMm = Convert.ToByte(this.dtEnd.Minute);
                }
            }

            CTracer.WriteLine(this.GetType(), MethodBase.GetCurrentMethod().Name + ":END");
        }

        /// <summary>
        /// Save Key Assignment Settings
        /// </summary>
        private void SaveKeyAssignment()
        {
            // Each key i owns byteSize bytes of byKeyArg, starting at offset byteSize * i. For
            // example, with byteSize 4, key 2 uses bytes 8 to 11. The operation code for key i
            // goes into byKeyOpe[i].
            CTracer.WriteLine(this.GetType(), MethodBase.GetCurrentMethod().Name + ":START");

            int byteSize = this.m_StructMVPI.byMaxDtmfArgLeng;
            // The whole argument buffer is cleared first. Keys whose operation takes no argument
            // then keep cleared (0xFF) slots instead of stale data from an earlier choice.
            Wrapper.Data.clear(ref this.m_StructMBTI.pcussrv.byKeyArg);
            // The case numbers are the operation combo's SelectedIndex values. Cases 3, 4, 6, 8
            // and 9 store only an operation code and leave the argument slot cleared. Any index
            // without a case is saved as no operation.
            for (int i = 0; i < this.m_CmbKeyOpe.Length; i++)
            {
                switch (this.m_CmbKeyOpe[i].SelectedIndex)
                {
                    case 0:
                        // なし
                        this.m_StructMBTI.pcussrv.byKeyOpe[i] = CDefine.KEY_OPERATION_NOSET;   // なし
                        break;
                    case 1:
                        // メールボックス転送 
                        this.m_StructMBTI.pcussrv.byKeyOpe[i] = CDefine.KEY_OPERATION_MBOXTRANSFER; // メールボックス転送
                        // GetBCD turns the typed mailbox or extension number into byteSize bytes,
                        // which are copied into this key's slot.
                        Array.Copy(CCommon.GetBCD(this.m_CmbKeyArg[i].Text, byteSize), 0, this.m_StructMBTI.pcussrv.byKeyArg, byteSize * i, byteSize);
                        break;
                    case 2:
                        // 内線転送
                        this.m_StructMBTI.pcussrv.byKeyOpe[i] = CDefine.KEY_OPERATION_EXTTRANSFER; // 内線転送
                        Array.Copy(CCommon.GetBCD(this.m_CmbKeyArg[i].Text, byteSize), 0, this.m_StructMBTI.pcussrv.byKeyArg, byteSize * i, byteSize);
                        break;
                    case 6:
                        // 親機転送
                        this.m_StructMBTI.pcussrv.byKeyOpe[i] = CDefine.KEY_OPERATION_OA_OPERATETRANSFER; // オペレータ部門
                        // cmbの引数欄は空欄
                        break;
                    case 5:
                        // ＡＡ転送
                        this.m_StructMBTI.pcussrv.byKeyOpe[i] = CDefine.KEY_OPERATION_AA_GOTOMENU; // AA転送
                        // An empty AA field leaves the slot as the clear above left it.
                        // Text that is not a number from 1 to 256 does the same.
                        if (this.m_CmbKeyArg[i].Text.Length > 0)
                        {
                            short aaNo;
                            if (Int16.TryParse(this.m_CmbKeyArg[i].Text, out aaNo) && aaNo > 0 && aaNo <= 256)
                            {
                                // The stored byte is the AA number minus one: "1" is stored as 0
                                // and "256" as 255, so the whole accepted range fits in one byte.
                                // Only the first byte of the slot is written.
                                this.m_StructMBTI.pcussrv.byKeyArg[byteSize * i] = Convert.ToByte(aaNo - 1);
                            }
                        }
                        break;
                    case 3:
                        // リピート
                        this.m_StructMBTI.pcussrv.byKeyOpe[i] = CDefine.KEY_OPERATION_REPEAT; // リピート
                        break;
                    case 4:
                        // メール録音
                        this.m_StructMBTI.pcussrv.byKeyOpe[i] = CDefine.KEY_OPERATION_MBOXRECORD; // メール録音
                        break;
                    case 7:
                        // 保留不可
                        this.m_StructMBTI.pcussrv.byKeyOpe[i] = CDefine.KEY_OPERATION_DENIES_HOLD;
                        // The hold-denial argument is the index of the entry chosen in the
                        // argument drop-down, which cmbOpKey_SelectedIndexChanged fills from the
                        // language text "cmbValKey". It is stored in the slot's first byte.
                        this.m_StructMBTI.pcussrv.byKeyArg[byteSize * i] = Convert.ToByte(this.m_CmbKeyArg[i].SelectedIndex);
                        break;
                    case 9:
                        // 再生(メール操作)
                        this.m_StructMBTI.pcussrv.byKeyOpe[i] = CDefine.KEY_OPERATION_MAIL_PLAY; // 再生(メール操作)
                        break;
                    case 8:
                        // 発信
                        this.m_StructMBTI.pcussrv.byKeyOpe[i] = CDefine.KEY_OPERATION_SEND; // 発信
                        break;
                    default:
                        this.m_StructMBTI.pcussrv.byKeyOpe[i] = CDefine.KEY_OPERATION_NOSET;
                        break;
                }
            }

            CTracer.WriteLine(this.GetType(), MethodBase.GetCurrentMethod().Name + ":END");
        }

        /// <summary>
        /// Save Client Settings
        /// </summary>
        /// <returns></returns>
        private bool SaveClientSettings()
        {
            // Returns true when the local settings file was written. It then also applies the
            // logout timer to CCommon and to the owner's idle timer. Otherwise it shows message
            // G000005 and returns false.
            CTracer.WriteLine(this.GetType(), MethodBase.GetCurrentMethod().Name + ":START");

            // The six entries, in order, are: the auto-login flag "1" or "0", three empty strings,
            // the logout timer index as text, and the per-day reversal flags joined with commas
            // (for example "0,1,0").
            String bIsAutoLogin = this.chkAutoLogin.Checked ? "1" : "0";

            String[] settings = new String[6] {
                   bIsAutoLogin,
                   "", "", "",      // delete
                   cmbLogoutTimer.SelectedIndex.ToString(),
                   string.Join(",", m_Reversal)
            };

            // A return of 0 from WriteSetting means success. Only then are the timer values taken
            // over, so a failed write leaves the running timers unchanged.
            if (CCommon.GetInstance.WriteSetting(settings) == 0)
            {
                // save the current logout timer setting
                CCommon.GetInstance.SetLogoutTimer(cmbLogoutTimer.SelectedIndex);
                ((CVMA)this.Owner).SetIdleTimer();

                CTracer.WriteLine(this.GetType(), MethodBase.GetCurrentMethod().Name + ":END");
                return true;
            }
            else
            {
                CErrorHandler.Instance.ShowGUIMsg("G000005", new string[0]);

                CTracer.WriteLine(this.GetType(), MethodBase.GetCurrentMethod().Name + ":FAILED:ErrorCode:" + "G000005");
                return false;
            }
        }

        /// <summary>
        /// Save Server Settings
        /// </summary>
        /// <returns></returns>
        private bool SaveServerSettings()
        {
            // Clears earlier error marks, then sends m_StructMBTI to the server only when
            // IsNoAnswerDelaySettingChanged returns true. That method returns true when every
            // changed no-answer delay is within range, or when none changed.
            CTracer.WriteLine(this.GetType(), MethodBase.GetCurrentMethod().Name + ":START");

            ClearError();

            if (this.IsNoAnswerDelaySettingChanged())
            {
                // A return of 0 from VMAPI_WriteMBXSetting means success. The owner then takes
                // m_StructMBTI as its new baseline, so IsServerSettingsChanged compares against
                // the values just written.
                if (Wrapper.CWrapperClass.VMAPI_WriteMBXSetting(this.m_StructMBTI, ref this.m_ErrInfo) == 0)
                {
                    ((CVMA)this.Owner).StructMBTI = this.m_StructMBTI;

                    CTracer.WriteLine(this.GetType(), MethodBase.GetCurrentMethod().Name + ":END");
                    return true;
                }
                else
                {
                    // If the server write fails, m_OriginalSettings is written back to the local
                    // settings file. This undoes a client write made earlier in the same save.
                    // Then the error is marked, shown from m_ErrInfo and focused.
                    CCommon.GetInstance.WriteSetting(this.m_OriginalSettings);
                    this.SetError();
                    CErrorHandler.Instance.ShowAPIMsg(m_ErrInfo);

                    this.SetErrorFocus();

                    CTracer.WriteLine(this.GetType(), MethodBase.GetCurrentMethod().Name + ":FAILED:ErrorCode:" + CCommon.GetErrorCode(this.m_ErrInfo));
                    return false;
                }
            }
            else
            {
                // write to local config file
                CCommon.GetInstance.WriteSetting(this.m_OriginalSettings);
                // display error
                this.SetError();
                // On this path, m_ErrInfo holds the details that IsNoAnswerDelaySettingChanged
                // filled in for the first out-of-range delay.
                CErrorHandler.Instance.ShowAPIMsg(m_ErrInfo);
                // set error focus
                this.SetErrorFocus();

                CTracer.WriteLine(this.GetType(), MethodBase.GetCurrentMethod().Name + ":FAILED:ErrorCode:" + CCommon.GetErrorCode(this.m_ErrInfo));
                return false;
            }
        }

        /// <summary>
        /// Whether the email schedule is reversal.
        /// </summary>
        private bool IsReversal()
        {
            // Reads the day selected in tabEmailSchedule. It reports reversed when the stored
            // start time is later than the end time. For example, start 22:30 and end 06:00 is
            // reversed, and start 06:00 and end 06:30 is not.
            CTracer.WriteLine(this.GetType(), MethodBase.GetCurrentMethod().Name + ":START");

            int i = this.tabEmailSchedule.SelectedIndex;

            bool bReversal = false;
            if (this.m_StructMBTI.emopinf.Emails[i].byNtfSHh > this.m_StructMBTI.emopinf.Emails[i].byNtfEHh)
            {
                bReversal = true;
            }
            else if (this.m_StructMBTI.emopinf.Emails[i].byNtfSHh == this.m_StructMBTI.emopinf.Emails[i].byNtfEHh)
            {
                if (this.m_StructMBTI.emopinf.Emails[i].byNtfSMm > this.m_StructMBTI.emopinf.Emails[i].byNtfEMm)
                {
                    bReversal = true;
                }
                else if (this.m_StructMBTI.emopinf.Emails[i].byNtfSMm == this.m_StructMBTI.emopinf.Emails[i].byNtfEMm)
                {
                    // When start and end are the same time, the comparison cannot decide, so the
                    // day's stored m_Reversal flag decides instead.
                    bReversal = this.m_Reversal[i].Equals("1");
                }
            }

            CTracer.WriteLine(this.GetType(), MethodBase.GetCurrentMethod().Name + ":END");
            return bReversal;
        }

        /// <summary>
        /// check whether the client setting changed
        /// </summary>
        /// <returns></returns>
        private bool IsClientSettingsChanged()
        {
            // Compares the dialog's values against those held by CCommon. Any difference in login
            // mode, logout timer index or the joined reversal string counts as a change.
            CTracer.WriteLine(this.GetType(), MethodBase.GetCurrentMethod().Name + ":START");

            CDefine.loginMode newMode = this.chkAutoLogin.Checked ? CDefine.loginMode.Automatic : CDefine.loginMode.Manual;

            bool bIsClientSettingsChange = (newMode != CCommon.GetInstance.GetLoginMode()) ||
                0 != cmbLogoutTimer.SelectedIndex - CCommon.GetInstance.GetLogoutTimer() ||
                !String.Join(",", this.m_Reversal).Equals(CCommon.GetInstance.GetReversalFlag());

            CTracer.WriteLine(this.GetType(), MethodBase.GetCurrentMethod().Name + ":END");
            return bIsClientSettingsChange;
        }

        /// <summary>
        /// check whether the server setting changed
        /// </summary>
        /// <returns></returns>
        private bool IsServerSettingsChanged()
        {
            // The owner's StructMBTI is the structure last accepted. Any nonzero result from
            // StructComparer.Compare means m_StructMBTI differs from it somewhere.
            CTracer.WriteLine(this.GetType(), MethodBase.GetCurrentMethod().Name + ":START");

            Wrapper.StructComparer sc = new Wrapper.StructComparer();
            CTracer.WriteLine(this.GetType(), MethodBase.GetCurrentMethod().Name + ":END");

            return (sc.Compare(((CVMA)this.Owner).StructMBTI, this.m_StructMBTI)) !=0;
        }

        /// <summary>
        /// SetSelectedIndex()
        /// </summary>
        /// <param name="cmb"></param>
        /// <param name="val"></param>
        private void SetSelectedIndex(ComboBox cmb, byte val)
        {
            // A stored value at or beyond the number of items falls back to the first item. For
            // example, 5 with three items selects index 0. A byte is never negative, so no lower
            // check is needed.
            int index = Convert.ToInt32(val);
            cmb.SelectedIndex = (index < cmb.Items.Count) ? index : 0;
        }

        /// <summary>
        /// check whether the NoAnswerDelay settings changed
        /// </summary>
        /// <returns></returns>
        private bool IsNoAnswerDelaySettingChanged()
        {
            // Walks the entries by the length of the owner's array and reads m_StructMBTI at the
            // same index, so both arrays must be at least that long. Only entries whose delay
            // differs from the owner's are range-checked. An unchanged entry passes even if it is
            // out of range.
            for(int i=0;i<((CVMA)this.Owner).StructMBTI.mwns.mpniArg.Length;i++)
                if (((CVMA)this.Owner).StructMBTI.mwns.mpniArg[i].byNoAnsDlyTm != this.m_StructMBTI.mwns.mpniArg[i].byNoAnsDlyTm)
                {
                    if (!IsNoAnswerDelaySettingValid(i))
                    {
                        // The error record names this module, fixed error and kind codes, the
                        // entry index as mainLoc and NOANS_DLY as memLoc. SaveServerSettings shows
                        // it through SetError and ShowAPIMsg. The method stops at the first bad
                        // entry.
                        this.m_ErrInfo.module = (byte)CDefine.Module.VMA;
                        this.m_ErrInfo.errorCode = 10551298u;
                        this.m_ErrInfo.kind = 69;
                        this.m_ErrInfo.mainLoc = (ushort)i;
                        this.m_ErrInfo.memLoc = CDefine.NOANS_DLY;
                        return false;
                    }
                }
            
            return true;
        }

        /// <summary>
        /// Check whether the input‚ is effective
        /// </summary>
        /// <param name="arrayIndex"></param>
        /// <returns></returns>
        private bool IsNoAnswerDelaySettingValid(int arrayIndex)
        {
            // for backward compatibility
            if (this.m_StructMBTI.mwns.mpniArg[arrayIndex].byNoAnsDlyTm < this.m_StructMVPI.byMinNtfNoAnsDly ||
            this.m_StructMBTI.mwns.mpniArg[arrayIndex].byNoAnsDlyTm > this.m_StructMVPI.byMaxNtfNoAnsDly)
            {
                // The allowed range is inclusive at both ends. For example, with a minimum of 5
                // and a maximum of 60, 4 fails while 5 and 60 pass.
                return false;
            }

            return true;
        }

        /// <summary>
        /// Gets the display value from the storage value.
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        private string GetPhoneNumber(byte[] bytes)
        {
            CTracer.WriteLine(this.GetType(), MethodBase.GetCurrentMethod().Name + ":START");

            // Maps each stored byte to one display character: 0 to 9 become digits, 10 becomes
            // "*", 11 becomes "#", and the four CDefine codes become T , ; and X. A byte that
            // matches no case adds nothing, so fill bytes vanish from the text.
            string ret = "";
            foreach (byte b in bytes)
            {
                switch (b)
                {
                    case 0:
                    case 1:
                    case 2:
                    case 3:
                    case 4:
                    case 5:
                    case 6:
                    case 7:
                    case 8:
                    case 9:
                        ret += b.ToString();
                        break;
                    case 10:
                        ret += "*";
                        break;
                    case 11:
                        ret += "#";
                        break;
                    // C# rejects duplicate case labels, so these four CDefine values are constants
                    // that differ from each other and from 0 to 11.
                    case CDefine.PHN_NUM:
                        ret += "T";
                        break;
                    case CDefine.RTRY_CNT:
                        ret += ",";
                        break;
                    case CDefine.BUSY_DLY:
                        ret += ";";
                        break;
                    case CDefine.NOANS_DLY:
                        ret += "X";
                        break;
                }
            }

            CTracer.WriteLine(this.GetType(), MethodBase.GetCurrentMethod().Name + ":END");
            return ret;
        }

        /// <summary>
        /// Gets the storage value from display value.
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private byte[] GetPhoneNumberByte(string str)
        {
            CTracer.WriteLine(this.GetType(), MethodBase.GetCurrentMethod().Name + ":START");

            // The result always has one byte per character, and it is the inverse of
            // GetPhoneNumber. For example, "12*T" becomes 1, 2, 10 and PHN_NUM. Any character not
            // listed, including lowercase letters, becomes 0xFF, which GetPhoneNumber later drops.
            byte[] ret = new byte[str.Length];

            char[] temp = str.ToCharArray();
            for (int i = 0; i < temp.Length; i++)
            {
                switch (temp[i])
                {
                    case '0':
                        ret[i] = 0;
                        break;
                    case '1':
                        ret[i] = 1;
                        break;
                    case '2':
                        ret[i] = 2;
                        break;
                    case '3':
                        ret[i] = 3;
                        break;
                    case '4':
                        ret[i] = 4;
                        break;
                    case '5':
                        ret[i] = 5;
                        break;
                    case '6':
                        ret[i] = 6;
                        break;
                    case '7':
                        ret[i] = 7;
                        break;
                    case '8':
                        ret[i] = 8;
                        break;
                    case '9':
                        ret[i] = 9;
                        break;
                    case '*':
                        ret[i] = 10;
                        break;
                    case '#':
                        ret[i] = 11;
                        break;
                    case 'T':
                        ret[i] = CDefine.PHN_NUM;
                        break;
                    case ',':
                        ret[i] = CDefine.RTRY_CNT;
                        break;
                    case ';':
                        ret[i] = CDefine.BUSY_DLY;
                        break;
                    case 'X':
                        ret[i] = CDefine.NOANS_DLY;
                        break;
                    default:
                        ret[i] = 0xFF;
                        break;
                }
            }

            CTracer.WriteLine(this.GetType(), MethodBase.GetCurrentMethod().Name + ":END");
            return ret;
        }
        /// <summary>
        /// change special hex into printable char
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private string HexToSign(string str)
        {
            CTracer.WriteLine(this.GetType(), MethodBase.GetCurrentMethod().Name + ":START");

            // A → *
            // B → ＃
            // C → T
            // D → ,
            // E → ;
            // F → X
            str = str.Replace('A', '*');
            // No replacement produces a letter that a later step replaces, so the order of these
            // calls does not change the result. For example, "12AB" becomes "12*#". Only uppercase
            // A to F are converted, and the code uses the plain ASCII '#'.
            str = str.Replace('B', '#');
            str = str.Replace('C', 'T');
            str = str.Replace('D', ',');
            str = str.Replace('E', ';');
            str = str.Replace('F', 'X');

            CTracer.WriteLine(this.GetType(), MethodBase.GetCurrentMethod().Name + ":END");
            return str;
        }

        /// <summary>
        /// change printable char into special hex
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private string SignToHex(string str)
        {
            CTracer.WriteLine(this.GetType(), MethodBase.GetCurrentMethod().Name + ":START");

            // * → A
            // # → B
            // T → C
            // , → D
            // ; → E
            // X → F
            str = str.Replace('*', 'A');
            // This is the reverse of HexToSign. The output letters A to F are never matched by a
            // later step, so "12*#" becomes "12AB" whatever the order of the calls.
            str = str.Replace('#', 'B');
            str = str.Replace('T', 'C');
            str = str.Replace(',', 'D');
            str = str.Replace(';', 'E');
            str = str.Replace('X', 'F');

            CTracer.WriteLine(this.GetType(), MethodBase.GetCurrentMethod().Name + ":END");
            return str;
        }

        /// <summary>
        /// Click UserOKbtu
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            CTracer.WriteLine(this.GetType(), MethodBase.GetCurrentMethod().Name + ":START");

            // m_bIsOk is set before Close, so it already records which button was pressed when the
            // form's closing events run.
            this.m_bIsOk = true;
            Close();

            CTracer.WriteLine(this.GetType(), MethodBase.GetCurrentMethod().Name + ":END");
        }

        /// <summary>
        /// Click Cancel
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            CTracer.WriteLine(this.GetType(), MethodBase.GetCurrentMethod().Name + ":START");

            // Cancel sets the same flag to false before Close.
            this.m_bIsOk = false;
            Close();

            CTracer.WriteLine(this.GetType(), MethodBase.GetCurrentMethod().Name + ":END");
        }

        /// <summary>
        /// Change Password
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnChangePassword_Click(object sender, EventArgs e)
        {
            CTracer.WriteLine(this.GetType(), MethodBase.GetCurrentMethod().Name + ":START");

            // There are three outcomes: an empty new password is rejected, a mismatch with the
            // verify box is rejected, and a match is sent to the server at once, separately from
            // the OK button.
            this.ClearPasswordError();
            if (this.txtNewPassword.TextLength == 0)
            {
                this.SetPasswordError();
                CErrorHandler.Instance.ShowGUIMsg(CErrorHandler.E_PASSWORD_LENGTH, null);
                this.txtNewPassword.Focus ();
            }
            else if (this.txtNewPassword.Text.Equals(this.txtVerifyPassword.Text))
            {
                // exec API write mbx_setting
                Wrapper.MBTI mbti = ((CVMA)this.Owner).StructMBTI;
                // The request is built from the owner's StructMBTI, not from m_StructMBTI. The
                // password is encoded by GetBCD to byMaxMbxPassLeng bytes.
                mbti.byMbxPass = CCommon.GetBCD(this.txtNewPassword.Text, this.m_StructMVPI.byMaxMbxPassLeng);

                if (Wrapper.CWrapperClass.VMAPI_WriteMBXSetting(mbti, ref this.m_ErrInfo) == 0)
                {
                    CErrorHandler.Instance.ShowGUIMsg(CErrorHandler.I_CHANGEPASSWORD_SUCCESS, null);
                    ((CVMA)this.Owner).StructMBTI = mbti;
                    // Only the password field is copied into m_StructMBTI. That keeps it equal to
                    // the owner's new value, so the password alone does not make
                    // IsServerSettingsChanged report a change. Auto-login is unchecked and both
                    // boxes are emptied.
                    this.m_StructMBTI.byMbxPass= mbti.byMbxPass;
                    this.chkAutoLogin.Checked = false;
                    this.txtNewPassword.Text = "";
                    this.txtVerifyPassword.Text = "";
                }
                else
                {
                    this.SetPasswordError();
                    CErrorHandler.Instance.ShowAPIMsg(m_ErrInfo);
                    this.txtNewPassword.Focus();
                }
            }
            else
            {
                this.SetPasswordError();
                CErrorHandler.Instance.ShowGUIMsg(CErrorHandler.E_VERIFYPASSWORD, null);
                this.txtNewPassword.Focus();
            }

            CTracer.WriteLine(this.GetType(), MethodBase.GetCurrentMethod().Name + ":END");
        }

        /// <summary>
        /// TransferCustomA_Checked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkTransferCustomA_CheckedChanged(object sender, EventArgs e)
        {
            CTracer.WriteLine(this.GetType(), MethodBase.GetCurrentMethod().Name + ":START");

            // The service number box A is editable only while its custom-transfer checkbox is
            // checked.
            this.txtServiceNoA.Enabled = this.chkTransferCustomA.Checked;

            CTracer.WriteLine(this.GetType(), MethodBase.GetCurrentMethod().Name + ":END");
        }

        /// <summary>
        /// TransferCustomB_Checked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkTransferCustomB_CheckedChanged(object sender, EventArgs e)
        {
            CTracer.WriteLine(this.GetType(), MethodBase.GetCurrentMethod().Name + ":START");

            // The same rule applies to service number box B and its checkbox.
            this.txtServiceNoB.Enabled = this.chkTransferCustomB.Checked;

            CTracer.WriteLine(this.GetType(), MethodBase.GetCurrentMethod().Name + ":END");
        }

        /// <summary>
        /// tabNotificationSchedule_SelectedIndexChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tabNotificationSchedule_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Saving comes before loading, so the values on screen are stored for the schedule
            // being left before the controls are refilled for the newly selected one.
            CTracer.WriteLine(this.GetType(), MethodBase.GetCurrentMethod().Name + ":START");

            // first save the current schedule
            this.SaveDeviceSettings();

            // load settings
            this.LoadDeviceSettings();

            CTracer.WriteLine(this.GetType(), MethodBase.GetCurrentMethod().Name + ":END");
        }

        /// <summary>
        /// UseMode_CheckedChanged()
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rdUseMode_CheckedChanged(object sender, EventArgs e)
        {
            CTracer.WriteLine(this.GetType(), MethodBase.GetCurrentMethod().Name + ":START");

            // The continuous panel is usable in both continuous and scheduled mode. The schedule
            // tabs are usable only in scheduled mode.
            this.pnlContinuous.Enabled = (this.rdContinuously.Checked || this.rdScheduled.Checked);
            this.tabSchedule.Enabled = this.rdScheduled.Checked;

            CTracer.WriteLine(this.GetType(), MethodBase.GetCurrentMethod().Name + ":END");
        }

        /// <summary>
        /// tabSchedule_SelectedIndexChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tabSchedule_SelectedIndexChanged(object sender, EventArgs e)
        {
            CTracer.WriteLine(this.GetType(), MethodBase.GetCurrentMethod().Name + ":START");

            // The current tab's values are saved only while bSaveNotificationScheduleSettings is
            // set. The newly selected tab is loaded either way.
            if (this.bSaveNotificationScheduleSettings)
                this.SaveNotificationScheduleSettings();

            this.LoadNotificationScheduleSettings();

            CTracer.WriteLine(this.GetType(), MethodBase.GetCurrentMethod().Name + ":END");

        }

        /// <summary>
        /// check timeframe mode status 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rdTimeFrame_CheckedChanged(object sender, EventArgs e)
        {
            CTracer.WriteLine(this.GetType(), MethodBase.GetCurrentMethod().Name + ":START");

            // When the choice moves between radio buttons, both the cleared and the newly checked
            // button raise this event. Acting only for the checked sender applies the new state
            // once.
            if (((RadioButton)sender).Checked)
            {
                // No time frame means the panel is disabled, and any choice other than one frame
                // makes the time frame show both. The second panel is enabled only for both
                // frames. The language text is then reapplied to tfNotification.
                this.pnlTimeFrame.Enabled = !this.rdNone.Checked;
                this.tfNotification.IsBoth = !this.rdOne.Checked;
                this.pnlBoth.Enabled = this.rdBoth.Checked;
                CLanguageHelper.InitializeLanguage (tfNotification);
            }

            CTracer.WriteLine(this.GetType(), MethodBase.GetCurrentMethod().Name + ":END");
        }

        /// <summary>
        /// dtNotification_ValueChanged()
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dtNotification_ValueChanged(object sender, EventArgs e)
        {
            CTracer.WriteLine(this.GetType(), MethodBase.GetCurrentMethod().Name + ":START");

            // CheckLimit runs with the value-changed events switched off, so a value it adjusts is
            // not handled again here. They are switched back on before the frame is redrawn.
            this.EnableDateTimeValueChangedEvent(false);

            this.tfNotification.CheckLimit((CTimeUpDown)sender);

            this.EnableDateTimeValueChangedEvent(true);

            this.tfNotification.DrawTimeFrame(sender);

            CTracer.WriteLine(this.GetType(), MethodBase.GetCurrentMethod().Name + ":END");
        }

        /// <summary>
        /// automsg active status change
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rdActive_CheckedChanged(object sender, EventArgs e)
        {
            CTracer.WriteLine(this.GetType(), MethodBase.GetCurrentMethod().Name + ":START");

            // The auto-forward panel is usable only while active is Yes. Choosing No also empties
            // the mailbox number box.
            this.pnlIsActive.Enabled = this.rdActiveYes.Checked;

            if (this.rdActiveNo.Checked)
            {
                this.txtAFMbxNo.Clear();
            }

            CTracer.WriteLine(this.GetType(), MethodBase.GetCurrentMethod().Name + ":END");
        }

        /// <summary>
        /// email enable status change
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rdEmail_CheckedChanged(object sender, EventArgs e)
        {
            CTracer.WriteLine(this.GetType(), MethodBase.GetCurrentMethod().Name + ":START");
            // The e-mail settings panel is usable only while e-mail is enabled.
            this.pnlEmailEnable.Enabled = this.rdEmailEnable.Checked;

            CTracer.WriteLine(this.GetType(), MethodBase.GetCurrentMethod().Name + ":END");
        }

        /// <summary>
        /// tabEmailSchedule_SelectedIndexChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tabEmailSchedule_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SaveEmailScheduleSettings writes to slot m_iSelectedDayIndex, so it must run before
            // the load step refills the controls for the new tab. The frame is then redrawn in the
            // loaded mode.
            CTracer.WriteLine(this.GetType(), MethodBase.GetCurrentMethod().Name + ":START");

            // first save the current schedule
            this.SaveEmailScheduleSettings();

            // then load new mode
            this.LoadEmailScheduleSettings();

            if (this.rdEmailNotUse.Checked)
            {
                this.tfEmail.DrawTimeFrame(CTimeFrame.UseMode.NotUse);
            }
            else if (this.rdEmailAllDay.Checked)
            {
                this.tfEmail.DrawTimeFrame(CTimeFrame.UseMode.AllDay);
            }
            else if (this.rdEmailScheduled.Checked)
            {
                this.tfEmail.DrawTimeFrame(CTimeFrame.UseMode.Scheduled);
            }

            CTracer.WriteLine(this.GetType(), MethodBase.GetCurrentMethod().Name + ":END");
        }

        /// <summary>
        /// UseMode_CheckedChanged()
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rdEmailUseMode_CheckedChanged(object sender, EventArgs e)
        {
            CTracer.WriteLine(this.GetType(), MethodBase.GetCurrentMethod().Name + ":START");

            // Not-use disables the time frame and the delete checkbox. The start and end panel is
            // usable only in scheduled mode. The frame is redrawn to match the checked mode.
            this.tfEmail.Enabled = !this.rdEmailNotUse.Checked;
            this.chkDelete.Enabled = !this.rdEmailNotUse.Checked;
            this.pnlScheduled.Enabled = this.rdEmailScheduled.Checked;

            if (this.rdEmailNotUse.Checked)
            {
                this.tfEmail.DrawTimeFrame(CTimeFrame.UseMode.NotUse);
            }
            else if (this.rdEmailAllDay.Checked)
            {
                this.tfEmail.DrawTimeFrame(CTimeFrame.UseMode.AllDay);
            }
            else if (this.rdEmailScheduled.Checked)
            {
                this.tfEmail.DrawTimeFrame(CTimeFrame.UseMode.Scheduled);
            }

            CTracer.WriteLine(this.GetType(), MethodBase.GetCurrentMethod().Name + ":END");
        }

        /// <summary>
        /// check reversal status change
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkReversal_CheckedChanged(object sender, EventArgs e)
        {
            CTracer.WriteLine(this.GetType(), MethodBase.GetCurrentMethod().Name + ":START");

            // The time frame's reversal display follows the checkbox straight away. The flag
            // itself reaches m_Reversal only when SaveEmailScheduleSettings runs.
            this.tfEmail.IsReversal = this.chkReversal.Checked;

            CTracer.WriteLine(this.GetType(), MethodBase.GetCurrentMethod().Name + ":END");
        }

        /// <summary>
        /// email time value change
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dtEmail_ValueChanged(object sender, EventArgs e)
        {
            CTracer.WriteLine(this.GetType(), MethodBase.GetCurrentMethod().Name + ":START");

            // Unlike dtNotification_ValueChanged, CheckLimit runs here without switching the
            // value-changed events off.
            this.tfEmail.CheckLimit((CTimeUpDown)sender);

            this.tfEmail.DrawTimeFrame(sender);

            CTracer.WriteLine(this.GetType(), MethodBase.GetCurrentMethod().Name + ":END");
        }

        /// <summary>
        /// Finds which key's operation combo raised the event by reference, then resets that key's
        /// argument combo. Its items and text are cleared before the style, length limit and
        /// enabled state are set for the chosen operation.
        /// </summary>
        private void cmbOpKey_SelectedIndexChanged(object sender, EventArgs e)
        {
            CTracer.WriteLine(this.GetType(), MethodBase.GetCurrentMethod().Name + ":START");

            for (int i = 0; i < this.m_CmbKeyOpe.Length; i++)
            {
                if (sender == this.m_CmbKeyOpe[i])
                {
                    this.m_CmbKeyArg[i].Items.Clear();
                    this.m_CmbKeyArg[i].Text = "";
                    switch (((ComboBox)sender).SelectedIndex)
                    {
                        // Operations with no argument leave the argument box disabled and empty.
                        case (int)CDefine.dtmf_arg.unset: // なし
                        case (int)CDefine.dtmf_arg.rpt: // リピート
                        case (int)CDefine.dtmf_arg.mbx_rec: // メール録音
                        case (int)OpKeyType.Associated:
                        case (int)CDefine.dtmf_arg.mbx_operate:
                        case (int)CDefine.dtmf_arg.mail_play:
                            this.m_CmbKeyArg[i].DropDownStyle = ComboBoxStyle.Simple;
                            this.m_CmbKeyArg[i].Enabled = false;
                            break;
                        case (int)CDefine.dtmf_arg.mbx: // メールボックス転送
                            this.m_CmbKeyArg[i].DropDownStyle = ComboBoxStyle.Simple;
                            // Mailbox and extension arguments are limited to the lengths in
                            // m_StructMVPI. The AA argument is limited to three characters, which
                            // fits SaveKeyAssignment's accepted range of 1 to 256.
                            this.m_CmbKeyArg[i].MaxLength = Convert.ToInt16(this.m_StructMVPI.byMaxMbxLeng);
                            this.m_CmbKeyArg[i].Enabled = true;
                            break;
                        case (int)CDefine.dtmf_arg.ext: // 内線転送
                            this.m_CmbKeyArg[i].DropDownStyle = ComboBoxStyle.Simple;
                            this.m_CmbKeyArg[i].MaxLength = Convert.ToInt16(this.m_StructMVPI.byMaxExtLeng);
                            this.m_CmbKeyArg[i].Enabled = true;
                            break;
                        case (int)CDefine.dtmf_arg.aa: // ＡＡ転送
                            this.m_CmbKeyArg[i].DropDownStyle = ComboBoxStyle.Simple;
                            this.m_CmbKeyArg[i].MaxLength = 3;
                            this.m_CmbKeyArg[i].Enabled = true;
                            break;
                        case (int)CDefine.dtmf_arg.busyhold_denial: // 保留不可
                            // Hold denial takes its argument from a fixed drop-down list built
                            // from the language text split on '|'. The first entry is selected so
                            // that a value is always present to save.
                            this.m_CmbKeyArg[i].DropDownStyle = ComboBoxStyle.DropDownList;
                            this.m_CmbKeyArg[i].Items.AddRange(CLanguageHelper.GetText("cmbValKey").Split('|'));
                            this.m_CmbKeyArg[i].SelectedIndex = 0; // 「保留不可」の◯キー有効の際、標準値は「保留可能時間アナウンス」
                            this.m_CmbKeyArg[i].Enabled = true;
                            break;
                        // Any other index leaves the argument box cleared, with its earlier style
                        // and enabled state unchanged.
                        default:
                            break;
                    }
                }
            }

            CTracer.WriteLine(this.GetType(), MethodBase.GetCurrentMethod().Name + ":END");
        }

        private void txtNumberBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Setting Handled to true discards the typed character, so only characters that
            // CCommon.IsNumber accepts reach the box.
            e.Handled = !CCommon.IsNumber(e.KeyChar);
        }

        private void txtNumberBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.V && Clipboard.ContainsText())
            {
                // A Ctrl+V paste is blocked by suppressing the key press when the clipboard text
                // is not all digits according to CCommon.IsDigitInput.
                e.SuppressKeyPress = !CCommon.IsDigitInput(Clipboard.GetText());
            }
        }

        private void txtRetries_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Control characters such as backspace skip the check. Any other key is rejected when
            // the text from CCommon.GetText for this box and the key is not a number from 0 to
            // byMaxNtfRtry.
            if (!Char.IsControl(e.KeyChar))
            {
                e.Handled = !CCommon.IsNumberInRange(
                        CCommon.GetText((TextBox)sender, e.KeyChar.ToString()), 0, Convert.ToInt16(this.m_StructMVPI.byMaxNtfRtry));
            }
        }

        private void txtRetries_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.V && Clipboard.ContainsText())
            {
                // The same range check is applied to a Ctrl+V paste using the clipboard text, and
                // a paste that fails it is blocked.
                e.SuppressKeyPress = !CCommon.IsNumberInRange(
                    CCommon.GetText((TextBox)sender, Clipboard.GetText()), 0, Convert.ToInt16(this.m_StructMVPI.byMaxNtfRtry));
            }
        }

        private void txtNoAnswerDelay_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The no-answer delay box accepts only text that stays a number from 0 to
            // byMaxNtfNoAnsDly. The upper limit matches the one IsNoAnswerDelaySettingValid
            // enforces, but the lower bound here is 0, not byMinNtfNoAnsDly.
            if (!Char.IsControl(e.KeyChar))
            {
                e.Handled = !CCommon.IsNumberInRange(
                    CCommon.GetText((TextBox)sender, e.KeyChar.ToString()), 0, Convert.ToInt16(this.m_StructMVPI.byMaxNtfNoAnsDly));
            }
        }

        private void txtNoAnswerDelay_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.V && Clipboard.ContainsText())
            {
                // A pasted no-answer delay is checked against the same 0 to byMaxNtfNoAnsDly
                // range.
                e.SuppressKeyPress = !CCommon.IsNumberInRange(CCommon.GetText((TextBox)sender, Clipboard.GetText()), 0, Convert.ToInt16(this.m_StructMVPI.byMaxNtfNoAnsDly));
            }
        }

        private void txtBusyDelay_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The busy delay box accepts only text that stays a number from 0 to byMaxNtfBusyDly,
            // and control keys pass unchecked.
            if (!Char.IsControl(e.KeyChar))
            {
                e.Handled = !CCommon.IsNumberInRange(CCommon.GetText(
                    (TextBox)sender, e.KeyChar.ToString()), 0, Convert.ToInt16(this.m_StructMVPI.byMaxNtfBusyDly));
            }
        }

        private void txtBusyDelay_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.V && Clipboard.ContainsText())
            {
                // A pasted busy delay is checked against the same range.
                e.SuppressKeyPress = !CCommon.IsNumberInRange(CCommon.GetText((TextBox)sender, Clipboard.GetText()), 0, Convert.ToInt16(this.m_StructMVPI.byMaxNtfBusyDly));
            }
        }

        private void txtInterval_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The interval box uses a fixed range of 0 to 120, not a limit from m_StructMVPI.
            if (!Char.IsControl(e.KeyChar))
            {
                e.Handled = !CCommon.IsNumberInRange(CCommon.GetText(
                    (TextBox)sender, e.KeyChar.ToString()), 0, 120);
            }
        }

        private void txtInterval_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.V && Clipboard.ContainsText())
            {
                // A pasted interval is checked against the same 0 to 120 range.
                e.SuppressKeyPress = !CCommon.IsNumberInRange(CCommon.GetText((TextBox)sender, Clipboard.GetText()), 0, 120);
            }
        }

        private void txtServiceNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The service number boxes accept only text that stays a number from 1 to 100, so a
            // lone 0 is rejected as it is typed.
            if (!Char.IsControl(e.KeyChar))
            {
                e.Handled = !CCommon.IsNumberInRange(CCommon.GetText(
                    (TextBox)sender, e.KeyChar.ToString()), 1, 100);
            }
        }

        private void txtServiceNo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.V && Clipboard.ContainsText())
            {
                // A pasted service number must also stay within 1 to 100, or the paste is
                // suppressed.
                e.SuppressKeyPress = !CCommon.IsNumberInRange(CCommon.GetText((TextBox)sender, Clipboard.GetText()), 1, 100);
            }
        }
    }
}
