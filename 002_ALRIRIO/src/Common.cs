/// <summary>
/// 共通クラス
/// </summary>
/// <remarks>
/// 共通処理を定義
/// </remarks>
using System;
using System.Windows.Forms;
using System.Text;
using WeifenLuo.WinFormsUI.Docking;
using System.IO;
using ALRIRIO.Class.CINIread;
using ALRIRIO.FormSource.MainForm.SettingFile;

namespace ALRIRIO
{
    /// <summary>
    /// Static helpers shared across the application: message boxes, decoding of NUL-terminated byte
    /// buffers, hex formatting, CSV encoding lookup, gzip copying of files, detaching MDI child
    /// forms, and a code page 932 round-trip text check. GetKisyuIniPath reads the application INI
    /// in the startup folder to build the path of a per-model INI file. The protect readers open
    /// that file to get a function-code name, then read the code through PrdAdaptor. The
    /// five-argument getPWINVProtect first switches the target inverter through API, then delegates
    /// to the single-model overload.
    /// </summary>
    class Common
    {
        #region 定数
        /// <summary>アプリケーションINIファイル名</summary>
        private const string APP_INI = @"\XLoader.INI";

        /// <summary>デフォルトの言語コード：日本語</summary>
        private const string DEFAULT_JAPAN = "ja";

        /// <summary>デフォルトの言語コード：英語</summary>
        private const string DEFAULT_US = "us";

        /// <summary>言語名：日本語</summary>
        private const string CULTURE_JAPAN = "ja-JP";

        /// <summary>言語コード：英語</summary>
        private const string CULTURE_US = "en-US";

        /// <summary>[KISYUINF] セクション文字列</summary>
        private const string INI_KISYU_SECTION = "KISYUINF";

        /// <summary>[KisyuInf{0}_FileName] キー文字列</summary>
        private const string INI_KISYU_FILENAME_KEY = "KisyuInf{0}_FileName";

        /// <summary>機種コード定義ファイル拡張子：英語</summary>
        private const string KISYU_INI_EN = "_EN.ini";

        /// <summary>機種コード定義ファイル拡張子：日本語</summary>
        private const string KISYU_INI_JA = "_ja-jp.ini";

        /// <summary>[InverterType] セクション文字列</summary>
        private const string INI_INVERTERTYPE_SECTION = "InverterType";

        /// <summary>[Inverter{0}] キー文字列</summary>
        private const string INI_INVERTER_KEY = "Inverter{0}";

        /// <summary>[Language] セクション文字列</summary>
        private const string INI_SECTION_LANGUAGE = "Language";

        /// <summary> 機種別INIファイル FncK221 キー文字列</summary>
        public const string KISYUINI_KEY_FNCK221 = "FncK221";

        /// <summary> 機種別INIファイル FncK222 キー文字列</summary>
        public const string KISYUINI_KEY_FNCK222 = "FncK222";

        /// <summary> 機種別INIファイル FncF00 キー文字列</summary>
        public const string KISYUINI_KEY_FNCF00 = "FncF00";
        #endregion 定数

        /// <summary>機能コードの通信フラグ</summary>
        public enum AccessFlg : byte
        {
            /// <summary>
            /// This is the only member declared; its underlying byte value is 2.
            /// </summary>
            READ = 2,   // 読み出しのみ
        }

        #region 総合パフォーマンスのデバック用の時間チェック
        /// <summary>時間計測用</summary>
        public static ConsoleStopWatch _watch = new ConsoleStopWatch();
        #endregion 総合パフォーマンスのデバック用の時間チェック

