/*
 * Panel of eleven terminal check boxes for a trial run: X1 to X9, XF and XR. Each operation is
 * sent to every TrialRunDriveCheckBox child through reflection. These operations enable the boxes,
 * load the allowed-instruction mask from TrialRunInfo.DriveItems, show the drive state from
 * monitor data, and fold the mask into an instruction value. A click on any box is forwarded to
 * the main control's requestWriteDriveData, so MainControl must be set for clicks to have any
 * effect.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ALRIRIO {
    public class TrialRunTerminalControl : TrialRunControlBase {
        private TrialRunMainControl m_oMainControlRef = null;

        private IContainer components = null;
        private TrialRunDriveCheckBox checkBox_X2;
        private TrialRunDriveCheckBox checkBox_X1;
        private TrialRunDriveCheckBox checkBox_X4;
        private TrialRunDriveCheckBox checkBox_X3;
        private TrialRunDriveCheckBox checkBox_X6;
        private TrialRunDriveCheckBox checkBox_X5;
        private TrialRunDriveCheckBox checkBox_X7;
        private TrialRunDriveCheckBox checkBox_X8;
        private TrialRunDriveCheckBox checkBox_X9;
        private TrialRunDriveCheckBox checkBox_XF;
        private TrialRunDriveCheckBox checkBox_XR;

        public TrialRunTerminalControl() {
            InitializeComponent();
        }

        #region プロパティ
        /// <summary>
        /// メインコントロールを取得・設定
        /// </summary>
        public TrialRunMainControl MainControl {
            get { return m_oMainControlRef; }
            set { m_oMainControlRef = value; }
        }
        #endregion

        #region 操作モードなどに応じたコントロールのマスク
        /// <summary>
        /// All boxes are disabled while no main control is set, or while the main control does not
        /// allow operation instructions.
        /// </summary>
        public override void updateUIMask() {
            base.updateUIMask();

            /** 操作指示が可能かどうか(ローカルのみなら可能) */
            object[] oParams = new object[] {
                (m_oMainControlRef != null
                    && m_oMainControlRef.IsOperationInstructions)
                };
            executeTerminalMethod("Enabled", System.Reflection.BindingFlags.SetProperty, ref oParams);
        }
        #endregion

        #region 指示のマスク値を取得
        public void setInstructionMask(TrialRunInfo oTrialRunInfo) {
            /** 許可された端子指示のマスク値を取得する */
            object[] oParams = new object[] {
                oTrialRunInfo.DriveItems
                };
            executeTerminalMethod("setInstructionMaskInfo", System.Reflection.BindingFlags.InvokeMethod, ref oParams);
        }
        #endregion

        #region 外部から指示を変更
        /// <summary>
        /// 外部から指示を変更
        /// </summary>
        /// <param name="oMonitorData"></param>
        public void showMonitorData(TrialRunMonitorData oMonitorData) {
            /** 端子状態の変更 */
            object[] oParams = new object[] {
                oMonitorData.Drive
            };
            // The check states are updated first and the mask is reapplied afterwards, so the
            // enable state follows the main control's current mode.
            executeTerminalMethod("updateChecked", System.Reflection.BindingFlags.InvokeMethod, ref oParams);

            /** 操作モードによる表示マスク */
            updateUIMask();
        }
        #endregion

        #region 端子指示にマスク値を適応
        /// <summary>
        /// The same oParams array goes to each box in turn, so any value a box writes back into
        /// oParams[0] is what the next box receives. The value left after the last box is parsed
        /// and ORed into usValue. Example: usValue 0x0001 and a final oParams[0] of 4 give 0x0005.
        /// A final value whose text is not a valid UInt16 makes Parse throw.
        /// </summary>
        public void maskInstructionValue(ref UInt16 usValue) {
            object[] oParams = new object[] { usValue };
            executeTerminalMethod("maskInstructionValue", System.Reflection.BindingFlags.InvokeMethod, ref oParams);
            usValue |= UInt16.Parse(oParams[0].ToString());
        }
        #endregion


        #region コントロール内のメソッドを実行
        private void executeTerminalMethod(string strMetodName, System.Reflection.BindingFlags eBindingFlags, ref object[] aobjParams) {
            // Controls keeps the order in which InitializeComponent added the boxes, XR first and
            // X1 last. Child controls of any other type are skipped.
            foreach (Control oControl in this.Controls) {
                if (oControl is TrialRunDriveCheckBox) {
                    oControl.GetType().InvokeMember(
                            strMetodName,
                            eBindingFlags,
                            null,
                            oControl,
                            aobjParams
                            );
                }
            }
            return;
        }
        #endregion

        #region イベントハンドラ

        /// <summary>
        /// チェックボックスクリックイベントハンドラ
        /// </summary>
        private void checkBox_Terminal_Click(object sender, EventArgs e) {
            if (m_oMainControlRef != null) {
                m_oMainControlRef.requestWriteDriveData(sender);
            }
        }

        #endregion

        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// ApplyResources loads each box's localized layout and text for the current UI culture
        /// before the fixed colors are set. InstructionName ties each box to its terminal, and all
        /// boxes share one Click handler.
        /// </summary>
        private void InitializeComponent() {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(TrialRunTerminalControl));
            this.checkBox_X2 = new TrialRunDriveCheckBox();
            this.checkBox_X1 = new TrialRunDriveCheckBox();
            this.checkBox_X4 = new TrialRunDriveCheckBox();
            this.checkBox_X3 = new TrialRunDriveCheckBox();
            this.checkBox_X6 = new TrialRunDriveCheckBox();
            this.checkBox_X5 = new TrialRunDriveCheckBox();
            this.checkBox_X7 = new TrialRunDriveCheckBox();
            this.checkBox_X8 = new TrialRunDriveCheckBox();
            this.checkBox_X9 = new TrialRunDriveCheckBox();
            this.checkBox_XF = new TrialRunDriveCheckBox();
            this.checkBox_XR = new TrialRunDriveCheckBox();
            this.SuspendLayout();
            // 
            // checkBox_X2
            // 
            resources.ApplyResources(this.checkBox_X2, "checkBox_X2");
            this.checkBox_X2.BackColor = Color.Gainsboro;
            this.checkBox_X2.CheckedBackColor = Color.FromArgb(250, 250, 250);
            this.checkBox_X2.CheckedBoldFont = true;
            this.checkBox_X2.CheckedForeColor = Color.FromArgb(10, 10, 10);
            this.checkBox_X2.DisabledBackColor = Color.FromArgb(120, 120, 120);
            this.checkBox_X2.DisabledCheckedBackColor = Color.FromArgb(200, 200, 200);
            this.checkBox_X2.ForeColor = Color.Black;
            this.checkBox_X2.InstructionName = "X2";
            this.checkBox_X2.Name = "checkBox_X2";
            this.checkBox_X2.NormalBackColor = Color.FromArgb(170, 170, 170);
            this.checkBox_X2.NormalForeColor = Color.FromArgb(1, 1, 1);
            this.checkBox_X2.UseVisualStyleBackColor = false;
            this.checkBox_X2.Click += new EventHandler(this.checkBox_Terminal_Click);
            // 
            // checkBox_X1
            // 
            resources.ApplyResources(this.checkBox_X1, "checkBox_X1");
            this.checkBox_X1.BackColor = Color.Gainsboro;
            this.checkBox_X1.CheckedBackColor = Color.FromArgb(250, 250, 250);
            this.checkBox_X1.CheckedBoldFont = true;
            this.checkBox_X1.CheckedForeColor = Color.FromArgb(10, 10, 10);
            this.checkBox_X1.DisabledBackColor = Color.FromArgb(120, 120, 120);
            this.checkBox_X1.DisabledCheckedBackColor = Color.FromArgb(200, 200, 200);
            this.checkBox_X1.ForeColor = Color.Black;
            this.checkBox_X1.InstructionName = "X1";
            this.checkBox_X1.Name = "checkBox_X1";
            this.checkBox_X1.NormalBackColor = Color.FromArgb(170, 170, 170);
            this.checkBox_X1.NormalForeColor = Color.FromArgb(1, 1, 1);
            this.checkBox_X1.UseVisualStyleBackColor = false;
            this.checkBox_X1.Click += new EventHandler(this.checkBox_Terminal_Click);
            // 
            // checkBox_X4
            // 
            resources.ApplyResources(this.checkBox_X4, "checkBox_X4");
            this.checkBox_X4.BackColor = Color.Gainsboro;
            this.checkBox_X4.CheckedBackColor = Color.FromArgb(250, 250, 250);
            this.checkBox_X4.CheckedBoldFont = true;
            this.checkBox_X4.CheckedForeColor = Color.FromArgb(10, 10, 10);
            this.checkBox_X4.DisabledBackColor = Color.FromArgb(120, 120, 120);
            this.checkBox_X4.DisabledCheckedBackColor = Color.FromArgb(200, 200, 200);
            this.checkBox_X4.ForeColor = Color.Black;
            this.checkBox_X4.InstructionName = "X4";
            this.checkBox_X4.Name = "checkBox_X4";
            this.checkBox_X4.NormalBackColor = Color.FromArgb(170, 170, 170);
            this.checkBox_X4.NormalForeColor = Color.FromArgb(1, 1, 1);
            this.checkBox_X4.UseVisualStyleBackColor = false;
            this.checkBox_X4.Click += new EventHandler(this.checkBox_Terminal_Click);
            // 
            // checkBox_X3
            // 
            resources.ApplyResources(this.checkBox_X3, "checkBox_X3");
            this.checkBox_X3.BackColor = Color.Gainsboro;
            this.checkBox_X3.CheckedBackColor = Color.FromArgb(250, 250, 250);
            this.checkBox_X3.CheckedBoldFont = true;
            this.checkBox_X3.CheckedForeColor = Color.FromArgb(10, 10, 10);
            this.checkBox_X3.DisabledBackColor = Color.FromArgb(120, 120, 120);
            this.checkBox_X3.DisabledCheckedBackColor = Color.FromArgb(200, 200, 200);
            this.checkBox_X3.ForeColor = Color.Black;
            this.checkBox_X3.InstructionName = "X3";
            this.checkBox_X3.Name = "checkBox_X3";
            this.checkBox_X3.NormalBackColor = Color.FromArgb(170, 170, 170);
            this.checkBox_X3.NormalForeColor = Color.FromArgb(1, 1, 1);
            this.checkBox_X3.UseVisualStyleBackColor = false;
            this.checkBox_X3.Click += new EventHandler(this.checkBox_Terminal_Click);
            // 
            // checkBox_X6
            // 
            resources.ApplyResources(this.checkBox_X6, "checkBox_X6");
            this.checkBox_X6.BackColor = Color.Gainsboro;
            this.checkBox_X6.CheckedBackColor = Color.FromArgb(250, 250, 250);
            this.checkBox_X6.CheckedBoldFont = true;
            this.checkBox_X6.CheckedForeColor = Color.FromArgb(10, 10, 10);
            this.checkBox_X6.DisabledBackColor = Color.FromArgb(120, 120, 120);
            this.checkBox_X6.DisabledCheckedBackColor = Color.FromArgb(200, 200, 200);
            this.checkBox_X6.ForeColor = Color.Black;
            this.checkBox_X6.InstructionName = "X6";
            this.checkBox_X6.Name = "checkBox_X6";
            this.checkBox_X6.NormalBackColor = Color.FromArgb(170, 170, 170);
            this.checkBox_X6.NormalForeColor = Color.FromArgb(1, 1, 1);
            this.checkBox_X6.UseVisualStyleBackColor = false;
            this.checkBox_X6.Click += new EventHandler(this.checkBox_Terminal_Click);
            // 
            // checkBox_X5
            // 
            resources.ApplyResources(this.checkBox_X5, "checkBox_X5");
            this.checkBox_X5.BackColor = Color.Gainsboro;
            this.checkBox_X5.CheckedBackColor = Color.FromArgb(250, 250, 250);
            this.checkBox_X5.CheckedBoldFont = true;
            this.checkBox_X5.CheckedForeColor = Color.FromArgb(10, 10, 10);
            this.checkBox_X5.DisabledBackColor = Color.FromArgb(120, 120, 120);
            this.checkBox_X5.DisabledCheckedBackColor = Color.FromArgb(200, 200, 200);
            this.checkBox_X5.ForeColor = Color.Black;
            this.checkBox_X5.InstructionName = "X5";
            this.checkBox_X5.Name = "checkBox_X5";
            this.checkBox_X5.NormalBackColor = Color.FromArgb(170, 170, 170);
            this.checkBox_X5.NormalForeColor = Color.FromArgb(1, 1, 1);
            this.checkBox_X5.UseVisualStyleBackColor = false;
            this.checkBox_X5.Click += new EventHandler(this.checkBox_Terminal_Click);
            // 
            // checkBox_X7
            // 
            resources.ApplyResources(this.checkBox_X7, "checkBox_X7");
            this.checkBox_X7.BackColor = Color.Gainsboro;
            this.checkBox_X7.CheckedBackColor = Color.FromArgb(250, 250, 250);
            this.checkBox_X7.CheckedBoldFont = true;
            this.checkBox_X7.CheckedForeColor = Color.FromArgb(10, 10, 10);
            this.checkBox_X7.DisabledBackColor = Color.FromArgb(120, 120, 120);
            this.checkBox_X7.DisabledCheckedBackColor = Color.FromArgb(200, 200, 200);
            this.checkBox_X7.ForeColor = Color.Black;
            this.checkBox_X7.InstructionName = "X7";
            this.checkBox_X7.Name = "checkBox_X7";
            this.checkBox_X7.NormalBackColor = Color.FromArgb(170, 170, 170);
            this.checkBox_X7.NormalForeColor = Color.FromArgb(1, 1, 1);
            this.checkBox_X7.UseVisualStyleBackColor = false;
            this.checkBox_X7.Click += new EventHandler(this.checkBox_Terminal_Click);
            // 
            // checkBox_X8
            // 
            resources.ApplyResources(this.checkBox_X8, "checkBox_X8");
            this.checkBox_X8.BackColor = Color.Gainsboro;
            this.checkBox_X8.CheckedBackColor = Color.FromArgb(250, 250, 250);
            this.checkBox_X8.CheckedBoldFont = true;
            this.checkBox_X8.CheckedForeColor = Color.FromArgb(10, 10, 10);
            this.checkBox_X8.DisabledBackColor = Color.FromArgb(120, 120, 120);
            this.checkBox_X8.DisabledCheckedBackColor = Color.FromArgb(200, 200, 200);
            this.checkBox_X8.ForeColor = Color.Black;
            this.checkBox_X8.InstructionName = "X8";
            this.checkBox_X8.Name = "checkBox_X8";
            this.checkBox_X8.NormalBackColor = Color.FromArgb(170, 170, 170);
            this.checkBox_X8.NormalForeColor = Color.FromArgb(1, 1, 1);
            this.checkBox_X8.UseVisualStyleBackColor = false;
            this.checkBox_X8.Click += new EventHandler(this.checkBox_Terminal_Click);
            // 
            // checkBox_X9
            // 
            resources.ApplyResources(this.checkBox_X9, "checkBox_X9");
            this.checkBox_X9.BackColor = Color.Gainsboro;
            this.checkBox_X9.CheckedBackColor = Color.FromArgb(250, 250, 250);
            this.checkBox_X9.CheckedBoldFont = true;
            this.checkBox_X9.CheckedForeColor = Color.FromArgb(10, 10, 10);
            this.checkBox_X9.DisabledBackColor = Color.FromArgb(120, 120, 120);
            this.checkBox_X9.DisabledCheckedBackColor = Color.FromArgb(200, 200, 200);
            this.checkBox_X9.ForeColor = Color.Black;
            this.checkBox_X9.InstructionName = "X9";
            this.checkBox_X9.Name = "checkBox_X9";
            this.checkBox_X9.NormalBackColor = Color.FromArgb(170, 170, 170);
            this.checkBox_X9.NormalForeColor = Color.FromArgb(1, 1, 1);
            this.checkBox_X9.UseVisualStyleBackColor = false;
            this.checkBox_X9.Click += new EventHandler(this.checkBox_Terminal_Click);
            // 
            // checkBox_XF
            // 
            resources.ApplyResources(this.checkBox_XF, "checkBox_XF");
            this.checkBox_XF.BackColor = Color.Gainsboro;
            this.checkBox_XF.CheckedBackColor = Color.FromArgb(250, 250, 250);
            this.checkBox_XF.CheckedBoldFont = true;
            this.checkBox_XF.CheckedForeColor = Color.FromArgb(10, 10, 10);
            this.checkBox_XF.DisabledBackColor = Color.FromArgb(120, 120, 120);
            this.checkBox_XF.DisabledCheckedBackColor = Color.FromArgb(200, 200, 200);
            this.checkBox_XF.ForeColor = Color.Black;
            this.checkBox_XF.InstructionName = "XF";
            this.checkBox_XF.Name = "checkBox_XF";
            this.checkBox_XF.NormalBackColor = Color.FromArgb(170, 170, 170);
            this.checkBox_XF.NormalForeColor = Color.FromArgb(1, 1, 1);
            this.checkBox_XF.UseVisualStyleBackColor = false;
            this.checkBox_XF.Click += new EventHandler(this.checkBox_Terminal_Click);
            // 
            // checkBox_XR
            // 
            resources.ApplyResources(this.checkBox_XR, "checkBox_XR");
            this.checkBox_XR.BackColor = Color.Gainsboro;
            this.checkBox_XR.CheckedBackColor = Color.FromArgb(250, 250, 250);
            this.checkBox_XR.CheckedBoldFont = true;
            this.checkBox_XR.CheckedForeColor = Color.FromArgb(10, 10, 10);
            this.checkBox_XR.DisabledBackColor = Color.FromArgb(120, 120, 120);
            this.checkBox_XR.DisabledCheckedBackColor = Color.FromArgb(200, 200, 200);
            this.checkBox_XR.ForeColor = Color.Black;
            this.checkBox_XR.InstructionName = "XR";
            this.checkBox_XR.Name = "checkBox_XR";
            this.checkBox_XR.NormalBackColor = Color.FromArgb(170, 170, 170);
            this.checkBox_XR.NormalForeColor = Color.FromArgb(1, 1, 1);
            this.checkBox_XR.UseVisualStyleBackColor = false;
            this.checkBox_XR.Click += new EventHandler(this.checkBox_Terminal_Click);
            // 
            // TrialRunTerminalControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.checkBox_XR);
            this.Controls.Add(this.checkBox_XF);
            this.Controls.Add(this.checkBox_X9);
            this.Controls.Add(this.checkBox_X8);
            this.Controls.Add(this.checkBox_X7);
            this.Controls.Add(this.checkBox_X6);
            this.Controls.Add(this.checkBox_X5);
            this.Controls.Add(this.checkBox_X4);
            this.Controls.Add(this.checkBox_X3);
            this.Controls.Add(this.checkBox_X2);
            this.Controls.Add(this.checkBox_X1);
            this.Name = "TrialRunTerminalControl";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
