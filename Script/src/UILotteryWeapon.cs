/*
 * Shows the result of a magic-weapon lottery draw. SetData plays the draw sound, sends the
 * CS_MWEAPON_LOTTERY request and sets a lotterying flag. While that flag is set, Update polls the
 * shop system until it holds a weapon list, then copies the results and lays them out. A single
 * weapon goes into one large icon. Otherwise weapons fill the ten slots first and resource rewards
 * fill the slots after them. Pressing an icon shows a tip for the item in that slot.
 */
using UnityEngine;
using System.Collections.Generic;
using sanguoprotocol;


public class UILotteryWeapon : MonoBehaviour
{
	private	const	int						max_weapons = 10;
    public GameObject m_kBtnOK;
    public ShowSelfAfterTime m_kBtnOkController;
	public GameObject						m_kFx;
	public GameObject						m_kTip;
	public GameObject m_kBtnOneWeaponIcon;
	public GameObject[] m_kBtnTenWeaponsIcon;
    private UIMagicWeapon					m_kOneMagicWeaponIcon;
	private UIMagicWeapon[]					m_kTenMagicWeaponsIcon = new UIMagicWeapon[max_weapons];
 	private UIResIcon[]						m_kTenUIResIcon = new UIResIcon[max_weapons];

	public	float							m_kTipVOffset = 50;
	public	float							m_kTipHOffset = 150;

	private List<MagicWeapon>				m_lWeapons = new List<MagicWeapon>();
	private List<ResData>					m_lResDatas = new List<ResData>();
	private	int								m_assetsDirtyFlag;
	private int								m_nLotType;
	private bool							m_bLotterying;

	private	const	string					m_audioLotteryOne = "UIAudio/MWSingle";
	private const string					m_audioLotteryTen = "UIAudio/MWMultiple";
	
    void Awake()
    {
    }

	void Start()
	{
        UIEventListener.Get(m_kBtnOK).onClick += OnShowOKClick;
		InitWeapons();
		AudioPlayer.Instance().Stop(AUDIO_TYPE.AT_SCENE_BGM);
	}

	/// <summary>
	/// Each of the ten slots gets both a weapon icon and a resource icon as children, and layout
	/// later chooses which one to show. Setup stops at the first slot whose weapon prefab fails to
	/// load.
	/// </summary>
	void InitWeapons()
	{
		UIEventListener.Get(m_kBtnOneWeaponIcon).onPress += OnPress;
		m_kBtnOneWeaponIcon.SetActive(false);
		GameObject go1 = ResourceMgr.LoadResources("UI/UIWeaponIconPrefab");
		if (null == go1)
		{
			return;
		}
		UIManager.AddChild(m_kBtnOneWeaponIcon, go1);
		m_kOneMagicWeaponIcon = go1.GetComponent<UIMagicWeapon>();
		go1.SetActive(true);
		
		for(int i = 0; i < max_weapons; i++)
        {
			UIEventListener.Get(m_kBtnTenWeaponsIcon[i]).onPress += OnPress;
			m_kBtnTenWeaponsIcon[i].SetActive(false);
            go1 = ResourceMgr.LoadResources("UI/UIWeaponIconPrefab");
			if (null == go1)
			{
				return;
			}
			go1.SetActive(true);
			UIManager.AddChild(m_kBtnTenWeaponsIcon[i], go1);
			m_kTenMagicWeaponsIcon[i] = go1.GetComponent<UIMagicWeapon>();
			go1 = ResourceMgr.LoadResources("UI/UIResIcon_Prefab");
			UIManager.AddChild(m_kBtnTenWeaponsIcon[i], go1);
			m_kTenUIResIcon[i] = go1.GetComponent<UIResIcon>();
        }
	}

	void OnDestroy()
	{
		// Brings back the scene music that Start stopped.
		AudioPlayer.Instance().Resume(AUDIO_TYPE.AT_SCENE_BGM);
	}
	
    // Update is called once per frame
    void Update()
    {
		if (m_bLotterying)
		{
			RefreshResult();
		}
    }

    void ActiveTop()
    {
		m_kFx.SetActive(false);
        m_kBtnOK.SetActive(false);
    }

    void DeactiveTop()
    {
		m_kFx.SetActive(false);
        m_kBtnOK.SetActive(false);
    }

    void OnShowOKClick(GameObject go)
    {
		PlayerData.Instance().IncreaseDirtyFlag(DataTypeIndex.DTI_CardShopRefreshFlag);
        Singleton<UIManager>.Instance().CloseUI(FULLSCREENUI.UI_LotteryWeapon);
    }

	void RefreshResult()
	{
		List<MagicWeapon> _lWeapons = Singleton<SYSShopSystem>.Instance().GetWeaponList();
		List<ResData> _lResDatas = Singleton<SYSShopSystem>.Instance().GetResDataList();
		// The shop system's list stays empty until the server reply arrives, so an empty list just
		// means polling again next frame.
		if (_lWeapons.Count > 0)
		{
			m_lWeapons.Clear();
			m_lWeapons.AddRange(_lWeapons);
			m_lResDatas.Clear();
			m_lResDatas.AddRange(_lResDatas);
			SetWeaponsAndResDatas(m_lWeapons, m_lResDatas);
			// The shop lists are cleared after copying, so a later draw never picks up these
			// results.
			Singleton<SYSShopSystem>.Instance().ClearWeaponListAndResDataList();
			m_bLotterying = false;
		}
	}

