/*
 * Shows a battle replay screen with two sides, red and blue: player names, warrior portraits with
 * HP bars, twelve morale pips and a shader progress effect per side. SetData must run first; it
 * rebuilds every child widget from the recorded BattleData and then activates the object. After
 * that, Update polls LogicDllInterface and the battlefield's warrior tables each frame. The
 * MN_BattleFrameChanged message refreshes each portrait's dead state. The comment and talk buttons
 * switch between sprites and panels.
 */
using UnityEngine;
using System.Collections.Generic;
using sanguoprotocol;

public class UIBattleReplay : MonoBehaviour
{
    /// <summary>
    /// Number of morale pips built per side, and the divisor shown in the morale labels, as in
    /// "7/12".
    /// </summary>
    private const int Max_Morale_Count = 12;
    const int ms_nCells = 12;
    /// <summary>
    /// Bounds on the fractional part of morale that SetMorale uses to pick the 25%, 50% or 75%
    /// sprite for the partly filled pip.
    /// </summary>
    const float ms_f25Percent = 0.25f;
    const float ms_f50Percent = 0.5f;
    const float ms_f75Pervent = 0.75f;
    private const int MAX_Troop_Count = 5;
    /// <summary>
    /// Compared with BattleData.type in SetData; only a battle of this type shows the talk object.
    /// </summary>
    private const int ms_nTalkBattleType = 23;

    private float m_fMoraleRed;
    private float m_fMoraleBlue;

    public UILabel m_kLabRedName;
    public UILabel m_kLabBlueName;

    public UIGrid m_kGridRed;
    public UIGrid m_kGridBlue;

    public UILabel m_kLabTime;
    public UILabel m_kLabRedMorale;
    public UILabel m_kLabBlueMorale;

    public GameObject m_kWarriorsItem;
    /// <summary>
    /// Parallel to m_kListRedWarriors: both lists are filled in the same RefreshHead loop, so index
    /// i in each refers to the same slot.
    /// </summary>
    private List<UISlider> m_kRedHPs = new List<UISlider>();
    private List<UISlider> m_kBlueHPs = new List<UISlider>();

    private List<UIPortraitById> m_kListRedWarriors = new List<UIPortraitById>();
    private List<UIPortraitById> m_kListBlueWarriors = new List<UIPortraitById>();

    private BattleData m_kData;
    public UISprite m_kItemMorale;
    public UIGrid m_kGridRedMorale;
    public UIGrid m_kGridBlueMorale;

    public GameObject m_kObjVS;

    private List<UISprite> m_kListRedMorale = new List<UISprite>();
    private List<UISprite> m_kListBlueMorale = new List<UISprite>();

    public MeshRenderer m_kMatJianghuFxRed;
    public MeshRenderer m_kMatJianghuFxBlue;

    public GameObject m_kBtnComment;
    public UISprite m_kSpriteComment;
    public GameObject m_kCommentLabelGO;
    public GameObject m_kCommentBgGO;


    public GameObject m_kObjTalk;
    public GameObject m_kBtnTalk;
    public GameObject m_kPanelTalk;
	// Use this for initialization
	void Start ()
    {
        // Start registers the frame-changed listener, and OnDestroy removes the same handler;
        // these two must stay paired.
        UIEventListener.Get(m_kBtnComment).onClick = OnShowComment;
        UIEventListener.Get(m_kBtnTalk).onClick = OnTalk;
        UIEventListener.Get(m_kPanelTalk).onClick = OnCloseTalk;

        MessageHelper.AddListener<int>(MessageName.MN_BattleFrameChanged, OnMSGBattleFrameChanged);
	}

    void OnDestroy()
    {
        MessageHelper.RemoveListener<int>(MessageName.MN_BattleFrameChanged, OnMSGBattleFrameChanged);
    }

