/*
 * Runs traces on a background thread. MultiInvTraceCommand dispatches commands: Write groups
 * channels by station into TraceGroups with one column per distinct code, and Start starts a
 * loader trace per station and launches TraceLoop. TraceLoop queues each station's raw rows, and
 * once every group holds a row, Append merges one row per group into eight analog values and a
 * 16-bit digital word. It writes them into the registered tagTRC_DATA buffers, checks the trigger
 * and decides when to stop. s_trc and the channel tables are swapped under s_trcLock, and status
 * fields are volatile for polling.
 */
using System;
using System.Collections.Generic;
using System.Threading;

/// <summary>
/// トレースエンジン（リアルタイム・ヒストリカル・トレースバック）。
/// コマンド（stTRACECOMMANDPRM）の lTraceAddr でコマンド種別、LoadAccessKind でトレース種別を判断し、
/// 機器 API のトレースで採取したサンプルを tagTRC_DATA のバッファへ書き込むスレッドを動かす。
/// </summary>
internal static unsafe partial class Module1
{
    // LoadAccessKind（WrapTraceCommand.Trace と同じ値）
    private const int KIND_HIS = 0, KIND_RTM = 1, KIND_TBM = 2, KIND_REHIS = 3;

    // トリガステータス
    private const int TRG_DETECT = 0x0001, TRG_STOP = 0x0002, TRG_WAIT = 0x0004;
    // リアルタイムトレースステータス
    private const int STS_COMM_ERR = 0x8000, STS_DISCONTINUOUS = 0x0100;

    /// <summary>
    /// There is one group per station. Codes lists its distinct function codes in column order, and
    /// Samples queues rows that hold one value per code.
    /// </summary>
    private sealed class TraceGroup
    {
        public int Kyoku;
        public List<string> Codes = new List<string>();
        public Queue<ushort[]> Samples = new Queue<ushort[]>();
    }

    /// <summary>
    /// Each channel points at one column of its group's row. Bit is used by digital channels, and
    /// Signed, Mask and Shift by analog ones.
    /// </summary>
    private sealed class TraceChannel
    {
        public TraceGroup Group;
        public int Column;
        public int Bit;
        public bool Signed;
        public ushort Mask;
        public sbyte Shift;
    }

    private static readonly object s_trcLock = new object();
    private static tagTRC_DATA* s_trc;
    private static tagDGT_DATA* s_dgt;
    private static tagGGT_DATA* s_ggt;
    private static stTRACECOMMANDPRM* s_cmd;
    private static Trgdefine.Trigger* s_trg;
    private static ushort* s_bank;
    private static Thread s_thread;
    /// <summary>
    /// This is checked once per loop pass, so the thread ends after the pass in progress.
    /// </summary>
    private static volatile bool s_stopReq;
    private static volatile int s_trgStatus;
    private static volatile int s_status;

    private static List<TraceGroup> s_groups = new List<TraceGroup>();
    private static TraceChannel[] s_analog = new TraceChannel[0];
    private static TraceChannel[] s_digital = new TraceChannel[0];
    /// <summary>
    /// s_maxData is the sample count at which a triggered historical trace or a trace-back stops.
    /// </summary>
    private static int s_kind, s_maxData;
    /// <summary>
    /// These hold the previous sample for edge detection, and s_havePrev stays false until the
    /// first sample after a start.
    /// </summary>
    private static int[] s_prevA = new int[8];
    private static int s_prevD;
    private static bool s_havePrev;

    #region 領域
    public static int GetBnkStsArea(uint ulMaxTraceBufferSize)
    {
        DeleteBnkStsArea();
        // Any earlier bank area is freed first, and the pointer value itself is returned as the
        // int.
        s_bank = (ushort*)New(ulMaxTraceBufferSize);
        return (int)s_bank;
    }

    public static void DeleteBnkStsArea()
    {
        delete(s_bank);
        s_bank = null;
    }

    public static ushort* getBankBuff()
    {
        return s_bank;
    }

    /// <summary>トレースデータ領域を登録し、サンプル数などを初期化する</summary>
    public static int GetTraceDataArea_RTM(int nIDno, tagTRC_DATA* p, uint ulMaxTraceBufferSize)
    {
        if (p == null)
        {
            return -1;
        }
        lock (s_trcLock)
        {
            s_trc = p;
            // The size is in bytes at 4 per sample, so 4000 gives chMaxSize 1000 and maxIndex 999,
            // and all counters are reset.
            p->totalByte = (int)ulMaxTraceBufferSize;
            p->chMaxSize = (int)(ulMaxTraceBufferSize / 4);
            p->maxIndex = p->chMaxSize - 1;
            p->sampleCount = p->startIdx = p->endIdx = p->saveCount = 0;
            p->status = 0;
        }
        return 0;
    }

