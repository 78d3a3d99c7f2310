/*
 * Holds step-function child blocks: a lookup keyed by string, and a settings list whose items are
 * child blocks.
 */
namespace ALRIRIO
{
    public class CustomizableLogicStepFunctionChildBlockDictionary : System.Collections.Generic.Dictionary<string, CustomizableLogicStepFunctionChildBlock>
    {
    }

    public class CustomizableLogicStepFunctionChildBlockList : CustomizableLogicSettingItemList<CustomizableLogicStepFunctionChildBlock>
    {
        /// <summary>
        /// The list's factory override returns a fresh, empty child block.
        /// </summary>
        protected override CustomizableLogicStepFunctionChildBlock CreateSetting()
        {
            return (new CustomizableLogicStepFunctionChildBlock());
        }
    }
}
