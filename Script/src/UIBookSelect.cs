/*
 * Lets the player pick one training book from a drag list, filtered by a grid-type CSV row.
 * SetParams reads the row's prompt text and its '|'-separated sub-type ids, marks the data dirty
 * and calls UpdateUI. UpdateUI rebuilds the list entries, wrapping known CSV ids in UIBookData and
 * optionally adding an empty-slot entry at the top, then restores any pending selections. OK
 * collects the selected ids and passes them to m_eventOnBookSelect subscribers. Both OK and cancel
 * then close the view with a reversed animation and a delayed destroy.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

public class UIBookSelect : MonoBehaviour
{
	public class UIBookData
	{
		public int csvid;
	}
	private const int LOAD_RANGE = 8;
	public UT_UIDragPanel m_kUIDragPanel;
	private bool m_bDirty;
	private EBookSelectSortType eFilterType;
	private List<int> m_kFilterList = new List<int>();
	public GameObject m_kBtnOk;
	public GameObject m_kBtnCancel;
	public GameObject m_kObjAnimation;
	private string m_strFullMsg = string.Empty;
	public UILabel m_kSelectPrompt;
	private List<int> m_kSelectedList = new List<int>();
	private bool m_bEmpty;
	private OnListItemSelect m_onBookSelect;
	private OnListItemSelectCancel m_onBookSelectCancel;
	/// <summary>
	/// Synchronized accessors lock on this instance while a handler is added or removed.
	/// </summary>
	public event OnListItemSelect m_eventOnBookSelect
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			this.m_onBookSelect += value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			this.m_onBookSelect -= value;
		}
	}
	public event OnListItemSelectCancel m_eventOnBookSelectCancel
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			this.m_onBookSelectCancel += value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			this.m_onBookSelectCancel -= value;
		}
	}
	private void Awake()
	{
	}
	public string GetFullMsg()
	{
		return this.m_strFullMsg;
	}
	private void Start()
	{
		this.UIListen();
	}
	private void UIListen()
	{
		UIEventListener.Get(this.m_kBtnOk).onClick += new UIEventListener.VoidDelegate(this.OnBtnOK);
		UIEventListener.Get(this.m_kBtnCancel).onClick += new UIEventListener.VoidDelegate(this.OnBtnCancel);
	}
	private void OnReturn()
	{
		UnityEngine.Object.Destroy(base.gameObject);
	}
	private void OnBtnOK(GameObject kGO)
	{
		List<int> list = new List<int>();
		// Entries are either UIBookData or boxed ints (the empty slot, or ids with no CSV row), so
		// each is unpacked by type.
		using (List<object>.Enumerator enumerator = this.m_kUIDragPanel.GetSelected().GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				object current = enumerator.Current;
				UIBookSelect.UIBookData uIBookData = current as UIBookSelect.UIBookData;
				if (uIBookData != null)
				{
					list.Add(uIBookData.csvid);
				}
				else
				{
					list.Add((int)current);
				}
			}
		}
		// An empty selection shows a notice but still fires the callback with an empty list and
		// then closes.
		if (list.Count <= 0)
		{
			SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_TrainingText10);
		}
		if (this.m_onBookSelect != null)
		{
			this.m_onBookSelect(list);
		}
		this.CloseUI();
	}
	private void OnBtnCancel(GameObject kGO)
	{
		this.CloseUI();
	}
	private void CloseUI()
	{
		// The destroy is delayed 0.4 seconds through Invoke by method name, which gives the
		// backward animation time to play; renaming OnClose would silently stop the destroy.
		base.Invoke("OnClose", 0.4f);
		ResourceMgr.ReplayAnimatioinBackwards(this.m_kObjAnimation, 1f, false);
	}
	private void OnClose()
	{
		UnityEngine.Object.Destroy(base.gameObject);
	}
	private void UpdateUI()
	{
		this.RefreshData();
		this.UpdateInfo();
		this.UpdateSelectedCard();
	}
	private void RefreshData()
	{
		// The list is rebuilt only after SetParams has marked the data dirty.
		if (!this.m_bDirty)
		{
			return;
		}
		this.m_bDirty = false;
		List<int> list = new List<int>();
		// Only the BST_Type filter fills the list; any other sort type leaves it empty apart from
		// the empty-slot entry.
		if (this.eFilterType == EBookSelectSortType.BST_Type)
		{
			list = Singleton<SysTrainingWarrior>.Instance().GetAllCSVIDBySubType(this.m_kFilterList);
		}
		if (this.m_bEmpty)
		{
			// The empty slot is the invalid card guid at index 0. If no CSV row has that id, it
			// goes into the list as a raw int.
			list.Insert(0, SanguoDef.INVALID_CARD_GUID);
		}
		List<object> list2 = new List<object>();
		using (List<int>.Enumerator enumerator = list.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				int current = enumerator.Current;
				CSVTrainingBookInfo.Item item = CSVTrainingBookInfo.Instance().GetItem(current);
				if (item != null)
				{
					UIBookSelect.UIBookData uIBookData = new UIBookSelect.UIBookData();
					uIBookData.csvid = item.id;
					list2.Add(uIBookData);
				}
				else
				{
					list2.Add(current);
				}
			}
		}
		this.m_kUIDragPanel.SetData(list2, false);
	}
	private void UpdateInfo()
	{
	}
	public void SetParams(int nCSVId, EBookSelectSortType eDefSortType, bool bContainsEmpty)
	{
		// The flag is set before the lookup, so an unknown grid id returns with the flag still set
		// and no list built.
		this.m_bDirty = true;
		CSVTrainingBookGridType.Item item = CSVTrainingBookGridType.Instance().GetItem(nCSVId);
		if (item == null)
		{
			return;
		}
		this.m_kSelectPrompt.text = item.strLimitDesc;
		this.m_bEmpty = bContainsEmpty;
		string[] array = item.strLimitType.Split(new char[]
		{
			'|'
		});
		this.m_kFilterList = new List<int>();
		for (int i = 0; i < array.Length; i++)
		{
			// For example, "1|4" gives filter ids 1 and 4. A non-numeric piece makes int.Parse
			// throw, which ends SetParams before the list is built.
			int item2 = int.Parse(array[i]);
			this.m_kFilterList.Add(item2);
		}
		this.eFilterType = eDefSortType;
		this.m_kUIDragPanel.selectType = UT_UIDragPanel.SelectType.Single;
		this.UpdateUI();
	}
	private void UpdateSelectedCard()
	{
		if (this.m_kSelectedList.Count == 0)
		{
			return;
		}
		// For each pending id, walks the panel data with a running index and selects every
		// position that matches. The pending list is then cleared so the selection is applied only
		// once.
		for (int i = 0; i < this.m_kSelectedList.Count; i++)
		{
			int num = 0;
			using (List<object>.Enumerator enumerator = this.m_kUIDragPanel.GetData().GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					int num2 = (int)enumerator.Current;
					if (num2 == this.m_kSelectedList[i])
					{
						this.m_kUIDragPanel.SetSelected(num, true);
					}
					num++;
				}
			}
		}
		this.m_kSelectedList.Clear();
	}
	private void OnDestroy()
	{
		// Closing ends in Destroy, so this is where UIManager learns that UI_BookSelect has
		// closed.
		Singleton<UIManager>.Instance().CloseUI(FULLSCREENUI.UI_BookSelect);
	}
	private void OnDragItemSelect(object o)
	{
	}
}
