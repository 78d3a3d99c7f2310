/*
 * Reads the connected inverter's Kisyu through CustomizableLogicInverterInfoReader and uses it to
 * decide whether compare, write, start or stop of the customizable logic, and monitoring may go
 * ahead. Most entry points build a fresh CustomizableLogicInverterInfo, show a warning or info
 * dialog on each failure path, and return false, so callers only see a bool plus out or ref
 * values. The protection helpers take the Kisyu code, the Kyoku and the Kisyu ini. They first ask
 * Common.getPWINVProtect for password detail values and fall back to other reads when that call
 * fails. ReadFuncCode and WriteFuncCode wrap single function-code transfers through the
 * CustomizableLogicOnline passed in, which carries the Kyoku and the state of earlier operations.
 */
namespace ALRIRIO {
    #region using ............

    using System;
    using System.Windows.Forms;
    using System.IO;

    #endregion

    /// <summary>
    /// カスタマイズ用インバータアクセスクラスです。
    /// </summary>
    public static class CustomizableLogicInverterAccess {
        /// <summary>
        /// File name resolved against Application.StartupPath in CanStartCompare. Its KISYUINF
        /// section maps a model and capacity index pair to one more function code to read.
        /// </summary>
        private const string INI_XLOADER_PATH = "XLoader.ini";
        private const string INI_OPTIONAL_SECTION = "KISYUINF";
        /// <summary>
        /// Both indices are written as uppercase hex without padding, so model index 3 and capacity
        /// index 10 give KISYUID_FUNCCODE3A.
        /// </summary>
        private const string INI_KISYUID_KEY = "KISYUID_FUNCCODE{0:X}{1:X}";
        /// <summary>
        /// Bit flags tested against the detail values from Common.getPWINVProtect: W is bit 0, R is
        /// bit 1, and RW combines them to 3.
        /// </summary>
        private const int PW_PROTECT_W = 1;
        private const int PW_PROTECT_R = 2;
        private const int PW_PROTECT_RW = PW_PROTECT_W | PW_PROTECT_R;
        /// <summary>
        /// Result of GetWriteProtection. F00Protection stops writing with a dialog. K222Protection
        /// lets writing continue but reports it to the caller through an out flag. NoProtection
        /// lets writing continue silently.
        /// </summary>
        private enum WriteProtections {
            /// <summary>
            /// 書込み保護なし
            /// </summary>
            NoProtection,
            /// <summary>
            /// K222保護
            /// </summary>
            K222Protection,
            /// <summary>
            /// F00保護
            /// </summary>
            F00Protection,
        }

        /// <summary>
        /// インバータの機種の読込を行います。
        /// </summary>
        /// <param name="online">今までの操作が引き継がれるCustomizableLogicOnlineを指定します。</param>
        /// <param name="connectedInvInfo">機種コード、容量、内部機種を格納するCustomizableLogicInverterInfo</param>
        /// <returns>true：読込成功</returns>
        public static bool ReadKisyuFromInverter(CustomizableLogicOnline online, ref CustomizableLogicInverterInfo connectedInvInfo) {
            // Succeeds only when the Kisyu was read and a Kisyu ini was found for it. A Kisyu
            // without an ini counts as unsupported, and its code is put into the warning.
            bool bResult = false;

            if (CustomizableLogicInverterInfoReader.ReadKisyu(online, connectedInvInfo)) {

                if (connectedInvInfo.Kisyu.Ini != null) {
                    bResult = true;
                } else {
                    // The _TP message variant is chosen only when the touch-panel check returns
                    // exactly 1; the other write and start paths below use the same rule.
                    if(API.TouchPanel_Connect_Check() == 1) {
                        Common.dispWarning(string.Format(CustomizableLogicResources.Inverter_KisyuUnknown_Format_TP, connectedInvInfo.Kisyu.KisyuCode));
                    } else {
                        Common.dispWarning(string.Format(CustomizableLogicResources.Inverter_KisyuUnknown_Format, connectedInvInfo.Kisyu.KisyuCode));
                    }
                }
            } else {
                // Reached when the Kisyu itself could not be read, so there is no Kisyu code to
                // show.
                Common.dispWarning(global::ALRIRIO.Properties.Resources.WarnMsg_NotGetINVModel);
            }

            return bResult;
        }

