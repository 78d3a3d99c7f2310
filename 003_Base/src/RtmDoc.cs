/*
 * Holds one trace session's state and runs its trace commands. The constructor loads the setting
 * files and builds the wave info, the DLL access object and the file parser, in a fixed order.
 * Start, ReStart, ReHistricalCommand, ReadTraceBackBankInfo and SendTriggerInfo each push the
 * current m_stRtmWaveInf through SetWaveData before sending their command. For the trace back,
 * ReadTraceBackBankInfo fetches a bank's raw words first. GetTraceBackBankData then turns them
 * into display strings and writes sampling and pre-trigger values into the wave info, which
 * RelocateWaveData uses to resample the view buffers. Dispose saves the wave file only when the
 * session did not open a data file.
 */
using System;
using System.Collections.Generic;

public class RtmDoc : IDisposable
{
    #region 定数定義

    /// <summary>
    /// GetTraceStatus produces this type by casting the raw status. Each alias below shares its
    /// base member's value, so FINISH == Terminate (2) and NG_NOT_SELECT_BANK == NoData (6) compare
    /// equal.
    /// </summary>
    public enum TraceBackStatus
    {
        Nothing       = 0,              // トレースバック状態チェックコマンド実行可
        Tracing       = 1,              // トレースバック中
        Terminate     = 2,              // 正常終了
        Cancel        = 3,              // キャンセル完了
        TracingRecData= 4,              // 再サンプと再トリガ完了
        Error         = 5,              // 通信エラー
		NoData        = 6,
        NotExpectError = 7,             // 想定外のエラー
        TRACE_INIT_SUCCESS = Tracing,   // 採取開始
        GET_DATA_NEXT_BANK = TracingRecData, // 採取中
        FINISH = Terminate,             // 採取完了
        INTERLOCKED = Cancel,           // キャンセル
        NG_NOT_CONNECT_INV = Error,     // 通信エラー（インバータ未接続）
        NG_NOT_SELECT_BANK = NoData,    // バンクにデータ無し
        NG_NOT_EXPECT_ERR = NotExpectError,
    }

    /// <summary>
    /// GetTraceBackBankSetting looks for the date-time labels inside bank item names and swaps them
    /// for the separate date and time labels. GetnameCmpLists returns the same constants so that
    /// GetTraceBackBankData can match rows against them.
    /// </summary>
    const string TRG_DATE_TIME = "トリガ発生日時刻";
    const string TRG_DATE = "トリガ発生日";
    const string TRG_TIME = "トリガ発生時刻";

    /// <summary>
    /// The English date-time label ends with a space, so an item named E_TRG_DATE_TIME + "1" reads
    /// "Alarm generation date 1".
    /// </summary>
    const string E_TRG_DATE_TIME = "Alarm generation date ";
    const string E_TRG_DATE = "Alarm generation day";
    const string E_TRG_TIME = "Alarm generation time";

    #endregion

    /// <summary>
    /// Filled by the constructor. The bank setting lookups and the custom wave import calls read
    /// through it.
    /// </summary>
    private SettingInfo m_settingInfo = null;         //!< "設定"データ類へのアクセサ
    /// <summary>
    /// Shared with fileParser and passed by value to trgAccess through SetWaveData.
    /// GetTraceBackBankData writes sampling and pre-trigger fields into its m_stRtmWaveInf.
    /// </summary>
    private RtmWaveInfo m_rtmWaveInf = null;          //!< 拡張波形データインスタンス
    /// <summary>
    /// Owns the raw and view channel buffers, the trace status and the bank read results that
    /// RtmDoc reads back.
    /// </summary>
    private TrgAccess   trgAccess    = null;          //!< DLLアクセス用クラス
	private RealTimeTraceFileParser fileParser =null; //!< ファイル処理局
	/// <summary>
	/// Set to 1 at construction and at the start of each ReadTraceBackBankInfo. Only a fully
	/// successful read resets it to 0.
	/// </summary>
	private int m_LastTraceBackError = 0;		          //!< トレースデータエラー情報
	/// <summary>
	/// Holds the last "year/month/day" text that GetTraceBackBankData formats, and the next field
	/// holds the last "hh:mm:ss" text.
	/// </summary>
	private string m_LastReadTraceBackAlarmDate;      //!< 最終読取データ（アラーム発生日）
	private string m_LastReadTraceBackAlarmTime;      //!< 最終読取データ（アラーム発生時刻）
    /// <summary>起動時カスタマイズ拡張波形定義の取込結果</summary>
    private SettingInfo.CstmzRtmWaveInfoImportResult m_eStartupCstmzRtmWaveInfoImportResult;
    /// <summary>現在データファイルを開いているかどうか</summary>
    private bool m_isFileOpen;

    #region イベント定義
    private event System.EventHandler m_GraphLineHandler = null;
    private event System.EventHandler m_GraphPosHandler  = null;
    /// <summary>
    /// Raised only by Start in RTM mode, after the trace start command has been sent.
    /// </summary>
    private event System.EventHandler m_Handler          = null;

    #endregion

    /// <summary>
    /// コンストラクタ
    /// </summary>
    private RtmDoc()
    {
    }

    /// <summary>
    /// Order matters here. trgAccess must exist before UpdateSamplingData, because that method
    /// reads the ROM number from it. fileParser must come after trgAccess, because it takes that
    /// object's analog, digital and glitch buffers.
    /// </summary>
    public RtmDoc(TraceMode mode, string invName, bool isFileOpen)
    {
        //データファイルを開いているかどうか
        m_isFileOpen = isFileOpen;

        //機種固有情報ファイルの読み込み
        m_settingInfo = new SettingInfo();
        // Loads the model table that Start later searches by model and generation code.
        m_settingInfo.readInvInfo();

        //アナログ情報ファイルの読み込み
        m_settingInfo.readAnalogSourceInfo(mode);

        //ディジタル情報ファイルの読み込み
        m_settingInfo.readDigitalSourceInfo(mode);

        //トレース拡張波形定義ファイルの読み込み
        m_settingInfo.ReadTraceInfo(mode);

        /* 起動時も作る　*/
        m_eStartupCstmzRtmWaveInfoImportResult =
        m_settingInfo.importCstmzRtmWaveInfo(mode, false, true, true);

        //現在波形定義ファイルの読み込み
        m_settingInfo.readRealTimeTraceInfo(mode);
        
        //トレースバックバンクデータの読み込み
        m_settingInfo.readTraceBackBankSetting();

        //波形データファイルを新規に生成
        m_rtmWaveInf = new RtmWaveInfo(mode, invName);

        //DLL操作インスタンスを生成
        TrgAccess access = new TrgAccess(mode, invName);
        // Stored in the field before UpdateSamplingData runs, because that method calls
        // trgAccess.GetROMNo.
        this.trgAccess = access;

        //波形情報の引渡し
        access.SetWaveData(m_rtmWaveInf.m_stRtmWaveInf, mode);

        //再サンプリングタイムの再計算
        UpdateSamplingData();

        //ファイルパーサを生成
        fileParser = new RealTimeTraceFileParser(m_rtmWaveInf, this.trgAccess.Data, this.trgAccess.DigitalData, this.trgAccess.DigitalGritch);

		// トレース情報のエラー取得
		m_LastTraceBackError		= 1;
		// These stay empty until GetTraceBackBankData formats a date row or a time row.
		m_LastReadTraceBackAlarmDate = "";
		m_LastReadTraceBackAlarmTime = "";
    }

