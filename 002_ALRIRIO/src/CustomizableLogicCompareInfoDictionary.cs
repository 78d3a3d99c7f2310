/*
 * Keeps comparison entries keyed by function code string. SetCompareFunctionCode rebuilds the set
 * from a function-code collection and keeps only the codes that the initial dictionary accepts.
 * CreateReadFunctionCodeList turns the keys into a list of codes to read. SetSourceInfo and
 * SetDestinationInfo route the values read to matching entries and ignore any code that is not a
 * key.
 */
using System.Collections.Generic;
using ALRIRIO.Class;

namespace ALRIRIO
{
  /// <summary>
  /// カスタマイズロジック・比較情報辞書クラス
  /// </summary>
  public class CustomizableLogicCompareInfoDictionary : Dictionary<string, CustomizableLogicCompareInfo>
  {
    /// <summary>
    /// 比較対象ファンクションコードを設定
    /// </summary>
    /// <param name="funcCodeCollection">ファンクションコードコレクション</param>
    /// <param name="initialDictionary">比較対象の頭文字</param>
    public void SetCompareFunctionCode(CustomizableLogicWrapFuncCodeCollection funcCodeCollection, CustomizableLogicCompareFunctionCodeDictionary initialDictionary)
    {
      // This call binds to Dictionary.Clear. On a comparison result object it does not reach the
      // derived new Clear, so that class's times and names are not reset here.
      Clear();

      foreach (CustomizableLogicWrapFuncCode funcCode in funcCodeCollection.getFuncCodes())
      {
        if (initialDictionary.IsCompareTarget(funcCode.getCode()))
        {
          // Uses indexer assignment, so a duplicate code replaces the earlier entry instead of
          // throwing.
          this[funcCode.getCode()] = new CustomizableLogicCompareInfo(funcCode.getCode(), funcCode.getDataFormat(), funcCode.getDefaltValue());
        }
      }
    }

    /// <summary>
    /// 比較対象ファンクションコード一覧を生成
    /// </summary>
    /// <returns>比較対象ファンクションコード一覧</returns>
    public PrdParaMonFuncList CreateReadFunctionCodeList()
    {
      PrdParaMonFuncList funcCodeList = new PrdParaMonFuncList();

      // The codes follow the order in which the dictionary enumerates its keys.
      foreach (string strFuncCode in Keys)
      {
        ((List<PrdParaFuncCode>)funcCodeList).Add(new PrdParaFuncCode(strFuncCode));
      }

      return funcCodeList;
    }

    /// <summary>
    /// 比較元情報更新
    /// </summary>
    /// <param name="funcCode">ファンクションコード</param>
    /// <param name="symbol">表示シンボル</param>
    public void SetSourceInfo(PrdParaFuncCode funcCode, CustomizableLogicSymbolControl symbol)
    {
      // Codes that were read but not selected for comparison are skipped silently.
      if (ContainsKey(funcCode.FuncCode))
      {
        this[funcCode.FuncCode].SetSourceInfo(funcCode.Value, symbol);
      }
    }

    /// <summary>
    /// 比較先情報更新
    /// </summary>
    /// <param name="funcCode">ファンクションコード</param>
    public void SetDestinationInfo(PrdParaFuncCode funcCode)
    {
      if (ContainsKey(funcCode.FuncCode))
      {
        this[funcCode.FuncCode].SetDestinationInfo(funcCode.Value);
      }
    }
  }
}
