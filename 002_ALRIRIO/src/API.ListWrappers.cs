/*
 * Turns native loader calls that fill a caller-supplied buffer with a NUL-terminated string into
 * .NET strings and string arrays. Each public method passes a lambda that forwards its own
 * arguments plus the buffer pointer. GetString pins a 500-byte buffer, runs the call and throws
 * ArgumentException on a non-zero status. It then decodes the text up to the first NUL, and
 * GetList splits that text on commas. Text is decoded as Shift_JIS, except in GetDefineFileName,
 * which uses the system default encoding.
 */
using System;
using System.Text;

namespace ALRIRIO
{
    /// <summary>
    /// FLoaderの関数の上にあるリスト取得・文字列取得のラッパー
    /// (ネイティブ側は呼び出し元のバッファに、NULで終わるカンマ区切りのリストを書く)
    /// </summary>
    partial class API
    {
        /// <summary>
        /// ネイティブ側に渡すバッファのサイズ
        /// </summary>
        private const int LIST_BUFFER_SIZE = 500;

        public enum ERROR_INFO
        {
            EXR_INFO_ERROR = -1,
        }

        /// <summary>
        /// Receives a pointer into the pinned buffer and returns a status, where 0 means success.
        /// </summary>
        private unsafe delegate int ListGetter(char* buffer);

        /// <summary>
        /// バッファを取る関数を呼び、NULまでの文字列を返します。失敗時はArgumentException
        /// </summary>
        private static unsafe string GetString(ListGetter getter, Encoding encoding)
        {
            // A new array is zero-filled, so a call that writes nothing yields an empty string.
            byte[] buffer = new byte[LIST_BUFFER_SIZE];
            int nRet;
            fixed (byte* p = buffer)
            {
                // The pointer is valid only inside the fixed block, where the garbage collector
                // cannot move the buffer.
                nRet = getter((char*)p);
            }
            if (nRet != 0)
            {
                throw new ArgumentException();
            }
            // The whole buffer is decoded and then cut at the first NUL: the bytes for A,B
            // followed by a NUL give "A,B".
            return encoding.GetString(buffer).Split('\0')[0];
        }

        private static unsafe string GetString(ListGetter getter)
        {
            return GetString(getter, Encoding.GetEncoding(932));
        }

        /// <summary>
        /// カンマ区切りのリストを配列にします。空のリストは要素0の配列
        /// </summary>
        private static unsafe string[] GetList(ListGetter getter)
        {
            string strList = GetString(getter);
            // Splitting an empty string would give one empty element, hence the check; "A,B" gives
            // two items, and "A,,B" keeps an empty middle item.
            return strList == string.Empty ? new string[0] : strList.Split(',');
        }

        public static unsafe string[] GetModelList()
        {
            // The native function takes a byte pointer, so the char pointer is cast back.
            return GetList(p => Loader_Func_KisyuString_Get((byte*)p));
        }

        public static unsafe string[] GetCustomizableModelList()
        {
            return GetList(p => Loader_Func_CustomizableKisyuString_Get((byte*)p));
        }

        public static unsafe string[] GetRegionList(int indexModel)
        {
            return GetList(p => Loader_Func_LangString_Get(indexModel, p));
        }

        public static unsafe string[] GetVoltageList(int indexInit, int indexModel)
        {
            return GetList(p => Loader_Func_VoltStringList_Get(indexInit, indexModel, p));
        }

        public static unsafe string[] GetCapacityList(int indexInit, int indexModel, int indexVoltage)
        {
            return GetList(p => Loader_Func_CapaStringList_Get(indexInit, indexModel, indexVoltage, p));
        }

        public static unsafe string[] GetConnectionInverterList()
        {
            return GetList(p => Loader_Func_ConnectInvList_Get(p));
        }

        public static unsafe string[] GetInstallRegionList()
        {
            return GetList(p => Loader_Func_LangInstallString_Get(p));
        }

        /// <summary>
        /// 初期化種別のリスト(カンマ区切り)
        /// </summary>
        public static unsafe string GetInitList(int indexModel)
        {
            // Returned as the raw comma-separated text, not split into items.
            return GetString(p => Loader_Func_InitStringList_Get(indexModel, p));
        }

        /// <summary>
        /// 機能安全の初期化種別のリスト(カンマ区切り)
        /// </summary>
        public static unsafe string GetFuncSafetyInitList(int indexModel, bool isDecode)
        {
            return GetString(p => Loader_FuncSafe_InitStringList_Get(indexModel, p, isDecode));
        }

        /// <summary>
        /// 機種の定義ファイル名の先頭部分
        /// </summary>
        public static unsafe string GetFileHeader(int indexModel)
        {
            return GetString(p => Loader_Func_FilterString_Get(indexModel, p));
        }

        public static unsafe string GetCurrectRegionDir()
        {
            return GetString(p => Loader_Func_CurrectRegionDir_Get(p));
        }

        /// <summary>
        /// オプション種別を読み出す機能コード
        /// </summary>
        public static unsafe string GetOptionalFuncCodeType(int kisyu, int gene)
        {
            return GetString(p => Loader_Func_OptionalFuncCodeType_Get(kisyu, gene, p));
        }

        /// <summary>
        /// ROM番号に合う定義ファイルのパス
        /// </summary>
        public static unsafe string GetDefineFileName(int indexKisyu, int romNo)
        {
            // Decoded with the system default encoding rather than code page 932.
            return GetString(p => Loader_Func_File_DefaultSearch_Get(indexKisyu, romNo, p), Encoding.Default);
        }

        public static unsafe string ToRegionString(int indexRegion, int indexModel)
        {
            // The native call takes indexModel before indexRegion, the reverse of this method's
            // parameter order.
            return GetString(p => Loader_Func_Lang_Str_Get(indexModel, indexRegion, p));
        }

        public static unsafe string ToVoltageString(int indexVoltage, int indexInit, int indexModel)
        {
            return GetString(p => Loader_Func_Volt_Str_Get(indexVoltage, indexInit, indexModel, p));
        }

        public static unsafe string ToCapacityString(int indexCapacity, int indexInit, int indexModel, int indexVoltage)
        {
            return GetString(p => Loader_Func_Capa_Str_Get(indexCapacity, indexInit, indexModel, indexVoltage, p));
        }

        /// <summary>
        /// レポートの地域を設定します
        /// </summary>
        public static void SetLangSelectIndex(string strLang)
        {
            // Uses no buffer and checks no status; the string is passed straight through.
            Loader_Func_LangSelectIndex_Set(strLang);
        }
    }
}
