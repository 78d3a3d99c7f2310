/*
 * Keeps the current search conditions, meaning the text and which fields to search, plus a
 * most-recent-first list of search strings stored in the SEARCH ini section. Read loads MaxRecent
 * and then feeds the Recent entries through AddRecent, which keeps the list free of duplicates and
 * within MaxRecent. Write saves exactly MaxRecent keys and blanks the unused slots. Equals
 * compares the text and all seven flags, and CopyFrom copies the same eight members.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ALRIRIO.Class;

namespace ALRIRIO
{
  /// <summary>
  /// カスタマイズロジック・検索設定クラス
  /// </summary>
  public class CustomizableLogicSearchSetting : ICustomizableLogicSearch
  {
    #region Recent
    /// <summary>
    /// セクション
    /// </summary>
    private const string SECTION = "SEARCH";

    private const string KEY_MAX_RECENT = "MaxRecent";
    private const string KEY_RECENT_FORMAT = "Recent{0}";

    /// <summary>
    /// Recentの最大数
    /// </summary>
    private int m_nMaxRecent;
    /// <summary>
    /// Only Read sets this value, so it is 0 until Read runs.
    /// </summary>
    public int MaxRecent { get { return m_nMaxRecent; } }

    /// <summary>
    /// Recentリスト
    /// </summary>
    private List<string> m_recentList = new List<string>();
    #endregion

    #region ICustomizableLogicSearch
    public string SearchString { get; set; }
    public bool IsSearchStepNo { get; set; }
    public bool IsSearchLogicName { get; set; }
    public bool IsSearchLogicNo { get; set; }
    public bool IsSearchInOutNo { get; set; }
    public bool IsSearchInOutName { get; set; }
    public bool IsSearchLinkNo { get; set; }
    public bool IsSearchComment { get; set; }
    #endregion

    /// <summary>
    /// Recentを取得
    /// </summary>
    /// <returns>Recent配列</returns>
    public string[] GetRecent()
    {
      return m_recentList.ToArray();
    }

    /// <summary>
    /// Recentを上に積む
    /// </summary>
    /// <param name="strString">対象の文字列</param>
    /// <returns>積めたか否か</returns>
    public bool AddRecent(string strString)
    {
      bool ret = false;

      if (!String.IsNullOrEmpty(strString))
      {
        int index = m_recentList.IndexOf(strString);
        // A string already at the top changes nothing and returns false, the same as null or empty
        // input.
        if (index != 0)
        {
          if (index >= 0)
          {
            // An existing entry further down is removed, so it moves to the top instead of
            // appearing twice.
            m_recentList.RemoveAt(index);
          }

          if (m_recentList.Count >= m_nMaxRecent)
          {
            // Trims so the list holds at most MaxRecent entries after the insert. For example,
            // MaxRecent 5 with 5 entries removes index 4 onward, leaving 4, and the insert makes 5
            // again. With MaxRecent 0 or less, the start is clamped to 0 and the list is emptied.
            // The new string is still inserted, so the list then holds one entry.
            m_recentList.RemoveRange(Math.Max(m_nMaxRecent - 1, 0), m_recentList.Count - Math.Max(m_nMaxRecent - 1, 0));
          }

          m_recentList.Insert(0, strString);
          ret = true;
        }
      }

      return ret;
    }

    /// <summary>
    /// Compares member by member. The text uses string equality, so a null text equals only another
    /// null.
    /// </summary>
    public bool Equals(ICustomizableLogicSearch other)
    {
      if (this.SearchString != other.SearchString)
      {
        return false;
      }
      if (this.IsSearchStepNo != other.IsSearchStepNo)
      {
        return false;
      }
      if (this.IsSearchLogicName != other.IsSearchLogicName)
      {
        return false;
      }
      if (this.IsSearchLogicNo != other.IsSearchLogicNo)
      {
        return false;
      }
      if (this.IsSearchInOutNo != other.IsSearchInOutNo)
      {
        return false;
      }
      if (this.IsSearchInOutName != other.IsSearchInOutName)
      {
        return false;
      }
      if (this.IsSearchLinkNo != other.IsSearchLinkNo)
      {
        return false;
      }
      if (this.IsSearchComment != other.IsSearchComment)
      {
        return false;
      }

      return true;
    }
    public void CopyFrom(ICustomizableLogicSearch source)
    {
      this.SearchString = source.SearchString;
      this.IsSearchStepNo = source.IsSearchStepNo;
      this.IsSearchLogicName = source.IsSearchLogicName;
      this.IsSearchLogicNo = source.IsSearchLogicNo;
      this.IsSearchInOutNo = source.IsSearchInOutNo;
      this.IsSearchInOutName = source.IsSearchInOutName;
      this.IsSearchLinkNo = source.IsSearchLinkNo;
      this.IsSearchComment = source.IsSearchComment;
    }
    /// <summary>
    /// Any ICustomizableLogicSearch implementation with the same text and flags counts as equal,
    /// not only this class.
    /// </summary>
    public override bool Equals(object obj)
    {
      base.Equals(obj);

      if (obj is ICustomizableLogicSearch)
      {
        return this.Equals(obj as ICustomizableLogicSearch);
      }

      return false;
    }
    public override int GetHashCode()
    {
      int nHashCode = base.GetHashCode();

      if (this.SearchString != null)
      {
        nHashCode += this.SearchString.GetHashCode();
      }
      nHashCode += this.IsSearchStepNo.GetHashCode();
      nHashCode += this.IsSearchLogicName.GetHashCode();
      nHashCode += this.IsSearchLogicNo.GetHashCode();
      nHashCode += this.IsSearchInOutNo.GetHashCode();
      nHashCode += this.IsSearchInOutName.GetHashCode();
      nHashCode += this.IsSearchLinkNo.GetHashCode();
      nHashCode += this.IsSearchComment.GetHashCode();

      return nHashCode;
    }

    /// <summary>
    /// 読み込み
    /// </summary>
    /// <param name="ini">リーダー</param>
    private void Read(CINIread.cIni ini)
    {
    }

    internal void Read(CIniReadCustom reader)
    {
      // MaxRecent must be loaded before the entries, because AddRecent trims the list to it.
      this.m_nMaxRecent = reader.GetIniInt(SECTION, KEY_MAX_RECENT, 0);

      for (int i = this.m_nMaxRecent - 1; i >= 0; i--)
      {
        // Entries are read from the last to Recent0 and each is pushed to the top, so the newest
        // (Recent0) ends on top as it was written; empty entries are skipped.
        this.AddRecent(reader.GetIniString(SECTION, string.Format(KEY_RECENT_FORMAT, i)));
      }
    }

    internal void Write(CIniReadCustom writer)
    {
      for (int i = 0; i < this.m_nMaxRecent; i++)
      {
        // Slots beyond the list are written empty, so keys left from a longer earlier list are
        // overwritten. Read skips these empty entries.
        writer.SetIniString(SECTION, string.Format(KEY_RECENT_FORMAT, i), (i < m_recentList.Count) ? m_recentList[i] : String.Empty);
      }
    }
  }
}
