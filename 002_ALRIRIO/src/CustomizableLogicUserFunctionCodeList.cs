/*
 * Holds the user-editable function codes and moves their values between CSV files and the
 * inverter. The CSV has a marker line, then a line with the u96 value in hex, the lift type and
 * the function code set version, then one code,value line per entry. Reading matches lines to
 * existing entries by code and ignores unknown codes. An inverter read first fetches the two logic
 * version codes, then every code in serial batches taken from a sorted list. A write sends every
 * entry and stops at the first failure. Most public operations catch exceptions and report failure
 * as false.
 */
using System.IO;
using System;
using System.Collections.Generic;

namespace ALRIRIO
{
    public class CustomizableLogicUserFunctionCodeList : List<CustomizableLogicUserFunctionCode>
    {
        /// <summary>
        /// Column positions in the second CSV line; _Count is the minimum number of fields that
        /// line must have.
        /// </summary>
        private enum CsvHeaderColumns : byte
        {
            u96 = 0,
            LiftType,
            Version,

            _Count,
        }

        /// <summary>
        /// Column positions in each data line; lines with fewer than _Count fields are skipped, and
        /// extra fields are ignored.
        /// </summary>
        private enum CsvDataColumns : byte
        {
            Code = 0,
            Value,

            _Count,
        }

        private class UserFunctionCodeDictionary : Dictionary<string, CustomizableLogicUserFunctionCode>
        {
        }

        private const string CSV_HEADER = @"[CustomizableLogicUserFunctionCodeList]";
        private const char CSV_SEPARATOR = ',';

        /// <summary>
        /// Filled when a header with model info is read and written back by WriteToCsv; a list that
        /// never read a file writes the values of a new instance.
        /// </summary>
        private CustomizableLogicInverterInfo m_csvInverterInfo = new CustomizableLogicInverterInfo();

        /// <summary>
        /// These are optional. When one is null or disabled, that half is not read and its version
        /// string stays empty.
        /// </summary>
        private CustomizableLogicFunctionCode m_funcLogicVersionH = null;
        private CustomizableLogicFunctionCode m_funcLogicVersionL = null;
        private string m_strLogicVersionH = string.Empty;
        private string m_strLogicVersionL = string.Empty;

        public CustomizableLogicInverterInfo CsvInverterInfo
        {
            get { return m_csvInverterInfo; }
        }

