/*
 * Runs one challenge track button in the level panel. SetLevelItem reads the track's current level
 * from SYSChallengeSystem and looks up its 15 level ids in CSVChallenge. It then shows the level
 * number or boss mark, the name and the military order cost, or a finished state. A click checks
 * progress, military order and challenge count. ShowRepeatUI then builds a LevelInfo with cost,
 * condition and rewards and hands it to a level info UI that is created once and reused. After the
 * first SetLevelItem, Update polls the track's level and reopens that UI when it changes to a
 * playable one.
 */
using UnityEngine;
using ProtoBuf;
using System.Collections.Generic;

public class UIChallengeLevelItem : MonoBehaviour {

    public UILabel m_labLevelName;
    public UILabel m_labLevelCount;
    public UILabel m_labNeedOrder;
    public GameObject m_kFXBoss;

    public int m_nCurLevelID;
    int m_nNeedOrder;
    public int m_nChallengeIndex;
    public int m_nLevelTypeIndex;

    /// <summary>
    /// Created by the first ShowRepeatUI call and reused by later ones.
    /// </summary>
    UILevelInfo kUILevelInfo;
    List<int> m_kListLevelID=new List<int>();
    /// <summary>
    /// Holds -1 until the first SetLevelItem call. After that it holds the last level seen by that
    /// call or by Update.
    /// </summary>
    int nIndex = -1;
	
    // Use this for initialization
    void Start()
    {
        // Plain assignment replaces any click handler already on this object.
        UIEventListener.Get(gameObject).onClick = OnFight; 
    }

	
	// Update is called once per frame
	void Update () 
    {
        // Polling starts only once SetLevelItem has set nIndex, and each change of level fires at
        // most once.
        if ((nIndex != -1) && 
            (nIndex != Singleton<SYSChallengeSystem>.Instance().GetChallengeLevel(m_nChallengeIndex)))
        {
            nIndex = Singleton<SYSChallengeSystem>.Instance().GetChallengeLevel(m_nChallengeIndex);
            // Levels outside 1-15 update nIndex without opening the UI.
            if (nIndex >= 1 && nIndex <= 15)
            {
                ShowRepeatUI();
            }
        }
	}

    public void SetLevelItem(int nLevelIndex,string strName,int nType)
    {
        m_nChallengeIndex=nLevelIndex;
        m_nLevelTypeIndex=nType;

        int levelId=Singleton<SYSChallengeSystem>.Instance().GetChallengeLevel(m_nChallengeIndex);

        // Only the first call seeds nIndex; later calls leave change detection to Update.
        if (nIndex == -1)
        {
            nIndex = levelId;
        }
        
        CSVChallenge.Item kLevel=CSVChallenge.Instance().GetItem(m_nChallengeIndex);
        if (kLevel == null)
            return;
        // Level ids are stored 0-based: progress 1 uses nLevelIndex1 at index 0, and progress 15
        // uses index 14.
        m_kListLevelID.Clear();
        m_kListLevelID.Add(kLevel.nLevelIndex1);
        m_kListLevelID.Add(kLevel.nLevelIndex2);
        m_kListLevelID.Add(kLevel.nLevelIndex3);
        m_kListLevelID.Add(kLevel.nLevelIndex4);
        m_kListLevelID.Add(kLevel.nLevelIndex5);
        m_kListLevelID.Add(kLevel.nLevelIndex6);
        m_kListLevelID.Add(kLevel.nLevelIndex7);
        m_kListLevelID.Add(kLevel.nLevelIndex8);
        m_kListLevelID.Add(kLevel.nLevelIndex9);
        m_kListLevelID.Add(kLevel.nLevelIndex10);
        m_kListLevelID.Add(kLevel.nLevelIndex11);
        m_kListLevelID.Add(kLevel.nLevelIndex12);
        m_kListLevelID.Add(kLevel.nLevelIndex13);
        m_kListLevelID.Add(kLevel.nLevelIndex14);
        m_kListLevelID.Add(kLevel.nLevelIndex15);
        
		//--当前关--//
        if(levelId >= 1 && levelId <= 15)
        {
            // Every fifth level is a boss: 5, 10 and 15 show the boss text and effect, while 7
            // shows Lv. 7.
            if (levelId % 5 == 0)
            {
                m_kFXBoss.SetActive(true);
                m_labLevelCount.text = ConstString.UI_Challenge_Boss;
            }
            else 
            {
                m_kFXBoss.SetActive(false);
                m_labLevelCount.text = "Lv. " + levelId;
               
            }


            m_labLevelName.text = strName;
            CSVLevel.Item kCSVLevel = CSVLevel.Instance().GetItem(m_kListLevelID[levelId - 1]);
            if (kCSVLevel == null)
                return;
            m_nCurLevelID = kCSVLevel.id;
            m_nNeedOrder = kCSVLevel.nNeedMilitaryOrder;
            m_labNeedOrder.text = "x " + m_nNeedOrder.ToString();
        }
        else//--当前都过了--//
        {
            m_labLevelCount.text = ConstString.UI_Challenge_Finish;
            m_labLevelName.text = strName;
            m_nNeedOrder = 0;
            m_labNeedOrder.text = "x " + m_nNeedOrder.ToString();
            m_kFXBoss.SetActive(false);
            // -1 marks the track as finished for OnFight.
            m_nCurLevelID = -1;
        }
    }

