/*
 * Settings list whose factory creates empty step-function groups.
 */
namespace ALRIRIO
{
    public class CustomizableLogicStepFunctionGroupList : CustomizableLogicSettingItemList<CustomizableLogicStepFunctionGroup>
    {
        protected override CustomizableLogicStepFunctionGroup CreateSetting()
        {
            return (new CustomizableLogicStepFunctionGroup());
        }
    }
}
