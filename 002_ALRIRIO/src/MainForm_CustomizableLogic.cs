/*
 * Creates and shows the customizable logic forms as MDI children of the main form, and keeps the
 * toolbar and menu states (the UI mask) in line with whichever one is active. Both public entry
 * points lead to CustomizableLogicForm_Making, which either opens a file or hands off to
 * CustomizableLogicForm_MakingNew. On success it attaches the form and subscribes to its events;
 * on failure it disposes the form and releases the function code collection. It then always
 * refreshes the UI mask. The same refresh also runs on form mask changes, on toolbox visibility
 * changes and when a child leaves the MDI client, so every handler shares m_toolBox and the
 * active-form lookup.
 */
using System;
using System.Windows.Forms;

using WeifenLuo.WinFormsUI.Docking;

namespace ALRIRIO
{

	// ==================================================================================
	// 画面機能
	// ==================================================================================
	public partial class MainForm : Form
	{
		// ==================================================================================
		// メソッド
		// ==================================================================================
		// --------------------------------------------------
		// メイン
		// --------------------------------------------------
		/// <summary>
		/// 指定したファイルを作成および表示する
		/// </summary>
		/// <param name="strFilePath">
		/// ファイルパス
		/// </param>
		/// <param name="bMakingDefault">
		/// TRUE:起動時の初期設定で作成する FALSE:インバータ選択ダイアログで作成する
		/// </param>
		/// <returns>
		/// TRUE:成功 FALSE:失敗
		/// </returns>
		/// <remarks>
		/// 作成したフォームをアクティブにする
		/// 作成失敗の場合、UIマスクを反映させて終了する
		/// </remarks>
		private bool CustomizableLogicForm_Making(String strFilePath, bool bMakingDefault)
		{
			bool bSuccess = false;

			// Shows the wait cursor while a file is opened or a new form is built.
			Cursor.Current = Cursors.WaitCursor;

			// フォームを作成する
			CustomizableLogicForm form = null;
			// A non-empty path opens that file. A null or empty path builds a new form through
			// MakingNew, and only that branch reads bMakingDefault.
			if ( !String.IsNullOrEmpty(strFilePath) )
			{
				try
				{
					// Built with false and no inverter info, unlike the new-form path, which
					// passes true and an inverter.
					form = new CustomizableLogicForm(false, null);
					// The error-message flag is passed by ref, so Open can change the main form's
					// shared setting for later opens.
					bSuccess = form.Open(strFilePath, ref m_bShowFileOpenErrorMessage);
				}
				catch
				{
					// Any exception from the constructor or Open lands here with bSuccess still
					// false. A form that was already built is then disposed in the failure branch
					// below.
					Common.dispError(CustomizableLogicResources.InternalError_Layout_ReadXmlFailed);
				}
			}
			else
			{
				bSuccess = CustomizableLogicForm_MakingNew(bMakingDefault, out form);
			}

			// Even a form that opened or was created counts as a failure if its function code list
			// was not read.
			if ( null != form && !form.IsFunctionCodeCollectionReaded )
			{
				// ファンクションコード一覧が取得できなかった時
				bSuccess = false;
			}
			// Only a successful, non-null form is attached and shown; every other outcome falls to
			// the cleanup branch.
			if ( bSuccess && null != form )
			{
				// フォームを画面上に配置する
				form.MdiParent = this;

				// フォームのイベント設定
				form.Activated += new System.EventHandler(ChangeMenu_CustomizedLogicFormActive);
				// 2007-04-09(フォームメニューの表示制御)
				form.UIMaskChange += new CustomizableLogicForm.UIMaskChangeEventHandler(this.CustomizableLogicForm_UIMaskChanged);

				// フォームをアクティブ化し、表示する
				form.Activate();
				// MdiParent is set before Show so the form opens inside the main window as an MDI
				// child.
				form.Show();

				// ツールボックス表示
				if ( form.IsToolBoxVisible )
				{
					// The shared toolbox is docked into dockPanel only when the new form reports
					// its toolbox as visible.
					m_toolBox.Show(this.dockPanel);
				}
			}
			else
			{
				// 失敗した場合は、新規作成したフォームを破棄する
				if ( null != form )
				{
					form.Dispose();
				}
				form = null;
				// Passes a null form to CloseFuncCodeCollection, then forces a garbage collection
				// right after it. The same pair runs in MakingNew and when a form leaves the MDI
				// client.
				CustomizableLogicGlobal.CloseFuncCodeCollection((CustomizableLogicForm)null);	// 2008-12-25(Oracleロック対策)
				GC.Collect();	// 2008-12-25(Oracleロック対策)
			}

			// メニューを変更する
			updateCustomizableLogicUIMask();

			// The UI mask has already been refreshed on both the success and the failure path
			// before the result is returned.
			return	bSuccess;
		}