        /// <summary>
        /// 接続しているインバータからCustomizableLogicCompareResult生成します。
        /// </summary>
        /// <param name="online">今までの操作が引き継がれるCustomizableLogicOnlineを指定します。</param>
        /// <param name="compareResult">生成先</param>
        /// <returns></returns>
        public static bool CanStartCompare(CustomizableLogicOnline online, ref CustomizableLogicCompareResult compareResult) {
            // Returns false and leaves compareResult untouched when the Kisyu cannot be read or
            // read protection is set. Otherwise it fills DestinationKisyu and DestinationName and
            // returns true, even when the later function-code reads fail.
            bool bResult = false;

            CustomizableLogicInverterInfo connectedInvInfo = new CustomizableLogicInverterInfo();

            if (CustomizableLogicInverterAccess.ReadKisyuFromInverter(online, ref connectedInvInfo)) {

                // A read-protected inverter ends the comparison with an info dialog rather than a
                // warning.
                if (IsReadProtection(connectedInvInfo.Kisyu.GetLoaderKisyuCode(), online.Kyoku, connectedInvInfo.Kisyu.Ini)) {

                    Common.dispInfoOK(CustomizableLogicResources.InfoMsg_PassProtect);
                    return false;
                }

                compareResult.DestinationKisyu = connectedInvInfo.Kisyu;
                bResult = true;

                // Each value stays 0 when its read fails, because ReadFuncCode clears its out
                // value before reading. The name is then built from whatever values were obtained.
                ushort usModelFuncCodeValue = 0;
                ushort usCapacityFuncCodeValue = 0;
                ushort usInitSetValFuncCodeValue = 0;
                ushort usOptionalFuncCodeValue = 0;
                ushort usOptionalKisyuIdFuncCodeValue = 0;

                CustomizableLogicInverterAccess.ReadFuncCode(online, WrapInvTypeDisplay.GetModelFuncCode(), out usModelFuncCodeValue);
                CustomizableLogicInverterAccess.ReadFuncCode(online, WrapInvTypeDisplay.GetCapacityFuncCode(), out usCapacityFuncCodeValue);
                CustomizableLogicInverterAccess.ReadFuncCode(online, WrapInvTypeDisplay.GetInitSetValFuncCode(), out usInitSetValFuncCodeValue);

                int nModelIndex = 0;
                int nCapaIndex = 0;
                // The model function code holds the model index in its top four bits and the
                // capacity index in the next four. For example, 0x3A00 gives model 3 and capacity
                // 10, and that pair selects both the optional function code and the ini key.
                nModelIndex = (usModelFuncCodeValue >> 12) & 0x0F;
                nCapaIndex = (usModelFuncCodeValue >> 8) & 0x0F;

                //オプション機能コード
                CustomizableLogicInverterAccess.ReadFuncCode(online, API.GetOptionalFuncCodeType(nModelIndex, nCapaIndex), out usOptionalFuncCodeValue);

                //XLoader.iniのオプション機能コード
                string strKey = string.Format(INI_KISYUID_KEY, nModelIndex, nCapaIndex);
                // The string stored under the formatted key is itself treated as a function-code
                // name and read from the inverter.
                CIniReadCustom iniFile = new CIniReadCustom(Path.Combine(Application.StartupPath, INI_XLOADER_PATH));
                CustomizableLogicInverterAccess.ReadFuncCode(online, iniFile.GetIniString(INI_OPTIONAL_SECTION, strKey), out usOptionalKisyuIdFuncCodeValue);

                // All five values, each 0 if its read failed, go to
                // PrdAdaptor.CreateInverterTypeName to form the destination name.
                compareResult.DestinationName = PrdAdaptor.CreateInverterTypeName(usModelFuncCodeValue, usCapacityFuncCodeValue, usInitSetValFuncCodeValue, usOptionalFuncCodeValue, usOptionalKisyuIdFuncCodeValue);
            }

            return bResult;
        }

