/*
 * Exposes localized UI text as read-only static string properties of the partial ConstString
 * class, covering smriti results, card quality and advancement, arena rewards, challenges,
 * resource labels, weapons, friends and several other screens. Each getter passes a string key,
 * spelled exactly like its own property name, to Lan and returns whatever Lan gives back. Nothing
 * is stored or formatted here, so every read calls Lan again. Callers read a property instead of
 * writing the key literal themselves, which keeps each key's spelling in one place. All parts of
 * the partial class share one set of member names, so a name declared here cannot be declared
 * again in another part.
 */
using UnityEngine;

public static partial class ConstString
{

	//珍惜回忆结果
	public static string smriti_ql{get{
			// The key literal has to stay identical to what Lan is asked for. Renaming the
			// property without editing the literal keeps fetching the old key, while editing only
			// the literal changes the text every caller of smriti_ql receives.
			return Lan("smriti_ql");
		}}
	/// <summary>
	/// Like the rest of the smriti result group, this getter calls Lan on each read rather than
	/// keeping the first result. Two reads therefore mean two lookups and return whatever Lan
	/// yields at each moment.
	/// </summary>
	public static string smriti_wuli{get{
			return Lan("smriti_wuli");
		}}

	public static string smriti_xw{get{
			// Each smriti result key is separate, so changing the text behind smriti_xw leaves the
			// other five result keys untouched.
			return Lan("smriti_xw");
		}}

	public static string smriti_zhanli{get{
			return Lan("smriti_zhanli");
		}}

	public static string smriti_zhili{get{
			return Lan("smriti_zhili");
		}}

	/// <summary>
	/// smriti_zq closes the group of six smriti result getters. Any new result label needs its own
	/// property and key, because nothing here builds a key from a suffix.
	/// </summary>
	public static string smriti_zq{get{
			return Lan("smriti_zq");
		}}


	//切磋武艺结果
	public static string casual_fight_result{get{
			// casual_fight_result, casual_fight_result_beaten and casual_fight_result_won are
			// three independent lookups. Choosing between a general, beaten or won message is left
			// to the caller; no getter picks one by itself.
			return Lan("casual_fight_result");
		}}

	public static string casual_fight_result_beaten{get{
			return Lan("casual_fight_result_beaten");
		}}
	
	public static string casual_fight_result_won{get{
			return Lan("casual_fight_result_won");
		}}



	//Card Browse Quality Diamond
	public static string CardBrowse_QualityDiamond{get{
			// CardBrowse_QualityDiamond, FilterQualityDiamond and CardQualityDiamond fetch three
			// different keys. The browse label, the filter label and the general label can
			// therefore carry different text even where they read the same.
			return Lan("CardBrowse_QualityDiamond");
		}}

	//Card Browse Quality Diamond Filter
	public static string FilterQualityDiamond{get{
			return Lan("FilterQualityDiamond");
		}}

	//Format for when player looks at quality 0 to 4 on card listings
	public static string QualityDiamondColour{get{
			// The getter returns the stored text as is. Any slots for the quality value have to be
			// filled by the caller, since no formatting happens here.
			return Lan("QualityDiamondColour");
		}}

	//Quality Diamond Pu for Card Listing
	public static string CardBrowse_Pu{get{
			// Pu, Zhen, Gui, Shen and Advanced each have their own property and key. There is no
			// indexed lookup, so code that maps a quality number to one of these labels must
			// select the property itself.
			return Lan("CardBrowse_Pu");
		}}
	//Quality Diamond Zhen for Card Listing
	public static string CardBrowse_Zhen{get{
			return Lan("CardBrowse_Zhen");
		}}
	//Quality Diamond Gui for Card Listing
	public static string CardBrowse_Gui{get{
			return Lan("CardBrowse_Gui");
		}}
	//Quality Diamond Shen for Card Listing
	public static string CardBrowse_Shen{get{
			return Lan("CardBrowse_Shen");
		}}
	//Quality Diamond Advanced for Card Listing
	public static string CardBrowse_Advanced{get{
			return Lan("CardBrowse_Advanced");
		}}

	// Error for trying to go into a battle with not enough blood 
	public static string BloodNotEnough{get{ 
			// Only the key text travels to Lan. The whitespace around this statement has no effect
			// on the returned string.
			return Lan("BloodNotEnough"); 
		}}

	public static string CardQualityDiamond{get{
			return Lan("CardQualityDiamond");
		}}
	// Message: 献祭时间还未到
	public static string out_of_buy_period{get{
			// The key keeps the lower-case, underscored spelling of the property name character
			// for character, and a key with different case is a different C# string.
			return Lan("out_of_buy_period");
		}}

	// MSG: 冷却时间未到
	public static string luna_card_in_cd{get{
			// luna_card_in_cd is a separate key from out_of_buy_period, even though both sit among
			// the time-related messages in this section.
			return Lan("luna_card_in_cd");
		}}
	
	// title for interest button in payment error popup
	public static string i_wanna_buy{get{
			// i_wanna_buy returns only the button title text; the popup that shows it is not built
			// here.
			return Lan("i_wanna_buy");
		}}

	// Blood Jade header for the stamina item
	public static string BloodJade{get{
			return Lan("BloodJade");
		}}
	// UI_Mail_LessThanOneMin
	public static string UI_Mail_LessThanOneMin{get{
			return Lan("UI_Mail_LessThanOneMin");
		}}

	// right menu , have no level to Advanceone
	public static string UI_AdvStar_NoLevel{get{
			// UI_AdvStar_NoLevel and UI_AdvStar_NoAdvLevel are distinct messages for two different
			// missing requirements, and each is looked up under its own key.
			return Lan("UI_AdvStar_NoLevel");
		}}

