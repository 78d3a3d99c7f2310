    /// <summary>
    /// Static helpers that fetch null-terminated text, and one integer, from Module1. Each string
    /// method copies the native characters into a new managed string on every call, so no result
    /// shares memory with native code. GetUnitChangeEnable returns Module1's integer unchanged. The
    /// public constructor does nothing, and no method uses instance state.
    /// </summary>
    public class WrapInvTypeDisplay
    {
        public WrapInvTypeDisplay()
        {
        }
        public static string GetModelFuncCode()
        {
                unsafe
                {
                        // Constructing a string from the pointer reads up to the first null
                        // character. A null pointer yields an empty string.
                        return new string(Module1.getInvTypeModelFuncCode());
                }
        }
        public static string GetCapacityFuncCode()
        {
                unsafe
                {
                        return new string(Module1.getInvTypeCapacityFuncCode());
                }
        }
        public static string GetInitSetValFuncCode()
        {
                unsafe
                {
                        return new string(Module1.getInvTypeInitSetValFuncCode());
                }
        }
        public static string GetModelFuncCode_EEPROM()
        {
                unsafe
                {
                        return new string(Module1.getInvTypeModelFuncCode_EEPROM());
                }
        }
        public static int GetUnitChangeEnable()
        {
                unsafe
                {
                        return Module1.getUnitChangeEnable();
                }
        }

        public static string GetFuncCodeC21()
        {
                unsafe
                {
                        return new string(Module1.getFuncCodeC21());
                }
        }

        public static string GetFuncCodeF03()
        {
                unsafe
                {
                        return new string(Module1.getFuncCodeF03());
                }
        }

        public static string GetFuncCodeP01()
        {
                unsafe
                {
                        return new string(Module1.getFuncCodeP01());
                }
        }

        public static string GetFuncCodeL31()
        {
                unsafe
                {
                        return new string(Module1.getFuncCodeL31());
                }
        }
}
