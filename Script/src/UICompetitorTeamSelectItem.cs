/*
 * Drag-list item whose constructor, data refresh and selection overrides all do nothing.
 */
using UnityEngine;

public class UICompetitorTeamSelectItem : UIDragBaseItem
{
	public UICompetitorTeamSelectItem()
	{
	
	}

	protected override void RefreshData ()
	{
	
	}

	protected override void OnDragSelect(bool selected)
	{

	}

}
