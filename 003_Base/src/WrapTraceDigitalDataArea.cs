/*
 * Wraps an unmanaged tagDGT_DATA structure, allocated in the constructor, that holds the addresses
 * of 16 channel buffers and 16 view buffers as int fields. Callers must use this order: construct,
 * then CreateBuffer(size) to allocate all 32 byte buffers of equal size, then SetData to unpack
 * samples through Module1.SeparateBits, then MakeVisibleBuffer to copy each channel buffer into
 * its view buffer. The Reference properties, GetVisibleChannelReference and the get_ChNViewBitData
 * readers then expose those addresses and bytes. The buffer size is kept in a managed field and
 * mirrored into nMaxSize only by SetData. Dispose frees the 32 buffers first and the structure
 * last.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;

/// <summary>
/// アナログレコード構造体（DW_TRACE_DATA）使用クラス
/// </summary>
unsafe public class WrapTraceDigitalDataArea : IDisposable
{
    /// <summary>
    /// This structure is allocated in the constructor and freed in Close. Its pCh*Buffer and
    /// pCh*ViewBuffer fields hold buffer addresses as int, and DeleteBuffer treats a zero field as
    /// "no buffer".
    /// </summary>
    tagDGT_DATA* data;          // アナログレコード構造体（DW_TRACE_DATA）
    /// <summary>
    /// Byte size of every channel and view buffer. It is set only by CreateBuffer and read by
    /// SetData and MakeVisibleBuffer, so it is 0 until CreateBuffer has run.
    /// </summary>
    int traceBufferSize;        // トレースサイズ

    /// <summary>
    /// デストラクタ
    /// </summary>
    private void Destroy()
    {
        // This is the path taken by Dispose(true). It does nothing beyond Close, so both disposal
        // paths release the same memory.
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
        tagDGT_DATA* to = data;
        // The buffers are released before the structure because their addresses are stored inside
        // it. Freeing the structure first would lose every buffer address.
        if (to != null)
        {   // 少しでも素早い処理のため直接ポインタを指定する
            // 154 is the same value the constructor passes to dra when it allocates this
            // structure, so the two calls stay paired.
            FileLoadLib.memend.delete((void*)(to), 154);
            // Setting data to null makes a second Dispose skip both DeleteBuffer and this delete
            // call, so repeated disposal frees nothing twice.
            data = null;
        }
    }

    /// <summary>
    /// 構造体の参照先を取得
    /// </summary>
    /// <returns></returns>
    public tagDGT_DATA* GetReference()
    {
        // Returns the raw structure pointer, which stays owned by this object. After Dispose this
        // returns null, and any copy taken earlier points at released memory.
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
        // アナログレコード情報バッファCh1
        byte* pCh1Buffer = (byte*)FileLoadLib.memend.dra((uint)(size));
        // The DeleteBuffer call at the top releases buffers from any earlier CreateBuffer, so a
        // second call replaces all 32 buffers rather than adding more. Each address returned by
        // dra is narrowed to int because that is the field type in the structure.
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
        // Ch9 to Ch16 repeat the same pattern. All channel buffers get the same size, which is
        // what SeparateBits is later told through traceBufferSize.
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
        //アナログレコード情報バッファ32
        byte* pCh1ViewBuffer = (byte*)FileLoadLib.memend.dra((uint)(size));
        // The 16 view buffers are also allocated with size bytes, because MakeVisibleBuffer copies
        // traceBufferSize bytes between each channel buffer and its view buffer. A smaller view
        // buffer would not hold the copy.
        data->pCh1ViewBuffer = (int)pCh1ViewBuffer;
        byte* pCh2ViewBuffer = (byte*)FileLoadLib.memend.dra((uint)(size));
        data->pCh2ViewBuffer = (int)pCh2ViewBuffer;
        byte* pCh3ViewBuffer = (byte*)FileLoadLib.memend.dra((uint)(size));
        data->pCh3ViewBuffer = (int)pCh3ViewBuffer;
        byte* pCh4ViewBuffer = (byte*)FileLoadLib.memend.dra((uint)(size));
        data->pCh4ViewBuffer = (int)pCh4ViewBuffer;
        byte* pCh5ViewBuffer = (byte*)FileLoadLib.memend.dra((uint)(size));
        data->pCh5ViewBuffer = (int)pCh5ViewBuffer;
        byte* pCh6ViewBuffer = (byte*)FileLoadLib.memend.dra((uint)(size));
        data->pCh6ViewBuffer = (int)pCh6ViewBuffer;
        byte* pCh7ViewBuffer = (byte*)FileLoadLib.memend.dra((uint)(size));
        data->pCh7ViewBuffer = (int)pCh7ViewBuffer;
        byte* pCh8ViewBuffer = (byte*)FileLoadLib.memend.dra((uint)(size));
        data->pCh8ViewBuffer = (int)pCh8ViewBuffer;
        byte* pCh9ViewBuffer = (byte*)FileLoadLib.memend.dra((uint)(size));
        data->pCh9ViewBuffer = (int)pCh9ViewBuffer;
        byte* pCh10ViewBuffer = (byte*)FileLoadLib.memend.dra((uint)(size));
        data->pCh10ViewBuffer = (int)pCh10ViewBuffer;
        byte* pCh11ViewBuffer = (byte*)FileLoadLib.memend.dra((uint)(size));
        data->pCh11ViewBuffer = (int)pCh11ViewBuffer;
        byte* pCh12ViewBuffer = (byte*)FileLoadLib.memend.dra((uint)(size));
        data->pCh12ViewBuffer = (int)pCh12ViewBuffer;
        byte* pCh13ViewBuffer = (byte*)FileLoadLib.memend.dra((uint)(size));
        data->pCh13ViewBuffer = (int)pCh13ViewBuffer;
        byte* pCh14ViewBuffer = (byte*)FileLoadLib.memend.dra((uint)(size));
        data->pCh14ViewBuffer = (int)pCh14ViewBuffer;
        byte* pCh15ViewBuffer = (byte*)FileLoadLib.memend.dra((uint)(size));
        data->pCh15ViewBuffer = (int)pCh15ViewBuffer;
        byte* pCh16ViewBuffer = (byte*)FileLoadLib.memend.dra((uint)(size));
        data->pCh16ViewBuffer = (int)pCh16ViewBuffer;

        // サイズを記録しておく
        traceBufferSize = size;
    }

    /// <summary>
    /// バッファの破棄
    /// </summary>
    public void DeleteBuffer()
    {   // delete関連は直接呼ぶ
        // アナログレコード情報バッファCh1
        uint pCh1Buffer = (uint)(data->pCh1Buffer);
        // Each field is read as uint because that is what dpk takes. A zero address is skipped,
        // and each freed field is reset to 0, so calling DeleteBuffer again, or CreateBuffer after
        // it, never releases the same buffer twice.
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
        if (pCh16Buffer != 0)
        {
            FileLoadLib.memend.dpk(pCh16Buffer);
            data->pCh16Buffer = 0;
        }

        //アナログレコード情報バッファ32
        uint pCh1ViewBuffer = (uint)(data->pCh1ViewBuffer);
        // The view buffers are released the same way. Each of the 32 fields is checked on its own,
        // so a structure with only some buffers allocated is still fully cleared.
        if (pCh1ViewBuffer != 0)
        {
            FileLoadLib.memend.dpk(pCh1ViewBuffer);
            data->pCh1ViewBuffer = 0;
        }
        uint pCh2ViewBuffer = (uint)(data->pCh2ViewBuffer);
        if (pCh2ViewBuffer != 0)
        {
            FileLoadLib.memend.dpk(pCh2ViewBuffer);
            data->pCh2ViewBuffer = 0;
        }
        uint pCh3ViewBuffer = (uint)(data->pCh3ViewBuffer);
        if (pCh3ViewBuffer != 0)
        {
            FileLoadLib.memend.dpk(pCh3ViewBuffer);
            data->pCh3ViewBuffer = 0;
        }
        uint pCh4ViewBuffer = (uint)(data->pCh4ViewBuffer);
        if (pCh4ViewBuffer != 0)
        {
            FileLoadLib.memend.dpk(pCh4ViewBuffer);
            data->pCh4ViewBuffer = 0;
        }
        uint pCh5ViewBuffer = (uint)(data->pCh5ViewBuffer);
        if (pCh5ViewBuffer != 0)
        {
            FileLoadLib.memend.dpk(pCh5ViewBuffer);
            data->pCh5ViewBuffer = 0;
        }
        uint pCh6ViewBuffer = (uint)(data->pCh6ViewBuffer);
        if (pCh6ViewBuffer != 0)
        {
            FileLoadLib.memend.dpk(pCh6ViewBuffer);
            data->pCh6ViewBuffer = 0;
        }
        uint pCh7ViewBuffer = (uint)(data->pCh7ViewBuffer);
        if (pCh7ViewBuffer != 0)
        {
            FileLoadLib.memend.dpk(pCh7ViewBuffer);
            data->pCh7ViewBuffer = 0;
        }
        uint pCh8ViewBuffer = (uint)(data->pCh8ViewBuffer);
        if (pCh8ViewBuffer != 0)
        {
            FileLoadLib.memend.dpk(pCh8ViewBuffer);
            data->pCh8ViewBuffer = 0;
        }
        uint pCh9ViewBuffer = (uint)(data->pCh9ViewBuffer);
        if (pCh9ViewBuffer != 0)
        {
            FileLoadLib.memend.dpk(pCh9ViewBuffer);
            data->pCh9ViewBuffer = 0;
        }
        uint pCh10ViewBuffer = (uint)(data->pCh10ViewBuffer);
        if (pCh10ViewBuffer != 0)
        {
            FileLoadLib.memend.dpk(pCh10ViewBuffer);
            data->pCh10ViewBuffer = 0;
        }
        uint pCh11ViewBuffer = (uint)(data->pCh11ViewBuffer);
        if (pCh11ViewBuffer != 0)
        {
            FileLoadLib.memend.dpk(pCh11ViewBuffer);
            data->pCh11ViewBuffer = 0;
        }
        uint pCh12ViewBuffer = (uint)(data->pCh12ViewBuffer);
        if (pCh12ViewBuffer != 0)
        {
            FileLoadLib.memend.dpk(pCh12ViewBuffer);
            data->pCh12ViewBuffer = 0;
        }
        uint pCh13ViewBuffer = (uint)(data->pCh13ViewBuffer);
        if (pCh13ViewBuffer != 0)
        {
            FileLoadLib.memend.dpk(pCh13ViewBuffer);
            data->pCh13ViewBuffer = 0;
        }
        uint pCh14ViewBuffer = (uint)(data->pCh14ViewBuffer);
        if (pCh14ViewBuffer != 0)
        {
            FileLoadLib.memend.dpk(pCh14ViewBuffer);
            data->pCh14ViewBuffer = 0;
        }
        uint pCh15ViewBuffer = (uint)(data->pCh15ViewBuffer);
        if (pCh15ViewBuffer != 0)
        {
            FileLoadLib.memend.dpk(pCh15ViewBuffer);
            data->pCh15ViewBuffer = 0;
        }
        uint pCh16ViewBuffer = (uint)(data->pCh16ViewBuffer);
        if (pCh16ViewBuffer != 0)
        {
            FileLoadLib.memend.dpk(pCh16ViewBuffer);
            data->pCh16ViewBuffer = 0;
        }
    }

    /// <summary>
    /// チャネルCHに対応するviewバッファ参照アドレスの取得
    /// </summary>
    /// <param name="ChannelNumber(0〜15)"></param>
    /// <returns></returns>
    public int GetVisibleChannelReference(int ChannelNumber)
    {   // 0〜15のview参照アドレスを取得
        // ChannelNumber is zero-based: 0 returns the Ch1 view address and 15 the Ch16 one. For
        // example, 2 returns pCh3ViewBuffer.
        switch (ChannelNumber)
        {
            case 0:
                return data->pCh1ViewBuffer;
            case 1:
                return data->pCh2ViewBuffer;
            case 2:
                return data->pCh3ViewBuffer;
            case 3:
                return data->pCh4ViewBuffer;
            case 4:
                return data->pCh5ViewBuffer;
            case 5:
                return data->pCh6ViewBuffer;
            case 6:
                return data->pCh7ViewBuffer;
            case 7:
                return data->pCh8ViewBuffer;
            case 8:
                return data->pCh9ViewBuffer;
            case 9:
                return data->pCh10ViewBuffer;
            case 10:
                return data->pCh11ViewBuffer;
            case 11:
                return data->pCh12ViewBuffer;
            case 12:
                return data->pCh13ViewBuffer;
            case 13:
                return data->pCh14ViewBuffer;
            case 14:
                return data->pCh15ViewBuffer;
            case 15:
                return data->pCh16ViewBuffer;
            default:
                // An out-of-range index throws instead of returning a value, so a returned 0 can
                // only mean that a valid channel's view buffer is not allocated.
                throw new ArgumentException();
        }
    }

    /// <summary>
    /// ch1〜ch16のバッファをviewバッファにコピー
    /// </summary>
    public void MakeVisibleBuffer()
    {
        // Copies each channel buffer into its view buffer with dmr, passing traceBufferSize as
        // both the destination and source size. Both buffers were allocated with that size in
        // CreateBuffer, so this must run after CreateBuffer. The view buffers then receive the
        // channel contents as they stand at this call.
        int traceBufferSize_ = traceBufferSize;

        // 1
        FileLoadLib.memend.dmr(data->pCh1ViewBuffer, (uint)traceBufferSize_, data->pCh1Buffer, (uint)traceBufferSize_);

        // 2
        FileLoadLib.memend.dmr(data->pCh2ViewBuffer, (uint)traceBufferSize_, data->pCh2Buffer, (uint)traceBufferSize_);

        // 3
        FileLoadLib.memend.dmr(data->pCh3ViewBuffer, (uint)traceBufferSize_, data->pCh3Buffer, (uint)traceBufferSize_);

        // 4
        FileLoadLib.memend.dmr(data->pCh4ViewBuffer, (uint)traceBufferSize_, data->pCh4Buffer, (uint)traceBufferSize_);

        // 5
        FileLoadLib.memend.dmr(data->pCh5ViewBuffer, (uint)traceBufferSize_, data->pCh5Buffer, (uint)traceBufferSize_);

        // 6
        FileLoadLib.memend.dmr(data->pCh6ViewBuffer, (uint)traceBufferSize_, data->pCh6Buffer, (uint)traceBufferSize_);

        // 7
        FileLoadLib.memend.dmr(data->pCh7ViewBuffer, (uint)traceBufferSize_, data->pCh7Buffer, (uint)traceBufferSize_);

        // 8
        FileLoadLib.memend.dmr(data->pCh8ViewBuffer, (uint)traceBufferSize_, data->pCh8Buffer, (uint)traceBufferSize_);

        // 9
        FileLoadLib.memend.dmr(data->pCh9ViewBuffer, (uint)traceBufferSize_, data->pCh9Buffer, (uint)traceBufferSize_);

        // 10
        FileLoadLib.memend.dmr(data->pCh10ViewBuffer, (uint)traceBufferSize_, data->pCh10Buffer, (uint)traceBufferSize_);

        // 11
        FileLoadLib.memend.dmr(data->pCh11ViewBuffer, (uint)traceBufferSize_, data->pCh11Buffer, (uint)traceBufferSize_);

        // 12
        FileLoadLib.memend.dmr(data->pCh12ViewBuffer, (uint)traceBufferSize_, data->pCh12Buffer, (uint)traceBufferSize_);

        // 13
        FileLoadLib.memend.dmr(data->pCh13ViewBuffer, (uint)traceBufferSize_, data->pCh13Buffer, (uint)traceBufferSize_);

        // 14
        FileLoadLib.memend.dmr(data->pCh14ViewBuffer, (uint)traceBufferSize_, data->pCh14Buffer, (uint)traceBufferSize_);

        // 15
        FileLoadLib.memend.dmr(data->pCh15ViewBuffer, (uint)traceBufferSize_, data->pCh15Buffer, (uint)traceBufferSize_);

        // 16
        FileLoadLib.memend.dmr(data->pCh16ViewBuffer, (uint)traceBufferSize_, data->pCh16Buffer, (uint)traceBufferSize_);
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
    public uint Count { get { return (uint)(data->nGetCount); } set { data->nGetCount = (int)value; } }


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

    /// <summary>
    /// view1参照
    /// </summary>
    /// <returns></returns>
    public int Ch1ViewReference { get { return data->pCh1ViewBuffer; } }

    /// <summary>
    /// view2参照
    /// </summary>
    /// <returns></returns>
    public int Ch2ViewReference { get { return data->pCh2ViewBuffer; } }

    /// <summary>
    /// view3参照
    /// </summary>
    /// <returns></returns>
    public int Ch3ViewReference { get { return data->pCh3ViewBuffer; } }

    /// <summary>
    /// view4参照
    /// </summary>
    /// <returns></returns>
    public int Ch4ViewReference { get { return data->pCh4ViewBuffer; } }

    /// <summary>
    /// view5参照
    /// </summary>
    /// <returns></returns>
    public int Ch5ViewReference { get { return data->pCh5ViewBuffer; } }

    /// <summary>
    /// view6参照
    /// </summary>
    /// <returns></returns>
    public int Ch6ViewReference { get { return data->pCh6ViewBuffer; } }

    /// <summary>
    /// view7参照
    /// </summary>
    /// <returns></returns>
    public int Ch7ViewReference { get { return data->pCh7ViewBuffer; } }

    /// <summary>
    /// view8参照
    /// </summary>
    /// <returns></returns>
    public int Ch8ViewReference { get { return data->pCh8ViewBuffer; } }

    /// <summary>
    /// view9参照
    /// </summary>
    /// <returns></returns>
    public int Ch9ViewReference { get { return data->pCh9ViewBuffer; } }

    /// <summary>
    /// view10参照
    /// </summary>
    /// <returns></returns>
    public int Ch10ViewReference { get { return data->pCh10ViewBuffer; } }

    /// <summary>
    /// view11参照
    /// </summary>
    /// <returns></returns>
    public int Ch11ViewReference { get { return data->pCh11ViewBuffer; } }

    /// <summary>
    /// view12参照
    /// </summary>
    /// <returns></returns>
    public int Ch12ViewReference { get { return data->pCh12ViewBuffer; } }

    /// <summary>
    /// view13参照
    /// </summary>
    /// <returns></returns>
    public int Ch13ViewReference { get { return data->pCh13ViewBuffer; } }

    /// <summary>
    /// view14参照
    /// </summary>
    /// <returns></returns>
    public int Ch14ViewReference { get { return data->pCh14ViewBuffer; } }

    /// <summary>
    /// view15参照
    /// </summary>
    /// <returns></returns>
    public int Ch15ViewReference { get { return data->pCh15ViewBuffer; } }

    /// <summary>
    /// view16参照
    /// </summary>
    /// <returns></returns>
    public int Ch16ViewReference { get { return data->pCh16ViewBuffer; } }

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
        // Dispose(true) reaches Close through Destroy.
        Dispose(true);
        // Finalization is suppressed after the release, since no unmanaged memory is left for this
        // object to free.
        GC.SuppressFinalize(this);
    }

    #endregion

    #region コンストラクタ・データ設定

    public WrapTraceDigitalDataArea()
    {
        // Only the structure is allocated here. The channel and view buffers come from
        // CreateBuffer, which first runs DeleteBuffer over whatever values the structure's fields
        // hold at that point.
        data = (tagDGT_DATA*)FileLoadLib.memend.dra(154);
    }

    /// <summary>
    /// chd バッファ（int アドレス）から count 個のサンプルを各 ch のバッファに展開する
    /// </summary>
    public void SetData(int chdRef, int count)
    {
        // nMaxSize takes the capacity recorded by CreateBuffer. If CreateBuffer was never called,
        // this is 0.
        data->nMaxSize = traceBufferSize;
        // SeparateBits receives the address of the pCh1Buffer field itself rather than the buffer
        // address it holds. It also receives chdRef cast to int*, the sample count, the capacity
        // traceBufferSize, and false as its last argument; the glitch wrapper passes true there
        // instead. The return value becomes the stored sample count.
        data->nGetCount = Module1.SeparateBits((int*)chdRef, count, &data->pCh1Buffer, traceBufferSize, false);
        data->nStartIndex = 0;
        // The valid range always runs from index 0 to count − 1. For example, 500 samples give
        // StartIndex 0 and EndIndex 499, and 0 samples give EndIndex −1.
        data->nEndIndex = data->nGetCount - 1;
    }

    //画面表示バッファの値（C++/CLI のインデックス付きプロパティ Ch*ViewBitData）
    public byte get_Ch1ViewBitData(uint i) { return ((byte*)data->pCh1ViewBuffer)[i]; }
    /// <summary>
    /// Each reader returns byte i of one view buffer directly from unmanaged memory. Callers must
    /// keep i below the size given to CreateBuffer, and the view buffers must exist.
    /// </summary>
    public byte get_Ch2ViewBitData(uint i) { return ((byte*)data->pCh2ViewBuffer)[i]; }
    public byte get_Ch3ViewBitData(uint i) { return ((byte*)data->pCh3ViewBuffer)[i]; }
    public byte get_Ch4ViewBitData(uint i) { return ((byte*)data->pCh4ViewBuffer)[i]; }
    public byte get_Ch5ViewBitData(uint i) { return ((byte*)data->pCh5ViewBuffer)[i]; }
    public byte get_Ch6ViewBitData(uint i) { return ((byte*)data->pCh6ViewBuffer)[i]; }
    public byte get_Ch7ViewBitData(uint i) { return ((byte*)data->pCh7ViewBuffer)[i]; }
    public byte get_Ch8ViewBitData(uint i) { return ((byte*)data->pCh8ViewBuffer)[i]; }
    public byte get_Ch9ViewBitData(uint i) { return ((byte*)data->pCh9ViewBuffer)[i]; }
    public byte get_Ch10ViewBitData(uint i) { return ((byte*)data->pCh10ViewBuffer)[i]; }
    public byte get_Ch11ViewBitData(uint i) { return ((byte*)data->pCh11ViewBuffer)[i]; }
    public byte get_Ch12ViewBitData(uint i) { return ((byte*)data->pCh12ViewBuffer)[i]; }
    public byte get_Ch13ViewBitData(uint i) { return ((byte*)data->pCh13ViewBuffer)[i]; }
    public byte get_Ch14ViewBitData(uint i) { return ((byte*)data->pCh14ViewBuffer)[i]; }
    public byte get_Ch15ViewBitData(uint i) { return ((byte*)data->pCh15ViewBuffer)[i]; }
    public byte get_Ch16ViewBitData(uint i) { return ((byte*)data->pCh16ViewBuffer)[i]; }

    #endregion
}