        /// <summary>
        /// 書込の条件を満たしているかチェックします。
        /// </summary>
        /// <param name="online">今までの操作が引き継がれる CustomizableLogicOnlineを指定します。</param>
        /// <param name="projectInvInfo">プロジェクトの情報を持つCustomizableLogicInverterInfoを指定します。</param>
        /// <param name="bSameInv">同じインバータのときtrue</param>
        /// <param name="bK222Protection">K222保護を解除するときtrue</param>
        /// <returns></returns>
        public static bool CanWriteToInverter(CustomizableLogicOnline online, CustomizableLogicInverterInfo projectInvInfo, out bool bSameInv, out bool bK222Protection) {
            // The outputs default to same inverter and no K222 release. The method returns true
            // only when writing may proceed, which includes a model mismatch that the user
            // accepted with OK.
            bool bResult = false;
            bSameInv = true;
            bK222Protection = false;

            CustomizableLogicInverterInfo connectedInvInfo = new CustomizableLogicInverterInfo();

            if (CustomizableLogicInverterInfoReader.ReadKisyu(online, connectedInvInfo)) {

                // Unlike the other entry points, a missing Kisyu ini is accepted when a touch
                // panel is connected. In that case GetWriteProtection returns NoProtection without
                // any check.
                if ((connectedInvInfo.Kisyu.Ini != null) || (API.Is_TouchPanel_Connect_Check())) {

                    WriteProtections protection = CustomizableLogicInverterAccess.GetWriteProtection(connectedInvInfo.Kisyu.GetLoaderKisyuCode(), online.Kyoku, connectedInvInfo.Kisyu.Ini);

                    switch(protection) {
                        // F00 protection rejects the write with an info dialog only.
                        case WriteProtections.F00Protection:
                            Common.dispInfoOK(CustomizableLogicResources.InfoMsg_PassProtect);
                            return false;

                        case WriteProtections.K222Protection:
                        case WriteProtections.NoProtection:
                        default:

                            // K222 takes the same path as no protection. The only difference is
                            // that bK222Protection tells the caller that the K222 protection is to
                            // be released.
                            if (protection == WriteProtections.K222Protection) {
                                bK222Protection = true;
                            }

                            // A different Kisyu is logged at Fatal level with both models, then
                            // shown in an OK/Cancel dialog. OK continues with bSameInv false, and
                            // Cancel returns false.
                            if (!projectInvInfo.Kisyu.Equals(connectedInvInfo.Kisyu)) {
                                bSameInv = false;

                                online.Logger.LogWriter(string.Format("Inverter model (Customizable logic project): [{0}]", projectInvInfo.Kisyu.ToString())
                                                , CustomizableLogicLog.LogTypes.Fatal, 1);
                                online.Logger.LogWriter(string.Format("Inverter model (Connected inverter): [{0}]", connectedInvInfo.Kisyu.ToString())
                                                , CustomizableLogicLog.LogTypes.Fatal, 1);

                                string strMssage = "";
                                if(API.TouchPanel_Connect_Check() == 1) {
                                    strMssage = CustomizableLogicResources.WriteToInverter_Kisyu_Missmatch_TP;
                                } else {
                                    strMssage = CustomizableLogicResources.WriteToInverter_Kisyu_Missmatch;
                                }

                                if (Common.dispInfoOKCancel(
                                    string.Format(strMssage
                                    , projectInvInfo.Kisyu.GetDisplayKisyuName()
                                    , connectedInvInfo.Kisyu.GetDisplayKisyuName())) == DialogResult.Cancel) {

                                    return bResult;
                                }
                            } else {
                                //容量機能コードは初期設定値が変化したときに更新されるのが原因
                                ushort usCapacityCode = 0;
                                ushort usConnectedInvCapacityCode = 0;
                                // usCapacityCode is read live from the inverter.
                                // usConnectedInvCapacityCode is computed from the project's Kisyu
                                // and capacity through the model, region, voltage and capacity
                                // index chain below, where each index depends on the ones before
                                // it.
                                CustomizableLogicInverterAccess.ReadFuncCode(online, WrapInvTypeDisplay.GetCapacityFuncCode(), out usCapacityCode);

                                // Any exception in the index conversion ends the check with false
                                // and no dialog.
                                try {
                                    ushort usModelIndex = (ushort)API.ToModelIndex(projectInvInfo.Kisyu.GetLoaderKisyuCode());
                                    ushort usRegionIndex = (ushort)API.ToRegionIndex(projectInvInfo.Kisyu.RegionCode, usModelIndex);
                                    ushort usVoltageIndex = (ushort)API.ToVoltageIndex(projectInvInfo.Kisyu.VoltageCode, usRegionIndex, usModelIndex);
                                    ushort usCapacityIndex = (ushort)API.ToCapacityIndexByValue(projectInvInfo.Capacity, usRegionIndex, usModelIndex, usVoltageIndex);
                                    usConnectedInvCapacityCode = API.ToCapaCodeByIndex(usCapacityIndex, usRegionIndex, usModelIndex, usVoltageIndex);
                                } catch {
                                    return false;
                                }

                                // When the Kisyu matches but the voltage, region or capacity code
                                // differs, writing is still allowed, with bSameInv false.
                                if ((projectInvInfo.Kisyu.VoltageCode != connectedInvInfo.Kisyu.VoltageCode)
                                    || (projectInvInfo.Kisyu.RegionCode != connectedInvInfo.Kisyu.RegionCode)
                                    || usCapacityCode != usConnectedInvCapacityCode) {
                                    bSameInv = false;
                                }
                            }

                            bResult = true;
                            break;
                    }
                } else {
                    if(API.TouchPanel_Connect_Check() == 1) {
                        Common.dispWarning(string.Format(CustomizableLogicResources.WriteToInverter_Kisyu_Unknown_TP, connectedInvInfo.Kisyu.KisyuCode));
                    } else {
                        Common.dispWarning(string.Format(CustomizableLogicResources.WriteToInverter_Kisyu_Unknown, connectedInvInfo.Kisyu.KisyuCode));
                    }
                }
            } else {
                Common.dispWarning(global::ALRIRIO.Properties.Resources.WarnMsg_NotGetINVModel);
            }

            return bResult;
        }

