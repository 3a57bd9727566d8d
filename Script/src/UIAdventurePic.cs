/// <summary>
/// Picture of an event with its text, filled as UIAdventureDia fills a dialogue.
/// </summary>
public class UIAdventurePic : UIAdventureDia
{
}
