using System.ComponentModel;

namespace ALRIRIO{
	/// <summary>
	/// カスタマイズロジックの比較情報リスト
	/// </summary>
	public class CustomizableLogicCompareInfoList : BindingList<CustomizableLogicCompareInfo>{
	}
}