	// right menu,you can not advance your card
	public static string UI_AdvStar_NoAdvLevel{get{
			return Lan("UI_AdvStar_NoAdvLevel");
		}}
	// 猎魂 count 
	public static string UI_AdvStar_NoCardSoul{get{
			// The card soul and jade shortage messages in UI_AdvStar_NoCardSoul and
			// UI_AdvStar_NoJade are plain lookups. Any count the text refers to must be inserted
			// by the caller.
			return Lan("UI_AdvStar_NoCardSoul");
		}}

	// 翡翠 count 
	public static string UI_AdvStar_NoJade{get{
			return Lan("UI_AdvStar_NoJade");
		}}

	// 翡翠 
	public static string Jade{get{
			// Jade and RT_Jade fetch different keys, so the label here and the resource-type label
			// further down can diverge when translations change.
			return Lan("Jade");
		}}

	// no card ,need cards 
	public static string UI_AdvStar_NeedCard{get{
			return Lan("UI_AdvStar_NeedCard");
		}}
	// 很抱歉
	public static string UI_AdvStar_Notice{get{
			return Lan("UI_AdvStar_Notice");
		}}
	// 觉醒
	public static string UI_AdvStar_NoJueXing{get{
			// UI_AdvStar_NoJueXing and UI_AdvStar_NoDuoTian are separate lookups; nothing here
			// decides which one applies to a card.
			return Lan("UI_AdvStar_NoJueXing");
		}}
	// 夺天
	public static string UI_AdvStar_NoDuoTian{get{
			return Lan("UI_AdvStar_NoDuoTian");
		}}

	//  left message
	public static string UI_AdvStar_AskConfirm{get{ 
			return Lan("UI_AdvStar_AskConfirm");
		}}

	// right  decomponse card
	public static string UI_Card_DecomposeCheck{get{ 
			// The decompose check text is fetched on demand like every other entry, and the
			// spacing inside the braces does not change the key.
			return Lan("UI_Card_DecomposeCheck"); 
		}}

	// card 选择
	public static string UI_Card_SelectGold{get{
			// UI_Card_SelectGold and UI_Card_SelectDiamond are two keys that differ only by their
			// suffix; the caller picks the one that matches the chosen currency.
			return Lan("UI_Card_SelectGold");
		}}
	
	// card 选择
	public static string UI_Card_SelectDiamond{get{
			return Lan("UI_Card_SelectDiamond");
		}}
	
	// card 你选择的是
	public static string UI_Card_YouSelect{get{
			return Lan("UI_Card_YouSelect");
		}}
	// card material
	public static string UI_Card_Material{get{
			return Lan("UI_Card_Material");
		}}

	// card 材料分解不足 
	public static string UI_Card_GetMaterial{get{
			return Lan("UI_Card_GetMaterial");
		}}

	// card material is full
	public static string UI_Card_NoMaterial{get{
			return Lan("UI_Card_NoMaterial");
		}}
	
	//1 立刻前往探索 2忍痛丢弃多余的卡牌
	public static string DoSomething1{get{
			// DoSomething1, DoSomething2 and DoSomething3 carry their number inside the key string
			// itself. No arithmetic or index produces the key, so a fourth option would need its
			// own property.
			return Lan("DoSomething1");
		}}
	public static string DoSomething2{get{
			return Lan("DoSomething2");
		}}

	// 3 立刻前往挑战，获取更多材料
	public static string DoSomething3{get{
			return Lan("DoSomething3");
		}}

	// 需要等级
	public static string UI_AdvStar_LevelLimit{get{
			// UI_AdvStar_LevelLimit and UI_AdvStar_AdvanceLimit return raw text; any required
			// level or advance value shown with them is supplied outside this getter.
			return Lan("UI_AdvStar_LevelLimit");
		}}

	// 需要进阶
	public static string UI_AdvStar_AdvanceLimit{get{
			return Lan("UI_AdvStar_AdvanceLimit");
		}}
	
	
	// new 升星条件
	public static string UI_AdvStar_Condition{ get { return Lan("UI_AdvStar_Condition"); }}
	// new 猎魂
	public static string UI_AdvStar_NeedCardSoul{get{
			// The newer need-card-soul and need-jade texts use keys of their own, separate from
			// UI_AdvStar_NoCardSoul and UI_AdvStar_NoJade above. Editing one pair of translations
			// does not affect the other.
			return Lan("UI_AdvStar_NeedCardSoul");
		}}
	// new 翡翠
	public static string UI_AdvStar_NeedJade{get{
			return Lan("UI_AdvStar_NeedJade");
		}}

	// right menu 
	public static string UI_AdvStar{get{ 
			return Lan("UI_AdvStar"); 
		}}

	// right menu, final选中
	public static string UI_AdvStar_DoubleCheck{get{
			// The double-check text is a single lookup with no side effect, so reading it while
			// building a dialog changes no state here.
			return Lan("UI_AdvStar_DoubleCheck"); 
		}}

	// right menu, 获得的卡牌
	public static string UI_AdvStar_GetCard{ get { return Lan("UI_AdvStar_GetCard"); }}

	
	// new right menu, 上赛季排名 {0}
	public static string UI_Arena_LastSeason{get{
			// If the text holds {0}, as the comment says, the caller fills it with string.Format.
			// For example, string.Format(UI_Arena_LastSeason, 12) puts 12 in place of {0}, while
			// this getter returns the unfilled pattern.
			return Lan("UI_Arena_LastSeason");
		}}
	
	// new right menu, 本赛季排名 {0}
	public static string UI_Arena_ThisSeason{get{
			// This-season text is fetched under its own key and is filled the same way as the
			// last-season text; neither getter inserts a rank.
			return Lan("UI_Arena_ThisSeason");
		}}

