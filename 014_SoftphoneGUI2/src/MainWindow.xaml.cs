/*
 * Turns callbacks from the telephony layer into updates of the softphone window. LED state changes
 * light, blink or animate the fixed and flexible buttons. LCD byte commands redraw a character
 * matrix, move a "~" cursor or fill the expander list, and other callbacks change labels, the
 * language, window flags and the close flag. All handlers are static and share static fields,
 * including the dial-digit buffer mLcdDigits, the expander capture mLcdStack and its count, the
 * mode number expenderNo, the last cursor row iPreviousValue and the blink worker backgBlink. A
 * display command passes through ParseLcdBuffer, which splits the header bytes and copies the
 * text, then into mLcdMatrix.SetText and the navigation object, while blink commands are packed
 * into a four-value array and run later on the worker by LcdBlink_DoWork. Each ProcEvent handler
 * catches and logs its own exceptions, so a bad command skips the rest of that update.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Text;
using System.Threading;
using Telephony.Telephony;
using WindowUtility;
namespace SoftphoneGUI2
{
    /// <summary>
    /// MainWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class MainWindow : Window
    {
        // Telephonyからの状態変化コールバック実装
        private static void ProcEventLedState(int key, int state)
        {
            // Maps a key code and a raw LED state onto a button. Fixed function keys go through
            // the switch below, and any key that matches none of its cases is handled as a
            // flexible line key. After the button update, key 3584 is checked for ringing and for
            // expander replay.
            try
            {
                // The cast cannot fail: a key with no FKEY member simply matches no case below and
                // leaves button null.
                FKEY enumKey = (FKEY)(key);

                // This check comes before any UI object is touched, so events that arrive during
                // shutdown change nothing.
                if (mIsReadyToShutdown)
                    return;
                ButtonSub button = null;
                switch (enumKey)
                {
                    case FKEY.MW:       
                        // MW and MW_ALT drive the same message button. They differ only in the
                        // extra MW_ALT animation step below.
                        button = MessageObj;
                        break;
                    case FKEY.MW_ALT:
                        button = MessageObj;
                        break;
                    case FKEY.CONFERENCE:
                        button = ConfObj;
                        break;
                    case FKEY.ICM:
                        button = IntercomObj;
                        break;
                    case FKEY.DND:
                        button = FwdDndObj;
                        break;
                    case FKEY.AUTOANS:
                        button = AutoansObj;
                        break;
                    case FKEY.AUTODIAL:
                        button = AutodialObj;
                        break;
                    case FKEY.RECORD:
                        button = RecordObj;
                        break;
                    case FKEY.SPEAKER:
                        button = SpPhoneObj;			// スピーカーボタン
                        break;
                }
                if (button != null)
                {
                    // Convert state to the right enum and determine the proper method to use
                    if (enumKey == FKEY.MW || enumKey == FKEY.MW_ALT)
                    {
                        // For the message keys only the raw value 8 matters: it starts a red blink
                        // at the 60SINT rate. Every other value, including unknown ones, sets the
                        // LED inactive.
                        if (state == 8)          // 赤点灯
                        {
                            MessageObj.StartBlink(ButtonSub.ELedColors.LED_RED, ButtonSub.EBlinkCategory.BLINK_60SINT);

                        } else {
                            MessageObj.StopBlink(ButtonSub.ELedColors.LED_INACTIVE);
                        } // end if
                        
                        // MW_ALT also drives the window animation on mAppObj according to the raw
                        // value: 0 ends with StopAnimation, values below 8 run the green
                        // animation, 8 runs the steady red one and values above 8 run the red one.
                        // For example, state 3 reaches StartAnimationGreen only.
                        if (enumKey == FKEY.MW_ALT) {
                            if (state == 0) {
                                mAppObj.StartAnimationGreen(mExePass);
                                mAppObj.StopAnimation();
                                logging("StopAnimation");
                            } else if (state < 8 ){ // other then red
                                mAppObj.StartAnimationGreen(mExePass);
                                logging("StartAnimationGreen");
                            } else if (state == 8) {
                                // The running animation is stopped before the red-on animation
                                // starts.
                                mAppObj.StopAnimation();
                                mAppObj.StartAnimationRedON(mExePass);
                                logging("StartAnimationRedON");
                            } else { //  > red
                                mAppObj.StartAnimationRed(mExePass);
                                logging("StartAnimationRed");
                            }
                        }
                    } else {
                        // The other fixed keys use LED_STATUS. The steady ON values go to
                        // StopBlink with their colour, and each interval value goes to StartBlink
                        // with the matching colour and rate.
                        switch ((LED_STATUS)state)
                        {
                            case LED_STATUS.OFF:
                                button.StopBlink(ButtonSub.ELedColors.LED_INACTIVE);
                                break;

                            // Based on the value given by LED_STATUS everything in here should be green
                            case LED_STATUS.GON:
                                button.StopBlink(ButtonSub.ELedColors.LED_GREEN);
                                break;
                            case LED_STATUS.G30INT:
                                button.StartBlink(ButtonSub.ELedColors.LED_GREEN, ButtonSub.EBlinkCategory.BLINK_30INT);
                                break;
                            case LED_STATUS.G30SINT:
                                button.StartBlink(ButtonSub.ELedColors.LED_GREEN, ButtonSub.EBlinkCategory.BLINK_30SINT);
                                break;
                            case LED_STATUS.G60INT:
                                button.StartBlink(ButtonSub.ELedColors.LED_GREEN, ButtonSub.EBlinkCategory.BLINK_60INT);
                                break;
                            case LED_STATUS.G60SINT:
                                button.StartBlink(ButtonSub.ELedColors.LED_GREEN, ButtonSub.EBlinkCategory.BLINK_60SINT);
                                break;
                            case LED_STATUS.G120INT:
                                button.StartBlink(ButtonSub.ELedColors.LED_GREEN, ButtonSub.EBlinkCategory.BLINK_120INT);
                                break;
                            case LED_STATUS.G240INT:
                                button.StartBlink(ButtonSub.ELedColors.LED_GREEN, ButtonSub.EBlinkCategory.BLINK_240INT);
                                break;


                            // Based on the value given by LED_STATUS everything in here should be red
                            case LED_STATUS.RON:
                                button.StopBlink(ButtonSub.ELedColors.LED_RED);
                                break;
                            case LED_STATUS.R30INT:
                                button.StartBlink(ButtonSub.ELedColors.LED_RED, ButtonSub.EBlinkCategory.BLINK_30INT);
                                break;
                            case LED_STATUS.R30SINT:
                                button.StartBlink(ButtonSub.ELedColors.LED_RED, ButtonSub.EBlinkCategory.BLINK_30SINT);
                                break;
                            case LED_STATUS.R60INT:
                                button.StartBlink(ButtonSub.ELedColors.LED_RED, ButtonSub.EBlinkCategory.BLINK_60INT);
                                break;
                            case LED_STATUS.R60SINT:
                                button.StartBlink(ButtonSub.ELedColors.LED_RED, ButtonSub.EBlinkCategory.BLINK_60SINT);
                                break;
                            case LED_STATUS.R120INT:
                                button.StartBlink(ButtonSub.ELedColors.LED_RED, ButtonSub.EBlinkCategory.BLINK_120INT);
                                break;
                            case LED_STATUS.R240INT:
                                button.StartBlink(ButtonSub.ELedColors.LED_RED, ButtonSub.EBlinkCategory.BLINK_240INT);
                                break;
                            default:
                                // An unlisted state leaves the method here for the non-message
                                // fixed keys, so the speaker handling and the key 3584 handling
                                // below are skipped. Flexible keys instead continue to that
                                // handling.
                                return;
                        }  // switch
                    }
                    
                    // Special handling case for speakerbutton
                    if (enumKey == FKEY.SPEAKER) {
                        // For the speaker key, raw 8 is handled as off-hook. The hook flag and the
                        // button go off-hook and TopFlg is cleared. In expander mode with a saved
                        // capture, the mLcdStack text is redrawn on the matrix before the expander
                        // check.
                        if (state == 8) {
                            mHook = true;
                            button.SetOffHook();
                            TopFlg = false;
                            if (expenderFlg == true && mLcdStackCnt > 0)
                            {
                                string expData = System.Text.Encoding.ASCII.GetString(mLcdStack);
                                mLcdMatrix.SetText(expData, 1, 0, mLcdStack);
                            }
                            mLcdReturnFlg = false;
                            mAppObj.ExpanderCheck();
                        } else if (state == 0) {
                            mHook = false;
                            button.SetOnHook();
                        }
                    }
                }
                else
                {
                    //
                    // フレキシブルボタンの場合
                    //
                    int index = GetLineControlRef(key);
                    // Keys outside the flexible range give -1 and are ignored. Inside the range,
                    // the index selects the FlexibleObj entry, which uses the same LED_STATUS
                    // mapping as the fixed keys.
                    if (index != -1)
                    {
                        switch ((LED_STATUS)state)
                        {
                            case LED_STATUS.OFF:
                                FlexibleObj[index].StopBlink(ButtonSub.ELedColors.LED_INACTIVE);
                                break;

                            // Based on the value given by LED_STATUS everything in here should be green
                            case LED_STATUS.GON:
                                FlexibleObj[index].StopBlink(ButtonSub.ELedColors.LED_GREEN);
                                break;
                            case LED_STATUS.G30INT:
                                FlexibleObj[index].StartBlink(ButtonSub.ELedColors.LED_GREEN, ButtonSub.EBlinkCategory.BLINK_30INT);
                                break;
                            case LED_STATUS.G30SINT:
                                FlexibleObj[index].StartBlink(ButtonSub.ELedColors.LED_GREEN, ButtonSub.EBlinkCategory.BLINK_30SINT);
                                break;
                            case LED_STATUS.G60INT:
                                FlexibleObj[index].StartBlink(ButtonSub.ELedColors.LED_GREEN, ButtonSub.EBlinkCategory.BLINK_60INT);
                                break;
                            case LED_STATUS.G60SINT:
                                FlexibleObj[index].StartBlink(ButtonSub.ELedColors.LED_GREEN, ButtonSub.EBlinkCategory.BLINK_60SINT);
                                break;
                            case LED_STATUS.G120INT:
                                FlexibleObj[index].StartBlink(ButtonSub.ELedColors.LED_GREEN, ButtonSub.EBlinkCategory.BLINK_120INT);
                                break;
                            case LED_STATUS.G240INT:
                                FlexibleObj[index].StartBlink(ButtonSub.ELedColors.LED_GREEN, ButtonSub.EBlinkCategory.BLINK_240INT);
                                break;


                            // Based on the value given by LED_STATUS everything in here should be red
                            case LED_STATUS.RON:
                                FlexibleObj[index].StopBlink(ButtonSub.ELedColors.LED_RED);
                                break;
                            case LED_STATUS.R30INT:
                                FlexibleObj[index].StartBlink(ButtonSub.ELedColors.LED_RED, ButtonSub.EBlinkCategory.BLINK_30INT);
                                break;
                            case LED_STATUS.R30SINT:
                                FlexibleObj[index].StartBlink(ButtonSub.ELedColors.LED_RED, ButtonSub.EBlinkCategory.BLINK_30SINT);
                                break;
                            case LED_STATUS.R60INT:
                                FlexibleObj[index].StartBlink(ButtonSub.ELedColors.LED_RED, ButtonSub.EBlinkCategory.BLINK_60INT);
                                break;
                            case LED_STATUS.R60SINT:
                                FlexibleObj[index].StartBlink(ButtonSub.ELedColors.LED_RED, ButtonSub.EBlinkCategory.BLINK_60SINT);
                                break;
                            case LED_STATUS.R120INT:
                                FlexibleObj[index].StartBlink(ButtonSub.ELedColors.LED_RED, ButtonSub.EBlinkCategory.BLINK_120INT);
                                break;
                            case LED_STATUS.R240INT:
                                FlexibleObj[index].StartBlink(ButtonSub.ELedColors.LED_RED, ButtonSub.EBlinkCategory.BLINK_240INT);
                                break;

                            // Unlike the fixed keys, an unknown state here only skips the LED
                            // update, and processing continues below.
                            default:
                                break;
                        } // end switch
                    }
                }

                // エクスパンダモード
                if (state == 7 || state == 14 || state == 5 || state == 12 || state == 4 || state == 11)
                {
                    // Only key 3584 reacts to these six raw states. When an answer mode is set,
                    // the first such event marks the phone as ringing. Saved expander text is
                    // redrawn in the same way as on going off-hook.
                    if (key == 3584)
                    {
                        if (mKeyAnswerMode != 0 && mPhoneRing == false)
                        {
                            mPhoneRing = true;
                        }
                        if (expenderFlg == true && mLcdStackCnt > 0)
                        {
                            string expData = System.Text.Encoding.ASCII.GetString(mLcdStack);
                            mLcdMatrix.SetText(expData, 1, 0, mLcdStack);
                        }
                        mLcdReturnFlg = false;
                        mAppObj.ExpanderCheck();
                    }
                }
                // Raw 0 or 8 on key 3584 clears the ringing mark set above, again only when an
                // answer mode is set.
                if (state == 0 || state == 8)
                {
                    if (key == 3584 && mKeyAnswerMode != 0 && mPhoneRing == true)
                    {
                        mPhoneRing = false;
                    }
                }
            }
            catch (Exception ex)
            {
                logging("[ERROR] MainWindow ProcEventLedState Exception" + ex);
            }

        }

        /// <summary>
        /// Maps flexible line key codes 0xC00 to 0xC2F onto indices 0 to 47 and returns -1 for any
        /// other code. For example, 0xC05 gives 5 and 0xC30 gives -1. Callers check for -1 before
        /// indexing FlexibleObj.
        /// </summary>
        private static int GetLineControlRef(int key)
        {
            if (key < 0xC00 || key > 0xC2F)
                return -1;
            return (key - 0xC00);
        }


        private static void ProcEventLcdState(byte[] pdata)
        {
            // Decodes one LCD command. The text is matched in order: first the fixed command
            // strings, then the prefixed tags, then expander mode, then a plain display write. The
            // order of these branches decides which meaning wins when a string fits more than one
            // of them.
            try
            {

                // rough guess - if the GUI is switching languages - then its
                // going to shut down (reaching here)soon anyway. Just do nothing
                if (mIsReadyToShutdown)
                    return; // do nothing

                // ASCII decoding gives one character per byte, so the string indices used below
                // match byte offsets in pdata.
                string strCommand = System.Text.Encoding.ASCII.GetString(pdata);
                // DTMF commands are matched here so that they produce no display change and never
                // reach the later branches.
                if (strCommand == LCD_DTM_START
                    || strCommand == LCD_DTM_PAUSE
                    || strCommand == LCD_DTM_RESTART
                    || strCommand == LCD_DTM_STOP)
                {
                }
                else if (strCommand.CompareTo(LCD_NAV_END) == 0)
                {
                    // Set Navigation State:END(0)
                    mLcdNavigation.SetNavState(CNavState.CON_NAV.END);
                }
                else if (strCommand == LCD_CLEAR_SCREEN)
                {   // clear all
                    // Clearing the screen resets the dial input state, the whole matrix and the
                    // digit buffer.
                    mDialInputState = false;
                    mLcdMatrix.ClearAll();
                    memset(ref mLcdDigits, 0, GENERIC_BUFFER_SIZE_2, '\0');

                    uint type, param1, param2, param3;
                    type = param1 = param2 = param3 = 0;
                    // A running blink job is cancelled and given LCD_BLINK_WAIT to finish, because
                    // BackgroundWorker.RunWorkerAsync throws while the worker is still busy. If
                    // that happens, the outer catch logs the exception and the blink job is not
                    // queued.
                    if (backgBlink.IsBusy == true)
                    {
                        backgBlink.CancelAsync();
                        System.Threading.Thread.Sleep(LCD_BLINK_WAIT);
                    }
                    // A type 0 job with zero parameters is queued, which makes LcdBlink stop any
                    // area blink along with the cleared screen.
                    backgBlink.RunWorkerAsync((object)new uint[] { type, param1, param2, param3 });
                }
                else if (strCommand.Length > 2 && strCommand.Substring(0, 3) == LCD_CLEAR_LINE)
                {   // clear line 1-4
                    mDialInputState = false;
                    mLcdMatrix.Clear(strCommand[3] - 0x01, true);
                }
                else if (strCommand.Length > 7 && strCommand.Substring(0, 3) == LCD_PARTIAL_CLEARNESS)
                {   // Clearness parts of the LCD based from col,row,and length passed to GUI.
                    uint param1, param2, param3;
                    param1 = param2 = param3 = 0;
                    // Bytes 5 to 7 are 1-based values made 0-based by subtracting 1. As a uint, a
                    // zero byte wraps to 4294967295, and the int cast below turns that into -1.
                    param1 = strCommand[5] - 1u;
                    param2 = strCommand[6] - 1u;
                    param3 = strCommand[7] - 1u;

                    mLcdMatrix.Clear((int)param1, (int)param2, (int)param3, true);
                }
                else if (strCommand.Length > 2 && strCommand.Substring(0, 3) == LCD_KEY_UPDATEL)
                {   // キー入力時画面
                    mDialInputState = true;
                    string stringBuf = new string(mLcdDigits);
                    // The added digits start at offset 4, after the three-character tag and one
                    // more byte.
                    string stringAdded = strCommand.Substring(4);
                    // update display

                    // remove the same amount of digits added to start of LCD display
                    stringBuf = stringBuf.Substring(stringAdded.Length);
                    // add new digits to end of LCD display
                    stringBuf = stringBuf + stringAdded;

                    // update digits holder                    
                    mLcdDigits = stringBuf.ToCharArray();

                    // When returning from an expander screen, the first mIncomingReturnCnt key
                    // updates are not drawn. Once the count reaches zero, the expander timer ends
                    // and drawing resumes. The digit buffer has already been updated above, so the
                    // digits of skipped updates still appear in later redraws.
                    if (mLcdReturnFlg)
                    {   // expendermode cancel
                        if (mIncomingReturnCnt == 0)
                        {
                            EndExpanderTimer();
                        }
                        else
                        {
                            mIncomingReturnCnt--;
                            return;
                        }
                    }

                    // A row holds 24 characters, so only the last 24 are shown. Shorter text is
                    // right-aligned by starting at column 24 minus its length; for example, 10
                    // characters start at column 14.
                    int bufferL = stringBuf.Length;

                    // LCD is 24 digits max
                    if (bufferL > 24)
                    {
                        string printStr = stringBuf.Substring(bufferL - 24, 24);
                        mLcdMatrix.SetText(printStr, 0, 0);
                    }
                    else
                    {
                        mLcdMatrix.SetText(stringBuf, 24 - bufferL, 0);
                    }
                }
                else if (strCommand == LCD_KEY_UPDATER)
                {   // 削除キー入力 
                    // Delete shifts the buffer right by one: a space is prepended and the last
                    // character is dropped, so the length stays the same.
                    string strBuf = new string(mLcdDigits);
                    if (strBuf.Length > 0)
                    {
                        strBuf = " " + strBuf.Substring(0, strBuf.Length - 1);
                        mLcdDigits = strBuf.ToCharArray();
                    }

                    int bufferL = strBuf.Length;
                    if (bufferL > 24)
                    {
                        string printStr = strBuf.Substring(bufferL - 24, 24);
                        mLcdMatrix.Clear(0, true);
                        mLcdMatrix.Clear(1, true);
                        mLcdMatrix.SetText(printStr, 0, 0);
                    }
                    else
                    {
                        // For short text, one cell at column 24 minus length minus 1 is cleared
                        // before redrawing. With 5 characters, that is column 18.
                        int backStr = 24 - bufferL - 1;
                        mLcdMatrix.Clear(backStr, 0, 1, true);
                        mLcdMatrix.SetText(strBuf, 24 - bufferL, 0);
                    }
                }
                else if (strCommand.Length > 3 && strCommand.Substring(0, 4) == LCD_BLINK_TAG)
                {
                    // 点滅制御
                    uint type, param1, param2, param3;
                    type = param1 = param2 = param3 = 0;
                    // The first five characters select the blink kind. The type number set here is
                    // the value that LcdBlink switches on.
                    if (strCommand.Substring(0, 5) == LCD_BLINK_BEGIN)
                    {   // start blink
                        type = 1;
                        // Area blinks carry three 1-based values in bytes 5 to 7, and line blinks
                        // carry one line in byte 5; each is made 0-based here. A suffix that
                        // matches no kind keeps type 0, which stops blinking.
                        param1 = strCommand[5] - 1u;
                        param2 = strCommand[6] - 1u;
                        param3 = strCommand[7] - 1u;
                    }
                    else if (strCommand.Substring(0, 5) == LCD_BLINK_STOP)
                    {   // stop blink
                        type = 0;
                    }
                    else if (strCommand.Substring(0, 5) == LCD_BLINK_LINE)
                    {   // start blink line for bloc
                        type = 2;
                        param2 = strCommand[5] - 1u;
                    }
                    else if (strCommand.Substring(0, 5) == LCD_BLINK_STOPLINE)
                    {   // stop blink line for bloc
                        type = 3;
                        param2 = strCommand[5] - 1u;
                    }
                    // Do_Work can run at the same time as another LCD_Blink command
                    // This could cause a crash
                    if (backgBlink.IsBusy == true)
                    {
                        backgBlink.CancelAsync();
                        System.Threading.Thread.Sleep(LCD_BLINK_WAIT);
                    }

                    // LCD blink command is currently done async
                    backgBlink.RunWorkerAsync((object)new uint[] { type, param1, param2, param3 });
                }
                else if (expenderFlg == true)
                {   // Expendermode
                    mDialInputState = false;
                    string mExpchar = "";
                    for (int moji = 0; moji < pdata.Length; moji++)
                    {
                        // Each byte is converted separately with SPCharToUnicode, and the results
                        // are concatenated.
                        mExpchar = mExpchar + mLcdCapture.SPCharToUnicode(pdata[moji]);
                    }
                    // mLcdStackCnt is set for every capture. Captures of 148 or more characters
                    // copy the bytes from offset 8 onward into mLcdStack and stop here.
                    // ProcEventLedState replays that stack when the speaker goes off-hook or key
                    // 3584 rings.
                    mLcdStackCnt = mExpchar.Length;
                    if (mLcdStackCnt >= 148)
                    {
                        CopyMemory(ref mLcdStack, 0, ref pdata, 8, pdata.Length - 8);
                        return;
                    }
                    // While returning from expander mode, the return count is set to 6 for the log
                    // list (only while mLcdReturnCntStartFlg is set, which it then clears) and to
                    // 2 for the other lists.
                    if (mLcdReturnFlg)
                    {
                        if (expenderNo == 4)
                        {
                            if (mLcdReturnCntStartFlg)
                            {
                                mLcdReturnCnt = 6;
                                mLcdReturnCntStartFlg = false;
                            }
                        }
                        else
                        { 
                            mLcdReturnCnt = 2;
                        }
                    }
                    // A "~" at byte 7 marks a navigation-only command. Byte 2 sets the navigation
                    // state unless it is a space (32); in that case the expander timer ends
                    // instead.
                    if (strCommand.Length > 7 && pdata[7] == '~')
                    {
                        int exps = 0xff & pdata[2];
                        if (exps != 32)
                        {
                            mLcdNavigation.SetNavState((CNavState.CON_NAV)exps);
                            return;
                        }
                        EndExpanderTimer();
                        return;
                    }
                    else if (pdata[0] == 6)
                    {
                        return;
                    }
                    else if (mExpchar.Length >= 32)
                    {
                        // add start ringer off chack
                        if (mLangPicNum == 6 || mLangPicNum == 7)
                        {
                            if (mExpchar.Substring(9, PBX_EVENT_RINGER_OFF).Length != 0 && mLangController.LcdChackWord(mExpchar.Substring(9, PBX_EVENT_RINGER_OFF)) >= 0)
                            {
                                return;
                            }
                        }
                        else
                        {
                            if (mExpchar.Substring(10, PBX_EVENT_RINGER_OFF).Length != 0 && mLangController.LcdChackWord(mExpchar.Substring(10, PBX_EVENT_RINGER_OFF)) >= 0)
                            {
                                return;
                            }
                        }
                        // add end ringer off chack
                        if (mLangController.NoEntriesChack(mExpchar))
                        {
                            if (expenderNo == 4)
                            {
                                InLogData[InLogDataCnt] = "";
                                InLogDataCnt++;
                                if (InLogDataCnt >= 5)
                                {
                                    EndExpanderTimer();
                                }
                                return;
                            }
                            EndExpanderTimer();
                            return;
                        }
                    }
                    // Modes 1 to 3 take captures of at least 32 characters. They split the capture
                    // with DataDiv at 24, clear the buttons, and show up to five entries, each
                    // indented by two spaces. A null entry blanks its text.
                    if (1 == expenderNo || 2 == expenderNo || 3 == expenderNo)
                    {
                        if (mExpchar.Length >= 32)
                        {
                            expenderdName = DataDiv(mExpchar, 24);
                            ExpanderButtonDel();
                            if (expenderdName != null)
                            {
                                for (int i = 0; i < 5; i++)
                                {
                                    if (expenderdName[i] == null)
                                    {
                                        expanderText[i].Text = "";
                                        continue;
                                    }
                                    string expStr = "  " + expenderdName[i];
                                    expanderButton[i].Visibility = Visibility.Visible;
                                    expanderText[i].Text = expStr;
                                }
                            }
                        }
                    }
                    else if (4 == expenderNo)   // inlog
                    {
                        // Log mode accepts only 128-character commands. A pending mLcdDelDataCnt
                        // swallows that many commands, and blank commands are skipped. Otherwise,
                        // the text after the 8-character header is stored, and entries are
                        // collected until there are five.
                        if (strCommand.Length == 128)
                        {
                            if (mLcdDelDataCnt > 0)
                            {
                                mLcdDelDataCnt--;
                                return;
                            }
                            if (mExpchar.Replace(" ", "").Length == 0)
                            {
                                return;
                            }
                            string expinLog = mExpchar;
                            InLogData[InLogDataCnt] = expinLog.Substring(8);
                            string[] inLogStr = { "", "", "", "", "" };
                            InLogDataCnt++;
                            if (InLogDataCnt >= 5)
                            {
                                ExpanderButtonDel();
                                for (int i = 0; i < 5; i++)
                                {
                                    int elmcnt = 0;
                                    if (InLogData[i] == "")
                                        continue;
                                    // Each stored entry is cut into five 24-character fields at
                                    // offsets 0, 24, 48, 72 and 96, and each field is trimmed.
                                    // Every stored entry must therefore be at least 120 characters
                                    // long.
                                    for (int j = 0; j < 5; j++)
                                    {
                                        inLogStr[j] = InLogData[i].Substring(elmcnt, 24);
                                        inLogStr[j] = inLogStr[j].TrimStart(' ');
                                        inLogStr[j] = inLogStr[j].TrimEnd(' ');
                                        elmcnt = elmcnt + 24;
                                    }
                                    // Entries shorter than 48 characters show their first two
                                    // fields joined together. Longer entries show the first field,
                                    // the second field with "..." beneath it, and all five fields
                                    // in a tooltip.
                                    if (InLogData[i].Length < 48)
                                    {
                                        expanderButton[i].Visibility = Visibility.Visible;
                                        expanderText[i].Text = inLogStr[0] + inLogStr[1];
                                    }
                                    else
                                    {
                                        expanderButton[i].Visibility = Visibility.Visible;
                                        expanderText[i].Text = "  "+inLogStr[0];
                                        expanderTextSub[i].Text = inLogStr[1] + "...";
                                        expanderToolTip[i].Visibility = Visibility.Visible;
                                        expanderToolTip[i].Content = inLogStr[0] + " " + inLogStr[1] + " " + inLogStr[2] + " " + inLogStr[3] + " " + inLogStr[4];
                                    }
                                    // Each slot is emptied once it is drawn. The expander timer
                                    // ends after all five slots have been processed.
                                    InLogData[i] = "";
                                }
                                EndExpanderTimer();
                            }
                        }
                    }
                    else if (5 == expenderNo)
                    {
                        // Mode 5 uses a 24-character threshold and removes every space from the
                        // entries. Entries that become empty are skipped.
                        if (mExpchar.Length >= 24)
                        {
                            expenderdName = DataDiv(mExpchar, 24);
                            ExpanderButtonDel();
                            if (expenderdName != null)
                            {
                                for (int i = 0; i < 5; i++)
                                {
                                    if (expenderdName[i] == null || expenderdName[i].Replace(" ", "").Length == 0)
                                        continue;
                                    string expStr = "  " + expenderdName[i].Replace(" ", "");
                                    expanderButton[i].Visibility = Visibility.Visible;
                                    expanderText[i].Text = expStr;
                                }
                            }
                        }
                    }
                    
                    // expendermodeを優先のため、ローカルモードのタイムアウトコマンドはスルーします
                    return;
                }
                else if (strCommand.Length > 0)
                {   // 画面表示
                    int iCol, iRow, iNavState, iDataCount, iLineCount;
                    int iLineOffset = 0;
                    int iLineNumber = 0;
                    int bufferL = (int)strCommand.Length;
                    // lcdCommand is sized to the whole command, so after the 8-byte header is
                    // removed its tail stays zero-filled.
                    byte[] lcdCommand = new byte[strCommand.Length];      // LCD表示データ

                    ParseLcdBuffer(pdata, out iRow, out iCol, out iNavState,
                        out iDataCount, out iLineCount, out iLineOffset, out iLineNumber, ref lcdCommand);

                    // ParseLcdBuffer has filled lcdCommand with the bytes from offset 8. Its out
                    // parameters bind by position, so this method's iRow receives byte 1 minus one
                    // and its iCol receives byte 0 minus one. SetText below gets them in that
                    // order.
                    string strBuf = System.Text.Encoding.ASCII.GetString(lcdCommand);

                    // 取得したデータをバッファの先頭に移動
                    CopyMemory(ref lcdCommand, 0, ref pdata, 8, (int)strCommand.Length - 8);

                    // This is the same return-count gate as in the key-update branch, applied
                    // before anything is drawn.
                    if (mLcdReturnFlg)
                    {   // expendermode cancel
                        if (mIncomingReturnCnt == 0)
                        {
                            EndExpanderTimer();
                        }
                        else
                        {
                            mIncomingReturnCnt--;
                            return;
                        }
                    }

                    mLcdMatrix.SetText(strBuf, iRow, iCol, lcdCommand);

                    // A space (0x20) in a header byte means no change. The navigation state, line
                    // count and data count are updated only when their byte holds some other
                    // value.
                    if (iNavState != 0x20)
                    {
                        mLcdNavigation.SetNavState((CNavState.CON_NAV)iNavState);
                    }

                    if (iLineCount != 0x20)
                    {
                        mLcdNavigation.SetLineCount(iLineCount);
                    }

                    if (iDataCount != 0x20)
                    {
                        mLcdNavigation.SetDataCount(iDataCount);
                    }

                    // In navigation state 1, the cursor row and the offset are applied. Adding 1
                    // undoes the decrement done in ParseLcdBuffer, so a raw space byte becomes 31
                    // there and is skipped here.
                    if (iNavState == 1)
                    {
                        if ((iLineNumber + 1) != 0x20)
                        {
                            mLcdNavigation.SetCurPos(iLineNumber);
                            SetLcdCursorPos(ref iLineNumber);
                        }
                        if ((iLineOffset + 1) != 0x20)
                        {
                            mLcdNavigation.SetOffset(iLineOffset);
                        }
                    }
                    return;
                }
            }
            catch (Exception ex)
            {
                logging("[ERROR] MainWindow ProcEventLcdState Exception" + ex);
                // The expander timer is also ended on any failure in this handler.
                EndExpanderTimer();
            }
        }

        // 未定義コマンドのコールバック
        private static void ProcEventLcd2State(byte[] pdata, int state)
        {
            // Handles commands outside the main LCD set, selected by state: 0 clears the screen, 1
            // writes a selection prompt, and 2 writes text at a position. Other states do nothing.
            try
            {
                switch (state)
                {

                    case 0: // clear
                        mLcdMatrix.ClearAll();
                        memset(ref mLcdDigits, 0, GENERIC_BUFFER_SIZE_2, '\0');
                        break;
                    case 1:   // select unique line
                        {
                            // Bytes 2 and 3 give the position. Byte 0 picks the member prompt (M1)
                            // or the log prompt (L1) from the language table. Any other value
                            // leaves the screen cleared.
                            int index = pdata[2];
                            int index2 = pdata[3];
                            mLcdMatrix.ClearAll();
                            TopFlg = false;
                            MenuFlg = false;
                            if (expenderFlg) {
                                // 転送切替エラーなどでLCD-Msgでオーバーレイしている時
                                mAppObj.ExpanderClose(false);
                            }
                            switch (pdata[0])
                            {
                                case 0: // メンバー選択中
                                    mLcdMatrix.SetText(mLangController.GetItem("main_gui", "M1"), index, index2);
                                    break;
                                case 1: // Log選択中
                                    mLcdMatrix.SetText(mLangController.GetItem("main_gui", "L1"), index, index2);
                                    break;
                            }
                            break;
                        }

                    case 2:  // write text
                        {
                            int len = pdata[1];
                            // Layout: byte 0 is the kind, byte 2 the column, byte 3 the row, and
                            // the text starts at byte 4.
                            int iCol = pdata[2];
                            int iRow = pdata[3];

                            string strBuf = System.Text.Encoding.ASCII.GetString(pdata, 4, pdata.Length - 4);	// 文字列

                            byte[] pData = new byte[pdata.Length - 4];
                            Array.Copy(pdata, 4, pData, 0, pdata.Length - 4);
                            // Kind 0x03 writes the text together with its raw bytes. Kind 0x04
                            // writes only byte 4, with the reverse flag set. Other kinds draw
                            // nothing.
                            switch (pdata[0])
                            {
                                case 0x03:  // Blink Area
                                    mLcdMatrix.SetText(strBuf, iCol, iRow, pData);
                                    break;
                                case 0x04:  // Reverse Area
                                    mLcdMatrix.SetText(pdata[4], iCol, iRow, true);
                                    break;
                            }
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                logging("[ERROR] MainWindow ProcEventLcd2State Exception" + ex);
            }
        }

        // フレキシブルボタンコールバック
        private static void ProcEventFlaxState(string pdata, int no)
        {
            try
            {
                // Passes the label text and its number to the matrix without any further checks.
                mLcdMatrix.SetLable(0, no, pdata);
            }
            catch (Exception ex)
            {
                logging("[ERROR] MainWindow ProcEventFlaxState Exception" + ex);
            }
        }

        // 言語切り替えコマンドのコールバック
        private static void ProcEventLangState(char[] pdata, int langNo)
        {
            try
            {
                // The whole character array is used as the language name. Only a successful
                // Initialize records the change and the language number; ProcEventLcdState later
                // uses that number to choose the ringer-off offset.
                string langfl = new string(pdata).Substring(0, pdata.Length);
                if (mLangController.Initialize(langfl) == true)
                {
                    logging("[INFO]ProcEventLangState");
                    // 再起動  → 変更可能になったので再起動せず終了のみ
                    mLangChange = true;
                    mLangPicNum = langNo;
                }

            }
            catch (Exception ex)
            {
                logging("[ERROR] MainWindow ProcEventLangState Exception" + ex);
            }
        }

        // ウィンドウ状態変更
        private static void ProcEventWindState(int ctrl)
        {

            try
            {
                switch (ctrl)
                {
                    case PROCCOM_WIND_ACTIVATE:   // activate
                        mActivate = true;
                        break;
                    case 1001:    // Incoming
                        try
                        {
                            // mIncomingKeyblockTimeout is in milliseconds and a tick is 100 ns,
                            // hence the factor of 10000. For example, 500 ms gives 5,000,000
                            // ticks.
                            long tick = (long)(mIncomingKeyblockTimeout * 10000L); // convert milliseconds to ticks (100ns)
                            // The timer is created and its Tick handler attached only once, so
                            // repeated incoming events restart the same timer instead of adding
                            // handlers. A DispatcherTimer is bound to the dispatcher of the thread
                            // that creates it.
                            if (null == mIncomingKeyblockTimer)
                            {
                                logging(string.Format("mIncomingKeyblockTimer Init"));
                                mIncomingKeyblockTimer = new DispatcherTimer(DispatcherPriority.Normal);
                                mIncomingKeyblockTimer.Tick += new EventHandler(IncomingKeyblockTimerTick);
                            }
                            // The log prints the tick count followed by "00ns", which reads as the
                            // interval in nanoseconds; 5,000,000 ticks prints as 500000000ns.
                            logging(string.Format("PROCCOM_WIND_ACTIVATE={0}00ns", tick));
                            mIncomingKeyblockTimer.Interval = new System.TimeSpan(tick);
                            // Each incoming event resets the interval, starts the timer and sets
                            // mIncomingKeyblock.
                            mIncomingKeyblockTimer.IsEnabled = true;
                            mIncomingKeyblock = true;
                        }
                        catch
                        {
                            logging("mIncomingKeyblockTimer Exception Error");
                        }
                        break;

                    case 1002:    // タイマー解除
                        // Removes keyboard focus from whichever element holds it.
                        Keyboard.ClearFocus();
                        break;
                    case 3:   // deactivate
                        mDeactivate = true;
                        break;
                    // The visible, invisible, setfocus and killfocus codes are accepted but change
                    // nothing.
                    case 0:    // visible
                        break;
                    case 1:   // invisible
                        break;
                    case 4: // setfocus
                        break;
                    case 5: // killfocus
                        break;
                }
            }
            catch (Exception ex)
            {
                logging("[ERROR] MainWindow ProcEventWindState Exception" + ex);
            }

        }

        static void ProcEventError(int err)
        {
            try
            {
                // Only error code 3 is acted on, by setting mClose. Every other code is ignored.
                switch (err)
                {
                    case 3:    // proccom close target
                        mClose = true;
                        break;
                }
            }
            catch (Exception ex)
            {
                logging("[ERROR] MainWindow ProcEventError Exception" + ex);
            }
        }

        // LCDブロック切り出し
        private static void ParseLcdBuffer(byte[] buffer, out int iCol, out int iRow, out int iNavState,
             out int iDataCount, out int iLineCount, out int iLineOffset, out int iLineNumber,
            ref byte[] pData)
        {
            // Header layout: bytes 0 and 1 are 1-based positions made 0-based, byte 2 is the
            // navigation state, byte 3 the data count, byte 4 the line count, bytes 5 and 6 the
            // 1-based offset and line number, byte 7 the cursor character, and the text starts at
            // byte 8. Optional values that are missing default to 0.
            string str = System.Text.Encoding.ASCII.GetString(buffer);
            int bufferL = str.Length;

            // Subtracting 1 turns a 1-based value into a 0-based one, so a zero byte becomes -1.
            iRow = (0xff & (int)buffer[0]) - 1;
            iCol = (0xff & (int)buffer[1]) - 1;
            iNavState = (0xff & (int)buffer[2]);

            if ((int)bufferL > 3)
            {
                iDataCount = (0xff & (int)buffer[3]);
            }
            else
            {
                iDataCount = 0;
            }

            if ((int)bufferL > 4)
            {
                iLineCount = (0xff & (int)buffer[4]);
            }
            else
            {
                iLineCount = 0;
            }

            if ((int)bufferL > 6)
            {
                // Bytes 5 and 6 are read together, so both must be present.
                iLineOffset = (0xff & (int)buffer[5]) - 1;
                iLineNumber = (0xff & (int)buffer[6]) - 1;
            }
            else
            {
                iLineOffset = 0;
                iLineNumber = 0;
            }

            // Text is copied only when something follows the 8-byte header. pData must hold at
            // least bufferL - 8 bytes.
            if ((int)bufferL - 8 > 0)
            {
                CopyMemory(ref pData, 0, ref buffer, 8, (int)bufferL - 8);
            }

            // カーソルブロックを保存
            if ((int)bufferL > 7 && buffer[7] != 0x20)
            {
                mLcdCursor = buffer[7];
                int index = mLcdNavigation.GetCurPos();
                SetLcdCursorPos(ref index);
            }
        }

        // 位置にカーソル表示を実施
        private static void SetLcdCursorPos(ref int in_newLine)
        {
            // The cursor is drawn only in the START navigation state. In any other state,
            // iPreviousValue keeps its old row.
            if (mLcdNavigation.GetNavState() != CNavState.CON_NAV.START)
            {
                return;
            }

            //Clear Line
            if (iPreviousValue >= 0)
            {
                mLcdMatrix.SetText(" ", 0, iPreviousValue);
            }

            // LCDへカーソル設定
            mLcdMatrix.SetText("~", 0, in_newLine);

            // The new row is remembered so that the next call can blank it.
            iPreviousValue = in_newLine;
        }

        //LCD点滅制御(後発処理)
        static void LcdBlink_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the BackgroundWorker thread. Cancellation is checked only on entry; once
            // LcdBlink starts, it runs to completion.
            if (backgBlink.CancellationPending == true)
            {
                e.Cancel = true;
                return;
            }

            // UIスレッドからの引数取得処理。
            uint[] param = (uint[])e.Argument;
            // The array order is type, param1, param2, param3, as built in ProcEventLcdState.
            LcdBlink(param[0], param[1], param[2], param[3]);
        }
        
        // LCD点滅制御
        static void LcdBlink(uint type, uint param1, uint param2, uint param3)
        {
            // Type 0 stops all blinking and 1 blinks an area using all three parameters. Types 2
            // and 3 start and stop a line blink using only param2. Other types are ignored.
            switch (type)
            {
                case 0:
                    mLcdMatrix.BlinkStop();
                    break;
                case 1:
                    mLcdMatrix.Blink((int)param1, (int)param2, (int)param3);
                    break;
                case 2: // start line blink for bloc
                    mLcdMatrix.Blink((int)param2);
                    break;
                case 3: // stop line blink for bloc
                    mLcdMatrix.BlinkStop((int)param2);
                    break;
                default:
                    break;
            }
        }
    }
}
