/*
 * Defines plain data classes for PBX events and decodes packed per-device status bytes into
 * per-extension results. SetPBXType must run before any decoding, because it fixes, once, the
 * start device numbers of the nine wired segments, and both DeviceLineStatusEvent and
 * AllAgentLoginStatusEvent read those statics to map a byte array onto device numbers. Each byte
 * carries four devices at two bits apiece. DeviceLineStatusEvent keeps the last array for each
 * ascId and segment in a static map that every instance shares. After the first array, it reports
 * only devices whose bits changed, until that map is cleared.
 */
namespace ClientEngine.DataStructure
{
    using ClientEngine.Controller;
    using LoggerIF;
    using System;
    using System.Collections;
    using System.Collections.Generic;

    /// <summary>
    /// Description  Thời gian thay đổi
    ///         20201118:[#CA_FULL][MC_HN1_FUNC_02] Thêm Logic mới để xử lý bộ đệm dữ liệu Request trả về từ Device
    ///         20201123:[#CA_FULL][MC_HN1_FUNC_02] Điều chỉnh bổ sung những hàm con hàm cha của hàm GetMonitorStateData()
    /// </summary>
    public class CDataStrucPBXEvent
    {
        /// <summary>
        ///指定したタイプに従ってPBXの番号を振り分ける／指定型によりPBXの番号が指定される
        /// </summary>
        /// <param name="pbxtype">指定型</param>
        public static void SetPBXType(CDataStrucMain.PBXType pbxtype)
        {
            // Forwards to SegmentInformation.SetPBXType. Only the first call in the process fixes
            // the wired segment start numbers; later calls only overwrite the stored PBX type.
            CDataStrucPBXEvent.SegmentInformation.SetPBXType(pbxtype);
        }

        /// <remarks>
        /// SystemDataChangedEvent.
        /// </remarks>
        public class SystemDataChangedEvent
        {
            /// <summary> 
            /// Specifies the type of system data that was changed.
            /// </summary>
            public CDataStrucMain.SystemDataChangedType changedType;

            /// <summary> 
            /// If deviceType is SYSD_DEVICE, deviceData contains the type of deviceNumber.
            /// </summary>
            public CDataStrucMain.DeviceDatatype deviceData;

            /// <summary> 
            /// If deviceType is SYSD_DEVICE, deviceNumber contains the number of the device with which the information is associated. 
            /// If deviceType is other than SYSD_DEVICE, deviceNumber is set to NULL.
            /// </summary>
            public int deviceNumber;

            /// <summary> 
            /// アドレッシング設定が変更されたダイヤル番号
            /// </summary>
            public string dialingNumber;

            /// <summary> 
            /// The type of system data problem that was fixed.
            /// </summary>
            public CDataStrucMain.SystemDataType systemData;

            /// <summary>
            ///     remote pbx number
            /// </summary>
            public int ascId;
        }

        /// <remarks>
        ///  LineStatusEventMember.
        /// </remarks>
        public class LineStatusEventMember
        {
            /// <summary> 
            /// ExtNumber
            /// </summary>
            public string extNumber;

            /// <summary> 
            /// Line状態に変更した内線のDevice番号
            /// </summary>
            public int deviceID;

            /// <summary> 
            /// Line状態
            /// </summary>
            public CDataStrucMain.LineStatus lineStatusInfo;
        }
        /// <summary>
        /// SegmentInformation.
        /// </summary>
        public class SegmentInformation
        {
            /// <summary>
            /// Wired through Wired9 step by 768 each, e.g. 17892096 − 17891328 = 768, which equals
            /// SEGMENT_Total_Size. Each segment therefore covers 768 consecutive device numbers
            /// without overlapping the next. The VM, User and External series below use the same
            /// 768 step.
            /// </summary>
            public const int INITDEVICENUMBER_Wired = 17891328;

            public const int INITDEVICENUMBER_Wired2 = 17892096;
            
            public const int INITDEVICENUMBER_Wired3 = 17892864;

            public const int INITDEVICENUMBER_Wired4 = 17893632;

            public const int INITDEVICENUMBER_Wired5 = 17894400;
           
            public const int INITDEVICENUMBER_Wired6 = 17895168;

            public const int INITDEVICENUMBER_Wired7 = 17895936;

            public const int INITDEVICENUMBER_Wired8 = 17896704;

            public const int INITDEVICENUMBER_Wired9 = 17897472;

            /// <summary>
            /// Wireless has one fixed start that SetPBXType never changes. Both range lookups in
            /// this file use this value for the Wireless segment.
            /// </summary>
            public const int INITDEVICENUMBER_Wireless = 18939904;

            /// <summary>
            /// External2 begins exactly 768 above External, so in GetMaxDeviceNumber the External
            /// range ends at External + 767 and the External2 range starts at the next number.
            /// </summary>
            public const int INITDEVICENUMBER_External = 19988481;

            public const int INITDEVICENUMBER_External2 = 19989249;

            /// <summary>
            /// User1 to User8 are fixed starts, each 768 above the previous one, and do not depend
            /// on the PBX type chosen in SetPBXType.
            /// </summary>
            public const int INITDEVICENUMBER_User1 = 18219008;

            public const int INITDEVICENUMBER_User2 = 18219776;

            public const int INITDEVICENUMBER_User3 = 18220544;

            public const int INITDEVICENUMBER_User4 = 18221312;

            public const int INITDEVICENUMBER_User5 = 18222080;

            public const int INITDEVICENUMBER_User6 = 18222848;

            public const int INITDEVICENUMBER_User7 = 18223616;

            public const int INITDEVICENUMBER_User8 = 18224384;

            /// <summary>
            /// VM1 to VM9 take the place of Wired to Wired9 as the wired segment starts when the
            /// first SetPBXType call passes one of the four PBX types in its first case.
            /// </summary>
            public const int INITDEVICENUMBER_VM1 = 17956864;

            public const int INITDEVICENUMBER_VM2 = 17957632;

            public const int INITDEVICENUMBER_VM3 = 17958400;

            public const int INITDEVICENUMBER_VM4 = 17959168;

            public const int INITDEVICENUMBER_VM5 = 17959936;

            public const int INITDEVICENUMBER_VM6 = 17960704;

            public const int INITDEVICENUMBER_VM7 = 17961472;

            public const int INITDEVICENUMBER_VM8 = 17962240;

            public const int INITDEVICENUMBER_VM9 = 17963008;

            /// <summary>
            /// Number of device numbers in one segment. GetMaxDeviceNumber writes 768 as a literal
            /// and GetAgentStateDeviceNumberRange uses its own constant, so changing this field
            /// alone moves no range.
            /// </summary>
            public const int SEGMENT_Total_Size = 768;

            /// <summary>
            /// Once-only latch. It is false until the first SetPBXType call and true afterwards,
            /// and nothing in this class sets it back, so the wired starts picked by the first PBX
            /// type stay in force.
            /// </summary>
            public static bool setType;

            /// <summary>
            /// Device numbers allocated to the WIRED segment.
            /// </summary>
            public static int deviceID_wired1;

            /// <summary>
            /// Device numbers allocated to the WIRED2 segment.
            /// </summary>
            public static int deviceID_wired2;

            /// <summary>
            /// Device numbers allocated to the WIRED3 segment.
            /// </summary>
            public static int deviceID_wired3;

            /// <summary>
            /// Device numbers allocated to the WIRED4 segment.
            /// </summary>
            public static int deviceID_wired4;

            /// <summary>
            /// Device numbers allocated to the WIRED5 segment.
            /// </summary>
            public static int deviceID_wired5;

            /// <summary>
            /// Device numbers allocated to the WIRED6 segment.
            /// </summary>
            public static int deviceID_wired6;

            /// <summary>
            /// Device numbers allocated to the WIRED7 segment.
            /// </summary>
            public static int deviceID_wired7;

            /// <summary>
            /// Device numbers allocated to the WIRED8 segment.
            /// </summary>
            public static int deviceID_wired8;