	// right menu, competition reward
	public static string UI_Arena_CompetitionReward{get{
			// The competition reward label is independent of the four UI_ArenaReward_ messages
			// that follow, each of which has its own key.
			return Lan("UI_Arena_CompetitionReward");
		}}
	// left message , 发生竞技点的申诉 
	public static string UI_ArenaReward_Point{ get{ return Lan("UI_ArenaReward_Point"); }}

	// left message , 发生赛季结束的申诉 
	public static string UI_ArenaReward_Season{ get{ return Lan("UI_ArenaReward_Season"); }}

	// left message , 失败竞技场奖励
	public static string UI_ArenaReward_Fail{ get{ return Lan("UI_ArenaReward_Fail"); }}

	// left message , 胜利竞技场奖励
	public static string UI_ArenaReward_Win{ get{ return Lan("UI_ArenaReward_Win"); }}

	/*--------------------------------------------------------------------------------*/
	// UI/UI_Friend.cs
	// left message , 对你没真心 确认删除
	public static string UI_Friend_DelFriend{ get{ return Lan("UI_Friend_DelFriend"); }}

	/*--------------------------------------------------------------------------------*/
	// UI/UI_ResProduce.cs「或者」
	public static string UI_RES_PRODUCE_Or{ get{ return Lan("UI_RES_PRODUCE_Or"); }}

	// right menu	去升级
	public static string UI_RES_PRODUCE_ToUpgrade{ get{ return Lan("UI_RES_PRODUCE_ToUpgrade"); }}

	// right menu	去开启
	public static string UI_RES_PRODUCE_OpenCity{ get{ return Lan("UI_RES_PRODUCE_OpenCity"); }}

	// right menu	设置目标卡牌
	public static string UI_RES_PutCard{ get{ return Lan("UI_RES_PutCard"); }}

	// right menu	物归原主
	public static string UI_RES_PutCard2{ get{ return Lan("UI_RES_PutCard2"); }}

	/*--------------------------------------------------------------------------------*/
	// UI/UI_Store.cs「的」
	public static string UI_Store_Times{ get{ return Lan("UI_Store_Times"); }}

	/*--------------------------------------------------------------------------------*/
	// UI/UI_Budui_Upgrade.cs「当日累计升级次数」
	public static string UI_Budui_Upgrade_Times{ get{ return Lan("UI_Budui_Upgrade_Times"); }}

	/*--------------------------------------------------------------------------------*/
	// UI/UI_Invite.cs
	public static string UI_INVITE_DESC{ get{ return Lan("UI_INVITE_DESC"); }}

	/// <summary>
	/// UI_INVITE_Content1 through UI_INVITE_Content4 are four fixed keys numbered in their names.
	/// Content is fetched one property at a time and never by looping over a number.
	/// </summary>
	public static string UI_INVITE_Content1{ get{ return Lan("UI_INVITE_Content1"); }}

	public static string UI_INVITE_Content2{ get{ return Lan("UI_INVITE_Content2"); }}

	public static string UI_INVITE_Content3{ get{ return Lan("UI_INVITE_Content3"); }}

	public static string UI_INVITE_Content4{ get{ return Lan("UI_INVITE_Content4"); }}

	/// <summary>
	/// The invite reward text and the share reward text come from two keys, so either can be
	/// retranslated on its own.
	/// </summary>
	public static string UI_INVITE_RewardInvite{ get{ return Lan("UI_INVITE_RewardInvite"); }}

	public static string UI_INVITE_RewardShare{ get{ return Lan("UI_INVITE_RewardShare"); }}

	/*--------------------------------------------------------------------------------*/
	// plugin/SharingManager.cs
	public static string SocialShare{ get{ return Lan("SocialShare"); }}

	/// <summary>
	/// SocialShare and SocialShared are separate keys, as are SocialInvite and SocialInvited; the
	/// caller chooses the form for the current state.
	/// </summary>
	public static string SocialShared{ get{ return Lan("SocialShared"); }}

	public static string SocialInvite{ get{ return Lan("SocialInvite"); }}

	public static string SocialInvited{ get{ return Lan("SocialInvited"); }}

	/*--------------------------------------------------------------------------------*/
	// Smriti
	public static string Smriti_NeedReelDesc{ get{ return Lan("Smriti_NeedReelDesc"); }}

	/// <summary>
	/// The smriti reel, reel-plus-diamond and diamond descriptions are three lookups. Which of them
	/// is shown depends on the caller's checks, not on this getter.
	/// </summary>
	public static string Smriti_NeedReelDiamondDesc{ get{ return Lan("Smriti_NeedReelDiamondDesc"); }}

	public static string Smriti_NeedDiamondDesc{ get{ return Lan("Smriti_NeedDiamondDesc"); }}

	/// <summary>
	/// The super and normal confirmation prompts use different keys from the Smriti_Super and
	/// Smriti_Normal labels below, so prompt and label text can differ.
	/// </summary>
	public static string Smriti_SuperSmritiConfirmAsk{ get{ return Lan("Smriti_SuperSmritiConfirmAsk"); }}

	public static string Smriti_NormalSmritiConfirmAsk{ get{ return Lan("Smriti_NormalSmritiConfirmAsk"); }}

	public static string Smriti_Normal{ get{ return Lan("Smriti_Normal"); }}

	public static string Smriti_Super{ get{ return Lan("Smriti_Super"); }}

	/// <summary>
	/// Smriti_ReelError and Smriti_DiamondError are message lookups only. They raise nothing and
	/// carry no error state.
	/// </summary>
	public static string Smriti_ReelError{ get{ return Lan("Smriti_ReelError"); }}

	public static string Smriti_DiamondError{ get{ return Lan("Smriti_DiamondError"); }}

	/*--------------------------------------------------------------------------------*/
	// UI/UI_Challenge_System.cs
	public static string UI_Challenge_SecretCard{ get{ return Lan("UI_Challenge_SecretCard"); }}

	public static string UI_Challenge_NotOpen{ get{ return Lan("UI_Challenge_NotOpen"); }}

