/// <summary>
/// Shared client constants: the UI is designed for a screen 640 pixels high.
/// </summary>
public class Common_ProtoSocket
{
    public const int GAME_HEIGHT = 640;
}
