/*
 * Adds a function kind and a function number, the two parts of a function code, to a wave item.
 * SetFncCode splits a code through PrdParaFuncCode.ParseFuncCode, and GetFncCode joins the parts
 * again. The XML overrides add both parts to the elements handled by CstmzRtmWaveItem.
 */
using System.Xml;

/// <summary>
/// RTMの信号データをイベントとアラームでかぶる項目の共通化するための抽象クラス。
/// </summary>
public abstract class CstmzRtmWaveSignal : CstmzRtmWaveItem
{
    #region 定数
    // XMLファイル内要素定義。
    public const string XML_TAG_FNC_KIND = "FncKind";
    public const string XML_TAG_FNC_NO = "FncNo";
    #endregion    // #region 定数

    #region フィールド
    protected string m_strFncKind = string.Empty;
    protected string m_strFncNo = string.Empty;
    #endregion    // #region フィールド

    /// <summary>
    /// コンストラクタ。
    /// </summary>
    protected CstmzRtmWaveSignal() { }

    /// <summary>
    /// 機能コードを設定します。
    /// </summary>
    public bool SetFncCode( string strFncCode )
    {
        // The fields are passed by ref so the parser can write both parts directly; its boolean
        // result is returned unchanged.
        bool bRtn = PrdParaFuncCode.ParseFuncCode( strFncCode, ref m_strFncKind, ref m_strFncNo );

        return bRtn;
    }

    /// <summary>
    /// 機能コードを取得します。
    /// </summary>
    /// <returns></returns>
    public string GetFncCode()
    {
        // Both parts must be non-empty: kind "F" with number "07" gives "F07", while an empty part
        // gives an empty string.
        if( !string.IsNullOrEmpty( this.m_strFncKind ) && !string.IsNullOrEmpty( this.m_strFncNo ) )
        {
            // 機能区分と機能ＮＯを文字列で結合し機能コードを作成。
            return this.m_strFncKind + this.m_strFncNo;
        }
        else
        {
            return string.Empty;
        }
    }

    /// <summary>
    /// 文字列で保存されている機能ＮＯをbyte型に変換します。
    /// </summary>
    /// <returns></returns>
    public byte GetByteFncNo()
    {
        byte bRtn = 0;
        // Falls back to 0 when the number is empty, non-numeric or above 255; "07" gives 7.
        byte.TryParse( this.m_strFncNo, out bRtn );
        return bRtn;
    }

    #region プロパティ
    /// <summary>
    /// 機能区分プロパティ。
    /// </summary>
    public string FncKind
    {
        get { return m_strFncKind; }
        set { m_strFncKind = value; }
    }

    /// <summary>
    /// 機能ＮＯプロパティ。
    /// </summary>
    public string FncNo
    {
        get { return m_strFncNo; }
        set { m_strFncNo = value; }
    }
    #endregion    // #region プロパティ

    // XMLファイルを出力。
    protected override void WriteXmlElement( XmlWriter xmlWriter )
    {
        base.WriteXmlElement( xmlWriter );
        xmlWriter.WriteElementString( XML_TAG_FNC_KIND, this.m_strFncKind );
        xmlWriter.WriteElementString( XML_TAG_FNC_NO, this.m_strFncNo );
    }

    // XMLファイルを読み込み。
    protected override void ReadXmlElement( XmlReader xmlReader )
    {
        // Handles its own two elements first and sends every other name, including StepNo and
        // Name, on to the base.
        if( xmlReader.Name == XML_TAG_FNC_KIND )
        {
            m_strFncKind = xmlReader.ReadElementString();
        }
        else if( xmlReader.Name == XML_TAG_FNC_NO )
        {
            m_strFncNo = xmlReader.ReadElementString();
        }
        else
        {
            base.ReadXmlElement( xmlReader );
        }
    }
}
