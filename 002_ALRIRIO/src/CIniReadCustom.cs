/*
 * Extends the cIni reader with typed getters: each reads an entry as text and converts it through
 * ConversionFunc, returning the caller's default when the text is empty or the conversion throws.
 */
using ALRIRIO.Class.CINIread;

namespace ALRIRIO
{
	class CIniReadCustom : cIni
	{
		public CIniReadCustom(string strIniFileName) : base(strIniFileName)
		{
		}
		public int GetIniInt(string strSection, string strEntry, int nDefault)
		{
			return ConversionFunc.toInt(GetIniString(strSection, strEntry), nDefault);
		}
		public decimal GetIniDecimal(string strSection, string strEntry, decimal decDefault)
		{
			return ConversionFunc.parse<decimal>(GetIniString(strSection, strEntry), decDefault);
		}
		public System.Drawing.Color GetIniColor(string strSection, string strEntry, System.Drawing.Color crDefault)
		{
			return ConversionFunc.toColor(GetIniString(strSection, strEntry), crDefault);
		}
	}
}
