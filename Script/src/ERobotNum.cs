/// <summary>
/// A single named constant with value 15, kept as an enum member.
/// </summary>
public enum ERobotNum
{
    ERN_Max = 15
}
