/*
 * Reads the EXECUTIONCYCLEDISPLAY ini section into a list of step ranges and returns, for a step
 * number, the execution cycle text to show. Each ReadOneKey call reads the key DisplayDataN and
 * appends the parsed range. The list order therefore follows the order of the calls, and that
 * order decides which of two overlapping ranges wins.
 */
using ALRIRIO.Class;

namespace ALRIRIO
{
  /// <summary>
  /// カスタマイズロジック・演算周期表示設定クラス
  /// </summary>
  public class CustomizableLogicExecutionCycleDisplaySetting : CustomizableLogicCountIni
  {
    public CustomizableLogicExecutionCycleDisplayDataList m_displayDataList = new CustomizableLogicExecutionCycleDisplayDataList();

    private const string SECTION = "EXECUTIONCYCLEDISPLAY";
    private const string KEY_DISPLAY_DATA_FORMAT = "DisplayData{0}";

    /// <summary>
    /// セクション
    /// </summary>
    protected override string Section
    {
      get { return SECTION; }
    }

    /// <summary>
    /// 指定ステップの演算周期を文字列で取得する
    /// </summary>
    /// <param name="nStepNum">ステップ番号</param>
    /// <returns>演算周期</returns>
    public string GetDisplayExecutionCycle(int nStepNum)
    {
      // Falls back to the unknown-cycle resource text when no range contains the step.
      string strDisplayExecutionCycle = CustomizableLogicResources.ExecutionCycle_Unknown;

      CustomizableLogicExecutionCycleDisplayData displayData = this.m_displayDataList.GetDisplayData(nStepNum);
      if (displayData != null)
      {
        // The cycle is shown as a plain decimal number, so a cycle of 2 gives "2".
        strDisplayExecutionCycle = displayData.ExecutionCycle.ToString();
      }

      return strDisplayExecutionCycle;
    }

    /// <summary>
    /// 個々の読み込み処理
    /// </summary>
    /// <param name="reader">リーダー</param>
    /// <param name="nIndex">インデックス</param>
    internal override void ReadOneKey(CIniReadCustom reader, int nIndex)
    {
      CustomizableLogicExecutionCycleDisplayData displayData = new CustomizableLogicExecutionCycleDisplayData(reader.GetIniString(SECTION, string.Format(KEY_DISPLAY_DATA_FORMAT, nIndex)));
      // The entry is appended even when the string was malformed, which adds a 0..0 range with
      // cycle 0.
      this.m_displayDataList.Add(displayData);
    }
  }
}
