/// <summary>
/// Model groups of a troop type (CSVUtility.GetModelType); up to MODEL_JIANGBING are the three
/// fighting troop types.
/// </summary>
public enum EModelType
{
    MODEL_JIANGBING = (int)EMiliType.MT_QiBing,
}