            /// <summary>
            /// Device numbers allocated to the WIRED9 segment.
            /// </summary>
            public static int deviceID_wired9;

            /// <summary>
            /// 指定されたPBX型
            /// </summary>
            public static CDataStrucMain.PBXType PBX_Type;

            /// <summary>
            /// 指定したタイプに従ってPBXの番号を振り分ける／指定型によりPBXの番号が指定される
            /// </summary>
            /// <param name="pbxtype">指定型</param>
            public static void SetPBXType(CDataStrucMain.PBXType pbxtype)
            {
                // PBX_Type is overwritten on every call, even after the latch is set. It can
                // therefore name a different type than the one that chose the current wired
                // starts.
                PBX_Type = pbxtype;
                // Until this block runs, all nine deviceID_wiredN fields hold 0. A Wired segment
                // decoded before then maps onto device numbers 0 to 767.
                if (!setType)
                {
                    switch (PBX_Type)
                    {
                        // SML300, SML7000, SMLHybrid and NSV6000 share one mapping in which the
                        // wired segments start at the VM constants. For example, Wired1 starts at
                        // 17956864 instead of 17891328.
                        case CDataStrucMain.PBXType.SML300:
                        case CDataStrucMain.PBXType.SML7000:
                        case CDataStrucMain.PBXType.SMLHybrid:
                        case CDataStrucMain.PBXType.NSV6000:
                            deviceID_wired1 = INITDEVICENUMBER_VM1;
                            deviceID_wired2 = INITDEVICENUMBER_VM2;
                            deviceID_wired3 = INITDEVICENUMBER_VM3;
                            deviceID_wired4 = INITDEVICENUMBER_VM4;
                            deviceID_wired5 = INITDEVICENUMBER_VM5;
                            deviceID_wired6 = INITDEVICENUMBER_VM6;
                            deviceID_wired7 = INITDEVICENUMBER_VM7;
                            deviceID_wired8 = INITDEVICENUMBER_VM8;
                            deviceID_wired9 = INITDEVICENUMBER_VM9;
                            break;
                        // Every other PBX type value uses the Wired constants, so Wired1 starts at
                        // 17891328 and Wired9 at 17897472.
                        default:
                            deviceID_wired1 = INITDEVICENUMBER_Wired;
                            deviceID_wired2 = INITDEVICENUMBER_Wired2;
                            deviceID_wired3 = INITDEVICENUMBER_Wired3;
                            deviceID_wired4 = INITDEVICENUMBER_Wired4;
                            deviceID_wired5 = INITDEVICENUMBER_Wired5;
                            deviceID_wired6 = INITDEVICENUMBER_Wired6;
                            deviceID_wired7 = INITDEVICENUMBER_Wired7;
                            deviceID_wired8 = INITDEVICENUMBER_Wired8;
                            deviceID_wired9 = INITDEVICENUMBER_Wired9;
                            break;
                    }

                    // Set only after all nine fields are assigned, so a second call skips the
                    // whole switch.
                    setType = true;
                }
            }
        }
        /// <remarks>
        ///  DeviceLineStatusEvent.
        /// </remarks>
        public class DeviceLineStatusEvent
        {
            /// <summary>
            /// Each mask picks one two-bit slot of a byte: 3 selects bits 0–1, 12 bits 2–3, 48 bits
            /// 4–5 and 192 bits 6–7. The shifts 2, 4 and 6 bring slots 1 to 3 down to a value from
            /// 0 to 3.
            /// </summary>
            private const int SEGMENTONEMASK = 3;
            private const int SEGMENTTWOMASK = 12;
            private const int SEGMENTTHREEMASK = 48;
            private const int SEGMENTFOURMASK = 192;
            private const int SEGMENTTWOSHIFT = 2;
            private const int SEGMENTTHREESHIFT = 4;
            private const int SEGMENTFOURSHIFT = 6;
            /// <summary>
            /// Four devices share one byte. SetLineStatusResult also uses this as the mask
            /// multiplier from slot to slot: 3 × 4 = 12, 12 × 4 = 48, 48 × 4 = 192.
            /// </summary>
            private const int SEGMENTSIZE = 4;

            /// <summary>
            /// Static dictionary to keep track of the previous device line status for an Object
            /// </summary>
            private static Dictionary<int, Dictionary<CDataStrucMain.SegmentType, byte[]>> _prevDeviceLineStatusMap = new Dictionary<int, Dictionary<CDataStrucMain.SegmentType, byte[]>>();


            /// <summary> 
            /// lineStatusSegment
            /// </summary>
            public CDataStrucMain.SegmentType lineStatusSegment;

            /// <summary> 
            /// Line状態に変更した内線のDevice番号
            /// </summary>
            public List<LineStatusEventMember> listLineStatusEvent = new List<LineStatusEventMember>();

            /// <summary>
            ///     remote pbx number
            /// </summary>
            public int lineStatusAscId;