    public static int DeleteIDTraceArea_RTM(int nIDno, int nMonitorType)
    {
        EndThread();
        lock (s_trcLock)
        {
            // The thread is asked to stop and joined before the area is dropped, and the loop's
            // write pass checks s_trc under the same lock.
            s_trc = null;
        }
        return 0;
    }

    /// <summary>chd（デジタル 16 ビット）を ch ごとのバイト列に分ける</summary>
    public static int TrgDigitalMemSeparation_RTM(tagTRC_DATA* trc, int nCount, tagDGT_DATA* dgt, tagGGT_DATA* ggt)
    {
        // anlg[8] is the digital-word buffer that Append writes; without it there is nothing to
        // split.
        if (trc == null || trc->anlg[8] == 0)
        {
            return -1;
        }
        s_dgt = dgt;
        s_ggt = ggt;
        if (dgt != null)
        {
            // &pCh1Buffer is treated as 16 consecutive int-sized buffer addresses, one per digital
            // channel.
            dgt->nGetCount = SeparateBits((int*)trc->anlg[8], nCount, &dgt->pCh1Buffer, dgt->nMaxSize, false);
            dgt->nEndIndex = dgt->nGetCount - 1;
        }
        if (ggt != null)
        {
            ggt->nGetCount = SeparateBits((int*)trc->anlg[8], nCount, &ggt->pCh1Buffer, ggt->nMaxSize, true);
            ggt->nEndIndex = ggt->nGetCount - 1;
        }
        return 0;
    }

    /// <summary>
    /// chd のビット j を buffers[j]（int アドレス）のバイト列に書く。glitch のときは
    /// 前後のサンプルと異なる 1 サンプルだけのパルスを 1 とする。書いた数を返す。
    /// </summary>
    public static int SeparateBits(int* chd, int count, int* buffers, int maxSize, bool glitch)
    {
        // count is clamped to 0..maxSize, so 1500 samples with maxSize 1000 writes 1000 per
        // channel.
        count = Math.Max(0, Math.Min(count, maxSize));
        for (int j = 0; chd != null && j < 16; j++)
        {
            byte* b = (byte*)buffers[j];
            for (int i = 0; b != null && i < count; i++)
            {
                int c = (chd[i] >> j) & 1;
                if (glitch)
                {
                    // A glitch is a sample whose bit differs from both neighbours, so bits 0,1,0
                    // mark the middle sample. The first and last samples are always 0 because they
                    // lack a neighbour.
                    c = (i > 0 && i < count - 1 && c != ((chd[i - 1] >> j) & 1) && c != ((chd[i + 1] >> j) & 1)) ? 1 : 0;
                }
                b[i] = (byte)c;
            }
        }
        return count;
    }
    #endregion

    #region 状態
    public static void TrgInit()
    {
        s_trgStatus = 0;
        s_status = 0;
    }

    public static void EndThread()
    {
        s_stopReq = true;
        Thread t = s_thread;
        if (t != null && t != Thread.CurrentThread)
        {
            // Joining from the trace thread itself would never return, so that case is skipped.
            // Otherwise the wait lasts up to 5 seconds, and s_thread is cleared either way.
            t.Join(5000);
        }
        s_thread = null;
    }

    public static int IsRunningThread()
    {
        Thread t = s_thread;
        return (t != null && t.IsAlive) ? 1 : 0;
    }

    public static int ExistThread()
    {
        return IsRunningThread();
    }

    public static int GetTriggerStatus()
    {
        return s_trgStatus;
    }

    public static ushort getStatus()
    {
        return (ushort)s_status;
    }

    public static void ResetTriggerStatusBit(int bit)
    {
        // bit is a position, not a mask: 0 clears TRG_DETECT and 1 clears TRG_STOP.
        s_trgStatus &= ~(1 << bit);
    }

    public static void setTraceStopFlg(short traceType)
    {
        s_stopReq = true;
    }

