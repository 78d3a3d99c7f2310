/*
 * Implements one input or output terminal symbol on a customizable logic canvas. The InOutType set
 * at construction, or read back from XML, drives the derived direction (InOut), detail type and
 * symbol type. Those in turn choose connector placement, the 100x20 bitmap, the property dialog,
 * the saved XML fields and the search matches. For inverter work, GetInputFunctionCodeValue and
 * SetOutputFunctionCode record the step number and connect index, then fill the inherited write
 * and monitor function-code lists. CollectWriteFunctionCode and DisplayMonitorValue later read
 * those lists by fixed slot indices, so those two setters must run before the collect and display
 * steps give results.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
//==========================================================================
//==========================================================================
namespace ALRIRIO
{
    //======================================================================
    //
    // カスタマイズロジック 入出力シンボル
    //
    //======================================================================
    public class CustomizableLogicInOutControl
        :   CustomizableLogicMonitorControl,
            ICustomizableLogicWriteToInverterTarget
    {
        //==========================================================================
        // フィールド
        //==========================================================================
        public const string INNER_TYPE = "InOut";

        /// <summary>
        /// Element names written by WriteXmlElement and matched by name in ReadXmlElement. Renaming
        /// any of them makes saved files stop loading that field, because an unmatched element
        /// falls through to the base reader.
        /// </summary>
        private const string XML_TAG_IN_OUT_TYPE = "InOutType";
        private const string XML_TAG_IN_OUT_NO = "InOutNo";
        private const string XML_TAG_FB_IN_OUT_NO = "FbInOutNo";
        private const string XML_TAG_CONNECT_NO = "ConnectNo";
        private const string XML_TAG_OUTPUT_SELECTION = "OutputSelection";
        private const string XML_TAG_STEP_NO = "StepNo";
        private const string XML_TAG_CONNECT_INDEX = "ConnectIndex";
        /// <summary>
        /// Saved only for symbols whose detail type is Out, together with the output selection and
        /// step number.
        /// </summary>
        private const string XML_TAG_OUTPUT_SELECTION_FIXED = "OutputSelectionFixed";

        #region モニタ関連

        /// <summary>
        /// WRITE_FUNC_NUM is both the count passed to Clear on the write list and the exact count
        /// CollectWriteFunctionCode requires before it adds any entry. MONITOR_FUNC_NUM plays the
        /// same role for the monitor list.
        /// </summary>
        private const int WRITE_FUNC_NUM = 2;                   // 書込 ファンクション 個数
        private const int MONITOR_FUNC_NUM = 4;                 // モニタ ファンクション 個数

        /// <summary>
        /// Write slots: slot 0 is filled whenever SetWriteFunctionCode passes its lookups. Slot 1
        /// is filled only when InOutNo parses as a number.
        /// </summary>
        private const int INDEX_WRITE_U71 = 0;                  // [U71]書込
        private const int INDEX_WRITE_U81 = 1;                  // [U81]書込
        /// <summary>
        /// Monitor slots 0 to 3. SetMonitorFunctionCode fills them in this order and
        /// DisplayMonitorValue reads them back by the same indices. SetFbInOutMonitorFunctionCode
        /// instead computes slots from a connect index, which with index 0 lands on these same
        /// positions.
        /// </summary>
        private const int INDEX_MONITOR_WA00 = 0;        //[U91]
        private const int INDEX_MONITOR_WA02 = 1;        //[U90]
        private const int INDEX_MONITOR_WA03 = 2;                // 現在のステータス出力
        private const int INDEX_MONITOR_WA04 = 3;                   // 現在の出力値

        #endregion
        //----------------------------
        // 共通
        //----------------------------
        private CustomizableLogicDef.InOutTypes m_eInOutType = CustomizableLogicDef.InOutTypes.In;
        /// <summary>
        /// Signal number as text, looked up in the setting table chosen by FileType. It is parsed
        /// as a ushort both for input monitoring and for the second write code. An empty value is
        /// accepted for plain outputs.
        /// </summary>
        private string m_strInOutNo = string.Empty;
        /// <summary>
        /// A value of 1 or more turns an In or Out symbol into FbIn or FbOut. Zero keeps it a plain
        /// step symbol.
        /// </summary>
        private int m_nFbInOutNo = 0;
        /// <summary>
        /// Starts at 1, the same value passed as the fallback when reading XML. Link symbols count
        /// as set only while this is 1 or more.
        /// </summary>
        private int m_nConnectNo = 1;
        #region モニタ関連
        /// <summary>
        /// Recorded by GetInputFunctionCodeValue and saved to XML only for the In detail type.
        /// </summary>
        private string m_strFunctionCode = string.Empty;            // インバータからのモニタ
        /// <summary>
        /// -1 means no step has been assigned, and it is also the XML fallback. The value keys the
        /// output-setting and monitor function-code lookups and is shown in search results and
        /// monitor logging.
        /// </summary>
        private int m_nStepNo = -1;                                 // MO-05-02 対応
        #endregion

        //----------------------------
        // 出力
        //----------------------------
        private int m_nOutputSelection = 0;
        #region モニタ関連
        private bool m_bOutputSelectionFixed = false;               // 出力選択固定化
        #endregion

        #region モニタ関連
        /// <summary>
        /// Comes either from the caller's index in GetInputFunctionCodeValue or from the chosen
        /// connection in SetFbInOutMonitorFunctionCode. It is passed to the step control when
        /// formatting monitor values.
        /// </summary>
        private int m_nConnectIndex = 0;                            // LogicControl の接続部分番号
        /// <summary>
        /// Applied only for FbIn in DisplayMonitorValue. It is not saved to XML and is recomputed
        /// each time CollectMonitorFunctionCode handles an FbOut connection.
        /// </summary>
        private bool m_bDigitalInversion = false;                   // CurrentStatus 否定論理値 (false:論理反転しない, true:論理反転する)
        #endregion
        //==========================================================================
        // コンストラクタ
        //==========================================================================
        public CustomizableLogicInOutControl(CustomizableLogicDef.InOutTypes eInOutType)
        {
            // 入出力タイプ
            m_eInOutType = eInOutType;
        }

        //==========================================================================
        // プロパティ
        //==========================================================================
        public CustomizableLogicDef.InOutTypes InOutType
        {
            get { return m_eInOutType; }
        }

        /// <summary>
        /// Groups the eight detail types in pairs into four symbol kinds. Because it goes through
        /// SymbolDetailType, changing FbInOutNo moves a symbol between InOut and FbInOut. For
        /// example, an In symbol with FbInOutNo 2 becomes FbIn and so FbInOut.
        /// </summary>
        public SymbolTypes SymbolType
        {
            get
            {
                // 入出力種別
                SymbolTypes eType = SymbolTypes.InOut;

                // If no case matches, the initial InOut value is returned.
                switch (SymbolDetailType)
                {
                    case SymbolDetailTypes.In:
                    case SymbolDetailTypes.Out:
                        eType = SymbolTypes.InOut;
                        break;
                    case SymbolDetailTypes.FbIn:
                    case SymbolDetailTypes.FbOut:
                        eType = SymbolTypes.FbInOut;
                        break;
                    case SymbolDetailTypes.LinkProgramIn:
                    case SymbolDetailTypes.LinkProgramOut:
                        eType = SymbolTypes.LinkProgramInOut;
                        break;
                    case SymbolDetailTypes.LinkFbIn:
                    case SymbolDetailTypes.LinkFbOut:
                        eType = SymbolTypes.LinkFbInOut;
                        break;
                }

                return eType;
            }
        }

        /// <summary>
        /// Collapses the six InOutTypes into a direction. Drawing uses it for the graphic offset,
        /// the text offset and the text alignment.
        /// </summary>
        public InOuts InOut
        {
            get
            {
                // 入力出力タイプ
                InOuts eInOut = InOuts.Input;

                switch (m_eInOutType)
                {
                    case CustomizableLogicDef.InOutTypes.In:
                    case CustomizableLogicDef.InOutTypes.LinkProgramIn:
                    case CustomizableLogicDef.InOutTypes.LinkFbIn:
                        eInOut = InOuts.Input;
                        break;
                    case CustomizableLogicDef.InOutTypes.Out:
                    case CustomizableLogicDef.InOutTypes.LinkProgramOut:
                    case CustomizableLogicDef.InOutTypes.LinkFbOut:
                        eInOut = InOuts.Output;
                        break;
                }

                return eInOut;
            }
        }

        /// <summary>
        /// Declared with new, so a caller holding a base-class reference gets the base member
        /// instead. For example, Out with FbInOutNo 0 gives Out, while Out with FbInOutNo 3 gives
        /// FbOut. Link types map one to one.
        /// </summary>
        public new SymbolDetailTypes SymbolDetailType
        {
            get
            {
                // 入出力詳細タイプ
                SymbolDetailTypes eDetailType = SymbolDetailTypes.In;

                switch (m_eInOutType)
                {
                    case CustomizableLogicDef.InOutTypes.In:    // FB付番有無でタイプが異なる
                        eDetailType = (m_nFbInOutNo >= 1) ? SymbolDetailTypes.FbIn : SymbolDetailTypes.In;
                        break;
                    case CustomizableLogicDef.InOutTypes.Out:   // FB付番有無でタイプが異なる
                        eDetailType = (m_nFbInOutNo >= 1) ? SymbolDetailTypes.FbOut : SymbolDetailTypes.Out;
                        break;
                    case CustomizableLogicDef.InOutTypes.LinkProgramIn:
                        eDetailType = SymbolDetailTypes.LinkProgramIn;
                        break;
                    case CustomizableLogicDef.InOutTypes.LinkProgramOut:
                        eDetailType = SymbolDetailTypes.LinkProgramOut;
                        break;
                    case CustomizableLogicDef.InOutTypes.LinkFbIn:
                        eDetailType = SymbolDetailTypes.LinkFbIn;
                        break;
                    case CustomizableLogicDef.InOutTypes.LinkFbOut:
                        eDetailType = SymbolDetailTypes.LinkFbOut;
                        break;
                }

                return eDetailType;
            }
        }

        public string InOutNo
        {
            get { return m_strInOutNo; }
            set { m_strInOutNo = value; }
        }

        public int FbInOutNo
        {
            get { return m_nFbInOutNo; }
            set { m_nFbInOutNo = value; }
        }

        public int ConnectNo
        {
            get { return m_nConnectNo; }
            set { m_nConnectNo = value; }
        }

        public string FunctionCode
        {
            get { return m_strFunctionCode; }
        }

        public int OutputSelection
        {
            get { return m_nOutputSelection; }
            set { m_nOutputSelection = value; }
        }

        #region モニタ関連

        /// <summary>
        /// 出力選択を画面から指定した場合は、再設定処理を行わない
        /// </summary>
        public bool IsOutputSelectionFixed
        {
            get { return m_bOutputSelectionFixed; }
            set { m_bOutputSelectionFixed = value; }
        }
        #endregion
        /// <summary>
        /// Also hides the base member with new. It is true only when the symbol sits on a canvas
        /// whose tab page is a function block page in master edit mode. OnAfterLayout uses it to
        /// skip automatic output selection.
        /// </summary>
        public new bool IsInMasterFB
        {
            get
            {
                if ((CanvasControl != null) &&
                    (TabPage != null))
                {
                    // マスタ編集中の FB 内で確認
                    CustomizableLogicFunctionBlockTabPage pageFB = TabPage as CustomizableLogicFunctionBlockTabPage;

                    if ((pageFB != null) &&
                        (pageFB.IsMasterEditMode == true))
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        #region モニタ関連
        public int StepNo
        {
            get { return m_nStepNo; }
        }
        #endregion
        /// <summary>
        /// 設定済み
        /// </summary>
        public bool IsSetting
        {
            // Whether the symbol is configured, judged by symbol kind. Step symbols need their
            // number to exist in the setting table, FB symbols need an FB number, and link symbols
            // need a connect number.
            get
            {
                bool bSetting = false;

                switch (SymbolType)
                {
                    case SymbolTypes.InOut:
                    {
                        if (SymbolDetailType == SymbolDetailTypes.Out)
                        {
                            // Only the plain Out detail type gets the empty-number exception.
                            if (string.IsNullOrEmpty(m_strInOutNo) == true)
                            {
                                // 空欄は OK
                                bSetting = true;
                            }
                            else
                            {
                                // A non-empty output number counts only if the OutputFunction
                                // table has an item for it.
                                bSetting = (CustomizableLogicGlobal.GetInOutSettingItem(FileType, m_strInOutNo) != null);
                            }
                        }
                        else
                        {
                            // Inputs have no empty exception, so the StepInput table lookup alone
                            // decides.
                            bSetting = (CustomizableLogicGlobal.GetInOutSettingItem(FileType, m_strInOutNo) != null);
                        }
                    }
                    break;
                    case SymbolTypes.FbInOut:
                    {
                        // FB numbering starts at 1, so 0 is unset.
                        bSetting = (m_nFbInOutNo >= 1);
                    }
                    break;
                    case SymbolTypes.LinkProgramInOut:
                    {
                        // Link connect numbers start at 1, and the same rule holds for both link
                        // kinds.
                        bSetting = (m_nConnectNo >= 1);
                    }
                    break;
                    case SymbolTypes.LinkFbInOut:
                    {
                        bSetting = (m_nConnectNo >= 1);
                    }
                    break;
                }

                return bSetting;
            }
        }

        /// <summary>
        /// 参照 Function Block Symbol
        /// </summary>
        /// <remarks>SymbolDetailType で入出力詳細を判定可能</remarks>
        public CustomizableLogicFunctionBlockControl FunctionBlockSymbol
        {
            // Returns null unless the symbol is an FB step terminal placed on a function block tab
            // page. In that case it gives the page's function block symbol, which the debug
            // tooltip reports.
            get
            {
                CustomizableLogicFunctionBlockControl control = null;

                // Symbol Type
                if ((SymbolType == SymbolTypes.FbInOut) &&
                // TAB Page
                    (TabPage is CustomizableLogicFunctionBlockTabPage))
                {
                    // Function Block Symbol Control
                    control = (TabPage as CustomizableLogicFunctionBlockTabPage).FunctionBlockSymbol;
                }

                return control;
            }
        }

        public override bool IsSupportProperty
        {
            get { return true; }
        }

        /// <summary>
        /// The lock check runs first, so a symbol under a password-locked ancestor never reveals
        /// its type name.
        /// </summary>
        public override string SymbolName
        {
            get
            {
                string strName = string.Empty;

                //------------------------------
                // パスワードロックされている時
                //------------------------------
                if (IsAncestorLocked == true)
                {
                    strName = CustomizableLogicResources.Locked_Symbol;

                    return strName;
                }

                //------------------------------
                // 入出力タイプ
                //------------------------------
                switch (m_eInOutType)
                {
                    case CustomizableLogicDef.InOutTypes.In:
                        strName = CustomizableLogicResources.ToolBox_In;
                        break;
                    case CustomizableLogicDef.InOutTypes.Out:
                        strName = CustomizableLogicResources.ToolBox_Out;
                        break;
                    case CustomizableLogicDef.InOutTypes.LinkProgramIn:
                        strName = CustomizableLogicResources.ToolBox_LinkProgramIn;
                        break;
                    case CustomizableLogicDef.InOutTypes.LinkProgramOut:
                        strName = CustomizableLogicResources.ToolBox_LinkProgramOut;
                        break;
                    case CustomizableLogicDef.InOutTypes.LinkFbIn:
                        strName = CustomizableLogicResources.ToolBox_LinkFbIn;
                        break;
                    case CustomizableLogicDef.InOutTypes.LinkFbOut:
                        strName = CustomizableLogicResources.ToolBox_LinkFbOut;
                        break;
                }

                return strName;
            }
        }

        #region モニタ関連

        /// <summary>
        /// "モニタ" 表示対象 ?
        /// </summary>
        public override bool IsSupportMonitorSelect
        {
            get
            {
                // Link terminals are excluded, so only step and FB step symbols can be picked for
                // monitoring.
                return ((SymbolType == SymbolTypes.InOut) || (SymbolType == SymbolTypes.FbInOut));
            }
        }
        #endregion

        /// <summary>
        /// Only link inputs can jump back to the symbol that feeds them.
        /// </summary>
        public override bool IsSupportLinkFrom
        {
            get
            {
                // 入力先にコードを求める
                bool bRet = false;

                switch (m_eInOutType)
                {
                    case CustomizableLogicDef.InOutTypes.LinkProgramIn:
                    case CustomizableLogicDef.InOutTypes.LinkFbIn:
                        bRet = true;
                        break;
                }

                return bRet;
            }
        }

        /// <summary>
        /// Every link type, input or output, can jump to its counterpart. Plain In and Out cannot.
        /// </summary>
        public override bool IsSupportLinkTo
        {
            get
            {
                // 入力先にコードを代入する
                bool bRet = false;

                switch (m_eInOutType)
                {
                    case CustomizableLogicDef.InOutTypes.LinkProgramIn:
                    case CustomizableLogicDef.InOutTypes.LinkProgramOut:
                    case CustomizableLogicDef.InOutTypes.LinkFbIn:
                    case CustomizableLogicDef.InOutTypes.LinkFbOut:
                        bRet = true;
                        break;
                }

                return bRet;
            }
        }

        #region モニタ関連

        /// <summary>
        /// インバータへの書き込みターゲット
        /// </summary>
        public bool IsWriteTarget
        {
            get
            {
                // Excludes symbols kept only for undo, FbOut symbols (the detail type must be
                // exactly Out), and outputs with no selection.
                return (IsPossibleUndoDeleted == false)         // UNDO 削除可能でない
                    && (SymbolDetailType == SymbolDetailTypes.Out)    // Output
                    && (m_nOutputSelection >= 1);           // 出力選択 > 0
            }
        }

        protected override string InnerType
        {
            get { return INNER_TYPE; }
        }

        #endregion
        /// <summary>
        /// Only InOutType Out maps to the OutputFunction table. Every other type, including the
        /// link outputs, maps to StepInput. This choice decides which table the lookups, the dialog
        /// and the FB short strings use.
        /// </summary>
        private CustomizableLogicInOutSetting.FileTypes FileType
        {
            get
            {
                CustomizableLogicInOutSetting.FileTypes eFile = CustomizableLogicInOutSetting.FileTypes.StepInput;

                if (m_eInOutType == CustomizableLogicDef.InOutTypes.Out)
                {
                    eFile = CustomizableLogicInOutSetting.FileTypes.OutputFunction;
                }

                return eFile;
            }
        }

        /// <summary>
        /// Puts the arrow graphic and the text on opposite sides of the 100-pixel symbol. An input
        /// draws the graphic at x 60 with text from x 0, and an output draws the graphic at x 0
        /// with text from x 40.
        /// </summary>
        private int ImageLeft
        {
            get
            {
                // 矢印・炸裂線
                int nLeft = 0;

                switch (InOut)
                {
                    case InOuts.Input:
                        nLeft = 60;
                        break;
                    case InOuts.Output:
                        nLeft = 0;
                        break;
                }

                return nLeft;
            }
        }

        private int SignalNameLeft
        {
            get
            {
                // 入出力名称テキストボックス
                int nLeft = 0;

                switch (InOut)
                {
                    case InOuts.Input:
                        nLeft = 0;
                        break;
                    case InOuts.Output:
                        nLeft = 40;
                        break;
                }

                return nLeft;
            }
        }

        /// <summary>
        /// Aligns the text toward the graphic: right for inputs, whose graphic is on the right, and
        /// left for outputs.
        /// </summary>
        private ContentAlignment SignalNameTextAlign
        {
            get
            {
                ContentAlignment eAlign = ContentAlignment.MiddleCenter;

                switch (InOut)
                {
                    case InOuts.Input:
                        eAlign = ContentAlignment.MiddleRight;
                        break;
                    case InOuts.Output:
                        eAlign = ContentAlignment.MiddleLeft;
                        break;
                }

                return eAlign;
            }
        }

        /// <summary>
        /// Only step symbols show a signal name. The other kinds draw an FB number or connect
        /// number instead, so this stays empty for them.
        /// </summary>
        private string SignalName
        {
            get
            {
                string strName = string.Empty;

                switch (SymbolType)
                {
                    case SymbolTypes.InOut:
                    {
                        if (SymbolDetailType == SymbolDetailTypes.Out)
                        {
                            // "SM-Link" [0]100:「制御モードの確定」は信号名称を表示しない
                            if ((string.IsNullOrEmpty(m_strInOutNo) == true) || (m_strInOutNo == "0100"))
                            {
                                // With no signal number, or the number "0100", the label shows the
                                // formatted output selection. It stays blank when the selection is
                                // 0.
                                if (m_nOutputSelection >= 1)
                                {
                                    strName = string.Format(CustomizableLogicResources.OutputSelection_Cl_Format, m_nOutputSelection);
                                }
                            }
                            else
                            {
                                CustomizableLogicInOutItemSetting item = null;
                                bool bNormalOpen = false;

                                // The lookup also reports a normal-open flag, which picks which
                                // name text the item returns.
                                if (CustomizableLogicGlobal.FindInOutSettingItem(FileType, m_strInOutNo, out item, out bNormalOpen) == true)
                                {
                                    strName = item.GetSignalNameText(bNormalOpen);
                                }
                            }
                        }
                        else
                        {
                            CustomizableLogicInOutItemSetting item = null;
                            bool bNormalOpen = false;

                            if (CustomizableLogicGlobal.FindInOutSettingItem(FileType, m_strInOutNo, out item, out bNormalOpen) == true)
                            {
                                strName = item.GetSignalNameText(bNormalOpen);
                            }
                        }
                    }
                    break;
                }

                return strName;
            }
        }

        /// <summary>
        /// Returns false when no setting item exists for the current number.
        /// </summary>
        public bool IsTargetKisyu(CustomizableLogicKisyuInfo kisyuInfo)
        {
            CustomizableLogicInOutItemSetting item = CustomizableLogicGlobal.GetInOutSettingItem(FileType, m_strInOutNo);

            return ((item != null) && (item.IsTargetKisyu(kisyuInfo) == true));
        }

        /// <summary>
        /// Returns an empty string when the number has no setting item.
        /// </summary>
        public string GetSelectedSignalNormalOpenText()
        {
            CustomizableLogicInOutItemSetting item = CustomizableLogicGlobal.GetInOutSettingItem(FileType, m_strInOutNo);

            if (item != null)
            {
                return item.SelectedSignalNormalOpenText;
            }

            return string.Empty;
        }

        protected override void SetImage(Image newImage)
        {
            // Every redraw, normal or monitor, goes through this override.
            CommonParts.ControlFunc.SwapImage(this, newImage);
        }

        /// <summary>
        /// Both arguments are ignored, and the answer depends only on the symbol's own signal item.
        /// Link types return None.
        /// </summary>
        public override CustomizableLogicDef.SignalTypes GetSignalType(CustomizableLogicConnectInfo.Types eConnectType, int nConnectIndex)
        {
            // 接続先の入出力タイプを取得する
            CustomizableLogicDef.SignalTypes eType = CustomizableLogicDef.SignalTypes.None;

            switch (m_eInOutType)
            {
                case CustomizableLogicDef.InOutTypes.In:
                    eType = GetInOutSignalType(CustomizableLogicInOutSetting.FileTypes.StepInput);
                    break;
                case CustomizableLogicDef.InOutTypes.Out:
                    eType = GetInOutSignalType(CustomizableLogicInOutSetting.FileTypes.OutputFunction);
                    break;
            }

            return eType;
        }

        /// <summary>
        /// Symbol を初期化する
        /// </summary>
        public override void Initialize()
        {
            // コントロールサイズをイメージサイズに合わせる
            this.Size = new Size(100, 20);

            // 画像を読み込んで設定する
            LoadImage();

            // コネクタを作成する
            CreateConnector();
        }

        /// <summary>
        /// プロパティダイアログを表示する
        /// </summary>
        public override void ShowPropertyDialog()
        {
            // CreatePropertyDialog can return null, so the null check guards ShowDialog. The using
            // block disposes the dialog on every path.
            using (CustomizableLogicPropertyDialog dialog = CreatePropertyDialog())
            {
                if (dialog != null)
                {
                    // Non-editable symbols still open the dialog, but read-only.
                    dialog.ReadOnly = (IsEditable == false);

                    // Only an OK result redraws the symbol and marks the canvas modified. Cancel
                    // leaves both untouched.
                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        // シンボルを再設定する
                        LoadImage();

                        // キャンバス情報に変更情報設定
                        SetModify();
                    }
                }
            }
        }

        /// <summary>
        /// シンボルのクローンを作る
        /// </summary>
        public override CustomizableLogicSymbolControl CreateClone()
        {
            // The clone copies only the type, the two numbers and the connect number. Output
            // selection, step number, function code and the fixed flag start at their field
            // defaults, for example selection 0 and step -1.
            return new CustomizableLogicInOutControl(m_eInOutType)
            {
                // 入出力番号
                m_strInOutNo = m_strInOutNo,
                m_nFbInOutNo = m_nFbInOutNo,

                // 接続先番号
                m_nConnectNo = m_nConnectNo
            };
        }
        #region モニタ関連
        /// <summary>
        /// インプットの機能コードの値を取得する
        /// </summary>
        /// <param name="sender">このメソッドを呼び出してきたシンボルコントロール</param>
        /// <param name="nStepNo">ステップ番号</param>
        /// <param name="strFunctionCode">機能コード</param>
        /// <param name="bNonrmalOpen">ノーマルオープン</param>
        /// <param name="usValue">返される機能コードの値</param>
        /// <returns>値の取得の結果を返す(取得できた:true, 出来なかった:false)</returns>
        public override bool GetInputFunctionCodeValue(CustomizableLogicSymbolControl sender, int nIndex, int nStepNo, string strFunctionCode, bool bNonrmalOpen, out ushort usValue)
        {
            // The base call runs first, and its result and value stand unless the detail type is
            // In and the number parses.
            bool bRet = base.GetInputFunctionCodeValue(sender, nIndex, nStepNo, strFunctionCode, bNonrmalOpen, out usValue);

            SymbolDetailTypes iSymbolDetailType = this.SymbolDetailType;

            switch (iSymbolDetailType)
            {
                // 入力番号
                case SymbolDetailTypes.In:
                    // For example "0005" yields usValue 5 and records the step, code and index. On
                    // a failed parse TryParse sets usValue to 0 while bRet keeps the base result.
                    if (ushort.TryParse(m_strInOutNo, out usValue) != false)
                    {
                        m_strFunctionCode = strFunctionCode;
                        m_nStepNo = nStepNo;
                        m_nConnectIndex = nIndex;
                        // The return value becomes whether a monitor function code exists for the
                        // step just stored.
                        bRet = SetMonitorFunctionCode();
                    }
                    break;
            }

            return bRet;
        }

        /// <summary>
        /// 出力の機能コードの値を設定する
        /// </summary>
        /// <param name="sender">このメソッドを呼び出してきたシンボルコントロール</param>
        /// <param name="nStepNo">ステップ番号</param>
        /// <returns>設定の結果を返す(正常終了=true、異常終了=false)</returns>
        public override bool SetOutputFunctionCode(CustomizableLogicSymbolControl sender, int nStepNo)
        {
            // The base runs for its side effects. Its result is replaced on both branches.
            bool bRet = base.SetOutputFunctionCode(sender, nStepNo);

            SymbolDetailTypes iDtlType = this.SymbolDetailType;

            if (iDtlType == SymbolDetailTypes.Out)
            {
                //----------------------------
                // Output
                //----------------------------
                m_nStepNo = nStepNo;
                // Because && short-circuits, the monitor slots are not rebuilt when the write
                // codes fail. The image is reloaded either way.
                bRet = SetWriteFunctionCode() && SetMonitorFunctionCode();

                // シンボルを再設定する
                LoadImage();
            }
            else
            {
                // インプットは、出力の機能コードの値を設定する必要が無い
                bRet = true;
            }

            return bRet;
        }
        #endregion

        /// <summary>
        /// 検索対象かどうか
        /// </summary>
        public override bool IsSeatchTarget(ICustomizableLogicSearch search, out string strResultString)
        {
            // The base search gets the first chance, and a match there ends the method.
            if (base.IsSeatchTarget(search, out strResultString) == true)
            {
                return true;
            }

            switch (SymbolType)
            {
                case SymbolTypes.InOut:
                {
                    if (search.IsSearchInOutNo == true)
                    {
                        // Matches the number through its setting item. The match fails when the
                        // number has no item.
                        if (SeatchSignalSetting(SeadchTargets.InOutNo, search.SearchString, out strResultString) == true)
                        {
                            return true;
                        }

                        // Outputs can also be found by output selection or step number. Each match
                        // fills the result string with its own formatted label.
                        if (SymbolDetailType == SymbolDetailTypes.Out)
                        {
                            // 出力選択
                            if (CustomizableLogicFunc.SearchNumber(m_nOutputSelection, search.SearchString) == true)
                            {
                                strResultString = string.Format(CustomizableLogicResources.Search_ResiultString_Symbol, SymbolName, string.Format(CustomizableLogicResources.OutputSelection_Cl_Format, m_nOutputSelection));
                                return true;
                            }

                            // ステップ番号
                            if (CustomizableLogicFunc.SearchNumber(m_nStepNo, search.SearchString) == true)
                            {
                                strResultString = string.Format(CustomizableLogicResources.Search_ResiultString_Symbol, SymbolName, string.Format(CustomizableLogicResources.Output_So_Format, m_nStepNo));
                                return true;
                            }
                        }
                    }

                    if (search.IsSearchInOutName == true)
                    {
                        if (SeatchSignalSetting(SeadchTargets.InOutName, search.SearchString, out strResultString) == true)
                        {
                            return true;
                        }
                    }
                }
                break;
                case SymbolTypes.FbInOut:
                {
                    if (search.IsSearchInOutNo == true)
                    {
                        // FB 入出力番号
                        if (CustomizableLogicFunc.SearchNumber(m_nFbInOutNo, search.SearchString) == true)
                        {
                            // FB terminals match on their FB number. The result shows the short
                            // string for that number from the FileType table.
                            strResultString = string.Format(CustomizableLogicResources.Search_ResiultString_Symbol, SymbolName, CustomizableLogicInOutItemSetting.GetFbInOutShortString(FileType, m_nFbInOutNo));
                            return true;
                        }
                    }
                }
                break;
                case SymbolTypes.LinkProgramInOut:
                case SymbolTypes.LinkFbInOut:
                {
                    if (search.IsSearchLinkNo == true)
                    {
                        // 接続先番号
                        if (CustomizableLogicFunc.SearchNumber(m_nConnectNo, search.SearchString) == true)
                        {
                            // Both link kinds match only on the connect number.
                            strResultString = string.Format(CustomizableLogicResources.Search_ResiultString_LinkInOut, SymbolName, m_nConnectNo);
                            return true;
                        }
                    }
                }
                break;
            }

            return false;
        }

        /// <summary>
        /// LinkFrom ジャンプ
        /// </summary>
        public override void JumpLinkFrom()
        {
            // Needs link support, an owning form and a tab page. Otherwise the method does nothing
            // silently.
            if ((IsSupportLinkFrom == true) &&
                (CustomizableLogicForm != null) &&
                (TabPage != null))
            {
                CustomizableLogicSymbolControl control = CustomizableLogicForm.SearchLinkFrom(TabPage, this);

                if (control != null)
                {
                    // ジャンプ
                    control.JumpTo();
                }
                else
                {
                    // When nothing is found, the message names this symbol and its connect number.
                    string strMessage = string.Format(
                            CustomizableLogicResources.Search_LinkFrom_NotFound, SymbolName, m_nConnectNo);

                    Common.dispInfoOK(strMessage);
                }
            }
        }

        /// <summary>
        /// LinkTo ジャンプ
        /// </summary>
        public override void JumpLinkTo()
        {
            // Same guards as JumpLinkFrom, but it covers every link type.
            if ((IsSupportLinkTo == true) &&
                (CustomizableLogicForm != null) &&
                (TabPage != null))
            {
                CustomizableLogicSymbolControl control = CustomizableLogicForm.SearchLinkTo(TabPage, this);

                if (control != null)
                {
                    // ジャンプ
                    control.JumpTo();
                }
                else
                {
                    string strMessage = string.Format(
                            CustomizableLogicResources.Search_LinkTo_NotFound, SymbolName, m_nConnectNo);

                    Common.dispInfoOK(strMessage);
                }
            }
        }

        /// <summary>
        /// 出力選択の一覧を取得する
        /// </summary>
        public List<int> GetOutputSelections()
        {
            // Passing 0 excludes nothing extra, since zero selections are already skipped.
            return GetOutputSelections(0);
        }

        /// <summary>
        /// 出力選択の一覧を取得する
        /// </summary>
        public List<int> GetOutputSelections(int nExclude)
        {
            // Collects the output selection of every output symbol the form returns. Duplicates
            // are kept, and the list is empty when there is no form.
            List<int> selections = new List<int>();

            if (CustomizableLogicForm != null)
            {
                // 出力検索
                foreach (CustomizableLogicInOutControl control in CustomizableLogicForm.SearchOutSymbols())
                {
                    // Zero means unassigned, so it is skipped. nExclude lets a caller drop one
                    // number from the used list.
                    if ((control.OutputSelection != 0) && (control.OutputSelection != nExclude))
                    {
                        selections.Add(control.OutputSelection);
                    }
                }
            }

            return selections;
        }

        #region モニタ関連
        /// <summary>
        /// 機能コード一覧を作成する
        /// </summary>
        /// <param name="monitorFuncCodeMng">モニタファンクションコードマネージャ</param>
        /// <returns>
        /// 処理の結果を返す(正常=true、異常=false)<br/>
        /// </returns>
        public override bool CollectMonitorFunctionCode(CustomizableLogicMonitorFunctionCodeManager monitorFuncCodeMng)
        {
            // Symbols kept only for undo report success without collecting anything.
            if (IsPossibleUndoDeleted == true)
            {
                // ※ UNDO 削除可能はモニタ対象ではない

                try
                {
                }
                catch
                {
                }

                return true;
            }

            switch (SymbolDetailType)
            {
                // FB inputs read codes from connections on their output side, and FB outputs from
                // their input side, always at connect index 0.
                case SymbolDetailTypes.FbIn: // インバータ制御入力
                    SetFbInOutMonitorFunctionCode(CustomizableLogicConnectInfo.Types.Out, 0);
                    break;
                case SymbolDetailTypes.FbOut: // インバータ制御出力
                    SetFbInOutMonitorFunctionCode(CustomizableLogicConnectInfo.Types.In, 0);
                    break;
            }

            // Every symbol not kept for undo returns the base result.
            return base.CollectMonitorFunctionCode(monitorFuncCodeMng);
        }

        /// <summary>
        /// 取得したモニタ値を文字列に変換して表示する
        /// </summary>
        /// <param name="monitorFuncCodeMng">モニタファンクションコードマネージャ</param>
        public override void DisplayMonitorValue(CustomizableLogicMonitorFunctionCodeManager monitorFuncCodeMng)
        {
            // Link terminals never show monitor values.
            if (IsSupportMonitorSelect == true)
            {
                // When there is no function-code list, the method returns before logging or
                // redrawing, so the previous image stays.
                PrdParaMonFuncList funcCodeList = GetMonitorFuncList(monitorFuncCodeMng);

                if (funcCodeList == null)
                {
                    return;
                }

                // All four slots are logged with the step number before formatting, whatever the
                // detail type.
                LoggingMonitorFunctionCode(
                    funcCodeList[INDEX_MONITOR_WA00], 
                    KisyuIni.MonitorFunctionCodeGroup.WA00Format, m_nStepNo);

                LoggingMonitorFunctionCode(
                    funcCodeList[INDEX_MONITOR_WA02], 
                    KisyuIni.MonitorFunctionCodeGroup.WA02Format, m_nStepNo);

                LoggingMonitorFunctionCode(
                    funcCodeList[INDEX_MONITOR_WA03], 
                    KisyuIni.MonitorFunctionCodeGroup.WA03Format, m_nStepNo);

                LoggingMonitorFunctionCode(
                    funcCodeList[INDEX_MONITOR_WA04], 
                    KisyuIni.MonitorFunctionCodeGroup.WA04Format, m_nStepNo);

                string strMonitorValue = string.Empty;
                SymbolDetailTypes eDtlType = SymbolDetailType;

                switch (eDtlType)
                {
                    // Inputs format slots WA00, WA02 and WA03. Inversion applies only to FbIn, so
                    // a plain In is always shown in positive logic.
                    case SymbolDetailTypes.In:
                    case SymbolDetailTypes.FbIn:
                        strMonitorValue = CustomizableLogicStepControl.GetInputMonitorValue(
                                                    m_nConnectIndex,
                                                    funcCodeList[INDEX_MONITOR_WA00].Value,
                                                    KisyuIni.MonitorFunctionCodeGroup.WA00Format,
                                                    funcCodeList[INDEX_MONITOR_WA02].Value,
                                                    KisyuIni.MonitorFunctionCodeGroup.WA02Format,
                                                    funcCodeList[INDEX_MONITOR_WA03].Value,
                                                    KisyuIni.MonitorFunctionCodeGroup.WA03Format,
                                                    (eDtlType == SymbolDetailTypes.FbIn)
                                                        ? m_bDigitalInversion
                                                        : false);
                        break;
                    // Outputs format slots WA00 and WA04 only.
                    case SymbolDetailTypes.Out:
                    case SymbolDetailTypes.FbOut:
                        strMonitorValue = CustomizableLogicStepControl.GetOutputMonitorValue(
                                                    m_nConnectIndex,
                                                    funcCodeList[INDEX_MONITOR_WA00].Value,
                                                    KisyuIni.MonitorFunctionCodeGroup.WA00Format,
                                                    funcCodeList[INDEX_MONITOR_WA04].Value,
                                                    KisyuIni.MonitorFunctionCodeGroup.WA04Format);
                        break;
                }

                // 描画
                SetImage(DrawInOut(true, strMonitorValue));
            }
        }
        #endregion

     	#region モニタ関連
		/// <summary>
		/// 機能コードリストを作成する
		/// </summary>
		/// <param name="writeFuncCodeList">Writeファンクションコードリスト</param>
		public bool CollectWriteFunctionCode(CustomizableLogicInverterFunctionCodeList writeFuncCodeList)
		{
			// As in monitor collection, symbols kept only for undo report success and add nothing.
			if (IsPossibleUndoDeleted == true)
			{
				// ※ UNDO 削除可能は対象ではない

                try
                {
                }
                catch
                {
                }

                return true;
			}

			// Stays false for every detail type except Out, and for an Out whose write list is not
			// exactly WRITE_FUNC_NUM long.
			bool RetValue = false;

			switch (this.SymbolDetailType)
			{
				case SymbolDetailTypes.Out:
					// Slot 0 is always added. Slot 1 is added only when enabled, which matches
					// SetWriteFunctionCode filling it only for a numeric signal number.
					if (m_writeFuncCodeList.Count == WRITE_FUNC_NUM)
					{
						// 出力 のみ
						writeFuncCodeList.Add(m_writeFuncCodeList[0], this);

                        if (m_writeFuncCodeList[1].IsEnabled == true)
                        {
                            writeFuncCodeList.Add(m_writeFuncCodeList[1], this);
                        }

						RetValue = true;
					}
					break;

			}

			return RetValue;
		}

        /// <summary>
        /// 書込/比較結果
        /// </summary>
        public void SetCompareResult(bool bDifference)
        {
            // Pink marks a difference found by the write or compare step. Otherwise the layout's
            // symbol background color is restored.
            BackColor = bDifference ? Color.Pink : CustomizableLogicIni.LAYOUT.SymbolBackRGB;     // この位置じゃないと消えない
        }
		#endregion

       // 接続部分を作成する
        protected override void CreateConnector()
        {
            // Both lists are cleared first, so calling this again leaves exactly one connector.
            m_inList.Clear();
            m_outList.Clear();

            // Each symbol gets one connector at mid-height. Inputs get an outgoing one on the
            // right edge, at (100, 10) for a 100x20 control, and outputs get an incoming one on
            // the left edge at (0, 10).
            switch (m_eInOutType)
            {
                // 入力
                case CustomizableLogicDef.InOutTypes.In:
                case CustomizableLogicDef.InOutTypes.LinkProgramIn:
                case CustomizableLogicDef.InOutTypes.LinkFbIn:

                    // 出力
                    // ※入力シンボルは、接続先から影響を受けない。
                    m_outList.Add(CustomizableLogicConnectInfo.Directions.Right, this, new Point(this.Width, this.Height / 2));
                    break;

                // 出力
                case CustomizableLogicDef.InOutTypes.Out:
                case CustomizableLogicDef.InOutTypes.LinkProgramOut:
                case CustomizableLogicDef.InOutTypes.LinkFbOut:

                    // 入力
                    // ※出力シンボルは、接続先から影響を受ける。
                    m_inList.Add(CustomizableLogicConnectInfo.Directions.Left, this, new Point(0, this.Height / 2));
                    break;
            }
        }

        // 画像を読み込んで設定する
        protected override void LoadImage()
        {
            // Draws without a monitor value, so any monitor text shown earlier is wiped.
            SetImage(DrawInOut(false, string.Empty));
        }

        // 状態ファイルを XML へ出力する
        protected override void WriteXmlElement(XmlWriter xmlWriter)
        {
            // Base elements are written first, then the type as a signed byte number, which
            // ReadXmlElement casts back the same way.
            base.WriteXmlElement(xmlWriter);

            // 入出力タイプ
            xmlWriter.WriteElementString(XML_TAG_IN_OUT_TYPE, ((sbyte)m_eInOutType).ToString());

            // Only the number field that fits the symbol kind is written. For example, an FB step
            // terminal saves FbInOutNo but not InOutNo.
            switch (SymbolType)
            {
                case SymbolTypes.InOut:
                    xmlWriter.WriteElementString(XML_TAG_IN_OUT_NO, m_strInOutNo);
					#region モニタ関連
                    xmlWriter.WriteElementString(XML_TAG_CONNECT_INDEX, m_nConnectIndex.ToString());
					#endregion
                    break;
                case SymbolTypes.FbInOut:
                    xmlWriter.WriteElementString(XML_TAG_FB_IN_OUT_NO, m_nFbInOutNo.ToString());
                    break;
                case SymbolTypes.LinkProgramInOut:
                    xmlWriter.WriteElementString(XML_TAG_CONNECT_NO, m_nConnectNo.ToString());
                    break;
                case SymbolTypes.LinkFbInOut:
                    xmlWriter.WriteElementString(XML_TAG_CONNECT_NO, m_nConnectNo.ToString());
                    break;
            }

            // FbIn, FbOut and link symbols write no detail fields here.
            switch (SymbolDetailType)
            {
                // 入力
                case SymbolDetailTypes.In:
					#region モニタ関連
                    xmlWriter.WriteElementString(XML_TAG_FUNCTION_CODE, m_strFunctionCode);
					#endregion
                    break;

                // 出力
                case SymbolDetailTypes.Out:
                    xmlWriter.WriteElementString(XML_TAG_OUTPUT_SELECTION, m_nOutputSelection.ToString());
                    #region モニタ関連
                    xmlWriter.WriteElementString(XML_TAG_OUTPUT_SELECTION_FIXED, m_bOutputSelectionFixed.ToString());
					xmlWriter.WriteElementString(XML_TAG_STEP_NO, m_nStepNo.ToString());
                    #endregion
                    break;
			}
        }

        #region モニタ関連
        /// <summary>
        /// 状態ファイルを XML から取り込む
        /// </summary>
        protected override void ReadXmlElement(XmlReader xmlReader)
        {
            // Elements are matched by name in any order, and unknown names go to the base reader.
            // The fallback arguments passed for ConnectNo and StepNo (1 and -1) match the fields'
            // initial values.
            switch (xmlReader.Name)
            {
                case XML_TAG_IN_OUT_TYPE:
                    // This replaces the type given to the constructor, and every derived type
                    // property follows from it.
                    m_eInOutType = (CustomizableLogicDef.InOutTypes)(sbyte)(ConversionFunc.toInt(xmlReader.ReadElementString(), 0));
                    break;
                case XML_TAG_IN_OUT_NO:
                    m_strInOutNo = xmlReader.ReadElementString();
                    break;
                case XML_TAG_FB_IN_OUT_NO:
                    m_nFbInOutNo = ConversionFunc.toInt(xmlReader.ReadElementString(), 0);
                    break;
                case XML_TAG_CONNECT_NO:
                    m_nConnectNo = ConversionFunc.toInt(xmlReader.ReadElementString(), 1);
                    break;
                case XML_TAG_OUTPUT_SELECTION:
                    m_nOutputSelection = ConversionFunc.toInt(xmlReader.ReadElementString(), 0);
                    break;
                case XML_TAG_OUTPUT_SELECTION_FIXED:
                    m_bOutputSelectionFixed = ConversionFunc.toBool(xmlReader.ReadElementString(), false);
                    break;
                case XML_TAG_STEP_NO:
                    m_nStepNo = ConversionFunc.toInt(xmlReader.ReadElementString(), -1);
                    break;
                case XML_TAG_FUNCTION_CODE:
                    m_strFunctionCode = xmlReader.ReadElementString();
                    break;
                case XML_TAG_CONNECT_INDEX:
                    m_nConnectIndex = ConversionFunc.toInt(xmlReader.ReadElementString(), 0);
                    break;
                default:
                    base.ReadXmlElement(xmlReader);
                    break;
            }
        }

        #region デバッグ 表示取得

        /// <summary>
        /// Extends the base tooltip lines with this symbol's raw fields and derived types.
        /// </summary>
        protected override List<string> GetDebugToolTipTextList()
        {
            List<string> strList = base.GetDebugToolTipTextList();

            strList.Add("<CustomizableLogicInOutControl>");
            strList.Add(string.Format("InOutType: {0}", m_eInOutType));

            strList.Add(string.Format("SymbolType: {0}", SymbolType));
            strList.Add(string.Format("SymbolDetailType: {0}", SymbolDetailType));

            strList.Add(string.Format("InOutNo: {0}", m_strInOutNo));
            strList.Add(string.Format("FbInOutNo: {0}", m_nFbInOutNo));
            strList.Add(string.Format("ConnectNo: {0}", m_nConnectNo));
            strList.Add(string.Format("FunctionCode: {0}", m_strFunctionCode));

            strList.Add(string.Format("OutputSelection: {0}", m_nOutputSelection));
            strList.Add(string.Format("StepNo: {0}", m_nStepNo));
            strList.Add(string.Format("ConnectIndex: {0}", m_nConnectIndex));

            // The referenced FB path is added only for FB step terminals on a function block page.
            if (FunctionBlockSymbol != null)
            {
                strList.Add(string.Format("Reference FB to: {0}", FunctionBlockSymbol.SymbolPath));
            }

            return strList;
        }

        #endregion
        #endregion

        #region 画像描画

        /// <summary>
        /// 入出力シンボルを作成する(入出力は100x20)
        /// </summary>
        /// <param name="bDrawMolnitorValue">モニタ値を描画するかどうか (true:描画する, false:描画しない)</param>
        /// <param name="strMonitorValue">モニタ値</param>
        /// <returns>作成したビットマップ</returns>
        private Bitmap DrawInOut(bool bDrawMolnitorValue, string strMonitorValue)
        {
            // The bitmap matches the 100x20 control size. Only the graphic and text positions
            // change with the direction.
            Bitmap bitmap = new Bitmap(100, 20);

            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                // 矢印・炸裂線
                graphics.DrawImage(CustomizableLogicGlobal.GetInOutImage(m_eInOutType), new Point(ImageLeft, 0));

                // The text drawn depends on the symbol kind: a signal name, an FB number or a
                // connect number.
                switch (SymbolType)
                {
                    case SymbolTypes.InOut:
                        // 信号名称
                        DrawSignalName(bitmap);
                        break;
                    case SymbolTypes.FbInOut:
                        // FB入出力番号
                        DrawFbInOutNo(bitmap);
                        break;
                    case SymbolTypes.LinkProgramInOut:
                        // 接続先番号
                        DrawConnectNo(bitmap);
                        break;
                    case SymbolTypes.LinkFbInOut:
                        // 接続先番号
                        DrawConnectNo(bitmap);
                        break;
                }

                // The monitor value label starts at y 10, in the lower half of the symbol, after
                // the name text.
                if (bDrawMolnitorValue == true)
                {
                    // モニタ値
                    DrawMonitorValue(bitmap, strMonitorValue);
                }
            }

            return bitmap;
        }

        /// <summary>
        /// 表示テキストを描画する
        /// </summary>
        /// <param name="bitmap">対象ビットマップ</param>
        /// <param name="strText">表示テキスト</param>
        private void DrawDisplayText(Bitmap bitmap, string strText)
        {
            // 表示テキスト
            CustomizableLogicDrawingLabel label = new CustomizableLogicDrawingLabel(this.BackColor);

            // The label is built with the control's current BackColor, so a pink compare
            // background carries into the bitmap.
            label.Location = new Point(SignalNameLeft, 0);
            label.Size = CustomizableLogicDef.INOUT_SYMBOL_SIGNAL_NAME_SIZE;
            label.TextAlign = SignalNameTextAlign;

            // フォント
            label.Font = CustomizableLogicIni.LAYOUT.GetInOutSignalNameFont().ChangeFont(label.Font);

            // 表示テキスト
            label.Text = strText;

            // 描画
            label.DrawToBitmap(bitmap, new Rectangle(label.Location, label.Size));

            // フォント
            CustomizableLogicFontManager.DeleteFont(label.Font);

			// The font is released through the font manager before the label is disposed.
			label.Dispose();
			label = null;
        }

        /// <summary>
        /// モニタ値を描画する
        /// </summary>
        /// <param name="bitmap">対象ビットマップ</param>
        /// <param name="strText">表示テキスト</param>
        private void DrawMonitorValue(Bitmap bitmap, string strText)
        {
            // モニタ値
            CustomizableLogicMonitorValueLabel label = new CustomizableLogicMonitorValueLabel(this.BackColor,
                                                                                                SignalNameTextAlign);

            // Same x offset and size as the name label but 10 pixels lower, with alignment passed
            // to the constructor.
            label.Location = new Point(SignalNameLeft, 10);
            label.Size = CustomizableLogicDef.INOUT_SYMBOL_SIGNAL_NAME_SIZE;

            // フォント
            label.Font = CustomizableLogicIni.LAYOUT.GetInOutMonitorValueFont().ChangeFont(label.Font);

            // 描画
            label.DrawToBitmap(bitmap, strText);

            // フォント
            CustomizableLogicFontManager.DeleteFont(label.Font);

			// The font is released and the label disposed, as in DrawDisplayText.
			label.Dispose();
			label = null;
        }

        /// <summary>
        /// 信号名称を描画する
        /// </summary>
        private void DrawSignalName(Bitmap bitmap)
        {
            DrawDisplayText(bitmap, SignalName);
        }

        /// <summary>
        /// FB 入出力番号を描画する
        /// </summary>
        private void DrawFbInOutNo(Bitmap bitmap)
        {
            // The short string for the FB number comes from the table chosen by FileType.
            DrawDisplayText(bitmap, CustomizableLogicInOutItemSetting.GetFbInOutShortString(
                                            FileType,
                                            m_nFbInOutNo));
        }

        /// <summary>
        /// 接続先番号を描画する
        /// </summary>
        private void DrawConnectNo(Bitmap bitmap)
        {
            // The connect number is drawn as plain decimal text.
            DrawDisplayText(bitmap, m_nConnectNo.ToString());
        }
        
        #endregion

        #region プロパティダイアログ

        /// <summary>
        /// プロパティダイアログを作成する
        /// </summary>
        /// <returns>プロパティダイアログクラス</returns>
        private CustomizableLogicPropertyDialog CreatePropertyDialog()
        {
            // Plain In and Out get the signal dialog, and all link types get the program dialog.
            CustomizableLogicPropertyDialog dialog = null;

            switch (m_eInOutType)
            {
                case CustomizableLogicDef.InOutTypes.In:
                case CustomizableLogicDef.InOutTypes.Out:
                    {
                        dialog = CreateInOutPropertyDialog();
                    }
                    break;
                case CustomizableLogicDef.InOutTypes.LinkProgramIn:
                case CustomizableLogicDef.InOutTypes.LinkProgramOut:
                case CustomizableLogicDef.InOutTypes.LinkFbIn:
                case CustomizableLogicDef.InOutTypes.LinkFbOut:
                    {
                        dialog = CreateProgramInOutPropertyDialog();
                    }
                    break;
            }

            return dialog;
        }

        /// <summary>
        /// 入出力プロパティダイアログを作成する
        /// </summary>
        /// <returns>入出力プロパティダイアログクラス</returns>
        private CustomizableLogicInOutPropertyDialog CreateInOutPropertyDialog()
        {
            CustomizableLogicInOutPropertyDialog dialog = null;

            // When the symbol is not on a function block page, the count stays 0 and the
            // dictionary stays null for the dialog.
            int nCount = 0;
            Dictionary<int, CustomizableLogicInOutControl> dic = null;

            //-------------------------------
            // 入出力が可変の FB の場合
            //-------------------------------
            if ((CanvasControl != null) &&
                (TabPage != null))
            {
                CustomizableLogicFunctionBlockTabPage pageFB = TabPage as CustomizableLogicFunctionBlockTabPage;

                if (pageFB != null)
                {
                    // FileType picks the FB's input or output count and the matching dictionary of
                    // terminal controls.
                    switch (FileType)
                    {
                        // 入力
                        case CustomizableLogicInOutSetting.FileTypes.StepInput:
                            nCount = pageFB.FunctionBlockInfo.InCount;
                            dic = pageFB.GetFunctionBlockInOutControlDictionary(CustomizableLogicDef.InOutTypes.In);
                            break;

                        // 出力
                        case CustomizableLogicInOutSetting.FileTypes.OutputFunction:
                            nCount = pageFB.FunctionBlockInfo.OutCount;
                            dic = pageFB.GetFunctionBlockInOutControlDictionary(CustomizableLogicDef.InOutTypes.Out);
                            break;
                    }
                }
            }

            // FileType also picks the dialog class. Since only InOutType Out maps to
            // OutputFunction, this method is reached only for In and Out.
            switch (FileType)
            {
                // 入力
                case CustomizableLogicInOutSetting.FileTypes.StepInput:
                    dialog = new CustomizableLogicInputPropertyDialog(this, FileType, nCount);
                    dialog.FbInOutControlDictionary = dic;
                    break;

                // 出力
                case CustomizableLogicInOutSetting.FileTypes.OutputFunction:
                    dialog = new CustomizableLogicOutputPropertyDialog(this, FileType, nCount);
                    dialog.FbInOutControlDictionary = dic;
                    break;
            }

            return dialog;
        }

        /// <summary>
        /// プログラム入出力プロパティダイアログを作成する
        /// </summary>
        /// <returns>プログラム入出力プロパティダイアログクラス</returns>
        private CustomizableLogicProgramInOutPropertyDialog CreateProgramInOutPropertyDialog()
        {
            // Link terminals get a dialog built from this symbol alone.
            return new CustomizableLogicProgramInOutPropertyDialog(this);
        }

        #endregion

        #region Webコンパイラ 各シンボルクラスに持たせるべきロジック

        //--------------------------------------------------------------------
        /// <summary>
        /// [WEBコンパイラ用]信号種別を返す
        /// </summary>
        //--------------------------------------------------------------------
        private CustomizableLogicDef.SignalTypes GetInOutSignalType(CustomizableLogicInOutSetting.FileTypes eFileType)
        {
            // Returns None when the number has no setting item in the given table.
            CustomizableLogicDef.SignalTypes signalType = CustomizableLogicDef.SignalTypes.None;

            // 入出力名称
            CustomizableLogicInOutItemSetting item = CustomizableLogicGlobal.GetInOutSettingItem(eFileType, m_strInOutNo);

            if (item!=null)
            {
                signalType = item.FunctionType;
            }

            return signalType;
        }

        //--------------------------------------------------------------------
        /// <summary>
        /// [WEBコンパイラ用]機能コードを設定する
        /// </summary>
        //--------------------------------------------------------------------
        private bool SetWriteFunctionCode()
        {
            // Returns true only when the output setting for the step exists, its U71 number
            // parses, and a function code exists for the output selection.
            bool bRetValue = false;

            // The list is reset first, so a failing lookup leaves it cleared rather than holding
            // stale codes.
            m_writeFuncCodeList.Clear(WRITE_FUNC_NUM);

            if (KisyuIni != null)
            {
                ushort U71No = 0, U81No = 0;
                CustomizableLogicOutputOperationOutput stepOut = CustomizableLogicGlobal.GetOutputSetting(m_nStepNo);
                CustomizableLogicOutputFunctionCode funcCode = KisyuIni.OutputFunctionCodeGroup.GetFunctionCode(m_nOutputSelection);

                if ((stepOut != null) &&
                    (ushort.TryParse(stepOut.U71No, out U71No) == true) &&
                    (funcCode != null))
                {

                    // The U71 slot is filled before the signal number is checked. A non-numeric
                    // number therefore returns false with slot 0 already set.
                    SetWriteFunctionCode(INDEX_WRITE_U71, funcCode.U71FunctionCode, U71No, 1, m_nStepNo);

                    // An empty number leaves the U81 slot unset and still succeeds.
                    if (string.IsNullOrEmpty(m_strInOutNo) == true)
                    {
                        // U81 設定なし
                        bRetValue = true;
                    }
                    else if (ushort.TryParse(m_strInOutNo, out U81No) == true)
                    {
                        // U81 設定あり
                        SetWriteFunctionCode(INDEX_WRITE_U81, funcCode.U81FunctionCode, U81No, 1, m_nStepNo);
                        bRetValue = true;
                    }
                }
            }

            return bRetValue;
        }

        /// <summary>
        /// [WEBコンパイラ用]機能コードを設定する
        /// </summary>
        private bool SetMonitorFunctionCode()
        { 
            bool bRetValue = false;

            // The list is reset first and stays cleared when no monitor function code exists for
            // the step.
            m_monitorFuncCodeList.Clear(MONITOR_FUNC_NUM);

            // Keyed by m_nStepNo, so callers must store the step number before calling.
            CustomizableLogicMonitorFunctionCode monitorFuncCode = GetMonitorFunctionCode(m_nStepNo);

            if (monitorFuncCode != null)
            {
                SetMonitorFunctionCode(INDEX_MONITOR_WA00, monitorFuncCode.WA00FunctionCode);
                SetMonitorFunctionCode(INDEX_MONITOR_WA02, monitorFuncCode.WA02FunctionCode);
                SetMonitorFunctionCode(INDEX_MONITOR_WA03, monitorFuncCode.WA03FunctionCode);
                SetMonitorFunctionCode(INDEX_MONITOR_WA04, monitorFuncCode.WA04FunctionCode);
                bRetValue = true;
            }

            return bRetValue;
        }

        /// <summary>
        /// Fills the monitor slots of an FB terminal from the symbols connected on the given side.
        /// It also sets the connect index and inversion flag used later by DisplayMonitorValue.
        /// </summary>
        private void SetFbInOutMonitorFunctionCode(CustomizableLogicConnectInfo.Types eConnectType, int nConnectIndex)
        {
            // Filled by the step control through ref, alongside the returned function-code list.
            List<CustomizableLogicConnectInfo> listConnect = new List<CustomizableLogicConnectInfo>();

            // [WEBコンパイラ用]
            List<CustomizableLogicMonitorFunctionCode> monitorFuncCodeList
                = CustomizableLogicStepControl.GetConnectedMonitorFunctionCodeList(
                        CustomizableLogicForm, this, eConnectType, ref listConnect);

            // The slots are cleared even when nothing is connected.
            m_monitorFuncCodeList.Clear(MONITOR_FUNC_NUM);

            if ((monitorFuncCodeList != null) &&
                (monitorFuncCodeList.Count >= 1))
            {
                int nFuncCodeIndex = 0;

                // 最後の機能コードを使用する
                CustomizableLogicConnectInfo con = listConnect[listConnect.Count - 1];
                // Both lists use their last entry, which requires listConnect to have at least one
                // entry whenever codes were found.
                CustomizableLogicMonitorFunctionCode funcCode = monitorFuncCodeList[monitorFuncCodeList.Count - 1];

                switch (eConnectType)
                {
                    //-----------------------------------
                    // 接続先が入力
                    //-----------------------------------
                    case CustomizableLogicConnectInfo.Types.In:
                        {
                            // 入力ファンクション (WA00, WA04)
                            nFuncCodeIndex = nConnectIndex * 2;
                            // With connect index 0 this writes slots 0 and 3, the WA00 and WA04
                            // positions that DisplayMonitorValue reads for outputs.
                            m_monitorFuncCodeList[(nFuncCodeIndex + 0)].Code = funcCode.WA00FunctionCode;
                            m_monitorFuncCodeList[(nFuncCodeIndex + 3)].Code = funcCode.WA04FunctionCode;
                        }
                        break;

                    //-----------------------------------
                    // 接続先が出力
                    //-----------------------------------
                    case CustomizableLogicConnectInfo.Types.Out:
                        {
                            // 出力ファンクション (WA00, WA02, WA03)
                            nFuncCodeIndex = nConnectIndex * 3;
                            // With connect index 0 this writes slots 0, 1 and 2, the WA00, WA02
                            // and WA03 positions read for inputs.
                            m_monitorFuncCodeList[(nFuncCodeIndex + 0)].Code = funcCode.WA00FunctionCode;
                            m_monitorFuncCodeList[(nFuncCodeIndex + 1)].Code = funcCode.WA02FunctionCode;
                            m_monitorFuncCodeList[(nFuncCodeIndex + 2)].Code = funcCode.WA03FunctionCode;

                            // ==================================================
                            // MO-05-02 対応
                            //
                            // 1=A接点なら、CurrentStatus は正論理で WA03 を採用
                            // 2=B接点なら、CurrentStatus は逆論理で WA03 を反転する
                            // ==================================================

                            m_nConnectIndex = con.Index;
                            // A connection that is not normal-open sets inversion, which flips the
                            // FbIn current status when displayed.
                            m_bDigitalInversion = (con.IsNormalOpen == false);

                            // ================================================
                            // [MO-05-02]
                            //  [リンク出]ブロックの端子から【1～5】を伸ばして 
                            // [リンク入]ブロックにつないで [リンク出]ブロックと
                            // 論理演算ブロックをつないでライン機能を使って[2]を
                            // つなぎ、ラインの途中の[>1]論理回路で論理積演算[AND]
                            // をしている場合「IN1.ﾃﾞｼﾞﾀﾙ出力設定」と「増設CC-Link
                            // - DO出力設定」と「二方向通信-2番目ステップモデル -
                            // CC-Link - DO出力設定」を「2」に変更する。
                            // ================================================
                            if (con.Index == 0)
                            {
                                // When the connection is at index 0 and the parent is a logic
                                // symbol whose setting has WriteU02ToU03, the monitor index is
                                // moved to 1.
                                CustomizableLogicLogicControl logic = con.ParentSymbol as CustomizableLogicLogicControl;

                                if ((logic != null) &&
                                    (logic.Setting != null))
                                {
                                    if (logic.Setting.WriteU02ToU03 == true)
                                    {
                                        m_nConnectIndex = 1;
                                    }
                                }
                            }
                        }
                        break;
                }
            }
        }

        #endregion

        //==========================================================================
        // メソッド
        //==========================================================================
        private enum SeadchTargets : int
        {
            /// <summary>
            /// Selects whether SeatchSignalSetting matches the number text or the signal name.
            /// </summary>
            InOutNo,
            InOutName,
        }

        /// <summary>
        /// 信号設定を検索する
        /// </summary>
        private bool SeatchSignalSetting(SeadchTargets eTarget, string strSearch, out string strResultString)
        {
            // The result string is empty on every false return.
            strResultString = string.Empty;

            CustomizableLogicInOutItemSetting item = null;
            bool bNormalOpen = false;

            // Both targets need a setting item for the current number. Without one, nothing
            // matches.
            if (CustomizableLogicGlobal.FindInOutSettingItem(FileType, m_strInOutNo, out item, out bNormalOpen) == true)
            {
                switch (eTarget)
                {
                    // 入出力番号
                    case SeadchTargets.InOutNo:
                        // Matches the search text against the number string. The result text comes
                        // from the item, using the normal-open flag.
                        if (CustomizableLogicFunc.SearchNumber(m_strInOutNo, strSearch) == true)
                        {
                            strResultString = item.GetSearchResultText(bNormalOpen);
                            return true;
                        }
                        break;

                    // 入出力名称
                    case SeadchTargets.InOutName:
                        // Name search uses the same normal-open text that SignalName displays.
                        if (CustomizableLogicFunc.SearchString(item.GetSignalNameText(bNormalOpen), strSearch) == true)
                        {
                            strResultString = item.GetSearchResultText(bNormalOpen);
                            return true;
                        }
                        break;
                }
            }

            return false;
        }

        //==========================================================================
        // イベント処理
        //==========================================================================
        #region Symbol 制御for Form

        protected override void OnDoubleClick(EventArgs e)
        {
            // プロパティ
            ShowPropertyDialog();

            // The dialog runs before the base handler is called.
            base.OnDoubleClick(e);
        }

        /// <summary>
        /// After layout, each plain output outside master FB editing takes the lowest selection
        /// from 1 to the configured maximum that is missing from the collected list. For example,
        /// with 1 and 2 used and a maximum of 4, it takes 3. When every number is used, the value
        /// is left unchanged.
        /// </summary>
        public override void OnAfterLayout()
        {
            if ((SymbolDetailType == SymbolDetailTypes.Out) &&
                (IsInMasterFB == false))
            {
                List<int> selections = GetOutputSelections();

                for (int nLoop = 1; nLoop <= CustomizableLogicIni.CSTMINF.MaxOutputSelection; nLoop++)
                {
                    // 出力選択
                    if (selections.Contains(nLoop) == false)
                    {
                        OutputSelection = nLoop;
                        LoadImage();
                        break;
                    }
                }
            }
        }

        #endregion

        //==========================================================================
        // 列挙
        //==========================================================================
        public enum InOuts : sbyte
        {
            Input,
            Output,
        }

        /// <summary>
        /// Normal is an alias with the same value as In, so the two compare equal.
        /// </summary>
        public enum SymbolDetailTypes : sbyte
        {
            /// <summary>
            /// ステップ入力
            /// </summary>
            In,

            /// <summary>
            /// ステップ出力
            /// </summary>
            Out,

            /// <summary>
            /// FB ステップ入力
            /// </summary>
            FbIn,

            /// <summary>
            /// FB ステップ出力
            /// </summary>
            FbOut,

            /// <summary>
            /// プログラム入力
            /// </summary>
            LinkProgramIn,

            /// <summary>
            /// プログラム出力
            /// </summary>
            LinkProgramOut,

            /// <summary>
            /// FB プログラム入力
            /// </summary>
            LinkFbIn,

            /// <summary>
            /// FB プログラム出力
            /// </summary>
            LinkFbOut,

            /// <summary>
            /// 通常のステップ入力(Inと同じ)
            /// </summary>
            Normal = In,
        }

        /// <summary>
        /// 入出力種別
        /// </summary>
        public enum SymbolTypes : sbyte
        {
            /// <summary>
            /// ステップ
            /// </summary>
            InOut,

            /// <summary>
            /// FB ステップ
            /// </summary>
            FbInOut,

            /// <summary>
            /// プログラム
            /// </summary>
            LinkProgramInOut,

            /// <summary>
            /// FB プログラム
            /// </summary>
            LinkFbInOut,
        }
    }
}
