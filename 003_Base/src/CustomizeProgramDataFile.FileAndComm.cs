/*
 * PrdParaFuncCode converts function-code strings to and from a prefix and a category number using
 * one fixed prefix table. CstmzRtmWaveInfo saves and loads itself as XML and turns any exception
 * into false. CustomizableLogicAdaptor reads and writes function codes through Module1's loader
 * calls and records each loader result as status bits on the PrdParaFuncCode. The list methods
 * reuse the single-code read and write and differ only in whether they stop at the first failure.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;

public partial class PrdParaFuncCode
{
    /// <summary>
    /// 機能コードの区分（頭文字）。並び順が通信で使う区分番号（アドレス上位）になる。
    /// </summary>
    private static readonly string[] s_initials =
    {
        "F", "E", "C", "P", "H", "A", "b", "r", "J", "d", "U", "y", "o", "K", "L", "M",
        "W", "X", "Z", "S", "n", "SF", "u", "T"
    };

    /// <summary>
    /// 機能コード文字列を頭文字（区分）と番号に分ける。例: "F03" → "F", "03"、"H101" → "H", "101"。
    /// "d2-03" のように '-' を含むときは '-' の前後で分ける。
    /// </summary>
    public static bool ParseFuncCode(string strFuncCode, ref string strInitial, ref string strFuncNo)
    {
        if (string.IsNullOrEmpty(strFuncCode))
        {
            return false;
        }
        string code = strFuncCode.Trim();
        // A '-' takes priority, so "d2-03" splits into "d2" and "03", and the dash is trimmed from
        // the number.
        int split = code.IndexOf('-');
        if (split < 0)
        {
            split = 0;
            // Without a dash, the prefix is the run of leading letters, so "SF12" gives "SF" and
            // "12".
            while (split < code.Length && char.IsLetter(code[split]))
            {
                split++;
            }
        }
        string initial = code.Substring(0, split);
        string no = code.Substring(split).TrimStart('-');
        // A code with no prefix, such as "03", or with no number, such as "F", fails, and the ref
        // arguments stay untouched on every failure.
        if (initial.Length == 0 || no.Length == 0)
        {
            return false;
        }
        // The number must be all digits, so "F0A" fails.
        foreach (char c in no)
        {
            if (!char.IsDigit(c))
            {
                return false;
            }
        }
        strInitial = initial;
        strFuncNo = no;
        return true;
    }

    /// <summary>
    /// 頭文字（または機能コード）から区分番号を求める
    /// </summary>
    public static bool GetAddressH(string strInitial, ref byte byAddressH)
    {
        if (string.IsNullOrEmpty(strInitial))
        {
            return false;
        }
        string initial = strInitial, no = null;
        // Either a bare prefix or a full code is accepted: "F" fails parsing and is looked up as
        // it is, while "F03" is reduced to "F". The table index is the result, so "C" gives 2.
        if (ParseFuncCode(strInitial, ref initial, ref no) == false)
        {
            initial = strInitial;
        }
        int index = Array.IndexOf(s_initials, initial);
        if (index < 0)
        {
            return false;
        }
        byAddressH = (byte)index;
        return true;
    }

    /// <summary>
    /// 区分番号から頭文字を求める（不明なときは空文字列）。全機種で同じ表を使う。
    /// </summary>
    public static string GetInitial(byte byAddressH, int nKisyu)
    {
        // The table has 24 entries, so 24 and above give an empty string.
        return byAddressH < s_initials.Length ? s_initials[byAddressH] : string.Empty;
    }
}

public partial class CstmzRtmWaveInfo
{
    public Boolean Save(String strFilePath)
    {
        try
        {
            // Exceptions from opening, writing or closing the file are all reported as false.
            using (CstmzXmlWriter xmlWriter = new CstmzXmlWriter(strFilePath, XML_TAG_ROOT))
            {
                this.WriteXmlElement(xmlWriter);
                xmlWriter.Close();
            }
            return true;
        }
        catch (Exception)
        {
            return false;
        }
    }

    public Boolean Load(String strFilePath)
    {
        try
        {
            // ReadXmlElement is handed to CstmzXmlLoopReader as its callback; a missing file or
            // malformed XML ends in false.
            using (XmlReader xmlReader = XmlReader.Create(strFilePath))
            {
                CstmzXmlLoopReader.ReadXmlElement(xmlReader, this.ReadXmlElement);
            }
            return true;
        }
        catch (Exception)
        {
            return false;
        }
    }
}

public partial class CustomizableLogicAdaptor
{
    // 機能コードのステータス（IsPwLockedCode / IsNotExistsCode で判定する）
    private const UInt16 STATUS_PW_LOCKED = 0x8000;
    private const UInt16 STATUS_NOT_EXISTS = 0x4000;
    private const UInt16 STATUS_COMM_ERROR = 0x2000;

    /// <summary>
    /// 通信開始（ポートロック）。他のキーがロック中なら失敗する。
    /// </summary>
    public static Boolean StartCommunicationWithPortLock(Object key, int nKyoku)
    {
        // The key that already holds the lock may call again and replaces the station number,
        // while any other key is refused.
        if (m_commWithPortLock != null && m_commWithPortLock != key)
        {
            return false;
        }
        m_commWithPortLock = key;
        m_nCommID = nKyoku;
        return true;
    }

    /// <summary>
    /// 暗号化ファイルの作業用パス（一時フォルダ）
    /// </summary>
    public static String GetEncriptedFilePath(String strFilePath)
    {
        // Only the file name is kept, so same-named files from different folders share one temp
        // path.
        return Path.Combine(Path.GetTempPath(), Path.GetFileName(strFilePath) + ".enc");
    }

    public static Boolean IsPwLockedCode(UInt16 usStatus)
    {
        return (usStatus & STATUS_PW_LOCKED) != 0;
    }

    public static Boolean IsNotExistsCode(UInt16 usStatus)
    {
        return (usStatus & STATUS_NOT_EXISTS) != 0;
    }

    /// <summary>
    /// Loader results map to status bits: 0 gives none, 2 gives not-exists, 3 gives
    /// password-locked, and anything else gives communication error.
    /// </summary>
    private static UInt16 ToStatus(int nResult)
    {
        switch (nResult)
        {
            case 0: return 0;
            case 2: return STATUS_NOT_EXISTS;
            case 3: return STATUS_PW_LOCKED;
            default: return STATUS_COMM_ERROR;
        }
    }

    public static Boolean ReadFuncCode(Int16 sKyoku, PrdParaFuncCode funcCode)
    {
        UInt16 usValue;
        int nResult = Module1.Loader_Dev_FuncCode_Read(sKyoku, funcCode.FuncCode, out usValue);
        funcCode.Status = ToStatus(nResult);
        // Value changes only on success, so after a failed read it keeps the old value while
        // Status records the reason.
        if (nResult == 0)
        {
            funcCode.Value = usValue;
        }
        return nResult == 0;
    }

    public static Boolean WriteFuncCode(Int16 sKyoku, PrdParaFuncCode funcCode)
    {
        int nResult = Module1.Loader_Dev_FuncCode_Write(sKyoku, funcCode.FuncCode, funcCode.Value);
        funcCode.Status = ToStatus(nResult);
        return nResult == 0;
    }

    public static Boolean ReadFuncCodes(Int16 sKyoku, PrdParaFuncCodes funcCodes)
    {
        bool bResult = true;
        foreach (PrdParaFuncCode funcCode in funcCodes.GetFuncCodeList())
        {
            // Every code is read even after a failure; the result just turns false and stays
            // false.
            bResult &= ReadFuncCode(sKyoku, funcCode);
        }
        return bResult;
    }

    public static Boolean WriteFuncCodes(Int16 sKyoku, PrdParaFuncCodes funcCodes, Boolean bContinue)
    {
        return WriteAll(sKyoku, funcCodes.GetFuncCodeList(), bContinue);
    }

    public static Boolean ReadMonFuncCodes(Int16 sKyoku, PrdParaMonFuncList funcList, Boolean bContinue)
    {
        bool bResult = true;
        foreach (PrdParaFuncCode funcCode in funcList)
        {
            bResult &= ReadFuncCode(sKyoku, funcCode);
            // Because the result stays false after any failure, bContinue false stops the loop at
            // the first failed read.
            if (!bResult && !bContinue)
            {
                break;
            }
        }
        return bResult;
    }

    public static Boolean WriteMonFuncCodes(Int16 sKyoku, PrdParaMonFuncList funcList, Boolean bContinue)
    {
        return WriteAll(sKyoku, funcList, bContinue);
    }

    /// <summary>bContinue が false なら最初の失敗で止める</summary>
    private static Boolean WriteAll(Int16 sKyoku, System.Collections.Generic.IEnumerable<PrdParaFuncCode> funcCodes, Boolean bContinue)
    {
        bool bResult = true;
        foreach (PrdParaFuncCode funcCode in funcCodes)
        {
            bResult &= WriteFuncCode(sKyoku, funcCode);
            if (!bResult && !bContinue)
            {
                break;
            }
        }
        return bResult;
    }
}
