public class EnumDefines
{
    /// <summary>
    /// Layers the city picks against.
    /// </summary>
    public enum ELayer
    {
        CityTerrainPick,
    }
}
