/*
 * Owns one large native block holding the parameter structure and its function-code records, plus
 * a data-format facade. Each record is wrapped in a WrapFuncCode that points into that block.
 * Native Module1 operations read and write the block directly, and compareToInverter rebuilds the
 * wrapper list from the record count afterwards. Dispose or the finalizer frees the block and the
 * facade, so no wrapper handed out may be used after that.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;

public partial class WrapFuncCodeCollection : IDisposable
{
        /// <summary>
        /// The constructor allocates the native block (_data, _dataFormat, _errdata) and the empty
        /// _funcCodes list; the entries appear once init or readFromFile has run.
        /// </summary>
        public WrapFuncCodeCollection()
        {
                allocate();
        }

        /// <summary>
        /// Returns 1 without calling native code until the collection is initialised; after that it
        /// returns Module1's result unchanged.
        /// </summary>
        public unsafe int writeToInverter(string pathDefineFile, int nKisyuIndex, int nAmpIndex, int nWriteMode, int nUserDefine, int ny97Flag)
        {
                {
                        if (!_isInit)
                        {
                                return 1;
                        }
                        else
                        {
                                return Module1.writeFuncCodesToInverter(nAmpIndex, nKisyuIndex, nWriteMode, _data, nUserDefine, ny97Flag);
                        }

                }
                
        }

        public unsafe int compareToInverter(int nKisyuIndex, int nAmpIndex, int nstateSecretDecode, int nCustomizableOnly, byte byK221Upper, byte byK221Lower)
        {
                {
                        // This call runs even before initialisation. In that case setFuncCodes
                        // returns early and the wrapper list stays as it was.
                        int ret = Module1.compareFuncCodeToInverter(nKisyuIndex, nAmpIndex, nstateSecretDecode, _data, nCustomizableOnly, byK221Upper, byK221Lower);
                        // Rebuilding puts a new wrapper for every record into _funcCodes. Wrappers
                        // fetched earlier still point at the same memory but are no longer in the
                        // list.
                        setFuncCodes();
                        return ret;
                }
                
        }

        /// <summary>
        /// These two calls pass straight through to Module1 and do not use this collection's block.
        /// </summary>
        public int FuncSafePasswordInit()
        {
                return Module1.initSafetyPassword();
        }

        public int FuncSafeEEPROMWrite()
        {
                return Module1.saveEEPROM();
        }

        public int FuncSafeInit(int nInitIndex, int nKisyuIndex, int nAmpIndex, int process, string strInit)
        {
                unsafe
                {
                        // The text before the first space selects the path, so "n215=1 ..." gives
                        // "n215=1". Text with no space makes IndexOf return -1, and Substring then
                        // throws ArgumentOutOfRangeException.
                        string strSafeInitType = strInit.Substring(0, strInit.IndexOf(' '));
                        // There are three outcomes. "n215=1" calls Module1.initSafetyFuncCode,
                        // "SF03=1" returns -1 without any call, and any other prefix goes to
                        // initInverter with the indices and process passed through.
                        if (strSafeInitType == "n215=1")
                        {
                                // 安全機能初期設定
                                // 無効化
                                return Module1.initSafetyFuncCode(nKisyuIndex, _data);
                        }
                        else if (strSafeInitType == "SF03=1")
                        {
                                // EEPROMでの安全機能初期設定
                                // 壊れてるのでこれ使っちゃ駄目ですよ
                                return -1;
                        }
                        else
                        {
                                // 機能コードでの安全機能初期設定
                                return initInverter(nInitIndex, nKisyuIndex, nAmpIndex, process);
                        }
                }
                
        }

        public int SetCurrentRatingSwitch(int value)
        {
                unsafe
                {
                        return Module1.setCurrentRatingSwitch(_data, value);
                }

        }

        public void SetModelFromInverter(int indexAmp)
        {
                unsafe
                {
                        // Any nonzero native result is reported as an ArgumentException with no
                        // message.
                        if (Module1.setModelFromInverter(indexAmp, _data) != 0)
                        {
                                throw new ArgumentException();
                        }
                }
        }

        public WrapFuncCode getFuncCode(string code)
        {
                {
                        // A linear search by code text using ordinal string equality. The first
                        // match wins, so a duplicate later in the list is never returned.
                        foreach (WrapFuncCode funcCode in _funcCodes)
                        {
                                if (funcCode.getCode() == code)
                                {
                                        return funcCode;
                                }
                        }
                        // A code that is not in the list raises SEHException rather than returning
                        // null.
                        throw new System.Runtime.InteropServices.SEHException();
                }
        }

        public WrapFuncCode getFuncCode(int no)
        {
                // An index outside the list throws ArgumentOutOfRangeException from ArrayList.
                return (WrapFuncCode)_funcCodes[no];
        }

        public double getVGModel(string code)
        {
                {
                        foreach (WrapFuncCode funcCode in _funcCodes)
                        {
                                if (funcCode.getCode() == code)
                                {
                                        return funcCode.getValue();
                                }
                        }
                }
                // An unknown code returns 0, which cannot be told apart from a code whose value
                // really is 0.
                return 0;
        }

        public ArrayList getFuncCodes()
        {
                // Returns the live list, not a copy; setFuncCodes clears and refills this same
                // instance.
                return this._funcCodes;
        }

        public unsafe void clearCommunicationData()
        {
                {
                        // Resets the communication counters to 1 in total and 0 finished.
                        this._data->nSizeAllCommData = 1;
                        this._data->nSizeEndCommData = 0;
                }
        }
        private void setFuncCodes()
        {
                unsafe
                {
                        // Before initialisation the existing list is kept as it is, not cleared.
                        if (!_isInit)
                        {
                                return;
                        }
                        _funcCodes.Clear();
                        int nSize = this._data->nSizeAllFuncCode;
                        for (int i = 0; i < nSize; i++)
                        {
                                // Record i starts at byte 84296961 + 8429 × i of the block, so for
                                // i = 2 that is 84296961 + 16858 = 84313819. Every wrapper shares
                                // the collection's facade.
                                WrapFuncCode code = new WrapFuncCode((SPrdSdSy_Data*)((byte*)_data + 8429 * i + 84296961),this);
                                unsafe
                                {
                                        code.setDataFormatFacade(this._dataFormat);
                                }
                                _funcCodes.Add(code);
                        }
                }
                
        }

        /// <summary>
        /// These getters and setters read or write the block directly each time they are called.
        /// </summary>
        public int getModelCode()
        {
                unsafe
                {
                        return this._data->nModelCode;
                }

        }

        public int getRegion()
        {
                unsafe
                {
                        return this._data->nRegion;
                }

        }

        public double getMaxFrequency()
        {
                unsafe
                {
                        return this._data->dMaxFrequency;
                }

        }

        public double getCapacityValue()
        {
                unsafe
                {
                        return this._data->dCapacity;
                }

        }

        public ushort getKisyuCode()
        {
                unsafe
                {
                        return this._data->nKisyuCode;
                }

        }
        public ushort getVoltage()
        {
                unsafe
                {
                        return this._data->nVoltage;
                }
        }

        public ushort getCapacity()
        {
                unsafe
                {
                        return this._data->nCapacity;
                }
        }

        public byte getCopyMode()
        {
                unsafe
                {
                        return this._data->byCopyMode;
                }
        }

        public int getSizeAllFuncCode()
        {
                unsafe
                {
                        return this._data->nSizeAllFuncCode;
                }

        }

        public int getSizeUsualFuncCode()
        {
                unsafe
                {
                        return this._data->nSizeUsualFuncCode;
                }

        }

        public int getSizeSecretFuncCode()
        {
                unsafe
                {
                        return this._data->nSizeSecretFuncCode;
                }

        }

        public int getSizeSpecialFuncCode()
        {
                unsafe
                {
                        return this._data->nSizeSpecialFuncCode;
                }

        }

        public int getUserCancelFlg()
        {
                unsafe
                {
                        return this._data->nUserCancelFlg;
                }

        }

        public int getSizeAllCommData()
        {
                unsafe
                {
                        return this._data->nSizeAllCommData;
                }

        }

        public int getSizeEndCommData()
        {
                unsafe
                {
                        return this._data->nSizeEndCommData;
                }

        }

        public uint getCountryCode()
        {
                unsafe
                {
                        return (uint)_data->nCountryCode;
                }
        }

        public int getTreeSelectedIndex()
        {
                unsafe
                {
                        return this._data->nTreeSelectedIdx;
                }

        }

        public int getNumFuncCodeInitial()
        {
                unsafe
                {
                        return this._data->nNumOfFuncCode_init;
                }

        }

        public void setModelCode(int model)
        {
                unsafe
                {
                        this._data->nModelCode = model;
                }

        }

        public void setVoltage(ushort voltage)
        {
                unsafe
                {
                        this._data->nVoltage = voltage;
                }

        }

        public void setCapacity(ushort capacity)
        {
                unsafe
                {
                        this._data->nCapacity = capacity;
                }

        }

        public void setUserCancelFlg(int flg)
        {
                unsafe
                {
                        this._data->nUserCancelFlg = flg;
                }

        }

        /// <summary>
        /// The UInt32 is stored as int, so values above Int32.MaxValue become negative. The uint
        /// cast in getCountryCode restores them, so 0x80000000 round-trips.
        /// </summary>
        public void setCountryCode(UInt32 code)
        {
                unsafe
                {
                        this._data->nCountryCode = (int)code;
                }

        }

        public void setTreeSelectedIndex(int index)
        {
                unsafe
                {
                        this._data->nTreeSelectedIdx = index;
                }

        }

        public void setRegion(int region)
        {
                unsafe
                {
                        this._data->nRegion = region;
                }
        }
        public int getFunctionKind()
        {
                unsafe
                {
                        return this._data->nFunctionKind;
                }
        }
        public bool isInit()
        {
                return this._isInit;
        }

        /// <summary>
        /// Hands out the raw pointer, which stops being usable once the collection is disposed.
        /// </summary>
        unsafe public SPrdPara_Data* getStruct()
        {
                return _data;
        }

        public WrapFuncCode[] getTargetNoExistFuncCode()
        {
                unsafe
                {
                        int nSize = _data->nNumOfFuncCode_TargetNotExist;
                        List<WrapFuncCode> list = new List<WrapFuncCode>();
                        for (int i = 0; i < nSize; ++i)
                        {
                                // Uses the same 8429-byte stride, starting at offset 6957. A fresh
                                // array is built on every call, and these wrappers are not kept in
                                // _funcCodes.
                                WrapFuncCode Code = new WrapFuncCode((SPrdSdSy_Data*)((byte*)_data + 8429 * i + 6957), this);
                                list.Add(Code);
                        }
                        return list.ToArray();
                }
        }

        public WrapFuncCode[] getOriginNoExistFuncCode()
        {
                unsafe
                {
                        int nSize = _data->nNumOfFuncCode_OriginNotExist;
                        List<WrapFuncCode> list = new List<WrapFuncCode>();
                        for (int i = 0; i < nSize; ++i)
                        {
                                // Uses the same stride, starting at offset 42151961. As above, new
                                // wrappers are made on each call.
                                WrapFuncCode Code = new WrapFuncCode((SPrdSdSy_Data*)((byte*)_data + 8429 * i + 42151961), this);
                                list.Add(Code);
                        }
                        return list.ToArray();
                }
        }
        public void clearError()
        {
                unsafe
                {
                        Module1.clearErrorCode(_data);
                }
        }

        public bool isFileSwitchTargetStatus()
        {
                unsafe
                {
                        return Module1.isFileSwitchTarget(_data);
                }
        }

        public int getNotFoundFuncCodeAllSum()
        {
                unsafe
                {
                	// Reads through _errdata, a native list separate from _data.
                	return this._errdata->_allSum;
                }
        }

        /// <summary>
        /// Controls writeToInverter and setFuncCodes: while it is false, the first returns 1 and
        /// the second leaves the list alone.
        /// </summary>
        private bool _isInit;
        private unsafe SPrdPara_Data* _data;
        private unsafe CDataFormatFacade* _dataFormat;
        private unsafe NotFoundFuncCodeList* _errdata;

        /// <summary>
        /// Holds WrapFuncCode objects in record order; setFuncCodes fills it.
        /// </summary>
        private ArrayList _funcCodes;

        #region IDisposable メンバ

        /// <summary>
        /// Suppressing finalization stops the finalizer from running again after an explicit
        /// Dispose.
        /// </summary>
        public void Dispose()
        {
                Dispose(true);
                GC.SuppressFinalize(this);
        }
        ~WrapFuncCodeCollection()
        {
                // On the finalizer thread, only the native memory is released.
                Dispose(false);
        }
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
                // Both branches end in DisposeNative, so explicit disposal and finalization free
                // the same memory.
                if (disposing)
                {
                        DisposeManagedObject();
                }
                else
                {
                        DisposeNative();
                }
        }
        private void DisposeManagedObject()
        {
                DisposeNative();
        }
        private void DisposeNative()
        {
                unsafe
                {
                        if (this._data != null)
                        {
                                // Frees the block, passing size 126441961, then nulls the pointer
                                // so a second Dispose skips this step.
                                Module1.delete((void*)this._data, 126441961u);
                                this._data = null;
                        }
                }
                unsafe
                {
                        CDataFormatFacade* facade;
                        if ((facade = this._dataFormat) != null)
                        {
                                // bth runs on the facade before its memory is deleted with size
                                // 12; the pointer is then nulled.
                                Module1.bth(facade);
                                Module1.delete((void*)facade, 12u);
                                this._dataFormat = null;
                        }

                }

        }
        #endregion
}
