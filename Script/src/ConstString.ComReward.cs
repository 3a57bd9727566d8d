public static partial class ConstString
{
    /// <summary>
    /// Every property in this class works the same way: a read-only getter passes a string literal
    /// to Lan and returns what Lan gives back. Nothing is stored here, so each read makes a fresh
    /// call. Any change in what Lan returns for a key is seen by the next read, not by a string a
    /// caller already holds.
    /// </summary>
    public static string UI_Arena_SPECIAL_BUFF { get { return Lan("UI_Arena_SPECIAL_BUFF"); } }

    /// <summary>
    /// Lan receives the quoted literal, not the property name. Renaming this property leaves the
    /// lookup unchanged. Editing the text inside the quotes changes which entry is requested, and
    /// every caller of the property silently follows.
    /// </summary>
    public static string UI_Arena_PersonPoint { get { return Lan("UI_Arena_PersonPoint"); } }

    /// <summary>
    /// UI_CardShop_Notice01 to 05 use two-digit suffixes, and UI_CardShop_Notice06 further down
    /// continues the run. A new member in this group should keep the zero padding, because
    /// "UI_CardShop_Notice6" is a different string from "UI_CardShop_Notice06".
    /// </summary>
    public static string UI_CardShop_Notice01 { get { return Lan("UI_CardShop_Notice01"); } }

    /// <summary>
    /// The getter does no null or empty check on Lan's result. Whatever comes back, including null
    /// or an empty string, goes straight to the caller, who has to handle it.
    /// </summary>
    public static string UI_CardShop_Notice02 { get { return Lan("UI_CardShop_Notice02"); } }

    public static string UI_CardShop_Notice03 { get { return Lan("UI_CardShop_Notice03"); } }

    public static string UI_CardShop_Notice04 { get { return Lan("UI_CardShop_Notice04"); } }

    public static string UI_CardShop_Notice05 { get { return Lan("UI_CardShop_Notice05"); } }

    /// <summary>
    /// The suffix here is a single unpadded digit, unlike most of its neighbours. Keys are passed
    /// exactly as written, so each suffix is kept in whatever form the literal uses.
    /// </summary>
    public static string UI_Arena_RefreshTip3 { get { return Lan("UI_Arena_RefreshTip3"); } }

    /// <summary>
    /// This key begins with the same text as UI_Arena_PersonPoint, but it is a separate literal.
    /// Getters never build keys from shared parts, so changing one member's literal affects no
    /// other.
    /// </summary>
    public static string UI_Arena_PersonPoint_Reward_Tip { get { return Lan("UI_Arena_PersonPoint_Reward_Tip"); } }

    /// <summary>
    /// The upper-case segment is part of the literal, and these three getters send their keys to
    /// Lan in exactly that case. Changing the case changes the string Lan receives.
    /// </summary>
    public static string UI_Arena_STRONG_Name { get { return Lan("UI_Arena_STRONG_Name"); } }

    public static string UI_Arena_REVENGE_Name { get { return Lan("UI_Arena_REVENGE_Name"); } }

    public static string UI_Arena_SPECIAL_Name { get { return Lan("UI_Arena_SPECIAL_Name"); } }

    /// <summary>
    /// A getter here holds no state of its own. Concurrent reads share nothing in this class beyond
    /// whatever Lan itself touches.
    /// </summary>
    public static string UI_Arena_Open_Tip { get { return Lan("UI_Arena_Open_Tip"); } }

    public static string UI_Arena_Reward_Tip01 { get { return Lan("UI_Arena_Reward_Tip01"); } }

    public static string UI_Arena_Reward_Tip02 { get { return Lan("UI_Arena_Reward_Tip02"); } }

    public static string UI_Arena_Reward_Tip03 { get { return Lan("UI_Arena_Reward_Tip03"); } }

    public static string UI_Arena_End_Notice { get { return Lan("UI_Arena_End_Notice"); } }
    /// <summary>
    /// This key has no "UI_" prefix. The getters treat every prefix as plain text inside the
    /// literal, so keys with and without it are looked up the same way.
    /// </summary>
    public static string GodTicketsOut { get { return Lan("GodTicketsOut"); } }

    /// <summary>
    /// Literals starting with "RT_" pass through the same single call as every other key. No getter
    /// branches on a prefix.
    /// </summary>
    public static string RT_GodTicket { get { return Lan("RT_GodTicket"); } }

    public static string CardLotteryGodTicket { get { return Lan("CardLotteryGodTicket"); } }

    /// <summary>
    /// UI_Arena_Person_Point and UI_Arena_PersonPoint above differ only by an underscore. They are
    /// two properties with two keys, and each returns Lan's own result for its literal, so callers
    /// must pick the one whose key they mean.
    /// </summary>
    public static string UI_Arena_Person_Point { get { return Lan("UI_Arena_Person_Point"); } }

    public static string UI_CupCountry_CityRewardCoeff { get { return Lan("UI_CupCountry_CityRewardCoeff"); } }

    /// <summary>
    /// UI_Title_Arena01, 02 and 05 sit here, while 03 and 04 appear much further down. Member order
    /// in a class has no effect in C#, so the gap changes nothing at run time.
    /// </summary>
    public static string UI_Title_Arena01 { get { return Lan("UI_Title_Arena01"); } }

    public static string UI_Title_Arena02 { get { return Lan("UI_Title_Arena02"); } }

    public static string UI_Title_Arena05 { get { return Lan("UI_Title_Arena05"); } }

    /// <summary>
    /// This key shares its start with UI_Arena_Person_Point but adds "_Tip". It is still a whole,
    /// separate literal, not a suffix appended at run time.
    /// </summary>
    public static string UI_Arena_Person_Point_Tip { get { return Lan("UI_Arena_Person_Point_Tip"); } }

    /// <summary>
    /// UI_TroopNotice1 to 5 use unpadded digits. A new sixth entry would have to be
    /// "UI_TroopNotice6" to match this pattern, not "UI_TroopNotice06".
    /// </summary>
    public static string UI_TroopNotice1 { get { return Lan("UI_TroopNotice1"); } }

    public static string UI_TroopNotice2 { get { return Lan("UI_TroopNotice2"); } }

    public static string UI_TroopNotice3 { get { return Lan("UI_TroopNotice3"); } }

    public static string UI_TroopNotice4 { get { return Lan("UI_TroopNotice4"); } }

    public static string UI_TroopNotice5 { get { return Lan("UI_TroopNotice5"); } }

    /// <summary>
    /// The literal is sent to Lan verbatim, so any edit to its letters makes it request a different
    /// key.
    /// </summary>
    public static string UI_TroopAreanNotice { get { return Lan("UI_TroopAreanNotice"); } }

    /// <summary>
    /// UI_CardSheetShop_Tip01 to Tip17 run through this block, with UI_CardSheetShop_SpecialCount
    /// placed between Tip03 and Tip04. Placement is cosmetic; each getter stands on its own.
    /// </summary>
    public static string UI_CardSheetShop_Tip01 { get { return Lan("UI_CardSheetShop_Tip01"); } }

    public static string UI_CardSheetShop_Tip02 { get { return Lan("UI_CardSheetShop_Tip02"); } }

    public static string UI_CardSheetShop_Tip03 { get { return Lan("UI_CardSheetShop_Tip03"); } }

    /// <summary>
    /// This is the one member in the CardSheetShop block without a numbered "Tip" suffix. Like the
    /// rest, it is a single call with its own literal.
    /// </summary>
    public static string UI_CardSheetShop_SpecialCount { get { return Lan("UI_CardSheetShop_SpecialCount"); } }

    public static string UI_CardSheetShop_Tip04 { get { return Lan("UI_CardSheetShop_Tip04"); } }

    public static string UI_CardSheetShop_Tip05 { get { return Lan("UI_CardSheetShop_Tip05"); } }

    public static string UI_CardSheetShop_Tip06 { get { return Lan("UI_CardSheetShop_Tip06"); } }

    public static string UI_CardSheetShop_Tip07 { get { return Lan("UI_CardSheetShop_Tip07"); } }

    public static string UI_CardSheetShop_Tip08 { get { return Lan("UI_CardSheetShop_Tip08"); } }

    public static string UI_CardSheetShop_Tip09 { get { return Lan("UI_CardSheetShop_Tip09"); } }

    public static string UI_CardSheetShop_Tip10 { get { return Lan("UI_CardSheetShop_Tip10"); } }

    public static string UI_CardSheetShop_Tip11 { get { return Lan("UI_CardSheetShop_Tip11"); } }

    public static string UI_CardSheetShop_Tip12 { get { return Lan("UI_CardSheetShop_Tip12"); } }

    public static string UI_CardSheetShop_Tip13 { get { return Lan("UI_CardSheetShop_Tip13"); } }

    public static string UI_CardSheetShop_Tip14 { get { return Lan("UI_CardSheetShop_Tip14"); } }

    public static string UI_CardSheetShop_Tip15 { get { return Lan("UI_CardSheetShop_Tip15"); } }

    public static string UI_CardSheetShop_Tip16 { get { return Lan("UI_CardSheetShop_Tip16"); } }

    public static string UI_CardSheetShop_Tip17 { get { return Lan("UI_CardSheetShop_Tip17"); } }

    /// <summary>
    /// The two share getters differ only in their key text. Any platform-specific handling is left
    /// to whoever uses the returned string; nothing here branches on it.
    /// </summary>
    public static string UI_Share_WXTimeLine { get { return Lan("UI_Share_WXTimeLine"); } }

    public static string UI_Share_Sina { get { return Lan("UI_Share_Sina"); } }

    public static string UI_Arena_PersonPoint_Tip01 { get { return Lan("UI_Arena_PersonPoint_Tip01"); } }

    public static string UI_Share_Code_Tip01 { get { return Lan("UI_Share_Code_Tip01"); } }

    /// <summary>
    /// Reading this property twice in a row makes two Lan calls. A caller that needs the text many
    /// times, for example inside a loop, can keep the first result in a local.
    /// </summary>
    public static string UI_TopCompetitor_Rule { get { return Lan("UI_TopCompetitor_Rule"); } }

    public static string UI_TopCompetitor_InFight { get { return Lan("UI_TopCompetitor_InFight"); } }

    public static string UI_RESProduce_TaskReward { get { return Lan("UI_RESProduce_TaskReward"); } }

    public static string UI_RESProduce_GetReward { get { return Lan("UI_RESProduce_GetReward"); } }

    public static string UI_ResPro_HuangBang { get { return Lan("UI_ResPro_HuangBang"); } }

    /// <summary>
    /// The Config groups use different padding. UI_ConfigBanner and UI_ConfigEffect are
    /// zero-padded, while UI_ConfigNotice below is not, so each group keeps its own pattern.
    /// </summary>
    public static string UI_ConfigBanner01 { get { return Lan("UI_ConfigBanner01"); } }

    public static string UI_ConfigBanner02 { get { return Lan("UI_ConfigBanner02"); } }

    public static string UI_ConfigEffect01 { get { return Lan("UI_ConfigEffect01"); } }

    public static string UI_ConfigEffect02 { get { return Lan("UI_ConfigEffect02"); } }

    public static string UI_ConfigEffect03 { get { return Lan("UI_ConfigEffect03"); } }

    /// <summary>
    /// UI_ConfigNotice1 to 10 are unpadded, so the tenth key is "UI_ConfigNotice10" and a padded
    /// form such as "UI_ConfigNotice01" would be a different string from the first.
    /// </summary>
    public static string UI_ConfigNotice1 { get { return Lan("UI_ConfigNotice1"); } }

    public static string UI_ConfigNotice2 { get { return Lan("UI_ConfigNotice2"); } }

    public static string UI_ConfigNotice3 { get { return Lan("UI_ConfigNotice3"); } }

    public static string UI_ConfigNotice4 { get { return Lan("UI_ConfigNotice4"); } }

    public static string UI_ConfigNotice5 { get { return Lan("UI_ConfigNotice5"); } }

    public static string UI_ConfigNotice6 { get { return Lan("UI_ConfigNotice6"); } }

    public static string UI_ConfigNotice7 { get { return Lan("UI_ConfigNotice7"); } }

    public static string UI_ConfigNotice8 { get { return Lan("UI_ConfigNotice8"); } }

    public static string UI_ConfigNotice9 { get { return Lan("UI_ConfigNotice9"); } }

    public static string UI_ConfigNotice10 { get { return Lan("UI_ConfigNotice10"); } }

    public static string UI_TitleName01 { get { return Lan("UI_TitleName01"); } }

    public static string UI_MailNotice02 { get { return Lan("UI_MailNotice02"); } }

    public static string UI_MailNotice03 { get { return Lan("UI_MailNotice03"); } }

    public static string UI_MailNotice04 { get { return Lan("UI_MailNotice04"); } }

    /// <summary>
    /// UI_System_Title01 to 05 are here; UI_System_Title06 and UI_System_Title07 follow much later.
    /// All use two-digit suffixes.
    /// </summary>
    public static string UI_System_Title01 { get { return Lan("UI_System_Title01"); } }

    public static string UI_System_Title02 { get { return Lan("UI_System_Title02"); } }

    public static string UI_System_Title03 { get { return Lan("UI_System_Title03"); } }

    public static string UI_System_Title04 { get { return Lan("UI_System_Title04"); } }

    public static string UI_System_Title05 { get { return Lan("UI_System_Title05"); } }

    /// <summary>
    /// UI_CharInfContent0 to 8 use single digits, while UI_CharInfContent09 to 12 further down are
    /// padded. A ninth key written as "UI_CharInfContent9" would not match the
    /// "UI_CharInfContent09" literal used below.
    /// </summary>
    public static string UI_CharInfContent0 { get { return Lan("UI_CharInfContent0"); } }

    public static string UI_CharInfContent1 { get { return Lan("UI_CharInfContent1"); } }

    public static string UI_CharInfContent2 { get { return Lan("UI_CharInfContent2"); } }

    public static string UI_CharInfContent3 { get { return Lan("UI_CharInfContent3"); } }

    public static string UI_CharInfContent4 { get { return Lan("UI_CharInfContent4"); } }

    public static string UI_CharInfContent5 { get { return Lan("UI_CharInfContent5"); } }

    public static string UI_CharInfContent6 { get { return Lan("UI_CharInfContent6"); } }

    public static string UI_CharInfContent7 { get { return Lan("UI_CharInfContent7"); } }

    public static string UI_CharInfContent8 { get { return Lan("UI_CharInfContent8"); } }

    /// <summary>
    /// This key starts with "UT_" rather than "UI_". The getter sends it unchanged, like every
    /// other literal.
    /// </summary>
    public static string UT_Gift_Notice07 { get { return Lan("UT_Gift_Notice07"); } }


    /// <summary>
    /// UI_ComReward01 to 03 are separate keys from the UI_ComReward_Title entries. The extra
    /// "_Title" segment makes them different strings even where the number matches.
    /// </summary>
    public static string UI_ComReward01 { get { return Lan("UI_ComReward01"); } }

    public static string UI_ComReward02 { get { return Lan("UI_ComReward02"); } }

    public static string UI_ComReward03 { get { return Lan("UI_ComReward03"); } }

    public static string UI_Arena_Point_Tip01 { get { return Lan("UI_Arena_Point_Tip01"); } }

    public static string UI_Arena_Count_Down { get { return Lan("UI_Arena_Count_Down"); } }

    /// <summary>
    /// UI_NewPlayer_01 and 02 are here; 03 and 04 appear later, and 05 later still. Every member of
    /// the group keeps the underscore before its two-digit number.
    /// </summary>
    public static string UI_NewPlayer_01 { get { return Lan("UI_NewPlayer_01"); } }

    public static string UI_NewPlayer_02 { get { return Lan("UI_NewPlayer_02"); } }

    public static string UI_CardBrowse_02 { get { return Lan("UI_CardBrowse_02"); } }

    /// <summary>
    /// UI_ActivityNotice07 to 26 form one unbroken numbered run, with a blank gap in the source
    /// before 26 that has no effect on the code.
    /// </summary>
    public static string UI_ActivityNotice07 { get { return Lan("UI_ActivityNotice07"); } }

    public static string UI_ActivityNotice08 { get { return Lan("UI_ActivityNotice08"); } }

    public static string UI_ActivityNotice09 { get { return Lan("UI_ActivityNotice09"); } }

    public static string UI_ActivityNotice10 { get { return Lan("UI_ActivityNotice10"); } }

    public static string UI_ActivityNotice11 { get { return Lan("UI_ActivityNotice11"); } }

    public static string UI_ActivityNotice12 { get { return Lan("UI_ActivityNotice12"); } }

    public static string UI_ActivityNotice13 { get { return Lan("UI_ActivityNotice13"); } }

    public static string UI_ActivityNotice14 { get { return Lan("UI_ActivityNotice14"); } }

    public static string UI_ActivityNotice15 { get { return Lan("UI_ActivityNotice15"); } }

    public static string UI_ActivityNotice16 { get { return Lan("UI_ActivityNotice16"); } }

    public static string UI_ActivityNotice17 { get { return Lan("UI_ActivityNotice17"); } }

    public static string UI_ActivityNotice18 { get { return Lan("UI_ActivityNotice18"); } }

    public static string UI_ActivityNotice19 { get { return Lan("UI_ActivityNotice19"); } }

    public static string UI_ActivityNotice20 { get { return Lan("UI_ActivityNotice20"); } }

    public static string UI_ActivityNotice21 { get { return Lan("UI_ActivityNotice21"); } }

    public static string UI_ActivityNotice22 { get { return Lan("UI_ActivityNotice22"); } }

    public static string UI_ActivityNotice23 { get { return Lan("UI_ActivityNotice23"); } }

    public static string UI_ActivityNotice24 { get { return Lan("UI_ActivityNotice24"); } }

    public static string UI_ActivityNotice25 { get { return Lan("UI_ActivityNotice25"); } }


    public static string UI_ActivityNotice26 { get { return Lan("UI_ActivityNotice26"); } }

    /// <summary>
    /// UI_FriendNotice04 to 06 are here, and 07 to 12 come further down. Both blocks use two-digit
    /// suffixes and the same getter shape.
    /// </summary>
    public static string UI_FriendNotice04 { get { return Lan("UI_FriendNotice04"); } }

    public static string UI_FriendNotice05 { get { return Lan("UI_FriendNotice05"); } }

    public static string UI_FriendNotice06 { get { return Lan("UI_FriendNotice06"); } }

    /// <summary>
    /// AssetAddTitle17 and AssetAddTitle18 further down carry no prefix. Like every key, they go to
    /// Lan exactly as typed.
    /// </summary>
    public static string AssetAddTitle17 { get { return Lan("AssetAddTitle17"); } }




    /// <summary>
    /// UI_ComReward_Title01 to 34 are thirty-four independent properties, each with its own literal
    /// and its own call. Adding a thirty-fifth means one more getter in the same shape.
    /// </summary>
    public static string UI_ComReward_Title01 { get { return Lan("UI_ComReward_Title01"); } }

    public static string UI_ComReward_Title02 { get { return Lan("UI_ComReward_Title02"); } }

    public static string UI_ComReward_Title03 { get { return Lan("UI_ComReward_Title03"); } }

    public static string UI_ComReward_Title04 { get { return Lan("UI_ComReward_Title04"); } }

    public static string UI_ComReward_Title05 { get { return Lan("UI_ComReward_Title05"); } }

    public static string UI_ComReward_Title06 { get { return Lan("UI_ComReward_Title06"); } }

    public static string UI_ComReward_Title07 { get { return Lan("UI_ComReward_Title07"); } }

    public static string UI_ComReward_Title08 { get { return Lan("UI_ComReward_Title08"); } }

    public static string UI_ComReward_Title09 { get { return Lan("UI_ComReward_Title09"); } }

    public static string UI_ComReward_Title10 { get { return Lan("UI_ComReward_Title10"); } }

    public static string UI_ComReward_Title11 { get { return Lan("UI_ComReward_Title11"); } }

    public static string UI_ComReward_Title12 { get { return Lan("UI_ComReward_Title12"); } }

    public static string UI_ComReward_Title13 { get { return Lan("UI_ComReward_Title13"); } }

    public static string UI_ComReward_Title14 { get { return Lan("UI_ComReward_Title14"); } }

    public static string UI_ComReward_Title15 { get { return Lan("UI_ComReward_Title15"); } }

    public static string UI_ComReward_Title16 { get { return Lan("UI_ComReward_Title16"); } }

    public static string UI_ComReward_Title17 { get { return Lan("UI_ComReward_Title17"); } }

    public static string UI_ComReward_Title18 { get { return Lan("UI_ComReward_Title18"); } }

    public static string UI_ComReward_Title19 { get { return Lan("UI_ComReward_Title19"); } }

    public static string UI_ComReward_Title20 { get { return Lan("UI_ComReward_Title20"); } }

    public static string UI_ComReward_Title21 { get { return Lan("UI_ComReward_Title21"); } }

    public static string UI_ComReward_Title22 { get { return Lan("UI_ComReward_Title22"); } }

    public static string UI_ComReward_Title23 { get { return Lan("UI_ComReward_Title23"); } }

    public static string UI_ComReward_Title24 { get { return Lan("UI_ComReward_Title24"); } }

    public static string UI_ComReward_Title25 { get { return Lan("UI_ComReward_Title25"); } }

    public static string UI_ComReward_Title26 { get { return Lan("UI_ComReward_Title26"); } }

    public static string UI_ComReward_Title27 { get { return Lan("UI_ComReward_Title27"); } }

    public static string UI_ComReward_Title28 { get { return Lan("UI_ComReward_Title28"); } }

    public static string UI_ComReward_Title29 { get { return Lan("UI_ComReward_Title29"); } }

    public static string UI_ComReward_Title30 { get { return Lan("UI_ComReward_Title30"); } }

    public static string UI_ComReward_Title31 { get { return Lan("UI_ComReward_Title31"); } }

    public static string UI_ComReward_Title32 { get { return Lan("UI_ComReward_Title32"); } }

    public static string UI_ComReward_Title33 { get { return Lan("UI_ComReward_Title33"); } }

    public static string UI_ComReward_Title34 { get { return Lan("UI_ComReward_Title34"); } }

    /// <summary>
    /// The weapon block mixes numbered and plain names. UI_Weapon_Filter_Tip01 and UI_Weapon_Filter
    /// are two keys, and the shorter one is not a prefix lookup for the longer.
    /// </summary>
    public static string UI_Weapon_Filter_Tip01 { get { return Lan("UI_Weapon_Filter_Tip01"); } }

    public static string UI_Weapon_Smelt_Unlock { get { return Lan("UI_Weapon_Smelt_Unlock"); } }

    public static string UI_Weapon_Smelt { get { return Lan("UI_Weapon_Smelt"); } }

    public static string UI_Weapon_Recycle { get { return Lan("UI_Weapon_Recycle"); } }

    public static string UI_Weapon_Recycle_Title { get { return Lan("UI_Weapon_Recycle_Title"); } }

    public static string UI_Weapon_Recycle_Tip01 { get { return Lan("UI_Weapon_Recycle_Tip01"); } }

    public static string UI_Weapon_SmeltType01 { get { return Lan("UI_Weapon_SmeltType01"); } }

    public static string UI_Weapon_SmeltType02 { get { return Lan("UI_Weapon_SmeltType02"); } }

    public static string UI_Weapon_Smelt_Reset { get { return Lan("UI_Weapon_Smelt_Reset"); } }

    /// <summary>
    /// UI_Weapon_Smelt_View here and UI_Weapon_SmeltView below differ only by an underscore. They
    /// are two properties sending two different literals.
    /// </summary>
    public static string UI_Weapon_Smelt_View { get { return Lan("UI_Weapon_Smelt_View"); } }

    public static string UI_Weapon_Fuse_Tip01 { get { return Lan("UI_Weapon_Fuse_Tip01"); } }

    /// <summary>
    /// The two Fuse getters differ only in the part before the final segment. Each is still a
    /// whole, separate key.
    /// </summary>
    public static string UI_Weapon_Fuse_NormalJH { get { return Lan("UI_Weapon_Fuse_NormalJH"); } }

    public static string UI_Weapon_Fuse_SpecialJH { get { return Lan("UI_Weapon_Fuse_SpecialJH"); } }

    /// <summary>
    /// These complete the UI_Title_Arena run begun above. Declaring them here rather than next to
    /// 01 and 02 has no effect on lookup.
    /// </summary>
    public static string UI_Title_Arena03 { get { return Lan("UI_Title_Arena03"); } }

    public static string UI_Title_Arena04 { get { return Lan("UI_Title_Arena04"); } }

    public static string UI_Weapon_Smelt_Attr { get { return Lan("UI_Weapon_Smelt_Attr"); } }

    /// <summary>
    /// This is the underscore-free counterpart of UI_Weapon_Smelt_View above. Callers get whatever
    /// Lan returns for "UI_Weapon_SmeltView", which need not equal the other key's text.
    /// </summary>
    public static string UI_Weapon_SmeltView { get { return Lan("UI_Weapon_SmeltView"); } }

    /// <summary>
    /// The two quality getters share everything but the final number, so each index is a distinct
    /// key.
    /// </summary>
    public static string UI_Weapon_SmeltAttrQuality01 { get { return Lan("UI_Weapon_SmeltAttrQuality01"); } }

    public static string UI_Weapon_SmeltAttrQuality02 { get { return Lan("UI_Weapon_SmeltAttrQuality02"); } }

    public static string UI_FriendNotice07 { get { return Lan("UI_FriendNotice07"); } }

    public static string UI_FriendNotice08 { get { return Lan("UI_FriendNotice08"); } }

    public static string UI_FriendNotice09 { get { return Lan("UI_FriendNotice09"); } }

    public static string UI_FriendNotice10 { get { return Lan("UI_FriendNotice10"); } }

    public static string UI_FriendNotice11 { get { return Lan("UI_FriendNotice11"); } }

    public static string UI_FriendNotice12 { get { return Lan("UI_FriendNotice12"); } }

    /// <summary>
    /// These continue the UI_CharInfContent numbering from the unpadded 0 to 8 above, but in
    /// two-digit form, so this first one is "UI_CharInfContent09".
    /// </summary>
    public static string UI_CharInfContent09 { get { return Lan("UI_CharInfContent09"); } }

    public static string UI_CharInfContent10 { get { return Lan("UI_CharInfContent10"); } }

    public static string UI_CharInfContent11 { get { return Lan("UI_CharInfContent11"); } }

    public static string UI_CharInfContent12 { get { return Lan("UI_CharInfContent12"); } }

    /// <summary>
    /// UI_Weapon_Smelt_Confrim01 to 04 send their literals verbatim. Any edit to the letters would
    /// make Lan receive a different key.
    /// </summary>
    public static string UI_Weapon_Smelt_Confrim01 { get { return Lan("UI_Weapon_Smelt_Confrim01"); } }

    public static string UI_Weapon_Smelt_Confrim02 { get { return Lan("UI_Weapon_Smelt_Confrim02"); } }

    public static string UI_Weapon_Smelt_Confrim03 { get { return Lan("UI_Weapon_Smelt_Confrim03"); } }

    public static string UI_Weapon_Smelt_Confrim04 { get { return Lan("UI_Weapon_Smelt_Confrim04"); } }

    /// <summary>
    /// Both getters here use the "RT_" prefix, like RT_GodTicket above, and follow the same
    /// one-call pattern.
    /// </summary>
    public static string RT_SmeltRefreshStone { get { return Lan("RT_SmeltRefreshStone"); } }

    public static string RT_SmeltResetStone { get { return Lan("RT_SmeltResetStone"); } }

    public static string UI_Weapon_Cannot_Enhance { get { return Lan("UI_Weapon_Cannot_Enhance"); } }

    public static string UI_Weapon_Cannot_Smelt { get { return Lan("UI_Weapon_Cannot_Smelt"); } }

    public static string UI_Weapon_Filter { get { return Lan("UI_Weapon_Filter"); } }

    public static string UI_Weapon_Smelt_Reset_Tip01 { get { return Lan("UI_Weapon_Smelt_Reset_Tip01"); } }

    /// <summary>
    /// UI_Tip_Notice01 and 02 are two independent keys. Neither getter reads or depends on the
    /// other.
    /// </summary>
    public static string UI_Tip_Notice01 { get { return Lan("UI_Tip_Notice01"); } }

    public static string UI_Tip_Notice02 { get { return Lan("UI_Tip_Notice02"); } }


    /// <summary>
    /// This continues UI_CardShop_Notice01 to 05 from the top of the class, keeping the same
    /// padding.
    /// </summary>
    public static string UI_CardShop_Notice06 { get { return Lan("UI_CardShop_Notice06"); } }

    public static string UI_Weapon_Recycle_Tip02 { get { return Lan("UI_Weapon_Recycle_Tip02"); } }

    public static string UI_NewPlayer_03 { get { return Lan("UI_NewPlayer_03"); } }

    public static string UI_NewPlayer_04 { get { return Lan("UI_NewPlayer_04"); } }

    public static string UI_Store_Notice01 { get { return Lan("UI_Store_Notice01"); } }


    public static string UI_Weapon_Recycle_Tip03 { get { return Lan("UI_Weapon_Recycle_Tip03"); } }


    /// <summary>
    /// UI_BattleResult_StatisticsTip and Statistics1 to 5 share a stem, but each is a complete
    /// literal. The numbered ones are unpadded single digits.
    /// </summary>
    public static string UI_BattleResult_StatisticsTip { get { return Lan("UI_BattleResult_StatisticsTip"); } }

    public static string UI_BattleResult_Statistics1 { get { return Lan("UI_BattleResult_Statistics1"); } }

    public static string UI_BattleResult_Statistics2 { get { return Lan("UI_BattleResult_Statistics2"); } }

    public static string UI_BattleResult_Statistics3 { get { return Lan("UI_BattleResult_Statistics3"); } }

    public static string UI_BattleResult_Statistics4 { get { return Lan("UI_BattleResult_Statistics4"); } }

    public static string UI_BattleResult_Statistics5 { get { return Lan("UI_BattleResult_Statistics5"); } }

    public static string AssetAddTitle18 { get { return Lan("AssetAddTitle18"); } }

    /// <summary>
    /// UI_NewServer01 to 10 are padded, so the first is "UI_NewServer01", unlike the unpadded
    /// UI_ConfigNotice run.
    /// </summary>
    public static string UI_NewServer01 { get { return Lan("UI_NewServer01"); } }

    public static string UI_NewServer02 { get { return Lan("UI_NewServer02"); } }

    public static string UI_NewServer03 { get { return Lan("UI_NewServer03"); } }

    public static string UI_NewServer04 { get { return Lan("UI_NewServer04"); } }

    public static string UI_NewServer05 { get { return Lan("UI_NewServer05"); } }

    public static string UI_NewServer06 { get { return Lan("UI_NewServer06"); } }

    public static string UI_NewServer07 { get { return Lan("UI_NewServer07"); } }

    public static string UI_NewServer08 { get { return Lan("UI_NewServer08"); } }

    public static string UI_NewServer09 { get { return Lan("UI_NewServer09"); } }

    public static string UI_NewServer10 { get { return Lan("UI_NewServer10"); } }

    /// <summary>
    /// Three getters here sit on consecutive lines with no blank between them. Spacing has no
    /// effect; each member is independent.
    /// </summary>
    public static string UI_System_Title06 { get { return Lan("UI_System_Title06"); } }
    public static string UI_NewPlayer_05 { get { return Lan("UI_NewPlayer_05"); } }
    /// <summary>
    /// The key has no "UI_" prefix and is passed as typed.
    /// </summary>
    public static string Refresh_Success { get { return Lan("Refresh_Success"); } }

    public static string UI_CardShop_Sheet_LotteryReward01 { get { return Lan("UI_CardShop_Sheet_LotteryReward01"); } }

    public static string UI_System_Title07 { get { return Lan("UI_System_Title07"); } }

    /// <summary>
    /// The UI_Holiday numbering starts at 00, not 01. It runs to 11 here, continues with 12 to 17
    /// after the rank titles, and ends with 18 further down.
    /// </summary>
    public static string UI_Holiday00 { get { return Lan("UI_Holiday00"); } }

    public static string UI_Holiday01 { get { return Lan("UI_Holiday01"); } }

    public static string UI_Holiday02 { get { return Lan("UI_Holiday02"); } }

    public static string UI_Holiday03 { get { return Lan("UI_Holiday03"); } }

    public static string UI_Holiday04 { get { return Lan("UI_Holiday04"); } }

    public static string UI_Holiday05 { get { return Lan("UI_Holiday05"); } }

    public static string UI_Holiday06 { get { return Lan("UI_Holiday06"); } }

    public static string UI_Holiday07 { get { return Lan("UI_Holiday07"); } }

    public static string UI_Holiday08 { get { return Lan("UI_Holiday08"); } }

    public static string UI_Holiday09 { get { return Lan("UI_Holiday09"); } }

    public static string UI_Holiday10 { get { return Lan("UI_Holiday10"); } }

    public static string UI_Holiday11 { get { return Lan("UI_Holiday11"); } }

    public static string UI_RichCard01 { get { return Lan("UI_RichCard01"); } }

    /// <summary>
    /// UI_RankTitle15 to 20 start part-way through a numbering. Each getter stands alone, so no
    /// other member depends on the earlier numbers.
    /// </summary>
    public static string UI_RankTitle15 { get { return Lan("UI_RankTitle15"); } }

    public static string UI_RankTitle16 { get { return Lan("UI_RankTitle16"); } }

    public static string UI_RankTitle17 { get { return Lan("UI_RankTitle17"); } }

    public static string UI_RankTitle18 { get { return Lan("UI_RankTitle18"); } }

    public static string UI_RankTitle19 { get { return Lan("UI_RankTitle19"); } }

    public static string UI_RankTitle20 { get { return Lan("UI_RankTitle20"); } }

    /// <summary>
    /// UI_Holiday12 to 17 resume the run from UI_Holiday11 above, keeping its two-digit suffix.
    /// </summary>
    public static string UI_Holiday12 { get { return Lan("UI_Holiday12"); } }

    public static string UI_Holiday13 { get { return Lan("UI_Holiday13"); } }

    public static string UI_Holiday14 { get { return Lan("UI_Holiday14"); } }

    public static string UI_Holiday15 { get { return Lan("UI_Holiday15"); } }

    public static string UI_Holiday16 { get { return Lan("UI_Holiday16"); } }

    public static string UI_Holiday17 { get { return Lan("UI_Holiday17"); } }

    /// <summary>
    /// UI_Internation01 to 15 are fifteen separate getters. Each call sends only its own literal.
    /// </summary>
    public static string UI_Internation01 { get { return Lan("UI_Internation01"); } }

    public static string UI_Internation02 { get { return Lan("UI_Internation02"); } }

    public static string UI_Internation03 { get { return Lan("UI_Internation03"); } }

    public static string UI_Internation04 { get { return Lan("UI_Internation04"); } }

    public static string UI_Internation05 { get { return Lan("UI_Internation05"); } }

    public static string UI_Internation06 { get { return Lan("UI_Internation06"); } }

    public static string UI_Internation07 { get { return Lan("UI_Internation07"); } }

    public static string UI_Internation08 { get { return Lan("UI_Internation08"); } }

    public static string UI_Internation09 { get { return Lan("UI_Internation09"); } }

    public static string UI_Internation10 { get { return Lan("UI_Internation10"); } }

    public static string UI_Internation11 { get { return Lan("UI_Internation11"); } }

    public static string UI_Internation12 { get { return Lan("UI_Internation12"); } }

    public static string UI_Internation13 { get { return Lan("UI_Internation13"); } }

    public static string UI_Internation14 { get { return Lan("UI_Internation14"); } }

    public static string UI_Internation15 { get { return Lan("UI_Internation15"); } }

    /// <summary>
    /// These two getters have no blank line between them. Like all members, each makes its own call
    /// with its own key.
    /// </summary>
    public static string UI_LimitBuyTip { get { return Lan("UI_LimitBuyTip"); } }
    public static string UI_InvalidTroopSetting { get { return Lan("UI_InvalidTroopSetting"); } }

    /// <summary>
    /// The key is in upper case, with the "RST_" prefix and a word segment. It goes to Lan
    /// unchanged.
    /// </summary>
    public static string RST_KUNGFU { get { return Lan("RST_KUNGFU"); } }

    /// <summary>
    /// UI_ExistIdleWujiang and UI_ExistIdleWeapon differ only after the shared stem, so they are
    /// two keys returning independent results.
    /// </summary>
    public static string UI_ExistIdleWujiang { get { return Lan("UI_ExistIdleWujiang"); } }

    public static string UI_ExistIdleWeapon { get { return Lan("UI_ExistIdleWeapon"); } }

    public static string UI_NotSetSkillConfig { get { return Lan("UI_NotSetSkillConfig"); } }
    /// <summary>
    /// This closes the UI_Holiday run begun with UI_Holiday00, continuing its two-digit form.
    /// </summary>
    public static string UI_Holiday18 { get { return Lan("UI_Holiday18"); } }

    /// <summary>
    /// UI_KungfuNotice01 and 02 use padded suffixes, like most numbered groups in this class.
    /// </summary>
    public static string UI_KungfuNotice01 { get { return Lan("UI_KungfuNotice01"); } }

    public static string UI_KungfuNotice02 { get { return Lan("UI_KungfuNotice02"); } }

    public static string UI_Kungfu { get { return Lan("UI_Kungfu"); } }

    /// <summary>
    /// UI_Kungfu and UI_Kungfu_System are separate literals. The shorter one is not a prefix for
    /// the longer, because every getter passes its whole key at once.
    /// </summary>
    public static string UI_Kungfu_System { get { return Lan("UI_Kungfu_System"); } }

}
