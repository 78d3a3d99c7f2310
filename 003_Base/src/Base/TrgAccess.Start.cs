/*
 * Prepares and launches a trace for TrgAccess. SetWaveData copies an RTM_WAVEINF into traceCommand
 * without communicating: station numbers, function codes, masks, the station used for channel-less
 * communication, the sampling period and the buffer size. Start then allocates the buffers,
 * records the trigger condition and sends a Write command followed by a Start command. Start
 * relies on the waveData stored by SetWaveData, GetWaveData or ReStart. The cached SettingInfo is
 * rebuilt when nothing is cached or when the mode differs from the one last given to SetWaveData.
 */
using System;

namespace Base
{
    /// <summary>
    /// 波形情報（RTM_WAVEINF）をトレースコマンドに設定し、トレースを開始する部分
    /// </summary>
    public partial class TrgAccess
    {
        /// <summary>現在のトレースモード</summary>
        private TraceMode mode;

        /// <summary>デジタル信号の機能コードとデータ数の参照用</summary>
        private SettingInfo settingInfo;

        /// <summary>
        /// This compares against the field this.mode, which SetWaveData updates only after this
        /// call, so a mode change triggers a reload of all four tables.
        /// </summary>
        private SettingInfo GetSettingInfo(TraceMode mode)
        {
            if (settingInfo == null || this.mode != mode)
            {
                settingInfo = new SettingInfo();
                settingInfo.readInvInfo();
                settingInfo.readDigitalSourceInfo(mode);
                settingInfo.readRealTimeTraceInfo(mode);
                settingInfo.ReadTraceInfo(mode);
            }
            return settingInfo;
        }

