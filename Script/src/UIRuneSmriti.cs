/*
 * Runs a rune smriti panel in which the player picks a target rune, then a consume rune, then one
 * secondary attribute row on each side before confirming. Message handlers and attribute-row
 * clicks update the shared guid and key fields, and each change goes through RefreshUI, which
 * redraws both containers, the cost labels and the success hint. OnConfirm checks the selections
 * and resources, asks for confirmation and sends the request. Update then compares the system's
 * dirty flags with stored snapshots to start the success or fail coroutine. SetMainPanel must run
 * before any handler, and a target rune must exist before a consume rune is accepted.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds the selection state for both runes. It builds the icons, the attribute rows and the
/// confirm button lazily on the first RefreshUI call and reuses them afterwards.
/// </summary>
public class UIRuneSmriti : MonoBehaviour
{
    public UnityEngine.GameObject m_kObjTarget;                     // 目标容器
    /// <summary>
    /// Both this list and m_kListObjRune are indexed by slot: RefreshUI uses index 0 for the
    /// consume side and index 1 for the target side, so each list needs at least two entries.
    /// </summary>
    public List<UnityEngine.GameObject> m_kListObjNone = new List<UnityEngine.GameObject>(); // 空容器集合
    public List<UnityEngine.GameObject> m_kListObjRune = new List<UnityEngine.GameObject>(); // 有图标容器集合
    public UIGrid m_kGridTarget;                                    // 目标容器网格
    public UILabel m_kLabTargetMainAttr;                            // 目标主要属性显示
    public UnityEngine.GameObject m_kObjConsume;                    // 消耗容器
    public UIGrid m_kGridConsume;                                   // 消耗容器网格
    public UILabel m_kLabConsumeMainAttr;                           // 消耗主要属性显示
    /// <summary>
    /// Template row. RefreshUI hides it and clones it four times into each grid, and the clones are
    /// the rows actually shown.
    /// </summary>
    public UIRuneSmritiAttrItem m_kAttrItem;                        // 可以选择的属性
    /// <summary>
    /// Filled once with four clones by RefreshUI. Row j always displays secondary attribute j of
    /// the target rune.
    /// </summary>
    private List<UIRuneSmritiAttrItem> m_kListTargetItem = new List<UIRuneSmritiAttrItem>();        // 目标属性
    private List<UIRuneSmritiAttrItem> m_kListConsumeItem = new List<UIRuneSmritiAttrItem>();       // 消耗属性
    public UITexture m_kTexCostIcon1;                               // 消耗道具1
    public UITexture m_kTexCostIcon2;                               // 消耗道具2
    public UILabel m_kLabCostNum1;                                  // 消耗道具1数量
    public UILabel m_kLabCostNum2;                                  // 消耗道具2数量
    public UILabel m_kLabSuccessPro;                                // 成功几率
    public UnityEngine.GameObject m_kObjConsumeAni;                 // 消耗动画
    public UnityEngine.GameObject m_kTexConsumeUnLock;              // 消耗锁
    public UnityEngine.BoxCollider m_kCollider;                     // 碰撞
    public UIWidgetColorCtrl m_kScriptColor;                        // 品质颜色
    public UnityEngine.GameObject m_kFxSuccess;                     // 成功特效
    public UnityEngine.GameObject m_kFxSuccessAttr;                 // 成功属性特效
    private UIRuneMain m_kPanelMain = null;                         // 符文主面板
    private UIRuneTip m_kTip = null;                                // 弹出面板
    private UIRuneIcon m_kTargetRune = null;                        // 目标符文
    private UIRuneIcon m_kConsumeRune = null;                       // 消耗符文
    private UICommonButton m_kBtnConfirm = null;                    // 确认按钮
    /// <summary>
    /// Holds an attribute key (the m_key of an stValuePair), not a row index. Any negative value
    /// means nothing is selected, and both RefreshUI and OnConfirm test it with &lt; 0.
    /// </summary>
    private int m_nConsumeKey = -1;                                 // 选中的消耗属性
    private int m_nTargetKey = -1;                                  // 选中的目标属性
    public Animator m_kAniConsumeRune;                              // 消耗符文动画
    /// <summary>
    /// Zero means no consume rune. ResetPanel and SetRune with a target set it back to 0.
    /// </summary>
    private int m_nConsumeGuid = 0;                                 // 消耗符文guid
    /// <summary>
    /// Zero means no target rune, which OnShowTargetTip and ShowTip test directly.
    /// </summary>
    private int m_nTargetGuid = 0;                                  // 目标符文guid
    private int m_nTargetKeyIndex = 0;                              // 当前key的索引
    /// <summary>
    /// Created by PlaySmritiSuccess as a copy of the target container for the success animation,
    /// and destroyed by CloseSuccessTip.
    /// </summary>
    private GameObject kTargetClone = null;                         // 克隆目标符文
    private Animator kTargetAni  = null;                            // 动画
    /// <summary>
    /// Gates CloseSuccessTip. It is false while the success sequence runs and becomes true only
    /// after its last wait.
    /// </summary>
    private bool bClickHide = false;                                // 是否可以点击消失
    /// <summary>
    /// Time.time at which the request was sent. Update hides the blocking collider five seconds
    /// later, and 0 means no timer is running.
    /// </summary>
    private float fColliderShowTime = 0.0f;                         // 碰撞显示时间
    /// <summary>
    /// Row index of the chosen target attribute, captured when the request is sent. It is needed
    /// because PlaySmritiSuccess calls SetRune, which resets m_nTargetKey to -1 before the row is
    /// looked up.
    /// </summary>
    private int m_nTmpTargetIndex = 0;                              // 临时当前目标索引
    /// <summary>
    /// Snapshot of the system's dirty counter taken when the component is constructed. Update
    /// treats any difference from the live value as a new result and stores the new value.
    /// </summary>
    private int m_nSuccessFlag = Singleton<SYSRuneSystem>.Instance().GetDataDirtyFlag(ItemDataTypeIndex.IDTI_RuneSmritiSuccess);    // 成功标志
    private int m_nFailFlag = Singleton<SYSRuneSystem>.Instance().GetDataDirtyFlag(ItemDataTypeIndex.IDTI_RuneSmritiFail);         // 失败标志
    #region 初始化和释放资源
    // 初始化
    private void Start()
    {
        // The four subscriptions here are removed one for one in OnDestroy, so adding a handler
        // means adding it in both places.
        MessageHelper.AddListener<RuneInfo>(
            MessageName.MN_RuneSmriti_Consume, SetSmritiConsume);           // 设置记忆消耗
        MessageHelper.AddListener<RuneInfo>(
            MessageName.MN_RuneSmriti_Target, SetSmritiTarget);             // 设置记忆目标
        MessageHelper.AddListener(MessageName.MN_Rune_HideTip, HideRuneTip);// 隐藏符文
        MessageHelper.AddListener(
            MessageName.MN_RuneSmriti_Reset, ResetPanel);                   // 重置面板
        // Loads the two cost icons once. The numeric arguments are passed through unchanged and
        // must match the ones used in RefreshUI and OnConfirm.
        string sCostTexName = SYSInfoSystem.Instance().GetResourceTextureName(
            ERewardType.RG_NORMAL, 1, 68, 0);                               // 消耗图标1
        string sCostTexName2 = SYSInfoSystem.Instance().GetResourceTextureName(
            ERewardType.RT_SmritiReel, 0, -1, 0);                           // 消耗图标2
        RenderUtility.LoadUITexture(
            m_kTexCostIcon1, sCostTexName, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
        RenderUtility.LoadUITexture(
            m_kTexCostIcon2, sCostTexName2, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
        // The first call creates the rune icons, the eight attribute rows and the confirm button,
        // and sets everything to the empty state.
        RefreshUI();
        // The collider's object is switched on only while a request or its result is being shown.
        // Clicking it closes the success display once bClickHide allows it.
        UIEventListener.Get(this.m_kObjTarget).onClick = OnShowTargetTip;                                                   // 点击显示目标记忆tip    
        UIEventListener.Get(this.m_kCollider.gameObject).onClick = CloseSuccessTip;                                         // 点击关闭成功tip
    }
    // 释放
    private void OnDestroy()
    {
        MessageHelper.RemoveListener<RuneInfo>(
            MessageName.MN_RuneSmriti_Consume, SetSmritiConsume);           // 设置记忆消耗
        MessageHelper.RemoveListener<RuneInfo>(
            MessageName.MN_RuneSmriti_Target, SetSmritiTarget);             // 设置记忆目标
        MessageHelper.RemoveListener(
            MessageName.MN_Rune_HideTip, HideRuneTip);                      // 隐藏符文
        MessageHelper.RemoveListener(
            MessageName.MN_RuneSmriti_Reset, ResetPanel);                   // 重置面板
    }
    #endregion
    #region 这是点击目标符文tip事件
    /// <summary>
    /// Opens the rune tip with type 2 when a target exists. Otherwise it only posts a notice.
    /// </summary>
    private void OnShowTargetTip(UnityEngine.GameObject kGo)
    {
        if (this.m_nTargetGuid != 0)
        {
            this.ShowTip(this.m_nTargetGuid, 2);
        }
        else
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_Rune_Operation_Tip28);
        }
    }
    #endregion
    #region 设置获取调用
    // 设置父面板
    public void SetMainPanel(UIRuneMain kMain)
    {
        // Must be called before any message arrives, because SetSmritiConsume, SetSmritiTarget and
        // ResetPanel dereference m_kPanelMain without a check.
        m_kPanelMain = kMain;
    }
    // 清除消耗索引
    public void ClearConsumeAttrKey()
    {
        // Called by a target row on click, so choosing a target attribute discards the earlier
        // consume attribute choice.
        m_nConsumeKey = -1;
    }
    // 隐藏符文
    private void HideRuneTip()
    {
        if (m_kTip != null)
        {
            m_kTip.gameObject.SetActive(false);
        }
    }
    // 设置记忆消耗
    private void SetSmritiConsume(RuneInfo kRune)
    {
        // A consume rune is accepted only while the current target guid resolves to a rune. If it
        // does not, the panel shows a notice and keeps its state.
        RuneInfo kInfo = Singleton<SYSRuneSystem>.Instance().GetOneRune(this.m_nTargetGuid);
        if (kInfo == null)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_Rune_Operation_Tip28);
            return;
        }
        // Sends both the consume and the target guid to the main panel's guid filter, unlike
        // SetSmritiTarget, which sends only the target guid.
        List<int> kGuidList = new List<int>();
        kGuidList.Add(kRune.Guid);
        kGuidList.Add(this.m_nTargetGuid);
        m_kPanelMain.SetGuidFilterList(kGuidList);
        this.SetRune(kRune.Guid, ERuneSelectType.ERST_Consume);
    }
    // 设置记忆目标
    private void SetSmritiTarget(RuneInfo kRune)
    {
        // kRune must not be null, because its Quality and Guid are read straight away. Both the
        // quality and the guid are handed to the main panel's filters before the selection is
        // applied.
        List<int> kQualityList = new List<int>();
        kQualityList.Add(kRune.Quality);
        m_kPanelMain.SetQuailtyFilterList(kQualityList);
        List<int> kGuidList = new List<int>();
        kGuidList.Add(kRune.Guid);
        m_kPanelMain.SetGuidFilterList(kGuidList);
        // Selecting a target through SetRune also clears the consume rune and both attribute keys.
        this.SetRune(kRune.Guid, ERuneSelectType.ERST_Target);
    }

    #endregion
    #region 刷新数据
    // 更新
    private void Update()
    {
        // When the success flag changes, the collider timer is reset to 0 so the five-second
        // auto-hide cannot hide the collider during the animation. The coroutine is then started
        // by name.
        if (m_nSuccessFlag != Singleton<SYSRuneSystem>.Instance().GetDataDirtyFlag(ItemDataTypeIndex.IDTI_RuneSmritiSuccess))
        {
            fColliderShowTime = 0.0f;
            m_nSuccessFlag = Singleton<SYSRuneSystem>.Instance().GetDataDirtyFlag(ItemDataTypeIndex.IDTI_RuneSmritiSuccess);
            StartCoroutine("PlaySmritiSuccess");

        }
        // The fail path mirrors the success path: it resets the timer, stores the new flag and
        // starts PlaySmritiFail.
        if (m_nFailFlag != Singleton<SYSRuneSystem>.Instance().GetDataDirtyFlag(ItemDataTypeIndex.IDTI_RuneSmritiFail))
        {
            fColliderShowTime = 0.0f;
            m_nFailFlag = Singleton<SYSRuneSystem>.Instance().GetDataDirtyFlag(ItemDataTypeIndex.IDTI_RuneSmritiFail);
            StartCoroutine("PlaySmritiFail");
        }
        // Auto-hide for the blocking collider. For example, a request sent at Time.time 10.0 is
        // still blocking at 14.9, and at 15.1 the difference is 5.1, so the collider is hidden and
        // the timer is cleared.
        if (fColliderShowTime > 0.0f)
        {
            float fNowTime = Time.time - fColliderShowTime;
            if (fNowTime > 5.0f)
            {
                this.m_kCollider.gameObject.SetActive(false);
                fColliderShowTime = 0.0f;
            }
        }
    }
    /// <summary>
    /// Timed success sequence: 0.3 s, then 0.7 s, then 1 s, then 1 s. About three seconds pass
    /// before clicks can close it.
    /// </summary>
    private IEnumerator PlaySmritiSuccess()
    {
        bClickHide = false;
        // Redraws the target with its updated attributes. Through SetRune this also clears the
        // consume guid and both keys, which is why m_nTmpTargetIndex was saved earlier.
        SetRune(m_nTargetGuid, ERuneSelectType.ERST_Target);                                                    // 刷新记忆
        yield return new WaitForSeconds(.3f);
        AudioPlayer.Instance().Play(AUDIO_TYPE.AT_Smriti, "UIAudio/Smriti01", false);            // 播放记忆成功音效
        // The clone copies the target container as it currently looks. Its collider is disabled so
        // clicks on it do not open the target tip.
        kTargetClone = NGUITools.AddChild(gameObject, m_kObjTarget);
        kTargetClone.GetComponent<BoxCollider>().enabled = false;                                               // 把碰撞关掉
        GameObject kObjShadow = kTargetClone.transform.FindChild("Tex_Shadow").gameObject;                      // 找到阴影
        if (kObjShadow == null)
        {
            yield return null;
        }
        kObjShadow.SetActive(true);
        // Finds the row by the name "Item" + index that UIRuneSmritiAttrItem.SetData assigns.
        // Setting alpha to 0 hides that row in the clone before the animation starts.
        Transform tran = kTargetClone.transform.Find("Obj_Rune/Grid_Target/Item" + m_nTmpTargetIndex);          // 找到响应属性
        if (tran != null)
        {
            tran.gameObject.GetComponent<UIWidgetAlphaCtrl>().m_fAlpha = 0.0f;                                   // 把这个属性设成不显示
        }
        // Fixed placement of the clone within this panel for the animation.
        kTargetClone.transform.localPosition = new Vector3(0, 140, -15);
        kTargetAni = kTargetClone.GetComponent<Animator>();
        if (kTargetAni == null)
        {
            yield return null;
        }
        // The Animator is enabled after Play so the clip runs from its start.
        kTargetAni.Play("UI_RuneSmriti_Obj_Target01");                                                          // 开始动画
        kTargetAni.enabled = true;
        yield return new WaitForSeconds(.7f);
        // Switching the effect off first makes SetActive(true) activate it again even if it was
        // already active from an earlier run.
        this.m_kFxSuccess.SetActive(false);
        this.m_kFxSuccess.SetActive(true);                                                                      // 显示特效
        yield return new WaitForSeconds(1f);
        // Plays the show02 clip on the clone's row, which is the backward variant in PlayAnimator.
        tran.gameObject.GetComponent<UIRuneSmritiAttrItem>().PlayAnimator(false);                               // 播放属性回退
        // Moves the attribute effect onto the row: y = -24 - 49 * index, so index 2 gives -122.
        // Any index outside 0 to 3 leaves the previous position.
        switch (m_nTmpTargetIndex)
        {
            case 0:
                this.m_kFxSuccessAttr.transform.localPosition = new Vector3(0, -24, 0);
                break;
            case 1:
                this.m_kFxSuccessAttr.transform.localPosition = new Vector3(0, -73, 0);
                break;
            case 2:
                this.m_kFxSuccessAttr.transform.localPosition = new Vector3(0, -122, 0);
                break;
            case 3:
                this.m_kFxSuccessAttr.transform.localPosition = new Vector3(0, -171, 0);
                break;
        }
        this.m_kFxSuccessAttr.SetActive(false);
        this.m_kFxSuccessAttr.SetActive(true);                                                                  // 显示属性特效
        yield return new WaitForSeconds(1f);
        // From here on, a click on the collider runs CloseSuccessTip.
        bClickHide = true;
    }
    /// <summary>
    /// Clicks before the success sequence ends are ignored. Afterwards it removes the clone, the
    /// collider and both effects, and re-selects the target so that the filters and rows are
    /// rebuilt.
    /// </summary>
    private void CloseSuccessTip(UnityEngine.GameObject kGo)
    {
        if (!this.bClickHide)
        {
            return;
        }
        if (kTargetClone != null)
        {
            Destroy(kTargetClone);
        }
        this.m_kCollider.gameObject.SetActive(false);
        RuneInfo kTarget = Singleton<SYSRuneSystem>.Instance().GetOneRune(this.m_nTargetGuid);
        SetSmritiTarget(kTarget);
        m_kFxSuccess.gameObject.SetActive(false);
        m_kFxSuccessAttr.gameObject.SetActive(false);
    }
    /// <summary>
    /// Clears both runes and both keys, redraws the empty panel and asks the main panel to drop the
    /// smriti filters.
    /// </summary>
    private void ResetPanel()
    {
        m_nTargetGuid = 0;
        m_nConsumeGuid = 0;
        m_nConsumeKey = -1;
        m_nTargetKey = -1;
        RefreshUI();
        m_kPanelMain.ClearSmritiFilterList();
    }
    /// <summary>
    /// Enables the consume Animator, which SetRune left paused on frame 0. After 0.4 s each consume
    /// row plays its forward clip, with a 0.4 s wait between rows and none after the last. With
    /// four rows the refresh comes about 1.6 s after the start.
    /// </summary>
    private IEnumerator PlaySmritiFail()
    {
        this.m_kAniConsumeRune.enabled = true;                                                                  // 消耗符文消失
        yield return new WaitForSeconds(.4f);
        for (int i = 0; i < this.m_kListConsumeItem.Count; i++)                          // 显示消耗属性消失动画
        {
            this.m_kListConsumeItem[i].PlayAnimator();
            if (i < this.m_kListConsumeItem.Count - 1)
            {
                yield return new WaitForSeconds(.4f);
            }
        }
        // Re-selecting the target clears the consume rune and both keys, then rebuilds the filters
        // and the UI.
        RuneInfo kRune = Singleton<SYSRuneSystem>.Instance().GetOneRune(this.m_nTargetGuid);
        SetSmritiTarget(kRune);                                                                                 // 刷新目标符文
        this.m_kCollider.gameObject.SetActive(false);
        SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_Rune_Operation_Tip24);
    }
    #endregion
    #region 这是符文tip显示的方法
    /// <summary>
    /// The tip is fetched once, parented under this panel with a fixed scale and position, and
    /// reused afterwards. Callers pass nType (1 by default, 2 from the target click), and the last
    /// argument tells the tip whether a target is set.
    /// </summary>
    public void ShowTip(int nGuid, int nType = 1)
    {
        if (this.m_kTip == null)
        {
            this.m_kTip = SYSRuneSystem.GetUIRuneTip(false);
            this.m_kTip.gameObject.transform.parent = this.gameObject.transform;
            this.m_kTip.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
            this.m_kTip.transform.localPosition = new Vector3(35, 13, -10.0f);
        }
        RuneInfo kRune = Singleton<SYSRuneSystem>.Instance().GetOneRune(nGuid);
        this.m_kTip.SetData(kRune, false, false, nType, !(m_nTargetGuid == 0));
    }
    #endregion
    #region 这是刷新符文的方法
    /// <summary>
    /// Choosing a target resets the consume rune and both keys. Choosing a consume rune keeps the
    /// target and its key and resets only the consume key.
    /// </summary>
    public void SetRune(int nGuid, ERuneSelectType eType)
    {
        if (eType == ERuneSelectType.ERST_Target)
        {
            this.m_nConsumeGuid = 0;
            this.m_nConsumeKey = -1;
            this.m_nTargetGuid = nGuid;
            this.m_nTargetKey = -1;
        }
        else
        {
            // Play at normalized time 0 followed by Update(0) applies the first frame at once.
            // Disabling the Animator then holds that pose until PlaySmritiFail enables it.
            this.m_kAniConsumeRune.Play("UI_RuneSmriti_Obj_Consume", -1, 0.0f);
            this.m_kAniConsumeRune.Update(0.0f);
            this.m_kAniConsumeRune.enabled = false;
            this.m_nConsumeGuid = nGuid;
            this.m_nConsumeKey = -1;
        }
        this.RefreshUI();
    }
    // 这是刷新符文的方法
    private void RefreshUI()
    {
        #region 这是刷新目标容器
        // The target icon is created once and parented under the target container with a fixed
        // scale and offset.
        if (this.m_kTargetRune == null)
        {
            this.m_kTargetRune = SYSRuneSystem.GetUIRuneIcon();
            this.m_kTargetRune.transform.parent = this.m_kObjTarget.transform;
            this.m_kTargetRune.transform.localScale = new Vector3(.85f, .85f, 1);
            this.m_kTargetRune.transform.localPosition = new Vector3(0, 75, -5);
        }
        // Slot index 1 is the target side.
        m_kListObjNone[1].SetActive(this.m_nTargetGuid == SYSCardSystem.INVALID_GUID); // 显示空容器
        m_kListObjRune[1].SetActive(!(this.m_nTargetGuid == SYSCardSystem.INVALID_GUID)); // 显示有图标容器
        // The consume side stays locked while no target is chosen, which matches the check in
        // SetSmritiConsume.
        m_kTexConsumeUnLock.SetActive(this.m_nTargetGuid == SYSCardSystem.INVALID_GUID); // 显示没有解锁背景
        if (this.m_nTargetGuid != SYSCardSystem.INVALID_GUID)
        {
            this.m_kTargetRune.SetRuneByGuid(this.m_nTargetGuid, 0);
        }
        else
        {
            this.m_kTargetRune.gameObject.SetActive(false);
        }
        // The first call adds four clones, so the count reaches 4 and later calls skip this block.
        // The template is hidden so that only the clones appear.
        if (this.m_kListTargetItem.Count < 4)
        {
            this.m_kAttrItem.gameObject.SetActive(false);
            for (int i = 0; i < 4; i++)
            {
                GameObject kObj = NGUITools.AddChild(m_kGridTarget.gameObject, m_kAttrItem.gameObject);
                UIRuneSmritiAttrItem kScript = kObj.GetComponent<UIRuneSmritiAttrItem>();
                m_kListTargetItem.Add(kScript);
            }
        }

        // Nothing is filled when no target is set. Otherwise the main attribute label and every
        // row are written from the target rune.
        for (int i = 0; i < m_kListTargetItem.Count; i++)
        {
            if (this.m_nTargetGuid == SYSCardSystem.INVALID_GUID)
            {
                continue;
            }
            // GetOneRune is used without a null check, so a non-invalid target guid must resolve
            // to an existing rune.
            RuneInfo kTarget = Singleton<SYSRuneSystem>.Instance() .GetOneRune(this.m_nTargetGuid);
            stValuePair kMainAttr = kTarget.MainAttr.find_pair_by_index(0);
            // A target without a main attribute at index 0 returns from RefreshUI altogether, so
            // the consume container, the costs and the hint are not updated on that call.
            if (kMainAttr == null)
                return;
            this.m_kLabTargetMainAttr.text = Singleton<SYSRuneSystem>.Instance()
                .GetRuneAttrDesc(kMainAttr.m_key) + Singleton<SYSRuneSystem>.Instance().GetRuneAttrValue(kMainAttr.m_key, kMainAttr.m_value);
            for (int j = 0; j < m_kListTargetItem.Count; j++)
            {
                // Row j shows secondary attribute j. For example, a rune with three secondary
                // attributes fills rows 0 to 2 and hides row 3. SetData makes a row active again
                // the next time it receives data.
                stValuePair Attr = kTarget.SecondAttr.find_pair_by_index(j); // 这是副属性
                if (Attr != null)
                {
                    string sStrContentAttr = Singleton<SYSRuneSystem>.Instance().GetRuneAttrDesc(Attr.m_key, -1);
                    string sStrValueAttr = Singleton<SYSRuneSystem>.Instance().GetRuneAttrValue(Attr.m_key, Attr.m_value);
                    m_kListTargetItem[j].SetData(sStrContentAttr, sStrValueAttr, ERuneSelectType.ERST_Target, Attr.m_key, j);
                }
                else
                {
                    m_kListTargetItem[j].gameObject.SetActive(false);
                }
            }
        }
        // The grid repositions its rows on its next update, so hidden rows leave no gap.
        this.m_kGridTarget.repositionNow = true;
        #endregion
        #region 这是刷新消耗容器
        // The consume icon sits under the animated consume container, so the fail animation moves
        // it too.
        if (this.m_kConsumeRune == null)
        {
            this.m_kConsumeRune = SYSRuneSystem.GetUIRuneIcon();
            this.m_kConsumeRune.transform.parent = this.m_kObjConsumeAni.transform;
            this.m_kConsumeRune.transform.localScale = new Vector3(.85f, .85f, 1);
            this.m_kConsumeRune.transform.localPosition = new Vector3(0, 75, -5);
        }
        // The consume side decides what is visible from whether the rune resolves, not from
        // comparing the guid.
        RuneInfo kConsume = Singleton<SYSRuneSystem>.Instance().GetOneRune(this.m_nConsumeGuid);
        m_kListObjNone[0].SetActive(kConsume == null);  // 显示空容器
        m_kListObjRune[0].SetActive(!(kConsume == null));  // 显示有图标容器
        if (kConsume != null)
        {
            this.m_kConsumeRune.SetRuneByGuid(this.m_nConsumeGuid, 0);
            // Re-applies the color control after the consume icon changes.
            this.m_kScriptColor.InitUI();
        }
        else
        {
            this.m_kConsumeRune.gameObject.SetActive(false);
        }
        if (this.m_kListConsumeItem.Count < 4)
        {
            this.m_kAttrItem.gameObject.SetActive(false);
            for (int i = 0; i < 4; i++)
            {
                GameObject kObj = NGUITools.AddChild(m_kGridConsume.gameObject, m_kAttrItem.gameObject);
                UIRuneSmritiAttrItem kScript = kObj.GetComponent<UIRuneSmritiAttrItem>();
                m_kListConsumeItem.Add(kScript);
            }
        }

        // Same fill as the target side, except that a missing rune or main attribute skips to the
        // next iteration instead of returning.
        for (int i = 0; i < m_kListConsumeItem.Count; i++)
        {
            if (this.m_nConsumeGuid == SYSCardSystem.INVALID_GUID)
            {
                continue;
            }
            RuneInfo kConsumeTemp = Singleton<SYSRuneSystem>.Instance().GetOneRune(this.m_nConsumeGuid);
            if (kConsumeTemp == null)
            {
                continue;
            }
            stValuePair kMainAttr = kConsumeTemp.MainAttr.find_pair_by_index(0);
            if (kMainAttr == null)
            {
                continue;
            }
            this.m_kLabConsumeMainAttr.text = Singleton<SYSRuneSystem>.Instance()
                .GetRuneAttrDesc(kMainAttr.m_key) + Singleton<SYSRuneSystem>.Instance().GetRuneAttrValue(kMainAttr.m_key, kMainAttr.m_value);
            for (int j = 0; j < m_kListConsumeItem.Count; j++)
            {
                stValuePair Attr = kConsumeTemp.SecondAttr.find_pair_by_index(j); // 这是副属性
                if (Attr != null)
                {
                    string sStrContentAttr = Singleton<SYSRuneSystem>.Instance().GetRuneAttrDesc(Attr.m_key, -1);
                    string sStrValueAttr = Singleton<SYSRuneSystem>.Instance().GetRuneAttrValue(Attr.m_key, Attr.m_value);
                    m_kListConsumeItem[j].SetData(sStrContentAttr, sStrValueAttr, ERuneSelectType.ERST_Consume, Attr.m_key, j);
                }
                else
                {
                    m_kListConsumeItem[j].gameObject.SetActive(false);
                }
            }
        }
        this.m_kGridConsume.repositionNow = true;
        #endregion
        #region 这是确认按钮和额外数据
        // The button is created once at a fixed position, and its click runs OnConfirm.
        if (this.m_kBtnConfirm == null)
        {
            Vector3 kVec = new Vector3(198, -221, -2.0f);
            m_kBtnConfirm = Singleton<UIManager>.Instance().GetCommonButton(gameObject, kVec);
            m_kBtnConfirm.SetStaticData(EButtonBgType.EBBT_GiftGreen, OnConfirm, ConstString.UI_Rune_Operation_Tip15, string.Empty, ConstString.UI_Rune_Operation_Tip15, false);
        }
        // With no consume rune, the costs are looked up for quality 0.
        int nQuality = 0;
        if (kConsume != null)
        {
            nQuality = kConsume.Quality;
        }
        // Shown as owned/required, for example "120/50". The required amount depends on the
        // consume rune's quality.
        m_kLabCostNum1.text = SYSInfoSystem.Instance().GetResourceNum(ERewardType.RG_NORMAL, 68) + "/" 
            + Singleton<SYSRuneSystem>.Instance().GetSmritiCost(ERewardType.RG_NORMAL, nQuality);
        m_kLabCostNum2.text = SYSInfoSystem.Instance().GetResourceNum(ERewardType.RT_SmritiReel, 0) + "/"
            + Singleton<SYSRuneSystem>.Instance().GetSmritiCost(ERewardType.RT_SmritiReel, nQuality);
        // The hint appears only when both keys are chosen. IsSameTypeAttr picks between two texts,
        // each wrapped in its own NGUI color tag closed by [-].
        if (this.m_nTargetKey < 0 || this.m_nConsumeKey < 0) // 这是没有选择
        {
            this.m_kLabSuccessPro.text = string.Empty;
        }
        else
        {
            bool bSame = Singleton<SYSRuneSystem>.Instance().IsSameTypeAttr(this.m_nTargetKey, this.m_nConsumeKey);
            string sPro = !bSame ?
                ("[" + "f68357" + "]" + ConstString.UI_Rune_Operation_Tip20 + "[-]")
                : ("[" + "73ff72" + "]" + ConstString.UI_Rune_Operation_Tip19 + "[-]");
            this.m_kLabSuccessPro.text = ConstString.UI_Rune_Operation_Tip21 + sPro;
        }
        #endregion
    }
    /// <summary>
    /// Checks run in this order: both runes chosen, both keys chosen, first resource, second
    /// resource. The first failure posts its notice and stops, and only if every check passes does
    /// the confirm dialog open.
    /// </summary>
    private void OnConfirm()
    {
        string sTip = string.Empty;
        if (m_nConsumeGuid == SYSCardSystem.INVALID_GUID || m_nTargetGuid == SYSCardSystem.INVALID_GUID)
        {
            sTip = ConstString.UI_Rune_Operation_Tip17;
        }
        else if (m_nTargetKey < 0 || m_nConsumeKey < 0)
        {
            sTip = ConstString.UI_Rune_Operation_Tip18;
        }
        if (!string.IsNullOrEmpty(sTip))
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(sTip);
            return;
        }
        RuneInfo kConsume = Singleton<SYSRuneSystem>.Instance().GetOneRune(this.m_nConsumeGuid);
        int nQuality = 0;
        if (kConsume != null)
        {
            nQuality = kConsume.Quality;
        }
        // The cost is recomputed from the consume rune's quality so that it matches the label
        // RefreshUI showed.
        int nCost = Singleton<SYSRuneSystem>.Instance().GetSmritiCost(ERewardType.RG_NORMAL, nQuality);
        // 判断是否有足够的消耗道具1
        string sResources = SYSInfoSystem.Instance().CheckResource(nCost,
            ERewardType.RG_NORMAL, 68);
        // CheckResource returns a non-empty message when the amount is not enough, and that
        // message is shown as the notice.
        if (!string.IsNullOrEmpty(sResources))
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(sResources);
            return;
        }
        // 判断是否有足够的残卷数
        int nCost1 = Singleton<SYSRuneSystem>.Instance().GetSmritiCost(ERewardType.RT_SmritiReel, nQuality);
        string sResources1 = SYSInfoSystem.Instance().CheckResource(nCost1, ERewardType.RT_SmritiReel, 0);
        if (!string.IsNullOrEmpty(sResources1))
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(sResources1);
            return;
        }
        // The request is sent only if the player accepts. Cancelling runs OnCloseAskUI, which does
        // nothing, so the selections stay as they were.
        Singleton<UIManager>.Instance().ShowConfirmAskUI(ConstString.UI_Rune_Operation_Tip22,
            OnDoReqSmriti, OnCloseAskUI);
    }
    private void OnDoReqSmriti()
    {
        // The collider blocks input until the result arrives or five seconds pass. The row index
        // is captured before the request, because the success path clears m_nTargetKey before it
        // needs the row.
        this.m_kCollider.gameObject.SetActive(true);
        m_nTmpTargetIndex = GetCurTargetIndex();
        Singleton<SYSRuneSystem>.Instance().OnReqSmriti(m_nConsumeGuid, m_nConsumeKey,
            m_nTargetGuid, m_nTargetKey);
        fColliderShowTime = Time.time;
    }
    private void OnCloseAskUI()
    {

    }
    // 这是选择属性的方法
    public void OnSelectAttr(ERuneSelectType eType, int nKey)
    {
        // Stores the clicked key for its side, broadcasts MN_RuneSmriti and redraws, so every row
        // recolors against the new selection.
        if (eType == ERuneSelectType.ERST_Target)
        {
            this.m_nTargetKey = nKey;
        }
        else
        {
            this.m_nConsumeKey = nKey;
        }
        MessageHelper.Broadcast(MessageName.MN_RuneSmriti);
        RefreshUI();
    }
    // 获取目前属性
    public int GetCurKey(ERuneSelectType eType)
    {
        // Attribute rows call this to color themselves and to decide whether a click is allowed.
        if (eType == ERuneSelectType.ERST_Target)
        {
            return this.m_nTargetKey;
        }
        else
        {
            return this.m_nConsumeKey;
        }
    }

    // 返回对应符文信息
    public RuneInfo GetRuneInfo(ERuneSelectType eType)
    {
        // Returns null when the guid for that side does not resolve, including when no rune is
        // chosen.
        RuneInfo kInfo = null;
        if (eType == ERuneSelectType.ERST_Target)
        {
            kInfo = Singleton<SYSRuneSystem>.Instance().GetOneRune(this.m_nTargetGuid);
        }
        else
        {
            kInfo = Singleton<SYSRuneSystem>.Instance().GetOneRune(this.m_nConsumeGuid);
        }
        return kInfo;
    }

    // 获取当前目标属性索引
    public int GetCurTargetIndex()
    {
        // Scans up to four secondary attributes for the selected target key. For example, with
        // keys [A, B, C] and C selected it returns 2. It returns -1 when the target rune is
        // missing or the key is absent, which includes a key of -1.
        int nIndex = -1;
        RuneInfo info = Singleton<SYSRuneSystem>.Instance().GetOneRune(this.m_nTargetGuid);
        if (info == null)
            return nIndex;        
        for (int i = 0; i < 4; i++)
        {
            stValuePair pair = info.SecondAttr.find_pair_by_index(i);
            if (pair != null)
            {
                if (pair.m_key == this.m_nTargetKey)
                {
                    nIndex = i;
                    break;
                }
            }
        }
        return nIndex;
    }
    #endregion
}

/// <summary>
/// One selectable attribute row. SetData fills it, colors it and caches both runes' secondary keys,
/// and OnClick checks a click against those cached keys before reporting the choice to the panel.
/// </summary>
public class UIRuneSmritiAttrItem : MonoBehaviour
{
    /// <summary>
    /// Must refer to the owning panel, because SetData and OnClick call it without a null check.
    /// </summary>
    public UIRuneSmriti m_kPanelMain;       // 父界面
    public UITexture m_kSpriteBg;            // 背景
    public UILabel m_kLabAttrName;          // 属性名字
    public UILabel m_kLabAttrValue;         // 属性值
    public UnityEngine.GameObject m_kObjSelect;             // 选择器
    public UnityEngine.GameObject m_kLine;                  // 阴影
    public Animator m_kAnimator;                            // 动画
    public UIWidgetAlphaCtrl m_kScriptAlp;                  // 透明
    /// <summary>
    /// Also used in the row's GameObject name "Item" + index, which PlaySmritiSuccess looks up.
    /// </summary>
    private int m_nIndex = 0;                               // 索引用于动画
    private int m_nKey;                                     // Item对应的key值
    private ERuneSelectType m_eType;                        // 类型
    private float[] m_arrPos = new float[] { -54, -43, -25, 0, 22, 40, 53 };   // 每个Item的位置
    private List<float> m_kListPos = new List<float>();       // 滑动的位置
    /// <summary>
    /// Both key lists are rebuilt only in SetData, for target rows, while a target key is selected.
    /// In any other case OnClick sees whatever was stored before, or empty lists.
    /// </summary>
    private List<int> m_kListTargetAttr = new List<int>();    // 目标属性容器
    private List<int> m_kListConsumeAttr = new List<int>();   // 消耗属性容器
    #region 初始化和释放
    // 初始化
    private void Start()
    {
    }
    // 释放
    private void OnDestroy()
    {
    }
    #endregion
    #region 设置和获取

    public void SetData(string strContent, string strValue, ERuneSelectType eType, int nKey, int nIndex)
    {
        // Rewinds the row to the first frame of show01 and pauses it, so PlayAnimator can start
        // the clip from a known pose.
        this.m_kAnimator.Play("UI_RuneSmriti_show01", -1, 0.0f);
        this.m_kAnimator.Update(0.0f);
        this.m_kAnimator.enabled = false;
        this.m_kLabAttrName.text = strContent;
        this.m_kLabAttrValue.text = strValue;
        this.m_eType = eType;
        this.m_nKey = nKey;
        this.m_nIndex = nIndex;
        // This name is what PlaySmritiSuccess searches for inside the cloned target container.
        this.gameObject.name = "Item" + nIndex;
        if (this.m_eType == ERuneSelectType.ERST_Target)     // 设置颜色
        {
            // Each channel is divided by 255 to get Unity's 0 to 1 range, for example 227 / 255 ≈
            // 0.89.
            this.m_kSpriteBg.color = new Color(255.0f / 255.0f, 227.0f / 255.0f, 167.0f / 255.0f);
            int nCurKey = m_kPanelMain.GetCurKey(ERuneSelectType.ERST_Target);
            // With no target key selected, every target row is grayed.
            if (nCurKey < 0)
            {
                m_kLabAttrName.color = Color.gray;
                m_kLabAttrValue.color = Color.gray;
            }
            else
            {
                // 获取当前选择目标属性容器
                RuneInfo kRune = this.m_kPanelMain.GetRuneInfo(ERuneSelectType.ERST_Target);
                m_kListTargetAttr.Clear();
                if (kRune != null)
                {
                    for (int i = 0; i < kRune.SecondAttr.count();i++)
                    {
                        stValuePair pair = kRune.SecondAttr.find_pair_by_index(i);
                        if (pair != null)
                        {
                            m_kListTargetAttr.Add(pair.m_key);
                        }
                    }
                }
                // 获取当前选择材料属性容器
                RuneInfo kRune1 = this.m_kPanelMain.GetRuneInfo(ERuneSelectType.ERST_Consume);
                m_kListConsumeAttr.Clear();
                if (kRune1 != null)
                {
                    for (int i = 0; i < kRune1.SecondAttr.count(); i++)
                    {
                        stValuePair pair = kRune1.SecondAttr.find_pair_by_index(i);
                        if (pair != null)
                        {
                            m_kListConsumeAttr.Add(pair.m_key);
                        }
                    }
                }                
                // A row is grayed when its key is among the target rune's secondary keys but is
                // not the selected one. It is also grayed when the consume rune already holds the
                // selected target key and this row is not the selected one. Only the remaining
                // rows reach the same-type test.
                if (m_kListTargetAttr.Contains(m_nKey) && m_nKey != m_kPanelMain.GetCurKey(ERuneSelectType.ERST_Target))        // 判断是否有重复属性
                {
                    m_kLabAttrName.color = Color.gray;
                    m_kLabAttrValue.color = Color.gray;
                }
                else if (m_kListConsumeAttr.Contains(m_kPanelMain.GetCurKey(ERuneSelectType.ERST_Target)) && m_nKey != m_kPanelMain.GetCurKey(ERuneSelectType.ERST_Target))       //目标属性做为消耗属性
                {
                    m_kLabAttrName.color = Color.gray;
                    m_kLabAttrValue.color = Color.gray;
                }
                else
                {
                    // Same type as the selected target key gives white. Otherwise both labels use
                    // the helper's red, and the color string it returns is discarded.
                    bool bSame = Singleton<SYSRuneSystem>.Instance().IsSameTypeAttr(nCurKey, m_nKey);
                    if (bSame)
                    {
                        m_kLabAttrName.color = Color.white;
                        m_kLabAttrValue.color = Color.white;
                    }
                    else
                    {
                        string sColorStr = string.Empty;
                        m_kLabAttrName.color = StringHelper.GetNormalColor(ENormalColor.ENC_Red, string.Empty, out sColorStr);
                        m_kLabAttrValue.color = StringHelper.GetNormalColor(ENormalColor.ENC_Red, string.Empty, out sColorStr);
                    }
                }
            }
        }
        // The selection marker follows the panel's current key for this row's side. Activating the
        // row reverses any hiding done by RefreshUI.
        this.m_kObjSelect.SetActive(this.m_kPanelMain.GetCurKey(m_eType) == m_nKey);
        this.gameObject.SetActive(true);
    }
    #endregion
    #region 事件响应

    /// <summary>
    /// NGUI calls this when the row's collider is clicked. A click on a target row clears the
    /// consume key before the checks run, even if a later check rejects the click.
    /// </summary>
    private void OnClick()
    {
        if (this.m_eType == ERuneSelectType.ERST_Target)
        {
            this.m_kPanelMain.ClearConsumeAttrKey();
        }
        // The first two checks repeat the gray rules from SetData, using the lists cached there,
        // and post their own notices.
        if (m_kListTargetAttr.Contains(m_nKey) && m_nKey != m_kPanelMain.GetCurKey(ERuneSelectType.ERST_Target) )
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_Rune_Operation_Tip25);
            return;
        }
        if (m_kListConsumeAttr.Contains(m_kPanelMain.GetCurKey(ERuneSelectType.ERST_Target)) && m_nKey != m_kPanelMain.GetCurKey(ERuneSelectType.ERST_Target))
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_Rune_Operation_Tip29);
            return;
        }
        // A target row is rejected with a notice while the panel has no target key. Every other
        // click that gets this far is passed to OnSelectAttr.
        if (this.m_kPanelMain.GetCurKey(ERuneSelectType.ERST_Target) < 0 && this.m_eType == ERuneSelectType.ERST_Target)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_Rune_Operation_Tip16);
            return;
        }
        else
        {
            // 选择属性
            this.m_kPanelMain.OnSelectAttr(this.m_eType, this.m_nKey);
        }
    }

    /// <summary>
    /// The forward clip show01 is used by PlaySmritiFail and the backward clip show02 by
    /// PlaySmritiSuccess. The Animator must be enabled here because SetData left it disabled.
    /// </summary>
    public void PlayAnimator(bool bForward = true)
    {
        if (!bForward)
        {
            this.m_kAnimator.Play("UI_RuneSmriti_show02");
        }
        else
        {
            this.m_kAnimator.Play("UI_RuneSmriti_show01");
        }
        this.m_kAnimator.enabled = true;
    }
    #endregion  
}
