namespace VGX_RTM_Dialog
{
	/// <summary>
	/// アナログチャンネルのトリガエッジ（ANALOG_WAVEINF.byTrgEdge、A_WaveDetailsSetting の EDGE_*）
	/// </summary>
	public enum TriggerEdge : byte
	{
		NotUse = 0,		// 使用しない
		HighEdge = 1,	// 立上り
		LowEdge = 2,	// 立下り
	}

	/// <summary>
	/// デジタルチャンネルのトリガ条件（DIGITAL_WAVEINF.byTrgEdge、D_WaveDetailsSetting の EDGE_*）
	/// </summary>
	public enum D_TriggerEdge : byte
	{
		NotUse = 0,		// 使用しない
		HighEdge = 1,	// 立上り
		LowEdge = 2,	// 立下り
		Low = 3,		// Lレベル
		High = 4,		// Hレベル
	}
}
