/// <summary>
/// What a story step does (nRewardType).
/// </summary>
public enum STORY_TYPE
{
    ST_SHOW_UI,
    ST_SHOW_MAIN_BATTLE,
}
