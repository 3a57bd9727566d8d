using UnityEngine;

/// <summary>
/// 筛选前端界面的天赋信息Item
/// </summary>
public class UIWeaponPassiveFilterItem : UIDragBaseItem {

	/// <summary>
	/// The m_k lab content.
	/// </summary>
	public UILabel m_kLabContent;
	/// <summary>
	/// The m_k count.
	/// </summary>
	public UILabel m_kCount;

	/// <summary>
	/// The m_k sprite bg.
	/// </summary>
	public UISprite m_kSpriteBg;
	/// <summary>
	/// The m_k item.
	/// </summary>
	public UICardPassiveSkillItem m_kItem;

	/// <summary>
	/// The m_k csv item.
	/// </summary>
	private CSVMagicWeaponPassiveSkillClient.Item m_kCsvItem;
	/// <summary>
	/// The m_i count.
	/// </summary>
	private int m_iCount;

	/// <summary>
	/// The click is caught on the whole item, not on a child.
	/// </summary>
	void Awake()
	{
		UIEventListener.Get (gameObject).onClick += OnDoClick;
	}

	/// <summary>
	/// Raises the do click event.
	/// </summary>
	/// <param name="go">Go.</param>
	private void OnDoClick(GameObject go)
	{
		// Items with a count of zero cannot be picked and show a tip instead. Picked ids go to a
		// SetSelectPassive handler on a parent through SendMessageUpwards.
		if (m_iCount > 0) {
			SendMessageUpwards ("SetSelectPassive", m_kCsvItem.id);
		} else {
			SYSInfoSystem.Instance ().AddUIMessageNotice (ConstString.UI_Weapon_Filter_Tip01);
			return;
		}
	}

	/// <summary>
	/// Sets the selected.
	/// </summary>
	/// <param name="bValue">If set to <c>true</c> b value.</param>
	public void SetSelected(bool bValue){
		OnDragSelect (bValue);
	}

	/// <summary>
	/// Raises the drag select event.
	/// </summary>
	/// <param name="bSelected">If set to <c>true</c> b selected.</param>
	protected override void OnDragSelect (bool bSelected)
	{
		if (bSelected) {
			m_kSpriteBg.spriteName = "Button_Weapon_S03_Tex";
		} else {
			m_kSpriteBg.spriteName = "Button_Weapon_S04_Tex";
		}
	}

	/// <summary>
	/// Refreshs the data.
	/// </summary>
	protected override void RefreshData ()
	{
		// Data must be a UIWeaponPassiveData. Any other type makes the cast null, and reading
		// csvItem then throws.
		UIWeaponPassiveData kData = Data as UIWeaponPassiveData;

		m_kCsvItem = kData.csvItem;
		m_iCount = kData.nCount;

		refreshUI ();
	}
	/// <summary>
	/// 刷新界面显示
	/// </summary>
	private void refreshUI()
	{
		m_kItem.SetSkillID (m_kCsvItem.nPSkillID);
		m_kLabContent.text = m_kCsvItem.strDesc;
		m_kCount.text = m_iCount.ToString ();
		gameObject.SetActive (true);
	}

	/// <summary>
	/// 刷新界面用的辅助数据
	/// </summary>
	public class UIWeaponPassiveData
	{
		/// <summary>
		/// Passive skill table row shown by the item. nCount is the number shown beside it and
		/// gates selection.
		/// </summary>
		public CSVMagicWeaponPassiveSkillClient.Item csvItem;
		public int nCount;
	}
}