    /// <summary>トリガ条件を記録する（値は生データ単位）</summary>
    public static void WriteSourceInf(short nATrgCh, int nAmpNo, short nDataType, int nOffset, float fTrgValue, short nATrgType, short nPreTrg, int nFilter, short* pnDTrgCh, short* pnDTrgType)
    {
        if (s_trg == null)
        {
            s_trg = (Trgdefine.Trigger*)New((uint)sizeof(Trgdefine.Trigger));
        }
        s_trg->nATrgCh = nATrgCh;
        s_trg->nDataType = nDataType;
        s_trg->fTrgValue = fTrgValue;
        s_trg->nATrgType = nATrgType;
        s_trg->nPreTrg = nPreTrg;
        for (int j = 0; j < 16; j++)
        {
            // Null pointers leave every digital condition at 0, which HasTrigger and CheckTrigger
            // treat as unused.
            s_trg->nDTrgCh[j] = pnDTrgCh == null ? (short)0 : pnDTrgCh[j];
            s_trg->nDTrgType[j] = pnDTrgType == null ? (short)0 : pnDTrgType[j];
        }
    }

    private static bool HasTrigger()
    {
        if (s_trg == null)
        {
            return false;
        }
        // An analog index counts only if it falls within the channels built by the last Write; -1
        // means no analog trigger.
        if (s_trg->nATrgCh >= 0 && s_trg->nATrgCh < s_analog.Length)
        {
            return true;
        }
        for (int j = 0; j < s_digital.Length; j++)
        {
            if (s_trg->nDTrgCh[j] != 0)
            {
                return true;
            }
        }
        return false;
    }
    #endregion

    #region 機器
    public static int TrgNetClose(int id)
    {
        return 0;
    }

    public static void Onc_Net_Close(int commId)
    {
    }

    /// <summary>最大周波数コードのデータフォーマット（SetMaxFrequency の換算に使う）</summary>
    public static int TrgGetNmaxValtoINV(int nAmpNo, ushort* wNmax)
    {
        int apply = KisyuOf(nAmpNo);
        if (apply < 0)
        {
            return 0;
        }
        string code = PrdAdaptor.ReadModelIni(apply, "Device", "MaxFrequency");
        ushort format;
        *wNmax = ushort.TryParse(PrdAdaptor.ReadModelIni(apply, "FuncCodeCommon", code + "_Format"), out format) ? format : (ushort)0;
        return 1;
    }

    public static int TrgGetINVModel(int nAmpNo, sbyte* pszInverterType)
    {
        int apply = KisyuOf(nAmpNo);
        if (apply < 0)
        {
            return 0;
        }
        string name = PrdAdaptor.GetKisyuNameByApply(apply);
        for (int i = 0; i < name.Length; i++)
        {
            // The low byte of each char is copied and a terminator is appended, so the buffer must
            // hold the name's length plus 1.
            pszInverterType[i] = (sbyte)name[i];
        }
        pszInverterType[name.Length] = 0;
        return 1;
    }

    /// <summary>局の機種番号（読めない・不明なときは -1）</summary>
    private static int KisyuOf(int kyoku)
    {
        try
        {
            int apply = PrdAdaptor.GetKisyuFromInverter((short)kyoku);
            // 0xFFFF from the lookup and any exception both become -1.
            return apply == 0xFFFF ? -1 : apply;
        }
        catch (Exception)
        {
            return -1;
        }
    }

    /// <summary>ROM 番号（機種ファイル [Device] Rom の機能コード）。読めないときは 0</summary>
    public static int TrgGetROMNo(int nAmpNo)
    {
        int apply = KisyuOf(nAmpNo);
        ushort rom;
        // The Rom entry of [Device] names a function code that is then read; any non-zero read
        // result gives 0.
        if (apply < 0 || Loader_Dev_FuncCode_Read(nAmpNo, PrdAdaptor.ReadModelIni(apply, "Device", "Rom"), out rom) != 0)
        {
            return 0;
        }
        return rom;
    }

    /// <summary>現在値を不揮発メモリへ格納させる（機器は書いた値を保持するので、接続確認のみ）</summary>
    public static int sendAllSave(short kyoku)
    {
        ushort v;
        // Only a read result of 1 gives -1; any other result gives 0.
        return Loader_Dev_FuncCode_Read(kyoku, "", out v) == 1 ? -1 : 0;
    }

    private static string CodeText(byte kind, byte no)
    {
        // The prefix comes from the category table and the number is padded to two digits, so kind
        // 4 with number 101 gives "H101".
        return PrdParaFuncCode.GetInitial(kind, 0) + no.ToString("D2");
    }
    #endregion

