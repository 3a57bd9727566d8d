public static partial class ConstString
{
    /// <summary>
    /// A read-only static property with no backing field. Reading ConstString.UI_ChatNotice01 runs
    /// the getter below. Every property in this file has that same one-line getter, so a change to
    /// how an entry gets its text has to be repeated in each getter.
    /// </summary>
    public static string UI_ChatNotice01
    {
        // The getter passes Lan the literal "UI_ChatNotice01", spelled exactly like the property.
        // Nothing is cached here, so each read calls Lan again and returns whatever Lan gives back
        // for that key at that moment.
        get { return Lan("UI_ChatNotice01"); }
    }

    /// <summary>
    /// The ChatNotice series runs from 01 to 13. Its entries differ only in the two-digit suffix,
    /// and that suffix appears in both the name and the key. The zero is part of the literal, so
    /// this entry passes "UI_ChatNotice02" and never "UI_ChatNotice2".
    /// </summary>
    public static string UI_ChatNotice02
    {
        get { return Lan("UI_ChatNotice02"); }
    }

    public static string UI_ChatNotice03
    {
        get { return Lan("UI_ChatNotice03"); }
    }

    public static string UI_ChatNotice04
    {
        get { return Lan("UI_ChatNotice04"); }
    }

    public static string UI_ChatNotice05
    {
        get { return Lan("UI_ChatNotice05"); }
    }

    public static string UI_ChatNotice06
    {
        get { return Lan("UI_ChatNotice06"); }
    }

    public static string UI_ChatNotice07
    {
        get { return Lan("UI_ChatNotice07"); }
    }

    public static string UI_ChatNotice08
    {
        get { return Lan("UI_ChatNotice08"); }
    }

    public static string UI_ChatNotice09
    {
        get { return Lan("UI_ChatNotice09"); }
    }

    public static string UI_ChatNotice10
    {
        // Past nine the suffix needs no padding: the tenth entry passes "UI_ChatNotice10". All
        // thirteen keys are the same length.
        get { return Lan("UI_ChatNotice10"); }
    }

    public static string UI_ChatNotice11
    {
        get { return Lan("UI_ChatNotice11"); }
    }

    public static string UI_ChatNotice12
    {
        get { return Lan("UI_ChatNotice12"); }
    }

    public static string UI_ChatNotice13
    {
        // This is the last ChatNotice entry. The file has no indexed or computed access to this
        // series, so a 14th entry needs its own property whose literal carries the suffix "14".
        get { return Lan("UI_ChatNotice13"); }
    }

    /// <summary>
    /// The TrainingText series is declared here from 01 to 20, and its 21st entry appears further
    /// down. Where a property sits in the class has no effect on the key it passes.
    /// </summary>
    public static string UI_TrainingText01
    {
        // Renaming the property with refactoring tools does not change a string literal. After
        // such a rename this getter would still pass "UI_TrainingText01" unless the string is
        // edited as well.
        get { return Lan("UI_TrainingText01"); }
    }

    public static string UI_TrainingText02
    {
        get { return Lan("UI_TrainingText02"); }
    }

    public static string UI_TrainingText03
    {
        get { return Lan("UI_TrainingText03"); }
    }

    public static string UI_TrainingText04
    {
        get { return Lan("UI_TrainingText04"); }
    }

    public static string UI_TrainingText05
    {
        get { return Lan("UI_TrainingText05"); }
    }

    public static string UI_TrainingText06
    {
        get { return Lan("UI_TrainingText06"); }
    }

    public static string UI_TrainingText07
    {
        get { return Lan("UI_TrainingText07"); }
    }

    public static string UI_TrainingText08
    {
        get { return Lan("UI_TrainingText08"); }
    }

    public static string UI_TrainingText09
    {
        get { return Lan("UI_TrainingText09"); }
    }

    public static string UI_TrainingText10
    {
        // The tenth entry passes "UI_TrainingText10". As with the other series, the key is fixed
        // when the code is compiled, and callers cannot pass a number to pick an entry.
        get { return Lan("UI_TrainingText10"); }
    }

    public static string UI_TrainingText11
    {
        get { return Lan("UI_TrainingText11"); }
    }

    public static string UI_TrainingText12
    {
        get { return Lan("UI_TrainingText12"); }
    }

    public static string UI_TrainingText13
    {
        get { return Lan("UI_TrainingText13"); }
    }

    public static string UI_TrainingText14
    {
        get { return Lan("UI_TrainingText14"); }
    }

    public static string UI_TrainingText15
    {
        get { return Lan("UI_TrainingText15"); }
    }

    public static string UI_TrainingText16
    {
        get { return Lan("UI_TrainingText16"); }
    }

    public static string UI_TrainingText17
    {
        get { return Lan("UI_TrainingText17"); }
    }

    public static string UI_TrainingText18
    {
        get { return Lan("UI_TrainingText18"); }
    }

    public static string UI_TrainingText19
    {
        get { return Lan("UI_TrainingText19"); }
    }

    public static string UI_TrainingText20
    {
        // The contiguous TrainingText block ends here at 20. The next entry in the series is
        // UI_TrainingText21.
        get { return Lan("UI_TrainingText20"); }
    }

    /// <summary>
    /// A single entry with no numbered siblings in this file. Its key ends in "_Text01" exactly as
    /// written.
    /// </summary>
    public static string UI_CardDetail_Text01
    {
        get { return Lan("UI_CardDetail_Text01"); }
    }

    /// <summary>
    /// The TrainingBook properties that follow share no state with one another. Each one only
    /// forwards its own literal, so reading them in any order, or reading one several times, gives
    /// the same results as reading them separately.
    /// </summary>
    public static string UI_TrainingBookStoreTitle
    {
        get { return Lan("UI_TrainingBookStoreTitle"); }
    }

    public static string UI_TrainingBookLock
    {
        get { return Lan("UI_TrainingBookLock"); }
    }

    public static string UI_TrainingBookUnlock
    {
        get { return Lan("UI_TrainingBookUnlock"); }
    }

    public static string UI_TrainingBookRefresh
    {
        get { return Lan("UI_TrainingBookRefresh"); }
    }

    public static string UI_TrainingBookStoreFreeRefresh
    {
        get { return Lan("UI_TrainingBookStoreFreeRefresh"); }
    }

    /// <summary>
    /// The getter only returns a string and has no effect on any purchase state. Reading this
    /// property never changes anything.
    /// </summary>
    public static string UI_TrainingBookBuyFailed
    {
        get { return Lan("UI_TrainingBookBuyFailed"); }
    }

    public static string UI_TrainingBookBuyAll
    {
        get { return Lan("UI_TrainingBookBuyAll"); }
    }

    public static string UI_TrainingBookCannotLock
    {
        get { return Lan("UI_TrainingBookCannotLock"); }
    }

    public static string UI_TrainingBookStoreBuy
    {
        get { return Lan("UI_TrainingBookStoreBuy"); }
    }

    public static string UI_TrainingBookRefreshNotice
    {
        get { return Lan("UI_TrainingBookRefreshNotice"); }
    }

    public static string UI_TrainingBookRefreshPrice
    {
        get { return Lan("UI_TrainingBookRefreshPrice"); }
    }

    /// <summary>
    /// The Step entries are numbered 1 to 3 without zero padding. Their keys end in "Step1",
    /// "Step2" and "Step3", unlike the padded "01" style used by most series here.
    /// </summary>
    public static string UI_GuideTrainingBookStoreStep1
    {
        get { return Lan("UI_GuideTrainingBookStoreStep1"); }
    }

    public static string UI_GuideTrainingBookStoreStep2
    {
        get { return Lan("UI_GuideTrainingBookStoreStep2"); }
    }

    public static string UI_GuideTrainingBookStoreStep3
    {
        get { return Lan("UI_GuideTrainingBookStoreStep3"); }
    }

    /// <summary>
    /// This completes the TrainingText series begun with UI_TrainingText01, for 21 properties in
    /// all. Its key is "UI_TrainingText21", even though it is declared among unrelated entries.
    /// </summary>
    public static string UI_TrainingText21
    {
        get { return Lan("UI_TrainingText21"); }
    }

    /// <summary>
    /// The prefix "RT_" is part of the literal. The getter adds no prefix of its own, so Lan
    /// receives "RT_Yupai" exactly as spelled.
    /// </summary>
    public static string RT_Yupai
    {
        get { return Lan("RT_Yupai"); }
    }

    /// <summary>
    /// The key is passed with its spelling unchanged, including the segment "Smriti_WaringNotice".
    /// </summary>
    public static string UI_Smriti_WaringNotice
    {
        get { return Lan("UI_Smriti_WaringNotice"); }
    }

    public static string UI_TrainingBookBuyDiscount
    {
        get { return Lan("UI_TrainingBookBuyDiscount"); }
    }

    public static string UI_ChatDisable_CupCountry
    {
        get { return Lan("UI_ChatDisable_CupCountry"); }
    }

    public static string UI_Chat_Error01
    {
        get { return Lan("UI_Chat_Error01"); }
    }

    /// <summary>
    /// This name has no prefix at all. Lan receives "GameAudioChat" unchanged, which shows that the
    /// getters do not assume any key format.
    /// </summary>
    public static string GameAudioChat
    {
        get { return Lan("GameAudioChat"); }
    }

    public static string UI_CupCountry_ZhangongDouble
    {
        get { return Lan("UI_CupCountry_ZhangongDouble"); }
    }

    public static string UI_CupCountry_Zhanshu
    {
        get { return Lan("UI_CupCountry_Zhanshu"); }
    }

    /// <summary>
    /// The Guild_InfoNotice series runs from 01 to 04, and each key matches its property name.
    /// </summary>
    public static string UI_Guild_InfoNotice01
    {
        get { return Lan("UI_Guild_InfoNotice01"); }
    }

    public static string UI_Guild_InfoNotice02
    {
        get { return Lan("UI_Guild_InfoNotice02"); }
    }

    public static string UI_Guild_InfoNotice03
    {
        get { return Lan("UI_Guild_InfoNotice03"); }
    }

    public static string UI_Guild_InfoNotice04
    {
        get { return Lan("UI_Guild_InfoNotice04"); }
    }

    public static string UI_FaceSelect
    {
        get { return Lan("UI_FaceSelect"); }
    }

    public static string UI_CupCountry_FlagNotice01
    {
        get { return Lan("UI_CupCountry_FlagNotice01"); }
    }

    public static string UI_CupCountry_FlagNotice02
    {
        get { return Lan("UI_CupCountry_FlagNotice02"); }
    }

    /// <summary>
    /// The GuildFlag series is the longest block in this part of the file: 33 properties, from
    /// UI_GuildFlag_Text01 to UI_GuildFlag_Text33, each passing a literal that matches its name.
    /// </summary>
    public static string UI_GuildFlag_Text01
    {
        get { return Lan("UI_GuildFlag_Text01"); }
    }

    public static string UI_GuildFlag_Text02
    {
        get { return Lan("UI_GuildFlag_Text02"); }
    }

    public static string UI_GuildFlag_Text03
    {
        get { return Lan("UI_GuildFlag_Text03"); }
    }

    public static string UI_GuildFlag_Text04
    {
        get { return Lan("UI_GuildFlag_Text04"); }
    }

    public static string UI_GuildFlag_Text05
    {
        get { return Lan("UI_GuildFlag_Text05"); }
    }

    public static string UI_GuildFlag_Text06
    {
        get { return Lan("UI_GuildFlag_Text06"); }
    }

    public static string UI_GuildFlag_Text07
    {
        get { return Lan("UI_GuildFlag_Text07"); }
    }

    public static string UI_GuildFlag_Text08
    {
        get { return Lan("UI_GuildFlag_Text08"); }
    }

    public static string UI_GuildFlag_Text09
    {
        get { return Lan("UI_GuildFlag_Text09"); }
    }

    public static string UI_GuildFlag_Text10
    {
        get { return Lan("UI_GuildFlag_Text10"); }
    }

    public static string UI_GuildFlag_Text11
    {
        get { return Lan("UI_GuildFlag_Text11"); }
    }

    public static string UI_GuildFlag_Text12
    {
        get { return Lan("UI_GuildFlag_Text12"); }
    }

    public static string UI_GuildFlag_Text13
    {
        get { return Lan("UI_GuildFlag_Text13"); }
    }

    public static string UI_GuildFlag_Text14
    {
        get { return Lan("UI_GuildFlag_Text14"); }
    }

    public static string UI_GuildFlag_Text15
    {
        get { return Lan("UI_GuildFlag_Text15"); }
    }

    public static string UI_GuildFlag_Text16
    {
        get { return Lan("UI_GuildFlag_Text16"); }
    }

    public static string UI_GuildFlag_Text17
    {
        get { return Lan("UI_GuildFlag_Text17"); }
    }

    public static string UI_GuildFlag_Text18
    {
        get { return Lan("UI_GuildFlag_Text18"); }
    }

    public static string UI_GuildFlag_Text19
    {
        get { return Lan("UI_GuildFlag_Text19"); }
    }

    public static string UI_GuildFlag_Text20
    {
        // The twentieth GuildFlag entry passes "UI_GuildFlag_Text20". Entries 01 to 09 carry a
        // leading zero and entries 10 to 33 do not need one.
        get { return Lan("UI_GuildFlag_Text20"); }
    }

    public static string UI_GuildFlag_Text21
    {
        get { return Lan("UI_GuildFlag_Text21"); }
    }

    public static string UI_GuildFlag_Text22
    {
        get { return Lan("UI_GuildFlag_Text22"); }
    }

    public static string UI_GuildFlag_Text23
    {
        get { return Lan("UI_GuildFlag_Text23"); }
    }

    public static string UI_GuildFlag_Text24
    {
        get { return Lan("UI_GuildFlag_Text24"); }
    }

    public static string UI_GuildFlag_Text25
    {
        get { return Lan("UI_GuildFlag_Text25"); }
    }

    public static string UI_GuildFlag_Text26
    {
        get { return Lan("UI_GuildFlag_Text26"); }
    }

    public static string UI_GuildFlag_Text27
    {
        get { return Lan("UI_GuildFlag_Text27"); }
    }

    public static string UI_GuildFlag_Text28
    {
        get { return Lan("UI_GuildFlag_Text28"); }
    }

    public static string UI_GuildFlag_Text29
    {
        get { return Lan("UI_GuildFlag_Text29"); }
    }

    public static string UI_GuildFlag_Text30
    {
        get { return Lan("UI_GuildFlag_Text30"); }
    }

    public static string UI_GuildFlag_Text31
    {
        get { return Lan("UI_GuildFlag_Text31"); }
    }

    public static string UI_GuildFlag_Text32
    {
        get { return Lan("UI_GuildFlag_Text32"); }
    }

    public static string UI_GuildFlag_Text33
    {
        // This is the last GuildFlag entry, with the key "UI_GuildFlag_Text33". A 34th entry would
        // need a new property with its own literal.
        get { return Lan("UI_GuildFlag_Text33"); }
    }

    public static string UI_CardTip_Notice01
    {
        get { return Lan("UI_CardTip_Notice01"); }
    }

    public static string UI_EquipmentZhanli_Notice
    {
        get { return Lan("UI_EquipmentZhanli_Notice"); }
    }

    public static string UI_GiftPackageTitle
    {
        get { return Lan("UI_GiftPackageTitle"); }
    }

    public static string UI_RewardMsgTitle_GiftPackage
    {
        get { return Lan("UI_RewardMsgTitle_GiftPackage"); }
    }

    /// <summary>
    /// Another key with no prefix. "GiftPackageBought" is passed as written, and its neighbours
    /// UI_GiftPackageTitle and UI_RewardMsgTitle_GiftPackage are separate keys.
    /// </summary>
    public static string GiftPackageBought
    {
        get { return Lan("GiftPackageBought"); }
    }

    public static string UI_TrainingBook_Notice01
    {
        get { return Lan("UI_TrainingBook_Notice01"); }
    }

    /// <summary>
    /// The USA_Notice series runs from 01 to 16. The property names and keys keep the uppercase
    /// "USA" as written.
    /// </summary>
    public static string UI_USA_Notice01
    {
        get { return Lan("UI_USA_Notice01"); }
    }

    public static string UI_USA_Notice02
    {
        get { return Lan("UI_USA_Notice02"); }
    }

    public static string UI_USA_Notice03
    {
        get { return Lan("UI_USA_Notice03"); }
    }

    public static string UI_USA_Notice04
    {
        get { return Lan("UI_USA_Notice04"); }
    }

    public static string UI_USA_Notice05
    {
        get { return Lan("UI_USA_Notice05"); }
    }

    public static string UI_USA_Notice06
    {
        get { return Lan("UI_USA_Notice06"); }
    }

    public static string UI_USA_Notice07
    {
        get { return Lan("UI_USA_Notice07"); }
    }

    public static string UI_USA_Notice08
    {
        get { return Lan("UI_USA_Notice08"); }
    }

    public static string UI_USA_Notice09
    {
        get { return Lan("UI_USA_Notice09"); }
    }

    public static string UI_USA_Notice10
    {
        get { return Lan("UI_USA_Notice10"); }
    }

    public static string UI_USA_Notice11
    {
        get { return Lan("UI_USA_Notice11"); }
    }

    public static string UI_USA_Notice12
    {
        get { return Lan("UI_USA_Notice12"); }
    }

    public static string UI_USA_Notice13
    {
        get { return Lan("UI_USA_Notice13"); }
    }

    public static string UI_USA_Notice14
    {
        get { return Lan("UI_USA_Notice14"); }
    }

    public static string UI_USA_Notice15
    {
        get { return Lan("UI_USA_Notice15"); }
    }

    public static string UI_USA_Notice16
    {
        get { return Lan("UI_USA_Notice16"); }
    }

    /// <summary>
    /// A single entry whose key is "UI_RepeatBtn_Times". It sits alone between the USA and
    /// LevelInfo series.
    /// </summary>
    public static string UI_RepeatBtn_Times
    {
        get { return Lan("UI_RepeatBtn_Times"); }
    }

    /// <summary>
    /// The LevelInfo_Notice series runs from 01 to 10, and entry 10 passes "UI_LevelInfo_Notice10".
    /// </summary>
    public static string UI_LevelInfo_Notice01
    {
        get { return Lan("UI_LevelInfo_Notice01"); }
    }

    public static string UI_LevelInfo_Notice02
    {
        get { return Lan("UI_LevelInfo_Notice02"); }
    }

    public static string UI_LevelInfo_Notice03
    {
        get { return Lan("UI_LevelInfo_Notice03"); }
    }

    public static string UI_LevelInfo_Notice04
    {
        get { return Lan("UI_LevelInfo_Notice04"); }
    }

    public static string UI_LevelInfo_Notice05
    {
        get { return Lan("UI_LevelInfo_Notice05"); }
    }

    public static string UI_LevelInfo_Notice06
    {
        get { return Lan("UI_LevelInfo_Notice06"); }
    }

    public static string UI_LevelInfo_Notice07
    {
        get { return Lan("UI_LevelInfo_Notice07"); }
    }

    public static string UI_LevelInfo_Notice08
    {
        get { return Lan("UI_LevelInfo_Notice08"); }
    }

    public static string UI_LevelInfo_Notice09
    {
        get { return Lan("UI_LevelInfo_Notice09"); }
    }

    public static string UI_LevelInfo_Notice10
    {
        get { return Lan("UI_LevelInfo_Notice10"); }
    }

    /// <summary>
    /// The GuildChangeName series runs from 01 to 05. These keys have no underscore before the
    /// number, unlike the "_Notice" series.
    /// </summary>
    public static string UI_GuildChangeName01
    {
        get { return Lan("UI_GuildChangeName01"); }
    }

    public static string UI_GuildChangeName02
    {
        get { return Lan("UI_GuildChangeName02"); }
    }

    public static string UI_GuildChangeName03
    {
        get { return Lan("UI_GuildChangeName03"); }
    }

    public static string UI_GuildChangeName04
    {
        get { return Lan("UI_GuildChangeName04"); }
    }

    public static string UI_GuildChangeName05
    {
        get { return Lan("UI_GuildChangeName05"); }
    }

    /// <summary>
    /// The GlobalBattleNotice series runs from 01 to 08, with no underscore between the word and
    /// the number.
    /// </summary>
    public static string UI_GlobalBattleNotice01
    {
        get { return Lan("UI_GlobalBattleNotice01"); }
    }

    public static string UI_GlobalBattleNotice02
    {
        get { return Lan("UI_GlobalBattleNotice02"); }
    }

    public static string UI_GlobalBattleNotice03
    {
        get { return Lan("UI_GlobalBattleNotice03"); }
    }

    public static string UI_GlobalBattleNotice04
    {
        get { return Lan("UI_GlobalBattleNotice04"); }
    }

    public static string UI_GlobalBattleNotice05
    {
        get { return Lan("UI_GlobalBattleNotice05"); }
    }

    public static string UI_GlobalBattleNotice06
    {
        get { return Lan("UI_GlobalBattleNotice06"); }
    }

    public static string UI_GlobalBattleNotice07
    {
        get { return Lan("UI_GlobalBattleNotice07"); }
    }

    public static string UI_GlobalBattleNotice08
    {
        get { return Lan("UI_GlobalBattleNotice08"); }
    }

    /// <summary>
    /// The TroopNotice series runs from 01 to 05.
    /// </summary>
    public static string UI_TroopNotice01
    {
        get { return Lan("UI_TroopNotice01"); }
    }

    public static string UI_TroopNotice02
    {
        get { return Lan("UI_TroopNotice02"); }
    }

    public static string UI_TroopNotice03
    {
        get { return Lan("UI_TroopNotice03"); }
    }

    public static string UI_TroopNotice04
    {
        get { return Lan("UI_TroopNotice04"); }
    }

    public static string UI_TroopNotice05
    {
        get { return Lan("UI_TroopNotice05"); }
    }

    /// <summary>
    /// The WorldCup_ProtectTime series runs from 01 to 03.
    /// </summary>
    public static string UI_WorldCup_ProtectTime01
    {
        get { return Lan("UI_WorldCup_ProtectTime01"); }
    }

    public static string UI_WorldCup_ProtectTime02
    {
        get { return Lan("UI_WorldCup_ProtectTime02"); }
    }

    public static string UI_WorldCup_ProtectTime03
    {
        get { return Lan("UI_WorldCup_ProtectTime03"); }
    }

    public static string UI_GuildNews01
    {
        get { return Lan("UI_GuildNews01"); }
    }

    /// <summary>
    /// This prefix-free key, "GiftPackageReceive", is declared apart from "GiftPackageBought" and
    /// does not depend on it.
    /// </summary>
    public static string GiftPackageReceive
    {
        get { return Lan("GiftPackageReceive"); }
    }

    /// <summary>
    /// The Friend_LastLogin series runs from 01 to 06, each getter forwarding its own literal.
    /// </summary>
    public static string UI_Friend_LastLogin01
    {
        get { return Lan("UI_Friend_LastLogin01"); }
    }

    public static string UI_Friend_LastLogin02
    {
        get { return Lan("UI_Friend_LastLogin02"); }
    }

    public static string UI_Friend_LastLogin03
    {
        get { return Lan("UI_Friend_LastLogin03"); }
    }

    public static string UI_Friend_LastLogin04
    {
        get { return Lan("UI_Friend_LastLogin04"); }
    }

    public static string UI_Friend_LastLogin05
    {
        get { return Lan("UI_Friend_LastLogin05"); }
    }

    public static string UI_Friend_LastLogin06
    {
        get { return Lan("UI_Friend_LastLogin06"); }
    }

    /// <summary>
    /// The property and the key share the spelling "CupCOuntry" with a capital O, while nearby
    /// entries use "CupCountry". The getter passes the literal untouched, so these strings differ
    /// from the CupCountry ones. Any edit to one of the two spellings has to keep the name and the
    /// key in step.
    /// </summary>
    public static string UI_CupCOuntry_Resource01
    {
        // The first of six CupCOuntry_Resource getters, numbered 01 to 06, each passing the
        // capital-O spelling.
        get { return Lan("UI_CupCOuntry_Resource01"); }
    }

    public static string UI_CupCOuntry_Resource02
    {
        get { return Lan("UI_CupCOuntry_Resource02"); }
    }

    public static string UI_CupCOuntry_Resource03
    {
        get { return Lan("UI_CupCOuntry_Resource03"); }
    }

    public static string UI_CupCOuntry_Resource04
    {
        get { return Lan("UI_CupCOuntry_Resource04"); }
    }

    public static string UI_CupCOuntry_Resource05
    {
        get { return Lan("UI_CupCOuntry_Resource05"); }
    }

    public static string UI_CupCOuntry_Resource06
    {
        get { return Lan("UI_CupCOuntry_Resource06"); }
    }

    /// <summary>
    /// The CupCountry_Harassing series runs from 01 to 22 and uses the lowercase-o spelling
    /// "CupCountry" in both the name and the key.
    /// </summary>
    public static string UI_CupCountry_Harassing01
    {
        get { return Lan("UI_CupCountry_Harassing01"); }
    }

    public static string UI_CupCountry_Harassing02
    {
        get { return Lan("UI_CupCountry_Harassing02"); }
    }

    public static string UI_CupCountry_Harassing03
    {
        get { return Lan("UI_CupCountry_Harassing03"); }
    }

    public static string UI_CupCountry_Harassing04
    {
        get { return Lan("UI_CupCountry_Harassing04"); }
    }

    public static string UI_CupCountry_Harassing05
    {
        get { return Lan("UI_CupCountry_Harassing05"); }
    }

    public static string UI_CupCountry_Harassing06
    {
        get { return Lan("UI_CupCountry_Harassing06"); }
    }

    public static string UI_CupCountry_Harassing07
    {
        get { return Lan("UI_CupCountry_Harassing07"); }
    }

    public static string UI_CupCountry_Harassing08
    {
        get { return Lan("UI_CupCountry_Harassing08"); }
    }

    public static string UI_CupCountry_Harassing09
    {
        get { return Lan("UI_CupCountry_Harassing09"); }
    }

    public static string UI_CupCountry_Harassing10
    {
        get { return Lan("UI_CupCountry_Harassing10"); }
    }

    public static string UI_CupCountry_Harassing11
    {
        get { return Lan("UI_CupCountry_Harassing11"); }
    }

    public static string UI_CupCountry_Harassing12
    {
        get { return Lan("UI_CupCountry_Harassing12"); }
    }

    public static string UI_CupCountry_Harassing13
    {
        get { return Lan("UI_CupCountry_Harassing13"); }
    }

    public static string UI_CupCountry_Harassing14
    {
        get { return Lan("UI_CupCountry_Harassing14"); }
    }

    public static string UI_CupCountry_Harassing15
    {
        get { return Lan("UI_CupCountry_Harassing15"); }
    }

    public static string UI_CupCountry_Harassing16
    {
        get { return Lan("UI_CupCountry_Harassing16"); }
    }

    public static string UI_CupCountry_Harassing17
    {
        get { return Lan("UI_CupCountry_Harassing17"); }
    }

    public static string UI_CupCountry_Harassing18
    {
        get { return Lan("UI_CupCountry_Harassing18"); }
    }

    public static string UI_CupCountry_Harassing19
    {
        get { return Lan("UI_CupCountry_Harassing19"); }
    }

    public static string UI_CupCountry_Harassing20
    {
        get { return Lan("UI_CupCountry_Harassing20"); }
    }

    public static string UI_CupCountry_Harassing21
    {
        get { return Lan("UI_CupCountry_Harassing21"); }
    }

    public static string UI_CupCountry_Harassing22
    {
        // This is the last Harassing entry, with the key "UI_CupCountry_Harassing22".
        get { return Lan("UI_CupCountry_Harassing22"); }
    }

    /// <summary>
    /// The key contains both an underscore and a padded number: "UI_CardBrowse_01".
    /// </summary>
    public static string UI_CardBrowse_01
    {
        get { return Lan("UI_CardBrowse_01"); }
    }

    public static string UI_CupCountry_Text01
    {
        get { return Lan("UI_CupCountry_Text01"); }
    }

    public static string UI_Login_Ann
    {
        get { return Lan("UI_Login_Ann"); }
    }

    public static string UI_Login_Text
    {
        get { return Lan("UI_Login_Text"); }
    }

    /// <summary>
    /// The name and the key both keep the capital O in "WOrldCup". Other WorldCup entries in the
    /// file use a lowercase o, so their keys are distinct strings.
    /// </summary>
    public static string UI_WOrldCup01
    {
        get { return Lan("UI_WOrldCup01"); }
    }

    public static string UI_FriendNotice01
    {
        get { return Lan("UI_FriendNotice01"); }
    }

    public static string UI_FriendNotice02
    {
        get { return Lan("UI_FriendNotice02"); }
    }

    public static string UI_FriendNotice03
    {
        get { return Lan("UI_FriendNotice03"); }
    }

    public static string UI_RankNotice01
    {
        get { return Lan("UI_RankNotice01"); }
    }

    public static string UI_RankNotice02
    {
        get { return Lan("UI_RankNotice02"); }
    }

    /// <summary>
    /// The Dispatch series here is padded, "UI_Dispatch01" and "UI_Dispatch02". The later
    /// UT_DispatchNotice entries are unpadded and use a different prefix.
    /// </summary>
    public static string UI_Dispatch01
    {
        get { return Lan("UI_Dispatch01"); }
    }

    public static string UI_Dispatch02
    {
        get { return Lan("UI_Dispatch02"); }
    }

    public static string RT_BaodiQuan
    {
        get { return Lan("RT_BaodiQuan"); }
    }

    public static string UI_Dispatch_AutoReward
    {
        get { return Lan("UI_Dispatch_AutoReward"); }
    }

    /// <summary>
    /// The MagicWeapoon series runs from 01 to 08. The getter passes the literal with the spelling
    /// shown in the name.
    /// </summary>
    public static string UI_MagicWeapoon01
    {
        get { return Lan("UI_MagicWeapoon01"); }
    }

    public static string UI_MagicWeapoon02
    {
        get { return Lan("UI_MagicWeapoon02"); }
    }

    public static string UI_MagicWeapoon03
    {
        get { return Lan("UI_MagicWeapoon03"); }
    }

    public static string UI_MagicWeapoon04
    {
        get { return Lan("UI_MagicWeapoon04"); }
    }

    public static string UI_MagicWeapoon05
    {
        get { return Lan("UI_MagicWeapoon05"); }
    }

    public static string UI_MagicWeapoon06
    {
        get { return Lan("UI_MagicWeapoon06"); }
    }

    public static string UI_MagicWeapoon07
    {
        get { return Lan("UI_MagicWeapoon07"); }
    }

    public static string UI_MagicWeapoon08
    {
        get { return Lan("UI_MagicWeapoon08"); }
    }

    /// <summary>
    /// This key is unpadded, "UI_SystemNotice1", so a caller expecting the "01" style used
    /// elsewhere would need the exact name used here.
    /// </summary>
    public static string UI_SystemNotice1
    {
        get { return Lan("UI_SystemNotice1"); }
    }

    /// <summary>
    /// The RankTitle series runs from 01 to 14.
    /// </summary>
    public static string UI_RankTitle01
    {
        get { return Lan("UI_RankTitle01"); }
    }

    public static string UI_RankTitle02
    {
        get { return Lan("UI_RankTitle02"); }
    }

    public static string UI_RankTitle03
    {
        get { return Lan("UI_RankTitle03"); }
    }

    public static string UI_RankTitle04
    {
        get { return Lan("UI_RankTitle04"); }
    }

    public static string UI_RankTitle05
    {
        get { return Lan("UI_RankTitle05"); }
    }

    public static string UI_RankTitle06
    {
        get { return Lan("UI_RankTitle06"); }
    }

    public static string UI_RankTitle07
    {
        get { return Lan("UI_RankTitle07"); }
    }

    public static string UI_RankTitle08
    {
        get { return Lan("UI_RankTitle08"); }
    }

    public static string UI_RankTitle09
    {
        get { return Lan("UI_RankTitle09"); }
    }

    public static string UI_RankTitle10
    {
        get { return Lan("UI_RankTitle10"); }
    }

    public static string UI_RankTitle11
    {
        get { return Lan("UI_RankTitle11"); }
    }

    public static string UI_RankTitle12
    {
        get { return Lan("UI_RankTitle12"); }
    }

    public static string UI_RankTitle13
    {
        get { return Lan("UI_RankTitle13"); }
    }

    public static string UI_RankTitle14
    {
        get { return Lan("UI_RankTitle14"); }
    }

    /// <summary>
    /// The ItemName series has two entries, 01 and 02.
    /// </summary>
    public static string UI_ItemName01
    {
        get { return Lan("UI_ItemName01"); }
    }

    public static string UI_ItemName02
    {
        get { return Lan("UI_ItemName02"); }
    }

    /// <summary>
    /// There are four UT_TIME_LEFT properties, for DAY, HOUR, MINUTE and SECOND. They return only
    /// their strings and do no time arithmetic. Their keys are uppercase and passed exactly as
    /// written.
    /// </summary>
    public static string UT_TIME_LEFT_DAY
    {
        get { return Lan("UT_TIME_LEFT_DAY"); }
    }

    public static string UT_TIME_LEFT_HOUR
    {
        get { return Lan("UT_TIME_LEFT_HOUR"); }
    }

    public static string UT_TIME_LEFT_MINUTE
    {
        get { return Lan("UT_TIME_LEFT_MINUTE"); }
    }

    public static string UT_TIME_LEFT_SECOND
    {
        get { return Lan("UT_TIME_LEFT_SECOND"); }
    }

    /// <summary>
    /// The UT_Gift_Notice series runs from 01 to 06. The blank lines between some entries do not
    /// affect compilation or lookup.
    /// </summary>
    public static string UT_Gift_Notice01
    {
        get { return Lan("UT_Gift_Notice01"); }
    }

    public static string UT_Gift_Notice02
    {
        get { return Lan("UT_Gift_Notice02"); }
    }


    public static string UT_Gift_Notice03
    {
        get { return Lan("UT_Gift_Notice03"); }
    }

    public static string UT_Gift_Notice04
    {
        get { return Lan("UT_Gift_Notice04"); }
    }

    public static string UT_Gift_Notice05
    {
        get { return Lan("UT_Gift_Notice05"); }
    }

    public static string UT_Gift_Notice06
    {
        get { return Lan("UT_Gift_Notice06"); }
    }


 

    /// <summary>
    /// The key ends in "Ex" exactly as the property name does. There is no other UI_Weapon entry
    /// here for it to pair with.
    /// </summary>
    public static string UI_Weapon_UpgradeNoticeEx
    {
        get { return Lan("UI_Weapon_UpgradeNoticeEx"); }
    }


    /// <summary>
    /// UT_DispatchNotice1 and UT_DispatchNotice2 are unpadded and use the "UT_" prefix. They are
    /// distinct from the "UI_Dispatch01" style keys above.
    /// </summary>
    public static string UT_DispatchNotice1
    {
        get { return Lan("UT_DispatchNotice1"); }
    }


    public static string UT_DispatchNotice2
    {
        get { return Lan("UT_DispatchNotice2"); }
    }


    //魂魄
    public static string UT_GeneralSoul01
    {
        // The getter for UT_GeneralSoul01 opens a 33-entry series, from 01 to 33. Each property
        // passes its own name as the key, following the same fixed-literal pattern.
        get { return Lan("UT_GeneralSoul01"); }
    }

    public static string UT_GeneralSoul02
    {
        get { return Lan("UT_GeneralSoul02"); }
    }

    public static string UT_GeneralSoul03
    {
        get { return Lan("UT_GeneralSoul03"); }
    }

    public static string UT_GeneralSoul04
    {
        get { return Lan("UT_GeneralSoul04"); }
    }

    public static string UT_GeneralSoul05
    {
        get { return Lan("UT_GeneralSoul05"); }
    }

    public static string UT_GeneralSoul06
    {
        get { return Lan("UT_GeneralSoul06"); }
    }

    public static string UT_GeneralSoul07
    {
        get { return Lan("UT_GeneralSoul07"); }
    }

    public static string UT_GeneralSoul08
    {
        get { return Lan("UT_GeneralSoul08"); }
    }

    public static string UT_GeneralSoul09
    {
        get { return Lan("UT_GeneralSoul09"); }
    }

    public static string UT_GeneralSoul10
    {
        get { return Lan("UT_GeneralSoul10"); }
    }

    public static string UT_GeneralSoul11
    {
        get { return Lan("UT_GeneralSoul11"); }
    }

    public static string UT_GeneralSoul12
    {
        get { return Lan("UT_GeneralSoul12"); }
    }

    public static string UT_GeneralSoul13
    {
        get { return Lan("UT_GeneralSoul13"); }
    }

    public static string UT_GeneralSoul14
    {
        get { return Lan("UT_GeneralSoul14"); }
    }

    public static string UT_GeneralSoul15
    {
        get { return Lan("UT_GeneralSoul15"); }
    }

    public static string UT_GeneralSoul16
    {
        get { return Lan("UT_GeneralSoul16"); }
    }

    public static string UT_GeneralSoul17
    {
        get { return Lan("UT_GeneralSoul17"); }
    }

    public static string UT_GeneralSoul18
    {
        get { return Lan("UT_GeneralSoul18"); }
    }

    public static string UT_GeneralSoul19
    {
        get { return Lan("UT_GeneralSoul19"); }
    }

    public static string UT_GeneralSoul20
    {
        // The twentieth GeneralSoul entry passes "UT_GeneralSoul20". Like every getter in the
        // file, it keeps no value between reads.
        get { return Lan("UT_GeneralSoul20"); }
    }

    public static string UT_GeneralSoul21
    {
        get { return Lan("UT_GeneralSoul21"); }
    }

    public static string UT_GeneralSoul22
    {
        get { return Lan("UT_GeneralSoul22"); }
    }

    public static string UT_GeneralSoul23
    {
        get { return Lan("UT_GeneralSoul23"); }
    }

    public static string UT_GeneralSoul24
    {
        get { return Lan("UT_GeneralSoul24"); }
    }

    public static string UT_GeneralSoul25
    {
        get { return Lan("UT_GeneralSoul25"); }
    }

    public static string UT_GeneralSoul26
    {
        get { return Lan("UT_GeneralSoul26"); }
    }

    public static string UT_GeneralSoul27
    {
        get { return Lan("UT_GeneralSoul27"); }
    }

    public static string UT_GeneralSoul28
    {
        get { return Lan("UT_GeneralSoul28"); }
    }

    public static string UT_GeneralSoul29
    {
        get { return Lan("UT_GeneralSoul29"); }
    }

    public static string UT_GeneralSoul30
    {
        get { return Lan("UT_GeneralSoul30"); }
    }

    public static string UT_GeneralSoul31
    {
        get { return Lan("UT_GeneralSoul31"); }
    }

    public static string UT_GeneralSoul32
    {
        get { return Lan("UT_GeneralSoul32"); }
    }

    public static string UT_GeneralSoul33
    {
        // This last getter in the file passes "UT_GeneralSoul33". A new entry is added by
        // declaring another property with a matching literal, because nothing here builds keys
        // from numbers.
        get { return Lan("UT_GeneralSoul33"); }
    }
}
