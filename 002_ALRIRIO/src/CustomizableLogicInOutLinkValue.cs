/*
 * Stores one link: the output control it starts from and the input controls it leads to.
 * Navigation skips any control whose ancestor is locked. GetUnlockedFrom returns the start only
 * when it is usable. GetNextTo cycles through the unlocked ends in registration order and wraps to
 * the first.
 */
using System;
using CommonParts;

namespace ALRIRIO
{
  /// <summary>
  /// カスタマイズロジック・入出力リンク値
  /// </summary>
  public class CustomizableLogicInOutLinkValue
  {
    /// <summary>
    /// 始点
    /// </summary>
    public CustomizableLogicInOutControl From { get; set; }

    /// <summary>
    /// 終点
    /// </summary>
    public SafetyList<CustomizableLogicInOutControl> ToList { get; set; }

    /// <summary>
    /// 終点として登録
    /// </summary>
    /// <param name="inoutControl">入出力</param>
    public void AddTo(CustomizableLogicInOutControl inoutControl)
    {
      // The list is created on the first add, so ToList stays null for a link that has only a
      // start.
      if (this.ToList == null)
      {
        this.ToList = new SafetyList<CustomizableLogicInOutControl>();
      }

      this.ToList.Add(inoutControl);
    }

    /// <summary>
    /// 終点リストから指定したものの次の終点を取得
    /// </summary>
    /// <param name="inoutControl">指定</param>
    /// <returns>次の終点</returns>
    public CustomizableLogicInOutControl GetNextTo(CustomizableLogicInOutControl inoutControl)
    {
      CustomizableLogicInOutControl ret = null;

      if (this.ToList != null)
      {
        // The unlocked list is rebuilt on each call, so lock changes take effect at once. Indexes
        // refer to this filtered list, not to ToList.
        SafetyList<CustomizableLogicInOutControl> unlockedToList = GetUnlockedToList();

        if (inoutControl == null)
        {
          // A null argument asks for the first unlocked end.
          ret = unlockedToList[0];
        }
        else
        {
          int index = unlockedToList.IndexOf(inoutControl);
          // If the given control is locked or is not an end of this link, the result stays null.
          if (index >= 0)
          {
            if (unlockedToList.Count == 1)
            {
              // A single unlocked end leads back to itself.
              ret = unlockedToList[0];
            }
            else
            {
              index++;

              // For example, with unlocked ends A, B and C, stepping from C gives index 3, which
              // reaches Count and wraps to A. Stepping from A gives B.
              if (index >= unlockedToList.Count)
              {
                ret = unlockedToList[0];
              }
              else
              {
                ret = unlockedToList[index];
              }
            }
          }
        }
      }

      return ret;
    }

    /// <summary>
    /// ロックされていなければ始点を取得
    /// </summary>
    /// <returns>始点</returns>
    public CustomizableLogicInOutControl GetUnlockedFrom()
    {
      if (From == null || From.IsAncestorLocked)
      {
        return null;
      }

      return From;
    }

    /// <summary>
    /// ロックされていない終点リストを取得
    /// </summary>
    /// <returns>ロックされていない終点リスト</returns>
    private SafetyList<CustomizableLogicInOutControl> GetUnlockedToList()
    {
      SafetyList<CustomizableLogicInOutControl> ret = new SafetyList<CustomizableLogicInOutControl>();

      foreach (CustomizableLogicInOutControl inoutControl in this.ToList)
      {
        if (!inoutControl.IsAncestorLocked)
        {
          ret.Add(inoutControl);
        }
      }

      return ret;
    }
  }
}
