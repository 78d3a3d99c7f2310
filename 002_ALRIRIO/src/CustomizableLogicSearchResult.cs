/*
 * Holds one row of a search-all result: its running number, the symbol found and the match text
 * that the symbol's search check produced. ProgramName and JumpToSymbol both accept a null symbol;
 * they return an empty name or do nothing.
 */
using System;

namespace ALRIRIO
{
  /// <summary>
  /// カスタマイズロジック・検索結果クラス
  /// </summary>
  public class CustomizableLogicSearchResult
  {
    private int m_nNo = 0;
    private CustomizableLogicSymbolControl m_symbolControl = null;
    private string m_strResultString = String.Empty;

    /// <summary>
    /// コンストラクタ
    /// </summary>
    /// <param name="nNo">番号</param>
    /// <param name="symbolControl">シンボル</param>
    /// <param name="strResultString">結果</param>
    public CustomizableLogicSearchResult(int nNo, CustomizableLogicSymbolControl symbolControl, string strResultString)
    {
      // The caller assigns the number. SearchAllSymbols numbers its matches from 1 in list order.
      this.m_nNo = nNo;
      this.m_symbolControl = symbolControl;
      this.m_strResultString = strResultString;
    }

    /// <summary>
    /// 番号
    /// </summary>
    public int No
    {
      get
      {
        return m_nNo;
      }
    }

    /// <summary>
    /// プログラム名称
    /// </summary>
    public string ProgramName
    {
      get
      {
        if(m_symbolControl == null)
        {
          return string.Empty;
        }

        return m_symbolControl.ProgramName;
      }
    }

    /// <summary>
    /// 結果
    /// </summary>
    public string ResultString
    {
      get
      {
        return m_strResultString;
      }
    }

    /// <summary>
    /// シンボルへ移動
    /// </summary>
    public void JumpToSymbol()
    {
      if (m_symbolControl != null)
      {
        m_symbolControl.JumpTo();
      }
    }
  }
}