            /// <summary>
            /// Decodes one segment's line-status array for one ascId. It appends an entry to
            /// listLineStatusEvent for each registered device whose two-bit status changed since
            /// the previous array for the same ascId and segment, or for every registered device
            /// when no previous array exists. The list is not cleared first, so a second call on
            /// the same instance adds to the first call's entries. The segment and ascId of the
            /// last call are also kept in the two fields set below.
            /// </summary>
            public void SetLineStatusResult(CDataStrucMain.SegmentType segType, byte[] lineInfor, int ascId)
            {
                // Any exception inside is written to the error log and not rethrown. Entries added
                // and bytes stored before the failure stay in place, so callers see a partial list
                // rather than an error.
                try
                {
                    // 20201118 [#CA_FULL][MC_HN1_FUNC_02] Thêm Logic mới để xử lý bộ đệm dữ liệu Request trả về từ Device
                    // Lưu lại id segment event, dùng trong OneObjcetReferenceChangedEvent.Add, Remove Event
                    lineStatusSegment = segType;

                    // Lưu lại ascId, dùng trong OneObjcetReferenceChangedEvent.Add, Remove Event
                    lineStatusAscId = ascId;

                    LineStatusEventMember lineStatusMember;//Line状態変更内線

                    // Gets the inclusive device range of the segment; the Wired cases rely on
                    // SetPBXType having run. For Wired1 under a non-VM type, min is 17891328 and
                    // max is 17891328 + 767 = 17892095, which gives 768 devices packed into 192
                    // bytes.
                    var maxDeviceNumber = this.GetMaxDeviceNumber(segType);
                    var initDeviceNumber = this.GetInitDeviceNumber(segType);
                    // Becomes true when no earlier array is stored for this ascId and segment. It
                    // then forces every registered device to be reported, whatever the stored
                    // bytes contain.
                    var isFirstReceive = false;

                    bool hasMore = true;//終了フラグ
                    // The map is static, so all instances share it. The first array seen for an
                    // ascId and segment is stored as the same array instance, not a copy. Later
                    // calls write changed bytes back into that instance.
                    if (!_prevDeviceLineStatusMap.ContainsKey(ascId))
                    {
                        isFirstReceive = true;
                        var valueDic = new Dictionary<CDataStrucMain.SegmentType, byte[]>();
                        valueDic.Add(segType, lineInfor);
                        _prevDeviceLineStatusMap.Add(ascId, valueDic);
                    }
                    else
                    {
                        // A known ascId with a new segType also counts as a first receipt, and
                        // only that segment's entry is added under the existing ascId.
                        if (!_prevDeviceLineStatusMap[ascId].ContainsKey(segType))
                        {
                            isFirstReceive = true;
                            _prevDeviceLineStatusMap[ascId].Add(segType, lineInfor);
                        }
                    }

                    // Thiết bị
                    int iDevice = maxDeviceNumber.min;

                    // iPos indexes the byte, and iDevice advances by one for each two-bit slot.
                    // Byte k therefore covers devices min + 4k through min + 4k + 3.
                    int iPos = 0;
                    int iPrevState = -1;
                    int iCurState = -1;

                    // Duyệt từng phần tử trong mảng
                    for (; hasMore && (iPos < lineInfor.Length); iPos++)
                    {
                        // The XOR of the new byte and the stored byte is non-zero exactly when at
                        // least one of its four slots differs. An identical byte skips the slot
                        // work, unless this is a first receipt, and only advances the device
                        // counter by four.
                        byte lineInforData = lineInfor[iPos];
                        // Phần tử đầu thi
                        // 20201118 [#CA_FULL][MC_HN1_FUNC_02] Thêm Logic mới để xử lý các dạng buffer request hàm Monitor Trạng thái thiết bị
                        if (isFirstReceive || (_prevDeviceLineStatusMap[ascId][segType] != null && (lineInforData ^ _prevDeviceLineStatusMap[ascId][segType][iPos]) > 0))
                        {
                            // Walks the four slots from the lowest bit pair upward. Example:
                            // stored byte 3 and new byte 15 XOR to 12, so the byte is examined.
                            // Slot 0 reads 3 and 3, which adds no entry. Slot 1 reads current (15
                            // & 12) >> 2 = 3 against previous 0, so it adds one entry for device
                            // min + 4k + 1. Slots 2 and 3 read 0 in both bytes.
                            for (int iNum4 = 0, iMask = SEGMENTONEMASK; iNum4 < SEGMENTSIZE && iMask <= SEGMENTFOURMASK; iNum4++)
                            {
                                /*
                                11 => 通話中
                                01 => 応答保留
                                00 => ダイヤル中
                                10 => 呼出中
                                */
                                iCurState = (lineInforData & iMask) >> (iNum4 * SEGMENTTWOSHIFT);
                                // The previous value comes from the stored array at the same
                                // index. On a first receipt that array is the incoming one itself,
                                // so both values match and only isFirstReceive lets the device
                                // through.
                                iPrevState = (_prevDeviceLineStatusMap[ascId][segType][iPos] & iMask) >> (iNum4 * SEGMENTTWOSHIFT);

                                // 20201118 [#CA_FULL][MC_HN1_FUNC_02] Thêm Logic mới để xử lý các dạng buffer request hàm Monitor Trạng thái thiết bị
                                //Kiểm tra với máy nội bộ được khai báo.
                                if (ClientEngine.Controller.PBXExtensionNumberCollector.GetInstance.GetExtensionCollector(ascId)[iDevice] != null)
                                {
                                    // Reached only when the extension collector for this ascId
                                    // returns an entry for iDevice. Device numbers without a
                                    // registered extension never produce entries, even when their
                                    // bits change.
                                    if (isFirstReceive || iCurState != iPrevState)
                                    {
                                        lineStatusMember = new DataStructure.CDataStrucPBXEvent.LineStatusEventMember();
                                        // extNumber is the ToString() text of the collector entry
                                        // for this device number.
                                        lineStatusMember.extNumber = ClientEngine.Controller.PBXExtensionNumberCollector.GetInstance.GetExtensionCollector(ascId)[iDevice].ToString();
                                        lineStatusMember.deviceID = iDevice;
                                        // GetLineStatus recomputes, from the new byte and the slot
                                        // index, the same two-bit value already held in iCurState.
                                        // That value, 0 to 3, is cast to LineStatus.
                                        lineStatusMember.lineStatusInfo = (CDataStrucMain.LineStatus)this.GetLineStatus(lineInforData, iNum4);
                                        // Lưu vào danh sách kết quả sẽ Response trả về ở logic thường
                                        this.listLineStatusEvent.Add(lineStatusMember);
                                    }
                                }
                                // Moves the mask to the next slot. After slot 3 it becomes 768,
                                // past the 192 limit, which together with the four-slot count ends
                                // the inner loop.
                                iMask *= SEGMENTSIZE;

                                // Counts every slot, registered or not, so device numbers stay
                                // aligned with bit positions in the array.
                                iDevice++;//デバイス番号インクリメント
                                //終端確認
                                if (iDevice > maxDeviceNumber.max)
                                {
                                    // Also stops the outer loop. With a 768-device range this
                                    // happens after slot 3 of byte 191, so any bytes after index
                                    // 191 are never read.
                                    hasMore = false;// 20201118 [#CA_FULL][MC_HN1_FUNC_02] Thêm Logic mới để xử lý các dạng buffer request hàm Monitor Trạng thái thiết bị
                                    break;
                                }
                            }
                            // Stores the new byte so the next array is compared against it. When
                            // the inner loop broke early, the whole byte is still stored.
                            _prevDeviceLineStatusMap[ascId][segType][iPos] = lineInforData;
                        }
                        // Nếu data nhận về bằng với data trước đó và không phải là lần nhận đầu tiên
                        else
                        {
                            // Skips an unchanged byte's four devices without reading the collector
                            // or writing the stored array.
                            iDevice += SEGMENTSIZE;
                            // Same end test as the inner loop. Both the 768 and the 640 ranges are
                            // multiples of four, so the counter reaches exactly max + 1 at the end
                            // of the last byte on either path.
                            if (iDevice > maxDeviceNumber.max)
                            {
                                // 20201118 [#CA_FULL][MC_HN1_FUNC_02] Thêm Logic mới để xử lý các dạng buffer request hàm Monitor Trạng thái thiết bị
                                hasMore = false;
                            }
                        }
                    }
                }
                catch (Exception exp)
                {
                    // Logs the exception message with the class and method name as a prefix, then
                    // returns normally to the caller.
                    LoggerIF.CErrorLog.writeError(String.Format("[CDataStrucPBXEvent - SetLineStatusResult] {0}", exp.Message));
                }
            }

            /// <summary>
            /// Remove all previous device line status for a Object
            /// </summary>
            public void RemoveAllDataOfPrevDeviceLineStatusMap()
            {
                // Clears the entries for every ascId across all instances, since the map is
                // static. The next call for any ascId and segment is a first receipt and reports
                // every registered device.
                if (_prevDeviceLineStatusMap != null)
                {
                    _prevDeviceLineStatusMap.Clear();
                }
            }

            /// <summary>
            /// Remove previous device line status for a Object via Branch Asc PBX
            /// </summary>
            /// <param name="ascId"></param>
            public void RemoveDataOfPrevDeviceLineStatusMap(int ascId)
            {
                // An ascId that is not present is ignored. Removing one drops all of its segments,
                // so each segment's next array for it is treated as a first receipt.
                if (_prevDeviceLineStatusMap != null && _prevDeviceLineStatusMap.ContainsKey(ascId))
                {
                    _prevDeviceLineStatusMap.Remove(ascId);
                }
            }