    /// <summary>
    /// 後片付け処理（デストラクタ）
    /// </summary>
    private void Cleanup()
    {
        // The null check and the reset to null below make a second Dispose call a no-op.
        if (m_rtmWaveInf != null)
        {
            // A session that opened a data file skips the save, so the loaded file is not written
            // back.
            if (m_isFileOpen == false)
            {
                m_rtmWaveInf.saveRtmWaveFile();
            }
            m_rtmWaveInf.Dispose();
            m_rtmWaveInf = null;
        }
    }

    /// <summary>
    /// Handlers are combined with +=, so adding the same handler twice makes it run twice per
    /// Start.
    /// </summary>
    public void AddObserver(EventHandler h)
    { m_Handler += h; }
    
    public void AddObserver_GraphLineInfo(EventHandler h)
    { m_GraphLineHandler += h; }
    
    public void AddObserver_GraphPosInfo(EventHandler h)
    { m_GraphPosHandler += h; }

    /// <summary>
    /// 波形情報の取得
    /// </summary>
    public RtmWaveInfo getRtmWaveInfo()
    {
        return m_rtmWaveInf;
    }

    /// <summary>
    /// 波形情報の取得
    /// </summary>
    public SettingInfo getSettingInfo()
    {
        return m_settingInfo;
    }

    /// <summary>
    /// 波形情報の設定
    /// </summary>
    public void setRtmWaveInfo(RtmWaveInfo rtm)
    {
        // Later calls to SetWaveData, GetTraceBackBankData and RelocateWaveData use the new
        // instance's m_stRtmWaveInf.
        m_rtmWaveInf = rtm;
    }

    /// <summary>
    /// トレース状態を返す
    /// </summary>
    /// <returns>トレースバック状態（RtmDoc.TraceBackStatus）</returns>
    public TraceBackStatus GetTraceStatus()
    {
        // The enum cast never throws. A raw status outside 0–7 gives an unnamed TraceBackStatus
        // value, which matches none of the members.
        return (TraceBackStatus)trgAccess.Data.Status;
    }

    /// <summary>
    /// トレース開始
    /// </summary>
    /// <param name="mode">起動モード（TraceMode）</param>
    /// <param name="bankNo">バンク番号（通常時０）</param>
    /// <returns>0以上：正常, 負：-1:TRM_BUSY,-2:TRM_NOT_RDY,-3:TRM_SLC_ERR,-4:TRM_BCC_ERR,-5:TRM_TRG_ERR,-6:TRM_EQ,-7:TRM_PARA_ERR,-8:TRM_NOT_ENABLE,-9:TRM_UNDEF_KISYU</returns>
    public int Start(TraceMode mode, int bankNo)
    {
        // 機種情報の取得
		ANALOG_WAVEINF	analogWaveInf = m_rtmWaveInf.m_stRtmWaveInf.astAnalogCh[0];
        // The model is identified by analog channel 0's codes, so astAnalogCh must have at least
        // one entry. A code pair that is not in the loaded table returns -9.
        InvInfo inv = m_settingInfo.getInvInfo(analogWaveInf.byKisyuCode, analogWaveInf.byGenerationCode);
        // エラー処理：ファイル情報検知失敗は定義
        if (inv == null) return -9;

        // 機種情報のモードによる機能対応判定
        switch (mode)
        {
            // Each mode needs its own enable flag in the model info. A flag of 0, or any mode
            // other than RTM, HIM or TBM, returns -8 (TRM_NOT_ENABLE).
            case TraceMode.RTM: if (inv.m_kisyuInfo.bRealTraceEnable == 0) return -8;
                break;
            case TraceMode.HIM: if (inv.m_kisyuInfo.bHistTraceEnable == 0) return -8;
                break;
            case TraceMode.TBM: if (inv.m_kisyuInfo.bTraceBackEnable == 0) return -8;
                break;
            default:
                return -8;
        }
        // 機能・ファイル情報の整合取得
        switch (mode)
        {
            // 現在波形の場合
            case TraceMode.RTM:
                // DB系機種対応
                UpdateSamplingData();
                // 未定義サンプリング値の調整
                if (m_rtmWaveInf.CheckSampleData() == 0) m_rtmWaveInf.setSamplingIndex();
                // 波形情報を取得
                if (! trgAccess.SetWaveData(m_rtmWaveInf.m_stRtmWaveInf, mode)) { return -4; }
                // Real-time trace always starts with bank 0. Only TBM passes the caller's bankNo.
                int ret_rtm = this.trgAccess.Start(TrgAccess.StartKind.RealTimeTrace, 0);
                // イベントを発行
                EventArgs e4 = new EventArgs();
                // The observers are notified whatever ret_rtm holds, so handlers see a failed
                // start as well.
                if (m_Handler != null) m_Handler(this, e4);
                // 結果を戻す
                return ret_rtm;
            // 史実波形の場合
            case TraceMode.HIM:
                // 波形情報を取得
                if (! trgAccess.SetWaveData(m_rtmWaveInf.m_stRtmWaveInf, mode)) { return -4; }
                // 結果を戻す
                int ret_him = this.trgAccess.Start(TrgAccess.StartKind.HistoricalTrace, 0);
                // SetWaveData failure is reported as -4, the same value the doc comment gives for
                // TRM_BCC_ERR.
                return ret_him;
            // トレースバックバンクの場合
            case TraceMode.TBM:
                // 波形情報を取得
                if (! trgAccess.SetWaveData(m_rtmWaveInf.m_stRtmWaveInf, mode)) { return -4; }
                // Only the first switch lets RTM, HIM and TBM through, and each of them returns in
                // this second switch. No mode therefore reaches the final return.
                int ret_tbm = this.trgAccess.Start(TrgAccess.StartKind.TraceBack, bankNo);
                // 結果を戻す
                return ret_tbm;
        }
        // ここに到達することは定義して無い
        return -100;
    }

    /// <summary>
    /// 史実波形の再取得
    /// </summary>
    /// <returns></returns>
    public int ReHistricalCommand(TraceMode mode)
    {
        // 波形情報を取得
        if (! trgAccess.SetWaveData(m_rtmWaveInf.m_stRtmWaveInf, mode)) { return -4; }
        // 結果を戻す
        return this.trgAccess.ReHistricalCommand(m_rtmWaveInf.m_stRtmWaveInf);
    }

    /// <summary>
    /// 現在波形の再開始
    /// </summary>
    /// <returns></returns>
    public int ReStart(TraceMode mode)
    {
        // 機種の特定
        RTM_WAVEINF data  = m_rtmWaveInf.m_stRtmWaveInf;
        // The model check reads analog channel 0 from the wave info. Code pair 1/2 and an analog
        // channel count of 0 are both refused with -4.
        ANALOG_WAVEINF info = data.astAnalogCh[0];
        // 対象外機種ならば、エラーを返す
        if (info.byKisyuCode == 1 && info.byGenerationCode == 2) return -4;
        // 機種情報が未知ならば、エラーを返す
        if (0 == data.nNumOfAnalogCh) return -4;
        // 波形情報を取得
        if (! trgAccess.SetWaveData(data, mode)) { return -4; }
        // 結果を戻す
        return trgAccess.ReStart(m_rtmWaveInf.m_stRtmWaveInf);
    }