	/// <summary>
	/// The JueXing and DuoTian texts each come in five suffixes: Yong, Zhi, Li, Ti and Xin, making
	/// ten separate keys. Matching a suffix to a value is up to the caller.
	/// </summary>
	public static string UI_Challenge_JueXing_Yong{ get{ return Lan("UI_Challenge_JueXing_Yong"); }}

	public static string UI_Challenge_JueXing_Zhi{ get{ return Lan("UI_Challenge_JueXing_Zhi"); }}

	public static string UI_Challenge_JueXing_Li{ get{ return Lan("UI_Challenge_JueXing_Li"); }}

	public static string UI_Challenge_JueXing_Ti{ get{ return Lan("UI_Challenge_JueXing_Ti"); }}

	public static string UI_Challenge_JueXing_Xin{ get{ return Lan("UI_Challenge_JueXing_Xin"); }}

	/// <summary>
	/// The DuoTian keys mirror the JueXing suffixes, but each key is looked up on its own, so a
	/// missing translation for one does not affect its counterpart.
	/// </summary>
	public static string UI_Challenge_DuoTian_Yong{ get{ return Lan("UI_Challenge_DuoTian_Yong"); }}

	public static string UI_Challenge_DuoTian_Zhi{ get{ return Lan("UI_Challenge_DuoTian_Zhi"); }}

	public static string UI_Challenge_DuoTian_Li{ get{ return Lan("UI_Challenge_DuoTian_Li"); }}

	public static string UI_Challenge_DuoTian_Ti{ get{ return Lan("UI_Challenge_DuoTian_Ti"); }}

	public static string UI_Challenge_DuoTian_Xin{ get{ return Lan("UI_Challenge_DuoTian_Xin"); }}

	/// <summary>
	/// UI_Challenge_LevelCount returns text only; any level count shown with it is inserted by the
	/// code that displays it.
	/// </summary>
	public static string UI_Challenge_LevelCount{ get{ return Lan("UI_Challenge_LevelCount"); }}

	public static string UI_Challenge_Compound{ get{ return Lan("UI_Challenge_Compound"); }}

	public static string UI_Challenge_Title{ get{ return Lan("UI_Challenge_Title"); }}

	public static string UI_Challenge_ItemNotEnough{ get{ return Lan("UI_Challenge_ItemNotEnough"); }}
	
	/*--------------------------------------------------------------------------------*/
	// sanguoSerializer/ResourcesType.cs
	public static string RT_Card{ get{ return Lan("RT_Card"); }}

	/// <summary>
	/// Each resource label under RT_ has its own property. No method in this file turns a resource
	/// value into a label, so a new resource kind needs a new property and key here.
	/// </summary>
	public static string RT_CardSoul{ get{ return Lan("RT_CardSoul"); }}

	public static string RT_Junling{ get{ return Lan("RT_Junling"); }}

	public static string RT_Stars{ get{ return Lan("RT_Stars"); }}

	public static string RT_Money{ get{ return Lan("RT_Money"); }}

	public static string RT_LotCardCount{ get{ return Lan("RT_LotCardCount"); }}

	public static string RT_UnlockLevel{ get{ return Lan("RT_UnlockLevel"); }}

	public static string RT_GodValue{ get{ return Lan("RT_GodValue"); }}

	public static string RT_TechPower{ get{ return Lan("RT_TechPower"); }}

	/// <summary>
	/// DragonStone, TigerStone, Rosefinch and Redtortoise are four separate keys, each read on its
	/// own.
	/// </summary>
	public static string RT_DragonStone{ get{ return Lan("RT_DragonStone"); }}

	public static string RT_TigerStone{ get{ return Lan("RT_TigerStone"); }}

	public static string RT_Rosefinch{ get{ return Lan("RT_Rosefinch"); }}

	public static string RT_Redtortoise{ get{ return Lan("RT_Redtortoise"); }}

	public static string RT_FriendValue{ get{ return Lan("RT_FriendValue"); }}

	public static string RT_ChallengeCount{ get{ return Lan("RT_ChallengeCount"); }}

	public static string RT_ArenaCount{ get{ return Lan("RT_ArenaCount"); }}

	public static string RT_SmritiReel{ get{ return Lan("RT_SmritiReel"); }}

	public static string RT_LotTicket{ get{ return Lan("RT_LotTicket"); }}

	public static string RT_GoldCoin{ get{ return Lan("RT_GoldCoin"); }}

	public static string RT_SilverCoin{ get{ return Lan("RT_SilverCoin"); }}

	/// <summary>
	/// This label is looked up separately from the Jade getter above, even though both name the
	/// same kind of resource.
	/// </summary>
	public static string RT_Jade{ get{ return Lan("RT_Jade"); }}

	public static string RT_Blood{ get{ return Lan("RT_Blood"); }}

	public static string RT_ChallengeItems{ get{ return Lan("RT_ChallengeItems"); }}

	/// <summary>
	/// RT_LuckPoint ends the resource-label group. Its key, like the others, equals the property
	/// name exactly.
	/// </summary>
	public static string RT_LuckPoint{ get{ return Lan("RT_LuckPoint"); }}
	
	/*--------------------------------------------------------------------------------*/
	// UI/UI_Challenge_System.cs
	public static string UI_Challenge_Finish{ get{ return Lan("UI_Challenge_Finish"); }}

	/// <summary>
	/// UI_Challenge_Finish and UI_Challenge_YouFinished fetch different keys, so a title and a
	/// personal completion message can be translated independently.
	/// </summary>
	public static string UI_Challenge_YouFinished{ get{ return Lan("UI_Challenge_YouFinished"); }}

	public static string UI_Challenge_Boss{ get{ return Lan("UI_Challenge_Boss"); }}

	public static string UI_Challenge_CompoundNeed{ get{ return Lan("UI_Challenge_CompoundNeed"); }}

