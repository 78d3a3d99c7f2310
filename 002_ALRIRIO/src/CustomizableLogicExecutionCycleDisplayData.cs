/*
 * Parses one ini value of the form min,max,cycle into an inclusive range of step numbers and its
 * execution cycle. The list type returns the first entry whose range contains a given step. A
 * value that does not split into exactly three parts gives the range 0..0 with cycle 0.
 */
using System;
using System.Collections.Generic;

namespace ALRIRIO
{
  /// <summary>
  /// カスタマイズロジック・演算周期表示データクラス
  /// </summary>
  public class CustomizableLogicExecutionCycleDisplayData
  {
    private const char SEPARATOR = ',';
    private const int ARRAY_NUM = 3;

    private int m_nStepNumMin;
    private int m_nStepNumMax;
    private uint m_unExecutionCycle;

    /// <summary>
    /// コンストラクタ
    /// </summary>
    /// <param name="strIni">iniの文字列</param>
    public CustomizableLogicExecutionCycleDisplayData(string strIni)
    {
      SetDisplayData(strIni);
    }

    /// <summary>
    /// 演算周期
    /// </summary>
    public uint ExecutionCycle
    {
      get { return m_unExecutionCycle; }
    }

    /// <summary>
    /// 表示データ設定
    /// </summary>
    /// <param name="strIni">iniの文字列</param>
    public void SetDisplayData(string strIni)
    {
      // The fields are reset first, so a malformed string never keeps values from an earlier call.
      string[] array = strIni.Split(SEPARATOR);
      this.m_nStepNumMin = 0;
      this.m_nStepNumMax = 0;
      this.m_unExecutionCycle = 0;
      // For example, "1,100,2" gives min 1, max 100 and cycle 2. "1,100" or "1,100,2,3" leaves
      // everything at zero, so only step 0 matches, with cycle 0.
      if (array.Length == ARRAY_NUM)
      {
        int nArrayIdx = 0;
        this.m_nStepNumMin = ConversionFunc.toInt(array[nArrayIdx++], 0);
        this.m_nStepNumMax = ConversionFunc.toInt(array[nArrayIdx++], 0);
        this.m_unExecutionCycle = ConversionFunc.parse<uint>(array[nArrayIdx++], 0);
      }
    }

    /// <summary>
    /// 指定したステップ番号を含むかどうか
    /// </summary>
    /// <param name="nStepNum">ステップ番号</param>
    /// <returns>含む場合、true</returns>
    public bool Contains(int nStepNum)
    {
      // Both bounds are inclusive. If min exceeds max, no step matches.
      if ((nStepNum >= this.m_nStepNumMin) && (nStepNum <= this.m_nStepNumMax))
      {
        return true;
      }

      return false;
    }
  }

  /// <summary>
  /// カスタマイズロジック・演算周期表示データリストクラス
  /// </summary>
  public class CustomizableLogicExecutionCycleDisplayDataList : List<CustomizableLogicExecutionCycleDisplayData>
  {
    /// <summary>
    /// 指定したステップ番号の表示データを取得する
    /// </summary>
    /// <param name="nStepNum">ステップ番号</param>
    /// <returns>取得できない場合、null</returns>
    public CustomizableLogicExecutionCycleDisplayData GetDisplayData(int nStepNum)
    {
      // When ranges overlap, the first match in list order wins. Returns null when no range
      // contains the step.
      foreach (CustomizableLogicExecutionCycleDisplayData displayData in this)
      {
        if (displayData.Contains(nStepNum))
        {
          return displayData;
        }
      }
      return null;
    }
  }
}
