/*
 * Settings list whose factory creates empty step-function tabs.
 */
namespace ALRIRIO
{
    public class CustomizableLogicStepFunctionTabList : CustomizableLogicSettingItemList<CustomizableLogicStepFunctionTab>
    {
        protected override CustomizableLogicStepFunctionTab CreateSetting()
        {
            return (new CustomizableLogicStepFunctionTab());
        }
    }
}
