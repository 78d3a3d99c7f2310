/*
 * Collects a whole comparison run: the entries for each function code from the base dictionary,
 * plus names, model (kisyu) info, the target kind and start and end times. DateTime.MinValue and
 * MaxValue serve as "not started" and "not ended" marks. IsFinished and ExexuteMiliseconds need
 * both CompareStart and CompareEnd to have run since the last Clear. Entry differences count only
 * when both kisyu are set and equal. Otherwise the result reports the model mismatch, and Save
 * writes no data rows.
 */
using System;
using System.IO;
using CommonParts;

namespace ALRIRIO
{
  /// <summary>
  /// 比較結果クラス
  /// </summary>
public class CustomizableLogicCompareResult : CustomizableLogicCompareInfoDictionary
  {
    private const string SEPARATOR = ",";

    /// <summary>
    /// MinValue means not started and MaxValue means not ended. IsFinished tests both, and Clear
    /// restores both.
    /// </summary>
    private DateTime m_dtCompareStart = DateTime.MinValue;
    private DateTime m_dtCompareEnd = DateTime.MaxValue;

    private CustomizableLogicDef.CompareTargets m_eTarget;

    private string m_strSourceName = String.Empty;
    private CustomizableLogicKisyuInfo m_sourceKisyu;

    private string m_strDestinationName = String.Empty;
    private CustomizableLogicKisyuInfo m_destinationKisyu;

    /// <summary>
    /// 比較種別
    /// </summary>
    public CustomizableLogicDef.CompareTargets Target
    {
      get
      {
        return m_eTarget;
      }
      set
      {
        m_eTarget = value;
      }
    }

    /// <summary>
    /// 比較元名称
    /// </summary>
    public string SourceName
    {
      get
      {
        return m_strSourceName;
      }
      set
      {
        m_strSourceName = value;
      }
    }

    /// <summary>
    /// 比較元機種情報
    /// </summary>
    public CustomizableLogicKisyuInfo SourceKisyu
    {
      get
      {
        return m_sourceKisyu;
      }
      set
      {
        m_sourceKisyu = value;
      }
    }

    /// <summary>
    /// 比較元機種名称
    /// </summary>
    public string SourceKisyuName
    {
      get
      {
        if (m_sourceKisyu == null)
        {
          return String.Empty;
        }

        // Returns an empty string when no kisyu is set, so the display formats still work before
        // kisyu info arrives.
        return m_sourceKisyu.GetKisyuName();
      }
    }

    /// <summary>
    /// 表示用比較元名称
    /// </summary>
    public string DisplaySourceName
    {
      get
      {
        // The format string receives the source name as argument 0 and the kisyu name as argument
        // 1.
        return String.Format(CustomizableLogicResources.Compare_TargetName_Format, m_strSourceName, SourceKisyuName);
      }
    }

    /// <summary>
    /// 比較先名称
    /// </summary>
    public string DestinationName
    {
      get
      {
        return m_strDestinationName;
      }
      set
      {
        m_strDestinationName = value;
      }
    }

    /// <summary>
    /// 比較先機種情報
    /// </summary>
    public CustomizableLogicKisyuInfo DestinationKisyu
    {
      get
      {
        return m_destinationKisyu;
      }
      set
      {
        m_destinationKisyu = value;
      }
    }

    /// <summary>
    /// 比較先機種名称
    /// </summary>
    public string DestinationKisyuName
    {
      get
      {
        if (m_destinationKisyu == null)
        {
          return String.Empty;
        }

        return m_destinationKisyu.GetKisyuName();
      }
    }

    /// <summary>
    /// 表示用比較先名称
    /// </summary>
    public string DisplayDestinationName
    {
      get
      {
        // Returns the destination name alone. Unlike DisplaySourceName, no kisyu name is added
        // here.
        return m_strDestinationName;
      }
    }

    /// <summary>
    /// 比較終了したか
    /// </summary>
    public bool IsFinished
    {
      get
      {
        // Both marks must have been replaced, meaning CompareStart and CompareEnd were both called
        // since the last Clear.
        return (m_dtCompareStart > DateTime.MinValue && m_dtCompareEnd < DateTime.MaxValue);
      }
    }

    /// <summary>
    /// インバータ機種一致したか
    /// </summary>
    public bool IsMatchInverterKisyu
    {
      get
      {
        // False if either kisyu is null. Otherwise the kisyu's own Equals decides.
        return (m_sourceKisyu != null && m_destinationKisyu != null && m_sourceKisyu.Equals(m_destinationKisyu));
      }
    }

