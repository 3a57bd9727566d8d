/// <summary>
/// Avatar kinds.
/// </summary>
public enum AVATAR_AVATAR_TYPE
{
    AAT_CALLER,
}
