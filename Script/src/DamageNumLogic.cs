/*
 * Shows floating combat numbers above one warrior's health bar. Each frame, Update polls the
 * warrior's WarriorData for damage, cure, force and intelligence changes and for the parry flag.
 * Each new event is shown on a label from a fixed pool of ten clones. A new event is found by
 * comparing the dirty counters kept in WarriorData with the copies kept here, so a value is shown
 * once per counter change rather than every frame. Every label is built as a list of sprite names,
 * usually an optional word sprite followed by "Num" plus each character of the number, and then
 * gets an animation clip and a color. The animation clips are not set by the constructor; the
 * owner assigns them after construction, before numbers are shown.
 */
using UnityEngine;
using System.Collections.Generic;
using ProtoBuf;
using sanguoprotocol;

public partial class UIHPBarItem : MonoBehaviour
{
    /// <summary>
    /// Nested helper owned by a UIHPBarItem. It has no Unity component of its own and runs only
    /// when the owner's Update calls this Update.
    /// </summary>
    public class DamageNumLogic
    {
        /// <summary>
        /// Selects the clip index into m_kAnimClips. AT_COUNT is only the array length, not a type
        /// that is played.
        /// </summary>
        public enum AnimType : int
        {
            AT_DAMAGE_NORMAL = 0,
            AT_DAMAGE_SPECIAL,
            AT_DAMAGE_SKILL,
            AT_CURE_SKILL,

            AT_COUNT,
        }

        /// <summary>
        /// Pool size: at most ten numbers exist together, and the eleventh request reuses the
        /// oldest label and restarts its animation.
        /// </summary>
        public const int ms_MaxDamageLabelCount = 10;
        const int ms_maxInitPos = 5;
        /// <summary>
        /// Round-robin cursor into the label pool, kept in 0..9 by the modulo in _getFreeLabel.
        /// </summary>
        private int m_nFreeLabelIndex = 0;
        public UIAtlasTypography[] m_kDmgLabels = new UIAtlasTypography[ms_MaxDamageLabelCount];
        private GameObject[] m_kDmgLabelObjs = new GameObject[ms_MaxDamageLabelCount];

        /// <summary>
        /// Last seen dirty counter per effect type. bOnce entries and repeated entries each have
        /// their own dictionary, so a change in one kind is never hidden by the other kind's
        /// counter.
        /// </summary>
        private Dictionary<ESkillUIEffectType, int> m_SingleDamageDirtyFlag = new Dictionary<ESkillUIEffectType, int>();
        private Dictionary<ESkillUIEffectType, int> m_MultiDamageDirtyFlag = new Dictionary<ESkillUIEffectType, int>();
        /// <summary>
        /// Cure counters are single values shared by every cure entry, not kept per type.
        /// </summary>
        private int m_SingleCureDirtyFlag = 0;
        private int m_MultiCureDirtyFlag = 0;
        private int[] m_arrCureDirtyFlag = new int[2];

        /// <summary>
        /// Counts the force and intelligence labels shown during the current Update. While it is
        /// non-zero, later plain labels in the same frame are lifted by m_fBuffInterval. Update
        /// resets it at its end.
        /// </summary>
        private int m_nBuffNum = 0;
        private int m_nForceChangeDirtyFlag = 0;
        private int m_nIntelligenceChangeDirtyFlag = 0;

        private Warrior m_kWarrior;

        // 特殊攻击的伤害飘字有5个位置可以选择，不能让他们重叠起来，错开显示
        private float m_fBuffInterval = 50;
        /// <summary>
        /// Index of the offset handed out last; _getSpecialAttackPos advances it before reading.
        /// </summary>
        private int m_nCurPosIndex = 0;
        private Vector3[] m_kSpecialAttackInitPos = new Vector3[ms_maxInitPos];

        /// <summary>
        /// Indexed by AnimType. UIHPBarItem replaces this array with its own inspector array in its
        /// _init.
        /// </summary>
        public AnimationClip[] m_kAnimClips = new AnimationClip[(int)AnimType.AT_COUNT];
        public AnimationClip m_kAnimClipCure;
        public AnimationClip m_kAnimClipStrengthen;
        public AnimationClip m_kAnimClipWeaken;

