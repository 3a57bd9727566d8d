
/// <summary>
/// our const string
/// </summary>
public static partial class ConstString
{
    /// <summary>
    /// Each property in this class has the same shape: a static get-only accessor passes a fixed
    /// key literal to Lan and returns the result. Nothing is stored here, so every read calls Lan
    /// again and returns whatever it yields at that moment. Callers cannot assign these values.
    /// </summary>
    public static string MsgTextFormat
    {
        get
        {
            // The key literal, not the property name, is what reaches Lan. Renaming the property
            // leaves the request unchanged, while editing this string asks Lan for a different
            // key.
            return Lan("MsgTextFormat");
        }
    }
    /// <summary>
    /// FilterDescFormat1 and FilterDescFormat2 request two separate keys. Neither getter reads or
    /// falls back on the other, so a caller that needs both texts must read both properties.
    /// </summary>
    public static string FilterDescFormat1
    {
        get
        {
            return Lan("FilterDescFormat1");
        }
    }
    public static string FilterDescFormat2
    {
        get
        {
            return Lan("FilterDescFormat2");
        }
    }
    /// <summary>
    /// The digit in Label2TextFormat is written into the key literal itself. No index is computed
    /// or passed here, so Lan receives exactly this string.
    /// </summary>
    public static string Label2TextFormat
    {
        get
        {
            return Lan("Label2TextFormat");
        }
    }
    public static string SkillMoraleFormat
    {
        get
        {
            return Lan("SkillMoraleFormat");
        }
    }
    public static string FriendTroopSkillDesFormat
    {
        get
        {
            return Lan("FriendTroopSkillDesFormat");
        }
    }
    public static string PlunderNameFormat
    {
        get
        {
            return Lan("PlunderNameFormat");
        }
    }
    public static string OpenUnitTextFormat
    {
        get
        {
            return Lan("OpenUnitTextFormat");
        }
    }
    /// <summary>
    /// The three UpgradeUnitTextFormat keys are not declared together: SoldierBonusTextFormat sits
    /// between 2 and 3. Declaration order has no effect, because each getter names its own key
    /// directly.
    /// </summary>
    public static string UpgradeUnitTextFormat1
    {
        get
        {
            return Lan("UpgradeUnitTextFormat1");
        }
    }
    public static string UpgradeUnitTextFormat2
    {
        get
        {
            return Lan("UpgradeUnitTextFormat2");
        }
    }
    public static string SoldierBonusTextFormat
    {
        get
        {
            return Lan("SoldierBonusTextFormat");
        }
    }
    public static string UpgradeUnitTextFormat3
    {
        get
        {
            return Lan("UpgradeUnitTextFormat3");
        }
    }
    /// <summary>
    /// The four *BroadcastFormat getters each request their own key. Nothing here chooses among
    /// them, so picking which broadcast text to use is left to the caller.
    /// </summary>
    public static string TechBroadcastFormat
    {
        get
        {
            return Lan("TechBroadcastFormat");
        }
    }
    public static string GoldBroadcastFormat
    {
        get
        {
            return Lan("GoldBroadcastFormat");
        }
    }
    public static string SpecialBroadcastFormat
    {
        get
        {
            return Lan("SpecialBroadcastFormat");
        }
    }
    public static string AdvanceCardBroadcastFormat
    {
        get
        {
            return Lan("AdvanceCardBroadcastFormat");
        }
    }
    public static string ResDecTextFormat
    {
        get
        {
            return Lan("ResDecTextFormat");
        }
    }
    public static string BonusTextFormat
    {
        get
        {
            return Lan("BonusTextFormat");
        }
    }
    public static string FinishDescFormat
    {
        get
        {
            return Lan("FinishDescFormat");
        }
    }
    /// <summary>
    /// RetFormat and TextFormat are short, generic keys. Because every getter passes its literal as
    /// written, a new property given a literal already used here would request the same key as the
    /// existing one.
    /// </summary>
    public static string RetFormat
    {
        get
        {
            return Lan("RetFormat");
        }
    }
    public static string TextFormat
    {
        get
        {
            return Lan("TextFormat");
        }
    }
    public static string WarriorTextFormat1
    {
        get
        {
            return Lan("WarriorTextFormat1");
        }
    }
    public static string WarriorTextFormat2
    {
        get
        {
            return Lan("WarriorTextFormat2");
        }
    }
    /// <summary>
    /// Wuli is read like every other entry. Zhili, declared much further down, uses its own
    /// literal, and the two getters share no code.
    /// </summary>
    public static string Wuli
    {
        get
        {
            return Lan("Wuli");
        }
    }
    public static string SystemError
    {
        get
        {
            return Lan("SystemError");
        }
    }
    /// <summary>
    /// The SystemName keys are declared in string-sort order (1, 10 to 13, then 2 to 9). This order
    /// has no bearing on which key each getter passes to Lan.
    /// </summary>
    public static string SystemName1
    {
        get
        {
            return Lan("SystemName1");
        }
    }
    /// <summary>
    /// Every SystemName key is spelled out in full, so this class cannot fetch a system name by
    /// number. A caller holding a number must map it to one of these properties itself.
    /// </summary>
    public static string SystemName10
    {
        get
        {
            return Lan("SystemName10");
        }
    }
    public static string SystemName11
    {
        get
        {
            return Lan("SystemName11");
        }
    }
    public static string SystemName12
    {
        get
        {
            return Lan("SystemName12");
        }
    }
    public static string SystemName13
    {
        get
        {
            return Lan("SystemName13");
        }
    }
    public static string SystemName2
    {
        get
        {
            return Lan("SystemName2");
        }
    }
    public static string SystemName3
    {
        get
        {
            return Lan("SystemName3");
        }
    }
    public static string SystemName4
    {
        get
        {
            return Lan("SystemName4");
        }
    }
    public static string SystemName5
    {
        get
        {
            return Lan("SystemName5");
        }
    }
    public static string SystemName6
    {
        get
        {
            return Lan("SystemName6");
        }
    }
    public static string SystemName7
    {
        get
        {
            return Lan("SystemName7");
        }
    }
    public static string SystemName8
    {
        get
        {
            return Lan("SystemName8");
        }
    }
    public static string SystemName9
    {
        get
        {
            return Lan("SystemName9");
        }
    }
    public static string Tech
    {
        get
        {
            return Lan("Tech");
        }
    }
    public static string TechLevelIsTop
    {
        get
        {
            return Lan("TechLevelIsTop");
        }
    }
    /// <summary>
    /// TechPower and TechPowerNotEnough are independent keys. The second getter does not read the
    /// first or add anything to it.
    /// </summary>
    public static string TechPower
    {
        get
        {
            return Lan("TechPower");
        }
    }
    public static string TechPowerNotEnough
    {
        get
        {
            return Lan("TechPowerNotEnough");
        }
    }
    public static string TheCardHasBeenToTop
    {
        get
        {
            return Lan("TheCardHasBeenToTop");
        }
    }
    /// <summary>
    /// TimeDesDay and TimeDesDays are two distinct keys, and no count is passed to Lan. The caller
    /// decides which form to read; these getters do no singular or plural selection.
    /// </summary>
    public static string TimeDesDay
    {
        get
        {
            return Lan("TimeDesDay");
        }
    }
    public static string TimeDesDays
    {
        get
        {
            return Lan("TimeDesDays");
        }
    }
    public static string TimeDesHour
    {
        get
        {
            return Lan("TimeDesHour");
        }
    }
    /// <summary>
    /// The literal is spelled exactly like the property name, TimeDesMinite. A search for either
    /// one finds both the declaration and the key.
    /// </summary>
    public static string TimeDesMinite
    {
        get
        {
            return Lan("TimeDesMinite");
        }
    }
    public static string TimeDesSecond
    {
        get
        {
            return Lan("TimeDesSecond");
        }
    }
    public static string ToBattle
    {
        get
        {
            return Lan("ToBattle");
        }
    }
    public static string ToFind
    {
        get
        {
            return Lan("ToFind");
        }
    }
    /// <summary>
    /// TroopRoleLimit1 to TroopRoleLimit4 are four separate keys with no shared logic. A caller
    /// choosing one by number has to branch to the matching property.
    /// </summary>
    public static string TroopRoleLimit1
    {
        get
        {
            return Lan("TroopRoleLimit1");
        }
    }
    public static string TroopRoleLimit2
    {
        get
        {
            return Lan("TroopRoleLimit2");
        }
    }
    public static string TroopRoleLimit3
    {
        get
        {
            return Lan("TroopRoleLimit3");
        }
    }
    public static string TroopRoleLimit4
    {
        get
        {
            return Lan("TroopRoleLimit4");
        }
    }
    public static string UpdateTo
    {
        get
        {
            return Lan("UpdateTo");
        }
    }
    /// <summary>
    /// The Uab keys form two pairs: UpdatingUabList/UpdateUabListFailed and
    /// UpdatingUab/UpdateUabFailed. Each getter asks only for its own key.
    /// </summary>
    public static string UpdateUabFailed
    {
        get
        {
            return Lan("UpdateUabFailed");
        }
    }
    public static string UpdateUabListFailed
    {
        get
        {
            return Lan("UpdateUabListFailed");
        }
    }
    public static string UpdatingUab
    {
        get
        {
            return Lan("UpdatingUab");
        }
    }
    public static string UpdatingUabList
    {
        get
        {
            return Lan("UpdatingUabList");
        }
    }
    public static string UpgradeIsComplete
    {
        get
        {
            return Lan("UpgradeIsComplete");
        }
    }
    /// <summary>
    /// The sixteen UpgradeLimitDesc keys (0 through 15) are again declared in string-sort order, so
    /// 10 to 15 come before 2. Lookup depends only on the literal in each getter.
    /// </summary>
    public static string UpgradeLimitDesc0
    {
        get
        {
            return Lan("UpgradeLimitDesc0");
        }
    }
    public static string UpgradeLimitDesc1
    {
        get
        {
            return Lan("UpgradeLimitDesc1");
        }
    }
    public static string UpgradeLimitDesc10
    {
        get
        {
            return Lan("UpgradeLimitDesc10");
        }
    }
    public static string UpgradeLimitDesc11
    {
        get
        {
            return Lan("UpgradeLimitDesc11");
        }
    }
    public static string UpgradeLimitDesc12
    {
        get
        {
            return Lan("UpgradeLimitDesc12");
        }
    }
    public static string UpgradeLimitDesc13
    {
        get
        {
            return Lan("UpgradeLimitDesc13");
        }
    }
    public static string UpgradeLimitDesc14
    {
        get
        {
            return Lan("UpgradeLimitDesc14");
        }
    }
    public static string UpgradeLimitDesc15
    {
        get
        {
            return Lan("UpgradeLimitDesc15");
        }
    }
    public static string UpgradeLimitDesc2
    {
        get
        {
            return Lan("UpgradeLimitDesc2");
        }
    }
    public static string UpgradeLimitDesc3
    {
        get
        {
            return Lan("UpgradeLimitDesc3");
        }
    }
    public static string UpgradeLimitDesc4
    {
        get
        {
            return Lan("UpgradeLimitDesc4");
        }
    }
    public static string UpgradeLimitDesc5
    {
        get
        {
            return Lan("UpgradeLimitDesc5");
        }
    }
    public static string UpgradeLimitDesc6
    {
        get
        {
            return Lan("UpgradeLimitDesc6");
        }
    }
    public static string UpgradeLimitDesc7
    {
        get
        {
            return Lan("UpgradeLimitDesc7");
        }
    }
    public static string UpgradeLimitDesc8
    {
        get
        {
            return Lan("UpgradeLimitDesc8");
        }
    }
    public static string UpgradeLimitDesc9
    {
        get
        {
            return Lan("UpgradeLimitDesc9");
        }
    }
    public static string UsedAlready
    {
        get
        {
            return Lan("UsedAlready");
        }
    }
    public static string VerificationCodeError
    {
        get
        {
            return Lan("VerificationCodeError");
        }
    }
    /// <summary>
    /// Throughout this class the key literal repeats the property name character for character.
    /// Searching for one of them finds both the property and the key it requests.
    /// </summary>
    public static string VesionError
    {
        get
        {
            return Lan("VesionError");
        }
    }
    public static string WarriorCard
    {
        get
        {
            return Lan("WarriorCard");
        }
    }
    public static string WhatAPity
    {
        get
        {
            return Lan("WhatAPity");
        }
    }
    public static string AssetAddTitleError
    {
        get
        {
            return Lan("AssetAddTitleError");
        }
    }
    /// <summary>
    /// Four roles (Forward, Counsellor, Assistant, Maid) each have three keys: an Open form, a
    /// Format form and a bare form. The getters are independent, so adding another role means
    /// adding all three properties with their own literals.
    /// </summary>
    public static string GetFolloerDescTextForwardOpen
    {
        get
        {
            return Lan("GetFolloerDescTextForwardOpen");
        }
    }
    public static string GetFolloerDescTextForwardFormat
    {
        get
        {
            return Lan("GetFolloerDescTextForwardFormat");
        }
    }
    public static string GetFolloerDescTextForward
    {
        get
        {
            return Lan("GetFolloerDescTextForward");
        }
    }
    public static string GetFolloerDescTextCounsellorOpen
    {
        get
        {
            return Lan("GetFolloerDescTextCounsellorOpen");
        }
    }
    public static string GetFolloerDescTextCounsellorFormat
    {
        get
        {
            return Lan("GetFolloerDescTextCounsellorFormat");
        }
    }
    public static string GetFolloerDescTextCounsellor
    {
        get
        {
            return Lan("GetFolloerDescTextCounsellor");
        }
    }
    public static string GetFolloerDescTextAssistantOpen
    {
        get
        {
            return Lan("GetFolloerDescTextAssistantOpen");
        }
    }
    public static string GetFolloerDescTextAssistantFormat
    {
        get
        {
            return Lan("GetFolloerDescTextAssistantFormat");
        }
    }
    public static string GetFolloerDescTextAssistant
    {
        get
        {
            return Lan("GetFolloerDescTextAssistant");
        }
    }
    public static string GetFolloerDescTextMaidOpen
    {
        get
        {
            return Lan("GetFolloerDescTextMaidOpen");
        }
    }
    public static string GetFolloerDescTextMaidFormat
    {
        get
        {
            return Lan("GetFolloerDescTextMaidFormat");
        }
    }
    public static string GetFolloerDescTextMaid
    {
        get
        {
            return Lan("GetFolloerDescTextMaid");
        }
    }
    /// <summary>
    /// GetCoopDescFormat sits apart from the follower keys. It requests a single key of its own and
    /// shares no code with them.
    /// </summary>
    public static string GetCoopDescFormat
    {
        get
        {
            return Lan("GetCoopDescFormat");
        }
    }
    public static string WhetherToContinueTheLastFight
    {
        get
        {
            return Lan("WhetherToContinueTheLastFight");
        }
    }
    /// <summary>
    /// ChatType1 and ChatType2 are two fixed keys. No channel value is passed to Lan, so the caller
    /// picks the property.
    /// </summary>
    public static string ChatType1
    {
        get
        {
            return Lan("ChatType1");
        }
    }
    public static string ChatType2
    {
        get
        {
            return Lan("ChatType2");
        }
    }
    public static string GeneralName
    {
        get
        {
            return Lan("GeneralName");
        }
    }
    /// <summary>
    /// The three CharacterNameError keys are requested separately. Nothing here tests a name or
    /// chooses which error applies.
    /// </summary>
    public static string CharacterNameError1
    {
        get
        {
            return Lan("CharacterNameError1");
        }
    }
    public static string CharacterNameError2
    {
        get
        {
            return Lan("CharacterNameError2");
        }
    }
    public static string CharacterNameError3
    {
        get
        {
            return Lan("CharacterNameError3");
        }
    }

