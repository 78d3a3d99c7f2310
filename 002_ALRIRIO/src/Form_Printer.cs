/*
 * Keeps a table of rows that tie an input/output symbol and its detail type to a number, with
 * lookups in both directions. AddRow appends rows without checking for duplicates.
 * GetTargetInputOutputTypeSymbolRow finds a row by symbol reference and type, and GetTargetSymbol
 * finds the symbol by type and number; each returns the first match in insertion order, or null.
 * The last class has only an empty constructor.
 */
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace ALRIRIO
{
	/// <summary>
	/// 入出力タイプごとのシンボル番号一覧
	/// </summary>
	public class CustomizableLogicInputOutputTypeSymbol
	{
		private CustomizableLogicInOutControl m_inoutControl;
		private CustomizableLogicInOutControl.SymbolDetailTypes m_symbolDetailTypes;
		private int m_no;

		/// <summary>
		/// 入出力タイプごとのシンボル取得
		/// </summary>
		public CustomizableLogicInOutControl InOutControl
		{
			get
			{
				return m_inoutControl;
			}
			set
			{
				m_inoutControl = value;
			}
		}

		/// <summary>
		/// 入出力タイプ
		/// </summary>
		public CustomizableLogicInOutControl.SymbolDetailTypes SymbolDetailTypes
		{
			get
			{
				return m_symbolDetailTypes;
			}
			set
			{
				m_symbolDetailTypes = value;
			}
		}

		/// <summary>
		/// 番号
		/// </summary>
		public int No
		{
			get
			{
				return m_no;
			}
			set
			{
				m_no = value;
			}
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="inoutControl">シンボル</param>
		/// <param name="symbolDetailTypes">入出力タイプ</param>
		/// <param name="no">番号</param>
		public CustomizableLogicInputOutputTypeSymbol(CustomizableLogicInOutControl inoutControl, CustomizableLogicInOutControl.SymbolDetailTypes symbolDetailTypes, int no)
		{
			m_inoutControl = inoutControl;
			m_symbolDetailTypes = symbolDetailTypes;
			m_no = no;
		}

	}

	/// <summary>
	/// 入出力シンボルの入出力タイプとシンボル番号マスタ
	/// </summary>
	public class CustomizableLogicInputOutputTypeSymbolList
	{
		/// <summary>
		/// Insertion order decides which of several matching rows a lookup returns.
		/// </summary>
		private List<CustomizableLogicInputOutputTypeSymbol> m_inputOutputTypeSymbolList = new List<CustomizableLogicInputOutputTypeSymbol>();


		/// <summary>入出力タイプごとのシンボル番号一覧</summary>
		public  List<CustomizableLogicInputOutputTypeSymbol> InputOutputTypeSymbolList { get { return m_inputOutputTypeSymbolList; } }


		/// <summary>
		/// マスタ行を追加する
		/// </summary>
		/// <param name="inoutControl">シンボル</param>
		/// <param name="symbolDetailTypes">入出力タイプ</param>
		/// <param name="no">番号</param>
		public void AddRow(CustomizableLogicInOutControl inoutControl, CustomizableLogicInOutControl.SymbolDetailTypes symbolDetailTypes, int no)
		{
			// Adding the same symbol and type twice keeps both rows, and lookups then return the
			// first.
			m_inputOutputTypeSymbolList.Add(new CustomizableLogicInputOutputTypeSymbol(inoutControl, symbolDetailTypes, no));
		}

		/// <summary>
		/// 指定したシンボルと入出力タイプに対応するマスタ行を返す
		/// </summary>
		/// <param name="inoutControl">シンボル</param>
		/// <param name="symbolDetailTypes">入出力タイプ</param>
		/// <returns>CustomizableLogicInputOutputTypeSymbol: 指定したシンボルと入出力タイプに対応するマスタ行、存在しない場合は(null)</returns>
		public CustomizableLogicInputOutputTypeSymbol GetTargetInputOutputTypeSymbolRow(CustomizableLogicInOutControl inoutControl, CustomizableLogicInOutControl.SymbolDetailTypes symbolDetailTypes)
		{
			foreach (CustomizableLogicInputOutputTypeSymbol it in this.m_inputOutputTypeSymbolList)
			{
				// Both the symbol reference and the detail type must match, so one symbol can
				// carry a separate number for each type.
				if (inoutControl == it.InOutControl && symbolDetailTypes == it.SymbolDetailTypes)
				{
					return it;
				}
			}
			return null;
		}

		/// <summary>
		/// 指定した入出力タイプとシンボル番号に対応するマスタ行のシンボルを返す
		/// </summary>
		/// <param name="symbolDetailTypes">入出力タイプ</param>
		/// <param name="no">シンボル番号</param>
		/// <returns>CustomizableLogicInOutControl: 指定した入出力タイプとシンボル番号に対応するマスタ行のシンボル、存在しない場合は(null)</returns>
		public CustomizableLogicInOutControl GetTargetSymbol(CustomizableLogicInOutControl.SymbolDetailTypes symbolDetailTypes, int no)
		{
			foreach (CustomizableLogicInputOutputTypeSymbol it in m_inputOutputTypeSymbolList)
			{
				// A number is unique only together with its detail type; for example, number 1
				// under two different types can map to two different symbols.
				if (no == it.No && symbolDetailTypes == it.SymbolDetailTypes)
				{
					return it.InOutControl;
				}
			}
			return null;
		}
	}




	/// <summary>
	/// ステップ割付印刷クラス
	/// </summary>
	public class CustomizableLogicAssignStep
	{
		// コンストラクタ
		public CustomizableLogicAssignStep()
		{
		}
	}
}