	public static string UI_Challenge_GetMetrial{ get{ return Lan("UI_Challenge_GetMetrial"); }}

	public static string UI_Challenge_Locked{ get{ return Lan("UI_Challenge_Locked"); }}

	/// <summary>
	/// UI_Challenge_EnterNotice01 through 05 keep a two-digit suffix in both the name and the key.
	/// A key built as EnterNotice1 would not match.
	/// </summary>
	public static string UI_Challenge_EnterNotice01{ get{ return Lan("UI_Challenge_EnterNotice01"); }}

	public static string UI_Challenge_EnterNotice02{ get{ return Lan("UI_Challenge_EnterNotice02"); }}

	public static string UI_Challenge_EnterNotice03{ get{ return Lan("UI_Challenge_EnterNotice03"); }}

	public static string UI_Challenge_EnterNotice04{ get{ return Lan("UI_Challenge_EnterNotice04"); }}

	public static string UI_Challenge_EnterNotice05{ get{ return Lan("UI_Challenge_EnterNotice05"); }}

	public static string UI_Challenge_Fix{ get{ return Lan("UI_Challenge_Fix"); }}


	/// <summary>
	/// These advancement strings sit after the challenge block but still use the UI_AdvStar_ prefix
	/// in their keys. Grouping in this file has no effect on lookup.
	/// </summary>
	public static string UI_AdvStar_GoChallenge{ get{ return Lan("UI_AdvStar_GoChallenge"); }}
	public static string UI_AdvStar_Condition1{ get{ return Lan("UI_AdvStar_Condition1"); }}
	
	/// <summary>
	/// UI_AdvStar_Condition1 and UI_AdvStar_Condition2 are distinct from UI_AdvStar_Condition
	/// declared earlier, and each of the three is fetched under its own key.
	/// </summary>
	public static string UI_AdvStar_Condition2{ get{ return Lan("UI_AdvStar_Condition2"); }}
	public static string UI_AdvStar_CardName{ get{ return Lan("UI_AdvStar_CardName"); }}

	/*--------------------------------------------------------------------------------*/
	// UI/UI_SkillConfig.cs
	public static string SkillConfigHelp1{ get{ return Lan("SkillConfigHelp1"); }}

	/// <summary>
	/// SkillConfigHelp1 through SkillConfigHelp6 are six fixed help texts. There is no getter that
	/// takes a page number, so callers refer to each by name.
	/// </summary>
	public static string SkillConfigHelp2{ get{ return Lan("SkillConfigHelp2"); }}

	public static string SkillConfigHelp3{ get{ return Lan("SkillConfigHelp3"); }}

	public static string SkillConfigHelp4{ get{ return Lan("SkillConfigHelp4"); }}

	public static string SkillConfigHelp5{ get{ return Lan("SkillConfigHelp5"); }}

	public static string SkillConfigHelp6{ get{ return Lan("SkillConfigHelp6"); }}

	/// <summary>
	/// The quit confirmation is a plain lookup. Whether leaving actually happens is decided by the
	/// caller's dialog, not here.
	/// </summary>
	public static string SkillConfigQuitConfirm{ get{ return Lan("SkillConfigQuitConfirm"); }}
	
	/*--------------------------------------------------------------------------------*/
    //  UI/UI_Login.cs
	public static string UI_Login_Level01{ get{ return Lan("UI_Login_Level01"); }}

	/// <summary>
	/// UI_Login_Level01 through 07 are fixed keys with a two-digit suffix, separate from
	/// UI_Login_Level, which holds a {0} slot per its comment.
	/// </summary>
	public static string UI_Login_Level02{ get{ return Lan("UI_Login_Level02"); }}

	public static string UI_Login_Level03{ get{ return Lan("UI_Login_Level03"); }}

	public static string UI_Login_Level04{ get{ return Lan("UI_Login_Level04"); }}

	public static string UI_Login_Level05{ get{ return Lan("UI_Login_Level05"); }}

	public static string UI_Login_Level06{ get{ return Lan("UI_Login_Level06"); }}

	public static string UI_Login_Level07{ get{ return Lan("UI_Login_Level07"); }}

	public static string UI_Login_Level{ get{ return Lan("UI_Login_Level"); }} // "等級：{0}"
	
	/*--------------------------------------------------------------------------------*/
	// UI/UI_Buzhen.cs
	public static string UI_BUZHEN_SKILLCONFIG{ get{ return Lan("UI_BUZHEN_SKILLCONFIG"); }}

	/// <summary>
	/// The reset and save button texts are independent lookups, so either can be relabeled without
	/// touching the other.
	/// </summary>
	public static string UI_BUZHEN_RESET{ get{ return Lan("UI_BUZHEN_RESET"); }}

	public static string UI_BUZHEN_SAVE{ get{ return Lan("UI_BUZHEN_SAVE"); }}
	
	/*--------------------------------------------------------------------------------*/
	//  UI/UI_ServerList.cs
	public static string UI_Server_HasChar{ get{ return Lan("UI_Server_HasChar"); }}
	
	/*--------------------------------------------------------------------------------*/
	// UI/UI_LotStone_LuckLot
	public static string UI_LotStone_LuckLot{ get{ return Lan("UI_LotStone_LuckLot"); }}// "GOD令抽卡"
	
	// UI/UI_Weapon.cs
	public static string UI_Weapon_Exclusive{ get{ return Lan("UI_Weapon_Exclusive"); }}

	/// <summary>
	/// Detail, NoExclusive and All are separate weapon screen labels, each fetched under its own
	/// key.
	/// </summary>
	public static string UI_Weapon_Detail{ get{ return Lan("UI_Weapon_Detail"); }}

	public static string UI_Weapon_NoExclusive{ get{ return Lan("UI_Weapon_NoExclusive"); }}

