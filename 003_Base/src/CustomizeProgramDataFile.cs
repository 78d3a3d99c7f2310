/*
 * Holds a configuration of analog signals, digital signals grouped into blocks, and a root record
 * with project name, Kisyu and Generation, and saves and loads it as XML. Each item writes its
 * fields as child elements in WriteXmlElement and reads them back in ReadXmlElement, which matches
 * each element by name. The list classes wrap their items in one element and, when reading, create
 * one new item per matching child element through CstmzXmlLoopReader.ReadXmlGroup. PrdParaFuncCode
 * parses function-code strings into an address byte and a number, then orders them, and
 * PrdParaMonFuncList splits them into runs of consecutive numbers for serial access.
 * CustomizableLogicAdaptor keeps static communication state that is shared by all callers.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Xml;


/// <summary>
/// Analog signal entry. It adds index, format, trigger, sampling, conversion and bit-extraction
/// settings to the base signal. A list of these is ordered by step number, then Index, then
/// function code.
/// </summary>
public class CstmzRtmWaveAnalog : CstmzRtmWaveSignal, IComparable<CstmzRtmWaveAnalog>
{
    #region Fields & Properties
    /// <summary>
    /// Name of one analog entry's element. CstmzRtmWaveAnalogList also uses it as the child tag
    /// when it looks for entries to read.
    /// </summary>
    public const string XML_TAG_ANALOG = "Analog";

    /// <summary>
    /// Child element names. ReadXmlElement compares them to xmlReader.Name with exact,
    /// case-sensitive string equality, so renaming one stops existing files from loading that
    /// value.
    /// </summary>
    public const string XML_TAG_INDEX = "Index";
    public const string XML_TAG_DATA_FORMAT = "DataFormat";
    public const string XML_TAG_UNIT_NAME = "UnitName";
    public const string XML_TAG_SIGN = "Sign";
    public const string XML_TAG_MIN_TRG_VAL = "MinTrgVal";
    public const string XML_TAG_MAX_TRG_VAL = "MaxTrgVal";
    public const string XML_TAG_SAMPLING = "Sampling";
    public const string XML_TAG_CONVERSION_FORMULA = "ConversionFormula";
    public const string XML_TAG_BIT_MASK = "BitMask";
    public const string XML_TAG_BIT_SHIFT = "BitShift";
    public const string XML_TAG_TRG_OR_VALUE = "TrgOrValue";

    /// <summary>
    /// Position of the entry within its run of equal step numbers. RenumberIndex overwrites it, and
    /// CompareTo uses it as the second sort key.
    /// </summary>
    private int m_nIndex;
    private ushort m_usDataFormat;
    private String m_strUnitName;
    private byte m_bySign;
    private float m_fMinTrgVal;
    private float m_fMaxTrgVal;
    private byte m_bySampling;
    private String m_strConversionFormula;
    private ushort m_usBitMask;
    /// <summary>
    /// The field is signed, so a negative shift can be stored, written and read back through
    /// SByte.TryParse.
    /// </summary>
    private sbyte m_szBitShift;
    private ushort m_usTrgOrValue;


    public int Index
    {
        get { return m_nIndex; }
        set { m_nIndex = value; }
    }
    public ushort DataFormat
    {
        get { return m_usDataFormat; }
        set { m_usDataFormat = value; }
    }
    public String UnitName
    {
        get { return m_strUnitName; }
        set { m_strUnitName = value; }
    }
    public byte Sign
    {
        get { return m_bySign; }
        set { m_bySign = value; }
    }
    public float MinTrgVal
    {
        get { return m_fMinTrgVal; }
        set { m_fMinTrgVal = value; }
    }
    public float MaxTrgVal
    {
        get { return m_fMaxTrgVal; }
        set { m_fMaxTrgVal = value; }
    }
    public byte Sampling
    {
        get { return m_bySampling; }
        set { m_bySampling = value; }
    }
    public String ConversionFormula
    {
        get { return m_strConversionFormula; }
        set { m_strConversionFormula = value; }
    }
    public ushort BitMask
    {
        get { return m_usBitMask; }
        set { m_usBitMask = value; }
    }
    public sbyte BitShift
    {
        get { return m_szBitShift; }
        set { m_szBitShift = value; }
    }
    public ushort TrgOrValue
    {
        get { return m_usTrgOrValue; }
        set { m_usTrgOrValue = value; }
    }
	#endregion

    #region Constructors & Destructors

    /// <summary>
    /// Defaults are sampling 1 and a bit mask of 0xFFFF, which keeps all 16 bits. Every other field
    /// starts at zero or empty. A file that omits an element leaves its default in place.
    /// </summary>
    public CstmzRtmWaveAnalog()
    {
        this.m_nIndex = 0;
        this.m_usDataFormat = 0;
        this.m_strUnitName = String.Empty;
        this.m_bySign = 0;
        this.m_fMinTrgVal = 0.0f;
        this.m_fMaxTrgVal = 0.0f;
        this.m_bySampling = 1;
        this.m_strConversionFormula = String.Empty;
        this.m_usBitMask = 0xFFFF;
        this.m_szBitShift = 0;
        this.m_usTrgOrValue = 0;
    }

    #endregion


    // IComparable<CstmzRtmWaveAnalog> メンバ
    public virtual int CompareTo(CstmzRtmWaveAnalog other)
    {
        // Step numbers are compared first. When both entries share a step, Index decides, and only
        // entries equal on both fall through to the function code comparison. For example, step 3
        // index 1 sorts before step 3 index 2 whatever their function codes are.
        int nResult = this.CompareStepNo(other);
        if (nResult == 0)
        {
            int nThisIndex = this.m_nIndex;
            nResult = nThisIndex.CompareTo(other.m_nIndex);
            if (nResult == 0)
            {
                nResult = PrdParaFuncCode.CompareFuncCode(this.GetFncCode(), other.GetFncCode());
            }
        }
        return nResult;
    }


    /// <summary>
    /// Builds the text "1/divisor:places". For 2 places, Math.Pow gives 100 and the result is
    /// "1/100:2". For 0 places it is "1/1:0". A negative count gives a fractional divisor, whose
    /// text follows the current culture's number format.
    /// </summary>
    public static String MakeConversionFormula(int nDecimalPoint)
    {
        return (String.Format("1/{0}:{1}", Math.Pow(10.0, nDecimalPoint), nDecimalPoint));
    }

    /// <summary>
    /// The base class writes its elements first, so these follow them inside the same element.
    /// Reading matches elements by name, so the order written here is not needed for loading.
    /// </summary>
    protected override void WriteXmlElement(XmlWriter xmlWriter)
    {
        base.WriteXmlElement(xmlWriter);

        int nIndex = this.m_nIndex;
        xmlWriter.WriteElementString(CstmzRtmWaveAnalog.XML_TAG_INDEX, nIndex.ToString());

        ushort usDataFormat = this.m_usDataFormat;
        xmlWriter.WriteElementString(CstmzRtmWaveAnalog.XML_TAG_DATA_FORMAT, usDataFormat.ToString());

        xmlWriter.WriteElementString(CstmzRtmWaveAnalog.XML_TAG_UNIT_NAME, this.m_strUnitName);

        byte bySign = this.m_bySign;
        xmlWriter.WriteElementString(CstmzRtmWaveAnalog.XML_TAG_SIGN, bySign.ToString());

        float fMinTrgVal = this.m_fMinTrgVal;
        // Both float.ToString here and float.TryParse in ReadXmlElement use the current culture,
        // so the decimal separator in the file follows the machine's settings.
        xmlWriter.WriteElementString(CstmzRtmWaveAnalog.XML_TAG_MIN_TRG_VAL, fMinTrgVal.ToString());

        float fMaxTrgVal = this.m_fMaxTrgVal;
        xmlWriter.WriteElementString(CstmzRtmWaveAnalog.XML_TAG_MAX_TRG_VAL, fMaxTrgVal.ToString());

        byte bySampling = this.m_bySampling;
        xmlWriter.WriteElementString(CstmzRtmWaveAnalog.XML_TAG_SAMPLING, bySampling.ToString());

        xmlWriter.WriteElementString(CstmzRtmWaveAnalog.XML_TAG_CONVERSION_FORMULA, this.m_strConversionFormula);

        ushort usBitMask = this.m_usBitMask;
        xmlWriter.WriteElementString(CstmzRtmWaveAnalog.XML_TAG_BIT_MASK, usBitMask.ToString());

        sbyte szBitShift = this.m_szBitShift;
        xmlWriter.WriteElementString(CstmzRtmWaveAnalog.XML_TAG_BIT_SHIFT, szBitShift.ToString());

        ushort usTrgOrValue = this.m_usTrgOrValue;
        xmlWriter.WriteElementString(CstmzRtmWaveAnalog.XML_TAG_TRG_OR_VALUE, usTrgOrValue.ToString());
    }

    /// <summary>
    /// Handles the one child element the reader is on. A known name is parsed into its field and
    /// consumed by ReadElementString. Any other name is passed to the base class, so base fields
    /// still load.
    /// </summary>
    protected override void ReadXmlElement(XmlReader xmlReader)
    {
        if (CstmzRtmWaveAnalog.XML_TAG_INDEX == xmlReader.Name)
        {
            // When the text does not parse, TryParse stores 0 rather than keeping the old value.
            // The same holds for every numeric field below, so an unparsable BitMask becomes 0,
            // not 0xFFFF.
            Int32.TryParse(xmlReader.ReadElementString(), out this.m_nIndex);
        }
        else if (CstmzRtmWaveAnalog.XML_TAG_DATA_FORMAT == xmlReader.Name)
        {
            UInt16.TryParse(xmlReader.ReadElementString(), out this.m_usDataFormat);
        }
        else if (CstmzRtmWaveAnalog.XML_TAG_UNIT_NAME == xmlReader.Name)
        {
            this.m_strUnitName = xmlReader.ReadElementString();
        }
        else if (CstmzRtmWaveAnalog.XML_TAG_SIGN == xmlReader.Name)
        {
            Byte.TryParse(xmlReader.ReadElementString(), out this.m_bySign);
        }
        else if (CstmzRtmWaveAnalog.XML_TAG_MIN_TRG_VAL == xmlReader.Name)
        {
            float.TryParse(xmlReader.ReadElementString(), out this.m_fMinTrgVal);
        }
        else if (CstmzRtmWaveAnalog.XML_TAG_MAX_TRG_VAL == xmlReader.Name)
        {
            float.TryParse(xmlReader.ReadElementString(), out this.m_fMaxTrgVal);
        }
        else if (CstmzRtmWaveAnalog.XML_TAG_SAMPLING == xmlReader.Name)
        {
            Byte.TryParse(xmlReader.ReadElementString(), out this.m_bySampling);
        }
        else if (CstmzRtmWaveAnalog.XML_TAG_CONVERSION_FORMULA == xmlReader.Name)
        {
            this.m_strConversionFormula = xmlReader.ReadElementString();
        }
        else if (CstmzRtmWaveAnalog.XML_TAG_BIT_MASK == xmlReader.Name)
        {
            UInt16.TryParse(xmlReader.ReadElementString(), out this.m_usBitMask);
        }
        else if (CstmzRtmWaveAnalog.XML_TAG_BIT_SHIFT == xmlReader.Name)
        {
            SByte.TryParse(xmlReader.ReadElementString(), out this.m_szBitShift);
        }
        else if (CstmzRtmWaveAnalog.XML_TAG_TRG_OR_VALUE == xmlReader.Name)
        {
            UInt16.TryParse(xmlReader.ReadElementString(), out this.m_usTrgOrValue);
        }
        else
        {
            base.ReadXmlElement(xmlReader);
        }
    }

    /// <summary>
    /// Element name the base class uses when it writes this item.
    /// </summary>
    protected override String XmlTag
    {
        get { return CstmzRtmWaveAnalog.XML_TAG_ANALOG; }
    }
}
/// <summary>
/// 保守パラメータ制御コード.
/// </summary>
public partial class PrdParaFuncCode : IComparable<PrdParaFuncCode>
{
    #region Fields & Properties
    private String m_strFuncCode;  // strFunc ({検出回路名}{機能名})
    private UInt16 m_usValue;  // value(測定値)
    private UInt16 m_usStatus;  // value(ステータス情報)
    private UInt16 m_usInvSts;  // value(ファンクション無効ステータス情報)

    public String FuncCode
    {
        get { return m_strFuncCode; }
        set { m_strFuncCode = value; }
    }

    public UInt16 Value
    {
        get { return m_usValue; }
        set { m_usValue = value; }
    }

    public UInt16 Status
    {
        get { return m_usStatus; }
        set { m_usStatus = value; }
    }

    public UInt16 InvSts
    {
        get { return m_usInvSts; }
        set { m_usInvSts = value; }
    }

    /// <summary>
    /// Re-parses the function code on every read. It returns 0 when the code cannot be split or its
    /// number is not a byte, because the byte is set only when GetAddressH is reached. The success
    /// flag is ignored.
    /// </summary>
    public Byte AddressH
    {
        get
        {
            byte byAddressH = 0;
            Byte byFuncNo = 0;

            PrdParaFuncCode.ParseFuncCode(m_strFuncCode, ref byAddressH, ref byFuncNo);

            return byAddressH;
        }
    }

    /// <summary>
    /// Also re-parses on every read. If the number part parses but the address part fails, the
    /// number is still returned, because the byte parse runs before GetAddressH.
    /// </summary>
    public Byte FuncNo
    {
        get
        {
            byte byAddressH = 0;
            byte byFuncNo;

            byFuncNo = 0;
            PrdParaFuncCode.ParseFuncCode(m_strFuncCode, ref byAddressH, ref byFuncNo);

            return byFuncNo;
        }
    }
    #endregion

    #region Constructors & Destructors

    /// <summary>
    /// コンストラクタ.
    /// </summary>
    public PrdParaFuncCode()
    {
        // All constructors go through Initialize, so Status and InvSts always start at 0.
        Initialize(String.Empty, 0);
    }

    /// <summary>
    /// コンストラクタ.
    /// </summary>
    /// <param name="strFuncCode">Function item name (e.g. UU_Kexx).</param>
    public PrdParaFuncCode(String strFuncCode)
    {
        Initialize(strFuncCode, 0);
    }

    /// <summary>
    /// コンストラクタ.
    /// </summary>
    /// <param name="strFuncCode">Function item name (e.g. UU_Kexx).</param>
    /// <param name="usValue">Value.</param>
    public PrdParaFuncCode(String strFuncCode, UInt16 usValue)
    {
        Initialize(strFuncCode, usValue);
    }

    #endregion

    #region Public Methods

    /// <summary>
    /// 初期化.
    /// </summary>
    public void Initialize()
    {
        Initialize(String.Empty, 0);
    }

    /// <summary>
    /// 初期化.
    /// </summary>
    /// <param name="strFuncCode">Function item name (e.g. UU_Kexx).</param>
    public void Initialize(String strFuncCode)
    {
        Initialize(strFuncCode, 0);
    }

    /// <summary>
    /// 初期化.
    /// </summary>
    /// <param name="strFuncCode">Function item name (e.g. UU_Kexx).</param>
    /// <param name="usValue">表示値.</param>
    public void Initialize(String strFuncCode, UInt16 usValue)
    {
        // Status and InvSts are cleared as well, so re-initializing an existing object discards
        // any status it held.
        m_strFuncCode = strFuncCode;
        m_usValue = usValue;
        m_usStatus = 0;
        m_usInvSts = 0;
    }

    /// <summary>
    /// PrdParaFuncCodeオブジェクトを比較する.
    /// </summary>
    /// <param name="other">PrdParaFuncCodeオブジェクト</param>
    /// <returns>thisが引数より大きい時は1、等しい時は0、小さい時は-1を返す。</returns>
    public virtual int CompareTo(PrdParaFuncCode other)
    {
        // A null other counts as smaller, so this returns 1. Otherwise the order comes entirely
        // from CompareFuncCode on the two code strings.
        int nResult;

        if (other == null)
        {
            nResult = 1;
        }
        else
        {
            string strOtherFuncCode = other.m_strFuncCode;

            nResult = CompareFuncCode(this.m_strFuncCode, strOtherFuncCode);
        }

        return nResult;
    }

    public override String ToString()
    {
        // Numbers are printed as four-digit hex. For example, Value 26 prints as "001A".
        return (String.Format("FuncCode: {0} / Value: {1:X4} / Status: {2:X4} / InvSts: {3:X4}",
                              this.m_strFuncCode, this.m_usValue, this.m_usStatus, this.m_usInvSts));
    }

    /// <summary>
    /// 機能名称から機能コードを作成する.
    /// </summary>
    /// <param name="strFuncCode">strFunc ({検出回路名}{機能名})</param>
    /// <param name="byAddressH">addressH</param>
    /// <param name="byFuncNo">funcNo</param>
    /// <returns>成否</returns>
    public static bool ParseFuncCode(string strFuncCode, ref byte byAddressH, ref byte byFuncNo)
    {
        // Splits the code into initial text and number text with the string overload. The number
        // text must parse as a byte from 0 to 255, so "12" gives 12 and "300" fails. Only then is
        // the initial mapped to the address byte by GetAddressH. The result is true only when all
        // three steps succeed.
        bool bResult = false;
        string strInitial = null;
        string strFuncNo = null;

        bResult = false;

        strInitial = String.Empty;
        strFuncNo = String.Empty;

        if (PrdParaFuncCode.ParseFuncCode(strFuncCode, ref strInitial, ref strFuncNo))
        {
            // The out parameter always assigns byFuncNo, and sets it to 0 on failure, so the
            // caller's value is replaced even when false is returned.
            bool b = Byte.TryParse(strFuncNo, out byFuncNo);
            if (b)
            {
                bResult = PrdParaFuncCode.GetAddressH(strInitial, ref byAddressH);
            }
        }

        return bResult;
    }

    /// <summary>
    /// 機能名称から機能コードを作成する.
    /// </summary>
    public static bool ParseFuncCode(String strFuncCode, ref String strInitial, ref byte byFuncNo)
    {
        // Like the byte overload, but it hands back the initial text instead of converting it to
        // an address byte, so GetAddressH is never called.
        bool bResult = false;
        string strFuncNo = null;

        bResult = false;

        strFuncNo = String.Empty;

        if (PrdParaFuncCode.ParseFuncCode(strFuncCode, ref strInitial, ref strFuncNo))
        {
            bResult = Byte.TryParse(strFuncNo, out byFuncNo);
        }

        return bResult;
    }

    /// <summary>
    /// 機能名称から機能コードを作成する.
    /// </summary>
    public bool ParseFuncCode(ref byte byAddressH, ref byte byFuncNo)
    {
        // Parses this object's own code with the static overload.
        return PrdParaFuncCode.ParseFuncCode(this.m_strFuncCode, ref byAddressH, ref byFuncNo);
    }

    /// <summary>
    /// When both codes parse, they compare by address byte and then by number, so (2,5) against
    /// (2,7) gives -1. A code that parses is greater than one that does not. Two codes that both
    /// fail compare equal, so they sort ahead of every valid code in no fixed order.
    /// </summary>
    public static int CompareFuncCode(string strThisFuncCode, string strOtherFuncCode)
    {
        int nResult = 0;

        byte byThisAddressH = 0;
        byte byThisFuncNo = 0;

        bool bIsThisFuncCode = PrdParaFuncCode.ParseFuncCode(strThisFuncCode,
                                                             ref byThisAddressH,
                                                             ref byThisFuncNo);

        byte byOtherAddressH = 0;
        byte byOtherFuncNo = 0;

        bool bIsOtherFuncCode = PrdParaFuncCode.ParseFuncCode(strOtherFuncCode,
                                                              ref byOtherAddressH,
                                                              ref byOtherFuncNo);

        if (bIsThisFuncCode)
        {
            if (bIsOtherFuncCode)
            {
                nResult = byThisAddressH.CompareTo(byOtherAddressH);

                if (nResult == 0)
                {
                    nResult = byThisFuncNo.CompareTo(byOtherFuncNo);
                }
            }
            else
            {
                nResult = 1;
            }
        }
        else
        {
            // nResult is still 0 here, so the result is 0 when both fail and -1 when only the
            // other one parses.
            nResult = (!bIsOtherFuncCode) ? nResult : -1;
        }

        return nResult;     
    }
    #endregion
}

/// <summary>
/// リスト付き属性クラス
/// </summary>
/// <typeparam name="T"></typeparam>
public abstract class CstmzRtmWaveItemList<T> : List<T> where T : CstmzRtmWaveItem, new()
{
    /// <summary>
    /// Name of the wrapper element that holds all items.
    /// </summary>
    protected abstract String XmlTag
    {
        get;
    }
    /// <summary>
    /// Name of each item's element. ReadXml looks for it under the wrapper.
    /// </summary>
    protected abstract String ChildXmlTag
    {
        get;
    }

    #region Constructors & Destructors

    protected CstmzRtmWaveItemList()
    {
    }

    #endregion

    #region Public Methods

    /// <summary>
    /// Writes the wrapper start tag, any extra elements from the subclass, then each item in the
    /// list's current order, then the end tag. Callers that need sorted output sort before writing,
    /// as CstmzRtmWaveInfo.Sort does.
    /// </summary>
    public void WriteXml(XmlWriter xmlWriter)
    {
        xmlWriter.WriteStartElement(this.XmlTag);

        this.WriteXmlElement(xmlWriter);

        foreach (T t in this)
        {
            t.WriteXml(xmlWriter);
        }

        xmlWriter.WriteEndElement();
    }

    public void ReadXml(XmlReader xmlReader)
    {
        // The reader must be on the wrapper element. Items read are appended, and the list is not
        // cleared first, so reading twice doubles the entries.
        CstmzXmlLoopReader.ReadXmlGroup(xmlReader, this.ChildXmlTag, this.ReadChildXml);
    }

    #endregion

    #region Protected & Private Methods

    protected virtual void WriteXmlElement(XmlWriter xmlWriter)
    {
    }

    protected virtual void ReadXmlElement(XmlReader xmlReader)
    {
    }

    /// <summary>
    /// Called once per child element with a reader on that child. The new T() constraint is what
    /// allows a fresh record to be created here before it reads itself and is appended.
    /// </summary>
    private void ReadChildXml(XmlReader xmlReader)
    {
        T tRecord = new T();

        tRecord.ReadXml(xmlReader);

        this.Add(tRecord);
    }
    #endregion
}

/// <summary>
/// Typed list that reads and writes analog entries under an "Analogs" wrapper.
/// </summary>
public class CstmzRtmWaveAnalogList : CstmzRtmWaveItemList<CstmzRtmWaveAnalog>
{
    #region Fields & Properties
    public const string XML_TAG_ANALOGS = "Analogs";

    protected override String XmlTag
    {
        get { return CstmzRtmWaveAnalogList.XML_TAG_ANALOGS; }
    }

    protected override String ChildXmlTag
    {
        get { return CstmzRtmWaveAnalog.XML_TAG_ANALOG;  }
    }
    #endregion

    #region Constructors & Destructors

    public CstmzRtmWaveAnalogList()
    {
    }

    #endregion
    #region Public Methods
    /// <summary>
    /// Walks the entries in their current order and restarts Index at 0 whenever StepNo differs
    /// from the previous entry. Steps [1,1,2,1] get indices 0,1,0,0. A step that appears in two
    /// separate runs restarts at 0 in the second run, because only the previous entry is compared.
    /// </summary>
    public void RenumberIndex()
    {
        int nStepNo = 0;
        int nIndex = 0;

        var iterator = this.GetEnumerator();
        if (iterator.MoveNext())
        {
            do
            {
                var analog = iterator.Current;

                // nStepNo starts at 0, so leading entries with step 0 simply count up from 0
                // without a reset.
                if (nStepNo != analog.StepNo)
                {
                    nStepNo = analog.StepNo;
                    nIndex = 0;
                }

                analog.Index = nIndex;

                nIndex++;
            } while (iterator.MoveNext());
        }
    }
    #endregion
}

/// <summary>
/// Digital signal entry. It adds a file number and bit position to the base signal, and has no sort
/// order of its own.
/// </summary>
public class CstmzRtmWaveDigital : CstmzRtmWaveSignal
{
    #region Fields & Properties
    public const string XML_TAG_DIGITAL = "Digital";

    public const string XML_TAG_FILE_NO = "FileNo";
    public const string XML_TAG_BIT_POSI = "BitPosi";

    private byte m_byFileNo;
    private byte m_byBitPosi;


    public byte FileNo
    {
        get { return m_byFileNo; }
        set { m_byFileNo = value; }
    }
    public byte BitPosi
    {
        get { return m_byBitPosi; }
        set { m_byBitPosi = value; }
    }
    #endregion

    #region Constructors & Destructors

    public CstmzRtmWaveDigital()
    {
        m_byFileNo = 0;
        m_byBitPosi = 0;
    }

    #endregion

    protected override void WriteXmlElement(XmlWriter xmlWriter)
    {
        base.WriteXmlElement(xmlWriter);

        byte byFileNo = this.m_byFileNo;
        xmlWriter.WriteElementString(CstmzRtmWaveDigital.XML_TAG_FILE_NO, byFileNo.ToString());

        byte byBitPosi = this.m_byBitPosi;
        xmlWriter.WriteElementString(CstmzRtmWaveDigital.XML_TAG_BIT_POSI, byBitPosi.ToString());
    }

    protected override void ReadXmlElement(XmlReader xmlReader)
    {
        if (CstmzRtmWaveDigital.XML_TAG_FILE_NO == xmlReader.Name)
        {
            // An unparsable value is stored as 0.
            byte.TryParse(xmlReader.ReadElementString(), out this.m_byFileNo);
        }
        else if (CstmzRtmWaveDigital.XML_TAG_BIT_POSI == xmlReader.Name)
        {
            byte.TryParse(xmlReader.ReadElementString(), out this.m_byBitPosi);
        }
        else
        {
            base.ReadXmlElement(xmlReader);
        }
    }

    protected override string XmlTag
    {
        get { return CstmzRtmWaveDigital.XML_TAG_DIGITAL; }
    }
}


/// <summary>
/// Typed list that reads and writes digital entries under a "Digitals" wrapper.
/// </summary>
public class CstmzRtmWaveDigitalList : CstmzRtmWaveItemList<CstmzRtmWaveDigital>
{
    #region Fields & Properties
    public const string XML_TAG_DIGITALS = "Digitals";

    protected override String XmlTag
    {
        get { return CstmzRtmWaveDigitalList.XML_TAG_DIGITALS; }
    }

    protected override String ChildXmlTag
    {
        get { return CstmzRtmWaveDigital.XML_TAG_DIGITAL; }
    }

    #endregion

    #region Constructors & Destructors

    public CstmzRtmWaveDigitalList()
    {
    }

    #endregion
}

/// <summary>
/// Digital block: a base item that owns its own list of digital entries. Blocks are ordered only by
/// step number.
/// </summary>
public class CstmzRtmWaveDigitalBlock : CstmzRtmWaveItem, IComparable<CstmzRtmWaveDigitalBlock>
{
    #region Fields & Properties
    public const String XML_TAG_DIGITAL_BLOCK = "DigitalBlock";

    /// <summary>
    /// Created once with the block and never replaced, so the DigitalList getter always returns
    /// this same instance. Callers fill it in place.
    /// </summary>
    private CstmzRtmWaveDigitalList m_digitalList = new CstmzRtmWaveDigitalList();

    public CstmzRtmWaveDigitalList DigitalList
    {
        get { return m_digitalList; }
    }
	#endregion
    
	#region Constructors & Destructors

    public CstmzRtmWaveDigitalBlock()
    {
    }

    #endregion


    // IComparable<CstmzRtmWaveDigitalBlock> メンバ

    public virtual int CompareTo(CstmzRtmWaveDigitalBlock other)
    {
        return this.CompareStepNo(other);
    }

    protected override void WriteXmlElement(XmlWriter xmlWriter)
    {
        base.WriteXmlElement(xmlWriter);

        // The nested list is written after the base elements, as a complete "Digitals" element
        // inside the block.
        m_digitalList.WriteXml(xmlWriter);
    }

    protected override void ReadXmlElement(XmlReader xmlReader)
    {
        // When the reader reaches the nested "Digitals" element, the list reads its whole subtree
        // and appends the entries.
        if (CstmzRtmWaveDigitalList.XML_TAG_DIGITALS == xmlReader.Name)
        {
            m_digitalList.ReadXml(xmlReader);
        }
        else
        {
            base.ReadXmlElement(xmlReader);
        }
    }

    protected override String XmlTag
    {
        get { return CstmzRtmWaveDigitalBlock.XML_TAG_DIGITAL_BLOCK; }
    }
}

/// <summary>
/// Typed list that reads and writes digital blocks under a "DigitalBlocks" wrapper.
/// </summary>
public class CstmzRtmWaveDigitalBlockList : CstmzRtmWaveItemList<CstmzRtmWaveDigitalBlock>
{
    #region Fields & Properties
    public const String XML_TAG_DIGITAL_BLOCKS = "DigitalBlocks";

    protected override String XmlTag
    {
        get { return CstmzRtmWaveDigitalBlockList.XML_TAG_DIGITAL_BLOCKS; }
    }

    protected override String ChildXmlTag
    {
        get { return CstmzRtmWaveDigitalBlock.XML_TAG_DIGITAL_BLOCK; }
    }

    #endregion

    #region Constructors & Destructors

    public CstmzRtmWaveDigitalBlockList()
    {
    }

    #endregion
}


public partial class CstmzRtmWaveInfo
{
    #region Fields & Properties
    /// <summary>
    /// File name, combined with the application directory by Save, Load and GetFilePath, so all
    /// three use the same path.
    /// </summary>
    public const string FILENAME = "CstmzRtmWaveInfo.czm";
    public const string XML_TAG_ROOT = "CstmzRtmWaveInfo";

    public const string XML_TAG_PROJECT_NAME = "ProjectName";
    public const string XML_TAG_KISYU = "Kisyu";
    public const string XML_TAG_GENERATION = "Generation";

    private String m_strProjectName;
    private byte m_byKisyu;
    private byte m_byGeneration;

    private CstmzRtmWaveAnalogList m_analogList;
    private CstmzRtmWaveDigitalBlockList m_digitalBlockList;

    public String ProjectName
    {
        get { return m_strProjectName; }
        set { m_strProjectName = value; }
    }
    public byte Kisyu
    {
        get { return m_byKisyu; }
        set { m_byKisyu = value; }
    }
    public byte Generation
    {
        get { return m_byGeneration; }
        set { m_byGeneration = value; }
    }

    public CstmzRtmWaveAnalogList AnalogList
    {
        get { return m_analogList; }
    }
    public CstmzRtmWaveDigitalBlockList DigitalBlockList
    {
        get { return m_digitalBlockList; }
    }
	#endregion

    
    #region Constructors & Destructors

    public CstmzRtmWaveInfo()
    {
        m_strProjectName = String.Empty;
        // Kisyu starts at 0xFF instead of 0. A file without a Kisyu element keeps that value after
        // loading.
        m_byKisyu = 0xFF;
        m_byGeneration = 0;
        m_analogList = new CstmzRtmWaveAnalogList();
        m_digitalBlockList = new CstmzRtmWaveDigitalBlockList();
    }

    #endregion

    
    #region Public Methods

    /// <summary>
    /// Delegates to the path overload with the file in the application directory.
    /// </summary>
    public Boolean Save()
    {
        return (this.Save(Path.Combine(Utility.GetApplicationDirectoryPath(), FILENAME)));
    }

    public Boolean Load()
    {
        return (this.Load(Path.Combine(Utility.GetApplicationDirectoryPath(), FILENAME)));
    }

    /// <summary>
    /// Indexes are renumbered before sorting, so each analog's Index reflects its position in the
    /// old order within its step run. Sorting then uses that Index as the tie-break between entries
    /// that share a step. Reversing these two calls would change the resulting order. Digital
    /// blocks sort by step alone, and List.Sort does not keep the order of equal elements.
    /// </summary>
    public void Sort()
    {
        m_analogList.RenumberIndex();

        m_analogList.Sort();
        m_digitalBlockList.Sort();
    }
	
	public static String GetFilePath()
    {
        return (Path.Combine(Utility.GetApplicationDirectoryPath(), FILENAME));
    }

    #endregion

    
    #region Protected & Private Methods

    /// <summary>
    /// Writes the scalar values first and then both lists. Reading matches by name, so a file with
    /// these elements in another order still loads.
    /// </summary>
    private void WriteXmlElement(XmlWriter xmlWriter)
    {
        xmlWriter.WriteElementString(CstmzRtmWaveInfo.XML_TAG_PROJECT_NAME, this.m_strProjectName);

        byte byKisyu = this.m_byKisyu;
        xmlWriter.WriteElementString(CstmzRtmWaveInfo.XML_TAG_KISYU, byKisyu.ToString());

        byte byGeneration = this.m_byGeneration;
        xmlWriter.WriteElementString(CstmzRtmWaveInfo.XML_TAG_GENERATION, byGeneration.ToString());

        m_analogList.WriteXml(xmlWriter);
        m_digitalBlockList.WriteXml(xmlWriter);
    }

    /// <summary>
    /// Dispatches on the current element's name. Elements with any other name are left unread by
    /// this method.
    /// </summary>
    private void ReadXmlElement(XmlReader xmlReader)
    {
        if (CstmzRtmWaveInfo.XML_TAG_PROJECT_NAME == xmlReader.Name)
        {
            this.m_strProjectName = xmlReader.ReadElementString();
        }
        else if (CstmzRtmWaveInfo.XML_TAG_KISYU == xmlReader.Name)
        {
            // An unparsable Kisyu becomes 0, not the 0xFF default.
            Byte.TryParse(xmlReader.ReadElementString(), out this.m_byKisyu);
        }
        else if (CstmzRtmWaveInfo.XML_TAG_GENERATION == xmlReader.Name)
        {
            Byte.TryParse(xmlReader.ReadElementString(), out this.m_byGeneration);
        }
        else if (CstmzRtmWaveAnalogList.XML_TAG_ANALOGS == xmlReader.Name)
        {
            m_analogList.ReadXml(xmlReader);
        }
        else if (CstmzRtmWaveDigitalBlockList.XML_TAG_DIGITAL_BLOCKS == xmlReader.Name)
        {
            m_digitalBlockList.ReadXml(xmlReader);
        }
    }
    #endregion
}


/// <summary>
/// XML writer that writes the declaration and opens the root element in its constructor, then
/// closes both in Close. Callers write only the content inside the root between construction and
/// Close.
/// </summary>
public class CstmzXmlWriter : XmlTextWriter
{
	#region Constructors & Destructors

	/// <summary>
	/// コンストラクタ.
	/// </summary>
	/// <param name="strFilePath">filename</param>
	/// <param name="strRootTag">name of root tag</param>
	public CstmzXmlWriter(String strFilePath, String strRootTag)
		: base(strFilePath, Encoding.UTF8)
    {
        // The flag stays false if WriteRoot throws. The finally block then releases the underlying
        // file, since the caller never receives an object it could dispose.
        bool b = false;
        try
        {
            WriteRoot(strRootTag);
            b = true;
        }
        finally
        {
            if (b == false)
            {
                Dispose(true);
            }
        }
	}

	/// <summary>
	/// コンストラクタ.
	/// </summary>
	/// <param name="w">Writer</param>
	/// <param name="strRootTag">name of root tag</param>
	public CstmzXmlWriter(TextWriter writer, String strRootTag) : base(writer)
    {
        bool b = false;
        try
        {
            WriteRoot(strRootTag);
            b = true;
        }
        finally
        {
            if (b == false)
            {
                Dispose(true);
            }
        }
    }

	#endregion

	#region Public Methods		
		/// <summary>
		/// Ends the root element opened by WriteRoot and ends the document before the base class
		/// closes the stream.
		/// </summary>
		public override void Close()    
        {    
            this.WriteEndElement();    
            this.WriteEndDocument();    
            base.Close();    
        }    
	#endregion

	#region Private Methods		
		/// <summary>
		/// 必須の開始タグ設定.
		/// </summary>
		/// <param name="strRootTag">名前</param>
		private void WriteRoot(String strRootTag)
		{
		// Output is indented by two spaces per level. This is set before the first write, so it
		// applies to the whole document.
		this.Formatting = Formatting.Indented;
		this.Indentation = 2;
		this.WriteStartDocument();
		base.WriteStartElement(strRootTag);
		}
	#endregion		
}

/// <summary>
/// Reads XML element repeatedly.
/// </summary>
public class CstmzXmlLoopReader
{
	#region Fields & Properties
	/// <summary>
	/// 読み込みメソッドのデリゲート.
	/// </summary>
	public delegate void ReadMethodDelegate(XmlReader xmlReader);

	/// <summary>
	/// 要素毎に呼び出す読み込みメソッド.
	/// </summary>
	public ReadMethodDelegate ReadElement;
	#endregion

	#region Constructors & Destructors
	/// <summary>
	/// コンストラクタ.
	/// </summary>
	public CstmzXmlLoopReader()
	{
		// With no callback, Read only walks the nodes.
		ReadElement = null;
	}
	#endregion

	#region Public Methods
	/// <summary>
	/// Starts reading of XML element.
	/// </summary>
	/// <param name="xmlReader">XmlReader</param>
	public void Read(XmlReader xmlReader)
	{
		// Advances through every remaining node of the reader and hands each element start node to
		// ReadElement. The reader is left at its end.
		if (xmlReader.Read())
		{
			do
			{
				if (xmlReader.NodeType == XmlNodeType.Element)
				{
					if (this.ReadElement != null)
					{
						this.ReadElement(xmlReader);
					}
				}
			}
			while (xmlReader.Read());
		}
	}

	/// <summary>
	/// XMLを開始している状態で要素を読み込む
	/// </summary>    
	public static void ReadXmlElement(XmlReader xmlReader, ReadMethodDelegate callbackMethod)
	{
		// Creates a one-off reader that uses the given callback and runs it over the reader.
		CstmzXmlLoopReader cXmlLoopReader = new CstmzXmlLoopReader();
		cXmlLoopReader.ReadElement = callbackMethod;
		cXmlLoopReader.Read(xmlReader);
	}

	/// <summary>
	/// XMLを開始している状態で要素を読み込む
	/// </summary>    
	public static void ReadXmlGroup(XmlReader xmlReader, string strChildTag, ReadMethodDelegate callbackMethod)
	{
		// The subtree reader covers only the current element and its descendants, so the search
		// for children cannot run past the parent's end tag. ReadToFollowing finds each element
		// with the child name at any depth, including nested ones with the same name. Each child
		// gets its own subtree reader, which Read moves onto the child element before the callback
		// runs. Closing that reader moves subReader past the child's end, so the next search
		// starts after it. Closing subReader leaves the outer reader on the parent's end tag.
		XmlReader subReader = xmlReader.ReadSubtree();       // <Parent/>要素までをサブ要素を含め

		// まず<Child/>要素を探し、<Child/>要素の数だけ繰り返す
		if (subReader != null)
		{
			if (subReader.ReadToFollowing(strChildTag))	{
				do
				{
					XmlReader lowerReader = subReader.ReadSubtree();
					if (lowerReader != null)
					{
						// サブ要素も含めた<Child/>要素が読み込めれば
						if (lowerReader.Read())
						{
							// 読み込みメソッドへ処理委任する
							callbackMethod(lowerReader);
						}
					}

					lowerReader.Close();
				}
				while (subReader.ReadToFollowing(strChildTag));
			}

			subReader.Close();
		}
	}

	/// <summary>
	/// XMLを開始している状態で要素を読み込む
	/// </summary>    
	public static void ReadXmlGroup(XmlReader xmlReader, string strParentTag, string strChildTag, ReadMethodDelegate callbackMethod)
	{
		// <Parent/>要素より検索開始
		if (xmlReader.ReadToFollowing(strParentTag))
		{
			// <Parent/>要素の開始タグ位置より、
			// <Child/>要素を検索し、<Child/>要素の数だけ繰り返す
			ReadXmlGroup(xmlReader, strChildTag, callbackMethod);
		}
	}
	#endregion
}

/// <summary>
/// Fixed snapshot of one run of function codes. Its address and start number come from the first
/// code in the run.
/// </summary>
public class PrdParaFuncCodes
{
    #region Fields & Properties
    private PrdParaFuncCode[] m_aFuncCode;

    #endregion

    #region Constructors & Destructors
    /// <summary>
    /// Copies the references into a new array, so later changes to the source list, such as the
    /// Clear in ToSerialList, do not change this snapshot. The PrdParaFuncCode objects themselves
    /// are shared.
    /// </summary>
    internal PrdParaFuncCodes(IList<PrdParaFuncCode> list)
    {
        this.m_aFuncCode = new PrdParaFuncCode[list.Count];
        for (int i = 0; i < list.Count; i++)
        {
            this.m_aFuncCode[i] = list[i];
        }
    }

    #endregion
    #region Public Methods
    public bool IsEnableIndex(int nIndex)
    {
        // Valid indexes run from 0 to Length-1. An empty snapshot has none, so the properties
        // below fall back to 0 or null.
        return ((this.m_aFuncCode != null) && (nIndex >= 0) && (nIndex < this.m_aFuncCode.Length));
    }

    public List<PrdParaFuncCode> GetFuncCodeList()
    {
        var results = new List<PrdParaFuncCode>();

        PrdParaFuncCode[] aFuncCode = this.m_aFuncCode;
        if (aFuncCode != null)
        {
            // Returns a new list each time, so adding or removing items in it does not affect this
            // snapshot.
            results.AddRange(aFuncCode);
        }
        return results;
    }
    #endregion


    public byte AddressH
    {
        get
        {
            if (this.IsEnableIndex(0))
            {
                return this.m_aFuncCode[0].AddressH;
            }
            else
            {
                return 0;
            }
        }
    }

    public byte StartNo
    {
        get
        {
            if (this.IsEnableIndex(0))
            {
                return this.m_aFuncCode[0].FuncNo;
            }
            else
            {
                return 0;
            }
        }
    }

    /// <summary>
    /// The length is cast to byte, which keeps only the low 8 bits. A run of 256 codes would report
    /// 0. Runs built by ToSerialList are capped at nMaxFuncCode, which is 40 by default.
    /// </summary>
    public byte Count
    {
        get
        {
            PrdParaFuncCode[] aFuncCode = this.m_aFuncCode;
            return (byte)((aFuncCode != null) ? aFuncCode.Length : 0);
        }
    }

    /// <summary>
    /// Returns null for an index out of range instead of throwing.
    /// </summary>
    public PrdParaFuncCode this[int index]
    {
        get
        {
            if (this.IsEnableIndex(index))
            {
                return this.m_aFuncCode[index];
            }
            else
            {
                return null;
            }
        }
    }
}

/// <summary>
/// 保守パラメータ制御コードのリスト.
/// </summary>
public class PrdParaMonFuncList : List<PrdParaFuncCode>
{
    #region Fields & Properties
    /// <summary>
    /// シリアルアクセスで一度に測定可能な最大ファンクション数.
    /// </summary>
    public const int SERIAL_FUNC_MAX = 40;

    #endregion


    #region Constructors & Destructors
    public PrdParaMonFuncList()
    {
    }

    #endregion


    #region Public Methods
    /// <summary>
    /// List分割メソッド.
    /// </summary>
    /// <param name="nMaxFuncCode">最大ファンクションコード</param>
    /// <returns>検索対象ファンクションリスト</returns>
    public List<PrdParaMonFuncList> Divide(int nMaxFuncCode)
    {
        // Cuts the list, in its current order and without sorting, into consecutive chunks of
        // nMaxFuncCode items. With 5 items and a maximum of 2, the chunks are [2,2,1]. A maximum
        // of 1 or less puts each item in its own chunk. An empty list gives an empty result.
        var monFuncList = new PrdParaMonFuncList();

        var results = new List<PrdParaMonFuncList>();

        var iterator = this.GetEnumerator();
        if (iterator.MoveNext())
        {
            do
            {
                PrdParaFuncCode monParaFuncCode = iterator.Current;
                monFuncList.Add(monParaFuncCode);

                if (monFuncList.Count >= nMaxFuncCode)
                {
                    results.Add(monFuncList);
                    monFuncList = new PrdParaMonFuncList();
                }

            } while (iterator.MoveNext());
        }

        // ここまで無かったら、最終リスト追加
        if (monFuncList.Count >= 1)
        {
            results.Add(monFuncList);
        }

        return results;
    }

    public List<PrdParaFuncCodes> ToSerialList()
    {
        return this.ToSerialList(PrdParaMonFuncList.SERIAL_FUNC_MAX);
    }

    /// <summary>
    /// Works on a sorted copy, so this list's own order is unchanged. The copy is cut into runs
    /// that share an address byte, where each number is exactly one more than the previous one, and
    /// no run exceeds nMaxFuncCode. With the same address, numbers 1,2,3,5 give runs [1-3] and [5].
    /// Duplicates such as 2,2 also split, since 2 is not 3.
    /// </summary>
    public List<PrdParaFuncCodes> ToSerialList(int nMaxFuncCode)
    {
        var results1 = new List<PrdParaFuncCodes>();

        var monFuncList = new PrdParaMonFuncList();
        monFuncList.AddRange(this);
        // Sorting relies on PrdParaFuncCode.CompareTo, which orders by address byte and then by
        // number. Codes that cannot be parsed come first.
        monFuncList.Sort();

        // 機能種類毎にリストを分け、連番で無ければ分ける
        var monFuncList2 = new PrdParaMonFuncList();
        bool bFirst = true;
        byte byAddressH = 0;
        byte byFuncNo = 0;
        foreach (PrdParaFuncCode monParaFuncCode in monFuncList)
        {
            if (!bFirst)
            {
                // 機能名称の開始文字が一致している且つ、機能名称の開始文字以降の数値が一つづつ増えているか
                if ((monFuncList2.Count >= nMaxFuncCode) ||
                    monParaFuncCode.AddressH != byAddressH ||
                    monParaFuncCode.FuncNo != byFuncNo + 1)
                {
                    // Clearing after this is allowed because PrdParaFuncCodes copied the items
                    // into its own array.
                    results1.Add(new PrdParaFuncCodes(monFuncList2));
                    monFuncList2.Clear();
                }
            }
            // 連番範囲をセットする
            monFuncList2.Add(monParaFuncCode);

            bFirst = false;
            // Each property read re-parses the code string.
            byAddressH = monParaFuncCode.AddressH;
            byFuncNo = monParaFuncCode.FuncNo;
        }

        // ここまで無かったら、最終リスト追加
        if (monFuncList2.Count >= 1)
        {
            results1.Add(new PrdParaFuncCodes(monFuncList2));
        }

        return results1;
    }
    #endregion
}

/// <summary>
/// Class which realize Customizable Logic.
/// </summary>
public partial class CustomizableLogicAdaptor
{
    #region Variables

    /// 排他制御ロック用
	private static Object m_commWithPortLock = null;
    /// <summary>
    /// Keys of sessions started without the port lock. m_commWithPortLock holds the key of the
    /// session that holds it. Both are static, so every caller in the process shares them.
    /// </summary>
    private static List<Object> m_commWithoutPortLockList = null;

    /// COM接続ID
    private static int m_nCommID = 0;

    #endregion Variables

    #region Constructors

    /// <summary>
    /// Starts with no lock holder, no sessions and connection ID 0.
    /// </summary>
    static CustomizableLogicAdaptor()
	{
        m_commWithPortLock = null;
        m_commWithoutPortLockList = new List<object>();
        m_nCommID = 0;
	}

    #endregion

    #region Public Methods

    /// <summary>
    /// 通信開始
    /// </summary>
    public static Boolean StartCommunicationWithoutPortLock(Object key)
    {
        // key.ToString() runs before the add, so a null key throws here and is never recorded.
        Debug.WriteLine(String.Format("--> StartCommunicationWithoutPortLock({0})", key.ToString()));
        // Adding the same key twice is allowed. EndCommunication removes one occurrence per call,
        // so such a key keeps IsCommunicating true until it has been ended twice.
        m_commWithoutPortLockList.Add(key);

        return (true);
    }

    /// <summary>
    /// 通信中判定
    /// </summary>
    public static Boolean IsCommunicating()
    {
        // True while the port lock is held or any unlocked session remains.
        return ((null != m_commWithPortLock) || (0 != m_commWithoutPortLockList.Count));
    }

    /// <summary>
    /// ポートの排他ロック判定
    /// </summary>
    public static Boolean IsPortLocked()
    {
        return (null != m_commWithPortLock);
    }

    /// <summary>
    /// ポート排他ロック用オブジェクト取得
    /// </summary>
    public static Object GetPortLockObject()
    {
        return (m_commWithPortLock);
    }

    /// <summary>
    /// 接続終了
    /// </summary>
    public static void EndCommunication(Object key)
    {
        Debug.WriteLine(String.Format("<-- EndCommunication({0})", key.ToString()));
        // For object operands, == compares references, so only the exact lock-holder instance ends
        // the locked session. That session is closed by calling Module1.Onc_Net_Close with the
        // stored ID, and then the ID and holder are cleared. Other keys are looked up with
        // Contains, which uses Equals. An unknown key changes nothing.
        if (m_commWithPortLock == key)
        {
            Module1.Onc_Net_Close(m_nCommID);
            m_nCommID = 0;

            m_commWithPortLock = null;
        }
        else if (m_commWithoutPortLockList.Contains(key))
        {
            m_commWithoutPortLockList.Remove(key);
        }
    }

    /// <summary>
    /// 実行中状態判定
    /// </summary>
    public static Boolean IsRunning(UInt16 wStatus)
    {
        // Checks only the top four bits of the status. 0x5123 and 0x50A0 count as running, while
        // 0x4FFF and 0x6000 do not.
        return ((wStatus & 0xf000) == 0x5000) ? true : false;
    }

    /// <summary>
    /// 暗号化して保存
    /// </summary>
    public static Boolean WriteEncriptedFile(String strCharacter, ref String strFilePath)
    {
		// The caller's path is replaced with the derived path before writing, so the caller
		// receives the new path even if the write fails.
		String strNewFilePath = GetEncriptedFilePath(strFilePath);

		strFilePath = strNewFilePath;

        return (PrdAdaptor.WriteEncriptedFile(strCharacter, strNewFilePath));
    }
    #endregion Public Methods
}
