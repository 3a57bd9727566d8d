/// <summary>
/// Engine layers of the UI.
/// </summary>
public class GameLayer
{
    public const int UI2 = 9;
}
