/// <summary>
/// CSVCard's nOnlyAvatar.
/// </summary>
public enum ECardAvatar
{
    ECA_All,
}