	private void SetWeaponsAndResDatas(List<MagicWeapon> weaponsID, List<ResData> resDatas)
	{
		if (weaponsID.Count == 1)
		{
			m_kOneMagicWeaponIcon.SetWeapon(weaponsID[0]);
			m_kBtnOneWeaponIcon.SetActive(true);
			for (int i = 0; i < max_weapons; i++)
			{
				m_kBtnTenWeaponsIcon[i].SetActive(false);
			}
		}
		else
		{
			// Weapons take slots 0 to n-1 and resources the slots right after. For example, 7
			// weapons and 3 resources put the resources in slots 7, 8 and 9. The combined count
			// has to fit within max_weapons.
			for (int i = 0; i < weaponsID.Count; i++)
			{
				m_kTenMagicWeaponsIcon[i].SetWeapon(weaponsID[i]);
				m_kBtnTenWeaponsIcon[i].SetActive(true);
				m_kTenUIResIcon[i].gameObject.SetActive(false);
				m_kTenMagicWeaponsIcon[i].gameObject.SetActive(true);
			}
            
			int delta = weaponsID.Count;
			for (int i = 0; i < resDatas.Count; i++)
			{
                m_kTenUIResIcon[i+delta].SetResData(resDatas[i]);
				m_kBtnTenWeaponsIcon[i+delta].SetActive(true);
				m_kTenUIResIcon[i+delta].gameObject.SetActive(true);
				m_kTenMagicWeaponsIcon[i+delta].gameObject.SetActive(false);
			}
			m_kBtnOneWeaponIcon.SetActive(false);
		}
	}

    public void SetData(int nType, int nFlag)
	{
		// Requests are ignored while a draw is waiting for its result.
		if (m_bLotterying)
		{
			return;
		}
		string audioName = string.Empty;
		switch (nType)
		{
			// A type other than 1 or 2 leaves the audio name empty.
			case 1:	// 一次
			{
				audioName = m_audioLotteryOne;
			}
			break;
			case 2: // 十次
			{
				audioName = m_audioLotteryTen;
			}
			break;
		}
		AudioPlayer.Instance().Play(AUDIO_TYPE.AT_Use_Once, audioName, false);
		ActiveTop();
		m_bLotterying = true;
		GameEvent ge=new GameEvent();
		ge.intparam = new List<int>();
		ge.intparam.Add(nType);//type == 1 : 单次抽奖，== 2 : 10次抽奖
		ge.intparam.Add(nFlag);
		Game.Instance().GetNetMsgSender().Send(ge,ProtocolType.CS_MWEAPON_LOTTERY);
		// Covers the screen while waiting for the reply to this protocol message.
		SYSMsgWaitSystem.Instance().DisableScreenWaitForMsg((int)ProtocolType.CS_MWEAPON_LOTTERY, 0.5f, 10.0f);
	}

	void OnPress(GameObject go, bool flag)
	{
		// Releasing the press removes the tip. Pressing again creates and positions a new one.
		if (!flag && m_kTip != null)
		{
			Destroy(m_kTip);
			return;
		}
		if (m_kTip == null)
		{
			m_kTip = Singleton<UIManager>.Instance().ShowTip();

			SetTipPos(go);
		}
		UITip tip = m_kTip.GetComponent<UITip>();
		if (tip == null)
		{
			return;
		}
		int index = 0;
		if (go == m_kBtnOneWeaponIcon)
		{
			index = 0;
            MagicWeapon kWeapon = m_lWeapons[index];
            tip.SetWeapon(kWeapon);
			return ;
		}
        else
        {
            for (int i = 0; i < m_kBtnTenWeaponsIcon.Length; ++i)
		    {
			    if (go == m_kBtnTenWeaponsIcon[i])
			    {
				    // If the pressed object matches no slot, index stays 0.
				    index = i;
				    break;
			    }
		    }
		    // The slot's active icon tells weapon from resource. A resource slot's list index is
		    // the slot minus the weapon count, so slot 8 with 7 weapons reads m_lResDatas[1].
		    if (m_kTenMagicWeaponsIcon[index].gameObject.activeSelf)
            {
                MagicWeapon kWeapon = m_lWeapons[index];
                tip.SetWeapon(kWeapon);
            }
            else
            {
                ResData resData = m_lResDatas[index-m_lWeapons.Count];
                tip.SetCommonTip(resData);
            }
        }
	}
	private void SetTipPos(GameObject kGo)
	{
		// Tips for slots 0, 2, 4, 5, 8 and 9 sit to the left of the icon, while all other slots
		// put them to the right.
		if (kGo == m_kBtnTenWeaponsIcon[0] || kGo == m_kBtnTenWeaponsIcon[2] || 
			kGo == m_kBtnTenWeaponsIcon[4] || kGo == m_kBtnTenWeaponsIcon[8] || 
			kGo == m_kBtnTenWeaponsIcon[9] ||kGo == m_kBtnTenWeaponsIcon[5])
		{
			m_kTip.gameObject.transform.localPosition = new Vector3(-0.55f,-0.25f,-2);
		}
		else if (kGo == m_kBtnOneWeaponIcon)
		{
			m_kTip.gameObject.transform.localPosition = new Vector3(-0.6f,-0.25f,-2);
		}
		else
		{
			m_kTip.gameObject.transform.localPosition = new Vector3(0.4f,-0.25f,-2);
		}
	}
}
