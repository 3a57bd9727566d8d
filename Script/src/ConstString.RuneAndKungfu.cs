public static partial class ConstString
{
	/// <summary>
	/// Each property in this part of ConstString is a getter that passes a fixed key string to Lan
	/// and returns whatever Lan gives back. Nothing is cached in the property, so every read calls
	/// Lan again. If what Lan depends on changes between two reads, the two reads can differ. Code
	/// that must show the current text should read the property when it displays it, rather than
	/// copy the result into a field once.
	/// </summary>
	public static string UI_Kungfu_Reward { get {return Lan ("UI_Kungfu_Reward"); }}
	/// <summary>
	/// Only reward tips 01 and 02 are declared here. Tips 03 to 05 sit further down, after
	/// UI_Login_Notice01, so the numbered keys are not kept together. Each property is looked up
	/// only by its own key, so where a declaration sits in the class has no effect on the result.
	/// </summary>
	public static string UI_Kungfu_Reward_Tip01 { get {return Lan ("UI_Kungfu_Reward_Tip01"); }}
	public static string UI_Kungfu_Reward_Tip02 { get {return Lan ("UI_Kungfu_Reward_Tip02"); }}
	public static string UI_Kungfu_LuXiang { get {return Lan ("UI_Kungfu_LuXiang"); }}
	/// <summary>
	/// The key is a string literal, not nameof. Renaming the property therefore keeps the same key,
	/// while editing the literal changes which entry Lan is asked for, and the compiler cannot
	/// check that the two still match. The casing also varies between keys: "BuZhen" here, but
	/// "Buzhen" in the next key and in the UI_Buzhen_Notice keys. Keep each literal exactly as
	/// written.
	/// </summary>
	public static string UI_Kungfu_BuZhen { get {return Lan ("UI_Kungfu_BuZhen"); }}
	public static string UI_Kungfu_Buzhen_Error { get {return Lan ("UI_Kungfu_Buzhen_Error"); }}
	public static string UI_Kungfu_Online { get {return Lan ("UI_Kungfu_Online"); }}
	public static string UI_Kungfu_Fight { get {return Lan ("UI_Kungfu_Fight"); }}
	/// <summary>
	/// Troop-setting error text is a separate key from the formation error above it. A caller picks
	/// one or the other by property, and neither getter branches on anything.
	/// </summary>
	public static string UI_Kungfu_SetTroop_Error { get {return Lan ("UI_Kungfu_SetTroop_Error"); }}
	public static string UI_Kungfu_Match { get {return Lan ("UI_Kungfu_Match"); }}
	/// <summary>
	/// Ticket tips 01 and 02 are declared here, and 03 appears later after UI_Holiday23. The
	/// free-ticket label is a separate key again, so each ticket message is one property read and
	/// one Lan call.
	/// </summary>
	public static string UI_Kungfu_Ticket_Free { get {return Lan ("UI_Kungfu_Ticket_Free"); }}
	public static string UI_Kungfu_Ticket_Tip01 { get {return Lan ("UI_Kungfu_Ticket_Tip01"); }}
	public static string UI_Kungfu_Ticket_Tip02 { get {return Lan ("UI_Kungfu_Ticket_Tip02"); }}
	public static string UI_Kungfu_Win_Tip01 { get {return Lan ("UI_Kungfu_Win_Tip01"); }}
	/// <summary>
	/// The holiday keys are spread across the class: 19 and 20 here, 21 and 22 a few properties
	/// down, and 23 after the reward tips. Code that needs several of them reads each property on
	/// its own, since none of them is built from a number.
	/// </summary>
	public static string UI_Holiday19 { get {return Lan ("UI_Holiday19"); }}
	public static string UI_Holiday20 { get {return Lan ("UI_Holiday20"); }}
	public static string UI_CardDetail_Notice01 { get {return Lan ("UI_CardDetail_Notice01"); }}
	public static string UI_Kungfu_NoneWeapon_Tip { get {return Lan ("UI_Kungfu_NoneWeapon_Tip"); }}
	public static string UI_Kungfu_EnterCountOut_Tip { get {return Lan ("UI_Kungfu_EnterCountOut_Tip"); }}
	public static string UI_Kungfu_Enter_End_Tip { get {return Lan ("UI_Kungfu_Enter_End_Tip"); }}
	public static string UI_Kungfu_Buy_Ticket_Tip { get {return Lan ("UI_Kungfu_Buy_Ticket_Tip"); }}
	public static string UI_YanwuLetUsFighting { get {return Lan ("UI_YanwuLetUsFighting"); }}
	public static string UI_Holiday21 { get {return Lan ("UI_Holiday21"); }}
	public static string UI_Holiday22 { get {return Lan ("UI_Holiday22"); }}
	public static string UI_SourceItemKungfu { get {return Lan ("UI_SourceItemKungfu"); }}
	public static string UI_Login_Notice01 { get {return Lan ("UI_Login_Notice01"); }}
	public static string UI_Kungfu_Reward_Tip03 { get {return Lan ("UI_Kungfu_Reward_Tip03"); }}
	public static string UI_Kungfu_Reward_Tip04 { get {return Lan ("UI_Kungfu_Reward_Tip04"); }}
	public static string UI_Kungfu_Reward_Tip05 { get {return Lan ("UI_Kungfu_Reward_Tip05"); }}
	public static string UI_Holiday23 { get {return Lan ("UI_Holiday23"); }}
	public static string UI_Kungfu_Ticket_Tip03 { get {return Lan ("UI_Kungfu_Ticket_Tip03"); }}
	public static string UI_Weapon_Smelt_Tip01 { get {return Lan ("UI_Weapon_Smelt_Tip01"); }}
	/// <summary>
	/// This is the first of three formation-save tips. Tips 02 and 03 come later, just before
	/// Store_CashGiftBagDesc.
	/// </summary>
	public static string UI_Kungfu_Save_BuZhen_Tip01 { get {return Lan ("UI_Kungfu_Save_BuZhen_Tip01"); }}
	public static string UI_Kungfu_Tip01 { get {return Lan ("UI_Kungfu_Tip01"); }}
	public static string UI_Kungfu_Tip02 { get {return Lan ("UI_Kungfu_Tip02"); }}
	public static string UI_CardShop01 { get {return Lan ("UI_CardShop01"); }}
	/// <summary>
	/// Theme tips 01 and 02 are declared here. Tips 03 and 04 follow Rune_System further down.
	/// </summary>
	public static string UI_Kungfu_Theme_Tip01 { get {return Lan ("UI_Kungfu_Theme_Tip01"); }}
	public static string UI_Kungfu_Theme_Tip02 { get {return Lan ("UI_Kungfu_Theme_Tip02"); }}
	public static string UI_RankTitle21 { get {return Lan ("UI_RankTitle21"); }}
	/// <summary>
	/// The rune level keys use two-digit zero padding. For example, level 5 maps to
	/// "UI_Rune_Level05", not "UI_Rune_Level5". Any code that forms such a key from a number
	/// outside these properties has to pad it the same way. Levels 01 to 18 run here, 19 to 22
	/// appear after UI_EquipmentAtt32, 23 after UI_Buzhen_Notice07, and 24 after
	/// UI_Weapon_Exclusive2.
	/// </summary>
	public static string UI_Rune_Level01 { get {return Lan ("UI_Rune_Level01"); }}
	public static string UI_Rune_Level02 { get {return Lan ("UI_Rune_Level02"); }}
	public static string UI_Rune_Level03 { get {return Lan ("UI_Rune_Level03"); }}
	public static string UI_Rune_Level04 { get {return Lan ("UI_Rune_Level04"); }}
	public static string UI_Rune_Level05 { get {return Lan ("UI_Rune_Level05"); }}
	public static string UI_Rune_Level06 { get {return Lan ("UI_Rune_Level06"); }}
	public static string UI_Rune_Level07 { get {return Lan ("UI_Rune_Level07"); }}
	public static string UI_Rune_Level08 { get {return Lan ("UI_Rune_Level08"); }}
	public static string UI_Rune_Level09 { get {return Lan ("UI_Rune_Level09"); }}
	public static string UI_Rune_Level10 { get {return Lan ("UI_Rune_Level10"); }}
	public static string UI_Rune_Level11 { get {return Lan ("UI_Rune_Level11"); }}
	public static string UI_Rune_Level12 { get {return Lan ("UI_Rune_Level12"); }}
	public static string UI_Rune_Level13 { get {return Lan ("UI_Rune_Level13"); }}
	public static string UI_Rune_Level14 { get {return Lan ("UI_Rune_Level14"); }}
	public static string UI_Rune_Level15 { get {return Lan ("UI_Rune_Level15"); }}
	public static string UI_Rune_Level16 { get {return Lan ("UI_Rune_Level16"); }}
	public static string UI_Rune_Level17 { get {return Lan ("UI_Rune_Level17"); }}
	public static string UI_Rune_Level18 { get {return Lan ("UI_Rune_Level18"); }}
	/// <summary>
	/// The two rune filter labels are separate keys, one for filtering by type and one for
	/// filtering by position. Each read is its own Lan call.
	/// </summary>
	public static string UI_Rune_Filter_Type { get {return Lan ("UI_Rune_Filter_Type"); }}
	public static string UI_Rune_Filter_Pos { get {return Lan ("UI_Rune_Filter_Pos"); }}
	public static string UI_Rune_Config { get {return Lan ("UI_Rune_Config"); }}
	/// <summary>
	/// The equipped, equip, unequip and replace labels are four distinct keys. A caller chooses
	/// among them itself; nothing here decides which state applies.
	/// </summary>
	public static string UI_Rune_Equiped { get {return Lan ("UI_Rune_Equiped"); }}
	public static string UI_Rune_Equip { get {return Lan ("UI_Rune_Equip"); }}
	public static string UI_Rune_Unequip { get {return Lan ("UI_Rune_Unequip"); }}
	public static string UI_Rune_Replace { get {return Lan ("UI_Rune_Replace"); }}
	/// <summary>
	/// Recycle tips 01 to 04 form one unbroken run in this part of the class.
	/// </summary>
	public static string UI_Rune_Recycle_Tip01 { get {return Lan ("UI_Rune_Recycle_Tip01"); }}
	public static string UI_Rune_Recycle_Tip02 { get {return Lan ("UI_Rune_Recycle_Tip02"); }}
	public static string UI_Rune_Recycle_Tip03 { get {return Lan ("UI_Rune_Recycle_Tip03"); }}
	public static string UI_Rune_Recycle_Tip04 { get {return Lan ("UI_Rune_Recycle_Tip04"); }}
	/// <summary>
	/// Set tips 01 to 06 are declared here. Tip 07 is added later, right after UI_Go_To_Shop.
	/// </summary>
	public static string UI_Rune_SetTip01 { get {return Lan ("UI_Rune_SetTip01"); }}
	public static string UI_Rune_SetTip02 { get {return Lan ("UI_Rune_SetTip02"); }}
	public static string UI_Rune_SetTip03 { get {return Lan ("UI_Rune_SetTip03"); }}
	public static string UI_Rune_SetTip04 { get {return Lan ("UI_Rune_SetTip04"); }}
	public static string UI_Rune_SetTip05 { get {return Lan ("UI_Rune_SetTip05"); }}
	public static string UI_Rune_SetTip06 { get {return Lan ("UI_Rune_SetTip06"); }}
	/// <summary>
	/// The operation label and the upgrade, refine and enchant labels are plain keys. The numbered
	/// operation tips that follow begin at 01.
	/// </summary>
	public static string UI_Rune_Operation { get {return Lan ("UI_Rune_Operation"); }}
	public static string UI_Rune_Upgrade { get {return Lan ("UI_Rune_Upgrade"); }}
	public static string UI_Rune_Refine { get {return Lan ("UI_Rune_Refine"); }}
	public static string UI_Rune_Enchant { get {return Lan ("UI_Rune_Enchant"); }}
	/// <summary>
	/// Operation tips 01 to 14 run here, and tips 15 to 20 close the class. As with the rune
	/// levels, the tip numbers are two-digit padded, so tip 7 is "UI_Rune_Operation_Tip07".
	/// </summary>
	public static string UI_Rune_Operation_Tip01 { get {return Lan ("UI_Rune_Operation_Tip01"); }}
	public static string UI_Rune_Operation_Tip02 { get {return Lan ("UI_Rune_Operation_Tip02"); }}
	public static string UI_Rune_Operation_Tip03 { get {return Lan ("UI_Rune_Operation_Tip03"); }}
	public static string UI_Rune_Operation_Tip04 { get {return Lan ("UI_Rune_Operation_Tip04"); }}
	public static string UI_Rune_Operation_Tip05 { get {return Lan ("UI_Rune_Operation_Tip05"); }}
	public static string UI_Rune_Operation_Tip06 { get {return Lan ("UI_Rune_Operation_Tip06"); }}
	public static string UI_Rune_Operation_Tip07 { get {return Lan ("UI_Rune_Operation_Tip07"); }}
	public static string UI_Rune_Operation_Tip08 { get {return Lan ("UI_Rune_Operation_Tip08"); }}
	public static string UI_Rune_Operation_Tip09 { get {return Lan ("UI_Rune_Operation_Tip09"); }}
	public static string UI_Rune_Operation_Tip10 { get {return Lan ("UI_Rune_Operation_Tip10"); }}
	public static string UI_Rune_Operation_Tip11 { get {return Lan ("UI_Rune_Operation_Tip11"); }}
	public static string UI_Rune_Operation_Tip12 { get {return Lan ("UI_Rune_Operation_Tip12"); }}
	public static string UI_Rune_Operation_Tip13 { get {return Lan ("UI_Rune_Operation_Tip13"); }}
	public static string UI_Rune_Operation_Tip14 { get {return Lan ("UI_Rune_Operation_Tip14"); }}
	public static string UI_Rune_Troop_Attrs { get {return Lan ("UI_Rune_Troop_Attrs"); }}
	/// <summary>
	/// This key and Store_CashGiftBagDesc are the only keys here that lack the "UI_" prefix. Code
	/// that builds key strings by prepending "UI_" would not reach these two entries, while reading
	/// the properties does.
	/// </summary>
	public static string Rune_System { get {return Lan ("Rune_System"); }}
	public static string UI_Kungfu_Theme_Tip03 { get {return Lan ("UI_Kungfu_Theme_Tip03"); }}
	public static string UI_Kungfu_Theme_Tip04 { get {return Lan ("UI_Kungfu_Theme_Tip04"); }}
	public static string UI_Tip_Notice03 { get {return Lan ("UI_Tip_Notice03"); }}
	public static string UI_CardShop02 { get {return Lan ("UI_CardShop02"); }}
	public static string UI_Equipment_Notice01 { get {return Lan ("UI_Equipment_Notice01"); }}
	public static string UI_Equipment_Notice02 { get {return Lan ("UI_Equipment_Notice02"); }}
	public static string UI_CardTip_Notice03 { get {return Lan ("UI_CardTip_Notice03"); }}
	public static string UI_Task_Notice01 { get {return Lan ("UI_Task_Notice01"); }}
	public static string UI_Kungfu_Save_BuZhen_Tip02 { get {return Lan ("UI_Kungfu_Save_BuZhen_Tip02"); }}
	public static string UI_Kungfu_Save_BuZhen_Tip03 { get {return Lan ("UI_Kungfu_Save_BuZhen_Tip03"); }}
	/// <summary>
	/// The gift and store texts start here: the gift bag description, the store title, the resource
	/// label, the currency label, the original price and the discount. Each is one independent
	/// lookup.
	/// </summary>
	public static string Store_CashGiftBagDesc { get {return Lan ("Store_CashGiftBagDesc"); }}
	public static string UI_Title_Store07 { get {return Lan ("UI_Title_Store07"); }}
	public static string UI_Cash_Gift_Resources { get {return Lan ("UI_Cash_Gift_Resources"); }}
	public static string UI_Currency { get {return Lan ("UI_Currency"); }}
	public static string UI_Original_Price { get {return Lan ("UI_Original_Price"); }}
	public static string UI_Discount { get {return Lan ("UI_Discount"); }}
	/// <summary>
	/// The four gift error keys are written in upper case, unlike the mixed case used elsewhere.
	/// The literals must be kept as they are, because the key passed to Lan is exactly this text.
	/// </summary>
	public static string UI_GIFT_ERROR { get {return Lan ("UI_GIFT_ERROR"); }}
	public static string UI_GIFTID_INVALID { get {return Lan ("UI_GIFTID_INVALID"); }}
	public static string UI_GIFT_NOT_ASSIGN { get {return Lan ("UI_GIFT_NOT_ASSIGN"); }}
	public static string UI_GIFT_BUYCOUNT_LIMITED { get {return Lan ("UI_GIFT_BUYCOUNT_LIMITED"); }}
	/// <summary>
	/// The day, hour, minute and second unit labels are four separate keys. A duration that shows
	/// two units, such as 1 day 2 hours, reads UI_Day and UI_Hour and so makes two calls to Lan.
	/// </summary>
	public static string UI_Day { get {return Lan ("UI_Day"); }}
	public static string UI_Hour { get {return Lan ("UI_Hour"); }}
	public static string UI_Minute { get {return Lan ("UI_Minute"); }}
	public static string UI_Second { get {return Lan ("UI_Second"); }}
	public static string UI_Weapon_Smelt_Success { get {return Lan ("UI_Weapon_Smelt_Success"); }}
	public static string UI_Go_To_Shop { get {return Lan ("UI_Go_To_Shop"); }}
	public static string UI_Rune_SetTip07 { get {return Lan ("UI_Rune_SetTip07"); }}
	/// <summary>
	/// Formation notices 01 to 05 run here, 06 follows the store notices, 07 follows UI_Card, and
	/// 08 follows UI_Store_Notice05.
	/// </summary>
	public static string UI_Buzhen_Notice01 { get {return Lan ("UI_Buzhen_Notice01"); }}
	public static string UI_Buzhen_Notice02 { get {return Lan ("UI_Buzhen_Notice02"); }}
	public static string UI_Buzhen_Notice03 { get {return Lan ("UI_Buzhen_Notice03"); }}
	public static string UI_Buzhen_Notice04 { get {return Lan ("UI_Buzhen_Notice04"); }}
	public static string UI_Buzhen_Notice05 { get {return Lan ("UI_Buzhen_Notice05"); }}
	/// <summary>
	/// The two rune formation-area error tips are their own keys. They are separate from the
	/// UI_Buzhen_Notice keys just above.
	/// </summary>
	public static string UI_Rune_BuzhenArea_Error_Tip01 { get {return Lan ("UI_Rune_BuzhenArea_Error_Tip01"); }}
	public static string UI_Rune_BuzhenArea_Error_Tip02 { get {return Lan ("UI_Rune_BuzhenArea_Error_Tip02"); }}
	/// <summary>
	/// The equipment attribute keys start at 31 in this part. No lower-numbered UI_EquipmentAtt key
	/// is declared here.
	/// </summary>
	public static string UI_EquipmentAtt31 { get {return Lan ("UI_EquipmentAtt31"); }}
	public static string UI_EquipmentAtt32 { get {return Lan ("UI_EquipmentAtt32"); }}
	public static string UI_Rune_Level19 { get {return Lan ("UI_Rune_Level19"); }}
	public static string UI_Rune_Level20 { get {return Lan ("UI_Rune_Level20"); }}
	public static string UI_Rune_Level21 { get {return Lan ("UI_Rune_Level21"); }}
	public static string UI_Rune_Level22 { get {return Lan ("UI_Rune_Level22"); }}
	/// <summary>
	/// Store notices 02 and 03 are declared here, and 04 and 05 a few properties down. No notice 01
	/// is declared in this part.
	/// </summary>
	public static string UI_Store_Notice02 { get {return Lan ("UI_Store_Notice02"); }}
	public static string UI_Store_Notice03 { get {return Lan ("UI_Store_Notice03"); }}
	public static string UI_Buzhen_Notice06 { get {return Lan ("UI_Buzhen_Notice06"); }}
	public static string UI_ResourceNearlyFull { get {return Lan ("UI_ResourceNearlyFull"); }}
	public static string UI_Card { get {return Lan ("UI_Card"); }}
	public static string UI_Buzhen_Notice07 { get {return Lan ("UI_Buzhen_Notice07"); }}
	public static string UI_Rune_Level23 { get {return Lan ("UI_Rune_Level23"); }}
	public static string UI_Store_Notice04 { get {return Lan ("UI_Store_Notice04"); }}
	public static string UI_Store_Notice05 { get {return Lan ("UI_Store_Notice05"); }}
	public static string UI_Buzhen_Notice08 { get {return Lan ("UI_Buzhen_Notice08"); }}
	/// <summary>
	/// Battle array texts 01 to 15 form one continuous run with two-digit padding, so text 9 is
	/// "UI_BattleArray_Text09".
	/// </summary>
	public static string UI_BattleArray_Text01 { get {return Lan ("UI_BattleArray_Text01"); }}
	public static string UI_BattleArray_Text02 { get {return Lan ("UI_BattleArray_Text02"); }}
	public static string UI_BattleArray_Text03 { get {return Lan ("UI_BattleArray_Text03"); }}
	public static string UI_BattleArray_Text04 { get {return Lan ("UI_BattleArray_Text04"); }}
	public static string UI_BattleArray_Text05 { get {return Lan ("UI_BattleArray_Text05"); }}
	public static string UI_BattleArray_Text06 { get {return Lan ("UI_BattleArray_Text06"); }}
	public static string UI_BattleArray_Text07 { get {return Lan ("UI_BattleArray_Text07"); }}
	public static string UI_BattleArray_Text08 { get {return Lan ("UI_BattleArray_Text08"); }}
	public static string UI_BattleArray_Text09 { get {return Lan ("UI_BattleArray_Text09"); }}
	public static string UI_BattleArray_Text10 { get {return Lan ("UI_BattleArray_Text10"); }}
	public static string UI_BattleArray_Text11 { get {return Lan ("UI_BattleArray_Text11"); }}
	public static string UI_BattleArray_Text12 { get {return Lan ("UI_BattleArray_Text12"); }}
	public static string UI_BattleArray_Text13 { get {return Lan ("UI_BattleArray_Text13"); }}
	public static string UI_BattleArray_Text14 { get {return Lan ("UI_BattleArray_Text14"); }}
	public static string UI_BattleArray_Text15 { get {return Lan ("UI_BattleArray_Text15"); }}
	/// <summary>
	/// Cup notice 26 is declared on its own here. Notices 27 to 110 follow as one run after the
	/// card shop notices, and all of them are looked up the same way.
	/// </summary>
	public static string UI_CupCountry_Notice26 { get {return Lan ("UI_CupCountry_Notice26"); }}
	/// <summary>
	/// The second weapon smelt tip and the exclusive-weapon label appear here, away from
	/// Smelt_Tip01 and Smelt_Success. Placement does not matter, because each key is fixed in its
	/// own getter.
	/// </summary>
	public static string UI_Weapon_Smelt_Tip02 { get {return Lan ("UI_Weapon_Smelt_Tip02"); }}
	public static string UI_Weapon_Exclusive2 { get {return Lan ("UI_Weapon_Exclusive2"); }}
	public static string UI_Rune_Level24 { get {return Lan ("UI_Rune_Level24"); }}
	/// <summary>
	/// Only lottery titles 07 and 09 are declared in this part. The card shop notices that follow
	/// run from 07 to 14.
	/// </summary>
	public static string UI_CardShop_LotteryTitle07 { get {return Lan ("UI_CardShop_LotteryTitle07"); }}
	public static string UI_CardShop_LotteryTitle09 { get {return Lan ("UI_CardShop_LotteryTitle09"); }}
	public static string UI_CardShop_Notice07 { get {return Lan ("UI_CardShop_Notice07"); }}
	public static string UI_CardShop_Notice08 { get {return Lan ("UI_CardShop_Notice08"); }}
	public static string UI_CardShop_Notice09 { get {return Lan ("UI_CardShop_Notice09"); }}
	public static string UI_CardShop_Notice10 { get {return Lan ("UI_CardShop_Notice10"); }}
	public static string UI_CardShop_Notice11 { get {return Lan ("UI_CardShop_Notice11"); }}
	public static string UI_CardShop_Notice12 { get {return Lan ("UI_CardShop_Notice12"); }}
	public static string UI_CardShop_Notice13 { get {return Lan ("UI_CardShop_Notice13"); }}
	public static string UI_CardShop_Notice14 { get {return Lan ("UI_CardShop_Notice14"); }}
	/// <summary>
	/// Cup notices 27 onward continue without gaps. Numbers below 100 are two digits because of
	/// their size, not because of padding.
	/// </summary>
	public static string UI_CupCountry_Notice27 { get {return Lan ("UI_CupCountry_Notice27"); }}
	public static string UI_CupCountry_Notice28 { get {return Lan ("UI_CupCountry_Notice28"); }}
	public static string UI_CupCountry_Notice29 { get {return Lan ("UI_CupCountry_Notice29"); }}
	public static string UI_CupCountry_Notice30 { get {return Lan ("UI_CupCountry_Notice30"); }}
	public static string UI_CupCountry_Notice31 { get {return Lan ("UI_CupCountry_Notice31"); }}
	public static string UI_CupCountry_Notice32 { get {return Lan ("UI_CupCountry_Notice32"); }}
	public static string UI_CupCountry_Notice33 { get {return Lan ("UI_CupCountry_Notice33"); }}
	public static string UI_CupCountry_Notice34 { get {return Lan ("UI_CupCountry_Notice34"); }}
	public static string UI_CupCountry_Notice35 { get {return Lan ("UI_CupCountry_Notice35"); }}
	public static string UI_CupCountry_Notice36 { get {return Lan ("UI_CupCountry_Notice36"); }}
	public static string UI_CupCountry_Notice37 { get {return Lan ("UI_CupCountry_Notice37"); }}
	public static string UI_CupCountry_Notice38 { get {return Lan ("UI_CupCountry_Notice38"); }}
	public static string UI_CupCountry_Notice39 { get {return Lan ("UI_CupCountry_Notice39"); }}
	public static string UI_CupCountry_Notice40 { get {return Lan ("UI_CupCountry_Notice40"); }}
	public static string UI_CupCountry_Notice41 { get {return Lan ("UI_CupCountry_Notice41"); }}
	public static string UI_CupCountry_Notice42 { get {return Lan ("UI_CupCountry_Notice42"); }}
	public static string UI_CupCountry_Notice43 { get {return Lan ("UI_CupCountry_Notice43"); }}
	public static string UI_CupCountry_Notice44 { get {return Lan ("UI_CupCountry_Notice44"); }}
	public static string UI_CupCountry_Notice45 { get {return Lan ("UI_CupCountry_Notice45"); }}
	public static string UI_CupCountry_Notice46 { get {return Lan ("UI_CupCountry_Notice46"); }}
	public static string UI_CupCountry_Notice47 { get {return Lan ("UI_CupCountry_Notice47"); }}
	public static string UI_CupCountry_Notice48 { get {return Lan ("UI_CupCountry_Notice48"); }}
	public static string UI_CupCountry_Notice49 { get {return Lan ("UI_CupCountry_Notice49"); }}
	public static string UI_CupCountry_Notice50 { get {return Lan ("UI_CupCountry_Notice50"); }}
	public static string UI_CupCountry_Notice51 { get {return Lan ("UI_CupCountry_Notice51"); }}
	public static string UI_CupCountry_Notice52 { get {return Lan ("UI_CupCountry_Notice52"); }}
	public static string UI_CupCountry_Notice53 { get {return Lan ("UI_CupCountry_Notice53"); }}
	public static string UI_CupCountry_Notice54 { get {return Lan ("UI_CupCountry_Notice54"); }}
	public static string UI_CupCountry_Notice55 { get {return Lan ("UI_CupCountry_Notice55"); }}
	public static string UI_CupCountry_Notice56 { get {return Lan ("UI_CupCountry_Notice56"); }}
	public static string UI_CupCountry_Notice57 { get {return Lan ("UI_CupCountry_Notice57"); }}
	public static string UI_CupCountry_Notice58 { get {return Lan ("UI_CupCountry_Notice58"); }}
	public static string UI_CupCountry_Notice59 { get {return Lan ("UI_CupCountry_Notice59"); }}
	public static string UI_CupCountry_Notice60 { get {return Lan ("UI_CupCountry_Notice60"); }}
	public static string UI_CupCountry_Notice61 { get {return Lan ("UI_CupCountry_Notice61"); }}
	public static string UI_CupCountry_Notice62 { get {return Lan ("UI_CupCountry_Notice62"); }}
	public static string UI_CupCountry_Notice63 { get {return Lan ("UI_CupCountry_Notice63"); }}
	public static string UI_CupCountry_Notice64 { get {return Lan ("UI_CupCountry_Notice64"); }}
	public static string UI_CupCountry_Notice65 { get {return Lan ("UI_CupCountry_Notice65"); }}
	public static string UI_CupCountry_Notice66 { get {return Lan ("UI_CupCountry_Notice66"); }}
	public static string UI_CupCountry_Notice67 { get {return Lan ("UI_CupCountry_Notice67"); }}
	public static string UI_CupCountry_Notice68 { get {return Lan ("UI_CupCountry_Notice68"); }}
	public static string UI_CupCountry_Notice69 { get {return Lan ("UI_CupCountry_Notice69"); }}
	public static string UI_CupCountry_Notice70 { get {return Lan ("UI_CupCountry_Notice70"); }}
	public static string UI_CupCountry_Notice71 { get {return Lan ("UI_CupCountry_Notice71"); }}
	public static string UI_CupCountry_Notice72 { get {return Lan ("UI_CupCountry_Notice72"); }}
	public static string UI_CupCountry_Notice73 { get {return Lan ("UI_CupCountry_Notice73"); }}
	public static string UI_CupCountry_Notice74 { get {return Lan ("UI_CupCountry_Notice74"); }}
	public static string UI_CupCountry_Notice75 { get {return Lan ("UI_CupCountry_Notice75"); }}
	public static string UI_CupCountry_Notice76 { get {return Lan ("UI_CupCountry_Notice76"); }}
	public static string UI_CupCountry_Notice77 { get {return Lan ("UI_CupCountry_Notice77"); }}
	public static string UI_CupCountry_Notice78 { get {return Lan ("UI_CupCountry_Notice78"); }}
	public static string UI_CupCountry_Notice79 { get {return Lan ("UI_CupCountry_Notice79"); }}
	public static string UI_CupCountry_Notice80 { get {return Lan ("UI_CupCountry_Notice80"); }}
	public static string UI_CupCountry_Notice81 { get {return Lan ("UI_CupCountry_Notice81"); }}
	public static string UI_CupCountry_Notice82 { get {return Lan ("UI_CupCountry_Notice82"); }}
	public static string UI_CupCountry_Notice83 { get {return Lan ("UI_CupCountry_Notice83"); }}
	public static string UI_CupCountry_Notice84 { get {return Lan ("UI_CupCountry_Notice84"); }}
	public static string UI_CupCountry_Notice85 { get {return Lan ("UI_CupCountry_Notice85"); }}
	public static string UI_CupCountry_Notice86 { get {return Lan ("UI_CupCountry_Notice86"); }}
	public static string UI_CupCountry_Notice87 { get {return Lan ("UI_CupCountry_Notice87"); }}
	public static string UI_CupCountry_Notice88 { get {return Lan ("UI_CupCountry_Notice88"); }}
	public static string UI_CupCountry_Notice89 { get {return Lan ("UI_CupCountry_Notice89"); }}
	public static string UI_CupCountry_Notice90 { get {return Lan ("UI_CupCountry_Notice90"); }}
	public static string UI_CupCountry_Notice91 { get {return Lan ("UI_CupCountry_Notice91"); }}
	public static string UI_CupCountry_Notice92 { get {return Lan ("UI_CupCountry_Notice92"); }}
	public static string UI_CupCountry_Notice93 { get {return Lan ("UI_CupCountry_Notice93"); }}
	public static string UI_CupCountry_Notice94 { get {return Lan ("UI_CupCountry_Notice94"); }}
	public static string UI_CupCountry_Notice95 { get {return Lan ("UI_CupCountry_Notice95"); }}
	public static string UI_CupCountry_Notice96 { get {return Lan ("UI_CupCountry_Notice96"); }}
	public static string UI_CupCountry_Notice97 { get {return Lan ("UI_CupCountry_Notice97"); }}
	public static string UI_CupCountry_Notice98 { get {return Lan ("UI_CupCountry_Notice98"); }}
	public static string UI_CupCountry_Notice99 { get {return Lan ("UI_CupCountry_Notice99"); }}
	/// <summary>
	/// From here the cup notice numbers grow to three digits, so notice 100 is
	/// "UI_CupCountry_Notice100". There is no fixed width shared with the two-digit keys above.
	/// </summary>
	public static string UI_CupCountry_Notice100 { get {return Lan ("UI_CupCountry_Notice100"); }}
	public static string UI_CupCountry_Notice101 { get {return Lan ("UI_CupCountry_Notice101"); }}
	public static string UI_CupCountry_Notice102 { get {return Lan ("UI_CupCountry_Notice102"); }}
	public static string UI_CupCountry_Notice103 { get {return Lan ("UI_CupCountry_Notice103"); }}
	public static string UI_CupCountry_Notice104 { get {return Lan ("UI_CupCountry_Notice104"); }}
	public static string UI_CupCountry_Notice105 { get {return Lan ("UI_CupCountry_Notice105"); }}
	public static string UI_CupCountry_Notice106 { get {return Lan ("UI_CupCountry_Notice106"); }}
	public static string UI_CupCountry_Notice107 { get {return Lan ("UI_CupCountry_Notice107"); }}
	public static string UI_CupCountry_Notice108 { get {return Lan ("UI_CupCountry_Notice108"); }}
	public static string UI_CupCountry_Notice109 { get {return Lan ("UI_CupCountry_Notice109"); }}
	public static string UI_CupCountry_Notice110 { get {return Lan ("UI_CupCountry_Notice110"); }}
	/// <summary>
	/// Operation tips 15 to 20 continue the run that stopped at 14 above. Together they give twenty
	/// operation tip keys with two-digit numbers.
	/// </summary>
	public static string UI_Rune_Operation_Tip15 { get {return Lan ("UI_Rune_Operation_Tip15"); }}
	public static string UI_Rune_Operation_Tip16 { get {return Lan ("UI_Rune_Operation_Tip16"); }}
	public static string UI_Rune_Operation_Tip17 { get {return Lan ("UI_Rune_Operation_Tip17"); }}
	public static string UI_Rune_Operation_Tip18 { get {return Lan ("UI_Rune_Operation_Tip18"); }}
	public static string UI_Rune_Operation_Tip19 { get {return Lan ("UI_Rune_Operation_Tip19"); }}
	/// <summary>
	/// This is the last property in this part of the class. Adding a new text means adding one more
	/// getter with its own literal key anywhere in the class, since lookup never depends on
	/// declaration order.
	/// </summary>
	public static string UI_Rune_Operation_Tip20 { get {return Lan ("UI_Rune_Operation_Tip20"); }}
	
}
