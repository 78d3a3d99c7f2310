/*
 * Reads function codes from an inverter into this collection's native data, first loading a
 * definition file when none is open or a different one is named. It also writes an initialisation
 * entry or user-defined values back to the inverter. It compares the connected inverter's model,
 * generation, voltage and capacity with the loaded data. Every device call goes through Module1,
 * using an amplifier index or the current kyoku (negative means unavailable). The read path
 * depends on _data and _isInit, which loadDefinition sets up, and it refreshes _date and the
 * derived state afterwards.
 */
using System;
using System.Collections;
using System.Globalization;

/// <summary>
/// インバータとの読み書き (Module1 のデバイス関数を通す)。
/// </summary>
public partial class WrapFuncCodeCollection
{
        /// <summary>
        /// インバータのファンクションコードを読む。定義が無い (インバータからの新規作成) か別の定義ファイルを
        /// 指定されたときは、先に定義ファイル (空なら機種 nKisyuIndex の定義ファイル、名前だけならそれを機種のフォルダで探す) を読む。
        /// 戻り値 0: 成功、3: 定義ファイルが無い、5: 通信できない、35: 中断。
        /// </summary>
        public int readFromInverter(string pathDefineFile, int nKisyuIndex, int nAmpIndex, int nCustomizableOnly, byte byK221Upper, byte byK221Lower)
        {
                string path = trimPath(pathDefineFile);
                // Reloading is skipped when a definition is already open and the argument is
                // empty, names the same path, or has the same bare file name, even if the folder
                // differs.
                bool loaded = _isInit && (path == "" || path == _openDspFile || fileNameOf(path) == fileNameOf(_openDspFile));
                if (!loaded)
                {
                        if (path == "")
                        {
                                path = Module1.searchDefineFile(nKisyuIndex) ?? "";
                        }
                        else if (Module1.findFile(path) == null)
                        {
                                // If the named file is not found in the model's folder either, the
                                // original path is kept, so loadDefinition reports the missing
                                // file itself (3).
                                path = findDefineFile(fileNameOf(path), nKisyuIndex) ?? path;
                        }
                        int region;
                        unsafe
                        {
                                // The region is taken from the data currently held, because
                                // loadDefinition needs the series code for this model and region.
                                region = _data->nRegion;
                        }
                        int ret = loadDefinition(path, Module1.seriesCode(nKisyuIndex, region));
                        if (ret != 0)
                        {
                                return ret;
                        }
                        _filePath = fileNameOf(path);
                }
                int rc;
                unsafe
                {
                        // rc is not checked before the lines below, so _date and updateAfterLoad
                        // are also refreshed after a failed read; the caller sees the failure only
                        // through the return value.
                        rc = Module1.readFuncCodesFromInverter(nAmpIndex, _data);
                }
                // With the invariant culture, '/' and ':' in the format always come out as these
                // characters, whatever the user's locale.
                _date = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture);
                updateAfterLoad();
                return rc;
        }

        /// <summary>既存値の読出し (readFromInverter と同じ)。</summary>
        public int readExistFromInverter(string pathDefineFile, int nKisyuIndex, int nAmpIndex, int nCustomizableOnly, byte byK221Upper, byte byK221Lower)
        {
                return readFromInverter(pathDefineFile, nKisyuIndex, nAmpIndex, nCustomizableOnly, byK221Upper, byK221Lower);
        }

        /// <summary>トレースバックモードの読出し (readFromInverter と同じ)。</summary>
        public int readTraceBackFromInverter(string pathDefineFile, int nKisyuIndex, int nAmpIndex, int nCustomizableOnly, byte byK221Upper, byte byK221Lower)
        {
                return readFromInverter(pathDefineFile, nKisyuIndex, nAmpIndex, nCustomizableOnly, byK221Upper, byK221Lower);
        }

        /// <summary>
        /// インバータの初期化: 機種の初期化リストの nInitIndex 番目 ("H03=1 説明") を書き込む。
        /// process 2 (中断) は何もしない。戻り値 0: 成功、1: 失敗。
        /// </summary>
        public int initInverter(int nInitIndex, int nKisyuIndex, int nAmpIndex, int process)
        {
                if (process == 2)
                {
                        // Cancelling counts as success (0) and writes nothing.
                        return 0;
                }
                int kyoku = Module1.ampToKyoku(nAmpIndex);
                string entry = Module1.initEntry(nKisyuIndex, nInitIndex);
                if (kyoku < 0 || entry == null)
                {
                        return 1;
                }
                // The device call's result is passed through unchanged, so a failure code may be
                // other than 1.
                return Module1.writeCodeAssignment(kyoku, entry);
        }

        /// <summary>表示中のユーザ定義のコード (code の文字列の一覧) の値を現在のインバータに書き込む。全て書ければ true。</summary>
        public bool writeUserDefToInverter(ArrayList codes)
        {
                // With no current inverter, nothing is written and the result is false.
                int kyoku = Module1.currentKyoku();
                if (kyoku < 0)
                {
                        return false;
                }
                bool ok = true;
                foreach (object item in codes)
                {
                        WrapFuncCode code = findFuncCode(item.ToString());
                        // Codes that are not in the collection and read-only codes are skipped;
                        // they do not make the result false.
                        if (code == null || code.getReadOnlyFlg() == 1)
                        {
                                continue;
                        }
                        unsafe
                        {
                                SPrdSdSy_Data* e = Module1.findEntry(_data, code.getCode());
                                // The raw value is converted using this code's native entry. A
                                // failed write clears ok but does not stop the loop, so later
                                // codes are still written. An empty list gives true.
                                ok &= Module1.writeRaw(kyoku, code.getCode(), Module1.toRaw(e, code.getValue())) == 0;
                        }
                }
                return ok;
        }

        /// <summary>
        /// 現在のインバータと機種を比べる。bModel: 機種、bGeneration: 世代、bOptional: オプション、bFileModel: このデータの機種が
        /// インバータの機種と同じ。nInvKisyu/nFileKisyu: インバータ/このデータの形式 17 機種コード・世代 (機種&lt;&lt;4 | 世代)。
        /// 戻り値はインバータの機種名。インバータの機種が読めなければ例外。
        /// </summary>
        public string IsSameModelAsInverterGeneOptCheck(out bool bModel, out bool bGeneration, out bool bOptional, out bool bFileModel, out int nInvKisyu, out int nFileKisyu)
        {
                int kyoku = Module1.currentKyoku();
                ushort kisyuCode = 0, generation = 0;
                // When kyoku is negative, no read is attempted and the method throws just as it
                // does when the read fails.
                int index = (kyoku < 0) ? -1 : Module1.readInverterKisyu(kyoku, out kisyuCode, out generation);
                if (index < 0)
                {
                        throw new InvalidOperationException();
                }
                int apply = Module1.kisyuApply(index);
                unsafe
                {
                        ushort fileKisyu, fileGeneration;
                        Module1.kisyuFormat17(Module1.kisyuIndex(_data->nModelCode), out fileKisyu, out fileGeneration);
                        // The model code goes in the high bits and the generation in the low 4
                        // bits: model 3 with generation 2 gives (3<<4)|2 = 50.
                        nInvKisyu = (kisyuCode << 4) | generation;
                        nFileKisyu = (fileKisyu << 4) | fileGeneration;
                        bModel = kisyuCode == fileKisyu;
                        bGeneration = generation == fileGeneration;
                        // bOptional is set to true here in all cases.
                        bOptional = true;
                        // bFileModel compares the model that the inverter's kisyu index applies to
                        // with the model code stored in the data. bModel instead compares
                        // format-17 codes.
                        bFileModel = apply == _data->nModelCode;
                }
                return Module1.kisyuName(index) ?? "";
        }

        public unsafe string IsSameModelAsInverterGeneOptCheck(bool* pbModel, bool* pbGeneration, bool* pbOptional, bool* pbFileModel, int* pnInvKisyu, int* pnFileKisyu)
        {
                // Each pointer must be non-null and writable; the results are written through it
                // by the out overload.
                return IsSameModelAsInverterGeneOptCheck(out *pbModel, out *pbGeneration, out *pbOptional, out *pbFileModel, out *pnInvKisyu, out *pnFileKisyu);
        }

        /// <summary>現在のインバータとこのデータの機種 (機種・世代) が同じか。読めなければ false。</summary>
        public bool IsSameModelAsInverter()
        {
                try
                {
                        bool model, generation, optional, fileModel;
                        int inv, file;
                        IsSameModelAsInverterGeneOptCheck(out model, out generation, out optional, out fileModel, out inv, out file);
                        // Only the model and the generation decide the result; bFileModel and
                        // bOptional are ignored.
                        return model && generation;
                }
                catch (InvalidOperationException)
                {
                        // Only the "inverter model not readable" case is caught; any other
                        // exception propagates.
                        return false;
                }
        }

        /// <summary>
        /// インバータの電圧・容量とこのデータを比べ、コピーモード (0: 同じ、1: 容量が違う、2: 両方違う、3: 電圧が違う) にする。
        /// 戻り値 0 = 比較できた、5 = インバータから読めない。
        /// </summary>
        public int checkDifferenceVoltCapa(int nAmpIndex, int nCapa, int nVolt)
        {
                int kyoku = Module1.ampToKyoku(nAmpIndex);
                ushort capa, volt;
                // The || operators short-circuit, so a negative kyoku or a failed capacity read
                // skips the voltage read.
                if (kyoku < 0
                        || Module1.readRaw(kyoku, WrapInvTypeDisplay.GetCapacityFuncCode(), out capa) != 0
                        || Module1.readRaw(kyoku, Module1.readXLoader("InvTypeDisplay", "VoltageFuncCode", "M04"), out volt) != 0)
                {
                        // On a communication error, byCopyMode keeps its previous value.
                        return Module1.COMM_ERROR;
                }
                unsafe
                {
                        bool capaDiffer = capa != _data->nCapacity;
                        bool voltDiffer = volt != _data->nVoltage;
                        // Capacity differing with equal voltage gives 1, both differing gives 2,
                        // only voltage differing gives 3, and neither gives 0.
                        _data->byCopyMode = (byte)(capaDiffer ? (voltDiffer ? 2 : 1) : (voltDiffer ? 3 : 0));
                }
                return Module1.COMM_OK;
        }
}