        /// <summary>
        /// Clones the template into the pool, which destroys the template. It then seeds both
        /// damage dictionaries with 0 for every ESkillUIEffectType value, SUI_Count included, so
        /// the indexer lookups in _updateDamage always find a key. A data counter still at 0
        /// therefore counts as already shown.
        /// </summary>
        public DamageNumLogic( GameObject kLabelItem, Warrior kw)
        {
            _cloneItems(kLabelItem);

            m_kWarrior = kw;

            foreach (ESkillUIEffectType eT in System.Enum.GetValues(typeof(ESkillUIEffectType)))
            {
                m_SingleDamageDirtyFlag.Add(eT, 0);
                m_MultiDamageDirtyFlag.Add(eT, 0);
            }
            _initPos();
        }

        /// <summary>
        /// Five fixed local offsets around the label anchor: centre, left, right, upper left and
        /// upper right.
        /// </summary>
        void _initPos()
        {
            m_kSpecialAttackInitPos[0] = new Vector3(0, 0, 0);
            m_kSpecialAttackInitPos[1] = new Vector3(-16, 0, 0);
            m_kSpecialAttackInitPos[2] = new Vector3(16, 0, 0);
            m_kSpecialAttackInitPos[3] = new Vector3(-16, 12, 0);
            m_kSpecialAttackInitPos[4] = new Vector3(16, 12, 0);
        }

        /// <summary>
        /// Advances first, then reads, so the first call after construction returns index 1. After
        /// index 4 it wraps, since 5 % 5 = 0.
        /// </summary>
        Vector3 _getSpecialAttackPos()
        {
            m_nCurPosIndex++;
            m_nCurPosIndex %= ms_maxInitPos;
            return m_kSpecialAttackInitPos[m_nCurPosIndex];
        }

        public void Pause()
        {
        }

        public void Resume()
        {

            // Replays the animation of every pooled label, including inactive ones. The owner
            // calls this when the bar is shown again.
            foreach (var label in m_kDmgLabelObjs)
            {
                ResourceMgr.ReplayAnimation(label);
            }
        }

        public void Update()
        {
            if (m_kWarrior == null)
            {
                return;
            }

            // Order matters for the buff lift. Damage and cure run while m_nBuffNum is still 0, so
            // they sit at the base position. Force and intelligence changes then raise the count,
            // so an intelligence label after a force label in the same frame, and a parry label
            // after either, are lifted.
            _updateDamage(m_kWarrior );
            _updateSkillCure(m_kWarrior );
            _updateForceChage(m_kWarrior );
            _updateIntelligenceChange( m_kWarrior );

            WarriorData data = m_kWarrior.GetData();
            // The parry flag is consumed here, so it shows once each time it is set.
            if (data.m_bChidun)
            {
                _showChidun();
                data.m_bChidun = false;
            }

            // Clears the per-frame buff count so the next frame's labels start at the base
            // position.
            if (m_nBuffNum != 0)
            {
                m_nBuffNum = 0;
            }
        }

        /// <summary>
        /// Hands out the next pool slot whether or not its previous number has finished animating.
        /// It places the slot at one of the five special offsets, at the lifted buff position or at
        /// the anchor, then activates both the slot and the typography object inside it.
        /// </summary>
        private UIAtlasTypography _getFreeLabel(bool bNeedChangePos)
        {
            int nCurIndex = m_nFreeLabelIndex;
            ++m_nFreeLabelIndex;
            m_nFreeLabelIndex = m_nFreeLabelIndex % ms_MaxDamageLabelCount;

            UIAtlasTypography kFreeLabel = m_kDmgLabels[nCurIndex];
            if (bNeedChangePos)
            {
                // Each special-offset request moves on to the next of the five offsets, so
                // consecutive special numbers don't overlap.
                m_kDmgLabelObjs[nCurIndex].transform.localPosition = _getSpecialAttackPos();
            }
            else
            {
                // buff的数值
                if (m_nBuffNum != 0)
                {
                    m_kDmgLabelObjs[nCurIndex].transform.localPosition = new Vector3(0, m_fBuffInterval, 0);
                }
                else
                {
                    m_kDmgLabelObjs[nCurIndex].transform.localPosition = Vector3.zero;
                }
            }

            m_kDmgLabelObjs[nCurIndex].SetActive(true);

            if (!kFreeLabel.gameObject.activeSelf)
            {
                kFreeLabel.gameObject.SetActive(true);
            }

            return kFreeLabel;
        }

