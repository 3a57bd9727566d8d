/// <summary>
/// Buttons of a message box.
/// </summary>
public class MessageBoxType
{
    public const int MBT_CANCEL_CONFIRM = 1;
}
