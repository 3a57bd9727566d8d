/*
 * Attached to card widgets in a selection list. The selection is a static guid list shared by
 * every instance. In multi mode, a click toggles the guid and broadcasts add or remove counter
 * messages for quality 4 and 5 cards. Otherwise a click asks SYSCardSystem to set the shown card.
 * Each click broadcasts MN_CardSelectChange and redraws its own checkbox. Other instances redraw
 * when MN_RefreshCardCheckState names their guid.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UISelectItemCard : MonoBehaviour
{
	/// <summary>
	/// Outlives any instance. It is emptied only by ClearSelected and replaced by OnSelectAll.
	/// </summary>
	private static List<int> kSelectedList = new List<int>();

	private static bool m_bMilt = false;

	/// <summary>
	/// Returns the shared list itself, so callers see later changes.
	/// </summary>
	public static List<int> GetSelectedList()
	{
		return UISelectItemCard.kSelectedList;
	}

	public static void ClearSelected()
	{
		UISelectItemCard.kSelectedList.Clear();
	}

	/// <summary>
	/// Disables itself when either card component is missing or UIPlayerCard is disabled, then
	/// shows the checkbox and draws the current state.
	/// </summary>
	private void Start()
	{
		MessageHelper.AddListener<int>(MessageName.MN_RefreshCardCheckState, new MessageHandler<int>(this.OnRefreshCardCheckState));
		UICard component = base.gameObject.GetComponent<UICard>();
		UIPlayerCard component2 = base.gameObject.GetComponent<UIPlayerCard>();
		if (component == null || component2 == null || !component2.enabled)
		{
			base.enabled = false;
		}
		component.m_kCheckBox.SetActive(true);
		this.updateCheckState();
	}

	private void OnDestroy()
	{
		MessageHelper.RemoveListener<int>(MessageName.MN_RefreshCardCheckState, new MessageHandler<int>(this.OnRefreshCardCheckState));
	}

	/// <summary>
	/// The click handler is bound on enable and removed on disable, so a disabled instance ignores
	/// clicks.
	/// </summary>
	private void OnEnable()
	{
		UIEventListener.Get(base.gameObject).onClick += new UIEventListener.VoidDelegate(this.OnCardClick);
	}

	private void OnDisable()
	{
		UIEventListener.Get(base.gameObject).onClick -= new UIEventListener.VoidDelegate(this.OnCardClick);
	}

	private void updateCheckState()
	{
		UICard component = base.gameObject.GetComponent<UICard>();
		if (component == null)
		{
			return;
		}
		UIPlayerCard component2 = base.gameObject.GetComponent<UIPlayerCard>();
		if (component2 == null)
		{
			return;
		}
		int guid = component2.GetGuid();
		Card card = Singleton<SYSCardSystem>.Instance().FindOneCard(guid);
		if (card == null)
		{
			return;
		}
		if (UISelectItemCard.kSelectedList.Contains(guid))
		{
			component.m_kCheckSpr.spriteName = UICard.strChecked;
		}
		else
		{
			component.m_kCheckSpr.spriteName = UICard.strUncheck;
		}
	}

	/// <summary>
	/// Redraws only when the broadcast guid is this widget's card.
	/// </summary>
	private void OnRefreshCardCheckState(int nGuid)
	{
		UICard component = base.gameObject.GetComponent<UICard>();
		if (component == null)
		{
			return;
		}
		UIPlayerCard component2 = base.gameObject.GetComponent<UIPlayerCard>();
		if (component2 == null)
		{
			return;
		}
		if (nGuid != component2.GetGuid())
		{
			return;
		}
		Card card = Singleton<SYSCardSystem>.Instance().FindOneCard(nGuid);
		if (card == null)
		{
			return;
		}
		if (UISelectItemCard.kSelectedList.Contains(nGuid))
		{
			component.m_kCheckSpr.spriteName = UICard.strChecked;
		}
		else
		{
			component.m_kCheckSpr.spriteName = UICard.strUncheck;
		}
	}

	private void OnCardClick(GameObject kGo)
	{
		UIPlayerCard component = base.gameObject.GetComponent<UIPlayerCard>();
		if (component == null)
		{
			return;
		}
		int guid = component.GetGuid();
		Card card = Singleton<SYSCardSystem>.Instance().FindOneCard(guid);
		if (card == null)
		{
			return;
		}
		CSVCard.Item item = CSVCard.Instance().GetItem(card.GetCsvId());
		// Multi mode is set by SetMilt and applies to every instance.
		if (UISelectItemCard.m_bMilt)
		{
			if (UISelectItemCard.kSelectedList.Contains(guid))
			{
				UISelectItemCard.kSelectedList.Remove(guid);
				if (item.nQuality == 4)
				{
					MessageHelper.Broadcast(MessageName.MN_RemoveSelectedGoldCardNum);
				}
				if (item.nQuality == 5)
				{
					MessageHelper.Broadcast(MessageName.MN_RemoveSelectedDiamondCardNum);
				}
			}
			else
			{
				AudioPlayer.Instance().Play(AUDIO_TYPE.AT_UI_WIDGET, "UIAudio/Select", false, 1f, null);
				UISelectItemCard.kSelectedList.Add(guid);
				if (item.nQuality == 4)
				{
					MessageHelper.Broadcast(MessageName.MN_AddSelectedGoldCardNum);
				}
				if (item.nQuality == 5)
				{
					MessageHelper.Broadcast(MessageName.MN_AddSelectedDiamondCardNum);
				}
			}
		}
		else
		{
			Singleton<SYSCardSystem>.Instance().OnReqSetShowCard(guid);
		}
		MessageHelper.Broadcast(MessageName.MN_CardSelectChange);
		this.updateCheckState();
	}

	/// <summary>
	/// The passed list object becomes the shared selection. The old list's guids get remove
	/// messages and refreshes, then the new list's guids get add messages and refreshes. For
	/// example, going from [gold a] to [gold a, diamond b] sends one gold remove, then one gold add
	/// and one diamond add, so the net change is +1 diamond.
	/// </summary>
	public static void OnSelectAll(List<int> nGuids)
	{
		List<int> list = UISelectItemCard.kSelectedList;
		UISelectItemCard.kSelectedList = nGuids;
		foreach (int num in list)
		{
			Card card = Singleton<SYSCardSystem>.Instance().FindOneCard(num);
			if (card == null)
			{
				continue;
			}
			CSVCard.Item item = CSVCard.Instance().GetItem(card.GetCsvId());
			if (item != null)
			{
				if (item.nQuality == 4)
				{
					MessageHelper.Broadcast(MessageName.MN_RemoveSelectedGoldCardNum);
				}
				if (item.nQuality == 5)
				{
					MessageHelper.Broadcast(MessageName.MN_RemoveSelectedDiamondCardNum);
				}
			}
			MessageHelper.Broadcast<int>(MessageName.MN_RefreshCardCheckState, num);
		}
		foreach (int num2 in UISelectItemCard.kSelectedList)
		{
			Card card2 = Singleton<SYSCardSystem>.Instance().FindOneCard(num2);
			if (card2 == null)
			{
				continue;
			}
			CSVCard.Item item2 = CSVCard.Instance().GetItem(card2.GetCsvId());
			if (item2 != null)
			{
				if (item2.nQuality == 4)
				{
					MessageHelper.Broadcast(MessageName.MN_AddSelectedGoldCardNum);
				}
				if (item2.nQuality == 5)
				{
					MessageHelper.Broadcast(MessageName.MN_AddSelectedDiamondCardNum);
				}
			}
			MessageHelper.Broadcast<int>(MessageName.MN_RefreshCardCheckState, num2);
		}
		MessageHelper.Broadcast(MessageName.MN_CardSelectChange);
	}

	public static void SetMilt(bool flag)
	{
		UISelectItemCard.m_bMilt = flag;
	}
}
