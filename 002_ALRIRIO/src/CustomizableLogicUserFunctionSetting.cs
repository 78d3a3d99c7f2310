/*
 * Reads the user function section of the settings. Each indexed key adds one code ID in order, and
 * the maximum value length falls back to 20 when it is absent. CreateFunctionCodeList turns the
 * IDs into user function code entries, skips IDs the collection does not return, and keeps the
 * configured order.
 */
using System.Collections.Generic;

namespace ALRIRIO
{
	public class CustomizableLogicUserFunctionSetting : CustomizableLogicCountIni
	{
		private List<string> m_functionCodeList = new List<string>();
		private int m_nMaxValueLength = DEFAULT_MAX_VALUE_LENGTH;

		private const string SECTION = "USERFUNCTION";
		private const string KEY_FUNCTION_CODE = "FunctionCode{0}";
		private const string KEY_MAX_VALUE_LENGTH = "MaxValueLength";
		private const int DEFAULT_MAX_VALUE_LENGTH = 20;

		public int MaxValueLength
		{
			get { return m_nMaxValueLength; }
		}

		protected override string Section
		{
			get { return SECTION; }
		}

		public CustomizableLogicUserFunctionCodeList CreateFunctionCodeList(CustomizableLogicWrapFuncCodeCollection funcCodeCollection)
		{
			CustomizableLogicUserFunctionCodeList ret = new CustomizableLogicUserFunctionCodeList();

			foreach (string id in m_functionCodeList)
			{
				// An ID that maps to nothing is dropped without error, so the result can be
				// shorter than the configured list.
				CustomizableLogicWrapFuncCode wrapFunc = funcCodeCollection.getFuncCode(id);
				if (wrapFunc != null)
				{
					ret.Add(new CustomizableLogicUserFunctionCode(wrapFunc));
				}
			}

			return ret;
		}

		internal override void ReadFromFile(CIniReadCustom reader)
		{
			base.ReadFromFile(reader);

			m_nMaxValueLength = reader.GetIniInt(SECTION, KEY_MAX_VALUE_LENGTH, DEFAULT_MAX_VALUE_LENGTH);
		}

		internal override void ReadOneKey(CIniReadCustom reader, int nIndex)
		{
			try
			{
				// When reading the key throws, nothing is added and the later codes move up one
				// position.
				m_functionCodeList.Add(reader.GetIniString(SECTION, string.Format(KEY_FUNCTION_CODE, nIndex)));
			}
			catch
			{
			}
		}

	}
}