    /// <summary>
    /// AskCleanTechPower and AskCleanTechPowerCardSoul are separate literals. The longer one does
    /// not build on the shorter one's text.
    /// </summary>
    public static string AskCleanTechPower
    {
        get
        {
            return Lan("AskCleanTechPower");
        }
    }
    public static string AskCleanTechPowerCardSoul
    {
        get
        {
            return Lan("AskCleanTechPowerCardSoul");
        }
    }

    public static string NoChatTarget 
    {
        get
        {
            return Lan("NoChatTarget");
        }
    }
    /// <summary>
    /// ChatMsgFrom and ChatMsgTo are independent keys. Neither getter receives a sender or
    /// recipient; only the fixed key is passed.
    /// </summary>
    public static string ChatMsgFrom
    {
        get
        {
            return Lan("ChatMsgFrom");
        }
    }
    public static string ChatMsgTo
    {
        get
        {
            return Lan("ChatMsgTo");
        }
    }
    public static string NoOnlineFriend
    {
        get
        {
            return Lan("NoOnlineFriend");
        }
    }
    public static string GroupChatMsg
    {
        get
        {
            return Lan("GroupChatMsg");
        }
    }
    public static string SendFriendReq
    {
        get
        {
            return Lan("SendFriendReq");
        }
    }
    /// <summary>
    /// Four stones (Dragon, Tiger, Rosefinch, Redtortoise) each get a DescFormat key here. They get
    /// an UpgradeDescFormat key further down and a plain name key near GodValue, so adding a stone
    /// means three new properties.
    /// </summary>
    public static string GetDragonStoneDescFormat
    {
        get
        {
            return Lan("GetDragonStoneDescFormat");
        }
    }
    public static string GetTigerStoneDescFormat
    {
        get
        {
            return Lan("GetTigerStoneDescFormat");
        }
    }
    public static string GetRosefinchStoneDescFormat
    {
        get
        {
            return Lan("GetRosefinchStoneDescFormat");
        }
    }
    public static string GetRedtortoiseStoneDescFormat
    {
        get
        {
            return Lan("GetRedtortoiseStoneDescFormat");
        }
    }
    /// <summary>
    /// StoneLevel and StoneStar request fixed keys. No level or star count is passed, and no value
    /// is combined with the text in this getter.
    /// </summary>
    public static string StoneLevel
    {
        get
        {
            return Lan("StoneLevel");
        }
    }
    public static string StoneStar
    {
        get
        {
            return Lan("StoneStar");
        }
    }
    /// <summary>
    /// FriendFullMy and FriendFullTarget are two keys. The caller picks which side's limit message
    /// to read.
    /// </summary>
    public static string FriendFullMy
    {
        get
        {
            return Lan("FriendFullMy");
        }
    }
    public static string FriendFullTarget
    {
        get
        {
            return Lan("FriendFullTarget");
        }
    }
    /// <summary>
    /// The Arena getters run through several keys. Each one requests its own literal with no shared
    /// prefix handling, so "Arena" is simply part of each key string.
    /// </summary>
    public static string ArenaBattleCountLab
    {
        get
        {
            return Lan("ArenaBattleCountLab");
        }
    }
    public static string ArenaCountDown
    {
        get
        {
            return Lan("ArenaCountDown");
        }
    }
    /// <summary>
    /// ArenaCantBuyChance and ArenaCantBuyMaxChance are distinct literals. Neither getter checks
    /// counts; it only returns the text Lan gives for its key.
    /// </summary>
    public static string ArenaCantBuyChance
    {
        get
        {
            return Lan("ArenaCantBuyChance");
        }
    }
    public static string ArenaCantBuyMaxChance
    {
        get
        {
            return Lan("ArenaCantBuyMaxChance");
        }
    }
    public static string ArenaCantGetGift
    {
        get
        {
            return Lan("ArenaCantGetGift");
        }
    }
    public static string ArenaStreakWin
    {
        get
        {
            return Lan("ArenaStreakWin");
        }
    }
    public static string ArenaTotalWin
    {
        get
        {
            return Lan("ArenaTotalWin");
        }
    }
    public static string ArenaBattleLevelUp
    {
        get
        {
            return Lan("ArenaBattleLevelUp");
        }
    }
    public static string ArenaTotalLevelUp
    {
        get
        {
            return Lan("ArenaTotalLevelUp");
        }
    }
    /// <summary>
    /// PlayerCenter, Logout and Forum are single-word keys. They follow the same pattern as the
    /// rest, and each passes only its literal.
    /// </summary>
    public static string PlayerCenter
    {
        get
        {
            return Lan("PlayerCenter");
        }
    }
    public static string Logout
    {
        get
        {
            return Lan("Logout");
        }
    }
    public static string Forum
    {
        get
        {
            return Lan("Forum");
        }
    }
    /// <summary>
    /// ArenaInRank and ArenaNotInRank are separate keys. The choice between them depends on state
    /// held outside these getters.
    /// </summary>
    public static string ArenaInRank
    {
        get
        {
            return Lan("ArenaInRank");
        }
    }
    public static string ArenaNotInRank
    {
        get
        {
            return Lan("ArenaNotInRank");
        }
    }
    public static string ArenaExitNotice
    {
        get
        {
            return Lan("ArenaExitNotice");
        }
    }
    /// <summary>
    /// FourStone is its own key. It does not combine the four individual stone name properties
    /// declared later.
    /// </summary>
    public static string FourStone
    {
        get
        {
            return Lan("FourStone");
        }
    }
    /// <summary>
    /// These are the upgrade counterparts of the stone DescFormat keys above. The literals differ
    /// by the word Upgrade, so each getter asks for a distinct key.
    /// </summary>
    public static string GetDragonStoneUpgradeDescFormat
    {
        get
        {
            return Lan("GetDragonStoneUpgradeDescFormat");
        }
    }
    public static string GetTigerStoneUpgradeDescFormat
    {
        get
        {
            return Lan("GetTigerStoneUpgradeDescFormat");
        }
    }
    public static string GetRosefinchStoneUpgradeDescFormat
    {
        get
        {
            return Lan("GetRosefinchStoneUpgradeDescFormat");
        }
    }
    public static string GetRedtortoiseStoneUpgradeDescFormat
    {
        get
        {
            return Lan("GetRedtortoiseStoneUpgradeDescFormat");
        }
    }
    public static string Zhili
    {
        get
        {
            return Lan("Zhili");
        }
    }
    /// <summary>
    /// NetGood, NetBad and NetNormal are declared in that order. No ranking is implied, because
    /// each getter returns only its own key's text.
    /// </summary>
    public static string NetGood
    {
        get
        {
            return Lan("NetGood");
        }
    }
    public static string NetBad
    {
        get
        {
            return Lan("NetBad");
        }
    }
    public static string NetNormal
    {
        get
        {
            return Lan("NetNormal");
        }
    }
    /// <summary>
    /// ConfirmExit, ConfirmExitYes and ConfirmExitNo are three independent keys. A dialog that uses
    /// them must read each property separately.
    /// </summary>
    public static string ConfirmExit
    {
        get
        {
            return Lan("ConfirmExit");
        }
    }
    public static string ConfirmExitYes
    {
        get
        {
            return Lan("ConfirmExitYes");
        }
    }
    public static string ConfirmExitNo
    {
        get
        {
            return Lan("ConfirmExitNo");
        }
    }
    public static string InvalidName
    {
        get
        {
            return Lan("InvalidName");
        }
    }
    /// <summary>
    /// SmritiReelDesc has no underscore after Smriti, while the following Smriti_ keys do. The
    /// underscore is part of each literal, so the two spellings are different key strings.
    /// </summary>
    public static string SmritiReelDesc
    {
        get
        {
            return Lan("SmritiReelDesc");
        }
    }
    public static string Smriti_UseReelAsk
    {
        get
        {
            return Lan("Smriti_UseReelAsk");
        }
    }

