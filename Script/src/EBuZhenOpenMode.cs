/// <summary>
/// How the troop screen is opened in the training camp.
/// </summary>
public enum EBuZhenOpenMode
{
    BZOM_None,
    BZOM_OnlyKungFu,
}
