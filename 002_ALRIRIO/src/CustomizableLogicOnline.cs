/*
 * Performs function code reads and writes through CustomizableLogicAdaptor for one Kyoku value and
 * decides which results reach the logger. Each Read or Write method calls the adaptor first and,
 * when asked to, logs every code in the request using the call's single success flag. Whether a
 * code is logged depends on three filters in IsLogging, applied in order: a per-code table, a
 * setting for PwLocked statuses and a setting for not-exists statuses. ReReadPwLockedFunctionCodes
 * repeats the reads for a list that contains PwLocked codes.
 */
using System.Collections.Generic;

namespace ALRIRIO
{
    public class CustomizableLogicOnline
    {
        /// <summary>
        /// These are bit flags: Read is 1, Write is 2 and ReadWrite is 3. A setting includes a
        /// direction when setting &amp; direction equals that direction.
        /// </summary>
        public enum EnableLogs
        {
            None = 0,
            Read = 0x01,
            Write = 0x02,
            ReadWrite = Read | Write,
        }

        private ICustomizableLogicLogger                m_logger            = null;
        private short                                   m_sKyoku            = 0;
        /// <summary>
        /// Starts at None, so PwLocked results are left out of both read and write logs until this
        /// is changed.
        /// </summary>
        private EnableLogs                              m_eLoggingPwLockCode = EnableLogs.None;
        /// <summary>
        /// Starts at ReadWrite, so not-exists results are logged in both directions by default.
        /// </summary>
        private EnableLogs                              m_eLoggingNotExistsCode = EnableLogs.ReadWrite;
        private CustomLoggingCodeDictionary             m_customLoggingCode = new CustomLoggingCodeDictionary();

        public class CustomLoggingCodeDictionary : Dictionary<string, EnableLogs>
        {
            /// <summary>
            /// Codes absent from the table are logged; a listed code is logged only if its flags
            /// contain every bit asked for. Example: a code set to Read (1) and asked about Write
            /// (2) gives 1 &amp; 2 = 0, which is not 2, so it is not logged.
            /// </summary>
            public bool IsLogging(string strFuncCode, EnableLogs eEnableLog)
            {
                bool bRet = true;
                try
                {
                    if (this.ContainsKey(strFuncCode))
                    {
                        bRet = (this[strFuncCode] & eEnableLog) == eEnableLog;
                    }
                }
                catch
                {
                }

                return bRet;
            }

            public void AddRange(IEnumerable<string> source, EnableLogs eEnableLog)
            {
                foreach (string strFuncCode in source)
                {
                    // The indexer overwrites, so a code that is already listed, or repeated in
                    // source, ends up with eEnableLog.
                    this[strFuncCode] = eEnableLog;
                }
            }
        }

        public CustomizableLogicOnline(ICustomizableLogicLogger logger, short sKyoku)
        {
            m_logger = logger;
            m_sKyoku = sKyoku;
        }
        /// <summary>
        /// Supplies a CustomizableLogicNullLogger, so the logging paths always have a logger object
        /// to call.
        /// </summary>
        public CustomizableLogicOnline(short sKyoku)
            : this(new CustomizableLogicNullLogger(), sKyoku)
        {

        }

        public ICustomizableLogicLogger Logger
        {
            get { return m_logger; }
        }
        public short Kyoku
        {
            get { return m_sKyoku; }
        }
        /// <summary>
        /// Although named for reads, this value is tested against both Read and Write in IsLogging.
        /// </summary>
        public EnableLogs LoggingReadPwLockCode
        {
            get { return m_eLoggingPwLockCode; }
            set { m_eLoggingPwLockCode = value; }
        }
        /// <summary>
        /// Likewise, this value is tested against both Read and Write in IsLogging, not only
        /// against writes.
        /// </summary>
        public EnableLogs LoggingWriteNotExistsCode
        {
            get { return m_eLoggingNotExistsCode; }
            set { m_eLoggingNotExistsCode = value; }
        }
        public CustomLoggingCodeDictionary CustomLoggingCode
        {
            get { return m_customLoggingCode; }
        }


        public bool ReadFunctionCode(PrdParaFuncCode readFunc, bool bWriteLog)
        {
            // Logging runs after the adaptor call whether or not the call succeeded, and the
            // result is returned unchanged.
            bool bRet = CustomizableLogicAdaptor.ReadFuncCode(m_sKyoku, readFunc);
            if (bWriteLog)
            {
                OutputReadLog(readFunc, bRet);
            }

            return bRet;
        }
        public bool ReadFunctionCodes(PrdParaFuncCodes readFuncCodes, bool bWriteLog)
        {
            // For a batch, every code in it is logged with the same overall result.
            bool bRet = CustomizableLogicAdaptor.ReadFuncCodes(m_sKyoku, readFuncCodes);
            if (bWriteLog)
            {
                OutputReadLog(readFuncCodes, bRet);
            }

            return bRet;
        }
        public bool ReadFunctionCodes(PrdParaMonFuncList readFuncList, bool bWriteLog)
        {
            bool bRet = CustomizableLogicAdaptor.ReadMonFuncCodes(m_sKyoku, readFuncList, false);
            if (bWriteLog)
            {
                OutputReadLog(readFuncList, bRet);
            }

            return bRet;
        }


