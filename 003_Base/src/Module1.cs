/*
 * Supplies native helpers through P/Invoke: device calls into FLoader.dll, zero-filled memory
 * blocks kept below 2 GiB so their addresses fit in an int, ini-table lookups that turn inverter
 * model codes into apply numbers, a decimal-place table for data formats, and a keyed store of
 * print settings. New and delete share s_blocks and s_free under one lock. delete moves a block to
 * the free list, and New hands a free block out again before it maps fresh memory. memend wraps
 * New and delete for callers that pass addresses as int or uint.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

/// <summary>
/// C++/CLI 版のネイティブ関数群（メモリ、変換、トレースエンジン）。
/// 機器とのやり取りは FLoader.dll の機器 API（Loader_Dev_*）だけを通す。
/// int で受け渡されるアドレスの領域は 2GiB 未満に確保する（New）。
/// </summary>
internal static unsafe partial class Module1
{
    #region FLoader.dll
    [DllImport("FLoader.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern int Loader_Dev_FuncCode_Read(int kyoku, string code, out ushort value);
    [DllImport("FLoader.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern int Loader_Dev_FuncCode_Write(int kyoku, string code, ushort value);
    [DllImport("FLoader.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern int Loader_Dev_Trace_Start(int kyoku, string codes, int periodUs);
    [DllImport("FLoader.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern int Loader_Dev_Trace_Read(int kyoku, ushort[] samples, int maxSamples, out int count);
    [DllImport("FLoader.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern int Loader_Dev_Trace_Stop(int kyoku);
    [DllImport("FLoader.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern int Loader_Dev_TraceBack_Start(int kyoku, int bank, string codes, int periodUs, int points, int pre);
    /// <summary>
    /// These three use StdCall, unlike the Cdecl declarations around them, and take raw pointers to
    /// caller-allocated buffers.
    /// </summary>
    [DllImport("FLoader.dll", CallingConvention = CallingConvention.StdCall)]
    internal static extern int Loader_Com_ConectSetGet(void* param);
    [DllImport("FLoader.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern int Loader_Func_ConnectionNo_Get(out int nAmp);
    [DllImport("FLoader.dll", CallingConvention = CallingConvention.StdCall)]
    internal static extern int Loader_Com_TypeGet(int* type);
    [DllImport("FLoader.dll", CallingConvention = CallingConvention.StdCall)]
    internal static extern int Loader_Com_SettingGet(int type, void* param);
    #endregion

    #region メモリ（2GiB 未満）
    [DllImport("libc", EntryPoint = "mmap")]
    private static extern IntPtr mmap(IntPtr addr, UIntPtr length, int prot, int flags, int fd, IntPtr offset);
    [DllImport("libc", EntryPoint = "munmap")]
    private static extern int munmap(IntPtr addr, UIntPtr length);
    [DllImport("libc", EntryPoint = "madvise")]
    private static extern int madvise(IntPtr addr, UIntPtr length, int advice);

    /// <summary>
    /// Flags for mmap and madvise: a read/write private anonymous mapping, and discarding its pages
    /// so they read back as zero.
    /// </summary>
    private const int PROT_RW = 0x3, MAP_PRIVATE_ANON = 0x22, MADV_DONTNEED = 4;
    /// <summary>
    /// Live blocks, from address to mapped length; its lock also guards s_free and s_hint.
    /// </summary>
    private static readonly Dictionary<long, long> s_blocks = new Dictionary<long, long>();
    /// <summary>解放済みの領域。ネイティブのヒープと同じく読める状態で残し、New で再利用する</summary>
    private static readonly Dictionary<long, long> s_free = new Dictionary<long, long>();
    /// <summary>
    /// Address suggested to mmap. It is rounded up to a 64 KiB boundary after each success and
    /// moved forward after each mapping that lands too high.
    /// </summary>
    private static long s_hint = 0x10000000;

    /// <summary>0 で埋めた領域を 2GiB 未満に確保する</summary>
    public static void* New(uint size)
    {
        // A zero size is raised to one byte, so it still returns a real block.
        long len = Math.Max(size, 1u);
        lock (s_blocks)
        {
            // Best fit over freed blocks picks the smallest one at least len long. For example,
            // free blocks of 100 and 4096 bytes and a 50-byte request pick the 100-byte one; 0
            // means none fits.
            long reuse = 0, reuseLen = long.MaxValue;
            foreach (KeyValuePair<long, long> f in s_free)
            {
                if (f.Value >= len && f.Value < reuseLen)
                {
                    reuse = f.Key;
                    reuseLen = f.Value;
                }
            }
            if (reuse != 0)
            {
                // The block is recorded with its full freed length, not the requested size, so a
                // later delete clears and frees all of it; its contents are zero because delete
                // discarded its pages.
                s_blocks[reuse] = reuseLen;
                s_free.Remove(reuse);
                return (void*)reuse;
            }
            // mmap treats the address only as a hint, so the result is checked and the mapping
            // retried up to 4096 times before giving up.
            for (int retry = 0; retry < 4096; retry++)
            {
                IntPtr p = mmap(new IntPtr(s_hint), new UIntPtr((ulong)len), PROT_RW, MAP_PRIVATE_ANON, -1, IntPtr.Zero);
                // -1 is mmap's failure value; a refused mapping ends the search at once.
                if (p == new IntPtr(-1))
                {
                    throw new OutOfMemoryException();
                }
                long a = p.ToInt64();
                // The whole block must end below int.MaxValue so that every byte address in it
                // fits in an int.
                if (a + len < int.MaxValue)
                {
                    s_blocks[a] = len;
                    // Rounds the end up to 64 KiB: a=0x10000000 and len=0x1800 give a hint of
                    // 0x10010000.
                    s_hint = (a + len + 0xFFFF) & ~0xFFFFL;
                    return (void*)p;
                }
                munmap(p, new UIntPtr((ulong)len));
                // The mapping landed too high, so it is released and the hint moves 16 MiB plus
                // len further on. The hint wraps to 0x10000 when the block would no longer fit
                // below int.MaxValue.
                s_hint = (s_hint + 0x1000000 + len) & ~0xFFFFL;
                if (s_hint + len >= int.MaxValue)
                {
                    s_hint = 0x10000;
                }
            }
        }
        throw new OutOfMemoryException();
    }

    public static void delete(void* p)
    {
        if (p == null)
        {
            return;
        }
        lock (s_blocks)
        {
            long len;
            // Pointers that are not live blocks, including ones already freed, are ignored;
            // nothing is ever unmapped here.
            if (s_blocks.TryGetValue((long)p, out len))
            {
                s_blocks.Remove((long)p);
                // Discarding the pages keeps the mapping readable and makes it read as zero, which
                // lets New return a reused block as zero-filled.
                madvise(new IntPtr(p), new UIntPtr((ulong)len), MADV_DONTNEED);
                s_free[(long)p] = len;
            }
        }
    }

    public static void delete(void* p, uint size)
    {
        delete(p);
    }

    public static void Sleep(uint ms)
    {
        // A uint above int.MaxValue wraps negative; uint.MaxValue becomes -1, which Thread.Sleep
        // takes as an infinite wait.
        Thread.Sleep((int)ms);
    }
    #endregion

    #region 変換
    /// <summary>
    /// インバータの機種コード（形式・世代・オプション・ID）を本ソフトの機種番号（apply）に変換する。
    /// XLoader.ini [LOADER] の表で最初に一致したもの。なければ 0xFFFF。
    /// </summary>
    public static ushort convertInverterKisyuCodeToApply(ushort format, ushort generation, ushort optional, ushort kisyuId)
    {
        // The table is read again from the ini file on every call.
        string ini = Path.Combine(Utility.GetApplicationDirectoryPath(), InvInfo.LoaderIni);
        int count;
        // A missing or non-numeric count leaves count at 0, so no entry is tried and the result is
        // 0xFFFF.
        int.TryParse(Utility.ReadStringFromIniFile(ini, "LOADER", "KisyuCount"), out count);
        for (int i = 0; i < count; i++)
        {
            string key = "Kisyu" + i + "_";
            // Format and generation must match exactly; a missing key reads as 0.
            if (IniWord(ini, key + "KisyuCode") != format || IniWord(ini, key + "Generation") != generation)
            {
                continue;
            }
            int opt = IniWord(ini, key + "Optional"), id = IniWord(ini, key + "KisyuId");
            // An Optional or KisyuId of 0 in an entry acts as a wildcard. An entry with KisyuId=5
            // matches kisyuId 5 but not 6, while KisyuId=0 matches any value.
            if ((opt != 0 && opt != optional) || (id != 0 && id != kisyuId))
            {
                continue;
            }
            // Apply is parsed as an int and truncated to 16 bits.
            return (ushort)IniWord(ini, key + "Apply");
        }
        return 0xFFFF;
    }

    private static int IniWord(string ini, string key)
    {
        int v;
        // Missing keys and non-numeric text both give 0.
        return int.TryParse(Utility.ReadStringFromIniFile(ini, "LOADER", key), out v) ? v : 0;
    }

    /// <summary>データフォーマットの小数点位置（ToDispString_MEGA の番号: 1,2 整数 3,4 0.1 5,6 0.01 7,8 0.001）</summary>
    public static int srvPrd_wDecimalPoint_XRd(ushort format, double maxFrequency)
    {
        // Example: format 5 returns 2, so a raw 1234 shows as 12.34; any format not listed has no
        // decimals.
        switch (format)
        {
            case 3: case 4: return 1;
            case 5: case 6: case 11: case 22: case 23: return 2;
            case 7: case 8: return 3;
            default: return 0;
        }
    }
    #endregion

    #region 印刷用波形情報
    /// <summary>
    /// Keyed "type:key", so trace type 1 and channel 3 give "1:Trg3". A later call for the same
    /// pair overwrites the value.
    /// </summary>
    private static readonly Dictionary<string, string> s_printInf = new Dictionary<string, string>();

    private static void SetPrint(short type, string key, string value)
    {
        lock (s_printInf)
        {
            s_printInf[type + ":" + key] = value;
        }
    }

    private static string Str(sbyte* p)
    {
        // A null pointer yields an empty string instead of throwing.
        return p == null ? "" : new string(p);
    }

    public static void setWaveInfForPrintMcnType(short nTraceType, sbyte* pszAmpType)
    {
        SetPrint(nTraceType, "McnType", Str(pszAmpType));
    }

    public static void setWaveInfForPrintTimeStamp(short nTraceType, sbyte* pszTimeStamp)
    {
        SetPrint(nTraceType, "TimeStamp", Str(pszTimeStamp));
    }

    public static void setWaveInfForPrintFileName(short nTraceType, sbyte* pszFileName)
    {
        SetPrint(nTraceType, "FileName", Str(pszFileName));
    }

    public static void setWaveInfForPrintGraph(short nTraceType, sbyte* pszXTime, sbyte* pszSamplingTime, short* pnTriggerCondition, short* pnFilterCondition)
    {
        SetPrint(nTraceType, "XTime", Str(pszXTime));
        SetPrint(nTraceType, "SamplingTime", Str(pszSamplingTime));
        // A null short pointer is stored as an empty string; otherwise the pointed-to value is
        // stored as decimal text.
        SetPrint(nTraceType, "TriggerCondition", pnTriggerCondition == null ? "" : (*pnTriggerCondition).ToString());
        SetPrint(nTraceType, "FilterCondition", pnFilterCondition == null ? "" : (*pnFilterCondition).ToString());
    }

    public static void setWaveInfForPrintTrgInf_RTM(short nTraceType, short nCh, short bADType, int bTrg, short nTriggerCondition, short nFilterCondition, short nlpf, int bAndOr, short nPer, sbyte* nRealVal, sbyte* pszUnit)
    {
        // All nine trigger settings are stored as one comma-joined value per channel, in parameter
        // order.
        SetPrint(nTraceType, "Trg" + nCh, string.Join(",", new string[] {
            bADType.ToString(), bTrg.ToString(), nTriggerCondition.ToString(), nFilterCondition.ToString(),
            nlpf.ToString(), bAndOr.ToString(), nPer.ToString(), Str(nRealVal), Str(pszUnit) }));
    }
    #endregion
}

namespace FileLoadLib
{
    /// <summary>
    /// int アドレスで扱うデジタル領域の確保・解放・コピー（2GiB 未満に確保する）
    /// </summary>
    internal static unsafe class memend
    {
        public static void* dra(uint size)
        {
            // The returned pointer lies below 2 GiB, so callers may narrow it to int or uint.
            return Module1.New(size);
        }

        public static void dpk(uint addr)
        {
            // The uint is widened back to a pointer; delete ignores any address New did not hand
            // out.
            Module1.delete((void*)addr);
        }

        public static void dmr(int dst, uint dstSize, int src, uint count)
        {
            // A zero address on either side makes the copy a no-op.
            if (dst == 0 || src == 0)
            {
                return;
            }
            // At most dstSize bytes are copied, so a count larger than the destination is cut down
            // instead of making MemoryCopy throw.
            Buffer.MemoryCopy((void*)src, (void*)dst, dstSize, Math.Min(count, dstSize));
        }

        public static void delete(void* p, uint size)
        {
            Module1.delete(p);
        }
    }
}
