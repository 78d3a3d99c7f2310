/*
 * Wraps an unmanaged tagGGT_DATA structure, allocated in the constructor, whose fields hold the
 * addresses of 16 equal-sized channel byte buffers as int. Callers must use this order: construct,
 * then CreateBuffer(size), which allocates the buffers and records size in nMaxSize, then SetData,
 * which unpacks samples through Module1.SeparateBits and sets the count and index range. The
 * Reference properties read the stored addresses and counts back. Unlike the digital data wrapper,
 * there are no view buffers, and the capacity lives in the structure rather than in a managed
 * field. Dispose frees the buffers first and the structure last.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;

/// <summary>
/// アナログレコード構造体（GW_TRACE_DATA）使用クラス
/// </summary>
unsafe public class WrapTraceDigitalGritchArea : IDisposable
{
    /// <summary>
    /// This structure is allocated in the constructor and freed in Close. Its pCh*Buffer fields
    /// hold buffer addresses as int, and DeleteBuffer treats a zero field as "no buffer".
    /// </summary>
    tagGGT_DATA* data;          // アナログレコード構造体（GW_TRACE_DATA）

    /// <summary>
    /// デストラクタ
    /// </summary>
    private void Destroy()
    {
        // This is the path taken by Dispose(true). It only forwards to Close.
        Close();  // 閉じるを呼ぶ
    }

    /// <summary>
    /// 閉じる
    /// </summary>
    private void Close()
    {
        // バッファ開放
        if (data != null)
            DeleteBuffer();

        // 参照先の開放
        tagGGT_DATA* to = data;
        // The buffers are released before the structure, because their addresses are stored inside
        // it.
        if (to != null)
        {   // 少しでも素早い処理のため直接ポインタを指定する
            // 90 is the same value the constructor passes to dra for this structure, so the two
            // calls stay paired.
            FileLoadLib.memend.delete((void*)(to), 90);
            // Setting data to null makes a later Dispose skip both DeleteBuffer and this delete
            // call.
            data = null;
        }
    }

    /// <summary>
    /// 構造体の参照先を取得
    /// </summary>
    /// <returns></returns>
    public tagGGT_DATA* GetReference()
    {
        // Returns the raw structure pointer, which stays owned by this object. After Dispose this
        // returns null.
        return data;
    }

    /// <summary>
    /// バッファの作成
    /// </summary>
    /// <param name="size"></param>
    public void CreateBuffer(int size)
    {
        // バッファ開放
        DeleteBuffer();

        // バッファ確保
        //アナログレコード情報バッファCh1
        byte* pCh1Buffer = (byte*)FileLoadLib.memend.dra((uint)(size));
        // The DeleteBuffer call at the top releases buffers from any earlier CreateBuffer, so
        // calling it again replaces the 16 buffers rather than adding more. Each address is
        // narrowed to int to fit the structure field.
        data->pCh1Buffer = (int)pCh1Buffer;
        //アナログレコード情報バッファCh2
        byte* pCh2Buffer = (byte*)FileLoadLib.memend.dra((uint)(size));
        data->pCh2Buffer = (int)pCh2Buffer;
        //アナログレコード情報バッファCh3
        byte* pCh3Buffer = (byte*)FileLoadLib.memend.dra((uint)(size));
        data->pCh3Buffer = (int)pCh3Buffer;
        //アナログレコード情報バッファCh4
        byte* pCh4Buffer = (byte*)FileLoadLib.memend.dra((uint)(size));
        data->pCh4Buffer = (int)pCh4Buffer;
        //アナログレコード情報バッファCh5
        byte* pCh5Buffer = (byte*)FileLoadLib.memend.dra((uint)(size));
        data->pCh5Buffer = (int)pCh5Buffer;
        //アナログレコード情報バッファCh6
        byte* pCh6Buffer = (byte*)FileLoadLib.memend.dra((uint)(size));
        data->pCh6Buffer = (int)pCh6Buffer;
        //アナログレコード情報バッファCh7
        byte* pCh7Buffer = (byte*)FileLoadLib.memend.dra((uint)(size));
        data->pCh7Buffer = (int)pCh7Buffer;
        //アナログレコード情報バッファCh8
        byte* pCh8Buffer = (byte*)FileLoadLib.memend.dra((uint)(size));
        data->pCh8Buffer = (int)pCh8Buffer;
        //アナログレコード情報バッファCh9
        byte* pCh9Buffer = (byte*)FileLoadLib.memend.dra((uint)(size));
        data->pCh9Buffer = (int)pCh9Buffer;
        //アナログレコード情報バッファCh10
        byte* pCh10Buffer = (byte*)FileLoadLib.memend.dra((uint)(size));
        data->pCh10Buffer = (int)pCh10Buffer;
        //アナログレコード情報バッファCh11
        byte* pCh11Buffer = (byte*)FileLoadLib.memend.dra((uint)(size));
        data->pCh11Buffer = (int)pCh11Buffer;
        //アナログレコード情報バッファCh12
        byte* pCh12Buffer = (byte*)FileLoadLib.memend.dra((uint)(size));
        data->pCh12Buffer = (int)pCh12Buffer;
        //アナログレコード情報バッファCh13
        byte* pCh13Buffer = (byte*)FileLoadLib.memend.dra((uint)(size));
        data->pCh13Buffer = (int)pCh13Buffer;
        //アナログレコード情報バッファCh14
        byte* pCh14Buffer = (byte*)FileLoadLib.memend.dra((uint)(size));
        data->pCh14Buffer = (int)pCh14Buffer;
        //アナログレコード情報バッファCh15
        byte* pCh15Buffer = (byte*)FileLoadLib.memend.dra((uint)(size));
        data->pCh15Buffer = (int)pCh15Buffer;
        //アナログレコード情報バッファCh16
        byte* pCh16Buffer = (byte*)FileLoadLib.memend.dra((uint)(size));
        data->pCh16Buffer = (int)pCh16Buffer;
        // The capacity is written into the structure here, not into a managed field. SetData
        // passes nMaxSize to SeparateBits, so CreateBuffer must run before SetData.
        data->nMaxSize = size;
    }

    /// <summary>
    /// バッファの破棄
    /// </summary>
    public void DeleteBuffer()
    {   // delete関連は直接呼ぶ
        //アナログレコード情報バッファCh1
        uint pCh1Buffer = (uint)(data->pCh1Buffer);
        // A zero address is skipped, and each freed field is reset to 0, so repeated calls never
        // release the same buffer twice.
        if (pCh1Buffer != 0)
        {
            FileLoadLib.memend.dpk(pCh1Buffer);
            data->pCh1Buffer = 0;
        }

        //アナログレコード情報バッファCh2
        uint pCh2Buffer = (uint)(data->pCh2Buffer);
        if (pCh2Buffer != 0)
        {
            FileLoadLib.memend.dpk(pCh2Buffer);
            data->pCh2Buffer = 0;
        }

        //アナログレコード情報バッファCh3
        uint pCh3Buffer = (uint)(data->pCh3Buffer);
        if (pCh3Buffer != 0)
        {
            FileLoadLib.memend.dpk(pCh3Buffer);
            data->pCh3Buffer = 0;
        }

        //アナログレコード情報バッファCh4
        uint pCh4Buffer = (uint)(data->pCh4Buffer);
        if (pCh4Buffer != 0)
        {
            FileLoadLib.memend.dpk(pCh4Buffer);
            data->pCh4Buffer = 0;
        }

        //アナログレコード情報バッファCh5
        uint pCh5Buffer = (uint)(data->pCh5Buffer);
        if (pCh5Buffer != 0)
        {
            FileLoadLib.memend.dpk(pCh5Buffer);
            data->pCh5Buffer = 0;
        }

        //アナログレコード情報バッファCh6
        uint pCh6Buffer = (uint)(data->pCh6Buffer);
        if (pCh6Buffer != 0)
        {
            FileLoadLib.memend.dpk(pCh6Buffer);
            data->pCh6Buffer = 0;
        }

        //アナログレコード情報バッファCh7
        uint pCh7Buffer = (uint)(data->pCh7Buffer);
        if (pCh7Buffer != 0)
        {
            FileLoadLib.memend.dpk(pCh7Buffer);
            data->pCh7Buffer = 0;
        }

        //アナログレコード情報バッファCh8
        uint pCh8Buffer = (uint)(data->pCh8Buffer);
        if (pCh8Buffer != 0)
        {
            FileLoadLib.memend.dpk(pCh8Buffer);
            data->pCh8Buffer = 0;
        }

        //アナログレコード情報バッファCh9
        uint pCh9Buffer = (uint)(data->pCh9Buffer);
        if (pCh9Buffer != 0)
        {
            FileLoadLib.memend.dpk(pCh9Buffer);
            data->pCh9Buffer = 0;
        }

        //アナログレコード情報バッファCh10
        uint pCh10Buffer = (uint)(data->pCh10Buffer);
        if (pCh10Buffer != 0)
        {
            FileLoadLib.memend.dpk(pCh10Buffer);
            data->pCh10Buffer = 0;
        }

        //アナログレコード情報バッファCh11
        uint pCh11Buffer = (uint)(data->pCh11Buffer);
        if (pCh11Buffer != 0)
        {
            FileLoadLib.memend.dpk(pCh11Buffer);
            data->pCh11Buffer = 0;
        }

        //アナログレコード情報バッファCh12
        uint pCh12Buffer = (uint)(data->pCh12Buffer);
        if (pCh12Buffer != 0)
        {
            FileLoadLib.memend.dpk(pCh12Buffer);
            data->pCh12Buffer = 0;
        }

        //アナログレコード情報バッファCh13
        uint pCh13Buffer = (uint)(data->pCh13Buffer);
        if (pCh13Buffer != 0)
        {
            FileLoadLib.memend.dpk(pCh13Buffer);
            data->pCh13Buffer = 0;
        }

        //アナログレコード情報バッファCh14
        uint pCh14Buffer = (uint)(data->pCh14Buffer);
        if (pCh14Buffer != 0)
        {
            FileLoadLib.memend.dpk(pCh14Buffer);
            data->pCh14Buffer = 0;
        }

        //アナログレコード情報バッファCh15
        uint pCh15Buffer = (uint)(data->pCh15Buffer);
        if (pCh15Buffer != 0)
        {
            FileLoadLib.memend.dpk(pCh15Buffer);
            data->pCh15Buffer = 0;
        }

        //アナログレコード情報バッファCh16
        uint pCh16Buffer = (uint)(data->pCh16Buffer);
        // Ch16 is the last of the 16 buffers this structure holds; there are no view buffers to
        // release.
        if (pCh16Buffer != 0)
        {
            FileLoadLib.memend.dpk(pCh16Buffer);
            data->pCh16Buffer = 0;
        }
    }

    /// <summary>
    /// サイズ取得
    /// </summary>
    /// <returns></returns>
    public int MaxSize { get { return data->nMaxSize; } }

    /// <summary>
    /// 取得数を取得
    /// </summary>
    /// <returns></returns>
    public int Count { get { return data->nGetCount; } }

    /// <summary>
    /// 取得数を取得
    /// </summary>
    /// <returns></returns>
    public int CountReference { get { return data->nGetCount; } }

    /// <summary>
    /// データ開始点を取得
    /// </summary>
    /// <returns></returns>
    public int StartIndex { get { return data->nStartIndex; } }

    /// <summary>
    /// データ終了点を取得
    /// </summary>
    /// <returns></returns>
    public int EndIndex { get { return data->nEndIndex; } }

    /// <summary>
    /// Ch1参照
    /// </summary>
    /// <returns></returns>
    public int Ch1Reference { get { return data->pCh1Buffer; } }

    /// <summary>
    /// Ch2参照
    /// </summary>
    /// <returns></returns>
    public int Ch2Reference { get { return data->pCh2Buffer; } }

    /// <summary>
    /// Ch3参照
    /// </summary>
    /// <returns></returns>
    public int Ch3Reference { get { return data->pCh3Buffer; } }

    /// <summary>
    /// Ch4参照
    /// </summary>
    /// <returns></returns>
    public int Ch4Reference { get { return data->pCh4Buffer; } }

    /// <summary>
    /// Ch5参照
    /// </summary>
    /// <returns></returns>
    public int Ch5Reference { get { return data->pCh5Buffer; } }

    /// <summary>
    /// Ch6参照
    /// </summary>
    /// <returns></returns>
    public int Ch6Reference { get { return data->pCh6Buffer; } }

    /// <summary>
    /// Ch7参照
    /// </summary>
    /// <returns></returns>
    public int Ch7Reference { get { return data->pCh7Buffer; } }

    /// <summary>
    /// Ch8参照
    /// </summary>
    /// <returns></returns>
    public int Ch8Reference { get { return data->pCh8Buffer; } }

    /// <summary>
    /// Ch9参照
    /// </summary>
    /// <returns></returns>
    public int Ch9Reference { get { return data->pCh9Buffer; } }

    /// <summary>
    /// Ch10参照
    /// </summary>
    /// <returns></returns>
    public int Ch10Reference { get { return data->pCh10Buffer; } }

    /// <summary>
    /// Ch11参照
    /// </summary>
    /// <returns></returns>
    public int Ch11Reference { get { return data->pCh11Buffer; } }

    /// <summary>
    /// Ch12参照
    /// </summary>
    /// <returns></returns>
    public int Ch12Reference { get { return data->pCh12Buffer; } }

    /// <summary>
    /// Ch13参照
    /// </summary>
    /// <returns></returns>
    public int Ch13Reference { get { return data->pCh13Buffer; } }

    /// <summary>
    /// Ch14参照
    /// </summary>
    /// <returns></returns>
    public int Ch14Reference { get { return data->pCh14Buffer; } }

    /// <summary>
    /// Ch15参照
    /// </summary>
    /// <returns></returns>
    public int Ch15Reference { get { return data->pCh15Buffer; } }

    /// <summary>
    /// Ch16参照
    /// </summary>
    /// <returns></returns>
    public int Ch16Reference { get { return data->pCh16Buffer; } }

    #region IDisposable メンバ

    /// <summary>
    /// デストラクタの生成
    /// </summary>
    /// <param name="disposing"></param>
    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        // Both branches end in Close, so either value of disposing frees the same buffers and
        // structure.
        if (disposing)
            Destroy();
        else
            Close();
    }

    /// <summary>
    /// DLL用Close宣言
    /// </summary>
    public void Dispose()
    {   // Closeを呼んで終了する
        Dispose(true);
        // Finalization is suppressed after the release, since no unmanaged memory is left for this
        // object to free.
        GC.SuppressFinalize(this);
    }

    #endregion

    #region コンストラクタ・データ設定

    public WrapTraceDigitalGritchArea()
    {
        // Only the structure is allocated here. The channel buffers come from CreateBuffer.
        data = (tagGGT_DATA*)FileLoadLib.memend.dra(90);
    }

    /// <summary>
    /// chd バッファ（int アドレス）から count 個のサンプルを各 ch のバッファに展開する
    /// </summary>
    public void SetData(int chdRef, int count)
    {
        // SeparateBits receives the address of the pCh1Buffer field itself, the capacity stored in
        // nMaxSize by CreateBuffer, and true as its last argument. The return value becomes the
        // stored sample count.
        data->nGetCount = Module1.SeparateBits((int*)chdRef, count, &data->pCh1Buffer, data->nMaxSize, true);
        data->nStartIndex = 0;
        // The valid range always runs from index 0 to count − 1. For example, 200 samples give
        // EndIndex 199, and 0 samples give −1.
        data->nEndIndex = data->nGetCount - 1;
    }

    #endregion
}
