using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ALRIRIO;
using ALRIRIO.FormSource.ConnectionForm;
using ALRIRIO.FormSource.MainForm.SettingFile;
using Xunit;

/// <summary>
/// Answers the modal dialogs the program opens, from Application.Idle: a registered answer for a dialog type, else
/// the dialog (a message box: its text is noted) is closed.
/// </summary>
internal sealed class DialogAnswers : IDisposable
{
    private readonly HashSet<Form> handled = new HashSet<Form>();
    private readonly Thread ui = Thread.CurrentThread;
    private Exception thrown;
    public readonly List<string> Messages = new List<string>();
    /// <summary>The answers registered and not yet used: which dialog each takes, and what it does with it.</summary>
    public readonly List<KeyValuePair<Func<Form, bool>, Action<Form>>> Pending = new List<KeyValuePair<Func<Form, bool>, Action<Form>>>();

    public DialogAnswers()
    {
        Application.Idle += Answer;
    }

    // Rethrows the first exception (a failed assert) an answer threw, so that its test fails.
    public void Dispose()
    {
        Application.Idle -= Answer;
        if (thrown != null)
        {
            System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(thrown).Throw();
        }
    }

    public void Add(Func<Form, bool> match, Action<Form> act)
    {
        Pending.Add(new KeyValuePair<Func<Form, bool>, Action<Form>>(match, act));
    }

    // Answers the next dialog of type T (not a message box) with act, which closes it or leaves it to close itself.
    public void When<T>(Action<T> act) where T : Form
    {
        Add(f => f is T && f.GetType().Name != "MessageBoxForm", f => act((T)f));
    }

    // Answers the next message box with result.
    public void WhenMessage(DialogResult result)
    {
        Add(f => f.GetType().Name == "MessageBoxForm", f => f.DialogResult = result);
    }

    // Answers the next message box with OK (Yes), noting its text.
    public void WhenMessageOK()
    {
        Add(f => f.GetType().Name == "MessageBoxForm", f =>
        {
            Messages.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
            f.DialogResult = DialogResult.OK;
        });
    }

    // Mono's file dialogs are a form owned by the FileDialog: go to the file's folder (the default one, the desktop,
    // may not exist), type the name and press Open/Save.
    public void WhenFileDialog(string path)
    {
        Add(f => f.GetType().Name == "DialogForm", f =>
        {
            object dialog = f.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
            Type t = typeof(FileDialog);
            t.GetMethod("SetFileAndDirectory", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dialog, new object[] { path });
            ((ComboBox)t.GetField("fileNameComboBox", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog)).Text = path;
            t.GetMethod("OnClickOpenSaveButton", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dialog, new object[] { null, EventArgs.Empty });
        });
    }

    // The G-model (H101) question asked before the first access to a unit whose destination is not set: set it.
    public void WhenGModel()
    {
        When<VGX_Dialog.Dialog_GModel>(d => { WhenMessageOK(); Find<Button>(d, "button_Setting").PerformClick(); });
    }

    // Pumps the message loop until done() or the time is up.
    public static bool Until(Func<bool> done, double seconds = 5)
    {
        DateTime end = DateTime.Now.AddSeconds(seconds);
        while (!done() && DateTime.Now < end)
        {
            Application.DoEvents();
            System.Threading.Thread.Sleep(20);
        }
        return done();
    }

    /// <summary>
    /// Answers each new visible modal form of the calling thread: with the first registered answer that takes it
    /// (removed before it acts, so a dialog it opens meets the next one), else it is closed and its text (a message
    /// box) or type noted. Mono raises Idle on each thread that runs a message loop, also on the main window's
    /// connection-check thread while it shows its alarm warning: a form is answered on its own thread only, and
    /// registered answers are the test thread's.
    /// </summary>
    private void Answer(object sender, EventArgs e)
    {
        Form[] open;
        try
        {
            open = Application.OpenForms.Cast<Form>().ToArray();
        }
        catch (InvalidOperationException)
        {
            return;     // the other thread opened or closed a form meanwhile: the next Idle sees it
        }
        Form[] dialogs;
        lock (handled)
        {
            dialogs = open.Where(f => !f.InvokeRequired && f.Visible && f.Modal && handled.Add(f)).ToArray();
        }
        foreach (Form f in dialogs)
        {
            int i = Thread.CurrentThread == ui ? Pending.FindIndex(a => a.Key(f)) : -1;
            if (i >= 0)
            {
                Action<Form> act = Pending[i].Value;
                Pending.RemoveAt(i);
                try
                {
                    act(f);
                }
                catch (Exception ex)
                {
                    thrown = thrown ?? ex;      // kept for Dispose; the dialog is closed
                    f.Close();
                }
                continue;
            }
            FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            lock (handled)
            {
                Messages.Add(text != null ? (string)text.GetValue(f) : f.GetType().Name);
            }
            f.Close();
        }
    }

