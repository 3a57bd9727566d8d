/*
 * Drag list item that overrides RefreshData and OnDragSelect with empty bodies, so neither adds
 * behaviour of its own.
 */
using UnityEngine;

public class UIBanditLevelItem : UIDragBaseItem {

    protected override void RefreshData() { }
    protected override void OnDragSelect(bool selected){}
}
