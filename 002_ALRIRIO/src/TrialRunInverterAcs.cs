/*
 * Reads and writes trial-run settings on the inverter at station sKyoku through PrdAdaptor
 * function-code calls, using the function numbers and formats held in TrialRunInfo. Every method
 * catches any exception and reports it only as false, and returns true on success. Frequency
 * values are converted between the raw ushort and a scaled double by PrdAdaptor.ReadZokusei, using
 * the model in Kisyu and the item's format.
 */
namespace ALRIRIO
{
    public static class TrialRunInverterAcs
    {
        /// <summary>
        /// Stores the scaled maximum frequency. Monitor data is written only after both calls
        /// succeed, so a failure leaves it unchanged.
        /// </summary>
        public static bool readFrequencyInstructionMaxFunc(short sKyoku, TrialRunInfo oInfo, TrialRunMonitorData oMonitorData)
        {
            bool bRet = false;

            try
            {
                ushort usDataBuf = PrdAdaptor.ReadFuncCode(sKyoku, oInfo.FrequencyInstructionMaxFunc.FuncNo);
                PrdAdaptor.SZokusei sZokuseiDataBuf = PrdAdaptor.ReadZokusei(oInfo.Kisyu, oInfo.FrequencyInstructionMaxFunc.Format, usDataBuf, 0, 0, 0, 0, 0, 0);

                oMonitorData.Frequency_MaxValue = sZokuseiDataBuf.dTransferData;

                bRet = true;
            }
            catch
            {
                bRet = false;
            }

            return bRet;
        }
        /// <summary>
        /// Value, step and decimal places all come from a single conversion of a single raw read,
        /// so they always match each other.
        /// </summary>
        public static bool readFrequencyInstruction(short sKyoku, TrialRunInfo oInfo, TrialRunMonitorData oMonitorData)
        {
            bool bRet = false;

            try
            {
                ushort usDataBuf = PrdAdaptor.ReadFuncCode(sKyoku, oInfo.FrequencyInstruction.FuncNo);
                PrdAdaptor.SZokusei sZokuseiDataBuf = PrdAdaptor.ReadZokusei(oInfo.Kisyu, oInfo.FrequencyInstruction.Format, usDataBuf, 0, 0, 0, 0, 0, 0);

                oMonitorData.Frequency_Value = sZokuseiDataBuf.dTransferData;
                oMonitorData.Frequency_Step = sZokuseiDataBuf.dStep;
                oMonitorData.Frequency_DecimalPlaces = sZokuseiDataBuf.nDecimalPoint;
                
                bRet = true;
            }
            catch
            {
                bRet = false;
            }

            return bRet;
        }
        /// <summary>
        /// usValue is set to 0 before the read, so it is 0 whenever false is returned.
        /// </summary>
        public static bool readInstructionOperation(short sKyoku, TrialRunInfo oInfo, out ushort usValue)
        {
            bool bRet = false;
            usValue = 0;

            try
            {
                usValue = PrdAdaptor.ReadFuncCode(sKyoku, oInfo.InstructionOperation.FuncNo);
                bRet = true;
            }
            catch
            {
                bRet = false;
            }

            return bRet;
        }

        /// <summary>
        /// The ref overload also fills usStatus, which is stored as Status; the returned raw value
        /// becomes Drive through DriveItems.parseMonitorValue.
        /// </summary>
        public static bool readDriveStatus(short sKyoku, TrialRunInfo oInfo, TrialRunMonitorData oMonitorData)
        {
            bool bRet = false;

            try
            {
                ushort usStatus = 0;
                ushort usDataBuf = PrdAdaptor.ReadFuncCode(sKyoku, oInfo.Monitor.FuncNo, ref usStatus);

                oMonitorData.Status = usStatus;
                oMonitorData.Drive = oInfo.DriveItems.parseMonitorValue(usDataBuf);

                bRet = true;
            }
            catch
            {
                bRet = false;
            }

            return bRet;
        }
        /// <summary>
        /// Writes usValue as given, with no conversion.
        /// </summary>
        public static bool writeInstructionSwitch(short sKyoku, TrialRunInfo oInfo, ushort usValue)
        {
            bool bRet = false;

            try
            {
                PrdAdaptor.WriteFuncCode(sKyoku, oInfo.InstructionSwitch.FuncNo, usValue);
                bRet = true;
            }
            catch
            {
                bRet = false;
            }

            return bRet;
        }
        /// <summary>
        /// Converts the other way: dValue goes in as the value argument with raw 0, and the
        /// wTransferData of the result is the ushort that gets written.
        /// </summary>
        public static bool writeFrequencyInstruction(short sKyoku, TrialRunInfo oInfo, double dValue)
        {
            bool bRet = false;

            try
            {
                PrdAdaptor.SZokusei sZokuseiDataBuf = PrdAdaptor.ReadZokusei(oInfo.Kisyu, oInfo.FrequencyInstruction.Format, 0, dValue, 0, 0, 0, 0, 0);
                PrdAdaptor.WriteFuncCode(sKyoku, oInfo.FrequencyInstruction.FuncNo, sZokuseiDataBuf.wTransferData);
                bRet = true;
            }
            catch
            {
                bRet = false;
            }

            return bRet;
        }
        public static bool writeInstructionOperation(short sKyoku, TrialRunInfo oInfo, ushort usValue)
        {
            bool bRet = false;

            try
            {
                PrdAdaptor.WriteFuncCode(sKyoku, oInfo.InstructionOperation.FuncNo, usValue);
                bRet = true;
            }
            catch
            {
                bRet = false;
            }

            return bRet;
        }

        /// <summary>
        /// Writes the constant 1 to the alarm-reset code.
        /// </summary>
        public static bool writeAlarmReset(short sKyoku, TrialRunInfo oInfo)
        {
            bool bRet = false;

            try
            {
                PrdAdaptor.WriteFuncCode(sKyoku, oInfo.AlarmReset.FuncNo, (ushort)1);
                bRet = true;
            }
            catch
            {
                bRet = false;
            }

            return bRet;
        }
    }
}
