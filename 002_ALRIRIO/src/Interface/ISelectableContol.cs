namespace Interface
{
    /// <summary>
    /// 選択可能なコントロール(IControlとISelectableの両方)
    /// </summary>
    public interface ISelectableContol : IControl, ISelectable
    {
    }
}