    #region コマンド
    /// <summary>
    /// トレースコマンドの送信。lTraceAddr: 0 停止、1 設定書込み、3 開始、6 トレースバックバンク読込。
    /// 成功で 1、失敗で 0。
    /// </summary>
    public static int MultiInvTraceCommand(stTRACECOMMANDPRM* cmd)
    {
        if (cmd == null)
        {
            return 0;
        }
        s_cmd = cmd;
        switch (cmd->lTraceAddr)
        {
            // Stop and forced termination end the thread and the loader traces and always report
            // 1, as do unknown command types.
            case WrapTraceCommand.Type.Stop:
            case WrapTraceCommand.Type.ForcedTermination:
                StopDevice();
                return 1;
            case WrapTraceCommand.Type.Write:
                return BuildChannels(cmd) ? 1 : 0;
            case WrapTraceCommand.Type.Start:
                return StartTrace(cmd) ? 1 : 0;
            case WrapTraceCommand.Type.TraceBackBankWrite:
                return ReadBank(cmd) ? 1 : 0;
            default:
                return 1;
        }
    }

    public static bool IsTraceStart(stTRACECOMMANDPRM* cmd, bool bInitial, bool bCancel)
    {
        // A trace counts as started while the thread is alive, unless the caller cancelled.
        return !bCancel && IsRunningThread() != 0;
    }

    /// <summary>ヒストリカルトレースのサンプル取得が完了しているか</summary>
    public static bool GetHistricalSample(stTRACECOMMANDPRM* cmd)
    {
        // Historical sampling counts as complete once the thread has ended with at least one
        // sample stored.
        return s_trc != null && IsRunningThread() == 0 && s_trc->sampleCount > 0;
    }

    /// <summary>記録済みのヒストリカルデータを読み直す（機器に残る最後の記録）</summary>
    public static bool ReHistricalCommand(stTRACECOMMANDPRM* cmd)
    {
        s_cmd = cmd;
        return s_trc != null && s_trc->sampleCount > 0;
    }

    /// <summary>記録の情報（チャンネル数・データ数）をコマンドに返す</summary>
    public static bool ReadTraceInfo(stTRACECOMMANDPRM* cmd)
    {
        if (s_trc == null)
        {
            return false;
        }
        // The count of samples actually stored is returned, and the channel counts are those from
        // the last Write.
        cmd->HistNumOfMaxData = s_trc->sampleCount;
        cmd->NumberOfAnalog = s_analog.Length;
        cmd->NumberOfDigital = s_digital.Length;
        return true;
    }

    private static bool BuildChannels(stTRACECOMMANDPRM* cmd)
    {
        var groups = new List<TraceGroup>();
        // make finds or creates the slot's station group and reuses a column when the same code is
        // already read there, so channels on one code share one value.
        Func<int, byte, byte, TraceChannel> make = (idx, kind, no) =>
        {
            int kyoku = cmd->RS485No[idx];
            TraceGroup g = groups.Find(x => x.Kyoku == kyoku);
            if (g == null)
            {
                g = new TraceGroup { Kyoku = kyoku };
                groups.Add(g);
            }
            string code = CodeText(kind, no);
            int col = g.Codes.IndexOf(code);
            if (col < 0)
            {
                col = g.Codes.Count;
                g.Codes.Add(code);
            }
            return new TraceChannel { Group = g, Column = col };
        };
        // Counts are clamped to 0..8 and 0..16, so a negative count builds no channels.
        int nA = Math.Max(0, Math.Min(cmd->NumberOfAnalog, 8));
        int nD = Math.Max(0, Math.Min(cmd->NumberOfDigital, 16));
        var analog = new TraceChannel[nA];
        for (int i = 0; i < nA; i++)
        {
            analog[i] = make(i, cmd->FuncCodeAddress[i], cmd->FuncCodeNumber[i]);
            analog[i].Signed = (cmd->ChType[i] & 1) != 0;
            // A zero mask means all 16 bits.
            analog[i].Mask = cmd->BitMask[i] == 0 ? (ushort)0xFFFF : cmd->BitMask[i];
            analog[i].Shift = cmd->BitShift[i];
        }
        var digital = new TraceChannel[nD];
        for (int j = 0; j < nD; j++)
        {
            digital[j] = make(8 + j, cmd->FuncCodeAddress[8 + j], cmd->FuncCodeNumber[8 + j]);
            // Only the low 4 bits of the position are used, so 17 selects bit 1.
            digital[j].Bit = cmd->FuncCodeBitPosition[8 + j] & 15;
        }
        lock (s_trcLock)
        {
            // The new tables replace the old ones together under the lock, and Write fails when no
            // channel at all was built.
            s_groups = groups;
            s_analog = analog;
            s_digital = digital;
        }
        return groups.Count > 0;
    }

