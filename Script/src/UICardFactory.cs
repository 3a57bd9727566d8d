/*
 * Static helpers that load a UI prefab by resource path and return a component taken from the
 * loaded object; only the lottery helper also initializes what it returns. The player and remote
 * big-card helpers share one prefab, as do the two portrait helpers, so that prefab must carry
 * whichever component is requested or GetComponent yields null.
 */
using UnityEngine;

public class UICardFactory
{
	public UICardFactory ()
	{
	}

	/// <summary>
	/// Loads through LoadUIResources rather than LoadResources, and calls Init with the single-card
	/// flag before handing the component back.
	/// </summary>
	public static UILotteryShow GetUILotteryCardItem(bool singlecard = false)
	{
		GameObject kGo =  ResourceMgr.LoadUIResources("UI/UI_LotteryCard_Prefab");
		UILotteryShow script = kGo.GetComponent<UILotteryShow>();
		script.Init(singlecard);
		return script;
	}
	
	public static UIPlayerCard GetUIPlayerCard()
	{
		GameObject kGo = ResourceMgr.LoadResources("UI/UIBigCard_Prefab");
		UIPlayerCard script = kGo.GetComponent<UIPlayerCard>() ;
		return script;		
	}
	
	public static UIRemoteCard GetUIRemoteCard()
	{
		GameObject kGo = ResourceMgr.LoadResources("UI/UIBigCard_Prefab");
		UIRemoteCard script = kGo.GetComponent<UIRemoteCard>() ;
		return script;		
	}

	public static UIPortraitByGuid GetUIPortraitByGuid()
	{
		GameObject kGo = ResourceMgr.LoadResources("UI/UIPortrait_Prefab");
		UIPortraitByGuid script = kGo.GetComponent<UIPortraitByGuid>() ;
		return script;		
	}
	
	public static UIPortraitById GetUIPortraitById()
	{
		GameObject kGo = ResourceMgr.LoadResources("UI/UIPortrait_Prefab");
		UIPortraitById script = kGo.GetComponent<UIPortraitById>() ;
		return script;		
	}
	
	public static UIResIcon GetUIResIcon()
	{
		GameObject kGo = ResourceMgr.LoadResources("UI/UIResIcon_Prefab");
		UIResIcon script = kGo.GetComponent<UIResIcon>() ;
		return script;		
	}
	
	public static UICardItem GetUICardItem()
	{
		GameObject kGo = ResourceMgr.LoadResources("UI/UICardItem_Prefab");
		UICardItem script = kGo.GetComponent<UICardItem>();
		return script;
	}
}
