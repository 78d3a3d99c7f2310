using System.Drawing;
using System.Windows.Forms;

using CommonParts;

namespace ALRIRIO
{
	#region label

	/// <summary>
	/// 機能ブロック名ラベル
	/// </summary>
	internal class CustomizableLogicFunctionBlockNameLabel : CustomizableLogicDrawingLabel
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public CustomizableLogicFunctionBlockNameLabel()
			: base(CustomizableLogicIni.LAYOUT.SymbolBackRGB)
		{
			AutoSize = false;
			AutoEllipsis = true;
			TextAlign = ContentAlignment.MiddleLeft;
		}
	}	// CustomizableLogicFunctionBlockNameLabel
	#endregion	// label

	#region CustomizableLogicSymbolCopySource

	/// <summary>
	/// シンボルのコピー元クラス
	/// </summary>
	internal class CustomizableLogicSymbolCopySource
	{
		/// <summary>
		/// シンボル
		/// </summary>
		private CustomizableLogicSymbolControl m_symbol = null;

		/// <summary>
		/// 操作を行ったシンボルコントロールを取得する
		/// </summary>
		public CustomizableLogicSymbolControl Symbol
		{
			get
			{
				return m_symbol;
			}
		}

		/// <summary>
		/// シンボル原本
		/// </summary>
		private CustomizableLogicSymbolControl m_original = null;

		/// <summary>
		/// オリジナルシンボルを取得する
		/// </summary>
		public CustomizableLogicSymbolControl OriginalSymbol
		{
			get
			{
				return m_original;
			}
		}

		/// <summary>
		/// シンボル原点
		/// </summary>
		private CustomizableLogicSymbolControl m_source = null;

		/// <summary>
		/// オリジナルの位置
		/// </summary>
		private Point m_location100 = Point.Empty;

		/// <summary>
		/// オリジナルの位置(100%表示)を取得する
		/// </summary>
		public Point OriginalLocation100
		{
			get
			{
				return m_location100;
			}
		}

		/// <summary>
		/// オリジナルサイズ
		/// </summary>
		private Size m_size100 = Size.Empty;

		/// <summary>
		/// オリジナルのサイズ(100%表示)を取得する
		/// </summary>
		public Size OriginalSize100
		{
			get
			{
				return m_size100;
			}
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="symbol">シンボルコントロール</param>
		/// <param name="nScale">表示倍率</param>
		public CustomizableLogicSymbolCopySource(CustomizableLogicSymbolControl symbol, int nScale)
		{
			m_symbol = symbol;
			m_original = m_symbol;
			// Position and size are kept in 100% grid units, so bounds can be compared at any
			// zoom.
			m_location100 = CustomizableLogicFunc.Convert_GridPoint(symbol.Location, nScale);
			m_size100 = (Size)CustomizableLogicFunc.Convert_GridPoint((Point)symbol.Size, nScale);
		}

		/// <summary>
		/// 原点を作成する
		/// </summary>
		/// <returns></returns>
		public CustomizableLogicSymbolControl CreateSource()
		{
			// The source clone is made once; later pastes clone from it rather than from the live
			// original.
			if (m_source == null)
			{
				m_source = m_original.CreateClone();
				m_symbol = m_source;
			}
			return m_source;
		}

		/// <summary>
		/// クローンを作成する
		/// </summary>
		/// <returns></returns>
		public CustomizableLogicSymbolControl CreateClone()
		{
			// CreateSource must be called first, or m_source is null and this throws.
			m_symbol = m_source.CreateClone();
			return m_symbol;
		}

		/// <summary>
		/// オリジナルの右下位置を算出する(100%表示)
		/// </summary>
		public Point CalcOriginalBottomRightLocation100()
		{
			// Example: at location (10,20) with size (5,3), the bottom-right corner is (15,23), in
			// 100% grid units.
			return new Point(m_location100.X + m_size100.Width, m_location100.Y + m_size100.Height);
		}	// CalcOriginalBottomRightLocation100
	}
	#endregion	// CustomizableLogicSymbolCopySource

	/// <summary>
	/// シンボルリファレンス情報
	/// </summary>
	public class CustomizableLogicSymbolReference
	{
		/// <summary>
		/// シンボルを取得/設定する
		/// </summary>
		public CustomizableLogicSymbolControl Symbol
		{
			get;
			set;
		}

		/// <summary>
		/// シンボルのコネクト情報を取得/設定する
		/// </summary>
		public CustomizableLogicConnectInfo ConnectInfo
		{
			get;
			set;
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="symbol">シンボル</param>
		/// <param name="connectInfo">シンボルのコネクト情報</param>
		public CustomizableLogicSymbolReference(CustomizableLogicSymbolControl symbol, CustomizableLogicConnectInfo connectInfo)
		{
			Symbol = symbol;
			ConnectInfo = connectInfo;
		}
	}	// SymbolReference
}
