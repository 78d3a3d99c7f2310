namespace CommonParts
{
    /// <summary>
    /// XML要素の繰り返し読み込み(003のCstmzXmlLoopReaderと同じもの)
    /// </summary>
    public class XmlLoopReader : CstmzXmlLoopReader
    {
    }
}
