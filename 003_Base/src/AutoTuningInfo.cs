/*
 * Loads the auto-tuning definitions for one model from its model INI file and serves them to a
 * tuning screen. AutoTuningInfo.InitData resolves the file path from the model number and calls
 * Read. Read fills the captions, the mode, motor-name and motor-type lists, and the state names
 * from the [AutoTun] section. It then builds one AutoTuningMotorManager per motor from the
 * [AutoTun_Motor{n}] sections. Each manager holds two lists of AutoTuningSettingItem: the items to
 * tune and the result items. Each item pairs a name and a code with a numeric data format.
 * InitData must run before the list getters, because Read is what creates the lists.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 自動チューニングの設定項目
/// </summary>
public class AutoTuningSettingItem
{
    //モータIni上の名称
    private string m_szFunctionName;
    /// <summary>
    /// 機能名
    /// </summary>
    public string FunctionName
    {
        set { m_szFunctionName = value; }
        get { return m_szFunctionName; }
    }

    //機能コード(P001など)
    private string m_szFunctionCode;
    /// <summary>
    /// 機能コード
    /// </summary>
    public string FunctionCode
    {
        set { m_szFunctionCode = value; }
        get { return m_szFunctionCode; }
    }

    //データフォーマット
    private UInt16 m_wDataFormat;
    /// <summary>
    /// データフォーマット
    /// </summary>
    public UInt16 DataFormat
    {
        set { m_wDataFormat = value; }
        get { return m_wDataFormat; }
    }

    /// <summary>
    /// 自動チューニングの設定項目のコンストラクタ
    /// </summary>
    public AutoTuningSettingItem()
    {
        // Empty strings and format 0 are what ReadKeyItem hands back unchanged when the INI path
        // is empty.
        m_szFunctionName = "";
        m_szFunctionCode = "";
        m_wDataFormat = 0;
    }
}

/// <summary>
/// チューニングするモータの管理
/// </summary>
public class AutoTuningMotorManager : IDisposable
{
    // チューニング項目
    private List<AutoTuningSettingItem> m_clsTuningItem;

    /// <summary>
    /// チューニング項目
    /// </summary>
    public List<AutoTuningSettingItem> TuningItem
    {
        set { m_clsTuningItem = value; }
        get { return m_clsTuningItem; }
    }

    // チューニング結果
    private List<AutoTuningSettingItem> m_clsTuningResult;

    /// <summary>
    /// チューニング結果
    /// </summary>
    public List<AutoTuningSettingItem> TuningResult
    {
        set { m_clsTuningResult = value; }
        get { return m_clsTuningResult; }
    }

    /// <summary>
    /// チューニングするモータの管理のコンストラクタ
    /// </summary>
    public AutoTuningMotorManager()
    {
        // Both lists start empty and Read fills them per motor; ReleaseResources clears them but
        // keeps the same list objects, so the manager stays usable afterwards with empty lists.
        m_clsTuningItem = new List<AutoTuningSettingItem>();
        m_clsTuningResult = new List<AutoTuningSettingItem>();
    }

    // 解放処理
    private void ReleaseResources()
    {
        // List解放
        this.m_clsTuningItem.Clear();
        if (null != m_clsTuningItem as IDisposable)
            ((IDisposable)m_clsTuningItem).Dispose();
        // List解放
        this.m_clsTuningResult.Clear();
        if (null != m_clsTuningResult as IDisposable)
            ((IDisposable)m_clsTuningResult).Dispose();
    }

    protected virtual void Dispose(Boolean disposing)
    {
        if (disposing)
        {
            // 自動チューニングの解放
            ReleaseResources();
        }
        else
        {
            // ファイナライザから呼ばれた場合は、逆参照のみ設定し他は、GCに任せる
            GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// 解放
    /// </summary>
    public void Dispose()
    {
        Dispose(true);
        // ファイナライザを回さない(不要)
        GC.SuppressFinalize(this);
    }
}

/// <summary>
/// 自動チューニングの情報
/// </summary>
public class AutoTuningInfo : IDisposable
{
    // 機種番号
    private int nKisyuCode;

    // iniのパス
    private string path;

    // 自動チューニング画面の「モード」欄の表示項目
    private string tuningModeCaption;

    // 選択できるモード数
    private UInt16 tuningSelectMAX;

    // 選択できるモードの配列
    private List<string> tuningSelectList;

    // チューニングするモータの数
    private UInt16 tuningMotorNum;

    // チューニングするモータ名の配列
    private List<string> tuningMotorNameList;

    // チューニングするモータタイプの配列
    private List<string> tuningMotorTypeList;

    // 自動チューニング画面の「自動調整パラメータ」欄の表示項目
    private string tuningParamCaption;

    // 自動チューニング項目
    private UInt16 tuningItemNumOfItem;

    // 状態
    private AutoTuningSettingItem presentData;

    // 状態項目
    private UInt16 presentNumOfItem;

    // 状態項目の配列
    private List<string> presentNameList;

    // 速度検出
    private AutoTuningSettingItem speedDetectData;

    // チューニングするモータの管理
    private List<AutoTuningMotorManager> motorList;
    //チューニング項目
    private UInt16 tuningNumOfItem;

    // 機種
    private UInt16 model;
    // 容量
    private UInt16 capacity;
    // 地域
    private UInt16 region;
    // 最大周波数
    private UInt16 maxFrequency;

    //モータ最大数
    private UInt16 motorMax = 0;


    /// <summary>
    /// Section and key names in the model INI. Names with {0} are filled by string.Format. List
    /// keys without a placeholder get a zero-based index appended, e.g. Tuning_Select plus 0 gives
    /// Tuning_Select0.
    /// </summary>
    private const string AUTO_SECTION = "AutoTun";
    private const string TUNING_MODE_CAPTION_KEY = "TuningModeCaption";
    private const string TUNING_SELECT_MAX_KEY = "Tuning_Select_MAX";
    private const string TUNING_SELECT_KEY = "Tuning_Select";
    private const string TUNING_MOTOR_NUM_KEY = "Tuning_MotorNum";
    private const string TUNING_MOTOR_NAME_KEY = "Tuning_MotorName";
    private const string TUNING_MOTOR_Type_KEY = "Tuning_MotorType";
    private const string TUNING_PARAM_CAPTION_KEY = "TuningParamCaption";
    private const string TUNINGITEM_NUMOFITEM_KEY = "TuningItem_NumOfItem";
    private const string PRESENT_CODE_KEY = "Present_Code";
    private const string PRESENT_FORMAT_KEY = "Present_Format";
    private const string PRESENT_NUMOFITEM_KEY = "Present_NumOfItem";
    private const string PRESENT_NAME_KEY = "Present_Name";
    private const string SPEEDDETECT_NAME_KEY = "SpeedDetect_Name";
    private const string SPEEDDETECT_CODE_KEY = "SpeedDetect_Code";
    private const string SPEEDDETECT_FORMAT_KEY = "SpeedDetect_Format";
    /// <summary>
    /// Filled with the motor number counted from 1, so motorList[0] is read from section
    /// AutoTun_Motor1.
    /// </summary>
    private const string AUTO_TUN_MOTOR_SECTION = "AutoTun_Motor{0}";
    /// <summary>
    /// Tuning item keys are numbered from 1 (TuningItem1_Name), while the result keys further down
    /// are numbered from 0 (Tuning_Name0).
    /// </summary>
    private const string TUNINGITEM_NAME_KEY = "TuningItem{0}_Name";
    private const string TUNINGITEM_CODE_KEY = "TuningItem{0}_Code";
    private const string TUNINGITEM_FORMAT_KEY = "TuningItem{0}_Format";
    private const string TUNING_NUMOFITEM_KEY = "Tuning_NumOfItem";
    private const string TUNING_NAME_KEY = "Tuning_Name{0}";
    private const string TUNING_CODE_KEY = "Tuning_Code{0}";
    private const string TUNING_FORMAT_KEY = "Tuning_Format{0}";  
    
    /// <summary>
    /// 自動チューニングの情報
    /// </summary>
    public AutoTuningInfo()
    {
        // Every count starts at 0, and path and the lists stay null until InitData runs Read;
        // region, capacity and maximum frequency stay 0 unless their setters are used.
        this.nKisyuCode = (int)0;
        this.tuningSelectMAX = (UInt16)0;
        this.tuningMotorNum = 0;
        this.presentNumOfItem = 0;
        this.model = 0;
        this.capacity = 0;
        this.region = 0;
        this.maxFrequency = 0;
        this.motorMax = 0;
    }

    // 解放処理
    private void ReleaseResources()
    {
        if (null != this.path)
            this.path = null;
        // Each list is cleared and its reference dropped, so the list getters throw
        // NullReferenceException until InitData rebuilds them.
        if (null != this.tuningSelectList)
        {
            // List解放
            this.tuningSelectList.Clear();
            if (null != this.tuningSelectList as IDisposable)
                ((IDisposable)this.tuningSelectList).Dispose();
            this.tuningSelectList = null;
        }
        if (null != this.tuningMotorNameList)
        {
            // List解放
            this.tuningMotorNameList.Clear();
            if (null != this.tuningMotorNameList as IDisposable)
                ((IDisposable)this.tuningMotorNameList).Dispose();
            this.tuningMotorNameList = null;
        }
        if (null != this.tuningMotorTypeList)
        {
            // List解放
            this.tuningMotorTypeList.Clear();
            if (null != this.tuningMotorTypeList as IDisposable)
                ((IDisposable)this.tuningMotorTypeList).Dispose();
            this.tuningMotorTypeList = null;
        }
        // The state item is dropped as well, so PresentData returns null after disposal.
        if (null != this.presentData)
        {
            if (null != this.presentData as IDisposable)
                ((IDisposable)this.presentData).Dispose();
            this.presentData = null;
        }
    }

    /// <summary>
    /// 機種ファイル（[AutoTun] と [AutoTun_Motor{n}]）から自動チューニングの情報を読み込む。
    /// </summary>
    /// <param name="kisyu">機種番号</param>
    /// <param name="isFileSwitchTarget">電流定格切替対象か（読込元は同じ機種ファイル）</param>
    /// <returns>0:OK -1:機種ファイルに自動チューニングの定義が無い</returns>
    public int InitData(int kisyu, bool isFileSwitchTarget)
    {
        this.nKisyuCode = kisyu;
        // The ReadKey helpers treat an empty path as having no file and return their defaults
        // without reading anything.
        this.path = PrdAdaptor.GetFileNameByKisyuCode(kisyu);
        Read();
        // Success depends only on Tuning_Select_MAX. A missing, zero or non-numeric value gives 0
        // modes and -1, even though Read has still filled the other fields.
        return (this.tuningSelectMAX > 0) ? 0 : -1;
    }

    /// <summary>
    /// 送信して現在のデータを不揮発性メモリに格納させる。
    ///(自動チューニング後のデータを書き込む)
    /// </summary>
    /// <param name="kyoku">計算機局番</param>
    /// <returns>0:OK -1:Error</returns>
    public int SendAllSave(Int16 kyoku)
    {
        // Forwards the station number to Module1.sendAllSave and returns its result unchanged.
        return Module1.sendAllSave(kyoku);
    }

    /// <summary>
    /// 選択できるモードの配列を取得する。
    /// </summary>
    /// <returns>選択できるモードの配列</returns>
    public string[] GetTuningSelectList()
    {
        // The list exists only after Read, so calling this before InitData throws
        // NullReferenceException; the returned array is a new copy of the list.
        return tuningSelectList.ToArray();
    }

    /// <summary>
    /// チューニングするモータ名の配列を取得する。
    /// </summary>
    /// <returns></returns>
    public string[] GetTuningMotorNameList()
    {
        return tuningMotorNameList.ToArray();
    }

    public string[] GetTuningMotorTypeList()
    {
        // Always two entries after Read, taken from Tuning_MotorType0 and Tuning_MotorType1,
        // whatever the motor count.
        return tuningMotorTypeList.ToArray();
    }

    /// <summary>
    /// 変数index番目のチューニング項目を取得する。
    /// </summary>
    /// <param name="index">何番目のチューニング項目を取得するか</param>
    /// <returns>設定項目配列</returns>
    public AutoTuningSettingItem[] GetMotorTuningItem(int index)
    {
        // index is zero-based: index 0 returns the items read from section AutoTun_Motor1, and an
        // index at or past the motor count throws ArgumentOutOfRangeException. The array is new
        // but holds the same item objects, so changing an item changes the stored one.
        return motorList[index].TuningItem.ToArray();
    }

    /// <summary>
    /// 変数index番目のチューニング結果を取得する。
    /// </summary>
    /// <param name="index">何番目のチューニング結果を取得するか</param>
    /// <returns>設定結果配列</returns>
    public AutoTuningSettingItem[] GetMotorTuningResult(int index)
    {
        // Indexed like GetMotorTuningItem; these items come from the Tuning_Name{n} keys, which
        // are numbered from 0.
        return motorList[index].TuningResult.ToArray();
    }

    /// <summary>
    /// 単位変換
    /// </summary>
    /// <param name="value">変換する値</param>
    /// <param name="format">フォーマット</param>
    /// <returns>変換後の文字</returns>
    public string ToDataFormatString(UInt16 value, UInt16 format)
    {
        // データフォーマット取得
        return PrdAdaptor.ToMegaDataFormatString(value, format,region,capacity,maxFrequency);
    }

    /// <summary>
    /// 状態の変数値から表示する文字列を返す。
    /// </summary>
    /// <param name="value">状態の変数値</param>
    /// <returns>状態の変数値から表示する文字列</returns>
    public string ConvertPresentToString(UInt16 value)
    {
        // Maps a state value to its name by position. With three names read from Present_Name0 to
        // Present_Name2, value 1 gives the second name and value 3 or above gives an empty string.
        if (presentNameList.Count > value && presentNameList.Count > 0)
        {
            return presentNameList[value];
        }
        return "";
    }

    private int Read()
    {
        tuningModeCaption = ReadKeyString(AUTO_SECTION, TUNING_MODE_CAPTION_KEY);
        UInt16 val = ReadKeyWORD(AUTO_SECTION, TUNING_SELECT_MAX_KEY, 0);
        // The count both sizes the list and bounds the loop; a missing or invalid value gives 0
        // modes, which InitData reports as -1.
        tuningSelectMAX = val;
        tuningSelectList = new List<string>(val);

        // 選択できるモードの配列設定
        for (int i = 0; i < tuningSelectMAX; i++)
        {
            tuningSelectList.Add(ReadKeyString(AUTO_SECTION, TUNING_SELECT_KEY + (i).ToString()));
        }

        // チューニングするモータの数設定
        UInt16 val2 = ReadKeyWORD(AUTO_SECTION, TUNING_MOTOR_NUM_KEY, 0);
        // The motor count drives both this name list and the number of AutoTun_Motor sections read
        // further down.
        tuningMotorNum = val2;
        tuningMotorNameList = new List<string>(val2);
        for (int i = 0; i < tuningMotorNum; i++)
        {
            // チューニングするモータ名の配列設定
            tuningMotorNameList.Add(ReadKeyString(AUTO_SECTION, TUNING_MOTOR_NAME_KEY + (i).ToString()));
        }
        //モータタイプのリスト初期化
        tuningMotorTypeList = new List<string>(2);
        // Exactly two motor types are read, independent of Tuning_MotorNum.
        for (int i = 0; i < 2; i++)
        {
            //モータタイプを追加
            tuningMotorTypeList.Add(ReadKeyString(AUTO_SECTION, TUNING_MOTOR_Type_KEY + (i).ToString()));
        }

        // 自動チューニング画面の「自動調整パラメータ」表示文字列設定
        tuningParamCaption = ReadKeyString(AUTO_SECTION, TUNING_PARAM_CAPTION_KEY);

        // チューニングの項目数設定
        UInt16 tuningItemNumOfItem = ReadKeyWORD(AUTO_SECTION, TUNINGITEM_NUMOFITEM_KEY, 0);

        // 状態の変数
        presentData = ReadKeyItem(AUTO_SECTION, null, PRESENT_CODE_KEY, PRESENT_FORMAT_KEY);

        // 状態項目数設定
        UInt16 val3 = ReadKeyWORD(AUTO_SECTION, PRESENT_NUMOFITEM_KEY, 0);
        // Names are looked up by the raw state value in ConvertPresentToString, so Present_Name0
        // is the text shown for value 0.
        presentNumOfItem = val3;
        presentNameList = new List<string>(val3);
        for (int i = 0; i < presentNumOfItem; i++)
        {
            // 状態項目の配列
            presentNameList.Add(ReadKeyString(AUTO_SECTION, PRESENT_NAME_KEY + (i).ToString()));
        }
        // Unlike the state item, the speed detection item also reads a name key; its format falls
        // back to 1 when SpeedDetect_Format is missing or invalid.
        speedDetectData = ReadKeyItem(AUTO_SECTION, SPEEDDETECT_NAME_KEY, SPEEDDETECT_CODE_KEY, SPEEDDETECT_FORMAT_KEY);

        // チューニングするモータの管理クラス設定
        motorList = new List<AutoTuningMotorManager>(tuningMotorNum);

        for (int i = 0; i < tuningMotorNum; i++)
        {
            // チューニングするモータの管理クラス生成
            AutoTuningMotorManager aMotor = new AutoTuningMotorManager();
            // The manager is added before its lists are filled; it is the same object, so the
            // items added below are visible through motorList.
            motorList.Add(aMotor);
            // セクション作成
            string motorSection = string.Format(AUTO_TUN_MOTOR_SECTION, (i + 1).ToString());

            // tuningItemNumOfItem here is the local read from [AutoTun], which shadows the field
            // of the same name, so every motor reads the same number of tuning items from its own
            // section.
            if (tuningItemNumOfItem > 0)
            {
                // j runs from 1 up to the count, e.g. a count of 2 reads the TuningItem1_* and
                // TuningItem2_* keys from each motor section.
                for (int j = 1; j <= tuningItemNumOfItem; j++)
                {
                    // チューニング項目名
                    string itemNameKey = string.Format(TUNINGITEM_NAME_KEY, j.ToString());
                    // チューニングコード(P000)
                    string itemCodeKey = string.Format(TUNINGITEM_CODE_KEY, j.ToString());
                    // チューニングデータフォーマット
                    string itemFormatKey = string.Format(TUNINGITEM_FORMAT_KEY, j.ToString());

                    AutoTuningSettingItem item = ReadKeyItem(motorSection, itemNameKey, itemCodeKey, itemFormatKey);

                    // チューニング項目登録
                    aMotor.TuningItem.Add(item);
                }
            }

            // チューニング結果設定
            UInt16 val4 = ReadKeyWORD(motorSection, TUNING_NUMOFITEM_KEY, 0);
            // The field is overwritten for each motor, so after the loop it holds the result count
            // of the last motor.
            this.tuningNumOfItem = val4;
            // Result keys start at 0: a count of 2 reads Tuning_Name0 and Tuning_Name1 with their
            // code and format keys.
            for (int j = 0; j < tuningNumOfItem; j++)
            {
                // チューニング項目名
                string itemNameKey = string.Format(TUNING_NAME_KEY, j.ToString());
                // チューニングコード(P000)
                string itemCodeKey = string.Format(TUNING_CODE_KEY, j.ToString());
                // チューニングデータフォーマット
                string itemFormatKey = string.Format(TUNING_FORMAT_KEY, j.ToString());

                AutoTuningSettingItem item = ReadKeyItem(motorSection, itemNameKey, itemCodeKey, itemFormatKey);

                // チューニング結果登録
                aMotor.TuningResult.Add(item);
            }
        }
        // Always returns 0; InitData detects a missing definition through the mode count instead.
        return 0;

    }

    private string ReadKeyString(string section, string key)
    {
        // An empty path returns an empty string without touching the file system.
        if (path == "")
        {
            return "";
        }
        return Utility.ReadStringFromIniFile(path, section, key);
    }

    private UInt16 ReadKeyWORD(string section, string key, UInt16 init)
    {
        if (path == "")
        {
            return init;
        }

        string szVal = Utility.ReadStringFromIniFile(path, section, key);
        UInt16 nVal = 0;
        UInt16 returnVal;
        // The text is accepted only if it parses as an unsigned 16-bit value. Empty, non-numeric
        // or negative text, or text above 65535 such as 70000, falls back to init.
        if (Boolean.Parse(UInt16.TryParse(szVal, out nVal).ToString()))
        {
            returnVal = UInt16.Parse(szVal);
        }
        else
        {
            returnVal = init;
        }
        return returnVal;
    }

    private AutoTuningSettingItem ReadKeyItem(string section, string name, string code, string format)
    {
        AutoTuningSettingItem val = new AutoTuningSettingItem();
        // With an empty path the item keeps the constructor defaults, including format 0. With a
        // file, a missing format key gives format 1 instead.
        if (path == "")
        {
            return val;
        }

        // 機能名
        val.FunctionName = ReadKeyString(section, name);
        // 機能コード
        val.FunctionCode = ReadKeyString(section, code);
        // データフォーマット
        val.DataFormat = ReadKeyWORD(section, format, 1);
        return val;
    }

    /// <summary>
    /// 自動チューニング画面の「モード」欄の表示項目のプロパティ
    /// </summary>
    public string TuningModeCaption
    {
        get { return tuningModeCaption; }
    }

    /// <summary>
    /// 自動チューニング画面の「自動調整パラメータ」欄の表示項目のプロパティ
    /// </summary>
    public string TuningParamCaption
    {
        get { return tuningParamCaption; }
    }

    /// <summary>
    /// 速度検出のプロパティ
    /// </summary>
    public AutoTuningSettingItem SpeedDetectData
    {
        get { return speedDetectData; }
    }

    /// <summary>
    /// 状態のプロパティ
    /// </summary>
    public AutoTuningSettingItem PresentData
    {
        get { return presentData; }
    }

    /// <summary>
    /// 機種のプロパティ
    /// </summary>
    public UInt16 Model
    {
        set { model = value; }
    }
    /// <summary>
    /// 容量のプロパティ
    /// </summary>
    public UInt16 Capacity
    {
        // Capacity, region and maximum frequency are write-only inputs passed on by
        // ToDataFormatString; they must be set before formatting, otherwise 0 is passed.
        set { capacity = value; }
    }
    /// <summary>
    /// 地域のプロパティ
    /// </summary>
    public UInt16 Region
    {
        set { region = value; }
    }
    /// <summary>
    /// 最大周波数のプロパティ
    /// </summary>
    public UInt16 MaxFrequency
    {
        set { maxFrequency = value; }
    }


    protected virtual void Dispose(Boolean disposing)
    {
        if (disposing)
        {
            // ini解放
            ReleaseResources();
        }
        else
        {
            // ファイナライザから呼ばれた場合は、逆参照のみ設定し他は、GCに任せる
            GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// 自動チューニングの情報の解放
    /// </summary>
    public void Dispose()
    {
        // Runs ReleaseResources through the disposing path.
        Dispose(true);
        // ファイナライザを回さない(不要)
        GC.SuppressFinalize(this);
    }
}
