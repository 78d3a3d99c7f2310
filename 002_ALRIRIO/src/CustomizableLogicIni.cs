/*
 * Holds the application's settings from an INI file in the startup folder, split into nested
 * static classes, one per section. Read loads the sections in a fixed order through a single
 * reader. For most keys the current value is passed as the default, so a missing key keeps the
 * value already held. A few values are written straight back to the same file through a new
 * reader: the last open/save folder and the per-model function-code set version. The version is
 * also read from the file on demand rather than in Read. Signal-definition file paths are
 * formatted with Language when they are requested, not when they are read.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using CommonParts;

namespace ALRIRIO
{
    /// <summary>
    /// カスタマイズロジックの設定ファイル(CustomizableLogic.ini)の内容を管理するクラス。
    /// 起動時にRead()で読み込む
    /// </summary>
    public static class CustomizableLogicIni
    {
        /// <summary>
        /// 設定ファイル名称(アプリケーションフォルダ)
        /// </summary>
        private const string INI_FILE_NAME = "CustomizableLogic.ini";

        /// <summary>
        /// 画面の言語(SIGNALINFのファイルパスの{0})
        /// </summary>
        public static CustomizableLogicDef.Languages Language { get; set; }

        /// <summary>
        /// 検索設定
        /// </summary>
        public static CustomizableLogicSearchSetting SEARCH { get; } = new CustomizableLogicSearchSetting();

        /// <summary>
        /// 設定ファイルのリーダー(ライター)
        /// </summary>
        internal static CIniReadCustom GetIniReader()
        {
            // Every call creates a new reader over the same file path. Writers and on-demand
            // readers below each use their own instance.
            return new CIniReadCustom(Path.Combine(Application.StartupPath, INI_FILE_NAME));
        }

        /// <summary>
        /// 設定ファイルを読み込む
        /// </summary>
        public static void Read()
        {
            // One reader serves every section. FUNCCODESETVERSION is not loaded here and reads the
            // file itself when asked.
            CIniReadCustom reader = GetIniReader();
            CSTMINF.Read(reader);
            LAYOUT.Read(reader);
            MONITOR.Read(reader);
            LOG.Read(reader);
            IMAGE.Read(reader);
            SIGNALINF.Read(reader);
            STARTUP.Read(reader);
            KISYU.Read(reader);
            SEARCH.Read(reader);
        }

        /// <summary>
        /// アプリケーションフォルダからの相対パスを絶対パスにする
        /// </summary>
        private static string ToFullPath(string strRelativePath)
        {
            // Backslashes become the platform separator before combining with the startup folder,
            // so "MasterFB" resolves to the startup folder plus MasterFB. A rooted value is
            // returned as given by Path.Combine.
            return Path.Combine(Application.StartupPath, strRelativePath.Replace('\\', Path.DirectorySeparatorChar));
        }

        /// <summary>
        /// 上限値・ファイル保存先
        /// </summary>
        public static class CSTMINF
        {
            private const string SECTION = "CSTMINF";
            private const string KEY_SAVE_READ_PATH = "SaveReadPath";

            /// <summary>
            /// These defaults apply until Read runs. Read passes each current value as the default,
            /// so a missing key keeps it.
            /// </summary>
            public static int MaxNumFB { get; private set; } = 64;
            public static int MaxNumPG { get; private set; } = 10;
            public static int MaxNestFB { get; private set; } = 5;
            public static int MaxInputNumFB { get; private set; } = 8;
            public static int MaxOutputNumFB { get; private set; } = 8;
            public static int MaxOutputSelection { get; private set; } = 10;
            public static int MaxPriority { get; private set; } = 10;
            public static int MaxExplanation { get; private set; } = 64;
            public static int MaxFBName { get; private set; } = 16;
            public static int MaxPGName { get; private set; } = 16;
            public static int MaxProgramInOutNo { get; private set; } = 100;
            public static int StepNoAssignMode { get; private set; }
            public static int GroupingNumPriority { get; private set; } = 10;
            public static int GroupingNumStepNo { get; private set; } = 10;
            public static long ProjectFileHeaderBytes { get; private set; } = 1024;
            public static long ProjectFileSymbolBytes { get; private set; } = 256;
            /// <summary>
            /// The default is 10 × 1024 × 1024 bytes.
            /// </summary>
            public static long ProjectFileOpenLimitBytes { get; private set; } = 10485760;

            /// <summary>
            /// マスターFBの保存フォルダ(絶対パス)
            /// </summary>
            public static string MasterFBFullPath { get; private set; } = ToFullPath("MasterFB");

            private static bool m_bDefaultStepNoView = true;
            private static string m_strSaveReadPath = string.Empty;

            internal static void Read(CIniReadCustom reader)
            {
                MaxNumFB = reader.GetIniInt(SECTION, "MaxNumFB", MaxNumFB);
                MaxNumPG = reader.GetIniInt(SECTION, "MaxNumPG", MaxNumPG);
                MaxNestFB = reader.GetIniInt(SECTION, "MaxNestFB", MaxNestFB);
                MaxInputNumFB = reader.GetIniInt(SECTION, "MaxInputNumFB", MaxInputNumFB);
                MaxOutputNumFB = reader.GetIniInt(SECTION, "MaxOutputNumFB", MaxOutputNumFB);
                MaxOutputSelection = reader.GetIniInt(SECTION, "MaxOutputSelection", MaxOutputSelection);
                MaxPriority = reader.GetIniInt(SECTION, "MaxPriority", MaxPriority);
                MaxExplanation = reader.GetIniInt(SECTION, "MaxExplanation", MaxExplanation);
                MaxFBName = reader.GetIniInt(SECTION, "MaxFBName", MaxFBName);
                MaxPGName = reader.GetIniInt(SECTION, "MaxPGName", MaxPGName);
                MaxProgramInOutNo = reader.GetIniInt(SECTION, "MaxProgramInOutNo", MaxProgramInOutNo);
                StepNoAssignMode = reader.GetIniInt(SECTION, "StepNoAssignMode", StepNoAssignMode);
                GroupingNumPriority = reader.GetIniInt(SECTION, "GroupingNumPriority", GroupingNumPriority);
                GroupingNumStepNo = reader.GetIniInt(SECTION, "GroupingNumStepNo", GroupingNumStepNo);
                // The decimal value is cast to long, so any fractional part is dropped.
                ProjectFileHeaderBytes = (long)reader.GetIniDecimal(SECTION, "ProjectFileHeaderBytes", ProjectFileHeaderBytes);
                ProjectFileSymbolBytes = (long)reader.GetIniDecimal(SECTION, "ProjectFileSymbolBytes", ProjectFileSymbolBytes);
                ProjectFileOpenLimitBytes = (long)reader.GetIniDecimal(SECTION, "ProjectFileOpenLimitBytes", ProjectFileOpenLimitBytes);
                // A missing key defaults to 1 (shown), and any value other than 1 hides the
                // column.
                m_bDefaultStepNoView = 1 == reader.GetIniInt(SECTION, "DefaultStepNoView", 1);
                string strMasterFB = reader.GetIniString(SECTION, "MasterFBPath");
                // An empty MasterFBPath falls back to the same "MasterFB" folder as the initial
                // value.
                MasterFBFullPath = ToFullPath(strMasterFB == string.Empty ? "MasterFB" : strMasterFB);
                m_strSaveReadPath = reader.GetIniString(SECTION, KEY_SAVE_READ_PATH);
            }

            /// <summary>
            /// 演算順の既定値の列を表示するか
            /// </summary>
            public static bool IsDefaultStepNoView()
            {
                return m_bDefaultStepNoView;
            }

            /// <summary>
            /// マスターFBファイルのパス
            /// </summary>
            public static string GetMasterFBFilePath(string strName, CustomizableLogicDef.FileTypes eFileType)
            {
                // The name is joined with a dot to the file type's extension inside the master FB
                // folder.
                return Path.Combine(MasterFBFullPath, strName + "." + CustomizableLogicFunc.GetExtention(eFileType));
            }

            /// <summary>
            /// ファイルを開く・保存するダイアログの初期フォルダ(前回のフォルダ。なければドキュメント)
            /// </summary>
            public static string GetSaveReadPath()
            {
                // An empty stored value or a folder that no longer exists falls back to the user's
                // Documents folder.
                return Directory.Exists(m_strSaveReadPath) ? m_strSaveReadPath : System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments);
            }

            /// <summary>
            /// 開いた・保存したファイルのフォルダを次回の初期フォルダとして保存する
            /// </summary>
            public static void UpdateResumeSaveReadPath(string strFilePath)
            {
                // The folder is kept in memory and written to the INI file at once, so the next
                // start uses it. For example, a file in C:\a gives C:\a.
                m_strSaveReadPath = Path.GetDirectoryName(strFilePath);
                GetIniReader().SetIniString(SECTION, KEY_SAVE_READ_PATH, m_strSaveReadPath);
            }
        }

        /// <summary>
        /// 画面レイアウト
        /// </summary>
        public static class LAYOUT
        {
            private const string SECTION = "LAYOUT";

            public static int GridLength { get; private set; } = 10;
            public static int CanvasWidth { get; private set; } = 2000;
            public static int CanvasHeight { get; private set; } = 2000;
            public static int MaxTab { get; private set; } = 10;
            public static int RedoUndoCount { get; private set; } = 20;
            public static int ScaleIncrement { get; private set; } = 10;
            public static int ScaleMin { get; private set; } = 50;
            public static int ScaleMax { get; private set; } = 200;
            public static int LineWidth { get; private set; } = 2;
            public static Color GridLineRGB { get; private set; } = Color.LightGray;
            public static Color LineRGB { get; private set; } = Color.Black;
            public static Color SymbolBackRGB { get; private set; } = Color.White;
            public static Color CompareDifferenceRGB { get; private set; } = Color.Pink;
            public static Color StepCheckedRGB { get; private set; } = Color.Blue;
            public static Color StepUncheckedRGB { get; private set; } = Color.Red;

            /// <summary>
            /// Keyed by the font name prefixes listed in Read. The map is rebuilt on every Read.
            /// </summary>
            private static Dictionary<string, CustomizableLogicFontManager> m_fonts = new Dictionary<string, CustomizableLogicFontManager>();

            internal static void Read(CIniReadCustom reader)
            {
                GridLength = reader.GetIniInt(SECTION, "GridLength", GridLength);
                CanvasWidth = reader.GetIniInt(SECTION, "CanvasWidth", CanvasWidth);
                CanvasHeight = reader.GetIniInt(SECTION, "CanvasHeight", CanvasHeight);
                MaxTab = reader.GetIniInt(SECTION, "MaxTab", MaxTab);
                RedoUndoCount = reader.GetIniInt(SECTION, "RedoUndoCount", RedoUndoCount);
                ScaleIncrement = reader.GetIniInt(SECTION, "ScaleIncrement", ScaleIncrement);
                ScaleMin = reader.GetIniInt(SECTION, "ScaleMin", ScaleMin);
                ScaleMax = reader.GetIniInt(SECTION, "ScaleMax", ScaleMax);
                LineWidth = reader.GetIniInt(SECTION, "LineWidth", LineWidth);
                GridLineRGB = reader.GetIniColor(SECTION, "GridLineRGB", GridLineRGB);
                LineRGB = reader.GetIniColor(SECTION, "LineRGB", LineRGB);
                SymbolBackRGB = reader.GetIniColor(SECTION, "SymbolBackRGB", SymbolBackRGB);
                CompareDifferenceRGB = reader.GetIniColor(SECTION, "CompareDifferenceRGB", CompareDifferenceRGB);
                StepCheckedRGB = reader.GetIniColor(SECTION, "StepCheckedRGB", StepCheckedRGB);
                StepUncheckedRGB = reader.GetIniColor(SECTION, "StepUncheckedRGB", StepUncheckedRGB);
                m_fonts.Clear();
                // For each name, the keys "<name>FontName" and "<name>FontSize" are read, for
                // example CommentFontName and CommentFontSize. A missing size reads as 0.
                foreach (string strFont in new string[] { "Comment", "FbMonitorValue", "FbStepNo", "InOutMonitorValue", "InOutSignalName", "LayoutFbName", "LogicMonitorValue", "LogicStepNo", "ToolBoxFbName" })
                {
                    CustomizableLogicFontManager font = new CustomizableLogicFontManager();
                    font.FontName = reader.GetIniString(SECTION, strFont + "FontName");
                    font.FontSize = (float)reader.GetIniDecimal(SECTION, strFont + "FontSize", 0);
                    m_fonts[strFont] = font;
                }
            }

            public static Size GetCanvasSize()
            {
                return new Size(CanvasWidth, CanvasHeight);
            }

            /// <summary>
            /// フォント(設定がなければ元のフォントのまま)
            /// </summary>
            private static CustomizableLogicFontManager GetFont(string strFont)
            {
                CustomizableLogicFontManager font;
                // Before Read, or for an unknown name, a new default manager is returned rather
                // than null. After Read, every getter below finds its entry, because the names
                // match the list in Read.
                return m_fonts.TryGetValue(strFont, out font) ? font : new CustomizableLogicFontManager();
            }

            public static CustomizableLogicFontManager GetCommentFont() { return GetFont("Comment"); }
            public static CustomizableLogicFontManager GetFbMonitorValueFont() { return GetFont("FbMonitorValue"); }
            public static CustomizableLogicFontManager GetFbStepNoFont() { return GetFont("FbStepNo"); }
            public static CustomizableLogicFontManager GetInOutMonitorValueFont() { return GetFont("InOutMonitorValue"); }
            public static CustomizableLogicFontManager GetInOutSignalNameFont() { return GetFont("InOutSignalName"); }
            public static CustomizableLogicFontManager GetLayoutFbNameFont() { return GetFont("LayoutFbName"); }
            public static CustomizableLogicFontManager GetLogicMonitorValueFont() { return GetFont("LogicMonitorValue"); }
            public static CustomizableLogicFontManager GetLogicStepNoFont() { return GetFont("LogicStepNo"); }
            public static CustomizableLogicFontManager GetToolBoxFbNameFont() { return GetFont("ToolBoxFbName"); }
        }

        /// <summary>
        /// モニタ
        /// </summary>
        public static class MONITOR
        {
            private const string SECTION = "MONITOR";

            public static int MaxMonitorSymbol { get; private set; } = 16;
            public static int MaxTraceSymbol { get; private set; } = 8;
            public static int MonitorValueUpdateWait { get; private set; } = 500;
            public static Color MonitorValueRGB { get; private set; } = Color.Blue;

            /// <summary>
            /// タイトルの色(点滅の状態ごと)
            /// </summary>
            public static BoolDictionary<Color> TitleForeColorRGB { get; } = new BoolDictionary<Color>();
            /// <summary>
            /// Indexed by blink state: false holds the normal color and true the blinking color.
            /// </summary>
            public static BoolDictionary<Color> TitleBackColorRGB { get; } = new BoolDictionary<Color>();

            internal static void Read(CIniReadCustom reader)
            {
                MaxMonitorSymbol = reader.GetIniInt(SECTION, "MaxMonitorSymbol", MaxMonitorSymbol);
                MaxTraceSymbol = reader.GetIniInt(SECTION, "MaxTraceSymbol", MaxTraceSymbol);
                MonitorValueUpdateWait = reader.GetIniInt(SECTION, "MonitorValueUpdateWait", MonitorValueUpdateWait);
                MonitorValueRGB = reader.GetIniColor(SECTION, "MonitorValueRGB", MonitorValueRGB);
                // Unlike the other keys, these defaults are fixed colors, so a missing key resets
                // the color on every Read instead of keeping the previous one.
                TitleForeColorRGB[false] = reader.GetIniColor(SECTION, "TitleForeColorRGB", Color.White);
                TitleForeColorRGB[true] = reader.GetIniColor(SECTION, "TitleForeColorBlinkRGB", Color.Black);
                TitleBackColorRGB[false] = reader.GetIniColor(SECTION, "TitleBackColorRGB", Color.Green);
                TitleBackColorRGB[true] = reader.GetIniColor(SECTION, "TitleBackColorBlinkRGB", Color.Yellow);
            }
        }

        /// <summary>
        /// ログの出力レベル(この値以下のレベルのログを出力する)
        /// </summary>
        public static class LOG
        {
            private const string SECTION = "LOG";

            public static int InformationLevel { get; private set; }
            public static int WarningLevel { get; private set; }
            public static int DebugLevel { get; private set; }

            internal static void Read(CIniReadCustom reader)
            {
                // Each level falls back to 0 when its key is missing.
                InformationLevel = reader.GetIniInt(SECTION, "InformationLevel", 0);
                WarningLevel = reader.GetIniInt(SECTION, "WarningLevel", 0);
                DebugLevel = reader.GetIniInt(SECTION, "DebugLevel", 0);
            }
        }

        /// <summary>
        /// 画像ファイル(アプリケーションフォルダからの相対パス)
        /// </summary>
        public static class IMAGE
        {
            private const string SECTION = "IMAGE";

            public static string InOut_In { get; private set; } = string.Empty;
            public static string InOut_Out { get; private set; } = string.Empty;
            public static string InOut_LinkProgramIn { get; private set; } = string.Empty;
            public static string InOut_LinkProgramOut { get; private set; } = string.Empty;
            public static string InOut_LinkFbIn { get; private set; } = string.Empty;
            public static string InOut_LinkFbOut { get; private set; } = string.Empty;
            public static string Branch_UR { get; private set; } = string.Empty;
            public static string Branch_DR { get; private set; } = string.Empty;
            public static string Branch_UDR { get; private set; } = string.Empty;

            internal static void Read(CIniReadCustom reader)
            {
                // Values are stored as read, with no path resolution, so callers receive the text
                // from the file.
                InOut_In = reader.GetIniString(SECTION, "InOut_In");
                InOut_Out = reader.GetIniString(SECTION, "InOut_Out");
                InOut_LinkProgramIn = reader.GetIniString(SECTION, "InOut_LinkProgramIn");
                InOut_LinkProgramOut = reader.GetIniString(SECTION, "InOut_LinkProgramOut");
                InOut_LinkFbIn = reader.GetIniString(SECTION, "InOut_LinkFbIn");
                InOut_LinkFbOut = reader.GetIniString(SECTION, "InOut_LinkFbOut");
                Branch_UR = reader.GetIniString(SECTION, "Branch_UR");
                Branch_DR = reader.GetIniString(SECTION, "Branch_DR");
                Branch_UDR = reader.GetIniString(SECTION, "Branch_UDR");
            }
        }

        /// <summary>
        /// 信号定義ファイル
        /// </summary>
        public static class SIGNALINF
        {
            private const string SECTION = "SIGNALINF";

            private static string m_strStepInput = string.Empty;
            private static string m_strOutputFunction = string.Empty;
            private static string m_strStepFunction = string.Empty;
            private static string m_strOutputOperation = string.Empty;

            internal static void Read(CIniReadCustom reader)
            {
                m_strStepInput = reader.GetIniString(SECTION, "StepInput");
                m_strOutputFunction = reader.GetIniString(SECTION, "OutputFunction");
                m_strStepFunction = reader.GetIniString(SECTION, "StepFunction");
                m_strOutputOperation = reader.GetIniString(SECTION, "OutputOperation");
            }

            /// <summary>
            /// 絶対パス(設定値の{0}は言語)
            /// </summary>
            private static string GetFilePath(string strPath)
            {
                // The stored value is used as a format string with Language as argument {0}. The
                // result is resolved against the startup folder each time a getter is called, so a
                // Language change takes effect on the next call.
                return ToFullPath(string.Format(strPath, Language));
            }

            public static string GetStepInputFilePath() { return GetFilePath(m_strStepInput); }
            public static string GetOutputFunctionFilePath() { return GetFilePath(m_strOutputFunction); }
            public static string GetStepFunctionFilePath() { return GetFilePath(m_strStepFunction); }
            public static string GetOutputOperationFilePath() { return GetFilePath(m_strOutputOperation); }
        }

        /// <summary>
        /// 起動時の設定
        /// </summary>
        public static class STARTUP
        {
            private const string SECTION = "STARTUP";

            /// <summary>
            /// 起動時にカスタマイズロジック画面を開くか
            /// </summary>
            public static bool IsStartUp { get; private set; }

            /// <summary>
            /// 起動時・新規作成時のインバータ
            /// </summary>
            public static CustomizableLogicInverterInfo Inverter { get; } = new CustomizableLogicInverterInfo();

            internal static void Read(CIniReadCustom reader)
            {
                // Only the exact value 1 opens the screen at startup.
                IsStartUp = 1 == reader.GetIniInt(SECTION, "IsStartUp", 0);
                // The shared Inverter object is updated in place, so references taken before Read
                // see the new values. Missing keys set every field to 0.
                Inverter.Kisyu.SetFormat17Value((ushort)reader.GetIniInt(SECTION, "Kisyu", 0));
                Inverter.Kisyu.LiftType = (ushort)reader.GetIniInt(SECTION, "LiftType", 0);
                Inverter.Kisyu.KisyuIdCode = (ushort)reader.GetIniInt(SECTION, "KisyuIdCode", 0);
                Inverter.Capacity = (double)reader.GetIniDecimal(SECTION, "Capacity", 0);
                Inverter.MaxNumStep = reader.GetIniInt(SECTION, "MaxNumStep", 0);
                Inverter.FuncCodeSetVersion = (ushort)reader.GetIniInt(SECTION, "FuncCodeSetVersion", 0);
            }
        }

        /// <summary>
        /// カスタマイズロジック対応機種と機種設定ファイル
        /// </summary>
        public static class KISYU
        {
            private const string SECTION = "KISYU";

            /// <summary>
            /// 機種ごとの機種設定
            /// </summary>
            public static Dictionary<CustomizableLogicKisyuInfo, CustomizableLogicKisyuIni> Ini { get; } = new Dictionary<CustomizableLogicKisyuInfo, CustomizableLogicKisyuIni>();

            internal static void Read(CIniReadCustom reader)
            {
                // The map is cleared, then entries 0…Count-1 are read from keys with the index
                // appended, such as Kisyu0, LiftType0, KisyuIdCode0 and File0.
                Ini.Clear();
                int nCount = reader.GetIniInt(SECTION, "Count", 0);
                for (int i = 0; i < nCount; i++)
                {
                    CustomizableLogicKisyuInfo kisyu = new CustomizableLogicKisyuInfo();
                    kisyu.SetFormat17Value((ushort)reader.GetIniInt(SECTION, "Kisyu" + i, 0));
                    kisyu.LiftType = (ushort)reader.GetIniInt(SECTION, "LiftType" + i, 0);
                    kisyu.KisyuIdCode = (ushort)reader.GetIniInt(SECTION, "KisyuIdCode" + i, 0);
                    CustomizableLogicKisyuIni kisyuIni = new CustomizableLogicKisyuIni();
                    // Each model's settings file is read during Read, resolved against the startup
                    // folder.
                    kisyuIni.ReadFromFile(ToFullPath(reader.GetIniString(SECTION, "File" + i)));
                    // The indexer is used, so if a later index yields a key equal to an earlier
                    // one, it replaces that earlier entry.
                    Ini[kisyu] = kisyuIni;
                }
            }

            /// <summary>
            /// 機種の機種設定。対応機種でなければnull
            /// </summary>
            public static CustomizableLogicKisyuIni GetIni(CustomizableLogicKisyuInfo kisyu)
            {
                CustomizableLogicKisyuIni kisyuIni;
                // Models not loaded in Read give null.
                return Ini.TryGetValue(kisyu, out kisyuIni) ? kisyuIni : null;
            }
        }

        /// <summary>
        /// 機種ごとに選択した機能コードセットバージョン(ローダー機種コードごとに保存)
        /// </summary>
        public static class FUNCCODESETVERSION
        {
            private const string SECTION = "FUNCCODESETVERSION";

            public static bool TryGetSelectedVersion(ushort usLoaderKisyuCode, out ushort usVersion)
            {
                // This reads the file on every call and caches nothing. The key is "Kisyu"
                // followed by the loader model code in decimal.
                string strValue = GetIniReader().GetIniString(SECTION, "Kisyu" + usLoaderKisyuCode);
                // The result is false when the key is missing or holds text that is not a number
                // in the ushort range, such as "70000" or "abc".
                return ushort.TryParse(strValue, out usVersion);
            }

            public static void SetSelectedVersion(ushort usLoaderKisyuCode, ushort usVersion)
            {
                // The version is written as decimal text at once, so the next
                // TryGetSelectedVersion for the same code parses it back.
                GetIniReader().SetIniString(SECTION, "Kisyu" + usLoaderKisyuCode, usVersion.ToString());
            }
        }
    }
}
