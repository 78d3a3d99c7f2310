/*
 * Holds selectable step-number entries read from the STEPNUM section of an INI file, and looks one
 * up by function code set version or by maximum step count. ReadFromFile rebuilds the list from a
 * Count key and numbered StepNum keys, skipping entries that fail to be created or are already
 * present. Find tries an exact version first and then a maximum step match, without the
 * nearest-version fallback.
 */
using System.Collections.Generic;

namespace ALRIRIO
{
    public class CustomizableLogicSelectableStepNumList : List<CustomizableLogicSelectableStepNum>
    {
        public const string SECTION = "STEPNUM";
        private const string KEY_COUNT = "Count";
        private const string KEY_STEP_NUM_FORMAT = "StepNum{0}";

        /// <summary>
        /// An exact version returns at once, in list order. Otherwise the highest version below the
        /// target is kept and returned only when bFindNeary is true. With versions 3, 5 and 9 and
        /// target 7 the result is 5; with target 2 it is null.
        /// </summary>
        public CustomizableLogicSelectableStepNum FindFromRomVersion(ushort usFuncCodeSetVersion, bool bFindNeary)
        {
            CustomizableLogicSelectableStepNum selectableStepNumMin = null;
            foreach (CustomizableLogicSelectableStepNum selectableStepNum in this)
            {
                if (selectableStepNum.FuncCodeSetVersion == usFuncCodeSetVersion)
                {
                    return selectableStepNum;
                }
                if (selectableStepNum.FuncCodeSetVersion < usFuncCodeSetVersion)
                {
                    if ((selectableStepNumMin == null) || (selectableStepNumMin.FuncCodeSetVersion < selectableStepNum.FuncCodeSetVersion))
                    {
                        selectableStepNumMin = selectableStepNum;
                    }
                }
            }
            if (!bFindNeary)
            {
                return null;
            }
            return selectableStepNumMin;
        }

        public CustomizableLogicSelectableStepNum FindFromMaxNumStep(int nMaxNumStep)
        {
            foreach (CustomizableLogicSelectableStepNum selectableStepNum in this)
            {
                if (selectableStepNum.MaxNumStep == nMaxNumStep)
                {
                    return selectableStepNum;
                }
            }
            return null;
        }

        public CustomizableLogicSelectableStepNum Find(ushort usFuncCodeSetVersion, int nMaxNumStep)
        {
            CustomizableLogicSelectableStepNum selectableStepNum = null;
            selectableStepNum = FindFromRomVersion(usFuncCodeSetVersion, false);
            if (selectableStepNum != null)
            {
                return selectableStepNum;
            }
            selectableStepNum = FindFromMaxNumStep(nMaxNumStep);
            if (selectableStepNum != null)
            {
                return selectableStepNum;
            }
            return null;
        }

        private void Add(string strValue)
        {
            CustomizableLogicSelectableStepNum selectableStepNum = CustomizableLogicSelectableStepNum.Create(strValue);
            if (selectableStepNum == null)
            {
                return;
            }
            // Duplicates are judged by List.Contains, that is, by the entry type's equality.
            if (Contains(selectableStepNum))
            {
                return;
            }
            base.Add(selectableStepNum);
        }

        internal void ReadFromFile(CIniReadCustom reader)
        {
            Clear();
            // A missing Count reads as 0, and the keys run from StepNum0 to StepNum(count-1).
            int count = reader.GetIniInt(SECTION, KEY_COUNT, 0);
            for (int i = 0; i < count; i++)
            {
                Add(reader.GetIniString(SECTION, string.Format(KEY_STEP_NUM_FORMAT, i)));
            }
        }
    }
}