    /// <summary>
    /// トレース停止
    /// </summary>
    /// <param name="mode">トレースモード（TraceMode）</param>
    /// <param name="bCancel">キャンセルかどうか</param>
    /// <returns></returns>
    public bool Stop(int mode, bool bCancel)
    {
        // Maps the caller's mode numbers onto the numbers trgAccess.Stop takes: 0→1, 1→0, 2→2. Any
        // other value leaves trmMode at 0, the same as mode 1.
        int trmMode = 0;
        switch (mode)
        {
            case 0: trmMode = 1; break;     // 現在波形モード
            case 1: trmMode = 0; break;     // 史実波形モード
            case 2: trmMode = 2; break;     // トレースバックモード
        }
        return trgAccess.Stop(trmMode, bCancel);
    }

    /// <summary>
    /// トレース監視スレッド停止
    /// </summary>
    public void ThreadStop()
    {
        trgAccess.ThreadStop();
    }

    /// <summary>
    /// ファイル書き込みパートの呼び出し関数
    /// </summary>
    /// <param name="path">充足ファイルのパス</param>
    /// <param name="mode">波形モード値：0（史実・再取得）／1（現在）</param>
    /// <param name="startPos">充足開始索引位置</param>
    /// <param name="endPos">充足終了索引位置</param>
    /// <param name="cursolA">カーソル設定値A</param>
    /// <param name="cursolB">カーソル設定値B</param>
    /// <param name="data">波形データ集合</param>
    /// <param name="count">波形データ集合数</param>
    /// <param name="size">波形データ集合の単位サイズ</param>
    /// <param name="language">開発言語の文字コード</param>
    /// <param name="autosave">オートセーブを実施するか</param>
    /// <param name="starttime">取得開始時刻</param>
    /// <param name="triggertime">発生日時刻</param>
    /// <param name="fileinfo">ファイル情報コメント</param>
    /// <returns>ファイル操作戻り値：0は正常
    /// 1（波形定義情報結合失敗）／2（NOT軸ＯＰＥＮ）／
    /// 3（波形定義ファイルクローズ失敗）／4（波形定義ファイル読取失敗）／
    /// 5（精密ファイル書込み失敗）／6（精密ファイルクローズ失敗）／
    /// 7（粗密ファイル書込み失敗）／8（粗密ファイルクローズ失敗）／
    /// 9（ＵＲＬファイル書込み失敗）／
    /// 10（ＵＲＬファイルクローズ失敗）／11（波形定義ファイルOPEN失敗）</returns>
    public int SaveFile(string path, TraceMode mode, int startPos, int endPos, int cursolA, int cursolB, string[] data, int count, int size, string language, int autosave,string starttime, string triggertime, string fileinfo)
    {
        // Passes every argument to the parser unchanged and returns its code. 0 means success, and
        // 1–11 are the failures listed above.
        int bRet = this.fileParser.Write(path, mode, startPos, endPos, cursolA, cursolB, data, count, size, language, autosave, starttime, triggertime,fileinfo);
        return bRet;
    }

    /// <summary>
    /// ファイル読み込み操作の起動メソッド
    /// </summary>
    /// <param name="path">対象ファイルのパス</param>
    /// <param name="mode">波形モード（TraceMode）</param>
    /// <returns>アナログ波形配列</returns>
    public string[] OpenFile(string path, TraceMode mode)
    {
        // アナログ波形データの取得
        string[] str = this.fileParser.Read(path, mode);
        // ディジタル波形データの更新
        trgAccess.UpdateDigitalData();
        // The digital data is refreshed after Read, so the digital buffers match the analog data
        // just loaded from the file.
        return str;
    }

    public void ResetOffRingBuffSts()
    {
        this.trgAccess.ResetOffRingBuffSts();
    }

    #region トレースコマンド
    
    /// <summary>
    /// トレースバックバンク制御定義情報の取得
    /// </summary>
    /// <returns></returns>
    public string[] GetTraceBackBankSetting(string langage)
    {
        // The fixed arguments 1 and 3 pick the bank setting (see the inline names). The same
        // lookup appears in ReadTraceBackBankInfo and GetTraceBackBankData, so all three work on
        // one item list.
        TRACE_BACK_BANK_INFO traceBackBank = this.m_settingInfo.getTraceBackBankSetting(1/*INV_FILT_RTM*/, 3/*ID_BNK_TB*/);
        List<String> list = new List<String>();

        // Makes only the first item that contains the date-time label add the date/time pair. For
        // example, items "トリガ発生日時刻1", "トリガ発生日時刻2", "トリガ発生日時刻3", "バンクステータス" give ["トリガ発生日",
        // "トリガ発生時刻", "バンクステータス"].
        bool isNameTriggerDateTime = false;
        foreach (TRACE_BACK_BANK_ITEM item in traceBackBank.items)
        {
            // Only the exact string "us" selects the English labels. Any other value, including
            // null, selects the Japanese ones.
            if (langage == "us")
            {
                if (item.name.Contains(E_TRG_DATE_TIME))
                {
                    if (! isNameTriggerDateTime)
                    {
                        list.Add(E_TRG_DATE);
                        list.Add(E_TRG_TIME);
                        isNameTriggerDateTime = true;
                    }
                }
                else
                {
                    list.Add(item.name);
                }
            }
            else
            {
                if (item.name.Contains(TRG_DATE_TIME))
                {
                    if (!isNameTriggerDateTime)
                    {
                        list.Add(TRG_DATE);
                        list.Add(TRG_TIME);
                        isNameTriggerDateTime = true;
                    }
                }
                else
                {
                    list.Add(item.name);
                }
            }
        }
        // The result's order and length decide the rows of GetTraceBackBankData, which returns one
        // value per name here.
        return list.ToArray();
    }

    /// <summary>
    /// GetTraceBackBankData reads this list by position: 0 date, 1 date-time prefix, 2 time, 3 bank
    /// status, 4 no data, 5 data, 6 sampling time, 7 low, 8 own/other station, 9 own, 10 other, 11
    /// alarm code, 12 pre-trigger points, 13 high. Both language branches must keep this order.
    /// </summary>
    public string[] GetnameCmpLists(string langage)
    {
        List<String> list = new List<String>();
        if (langage == "us")
        {
            list.Add(E_TRG_DATE);
            list.Add(E_TRG_DATE_TIME);
            list.Add(E_TRG_TIME);

            list.Add("Bank status");
            list.Add("Data nothing");
            list.Add("Data existence");
            list.Add("Sampling time");
            list.Add("Low");
            list.Add("Own station/Other station");
            list.Add("Own station");
            list.Add("Other station");
            list.Add("Alarm code");
            list.Add("Pre-trigger points");
            list.Add("High");
        }
        else
        {
            list.Add(TRG_DATE);
            list.Add(TRG_DATE_TIME);
            list.Add(TRG_TIME);

            list.Add("バンクステータス");
            list.Add("データ無");
            list.Add("データ有");
            list.Add("サンプリング時間");
            list.Add("低速");
            list.Add("自局／他局");
            list.Add("自局");
            list.Add("他局");
            list.Add("アラームコード");
            list.Add("トリガ前ポイント数");
            list.Add("高速");
        }

        return list.ToArray();
    }