    void OnFight(GameObject kGo)
    {
        // Checks run in order: finished, military order, then challenge count. The first one that
        // fails shows its notice and stops.
        if(m_nCurLevelID < 0)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_Challenge_YouFinished);
            return ;
        }

        if (SYSInfoSystem.Instance().GetMilitaryOrder() < m_nNeedOrder)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.MilitaryOrdersNotEnough);
            return;
        }

        //--挑战次数不够--//
        if (Singleton<SYSChallengeSystem>.Instance().GetChallengeCount() < 1)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.ChallengeCountOut);
            return;
        }
        //--显示挑战界面--//
        ShowRepeatUI();
    }

    void ShowRepeatUI()
    {
        LevelInfo kLevelInfo = new LevelInfo();
        //--关卡编号--//
        kLevelInfo.m_nLevelId = m_nCurLevelID;
        //--关卡名字--//
        string strName = string.Empty;
        // The title uses live progress from SYSChallengeSystem, not the value cached in nIndex;
        // for example, level 10 gets the boss suffix.
        int nLevelCount = Singleton<SYSChallengeSystem>.Instance().GetChallengeLevel(m_nChallengeIndex);
        string strLevelCount = string.Format(ConstString.UI_Challenge_LevelCount, nLevelCount);
        strName = strLevelCount;
        if(nLevelCount % 5 == 0)
        {
            strName = strName + "[EE5F00](" + ConstString.UI_Challenge_Boss + ")[-]";
        }
        kLevelInfo.m_strLevelName = strName;
        //--掉落描述--//
        kLevelInfo.m_strDropDesc =ConstString.UI_Challenge_LevelDropItem;
        kLevelInfo.m_strLevelDesc = Singleton<SYSChallengeSystem>.Instance().GetLevelNotice(m_nLevelTypeIndex);

        CSVLevel.Item kLevel = CSVLevel.Instance().GetItem(m_nCurLevelID);
        // Without a level row, nothing is shown.
        if (kLevel == null)
            return;

        RepeatConsumeInfo kRepeatConsumeInfo = new RepeatConsumeInfo();
        // One consume entry and one condition entry are sent. The condition carries this track's
        // challenge index and slot.
        kRepeatConsumeInfo.m_nConsumeTypeParam1 = 21;
        kRepeatConsumeInfo.m_nConsumeNum = 1;
        kLevelInfo.m_kListConsumeInfo.Add(kRepeatConsumeInfo);

        RepeatConditionInfo kRepeatConditionInfo = new RepeatConditionInfo();
        kRepeatConditionInfo.m_nRepeatTypeParam1 = 3;
        kRepeatConditionInfo.m_nRepeatTypeParam2 = m_nChallengeIndex;
        kRepeatConditionInfo.m_nRepeatTypeParam3 = m_nLevelTypeIndex;
        kLevelInfo.m_kListConditionInfo.Add(kRepeatConditionInfo);

        //--额外奖励--//
        ERewardType eType=(ERewardType)kLevel.nExtraType;
        int nCount=kLevel.nExtraNum;
        ResData kData = new ResData();
        kData.eType=eType;
        kData.nCount = nCount;
        kLevelInfo.m_kListRewardItem.Add(kData);
        //--根据挑战的章节产生碎片-//
        CSVChallenge.Item kChallenge=CSVChallenge.Instance().GetItem(m_nChallengeIndex);
        if (kChallenge == null)
            return;
        int nSoulType = 30;
        int nSoulNum = kLevel.nItemNum;
        ResData kSoulData = new ResData();
        kSoulData.eType = (ERewardType)nSoulType;
        kSoulData.kParam = new List<int>();
        kSoulData.kParam.Add(m_nChallengeIndex);
        kSoulData.resIconData = new ResIconData();
        kSoulData.nCount = nSoulNum;

        kLevelInfo.m_kListRewardItem.Add(kSoulData);

        List<LevelInfo> kList = new List<LevelInfo>();
        kList.Add(kLevelInfo);

        
        
        // Only the first call opens the UI and places it at z -1; later calls just send new data.
        if (kUILevelInfo == null)
        {
            GameObject kUI = Singleton<UIManager>.Instance().ShowLevelInfoUI();
            if (kUI == null)
                return;
            kUI.transform.localPosition = new Vector3(0f, 0f, -1f);
            kUILevelInfo = kUI.GetComponent<UILevelInfo>();
        }

        kUILevelInfo.SetData(kList, EBattleType.EBT_Challenge, 0, 0);
    }
}