        /// <summary>
        /// True when any entry reports a change; an empty list reports false.
        /// </summary>
        public bool IsModify
        {
            get
            {
                //ファンクションコードに変更があるか
                foreach (CustomizableLogicUserFunctionCode code in this)
                {
                    if (code.IsModify)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        public CustomizableLogicFunctionCode LogicVersionHFuncCode
        {
            get{ return m_funcLogicVersionH;}
            set{ m_funcLogicVersionH = value;}
        }
        public CustomizableLogicFunctionCode LogicVersionLFuncCode 
        {
            get { return m_funcLogicVersionL; }
            set { m_funcLogicVersionL = value; }
        }
        public string LogicVersionHValue
        {
            get { return m_strLogicVersionH; }
        }
        public string LogicVersionLValue
        {
            get { return m_strLogicVersionL; }
        }

        /// <summary> リストの編集カウンタをリセット </summary>
        public void ResetModify()
        {
            foreach (CustomizableLogicUserFunctionCode code in this)
            {
                code.ResetModify();
            }
        }

        /// <summary>
        /// ＣＳＶファイルから読込（機種情報の読込）
        /// </summary>
        public bool ReadFromFile(string strFilePath)
        {
            // Full read: marker line, model info and data, with entry values overwritten from the
            // file.
            return ReadFromFile(strFilePath, CsvReadModes.ReadHeader | CsvReadModes.ReadInvInfo | CsvReadModes.ReadData);
        }

        /// <summary>
        /// ＣＳＶファイルに保存
        /// </summary>
        public bool WriteToCsv(string strFilePath)
        {
            bool bResult = false;

            // True only when both the header and all data lines were written. Any exception, such
            // as an unwritable path, yields false and can leave a partly written file.
            try
            {
	            using (StreamWriter writer = new StreamWriter(strFilePath, false, Common.GetCsvFileEncoding()))
	            {
	                WriteCsvHeader(writer);
	                WriteCsvData(writer);
	                bResult = true;
	            }
            }
            catch
            { }

            return bResult;
        }

        /// <summary>
        /// インバータから読み込み
        /// </summary>
        public bool ReadFromInverter(
            CustomizableLogicOnline online,
            bool bTPConnection)
        {
            bool ret = false;
            try
            {
                #region ロジックバージョンの読み込み

                // A failed version read does not stop the function code read that follows.
                try
                {
                    ReadLogicVersionFromInverter( online, bTPConnection);
                }
                catch
                { }


                #endregion

                UserFunctionCodeDictionary dict = CreateDictionary();

                // One failed batch aborts with false, but values already stored from earlier
                // batches stay in the entries.
                foreach (PrdParaFuncCodes readFuncCodes in CreateSerialFuncList(false))
                {
                    //ユーザファンクションコードのEnableを判定せずに、全てを読む。
                    if (ReadFromInverter(online, readFuncCodes, bTPConnection))
                    {
                        foreach (PrdParaFuncCode function in readFuncCodes.GetFuncCodeList())
                        {
                            //ファンクションリストにないコードは除外
                            if (dict.ContainsKey(function.FuncCode))
                            {
                                // SetCommValue takes the raw communication value; it is the
                                // counterpart of GetCommValue, which is used when writing.
                                dict[function.FuncCode].SetCommValue(function.Value);
                            }
                        }
                    }
                    else
                    {
                        // 読み込み失敗
                        return false;
                    }
                }
                ret = true;
            }
            catch
            {
            }
            return ret;
        }

        /// <summary>
        /// インバータから読込
        /// </summary>
        public bool ReadFromInverter(
            ICustomizableLogicLogger logger,
            short sKyoku,
            bool bTPConnection)
        {
            // Creates a new connection object for each call from the logger and sKyoku.
            CustomizableLogicOnline online = new CustomizableLogicOnline(logger, sKyoku);

            return ReadFromInverter(online, bTPConnection);

        }

        /// <summary>
        /// インバーターから入力ロジックバージョンを読み込み
        /// </summary>
        public void ReadLogicVersionFromInverter(CustomizableLogicOnline online, bool bTPConnection)
        {
            // Cleared first, so a failed or skipped read leaves empty strings instead of old
            // values.
            m_strLogicVersionH = string.Empty;
            m_strLogicVersionL = string.Empty;

            PrdParaMonFuncList readFuncCodes = new PrdParaMonFuncList();
            if (m_funcLogicVersionH != null && m_funcLogicVersionH.Enabled)
            {
                readFuncCodes.Add(new PrdParaFuncCode(m_funcLogicVersionH.Code));
            }
            if (m_funcLogicVersionL != null && m_funcLogicVersionL.Enabled)
            {
                readFuncCodes.Add(new PrdParaFuncCode(m_funcLogicVersionL.Code));
            }


            // Each result is matched by its first code, against H first and then L, so if both use
            // the same code only H is set. An exception in one read is swallowed so the other read
            // can still go ahead.
            foreach (PrdParaFuncCodes read in readFuncCodes.ToSerialList(1))
            {
                try
                {
                    if (ReadFromInverter(online, read, bTPConnection))
                    {
                        if (m_funcLogicVersionH != null && read[0].FuncCode.Equals(m_funcLogicVersionH.Code))
                        {
                            m_strLogicVersionH = PrdAdaptor.ToMegaDataFormatString(read[0].Value,
                                                                                   m_funcLogicVersionH.Format, 0, 0, 0);
                        }
                        else if (m_funcLogicVersionL != null && read[0].FuncCode.Equals(m_funcLogicVersionL.Code))
                        {
                            m_strLogicVersionL = PrdAdaptor.ToMegaDataFormatString(read[0].Value,
                                                                                   m_funcLogicVersionL.Format, 0, 0, 0);

                        }
                    }
                }
                catch
                {

                }
            }
        }

        /// <summary>
        /// インバーターから入力ロジックバージョンを読み込み
        /// </summary>
        public void ReadLogicVersionFromInverter(ICustomizableLogicLogger logger, short sKyoku,  bool bTPConnection)
        {
            CustomizableLogicOnline online = new CustomizableLogicOnline(logger, sKyoku);
            ReadLogicVersionFromInverter(online, bTPConnection);
        }

        /// <summary>
        /// インバータへ書込
        /// </summary>
        public bool WriteToInverter(
            ICustomizableLogicLogger logger,
            short sKyoku)
        {
            bool ret = false;
            try
            {
                CustomizableLogicOnline outline = new CustomizableLogicOnline(logger, sKyoku);

                // Each entry carries its raw value from GetCommValue, and the list is sorted
                // before sending.
                PrdParaMonFuncList writeFuncCodes = CreateFuncList(true);

                //書き込みの場合はEnableを判定して、有効のコードのみを書き込む。
                foreach (PrdParaFuncCode function in writeFuncCodes)
                {
                    // Stops at the first rejected write; codes sent before it have already reached
                    // the inverter.
                    if (!outline.WriteFunctionCode(function, true))
                    {
                        return false;
                    }
                }

                ret = true;
            }
            catch
            {
            }
            return ret;
        }

        /// <summary>
        /// CSVファイルか?
        /// </summary>
        public static bool IsCsvFile(string strFilePath)
        {
            // Reads only the marker line, so any file whose first line equals the header counts as
            // CSV.
            CustomizableLogicUserFunctionCodeList list = new CustomizableLogicUserFunctionCodeList();
            return list.ReadFromFile(strFilePath, CsvReadModes.ReadHeader);
        }

        /// <summary>
        /// CSVヘッダか?
        /// </summary>
        public static bool IsCsvHeader(string strString)
        {
            // The comparison is exact and case-sensitive. A null argument throws; inside
            // ReadFromFile that is caught and becomes false, which covers an empty file.
            return strString.Equals(CSV_HEADER);
        }

        /// <summary>
        /// ＣＳＶファイルから機種情報読込
        /// </summary>
        public static CustomizableLogicInverterInfo ReadCsvInverterInfo(string strFilePath)
        {
            CustomizableLogicInverterInfo csvInvInfo = null;

            CustomizableLogicUserFunctionCodeList tmpList = new CustomizableLogicUserFunctionCodeList();
            // Uses a temporary list so the caller gets only the model info; the result is null
            // unless the marker line and the model line both parse.
            if (tmpList.ReadFromFile(strFilePath, CsvReadModes.ReadInvInfo))
            {
                csvInvInfo = tmpList.m_csvInverterInfo;
            }

            return csvInvInfo;
        }

        private UserFunctionCodeDictionary CreateDictionary()
        {
            UserFunctionCodeDictionary dict = new UserFunctionCodeDictionary();
            foreach (CustomizableLogicUserFunctionCode code in this)
            {
                //ユーザファンクションコードのEnableを判定せずに、リストに設定する。
                if (!dict.ContainsKey(code.Code))
                {
                    dict[code.Code] = code;
                }
            }

            return dict;
        }

        /// <summary>
        /// Both modes include every entry; write mode also packs each entry's raw value, and the
        /// list is sorted before batching.
        /// </summary>
        private PrdParaMonFuncList CreateFuncList(bool bWrite)
        {
            //読込みの場合はチェックに関わらず、全てのファンクションコードをサーチする。
            //書き込みの場合はチェックされたファンクションコードのみをサーチする。
            PrdParaMonFuncList funcList = new PrdParaMonFuncList();
            foreach (CustomizableLogicUserFunctionCode code in this)
            {
                if (bWrite)
                {
                    funcList.Add(new PrdParaFuncCode(code.Code, code.GetCommValue()));
                }
                else
                {
                    funcList.Add(new PrdParaFuncCode(code.Code));
                }
            }
            funcList.Sort();

            return funcList;
        }

        private List<PrdParaFuncCodes> CreateSerialFuncList(bool bWrite)
        {
            return CreateFuncList(bWrite).ToSerialList();
        }

        /// <summary>
        /// Each mode bit is tested with a mask. Because ReadData contains the ReadInvInfo bit, a
        /// data read always parses the model line, while ReadHeader (0) only checks the marker. The
        /// public overload passes 3.
        /// </summary>
        private bool ReadFromFile(string strFilePath, CsvReadModes eMode)
        {
            bool bResult = false;

            try
            {
	            using (StreamReader reader = new StreamReader(strFilePath,Common.GetCsvFileEncoding()))
	            {
	                if (ReadCsvHeader(reader, (eMode & CsvReadModes.ReadInvInfo) == CsvReadModes.ReadInvInfo))
	                {
	                    if ((eMode & CsvReadModes.ReadData) == CsvReadModes.ReadData)
	                    {
	                        bResult = ReadCsvData(reader);
	                    }
	                    else
	                    {
	                        bResult = true;
	                    }
	                }
	            }
            }
            catch
            { }

            return bResult;
        }

        private bool ReadCsvHeader(StreamReader reader, bool bReadKisyu)
        {
            bool bResult = false;

            // The first line must be the marker; otherwise the result is false and nothing else is
            // read.
            if (IsCsvHeader(reader.ReadLine()))
            {
                if (bReadKisyu)
                {
                    // 機種情報の読込み
                    string[] strHeaders = reader.ReadLine().Split(CSV_SEPARATOR);
                    if (strHeaders != null && strHeaders.Length >= (int)CsvHeaderColumns._Count)
                    {
                        // 機種情報格納
                        m_csvInverterInfo.Kisyu.SetFormat17Value(Convert.ToUInt16(strHeaders[(int)CsvHeaderColumns.u96], 16));
                        m_csvInverterInfo.Kisyu.LiftType = Convert.ToUInt16(strHeaders[(int)CsvHeaderColumns.LiftType]);
                        m_csvInverterInfo.FuncCodeSetVersion = Convert.ToUInt16(strHeaders[(int)CsvHeaderColumns.Version]);

                        bResult = true;
                    }
                }
                else
                {
                    bResult = true;
                }
            }

            return bResult;
        }

        private bool ReadCsvData(StreamReader reader)
        {
            UserFunctionCodeDictionary dict = CreateDictionary();

            string strCode = string.Empty;
            string strValue = string.Empty;
            // Reads to the end of the file and skips short lines and unknown codes, so once
            // reached this always returns true.
            while (!reader.EndOfStream)
            {
                // データの読込み
                if (TryParseCsvData(reader.ReadLine(), out strCode, out strValue))
                {
                    //該当ユーザファンクションコードが無ければ該当無しとして次へ進む
                    if (dict.ContainsKey(strCode))
                    {
                        // Stores the text as it appears in the file, without trimming; for example
                        // the line "X,10" gives entry X the value "10".
                        dict[strCode].Value = strValue;
                    }
                }
            }

            return true;
        }

        private void WriteCsvHeader(StreamWriter writer)
        {
            // Writes the marker, then the header fields in column order with the first one in hex,
            // which is the form ReadCsvHeader parses back.
            writer.WriteLine(CSV_HEADER);

            string[] strValues = new string[(int)CsvHeaderColumns._Count];
            strValues[(int)CsvHeaderColumns.u96] = m_csvInverterInfo.Kisyu.GetFormat17Value().ToString("X");
            strValues[(int)CsvHeaderColumns.LiftType] = m_csvInverterInfo.Kisyu.LiftType.ToString();
            strValues[(int)CsvHeaderColumns.Version] = m_csvInverterInfo.FuncCodeSetVersion.ToString();

            writer.WriteLine(string.Join(CSV_SEPARATOR.ToString(), strValues));
        }

        private void WriteCsvData(StreamWriter writer)
        {
            // One array is reused for every line; fields are joined with a plain comma and no
            // quoting, in the order ReadCsvData splits them.
            string[] strValues = new string[(int)CsvDataColumns._Count];
            foreach (CustomizableLogicUserFunctionCode code in this)
            {
                strValues[(int)CsvDataColumns.Code] = code.Code;
                strValues[(int)CsvDataColumns.Value] = code.Value;
                writer.WriteLine(string.Join(CSV_SEPARATOR.ToString(), strValues));
            }
        }

        /// <summary>
        /// インバータから読込
        /// </summary>
        private bool ReadFromInverter(
            CustomizableLogicOnline online,
            PrdParaFuncCodes readFuncCodes,
            bool bTPConnection)
        {
            bool bResult = false;

            try
            {
                // The second argument is true only when bTPConnection is false.
                if (online.ReadFunctionCodes(readFuncCodes, !bTPConnection))
                {
                    bResult = true;
                }
                else
                {
                    if (bTPConnection)
                    {
                        //運転中はTP上からの読込なので、オンラインでの接続エラーは想定される。
                        //その場合は成功とみなし、格納できなかった値は0をセットしておく。
                        foreach (PrdParaFuncCode function in readFuncCodes.GetFuncCodeList())
                        {
                            function.Value = (ushort)0;  //初期値格納
                        }

                        bResult = true;
                    }
                }
            }
            catch
            {
            }

            return bResult;
        }

        /// <summary>
        /// CSVデータからコードと値を抽出
        /// </summary>
        private static bool TryParseCsvData(string strLine, out string strCode, out string strValue)
        {
            bool bResult = false;
            strCode = string.Empty;
            strValue = string.Empty;

            try
            {
                // A null line throws here and is caught, giving false with both outputs empty.
                string[] strValues = strLine.Split(CSV_SEPARATOR);
                if (strValues != null && strValues.Length >= (int)CsvDataColumns._Count)
                {
                    strCode = strValues[(int)CsvDataColumns.Code];
                    strValue = strValues[(int)CsvDataColumns.Value];

                    bResult = true;
                }
            }
            catch
            { }

            return bResult;
        }

        /// <summary>
        /// The flag values are ReadHeader 0, ReadInvInfo 1 and ReadData 3, so masking for
        /// ReadInvInfo is true whenever ReadData is set.
        /// </summary>
        private enum CsvReadModes : byte
        {
            ReadHeader  = 0,
            ReadInvInfo = 1,
            ReadData    = 2 | ReadInvInfo  // ReadDataの時は、エラヘッダの確認が必要なので、ReadInvInfo指定も必要。
        }
    }
}
