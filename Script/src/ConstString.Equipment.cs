public static partial class ConstString {
    /// <summary>
    /// Each getter in this class has the same shape. It passes a string literal, spelled exactly
    /// like its own property name, to Lan and returns Lan's result unchanged. Nothing is stored in
    /// a field, so every read makes a new call, and if Lan's answer changes over time the next read
    /// shows the change. A class cannot declare two members with the same name, and each key
    /// mirrors its name, so no two getters here pass the same key.
    /// </summary>
    public static string UI_GuildWar_Game_Begin_Time {
        get { return Lan("UI_GuildWar_Game_Begin_Time"); }
    }

    /// <summary>
    /// The key is a plain literal and is not derived from the identifier with nameof. Renaming this
    /// property with a refactoring tool updates every caller but leaves the string passed to Lan as
    /// it was. Edit the identifier and the literal together if they are meant to stay identical.
    /// </summary>
    public static string UI_GuildWar_DefenceCount {
        get { return Lan("UI_GuildWar_DefenceCount"); }
    }

    public static string UI_GuildWar_BelongTo {
        get { return Lan("UI_GuildWar_BelongTo"); }
    }

    public static string UI_GuildWar_Focus {
        get { return Lan("UI_GuildWar_Focus"); }
    }

    public static string UI_GuildWar_ActFight {
        get { return Lan("UI_GuildWar_ActFight"); }
    }

    public static string UI_GuildWar_Defence {
        get { return Lan("UI_GuildWar_Defence"); }
    }

    /// <summary>
    /// This getter and the two after it return separate texts. The properties contain no
    /// conditions, so the calling code decides which of them to show.
    /// </summary>
    public static string UI_GuildWar_Have_No_Battle_Count {
        get { return Lan("UI_GuildWar_Have_No_Battle_Count"); }
    }

    public static string UI_GuildWar_NoAction_Move {
        get { return Lan("UI_GuildWar_NoAction_Move"); }
    }

    public static string UI_GuildWar_NoAction_Fight {
        get { return Lan("UI_GuildWar_NoAction_Fight"); }
    }

    public static string UI_GuildWar_CmdInCD {
        get { return Lan("UI_GuildWar_CmdInCD"); }
    }

    public static string UI_GuildWar_CannotBuy {
        get { return Lan("UI_GuildWar_CannotBuy"); }
    }

    /// <summary>
    /// Unlike its neighbours, this key carries a Budui prefix rather than GuildWar. A getter's
    /// position in the class has no effect: each one stands alone, so regrouping or reordering
    /// properties changes no result.
    /// </summary>
    public static string UI_Budui_TroopLimit {
        get { return Lan("UI_Budui_TroopLimit"); }
    }

    public static string UI_GuildWar_BackUp {
        get { return Lan("UI_GuildWar_BackUp"); }
    }

    public static string UI_GuildWar_EnterFightPrompt {
        get { return Lan("UI_GuildWar_EnterFightPrompt"); }
    }

    /// <summary>
    /// The getter takes no parameters, so it cannot insert values into the text it returns. If the
    /// returned string holds placeholders, the caller must fill them, for example with
    /// string.Format.
    /// </summary>
    public static string UI_Tip_FormatDesc {
        get { return Lan("UI_Tip_FormatDesc"); }
    }
    public static string UI_Weapon_Recast01 {
        get { return Lan("UI_Weapon_Recast01"); }
    }

    /// <summary>
    /// Type01 through Type05 form a run of five numbered getters. No array or indexer covers them,
    /// so code that turns a number such as 3 into text must name UI_WarEquipment_Type03 itself or
    /// keep its own table. A sixth entry needs a new property here as well.
    /// </summary>
    public static string UI_WarEquipment_Type01 {
        get { return Lan("UI_WarEquipment_Type01"); }
    }

    public static string UI_WarEquipment_Type02 {
        get { return Lan("UI_WarEquipment_Type02"); }
    }

    public static string UI_WarEquipment_Type03 {
        get { return Lan("UI_WarEquipment_Type03"); }
    }

    public static string UI_WarEquipment_Type04 {
        get { return Lan("UI_WarEquipment_Type04"); }
    }

    public static string UI_WarEquipment_Type05 {
        get { return Lan("UI_WarEquipment_Type05"); }
    }

    public static string UI_WarEquipment_Zhanli {
        get { return Lan("UI_WarEquipment_Zhanli"); }
    }

    /// <summary>
    /// Easy, Normal and Hard are three independent keys. Nothing here encodes an order or relation
    /// between them, so any ranking of the three lives in the code that reads them.
    /// </summary>
    public static string UI_WarEquipment_Easy {
        get { return Lan("UI_WarEquipment_Easy"); }
    }

    public static string UI_WarEquipment_Normal {
        get { return Lan("UI_WarEquipment_Normal"); }
    }

    public static string UI_WarEquipment_Hard {
        get { return Lan("UI_WarEquipment_Hard"); }
    }

    public static string UI_WarEquipment_Get_Res {
        get { return Lan("UI_WarEquipment_Get_Res"); }
    }

    public static string UI_WarEquipment_Get_Ticket {
        get { return Lan("UI_WarEquipment_Get_Ticket"); }
    }

    /// <summary>
    /// The identifier and the key literal are spelled the same, letter for letter. The compiler
    /// does not check string contents, so changing the spelling of one without the other makes the
    /// property name and the key it passes diverge without any warning.
    /// </summary>
    public static string UI_WarEquipment_Finish_Tital {
        get { return Lan("UI_WarEquipment_Finish_Tital"); }
    }
    public static string UI_GuildWarFight_ConqureProgress {
        get { return Lan("UI_GuildWarFight_ConqureProgress"); }
    }

    public static string UI_GuildWarMember_Out {
        get { return Lan("UI_GuildWarMember_Out"); }
    }

    public static string UI_GuildWar_BtnCheck {
        get { return Lan("UI_GuildWar_BtnCheck"); }
    }

    public static string UI_GuildWar_BtnDefence {
        get { return Lan("UI_GuildWar_BtnDefence"); }
    }

    public static string UI_GuildWar_BtnFight {
        get { return Lan("UI_GuildWar_BtnFight"); }
    }

    public static string UI_GuildWar_BtnFocus {
        get { return Lan("UI_GuildWar_BtnFocus"); }
    }

    public static string UI_GuildWar_BtnMove {
        get { return Lan("UI_GuildWar_BtnMove"); }
    }

    /// <summary>
    /// No_Chance and Activity_Close are separate WarEquipment keys declared after the GuildWar
    /// button getters. The code does not rely on how properties are grouped in the class.
    /// </summary>
    public static string UI_WarEquipment_No_Chance {
        get { return Lan("UI_WarEquipment_No_Chance"); }
    }

    public static string UI_WarEquipment_Activity_Close {
        get { return Lan("UI_WarEquipment_Activity_Close"); }
    }

    /// <summary>
    /// JoinTitle01 to JoinTitle03 are three separate reads. A caller that needs all three makes
    /// three calls to Lan, because nothing here batches or caches them.
    /// </summary>
    public static string UI_GuildWar_JoinTitle01 {
        get { return Lan("UI_GuildWar_JoinTitle01"); }
    }

    public static string UI_GuildWar_JoinTitle02 {
        get { return Lan("UI_GuildWar_JoinTitle02"); }
    }

    public static string UI_GuildWar_JoinTitle03 {
        get { return Lan("UI_GuildWar_JoinTitle03"); }
    }

    /// <summary>
    /// There are seven RT_Equip getters, and they use an RT prefix instead of UI. The mechanism is
    /// the same, because the prefix is simply part of the literal key passed to Lan. The Stone and
    /// Wood groups each come in three variants: plain, Mid and Super.
    /// </summary>
    public static string RT_Equip_Ticket {
        get { return Lan("RT_Equip_Ticket"); }
    }

    public static string RT_Equip_Stone {
        get { return Lan("RT_Equip_Stone"); }
    }

    public static string RT_Equip_Stone_Mid {
        get { return Lan("RT_Equip_Stone_Mid"); }
    }

    public static string RT_Equip_Stone_Super {
        get { return Lan("RT_Equip_Stone_Super"); }
    }

    public static string RT_Equip_Wood {
        get { return Lan("RT_Equip_Wood"); }
    }

    public static string RT_Equip_Wood_Mid {
        get { return Lan("RT_Equip_Wood_Mid"); }
    }

    public static string RT_Equip_Wood_Super {
        get { return Lan("RT_Equip_Wood_Super"); }
    }

    /// <summary>
    /// This key has no feature prefix beyond UI. It is public and static and needs no instance, so
    /// any code can read it.
    /// </summary>
    public static string UI_ResourceNotEnough {
        get { return Lan("UI_ResourceNotEnough"); }
    }

    /// <summary>
    /// EquipmentNotice01 to EquipmentNotice16 are sixteen consecutive getters with no gaps in the
    /// numbering. The two-digit zero padding is part of each key, so the first literal ends in
    /// Notice01, never Notice1. Code that builds a key string by hand without the padding would
    /// pass a different string from these getters.
    /// </summary>
    public static string UI_EquipmentNotice01 {
        get { return Lan("UI_EquipmentNotice01"); }
    }

    public static string UI_EquipmentNotice02 {
        get { return Lan("UI_EquipmentNotice02"); }
    }

    public static string UI_EquipmentNotice03 {
        get { return Lan("UI_EquipmentNotice03"); }
    }

    public static string UI_EquipmentNotice04 {
        get { return Lan("UI_EquipmentNotice04"); }
    }

    public static string UI_EquipmentNotice05 {
        get { return Lan("UI_EquipmentNotice05"); }
    }

    public static string UI_EquipmentNotice06 {
        get { return Lan("UI_EquipmentNotice06"); }
    }

    public static string UI_EquipmentNotice07 {
        get { return Lan("UI_EquipmentNotice07"); }
    }

    public static string UI_EquipmentNotice08 {
        get { return Lan("UI_EquipmentNotice08"); }
    }
    public static string UI_EquipmentNotice09 {
        get { return Lan("UI_EquipmentNotice09"); }
    }
    public static string UI_EquipmentNotice10 {
        get { return Lan("UI_EquipmentNotice10"); }
    }
    public static string UI_EquipmentNotice11 {
        get { return Lan("UI_EquipmentNotice11"); }
    }
    public static string UI_EquipmentNotice12 {
        get { return Lan("UI_EquipmentNotice12"); }
    }
    public static string UI_EquipmentNotice13 {
        get { return Lan("UI_EquipmentNotice13"); }
    }
    public static string UI_EquipmentNotice14 {
        get { return Lan("UI_EquipmentNotice14"); }
    }
    public static string UI_EquipmentNotice15 {
        get { return Lan("UI_EquipmentNotice15"); }
    }
    public static string UI_EquipmentNotice16 {
        get { return Lan("UI_EquipmentNotice16"); }
    }
    /// <summary>
    /// EquipmentAtt01 to EquipmentAtt27 is a run of twenty-seven getters, one of the longer
    /// numbered runs. As with the other series there is no indexed access, so selecting entry 12,
    /// for example, means reading UI_EquipmentAtt12 by name.
    /// </summary>
    public static string UI_EquipmentAtt01 {
        get { return Lan("UI_EquipmentAtt01"); }
    }
    public static string UI_EquipmentAtt02 {
        get { return Lan("UI_EquipmentAtt02"); }
    }
    public static string UI_EquipmentAtt03 {
        get { return Lan("UI_EquipmentAtt03"); }
    }
    public static string UI_EquipmentAtt04 {
        get { return Lan("UI_EquipmentAtt04"); }
    }
    public static string UI_EquipmentAtt05 {
        get { return Lan("UI_EquipmentAtt05"); }
    }
    public static string UI_EquipmentAtt06 {
        get { return Lan("UI_EquipmentAtt06"); }
    }
    public static string UI_EquipmentAtt07 {
        get { return Lan("UI_EquipmentAtt07"); }
    }
    public static string UI_EquipmentAtt08 {
        get { return Lan("UI_EquipmentAtt08"); }
    }
    public static string UI_EquipmentAtt09 {
        get { return Lan("UI_EquipmentAtt09"); }
    }
    public static string UI_EquipmentAtt10 {
        get { return Lan("UI_EquipmentAtt10"); }
    }
    public static string UI_EquipmentAtt11 {
        get { return Lan("UI_EquipmentAtt11"); }
    }
    public static string UI_EquipmentAtt12 {
        get { return Lan("UI_EquipmentAtt12"); }
    }
    public static string UI_EquipmentAtt13 {
        get { return Lan("UI_EquipmentAtt13"); }
    }
    public static string UI_EquipmentAtt14 {
        get { return Lan("UI_EquipmentAtt14"); }
    }

    public static string UI_EquipmentAtt15 {
        get { return Lan("UI_EquipmentAtt15"); }
    }
    public static string UI_EquipmentAtt16 {
        get { return Lan("UI_EquipmentAtt16"); }
    }
    public static string UI_EquipmentAtt17 {
        get { return Lan("UI_EquipmentAtt17"); }
    }
    public static string UI_EquipmentAtt18 {
        get { return Lan("UI_EquipmentAtt18"); }
    }
    public static string UI_EquipmentAtt19 {
        get { return Lan("UI_EquipmentAtt19"); }
    }
    public static string UI_EquipmentAtt20 {
        get { return Lan("UI_EquipmentAtt20"); }
    }
    public static string UI_EquipmentAtt21 {
        get { return Lan("UI_EquipmentAtt21"); }
    }
    public static string UI_EquipmentAtt22 {
        get { return Lan("UI_EquipmentAtt22"); }
    }
    public static string UI_EquipmentAtt23 {
        get { return Lan("UI_EquipmentAtt23"); }
    }
    public static string UI_EquipmentAtt24 {
        get { return Lan("UI_EquipmentAtt24"); }
    }
    public static string UI_EquipmentAtt25 {
        get { return Lan("UI_EquipmentAtt25"); }
    }
    public static string UI_EquipmentAtt26 {
        get { return Lan("UI_EquipmentAtt26"); }
    }
    public static string UI_EquipmentAtt27 {
        get { return Lan("UI_EquipmentAtt27"); }
    }

    /// <summary>
    /// This key stands alone between the EquipmentAtt run and the four EquipmentTitle getters that
    /// follow. It shares only the common getter shape with them.
    /// </summary>
    public static string UI_EquipmentSmarket {
        get { return Lan("UI_EquipmentSmarket"); }
    }

    public static string UI_EquipmentTitle01 {
        get { return Lan("UI_EquipmentTitle01"); }
    }
    public static string UI_EquipmentTitle02 {
        get { return Lan("UI_EquipmentTitle02"); }
    }
    public static string UI_EquipmentTitle03 {
        get { return Lan("UI_EquipmentTitle03"); }
    }
    public static string UI_EquipmentTitle04 {
        get { return Lan("UI_EquipmentTitle04"); }
    }

    /// <summary>
    /// Guide_Notice01 through Guide_Notice23 are twenty-three getters with the padded two-digit
    /// pattern. Entries 1 to 9 get a leading zero and entries from 10 on need none. Every numbered
    /// run here follows this rule except CharCreate_Desc and the underscored Budui notice.
    /// </summary>
    public static string UI_Guide_Notice01 {
        get { return Lan("UI_Guide_Notice01"); }
    }
    public static string UI_Guide_Notice02 {
        get { return Lan("UI_Guide_Notice02"); }
    }
    public static string UI_Guide_Notice03 {
        get { return Lan("UI_Guide_Notice03"); }
    }
    public static string UI_Guide_Notice04 {
        get { return Lan("UI_Guide_Notice04"); }
    }
    public static string UI_Guide_Notice05 {
        get { return Lan("UI_Guide_Notice05"); }
    }
    public static string UI_Guide_Notice06 {
        get { return Lan("UI_Guide_Notice06"); }
    }
    public static string UI_Guide_Notice07 {
        get { return Lan("UI_Guide_Notice07"); }
    }
    public static string UI_Guide_Notice08 {
        get { return Lan("UI_Guide_Notice08"); }
    }
    public static string UI_Guide_Notice09 {
        get { return Lan("UI_Guide_Notice09"); }
    }
    public static string UI_Guide_Notice10 {
        get { return Lan("UI_Guide_Notice10"); }
    }
    public static string UI_Guide_Notice11 {
        get { return Lan("UI_Guide_Notice11"); }
    }
    public static string UI_Guide_Notice12 {
        get { return Lan("UI_Guide_Notice12"); }
    }
    public static string UI_Guide_Notice13 {
        get { return Lan("UI_Guide_Notice13"); }
    }
    public static string UI_Guide_Notice14 {
        get { return Lan("UI_Guide_Notice14"); }
    }
    public static string UI_Guide_Notice15 {
        get { return Lan("UI_Guide_Notice15"); }
    }
    public static string UI_Guide_Notice16 {
        get { return Lan("UI_Guide_Notice16"); }
    }
    public static string UI_Guide_Notice17 {
        get { return Lan("UI_Guide_Notice17"); }
    }
    public static string UI_Guide_Notice18 {
        get { return Lan("UI_Guide_Notice18"); }
    }
    public static string UI_Guide_Notice19 {
        get { return Lan("UI_Guide_Notice19"); }
    }
    public static string UI_Guide_Notice20 {
        get { return Lan("UI_Guide_Notice20"); }
    }
    public static string UI_Guide_Notice21 {
        get { return Lan("UI_Guide_Notice21"); }
    }
    public static string UI_Guide_Notice22 {
        get { return Lan("UI_Guide_Notice22"); }
    }
    public static string UI_Guide_Notice23 {
        get { return Lan("UI_Guide_Notice23"); }
    }

    /// <summary>
    /// CharCreate_Desc counts from 0 to 5 with a single unpadded digit, six getters in all, unlike
    /// the 01-style numbering elsewhere. A caller that maps a one-based position onto these names
    /// would be off by one: position 1 is Desc0 here but a 01 name in the other series.
    /// </summary>
    public static string UI_CharCreate_Desc0 {
        get { return Lan("UI_CharCreate_Desc0"); }
    }
    public static string UI_CharCreate_Desc1 {
        get { return Lan("UI_CharCreate_Desc1"); }
    }
    public static string UI_CharCreate_Desc2 {
        get { return Lan("UI_CharCreate_Desc2"); }
    }
    public static string UI_CharCreate_Desc3 {
        get { return Lan("UI_CharCreate_Desc3"); }
    }
    public static string UI_CharCreate_Desc4 {
        get { return Lan("UI_CharCreate_Desc4"); }
    }
    public static string UI_CharCreate_Desc5 {
        get { return Lan("UI_CharCreate_Desc5"); }
    }

    /// <summary>
    /// Arena_Notice01 and 02 are declared here, while 03 to 06 appear further down. The split has
    /// no effect, since each getter stands alone and the six keys are distinct.
    /// </summary>
    public static string UI_Arena_Notice01 {
        get { return Lan("UI_Arena_Notice01"); }
    }
    public static string UI_Arena_Notice02 {
        get { return Lan("UI_Arena_Notice02"); }
    }

    /// <summary>
    /// These two CardShop getters are declared apart from the CardShop titles and country entries
    /// further on. Their placement has no effect on what they return.
    /// </summary>
    public static string UI_CardShop_Notice {
        get { return Lan("UI_CardShop_Notice"); }
    }
    public static string UI_CardShop_Count {
        get { return Lan("UI_CardShop_Count"); }
    }

    public static string UI_Battlefield_MoraleStatic {
        get { return Lan("UI_Battlefield_MoraleStatic"); }
    }

    public static string UI_DanTiao_Notice01 {
        get { return Lan("UI_DanTiao_Notice01"); }
    }
    public static string UI_DanTiao_Notice02 {
        get { return Lan("UI_DanTiao_Notice02"); }
    }

    public static string UI_Dispatch_Notice01 {
        get { return Lan("UI_Dispatch_Notice01"); }
    }

    public static string UI_Guild_Notice01 {
        get { return Lan("UI_Guild_Notice01"); }
    }

    public static string UI_LotteryWeapon_Notice01 {
        get { return Lan("UI_LotteryWeapon_Notice01"); }
    }

    public static string UI_LotteryMode_Notice01 {
        get { return Lan("UI_LotteryMode_Notice01"); }
    }

    /// <summary>
    /// These are three YellowBattle_City getters. The two YellowBattle_Title getters come later in
    /// the class and are unrelated to these in code.
    /// </summary>
    public static string UI_YellowBattle_City01 {
        get { return Lan("UI_YellowBattle_City01"); }
    }
    public static string UI_YellowBattle_City02 {
        get { return Lan("UI_YellowBattle_City02"); }
    }
    public static string UI_YellowBattle_City03 {
        get { return Lan("UI_YellowBattle_City03"); }
    }

    public static string UI_Weapon_EquipNotice {
        get { return Lan("UI_Weapon_EquipNotice"); }
    }

    /// <summary>
    /// This continues the Arena numbering started above, from 03 to 06. Together with 01 and 02 it
    /// gives six Arena_Notice keys with no duplicates.
    /// </summary>
    public static string UI_Arena_Notice03 {
        get { return Lan("UI_Arena_Notice03"); }
    }
    public static string UI_Arena_Notice04 {
        get { return Lan("UI_Arena_Notice04"); }
    }
    public static string UI_Arena_Notice05 {
        get { return Lan("UI_Arena_Notice05"); }
    }
    public static string UI_Arena_Notice06 {
        get { return Lan("UI_Arena_Notice06"); }
    }

    /// <summary>
    /// WorldCup_Notice01 to WorldCup_Notice25 are twenty-five getters with no gaps. Each read calls
    /// Lan again, so a screen that shows many of these at once makes one call per property read.
    /// </summary>
    public static string UI_WorldCup_Notice01 {
        get { return Lan("UI_WorldCup_Notice01"); }
    }
    public static string UI_WorldCup_Notice02 {
        get { return Lan("UI_WorldCup_Notice02"); }
    }
    public static string UI_WorldCup_Notice03 {
        get { return Lan("UI_WorldCup_Notice03"); }
    }
    public static string UI_WorldCup_Notice04 {
        get { return Lan("UI_WorldCup_Notice04"); }
    }
    public static string UI_WorldCup_Notice05 {
        get { return Lan("UI_WorldCup_Notice05"); }
    }
    public static string UI_WorldCup_Notice06 {
        get { return Lan("UI_WorldCup_Notice06"); }
    }
    public static string UI_WorldCup_Notice07 {
        get { return Lan("UI_WorldCup_Notice07"); }
    }
    public static string UI_WorldCup_Notice08 {
        get { return Lan("UI_WorldCup_Notice08"); }
    }
    public static string UI_WorldCup_Notice09 {
        get { return Lan("UI_WorldCup_Notice09"); }
    }
    public static string UI_WorldCup_Notice10 {
        get { return Lan("UI_WorldCup_Notice10"); }
    }
    public static string UI_WorldCup_Notice11 {
        get { return Lan("UI_WorldCup_Notice11"); }
    }
    public static string UI_WorldCup_Notice12 {
        get { return Lan("UI_WorldCup_Notice12"); }
    }
    public static string UI_WorldCup_Notice13 {
        get { return Lan("UI_WorldCup_Notice13"); }
    }
    public static string UI_WorldCup_Notice14 {
        get { return Lan("UI_WorldCup_Notice14"); }
    }
    public static string UI_WorldCup_Notice15 {
        get { return Lan("UI_WorldCup_Notice15"); }
    }
    public static string UI_WorldCup_Notice16 {
        get { return Lan("UI_WorldCup_Notice16"); }
    }
    public static string UI_WorldCup_Notice17 {
        get { return Lan("UI_WorldCup_Notice17"); }
    }
    public static string UI_WorldCup_Notice18 {
        get { return Lan("UI_WorldCup_Notice18"); }
    }
    public static string UI_WorldCup_Notice19 {
        get { return Lan("UI_WorldCup_Notice19"); }
    }
    public static string UI_WorldCup_Notice20 {
        get { return Lan("UI_WorldCup_Notice20"); }
    }
    public static string UI_WorldCup_Notice21 {
        get { return Lan("UI_WorldCup_Notice21"); }
    }
    public static string UI_WorldCup_Notice22 {
        get { return Lan("UI_WorldCup_Notice22"); }
    }
    public static string UI_WorldCup_Notice23 {
        get { return Lan("UI_WorldCup_Notice23"); }
    }
    public static string UI_WorldCup_Notice24 {
        get { return Lan("UI_WorldCup_Notice24"); }
    }
    public static string UI_WorldCup_Notice25 {
        get { return Lan("UI_WorldCup_Notice25"); }
    }

    /// <summary>
    /// CardShop_Title01 to CardShop_Title10 are ten getters. The last one already has two digits,
    /// so the padded pattern stays uniform across the run.
    /// </summary>
    public static string UI_CardShop_Title01 {
        get { return Lan("UI_CardShop_Title01"); }
    }
    public static string UI_CardShop_Title02 {
        get { return Lan("UI_CardShop_Title02"); }
    }
    public static string UI_CardShop_Title03 {
        get { return Lan("UI_CardShop_Title03"); }
    }
    public static string UI_CardShop_Title04 {
        get { return Lan("UI_CardShop_Title04"); }
    }
    public static string UI_CardShop_Title05 {
        get { return Lan("UI_CardShop_Title05"); }
    }
    public static string UI_CardShop_Title06 {
        get { return Lan("UI_CardShop_Title06"); }
    }
    public static string UI_CardShop_Title07 {
        get { return Lan("UI_CardShop_Title07"); }
    }
    public static string UI_CardShop_Title08 {
        get { return Lan("UI_CardShop_Title08"); }
    }
    public static string UI_CardShop_Title09 {
        get { return Lan("UI_CardShop_Title09"); }
    }
    public static string UI_CardShop_Title10 {
        get { return Lan("UI_CardShop_Title10"); }
    }

    /// <summary>
    /// The four country getters, Wei, Shu, Wu and Qun, each pass their own key. No enum or switch
    /// here maps a value to them, so code that chooses one from data must supply that mapping
    /// itself.
    /// </summary>
    public static string UI_CardShop_CountryWei {
        get { return Lan("UI_CardShop_CountryWei"); }
    }
    public static string UI_CardShop_CountryShu {
        get { return Lan("UI_CardShop_CountryShu"); }
    }
    public static string UI_CardShop_CountryWu {
        get { return Lan("UI_CardShop_CountryWu"); }
    }
    public static string UI_CardShop_CountryQun {
        get { return Lan("UI_CardShop_CountryQun"); }
    }

    /// <summary>
    /// Rank_Title01 to Rank_Title03 are three independent getters. Reading all three makes three
    /// separate calls.
    /// </summary>
    public static string UI_Rank_Title01 {
        get { return Lan("UI_Rank_Title01"); }
    }
    public static string UI_Rank_Title02 {
        get { return Lan("UI_Rank_Title02"); }
    }
    public static string UI_Rank_Title03 {
        get { return Lan("UI_Rank_Title03"); }
    }

    public static string UI_Arena_FindEnemy_Notice {
        get { return Lan("UI_Arena_FindEnemy_Notice"); }
    }

    public static string UI_GuildWar_TotalKillTitle {
        get { return Lan("UI_GuildWar_TotalKillTitle"); }
    }

    /// <summary>
    /// CardOpreation_Title01 to 07 are seven getters, and their identifier spelling is repeated
    /// inside each key literal. If either the identifier or the literal changes, the other must be
    /// edited along with it.
    /// </summary>
    public static string UI_CardOpreation_Title01 {
        get { return Lan("UI_CardOpreation_Title01"); }
    }
    public static string UI_CardOpreation_Title02 {
        get { return Lan("UI_CardOpreation_Title02"); }
    }
    public static string UI_CardOpreation_Title03 {
        get { return Lan("UI_CardOpreation_Title03"); }
    }
    public static string UI_CardOpreation_Title04 {
        get { return Lan("UI_CardOpreation_Title04"); }
    }
    public static string UI_CardOpreation_Title05 {
        get { return Lan("UI_CardOpreation_Title05"); }
    }
    public static string UI_CardOpreation_Title06 {
        get { return Lan("UI_CardOpreation_Title06"); }
    }
    public static string UI_CardOpreation_Title07 {
        get { return Lan("UI_CardOpreation_Title07"); }
    }

    /// <summary>
    /// This key puts an underscore before its number, Notice_01, where most numbered keys here
    /// write Notice01 directly. A key built with the unseparated pattern would not equal this
    /// literal.
    /// </summary>
    public static string UI_Budui_Notice_01 {
        get { return Lan("UI_Budui_Notice_01"); }
    }

    public static string UI_Loading_Notice01 {
        get { return Lan("UI_Loading_Notice01"); }
    }

    public static string UI_YellowBattle_Title01 {
        get { return Lan("UI_YellowBattle_Title01"); }
    }
    public static string UI_YellowBattle_Title02 {
        get { return Lan("UI_YellowBattle_Title02"); }
    }

    public static string UI_Weapon_Notice01 {
        get { return Lan("UI_Weapon_Notice01"); }
    }

    /// <summary>
    /// Login_SdkBtn01 to 03 are three getters for separate keys. The caller decides which one a
    /// given button shows.
    /// </summary>
    public static string UI_Login_SdkBtn01 {
        get { return Lan("UI_Login_SdkBtn01"); }
    }
    public static string UI_Login_SdkBtn02 {
        get { return Lan("UI_Login_SdkBtn02"); }
    }
    public static string UI_Login_SdkBtn03 {
        get { return Lan("UI_Login_SdkBtn03"); }
    }

    public static string UI_Disconnect_Notice01 {
        get { return Lan("UI_Disconnect_Notice01"); }
    }
    public static string UI_Disconnect_Notice02 {
        get { return Lan("UI_Disconnect_Notice02"); }
    }

    /// <summary>
    /// UI_TeamBattle_Notice01 to UI_TeamBattle_Notice48 form the longest run, forty-eight getters
    /// in unbroken order. Adding Notice49 means adding one more property of the same shape, since
    /// there is no collection to extend.
    /// </summary>
    public static string UI_TeamBattle_Notice01 {
        get { return Lan("UI_TeamBattle_Notice01"); }
    }

    public static string UI_TeamBattle_Notice02 {
        get { return Lan("UI_TeamBattle_Notice02"); }
    }

    public static string UI_TeamBattle_Notice03 {
        get { return Lan("UI_TeamBattle_Notice03"); }
    }

    public static string UI_TeamBattle_Notice04 {
        get { return Lan("UI_TeamBattle_Notice04"); }
    }

    public static string UI_TeamBattle_Notice05 {
        get { return Lan("UI_TeamBattle_Notice05"); }
    }

    public static string UI_TeamBattle_Notice06 {
        get { return Lan("UI_TeamBattle_Notice06"); }
    }

    public static string UI_TeamBattle_Notice07 {
        get { return Lan("UI_TeamBattle_Notice07"); }
    }

    public static string UI_TeamBattle_Notice08 {
        get { return Lan("UI_TeamBattle_Notice08"); }
    }

    public static string UI_TeamBattle_Notice09 {
        get { return Lan("UI_TeamBattle_Notice09"); }
    }

    public static string UI_TeamBattle_Notice10 {
        get { return Lan("UI_TeamBattle_Notice10"); }
    }

    public static string UI_TeamBattle_Notice11 {
        get { return Lan("UI_TeamBattle_Notice11"); }
    }

    public static string UI_TeamBattle_Notice12 {
        get { return Lan("UI_TeamBattle_Notice12"); }
    }

    public static string UI_TeamBattle_Notice13 {
        get { return Lan("UI_TeamBattle_Notice13"); }
    }

    public static string UI_TeamBattle_Notice14 {
        get { return Lan("UI_TeamBattle_Notice14"); }
    }

    public static string UI_TeamBattle_Notice15 {
        get { return Lan("UI_TeamBattle_Notice15"); }
    }

    public static string UI_TeamBattle_Notice16 {
        get { return Lan("UI_TeamBattle_Notice16"); }
    }

    public static string UI_TeamBattle_Notice17 {
        get { return Lan("UI_TeamBattle_Notice17"); }
    }

    public static string UI_TeamBattle_Notice18 {
        get { return Lan("UI_TeamBattle_Notice18"); }
    }

    public static string UI_TeamBattle_Notice19 {
        get { return Lan("UI_TeamBattle_Notice19"); }
    }

    public static string UI_TeamBattle_Notice20 {
        get { return Lan("UI_TeamBattle_Notice20"); }
    }

    public static string UI_TeamBattle_Notice21 {
        get { return Lan("UI_TeamBattle_Notice21"); }
    }

    public static string UI_TeamBattle_Notice22 {
        get { return Lan("UI_TeamBattle_Notice22"); }
    }

    public static string UI_TeamBattle_Notice23 {
        get { return Lan("UI_TeamBattle_Notice23"); }
    }

    public static string UI_TeamBattle_Notice24 {
        get { return Lan("UI_TeamBattle_Notice24"); }
    }

    public static string UI_TeamBattle_Notice25 {
        get { return Lan("UI_TeamBattle_Notice25"); }
    }

    public static string UI_TeamBattle_Notice26 {
        get { return Lan("UI_TeamBattle_Notice26"); }
    }

    public static string UI_TeamBattle_Notice27 {
        get { return Lan("UI_TeamBattle_Notice27"); }
    }

    public static string UI_TeamBattle_Notice28 {
        get { return Lan("UI_TeamBattle_Notice28"); }
    }

    public static string UI_TeamBattle_Notice29 {
        get { return Lan("UI_TeamBattle_Notice29"); }
    }

    public static string UI_TeamBattle_Notice30 {
        get { return Lan("UI_TeamBattle_Notice30"); }
    }

    public static string UI_TeamBattle_Notice31 {
        get { return Lan("UI_TeamBattle_Notice31"); }
    }

    public static string UI_TeamBattle_Notice32 {
        get { return Lan("UI_TeamBattle_Notice32"); }
    }

    public static string UI_TeamBattle_Notice33 {
        get { return Lan("UI_TeamBattle_Notice33"); }
    }

    public static string UI_TeamBattle_Notice34 {
        get { return Lan("UI_TeamBattle_Notice34"); }
    }

    public static string UI_TeamBattle_Notice35 {
        get { return Lan("UI_TeamBattle_Notice35"); }
    }

    public static string UI_TeamBattle_Notice36 {
        get { return Lan("UI_TeamBattle_Notice36"); }
    }

    public static string UI_TeamBattle_Notice37 {
        get { return Lan("UI_TeamBattle_Notice37"); }
    }

    public static string UI_TeamBattle_Notice38 {
        get { return Lan("UI_TeamBattle_Notice38"); }
    }

    public static string UI_TeamBattle_Notice39 {
        get { return Lan("UI_TeamBattle_Notice39"); }
    }

    public static string UI_TeamBattle_Notice40 {
        get { return Lan("UI_TeamBattle_Notice40"); }
    }

    public static string UI_TeamBattle_Notice41 {
        get { return Lan("UI_TeamBattle_Notice41"); }
    }

    public static string UI_TeamBattle_Notice42 {
        get { return Lan("UI_TeamBattle_Notice42"); }
    }

    public static string UI_TeamBattle_Notice43 {
        get { return Lan("UI_TeamBattle_Notice43"); }
    }

    public static string UI_TeamBattle_Notice44 {
        get { return Lan("UI_TeamBattle_Notice44"); }
    }

    public static string UI_TeamBattle_Notice45 {
        get { return Lan("UI_TeamBattle_Notice45"); }
    }

    public static string UI_TeamBattle_Notice46 {
        get { return Lan("UI_TeamBattle_Notice46"); }
    }

    public static string UI_TeamBattle_Notice47 {
        get { return Lan("UI_TeamBattle_Notice47"); }
    }

    public static string UI_TeamBattle_Notice48 {
        get { return Lan("UI_TeamBattle_Notice48"); }
    }

    /// <summary>
    /// This getter is not part of the numbered TeamBattle run, because its key ends in a word
    /// instead of a number.
    /// </summary>
    public static string UI_TeamBattle_MemberCount {
        get { return Lan("UI_TeamBattle_MemberCount"); }
    }

    /// <summary>
    /// CharInfo_Notice01 and 02 follow the same uncached pattern, so two reads of the same property
    /// make two calls to Lan.
    /// </summary>
    public static string UI_CharInfo_Notice01 {
        get { return Lan("UI_CharInfo_Notice01"); }
    }

    public static string UI_CharInfo_Notice02 {
        get { return Lan("UI_CharInfo_Notice02"); }
    }

    /// <summary>
    /// This is a single chat channel key. It shares nothing with the TeamBattle getters above
    /// beyond the common getter shape.
    /// </summary>
    public static string UI_ChatChannel_Team {
        get { return Lan("UI_ChatChannel_Team"); }
    }

    /// <summary>
    /// The UI_ACTIVITY keys are upper case after the prefix, unlike the mixed case elsewhere. The
    /// literal is passed exactly as written, so keep its case when editing the key.
    /// </summary>
    public static string UI_ACTIVITY_TITLE {
        get { return Lan("UI_ACTIVITY_TITLE"); }
    }

    /// <summary>
    /// DAY, HOUR and MIN are three separate remaining-time getters. They take no time value, so the
    /// caller picks the unit and inserts the number.
    /// </summary>
    public static string UI_ACTIVITY_LEFT_DAY {
        get { return Lan("UI_ACTIVITY_LEFT_DAY"); }
    }

    public static string UI_ACTIVITY_LEFT_HOUR {
        get { return Lan("UI_ACTIVITY_LEFT_HOUR"); }
    }

    /// <summary>
    /// This is the last getter in the class. A new entry added after it needs the same shape: a get
    /// accessor that passes its own name to Lan as a literal.
    /// </summary>
    public static string UI_ACTIVITY_LEFT_MIN {
        get { return Lan("UI_ACTIVITY_LEFT_MIN"); }
    }

}