		/// <summary>
		/// Fills form only when inverter info is available: from the startup ini when
		/// bMakingDefault is true, otherwise from the inverter select dialog. A cancelled dialog
		/// returns false with form still null.
		/// </summary>
		private bool CustomizableLogicForm_MakingNew(bool bMakingDefault, out CustomizableLogicForm form)
		{
			form = null;

			bool bSuccess = false;

			// インバータ情報
			CustomizableLogicInverterInfo	inverter = new CustomizableLogicInverterInfo();

			// 起動時の初期設定である場合
			if ( bMakingDefault )
			{
				// インバータの情報を反映させる
				inverter.CopyFrom(CustomizableLogicIni.STARTUP.Inverter);
				// The startup path never prompts, so success is set as soon as the ini inverter is
				// copied.
				bSuccess = true;
			}
			else
			{
				// 新規作成する場合 インバータ選択ダイアログを表示する
				using ( CustomizableLogicInverterSelectDialog dialog = new CustomizableLogicInverterSelectDialog() )
				{
					// OKが押下された時のみ、インバータの情報を取得する
					if ( System.Windows.Forms.DialogResult.OK == dialog.ShowDialog() )
					{
						// Any result other than OK leaves bSuccess false, so no form is built.
						inverter.CopyFrom(dialog.InverterInfo);
						bSuccess = true;
					}
				}
			}

			// フォームを作成する
			if ( bSuccess )
			{
				// The disposable WaitCursor covers only the constructor call and ends with the
				// using block.
				using ( new CommonParts.WaitCursor() )
				{
					// True plus the chosen inverter marks this as a new form rather than one
					// opened from a file.
					form = new CustomizableLogicForm(true, inverter);
				}
				if ( !bSuccess || null == form )
				{
					if ( null != form )
					{
						form.Dispose();
					}
					form = null;
					CustomizableLogicGlobal.CloseFuncCodeCollection((CustomizableLogicForm)null);	// 2008-12-25(Oracleロック対策)
					GC.Collect();	// 2008-12-25(Oracleロック対策)
				}
			}

			return bSuccess;
		}

		/// <summary>
		/// 起動時の初期設定のファイルで、フォームを生成および表示する
		/// </summary>
		/// <returns>
		/// TRUE:生成できた FALSE:生成できない
		/// </returns>
		/// <remarks>
		/// 共通Iniから値を取得し、フォームを作成する
		/// </remarks>
		public bool CustomizableLogicForm_Making_Startup()
		{
			// ファイル名設定を無視し、起動時用ファイルでフォームを作成する
			return CustomizableLogicForm_Making(String.Empty, true);
		}

		/// <summary>
		/// 起動ダイアログで選択した方法で、フォームを生成および表示する
		/// </summary>
		/// <returns>
		/// TRUE:生成できた FALSE:生成できない
		/// </returns>
		public bool CustomizableLogicForm_Making()
		{
			bool bSuccess = false;

			// The startup dialog is disposed once the chosen method has been run.
			using ( CustomizableLogicStartupDialog dialog = new CustomizableLogicStartupDialog() )
			{
				// OKが押下された時のみ、選択された方法でフォームを作成する
				if ( System.Windows.Forms.DialogResult.OK == dialog.ShowDialog() )
				{
					// Modes other than the two handled here leave bSuccess false.
					switch ( dialog.SelectedMode )
					{
						case CustomizableLogicStartupDialog.Modes.CreateNew:
							// 新規作成
							bSuccess = CustomizableLogicForm_Making(String.Empty, false);
							break;
						case CustomizableLogicStartupDialog.Modes.ReadFile:
							// ファイルから作成
							bSuccess = CustomizableLogicForm_Making(dialog.SelectedFilePath, true);
							break;
					}
				}
			}

			return bSuccess;
		}

