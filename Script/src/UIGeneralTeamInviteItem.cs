using UnityEngine;

/// <summary>
/// The class of UIGeneralTeamInviteItem.
/// </summary>
public class UIGeneralTeamInviteItem : UIDragBaseItem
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