        /// <summary>
        /// カスタマイズ用ロジックの動作開始/停止を行います
        /// </summary>
        /// <param name="online">今までの操作が引き継がれる CustomizableLogicOnlineを指定します。</param>
        /// <param name="bStart">開始のときtrue</param>
        /// <returns></returns>
        public static bool StarStopCustomizableLogic(CustomizableLogicOnline online, bool bStart) {
            // Reads the mode function code named in the Kisyu ini and writes the requested value
            // only when it differs. A repeated start or stop therefore shows an "already" warning
            // and returns false without writing. True is returned only after a successful write.
            bool bResult = false;
            CustomizableLogicInverterInfo invInfo = new CustomizableLogicInverterInfo();

            if (CustomizableLogicInverterInfoReader.ReadKisyu(online, invInfo)) {

                if (invInfo.Kisyu.Ini != null) {
                    ushort usCurValue = 0;

                    if (CustomizableLogicInverterAccess.ReadFuncCode(online, invInfo.Kisyu.Ini.ModeFuncCode.Code, out usCurValue)) {
                        // GetValue(bStart) gives the target value for the requested direction.
                        ushort usSetValue = invInfo.Kisyu.Ini.ModeFuncCode.GetValue(bStart);

                        if (usCurValue == usSetValue) {
                            Common.dispWarning(bStart ? CustomizableLogicResources.U00Start_Already : CustomizableLogicResources.U00Stop_Already);
                        } else if (CustomizableLogicInverterAccess.WriteFuncCode(online, invInfo.Kisyu.Ini.ModeFuncCode.Code, usSetValue)) {
                            Common.dispInfoOK(bStart ? CustomizableLogicResources.U00Start_Succeeded : CustomizableLogicResources.U00Stop_Succeeded);
                            bResult = true;
                        } else {
                            Common.dispWarning(string.Format(bStart ? CustomizableLogicResources.U00Start_Failed_Write : CustomizableLogicResources.U00Stop_Failed_Write, invInfo.Kisyu.Ini.ModeFuncCode.Code));
                        }

                    } else {
                        Common.dispWarning(string.Format(bStart ? CustomizableLogicResources.U00Start_Failed_Read : CustomizableLogicResources.U00Stop_Failed_Read, invInfo.Kisyu.Ini.ModeFuncCode.Code));
                    }
                } else {
                    Common.dispWarning(string.Format(bStart ? CustomizableLogicResources.U00Start_Kisyu_Unknown : CustomizableLogicResources.U00Stop_Kisyu_Unknown, invInfo.Kisyu.KisyuCode));
                }
            } else {
                Common.dispWarning(global::ALRIRIO.Properties.Resources.WarnMsg_NotGetINVModel);
            }

            return bResult;
        }

