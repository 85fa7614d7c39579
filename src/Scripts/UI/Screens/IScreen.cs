/// <summary>
/// Something that can be shown and hidden: a screen, or the screen controller itself.
/// </summary>
public interface IScreen
{
    void Show();
    void Hide();
}
