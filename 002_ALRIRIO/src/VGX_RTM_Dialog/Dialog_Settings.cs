/*
 * Shows a trace setup read-only and asks Yes or No. The RTM_WAVEINF passed in is stored untouched
 * and handed back by getRtmWaveInfo, so the caller can initialise with exactly what was displayed.
 * The title follows the trace mode. The header reports the target, region, sampling time and
 * trigger combination, and the list has one row per used analog channel, then one per used digital
 * channel.
 */
using System.Drawing;
using System.Windows.Forms;

namespace VGX_RTM_Dialog
{
	/// <summary>
	/// トレース初期化ダイアログ
	/// 現在のトレース設定（モード・インバータ・サンプリング・トリガ条件・チャンネル）を表示し、
	/// [はい]でその設定のままトレースを初期化する（グラフ・モニタのデータは呼出し元が消去する）。
	/// </summary>
	public class Dialog_Settings : Form
	{
		private readonly RTM_WAVEINF rtmWaveInf;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="info">波形表示情報</param>
		/// <param name="mode">トレースモード</param>
		/// <param name="invName">対象インバータ</param>
		/// <param name="region">仕向け</param>
		public Dialog_Settings(RTM_WAVEINF info, TraceMode mode, string invName, string region)
		{
			rtmWaveInf = info;

			// Any mode other than HIM or TBM gets the real-time title.
			Text = mode == TraceMode.HIM ? ALRIRIO.Properties.Resources.Str_HistoricalTrace
				: mode == TraceMode.TBM ? ALRIRIO.Properties.Resources.Str_Traceback
				: ALRIRIO.Properties.Resources.Str_RealTimeTrace;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			ClientSize = new Size(420, 330);

			Label label = new Label { AutoSize = false, Bounds = new Rectangle(12, 12, 396, 64) };
			// A non-zero byTrgCondition is shown as AND, and zero is shown as OR.
			label.Text = string.Format(ALRIRIO.Properties.Resources.Str_TraceInit_InvRegion, invName, region) + "\r\n"
				+ string.Format(ALRIRIO.Properties.Resources.Str_TraceInit_SamplingTrigger, info.nSamplingTime, info.byTrgCondition != 0 ? "AND" : "OR") + "\r\n"
				+ ALRIRIO.Properties.Resources.Str_TraceInit_Question;

			ListView list = new ListView { View = View.Details, FullRowSelect = true, Bounds = new Rectangle(12, 80, 396, 205) };
			list.Columns.Add("CH", 60);
			list.Columns.Add(ALRIRIO.Properties.Resources.GridCol_Item, 240);
			list.Columns.Add(ALRIRIO.Properties.Resources.GridCol_Display, 80);
			// Only the first nNumOfAnalogCh entries are listed, and labels count from 1, so index
			// 0 is passed to GetChStr as 1.
			for (int i = 0; i < info.nNumOfAnalogCh; i++)
			{
				list.Items.Add(new ListViewItem(new string[] { A_WaveDetailsSetting.GetChStr(i + 1), info.astAnalogCh[i].szWaveName, info.astAnalogCh[i].bDispFlg != 0 ? "ON" : "OFF" }));
			}
			// Digital rows follow the analog ones in the same list, with their own numbering that
			// starts again at 1.
			for (int i = 0; i < info.nNumOfDigitalCh; i++)
			{
				list.Items.Add(new ListViewItem(new string[] { D_WaveDetailsSetting.GetChStr(i + 1), info.astDigitalCh[i].szWaveName, info.astDigitalCh[i].bDispFlg != 0 ? "ON" : "OFF" }));
			}

			Button yes = new Button { Text = ALRIRIO.Properties.Resources.Str_ButtonYes, DialogResult = DialogResult.Yes };
			yes.SetBounds(252, 295, 75, 23);
			Button no = new Button { Text = ALRIRIO.Properties.Resources.Str_ButtonNo, DialogResult = DialogResult.No };
			no.SetBounds(333, 295, 75, 23);
			AcceptButton = yes;
			CancelButton = no;
			Controls.AddRange(new Control[] { label, list, yes, no });
		}

		/// <summary>
		/// 初期化に使う波形表示情報
		/// </summary>
		public RTM_WAVEINF getRtmWaveInfo()
		{
			// This is the same reference given to the constructor, so any change made to it is
			// visible to every holder.
			return rtmWaveInf;
		}
	}
}
