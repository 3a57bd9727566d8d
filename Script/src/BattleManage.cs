/*
 * Switches the battle scene between the BattleBuzhen object and the Battlefield object. Awake
 * hides both and subscribes to the enter-battle and screen-effect messages. Start shows
 * BattleBuzhen when buzhen data exists and the battlefield otherwise; the enter-battle message
 * later hides BattleBuzhen and shows the battlefield. While buzhen is unfinished, Update polls the
 * troop data's dirty flag and refreshes the buzhen data whenever it changes.
 */
using UnityEngine;

public class BattleManage : MonoBehaviour
{
    public Battlefield m_kBattleField;
    public BattleBuzhen m_kBattleBuzhen;

    ScreenOverlayEx m_kScreenEffect;

    /// <summary>
    /// The flag is captured when the component is constructed, so a troop change made before the
    /// first Update still counts as a change.
    /// </summary>
    int m_nTroopsDirtyFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_Troops);

    void Awake()
    {
        m_kBattleField.gameObject.SetActive(false);
        m_kBattleBuzhen.gameObject.SetActive(false);

        MessageHelper.AddListener(MessageName.MN_EnterbattleFromBuzhen, EnterBattlefieldFromBuzhen);
        MessageHelper.AddListener<bool>(MessageName.MN_PlayScreenEffect, PlayScreenEffect);
    }

    void PlayScreenEffect(bool bForward)
    {
        if (m_kScreenEffect != null)
        {
            m_kScreenEffect.PlayAni(bForward);
        }
    }

    void OnDestroy()
    {
        MessageHelper.RemoveListener(MessageName.MN_EnterbattleFromBuzhen, EnterBattlefieldFromBuzhen);
        MessageHelper.RemoveListener<bool>(MessageName.MN_PlayScreenEffect, PlayScreenEffect);
    }

	// Update is called once per frame
	void Update ()
	{
	    // Nothing is polled once buzhen is finished or its object is gone.
	    if (m_kBattleBuzhen == null || m_kBattleBuzhen.IsBuzhenFinished())
	    {
	        return;
	    }

        //如果布阵还没有结束，阵型数据还在变化，
        // 这里做一个检查，刷新部队数据给布阵界面
	    if (Singleton<UIManager>.Instance().IsUIOpen(FULLSCREENUI.UI_Buzhen_New, true) && m_kBattleBuzhen.gameObject.activeSelf)
        {
            // The new flag is stored before refreshing, so each change that is seen triggers one
            // refresh rather than one per frame.
            if (m_nTroopsDirtyFlag != PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_Troops))
            {
                m_nTroopsDirtyFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_Troops);
                Singleton<SYSBuzhen>.Instance().RefreshBuzhenData();

                //内存设计的问题，这里做一个refresh
                BattleBuzhen battleBuzhen = Game.Instance().GetBattleBuzhen();
                if (battleBuzhen != null)
                {
                    battleBuzhen.ResetTroopPlan();
                }
            }
        }
	}

    void Start()
    {
        if (Singleton<SYSBuzhen>.Instance().HasBuzhenData())
        {
            if (m_kScreenEffect == null)
            {
                // The overlay is loaded only on the buzhen path, so PlayScreenEffect does nothing
                // when the scene starts directly in the battlefield.
                GameObject kObject = ResourceMgr.LoadResources("UI/UI_ScreenEffect_Prefab");
                m_kScreenEffect = kObject.GetComponent<ScreenOverlayEx>();
            }

            m_kBattleField.gameObject.SetActive(false);
            m_kBattleBuzhen.gameObject.SetActive(true);
        }
        else
        {
            m_kBattleField.gameObject.SetActive(true);
            m_kBattleBuzhen.gameObject.SetActive(false);
        }
    }

    void EnterBattlefieldFromBuzhen()
    {
        if (m_kBattleBuzhen != null)
        {
            m_kBattleBuzhen.Clear(false);
            m_kBattleBuzhen.gameObject.SetActive(false);
        }

        m_kBattleField.gameObject.SetActive(true);
    }
}
