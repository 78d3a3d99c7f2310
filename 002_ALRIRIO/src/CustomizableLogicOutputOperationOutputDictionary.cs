/*
 * Dictionary from step number to output entry, as built by CreateDictionary.
 */
using System.Collections.Generic;

namespace ALRIRIO
{
    class CustomizableLogicOutputOperationOutputDictionary : Dictionary<int, CustomizableLogicOutputOperationOutput>
    {
    }
}
