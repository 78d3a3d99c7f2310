/*
 * Wraps one native function-code record, reached through a raw pointer into memory owned by a
 * WrapFuncCodeCollection, and reads or writes its fields directly. setValue and checkValue turn
 * user text into numbers. Recognised cancel words are handled first; other text is parsed as a
 * decimal number or, in hex mode, as a 0x-prefixed hexadecimal number. checkValue also tests the
 * result against the record's min and max. Nothing is copied, so every wrapper sees changes made
 * through any other path, and no wrapper may be used after its collection has released the native
 * block.
 */
using System;
using System.Collections.Generic;

    public partial class WrapFuncCode
    { 
        /// <summary>
        /// The owning collection, which supplies the model code and the structure used by
        /// IsKwHpTriggerCode and ChangeUnit. It is null only when the private constructor is used.
        /// </summary>
        WrapFuncCodeCollection _parent;
        /// <summary>
        /// Points into the collection's native block; this class never frees it.
        /// </summary>
        unsafe SPrdSdSy_Data* _data;
        /// <summary>
        /// Set through setDataFormatFacade. The collection frees this object in its own disposal;
        /// this class never does.
        /// </summary>
        unsafe CDataFormatFacade* _dataFormatFacade;

	unsafe public WrapFuncCode(SPrdSdSy_Data* data, WrapFuncCodeCollection parent)
        {
                // Both pointers are stored as given, without being checked or copied.
                _data = data;
                _parent = parent;
        }

        /// <summary>
        /// Leaves _data, _parent and the facade pointer unset.
        /// </summary>
        private WrapFuncCode()
        {
        }

        /// <summary>
        /// Cancel words are tested first, and a match stores Int16.MaxValue (32767) without parsing
        /// anything. Otherwise the parsed number goes to the numeric setValue, with nInitState
        /// passed through unchanged. Text that cannot be parsed throws FormatException from
        /// Double.Parse or int.Parse.
        /// </summary>
        public void setValue(string value, int nInitState)
	{
                unsafe
		{
			if (!isCancelOff(value) && !isCancel999(value) && !isCancelInfinit(value) && !isCancelTEST(value) && !isCancelAuto(value) && !isCancelInherit(value) && !isCancelCont(value) && !isCancelOnOff(value)) 
			{
				// Hex mode is chosen when either the byte at offset 138 of the record or byHexFlg
				// equals 1. checkValue uses the same test, so the two methods must stay in step.
				if (*((byte*)_data + 138) != 1 && _data->byHexFlg != 1)
				{
					// Hex表示でなければ
                                        setValue(Double.Parse(value, System.Globalization.NumberStyles.Any), nInitState);
				}
				else 
				{
					// Hex表示なら
					string head = "";
					// Text of two characters or fewer never counts as prefixed, so "0x" on its own
					// goes to Double.Parse and throws.
					if (value.Length > 2)
					{
						head = value.Substring(0, 2);
					}
					if (head == "0x" || head == "0X")
					{
						// Text that still contains a decimal point after the prefix is handled is
						// rejected with SEHException before any parsing.
						string temp = Module1.removeHexHead(value);
						if (temp.IndexOf(".") >= 0)
						{
							throw new System.Runtime.InteropServices.SEHException();
						}
						// If the remaining text is "1A", HexNumber parsing yields 26, and that
						// integer is passed to setValue.
						int i = int.Parse(temp, System.Globalization.NumberStyles.HexNumber);
						setValue(i, nInitState);
					}
					else
					{
                                                // In hex mode, text without a 0x prefix is read as
                                                // an ordinary decimal number, so "10" stores 10, not
                                                // 16.
                                                setValue(Double.Parse(value, System.Globalization.NumberStyles.Any), nInitState);
					}
				}
			}
			else
			{
				// キャンセル時はMAX値を与える。
                                setValue(System.Int16.MaxValue, nInitState);
			}
		}
               
	}

	/// <summary>
	/// Returns 0 when the text is acceptable and 1 when it is not, and writes nothing to the
	/// record. Only the OFF and 999 cancel words are accepted before parsing; any other cancel word
	/// reaches the parser.
	/// </summary>
	public int checkValue(string value)
	{
		if (isCancelOff(value))
		{
			return 0;
		}
		if (isCancel999(value))
		{
			return 0;
		}

                unsafe
                {
                        double d = 0;
                        // This is the same hex-mode test as in setValue. In decimal mode, parsing
                        // uses the current culture with NumberStyles.Any.
                        if (*((byte*)this._data + 138) != 1 && this._data->byHexFlg != 1)
                        {
                                // Hex表示でなければ
                                if (!double.TryParse(value, System.Globalization.NumberStyles.Any, null, out d))
                                {
                                        return 1;
                                }
                        }
                        else
                        {
                                // Hex表示なら
                                string temp = Module1.removeHexHead(value);
                                // The text is not checked for a 0x prefix here. Whatever
                                // removeHexHead returns must parse as hex, or the method returns
                                // 1.
                                int hex;
                                if (!int.TryParse(temp, System.Globalization.NumberStyles.HexNumber, null, out hex))
                                {
                                        return 1;
                                }
                                d = hex;
                        }

                        // byCancelBitArray is compared as a whole value, not bit by bit. Values 2,
                        // 3 and 5 accept any parsable number and skip the range test.
                        switch (this._data->byCancelBitArray)
                        {
                                case 2:
                                case 3:
                                case 5:
                                        return 0;
                                default:
                                        // Both bounds are inclusive: with min 0 and max 400, "400"
                                        // returns 0 and "400.5" returns 1.
                                        if (this._data->dFuncDefaultVal_min <= d && d <= this._data->dFuncDefaultVal_max)
                                        {
                                                return 0;
                                        }
                                        else
                                        {
                                                return 1;
                                        }

                        }
                }
            
	}

	/// <summary>
	/// True only for the exact, case-sensitive text "OFF" when byCancelBitArray is 4, 5, 11, 12 or
	/// 13.
	/// </summary>
	private bool isCancelOff(string value)
	{
                unsafe
                {
                        if (value == "OFF")
                        {
                                switch (this._data->byCancelBitArray)
                                {
                                        case 4:
                                        case 5:
                                        case 11:
                                        case 12:
                                        case 13:
                                                return true;

                                }
                        }
                }
                return false;
	}

	/// <summary>
	/// Each cancel test below needs an exact, case-sensitive match on the text plus one specific
	/// byCancelBitArray value. Here that is "Infinit" with 7.
	/// </summary>
	private bool isCancelInfinit(string value)
	{
                unsafe
                {
                        if (value == "Infinit" && this._data->byCancelBitArray == 7)
                        {
                                return true;
                        }
                        else
                        {
                                return false;
                        }
                }
	}

	private bool isCancelTEST(string value)
	{
                unsafe
                {
                        if (value == "Test" && this._data->byCancelBitArray == 8)
                        {
                                return true;
                        }
                        else
                        {
                                return false;
                        }
                }
	}

	/// <summary>
	/// "Auto" is accepted under either of two values, 10 or 16.
	/// </summary>
	private bool isCancelAuto(string value)
	{
                unsafe
                {
                        if (value == "Auto")
                        {
                                if (this._data->byCancelBitArray == 10)
                                {
                                        return true;
                                }
                                else if (this._data->byCancelBitArray == 16)
                                {
                                        return true;
                                }
                        }
                        return false;
                }
	}

	private bool isCancelInherit(String value)
	{
                unsafe
                {
                        if (value == "Inherit" && this._data->byCancelBitArray == 15)
                        {
                                return true;
                        }
                        else
                        {
                                return false;
                        }
                }
	}

	private bool isCancelCont(String value)
	{
                unsafe
                {
                        if (value == "Cont." && this._data->byCancelBitArray == 17)
				return true;
			else
				return false;
                }
	}

	private bool isCancelOnOff(String value)
	{
                unsafe
                {
                        if (value == "On/Off" && this._data->byCancelBitArray == 18)
                        {
                                return true;
                        }
                        else
                        {
                                return false;
                        }

                }

	}

	/// <summary>
	/// "999" counts as a cancel word only when byCancelBitArray is 1 or 3. With value 3, checkValue
	/// would accept it through its switch anyway.
	/// </summary>
	private bool isCancel999(string value)
	{
		if (value == "999")
                {
                        unsafe
                        {
                                if (this._data->byCancelBitArray == 1 || this._data->byCancelBitArray == 3)
                                {
                                        return true;
                                }
                                else
                                {
                                        return false;
                                }
                        }
                }
		else
		{
			return false;
		}
	}

        public int getChangeFlg()
        {
                unsafe
                {
                        return this._data->nChangeFlg;
                }
        }

        /// <summary>
        /// These getters read the native field afresh on every call; nothing is cached in the
        /// wrapper.
        /// </summary>
        public UInt16 getZokusei()
        {
                unsafe
                {
                        return this._data->nZokusei;
                }
        }

        public byte getDecimal()
        {
                unsafe
                {
                        return this._data->byDecimal;
                }
        }

        public UInt16 getDataFormat()
        {
                unsafe
                {
                        return this._data->nDataFormat;
                }
        }

        public byte getHexFlg()
        {
                unsafe
                {
                        return this._data->byHexFlg;
                }
        }

        public double getDefaltValue()
        {
                unsafe
                {
                        return this._data->dFuncDefaultVal;
                }
        }

        public double getDefaltValue_JP()
        {
                unsafe
                {
                        return this._data->dFuncDefaultVal_JP;
                }
        }

        public double getDefaltValue_JE()
        {
                unsafe
                {
                        return this._data->dFuncDefaultVal_JE;
                }
        }

        public double getDefaltValue_CN()
        {
                unsafe
                {
                        return this._data->dFuncDefaultVal_CN;
                }
        }

        public double getDefaltValue_EN()
        {
                unsafe
                {
                        return this._data->dFuncDefaultVal_EN;
                }
        }

        public double getDefaltValue_UX()
        {
                unsafe
                {
                        return this._data->dFuncDefaultVal_UX;
                }
        }

        public double getDefaltValue_Mitavik()
        {
                unsafe
                {
                return this._data->dFuncDefaultVal_Mitavik;
                }

        }

        public double getMaxValue()
        {
                unsafe
                {
                        return this._data->dFuncDefaultVal_max;
                }
        }

        public double getMinValue()
        {
                unsafe
                {
                        return this._data->dFuncDefaultVal_min;
                }
        }

        public double getStep()
        {
                unsafe
                {
                        return this._data->dFuncDisplayStep;
                }
        }

        public byte getDispFlg()
        {
                unsafe
                {
                        return (byte)this._data->byDispFlg;
                }
        }

        public byte getNoChangableWhileDrivingFlg()
        {
                unsafe
                {
                        return (byte)this._data->byNoChangableWhileDrivingFlg;
                }
        }

        public byte getReadOnlyFlg()
        {
                unsafe
                {
                        return (byte)this._data->byReadOnlyFlg;
                }
        }

        public double getValue()
        {
                unsafe
                {
                        return this._data->dFuncValue;
                }
        }

        public double getCsvValue()
        {
                unsafe
                {
                        return this._data->dFuncValue_CSV;
                }
        }

        public double getReadValue()
        {
                unsafe
                {
                        return this._data->dFuncReadvalue;
                }
        }

        public byte getDataCopy()
        {
                unsafe
                {
                        return this._data->byDataCopy;
                }
        }

        public int getErrorCode()
        {
                unsafe
                {
                        return this._data->nErrorCode;
                }
        }

        public double getComparisonValue()
        {
                unsafe
                {
                        return this._data->dComparisonValue;
                }
        }

        public byte getPrintFlg()
        {
                unsafe
                {
                        // The stored field is signed. This byte cast undoes the sbyte cast in
                        // setPrintFlg, so 200 is stored as -56 and read back as 200.
                        return (byte)this._data->byPrintFlg;
                }
        }

        public byte getCancelBitArray()
        {
                unsafe
                {
                        return this._data->byCancelBitArray;
                }
        }

        public int getEditTypeFlg()
        {
                unsafe
                {
                        return this._data->nEditTypeFlg;
                }
        }

        public int getListNum()
        {
                unsafe
                {
                        return this._data->nListNum;
                }
        }

        public Int16 getSecret()
        {
                unsafe
                {
                        return this._data->nSecret;
                }
        }

        public byte getUserDefineBitArray()
        {
                unsafe
                {
                        return this._data->byUserDefineBitArray;
                }
        }

        public byte getErrorFlg()
        {
                unsafe
                {
                        return this._data->byErrorFlg;
                }
        }
        public byte getCommunicationFlg()
        {
                unsafe
                {
                        return this._data->byCommunicationFlg;
                }
        }

        public byte getZokuseiReadFlg()
        {
                unsafe
                {
                        return this._data->byZokuseiReadFlg;
                }
        }

        public byte getTuningFlg()
        {
                unsafe
                {
                        return this._data->byTuningFlg;
                }
        }

        public byte getLockedFlg()
        {
                unsafe
                {
                        return this._data->byLockedFlg;
                }
        }

        /// <summary>
        /// Copies the first nNumOfUnlockValue entries of dLockedBuf into a new array. A count of
        /// zero or less gives an empty array, and later changes to the record do not alter the
        /// returned copy.
        /// </summary>
        public double[] getUnLockValue()
        {
                unsafe
                {
                        List<double> RetA = new List<double>();
                        for (int i = 0; i < this._data->nNumOfUnlockValue; i++)
                        {
                                double value = _data->dLockedBuf[i];
                                RetA.Add(value);
                        }
                        return RetA.ToArray();
                }
        }

        public byte getComparisonFlg()
        {
                unsafe
                {
                        return this._data->byComparisonFlg;
                }
        }
        public byte getOperationCode()
        {
                unsafe
                {
                        return this._data->nOperationCode;
                }
        }

        /// <summary>
        /// Setters write straight into the shared record, so every wrapper and any native code
        /// reading the same block sees the change.
        /// </summary>
        public void setChangeFlg(int changeFlg)
        {
                unsafe
                {
                        this._data->nChangeFlg = changeFlg;
                }

        }

        public void setZokusei(UInt16 zokusei)
        {
                unsafe
                {
                        this._data->nZokusei = zokusei;
                }
        }

        public void setDecimal(byte @decimal)
        {
                unsafe
                {
                        this._data->byDecimal = @decimal;
                }
        }

        public void setDefaltValue(double value)
        {
                unsafe
                {
                        this._data->dFuncDefaultVal = value;
                }
        }

        /// <summary>
        /// Stores the pointer only and takes no ownership; the collection releases the facade in
        /// DisposeNative.
        /// </summary>
        public unsafe void setDataFormatFacade(CDataFormatFacade * facade)
        {
                this._dataFormatFacade = facade;
        }

        public void setStep(double step)
        {
                unsafe
                {
                        this._data->dFuncDisplayStep = step;
                }
        }

        public void setErrorCode(int errCode)
        {
                unsafe
                {
                        this._data->nErrorCode = errCode;
                }
        }

        public void setPrintFlg(byte flg)
        {
                unsafe
                {
                        // Values above 127 wrap to negative numbers, so 200 becomes -56.
                        this._data->byPrintFlg = (sbyte)flg;
                }
        }

        public void setUserDefineBitArray(byte userDefine)
        {
                unsafe
                {
                        this._data->byUserDefineBitArray = userDefine;
                }
        }

        public void setEditTypeFlg(int value)
        {
                unsafe
                {
                        this._data->nEditTypeFlg = value;
                }

        }

        public void setErrorFlg(byte errFlg)
        {
                unsafe
                {
                        this._data->byErrorFlg = errFlg;
                }
        }

        /// <summary>
        /// Static: releases a table through Module1 and does not touch any record.
        /// </summary>
        public static void ReleaseKwHpTable()
        {
                unsafe
                {
                        Module1.releaseKwHpTable();
                }
        }

        /// <summary>
        /// Returns false when there is no parent. Otherwise it passes the parent's model code and a
        /// pointer to the text at byte offset 8 of this record to Module1.isKwHpTriggerCode, and
        /// treats any nonzero result as true.
        /// </summary>
        public bool IsKwHpTriggerCode()
        {
                WrapFuncCodeCollection parent = this._parent;
                bool bRet = false;
                if (parent != null)
                {
                        unsafe
                        {
                                sbyte* code = (sbyte*)((byte*)_data + 8);
                                
                                bRet = (Module1.isKwHpTriggerCode(parent.getStruct()->nModelCode, code) != 0);
                        }                        
                }
                return bRet;
        }
       
        public void ChangeUnit()
        {
                unsafe
                {
                        // Acts on the whole parent structure rather than this record alone, so
                        // _parent must be set.
                        Module1.changeUnit(this._parent.getStruct());
                }

        }

        /// <summary>
        /// Scales the current value, min, max and every regional default by the same factor; the
        /// step, CSV, read and comparison values are left alone. With a multiplier of 2, a value of
        /// 5 becomes 10 and a range of 0 to 10 becomes 0 to 20. Calls compound, so two calls with 2
        /// multiply by 4.
        /// </summary>
        public void UnitCalculation(double dMultiplier)
        {
                unsafe
                {
                        this._data->dFuncValue *= dMultiplier;
                        this._data->dFuncDefaultVal_max *= dMultiplier;
                        this._data->dFuncDefaultVal_min *= dMultiplier;
                        this._data->dFuncDefaultVal *= dMultiplier;
                        this._data->dFuncDefaultVal_JP *= dMultiplier;
                        this._data->dFuncDefaultVal_JE *= dMultiplier;
                        this._data->dFuncDefaultVal_CN *= dMultiplier;
                        this._data->dFuncDefaultVal_EN *= dMultiplier;
                        this._data->dFuncDefaultVal_UX *= dMultiplier;
                        this._data->dFuncDefaultVal_Mitavik *= dMultiplier;
                }
        }

        /// <summary>
        /// Overwrites the value that the cancel tests, setValue and checkValue all branch on.
        /// </summary>
        public void setCancelFlg(byte byCancelFlg)
        {
                unsafe
                {
                        this._data->byCancelBitArray = byCancelFlg;
                }
        }

        public byte getPWZokuseiFlg()
        {
                unsafe
                {
                        return this._data->byPWZokuseiFlg;
                }
        }

        public void setPWZokuseiFlg(byte pwFlg)
        {
                unsafe
                {
                        this._data->byPWZokuseiFlg = pwFlg;
                }
        }

        public byte getPWCompZokuseiFlag()
        {
                unsafe
                {
                        // Reads a raw byte at offset 8427 of the record, which falls inside the
                        // 8429-byte stride the collection uses between records.
                        return *((byte*)this._data + 8427);
                }
        }

}