	/// <summary>
	/// トレースバック情報の取得
	/// </summary>
	/// <returns></returns>
	public int ReadTraceBackBankInfo(int bankNo, TraceMode mode)
	{
		// Clears m_LastTraceBackError only after the read returns 0 and K82Setting is one of 0–4.
		// Otherwise it stays 1.
		TRACE_BACK_BANK_INFO traceBackBank = this.m_settingInfo.getTraceBackBankSetting(1/*INV_FILT_RTM*/, 3/*ID_BNK_TB*/);

        // トレースバック情報の取得
        this.m_LastTraceBackError     = 1;
        // 波形情報を取得
        if (! trgAccess.SetWaveData(m_rtmWaveInf.m_stRtmWaveInf, mode)) { return -4; }
        // 結果を戻す
        int ret = this.trgAccess.ReadTraceBackBankInfo(bankNo, traceBackBank);
        // A nonzero result from the DLL read is returned unchanged, and the error flag stays 1.
        if (ret != 0) return ret;
        // The read result is taken from trgAccess.TraceCommand. GetTraceBackBankData and
        // RelocateWaveData read the same object later, so they depend on this call running first.
        WrapTraceBackBankReadInfo r = trgAccess.TraceCommand.TraceBackBankReadInfo;
        switch (r.K82Setting)
        {
            case 0/*SMPLBNKRCDSETTIM_50ns*/:     case 1/*SMPLBNKRCDSETTIM_62_5ns*/:
            case 2/*SMPLBNKRCDSETTIM_66_7ns*/:   case 3/*SMPLBNKRCDSETTIM_83_3ns*/:
            case 4/*SMPLBNKRCDSETTIM_100ns*/:
                break;
            default:
                // Only K82Setting values 0–4 count as valid. Any other value gives -4, even though
                // the DLL read itself succeeded.
                return -4;
        }
        this.m_LastTraceBackError     = 0;
		return ret;
    }