        /// <summary>
        /// Each clone is added under the template's parent so it shares the bar's layout. Each one
        /// starts inactive with unit scale. The template is destroyed once all ten clones exist.
        /// </summary>
        private void _cloneItems(GameObject kLabelItemObj)
        {
            for (int i = 0; i < ms_MaxDamageLabelCount; ++i)
            {
                var obj = NGUITools.AddChild(kLabelItemObj.transform.parent.gameObject, kLabelItemObj);

                m_kDmgLabelObjs[i] = obj;
                m_kDmgLabels[i] = obj.GetComponentInChildren<UIAtlasTypography>();
                m_kDmgLabelObjs[i].SetActive(false);
                
                obj.transform.localScale = new Vector3(1, 1, 1);
            }

            Destroy(kLabelItemObj);
        }

        /// <summary>
        /// Red is 139/255, green 0 and blue 1. _setDmgColor uses it for damage whose
        /// bCDamageChanged flag was set.
        /// </summary>
        public static Color Violet = new Color(1.0f / 255 * 139, 0, 1);
        /// <summary>
        /// For each effect type, sums the damage of every entry whose dirty counter changed, zeroes
        /// each consumed entry, then shows one number per type. Example: two normal-attack entries
        /// of 30 and 45 with new counters give one label of 75, before the random spread below.
        /// </summary>
        private void _updateDamage(Warrior kW )
        {
            // Scratch arrays indexed by the effect type's integer value and sized to SUI_Count.
            bool[] bDmgChanged = new bool[(int)ESkillUIEffectType.SUI_Count];
            float[] fDmgs = new float[(int)ESkillUIEffectType.SUI_Count];
            bool[] bCDmgChanged = new bool[(int)ESkillUIEffectType.SUI_Count];
            if (kW == null)
            {
                return;
            }
            
            WarriorData data = kW.GetData();
            foreach (ESkillUIEffectType eT in System.Enum.GetValues(typeof(ESkillUIEffectType)))
            {
                if (eT == ESkillUIEffectType.SUI_Count)
                    continue;

                foreach (var v in data.m_DamageData[eT])
                {
                    // Zero-damage entries are skipped without storing their counter, so their
                    // counter change is picked up later once the damage is non-zero.
                    if (Mathf.Approximately(v.fDamage, 0))
                        continue;

                    bool bChanged = false;
                    if (v.bOnce == true)
                    {
                        // The stored counter is keyed by the entry's own eType, while the total
                        // goes into the slot for the loop's eT.
                        if (v.nDirty != m_SingleDamageDirtyFlag[v.eType])
                        {
                            bChanged = true;
                            m_SingleDamageDirtyFlag[v.eType] = v.nDirty;
                        }
                    }
                    else
                    {
                        if (v.nDirty != m_MultiDamageDirtyFlag[v.eType])
                        {
                            bChanged = true;
                            m_MultiDamageDirtyFlag[v.eType] = v.nDirty;
                        }
                    }

                    if (bChanged)
                    {
                        fDmgs[(int)eT] += v.fDamage;
                        // Only the last changed entry's flag is kept for the type, since this line
                        // assigns rather than combines.
                        bCDmgChanged[(int)eT] = v.bCDamageChanged;
                        v.fDamage = 0;
                        v.bCDamageChanged = false;
                        bDmgChanged[(int)eT] = true;
                    }
                }
            }

            for (int i = 0; i < fDmgs.Length; ++i)
            {
                // 显示伤害数字
                if (i == (int)ESkillUIEffectType.SUI_NoramlAttack && !SYSServerSystem.Instance().BeConnectLan)
                {
                    // When not connected over LAN, normal-attack totals are scaled by a random
                    // factor from 1.0 to 1.1. For example, 100 becomes a value from 100 to 110,
                    // which is rounded when shown.
                    fDmgs[i] *= Random.Range(1f, 1.1f);
                }

                if (bDmgChanged[i])
                {
                    // The crit flag is cleared only when a normal-attack number is actually shown,
                    // so otherwise it waits for the next changed normal attack.
                    if (data.m_bCritDamage && i == (int)ESkillUIEffectType.SUI_NoramlAttack)
                    {
                        _showCritDmg( Mathf.RoundToInt(fDmgs[i]));
                        data.m_bCritDamage = false;
                    }
                    else
                    {
                        // bSpecialDmg is false here, so damage labels use the base or lifted
                        // position.
                        _showDmg((ESkillUIEffectType)i, Mathf.RoundToInt(fDmgs[i]), false, bCDmgChanged[i]);
                    }
                }
            }
        }