    /// <summary>
    /// 差異があるか
    /// </summary>
    public bool IsDifference
    {
      get
      {
        // A kisyu mismatch counts as a difference on its own. In that case GetDifferenceList is
        // empty, so the count test only matters when the kisyu match.
        return (!IsMatchInverterKisyu || GetDifferenceList().Count > 0);
      }
    }

    /// <summary>
    /// 比較開始日時
    /// </summary>
    public DateTime StartDateTime
    {
      get
      {
        return m_dtCompareStart;
      }
    }

    /// <summary>
    /// 実行時間(ミリ秒)
    /// </summary>
    public long ExexuteMiliseconds
    {
      get
      {
        if (!IsFinished)
        {
          return 0;
        }

        // The cast truncates fractions. For example, a start of 10:00:00.000 and an end of
        // 10:00:01.250 give 1250.
        return (long)((m_dtCompareEnd - m_dtCompareStart).TotalMilliseconds);
      }
    }

    /// <summary>
    /// 表示用比較開始日時
    /// </summary>
    public string DisplayStartDateTime
    {
      get
      {
        return m_dtCompareStart.ToString(CustomizableLogicResources.Output_TimeFormat_LogTime);
      }
    }

    /// <summary>
    /// 表示用結果
    /// </summary>
    public string DisplayResult
    {
      get
      {
        string strDisplayResult = String.Empty;

        if (IsMatchInverterKisyu)
        {
          CustomizableLogicCompareInfoList differenceList = GetDifferenceList();

          // 差異数で結果を変更
          switch (differenceList.Count)
          {
          case 0:
            strDisplayResult = CustomizableLogicResources.Compare_ResultEqual;
            break;
          case 1:
            strDisplayResult = String.Format(CustomizableLogicResources.Compare_ResultDeference_One_Format, differenceList.Count);
            break;
          default:
            strDisplayResult = String.Format(CustomizableLogicResources.Compare_ResultDeference_Any_Format, differenceList.Count);
            break;
          }
        }
        else
        {
          // Shown whenever the kisyu do not match, whatever the entries hold.
          strDisplayResult = String.Format(Properties.Resources.WarnMsg_DifferentInvModel);
        }

        return strDisplayResult;
      }
    }

    /// <summary>
    /// クリア
    /// </summary>
    public new void Clear()
    {
      // 比較結果表示をクリア
      foreach (CustomizableLogicCompareInfo compareInfo in this.Values)
      {
        // Symbols must be unmarked before base.Clear drops the entries. Otherwise their difference
        // marks would stay with no entry left to reset them.
        if (compareInfo.SourceSymbol != null)
        {
          compareInfo.SourceSymbol.CompareDifference = false;
        }
      }

      base.Clear();

      // These assignments return the object to the unfinished, unnamed state that IsFinished and
      // the display names depend on.
      m_dtCompareStart = DateTime.MinValue;
      m_dtCompareEnd = DateTime.MaxValue;

      m_strSourceName = String.Empty;
      m_strDestinationName = String.Empty;
      m_sourceKisyu = null;
      m_destinationKisyu = null;
    }

    /// <summary>
    /// 比較開始
    /// </summary>
    /// <param name="logger">ログ出力</param>
    public void CompareStart(ICustomizableLogicLogger logger)
    {
      // The log line uses the names as they are at this moment, so assign SourceName and
      // DestinationName before calling.
      m_dtCompareStart = DateTime.Now;

      logger.LogWriter(String.Format(CustomizableLogicResources.Compare_Start_Format, m_dtCompareStart.ToString(CustomizableLogicResources.Output_TimeFormat_LogTime), m_strSourceName, m_strDestinationName), CustomizableLogicLog.LogTypes.SIMPLE, 0);
    }

    /// <summary>
    /// 比較終了
    /// </summary>
    /// <param name="logger">ログ出力</param>
    public void CompareEnd(ICustomizableLogicLogger logger)
    {
      // The end time is set before logging, so DisplayResult and ExexuteMiliseconds see a finished
      // run.
      m_dtCompareEnd = DateTime.Now;

      logger.LogWriter(DisplayResult, CustomizableLogicLog.LogTypes.SIMPLE, 0);
      logger.LogWriter(String.Format(CustomizableLogicResources.Compare_ExecuteTime_Format, ExexuteMiliseconds), CustomizableLogicLog.LogTypes.SIMPLE, 0);
    }

