/// <summary>
/// Layers of the UI objects. ULT_SCREEN_FADE is the top layer, drawn over the screen fade.
/// </summary>
public enum UI_LAYER_TYPE
{
    ULT_SCREEN_FADE = 17,
}
