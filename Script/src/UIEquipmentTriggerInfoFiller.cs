/*
 * Fills one trigger-notice row in one of two layouts, chosen by the team flag. The single-caster
 * layout shows a portrait or creature icon, an equipment icon and a coloured background; the team
 * layout shows a card icon and a skill name. IsPlaying reports the row's animation state, which
 * the trigger list polls to decide when the row can be reused.
 */
using UnityEngine;

public class UIEquipmentTriggerInfoFiller : MonoBehaviour
{
    public GameObject		m_kObjCast;
    public GameObject		m_kHead;
    public GameObject		m_kCreature;
    public UITexture		m_kCreatureTex;
    public UISprite			m_kBg;
    public Animation		m_kAnimation;
    public UITexture		m_kEquipIcon;
    /// <summary>
    /// Created on the first non-creature fill and reused afterwards; later fills only change its
    /// ID.
    /// </summary>
    private UIPortraitById	m_kPortrait;

    public GameObject		m_kObjTeamCast;
    public UITexture		m_kCardIcon;
    public UILabel			m_kLabSkillName;
    private bool			m_bTeam;

    /// <summary>
    /// Enemy entries use Blue and all others use Red; the colour goes to the background in one
    /// layout and to the skill name text in the other.
    /// </summary>
    Color Red = new Color(0.9647059f, 0.28235295f, 0.28235295f);
    Color Blue = new Color(0.1764706f, 0.45882353f, 0.87058824f);

    public bool IsPlaying()
    {
        return m_kAnimation.isPlaying;
    }

    public void Fill(int cardcsvid, string name2, bool enemy, bool creature, bool team)
    {
        m_bTeam = team;

        if (m_bTeam)
        {
            ShowTeamCast(cardcsvid, name2, enemy, creature);
        }
        else
        {
            ShowCast(cardcsvid, name2, enemy, creature);
        }
    }

    void ShowCast(int cardcsvid, string name2, bool enemy, bool creature)
    {
        if (m_kObjCast == null)
        {
            return;
        }

        m_kCreature.SetActive(creature);
        m_kHead.SetActive(!creature);

        //血脉技能显示妖
        if (creature)
        {
            // If the CSV has no row for the ID, the creature texture keeps whatever the last fill
            // loaded.
            CSVEquipmentGolem.Item kGolem = CSVEquipmentGolem.Instance().GetItem(cardcsvid);
            if (kGolem != null)
            {
                RenderUtility.LoadUITexture(m_kCreatureTex, kGolem.strIcon,
                    RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
            }
        }
        else
        {
            if (m_kPortrait == null)
            {
                m_kPortrait = UICardFactory.GetUIPortraitById();
                m_kPortrait.gameObject.SetActive(true);
                UIManager.AddChild(m_kHead, m_kPortrait.gameObject);
            }

            m_kPortrait.SetId(cardcsvid);
        }

        RenderUtility.LoadUITexture(m_kEquipIcon, name2,
            RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");

        m_kBg.color = enemy ? Blue : Red;
    }

    void ShowTeamCast(int cardcsvid, string name2, bool enemy, bool creature)
    {
        if (m_kObjTeamCast == null)
        {
            return;
        }

        string cardIconName = CSVUtility.GetWarriorBitIconPortrait(cardcsvid);

        // Names a card-list texture as the fallback here, instead of the transparent one used by
        // the other loads.
        RenderUtility.LoadUITexture(m_kCardIcon, cardIconName,
            RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "UITexture/card_list/who");

        m_kLabSkillName.text = name2;

        m_kLabSkillName.color = enemy ? Blue : Red;
    }
}
