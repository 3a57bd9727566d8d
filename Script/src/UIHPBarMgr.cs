/*
 * Builds and drives one HP bar widget per warrior on the battlefield, keyed by each warrior's
 * global index. Awake clones the m_kItem template under a red, red-teammate or blue panel for
 * every warrior except area equipment, then fits the panels to the screen. AddWarrior adds more
 * bars later in the same way. The remaining methods look bars up in m_kUIItems and forward show,
 * hide, in-use, skill-target and effect calls to them.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIHPBarMgr : MonoBehaviour {
    public GameObject               m_kItem;
    public GameObject               m_kPanelRed;
    public GameObject               m_kPaneRedTeammates;
    public GameObject               m_kPanelBlue;

    /// <summary>
    /// Maps a warrior's global index to its bar. Dictionary.Add throws on a repeated index, so each
    /// warrior can have only one bar.
    /// </summary>
    private Dictionary<int, UIHPBarItem> m_kUIItems = new Dictionary<int, UIHPBarItem>();

    //  how much to scale the panel to make the clone the same size as the prefab 
    private float m_fScale = 1.0f;

    // Use this for initialization
    void Awake () {
        // cloneItems must run first so that the final loop in setPanelScale rescales the bars it
        // has just created.
        cloneItems();
        setPanelScale();
    }

    void setPanelScale()
    {
        float fWidth = Screen.width;
        float fHeight = Screen.height;
        // The scale is the smaller of the width and height ratios to 960x640. For example,
        // 1920x1080 gives 2.0 and 1.6875, so m_fScale becomes 1.6875.
        if(fWidth / 960.0f < fHeight / 640.0f)
        {
            m_fScale = fWidth / 960.0f;
        }
        else
        {
            m_fScale = fHeight / 640.0f;
        }
        // Each panel shrinks by the inverse scale while each bar grows by m_fScale, so 1/s times s
        // leaves a bar at scale 1 in x and y relative to the panels' parent.
        m_kPanelRed.transform.localScale = new Vector3(1f / m_fScale, 1f / m_fScale, 1f);
        m_kPaneRedTeammates.transform.localScale = new Vector3(1f / m_fScale, 1f / m_fScale, 1f);
        m_kPanelBlue.transform.localScale = new Vector3(1f / m_fScale, 1f / m_fScale, 1f);

        // Overwrites the template scale that cloneItems copied onto each bar.
        foreach(var item in m_kUIItems.Values)
            item.gameObject.transform.localScale = new Vector3(m_fScale, m_fScale, 1.0f);

    }
    void cloneItems()
    {
        //创建血条
        int n = 0;
        foreach (Warrior pkWarrior 
            in Game.Instance().GetBattlefield().GetWarriors().GetMilitary(ESide.SIDE_Red).m_Warriors.Values)
        {
            //  环境装备不创建血条
            if(Singleton<SYSBattleSystem>.Instance().IsAreaEquipment(pkWarrior))
                continue;

            // In a team-battle type, red warriors whose controller differs from the local player's
            // team position go to the teammates panel, which ShowTeammatesHP can hide as a whole.
            GameObject kParent = m_kPanelRed;
            // 如果是车轮战玩家的队友，则显示在蓝色的客户端的位置
            if(Singleton<SYSBattleSystem>.Instance().IsTeamBattleType(-1) 
                && pkWarrior.GetData().m_nController != Singleton<SYSBuzhen>.Instance().GetGeneralTeamMyPos())
                kParent = m_kPaneRedTeammates;
            GameObject kObj = NGUITools.AddChild(kParent, m_kItem);
            kObj.transform.localScale = m_kItem.transform.localScale;
            UIHPBarItem kUI = kObj.GetComponent(typeof(UIHPBarItem)) as UIHPBarItem;
            kUI.SetGlobalIndex(pkWarrior.GetGlobalIndex());         
            m_kUIItems.Add(pkWarrior.GetGlobalIndex(), kUI);
            kObj.SetActive(true);
            ++n;
        }
        foreach (Warrior pkWarrior 
            in Game.Instance().GetBattlefield().GetWarriors().GetMilitary(ESide.SIDE_Blue).m_Warriors.Values)
        {
            //  环境装备不创建血条
            if(Singleton<SYSBattleSystem>.Instance().IsAreaEquipment(pkWarrior))
                continue;

            // Blue warriors always go to the blue panel, with no teammate split.
            GameObject kObj = NGUITools.AddChild(m_kPanelBlue, m_kItem);
            kObj.transform.localScale = m_kItem.transform.localScale;
            UIHPBarItem kUI = kObj.GetComponent(typeof(UIHPBarItem)) as UIHPBarItem;
            kUI.SetGlobalIndex(pkWarrior.GetGlobalIndex());         
            m_kUIItems.Add(pkWarrior.GetGlobalIndex(), kUI);
            kObj.SetActive(true);
            ++n;
        }
        // The template is hidden only after all cloning is done, and it remains the source for
        // AddWarrior. Clones taken from the now inactive template start inactive, which is why
        // AddWarrior activates its bar.
        m_kItem.SetActive(false);
    }

    public void HideAll()
    {
        foreach (var item in m_kUIItems.Values)
        {
            item.LogicHide();
        }
    }

    public void OnDestroy()
    {
        // Destroys every bar, then this component's own GameObject.
        foreach (var item in m_kUIItems.Values)
        {
            Destroy(item.gameObject);
        }
        Destroy(gameObject);
    }

    public void Show(int nGID, bool bShow)
    {
        // Unknown indexes are silently ignored, as in SetInUse and PlayFx.
        if(m_kUIItems.ContainsKey(nGID))
        {
            if(bShow)
                m_kUIItems[nGID].LogicShow();
            else
                m_kUIItems[nGID].LogicHide();
        }
    }

    public void ShowAll()
    {
        foreach(var item in m_kUIItems.Values)
        {
            item.LogicShow();
        }
    }

    public void SetInUse(int nIndex, bool bInUse)
    {
        if(m_kUIItems.ContainsKey(nIndex))
        {
            m_kUIItems[nIndex].SetInUse(bInUse);
        }
    }

    public void ClearSkillTargetFlag()
    {
        foreach(var stCur in m_kUIItems.Values)
        {
            stCur.ShowSkillTargetFlag(false, UIHPBarItem.COLOR.RED);
        }
    }

    public void ShowSkillTagetFlag(ESide side, int nIndex, bool bShow, UIHPBarItem.COLOR eClr)
    {
        // Unlike Show and SetInUse, a missing index is logged as an error rather than ignored.
        if(m_kUIItems.ContainsKey(nIndex))
        {
            m_kUIItems[nIndex].ShowSkillTargetFlag(bShow, eClr);
        }
        else
        {
            Debug.LogError("UIHPBarMgr lost key:" + nIndex);
        }
    }

    public void ShowAllSkillTargetFlags(bool bShow, UIHPBarItem.COLOR eClr)
    {
        foreach (var x in m_kUIItems.Values)
            x.ShowSkillTargetFlag(bShow, eClr);
    }

    //  动态的创建一个看不到血条的hurtbar
    public void AddWarrior(int gid, ESide side)
    {
        // Red bars follow the same teammate split as cloneItems. In a team battle the warrior
        // lookup runs for any side, though only the red choice uses its result.
        GameObject kParent = m_kPanelRed;
        // 如果是车轮战玩家的队友，则显示在蓝色的客户端的位置
        if(Singleton<SYSBattleSystem>.Instance().IsTeamBattleType(-1))
        {
            Warrior pkWarrior = Game.Instance().GetBattlefield().GetWarriors().GetWarriorByGlobalID(gid);
            if(pkWarrior.GetData().m_nController != Singleton<SYSBuzhen>.Instance().GetGeneralTeamMyPos())
                kParent = m_kPaneRedTeammates;
        }

        GameObject poBarParent = side == ESide.SIDE_Red ? kParent : m_kPanelBlue;
        GameObject poBarObj = NGUITools.AddChild(poBarParent, m_kItem);
        // Bars added here take m_fScale directly, because setPanelScale has already run in Awake.
        poBarObj.transform.localScale = new Vector3(m_fScale, m_fScale, 1.0f);
        UIHPBarItem kBarUI = poBarObj.GetComponent(typeof(UIHPBarItem)) as UIHPBarItem;
        kBarUI.SetGlobalIndex(gid);
        // A gid that already has a bar makes Dictionary.Add throw an ArgumentException.
        m_kUIItems.Add(gid, kBarUI);
        poBarObj.SetActive(true);
    }

    public void PlayFx(int gid, string fx)
    {
        UIHPBarItem hpbi = null;
        if(m_kUIItems.TryGetValue(gid, out hpbi))
        {
            hpbi.PlaySpecialFx(fx);
        }
    }

    public void ShowTeammatesHP(bool bShow)
    {
        m_kPaneRedTeammates.SetActive(bShow);
    }
}
