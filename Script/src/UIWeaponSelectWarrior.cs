/*
 * Builds one clickable chief entry per troop in Awake, grows the background to match, and slides
 * the entry parent up from a fixed start each time the object is enabled. Clicking an entry looks
 * up that troop's chief card. If the card exists, its guid goes upward through OnGuidChange and
 * the object hides. Otherwise a single-choice card picker opens, listing free cards whose troop id
 * differs from every current chief, and the chosen card is saved as that troop's chief. Disabling
 * the object or clicking the close background resets the parent position and deactivates it.
 */
using UnityEngine;
using System.Collections.Generic;
using sanguoprotocol;
public class UIWeaponSelectWarrior : MonoBehaviour 
{
    public List<GameObject> kItemList = new List<GameObject>();
    public GameObject m_kItem;//游戏物体
    public GameObject m_kItemParent;//父游戏物体
    public GameObject m_kBg;//a背景图
    public GameObject m_kBgClose;//b背景图
    /// <summary>
    /// The troop count is read once in Awake, so later limit changes do not add or remove entries.
    /// </summary>
    private int m_nTroopCount;//下标
    Vector3 vWarriorStartPos = new Vector3(0, -108, -1);//左侧武将图标的初始位置
    Vector3 vWarriorOffset = new Vector3(0, -103, 0);//偏移位置
    Vector3 vParentStartPos = new Vector3(0, -300, -1);//父游戏物体位置
    float m_fSpeed = 55;//移动速度
    Vector3 m_vTarget;//左侧武将图标的目标位置
    bool m_fMoveFlag;//判断是否在移动状态
    private int m_nTabIndex;

    // Use this for initialization
	void Awake () 
    {
        //初始化左侧武将队伍车
        m_nTroopCount = PlayerData.Instance().GetIndexLimitValue(0);//武将队伍数量

        Vector3 vTemp = new Vector3(0, 105, 0);//偏移量
        Vector3 vScaleTemp = m_kBg.transform.localScale;//获得缩放比例

        // The background grows 105 on Y per troop: 3 troops add 315.
        m_kBg.transform.localScale = vScaleTemp + vTemp * m_nTroopCount;//背景图按上T个武将头像的大小

        for (int i = 0; i < m_nTroopCount; ++i)//根据武将队伍数量创建武将头像
        {
            //生成武将图标 将这些信息存放在kItemList中，$kItem同一实例化的量存放在kItemParent中
            GameObject kGo = NGUITools.AddChild(m_kItemParent, m_kItem);//GO添加子系统-武将系统

            kItemList.Add(kGo);

            // Entries step down 103 from y -108: index 2 sits at -314.
            kGo.transform.localPosition = vWarriorStartPos + vWarriorOffset * i;//根据下标确定创建武将头像的位置

            kGo.GetComponent<UIBuduiWarriorItem>().SetTroopIndex(i);//告诉另一个组件下标，执行到此

            kGo.SetActive(true);//现在创建的武将可见
            UIEventListener.Get(kGo).onClick += OnWarriorItemClick;//添加监听
        }

        // The template is hidden only after cloning, so the clones stay active.
        m_kItem.SetActive(false);//i实例化的item图标失效
        UIEventListener.Get(m_kBgClose).onClick += OnClose;//给b背景图添加监听
    }

    private void OnClose(GameObject kGo)//当点击b背景图，触发该事件
    {
        // Calls OnDisable directly, which resets the parent and deactivates this object.
        OnDisable();//该组件失效
    }

    void OnEnable()//脚本启用时，被调用
    {
        _moveParent();//左侧武将图标的父游戏物，会动。
    }

    void OnDisable()//脚本停用时，被调用
    {
        _initParent();//初始化父item
        gameObject.SetActive(false);//武将失效
    }

    void _initParent()//初始化父item
    {
        m_kItemParent.transform.localPosition = vParentStartPos;
    }

    void Update()//每帧调用
    {
        if (m_fMoveFlag)//状态判断
        {
            Vector3 kPos = m_kItemParent.transform.localPosition;//武将头像的位置
            // Exact equality works here because the overshoot clamp below snaps the position to
            // the target.
            if (kPos == m_vTarget)//确定武将头像的位置到达目标位置
            {
                m_fMoveFlag = false;//停止改变，-_-
                return;
            }
            //改变左侧武将头像的位置
            m_kItemParent.transform.localPosition = kPos + (m_vTarget - vParentStartPos).normalized * m_fSpeed;

            // With 3 troops the target is 390 away. After 7 frames the parent has moved 385, the
            // 8th frame reaches 440 and is clamped to the target, and the next frame stops the
            // movement.
            if (Vector3.Distance(m_kItemParent.transform.localPosition, vParentStartPos) > Vector3.Distance(m_vTarget, vParentStartPos))//当武将头像当前位置的距离值大于目标位置的距离值对应的目标位置赋给武将头像当前的位置
            {
                m_kItemParent.transform.localPosition = m_vTarget;
            }
        }
    }
    
    void _moveParent()//左侧武将图标的父游戏物会动
    {
        //初始化t武将时左侧武将队伍车的上俩按钮间距   得出武将队伍车应该占据位置
        m_vTarget = vParentStartPos + new Vector3(0, 75 + 105 * m_nTroopCount, 0);//toparget

        _initParent();//初始化父item

        m_kItemParent.SetActive(true);//父item组件可见
        m_fMoveFlag = true;//开始改变位置
    }

