/*
 * Builds and refreshes the function-code window for one inverter. InitForm creates the code
 * collection in one of three modes: fresh initialisation, reading a compressed save file, or
 * updating from the connected inverter. It then rebuilds the logical tree, grid, tabs and
 * alarm-code file. CsvImport reloads the same collection from a file and repeats the rebuild
 * steps. Closing runs FuncCodeForm_FormClosing, then FuncCodeForm_Close and its save dialogs, and
 * ends communication only when the close goes ahead. Grid refresh runs
 * UpdateDataGridViewRowsCount, then UpdateAllFuncCodeDataGridView, then
 * UpdateFuncCodeDataGridViewRow, all reading funcCodeCollection, which each load path replaces or
 * refills.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;




namespace ALRIRIO
{
	/// <summary>
	/// ファンクションコード入力ウインドウの実装クラスです。
	/// </summary>
	public partial class FuncCodeForm : Form
	{
		/// <summary>
		/// Loads the function-code data for mode initFlg (0 init, 1 read, 2 update) and builds the
		/// window. Returns 0 on success, -1 if the collection cannot be created, the init or read
		/// result code, ERROR_NODISPLAY when the protect password cannot be read, 6 when the model
		/// cannot be resolved, or the update preparation result. Any other initFlg skips data
		/// loading and only runs the shared build steps on the new empty collection.
		/// </summary>
		public int InitForm(
				// 0:初期化, 1:読込み, 2:更新
				byte initFlg,
				bool bCustomizableOnly
				)
		{
			// Result of the mode-specific load step; any non-zero value ends InitForm early with
			// that value.
			int ret = 0;

			byte[] openFilePath = new byte[CONVERSION_BUFFER_SIZE];

			// openFilePathは、空文字であることは確定なので、保存時に文字列作成に使用する先頭に "="(イコール) を埋め込んでおく
			openFilePath[0] = (byte)'=';

			// The previous cursor is put back at the end and on the early exits of the init, read
			// and update branches.
			Cursor oldCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;


			//* ファンクションコードCollectionの作成
			try
			{
				// A new collection replaces any earlier one on every call. A construction
				// exception is reported as a memory warning, and the method returns -1 before any
				// event is attached.
				funcCodeCollection = new WrapFuncCodeCollection();
			}
			catch(Exception)
			{
				Common.dispWarning(Properties.Resources.WarnMsg_FuncMemError);
				return -1;
			}

			// イベント登録
			this.SetDataGridViewEvent();
			// Grid and tab handlers are attached before any rows or tabs are built, so they are
			// already in place for the build steps below.
			this.SetTubEvent();

			//フォームのタイトルをセット
			this.Text = FormTitle;

			//インバータのリストを更新
			UpdateTargetInverterList();

			//OSバージョンチェックフラグ代入
			nInitState = initFlg;

			//表示機能制限　　0:非表示 : 1:表示
			m_nCustomizableOnly = (bCustomizableOnly == true) ? 1 : 0;

			// nInitState holds the mode while loading and is set back to -1 on every failure exit
			// of the three branches and after the shared build.
			switch (initFlg)
			{
			case 0:     // 0:初期化
						// ファンクション情報  初期化
						//インバータのファンクションコード構造体をリセット
				ret = funcCodeCollection.init(
								FileNamePath, nKisyu, nInitSetVal,
								nVolt, nCapa, m_nCustomizableOnly);

				// Called before the init result is checked, so the creation error list is
				// processed even when init fails.
				dispErrorCreateList();

				if(ret != 0)
				{
					Cursor.Current = oldCursor;
					nInitState = -1;
					return ret;
				}

				// プロテクト設定用のパスワードを読み込んでおく
				int addr;   // ダミー
				int pw;
				// Only the password is needed here; the address from the out parameter is
				// discarded. Failure returns ERROR_NODISPLAY.
				if(!getPWMemProtect(out addr, out pw))
				{
					Cursor.Current = oldCursor;
					nInitState = -1;
					return ERROR_NODISPLAY;
				}

				//データグリッドビューに初期化時に作成したデータをセット
				Init_FuncCodeDataGridView();

				//ユーザロジカルツリーに表示するノード名登録（表示するとき、無いときはデフォルト名を設定する）
				Set_UserDefineName();

				break;
			// The temporary name is the current file time plus ".tmp" in the folder of
			// saveFilePath, so it sits beside the source file. readFromFile receives both the
			// original path and the decompressed copy.
			case 1:     // 1:読込み
						// ファイルを解凍して一時ファイルに保存する
				string tempPath = Path.Combine(Path.GetDirectoryName(saveFilePath), DateTime.Now.ToFileTime() + ".tmp");
				Common.DecompressionFile(saveFilePath, tempPath);

				//ファンクション情報  読込み
				ret = funcCodeCollection.readFromFile(
						saveFilePath, NAmpNo, tempPath, m_nCustomizableOnly);
				// The decompressed copy is deleted as soon as readFromFile returns, whatever its
				// result.
				File.Delete(tempPath);
				// FileNamePath is taken from the collection before ret is checked, so it changes
				// even when the read fails.
				FileNamePath = funcCodeCollection.getFilePath();

				if(ret != 0)
				{
					Cursor.Current = oldCursor;
					nInitState = -1;
					return ret;
				}

				//ファイルとDSPの名前が違う場合は警告を出す
				if(FileNamePath != Path.GetFileName(funcCodeCollection.getOpenDspFile()))
				{ 
					Common.dispWarning(
						Properties.Resources.WarnMsg_Definefile1 +
						Path.GetFileName(funcCodeCollection.getOpenDspFile()) +
						Properties.Resources.WarnMsg_Definefile2);
				}

				dispFileReadError(false);

				FIT_Label_FileNameData = funcCodeCollection.getSaveFilePath();

				#region 状態点表示

				// Both labels get the same path. Only the save label is wrapped below, while the
				// width test uses the current-file label.
				FIT_Label_NowFileData = funcCodeCollection.getFilePath();
				FIT_Label_SaveFileData = funcCodeCollection.getFilePath();

				//状況点の文字列が長すぎるときは文字列を折り返してやる
				if(FIT_label_NowFileData.Width > FIT_groupBox_Property.Width && FIT_Label_SaveFileData.Length >= 50)
				{
					// Wraps at fixed 25-character steps: a 60-character path becomes 0-24, 25-49
					// and 50-59. Paths shorter than 50 characters are left unwrapped.
					FIT_Label_SaveFileData = FIT_Label_SaveFileData.Substring(0, 25) + System.Environment.NewLine + FIT_Label_SaveFileData.Substring(25, 25) + System.Environment.NewLine + FIT_Label_SaveFileData.Substring(50);
				}

				#endregion

				#region テキストボックス表示

				FIT_richTextBox_Comment.Text = funcCodeCollection.getComment();

				#endregion

				// The grid and the user node tree are built from the freshly read data before the
				// model index is resolved.
				CreateFuncCodeDataGridView();

				Init_LET_TreeView_UserNode();

				//機種インデックスを更新
				try
				{
					// An exception from either the model lookup or UpdateFileInfo returns 6 with
					// the cursor restored.
					NKisyu = API.ToModelIndex(funcCodeCollection.getModelCode());
					UpdateFileInfo();
				}
				catch(Exception)
				{
					Cursor.Current = oldCursor;
					nInitState = -1;
					return 6;
				}
				break;
			// Update mode takes the model from the inverter selected by NAmpNo. A failure there,
			// or in mapping its model code to an index, returns 6.
			case 2:     // 2:更新
						//機種インデックスを更新
				try
				{
					funcCodeCollection.SetModelFromInverter(NAmpNo);
				}
				catch
				{
					Cursor.Current = oldCursor;
					nInitState = -1;
					return 6;
				}
				try
				{
					NKisyu = API.ToModelIndex(funcCodeCollection.getModelCode());
				}
				catch(Exception)
				{
					Cursor.Current = oldCursor;
					nInitState = -1;
					return 6;
				}

				// The region value must be set on the collection before
				// InverterReading_Init_Preparation reads from the inverter.
				funcCodeCollection.setRegion(NInitSetVal);

				// A non-zero preparation result skips grid creation and returns that value after
				// nInitState is reset.
				ret = InverterReading_Init_Preparation();

				//更新に使用した名前をファイル名としてリストの横に表示
				FileNamePath = funcCodeCollection.getFilePath();

				//ファンクションコードDataGridViewをセット
				if(ret == 0)
				{
					CreateFuncCodeDataGridView();
				}
				else
				{
					nInitState = -1;
					return ret;
				}

				//ユーザロジカルツリーに表示するノード名登録（表示するとき、無いときはデフォルト名を設定する）
				Set_UserDefineName();


				#region 状態点更新処理

				FIT_Label_NowFileData = funcCodeCollection.getFilePath();
				FIT_Label_SaveFileData = funcCodeCollection.getFilePath();

				//状況点の文字列が長すぎるときは文字列を折り返してやる
				if(FIT_label_NowFileData.Width > FIT_groupBox_Property.Width && FIT_Label_SaveFileData.Length >= 50)
				{
					// Same 25-character wrapping as the read case; paths shorter than 50
					// characters are left unwrapped.
					FIT_Label_SaveFileData = FIT_Label_SaveFileData.Substring(0, 25) + System.Environment.NewLine + FIT_Label_SaveFileData.Substring(25, 25) + System.Environment.NewLine + FIT_Label_SaveFileData.Substring(50);
				}

				#endregion

				#region テキストボックス表示

				FIT_richTextBox_Comment.Text = funcCodeCollection.getComment();

				#endregion

				break;
			// An unknown mode loads nothing, and the shared steps below run on the empty
			// collection created above.
			default:
				break;
			}

			//DataGridViewの表示用の設定
			LET_DataGridView_Columns_DispInit();

			//DataGridViewのコントロール印刷用初期化処理
			LET_DataGridView_Print_Init();

			//一般・概略を使用したロジカルツリー作成とグループコードの文字列取得
			LET_MakeTree_GroupNode();

			//一般・概略のコメントを含めたロジカルツリー作成
			LET_MakeTree_CommNode();

			//初期の選択箇所をセット
			LET_treeView_FuncCode.SelectedNode = LET_treeView_FuncCode.Nodes[0];

			//ロジカルツリーにフォーカス
			LET_treeView_FuncCode.Focus();

			// The tree is expanded after the root node is selected and focused, so the whole tree
			// is visible on open.
			LET_treeView_FuncCode.ExpandAll();

			//すべて一覧リストにデータを格納
			FilterAllList();

			//データグリッドビューの初期化
			Init_LET_TreeView();

			//セクション17用アラームコードファイル
			m_AlarmCodeXML = new Class.AlarmCodeXml();
			// The alarm-code file is chosen from the model the inverter reports.
			// comboBox_INV_SelectedValueChanged picks it again whenever the inverter selection
			// changes.
			m_AlarmCodeXML.SetKisyuAlarmFile(PrdAdaptor.GetKisyuFromInverter());

			//インバータのコンボボックスが切り替わったのを判断して動作するイベントを登録
			//切替え時にアラームコードファイルを切り替えるため追加
			comboBox_INV.SelectedValueChanged += comboBox_INV_SelectedValueChanged;

			//DataGridViewのヘッダー初期表示設定
			LET_Init_DataGridView_Header();

			//TPが繋がっていた場合書込みを行えないようにする
			if (TouchPanel_Connect_Check() == 1)
			{
				LET_button_Init.Enabled = false;
			}

			// This handler is attached only now, after the initial inverter selection, so later
			// user changes alone trigger it.
			comboBox_INV.SelectedIndexChanged += new EventHandler(comboBox_INV_SelectedIndexChanged);

			//表示されている最初のセルを選択する
			for (int i = 0; i < LET_dataGridView.Rows.Count; i++)
			{
				if(LET_dataGridView.Rows[i].Cells[0] != null)
				{
					if(LET_dataGridView.Rows[i].Cells[0].Visible == true)
					{
						LET_dataGridView.CurrentCell = LET_dataGridView.Rows[i].Cells[0];
						break;
					}
				}
			}

			// -1 marks initialisation as finished.
			nInitState = -1;


			//周速表示パラメータで循環では使用しないタブページを消去
			if (m_nCustomizableOnly == 1)
			{
				FuncCode_tabControl.TabPages.Remove(
					ATT_tabPage );			//止め方/運転指令（共通カスタム機能）

				FuncCode_tabControl.TabPages.Remove(
					SPD_tabPage);			//速度指令（共通カスタム機能）
			}
			else
			{
				// The INI path comes from the model index stored in nKisyu during loading, so it
				// reflects the model resolved above.
				CIniReadCustom cIniSystemInf = new
					CIniReadCustom(Common.GetKisyuIniPath(API.ToKisyuApply(this.nKisyu)));
				if(cIniSystemInf.GetIniInt(KISYUINI_SECTION_SYSTEMINF,
									KISYUINI_KEY_UNITCHANGE_INVERTER, 0) == 0
				|| cIniSystemInf.GetIniInt(KISYUINI_SECTION_SYSTEMINF,
									KISYUINI_KEY_DISPLAY_SPEEDCHANGE, 0) == 0)
				{
					FuncCode_tabControl.TabPages.Remove(SPD_tabPage);//速度指令（カスタム機能）
				}
				FuncCode_tabControl.TabPages.Remove(ATT_tabPage);//止め方/運転指令（カスタム機能）
			}

			Cursor.Current = oldCursor;

			return 0;
		}

		#region CSVファイルInport

		/// <summary>
		/// Imports function codes from saveFilePath in two passes, a header check and then the full
		/// import. On success it rebuilds the window the same way InitForm does. Returns 0 on
		/// success and -1 on any rejection or failure.
		/// </summary>
		public int CsvImport()
		{
			int ret = 0;

			Cursor oldCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
			//*----------------------------------*
			WrapFuncCodeCollection tmpSave = funcCodeCollection;

			// Collects one warning line per header mismatch bit to show in a single dialog.
			string wnrxHeader = "";

			//バックアップ作成
			//ヘッダ部分の読込み
			ret = funcCodeCollection.importFromFile(saveFilePath, 0, 1);

			// A positive header result is a bit mask of mismatches. For example, 5 (bits 0 and 2)
			// adds the model and DSP-version warnings, and the user may still accept the import. A
			// negative result aborts at once.
			if(ret > 0)
			{
				if((ret & 1) != 0)     // bit0:機種
				{
					wnrxHeader += Properties.Resources.WarnMsg_ReadHeaderModel;
					wnrxHeader += "\n";
				}
				if((ret & 2) != 0)     // bit1:容量
				{
					wnrxHeader += Properties.Resources.WarnMsg_ReadHeaderCapa;
					wnrxHeader += "\n";
				}
				if((ret & 4) != 0)     // bit2:DSP認識文字
				{
					wnrxHeader += Properties.Resources.WarnMsg_ReadHeaderVersion;
					wnrxHeader += "\n";
				}
				if((ret & 8) != 0)     // bit3:入力電圧
				{
					wnrxHeader += Properties.Resources.WarnMsg_ReadHeaderVolt;
					wnrxHeader += "\n";
				}

				WarningDialog_ImportRead wdir = new WarningDialog_ImportRead(wnrxHeader);
				// Any answer other than OK cancels the import before the full read starts.
				if(wdir.ShowDialog() != DialogResult.OK)
				{
					funcCodeCollection = tmpSave;
					Cursor.Current = oldCursor;
					return -1;
				}

			}
			else if(ret < 0)
			{
				funcCodeCollection = tmpSave;
				Cursor.Current = oldCursor;

				return -1;
			}

			// The not-found list is cleared first so the dialog below lists only codes missing
			// from this import.
			funcCodeCollection.initNotFoundFunc();

			// Full import using the current secret-decode state. Any non-zero result returns -1
			// without touching the display.
			ret = funcCodeCollection.importFromFile(saveFilePath, (int)stateSecretDecode, 0);

			if(ret != 0)
			{
				//メモリ不足等なのでwriteマークは出さずにリターン
				funcCodeCollection = tmpSave;
				Cursor.Current = oldCursor;

				return -1;
			}

			#region 表示用オブジェクトに貼り付け

			ErrorDialog_WriteReadErr wrer = new ErrorDialog_WriteReadErr(Properties.Resources.Str_ErrorFileRead);
			// リストに追加
			int ncount = funcCodeCollection.getNotFoundFuncCodeAllSum();
			// Each code in the file that the collection did not recognise is added to the error
			// dialog by index.
			for(int iLoopCnt = 0; iLoopCnt < ncount; iLoopCnt++)
			{
				wrer.setNotFoundFuncCode(funcCodeCollection.getNotFoundFuncNo(iLoopCnt),
				funcCodeCollection.getNotFoundFuncName(iLoopCnt));
			}
			// The dialog is shown only when it holds entries; otherwise it is disposed without
			// being displayed.
			if(wrer.WriteReadErr_count() > 0)
				wrer.ShowDialog();
			else
				wrer.Dispose();

			dispFileReadError(false);

			FIT_richTextBox_Comment.Text = funcCodeCollection.getComment();

			CreateFuncCodeDataGridView();

			Init_LET_TreeView_UserNode();

			#endregion 表示用オブジェクトに貼り付け

			// アイテムの表示設定
			LET_DataGridView_Columns_DispInit();

			//DataGridViewのコントロール印刷用初期化処理
			LET_DataGridView_Print_Init();

			//一般・概略を使用したロジカルツリー作成とグループコードの文字列取得
			LET_MakeTree_GroupNode();

			//一般・概略のコメントを含めたロジカルツリー作成
			LET_MakeTree_CommNode();

			//初期の選択箇所をセット
			LET_treeView_FuncCode.SelectedNode = LET_treeView_FuncCode.Nodes[0];

			//ロジカルツリーにフォーカス
			LET_treeView_FuncCode.Focus();

			LET_treeView_FuncCode.ExpandAll();

			//すべて一覧リストにデータを格納
			FilterAllList();

			//DataGridViewのヘッダー初期表示設定
			LET_Init_DataGridView_Header();

			//表示されている最初のセルを選択する
			for (int i = 0; i < LET_dataGridView.Rows.Count; i++)
			{
				if (LET_dataGridView.Rows[i].Cells[0] != null)
				{
					if (LET_dataGridView.Rows[i].Cells[0].Visible == true)
					{
						LET_dataGridView.CurrentCell = LET_dataGridView.Rows[i].Cells[0];
						break;
					}
				}
			}

			Cursor.Current = oldCursor;

			return 0;
		}

		#endregion CSVファイルInport

		/// <summary>
		/// インバータのリストを更新し、現在接続しているインバータを選択状態にする
		/// </summary>
		public void UpdateTargetInverterList()
		{
			// インバータとの接続状態によっては例外がスローされる場合がある

			try
			{
				// Items are appended to what the combo box already holds. An exception while
				// listing inverters shows a warning and returns without changing the selection.
				comboBox_INV.Items.AddRange((object[])API.GetConnectionInverterList());
			}
			catch
			{
				Common.dispWarning(Properties.Resources.WarnMsg_TargetInverterNotFound);
				return;
			}

			//範囲外の場合は0番目を選択
			if (nAmpNo >= comboBox_INV.Items.Count)
			{
				nAmpNo = 0;
			}

			comboBox_INV.SelectedIndex = nAmpNo;
		}

		/// <summary>
		/// TGコンボボックスの選択が変更され時に呼ばれるイベントハンドラ
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void comboBox_INV_SelectedValueChanged(object sender, System.EventArgs e)
		{
			// Stores the newly selected index as the target amplifier number.
			NAmpNo = comboBox_INV.SelectedIndex;

			// m_AlarmCodeXML is created only near the end of InitForm, so the alarm file is
			// switched only after that point.
			if (m_AlarmCodeXML != null)
			{
				m_AlarmCodeXML.SetKisyuAlarmFile(PrdAdaptor.GetKisyuFromInverter());
			}
		}

		/// <summary>
		/// Switches the API target to the inverter chosen in the sending combo box.
		/// </summary>
		private void ChangeTargetInverter(object sender, EventArgs e)
		{
			ComboBox target = sender as ComboBox;

			try
			{
				API.ChangeTargetInverter(target.SelectedIndex);
				// NAmpNo changes only after the API accepts the new target. A failure shows a
				// warning and keeps the old number.
				NAmpNo = target.SelectedIndex;
			}
			catch
			{
				Common.dispWarning(Properties.Resources.InfoMsg_ConnectChangeError);
			}
		}

		/// <summary>
		/// Sets the selection only when the list has entries. The change raises the combo box's
		/// selection events.
		/// </summary>
		private void SetInvNum(int num)
		{
			if (comboBox_INV.Items.Count != 0)
			{
				comboBox_INV.SelectedIndex = num;
			}
		}

		/// <summary>
		///     フォームClose動作。フォームClosing/Closedからコール。
		/// </summary>
		/// <returns>
		///     -1      キャンセル
		///      1      クローズ
		/// </returns>
		private int FuncCodeForm_Close()
		{
			int iRet = 1;

			// モニタ中か確認
			int ret = 0;
			// The touch panel state is passed only to the save dialog.
			ret = TouchPanel_Connect_Check();

			// セキュアファンクションコードが存在していたら、インバータの保存ボタンを押せ！ってダイアログを表示するよ
			if (stateSecretFuncSafe == SECRET_FUNCSAFE_STATE.FUNCSAFE)
			{
				VGX_Dialog.Dialog_FuncSafeSaveConfirmation dlgFuncSafeConfirm
						= new VGX_Dialog.Dialog_FuncSafeSaveConfirmation(this.Text);
				dlgFuncSafeConfirm.StartPosition = FormStartPosition.CenterParent;
				dlgFuncSafeConfirm.ShowDialog();

				// Yes writes the secure codes only if the inverter box is ticked. No asks for
				// OK/Cancel, and Cancel keeps the form open. Any other result, such as the
				// title-bar close, also keeps it open.
				if(dlgFuncSafeConfirm.DialogResult == DialogResult.Yes)
				{
					if (dlgFuncSafeConfirm.CheckBox_Inv)
					{
						funcCodeCollection.FuncSafeEEPROMWrite();
					}
				}
				else if (dlgFuncSafeConfirm.DialogResult == DialogResult.No)
				{
					// Noで、Cancel
					if (Common.dispInfoOKCancel(Properties.Resources.InfoMsg_FuncSafeNoSaveClose) == DialogResult.Cancel)
					{
						iRet = -1;
						return iRet;
					}
				}
				else
				{
					iRet = -1;
					return iRet;
				}

				dlgFuncSafeConfirm.Dispose();
			}

			// DataSetの変更チェック(をラップしたもの)
			bool isQuestionCloseInv = false;
			isQuestionCloseInv = LET_dataGridView_CheckChangeValue();

			// The second stage runs when the grid has values to write or IsSaveFile is set. Each
			// ticks its own checkbox in the dialog.
			if (isQuestionCloseInv || IsSaveFile)
			{
				VGX_Dialog.Dialog_SaveConfirmation dlgSave
						= new VGX_Dialog.Dialog_SaveConfirmation(this.Text, ret, isTraceBackMode, stateSecretFuncSafe);

				dlgSave.CheckBox_Inv = isQuestionCloseInv;
				dlgSave.CheckBox_File = IsSaveFile;
				dlgSave.StartPosition = FormStartPosition.CenterParent;
				dlgSave.ShowDialog();

				if(dlgSave.DialogResult == DialogResult.Yes)
				{
					// A failed inverter write sets -1, but a ticked file save then overwrites
					// iRet. For example, a failed write followed by a successful file save returns
					// 1.
					if((dlgSave.CheckBox_Inv == true) && 
					   (Close_InverterWritingPreparation() != 0))
					{
						iRet = -1;
					}

					if(dlgSave.CheckBox_File == true)
					{
						if (FileSaveToName())
						{
							iRet = 1;
						}
						else
						{
							iRet = -1;
						}
					}
				}
				else if(dlgSave.DialogResult == DialogResult.No)
				{
					// Noで、OKならクローズ
					iRet = (Common.dispInfoOKCancel(Properties.Resources.InfoMsg_NoSaveClose) == DialogResult.OK) ? 1 : -1;
				}
				else
				{
					// ×、Cancel
					iRet = -1;
				}

				dlgSave.Dispose();
			}

			return iRet;
		}

		/// <summary>
		/// MDI-parent and user closes both go through FuncCodeForm_Close. A result of 1 runs the
		/// comment dialog and disposes the form. Anything else cancels the close.
		/// </summary>
		private void FuncCodeForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			switch (e.CloseReason)
			{
			case CloseReason.MdiFormClosing:
				// 囲っているマルチドキュメントウィンドウが閉じられた。
				if(FuncCodeForm_Close() == 1)
				{
					GetCommentDialog(false, true);
					this.Dispose();
				}
				else
				{
					e.Cancel = true;
				}
				break;
			case CloseReason.UserClosing:
				// 閉じるボタン押下
				if(FuncCodeForm_Close() == 1)
				{
					GetCommentDialog(false, true);
					this.Dispose();
				}
				else
				{
					e.Cancel = true;
				}
				break;
			// The other close reasons skip the save prompts and leave e.Cancel as it arrived.
			case CloseReason.None:
				break;
			case CloseReason.WindowsShutDown:
				break;
			case CloseReason.TaskManagerClosing:
				break;
			case CloseReason.FormOwnerClosing:
				break;
			case CloseReason.ApplicationExitCall:
				break;
			}

			// Communication is ended only when the close was not cancelled by the prompts or by an
			// earlier handler.
			if (!e.Cancel)
			{
				PrdAdaptor.EndCommunication(this);
			}
		}

		/// <summary>
		/// Attaches the tab change handler and routes key presses on the tab control to the form's
		/// key handler.
		/// </summary>
		private void SetTubEvent()
		{
			FuncCode_tabControl.SelectedIndexChanged += new EventHandler(FuncCode_tabControl_SelectedIndexChanged);
			FuncCode_tabControl.KeyDown += new KeyEventHandler(FuncCodeForm_KeyDown);
		}

		#region TabPageのテスト

		/// <summary>
		/// Maps the selected tab to a FuncCode_TabType value. Returns -1 when no tab is selected or
		/// the tab is none of the four known pages.
		/// </summary>
		private int GetSelectedTabType()
		{
			int tab_type = -1;

			if (FuncCode_tabControl.SelectedTab != null)
			{
				if (FuncCode_tabControl.SelectedTab == LET_tabPage)
				{
					tab_type = (int)FuncCode_TabType.LogicalTree;
				}
				else if (FuncCode_tabControl.SelectedTab == SPD_tabPage)
				{
					tab_type = (int)FuncCode_TabType.SpeedCommand;
				}
				else if (FuncCode_tabControl.SelectedTab == ATT_tabPage)
				{
					tab_type = (int)FuncCode_TabType.StopMathodOperationCommand;
				}
				else if (FuncCode_tabControl.SelectedTab == FIT_TabPage)
				{
					tab_type = (int)FuncCode_TabType.ParameterInformation;
				}
			}

			return tab_type;
		}


		/// <summary>
		/// Compares the given tab type with the currently selected one through the int overload
		/// below.
		/// </summary>
		private bool IsTabSelected(FuncCode_TabType inCheckTab)
		{
			return IsTabSelected((int)inCheckTab);
		}

		private bool IsTabSelected(int inCheckTabType)
		{
			return (inCheckTabType == GetSelectedTabType());
		}

		#endregion

		/// <summary>
		/// The index switch takes no action. Only selecting SPD_tabPage does work, and it re-runs
		/// the speed-command initialisation each time that tab is chosen.
		/// </summary>
		private void FuncCode_tabControl_SelectedIndexChanged(object sender, EventArgs e)
		{
			switch (FuncCode_tabControl.SelectedIndex)
			{
				case 0:
					break;
				case 1:
					break;
				case 2:
					break;
				default:
					break;
			}

			if (FuncCode_tabControl.SelectedTab == SPD_tabPage)
			{
				SPD_tabPage_Initial();
			}
		}

		/// <summary>
		/// Ticks the function-code toolbar button and menu item on the MDI parent when that parent
		/// is named "MainForm".
		/// </summary>
		private void ParentControlCheckedChange()
		{
			MainForm pMainForm = (MainForm)MdiParent;

			if (pMainForm.Name.ToString() == "MainForm")
			{
				pMainForm.FuncCodeInfo_ToolStripButton.Checked = true;
				pMainForm.FuncCodeInfo_ToolStripMenuItem.Checked = true;
			}
		}

		/// <summary>
		/// Turns a FUNC_CODE_CONTROL_FLAG value into a warning text. Many flags, and any unlisted
		/// value, give an empty string. For the flags that check TouchPanel_Connect_Check, a result
		/// of 1 selects the _TP variant of the message.
		/// </summary>
		public string GetErrorMessage(int nAmpVerfy_Flg)
		{
			string strWarningMsg = "";

			switch (nAmpVerfy_Flg)
			{
				case (int)FUNC_CODE_CONTROL_FLAG.NO_ERROR:	// 0:
					// エラー無し

					break;
				case (int)FUNC_CODE_CONTROL_FLAG.NO_DISPLAY:	// 1:表示しないコード
					// 表示しないコード

					break;
				case (int)FUNC_CODE_CONTROL_FLAG.PASSWORD_LOCKED:	// 4:
					// パスワードロック中

					//モニタ中か確認
					if (TouchPanel_Connect_Check() == 1)
					{
						strWarningMsg = Properties.Resources.WarnMsg_PasswordLocked_TP;
					}
					else
					{
						strWarningMsg = Properties.Resources.WarnMsg_PasswordLocked;
					}

					break;
				case (int)FUNC_CODE_CONTROL_FLAG.NO_DISPLAY_SECURE1:	// 5:
					// 表示しないコード(SecureCode1)

					break;
				case (int)FUNC_CODE_CONTROL_FLAG.NO_DISPLAY_SECURE2:	// 6:
					// 表示しないコード(SecureCode2)

					break;
				case (int)FUNC_CODE_CONTROL_FLAG.UNKNOWN_INVERTER:    // 17:
					// 不明なインバータ

					//モニタ中か確認
					if (TouchPanel_Connect_Check() == 1)
					{
						strWarningMsg = Properties.Resources.WarnMsg_DifferenceVoltageCapacityInverter_TP;
					}
					else
					{
						strWarningMsg = Properties.Resources.WarnMsg_DifferenceVoltageCapacityInverter;
					}

					break;
				case (int)FUNC_CODE_CONTROL_FLAG.DIFFERENCE_AREA:    // 8:
					// エリアの違い

					break;
				case (int)FUNC_CODE_CONTROL_FLAG.DIFFERENCE_CAPACITY:    // 9:
					// 容量の違い

					break;
				case (int)FUNC_CODE_CONTROL_FLAG.DIFFERENCE_VERSION:  // 10:
					// バージョンの違い

					break;
				case (int)FUNC_CODE_CONTROL_FLAG.DIFFERENCE_VOLTAGE:    // 11:
					// 入力電圧の違い

					break;
				case (int)FUNC_CODE_CONTROL_FLAG.ILLEGAL_ACCESS:  // 12:
					//想定外の不正

					break;
				case (int)FUNC_CODE_CONTROL_FLAG.OPENED_FROM_OUTRANGE:    // 13:
					// 標準範囲外の開放

					break;
				case (int)FUNC_CODE_CONTROL_FLAG.MEMORY_LENGTH_OVER:  // 14:
					// メモリ容量オーバー

					break;
				case (int)FUNC_CODE_CONTROL_FLAG.ALL_NG:  // 15:
					// すべて不可

					break;
				case (int)FUNC_CODE_CONTROL_FLAG.RETURN_FUNCCODE:    // 16:
					// ファンクションコードを戻す

					break;
				case (int)FUNC_CODE_CONTROL_FLAG.DIFFERENCE_DSP:  // 18:
					// DSPの違い

					break;
				case (int)FUNC_CODE_CONTROL_FLAG.ENCRYPT_ERROR:   // 19:
					// 暗号化失敗

					break;
				case (int)FUNC_CODE_CONTROL_FLAG.MEMBER_OVER: // 20:
					// 選択可能なメンバ数を超えた

					break;
				case (int)FUNC_CODE_CONTROL_FLAG.TOO_LONG_COOPERATION:    // 21:
					// 言語データ番号の値が長すぎる

					break;
				case (int)FUNC_CODE_CONTROL_FLAG.OPENED_FROM_OUTRANGE_060:    // 22:
					break;
				case (int)FUNC_CODE_CONTROL_FLAG.RETURN_FUNCCODE_060: // 23:
					break;
				case (int)FUNC_CODE_CONTROL_FLAG.UNKNOWN_INVERTER_060:    // 24:
					break;
				case (int)FUNC_CODE_CONTROL_FLAG.RETURN_FUNCCODE_FLAG_060:    // 25:
					break;
				case (int)FUNC_CODE_CONTROL_FLAG.RETURN_FUNCCODE_FLAG:    // 26:
					break;
				case (int)FUNC_CODE_CONTROL_FLAG.TP_ERROR:    // 27:
					// TP_ERROR OSに対応していない
					break;
				case (int)FUNC_CODE_CONTROL_FLAG.LINK_ERROR:  // 28:
					// 通信不良

					strWarningMsg = Properties.Resources.WarnMsg_LinkError;
					break;
				case (int)FUNC_CODE_CONTROL_FLAG.DIFFERENCE_FUNCCODE_ADDRESS: // 29:
					// ファンクションコードアドレスの違い

					//モニタ中か確認
					if (TouchPanel_Connect_Check() == 1)
					{
						strWarningMsg = Properties.Resources.WarnMsg_DifferenceFuncAddress_TP;
					}
					else
					{
						strWarningMsg = Properties.Resources.WarnMsg_DifferenceFuncAddress;
					}

					break;
				case (int)FUNC_CODE_CONTROL_FLAG.NOT_WRITABLE:    // 30:
					// 書込み不可

					//モニタ中か確認
					if (TouchPanel_Connect_Check() == 1)
					{
						strWarningMsg = Properties.Resources.WarnMsg_NotWritable_TP;
					}
					else
					{
						strWarningMsg = Properties.Resources.WarnMsg_NotWritable;
					}

					break;
				case (int)FUNC_CODE_CONTROL_FLAG.RANGE_OVER:  // 31:
					// エラー（範囲内のエラー含む）

					//モニタ中か確認
					if (TouchPanel_Connect_Check() == 1)
					{
						strWarningMsg = Properties.Resources.WarnMsg_RangeOver_TP;
					}
					else
					{
						strWarningMsg = Properties.Resources.WarnMsg_RangeOver;
					}

					break;
				case (int)FUNC_CODE_CONTROL_FLAG.COLLISION_SAME_LINK: // 32:
					// 他のロジックに同一ファンクションが存在した場合

					//モニタ中か確認
					if (TouchPanel_Connect_Check() == 1)
					{
						strWarningMsg = Properties.Resources.WarnMsg_CollisionSameLink_TP;
					}
					else
					{
						strWarningMsg = Properties.Resources.WarnMsg_CollisionSameLink;
					}

					break;
				case (int)FUNC_CODE_CONTROL_FLAG.PASSWORDPROTECTING:    // 33:
					// パスワードプロテクト中

					strWarningMsg = Properties.Resources.WarnMsg_PasswordProtecting;

					break;
				case (int)FUNC_CODE_CONTROL_FLAG.NON_VALID_VALUE_ENTERED: // 34:
					// 処理対象外を検出

					break;
				case (int)FUNC_CODE_CONTROL_FLAG.USER_CANSEL: // 35:
					// ユーザ・キャンセル

					//モニタ中か確認
					if (TouchPanel_Connect_Check() == 1)
					{
						strWarningMsg = Properties.Resources.WarnMsg_User_Cansel_TP;
					}
					else
					{
						strWarningMsg = Properties.Resources.WarnMsg_User_Cansel;
					}

					break;
				case (int)FUNC_CODE_CONTROL_FLAG.COMMUNICATION_BLAKOUT:   // 36:
					// 通信断は中断

					//モニタ中か確認
					if (TouchPanel_Connect_Check() == 1)
					{
						strWarningMsg = Properties.Resources.WarnMsg_Communication_Blakout_TP;
					}
					else
					{
						strWarningMsg = Properties.Resources.WarnMsg_Communication_Blakout;
					}

					break;
				case (int)FUNC_CODE_CONTROL_FLAG.FILE_SYSTEM_ERROR:   // 37:
					// ファイルシステムエラー

					break;
				case (int)FUNC_CODE_CONTROL_FLAG.DIRECTORY_CREAT_ERROR:   // 38:
					// ディレクトリ作製エラー

					break;
				case (int)FUNC_CODE_CONTROL_FLAG.ERROR_SUBCODE_FC:
					// アクセスクラスが異常
					strWarningMsg = Properties.Resources.WarnMsg_ErSubcode_FC;
					break;
				case (int)FUNC_CODE_CONTROL_FLAG.ERROR_SUBCODE_ADR:
					// 全てのファンクション・タグで制御対象外
					strWarningMsg = Properties.Resources.WarnMsg_ErSubcode_Address;
					break;
				case (int)FUNC_CODE_CONTROL_FLAG.ERROR_SUBCODE_DT:
					// データ格納アドレス番号が異常
					strWarningMsg = Properties.Resources.WarnMsg_ErSubcode_Data;
					break;
				case (int)FUNC_CODE_CONTROL_FLAG.ERROR_SUBCODE_NAK:
					// 制御対象外（時限発報中・処理不成立）
					strWarningMsg = Properties.Resources.WarnMsg_ErSubcode_NAK;
					break;
				case (int)FUNC_CODE_CONTROL_FLAG.ERROR_SUBCODE_UNLNOWN:
					// 原因不明（コード0の場合はブロック数が異常）
					strWarningMsg = Properties.Resources.WarnMsg_ErSubcode_UNLNOWN;
					break;
				default:

					break;
			}

			return strWarningMsg;
		}

		///<summary>
		/// すべて一覧リストのグリッドビューの行数とファンクションの数をあわせる
		///</summary>
		private void UpdateDataGridViewRowsCount()
		{
			//すべて一覧()の横列数を調整
			int sizeCount = funcCodeCollection.getSizeAllFuncCode();
			grid_no = sizeCount - 1;
			// Passing "" to the refresh skips only codes whose getCode() is empty, so normally
			// every row is refreshed.
			if(LET_dataGridView.Rows.Count == sizeCount)
			{
				//ユーザロジカルツリーに表示するユーザ定義グループ名を取得
				LET_MakeTree_GroupNode();

				//全てのすべて一覧グリッドビューを更新
				UpdateAllFuncCodeDataGridView("");
			}
			else
			{
				LET_dataGridView.Rows.Clear();

				//全てのすべて一覧グリッドビューを更新
				Init_FuncCodeDataGridView();
			}
		}

		/// <summary>
		/// グリッドビューの内容をリストデータから復元
		/// </summary>
		/// <param name="code"></param>
		private void UpdateAllFuncCodeDataGridView(string code)
		{
			// Painting of the grid and tree is suspended around the loop and resumed after it, so
			// the per-row updates redraw once.
			API.SuspendUpdate(LET_dataGridView);
			API.SuspendUpdate(LET_treeView_FuncCode);

			int sizeCount = funcCodeCollection.getSizeAllFuncCode();
			for (int i = 0; i < sizeCount; i++)
			{
				DataGridViewRow updateRow = LET_dataGridView.Rows[i];
				WrapFuncCode funcCode = funcCodeCollection.getFuncCode(i);

				if (funcCode.getCode() != code)
				{
					// ファンクションコードの属性を元にグリッドビューの内容を更新
					UpdateFuncCodeDataGridViewRow(updateRow, funcCode);

					//値の変更を示す情報の変更
					updateRow.Cells[(int)ColumnType.ChangeFlg].Value = funcCode.getChangeFlg();

					//ソート用の値を表示値で更新
					updateRow.Cells[(int)ColumnType.SortValue].Value = updateRow.Cells[(int)ColumnType.VALUE].Value;

					//非表示ファンクションを除く

					if(isDecodeSecretCode2())
					{
						//機能制限モード2の時は、印刷用グリッドビューに表示されるものを条件とする

						if (((funcCode.getSecret() == 2) || (funcCode.getSecret() == 1) ||
							((funcCode.getDispFlg() == (int)DispFlgType.Display) &&
							(funcCode.getSecret() == 0) &&
							(funcCode.getPWZokuseiFlg() == 0))) == false)
						{
							updateRow.Visible = false;
						}
					}
					else if (isDecodeSecretCode1())
					{
						//機能制限モード1のときは、機能制限モード1で表示されるファンクションコードを条件とする
						if (((funcCode.getSecret() == 1) ||
							((funcCode.getDispFlg() == (int)DispFlgType.Display) &&
							(funcCode.getSecret() == 0) &&
							(funcCode.getPWZokuseiFlg() == 0))) == false)
						{
							updateRow.Visible = false;
						}
					}
					else
					{
						if (((funcCode.getDispFlg() == (int)DispFlgType.Display) &&
							(funcCode.getSecret() == 0) &&
							(funcCode.getPWZokuseiFlg() == 0)) == false)
						{
							updateRow.Visible = false;
						}
					}
				}
			}
			API.ResumeUpdate(LET_dataGridView);
			API.ResumeUpdate(LET_treeView_FuncCode);
		}

		/// <summary>
		/// ファンクションコードの属性に基づいて、グリッドビューの行のセルの値と表示状態などを更新する
		/// </summary>
		/// <param name="row"></param>
		/// <param name="funcCode"></param>
		private void UpdateFuncCodeDataGridViewRow(DataGridViewRow row, WrapFuncCode funcCode)
		{
			row.Cells[(int)ColumnType.Code].Value = funcCode.getCode();
			row.Cells[(int)ColumnType.Name].Value = funcCode.getName();

			string[] list_Contents;

			switch (funcCode.getEditTypeFlg())
			{
				case (int)EditType.ComboBox:
					// コンボボックス

					// セルを借りてくる
					DataGridViewComboBoxCell combo = row.Cells[(int)ColumnType.VALUE] as DataGridViewComboBoxCell;
					combo.DisplayStyle = DataGridViewComboBoxDisplayStyle.ComboBox;

					combo.Items.Clear();					// アイテム削除
					// Each list entry has the form "value:label", as in the example, and entries
					// are separated by commas.
					list_Contents = funcCode.getListContents().Split(',');	// "2:データ反転,1:データ保持"
					{
						int comboMaxWidth = 0;
						// The drop-down width is the widest measured item plus COMBO_VISIBLE_SIZE.
						// COLUMNS_HEADER_WIDTH is used if that maximum stays 0.
						foreach (string dropItem in list_Contents)
						{
							System.Drawing.Size tmpSize = TextRenderer.MeasureText(dropItem, LET_dataGridView.Font);

							int getWidth = tmpSize.Width + COMBO_VISIBLE_SIZE;
							if (comboMaxWidth < getWidth)
							{
								// より幅の大きいものがあったら更新
								comboMaxWidth = getWidth;
							}

							combo.Items.Add(dropItem);	// アイテム追加
						}
						combo.DropDownWidth = (comboMaxWidth != 0) ? comboMaxWidth : COLUMNS_HEADER_WIDTH;	// アイテムの最大サイズに設定
					}
					// リストから値と一致する設定値を探す
					foreach (String list_Item in list_Contents)
					{
						try
						{
							string tmpValue = list_Item.Substring(0, list_Item.IndexOf(':')).Trim();

							int nValue = 0;
							if(!int.TryParse(tmpValue, NumberStyles.Integer, null, out nValue))
							{
								break;
							}
							if (nValue == int.Parse(funcCode.getValue().ToString()))
							{
								row.Cells[(int)ColumnType.VALUE].Value = list_Item;
								break;
							}
						}
						catch
						{
							// 空フォーマットの場合の例外スローに対する対応。詳細未検討
						}
					}

					row.Cells[(int)ColumnType.ChangeFlg].Value = funcCode.getChangeFlg();

					//デフォルト値
					row.Cells[(int)ColumnType.Default].Value = int.Parse(funcCode.getDefaltValue().ToString()).ToString();

					break;
				case (int)EditType.TextBox:
					DataGridViewTextBoxCell text = row.Cells[(int)ColumnType.VALUE] as DataGridViewTextBoxCell;

					// Hex display turns a numeric value into upper-case hex with a "0x" prefix, so
					// 255 becomes "0xFF". A "-" or non-numeric value shows "0x0".
					if (IsHexDisp(funcCode) == true)
					{
						//数値以外の場合は0x0を表示する
						if (funcCode.getValue().ToString() != "-")
						{
							double getval;
							if (double.TryParse(funcCode.getValue().ToString(), NumberStyles.Any, null, out getval))
							{
								int getInt = int.Parse(funcCode.getValue().ToString());
								text.Value = "0x" + getInt.ToString("X");
							}
							else
							{
								text.Value = "0x0";
							}
						}
						else
						{
							text.Value = "0x0";
						}

						row.Cells[(int)ColumnType.VALUE].Value = text.Value;
					}
					else
					{

						// Bits 8 to 15 of getZokusei() go to setDecimal before any formatting. For
						// example, 0x0203 passes 2.
						funcCode.setDecimal((byte)(funcCode.getZokusei() >> 8));

						// When the value equals Int16.MaxValue (32767) and the cancel bit is
						// non-zero, a fixed word replaces the number. For example, cancel bit 7
						// shows "Infinit" and bit 10 or 16 shows "Auto". Cancel bit 0 formats the
						// value through ToDispString instead.
						if (funcCode.getValue() == (Int16.MaxValue))
						{
							if (funcCode.getCancelBitArray() != 0)
							{	// キャンセルビットが0以外の場合
								if ((funcCode.getCancelBitArray() == 1) || (funcCode.getCancelBitArray() == 3))
								{
									//キャンセルビットによって表示を分岐
									row.Cells[(int)ColumnType.VALUE].Value = "999";

									text.Value = "999";
								}
								else if ((funcCode.getCancelBitArray() == 4) || (funcCode.getCancelBitArray() == 5) || (funcCode.getCancelBitArray() == 11) || (funcCode.getCancelBitArray() == 12) || (funcCode.getCancelBitArray() == 13))
								{
									row.Cells[(int)ColumnType.VALUE].Value = "OFF";

									text.Value = "OFF";
								}
								else if (funcCode.getCancelBitArray() == 7)
								{
									row.Cells[(int)ColumnType.VALUE].Value = "Infinit";

									text.Value = "Infinit";
								}
								else if (funcCode.getCancelBitArray() == 8)
								{
									row.Cells[(int)ColumnType.VALUE].Value = "Test";

									text.Value = "Test";
								}
								else if ((funcCode.getCancelBitArray() == 10) || (funcCode.getCancelBitArray() == 16))
								{
									row.Cells[(int)ColumnType.VALUE].Value = "Auto";

									text.Value = "Auto";
								}
								else if (funcCode.getCancelBitArray() == 15)
								{
									row.Cells[(int)ColumnType.VALUE].Value = "Inherit";

									text.Value = "Inherit";
								}
								else if (funcCode.getCancelBitArray() == 17)
								{
									row.Cells[(int)ColumnType.VALUE].Value = "Cont.";

									text.Value = "Cont.";
								}
								else if (funcCode.getCancelBitArray() == 18)
								{
									row.Cells[(int)ColumnType.VALUE].Value = "On/Off";

									text.Value = "On/Off";
								}
							}
							else
							{
								row.Cells[(int)ColumnType.VALUE].Value = ToDispString(funcCode.getValue(), funcCode.getDataFormat());
							}
						}
						//設定値の冗長度0時処理追加
						else if (funcCode.getValue() == 0)
						{
							if ((funcCode.getCancelBitArray() == 6) || (funcCode.getCancelBitArray() == 7) || (funcCode.getCancelBitArray() == 8))
							{
								//キャンセルビットによって表示を分岐
								row.Cells[(int)ColumnType.VALUE].Value = "OFF";

								text.Value = "OFF";
							}
							else if ((funcCode.getCancelBitArray() == 9) || (funcCode.getCancelBitArray() == 10) || (funcCode.getCancelBitArray() == 11))
							{
								//キャンセルビットによって表示を分岐
								row.Cells[(int)ColumnType.VALUE].Value = "Inherit";

								text.Value = "Inherit";
							}
							else if (funcCode.getCancelBitArray() == 12)
							{
								//キャンセルビットによって表示を分岐
								row.Cells[(int)ColumnType.VALUE].Value = "IntDBR";

								text.Value = "IntDBR";
							}
							else if (funcCode.getCancelBitArray() == 13)
							{
								//キャンセルビットによって表示を分岐
								row.Cells[(int)ColumnType.VALUE].Value = "Decel";

								text.Value = "Decel";
							}
							else if (funcCode.getCancelBitArray() == 14)
							{
								//キャンセルビットによって表示を分岐
								row.Cells[(int)ColumnType.VALUE].Value = "Meas";

								text.Value = "Meas";
							}
							else
							{
								text.Value = ToDispString(funcCode.getValue(), funcCode.getDataFormat());
							}
						}
						else
						{
							text.Value = ToDispString(funcCode.getValue(), funcCode.getDataFormat());
						}
					}

					// The value cell and the sort cell both take the final text, so sorting
					// follows the displayed form, including the words above.
					row.Cells[(int)ColumnType.VALUE].Value = text.Value;
					row.Cells[(int)ColumnType.SortValue].Value = text.Value;
					row.Cells[(int)ColumnType.ChangeFlg].Value = funcCode.getChangeFlg();

					// The default goes through ToDataGridString with the code itself, so it uses
					// the same formatting rules as the value.
					row.Cells[(int)ColumnType.Default].Value = ToDataGridString(funcCode.getDefaltValue(), funcCode);

					break;
				default:

					break;
			}

			//説明
			string[] commentList = funcCode.getInfomation().Split('\n');
			row.Cells[(int)ColumnType.Comment].Value = commentList[0];

			//走行中に書き換え可能な設定値
			setDataGrid_RunWrite(row.Index, (sbyte)funcCode.getNoChangableWhileDrivingFlg());

			//ステップ値
			row.Cells[(int)ColumnType.SetRange].Value = funcCode.getStep().ToString();

			//単位
			row.Cells[(int)ColumnType.Unit].Value = funcCode.getUnit();

			//コピー値
			row.Cells[(int)ColumnType.CopyValue].Value = funcCode.getDataCopy().ToString();

			//コピー禁止キャンセルビット
			if (funcCode.getCancelBitArray().ToString() != "0")
			{
				row.Cells[(int)ColumnType.CopyProhibit].Value = "Yes";
			}

			//dataFormat
			row.Cells[(int)ColumnType.DataFormat].Value = funcCode.getDataFormat().ToString();

			//16進数表示フラグをグリッドに反映させているトークンをAddHexFlgTokenメソッドに移行
			AddHexFlgToken(row.Index);

			//読み込みのみ可能な設定値
			setDataGrid_ReadOnly(row.Index, (sbyte)funcCode.getReadOnlyFlg());

			// The changed-value mark is set only when the value cell has content, comparing the
			// raw value with the default.
			if(row.Cells[(int)ColumnType.VALUE].Value != null)
			{
				//値と初期値が異なる
				DataGridView_ChangeAsterisk(row.Index, funcCode.getValue(), funcCode.getDefaltValue());
			}

			// The error column is filled only for codes flagged as read errors, using the text
			// from GetErrorMessage.
			if (funcCode.getErrorFlg() == (int)ErrorFlag.ReadError)
			{
				row.Cells[(int)ColumnType.ErrorMessage].Value = GetErrorMessage(funcCode.getErrorCode());
			}

			// Colouring runs last so it sees the read-only state and the changed-value mark set
			// above.
			DataGridView_FontColorChange_Write(row.Index);
		}
	}
}
