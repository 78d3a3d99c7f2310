/*
 * Setting list of output entries whose CreateSetting override supplies a new, empty entry for the
 * base list to fill.
 */
namespace ALRIRIO
{
    class CustomizableLogicOutputOperationOutputList : CustomizableLogicSettingItemList<CustomizableLogicOutputOperationOutput>
    {
        /////////////////////////////////////////////////////////
        // メソッド定義

        #region CreateSetting()
        /// <summary>
        /// CreateSetting
        /// CustomizableLogicOutputOperationOutputを返却する 
        /// </summary>
        /// <returns>CustomizableLogicOutputOperationOutput</returns> 
        protected override CustomizableLogicOutputOperationOutput CreateSetting()
        {
            // Each call returns a fresh entry with step 0 and empty strings until its XML is read.
            return new CustomizableLogicOutputOperationOutput();
        }
        #endregion
    }
}
