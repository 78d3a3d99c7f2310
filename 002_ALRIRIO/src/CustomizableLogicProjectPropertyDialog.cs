/*
 * A modal dialog that shows a logic project's properties and lets the user edit its explanation,
 * its two-part logic version and its inverter specification. The constructor fills the private
 * inverter info from the caller's object, fills the name, explanation and version boxes, and then
 * calls UpdateData to show the inverter fields. The Edit button opens an inverter selection dialog
 * on that private info. If that dialog returns OK, its result is copied back, the changed flag is
 * set and the fields are shown again. The OK button validates the input, writes the explanation to
 * the tree node and closes with DialogResult.OK. The caller then reads InverterInfo,
 * IsInverterChanged, VersionHigh and VersionLow.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using CommonParts;

namespace ALRIRIO
{
    /// <summary>
    /// ロジック構築ツールのプロジェクトプロパティダイアログ
    /// </summary>
    public class CustomizableLogicProjectPropertyDialog : CustomizableLogicPropertyDialog
    {
        #region private フィールド

        /// <summary>
        /// Tree node that supplies the project name and explanation shown in the dialog; its
        /// Explanation is overwritten only when OK passes validation.
        /// </summary>
        CustomizableLogicProjectNode m_tvnProject;

        /// <summary>
        /// Instance owned by this dialog; the constructor and the Edit handler fill it through
        /// CopyFrom instead of keeping the caller's reference.
        /// </summary>
        CustomizableLogicInverterInfo m_inverterInfo = new CustomizableLogicInverterInfo();

        /// <summary>
        /// Set to true when the inverter selection dialog returns OK and never reset, so it stays
        /// true even if this dialog is then cancelled.
        /// </summary>
        bool m_bInverterChanged;

        #endregion

        #region デザイナ フィールド

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button button_Cancel;
        private System.Windows.Forms.Button button_OK;
        private System.Windows.Forms.Label label_FileName;
        private System.Windows.Forms.Label label_StepNum;
        private System.Windows.Forms.Label label_Region;
        private System.Windows.Forms.Label label_Model;
        private System.Windows.Forms.Label label_Capacity;
        private System.Windows.Forms.Label label_Voltage;
        private System.Windows.Forms.TextBox textBox_FileName;
        private System.Windows.Forms.TextBox textBox_Model;
        private System.Windows.Forms.TextBox textBox_Region;
        private System.Windows.Forms.TextBox textBox_Voltage;
        private System.Windows.Forms.TextBox textBox_Capacity;
        private System.Windows.Forms.TextBox textBox_StepNum;
        private System.Windows.Forms.TextBox textBox_Explanation;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button button_Edit;
        private System.Windows.Forms.Label label_FuncCodeSetVersion;
        private System.Windows.Forms.TextBox textBox_FuncCodeSetVersion;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox textBox_VersionLow;
        private System.Windows.Forms.TextBox textBox_VersionHigh;
        private System.Windows.Forms.Label label_Version;
        private CustomControl.SplitterLine splitterLine1;

        #endregion

        #region public メソッド

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="tvnProject">ツリービューの項目</param>
        /// <param name="inverterInfo">インバータ情報</param>
        public CustomizableLogicProjectPropertyDialog(CustomizableLogicProjectNode tvnProject, CustomizableLogicInverterInfo inverterInfo)
        {
            InitializeComponent();

            m_tvnProject = tvnProject;

            m_inverterInfo.CopyFrom(inverterInfo);

            // MaxLength limits only typed input, not text set from code, so an over-long existing
            // explanation can still appear; CheckInputData checks the length again on OK.
            textBox_Explanation.MaxLength = CustomizableLogicIni.CSTMINF.MaxExplanation;

            textBox_FileName.Text = m_tvnProject.ProjectName;
            textBox_Explanation.Text = m_tvnProject.Explanation;

            textBox_VersionHigh.Text = m_inverterInfo.LogicVersionH.ToString();
            textBox_VersionLow.Text = m_inverterInfo.LogicVersionL.ToString();

            // UpdateData reads m_inverterInfo, so it must run after the CopyFrom above.
            UpdateData();
        }

        /// <summary>
        /// インバータ情報
        /// </summary>
        public CustomizableLogicInverterInfo InverterInfo { get { return m_inverterInfo; } }

        /// <summary>
        /// インバータ仕様を変更したか
        /// </summary>
        public bool IsInverterChanged { get { return m_bInverterChanged; } }

        /// <summary>
        /// ロジックバージョン上位
        /// </summary>
        public UInt16 VersionHigh { get { return ConversionFunc.parse<UInt16>(textBox_VersionHigh.Text, 0); } }

        /// <summary>
        /// ロジックバージョン下位
        /// </summary>
        public UInt16 VersionLow { get { return ConversionFunc.parse<UInt16>(textBox_VersionLow.Text, 0); } }

        #endregion

        #region protected メソッド

        /// <summary>
        /// UIのマスクを更新
        /// </summary>
        protected override void UpdateUIMask()
        {
            base.UpdateUIMask();

            // ReadOnly comes from the base class; in that mode the editable boxes are locked and
            // OK and Edit are disabled, leaving Cancel as the only way to close.
            textBox_Explanation.ReadOnly = ReadOnly;
            textBox_VersionHigh.ReadOnly = ReadOnly;
            textBox_VersionLow.ReadOnly = ReadOnly;

            button_OK.Enabled = !ReadOnly;
            button_Edit.Enabled = !ReadOnly;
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

        #endregion

        #region private メソッド

        /// <summary>
        /// 表示データを更新する
        /// </summary>
        void UpdateData()
        {
            // Loader indices that the region, voltage and capacity lookups below take; each later
            // lookup also takes the indices used by the earlier ones.
            var info = CustomizableLogicFunc.ToLoaderInternalIndex(m_inverterInfo);

            textBox_Model.Text = m_inverterInfo.Kisyu.GetKisyuName();

            // An exception from a lookup is swallowed, and the box keeps its previous text: empty
            // on the first call, or the previous inverter's value after Edit.
            try { textBox_Region.Text = API.ToRegionString(info.RegionIndex, info.ModelIndex); }
            catch { }

            try { textBox_Voltage.Text = API.ToVoltageString(info.VoltageIndex, info.RegionIndex, info.ModelIndex); }
            catch { }

            try { textBox_Capacity.Text = API.ToCapacityString(info.CapacityIndex, info.RegionIndex, info.ModelIndex, info.VoltageIndex); }
            catch { }

            textBox_StepNum.Text = m_inverterInfo.MaxNumStep.ToString();
            textBox_FuncCodeSetVersion.Text = m_inverterInfo.FuncCodeSetVersion.ToString();
        }

        /// <summary>
        /// 入力されたデータの正当性を検証する
        /// </summary>
        /// <returns>失敗したらfalse、成功したらtrue</returns>
        bool CheckInputData()
        {
            // The checks run in order (explanation, high, low); the first failure shows a message,
            // focuses the offending box and returns false.
            if (!ControlFunc.IsInnerLength(textBox_Explanation))
            {
                CustomizableLogicMsgBox.ShowStringLengthOver(textBox_Explanation.MaxLength);
                ControlFunc.SetFocus(textBox_Explanation);
                return false;
            }

            int iVersionHigh;
            // Both empty or non-numeric text and values outside 0–9999 show the same range
            // message; for example, "12345" parses but is rejected because 9999 < 12345. Passing
            // this check keeps the VersionHigh property's UInt16 parse in range.
            if (!Int32.TryParse(textBox_VersionHigh.Text, out iVersionHigh) || iVersionHigh < 0 || 9999 < iVersionHigh)
            {
                CustomizableLogicMsgBox.ShowRangeOver(0, 9999);
                ControlFunc.SetFocus(textBox_VersionHigh);
                return false;
            }

            int iVersionLow;
            if (!Int32.TryParse(textBox_VersionLow.Text, out iVersionLow) || iVersionLow < 0 || 9999 < iVersionLow)
            {
                CustomizableLogicMsgBox.ShowRangeOver(0, 9999);
                ControlFunc.SetFocus(textBox_VersionLow);
                return false;
            }

            return true;
        }

        /// <summary>
        /// 画面を表示した
        /// </summary>
        /// <param name="e"></param>
        protected override void OnShown(EventArgs e)
        {
            // Puts the caret in the explanation box, the main editable field, when the dialog
            // appears.
            ControlFunc.Focus(textBox_Explanation);

            base.OnShown(e);
        }

        /// <summary>
        /// OKボタンを押した
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_OK_Click(object sender, EventArgs e)
        {
            // On invalid input the dialog stays open so the user can correct the focused box.
            if (!CheckInputData())
                return;

            // Only the explanation is written to the node here; the version and inverter info are
            // left for the caller to read through the properties.
            m_tvnProject.Explanation = textBox_Explanation.Text;

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        #endregion

        /// <summary>
        /// 編集ボタンを押した
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_Edit_Click(object sender, EventArgs e)
        {
            using (CustomizableLogicInverterSelectDialog frm = new CustomizableLogicInverterSelectDialog(m_inverterInfo, false))
            {
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    // The flag is set whenever the selection dialog returns OK, even if the user
                    // picked the same specification again.
                    m_bInverterChanged = true;

                    m_inverterInfo.CopyFrom(frm.InverterInfo);

                    UpdateData();
                }
            }
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomizableLogicProjectPropertyDialog));
            this.button_Cancel = new System.Windows.Forms.Button();
            this.button_OK = new System.Windows.Forms.Button();
            this.label_FileName = new System.Windows.Forms.Label();
            this.label_StepNum = new System.Windows.Forms.Label();
            this.label_Region = new System.Windows.Forms.Label();
            this.label_Model = new System.Windows.Forms.Label();
            this.label_Capacity = new System.Windows.Forms.Label();
            this.label_Voltage = new System.Windows.Forms.Label();
            this.textBox_FileName = new System.Windows.Forms.TextBox();
            this.textBox_Model = new System.Windows.Forms.TextBox();
            this.textBox_Region = new System.Windows.Forms.TextBox();
            this.textBox_Voltage = new System.Windows.Forms.TextBox();
            this.textBox_Capacity = new System.Windows.Forms.TextBox();
            this.textBox_StepNum = new System.Windows.Forms.TextBox();
            this.textBox_Explanation = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.button_Edit = new System.Windows.Forms.Button();
            this.label_FuncCodeSetVersion = new System.Windows.Forms.Label();
            this.textBox_FuncCodeSetVersion = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.splitterLine1 = new CustomControl.SplitterLine();
            this.textBox_VersionLow = new System.Windows.Forms.TextBox();
            this.textBox_VersionHigh = new System.Windows.Forms.TextBox();
            this.label_Version = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.panel1.SuspendLayout();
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
            // label_FileName
            // 
            this.label_FileName.AccessibleDescription = null;
            this.label_FileName.AccessibleName = null;
            resources.ApplyResources(this.label_FileName, "label_FileName");
            this.label_FileName.Font = null;
            this.label_FileName.Name = "label_FileName";
            // 
            // label_StepNum
            // 
            this.label_StepNum.AccessibleDescription = null;
            this.label_StepNum.AccessibleName = null;
            resources.ApplyResources(this.label_StepNum, "label_StepNum");
            this.label_StepNum.Font = null;
            this.label_StepNum.Name = "label_StepNum";
            // 
            // label_Region
            // 
            this.label_Region.AccessibleDescription = null;
            this.label_Region.AccessibleName = null;
            resources.ApplyResources(this.label_Region, "label_Region");
            this.label_Region.Font = null;
            this.label_Region.Name = "label_Region";
            // 
            // label_Model
            // 
            this.label_Model.AccessibleDescription = null;
            this.label_Model.AccessibleName = null;
            resources.ApplyResources(this.label_Model, "label_Model");
            this.label_Model.Font = null;
            this.label_Model.Name = "label_Model";
            // 
            // label_Capacity
            // 
            this.label_Capacity.AccessibleDescription = null;
            this.label_Capacity.AccessibleName = null;
            resources.ApplyResources(this.label_Capacity, "label_Capacity");
            this.label_Capacity.Font = null;
            this.label_Capacity.Name = "label_Capacity";
            // 
            // label_Voltage
            // 
            this.label_Voltage.AccessibleDescription = null;
            this.label_Voltage.AccessibleName = null;
            resources.ApplyResources(this.label_Voltage, "label_Voltage");
            this.label_Voltage.Font = null;
            this.label_Voltage.Name = "label_Voltage";
            // 
            // textBox_FileName
            // 
            this.textBox_FileName.AccessibleDescription = null;
            this.textBox_FileName.AccessibleName = null;
            resources.ApplyResources(this.textBox_FileName, "textBox_FileName");
            this.textBox_FileName.BackgroundImage = null;
            this.textBox_FileName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox_FileName.Font = null;
            this.textBox_FileName.Name = "textBox_FileName";
            this.textBox_FileName.ReadOnly = true;
            // 
            // textBox_Model
            // 
            this.textBox_Model.AccessibleDescription = null;
            this.textBox_Model.AccessibleName = null;
            resources.ApplyResources(this.textBox_Model, "textBox_Model");
            this.textBox_Model.BackgroundImage = null;
            this.textBox_Model.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox_Model.Font = null;
            this.textBox_Model.Name = "textBox_Model";
            this.textBox_Model.ReadOnly = true;
            // 
            // textBox_Region
            // 
            this.textBox_Region.AccessibleDescription = null;
            this.textBox_Region.AccessibleName = null;
            resources.ApplyResources(this.textBox_Region, "textBox_Region");
            this.textBox_Region.BackgroundImage = null;
            this.textBox_Region.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox_Region.Font = null;
            this.textBox_Region.Name = "textBox_Region";
            this.textBox_Region.ReadOnly = true;
            // 
            // textBox_Voltage
            // 
            this.textBox_Voltage.AccessibleDescription = null;
            this.textBox_Voltage.AccessibleName = null;
            resources.ApplyResources(this.textBox_Voltage, "textBox_Voltage");
            this.textBox_Voltage.BackgroundImage = null;
            this.textBox_Voltage.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox_Voltage.Font = null;
            this.textBox_Voltage.Name = "textBox_Voltage";
            this.textBox_Voltage.ReadOnly = true;
            // 
            // textBox_Capacity
            // 
            this.textBox_Capacity.AccessibleDescription = null;
            this.textBox_Capacity.AccessibleName = null;
            resources.ApplyResources(this.textBox_Capacity, "textBox_Capacity");
            this.textBox_Capacity.BackgroundImage = null;
            this.textBox_Capacity.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox_Capacity.Font = null;
            this.textBox_Capacity.Name = "textBox_Capacity";
            this.textBox_Capacity.ReadOnly = true;
            // 
            // textBox_StepNum
            // 
            this.textBox_StepNum.AccessibleDescription = null;
            this.textBox_StepNum.AccessibleName = null;
            resources.ApplyResources(this.textBox_StepNum, "textBox_StepNum");
            this.textBox_StepNum.BackgroundImage = null;
            this.textBox_StepNum.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox_StepNum.Font = null;
            this.textBox_StepNum.Name = "textBox_StepNum";
            this.textBox_StepNum.ReadOnly = true;
            // 
            // textBox_Explanation
            // 
            this.textBox_Explanation.AcceptsReturn = true;
            this.textBox_Explanation.AccessibleDescription = null;
            this.textBox_Explanation.AccessibleName = null;
            resources.ApplyResources(this.textBox_Explanation, "textBox_Explanation");
            this.textBox_Explanation.BackgroundImage = null;
            this.textBox_Explanation.Font = null;
            this.textBox_Explanation.Name = "textBox_Explanation";
            // 
            // groupBox1
            // 
            this.groupBox1.AccessibleDescription = null;
            this.groupBox1.AccessibleName = null;
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.BackgroundImage = null;
            this.groupBox1.Controls.Add(this.textBox_Explanation);
            this.groupBox1.Font = null;
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // button_Edit
            // 
            this.button_Edit.AccessibleDescription = null;
            this.button_Edit.AccessibleName = null;
            resources.ApplyResources(this.button_Edit, "button_Edit");
            this.button_Edit.BackgroundImage = null;
            this.button_Edit.Font = null;
            this.button_Edit.Name = "button_Edit";
            this.button_Edit.UseVisualStyleBackColor = true;
            this.button_Edit.Click += new System.EventHandler(this.button_Edit_Click);
            // 
            // label_FuncCodeSetVersion
            // 
            this.label_FuncCodeSetVersion.AccessibleDescription = null;
            this.label_FuncCodeSetVersion.AccessibleName = null;
            resources.ApplyResources(this.label_FuncCodeSetVersion, "label_FuncCodeSetVersion");
            this.label_FuncCodeSetVersion.Font = null;
            this.label_FuncCodeSetVersion.Name = "label_FuncCodeSetVersion";
            // 
            // textBox_FuncCodeSetVersion
            // 
            this.textBox_FuncCodeSetVersion.AccessibleDescription = null;
            this.textBox_FuncCodeSetVersion.AccessibleName = null;
            resources.ApplyResources(this.textBox_FuncCodeSetVersion, "textBox_FuncCodeSetVersion");
            this.textBox_FuncCodeSetVersion.BackgroundImage = null;
            this.textBox_FuncCodeSetVersion.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox_FuncCodeSetVersion.Font = null;
            this.textBox_FuncCodeSetVersion.Name = "textBox_FuncCodeSetVersion";
            this.textBox_FuncCodeSetVersion.ReadOnly = true;
            // 
            // panel1
            // 
            this.panel1.AccessibleDescription = null;
            this.panel1.AccessibleName = null;
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackgroundImage = null;
            this.panel1.Controls.Add(this.splitterLine1);
            this.panel1.Controls.Add(this.textBox_VersionLow);
            this.panel1.Controls.Add(this.textBox_VersionHigh);
            this.panel1.Controls.Add(this.label_Version);
            this.panel1.Controls.Add(this.label_FileName);
            this.panel1.Controls.Add(this.button_Edit);
            this.panel1.Controls.Add(this.label_Voltage);
            this.panel1.Controls.Add(this.label_Capacity);
            this.panel1.Controls.Add(this.textBox_FuncCodeSetVersion);
            this.panel1.Controls.Add(this.label_Model);
            this.panel1.Controls.Add(this.textBox_StepNum);
            this.panel1.Controls.Add(this.label_Region);
            this.panel1.Controls.Add(this.textBox_Capacity);
            this.panel1.Controls.Add(this.label_StepNum);
            this.panel1.Controls.Add(this.textBox_Voltage);
            this.panel1.Controls.Add(this.textBox_FileName);
            this.panel1.Controls.Add(this.textBox_Region);
            this.panel1.Controls.Add(this.label_FuncCodeSetVersion);
            this.panel1.Controls.Add(this.textBox_Model);
            this.panel1.Font = null;
            this.panel1.Name = "panel1";
            // 
            // splitterLine1
            // 
            this.splitterLine1.AccessibleDescription = null;
            this.splitterLine1.AccessibleName = null;
            resources.ApplyResources(this.splitterLine1, "splitterLine1");
            this.splitterLine1.BackColor = System.Drawing.Color.Transparent;
            this.splitterLine1.BackgroundImage = null;
            this.splitterLine1.Font = null;
            this.splitterLine1.MinimumSize = new System.Drawing.Size(6, 6);
            this.splitterLine1.Name = "splitterLine1";
            // 
            // textBox_VersionLow
            // 
            this.textBox_VersionLow.AccessibleDescription = null;
            this.textBox_VersionLow.AccessibleName = null;
            resources.ApplyResources(this.textBox_VersionLow, "textBox_VersionLow");
            this.textBox_VersionLow.BackgroundImage = null;
            this.textBox_VersionLow.Font = null;
            this.textBox_VersionLow.Name = "textBox_VersionLow";
            // 
            // textBox_VersionHigh
            // 
            this.textBox_VersionHigh.AccessibleDescription = null;
            this.textBox_VersionHigh.AccessibleName = null;
            resources.ApplyResources(this.textBox_VersionHigh, "textBox_VersionHigh");
            this.textBox_VersionHigh.BackgroundImage = null;
            this.textBox_VersionHigh.Font = null;
            this.textBox_VersionHigh.Name = "textBox_VersionHigh";
            // 
            // label_Version
            // 
            this.label_Version.AccessibleDescription = null;
            this.label_Version.AccessibleName = null;
            resources.ApplyResources(this.label_Version, "label_Version");
            this.label_Version.Font = null;
            this.label_Version.Name = "label_Version";
            // 
            // CustomizableLogicProjectPropertyDialog
            // 
            this.AcceptButton = this.button_OK;
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.CancelButton = this.button_Cancel;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_OK);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CustomizableLogicProjectPropertyDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
