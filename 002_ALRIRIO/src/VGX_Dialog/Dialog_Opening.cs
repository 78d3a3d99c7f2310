/*
 * Shows a borderless, topmost splash form centred on screen that closes itself a fixed time after
 * it first appears. The constructor records the newest instance in a static field so that the
 * static SetTopMost can reach it without a reference, and closing the form clears that field
 * again.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace VGX_Dialog
{
    /// <summary>
    /// 起動時のスプラッシュ画面。メイン画面のコンストラクタで表示し、数秒で自分で閉じる。
    /// </summary>
    public class Dialog_Opening : Form
    {
        /// <summary>表示している時間 (ms)</summary>
        private const int DISPLAY_TIME = 3000;

        /// <summary>表示中のスプラッシュ画面</summary>
        private static Dialog_Opening current;

        /// <summary>
        /// Started in OnShown rather than in the constructor, so the 3000 ms count from when the
        /// form is actually on screen.
        /// </summary>
        private readonly Timer timer_Close;

        public Dialog_Opening()
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            TopMost = true;

            Bitmap splash = ALRIRIO.Properties.Resources.Splash;
            // Without the resource the form keeps its default size and has no image.
            if (splash != null)
            {
                BackgroundImage = splash;
                ClientSize = splash.Size;
            }

            timer_Close = new Timer();
            timer_Close.Interval = DISPLAY_TIME;
            timer_Close.Tick += (sender, e) => Close();
            current = this;
        }

        /// <summary>
        /// 表示中のスプラッシュ画面を最前面に置くか (メイン画面の表示後は最前面をやめる)
        /// </summary>
        public static void SetTopMost(bool topMost)
        {
            if (current != null && !current.IsDisposed)
            {
                current.TopMost = topMost;
            }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            timer_Close.Start();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            timer_Close.Stop();
            timer_Close.Dispose();
            // A newer splash may have replaced current in the meantime, so only the instance still
            // recorded clears it.
            if (current == this)
            {
                current = null;
            }
            base.OnFormClosed(e);
        }
    }
}
