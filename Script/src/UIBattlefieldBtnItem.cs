/*
 * A battlefield button for one warrior, identified by the global ID that SetGlobalIndex stores.
 * Start looks up that warrior and its skill, shows the skill name, records the skill's morale
 * cost, and attaches a scaled portrait whose child collider is disabled. Each frame, Update opens
 * the skill description panel while the parent's selected warrior matches this ID and closes it
 * otherwise. _updateHPMorale then refreshes the HP bar, the castable outline and the killed state.
 * Once the warrior is dead, refreshing stops, and if it is still selected the panel closes and the
 * parent's cast button root and target monitor are cleared.
 */
using UnityEngine;

public class UIBattlefieldBtnItem : MonoBehaviour
{
    public UISlider m_kHP;
    public GameObject m_SkillDescRoot;
    public UILabel m_kSkillName;

    public UIBattlefield m_kUIParent;
    /// <summary>
    /// True only after this warrior was selected while red side morale met the cost, and reset when
    /// morale drops below it. It is passed to the parent on every click.
    /// </summary>
    private bool m_bCanCastSkill = false;
    private float m_fNeedMorale = 0.0f;
    private UIPortraitById m_kCardUI = null;
    private int m_nGID = 0;

    private bool m_bExpandOut = false;
    private bool m_bDead = false;

    void Start()
    {
        UIEventListener.Get(gameObject).onClick += OnWarriorBtnClick;
        gameObject.SetActive(true);

        // The lookup happens once, so m_nGID must already be set through SetGlobalIndex before
        // this component starts.
        var warrior = Game.Instance().GetBattlefield().GetWarriors().GetWarriorByGlobalID(m_nGID);
        var skill = CSVSkill.Instance().GetItem(warrior.GetSkillID());
        string sSkillName = string.Empty;
        if (skill != null)
        {
            sSkillName = skill.strName;
            // With no skill row, m_fNeedMorale stays 0, so any morale of 0 or more later counts as
            // enough.
            m_fNeedMorale = skill.fNeedMoral;
        }
        m_kSkillName.text = sSkillName;

        // UI
        var ui = UICardFactory.GetUIPortraitById();
        ui.SetId(warrior.m_nCsvID);
        UIManager.AddChild(gameObject, ui.gameObject);
        ui.gameObject.SetActive(true);
        ui.transform.localScale = new Vector3(0.9f, 0.9f, 1.0f);
        m_kCardUI = ui;
        Collider uiCollider = ui.GetComponentInChildren<Collider>();
        if (uiCollider != null)
        {
            uiCollider.enabled = false;
        }


        m_SkillDescRoot.SetActive(false);
    }

    void Update()
    {
        // After death, only deselection cleanup runs: the panel closes and the battlefield's cast
        // button root and monitored warrior ID (-1) are reset while this ID is still selected.
        if (m_bDead)
        {
            if (m_kUIParent.m_nSelectedWarrior == m_nGID)
            {
                if (m_bExpandOut)
                {
                    setSkillPanelIn();
                }

                if (Game.Instance().GetBattlefield().m_kUIBattlefield != null)
                {
                    Game.Instance().GetBattlefield().m_kUIBattlefield.ShowSkillCastBtnRoot(false);
                }

                if (Game.Instance().GetBattlefield().m_kSkillTargetsUpdater != null)
                {
                    Game.Instance().GetBattlefield().m_kSkillTargetsUpdater.SetMornitorWarriorID(-1);
                }
            }

            return;
        }


        // Panel visibility follows the parent's selection, so selecting another warrior closes
        // this panel on the next frame.
        if (m_kUIParent.m_nSelectedWarrior == m_nGID)
        {
            if (!m_bExpandOut)
            {
                setSkillPanelOut();
            }
        } else
        {
            if (m_bExpandOut)
            {
                setSkillPanelIn();
            }
        }


        _updateHPMorale();
    }

    //-------------------------------------------------
    public void SetLocalPosition(Vector3 kLocalPos) { transform.localPosition = kLocalPos; }
    public void SetGlobalIndex(int nIndex) { m_nGID = nIndex; }

    //-------------------------------------------------
    public void OnWarriorBtnClick(GameObject kGo)
    {
        // Clicks are ignored while the battle system runs in replay mode.
        if (Singleton<SYSBattleSystem>.Instance().GetModeRunning(EDllRunMode.RM_REPLAY))
            return;
        // The morale cost is rounded for the parent, e.g. 2.6 becomes 3.
        m_kUIParent.WarriorBtnClick(m_nGID, m_bCanCastSkill, Mathf.RoundToInt(m_fNeedMorale));
        if (m_bCanCastSkill)
        {
            setSkillPanelOut();
        }
    }

    private void _updateHPMorale()
    {
        var warrior = Game.Instance().GetBattlefield().GetWarriors().GetWarriorByGlobalID(m_nGID);
        if (warrior == null)
            return;

        float fHP = warrior.GetHPPercent();
        float fCurrentMorale = Game.Instance().GetBattlefield().GetWarriors().GetMorale(ESide.SIDE_Red);

        if(m_kUIParent == null)
        {
            return;
        }

        m_kHP.sliderValue = fHP;
        // This counts as greater-or-equal with a float tolerance, so a morale of 4.9999999 against
        // a cost of 5 still enables the outline.
        if (fCurrentMorale > m_fNeedMorale
            || Mathf.Approximately(fCurrentMorale, m_fNeedMorale))
        {
            m_kCardUI.SetOutlineEffect(true);
            // The flag makes this notify the parent once when a selected warrior becomes castable,
            // without waiting for a new click.
            if (m_kUIParent.m_nSelectedWarrior == m_nGID
                && !m_bCanCastSkill)
            {
                m_bCanCastSkill = true;
                m_kUIParent.WarriorBtnClick(m_nGID, m_bCanCastSkill, Mathf.RoundToInt(m_fNeedMorale));
            }
        } else
        {
            m_kCardUI.SetOutlineEffect(false);
            // Clearing the flag here lets the notification above fire again the next time morale
            // reaches the cost.
            m_bCanCastSkill = false;
        }

        // m_bDead makes this block run once. Afterwards Update returns early, so HP and morale
        // stop refreshing and the button's own collider stays off.
        if (!m_bDead
            && warrior != null
            && warrior.m_bWarriorDead)
        {
            m_kCardUI.m_kUIPortrait.SetKilled(true);
            m_bDead = true;
            m_kCardUI.SetOutlineEffect(false);
            if( collider != null )
            {
                collider.enabled = false;
            }
        }
    }

    /// <summary>
    /// Toggles between the open and closed panel states.
    /// </summary>
    private void SkillExpand()
    {
        if (m_bExpandOut)
        {
            setSkillPanelIn();
        } else
        {
            setSkillPanelOut();
        }
    }

    private void setSkillPanelOut()
    {
        if (!m_bExpandOut)
        {
            m_SkillDescRoot.SetActive(true);
            m_bExpandOut = true;
        }
    }

    /// <summary>
    /// Both panel setters check m_bExpandOut first, so repeated calls do not toggle the root again.
    /// </summary>
    public void setSkillPanelIn()
    {
        if (m_bExpandOut )
        {
            m_SkillDescRoot.SetActive(false);
            m_bExpandOut = false;
        }
    }
}
