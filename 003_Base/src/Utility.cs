/*
 * Small static helpers for locating the application folder and a model's definition file through
 * XLoader.ini. Others test and build 16-bit bit masks. The rest convert strings between managed
 * text and null-terminated ANSI byte buffers.
 */
using System;
using System.Reflection;
using System.IO;
using System.Runtime.InteropServices;

public partial class Utility
{
    public static string GetApplicationDirectoryPath()
    {
        // ホストに入口のアセンブリが無いとき（テストなど）は本アセンブリの場所（同じ出力フォルダ）
        return Path.GetDirectoryName((Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).Location);
    }

    public static string GetModelFilePath(int model)
    {
        // XLoader.iniファイルの絶対パス取得
        string initFilePath = Path.Combine(
            Utility.GetApplicationDirectoryPath(),
            "XLoader.ini");

        //ファイル名
        string fileName;

        // Model 5 reads key Inverter5 in section InverterType of XLoader.ini, and a value X
        // becomes X.ini in the application folder.
        string modelStr = "Inverter" + Convert.ToString(model);
        //ファイル名取得
        fileName = Utility.ReadStringFromIniFile(
                initFilePath, "InverterType", modelStr);
        fileName = fileName + ".ini";

        // 定義ファイルの絶対パス作成
        string prdFilePath = Path.Combine(
            Utility.GetApplicationDirectoryPath(), fileName);
        return prdFilePath;
    }
    /// <summary>
    /// ビットが立っているかどうかを確認
    /// </summary>
    /// <param name="value"></param>
    /// <param name="mask"></param>
    /// <returns></returns>
    public static bool IsBitUp(UInt16 value, UInt16 mask)
    {
        // True only when every bit of mask is set: value 0x6 is true with mask 0x4 but false with
        // mask 0xC, and mask 0 is always true.
        return (((UInt16)(value & mask)) == mask) ? true : false;
    }

    /// <summary>
    /// マスク値を取得
    /// </summary>
    /// <param name="pos"></param>
    /// <returns></returns>
    public static UInt16 ToMask(int pos)
    {
        // pos 3 gives 0x0008; pos 16 to 31 give 0 after the cast to 16 bits.
        return (UInt16)(1 << pos);
    }

    /// <summary>
    /// 非管理文字列を管理文字列に変換する。
    /// </summary>
    /// <param name="pIn">非管理文字列</param>
    public unsafe static string UnmanagedStringA2ManagedString(sbyte* pIn)
    {
        // Reads bytes up to the first zero byte and decodes them with the system ANSI code page.
        return Marshal.PtrToStringAnsi(new IntPtr((void*)pIn));
    }

    /// <summary>
    /// 管理文字列を非管理文字列に変換する。
    /// </summary>
    /// <param name="strIn">管理文字列</param>
    /// <param name="pOut">変換後の非管理文字列</param>
    /// <param name="len">配列のサイズ</param>
    public unsafe static sbyte* ManagedString2UnmanagedStringA(string strIn, sbyte* pOut, int len)
    {
        // The first check counts characters, so "abc" needs len of at least 4; a null strIn throws
        // NullReferenceException here.
        if (pOut != null && len >= (strIn.Length + 1))
        {
            sbyte sByteRtn;
            sbyte* pPos;
            IntPtr pwPos;
            long i;

            pwPos = Marshal.StringToHGlobalAnsi(strIn);
            pPos = (sbyte*)pwPos.ToPointer();
            int n = 0;
            while (pPos[n] != (sbyte)0) n++;
            // The second check uses the ANSI byte count, which can exceed the character count for
            // double-byte characters; the temporary buffer is freed before returning null.
            if (n >= len)
            {
                Marshal.FreeHGlobal(pwPos);
                return null;
            }
            // i is the distance from source to destination, so i + pPos addresses the matching
            // destination byte as pPos advances.
            i = pOut - pPos;

            // Copies up to and including the terminating zero, so the output buffer always ends
            // null-terminated.
            do
            {
                sByteRtn = *pPos;
                *(sbyte*)(i + pPos) = sByteRtn;
                pPos++;
            } while (sByteRtn != (sbyte)0);

            //Marshalで確保したメモリを開放する。
            Marshal.FreeHGlobal(pwPos);

            return pOut;
        }
        return null;
    }


}
