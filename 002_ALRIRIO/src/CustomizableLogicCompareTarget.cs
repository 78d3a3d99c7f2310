/*
 * Holds one side of a comparison: the raw value, whether it was set and a lock flag.
 * GetDisplayValue turns these into text, and Equals compares only the used flag and the value.
 */
using System;

namespace ALRIRIO
{
  /// <summary>
  /// 比較データ(基底)クラス
  /// </summary>
  class CustomizableLogicCompareTarget : IEquatable<CustomizableLogicCompareTarget>
  {
    private bool m_bUsed;
    private ushort m_usValue;
    private bool m_bLocked;

    /// <summary>
    /// 使用しているか
    /// </summary>
    public bool Used
    {
      get
      {
        return m_bUsed;
      }
      set
      {
        m_bUsed = value;
      }
    }

    /// <summary>
    /// 値
    /// </summary>
    public ushort Value
    {
      get
      {
        return m_usValue;
      }
      set
      {
        m_usValue = value;
      }
    }

    /// <summary>
    /// シンボルロック
    /// </summary>
    public bool Locked
    {
      get
      {
        return m_bLocked;
      }
      set
      {
        m_bLocked = value;
      }
    }

    /// <summary>
    /// 表示用値取得
    /// </summary>
    /// <param name="usDataFormat">データフォーマット</param>
    public string GetDisplayValue(ushort usDataFormat)
    {
      // The lock takes priority: a locked side shows the locked text even when its value was set.
      if (m_bLocked)
      {
        return CustomizableLogicResources.Compare_Locked;
      }

      string strRet = CustomizableLogicResources.Compare_Unused;
      if(m_bUsed)
      {
        // Only a set value is formatted with the data format. An unset side shows the unused text.
        strRet = PrdAdaptor.ToMegaDataFormatString(m_usValue, usDataFormat, 0, 0, 0);
      }

      return strRet;
    }

    /// <summary>
    /// 等価演算子
    /// </summary>
    /// <param name="other">比較対象</param>
    /// <returns>比較結果</returns>
    public bool Equals(CustomizableLogicCompareTarget other)
    {
      // The non-short-circuit & evaluates both checks, and the leading true has no effect. Locked
      // is not compared, so two sides that differ only in lock are equal.
      return (
          true & (this.m_bUsed == other.m_bUsed) & (this.m_usValue == other.m_usValue)
          );
    }
  }
}
