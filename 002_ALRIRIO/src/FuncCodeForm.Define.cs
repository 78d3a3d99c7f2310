/*
 * Gathers the constants the function-code form uses: grid column indices, the per-code error
 * codes, and the flag values for edit type, display, error and definition-file settings. Each enum
 * is private to FuncCodeForm, so its values only have to match the grid layout and the numbers the
 * function-code wrapper returns. The edit-type values are taken from WrapFuncCode constants so
 * they follow any change there.
 */
namespace ALRIRIO
{
    /// <summary>
    /// ファンクションコード画面の定義 (列番号・フラグ値)
    /// </summary>
    public partial class FuncCodeForm
    {
        /// <summary>
        /// LET_dataGridView の列番号 (FuncCodeForm.Designer.cs の列の並び)
        /// </summary>
        private enum ColumnType
        {
            /// <summary>
            /// Values are grid column positions, not a running count: 4, 8, 9 and other positions
            /// have no member here, so a new member must use the real column position.
            /// </summary>
            Code = 1,           // LET_NoColmun
            Name = 2,           // LET_FunctionCodeColmun
            VALUE = 3,          // LET_SettingColmun
            ErrorMessage = 5,   // Column_ErrorCode
            Comment = 6,        // LET_SetAreaColmun (備考)
            Default = 7,        // LET_FactoryValColmun
            SetRange = 10,      // LET_CWidthColmun (ステップ)
            Unit = 11,          // LET_UnitColmun
            CopyValue = 14,     // LET_DatCpyColmun
            CopyProhibit = 15,  // LET_CancelFlgColmun
            DataFormat = 16,    // LET_DatFmtColmun
            SortValue = 19,     // Column_ChangeValue
            ChangeFlg = 20,     // Column_ChangeFlg
        }

        /// <summary>
        /// Dialog.Form_FuncCode.cs が使う列番号
        /// </summary>
        private enum Define
        {
            /// <summary>
            /// eCode, eName and eSetValue share positions 1 to 3 with ColumnType.Code, Name and
            /// VALUE, so both enums point at the same cells.
            /// </summary>
            eCode = 1,
            eName = 2,
            eSetValue = 3,
            /// <summary>
            /// Column 7 is also ColumnType.Default.
            /// </summary>
            eGroupName = 7,     // 出荷値 (SelectPrm_SetValue の第 2 引数)
        }

        /// <summary>
        /// ファンクションコード毎のエラーコード (WrapFuncCode.getErrorCode)
        /// </summary>
        private enum FUNC_CODE_CONTROL_FLAG
        {
            /// <summary>
            /// 0 means no error; the numbering skips 2, 3 and 7.
            /// </summary>
            NO_ERROR = 0,
            NO_DISPLAY = 1,
            PASSWORD_LOCKED = 4,
            NO_DISPLAY_SECURE1 = 5,
            NO_DISPLAY_SECURE2 = 6,
            DIFFERENCE_AREA = 8,
            DIFFERENCE_CAPACITY = 9,
            DIFFERENCE_VERSION = 10,
            DIFFERENCE_VOLTAGE = 11,
            ILLEGAL_ACCESS = 12,
            OPENED_FROM_OUTRANGE = 13,
            MEMORY_LENGTH_OVER = 14,
            ALL_NG = 15,
            RETURN_FUNCCODE = 16,
            UNKNOWN_INVERTER = 17,
            DIFFERENCE_DSP = 18,
            ENCRYPT_ERROR = 19,
            MEMBER_OVER = 20,
            TOO_LONG_COOPERATION = 21,
            OPENED_FROM_OUTRANGE_060 = 22,
            RETURN_FUNCCODE_060 = 23,
            UNKNOWN_INVERTER_060 = 24,
            RETURN_FUNCCODE_FLAG_060 = 25,
            RETURN_FUNCCODE_FLAG = 26,
            TP_ERROR = 27,
            /// <summary>
            /// LINK_ERROR (28), NOT_WRITABLE (30) and RANGE_OVER (31) are the only codes
            /// ErrorDialog_WriteReadErr.setFileReadErr turns into their own messages; the rest show
            /// as a number.
            /// </summary>
            LINK_ERROR = 28,
            DIFFERENCE_FUNCCODE_ADDRESS = 29,
            NOT_WRITABLE = 30,
            RANGE_OVER = 31,
            COLLISION_SAME_LINK = 32,
            PASSWORDPROTECTING = 33,
            NON_VALID_VALUE_ENTERED = 34,
            USER_CANSEL = 35,
            COMMUNICATION_BLAKOUT = 36,
            FILE_SYSTEM_ERROR = 37,
            DIRECTORY_CREAT_ERROR = 38,
            ERROR_SUBCODE_FC = 39,
            ERROR_SUBCODE_ADR = 40,
            ERROR_SUBCODE_DT = 41,
            ERROR_SUBCODE_NAK = 42,
            ERROR_SUBCODE_UNLNOWN = 43,
        }

        /// <summary>
        /// 編集方法 (WrapFuncCode.getEditTypeFlg)
        /// </summary>
        private enum EditType
        {
            /// <summary>
            /// Both values come from WrapFuncCode, so comparisons with getEditTypeFlg stay correct
            /// if those constants change.
            /// </summary>
            ComboBox = WrapFuncCode.EDIT_MODE_COMBO,
            TextBox = WrapFuncCode.EDIT_MODE_TEXT,
        }

        /// <summary>
        /// 表示フラグ (WrapFuncCode.getDispFlg)
        /// </summary>
        private enum DispFlgType
        {
            /// <summary>
            /// Only the value 1 is named; other flag values have no member.
            /// </summary>
            Display = 1,
        }

        /// <summary>
        /// エラーフラグ (WrapFuncCode.getErrorFlg)
        /// </summary>
        private enum ErrorFlag
        {
            ReadError = 1,
        }

        /// <summary>
        /// 定義ファイルのフラグ値
        /// </summary>
        private static class VGDef
        {
            public enum EditType
            {
                /// <summary>
                /// SELECT takes the same value as EditType.ComboBox, WrapFuncCode.EDIT_MODE_COMBO.
                /// </summary>
                SELECT = WrapFuncCode.EDIT_MODE_COMBO,
            }

            public enum ReadOnlyType
            {
                READ_ONLY = 1,
            }

            public enum TuningType
            {
                NO_DISP_WHILE_TUNING = 1,
            }
        }

        /// <summary>
        /// ON is typed byte, so it compares with byte flags without a cast.
        /// </summary>
        private static class FuncCodeUtils
        {
            /// <summary>フラグ ON</summary>
            public const byte ON = 1;
        }
    }
}
