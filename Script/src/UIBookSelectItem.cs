/*
 * Draws one row of the book selection list from its UIDragBaseItem data. A row carrying UIBookData
 * shows that book's name, owned count, attributes, a combat-power figure and an icon. Any other
 * data maps to id 0, and the empty display is shown when no CSV row matches. Text format and label
 * scales switch for the Thai language, and OnDragSelect toggles the check mark.
 */
using UnityEngine;

public class UIBookSelectItem : UIDragBaseItem
{
	private int m_nCSVId;
	public UILabel m_kName;
	public UILabel m_kLevel;
	public UILabel m_kWuli;
	public UILabel m_kZhili;
	public UILabel m_kBingli;
	public UILabel m_kZhanli;
	public GameObject m_kCheckState;
	public GameObject m_kWarriorDisplay;
	public GameObject m_kEmptyDisplay;
	private UIResIcon m_kResIcon;
	public void SetGuid(int nGuid)
	{
	}
	protected override void RefreshData()
	{
		UIBookSelect.UIBookData uIBookData = base.Data as UIBookSelect.UIBookData;
		if (uIBookData != null)
		{
			this.m_nCSVId = uIBookData.csvid;
		}
		else
		{
			this.m_nCSVId = 0;
		}
		CSVTrainingBookInfo.Item item = CSVTrainingBookInfo.Instance().GetItem(this.m_nCSVId);
		if (item == null)
		{
			this.m_kEmptyDisplay.SetActive(true);
			this.m_kWarriorDisplay.SetActive(false);
			return;
		}
		this.m_kEmptyDisplay.SetActive(false);
		this.m_kWarriorDisplay.SetActive(item != null);
		this.m_kName.text = item.strName;
		// The level label is filled with the owned count from GetBookCount.
		this.m_kLevel.text = string.Format(ConstString.UI_TrainingText19, Singleton<SysTrainingWarrior>.Instance().GetBookCount(item.id));
		// Power is twice the sum of the three attributes. For example, 10 + 8 + 6 gives 24, shown
		// as 48.
		this.m_kZhanli.text = ConstString.UI_CARD_SMRITI_zhanli + (item.nWuli + item.nZhili + item.nBing) * 2;
		// Outside Thai, values get a "+ " prefix and larger label scales. Thai shows bare numbers
		// with scales 4 smaller for attributes and 2 smaller for name and level.
		if (Singleton<SdkInterface>.Instance().Data.Language != RegionLanguage.Thailand)
		{
			this.m_kWuli.text = "+ " + item.nWuli;
			this.m_kZhili.text = "+ " + item.nZhili;
			this.m_kBingli.text = "+ " + item.nBing;
			this.m_kWuli.transform.localScale = new Vector3(20f, 20f, 1f);
			this.m_kZhili.transform.localScale = new Vector3(20f, 20f, 1f);
			this.m_kBingli.transform.localScale = new Vector3(20f, 20f, 1f);
			this.m_kName.transform.localScale = new Vector3(22f, 22f, 1f);
			this.m_kLevel.transform.localScale = new Vector3(22f, 22f, 1f);
		}
		else
		{
			this.m_kWuli.text = item.nWuli.ToString();
			this.m_kZhili.text = item.nZhili.ToString();
			this.m_kBingli.text = item.nBing.ToString();
			this.m_kWuli.transform.localScale = new Vector3(16f, 16f, 1f);
			this.m_kZhili.transform.localScale = new Vector3(16f, 16f, 1f);
			this.m_kBingli.transform.localScale = new Vector3(16f, 16f, 1f);
			this.m_kName.transform.localScale = new Vector3(20f, 20f, 1f);
			this.m_kLevel.transform.localScale = new Vector3(20f, 20f, 1f);
		}
		// The icon is created once per row, placed to the left at 0.9 scale, and reused when the
		// row is refreshed with other data.
		if (this.m_kResIcon == null)
		{
			this.m_kResIcon = SYSInfoSystem.Instance().GetResIcon();
			this.m_kResIcon.transform.parent = base.gameObject.transform;
			this.m_kResIcon.transform.localPosition = new Vector3(-165f, 0f, -2f);
			this.m_kResIcon.transform.localScale = new Vector3(0.9f, 0.9f, 1f);
		}
		this.m_kResIcon.gameObject.SetActive(false);
		this.m_kResIcon.SetResData(SYSInfoSystem.Instance().SetNewResData(ERewardType.RT_TrainingBook, this.m_nCSVId, 1, 0));
	}
	protected override void OnDragSelect(bool selected)
	{
		this.m_kCheckState.gameObject.SetActive(selected);
	}
}
