namespace ALRIRIO
{
    partial class CustomizableLogicSearchDialog
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomizableLogicSearchDialog));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.button_Next = new System.Windows.Forms.Button();
            this.button_Prev = new System.Windows.Forms.Button();
            this.comboBox_SearchString = new System.Windows.Forms.ComboBox();
            this.label_SearchString = new System.Windows.Forms.Label();
            this.checkBox_StepNo = new System.Windows.Forms.CheckBox();
            this.checkBox_LogicName = new System.Windows.Forms.CheckBox();
            this.checkBox_LogicNo = new System.Windows.Forms.CheckBox();
            this.checkBox_InOutNo = new System.Windows.Forms.CheckBox();
            this.checkBox_InOutName = new System.Windows.Forms.CheckBox();
            this.checkBox_LinkNo = new System.Windows.Forms.CheckBox();
            this.checkBox_Comment = new System.Windows.Forms.CheckBox();
            this.groupBox_SearchResult = new System.Windows.Forms.GroupBox();
            this.dataGridView_SearchResult = new System.Windows.Forms.DataGridView();
            this.Column_No = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_ProgramName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_ResultString = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.button_Search = new System.Windows.Forms.Button();
            this.groupBox_SearchResult.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_SearchResult)).BeginInit();
            this.SuspendLayout();
            // 
            // button_Next
            // 
            resources.ApplyResources(this.button_Next, "button_Next");
            this.button_Next.Name = "button_Next";
            this.button_Next.UseVisualStyleBackColor = true;
            this.button_Next.Click += new System.EventHandler(this.button_Next_Click);
            // 
            // button_Prev
            // 
            resources.ApplyResources(this.button_Prev, "button_Prev");
            this.button_Prev.Name = "button_Prev";
            this.button_Prev.UseVisualStyleBackColor = true;
            this.button_Prev.Click += new System.EventHandler(this.button_Prev_Click);
            // 
            // comboBox_SearchString
            // 
            resources.ApplyResources(this.comboBox_SearchString, "comboBox_SearchString");
            this.comboBox_SearchString.FormattingEnabled = true;
            this.comboBox_SearchString.Name = "comboBox_SearchString";
            this.comboBox_SearchString.SelectedIndexChanged += new System.EventHandler(this.comboBox_SearchString_TextChanged);
            this.comboBox_SearchString.TextChanged += new System.EventHandler(this.comboBox_SearchString_TextChanged);
            // 
            // label_SearchString
            // 
            resources.ApplyResources(this.label_SearchString, "label_SearchString");
            this.label_SearchString.Name = "label_SearchString";
            // 
            // checkBox_StepNo
            // 
            resources.ApplyResources(this.checkBox_StepNo, "checkBox_StepNo");
            this.checkBox_StepNo.Name = "checkBox_StepNo";
            this.checkBox_StepNo.UseVisualStyleBackColor = true;
            this.checkBox_StepNo.CheckedChanged += new System.EventHandler(this.checkBox_SearchTarget_CheckedChanged);
            // 
            // checkBox_LogicName
            // 
            resources.ApplyResources(this.checkBox_LogicName, "checkBox_LogicName");
            this.checkBox_LogicName.Name = "checkBox_LogicName";
            this.checkBox_LogicName.UseVisualStyleBackColor = true;
            this.checkBox_LogicName.CheckedChanged += new System.EventHandler(this.checkBox_SearchTarget_CheckedChanged);
            // 
            // checkBox_LogicNo
            // 
            resources.ApplyResources(this.checkBox_LogicNo, "checkBox_LogicNo");
            this.checkBox_LogicNo.Name = "checkBox_LogicNo";
            this.checkBox_LogicNo.UseVisualStyleBackColor = true;
            this.checkBox_LogicNo.CheckedChanged += new System.EventHandler(this.checkBox_SearchTarget_CheckedChanged);
            // 
            // checkBox_InOutNo
            // 
            resources.ApplyResources(this.checkBox_InOutNo, "checkBox_InOutNo");
            this.checkBox_InOutNo.Name = "checkBox_InOutNo";
            this.checkBox_InOutNo.UseVisualStyleBackColor = true;
            this.checkBox_InOutNo.CheckedChanged += new System.EventHandler(this.checkBox_SearchTarget_CheckedChanged);
            // 
            // checkBox_InOutName
            // 
            resources.ApplyResources(this.checkBox_InOutName, "checkBox_InOutName");
            this.checkBox_InOutName.Name = "checkBox_InOutName";
            this.checkBox_InOutName.UseVisualStyleBackColor = true;
            this.checkBox_InOutName.CheckedChanged += new System.EventHandler(this.checkBox_SearchTarget_CheckedChanged);
            // 
            // checkBox_LinkNo
            // 
            resources.ApplyResources(this.checkBox_LinkNo, "checkBox_LinkNo");
            this.checkBox_LinkNo.Name = "checkBox_LinkNo";
            this.checkBox_LinkNo.UseVisualStyleBackColor = true;
            this.checkBox_LinkNo.CheckedChanged += new System.EventHandler(this.checkBox_SearchTarget_CheckedChanged);
            // 
            // checkBox_Comment
            // 
            resources.ApplyResources(this.checkBox_Comment, "checkBox_Comment");
            this.checkBox_Comment.Name = "checkBox_Comment";
            this.checkBox_Comment.UseVisualStyleBackColor = true;
            this.checkBox_Comment.CheckedChanged += new System.EventHandler(this.checkBox_SearchTarget_CheckedChanged);
            // 
            // groupBox_SearchResult
            // 
            resources.ApplyResources(this.groupBox_SearchResult, "groupBox_SearchResult");
            this.groupBox_SearchResult.Controls.Add(this.dataGridView_SearchResult);
            this.groupBox_SearchResult.Name = "groupBox_SearchResult";
            this.groupBox_SearchResult.TabStop = false;
            // 
            // dataGridView_SearchResult
            // 
            this.dataGridView_SearchResult.AllowUserToAddRows = false;
            this.dataGridView_SearchResult.AllowUserToDeleteRows = false;
            this.dataGridView_SearchResult.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dataGridView_SearchResult, "dataGridView_SearchResult");
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView_SearchResult.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView_SearchResult.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView_SearchResult.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column_No,
            this.Column_ProgramName,
            this.Column_ResultString});
            this.dataGridView_SearchResult.Name = "dataGridView_SearchResult";
            this.dataGridView_SearchResult.ReadOnly = true;
            this.dataGridView_SearchResult.RowHeadersVisible = false;
            this.dataGridView_SearchResult.RowTemplate.Height = 21;
            this.dataGridView_SearchResult.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_SearchResult.StandardTab = true;
            this.dataGridView_SearchResult.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView_SearchResult_CellMouseDoubleClick);
            this.dataGridView_SearchResult.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridView_SearchResult_KeyDown);
            // 
            // Column_No
            // 
            this.Column_No.DataPropertyName = "No";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle2.Padding = new System.Windows.Forms.Padding(0, 0, 2, 0);
            this.Column_No.DefaultCellStyle = dataGridViewCellStyle2;
            resources.ApplyResources(this.Column_No, "Column_No");
            this.Column_No.Name = "Column_No";
            this.Column_No.ReadOnly = true;
            this.Column_No.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column_ProgramName
            // 
            this.Column_ProgramName.DataPropertyName = "ProgramName";
            resources.ApplyResources(this.Column_ProgramName, "Column_ProgramName");
            this.Column_ProgramName.Name = "Column_ProgramName";
            this.Column_ProgramName.ReadOnly = true;
            this.Column_ProgramName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column_ResultString
            // 
            this.Column_ResultString.DataPropertyName = "ResultString";
            resources.ApplyResources(this.Column_ResultString, "Column_ResultString");
            this.Column_ResultString.Name = "Column_ResultString";
            this.Column_ResultString.ReadOnly = true;
            this.Column_ResultString.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // button_Search
            // 
            resources.ApplyResources(this.button_Search, "button_Search");
            this.button_Search.Name = "button_Search";
            this.button_Search.UseVisualStyleBackColor = true;
            this.button_Search.Click += new System.EventHandler(this.button_Search_Click);
            // 
            // CustomizableLogicSearchDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.button_Search);
            this.Controls.Add(this.groupBox_SearchResult);
            this.Controls.Add(this.checkBox_Comment);
            this.Controls.Add(this.checkBox_LinkNo);
            this.Controls.Add(this.checkBox_InOutName);
            this.Controls.Add(this.checkBox_InOutNo);
            this.Controls.Add(this.checkBox_LogicNo);
            this.Controls.Add(this.checkBox_LogicName);
            this.Controls.Add(this.checkBox_StepNo);
            this.Controls.Add(this.label_SearchString);
            this.Controls.Add(this.comboBox_SearchString);
            this.Controls.Add(this.button_Prev);
            this.Controls.Add(this.button_Next);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CustomizableLogicSearchDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.groupBox_SearchResult.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_SearchResult)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button button_Next;
        private System.Windows.Forms.Button button_Prev;
        private System.Windows.Forms.ComboBox comboBox_SearchString;
        private System.Windows.Forms.Label label_SearchString;
        private System.Windows.Forms.CheckBox checkBox_StepNo;
        private System.Windows.Forms.CheckBox checkBox_LogicName;
        private System.Windows.Forms.CheckBox checkBox_LogicNo;
        private System.Windows.Forms.CheckBox checkBox_InOutNo;
        private System.Windows.Forms.CheckBox checkBox_InOutName;
        private System.Windows.Forms.CheckBox checkBox_LinkNo;
        private System.Windows.Forms.CheckBox checkBox_Comment;
        private System.Windows.Forms.GroupBox groupBox_SearchResult;
        private System.Windows.Forms.DataGridView dataGridView_SearchResult;
        private System.Windows.Forms.Button button_Search;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_No;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_ProgramName;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_ResultString;


    }
}