        /// <summary>
        /// SUI_Other maps to the cure animation, and any type not listed falls back to the normal
        /// damage clip.
        /// </summary>
        AnimType _getAnimType( ESkillUIEffectType eType )
        {
            if (eType == ESkillUIEffectType.SUI_NoramlAttack)
            {
                return AnimType.AT_DAMAGE_NORMAL;
            }
            else if( eType == ESkillUIEffectType.SUI_SpecialAttack)
            {
                return AnimType.AT_DAMAGE_SPECIAL;
            }
            else if( eType == ESkillUIEffectType.SUI_Skill)
            {
                return AnimType.AT_DAMAGE_SKILL;
            }
            else if( eType == ESkillUIEffectType.SUI_Other)
            {
                return AnimType.AT_CURE_SKILL;
            }

            return AnimType.AT_DAMAGE_NORMAL;
        }

        /// <summary>
        /// Registers the clip under its name each time a label is reused, makes it the default
        /// clip, then replays it from the start.
        /// </summary>
        private void _playAnim( UILabel kLabel, AnimationClip kClip )
        {
            kLabel.animation.AddClip( kClip, kClip.name );
            kLabel.animation.clip = kClip;
            
            ResourceMgr.ReplayAnimation(kLabel.gameObject);
        }

        private void _playAnim(UIAtlasTypography kLabel, AnimationClip kClip)
        {
            kLabel.animation.AddClip(kClip, kClip.name);
            kLabel.animation.clip = kClip;
            
            ResourceMgr.ReplayAnimation(kLabel.gameObject);
        }

        /// <summary>
        /// Shows the single "Parry" sprite, using the cure clip, in white.
        /// </summary>
        private void _showChidun()
        {
            UIAtlasTypography kLabel = _getFreeLabel(false);
            List<string> spriteList = new List<string>();
            spriteList.Add("Parry");
            kLabel.Show(spriteList, 0, true);

            _playAnim(kLabel, m_kAnimClipCure);
            _setColor(kLabel, Color.white);
        }

        /// <summary>
        /// The crit layout is a "Crit" sprite followed by one sprite per digit, so 128 gives Crit,
        /// Num1, Num2, Num8. It always uses the normal-attack clip and yellow.
        /// </summary>
        private void _showCritDmg(int nDamage)
        {
            UIAtlasTypography kLabel = _getFreeLabel(false);
            List<string> spriteList = new List<string>();
            spriteList.Add("Crit");
            char c;
            string strnum = nDamage.ToString();
            for (int i = 0; i < strnum.Length; ++i)
            {
                c = strnum[i];
                spriteList.Add("Num" + c);
            }

            kLabel.Show(spriteList, 0, true);

            int nAnimType = (int)_getAnimType(ESkillUIEffectType.SUI_NoramlAttack);
            _playAnim(kLabel, m_kAnimClips[nAnimType]);
            _setColor(kLabel, Color.yellow);
        }

        /// <summary>
        /// One sprite per character of the decimal string. The animation follows the effect type,
        /// and _setDmgColor picks the color.
        /// </summary>
        private void _showDmg(ESkillUIEffectType eType, int nDamage, bool bSpecialDmg, bool bCDamageChanged)
        {
            UIAtlasTypography kLabel = _getFreeLabel(bSpecialDmg);
            List<string> spriteList = new List<string>();
            char c;
            string strnum = nDamage.ToString();
            for (int i = 0; i < strnum.Length; ++i)
            {
                c = strnum[i];
                spriteList.Add("Num" + c);
            }

            kLabel.Show(spriteList, 0, true);

            int nAnimType = (int)_getAnimType( eType );
            _playAnim(kLabel, m_kAnimClips[nAnimType]);
            _setDmgColor( eType, kLabel, bCDamageChanged);
        }

