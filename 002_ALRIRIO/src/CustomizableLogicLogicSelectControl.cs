/*
 * A user control with open/close radio-button pairs for up to three inputs, linked to a parent
 * logic control through SetControl. UpdateUIMask enables each input's row when the parent allows
 * that input's setting, and also disables the radio panels when the control is read-only.
 * UpdateData copies the parent's InputNormalOpen flags into the radio buttons, or back, for as
 * many inputs as Setting.InputCount. Until SetControl is called, UpdateData does nothing and
 * UpdateUIMask disables every row.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Serialization;
using CommonParts;
using CustomControl;

namespace ALRIRIO
{
    /// <summary>
    /// ロジック選択制御
    /// </summary>
    public class CustomizableLogicLogicSelectControl : UserControl
    {
        /// <summary>
        /// 親コントロール
        /// </summary>
        private CustomizableLogicLogicControl m_control;

        /// <summary>
        /// コンポーネントデザイナ
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CustomizableLogicLogicSelectControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 親コントロールの設定
        /// </summary>
        /// <param name="control">親のコントロール</param>
        public void SetControl(CustomizableLogicLogicControl control)
        {
            this.m_control = control;
        }

        /// <summary>
        /// コントロールの使用可能状態を設定する。
        /// </summary>
        /// <param name="bReadOnly">リードオンリー状態</param>
        public void UpdateUIMask(bool bReadOnly)
        {
            // The label's Enabled state doubles as the "allowed" flag for the panel on the next
            // line; input 3 has no label, so its check is written inline below.
            this.label_Input1.Enabled = this.m_control != null && this.m_control.CanInputOpenCloseSetting(0);
            // For example, an input that is allowed while the control is read-only gets an enabled
            // label and a disabled panel; a disallowed input gets both disabled either way.
            this.panel_Input1.Enabled = (!bReadOnly && this.label_Input1.Enabled);

            this.label_Input2.Enabled = this.m_control != null && this.m_control.CanInputOpenCloseSetting(1);
            this.panel_Input2.Enabled = (!bReadOnly && this.label_Input2.Enabled);

            this.panel_Input3.Enabled = (!bReadOnly && this.m_control != null && this.m_control.CanInputOpenCloseSetting(2));
        }

        /// <summary>
        /// データの保存または設定
        /// </summary>
        /// <param name="bSaveAndValidate">true:保存 false:設定</param>
        public void UpdateData(bool bSaveAndValidate)
        {
            // コントロール未設定
            if (this.m_control == null)
            {
                return;
            }

            // 入力１
            if (this.m_control.Setting.InputCount >= 1)
            {
                // InputCount counts inputs from 1 while indices start at 0, so an InputCount of 2
                // updates indices 0 and 1 and leaves input 3's buttons as they were. Counts above
                // 3 still update only three inputs.
                this.UpdateInputOpenClose(0, bSaveAndValidate);
            }

            // 入力２
            if (this.m_control.Setting.InputCount >= 2)
            {
                this.UpdateInputOpenClose(1, bSaveAndValidate);
            }

            // 入力３
            if (this.m_control.Setting.InputCount >= 3)
            {
                this.UpdateInputOpenClose(2, bSaveAndValidate);
            }
        }

        /// <summary>
        /// 入力オープン／クローズ設定の更新
        /// </summary>
        /// <param name="nConnectIndex">IONo</param>
        /// <param name="bSaveAndValidate">true:保存 false:設定</param>
        private void UpdateInputOpenClose(int nConnectIndex, bool bSaveAndValidate)
        {
            // コントロール未設定
            if (this.m_control == null)
            {
                return;
            }

            // Names are built 1-based, so index 0 looks up "radioButton_Input1Open" and
            // "radioButton_Input1Close". These buttons sit inside a panel inside the group box,
            // not directly on this control.
            RadioButton openControl = ControlFunc.FindControl<RadioButton>(this, string.Format("radioButton_Input{0}Open", nConnectIndex + 1), true);
            RadioButton closeControl = ControlFunc.FindControl<RadioButton>(this, string.Format("radioButton_Input{0}Close", nConnectIndex + 1), true);

            // If either button is missing, for example after a rename or with an index above 2,
            // nothing is read or written.
            if ((openControl != null) && (closeControl != null))
            {
                if (bSaveAndValidate)
                {
                    // Open is stored unless Close alone is checked: Open checked gives true, Close
                    // checked gives false, and neither checked gives true.
                    this.m_control.InputNormalOpen[nConnectIndex] = (openControl.Checked || !closeControl.Checked);
                }
                else
                {
                    // Only one button of the pair is set; both share a panel, so Windows Forms
                    // radio auto-check clears the other one.
                    if (this.m_control.InputNormalOpen[nConnectIndex] == true)
                    {
                        openControl.Checked = true;
                    }
                    else
                    {
                        closeControl.Checked = true;
                    }
                }
            }
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // components is never assigned in InitializeComponent, so base.Dispose alone releases
            // the child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomizableLogicLogicSelectControl));

            this.groupBox_LogicSelect = new System.Windows.Forms.GroupBox();
            this.label_Input1 = new System.Windows.Forms.Label();
            this.panel_Input3 = new System.Windows.Forms.Panel();
            this.radioButton_Input3Open = new System.Windows.Forms.RadioButton();
            this.radioButton_Input3Close = new System.Windows.Forms.RadioButton();
            this.label_Logic = new System.Windows.Forms.Label();
            this.panel_Input2 = new System.Windows.Forms.Panel();
            this.radioButton_Input2Open = new System.Windows.Forms.RadioButton();
            this.radioButton_Input2Close = new System.Windows.Forms.RadioButton();
            this.label_Input2 = new System.Windows.Forms.Label();
            this.panel_Input1 = new System.Windows.Forms.Panel();
            this.radioButton_Input1Open = new System.Windows.Forms.RadioButton();
            this.radioButton_Input1Close = new System.Windows.Forms.RadioButton();
            
            this.groupBox_LogicSelect.SuspendLayout();
            this.panel_Input3.SuspendLayout();
            this.panel_Input2.SuspendLayout();
            this.panel_Input1.SuspendLayout();
            this.SuspendLayout();
            
            // 
            // groupBox_LogicSelect
            // 
            resources.ApplyResources(this.groupBox_LogicSelect, "groupBox_LogicSelect");            
            this.groupBox_LogicSelect.Controls.Add(this.label_Input1);            
            this.groupBox_LogicSelect.Controls.Add(this.panel_Input3);            
            this.groupBox_LogicSelect.Controls.Add(this.label_Logic);
            this.groupBox_LogicSelect.Controls.Add(this.panel_Input2);
            this.groupBox_LogicSelect.Controls.Add(this.label_Input2);
            this.groupBox_LogicSelect.Controls.Add(this.panel_Input1);            
            this.groupBox_LogicSelect.Name = "groupBox_LogicSelect";            
            this.groupBox_LogicSelect.TabStop = false;            
            // 
            // label_Input1
            // 
            resources.ApplyResources(this.label_Input1, "label_Input1");            
            this.label_Input1.Name = "label_Input1";            
            // 
            // panel_Input3
            // 
            this.panel_Input3.Controls.Add(this.radioButton_Input3Open);
            this.panel_Input3.Controls.Add(this.radioButton_Input3Close);
            resources.ApplyResources(this.panel_Input3, "panel_Input3");            
            this.panel_Input3.Name = "panel_Input3";            
            // 
            // radioButton_Input3Open
            // 
            resources.ApplyResources(this.radioButton_Input3Open, "radioButton_Input3Open");            
            this.radioButton_Input3Open.Checked = true;
            this.radioButton_Input3Open.Name = "radioButton_Input3Open";
            this.radioButton_Input3Open.TabStop = true;
            this.radioButton_Input3Open.UseVisualStyleBackColor = true;
            // 
            // radioButton_Input3Close
            // 
            resources.ApplyResources(this.radioButton_Input3Close, "radioButton_Input3Close");
            this.radioButton_Input3Close.Name = "radioButton_Input3Close";
            this.radioButton_Input3Close.UseVisualStyleBackColor = true;
            // 
            // label_Logic
            // 
            resources.ApplyResources(this.label_Logic, "label_Logic");            
            this.label_Logic.Name = "label_Logic";
            // 
            // panel_Input2
            // 
            this.panel_Input2.Controls.Add(this.radioButton_Input2Open);
            this.panel_Input2.Controls.Add(this.radioButton_Input2Close);
            resources.ApplyResources(this.panel_Input2, "panel_Input2");            
            this.panel_Input2.Name = "panel_Input2";            
            // 
            // radioButton_Input2Open
            // 
            resources.ApplyResources(this.radioButton_Input2Open, "radioButton_Input2Open");            
            this.radioButton_Input2Open.Checked = true;
            this.radioButton_Input2Open.Name = "radioButton_Input2Open";
            this.radioButton_Input2Open.TabStop = true;
            this.radioButton_Input2Open.UseVisualStyleBackColor = true;
            // 
            // radioButton_Input2Close
            // 
            resources.ApplyResources(this.radioButton_Input2Close, "radioButton_Input2Close");            
            this.radioButton_Input2Close.Name = "radioButton_Input2Close";            
            this.radioButton_Input2Close.UseVisualStyleBackColor = true;
            // 
            // label_Input2
            // 
            resources.ApplyResources(this.label_Input2, "label_Input2");            
            this.label_Input2.Name = "label_Input2";            
            // 
            // panel_Input1
            // 
            this.panel_Input1.Controls.Add(this.radioButton_Input1Open);
            this.panel_Input1.Controls.Add(this.radioButton_Input1Close);
            resources.ApplyResources(this.panel_Input1, "panel_Input1");            
            this.panel_Input1.Name = "panel_Input1";            
            // 
            // radioButton_Input1Open
            // 
            resources.ApplyResources(this.radioButton_Input1Open, "radioButton_Input1Open");            
            this.radioButton_Input1Open.Checked = true;
            this.radioButton_Input1Open.Name = "radioButton_Input1Open";
            this.radioButton_Input1Open.TabStop = true;
            this.radioButton_Input1Open.UseVisualStyleBackColor = true;
            // 
            // radioButton_Input1Close
            // 
            resources.ApplyResources(this.radioButton_Input1Close, "radioButton_Input1Close");            
            this.radioButton_Input1Close.Name = "radioButton_Input1Close";
            this.radioButton_Input1Close.UseVisualStyleBackColor = true;
            
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox_LogicSelect);
            this.Name = "CustomizableLogicLogicLogicSelectControl";
            this.groupBox_LogicSelect.ResumeLayout(false);
            this.groupBox_LogicSelect.PerformLayout();
            this.panel_Input3.ResumeLayout(false);
            this.panel_Input3.PerformLayout();
            this.panel_Input2.ResumeLayout(false);
            this.panel_Input2.PerformLayout();
            this.panel_Input1.ResumeLayout(false);
            this.panel_Input1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// コントロール宣言
        /// </summary>
	    private System.Windows.Forms.GroupBox groupBox_LogicSelect;
        private System.Windows.Forms.Label label_Input1;
        private System.Windows.Forms.Panel panel_Input3;
        /// <summary>
        /// UpdateInputOpenClose finds the Open and Close buttons by these names as strings; each
        /// Open button starts checked, so open is shown until UpdateData(false) runs.
        /// </summary>
        private System.Windows.Forms.RadioButton radioButton_Input3Open;
        private System.Windows.Forms.RadioButton radioButton_Input3Close;
        private System.Windows.Forms.Label label_Logic;
        private System.Windows.Forms.Panel panel_Input2;
        private System.Windows.Forms.RadioButton radioButton_Input2Open;
        private System.Windows.Forms.RadioButton radioButton_Input2Close;
        private System.Windows.Forms.Label label_Input2;
        private System.Windows.Forms.Panel panel_Input1;
        private System.Windows.Forms.RadioButton radioButton_Input1Open;
        private System.Windows.Forms.RadioButton radioButton_Input1Close;

    }
}
