/*
 * Adds to the base comparison data the diagram symbol of the source side. The comparison result
 * marks this symbol when a difference is found, and it plays no part in equality.
 */
namespace ALRIRIO
{
  /// <summary>
  /// 比較データ(比較元)クラス
  /// </summary>
  class CustomizableLogicCompareSource : CustomizableLogicCompareTarget
  {
    private CustomizableLogicSymbolControl m_symbol;

    /// <summary>
    /// 表示シンボル
    /// </summary>
    public CustomizableLogicSymbolControl Symbol
    {
      get
      {
        return m_symbol;
      }
      set
      {
        m_symbol = value;
      }
    }
  }
}
