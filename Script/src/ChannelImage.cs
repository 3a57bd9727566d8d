using System.IO;
using UnityEngine;

/// <summary>
/// The channel builds' splash image as PNG bytes, shipped as ChannelImage.png in the game data
/// folder. Without the file the bytes are empty and the splash keeps its own texture.
/// </summary>
public static class ChannelImage
{
    public static byte[] image = File.Exists(Path.Combine(Application.dataPath, "ChannelImage.png"))
        ? File.ReadAllBytes(Path.Combine(Application.dataPath, "ChannelImage.png")) : new byte[0];
}
