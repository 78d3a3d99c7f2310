/*
 * Typed setting list of CustomizableLogicKisyuInfo items. IsTargetKisyu is a membership test
 * through the base Contains. CreateSetting gives the base class a new empty item to fill.
 */
namespace ALRIRIO {
    #region using ............

    using System;

    #endregion

    #region CustomizableLogicKisyuSettingList

    public class CustomizableLogicKisyuSettingList : CustomizableLogicSettingItemList<CustomizableLogicKisyuInfo> {
        public const string XML_TAG_KISYU = "Kisyu";

        /// <summary>
        /// 機種のチェックを行います。
        /// </summary>
        /// <param name="kisyuInfo">CustomizableLogicKisyuInfo</param>
        /// <returns>対象機種のときtrue</returns>
        public bool IsTargetKisyu(CustomizableLogicKisyuInfo kisyuInfo) {
            // Whether two Kisyu entries match depends on the equality that
            // CustomizableLogicKisyuInfo defines.
            return base.Contains(kisyuInfo);
        }

#region oberride

        protected override CustomizableLogicKisyuInfo CreateSetting() {
            return new CustomizableLogicKisyuInfo();
        }

#endregion
    }
#endregion
}
