/// <summary>
/// Bits of a level's link mask, one per connecting line.
/// </summary>
public enum EGUANQIALNK
{
    EGL_TOP = 1,
    EGL_BOTTOM = 2,
    EGL_LEFT = 4,
    EGL_RIGHT = 8,
}