    private static bool StartTrace(stTRACECOMMANDPRM* cmd)
    {
        // The running thread and the loader traces are stopped first, and the channels are rebuilt
        // from this same command.
        EndThread();
        StopDevice();
        if (s_trc == null || !BuildChannels(cmd))
        {
            return false;
        }
        // A non-positive period falls back to 1000 µs.
        int period = cmd->lSamplingTime_us > 0 ? cmd->lSamplingTime_us : 1000;
        s_kind = cmd->LoadAccessKind;
        // The limit is capped at the buffer capacity: 5000 with chMaxSize 1000 gives 1000, and 0
        // gives the capacity.
        s_maxData = cmd->HistNumOfMaxData > 0 ? Math.Min(cmd->HistNumOfMaxData, s_trc->chMaxSize) : s_trc->chMaxSize;
        s_havePrev = false;
        s_status = 0;
        // Historical kinds start out waiting for a trigger, while the other kinds start with no
        // trigger flags.
        s_trgStatus = (s_kind == KIND_HIS || s_kind == KIND_REHIS) ? TRG_WAIT : 0;
        s_trc->sampleCount = s_trc->startIdx = s_trc->endIdx = s_trc->saveCount = 0;
        s_trc->status = s_kind == KIND_TBM ? (int)RtmDoc.TraceBackStatus.TRACE_INIT_SUCCESS : 0;
        cmd->IsBufferFull = 0;
        foreach (TraceGroup g in s_groups)
        {
            // トレースバックは機器がバンクに記録した波形（トリガ前ポイント数はバンク設定のもの）を読む
            string codes = string.Join(",", g.Codes.ToArray());
            // The codes are joined in column order, which is the order Append indexes each row by.
            int rc = s_kind == KIND_TBM
                ? Loader_Dev_TraceBack_Start(g.Kyoku, cmd->TraceBackBank, codes, period, s_maxData, s_trg == null ? 0 : s_trg->nPreTrg)
                : Loader_Dev_Trace_Start(g.Kyoku, codes, period);
            // The first failing station stops every trace started so far. Result 1 reports
            // not-connected, and any other non-zero result reports an unexpected error.
            if (rc != 0)
            {
                StopDevice();
                s_status = STS_COMM_ERR;
                s_trc->status = (int)(rc == 1 ? RtmDoc.TraceBackStatus.NG_NOT_CONNECT_INV : RtmDoc.TraceBackStatus.NG_NOT_EXPECT_ERR);
                return false;
            }
        }
        // The stop request is cleared only after all stations have started, right before the
        // thread begins.
        s_stopReq = false;
        s_thread = new Thread(TraceLoop) { IsBackground = true, Name = "TraceThread" };
        s_thread.Start();
        return true;
    }

    private static void StopDevice()
    {
        EndThread();
        foreach (TraceGroup g in s_groups)
        {
            Loader_Dev_Trace_Stop(g.Kyoku);
            g.Samples.Clear();
        }
    }

    /// <summary>バンクの各項目を機器から読み込む（K82 は採取時間設定）</summary>
    private static bool ReadBank(stTRACECOMMANDPRM* cmd)
    {
        stTRACE_BACK_BANK_READ_INFO* info = (stTRACE_BACK_BANK_READ_INFO*)cmd->pTraceBackBankReadInfo;
        if (info == null)
        {
            return false;
        }
        int kyoku = cmd->lCommId;
        ushort v;
        // The bank is selected by writing its number. Read result 1 aborts the whole read, and any
        // other failed item stores 0.
        if (Loader_Dev_FuncCode_Write(kyoku, CodeText(info->FuncKind_BankNo, info->FuncNo_BankNo), (ushort)info->BankNo) == 1)
        {
            return false;
        }
        for (int i = 0; i < info->MaxItem && i < 255; i++)
        {
            int rc = Loader_Dev_FuncCode_Read(kyoku, CodeText(info->FuncKind_Items[i], info->FuncNo_Items[i]), out v);
            if (rc == 1)
            {
                return false;
            }
            info->RecData[i] = rc == 0 ? v : 0;
        }
        // K82 is code 82 in the bank-number code's category, and it is 0 on failure.
        info->K82Setting = Loader_Dev_FuncCode_Read(kyoku, CodeText(info->FuncKind_BankNo, 82), out v) == 0 ? v : 0;
        return true;
    }
    #endregion

