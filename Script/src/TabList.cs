/// <summary>
/// Tabs of the daily play screen (UI_Play_Daily); the normal tab is its first, 0, as the
/// challenge screen opens it.
/// </summary>
public enum TabList
{
    Normal = 0,
}