    /// <summary>
    /// トレースバックバンク情報の取得
    /// </summary>
    /// <returns></returns>
    public string[] GetTraceBackBankData(string code)
    {
        // Builds one display string per row name from the last bank read. The raw words r[k] are
        // indexed by the same position k as traceBackBank.items, so each item's name locates its
        // word.
        TRACE_BACK_BANK_INFO traceBackBank = this.m_settingInfo.getTraceBackBankSetting(1/*INV_FILT_RTM*/, 3/*ID_BNK_TB*/);

        string[] names = GetTraceBackBankSetting(code);
		string[] namesCmp = GetnameCmpLists(code);
		WrapTraceBackBankReadInfo r = trgAccess.TraceCommand.TraceBackBankReadInfo;
        List<String> list = new List<String>();

        foreach (string name in names)
        {
            // Stays "error" when the row name matches no bank item.
            string data = "error";
            double time = 0.0;

			// Builds the date from two items found by name. The item named prefix + "1" gives year
			// = high byte + 2000 and month = low byte, and the item named prefix + "2" gives day =
			// its high byte. If neither is found, the row reads "0/0/0".
			if (name == namesCmp[0])
			{
				int year=0, month=0, day=0;
	            for (int k = 0; k < traceBackBank.items.Length; k++)
	            {
		            if (namesCmp[1] + "1" == traceBackBank.items[k].name)
		            {
			            year = ((int)r[k] & 0xff00) >> 8;    // 0x4274
			            year += 2000;
			            month = ((int)r[k] & 0x00ff);        // 0x4264
			            break;
		            }
	            }

	            for (int k = 0; k < traceBackBank.items.Length; k++)
	            {
		            if (namesCmp[1] + "2" == traceBackBank.items[k].name)
		            {
			            day = ((int)r[k] & 0xff00) >> 8;     // 0x4254
				        break;
		            }
	            }
				// Neither month nor day is zero-padded, unlike the D2 format used for the time
				// row.
				data = string.Format("{0}/{1}/{2}", year, month, day);
				m_LastReadTraceBackAlarmDate = data;
			}
			else if (name == namesCmp[2])
			{
				int hour = 0, minute = 0, second = 0;
	            for (int k = 0; k < traceBackBank.items.Length; k++)
	            {
		            if (namesCmp[1] + "2" == traceBackBank.items[k].name)
		            {
			            hour = ((int)r[k] & 0x00ff);        // 0x4254
			            break;
		            }
	            }
	            for (int k = 0; k < traceBackBank.items.Length; k++)
	            {
		            if (namesCmp[1] + "3" == traceBackBank.items[k].name)
		            {
			            minute = ((int)r[k] & 0xff00) >> 8; // 0x4244
			            second = ((int)r[k] & 0x00ff);      // 0x4244
			            break;
		            }
	            }
				data = string.Format("{0:D2}:{1:D2}:{2:D2}", hour, minute, second);
				m_LastReadTraceBackAlarmTime = data;
			}
			else
			{
	            // Any other row takes the decimal text of the first item with the same name. The
	            // special cases below then replace that text.
	            for (int i = 0; i < traceBackBank.items.Length; i++)
	            {
	                TRACE_BACK_BANK_ITEM item = traceBackBank.items[i];
	                if (name == item.name)
	                {
	                    data = r[i].ToString();
						// Bank status 0 shows the "no data" label and 1 shows the "data" label.
						// Any other value keeps its number.
						if (name == namesCmp[3])
						{
							switch ((int)r[i])
							{
								case 0:		//0x4230
									data = namesCmp[4];
									break;
								case 1:
									data = namesCmp[5];
									break;
							}
						}
						else if (name.Contains(namesCmp[6]))
						{
							switch ((int)r[i])							//0x4280
							{
                                // Cases 0 and 1 set nHighSamplingIndex, which RelocateWaveData
                                // reads to choose between the single and the doubled period. Cases
                                // 2–13 set nSamplingIndex to the case number.
                                case 0/*MSRECVSAMP_HIGH_REC1*/:			    // 現在波形記録1
									m_rtmWaveInf.m_stRtmWaveInf.nHighSamplingIndex = 0;
									switch (r.K82Setting)						//0x4204
									{
								        case 0/*SMPLBNKRCDSETTIM_50ns*/:	 data = 50.0.ToString("#,##0.000"); time = 0.05; break;          //!< Fs 50[ns]
								        case 1/*SMPLBNKRCDSETTIM_62_5ns*/:	 data = 62.48.ToString("#,##0.000"); time = 0.06248; break;       //!< Fs 62.5[ns]
								        case 2/*SMPLBNKRCDSETTIM_66_7ns*/:	 data = 66.64.ToString("#,##0.000"); time = 0.066640; break;     //!< Fs 66.7[ns]
								        case 3/*SMPLBNKRCDSETTIM_83_3ns*/:	 data = 83.36.ToString("#,##0.000"); time = 0.083360; break;     //!< Fs 83.3[ns]
								        case 4/*SMPLBNKRCDSETTIM_100ns*/:	 data = 100.0.ToString("#,##0.000"); time = 0.100; break;    //!< Fs 100[ns]
								        default:	 data = 0.0.ToString("#,##0.000"); time = 0.0; break;
                                    }
                                    break;
                                case 1/*MSRECVSAMP_HIGH_REC2*/:			    // 現在波形記録2
								    m_rtmWaveInf.m_stRtmWaveInf.nHighSamplingIndex = 1;
									switch (r.K82Setting)						//0x4204
									{
								        // The doubled period: with K82Setting 2 this case shows
								        // "133.280" and stores time 0.13328, the displayed figure
								        // divided by 1000.
								        case 0/*SMPLBNKRCDSETTIM_50ns*/:	 data = (50.0 * 2).ToString("#,##0.000"); time = 0.1; break;          //!< Fs 100[ns]
								        case 1/*SMPLBNKRCDSETTIM_62_5ns*/:	 data = (62.48 * 2).ToString("#,##0.000"); time = 0.12496; break;       //!< Fs 125[ns]
								        case 2/*SMPLBNKRCDSETTIM_66_7ns*/:	 data = (66.64 * 2).ToString("#,##0.000"); time = 0.13328; break;     //!< Fs 133.4[ns]
								        case 3/*SMPLBNKRCDSETTIM_83_3ns*/:	 data = (83.36 * 2).ToString("#,##0.000"); time = 0.16672; break;     //!< Fs 166.6[ns]
								        case 4/*SMPLBNKRCDSETTIM_100ns*/:	 data = (100.0 * 2).ToString("#,##0.000"); time = 0.2; break;    //!< Fs 200[ns]
								        default:	 data = 0.0.ToString("#,##0.000"); time = 0.0; break;
                                    }
                                    break;
                                case 2/*MSRECVSAMP_LOW_REC*/:			        // 史実波形記録（現在）
								    m_rtmWaveInf.m_stRtmWaveInf.nSamplingIndex = 2;
									// The text and time both come from GetLowSamplingTime_us for
									// the same K82Setting. time is that value divided by 1000.
									double nSmpTime = m_rtmWaveInf.m_stRtmWaveInf.GetLowSamplingTime_us(r.K82Setting);
									data = nSmpTime.ToString("#,##0.000");
                                    time = m_rtmWaveInf.m_stRtmWaveInf.GetLowSamplingTime_us(r.K82Setting) / 1000.0;
                                    break;
                                case 3/*MSRECVSAMP_USFIX_1MS*/:				    // 定周期(1ms)
								    m_rtmWaveInf.m_stRtmWaveInf.nSamplingIndex = 3;
									data = "1ms";
                                    time = 1.0; break;
								case 4/*MSRECVSAMP_USFIX_2MS*/:				    // 定周期(2ms)
								    m_rtmWaveInf.m_stRtmWaveInf.nSamplingIndex = 4;
									data = "2ms";
                                    time = 2.0; break;
								case 5/*MSRECVSAMP_USFIX_5MS*/:				    // 定周期(5ms)
								    m_rtmWaveInf.m_stRtmWaveInf.nSamplingIndex = 5;
									data = "5ms";
                                    time = 5.0; break;
								case 6/*MSRECVSAMP_USFIX_10MS*/:				    // 定周期(10ms)
								    m_rtmWaveInf.m_stRtmWaveInf.nSamplingIndex = 6;
									data = "10ms";
                                    time = 10.0; break;
								case 7/*MSRECVSAMP_USFIX_20MS*/:				    // 定周期(20ms)
								    m_rtmWaveInf.m_stRtmWaveInf.nSamplingIndex = 7;
									data = "20ms";
                                    time = 20.0; break;
								case 8/*MSRECVSAMP_USFIX_30MS*/:				    // 定周期(30ms)
								    m_rtmWaveInf.m_stRtmWaveInf.nSamplingIndex = 8;
									data = "30ms";
                                    time = 30.0; break;
								case 9/*MSRECVSAMP_USFIX_50MS*/:				    // 定周期(50ms)
								    m_rtmWaveInf.m_stRtmWaveInf.nSamplingIndex = 9;
									data = "50ms";
                                    time = 50.0; break;
								case 10/*MSRECVSAMP_USFIX_100MS*/:				// 定周期(100ms)
								    m_rtmWaveInf.m_stRtmWaveInf.nSamplingIndex = 10;
									data = "100ms";
                                    time = 100.0; break;
								case 11/*MSRECVSAMP_USFIX_200MS*/:				// 定周期(200ms)
								    m_rtmWaveInf.m_stRtmWaveInf.nSamplingIndex = 11;
									data = "200ms";
                                    time = 200.0; break;
								case 12/*MSRECVSAMP_USFIX_500MS*/:				// 定周期(500ms)
								    m_rtmWaveInf.m_stRtmWaveInf.nSamplingIndex = 12;
									data = "500ms";
                                    time = 500.0; break;
								case 13/*MSRECVSAMP_USFIX_1S*/:					// 定周期(1s)
								    m_rtmWaveInf.m_stRtmWaveInf.nSamplingIndex = 13;
									data = "1s";
                                    time = 1000.0; break;
							}
							// Chooses the destination by whether the row name contains the "low"
							// label. Otherwise the high-speed time is written, including the 0
							// left by an unmatched value.
							if (name.Contains(namesCmp[7]))
							{
								m_rtmWaveInf.m_stRtmWaveInf.nSamplingTime = time;
							}
							else
							{
								m_rtmWaveInf.m_stRtmWaveInf.nHighSamplingTime = time;
							}
						}
						else if (name == namesCmp[8])
						{
							switch ((int)r[i])							//0x4230
							{
								case 0:		// 自局記録
									data = namesCmp[9];
									break;
								case 1:	    // 他局記録
									data = namesCmp[10];
									break;
							}
						}
                        else if (name == namesCmp[11])  //アラームコード
						{
							// The byte cast keeps only the low 8 bits, so a raw word of 0x0105
							// selects case 5. Values 64–255 match no case and keep the full
							// decimal text of r[i].
							switch ((byte)(int)r[i])				
							{
                                case 0/*EC_OTHER_1   */: data = "---"; break;
                                case 1/*EC_OTHER_IPE */: data = "IPE"; break;
                                case 2/*EC_OTHER_DBH */: data = "dbH"; break;
                                case 3/*EC_OTHER_DCF */: data = "dCF"; break;
                                case 4/*EC_OTHER_DO  */: data = "dＯ"; break;
                                case 5/*EC_OTHER_EF  */: data = "EF"; break;
                                case 6/*EC_ERR_01    */: data = "Er1"; break;
                                case 7/*EC_ERR_02    */: data = "Er2"; break;
                                case 8/*EC_ERR_03    */: data = "Er3"; break;
                                case 9/*EC_ERR_04    */: data = "Er4"; break;
                                case 10/*EC_ERR_05    */: data = "Er5"; break;
                                case 11/*EC_ERR_06    */: data = "Er6"; break;
                                case 12/*EC_ERR_07    */: data = "Er7"; break;
                                case 13/*EC_ERR_08    */: data = "Er8"; break;
                                case 14/*EC_ERR_09    */: data = "Er9"; break;
                                case 15/*EC_ERR_0A    */: data = "ErA"; break;
                                case 16/*EC_ERR_0B    */: data = "Erb"; break;
                                case 17/*EC_OTHER_LIN */: data = "Lin"; break;
                                case 18/*EC_OTHER_LU  */: data = "LU"; break;
                                case 19/*EC_OTHER_NRB */: data = "nrb"; break;
                                case 20/*EC_OTHER_OC  */: data = "OC"; break;
                                case 21/*EC_OTHER_OH1 */: data = "OH1"; break;
                                case 22/*EC_OTHER_OH2 */: data = "OH2"; break;
                                case 23/*EC_OTHER_OH3 */: data = "OH3"; break;
                                case 24/*EC_OTHER_OH4 */: data = "OH4"; break;
                                case 25/*EC_OTHER_OL1 */: data = "OL1"; break;
                                case 26/*EC_OTHER_OL2 */: data = "OL2"; break;
                                case 27/*EC_OTHER_OL3 */: data = "OL3"; break;
                                case 28/*EC_OTHER_OLU */: data = "OLU"; break;
                                case 29/*EC_OTHER_OS  */: data = "OS"; break;
                                case 30/*EC_OTHER_OU  */: data = "OU"; break;
                                case 31/*EC_OTHER_PBF */: data = "PbF"; break;
                                case 32/*EC_OTHER_PG  */: data = "PG"; break;
                                case 33/*EC_ARM_01    */: data = "Ar1"; break;
                                case 34/*EC_ARM_02    */: data = "Ar2"; break;
                                case 35/*EC_ARM_03    */: data = "Ar3"; break;
                                case 36/*EC_ARM_04    */: data = "Ar4"; break;
                                case 37/*EC_ARM_05    */: data = "Ar5"; break;
                                case 38/*EC_ARM_06    */: data = "Ar6"; break;
                                case 39/*EC_ARM_07    */: data = "Ar7"; break;
                                case 40/*EC_ARM_08    */: data = "Ar8"; break;
                                case 41/*EC_ARM_09    */: data = "Ar9"; break;
                                case 42/*EC_ARM_0A    */: data = "ArA"; break;
                                case 43/*EC_ARM_0B    */: data = "Arb"; break;
                                case 44/*EC_ARM_0C    */: data = "ArC"; break;
                                case 45/*EC_ARM_0D    */: data = "Ard"; break;
                                case 46/*EC_ARM_0E    */: data = "ArE"; break;
                                case 47/*EC_ARM_0F    */: data = "ArF"; break;
                                case 48/*EC_OTHER_DBA */: data = "dbA"; break;
                                case 49/*EC_OTHER_ECF */: data = "ECF"; break;
                                case 50/*EC_OTHER_ERH */: data = "ErH"; break;
                                case 51/*EC_OTHER_ERR */: data = "Err"; break;
                                case 52/*EC_OTHER_LOC */: data = "LOC"; break;
                                case 53/*EC_OTHER_DFA */: data = "dFA"; break;
                                case 54/*EC_OTHER_EN1 */: data = "Et1"; break;
                                case 55/*EC_OTHER_EN2 */: data = "ET2"; break;
                                case 56/*EC_OTHER_EC  */: data = "EC"; break;
                                case 57/*EC_OTHER_AF  */: data = "AF"; break;
                                case 58/*EC_OTHER_DL1 */: data = "dL1"; break;
                                case 59/*EC_OTHER_DL2 */: data = "dL2"; break;
                                case 60/*EC_OTHER_DL3 */: data = "dL3"; break;
                                case 61/*EC_OTHER_OPL */: data = "OPL"; break;
                                case 62/*EC_OTHER_IF  */: data = "SiF"; break;
                                case 63/*EC_OTHER_SF  */: data = "Srf"; break;
							}
						}
						else if (name.Contains(namesCmp[12]))
						{
							if (name.Contains(namesCmp[13]))     // 高速
							{
								m_rtmWaveInf.m_stRtmWaveInf.nNumOfHighPreTrig = (short)(int)r[i];
							}
							else			                     // 低速
							{
								m_rtmWaveInf.m_stRtmWaveInf.nNumOfPreTrig = (short)(int)r[i];
							}
						}
						// Stops at the first item with this name, so a duplicate name later in the
						// list is never read.
						break;
					}
				}
	        }
            // Exactly one entry is added per name, so the result lines up with
            // GetTraceBackBankSetting(code) index for index.
            list.Add(data);
        }
        return list.ToArray();
    }

