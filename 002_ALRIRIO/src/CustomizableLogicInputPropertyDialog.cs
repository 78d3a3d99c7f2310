/*
 * Edits the numbers of one input symbol. The constructor copies the symbol's model, file type,
 * function code and numbers into an embedded property control. When the dialog is shown, the
 * numbers used by other symbols are disabled and only then is the control initialized. OK lets the
 * control validate and apply its input, then writes the in/out numbers back to the symbol.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ALRIRIO.Properties;

namespace ALRIRIO
{
    /// <summary>
    /// 入力の属性情報ダイアログ
    /// </summary>
    public class CustomizableLogicInputPropertyDialog : CustomizableLogicInOutPropertyDialog
    {
        #region フィールド

        /// <summary>
        /// 必要なデザイナ変数
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Button button_Cancel;
        private Button button_OK;
        private CustomizableLogicInOutPropertyControl inoutPropertyControl;
        private Label label_Input;

        #endregion フィールド

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="control">ファンクションブロック(Group)入力のシンボル</param>
        /// <param name="eFileType">ファイルタイプ</param>
        /// <param name="nFbInOutCount">ファンクションブロック(Group)で使用できる入出力最大数</param>
        public CustomizableLogicInputPropertyDialog(CustomizableLogicInOutControl control,
            CustomizableLogicInOutSetting.FileTypes eFileType, int nFbInOutCount)
            : base(control)
        {
            InitializeComponent();

            // The model info comes from the symbol's inverter and is handed to the property
            // control. The other settings are copied from the symbol as well.
            inoutPropertyControl.KisyuInfo = m_control.InverterInfo.Kisyu;

            inoutPropertyControl.FileType = eFileType;
            inoutPropertyControl.FbInOutCount = nFbInOutCount;
            inoutPropertyControl.FunctionCode = m_control.FunctionCode;
            inoutPropertyControl.InOutNo = m_control.InOutNo;
            // These are starting values only. The symbol is not changed unless OK succeeds.
            inoutPropertyControl.FbInOutNo = m_control.FbInOutNo;
        }

        #endregion コンストラクタ

        protected override void UpdateUIMask()
        {
            base.UpdateUIMask();

            // A read-only dialog passes the flag to the embedded control and disables OK, so the
            // symbol cannot be written.
            inoutPropertyControl.ReadOnly = ReadOnly;
            button_OK.Enabled = !ReadOnly;
        }

        /// <summary>
        /// ダイアログが表示された時のイベント
        /// </summary>
        /// <param name="e">イベント引数</param>
        protected override void OnShown( EventArgs e )
        {
            //使用済みの値の設定
            inoutPropertyControl.DiableFbInOutNoList.AddRange(GetUsedFbInOutNoList());
            //コントロールの初期化
            inoutPropertyControl.Initialize();

            // By this point the used numbers have been added to the disabled list before
            // Initialize ran. That order matters because FbInOutControlDictionary is set after
            // construction, so this is the first point where the list can be built.
            inoutPropertyControl.Focus( );
            base.OnShown(e);
        }

        /// <summary>
        /// [OK]ボタンクリック時のイベント処理
        /// </summary>
        /// <param name="sender">コントロール</param>
        /// <param name="e">イベント</param>
        private void button_OK_Click(object sender, EventArgs e)
        {
            //入力データの検証
            if ( !inoutPropertyControl.UpdateData()) {
                // When UpdateData reports invalid input, the dialog stays open and the symbol is
                // left unchanged.
                return;
            }

            // Only InOutNo and FbInOutNo are written back. The function code shown in the control
            // is never copied to the symbol.
            m_control.InOutNo = inoutPropertyControl.InOutNo;
            m_control.FbInOutNo = inoutPropertyControl.FbInOutNo;

            //ダイアログの結果を「OK」に変更してダイアログを閉じる
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// クラスで使用しているすべてのリソースを解放します
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true、破棄しない場合は false。</param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only when it exists and only on an explicit dispose. The base
            // dialog is always disposed afterwards.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッド
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomizableLogicInputPropertyDialog));
            this.button_Cancel = new System.Windows.Forms.Button();
            this.button_OK = new System.Windows.Forms.Button();
            this.inoutPropertyControl = new CustomizableLogicInOutPropertyControl();
            this.label_Input = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // button_Cancel
            // 
            this.button_Cancel.AccessibleDescription = null;
            this.button_Cancel.AccessibleName = null;
            resources.ApplyResources(this.button_Cancel, "button_Cancel");
            this.button_Cancel.BackgroundImage = null;
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Font = null;
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.UseVisualStyleBackColor = true;
            // 
            // button_OK
            // 
            this.button_OK.AccessibleDescription = null;
            this.button_OK.AccessibleName = null;
            resources.ApplyResources(this.button_OK, "button_OK");
            this.button_OK.BackgroundImage = null;
            this.button_OK.Font = null;
            this.button_OK.Name = "button_OK";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // inoutPropertyControl
            // 
            this.inoutPropertyControl.AccessibleDescription = null;
            this.inoutPropertyControl.AccessibleName = null;
            resources.ApplyResources(this.inoutPropertyControl, "inoutPropertyControl");
            this.inoutPropertyControl.BackgroundImage = null;
            this.inoutPropertyControl.FbInOutCount = 0;
            this.inoutPropertyControl.FbInOutNo = 0;
            this.inoutPropertyControl.FileType = CustomizableLogicInOutSetting.FileTypes.StepInput;
            this.inoutPropertyControl.Font = null;
            this.inoutPropertyControl.FunctionCode = Resources.String1;
            this.inoutPropertyControl.InOutNo = "";
            this.inoutPropertyControl.KisyuInfo = null;
            this.inoutPropertyControl.Name = "inoutPropertyControl";
            // 
            // label_Input
            // 
            this.label_Input.AccessibleDescription = null;
            this.label_Input.AccessibleName = null;
            resources.ApplyResources(this.label_Input, "label_Input");
            this.label_Input.Font = null;
            this.label_Input.Name = "label_Input";
            // 
            // CustomizableLogicInputPropertyDialog
            // 
            this.AcceptButton = this.button_OK;
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.CancelButton = this.button_Cancel;
            this.Controls.Add(this.label_Input);
            this.Controls.Add(this.inoutPropertyControl);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_OK);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CustomizableLogicInputPropertyDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
