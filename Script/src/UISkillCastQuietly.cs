/*
 * Static helpers that report skill triggers and team deaths to battlefield UI managers instead of
 * the full cast banner. Show records the skill icon in equipment trigger info and, outside team
 * battles, plays a top effect over the warrior's HP bar; ShowTeamSkillCast records the skill name
 * in skill trigger info; ShowTeamDead plays one fixed effect.
 */
using System;

public class UISkillCastQuietly
{
    static public void Show(int warriorId, int skillId)
    {
        Warrior warrior = Game.Instance().GetBattlefield().GetWarriors().GetWarriorByGlobalID(warriorId);
        int cardId = warrior.GetCSVID();

        string icon = MakeSkillCastQuietly.Instance().GetSkillRightIcon(skillId);

        // True only for SIDE_Blue; any other side is reported as not blue.
        bool bBlue = LogicDllInterface.GetSide(warriorId) == ESide.SIDE_Blue;

        bool bCreatureCard = warrior.IsCreature();

        Game.Instance().GetBattlefield().GetEquipmentTriggerInfo().AddSkillInfo(cardId, icon, bBlue, bCreatureCard, false);

        // 只是实现了2v2当中的技能触发信息，没有实现顶上的技能效果表现
        if (Singleton<SYSBattleSystem>.Instance().IsTeamBattleType(-1))
        {
            return;
        }

        string fx = MakeSkillCastQuietly.Instance().GetSkillTopIcon(skillId);

        // An empty top icon means no overhead effect, so only the trigger entry is recorded.
        if (fx == String.Empty)
        {
            return;
        }

        Game.Instance().GetBattlefield().GetUIHPMgr().PlayFx(warriorId, fx);
    }

    static public void ShowTeamSkillCast(int warriorId, int skillId)
    {
        Warrior warrior = Game.Instance().GetBattlefield().GetWarriors().GetWarriorByGlobalID(warriorId);
        int cardId = warrior.GetCSVID();

        string name = string.Empty;
        CSVSkill.Item itemSkill = CSVSkill.Instance().GetItem(skillId);
        // A missing skill row still records the entry, with an empty name.
        if (null != itemSkill)
        {
            name = itemSkill.strName;
        }

        bool bBlue = LogicDllInterface.GetSide(warriorId) == ESide.SIDE_Blue;

        bool bCreatureCard = warrior.IsCreature();

        Game.Instance().GetBattlefield().GetSkillTriggerInfo().AddSkillInfo(cardId, name, bBlue, bCreatureCard, true);
    }
    static public void ShowTeamDead(int warriorId)
    {
        string fx = "Effect/Battle/fx_jikui_zi";
        Game.Instance().GetBattlefield().GetUIHPMgr().PlayFx(warriorId, fx);
    }
};
