using UnityEngine;

/// <summary>
/// The class of UIGeneralTeamOneTeamItem.
/// </summary>
public class UIGeneralTeamOneTeamItem : UIDragBaseItem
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
