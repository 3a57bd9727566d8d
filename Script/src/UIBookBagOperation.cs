/*
 * Runs a panel that either upgrades or breaks down a training book picked elsewhere. SetData fills
 * one of two sub-panels from the book's CSV row and the count the player owns. It also resets the
 * chosen quantity m_nCount to 1, or to 0 when none are owned. The add and remove buttons move
 * m_nCount one step per click, and holding a button makes Update repeat the step; CheckLevel keeps
 * the value between 1 and the owned count. The confirm buttons send upgrade or breakdown requests
 * through SysTrainingWarrior. Update also watches a player-data dirty counter and plays the
 * upgrade sound and effect when it changes.
 */
using ProtoBuf;
using System.Runtime.CompilerServices;
using UnityEngine;

public class UIBookBagOperation : MonoBehaviour
{
	public UIBookBagList m_kBookListPanel;
	public GameObject m_kPanelUpgrade;
	public GameObject m_kPanelDescompose;
	public GameObject m_kObjCur;
	private UIResIcon m_kCurIcon;
	public UILabel m_kLabCurName;
	public UILabel m_kLabCurWuli;
	public UILabel m_kLabCurZhili;
	public UILabel m_kLabCurBingli;
	public UILabel m_kLabCurDesc;
	public GameObject m_kObjNeed;
	public GameObject m_kObjNotice;
	private UIResIcon m_kNeedIcon;
	public UILabel m_kLabNeedCount;
	public UILabel m_kLabNeedWuli;
	public UILabel m_kLabNeedZhili;
	public UILabel m_kLabNeedBingli;
	public UILabel m_kLabDescName;
	public UILabel m_kLabDescWuli;
	public UILabel m_kLabDescZhili;
	public UILabel m_kLabDescBingli;
	public UILabel m_kLabDescCount;
	public UILabel m_kLabDescGetCardSoul;
	public UILabel m_kLabNum;
	public GameObject m_kBtnAdd;
	public GameObject m_kBtnDel;
	public GameObject m_kBtnDescomposeConfirm;
	public GameObject m_kFxUpgrade;
	private UIResIcon m_kDesResIcon;
	/// <summary>
	/// Quantity chosen with the add and remove buttons. Update copies it to m_kLabNum every frame,
	/// and RefreshCardSoul multiplies it into the card soul reward.
	/// </summary>
	private int m_nCount;
	/// <summary>
	/// Owned count of the book being spent: the material in upgrade mode, the book itself in
	/// breakdown mode. CheckLevel uses it as the upper bound for m_nCount.
	/// </summary>
	private int m_nCurCount;
	public GameObject m_kBtnUpgradeConfirm;
	private CSVTrainingBookInfo.Item m_kCurItem;
	private CSVTrainingBookInfo.Item m_kNeedItem;
	private CSVTrainingBookInfo.Item m_kDesItem;
	private float time;
	/// <summary>
	/// Direction of a held button: 1 for add, -1 for remove, 0 once released.
	/// </summary>
	private int nLongPress;
	/// <summary>
	/// Snapshot of the training-book dirty counter taken when the object is built. Update compares
	/// it with the current value to notice that the data changed.
	/// </summary>
	private int m_nUpdateFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_TrainingBookUpdate);
	private void Start()
	{
		UIEventListener.Get(this.m_kBtnUpgradeConfirm).onClick += new UIEventListener.VoidDelegate(this.OnConfirm);
		// Both confirm buttons share one handler, which tells them apart by the sender object.
		UIEventListener.Get(this.m_kBtnDescomposeConfirm).onClick += new UIEventListener.VoidDelegate(this.OnConfirm);
		UIEventListener.Get(this.m_kBtnAdd).onClick += new UIEventListener.VoidDelegate(this.OnAdd);
		// Add and remove share OnAdd and OnAddQuick, which compare the sender with m_kBtnAdd and
		// m_kBtnDel.
		UIEventListener.Get(this.m_kBtnDel).onClick += new UIEventListener.VoidDelegate(this.OnAdd);
		UIEventListener.Get(this.m_kBtnAdd).onLongPress += new UIEventListener.BoolDelegate(this.OnAddQuick);
		UIEventListener.Get(this.m_kBtnDel).onLongPress += new UIEventListener.BoolDelegate(this.OnAddQuick);
	}
	private void Update()
	{
		this.m_kLabNum.text = this.m_nCount.ToString();
		if (this.nLongPress < 0)
		{
			// time counts frames, not seconds, so a held button steps on every third frame. At 60
			// frames per second that is about 20 steps per second.
			this.time += 1f;
			if (this.time % 3f == 0f)
			{
				this.CheckLevel(-1);
			}
		}
		else if (this.nLongPress > 0)
		{
			this.time += 1f;
			if (this.time % 3f == 0f)
			{
				this.CheckLevel(1);
			}
		}
		else
		{
			// Resetting the counter makes the next long press start its count from zero.
			this.time = 0f;
		}
		int dataDirtyFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_TrainingBookUpdate);
		if (this.m_nUpdateFlag != dataDirtyFlag)
		{
			// The effect plays only while the upgrade panel is open with a material shown, so a
			// data change caused by breaking a book down plays nothing.
			if (this.m_kPanelUpgrade.activeSelf && this.m_kObjNeed.activeSelf)
			{
				AudioPlayer.Instance().Play(AUDIO_TYPE.AT_Weapon, "UIAudio/Training/Upgrade", false, 1f, null);
				// Switching the effect off and then on restarts it, even if it was still active.
				this.m_kFxUpgrade.SetActive(false);
				this.m_kFxUpgrade.SetActive(true);
			}
			this.m_nUpdateFlag = dataDirtyFlag;
		}
	}
	public void SetData(CSVTrainingBookInfo.Item kItem, EOperationType eType)
	{
		this.m_kFxUpgrade.SetActive(false);
		// A null item hides both sub-panels but leaves this object's own active state unchanged.
		if (kItem == null)
		{
			this.m_kPanelUpgrade.SetActive(false);
			this.m_kPanelDescompose.SetActive(false);
			return;
		}
		if (eType == EOperationType.EOT_Upgrade)
		{
			this.m_kCurItem = kItem;
			this.m_kLabCurName.text = this.m_kCurItem.strName;
			this.m_kLabCurWuli.text = " + " + this.m_kCurItem.nWuli;
			this.m_kLabCurZhili.text = " + " + this.m_kCurItem.nZhili;
			this.m_kLabCurBingli.text = " + " + this.m_kCurItem.nBing;
			this.m_kLabCurDesc.text = this.m_kCurItem.strDesc;
			// The icon is created once, under m_kObjCur, and reused on later calls; only its
			// resource data is replaced.
			if (this.m_kCurIcon == null)
			{
				this.m_kCurIcon = SYSInfoSystem.Instance().GetResIcon();
				this.m_kCurIcon.transform.parent = this.m_kObjCur.transform;
				this.m_kCurIcon.transform.localPosition = new Vector3(130f, 163f, -5f);
				this.m_kCurIcon.transform.localScale = new Vector3(1f, 1f, 1f);
			}
			this.m_kCurIcon.gameObject.SetActive(false);
			this.m_kCurIcon.SetResData(SYSInfoSystem.Instance().SetNewResData(ERewardType.RT_TrainingBook, this.m_kCurItem.id, 1, 0));
			this.m_kObjCur.SetActive(true);
			this.m_kObjNotice.SetActive(true);
			this.m_kPanelUpgrade.gameObject.SetActive(true);
			this.m_kPanelDescompose.gameObject.SetActive(false);
			base.gameObject.SetActive(true);
			// When no material book is returned, the need block is hidden and the notice object
			// stays visible.
			this.m_kNeedItem = Singleton<SysTrainingWarrior>.Instance().GetMeterialBookCSVItem(this.m_kCurItem);
			if (this.m_kNeedItem == null)
			{
				this.m_kObjNeed.SetActive(false);
				return;
			}
			this.m_kLabNeedWuli.text = " + " + this.m_kNeedItem.nWuli;
			this.m_kLabNeedZhili.text = " + " + this.m_kNeedItem.nZhili;
			this.m_kLabNeedBingli.text = " + " + this.m_kNeedItem.nBing;
			this.m_nCurCount = Singleton<SysTrainingWarrior>.Instance().GetBookCount(this.m_kNeedItem.id);
			// The quantity starts at 1 when at least one is owned, so a fresh panel already holds
			// a valid amount.
			if (this.m_nCurCount > 0)
			{
				this.m_nCount = 1;
			}
			else
			{
				this.m_nCount = 0;
			}
			string str;
			// When the owned count is below the requirement, it is wrapped in NGUI inline colour
			// markup. For example, owning 2 of 5 needed shows the 2 tinted.
			if (this.m_nCurCount < this.m_kCurItem.nNeedCount)
			{
				str = "[f64848]" + this.m_nCurCount + "[-]";
			}
			else
			{
				str = this.m_nCurCount.ToString();
			}
			this.m_kLabNeedCount.text = string.Format(ConstString.UI_TrainingText01, this.m_kNeedItem.strName, str, this.m_kCurItem.nNeedCount);
			if (this.m_kNeedIcon == null)
			{
				this.m_kNeedIcon = SYSInfoSystem.Instance().GetResIcon();
				this.m_kNeedIcon.transform.parent = this.m_kObjNeed.transform;
				this.m_kNeedIcon.transform.localPosition = new Vector3(130f, -92f, -5f);
				this.m_kNeedIcon.transform.localScale = new Vector3(1f, 1f, 1f);
			}
			this.m_kNeedIcon.gameObject.SetActive(false);
			this.m_kNeedIcon.SetResData(SYSInfoSystem.Instance().SetNewResData(ERewardType.RT_TrainingBook, this.m_kNeedItem.id, 1, 0));
			this.m_kObjNeed.gameObject.SetActive(true);
			// m_kObjNeed was just activated, so this hides the notice whenever a material exists.
			this.m_kObjNotice.SetActive(!this.m_kObjNeed.activeSelf);
			base.gameObject.SetActive(true);
		}
		else
		{
			this.m_kDesItem = kItem;
			this.m_nCurCount = Singleton<SysTrainingWarrior>.Instance().GetBookCount(this.m_kDesItem.id);
			if (this.m_nCurCount > 0)
			{
				this.m_nCount = 1;
			}
			else
			{
				this.m_nCount = 0;
			}
			this.m_kLabDescName.text = kItem.strName;
			this.m_kLabDescWuli.text = " + " + kItem.nWuli;
			this.m_kLabDescZhili.text = " + " + kItem.nZhili;
			this.m_kLabDescBingli.text = " + " + kItem.nBing;
			if (this.m_kDesResIcon == null)
			{
				this.m_kDesResIcon = SYSInfoSystem.Instance().GetResIcon();
				this.m_kDesResIcon.transform.parent = this.m_kPanelDescompose.transform;
				this.m_kDesResIcon.transform.localPosition = new Vector3(130f, 163f, -5f);
				this.m_kDesResIcon.transform.localScale = new Vector3(1f, 1f, 1f);
			}
			this.m_kDesResIcon.gameObject.SetActive(false);
			this.m_kDesResIcon.SetResData(SYSInfoSystem.Instance().SetNewResData(ERewardType.RT_TrainingBook, this.m_kDesItem.id, 1, 0));
			int bookCount = Singleton<SysTrainingWarrior>.Instance().GetBookCount(this.m_kDesItem.id);
			this.m_kLabDescCount.text = ConstString.SmritiReelDesc + " " + bookCount;
			// Shows the reward for the starting quantity of 1 (or 0).
			this.RefreshCardSoul();
			this.m_kPanelUpgrade.gameObject.SetActive(false);
			this.m_kPanelDescompose.gameObject.SetActive(true);
			base.gameObject.SetActive(true);
		}
	}
	private void OnAdd(GameObject kGo)
	{
		if (kGo == this.m_kBtnAdd)
		{
			this.CheckLevel(1);
		}
		else if (kGo == this.m_kBtnDel)
		{
			this.CheckLevel(-1);
		}
	}
	private void OnAddQuick(GameObject kGo, bool bPress)
	{
		if (!bPress)
		{
			this.nLongPress = 0;
		}
		else if (kGo == this.m_kBtnAdd)
		{
			this.nLongPress = 1;
		}
		else
		{
			this.nLongPress = -1;
		}
	}
	/// <summary>
	/// Adds nLevel and clamps the result to the range from 1 to m_nCurCount, then recomputes the
	/// reward. For example, with 5 owned and m_nCount at 4, +1 gives 5, and a further +1 stays at
	/// 5. From 1, -1 gives 0, which is below 1, so it stays at 1.
	/// </summary>
	private void CheckLevel(int nLevel)
	{
		if (this.m_nCount + nLevel < 1)
		{
			this.m_nCount = 1;
			this.RefreshCardSoul();
			return;
		}
		if (this.m_nCount + nLevel >= this.m_nCurCount)
		{
			this.m_nCount = this.m_nCurCount;
			this.RefreshCardSoul();
			return;
		}
		this.m_nCount += nLevel;
		this.RefreshCardSoul();
	}
	private void RefreshCardSoul()
	{
		// In upgrade mode no breakdown item may have been set yet, so nothing is written.
		if (this.m_kDesItem == null)
		{
			return;
		}
		// Reward is the per-book card soul times the chosen quantity, for example 15 × 3 = 45.
		this.m_kLabDescGetCardSoul.text = (this.m_kDesItem.nDestroyCardSoul * this.m_nCount).ToString();
	}
	private void OnConfirm(GameObject kGo)
	{
		if (kGo == this.m_kBtnUpgradeConfirm)
		{
			int nNeedCount = this.m_kNeedItem.nNeedCount;
			// The owned count is read fresh here rather than taken from m_nCurCount. A shortfall
			// shows a notice and sends no request.
			int bookCount = Singleton<SysTrainingWarrior>.Instance().GetBookCount(this.m_kNeedItem.id);
			if (nNeedCount > bookCount)
			{
				SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_TrainingText09);
				return;
			}
			Singleton<SysTrainingWarrior>.Instance().OnReqUpgradeBook(this.m_kNeedItem);
		}
		else if (kGo == this.m_kBtnDescomposeConfirm)
		{
			// A breakdown needs at least one book selected; otherwise the same notice is shown.
			if (this.m_nCount < 1)
			{
				SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_TrainingText09);
				return;
			}
			GameObject gameObject = Singleton<UIManager>.Instance().ShowConfirmAskUI(ConstString.UI_TrainingBook_Notice01);
			// The handlers are attached to the dialog instance just returned, so the request is
			// sent only after the player confirms.
			gameObject.GetComponent<UIMessageBoxConfirm>().m_eventOnConfirm += new UIMessageBoxConfirm.OnConfirm(this.OnDecomposeConfirm);
			gameObject.GetComponent<UIMessageBoxConfirm>().m_eventOnCancel += new UIMessageBoxConfirm.OnCancel(this.OnCloseAskUI);
		}
	}
	private void OnShowGetBookUI()
	{
		Singleton<UIManager>.Instance().CloseUI(FULLSCREENUI.UI_Card_Operation);
		this.m_kBookListPanel.OnClose(null);
		Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_TrainingBookStore, 1000, 0);
	}
	private void OnCloseAskUI()
	{
		Singleton<UIManager>.Instance().OnCloseConfirmAskUI();
	}
	private void OnDecomposeConfirm()
	{
		// Sends the book together with m_nCount as it stands when the dialog is confirmed.
		Singleton<SysTrainingWarrior>.Instance().OnReqDescomposeBook(this.m_kDesItem, this.m_nCount);
	}
}
