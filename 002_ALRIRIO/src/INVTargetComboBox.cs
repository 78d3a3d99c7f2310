/*
 * A combo box that lists connected inverters and tracks which one is selected. setInverterItems
 * fills the list from the API and takes a snapshot of the checked connection entries, which are
 * indexed by the same positions as the list items; later lookups by kyoku or by selected index use
 * that snapshot. The control remembers a last recorded index, so callers can detect and undo
 * changes, and it flags selection changes made by code so event handlers can tell them from user
 * picks.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ALRIRIO;
using ALRIRIO.Class;

using ALRIRIO.Class.CINIread;

namespace ALRIRIO
{
	/// <summary>
	/// 接続インバータ選択用コンボボックスクラス
	/// </summary>
	public class INVTargetComboBox : ComboBox
	{
		/// <summary>
		/// インバータリストを設定する。
		/// </summary>
		/// <returns>-1:取得失敗 0以上:登録件数</returns>
		public int setInverterItems()
		{
#region 定数宣言
			// Stays -1 if anything throws before the count is taken; otherwise it becomes the
			// number of items added, even if a later step fails.
			int errorPoint = -1;
#endregion 定数宣言

			try
			{
				// アイテムをクリア
				this.Items.Clear();

				// インバータリストを読み込み
				string[] invlist = API.GetConnectionInverterList();

				// アイテムに追加
				this.Items.AddRange(invlist);

				// 登録件数
				errorPoint = this.Items.Count;

				ConnectDoc doc = new ConnectDoc();
				// Snapshot used by selectIndexFromKyoku and getSelectedConnectInf, where entry i
				// is read as belonging to list item i.
				m_aoConnectInf = doc.getConnectInfo().GetCheckedInvList();

				if (this.Items.Count > 0)
				{
					this.SelectedIndex = 0;
				}
			}
			catch
			{
			}
			finally
			{
				// 選択インデックスを記録
				m_nLastSelectedIndex = this.SelectedIndex;
			}

			return errorPoint;
		}

		/// <summary>
		/// 選択されたインバータとの接続可否チェック
		/// </summary>
		/// <returns>接続可能か否か</returns>
		public unsafe bool checkInverterConnection()
		{
			bool retFlag = false;

			try
			{
				byte invInfo = 0;
				// Connection counts as possible only when the call returns 0 and reports invInfo
				// 1; with nothing selected the index passed is -1.
				retFlag = API.Loader_Func_Amp_Connect_Check(this.SelectedIndex, &invInfo) == 0 && invInfo == 1;
			}
			catch
			{
			}

			return retFlag;
		}

		// 適用対象コンボボックスで最後に選択されたインデックスを覚えておくメンバ
		public int m_nLastSelectedIndex = -1;

		/// <summary>
		/// プログラムによる選択変更中かどうか
		/// </summary>
		public bool m_bSelectedIndexChangedByProgram;
#region プロパティ

		public bool IsSelectedItemChangedByProgram
		{
			get
			{
				return m_bSelectedIndexChangedByProgram;
			}
		}

		/// <summary>
		/// リストボックスでインバータが選択されているかどうか
		/// </summary>
		public bool IsSelected
		{
			get
			{
				return this.SelectedIndex != -1;
			}
		}

		/// <summary>
		/// 選択中のインデックス
		/// </summary>
		public override int SelectedIndex
		{
			get
			{
				return base.SelectedIndex;
			}
			set
			{
				// Set before assigning so SelectedIndexChanged handlers, which run inside the base
				// setter, see IsSelectedItemChangedByProgram as true; the finally clears it even
				// if the assignment throws.
				m_bSelectedIndexChangedByProgram = true;

				try
				{
					base.SelectedIndex = value;
				}
				finally
				{
					m_bSelectedIndexChangedByProgram = false;
				}
			}
		}
		/// <summary>
		/// 何も選択されていないときは-1
		/// </summary>
		public int LastSelectedIndex
		{
			get
			{
				return m_nLastSelectedIndex;
			}
		}

		/// <summary>
		/// 最後に選択したインデックスから変更されたかどうかを判断
		/// </summary>
		public bool IsSelectedIndexChanged
		{
			get
			{
				return this.SelectedIndex != m_nLastSelectedIndex;
			}
		}

		/// <summary>
		/// 現在の選択インデックスを記録する
		/// </summary>
		/// <returns>記録できたか否か</returns>
		public bool updateSelectedIndex()
		{
			bool retFlag = false;

			try
			{
				// 最後に選択したインデックスを更新
				m_nLastSelectedIndex = this.SelectedIndex;

				retFlag = true;
			}
			catch
			{
			}

			return retFlag;
		}

		/// <summary>
		/// Restores the last recorded index, where -1 clears the selection, and returns the index
		/// that results.
		/// </summary>
		public int undoSelectedIndex()
		{
			this.SelectedIndex = m_nLastSelectedIndex;
			return this.SelectedIndex;
		}

		public int selectIndexFromKyoku(short sKyoku)
		{
			if (m_aoConnectInf != null)
			{
				// The loop does not stop at a match, so if several entries share the nID the last
				// one within the item count wins; with no match the selection stays as it was.
				for (int i = 0; i < m_aoConnectInf.Length; i++)
				{
					if (((CONNECTINF)m_aoConnectInf[i]).nID == sKyoku && i < this.Items.Count)
					{
						this.SelectedIndex = i;
					}
				}
			}
			return SelectedIndex;
		}

		/// <summary>
		/// 現在選択されている局の接続情報を取得
		/// </summary>
		/// <returns></returns>
		public CONNECTINF getSelectedConnectInf()
		{
			CONNECTINF oConnectInf = null;
			// Fetches fresh connection info for the selected entry's nID and yields null when the
			// index lies outside the snapshot or the lookup returns a record with a different nID.
			if (m_aoConnectInf != null && SelectedIndex >= 0 && SelectedIndex < m_aoConnectInf.Length)
			{
				ConnectDoc doc = new ConnectDoc();
				oConnectInf = doc.getConnectInfo().getConnectInfo(((CONNECTINF)m_aoConnectInf[SelectedIndex]).nID);
				if (oConnectInf != null && oConnectInf.nID != ((CONNECTINF)m_aoConnectInf[SelectedIndex]).nID)
				{
					oConnectInf = null;
				}
			}

			return oConnectInf;
		}

		public short getSelectedKyoku()
		{
			// Returns -1 when no valid connection entry is selected.
			if (getSelectedConnectInf() != null)
			{
				return (short)getSelectedConnectInf().nID;
			}

			return (short)-1;
		}

		private object[] m_aoConnectInf;
#endregion
	}
}