	public static string UI_Weapon_All{ get{ return Lan("UI_Weapon_All"); }}

	/// <summary>
	/// The repeat battle result index text lives among the weapon getters, but its key depends only
	/// on its own name, so its position in the file does not matter.
	/// </summary>
	public static string UI_TuituRepeatBattleResultItem_Index{ get{ return Lan("UI_TuituRepeatBattleResultItem_Index"); }}

	public static string UI_Weapon_RemoveWeapon{ get{ return Lan("UI_Weapon_RemoveWeapon"); }}
	
	/*--------------------------------------------------------------------------------*/
	// UI/UI_TuituRepeatBattle.cs
	public static string RepeatBattleCountNotEnough{ get{ return Lan("RepeatBattleCountNotEnough"); }}
	
	/// <summary>
	/// RepeatBattleWeaponFull and NormalBattleWeaponFull fetch different keys, so the repeat and
	/// normal battle flows can show different full-inventory messages.
	/// </summary>
	public static string RepeatBattleWeaponFull{ get{ return Lan("RepeatBattleWeaponFull"); }}
	
	public static string RepeatBattleAddCount{ get{ return Lan("RepeatBattleAddCount"); }}
	
	public static string NormalBattleWeaponFull{ get{ return Lan("NormalBattleWeaponFull"); }}
	
	/*--------------------------------------------------------------------------------*/
	// Weapon Name
	public static string MWName0{ get{ return Lan("MWName0"); }}

	/// <summary>
	/// MWName0 through MWName49 are fifty fixed properties, one for each number from 0 to 49. Code
	/// that has a weapon number must choose the matching property itself, because no getter here
	/// accepts an index.
	/// </summary>
	public static string MWName1{ get{ return Lan("MWName1"); }}

	public static string MWName2{ get{ return Lan("MWName2"); }}

	public static string MWName3{ get{ return Lan("MWName3"); }}

	public static string MWName4{ get{ return Lan("MWName4"); }}

	public static string MWName5{ get{ return Lan("MWName5"); }}

	public static string MWName6{ get{ return Lan("MWName6"); }}

	public static string MWName7{ get{ return Lan("MWName7"); }}

	public static string MWName8{ get{ return Lan("MWName8"); }}

	public static string MWName9{ get{ return Lan("MWName9"); }}

	public static string MWName10{ get{ return Lan("MWName10"); }}

	public static string MWName11{ get{ return Lan("MWName11"); }}

	public static string MWName12{ get{ return Lan("MWName12"); }}

	public static string MWName13{ get{ return Lan("MWName13"); }}

	public static string MWName14{ get{ return Lan("MWName14"); }}

	public static string MWName15{ get{ return Lan("MWName15"); }}

	public static string MWName16{ get{ return Lan("MWName16"); }}

	public static string MWName17{ get{ return Lan("MWName17"); }}

	public static string MWName18{ get{ return Lan("MWName18"); }}

	public static string MWName19{ get{ return Lan("MWName19"); }}

	public static string MWName20{ get{ return Lan("MWName20"); }}

	public static string MWName21{ get{ return Lan("MWName21"); }}

	public static string MWName22{ get{ return Lan("MWName22"); }}

	public static string MWName23{ get{ return Lan("MWName23"); }}

	public static string MWName24{ get{ return Lan("MWName24"); }}

	/// <summary>
	/// Each weapon name key is resolved independently, so a gap in translations affects only the
	/// one MWName whose key is missing.
	/// </summary>
	public static string MWName25{ get{ return Lan("MWName25"); }}

	public static string MWName26{ get{ return Lan("MWName26"); }}

	public static string MWName27{ get{ return Lan("MWName27"); }}

	public static string MWName28{ get{ return Lan("MWName28"); }}

	public static string MWName29{ get{ return Lan("MWName29"); }}

	public static string MWName30{ get{ return Lan("MWName30"); }}

	public static string MWName31{ get{ return Lan("MWName31"); }}

	public static string MWName32{ get{ return Lan("MWName32"); }}

	public static string MWName33{ get{ return Lan("MWName33"); }}

	public static string MWName34{ get{ return Lan("MWName34"); }}

	public static string MWName35{ get{ return Lan("MWName35"); }}

	public static string MWName36{ get{ return Lan("MWName36"); }}

	public static string MWName37{ get{ return Lan("MWName37"); }}

	public static string MWName38{ get{ return Lan("MWName38"); }}

	public static string MWName39{ get{ return Lan("MWName39"); }}

	public static string MWName40{ get{ return Lan("MWName40"); }}

	public static string MWName41{ get{ return Lan("MWName41"); }}

	public static string MWName42{ get{ return Lan("MWName42"); }}

	public static string MWName43{ get{ return Lan("MWName43"); }}

	public static string MWName44{ get{ return Lan("MWName44"); }}

	public static string MWName45{ get{ return Lan("MWName45"); }}

	public static string MWName46{ get{ return Lan("MWName46"); }}

	public static string MWName47{ get{ return Lan("MWName47"); }}

	public static string MWName48{ get{ return Lan("MWName48"); }}

	/// <summary>
	/// MWName49 is the highest weapon name property in this file. A weapon number above 49 has no
	/// property here.
	/// </summary>
	public static string MWName49{get{ return Lan("MWName49"); }}
	
	// BuduiManager.cs
	public  static string BuduiUI_Weapon{ get{ return Lan("BuduiUI_Weapon"); }}
	
	/*--------------------------------------------------------------------------------*/
	// UI/UI_Weapon.cs
	public static string WeaponType_0{ get{ return Lan("WeaponType_0"); }}

	/// <summary>
	/// WeaponType_0 through WeaponType_5 give six type labels numbered from 0. Like the weapon
	/// names, they are not reachable by index through any member shown here.
	/// </summary>
	public static string WeaponType_1{ get{ return Lan("WeaponType_1"); }}

