/*
 * Holds the comparison of one function code between a source side and a destination side, each
 * kept in its own target object with a value and a used flag. SetSourceInfo and SetDestinationInfo
 * fill the two sides and mark each as used. The display properties format each side with the
 * stored data format. IsDifference decides whether the sides differ, and it counts an unset source
 * facing a destination at its default value as no difference.
 */
using System;

namespace ALRIRIO
{
  /// <summary>
  /// カスタマイズロジック・比較情報クラス
  /// </summary>
  public class CustomizableLogicCompareInfo
  {
    private string m_strFunctionCode = String.Empty;
    private ushort m_usDataFormat;
    private double m_dDefaultValue;
    /// <summary>
    /// The source side also carries the symbol that the result marks on the diagram. Both sides
    /// start unused with value 0, so a side that is never set shows the unused text.
    /// </summary>
    private CustomizableLogicCompareSource m_source = new CustomizableLogicCompareSource();
    private CustomizableLogicCompareTarget m_destination = new CustomizableLogicCompareTarget();

    /// <summary>
    /// コンストラクタ
    /// </summary>
    /// <param name="strFunctionCode">ファンクションコード</param>
    /// <param name="usDataFormat">データフォーマット</param>
    /// <param name="dDefaultValue">初期値</param>
    public CustomizableLogicCompareInfo(string strFunctionCode, ushort usDataFormat, double dDefaultValue)
    {
      this.m_strFunctionCode = strFunctionCode;
      this.m_usDataFormat = usDataFormat;
      this.m_dDefaultValue = dDefaultValue;
    }

    /// <summary>
    /// ファンクションコード
    /// </summary>
    public string FunctionCode
    {
      get
      {
        return m_strFunctionCode;
      }
    }

    /// <summary>
    /// データフォーマット
    /// </summary>
    public ushort DataFormat
    {
      get
      {
        return m_usDataFormat;
      }
    }

    /// <summary>
    /// 差異があるか
    /// </summary>
    public bool IsDifference
    {
      get
      {
        // Targets are equal only when both their used flags and their raw values match. The lock
        // state and the symbol play no part.
        bool ret = !this.m_source.Equals(this.m_destination);

        // An unset source is not reported as a difference when the destination converts to the
        // default value. For example, with default 0.0, a source never set and a destination that
        // converts to 0.0, the result is false even though Used differs.
        if(ret && !this.m_source.Used && this.IsDefaultValue(this.m_destination.Value))
        {
          ret = false;
        }

        return ret;
      }
    }

    /// <summary>
    /// 比較元表示用値
    /// </summary>
    public string SourceDisplayValue
    {
      get
      {
        return this.m_source.GetDisplayValue(this.m_usDataFormat);
      }
    }

    /// <summary>
    /// 比較元表示用シンボル
    /// </summary>
    public CustomizableLogicSymbolControl SourceSymbol
    {
      get
      {
        return this.m_source.Symbol;
      }
    }

    /// <summary>
    /// 比較先表示用値
    /// </summary>
    public string DestinationDisplayValue
    {
      get
      {
        return this.m_destination.GetDisplayValue(this.m_usDataFormat);
      }
    }

    /// <summary>
    /// 比較元更新
    /// </summary>
    /// <param name="usValue">値</param>
    /// <param name="symbol">表示シンボル</param>
    public void SetSourceInfo(ushort usValue, CustomizableLogicSymbolControl symbol)
    {
      // Value and Used are set before the symbol. Every call replaces the symbol, even with null.
      SetTargetInfo(m_source, usValue);
      this.m_source.Symbol = symbol;
    }

    /// <summary>
    /// 比較先更新
    /// </summary>
    /// <param name="usValue">値</param>
    public void SetDestinationInfo(ushort usValue)
    {
      SetTargetInfo(m_destination, usValue);
    }

    /// <summary>
    /// シンボルロック更新(ソース側)
    /// </summary>
    /// <param name="bLocked">ロック状態</param>
    public void SetSourceLocked(bool bLocked)
    {
      this.m_source.Locked = bLocked;
    }

    /// <summary>
    /// シンボルロック更新(比較先)
    /// </summary>
    /// <param name="bLocked">ロック状態</param>
    public void SetDestinationLocked(bool bLocked)
    {
      this.m_destination.Locked = bLocked;
    }

    /// <summary>
    /// 初期値か
    /// </summary>
    /// <param name="usValue">値</param>
    /// <returns>結果</returns>
    private bool IsDefaultValue(ushort usValue)
    {
      // The raw value is first converted with the data format and then tested for exact double
      // equality against the default given to the constructor.
      return (PrdAdaptor.ToDouble(usValue, this.m_usDataFormat) == this.m_dDefaultValue);
    }

    /// <summary>
    /// 比較対象に対して、情報更新
    /// </summary>
    /// <param name="target">比較対象</param>
    /// <param name="usValue">値</param>
    private static void SetTargetInfo(CustomizableLogicCompareTarget target, ushort usValue)
    {
      target.Value = usValue;
      target.Used = true;
    }
  }
}