    #region 採取スレッド
    private static void TraceLoop()
    {
        // Every group shares this buffer, and its row limit is the length divided by the group's
        // code count: 131072 / 4 codes gives 32768 rows.
        var buf = new ushort[4096 * 32];
        try
        {
            while (!s_stopReq)
            {
                foreach (TraceGroup g in s_groups)
                {
                    int n;
                    int max = buf.Length / Math.Max(1, g.Codes.Count);
                    // A read failure ends the thread with the communication-error bit; for
                    // trace-back the area is also marked not-connected, and finally stops every
                    // station.
                    if (Loader_Dev_Trace_Read(g.Kyoku, buf, max, out n) != 0)
                    {
                        s_status |= STS_COMM_ERR;
                        if (s_kind == KIND_TBM)
                        {
                            s_trc->status = (int)RtmDoc.TraceBackStatus.NG_NOT_CONNECT_INV;
                        }
                        return;
                    }
                    if (n == max)
                    {
                        s_status |= STS_DISCONTINUOUS;
                    }
                    for (int i = 0; i < n; i++)
                    {
                        // Each row gets its own array of one value per code before it is queued.
                        var s = new ushort[g.Codes.Count];
                        Array.Copy(buf, i * s.Length, s, 0, s.Length);
                        g.Samples.Enqueue(s);
                    }
                }
                lock (s_trcLock)
                {
                    // Rows merge only while every group has one queued, which keeps stations
                    // aligned row by row. Append returning false ends the thread.
                    while (s_trc != null && s_groups.TrueForAll(x => x.Samples.Count > 0))
                    {
                        if (!Append())
                        {
                            return;
                        }
                    }
                }
                Thread.Sleep(10);
            }
        }
        finally
        {
            foreach (TraceGroup g in s_groups)
            {
                Loader_Dev_Trace_Stop(g.Kyoku);
            }
        }
    }

