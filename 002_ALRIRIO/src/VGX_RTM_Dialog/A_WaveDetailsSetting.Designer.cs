namespace VGX_RTM_Dialog
{
    partial class A_WaveDetailsSetting
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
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

        #region コンポーネント デザイナで生成されたコード

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(A_WaveDetailsSetting));
            this.groupBox15 = new System.Windows.Forms.GroupBox();
            this.groupBox_Lpf = new System.Windows.Forms.GroupBox();
            this.comboBox_Lpf = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.numericUpDown_Lpf = new VGX_RTM_Dialog.A_WaveDetailsSetting.ExtendedNumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.groupBox16 = new System.Windows.Forms.GroupBox();
            this.radioButton_Filter_Lpf = new System.Windows.Forms.RadioButton();
            this.radioButton_Filer_Nothing = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox_TrgEdge = new System.Windows.Forms.GroupBox();
            this.label10 = new System.Windows.Forms.Label();
            this.radioButton_EdgeDown = new System.Windows.Forms.RadioButton();
            this.radioButton_EdgeUp = new System.Windows.Forms.RadioButton();
            this.groupBox_TrgLevel = new System.Windows.Forms.GroupBox();
            this.numeric_TrgLevel = new ALRIRIO.CustomizableLogicParameterNumericUpDown();
            this.text_TrgMinNum = new System.Windows.Forms.TextBox();
            this.text_TrgMaxNum = new System.Windows.Forms.TextBox();
            this.trackBar_TrgLevel = new System.Windows.Forms.TrackBar();
            this.label_Unit = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.groupBox18 = new System.Windows.Forms.GroupBox();
            this.radioButton_TrgUse = new System.Windows.Forms.RadioButton();
            this.radioButton_TrgNothing = new System.Windows.Forms.RadioButton();
            this.comboBox_InvName = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.groupBox13 = new System.Windows.Forms.GroupBox();
            this.comboBox_Item = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.checkBox_AlternateName = new System.Windows.Forms.CheckBox();
            this.textBox_AlternateName = new System.Windows.Forms.TextBox();
            this.groupBox15.SuspendLayout();
            this.groupBox_Lpf.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Lpf)).BeginInit();
            this.groupBox16.SuspendLayout();
            this.groupBox_TrgEdge.SuspendLayout();
            this.groupBox_TrgLevel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numeric_TrgLevel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_TrgLevel)).BeginInit();
            this.groupBox18.SuspendLayout();
            this.groupBox13.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox15
            // 
            this.groupBox15.Controls.Add(this.groupBox_Lpf);
            this.groupBox15.Controls.Add(this.groupBox16);
            resources.ApplyResources(this.groupBox15, "groupBox15");
            this.groupBox15.Name = "groupBox15";
            this.groupBox15.TabStop = false;
            // 
            // groupBox_Lpf
            // 
            this.groupBox_Lpf.Controls.Add(this.comboBox_Lpf);
            this.groupBox_Lpf.Controls.Add(this.label2);
            this.groupBox_Lpf.Controls.Add(this.numericUpDown_Lpf);
            this.groupBox_Lpf.Controls.Add(this.label7);
            resources.ApplyResources(this.groupBox_Lpf, "groupBox_Lpf");
            this.groupBox_Lpf.Name = "groupBox_Lpf";
            this.groupBox_Lpf.TabStop = false;
            // 
            // comboBox_Lpf
            // 
            this.comboBox_Lpf.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Lpf.FormattingEnabled = true;
            this.comboBox_Lpf.Items.AddRange(new object[] {
            resources.GetString("comboBox_Lpf.Items"),
            resources.GetString("comboBox_Lpf.Items1"),
            resources.GetString("comboBox_Lpf.Items2"),
            resources.GetString("comboBox_Lpf.Items3"),
            resources.GetString("comboBox_Lpf.Items4"),
            resources.GetString("comboBox_Lpf.Items5"),
            resources.GetString("comboBox_Lpf.Items6")});
            resources.ApplyResources(this.comboBox_Lpf, "comboBox_Lpf");
            this.comboBox_Lpf.Name = "comboBox_Lpf";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // numericUpDown_Lpf
            // 
            resources.ApplyResources(this.numericUpDown_Lpf, "numericUpDown_Lpf");
            this.numericUpDown_Lpf.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numericUpDown_Lpf.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown_Lpf.Name = "numericUpDown_Lpf";
            this.numericUpDown_Lpf.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // groupBox16
            // 
            this.groupBox16.Controls.Add(this.radioButton_Filter_Lpf);
            this.groupBox16.Controls.Add(this.radioButton_Filer_Nothing);
            resources.ApplyResources(this.groupBox16, "groupBox16");
            this.groupBox16.Name = "groupBox16";
            this.groupBox16.TabStop = false;
            // 
            // radioButton_Filter_Lpf
            // 
            resources.ApplyResources(this.radioButton_Filter_Lpf, "radioButton_Filter_Lpf");
            this.radioButton_Filter_Lpf.Name = "radioButton_Filter_Lpf";
            this.radioButton_Filter_Lpf.TabStop = true;
            this.radioButton_Filter_Lpf.UseVisualStyleBackColor = true;
            // 
            // radioButton_Filer_Nothing
            // 
            resources.ApplyResources(this.radioButton_Filer_Nothing, "radioButton_Filer_Nothing");
            this.radioButton_Filer_Nothing.Checked = true;
            this.radioButton_Filer_Nothing.Name = "radioButton_Filer_Nothing";
            this.radioButton_Filer_Nothing.TabStop = true;
            this.radioButton_Filer_Nothing.UseVisualStyleBackColor = true;
            this.radioButton_Filer_Nothing.CheckedChanged += new System.EventHandler(this.radioButton_Filer_Nothing_CheckedChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // groupBox_TrgEdge
            // 
            this.groupBox_TrgEdge.Controls.Add(this.label10);
            this.groupBox_TrgEdge.Controls.Add(this.radioButton_EdgeDown);
            this.groupBox_TrgEdge.Controls.Add(this.radioButton_EdgeUp);
            resources.ApplyResources(this.groupBox_TrgEdge, "groupBox_TrgEdge");
            this.groupBox_TrgEdge.Name = "groupBox_TrgEdge";
            this.groupBox_TrgEdge.TabStop = false;
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // radioButton_EdgeDown
            // 
            resources.ApplyResources(this.radioButton_EdgeDown, "radioButton_EdgeDown");
            this.radioButton_EdgeDown.Name = "radioButton_EdgeDown";
            this.radioButton_EdgeDown.TabStop = true;
            this.radioButton_EdgeDown.UseVisualStyleBackColor = true;
            // 
            // radioButton_EdgeUp
            // 
            resources.ApplyResources(this.radioButton_EdgeUp, "radioButton_EdgeUp");
            this.radioButton_EdgeUp.Name = "radioButton_EdgeUp";
            this.radioButton_EdgeUp.TabStop = true;
            this.radioButton_EdgeUp.UseVisualStyleBackColor = true;
            // 
            // groupBox_TrgLevel
            // 
            this.groupBox_TrgLevel.Controls.Add(this.numeric_TrgLevel);
            this.groupBox_TrgLevel.Controls.Add(this.text_TrgMinNum);
            this.groupBox_TrgLevel.Controls.Add(this.text_TrgMaxNum);
            this.groupBox_TrgLevel.Controls.Add(this.trackBar_TrgLevel);
            this.groupBox_TrgLevel.Controls.Add(this.label_Unit);
            this.groupBox_TrgLevel.Controls.Add(this.label9);
            this.groupBox_TrgLevel.Controls.Add(this.label8);
            resources.ApplyResources(this.groupBox_TrgLevel, "groupBox_TrgLevel");
            this.groupBox_TrgLevel.Name = "groupBox_TrgLevel";
            this.groupBox_TrgLevel.TabStop = false;
            // 
            // numeric_TrgLevel
            // 
            this.numeric_TrgLevel.DataFormat = 0;
            this.numeric_TrgLevel.DecimalPlaces = 2;
            resources.ApplyResources(this.numeric_TrgLevel, "numeric_TrgLevel");
            this.numeric_TrgLevel.Maximum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numeric_TrgLevel.Name = "numeric_TrgLevel";
            this.numeric_TrgLevel.UpDownMaximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numeric_TrgLevel.UpDownMinimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numeric_TrgLevel.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numeric_TrgLevel.ValueChanged += new System.EventHandler(this.numeric_TrgLevel_ValueChanged);
            // 
            // text_TrgMinNum
            // 
            this.text_TrgMinNum.BackColor = System.Drawing.SystemColors.Control;
            this.text_TrgMinNum.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.text_TrgMinNum, "text_TrgMinNum");
            this.text_TrgMinNum.Name = "text_TrgMinNum";
            this.text_TrgMinNum.ReadOnly = true;
            // 
            // text_TrgMaxNum
            // 
            this.text_TrgMaxNum.BackColor = System.Drawing.SystemColors.Control;
            this.text_TrgMaxNum.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.text_TrgMaxNum, "text_TrgMaxNum");
            this.text_TrgMaxNum.ForeColor = System.Drawing.SystemColors.WindowText;
            this.text_TrgMaxNum.Name = "text_TrgMaxNum";
            this.text_TrgMaxNum.ReadOnly = true;
            // 
            // trackBar_TrgLevel
            // 
            resources.ApplyResources(this.trackBar_TrgLevel, "trackBar_TrgLevel");
            this.trackBar_TrgLevel.Maximum = 0;
            this.trackBar_TrgLevel.Name = "trackBar_TrgLevel";
            this.trackBar_TrgLevel.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            this.trackBar_TrgLevel.Scroll += new System.EventHandler(this.trackBar_TrgLevel_Scroll);
            // 
            // label_Unit
            // 
            resources.ApplyResources(this.label_Unit, "label_Unit");
            this.label_Unit.Name = "label_Unit";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // groupBox18
            // 
            this.groupBox18.Controls.Add(this.radioButton_TrgUse);
            this.groupBox18.Controls.Add(this.radioButton_TrgNothing);
            resources.ApplyResources(this.groupBox18, "groupBox18");
            this.groupBox18.Name = "groupBox18";
            this.groupBox18.TabStop = false;
            // 
            // radioButton_TrgUse
            // 
            resources.ApplyResources(this.radioButton_TrgUse, "radioButton_TrgUse");
            this.radioButton_TrgUse.Name = "radioButton_TrgUse";
            this.radioButton_TrgUse.UseVisualStyleBackColor = true;
            this.radioButton_TrgUse.CheckedChanged += new System.EventHandler(this.radioButton_TrgUse_CheckedChanged);
            // 
            // radioButton_TrgNothing
            // 
            resources.ApplyResources(this.radioButton_TrgNothing, "radioButton_TrgNothing");
            this.radioButton_TrgNothing.Checked = true;
            this.radioButton_TrgNothing.Name = "radioButton_TrgNothing";
            this.radioButton_TrgNothing.TabStop = true;
            this.radioButton_TrgNothing.UseVisualStyleBackColor = true;
            this.radioButton_TrgNothing.CheckedChanged += new System.EventHandler(this.radioButton_TrgNothing_CheckedChanged);
            // 
            // comboBox_InvName
            // 
            this.comboBox_InvName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBox_InvName, "comboBox_InvName");
            this.comboBox_InvName.FormattingEnabled = true;
            this.comboBox_InvName.Name = "comboBox_InvName";
            this.comboBox_InvName.SelectedIndexChanged += new System.EventHandler(this.comboBox_InvName_SelectedIndexChanged);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // groupBox13
            // 
            this.groupBox13.Controls.Add(this.comboBox_Item);
            this.groupBox13.Controls.Add(this.label4);
            resources.ApplyResources(this.groupBox13, "groupBox13");
            this.groupBox13.Name = "groupBox13";
            this.groupBox13.TabStop = false;
            // 
            // comboBox_Item
            // 
            this.comboBox_Item.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Item.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox_Item, "comboBox_Item");
            this.comboBox_Item.Name = "comboBox_Item";
            this.comboBox_Item.SelectedIndexChanged += new System.EventHandler(this.comboBox_Item_SelectedIndexChanged);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.groupBox_TrgEdge);
            this.groupBox1.Controls.Add(this.groupBox18);
            this.groupBox1.Controls.Add(this.groupBox_TrgLevel);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // checkBox_AlternateName
            // 
            resources.ApplyResources(this.checkBox_AlternateName, "checkBox_AlternateName");
            this.checkBox_AlternateName.Name = "checkBox_AlternateName";
            this.checkBox_AlternateName.UseVisualStyleBackColor = true;
            this.checkBox_AlternateName.CheckedChanged += new System.EventHandler(this.checkBox_AlternateName_CheckedChanged);
            // 
            // textBox_AlternateName
            // 
            resources.ApplyResources(this.textBox_AlternateName, "textBox_AlternateName");
            this.textBox_AlternateName.Name = "textBox_AlternateName";
            // 
            // A_WaveDetailsSetting
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.textBox_AlternateName);
            this.Controls.Add(this.checkBox_AlternateName);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox15);
            this.Controls.Add(this.comboBox_InvName);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.groupBox13);
            this.Name = "A_WaveDetailsSetting";
            this.groupBox15.ResumeLayout(false);
            this.groupBox_Lpf.ResumeLayout(false);
            this.groupBox_Lpf.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Lpf)).EndInit();
            this.groupBox16.ResumeLayout(false);
            this.groupBox16.PerformLayout();
            this.groupBox_TrgEdge.ResumeLayout(false);
            this.groupBox_TrgEdge.PerformLayout();
            this.groupBox_TrgLevel.ResumeLayout(false);
            this.groupBox_TrgLevel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numeric_TrgLevel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_TrgLevel)).EndInit();
            this.groupBox18.ResumeLayout(false);
            this.groupBox18.PerformLayout();
            this.groupBox13.ResumeLayout(false);
            this.groupBox13.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox15;
        private System.Windows.Forms.GroupBox groupBox_TrgEdge;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.RadioButton radioButton_EdgeDown;
        private System.Windows.Forms.RadioButton radioButton_EdgeUp;
        private System.Windows.Forms.GroupBox groupBox_TrgLevel;
        private System.Windows.Forms.Label label_Unit;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.GroupBox groupBox18;
        private System.Windows.Forms.RadioButton radioButton_TrgUse;
        private System.Windows.Forms.RadioButton radioButton_TrgNothing;
        private System.Windows.Forms.GroupBox groupBox_Lpf;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.GroupBox groupBox16;
        private System.Windows.Forms.RadioButton radioButton_Filter_Lpf;
        private System.Windows.Forms.RadioButton radioButton_Filer_Nothing;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.GroupBox groupBox13;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TrackBar trackBar_TrgLevel;
        private System.Windows.Forms.ComboBox comboBox_InvName;
        private System.Windows.Forms.ComboBox comboBox_Item;
        private System.Windows.Forms.Label label1;
        private A_WaveDetailsSetting.ExtendedNumericUpDown numericUpDown_Lpf;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox text_TrgMaxNum;
        private System.Windows.Forms.TextBox text_TrgMinNum;
        private System.Windows.Forms.Label label2;
        private ALRIRIO.CustomizableLogicParameterNumericUpDown numeric_TrgLevel;
        private System.Windows.Forms.ComboBox comboBox_Lpf;
        private System.Windows.Forms.CheckBox checkBox_AlternateName;
        private System.Windows.Forms.TextBox textBox_AlternateName;
    }
}
