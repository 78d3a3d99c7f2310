using ALRIRIO;

/// <summary>
/// The state of the FLoader stand-in each test class starts from. The connection table (FLoaderCom.ini, kept by the
/// library between runs) and the simulated units (kept for the whole run) are shared by all tests, so a class sets
/// what it needs instead of relying on the classes run before it.
/// </summary>
internal static class SimulatedUnits
{
    /// <summary>
    /// Units 1-3 on the table and checked, the first the target, the connection check on, and each unit stopped,
    /// without alarm, with the shipped ramp times and link function.
    /// </summary>
    public static void Reset()
    {
        ConnectionTests.SetTable(new[] { 1, 2, 3 }, new[] { true, true, true });
        API.ChangeTargetInverter(0);
        API.Loader_Com_ConectCheckSet(true);
        for (short id = 1; id <= 3; id++)
        {
            foreach (string[] code in new[] { new[] { "S06", "0" }, new[] { "S01", "0" }, new[] { "S14", "1" }, new[] { "H30", "3" }, new[] { "F07", "60" }, new[] { "F08", "60" } })
            {
                PrdAdaptor.WriteFuncCode(id, code[0], ushort.Parse(code[1]));
            }
        }
    }

    /// <summary>The inverter's communication setting (what Settings > Communication stores): USB with the touch-panel
    /// target, whose keypad then answers for each unit, or back to RS-485.</summary>
    public static void TouchPanel(bool on)
    {
        CommunicationAPI api = new CommunicationAPI();
        SPrdSupData_View setting = api.getSetting(0);
        setting.nConnectType = on ? CommunicationForm.PORT_USB : 0;
        setting.nUSBConTarget = on ? 1 : 0;
        api.setSetting(0, setting);
    }
}
