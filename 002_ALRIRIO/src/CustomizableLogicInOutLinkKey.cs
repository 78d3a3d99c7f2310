/*
 * Identifies a soft input/output link by symbol type, tab page and connector number, for use as a
 * dictionary key. Equals and GetHashCode ignore the tab page when the symbol type is
 * LinkProgramInOut, so such links match across pages. Every other type matches only within the
 * same tab page. The class also serves as its own equality comparer by forwarding to these
 * overrides.
 */
using System;
using System.Collections.Generic;

namespace ALRIRIO
{
  /// <summary>
  /// カスタマイズロジック・入出力リンクキー
  /// </summary>
  public class CustomizableLogicInOutLinkKey : IEqualityComparer<CustomizableLogicInOutLinkKey>, IEquatable<CustomizableLogicInOutLinkKey>
  {
    /// <summary>
    /// シンボル種別
    /// </summary>
    public CustomizableLogicInOutControl.SymbolTypes SymbolType { get; private set; }

    /// <summary>
    /// Tabページ
    /// </summary>
    public CustomizableLogicTabPage TabPage { get; private set; }

    /// <summary>
    /// コネクタ番号
    /// </summary>
    public int ConnectNo { get; private set; }

    /// <summary>
    /// 比較対象のTabページか
    /// </summary>
    private bool IsCompareTabPage
    {
      get
      {
        // LinkProgramInOut links span all tabs. Every other symbol type is limited to its own tab
        // page.
        return (SymbolType != CustomizableLogicInOutControl.SymbolTypes.LinkProgramInOut);
      }
    }

    /// <summary>
    /// キー生成
    /// </summary>
    /// <param name="tabPage">Tabページ</param>
    /// <param name="inoutControl">入出力</param>
    /// <returns>リンクキー</returns>
    public static CustomizableLogicInOutLinkKey Create(CustomizableLogicTabPage tabPage, CustomizableLogicInOutControl inoutControl)
    {
      // The properties have private setters, so a key's values are fixed once this factory creates
      // it.
      return new CustomizableLogicInOutLinkKey()
      {
        SymbolType = inoutControl.SymbolType,
        TabPage = tabPage,
        ConnectNo = inoutControl.ConnectNo
      };
    }

    /// <summary>
    /// Is equal the compared object?
    /// </summary>
    /// <param name="obj">比較対象</param>
    /// <returns>比較結果</returns>
    public override bool Equals(object obj)
    {
      bool ret = false;

      CustomizableLogicInOutLinkKey key = obj as CustomizableLogicInOutLinkKey;
      if (key != null)
      {
        if (this.SymbolType != key.SymbolType)
        {
          return false;
        }
        // The page test uses this key's type. Since the types were already found equal, both keys
        // agree on whether the page counts.
        if (this.IsCompareTabPage && this.TabPage != key.TabPage)
        {
          return false;
        }
        if (this.ConnectNo != key.ConnectNo)
        {
          return false;
        }

        ret = true;
      }

      return ret;
    }

    /// <summary>
    /// ハッシュ
    /// </summary>
    /// <returns>ハッシュ値</returns>
    public override int GetHashCode()
    {
      int ret = 0;

      ret += this.SymbolType.GetHashCode();
      // The page enters the hash only when Equals compares it, so keys that are equal across tabs
      // also hash alike. For example, LinkProgramInOut connector 3 gives the same sum on any page.
      // A null page adds nothing.
      if (this.IsCompareTabPage && this.TabPage != null)
      {
        ret += this.TabPage.GetHashCode();
      }
      // The parts are added together. A collision in the sum only costs one more Equals call.
      ret += this.ConnectNo.GetHashCode();

      return ret;
    }

    #region インターフェース
    bool IEquatable<CustomizableLogicInOutLinkKey>.Equals(CustomizableLogicInOutLinkKey other)
    {
      return this.Equals(other);
    }

    bool IEqualityComparer<CustomizableLogicInOutLinkKey>.Equals(CustomizableLogicInOutLinkKey x, CustomizableLogicInOutLinkKey y)
    {
      return x.Equals(y);
    }

    int IEqualityComparer<CustomizableLogicInOutLinkKey>.GetHashCode(CustomizableLogicInOutLinkKey obj)
    {
      return obj.GetHashCode();
    }
    #endregion
  }
}
