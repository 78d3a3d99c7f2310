/*
 * Reads the COMPARE ini section into a dictionary of comparison initials. Each ReadOneKey call
 * reads the key for its index, parses the value into a comparison function-code entry and stores
 * it under that entry's initial. SetCompareFunctionCode in the comparison dictionary later uses
 * the result to choose which codes to compare.
 */
using ALRIRIO.Class;

namespace ALRIRIO
{
  /// <summary>
  /// カスタマイズロジック・比較設定クラス
  /// </summary>
  public class CustomizableLogicCompareSetting : CustomizableLogicCountIni
  {
    private const string SECTION = "COMPARE";
    /// <summary>
    /// Pattern for the indexed keys: index 0 gives Initial0 and index 3 gives Initial3.
    /// </summary>
    private const string KEY_INITIAL_FORMAT = "Initial{0}";

    public CustomizableLogicCompareFunctionCodeDictionary m_initialDictionary = new CustomizableLogicCompareFunctionCodeDictionary();

    /// <summary>
    /// 頭文字辞書
    /// </summary>
    public CustomizableLogicCompareFunctionCodeDictionary InitialDictionary
    {
      get
      {
        return m_initialDictionary;
      }
    }

    /// <summary>
    /// セクション
    /// </summary>
    protected override string Section
    {
      get
      {
        return SECTION;
      }
    }

    /// <summary>
    /// 個々の読み込み処理
    /// </summary>
    /// <param name="reader">リーダー</param>
    /// <param name="nIndex">インデックス</param>
    internal override void ReadOneKey(CIniReadCustom reader, int nIndex)
    {
      CustomizableLogicCompareFunctionCode funcCode = new CustomizableLogicCompareFunctionCode(reader.GetIniString(SECTION, string.Format(KEY_INITIAL_FORMAT, nIndex)));
      // The entry is keyed by the initial parsed from the value, not by the index.
      m_initialDictionary.add(funcCode.Initial, funcCode);
    }
  }
}
