/*
 * Maps a tab page and in/out control pair, combined by CustomizableLogicInOutLinkKey.Create, to
 * its link value. GetOrCreate stores an empty value on a miss, while Get leaves the dictionary
 * unchanged and returns null on a miss.
 */
using System.Collections.Generic;

namespace ALRIRIO
{
    public class CustomizableLogicInOutLinkDictionary : Dictionary<CustomizableLogicInOutLinkKey, CustomizableLogicInOutLinkValue>
    {
        public CustomizableLogicInOutLinkValue GetOrCreate(CustomizableLogicTabPage tabPage, CustomizableLogicInOutControl inoutControl)
        {
            CustomizableLogicInOutLinkKey key = CustomizableLogicInOutLinkKey.Create(tabPage, inoutControl);
            if (!ContainsKey(key))
            {
                // Later calls with an equal key get this same instance, so callers can fill it in
                // place.
                this[key] = new CustomizableLogicInOutLinkValue();
            }

            return this[key];
        }

        public CustomizableLogicInOutLinkValue Get(CustomizableLogicTabPage tabPage, CustomizableLogicInOutControl inoutControl)
        {
            CustomizableLogicInOutLinkValue value = null;
            CustomizableLogicInOutLinkKey key = CustomizableLogicInOutLinkKey.Create(tabPage, inoutControl);
            if (ContainsKey(key))
            {
                value = this[key];
            }

            return value;
        }
    }

}