		// 2007-04-01(ソフトウェアオリジナル制御)
		private bool IsOpen_CustomizableLogicForm()
		{
			// True when at least one open customizable logic form is not project-locked. For
			// example, one locked and one unlocked form give true; no such forms give false.
			bool bTarget = false;

			// MDI子フォーム一覧を取得する
			System.Windows.Forms.Form[] forms = this.MdiChildren;
			foreach ( System.Windows.Forms.Form form in forms )
			{
				// フォームがカスタマイズロジック画面で
				if ( null != form as CustomizableLogicForm )
				{
					// カスタマイズロジックがロックされていない場合
					if ( !( form as CustomizableLogicForm ).IsProjectLocked )
					{
						// ロックされていないカスタマイズロジックが一つは存在する
						bTarget = true;
					}
				}
			}
			return bTarget;
		}
		private CustomizableLogicForm GetActivateCustomizableLogicForm()
		{
			// Returns the active MDI child only when it is a customizable logic form. Any other
			// active child type, or none, gives null.
			if ( null != this.ActiveMdiChild && null != this.ActiveMdiChild as CustomizableLogicForm )
			{
				return	this.ActiveMdiChild as CustomizableLogicForm;
			}
			else
			{
				return	null;
			}
		}
		private bool IsActive_CustomizableLogicForm()
		{
			return ( null != this.GetActivateCustomizableLogicForm() );
		}

