/*
 * Struct packed to one-byte alignment, holding an int followed by a string marshalled inline as a
 * fixed 500-character buffer for native calls.
 */
using System.Runtime.InteropServices;

namespace ALRIRIO.STRUCT_FUNCCODE
{
    // **************************************************
    // 内部構造体定義
    // **************************************************

    /// <summary>
    /// INIファイル情報構造体
    /// </summary>
    [StructLayout( LayoutKind.Sequential, Pack=1 )]
	unsafe internal struct iniFile
	{
	    public int Ini_Num;
	    
	    [MarshalAs(UnmanagedType.ByValTStr,SizeConst=500)]
	    public string Ini_String;
	}
}
