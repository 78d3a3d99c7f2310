/*
 * Shows one comparison result in read-only, borderless text boxes: the start time, the source and
 * destination names and the overall result. Below them, a grid lists the differences for each
 * function code, bound to the result's difference list. The constructor builds the controls first,
 * then stores the result and fills them in. The Save button asks for a file name, which defaults
 * from the comparison start time, and writes through the result's own Save method. The Close
 * button carries DialogResult.Cancel and is the form's CancelButton, so the Escape key closes the
 * dialog too.
 */
using System;
using System.Windows.Forms;
using CommonParts;

namespace ALRIRIO
{
    /// <summary>
    /// 比較結果ダイアログ
    /// </summary>
    public class CustomizableLogicCompareResultDialog : Form
    {
        /// <summary>
        /// 比較結果
        /// </summary>
        private CustomizableLogicCompareResult m_compareResult = null;

        #region フィールド

        /// <summary>
        /// コンポーネントデザイナ
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion

        #region コントロール宣言

        /// <summary>
        /// 比較実行日時Label
        /// </summary>
        private System.Windows.Forms.Label label_DateTime;

        /// <summary>
        /// 比較元Label
        /// </summary>
        private System.Windows.Forms.Label label_Source;

        /// <summary>
        /// 比較実行日時TextBox
        /// </summary>
        private System.Windows.Forms.TextBox textBox_DateTime;

        /// <summary>
        /// 比較元TextBox
        /// </summary>
        private System.Windows.Forms.TextBox textBox_Source;

        /// <summary>
        /// 比較先TextBox
        /// </summary>
        private System.Windows.Forms.TextBox textBox_Destination;

        /// <summary>
        /// 比較先Label
        /// </summary>
        private System.Windows.Forms.Label label_Destination;

        /// <summary>
        /// 比較結果TextBox
        /// </summary>
        private System.Windows.Forms.TextBox textBox_Result;

        /// <summary>
        /// 比較結果Label
        /// </summary>
        private System.Windows.Forms.Label label_Result;

        /// <summary>
        /// コード差異テーブルのDataGridView
        /// </summary>
        private System.Windows.Forms.DataGridView dataGridView;
      
        /// <summary>
        /// 保存Button
        /// </summary>
        private System.Windows.Forms.Button button_Save;

        /// <summary>
        /// 閉じるButton
        /// </summary>
        private System.Windows.Forms.Button button_Close;

        /// <summary>
        /// 通知1Label
        /// </summary>
        private System.Windows.Forms.Label label_Notice;

        /// <summary>
        /// 通知2Label
        /// </summary>
        private System.Windows.Forms.Label label_Notice2;

        /// <summary>
        /// 機能コードのDataGridViewTextBoxColumn
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_FuncCode;

        /// <summary>
        /// 比較元値のDataGridViewTextBoxColumn
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_Source;
        
        /// <summary>
        /// 比較先値のDataGridViewTextBoxColumn
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_Destination;
       
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="compareResult">比較結果</param>
        public CustomizableLogicCompareResultDialog(CustomizableLogicCompareResult compareResult)
        {
            // This must run first, because UpdateData writes into text boxes and the grid that
            // stay null until they are created here.
            this.InitializeComponent();

            this.m_compareResult = compareResult;
            // UpdateData reads m_compareResult with no null check, so passing a null compareResult
            // throws during construction.
            this.UpdateData();
        }

        /// <summary>
        /// ダイアログの表示内容設定
        /// </summary>
        private void UpdateData()
        {
            // 実行日時
            this.textBox_DateTime.Text = this.m_compareResult.DisplayStartDateTime;

            // 比較元
            this.textBox_Source.Text = this.m_compareResult.DisplaySourceName;

            // 比較先
            this.textBox_Destination.Text = this.m_compareResult.DisplayDestinationName;

            // 比較結果
            this.textBox_Result.Text = this.m_compareResult.DisplayResult;

            // データグリッドビュー
            this.dataGridView.AutoGenerateColumns = false;
            // AutoGenerateColumns is turned off before this binding, so only the three designer
            // columns appear. They take FunctionCode, SourceDisplayValue and
            // DestinationDisplayValue from each list element through their DataPropertyName.
            this.dataGridView.DataSource = m_compareResult.GetDifferenceList();
        }

        /// <summary>
        /// フォームの読み込み
        /// </summary>
        /// <param name="e">イベント引数</param>
        protected override void OnLoad(EventArgs e)
        {
            // This makes the grid the active control when the dialog opens, before base.OnLoad
            // raises the Load event.
            this.dataGridView.Select();

            base.OnLoad(e);
        }