            /// <summary>
            /// セグメントの最大デバイス番号取得 min=65536(17891328対応)
            /// </summary>
            /// <param name="segType">PBXSegment種別</param>
            /// <returns>取得したデバイス番号</returns>
            private DeviceNumberRange GetMaxDeviceNumber(CDataStrucMain.SegmentType segType)
            {
                // Both bounds start at 0 and are filled by the matching case. Every listed case
                // spans 768 numbers, from min to min + 767.
                var maxDeviceNumber = new DeviceNumberRange();
                switch (segType)
                {
                    // Wired1 to Wired9 read the deviceID_wiredN fields set by SetPBXType, so
                    // before that call they return the range 0 to 767.
                    case CDataStrucMain.SegmentType.Wired1:
                        maxDeviceNumber.min = CDataStrucPBXEvent.SegmentInformation.deviceID_wired1;
                        maxDeviceNumber.max = maxDeviceNumber.min + 768 - 1;
                        break;
                    case CDataStrucMain.SegmentType.Wired2:
                        maxDeviceNumber.min = CDataStrucPBXEvent.SegmentInformation.deviceID_wired2;
                        maxDeviceNumber.max = maxDeviceNumber.min + 768 - 1;
                        break;
                    // Wireless, External, External2 and User1 to User8 read fixed constants and do
                    // not depend on the PBX type.
                    case CDataStrucMain.SegmentType.Wireless:
                        maxDeviceNumber.min = CDataStrucPBXEvent.SegmentInformation.INITDEVICENUMBER_Wireless;
                        maxDeviceNumber.max = maxDeviceNumber.min + 768 - 1;
                        break;
                    case CDataStrucMain.SegmentType.Wired3:
                        maxDeviceNumber.min = CDataStrucPBXEvent.SegmentInformation.deviceID_wired3;
                        maxDeviceNumber.max = maxDeviceNumber.min + 768 - 1;
                        break;
                    case CDataStrucMain.SegmentType.Wired4:
                        maxDeviceNumber.min = CDataStrucPBXEvent.SegmentInformation.deviceID_wired4;
                        maxDeviceNumber.max = maxDeviceNumber.min + 768 - 1;
                        break;
                    case CDataStrucMain.SegmentType.Wired5:
                        maxDeviceNumber.min = CDataStrucPBXEvent.SegmentInformation.deviceID_wired5;
                        maxDeviceNumber.max = maxDeviceNumber.min + 768 - 1;
                        break;
                    case CDataStrucMain.SegmentType.Wired6:
                        maxDeviceNumber.min = CDataStrucPBXEvent.SegmentInformation.deviceID_wired6;
                        maxDeviceNumber.max = maxDeviceNumber.min + 768 - 1;
                        break;
                    case CDataStrucMain.SegmentType.Wired7:
                        maxDeviceNumber.min = CDataStrucPBXEvent.SegmentInformation.deviceID_wired7;
                        maxDeviceNumber.max = maxDeviceNumber.min + 768 - 1;
                        break;
                    case CDataStrucMain.SegmentType.Wired8:
                        maxDeviceNumber.min = CDataStrucPBXEvent.SegmentInformation.deviceID_wired8;
                        maxDeviceNumber.max = maxDeviceNumber.min + 768 - 1;
                        break;
                    case CDataStrucMain.SegmentType.Wired9:
                        maxDeviceNumber.min = CDataStrucPBXEvent.SegmentInformation.deviceID_wired9;
                        maxDeviceNumber.max = maxDeviceNumber.min + 768 - 1;
                        break;
                    case CDataStrucMain.SegmentType.External:
                        maxDeviceNumber.min = CDataStrucPBXEvent.SegmentInformation.INITDEVICENUMBER_External;
                        maxDeviceNumber.max = maxDeviceNumber.min + 768 - 1;
                        break;
                    case CDataStrucMain.SegmentType.External2:
                        maxDeviceNumber.min = CDataStrucPBXEvent.SegmentInformation.INITDEVICENUMBER_External2;
                        maxDeviceNumber.max = maxDeviceNumber.min + 768 - 1;
                        break;
                    case CDataStrucMain.SegmentType.User1:
                        maxDeviceNumber.min = CDataStrucPBXEvent.SegmentInformation.INITDEVICENUMBER_User1;
                        maxDeviceNumber.max = maxDeviceNumber.min + 768 - 1;
                        break;
                    case CDataStrucMain.SegmentType.User2:
                        maxDeviceNumber.min = CDataStrucPBXEvent.SegmentInformation.INITDEVICENUMBER_User2;
                        maxDeviceNumber.max = maxDeviceNumber.min + 768 - 1;
                        break;
                    case CDataStrucMain.SegmentType.User3:
                        maxDeviceNumber.min = CDataStrucPBXEvent.SegmentInformation.INITDEVICENUMBER_User3;
                        maxDeviceNumber.max = maxDeviceNumber.min + 768 - 1;
                        break;
                    case CDataStrucMain.SegmentType.User4:
                        maxDeviceNumber.min = CDataStrucPBXEvent.SegmentInformation.INITDEVICENUMBER_User4;
                        maxDeviceNumber.max = maxDeviceNumber.min + 768 - 1;
                        break;
                    case CDataStrucMain.SegmentType.User5:
                        maxDeviceNumber.min = CDataStrucPBXEvent.SegmentInformation.INITDEVICENUMBER_User5;
                        maxDeviceNumber.max = maxDeviceNumber.min + 768 - 1;
                        break;
                    case CDataStrucMain.SegmentType.User6:
                        maxDeviceNumber.min = CDataStrucPBXEvent.SegmentInformation.INITDEVICENUMBER_User6;
                        maxDeviceNumber.max = maxDeviceNumber.min + 768 - 1;
                        break;
                    case CDataStrucMain.SegmentType.User7:
                        maxDeviceNumber.min = CDataStrucPBXEvent.SegmentInformation.INITDEVICENUMBER_User7;
                        maxDeviceNumber.max = maxDeviceNumber.min + 768 - 1;
                        break;
                    case CDataStrucMain.SegmentType.User8:
                        maxDeviceNumber.min = CDataStrucPBXEvent.SegmentInformation.INITDEVICENUMBER_User8;
                        maxDeviceNumber.max = maxDeviceNumber.min + 768 - 1;
                        break;

                    // Any other segment value gets min at the External start and max 19989120,
                    // which is 639 above that start. This range holds 640 devices, or 160 bytes,
                    // rather than 768.
                    default:
                        maxDeviceNumber.max = 19989120;
                        maxDeviceNumber.min = CDataStrucPBXEvent.SegmentInformation.INITDEVICENUMBER_External;
                        break;
                }
                return maxDeviceNumber;
            }
            /// <summary>
            /// セグメントの初期デバイス番号取得
            /// </summary>
            /// <param name="segType">PBXSegment種別</param>
            /// <returns>取得したデバイス番号</returns>
            private int GetInitDeviceNumber(CDataStrucMain.SegmentType segType)
            {
                // Returns, for each listed segment, the same start that GetMaxDeviceNumber uses as
                // min. The default case also matches, with the External start.
                int iInitDeviceNumber = 0;
                switch (segType)
                {
                    case CDataStrucMain.SegmentType.Wired1:
                        iInitDeviceNumber = CDataStrucPBXEvent.SegmentInformation.deviceID_wired1;
                        break;
                    case CDataStrucMain.SegmentType.Wired2:
                        iInitDeviceNumber = CDataStrucPBXEvent.SegmentInformation.deviceID_wired2;
                        break;
                    case CDataStrucMain.SegmentType.Wireless:
                        iInitDeviceNumber = CDataStrucPBXEvent.SegmentInformation.INITDEVICENUMBER_Wireless;
                        break;
                    case CDataStrucMain.SegmentType.Wired3:
                        iInitDeviceNumber = CDataStrucPBXEvent.SegmentInformation.deviceID_wired3;
                        break;
                    case CDataStrucMain.SegmentType.Wired4:
                        iInitDeviceNumber = CDataStrucPBXEvent.SegmentInformation.deviceID_wired4;
                        break;
                    case CDataStrucMain.SegmentType.Wired5:
                        iInitDeviceNumber = CDataStrucPBXEvent.SegmentInformation.deviceID_wired5;
                        break;
                    case CDataStrucMain.SegmentType.Wired6:
                        iInitDeviceNumber = CDataStrucPBXEvent.SegmentInformation.deviceID_wired6;
                        break;
                    case CDataStrucMain.SegmentType.Wired7:
                        iInitDeviceNumber = CDataStrucPBXEvent.SegmentInformation.deviceID_wired7;
                        break;
                    case CDataStrucMain.SegmentType.Wired8:
                        iInitDeviceNumber = CDataStrucPBXEvent.SegmentInformation.deviceID_wired8;
                        break;
                    case CDataStrucMain.SegmentType.Wired9:
                        iInitDeviceNumber = CDataStrucPBXEvent.SegmentInformation.deviceID_wired9;
                        break;
                    case CDataStrucMain.SegmentType.External:
                        iInitDeviceNumber = CDataStrucPBXEvent.SegmentInformation.INITDEVICENUMBER_External;
                        break;
                    case CDataStrucMain.SegmentType.External2:
                        iInitDeviceNumber = CDataStrucPBXEvent.SegmentInformation.INITDEVICENUMBER_External2;
                        break;
                    case CDataStrucMain.SegmentType.User1:
                        iInitDeviceNumber = CDataStrucPBXEvent.SegmentInformation.INITDEVICENUMBER_User1;
                        break;
                    case CDataStrucMain.SegmentType.User2:
                        iInitDeviceNumber = CDataStrucPBXEvent.SegmentInformation.INITDEVICENUMBER_User2;
                        break;
                    case CDataStrucMain.SegmentType.User3:
                        iInitDeviceNumber = CDataStrucPBXEvent.SegmentInformation.INITDEVICENUMBER_User3;
                        break;
                    case CDataStrucMain.SegmentType.User4:
                        iInitDeviceNumber = CDataStrucPBXEvent.SegmentInformation.INITDEVICENUMBER_User4;
                        break;
                    case CDataStrucMain.SegmentType.User5:
                        iInitDeviceNumber = CDataStrucPBXEvent.SegmentInformation.INITDEVICENUMBER_User5;
                        break;
                    case CDataStrucMain.SegmentType.User6:
                        iInitDeviceNumber = CDataStrucPBXEvent.SegmentInformation.INITDEVICENUMBER_User6;
                        break;
                    case CDataStrucMain.SegmentType.User7:
                        iInitDeviceNumber = CDataStrucPBXEvent.SegmentInformation.INITDEVICENUMBER_User7;
                        break;
                    case CDataStrucMain.SegmentType.User8:
                        iInitDeviceNumber = CDataStrucPBXEvent.SegmentInformation.INITDEVICENUMBER_User8;
                        break;
                    default:
                        iInitDeviceNumber = CDataStrucPBXEvent.SegmentInformation.INITDEVICENUMBER_External;
                        break;
                }
                return iInitDeviceNumber;
            }
            /// <summary>
            /// Line状態種別取得
            /// </summary>
            /// <param name="byteLineInfor">取得したLine状態</param>
            /// <param name="iPosition">対象の内線番号</param>
            /// <returns>取得したLine状態</returns>
            private int GetLineStatus(byte byteLineInfor, int iPosition)
            {
                // Positions outside 0 to 3 match no case and return 0.
                int iLineStatus = 0;
                switch (iPosition)
                {
                    // Example for byte 180, binary 10110100: position 0 gives 0, position 1 gives
                    // 1, position 2 gives 3 and position 3 gives 2.
                    case 0:
                        iLineStatus = byteLineInfor & SEGMENTONEMASK;
                        break;
                    case 1:
                        iLineStatus = byteLineInfor & SEGMENTTWOMASK;
                        iLineStatus = iLineStatus >> SEGMENTTWOSHIFT;
                        break;
                    case 2:
                        iLineStatus = byteLineInfor & SEGMENTTHREEMASK;
                        iLineStatus = iLineStatus >> SEGMENTTHREESHIFT;
                        break;
                    case 3:
                        iLineStatus = byteLineInfor & SEGMENTFOURMASK;
                        iLineStatus = iLineStatus >> SEGMENTFOURSHIFT;
                        break;

                }
                return iLineStatus;
            }
        }
        /// <remarks>
        ///  MessageWaitingEvent.
        /// </remarks>
        public class MessageWaitingEvent
        {
            /// <summary> 
            ///  MessageWaitingOnFlg
            /// </summary>
            public bool messageWaitingOnFlg;