    public static string Smriti_UseDiamondAsk
    {
        get
        {
            return Lan("Smriti_UseDiamondAsk");
        }
    }
    public static string Smriti_SmritiReelNotEnough
    {
        get
        {
            return Lan("Smriti_SmritiReelNotEnough");
        }
    }
    public static string Smriti_DiamondNotEnough
    {
        get
        {
            return Lan("Smriti_DiamondNotEnough");
        }
    }
    /// <summary>
    /// Each Chat_ getter passes its full literal including the Chat_ prefix. The prefix is not
    /// added at run time, so a new chat key must include it in the literal.
    /// </summary>
    public static string Chat_ChannelNumLimit
    {
        get
        {
            return Lan("Chat_ChannelNumLimit");
        }
    }
    public static string Chat_EmptyInput
    {
        get
        {
            return Lan("Chat_EmptyInput");
        }
    }
    public static string Chat_DisableWorld
    {
        get
        {
            return Lan("Chat_DisableWorld");
        }
    }
    /// <summary>
    /// Chat_CD is a fixed key. No remaining time is passed to Lan, so the caller supplies any
    /// number itself.
    /// </summary>
    public static string Chat_CD
    {
        get
        {
            return Lan("Chat_CD");
        }
    }
    public static string Chat_FriendOffline
    {
        get
        {
            return Lan("Chat_FriendOffline");
        }
    }
    public static string Chat_WordNumLimit
    {
        get
        {
            return Lan("Chat_WordNumLimit");
        }
    }
    public static string Chat_Banned
    {
        get
        {
            return Lan("Chat_Banned");
        }
    }
    public static string Chat_WorldUsedOut
    {
        get
        {
            return Lan("Chat_WorldUsedOut");
        }
    }
    public static string Chat_NotFriend
    {
        get
        {
            return Lan("Chat_NotFriend");
        }
    }
    public static string Chat_ChannelWorld
    {
        get
        {
            return Lan("Chat_ChannelWorld");
        }
    }
    public static string Chat_WrongData
    {
        get
        {
            return Lan("Chat_WrongData");
        }
    }
    /// <summary>
    /// The Fatigue getters (DeductedAlready, Gain, Buy, Out) are independent keys, with
    /// YellowBattleOver declared among them. Grouping has no effect on lookup.
    /// </summary>
    public static string FatigueDeductedAlready
    {
        get
        {
            return Lan("FatigueDeductedAlready");
        }
    }
    public static string FatigueGain
    {
        get
        {
            return Lan("FatigueGain");
        }
    }
    public static string YellowBattleOver
    {
        get
        {
            return Lan("YellowBattleOver");
        }
    }
    public static string FatigueBuy
    {
        get
        {
            return Lan("FatigueBuy");
        }
    }
    public static string FatigueOut
    {
        get
        {
            return Lan("FatigueOut");
        }
    }

