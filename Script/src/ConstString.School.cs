
public static partial class ConstString
{
    /// <summary>
    /// Each getter calls Lan with a string literal on every read, and no field stores the result,
    /// so a caller gets whatever Lan returns at that moment. In every property here the literal is
    /// spelled exactly like the property name. When adding an entry, copy the name into the literal
    /// character for character, because the compiler checks only the property name and not the
    /// string.
    /// </summary>
    public static string UI_Rune_Operation_Tip21 { get{ return Lan("UI_Rune_Operation_Tip21"); } }
    public static string UI_Rune_Operation_Tip22 { get{ return Lan("UI_Rune_Operation_Tip22"); } }
    public static string UI_Rune_Operation_Tip23 { get{ return Lan("UI_Rune_Operation_Tip23"); } }
    public static string UI_Rune_Operation_Tip24 { get{ return Lan("UI_Rune_Operation_Tip24"); } }
    public static string UI_Rune_Operation_Tip25 { get{ return Lan("UI_Rune_Operation_Tip25"); } }
    public static string UI_Rune_Operation_Tip26 { get{ return Lan("UI_Rune_Operation_Tip26"); } }
    public static string UI_Rune_Operation_Tip27 { get{ return Lan("UI_Rune_Operation_Tip27"); } }
    public static string UI_Rune_Operation_Tip28 { get{ return Lan("UI_Rune_Operation_Tip28"); } }
    public static string UI_Rune_Operation_Tip29 { get{ return Lan("UI_Rune_Operation_Tip29"); } }
    public static string UI_Rune_Operation_Tip30 { get{ return Lan("UI_Rune_Operation_Tip30"); } }
    public static string UI_Rune_Operation_Tip31 { get{ return Lan("UI_Rune_Operation_Tip31"); } }
    public static string UI_Rune_Operation_Tip32 { get{ return Lan("UI_Rune_Operation_Tip32"); } }
    public static string UI_Rune_Operation_Tip33 { get{ return Lan("UI_Rune_Operation_Tip33"); } }
    /// <summary>
    /// Entries from different series are mixed together, and a series can pick up again further
    /// down (GuildWar_Notice07 here, then 08 and 09 later). Declaration order has no effect on
    /// which string Lan receives, so a new entry can go anywhere in the class.
    /// </summary>
    public static string UI_GuildWar_Notice07 { get{ return Lan("UI_GuildWar_Notice07"); } }
    public static string UI_BattleArray_Text16 { get{ return Lan("UI_BattleArray_Text16"); } }
    public static string UI_CupCountry_Notice111 { get{ return Lan("UI_CupCountry_Notice111"); } }
    public static string UI_CupCountry_Notice112 { get{ return Lan("UI_CupCountry_Notice112"); } }
    public static string UI_CupCountry_Notice113 { get{ return Lan("UI_CupCountry_Notice113"); } }
    public static string UI_CupCountry_Notice114 { get{ return Lan("UI_CupCountry_Notice114"); } }
    public static string UI_CupCountry_Notice115 { get{ return Lan("UI_CupCountry_Notice115"); } }
    public static string UI_CupCountry_Notice116 { get{ return Lan("UI_CupCountry_Notice116"); } }
    public static string UI_CupCountry_Notice117 { get{ return Lan("UI_CupCountry_Notice117"); } }
    public static string UI_CupCountry_Notice118 { get{ return Lan("UI_CupCountry_Notice118"); } }
    public static string UI_CupCountry_Notice119 { get{ return Lan("UI_CupCountry_Notice119"); } }
    /// <summary>
    /// These PRT_ entries follow the same pattern as the UI_ ones. The literal passed to Lan is the
    /// upper-case name with no prefix added, so whatever key Lan resolves is exactly this text.
    /// </summary>
    public static string PRT_BASE_RESOURCE { get{ return Lan("PRT_BASE_RESOURCE"); } }
    public static string PRT_SHOP_COIN { get{ return Lan("PRT_SHOP_COIN"); } }
    public static string PRT_ACTIVITY_PROP { get{ return Lan("PRT_ACTIVITY_PROP"); } }
    public static string PRT_PSKILL_EXP { get{ return Lan("PRT_PSKILL_EXP"); } }
    public static string PRT_WEAPON_MATERIAL { get{ return Lan("PRT_WEAPON_MATERIAL"); } }
    public static string UI_GuildWar_Notice08 { get{ return Lan("UI_GuildWar_Notice08"); } }
    public static string UI_GuildWar_Notice09 { get{ return Lan("UI_GuildWar_Notice09"); } }
    /// <summary>
    /// Because ConstString is a static partial class, every part of it shares one member namespace.
    /// A second declaration of any name here, in this part or another, stops the build with a
    /// duplicate-member error rather than overriding this one.
    /// </summary>
    public static string UI_Success { get{ return Lan("UI_Success"); } }
    public static string UI_CupCountry_Notice120 { get{ return Lan("UI_CupCountry_Notice120"); } }
    public static string UI_CupCountry_Notice121 { get{ return Lan("UI_CupCountry_Notice121"); } }
    public static string UI_CupCountry_Notice122 { get{ return Lan("UI_CupCountry_Notice122"); } }
    public static string UI_CupCountry_Notice123 { get{ return Lan("UI_CupCountry_Notice123"); } }
    public static string UI_CupCountry_Notice124 { get{ return Lan("UI_CupCountry_Notice124"); } }
    public static string UI_Title_Store08 { get{ return Lan("UI_Title_Store08"); } }
    public static string UI_Title_Store09 { get{ return Lan("UI_Title_Store09"); } }
    public static string UI_Title_Store10 { get{ return Lan("UI_Title_Store10"); } }
    public static string UI_Title_Store11 { get{ return Lan("UI_Title_Store11"); } }
    public static string UI_Title_Store12 { get{ return Lan("UI_Title_Store12"); } }
    public static string UI_Guanka01 { get{ return Lan("UI_Guanka01"); } }
    public static string UI_Guanka02 { get{ return Lan("UI_Guanka02"); } }
    public static string UI_Activity_Text03 { get{ return Lan("UI_Activity_Text03"); } }
    public static string UI_Play_Daily_Tip01 { get{ return Lan("UI_Play_Daily_Tip01"); } }
    public static string UI_Play_Daily_Tip02 { get{ return Lan("UI_Play_Daily_Tip02"); } }
    public static string UI_Play_Daily_Tip03 { get{ return Lan("UI_Play_Daily_Tip03"); } }
    /// <summary>
    /// NotOpen, ResourceNumDesc and DoSuccess carry no UI_ prefix. The literal still matches the
    /// property name exactly, so the prefix is not added anywhere in these getters.
    /// </summary>
    public static string NotOpen { get{ return Lan("NotOpen"); } }
    public static string ResourceNumDesc { get{ return Lan("ResourceNumDesc"); } }
    public static string DoSuccess { get{ return Lan("DoSuccess"); } }
    public static string UI_Player_Avatar_Tip01 { get{ return Lan("UI_Player_Avatar_Tip01"); } }
    public static string UI_Player_Avatar_Tip02 { get{ return Lan("UI_Player_Avatar_Tip02"); } }
    public static string UI_Player_Avatar_Tip03 { get{ return Lan("UI_Player_Avatar_Tip03"); } }
    public static string UI_Player_Avatar_Tip04 { get{ return Lan("UI_Player_Avatar_Tip04"); } }
    public static string UI_Player_Avatar_Tip05 { get{ return Lan("UI_Player_Avatar_Tip05"); } }
    public static string UI_Player_Avatar_Tip06 { get{ return Lan("UI_Player_Avatar_Tip06"); } }
    public static string UI_Player_Avatar_Tip07 { get{ return Lan("UI_Player_Avatar_Tip07"); } }
    public static string UI_Player_Avatar_Tip08 { get{ return Lan("UI_Player_Avatar_Tip08"); } }
    public static string UI_CupTeam_Support_Tip01 { get{ return Lan("UI_CupTeam_Support_Tip01"); } }
    public static string UI_CupTeam_Support_Tip02 { get{ return Lan("UI_CupTeam_Support_Tip02"); } }
    public static string UI_CupTeam_Support_Tip03 { get{ return Lan("UI_CupTeam_Support_Tip03"); } }
    public static string UI_CupTeam_Support_Tip04 { get{ return Lan("UI_CupTeam_Support_Tip04"); } }
    public static string UI_CupTeam_Support_Tip05 { get{ return Lan("UI_CupTeam_Support_Tip05"); } }
    public static string UI_CupTeam_Support_Tip06 { get{ return Lan("UI_CupTeam_Support_Tip06"); } }
    public static string UI_CupTeam_Support_Tip07 { get{ return Lan("UI_CupTeam_Support_Tip07"); } }
    public static string UI_CupTeam_Support_Tip08 { get{ return Lan("UI_CupTeam_Support_Tip08"); } }
    public static string UI_CupTeam_Support_Tip09 { get{ return Lan("UI_CupTeam_Support_Tip09"); } }
    public static string UI_CupTeam_Support_Tip10 { get{ return Lan("UI_CupTeam_Support_Tip10"); } }
    public static string UI_Date_Notice01 { get{ return Lan("UI_Date_Notice01"); } }
    public static string UI_Date_Notice02 { get{ return Lan("UI_Date_Notice02"); } }
    public static string UI_Date_Notice03 { get{ return Lan("UI_Date_Notice03"); } }
    public static string UI_Date_Notice04 { get{ return Lan("UI_Date_Notice04"); } }
    public static string UI_Date_Notice05 { get{ return Lan("UI_Date_Notice05"); } }
    public static string UI_Date_Notice06 { get{ return Lan("UI_Date_Notice06"); } }
    public static string UI_Date_Notice07 { get{ return Lan("UI_Date_Notice07"); } }
    public static string UI_Date_Notice08 { get{ return Lan("UI_Date_Notice08"); } }
    public static string UI_Date_Notice09 { get{ return Lan("UI_Date_Notice09"); } }
    public static string UI_Date_Notice10 { get{ return Lan("UI_Date_Notice10"); } }
    public static string UI_Date_Notice11 { get{ return Lan("UI_Date_Notice11"); } }
    public static string UI_Date_Notice12 { get{ return Lan("UI_Date_Notice12"); } }
    public static string UI_Date_Notice13 { get{ return Lan("UI_Date_Notice13"); } }
    public static string UI_Date_Notice14 { get{ return Lan("UI_Date_Notice14"); } }
    public static string UI_Date_Notice15 { get{ return Lan("UI_Date_Notice15"); } }
    public static string UI_Date_Notice16 { get{ return Lan("UI_Date_Notice16"); } }
    public static string UI_Date_Notice17 { get{ return Lan("UI_Date_Notice17"); } }
    public static string UI_Date_Notice18 { get{ return Lan("UI_Date_Notice18"); } }
    public static string UI_Date_Notice19 { get{ return Lan("UI_Date_Notice19"); } }
    public static string UI_Date_Notice20 { get{ return Lan("UI_Date_Notice20"); } }
    public static string UI_Date_Notice21 { get{ return Lan("UI_Date_Notice21"); } }
    public static string UI_Date_Notice22 { get{ return Lan("UI_Date_Notice22"); } }
    public static string UI_Date_Notice23 { get{ return Lan("UI_Date_Notice23"); } }
    /// <summary>
    /// The numbered series, such as Inherit_Notice01 to 15, use two-digit suffixes. A new entry in
    /// a series should reuse the same padding in both the name and the literal so that they stay
    /// identical.
    /// </summary>
    public static string UI_Inherit_Notice01 { get{ return Lan("UI_Inherit_Notice01"); } }
    public static string UI_Inherit_Notice02 { get{ return Lan("UI_Inherit_Notice02"); } }
    public static string UI_Inherit_Notice03 { get{ return Lan("UI_Inherit_Notice03"); } }
    public static string UI_Inherit_Notice04 { get{ return Lan("UI_Inherit_Notice04"); } }
    public static string UI_Inherit_Notice05 { get{ return Lan("UI_Inherit_Notice05"); } }
    public static string UI_Inherit_Notice06 { get{ return Lan("UI_Inherit_Notice06"); } }
    public static string UI_Inherit_Notice07 { get{ return Lan("UI_Inherit_Notice07"); } }
    public static string UI_Inherit_Notice08 { get{ return Lan("UI_Inherit_Notice08"); } }
    public static string UI_Inherit_Notice09 { get{ return Lan("UI_Inherit_Notice09"); } }
    public static string UI_Inherit_Notice10 { get{ return Lan("UI_Inherit_Notice10"); } }
    public static string UI_Inherit_Notice11 { get{ return Lan("UI_Inherit_Notice11"); } }
    public static string UI_Inherit_Notice12 { get{ return Lan("UI_Inherit_Notice12"); } }
    public static string UI_Inherit_Notice13 { get{ return Lan("UI_Inherit_Notice13"); } }
    public static string UI_Inherit_Notice14 { get{ return Lan("UI_Inherit_Notice14"); } }
    public static string UI_Inherit_Notice15 { get{ return Lan("UI_Inherit_Notice15"); } }
    public static string UI_Login_Notice02 { get{ return Lan("UI_Login_Notice02"); } }
    public static string UI_TopArena01 { get{ return Lan("UI_TopArena01"); } }
    public static string UI_TopArena02 { get{ return Lan("UI_TopArena02"); } }
    public static string UI_TopArena03 { get{ return Lan("UI_TopArena03"); } }
    public static string UI_TopArena04 { get{ return Lan("UI_TopArena04"); } }
    public static string UI_TopArena05 { get{ return Lan("UI_TopArena05"); } }
    public static string UI_TopArena06 { get{ return Lan("UI_TopArena06"); } }
    public static string UI_TopArena07 { get{ return Lan("UI_TopArena07"); } }
    public static string UI_TopArena08 { get{ return Lan("UI_TopArena08"); } }
    public static string UI_TopArena09 { get{ return Lan("UI_TopArena09"); } }
    public static string UI_TopArena10 { get{ return Lan("UI_TopArena10"); } }
    public static string UI_TopArena11 { get{ return Lan("UI_TopArena11"); } }
    public static string UI_TopArena12 { get{ return Lan("UI_TopArena12"); } }
    public static string UI_TopArena13 { get{ return Lan("UI_TopArena13"); } }
    public static string UI_TopArena14 { get{ return Lan("UI_TopArena14"); } }
    public static string UI_TopArena15 { get{ return Lan("UI_TopArena15"); } }
    public static string UI_TopArena16 { get{ return Lan("UI_TopArena16"); } }
    public static string UI_TopArena17 { get{ return Lan("UI_TopArena17"); } }
    public static string UI_TopArena18 { get{ return Lan("UI_TopArena18"); } }
    public static string UI_TopArena19 { get{ return Lan("UI_TopArena19"); } }
    public static string UI_TopArena20 { get{ return Lan("UI_TopArena20"); } }
    public static string UI_TopArena21 { get{ return Lan("UI_TopArena21"); } }
    public static string UI_TopArena22 { get{ return Lan("UI_TopArena22"); } }
    public static string UI_TopArena23 { get{ return Lan("UI_TopArena23"); } }
    public static string UI_TopArena24 { get{ return Lan("UI_TopArena24"); } }
    public static string UI_TopArena25 { get{ return Lan("UI_TopArena25"); } }
    public static string UI_TopArena26 { get{ return Lan("UI_TopArena26"); } }
    public static string UI_School_Notice01 { get{ return Lan("UI_School_Notice01"); } }
    public static string UI_School_Notice02 { get{ return Lan("UI_School_Notice02"); } }
    public static string UI_School_Notice03 { get{ return Lan("UI_School_Notice03"); } }
    public static string UI_School_Notice04 { get{ return Lan("UI_School_Notice04"); } }
    public static string UI_School_Notice05 { get{ return Lan("UI_School_Notice05"); } }
    public static string UI_School_Notice06 { get{ return Lan("UI_School_Notice06"); } }
    public static string UI_School_Notice07 { get{ return Lan("UI_School_Notice07"); } }
    public static string UI_School_Notice08 { get{ return Lan("UI_School_Notice08"); } }
    public static string UI_School_Notice09 { get{ return Lan("UI_School_Notice09"); } }
    public static string UI_School_Notice10 { get{ return Lan("UI_School_Notice10"); } }
    public static string UI_School_Notice11 { get{ return Lan("UI_School_Notice11"); } }
    public static string UI_School_Notice12 { get{ return Lan("UI_School_Notice12"); } }
    public static string UI_School_Notice13 { get{ return Lan("UI_School_Notice13"); } }
    public static string UI_School_Notice14 { get{ return Lan("UI_School_Notice14"); } }
    public static string UI_School_Notice15 { get{ return Lan("UI_School_Notice15"); } }
    public static string UI_School_Notice16 { get{ return Lan("UI_School_Notice16"); } }
    public static string UI_School_Notice17 { get{ return Lan("UI_School_Notice17"); } }
    public static string UI_School_Notice18 { get{ return Lan("UI_School_Notice18"); } }
    public static string UI_School_Notice19 { get{ return Lan("UI_School_Notice19"); } }
    public static string UI_School_Notice20 { get{ return Lan("UI_School_Notice20"); } }
    public static string UI_School_Notice21 { get{ return Lan("UI_School_Notice21"); } }
    public static string UI_School_Notice22 { get{ return Lan("UI_School_Notice22"); } }
    public static string UI_School_Notice23 { get{ return Lan("UI_School_Notice23"); } }
    public static string UI_School_Notice24 { get{ return Lan("UI_School_Notice24"); } }
    public static string UI_School_Notice25 { get{ return Lan("UI_School_Notice25"); } }
    public static string UI_School_Notice26 { get{ return Lan("UI_School_Notice26"); } }
    public static string UI_School_Notice27 { get{ return Lan("UI_School_Notice27"); } }
    public static string UI_School_Notice28 { get{ return Lan("UI_School_Notice28"); } }
    public static string UI_School_Notice29 { get{ return Lan("UI_School_Notice29"); } }
    public static string UI_School_Notice30 { get{ return Lan("UI_School_Notice30"); } }
    public static string UI_School_Notice31 { get{ return Lan("UI_School_Notice31"); } }
    public static string UI_School_Notice32 { get{ return Lan("UI_School_Notice32"); } }
    public static string UI_School_Notice33 { get{ return Lan("UI_School_Notice33"); } }
    public static string UI_School_Notice34 { get{ return Lan("UI_School_Notice34"); } }
    public static string UI_School_Notice35 { get{ return Lan("UI_School_Notice35"); } }
    public static string UI_School_Notice36 { get{ return Lan("UI_School_Notice36"); } }
    public static string UI_School_Notice37 { get{ return Lan("UI_School_Notice37"); } }
    public static string UI_School_Notice38 { get{ return Lan("UI_School_Notice38"); } }
    public static string UI_School_Notice39 { get{ return Lan("UI_School_Notice39"); } }
    public static string UI_School_Notice40 { get{ return Lan("UI_School_Notice40"); } }
    public static string UI_School_Notice41 { get{ return Lan("UI_School_Notice41"); } }
    public static string UI_School_Notice42 { get{ return Lan("UI_School_Notice42"); } }
    public static string UI_School_Notice43 { get{ return Lan("UI_School_Notice43"); } }
    /// <summary>
    /// The Quailty and QuailtyDesc names are passed to Lan with the same spelling. Correcting the
    /// spelling in only the property or only the literal would make the two differ, and Lan would
    /// then receive a string unlike the name callers see.
    /// </summary>
    public static string UI_School_Quailty1 { get{ return Lan("UI_School_Quailty1"); } }
    public static string UI_School_Quailty2 { get{ return Lan("UI_School_Quailty2"); } }
    public static string UI_School_Quailty3 { get{ return Lan("UI_School_Quailty3"); } }
    public static string UI_School_Quailty4 { get{ return Lan("UI_School_Quailty4"); } }
    public static string UI_School_QuailtyDesc1 { get{ return Lan("UI_School_QuailtyDesc1"); } }
    public static string UI_School_QuailtyDesc2 { get{ return Lan("UI_School_QuailtyDesc2"); } }
    public static string UI_School_QuailtyDesc3 { get{ return Lan("UI_School_QuailtyDesc3"); } }
    public static string UI_School_QuailtyDesc4 { get{ return Lan("UI_School_QuailtyDesc4"); } }
    public static string UI_School_State1 { get{ return Lan("UI_School_State1"); } }
    public static string UI_School_State2 { get{ return Lan("UI_School_State2"); } }
    public static string UI_School_State3 { get{ return Lan("UI_School_State3"); } }
    public static string UI_Keyword_Notice1 { get{ return Lan("UI_Keyword_Notice1"); } }
    public static string UI_GeneralTeam_Tip01 { get{ return Lan("UI_GeneralTeam_Tip01"); } }
    public static string UI_GeneralTeam_Tip02 { get{ return Lan("UI_GeneralTeam_Tip02"); } }
    public static string UI_GeneralTeam_Tip03 { get{ return Lan("UI_GeneralTeam_Tip03"); } }
    public static string UI_GeneralTeam_Tip04 { get{ return Lan("UI_GeneralTeam_Tip04"); } }
    public static string UI_GeneralTeam_Tip05 { get{ return Lan("UI_GeneralTeam_Tip05"); } }
    public static string UI_GeneralTeam_Tip06 { get{ return Lan("UI_GeneralTeam_Tip06"); } }
    public static string UI_GeneralTeam_Tip07 { get{ return Lan("UI_GeneralTeam_Tip07"); } }
    public static string UI_GeneralTeam_Tip08 { get{ return Lan("UI_GeneralTeam_Tip08"); } }
    public static string UI_GeneralTeam_Tip09 { get{ return Lan("UI_GeneralTeam_Tip09"); } }
    public static string UI_GeneralTeam_Tip10 { get{ return Lan("UI_GeneralTeam_Tip10"); } }
    public static string UI_GeneralTeam_Tip11 { get{ return Lan("UI_GeneralTeam_Tip11"); } }
    public static string UI_GeneralTeam_Tip12 { get{ return Lan("UI_GeneralTeam_Tip12"); } }
    public static string UI_GeneralTeam_Tip13 { get{ return Lan("UI_GeneralTeam_Tip13"); } }
    public static string UI_GeneralTeam_Tip14 { get{ return Lan("UI_GeneralTeam_Tip14"); } }
    public static string UI_GeneralTeam_Tip15 { get{ return Lan("UI_GeneralTeam_Tip15"); } }
    public static string UI_GeneralTeam_Tip16 { get{ return Lan("UI_GeneralTeam_Tip16"); } }
    public static string UI_GeneralTeam_Tip17 { get{ return Lan("UI_GeneralTeam_Tip17"); } }
    public static string UI_GeneralTeam_Tip18 { get{ return Lan("UI_GeneralTeam_Tip18"); } }
    public static string UI_GeneralTeam_Tip19 { get{ return Lan("UI_GeneralTeam_Tip19"); } }
    public static string UI_GeneralTeam_Tip20 { get{ return Lan("UI_GeneralTeam_Tip20"); } }
    /// <summary>
    /// CupCountry_Text starts at 02, stops at 19 and continues from 20 further down the class. The
    /// gap in position does not matter, because each property stands alone and shares no state with
    /// its neighbours.
    /// </summary>
    public static string UI_CupCountry_Text02 { get{ return Lan("UI_CupCountry_Text02"); } }
    public static string UI_CupCountry_Text03 { get{ return Lan("UI_CupCountry_Text03"); } }
    public static string UI_CupCountry_Text04 { get{ return Lan("UI_CupCountry_Text04"); } }
    public static string UI_CupCountry_Text05 { get{ return Lan("UI_CupCountry_Text05"); } }
    public static string UI_CupCountry_Text06 { get{ return Lan("UI_CupCountry_Text06"); } }
    public static string UI_CupCountry_Text07 { get{ return Lan("UI_CupCountry_Text07"); } }
    public static string UI_CupCountry_Text08 { get{ return Lan("UI_CupCountry_Text08"); } }
    public static string UI_CupCountry_Text09 { get{ return Lan("UI_CupCountry_Text09"); } }
    public static string UI_CupCountry_Text10 { get{ return Lan("UI_CupCountry_Text10"); } }
    public static string UI_CupCountry_Text11 { get{ return Lan("UI_CupCountry_Text11"); } }
    public static string UI_CupCountry_Text12 { get{ return Lan("UI_CupCountry_Text12"); } }
    public static string UI_CupCountry_Text13 { get{ return Lan("UI_CupCountry_Text13"); } }
    public static string UI_CupCountry_Text14 { get{ return Lan("UI_CupCountry_Text14"); } }
    public static string UI_CupCountry_Text15 { get{ return Lan("UI_CupCountry_Text15"); } }
    public static string UI_CupCountry_Text16 { get{ return Lan("UI_CupCountry_Text16"); } }
    public static string UI_CupCountry_Text17 { get{ return Lan("UI_CupCountry_Text17"); } }
    public static string UI_CupCountry_Text18 { get{ return Lan("UI_CupCountry_Text18"); } }
    public static string UI_CupCountry_Text19 { get{ return Lan("UI_CupCountry_Text19"); } }
    public static string UI_GeneralTeam_Tip21 { get{ return Lan("UI_GeneralTeam_Tip21"); } }
    public static string UI_GeneralTeam_Tip22 { get{ return Lan("UI_GeneralTeam_Tip22"); } }
    public static string UI_GeneralTeam_Tip23 { get{ return Lan("UI_GeneralTeam_Tip23"); } }
    public static string UI_GeneralTeam_Tip24 { get{ return Lan("UI_GeneralTeam_Tip24"); } }
    public static string UI_GeneralTeam_Tip25 { get{ return Lan("UI_GeneralTeam_Tip25"); } }
    public static string UI_GeneralTeam_Tip26 { get{ return Lan("UI_GeneralTeam_Tip26"); } }
    public static string UI_GeneralTeam_Tip27 { get{ return Lan("UI_GeneralTeam_Tip27"); } }
    public static string UI_GeneralTeam_Tip28 { get{ return Lan("UI_GeneralTeam_Tip28"); } }
    public static string UI_GeneralTeam_Tip29 { get{ return Lan("UI_GeneralTeam_Tip29"); } }
    public static string UI_GeneralTeam_Tip30 { get{ return Lan("UI_GeneralTeam_Tip30"); } }
    /// <summary>
    /// BANDIT and TEAM_MORE are plain upper-case names. Like every getter here, each passes its own
    /// name unchanged as the only argument to Lan.
    /// </summary>
    public static string BANDIT { get{ return Lan("BANDIT"); } }
    public static string UI_ChatChannel_TeamFight { get{ return Lan("UI_ChatChannel_TeamFight"); } }
    public static string UI_CupCountry_Text20 { get{ return Lan("UI_CupCountry_Text20"); } }
    public static string UI_CupCountry_Text21 { get{ return Lan("UI_CupCountry_Text21"); } }
    public static string UI_CupCountry_Text22 { get{ return Lan("UI_CupCountry_Text22"); } }
    public static string UI_CupCountry_Text23 { get{ return Lan("UI_CupCountry_Text23"); } }
    public static string UI_CupCountry_Text24 { get{ return Lan("UI_CupCountry_Text24"); } }
    public static string UI_CupCountry_Text25 { get{ return Lan("UI_CupCountry_Text25"); } }
    public static string UI_FriendNotice13 { get{ return Lan("UI_FriendNotice13"); } }
    public static string UI_FriendNotice14 { get{ return Lan("UI_FriendNotice14"); } }
    public static string UI_Bandit_Tip01 { get{ return Lan("UI_Bandit_Tip01"); } }
    public static string UI_Bandit_Tip02 { get{ return Lan("UI_Bandit_Tip02"); } }
    public static string UI_Bandit_Tip03 { get{ return Lan("UI_Bandit_Tip03"); } }
    public static string UI_Bandit_Tip04 { get{ return Lan("UI_Bandit_Tip04"); } }
    public static string UI_Bandit_Tip05 { get{ return Lan("UI_Bandit_Tip05"); } }
    public static string UI_Bandit_Tip06 { get{ return Lan("UI_Bandit_Tip06"); } }
    public static string UI_Bandit_Tip07 { get{ return Lan("UI_Bandit_Tip07"); } }
    public static string UI_Bandit_Tip08 { get{ return Lan("UI_Bandit_Tip08"); } }
    public static string UI_Bandit_Tip09 { get{ return Lan("UI_Bandit_Tip09"); } }
    public static string UI_Bandit_Tip10 { get{ return Lan("UI_Bandit_Tip10"); } }
    public static string UI_Bandit_Tip11 { get{ return Lan("UI_Bandit_Tip11"); } }
    public static string UI_Bandit_Tip12 { get{ return Lan("UI_Bandit_Tip12"); } }
    public static string UI_Bandit_Tip13 { get{ return Lan("UI_Bandit_Tip13"); } }
    public static string UI_Bandit_Tip14 { get{ return Lan("UI_Bandit_Tip14"); } }
    public static string UI_Bandit_Tip15 { get{ return Lan("UI_Bandit_Tip15"); } }
    public static string UI_Bandit_Tip16 { get{ return Lan("UI_Bandit_Tip16"); } }
    public static string UI_Bandit_Tip17 { get{ return Lan("UI_Bandit_Tip17"); } }
    public static string UI_Bandit_Tip18 { get{ return Lan("UI_Bandit_Tip18"); } }
    public static string UI_Bandit_Tip19 { get{ return Lan("UI_Bandit_Tip19"); } }
    public static string UI_Bandit_Tip20 { get{ return Lan("UI_Bandit_Tip20"); } }
    public static string TEAM_MORE { get{ return Lan("TEAM_MORE"); } }
    public static string PRT_CARD_PIECE { get{ return Lan("PRT_CARD_PIECE"); } }
    public static string PRT_CARD_SPECIAL { get{ return Lan("PRT_CARD_SPECIAL"); } }
    public static string UI_PlayerResource_Tip02 { get{ return Lan("UI_PlayerResource_Tip02"); } }
    /// <summary>
    /// UI_GeneralTeam_Tip31 to 33 are declared apart from Tip01 to 30. A lookup by name through the
    /// property goes straight to its own literal, so splitting a series across the file has no
    /// effect on the values returned.
    /// </summary>
    public static string UI_GeneralTeam_Tip31 { get{ return Lan("UI_GeneralTeam_Tip31"); } }
    public static string UI_Jigsaw_Text01 { get{ return Lan("UI_Jigsaw_Text01"); } }
    public static string UI_Jigsaw_Text02 { get{ return Lan("UI_Jigsaw_Text02"); } }
    public static string UI_GeneralTeam_Tip32 { get{ return Lan("UI_GeneralTeam_Tip32"); } }
    public static string UI_GeneralTeam_Tip33 { get{ return Lan("UI_GeneralTeam_Tip33"); } }
}