    public static T Find<T>(Control parent, string name) where T : Control
    {
        return parent.Controls.Find(name, true).OfType<T>().Single();
    }
}

/// <summary>
/// Communication settings (C1, M20), the connection table (M21, C2) and the connection state the main window and the
/// screens read (simulated units 1-3 of the FLoader stand-in; ID 9 is on no unit).
/// </summary>
public class ConnectionTests : IDisposable
{
    private readonly DialogAnswers dialogs = new DialogAnswers();
    private MainForm main;

    public ConnectionTests()
    {
        MainSetting.Default.SelectLanguage = "us";
        MainSetting.Default.RegionSpecText = "Japan";
        SimulatedUnits.Reset();
    }

    public void Dispose()
    {
        if (main != null && !main.IsDisposed)
        {
            main.Close();
        }
        dialogs.Dispose();
        SetTable(new[] { 1, 2, 3 }, new[] { true, true, true });
        API.Loader_Com_ConectCheckSet(true);
        Assert.True(main == null || main.IsDisposed, "the main window did not close");
    }

    internal static void SetTable(int[] ids, bool[] check)
    {
        ConnectViewData view = new ConnectViewData();
        for (int i = 0; i < ids.Length; i++)
        {
            view.dataLines[i] = new ConnectViewDataLine { nNo = i + 1, nID = ids[i], bCheck = check[i] };
        }
        Assert.Equal(0, new ConnectionApi().setData(view));
    }

    private void Start()
    {
        main = new MainForm();
        main.Show();
        Application.DoEvents();
    }

    private static ComboBox Combo(Form f, string name)
    {
        return DialogAnswers.Find<ComboBox>(f, name);
    }

    [Fact]
    public void CommunicationSettingsChangeAndPersistAfterARestart()
    {
        SPrdSupData_View saved = new CommunicationAPI().getSetting(0);
        try
        {
            Start();
            // The whole port and timeout ranges are offered: the last entries (COM255, 14 s) are chosen.
            dialogs.When<CommunicationForm>(f =>
            {
                Combo(f, "Port_comboBox").SelectedIndex = Combo(f, "Port_comboBox").Items.Count - 1;
                Combo(f, "TimeOut_comboBox").SelectedIndex = Combo(f, "TimeOut_comboBox").Items.Count - 1;
                Combo(f, "Retrying_comboBox").SelectedIndex = 5;
                Combo(f, "Baudrate_comboBox").SelectedIndex = 2;
                DialogAnswers.Find<Button>(f, "OK_button").PerformClick();
            });
            main.CommSet_ToolStripMenuItem.PerformClick();
            Assert.Contains("Port=254", File.ReadAllLines(Path.Combine(Application.StartupPath, "FLoaderCom.ini")));

            // A new start reads the settings file again.
            main.Close();
            Start();
            int port = -1, timeout = -1, retry = -1, baud = -1;
            dialogs.When<CommunicationForm>(f =>
            {
                port = Combo(f, "Port_comboBox").SelectedIndex;
                timeout = Combo(f, "TimeOut_comboBox").SelectedIndex;
                retry = Combo(f, "Retrying_comboBox").SelectedIndex;
                baud = Combo(f, "Baudrate_comboBox").SelectedIndex;
                f.Close();
            });
            main.ComSet_ToolStripButton.PerformClick();
            Assert.Equal(new[] { 254, 26, 5, 2 }, new[] { port, timeout, retry, baud });
        }
        finally
        {
            new CommunicationAPI().setSetting(0, saved);
        }
    }

    [Fact]
    public void ControllerTargetOpensAgainAsStored()
    {
        CommunicationAPI api = new CommunicationAPI();
        int type = api.getType();
        SPrdSupData_View saved = api.getSetting(1);
        try
        {
            Start();
            // The controller list holds rates the inverter's doesn't: 57600 bps (index 5), bus 2.
            dialogs.When<CommunicationForm>(f =>
            {
                DialogAnswers.Find<RadioButton>(f, "MICREX_Radio").Checked = true;
                Combo(f, "SX_comboBox").SelectedIndex = 2;
                Combo(f, "Baudrate_comboBox").SelectedIndex = 5;
                DialogAnswers.Find<Button>(f, "OK_button").PerformClick();
            });
            main.CommSet_ToolStripMenuItem.PerformClick();
            bool controller = false;
            int bus = -1, baud = -1;
            dialogs.When<CommunicationForm>(f =>
            {
                controller = DialogAnswers.Find<RadioButton>(f, "MICREX_Radio").Checked;
                bus = Combo(f, "SX_comboBox").SelectedIndex;
                baud = Combo(f, "Baudrate_comboBox").SelectedIndex;
                f.Close();
            });
            main.CommSet_ToolStripMenuItem.PerformClick();
            Assert.True(controller);
            Assert.Equal(new[] { 2, 5 }, new[] { bus, baud });
        }
        finally
        {
            api.setSetting(1, saved);
            api.setType(type);
        }
    }

