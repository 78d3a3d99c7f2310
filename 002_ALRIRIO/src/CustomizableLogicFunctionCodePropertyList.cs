/*
 * Keeps an ordered list of function code entries built from a wrapped function code collection,
 * and answers lookups used to pick a code type, a number and a name. Entries are added only when
 * their code parses. The listing methods hide entries whose secret mode is not shown, while the
 * name, code and containment lookups ignore secret mode. SetDefaultParameter uses IsEnabled and
 * Contains to fall back to the first entry when a parameter pair is out of range or matches
 * nothing.
 */
using System.Collections.Generic;

namespace ALRIRIO
{
    public class CustomizableLogicFunctionCodePropertyList
    {
        /// <summary>
        /// Gate entries with secret mode 1 and 2 respectively in the listing methods.
        /// </summary>
        private bool m_bShowSecret1;
        private bool m_bShowSecret2;

        private List<CustomizableLogicFunctionCodePropertyInfo> m_functionCodeList = new List<CustomizableLogicFunctionCodePropertyInfo>();

        public bool AddInfo(string strCode, string strName, ushort usDataFormat, double dUpperLimit, double dLowerLimit)
        {
            bool blRet = false;
            CustomizableLogicFunctionCodePropertyInfo wkInfo = CustomizableLogicFunctionCodePropertyInfo.Create(strCode, strName, usDataFormat, dUpperLimit, dLowerLimit);

            if (wkInfo != null)
            {
                m_functionCodeList.Add(wkInfo);
                blRet = true;
            }
            return blRet;
        }

        /// <summary>
        /// Clears first, so a null collection leaves the list empty. Entries whose code fails to
        /// parse are skipped, and the secret mode is copied only onto the entry just added, which
        /// is the last one.
        /// </summary>
        public void CreateListFromFuncCodeCollection(CustomizableLogicWrapFuncCodeCollection funcCodeCollection)
        {
            m_functionCodeList.Clear();

            if (funcCodeCollection != null)
            {
                CustomizableLogicWrapFuncCode funcCode = null;

                for (int intIdx = 0; intIdx < funcCodeCollection.getSizeAllFuncCode(); intIdx++)
                {
                    funcCode = funcCodeCollection.getFuncCode(intIdx);

                    if (AddInfo(funcCode.getCode(), funcCode.getName(), funcCode.getDataFormat(), funcCode.getMaxValue(), funcCode.getMinValue()))
                    {
                        m_functionCodeList[m_functionCodeList.Count - 1].SecretMode = funcCode.getSecret();
                    }
                }
            }
        }

        /// <summary>
        /// Distinct code types of visible entries in first-seen order; for types A, B, A the result
        /// is A, B.
        /// </summary>
        public List<string> GetFunctionTypeCodeList()
        {
            List<string> newList = new List<string>();

            foreach (CustomizableLogicFunctionCodePropertyInfo info in m_functionCodeList)
            {
                if (ShowSecretCode(info) && (!(newList.Contains(info.CodeType))))
                {
                    newList.Add(info.CodeType);
                }
            }
            return newList;
        }

        /// <summary>
        /// Matching is against each entry's full Code, not its CodeType; the result keeps the order
        /// and any duplicates of targetList.
        /// </summary>
        public List<string> GetFunctionCodeTypeListInList(List<string> targetList)
        {
            List<string> retList = new List<string>();

            foreach (string item in targetList)
            {
                if (Contains(item))
                {
                    retList.Add(item);
                }
            }
            return retList;
        }

        public void RemoveFunctionCodeWithoutList(List<string> targetList)
        {
            // Walks backwards so that removing an item does not shift the entries still to be
            // checked.
            for (int intIdx = m_functionCodeList.Count - 1; intIdx >= 0; intIdx--)
            {
                if (!targetList.Contains(m_functionCodeList[intIdx].Code))
                {
                    m_functionCodeList.Remove(m_functionCodeList[intIdx]);
                }
            }
        }

        public List<string> GetFunctionNoList(string strTargetCode)
        {
            List<string> newList = new List<string>();

            foreach (CustomizableLogicFunctionCodePropertyInfo info in m_functionCodeList)
            {
                if (ShowSecretCode(info) && (info.CodeType == strTargetCode))
                {
                    newList.Add(info.CodeNumber);
                }
            }
            return newList;
        }

        /// <summary>
        /// The first match wins and secret mode is not checked; no match gives an empty string.
        /// </summary>
        public string GetFunctionName(string strTargetCode, string strTargetNo)
        {
            foreach (CustomizableLogicFunctionCodePropertyInfo info in m_functionCodeList)
            {
                if ((info.CodeType == strTargetCode) && (info.CodeNumber == strTargetNo))
                {
                    return info.Name;
                }
            }
            return string.Empty;
        }

        public CustomizableLogicFunctionCodePropertyInfo GetFunctionCode(string strTargetCode)
        {
            foreach (CustomizableLogicFunctionCodePropertyInfo info in m_functionCodeList)
            {
                if ((strTargetCode == info.Code))
                {
                    return info;
                }
            }
            return null;
        }

        /// <summary>
        /// Both values must lie in 0 to 255 before the cast to byte, which drops any fraction: 12.7
        /// and 3.0 are checked as bytes 12 and 3.
        /// </summary>
        public bool IsEnabled(double dParameter1, double dParameter2)
        {
            bool blRet = false;

            if ((IsEnableParameter(dParameter1)) && (IsEnableParameter(dParameter2)))
            {
                blRet = Contains((byte)dParameter1, (byte)dParameter2);
            }
            return blRet;
        }

        public bool Contains(byte byAddressH, byte byFuncNo)
        {
            foreach (CustomizableLogicFunctionCodePropertyInfo info in m_functionCodeList)
            {
                if (info.IsEqual(byAddressH, byFuncNo))
                {
                    return true;
                }
            }
            return false;
        }

        public bool Contains(string strTargetCode)
        {
            foreach (CustomizableLogicFunctionCodePropertyInfo info in m_functionCodeList)
            {
                if (strTargetCode == info.Code)
                {
                    return true;
                }
            }
            return false;
        }

        public bool SetDefaultParameter(ref double dParameter1, ref double dParameter2)
        {
            bool blRet = false;

            // Only when the list is non-empty and the current pair is not enabled are both values
            // overwritten with the first entry's parsed code. If that parse fails, they are left
            // at 0 and false is returned.
            if ((1 <= m_functionCodeList.Count) && (!(IsEnabled(dParameter1, dParameter2))) && (m_functionCodeList[0].TryParse(out dParameter1, out dParameter2)))
            {
                blRet = true;
            }
            return blRet;
        }

        private bool ShowSecretCode(CustomizableLogicFunctionCodePropertyInfo info)
        {
            bool blRet = false;

            // Any secret mode other than 0, 1 or 2 hides the entry.
            switch (info.SecretMode)
            {
                case 0:
                    blRet = true;
                    break;
                case 1:
                    blRet = m_bShowSecret1;
                    break;
                case 2:
                    blRet = m_bShowSecret2;
                    break;
            }
            return blRet;
        }

        private static bool IsEnableParameter(double dParameter)
        {
            return ((0x00 <= dParameter) && (dParameter <= 0xFF));
        }
    }
}