		// ==================================================================================
		// カスタマイズロジック以外のフォーム両方の制御
		// ==================================================================================
		/// <summary>
		/// UIマスクを反映させる
		/// </summary>
		/// <remarks>
		/// フォームを表示するかどうかに関わらず、アクティブでも非アクティブでもUIマスクを反映させる
		/// </remarks>
		private	void	updateCustomizableLogicUIMask()
		{
			// アクティブフォーム
			CustomizableLogicForm	activeForm = this.GetActivateCustomizableLogicForm();

			// 保存(Ctrl+S) ファイルメニュー配下の上書き保存メニュー
			this.Save_ToolStripButton.Enabled = ( null != activeForm ? !activeForm.IsProjectLocked : true );
			// With no active customizable logic form, the save commands stay enabled; a locked
			// active project disables them.
			this.Save_ToolStripMenuItem.Enabled = ( null != activeForm ? !activeForm.IsProjectLocked : true ); // 保存(Ctrl+S)
			this.SaveAs_ToolStripMenuItem.Enabled = ( null != activeForm ? !activeForm.IsProjectLocked : true );

			// ツールボックス(Ctrl+Shift+T) 表示メニュー配下のプロジェクトメニュー
			this.CustomizableLogic_ToolBox_ToolStripButton.Enabled = ( null != activeForm ? activeForm.IsToolBoxVisible : this.IsOpen_CustomizableLogicForm() );
			// The Enabled line above uses the active form's toolbox flag, or, when none is active,
			// whether any unlocked form is open. Checked follows IsToolBoxVisible, which counts
			// auto-hide as shown.
			this.CustomizableLogic_ToolBox_ToolStripButton.Checked = this.IsToolBoxVisible();							// ツールボックス(Ctrl+Shift+T)
			// The menu items copy the button states, so they must be set after the buttons.
			this.CustomizableLogic_ToolBox_ToolStripMenuItem.Enabled = this.CustomizableLogic_ToolBox_ToolStripButton.Enabled;
			this.CustomizableLogic_ToolBox_ToolStripMenuItem.Checked = this.CustomizableLogic_ToolBox_ToolStripButton.Checked;		// ツールボックス(Ctrl+Shift+T)

			// プロジェクト(Ctrl+Shift+P) 表示メニュー配下のプロジェクトメニュー
			this.CustomizableLogic_Tree_ToolStripButton.Enabled = ( null != activeForm );
			// The project tree and output toggles need an active form and are unchecked without
			// one.
			this.CustomizableLogic_Tree_ToolStripButton.Checked = ( null != activeForm ? activeForm.ProjectWindowVisible : false  );			// プロジェクト(Ctrl+Shift+P)

			this.CustomizableLogic_Tree_ToolStripMenuItem.Enabled = CustomizableLogic_Tree_ToolStripButton.Enabled;					// プロジェクト(Ctrl+Shift+P) ツリー
			this.CustomizableLogic_Tree_ToolStripMenuItem.Checked = CustomizableLogic_Tree_ToolStripButton.Checked;					// プロジェクト(Ctrl+Shift+P) ツリー

			// 出力(Ctrl+Shift+O) 表示メニュー配下のプロジェクトメニュー
			this.CustomizableLogic_Output_ToolStripButton.Enabled = ( null != activeForm );
			this.CustomizableLogic_Output_ToolStripButton.Checked = ( null != activeForm ? activeForm.OutputWindowVisible : false );			// 出力(Ctrl+Shift+O)

			this.CustomizableLogic_Output_ToolStripMenuItem.Enabled = CustomizableLogic_Output_ToolStripButton.Enabled;				// 出力(Ctrl+Shift+O)
			this.CustomizableLogic_Output_ToolStripMenuItem.Checked = CustomizableLogic_Output_ToolStripButton.Checked;				// 出力(Ctrl+Shift+O)

			// カスタマイズロジック画面ツールバー配下のプロジェクトメニュー
			this.CustomizableLogic_FunctionCode_ToolStripButton.Enabled = ( null != activeForm ? activeForm.CanAssignFunctionCode : false );	// 機能コード設定
			this.CustomizableLogic_StepNo_ToolStripButton.Enabled = ( null != activeForm ? activeForm.CanAssignStepNo : false );				// ステップNo設定
			this.CustomizableLogic_Compare_ToolStripButton.Enabled = ( null != activeForm ? activeForm.CanShowCompareResult : false );			// 比較
			this.CustomizableLogic_WriteToInverter_ToolStripButton.Enabled = ( null != activeForm ? activeForm.CanWriteToInverter : false );		// インバータ書き込み

			// The monitor button acts as a toggle. While monitoring it is enabled by
			// CanStopMonitor, otherwise by CanStartMonitor, and Checked shows IsMonitoring.
			this.CustomizableLogic_Monitor_ToolStripButton.Enabled = ( null != activeForm ? ( activeForm.IsMonitoring ? activeForm.CanStopMonitor : activeForm.CanStartMonitor ) : false );	// 収集開始・収集停止
			this.CustomizableLogic_Monitor_ToolStripButton.Checked = ( null != activeForm ? activeForm.IsMonitoring : false );

			this.CustomizableLogic_TraceMonitor_ToolStripButton.Enabled = ( null != activeForm ? activeForm.CanSaveOffileMonitorFile : false );	// 高速トレースデータ保存
			this.CustomizableLogic_Search_ToolStripButton.Enabled = ( null != activeForm && activeForm.CanShowSearchDialog );									// 外部入力端子用途先出力検索
			this.CustomizableLogic_UserFunction_ToolStripButton.Enabled = ( null != activeForm ? activeForm.CanShowUserFunctionDialog : false );	// ユーザ機能設定

			// ツールボックスへのアクセス制御
			if ( null != activeForm )
			{
				// The single toolbox is pointed at the active project; with none active it keeps
				// its previous project.
				m_toolBox.SwitchProject( activeForm );
			}

			// ロックされていたら、隠す
			if ( null != activeForm && activeForm.IsProjectLocked )
			{
				// Hiding comes after the switch, so a locked project's toolbox is never left on
				// screen.
				m_toolBox.Hide();
			}

			// ユーザ機能ダイアログ
			CustomizableLogicUserFunctionDialog.ChangeVisible( activeForm );

			// 外部入力端子用途検索ダイアログ
			CustomizableLogicSearchDialog.ChangeVisible( activeForm );
		}

