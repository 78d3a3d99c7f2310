using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ALRIRIO;
using ALRIRIO.FormSource.MainForm.SettingFile;
using Xunit;
using Xunit.Abstractions;

public class TrialRunTests : IDisposable
{
    private readonly DialogAnswers dialogs = new DialogAnswers();
    private readonly ITestOutputHelper output;
    private MainForm main;

    public TrialRunTests(ITestOutputHelper output)
    {
        this.output = output;
        MainSetting.Default.SelectLanguage = "us";
        MainSetting.Default.RegionSpecText = "Japan";
    }

    public void Dispose()
    {
        if (main != null && !main.IsDisposed)
        {
            main.Close();
        }
        dialogs.Dispose();
    }

    private static void Pump(double seconds)
    {
        DateTime end = DateTime.Now.AddSeconds(seconds);
        while (DateTime.Now < end)
        {
            Application.DoEvents();
            System.Threading.Thread.Sleep(20);
        }
    }

    [Fact]
    public void Explore()
    {
        main = new MainForm();
        main.Show();
        Application.DoEvents();
        dialogs.Messages.Clear();
        dialogs.When<VGX_Dialog.Dialog_GModel>(d => { dialogs.WhenMessageOK(); DialogAnswers.Find<Button>(d, "button_Setting").PerformClick(); });
        main.TrialRun_Drive_ToolStripMenuItem.PerformClick();
        Pump(3);
        output.WriteLine("messages: " + string.Join(" | ", dialogs.Messages));
        Control tr = (Control)typeof(MainForm).GetField("trialRunMainControl", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(main);
        output.WriteLine("visible " + tr.Visible);
        foreach (Control c in tr.Controls)
            output.WriteLine(c.Name + " [" + c.Text + "] en=" + c.Enabled + (c is ComboBox ? " items=" + ((ComboBox)c).Items.Count + " sel=" + ((ComboBox)c).SelectedIndex : ""));
        Assert.True(false);
    }
}