	public static string WeaponType_2{ get{ return Lan("WeaponType_2"); }}

	public static string WeaponType_3{ get{ return Lan("WeaponType_3"); }}
	
	public static string WeaponType_4{ get{ return Lan("WeaponType_4"); }}
	
	public static string WeaponType_5{ get{ return Lan("WeaponType_5"); }}
	
	/// <summary>
	/// CanEquipWeapon and CurrentEquipWeapon are two separate labels, and the caller decides which
	/// one applies to the weapon on screen.
	/// </summary>
	public static string CanEquipWeapon{ get{ return Lan("CanEquipWeapon"); }}

	public static string CurrentEquipWeapon{ get{ return Lan("CurrentEquipWeapon"); }}

	public static string WeaponSign{ get{ return Lan("WeaponSign"); }}

	public static string UI_Weapon_Upgarde_NotSelect{ get{ return Lan("UI_Weapon_Upgarde_NotSelect"); }}

	/// <summary>
	/// The upgrade, recast and decompose confirmations use three keys, each returned as raw text
	/// for the caller's confirmation dialog.
	/// </summary>
	public static string UI_Weapon_Upgrade_Confirm{ get{ return Lan("UI_Weapon_Upgrade_Confirm"); }}

	public static string UI_Weapon_Recast_Confirm{ get{ return Lan("UI_Weapon_Recast_Confirm"); }}

	public static string UI_Weapon_Dec_Confirm{ get{ return Lan("UI_Weapon_Dec_Confirm"); }}

	public static string UI_Weapon_MetNotEnough{ get{ return Lan("UI_Weapon_MetNotEnough"); }}

	public static string UI_Weapon_Dec_SelectFirst{ get{ return Lan("UI_Weapon_Dec_SelectFirst"); }}

	public static string UI_Weapon_House{ get{ return Lan("UI_Weapon_House"); }}

	public static string UI_Weapon_Recast{ get{ return Lan("UI_Weapon_Recast"); }}

	public static string UI_Weapon_Upgrade{ get{ return Lan("UI_Weapon_Upgrade"); }}

	/// <summary>
	/// The plain button texts and their WithCoin variants further down are different keys; choosing
	/// between them by cost is left to the caller.
	/// </summary>
	public static string UI_Weapon_RecastBtn{ get{ return Lan("UI_Weapon_RecastBtn"); }}

	public static string UI_Weapon_UpgardeBtn{ get{ return Lan("UI_Weapon_UpgardeBtn"); }}

	public static string UI_Weapon_EquipBtn{ get{ return Lan("UI_Weapon_EquipBtn"); }}

	public static string UI_Weapon_SelectList{ get{ return Lan("UI_Weapon_SelectList"); }}

	public static string UI_Weapon_HouseBtn{ get{ return Lan("UI_Weapon_HouseBtn"); }}

	public static string UI_Weapon_UpgardeNeed{ get{ return Lan("UI_Weapon_UpgardeNeed"); }}

	public static string UI_Weapon_AdvUpgarde{ get{ return Lan("UI_Weapon_AdvUpgarde"); }}

	public static string UI_Weapon_NormalUpgarde{ get{ return Lan("UI_Weapon_NormalUpgarde"); }}

	public static string UI_Weapon{ get{ return Lan("UI_Weapon"); }}

	public static string UI_Weapon_RecastNeed{ get{ return Lan("UI_Weapon_RecastNeed"); }}

	/// <summary>
	/// UI_Weapon_RecastBtnWithCoin returns the pattern only. Any coin amount has to be formatted in
	/// by the caller.
	/// </summary>
	public static string UI_Weapon_RecastBtnWithCoin{ get{ return Lan("UI_Weapon_RecastBtnWithCoin"); }}

	public static string UI_Weapon_UpgardeBtnWithCoin{ get{ return Lan("UI_Weapon_UpgardeBtnWithCoin"); }}

	public static string UI_Weapon_Dec_Static{ get{ return Lan("UI_Weapon_Dec_Static"); }}

	public static string UI_Weapon_Cannot_Recast{ get{ return Lan("UI_Weapon_Cannot_Recast"); }}

	public static string UI_Weapon_EquipWarrior{ get{ return Lan("UI_Weapon_EquipWarrior"); }}

	/// <summary>
	/// UI_Weapon_PlsSelectOneWeapon is a different key from UI_Weapon_Dec_SelectFirst above, so
	/// each prompt can be worded on its own.
	/// </summary>
	public static string UI_Weapon_PlsSelectOneWeapon{ get{ return Lan("UI_Weapon_PlsSelectOneWeapon"); }}

	public static string UI_Weapon_Error01{ get{ return Lan("UI_Weapon_Error01"); }}

	public static string UI_WeaponItem{ get{ return Lan("UI_WeaponItem"); }}
	/*--------------------------------------------------------------------------------*/
	// UI_WeaponLottery.cs
	public static string WeaponFull{ get{ return Lan("WeaponFull"); }}

	/// <summary>
	/// WeaponLotterySelect is fetched independently of WeaponFull, and neither getter checks the
	/// inventory.
	/// </summary>
	public static string WeaponLotterySelect{ get{ return Lan("WeaponLotterySelect"); }}
	
	/*--------------------------------------------------------------------------------*/
	// UI_Weapon_Produce.cs
	public static string UI_RES_PRODUCE_Open{ get{ return Lan("UI_RES_PRODUCE_Open"); }}

	/// <summary>
	/// UI_RES_PRODUCE_Open and UI_RES_PRODUCE_Upgrade are separate from UI_RES_PRODUCE_OpenCity and
	/// UI_RES_PRODUCE_ToUpgrade earlier in the file; all four keys are distinct.
	/// </summary>
	public static string UI_RES_PRODUCE_Upgrade{ get{ return Lan("UI_RES_PRODUCE_Upgrade"); }}
	/*--------------------------------------------------------------------------------*/
	// BottomButton.cs
	public static string UI_BuDui_AdvStar{ get{ return Lan("UI_BuDui_AdvStar"); }}
	
