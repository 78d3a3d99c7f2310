/*
 * Shows a function block's name, input count, output count and explanation, either to create a new
 * block, to edit an existing one or to view one read-only. The four public constructors all go
 * through the private one and differ in the read-only flag, in whether a block interface is given,
 * and in whether a tree view is present for the duplicate-name check. On OK the inputs are
 * validated in order, and only when a block interface was given are the values written back to it,
 * between OnBeforePropertyChanged and OnAfterPropertyChanged. For a new block the values stay in
 * the controls and are read through the properties or CreateFunctionBlockInfo once DialogResult is
 * OK.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace ALRIRIO
{
    /// <summary>
    /// ファンクションブロック作成・プロパティダイアログ
    /// </summary>
    public class CustomizableLogicFunctionBlockPropertyDialog : CustomizableLogicPropertyDialog
    {
        #region コンストラクタ
        /// <summary>
        /// コンストラクタ（プロパティ）
        /// </summary>
        /// <param name="bDefaultReadOnly">UIの読み取り専用初期設定値</param>
        /// <param name="iFbInfo">ファンクションブロック情報のインターフェイス</param>
        /// <param name="treeView">フォルダツリービュー　マスタFBの参照などに使用　新規作成時に指定、プロパティ表示時には未指定</param>
        /// <param name="tvnFunctionBlock">ファンクションブロックツリーノード</param>
        /// <param name="strNewFbName">新規FB名　プロパティ表示時には、空文字を指定</param>
        private CustomizableLogicFunctionBlockPropertyDialog(bool bDefaultReadOnly, ICustomizableLogicFunctionBlock iFbInfo, CustomizableLogicTreeView treeView, CustomizableLogicFunctionBlockNode tvnFunctionBlock, string strNewFbName)
        {
            // デザイン画面用の初期化
            InitializeComponent();
            // ファンクションブロック情報のインターフェイス開放
            m_iFbInfo = iFbInfo;
            // フォルダツリービュー開放
            m_treeView = treeView;
            // ファンクションブロックツリーノード開放
            m_tvnFunctionBlock = tvnFunctionBlock;
            // コントロールのプロパティ初期化
            InitializeControlProperty();
            // 読み取り専用初期設定
            this.ReadOnly = bDefaultReadOnly;
            // 編集画面の生成
            if (m_iFbInfo != null)
            {
                // 既存
                this.Text = CustomizableLogicResources.Dialog_Property;
                // These values replace the defaults of 2 and 1 that InitializeControlProperty put
                // in the counters; setting the name text also fires textBox_Name_TextChanged,
                // after ReadOnly has already been set.
                textBox_Name.Text = m_iFbInfo.FunctionBlockName;
                numericUpDown_Input.Value = m_iFbInfo.FunctionBlockInCount;
                numericUpDown_Output.Value = m_iFbInfo.FunctionBlockOutCount;
                textBox_Explanation.Text = m_iFbInfo.FunctionBlockExplanation;
            }
            else
            {
                // 新規
                this.Text = CustomizableLogicResources.FunctionBlock_CreateNew;
                // Setting the text fires textBox_Name_TextChanged, so UpdateUIMask has already run
                // once before the explicit call below.
                this.textBox_Name.Text = strNewFbName;  // 新規作成時は名前欄に、ツリー内で未使用の仮名を表示しておく
            }
            // UI状態の更新
            UpdateUIMask();
        }
        /// <summary>
        /// コンストラクタ（新規作成）
        /// </summary>
        /// <param name="tvnFunctionBlockRoot">ファンクションブロックのルートノード</param>
        public CustomizableLogicFunctionBlockPropertyDialog(CustomizableLogicFunctionBlockRootNode tvnFunctionBlockRoot)
            : this(false, null, tvnFunctionBlockRoot.CustomizableLogicTreeView, null, tvnFunctionBlockRoot.DefaultChildName)
        {
        }
        /// <summary>
        /// コンストラクタ（プロパティ）
        /// </summary>
        /// <param name="tvnFunctionBlock">ファンクションブロックツリーノード</param>
        public CustomizableLogicFunctionBlockPropertyDialog(CustomizableLogicFunctionBlockNode tvnFunctionBlock)
            : this(false, tvnFunctionBlock, tvnFunctionBlock.CustomizableLogicTreeView, tvnFunctionBlock, string.Empty)
        {
        }
        /// <summary>
        /// コンストラクタ（参照）
        /// </summary>
        /// <param name="control">ファンクションブロックコントロール</param>
        public CustomizableLogicFunctionBlockPropertyDialog(CustomizableLogicFunctionBlockControl control)
            : this(true, control, null, null, string.Empty)
        {
        }
        /// <summary>
        /// コンストラクタ（参照）
        /// </summary>
        /// <param name="toolBoxMasterFb">ツールボックスマスタFB</param>
        public CustomizableLogicFunctionBlockPropertyDialog(CustomizableLogicToolBoxMasterFb toolBoxMasterFb)
            : this(true, toolBoxMasterFb, null, null, string.Empty)
        {
        }
        #endregion

        #region プロパティ
        /// <summary>
        /// ファンクションブロック名
        /// </summary>
        public string FunctionBlockName
        {
            // The getters read the controls live, so after OK they return the validated values,
            // which for an existing block have also been written back.
            get
            {
                return textBox_Name.Text;
            }
        }
        /// <summary>
        /// 入力数
        /// </summary>
        public int InCount
        {
            get
            {
                // The counter's decimal value is cast to int.
                return (int)numericUpDown_Input.Value;
            }
        }
        /// <summary>
        /// 出力数
        /// </summary>
        public int OutCount
        {
            get
            {
                return (int)numericUpDown_Output.Value;
            }
        }
        /// <summary>
        /// 説明
        /// </summary>
        public string Explanation
        {
            get
            {
                return textBox_Explanation.Text;
            }
        }
        #endregion

        #region NetWorkClass生成関連
        /// <summary>
        /// 一時情報（NetWorkClass）生成
        /// </summary>
        /// <returns>NetWorkClass</returns>
        public CustomizableLogicFunctionBlockInfo CreateFunctionBlockInfo()
        {
            // Builds a fresh info object from the current control values, with true passed to its
            // constructor; nothing is validated here, so call it after OK has succeeded.
            return new CustomizableLogicFunctionBlockInfo(true)
            {
                Name = textBox_Name.Text,
                InCount = (int)numericUpDown_Input.Value,
                OutCount = (int)numericUpDown_Output.Value,
                Explanation = textBox_Explanation.Text
            };
        }
        #endregion

        #region イベント
        /// <summary>
        /// UI状態の更新
        /// </summary>
        protected override void UpdateUIMask()
        {
            // 読み取り専用設定
            base.UpdateUIMask();
            // 各コントロールの読み取り専用設定
            this.textBox_Name.ReadOnly = ReadOnly;
            // ReadOnly is the base dialog's flag, set by the private constructor; in read-only
            // mode every field is locked and OK stays disabled, and otherwise OK is enabled only
            // while the name is non-empty, so an empty name never reaches CheckInputData.
            this.numericUpDown_Input.ReadOnly = ReadOnly;
            this.numericUpDown_Output.ReadOnly = ReadOnly;
            this.textBox_Explanation.ReadOnly = ReadOnly;
            // OKボタン
            this.button_OK.Enabled = !ReadOnly && !string.IsNullOrEmpty(this.textBox_Name.Text);
        }
        /// <summary>入力内容確認</summary>
        private bool CheckInputData()
        {
            // ファンクションブロック名
            if (!CommonParts.ControlFunc.IsInnerLength(textBox_Name))
            {
                // The first failed check shows its message, moves focus to the offending control
                // and stops, so one problem is reported per click; the checks run name length,
                // name characters, name uniqueness, input count, output count, explanation length.
                CustomizableLogicMsgBox.ShowStringLengthOver(textBox_Name.MaxLength);
                CommonParts.ControlFunc.SetFocus(textBox_Name);
                return false;
            }
            // ファンクションブロック名に使用不可の文字が含まれていないかどうか
            if (0 <= textBox_Name.Text.IndexOfAny(CustomizableLogicDef.FUNCTION_BLOCK_NAME_INVALID_CHARS))
            {
                // The message lists every forbidden character joined by spaces.
                Common.dispWarning(string.Format(CustomizableLogicResources.FunctionBlock_Name_InvalidChar,
                    CommonParts.CommonFunc.Join(CustomizableLogicDef.FUNCTION_BLOCK_NAME_INVALID_CHARS, " ")));
                CommonParts.ControlFunc.SetFocus(textBox_Name);
                return false;
            }
            // ファンクションブロック名重複ないかどうか
            if (m_treeView != null && !m_treeView.IsUsableFunctionBlockName(textBox_Name.Text, m_tvnFunctionBlock, true, true))
            {
                // The uniqueness check runs only when a tree view was given, which neither
                // read-only constructor supplies; m_tvnFunctionBlock is the node being edited, or
                // null for a new block.
                Common.dispWarning(CustomizableLogicResources.FunctionBlock_Name_Exists);
                CommonParts.ControlFunc.SetFocus(textBox_Name);
                return false;
            }
            // 入力数
            if (!CheckInOut(numericUpDown_Input))
            {
                // Both counters go through CheckInOut, which reports a value outside the control's
                // allowed range.
                return false;
            }
            // 出力数
            if (!CheckInOut(numericUpDown_Output))
            {
                return false;
            }
            // 説明
            if (!CommonParts.ControlFunc.IsInnerLength(textBox_Explanation))
            {
                CustomizableLogicMsgBox.ShowStringLengthOver(textBox_Explanation.MaxLength);
                CommonParts.ControlFunc.SetFocus(textBox_Explanation);
                return false;
            }
            // すべての正常チェッククリア
            return true;
        }
        /// <summary>コントロールのプロパティ初期化</summary>
        private void InitializeControlProperty()
        {
            // コントロールに対し、入力カウント数を反映
            textBox_Name.MaxLength = CustomizableLogicIni.CSTMINF.MaxFBName;
            // Maximum lengths come from the ini settings, and the length messages in
            // CheckInputData quote these same MaxLength values.
            textBox_Explanation.MaxLength = CustomizableLogicIni.CSTMINF.MaxExplanation;
            // Any exception while applying the ranges or defaults is swallowed, leaving the
            // designer values in place.
            try
            {
                numericUpDown_Input.UpDownMinimum = 0;
                // Math.Max keeps the upper bound from falling below the control's Minimum; an ini
                // maximum of -1 with Minimum 0 gives a bound of 0.
                numericUpDown_Input.UpDownMaximum = Math.Max(CustomizableLogicIni.CSTMINF.MaxInputNumFB, numericUpDown_Input.Minimum);
                // Defaults for a new block, 2 inputs and 1 output; the editing branch of the
                // constructor overwrites them.
                numericUpDown_Input.Value = 2;
                numericUpDown_Output.UpDownMinimum = 0;
                numericUpDown_Output.UpDownMaximum = Math.Max(CustomizableLogicIni.CSTMINF.MaxOutputNumFB, numericUpDown_Output.Minimum);
                numericUpDown_Output.Value = 1;
            }
            catch (Exception)
            {
            }
        }
        /// <summary>入力/出力内容確認</summary>
        private static bool CheckInOut(CustomControl.CustomRangeNumericUpDown numericUpDownParameter)
        {
            // IsInnerRange decides validity; on failure the range message names the counter's
            // limits and focus moves to it.
            if (!numericUpDownParameter.IsInnerRange)
            {
                CustomizableLogicMsgBox.ShowRangeOver(numericUpDownParameter);
                CommonParts.ControlFunc.SetFocus(numericUpDownParameter);
                return false;
            }
            return true;
        }
        /// <summary>OKボタンクリック</summary>
        private void button_OK_Click(object sender, EventArgs e)
        {
            // 入力チェック
            if (!CheckInputData())
            {
                // Returning without setting DialogResult keeps the dialog open for correction.
                return;
            }
            // プロパティのときだけ
            if (m_iFbInfo != null)
            {
                // 入出力数減少チェック
                if (m_iFbInfo.FunctionBlockInCount > (int)numericUpDown_Input.Value
                    || m_iFbInfo.FunctionBlockOutCount > (int)numericUpDown_Output.Value)
                {
                    // Asks only when the input or output count goes down, e.g. from 3 inputs to 2;
                    // raising or keeping a count needs no confirmation, and any answer but OK
                    // returns with the block unchanged.
                    if (Common.dispInfoOKCancel(
                        string.Format(CustomizableLogicResources.FunctionBlock_InOutDeleteConfirm_Format,
                        m_iFbInfo.FunctionBlockName)) != System.Windows.Forms.DialogResult.OK)
                    {
                        return;
                    }
                }
                // New assignments to the block belong between OnBeforePropertyChanged and
                // OnAfterPropertyChanged, as these are.
                m_iFbInfo.OnBeforePropertyChanged();
                m_iFbInfo.FunctionBlockName = textBox_Name.Text;
                m_iFbInfo.FunctionBlockInCount = (int)numericUpDown_Input.Value;
                m_iFbInfo.FunctionBlockOutCount = (int)numericUpDown_Output.Value;
                m_iFbInfo.FunctionBlockExplanation = textBox_Explanation.Text;
                m_iFbInfo.OnAfterPropertyChanged();
            }
            // 終了
            DialogResult = System.Windows.Forms.DialogResult.OK;
            // For a new block nothing was written above; the values remain in the controls for the
            // caller to read.
            Close();
        }
        /// <summary>名前変更</summary>
        private void textBox_Name_TextChanged(object sender, EventArgs e)
        {
            // Re-evaluates the OK button on every change to the name box.
            UpdateUIMask();
        }
        #endregion

        #region メンバ
        /// <summary>ファンクションブロック情報のインターフェイス</summary>
        private ICustomizableLogicFunctionBlock m_iFbInfo;
        /// <summary>フォルダツリービュー　マスタFBの参照などに使用　新規作成時に指定、プロパティ表示時には未指定</summary>
        private CustomizableLogicTreeView m_treeView;
        /// <summary>ファンクションブロックツリーノード</summary>
        private CustomizableLogicFunctionBlockNode m_tvnFunctionBlock;
        #endregion

        #region Designer用コード
        /// <summary>
        /// Releases designer components only on explicit disposal, then lets the base dialog
        /// dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: resources supply text, positions and sizes per control, and
        /// BeginInit/EndInit bracket the two counters. new decimal(new int[] { 99, 0, 0, 0 }) is
        /// the decimal 99; Maximum is set to 99 and UpDownMaximum to 100, and
        /// InitializeControlProperty later replaces UpDownMaximum from the ini settings.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomizableLogicFunctionBlockPropertyDialog));
            label_Name = new System.Windows.Forms.Label();
            textBox_Name = new System.Windows.Forms.TextBox();
            label_Input = new System.Windows.Forms.Label();
            label_Output = new System.Windows.Forms.Label();
            numericUpDown_Input = new CustomControl.CustomRangeNumericUpDown();
            numericUpDown_Output = new CustomControl.CustomRangeNumericUpDown();
            button_Cancel = new System.Windows.Forms.Button();
            button_OK = new System.Windows.Forms.Button();
            label_Explanation = new System.Windows.Forms.Label();
            textBox_Explanation = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(numericUpDown_Input)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(numericUpDown_Output)).BeginInit();
            SuspendLayout();
            // 
            // label_Name
            // 
            resources.ApplyResources(label_Name, "label_Name");
            label_Name.Name = "label_Name";
            // 
            // textBox_Name
            // 
            resources.ApplyResources(textBox_Name, "textBox_Name");
            textBox_Name.Name = "textBox_Name";
            textBox_Name.TextChanged += new System.EventHandler(textBox_Name_TextChanged);
            // 
            // label_Input
            // 
            resources.ApplyResources(label_Input, "label_Input");
            label_Input.Name = "label_Input";
            // 
            // label_Output
            // 
            resources.ApplyResources(label_Output, "label_Output");
            label_Output.Name = "label_Output";
            // 
            // numericUpDown_Input
            // 
            resources.ApplyResources(numericUpDown_Input, "numericUpDown_Input");
            numericUpDown_Input.Maximum = new decimal(new int[] { 99, 0, 0, 0 });
            numericUpDown_Input.Name = "numericUpDown_Input";
            numericUpDown_Input.UpDownMaximum = new decimal(new int[] { 100, 0, 0, 0 });
            numericUpDown_Input.UpDownMinimum = new decimal(new int[] { 0, 0, 0, 0 });
            // 
            // numericUpDown_Output
            // 
            resources.ApplyResources(numericUpDown_Output, "numericUpDown_Output");
            numericUpDown_Output.Maximum = new decimal(new int[] { 99, 0, 0, 0 });
            numericUpDown_Output.Name = "numericUpDown_Output";
            numericUpDown_Output.UpDownMaximum = new decimal(new int[] { 100, 0, 0, 0 });
            numericUpDown_Output.UpDownMinimum = new decimal(new int[] { 0, 0, 0, 0 });
            // 
            // button_Cancel
            // 
            resources.ApplyResources(button_Cancel, "button_Cancel");
            button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            button_Cancel.Name = "button_Cancel";
            button_Cancel.UseVisualStyleBackColor = true;
            // 
            // button_OK
            // 
            resources.ApplyResources(button_OK, "button_OK");
            button_OK.Name = "button_OK";
            button_OK.UseVisualStyleBackColor = true;
            button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // label_Explanation
            // 
            resources.ApplyResources(label_Explanation, "label_Explanation");
            label_Explanation.Name = "label_Explanation";
            // 
            // textBox_Explanation
            // 
            textBox_Explanation.AcceptsReturn = true;
            resources.ApplyResources(textBox_Explanation, "textBox_Explanation");
            textBox_Explanation.Name = "textBox_Explanation";
            // 
            // CustomizableLogicFunctionBlockNewDialog
            // 
            AcceptButton = button_OK;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = button_Cancel;
            Controls.Add(textBox_Explanation);
            Controls.Add(button_Cancel);
            Controls.Add(button_OK);
            Controls.Add(numericUpDown_Output);
            Controls.Add(numericUpDown_Input);
            Controls.Add(label_Explanation);
            Controls.Add(label_Output);
            Controls.Add(label_Input);
            Controls.Add(label_Name);
            Controls.Add(textBox_Name);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "CustomizableLogicFunctionBlockNewDialog";
            ShowIcon = false;
            ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(numericUpDown_Input)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(numericUpDown_Output)).EndInit();
            ResumeLayout(false);
            PerformLayout();

        }

        private System.Windows.Forms.Label label_Name;
        private System.Windows.Forms.TextBox textBox_Name;
        private System.Windows.Forms.Label label_Input;
        private System.Windows.Forms.Label label_Output;
        private CustomControl.CustomRangeNumericUpDown numericUpDown_Input;
        private CustomControl.CustomRangeNumericUpDown numericUpDown_Output;
        private System.Windows.Forms.Button button_Cancel;
        private System.Windows.Forms.Button button_OK;
        private System.Windows.Forms.Label label_Explanation;
        private System.Windows.Forms.TextBox textBox_Explanation;
        /// <summary>
        /// Holds designer components for Dispose; it stays null when none are created.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion
    }
}
