/// <summary>
/// 通信における通信IDを扱うクラス
/// </summary>
public class Channel
{
    private int m_nCommunicationId;

    /// <summary>
    ///  通信IDのプロパティ
    /// </summary>
    public int CommunicationId
    {
        get { return m_nCommunicationId; }
        set { m_nCommunicationId = value; }
    }

    //                      0     1     2     3     4     5                   
    // 通信ID種類 = (USB)"AUTO","COM1","COM2","COM3","COM4","COM5",
    //                      6        種類は変えない
    //              (Ether)"ETHER",

    private int m_nCode;
    /// <summary>
    /// 通信IDのコードプロパティ
    /// </summary>
    public int Code
    {
        get { return m_nCode; }
        set { m_nCode = value; }
    }


    /// <summary>
    /// 通信IDのコードプロパティのコンストラクタ
    /// </summary>
    public Channel()
    {
        m_nCode = 0;
        m_nCommunicationId = 0;
    }
}
