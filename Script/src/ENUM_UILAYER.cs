/// <summary>
/// Engine layers of scene UI.
/// </summary>
public enum ENUM_UILAYER
{
    EUIL_SCENEUITIP = 10,
}
