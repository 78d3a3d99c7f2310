/*
 * Runs trace sessions against inverters through a TrgAdaptor and exposes the received waveform
 * buffers to the UI. The constructor creates the trace data and the two digital areas, hands them
 * to the adaptor, and creates a WrapTraceCommand whose unmanaged data block carries each request:
 * LoadAccessKind selects the trace kind and lTraceAddr the command, and both are set before each
 * SendCommand. Device operations first close every channel's communication id and then open the
 * manager's id. Stop, ThreadStop and WatchThread end a session, and Dispose stops it and frees the
 * unmanaged trigger block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;

namespace Base
{
    /// <summary>
    /// WrapTraceデータから、WaveBuilder用のRTM_WAVEINFを構築するアクセスメソッドを持つクラスです。
    /// </summary>
    public partial class TrgAccess : IDisposable
    {
        //トレース中フラグ
        private bool isTracing = false;

        /// <summary>
        /// リアルタイムトレースか、ヒストリカルトレースかを表す列挙型です。
        /// </summary>
        public enum StartKind
        {
            RealTimeTrace,
            HistoricalTrace,
            TraceBack,
        }

        /// <summary>チャンネル情報配列</summary>
        private Channel[] channels;
        /// <summary>通信で使用するアダプタ</summary>
        private TrgAdaptor adaptor;
        /// <summary>WaveBuilderに提供するデータ</summary>
        private RTM_WAVEINF waveData;

        /// <summary>リアルタイムトレースのトレースデータ</summary>
        private WrapTraceCommand traceCommand;
        /// <summary>リアルタイムトレースの波形処理用のトレースデータ</summary>
        private WrapTraceData data;

        /// <summary> デジタルデータ格納領域(デジタルチャンネルのヒストリカル表示だけ使用)</summary>
        private WrapTraceDigitalDataArea digitalDataArea;

        /// <summary> デジタルグリッチデータ格納領域(デジタルチャンネルのヒストリカル表示だけ使用)</summary>
        private WrapTraceDigitalGritchArea digitalGritchArea;        

        /// <summary>トリガ情報格納ポインタ</summary>
        private unsafe Trgdefine.Trigger* TriggerInf = (Trgdefine.Trigger*)Marshal.AllocHGlobal(sizeof(Trgdefine.Trigger)).ToPointer();

        /// <summary>トレースデータ初期化済み</summary>
        private bool bInitial;

        /// <summary>キャンセルボタンフラグ</summary>
        private bool bCancel;

        /// <summary>
        /// The adaptor receives the same data and digital-area objects held here, so whatever it
        /// writes into them is what Data, DigitalData, DigitalGritch and the visible-buffer methods
        /// read. Exactly four channels are created, and AllClose and SetMaxFrequency iterate over
        /// these.
        /// </summary>
        public unsafe TrgAccess(TraceMode mode, string invName)
        {
            data = new WrapTraceData(mode);
            digitalDataArea = new WrapTraceDigitalDataArea();
            digitalGritchArea = new WrapTraceDigitalGritchArea();

            //チャンネル情報とモードを設定
            channels = new Channel[4];
            for (int i = 0; i < 4; i++)
            {
                channels[i] = new Channel();
            }
            this.adaptor = new TrgAdaptor(data, digitalDataArea, digitalGritchArea);
            traceCommand = new WrapTraceCommand(mode, invName);
            // LoadAccessKind starts at 1, the value SendTriggerInfo uses for TraceMode.RTM, so a
            // Stop issued before any other call takes the real-time wait path.
            TraceCommand.data->LoadAccessKind = 1;
            // The trailing backslash lets a file name be appended directly.
            TraceCommand.ApplicationDirectoryPath = Utility.GetApplicationDirectoryPath() + "\\";

            bInitial = true;
            bCancel = false;
        }

        /// <summary>
        /// TRGDLLのDestrctor
        /// </summary>
        private unsafe void release()
        {
            // Passing the current LoadAccessKind back in leaves the trace kind unchanged while
            // still sending the stop command and closing the ports.
            Stop(TraceCommand.data->LoadAccessKind, false);
            release1();
        }


        /// <summary>
		/// release関数の中の一部の処理(デストラクタからコールされる)			
		/// </summary>
		/// <returns></returns>
		private unsafe void release1()
		{
			// TriggerInf is allocated with AllocHGlobal when the object is created; setting it to
			// null after the free makes any repeated call do nothing.
			if (TriggerInf != null)
			{
				Marshal.FreeHGlobal(new IntPtr(TriggerInf));
				TriggerInf = null;
			}
		}

        /// <summary>
        /// ヒストリカルトレースのトレース情報送信、波形データ受信処理呼び出し
        /// </summary>
        /// <param name="waveData"></param>
        /// <returns></returns>
        public unsafe int ReHistricalCommand(RTM_WAVEINF waveData)
        {
            int nRet;

            // Kind 3 is set before the ports are reopened and stays in the command block for the
            // sends that follow.
            traceCommand.data->LoadAccessKind = 3;

            // Closing every id first means the reopen leaves only the manager's id open.
            AllClose();
            AllOpen();

            // Each failure point, whether the command send, the trace-info read or the wave
            // extraction, returns -7; 0 means the waveData passed in was filled.
            if (!adaptor.ReHistricalCommand(traceCommand))
            {
                return -7;
            }

            if (!adaptor.ReadTraceInfo(traceCommand))
            {
                return -7;
            }

            if (GetWaveData(waveData))
            {
                nRet = 0;
            }
            else
            {
                nRet = -7;
            }

            return nRet;
        }

        /// <summary>
        /// トレース処理を中断する
        /// </summary>
        /// <param name="bCancelFlag">キャンセルボタンの処理がコールしたか</param>
        /// <returns>trueの場合はスレッドが停止している。falseの場合はタイムアウトで中止</returns>
        public unsafe bool Stop(int Type, bool bCancelFlag)
        {
            // The stop flag is raised for the kind currently in effect, not for Type.
            adaptor.SetTraceStopFlg(TraceCommand.data->LoadAccessKind);

            bool bSuccess = true;
            // Only kind 1 waits for a worker thread. It is polled every 10 ms for up to 1001
            // checks, about 10 seconds; if it is still running on the last pass, bSuccess becomes
            // false, but the stop sequence below still runs.
            if (TraceCommand.data->LoadAccessKind == 1)
            {
                for (int i = 0; i <= 1000; ++i)
                {
                    if (!adaptor.IsRunningThread())
                    {
                        break;
                    }

                    System.Threading.Thread.Sleep(10);

                    if (i >= 1000)
                    {
                        bSuccess = false;
                    }
                }
            }

            // Type replaces the kind only after the wait, and with lTraceAddr 0 the command is
            // resent in that kind before the ports are closed.
            TraceCommand.data->LoadAccessKind = Type;
            traceCommand.data->lTraceAddr = 0;
            adaptor.SendCommand(TraceCommand);
            AllClose();
            isTracing = false;

            // Stopping into kind 0 marks the trace data as no longer initialised.
            if (TraceCommand.data->LoadAccessKind == 0)
            {
                bInitial = false;
            }

            // Records whether this stop came from the cancel button.
            bCancel = bCancelFlag;

            return bSuccess;
        }

        /// <summary>
        /// リアルタイムトレースのスレッドを停止する
        /// </summary>
        public void ThreadStop()
        {
            // Unlike Stop, this raises the flag for kind 1 without waiting for the thread and
            // without sending a command, and it leaves LoadAccessKind as it is.
            adaptor.SetTraceStopFlg(1);
            AllClose();
            isTracing = false;
        }

        /// <summary>
        /// リアルタイムトレースのスレッドの状態を返す
        /// </summary>
        /// <returns>trueなら正常、falseならタイムアウト</returns>
        public unsafe bool WatchThread()
        {
            // When the trace thread no longer exists, a full Stop in the current kind closes the
            // session and false is returned.
            bool status = adaptor.ExistTraceThread();
            if (!status)
            {
                Stop(TraceCommand.data->LoadAccessKind, false);
            }

            return status;
        }

        /// <summary>
        /// 取りこぼしの更新を行う
        /// </summary>
        public unsafe void UpdateDigitalData()
        {
            // Both digital areas are rebuilt from the trace data's current channel reference and
            // sample count.
            digitalDataArea.SetData(data.ChdReference, (int)data.Count);
            digitalGritchArea.SetData(data.ChdReference, (int)data.Count);
        }


        /// <summary>
        /// サンプリング参照位置初期化関数(UI側から呼ばれる)
        /// </summary>
        public void ClearGraphData()
        {
            // Resets the read positions first, then frees the analog buffers and both digital
            // buffers.
            data.ClearCountReference();
            data.DeleteChannelBuffer();
            digitalDataArea.DeleteBuffer();
            digitalGritchArea.DeleteBuffer();
        }

        /// <summary>		
        /// リングバッファオーバー状態解除関数
        /// </summary>
        public void ResetOffRingBuffSts()
        {
            adaptor.ResetOffRingBuffSts();
        }


        /// <summary>
        /// 作業用バッファにある波形データを表示用バッファにコピーする。
        /// </summary>
        public void MakeVisibleWaveData()
        {
            // Only the analog data and the digital data area get a visible copy; the glitch area
            // is not copied here.
            data.MakeVisibleBuffer();
            digitalDataArea.MakeVisibleBuffer();
        }

        /// <summary>
        /// 描画バッファに納められている、
        /// データの読み込みが可能なアナログチャンネルのバッファへの参照値リストを返す
        /// </summary>
        /// <returns></returns>
        public int[] GetVisibleAnalogChannelReferences()
        {
            var refs = new System.Collections.Generic.List<int>();
            // Adds one reference per analog entry in waveData, so the array length follows
            // waveData.astAnalogCh rather than the four channels.
            for (int index = 0; index < waveData.astAnalogCh.Length; index++)
            {
                refs.Add(data.GetVisibleChannelReference(index));
            }

            return refs.ToArray();
        }

        /// <summary>
        /// 描画バッファに納められている、
        /// データの読み込みが可能なデジタルチャンネルのバッファへの参照値リストを返す
        /// </summary>
        /// <returns></returns>
        public int[] GetVisibleDigitalChannelReferences()
        {
            var refs = new System.Collections.Generic.List<int>();
            for (int index = 0; index < waveData.astDigitalCh.Length; index++)
            {
                refs.Add(digitalDataArea.GetVisibleChannelReference(index));
            }

            return refs.ToArray();
        }
        /// <summary>
        /// リアルタイムトレース用トリガ情報の取得（即値用）
        /// </summary>
        /// <returns></returns>
        public short GetTriggerStatus()
        {
            return (short)this.adaptor.GetTriggerStatus();
        }


        /// <summary>
		/// トレースバックのバンク情報を読み込む
		/// </summary>
		/// <param name="bankNo">バンク番号</param>
		/// <param name="info">バンク情報</param>
		/// <returns></returns>
		public unsafe int ReadTraceBackBankInfo(int bankNo, TRACE_BACK_BANK_INFO info)
		{
			// Only bank numbers 0, 1 and 2 are accepted; any other value returns -1 before the
			// command block is touched.
			if (bankNo < 0 || bankNo > 2)
			{
				return -1;
			}

			var sendInfo = traceCommand.TraceBackBankReadInfo;
			sendInfo.BankNo = (short)bankNo;
			sendInfo.FuncKind_BankNo = info.funcKind_BankNo;
			sendInfo.FuncNo_BankNo = info.funcNo_BankNo;

			// MaxItem follows the number of items passed in, and each item's function kind,
			// function number, data format and bank are copied at the same index.
			sendInfo.MaxItem = info.items.Length;

			for (uint i = 0; i < sendInfo.MaxItem; ++i)
			{
				sendInfo.set_FuncKind_Items((int)i, info.items[i].funcKind);
				sendInfo.set_FuncNo_Items((int)i, info.items[i].funcNo);
				sendInfo.set_DataFormatNo_Items((int)i, (byte)info.items[i].dataFormatNo);
                sendInfo.set_Bank_Items((int)i, info.items[i].bank);                
			}

			AllClose();
			AllOpen();

			// Command 6 is sent once; a send failure closes the ports and returns -2.
			traceCommand.data->lTraceAddr = 6;

			if (!adaptor.SendCommand(traceCommand))
			{
				AllClose();
				return -2;
			}

            AllClose();

            // After the send, an item returns -3 when its function kind equals the low byte of the
            // analog address for "K", its function number is 75 and its indexed value in sendInfo
            // is 0. If no item matches, the result is 0.
            byte cprHexCommandKeyHigh = (byte)(new SettingInfo().GetAnalogAddress("K"));
			for (uint i = 0; i < sendInfo.MaxItem; ++i)
			{
				if (sendInfo.get_FuncKind_Items((int)i) == cprHexCommandKeyHigh &&
                    sendInfo.get_FuncNo_Items((int)i) == 75 &&
					sendInfo[(int)i] == 0)
				{
					return -3;
				}
			}

			return 0;
		}


        public unsafe int SendTriggerInfo(TraceMode mode)
        {
            // RTM maps to kind 1 and TBM to kind 2; any other mode returns -6 without touching the
            // ports.
            switch(mode)
            {
                case TraceMode.RTM:
                    traceCommand.data->LoadAccessKind = 1;
                    break;

                case TraceMode.TBM:
                    traceCommand.data->LoadAccessKind = 2;
                    break;

                default:
                    return -6;
            }
            
            AllClose();
            AllOpen();

            // Two sends follow: the first uses lTraceAddr 1 and returns -2 on failure, the second
            // uses lTraceAddr 0.
            traceCommand.data->lTraceAddr = 1;
            if (!adaptor.SendCommand(traceCommand))
            {
                return -2;
            }

			traceCommand.data->lTraceAddr = 0;

            int nRet = -1;

            if (adaptor.SendCommand(traceCommand))
            {
                // Bitwise complement turns -1 into 0, so a successful second send returns 0 and a
                // failed one returns -1.
                nRet = ~nRet;
            }

            return nRet;
        }

        public UInt16 GetRealTimeTraceStatus()
        {
            return adaptor.GetRealTimeTraceStatus();
        }

        public int IsRunningThread()
        {
            return adaptor.IsRunningThread() ? 1 : 0;
        }

        public int GetROMNo()
        {
            // The inverter number comes from the first analog channel, else from the first digital
            // channel, else stays 0, and that number is passed to the adaptor.
            var info = waveData;

            int amp_no = 0;
            if (info.nNumOfAnalogCh > 0)
            {
                amp_no = info.astAnalogCh[0].nInvNo;
            }
            else if (info.nNumOfDigitalCh > 0)
            {
                amp_no = info.astDigitalCh[0].nInvNo;
            }

            return adaptor.GetadaptorROMNo(amp_no);
        }

        /// <summary>
        /// トレースデータ通信関連
        /// 全てのCommIdを閉じる
        /// </summary>
        private void AllClose()
        {
            //それぞれのチャンネルについて確認する
            List<int> ids = new List<int>();

            // Channels may share an id, so each distinct CommunicationId is closed once: with ids
            // 2, 2, 5, 2 the adaptor is closed for 2 and then for 5. The adaptor's Id is set
            // before each Close, and Close acts on that id.
            foreach (var one in channels)
            {
                //同一のIDは考えない
                if (ids.Contains(one.CommunicationId))
                {
                    continue;
                }

                //特定のiDにのみ通信を終了する
                var id = one.CommunicationId;
                ids.Add(id);
                adaptor.Id = id;
                adaptor.Close();
            }
        }

        /// <summary>
        /// トレースデータ通信関連
        /// 通信可能なポートを開く
        /// </summary>
        private unsafe void AllOpen()
        {
            List<int> ids = new List<int>();

            //スーパーバイザを除く
            var p = traceCommand.data;
            // A manager number of 256 is written back into the command block as 0.
            int mgrNo = p->PFE_INVMgrNo.lIndMgrNo;
            if (mgrNo == 256)
            {
                p->PFE_INVMgrNo.lIndMgrNo = 0;
            }

            // Only one id is opened, so ids holds a single entry and astAdrInf_Count becomes 1;
            // the id the adaptor reports after Open goes into lCommId.
            var id = mgrNo;
            ids.Add(id);
            adaptor.Open(id);

            //通信に使うIdを取得
            traceCommand.data->lCommId = adaptor.Id;

            //通信ポートの数を上げる
            traceCommand.data->astAdrInf_Count = ids.Count;
        }

        /// <summary>
        /// トレースデータ通信関連
        /// 最大周波数の設定を行う
        /// </summary>
        private unsafe void SetMaxFrequency()
        {
            // Runs over the four channels. An analog entry with inverter number 0 gets a fixed
            // period of 60.0; any other entry reads the function code at cChType/cOffset from that
            // inverter and converts it using wNmax as the format.
            int n = channels.Length;
            for (int i = 0; i < n; ++i)
            {
                int invNo = (int)traceCommand.data->PFE_INVMgrNo.astAnalogCh[i].lInvNo;
                if (invNo == 0)
                {
                    traceCommand.data->astAdrInf[i].dSamplePeriod = 60.0;
                    continue;
                }

                byte addressH, funcNo;
                addressH = traceCommand.data->PFE_INVMgrNo.astAnalogCh[i].cChType;
                funcNo = traceCommand.data->PFE_INVMgrNo.astAnalogCh[i].cOffset;
                UInt16 rawValue = PrdAdaptor.ReadFuncCode((Int16)invNo, addressH, funcNo);

                UInt16 format = traceCommand.data->PFE_INVMgrNo.wNmax;

                var tmpSamplingTime = PrdAdaptor.ToDouble((UInt16)rawValue, format);
                traceCommand.data->astAdrInf[i].dSamplePeriod = tmpSamplingTime;
            }
        }

        /// <summary>
        /// トレース用Inverter通信関連：遷移Inverter情報取得
        /// </summary>
        /// <param name="value">遷移閾値</param>
        /// <returns></returns>
        private UInt16 GetAtrglv(double value)
        {
            UInt16 pointno;
            double div;
            // Picks the resolution from the magnitude, rounds with +0.5 and stores the
            // decimal-point code in the top two bits. For example, 50.0 gives 5000 with code 0,
            // 250.0 gives 2500 | 1<<14 = 18884, and 1500.0 gives 1500 | 2<<14 = 34268.
            if (value < 100)
            {
                div = 0.01;
                pointno = 0;
            }
            else if (value < 1000)
            {
                div = 0.1;
                pointno = 1;
            }
            else
            {
                div = 1;
                pointno = 2;
            }

            UInt16 dataValue;
            dataValue = (UInt16)(uint)(value / div + 0.5);

            dataValue |= (UInt16)(pointno << 14);

            return dataValue;
        }

        /// <summary>
        /// トレース用Inverter通信関連
        /// </summary>
        /// <param name="nAmpNo"></param>
        /// <param name="wNmax"></param>
        /// <returns></returns>
        private unsafe int GetNmaxValtoINV(int nAmpNo, UInt16* wNmax)
        {
            // Number 256 is answered locally with 1500 and success, without asking the adaptor;
            // otherwise the adaptor's result is mapped to 1 or 0.
            if (nAmpNo == 256)
            {
                *wNmax = 1500;
                return 1;
            }

            return adaptor.GetadaptorNmaxValtoINV(nAmpNo, wNmax) ? 1 : 0;
        }

        /// <summary>
        /// トレース用Inverter通信関連
        /// </summary>
        /// <param name="nAmpNo"></param>
        /// <param name="pszInverterType"></param>
        /// <returns></returns>
        private unsafe int GetINVModel(int nAmpNo, sbyte* pszInverterType)
        {
            return adaptor.GetadaptorINVModel(nAmpNo, pszInverterType) ? 1 : 0;
        }

        public WrapTraceData Data
        {
           get { return data; }
        }

        public WrapTraceDigitalDataArea DigitalData
        {
            get { return digitalDataArea; }
        }

        public WrapTraceDigitalGritchArea DigitalGritch
        {
            get { return digitalGritchArea; }
        }

        public WrapTraceCommand TraceCommand
        {
            get { return traceCommand; }
        }

        #region Dispose
        /// <summary>
        /// TRGDLLのデストラクタ
        /// </summary>
        ~TrgAccess()
        {
        
            // The finalizer path only frees the unmanaged trigger block; it does not call Stop or
            // touch the adaptor.
            Dispose(false);
        }

	    /// <summary>
	    /// リソースを開放する。
	    /// </summary>
        /// <param name="disposing">Dispose()からコールされた場合はtrue</param>
        [HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose(bool disposing)
        {
            // From Dispose(), release sends the stop command and closes the ports before freeing
            // the trigger block.
            if (disposing)
	        {

		        // release管理領域 
                release();
	
	        }
	        else
	        {
			    // release管理領域 
			    release1();
	        }
        }

        public void Dispose()
        {
            Dispose(true);
            // SuppressFinalize keeps the finalizer from running once Dispose() has already
            // released everything.
            GC.SuppressFinalize(this);
        }
        #endregion

        /// <summary>
        /// チャンネル選択状態を保持するクラスです。
        /// </summary>
        public class SameChannelCode
        {
            private int code;
            public int Code
            {
                set { this.code = value; }
                get { return code; }
            }

            /// <summary>
            /// 同一項目かどうかを判定する。
            /// </summary>
            /// <param name="channel">チャンネル</param>
            /// <returns></returns>
            public bool IsSameCode(Channel channel)
            {
                // A match requires equal codes; a Code never set stays 0 and matches channels
                // whose Code is 0.
                return (this.code == channel.Code);
            }
        }
    }
}
