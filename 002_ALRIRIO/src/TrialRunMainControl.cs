/*
 * Runs an inverter test run from a Windows Forms panel. It reads the test-run info for the
 * inverter chosen in the target combo box, then polls monitor data on a background worker. A timer
 * restarts the worker after each finished scan, and each result updates the drive check boxes,
 * frequency up-down and instruction-switch combo box. Every write to the inverter goes through
 * requestInverterAccess, which stops monitoring, runs a write delegate inside a retry loop the
 * user confirms, and restarts monitoring on success. The permission flags and write-back flags are
 * set by reads, scans and writes, and updateUIMask turns them into enabled states and highlights.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using ALRIRIO.Properties;

namespace ALRIRIO
{
	public class TrialRunMainControl : TrialRunControlBase
	{
		//=========================================================================================
		#region Data_Operation	: 運転／パラメータフラグ值

		/// <summary>
		/// ターミナルコントロールの参照用
		/// </summary>
		private TrialRunTerminalControl m_oTerminalControlRef = null;

		/// <summary>
		/// ターミナルコントロールの参照用
		/// </summary>
		public TrialRunTerminalControl TerminalControl
		{
			get
			{
				return m_oTerminalControlRef;
			}
			// Setting the reference re-runs updateUIMask at once, and updateUIMask forwards to the
			// terminal control when it is not null, so a newly attached terminal gets the current
			// enable state.
			set
			{
				m_oTerminalControlRef = value;

				//==> 参照が変わったため、UIマスク更新
				this.updateUIMask();
			}
		}

		//=========================================================================================
		#endregion

		//=========================================================================================
		#region Data_Monitoring	: モニタデータ

		/// <summary>
		/// 試運転情報を格納します
		/// </summary>
		private TrialRunInfo m_oTrialRunInfo = new TrialRunInfo();

		/// <summary>
		/// モニタ中かを伝えます
		/// </summary>
		public bool IsMonitoring
		{
			get
			{
				// Between scans the worker is idle but the restart timer is enabled, so checking
				// IsBusy alone would report false during every pause between scans.
				return backgroundWorker.IsBusy || timer_MonitorRestart.Enabled;
			}
		}

		/// <summary>
		/// 操作指令が有効かを伝えます
		/// </summary>
		public bool IsOperationInstructions
		{
			get
			{
				// The value comes from the latest monitor scan in showMonitorData, and resetFlags
				// clears it, for example when info is reread or a retry is declined.
				return m_bOkDriveOpe;
			}
		}

		/// <summary>
		/// 試運転の終了要求をしたかを伝えます
		/// </summary>
		private bool m_bQuitTrialRun = true;

		/// <summary>
		/// 選択した局のインデックスを格納します
		/// </summary>
		private short m_sSelectedKyoku = -1;

		/// <summary>
		/// 初回モニタかどうかを伝えます
		/// </summary>
		private bool m_bFirstMonitor = true;

		private int m_nResetInterval = 50;

		//=========================================================================================
		#endregion

		//=========================================================================================
		#region Data_Enable	: 操作許可フラグ

		/// <summary>
		/// 操作指令が有効かを伝えます
		/// </summary>
		private bool m_bOkDriveOpe = false;

		/// <summary>
		/// アラームリセットが有効かを伝えます
		/// </summary>
		private bool m_bOkAlarmReset = false;

		/// <summary>
		/// 指令切替が有効かを伝えます
		/// </summary>
		private bool m_bOkInstSwitch = false;

		/// <summary>
		/// 周波数指令が有効かを伝えます
		/// </summary>
		private bool m_bOkFrequencyInst = false;

		/// <summary>
		/// 指令切替値を格納します。
		/// </summary>
		private ushort m_usInstructionSwitch;

		//=========================================================================================
		#region	Data_WriteBack	: インバータに書込んだか判定するデータ型

		/// <summary>
		/// 周波数指令値が書き込まれたかを伝えます
		/// </summary>
		private bool m_bWriteOpeFrequency = false;

		/// <summary>
		/// 指令切替値が書き込まれたかを伝えます
		/// </summary>
		private bool m_bWriteInstSwitch = false;

		/// <summary>
		/// 指令切替の変更申請状態かを伝えます
		/// </summary>
		private bool IsOkInstructionSwitch
		{
			get
			{
				// Example: after the first scan stores an inverter value of 2, picking index 0
				// gives true and picking index 2 again gives false. Before the first scan the
				// result is false whatever is selected.
				return !m_bFirstMonitor
					&& comboBox_InstructionSwitch.SelectedIndex != m_usInstructionSwitch;
			}
		}

		//=========================================================================================
		#endregion

		//=========================================================================================
		#endregion

		//=========================================================================================
		#region Delegate

		/// <summary>
		/// インバータアクセス処理を伝えるデリゲート
		/// </summary>
		/// <param name="paramlist">アクセス処理の関数に渡すパラメータリストです。</param>
		/// <returns>書き込みが成功したかどうか</returns>
		private delegate InverterAccessResult InverterAccessDelegate(params object[] paramlist);

		/// <summary>
		/// 書き込み／再試行
		/// </summary>
		private enum InverterAccessResult
		{
			Succeeded,
			Failed,
			/// <summary>
			/// FailedWithRetry makes requestInverterAccess ask the user and call the delegate
			/// again. Failed ends the loop at once, with no prompt and no monitor restart.
			/// </summary>
			FailedWithRetry
		}

		//=========================================================================================
		#endregion
	
		//=========================================================================================
		public TrialRunMainControl()
		{
			InitializeComponent();

			//==> チェックボックスの操作指令ステータスの相互反映リンクを作成
			this.checkBox_Fwd.setPairControl(new TrialRunDriveCheckBox[] { this.checkBox_Rev });
			this.checkBox_Rev.setPairControl(new TrialRunDriveCheckBox[] { this.checkBox_Fwd });
			// Stop lists both drive boxes, while neither drive box lists Stop, so this link runs
			// one way only, from Stop to Fwd and Rev.
			this.checkBox_Stp.setPairControl(new TrialRunDriveCheckBox[] { this.checkBox_Fwd, this.checkBox_Rev });
		}

		//=========================================================================================
		public override void updateUIMask()
		{
			base.updateUIMask();

			// A successful frequency write sets this flag, so the next mask update clears the
			// button highlight once and then consumes the flag.
			if (m_bWriteOpeFrequency)
			{
				//==> 書込み後に、ボタンの通常表示へ更新
				if (button_FrequencyInstruction.Enabled)
				{
					button_FrequencyInstruction.IsHighlight = false;
				}

				m_bWriteOpeFrequency = false;
			}

			if (m_bWriteInstSwitch)
			{
				button_InstructionSwitch.IsHighlight = false;
				m_bWriteInstSwitch = false;
			}

			// Drive boxes follow the monitor's IsOkDriveOpe, Reset follows a successful info read,
			// and the frequency controls follow the monitor's IsOkFrequencyInst.
			this.checkBox_Fwd.Enabled                 = m_bOkDriveOpe;
			this.checkBox_Rev.Enabled                 = m_bOkDriveOpe;
			this.checkBox_Stp.Enabled                 = m_bOkDriveOpe;
			this.checkBox_Rst.Enabled                 = m_bOkAlarmReset;
			this.upDown_FrequencyInstruction.Enabled  = m_bOkFrequencyInst;
			this.button_FrequencyInstruction.Enabled = m_bOkFrequencyInst;

			// This runs after the write-back block, so the switch button's final highlight and
			// enabled state come from IsOkInstructionSwitch.
			this.updateInstructionSwitchUIMask();

			if (m_oTerminalControlRef != null)
			{
				// The terminal control's mask is refreshed on every pass, so both panels change
				// together.
				m_oTerminalControlRef.updateUIMask();
			}
		}

		//=========================================================================================
		public void requestStartMonitor()
		{
			// Cached info is used when it has already been read. Otherwise readTrialRunInfo runs
			// and may prompt the user. Monitoring starts only when info is available, and the call
			// waits for the first scan.
			try
			{
				Cursor.Current = Cursors.WaitCursor;

				bool bReadflag = m_oTrialRunInfo.IsReaded;

				if (bReadflag == false)
				{
					bReadflag = this.readTrialRunInfo();
				}

				if (bReadflag == true)
				{
					this.startMonitor(true);
				}
			}
			finally
			{
				// The wait cursor is restored in finally, so a throwing read still resets it.
				Cursor.Current = Cursors.Default;
			}
		}

		//=========================================================================================
		public void requestQuitTrialRun()
		{
			// Monitoring is not restarted afterwards. quitTrialRun returns Succeeded on every
			// path, so the retry prompt never appears here.
			requestInverterAccess(new InverterAccessDelegate(quitTrialRun), false, true);
		}

		//=========================================================================================
		public void requestWriteDriveData(Object sender)
		{
			// The clicked check box is passed as the only parameter. writeDriveData returns Failed
			// without any access when the parameter is missing or of another type.
			this.requestInverterAccess(new InverterAccessDelegate(writeDriveData), true, true, sender);
		}

		//=========================================================================================
		private void updateInstructionSwitchUIMask()
		{
			// The combo box needs both a successful info read and at least one item. The switch
			// button is enabled and highlighted together from the same pending-change test.
			this.comboBox_InstructionSwitch.Enabled = m_bOkInstSwitch && this.comboBox_InstructionSwitch.Items.Count > 0;
			this.button_InstructionSwitch.IsHighlight = this.IsOkInstructionSwitch;
			this.button_InstructionSwitch.Enabled = this.IsOkInstructionSwitch;
		}

		//=========================================================================================
		private void startMonitor(bool bWait1Scan)
		{
			//==> 試運転情報がRead済みかどうか
			if (m_oTrialRunInfo.IsReaded && !backgroundWorker.IsBusy)
			{
				// Stopping the timer first keeps a pending tick from trying to launch a second run
				// while this one starts.
				timer_MonitorRestart.Stop();
				// Clearing the quit flag lets RunWorkerCompleted process results and lets timer
				// ticks start later scans.
				m_bQuitTrialRun   = false;

				// The target is set before RunWorkerAsync, so the scan reads the currently
				// selected inverter.
				backgroundWorker.TargetKyoku = m_sSelectedKyoku;
				backgroundWorker.RunWorkerAsync(m_oTrialRunInfo);

				if (bWait1Scan)
				{
					// 監視スレッド中のパラメータアクセスと競合しないように排他処理を行う
					TrialRunMonitorWorker.waitForSingleObject(backgroundWorker);
				}
			}

			// The mask is updated even when the guard skipped the start, for example when the info
			// was never read.
			this.updateUIMask();
		}

		//=========================================================================================
		private void stopMonitor()
		{
			// The timer is stopped before cancelling, so no tick can restart the worker while it
			// shuts down.
			timer_MonitorRestart.Stop();

			if (backgroundWorker.IsBusy)
			{
				// Cancelling and then waiting means the caller can access the inverter after this
				// returns without racing a running scan.
				TrialRunMonitorWorker.cancelAsyncSafety(backgroundWorker);
				TrialRunMonitorWorker.waitForSingleObject(backgroundWorker);
			}

			this.updateUIMask();
		}

		//=========================================================================================
		/// <summary>
		/// データを読み込む
		/// </summary>
		/// <returns>データの読み込みに成功すればTrue。失敗すればFalse。</returns>
		private bool readTrialRunInfo()
		{
			bool bReadflag = false;

			//==> モニタリングで試運転情報の書き換えが起こらないように終了しておく
			this.stopMonitor();

			//==> フラグを初期状態に戻しておく
			this.resetFlags();

			//==> 試運転情報を再読込するとともに前回の指令切替の取り出し値をリセットしておく
			this.comboBox_InstructionSwitch.resetItems();
			
			// Succeeded ends the loop. KisyuReadFailed asks whether to retry. TrialRunDisableKisyu
			// and PathNotExists show a warning and stop without asking.
			bool bRetry = false;
			do
			{
				// The kyoku is taken from the combo box's current selection here, not from
				// m_sSelectedKyoku.
				switch (m_oTrialRunInfo.readFromKisyuFile(comboBox_INV_Target.getSelectedKyoku()))
				{
					case TrialRunInfo.ReadResult.Succeeded:
						bReadflag = true;
						bRetry    = false;
						break;

					case TrialRunInfo.ReadResult.KisyuReadFailed:
						//==> リトライを問う。
						bRetry = (Common.dispInfoOKCancel(ALRIRIO.Properties.Resources.WarnMsg_TrialRun_Retry) == DialogResult.OK);
						break;

					case TrialRunInfo.ReadResult.TrialRunDisableKisyu:
					case TrialRunInfo.ReadResult.PathNotExists:
						//==> リトライを問わず操作不可にする。
						Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_TrialRun_DifferentKisyu);
						bRetry = false;
						break;
				}
			} while (bRetry);

			//==> 指令切替リストは動的に作成する項目のため、データごとに登録する必要がある
			this.comboBox_InstructionSwitch.TargetFunction = m_oTrialRunInfo.InstructionSwitch;

			//==> アラームリセットは試運転情報がReadできなかった場合は無効
			m_bOkAlarmReset = bReadflag;

			//==> 指令切替は試運転情報がReadできなかった場合は無効
			m_bOkInstSwitch = bReadflag;

			/* チェックボックスへ許可するビットを周知 */
			this.checkBox_Fwd.setInstructionMaskInfo(m_oTrialRunInfo.DriveItems);
			this.checkBox_Rev.setInstructionMaskInfo(m_oTrialRunInfo.DriveItems);
			this.checkBox_Stp.setInstructionMaskInfo(m_oTrialRunInfo.DriveItems);
			this.checkBox_Rst.setInstructionMaskInfo(m_oTrialRunInfo.DriveItems);
			if (m_oTerminalControlRef != null)
			{
				// The terminal control gets the same info so its own instruction mask matches this
				// panel.
				m_oTerminalControlRef.setInstructionMask(m_oTrialRunInfo);
			}
			
			// The mask is refreshed on failure too, so the reset and switch controls show as
			// disabled.
			this.updateUIMask();
			return bReadflag;
		}
    
		//=========================================================================================
		private void reloadTargetInverter()
		{
			try
			{
				Cursor.Current = Cursors.WaitCursor;
				// The list is rebuilt first. Then the saved kyoku is reselected, the selection is
				// confirmed and read back, so m_sSelectedKyoku matches whatever selection the
				// combo box settled on.
				comboBox_INV_Target.setInverterItems();

				//==> 保存している局を選択する
				comboBox_INV_Target.selectIndexFromKyoku(m_sSelectedKyoku);

				//==> 選択位置を確定する
				comboBox_INV_Target.updateSelectedIndex();

				//==> 選択位置から選択した局を取ってくる。
				m_sSelectedKyoku = comboBox_INV_Target.getSelectedKyoku();
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}
    
		//=========================================================================================
		private void reloadTrialRunInfo()
		{
			try
			{
				Cursor.Current = Cursors.WaitCursor;

				// readTrialRunInfo stops monitoring itself. A restart happens only after a
				// successful read, and it waits for the first scan.
				if (readTrialRunInfo())
				{
					this.startMonitor(true);
				}
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}

		//=========================================================================================
		private void showMonitorData(TrialRunMonitorData oMonitorData)
		{
			// Only Fwd and Rev mirror the drive bits. Stop and Reset act as momentary buttons and
			// are unchecked by their click handlers.
			checkBox_Fwd.updateChecked(oMonitorData.Drive);
			checkBox_Rev.updateChecked(oMonitorData.Drive);

			//==> 最大最小値、刻み値を設定する。
			this.upDown_FrequencyInstruction.UpDownMinimum = 0;
			// The range, step and decimal places are refreshed on every scan, so they follow the
			// inverter's current limits.
			this.upDown_FrequencyInstruction.UpDownMaximum = (decimal)oMonitorData.Frequency_MaxValue;
			this.upDown_FrequencyInstruction.Increment     = (decimal)oMonitorData.Frequency_Step;
			this.upDown_FrequencyInstruction.DecimalPlaces = oMonitorData.Frequency_DecimalPlaces;

			// Values are loaded only on the first scan, so later scans leave a frequency or switch
			// the user is editing untouched.
			if (m_bFirstMonitor)
			{
				//==> 初回モニタ時は、取得した値を表示する
				this.upDown_FrequencyInstruction.setValueSafety(oMonitorData.Frequency_Value);
				// Setting SelectedIndex fires SelectedIndexChanged while m_bFirstMonitor is still
				// true, so the switch button stays off for this programmatic change.
				this.comboBox_InstructionSwitch.SelectedIndex = (int)oMonitorData.InstructionSwitch;
			}

			// Storing the inverter's value on every scan keeps IsOkInstructionSwitch comparing
			// against the live setting.
			m_usInstructionSwitch = oMonitorData.InstructionSwitch;
			m_bOkDriveOpe = oMonitorData.IsOkDriveOpe;
			m_bOkFrequencyInst = oMonitorData.IsOkFrequencyInst;

			if (m_oTerminalControlRef != null)
			{
				m_oTerminalControlRef.showMonitorData(oMonitorData);
			}

			// The flag is cleared only after the terminal control has seen the data, so the update
			// below can offer the switch button.
			m_bFirstMonitor = false;

			updateUIMask();
		}

		//=========================================================================================
		private void requestInverterAccess(
			InverterAccessDelegate oInvAcsMethod,
			bool bRestartMonitor,
			bool bWait1Scan,
			params object[] paramlist)
		{
			try
			{
				Cursor.Current = Cursors.WaitCursor;

				/* 送信中は、モニタを止めて、現在周波数表示を止める */
				this.stopMonitor();

				// Starting at FailedWithRetry makes the loop call the delegate at least once.
				InverterAccessResult invAcsResult = InverterAccessResult.FailedWithRetry;
				while (invAcsResult == InverterAccessResult.FailedWithRetry)
				{
					// The delegate result decides the outcome: Succeeded or Failed ends the loop,
					// and FailedWithRetry prompts the user.
					invAcsResult = oInvAcsMethod.Invoke(paramlist);
					if (invAcsResult == InverterAccessResult.FailedWithRetry)
					{
						// On Cancel, the permission flags are reset and the trial-run info is
						// cleared. The result stays FailedWithRetry, so monitoring is not
						// restarted.
						if (Common.dispInfoOKCancel(ALRIRIO.Properties.Resources.WarnMsg_TrialRun_Retry) != DialogResult.OK)
						{
							resetFlags();
							m_oTrialRunInfo.clear();
							break;
						}
					}
				}

				//==> 再開が指定され、アクセスに成功した場合はモニタを再開する
				if (bRestartMonitor && (invAcsResult == InverterAccessResult.Succeeded))
				{
					// Monitoring restarts only when the caller asked for it and the access
					// succeeded. The quit path passes false and stays stopped.
					startMonitor(bWait1Scan);
				}

				// The mask is refreshed on every outcome, so a failed or cancelled access disables
				// the controls right away.
				updateUIMask();
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}

		//=========================================================================================
		private void resetFlags()
		{
			// Every permission and write-back flag goes false here.
			m_bOkDriveOpe      = false;
			m_bOkAlarmReset    = false;
			m_bOkInstSwitch    = false;
			m_bOkFrequencyInst = false;

			m_bWriteOpeFrequency = false;
			m_bWriteInstSwitch   = false;

			// Setting this back to true makes the next scan reload the displayed frequency and
			// switch values from the inverter.
			m_bFirstMonitor = true;
		}

		//=========================================================================================
		/// <summary>
		/// 試運転の終了処理を行います。
		/// </summary>
		/// <param name="paramlist"></param>
		/// <returns></returns>
		private InverterAccessResult quitTrialRun(params object[] paramlist)
		{
			// The quit flag guards against running the shutdown twice. It is set before the
			// writes, so RunWorkerCompleted and the timer also stop reacting.
			if (m_bQuitTrialRun == false)
			{
				//==> 二重抜けの防止のためにフラグを対応
				m_bQuitTrialRun = true;
				this.resetFlags();

				// With the info read, frequency, operation and switch are all written as zero in
				// that order. Their results are ignored, so one failure does not skip the rest.
				if (m_oTrialRunInfo.IsReaded)
				{
					/* ここは失敗しても何度も再試行しない */
					TrialRunInverterAcs.writeFrequencyInstruction(m_sSelectedKyoku, m_oTrialRunInfo, 0.0);
					TrialRunInverterAcs.writeInstructionOperation(m_sSelectedKyoku, m_oTrialRunInfo, 0);
					TrialRunInverterAcs.writeInstructionSwitch   (m_sSelectedKyoku, m_oTrialRunInfo, 0);
				}
			}

			return InverterAccessResult.Succeeded;
		}

		//=========================================================================================
		private InverterAccessResult writeDriveData(params object[] paramlist)
		{
			// Read-modify-write: the current operation word is read, the clicked box applies its
			// own bits, and the word is written back. A failed read or write yields
			// FailedWithRetry.
			InverterAccessResult invAcsResult = InverterAccessResult.FailedWithRetry;
			if ((paramlist.Length != 1) || !(paramlist[0] is TrialRunDriveCheckBox))
			{
				return InverterAccessResult.Failed;
			}

			UInt16 driveData = 0;
			if (TrialRunInverterAcs.readInstructionOperation(m_sSelectedKyoku, m_oTrialRunInfo, out driveData))
			{
				(paramlist[0] as TrialRunDriveCheckBox).maskInstructionValue(ref driveData);
				if (TrialRunInverterAcs.writeInstructionOperation(m_sSelectedKyoku, m_oTrialRunInfo, driveData))
				{
					invAcsResult = InverterAccessResult.Succeeded;
				}
			}

			return invAcsResult;
		}

		//=========================================================================================
		private InverterAccessResult writeAlarmReset(params object[] paramlist)
		{
			// A failed reset write gives FailedWithRetry, so the user is asked whether to try
			// again.
			if (TrialRunInverterAcs.writeAlarmReset(m_sSelectedKyoku, m_oTrialRunInfo) == false)
			{
				return InverterAccessResult.FailedWithRetry;
			}

			return InverterAccessResult.Succeeded;
		}

		//=========================================================================================
		private InverterAccessResult writeFrequencyInstruction(params object[] paramlist)
		{
			// The write result is stored as the write-back flag, so updateUIMask clears the button
			// highlight only after a successful write.
			m_bWriteOpeFrequency = TrialRunInverterAcs.writeFrequencyInstruction(
				m_sSelectedKyoku, m_oTrialRunInfo, Decimal.ToDouble(this.upDown_FrequencyInstruction.Value));
			if (m_bWriteOpeFrequency == false)
			{
				return InverterAccessResult.FailedWithRetry;
			}

			return InverterAccessResult.Succeeded;
		}

		//=========================================================================================
		private InverterAccessResult writeInstructionSwitch(params object[] paramlist)
		{
			// The value written is the combo box's WriteValue, not its SelectedIndex.
			m_bWriteInstSwitch = TrialRunInverterAcs.writeInstructionSwitch(
				m_sSelectedKyoku, m_oTrialRunInfo, this.comboBox_InstructionSwitch.WriteValue);
			if (m_bWriteInstSwitch == false)
			{
				return InverterAccessResult.FailedWithRetry;
			}

			return InverterAccessResult.Succeeded;
		}

		//=========================================================================================
		#region イベントハンドラ

		//=========================================================================================
		protected override void OnVisibleChanged(EventArgs e)
		{
			// The inverter list is rebuilt each time the control becomes visible. Exceptions are
			// swallowed so base.OnVisibleChanged still runs.
			try
			{
				if (this.Visible)
				{
					reloadTargetInverter();
				}
			}
			catch { }

			base.OnVisibleChanged(e);
		}

		//=========================================================================================
		private void checkBox_Drive_Click(object sender, EventArgs e)
		{
			// When the parent form is MainForm, a confirmation dialog is shown if its CheckH101
			// returns true. Cancel there aborts the write.
			if (this.ParentForm is MainForm)
			{
				VGX_Dialog.Dialog_GModel dlgGmodel = new VGX_Dialog.Dialog_GModel(this.comboBox_INV_Target.SelectedIndex, this.ParentForm);
				if (dlgGmodel.CheckH101())
				{
					dlgGmodel.StartPosition = FormStartPosition.CenterParent;
					if (dlgGmodel.ShowDialog() == DialogResult.Cancel)
					{
						return;
					}
				}
			}

			// The same handler serves Fwd and Rev, and sender tells writeDriveData which box's
			// bits to apply.
			requestWriteDriveData(sender);
		}

		//=========================================================================================
		private void checkBox_Stp_Click(object sender, EventArgs e)
		{
			if (this.ParentForm is MainForm)
			{
				VGX_Dialog.Dialog_GModel dlgGmodel = new VGX_Dialog.Dialog_GModel(this.comboBox_INV_Target.SelectedIndex, this.ParentForm);
				if (dlgGmodel.CheckH101())
				{
					dlgGmodel.StartPosition = FormStartPosition.CenterParent;
					if (dlgGmodel.ShowDialog() == DialogResult.Cancel)
					{
						return;
					}
				}
			}

			requestWriteDriveData(sender);
			// Stop is unchecked after the write, so it never stays latched.
			this.checkBox_Stp.Checked = false;
		}

		//=========================================================================================
		private void checkBox_Rst_Click(object sender, EventArgs e)
		{
			if (this.ParentForm is MainForm)
			{
				VGX_Dialog.Dialog_GModel dlgGmodel = new VGX_Dialog.Dialog_GModel(this.comboBox_INV_Target.SelectedIndex, this.ParentForm);
				if (dlgGmodel.CheckH101())
				{
					dlgGmodel.StartPosition = FormStartPosition.CenterParent;
					if (dlgGmodel.ShowDialog() == DialogResult.Cancel)
					{
						return;
					}
				}
			}

			// The reset write uses the same retry and monitor-restart path as the other writes.
			this.requestInverterAccess(new InverterAccessDelegate(writeAlarmReset), true, true);

			// Reset is unchecked after the write, so each click sends one reset.
			this.checkBox_Rst.Checked = false;
		}

		//=========================================================================================
		private void button_FrequencyInstruction_Click(object sender, EventArgs e)
		{
			if (this.ParentForm is MainForm)
			{
				VGX_Dialog.Dialog_GModel dlgGmodel = new VGX_Dialog.Dialog_GModel(this.comboBox_INV_Target.SelectedIndex, this.ParentForm);
				if (dlgGmodel.CheckH101())
				{
					dlgGmodel.StartPosition = FormStartPosition.CenterParent;
					if (dlgGmodel.ShowDialog() == DialogResult.Cancel)
					{
						return;
					}
				}
			}

			// A value past the up-down's digit range is rejected with a warning before any
			// inverter access.
			if (upDown_FrequencyInstruction.IsRangeover)
			{
				//==> 桁超えした場合は書込みを終了
				Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_TrialRun_FrequencyRangeover);
				return;
			}

			this.requestInverterAccess(new InverterAccessDelegate(writeFrequencyInstruction), true, true);
		}

		//=========================================================================================
		private void button_InstructionSwitch_Click(object sender, EventArgs e)
		{
			// This handler builds the dialog without checking the parent form type first.
			VGX_Dialog.Dialog_GModel dlgGmodel = new VGX_Dialog.Dialog_GModel(this.comboBox_INV_Target.SelectedIndex, this.ParentForm);
			if (dlgGmodel.CheckH101())
			{
				dlgGmodel.StartPosition = FormStartPosition.CenterParent;
				if (dlgGmodel.ShowDialog() == DialogResult.Cancel)
				{
					return;
				}
			}

			this.requestInverterAccess(new InverterAccessDelegate(writeInstructionSwitch), true, true);
		}

		//=========================================================================================
		private void comboBox_InstructionSwitch_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Each selection change recomputes whether a switch write is pending.
			this.updateInstructionSwitchUIMask();
		}

		//=========================================================================================
		private void comboBox_INV_Target_SelectedIndexChanged(object sender, EventArgs e)
		{
			/* プログラム内で選択位置の設定を行った場合は、スキップ */
			if (this.comboBox_INV_Target.IsSelectedItemChangedByProgram)
			{ return; }
            
			// Selecting the same item again does nothing.
			if (false == this.comboBox_INV_Target.IsSelectedIndexChanged)
			{ return; }

			// On OK, the old trial run ends, the new selection is confirmed, and the info is
			// reread. On Cancel, the previous selection is restored.
			if (Common.dispInfoOKCancel(ALRIRIO.Properties.Resources.InfoMsg_TrialRun_TargetInverterChange) == DialogResult.OK)
			{
				try
				{
					// The update button is disabled during the switch and re-enabled in finally,
					// so overlapping reloads cannot start.
					button_UpdateInverter.Enabled = false;
                    
					/* ==> 試運転の終了処理 */
					requestQuitTrialRun();

					/* ==> 選択位置の更新 */
					comboBox_INV_Target.updateSelectedIndex();
					// The quit above still used the old kyoku, because m_sSelectedKyoku changes
					// only here, after the old inverter has been zeroed.
					m_sSelectedKyoku = comboBox_INV_Target.getSelectedKyoku();

					/* ==> 試運転内容と総合指令切替の再読込を実施 */
					reloadTrialRunInfo();
				}
				catch
				{
					//=====================================================================
					// 何もしない
					//=====================================================================
				}
				finally
				{
					button_UpdateInverter.Enabled = true;
				}
			}
			else
			{
				//==> キャンセルされた場合は選択状態を変更前に
				comboBox_INV_Target.undoSelectedIndex();
			}
		}

		//=========================================================================================
		private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			try
			{
				// Results from a cancelled scan, or any scan after the quit flag was set, are
				// dropped, so nothing late touches the UI or restarts the timer.
				if (e.Cancelled || m_bQuitTrialRun)
				{
					return;
				}

				// A result that is null or of another type is skipped, but the restart timer below
				// still runs.
				TrialRunMonitorData oMonData = e.Result as TrialRunMonitorData;
				if (oMonData != null)
				{
					showMonitorData(oMonData);
				}

				//==> 次回モニタの再起動タイマを開始（停止要求中の完了では開始しない）
				if (!backgroundWorker.CancellationPending)
				{
					// The restart timer fires once per interval after each completion, so scans
					// are spaced by the timer interval rather than run back to back.
					timer_MonitorRestart.Start();
				}
			}
			catch { }
		}

		//=========================================================================================
		private void timer_MonitorRestart_Tick(object sender, EventArgs e)
		{
			/* 試運転の終了処理を行っていないことを前提に、モニタ再起動処理 */
			if (!m_bQuitTrialRun) { startMonitor(false); }
		}

		//=========================================================================================
		private void button_UpdateInverter_Click(object sender, EventArgs e)
		{
			try
			{
				// The button is disabled during the reload and re-enabled in finally. Exceptions
				// from either reload are swallowed.
				button_UpdateInverter.Enabled = false;
		
				//==> 局のリストの作成、インバータの履歴を参照して、選択位置を更新します。
				reloadTargetInverter();

				//==> 試運転内容と総合指令切替の再読込を実施
				reloadTrialRunInfo();
			}
			catch { }
			finally
			{
				// Re-enabling here keeps the button usable after a failed reload.
				button_UpdateInverter.Enabled = true;
			}
		}

		#endregion

		//=========================================================================================
		#region コンポーネント デザイナで生成されたコード

		private System.ComponentModel.IContainer components = null;
		private TrialRunDriveCheckBox checkBox_Fwd;
		private TrialRunDriveCheckBox checkBox_Rev;
		private InstructionSwitchComboBox comboBox_InstructionSwitch;
		private System.Windows.Forms.ToolTip toolTip;
		private TrialRunUpdateButton button_FrequencyInstruction;
		private TrialRunDriveCheckBox checkBox_Stp;
		private TrialRunDriveCheckBox checkBox_Rst;
		private FrequencyInstructionUpDown upDown_FrequencyInstruction;
		private TrialRunUpdateButton button_InstructionSwitch;
		private INVTargetComboBox comboBox_INV_Target;
		private System.Windows.Forms.Button button_UpdateInverter;
		/// <summary>
		/// The worker runs each monitor scan off the UI thread. Its RunWorkerCompleted handler
		/// feeds showMonitorData.
		/// </summary>
		private TrialRunMonitorWorker backgroundWorker;
		/// <summary>
		/// The timer restarts the worker after each completed scan. Its 1000 ms interval is set in
		/// InitializeComponent.
		/// </summary>
		private System.Windows.Forms.Timer timer_MonitorRestart;

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
		protected override void Dispose(bool disposing)
		{
			// Disposing the container also disposes the tool tip and timer, which were created
			// with it.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates the child controls and connects their Click, SelectedIndexChanged,
		/// RunWorkerCompleted and Tick events to the handlers above. It also sets the restart timer
		/// interval that spaces the monitor scans.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TrialRunMainControl));
			this.checkBox_Fwd = new TrialRunDriveCheckBox();
			this.checkBox_Rev = new TrialRunDriveCheckBox();
			this.comboBox_InstructionSwitch = new InstructionSwitchComboBox();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.upDown_FrequencyInstruction = new FrequencyInstructionUpDown();
			this.comboBox_INV_Target = new INVTargetComboBox();
			this.button_UpdateInverter = new System.Windows.Forms.Button();
			this.button_FrequencyInstruction = new TrialRunUpdateButton();
			this.button_InstructionSwitch = new TrialRunUpdateButton();
			this.checkBox_Stp = new TrialRunDriveCheckBox();
			this.checkBox_Rst = new TrialRunDriveCheckBox();
			this.backgroundWorker = new TrialRunMonitorWorker();
			this.timer_MonitorRestart = new System.Windows.Forms.Timer(this.components);
			((System.ComponentModel.ISupportInitialize)(this.upDown_FrequencyInstruction)).BeginInit();
			this.SuspendLayout();
			// 
			// checkBox_Fwd
			// 
			resources.ApplyResources(this.checkBox_Fwd, "checkBox_Fwd");
			this.checkBox_Fwd.BackColor = System.Drawing.Color.Green;
			this.checkBox_Fwd.CheckedBackColor = System.Drawing.Color.FromArgb(0, 240, 0);
			this.checkBox_Fwd.CheckedBoldFont = true;
			this.checkBox_Fwd.CheckedForeColor = System.Drawing.Color.White;
			this.checkBox_Fwd.DisabledBackColor = System.Drawing.Color.FromArgb(0, 90, 0);
			this.checkBox_Fwd.DisabledCheckedBackColor = System.Drawing.Color.FromArgb(0, 190, 0);
			this.checkBox_Fwd.ForeColor = System.Drawing.Color.Gainsboro;
			this.checkBox_Fwd.InstructionName = "FWD";
			this.checkBox_Fwd.Name = "checkBox_Fwd";
			this.checkBox_Fwd.NormalBackColor = System.Drawing.Color.FromArgb(0, 140, 0);
			this.checkBox_Fwd.NormalForeColor = System.Drawing.Color.Gainsboro;
			this.checkBox_Fwd.Tag = "";
			this.checkBox_Fwd.UseVisualStyleBackColor = false;
			this.checkBox_Fwd.Click += new System.EventHandler(this.checkBox_Drive_Click);
			// 
			// checkBox_Rev
			// 
			resources.ApplyResources(this.checkBox_Rev, "checkBox_Rev");
			this.checkBox_Rev.BackColor = System.Drawing.Color.Green;
			this.checkBox_Rev.CheckedBackColor = System.Drawing.Color.FromArgb(0, 240, 0);
			this.checkBox_Rev.CheckedBoldFont = true;
			this.checkBox_Rev.CheckedForeColor = System.Drawing.Color.White;
			this.checkBox_Rev.DisabledBackColor = System.Drawing.Color.FromArgb(0, 90, 0);
			this.checkBox_Rev.DisabledCheckedBackColor = System.Drawing.Color.FromArgb(0, 190, 0);
			this.checkBox_Rev.ForeColor = System.Drawing.Color.Gainsboro;
			this.checkBox_Rev.InstructionName = "REV";
			this.checkBox_Rev.Name = "checkBox_Rev";
			this.checkBox_Rev.NormalBackColor = System.Drawing.Color.FromArgb(0, 140, 0);
			this.checkBox_Rev.NormalForeColor = System.Drawing.Color.Gainsboro;
			this.checkBox_Rev.Tag = "";
			this.checkBox_Rev.UseVisualStyleBackColor = false;
			this.checkBox_Rev.Click += new System.EventHandler(this.checkBox_Drive_Click);
			// 
			// comboBox_InstructionSwitch
			// 
			this.comboBox_InstructionSwitch.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_InstructionSwitch.FormattingEnabled = true;
			resources.ApplyResources(this.comboBox_InstructionSwitch, "comboBox_InstructionSwitch");
			this.comboBox_InstructionSwitch.Name = "comboBox_InstructionSwitch";
			this.comboBox_InstructionSwitch.TargetFunction = null;
			this.toolTip.SetToolTip(this.comboBox_InstructionSwitch, resources.GetString("comboBox_InstructionSwitch.ToolTip"));
			this.comboBox_InstructionSwitch.SelectedIndexChanged += new System.EventHandler(this.comboBox_InstructionSwitch_SelectedIndexChanged);
			// 
			// upDown_FrequencyInstruction
			// 
			this.upDown_FrequencyInstruction.Increment = new decimal(new int[] { 1, 0, 0, 0 });
			resources.ApplyResources(this.upDown_FrequencyInstruction, "upDown_FrequencyInstruction");
			this.upDown_FrequencyInstruction.Maximum = new decimal(new int[] { -1, -1, -1, 0 });
			this.upDown_FrequencyInstruction.Minimum = new decimal(new int[] { -1, -1, -1, -2147483648 });
			this.upDown_FrequencyInstruction.Name = "upDown_FrequencyInstruction";
			this.toolTip.SetToolTip(this.upDown_FrequencyInstruction, resources.GetString("upDown_FrequencyInstruction.ToolTip"));
			this.upDown_FrequencyInstruction.UpDownMaximum = new decimal(new int[] { -1, -1, -1, 0 });
			this.upDown_FrequencyInstruction.UpDownMinimum = new decimal(new int[] { -1, -1, -1, -2147483648 });
			// 
			// comboBox_INV_Target
			// 
			this.comboBox_INV_Target.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_INV_Target.FormattingEnabled = true;
			resources.ApplyResources(this.comboBox_INV_Target, "comboBox_INV_Target");
			this.comboBox_INV_Target.Name = "comboBox_INV_Target";
			this.toolTip.SetToolTip(this.comboBox_INV_Target, resources.GetString("comboBox_INV_Target.ToolTip"));
			this.comboBox_INV_Target.SelectedIndexChanged += new System.EventHandler(this.comboBox_INV_Target_SelectedIndexChanged);
			// 
			// button_UpdateInverter
			// 
			this.button_UpdateInverter.FlatAppearance.BorderSize = 0;
			resources.ApplyResources(this.button_UpdateInverter, "button_UpdateInverter");
			this.button_UpdateInverter.Name = "button_UpdateInverter";
			this.toolTip.SetToolTip(this.button_UpdateInverter, resources.GetString("button_UpdateInverter.ToolTip"));
			this.button_UpdateInverter.UseVisualStyleBackColor = true;
			this.button_UpdateInverter.Click += new System.EventHandler(this.button_UpdateInverter_Click);
			// 
			// button_FrequencyInstruction
			// 
			this.button_FrequencyInstruction.ForeColor = System.Drawing.Color.Black;
			this.button_FrequencyInstruction.HighlightForeColor = System.Drawing.Color.Blue;
			this.button_FrequencyInstruction.IsHighlight = false;
			resources.ApplyResources(this.button_FrequencyInstruction, "button_FrequencyInstruction");
			this.button_FrequencyInstruction.Name = "button_FrequencyInstruction";
			this.button_FrequencyInstruction.NormalForeColor = System.Drawing.Color.Black;
			this.toolTip.SetToolTip(this.button_FrequencyInstruction, resources.GetString("button_FrequencyInstruction.ToolTip"));
			this.button_FrequencyInstruction.UseVisualStyleBackColor = true;
			this.button_FrequencyInstruction.Click += new System.EventHandler(this.button_FrequencyInstruction_Click);
			// 
			// button_InstructionSwitch
			// 
			this.button_InstructionSwitch.ForeColor = System.Drawing.Color.Black;
			this.button_InstructionSwitch.HighlightForeColor = System.Drawing.Color.Blue;
			this.button_InstructionSwitch.IsHighlight = false;
			resources.ApplyResources(this.button_InstructionSwitch, "button_InstructionSwitch");
			this.button_InstructionSwitch.Name = "button_InstructionSwitch";
			this.button_InstructionSwitch.NormalForeColor = System.Drawing.Color.Black;
			this.toolTip.SetToolTip(this.button_InstructionSwitch, resources.GetString("button_InstructionSwitch.ToolTip"));
			this.button_InstructionSwitch.UseVisualStyleBackColor = true;
			this.button_InstructionSwitch.Click += new System.EventHandler(this.button_InstructionSwitch_Click);
			// 
			// checkBox_Stp
			// 
			resources.ApplyResources(this.checkBox_Stp, "checkBox_Stp");
			this.checkBox_Stp.BackColor = System.Drawing.Color.Red;
			this.checkBox_Stp.CheckedBackColor = System.Drawing.Color.Empty;
			this.checkBox_Stp.CheckedBoldFont = false;
			this.checkBox_Stp.CheckedForeColor = System.Drawing.Color.Empty;
			this.checkBox_Stp.DisabledBackColor = System.Drawing.Color.Brown;
			this.checkBox_Stp.DisabledCheckedBackColor = System.Drawing.Color.Empty;
			this.checkBox_Stp.ForeColor = System.Drawing.Color.White;
			this.checkBox_Stp.InstructionName = "STOP";
			this.checkBox_Stp.Name = "checkBox_Stp";
			this.checkBox_Stp.NormalBackColor = System.Drawing.Color.Red;
			this.checkBox_Stp.NormalForeColor = System.Drawing.Color.White;
			this.checkBox_Stp.Tag = "";
			this.checkBox_Stp.UseVisualStyleBackColor = false;
			this.checkBox_Stp.Click += new System.EventHandler(this.checkBox_Stp_Click);
			// 
			// checkBox_Rst
			// 
			resources.ApplyResources(this.checkBox_Rst, "checkBox_Rst");
			this.checkBox_Rst.BackColor = System.Drawing.Color.CornflowerBlue;
			this.checkBox_Rst.CheckedBackColor = System.Drawing.Color.Empty;
			this.checkBox_Rst.CheckedBoldFont = false;
			this.checkBox_Rst.CheckedForeColor = System.Drawing.Color.Empty;
			this.checkBox_Rst.DisabledBackColor = System.Drawing.Color.RoyalBlue;
			this.checkBox_Rst.DisabledCheckedBackColor = System.Drawing.Color.Empty;
			this.checkBox_Rst.ForeColor = System.Drawing.Color.White;
			this.checkBox_Rst.InstructionName = "RESET";
			this.checkBox_Rst.Name = "checkBox_Rst";
			this.checkBox_Rst.NormalBackColor = System.Drawing.Color.CornflowerBlue;
			this.checkBox_Rst.NormalForeColor = System.Drawing.Color.White;
			this.checkBox_Rst.UseVisualStyleBackColor = false;
			this.checkBox_Rst.Click += new System.EventHandler(this.checkBox_Rst_Click);
			// 
			// backgroundWorker
			// 
			this.backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker_RunWorkerCompleted);
			// 
			// timer_MonitorRestart
			// 
			this.timer_MonitorRestart.Interval = 1000;
			this.timer_MonitorRestart.Tick += new System.EventHandler(this.timer_MonitorRestart_Tick);
			// 
			// TrialRunMainControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.comboBox_INV_Target);
			this.Controls.Add(this.upDown_FrequencyInstruction);
			this.Controls.Add(this.button_UpdateInverter);
			this.Controls.Add(this.button_InstructionSwitch);
			this.Controls.Add(this.button_FrequencyInstruction);
			this.Controls.Add(this.comboBox_InstructionSwitch);
			this.Controls.Add(this.checkBox_Rst);
			this.Controls.Add(this.checkBox_Stp);
			this.Controls.Add(this.checkBox_Rev);
			this.Controls.Add(this.checkBox_Fwd);
			this.Name = "TrialRunMainControl";
			((System.ComponentModel.ISupportInitialize)(this.upDown_FrequencyInstruction)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

		//////////////////////////////////////////////////////////////////////////////////////////
	}

	/// <summary>
	/// Gives its TrialRunFuncCode base the entry key "Monitor" through IniEntryFuncNo, and adds
	/// nothing else.
	/// </summary>
	public class TrialRunMonitor : TrialRunFuncCode
	{
		///////////////////////////////////////////////////////////////////////////////////////////
		protected override string IniEntryFuncNo
		{
			// A fixed key, so every instance uses the same entry.
			get { return "Monitor"; }
		}

		//=====================================================================================
		public TrialRunMonitor()
		{
		}
	}
}
