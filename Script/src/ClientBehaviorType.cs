/// <summary>
/// Client steps reported to the statistics server.
/// </summary>
public enum ClientBehaviorType
{
    FirstEnterGame,
    SocialShare,
    EssentialState,
    CreateRoleComplete,
}