        /// <summary>
        /// 波形情報をトレースコマンドに設定する（機器との通信はしない）
        /// </summary>
        /// <returns>チャンネル数が範囲外なら false</returns>
        public unsafe bool SetWaveData(RTM_WAVEINF waveData, TraceMode mode)
        {
            // Counts beyond the fixed arrays (8 analog, 16 digital) are rejected before anything
            // in traceCommand or this object changes, so a failed call leaves the previous setup
            // intact.
            if (waveData == null
                || waveData.nNumOfAnalogCh < 0 || waveData.nNumOfAnalogCh > 8
                || waveData.nNumOfDigitalCh < 0 || waveData.nNumOfDigitalCh > 16)
            {
                return false;
            }
            SettingInfo setting = GetSettingInfo(mode);
            this.mode = mode;
            this.waveData = waveData;

            var p = traceCommand.data;
            traceCommand.NumberOfAnalog = waveData.nNumOfAnalogCh;
            traceCommand.NumberOfDigital = waveData.nNumOfDigitalCh;
            int target = 0;
            // All 8 analog slots are rewritten on every call; unused slots get station 0 but still
            // carry that array entry's code, type, mask and shift.
            for (int i = 0; i < 8; i++)
            {
                ANALOG_WAVEINF a = waveData.astAnalogCh[i];
                bool use = i < waveData.nNumOfAnalogCh;
                traceCommand.set_RS485No(i, use ? a.nInvNo : 0);
                traceCommand.set_FuncCodeAddress(i, a.byFuncCodeKind);
                traceCommand.set_FuncCodeNumber(i, a.byFuncCodeNo);
                // Only nSign equal to 1 marks the channel as signed; any other value is sent as 0.
                traceCommand.set_ChType(i, (short)(a.nSign == 1 ? 1 : 0));
                traceCommand.set_BitMask(i, a.wBitMask);
                traceCommand[i] = a.szBitShift;
                // target ends up as the station of the first used channel, checking analog
                // channels before digital ones.
                if (use && target == 0)
                {
                    target = a.nInvNo;
                }

                // 最大周波数の機能コード（SetMaxFrequency で読む）
                p->PFE_INVMgrNo.astAnalogCh[i].lInvNo = use ? a.nInvNo : 0;
                byte kind = 0, no = 0;
                // This reads the MaxFrequency entry from the [Device] section of the slot's model
                // file and splits it into kind and number for SetMaxFrequency.
                PrdParaFuncCode.ParseFuncCode(PrdAdaptor.ReadModelIni(a.byKisyuCode, "Device", "MaxFrequency"), ref kind, ref no);
                p->PFE_INVMgrNo.astAnalogCh[i].cChType = kind;
                p->PFE_INVMgrNo.astAnalogCh[i].cOffset = no;
                // The bounds check allows channels to be shorter than 8. Code packs the kind into
                // the high byte and the number into the low byte, so kind 2 with number 5 gives
                // 0x0205.
                if (i < channels.Length)
                {
                    channels[i].CommunicationId = use ? a.nInvNo : 0;
                    channels[i].Code = use ? a.byFuncCodeKind << 8 | a.byFuncCodeNo : 0;
                }
            }
            for (int j = 0; j < 16; j++)
            {
                DIGITAL_WAVEINF d = waveData.astDigitalCh[j];
                bool use = j < waveData.nNumOfDigitalCh;
                // Digital function codes come from the digital source table by model, generation,
                // block and item; a missing table or an out-of-range block or item falls back to a
                // new DIGITALITEM.
                DIGITALINF inf = setting.getDigitalSourceInfo(d.byKisyuCode, d.byGenerationCode);
                DIGITALITEM item = (inf != null && d.byBlock < inf.nNumofBlock && d.byItem < inf.astDigitalBlock[d.byBlock].nNumofItem)
                    ? inf.astDigitalBlock[d.byBlock].astDigitaItem[d.byItem] : new DIGITALITEM();
                // Digital channels occupy command slots 8 to 23, after the 8 analog slots.
                traceCommand.set_RS485No(8 + j, use ? d.nInvNo : 0);
                traceCommand.set_FuncCodeAddress(8 + j, item.byFuncCodeKind);
                traceCommand.set_FuncCodeNumber(8 + j, item.byFuncCodeNo);
                traceCommand.set_FuncCodeBitPosition(8 + j, item.byBitPosi);
                if (use && target == 0)
                {
                    target = d.nInvNo;
                }
            }
            // ch を使わない通信（トレースバックのバンク読出し等）は ch1 の対象インバータへ（画面と同じ）
            p->PFE_INVMgrNo.lIndMgrNo = target != 0 ? target : waveData.astAnalogCh[0].nInvNo;

            // サンプリング周期（ms → µs）と採取データ数
            p->lSamplingTime_us = (int)(waveData.nSamplingTime * 1000.0);
            REALTIMEINF trace = setting.getRealTimeTraceInfo(waveData.astAnalogCh[0].byKisyuCode, waveData.astAnalogCh[0].byGenerationCode);
            // The real-time maximum for the first analog channel's model takes precedence. If it
            // is missing or zero, the general trace maximum is used, and both stored counts are at
            // least 1.
            int max = (trace != null && trace.nNumOfRealMaxData > 0) ? trace.nNumOfRealMaxData : setting.getTraceInfo().nNumOfMaxData;
            traceCommand.MaxTraceBufferSize = (uint)Math.Max(max, 1);
            traceCommand.HistNumOfMaxData = Math.Max(max, 1);
            return true;
        }

        /// <summary>
        /// 機器に残っているトレースの情報を波形情報に反映する
        /// </summary>
        public bool GetWaveData(RTM_WAVEINF waveData)
        {
            // This fails when no trace data is held. Otherwise it copies only the channel counts
            // back from traceCommand, capped at 8 and 16, and keeps waveData for Start.
            if (waveData == null || data.Count == 0)
            {
                return false;
            }
            this.waveData = waveData;
            waveData.nNumOfAnalogCh = (short)Math.Min(traceCommand.NumberOfAnalog, 8);
            waveData.nNumOfDigitalCh = (short)Math.Min(traceCommand.NumberOfDigital, 16);
            return true;
        }

