/*
 * Declares the entry points of the native FLoader library and wraps a subset in the "extended"
 * region, where each wrapper passes addresses of stack locals as out pointers and turns any
 * nonzero native status into an ArgumentException. The wrappers convert between external codes
 * (model, series, voltage, capacity) and the loader's internal indices, and back again. The
 * lookups form a chain: a model index is needed for a region index, both are needed for a voltage
 * index, and all three are needed for a capacity index. ToLoaderInternalIndex runs that chain and
 * tolerates failed steps. Two small helpers switch a control's painting off and on with
 * WM_SETREDRAW.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;


namespace ALRIRIO
{
    partial class API
    {
        /// <summary>
        /// Window message value sent by SuspendUpdate with wParam 0 (stop painting) and by
        /// ResumeUpdate with wParam 1 (paint again).
        /// </summary>
        private const int WM_SETREDRAW = 0x000B;

        /// <summary>
        /// All native functions return an int status; the wrappers below treat 0 as success. Byte*
        /// parameters point at 8-bit buffers, but C# char* points at 16-bit UTF-16 units, so a
        /// caller's buffer type must match the declaration it calls.
        /// </summary>
        [DllImport("Floader.dll", CallingConvention = CallingConvention.Cdecl)]
        unsafe public static extern int Loader_Func_KisyuString_Get(Byte* pszKisyu);

        [DllImport("Floader.dll", CallingConvention = CallingConvention.Cdecl)]
        unsafe public static extern int Loader_Func_CustomizableKisyuString_Get(Byte* pszKisyu);

        /// <summary>
        /// Private, so other code reaches it only through ToModelIndex.
        /// </summary>
        [DllImport("FLoader.dll", CallingConvention = CallingConvention.Cdecl)]
        unsafe private static extern int Loader_Func_Kisyu_INDEX_Get(int nINV_Kisyu, int* nKisyu);

        [DllImport("FLoader.dll", CallingConvention = CallingConvention.Cdecl)]
        unsafe public static extern int Loader_Func_LangString_Get(int nKisyu, char* pszLang);

        [DllImport("FLoader.dll", CallingConvention = CallingConvention.Cdecl)]
        unsafe public static extern int Loader_Func_VoltStringList_Get(int nInitSetVal, int nKisyu, char* pszVoltName);

        /// <summary>
        /// Takes a voltage code plus the region index (nInitSetVal) and the model index, and writes
        /// the loader's voltage index through nVolt; wrapped by ToVoltageIndex.
        /// </summary>
        [DllImport("FLoader.dll", CallingConvention = CallingConvention.Cdecl)]
        unsafe public static extern int Loader_Func_Volt_INDEX_Get(ushort nVolt_CopyInf, int nInitSetVal, int nKisyu, int* nVolt);

        [DllImport("FLoader.dll", CallingConvention = CallingConvention.Cdecl)]
        unsafe public static extern int Loader_Func_CapaStringList_Get(int nInitSetVal, int nKisyu, int nVolt, char* pszCapacity);

        /// <summary>
        /// Same pattern one level deeper: a capacity code plus region, model and voltage indices
        /// gives a capacity index; wrapped by ToCapacityIndex.
        /// </summary>
        [DllImport("FLoader.dll", CallingConvention = CallingConvention.Cdecl)]
        unsafe public static extern int Loader_Func_Capa_INDEX_Get(ushort ｎCapa_CopyInf, int nInitSetVal, int nKisyu, int nVolt, int* nCapa);

        [DllImport("Floader.dll", CallingConvention = CallingConvention.Cdecl)]
        unsafe private static extern int Loader_FuncSafe_InitStringList_Get(int nKisyu, char* pszInit);

        [DllImport("FLoader.dll", CallingConvention = CallingConvention.Cdecl)]
        unsafe private static extern int Loader_Func_InitStringList_Get(int nKisyu, char* pszIniList);

        [DllImport("FLoader.dll", CallingConvention = CallingConvention.Cdecl)]
        unsafe static extern int Loader_FuncSafe_InitStringList_Get(int nKisyu, char* pszIniList, bool isDecode);

        [DllImport("FLoader.dll", CallingConvention = CallingConvention.Cdecl)]
        unsafe static extern int Loader_CurrentRatingSwitch_List_Get(char* list);

        [DllImport("FLoader.dll", CallingConvention = CallingConvention.Cdecl)]
        unsafe static extern int Loader_Func_ConnectInvList_Get(char* pszAmpList);


        [DllImport("FLoader.dll", CallingConvention = CallingConvention.Cdecl)]
        unsafe public static extern int Loader_Func_File_Search_Get(int nKisyu, char* pszFileName);

        [DllImport("FLoader.dll", CallingConvention = CallingConvention.Cdecl)]
        unsafe public static extern int Loader_Func_File_DefaultSearch_Get(int nKisyu, int nRomNo, char* pszFileName);

        [DllImport("FLoader.dll", CallingConvention = CallingConvention.Cdecl)]
        unsafe private static extern int Loader_Func_FilterString_Get(int nKisyu, char* pszFilter);

        /// <summary>
        /// Private, reached through ChangeTargetInverter, which turns a nonzero status into an
        /// exception.
        /// </summary>
        [DllImport("FLoader.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern int Loader_Func_Chenge_INV(int nAmp);

        /// <summary>
        /// The IntPtr result is ignored by both callers.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern IntPtr SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);

        /// <summary>
        /// These Loader_Com_* entries declare StdCall while most others declare Cdecl; the declared
        /// convention has to match the export, or the stack is left unbalanced when the call
        /// returns.
        /// </summary>
        [DllImport("FLoader.dll", CallingConvention = CallingConvention.StdCall)]
        unsafe public static extern int Loader_Com_ConectCheckGet(bool* check);

        [DllImport("FLoader.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int Loader_Com_ConectCheckSet(bool check);

        [DllImport("Floader.dll", CallingConvention = CallingConvention.StdCall)]
        unsafe public static extern int Loader_Com_ConectCheckIntervalGet(int* nMilliSec);

        [DllImport("Floader.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int Loader_Com_InitializeConnectInfo();

        [DllImport("FLoader.dll", CallingConvention = CallingConvention.Cdecl)]
        unsafe public static extern int Loader_Func_ConnectionNo_Get(int* nAmp);

        [DllImport("FLoader.dll", CallingConvention = CallingConvention.StdCall)]
        unsafe public static extern int Loader_Func_Amp_Connect_Check(int nAmpNo, Byte* byDate);

        [DllImport("FLoader.dll", CallingConvention = CallingConvention.Cdecl)]
        unsafe private static extern int Loader_Func_Rom_Check(int nAmpNo, char* pszFileName, Byte* byDate);

        [DllImport("FLoader.dll", CallingConvention = CallingConvention.Cdecl)]
        unsafe public static extern int Loader_Func_TP_Connect_check(Byte* byTPflug);
        
        [DllImport("FLoader.dll", CallingConvention = CallingConvention.StdCall)]
        unsafe public static extern int Loader_Com_TypeGet(int* type);

        [DllImport("FLoader.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int Loader_Com_TypeSet(int type);

        /// <summary>
        /// The struct is passed by ref, so native code reads and writes the caller's instance in
        /// place, and its managed layout has to match what the library expects.
        /// </summary>
        [DllImport("FLoader.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int Loader_Com_SettingGet(int type, ref SPrdSupData_View param);

        [DllImport("FLoader.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int Loader_Com_SettingSet(int type, ref SPrdSupData_View param);

        [DllImport("FLoader.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int Loader_Com_ConectSetGet(ref FormSource.ConnectionForm.stConnectedSetData_View param);

        [DllImport("FLoader.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int Loader_Com_ConectSetSet(ref FormSource.ConnectionForm.stConnectedSetData_View param);

        [DllImport("FLoader.dll", CallingConvention = CallingConvention.StdCall)]
        unsafe public static extern int Loader_Com_StateGet(int nNo, int* nState, Char* pszKisyu);

        [DllImport("FLoader.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int Loader_Com_StateReady();

        /// <summary>
        /// Writes a model's default region, voltage and capacity indices through three pointers in
        /// a single call.
        /// </summary>
        [DllImport("FLoader.dll", CallingConvention = CallingConvention.Cdecl)]
        unsafe public static extern int Loader_Func_Default_INV(int kisyu, int* init, int* volt, int* capa);

        /// <summary>
        /// Public overload of the private Rom_Check above; C# picks between them by parameter
        /// count, and this one also returns a ROM number and a connect byte through pointers.
        /// </summary>
        [DllImport("FLoader.dll", CallingConvention = CallingConvention.Cdecl)]
        unsafe public static extern int Loader_Func_Rom_Check(int nAmpNo, char* pszFileName, Byte* byDate, int* RomNo, Byte* byConnect);

        /// <summary>
        /// Returns four codes for one model index in a single call; ToFormat17Kisyu copies them
        /// into out parameters.
        /// </summary>
        [DllImport("FLoader.dll", CallingConvention = CallingConvention.Cdecl)]
        unsafe public static extern int Loader_Func_Kisyu_Format17_Get(
            int nKisyu,
            ushort* pwKisyuCode,
            ushort* pwGenerationCode,
            ushort* pwOptionalCode,
            ushort* pwKisyuIdCode);

        [DllImport("FLoader.dll", CallingConvention = CallingConvention.Cdecl)]
        unsafe public static extern int Loader_Func_Lang_INDEX_Get(Int32 nKisyu, UInt16 wSeriesCode, Int32* nLang);

        [DllImport("FLoader.dll", CallingConvention = CallingConvention.Cdecl)]
        unsafe public static extern int Loader_Func_Lang_Format17_Get(Int32 nKisyu, Int32 nLang, UInt16* wSeriesCode);

        /// <summary>
        /// With no CallingConvention given, DllImport uses Winapi, which is StdCall on 32-bit
        /// Windows.
        /// </summary>
        [DllImport("FLoader.dll")]
        unsafe public static extern int Loader_Func_Lang_Str_Get(
            Int32 nKisyu, Int32 nLang,
            char* pszInitSetVal);

        [DllImport("FLoader.dll", CallingConvention = CallingConvention.Cdecl)]
        unsafe public static extern int Loader_Func_Volt_Format17_Get(
            Int32 nVolt,
            Int32 nInitSetVal,
            Int32 nKisyu,
            UInt16* pwVoltage);

        [DllImport("FLoader.dll")]
        unsafe public static extern int Loader_Func_Volt_Str_Get(
            Int32 nVolt, Int32 nInitSetVal, Int32 nKisyu,
            char* pszVolt);

        /// <summary>
        /// Reverse of Capa_Value_Get below: it takes a numeric capacity value rather than a ushort
        /// code and finds the matching index.
        /// </summary>
        [DllImport("FLoader.dll", CallingConvention = CallingConvention.Cdecl)]
        unsafe public static extern int Loader_Func_Capa_INDEX_Get_ByValue(
            Double dCapaValue,
            Int32 nInitSetVal,
            Int32 nKisyu,
            Int32 nVolt,
            Int32* pnCapa);

        [DllImport("FLoader.dll", CallingConvention = CallingConvention.Cdecl)]
        unsafe public static extern int Loader_Func_Capa_Value_Get(
            Int32 nCapa,
            Int32 nInitSetVal,
            Int32 nKisyu,
            Int32 nVolt,
            Double* pdCapaValue);

        [DllImport("FLoader.dll")]
        unsafe public static extern int Loader_Func_Capa_Str_Get(
            Int32 nCapa,
            Int32 nInitSetVal,
            Int32 nKisyu,
            Int32 nVolt,
            char* pszCapa);

        /// <summary>
        /// Backs both ToKisyuIndex and ToKisyuApply, which therefore return the same value for the
        /// same model index.
        /// </summary>
        [DllImport("FLoader.dll", CallingConvention = CallingConvention.Cdecl)]
        unsafe public static extern int Loader_Func_Kisyu_Apply_Get(Int32 nKisyu, UInt16* pwApply);

        [DllImport("FLoader.dll")]
        unsafe public static extern int Loader_Func_Capa_To_Code_Get(
            Int32 nCapa, Int32 nInitSetVal, Int32 nKisyu, Int32 nVolt,
            UInt16* nCapa_CopyInf);

        [DllImport("FLoader.dll", CallingConvention = CallingConvention.Cdecl)]
        unsafe public static extern int Loader_Func_LangInstallString_Get(
            char* pszLang);

        [DllImport("FLoader.dll", CallingConvention = CallingConvention.Cdecl)]
        unsafe public static extern int Loader_Func_CurrectRegionDir_Get(
            char* pszLang);

        /// <summary>
        /// With no CharSet set, the C# DllImport default is Ansi, so strLang arrives as a
        /// null-terminated ANSI string.
        /// </summary>
        [DllImport("FLoader.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int Loader_Func_LangSelectIndex_Set(
            String strLang
            );

        [DllImport("FLoader.dll", CallingConvention = CallingConvention.Cdecl)]
        unsafe public static extern int Loader_Func_OptionalFuncCodeType_Get(Int32 kisyu, Int32 gene, char* pszOpt);

        #region extended

        /// <summary>
        /// Maps a model code to the loader's model index. On a nonzero status it throws an
        /// ArgumentException with no message, so the 0 preset is never returned as a real result.
        /// </summary>
        unsafe public static int ToModelIndex(int model)
        {
            int result = 0;

            if (Loader_Func_Kisyu_INDEX_Get(model, &result) != 0)
            {
                throw new ArgumentException();
            }

            return result;
        }

        /// <summary>
        /// Requires the region and model indices, so ToModelIndex and ToRegionIndex must have
        /// succeeded first.
        /// </summary>
        unsafe public static int ToVoltageIndex(ushort voltage, int indexInit, int indexModel)
        {
            int result = 0;

            if (Loader_Func_Volt_INDEX_Get(voltage, indexInit, indexModel, &result) != 0)
            {
                throw new ArgumentException();
            }

            return result;
        }

        /// <summary>
        /// The deepest code lookup; it needs the region, model and voltage indices from the earlier
        /// steps.
        /// </summary>
        unsafe public static int ToCapacityIndex(ushort capacity, int indexInit, int indexModel, int indexVoltage)
        {
            int result = 0;

            if (Loader_Func_Capa_INDEX_Get(capacity, indexInit, indexModel, indexVoltage, &result) != 0)
            {
                throw new ArgumentException();
            }

            return result;
        }

        /// <summary>
        /// Swallows any exception from GetDefineFileName and reports false. A null or empty name
        /// also gives false: after an exception s stays string.Empty, but after a null return s is
        /// null.
        /// </summary>
        public static bool TryGetDefineFileName(int indexKisyu, int romNo, out string s)
        {
            bool result = false;
            // Assigned before the try so the out parameter has a defined value if
            // GetDefineFileName throws.
            s = string.Empty;

            try
            {
                s = GetDefineFileName(indexKisyu, romNo);
    
                result = !string.IsNullOrEmpty(s);
            }
            catch
            {
                result = false;
            }

            return result;
        }

        public static void ChangeTargetInverter(int indexAmp)
        {
            if (Loader_Func_Chenge_INV(indexAmp) != 0)
            {
                throw new ArgumentException();
            }
        }

        /// <summary>
        /// Reading control.Handle creates the window handle if it does not yet exist. This call
        /// must be paired with ResumeUpdate, or the control stays unpainted.
        /// </summary>
        public static void SuspendUpdate(Control control)
        {
            SendMessage(control.Handle, API.WM_SETREDRAW, 0, 0);
        }

        public static void ResumeUpdate(Control control)
        {
            SendMessage(control.Handle, API.WM_SETREDRAW, 1, 0);
            // Turning redraw back on does not repaint by itself, so Refresh is needed to show
            // changes made while drawing was off.
            control.Refresh();
        }

        /// <summary>
        /// Returns -1 when the native call fails, otherwise the raw flag byte (0 to 255), so a
        /// failed check can be told apart from a reported 0.
        /// </summary>
        unsafe public static int TouchPanel_Connect_Check()
        {
            byte checkFlag = 0;
            if (Loader_Func_TP_Connect_check(&checkFlag) != 0)
            {
                return -1;
            }

            return checkFlag;
        }

        public static bool Is_TouchPanel_Connect_Check()
        {
            // Only a flag of exactly 1 counts as connected; -1 (call failed), 0 and any other
            // value all give false.
            if (TouchPanel_Connect_Check() == 1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        unsafe public static void ToFormat17Kisyu(int indexModel, out ushort kisyu, out ushort generation, out ushort optional, out ushort kisyuId)
        {
            kisyu = 0;
            generation = 0;

            // Out parameters cannot have their address taken without fixed, so the native call
            // writes into these stack locals, which are copied out afterwards.
            ushort kisyuCode = 0;
            ushort generationCode = 0;
            ushort optionalCode = 0;
            ushort kisyuIdCode = 0;

            if (Loader_Func_Kisyu_Format17_Get(indexModel, &kisyuCode, &generationCode, &optionalCode, &kisyuIdCode) != 0)
            {
                throw new ArgumentException();
            }

            kisyu = kisyuCode;
            generation = generationCode;
            optional = optionalCode;
            kisyuId = kisyuIdCode;
        }

        /// <summary>
        /// Yields the same value as ToKisyuApply, through an out parameter instead of a return
        /// value; the 0xff preset is overwritten on success.
        /// </summary>
        unsafe public static void ToKisyuIndex(int indexModel, out ushort kisyuIndex)
        {
            kisyuIndex = 0xff;

            ushort wKisyuIndex = 0;

            if (Loader_Func_Kisyu_Apply_Get(indexModel, &wKisyuIndex) != 0)
            {
                throw new ArgumentException();
            }

            kisyuIndex = wKisyuIndex;
        }

        /// <summary>
        /// Argument order differs from the native call: the wrapper takes (series, model) and
        /// passes (model, series).
        /// </summary>
        unsafe public static int ToRegionIndex(ushort series, int indexModel)
        {
            int result = 0;

            if (Loader_Func_Lang_INDEX_Get(indexModel, series, &result) != 0)
            {
                throw new ArgumentException();
            }

            return result;
        }

        /// <summary>
        /// Inverse of ToRegionIndex: region index back to its series code, again with the model and
        /// series arguments swapped relative to the native signature.
        /// </summary>
        unsafe public static ushort ToFormat17Region(int indexSeries, int indexModel)
        {
            ushort result = 0;

            if (Loader_Func_Lang_Format17_Get(indexModel, indexSeries, &result) != 0)
            {
                throw new ArgumentException();
            }

            return result;
        }

        /// <summary>
        /// Inverse of ToVoltageIndex: turns a voltage index back into its code, given the region
        /// and model indices.
        /// </summary>
        unsafe public static ushort ToFormat17Voltage(int indexVolt, int indexInit, int indexModel)
        {
            ushort format17VolCode = 0;

            if (Loader_Func_Volt_Format17_Get(indexVolt, indexInit, indexModel, &format17VolCode) != 0)
            {
                throw new ArgumentException();
            }

            return format17VolCode;
        }

        /// <summary>
        /// Value-based counterpart of ToCapacityIndex; the capacity is passed as a double rather
        /// than a ushort code.
        /// </summary>
        unsafe public static int ToCapacityIndexByValue(Double capacity, int indexInit, int indexModel, int indexVoltage)
        {
            int result = 0;

            if (Loader_Func_Capa_INDEX_Get_ByValue(capacity, indexInit, indexModel, indexVoltage, &result) != 0)
            {
                throw new ArgumentException();
            }

            return result;
        }

        /// <summary>
        /// Inverse of ToCapacityIndexByValue, giving the numeric capacity for an index.
        /// </summary>
        unsafe public static Double ToCapacityValue(int indexCapa, int indexInit, int indexModel, int indexVoltage)
        {
            Double result = 0.0;

            if (Loader_Func_Capa_Value_Get(indexCapa, indexInit, indexModel, indexVoltage, &result) != 0)
            {
                throw new ArgumentException();
            }

            return result;
        }

        /// <summary>
        /// Runs the lookup chain, with each step in its own try, so a failed step leaves its field
        /// at -1 and the chain goes on. Later steps then receive that -1 as input. For example, if
        /// the model lookup fails, ToRegionIndex is called with model index -1, and the loader's
        /// answer to that decides whether the rest resolve. Nothing here reports which step failed.
        /// </summary>
        public static LoaderInternalIndex ToLoaderInternalIndex(int model, ushort series, ushort voltage, Double capacity)
        {
            LoaderInternalIndex result = new LoaderInternalIndex();

            try
            {
                // ToModelIndex throws on failure, which skips the assignment and keeps the
                // constructor's -1.
                result.ModelIndex = ToModelIndex(model);
            }
            catch
            {
            }

            try
            {
                // Uses ModelIndex from the step above, which may still be -1.
                result.RegionIndex = API.ToRegionIndex(series, result.ModelIndex);
            }
            catch
            {
            }

            try
            {
                result.VoltageIndex = API.ToVoltageIndex(voltage, result.RegionIndex, result.ModelIndex);
            }
            catch
            {
            }

            try
            {
                // Uses the value-based lookup because capacity arrives here as a double.
                result.CapacityIndex = API.ToCapacityIndexByValue(capacity, result.RegionIndex, result.ModelIndex, result.VoltageIndex);
            }
            catch
            {
            }

            return result;
        }

        unsafe public static ushort ToKisyuApply(int indexModel)
        {
            ushort apply = 0;

            if (Loader_Func_Kisyu_Apply_Get(indexModel, &apply) != 0)
            {
                throw new ArgumentException();
            }

            return apply;
        }

        /// <summary>
        /// Reverse of ToCapacityIndex: turns a capacity index into its ushort code, given the
        /// region, model and voltage indices.
        /// </summary>
        public unsafe static ushort ToCapaCodeByIndex(int nCapa, int nInitSetVal, int nKisyu, int nVolt)
        {
            ushort nCapa_CopyInf = 0;

            if (API.Loader_Func_Capa_To_Code_Get(nCapa, nInitSetVal, nKisyu, nVolt, &nCapa_CopyInf) != 0)
            {
                throw new ArgumentException();
            }

            return nCapa_CopyInf;
        }

        #endregion

        /// <summary>
        /// Holds the four indices produced by ToLoaderInternalIndex. -1 marks a step that was not
        /// resolved, because the constructor starts every field at -1 and failed steps never
        /// overwrite it.
        /// </summary>
        public class LoaderInternalIndex
        {
            public int ModelIndex { get; set; }
            public int RegionIndex { get; set; }
            public int VoltageIndex { get; set; }
            public int CapacityIndex { get; set; }
         
            public LoaderInternalIndex()
            {
                this.ModelIndex = -1;
                this.RegionIndex = -1;
                this.VoltageIndex = -1;
                this.CapacityIndex = -1;
            }
        }
    }
}
