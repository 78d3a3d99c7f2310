/*
 * A startup dialog that asks whether to create a new logic project or load one from a file. The
 * create button records its mode and closes with OK. The file button first runs a project file
 * dialog and records the path and mode only when that dialog returns OK. Cancel closes through the
 * DialogResult set on its button by the designer. Callers should read SelectedMode and
 * SelectedFilePath only after an OK result, because the mode defaults to CreateNew and the path to
 * empty.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


namespace ALRIRIO
{
    /// <summary>
    /// ロジック構築ツールの起動ダイアログ
    /// </summary>
    public class CustomizableLogicStartupDialog : Form
    {
        #region private フィールド

        /// <summary>
        /// Starts as CreateNew because that is the first Modes member, value 0, so it reads
        /// CreateNew even after Cancel.
        /// </summary>
        Modes m_eSelectedMode;

        #endregion
        #region private フィールド

        /// <summary>
        /// Stays empty when CreateNew is chosen; it is set only on a successful file selection.
        /// </summary>
        string m_strSelectedFilePath = string.Empty;

        #endregion

        #region デザイナ フィールド

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.PictureBox pictureBox_Icon;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button button_CreateNew;
        private System.Windows.Forms.Button button_ReadFile;
        private System.Windows.Forms.Button button_Cancel;

        #endregion

        #region public メソッド

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CustomizableLogicStartupDialog()
        {
            InitializeComponent();

            // The question icon is set from SystemIcons at run time rather than from the
            // resources.
            pictureBox_Icon.Image = SystemIcons.Question.ToBitmap();
        }

        /// <summary>
        /// 選択されたモードを取得する
        /// </summary>
        public Modes SelectedMode { get { return m_eSelectedMode; } }

        /// <summary>
        /// 選択されたファイルパスを取得する
        /// </summary>
        public string SelectedFilePath { get { return m_strSelectedFilePath; } }
        #endregion

        /// <summary>
        /// 新規作成ボタンを押した
        /// </summary>
        private void button_CreateNew_Click(object sender, EventArgs e)
        {
            m_eSelectedMode = Modes.CreateNew;

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// ファイルから作成ボタンを押した
        /// </summary>
        private void button_ReadFile_Click(object sender, EventArgs e)
        {
            //-----------------------------------
            // ダイアログを表示してファイル名を取得
            //-----------------------------------
            using(var fileDialog = new OpenFileDialog())
            {
                // If the file dialog is cancelled, this dialog stays open so the user can choose
                // again.
                if(CustomizableLogicFunc.OpenProjectFileDialog(fileDialog) == DialogResult.OK)
                {
                    m_strSelectedFilePath = fileDialog.FileName;
                    m_eSelectedMode = Modes.ReadFile;

                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
            }
        }

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true</param>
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
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomizableLogicStartupDialog));
            this.pictureBox_Icon = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.button_CreateNew = new System.Windows.Forms.Button();
            this.button_ReadFile = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Icon)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox_Icon
            // 
            resources.ApplyResources(this.pictureBox_Icon, "pictureBox_Icon");
            this.pictureBox_Icon.Name = "pictureBox_Icon";
            this.pictureBox_Icon.TabStop = false;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // button_CreateNew
            // 
            resources.ApplyResources(this.button_CreateNew, "button_CreateNew");
            this.button_CreateNew.Name = "button_CreateNew";
            this.button_CreateNew.UseVisualStyleBackColor = true;
            this.button_CreateNew.Click += new System.EventHandler(this.button_CreateNew_Click);
            // 
            // button_ReadFile
            // 
            resources.ApplyResources(this.button_ReadFile, "button_ReadFile");
            this.button_ReadFile.Name = "button_ReadFile";
            this.button_ReadFile.UseVisualStyleBackColor = true;
            this.button_ReadFile.Click += new System.EventHandler(this.button_ReadFile_Click);
            // 
            // button_Cancel
            // 
            resources.ApplyResources(this.button_Cancel, "button_Cancel");
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.UseVisualStyleBackColor = true;
            // 
            // CustomizableLogicStartupDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button_Cancel;
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_ReadFile);
            this.Controls.Add(this.button_CreateNew);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pictureBox_Icon);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CustomizableLogicStartupDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Icon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region Enum定義

        /// <summary>
        /// ダイアログで選ばれたモード
        /// </summary>
        public enum Modes : sbyte
        {
            /// <summary>
            /// The stored type is sbyte; CreateNew is 0, which is also the field's default value.
            /// </summary>
            CreateNew,  // 新規作成
            ReadFile,   // ファイルから読み込み
        }

        #endregion
    }
}