            /// <summary> 
            /// メッセージをセットした設定内線番号
            /// </summary>
            public string deviceForMessageCallNo;

            /// <summary> 
            /// メッセージ消去した設定内線番号
            /// </summary>
            public string targetCallNo;
        }
        /// <remarks>
        ///  CallBackMessageEvent.
        /// </remarks>
        public class CallBackMessageEvent
        {
            public bool callBackSetFlg;
            public string targetCallNo;
            public string originatingCallNo;

            /// <summary>
            ///     remote pbx number.
            /// </summary>
            public int ascId;
        }

        /// <remarks>
        ///  AbsentMessageEvent.
        /// </remarks>
        public class AbsentMessageEvent
        {
            /// <summary>
            ///     remote pbx number.
            /// </summary>
            public int ascId = 0;

            /// <summary> 
            /// ExtensionNumber
            /// </summary>
            public string ExtensionNumber;

            /// <summary> 
            /// AbsentMessage
            /// </summary>
            public string AbsentMessage;

            /// <summary> 
            /// PresenceNo
            /// </summary>
            public int UMPresenceNo;
        }

        /// <remarks>
        ///     CallInformationEvent.
        /// </remarks>
        public class CallInformationEvent
        {
            /// <summary> 
            /// コールID
            /// </summary>
            public string connectionCallID;

            /// <summary> 
            /// ConnectionDiallingNumber
            /// </summary>
            public string connectionDiallingNumber;

            /// <summary> 
            /// ConnectionDiallingNumberのデバイス番号
            /// </summary>
            public int connectionDeviceNumber;

            /// <summary> 
            /// DeviceDiallingNumber
            /// </summary>
            public string deviceDiallingNumber;

            /// <summary> 
            /// 対象コールを持つデバイス番号
            /// </summary>
            public int deviceDeviceNumber;

            /// <summary> 
            /// callingDiallingNumber
            /// </summary>
            public string callingDiallingNumber;

            /// <summary> 
            /// CallingDiallingNumberのデバイス番号
            /// </summary>
            public int callingDeviceNumber;

            /// <summary> 
            /// 最初の発信デバイスのデバイス番号
            /// </summary>
            public string originatorCallingDevice;

            /// <summary> 
            /// 最初の発信デバイスの着機情報のDN
            /// </summary>
            public string originatorCallingNumber;

            /// <summary> 
            /// 最初の発信デバイスの着機情報の名前
            /// </summary>
            public string originatorCallingName;

            /// <summary> 
            /// featureNumber
            /// </summary>
            public int featureNumber;

            /// <summary>
            ///     remote pbx number.
            /// </summary>
            public int ascId;
        }

        /// <remarks>
        /// LocalAlarmEvent.
        /// </remarks>
        public class LocalAlarmEvent
        {
            /// <summary> 
            /// Message
            /// </summary>
            public string message;
        }
        /// <remarks>
        /// RingStatusEvent.
        /// </remarks>
        public class RingStatusEvent
        {
            /// <summary> 
            /// Monitor対象の着番
            /// </summary>
            public string callID;

            /// <summary> 
            /// Monitor対象の内線番号
            /// </summary>
            public string devCallNo;

            /// <summary> 
            /// リングモード
            /// </summary>
            public CDataStrucMain.RingMode ringMode;

            //マジックナンバー
            private const int RINGNORMAL = 0;
            private const int RINGSILENT = 1;

            //リングモードセット
            public int setRingMode
            {
                // Write-only property. Only raw 0 and 1 are cast into RingMode; any other value,
                // such as 2 or −1, stores RingMode.Error.
                set
                {
                    if (value == RINGNORMAL || value == RINGSILENT)
                    {
                        this.ringMode = (CDataStrucMain.RingMode)value;
                    }
                    else
                    {
                        this.ringMode = CDataStrucMain.RingMode.Error;
                    }
                }
            }
        }
        /// <remarks>
        /// AgentLoginStatusEvent.
        /// </remarks>
        public class AgentLoginStatusEvent
        {
            /// <summary> 
            /// extensionNo
            /// </summary>
            public string extensionNo;

            /// <summary> 
            /// ICDグループの番号
            /// </summary>
            public string icdGroupDialNumber;

            /// <summary> 
            /// ログイン状態
            /// </summary>
            public CDataStrucMain.AgentLoginStatus status;
            //マジックナンバー
            private const int AGTLOGINREADY = 0;
            private const int AGTLOGINNOTREADY = 1;
            private const int AGTLOGOUT = 3;

