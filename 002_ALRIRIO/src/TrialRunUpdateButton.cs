/*
 * Button whose text color follows a highlight flag. While enabled it shows HighlightForeColor when
 * IsHighlight is set and NormalForeColor otherwise, and while disabled it shows NormalForeColor.
 * The color is reapplied whenever IsHighlight or Enabled changes.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace ALRIRIO {
    /// <summary>
    /// UI更新ボタン
    /// </summary>
    public class TrialRunUpdateButton : Button {
        private Boolean m_bHighlight = false;

        /// <summary>
        /// 決定ボタンの文字色
        /// </summary>
        public Color NormalForeColor { get; set; }

        /// <summary>
        /// 決定ボタンが強調時の文字色
        /// </summary>
        public Color HighlightForeColor { get; set; }

        /// <summary>
        /// ボタン強調文字色か否か
        /// </summary>
        public bool IsHighlight {
            get { return m_bHighlight; }
            set {
                m_bHighlight = value;
                updateControlStyle();
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public TrialRunUpdateButton() {
            NormalForeColor = Color.Black;
            HighlightForeColor = Color.Blue;
        }

        /// <summary>
        /// コントロールのスタイル(文字色)を更新
        /// </summary>
        protected virtual void updateControlStyle() {
            Font oFont = this.Font;
            Color oForeColor = NormalForeColor;

            /** コントロールが有効の場合は強調状態により決定 */
            if (this.Enabled) {
                oForeColor = (IsHighlight ? HighlightForeColor : NormalForeColor);
            }

            /** 文字色更新 */
            if (oForeColor != Color.Empty) {
                this.ForeColor = oForeColor;
            }
        }

        /// <summary>
        /// 有効無効切り替え通知
        /// </summary>
        protected override void OnEnabledChanged(EventArgs e) {
            // Enabled already holds the new value here. The color is set before base raises
            // EnabledChanged, so handlers see the updated color.
            updateControlStyle();
            base.OnEnabledChanged(e);
        }
    }
}
