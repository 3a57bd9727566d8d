public static partial class ConstString
{
	/// <summary>
	/// Each property here is a read-only static getter. It calls Lan with a literal that matches
	/// its own name character for character, then returns the result unchanged. There is no backing
	/// field, so every read calls Lan again. A caller that reads the same property twice makes two
	/// separate calls, and a caller that saves the returned string keeps that exact value.
	/// </summary>
	public static string UI_Weapon_Notice_Fail {
		get {
			return Lan("UI_Weapon_Notice_Fail");
		}
	}
	
	/// <summary>
	/// UI_Robot_NoticeBlood, with no number on the end, is a key of its own. It is not another name
	/// for UI_Robot_NoticeBlood1 through UI_Robot_NoticeBlood4 further down. Editing this literal
	/// leaves those four getters untouched, and the reverse is also true.
	/// </summary>
	public static string UI_Robot_NoticeBlood {
		get {
			return Lan("UI_Robot_NoticeBlood");
		}
	}
	
	/// <summary>
	/// These are properties, not const fields, so none of them counts as a compile-time constant.
	/// Callers cannot use them in switch case labels, attribute arguments or default parameter
	/// values. Comparing text against them needs ordinary equality checks at run time.
	/// </summary>
	public static string UI_FiveCard_CostPrompt {
		get {
			return Lan("UI_FiveCard_CostPrompt");
		}
	}
	
	public static string UI_Weapon_UpgradeNotice {
		get {
			return Lan("UI_Weapon_UpgradeNotice");
		}
	}
	
	public static string UI_Tips_PassiveSkill {
		get {
			return Lan("UI_Tips_PassiveSkill");
		}
	}
	
	public static string UI_Tips_Skill {
		get {
			return Lan("UI_Tips_Skill");
		}
	}
	
	public static string UI_CardDetail_SkillDesc {
		get {
			return Lan("UI_CardDetail_SkillDesc");
		}
	}
	
	/// <summary>
	/// The literal keeps the spelling "Advacne" exactly as it appears in the property name.
	/// Renaming only the property changes what callers must write, not what Lan receives. Editing
	/// only the literal changes what Lan receives for every caller that reads this property.
	/// </summary>
	public static string UI_CardAdvacne_WarriorDesc {
		get {
			return Lan("UI_CardAdvacne_WarriorDesc");
		}
	}
	
	public static string UI_Robot_TotalBlood {
		get {
			return Lan("UI_Robot_TotalBlood");
		}
	}
	
	public static string UI_Card_AdvanceConfirm {
		get {
			return Lan("UI_Card_AdvanceConfirm");
		}
	}
	
	/// <summary>
	/// The upper-case UI_ROBOT_ getters and the mixed-case UI_Robot_ getters are different C#
	/// identifiers. They also pass different literals. Callers must use the exact case shown, and a
	/// key in one style is never reached through a name in the other.
	/// </summary>
	public static string UI_ROBOT_NHITDOUBLE {
		get {
			return Lan("UI_ROBOT_NHITDOUBLE");
		}
	}
	
	public static string UI_ROBOT_HITDOUBLE {
		get {
			return Lan("UI_ROBOT_HITDOUBLE");
		}
	}
	
	public static string UI_ROBOT_GETBLOOD {
		get {
			return Lan("UI_ROBOT_GETBLOOD");
		}
	}
	
	public static string UI_ROBOT_GETCARDSOUL {
		get {
			return Lan("UI_ROBOT_GETCARDSOUL");
		}
	}
	
	public static string UI_ROBOT_GETBLOODANDSOUL {
		get {
			return Lan("UI_ROBOT_GETBLOODANDSOUL");
		}
	}
	
	/// <summary>
	/// UI_ROBOT_WORD1 to UI_ROBOT_WORD10 are ten separate properties, not an indexed collection.
	/// Code that needs the n-th entry must map the number to a property itself; for example, 3
	/// selects UI_ROBOT_WORD3. Adding an eleventh entry means writing another getter in the same
	/// shape.
	/// </summary>
	public static string UI_ROBOT_WORD1 {
		get {
			return Lan("UI_ROBOT_WORD1");
		}
	}
	
	public static string UI_ROBOT_WORD2 {
		get {
			return Lan("UI_ROBOT_WORD2");
		}
	}
	
	public static string UI_ROBOT_WORD3 {
		get {
			return Lan("UI_ROBOT_WORD3");
		}
	}
	
	public static string UI_ROBOT_WORD4 {
		get {
			return Lan("UI_ROBOT_WORD4");
		}
	}
	
	public static string UI_ROBOT_WORD5 {
		get {
			return Lan("UI_ROBOT_WORD5");
		}
	}
	
	public static string UI_ROBOT_WORD6 {
		get {
			return Lan("UI_ROBOT_WORD6");
		}
	}
	
	public static string UI_ROBOT_WORD7 {
		get {
			return Lan("UI_ROBOT_WORD7");
		}
	}
	
	public static string UI_ROBOT_WORD8 {
		get {
			return Lan("UI_ROBOT_WORD8");
		}
	}
	
	public static string UI_ROBOT_WORD9 {
		get {
			return Lan("UI_ROBOT_WORD9");
		}
	}
	
	public static string UI_ROBOT_WORD10 {
		get {
			return Lan("UI_ROBOT_WORD10");
		}
	}
	
	/// <summary>
	/// UI_Robot_BLOODRANK mixes a mixed-case prefix with an upper-case suffix. Both the property
	/// name and the literal use this exact casing, so a caller must copy it as shown.
	/// </summary>
	public static string UI_Robot_BLOODRANK {
		get {
			return Lan("UI_Robot_BLOODRANK");
		}
	}
	
	public static string UI_ROBOT_COST_NOPROMPT {
		get {
			return Lan("UI_ROBOT_COST_NOPROMPT");
		}
	}
	
	public static string UI_ROBOT_COST_PROMPT {
		get {
			return Lan("UI_ROBOT_COST_PROMPT");
		}
	}
	
	public static string UI_ROBOT_NOHAMMER {
		get {
			return Lan("UI_ROBOT_NOHAMMER");
		}
	}
	
	public static string UI_ROBOT_GOTHAMMER {
		get {
			return Lan("UI_ROBOT_GOTHAMMER");
		}
	}
	
	public static string UI_ROBOT_GEAR_NOTENOUGH {
		get {
			return Lan("UI_ROBOT_GEAR_NOTENOUGH");
		}
	}
	
	public static string UI_ROBOT_NOTINTIME {
		get {
			return Lan("UI_ROBOT_NOTINTIME");
		}
	}
	
	public static string UI_ROBOT_HAMMERNOTENOUGH {
		get {
			return Lan("UI_ROBOT_HAMMERNOTENOUGH");
		}
	}
	
	/// <summary>
	/// ButtonFilter has no UI_ prefix, and the getter adds none. The literal Lan receives is
	/// exactly "ButtonFilter", so nothing here prepends or builds a key from parts.
	/// </summary>
	public static string ButtonFilter {
		get {
			return Lan("ButtonFilter");
		}
	}
	
	/// <summary>
	/// Three spellings are in use: UI_BUDUI_, UI_BuiDui_ and UI_Budui_. Each is a different
	/// identifier with a different literal, and this code never treats one as another. Callers must
	/// use the spelling of the specific getter they need.
	/// </summary>
	public static string UI_BUDUI_NotSelect {
		get {
			return Lan("UI_BUDUI_NotSelect");
		}
	}
	
	public static string UI_BuiDui_Title_BaseAtt {
		get {
			return Lan("UI_BuiDui_Title_BaseAtt");
		}
	}
	
	public static string UI_BuiDui_Title_Stone {
		get {
			return Lan("UI_BuiDui_Title_Stone");
		}
	}
	
	public static string UI_BuiDui_Title_Skill {
		get {
			return Lan("UI_BuiDui_Title_Skill");
		}
	}
	
	public static string UI_BuiDui_Title_PassiveSkill {
		get {
			return Lan("UI_BuiDui_Title_PassiveSkill");
		}
	}
	
	public static string UI_BuiDui_Title_Recommend {
		get {
			return Lan("UI_BuiDui_Title_Recommend");
		}
	}
	
	public static string UI_BuiDui_Upgrade {
		get {
			return Lan("UI_BuiDui_Upgrade");
		}
	}
	
	public static string UI_BuiDui_EquipeWeapon {
		get {
			return Lan("UI_BuiDui_EquipeWeapon");
		}
	}
	
	public static string UI_ROBOT_NOSELECT {
		get {
			return Lan("UI_ROBOT_NOSELECT");
		}
	}
	
	/// <summary>
	/// The UI_Weapon_ getters from here on each pass one fixed literal. Current and next
	/// descriptions, such as SkillDescCur and SkillDescNext, are two separate reads, not one string
	/// with a parameter.
	/// </summary>
	public static string UI_Weapon_AutoSelectDesc {
		get {
			return Lan("UI_Weapon_AutoSelectDesc");
		}
	}
	
	public static string UI_Weapon_RecastDesc {
		get {
			return Lan("UI_Weapon_RecastDesc");
		}
	}
	
	public static string UI_Weapon_RecastMetr {
		get {
			return Lan("UI_Weapon_RecastMetr");
		}
	}
	
	public static string UI_Weapon_UpgradeNeed {
		get {
			return Lan("UI_Weapon_UpgradeNeed");
		}
	}
	
	public static string UI_Weapon_SuccessPoint {
		get {
			return Lan("UI_Weapon_SuccessPoint");
		}
	}
	
	public static string UI_Weapon_Decompose {
		get {
			return Lan("UI_Weapon_Decompose");
		}
	}
	
	public static string UI_Weapon_Operation {
		get {
			return Lan("UI_Weapon_Operation");
		}
	}
	
	public static string UI_Filter_All {
		get {
			return Lan("UI_Filter_All");
		}
	}
	
	public static string UI_Weapon_QiangHua {
		get {
			return Lan("UI_Weapon_QiangHua");
		}
	}
	
	public static string UI_Weapon_RecastSuccess {
		get {
			return Lan("UI_Weapon_RecastSuccess");
		}
	}
	
	public static string UI_Weapon_SkillDescCur {
		get {
			return Lan("UI_Weapon_SkillDescCur");
		}
	}
	
	public static string UI_Weapon_SkillDescNext {
		get {
			return Lan("UI_Weapon_SkillDescNext");
		}
	}
	
	public static string UI_Budui_CurZhenrong {
		get {
			return Lan("UI_Budui_CurZhenrong");
		}
	}
	
	public static string UI_Friend_RefuseFriend {
		get {
			return Lan("UI_Friend_RefuseFriend");
		}
	}
	
	public static string UI_Store_GearDesc {
		get {
			return Lan("UI_Store_GearDesc");
		}
	}
	
	public static string UI_ROBOT_HITROBOT {
		get {
			return Lan("UI_ROBOT_HITROBOT");
		}
	}
	
	public static string UI_ROBOT_SELECTCOUNT {
		get {
			return Lan("UI_ROBOT_SELECTCOUNT");
		}
	}
	
	public static string UI_Budui_NoWeapon {
		get {
			return Lan("UI_Budui_NoWeapon");
		}
	}
	
	public static string UI_Budui_NotOpen {
		get {
			return Lan("UI_Budui_NotOpen");
		}
	}
	
	/// <summary>
	/// UI_Robot_NoticeBlood1 to UI_Robot_NoticeBlood4 form a series of four. As with the WORD
	/// series, choosing one by number is up to the caller. Nothing here limits or checks an index.
	/// </summary>
	public static string UI_Robot_NoticeBlood1 {
		get {
			return Lan("UI_Robot_NoticeBlood1");
		}
	}
	
	public static string UI_Robot_NoticeBlood2 {
		get {
			return Lan("UI_Robot_NoticeBlood2");
		}
	}
	
	public static string UI_Robot_NoticeBlood3 {
		get {
			return Lan("UI_Robot_NoticeBlood3");
		}
	}
	
	public static string UI_Robot_NoticeBlood4 {
		get {
			return Lan("UI_Robot_NoticeBlood4");
		}
	}
	
	/// <summary>
	/// GameAipai has no UI_ prefix, like ButtonFilter. Its literal is passed exactly as written.
	/// </summary>
	public static string GameAipai {
		get {
			return Lan("GameAipai");
		}
	}
	
	public static string UI_NameWithKuang {
		get {
			return Lan("UI_NameWithKuang");
		}
	}
	
	/// <summary>
	/// The UI_ROBOTBLOOD_MSG keys fall into groups. MSG1 has no sub-number. MSG2 runs from _1 to
	/// _8, which is eight getters. MSG3 runs from _1 to _4, which is four. MSG4 has _1 and _2. Any
	/// code choosing among them must stay inside these counts, because no getter exists for a
	/// number past them.
	/// </summary>
	public static string UI_ROBOTBLOOD_MSG1 {
		get {
			return Lan("UI_ROBOTBLOOD_MSG1");
		}
	}
	
	public static string UI_ROBOTBLOOD_MSG2_1 {
		get {
			return Lan("UI_ROBOTBLOOD_MSG2_1");
		}
	}
	
	public static string UI_ROBOTBLOOD_MSG2_2 {
		get {
			return Lan("UI_ROBOTBLOOD_MSG2_2");
		}
	}
	
	public static string UI_ROBOTBLOOD_MSG2_3 {
		get {
			return Lan("UI_ROBOTBLOOD_MSG2_3");
		}
	}
	
	public static string UI_ROBOTBLOOD_MSG2_4 {
		get {
			return Lan("UI_ROBOTBLOOD_MSG2_4");
		}
	}
	
	public static string UI_ROBOTBLOOD_MSG2_5 {
		get {
			return Lan("UI_ROBOTBLOOD_MSG2_5");
		}
	}
	
	public static string UI_ROBOTBLOOD_MSG2_6 {
		get {
			return Lan("UI_ROBOTBLOOD_MSG2_6");
		}
	}
	
	public static string UI_ROBOTBLOOD_MSG2_7 {
		get {
			return Lan("UI_ROBOTBLOOD_MSG2_7");
		}
	}
	
	public static string UI_ROBOTBLOOD_MSG2_8 {
		get {
			return Lan("UI_ROBOTBLOOD_MSG2_8");
		}
	}
	
	public static string UI_ROBOTBLOOD_MSG3_1 {
		get {
			return Lan("UI_ROBOTBLOOD_MSG3_1");
		}
	}
	
	public static string UI_ROBOTBLOOD_MSG3_2 {
		get {
			return Lan("UI_ROBOTBLOOD_MSG3_2");
		}
	}
	
	public static string UI_ROBOTBLOOD_MSG3_3 {
		get {
			return Lan("UI_ROBOTBLOOD_MSG3_3");
		}
	}
	
	public static string UI_ROBOTBLOOD_MSG3_4 {
		get {
			return Lan("UI_ROBOTBLOOD_MSG3_4");
		}
	}
	
	public static string UI_ROBOTBLOOD_MSG4_1 {
		get {
			return Lan("UI_ROBOTBLOOD_MSG4_1");
		}
	}
	
	public static string UI_ROBOTBLOOD_MSG4_2 {
		get {
			return Lan("UI_ROBOTBLOOD_MSG4_2");
		}
	}
	
	public static string UI_Weapon_GoDispatch {
		get {
			return Lan("UI_Weapon_GoDispatch");
		}
	}
	
	public static string UI_Weapon_DispatchNotOpen {
		get {
			return Lan("UI_Weapon_DispatchNotOpen");
		}
	}
	
	public static string UI_ROBOT_HAVE {
		get {
			return Lan("UI_ROBOT_HAVE");
		}
	}
	
	/// <summary>
	/// UI_ROBOT_USELESSWORD_1 to UI_ROBOT_USELESSWORD_10 put an underscore before the number,
	/// unlike UI_ROBOT_WORD1 to UI_ROBOT_WORD10. These are two unrelated sets of ten keys. Code
	/// that builds a property choice from a number must follow the right pattern for each set.
	/// </summary>
	public static string UI_ROBOT_USELESSWORD_1 {
		get {
			return Lan("UI_ROBOT_USELESSWORD_1");
		}
	}
	
	public static string UI_ROBOT_USELESSWORD_2 {
		get {
			return Lan("UI_ROBOT_USELESSWORD_2");
		}
	}
	
	public static string UI_ROBOT_USELESSWORD_3 {
		get {
			return Lan("UI_ROBOT_USELESSWORD_3");
		}
	}
	
	public static string UI_ROBOT_USELESSWORD_4 {
		get {
			return Lan("UI_ROBOT_USELESSWORD_4");
		}
	}
	
	public static string UI_ROBOT_USELESSWORD_5 {
		get {
			return Lan("UI_ROBOT_USELESSWORD_5");
		}
	}
	
	public static string UI_ROBOT_USELESSWORD_6 {
		get {
			return Lan("UI_ROBOT_USELESSWORD_6");
		}
	}
	
	public static string UI_ROBOT_USELESSWORD_7 {
		get {
			return Lan("UI_ROBOT_USELESSWORD_7");
		}
	}
	
	public static string UI_ROBOT_USELESSWORD_8 {
		get {
			return Lan("UI_ROBOT_USELESSWORD_8");
		}
	}
	
	public static string UI_ROBOT_USELESSWORD_9 {
		get {
			return Lan("UI_ROBOT_USELESSWORD_9");
		}
	}
	
	public static string UI_ROBOT_USELESSWORD_10 {
		get {
			return Lan("UI_ROBOT_USELESSWORD_10");
		}
	}
	
	public static string UI_CanNot_ClickFast {
		get {
			return Lan("UI_CanNot_ClickFast");
		}
	}
	
	public static string UI_Card_CanNotAdvance {
		get {
			return Lan("UI_Card_CanNotAdvance");
		}
	}
	
	public static string UI_LOTTERYMODE_PROMPT {
		get {
			return Lan("UI_LOTTERYMODE_PROMPT");
		}
	}
	
	public static string UI_ROBOT_DECGOT {
		get {
			return Lan("UI_ROBOT_DECGOT");
		}
	}
	
	public static string UI_ROBOT_GODISPATCH {
		get {
			return Lan("UI_ROBOT_GODISPATCH");
		}
	}
	
	public static string UI_Resource_Hammer {
		get {
			return Lan("UI_Resource_Hammer");
		}
	}
	
	public static string UI_Resource_Gear {
		get {
			return Lan("UI_Resource_Gear");
		}
	}
	
	public static string UI_Resource_TodayBeatCount {
		get {
			return Lan("UI_Resource_TodayBeatCount");
		}
	}
	
	public static string UI_Budui_Advance {
		get {
			return Lan("UI_Budui_Advance");
		}
	}
	
	public static string UI_CharInfo_Challenge {
		get {
			return Lan("UI_CharInfo_Challenge");
		}
	}
	
	public static string UI_Login_New {
		get {
			return Lan("UI_Login_New");
		}
	}
	
	public static string UI_FiveCard_OpenAll {
		get {
			return Lan("UI_FiveCard_OpenAll");
		}
	}
	
	public static string UI_FiveCard_BuyMore {
		get {
			return Lan("UI_FiveCard_BuyMore");
		}
	}
	
	/// <summary>
	/// UI_Login_ServerState1 to UI_Login_ServerState4 are four numbered getters with no
	/// zero-padding. A caller mapping a state number to text picks one of these four and must
	/// handle any value outside 1 to 4 itself.
	/// </summary>
	public static string UI_Login_ServerState1 {
		get {
			return Lan("UI_Login_ServerState1");
		}
	}
	
	public static string UI_Login_ServerState2 {
		get {
			return Lan("UI_Login_ServerState2");
		}
	}
	
	public static string UI_Login_ServerState3 {
		get {
			return Lan("UI_Login_ServerState3");
		}
	}
	
	public static string UI_Login_ServerState4 {
		get {
			return Lan("UI_Login_ServerState4");
		}
	}
	
	public static string UI_Weapon_Max {
		get {
			return Lan("UI_Weapon_Max");
		}
	}
	
	public static string UI_NOT_ENOUGH {
		get {
			return Lan("UI_NOT_ENOUGH");
		}
	}
	
	/// <summary>
	/// CardBrowse_RarityNormal and CardBrowse_RarityMaterial use the CardBrowse_ prefix instead of
	/// UI_. Their literals match their names exactly.
	/// </summary>
	public static string CardBrowse_RarityNormal {
		get {
			return Lan("CardBrowse_RarityNormal");
		}
	}
	
	public static string CardBrowse_RarityMaterial {
		get {
			return Lan("CardBrowse_RarityMaterial");
		}
	}
	
	/// <summary>
	/// The property name and literal both keep the upper-case E in "YEllow". A caller written as
	/// UI_YellowBattle_Name would not compile against this class.
	/// </summary>
	public static string UI_YEllowBattle_Name {
		get {
			return Lan("UI_YEllowBattle_Name");
		}
	}
	
	public static string UI_Budui_NotUsingPlan {
		get {
			return Lan("UI_Budui_NotUsingPlan");
		}
	}
	
	public static string UI_Budui_UsingPlan {
		get {
			return Lan("UI_Budui_UsingPlan");
		}
	}
	
	public static string UI_Budui_Using {
		get {
			return Lan("UI_Budui_Using");
		}
	}
	
	public static string UI_Budui_BuZhen {
		get {
			return Lan("UI_Budui_BuZhen");
		}
	}
	
	public static string UI_Budui_ChangePlan_Confirm {
		get {
			return Lan("UI_Budui_ChangePlan_Confirm");
		}
	}
	
	/// <summary>
	/// UI_Budui_Plan1 to UI_Budui_Plan5 are five numbered getters. Mapping a plan number to one of
	/// them is done by the caller. For example, 2 means reading UI_Budui_Plan2, and a sixth plan
	/// would need a new getter.
	/// </summary>
	public static string UI_Budui_Plan1 {
		get {
			return Lan("UI_Budui_Plan1");
		}
	}
	
	public static string UI_Budui_Plan2 {
		get {
			return Lan("UI_Budui_Plan2");
		}
	}
	
	public static string UI_Budui_Plan3 {
		get {
			return Lan("UI_Budui_Plan3");
		}
	}
	
	public static string UI_Budui_Plan4 {
		get {
			return Lan("UI_Budui_Plan4");
		}
	}
	
	public static string UI_Budui_Plan5 {
		get {
			return Lan("UI_Budui_Plan5");
		}
	}
	
	/// <summary>
	/// Res_Desc is short and has no UI_ prefix, like the other unprefixed keys above. It is passed
	/// to Lan exactly as written.
	/// </summary>
	public static string Res_Desc {
		get {
			return Lan("Res_Desc");
		}
	}
	
	public static string UI_Challenge_NeverFight {
		get {
			return Lan("UI_Challenge_NeverFight");
		}
	}
	
	public static string UI_Challenge_MaxLevelIndex {
		get {
			return Lan("UI_Challenge_MaxLevelIndex");
		}
	}
	
	public static string UI_Challenge_LevelDropItem {
		get {
			return Lan("UI_Challenge_LevelDropItem");
		}
	}
	
	public static string UI_Challenge_Repeat {
		get {
			return Lan("UI_Challenge_Repeat");
		}
	}
	
	public static string UI_Challenge_CountNotEnough {
		get {
			return Lan("UI_Challenge_CountNotEnough");
		}
	}
	
	public static string UI_Challenge_CannotRepeat {
		get {
			return Lan("UI_Challenge_CannotRepeat");
		}
	}
	
	/// <summary>
	/// The UI_Smriti_ getters spell the word "Smriti". UI_Smirit_Confirm further down spells it
	/// differently. Each literal goes to Lan exactly as written.
	/// </summary>
	public static string UI_Smriti_NotChange {
		get {
			return Lan("UI_Smriti_NotChange");
		}
	}
	
	public static string UI_Smriti_Desc {
		get {
			return Lan("UI_Smriti_Desc");
		}
	}
	
	public static string UI_Smriti_NotUse {
		get {
			return Lan("UI_Smriti_NotUse");
		}
	}
	
	public static string UI_Smriti_Use {
		get {
			return Lan("UI_Smriti_Use");
		}
	}
	
	public static string UI_Smriti_SelectWeaponL {
		get {
			return Lan("UI_Smriti_SelectWeaponL");
		}
	}
	
	public static string UI_Smriti_SelectWeaponR {
		get {
			return Lan("UI_Smriti_SelectWeaponR");
		}
	}
	
	/// <summary>
	/// The "First" variants for right and left are separate keys from UI_Smriti_SelectWeaponR and
	/// UI_Smriti_SelectWeaponL above. Which one to show is decided by the caller, not here.
	/// </summary>
	public static string UI_Smriti_SelectWeaponRFirst {
		get {
			return Lan("UI_Smriti_SelectWeaponRFirst");
		}
	}
	
	public static string UI_Smriti_SelectWeaponLFirst {
		get {
			return Lan("UI_Smriti_SelectWeaponLFirst");
		}
	}
	
	public static string UI_Smriti_CardName {
		get {
			return Lan("UI_Smriti_CardName");
		}
	}
	
	public static string UI_Smriti_TitleCard {
		get {
			return Lan("UI_Smriti_TitleCard");
		}
	}
	
	public static string UI_Smriti_TitleWeapon {
		get {
			return Lan("UI_Smriti_TitleWeapon");
		}
	}
	
	public static string UI_SmritiWeapon_Desc {
		get {
			return Lan("UI_SmritiWeapon_Desc");
		}
	}
	
	public static string UI_Robot_ServerName {
		get {
			return Lan("UI_Robot_ServerName");
		}
	}
	
	/// <summary>
	/// "Smirit" in this name and literal differs from the "Smriti" used by the nearby getters. The
	/// two spellings give different identifiers and different strings passed to Lan.
	/// </summary>
	public static string UI_Smirit_Confirm {
		get {
			return Lan("UI_Smirit_Confirm");
		}
	}
	
	public static string UI_AdvStar_Desc {
		get {
			return Lan("UI_AdvStar_Desc");
		}
	}
	
	public static string UI_Guild_MemberTitle {
		get {
			return Lan("UI_Guild_MemberTitle");
		}
	}
	
	/// <summary>
	/// The trailing underscore is part of both the property name and the literal. Dropping it from
	/// either one changes what callers reference or what Lan receives.
	/// </summary>
	public static string UI_Guild_DescTitle_ {
		get {
			return Lan("UI_Guild_DescTitle_");
		}
	}
	
	/// <summary>
	/// The literal keeps the spelling "Robet" exactly as the property name does. It is unrelated to
	/// the UI_Robot_ and UI_ROBOT_ getters.
	/// </summary>
	public static string UI_Robet_Title01 {
		get {
			return Lan("UI_Robet_Title01");
		}
	}
	
	public static string UI_Guild_War_Gongxian {
		get {
			return Lan("UI_Guild_War_Gongxian");
		}
	}
	
	public static string UI_Guild_War_Rongyu {
		get {
			return Lan("UI_Guild_War_Rongyu");
		}
	}
	
	public static string UI_Guild_War_Battle_Num {
		get {
			return Lan("UI_Guild_War_Battle_Num");
		}
	}
	
	public static string UI_WeaponSmritiNotice {
		get {
			return Lan("UI_WeaponSmritiNotice");
		}
	}
	
	public static string UI_GuildWar_Rank {
		get {
			return Lan("UI_GuildWar_Rank");
		}
	}
	
	public static string UI_GuildWar_Leader {
		get {
			return Lan("UI_GuildWar_Leader");
		}
	}
	
	/// <summary>
	/// UI_GuildWar_State01 to UI_GuildWar_State04 use two-digit, zero-padded suffixes. The later
	/// UI_GuildWar_State has no suffix and is a separate key. So State1 and State01 are not
	/// interchangeable spellings here.
	/// </summary>
	public static string UI_GuildWar_State01 {
		get {
			return Lan("UI_GuildWar_State01");
		}
	}
	
	public static string UI_GuildWar_State02 {
		get {
			return Lan("UI_GuildWar_State02");
		}
	}
	
	public static string UI_GuildWar_State03 {
		get {
			return Lan("UI_GuildWar_State03");
		}
	}
	
	public static string UI_GuildWar_State04 {
		get {
			return Lan("UI_GuildWar_State04");
		}
	}
	
	public static string UI_GuildWar_EndBid {
		get {
			return Lan("UI_GuildWar_EndBid");
		}
	}
	
	public static string UI_GuildWar_Notice01 {
		get {
			return Lan("UI_GuildWar_Notice01");
		}
	}
	
	public static string UI_GuildWar_Notice02 {
		get {
			return Lan("UI_GuildWar_Notice02");
		}
	}
	
	public static string UI_GuildWar_Notice03 {
		get {
			return Lan("UI_GuildWar_Notice03");
		}
	}
	
	/// <summary>
	/// The literal keeps "Ticekt" exactly as the property name does. UI_GuildInfo_Ticekt further
	/// down uses the same spelling but a different prefix, so it is a separate key.
	/// </summary>
	public static string UI_GuildWar_Ticekt {
		get {
			return Lan("UI_GuildWar_Ticekt");
		}
	}
	
	/// <summary>
	/// UI_GuildWar_ConfirmBtn and UI_GuildWar_ConfirmBtn01 are two distinct getters and two
	/// distinct literals. The unsuffixed one is not the first item of a numbered set.
	/// </summary>
	public static string UI_GuildWar_ConfirmBtn {
		get {
			return Lan("UI_GuildWar_ConfirmBtn");
		}
	}
	
	/// <summary>
	/// The Notice04 to Notice06 getters follow Notice01 to Notice03 with two getters in between.
	/// The order of declarations has no effect on lookup, because each getter works on its own.
	/// </summary>
	public static string UI_GuildWar_Notice04 {
		get {
			return Lan("UI_GuildWar_Notice04");
		}
	}
	
	public static string UI_GuildWar_Notice05 {
		get {
			return Lan("UI_GuildWar_Notice05");
		}
	}
	
	public static string UI_GuildWar_Notice06 {
		get {
			return Lan("UI_GuildWar_Notice06");
		}
	}
	
	/// <summary>
	/// The literal keeps the spelling "Contidition" exactly as the property name does. Callers must
	/// use this spelling.
	/// </summary>
	public static string UI_GuildWar_JoinContidition {
		get {
			return Lan("UI_GuildWar_JoinContidition");
		}
	}
	
	public static string UI_GuildWar_JoinBattle {
		get {
			return Lan("UI_GuildWar_JoinBattle");
		}
	}
	
	public static string UI_GuildWar_State {
		get {
			return Lan("UI_GuildWar_State");
		}
	}
	
	public static string UI_GuildWar_WatchBattle {
		get {
			return Lan("UI_GuildWar_WatchBattle");
		}
	}
	
	public static string UI_Card_Filter_Use {
		get {
			return Lan("UI_Card_Filter_Use");
		}
	}
	
	public static string UI_GuildInfo_Ticekt {
		get {
			return Lan("UI_GuildInfo_Ticekt");
		}
	}
	
	public static string UI_GuildWar_ConfirmBtn01 {
		get {
			return Lan("UI_GuildWar_ConfirmBtn01");
		}
	}
	
	/// <summary>
	/// UI_GuildWar_NewsInfo01 to UI_GuildWar_NewsInfo09 are nine zero-padded getters. A caller
	/// turning a number into one of them must match the two-digit form; for example, 5 corresponds
	/// to UI_GuildWar_NewsInfo05.
	/// </summary>
	public static string UI_GuildWar_NewsInfo01 {
		get {
			return Lan("UI_GuildWar_NewsInfo01");
		}
	}
	
	public static string UI_GuildWar_NewsInfo02 {
		get {
			return Lan("UI_GuildWar_NewsInfo02");
		}
	}
	
	public static string UI_GuildWar_NewsInfo03 {
		get {
			return Lan("UI_GuildWar_NewsInfo03");
		}
	}
	
	public static string UI_GuildWar_NewsInfo04 {
		get {
			return Lan("UI_GuildWar_NewsInfo04");
		}
	}
	
	public static string UI_GuildWar_NewsInfo05 {
		get {
			return Lan("UI_GuildWar_NewsInfo05");
		}
	}
	
	public static string UI_GuildWar_NewsInfo06 {
		get {
			return Lan("UI_GuildWar_NewsInfo06");
		}
	}
	
	public static string UI_GuildWar_NewsInfo07 {
		get {
			return Lan("UI_GuildWar_NewsInfo07");
		}
	}
	
	public static string UI_GuildWar_NewsInfo08 {
		get {
			return Lan("UI_GuildWar_NewsInfo08");
		}
	}
	
	public static string UI_GuildWar_NewsInfo09 {
		get {
			return Lan("UI_GuildWar_NewsInfo09");
		}
	}
	
	public static string UI_GuildWar_Level {
		get {
			return Lan("UI_GuildWar_Level");
		}
	}
	
	public static string UI_GuildWar_Server {
		get {
			return Lan("UI_GuildWar_Server");
		}
	}
	
	public static string UI_GuildWar_DoBid_Confirm {
		get {
			return Lan("UI_GuildWar_DoBid_Confirm");
		}
	}
	
	public static string UI_GuildWar_DoBid_NotEnough {
		get {
			return Lan("UI_GuildWar_DoBid_NotEnough");
		}
	}
	
	/// <summary>
	/// The Info_1 to Info_6 getters and the Info_New_1 and Info_New_2 getters are separate keys.
	/// Info_New_1 does not replace Info_1, and both remain available for callers to choose from.
	/// </summary>
	public static string UI_GuildWar_Info_1 {
		get {
			return Lan("UI_GuildWar_Info_1");
		}
	}
	
	public static string UI_GuildWar_Info_2 {
		get {
			return Lan("UI_GuildWar_Info_2");
		}
	}
	
	public static string UI_GuildWar_Info_New_1 {
		get {
			return Lan("UI_GuildWar_Info_New_1");
		}
	}
	
	public static string UI_GuildWar_Info_New_2 {
		get {
			return Lan("UI_GuildWar_Info_New_2");
		}
	}
	
	public static string UI_GuildWar_Info_3 {
		get {
			return Lan("UI_GuildWar_Info_3");
		}
	}
	
	public static string UI_GuildWar_Info_4 {
		get {
			return Lan("UI_GuildWar_Info_4");
		}
	}
	
	public static string UI_GuildWar_Info_5 {
		get {
			return Lan("UI_GuildWar_Info_5");
		}
	}
	
	public static string UI_GuildWar_Info_6 {
		get {
			return Lan("UI_GuildWar_Info_6");
		}
	}
	
	/// <summary>
	/// The UI_GlobalWar_Info keys form their own set, parallel to the UI_GuildWar_Info set. They
	/// have separate literals, so a change to one set leaves the other as it is.
	/// </summary>
	public static string UI_GlobalWar_Info_1 {
		get {
			return Lan("UI_GlobalWar_Info_1");
		}
	}
	
	public static string UI_GlobalWar_Info_2 {
		get {
			return Lan("UI_GlobalWar_Info_2");
		}
	}
	
	public static string UI_GlobalWar_Info_New_1 {
		get {
			return Lan("UI_GlobalWar_Info_New_1");
		}
	}
	
	public static string UI_GlobalWar_Info_New_2 {
		get {
			return Lan("UI_GlobalWar_Info_New_2");
		}
	}
	
	public static string UI_GuildWar_WatchNotStart {
		get {
			return Lan("UI_GuildWar_WatchNotStart");
		}
	}
	
	public static string UI_GuildWar_Troops_Count {
		get {
			return Lan("UI_GuildWar_Troops_Count");
		}
	}
	
	public static string UI_WorldCup_Desc {
		get {
			return Lan("UI_WorldCup_Desc");
		}
	}
	
	public static string UI_LotWeaponDesc01 {
		get {
			return Lan("UI_LotWeaponDesc01");
		}
	}
	
	public static string UI_ConquereTime {
		get {
			return Lan("UI_ConquereTime");
		}
	}
	
	public static string UI_MWeapon_Filter_Level {
		get {
			return Lan("UI_MWeapon_Filter_Level");
		}
	}
	
	/// <summary>
	/// UI_GuildWar_Occupy, UI_GuildWar_Occupy_Lost and UI_GuildWar_Occupy_Success are three
	/// independent getters. Each suffix is written into its literal, and nothing here joins a base
	/// key and a suffix at run time.
	/// </summary>
	public static string UI_GuildWar_Occupy {
		get {
			return Lan("UI_GuildWar_Occupy");
		}
	}
	
	public static string UI_GuildWar_Occupy_Lost {
		get {
			return Lan("UI_GuildWar_Occupy_Lost");
		}
	}
	
	public static string UI_GuildWar_Occupy_Success {
		get {
			return Lan("UI_GuildWar_Occupy_Success");
		}
	}
	
	public static string UI_GuildWar_Title {
		get {
			return Lan("UI_GuildWar_Title");
		}
	}
	
	/// <summary>
	/// UI_Guild_Tired and UI_Guild_Tired_Content are separate keys. A caller that shows both reads
	/// two properties and so makes two Lan calls.
	/// </summary>
	public static string UI_Guild_Tired {
		get {
			return Lan("UI_Guild_Tired");
		}
	}
	
	public static string UI_Guild_Tired_Content {
		get {
			return Lan("UI_Guild_Tired_Content");
		}
	}
	
	public static string UI_GuildWar_ContinueAttack {
		get {
			return Lan("UI_GuildWar_ContinueAttack");
		}
	}
	
	public static string UI_GuildWar_MyGuild {
		get {
			return Lan("UI_GuildWar_MyGuild");
		}
	}
	
	public static string UI_GuildWar_TargetGuild {
		get {
			return Lan("UI_GuildWar_TargetGuild");
		}
	}
	
	/// <summary>
	/// UI_GuildWar_RedGuild and UI_GuildWar_BlueGuild are two separate getters. Choosing between
	/// them is left to the calling code.
	/// </summary>
	public static string UI_GuildWar_RedGuild {
		get {
			return Lan("UI_GuildWar_RedGuild");
		}
	}
	
	public static string UI_GuildWar_BlueGuild {
		get {
			return Lan("UI_GuildWar_BlueGuild");
		}
	}
	
	public static string UI_GuildWar_BuildingPoint {
		get {
			return Lan("UI_GuildWar_BuildingPoint");
		}
	}
	
	public static string UI_GuildWar_MoveToHome {
		get {
			return Lan("UI_GuildWar_MoveToHome");
		}
	}
	
	public static string UI_GuildWar_AtHome {
		get {
			return Lan("UI_GuildWar_AtHome");
		}
	}
	
	public static string UI_GuildWar_DefenceAt {
		get {
			return Lan("UI_GuildWar_DefenceAt");
		}
	}
	
	public static string UI_GuildWar_KilledEnemy {
		get {
			return Lan("UI_GuildWar_KilledEnemy");
		}
	}
	
	public static string UI_GuildWar_DeadToHome {
		get {
			return Lan("UI_GuildWar_DeadToHome");
		}
	}
	
	public static string UI_GuildWar_UseOut {
		get {
			return Lan("UI_GuildWar_UseOut");
		}
	}
	
	public static string UI_GuildWar_Quit {
		get {
			return Lan("UI_GuildWar_Quit");
		}
	}
	
	public static string UI_GuildWar_Other1 {
		get {
			return Lan("UI_GuildWar_Other1");
		}
	}
	
	public static string UI_GuildWar_Other2 {
		get {
			return Lan("UI_GuildWar_Other2");
		}
	}
	
	public static string UI_GuildWar_Buy {
		get {
			return Lan("UI_GuildWar_Buy");
		}
	}
	
	public static string UI_Store_Title {
		get {
			return Lan("UI_Store_Title");
		}
	}
	
	public static string UI_Budui_SuicongDesc {
		get {
			return Lan("UI_Budui_SuicongDesc");
		}
	}
	
	/// <summary>
	/// The rank getters from here on, such as ScoreRank, HeroRank and BattleRank, each pass one
	/// fixed literal and return Lan's result without checking it.
	/// </summary>
	public static string UI_GuildWar_ScoreRank {
		get {
			return Lan("UI_GuildWar_ScoreRank");
		}
	}
	
	public static string UI_GuildWar_HeroRank {
		get {
			return Lan("UI_GuildWar_HeroRank");
		}
	}
	
	public static string UI_GuildWar_MyBattle {
		get {
			return Lan("UI_GuildWar_MyBattle");
		}
	}
	
	public static string UI_GuildWar_BattleResult {
		get {
			return Lan("UI_GuildWar_BattleResult");
		}
	}
	
	public static string UI_GuildName {
		get {
			return Lan("UI_GuildName");
		}
	}
	
	public static string UI_GuildWar_WinCount {
		get {
			return Lan("UI_GuildWar_WinCount");
		}
	}
	
	public static string UI_GuildWar_Score {
		get {
			return Lan("UI_GuildWar_Score");
		}
	}
	
	public static string UI_GuildWar_SpScore {
		get {
			return Lan("UI_GuildWar_SpScore");
		}
	}
	
	public static string UI_GuildWar_KillCount {
		get {
			return Lan("UI_GuildWar_KillCount");
		}
	}
	
	/// <summary>
	/// Whatever Lan returns, including for a key it does not recognize, reaches the caller
	/// unchanged. This getter, like every getter here, adds no check or fallback of its own.
	/// </summary>
	public static string UI_GuildWar_ServerNoCoin {
		get {
			return Lan("UI_GuildWar_ServerNoCoin");
		}
	}
	
	public static string UI_GuildWar_BattleRank {
		get {
			return Lan("UI_GuildWar_BattleRank");
		}
	}
	
	public static string UI_GuildWar_EnterBattle {
		get {
			return Lan("UI_GuildWar_EnterBattle");
		}
	}
	
	public static string UI_GuildWar_Back {
		get {
			return Lan("UI_GuildWar_Back");
		}
	}
	
	public static string UI_GuildWar_TicketDesc {
		get {
			return Lan("UI_GuildWar_TicketDesc");
		}
	}
	
	public static string UI_GuildWar_WatchRecord {
		get {
			return Lan("UI_GuildWar_WatchRecord");
		}
	}
	
	/// <summary>
	/// New entries should follow the same shape as this last getter: a static read-only property
	/// whose literal matches its name exactly. Callers can then find the key from the property name
	/// alone.
	/// </summary>
	public static string UI_GuildWar_Deploy_Start {
		get {
			return Lan("UI_GuildWar_Deploy_Start");
		}
	}
}
