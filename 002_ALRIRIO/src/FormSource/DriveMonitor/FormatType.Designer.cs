namespace ALRIRIO.FormSource.DriveMonitor
{
    /// <summary>
    /// 表示形式の書式
    /// </summary>
    public enum FormatType
    {
        /// <summary>
        /// 書式なし
        /// </summary>
        None = -1,

        /// <summary>
        /// UInt1
        /// </summary>
        UInt1 = 0,

        /// <summary>
        /// UInt2
        /// </summary>
        UInt2 = 1,

        /// <summary>
        /// UFract1
        /// </summary>
        UFract1 = 2,

        /// <summary>
        /// UFract2
        /// </summary>
        UFract2 = 3,

        /// <summary>
        /// UFract3
        /// </summary>
        UFract3 = 4,

        /// <summary>
        /// Int1
        /// </summary>
        Int1 = 5,

        /// <summary>
        /// Fract1
        /// </summary>
        Fract1 = 6,

        /// <summary>
        /// Fract2
        /// </summary>
        Fract2 = 7,

        /// <summary>
        /// Fract3
        /// </summary>
        Fract3 = 8,

        /// <summary>
        /// 16進数
        /// </summary>
        Hex = 9,

        /// <summary>
        /// スペシャル３
        /// </summary>
        Special3 = 10,

        /// <summary>
        /// 運転指令
        /// </summary>
        ActionData = 11,

        /// <summary>
        /// UFloat1
        /// </summary>
        UFloat1 = 12,

        /// <summary>
        /// UFloat2
        /// </summary>
        UFloat2 = 13,

        /// <summary>
        /// 運転指令
        /// </summary>
        OperationInstruction = 14,

        /// <summary>
        /// 出力端子指定
        /// </summary>
        OutputTerminal = 15,

        /// <summary>
        /// 運転状態(bit対応)
        /// </summary>
        OperationCondition = 16,

        /// <summary>
        /// 速度指令
        /// </summary>
        FrequencyData = 22,

        /// <summary>
        /// EFloat2
        /// </summary>
        EFloat2 = 24,

        /// <summary>
        /// InverterCapacity
        /// </summary>
        InverterCapacity = 28,

        /// <summary>
        /// InverterType
        /// </summary>
        InverterType = 29,

        /// <summary>
        /// 速度
        /// </summary>
        Speed = 31,

        /// <summary>
        /// 回転速度
        /// </summary>
        RevolvingSpeed = 37,

        /// <summary>
        /// AlarmFactor
        /// </summary>
        AlarmFactor = 40,

        /// <summary>
        /// AlarmHistory
        /// </summary>
        AlarmHistory = 41,

        /// <summary>
        /// 入力端子
        /// </summary>
        TerminalInput = 43,

        /// <summary>
        /// 運転状態3
        /// </summary>
        OperationCondition3 = 44,

        /// <summary>
        /// EFloat3
        /// </summary>
        EFloat3 = 45,

        /// <summary>
        /// モータ出力
        /// </summary>
        MotorOut = 53,

        /// <summary>
        /// 運転指令機能指定コード
        /// </summary>
        OperationInstructionCode = 67,

        /// <summary>
        /// 速度指令
        /// </summary>
        FrequencyInstruction = 68,

        /// <summary>
        /// Hour10
        /// </summary>
        Hour10 = 74,

        /// <summary>
        /// 運転状態2
        /// </summary>
        OperationCondition2 = 76,

        /// <summary>
        /// EFloat1
        /// </summary>
        EFloat1 = 93,

        /// <summary>
        /// ENTerminal
        /// </summary>
        ENTerminal = 100,

        /// <summary>
        /// ElectricPower
        /// </summary>
        ElectricPower = 101,

        /// <summary>
        /// 日時（年月）
        /// </summary>
        DateTimeYYMM = 85,

        /// <summary>
        /// 日時（日時）
        /// </summary>
        DateTimeDDHH = 86,

        /// <summary>
        /// 日時（分秒）
        /// </summary>
        DateTimeMMSS = 87
    }
}
