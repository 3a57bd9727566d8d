/// <summary>
/// Engine layers of the UI.
/// </summary>
public enum EUILayerType
{
    Top = 11,
}
