/*
 * Builds the default wave-display settings for the current mode and model, stores them per mode
 * and model in a binary file under the application directory, and repairs or fills in values after
 * loading. All methods work on the shared m_stRtmWaveInf object. initData resets it to defaults,
 * readRtmWaveFile may replace it with a stored copy, and checkData clamps counts and indexes.
 * setAnalogData, setDigitalData and setSampleData copy channel and sampling details from the model
 * setting files. Model numbers come from the loader INI file through KisyuOfModel.
 */
using System;
using System.IO;

//------------------------------
//	波形表示情報の初期値・チェック・保存
//------------------------------
public partial class RtmWaveInfo
{
    public enum CH_KIND : byte { Analog = 0, Digital = 1, None = 2 }
    public enum DISP_FLG : byte { NotDisplay = 0, Display = 1 }
    public enum ON_OFF : byte { OFF = 0, ON = 1 }
    public enum SAVE_KIND : byte { SAVE_KIND_BINARY = 0, SAVE_KIND_CSV = 1 }
    public enum SAVE_SIZE : byte { SAVE_SIZE_OFF = 0, SAVE_SIZE_ON = 1 }
    public enum TRG_COND : byte { Or = 0, And = 1 }

    // ch ごとの線の色（0x00BBGGRR）
    private static readonly uint[] s_lineColor =
    {
        0x000000FF, 0x0000A000, 0x00FF0000, 0x0000A0A0, 0x00A000A0, 0x00A0A000, 0x00404040, 0x000080FF
    };

    //波形表示情報ファイル（モード・機種ごと）
    private string WaveInfoFilePath
    {
        // Each mode and model pair gets its own file, named from m_mode and m_InvName.
        get { return Path.Combine(Utility.GetApplicationDirectoryPath(), "RtmWaveInfo_" + m_mode + "_" + m_InvName + ".dat"); }
    }

    //-------------------------------
    //  波形表示情報ファイルの読込み（0:ファイル無し・読込失敗 1:読込済み）
    //-------------------------------
    private int readRtmWaveFile()
    {
        try
        {
            string path = WaveInfoFilePath;
            if (!File.Exists(path))
            {
                return 0;
            }
            // The as cast turns a file holding some other object type into null, which counts as a
            // failed read. m_stRtmWaveInf is replaced only when a whole RTM_WAVEINF was loaded,
            // and any exception also returns 0.
            RTM_WAVEINF inf = LoadFromBinaryFile(path) as RTM_WAVEINF;
            if (inf == null)
            {
                return 0;
            }
            m_stRtmWaveInf = inf;
            return 1;
        }
        catch (Exception)
        {
            return 0;
        }
    }

    //-------------------------------
    //  波形表示情報ファイルの保存
    //-------------------------------
    public void saveRtmWaveFile()
    {
        try
        {
            // Write errors are swallowed, so callers get no signal that the settings were not
            // saved.
            SaveToBinaryFile(m_stRtmWaveInf, WaveInfoFilePath);
        }
        catch (Exception)
        {
        }
    }

    //-------------------------------
    //  初期値
    //-------------------------------
    private void initData()
    {
        // rwif refers to the same object as m_stRtmWaveInf, so every assignment below changes the
        // live settings.
        RTM_WAVEINF rwif = m_stRtmWaveInf;
        byte kisyu = KisyuOfModel(m_InvName);
        byte generation = 0;
        using (MainDoc doc = new MainDoc())
        {
            // The generation code stays 0 when no InvInfo exists for the model number.
            InvInfo inv = doc.getSettingInfo().getInvInfo(kisyu, 0);
            if (inv != null)
            {
                generation = inv.m_kisyuInfo.byGenerationCode;
            }
        }
        // Both counts start at 0, so no channel is in use until they are set elsewhere.
        rwif.nNumOfAnalogCh = 0;
        rwif.nNumOfDigitalCh = 0;
        // Each slot, in use or not, is tagged with this model and generation, which setAnalogData
        // later uses to look up its source information.
        for (int i = 0; i < rwif.astAnalogCh.Length; i++)
        {
            ANALOG_WAVEINF a = rwif.astAnalogCh[i];
            a.byKisyuCode = kisyu;
            a.byGenerationCode = generation;
            a.szInvName = m_InvName;
            a.szWaveName = string.Empty;
            a.szUnitName = string.Empty;
            a.bDispFlg = (byte)DISP_FLG.Display;
            a.wBitMask = 0xFFFF;
            a.conversionFormula = new ConversionFormula();
        }
        for (int i = 0; i < rwif.astDigitalCh.Length; i++)
        {
            DIGITAL_WAVEINF d = rwif.astDigitalCh[i];
            d.byKisyuCode = kisyu;
            d.byGenerationCode = generation;
            d.szInvName = m_InvName;
            d.szWaveName = string.Empty;
            d.bDispFlg = (byte)DISP_FLG.Display;
        }
        for (int i = 0; i < rwif.byChKind.Length; i++)
        {
            rwif.byChKind[i] = (byte)CH_KIND.None;
        }
        // The setting index is reset before setSamplingIndex runs, so whatever that call derives
        // starts from index 0.
        rwif.nSamplingSettingIndex = 0;
        setSamplingIndex();
        rwif.nHighSamplingIndex = 0;
        // The division is by 1000.0, a floating value, so any fraction of the value from
        // GetHighSamplingTime_us is kept.
        rwif.nHighSamplingTime = rwif.GetHighSamplingTime_us(0) / 1000.0;
        rwif.nNumOfPreTrig = 0;
        rwif.nNumOfHighPreTrig = 0;
        rwif.byTrgCondition = (byte)TRG_COND.Or;
        rwif.bySaveKind = (byte)SAVE_KIND.SAVE_KIND_BINARY;
        rwif.bExCmdFlg = (int)ON_OFF.OFF;
        // Model name and number are joined by a colon; for example, name ABC with number 3 gives
        // "ABC:3". WriteRTX writes this as the first field of the base information line.
        rwif.INVModel = m_InvName + ":" + kisyu;
        rwif.Starttime = string.Empty;
        rwif.Triggertime = string.Empty;
        rwif.Fileinfo = string.Empty;

        AUTO_TRACEINF auto = rwif.stAutoTrace;
        auto.bAuto = (int)ON_OFF.OFF;
        // The start time is the current local time, expressed as seconds since 1970 UTC by
        // Utility.GetTime.
        auto.tStartTime = Utility.GetTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second);
        auto.bSave = (int)ON_OFF.OFF;
        auto.bSaveSize = (int)SAVE_SIZE.SAVE_SIZE_OFF;
        auto.szSaveFile = string.Empty;
        auto.nSaveSize = 1000;
        auto.nSaveSizeAll = 1;

