/*
 * Base for step-numbered wave items that write themselves to XML and read themselves back.
 * WriteXml wraps the output of the virtual WriteXmlElement in a tag supplied by the subclass's
 * XmlTag. ReadXml passes the virtual ReadXmlElement to CstmzXmlLoopReader as a delegate, and
 * because the method is virtual the delegate binds to the most derived override. The base itself
 * writes and reads only the step number and the name.
 */
using System;
using System.Xml;

/// <summary>
/// 経過データアイテム抽象クラス。
/// </summary>
public abstract class CstmzRtmWaveItem
{
    #region XMLタグ定義
    // XMLファイル内要素定義。
    public const string XML_TAG_STEP_NO = "StepNo";	// 経過時刻。
    public const string XML_TAG_NAME = "Name";		// シナリオ上の表記（コメント）。
    #endregion    // #region XMLタグ定義

    #region フィールド
    // シナリオ上の表記（コメント）。
    protected string m_strName;

    // シナリオ番号を表す変数。
    protected int m_nStepNo;
    #endregion    // #region フィールド

    #region プロパティ
    /// <summary>
    /// 経過時間プロパティ。
    /// </summary>
    public int StepNo
    {
        get { return m_nStepNo; }
        set { m_nStepNo = value; }
    }

    /// <summary>
    /// シナリオ名プロパティ。
    /// </summary>
    public string Name
    {
        get { return m_strName; }
        set { m_strName = value; }
    }

    /// <summary>
    /// XMLタグ文字列取得プロパティ。
    /// 継承先でこのプロパティを定義実装する。
    /// </summary>
    protected abstract string XmlTag
    {
        get;
    }
    #endregion    // #region プロパティ

    #region コンストラクタ
    /// <summary>
    /// コンストラクタ。
    /// </summary>
    protected CstmzRtmWaveItem()
    {
        m_nStepNo = 0;
        m_strName = string.Empty;
    }
    #endregion    // #region コンストラクタ

    #region public メソッド
    /// <summary>
    /// XMLデータを設定する。
    /// </summary>
    /// <param name="xmlWriter">XMLライター。</param>
    public void WriteXml( XmlWriter xmlWriter )
    {
        // XMLデータを生成し、経過データアイテムのキーとする。
        xmlWriter.WriteStartElement( this.XmlTag );
        // XML要素設定。
        WriteXmlElement( xmlWriter );
        // Closes the element opened with XmlTag, so overrides of WriteXmlElement must leave their
        // own elements closed.
        xmlWriter.WriteEndElement();
    }

    /// <summary>
    /// XMLデータ設定。
    /// </summary>
    /// <param name="xmlReader">XMLリーダー</param>
    public void ReadXml( XmlReader xmlReader )
    {
        // XML要素に従い子を設定する。
        CstmzXmlLoopReader.ReadXmlElement( xmlReader, new CstmzXmlLoopReader.ReadMethodDelegate( this.ReadXmlElement ) );
    }
    #endregion    // #region public メソッド

    #region protectedメソッド
    /// <summary>
    /// 経過時刻を比較して比較結果を返す。
    /// </summary>
    /// <param name="other"></param>
    /// <returns></returns>
    protected int CompareStepNo<T>( T other )
        where T : CstmzRtmWaveItem
    {
        // A null other sorts first, with this item comparing as greater. Otherwise step 3 against
        // step 5 gives a negative result, and equal steps give 0.
        if( other == null )
        {
            return 1;
        }
        else
        {
            return this.m_nStepNo.CompareTo( other.m_nStepNo );
        }
    }

    /// <summary>
    /// XMLデータを設定する。
    /// </summary>
    /// <param name="xmlWriter"></param>
    protected virtual void WriteXmlElement( XmlWriter xmlWriter )
    {
        // StepNo is written before Name; CstmzRtmWaveSignal appends its own elements after this
        // call.
        xmlWriter.WriteElementString( XML_TAG_STEP_NO, this.m_nStepNo.ToString() );	// 経過時刻は変数から文字列に。
        xmlWriter.WriteElementString( XML_TAG_NAME, this.m_strName );
    }

    /// <summary>
    /// XMLデータを取得する。
    /// </summary>
    /// <param name="xmlReader"></param>
    protected virtual void ReadXmlElement( XmlReader xmlReader )
    {
        // Dispatches on the current element name and handles only StepNo and Name here. Unparsable
        // StepNo text sets the step to 0, because TryParse writes its default value on failure.
        if( xmlReader.Name == XML_TAG_STEP_NO )
        {
            // 経過時刻は文字列から変数に。
            int.TryParse( xmlReader.ReadElementString(), out this.m_nStepNo );
        }
        else if( xmlReader.Name == XML_TAG_NAME )
        {
            this.m_strName = xmlReader.ReadElementString();
        }
    }
    #endregion    // #region プロテクトメソッド

}
