/// <summary>
/// Sound channels; each plays one sound at a time, so a new sound on a channel replaces the one
/// before it.
/// </summary>
public enum AUDIO_TYPE
{
    AT_SCENE_BGM,
    AT_Encourage,
    AT_UI_SPEECH,
    AT_NPC,
    AT_BattleSkill,
    AT_Weather,
    AT_BattleDeath,
    AT_UI_BGM,
    AT_UI_WIDGET,
    AT_DELAY,
    AT_UI_OPEN_CLOSE,
    AT_Guild,
    AT_Kungfu_Main,
    AT_Kungfu_Fight,
    AT_OPEN_UI,
    AT_Weapon,
    AT_CARD,
    AT_Smriti,
    AT_Use_Once,
    AT_Event,
    AT_CupCountry_Notice,
    AT_GuideNotice,
    AT_Login,
    AT_LotteryStone,
    AT_Count,
}