    /// <summary>
    /// Portrait index i matches warrior key i + 1 on red and i + 10001 on blue, so blue portrait 2
    /// reads key 10003. Each portrait scans every key of its side, and keys with no matching
    /// portrait are ignored.
    /// </summary>
    void OnMSGBattleFrameChanged(int nFrame)
    {
        for (int i = 0; i < m_kListRedWarriors.Count; ++i)
        {
            foreach (int nW in Game.Instance().GetBattlefield().GetWarriors().GetMilitary(ESide.SIDE_Red).m_Warriors.Keys)
            {
                if (nW == i + 1)
                {
                    m_kListRedWarriors[i].SetDead(Game.Instance().GetBattlefield().GetWarriors().GetMilitary(ESide.SIDE_Red).m_Warriors[nW].m_bWarriorDead);
                }
            }
        }

        for (int i = 0; i < m_kListBlueWarriors.Count; ++i)
        {
            foreach (int nW in Game.Instance().GetBattlefield().GetWarriors().GetMilitary(ESide.SIDE_Blue).m_Warriors.Keys)
            {
                if (nW == i + 10001)
                {
                    m_kListBlueWarriors[i].SetDead(Game.Instance().GetBattlefield().GetWarriors().GetMilitary(ESide.SIDE_Blue).m_Warriors[nW].m_bWarriorDead);
                }
            }
        }   
    }

    public void SetData()
    {
        // InitUI runs before the data check, so if there is no recorded data the screen stays
        // cleared and is never activated.
        this.InitUI();

        m_kData = Singleton<SYSBattleSystem>.Instance().GetRecordBattleData();

        if (m_kData == null)
            return;

        if (m_kData.attack != null)
        {
            m_kLabRedName.text = m_kData.attack.pname;
        }

        string strBlueName = string.Empty;

        // A defender with a non-zero pid and a non-empty name shows that name; otherwise the
        // current level's chapter and section are shown, or a fixed string when the level id is
        // not positive. If defence is null, the blue name stays empty.
        if (m_kData.defence != null)
        {
            if (m_kData.defence.pid != 0 && m_kData.defence.pname != string.Empty)
            {
                strBlueName = m_kData.defence.pname;
            }
            else
            {
                int nLevelID = Singleton<SYSBattleSystem>.Instance().GetCurLevelID();
                if (nLevelID > 0)
                {
                    CSVLevel.Item item = CSVLevel.Instance().GetItem(nLevelID);
                    if (item != null)
                    {
                        strBlueName = item.strChaperName + " - " + item.strSectionName;
                    }
                }
                else
                {
                    strBlueName = ConstString.UI_BattleInfo08;
                }
            }
        }

        // Rune level battles replace any blue name chosen above.
        if (m_kData.type == (int)EBattleType.EBT_RuneLevel)
        {
            strBlueName = string.Format(ConstString.UI_Rune_Level23, Singleton<SYSRuneLevel>.Instance().GetCurLevelId());
        }

        m_kLabBlueName.text = strBlueName;

        RefreshHead();

        // The morale template is hidden, and clones are made from it. SetMorale activates each
        // clone every frame.
        m_kItemMorale.gameObject.SetActive(false);

        // InitUI has just emptied this list, so this builds all twelve pips.
        if (m_kListRedMorale.Count < Max_Morale_Count)
        {
            int nAdd = Max_Morale_Count - m_kListRedMorale.Count;
            for (int i = 0; i < nAdd; ++i)
            {
                GameObject kObj = NGUITools.AddChild(m_kGridRedMorale.gameObject, m_kItemMorale.gameObject);
                UISprite kItem = kObj.GetComponent<UISprite>();
                m_kListRedMorale.Add(kItem);
            }
        }
        m_kGridRedMorale.repositionNow = true;

        if (m_kListBlueMorale.Count < Max_Morale_Count)
        {
            int nAdd = Max_Morale_Count - m_kListBlueMorale.Count;
            for (int i = 0; i < nAdd; ++i)
            {
                GameObject kObj = NGUITools.AddChild(m_kGridBlueMorale.gameObject, m_kItemMorale.gameObject);
                UISprite kItem = kObj.GetComponent<UISprite>();
                m_kListBlueMorale.Add(kItem);
            }
        }
        m_kGridBlueMorale.repositionNow = true;

        RefreshButton();
        // One status flag controls the comment button, its label and its background together.
        bool bShowButton = Singleton<SYSBattleSystem>.Instance().GetCommentDisplayStatus();
        m_kBtnComment.SetActive(bShowButton);
        m_kCommentLabelGO.SetActive(bShowButton);
        m_kCommentBgGO.SetActive(bShowButton);
        m_kObjTalk.SetActive(m_kData.type == ms_nTalkBattleType);
        gameObject.SetActive(true);
    }