        /// <summary>
        /// Cure numbers have no prefix sprite and use the cure clip in green.
        /// </summary>
        private void _showCure(int nCure)
        {
            UIAtlasTypography kLabel = _getFreeLabel(false);
            List<string> spriteList = new List<string>();
            char c;
            string strnum = nCure.ToString();
            for (int i = 0; i < strnum.Length; ++i)
            {
                c = strnum[i];
                spriteList.Add("Num" + c);
            }

            kLabel.Show(spriteList, 0, true);
            
            _playAnim( kLabel, m_kAnimClipCure);
            _setColor(kLabel, Color.green);
        }

        /// <summary>
        /// A negative change gets the Sub sprite, the weaken clip and purple. Zero or a positive
        /// change gets Add, the strengthen clip and orange. The digits come from
        /// nChange.ToString(), so -5 yields Force, Sub, Num-, Num5.
        /// </summary>
        private void _showForceChange(int nChange)
        {
            UIAtlasTypography kLabel = _getFreeLabel(false);
            List<string> spriteList = new List<string>();
            Color clr;
            AnimationClip anim;
            if (nChange < 0)
            {
                spriteList.Add("Force");
                spriteList.Add("Sub");
                clr = new Color(0.404f, 0.0039f, 0.404f, 1);
                anim = m_kAnimClipWeaken;
            }
            else
            {
                spriteList.Add("Force");
                spriteList.Add("Add");
                clr = new Color(1, 0.6f, 0.0039f, 1);
                anim = m_kAnimClipStrengthen;
            }
            char c;
            string strnum = nChange.ToString();
            for (int i = 0; i < strnum.Length; ++i)
            {
                c = strnum[i];
                spriteList.Add("Num" + c);
            }

            kLabel.Show(spriteList, 0, true);

            _playAnim(kLabel, anim);
            _setColor( kLabel, clr );
            // Counted so that later labels in this Update are lifted.
            ++m_nBuffNum;
        }

        /// <summary>
        /// Same layout, clips and colors as _showForceChange, but with an Intelligence prefix
        /// sprite.
        /// </summary>
        private void _showIntelligenceChange(int nChange)
        {
            UIAtlasTypography kLabel = _getFreeLabel(false);
            List<string> spriteList = new List<string>();
            Color clr;
            AnimationClip anim;
            if (nChange < 0)
            {
                spriteList.Add("Intelligence");
                spriteList.Add("Sub");
                clr = new Color(0.404f, 0.0039f, 0.404f, 1);
                anim = m_kAnimClipWeaken;
            }
            else
            {
                spriteList.Add("Intelligence");
                spriteList.Add("Add");
                clr = new Color(1, 0.6f, 0.0039f, 1);
                anim = m_kAnimClipStrengthen;
            }
            char c;
            string strnum = nChange.ToString();
            for (int i = 0; i < strnum.Length; ++i)
            {
                c = strnum[i];
                spriteList.Add("Num" + c);
            }

            kLabel.Show(spriteList, 0, true);

            _playAnim(kLabel, anim);
            _setColor(kLabel, clr);
            ++m_nBuffNum;
        }

        /// <summary>
        /// Normal attacks and life loss are violet when bCDamageChanged is set. Otherwise they are
        /// red for warriors on the E_Member side and white for others. Every other effect type is
        /// yellow.
        /// </summary>
        private void _setDmgColor( ESkillUIEffectType eT, UIAtlasTypography kLabel, bool bCDamageChanged )
        {
            Color clr = Color.white;
            if (eT == ESkillUIEffectType.SUI_NoramlAttack || eT == ESkillUIEffectType.SUI_LossOfLife)
            {
                if (bCDamageChanged)
                {
                    clr = Violet;
                }
                else if (m_kWarrior.GetSide() == GeneralTeam.E_Member)
                {
                    clr = Color.red;
                }
                else
                {
                    clr = Color.white;
                }
            }
            else
            {
                clr = Color.yellow;
            }

            kLabel.SetColor( clr );
        }

