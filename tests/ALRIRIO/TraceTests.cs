using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using ALRIRIO;
using ALRIRIO.FormSource.MainForm.SettingFile;
using AxGRPVGLDRLib;
using VGX_RTM_Dialog;
using Xunit;
using static DialogAnswers;

/// <summary>
/// The trace window as the main window opens it, on simulated unit 1 (GP1): a real-time trace of a running unit,
/// the conditions and display dialogs, save and reopen, the cursors, the trace-back banks, and the checks of the
/// file open path. Modal dialogs are answered from Application.Idle; one nobody expects is closed and noted.
/// </summary>
public class TraceTests : IDisposable
{
    private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
    private readonly DialogAnswers dialogs = new DialogAnswers();
    private readonly string dir = Path.Combine(Path.GetTempPath(), "trace-" + Guid.NewGuid().ToString("N"));
    private readonly MainForm main;

    public TraceTests()
    {
        Directory.CreateDirectory(dir);
        // Mono's file dialogs start in the desktop folder and refuse to work where it is missing.
        Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory));
        MainSetting.Default.SelectLanguage = "us";
        MainSetting.Default.Language = "us";
        MainSetting.Default.RegionSpecText = "Japan";
        MainSetting.Default.CurrentInv = "GP1";
        // The shipped trace conditions, not those an earlier test or run saved.
        foreach (string saved in Directory.GetFiles(Application.StartupPath, "RtmWaveInfo_*.dat"))
        {
            File.Delete(saved);
        }
        // Unit 1 the target, stopped, no alarm, with its destination set (else the model dialog comes first).
        SimulatedUnits.Reset();
        PrdAdaptor.WriteFuncCode(1, "H101", 1);
        main = new MainForm();
        main.Show();
        Application.DoEvents();
    }

    public void Dispose()
    {
        dialogs.Pending.Clear();
        AnswerNo();     // the trace data are not saved
        main.Close();
        dialogs.Dispose();
        Directory.Delete(dir, true);
        Assert.True(main.IsDisposed, "the main window did not close");
    }

    // Stands for Mono's message box form, which When<T> matches by name.
    private class MessageBoxForm { }

    private static T Field<T>(object o, string name)
    {
        return (T)o.GetType().GetField(name, Any).GetValue(o);
    }

    private static void Invoke(object o, string name, params object[] args)
    {
        o.GetType().GetMethod(name, Any).Invoke(o, args);
    }

    // Answers the next dialog of type T with act; a message box (MessageBoxForm) is answered with OK or Yes.
    private void When<T>(Action<Form> act)
    {
        dialogs.Add(f => f.GetType().Name == typeof(T).Name || f is T, f =>
        {
            if (act != null) act(f);
            else Button(f, "OK", "Yes").PerformClick();
        });
    }

    private static Button Button(Form box, params string[] texts)
    {
        return box.Controls.OfType<Button>().FirstOrDefault(b => texts.Contains(b.Text.Replace("&", "")));
    }

    // The conditions dialog: analog and digital channel counts (items as the model file lists them), OK, and yes to
    // clearing the trace data.
    private void SetConditions(RealTimeTraceForm form, int analog, int digital)
    {
        When<Dialog_WaveDetailsSetting>(d =>
        {
            Field<RadioButton>(d, "radioButton_A" + analog).Checked = true;
            Field<RadioButton>(d, "radioButton_A" + analog + "_D" + digital).Checked = true;
            A_WaveDetailsSetting[] channels = Field<A_WaveDetailsSetting[]>(d, "A_ChDetail");
            for (int i = 0; i < analog; i++)
            {
                Field<ComboBox>(channels[i], "comboBox_Item").SelectedIndex = i;
            }
            Field<Button>(d, "button_OK").PerformClick();
        });
        When<MessageBoxForm>(null);
        Field<Button>(form, "button_RtmDetailInfo").PerformClick();
    }

    // Answers the next question that has a No button with No.
    private void AnswerNo()
    {
        dialogs.Add(f => Button(f, "No") != null, f => Button(f, "No").PerformClick());
    }

    // Closes the window, not saving its data when asked.
    private void Close(RealTimeTraceForm form)
    {
        AnswerNo();
        form.Close();
        Application.DoEvents();
        Assert.Empty(main.MdiChildren.OfType<RealTimeTraceForm>());
    }

    // A real-time trace of unit 1 running up to 30 Hz: output frequency and current, FWD.
    private RealTimeTraceForm Trace()
    {
        Assert.True(main.RealTimeTraceForm_Making("", TraceMode.RTM));
        RealTimeTraceForm form = main.MdiChildren.OfType<RealTimeTraceForm>().Single();
        SetConditions(form, 2, 1);
        PrdAdaptor.WriteFuncCode(1, "S01", 3000);
        PrdAdaptor.WriteFuncCode(1, "S06", 1);
        Field<Button>(form, "button_Start_Stop").PerformClick();
        RtmDoc doc = Field<RtmDoc>(form, "doc");
        Until(() => doc.Access.Data.Count >= 12, 10);
        Field<Button>(form, "button_Start_Stop").PerformClick();
        Assert.False(form.GetTraceRunning());
        return form;
    }

    private static int[] Samples(RealTimeTraceForm form, int ch)
    {
        WrapTraceData data = Field<RtmDoc>(form, "doc").Access.Data;
        int address = ch == 0 ? data.Ch1Reference : data.Ch2Reference;
        return Enumerable.Range(0, (int)data.Count).Select(i => Marshal.ReadInt32((IntPtr)(address + 4 * i))).ToArray();
    }

    [Fact]
    public void RealTimeTraceOfARunningUnitShowsTheWaveform()
    {
        RealTimeTraceForm form = Trace();

        // The frequency rises with the acceleration time to the command, the unit runs forward.
        int[] frequency = Samples(form, 0);
        Assert.True(frequency.Length >= 12);
        Assert.True(0 < frequency[0] && frequency[0] < frequency[frequency.Length - 1] && frequency.Max() <= 3000);
        WrapTraceDigitalDataArea digital = Field<RtmDoc>(form, "doc").Access.DigitalData;
        Assert.Equal(1, Marshal.ReadByte((IntPtr)digital.Ch1Reference, frequency.Length - 1));
        Assert.Empty(dialogs.Messages);
    }

    [Fact]
    public void ConditionsAndDisplayDialogsChangeWhatIsTracedAndShown()
    {
        Assert.True(main.RealTimeTraceForm_Making("", TraceMode.RTM));
        RealTimeTraceForm form = main.MdiChildren.OfType<RealTimeTraceForm>().Single();
        RtmWaveInfo rtm() => Field<RtmWaveInfo>(form, "rtm");

        // Conditions: two analog channels (items 1 and 2 of the model) and one digital.
        SetConditions(form, 2, 1);
        Assert.Equal(2, rtm().m_stRtmWaveInf.nNumOfAnalogCh);
        Assert.Equal(1, rtm().m_stRtmWaveInf.nNumOfDigitalCh);
        Assert.Equal(1, rtm().getAnalogWaveInf(1).byItem);
        Assert.StartsWith("Output current", rtm().getAnalogWaveInf(1).szWaveName);

        // Display: the line of the selected channel, through the selection and line dialogs.
        AxGrpVGLdr graph = Field<AxGrpVGLdr>(form, "axGrpVGLdr1");
        Field<RadioButton[]>(form, "radioCh")[0].Checked = true;
        When<Dialog_CursorSelect>(d => d.AcceptButton.PerformClick());
        When<Dialog_LineSet>(d =>
        {
            d.Controls.OfType<Panel>().Single().BackColor = Color.FromArgb(0, 0x80, 0x40);
            d.Controls.OfType<NumericUpDown>().Single().Value = 3;
            d.AcceptButton.PerformClick();
        });
        Invoke(form, "button_CurLineSet_Click", null, EventArgs.Empty);
        Assert.Equal(Color.FromArgb(0, 0x80, 0x40).ToArgb(), graph.AchY1LnCl.ToArgb());
        Assert.Equal(3, graph.AchY1LnBor);
        Assert.Equal((uint)ColorTranslator.ToWin32(Color.FromArgb(0, 0x80, 0x40)), rtm().getGraphLineInf().dwChLineColor[0]);

        // The cursor line: cursor B picked in the selection dialog.
        When<Dialog_CursorSelect>(d =>
        {
            d.Controls.OfType<RadioButton>().ElementAt(2).Checked = true;
            d.Controls.OfType<ComboBox>().Single().SelectedIndex = 1;
            d.AcceptButton.PerformClick();
        });
        When<Dialog_LineSet>(d => { d.Controls.OfType<NumericUpDown>().Single().Value = 2; d.AcceptButton.PerformClick(); });
        Invoke(form, "button_CurLineSet_Click", null, EventArgs.Empty);
        Assert.Equal(2, graph.CursorBBo);
        Assert.Equal(1, graph.CursorABo);
        Assert.Empty(dialogs.Messages);
    }

    [Fact]
    public void SavedTraceReopensFromFile()
    {
        RealTimeTraceForm form = Trace();
        int[] frequency = Samples(form, 0);
        string rt1 = Path.Combine(dir, "run.RT1"), csv = Path.Combine(dir, "run.CSV"), bmp = Path.Combine(dir, "run.BMP");
        string low = Path.Combine(dir, "low.rt1"), lowCsv = Path.Combine(dir, "low.csv");
        foreach (string file in new[] { low, rt1, csv, bmp })
        {
            dialogs.WhenFileDialog(file);
            Field<Button>(form, "button_Save").PerformClick();
            Assert.True(File.Exists(file), file);
        }
        Assert.Equal("run.RT1", form.Text);
        Assert.True(File.ReadAllLines(csv).Length > frequency.Length);
        using (Bitmap picture = new Bitmap(bmp))
            Assert.True(picture.Width > 100);
        Close(form);

        // File > Open of the binary file opens the window with the same samples and conditions, as the file's model.
        MainSetting.Default.CurrentInv = "EV1";
        Assert.True(main.RealTimeTraceForm_Making(rt1, TraceMode.RTM));
        Assert.Equal("GP1", MainSetting.Default.CurrentInv);
        RealTimeTraceForm opened = main.MdiChildren.OfType<RealTimeTraceForm>().Single();
        Assert.Equal(frequency, Samples(opened, 0));
        Assert.Equal(2, Field<RtmWaveInfo>(opened, "rtm").m_stRtmWaveInf.nNumOfAnalogCh);
        Assert.False(Field<Button>(opened, "button_Start_Stop").Enabled);

        // File > Open of another file into the window that shows one: its data cleared, the file's samples shown.
        string other = Path.Combine(dir, "other.RT1");
        File.Copy(rt1, other);
        dialogs.WhenFileDialog(other);
        When<MessageBoxForm>(null);
        main.Open_ToolStripMenuItem.PerformClick();
        Assert.Same(opened, main.MdiChildren.OfType<RealTimeTraceForm>().Single());
        Assert.Equal("other.RT1", opened.Text);
        Assert.Equal(frequency, Samples(opened, 0));

        // A CSV under a lower-case name is saved as CSV and read back with the digital trigger flag; one of another
        // mode is refused.
        Field<RtmWaveInfo>(opened, "rtm").m_stRtmWaveInf.astDigitalCh[0].bTrgFlg = 1;
        dialogs.WhenFileDialog(lowCsv);
        opened.TraceSaveAs(false);
        Assert.Equal("other.RT1", opened.Text);
        When<MessageBoxForm>(null);
        Assert.True(opened.TraceOpenFile(lowCsv));
        Assert.Equal(1, Field<RtmWaveInfo>(opened, "rtm").m_stRtmWaveInf.astDigitalCh[0].bTrgFlg);
        File.WriteAllText(csv, File.ReadAllText(lowCsv).Replace("[REALTIMETRACE]", "[HISTRICALTRACE]"));
        When<MessageBoxForm>(null);
        Assert.False(opened.TraceOpenFile(csv));

        // The binary file saved under a lower-case name opens with the same samples.
        Close(opened);
        Assert.True(main.RealTimeTraceForm_Making(low, TraceMode.RTM));
        Assert.Equal(frequency, Samples(main.MdiChildren.OfType<RealTimeTraceForm>().Single(), 0));
        Assert.Empty(dialogs.Messages);
    }

    [Fact]
    public void CursorsMoveAndReadValues()
    {
        RealTimeTraceForm form = Trace();
        int[] frequency = Samples(form, 0);
        AxGrpVGLdr graph = Field<AxGrpVGLdr>(form, "axGrpVGLdr1");
        ChMonSetting ch1 = Field<ChMonSetting[]>(form, "A_ChMonSetting")[0];

        Field<RadioButton>(form, "radioButton_Disp_Vertical").Checked = true;
        Field<RadioButton>(form, "radioButton_CurA").Checked = true;
        Invoke(form, "hScrollBar_GageG_Scroll", null, new ScrollEventArgs(ScrollEventType.ThumbTrack, 3));
        Field<RadioButton>(form, "radioButton_CurB").Checked = true;
        Invoke(form, "hScrollBar_GageG_Scroll", null, new ScrollEventArgs(ScrollEventType.ThumbTrack, 8));

        Assert.Equal(3, graph.CursolXdat);
        Assert.Equal(8, graph.CursolXdatB);
        // Output frequency is kept in 0.01 Hz.
        Assert.Equal(frequency[3] / 100.0, double.Parse(ch1.GraphDataA.Text));
        Assert.Equal(frequency[8] / 100.0, double.Parse(ch1.GraphDataB.Text));
        Assert.Equal((frequency[8] - frequency[3]) / 100.0, Math.Abs(double.Parse(ch1.GraphDataAB.Text)), 2);
        Assert.Empty(dialogs.Messages);
    }

    [Fact]
    public void TraceBackBanksOfATrippedUnitAreRead()
    {
        PrdAdaptor.WriteFuncCode(1, "F07", 0);     // no ramp: 30 Hz at once
        PrdAdaptor.WriteFuncCode(1, "S01", 3000);
        PrdAdaptor.WriteFuncCode(1, "S06", 1);
        Until(() => false, 1);
        // Off: the connection check would warn of the alarm from its own thread, which Mono's forms don't bear.
        API.Loader_Com_ConectCheckSet(false);
        PrdAdaptor.WriteFuncCode(1, "H98", 5);
        Assert.True(main.RealTimeTraceForm_Making("", TraceMode.TBM));
        RealTimeTraceForm form = main.MdiChildren.OfType<RealTimeTraceForm>().Single();
        Assert.Equal(TraceMode.TBM, form.TraceMode);
        SetConditions(form, 2, 1);

        // The bank settings of the latest alarm, then its waveform.
        Field<ComboBox>(form, "comboBox_Bank").SelectedIndex = 0;
        Field<Button>(form, "button_TraceBackUpdate").PerformClick();
        ListView bank = Field<ListView>(form, "listView1");
        Assert.True(bank.Items.Count > 3);
        Assert.DoesNotContain(bank.Items.Cast<ListViewItem>(), i => i.SubItems[1].Text == "---");
        Assert.True(Field<Button>(form, "button_ReadTraceBackWaveInfo").Enabled);

        // Maximized in the main window at its default size, the graph is wide enough to draw what is read.
        form.WindowState = FormWindowState.Maximized;
        Field<Button>(form, "button_ReadTraceBackWaveInfo").PerformClick();
        RtmDoc doc = Field<RtmDoc>(form, "doc");
        Until(() => !Field<System.Windows.Forms.Timer>(form, "timer_RTM").Enabled, 15);
        Assert.Equal(RtmDoc.TraceBackStatus.FINISH, doc.GetTraceStatus());
        Assert.True(Field<bool>(form, "isDrawView"));
        // The bank's record: 30 Hz up to the trip (the bank's 200 pre-trigger points), stopped from it on.
        Assert.Equal(Enumerable.Repeat(3000, 200).Concat(Enumerable.Repeat(0, 800)), Samples(form, 0));

        // Closed while the quick menu stays open: the trace menus and its trace-back button come back.
        Close(form);
        Assert.True(main.TraceBack_ToolStripMenuItem.Enabled && main.RealTime_ToolStripMenuItem.Enabled);
        Assert.True(main.MdiChildren.OfType<EasyMenuForm>().Single().Controls[0].Controls.Cast<Control>().Single(b => b.Tag == main.TraceBack_ToolStripMenuItem).Enabled);
    }

    [Fact]
    public void FileOpenRefusesAForeignFileAndReadsANewerVersion()
    {
        RealTimeTraceForm form = Trace();
        int[] frequency = Samples(form, 0);
        string rt1 = Path.Combine(dir, "run.RT1");
        dialogs.WhenFileDialog(rt1);
        Field<Button>(form, "button_Save").PerformClick();
        Close(form);

        // File > Open: a file of another kind under the trace extension is refused with a message.
        string foreign = Path.Combine(dir, "foreign.RT1");
        File.WriteAllLines(foreign, new[] { "some other program's data,1,2,3", "1,2,3" });
        dialogs.WhenFileDialog(foreign);
        main.Open_ToolStripMenuItem.PerformClick();
        // So is an empty file and one whose first line is shorter than a trace file's identifier.
        foreach (string[] content in new[] { new string[0], new[] { "[RT" } })
        {
            File.WriteAllLines(foreign, content);
            dialogs.WhenFileDialog(foreign);
            main.Open_ToolStripMenuItem.PerformClick();
        }
        Assert.Empty(main.MdiChildren.OfType<RealTimeTraceForm>());
        Assert.Equal(Enumerable.Repeat(ALRIRIO.Properties.Resources.WarnMsg_NotScheduleFile, 3), dialogs.Messages);

        // A file written by a newer version is still read.
        string[] lines = File.ReadAllLines(rt1);
        string[] head = lines[0].Split(',');
        head[1] = (int.Parse(head[1]) + 1).ToString();
        lines[0] = string.Join(",", head);
        string newer = Path.Combine(dir, "newer.RT1");
        File.WriteAllLines(newer, lines);
        dialogs.WhenFileDialog(newer);
        main.Open_ToolStripMenuItem.PerformClick();
        Assert.Equal(frequency, Samples(main.MdiChildren.OfType<RealTimeTraceForm>().Single(), 0));
        Assert.Equal(3, dialogs.Messages.Count);
        Close(main.MdiChildren.OfType<RealTimeTraceForm>().Single());

        // A file cut short cannot be read: refused with the open-failure message.
        string cut = Path.Combine(dir, "cut.RT1");
        File.WriteAllLines(cut, lines.Take(lines.Length / 2));
        dialogs.WhenFileDialog(cut);
        main.Open_ToolStripMenuItem.PerformClick();
        Assert.Empty(main.MdiChildren.OfType<RealTimeTraceForm>());
        Assert.Equal(ALRIRIO.Properties.Resources.WarnMsg_FileOpen, dialogs.Messages.Skip(3).Single());
    }
}