            //ログイン状態取得処理
            public int setStatus
            {
                set
                {
                    // 0, 1 and 3 (logged out) map directly onto AgentLoginStatus. Any other raw
                    // value becomes AgentLoginStatus.Error.
                    if (value == AGTLOGINREADY || value == AGTLOGINNOTREADY || value == AGTLOGOUT)
                    {
                        this.status = (CDataStrucMain.AgentLoginStatus)value;
                    }
                    else
                    {
                        this.status = CDataStrucMain.AgentLoginStatus.Error;
                    }
                }
            }
        }
        /// <remarks>
        /// ICDGroupMonitorEvent.
        /// </remarks>
        public class ICDGroupMonitorEvent
        {
            /// <summary> 
            /// ICDグループの番号
            /// </summary>
            public string icdGroupDialNumber;

            /// <summary> 
            /// ICDグループの最大の呼待機時間(秒)
            /// </summary>
            public int longestWaitTime;

            /// <summary> 
            /// 現在の待機呼数
            /// </summary>
            public int waitingCalls;
        }
        /// <remarks>
        /// ICDGroupReportEvent.
        /// </remarks>
        public class ICDGroupReportEvent
        {
            /// <summary> 
            /// ICDカウンタをリセットしてから計測された、平均応答時間(秒)
            /// </summary>
            public int averageAnswerTime;

            /// <summary> 
            /// ICDグループの番号
            /// </summary>
            public string icdGroupDialNumber;

            /// <summary> 
            /// 計測開始時刻
            /// </summary>
            public CDataStrucMain.CATimeInfo measureStartTime = new CDataStrucMain.CATimeInfo();

            /// <summary> 
            /// ICDカウンタをリセットしてから着信した総呼数
            /// </summary>
            public int totalCall;

            /// <summary> 
            /// ICDカウンタをリセットしてから失った呼数(待ち行列が満杯になる前に電話が切れた場合など)
            /// </summary>
            public int totalLostCalls;

            /// <summary> 
            /// ICDカウンタをリセットしてからオーバーフローした呼数
            /// </summary>
            public int totalOverflow;
        }
        /// <remarks>
        ///  AllAgentLoginStatusEvent.
        /// </remarks>
        public class AllAgentLoginStatusEvent
        {
            /// <summary> 
            /// INITDEVICENUMBER_Wired
            /// </summary>
            private const int INITDEVICENUMBER_Wired = 17891328;

            /// <summary> 
            /// INITDEVICENUMBER_Wireless
            /// </summary>
            private const int INITDEVICENUMBER_Wireless = 18939904;     // 0x1210000

            /// <summary> 
            /// WIRED_ Total_Ext
            /// </summary>
            private const int WIRED_Total_Ext = 768;

            /// <summary> 
            /// WIRED1_ Total_Ext
            /// </summary>
            private const int WIRED1_Total_Ext = 768;

            /// <summary> 
            /// WIRED2_ Total_Ext
            /// </summary>
            private const int WIRED2_Total_Ext = 584;

            /// <summary> 
            /// WIRELESS_ Total_Ext
            /// </summary>
            private const int WIRELESS_Total_Ext = 768;

            /// <summary> 
            /// WIRED_SEGMENT_SIZE
            /// </summary>
            private const int WIRED_SEGMENT_SIZE = ((768 / 4) + (768 % 4 != 0 ? 1 : 0));

            /// <summary> 
            /// WIRED1_SEGMENT_SIZE
            /// </summary>
            private const int WIRED1_SEGMENT_SIZE = ((768 / 4) + (768 % 4 != 0 ? 1 : 0));

            /// <summary> 
            /// WIRED2_SEGMENT_SIZE
            /// </summary>
            private const int WIRED2_SEGMENT_SIZE = ((584 / 4) + (584 % 4 != 0 ? 1 : 0));

            /// <summary> 
            /// WIRELESS_SEGMENT_SIZE
            /// </summary>
            private const int WIRELESS_SEGMENT_SIZE = ((768 / 4) + (768 % 4 != 0 ? 1 : 0));

            /// <summary> 
            /// USER_SEGMENT_SIZE
            /// </summary>
            private const int USER_SEGMENT_SIZE = ((768 / 4) + (768 % 4 != 0 ? 1 : 0));

            /// <summary> 
            /// SEGMENTMASK_AGENTSTATE
            /// </summary>
            private const int SEGMENTMASK_AGENTSTATE = 3;

            /// <summary> 
            /// SEGMENTSIZE
            /// </summary>
            private const int SEGMENTSIZE = 4;
            /// <summary> 
            /// AgentState
            /// </summary>
            public Hashtable htAgentState;

            /// <summary>
            /// Rebuilds htAgentState for one segment. Each own-server extension whose device number
            /// falls in the segment's range is looked up in byteState and stored under its
            /// extension text as an AgentState. Keys outside the range are skipped. Results from an
            /// earlier call, even for another segment, are dropped because a new table is made each
            /// time.
            /// </summary>
            public void SetAgentState(CDataStrucMain.SegmentType segment, byte[] byteState)
            {
                // A new table is made on every call. Code that kept the previous reference still
                // sees the previous contents.
                htAgentState = new Hashtable();
                // For a segment without a case here, including External and External2, the range
                // is 0 to 0. Only a key equal to 0 could then match.
                DeviceNumberRange deviceRange = GetAgentStateDeviceNumberRange(segment);
                int iNum1 = 0;
                int iNum2 = 0;
                string strNum = "0";
                // Reads only the own server's extension collector, not one picked by ascId, and
                // treats each key as a device number.
                foreach (int key in ClientEngine.Controller.PBXExtensionNumberCollector.GetInstance.GetExtensionCollector(CDataStrucServerInfor.serverType.ownServer).Keys)
                {
                    if (key >= deviceRange.min && key <= deviceRange.max)
                    {
                        // The byte index and slot come from the offset into the range. Example:
                        // key min + 9 gives byte 9 / 4 = 2 and slot 9 % 4 = 1, which is bits 2–3
                        // of byteState[2].
                        iNum1 = (key - deviceRange.min) / 4;
                        iNum2 = (key - deviceRange.min) % 4;
                        // The table key is the collector entry's text, not the device number.
                        strNum = ClientEngine.Controller.PBXExtensionNumberCollector.GetInstance.GetExtensionCollector(CDataStrucServerInfor.serverType.ownServer)[key].ToString();
                        // When two device numbers yield the same extension text, only the first
                        // one met in key order is kept.
                        if (!htAgentState.ContainsKey(strNum))
                        {
                            // byteState must reach the byte of the highest in-range key. A fully
                            // used 768-number range needs 192 bytes; nothing in this method
                            // catches an out-of-range index.
                            htAgentState.Add(strNum, (CDataStrucMain.AgentState)this.GetAgentState(iNum2, byteState[iNum1]));
                        }
                    }
                }
            }

