/*
 * Collects fixed sizes, field maximums, notification codes, return codes and port numbers used
 * across the wrapper. Each is a const, so its value is copied at compile time into every assembly
 * that uses it, and changing one means rebuilding those users too. Several sizes also fix byte
 * offsets elsewhere: SNDINFOSize, BCD_CLID_MAX and CLID_NAME_MAX decide where Data reads the
 * bRCPTI and bTRSMI fields.
 */
using System;
namespace Wrapper {

	/// <summary>
	/// This class defines the const values which are written in the API specifications.
	/// </summary>
	public class DefineConstant {

		//------------------------------------------------------------------------
		//	Structure Size
		//------------------------------------------------------------------------
		public const int 	MBTI_Size						= 1702;		// Mail-box setting Information size
		public const int 	MVPI_Size						= 16;		// Mail-box Vice number size

		//------------------------------------------------------------------------
		//	Mail-box Information Setting
		//------------------------------------------------------------------------
		/* CLID Max */
		public const int 	CLID_MAX						= 20;
		/// <summary>
		/// Each BCD_ length here and below is half its digit-count partner, matching StringToBCD's
		/// two digits per byte. For example, CLID_MAX 20 packs into 10 bytes, TELNO_MAX 32 into
		/// BCD_TELNO_MAX 16, PSS_MAX 16 into 8, and RFWDC_TELNO_MAX 24 into 12.
		/// </summary>
		public const int 	BCD_CLID_MAX					= 10;
		public const int 	CLID_NAME_DISP_MAX				= 41;
		public const int 	BCD_MBX							= 4;
		public const int 	PS_ENV_MAX						= 3;

		/* Max */
		public const int 	CLID_NAME_MAX					= 20;
		public const int 	TELNO_MAX						= 32;
		public const int 	BCD_TELNO_MAX					= 16;
		public const int 	BCD_EXTN						= 4;
		public const int 	NMSPEL_LEN						= 20;
		public const int 	PSS_MAX							= 16;
		public const int 	BCD_PSS_MAX						= 8;
		public const int 	ITVW_MAX						= 10;
		public const int 	SEQ_MAX							= 16;
		public const int 	IH_TRNS_DIAL_NUM				= 2;
		public const int 	IH_CSTM_NUM						= 2;
		public const int 	NTF_MAX							= 3;
		public const int 	DEV_NTF_TIM_MAX					= 4;
		public const int 	NTF_TIME_FRM_MAX				= 2;
		public const int 	WEKCNT							= 7;
		public const int 	PCS_KEYA_MAX					= 8;
		public const int 	BCD_ADR_AREA					= 4;
		public const int 	PCS_OUTDIAL_MAX					= 4;
		public const int 	USR_NM_LN						= 64;
		public const int 	EMIL_ADR_LN						= 128;
		public const int 	RFWDC_TELNO_MAX					= 24;
		public const int 	BCD_RFWDC_TELNO_MAX				= 12;
		public const int 	AT_LOGIN_CLID_MAX				= 2;
		public const int 	DSCR_LEN						= 32;
		public const int 	PLST_MEM_MAX					= 40;
		public const int 	PLST_MAX						= 4;

		/* 1024 */
		public const int 	MBX_MAX							= 1024;

		//		(VP)play_end(0x80010000)
		public const uint 	VP_PLAY_END						= 0x80010000;
		//		(VP)call_discon(0x80010003)
		public const uint 	VP_CALL_DISCON					= 0x80010003;
		//		(VP)ext_connect(0x80010004)
		public const uint 	VP_EXT_CONNECT					= 0x80010004;
		public const int 	API_MAX_IPADD					= 20;

		//------------------------------------------------------------------------
		//  VMAPI Return Code
		//------------------------------------------------------------------------
		/* File cancel */
		public const int 	APIERR_FILECANCEL				= 10616851;
        /// <summary>
        /// The notification port number is one above UMA_PORT_NUM.
        /// </summary>
        public const int UMA_PORT_NUM = 20000;
        public const int UMA_PORT_NOTIFY_NUM = 20001;

		//-- Return Value
		/* OK */
		public const int 	API_OK							= 0;

		/* NG */
		public const int 	API_NG							= -1;

		//***** TEAM_API Structure *****
		//--	MBTI	Mail-box Setting Information
		//--	MVPI	Mail-box Setting Vice Information
		public const int 	iSysVersion						= 48;	//Mail Box Version

		//--------------------
		//- API_warnInfo
		//--------------------
		public const int 	bCapacityWarn					= 1;

		//--------------------
		//- PS_MSGI
		//--------------------
		public const int 	PSMSGISize						= 52;

		//--------------------
		//- SNDINFO
		//--------------------
		public const int 	SNDINFOSize						= 20;

		//-------------------
		//- Return code
		//-------------------
		public const byte API_ERROR                         = (byte)'E';
		/// <summary>
		/// Both values are cast from characters, so a byte holding the ASCII letter 'E' or 'W'
		/// compares equal to them.
		/// </summary>
		public const byte API_WARNING                       = (byte)'W';

		/// <summary>
		/// Two distinct codes, 1 and 2, neither of which equals API_OK (0) or API_NG (-1).
		/// </summary>
		public const int DISCON_LAN = 1;
		public const int DISCON_RES = 2;
		//------------------------------------------------------------------------	
	}
}