    public static string Smriti_SelectInCardError
    {
        get
        {
            return Lan("Smriti_SelectInCardError");
        }
    }
    public static string Smriti_SelectOutCardError
    {
        get
        {
            return Lan("Smriti_SelectOutCardError");
        }
    }
    /// <summary>
    /// EnterSingleMode and EnterFiveMode request separate keys. No mode value is passed, so the
    /// caller reads the property matching the chosen mode.
    /// </summary>
    public static string EnterSingleMode
    {
        get
        {
            return Lan("EnterSingleMode");
        }
    }
    public static string EnterFiveMode
    {
        get
        {
            return Lan("EnterFiveMode");
        }
    }
    /// <summary>
    /// ShowReward_Down and ShowReward_Center differ only in suffix. Each getter passes its whole
    /// literal.
    /// </summary>
    public static string ShowReward_Down
    {
        get
        {
            return Lan("ShowReward_Down");
        }
    }
    
    public static string ShowReward_Center
    {
        get
        {
            return Lan("ShowReward_Center");
        }
    }
    public static string TicketNotEnough
    {
        get
        {
            return Lan("TicketNotEnough");
        }
    }
    public static string LotteryStoneCountNotEnough
    {
        get
        {
            return Lan("LotteryStoneCountNotEnough");
        }
    }
    /// <summary>
    /// UseMoneyToLottery, UseMoreMoneyToLottery and NoMoneyToLottery are three literals. None is
    /// derived from another, and no amount is passed to Lan.
    /// </summary>
    public static string UseMoneyToLottery
    {
        get
        {
            return Lan("UseMoneyToLottery");
        }
    }
    public static string UseMoreMoneyToLottery
    {
        get
        {
            return Lan("UseMoreMoneyToLottery");
        }
    }