        /// <summary>
        /// 機種がモニタに対応しているかを返します
        /// </summary>
        /// <param name="online">今までの操作が引き継がれる CustomizableLogicOnlineを指定します。</param>
        /// <returns></returns>
        public static bool IsStartMonitor(CustomizableLogicOnline online) {
            // Monitoring is allowed only when the Kisyu is known, read protection is off, and the
            // mode function code currently equals the ini StartValue. Every other case shows a
            // dialog and returns false.
            bool bResult = false;

            CustomizableLogicInverterInfo connectedInvInfo = new CustomizableLogicInverterInfo();

            if (CustomizableLogicInverterInfoReader.ReadKisyu(online, connectedInvInfo)) {

                if (connectedInvInfo.Kisyu.Ini != null) {

                    if (CustomizableLogicInverterAccess.IsReadProtection(connectedInvInfo.Kisyu.GetLoaderKisyuCode(), online.Kyoku, connectedInvInfo.Kisyu.Ini)) {
                        Common.dispInfoOK(CustomizableLogicResources.InfoMsg_PassProtect);
                        return false;
                    }

                    ushort usCurValue = 0;

                    if (CustomizableLogicInverterAccess.ReadFuncCode(online, connectedInvInfo.Kisyu.Ini.ModeFuncCode.Code, out usCurValue)) {

                        if (usCurValue == connectedInvInfo.Kisyu.Ini.ModeFuncCode.StartValue) {
                            bResult = true;
                        } else {
                            Common.dispWarning(CustomizableLogicResources.Monitor_U00Stopped);
                        }
                    } else {
                        Common.dispWarning(string.Format(CustomizableLogicResources.Monitor_U00ReadFailed_Format, connectedInvInfo.Kisyu.Ini.ModeFuncCode.Code));
                    }
                } else {
                    Common.dispWarning(string.Format(CustomizableLogicResources.Monitor_Kisyu_Unknown_Format, connectedInvInfo.Kisyu.KisyuCode));
                }
            } else {
                Common.dispWarning(global::ALRIRIO.Properties.Resources.WarnMsg_NotGetINVModel);
            }

            return bResult;
        }

        #region パスワード保護

        /// <summary>
        /// 読込みパスワード保護が解除されている事を確認します
        /// </summary>
        /// <param name="nKisyuCode">機種コード</param>
        /// <param name="sKyoku">轄</param>
        /// <param name="kisyuIni">カスタマイズ用動作開始終了用機能コード情報格納クラス</param>
        /// <returns></returns>
        private static bool IsReadProtection(int nKisyuCode, short sKyoku, CustomizableLogicKisyuIni kisyuIni) {
            // Starts as protected. When Common.getPWINVProtect succeeds, the R bit in either
            // detail value means protected: details 2 and 0 give protected, while 1 and 0 give
            // unprotected.
            bool bProtected = true;

            int nPwDetailF200;
            int nPwDetailF201;

            if (Common.getPWINVProtect(PW_PROTECT_W, out nPwDetailF200, out nPwDetailF201, nKisyuCode, sKyoku)) {
                if (((nPwDetailF200 & PW_PROTECT_R) == PW_PROTECT_R)
                    || ((nPwDetailF201 & PW_PROTECT_R) == PW_PROTECT_R)) {
                    bProtected = true;
                } else {
                    bProtected = false;
                }
            } else {
                // Otherwise the mode function code is read directly through PrdAdaptor. Any
                // exception is caught, which leaves usValue at 0, and
                // CustomizableLogicAdaptor.IsPwLockedCode on that value decides the result.
                ushort usValue = 0;
                try {
                    PrdAdaptor.ReadFuncCode(sKyoku, kisyuIni.ModeFuncCode.Code, ref usValue);
                } catch {
                }

                if (CustomizableLogicAdaptor.IsPwLockedCode(usValue)) {
                    bProtected = true;
                } else {
                    bProtected = false;
                }
            }

            return bProtected;
        }