        /// <summary>
        /// トレースを開始する
        /// </summary>
        /// <returns>0:正常 -1,-2:通信不可 -4:設定不正 -100:トレース中</returns>
        public unsafe int Start(StartKind kind, int bankNo)
        {
            // A trace thread that is still alive blocks a new start, which is reported as -100.
            if (adaptor.IsRunningThread())
            {
                return -100;
            }
            if (waveData == null || waveData.nNumOfAnalogCh + waveData.nNumOfDigitalCh == 0)
            {
                return -4;
            }
            var p = traceCommand.data;
            switch (kind)
            {
                case StartKind.HistoricalTrace: p->LoadAccessKind = WrapTraceCommand.Trace.Histrical; break;
                case StartKind.TraceBack: p->LoadAccessKind = WrapTraceCommand.Trace.TraceBack; break;
                default: p->LoadAccessKind = WrapTraceCommand.Trace.RealTime; break;
            }
            traceCommand.TraceBackBank = (short)bankNo;

            // 最大周波数（対象インバータから読む）
            try
            {
                UInt16 wNmax = 0;
                // The value is read from the station stored in lIndMgrNo by SetWaveData. A zero
                // return or any exception gives -2 before any buffer is allocated.
                if (GetNmaxValtoINV(p->PFE_INVMgrNo.lIndMgrNo, &wNmax) == 0)
                {
                    return -2;
                }
                p->PFE_INVMgrNo.wNmax = wNmax;
                SetMaxFrequency();
            }
            catch (Exception)
            {
                return -2;
            }

            // バッファ（1ch あたり MaxTraceBufferSize サンプル）
            int max = (int)traceCommand.MaxTraceBufferSize;
            // Sizes are in bytes at 4 per sample. The device side divides by 4 to get samples per
            // channel, so MaxTraceBufferSize 1000 gives 4000 bytes and 1000 samples per channel.
            data.CreateChannelBuffer(max * 4);
            digitalDataArea.CreateBuffer(max);
            digitalGritchArea.CreateBuffer(max);
            adaptor.getTraceDataArea_RTM(0, data.GetReference(), (uint)(max * 4));
            data.Orand = waveData.byTrgCondition;

            // トリガ条件（トリガレベルは変換式の逆で生データ単位にする）
            short aCh = -1, aType = 0, aSign = 0;
            float level = 0;
            // Only the first analog channel with bTrgFlg 1 becomes the trigger channel; aCh stays
            // -1 when no channel is flagged.
            for (short i = 0; i < waveData.nNumOfAnalogCh; i++)
            {
                ANALOG_WAVEINF a = waveData.astAnalogCh[i];
                if (a.bTrgFlg == 1)
                {
                    ConversionFormula f = a.conversionFormula;
                    // The conversion is inverted to get raw units. For example, fTrgValue 50 with
                    // Multiplication 10 and Division 1 gives 5; with no formula or a zero
                    // multiplier, the value passes through unchanged.
                    level = (f != null && f.Multiplication != 0) ? a.fTrgValue * f.Division / f.Multiplication : a.fTrgValue;
                    aCh = i;
                    aType = a.byTrgEdge;
                    aSign = a.nSign;
                    break;
                }
            }
            short* dCh = stackalloc short[16];
            short* dType = stackalloc short[16];
            // All 16 entries are filled, with 0 for unused channels, so both arrays passed on are
            // fully defined.
            for (int j = 0; j < 16; j++)
            {
                bool use = j < waveData.nNumOfDigitalCh;
                dCh[j] = (short)(use ? waveData.astDigitalCh[j].bTrgFlg : 0);
                dType[j] = (short)(use ? waveData.astDigitalCh[j].byTrgEdge : 0);
            }
            adaptor.WriteSourceInf(aCh, aSign, level, aType, waveData.nNumOfPreTrig, dCh, dType);

            // Connections are reopened before sending. A failed Write gives -2 and a failed Start
            // gives -1, and the tracing flags are set only after both commands succeed.
            AllClose();
            AllOpen();
            traceCommand.data->lTraceAddr = WrapTraceCommand.Type.Write;
            if (!adaptor.SendCommand(traceCommand))
            {
                return -2;
            }
            traceCommand.data->lTraceAddr = WrapTraceCommand.Type.Start;
            if (!adaptor.SendCommand(traceCommand))
            {
                return -1;
            }
            isTracing = true;
            bInitial = true;
            bCancel = false;
            return 0;
        }

        /// <summary>
        /// 現在のモードでトレースを開始し直す
        /// </summary>
        public int ReStart(RTM_WAVEINF waveData)
        {
            // The stored wave data is replaced without running SetWaveData, so traceCommand keeps
            // the channel setup from the last SetWaveData. The start kind follows the mode saved
            // there, always with bank 0.
            this.waveData = waveData;
            switch (mode)
            {
                case TraceMode.HIM: return Start(StartKind.HistoricalTrace, 0);
                case TraceMode.TBM: return Start(StartKind.TraceBack, 0);
                default: return Start(StartKind.RealTimeTrace, 0);
            }
        }
    }
}