    void RefreshHead()
    {
        // Slots are only added, never removed here, and each call adds at most MAX_Troop_Count.
        // Right after InitUI the lists are empty, so a side with eight starting warriors gets five
        // slots.
        var arrWarriorDescRed = Singleton<SYSBattleSystem>.Instance().GetInitBattleWarrior(ESide.SIDE_Red, m_kData);
        if (arrWarriorDescRed.Count > m_kListRedWarriors.Count)
        {
            int nAdd = arrWarriorDescRed.Count - m_kListRedWarriors.Count;
            nAdd = nAdd <= MAX_Troop_Count ? nAdd : MAX_Troop_Count;
            for (int i = 0; i < nAdd; ++i)
            {
                GameObject kGo = NGUITools.AddChild(m_kGridRed.gameObject, m_kWarriorsItem);
                // Each slot comes from m_kWarriorsItem and must contain a child named "HPBar" with
                // a UISlider; a portrait is attached under it at 0.4 scale.
                UISlider kSlider = UnityTools.FindRecursive(kGo, "HPBar").GetComponent<UISlider>();
                kGo.SetActive(true);
                UIPortraitById kPortrait = UICardFactory.GetUIPortraitById();
                UIManager.AddChild(kGo, kPortrait.gameObject);
                kPortrait.gameObject.transform.localScale = new Vector3(0.4f, 0.4f, 1.0f);
                m_kListRedWarriors.Add(kPortrait);
                m_kRedHPs.Add(kSlider);
            }
        }

        var arrWarriorDescBlue = Singleton<SYSBattleSystem>.Instance().GetInitBattleWarrior(ESide.SIDE_Blue, m_kData);
        if (arrWarriorDescBlue.Count > m_kListBlueWarriors.Count)
        {
            int nAdd = arrWarriorDescBlue.Count - m_kListBlueWarriors.Count;
            nAdd = nAdd <= MAX_Troop_Count ? nAdd : MAX_Troop_Count;
            for (int i = 0; i < nAdd; ++i)
            {
                GameObject kGo = NGUITools.AddChild(m_kGridBlue.gameObject, m_kWarriorsItem);
                UISlider kSlider = UnityTools.FindRecursive(kGo, "HPBar").GetComponent<UISlider>();
                kGo.SetActive(true);
                UIPortraitById kPortrait = UICardFactory.GetUIPortraitById();
                UIManager.AddChild(kGo.gameObject, kPortrait.gameObject);
                kPortrait.gameObject.transform.localScale = new Vector3(0.4f, 0.4f, 1.0f);
                m_kListBlueWarriors.Add(kPortrait);
                m_kBlueHPs.Add(kSlider);
            }
        }

        for (int i = 0; i < m_kListRedWarriors.Count; ++i)
        {
            // Only descriptors whose createEquipID and masterGID are both 0 get a portrait id. Any
            // other slot, or a slot beyond the descriptor count, has its portrait and HP bar
            // hidden, while the slot keeps its index.
            if (i < arrWarriorDescRed.Count && arrWarriorDescRed[i].createEquipID == 0 && arrWarriorDescRed[i].masterGID == 0)
            {
                m_kListRedWarriors[i].SetId(arrWarriorDescRed[i].csvid);
            }
            else
            {
                m_kListRedWarriors[i].gameObject.SetActive(false);
                m_kRedHPs[i].gameObject.SetActive(false);
            }
        }
        m_kGridRed.repositionNow = true;

        for (int i = 0; i < m_kListBlueWarriors.Count; ++i)
        {
            if (i < arrWarriorDescBlue.Count && arrWarriorDescBlue[i].createEquipID == 0 && arrWarriorDescBlue[i].masterGID == 0)
            {
                m_kListBlueWarriors[i].SetId(arrWarriorDescBlue[i].csvid);
            }
            else
            {
                m_kListBlueWarriors[i].gameObject.SetActive(false);
                m_kBlueHPs[i].gameObject.SetActive(false);
            }
        }

        m_kGridBlue.repositionNow = true;
    }