    /// <summary>
    /// 比較進捗
    /// </summary>
    /// <param name="logger">ログ出力</param>
    /// <param name="compareInfo">比較情報</param>
    public void CompareProgress(ICustomizableLogicLogger logger, CustomizableLogicCompareInfo compareInfo)
    {
      string strTarget = String.Empty;
      // The Keypad target is shown with a resource text. Any other target is shown by its enum
      // name.
      if (this.Target == CustomizableLogicDef.CompareTargets.Keypad)
      {
        strTarget = CustomizableLogicResources.Compare_TP;
      }
      else
      {
        strTarget = this.Target.ToString();
      }

      if (compareInfo.IsDifference)
      {
        // A difference is logged at SIMPLE level, and the source symbol is marked. An equal entry
        // is logged only at DETAIL level, with 1 as the last argument instead of 0.
        logger.LogWriter(String.Format(CustomizableLogicResources.Compare_Difference_Format, compareInfo.FunctionCode, this.SourceName, compareInfo.SourceDisplayValue, strTarget, compareInfo.DestinationDisplayValue), CustomizableLogicLog.LogTypes.SIMPLE, 0);
        if (compareInfo.SourceSymbol != null)
        {
          compareInfo.SourceSymbol.CompareDifference = true;
        }
      }
      else
      {
        logger.LogWriter(String.Format(CustomizableLogicResources.Compare_Equal_Format, compareInfo.FunctionCode, this.SourceName, compareInfo.SourceDisplayValue, strTarget, compareInfo.DestinationDisplayValue), CustomizableLogicLog.LogTypes.DETAIL, 1);
      }
    }

    /// <summary>
    /// 差異リストを取得
    /// </summary>
    /// <returns>差異リスト</returns>
    public CustomizableLogicCompareInfoList GetDifferenceList()
    {
      CustomizableLogicCompareInfoList retList = new CustomizableLogicCompareInfoList();

      // The list stays empty when the kisyu do not match, so no entry difference is reported or
      // saved for a model mismatch.
      if (this.IsMatchInverterKisyu)
      {
        foreach (CustomizableLogicCompareInfo info in this.Values)
        {
          if (info.IsDifference)
          {
            retList.Add(info);
          }
        }
      }

      return retList;
    }

    /// <summary>
    /// 保存
    /// </summary>
    /// <param name="strFilePath">ファイルパス</param>
    /// <returns>結果</returns>
    public bool Save(string strFilePath)
    {
      bool bRet = false;

      try
      {
        // Overwrites any existing file (append is false) and writes Shift-JIS text.
        using (StreamWriter writer = new StreamWriter(strFilePath, false, CommonFunc.Encoding_ShiftJIS))
        {
          WriteHeader(writer);
          // A blank line separates the four header rows from the data table.
          writer.WriteLine();
          WriteData(writer);

          bRet = true;
        }
      }
      catch (Exception)
      {
      }

      // Returns false on any exception, and true only when all three write steps finished without
      // one.
      return bRet;
    }

    /// <summary>
    /// ヘッダ書き込み
    /// </summary>
    /// <param name="writer">書き込み</param>
    private void WriteHeader(TextWriter writer)
    {
      // Each header row is a label and a value joined by a comma.
      writer.WriteLine(string.Join(SEPARATOR, CustomizableLogicResources.CompareResultFile_Header_DateTime, this.DisplayStartDateTime));
      writer.WriteLine(string.Join(SEPARATOR, CustomizableLogicResources.CompareResultFile_Header_Source, this.DisplaySourceName));
      writer.WriteLine(string.Join(SEPARATOR, CustomizableLogicResources.CompareResultFile_Header_Destination, this.DisplayDestinationName));
      writer.WriteLine(string.Join(SEPARATOR, CustomizableLogicResources.CompareResultFile_Header_Result, this.DisplayResult));
    }

    /// <summary>
    /// データ書き込み
    /// </summary>
    /// <param name="writer">書き込み</param>
    private void WriteData(TextWriter writer)
    {
      writer.WriteLine(string.Join(SEPARATOR, CustomizableLogicResources.CompareResultFile_Column_FuncCode, CustomizableLogicResources.CompareResultFile_Column_Source, CustomizableLogicResources.CompareResultFile_Column_Destination));

      // Writes only the differing entries, in dictionary order. With a kisyu mismatch, only the
      // column header row is written.
      CustomizableLogicCompareInfoList diffList = this.GetDifferenceList();
      foreach (CustomizableLogicCompareInfo compareInfo in diffList)
      {
        writer.WriteLine(string.Join(SEPARATOR, compareInfo.FunctionCode, compareInfo.SourceDisplayValue, compareInfo.DestinationDisplayValue));
      }
    }
  }
}
