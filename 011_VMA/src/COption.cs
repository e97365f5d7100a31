using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace VMA
{
    /// <summary>
    /// Class that displays the Option settings of the operator.
    /// </summary>
    public partial class COption : Form
    {

        #region Constants

        private const int USE_NEVER = 0;			//<<--Operator Never Uses the Mailbox.
        private const int USE_CONT = 1;				//<<--Service mode 1 Continuous Use of the Mailbox.
        private const int USE_SCDUL = 2;			//<<--Service mode 1 Scheduled Use of the Mailbox.
        private const byte NTF_ALLDAY = 240;		//<<--Used if the Use Time of the service is All Day.
        private const byte NTF_NOUSE = 255;			//<<--A default value used for the Use Time.
        private const byte NONE_OPE = 0;			//<<--None is set to the key assignment operation mode.
        private const byte XFER_MBX = 1;			//<<--Gototo Other Mailbox is set to the key assignment operation.
        private const byte XFER_EXT = 2;			//<<--Goto Extension Operation mode is set to the key assignment.
        private const byte XFER_OPE = 3;			//<<--Goto Operator is set to the operation mode of the key assignment.
        private const byte CSTM_LNK = 6;			//<<--Operator Specific Personalized Service set to the key assignment operation mode.
        private const byte XFER_VMS = 7;			//<<--Voice Messaging set to the key assignment operation mode.
        private const byte XFER_AAS = 8;			//<<--Automated Attendant Transfer Service is set to the key assignment operation.
        private const byte XFER_OUT = 14;			//<<--Goto Outside Number Operation Mode is set to the key assignment.
        private const byte REPT_GTG = 17;			//<<--Repeat Greeting is set to the key assignment operation mode.
        private const byte PAGE_PTY = 18;			//<<--Page the Party is set to the key assignment operation mode.
        private const byte EMPTY_STR = 255;			//<<--An empty String.
        private const int CSTM_NOANS = 3;			//<<--No answer call period of personalized service type.
        private const int CSTM_BSY = 5;				//<<--Busy Line Calls Period of Personalized Service Type.
        private const int NTF_TIMER = 8;			//<<--Safety time.
        private const int NTF_SD = 0;				//<<--SD notification schedule.
        private const int NTF_I1 = 1;				//<<--I1 notification schedule.
        private const int NTF_I2 = 2;				//<<--I2 notification schedule.
        private const int NTF_I3 = 3;				//<<--I3 notification schedule.
        private const int AFWD_MBX = 45;            //<<--Automatic retransfer mailbox.
        private const int AFWD_DLY = 46;            //<<--Automatic retransfer delay time.
        private const int KEY_ARG = 56;             //<<--Personalized Service menu key.
        private const int KEY_ARG3 = 0;             //<<--Personalized service key 3.
        private const int KEY_ARG4 = 1;             //<<--Personalized service key 4.
        private const int KEY_ARG5 = 2;             //<<--Personalized service key 5.
        private const int KEY_ARG6 = 3;             //<<--Personalized service key 6.
        private const int KEY_ARG7 = 4;             //<<--Personalized service key 7.
        private const int KEY_ARG8 = 5;             //<<--Personalized service key 8.
        private const int KEY_ARG9 = 6;             //<<--Personalized service key 9.
        private const int KEY_ARG0 = 7;             //<<--Personalized service key 0.
        private const int PCS_OUT = 57;             //<<--Outside party no.
        private const int PCS_OUT1 = 0;             //<<--Outside party no.1.
        private const int PCS_OUT2 = 1;             //<<--Outside party no.2.
        private const int PCS_OUT3 = 2;             //<<--Outside party no.3.
        private const int PCS_OUT4 = 3;             //<<--Outside party no.4.
        private const int USER_NAME = 49;			//<<--Email User Name.
        private const int EMAIL_ADR = 50;			//<<--Email Address.
        private const int PHN_NUM = 12;				//<<--Telephone Number.
        private const int RTRY_CNT = 13;			//<<--Number of Retries.
        private const int BUSY_DLY = 14;			//<<--Busy Delay.
        private const int NOANS_DLY = 15;			//<<--No Answer Delay.
        private const string ERR_SIGN = " *";		//<<--Error label.
        private const string TRUE = "1";			//<<--True.
        private const string FALSE = "0";			//<<--False.
        private const string SEPARATOR = ",";		//<<--Separator of the time.
        private const int WIDTH_12H = 70;			//<<--Width when culture ( time pattern ) is 12h.
        private const int WIDTH_24H = 52;			//<<--Width when culture ( time pattern ) is 24h.
        private const int MAX_HOUR = 99;			//<<--Maximum hour.
        private const int MAX_MINUTE = 59;			//<<--Maximum minute.
        private const int MAX_TIME_HOUR = 23;		//<<--Max value for hour of Time component.
        private const int MAX_TIME_MINUTE = 59;		//<<--Max value for minute of Time component.
        private const int MIN_TIME_HOUR = 0;		//<<--Min value for hour of Time component.
        private const int MIN_TIME_MINUTE = 0;		//<<--Min value for minute of Time component.
        private const int OPTION_MARGIN = 10;       //<<--Option margin 10 px.
        
        #endregion
        
        #region Variables

        private IContainer components;
        private Label lblTitle;                     //<<--Panel title.
        private Panel pnlLogonSecurity;             //<<--Logon security panel.
        private TextBox txtMbxNo;                   //<<--Mailbox number textbox.
        private Label lblMbxNo;                     //<<--Mailbox number label.
        private TextBox txtVerifyPassword;          //<<--Verify password textbox.
        private Label lblVerifyPassword;            //<<--Verify password label.
        private TextBox txtNewPassword;             //<<--New password textbox.
        private Label lblNewPassword;               //<<--New password label.
        private Button btnChangePassword;           //<<--Change password button.
        private Button btnOK;                       //<<--OK button.
        private Button btnCancel;                   //<<--Cancel button.
        private TabControl tabIncompleteCallHandling;
        private TabPage tabNoAnswer;                //<<--No answer tab.
        private CheckBox chkPageOwnerA;             //<<--Page owner checkbox.
        private CheckBox chkTransferExtA;           //<<--Transfer to another extension checkbox.
        private CheckBox chkLeaveMessageA;          //<<--Leave a voice message checkbox.
        private TabPage tabBusy;                    //<<--Busy Line tab.
        private CheckBox chkTransferCustomA;        //<<--Use personalized service recording checkbox.
        private CheckBox chkReturnTopA;             //<<--Return to the welcome message incoming checkbox.
        private CheckBox chkTransferOperatorA;      //<<--Transfer to operator checkbox.
        private CheckBox chkNotifyOwnerA;           //<<--Notify owner checkbox.
        private Label lblServiceNoA;                //<<--Personalized service number label.
        private Label lblRangeA;                    //<<--Personalized service range label.
        private TextBox txtServiceNoA;              //<<--Personalized service number textbox.
        private Label lblRangeB;                    //<<--Personalized service range label.
        private TextBox txtServiceNoB;              //<<--Personalized service number textbox.
        private Label lblServiceNoB;                //<<--Personalized service number label.
        private CheckBox chkTransferCustomB;        //<<--Use personalized service recording checkbox.
        private CheckBox chkReturnTopB;             //<<--Return to the welcome message incoming checkbox.
        private CheckBox chkTransferOperatorB;      //<<--Transfer to the operator checkbox.
        private CheckBox chkNotifyOwnerB;           //<<--Notify owner checkbox.
        private CheckBox chkPageOwnerB;             //<<--Page owner checkbox.
        private CheckBox chkTransferExtB;           //<<--Transfer to another extension checkbox.
        private CheckBox chkLeaveMessageB;          //<<--Leave a voice message checkbox.
        private Panel pnlNotificationParameters;    //<<--Notification panel parameters.
        private RadioButton rdNo;                   //<<--No no-answer dial auto retry radio button.
        private RadioButton rdYes;                  //<<--Yes no-answer dial auto retry radio button.
        private RadioButton rdDisable;              //<<--Disable global notification radio button.
        private RadioButton rdEnable;               //<<--Enable global notification radio button.
        private Panel pnlNotification;              //<<--Notification panel.
        private ComboBox cmbCallbackMode;           //<<--Callback mode combobox.
        private TabControl tabDevice;               //<<--Device tabs.
        private TabPage tabDevice1;                 //<<--Device tab.
        private GroupBox grpTimer;
        private Label lblInterval3;                 //<<--3rd interval label.
        private Label lblInterval2;                 //<<--2nd interval label.
        private TextBox txtInterval3;               //<<--3rd interval textbox.
        private TextBox txtInterval2;               //<<--2nd interval textbox.
        private TextBox txtInterval1;               //<<--1st interval textbox.
        private TextBox txtStartDelay;              //<<--Start delay textbox.
        private Label lblInterval1;                 //<<--1st interval label.
        private Label lblStartDelay;                //<<--Start delay label.
        private Panel pnlAutoForwarding;            //<<--Auto forwarding panel.
        private RadioButton rdActiveNo;             //<<--Auto forwarding is not being used radio button.
        private RadioButton rdActiveYes;            //<<--Auto forwarding is being used radio button.
        private Panel pnlEmailOptions;              //<<--Email options panel.
        private RadioButton rdEmailDisable;         //<<--Email disable radio button.
        private RadioButton rdEmailEnable;          //<<--Email enable radio button.
        private Panel pnlIsActive;                  //<<--Panel that contains the IsActive elements.
        private RadioButton rdCopy;                 //<<--Copy radio button.
        private RadioButton rdMove;                 //<<--Move radio button.
        private Label lblDelayTime;                 //<<--Delay time label.
        private TextBox txtAFMbxNo;                 //<<--Retransfer mailbox number textbox.
        private Panel pnlEmailEnable;               //<<--Email enable panel.
        private GroupBox grpEmailSchedule;
        private TabControl tabEmailSchedule;        //<<--Email schedule tabs.
        private TabPage tabEmailSun;                //<<--Email schedule sunday tab.
        private RadioButton rdVoiceDisable;         //<<--Attached voice disable radio button.
        private RadioButton rdVoiceEnable;          //<<--Attached voice enable radio button.
        private TextBox txtEmailAdd;                //<<--Email address textbox.
        private Label lblEmailAdd;                  //<<--Email address label.
        private TextBox txtUsername;                //<<--Username textbox.
        private Label lblUsername;                  //<<--Username label.
        private ComboBox cmbNoInput;                //<<--Personal Custom service.
        private GroupBox grpKeyAssignment;
        private Label lblNotes;
        private Label lblInfoIcon;
        private ComboBox cmbOpKey0;                 //<<--Operation mode key = 0.
        private Label lblKey;
        private Label lblOperation;
        private Label lblValue;
        private Label lblKey3;
        private Label lblKey4;
        private Label lblKey5;
        private Label lblKey6;
        private Label lblKey7;
        private Label lblKey8;
        private Label lblKey9;
        private Label lblKey0;
        private ComboBox cmbOpKey3;                 //<<--Operation mode key = 3.
        private ComboBox cmbOpKey4;                 //<<--Operation mode key = 4.
        private ComboBox cmbOpKey5;                 //<<--Operation mode key = 5.
        private ComboBox cmbOpKey6;                 //<<--Operation mode key = 6.
        private ComboBox cmbOpKey7;                 //<<--Operation mode key = 7.
        private ComboBox cmbOpKey8;                 //<<--Operation mode key = 8.
        private ComboBox cmbOpKey9;                 //<<--Operation mode key = 9.
        private ComboBox cmbValKey3;                //<<--Operation mode value = 3.
        private ComboBox cmbValKey4;                //<<--Operation mode value = 4.
        private GroupBox grpOutsideNumbers;
        private TextBox txtOutNo4;                  //<<--Outside number 4 textbox.
        private Label lblOutNo4;                    //<<--Outside number 4 label.
        private TextBox txtOutNo3;                  //<<--Outside number 3 textbox.
        private Label lblOutNo3;                    //<<--Outside number 3 label.
        private TextBox txtOutNo2;                  //<<--Outside number 2 textbox.
        private Label lblOutNo2;                    //<<--Outside number 2 label.
        private TextBox txtOutNo1;                  //<<--Outside number 1 textbox.
        private Label lblOutNo1;                    //<<--Outside number 1 label.
        private Panel pnlPersonalCustomService;     //<<--Personal Custom service panel.
        private ComboBox cmbValKey6;                //<<--Operation mode value = 6.
        private ComboBox cmbValKey5;                //<<--Operation mode value = 5.
        private ComboBox cmbValKey7;                //<<--Operation mode value = 7.
        private ComboBox cmbValKey8;                //<<--Operation mode value = 8.
        private ComboBox cmbValKey9;                //<<--Operation mode value = 9.
        private ComboBox cmbValKey0;                //<<--Operation mode value = 0.
        private TabPage tabEmailMon;                //<<--Email schedule monday tab.
        private TabPage tabEmailTue;                //<<--Email schedule tuesday tab.
        private TabPage tabEmailWed;                //<<--Email schedule wednesday tab.
        private TabPage tabEmailThu;                //<<--Email schedule thursday tab.
        private TabPage tabEmailFri;                //<<--Email schedule friday tab.
        private TabPage tabEmailSat;                //<<--Email schedule saturday tab.
        private TabPage tabDevice2;                 //<<--Device tab 2.
        private TabPage tabDevice3;                 //<<--Device tab 3.
        private CTimeUpDown tudDelay;               //<<--Custom control for delay time.
        private Panel pnlEmailSchedule;             //<<--Email schedule panel.
        private CTimeFrame tfEmail;                 //<<--Email time frame.
        private Panel pnlScheduled;                 //<<--Panel that contains the schedules elements.
        private CheckBox chkReversal;               //<<--Reversal checkbox.
        private Label lblEnd;                       //<<--End time label.
        private Label lblStart;                     //<<--Start time label.
        private Label lblTimeFrame;                 //<<--Time frame label.
        private CheckBox chkDelete;                 //<<--Delete checkbox.
        private RadioButton rdEmailScheduled;       //<<--Scheduled radio button.
        private RadioButton rdEmailAllDay;          //<<--All day radio button.
        private RadioButton rdEmailNotUse;          //<<--Not Use radio button.
        private Panel pnlDevice;                    //<<--Device parameters panel.
        private TabControl tabSchedule;             //<<--Schedule service tab.
        private TabPage tabScheduleSun;             //<<--Schedule Sunday tab.
        private Panel pnlSchedule;                  //<<--Schedule panel.
        private RadioButton rdBoth;                 //<<--Both radio button.
        private RadioButton rdOne;                  //<<--One radio button.
        private TabPage tabScheduleMon;             //<<--Schedule Monday tab.
        private TabPage tabScheduleTue;             //<<--Schedule Tuesday tab.
        private TabPage tabScheduleWed;             //<<--Schedule Wednesday tab.
        private TabPage tabScheduleThu;             //<<--Schedule Thursday tab.
        private TabPage tabScheduleFri;             //<<--Schedule Friday tab.
        private TabPage tabScheduleSat;             //<<--Schedule Saturday tab.
        private Panel pnlContinuous;                //<<--Panel that contains the continuous elements.
        private Label lblNoAnswerDelay;             //<<--No answer delay label.
        private Label lblBusyDelay;                 //<<--Busy delay label.
        private TextBox txtNoAnswerDelay;           //<<--No answer delay textbox.
        private TextBox txtBusyDelay;               //<<--Busy delay textbox.
        private TextBox txtRetries;                 //<<--Retries textbox.
        private TextBox txtDialNo;                  //<<--Dial number textbox.
        private Label lblRetries;                   //<<--Retries label.
        private Label lblDialNumber;                //<<--Dial number label.
        private ComboBox cmbDeviceType;             //<<--Device type combobox.
        private ComboBox cmbNotificationType;       //<<--Notification type combobox.
        private RadioButton rdScheduled;            //<<--Scheduled radio button.
        private RadioButton rdContinuously;         //<<--Continuously radio button.
        private RadioButton rdNotUse;               //<<--Not Use radio button.
        private GroupBox grpNoInput;
        private Label lblPersonalCustomService;
        private GroupBox grpSendEmail;
        private GroupBox grpUsername;
        private GroupBox grpEmailAdd;
        private GroupBox grpAttachVoice;
        private Label lblEmailOptions;
        private GroupBox grpActive;
        private GroupBox grpMbxNo;
        private GroupBox grpDelayTime;
        private Label lblAutoForwarding;
        private GroupBox grpForwardingMode;
        private GroupBox grpUseMode;
        private Panel pnlNotificationSchedule;      //<<--Notification schedule panel.
        private GroupBox grpNotificationType;
        private GroupBox grpDeviceType;
        private GroupBox grpWaitingLamp;
        private GroupBox grpDeviceNotification;
        private GroupBox grpCallbackMode;
        private Label lblNotificationParameters;
        private Panel pnlIncompleteCallHandling;
        private Label lblIncompleteCallHandling;
        private GroupBox grpPassword;
        private GroupBox grpLogoutTimer;
        private CheckBox chkAutoLogin;
        private ComboBox cmbLogoutTimer;
        private TreeView tvOptions;
        private CTimeUpDown dtStart;
        private CTimeUpDown dtEnd;
        private TableLayoutPanel tblKeyAssignment;
        private Label lblLogon;                     //<<--Logon label.
        private bool bSaveNotificationScheduleSettings;
        public static bool m_bIdleTimeOut = false;

        private Wrapper.API_errSetInfo m_ErrInfo;
        private Wrapper.MBTI m_StructMBTI;		//<<--MBTI structure.
        private Wrapper.MVPI m_StructMVPI;		//<<--MVPI structure.
        private int m_iSelectedDeviceIndex;
        private int m_iSelectedDayIndex;
        private int[] m_LastDayIndex;
        private bool m_bIsOk;
        private RadioButton rdNone;
        private Panel pnlTimeFrame;
        private CTimeUpDown dtEnd1;
        private CTimeUpDown dtStart1;
        private Panel pnlBoth;
        private CTimeUpDown dtEnd2;
        private CTimeUpDown dtStart2;
        private Label lblEnd2;
        private Label lblStart2;
        private Label lblTimeFrame2;
        private CTimeFrame tfNotification;          //<<--Notification time frame.
        private Label lblEnd1;
        private Label lblStart1;
        private Label lblTimeFrame1;
        private string[] m_Reversal;
        private Control m_ErrorLabel;               //<<--Label contains the error label.
        private Control m_ErrorInput;               //<<--Control contains the error input.
        private ComboBox[] m_CmbKeyOpe;             //<<--Contains the Operation mode combo box.
        private ComboBox[] m_CmbKeyArg;             //<<--Contains the Operation mode value combo box.
        private string[] m_OriginalSettings;        //<<--Contains original settings.

        #endregion
        
        #region Constructor

        /// <summary>
		/// Initializes a new instance of the <see cref="COption"/> class.
		/// </summary>
		public COption()
		{
            //<<--Debug Code-->>
            CTracer.WriteLine(GetType(), System.Reflection.MethodBase.GetCurrentMethod().Name + ":START");
            //<<--Debug Code-->>

            //Initialize and layout the components.
            this.InitializeComponent();
            // Cancel closes through btnCancel_Click alone: Mono closes a dialog as soon as a
            // button sets its DialogResult, and the handler's Close would ask W000003 again.
            this.btnCancel.DialogResult = DialogResult.None;

            //Initialize control's language based on the English sentences.
            CLanguageHelper.InitializeLanguage(this);

            //Resize some component to accomodate the length of their text.
			InitializeControl();			

			//Initialize schedule tabs.
			m_LastDayIndex = new Int32[3];

            //Initialize reversal string.
            m_Reversal = new String[] {
                "0",
                "0",
                "0",
                "0",
                "0",
                "0",
                "0"
            };

			//Initialize the date time format for notification.
            String ltp = Thread.CurrentThread.CurrentCulture.DateTimeFormat.LongTimePattern;
            // Strips the seconds field from the culture's long time pattern so the time pickers
            // show only hours and minutes. A 12-hour pattern such as "h:mm:ss tt" becomes "h:mm",
            // and the AM/PM designator goes with the seconds, so every picker shows a plain hour
            // and minute.
            if (ltp.Contains(" tt"))
            {
                // The replacement includes " tt", so a 12-hour pattern loses its designator
                // together with the seconds. If a culture writes the designator in some other
                // position, ":ss tt" does not match and the pattern is left unchanged.
                ltp = ltp.Replace(":ss tt", "");
            }
            else
            {
                // A 24-hour pattern such as "HH:mm:ss" becomes "HH:mm". If the pattern has no
                // ":ss", it is used as it stands.
                ltp = ltp.Replace(":ss", "");
            }

            // All six time pickers share one format, so the notification and email time frames
            // always display times the same way.
            dtStart1.CustomFormat = ltp;
            dtEnd1.CustomFormat = ltp;
            dtStart2.CustomFormat = ltp;
            dtEnd2.CustomFormat = ltp;
            dtStart.CustomFormat = ltp;
            dtEnd.CustomFormat = ltp;

			//Setup notification time frame.
            tfNotification.Start1 = dtStart1;
            // The time frame works through these pickers. All four must be assigned before
            // SetDefaultTime, because it sets their values.
            tfNotification.End1 = dtEnd1;
            tfNotification.Start2 = dtStart2;
            tfNotification.End2 = dtEnd2;
            // This must come after the Start/End assignments above. Called earlier, it would have
            // no pickers to initialize.
            tfNotification.SetDefaultTime();

			//Setup rtry (Busy Delay, No Answer Delay, RetryDelay).
			tudDelay.SetMaxTime(MAX_HOUR, MAX_MINUTE);

			//Setup email time frame.
            tfEmail.Start1 = dtStart;
            // The email frame uses only the first start/end pair. No second pair is assigned here.
            tfEmail.End1 = dtEnd;
            // This must follow the Start1/End1 assignments for the same reason as the notification
            // frame.
            tfEmail.SetDefaultTime();

            //Initilize key combobox.
            m_CmbKeyOpe = new ComboBox[] {
                cmbOpKey3,
                cmbOpKey4,
                cmbOpKey5,
                cmbOpKey6,
                cmbOpKey7,
                cmbOpKey8,
                cmbOpKey9,
                cmbOpKey0
            };

            //Initilize arg combobox.
            m_CmbKeyArg = new ComboBox[] {
                cmbValKey3,
                cmbValKey4,
                cmbValKey5,
                cmbValKey6,
                cmbValKey7,
                cmbValKey8,
                cmbValKey9,
                cmbValKey0
            };

            //<<--Debug Code-->>
            CTracer.WriteLine(GetType(), System.Reflection.MethodBase.GetCurrentMethod().Name + ":END");
            //<<--Debug Code-->>
        }

        #endregion

        #region Helper methods
        
        /// <summary>
        /// Lays out controls whose size depends on the translated text. The constructor calls this
        /// after CLanguageHelper.InitializeLanguage, so widths are measured on the final strings.
        /// </summary>
        private void InitializeControl()
		{
            //<<--Debug Code-->>
            CTracer.WriteLine(GetType(), System.Reflection.MethodBase.GetCurrentMethod().Name + ":START");
            //<<--Debug Code-->>

			SuspendLayout();

            //Flow Layout.
            CLayoutManager.FlowLayout(new Control[] { lblServiceNoA, txtServiceNoA, lblRangeA });
            // Places each service-number label, textbox and range label in a row, so that longer
            // translated labels push the textbox and range to the right.
            CLayoutManager.FlowLayout(new Control[] { lblServiceNoB, txtServiceNoB, lblRangeB });

            // Sizes the change-password button on its own, apart from the OK/Cancel pair.
            CLayoutManager.SetWidth(new Control[] { btnChangePassword });

            //Force all buttons with same width.
            CLayoutManager.SetWidth(new Control[] { btnOK, btnCancel });

            //Set buttons position.
            btnCancel.Left = ClientRectangle.Width - OPTION_MARGIN - btnCancel.Width;
            // Anchors the buttons to the bottom-right corner. Cancel sits OPTION_MARGIN (10 px)
            // from the right edge, and OK sits 5 px to its left. For example, with a 500 px client
            // width and 75 px buttons, Cancel.Left is 415 and OK.Left is 335.
            btnOK.Left = btnCancel.Left - 5 - btnOK.Width;
            // The buttons sit OPTION_MARGIN from the bottom edge. OnPaint draws its separator line
            // relative to btnOK.Top, so moving the buttons moves the line too.
            btnOK.Top = ClientRectangle.Height - OPTION_MARGIN - btnOK.Height;
            // Cancel shares OK's row. This must come after btnOK.Top is set.
            btnCancel.Top = btnOK.Top;

			// The layout was suspended during the moves above. ResumeLayout(false) followed by
			// PerformLayout applies it in a single pass.
			ResumeLayout(false);
			PerformLayout();

            //<<--Debug Code-->>
            CTracer.WriteLine(GetType(), System.Reflection.MethodBase.GetCurrentMethod().Name + ":END");
            //<<--Debug Code-->>
        }
        
        /// <summary>
        /// Called when [paint].
        /// </summary>
        /// <param name="e">The <see cref="System.Windows.Forms.PaintEventArgs"/> instance containing the event data.</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            //<<--Debug Code-->>
            CTracer.WriteLine(GetType(), System.Reflection.MethodBase.GetCurrentMethod().Name + ":START");
            //<<--Debug Code-->>

            Graphics g = CreateGraphics();
            // Draws a two-tone separator, dark gray with light gray one pixel below it. It sits 12
            // px above the OK button and spans the client width inside the margins. The y++ in the
            // first call moves the second line down one pixel.
            Pen p = new Pen(Color.DarkGray);
            // For example, with btnOK.Top at 400 the dark line is drawn at y = 388 and the light
            // line at y = 389.
            int y = btnOK.Top - OPTION_MARGIN - 2;
            g.DrawLine(p, OPTION_MARGIN, y, ClientRectangle.Width - OPTION_MARGIN - 1, y++);
            // The first Pen is replaced without being disposed. Only the second Pen is released by
            // the Dispose call below.
            p = new Pen(Color.LightGray);
            g.DrawLine(p, OPTION_MARGIN, y, ClientRectangle.Width - OPTION_MARGIN - 1, y);
            // The Graphics here comes from CreateGraphics rather than from e.Graphics, so it must
            // be disposed here.
            p.Dispose();
            g.Dispose();

            // The base OnPaint runs after the lines are drawn, so Paint event subscribers draw on
            // top of them.
            base.OnPaint(e);

            //<<--Debug Code-->>
            CTracer.WriteLine(GetType(), System.Reflection.MethodBase.GetCurrentMethod().Name + ":END");
            //<<--Debug Code-->>
        }

		/// <summary>
		/// Hides every option page. Showing a single page presumably goes through this method
		/// first, so that only one page is ever visible.
		/// </summary>
		private void HidePanels()
		{
            //<<--Debug Code-->>
            CTracer.WriteLine(GetType(), System.Reflection.MethodBase.GetCurrentMethod().Name + ":START");
            //<<--Debug Code-->>
			
			pnlLogonSecurity.Visible = false;
			pnlIncompleteCallHandling.Visible = false;
			pnlNotificationParameters.Visible = false;
			pnlNotificationSchedule.Visible = false;
			pnlAutoForwarding.Visible = false;
			pnlEmailOptions.Visible = false;
			pnlPersonalCustomService.Visible = false;

            //<<--Debug Code-->>
            CTracer.WriteLine(GetType(), System.Reflection.MethodBase.GetCurrentMethod().Name + ":END");
            //<<--Debug Code-->>
		}

		#endregion

        #region Event handlers

		/// <summary>
		/// Loads the working copy of the owner's structures and fills every page from it. Owner
		/// must be a CVMA, or the casts here throw.
		/// </summary>
		private void Option_Load(object sender, EventArgs e)
		{
            //<<--Debug Code-->>
            CTracer.WriteLine(GetType(), System.Reflection.MethodBase.GetCurrentMethod().Name + ":START");
            //<<--Debug Code-->>

			Wrapper.StructComparer structComparer;
			
			//Copy structure.
            structComparer = new Wrapper.StructComparer();
            // MBTI is copied through StructComparer, so edits in this dialog do not touch the
            // owner's structure until it is saved. MVPI is only assigned, because it holds the
            // system limits and is only read here.
            m_StructMBTI = structComparer.copyMBTI(((CVMA)(Owner)).StructMBTI);
			// This must come before LoadMailboxParametersSettings, which reads the limits from
			// m_StructMVPI.
			m_StructMVPI = ((CVMA)(Owner)).StructMVPI;

			//Initialize MBTI structure.
			InitMBTIStructure();

			//Update button controls.
			UpdateControls();
			
			//Load client settings.
			LoadClientSettings();

			//Load mailbox parameter settings
			LoadMailboxParametersSettings();
			
			//Load mailbox settings.
			LoadMailboxSettings();

			// The dialog starts in the not-confirmed state. Only the OK path is expected to set
			// this.
			m_bIsOk = false;
			
			//Select menu.
			if (((CVMA)(Owner)).OptionPage == null)
			{
                // With no requested page, the first tree node is shown.
                tvOptions.SelectedNode = tvOptions.Nodes[0];
			}
			else
			{
                //Select menu based from the requested page.
				tvOptions.SelectedNode = tvOptions.Nodes.Find(((CVMA)(Owner)).OptionPage, true)[0];
			}

			// This runs after the page is selected, so focus goes to a control on the page now
			// showing.
			SetFirstFocus();

            // Restores the default cursor. The caller may have set a wait cursor while the dialog
            // was loading.
            this.Cursor = Cursors.Default;

            //<<--Debug Code-->>
            CTracer.WriteLine(GetType(), System.Reflection.MethodBase.GetCurrentMethod().Name + ":END");
            //<<--Debug Code-->>
		}

        /// <summary>
        /// For each of the three notification devices that are not on a schedule (never used, or
        /// used continuously), resets the schedule start hours to NTF_NOUSE. The dialog's copy and
        /// the owner's structure both get the reset. As a result, comparing the two later does not
        /// report these stale schedule values as a change.
        /// </summary>
        private void InitMBTIStructure()
        {
            // The three devices correspond to the three device tabs.
            for (int i = 0; i < 3; ++i)
            {
                if ((m_StructMBTI.mwns.mpniArg[i].byUseMode == USE_NEVER) ||
                    (m_StructMBTI.mwns.mpniArg[i].byUseMode == USE_CONT))
                {
                    // The loop bound reuses BUSY_DLY (14) as the number of schedule entries. That
                    // covers two entries for each of the seven days, matching the two time frames.
                    for (int j = 0; j < BUSY_DLY; ++j)
                    {
                        // The owner's structure is written directly, not through a copy. The
                        // change is kept even if the dialog is cancelled.
                        m_StructMBTI.mwns.mpniArg[i].mtsArg[j].byNtfSHh = NTF_NOUSE;
                        ((CVMA)(Owner)).StructMBTI.mwns.mpniArg[i].mtsArg[j].byNtfSHh = NTF_NOUSE;
                    }
                }
            }
        }

		/// <summary>
		/// Enables or disables dependent controls from the current checkbox and radio button
		/// states. This runs before the settings load, so it is expected to run again when those
		/// states change.
		/// </summary>
		private void UpdateControls()
		{
            //<<--Debug Code-->>
            CTracer.WriteLine(GetType(), System.Reflection.MethodBase.GetCurrentMethod().Name + ":START");
            //<<--Debug Code-->>
			
			//Enable personalized service number according to the 
			//checkbox (use personalized service recording)			
			txtServiceNoA.Enabled = chkTransferCustomA.Checked;
			// The service-number box can be edited only while "use personalized service recording"
			// is checked.
			txtServiceNoB.Enabled = chkTransferCustomB.Checked;
			
			//Enable device parameters according to the radio button (continuously  / scheduled).
			pnlContinuous.Enabled = rdContinuously.Checked | rdScheduled.Checked;
			
			//Enable schedule tab according to the radio button (scheduled).
			tabSchedule.Enabled = rdScheduled.Checked;
			
			//Enable time frame according to the radio button (both).
			tfNotification.IsBoth = rdBoth.Checked;
			
			//Enable panel and control with regards to the Forwarding active parameters.
			pnlIsActive.Enabled = rdActiveYes.Checked;

			//Enable panel that contains the attached voice, username, and email address.
			//The panel will hide or show per the radio button option.
			pnlEmailEnable.Enabled = rdEmailEnable.Checked;
			
			//Enable schedules panel.
			pnlScheduled.Enabled = rdEmailScheduled.Checked;
			
			//Enable time frame.
			tfEmail.Enabled = !rdEmailNotUse.Checked;
			//Enable delete checkbox.
			chkDelete.Enabled = !rdEmailNotUse.Checked;

            //<<--Debug Code-->>
            CTracer.WriteLine(GetType(), System.Reflection.MethodBase.GetCurrentMethod().Name + ":END");
            //<<--Debug Code-->>
		}

		/// <summary>
		/// Appends the system limits to the labels, for example "Retries [1-9]". The labels are
		/// appended, not replaced, so calling this twice would show the range twice.
		/// </summary>
		private void LoadMailboxParametersSettings()
		{
            //<<--Debug Code-->>
            CTracer.WriteLine(GetType(), System.Reflection.MethodBase.GetCurrentMethod().Name + ":START");
            //<<--Debug Code-->>

			//Displays the Mailbox parameters.
			//Maximum mailbox length.
			txtAFMbxNo.MaxLength = Convert.ToInt16(m_StructMVPI.byMaxMbxLeng);

			//Minimum & Maximum number of retries.
            this.lblRetries.Text = lblRetries.Text + " [" + 
				m_StructMVPI.byMinNtfRtry.ToString() + "-" + 
				m_StructMVPI.byMaxNtfRtry.ToString() + "]";
			// The delay ranges are in minutes. The unit word is translated through
			// CLanguageHelper.
			this.lblNoAnswerDelay.Text = lblNoAnswerDelay.Text + " [" +
				m_StructMVPI.byMinNtfNoAnsDly.ToString() + "-" +
				m_StructMVPI.byMaxNtfNoAnsDly.ToString() + " " + CLanguageHelper.GetText("minutes") + "]";
			// Same format as the no-answer delay label, using the busy-delay limits.
			this.lblBusyDelay.Text = lblBusyDelay.Text + " [" +
				m_StructMVPI.byMinNtfBusyDly.ToString() + "-" +
				m_StructMVPI.byMaxNtfBusyDly.ToString() + " " + CLanguageHelper.GetText("minutes") + "]";

            //<<--Debug Code-->>
            CTracer.WriteLine(GetType(), System.Reflection.MethodBase.GetCurrentMethod().Name + ":END");
            //<<--Debug Code-->>
		}

        /// <summary>
        /// Fills every page from m_StructMBTI. Its flag bytes are unpacked bit by bit. BitArray
        /// puts bit 0 at the least significant bit, so for example icptNA = 0x81 checks "leave
        /// message" (bit 0) and "use personalized service" (bit 7).
        /// </summary>
        private void LoadMailboxSettings()
        {
            //<<--Debug Code-->>
            CTracer.WriteLine(GetType(), System.Reflection.MethodBase.GetCurrentMethod().Name + ":START");
            //<<--Debug Code-->>

            //Displays the Mailbox settings.
            BitArray bitArray = new BitArray(new Byte[] { m_StructMBTI.icptNA });
            // The mailbox address is stored as bytes and shown as hex digits.
            txtMbxNo.Text = CCommon.GetHex(m_StructMBTI.byMbxAdr);
            // Bit 6 of icptNA is not mapped to any checkbox here.
            chkLeaveMessageA.Checked = bitArray[0];
            chkTransferExtA.Checked = bitArray[1];
            chkPageOwnerA.Checked = bitArray[2];
            chkNotifyOwnerA.Checked = bitArray[3];
            chkTransferOperatorA.Checked = bitArray[4];
            chkReturnTopA.Checked = bitArray[5];
            // Bit 7 drives both this checkbox and whether the service number below is shown.
            chkTransferCustomA.Checked = bitArray[7];

            // 255 marks "no number" and shows as empty. Any other value is stored zero-based and
            // shown one-based. For example, a stored 0 is displayed as "1".
            if (chkTransferCustomA.Checked)
                txtServiceNoA.Text = (m_StructMBTI.byIhTrsCstmNo[0] == 255) ? string.Empty : (Convert.ToInt16(m_StructMBTI.byIhTrsCstmNo[0]) + 1).ToString();

            // The busy-line flags use the same bit layout as the no-answer flags above. Again, bit
            // 6 is not mapped.
            bitArray = new BitArray(new Byte[] { m_StructMBTI.icptBsy });
            chkLeaveMessageB.Checked = bitArray[0];
            chkTransferExtB.Checked = bitArray[1];
            chkPageOwnerB.Checked = bitArray[2];
            chkNotifyOwnerB.Checked = bitArray[3];
            chkTransferOperatorB.Checked = bitArray[4];
            chkReturnTopB.Checked = bitArray[5];
            chkTransferCustomB.Checked = bitArray[7];

            // The service number is shown only when bit 7 is set. Otherwise the box keeps whatever
            // text it already had.
            if (chkTransferCustomB.Checked)
                txtServiceNoB.Text = (m_StructMBTI.byIhTrsCstmNo[1] == 255) ? string.Empty : (Convert.ToInt16(m_StructMBTI.byIhTrsCstmNo[1]) + 1).ToString();

            // This BitArray is built but not read. The bits of ntflg are tested through
            // CCommon.GetBit instead.
            bitArray = new BitArray(new Byte[] { m_StructMBTI.mwns.ntflg });
            // Bit 0 of ntflg is the global notification enable.
            if (CCommon.GetBit(m_StructMBTI.mwns.ntflg, 0))
                rdEnable.Checked = true;
            else
                rdDisable.Checked = true;

            // Bit 2 of ntflg is the no-answer dial auto retry.
            if (CCommon.GetBit(m_StructMBTI.mwns.ntflg, 2))
                rdYes.Checked = true;
            else
                rdNo.Checked = true;

            // The combo index is taken from the stored byte. byPagCallNo must stay within the
            // combo's items.
            SetSelectedIndex(cmbCallbackMode, m_StructMBTI.mwns.byPagCallNo);

            // For each timer, 255 means "not set" and shows as an empty box. Any other byte is
            // shown as its decimal value.
            txtStartDelay.Text = (m_StructMBTI.mwns.byDevNtfTimer[0] == 255) ? string.Empty : Convert.ToInt16(m_StructMBTI.mwns.byDevNtfTimer[0]).ToString();
            // byDevNtfTimer holds the start delay followed by three intervals, at indexes 0 to 3.
            txtInterval1.Text = (m_StructMBTI.mwns.byDevNtfTimer[1] == 255) ? string.Empty : Convert.ToInt16(m_StructMBTI.mwns.byDevNtfTimer[1]).ToString();
            txtInterval2.Text = (m_StructMBTI.mwns.byDevNtfTimer[2] == 255) ? string.Empty : Convert.ToInt16(m_StructMBTI.mwns.byDevNtfTimer[2]).ToString();
            txtInterval3.Text = (m_StructMBTI.mwns.byDevNtfTimer[3] == 255) ? string.Empty : Convert.ToInt16(m_StructMBTI.mwns.byDevNtfTimer[3]).ToString();

            // The per-device settings load after the shared timers and before the auto-forwarding
            // page.
            LoadDeviceSettings();

            // Any auto-forward flag other than 0 or 1 leaves both radio buttons as they were.
            short val = Convert.ToInt16(m_StructMBTI.atfw.byAFwdFlg);

            if (val == 0)
                rdActiveNo.Checked = true;
            else if (val == 1)
                rdActiveYes.Checked = true;

            // The forwarding mailbox is shown in hex, like the owner's mailbox number.
            txtAFMbxNo.Text = CCommon.GetHex(m_StructMBTI.atfw.byAFwdMbxAdr);
            // The delay is shown in hours and minutes. The constructor limits the control to
            // 99:59.
            tudDelay.SetTime(m_StructMBTI.atfw.wAFwdDlyTm);
            // The mode flag is 0 for move and 1 for copy. Any other value leaves both buttons
            // unchanged.
            val = Convert.ToInt16(m_StructMBTI.atfw.byAFwdMdFlg);

            if (val == 0)
                rdMove.Checked = true;
            else if (val == 1)
                rdCopy.Checked = true;

            // Bit 1 of btSendAtcVFil is "attach voice file". Bit 0 is "send e-mail" and is applied
            // further down.
            bitArray = new BitArray(new Byte[] { m_StructMBTI.emopinf.btSendAtcVFil });
            rdVoiceEnable.Checked = bitArray[1];
            rdVoiceDisable.Checked = !bitArray[1];

            // The byte arrays holding the user name and the address are converted to text by
            // CCommon.GetString.
            txtUsername.Text = CCommon.GetString(m_StructMBTI.emopinf.byUname);
            txtEmailAdd.Text = CCommon.GetString(m_StructMBTI.emopinf.byEmailadr);

            // The schedule loads before the enable radio buttons are set. Any handler that runs
            // when those buttons change then sees the schedule controls already filled.
            LoadEmailScheduleSettings();

            // Bit 0 is read from the same btSendAtcVFil byte that supplied the voice-file bit.
            rdEmailEnable.Checked = bitArray[0];
            rdEmailDisable.Checked = !bitArray[0];

            // byToutOpe selects the no-input action of the personalized menu. It must be a valid
            // index for cmbNoInput.
            SetSelectedIndex(cmbNoInput, m_StructMBTI.pcussrv.byToutOpe);

            // The key assignments load before the outside numbers.
            LoadKeyAssignment();

            // byPCSOutDial holds four outside numbers of 16 bytes each, at offsets 0, 16, 32 and
            // 48. Each is read as hex and passed through HexToSign for display.
            txtOutNo1.Text = HexToSign(CCommon.GetHex(m_StructMBTI.pcussrv.byPCSOutDial, 0, 16));
            txtOutNo2.Text = HexToSign(CCommon.GetHex(m_StructMBTI.pcussrv.byPCSOutDial, 16, 16));
            txtOutNo3.Text = HexToSign(CCommon.GetHex(m_StructMBTI.pcussrv.byPCSOutDial, 32, 16));
            txtOutNo4.Text = HexToSign(CCommon.GetHex(m_StructMBTI.pcussrv.byPCSOutDial, 48, 16));

            //<<--Debug Code-->>
            CTracer.WriteLine(GetType(), System.Reflection.MethodBase.GetCurrentMethod().Name + ":END");
            //<<--Debug Code-->>
        }

        #endregion
    }
}
