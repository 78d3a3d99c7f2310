/*
 * WrapTraceData owns one native tagTRC_DATA block, allocated with Module1.New in the constructor,
 * and reads and writes its fields by raw byte offset following the header layout.
 * CreateChannelBuffer allocates per-channel buffers and stores each address as an Int32 in the
 * anlg, viewAnlg and backAnlg slots. The reference properties return those addresses, the element
 * accessors index into the buffers, and MakeVisibleBuffer copies each read buffer into its display
 * buffer. DeleteChannelBuffer ends the trace thread through TrgAdaptor and frees the buffers, and
 * release frees the buffers before the block. The expected order is construct,
 * CreateChannelBuffer, fill and read, MakeVisibleBuffer, then Dispose.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;

//============================================================
//トレースデータ/波形表示イベントに渡すためのラッパー
//----------------------------------------------------
//構造
//  public unsafe struct tagTRC_DATA
//  {
//       0	Int32	totalByte;
//       4	Int32	maxIndex;
//       8	Int32	sampleCount;
//       12	Int32	dispCount;
//       16	Int32	dspIdx;
//       20	Int32	loadIdx;
//       24	Int32	samplingNum;
//       28	FILE *	fp1;
//       32	FILE *	fp2;
//       36	Int32	frameLen;
//       40  Int32	status;
//       44	Int32	digital[8];
//       76	Int32    visibleAnalogNum;
//       80	Int32	anlg[8];
//       112	Int32	anlg8;
//       116 Int32	viewAnlg[8];
//       148 Int32	viewAnlg8;
//       152 Int32	backAnlg[8];
//       184 Int32	backAnlg8;
//       188	Int32    saveCount;
//       192 Int32	orandFlag;
//  }
//------------------------------------------------------------

public class WrapTraceData : IDisposable
{
    /// <summary>
    /// This block is allocated below 2 GiB with Module1.New and released with Module1.delete.
    /// Every accessor in this class reads through this pointer without checking it for null.
    /// </summary>
    private unsafe tagTRC_DATA* data;
    /// <summary>
    /// Byte size of each read and display buffer, as last passed to CreateChannelBuffer. Backup
    /// buffers get half of it, and MakeVisibleBuffer copies this many bytes per channel.
    /// </summary>
    public int traceBufferSize;

    #region IDisposable ﾒﾝﾊﾞ

    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose(bool disposing)
    {
        // Both paths end in ReleaseTraceData: the disposing path through OnDispose, the other
        // directly.
        if (disposing)
        {
            OnDispose();
            return ;
        }
        ReleaseTraceData();
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    #endregion

    private void OnDispose()
    {
        this.ReleaseTraceData();
    }

    private unsafe void ReleaseTraceData()
    {
        // Buffers are freed first because their addresses live inside the block, and freeing the
        // block first would leave them unreachable. Nulling data makes a second call skip the
        // block, though DeleteChannelBuffer still runs.
        this.DeleteChannelBuffer();
        tagTRC_DATA* trcData = this.data;
        if (trcData != null)
        {
            Module1.delete(trcData);
            this.data = null;
        }
    }

    //データの取得
    public unsafe tagTRC_DATA* GetReference()
    {
        // Returns the raw block pointer, which is null once ReleaseTraceData has run.
        return data;
    }

    //--------------
    //バッファ作成
    //--------------
    public unsafe void CreateChannelBuffer(int bufferSize)
    {
        //既存のバッファは削除しておく
        this.DeleteChannelBuffer();
        //読み込み用・画面表示用
        for (int offset = 80; offset <= 148; offset += 4)
        {
            *(int*)((byte*)this.data + offset) = (int)Module1.New((uint)bufferSize);
        }
        // The loop above fills 18 slots at offsets 80 to 148 (anlg[8], anlg8, viewAnlg[8],
        // viewAnlg8) with bufferSize bytes each, so 4000 gives eighteen 4000-byte buffers.
        this.traceBufferSize = bufferSize;
        // The nine backup slots at 152 to 184 (backAnlg[8] and backAnlg8) get half the size by
        // integer division, so 4001 gives 2000.
        int halfSize = bufferSize / 2;
        //退避用
        for (int offset = 152; offset <= 184; offset += 4)
        {
            *(int*)((byte*)this.data + offset) = (int)Module1.New((uint)halfSize);
        }
    }

    //データ削除
    public unsafe void DeleteChannelBuffer()
    {
        // The trace thread is ended on every call, before the null check, so this also runs after
        // the block has been released.
        TrgAdaptor.EndTraceThread();
        if (this.data == null)
        {
            return;
        }
        // Walks all 27 slots from anlg[0] through backAnlg8, freeing only nonzero ones and zeroing
        // each, so repeated calls do not free a buffer twice.
        for (int offset = 80; offset <= 184; offset += 4)
        {
            int* slot = (int*)((byte*)this.data + offset);
            if (*slot != 0)
            {
                Module1.delete((void*)*slot);
                *slot = 0;
            }
        }
    }

    //カウントをｸﾘｱ
    public unsafe void ClearCountReference()
    {
        *(int*)((byte*)this.data + 14) = 0;
    }

    //画面表示ch参照
    public unsafe int GetVisibleChannelReference(int ChannelNumber)
    {
        // Accepts 0–8: 0–7 are viewAnlg[0..7], and 8 is viewAnlg8 at offset 148. Other values
        // throw ArgumentException. The result is a buffer address, not a sample.
        if (ChannelNumber < 0 || ChannelNumber > 8)
        {
            throw new ArgumentException();
        }
        return *(int*)((byte*)this.data + 116 + ChannelNumber * 4);
    }

    //読み込みバッファを画面表示バッファへコピー
    public unsafe void MakeVisibleBuffer()
    {
        // Copies nine channels from read slot 80 + ch × 4 to display slot 116 + ch × 4, so ch 8
        // copies anlg8 at 112 into viewAnlg8 at 148.
        for (int ch = 0; ch < 9; ch++)
        {
            int view = *(int*)((byte*)this.data + 116 + ch * 4);
            int source = *(int*)((byte*)this.data + 80 + ch * 4);
            CopyBuffer(view, source, this.traceBufferSize);
        }
    }

    private static unsafe void CopyBuffer(int destination, int source, int size)
    {
        // A zero address on either side skips that channel, so after DeleteChannelBuffer, which
        // zeroes every slot, nothing is copied.
        if (destination == 0 || source == 0)
        {
            return;
        }
        // The ints are addresses stored in the block, used here as byte pointers. The copy goes
        // byte by byte with no bounds check.
        byte* dst = (byte*)destination;
        byte* src = (byte*)source;
        for (int i = 0; i < size; i++)
        {
            dst[i] = src[i];
        }
    }

    public unsafe uint ChMaxSize
    {
        get
        {
            return (uint)(*(int*)((byte*)this.data + 10));
        }
    }

    //カウント
    public unsafe uint Count
    {
        get
        {
            // Count, ClearCountReference and CountReference all use the same 4 bytes at offset 14,
            // so a write through any of them is seen by the others.
            return (uint)(*(int*)((byte*)this.data + 14));
        }
        set
        {
            *(int*)((byte*)this.data + 14) = (int)value;
        }
    }

    //カウント参照
    public unsafe int CountReference
    {
        get
        {
            // Returns the address of those bytes inside the block as an int, not the count itself,
            // so the holder can write the count in place.
            return (int)((byte*)this.data + 14);
        }
    }

    public unsafe uint StartPosition
    {
        get
        {
            return (uint)(*(int*)((byte*)this.data + 18));
        }
    }

    public unsafe uint EndPosition
    {
        get
        {
            return (uint)(*(int*)((byte*)this.data + 22));
        }
    }
    
    public unsafe int DataLength
    {
        get
        {
            // Offset 36 is frameLen in the header layout.
            return *(int*)((byte*)this.data + 36);
        }
    }

    //ステータス
    public unsafe int Status
    {
        get
        {
            // Offset 40 is status in the header layout.
            return *(int*)((byte*)this.data + 40);
        }
    }

    public unsafe int[] DigitalAnalog
    {
        get
        {
            List<int> list = new List<int>();
            // Reads offsets 44, 48, 52 and 56 and stops at 60, so the array always has four
            // entries: the first four of digital[8].
            int num = 44;
            do
            {
                list.Add(*(int*)((byte*)this.data + num));
                num += 4;
            }
            while (num < 60);
            return list.ToArray();
        }
    }

    //読み込みch1参照
    public unsafe int Ch1Reference
    {
        get
        {
            // Ch1Reference through Ch8Reference return the addresses in anlg[0] to anlg[7] at
            // offsets 80–108, and ChdReference returns anlg8 at 112. All are 0 after
            // DeleteChannelBuffer.
            return *(int*)((byte*)this.data + 80);
        }
    }

    //読み込みch2参照
    public unsafe int Ch2Reference
    {
        get
        {
            return *(int*)((byte*)this.data + 84);
        }
    }

    //読み込みch3参照
    public unsafe int Ch3Reference
    {
        get
        {
            return *(int*)((byte*)this.data + 88);
        }
    }

    //読み込みch4参照
    public unsafe int Ch4Reference
    {
        get
        {
            return *(int*)((byte*)this.data + 92);
        }
    }

    //読み込みch5参照
    public unsafe int Ch5Reference
    {
        get
        {
            return *(int*)((byte*)this.data + 96);
        }
    }

    //読み込みch6参照
    public unsafe int Ch6Reference
    {
        get
        {
            return *(int*)((byte*)this.data + 100);
        }
    }

    //読み込みch7参照
    public unsafe int Ch7Reference
    {
        get
        {
            return *(int*)((byte*)this.data + 104);
        }
    }

    //読み込みch8参照
    public unsafe int Ch8Reference
    {
        get
        {
            return *(int*)((byte*)this.data + 108);
        }
    }

    //chd参照
    public unsafe int ChdReference
    {
        get
        {
            return *(int*)((byte*)this.data + 112);
        }
    }

    //画面表示参照
    public unsafe int Ch1ViewReference
    {
        get
        {
            // The view references return viewAnlg[0] to viewAnlg[7] at 116–144. viewAnlg8 at 148
            // has no property of its own and is read through GetVisibleChannelReference(8).
            return *(int*)((byte*)this.data + 116);
        }
    }

    //画面表示参照
    public unsafe int Ch2ViewReference
    {
        get
        {
            return *(int*)((byte*)this.data + 120);
        }
    }

    //画面表示参照
    public unsafe int Ch3ViewReference
    {
        get
        {
            return *(int*)((byte*)this.data + 124);
        }
    }

    //画面表示参照
    public unsafe int Ch4ViewReference
    {
        get
        {
            return *(int*)((byte*)this.data + 128);
        }
    }

    //画面表示参照
    public unsafe int Ch5ViewReference
    {
        get
        {
            return *(int*)((byte*)this.data + 132);
        }
    }

    //画面表示参照
    public unsafe int Ch6ViewReference
    {
        get
        {
            return *(int*)((byte*)this.data + 136);
        }
    }

    //画面表示参照
    public unsafe int Ch7ViewReference
    {
        get
        {
            return *(int*)((byte*)this.data + 140);
        }
    }

    //画面表示参照
    public unsafe int Ch8ViewReference
    {
        get
        {
            return *(int*)((byte*)this.data + 144);
        }
    }

    //カウント
    public unsafe int Savecount
    {
        get
        {
            // Offset 188 is saveCount in the header layout.
            return *(int*)((byte*)this.data + 188);
        }
    }

    //orand
    public unsafe int Orand
    {
        get
        {
            // Offset 192 is orandFlag, writable through the setter.
            return *(int*)((byte*)this.data + 192);
        }
        set
        {
            *(int*)((byte*)this.data + 192) = value;
        }
    }

    #region コンストラクタ・C++/CLI のインデックス付きプロパティ（Ch*Data）

    public unsafe WrapTraceData(TraceMode mode)
    {
        // Allocates sizeof(tagTRC_DATA) bytes, and no channel buffers exist until
        // CreateChannelBuffer is called.
        this.data = (tagTRC_DATA*)Module1.New((uint)sizeof(tagTRC_DATA));
    }

    //オフセット位置のバッファ
    private unsafe int* ChBuffer(int offset)
    {
        // Reads the Int32 at offset as an int pointer, so indexes count 4-byte elements: with
        // traceBufferSize 4000, valid indexes are 0–999. A zero slot gives a null pointer, and no
        // index is checked.
        return (int*)*(int*)((byte*)this.data + offset);
    }

    /// <summary>
    /// Read and write access for read channels 1–4 and for anlg8 at offset 112.
    /// </summary>
    public unsafe int get_Ch1Data(int i) { return ChBuffer(80)[i]; }
    public unsafe void set_Ch1Data(int i, int value) { ChBuffer(80)[i] = value; }
    public unsafe int get_Ch2Data(int i) { return ChBuffer(84)[i]; }
    public unsafe void set_Ch2Data(int i, int value) { ChBuffer(84)[i] = value; }
    public unsafe int get_Ch3Data(int i) { return ChBuffer(88)[i]; }
    public unsafe void set_Ch3Data(int i, int value) { ChBuffer(88)[i] = value; }
    public unsafe int get_Ch4Data(int i) { return ChBuffer(92)[i]; }
    public unsafe void set_Ch4Data(int i, int value) { ChBuffer(92)[i] = value; }
    public unsafe int get_ChdData(int i) { return ChBuffer(112)[i]; }
    public unsafe void set_ChdData(int i, int value) { ChBuffer(112)[i] = value; }

    /// <summary>
    /// Read-only element access for display channels 1–8, indexed with uint and sized like the read
    /// buffers.
    /// </summary>
    public unsafe int get_Ch1ViewData(uint i) { return ChBuffer(116)[i]; }
    public unsafe int get_Ch2ViewData(uint i) { return ChBuffer(120)[i]; }
    public unsafe int get_Ch3ViewData(uint i) { return ChBuffer(124)[i]; }
    public unsafe int get_Ch4ViewData(uint i) { return ChBuffer(128)[i]; }
    public unsafe int get_Ch5ViewData(uint i) { return ChBuffer(132)[i]; }
    public unsafe int get_Ch6ViewData(uint i) { return ChBuffer(136)[i]; }
    public unsafe int get_Ch7ViewData(uint i) { return ChBuffer(140)[i]; }
    public unsafe int get_Ch8ViewData(uint i) { return ChBuffer(144)[i]; }

    #endregion
}