        /// <summary>
        /// This overload colors the label through an NGUIColorWrapper found in its children. If
        /// there is none, it logs an error and leaves the color unchanged.
        /// </summary>
        private void _setColor( UILabel kLabel, Color clr )
        {
            var comp = kLabel.GetComponentInChildren<NGUIColorWrapper>();
            if( comp == null )
            {
                Debug.LogError( "cant find NGUIColorWrapper" );
                return;
            }
            comp.SetColor( clr );
        }

        private void _setColor(UIAtlasTypography kLabel, Color clr)
        {
            kLabel.SetColor(clr);
        }

        /// <summary>
        /// Shows one label for every cure entry whose counter differs from the shared single or
        /// multi counter, then zeroes that entry. Because the counter is shared, two bOnce entries
        /// with counters 3 and 4 both show, and 4 is stored. Two entries with the same new counter
        /// show only the first.
        /// </summary>
        private void _updateSkillCure( Warrior kW )
        {
            WarriorData data = kW.GetData();
            if (data.m_CureData != null)
            {
                foreach( var skillcure in data.m_CureData )
                {
                    if (skillcure.bOnce == true)
                    {
                        if (skillcure.nDirty != m_SingleCureDirtyFlag)
                        {
                            _showCure( Mathf.RoundToInt(skillcure.fCure) );
                            skillcure.fCure = 0;
                            m_SingleCureDirtyFlag = skillcure.nDirty;
                        }
                    }
                    else
                    {
                        if (skillcure.nDirty != m_MultiCureDirtyFlag)
                        {
                            _showCure( Mathf.RoundToInt(skillcure.fCure) );
                            skillcure.fCure = 0;
                            m_MultiCureDirtyFlag = skillcure.nDirty;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// While the battlefield is paused the stored counter is left as it is, so a change made
        /// during the pause shows once fighting resumes. It appears as one label with the current
        /// m_fForceChange.
        /// </summary>
        private void _updateForceChage( Warrior kW )
        {
            WarriorData kData = kW.GetData();
            bool bPause = Game.Instance().GetBattlefield().m_bFightingIsPausing;
            if (kData.m_nForceChangeDirtyFlag != m_nForceChangeDirtyFlag && !bPause )
            {
                _showForceChange( Mathf.RoundToInt(kData.m_fForceChange) );
                m_nForceChangeDirtyFlag = kData.m_nForceChangeDirtyFlag;
            }
        }

        /// <summary>
        /// Same pause rule as _updateForceChage, applied to intelligence.
        /// </summary>
        private void _updateIntelligenceChange(Warrior kW)
        {
            WarriorData kData = kW.GetData();
            bool bPause = Game.Instance().GetBattlefield().m_bFightingIsPausing;
            if (m_nIntelligenceChangeDirtyFlag != kData.m_nIntelligenceChangeDirtyFlag && !bPause)
            {
                _showIntelligenceChange( Mathf.RoundToInt(kData.m_fIntelligenceChange) );
                m_nIntelligenceChangeDirtyFlag = kData.m_nIntelligenceChangeDirtyFlag;
            }
        }

        /// <summary>
        /// Groups damage types into four display categories. Hand2Hand and Sheji are normal
        /// attacks, Tuji through Chongfeng are special attacks, and Skill, Fire, Lighting, Ice,
        /// Poison and ForceSkill are skill damage. Anything else is SUI_Other.
        /// </summary>
        private ESkillUIEffectType GetDamageNumShowType(EDamageType eType)
        {
            switch (eType)
            {
                case EDamageType.DT_Hand2Hand:
                case EDamageType.DT_Sheji:
                    return ESkillUIEffectType.SUI_NoramlAttack;
                case EDamageType.DT_Tuji:
                case EDamageType.DT_Yingji:
                case EDamageType.DT_Qiangjian:
                case EDamageType.DT_Guanchuansheji:
                case EDamageType.DT_Zhanpo:
                case EDamageType.DT_Jianluan:
                case EDamageType.DT_Chongfeng:
                    return ESkillUIEffectType.SUI_SpecialAttack;
                case EDamageType.DT_Skill:
                case EDamageType.DT_Fire:
                case EDamageType.DT_Lighting:
                case EDamageType.DT_Ice:
                case EDamageType.DT_Poison:
                case EDamageType.DT_ForceSkill:
                    return ESkillUIEffectType.SUI_Skill;
            }

            return ESkillUIEffectType.SUI_Other;
        }
    }
}