            /// <summary>
            /// Gives the same ranges as GetMaxDeviceNumber for the Wired, Wireless and User
            /// segments, 768 numbers each. External, External2 and any other value fall to 0 to 0
            /// here.
            /// </summary>
            private DeviceNumberRange GetAgentStateDeviceNumberRange(CDataStrucMain.SegmentType segment)
            {
                var maxDeviceNumber = new DeviceNumberRange();
                switch (segment)
                {
                    case CDataStrucMain.SegmentType.Wired1:
                        maxDeviceNumber.min = CDataStrucPBXEvent.SegmentInformation.deviceID_wired1;
                        maxDeviceNumber.max = maxDeviceNumber.min + WIRED_Total_Ext - 1;
                        break;
                    case CDataStrucMain.SegmentType.Wired2:
                        maxDeviceNumber.min = CDataStrucPBXEvent.SegmentInformation.deviceID_wired2;
                        maxDeviceNumber.max = maxDeviceNumber.min + WIRED_Total_Ext - 1;
                        break;
                    case CDataStrucMain.SegmentType.Wireless:
                        maxDeviceNumber.min = INITDEVICENUMBER_Wireless;
                        maxDeviceNumber.max = maxDeviceNumber.min + WIRED_Total_Ext - 1;
                        break;
                    case CDataStrucMain.SegmentType.Wired3:
                        maxDeviceNumber.min = CDataStrucPBXEvent.SegmentInformation.deviceID_wired3;
                        maxDeviceNumber.max = maxDeviceNumber.min + WIRED_Total_Ext - 1;
                        break;
                    case CDataStrucMain.SegmentType.Wired4:
                        maxDeviceNumber.min = CDataStrucPBXEvent.SegmentInformation.deviceID_wired4;
                        maxDeviceNumber.max = maxDeviceNumber.min + WIRED_Total_Ext - 1;
                        break;
                    case CDataStrucMain.SegmentType.Wired5:
                        maxDeviceNumber.min = CDataStrucPBXEvent.SegmentInformation.deviceID_wired5;
                        maxDeviceNumber.max = maxDeviceNumber.min + WIRED_Total_Ext - 1;
                        break;
                    case CDataStrucMain.SegmentType.Wired6:
                        maxDeviceNumber.min = CDataStrucPBXEvent.SegmentInformation.deviceID_wired6;
                        maxDeviceNumber.max = maxDeviceNumber.min + WIRED_Total_Ext - 1;
                        break;
                    case CDataStrucMain.SegmentType.Wired7:
                        maxDeviceNumber.min = CDataStrucPBXEvent.SegmentInformation.deviceID_wired7;
                        maxDeviceNumber.max = maxDeviceNumber.min + WIRED_Total_Ext - 1;
                        break;
                    case CDataStrucMain.SegmentType.Wired8:
                        maxDeviceNumber.min = CDataStrucPBXEvent.SegmentInformation.deviceID_wired8;
                        maxDeviceNumber.max = maxDeviceNumber.min + WIRED_Total_Ext - 1;
                        break;
                    case CDataStrucMain.SegmentType.Wired9:
                        maxDeviceNumber.min = CDataStrucPBXEvent.SegmentInformation.deviceID_wired9;
                        maxDeviceNumber.max = maxDeviceNumber.min + WIRED_Total_Ext - 1;
                        break;
                    case CDataStrucMain.SegmentType.User1:
                        maxDeviceNumber.min = CDataStrucPBXEvent.SegmentInformation.INITDEVICENUMBER_User1;
                        maxDeviceNumber.max = maxDeviceNumber.min + WIRED_Total_Ext - 1;
                        break;
                    case CDataStrucMain.SegmentType.User2:
                        maxDeviceNumber.min = CDataStrucPBXEvent.SegmentInformation.INITDEVICENUMBER_User2;
                        maxDeviceNumber.max = maxDeviceNumber.min + WIRED_Total_Ext - 1;
                        break;
                    case CDataStrucMain.SegmentType.User3:
                        maxDeviceNumber.min = CDataStrucPBXEvent.SegmentInformation.INITDEVICENUMBER_User3;
                        maxDeviceNumber.max = maxDeviceNumber.min + WIRED_Total_Ext - 1;
                        break;
                    case CDataStrucMain.SegmentType.User4:
                        maxDeviceNumber.min = CDataStrucPBXEvent.SegmentInformation.INITDEVICENUMBER_User4;
                        maxDeviceNumber.max = maxDeviceNumber.min + WIRED_Total_Ext - 1;
                        break;
                    case CDataStrucMain.SegmentType.User5:
                        maxDeviceNumber.min = CDataStrucPBXEvent.SegmentInformation.INITDEVICENUMBER_User5;
                        maxDeviceNumber.max = maxDeviceNumber.min + WIRED_Total_Ext - 1;
                        break;
                    case CDataStrucMain.SegmentType.User6:
                        maxDeviceNumber.min = CDataStrucPBXEvent.SegmentInformation.INITDEVICENUMBER_User6;
                        maxDeviceNumber.max = maxDeviceNumber.min + WIRED_Total_Ext - 1;
                        break;
                    case CDataStrucMain.SegmentType.User7:
                        maxDeviceNumber.min = CDataStrucPBXEvent.SegmentInformation.INITDEVICENUMBER_User7;
                        maxDeviceNumber.max = maxDeviceNumber.min + WIRED_Total_Ext - 1;
                        break;
                    case CDataStrucMain.SegmentType.User8:
                        maxDeviceNumber.min = CDataStrucPBXEvent.SegmentInformation.INITDEVICENUMBER_User8;
                        maxDeviceNumber.max = maxDeviceNumber.min + WIRED_Total_Ext - 1;
                        break;
                    default:
                        maxDeviceNumber.min = 0;
                        maxDeviceNumber.max = 0;
                        break;
                }
                return maxDeviceNumber;
            }
            /// <summary>
            /// セグメントを格納したデータ配列のMax番号取得
            /// </summary>
            /// <param name="segment">PBXSegment種別</param>
            /// <returns>取得したMax番号</returns>
            private int GetSegmentByteSize(CDataStrucMain.SegmentType segment)
            {
                int iSegmentByteSize = 0;
                switch (segment)
                {
                    case CDataStrucMain.SegmentType.Wired1:
                        iSegmentByteSize = WIRED_SEGMENT_SIZE;
                        break;
                    case CDataStrucMain.SegmentType.Wired2:
                        iSegmentByteSize = WIRED_SEGMENT_SIZE;
                        break;
                    case CDataStrucMain.SegmentType.Wired3:
                        iSegmentByteSize = WIRED_SEGMENT_SIZE;
                        break;
                    case CDataStrucMain.SegmentType.Wired4:
                        iSegmentByteSize = WIRED_SEGMENT_SIZE;
                        break;
                    case CDataStrucMain.SegmentType.Wired5:
                        iSegmentByteSize = WIRED_SEGMENT_SIZE;
                        break;
                    case CDataStrucMain.SegmentType.Wired6:
                        iSegmentByteSize = WIRED_SEGMENT_SIZE;
                        break;
                    case CDataStrucMain.SegmentType.Wired7:
                        iSegmentByteSize = WIRED_SEGMENT_SIZE;
                        break;
                    case CDataStrucMain.SegmentType.Wired8:
                        iSegmentByteSize = WIRED_SEGMENT_SIZE;
                        break;
                    case CDataStrucMain.SegmentType.Wireless:
                        iSegmentByteSize = WIRELESS_SEGMENT_SIZE;
                        break;
                    case CDataStrucMain.SegmentType.User1:
                        iSegmentByteSize = USER_SEGMENT_SIZE;
                        break;
                    case CDataStrucMain.SegmentType.User2:
                        iSegmentByteSize = USER_SEGMENT_SIZE;
                        break;
                    case CDataStrucMain.SegmentType.User3:
                        iSegmentByteSize = USER_SEGMENT_SIZE;
                        break;
                    case CDataStrucMain.SegmentType.User4:
                        iSegmentByteSize = USER_SEGMENT_SIZE;
                        break;
                    case CDataStrucMain.SegmentType.User5:
                        iSegmentByteSize = USER_SEGMENT_SIZE;
                        break;
                    case CDataStrucMain.SegmentType.User6:
                        iSegmentByteSize = USER_SEGMENT_SIZE;
                        break;
                    case CDataStrucMain.SegmentType.User7:
                        iSegmentByteSize = USER_SEGMENT_SIZE;
                        break;
                    case CDataStrucMain.SegmentType.User8:
                        iSegmentByteSize = USER_SEGMENT_SIZE;
                        break;
                    // Wired9, External, External2 and any unlisted value return 0.
                    default:
                        iSegmentByteSize = 0;
                        break;
                }
                return iSegmentByteSize;
            }
            /// <summary>
            /// Agent状態種別取得
            /// </summary>
            /// <returns>取得したAgent状態</returns>
            /// <param name="iPosition">対象の内線番号</param>
            /// <param name="byteAgentStateInfor">取得したAgent状態</param>
            private int GetAgentState(int iPosition, byte byteAgentStateInfor)
            {
                // 1byteに4デバイスのAgent状態を2bitずつ格納
                int iAgentState = (int)((byteAgentStateInfor >> (iPosition * 2)) & SEGMENTMASK_AGENTSTATE);
                // Example: position 2 and byte 180 give (180 >> 4) & 3 = 11 & 3 = 3.
                return iAgentState;
            }
        }