    /// <summary>1 サンプルを書き込む。採取を終えたら false</summary>
    private static bool Append()
    {
        // One row is taken from each group; TraceLoop has ensured that every queue is non-empty.
        var row = new Dictionary<TraceGroup, ushort[]>();
        foreach (TraceGroup g in s_groups)
        {
            row[g] = g.Samples.Dequeue();
        }
        var a = new int[8];
        for (int i = 0; i < s_analog.Length; i++)
        {
            TraceChannel c = s_analog[i];
            int v = row[c.Group][c.Column] & c.Mask;
            // The mask is applied before the shift, and a positive Shift moves right. For example,
            // raw 0x1234 with mask 0x0FF0 and shift 4 gives 0x23.
            v = c.Shift >= 0 ? v >> c.Shift : v << -c.Shift;
            // Signed channels read the low 16 bits as a short, so 0xFFFF gives -1, whereas
            // unsigned gives 65535.
            a[i] = c.Signed ? (short)v : (ushort)v;
        }
        int d = 0;
        for (int j = 0; j < s_digital.Length; j++)
        {
            TraceChannel c = s_digital[j];
            // Digital channel j takes one bit of its code's value and places it at bit j of the
            // word.
            d |= ((row[c.Group][c.Column] >> c.Bit) & 1) << j;
        }

        tagTRC_DATA* t = s_trc;
        bool his = s_kind == KIND_HIS || s_kind == KIND_REHIS;
        bool triggered = (s_trgStatus & TRG_DETECT) != 0;
        int pre = s_trg == null ? 0 : Math.Max(0, (int)s_trg->nPreTrg);
        // ヒストリカルのトリガ前はプリトリガ点数とトリガ判定中の 1 点だけ残す
        int keep = (his && !triggered) ? Math.Min(pre + 1, t->chMaxSize) : t->chMaxSize;
        int cnt = t->sampleCount;
        // When the limit is reached, the oldest samples slide out. cnt 1000 with keep 1000 drops 1
        // sample, and before a trigger with pre 100 the buffer is a moving 101-sample window.
        if (cnt >= keep)
        {
            int drop = cnt - keep + 1;
            // Slots 0 to 7 are analog, slot 8 is the digital word, and unset buffers are skipped.
            for (int ch = 0; ch < 9; ch++)
            {
                int* p = (int*)t->anlg[ch];
                if (p != null)
                {
                    Buffer.MemoryCopy(p + drop, p, (long)t->chMaxSize * 4, (long)(cnt - drop) * 4);
                }
            }
            cnt -= drop;
            // Real-time overflow is reported once: saveCount becomes non-zero, so later drops skip
            // this block.
            if (s_kind == KIND_RTM && s_cmd != null && t->saveCount == 0)
            {
                s_cmd->IsBufferFull = 1;
                t->saveCount = t->chMaxSize;
            }
        }
        for (int ch = 0; ch < 9; ch++)
        {
            int* p = (int*)t->anlg[ch];
            if (p != null)
            {
                p[cnt] = ch < 8 ? a[ch] : d;
            }
        }
        t->sampleCount = cnt + 1;
        t->endIdx = cnt;

        // The check waits until pre+1 samples exist so that the pre-trigger part is filled, and a
        // non-zero orandFlag selects AND.
        if (!triggered && HasTrigger() && t->sampleCount > pre && CheckTrigger(a, d, t->orandFlag != 0))
        {
            s_trgStatus = (s_trgStatus & ~TRG_WAIT) | TRG_DETECT;
            triggered = true;
        }
        // The previous values are updated after the check, so the next sample compares against
        // this one.
        s_prevA = a;
        s_prevD = d;
        s_havePrev = true;

        // With pre 100 and s_maxData 1000, the trigger is seen at sample 101, and the trace then
        // stops after 899 more samples.
        if (his && triggered && t->sampleCount >= s_maxData)
        {
            s_trgStatus |= TRG_STOP;
            return false;
        }
        if (s_kind == KIND_TBM)
        {
            // Trace-back ends at s_maxData samples whether or not a trigger was seen.
            t->status = (int)(t->sampleCount >= s_maxData ? RtmDoc.TraceBackStatus.FINISH : RtmDoc.TraceBackStatus.GET_DATA_NEXT_BANK);
            return t->sampleCount < s_maxData;
        }
        return true;
    }

    /// <summary>
    /// トリガ検出。種別 1:立上り 2:立下り（デジタルは 3:L レベル 4:H レベル、アナログの 0 は両エッジ）。
    /// OR はいずれかの成立、AND はいずれかの成立時に全条件のレベルが成立していること。
    /// </summary>
    private static bool CheckTrigger(int[] a, int d, bool and)
    {
        // The first sample after a start has no predecessor, so no edge can be detected.
        if (!s_havePrev)
        {
            return false;
        }
        bool edge = false, all = true;
        int ach = s_trg->nATrgCh;
        if (ach >= 0 && ach < s_analog.Length)
        {
            float lv = s_trg->fTrgValue;
            // A crossing needs the previous value on the other side of the level: with level 5,
            // the values 4 then 5 count as rising.
            bool up = s_prevA[ach] < lv && a[ach] >= lv, down = s_prevA[ach] > lv && a[ach] <= lv;
            int type = s_trg->nATrgType;
            edge |= type == 1 ? up : type == 2 ? down : (up || down);
            // The falling type needs the value at or below the level, and every other type needs
            // it at or above.
            all &= type == 2 ? a[ach] <= lv : a[ach] >= lv;
        }
        for (int j = 0; j < s_digital.Length; j++)
        {
            int type = s_trg->nDTrgType[j];
            // A channel that is disabled or whose type lies outside 1 to 4 takes no part in either
            // the edge test or the level test.
            if (s_trg->nDTrgCh[j] == 0 || type < 1 || type > 4)
            {
                continue;
            }
            int p = (s_prevD >> j) & 1, c = (d >> j) & 1;
            edge |= type == 1 ? (p == 0 && c == 1) : type == 2 ? (p == 1 && c == 0) : c == (type == 4 ? 1 : 0);
            // Rising and H need the bit at 1, while falling and L need 0. L and H count as an edge
            // whenever their level holds.
            all &= c == ((type == 1 || type == 4) ? 1 : 0);
        }
        // With AND, a rising edge on digital 0 while an H-type digital 1 is 0 does not trigger.
        return and ? edge && all : edge;
    }
    #endregion
}