        /// <summary>
        /// 比較結果の保存
        /// </summary>
        /// <param name="sender">送信元コントロール</param>
        /// <param name="e">イベント引数</param>
        private void button_Save_Click(object sender, EventArgs e)
        {
            DialogResult result;

            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                // The default name puts the start time, formatted with the resource time format,
                // into the resource name format; the user can still edit it in the dialog.
                dialog.FileName 
                    = string.Format(
                        CustomizableLogicResources.CompareResultFile_DefaultName_Format,
                        m_compareResult.StartDateTime.ToString(CustomizableLogicResources.CompareResultFile_TimeFormat));

                // Only an OK result leads to a write; any other result leaves no file written.
                result = CustomizableLogicFunc.OpenCompareResultFileDialog(dialog);

                if (result == DialogResult.OK)
                {
                    // The using block disposes the WaitCursor when the save ends, including when
                    // Save throws.
                    using (WaitCursor waitCursor = new WaitCursor())
                    {
                        // CSVファイルの保存
                        bool bResult = this.m_compareResult.Save(dialog.FileName);
                        // A false return from Save is the only failure reported to the user, and
                        // the message names the chosen path.
                        if (bResult == false)
                        {
                            CustomizableLogicMsgBox.ShowFileWriteFailed(dialog.FileName); // 失敗 
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so it stays null here, and only
            // base.Dispose releases the child controls.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomizableLogicCompareResultDialog));
            
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();

            this.label_DateTime = new System.Windows.Forms.Label();
            this.label_Source = new System.Windows.Forms.Label();
            this.textBox_DateTime = new System.Windows.Forms.TextBox();
            this.textBox_Source = new System.Windows.Forms.TextBox();
            this.textBox_Destination = new System.Windows.Forms.TextBox();
            this.label_Destination = new System.Windows.Forms.Label();
            this.textBox_Result = new System.Windows.Forms.TextBox();
            this.label_Result = new System.Windows.Forms.Label();
            this.dataGridView = new System.Windows.Forms.DataGridView();          
            this.button_Save = new System.Windows.Forms.Button();
            this.button_Close = new System.Windows.Forms.Button();
            this.label_Notice = new System.Windows.Forms.Label();
            this.label_Notice2 = new System.Windows.Forms.Label();
            this.Column_FuncCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_Source = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_Destination = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.SuspendLayout();
           
            // 
            // label_DateTime
            // 
            this.label_DateTime.AccessibleDescription = null;
            this.label_DateTime.AccessibleName = null;
            resources.ApplyResources(this.label_DateTime, "label_DateTime");
            this.label_DateTime.Font = null;
            this.label_DateTime.Name = "label_DateTime";

            // 
            // label_Source
            // 
            this.label_Source.AccessibleDescription = null;
            this.label_Source.AccessibleName = null;
            resources.ApplyResources(this.label_Source, "label_Source");
            this.label_Source.Font = null;
            this.label_Source.Name = "label_Source";
            
            // 
            // textBox_DateTime
            // 
            this.textBox_DateTime.AccessibleDescription = null;
            this.textBox_DateTime.AccessibleName = null;
            resources.ApplyResources(this.textBox_DateTime, "textBox_DateTime");
            this.textBox_DateTime.BackgroundImage = null;
            this.textBox_DateTime.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox_DateTime.Font = null;
            this.textBox_DateTime.Name = "textBox_DateTime";
            this.textBox_DateTime.ReadOnly = true;
            
            // 
            // textBox_Source
            // 
            this.textBox_Source.AccessibleDescription = null;
            this.textBox_Source.AccessibleName = null;
            resources.ApplyResources(this.textBox_Source, "textBox_Source");
            this.textBox_Source.BackgroundImage = null;
            this.textBox_Source.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox_Source.Font = null;
            this.textBox_Source.Name = "textBox_Source";
            this.textBox_Source.ReadOnly = true;
            
            // 
            // textBox_Destination
            // 
            this.textBox_Destination.AccessibleDescription = null;
            this.textBox_Destination.AccessibleName = null;
            resources.ApplyResources(this.textBox_Destination, "textBox_Destination");
            this.textBox_Destination.BackgroundImage = null;
            this.textBox_Destination.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox_Destination.Font = null;
            this.textBox_Destination.Name = "textBox_Destination";
            this.textBox_Destination.ReadOnly = true;
           
            // 
            // label_Destination
            // 
            this.label_Destination.AccessibleDescription = null;
            this.label_Destination.AccessibleName = null;
            resources.ApplyResources(this.label_Destination, "label_Destination");
            this.label_Destination.Font = null;
            this.label_Destination.Name = "label_Destination";
            
            // 
            // textBox_Result
            // 
            this.textBox_Result.AccessibleDescription = null;
            this.textBox_Result.AccessibleName = null;
            resources.ApplyResources(this.textBox_Result, "textBox_Result");
            this.textBox_Result.BackgroundImage = null;
            this.textBox_Result.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox_Result.Font = null;
            this.textBox_Result.Name = "textBox_Result";
            this.textBox_Result.ReadOnly = true;
            
            // 
            // label_Result
            // 
            this.label_Result.AccessibleDescription = null;
            this.label_Result.AccessibleName = null;
            resources.ApplyResources(this.label_Result, "label_Result");
            this.label_Result.Font = null;
            this.label_Result.Name = "label_Result";
            
            // 
            // dataGridView
            // 
            this.dataGridView.AccessibleDescription = null;
            this.dataGridView.AccessibleName = null;
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            resources.ApplyResources(this.dataGridView, "dataGridView");
            this.dataGridView.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dataGridView.BackgroundImage = null;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column_FuncCode,
            this.Column_Source,
            this.Column_Destination});
            this.dataGridView.Font = null;  
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.ReadOnly = true;
            this.dataGridView.RowTemplate.Height = 21;
            this.dataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
           
            
            // 
            // button_Save
            // 
            this.button_Save.AccessibleDescription = null;
            this.button_Save.AccessibleName = null;
            resources.ApplyResources(this.button_Save, "button_Save");
            this.button_Save.BackgroundImage = null;
            this.button_Save.Font = null;
            this.button_Save.Name = "button_Save";
            this.button_Save.UseVisualStyleBackColor = true;
            this.button_Save.Click += new System.EventHandler(this.button_Save_Click);
            
            // 
            // button_Close
            // 
            this.button_Close.AccessibleDescription = null;
            this.button_Close.AccessibleName = null;
            resources.ApplyResources(this.button_Close, "button_Close");
            this.button_Close.BackgroundImage = null;
            this.button_Close.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Close.Font = null;
            this.button_Close.Name = "button_Close";
            this.button_Close.UseVisualStyleBackColor = true;
            
            // 
            // label_Notice
            // 
            this.label_Notice.AccessibleDescription = null;
            this.label_Notice.AccessibleName = null;
            resources.ApplyResources(this.label_Notice, "label_Notice");
            this.label_Notice.Font = null;
            this.label_Notice.Name = "label_Notice";
            
            // 
            // label_Notice2
            // 
            this.label_Notice2.AccessibleDescription = null;
            this.label_Notice2.AccessibleName = null;
            resources.ApplyResources(this.label_Notice2, "label_Notice2");
            this.label_Notice2.Font = null;
            this.label_Notice2.Name = "label_Notice2";
            
            // 
            // Column_FuncCode
            //
            this.Column_FuncCode.DataPropertyName = "FunctionCode";
            this.Column_FuncCode.Frozen = true;
            resources.ApplyResources(this.Column_FuncCode, "Column_FuncCode");
            this.Column_FuncCode.Name = "Column_FuncCode";
            this.Column_FuncCode.ReadOnly = true;
            this.Column_FuncCode.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            
            // 
            // Column_Source
            //
            this.Column_Source.DataPropertyName = "SourceDisplayValue";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.Column_Source.DefaultCellStyle = dataGridViewCellStyle2;
            resources.ApplyResources(this.Column_Source, "Column_Source");
            this.Column_Source.Name = "Column_Source";
            this.Column_Source.ReadOnly = true;
            this.Column_Source.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            
            // 
            // Column_Destination
            //
            this.Column_Destination.DataPropertyName = "DestinationDisplayValue";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.Column_Destination.DefaultCellStyle = dataGridViewCellStyle3;
            resources.ApplyResources(this.Column_Destination, "Column_Destination");
            this.Column_Destination.Name = "Column_Destination";
            this.Column_Destination.ReadOnly = true;
            this.Column_Destination.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            
            // 
            // $this
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.label_Notice2);
            this.Controls.Add(this.label_Notice);
            this.Controls.Add(this.button_Close);
            this.Controls.Add(this.button_Save);
            this.Controls.Add(this.dataGridView);
            this.Controls.Add(this.textBox_Result);
            this.Controls.Add(this.label_Result);
            this.Controls.Add(this.textBox_Destination);
            this.Controls.Add(this.textBox_Source);
            this.Controls.Add(this.textBox_DateTime);
            this.Controls.Add(this.label_Destination);
            this.Controls.Add(this.label_Source);
            this.Controls.Add(this.label_DateTime);
            this.Font = null;
            this.Icon = null;
            this.CancelButton = button_Close;
            this.Name = "CustomizableLogicCompareResultDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = SizeGripStyle.Show;
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
