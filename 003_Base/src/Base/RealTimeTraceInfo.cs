/*
 * Reads the real-time trace limits from the REALTIMEINF section of an INI file into the public
 * REALTIMEINF structure m_stRealTimeInf, all during construction. Each of the seven settings is
 * looked up under a key built from a shared prefix, parsed as an integer and copied into its own
 * field of the structure. A missing or empty entry becomes 0. Disposing runs release through the
 * usual Dispose(bool) pattern.
 */
using System;

namespace Base
{
    /// <summary>
    /// INIファイルからREALTIMEINFを取得するクラスです。
    /// </summary>
    public class RealTimeTraceInfo : IDisposable
    {
        /// <summary>セクション名</summary>
        private const string Section = "REALTIMEINF";

        /// <summary>キー名</summary>
        private const string Key = "RealtimeInf";

        /// <summary>
        /// Filled once by the public constructor and read directly by callers; the private
        /// parameterless constructor leaves it at its default value.
        /// </summary>
        public REALTIMEINF m_stRealTimeInf;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        private RealTimeTraceInfo() { }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="fileName">ファイル名</param>
        /// <param name="index">インデックス</param>
        public unsafe RealTimeTraceInfo(sbyte* fileName, int* index)
        {
            // The file path arrives as a null-terminated byte string and is turned into a managed
            // string before any lookup.
            string strFileName = new string(fileName);
            //◆取得REALTIMEINF◆
            this.m_stRealTimeInf = new REALTIMEINF();
            
            // Every key is this prefix plus a suffix, e.g. "RealtimeInf_" + "NumofMaxData" gives
            // "RealtimeInf_NumofMaxData".
            string c_szKeyBuffer = Key + "_";

			//◆Get Max Data◆
			String strNumofMaxData = Utility.ReadStringFromIniFile(strFileName, Section, c_szKeyBuffer + "NumofMaxData");
            // An absent or empty value yields 0. Any other text goes to int.Parse, which throws
            // FormatException for non-numeric text such as "12a" and OverflowException beyond the
            // int range, and either one aborts construction. The same rule holds for the six reads
            // below.
            int nNumofMaxData = (string.IsNullOrEmpty(strNumofMaxData)) ? 0 : int.Parse(strNumofMaxData);
            m_stRealTimeInf.nNumOfRealMaxData = nNumofMaxData;

			//◆Get Max Pre-Trigger Data◆
			String strNumofMaxPreTrigData = Utility.ReadStringFromIniFile(strFileName, Section, c_szKeyBuffer + "NumofMaxPreTrigData");
            int nNumofMaxPreTrigData = (string.IsNullOrEmpty(strNumofMaxPreTrigData)) ? 0 : int.Parse(strNumofMaxPreTrigData);
            m_stRealTimeInf.nNumOfRealMaxPreTrigData = nNumofMaxPreTrigData;

			//◆Get Number of Analog Ch◆
			String strNumofGet_AnalogCh = Utility.ReadStringFromIniFile(strFileName, Section, c_szKeyBuffer + "NumofGet_AnalogCh");
            int nNumofGet_AnalogCh = (string.IsNullOrEmpty(strNumofGet_AnalogCh)) ? 0 : int.Parse(strNumofGet_AnalogCh);
            m_stRealTimeInf.nNumOfGet_AnalogCh = nNumofGet_AnalogCh;

			//◆Get Number of Digital Ch◆
			String strNumofGet_DigitalCh = Utility.ReadStringFromIniFile(strFileName, Section, c_szKeyBuffer + "NumofGet_DigitalCh");
            int nNumofGet_DigitalCh = (string.IsNullOrEmpty(strNumofGet_DigitalCh)) ? 0 : int.Parse(strNumofGet_DigitalCh);
            m_stRealTimeInf.nNumOfGet_DigitalCh = nNumofGet_DigitalCh;
			
			//◆Get Number of Analog Ch Disp◆
			String strNumofDisp_AnalogCh = Utility.ReadStringFromIniFile(strFileName, Section, c_szKeyBuffer + "NumofDisp_AnalogCh");
            int nNumofDisp_AnalogCh = (string.IsNullOrEmpty(strNumofDisp_AnalogCh)) ? 0 : int.Parse(strNumofDisp_AnalogCh);
            m_stRealTimeInf.nNumOfDisp_AnalogCh = nNumofDisp_AnalogCh;
			
			//◆Get Number of Digital Ch Disp◆
			String strNumofDisp_DigitalCh = Utility.ReadStringFromIniFile(strFileName, Section, c_szKeyBuffer + "NumofDisp_DigitalCh");
            int nNumofDisp_DigitalCh = (string.IsNullOrEmpty(strNumofDisp_DigitalCh)) ? 0 : int.Parse(strNumofDisp_DigitalCh);
            m_stRealTimeInf.nNumOfDisp_DigitalCh = nNumofDisp_DigitalCh;
			
			//◆Get Sampling Time◆
			String strSampling_Time_Data = Utility.ReadStringFromIniFile(strFileName, Section, c_szKeyBuffer + "Sampling_Time_Data");
            // The sampling-time key feeds nNumOfSamplingData, whose field name differs from the
            // key name.
            int nSampling_Time_Data = (string.IsNullOrEmpty(strSampling_Time_Data)) ? 0 : int.Parse(strSampling_Time_Data);
            m_stRealTimeInf.nNumOfSamplingData = nSampling_Time_Data;
        }

        /// <summary>
        /// デストラクタ
        /// </summary>
        private void release()
        {
        
        }

        #region Dispose
	    /// <summary>
	    /// リソースを開放する。
	    /// </summary>
        /// <param name="disposing">Dispose()からコールされた場合はtrue</param>
        protected virtual void Dispose(bool disposing)
        {
             // release is reached only from Dispose(), which passes true; this class declares no
             // finalizer that would pass false.
             if (disposing)
	        {
		        // release管理領域 
                release();
	        }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
