/*
 * Draws a detail card for one rune: icon, name with level, lock state, stars, main and secondary
 * attributes, set bonuses, and a row of buttons that depends on where the card was opened from.
 * SetData stores the rune and its guid and runs RefreshUI, which draws the title, attributes, set
 * bonuses and layout in that order. Update polls the rune-asset dirty flag every frame; when the
 * flag changes, it reloads the rune by guid so that lock, level or placement changes show without
 * another SetData. Button handlers send requests to SYSRuneSystem or broadcast messages, and most
 * of them also broadcast MN_Rune_HideTip.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIRuneTip : MonoBehaviour
{
    private const int Max_Quality_Count = 5;
    private const int Max_Attr_Count = 4;

    // 符文信息
    private UIRuneIcon m_kRuneIcon;
	public GameObject m_kObjBG;
    public GameObject m_kObjBGShadow;
    public GameObject m_kBlackBG;
    public GameObject m_kObjTitle;   // 标题
	public GameObject m_kBtnLock;    // 上锁
    public GameObject m_kTexLock;    // 未上锁效果
    public GameObject m_kTexLocked;  // 已上锁效果
    public UILabel m_kRuneName;      // 符文名称
    private List<GameObject> m_kStars = new List<GameObject>(); // 符文星级
    public GameObject m_kStarItem;
    public UIGrid m_kGridStars;

	// 符文属性
	public UILabel m_kLabMainAttr;       // 主属性描述
	public UILabel m_kLabMainAttrValue;  // 主属性文字

    public UILabel[] m_kLabSecondAttr = new UILabel[Max_Attr_Count];       // 副属性描述
    public UILabel[] m_kLabSecondAttrValue = new UILabel[Max_Attr_Count];  // 副属性数值

    // 套装属性
    public GameObject m_kObjSuits;
    public UILabel m_kLabTwoAttr;        // 2星属性
    public UILabel m_kLabFourAttr;       // 4星属性

    public GameObject m_kObjSecondAttr;

    public GameObject m_kObjBtns;        // 按钮层
    public GameObject m_kBtnEnhance;     // 强化按钮
    public GameObject m_kBtnEquip;       // 上阵按钮

    public GameObject m_kBtnSmritiConsume;// 洗练分解符文
    public GameObject m_kBtnSmritiTarget; // 符文洗练目标
    public GameObject m_kBtnSmritiClear;  // 清空选择

    public UILabel m_kLabEquip;     // 当前按钮的文字
    public GameObject m_kEquipped;       // 已上阵效果
    public GameObject m_kClose;          // 点击关闭事件

    private RuneInfo m_kRune;            // 当前符文数据
    private bool m_bTip;                 // False可操作，True信息提示
    /// <summary>
    /// When true, the card shows a dimmed backdrop and closes by destroying itself. It also never
    /// marks the rune as equipped or its set bonus as active.
    /// </summary>
    private bool m_bRoot;
    private int m_nGuid;
    /// <summary>
    /// Read once when the component is created. Update compares against it, so the first reload
    /// happens only after the flag moves.
    /// </summary>
    private int m_nDirtyFlag = Singleton<SYSRuneSystem>.Instance().GetDataDirtyFlag(ItemDataTypeIndex.IDTI_RuneAsset);
    /// <summary>
    /// Set by updateBtns. When true, OnEquipClick checks for a placement warning before sending the
    /// request.
    /// </summary>
    private bool m_bConfirm;


    /// <summary>
    /// 初始化
    /// </summary>
    private void Awake()
    {
        UIEventListener.Get(m_kBtnLock).onClick += OnLockClick;
        UIEventListener.Get(m_kBtnEnhance).onClick += OnEnhanceClick;
        UIEventListener.Get(m_kBtnEquip).onClick += OnEquipClick;
        // These three use plain assignment, which replaces any handler already on the listener,
        // while the other buttons add with +=.
        UIEventListener.Get(m_kBtnSmritiConsume).onClick = OnSmritiConsume;
        UIEventListener.Get(m_kBtnSmritiTarget).onClick = OnSmritiTarget;
        UIEventListener.Get(m_kBtnSmritiClear).onClick = OnSmritiClear;
        UIEventListener.Get(m_kClose).onClick += OnClose;
    }

    /// <summary>
    /// 对比数据，当数据有变化时，刷新数据
    /// </summary>
    private void Update()
    {
        int nDirtyFlag = Singleton<SYSRuneSystem>.Instance().GetDataDirtyFlag(ItemDataTypeIndex.IDTI_RuneAsset);
        if (m_nDirtyFlag != nDirtyFlag)
        {
            m_nDirtyFlag = nDirtyFlag;
            // The rune is fetched again by guid rather than reusing m_kRune, so the new data is
            // what gets drawn.
            m_kRune = Singleton<SYSRuneSystem>.Instance().GetOneRune(m_nGuid);
            RefreshUI();
        }
    }
    /// <summary>
    /// 设置符文操作界面
    /// </summary>
    /// <param name="rune">符文数据</param>
    /// <param name="tip">=False玩家操作的符文操作界面, =True信息层提示用的符文提示</param>
    public void SetData(RuneInfo rune, bool tip = false, bool root = false, int nShowType = 0,bool bShowConsume = true)
    {
        // A null rune leaves the card and its state unchanged.
        if (null == rune)
        {
            return;
        }
        m_bTip = tip;
        m_bRoot = root;
        m_kRune = rune;
        m_nGuid = rune.Guid;
        gameObject.SetActive(true);

        // nShowType 0 shows enhance and equip. 1 shows target, plus consume when bShowConsume is
        // true. 2 shows only clear, and any other value hides all five buttons.
        m_kBtnEnhance.SetActive(nShowType == 0);
        m_kBtnEquip.SetActive(nShowType == 0);
        m_kBtnSmritiConsume.SetActive(nShowType == 1 && bShowConsume);
        m_kBtnSmritiTarget.SetActive(nShowType == 1);
        m_kBtnSmritiClear.SetActive(nShowType == 2);

        RefreshUI();
    }

    /// <summary>
    /// Returns the rune set by SetData or last reloaded in Update.
    /// </summary>
    public RuneInfo GetSelectedRune()
    {
        return m_kRune;
    }

    /// <summary>
    /// 刷新界面显示
    /// </summary>
    private void RefreshUI()
    {
        showTitle();
        updateAttr();
        updateSuits();
		updatePosition();
		m_kBlackBG.SetActive(m_bRoot);

        // showTitle has just set m_kEquipped from troop placement, and the non-tip branch hides it
        // again. The equipped mark therefore appears only on a tip card that is not root.
        if (m_bTip)
        {
            m_kBtnLock.SetActive(false);
            m_kObjBtns.SetActive(false);
        }
        else
        {
            m_kBtnLock.SetActive(true);
            m_kObjBtns.SetActive(true);
            m_kEquipped.SetActive(false);
        }
    }

    /// <summary>
    /// 显示头像、名称和锁
    /// </summary>
    private void showTitle()
    {
        if (null == m_kRuneIcon)
        {
            // The icon is created once and reused on later refreshes; its scale and position are
            // fixed offsets under the title.
            m_kRuneIcon = SYSRuneSystem.GetUIRuneIcon();
            m_kRuneIcon.transform.parent = m_kObjTitle.transform;
            m_kRuneIcon.transform.localScale = new Vector3(0.75f, 0.75f, 1f);
            m_kRuneIcon.transform.localPosition = new Vector3(-69f, 200f, 0f);
        }
        m_kRuneIcon.SetRune(m_kRune);
        m_kRuneIcon.gameObject.SetActive(true);
        // The level is hidden on the icon because the name text already carries it; for example,
        // level 3 gives "Name +3".
        m_kRuneIcon.SetLevelActive(false);

        m_kRuneName.text = m_kRune.GetRuneName() + " +" + m_kRune.GetRuneLevel();

        bool bLock = m_kRune.GetLockState();
        m_kTexLock.SetActive(!bLock);
        m_kTexLocked.SetActive(bLock);

        // The star count is grown or shrunk to match Quality, never above five, so a quality above
        // five keeps five stars.
        if (m_kStars.Count < m_kRune.Quality)
        {
            for (var index = m_kStars.Count; index < m_kRune.Quality && index < Max_Quality_Count; ++index)
            {
                var star = NGUITools.AddChild(m_kGridStars.gameObject, m_kStarItem);
                star.transform.localScale = new Vector3(20f, 19f, 1f);
                star.SetActive(true);
                m_kStars.Add(star);
            }
        }
        else if (m_kStars.Count > m_kRune.Quality)
        {
            m_kGridStars.gameObject.SetActive(false);
            // Stars are destroyed from the end. With five stars and quality 3, indices 4 and then
            // 3 are removed.
            for (var index = m_kStars.Count; index > m_kRune.Quality; --index)
            {
                DestroyObject(m_kStars[index - 1]);
                m_kStars.Remove(m_kStars[index - 1]);
            }
            m_kGridStars.gameObject.SetActive(true);
        }
        // The grid has to lay out again after stars are added or removed.
        m_kGridStars.repositionNow = true;
        // A position of -1 means the rune is not in the troop.
        int nPos = Singleton<SYSRuneSystem>.Instance().GetRuneTroopPos(m_nGuid, false);
        m_kEquipped.SetActive(nPos != -1);
        if (m_bRoot)
        {
            m_kEquipped.SetActive(false);
        }
    }

    /// <summary>
    /// 显示符文属性
    /// </summary>
    private void updateAttr()
    {
        stValuePair kMainAttr = m_kRune.MainAttr.find_pair_by_index(0);
        // Without a main attribute the method returns before touching any label, so the previous
        // rune's attribute text stays.
        if (null == kMainAttr)
        {
            return;
        }
        m_kLabMainAttr.text = Singleton<SYSRuneSystem>.Instance().GetRuneAttrDesc(kMainAttr.m_key, -1);
        m_kLabMainAttrValue.text = Singleton<SYSRuneSystem>.Instance().GetRuneAttrValue(kMainAttr.m_key, kMainAttr.m_value);
        // 副属性
        for (int index = 0; index < Max_Attr_Count; ++index)
        {
            stValuePair kSecondAttr = m_kRune.SecondAttr.find_pair_by_index(index);
            // Each of the four secondary rows is shown only when the rune has a pair at that
            // index.
            m_kLabSecondAttr[index].gameObject.SetActive(null != kSecondAttr);
            m_kLabSecondAttrValue[index].gameObject.SetActive(null != kSecondAttr);
            if (null != kSecondAttr)
            {
                m_kLabSecondAttr[index].text = Singleton<SYSRuneSystem>.Instance().GetRuneAttrDesc(kSecondAttr.m_key, -1);
                m_kLabSecondAttrValue[index].text = Singleton<SYSRuneSystem>.Instance().GetRuneAttrValue(kSecondAttr.m_key, kSecondAttr.m_value);
            }
        }
    }

    /// <summary>
    /// 显示套装英雄属性加成
    /// </summary>
    private void updateSuits()
    {
        string strTwo = string.Empty;
        string strFour = string.Empty;

        var lstSetEffect = Singleton<SYSRuneSystem>.Instance().GetRuneSetEffect(m_kRune.Set);
        var lstEffectDesc = Singleton<SYSRuneSystem>.Instance().GetRuneSetEffectDesc(m_kRune.Set);
        RuneTroopInfo addRuneSuits = Singleton<SYSRuneSystem>.Instance().GetRuneTroopInfo(Singleton<SYSBuduiSystem>.Instance().GetUsingPlan());
        // With no troop info for the plan in use, both set-bonus labels keep their previous text.
        if (null == addRuneSuits)
        {
            return;
        }

        List<int> lstActiveEffect = addRuneSuits.GetSuits();
        for (int index = 0; index < lstSetEffect.Count; ++index)
        {
            // An invalid set id ends the loop and replaces the two-piece text with a notice after
            // two line breaks. The four-piece text stays as it was built so far.
            if (SYSRuneSystem.INVALID_SETID == lstSetEffect[index])
            {
                strTwo = "\n\n" + ConstString.UI_Rune_SetTip06;
                break;
            }
            // A bonus counts as active only if the troop of the plan in use has that set effect
            // and this rune is placed in it.
            bool bActive = lstActiveEffect.Contains(lstSetEffect[index]) && -1 != Singleton<SYSRuneSystem>.Instance().GetRuneTroopPos(m_nGuid, true);
            if (m_bRoot)
            {
                bActive = false;
            }
            // Active and inactive bonuses get different NGUI color tags, and "[-]" below closes
            // the tag.
            string strColor = bActive ? "[fedc6f]" : "[938F7D]";
            // Index 0 fills the two-piece label and index 1 the four-piece label. lstEffectDesc is
            // read with the same index, and later entries are ignored.
            switch (index)
            {
                case 0:
                    strTwo = lstEffectDesc[index];
                    strTwo = strColor + ConstString.UI_Rune_SetTip03 + strTwo + "[-]";
                    break;
                case 1:
                    strFour = lstEffectDesc[index];
                    strFour = strColor + ConstString.UI_Rune_SetTip04 + strFour + "[-]";
                    break;
            }
        }

        m_kLabTwoAttr.text = strTwo;
        m_kLabFourAttr.text = strFour;
    }

    /// <summary>
    /// 不同物品信息展现时界面的变化
    /// </summary>
    private void updatePosition()
    {
        // Each secondary attribute takes 25 units. With two of them, the set block sits 2*25+13 =
        // 63 below the secondary block, and the buttons sit a further 130 below.
        float fHeightOffset = m_kRune.SecondAttr.count() * 25 + 13;
        m_kObjSuits.transform.localPosition = m_kObjSecondAttr.transform.localPosition - new Vector3(0f, fHeightOffset, 0f);
        m_kObjBtns.transform.localPosition = m_kObjSuits.transform.localPosition - new Vector3(0f, 130, 0f);

        // Background height shrinks by 25 for each missing secondary attribute, and by 40 more in
        // tip mode. With two attributes that gives 427-50 = 377, or 337 as a tip.
        float fOffset = (Max_Attr_Count - m_kRune.SecondAttr.count()) * 25f;
        if (m_bTip)
        {
            fOffset += 40;
        }
        m_kObjBG.transform.localScale = new Vector3(247f, 427f - fOffset, 0f);
        m_kObjBGShadow.transform.localScale = new Vector3(247f, 427f - fOffset, 0f);
    }

    public void updateBtns(int nFrom, bool bFlag = false)
    {
        // Any other source value leaves the label and m_bConfirm unchanged.
        switch (nFrom)
        {
            case (int)ProtoTable.EUIRuneFrom.RUNE_TROOP: // UIRuneMain
                m_kLabEquip.text = bFlag ? ConstString.UI_Rune_Replace : ConstString.UI_Rune_Equip;
                m_bConfirm = bFlag;
                break;
            case (int)ProtoTable.EUIRuneFrom.RUNE_BUDUI: // UIBuduiMain
                m_kLabEquip.text = ConstString.UI_Rune_Unequip;
                m_bConfirm = true;
                break;
        }
    }

    /// <summary>
    /// 强化界面
    /// </summary>
    /// <param name="kGo"></param>
    private void OnEnhanceClick(GameObject kGo)
    {
        MessageHelper.Broadcast(MessageName.MN_Rune_HideTip);
        GameObject goUI = Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_RuneOperation, false);
        UIRuneOperation kUIRuneOperation = goUI.GetComponent<UIRuneOperation>();
        kUIRuneOperation.SetRune(m_kRune.Guid);
    }

    /// <summary>
    /// 符文上阵/替换处理
    /// </summary>
    /// <param name="kGo"></param>
    private void OnEquipClick(GameObject kGo)
    {
        MessageHelper.Broadcast(MessageName.MN_Rune_HideTip);
        if (m_bConfirm)
        {
            string strHint;
            // The confirm dialog appears only when GetErrorBuZhenAreaTip returns true with a hint.
            // Confirming sends the same request as the direct path, and cancelling just closes the
            // dialog.
            if (Singleton<SYSRuneSystem>.Instance().GetErrorBuZhenAreaTip(m_nGuid, out strHint))
            {
                GameObject kUIObj = Singleton<UIManager>.Instance().ShowConfirmAskUI(strHint);
                kUIObj.GetComponent<UIMessageBoxConfirm>().m_eventOnConfirm += OnReqRuneConfig;
                kUIObj.GetComponent<UIMessageBoxConfirm>().m_eventOnCancel += OnCloseAskUI;
                return;
            }
        }
        OnReqRuneConfig();
    }
    private void OnReqRuneConfig()
    {
        Singleton<SYSRuneSystem>.Instance().OnReqPlanRuneConfig(m_nGuid);
    }
    private void OnCloseAskUI()
    {
        Singleton<UIManager>.Instance().OnCloseConfirmAskUI();
    }

    /// <summary>
    /// 符文锁定处理
    /// </summary>
    /// <param name="kGo"></param>
    private void OnLockClick(GameObject kGo)
    {
        Singleton<SYSRuneSystem>.Instance().OnReqLock(m_nGuid);
    }

    /// <summary>
    /// 点击关闭
    /// </summary>
    /// <param name="kGo"></param>
	private void OnClose(GameObject kGo)
	{
		BoxCollider box = kGo.GetComponent<BoxCollider>();
		// A root card removes itself; otherwise it stays open until the hide-tip message closes
		// it. In each case the close collider's center is moved to a different depth.
		if (m_bRoot)
		{
			box.center = new Vector3 (0, 0, -10);
			Destroy (gameObject);
		}
		else
		{
			box.center = new Vector3 (0, 0, 19);
			MessageHelper.Broadcast(MessageName.MN_Rune_HideTip);
		}
	}

    /// <summary>
    /// 洗练界面选择本符文进行分解
    /// </summary>
    private void OnSmritiConsume(GameObject kGo)
    {
        // Locked runes and runes placed in the troop are refused with a notice and are not offered
        // for consumption.
        if (m_kRune.Locked)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_Rune_Operation_Tip31);
            return;
        }
        if (Singleton<SYSRuneSystem>.Instance().GetRuneTroopPos(m_kRune.Guid, false) != -1)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_Rune_Operation_Tip32);
            return;
        }

        MessageHelper.Broadcast<RuneInfo>(MessageName.MN_RuneSmriti_Consume, m_kRune);
        MessageHelper.Broadcast(MessageName.MN_Rune_HideTip);
    }
    /// <summary>
    /// 洗练界面选择符文进行洗练符文
    /// </summary>
    private void OnSmritiTarget(GameObject kGo)
    {
        MessageHelper.Broadcast<RuneInfo>(MessageName.MN_RuneSmriti_Target, m_kRune);
        MessageHelper.Broadcast(MessageName.MN_Rune_HideTip);
    }
    /// <summary>
    /// 清空选择的符文
    /// </summary>
    private void OnSmritiClear(GameObject kGo)
    {
        MessageHelper.Broadcast(MessageName.MN_RuneSmriti_Reset);
        // The card is deactivated rather than destroyed, so a later SetData can show it again.
        gameObject.SetActive(false);
    }
}
