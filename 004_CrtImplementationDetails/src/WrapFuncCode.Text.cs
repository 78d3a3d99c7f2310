/*
 * Adds the text, value-formatting and value-checking parts of the wrapper around one native
 * SPrdSdSy_Data entry (_data). The text getters decode the fixed UTF-8 buffers through
 * Module1.getText, passing each buffer's size. setValue writes the native value and change flag,
 * and when the parent collection is set and the code is one of the unit-switch codes, it also
 * triggers a unit update over the whole parameter block. valueToText and setValueChecked are the
 * text forms used by the file and CSV paths. They rely on the entry's cancel bit array, hex
 * setting and decimal count, which come from the definition file.
 */
using System;

    public partial class WrapFuncCode
    {
        /// <summary>編集方法 (nEditTypeFlg): コンボボックス (一覧から選ぶ)</summary>
        public const int EDIT_MODE_COMBO = 1;
        /// <summary>編集方法 (nEditTypeFlg): テキストボックス (数値を入れる)</summary>
        public const int EDIT_MODE_TEXT = 2;

        /// <summary>処理結果 (ファイル入出力・通信の戻り値、ファンクションコードのエラー)</summary>
        public enum CANCELFLAG
        {
                /// <summary>
                /// CANCEL_NONE and COMM_READ_OK share the value 0, so a success result can be
                /// tested as either.
                /// </summary>
                CANCEL_NONE = 0,
                COMM_READ_OK = 0,
                CANCEL = 1,
                /// <summary>切替対象のファンクションコードが無い (読出しエラー一覧には出さない)</summary>
                COMM_FILESWITCH_OUTRANGE = 100,
        }

        /// <summary>
        /// Reads the code text from the entry, using the same Module1 helper the collection uses
        /// for codes in the native tables.
        /// </summary>
        public string getCode()
        {
                unsafe
                {
                        return Module1.getCode(_data);
                }
        }

        public string getName()
        {
                unsafe
                {
                        return Module1.getText(_data->szName, SPrdSdSy_Data.NAME_SIZE);
                }
        }

        public string getUnit()
        {
                unsafe
                {
                        return Module1.getText(_data->szUnit, SPrdSdSy_Data.UNIT_SIZE);
                }
        }

        /// <summary>備考 (行内改行 \n 区切り、先頭行が一覧に出る)</summary>
        public string getInfomation()
        {
                unsafe
                {
                        return Module1.getText(_data->szInfomation, SPrdSdSy_Data.INFO_SIZE);
                }
        }

        /// <summary>選択肢 ("値:名称" の , 区切り)</summary>
        public string getListContents()
        {
                unsafe
                {
                        return Module1.getText(_data->szListContents, SPrdSdSy_Data.LIST_SIZE);
                }
        }

        /// <summary>このコードのロックを解くコード (値が getUnLockValue のどれかのとき編集できる)</summary>
        public string getLockCode()
        {
                unsafe
                {
                        return Module1.getText(_data->szLockCode, SPrdSdSy_Data.LOCKCODE_SIZE);
                }
        }

        /// <summary>グループ (コード先頭の英字部分: "F03" → "F", "SF00" → "SF")</summary>
        public string getInitial()
        {
                // Counts the leading non-digit characters. "F03" stops at index 1 and gives "F". A
                // code with no digits returns whole, and a code that starts with a digit gives "".
                string code = getCode();
                int n = 0;
                while (n < code.Length && !char.IsDigit(code[n]))
                {
                        n++;
                }
                return code.Substring(0, n);
        }

        /// <summary>
        /// 値を設定する。値が変われば変更フラグを立てる。表示単位の切替元になるコードなら単位を付け替える。
        /// </summary>
        public void setValue(double value, int nInitState = 0)
        {
                unsafe
                {
                        // The change flag is raised only when the value really differs. Nothing
                        // here lowers it, so callers reset it with setChangeFlg.
                        if (this._data->dFuncValue != value)
                        {
                                this._data->dFuncValue = value;
                                this._data->nChangeFlg = 1;
                        }
                        // The unit update runs even when the value did not change, as long as the
                        // wrapper has a parent and the code is a unit-switch code.
                        if (this._parent != null && IsUnitChangeCode(getCode()))
                        {
                                Module1.changeUnit(this._parent.getStruct());
                        }
                }
        }

        /// <summary>表示単位の切替に関わるコード (単位選択 C21 と換算の元 F03/P01/L31) か</summary>
        public bool IsUnitChangeCode(string code)
        {
                unsafe
                {
                        // When Module1 reports unit switching as disabled (0), no code counts as a
                        // unit-switch code, so setValue never triggers changeUnit.
                        if (Module1.getUnitChangeEnable() == 0)
                        {
                                return false;
                        }
                        // Each code is turned into a string from the buffer Module1 returns, and
                        // then compared exactly (case-sensitive) with the given code.
                        return code == new string(Module1.getFuncCodeC21()) || code == new string(Module1.getFuncCodeF03())
                                || code == new string(Module1.getFuncCodeP01()) || code == new string(Module1.getFuncCodeL31());
                }
        }

        /// <summary>kW/HP 切替コードか (機種は適用機種コード)</summary>
        public static bool IsKwHpTriggerCode(ushort kisyu, string code)
        {
                // These kW/HP helpers pass straight through to Module1, keeping the model code
                // type each Module1 function takes.
                return Module1.isKwHpTriggerCode(kisyu, code);
        }

        /// <summary>kW/HP 切替で単位が変わるコードか</summary>
        public static bool IsKwHpSwitchCode(int kisyu, string code)
        {
                return Module1.isKwHpSwitchCode(kisyu, code);
        }

        /// <summary>単位が変わるコードの切替コード (無ければ "")</summary>
        public static string GetKwHpTriggerCode(int kisyu, string code)
        {
                return Module1.getKwHpTriggerCode(kisyu, code);
        }

        /// <summary>切替コードの値に対応する表示単位 ("kW"/"HP")。表に無ければ false。</summary>
        public static bool GetKwHpDisplayUnit(ushort kisyu, string triggerCode, ushort value, ref string unit)
        {
                return Module1.getKwHpDisplayUnit(kisyu, triggerCode, value, ref unit);
        }

        /// <summary>
        /// Stores the value last taken from an imported CSV beside the live value. Importing calls
        /// this only after the value has been accepted.
        /// </summary>
        internal void setCsvValue(double value)
        {
                unsafe
                {
                        this._data->dFuncValue_CSV = value;
                }
        }

        /// <summary>このコードで使えるキャンセル語か</summary>
        internal bool isCancelWord(string value)
        {
                // Any one of the eight cancel-word checks is enough. setValueChecked uses this
                // result to skip the range check for such words.
                return isCancelOff(value) || isCancel999(value) || isCancelInfinit(value) || isCancelTEST(value) || isCancelAuto(value)
                        || isCancelInherit(value) || isCancelCont(value) || isCancelOnOff(value);
        }

        /// <summary>キャンセル値 (Int16.MaxValue) を表す語 (キャンセル種別ごと)。種別が無ければ null。</summary>
        internal string cancelWord()
        {
                // Maps the cancel bit array to its text. For example, 4, 5, 11, 12 and 13 all give
                // "OFF", while 0 and values such as 2 or 6 give null, meaning the code has no
                // cancel word.
                switch (getCancelBitArray())
                {
                        case 1: case 3: return "999";
                        case 4: case 5: case 11: case 12: case 13: return "OFF";
                        case 7: return "Infinit";
                        case 8: return "Test";
                        case 10: case 16: return "Auto";
                        case 15: return "Inherit";
                        case 17: return "Cont.";
                        case 18: return "On/Off";
                        default: return null;
                }
        }

        /// <summary>
        /// 値の文字列 (ファイル/CSV 用): キャンセル値はキャンセル語、Hex 表示は "0x..."、ほかは小数桁どおり。
        /// </summary>
        internal string valueToText(double value)
        {
                unsafe
                {
                        string word = cancelWord();
                        // The cancel word replaces the number only when the value is exactly
                        // short.MaxValue (32767). For example, with cancel array 1, 32767 is
                        // written as "999" and 32766 is written as a number.
                        if (word != null && value == short.MaxValue)
                        {
                                return word;
                        }
                        if (Module1.isHex(_data))
                        {
                                // Hex values are truncated toward zero and then printed in
                                // upper-case hex. For example, 255.9 becomes "0xFF".
                                return "0x" + ((long)value).ToString("X");
                        }
                        // Uses as many decimal places as byDecimal, with the invariant culture so
                        // the separator is always '.'. For example, byDecimal 2 turns 1.5 into
                        // "1.50".
                        return value.ToString("F" + _data->byDecimal, System.Globalization.CultureInfo.InvariantCulture);
                }
        }

        /// <summary>
        /// 文字列の値を範囲などを確かめて設定する (インポート/ファイル読込)。不正なら設定せずに false。
        /// </summary>
        internal bool setValueChecked(string value)
        {
                // Trimming lets values written with spaces around the separators be read.
                value = value.Trim();
                // checkValue is not consulted for cancel words, because their stored value (32767)
                // can lie outside the code's min and max. Any nonzero result from checkValue is a
                // rejection.
                if (!isCancelWord(value) && checkValue(value) != 0)
                {
                        return false;
                }
                try
                {
                        // The string setValue overload may throw on text it cannot convert. Any
                        // exception becomes a false result, so one bad row does not stop a whole
                        // import.
                        setValue(value, 0);
                }
                catch (Exception)
                {
                        return false;
                }
                return true;
        }
}