    public static string NoMoneyToLottery
    {
        get
        {
            return Lan("NoMoneyToLottery");
        }
    }
   
    public static string GodValue
    {
        get
        {
            return Lan("GodValue");
        }
    }
    /// <summary>
    /// These are the plain stone names, one key per stone. They mirror the four stones used in the
    /// DescFormat and UpgradeDescFormat keys above.
    /// </summary>
    public static string DragonStone
    {
        get
        {
            return Lan("DragonStone");
        }
    }
    public static string TigerStone
    {
        get
        {
            return Lan("TigerStone");
        }
    }
    public static string RosefinchStone
    {
        get
        {
            return Lan("RosefinchStone");
        }
    }
    public static string RedtortoiseStone
    {
        get
        {
            return Lan("RedtortoiseStone");
        }
    }
    public static string SmritiConsume
    {
        get
        {
            return Lan("SmritiConsume");
        }
    }
    /// <summary>
    /// Chat_ServerBusy is declared apart from the other Chat_ keys. It still requests its own
    /// literal in the same way.
    /// </summary>
    public static string Chat_ServerBusy
    {
        get
        {
            return Lan("Chat_ServerBusy");
        }
    }
    //参谋部
    public static string TechPowerCardSoul
    {
        // TechPowerCardSoul begins the group under the preceding heading comment. That heading
        // does not affect lookup; the getter passes only its literal.
        get
        {
            return Lan("TechPowerCardSoul");
        }
    }
    public static string TechPowerMoney
    {
        get
        {
            return Lan("TechPowerMoney");
        }
    }
    /// <summary>
    /// UpGradeWithBlank and UpGradeRequirement spell UpGrade with a capital G, unlike
    /// UpgradeIsComplete earlier. The two spellings are different literals.
    /// </summary>
    public static string UpGradeWithBlank
    {
        get
        {
            return Lan("UpGradeWithBlank");
        }
    }
    public static string UpGradeRequirement
    {
        get
        {
            return Lan("UpGradeRequirement");
        }
    }
    public static string CurrentOwn
    {
        get
        {
            return Lan("CurrentOwn");
        }
    }
    public static string ArmyAbility
    {
        get
        {
            return Lan("ArmyAbility");
        }
    }
    public static string DescriptionOfArch
    {
        get
        {
            return Lan("DescriptionOfArch");
        }
    }
    public static string DescriptionOfSpear
    {
        get
        {
            return Lan("DescriptionOfSpear");
        }
    }
    public static string ForcesSpear
    {
        get
        {
            return Lan("ForcesSpear");
        }
    }
    public static string DamageTypeSpearPromote
    {
        get
        {
            return Lan("DamageTypeSpearPromote");
        }
    }
    public static string SpecialAbility
    {
        get
        {
            return Lan("SpecialAbility");
        }
    }
    public static string ArmyUpGrade
    {
        get
        {
            return Lan("ArmyUpGrade");
        }
    }
    public static string TechUpGrade
    {
        get
        {
            return Lan("TechUpGrade");
        }
    }
    public static string TechEffect
    {
        get
        {
            return Lan("TechEffect");
        }
    }
    public static string TechDescription
    {
        get
        {
            return Lan("TechDescription");
        }
    }
    public static string ForcesCorselet
    {
        get
        {
            return Lan("ForcesCorselet");
        }
    }
    public static string EnoughToUpGrade
    {
        get
        {
            return Lan("EnoughToUpGrade");
        }
    }
    /// <summary>
    /// AttackEnhance and AttackEnhanceToSpear are separate keys. The longer getter does not reuse
    /// the shorter one's text.
    /// </summary>
    public static string AttackEnhance
    {
        get
        {
            return Lan("AttackEnhance");
        }
    }
    public static string AttackRangeEnhance
    {
        get
        {
            return Lan("AttackRangeEnhance");
        }
    }
    public static string TechEnter
    {
        get
        {
            return Lan("TechEnter");
        }
    }
    public static string TechPercent
    {
        get
        {
            return Lan("TechPercent");
        }
    }
    public static string AttackRangeOfArch
    {
        get
        {
            return Lan("AttackRangeOfArch");
        }
    }
    public static string AttackEnhanceToSpear
    {
        get
        {
            return Lan("AttackEnhanceToSpear");
        }
    }
    public static string ArchWithBlank
    {
        get
        {
            return Lan("ArchWithBlank");
        }
    }
    //setting
    public static string High
    {
        // High, Low and Middle are declared with Reboot between them. They are separate keys whose
        // position implies no order.
        get
        {
            return Lan("High");
        }
    }
    public static string Reboot
    {
        get
        {
            return Lan("Reboot");
        }
    }
    public static string Low
    {
        get
        {
            return Lan("Low");
        }
    }
    public static string Middle
    {
        get
        {
            return Lan("Middle");
        }
    }

