/*
 * Fills parts of an RTM_WAVEINF record from a TRACEDATA_HEAD_RTM trace header that the caller
 * passes in as a pointer. It sets channel kinds for 8 analog and 16 digital slots, and per-channel
 * Y bias, zoom and X bias. The constructor also loads the second row of GRPYDIM.CSV into a string
 * array, and a helper builds a v3 configuration path under a per-kisyu folder. The converter keeps
 * the two pointers it is given and does not release them on dispose.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

using System.IO;

/// <summary>
/// RMT(RT3同様・RTG・RTWではない）データへの変換クラス
/// </summary>
unsafe internal class RMTDataConverter : IDisposable
{
    TRACEDATA_HEAD_RTM* m_stTraceHead;  // トレース内包データ情報構造体（RTM用）
    tagTRC_DATA* m_traceTbl;            // 構造体（トレースファイルデータバッファの構造体）
    string m_v3ConfigFilePath;

    /// <summary>
    /// コンストラクタ―
    /// </summary>
    /// <param name="stTraceHead">トレース内包データ情報構造体（RTM用）型のポインタ（参照）</param>
    /// <param name="traceTbl">構造体（トレースファイルデータバッファの構造体）型のポインタ（参照）</param>
    public RMTDataConverter(TRACEDATA_HEAD_RTM* stTraceHead, tagTRC_DATA* traceTbl)
    {
        this.m_stTraceHead = stTraceHead;
        this.m_traceTbl = traceTbl;
        // GRPYDIM.CSV is read during construction, so the constructor throws the file-reading
        // exception if that file is missing or unreadable.
        GetGrpDimArr();
    }

    #region IDisposable メンバ

    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool freeManagedObjectsAlso)
    {
        if (freeManagedObjectsAlso)
            Destroy();
    }

    private void Destroy()
    {
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    #endregion

    static RMTDataConverter instace = null;

    #region RMTデータ変換（RT3同様）変換

    /// <summary>
    /// RMT変換（トレースヘッダーのチャンネル種別）
    /// </summary>
    unsafe private void ConvertChKind(RTM_WAVEINF waveInfo)
    {
        // チャネル情報エリア
        for (int i = 0; i < (int)m_stTraceHead->nNumOfAnalogCh; ++i)
        {   // アナログ
            // Slots 0–7 are analog and slots 8–23 are digital. For example, 3 analog and 4 digital
            // channels give slots 0–2 = 0, 3–7 = 2, 8–11 = 1 and 12–23 = 2.
            waveInfo.byChKind[i] = 0;
        }
        for (int i = (int)m_stTraceHead->nNumOfAnalogCh; i < 8; ++i)
        {   // 非表示
            waveInfo.byChKind[i] = 2;
        }

        for (int i = 0; i < (int)m_stTraceHead->nNumOfDigitalCh; ++i)
        {
            waveInfo.byChKind[8 + i] = 1; // デジタル
        }
        for (int i = (int)m_stTraceHead->nNumOfDigitalCh; i < 16; ++i)
        {   // 非表示
            waveInfo.byChKind[8 + i] = 2;
        }
    }

    /// <summary>
    /// RMT変換（グラフ位置情報）
    /// </summary>
    unsafe private void ConvertGraphPositionInfo(RTM_WAVEINF waveInfo)
    {
        for (int i = 0; i < (int)m_stTraceHead->nNumOfAnalogCh; ++i)
        {
            waveInfo.stGrpPos.nChYBias[i] = m_stTraceHead->nYVolteOffset16[i];
            waveInfo.stGrpPos.nChZoom[i] = m_stTraceHead->nYVoltZoom[i];
        }
        // This loop is bounded by the wave info's own nNumOfDigitalCh, not the header's count. The
        // logic bias and zoom are read from the header after the analog entries: with 2 analog
        // channels, digital channel 0 reads nYLogicBias[2] and lands in slot 8.
        for (int i = 0; i < waveInfo.nNumOfDigitalCh; ++i)
        {
            waveInfo.stGrpPos.nChYBias[i + 8] =
                m_stTraceHead->nYLogicBias[(int)m_stTraceHead->nNumOfAnalogCh + i];
            waveInfo.stGrpPos.nChZoom[i + 8] =
                m_stTraceHead->nYLogicZoom[(int)m_stTraceHead->nNumOfAnalogCh + i];
        }
        for (int i = 0; i < 24; ++i)
        {
            waveInfo.stGrpPos.nChXBias[i] = 0;
        }
        waveInfo.stGrpPos.byGraphTime = 3;
    }
    #endregion

    /// <summary>
    /// V3Config.csvのパスを取得
    /// </summary>
    /// <returns></returns>
    private void GetV3ConfigFilePath(string kisyu, string fileName)
    {
        string FilePath = Utility.GetApplicationDirectoryPath();
        // For example, an application directory appdir, kisyu X and file a.csv give
        // appdir\X\v3\a.csv. The result is stored in m_v3ConfigFilePath rather than returned.
        m_v3ConfigFilePath = FilePath + "\\" + kisyu + "\\v3\\" + fileName;
        return;
    }


    string[] m_grpDimArr;      // 読み込んだGRPYDIM.CSV用の配列

    /// <summary>
    /// GRPYDIM.CSVの読み込み
    /// </summary>
    void GetGrpDimArr()
    {   // GRPYDIM.CSVを読み込む
        string filePath = Utility.GetApplicationDirectoryPath();
        filePath = filePath + "\\" + "GRPYDIM.CSV";

        string[] wLine = File.ReadAllLines(filePath, Encoding.GetEncoding("Shift_JIS"));
        if (wLine != null)
        {
            // Only the second line (index 1) is used. With fewer than two lines, m_grpDimArr stays
            // null.
            if (wLine.GetLength(0) > 1)
            {
                string[] wData = wLine[1].Split(',');
                m_grpDimArr = wData;
                string ws;
                for (int ch1 = 0; ch1 < m_grpDimArr.GetLength(0); ch1++)
                {
                    ws = "";
                    // Strips "[", "]" and "/div" from every column, so a cell such as [mV/div]
                    // becomes mV.
                    m_grpDimArr[ch1] = m_grpDimArr[ch1].Replace("[", ws).Replace("]", ws).Replace("/div", ws);
                }
            }
        }
    }
}
