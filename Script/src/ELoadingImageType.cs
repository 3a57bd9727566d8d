/// <summary>
/// Scenes with their own loading image.
/// </summary>
public enum ELoadingImageType
{
    ELIT_BOCAN,
    ELIT_BIG_ROLE,
}
