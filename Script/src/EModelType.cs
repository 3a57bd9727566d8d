/// <summary>
/// Model groups of a troop type (CSVUtility.GetModelType); up to MODEL_JIANGBING are the three
/// fighting troop types.
/// </summary>
public enum EModelType
{
    MODEL_JIANGBING = EMiliType.MT_QiBing,
}