        /// <remarks>
        /// LANDisconnectedEvent.
        /// </remarks>
        public class LANDisconnectedEvent
        {
            /// <summary> 
            /// Specifies the type of the abort (Normal abort/ALarm abort)
            /// </summary>
            public CDataStrucMain.AbortType abortType;

            /// <summary>
            ///     remote pbx number.
            /// </summary>
            public int ascId;

            //abort種別取得
            public int setAbortType
            {
                set
                {
                    // Only raw 0 and 1 are cast to AbortType; any other value stores
                    // AbortType.Error.
                    if (value == 0 || value == 1)
                    {
                        this.abortType = (CDataStrucMain.AbortType)value;
                    }
                    else
                    {
                        this.abortType = CDataStrucMain.AbortType.Error;
                    }
                }
            }
        }
        /// <remarks>
        /// CALoginEvent.
        /// </remarks>
        public class CALoginStateEvent
        {
            /// <summary>
            ///     Login  状態
            /// </summary>
            public CDataStrucMain.ExtensionStatus caType;

            /// <summary> 
            /// CallMobile内線番号
            /// </summary>
            public string extensionNo;

            /// <summary>
            ///     remote pbx number
            /// </summary>
            public int ascId;
        }
        /// <remarks>
        /// DeviceCallStatusEvent.
        /// </remarks>
        public class DeviceCallStatusEvent
        {
            /// <summary> 
            /// 発生したアクションを示します。
            /// </summary>
            public CDataStrucMain.DeviceCallStatusAction action;

            /// <summary> 
            /// デバイスの種類
            /// </summary>
            public CDataStrucMain.DeviceIDType deviceIDType;

            /// <summary> 
            /// 内線番号に対応するデバイス番号
            /// </summary>
            public int deviceNumber;

            /// <summary> 
            /// ダイヤル番号
            /// </summary>
            public string dialingNumber;

            /// <summary> 
            /// ラインの状態を示します。
            /// </summary>
            public CDataStrucMain.DeviceLineStatus lineStatus;

            /// <summary> 
            /// 保留コールを格納しているパークエリア
            /// CAC.NETではが使用されません。
            /// </summary>
            public int parkArea;

            /// <summary> 
            /// 保留コールのID
            /// </summary>
            public string parkCallID;

            /// <summary> 
            /// このイベントの変更を検出したイベント枠を指定します。
            /// </summary>
            public CDataStrucMain.DeviceCallStatusType statusType;
        }
        /// <remarks>
        /// ServiceCompletionFailureEvent.
        /// </remarks>
        public class ServiceCompletionFailureEvent
        {
            /// <summary> 
            /// コールID
            /// </summary>
            public string connectionCallID;

            /// <summary> 
            /// ダイヤル先のダイヤル番号
            /// </summary>
            public string connectionDialingNumber;

            /// <summary> 
            /// デバイスがサービスに完了できなかった機器のダイヤル番号
            /// </summary>
            public string deviceDialingNumber;
        }
        /// <remarks>
        /// DeviceCallStatusEventResult.
        /// </remarks>
        public class DeviceCallStatusEventResult
        {
            /// <summary> 
            /// DeviceCallStatus Event のList
            /// </summary>
            public List<DeviceCallStatusEvent> ListDeviceCallStatusEvent = new List<DeviceCallStatusEvent>();
        }
        /// <remarks>
        ///  ButtonPressEvent.
        /// </remarks>
        public class ButtonPressEvent
        {
            /// <summary> 
            /// ボタンの種類
            /// </summary>
            public int button;

            /// <summary> 
            /// ボタン表示のラベル
            /// </summary>
            public string buttonLabel;

            /// <summary> 
            /// 内線番号
            /// </summary>
            public string extensionNo;
        }
        /// <remarks>
        /// BackInServiceEvent.
        /// </remarks>
        public class BackInServiceEvent
        {
            /// <summary> 
            /// Specifies the type of device. 
            /// </summary>
            public int deviceIDType;

            /// <summary> 
            /// The device that came back in service.
            /// </summary>
            public int deviceNumber;

            /// <summary> 
            /// The dialing number for the device that came back in service.
            /// </summary>
            public string dialingNumber;
        }
        /// <remarks>
        /// OutOfServiceEvent.
        /// </remarks>
        public class OutOfServiceEvent
        {
            /// <summary> 
            /// Specifies the type of device. 
            /// The only valid value is BITDVC_INTERNALEXTENSION, which Specifies a device being monitored that is a PBX internal extension number.
            /// </summary>
            public int deviceIDType;

            /// <summary> 
            /// The extension number for the device or line that was taken out of service.
            /// </summary>
            public int deviceNumber;

            /// <summary> 
            /// The dialing number for the device that is going out of service.
            /// </summary>
            public string dialingNumber;
        }
        /// <remarks>
        /// DeviceServiceStatusEvent.
        /// </remarks>
        public class DeviceServiceStatusEvent
        {
            public int cabinet;
            public int deviceIDType;
            public int deviceNumber;
            public string dialingNumber;
            public int sourceType;
            public int status;
        }
        /// <remarks>
        /// CAServerRestartEvent.
        /// </remarks>
        public class CAServerRestartEvent
        {
            /// <summary>
            ///     remote pbx number
            /// </summary>
            public int ascId;
        }
        /// <remarks>
        /// CAServerPBXConnectEvent.
        /// </remarks>
        public class CAServerPBXConnectEvent
        {
            /// <summary>
            ///     remote pbx number
            /// </summary>
            public int ascId;
        }
        /// <remarks>
        /// ConfGroupStatusEvent.
        /// </remarks>
        public class ConfGroupStatusEvent
        {
            /// <summary>
            /// 会議グループ番号
            /// </summary>
            public int GroupNo;

            /// <summary>
            /// 会議グループ状態
            /// </summary>
            public CDataStrucMain.ConfGroupStatus Status;
        }
        /// <remarks>
        /// ConfGroupFlowStatusEvent.
        /// </remarks>
        public class ConfGroupFlowStatusEvent
        {
            /// <summary>
            /// 会議グループ番号
            /// </summary>
            public int groupNo;

            /// <summary>
            /// 会議参加のデバイス番号(セット/解除の場合)
            /// </summary>
            public string deviceNumber;

            /// <summary>
            /// 会議参加のコールID
            /// </summary>
            public string callID;

            /// <summary>
            /// 会議グループの状態
            /// </summary>
            public CDataStrucMain.ConfFlowStatus flowStatus;
        }
        /// <remarks>
        /// API Errer.
        /// </remarks>
        public class APIError
        {
            /// <summary>
            ///     公式リクエストＩＤ。
            /// </summary>
            public int reqID;
        }
        /// <remarks>
        /// LocationStatusEvent.
        /// </remarks>
        public class LocationStatusEvent
        {
            public int locationID;

            /// <summary>
            ///     1:Closed
            /// </summary>
            public int status;
        }

        /// <remarks>
        ///     送信Chat端末データ。
        /// </remarks>
        public class SendChatDataReq
        {
            /// <summary>
            ///  送信元の内線番号(PCから送信する場合、PCをログインしている内線番号)
            /// </summary>
            public string srcExtNumber;

            /// <summary>
            ///  宛先の内線番号
            /// </summary>
            public string dstExtNumber;

            /// <summary>
            ///  受送信するデータ種別(0: ShortMessage 1: その他)
            /// </summary>
            public int kind;

            /// <summary>
            ///  受送信するデータ長(0を指定した場合には無視する)
            /// </summary>
            public int len;

            /// <summary>
            ///  受送信するデータ本体(lenに0を指定した場合には無視する)
            /// </summary>
            public byte[] data;
        }

        /// <summary>
        /// デバイス番号の範囲
        /// </summary>
        private struct DeviceNumberRange
        {
            /// <summary>
            /// Both bounds are inclusive. SetAgentState tests key &gt;= min &amp;&amp; key &lt;=
            /// max, and the line-status loop stops once its counter exceeds max.
            /// </summary>
            public int min;
            public int max;
        }
    }
}
