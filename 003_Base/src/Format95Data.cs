/*
 * Format95データの内容解析
 */

using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// Unpacks a 16-bit Format95 word into two digital input flags, a digital output flag, three
/// two-bit I/O type fields and a step flag, and packs them back into a word. The constructor
/// decodes the word once through SetValue. After that, the properties and the two index accessors
/// read or change the decoded fields, and GetValue rebuilds a word from their current values. Only
/// bits 0-4, 7-8, 11-12 and 15 carry data.
/// </summary>
public class Format95Data
{
	public enum IoType
	{
		None = 0,
		Digital = 1,
		Analog = 2,
		DigitalType = Digital,
		AnalogType = Analog
	}

	/* コマンド実行フラグ用BITフィールド構造定義 */
	public Format95Data(ushort wValue)
	{
		SetValue(wValue);
	}

	// フィールド

	/* デジタル入力信号1の状態 */
	public bool DigitalInput1
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get{return _fDigitalInput1;}
		[param: MarshalAs(UnmanagedType.U1)]
		set{_fDigitalInput1 = value;}
	}  

	/* デジタル入力信号2の状態 */
	public bool DigitalInput2
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get{return _fDigitalInput2;}
		[param: MarshalAs(UnmanagedType.U1)]
		set{_fDigitalInput2 = value;}
	}  

	/* デジタル出力信号の状態 */
	public bool DigitalOutput
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get{return _fDigitalOutput;}
		[param: MarshalAs(UnmanagedType.U1)]
		set{_fDigitalOutput = value;}
	}  

	/* FnDT945の入力種別(最初の引数) */
	public IoType InputType1
	{
		get{return _ioInputType1;}
		set{_ioInputType1 = value;}
	}  

	/* FnDT945の入力種別(2番目の引数) */
	public IoType InputType2
	{
		get{return _ioInputType2;}
		set{_ioInputType2 = value;}
	}  

	/* FnDT945の出力種別 */
	public IoType OutputType
	{
		get{return _ioOutputType;}
		set{_ioOutputType = value;}
	}  

	/* ステップ実行状態 */
	public bool StepEnabled
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get{return _fStepEnabled;}
		[param: MarshalAs(UnmanagedType.U1)]
		set{_fStepEnabled = value;}
	}  

	// メソッド
	/*
	 * デジタル入力信号の状態のアクセス
	 */
	[return: MarshalAs(UnmanagedType.U1)]
	public bool get_DigitalInput(int nIndex)
	{
		bool v = false; // 戻り値
		// Index 0 reads input 1 and index 1 reads input 2; any other index returns false rather
		// than throwing.
		switch(nIndex)
		{
		case 0:
			v = _fDigitalInput1;
			break;
		case 1:
			v = _fDigitalInput2;
			break;
		default:
			break;
		}
		return v;
	}
	/*
	 * FnDT945の入力種別
	 */
	[IndexerName("InputType")]
	public IoType this[int nIndex]
	{
		// Read-only: index 0 and 1 give the two input types, and any other index yields
		// IoType.None. The IndexerName attribute exposes this indexer under the name InputType.
		get
		{
			IoType v = IoType.None; // 戻り値
				switch(nIndex)
			{
			case 0:
				v = _ioInputType1;
				break;
			case 1:
				v = _ioInputType2;
				break;
			default:
				v = IoType.None;
				break;
			}
			return v;
		}
	}  

	/* 値取得（SetValue の逆） */
	public ushort GetValue()
	{
		// Reverse of SetValue: each type is masked to two bits, and bits 5-6, 9-10 and 13-14
		// always come back as zero. For example, decoding 0x8809 gives input 1 on, input type 1
		// Digital, output type Digital and step on, and packing those fields again gives 0x8809.
		int wValue = (_fDigitalInput1 ? 1 : 0) | (_fDigitalInput2 ? 2 : 0) | (_fDigitalOutput ? 4 : 0);
		wValue |= ((int)_ioInputType1 & 3) << 3;
		wValue |= ((int)_ioInputType2 & 3) << 7;
		wValue |= ((int)_ioOutputType & 3) << 11;
		wValue |= (_fStepEnabled ? 1 : 0) << 15;
		return (ushort)wValue;
	}

	/* 値設定 */
	private void SetValue(ushort wValue)
	{
		byte wBit = (byte)(wValue & 1);
		_fDigitalInput1 = (wBit != 0);

		wBit = (byte)((wValue>>1) & 1);
		_fDigitalInput2 = (wBit != 0);

		wBit = (byte)((wValue>>2) & 1);
		_fDigitalOutput = (wBit != 0);

		// A field holding 3 becomes an IoType value with no named member; a field holding 0
		// becomes None.
		_ioInputType1 = (IoType)((wValue>>3 ) & 3);
		
		_ioInputType2 = (IoType)((wValue>>7 ) & 3);
		
		_ioOutputType = (IoType)((wValue>>11 ) & 3);

		wBit = (byte)((wValue>>15) & 1);
		_fStepEnabled = (wBit != 0);
	}     

	// データメンバ
	private bool _fDigitalInput1;	// デジタル入力信号1
	private bool _fDigitalInput2;	// デジタル入力信号2
	private bool _fDigitalOutput;	// デジタル出力信号
	private IoType _ioInputType1;		// FnT0945の入力種別(1)
	private IoType _ioInputType2;		// FnT0945の入力種別(2)
	private IoType _ioOutputType;		// FnT0945の出力種別
	private bool _fStepEnabled;		// ステップ実行状態
};
