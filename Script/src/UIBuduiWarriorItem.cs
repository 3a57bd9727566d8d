/*
 * Renders one entry of the troop list. For a given troop index it shows the commander's name,
 * level and portrait, or the empty background when that troop has no commander card. Update calls
 * refreshUI whenever the card or troop dirty counter changes. Both counters start at -1, so the
 * first frame refreshes. SetTroopIndex has to be called before that first Update, because
 * refreshUI reads the troop at that index.
 */
using UnityEngine;
using sanguoprotocol;
/// <summary>
/// 编队武将列表项
/// </summary>
public class UIBuduiWarriorItem : MonoBehaviour {

	public GameObject m_kHasObj;		//上阵武将背景
	public GameObject m_kNotObj;		//未上阵武将背景
	public GameObject m_kPortraitBack;	//新增武将背景
	public UILabel    m_lblWarriorName; //武将名字
	private int m_nTroopIndex;			//队伍编号

	/// <summary>
	/// Created lazily on the first refresh that finds a commander, then reused. It is parented
	/// under m_kHasObj so that it hides along with that object.
	/// </summary>
	private UIPortraitByGuid m_kPortrait;
	//------------------------------------------------------------------------------------------


	int m_nCardDirtyflag = -1;                                                          //卡牌脏标
	int m_nTroopDirtyflag = -1;                                                         //编队脏标
	public void SetTroopIndex(int nTroopIndex)
	{
		m_nTroopIndex = nTroopIndex;
	}

	//初始化
	void Start () {
	}

	//刷新
	void Update () {
		// The two counters are checked separately, so a frame in which both change refreshes
		// twice.
		if(m_nCardDirtyflag != Singleton<SYSCardSystem>.Instance().GetDirtyFlag())
		{
			refreshUI();
			m_nCardDirtyflag = Singleton<SYSCardSystem>.Instance().GetDirtyFlag();
		}
		if(m_nTroopDirtyflag!=PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_Troops))
		{
			refreshUI();
			m_nTroopDirtyflag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_Troops);
		}
		
	}

    //刷新界面
    private void refreshUI()
	{
		SCDataTroops dataTroops = PlayerData.Instance().GetDataObject<SCDataTroops>(DataTypeIndex.DTI_Troops);
		//武将卡牌GUID
		int nCardGuid = dataTroops.troops[m_nTroopIndex].commandercardguid;

		//武将卡牌ID,不同Tag获取策划配置信息
		Card ProperCard = Singleton<SYSCardSystem>.Instance().FindOneCard(nCardGuid);
		//Null判定
		if(ProperCard == null) {
			// Active states are set only when they differ, which avoids redundant SetActive calls
			// every refresh.
			if(m_kHasObj.activeSelf) {
				m_kHasObj.SetActive(false);
			}
			if(!m_kNotObj.activeSelf) {
				m_kNotObj.SetActive(true);
			}
			return;
		}

		if(!m_kHasObj.activeSelf) {
			m_kHasObj.SetActive(true);
		}
		if(m_kNotObj.activeSelf) {
			m_kNotObj.SetActive(false);
		}

		//名字
		string strName = ProperCard.Name()+"\nLv."+ProperCard.GetLevel();
		m_lblWarriorName.text = strName;

		//头像
		if(m_kPortrait == null)
		{
			m_kPortrait = UICardFactory.GetUIPortraitByGuid();
			UIManager.AddChild( m_kHasObj, m_kPortrait.gameObject);
			m_kPortrait.gameObject.transform.localPosition = new Vector3 (-117.5f, 0.0f, -1.0f);
			m_kPortrait.gameObject.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
			m_kPortrait.gameObject.GetComponent<UIPortrait>().SetKilled(true);
			m_kPortrait.gameObject.SetActive(true);
		}
		//set数据
		m_kPortrait.SetGuid(nCardGuid);
		
	}
}