        #region 警告メッセージダイアログボックスの表示
        /// <summary>
        /// 警告メッセージダイアログボックスの表示
        /// </summary>
        /// <param name="warning">設定したい警告メッセージ</param>
        /// <remarks>
        /// 設定したい警告メッセージを表示するメッセージダイアログボックスを表示
        /// </remarks>
        public static void dispWarning(String warning)
        {
            // The caption comes from the resource string Str_Warning; with only an OK button the
            // dialog result is discarded.
            MessageBox.Show(warning, Properties.Resources.Str_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
        #endregion 警告メッセージダイアログボックスの表示

        #region エラーメッセージダイアログボックスの表示
        /// <summary>
        /// エラーメッセージダイアログボックスの表示
        /// </summary>
        /// <param name="warning">設定したいエラーメッセージ</param>
        /// <remarks>
        /// 設定したいエラーメッセージを表示するメッセージダイアログボックスを表示
        /// </remarks>
        public static void dispError(String warning)
        {
            // Same as dispWarning but with the Str_Err caption and the error icon.
            MessageBox.Show(warning, Properties.Resources.Str_Err, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        #endregion エラーメッセージダイアログボックスの表示

        #region 情報メッセージダイアログボックスの表示
        /// <summary>
        /// 情報メッセージダイアログボックスの表示[OK]
        /// </summary>
        /// <param name="infomation">設定したい情報メッセージ</param>
        /// <remarks>
        /// 設定したい情報メッセージを表示するメッセージダイアログボックスを表示
        ///  - OKボタンのみ
        /// </remarks>
        public static void dispInfoOK(String infomation)
        {
            // The caption is a fixed literal, not a resource string, so unlike the warning and
            // error dialogs it does not come from resources.
            MessageBox.Show(infomation, "FVR Loader", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        /// <summary>
        /// 情報メッセージダイアログボックスの表示[OK][Cancel]
        /// </summary>
        /// <param name="infomation">設定したい情報メッセージ</param>
        /// <remarks>
        /// 設定したい情報メッセージを表示するメッセージダイアログボックスを表示
        ///  - OKボタン、Cancelボタン
        /// </remarks>
        public static DialogResult dispInfoOKCancel(String infomation)
        {
            // The caller gets OK or Cancel; closing the dialog from its title bar also yields
            // Cancel because a Cancel button exists.
            return MessageBox.Show(infomation, "FVR Loader",
                MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
        }
        /// <summary>
        /// 情報メッセージダイアログボックスの表示[Yes][No][Cancel]
        /// </summary>
        /// <param name="infomation">設定したい情報メッセージ</param>
        /// <returns></returns>
        /// <remarks>
        /// 設定したい情報メッセージを表示するメッセージダイアログボックスを表示
        ///  - Yesボタン、Noボタン,Cancelボタン
        /// </remarks>
        public static DialogResult dispInfoYesNoCancel(String infomation)
        {
            // The caller gets Yes, No or Cancel, and Cancel also results from closing the dialog.
            return MessageBox.Show(infomation, "FVR Loader",
                MessageBoxButtons.YesNoCancel, MessageBoxIcon.Information);
        }
        #endregion 情報メッセージダイアログボックスの表示


        #region Unicode文字列に変換
        /// <summary>
        /// Shift-Jis(2バイト)文字列をUnicode文字列に変換
        /// </summary>
        /// <param name="str">変換対象の文字列</param>
        /// <returns>変換された文字列</returns>
        public static string ToUnicode(byte[] str)
        {
            // バイト配列形式から文字列形式に変換
            string str1 = Encoding.GetEncoding(932).GetString(str);

            // 不要文字'\0'以降の文字列は削除
            return str1.IndexOf('\0') < 0 ? str1 : str1.Substring(0, str1.IndexOf('\0'));
        }
        #endregion Unicode文字列に変換


        #region アスキー文字列に変換
        /// <summary>
        /// UTF-8文字列をアスキー文字列に変換
        /// </summary>
        /// <param name="str">変換対象の文字列</param>
        /// <returns>変換された文字列</returns>
        public static string AnsiToUnicode(byte[] str)
        {
            // バイト配列形式から文字列形式に変換
            string str1 = Encoding.Default.GetString(str);

            // 不要文字'\0'以降の文字列は削除
            return str1.IndexOf('\0') < 0 ? str1 : str1.Substring(0, str1.IndexOf('\0'));
        }
        #endregion アスキー文字列に変換


        #region HEX形式に変換
        /// <summary>
        /// HEX形式に変換
        /// </summary>
        /// <param name="value">変換対象の文字列</param>
        /// <returns>返還された16進数文字列</returns>
        public static string ToHex(double value)
        {

            // The rounded text is parsed into tmp. For example, 255.6 formats as "256", parses to
            // 256 and returns "0x100".
            int tmp = 0;

            // double を int型にキャスト
            // ToInt32(formData[0]) ⇒ 内部的に[.]の場合は丸めて0 or 1 が返却される
            if (int.TryParse(value.ToString("0"), out tmp))
            {

                // 数値として扱う意味がなので、ここだけUShortと同じ変換を行う
                if (tmp < 0)
                {
                    // Keeps the low 16 bits through an unchecked cast: -1 becomes 65535, so the
                    // result is "0xFFFF", and -65536 becomes 0, giving "0x0".
                    tmp = (ushort)tmp;
                }


                // 文字列を 16進数文字列に変更(大文字対応)
                String tmp2 = Convert.ToString(tmp, 16).ToUpper();

                // 先頭x0 を加えて返却
                return "0x" + tmp2;
            }
            else
            {
                // Reached when the rounded text does not parse as an int, for example 3e9, NaN or
                // infinity.
                throw new System.ArgumentException();
            }
        }
        #endregion HEX形式に変換

        #region CSVファイルのエンコーディング済みのCSVファイルを読み込む
        /// <summary>
        /// エンコーディング済みのCSVファイルを読み込む
        /// </summary>
        /// <returns>エンコーディング情報</returns>
        /// <remarks>
        /// ・CSVファイルの中身にの文字列はshift_jis形式です。CSVで扱う文字列は、shift_jisで扱ってください。
        /// テキスト情報の文章も文字列の両方ともshift_jis形式
        /// ・プロパティの文字列はutf-8を使用
        /// </remarks>
        public static Encoding GetCsvFileEncoding()
        {
            // The encoding name is a resource string, and Encoding.GetEncoding throws if that name
            // is not a known encoding.
            return Encoding.GetEncoding(Properties.Resources.Common_Encoding_CsvFile);
        }
        #endregion CSVファイルのエンコーディング済みのCSVファイルを読み込む
        /// <summary>
        /// 機種INIコードから機種INIファイルのパスを取得し、返す
        /// </summary>
        /// <param name="nKisyuCode">機種コード</param>
        /// <returns>機種INIファイルパス</returns>
        public static String GetKisyuIniPath(int nKisyuCode)
        {
            // 内部でのKISYUINFを参照するので習慣があるイニファイル読み込みクラスはstatic化できず。
            String sIniFilePath = "";

            // One builder is reused for the file name and then for the full path, and it is
            // cleared before each use.
            StringBuilder sbTmp = new StringBuilder();

            // APP_INI begins with a backslash, so plain concatenation with the startup folder
            // gives a full path to the application INI.
            cIni iniAmp = new cIni(Application.StartupPath + APP_INI);
            //从设置读“语言”
            String sLang = iniAmp.GetIniString(
                            INI_SECTION_LANGUAGE,
                            MainSetting.Default.Language
                );

            //机种INI文件路径取得
            try
            {
                // The key embeds the model code, so code 3 reads KisyuInf3_FileName in the
                // KISYUINF section.
                sIniFilePath = iniAmp.GetIniString(INI_KISYU_SECTION, string.Format(INI_KISYU_FILENAME_KEY, nKisyuCode));

                // Keeps only the text before the first dot: "abc.ini" becomes "abc" and "a.b.ini"
                // becomes "a". An empty value stays empty because Split returns one empty element.
                sIniFilePath = sIniFilePath.Split(new char[] { '.' })[0];

                //空串则返回空串
                if (sIniFilePath == "")
                {
                    // An empty file name returns "" before the inverter-type directory is looked
                    // up, the same result as the failure path.
                    return "";
                }

                //INI文件名构建。文件名_语言.ini
                sbTmp.Remove(0, sbTmp.Length);
                // The name is built as base, underscore, language, ".ini", so "abc" with language
                // "ja-JP" gives "abc_ja-JP.ini".
                sbTmp.Append(sIniFilePath);
                sbTmp.Append("_");
                // An empty language value falls back to CULTURE_JAPAN, so the name always has a
                // language suffix.
                if (sLang != "")
                {
                    sbTmp.Append(sLang);
                }
                else
                {
                    sbTmp.Append(CULTURE_JAPAN);
                }
                sbTmp.Append(".ini");

                // The finished name is saved here because the builder is cleared next to build the
                // full path.
                sIniFilePath = sbTmp.ToString();

                //取得机种类型目录
                String sInverterTypeDir = iniAmp.GetIniString(
                    INI_INVERTERTYPE_SECTION,
                    String.Format(INI_INVERTER_KEY, nKisyuCode)
                );

                //INI路径构建。启动目录\机种类型目录\文件名_语言.ini
                sbTmp.Remove(0, sbTmp.Length);
                // The result has the form startup folder, inverter-type directory, file name, for
                // example StartupPath\DirX\abc_ja-JP.ini.
                sbTmp.Append(Application.StartupPath);
                sbTmp.Append("\\");
                sbTmp.Append(sInverterTypeDir);
                sbTmp.Append("\\");
                sbTmp.Append(sIniFilePath);
            }
            catch
            {
                // Any exception clears the builder, so the caller receives "" and cannot tell a
                // read failure from a missing entry.
                sbTmp.Remove(0, sbTmp.Length);
            }

            return sbTmp.ToString();
        }

        #region 圧縮・解凍
        /// <summary>
        /// ファイルを圧縮
        /// </summary>
        /// <param name="strTempFile">圧縮前のファイル名</param>
        /// <param name="strCompressFile">圧縮後のファイル名</param>
        /// <returns>true:成功 false:失敗</returns>
        public static bool CompressionFile(string strTempFile, string strCompressFile)
        {
            // Stays true unless opening a file or copying throws; errors while closing or deleting
            // do not change it.
            bool bMethodResult = true;		// メソッドの戻り値
            FileStream fsComp = null;		// ファイルストリーム[作成]
            System.IO.Compression.GZipStream gzipStream = null;		// ストリーム
            FileStream fsTemp = null;		// ファイルストリーム[読込]

            // The output file is created before the input is opened, so a missing input still
            // leaves a new, empty compressed file behind.
            try
            {
                // 出力するファイルストリームを作成
                fsComp = new FileStream(strCompressFile, FileMode.Create);

                // 圧縮用のストリームを作成（モード：圧縮）
                gzipStream = new System.IO.Compression.GZipStream(
                                        fsComp,
                                        System.IO.Compression.CompressionMode.Compress);



                // 圧縮するファイルを読み込む
                fsTemp = new FileStream(strTempFile, FileMode.Open, FileAccess.Read);

                // 1024Byteずつの処理
                byte[] buffer = null;
                // Copies the input in chunks of at most 1024 bytes into the gzip stream, writing
                // only the count actually read.
                while (true)
                {
                    // 1024Byte分のストリームを作成する
                    buffer = new byte[1024];

                    // ファイルストリームをReadMode Load
                    int bytesRead = fsTemp.Read(buffer, 0, buffer.Length);

                    // ReadModeの結果が0だったらBreak
                    if (bytesRead == 0)
                    {
                        // FileStream.Read returns 0 only at end of file, so this is the normal
                        // exit of the loop.
                        break;
                    }

                    // 結果が0d以外なら、その値単位で出力ファイルに書き込み
                    gzipStream.Write(buffer, 0, bytesRead);
                }


            }
            catch
            {
                // The exception is swallowed; the caller only sees false, and the streams are
                // still closed below.
                bMethodResult = false;
            }

            // ストリームをClose
            try
            {
                // The gzip stream is closed before the file stream so that its final compressed
                // block and trailer reach the file. GZipStream closes the underlying stream by
                // default, and a second Close on it does nothing.
                if (gzipStream != null)
                {
                    gzipStream.Close();
                }

                if (fsComp != null)
                {
                    fsComp.Close();
                }

                // The input must be closed before the delete below, because an open handle would
                // keep the file in place. The source file is deleted whether or not compression
                // succeeded.
                if (fsTemp != null)
                {
                    fsTemp.Close();
                }

                // 対象ファイルを削除
                File.Delete(strTempFile);
            }
            catch
            {
                //エラー無視
            }

            // Failures in closing or deleting were ignored above, so true means the data was
            // copied, not that the source file is gone.
            return bMethodResult;
        }

        /// <summary>
        /// ファイルを解凍
        /// </summary>
        /// <param name="strCompressFile">解凍前のファイル名</param>
        /// <param name="strTempFile">解凍後のファイル名</param>
        /// <returns>true:成功 false:失敗</returns>
        public static bool DecompressionFile(string strCompressFile, string strTempFile)
        {
            // Stays true unless opening or decompressing throws; close errors are ignored.
            bool bMethodResult = true;		// メソッドの戻り値
            FileStream fsComp = null;		// ファイルストリーム[読込]
            System.IO.Compression.GZipStream gzipStream = null;		// ストリーム
            FileStream fsTemp = null;		// ファイルストリーム[作成]

            // The input is opened and wrapped before the output is created, so a missing input
            // leaves no output file.
            try
            {
                // 圧縮したファイルを展開するファイルストリームを作成
                fsComp = new FileStream(strCompressFile, FileMode.Open, FileAccess.Read);

                // 圧縮用のストリームを作成（モード：解凍）
                gzipStream = new System.IO.Compression.GZipStream(
                                            fsComp,
                                            System.IO.Compression.CompressionMode.Decompress);


                // 展開すると同時に書き込む出力ファイル
                fsTemp = new FileStream(strTempFile, FileMode.Create);

                // 1024Byteずつの処理
                byte[] buffer = null;
                // Each read returns decompressed bytes, at most 1024 per call and possibly fewer,
                // and only that count is written.
                while (true)
                {
                    // 1024Byte分のストリームを作成する
                    buffer = new byte[1024];

                    // ファイルストリームをReadMode Load
                    int bytesRead = gzipStream.Read(buffer, 0, buffer.Length);

                    // ReadModeの結果が0だったらBreak
                    if (bytesRead == 0)
                    {
                        // A zero count marks the end of the decompressed data.
                        break;
                    }

                    // 結果が0d以外なら、その値単位で出力ファイルに書き込み
                    fsTemp.Write(buffer, 0, bytesRead);
                }
            }
            catch
            {
                // Corrupt or truncated gzip data throws here and returns false, and any partly
                // written output file stays on disk.
                bMethodResult = false;
            }

            // ストリームをClose
            try
            {
                // Closing in the same order as CompressionFile; a repeated close of fsComp after
                // the gzip stream has closed it does nothing.
                if (gzipStream != null)
                {
                    gzipStream.Close();
                }

                if (fsComp != null)
                {
                    fsComp.Close();
                }

                if (fsTemp != null)
                {
                    fsTemp.Close();
                }
            }
            catch
            {
                //エラー無視
            }


            // Unlike CompressionFile, the compressed source file is kept.
            return bMethodResult;
        }
        #endregion 圧縮・解凍

        #region ドライブプロテクト取得
        /// <summary>
        /// ドライブプロテクト解除コードの取得
        /// </summary>
        /// <param name="nCustomizable">カスタマイ指定</param>
        /// <param name="nKUpper">K39H</param>
        /// <param name="nKLower">K39L</param>
        /// <param name="nKisyuCode">アンプ機種</param>
        /// <returns>true:成功 false:失敗</returns>
        public static bool getPWINVProtect(int nCustomizable, out int nKUpper, out int nKLower, int  nKisyuCode, Int16 sKyoku)
        {
            // The model INI path is resolved on every call, and this constructor runs outside the
            // try, so its exceptions reach the caller.
            CIniReadCustom cIniRd = new CIniReadCustom(GetKisyuIniPath(nKisyuCode));
            nKUpper = 0;
            nKLower = 0;
            UInt16 pData = 0;
            Boolean bMethodResult = false;
            string sFunc = "";

            // A value of 1 selects the FncK222 entry of the PasswordProtect section; any other
            // value selects FncK221.
            if (nCustomizable == 1) 
            {
                sFunc = cIniRd.GetIniString("PasswordProtect",KISYUINI_KEY_FNCK222 );
            }
            else 
            {
                sFunc = cIniRd.GetIniString("PasswordProtect",KISYUINI_KEY_FNCK221 );
            }
            try
            {
                pData = 0;
                // The returned word, not pData, is what gets split into the two outputs below.
                UInt16 uResult = PrdAdaptor.ReadFuncCode(sKyoku , sFunc, ref pData);

                // The high byte goes to nKUpper and the low byte to nKLower: 0x1234 gives 0x12
                // (18) and 0x34 (52).
                nKUpper = ((uResult & 0xFF00) >> 8);
                nKLower = (uResult & 0x00FF);
                bMethodResult = true;
            }
            catch
            {
                // Both outputs keep the 0 assigned before the try.
                bMethodResult = false;
            }
            return bMethodResult;
        }
//20131231 for ｽﾀｰティングウィザードのパスワードプロテク解除の対象アンプ類をフォーム毎に確認して値を保持できるようにする。-->

        public static Boolean getPWINVProtect(int nAmp, int nKisyu, int nCustomizable,out int nKUpper, out int nKLower)
        {
            // The out values are set first so they are 0 on every failure path.
            nKUpper = 0;
            nKLower = 0;
            Boolean bMethodResult = false; //過去の処理結果を踏襲

            try
            {
                // The model number is converted to the code that GetKisyuIniPath expects before
                // anything else runs.
                int nKisyuCode = API.ToKisyuApply(nKisyu);

                // The target switch happens before PrdAdaptor.ReadKyoku() is evaluated as an
                // argument below; the target is not switched back afterwards.
                API.ChangeTargetInverter(nAmp);

                // Any exception from the conversion, the switch or the delegate call, including
                // INI construction, ends up as false here.
                bMethodResult = getPWINVProtect(nCustomizable, out nKUpper, out nKLower,nKisyuCode,PrdAdaptor.ReadKyoku());

            }
            catch
            {
                //続行不可のエラーではないのでダイアログはここでは出さない
                bMethodResult = false;
            }
            // false with both outputs at 0 means either a failed read or an exception in this
            // method.
            return bMethodResult;
        }
//20131231 for ｽﾀｰティングウィザードのパスワードプロテク解除の対象アンプ類をフォーム毎に確認して値を保持できるようにする。--<
        #endregion ドライブプロテクト取得

        #region F00(入力パスワード) ドライブプロテクト取得
        /// <summary>
        /// F00(入力パスワード) ドライブプロテクト解除コードの取得
        /// </summary>
        /// <param name="nKisyuCode">アンプ機種</param>
        /// <param name="sKyoku"></param>
        /// <param name="bProtect"></param>
        /// <returns>true:成功 false:失敗</returns>
        public static bool readF00Protect(int nKisyuCode, Int16 sKyoku, out bool bProtect)
        {
            // Becomes true when the read succeeds or when the value read counts as locked.
            bool bResult = false;
            bProtect = false;   //プロテクトのデフォルトはFalse
            CIniReadCustom cIniRd = new CIniReadCustom(GetKisyuIniPath(nKisyuCode));
            // The function-code name comes from the FncF00 entry of the PasswordProtect section of
            // the model INI.
            string sFunc = cIniRd.GetIniString("PasswordProtect", KISYUINI_KEY_FNCF00);
            UInt16 pData = 0;

            try
            {
                // The return value is ignored; the result comes from pData, which is filled
                // through the ref argument.
                PrdAdaptor.ReadFuncCode( sKyoku, sFunc, ref pData);
                // Only a read that does not throw reaches this assignment.
                bResult = true;
            }
            catch
            {

            }

            // パスワードプロテクトチェック
            if (CustomizableLogicAdaptor.IsPwLockedCode(pData) == true)
            {
                // The lock check runs even after a failed read, when pData is still 0, so a locked
                // result for 0 would report protection and success.
                bProtect = true;

                // A locked code sets success regardless of whether the read itself threw.
                bResult = true;
            }

            // false means the read threw and the value was not seen as locked; bProtect is false
            // in that case.
            return bResult;
        }
        #endregion ドライブプロテクト取得


        /// <summary>
        /// MDIフォーム中のフォームの抜け殻を消去する
        /// </summary>
        /// <param name="frmMdiChild">MDIフォーム中の機能画面</param>
        /// <remarks>
        /// 再警告の致命性の原因?なる可能性が失敗のエラーが出ていてそれがなくなるために本件の抜けられているかなと。
        /// 機能画面(MDIフォーム中の)を閉じるためのイベントハンドラでフォームのClosingで呼び出すこととする。
        /// </remarks>
        public static void CloseMdiChildForm(Form frmMdiChild)
        {
            // A null form is ignored without error.
            if (frmMdiChild != null)
            {
                try
                {
                    // Each step has its own try so that one failure does not skip the rest: hide
                    // first, then detach from the MDI parent, then clear Parent.
                    frmMdiChild.Visible = false;
                }
                catch
                {
                    //エラー無視
                }
                try
                {
                    // Clearing MdiParent removes the form from its MDI parent.
                    frmMdiChild.MdiParent = null;
                }
                catch
                {
                    //エラー無視
                }
                try
                {
                    // Clearing Parent also detaches the form from any other container control.
                    frmMdiChild.Parent = null;
                }
                catch
                {
                    //エラー無視
                }

            }
        }

        /// <summary>
        /// 全角か否かの判定
        /// 　半角カタカナも全角として扱われるので,
        /// 上記以外と判定したら問答無用でFalseにしています
        /// </summary>
        /// <param name="inTarget"></param>
        /// <returns></returns>
        public static Boolean IsAllowMultiByteText(string inTarget)
        {
            // Returns true only when the text survives conversion from the default code page to
            // code page 932 and back unchanged.
            Boolean bRet = false;
            // Characters that code page 932 cannot represent are replaced during conversion, which
            // makes the comparison below fail.
            Encoding Enc = Encoding.GetEncoding(932);   //シフトJISオブジェクト生成
            Encoding myEnc = Encoding.Default;          //デフォルトコードページのオブジェクト

            //エンコード情報作成
            byte[] myBt = myEnc.GetBytes(inTarget);
            //デフォルトからシフトJISに変換
            byte[] sjis_Bt = Encoding.Convert(myEnc, Enc, myBt);
            //デコード作成
            char[] sjisChars = new char[Enc.GetCharCount(sjis_Bt, 0, sjis_Bt.Length)];
            //デフォルト文字列を取得
            Enc.GetChars(sjis_Bt, 0, sjis_Bt.Length, sjisChars, 0);

            // Holds the input after it has passed through both encodings.
            string strTmp = new string(sjisChars);  //デフォルトの入力文字列をシフトJIS文字列に変換

            // Equal strings mean every character exists in both code pages. Plain ASCII such as
            // "abc" and the empty string therefore also return true.
            if (String.Compare(inTarget, strTmp) == 0)
            {
                bRet = true;         //デフォルトの文字列とシフトJISの文字列が同じ場合全角
            }

            return bRet;
        }
    }
}
