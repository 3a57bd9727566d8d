/// <summary>
/// The screen edge SYSInfoSystem.SetAnchorAlign moves an object to.
/// </summary>
public enum AnchorAlign
{
    Align_Down,
    Align_Right,
}