    /// <summary>
    /// トレースバック情報のトレース前移動補正関数
    /// </summary>
    public unsafe void RelocateWaveData()
    {
        // Copies resampled samples from the raw channel buffers into the view buffers. It reads
        // K82Setting, nHighSamplingIndex and both pre-trigger counts, so GetTraceBackBankData must
        // have run for the current bank read first.
        WrapTraceData data = trgAccess.Data;
        WrapTraceBackBankReadInfo r = trgAccess.TraceCommand.TraceBackBankReadInfo;

        double time = 0.0;
        // A K82Setting outside 0–4 leaves time at 0, which makes t1 0 and skips the copy below.
        switch (r.K82Setting)
        {
            case 0/*SMPLBNKRCDSETTIM_50ns*/:     time = 50.0;    break;      //!< Fs 50[ns]
            case 1/*SMPLBNKRCDSETTIM_62_5ns*/:  time = 62.48;   break;      //!< Fs 62.5[ns]
            case 2/*SMPLBNKRCDSETTIM_66_7ns*/:  time = 66.64;   break;      //!< Fs 66.7[ns]
            case 3/*SMPLBNKRCDSETTIM_83_3ns*/:  time = 83.36;   break;      //!< Fs 83.3[ns]
            case 4/*SMPLBNKRCDSETTIM_100ns*/:   time = 100.0;   break;      //!< Fs 100[ns]
        }
        double t1 = 0;
        if (m_rtmWaveInf.m_stRtmWaveInf.nHighSamplingIndex == 0/*MSRECVSAMP_HIGH_REC1*/)
        {
            t1 = time;
        }
        else
        {
            // nHighSamplingIndex 1 doubles the high-speed period, the same doubling
            // GetTraceBackBankData shows for MSRECVSAMP_HIGH_REC2.
            t1 = (time * 2);
        }
        double t3 = m_rtmWaveInf.m_stRtmWaveInf.GetLowSamplingTime_us(r.K82Setting);
        // 定周期採取と精密採取の比
        double ratio = t1 / t3;
        // オフセット
        RTM_WAVEINF rtmWaveInf = m_rtmWaveInf.m_stRtmWaveInf;
        // Example: t1 = 100 and t3 = 200 give ratio 0.5. With nNumOfPreTrig 100 and
        // nNumOfHighPreTrig 50, offset = 100 - 1 - 25 = 74. Output index 0 then reads source index
        // 74, and index 10 reads 79. If t3 is 0 the division gives Infinity or NaN without
        // throwing, and the guard below stops those values from being used.
        double offset = rtmWaveInf.nNumOfPreTrig - 1 - (rtmWaveInf.nNumOfHighPreTrig * ratio);
        // Nothing is copied when either period is 0 or the two periods are equal.
        if (t1 != 0.0 && t3 != 0.0 && t1 != t3)
        {
            byte* dt2_1  = (byte*)this.trgAccess.DigitalData.Ch1Reference;
            byte* dt2_2  = (byte*)this.trgAccess.DigitalData.Ch2Reference;
            byte* dt2_3  = (byte*)this.trgAccess.DigitalData.Ch3Reference;
            byte* dt2_4  = (byte*)this.trgAccess.DigitalData.Ch4Reference;
            byte* dt2_5  = (byte*)this.trgAccess.DigitalData.Ch5Reference;
            byte* dt2_6  = (byte*)this.trgAccess.DigitalData.Ch6Reference;
            byte* dt2_7  = (byte*)this.trgAccess.DigitalData.Ch7Reference;
            byte* dt2_8  = (byte*)this.trgAccess.DigitalData.Ch8Reference;
            byte* dt2_9  = (byte*)this.trgAccess.DigitalData.Ch9Reference;
            byte* dt2_10 = (byte*)this.trgAccess.DigitalData.Ch10Reference;
            byte* dt2_11 = (byte*)this.trgAccess.DigitalData.Ch11Reference;
            byte* dt2_12 = (byte*)this.trgAccess.DigitalData.Ch12Reference;
            byte* dt2_13 = (byte*)this.trgAccess.DigitalData.Ch13Reference;
            byte* dt2_14 = (byte*)this.trgAccess.DigitalData.Ch14Reference;
            byte* dt2_15 = (byte*)this.trgAccess.DigitalData.Ch15Reference;
            byte* dt2_16 = (byte*)this.trgAccess.DigitalData.Ch16Reference;

            int* at2_1  = (int*)data.Ch1Reference;
            int* at2_2  = (int*)data.Ch2Reference;
            int* at2_3  = (int*)data.Ch3Reference;
            int* at2_4  = (int*)data.Ch4Reference;
            int* at2_5  = (int*)data.Ch5Reference;
            int* at2_6  = (int*)data.Ch6Reference;
            int* at2_7  = (int*)data.Ch7Reference;
            int* at2_8  = (int*)data.Ch8Reference;

            int* at1_1 = null, at1_2 = null, at1_3 = null, at1_4 = null, at1_5 = null, at1_6 = null, at1_7 = null, at1_8 = null;
            byte* dt1_1 = null,dt1_2 = null,dt1_3 = null,dt1_4 = null,dt1_5 = null,dt1_6 = null,dt1_7 = null,dt1_8 = null;
            byte* dt1_9 = null,dt1_10 = null,dt1_11 = null,dt1_12 = null,dt1_13 = null,dt1_14 = null,dt1_15 = null,dt1_16 = null;

            int i = 0, cnt = 0, j = 0;
            // Only channel indices 0–7 have a case, so analog channels beyond eight never get a
            // view pointer. The digital loop below does the same for 0–15.
            for (i = 0; i < m_rtmWaveInf.m_stRtmWaveInf.nNumOfAnalogCh; i++)
            {
                switch (i)
                {
                    case 0/*INV_CH1*/: at1_1 = (int*)data.Ch1ViewReference;     break;
                    case 1/*INV_CH2*/: at1_2 = (int*)data.Ch2ViewReference;     break;
                    case 2/*INV_CH3*/: at1_3 = (int*)data.Ch3ViewReference;     break;
                    case 3/*INV_CH4*/: at1_4 = (int*)data.Ch4ViewReference;     break;
                    case 4/*INV_CH5*/: at1_5 = (int*)data.Ch5ViewReference;     break;
                    case 5/*INV_CH6*/: at1_6 = (int*)data.Ch6ViewReference;     break;
                    case 6/*INV_CH7*/: at1_7 = (int*)data.Ch7ViewReference;     break;
                    case 7/*INV_CH8*/: at1_8 = (int*)data.Ch8ViewReference;     break;
                }
            }
            for (i = 0; i < m_rtmWaveInf.m_stRtmWaveInf.nNumOfDigitalCh; i++)
            {
                switch (i)
                {
                    case 0/*INV_CH1*/:  dt1_1 = (byte*)this.trgAccess.DigitalData.Ch1ViewReference;      break;
                    case 1/*INV_CH2*/:  dt1_2 = (byte*)this.trgAccess.DigitalData.Ch2ViewReference;      break;
                    case 2/*INV_CH3*/:  dt1_3 = (byte*)this.trgAccess.DigitalData.Ch3ViewReference;      break;
                    case 3/*INV_CH4*/:  dt1_4 = (byte*)this.trgAccess.DigitalData.Ch4ViewReference;      break;
                    case 4/*INV_CH5*/:  dt1_5 = (byte*)this.trgAccess.DigitalData.Ch5ViewReference;      break;
                    case 5/*INV_CH6*/:  dt1_6 = (byte*)this.trgAccess.DigitalData.Ch6ViewReference;      break;
                    case 6/*INV_CH7*/:  dt1_7 = (byte*)this.trgAccess.DigitalData.Ch7ViewReference;      break;
                    case 7/*INV_CH8*/:  dt1_8 = (byte*)this.trgAccess.DigitalData.Ch8ViewReference;      break;
                    case 8/*INV_CH9*/:  dt1_9 = (byte*)this.trgAccess.DigitalData.Ch9ViewReference;      break;
                    case 9/*INV_CH10*/: dt1_10 = (byte*)this.trgAccess.DigitalData.Ch10ViewReference;    break;
                    case 10/*INV_CH11*/: dt1_11 = (byte*)this.trgAccess.DigitalData.Ch11ViewReference;   break;
                    case 11/*INV_CH12*/: dt1_12 = (byte*)this.trgAccess.DigitalData.Ch12ViewReference;   break;
                    case 12/*INV_CH13*/: dt1_13 = (byte*)this.trgAccess.DigitalData.Ch13ViewReference;   break;
                    case 13/*INV_CH14*/: dt1_14 = (byte*)this.trgAccess.DigitalData.Ch14ViewReference;   break;
                    case 14/*INV_CH15*/: dt1_15 = (byte*)this.trgAccess.DigitalData.Ch15ViewReference;   break;
                    case 15/*INV_CH16*/: dt1_16 = (byte*)this.trgAccess.DigitalData.Ch16ViewReference;   break;
                }
            }
            j = 0; cnt = 0;
            // An analog channel with isHighSampling 0 is dropped from the copy and counted in j. A
            // high-sampling channel stays and is counted in cnt, together with every digital
            // channel that has a view pointer.
            if (at1_1 != null) { if (m_rtmWaveInf.m_stRtmWaveInf.astAnalogCh[0].isHighSampling == 0) { at1_1 = null; j++; } else cnt++; } 
            if (at1_2 != null) { if (m_rtmWaveInf.m_stRtmWaveInf.astAnalogCh[1].isHighSampling == 0) { at1_2 = null; j++; } else cnt++; } 
            if (at1_3 != null) { if (m_rtmWaveInf.m_stRtmWaveInf.astAnalogCh[2].isHighSampling == 0) { at1_3 = null; j++; } else cnt++; } 
            if (at1_4 != null) { if (m_rtmWaveInf.m_stRtmWaveInf.astAnalogCh[3].isHighSampling == 0) { at1_4 = null; j++; } else cnt++; } 
            if (at1_5 != null) { if (m_rtmWaveInf.m_stRtmWaveInf.astAnalogCh[4].isHighSampling == 0) { at1_5 = null; j++; } else cnt++; } 
            if (at1_6 != null) { if (m_rtmWaveInf.m_stRtmWaveInf.astAnalogCh[5].isHighSampling == 0) { at1_6 = null; j++; } else cnt++; } 
            if (at1_7 != null) { if (m_rtmWaveInf.m_stRtmWaveInf.astAnalogCh[6].isHighSampling == 0) { at1_7 = null; j++; } else cnt++; } 
            if (at1_8 != null) { if (m_rtmWaveInf.m_stRtmWaveInf.astAnalogCh[7].isHighSampling == 0) { at1_8 = null; j++; } else cnt++; }
            if (dt1_1  != null) cnt++;
            if (dt1_2  != null) cnt++;
            if (dt1_3  != null) cnt++;
            if (dt1_4  != null) cnt++;
            if (dt1_5  != null) cnt++;
            if (dt1_6  != null) cnt++;
            if (dt1_7  != null) cnt++;
            if (dt1_8  != null) cnt++;
            if (dt1_9  != null) cnt++;
            if (dt1_10 != null) cnt++;
            if (dt1_11 != null) cnt++;
            if (dt1_12 != null) cnt++;
            if (dt1_13 != null) cnt++;
            if (dt1_14 != null) cnt++;
            if (dt1_15 != null) cnt++;
            if (dt1_16 != null) cnt++;
            // The copy runs only if at least one analog channel is not high-sampled (j) and at
            // least one buffer remains to fill (cnt).
            if (j != 0 && cnt != 0)
            {
                uint i1 = 0;
                // Fills trgAccess.Data.Count view samples per channel. Each destination pointer
                // advances one element per step, while the source is indexed afresh each time.
                while (i1 < this.trgAccess.Data.Count)
                {
                    int i2 = 0;
                    // The cast truncates toward zero. i2 is used without range checks, so ratio,
                    // offset and Count must keep it inside the source buffers.
                    i2 = (int)((i1 * ratio) + offset);       // 定周期と比して精密がどの位置なら地の補正位置かを検出する
                    if (at1_1 != null)  { *at1_1 = *(at2_1 + i2); at1_1 += 1; }
                    if (at1_2 != null)  { *at1_2 = *(at2_2 + i2); at1_2 += 1; }
                    if (at1_3 != null)  { *at1_3 = *(at2_3 + i2); at1_3 += 1; }
                    if (at1_4 != null)  { *at1_4 = *(at2_4 + i2); at1_4 += 1; }
                    if (at1_5 != null)  { *at1_5 = *(at2_5 + i2); at1_5 += 1; }
                    if (at1_6 != null)  { *at1_6 = *(at2_6 + i2); at1_6 += 1; }
                    if (at1_7 != null)  { *at1_7 = *(at2_7 + i2); at1_7 += 1; }
                    if (at1_8 != null)  { *at1_8 = *(at2_8 + i2); at1_8 += 1; }
                    if (dt1_1  != null) { *dt1_1  = *(dt2_1  + i2); dt1_1  += 1; }
                    if (dt1_2  != null) { *dt1_2  = *(dt2_2  + i2); dt1_2  += 1; }
                    if (dt1_3  != null) { *dt1_3  = *(dt2_3  + i2); dt1_3  += 1; }
                    if (dt1_4  != null) { *dt1_4  = *(dt2_4  + i2); dt1_4  += 1; }
                    if (dt1_5  != null) { *dt1_5  = *(dt2_5  + i2); dt1_5  += 1; }
                    if (dt1_6  != null) { *dt1_6  = *(dt2_6  + i2); dt1_6  += 1; }
                    if (dt1_7  != null) { *dt1_7  = *(dt2_7  + i2); dt1_7  += 1; }
                    if (dt1_8  != null) { *dt1_8  = *(dt2_8  + i2); dt1_8  += 1; }
                    if (dt1_9  != null) { *dt1_9  = *(dt2_9  + i2); dt1_9  += 1; }
                    if (dt1_10 != null) { *dt1_10 = *(dt2_10 + i2); dt1_10 += 1; }
                    if (dt1_11 != null) { *dt1_11 = *(dt2_11 + i2); dt1_11 += 1; }
                    if (dt1_12 != null) { *dt1_12 = *(dt2_12 + i2); dt1_12 += 1; }
                    if (dt1_13 != null) { *dt1_13 = *(dt2_13 + i2); dt1_13 += 1; }
                    if (dt1_14 != null) { *dt1_14 = *(dt2_14 + i2); dt1_14 += 1; }
                    if (dt1_15 != null) { *dt1_15 = *(dt2_15 + i2); dt1_15 += 1; }
                    if (dt1_16 != null) { *dt1_16 = *(dt2_16 + i2); dt1_16 += 1; }
                    i1 += 1;
                }
            }
        }
    }