        public bool WriteFunctionCode(PrdParaFuncCode writeFunc, bool bWriteLog)
        {
            bool bRet = CustomizableLogicAdaptor.WriteFuncCode(m_sKyoku, writeFunc);
            if (bWriteLog)
            {
                OutputWriteLog(writeFunc, bRet);
            }

            return bRet;
        }
        public bool WriteFunctionCodes(PrdParaMonFuncList writeFuncList, bool bWriteLog)
        {
            bool bRet = CustomizableLogicAdaptor.WriteMonFuncCodes(m_sKyoku, writeFuncList, true);
            if (bWriteLog)
            {
                OutputWriteLog(writeFuncList, bRet);
            }

            return bRet;
        }
        public bool WriteFunctionCodes(PrdParaFuncCodes writeFuncCodes, bool bWriteLog)
        {
            bool bRet = CustomizableLogicAdaptor.WriteFuncCodes(m_sKyoku, writeFuncCodes, true);
            if (bWriteLog)
            {
                OutputWriteLog(writeFuncCodes, bRet);
            }

            return bRet;
        }

        /// <summary>
        /// Returns false when no code in the list has a PwLocked status, since nothing is re-read
        /// in that case, and also when an exception occurs.
        /// </summary>
        public bool ReReadPwLockedFunctionCodes(List<PrdParaFuncCode> funcCodeList)
        {
            bool bRet = false;
            try
            {
                if (IsPwLockCodeExists(funcCodeList))
                {
                    // Every code in the list is re-read, not only the PwLocked ones, and the
                    // re-reads are not logged.
                    foreach (PrdParaFuncCode funcCode in funcCodeList)
                    {
                        // 機能コードを再リード
                        if (!ReadFunctionCode(funcCode, false) &&
                            !CustomizableLogicAdaptor.IsPwLockedCode(funcCode.Status))
                        {
                            // 再リードに失敗したらロック機能コード以外のエラー
                            return false;
                        }
                    }
                    // Reached when each re-read either succeeded or failed with a status that is
                    // still PwLocked.
                    bRet = true;
                }
            }
            catch
            {
            }

            return bRet;

        }

        public static bool IsPwLockCodeExists(List<PrdParaFuncCode> funcCodeList)
        {
            // An empty list has nothing to match and yields false.
            foreach (PrdParaFuncCode funcCode in funcCodeList)
            {
                if (CustomizableLogicAdaptor.IsPwLockedCode(funcCode.Status))
                {
                    return true;
                }
            }

            return false;
        }



        private void OutputReadLog(PrdParaFuncCode readFunc, bool bSucceeded)
        {
            if (!IsLogging(readFunc, EnableLogs.Read))
            {
                return;
            }

            if (bSucceeded)
            {
                m_logger.LogWriter(string.Format(CustomizableLogicResources.Common_FunctionCode_ReadSucceeded, m_sKyoku, readFunc.FuncCode, readFunc.Value, readFunc.Status), CustomizableLogicLog.LogTypes.Write);
            }
            else
            {
                // The read failure message passes Kyoku, code and status but no value, whereas the
                // write failure message also passes the value.
                m_logger.LogWriterError(string.Format(CustomizableLogicResources.Common_FunctionCode_ReadFailed, m_sKyoku, readFunc.FuncCode, readFunc.Status));
            }
        }

        private void OutputReadLog(PrdParaFuncCodes readFuncs, bool bSucceeded)
        {
            foreach (PrdParaFuncCode readFunc in readFuncs.GetFuncCodeList())
            {
                OutputReadLog(readFunc, bSucceeded);
            }
        }

        private void OutputReadLog(PrdParaMonFuncList readFuncList, bool bSucceeded)
        {
            foreach (PrdParaFuncCode readFunc in readFuncList)
            {
                OutputReadLog(readFunc, bSucceeded);
            }
        }

        private void OutputWriteLog(PrdParaFuncCode writeFunc, bool bSucceeded)
        {
            if (!IsLogging(writeFunc, EnableLogs.Write))
            {
                return;
            }

            if (bSucceeded)
            {
                m_logger.LogWriter(string.Format(CustomizableLogicResources.Common_FunctionCode_WriteSucceeded, m_sKyoku, writeFunc.FuncCode, writeFunc.Value, writeFunc.Status), CustomizableLogicLog.LogTypes.Write);
            }
            else
            {
                m_logger.LogWriterError(string.Format(CustomizableLogicResources.Common_FunctionCode_WriteFailed, m_sKyoku, writeFunc.FuncCode, writeFunc.Value, writeFunc.Status));
            }
        }
        private void OutputWriteLog(PrdParaFuncCodes writeFuncs, bool bSucceeded)
        {
            foreach (PrdParaFuncCode writeFunc in writeFuncs.GetFuncCodeList())
            {
                OutputWriteLog(writeFunc, bSucceeded);
            }
        }
        private void OutputWriteLog(PrdParaMonFuncList writeFuncList, bool bSucceeded)
        {
            foreach (PrdParaFuncCode writeFunc in writeFuncList)
            {
                OutputWriteLog(writeFunc, bSucceeded);
            }
        }


        private bool IsLogging(PrdParaFuncCode funcCode, EnableLogs eLog)
        {
            // The per-code table is checked first, so a code turned off there stays silent
            // whatever the status settings say.
            if (m_customLoggingCode != null &&
                !m_customLoggingCode.IsLogging(funcCode.FuncCode, eLog))
            {
                return false;
            }

            // Example: with the PwLock setting at None and eLog at Read, 0 & 1 = 0, which is not
            // 1, so a PwLocked status suppresses the log entry.
            if ((m_eLoggingPwLockCode & eLog) != eLog &&
                CustomizableLogicAdaptor.IsPwLockedCode(funcCode.Status))
            {
                return false;
            }

            // This is the same test for not-exists statuses; at the default of ReadWrite, both
            // directions pass it.
            if ((m_eLoggingNotExistsCode & eLog) != eLog &&
                CustomizableLogicAdaptor.IsNotExistsCode(funcCode.Status))
            {
                return false;
            }

            return true;
        }
    }
}