    void RefreshButton()
    {
        // The sprite follows the switch stored in SYSBattleSystem: "bt_Talk1" when open,
        // "bt_Talk2" for any other value.
        EBattleComment eStatus = Singleton<SYSBattleSystem>.Instance().GetBattleCommentSwitch();

        if (eStatus == EBattleComment.EBC_Open)
        {
            m_kSpriteComment.spriteName = "bt_Talk1";
        }
        else
        {
            m_kSpriteComment.spriteName = "bt_Talk2";
        }
    }


    private void InitUI()
    {
        m_kLabRedName.text = string.Empty;
        m_kLabBlueName.text = string.Empty;

        // The child objects made earlier are destroyed with the lists, and the loops in SetData
        // and RefreshHead then build a fresh set.
        foreach (UIPortraitById kPortrait in m_kListRedWarriors)
            NGUITools.Destroy(kPortrait.transform.parent.gameObject);
        foreach (UIPortraitById kPortrait in m_kListBlueWarriors)
            NGUITools.Destroy(kPortrait.transform.parent.gameObject);
        m_kListRedWarriors.Clear();
        m_kListBlueWarriors.Clear();

        foreach (UISprite kItem in m_kListRedMorale)
            NGUITools.Destroy(kItem.gameObject);
        foreach (UISprite kItem in m_kListBlueMorale)
            NGUITools.Destroy(kItem.gameObject);
        m_kListRedMorale.Clear();
        m_kListBlueMorale.Clear();

        m_kRedHPs.Clear();
        m_kBlueHPs.Clear();


        // The effect progress starts at 0 until UpdateJianghun writes the live value on the next
        // Update.
        m_kMatJianghuFxRed.material.SetFloat("_Progress", 0.0f);
        m_kMatJianghuFxBlue.material.SetFloat("_Progress", 0.0f);

    }

	// Update is called once per frame
	void Update () 
    {
        // Each frame this makes sure the VS object is shown and clears the time label before the
        // three per-side refreshes.
        if (m_kObjVS.activeSelf == false)
        {
            m_kObjVS.SetActive(true);
        }

        m_kLabTime.text = string.Empty;

        this.UpdateMorale();

        this.UpdateJianghun();

        this.UpdateHP();
	}

    void UpdateMorale()
    {
        m_fMoraleRed = LogicDllInterface.GetMorale((int)ESide.SIDE_Red);
        m_fMoraleBlue = LogicDllInterface.GetMorale((int)ESide.SIDE_Blue);
        

        // The label truncates the raw value and is not clamped, so 7.8 shows "7/12". The pips are
        // clamped in SetMorale.
        m_kLabRedMorale.text = (int)(m_fMoraleRed) + "/" + Max_Morale_Count;
        m_kLabBlueMorale.text =(int)(m_fMoraleBlue) + "/" + Max_Morale_Count;

        // nSide 1 or 2 is appended to the sprite names, so red pips use names ending "01" and blue
        // pips names ending "02".
        SetMorale(m_kListRedMorale, m_fMoraleRed, 1);
        SetMorale(m_kListBlueMorale, m_fMoraleBlue, 2);
    }