        /// <summary>
        /// 書込みパスワード保護の種類チェックを行い、K222保護なしのとき書込みの条件を満たしタ事を確認します
        /// </summary>
        /// <param name="nKisyuCode">機種コード</param>
        /// <param name="sKyoku">轄</param>
        /// <param name="kisyuIni">カスタマイズ用動作開始終了用機能コード情報格納クラス</param>
        /// <returns></returns>
        private static WriteProtections GetWriteProtection(int nKisyuCode, short sKyoku, CustomizableLogicKisyuIni kisyuIni) {
            // Starts at F00Protection, but every path below assigns its own result.
            WriteProtections nResult = WriteProtections.F00Protection;

            if(API.Is_TouchPanel_Connect_Check()) {
                //LCD接続で保護はかかっていないものとする
                return WriteProtections.NoProtection;
            }

            int nPwDetailF200;
            int nPwDetailF201;

            if (Common.getPWINVProtect(PW_PROTECT_W, out nPwDetailF200, out nPwDetailF201, nKisyuCode, sKyoku)) {
                // Only the W bit of the second detail value marks K222 protection; the first
                // detail value is not looked at for writing.
                if ((nPwDetailF201 & PW_PROTECT_W) == PW_PROTECT_W) {
                    nResult = WriteProtections.K222Protection;
                } else {
                    nResult = WriteProtections.NoProtection;
                }
            } else {
                bool bReadF00Protect = false;

                if (!Common.readF00Protect(nKisyuCode, sKyoku, out bReadF00Protect)) {
                    nResult = WriteProtections.NoProtection;
                }

                // The outcome follows bReadF00Protect alone: true gives F00Protection, and false
                // gives NoProtection.
                if (bReadF00Protect) {//F00で保護
                    nResult = WriteProtections.F00Protection;
                } else {
                    nResult = WriteProtections.NoProtection;
                }
            }

            return nResult;
        }
        #endregion

        /// <summary>
        /// 機能コードを読込みます。
        /// </summary>
        /// <param name="online">今までの操作が引き継がれる CustomizableLogicOnline</param>
        /// <param name="strFuncCode">読込む機能コード</param>
        /// <param name="usValue">読込んだデータの格納先</param>
        /// <returns></returns>
        public static bool ReadFuncCode(CustomizableLogicOnline online, string strFuncCode, out ushort usValue) {
            // usValue is zeroed first, so a caller that ignores the return value gets 0 after a
            // failed read.
            usValue = 0;

            PrdParaFuncCode funcCode = new PrdParaFuncCode(strFuncCode);
            bool bResult = online.ReadFunctionCode(funcCode, true);

            if (bResult) {
                usValue = funcCode.Value;
            }

            return bResult;
        }

        /// <summary>
        /// 機能コードを書込みます。
        /// </summary>
        /// <param name="online">今までの操作が引き継がれる CustomizableLogicOnline</param>
        /// <param name="strFuncCode">書込む機能コード</param>
        /// <param name="usValue">設定値</param>
        /// <returns></returns>
        public static bool WriteFuncCode(CustomizableLogicOnline online, string strFuncCode, ushort usValue) {
            // Builds the code object with the value to send and returns the online layer's success
            // flag unchanged.
            PrdParaFuncCode funcCode = new PrdParaFuncCode(strFuncCode, usValue);

            return online.WriteFunctionCode(funcCode, true);
        }
    }
}