    public static string Open
    {
        get
        {
            return Lan("Open");
        }
    }
    /// <summary>
    /// The literal is GameEffects, matching the property name rather than the wording in the
    /// trailing comment.
    /// </summary>
    public static string GameEffects//Sound Effect
    {
        get
        {
            return Lan("GameEffects");
        }
    }
    public static string GameMusic
    {
        get
        {
            return Lan("GameMusic");
        }
    }
    public static string ContactService
    {
        get
        {
            return Lan("ContactService");
        }
    }
    public static string ContactInformation
    {
        get
        {
            return Lan("ContactInformation");
        }
    }
    public static string Setting
    {
        get
        {
            return Lan("Setting");
        }
    }
    /// <summary>
    /// OK is a bare key, distinct from UI_MessageBox_Confirm_Ok and UI_CHAR_CREATE_Ok further down.
    /// Each getter requests only its own literal.
    /// </summary>
    public static string OK
    {
        get
        {
            return Lan("OK");
        }
    }
    public static string Again
    {
        get
        {
            return Lan("Again");
        }
    }
    //人物信息
    public static string CharInfContent1
    {
        // Each CharInfContent getter hard-codes its number in the literal. Nothing here loops over
        // or indexes the group.
        get
        {
           return Lan("CharInfContent1");
        }
    }
    public static string CharInfContent2
    {
        get
        {
            return Lan("CharInfContent2");
        }
    }
    public static string CharInfContent3
    {
        get
        {
            return Lan("CharInfContent3");
        }
    }
    public static string CharInfContent4
    {
        get
        {
            return Lan("CharInfContent4");
        }
    }
    public static string CharInfContent5
    {
        get
        {
           return Lan("CharInfContent5");
        }
    }
    public static string CharInfContent6
    {
        get
        {
            return Lan("CharInfContent6");
        }
    }
    public static string CharInfContent8
    {
        get
        {
            return Lan("CharInfContent8");
        }
    }
    public static string CharInfContent9
    {
        get
        {
            return Lan("CharInfContent9");
        }
    }
    public static string CharInfContent10
    {
        get
        {
            return Lan("CharInfContent10");
        }
    }
    public static string CharInfContent11
    {
        get
        {
            return Lan("CharInfContent11");
        }
    }
    public static string CharInfContent12
    {
        get
        {
            return Lan("CharInfContent12");
        }
    }
    public static string CharInfContent13
    {
        get
        {
            return Lan("CharInfContent13");
        }
    }
    public static string CharInfContent14
    {
        get
        {
            return Lan("CharInfContent14");
        }
    }
    public static string CharInfContent15
    {
        get
        {
            return Lan("CharInfContent15");
        }
    }
    public static string CharInfContent16
    {
        get
        {
            return Lan("CharInfContent16");
        }
    }
    public static string CharInfContent17
    {
        get
        {
            return Lan("CharInfContent17");
        }
    }
    public static string CharInfContent18
    {
        get
        {
            return Lan("CharInfContent18");
        }
    }
    public static string CharInfContent19
    {
        get
        {
            return Lan("CharInfContent19");
        }
    }
    public static string CharInfContent20
    {
        get
        {
            return Lan("CharInfContent20");
        }
    }
    public static string CharInfContent21
    {
        get
        {
            return Lan("CharInfContent21");
        }
    }
    public static string CharInfContent22
    {
        get
        {
            return Lan("CharInfContent22");
        }
    }
    public static string CharInfContent23
    {
        get
        {
            return Lan("CharInfContent23");
        }
    }
    public static string CharInfContent24
    {
        get
        {
            return Lan("CharInfContent24");
        }
    }
    public static string CharInfContent25
    {
        get
        {
            return Lan("CharInfContent25");
        }
    }
    public static string CharInfContent26
    {
        get
        {
            return Lan("CharInfContent26");
        }
    }
    /// <summary>
    /// ChallengeDenied is declared among the CharInfContent properties but has an unrelated key.
    /// Its position carries no meaning for lookup.
    /// </summary>
    public static string ChallengeDenied
    {
        get
        {
            return Lan("ChallengeDenied");
        }
    }
    //退兔面板
    public static string TuiTuContent1
    {
        // TuiTuContent1 and TuiTuContent2 are two fixed keys under the preceding heading. The
        // heading comment has no effect on the literals.
        get
        {
            return Lan("TuiTuContent1");
        }
    }
    public static string TuiTuContent2
    {
        get
        {
            return Lan("TuiTuContent2");
        }
    }
    //UI_BUZHEN
    public static string UI_BUZHEN_TargetZhanli
    {
        // From here, keys carry a UI_<panel>_ prefix matching the heading comment above each
        // group. The prefix is written into each literal, not added by the getter.
        get
        {
            return Lan("UI_BUZHEN_TargetZhanli");
        }
    }
    public static string UI_BUZHEN_MyZhanli
    {
        get
        {
            return Lan("UI_BUZHEN_MyZhanli");
        }
    }
    public static string UI_BUZHEN_BTN_budui
    {
        get
        {
            return Lan("UI_BUZHEN_BTN_budui");
        }
    }
    public static string UI_BUZHEN_BTN_begin
    {
        get
        {
            return Lan("UI_BUZHEN_BTN_begin");
        }
    }
    /// <summary>
    /// The four Zhanfa keys (0 to 3) are separate literals. A caller selecting one by number must
    /// map it to the matching property.
    /// </summary>
    public static string UI_BUZHEN_BTN_Zhanfa0
    {
        get
        {
            return Lan("UI_BUZHEN_BTN_Zhanfa0");
        }
    }
    public static string UI_BUZHEN_BTN_Zhanfa1
    {
        get
        {
            return Lan("UI_BUZHEN_BTN_Zhanfa1");
        }
    }
    public static string UI_BUZHEN_BTN_Zhanfa2
    {
        get
        {
            return Lan("UI_BUZHEN_BTN_Zhanfa2");
        }
    }
    public static string UI_BUZHEN_BTN_Zhanfa3
    {
        get
        {
            return Lan("UI_BUZHEN_BTN_Zhanfa3");
        }
    }
    public static string UI_BUZHEN_BTN_Confirm
    {
        get
        {
            return Lan("UI_BUZHEN_BTN_Confirm");
        }
    }
    /// <summary>
    /// UI_BUZHEN_BTN_AddFriend differs in prefix and letter case from UI_FRIEND_BTN_addfriend. They
    /// are different literals, and each getter asks only for its own.
    /// </summary>
    public static string UI_BUZHEN_BTN_AddFriend
    {
        get
        {
            return Lan("UI_BUZHEN_BTN_AddFriend");
        }
    }  
    public static string UI_BUZHEN_AddFriendValue
    {
        get
        {
            return Lan("UI_BUZHEN_AddFriendValue");
        }
    }
    public static string UI_BUZHEN_FriendSkill
    {
        get
        {
            return Lan("UI_BUZHEN_FriendSkill");
        }
    }
    public static string UI_BUZHEN_SelectFrend
    {
        get
        {
            return Lan("UI_BUZHEN_SelectFrend");
        }
    }
    //UI_CHAR_CREATE
    public static string UI_CHAR_CREATE_Re_select
    {
        // The character-creation panel's two getters each pass their full literal, prefix
        // included.
        get
        {
            return Lan("UI_CHAR_CREATE_Re_select");
        }
    }
    public static string UI_CHAR_CREATE_Ok
    {
        get
        {
            return Lan("UI_CHAR_CREATE_Ok");
        }
    }
    //UI_FRIEND
    public static string UI_FRIEND_BTN_addfriend
    {
        // UI_FRIEND_BTN_addfriend and UI_FRIEND_BTN_REQ_addfriend, declared later, are distinct
        // literals. One does not build on the other.
        get
        {
            return Lan("UI_FRIEND_BTN_addfriend");
        }
    }
    public static string UI_FRIEND_BTN_Delfriend
    {
        get
        {
            return Lan("UI_FRIEND_BTN_Delfriend");
        }
    }
    public static string UI_FRIEND_BTN_present
    {
        get
        {
            return Lan("UI_FRIEND_BTN_present");
        }
    }
    public static string UI_FRIEND_BTN_requestfriend
    {
        get
        {
            return Lan("UI_FRIEND_BTN_requestfriend");
        }
    }
    public static string UI_FRIEND_BTN_view
    {
        get
        {
            return Lan("UI_FRIEND_BTN_view");
        }
    }
    