    /// <summary>
    /// トレースバック状態のリセット
    /// </summary>
    public int SendTriggerInfo(TraceMode mode)
    {
        // 波形情報を取得
        if (! trgAccess.SetWaveData(m_rtmWaveInf.m_stRtmWaveInf, mode)) { return -4; }
        
        // 結果を戻す
        return trgAccess.SendTriggerInfo(mode);
    }

    /// <summary>
    /// 拡張トレース手続きのステータス取得
    /// </summary>
    /// <returns></returns>
    public ushort GetRealTimeTraceStatus()
    {
        // Returns the DLL's status word unchanged.
        return trgAccess.GetRealTimeTraceStatus();
    }
    #endregion

    public byte TraceKisyuCode
    {
        // Returns 0 when there is no wave info or channel 0 has no info. The import and
        // kisyu-match calls below then receive 0 as the model code.
        get { return (byte)((m_rtmWaveInf != null && m_rtmWaveInf.getAnalogWaveInf(0) != null) ? m_rtmWaveInf.getAnalogWaveInf(0).byKisyuCode : 0); }
    }

    public byte TraceGenerationCode
    {
        get { return (byte)((m_rtmWaveInf != null && m_rtmWaveInf.getAnalogWaveInf(0) != null) ? m_rtmWaveInf.getAnalogWaveInf(0).byGenerationCode : 0); }
    }

