namespace ALRIRIO
{
    partial class CustomizableLogicLogicPropertyDialog
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomizableLogicLogicPropertyDialog));
            this.label_Parameter1 = new System.Windows.Forms.Label();
            this.label_Parameter2 = new System.Windows.Forms.Label();
            this.numericUpDown_Parameter1 = new ALRIRIO.CustomizableLogicParameterNumericUpDown();
            this.numericUpDown_Parameter2 = new ALRIRIO.CustomizableLogicParameterNumericUpDown();
            this.textBox_Explanation = new System.Windows.Forms.TextBox();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.button_OK = new System.Windows.Forms.Button();
            this.label_Explanation = new System.Windows.Forms.Label();
            this.label_Parameter1Name = new System.Windows.Forms.Label();
            this.label_Parameter2Name = new System.Windows.Forms.Label();
            this.logicProperty = new ALRIRIO.CustomizableLogicLogicPropertyControl();
            this.logicSelectControl = new ALRIRIO.CustomizableLogicLogicSelectControl();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Parameter1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Parameter2)).BeginInit();
            this.SuspendLayout();
            // 
            // label_Parameter1
            // 
            resources.ApplyResources(this.label_Parameter1, "label_Parameter1");
            this.label_Parameter1.Name = "label_Parameter1";
            // 
            // label_Parameter2
            // 
            resources.ApplyResources(this.label_Parameter2, "label_Parameter2");
            this.label_Parameter2.Name = "label_Parameter2";
            // 
            // numericUpDown_Parameter1
            // 
            this.numericUpDown_Parameter1.DataFormat = ALRIRIO.CustomizableLogicStepFunctionParameter.DataFormats.Decimal;
            resources.ApplyResources(this.numericUpDown_Parameter1, "numericUpDown_Parameter1");
            this.numericUpDown_Parameter1.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            131072});
            this.numericUpDown_Parameter1.Minimum = new decimal(new int[] {
            999999,
            0,
            0,
            -2147352576});
            this.numericUpDown_Parameter1.Name = "numericUpDown_Parameter1";
            this.numericUpDown_Parameter1.UpDownMaximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numericUpDown_Parameter1.UpDownMinimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numericUpDown_Parameter1.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // numericUpDown_Parameter2
            // 
            this.numericUpDown_Parameter2.DataFormat = ALRIRIO.CustomizableLogicStepFunctionParameter.DataFormats.Decimal;
            resources.ApplyResources(this.numericUpDown_Parameter2, "numericUpDown_Parameter2");
            this.numericUpDown_Parameter2.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            131072});
            this.numericUpDown_Parameter2.Minimum = new decimal(new int[] {
            999999,
            0,
            0,
            -2147352576});
            this.numericUpDown_Parameter2.Name = "numericUpDown_Parameter2";
            this.numericUpDown_Parameter2.UpDownMaximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numericUpDown_Parameter2.UpDownMinimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numericUpDown_Parameter2.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // textBox_Explanation
            // 
            this.textBox_Explanation.AcceptsReturn = true;
            resources.ApplyResources(this.textBox_Explanation, "textBox_Explanation");
            this.textBox_Explanation.Name = "textBox_Explanation";
            // 
            // button_Cancel
            // 
            resources.ApplyResources(this.button_Cancel, "button_Cancel");
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.UseVisualStyleBackColor = true;
            // 
            // button_OK
            // 
            resources.ApplyResources(this.button_OK, "button_OK");
            this.button_OK.Name = "button_OK";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // label_Explanation
            // 
            resources.ApplyResources(this.label_Explanation, "label_Explanation");
            this.label_Explanation.Name = "label_Explanation";
            // 
            // label_Parameter1Name
            // 
            resources.ApplyResources(this.label_Parameter1Name, "label_Parameter1Name");
            this.label_Parameter1Name.Name = "label_Parameter1Name";
            // 
            // label_Parameter2Name
            // 
            resources.ApplyResources(this.label_Parameter2Name, "label_Parameter2Name");
            this.label_Parameter2Name.Name = "label_Parameter2Name";
            // 
            // logicProperty
            // 
            this.logicProperty.FunctionCode = global::ALRIRIO.Properties.Resources.String1;
            this.logicProperty.FunctionName = "";
            resources.ApplyResources(this.logicProperty, "logicProperty");
            this.logicProperty.Name = "logicProperty";
            this.logicProperty.StepNo = -1;
            // 
            // logicSelectControl
            // 
            resources.ApplyResources(this.logicSelectControl, "logicSelectControl");
            this.logicSelectControl.Name = "logicSelectControl";
            // 
            // CustomizableLogicLogicPropertyDialog
            // 
            this.AcceptButton = this.button_OK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button_Cancel;
            this.Controls.Add(this.logicSelectControl);
            this.Controls.Add(this.label_Parameter2Name);
            this.Controls.Add(this.label_Parameter1Name);
            this.Controls.Add(this.textBox_Explanation);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.label_Explanation);
            this.Controls.Add(this.numericUpDown_Parameter2);
            this.Controls.Add(this.numericUpDown_Parameter1);
            this.Controls.Add(this.label_Parameter2);
            this.Controls.Add(this.label_Parameter1);
            this.Controls.Add(this.logicProperty);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CustomizableLogicLogicPropertyDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Parameter1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Parameter2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private CustomizableLogicLogicPropertyControl logicProperty;
        private System.Windows.Forms.Label label_Parameter1;
        private System.Windows.Forms.Label label_Parameter2;
        private CustomizableLogicParameterNumericUpDown numericUpDown_Parameter1;
        private CustomizableLogicParameterNumericUpDown numericUpDown_Parameter2;
        private System.Windows.Forms.TextBox textBox_Explanation;
        private System.Windows.Forms.Button button_Cancel;
        private System.Windows.Forms.Button button_OK;
        private System.Windows.Forms.Label label_Explanation;
        private System.Windows.Forms.Label label_Parameter1Name;
        private System.Windows.Forms.Label label_Parameter2Name;
        private CustomizableLogicLogicSelectControl logicSelectControl;
    }
}
