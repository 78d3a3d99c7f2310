/*
 * A user control that edits one digital trace channel's settings: source drive, block and item,
 * trigger edge, and an optional alternate name. The constructor takes the channel's
 * DIGITAL_WAVEINF record from RtmWaveInfo, and InitData copies that record into the controls.
 * SetEditData writes the controls back into the same record. The data flows through three linked
 * handlers: choosing a drive reloads the digital source info and refills the block list, and
 * choosing a block refills the item list. The alternate name is stored inside szWaveName after an
 * "@" or "#" separator, which InitData later splits back out.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CommonParts;
using ALRIRIO;
using ALRIRIO.Properties;
using static ALRIRIO.RealTimeTraceForm;
using ALRIRIO.FormSource.MainForm.SettingFile;

namespace VGX_RTM_Dialog
{
	/// <summary>
	/// チャンネル個別設定
	/// </summary>
	public class D_WaveDetailsSetting : UserControl
	{
		/// <summary>
		/// The channel record shared with RtmWaveInfo; InitData reads from it and SetEditData
		/// writes into it.
		/// </summary>
		private readonly DIGITAL_WAVEINF waveInf;
		private readonly SettingInfo setInfo;
		private readonly ConnectInfo cnctInfo;
		/// <summary>
		/// Block and item table for the current drive's codes; it stays null when
		/// getDigitalSourceInfo finds nothing.
		/// </summary>
		private DIGITALINF digiInfo;
		/// <summary>
		/// Drive codes that SetEditData writes back; the drive-selection handler replaces them.
		/// </summary>
		private byte kisyuCode;
		private byte generationCode;

		/// <summary>
		/// Trigger codes stored in byTrgEdge; InitData and SetEditData map them to and from the
		/// five radio buttons.
		/// </summary>
		private const byte EDGE_NO_USE = 0;
		public const byte EDGE_UP = 1;
		public const byte EDGE_DOWN = 2;
		public const byte EDGE_L_LEVEL = 3;
		public const byte EDGE_H_LEVEL = 4;

		/// <summary>
		/// In TBM mode, InitData disables the trigger group.
		/// </summary>
		private readonly TraceMode traceMode;

		/// <summary>
		/// Mirrors checkBox_AlternateName and decides whether SetEditData joins the alternate name
		/// with "@" or with "#".
		/// </summary>
		public bool m_bAlternate;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox groupBox107;
		private System.Windows.Forms.RadioButton radioButton_TrgDown;
		private System.Windows.Forms.RadioButton radioButton_TrgUp;
		private System.Windows.Forms.RadioButton radioButton_TrgHigh;
		private System.Windows.Forms.RadioButton radioButton_TrgLow;
		private System.Windows.Forms.RadioButton radioButton_TrgNoUse;
		private System.Windows.Forms.Label label87;
		private System.Windows.Forms.GroupBox groupBox53;
		private System.Windows.Forms.Label label88;
		private System.Windows.Forms.Label label89;
		private System.Windows.Forms.ComboBox comboBox_InvName;
		private System.Windows.Forms.ComboBox comboBox_Item;
		private System.Windows.Forms.ComboBox comboBox_Block;
		private System.Windows.Forms.CheckBox checkBox_AlternateName;
		private System.Windows.Forms.TextBox textBox_AlternateName;

		/// <summary>
		/// With only a private parameterless constructor, outside code must supply the channel and
		/// its context.
		/// </summary>
		private D_WaveDetailsSetting()
		{
		}

		/// <summary>
		/// 波形チャンネル個別設定クラスの初期化
		/// </summary>
		/// <param name="myCh">自身のチャンネル</param>
		/// <param name="mode">トレースモード</param>
		/// <param name="rtmInfo">リアルタイムトレース波形情報クラス</param>
		/// <param name="connectInfo">保持している接続中インバータの情報</param>
		/// <param name="settingInfo">設定情報クラス</param>
		public D_WaveDetailsSetting(int myCh, TraceMode mode, RtmWaveInfo rtmInfo, ConnectInfo connectInfo, 
									SettingInfo settingInfo)
		{
			// The constructor only wires the controls and does not fill them, so InitData must be
			// called before the control is shown or read.
			InitializeComponent();

			waveInf = rtmInfo.getDigitalWaveInf(myCh);
			setInfo = settingInfo;
			cnctInfo = connectInfo;
			traceMode = mode;
		}

		/// <summary>
		/// チャンネル個別設定画面の初期設定
		/// </summary>
		/// <returns></returns>
		public int InitData()
		{
			kisyuCode = waveInf.byKisyuCode;
			generationCode = waveInf.byGenerationCode;

			// Finds the connection entry for the drive number stored in the record; its nID is
			// used to preselect the drive list.
			CONNECTINF currCnctInf = cnctInfo.getConnectInfo(waveInf.nInvNo);
			int selectIndex = 0;
			try
			{
                //インバータ名初期化
                string[] invList = API.GetConnectionInverterList();
                comboBox_InvName.Items.AddRange(invList);
                for (int i = 0; i < invList.Length; i++)
                {
                    //invListの要素(一つ)からID取得
                    string idStr = invList[i].Substring(6, 3);
                    if (string.Format("{0, 3}", currCnctInf.nID) == idStr)
                    {
                        selectIndex = i;
                    }
                }
			}
			catch
			{
				// A failure while listing drives returns -1 before any other control is filled.
				return (-1);
			}
			// Setting the index raises comboBox_InvName_SelectedIndexChanged, which can replace
			// kisyuCode, generationCode and digiInfo with the chosen drive's values and refill
			// comboBox_Block before the lookup below.
			comboBox_InvName.SelectedIndex = selectIndex;
			if (traceMode == TraceMode.TBM)
			{
				groupBox107.Enabled = false;
			}
			else
			{
				groupBox107.Enabled = true;
			}
			if (waveInf.byTrgEdge == EDGE_L_LEVEL)
			{
				radioButton_TrgLow.Checked = true;
			}
			else if (waveInf.byTrgEdge == EDGE_H_LEVEL)
			{
				radioButton_TrgHigh.Checked = true;
			}
			else if (waveInf.byTrgEdge == EDGE_UP)
			{
				radioButton_TrgUp.Checked = true;
			}
			else if (waveInf.byTrgEdge == EDGE_DOWN)
			{
				radioButton_TrgDown.Checked = true;
			}
			else
			{
				radioButton_TrgNoUse.Checked = true;
			}

			//デジタルソース情報取得
			digiInfo = setInfo.getDigitalSourceInfo(kisyuCode, generationCode);

			// With no source info the block and item lists, the trigger-free name fields and the
			// return value 0 are all skipped; -1 is returned.
			if (digiInfo == null) return (-1);

			//ブロック項目の設定
			comboBox_Block.Items.Clear();
			for (int i = 0; i < digiInfo.nNumofBlock; ++i)
			{
				comboBox_Block.Items.Add(digiInfo.astDigitalBlock[i].szBlockName);
			}

			//アイテム項目の設定
			if (digiInfo.nNumofBlock > 0) 
			{
				comboBox_Item.Items.Clear();
				for (int i = 0; i < digiInfo.astDigitalBlock[0].nNumofItem; ++i)
				{
					comboBox_Item.Items.Add(digiInfo.astDigitalBlock[0].astDigitaItem[i].szName);
				}
			}

			//項目を表示
			if (comboBox_Block.Items.Count > 0) 
			{
				ControlFunc.SelectItemSafety(comboBox_Block, 
					(comboBox_Block.Items.Count <= (int)waveInf.byBlock) ? 0 : waveInf.byBlock); 
			}
			if (comboBox_Item.Items.Count > 0)
			{
				ControlFunc.SelectItemSafety(comboBox_Item,
					(comboBox_Item.Items.Count <= (int)waveInf.byItem) ? 0 : waveInf.byItem);
			}

			// 別称から重複指定の状態を取得
			if (string.IsNullOrEmpty(waveInf.szWaveName) == true)
			{
				// 空のとき(コンストラクタ直後の状態)
				checkBox_AlternateName.Checked = false;
				m_bAlternate = false;
				textBox_AlternateName.Text = "";
				textBox_AlternateName.Enabled = false;
			}
			else
			{

				string[] seps = { "@" };
				// Exactly two pieces means one "@", so "Speed@A" turns on alternate mode with text
				// "A". A name with two "@" gives three pieces and falls to the "#" branch.
				string[] tmp = waveInf.szWaveName.Split(seps, StringSplitOptions.None);
				if (tmp.Length == 2)
				{
					// 重複指定が有効の時(チェックボックスON)
					checkBox_AlternateName.Checked = true;
					m_bAlternate = true;
					textBox_AlternateName.Text = tmp[1];
					textBox_AlternateName.Enabled = true;
				}
				else
				{
					checkBox_AlternateName.Checked = false;
					m_bAlternate = false;

					// 重複指定は無効だが、別称あり
					seps[0] = "#";
					// The "#" form keeps the alternate text but leaves the box disabled and the
					// checkbox off.
					tmp = waveInf.szWaveName.Split(seps, StringSplitOptions.None);
					if (tmp.Length == 2)
					{
						// 過去に自動重複設定の"#"で1重目に決定されたものがある
						textBox_AlternateName.Text = tmp[1];
					}
					else
					{
						textBox_AlternateName.Text = "";
					}
					textBox_AlternateName.Enabled = false;
				}

			}

			return (0);
		}

		/// <summary>
		/// 表示状態を返す
		/// </summary>
		/// <returns>false:非表示 true:表示</returns>
		public bool isVisible()
		{
			// Only a display flag of exactly 1 counts as visible.
			if (waveInf.bDispFlg == 1) return true;
			else return false;
		}

		/// <summary>
		/// 入力データの設定(画面→内部保持))
		/// </summary>
		public void SetEditData()
		{
			string[] splitWord ={ "[", "]" };
			//プルダウンメニューをチェックし、存在していた場合は”[”と”]”の間の数値を取り出してInverterの数値を入力
			string tempInvNo = comboBox_InvName.Text.Split(splitWord, StringSplitOptions.None)[1];
			if (tempInvNo == "SIM") tempInvNo = "256";
			waveInf.nInvNo = short.Parse(tempInvNo);
			waveInf.byKisyuCode = kisyuCode;
			waveInf.byGenerationCode = generationCode;
			// This is -1 when the entry has no "." or "[".
			waveInf.nConnectNo = (short)GetInvNumber(comboBox_InvName.Text);

			// No selection stores index 0.
			if (comboBox_Block.SelectedIndex != -1)
			{
				waveInf.byBlock = (byte)comboBox_Block.SelectedIndex;
			}
			else
			{
				waveInf.byBlock = 0;
			}

			if (comboBox_Item.SelectedIndex != -1)
			{
				waveInf.byItem = (byte)comboBox_Item.SelectedIndex;
			}
			else
			{
				waveInf.byItem = 0;
			}

			if (radioButton_TrgLow.Checked)
			{
				waveInf.byTrgEdge = EDGE_L_LEVEL;
			}
			else if (radioButton_TrgHigh.Checked)
			{
				waveInf.byTrgEdge = EDGE_H_LEVEL;
			}
			else if (radioButton_TrgUp.Checked)
			{
				waveInf.byTrgEdge = EDGE_UP;
			}
			else if (radioButton_TrgDown.Checked)
			{
				waveInf.byTrgEdge = EDGE_DOWN;
			}
			else
			{
				waveInf.byTrgEdge = EDGE_NO_USE;
			}
			// The trigger flag is set for every edge except no-use.
			if (waveInf.byTrgEdge == EDGE_NO_USE)
			{
				waveInf.bTrgFlg = 0x00;
			}
			else
			{
				waveInf.bTrgFlg = 0x01;
			}

			// Without source info the drive, block, item and trigger are still saved, but the file
			// number, bit position and name keep their old values.
			if (digiInfo == null) return;

			//波形取得で必要なファイルNo,ビット位置、連結名称作成
			waveInf.byFileNo = digiInfo.astDigitalBlock[waveInf.byBlock].astDigitaItem[waveInf.byItem].byFileNo;
			waveInf.byBitPosi = digiInfo.astDigitalBlock[waveInf.byBlock].astDigitaItem[waveInf.byItem].byBitPosi;
			if (m_bAlternate)
			{
				// 重複指定機能使用時
				waveInf.szWaveName = digiInfo.astDigitalBlock[waveInf.byBlock].astDigitaItem[waveInf.byItem].szName + "@" + textBox_AlternateName.Text;
			}
			else
			{
				// 重複指定機能未使用時は"#"をデリミタとして使用
				// "#"で重複判別を行い自動重複設定で変更した"#"1重目の場合、
				// 結合が"@"でなければ表示/接続ＵＩの名前が異なっていても"@"で結合された名称として判定される為 
				waveInf.szWaveName = digiInfo.astDigitalBlock[waveInf.byBlock].astDigitaItem[waveInf.byItem].szName + "#" + textBox_AlternateName.Text;
			}
		}

		/// <summary>
		/// ブロック変更時に、アイテムコンボボックスを変更
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void comboBox_Block_SelectedIndexChanged(object sender, EventArgs e)
		{
			int selBlock = comboBox_Block.SelectedIndex; //選択しているブロック番号を取得

			// Clearing comboBox_Block sets its index to -1 and can raise this event, so the guard
			// skips a refill when no block is selected.
			if (selBlock < 0) return;

			comboBox_Item.Items.Clear();

			// Depends on digiInfo holding the table that filled comboBox_Block.
			for (int i = 0; i < digiInfo.astDigitalBlock[selBlock].nNumofItem; ++i)
			{
				comboBox_Item.Items.Add(digiInfo.astDigitalBlock[selBlock].astDigitaItem[i].szName);
			}

			if (comboBox_Item.Items.Count != 0)
				comboBox_Item.SelectedIndex = 0;
		}

		public static string GetChStr(int ch)
		{
			// For example, channel 3 gives "D-Ch3".
			return ("D-Ch" + ch);
		}
		public static string GetTriggerHighStr()
		{
			return (Resources.Str_H_Level);
		}
		public static string GetTriggerLowStr()
		{
			return (Resources.Str_L_Level);
		}
		public static string GetTriggerHighEdgeStr()
		{
			return (Resources.Str_Trigger_Up);
		}
		public static string GetTriggerLowEdgeStr()
		{
			return (Resources.Str_Trigger_Down);
		}
		public static string GetTriggerNoUseStr()
		{
			return (Resources.Str_Nouse);
		}
		public void GetCHSetting(out string name, out string view, out string trigger, out string inv)
		{
			name = "";
			if (comboBox_Item.SelectedIndex != -1)
			{
				name = comboBox_Item.SelectedItem.ToString();
			}
			if (waveInf.bDispFlg == 1)
			{
				view = Resources.Str_Show;
			}
			else
			{
				view = Resources.Str_Nothing;
			}
			if (radioButton_TrgLow.Checked)
			{
				trigger = D_WaveDetailsSetting.GetTriggerLowStr();
			}
			else if (radioButton_TrgHigh.Checked)
			{
				trigger = D_WaveDetailsSetting.GetTriggerHighStr();
			}
			else if (radioButton_TrgUp.Checked)
			{
				// The rising edge is reported with the Trigger_Up string and the falling edge with
				// Trigger_Down.
				trigger = D_WaveDetailsSetting.GetTriggerHighEdgeStr();
			}
			else if (radioButton_TrgDown.Checked)
			{
				trigger = D_WaveDetailsSetting.GetTriggerLowEdgeStr();
			}
			else
			{
				trigger = D_WaveDetailsSetting.GetTriggerNoUseStr();
			}
			// The drive is reported as characters 3 and 4 of the selected entry.
			inv = comboBox_InvName.SelectedItem.ToString().Substring(3,2);
		}
		/// <summary>
		/// 外部トリガの利用状態に合わせた設定
		/// </summary>
		/// <param name="enable">True:利用する False:利用しない</param>
		public void EnableTrgSetting(bool enable)
		{
			if (enable == false)
			{
				// Passing true leaves the current trigger choice unchanged.
				radioButton_TrgNoUse.Checked = true;
			}
		}

		/// <summary>
		/// インバータ名リストが変わった時に、トリガ用のロード情報を送る
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void comboBox_InvName_SelectedIndexChanged(object sender, EventArgs e)
		{

			Cursor.Current = Cursors.WaitCursor;    //カーソルを砂時計に変更

			//インバータ番号取得
			int invnumber = GetInvNumber(comboBox_InvName.Text);

			// An entry with no "." or "[" leaves the codes and lists as they were.
			if (invnumber == -1)
			{
				Cursor.Current = Cursors.Default; //カーソルをデフォルトに変更
				return;
			}

			//選択インバータ属性情報取得
			CONNECTINF invInfo = null;
			try
			{
				//インバータコード分解
				string[] splitWord = { "[", "]" };
				string tempInvNo = comboBox_InvName.Text.Split(splitWord, StringSplitOptions.None)[1];
				if (tempInvNo == "SIM") tempInvNo = "256";
				invInfo = cnctInfo.getConnectInfo(int.Parse(tempInvNo));
			}
			catch
			{
				// A failed lookup shows a warning that includes the drive number and leaves the
				// lists untouched.
				Common.dispError(string.Format(Resources.WarnMsg_InvAccessFailure, invnumber));
				return;
			}
			kisyuCode = invInfo.byKisyuCode;
			generationCode = invInfo.byGenerationCode;

			// As in InitData, the source info here is looked up by the selected drive's own
			// codes.
			digiInfo = setInfo.getDigitalSourceInfo(invInfo.byKisyuCode, invInfo.byGenerationCode);

			//取得したデジタルソース情報をコンボボックスに表示
			//ブロック項目の設定
			comboBox_Block.Items.Clear();

			// With no source info the block list stays empty.
			if (digiInfo != null)
			{
				for (int i = 0; i < digiInfo.nNumofBlock; ++i)
				{
					comboBox_Block.Items.Add(digiInfo.astDigitalBlock[i].szBlockName);
				}

				//アイテム項目の設定
				if (comboBox_Block.Items.Count > 0)
				{
					// Selecting a block raises comboBox_Block_SelectedIndexChanged, which refills
					// the item list and selects item 0.
					ControlFunc.SelectItemSafety(comboBox_Block,
						(comboBox_Block.Items.Count <= (int)waveInf.byBlock) ? 0 : waveInf.byBlock);
				}
			}
			Cursor.Current = Cursors.Default; //カーソルをデフォルトに変更
		}

		/// <summary>
		/// ドロップダウンメニューから選択したインバータの番号を取得
		/// </summary>
		/// <param name="data">ドロップダウンメニューから選択したインバータの名称</param>
		/// <returns>0以上:ドロップダウンメニューから選択したインバータの番号、-1:取得失敗</returns>
		private int GetInvNumber(string data)
		{
			string[] stringSeparators = { ".", "[" };
			string[] result;
			result = data.Split(stringSeparators, StringSplitOptions.None);

			if (result.Length < 2) return -1;

			return int.Parse(result[1]);
		}

		/// <summary>
		/// インバータ名の設定
		/// </summary>
		/// <param name="index"></param>
		public void SetInvIndex(int index)
		{
			comboBox_InvName.SelectedIndex = index;
		}

		/// <summary>
		/// チェックボックスの値によって重複時指定を有効化する
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void checkBox_AlternateName_CheckedChanged(object sender, EventArgs e)
		{
			if (checkBox_AlternateName.Checked)
			{
				textBox_AlternateName.Enabled = true;
				m_bAlternate = true;
			}
			else
			{
				textBox_AlternateName.Enabled = false;
				m_bAlternate = false;
			}
		}

		/// <summary>
		/// マルチＣＨ表示状態でトリガ設定を操作不能にする
		/// </summary>
		/// <param name="bEnable"></param>
		public void EnableTriggerControl(bool bEnable)
		{
			// Disables both the group and each button, so none of them can be set while
			// multi-channel display is on.
			groupBox107.Enabled = bEnable;
			radioButton_TrgDown.Enabled = bEnable;
			radioButton_TrgHigh.Enabled = bEnable;
			radioButton_TrgLow.Enabled = bEnable;
			radioButton_TrgNoUse.Enabled = bEnable;
			radioButton_TrgUp.Enabled = bEnable;
		}

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Wires the drive, block and checkbox handlers and checks the no-use trigger by default.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(D_WaveDetailsSetting));
			this.comboBox_InvName = new System.Windows.Forms.ComboBox();
			this.groupBox107 = new System.Windows.Forms.GroupBox();
			this.radioButton_TrgDown = new System.Windows.Forms.RadioButton();
			this.radioButton_TrgUp = new System.Windows.Forms.RadioButton();
			this.radioButton_TrgHigh = new System.Windows.Forms.RadioButton();
			this.radioButton_TrgLow = new System.Windows.Forms.RadioButton();
			this.radioButton_TrgNoUse = new System.Windows.Forms.RadioButton();
			this.label87 = new System.Windows.Forms.Label();
			this.groupBox53 = new System.Windows.Forms.GroupBox();
			this.comboBox_Item = new System.Windows.Forms.ComboBox();
			this.label88 = new System.Windows.Forms.Label();
			this.comboBox_Block = new System.Windows.Forms.ComboBox();
			this.label89 = new System.Windows.Forms.Label();
			this.checkBox_AlternateName = new System.Windows.Forms.CheckBox();
			this.textBox_AlternateName = new System.Windows.Forms.TextBox();
			this.groupBox107.SuspendLayout();
			this.groupBox53.SuspendLayout();
			this.SuspendLayout();
			// 
			// comboBox_InvName
			// 
			this.comboBox_InvName.AccessibleDescription = null;
			this.comboBox_InvName.AccessibleName = null;
			resources.ApplyResources(this.comboBox_InvName, "comboBox_InvName");
			this.comboBox_InvName.BackgroundImage = null;
			this.comboBox_InvName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_InvName.Font = null;
			this.comboBox_InvName.FormattingEnabled = true;
			this.comboBox_InvName.Name = "comboBox_InvName";
			this.comboBox_InvName.SelectedIndexChanged += new System.EventHandler(this.comboBox_InvName_SelectedIndexChanged);
			// 
			// groupBox107
			// 
			this.groupBox107.AccessibleDescription = null;
			this.groupBox107.AccessibleName = null;
			resources.ApplyResources(this.groupBox107, "groupBox107");
			this.groupBox107.BackgroundImage = null;
			this.groupBox107.Controls.Add(this.radioButton_TrgDown);
			this.groupBox107.Controls.Add(this.radioButton_TrgUp);
			this.groupBox107.Controls.Add(this.radioButton_TrgHigh);
			this.groupBox107.Controls.Add(this.radioButton_TrgLow);
			this.groupBox107.Controls.Add(this.radioButton_TrgNoUse);
			this.groupBox107.Font = null;
			this.groupBox107.Name = "groupBox107";
			this.groupBox107.TabStop = false;
			// 
			// radioButton_TrgDown
			// 
			this.radioButton_TrgDown.AccessibleDescription = null;
			this.radioButton_TrgDown.AccessibleName = null;
			resources.ApplyResources(this.radioButton_TrgDown, "radioButton_TrgDown");
			this.radioButton_TrgDown.BackgroundImage = null;
			this.radioButton_TrgDown.Font = null;
			this.radioButton_TrgDown.Name = "radioButton_TrgDown";
			this.radioButton_TrgDown.UseVisualStyleBackColor = true;
			// 
			// radioButton_TrgUp
			// 
			this.radioButton_TrgUp.AccessibleDescription = null;
			this.radioButton_TrgUp.AccessibleName = null;
			resources.ApplyResources(this.radioButton_TrgUp, "radioButton_TrgUp");
			this.radioButton_TrgUp.BackgroundImage = null;
			this.radioButton_TrgUp.Font = null;
			this.radioButton_TrgUp.Name = "radioButton_TrgUp";
			this.radioButton_TrgUp.UseVisualStyleBackColor = true;
			// 
			// radioButton_TrgHigh
			// 
			this.radioButton_TrgHigh.AccessibleDescription = null;
			this.radioButton_TrgHigh.AccessibleName = null;
			resources.ApplyResources(this.radioButton_TrgHigh, "radioButton_TrgHigh");
			this.radioButton_TrgHigh.BackgroundImage = null;
			this.radioButton_TrgHigh.Font = null;
			this.radioButton_TrgHigh.Name = "radioButton_TrgHigh";
			this.radioButton_TrgHigh.UseVisualStyleBackColor = true;
			// 
			// radioButton_TrgLow
			// 
			this.radioButton_TrgLow.AccessibleDescription = null;
			this.radioButton_TrgLow.AccessibleName = null;
			resources.ApplyResources(this.radioButton_TrgLow, "radioButton_TrgLow");
			this.radioButton_TrgLow.BackgroundImage = null;
			this.radioButton_TrgLow.Font = null;
			this.radioButton_TrgLow.Name = "radioButton_TrgLow";
			this.radioButton_TrgLow.UseVisualStyleBackColor = true;
			// 
			// radioButton_TrgNoUse
			// 
			this.radioButton_TrgNoUse.AccessibleDescription = null;
			this.radioButton_TrgNoUse.AccessibleName = null;
			resources.ApplyResources(this.radioButton_TrgNoUse, "radioButton_TrgNoUse");
			this.radioButton_TrgNoUse.BackgroundImage = null;
			this.radioButton_TrgNoUse.Checked = true;
			this.radioButton_TrgNoUse.Font = null;
			this.radioButton_TrgNoUse.Name = "radioButton_TrgNoUse";
			this.radioButton_TrgNoUse.TabStop = true;
			this.radioButton_TrgNoUse.UseVisualStyleBackColor = true;
			// 
			// label87
			// 
			this.label87.AccessibleDescription = null;
			this.label87.AccessibleName = null;
			resources.ApplyResources(this.label87, "label87");
			this.label87.Font = null;
			this.label87.Name = "label87";
			// 
			// groupBox53
			// 
			this.groupBox53.AccessibleDescription = null;
			this.groupBox53.AccessibleName = null;
			resources.ApplyResources(this.groupBox53, "groupBox53");
			this.groupBox53.BackgroundImage = null;
			this.groupBox53.Controls.Add(this.comboBox_Item);
			this.groupBox53.Controls.Add(this.label88);
			this.groupBox53.Controls.Add(this.comboBox_Block);
			this.groupBox53.Controls.Add(this.label89);
			this.groupBox53.Font = null;
			this.groupBox53.Name = "groupBox53";
			this.groupBox53.TabStop = false;
			// 
			// comboBox_Item
			// 
			this.comboBox_Item.AccessibleDescription = null;
			this.comboBox_Item.AccessibleName = null;
			resources.ApplyResources(this.comboBox_Item, "comboBox_Item");
			this.comboBox_Item.BackgroundImage = null;
			this.comboBox_Item.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_Item.Font = null;
			this.comboBox_Item.FormattingEnabled = true;
			this.comboBox_Item.Name = "comboBox_Item";
			// 
			// label88
			// 
			this.label88.AccessibleDescription = null;
			this.label88.AccessibleName = null;
			resources.ApplyResources(this.label88, "label88");
			this.label88.Font = null;
			this.label88.Name = "label88";
			// 
			// comboBox_Block
			// 
			this.comboBox_Block.AccessibleDescription = null;
			this.comboBox_Block.AccessibleName = null;
			resources.ApplyResources(this.comboBox_Block, "comboBox_Block");
			this.comboBox_Block.BackgroundImage = null;
			this.comboBox_Block.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_Block.Font = null;
			this.comboBox_Block.FormattingEnabled = true;
			this.comboBox_Block.Name = "comboBox_Block";
			this.comboBox_Block.SelectedIndexChanged += new System.EventHandler(this.comboBox_Block_SelectedIndexChanged);
			// 
			// label89
			// 
			this.label89.AccessibleDescription = null;
			this.label89.AccessibleName = null;
			resources.ApplyResources(this.label89, "label89");
			this.label89.Font = null;
			this.label89.Name = "label89";
			// 
			// checkBox_AlternateName
			// 
			resources.ApplyResources(this.checkBox_AlternateName, "checkBox_AlternateName");
			this.checkBox_AlternateName.Name = "checkBox_AlternateName";
			this.checkBox_AlternateName.UseVisualStyleBackColor = true;
			this.checkBox_AlternateName.CheckedChanged += new System.EventHandler(this.checkBox_AlternateName_CheckedChanged);
			// 
			// textBox_AlternateName
			// 
			resources.ApplyResources(this.textBox_AlternateName, "textBox_AlternateName");
			this.textBox_AlternateName.Name = "textBox_AlternateName";
			// 
			// D_WaveDetailsSetting
			// 
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = null;
			this.Controls.Add(this.textBox_AlternateName);
			this.Controls.Add(this.checkBox_AlternateName);
			this.Controls.Add(this.groupBox107);
			this.Controls.Add(this.comboBox_InvName);
			this.Controls.Add(this.label87);
			this.Controls.Add(this.groupBox53);
			this.Font = null;
			this.Name = "D_WaveDetailsSetting";
			this.groupBox107.ResumeLayout(false);
			this.groupBox107.PerformLayout();
			this.groupBox53.ResumeLayout(false);
			this.groupBox53.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
