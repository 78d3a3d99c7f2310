/*
 * Starts the application: it settles the display language, sets the thread's cultures from it, and
 * stops with a message if another copy is already running. It then asks for a region spec if none
 * is stored, passes that spec to API.SetLangSelectIndex, seeds the open directory on first run,
 * and runs MainForm. The cultures must be set before the later forms are built so that they load
 * their resources in the chosen language. WrapFuncCode.ReleaseKwHpTable runs only after the main
 * form closes.
 */
using System;
using System.Windows.Forms;
using ALRIRIO.Properties;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Globalization;
using System.Threading;
using System.Security;
using ALRIRIO.FormSource.MainForm.SettingFile;
using ALRIRIO.FormSource.MainForm.Dialog;

namespace ALRIRIO {
    /// <summary>
    /// メインフォームのプログラム
    /// </summary>
    static class Program {
        private const string INI_XLOADER_PATH = "XLoader.ini";
        private const string INI_SECTION_LANGUAGE = "Language";

        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main() {

            ///ビジュアルスタイルを使用できるようにする
            Application.EnableVisualStyles();

            ///TextRenderingの値を更新する（テキスト描画を行う何らかのControlを追加する前に行う）
            Application.SetCompatibleTextRenderingDefault(false);

            string strDefaultUICulture = "";
            string strDefaultCulture = "";

            string strLanguageName = MainSetting.Default.SelectLanguage;

            // A stored choice of "ja" or "us" is copied into Language without asking. Any other
            // value, including an empty one, opens the language dialog, and the switch below reads
            // whatever Language holds after it closes.
            if(strLanguageName == "ja" || strLanguageName == "us") {
                MainSetting.Default.Language = MainSetting.Default.SelectLanguage;
            } else {
                InitializationLanguageForm oInitializationLanguageForm = new InitializationLanguageForm();
                oInitializationLanguageForm.ShowDialog();
            }

            /*XLoaderの言語設定*/
            strLanguageName = MainSetting.Default.Language;
            switch (strLanguageName) {
                case "ja":
                    strDefaultUICulture = "ja-JP";
                    strDefaultCulture = "ja-JP";
                    break;
                case "us":
                    strDefaultUICulture = "en";
                    strDefaultCulture = "en-US";
                    break;
                default:
                    strDefaultUICulture = "en";                     // 英語に設定
                    MainSetting.Default.Language = "en";      // 言語選択に英語(初期設定)を格納
                    strDefaultCulture = "en-US";                     // 地域情報：アメリカ
                    break;
            }

            // The second argument lets the user's own regional overrides apply. Both cultures are
            // set on this thread only, which is the thread that creates the forms below and runs
            // their message loop.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(strDefaultUICulture, true);
            Thread.CurrentThread.CurrentCulture = new CultureInfo(strDefaultCulture, true);

            // 多重起動制御
            Process oCurrent = Process.GetCurrentProcess();
            Process[] oProcess = Process.GetProcessesByName(oCurrent.ProcessName);
            // Under Mono only this process goes by the program's name, another copy by the runtime's
            // (mono-sgen): the runtime's processes whose command line runs this program count too.
            string strRuntimeName = Path.GetFileNameWithoutExtension(oCurrent.MainModule.FileName);
            if (strRuntimeName != oCurrent.ProcessName) {
                oProcess = oProcess.Concat(Process.GetProcessesByName(strRuntimeName)
                    .Where(p => p.Id != oCurrent.Id && RunsProgram(p.Id, oCurrent.ProcessName + ".exe"))).ToArray();
            }
            // The list includes this process itself, so more than one entry means another copy
            // exists. For example, a second copy on Windows finds two processes under its name and
            // stops here.
            if (oProcess.Length > 1) {
                Common.dispInfoOK(Resources.InfoMsg_Loader_Start);
                return;
            }

            /** 機種選択が初期化状態または未設定状態なら初期化ダイアログを表示する */
            if (MainSetting.Default.RegionSpecText == "init"
                || string.IsNullOrWhiteSpace(MainSetting.Default.RegionSpecText)) {
                InitializationRegionSpecForm oInitializationRegionSpecForm = new InitializationRegionSpecForm();
                oInitializationRegionSpecForm.ShowDialog();
            }

            /*レポートの言語設定*/
            API.SetLangSelectIndex(MainSetting.Default.RegionSpecText);

            /** 初期起動時に，コンパイル実行ファイルのフォルダで初期化 */
            if (MainSetting.Default.OpenDirectory == "init") {
                // Only the "init" marker is replaced, and any folder already stored is kept.
                MainSetting.Default.OpenDirectory = Application.StartupPath;
            }

            // Application.Run blocks until MainForm closes, so the release below runs at shutdown.
            Application.Run(new MainForm());
            //メモリの開放処理
            WrapFuncCode.ReleaseKwHpTable();

        }

        /// <summary>
        /// Whether the command line of the process with the given id (Linux /proc) runs the program
        /// file of the given name; false where it can't be read.
        /// </summary>
        private static bool RunsProgram(int nId, string strFileName) {
            // /proc/<id>/cmdline holds the process's arguments separated by NUL characters. Each
            // piece is cut down to its file name and compared ignoring case, so a full path to the
            // program still matches. A process that has exited, or a system without /proc, makes
            // the read throw FileNotFoundException or DirectoryNotFoundException, and both are
            // IOExceptions.
            try {
                return File.ReadAllText("/proc/" + nId + "/cmdline").Split('\0')
                    .Any(s => string.Equals(Path.GetFileName(s), strFileName, StringComparison.OrdinalIgnoreCase));
            } catch (IOException) {
                return false;
            }
        }
    }
}