    /// <summary>
    /// UI_FRIEND_FriendCard and UI_FRIEND_MyFriendCard are separate keys. The choice between them
    /// is made outside this class.
    /// </summary>
    public static string UI_FRIEND_FriendCard
    {
        get
        {
            return Lan("UI_FRIEND_FriendCard");
        }
    }
    public static string UI_FRIEND_CanGiveValue
    {
        get
        {
            return Lan("UI_FRIEND_CanGiveValue");
        }
    }
    public static string UI_FRIEND_FriendValue
    {
        get
        {
            return Lan("UI_FRIEND_FriendValue");
        }
    }
    public static string UI_FRIEND_MyFriendCard
    {
        get
        {
            return Lan("UI_FRIEND_MyFriendCard");
        }
    }
    public static string UI_FRIEND_BTN_SelectFriendCard
    {
        get
        {
            return Lan("UI_FRIEND_BTN_SelectFriendCard");
        }
    }
    public static string UI_FRIEND_BTN_Add_OK
    {
        get
        {
            return Lan("UI_FRIEND_BTN_Add_OK");
        }
    }
    public static string UI_FRIEND_InputID
    {
        get
        {
            return Lan("UI_FRIEND_InputID");
        }
    }
    public static string UI_FRIEND_YouFriendID
    {
        get
        {
            return Lan("UI_FRIEND_YouFriendID");
        }
    }
    public static string UI_FRIEND_Select_Confirm
    {
        get
        {
            return Lan("UI_FRIEND_Select_Confirm");
        }
    }
    public static string UI_FRIEND_BTN_REQ_addfriend
    {
        get
        {
            return Lan("UI_FRIEND_BTN_REQ_addfriend");
        }
    }
    public static string UI_FRIEND_addfriendValue
    {
        get
        {
            return Lan("UI_FRIEND_addfriendValue");
        }
    }
    public static string UI_FRIEND_Select_friendCard
    {
        get
        {
            return Lan("UI_FRIEND_Select_friendCard");
        }
    }
    /// <summary>
    /// The literal is spelled exactly as the property name, so a search for the key finds both.
    /// </summary>
    public static string UI_FRIEND_FrinedReqList
    {
        get
        {
            return Lan("UI_FRIEND_FrinedReqList");
        }
    }
    //UI_HUODONG
    public static string UI_HUODONG_CardType
    {
        // Both activity-panel getters carry the UI_HUODONG_ prefix in their literals.
        get
        {
            return Lan("UI_HUODONG_CardType");
        }
    }
    public static string UI_HUODONG_Join
    {
        get
        {
            return Lan("UI_HUODONG_Join");
        }
    }
    //UI_MessageBox
    public static string UI_MessageBox_Cancel
    {
        // UI_MessageBox_Cancel and UI_MessageBox_Confirm_Ok are the message box's two keys.
        // Neither reuses OK or any other generic key declared earlier.
        get
        {
            return Lan("UI_MessageBox_Cancel");
        }
    }
    public static string UI_MessageBox_Confirm_Ok
    {
        get
        {
            return Lan("UI_MessageBox_Confirm_Ok");
        }
    }
    //UI_RES_PRODUCE
    public static string UI_RES_PRODUCE_Battle_Info
    {
        // Each UI_RES_PRODUCE_ getter requests its own literal. Declaration order within the group
        // has no effect on lookup.
        get
        {
            return Lan("UI_RES_PRODUCE_Battle_Info");
        }
    }
    public static string UI_RES_PRODUCE_Revenge
    {
        get
        {
            return Lan("UI_RES_PRODUCE_Revenge");
        }
    }
    public static string UI_RES_PRODUCE_Fail
    {
        get
        {
            return Lan("UI_RES_PRODUCE_Fail");
        }
    }
    public static string UI_RES_PRODUCE_Title_Revenge
    {
        get
        {
            return Lan("UI_RES_PRODUCE_Title_Revenge");
        }
    }
    public static string UI_RES_PRODUCE_Title_Manage
    {
        get
        {
            return Lan("UI_RES_PRODUCE_Title_Manage");
        }
    }
    public static string UI_RES_PRODUCE_UplevelInfo
    {
        get
        {
            return Lan("UI_RES_PRODUCE_UplevelInfo");
        }
    }
    public static string UI_RES_PRODUCE_Total_limit
    {
        get
        {
            return Lan("UI_RES_PRODUCE_Total_limit");
        }
    }
    public static string UI_RES_PRODUCE_Rate
    {
        get
        {
            return Lan("UI_RES_PRODUCE_Rate");
        }
    }
    public static string UI_RES_PRODUCE_Manage_Open
    {
        get
        {
            return Lan("UI_RES_PRODUCE_Manage_Open");
        }
    }
    public static string UI_RES_PRODUCE_Open_Des
    {
        get
        {
            return Lan("UI_RES_PRODUCE_Open_Des");
        }
    }
    /// <summary>
    /// UI_RES_PRODUCE_Open_Pay_Info passes no amount to Lan. Only the fixed key is sent.
    /// </summary>
    public static string UI_RES_PRODUCE_Open_Pay_Info
    {
        get
        {
            return Lan("UI_RES_PRODUCE_Open_Pay_Info");
        }
    }
    /// <summary>
    /// This is the last property in this part of the class. Adding a key means another get-only
    /// property that passes its own literal to Lan in the same way.
    /// </summary>
    public static string UI_RES_PRODUCE_Begin_Fight
    {
        get
        {
            return Lan("UI_RES_PRODUCE_Begin_Fight");
        }
    }
}
