/*
 * Indexes the symbols of the loaded logic diagrams for searching and for link navigation. Regist
 * appends each symbol in call order, which becomes the search order. For link input and output
 * symbols, Regist also records the symbol in a link dictionary keyed by tab page and connector.
 * Text searches walk the list and skip symbols under a locked ancestor, while the link methods
 * look up the dictionary. Callers set the Created flag through its property, and Clear resets it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ALRIRIO
{
  /// <summary>
  /// カスタマイズロジック・検索シンボルコレクション
  /// </summary>
  public class CustomizableLogicSearchSymbolCollection
  {
    /// <summary>
    /// 作成済みか
    /// </summary>
    private bool m_bCreated = false;

    /// <summary>
    /// 検索対象のシンボルリスト
    /// </summary>
    private List<CustomizableLogicSymbolControl> m_searchSymbolList = new List<CustomizableLogicSymbolControl>();

    /// <summary>
    /// ソフト入出力のリンク情報
    /// </summary>
    private CustomizableLogicInOutLinkDictionary m_inoutLinkDictionary = new CustomizableLogicInOutLinkDictionary();

    /// <summary>
    /// 作成済みかどうか
    /// </summary>
    public bool Created
    {
      get
      {
        return m_bCreated;
      }
      set
      {
        m_bCreated = value;
      }
    }

    /// <summary>
    /// クリア
    /// </summary>
    public void Clear()
    {
      // The list and the link dictionary are emptied together, so neither keeps symbols the other
      // has dropped.
      m_searchSymbolList.Clear();
      m_inoutLinkDictionary.Clear();

      m_bCreated = false;
    }

    /// <summary>
    /// 登録
    /// </summary>
    /// <param name="tabPage">Tabページ</param>
    /// <param name="symbolControl">シンボル</param>
    public void Regist(CustomizableLogicTabPage tabPage, CustomizableLogicSymbolControl symbolControl)
    {
      if(symbolControl is CustomizableLogicInOutControl)
      {
        // Link symbols are recorded in the dictionary before they join the search list. Other
        // symbols are only added to the list.
        RegistLinkInOut(tabPage, symbolControl as CustomizableLogicInOutControl);
      }

      m_searchSymbolList.Add(symbolControl);
    }

    /// <summary>
    /// シンボル検索(単数)
    /// </summary>
    /// <param name="search">検索条件</param>
    /// <param name="startSymbol">検索を開始するシンボル</param>
    /// <param name="bFindNext">表示順に検索を続けて良いか？true:表示順に検索する false:表示順に逆として検索</param>
    /// <returns>見つかったシンボル</returns>
    public CustomizableLogicSymbolControl SearchSymbol(ICustomizableLogicSearch search, CustomizableLogicSymbolControl startSymbol, bool bFindNext)
    {
      try
      {
        // The scan starts at the element after startSymbol, or before it when searching backward,
        // so the start symbol itself is not matched again.
        int nStartIndex = GetSearchStartIndex(startSymbol, bFindNext);

        string strIgnore = string.Empty;
        int nLoopIdx = nStartIndex;
        // For example, with 5 symbols and the start symbol at index 2, a forward search scans 3
        // and 4 and a backward search scans 1 and then 0. The scan does not wrap around.
        while (bFindNext ? (nLoopIdx < m_searchSymbolList.Count) : (nLoopIdx >= 0))
        {
          // Only whether the symbol matches matters here. The match text returned in the out
          // parameter is not used.
          if (!m_searchSymbolList[nLoopIdx].IsAncestorLocked && m_searchSymbolList[nLoopIdx].IsSeatchTarget(search, out strIgnore))
          {
            return m_searchSymbolList[nLoopIdx];
          }

          nLoopIdx += bFindNext ? 1 : -1;
        }
      }
      catch
      {
      }

      // Reaching the end of the list, or any exception in a symbol's check, ends the search with
      // null.
      return null;
    }

    /// <summary>
    /// シンボル検索(複数)
    /// </summary>
    /// <param name="search">検索条件</param>
    /// <returns>見つかったシンボル</returns>
    public List<CustomizableLogicSearchResult> SearchAllSymbols(ICustomizableLogicSearch search)
    {
      List<CustomizableLogicSearchResult> retList = new List<CustomizableLogicSearchResult>();

      try
      {
        string strResult = String.Empty;
        foreach (CustomizableLogicSymbolControl symbolControl in m_searchSymbolList)
        {
          if (!symbolControl.IsAncestorLocked && symbolControl.IsSeatchTarget(search, out strResult))
          {
            // Matches are numbered 1, 2, 3 and so on in list order. An exception stops the loop
            // but keeps the results found so far.
            retList.Add(new CustomizableLogicSearchResult(retList.Count + 1, symbolControl, strResult));
          }
        }
      }
      catch
      {
      }

      return retList;
    }

    /// <summary>
    /// リンク元入出力を検索
    /// </summary>
    /// <param name="tabPage">Tabページ</param>
    /// <param name="inoutControl">リンク先</param>
    /// <returns>リンク元</returns>
    public CustomizableLogicSymbolControl SearchLinkFrom(CustomizableLogicTabPage tabPage, CustomizableLogicInOutControl inoutControl)
    {
      CustomizableLogicSymbolControl retSymbol = null;

      try
      {
        // Only controls that support a link source are looked up. All others give null.
        if (inoutControl.IsSupportLinkFrom)
        {
          CustomizableLogicInOutLinkValue value = m_inoutLinkDictionary.Get(tabPage, inoutControl);
          if (value != null)
          {
            // Null when no output is registered for this key or when its ancestor is locked.
            retSymbol = value.GetUnlockedFrom();
          }
        }
      }
      catch
      {
      }

      return retSymbol;
    }

    /// <summary>
    /// リンク先入出力を検索
    /// </summary>
    /// <param name="tabPage">Tabページ</param>
    /// <param name="inoutControl">先祖がリンク先</param>
    /// <returns>入出力</returns>
    public CustomizableLogicSymbolControl SearchLinkTo(CustomizableLogicTabPage tabPage, CustomizableLogicInOutControl inoutControl)
    {
      CustomizableLogicSymbolControl retSymbol = null;

      try
      {
        if (inoutControl.IsSupportLinkTo)
        {
          CustomizableLogicInOutLinkValue value = m_inoutLinkDictionary.Get(tabPage, inoutControl);
          if (value != null)
          {
            // From an input, moves to the next unlocked input on the same link and wraps at the
            // end. From an output, goes to the first unlocked input. Any other InOuts value leaves
            // null.
            switch (inoutControl.InOut)
            {
            case CustomizableLogicInOutControl.InOuts.Input:
              retSymbol = value.GetNextTo(inoutControl);
              break;
            case CustomizableLogicInOutControl.InOuts.Output:
              retSymbol = value.GetNextTo(null);
              break;
            }
          }
        }
      }
      catch
      {
      }

      return retSymbol;
    }

    /// <summary>
    /// 出力シンボルを検索
    /// </summary>
    /// <returns>出力シンボル</returns>
    public List<CustomizableLogicInOutControl> SearchOutSymbols()
    {
      List<CustomizableLogicInOutControl> retList = new List<CustomizableLogicInOutControl>();

      try
      {
        foreach (CustomizableLogicSymbolControl symbolControl in m_searchSymbolList)
        {
          if (symbolControl is CustomizableLogicInOutControl)
          {
            CustomizableLogicInOutControl inoutControl = symbolControl as CustomizableLogicInOutControl;
            // Lock state is not checked here, unlike in the text searches.
            if (inoutControl.SymbolDetailType == CustomizableLogicInOutControl.SymbolDetailTypes.Out)
            {
              retList.Add(inoutControl);
            }
          }
        }
      }
      catch
      {
      }

      return retList;
    }

    /// <summary>
    /// ソフト入出力のリンク情報を登録
    /// </summary>
    /// <param name="tabPage">Tabページ</param>
    /// <param name="inoutControl">入出力</param>
    private void RegistLinkInOut(CustomizableLogicTabPage tabPage, CustomizableLogicInOutControl inoutControl)
    {
      // Inputs are appended as ends of the link. An output becomes its start and replaces any
      // earlier output with the same key.
      switch (inoutControl.SymbolDetailType)
      {
      case CustomizableLogicInOutControl.SymbolDetailTypes.LinkProgramIn:
      case CustomizableLogicInOutControl.SymbolDetailTypes.LinkFbIn:
        {
          CustomizableLogicInOutLinkValue linkValue = m_inoutLinkDictionary.GetOrCreate(tabPage, inoutControl);
          linkValue.AddTo(inoutControl);
        }
        break;
      case CustomizableLogicInOutControl.SymbolDetailTypes.LinkProgramOut:
      case CustomizableLogicInOutControl.SymbolDetailTypes.LinkFbOut:
        {
          CustomizableLogicInOutLinkValue linkValue = m_inoutLinkDictionary.GetOrCreate(tabPage, inoutControl);
          linkValue.From = inoutControl;
        }
        break;
      }
    }

    /// <summary>
    /// 検索開始のインデックスを取得
    /// </summary>
    /// <param name="startSymbol">検索を開始するシンボル</param>
    /// <param name="bFindNext">表示順に検索を続けて良いか？</param>
    /// <returns>検索開始インデックス</returns>
    private int GetSearchStartIndex(CustomizableLogicSymbolControl startSymbol, bool bFindNext)
    {
      int nRet = -1;

      if (startSymbol == null)
      {
        // Without a start symbol, the scan covers the whole list from the end that matches the
        // direction. For an empty list, a backward search gives -1.
        nRet = bFindNext ? 0 : m_searchSymbolList.Count - 1;
      }
      else
      {
        // A forward search uses the first occurrence and a backward search the last, in case a
        // symbol was registered twice.
        int nStartIndex = bFindNext ? m_searchSymbolList.IndexOf(startSymbol) : m_searchSymbolList.LastIndexOf(startSymbol);
        if (nStartIndex >= 0)
        {
          nStartIndex += bFindNext ? 1 : -1;
          // Stepping past either end, or a start symbol that is not in the list, leaves -1, and
          // the search then yields null.
          if (nStartIndex >= 0 && nStartIndex < m_searchSymbolList.Count)
          {
            nRet = nStartIndex;
          }
        }
      }

      return nRet;
    }
  }
}