    public SettingInfo.CstmzRtmWaveInfoImportResult StartupCstmzRtmWaveInfoImportResult
    {
        get { return m_eStartupCstmzRtmWaveInfoImportResult; }
    }

    /// <summary>
    /// Unlike the startup import in the constructor, this call passes true as the second flag and
    /// supplies the current model and generation codes.
    /// </summary>
    public SettingInfo.CstmzRtmWaveInfoImportResult importCstmzRtmWaveInfo(TraceMode eTraceMode)
    {
        return m_settingInfo.importCstmzRtmWaveInfo(
            eTraceMode, true, true, true, TraceKisyuCode, TraceGenerationCode);
    }

    public bool isMatchCstmzRtmWaveKisyu()
    {
        return m_settingInfo.isMatchCstmzRtmWaveKisyu(
            TraceKisyuCode, TraceGenerationCode);
    }

    public string GetInvModel()
    {
        // Returns the text before the first ':'. A model string without a colon comes back whole,
        // because Split always yields at least one element for a non-null string.
        string[] sp = m_rtmWaveInf.m_stRtmWaveInf.INVModel.Split(new Char[] { ':' });
        return sp[0];
    }


    /// <summary>
    /// Takes the ROM number from the DLL before recomputing the wave info, so the recomputation
    /// sees the connected unit's ROM. The constructor and Start in RTM mode both call this.
    /// </summary>
    public void UpdateSamplingData()
    {
        m_rtmWaveInf.m_stRtmWaveInf.nRomNo = trgAccess.GetROMNo();
        m_rtmWaveInf.UpDataRtmWaveInfo();

    }

    public TrgAccess Access { get { return this.trgAccess; } }

    /// <summary>
    /// Cleanup runs only on an explicit Dispose. A call with disposing false does nothing.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
        {
            Cleanup();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

}