    public void SetMorale(List<UISprite> kList, float fMoral, int nSide)
    {
        // Morale is capped at 12 and its whole part is floored to at least 0. The fraction then
        // picks the partial pip. Example: 5.6 gives pips 0 to 4 "full0"+side, pip 5 "50%0"+side
        // because 0.6 is below 0.75, and pips 6 to 11 "empty01".
        fMoral = Mathf.Min(fMoral, Max_Morale_Count);

        int nMorale = Mathf.FloorToInt(fMoral);

        if (nMorale < 0)
        {
            nMorale = 0;
        }

        float fProgressRed = fMoral - nMorale;

        // A fraction within 0.001 of 1 counts as a full pip. For 5.9995, nMorale becomes 6 and the
        // fraction 0, so pip 6 shows "empty01".
        if (fProgressRed > 0.0f && (1.0f - fProgressRed) < 0.001f) //不能超过1
        {
            nMorale += 1;
            fProgressRed = 0.0f;
        }

        for (int i = 0; i < kList.Count; ++i)
        {
            // Full pips also need nMorale to be no larger than the list size; with 12 pips and
            // morale capped at 12, a morale of 12 fills all of them.
            if (i < nMorale && nMorale <= kList.Count)
            {
                kList[i].spriteName = "full0" + nSide;
            }
            else if ( i == nMorale )
            {
                // A fraction below 0.25, including a negative one left by a negative morale, shows
                // the partial pip as empty.
                if (fProgressRed < ms_f25Percent)
                {
                    kList[i].spriteName = "empty01";
                }
                else if (fProgressRed < ms_f50Percent)
                {
                    kList[i].spriteName = "25%0" + nSide;
                }
                else if (fProgressRed < ms_f75Pervent)
                {
                    kList[i].spriteName = "50%0" + nSide;
                }
                else
                {
                    kList[i].spriteName = "75%0" + nSide;
                }
            }
            else
            {
                kList[i].spriteName = "empty01";
            }
            kList[i].gameObject.SetActive(true);
            // Scale is reset on every pip every frame, so the template's scale has no effect here.
            kList[i].transform.localScale = new Vector3(30, 18, 1);
        }
    }

    void OnShowComment(GameObject kGo)
    {
        // After SYSBattleSystem updates its comment switch, RefreshButton reads it back so the
        // sprite matches the stored state.
        Singleton<SYSBattleSystem>.Instance().SetBattleCommentSwitch();
        RefreshButton();
    }

    void UpdateJianghun()
    {
        // Each side's percentage goes straight into the "_Progress" property of that side's
        // renderer material.
        float fJianghunRed = LogicDllInterface.GetJianghunPercent((int)ESide.SIDE_Red);
        m_kMatJianghuFxRed.material.SetFloat("_Progress", fJianghunRed);

        float fJianghunBlue = LogicDllInterface.GetJianghunPercent((int)ESide.SIDE_Blue);
        m_kMatJianghuFxBlue.material.SetFloat("_Progress", fJianghunBlue);
    }


    void UpdateHP()
    {
        // Same key mapping as OnMSGBattleFrameChanged. Hidden slots still receive HP values when a
        // matching warrior key exists.
        for (int i = 0; i < m_kListRedWarriors.Count; ++i)
        {
            foreach (int nW in Game.Instance().GetBattlefield().GetWarriors().GetMilitary(ESide.SIDE_Red).m_Warriors.Keys)
            {
                if (nW == i + 1)
                {
                    float fPercent = Game.Instance().GetBattlefield().GetWarriors().GetMilitary(ESide.SIDE_Red).m_Warriors[nW].GetHPPercent();
                    m_kRedHPs[i].sliderValue = fPercent;
                }
            }
        }

        for (int i = 0; i < m_kListBlueWarriors.Count; ++i)
        {
            foreach (int nW in Game.Instance().GetBattlefield().GetWarriors().GetMilitary(ESide.SIDE_Blue).m_Warriors.Keys)
            {
                if (nW == i + 10001)
                {
                    float fPercent = Game.Instance().GetBattlefield().GetWarriors().GetMilitary(ESide.SIDE_Blue).m_Warriors[nW].GetHPPercent();
                    m_kBlueHPs[i].sliderValue = fPercent;
                }
            }
        }    
    }

    void OnTalk(GameObject kGo)
    {
        // The talk panel is opened by the talk button and closed by a click on the panel itself,
        // through the listener set in Start.
        m_kPanelTalk.SetActive(true);
    }

    void OnCloseTalk(GameObject kGo)
    {
        m_kPanelTalk.SetActive(false);
    }
}
