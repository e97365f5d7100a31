/*
 * Packs digit strings into BCD and reads fixed-offset fields out of the raw byte arrays inside
 * PS_RCVMI, PS_TRSMI, PS_BCSTI, PS_RCPTI and SNDINFO. Four-byte time fields go through
 * BitConverter.ToUInt32, so their byte order follows the running machine's endianness. In PS_TRSMI
 * the layout read here is bytes 0-3 and 4-7 as times, 8-19 as three 4-byte mailbox entries, 20 as
 * a count, then 21-30 and 31-50 as the next two fields. An SNDINFO block taken from PS_RCPTI can
 * be fed to psedi or bySndMbx.
 */
using System;

namespace Wrapper {
	/// <summary>
	/// This class contains all the logic used to set data structures accordingly. 
	/// </summary>
	public class Data {
        public Data() {}

        /// <summary>
        /// Writes two digits per byte with the first digit in the high nibble; a lone last digit
        /// gets 0xF in the low nibble, and bytes past the string are 0xFF. Example: "12345" with
        /// length 3 gives 0x12, 0x34, then 0x5F. Digits beyond 2 * iArrayLength are dropped, and
        /// characters are not checked, since each value is just its code minus '0'.
        /// </summary>
        public static byte[] StringToBCD (string data, int iArrayLength) {
            byte[] bcd = new byte[iArrayLength];
		    char []fromBCD = data.ToCharArray();
		    int iTmp = 0;

		    for(int i = 0; i < iArrayLength; i ++)
		    {
			    if(iTmp + 1 == fromBCD.Length)
			    {
				    bcd[i] = (byte)((fromBCD[iTmp] - '0') * 16 + 15);	
			    }
			    else if (iTmp + 1 > fromBCD.Length)
			    {
				    bcd[i] = (byte)0xFF;
			    }
			    else
			    {
				    bcd[i] = (byte)((fromBCD[iTmp] - '0') * 16 + 
							    (fromBCD[iTmp + 1] - '0'));	
			    }
			    iTmp += 2;
		    }
		    return bcd;
        }

        /// <summary>
        /// Length is half the digit count rounded up: "123" gives 2 bytes, 0x12 and 0x3F, and an
        /// empty string gives an empty array.
        /// </summary>
        public static byte[] StringToBCD(string data) {
            if (data.Length % 2 == 0) {
                return StringToBCD(data, data.Length / 2);
            } else {
                return StringToBCD(data, (data.Length + 1) / 2);
            }
         }

        public static uint dwMsgRecTm(PS_RCVMI rcvmi) {
            byte[] bTemp = new byte[4];

            for (int i = 0; i < 4; i++) {
                bTemp[i] = rcvmi.bRCVMI[i];
            }

            return System.BitConverter.ToUInt32(bTemp, 0);
        }

        /// <summary>
        /// Bytes 4-7 are copied as raw bytes, not converted to a number.
        /// </summary>
        public static byte[] bySndMbx(PS_RCVMI rcvmi) {
            byte[] bSndMbx = new byte[4];
            for (int i = 0; i < 4; i++) {
                bSndMbx[i] = rcvmi.bRCVMI[i + 4];
            }

            return bSndMbx;
        }

        public static uint dwMsgRecTm(PS_TRSMI trsmi) {
            byte[] bTemp = new byte[4];

            for (int i = 0; i < 4; i++) {
                bTemp[i] = trsmi.bTRSMI[i];
            }

            return System.BitConverter.ToUInt32(bTemp, 0);
        }

        public static uint dwCmtRecTm(PS_TRSMI trsmi) {
            byte[] bTemp = new byte[4];

            for (int i = 0; i < 4; i++) {
                bTemp[i] = trsmi.bTRSMI[i + 4];
            }

            return System.BitConverter.ToUInt32(bTemp, 0);
        }

        public static byte[][] bySndMbx(PS_TRSMI trsmi) {
            byte[][] bSndMbx = new byte[3][];
            for(int i=0; i<3; i++){
                bSndMbx[i] = new byte[4];
                for (int j = 0; j < 4; j++)
                {
                    // Entry i starts at offset 8 + 4i, so the three entries cover bytes 8-19; for
                    // example, i=2, j=3 reads index 19.
                    bSndMbx[i][j] = trsmi.bTRSMI[i * 4 + j + 8];
                }
             }
                    
            return bSndMbx;
        }

        public static byte bySndTotal(PS_TRSMI trsmi) {
            return trsmi.bTRSMI[20];
        }

        public static byte[] byClIdNo(PS_TRSMI trsmi) {
            byte[] byClIdNo = new byte[DefineConstant.BCD_CLID_MAX];
            for (int j = 0; j < DefineConstant.BCD_CLID_MAX; j++)
            {
                byClIdNo[j] = trsmi.bTRSMI[j + 21];
            }
            return byClIdNo;
        }

        public static byte[] byClName(PS_TRSMI trsmi) {
            byte[] byClName = new byte[DefineConstant.CLID_NAME_MAX];
            for (int j = 0; j < DefineConstant.CLID_NAME_MAX; j++)
            {
                byClName[j] = trsmi.bTRSMI[j + 31];
            }
            return byClName;
        }

        public static uint dwMsgRecTm(PS_BCSTI bcsti) {
            byte[] bTemp = new byte[4];

            for (int i = 0; i < 4; i++) {
                bTemp[i] = bcsti.bBCSTI[i];
            }

            return System.BitConverter.ToUInt32(bTemp, 0);
        }

        public static SNDINFO SndInfo(PS_RCPTI rcpti) {
            SNDINFO structSndInfo;

            structSndInfo.bSNDINFO = new byte[DefineConstant.SNDINFOSize];
            for (int i = 0; i < DefineConstant.SNDINFOSize; i++) {
                structSndInfo.bSNDINFO[i] = rcpti.bRCPTI[i];
            }

            return structSndInfo;
        }

        /// <summary>
        /// The byte right after the SNDINFO block, at index 20.
        /// </summary>
        public static byte byRcptKind(PS_RCPTI rcpti) {
            return rcpti.bRCPTI[DefineConstant.SNDINFOSize];
        }

        public static PS_EDI psedi(SNDINFO sndInfo) {
            PS_EDI psedi = new PS_EDI();

            byte[] bTemp = new byte[4];
            for (int i = 0; i < 4; i++) {
                bTemp[i] = sndInfo.bSNDINFO[i];
            }

            psedi.dwNmRecTm = System.BitConverter.ToUInt32(bTemp, 0);

            for (int i = 4; i < DefineConstant.SNDINFOSize; i++)
            {
                // Bytes 4-19 land at byEmdDialBCD[0..15], so that array must already exist with at
                // least 16 bytes.
                psedi.byEmdDialBCD[i - 4] = sndInfo.bSNDINFO[i];
            }

            return psedi;
        }

        /// <summary>
        /// Returns raw the same first four bytes that psedi reads as dwNmRecTm.
        /// </summary>
        public static byte[] bySndMbx(SNDINFO sndInfo) {
            byte[] bSndMbx = new byte[4];
            for (int i = 0; i < 4; i++) {
                bSndMbx[i] = sndInfo.bSNDINFO[i];
            }
  
            return bSndMbx;
        }

        /// <summary>
        /// Fills with 0xFF, the same filler StringToBCD uses for unused bytes.
        /// </summary>
        public static void clear(ref byte[] target) {
            for (long i = 0; i < target.LongLength; i++) {
                target[i] = (byte)0xFF;
            }
        }
	}
}
