namespace ALRIRIO
{
    partial class CustomizableLogicOutputPropertyDialog
    {
        private System.Windows.Forms.Button button_Select;
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private CustomizableLogicInOutPropertyControl inoutPropertyControl;
        private System.Windows.Forms.TextBox textBox_Cl;
        private System.Windows.Forms.TextBox textBox_So;
        private System.Windows.Forms.Button button_Cancel;
        private System.Windows.Forms.Button button_OK;

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomizableLogicOutputPropertyDialog));
            this.button_Select = new System.Windows.Forms.Button();
            this.textBox_Cl = new System.Windows.Forms.TextBox();
            this.textBox_So = new System.Windows.Forms.TextBox();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.button_OK = new System.Windows.Forms.Button();
            this.inoutPropertyControl = new ALRIRIO.CustomizableLogicInOutPropertyControl();
            this.contextMenuStrip = new ALRIRIO.CustomizableLogicOutputSelectionContextMenuStrip();
            this.textBox_U71FunctionCode = new System.Windows.Forms.TextBox();
            this.label_OutputSelection = new System.Windows.Forms.Label();
            this.label_U71FunctionCode = new System.Windows.Forms.Label();
            this.splitterLine1 = new CustomControl.SplitterLine();
            this.label_FunctionSelection = new System.Windows.Forms.Label();
            this.checkBox_SelectFixed = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // button_Select
            // 
            resources.ApplyResources(this.button_Select, "button_Select");
            this.button_Select.Name = "button_Select";
            this.button_Select.UseVisualStyleBackColor = true;
            this.button_Select.Click += new System.EventHandler(this.button_Select_Click);
            // 
            // textBox_Cl
            // 
            resources.ApplyResources(this.textBox_Cl, "textBox_Cl");
            this.textBox_Cl.Name = "textBox_Cl";
            this.textBox_Cl.ReadOnly = true;
            // 
            // textBox_So
            // 
            resources.ApplyResources(this.textBox_So, "textBox_So");
            this.textBox_So.Name = "textBox_So";
            this.textBox_So.ReadOnly = true;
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
            // inoutPropertyControl
            // 
            this.inoutPropertyControl.FbInOutCount = 0;
            this.inoutPropertyControl.FbInOutNo = 0;
            this.inoutPropertyControl.FileType = ALRIRIO.CustomizableLogicInOutSetting.FileTypes.StepInput;
            this.inoutPropertyControl.FunctionCode = global::ALRIRIO.Properties.Resources.String1;
            this.inoutPropertyControl.InOutNo = "";
            this.inoutPropertyControl.KisyuInfo = null;
            resources.ApplyResources(this.inoutPropertyControl, "inoutPropertyControl");
            this.inoutPropertyControl.Name = "inoutPropertyControl";
            this.inoutPropertyControl.ReadOnly = false;
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Name = "contextMenuStrip";
            resources.ApplyResources(this.contextMenuStrip, "contextMenuStrip");
            this.contextMenuStrip.MenuItemClick += new ALRIRIO.CustomizableLogicOutputSelectionContextMenuStrip.MenuItemEventHandler(this.contextMenuStrip_MenuItemClick);
            // 
            // textBox_U71FunctionCode
            // 
            resources.ApplyResources(this.textBox_U71FunctionCode, "textBox_U71FunctionCode");
            this.textBox_U71FunctionCode.Name = "textBox_U71FunctionCode";
            this.textBox_U71FunctionCode.ReadOnly = true;
            // 
            // label_OutputSelection
            // 
            resources.ApplyResources(this.label_OutputSelection, "label_OutputSelection");
            this.label_OutputSelection.Name = "label_OutputSelection";
            // 
            // label_U71FunctionCode
            // 
            resources.ApplyResources(this.label_U71FunctionCode, "label_U71FunctionCode");
            this.label_U71FunctionCode.Name = "label_U71FunctionCode";
            // 
            // splitterLine1
            // 
            resources.ApplyResources(this.splitterLine1, "splitterLine1");
            this.splitterLine1.BackColor = System.Drawing.Color.Transparent;
            this.splitterLine1.MinimumSize = new System.Drawing.Size(6, 6);
            this.splitterLine1.Name = "splitterLine1";
            // 
            // label_FunctionSelection
            // 
            resources.ApplyResources(this.label_FunctionSelection, "label_FunctionSelection");
            this.label_FunctionSelection.Name = "label_FunctionSelection";
            // 
            // checkBox_SelectFixed
            // 
            resources.ApplyResources(this.checkBox_SelectFixed, "checkBox_SelectFixed");
            this.checkBox_SelectFixed.Name = "checkBox_SelectFixed";
            this.checkBox_SelectFixed.UseVisualStyleBackColor = true;
            // 
            // CustomizableLogicOutputPropertyDialog
            // 
            this.AcceptButton = this.button_OK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button_Cancel;
            this.Controls.Add(this.checkBox_SelectFixed);
            this.Controls.Add(this.label_FunctionSelection);
            this.Controls.Add(this.splitterLine1);
            this.Controls.Add(this.label_U71FunctionCode);
            this.Controls.Add(this.label_OutputSelection);
            this.Controls.Add(this.textBox_U71FunctionCode);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_Select);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.textBox_Cl);
            this.Controls.Add(this.inoutPropertyControl);
            this.Controls.Add(this.textBox_So);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CustomizableLogicOutputPropertyDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private CustomizableLogicOutputSelectionContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.TextBox textBox_U71FunctionCode;
        private System.Windows.Forms.Label label_OutputSelection;
        private System.Windows.Forms.Label label_U71FunctionCode;
        private CustomControl.SplitterLine splitterLine1;
        private System.Windows.Forms.Label label_FunctionSelection;
        private System.Windows.Forms.CheckBox checkBox_SelectFixed;
    }
}