    void OnWarriorItemClick(GameObject kGo)//调用通知方法
    {
        int nIndex = -1;

        for (int i = 0; i < kItemList.Count; ++i)//判断武将图标在左侧武将队伍上点击的是哪个武将头像
        {
            if (kItemList[i] == kGo)
            {
                nIndex = i;
                break;
            }
        }

        if (nIndex == -1)//没有武将头像被点击
        {
            return;
        }

        // Kept so the card-picker callback knows which troop to update.
        m_nTabIndex = nIndex;//该武将头像对应的下标

        SCDataTroops kTroopData = PlayerData.Instance().GetDataObject<SCDataTroops>(DataTypeIndex.DTI_Troops);
        int nGuid = kTroopData.troops[nIndex].commandercardguid;//被点击的武将的编号
        Card pkCard = Singleton<SYSCardSystem>.Instance().FindOneCard(nGuid);//通过武将编号寻找被点击的武将
        
        if (pkCard == null)//如果被点击的儿子寻找结果为空则控制卡
        {
            //调用控制卡
           showCardSelectUI();//选择卡片

        }
        else//找到了武将
        {
            SendMessageUpwards("OnGuidChange", nGuid);//发送信息给自身及父游戏物体的OnGuidChange方法，带一个参数nGuid

            gameObject.SetActive(false);//组件失效
        }
    }

    void showCardSelectUI()
    {
        if (m_nTabIndex >= PlayerData.Instance().GetIndexLimitValue(0))
            return;

        CardFilterController kController = new CardFilterController();

        CardUsingFilter kUsingFilter = new CardUsingFilter(CardUsingFilter.USING_FILTER_TYPE.UFT_KEEP, false);

        kUsingFilter.AddUsingState(ECardUsingState.CUS_Free);

        // 脱离主将向主将过滤器(判断是否主将)
        CardTroopIDFilter kRemoveMasterLike = new CardTroopIDFilter(CardTroopIDFilter.TROOP_ID_FILTER_TYPE.TIFT_REMOVE);

        // Scans five troops. Every chief's troop id is collected so that cards sharing it are
        // removed from the picker.
        for (int i = 0; i < 5; ++i)
        {
            sanguoprotocol.SCDataTroops.OneTroop kTroop = PlayerData.Instance().GetDataObject<SCDataTroops>(DataTypeIndex.DTI_Troops).troops[i];
            if (kTroop.commandercardguid != SYSCardSystem.INVALID_GUID)
            {
                Card pkCard = Singleton<SYSCardSystem>.Instance().FindOneCard(kTroop.commandercardguid);
                if (pkCard != null)
                {
                    kRemoveMasterLike.AddTroopID(pkCard.TroopID());
                }
            }
        }

        kController.AddFilter(kRemoveMasterLike);
        // The two filters together keep only cards that are free and that share no troop id with a
        // current chief.
        kController.AddFilter(kUsingFilter);

        //谁在前面, 优先, 是这样来排序卡片列表(从高到低)
        CardSorter kListSorter = new CardSorter();
        //排序:品质由大到小
        CardQualityComparer kOrderQuality = new CardQualityComparer(CardQualityComparer.QUALITY_SORT_TYPE.QST_BIG_IN_FRONT);
        //排序:战力由大到小（由正反、合计进行排序）
        CardAbilityComparer kOrderAbility = new CardAbilityComparer(ECardAbility.CA_Zhanli, CardAbilityComparer.ABILITY_SORT_TYPE.ZST_BIG_IN_FRONT, 0);
        //排序:主将等级由大到小
        CardLevelComparer kOrderLevel = new CardLevelComparer(CardLevelComparer.LEVEL_SORT_TYPE.LST_BIG_IN_FRONT);
        //排序:ID大小由小到大
        CardIdComparer kOrderId = new CardIdComparer(CardIdComparer.ID_SORT_TYPE.IST_SML_IN_FRONT);

        // 卡片列表品质排序(大品质在前)
        kListSorter.AddComparer(kOrderQuality);
        // 卡片列表战力排序(大战力在前)
        kListSorter.AddComparer(kOrderAbility);
        // 卡片列表等级排序(大等级在前)
        kListSorter.AddComparer(kOrderLevel);
        // 卡片列表Id排序(小Id在前)
        kListSorter.AddComparer(kOrderId);

        // Comparators apply in the order added: quality first, with ties broken by power, then
        // level, then id.
        CardListGenerator kGenerator = new CardListGenerator();
        kGenerator.SetFitlerController(kController);
        kGenerator.SetSorter(kListSorter);

        // If no dialog is returned, no handlers are attached and nothing else happens.
        GameObject pkDlg = Singleton<UIManager>.Instance().ShowSelectCardUI(true);

        if (pkDlg == null)
        {
            return;
        }
        UICardSelect pkCS = pkDlg.GetComponent<UICardSelect>();
        // The handlers are added each time the picker opens.
        pkCS.m_eventOnCardSelect += OnCardSelectUIOK;
        pkCS.m_eventOnCardSelectCancel += OnCardSelectUICancel;
        pkCS.SetParams(kGenerator, ESelectMode.SM_Single);
    }

    void OnCardSelectUIOK(List<int> nCardList)
    {
        if (nCardList.Count < 1)
        {
            return;
        }

        // A selected guid of 0 is ignored when the troop has no chief, and passed on when it
        // already has one.
        if (nCardList[0] == 0 && PlayerData.Instance().GetDataObject<SCDataTroops>(DataTypeIndex.DTI_Troops).troops[m_nTabIndex].commandercardguid == 0)
        {
            //卡片列表中的空洞被选择
            return;
        }

        // Saves the chosen card as chief of the troop whose entry was clicked.
        SYSBuduiSystem.SaveAndSend_TroopsRoleChanged(m_nTabIndex, ETroopRoles.TR_Chief, nCardList[0]);
    }

    void OnCardSelectUICancel(List<int> kList)
    {
    }
}
