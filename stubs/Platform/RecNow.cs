// Stand-in for the Aipai RecNow screen-recorder SDK's toolbar calls: there is no recorder here, so they do nothing.
public static class RecNow
{
    public static void EnableToolbar() { }
    public static void ShowToolbar() { }
    public static void DisableToolbar() { }
    public static void HideToolbar() { }
}
