/// <summary>
/// Letter of an event: sender and text, filled as UIAdventureDia fills a dialogue.
/// </summary>
public class UIAdventureMail : UIAdventureDia
{
}
