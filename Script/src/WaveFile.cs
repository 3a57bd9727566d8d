/// <summary>
/// A wave file TTAudioRef lists; nothing reads its content.
/// </summary>
public class WaveFile
{
}
