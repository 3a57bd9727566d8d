/// <summary>
/// How the training-camp troop screen was entered.
/// </summary>
public enum EUIEnterParam
{
    EEP_KungfuFight,
    EEP_KungfuLobby,
}
