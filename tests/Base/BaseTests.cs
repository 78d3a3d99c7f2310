/*
 * Exercises the trace document, trace files, function-code access and the ini-driven settings
 * against the simulated units, each test standing on its own. SetChannels builds the channel set
 * from the model's source lists, and both FillTrace and the historical-trace test rely on it. Run
 * and Stopped write the frequency and run commands, and WaitFor polls the units. Each test
 * instance gets its own temporary folder, created in the constructor and deleted with all its
 * contents in Dispose.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using WaveTraceData__CS;
using Xunit;

/// <summary>
/// 003: the trace engine, trace files, inverter access and connection/trace settings,
/// through 003's own classes as the program uses them. Simulated units of the FLoader stand-in:
/// unit 1 = GP1, unit 2 = EV1, unit 3 = CL1 (FLoaderSim.ini / FLoaderCom.ini in the output folder).
/// </summary>
public class BaseTests : IDisposable
{
    /// <summary>
    /// A fresh Guid-named folder per instance, so the files of one test do not meet those of
    /// another.
    /// </summary>
    private readonly string _dir = Path.Combine(Path.GetTempPath(), "basetest-" + Guid.NewGuid().ToString("N"));

    public BaseTests()
    {
        Directory.CreateDirectory(_dir);
    }

    public void Dispose()
    {
        Directory.Delete(_dir, true);
    }

    /// <summary>Channels as the wave-details dialog sets them: frequency and current of unit 1, FWD running bit.</summary>
    private static void SetChannels(RtmDoc doc)
    {
        RTM_WAVEINF w = doc.getRtmWaveInfo().m_stRtmWaveInf;
        ANALOGUEINF analog = doc.getSettingInfo().getAnalogSourceInfo(0, 1);
        w.nNumOfAnalogCh = 2;
        for (int i = 0; i < 2; i++)
        {
            ANALOG_WAVEINF a = w.astAnalogCh[i];
            a.nInvNo = 1;
            // Channel i takes entry i of the source list, so channel 0 gets its first item (output
            // frequency) and channel 1 its second; the function code and conversion are copied
            // from the same entry.
            a.byItem = (byte)i;
            a.byFuncCodeKind = analog.astAnalogItem[i].byFuncCodeKind;
            a.byFuncCodeNo = analog.astAnalogItem[i].byFuncCodeNo;
            a.conversionFormula = analog.astAnalogItem[i].conversionFormula;
        }
        w.nNumOfDigitalCh = 1;
        w.astDigitalCh[0].nInvNo = 1;
        w.astDigitalCh[0].byBlock = 0;
        w.astDigitalCh[0].byItem = 0;
        // The sampling choice is written first; setSamplingIndex is called after it.
        w.nSamplingSettingIndex = 0;
        doc.getRtmWaveInfo().setSamplingIndex();
    }

    private static void Run(short kyoku, ushort frequency)
    {
        // The frequency is in 0.01 Hz, so 3000 is 30.00 Hz; any nonzero value also sets the run
        // command S06 to 1, and 0 clears it.
        PrdAdaptor.WriteFuncCode(kyoku, "S01", frequency);
        PrdAdaptor.WriteFuncCode(kyoku, "S06", (ushort)(frequency == 0 ? 0 : 1));
    }

    /// <summary>Stops unit 1 with a short deceleration time and waits for 0 Hz.</summary>
    private static void Stopped()
    {
        PrdAdaptor.WriteFuncCode(1, "F08", 1);
        Run(1, 0);
        WaitFor(() => PrdAdaptor.ReadFuncCode(1, "M09") == 0);
    }

    private static void WaitFor(Func<bool> done)
    {
        // Gives up after 500 tries of 10 ms, about five seconds, without failing; the caller's
        // next assertion is what reports a timeout.
        for (int i = 0; i < 500 && !done(); i++)
        {
            Thread.Sleep(10);
        }
    }

    [Fact]
    public void HistoricalTraceStopsAfterTheTrigger()
    {
        // Starting from 0 Hz makes the rise through the trigger level happen after the trace has
        // started.
        Stopped();
        using (RtmDoc doc = new RtmDoc(TraceMode.HIM, "GP1", false))
        {
            SetChannels(doc);
            RTM_WAVEINF w = doc.getRtmWaveInfo().m_stRtmWaveInf;
            w.nNumOfPreTrig = 20;
            w.astAnalogCh[0].bTrgFlg = 1;
            w.astAnalogCh[0].byTrgEdge = 1;
            w.astAnalogCh[0].fTrgValue = 0.5f;       // Hz, rising
            // Returns 0 on a good start.
            Assert.Equal(0, doc.Start(TraceMode.HIM, 0));
            Thread.Sleep(100);
            Assert.Equal(0x0004, doc.Access.GetTriggerStatus() & 0x0007);   // waiting, no trigger yet
            Run(1, 3000);
            try
            {
                // Waits for both low status bits; the assertion after it repeats the check,
                // because WaitFor does not fail on its own.
                WaitFor(() => (doc.Access.GetTriggerStatus() & 0x03) == 0x03);
                Assert.Equal(0x03, doc.Access.GetTriggerStatus() & 0x03);
                WrapTraceData data = doc.Access.Data;
                // 1000 samples, the same maximum the historical trace settings give in the ini
                // test below.
                Assert.Equal(1000u, data.Count);
                // The pre-trigger part stays below the level, the sample after it crosses it.
                Assert.True(data.get_Ch1Data(19) < 50);
                Assert.True(data.get_Ch1Data(20) >= 50);
                doc.Stop(1, false);
            }
            finally
            {
                // Runs even when an assertion throws, so the unit is left commanded to 0 Hz for
                // later tests.
                Run(1, 0);
            }
        }
    }

    [Fact]
    public void TraceBackBankOutOfRangeIsRefused()
    {
        using (RtmDoc doc = new RtmDoc(TraceMode.TBM, "GP1", false))
        {
            SetChannels(doc);
            Assert.Equal(-1, doc.ReadTraceBackBankInfo(3, TraceMode.TBM));
        }
    }

    /// <summary>A small trace in the buffers, as a trace run leaves it.</summary>
    private static void FillTrace(RtmDoc doc, int n)
    {
        SetChannels(doc);
        WrapTraceData data = doc.Access.Data;
        // The wave settings are handed over before the buffers are made; the channel buffer is
        // sized at four bytes per sample.
        doc.Access.SetWaveData(doc.getRtmWaveInfo().m_stRtmWaveInf, TraceMode.RTM);
        data.CreateChannelBuffer(n * 4);
        doc.Access.DigitalData.CreateBuffer(n);
        doc.Access.DigitalGritch.CreateBuffer(n);
        for (int i = 0; i < n; i++)
        {
            // Known values to check after the round trip: with n = 30, channel 1 ends at 290,
            // channel 2 starts at 500, and the digital channel alternates 0, 1.
            data.set_Ch1Data(i, i * 10);
            data.set_Ch2Data(i, 500 - i);
            data.set_ChdData(i, i % 2);
        }
        // Count is set last; it tells how many samples in the buffers are valid.
        data.Count = (uint)n;
    }

    [Fact]
    public void TraceCsvReadsBackAndAFileBelongsToItsMode()
    {
        string rt1 = Path.Combine(_dir, "trace.RT1"), csv = Path.Combine(_dir, "trace.CSV");
        using (RtmDoc doc = new RtmDoc(TraceMode.RTM, "GP1", false))
        {
            FillTrace(doc, 30);
            string[] bank = new string[11];
            Assert.True(doc.SaveFile(rt1, TraceMode.RTM, 5, 30, 0, 0, bank, 0, 1 << 20, "us", 0,
                "2024/01/02 03:04:05", "0001/01/01 00:00:00", "line1\r\nline2") > 0);
            Assert.Equal(1, doc.SaveFile(csv, TraceMode.RTM, 0, 30, 1, 2, bank, 0, 0, "us", 0,
                "2024/01/02 03:04:05", "0001/01/01 00:00:00", "memo"));
        }
        // The binary file is recognised as a real-time trace and not as a historical one.
        Assert.True(RealTimeTraceFileParser.EqualTraceFile(rt1, TraceMode.RTM));
        Assert.False(RealTimeTraceFileParser.EqualTraceFile(rt1, TraceMode.HIM));

        using (RtmDoc doc = new RtmDoc(TraceMode.RTM, "GP1", true))
        {
            doc.OpenFile(csv, TraceMode.RTM);
            WrapTraceData data = doc.Access.Data;
            Assert.Equal(30u, data.Count);
            Assert.Equal(290, data.get_Ch1Data(29));
            Assert.Equal(500, data.get_Ch2Data(0));
            Assert.Equal(1, data.get_ChdData(1));
            // The memo text given to SaveFile comes back as the file information.
            Assert.Equal("memo", doc.getRtmWaveInfo().m_stRtmWaveInf.Fileinfo);
        }
    }

    [Fact]
    public void FunctionCodeTextAndValuesAreConverted()
    {
        byte kind = 0, no = 0;
        Assert.True(PrdParaFuncCode.ParseFuncCode("H101", ref kind, ref no));
        Assert.Equal("H", PrdParaFuncCode.GetInitial(kind, 0));
        Assert.Equal(101, no);
        // The same code is read by kind and number instead of by text.
        Assert.Equal(600, PrdAdaptor.ReadFuncCode(2, (byte)0, (byte)3));      // kind 0 = F

        Assert.Equal(60.0, PrdAdaptor.ToDouble(600, 3));
        Assert.Equal((ushort)3000, PrdAdaptor.ReadZokusei(0, 5, 0, 30.0, 0, 0, 0, 0, 0).wTransferData);
    }

    [Fact]
    public void FunctionCodeErrorsThrow()
    {
        // The text overload reports a malformed code as SEHException, and a missing unit or a
        // write to a monitor code as IOException; the CustomizableLogicAdaptor calls below return
        // false instead and leave the reason in Status.
        Assert.Throws<SEHException>(() => PrdAdaptor.ReadFuncCode(1, "F"));   // not a code
        Assert.Throws<IOException>(() => PrdAdaptor.ReadFuncCode(9, "F03"));  // no unit 9
        Assert.Throws<IOException>(() => PrdAdaptor.WriteFuncCode(1, "M09", 1)); // monitor code

        PrdParaFuncCode code = new PrdParaFuncCode("M09", 1);
        Assert.False(CustomizableLogicAdaptor.WriteFuncCode(1, code));
        Assert.True(CustomizableLogicAdaptor.IsPwLockedCode(code.Status));
        code = new PrdParaFuncCode("99");
        Assert.False(CustomizableLogicAdaptor.ReadFuncCode(1, code));
        Assert.True(CustomizableLogicAdaptor.IsNotExistsCode(code.Status));
    }

    [Fact]
    public void ConnectionInfoAndTraceSettingsComeFromTheShippedIni()
    {
        using (ConnectDoc doc = new ConnectDoc())
        {
            CONNECTINF[] list = doc.getConnectInfo().GetCheckedInvList();
            // Units 1 to 3 are checked in the shipped connection settings, and unit 2's entry
            // holds index 2.
            Assert.Equal(new[] { 1, 2, 3 }, Array.ConvertAll(list, c => c.nID));
            CONNECTINF inf = doc.getConnectInfo().getConnectInfo(2);
            Assert.Equal(2, inf.index);
            Assert.Equal(0, doc.getConnectInfo().getConnectType());            // inverter, USB
        }
        Assert.Equal((short)1, PrdAdaptor.ReadKyoku());

        SettingInfo s = new SettingInfo();
        // Each source list is read into the SettingInfo before its getter is used below.
        s.readInvInfo();
        s.readAnalogSourceInfo(TraceMode.RTM);
        s.readDigitalSourceInfo(TraceMode.RTM);
        s.ReadTraceInfo(TraceMode.HIM);
        s.readRealTimeTraceInfo(TraceMode.RTM);
        s.readTraceBackBankSetting();
        Assert.Equal(2, s.getInvInfo(1, 1).m_kisyuInfo.byKisyuCode);
        ANALOGITEM item = s.getAnalogSourceInfo(0, 1).astAnalogItem[0];
        Assert.Equal("Output frequency", item.szName);
        Assert.Equal("M", PrdParaFuncCode.GetInitial(item.byFuncCodeKind, 0));
        Assert.Equal("30.00", item.conversionFormula.ToDisp(3000));
        Assert.Equal("FWD", s.getDigitalSourceInfo(0, 1).astDigitalBlock[0].astDigitaItem[0].szName);
        // The real-time maximum of 2000 points differs from the historical maximum of 1000.
        Assert.Equal(2000, s.getRealTimeTraceInfo(2, 2).nNumOfRealMaxData);
        Assert.Equal(1000, s.getTraceInfo().nNumOfMaxData);
        Assert.Equal(10, s.getTraceBackBankSetting(0, 1).items.Length);
    }
}
