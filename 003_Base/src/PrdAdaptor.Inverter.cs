/*
 * Reads and writes inverter function codes through the FLoader.dll calls in Module1; Check turns
 * their status codes into exceptions, and the current station is found from the connection table.
 * Model identification reads a model word from the inverter, splits it into format and generation,
 * and looks the apply number up in ini tables. That number then locates the per-model file that
 * supplies status, serial and option codes. Raw words convert to display values by a power-of-ten
 * scale chosen from the data format, and strings are saved to and loaded from AES-encrypted files
 * that start with their IV.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// 各製品で異なる処理（インバータの読み書き・データフォーマット変換・機種情報）
/// </summary>
public partial class PrdAdaptor
{
    /// <summary>機能コード読込ダイアログの読込種別</summary>
    public enum Info_kind
    {
        ALL = 0,
        TOUCH_PANEL = 1,
        MODEL_ONLY = 2,
    }

    // 局番ごとのステータス用機能コード（機種ファイル [Device] LinkStatus）
    private static readonly Dictionary<short, string> s_statusCode = new Dictionary<short, string>();

    #region インバータ読み書き

    /// <summary>
    /// 機能コードを読み込む。usStatus には局のステータスワードを返す。
    /// 機能コードが無いときは SEHException、その他の失敗は IOException を投げる。
    /// </summary>
    public static UInt16 ReadFuncCode(Int16 kyoku, string code, ref UInt16 usStatus)
    {
        // The value is read first, so a missing code throws before any status lookup.
        UInt16 value = Read(kyoku, code);
        string statusCode;
        lock (s_statusCode)
        {
            // Each station's status code is looked up once and cached, even when empty, so the
            // model file is not read again for it; the lookup runs inside the lock.
            if (!s_statusCode.TryGetValue(kyoku, out statusCode))
            {
                statusCode = ReadModelIni(GetKisyuFromInverter(kyoku), "Device", "LinkStatus");
                s_statusCode[kyoku] = statusCode;
            }
        }
        // A model without LinkStatus reports status 0; otherwise the status word comes from a
        // second device read.
        usStatus = string.IsNullOrEmpty(statusCode) ? (UInt16)0 : Read(kyoku, statusCode);
        return value;
    }

    /// <summary>区分番号と番号で指定した機能コードを読み込む</summary>
    public static UInt16 ReadFuncCode(Int16 kyoku, byte addressH, byte funcNo)
    {
        // funcNo is padded to two digits, so 7 becomes "07" after the prefix.
        return Read(kyoku, PrdParaFuncCode.GetInitial(addressH, 0) + funcNo.ToString("D2"));
    }

    /// <summary>現在の対象インバータから読み込む</summary>
    public static UInt16 ReadFuncCode(string code)
    {
        return ReadFuncCode(ReadKyoku(), code);
    }

    public static void WriteFuncCode(Int16 kyoku, string code, UInt16 value)
    {
        Check(Module1.Loader_Dev_FuncCode_Write(kyoku, code, value), code);
    }

    /// <summary>複数の機能コードを読み込み、値を 10 進文字列で返す（機能コードが無いものは空文字列）</summary>
    public static string[] ReadMonitorFuncCode(Int16 kyoku, Int16 num, string[] codes)
    {
        string[] result = new string[num];
        // The loop stops at the shorter of num and codes.Length; entries past codes.Length stay
        // null.
        for (int i = 0; i < num && i < codes.Length; i++)
        {
            try
            {
                result[i] = Read(kyoku, codes[i]).ToString();
            }
            catch (SEHException)
            {
                result[i] = string.Empty;
            }
        }
        return result;
    }

    public static int ReadMonitorFuncCode(Int16 kyoku, string code)
    {
        return Read(kyoku, code);
    }

    private static UInt16 Read(Int16 kyoku, string code)
    {
        UInt16 value;
        Check(Module1.Loader_Dev_FuncCode_Read(kyoku, code, out value), code);
        return value;
    }

    private static void Check(int result, string code)
    {
        // Every non-zero status becomes an exception: 2 an SEHException, 3 an IOException, and any
        // other value an IOException saying the inverter is not connected.
        switch (result)
        {
            case 0:
                return;
            case 2:
                throw new SEHException("Function code not found: " + code);
            case 3:
                throw new IOException("Write refused: " + code);
            default:
                throw new IOException("Inverter not connected");
        }
    }

    /// <summary>
    /// 現在の対象インバータの局番（接続リストで選択中のもの）
    /// </summary>
    public static unsafe Int16 ReadKyoku()
    {
        int select;
        Module1.Loader_Func_ConnectionNo_Get(out select);
        // New zero-fills the block, and 2544 bytes hold the 32 entries of 79 bytes.
        stConnectedSetData* table = (stConnectedSetData*)Module1.New(2544);
        try
        {
            if (Module1.Loader_Com_ConectSetGet(table) != 0)
            {
                // 0 means no station; it is returned when the table cannot be read or no entry
                // matches.
                return 0;
            }
            for (int i = 0, n = 0; i < 32; i++)
            {
                // select counts only checked entries with a non-zero ID, and short-circuiting
                // makes n++ run only for those. Example: entries with IDs 0, 3 (checked), 5
                // (unchecked) and 7 (checked) and a select of 1 return 7.
                if (table[i].nID != 0 && table[i].bCheck == 1 && n++ == select)
                {
                    return (Int16)table[i].nID;
                }
            }
            return 0;
        }
        finally
        {
            // The block goes back to Module1's free list for reuse.
            Module1.delete(table);
        }
    }

    /// <summary>現在の対象インバータの機種番号（apply）</summary>
    public static int GetKisyuFromInverter()
    {
        return GetKisyuFromInverter(ReadKyoku());
    }

    /// <summary>
    /// インバータの形式コード・オプション・機種 ID から機種番号（apply）を求める（不明は 0xFFFF）
    /// </summary>
    public static int GetKisyuFromInverter(Int16 kyoku)
    {
        string xloader = Path.Combine(Utility.GetApplicationDirectoryPath(), InvInfo.LoaderIni);
        UInt16 model = Read(kyoku, Utility.ReadStringFromIniFile(xloader, "InvTypeDisplay", "ModelFuncCode"));
        // The top nibble is the format and the next one the generation, so model 0x2300 gives
        // format 2 and generation 3.
        UInt16 format = (UInt16)((model >> 12) & 0xF), generation = (UInt16)((model >> 8) & 0xF);
        int apply = ConvertInverterKisyuCodeToApply(format, generation, 0, 0);
        // For an unknown model, the optional and ID codes are not read.
        if (apply == 0xFFFF)
        {
            return apply;
        }
        // An empty code name means that value is taken as 0 instead of being read.
        string optional = GetOptionalFuncCode(format, generation), kisyuId = GetKisyuIdFuncCode(format, generation);
        UInt16 optionalValue = string.IsNullOrEmpty(optional) ? (UInt16)0 : Read(kyoku, optional);
        UInt16 kisyuIdValue = string.IsNullOrEmpty(kisyuId) ? (UInt16)0 : Read(kyoku, kisyuId);
        return ConvertInverterKisyuCodeToApply(format, generation, optionalValue, kisyuIdValue);
    }

    #endregion

    #region 機種情報

    /// <summary>機種ファイルのパス（StartupPath\Inverter{apply}\KisyuInf{apply}_FileName）</summary>
    public static string GetFileNameByKisyuCode(int kisyu)
    {
        string dir = Utility.GetApplicationDirectoryPath();
        string xloader = Path.Combine(dir, InvInfo.LoaderIni);
        string folder = Utility.ReadStringFromIniFile(xloader, "InverterType", "Inverter" + kisyu);
        string file = Utility.ReadStringFromIniFile(xloader, InvInfo.Section, InvInfo.KeyHead + kisyu + "_FileName");
        // The parts are joined with backslashes; a missing ini key leaves an empty segment.
        return dir + "\\" + folder + "\\" + file;
    }

    /// <summary>機種ファイルの値を読む</summary>
    public static string ReadModelIni(int kisyu, string section, string key)
    {
        return Utility.ReadStringFromIniFile(GetFileNameByKisyuCode(kisyu), section, key);
    }

    /// <summary>オプションコードを持つ機能コード（機種ファイル [Spec] OptionalFuncCode）</summary>
    public static string GetOptionalFuncCode(UInt16 kisyu, UInt16 generation)
    {
        int apply = ConvertInverterKisyuCodeToApply(kisyu, generation, 0, 0);
        // An unknown model gives no code, so callers read no optional value.
        return apply == 0xFFFF ? string.Empty : ReadModelIni(apply, "Spec", "OptionalFuncCode");
    }

    /// <summary>機種 ID を持つ機能コード（XLoader.ini [KISYUINF] KISYUID_FUNCCODE{形式}{世代}）</summary>
    public static string GetKisyuIdFuncCode(UInt16 kisyu, UInt16 generation)
    {
        string xloader = Path.Combine(Utility.GetApplicationDirectoryPath(), InvInfo.LoaderIni);
        // Format and generation are written in hex, so 10 and 2 give KISYUID_FUNCCODEA2.
        return Utility.ReadStringFromIniFile(xloader, InvInfo.Section, string.Format("KISYUID_FUNCCODE{0:X}{1:X}", kisyu, generation));
    }

    /// <summary>機種名（XLoader.ini [LOADER] Kisyu{i}）</summary>
    public static string GetKisyuName(UInt16 kisyu, UInt16 generation, UInt16 optional, UInt16 kisyuId)
    {
        return GetKisyuNameByApply(ConvertInverterKisyuCodeToApply(kisyu, generation, optional, kisyuId));
    }

    internal static string GetKisyuNameByApply(int apply)
    {
        string xloader = Path.Combine(Utility.GetApplicationDirectoryPath(), InvInfo.LoaderIni);
        int count;
        int.TryParse(Utility.ReadStringFromIniFile(xloader, "LOADER", "KisyuCount"), out count);
        for (int i = 0; i < count; i++)
        {
            // The values are compared as text, so an apply of 0xFFFF looks for "65535".
            if (Utility.ReadStringFromIniFile(xloader, "LOADER", "Kisyu" + i + "_Apply") == apply.ToString())
            {
                return Utility.ReadStringFromIniFile(xloader, "LOADER", "Kisyu" + i);
            }
        }
        return string.Empty;
    }

    /// <summary>
    /// 形式名（機種名 容量 仕向け）。model は形式ワード、capacity は容量コード（kW×100）、
    /// initSetVal は仕向けコード。
    /// </summary>
    public static string CreateInverterTypeName(UInt16 model, UInt16 capacity, UInt16 initSetVal, UInt16 optional, UInt16 kisyuId)
    {
        UInt16 format = (UInt16)((model >> 12) & 0xF), generation = (UInt16)((model >> 8) & 0xF);
        string name = GetKisyuName(format, generation, optional, kisyuId);
        int apply = ConvertInverterKisyuCodeToApply(format, generation, optional, kisyuId);
        string region = string.Empty;
        int count;
        int.TryParse(ReadModelIni(apply, "Spec", "RegionCount"), out count);
        // Each RegionN entry is "name,code". The loop does not stop early, so the last entry whose
        // code matches initSetVal wins.
        for (int i = 0; i < count; i++)
        {
            string[] item = ReadModelIni(apply, "Spec", "Region" + i).Split(',');
            if (item.Length > 1 && item[1].Trim() == initSetVal.ToString())
            {
                region = item[0];
            }
        }
        // capacity is in hundredths of a kW, so 750 prints as 7.5kW. Trim drops the trailing space
        // when no region matched.
        return string.Format("{0} {1}kW {2}", name, capacity / 100.0, region).Trim();
    }

    /// <summary>製造番号（機種ファイル [Device] Serial の機能コード。無い機種は空文字列）</summary>
    public static string GetSerialCode(Int16 kyoku)
    {
        string code = ReadModelIni(GetKisyuFromInverter(kyoku), "Device", "Serial");
        // The serial is the raw word written in decimal.
        return string.IsNullOrEmpty(code) ? string.Empty : Read(kyoku, code).ToString();
    }

    #endregion

    #region データフォーマット変換（1:整数 3:0.1 刻み 5:0.01 刻み。Module1.srvPrd_wDecimalPoint_XRd）

    public static int GetDecimalPoint(int kisyu, UInt16 dataFormat)
    {
        return GetDecimalPoint(kisyu, dataFormat, 0);
    }

    public static double ToDouble(UInt16 value, UInt16 format)
    {
        // The value is divided by 10 to the power of the decimal count, so 1234 with format 5
        // gives 12.34.
        return value / Math.Pow(10, Module1.srvPrd_wDecimalPoint_XRd(format, 0));
    }

    public static UInt16 ToUInt16(double value, UInt16 format)
    {
        // Math.Round rounds halves to even: 0.25 with format 3 gives 2.5, which rounds to 2. The
        // result is then clamped to 0..65535, so negative values become 0.
        double raw = Math.Round(value * Math.Pow(10, Module1.srvPrd_wDecimalPoint_XRd(format, 0)));
        return (UInt16)Math.Max(0, Math.Min(UInt16.MaxValue, raw));
    }

    public static UInt16 ToUInt16(int kisyu, double value, UInt16 format)
    {
        return ToUInt16(value, format);
    }

    public static string ToMegaDataFormatString(UInt16 value, UInt16 format, UInt16 region, UInt16 capacity, UInt16 maxFrequency)
    {
        // The text shows as many decimals as the scale, so 1234 with format 5 prints "12.34".
        return ToDouble(value, format).ToString("F" + Module1.srvPrd_wDecimalPoint_XRd(format, maxFrequency));
    }

    public static string ToMegaFloatDataFormatString(UInt16 value, UInt16 format)
    {
        return ToMegaDataFormatString(value, format, 0, 0, 0);
    }

    /// <summary>
    /// 属性（通信データと表示値の変換、刻み幅、小数点位置）。dData が 0 なら wData を表示値に、
    /// そうでなければ dData を通信データに変換する。
    /// </summary>
    public static SZokusei ReadZokusei(int kisyu, UInt16 format, UInt16 wData, double dData, int region, int capacity, int maxFrequency, int voltage, int mode)
    {
        SZokusei z = new SZokusei();
        z.wZokuse = format;
        z.nDecimalPoint = GetDecimalPoint(kisyu, format, maxFrequency);
        // One step of the last shown digit: 2 decimals give 0.01.
        z.dStep = Math.Pow(10, -z.nDecimalPoint);
        // A display value of exactly 0 counts as absent, so the raw word is converted instead.
        if (dData == 0)
        {
            z.wTransferData = wData;
            z.dTransferData = ToDouble(wData, format);
        }
        else
        {
            z.dTransferData = dData;
            z.wTransferData = ToUInt16(dData, format);
        }
        return z;
    }

    #endregion

    #region 暗号化ファイル（AES、先頭に IV）

    /// <summary>
    /// SHA-256 of a fixed string gives the same 32-byte key on every run, so AES uses a 256-bit key
    /// and files written here can be read back by ReadEncriptedFile.
    /// </summary>
    private static readonly byte[] s_fileKey =
        SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes("PrdAdaptor.EncriptedFile.v1"));

    public static bool WriteEncriptedFile(string strCharacter, string strFilePath)
    {
        try
        {
            using (Aes aes = Aes.Create())
            using (FileStream fs = new FileStream(strFilePath, FileMode.Create, FileAccess.Write))
            {
                aes.Key = s_fileKey;
                aes.GenerateIV();
                // The IV is written unencrypted at the start, which is where ReadEncriptedFile
                // reads it back from.
                fs.Write(aes.IV, 0, aes.IV.Length);
                // Disposing the CryptoStream writes the final padded block before the file is
                // closed.
                using (CryptoStream cs = new CryptoStream(fs, aes.CreateEncryptor(), CryptoStreamMode.Write))
                {
                    byte[] data = Encoding.UTF8.GetBytes(strCharacter);
                    cs.Write(data, 0, data.Length);
                }
            }
            return true;
        }
        catch (Exception)
        {
            // Any failure, including I/O, is reported as false instead of thrown.
            return false;
        }
    }

    public static string ReadEncriptedFile(string strFilePath)
    {
        using (Aes aes = Aes.Create())
        using (FileStream fs = new FileStream(strFilePath, FileMode.Open, FileAccess.Read))
        {
            // BlockSize is given in bits, so AES's 128 bits mean reading back the 16-byte IV
            // written first.
            byte[] iv = new byte[aes.BlockSize / 8];
            if (fs.Read(iv, 0, iv.Length) != iv.Length)
            {
                throw new IOException("Invalid encrypted file: " + strFilePath);
            }
            aes.Key = s_fileKey;
            aes.IV = iv;
            using (CryptoStream cs = new CryptoStream(fs, aes.CreateDecryptor(), CryptoStreamMode.Read))
            using (StreamReader reader = new StreamReader(cs, Encoding.UTF8))
            {
                // Unlike the write side, exceptions here propagate to the caller.
                return reader.ReadToEnd();
            }
        }
    }

    #endregion
}
