/*
 * Mirrors native structures field by field so the interop marshaler can copy them to and from
 * unmanaged memory. Each type uses sequential layout with fixed inline arrays, and larger records
 * nest smaller ones: MBTI embeds MWNS, ATFW, PCUSSRV, RCLLFWDCO, AUTL, EMOP and PLT, and PSMFI
 * embeds MKYI and the PS_MSGI union. Text and numbers travel as raw SJIS, ASCII or BCD bytes, and
 * nothing here converts them. Sizes and order must match the native side exactly, so adding,
 * removing, reordering or resizing any field, or changing a DefineConstant size, shifts every
 * later offset.
 */
using System;
using System.Runtime.InteropServices;


//役割：API構造体定義
namespace Wrapper
{
    //Byte配列　ランダムアクセスメモリ
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct MBTI
    {
        /// <summary>
        /// Every ByValArray field is stored inline with exactly SizeConst elements. A
        /// default-constructed struct holds null references, so callers must allocate each array at
        /// its declared length, and a shorter array makes marshaling to native code throw.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] byMbxAdr;    // BCD 2chaCode
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] byExtnNo;    // BCD 2chaCode
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public byte[] byOwnSpelF;    // SJIS 
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public byte[] byOwnSpelL;    // SJIS 
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] byMbxPass;   // BCD 2chaCode
        public byte byCosNo;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] byCovExtn;   // BCD 2chaCode
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] byItvwAdr;   // BCD 2chaCode
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
        public byte[] byItvwLeng;    // BCD 2chaCode
        public byte mbxflg;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public byte[] byExtnSeq;   // BCD 2chaCode
        public byte byCtNoAnsTm;
        public byte clltrf;
        public byte byCtTrsCstmNo;
        public byte icptNA;
        public byte icptBsy;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public byte[] byIhTrsDial;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        public byte[] byIhTrsCstmNo;
        /// <summary>
        /// MWNS takes 288 bytes with no padding: 2 single bytes, three 94-byte MPNI entries (1 + 32
        /// + 5 + 14 four-byte MTS), and a 4-byte timer array.
        /// </summary>
        public MWNS mwns;
        public byte byEmdflg;
        public byte byExtPrmpt;
        /// <summary>
        /// ATFW contains a UInt16, so the marshaler aligns this member to an even offset and may
        /// insert a hidden padding byte before it.
        /// </summary>
        public ATFW atfw;
        public PCUSSRV pcussrv;
        public RCLLFWDCO rcllfwdco;
        public AUTL autlinf;
        public EMOP emopinf;
        /// <summary>
        /// The dummy fields carry no data but hold their bytes in the layout; dropping or resizing
        /// them changes the struct size the native side expects.
        /// </summary>
        public byte byDummy1;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] byDummy2;
        /// <summary>
        /// PLT also starts with a UInt16, so it is aligned to an even offset; it occupies 778 bytes
        /// (2 + 4 × 194).
        /// </summary>
        public PLT plt;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] byDummy3;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 84)]
        public byte[] byDummy;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct MELI
    {
        /// <summary>
        /// The mel array is always marshaled at its full 1024 slots whatever wTotal says.
        /// </summary>
        public UInt16 wTotal;    // ０〜１０２４
        /// <summary>
        /// Each MEL is 48 bytes, so this array alone is 49,152 bytes and the whole MELI 49,154; no
        /// padding follows wTotal because MEL is byte-aligned.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1024)]
        public MEL[] mel;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct MEL
    {
        /// <summary>
        /// MEL repeats the first four MBTI fields with the same sizes, so an entry matches the 48
        /// leading bytes of a full MBTI record.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] byMbxAdr;    // BCD 2chaCode
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] byExtnNo;    // BCD 2chaCode
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public byte[] byOwnSpelF;    // SJIS 
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public byte[] byOwnSpelL;    // SJIS 
    }

    //Byte配列　ランダムアクセスメモリ
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct MVPI
    {
        public Byte byMinMbxLeng;    // 同上(４〜１０)
        public Byte byMaxMbxLeng;    // 同上(４〜１０)
        public Byte byMinExtLeng;     // ５〜１５の数値
        public Byte byMaxExtLeng;     // 同上(５〜１５)
        public Byte byMinNtfRtry;     // １〜５の数値
        public Byte byMaxNtfRtry;     // 同上(１〜５)
        public Byte byMinNtfNoAnsDly;     // １〜９９の数値
        public Byte byMaxNtfNoAnsDly;     // 同上(１〜９９)
        public Byte byMinNtfBusyDly;     // ０〜９９の数値
        public Byte byMaxNtfBusyDly;     // 同上(０〜９９)
        public UInt16 wVMAKpLgnTm;   // １〜９０の数値
        public Byte byMaxDtmfArgLeng;     // bytes of one key's argument in PCUSSRV.byKeyArg
        public Byte byMaxMbxPassLeng;     // BCD bytes of the mailbox password
        /// <summary>
        /// The ten single bytes put wVMAKpLgnTm at offset 10, already even, and the two limits
        /// after it sit at 12 and 13; byDummy then rounds MVPI to 16 bytes.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        public byte[] byDummy;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct MKYI
    {
        /// <summary>
        /// MKYI is 12 bytes, three UInt16 values then six byte-sized date and time parts, and it is
        /// the value passed to per-message calls of iAPI such as VMAPI_PlayMsg and VMAPI_DeleteMsg.
        /// </summary>
        public UInt16 wMsgKind;
        public UInt16 wNo;
        public UInt16 wMbxNo;
        public Byte byYY;     // ０〜９９（２０００〜２０９９）
        public Byte byMM;     // １〜１２
        public Byte byDD;     // １〜３１
        public Byte byHh;     // ０〜２３
        public Byte byMm;     // ０〜５９
        public Byte bySec;    // ０〜５９
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct PSMFI
    {
        public MKYI mkyiMsg;
        public Byte byRcvmKind;
        public Byte byMsgType;
        public Byte byRcvStat;
        public Byte byRetnYY;
        public Byte byRetnMM;
        public Byte byRetnDD;
        public Byte byRetnHh;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
        public byte[] byClIdNo;    // SJIS
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 41)]
        public byte[] byClName;    // SJIS
        /// <summary>
        /// mkyiMsg fills offsets 0 to 11, the seven single bytes 12 to 18, byClIdNo 19 to 28 and
        /// byClName 29 to 69; these 2 bytes bring the offset from 70 to 72, a multiple of 4, so
        /// dwBookMarkTm needs no hidden padding and psmsgi starts at 76, for 128 bytes in all.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        public byte[] byDummy;
        public UInt32 dwBookMarkTm;
        /// <summary>
        /// PS_MSGI carries no tag of its own, so nothing inside it says which of its four views
        /// holds the data.
        /// </summary>
        public PS_MSGI psmsgi;
    }

    [StructLayout(LayoutKind.Explicit, CharSet = CharSet.Auto)]
    public struct PS_MSGI
    {
        /// <summary>
        /// All four members start at offset 0 and share one 52-byte native region; in managed
        /// memory their byte[] fields overlap as well, so they refer to the same array object and
        /// assigning it through one view replaces it in all of them.
        /// </summary>
        [FieldOffset(0)]
        public PS_RCVMI rcvmi;
        [FieldOffset(0)]
        public PS_TRSMI trsmi;
        [FieldOffset(0)]
        public PS_BCSTI bcsti;
        [FieldOffset(0)]
        public PS_RCPTI rcpti;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct PS_RCVMI
    {
        /// <summary>
        /// Each view is one 52-byte block left undivided here, so any finer fields within it must
        /// be read from the raw bytes.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 52)]
        public byte[] bRCVMI;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct PS_TRSMI
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 52)]
        public byte[] bTRSMI;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct PS_BCSTI
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 52)]
        public byte[] bBCSTI;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct PS_RCPTI
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 52)]
        public byte[] bRCPTI;
    }

    //一覧表情報格納構造体
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct PLT
    {
        public UInt16 wTotal;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public PLI[] pliArg;
    }

    //個別フォーマット情報格納構造体
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct PLI
    {   
        /// <summary>
        /// PLI is 194 bytes (32 + 1 + 160 + 1); without the trailing byDummy it would be 193.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public byte[] byPLstName;    // SJIS
        public Byte byMembTotal;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 160)]
        public byte[] byMembAdr;    // BCD 2chaCode
        public Byte byDummy;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct EMOP
    {
        public Byte btSendAtcVFil;    // bit 0 send e-mail, bit 1 attach the voice file
        /// <summary>
        /// WEKCNT sets the length of both per-day arrays, so byAtcVfildels[i] and Emails[i] refer
        /// to the same day.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = DefineConstant.WEKCNT)]
        public byte[] byAtcVfildels;    // per day: 1 delete the message once sent
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = DefineConstant.USR_NM_LN)]
        public byte[] byUname;    // ASCII
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = DefineConstant.EMIL_ADR_LN)]
        public byte[] byEmailadr;    // ASCII
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = DefineConstant.WEKCNT)]
        public MTS[] Emails;    // per day: start hour 0xF0 all day, 0xFF not used
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct AUTL
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] ubyAutl;    //(Custom1, Custom2, Voice, Base, Exp, Ext)
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct RCLLFWDCO
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
        public byte[] byRFwdCTel1BCD;    // BCD 2chaCode
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
        public byte[] byRFwdCTel2BCD;    // BCD 2chaCode
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct PCUSSRV
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] byKeyOpe;    // BCD 2chaCode
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public byte[] byKeyArg;    // BCD 2chaCode
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        public byte[] byPCSOutDial;    // BCD 2chaCode
        public Byte byToutOpe;
        public Byte byDummy;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct PS_EDI
    {
        /// <summary>
        /// PS_EDI is 20 bytes: the UInt32 at offset 0 leaves the 16-byte dial array at offset 4
        /// with no padding.
        /// </summary>
        public UInt32 dwNmRecTm;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public byte[] byEmdDialBCD;    // BCD 2chaCode
    }

    //Byte配列　ランダムアクセスメモリ
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct MWNS
    {
        public Byte ntflg;
        public Byte byPagCallNo;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public MPNI[] mpniArg;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] byDevNtfTimer;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct MPNI
    {
        public Byte byNtfTyp;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public byte[] byPhnNum;    // BCD 2chaCode
        public Byte byPhnMode;
        public Byte byUseMode;
        public Byte byRtryCnt;
        public Byte byBusyDlyTm;
        public Byte byNoAnsDlyTm;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 14)]
        public MTS[] mtsArg;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct MTS
    {
        public Byte byNtfSHh;
        public Byte byNtfSMm;
        public Byte byNtfEHh;
        public Byte byNtfEMm;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct ATFW
    {
        public Byte byAFwdFlg;    // 0 inactive, 1 active
        /// <summary>
        /// With byAFwdFlg ahead of this array, the marshaler pads one byte before wAFwdDlyTm
        /// whenever 1 + BCD_MBX is odd, and the native header must agree.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = DefineConstant.BCD_MBX)]
        public byte[] byAFwdMbxAdr;    // BCD 2chaCode
        public UInt16 wAFwdDlyTm;    // minutes
        public Byte byAFwdMdFlg;    // 0 move, 1 copy
    }

    //音声配置時翻訳情報格納用構造体　　Byte配列　ランダムアクセスメモリ
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct SNDINFO
    {
        /// <summary>
        /// CharSet.Ansi here, unlike Auto elsewhere, makes no difference, because the struct holds
        /// only a byte array, which the marshaler copies byte for byte.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public byte[] bSNDINFO;    // BCD 2chaCode
    }
}