	/*--------------------------------------------------------------------------------*/
	// UI_FriendItem.cs
	public static string UI_Friend_ZhanliLv{ get{ return Lan("UI_Friend_ZhanliLv"); }}

	/// <summary>
	/// The friend messages here are lookups only. Checks such as online state or friendship are
	/// made elsewhere, and the result only decides which text to read.
	/// </summary>
	public static string UI_Friend_AccessOrder{ get{ return Lan("UI_Friend_AccessOrder"); }}

	public static string UI_Friend_SelectOneFriend{ get{ return Lan("UI_Friend_SelectOneFriend"); }}

	public static string UI_Friend_NotOnLine{ get{ return Lan("UI_Friend_NotOnLine"); }}

	public static string UI_Friend_NotFriend{ get{ return Lan("UI_Friend_NotFriend"); }}

	public static string UI_Friend_NoFriendValue{ get{ return Lan("UI_Friend_NoFriendValue"); }}
	
	/*--------------------------------------------------------------------------------*/
	// UI_LianSuoTa.cs
	public static string UI_Tech_UpgradeConfirm{ get{ return Lan("UI_Tech_UpgradeConfirm"); }}
	
	/*--------------------------------------------------------------------------------*/
	// UI_Resource_Upgrade.cs
	public static string UI_ResProduce_LevelMax{ get{ return Lan("UI_ResProduce_LevelMax"); }}
	
	/*--------------------------------------------------------------------------------*/
	// UI_Store.cs
	public static string UI_Store_Comfirm{ get{ return Lan("UI_Store_Comfirm"); }}
	
	/*--------------------------------------------------------------------------------*/
	// UI_Friend.cs
	public static string UI_Friend_IsFriend{ get{ return Lan("UI_Friend_IsFriend"); }}

	public static string UI_Friend_TargetFriendFull{ get{ return Lan("UI_Friend_TargetFriendFull"); }}

	/// <summary>
	/// C# names and key strings are case-sensitive, so the upper-case UI_FRIEND_ prefix in this
	/// name and its key is distinct from UI_Friend_.
	/// </summary>
	public static string UI_FRIEND_MyFriendFull{ get{ return Lan("UI_FRIEND_MyFriendFull"); }}

	/*--------------------------------------------------------------------------------*/
	// UI_CreateChar.cs
	public static string UI_CreateChar_NameLimit{ get{ return Lan("UI_CreateChar_NameLimit"); }} 
 
	/// <summary>
	/// UI_CreateChar_InviteLimit and UI_CreateChar_NameLimit return the limit messages only; no
	/// limit values are checked here.
	/// </summary>
	public static string UI_CreateChar_InviteLimit{ get{ return Lan("UI_CreateChar_InviteLimit"); }} 
	
	/*--------------------------------------------------------------------------------*/
	//  UI_LotCard.cs
	public static string UI_LotCard_NoCount{ get{ return Lan("UI_LotCard_NoCount"); }}
	
	/*--------------------------------------------------------------------------------*/
	//  UI_Weapon.cs
	public static string UI_Weapon_Cannot_Upgrade{ get{ return Lan("UI_Weapon_Cannot_Upgrade"); }}

	/// <summary>
	/// UI_Weapon_Error02 and UI_Weapon_Error01 are two numbered keys; the meaning of each number is
	/// set by its translation, not by this code.
	/// </summary>
	public static string UI_Weapon_Error02{ get{ return Lan("UI_Weapon_Error02"); }}

	public static string UI_Weapon_IsEquip{ get{ return Lan("UI_Weapon_IsEquip"); }}

	/// <summary>
	/// YellowBattleKillState sits among the weapon getters but is fetched under its own key like
	/// every other entry, regardless of its place in the file.
	/// </summary>
	public static string YellowBattleKillState{ get{ return Lan("YellowBattleKillState"); }}

	public static string UI_Weapon_GetWeapon{ get{ return Lan("UI_Weapon_GetWeapon"); }}
	
	/*--------------------------------------------------------------------------------*/
	//  UI_Tuitu.cs
	public static string UI_Tuitu_Zhanli{ get{ return Lan("UI_Tuitu_Zhanli"); }} // "<color={0}>{1}</color> 战力上限"
	
	/// <summary>
	/// The order, high score, power and can-get texts are four independent keys for the same
	/// screen.
	/// </summary>
	public static string UI_Tuitu_NeedOrder{ get{ return Lan("UI_Tuitu_NeedOrder"); }}
	
	public static string UI_Tuitu_HighScore{ get{ return Lan("UI_Tuitu_HighScore"); }}

	public static string UI_Tuitu_NeedZhanli{ get{ return Lan("UI_Tuitu_NeedZhanli"); }}

	public static string UI_Tuitu_CanGet{ get{ return Lan("UI_Tuitu_CanGet"); }}

	/// <summary>
	/// If the text is as the comment shows, string.Format(UI_Tuitu_Count, "green", 3, "white", 5)
	/// yields "&lt;color=green&gt;3&lt;/color&gt;/&lt;color=white&gt;5&lt;/color&gt;". The getter
	/// itself fills none of the four slots.
	/// </summary>
	public static string UI_Tuitu_Count{ get{ return Lan("UI_Tuitu_Count"); }} // "<color={0}>{1}</color>/<color={2}>{3}</color>"

	/// <summary>
	/// UI_Tuitu_Fight closes the class and, like every other getter, calls Lan with its own name as
	/// the key on each read.
	/// </summary>
	public static string UI_Tuitu_Fight{ get{ return Lan("UI_Tuitu_Fight"); }}
}