		/// <summary>
		/// カスタマイズロジックフォームのUIマスク変更時の処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void CustomizableLogicForm_UIMaskChanged(object sender, EventArgs e)
		{
			// UIマスクを更新する
			updateCustomizableLogicUIMask();
		}

		/// <summary>
		/// カスタマイズロジック ツールボックスの可視状態変化時の処理
		/// </summary>
		/// <param name="sender">イベントが発生したコントロール</param>
		/// <param name="e">空のイベント引数</param>
		/// <remarks>
		/// カスタマイズロジック ツールボックスの可視状態を、UIマスクに反映させる
		/// </remarks>
		private void CustomizableLogicToolBox_VisibleChanged(object sender, EventArgs e)
		{
			// UIを更新する
			updateCustomizableLogicUIMask();
		}

		// ==================================================================================
		// カスタマイズロジックフォーム用機能
		// ==================================================================================
		/// <summary>
		/// カスタマイズロジック ツールボックス インスタンスを取得する
		/// </summary>
		/// <returns>
		/// カスタマイズロジック ツールボックス インスタンス
		/// </returns>
		public CustomizableLogicToolBox GetToolBoxInstance()
		{
			// Returns the one toolbox shared by all customizable logic forms.
			return m_toolBox;
		}

		/// <summary>
		/// MdiClientを探し出す
		/// </summary>
		/// <returns>MdiClientコントロールのインスタンス</returns>
		private MdiClient FindMDIClient()
		{
			// Only direct child controls of the main form are searched. The first MdiClient found
			// is returned, or null if there is none.
			foreach ( Control control in this.Controls )
			{
				if ( null != control as MdiClient )
				{
					return control as MdiClient;
				}
			}
			return null;
		}
		/// <summary>
		/// MdiClientから子フォームが削除された時
		/// </summary>
		/// <param name="sender">イベント発生元</param>
		/// <param name="e">イベント引数</param>
		private void MainForm_MDIClient_ControlRemoved(object sender, ControlEventArgs e)
		{
			// The mask is refreshed for any removed child, not only customizable logic forms.
			updateCustomizableLogicUIMask();
			
			// ユーザ機能
			if ( null != e.Control as CustomizableLogicForm )
			{
				CustomizableLogicForm	form = (CustomizableLogicForm)e.Control;

				// イベント解除
				try{ form.Activated -= new System.EventHandler( this.ChangeMenu_CustomizedLogicFormActive ); }catch{}
				// Removing a new delegate detaches the one added in Making, because delegates
				// compare equal by target and method. Any exception during removal is swallowed.
				try{ form.UIMaskChange -= new CustomizableLogicForm.UIMaskChangeEventHandler( this.CustomizableLogicForm_UIMaskChanged ); }catch{}

				// Releases the function code collection the same way as the failed-creation path.
				CustomizableLogicGlobal.CloseFuncCodeCollection((CustomizableLogicForm)null);	// 2008-12-25(Oracleロック対策)
				GC.Collect();	// 2008-12-25(Oracleロック対策)
			}
		}
		/// <summary>
		/// ツールボックス表示状態の取得
		/// </summary>
		/// <returns>
		/// TRUE:表示中 FALSE:非表示
		/// </returns>
		/// <remarks>
		/// 自動的に隠す状態の場合は表示中とし、それ以外はVisibleに依存する
		/// </remarks>
		public bool IsToolBoxVisible()
		{
			// With no toolbox the result is false.
			bool bVisiblity = false;
			if ( null != m_toolBox )
			{
				switch ( m_toolBox.DockState )
				{
					// The auto-hide states count as shown even while the panel is collapsed; every
					// other state follows Visible.
					case DockState.DockTopAutoHide:
					case DockState.DockLeftAutoHide:
					case DockState.DockBottomAutoHide:
					case DockState.DockRightAutoHide:
						bVisiblity = true;
						break;
					default:
						bVisiblity = m_toolBox.Visible;
						break;
				}
			}
			return bVisiblity;
		}

		protected override void Dispose(bool disposing)
		{
			// The designer components are disposed only on an explicit dispose, before the base
			// Form disposal.
			if ( disposing && null != components )
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
