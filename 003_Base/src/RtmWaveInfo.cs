/*
 * RTM_WAVEINF holds one trace waveform setup: eight analog and sixteen digital channel records, 24
 * channel-kind bytes, low and high sampling indices and periods, graph and auto-trace settings and
 * descriptive strings, plus helpers that turn sampling codes into periods in microseconds.
 * RtmWaveInfo owns one RTM_WAVEINF and fills it in its constructor. It calls readRtmWaveFile, then
 * initData or checkData, then setAnalogData and setDigitalData, and hands the live sub-objects to
 * callers. Sampling settings move between the 0–7 setting index and the sampling index through
 * setSamplingIndex and CheckSampleData. Persistence uses BinaryFormatter, and WaveInfoBinder
 * limits loading to types from this assembly and a few mscorlib data types.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

//トレース情報FILE
//クラスフォーマット
[Serializable()]
public class RTM_WAVEINF
{
    /// <summary>
    /// The constructor sizes the channel arrays to 8 and 16 without reading these counts.
    /// </summary>
    public Int16 nNumOfAnalogCh;
    public Int16 nNumOfDigitalCh;
    public ANALOG_WAVEINF[] astAnalogCh;
    public DIGITAL_WAVEINF[] astDigitalCh;
    /// <summary>
    /// The constructor gives it 24 entries, the same as the 8 analog plus 16 digital channels.
    /// </summary>
    public Byte[] byChKind;
    /// <summary>
    /// GetLowSamplingTime_us treats the value 2 as a special mode, while CheckSampleData and
    /// setSamplingIndex use 3–7 and 9–11.
    /// </summary>
    public Int32 nSamplingIndex;		//ｻﾝﾌﾟﾘﾝｸﾞｲﾝﾃﾞｯｸｽ(低速)
    /// <summary>
    /// Any nonzero value makes the one-argument GetHighSamplingTime_us double the Acr period.
    /// </summary>
    public Int16 nHighSamplingIndex;	//ｻﾝﾌﾟﾘﾝｸﾞｲﾝﾃﾞｯｸｽ(高速)
    // ﾃﾞ ｰ ﾀ 取り込み周期（us）
    public double nSamplingTime;		//低速
    public double nHighSamplingTime;	//高速
    /// <summary>
    /// Readonly keeps these three references fixed for the object's life, but their contents stay
    /// writable. The get accessors of RtmWaveInfo return these same instances.
    /// </summary>
    public readonly AUTO_TRACEINF stAutoTrace = new AUTO_TRACEINF();
    public readonly GRAPH_LINEINF stGrpLine = new GRAPH_LINEINF();
    public readonly GRAPH_POSITIONINF stGrpPos = new GRAPH_POSITIONINF();
    public String Starttime;
    public String Triggertime;
    public String Fileinfo;
    public Int16 nNumOfPreTrig;			//ﾌﾟﾘﾄﾘｶﾞ・ﾎﾟｲﾝﾄ数（低速）
    public Int16 nNumOfHighPreTrig;		//ﾌﾟﾘﾄﾘｶﾞ・ﾎﾟｲﾝﾄ数（高速）
    public string INVModel;
    public Byte byTrgCondition;
    public Int32 nRomNo;
    public Int32 nSamplingSettingIndex;
    public Byte bySaveKind;
    public Int32 bExCmdFlg;
    //構造体の設定
    public RTM_WAVEINF()
    {
        // Every channel element is allocated here, so a freshly built object has no null entries
        // in either array.
        astAnalogCh = new ANALOG_WAVEINF[8];
        for(int i = 0 ;i < 8; i++)
        {
            astAnalogCh[i] = new ANALOG_WAVEINF();
        }
        astDigitalCh = new DIGITAL_WAVEINF[16];
        for(int i = 0;i < 16;i++ )
        {
            astDigitalCh[i] = new DIGITAL_WAVEINF();
        }
        byChKind = new Byte[24];
    }


    //--Acr算出
    public double GetAcr_us(int type)
    {
        double value;

        // Maps type code 0–4 to a period in microseconds, and any other code gives 0.0. Each value
        // is a quarter of GetAsr_us for the same code: code 1 gives 62.48 against 249.92.
        switch (type)
        {
            case 0:
                value = 50.0;		//0.05ms
                break;
            case 1:
                value = 62.48;		//0.06248ms
                break;
            case 2:
                value = 66.64;		//0.06664ms
                break;
            case 3:
                value = 83.36;		//0.08336ms
                break;
            case 4:
                value = 100.00;		//0.10000ms
                break;
            default:
                value = 0.0;		//0.00000ms
                break;
        }
        return (value);
    }

    //--Asr算出
    public double GetAsr_us(int type)
    {
        double value;

        // Uses the same codes as GetAcr_us with four times each value: code 3 gives 4 × 83.36 =
        // 333.44. Unknown codes give 0.0.
        switch (type)
        {
            case 0:
                value = 200.0;			//0.20ms
                break;
            case 1:
                value = 249.92;		//0.24992ms
                break;
            case 2:
                value = 266.56;		//0.26656ms
                break;
            case 3:
                value = 333.44;		//0.33344ms	
                break;
            case 4:
                value = 400.00;		//0.40000ms 
                break;
            default:
                value = 0.0;			//0.00000ms
                break;
        }
        return (value);
    }

    //--低速ｻﾝﾌﾟﾘﾝｸﾞ時間算出
    public double GetLowSamplingTime_us(int type)
    {
        double value;

        // Sampling index 2 derives the period from Asr instead of nSamplingTime: type 1 gives 2 ×
        // 249.92 = 499.84 us.
        if (nSamplingIndex == 2)
        {//2:Mode2
            value = GetAsr_us(type);
            return (value * 2);
        }
        else
        {//1:Mode1,0:ZERO
            // Every other index scales nSamplingTime by 1000, so the 5.0 stored by
            // setSamplingIndex for setting 2 comes out as 5000.0.
            return (nSamplingTime * 1000.0);
        }
    }

    //--高速ｻﾝﾌﾟﾘﾝｸﾞ時間算出
    public double GetHighSamplingTime_us(int mode, int type)
    {
        double value;
        double value2;

        value = GetAcr_us(type);
        // Any nonzero mode doubles the Acr period: mode 1 with type 3 gives 2 × 83.36 = 166.72 us,
        // while mode 0 returns 83.36 unchanged.
        if (mode != 0)
        {//Twin
            value2 = value * 2;
        }
        else
        {//Single
            value2 = value;
        }
        return (value2);
    }

    //--高速ｻﾝﾌﾟﾘﾝｸﾞ時間算出
    public double GetHighSamplingTime_us(int type)
    {
        double value;
        double value2;

        value = GetAcr_us(type);
        // Follows the same rule as the two-argument overload, with nHighSamplingIndex in place of
        // the mode argument.
        if (nHighSamplingIndex != 0)
        {//Twin
            value2 = value * 2;
        }
        else
        {//Single
            value2 = value;
        }
        return (value2);
    }
}
//------------------------------
//	ｸﾗｽ：波形表示READ/WRITEｸﾗｽ
//------------------------------
public partial class RtmWaveInfo : IDisposable
{
    public RTM_WAVEINF m_stRtmWaveInf;//波形表示情報ｸﾗｽ(ﾒﾝﾊﾞ変数)
    static unsafe sbyte* cszRtmWaveInfoFile = null; 	//波形情報DAT作成情報 FILE名配列
    static unsafe sbyte* cszHimWaveInfoFile = null;	//ﾋﾞﾃﾞｵｹﾞｰﾄ作成情報
    static unsafe sbyte* cszTbmWaveInfoFile = null;	//ﾌﾞﾚｰｷ開放履歴作成情報
    private TraceMode m_mode;	//你用トレース／他機能トレース
    private string m_InvName;

    /// <summary>
    /// Kept private so callers must use the constructor that takes a mode and a name.
    /// </summary>
    private RtmWaveInfo()
    {
    }

    public RtmWaveInfo( TraceMode mode, string invName)
    {
        m_stRtmWaveInf = new RTM_WAVEINF();
        m_InvName = invName;
        m_mode = mode;
        // A 0 result from readRtmWaveFile leads to initData and any other result to checkData.
        // Both paths then run setAnalogData and setDigitalData, in that order.
        if (readRtmWaveFile() == 0)
        {
            initData();
        }
        else
        {
            checkData();
        }
        setAnalogData();
        setDigitalData();
    }
    //-----------------------------------------------------------------------------
    //	ﾃﾞｽﾄﾗｸﾀ
    //-----------------------------------------------------------------------------
    private void OnDispose()
    {
    }
    //-------------------------------
    //  Returnｸﾞﾗﾌ波形情報ｸﾗｽ
    //-------------------------------
    public ANALOG_WAVEINF getAnalogWaveInf(int ch)
    {
        // Returns the live element, not a copy, so a caller's edits change m_stRtmWaveInf. A ch
        // outside 0–7 throws IndexOutOfRangeException from the array.
        return (m_stRtmWaveInf.astAnalogCh[ch]);
    }
    public DIGITAL_WAVEINF getDigitalWaveInf(int ch)
    {
        // Works like getAnalogWaveInf on the digital array and is valid for ch 0–15.
        return (m_stRtmWaveInf.astDigitalCh[ch]);
    }
    public GRAPH_POSITIONINF getGraphPosInf()
    {
        return (m_stRtmWaveInf.stGrpPos);
    }
    public GRAPH_LINEINF getGraphLineInf()
    {
        return (m_stRtmWaveInf.stGrpLine);
    }
    public AUTO_TRACEINF getAutoTraceInf()
    {
        return (m_stRtmWaveInf.stAutoTrace);
    }

    //-------------------------------
    //  波形情報をUPDATAする
    //-------------------------------
    public void UpDataRtmWaveInfo()
    {
        setSampleData();
    }

    //-------------------------------
    //  設定可能なｻﾝﾌﾟﾘﾝｸﾞ値を確認
    //-------------------------------
    //--１．低速用の確認
    public int CheckSampleData()
    {
        int Max;
        int Ret;
        RTM_WAVEINF rwif = m_stRtmWaveInf;


        // Maps the current sampling index back to the setting index that setSamplingIndex turns
        // into it, and uses that as the upper bound. Unknown indices, such as 2 or 8, fall back to
        // 0.
        switch (rwif.nSamplingIndex)
        {
            case 3:
                {//1ms
                    Max = 0; break;
                }
            case 4:
                {//2ms
                    Max = 1; break;
                }
            case 5:
                {//5ms
                    Max = 2; break;
                }
            case 6:
                {//10ms
                    Max = 3; break;
                }
            case 7:
                {//20ms
                    Max = 4; break;
                }
            case 9:
                {//50ms
                    Max = 5; break;
                }
            case 10:
                {//100ms
                    Max = 6; break;
                }
            case 11:
                {//200ms
                    Max = 7; break;
                }
            default:
                {//1ms
                    Max = 0; break;
                }
        }

        // Returns 1 when the setting is no slower than the current index allows, else 0. Index 6
        // gives Max 3, so setting 3 passes and setting 4 fails; negative settings also pass.
        if (rwif.nSamplingSettingIndex <= Max)
        {//OK
            Ret = 1;
        }
        else
        {
            Ret = 0;
        }
        return (Ret);
    }

    //-------------------------------
    //  ｻﾝﾌﾟﾘﾝｸﾞ値を設定する
    //-------------------------------
    public void setSamplingIndex()
    {
        // rwif is the same object as m_stRtmWaveInf, so these assignments change the held settings
        // directly.
        RTM_WAVEINF rwif = m_stRtmWaveInf;


        // Settings 0–7 select periods 1, 2, 5, 10, 20, 50, 100 and 200 with sampling indices 3–7
        // then 9–11, skipping 8. Any other setting, including a negative one, becomes index 11
        // with 200.0.
        switch (rwif.nSamplingSettingIndex)
        {
            case 0:
                {//1ms
                    rwif.nSamplingIndex = 3;
                    rwif.nSamplingTime = 1.0; break;
                }
            case 1:
                {//2ms
                    rwif.nSamplingIndex = 4;
                    rwif.nSamplingTime = 2.0; break;
                }
            case 2:
                {//5ms
                    rwif.nSamplingIndex = 5;
                    rwif.nSamplingTime = 5.0; break;
                }
            case 3:
                {//10ms
                    rwif.nSamplingIndex = 6;
                    rwif.nSamplingTime = 10.0;break;
                }
            case 4:
                {//20ms
                    rwif.nSamplingIndex = 7;
                    rwif.nSamplingTime = 20.0; break;
                }
            case 5:
                {//50ms
                    rwif.nSamplingIndex = 9;
                    rwif.nSamplingTime = 50.0; break;
                }
            case 6:
                {//100ms
                    rwif.nSamplingIndex = 10;
                    rwif.nSamplingTime = 100.0; break;
                }
            case 7:
                {//200ms
                    rwif.nSamplingIndex = 11;
                    rwif.nSamplingTime = 200.0; break;
                }
            default:
                {//200ms
                    rwif.nSamplingIndex = 11;
                    rwif.nSamplingTime = 200.0; break;
                }
        }
    }

    
    #region	ﾌｧｲﾙR/Wﾒｿｯﾄﾞ

    // 読み込み可能な型を本ｱｾﾝﾌﾞﾘとmscorlibに限定する
    private sealed class WaveInfoBinder : SerializationBinder
    {
        /// <summary>
        /// Rejects on the assembly named in the stream before any type is loaded. It then resolves
        /// the type with throwOnError true, so an unresolvable name throws, and checks the resolved
        /// type with IsAllowedType.
        /// </summary>
        public override Type BindToType(string assemblyName, string typeName)
        {
            string name = new AssemblyName(assemblyName).Name;
            if (name != "mscorlib" && name != typeof(RTM_WAVEINF).Assembly.GetName().Name)
            {
                throw new SerializationException("Unexpected type: " + typeName);
            }
            Type type = Type.GetType(typeName + ", " + assemblyName, true);
            if (!IsAllowedType(type))
            {
                throw new SerializationException("Unexpected type: " + typeName);
            }
            return type;
        }

        // mscorlibからは値型・文字列・ｼﾞｪﾈﾘｯｸｺﾚｸｼｮﾝ等のﾃﾞｰﾀ型のみ許可する
        private static bool IsAllowedType(Type type)
        {
            // Arrays are judged by their element type, so int[][] passes because int passes.
            if (type.IsArray)
            {
                return IsAllowedType(type.GetElementType());
            }
            // Delegate types are rejected before the assembly checks, even those from this
            // assembly.
            if (typeof(Delegate).IsAssignableFrom(type))
            {
                return false;
            }
            // Every type argument must pass on its own. The type is then replaced by its open
            // definition, so List<int> is judged as List<> and passes through
            // IsGenericTypeDefinition below.
            if (type.IsGenericType)
            {
                foreach (Type arg in type.GetGenericArguments())
                {
                    if (!IsAllowedType(arg))
                    {
                        return false;
                    }
                }
                type = type.GetGenericTypeDefinition();
            }
            if (type.Assembly == typeof(RTM_WAVEINF).Assembly)
            {
                return true;
            }
            // From mscorlib only primitives, enums, string, decimal, DateTime, TimeSpan and open
            // generic definitions pass. Other mscorlib types and all types from a third assembly
            // return false.
            if (type.Assembly == typeof(object).Assembly)
            {
                return type.IsPrimitive || type.IsEnum || type == typeof(string)
                    || type == typeof(decimal) || type == typeof(DateTime) || type == typeof(TimeSpan)
                    || type.IsGenericTypeDefinition;
            }
            return false;
        }
    }

    /// <summary>
    /// FileMode.Open throws if the file does not exist. The result comes back as object for the
    /// caller to cast.
    /// </summary>
    private object LoadFromBinaryFile(string path)
    {
        object obj;

        // ﾌｧｲﾙをｵｰﾌﾟﾝ
        using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read))
        {
            // ﾌｫｰﾏｯﾀとしてBinaryFormatterを指定
            BinaryFormatter bf = new BinaryFormatter();
            // Set before Deserialize so every type named in the stream passes through
            // WaveInfoBinder.
            bf.Binder = new WaveInfoBinder();

            // FileStreamからﾃﾞｼﾘｱﾗｲｽﾞ
            obj = bf.Deserialize(fs);

            // FileStreamを閉じる
            fs.Close();
        }

        return (obj);
    }

    /// <summary>
    /// FileMode.Create replaces any existing file at path, and writing needs no binder.
    /// </summary>
    private void SaveToBinaryFile(object obj, string path)
    {
        // ﾌｧｲﾙをｵｰﾌﾟﾝ
        using (FileStream fs = new FileStream(path, FileMode.Create, FileAccess.Write))
        {
            // ﾌｫｰﾏｯﾀとしてBinaryFormatterを指定
            BinaryFormatter bf = new BinaryFormatter();

            // FileStreamにシリアライズ
            bf.Serialize(fs, obj);

            // FileStreamを閉じる
            fs.Close();
        }
    }
    #endregion ﾌｧｲﾙR/Wﾒｿｯﾄﾞ

    //-------------------------------
    //プロパティ：Mode
    //-------------------------------
    public TraceMode  Mode
    {
        get { return m_mode; }
    }

    /// <summary>
    /// Only the disposing path does anything, and it calls OnDispose, whose body is empty.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
        {
            OnDispose();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
}