        GRAPH_LINEINF line = rwif.stGrpLine;
        for (int i = 0; i < line.dwChLineColor.Length; i++)
        {
            // The eight default colours repeat when there are more channel slots: slot 8 takes the
            // colour of slot 0, and slot 9 that of slot 1.
            line.dwChLineColor[i] = s_lineColor[i % s_lineColor.Length];
            line.nChLineKind[i] = 0;
            line.nChLineThickness[i] = 1;
        }
        line.dwGridLineColor = 0x00C0C0C0;
        line.nGridLineThickness = 1;
        line.dwCurALineColor = 0x000000FF;
        line.nCurALineThickness = 1;
        line.dwCurBLineColor = 0x00FF0000;
        line.nCurBLineThickness = 1;
        line.dwGrpBackColor = 0x00FFFFFF;
        line.nGridSubAxisLineNum = 5;
        line.dwCurtriggerLineColor = 0x0000A000;
        line.nCurtriggerLineThickness = 1;

        GRAPH_POSITIONINF pos = rwif.stGrpPos;
        for (int i = 0; i < pos.nChZoom.Length; i++)
        {
            pos.nChYBias[i] = 0;
            pos.nChXBias[i] = 0;
            pos.nChZoom[i] = 1.0f;
            pos.fChScale[i] = 1;
        }
        pos.byGraphTime = 3;
    }

    //-------------------------------
    //  読み込んだ値の範囲チェック
    //-------------------------------
    private void checkData()
    {
        RTM_WAVEINF rwif = m_stRtmWaveInf;
        // Counts read from a file are clamped to 0..array length, so later loops over
        // nNumOfAnalogCh and nNumOfDigitalCh stay inside the arrays. With an 8-entry array, 12
        // becomes 8 and -1 becomes 0.
        rwif.nNumOfAnalogCh = (short)Math.Max(0, Math.Min(rwif.nNumOfAnalogCh, rwif.astAnalogCh.Length));
        rwif.nNumOfDigitalCh = (short)Math.Max(0, Math.Min(rwif.nNumOfDigitalCh, rwif.astDigitalCh.Length));
        // A stored channel may lack a formula, so a new one is put in and every analog slot has
        // one after this check.
        foreach (ANALOG_WAVEINF a in rwif.astAnalogCh)
        {
            if (a.conversionFormula == null)
            {
                a.conversionFormula = new ConversionFormula();
            }
        }
        // Setting indexes outside 0..7 fall back to 0 before CheckSampleData is consulted.
        if (rwif.nSamplingSettingIndex < 0 || rwif.nSamplingSettingIndex > 7)
        {
            rwif.nSamplingSettingIndex = 0;
        }
        // A result of 0 from CheckSampleData makes setSamplingIndex run again on the current
        // index.
        if (CheckSampleData() == 0)
        {
            setSamplingIndex();
        }
        if (rwif.nNumOfPreTrig < 0)
        {
            rwif.nNumOfPreTrig = 0;
        }
    }

    //-------------------------------
    //  アナログ ch の信号情報を機種ファイルから設定
    //-------------------------------
    private void setAnalogData()
    {
        RTM_WAVEINF rwif = m_stRtmWaveInf;
        using (SettingInfo setting = new SettingInfo())
        {
            setting.readInvInfo();
            setting.readAnalogSourceInfo(m_mode);
            // Only channels within nNumOfAnalogCh are updated. A channel whose model has no source
            // information, or whose item number is at or past nNumofItem, keeps its current
            // values.
            for (int i = 0; i < rwif.nNumOfAnalogCh; i++)
            {
                ANALOG_WAVEINF a = rwif.astAnalogCh[i];
                ANALOGUEINF src = setting.getAnalogSourceInfo(a.byKisyuCode, a.byGenerationCode);
                if (src == null || a.byItem >= src.nNumofItem)
                {
                    continue;
                }
                ANALOGITEM item = src.astAnalogItem[a.byItem];
                a.szWaveName = item.szName;
                a.szUnitName = item.szUnitName;
                a.byFuncCodeKind = item.byFuncCodeKind;
                a.byFuncCodeNo = item.byFuncCodeNo;
                a.nDataFomat = (short)item.wDataFormat;
                a.nSign = item.nSign;
                a.isHighSampling = item.isHighSampling;
                a.conversionFormula = item.conversionFormula;
                a.wBitMask = item.wBitMask;
                a.szBitShift = item.szBitShift;
            }
        }
    }

    //-------------------------------
    //  デジタル ch の信号情報を機種ファイルから設定
    //-------------------------------
    private void setDigitalData()
    {
        RTM_WAVEINF rwif = m_stRtmWaveInf;
        using (SettingInfo setting = new SettingInfo())
        {
            setting.readInvInfo();
            setting.readDigitalSourceInfo(m_mode);
            for (int i = 0; i < rwif.nNumOfDigitalCh; i++)
            {
                DIGITAL_WAVEINF d = rwif.astDigitalCh[i];
                DIGITALINF src = setting.getDigitalSourceInfo(d.byKisyuCode, d.byGenerationCode);
                // The checks run left to right, so the block index is validated before
                // astDigitalBlock[d.byBlock] is read for its item count.
                if (src == null || d.byBlock >= src.nNumofBlock || d.byItem >= src.astDigitalBlock[d.byBlock].nNumofItem)
                {
                    continue;
                }
                DIGITALITEM item = src.astDigitalBlock[d.byBlock].astDigitaItem[d.byItem];
                d.szWaveName = item.szName;
                d.byFileNo = item.byFileNo;
                d.byBitPosi = item.byBitPosi;
            }
        }
    }

    //-------------------------------
    //  ROM 番号に応じたサンプリング設定（機種ファイル [SAMPLINGINF...] の下限を守る）
    //-------------------------------
    private void setSampleData()
    {
        RTM_WAVEINF rwif = m_stRtmWaveInf;
        using (SettingInfo setting = new SettingInfo())
        {
            setting.readInvInfo();
            setting.readRealTimeTraceInfo(m_mode);
            // The model and generation of analog channel 0 select the trace information for the
            // whole set.
            REALTIMEINF trace = setting.getRealTimeTraceInfo(rwif.astAnalogCh[0].byKisyuCode, rwif.astAnalogCh[0].byGenerationCode);
            int row = -1;
            // The loop picks the row with the largest nRomNo not above the settings' nRomNo, and a
            // later row wins a tie. For example, rows 100, 200 and 300 with nRomNo 250 select the
            // 200 row, while nRomNo 50 selects none.
            for (int k = 0; trace != null && k < trace.nNumOfSamplingData; k++)
            {
                if (trace.nRomNo[k] <= rwif.nRomNo && (row < 0 || trace.nRomNo[k] >= trace.nRomNo[row]))
                {
                    row = k;
                }
            }
            // The setting index is only raised to the row's minimum, never lowered. With no
            // matching row, or no trace information, it stays as it is.
            if (row >= 0 && rwif.nSamplingSettingIndex < trace.nUSB_SamplingIndex[row])
            {
                rwif.nSamplingSettingIndex = trace.nUSB_SamplingIndex[row];
            }
        }
        // This is the same consistency check as in checkData, run after the index may have
        // changed.
        if (CheckSampleData() == 0)
        {
            setSamplingIndex();
        }
    }

    //機種名（XLoader.ini [LOADER] Kisyu{i}）の機種番号
    private static byte KisyuOfModel(string name)
    {
        string xloader = Path.Combine(Utility.GetApplicationDirectoryPath(), InvInfo.LoaderIni);
        int count, apply;
        // A missing or non-numeric KisyuCount leaves count at 0, so the scan is skipped and 0 is
        // returned.
        int.TryParse(Utility.ReadStringFromIniFile(xloader, "LOADER", "KisyuCount"), out count);
        for (int i = 0; i < count; i++)
        {
            // Names are compared exactly, case included, from Kisyu0 upward. The first match with
            // a numeric Kisyu{i}_Apply wins, and a match whose apply value does not parse is
            // passed over.
            if (Utility.ReadStringFromIniFile(xloader, "LOADER", "Kisyu" + i) == name
                && int.TryParse(Utility.ReadStringFromIniFile(xloader, "LOADER", "Kisyu" + i + "_Apply"), out apply))
            {
                return (byte)apply;
            }
        }
        return 0;
    }
}