    [Fact]
    public void UnitsAreSetUpAndShownConnected()
    {
        Start();
        dialogs.Messages.Clear();
        string[] shownState = null;
        dialogs.When<ConnectionForm>(f =>
        {
            DataGridView grid = DialogAnswers.Find<DataGridView>(f, "dataGridView_Connect");
            shownState = grid.Rows.Cast<DataGridViewRow>().Take(4).Select(r => (string)r.Cells[4].Value).ToArray();
            grid.Rows[2].Cells[1].Value = false;
            grid.Rows[3].Cells[1].Value = true;
            grid.Rows[3].Cells[2].Value = "9";
            grid.Rows[3].Cells[3].Value = "Line 9";
            DialogAnswers.Find<Button>(f, "button_OK").PerformClick();
        });
        main.MenuConnect_toolStripMenuItem.PerformClick();
        Assert.Equal(new[] { "Connected", "Connected", "Connected", "" }, shownState);

        // The table is kept; unchecked unit 3 and unit 9 (no such unit) are not connected.
        ConnectViewDataLine[] lines = new ConnectionApi().getData().dataLines.Where(l => l != null).ToArray();
        Assert.Equal(new[] { 1, 2, 3, 9 }, lines.Select(l => l.nID));
        Assert.Equal(new[] { 2, 2, 1, 1 }, lines.Select(l => l.nState));
        Assert.Equal("Line 9", lines[3].szName);
        Assert.Equal(new[] { "No.01[  1]GP1", "No.02[  2]EV1", "No.03[  9]Line 9" }, API.GetConnectionInverterList());

        // The main window's connection check visits the checked units in turn and shows each one's state.
        HashSet<string> shown = new HashSet<string>();
        string[] expected = { "Station 1: Connected", "Station 2: Connected", "Station 4: Not connected" };
        Assert.True(DialogAnswers.Until(() => { shown.Add(main.label_OnlineStatus.Text); return expected.All(e => shown.Any(t => t.StartsWith(e))); }, 8),
            string.Join(" / ", shown));
        Assert.Empty(dialogs.Messages);
    }

    [Fact]
    public void TableChecksAndNotConnectedUnits()
    {
        ConnectionForm form = new ConnectionForm(false, true);
        form.Show();
        DataGridView grid = DialogAnswers.Find<DataGridView>(form, "dataGridView_Connect");
        Button ok = DialogAnswers.Find<Button>(form, "button_OK");

        // IDs out of range or used twice and names with a comma are refused; the table stays.
        foreach (string[] row in new[] { new[] { "256", "" }, new[] { "0", "" }, new[] { "2", "" }, new[] { "9", "a,b" } })
        {
            grid.Rows[3].Cells[2].Value = row[0];
            grid.Rows[3].Cells[3].Value = row[1];
            ok.PerformClick();
        }
        Assert.Equal(4, dialogs.Messages.Count);
        Assert.Equal("The RS-485 station number is used twice.", dialogs.Messages[2]);
        Assert.Equal(3, new ConnectionApi().getData().nCount);
        form.Close();

        // Another window communicating: the table is shown only.
        form = new ConnectionForm(false, false);
        form.Show();
        Assert.True(DialogAnswers.Find<DataGridView>(form, "dataGridView_Connect").ReadOnly);
        Assert.False(DialogAnswers.Find<Button>(form, "button_OK").Enabled);
        form.Close();

        // A checked ID with no unit behind it: state 1 and no model; states are taken by ReadyState.
        SetTable(new[] { 9, 1 }, new[] { true, true });
        ConnectionApi api = new ConnectionApi();
        api.ReadyState();
        string model = "x";
        Assert.Equal(1, api.getState(0, ref model));
        Assert.Equal("", model);
        Assert.Equal(2, api.getState(1, ref model));
        Assert.Equal("GP1", model);
        Assert.Equal("Not connected", api.getData().dataLines[0].getDispState());
    }

    [Fact]
    public void InverterDateTimeIsSentAndReadBack()
    {
        Start();
        dialogs.Messages.Clear();
        string read = null;
        dialogs.When<VGX_Dialog.Dialog_InvDateTime>(d =>
        {
            DialogAnswers.Find<DateTimePicker>(d, "dateTimePicker_Send").Value = new DateTime(2030, 4, 5, 6, 7, 8);
            DialogAnswers.Find<Button>(d, "button_Send").PerformClick();
            DialogAnswers.Find<Button>(d, "button_Read").PerformClick();
            read = DialogAnswers.Find<TextBox>(d, "textBox_InvTime").Text;
            d.Close();
        });
        main.DateTime_ToolStripMenuItem.PerformClick();
        Assert.Equal("2030/04/05 06:07:08", read);
        Assert.Equal(new[] { "The date and time have been sent." }, dialogs.Messages);
        Assert.Equal(2030, PrdAdaptor.ReadFuncCode(1, "H140"));
    }
}
