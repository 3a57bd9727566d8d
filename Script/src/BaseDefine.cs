public class BaseDefine
{
    /// <summary>
    /// One slot per full-screen UI type.
    /// </summary>
    public const int FULLSCREENUI_TYPE_MAX_NUM = (int)FULLSCREENUI.UI_Count;
}
