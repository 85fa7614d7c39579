/// <summary>
/// An element of a scroll list (ScrollController): filled with its data, selected and unselected.
/// </summary>
public interface IElement
{
    void Init(object data);
    /// <summary>
    /// ScrollController ignores this result.
    /// </summary>
    bool Select();
    void UnSelect();
}
