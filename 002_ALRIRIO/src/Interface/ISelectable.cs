namespace Interface
{
    /// <summary>
    /// IFBとリンクは、それぞれ共通して必要なプロパティについて、このインターフェースを実装しています。
    /// 今は、選択状態のみです。
    /// </summary>
    public interface ISelectable
    {
        /// <summary>
        /// 選択状態か
        /// </summary>
        bool Selected { get; set; }
    }
}
