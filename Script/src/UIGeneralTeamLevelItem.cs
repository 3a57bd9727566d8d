using UnityEngine;

/// <summary>
/// The class of UIGeneralTeamLevelItem.
/// </summary>
public class UIGeneralTeamLevelItem : UIDragBaseItem
{
    /// <summary>
    /// Left empty; this item shows no data of its own.
    /// </summary>
    protected override void RefreshData()
    {

    }

    protected override void OnDragSelect(bool selected)
    {

    }
}
